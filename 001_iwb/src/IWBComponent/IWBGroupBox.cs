/*
 * Provides a group box whose border is drawn in a settable colour, black by default.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace iwb.IWBComponent
{
    public class IWBGroupBox : GroupBox
    {
		private Color borderColor;
		public Color BorderColor
		{
			get 
			{ 
				return borderColor; 
			}
			set
			{
				borderColor = value;
			}
		}

        public IWBGroupBox()
            : base()
        {
			borderColor = System.Drawing.Color.Black;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Size tSize = TextRenderer.MeasureText(this.Text, this.Font);
            Rectangle borderRect = this.ClientRectangle;
            // Moves the border's top down by half the caption height so the line runs through the
            // middle of the text; with a 12-pixel-high caption it starts 6 pixels lower.
            borderRect.Y = borderRect.Y + (tSize.Height / 2);
            borderRect.Height = borderRect.Height - (tSize.Height / 2);

			ControlPaint.DrawBorder(e.Graphics, borderRect, borderColor, ButtonBorderStyle.Solid);

            Rectangle textRect = this.ClientRectangle;
            textRect.X = textRect.X + 6;
            textRect.Width = tSize.Width;
            textRect.Height = tSize.Height;

            // Filling the caption area with the back colour hides the border line behind the text,
            // which is drawn 6 pixels in from the left.
            using (Brush brushBack = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(brushBack, textRect);
            using (Brush brushText = new SolidBrush(this.ForeColor))
                e.Graphics.DrawString(Text, this.Font, brushText, textRect);
            GC.Collect();
        }
    }
}
