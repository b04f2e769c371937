using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace iwb
{
	partial class UCSelectScreen
	{
		private IContainer components = null;
		private System.Windows.Forms.Label labelRight;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label labelBottom;
		private System.Windows.Forms.Label labelTop;
		private System.Windows.Forms.Label labelBottomRight;
		private System.Windows.Forms.Label labelBottomLeft;
		private System.Windows.Forms.Label labelTopRight;
		private System.Windows.Forms.Label labelTopLeft;
		public System.Windows.Forms.PictureBox pb_image;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.labelRight = new System.Windows.Forms.Label();
			this.labelLeft = new System.Windows.Forms.Label();
			this.labelBottom = new System.Windows.Forms.Label();
			this.labelTop = new System.Windows.Forms.Label();
			this.labelBottomRight = new System.Windows.Forms.Label();
			this.labelBottomLeft = new System.Windows.Forms.Label();
			this.labelTopRight = new System.Windows.Forms.Label();
			this.labelTopLeft = new System.Windows.Forms.Label();
			this.pb_image = new System.Windows.Forms.PictureBox();
			 
			((System.ComponentModel.ISupportInitialize)(this.pb_image)).BeginInit();
			this.SuspendLayout();
			// 
			// labelRight
			// 
			this.labelRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.labelRight.Cursor = System.Windows.Forms.Cursors.SizeWE;
			this.labelRight.Location = new System.Drawing.Point(536, 25);
			this.labelRight.Margin = new System.Windows.Forms.Padding(0);
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size(2, 235);
			this.labelRight.TabIndex = 7;
			this.labelRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelLeft
			// 
			this.labelLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.labelLeft.Cursor = System.Windows.Forms.Cursors.SizeWE;
			this.labelLeft.Location = new System.Drawing.Point(2, 22);
			this.labelLeft.Margin = new System.Windows.Forms.Padding(0);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(2, 235);
			this.labelLeft.TabIndex = 6;
			this.labelLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelBottom
			// 
			this.labelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.labelBottom.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.labelBottom.Location = new System.Drawing.Point(2, 278);
			this.labelBottom.Margin = new System.Windows.Forms.Padding(0);
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size(498, 2);
			this.labelBottom.TabIndex = 5;
			this.labelBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelBottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelTop
			// 
			this.labelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.labelTop.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.labelTop.Location = new System.Drawing.Point(19, 11);
			this.labelTop.Margin = new System.Windows.Forms.Padding(0);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(519, 2);
			this.labelTop.TabIndex = 4;
			this.labelTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelBottomRight
			// 
			this.labelBottomRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
			this.labelBottomRight.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.labelBottomRight.Image = global::iwb.Properties.Resources.thumb_BottomRight;
			this.labelBottomRight.Location = new System.Drawing.Point(527, 263);
			this.labelBottomRight.Margin = new System.Windows.Forms.Padding(0);
			this.labelBottomRight.Name = "labelBottomRight";
			this.labelBottomRight.Size = new System.Drawing.Size(22, 22);
			this.labelBottomRight.TabIndex = 3;
			this.labelBottomRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelBottomRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelBottomRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelBottomLeft
			// 
			this.labelBottomLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
			this.labelBottomLeft.Cursor = System.Windows.Forms.Cursors.SizeNESW;
			this.labelBottomLeft.Image = global::iwb.Properties.Resources.thumb_BottomLeft;
			this.labelBottomLeft.Location = new System.Drawing.Point(1, 263);
			this.labelBottomLeft.Margin = new System.Windows.Forms.Padding(0);
			this.labelBottomLeft.Name = "labelBottomLeft";
			this.labelBottomLeft.Size = new System.Drawing.Size(22, 22);
			this.labelBottomLeft.TabIndex = 2;
			this.labelBottomLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelBottomLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelBottomLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelTopRight
			// 
			this.labelTopRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
			this.labelTopRight.Cursor = System.Windows.Forms.Cursors.SizeNESW;
			this.labelTopRight.Image = global::iwb.Properties.Resources.thumb_TopRight;
			this.labelTopRight.Location = new System.Drawing.Point(525, 0);
			this.labelTopRight.Margin = new System.Windows.Forms.Padding(0);
			this.labelTopRight.Name = "labelTopRight";
			this.labelTopRight.Size = new System.Drawing.Size(22, 22);
			this.labelTopRight.TabIndex = 1;
			this.labelTopRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelTopRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelTopRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// labelTopLeft
			// 
			this.labelTopLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
			this.labelTopLeft.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.labelTopLeft.Image = global::iwb.Properties.Resources.thumb_TopLeft;
			this.labelTopLeft.Location = new System.Drawing.Point(0, 0);
			this.labelTopLeft.Margin = new System.Windows.Forms.Padding(0);
			this.labelTopLeft.Name = "labelTopLeft";
			this.labelTopLeft.Size = new System.Drawing.Size(22, 22);
			this.labelTopLeft.TabIndex = 0;
			this.labelTopLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.labelTopLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.labelTopLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			// 
			// pb_image
			// 
			// Holds the selected drawing while it is moved; the owner paints it itself and keeps
			// this box hidden. It sits at (0, 0) so its mouse points plus the frame's Location are
			// in the parent's coordinates.
			this.pb_image.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_image.Location = new System.Drawing.Point(0, 0);
			this.pb_image.Margin = new System.Windows.Forms.Padding(0);
			this.pb_image.Name = "pb_image";
			this.pb_image.Size = new System.Drawing.Size(551, 288);
			this.pb_image.TabIndex = 8;
			this.pb_image.TabStop = false;
			this.pb_image.Visible = false;
			// 
			// UCSelectScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
			this.Controls.Add(this.labelBottomRight);
			this.Controls.Add(this.labelLeft);
			this.Controls.Add(this.labelRight);
			this.Controls.Add(this.labelBottomLeft);
			this.Controls.Add(this.labelBottom);
			this.Controls.Add(this.labelTopRight);
			this.Controls.Add(this.labelTopLeft);
			this.Controls.Add(this.labelTop);
			this.Controls.Add(this.pb_image);
			this.Cursor = Cursors.SizeAll;
			this.Name = "UCSelectScreen";
			this.Size = new System.Drawing.Size(551, 288);

			 
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl_MouseUp);
			this.SizeChanged+=new System.EventHandler(this.UCSelectScreen_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.pb_image)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
