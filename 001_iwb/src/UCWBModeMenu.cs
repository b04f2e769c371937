/*
 * Provides the bottom menu bar of the board mode, holding add-page, remove-page, open-picture and
 * export buttons plus a clickable selector area that shows a board label and a "current / total"
 * page counter. Every button and the selector forward their click to the single btnClick delegate,
 * passing a WBModeButton value, so the host decides what each action does. The host then calls
 * back into ShowWBModeMenu, AddPage, RemovePage or SetPageIndex, which update pageIndex and
 * pageCount and redraw the counter through RefreshUI. Zoom is held as an index into a fixed ratio
 * table, and resetting it also notifies the host.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using iwb.IWBComponent;

namespace iwb
{
	public class UCWBModeMenu : IWBUserControl
	{
		private System.ComponentModel.IContainer components;

        private IWBButton btnPageAdd;
        private IWBButton btnPageRemove;
        private IWBButton btnFileDialog;
        private IWBButton btnExport;
        private IWBLabel labelPage;
        private IWBLabel labelBoard;
        private System.Windows.Forms.Label labelImg;
        private System.Windows.Forms.Panel panelSelector;
        /// <summary>
        /// Zoom ratios chosen by zoomIndex, so index 0 gives 1.0 and index 3 gives 2.0.
        /// </summary>
        private float[] zoomSize = new float[] { 1.0f, 1.2f, 1.5f, 2.0f };
        /// <summary>
        /// One-based page shown on the left of the counter, paired with pageCount on the right.
        /// </summary>
        private int pageIndex;
        private int pageCount;
        private int zoomIndex;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPage = new IWBComponent.IWBLabel();
            this.labelBoard = new IWBComponent.IWBLabel();
            this.labelImg = new System.Windows.Forms.Label();
            this.panelSelector = new System.Windows.Forms.Panel();
            this.btnExport = new IWBComponent.IWBButton();
            this.btnFileDialog = new IWBComponent.IWBButton();
            this.btnPageRemove = new IWBComponent.IWBButton();
            this.btnPageAdd = new IWBComponent.IWBButton();
            this.panelSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPage
            // 
            this.labelPage.AutoSize = true;
            this.labelPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.labelPage.ForeColor = System.Drawing.Color.White;
            this.labelPage.Location = new System.Drawing.Point(145, 16);
            this.labelPage.Name = "labelPage";
            this.labelPage.Size = new System.Drawing.Size(26, 12);
            this.labelPage.TabIndex = 3;
            this.labelPage.Text = "1 / 1";
            this.labelPage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelSelector_MouseClick);
            // 
            // labelBoard
            // 
            this.labelBoard.AutoSize = true;
            this.labelBoard.AutoEllipsis = false;
            this.labelBoard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.labelBoard.ForeColor = System.Drawing.Color.White;
            this.labelBoard.Location = new System.Drawing.Point(67, 16);
            this.labelBoard.Name = "labelBoard";
            this.labelBoard.Size = new System.Drawing.Size(0, 12);
            this.labelBoard.TabIndex = 11;
            this.labelBoard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelSelector_MouseClick);
            // 
            // labelImg
            // 
            this.labelImg.Image = global::iwb.Properties.Resources.bkgndMode_wb;
            this.labelImg.Location = new System.Drawing.Point(15, 1);
            this.labelImg.Name = "labelImg";
            this.labelImg.Size = new System.Drawing.Size(40, 40);
            this.labelImg.TabIndex = 12;
            this.labelImg.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelSelector_MouseClick);
            // 
            // panelSelector
            // 
            this.panelSelector.BackColor = System.Drawing.Color.Transparent;
            this.panelSelector.Controls.Add(this.labelImg);
            this.panelSelector.Controls.Add(this.labelPage);
            this.panelSelector.Controls.Add(this.labelBoard);
            this.panelSelector.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.panelSelector.Location = new System.Drawing.Point(9, 4);
            this.panelSelector.Name = "panelSelector";
            this.panelSelector.Size = new System.Drawing.Size(190, 40);
            this.panelSelector.TabIndex = 12;
            this.panelSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelSelector_MouseClick);
            // 
            // btnExport
            // 
            this.btnExport.BorderColor = System.Drawing.Color.Black;
            this.btnExport.BorderRadius = 8;
            this.btnExport.BorderWidth = 1;
            this.btnExport.Image = global::iwb.Properties.Resources.wb_btn_Export;
            this.btnExport.Location = new System.Drawing.Point(378, 4);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(40, 40);
            this.btnExport.TabIndex = 10;
            this.btnExport.TabStop = false;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnFileDialog
            // 
            this.btnFileDialog.BorderColor = System.Drawing.Color.Black;
            this.btnFileDialog.BorderRadius = 8;
            this.btnFileDialog.BorderWidth = 1;
            this.btnFileDialog.Image = global::iwb.Properties.Resources.wb_btn_OpenFile;
            this.btnFileDialog.Location = new System.Drawing.Point(330, 4);
            this.btnFileDialog.Margin = new System.Windows.Forms.Padding(0);
            this.btnFileDialog.Name = "btnFileDialog";
            this.btnFileDialog.Size = new System.Drawing.Size(40, 40);
            this.btnFileDialog.TabIndex = 9;
            this.btnFileDialog.TabStop = false;
            this.btnFileDialog.UseVisualStyleBackColor = false;
            this.btnFileDialog.Click += new System.EventHandler(this.btnFileDialog_Click);
            // 
            // btnPageRemove
            // 
            this.btnPageRemove.BorderColor = System.Drawing.Color.Black;
            this.btnPageRemove.BorderRadius = 8;
            this.btnPageRemove.BorderWidth = 1;
            this.btnPageRemove.Image = global::iwb.Properties.Resources.wb_btn_DeleteBoard;
            this.btnPageRemove.Location = new System.Drawing.Point(263, 6);
            this.btnPageRemove.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageRemove.Name = "btnPageRemove";
            this.btnPageRemove.Size = new System.Drawing.Size(40, 40);
            this.btnPageRemove.TabIndex = 5;
            this.btnPageRemove.TabStop = false;
            this.btnPageRemove.UseVisualStyleBackColor = false;
            this.btnPageRemove.Click += new System.EventHandler(this.btnPageRemove_Click);
            // 
            // btnPageAdd
            // 
            this.btnPageAdd.BorderColor = System.Drawing.Color.Black;
            this.btnPageAdd.BorderRadius = 8;
            this.btnPageAdd.BorderWidth = 1;
            this.btnPageAdd.Image = global::iwb.Properties.Resources.wb_btn_AddBoard;
            this.btnPageAdd.Location = new System.Drawing.Point(218, 6);
            this.btnPageAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageAdd.Name = "btnPageAdd";
            this.btnPageAdd.Size = new System.Drawing.Size(40, 40);
            this.btnPageAdd.TabIndex = 4;
            this.btnPageAdd.TabStop = false;
            this.btnPageAdd.UseVisualStyleBackColor = false;
            this.btnPageAdd.Click += new System.EventHandler(this.btnPageAdd_Click);
            // 
            // UCWBModeMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSelector);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnFileDialog);
            this.Controls.Add(this.btnPageRemove);
            this.Controls.Add(this.btnPageAdd);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "UCWBModeMenu";
            this.Size = new System.Drawing.Size(440, 49);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCWBModeMenu_Paint);
            this.panelSelector.ResumeLayout(false);
            this.panelSelector.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Receives one WBModeButton argument through DynamicInvoke, so it must be assigned before
        /// any click reaches this control.
        /// </summary>
        public Delegate btnClick;

        public UCWBModeMenu()
        {
            InitializeComponent();
            BackgroundLayout = BkgndLayout.BOTTOM;
            this.Hide();
            pageIndex = 1;
            // Centres the bar horizontally at the bottom edge of the primary screen; for example,
            // a 1920×1080 screen and a 440×49 bar give the point (740, 1031).
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2, Screen.PrimaryScreen.Bounds.Height - this.Height);
        }

        /// <summary>
        /// Only the total changes here, and the current pageIndex is kept.
        /// </summary>
        public void ShowWBModeMenu(int totalPage)
        {
            pageCount = totalPage;
            RefreshUI();
            this.Show();
        }

        public float ZoomRatio
        {
            // Returns the ratio for the current zoomIndex, which is 1.0 until zoomIndex moves off
            // 0.
            get { return this.zoomSize[zoomIndex]; }
        }

        public void SetPageIndex(int index)
        {
            pageIndex = index;
            RefreshUI();
        }

        /// <summary>
        /// Jumps to the newly added last page; totalPage 4 shows "4 / 4".
        /// </summary>
        public void AddPage(int totalPage)
        {
            pageCount = totalPage;
            pageIndex = totalPage;
            RefreshUI();
            ResetZoomRatio();
        }

        /// <summary>
        /// Steps back one page and drops the total by one, never below 1; for example, "2 / 3"
        /// becomes "1 / 2", and "1 / 1" stays "1 / 1".
        /// </summary>
        public void RemovePage()
        {
            if (pageIndex > 1)
                pageIndex--;
            if (pageCount > 1)
                pageCount--;
            RefreshUI();
            ResetZoomRatio();
        }

        public void ResetZoomRatio()
        {
            // The host is notified only when the ratio actually changes, which avoids a redundant
            // Zoom callback.
            if (zoomIndex != 0)
            {
                zoomIndex = 0;
                btnClick.DynamicInvoke(WBModeButton.Zoom);
            }
        }

        public void SetLocalizeText()
        {
            // Reads the label text from the WhiteBoard resources for the current UI culture.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteBoard));
            labelBoard.Text = resources.GetString("labelBoard.Text");            
        }

        private void btnPageAdd_Click(object sender, System.EventArgs e)
        {
            btnClick.DynamicInvoke(WBModeButton.Add);
        }

        private void btnPageRemove_Click(object sender, System.EventArgs e)
        {
            btnClick.DynamicInvoke(WBModeButton.Remove);
        }

        private void btnZoomIn_Click(object sender, System.EventArgs e)
        {

        }

        private void btnZoomOut_Click(object sender, System.EventArgs e)
        {
        }

        private void btnMove_Click(object sender, System.EventArgs e)
        {
            btnClick.DynamicInvoke(WBModeButton.HandMove);
        }

        private void btnFileDialog_Click(object sender, System.EventArgs e)
        {
            btnClick.DynamicInvoke(WBModeButton.Photo);
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            btnClick.DynamicInvoke(WBModeButton.Export);
        }

        /// <summary>
        /// The panel and all three of its labels share this handler, so a click anywhere in the
        /// selector area sends Selector.
        /// </summary>
        private void panelSelector_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            btnClick.DynamicInvoke(WBModeButton.Selector);
        }

        private void RefreshUI()
        {
            labelPage.Text = pageIndex.ToString() + " / " + pageCount.ToString();
        }

        private void UCWBModeMenu_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Pen pen = new Pen(Color.FromArgb(204, 204, 204), 1.0f);
            // Draws vertical separators 15 px left of the add and open-file buttons, at x 203 and
            // 315 with the designer positions.
            e.Graphics.DrawLine(pen, new Point(btnPageAdd.Location.X - 15, 2), new Point(btnPageAdd.Location.X - 15, 47));
            e.Graphics.DrawLine(pen, new Point(btnFileDialog.Location.X - 15, 2), new Point(btnFileDialog.Location.X - 15, 47));
            pen.Dispose();
        }
    }
}
