/*
 * Radio button in button appearance with an image draws itself: the image centred on a flat
 * background, with an optional small marker on top. Every other case uses the standard painting.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace iwb.IWBComponent
{
    public class IWBRadioButton : RadioButton
    {
        bool _isDrawTriangle;
        public bool IsDrawTriangle
        {
            get { return _isDrawTriangle; }
            set { _isDrawTriangle = value; }
        }
        public IWBRadioButton()
        {
            DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.BackColor = Color.FromArgb(51, 51, 51);
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (Appearance == Appearance.Button && Image != null)
            {
                pevent.Graphics.Clear(this.BackColor);
                // Centring example: a 48-pixel button with a 32-pixel image places the image at
                // offset 8.
                int x = (this.Width - this.Image.Width) / 2;
                int y = (this.Height - this.Image.Height) / 2;
                pevent.Graphics.DrawImage(this.Image, new Point(x, y));
                if (IsDrawTriangle)
                {
                    // The marker is always drawn at (32, 32), whatever the button's size.
                    // Each read of the resource makes a new bitmap, disposed after drawing.
                    using (Bitmap imgMore = Properties.Resources.img_more)
                        pevent.Graphics.DrawImage(imgMore, new Point(32, 32));
                }
            }
            else
                base.OnPaint(pevent);
            GC.Collect();
        }
    }
}
