/*
 * One custom-colour slot of the pen colour panel. The slot's own BackColor is its colour: the swatch
 * button fills the slot and shows it (it inherits the parent's BackColor), and a click on it reports
 * (colour, sender) through color_click. The small picker button in the bottom-right corner reports
 * the slot's location on its form, its size and the sender through color_picker_click, so the owner
 * can open the colour picker under the slot and later set the slot's BackColor. Either sender's
 * Parent is this slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iwb.IWBComponent;

namespace iwb
{
    public class UCColorPickBtn : UserControl
    {
        /// <summary>
        /// Called with (Point location, Size size, sender) when the picker button is clicked.
        /// </summary>
        public Delegate color_picker_click;
        /// <summary>
        /// Called with (Color, sender) when the swatch is clicked.
        /// </summary>
        public Delegate color_click;

        private IWBButton btnColor = new IWBButton();
        private IWBButton btnPicker = new IWBButton();

        public UCColorPickBtn()
        {
            // The swatch sets no BackColor of its own, so it always shows the slot's BackColor.
            btnColor.BorderRadius = 0;
            btnColor.BorderWidth = 2;
            btnColor.Dock = DockStyle.Fill;
            btnColor.Name = "btnColor";
            btnColor.Click += new EventHandler(btnColor_Click);

            // Kept 2 pixels inside the swatch's border, so the selection border stays visible.
            btnPicker.BackColor = Color.FromArgb(38, 39, 39);
            btnPicker.Image = Properties.Resources.color_picker;
            btnPicker.Size = new Size(18, 18);
            btnPicker.Location = new Point(this.Width - btnPicker.Width - 2, this.Height - btnPicker.Height - 2);
            btnPicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPicker.Name = "btnPicker";
            btnPicker.Click += new EventHandler(btnPicker_Click);

            // Added first, so the picker lies on top of the swatch.
            this.Controls.Add(btnPicker);
            this.Controls.Add(btnColor);
        }

        /// <summary>
        /// The swatch's border; setting it repaints the swatch at once.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return btnColor.BorderColor;
            }
            set
            {
                btnColor.BorderColor = value;
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            color_click.DynamicInvoke(this.BackColor, sender);
        }

        /// <summary>
        /// The location is given in the coordinates of the form holding the slot, where the owner
        /// places the picker.
        /// </summary>
        private void btnPicker_Click(object sender, EventArgs e)
        {
            color_picker_click.DynamicInvoke(this.FindForm().PointToClient(this.PointToScreen(new Point(0, 0))), this.Size, sender);
        }
    }
}
