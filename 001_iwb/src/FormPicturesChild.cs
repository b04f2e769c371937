/*
 * A picture placed on the desktop layer (formPictures). It is the Bitmap mode of UCPasteTemp: the
 * picture is sized to fit, centred on the primary screen, and can be dragged within it; grabbing it
 * brings it in front of the other pictures.
 */
using System.Drawing;

namespace iwb
{
    public class FormPicturesChild : UCPasteTemp
    {
        public FormPicturesChild(Bitmap bitmap) : base(bitmap)
        {
        }
    }
}
