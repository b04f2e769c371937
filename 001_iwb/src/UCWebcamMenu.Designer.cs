namespace iwb
{
    partial class UCWebcamMenu
    {
        private System.ComponentModel.IContainer components = null;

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
            this.chkRotateR = new System.Windows.Forms.CheckBox();
            this.chkRotateV = new System.Windows.Forms.CheckBox();
            this.cbZoom = new iwb.IWBComponent.IWBComboBox();
            this.cbExposure = new iwb.IWBComponent.IWBComboBox();
            this.cbResolution = new iwb.IWBComponent.IWBComboBox();
            this.SuspendLayout();
            // 
            // chkRotateR
            // 
            this.chkRotateR.AutoSize = true;
            this.chkRotateR.ForeColor = System.Drawing.Color.White;
            this.chkRotateR.Location = new System.Drawing.Point(18, 12);
            this.chkRotateR.Name = "chkRotateR";
            this.chkRotateR.Size = new System.Drawing.Size(72, 16);
            this.chkRotateR.TabIndex = 0;
            this.chkRotateR.Text = "水平翻轉";
            this.chkRotateR.UseVisualStyleBackColor = true;
            this.chkRotateR.CheckedChanged += new System.EventHandler(this.chkRotateR_CheckedChanged);
            // 
            // chkRotateV
            // 
            this.chkRotateV.AutoSize = true;
            this.chkRotateV.ForeColor = System.Drawing.Color.White;
            this.chkRotateV.Location = new System.Drawing.Point(18, 31);
            this.chkRotateV.Name = "chkRotateV";
            this.chkRotateV.Size = new System.Drawing.Size(72, 16);
            this.chkRotateV.TabIndex = 1;
            this.chkRotateV.Text = "垂直翻轉";
            this.chkRotateV.UseVisualStyleBackColor = true;
            this.chkRotateV.CheckedChanged += new System.EventHandler(this.chkRotateV_CheckedChanged);
            // 
            // cbZoom
            // 
            this.cbZoom.BackColor = System.Drawing.Color.Black;
            this.cbZoom.BorderColor = System.Drawing.Color.Black;
            this.cbZoom.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZoom.ForeColor = System.Drawing.Color.White;
            this.cbZoom.FormattingEnabled = true;
            this.cbZoom.Items.AddRange(new object[] {
            "1x",
            "2x",
            "3x",
            "4x",
            "5x",
            "6x"});
            this.cbZoom.Location = new System.Drawing.Point(224, 19);
            this.cbZoom.Name = "cbZoom";
            this.cbZoom.Size = new System.Drawing.Size(90, 20);
            this.cbZoom.TabIndex = 3;
            this.cbZoom.SelectedIndexChanged += new System.EventHandler(this.cbZoom_SelectedIndexChanged);
            // 
            // cbExposure
            // 
            this.cbExposure.BackColor = System.Drawing.Color.Black;
            this.cbExposure.BorderColor = System.Drawing.Color.Black;
            this.cbExposure.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExposure.ForeColor = System.Drawing.Color.White;
            this.cbExposure.FormattingEnabled = true;
            this.cbExposure.Location = new System.Drawing.Point(333, 19);
            this.cbExposure.Name = "cbExposure";
            this.cbExposure.Size = new System.Drawing.Size(94, 20);
            this.cbExposure.TabIndex = 4;
            this.cbExposure.SelectedIndexChanged += new System.EventHandler(this.cbExposure_SelectedIndexChanged);
            // 
            // cbResolution
            // 
            this.cbResolution.BackColor = System.Drawing.Color.Black;
            this.cbResolution.BorderColor = System.Drawing.Color.Black;
            this.cbResolution.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolution.ForeColor = System.Drawing.Color.White;
            this.cbResolution.FormattingEnabled = true;
            this.cbResolution.Location = new System.Drawing.Point(113, 20);
            this.cbResolution.Name = "cbResolution";
            this.cbResolution.Size = new System.Drawing.Size(90, 20);
            this.cbResolution.TabIndex = 2;
            this.cbResolution.SelectedIndexChanged += new System.EventHandler(this.cbResolution_SelectedIndexChanged);
            // 
            // UCWebcamMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.cbExposure);
            this.Controls.Add(this.cbZoom);
            this.Controls.Add(this.cbResolution);
            this.Controls.Add(this.chkRotateV);
            this.Controls.Add(this.chkRotateR);
            this.Name = "UCWebcamMenu";
            this.Size = new System.Drawing.Size(457, 61);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkRotateR;
        private System.Windows.Forms.CheckBox chkRotateV;
        private iwb.IWBComponent.IWBComboBox cbResolution;
        private iwb.IWBComponent.IWBComboBox cbZoom;
        private iwb.IWBComponent.IWBComboBox cbExposure;
    }
}
