/*
 * Picture box that, on Windows with major version 5, paints only while SetImage is refreshing it
 * and skips every other paint request. On other versions it paints normally.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace iwb.IWBComponent
{
    public class IWBPictureBox : PictureBox
    {
        private bool _isPainting;
        private bool isOSWinXP = Environment.OSVersion.Version.Major == 5;
        public IWBPictureBox()
        {
            DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }
        /// <summary>
        /// Refresh repaints synchronously, so the flag is set for exactly that one paint.
        /// </summary>
        public void SetImage(Image img)
        {
            _isPainting = true;
            Image = img;
            this.Refresh();
            _isPainting = false;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (isOSWinXP)
            {
                if (_isPainting)
                {
                    base.OnPaint(pe);
                }
            }
            else
                base.OnPaint(pe);
        }
    }
}
