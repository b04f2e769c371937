/*
 * Fixed-size 640x480 window showing a picture box that callers fill through the exposed property;
 * closing only hides it, so the same instance can be shown again.
 */
using System.Windows.Forms;
using System.Drawing;

namespace iwb
{
    public class PreviewForm : Form
    {
        private PictureBox pictureBox1 = new PictureBox();
        private Size winSize = new Size(640, 480);

        public PictureBox PictureBox1
        {
            get { return this.pictureBox1; }
        }
        public PreviewForm()
        {
            this.ClientSize = this.winSize;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.pictureBox1.ClientSize = this.winSize;
            this.Controls.Add(this.pictureBox1);

        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Shutdown is let through so this form never blocks Windows from ending the session.
            if (e.CloseReason == CloseReason.WindowsShutDown) return;

            e.Cancel = true;
            this.Hide();
        }
    }

}
