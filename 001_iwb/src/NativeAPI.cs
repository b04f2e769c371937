/*
 * Shows a drawing on a form's own surface. WhiteBoard calls it with the whole drawing each time it
 * changes; the form keeps a copy as its background, so it is painted again whenever the window is.
 */
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
    public static class NativeAPI
    {
        public static void UpdateFormDisplay(Form form, Bitmap bmp)
        {
            Image old = form.BackgroundImage;
            form.BackgroundImageLayout = ImageLayout.None;
            form.BackgroundImage = new Bitmap(bmp);
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
