/*
 * Renders a checkbox in Button appearance as its image alone, centred on the back colour, and
 * falls back to standard painting otherwise.
 */
using System.Windows.Forms;
using System.Drawing;

namespace iwb.IWBComponent
{
    public class IWBCheckBox : System.Windows.Forms.CheckBox
    {
        public IWBCheckBox()
            : base()
        {
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (this.Appearance == System.Windows.Forms.Appearance.Button && this.Image != null)
            {
                // Clearing first repaints the whole face, so the text and the checked-state look
                // are not drawn in this mode.
                pevent.Graphics.Clear(this.BackColor);
                // Centres the image; for example, a 40×40 box with a 32×32 image draws it at (4,
                // 4).
                int x = (this.Width - this.Image.Width) / 2;
                int y = (this.Height - this.Image.Height) / 2;
                pevent.Graphics.DrawImage(this.Image, new Point(x, y));
            }
            else
                base.OnPaint(pevent);
        }
    }
}
