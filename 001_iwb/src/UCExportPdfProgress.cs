/*
 * Shows an export label, a page counter such as "3 / 10" and a progress bar while pages are
 * exported to PDF; the caller pushes each page through ShowCurrentProgress. Both
 * InitializeComponent and SetLocalizeText take their resources from the WhiteBoard type rather
 * than this control.
 */
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace iwb
{
    public class UCExportPdfProgress : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ProgressBar progressBar;
        private IWBComponent.IWBLabel iwbLabelText;
        private IWBComponent.IWBLabel iwbLabelPrograss;
        public UCExportPdfProgress()
        {
            InitializeComponent();
        }

        #region Public Method
        public void ShowCurrentProgress(int currentPage, int totalPage)
        {
            this.iwbLabelPrograss.Text = currentPage.ToString() + " / " + totalPage.ToString();
            // Value is set before Maximum, so currentPage must not exceed the Maximum left by the
            // previous call (the ProgressBar default of 100 before the first call), or the
            // ProgressBar throws.
            this.progressBar.Value = currentPage;
            this.progressBar.Maximum = totalPage;
        }

        public void SetLocalizeText()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteBoard));
            this.iwbLabelText.Text = resources.GetString("iwbLabelText.Text");
            // Moves the counter label to sit 2 pixels right of the text label, whose AutoSize
            // width now fits the localized text.
            iwbLabelPrograss.Location = new Point(iwbLabelText.Location.X + iwbLabelText.Width + 2, iwbLabelPrograss.Location.Y);
        }
        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteBoard));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.iwbLabelPrograss = new IWBComponent.IWBLabel();
            this.iwbLabelText = new IWBComponent.IWBLabel();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(28, 67);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(302, 23);
            this.progressBar.TabIndex = 0;
            // 
            // iwbLabelPrograss
            // 
            this.iwbLabelPrograss.AutoSize = true;
            this.iwbLabelPrograss.ForeColor = System.Drawing.Color.White;
            this.iwbLabelPrograss.Location = new System.Drawing.Point(102, 28);
            this.iwbLabelPrograss.Name = "iwbLabelPrograss";
            this.iwbLabelPrograss.Size = new System.Drawing.Size(0, 12);
            this.iwbLabelPrograss.TabIndex = 2;
            // 
            // iwbLabelText
            // 
            this.iwbLabelText.AutoSize = true;
            this.iwbLabelText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iwbLabelText.ForeColor = System.Drawing.Color.White;
            this.iwbLabelText.Location = new System.Drawing.Point(28, 28);
            this.iwbLabelText.Name = "iwbLabelText";
            this.iwbLabelText.Size = new System.Drawing.Size(67, 15);
            this.iwbLabelText.TabIndex = 1;
            // 
            // UCExportPdfProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(361, 122);
            this.Controls.Add(this.iwbLabelPrograss);
            this.Controls.Add(this.iwbLabelText);
            this.Controls.Add(this.progressBar);
            this.Name = "UCExportPdfProgress";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
