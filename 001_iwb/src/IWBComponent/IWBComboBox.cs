/*
 * Combo box with a one-pixel border in a settable colour and style, drawn over the control after
 * every WM_PAINT. With an owner-draw DrawMode it also draws its own items: the selected or
 * highlighted one on SelectedColor, the others on the back colour, each with its text in the fore
 * colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace iwb.IWBComponent
{
    public class IWBComboBox : ComboBox
    {
        private const int WM_PAINT = 0x000F;

        private Color _borderColor = Color.Black;
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }

            set
            {
                this._borderColor = value;
                this.Invalidate();
            }
        }

        private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;
        public ButtonBorderStyle BorderStyle
        {
            get
            {
                return this._borderStyle;
            }

            set
            {
                this._borderStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Background of the selected or highlighted item; used only when DrawMode is owner-draw.
        /// </summary>
        private Color _selectedColor = SystemColors.Highlight;
        public Color SelectedColor
        {
            get
            {
                return this._selectedColor;
            }

            set
            {
                this._selectedColor = value;
            }
        }

        public IWBComboBox()
            : base()
        {
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The border is drawn after the control has painted itself, so it stays on top.
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    ControlPaint.DrawBorder(g, this.ClientRectangle, _borderColor, _borderStyle);
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Color backColor = this.BackColor;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                backColor = _selectedColor;
            }
            using (SolidBrush backBrush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
            }

            // Index is -1 for the edit area of an empty selection; only the background is drawn.
            if (e.Index >= 0)
            {
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(this.GetItemText(this.Items[e.Index]), this.Font, textBrush, e.Bounds);
                }
            }

            base.OnDrawItem(e);
        }
    }
}
