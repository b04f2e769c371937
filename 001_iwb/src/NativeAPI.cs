/*
 * Shows a drawing on a form's own surface. WhiteBoard calls it with the whole drawing each time it
 * changes, on every mouse move while drawing; the form keeps one bitmap of its own as its background,
 * the drawing is copied into it, so it is painted again whenever the window is.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace iwb
{
    public static class NativeAPI
    {
        public static void UpdateFormDisplay(Form form, Bitmap bmp)
        {
            Bitmap shown = form.BackgroundImage as Bitmap;
            if (shown == null || shown.Size != bmp.Size)
            {
                Image old = form.BackgroundImage;
                shown = new Bitmap(bmp.Width, bmp.Height);
                form.BackgroundImageLayout = ImageLayout.None;
                form.BackgroundImage = shown;
                if (old != null)
                {
                    old.Dispose();
                }
            }
            using (Graphics g = Graphics.FromImage(shown))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            }
            form.Invalidate();
        }
    }
}
