/*
 * Builds a hidden toolbar, centered near the bottom of the primary screen, that reports every
 * flip, resolution, zoom and exposure choice to the host through ctrlClick. Each call passes a
 * WebcamMenuCtrl code and one argument: null for flips, the "WxH" text for resolution, the number
 * before 'x' for zoom, or the exposure index. showDialog fills the lists for the given camera
 * model and shows the bar. Setting SelectedIndex in code raises the same handlers, so ctrlClick
 * must be assigned before showDialog or setResolutionRange runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
    public partial class UCWebcamMenu : UserControl
    {
        public UCWebcamMenu()
        {
            InitializeComponent();
            // For a 1920x1080 screen and width 457, X = 960 - 228 = 732 and Y = 980.
            this.Location = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 100);
            this.Hide();
        }

        /// <summary>
        /// Invoked with two arguments (command, value); a null delegate throws
        /// NullReferenceException on the first selection change.
        /// </summary>
        public Delegate ctrlClick;

        /// <summary>
        /// Clearing resets the selection to -1, so if curResln matches no entry the box stays
        /// unselected and no resolution is sent.
        /// </summary>
        public void setResolutionRange(Size[] allResln, Size curResln)
        {
            cbResolution.Items.Clear();
            for (int i = 0; i < allResln.Length; i++)
            {
                cbResolution.Items.Add(allResln[i].Width.ToString() + "x" + allResln[i].Height.ToString());
                if (allResln[i].Width == curResln.Width && allResln[i].Height == curResln.Height)
                {
                    cbResolution.SelectedIndex = i;
                }
            }
        }
        public void showDialog(DORMETRO_DOCCAM webcam,Size[] allResln,Size curResln)
        {
            switch (webcam)
            {
                case DORMETRO_DOCCAM.P2V:
                    cbExposure.Items.Clear();
                    // Index 2 is "0"; the exposure handler reports this index, not the label text.
                    cbExposure.Items.AddRange(new object[] {"+2", "+1", "0", "-1", "-2"});
                    cbExposure.SelectedIndex =2;
                    cbExposure.Show();
                    break;
                case DORMETRO_DOCCAM.ZIGGI:
                    cbExposure.Items.Clear();
                    cbExposure.Items.AddRange(new object[] { "0", "1", "2", "3", "4",
                        "5", "6", "7", "8", "9","10","11","12","13","14","15"});
                    // Index 7 selects "7", and the handler immediately sends exposure 7.
                    cbExposure.SelectedIndex = 7;
                    
                    cbExposure.Show();
                    break;
                case DORMETRO_DOCCAM.OTHERS:
                    cbExposure.Hide();
                    break;
            }
            // A null list keeps the previous resolution entries and selection.
            if (allResln != null)
            {
                cbResolution.Items.Clear();
                for (int i = 0; i < allResln.Length; i++)
                {
                    cbResolution.Items.Add(allResln[i].Width.ToString() + "x" + allResln[i].Height.ToString());
                    if(allResln[i].Width==curResln.Width&&allResln[i].Height==curResln.Height)
                    {
                        cbResolution.SelectedIndex = i;
                    }
                }
            }
            cbZoom.SelectedIndex = 0;
            this.Show();
        }
        private int _curZoomRatio = 1;
        public int ZoomRatio
        {
            get { return _curZoomRatio; }
        }

        private void chkRotateR_CheckedChanged(object sender, EventArgs e)
        {
            // Sends the same FlipX code whether the box was checked or unchecked.
            ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.FlipX, null });  
        }

        private void chkRotateV_CheckedChanged(object sender, EventArgs e)
        {
            ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.FlipY, null });  
        }

        private void cbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbResolution.SelectedIndex != -1)
            {
                ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.Resulotion, cbResolution.SelectedItem });
                                                  
                // After a resolution change, any active flips and zoom are sent again.
                if (chkRotateR.Checked)
                    ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.FlipX, null });   
                if (chkRotateV.Checked)
                    ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.FlipY, null }); 

                // Index 0 is 1x and is not re-sent.
                if (cbZoom.SelectedIndex != -1&&cbZoom.SelectedIndex!=0)//1x
                {
                    // "3x".Split('x') gives ["3", ""], so the string "3" is sent.
                    string[] splitZoom = (cbZoom.SelectedItem as string).Split('x');
                    ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.Zoom, splitZoom[0] });
                }
            }
        }

        private void cbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (cbZoom.SelectedIndex != -1)
            {
                string[] splitZoom = (cbZoom.SelectedItem as string).Split('x');
                _curZoomRatio = int.Parse(splitZoom[0]);
                ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.Zoom, splitZoom[0]});
             }
        }

        private void cbExposure_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbExposure.SelectedIndex != -1)
            {
                // For P2V, index 0 corresponds to "+2" and index 4 to "-2".
                ctrlClick.DynamicInvoke(new object[] { WebcamMenuCtrl.Exposure, cbExposure.SelectedIndex  });
            }
        }
    }
}
