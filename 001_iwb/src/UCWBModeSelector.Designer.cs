namespace iwb
{
    partial class UCWBModeSelector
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
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.iwbListView = new iwb.IWBComponent.IWBListView();
            this.iwbScrollBar = new iwb.IWBComponent.IWBScrollBar();
            this.imageListSelected = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(110, 110);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // iwbListView
            // 
            this.iwbListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.iwbListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.iwbListView.LargeImageList = this.imageList;
            this.iwbListView.SmallImageList = this.imageList;
            this.iwbListView.Location = new System.Drawing.Point(9, 11);
            this.iwbListView.MultiSelect = false;
            this.iwbListView.Name = "iwbListView";
            this.iwbListView.OwnerDraw = false;
            this.iwbListView.Scrollbar = null;
            this.iwbListView.Scrollable = true;
            this.iwbListView.Size = new System.Drawing.Size(117, 509);
            this.iwbListView.TabIndex = 0;
            this.iwbListView.UseCompatibleStateImageBehavior = false;
            this.iwbListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSelector_MouseDoubleClick);
            this.iwbListView.SelectedIndexChanged += new System.EventHandler(this.listViewSelector_SelectedIndexChanged);
            this.iwbListView.View = System.Windows.Forms.View.LargeIcon;
            // 
            // iwbScrollBar
            // 
            this.iwbScrollBar.ImgThumb = iwb.Properties.Resources.scrollThumb;
            this.iwbScrollBar.LargeChange = 10;
            this.iwbScrollBar.Location = new System.Drawing.Point(132, 43);
            this.iwbScrollBar.Maximum = 99;
            this.iwbScrollBar.Minimum = 0;
            this.iwbScrollBar.Name = "iwbScrollBar";
            this.iwbScrollBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.iwbScrollBar.Size = new System.Drawing.Size(20, 438);
            this.iwbScrollBar.SmallChange = 1;
            this.iwbScrollBar.TabIndex = 1;
            this.iwbScrollBar.Value = 0;
            // 
            // imageListSelected
            // 
            this.imageListSelected.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListSelected.ImageSize = new System.Drawing.Size(110, 110);
            this.imageListSelected.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // UCWBModeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.iwbListView);
            this.Controls.Add(this.iwbScrollBar);
            this.Name = "UCWBModeSelector";
            this.Size = new System.Drawing.Size(156, 530);
            this.ResumeLayout(false);

        }

        private iwb.IWBComponent.IWBListView iwbListView;
        private iwb.IWBComponent.IWBScrollBar iwbScrollBar;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ImageList imageListSelected;
    }
}
