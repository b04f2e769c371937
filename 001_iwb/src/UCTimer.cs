/*
 * The screen-recording timer shown at the top of the screen while recording. SetTimerText shows
 * the seconds recorded so far as hours:minutes:seconds after the record dot; the owner calls it
 * once a second through ChgSetTimerText on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
    public class UCTimer : UserControl
    {
        public delegate void ChgSetTimerText(int number);

        private Label labelTimer = new Label();

        public UCTimer()
        {
            labelTimer.BackColor = Color.FromArgb(38, 39, 39);
            labelTimer.ForeColor = Color.White;
            labelTimer.Image = Properties.Resources.rec_dot;
            labelTimer.ImageAlign = ContentAlignment.MiddleLeft;
            labelTimer.TextAlign = ContentAlignment.MiddleCenter;
            labelTimer.Dock = DockStyle.Fill;
            labelTimer.Name = "labelTimer";
            this.Controls.Add(labelTimer);
            SetTimerText(0);
        }

        /// <summary>
        /// Example: 3725 seconds shows as 01:02:05.
        /// </summary>
        public void SetTimerText(int number)
        {
            labelTimer.Text = TimeSpan.FromSeconds(number).ToString(@"hh\:mm\:ss");
        }
    }
}
