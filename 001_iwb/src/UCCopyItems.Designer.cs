namespace iwb
{
    partial class UCCopyItems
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCopyItems));
            this.cbPasteItems = new iwb.IWBComponent.IWBComboBox();
            this.cbSaving = new iwb.IWBComponent.IWBComboBox();
            this.btnCopy = new iwb.IWBComponent.IWBButton();
            this.btnCancel = new iwb.IWBComponent.IWBButton();
            this.btnSave = new iwb.IWBComponent.IWBButton();
            this.SuspendLayout();
            // 
            // cbPasteItems
            // 
            this.cbPasteItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbPasteItems.BorderColor = System.Drawing.Color.Black;
            this.cbPasteItems.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbPasteItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPasteItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbPasteItems, "cbPasteItems");
            this.cbPasteItems.FormattingEnabled = true;
            this.cbPasteItems.Name = "cbPasteItems";
            this.cbPasteItems.SelectedColor = System.Drawing.Color.Gray;
            // 
            // cbSaving
            // 
            this.cbSaving.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbSaving.BorderColor = System.Drawing.Color.Black;
            this.cbSaving.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbSaving.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSaving.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSaving, "cbSaving");
            this.cbSaving.FormattingEnabled = true;
            this.cbSaving.Name = "cbSaving";
            this.cbSaving.SelectedColor = System.Drawing.Color.Gray;
            this.cbSaving.SelectedIndexChanged += new System.EventHandler(this.cbSaving_SelectedIndexChanged);
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.White;
            this.btnCopy.BorderColor = System.Drawing.Color.Black;
            this.btnCopy.BorderRadius = 1;
            this.btnCopy.BorderWidth = 1;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TabStop = false;
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderRadius = 1;
            this.btnCancel.BorderWidth = 1;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.BorderColor = System.Drawing.Color.Black;
            this.btnSave.BorderRadius = 1;
            this.btnSave.BorderWidth = 1;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.TabStop = false;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // UCCopyItems
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.Controls.Add(this.cbPasteItems);
            this.Controls.Add(this.cbSaving);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Name = "UCCopyItems";
            this.ResumeLayout(false);

        }

        private iwb.IWBComponent.IWBButton btnCopy;
        private iwb.IWBComponent.IWBButton btnSave;
        private iwb.IWBComponent.IWBButton btnCancel;
        private iwb.IWBComponent.IWBComboBox cbSaving;
        private iwb.IWBComponent.IWBComboBox cbPasteItems;
    }
}
