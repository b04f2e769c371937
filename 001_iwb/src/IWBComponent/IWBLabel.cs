/*
 * Label that draws its text centred both ways within its fixed bounds, measuring the string with
 * the control's font; with no text it falls back to standard Label painting.
 */
using System.Windows.Forms;
using System.Drawing;

namespace iwb.IWBComponent
{
    public class IWBLabel : Label
    {
        public IWBLabel()
        {
            // With AutoSize off the bounds stay fixed, which the centring relies on.
            this.AutoSize = false;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Text.Length > 0)
            {
                e.Graphics.Clear(BackColor);
                SizeF sizef = e.Graphics.MeasureString(this.Text, this.Font);
                float x = (this.Width - sizef.Width) / 2;
                float y = (this.Height - sizef.Height) / 2;
                using (Brush brushText = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(this.Text, this.Font, brushText, new PointF(x, y));
            }
            else
            {
                base.OnPaint(e);
            }
        }
    }
}
