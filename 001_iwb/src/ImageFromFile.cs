/*
 * Loads a picture from a file into memory and lets the file go at once, so that it can be moved,
 * overwritten or deleted while the picture is shown.
 */
using System.Drawing;
using System.IO;

namespace iwb
{
    public static class ImageFromFile
    {
        public static Image LoadImageNoLock(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
