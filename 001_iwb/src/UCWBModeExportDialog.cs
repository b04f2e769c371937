/*
 * Provides a hidden panel of three buttons that export the current board page, all pages, or all
 * pages as PDF. Each click calls btnExportClick with the matching ExportType, so that delegate
 * must be assigned before the panel is shown and must accept one ExportType argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using iwb.IWBComponent;


namespace iwb
{
    public class UCWBModeExportDialog : IWBUserControl
    {
        public System.Delegate btnExportClick;
        private IContainer components;
        private IWBButton btnExportCurrent;
        private IWBButton btnExportAll;
        private IWBButton btnExportAll2PDF;

        public UCWBModeExportDialog()
        {
            InitializeComponent();
            BackgroundLayout = BkgndLayout.BOTTOM;
            this.Hide();
        }

        private void btnExportCurrent_Click(object sender, EventArgs e)
        {
            btnExportClick.DynamicInvoke(ExportType.Current);
        }

        private void btnExportAll_Click(object sender, EventArgs e)
        {
            btnExportClick.DynamicInvoke(ExportType.All);
        }

        private void btnExportAll2PDF_Click(object sender, EventArgs e)
        {
            btnExportClick.DynamicInvoke(ExportType.All2PDF);
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCWBModeExportDialog));
            this.btnExportCurrent = new IWBButton();
            this.btnExportAll = new IWBButton();
            this.btnExportAll2PDF = new IWBButton();
            this.SuspendLayout();
            // 
            // btnExportCurrent
            // 
            this.btnExportCurrent.BackColor = Color.FromArgb(198, 198, 198);
            this.btnExportCurrent.BorderColor = Color.Black;
            this.btnExportCurrent.BorderRadius = 8;
            this.btnExportCurrent.BorderWidth = 1;
            this.btnExportCurrent.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnExportCurrent, "btnExportCurrent");
            this.btnExportCurrent.ForeColor = Color.FromArgb(33, 33, 33);
            this.btnExportCurrent.Name = "btnExportCurrent";
            this.btnExportCurrent.TabStop = false;
            this.btnExportCurrent.UseVisualStyleBackColor = true;
            this.btnExportCurrent.Click += new EventHandler(this.btnExportCurrent_Click);
            // 
            // btnExportAll
            // 
            this.btnExportAll.BackColor = Color.FromArgb(198, 198, 198);
            this.btnExportAll.BorderColor = Color.Black;
            this.btnExportAll.BorderRadius = 8;
            this.btnExportAll.BorderWidth = 1;
            this.btnExportAll.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnExportAll, "btnExportAll");
            this.btnExportAll.ForeColor = Color.FromArgb(33, 33, 33);
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.TabStop = false;
            this.btnExportAll.UseVisualStyleBackColor = true;
            this.btnExportAll.Click += new EventHandler(this.btnExportAll_Click);
            // 
            // btnExportAll2PDF
            // 
            this.btnExportAll2PDF.BackColor = Color.FromArgb(198, 198, 198);
            this.btnExportAll2PDF.BorderColor = Color.Black;
            this.btnExportAll2PDF.BorderRadius = 8;
            this.btnExportAll2PDF.BorderWidth = 1;
            this.btnExportAll2PDF.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnExportAll2PDF, "btnExportAll2PDF");
            this.btnExportAll2PDF.ForeColor = Color.FromArgb(33, 33, 33);
            this.btnExportAll2PDF.Name = "btnExportAll2PDF";
            this.btnExportAll2PDF.TabStop = false;
            this.btnExportAll2PDF.UseVisualStyleBackColor = true;
            this.btnExportAll2PDF.Click += new EventHandler(this.btnExportAll2PDF_Click);
            // 
            // UCWBModeExportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnExportAll2PDF);
            this.Controls.Add(this.btnExportAll);
            this.Controls.Add(this.btnExportCurrent);
            this.Name = "UCWBModeExportDialog";
            this.ResumeLayout(false);
        }
    }
}
