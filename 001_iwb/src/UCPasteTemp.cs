/*
 * Shows a pasted image as a floating, bordered control that can be dragged within the primary
 * screen, resized from a corner thumb with its aspect ratio kept, and then confirmed or closed.
 * Each constructor sets up one of three modes. The parameterless one builds a hidden instance with
 * its control bar shown (IsOnPathform true). The Bitmap one sizes and centres a placed image. The
 * Image-and-location one builds a borderless, non-draggable image that hands its mouse events to
 * dlgateMouseDown. The mouse handlers share _isMouseDown and pointPre, and the buttons set
 * IsApplyDrawing or IsDelete and then only hide the control, leaving its owner to read those
 * flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
    public class UCPasteTemp : UserControl
    {
        private bool _isOnPathform = true;
        private bool _isMouseDown = false;
        private bool _isApply = false;
        private bool _isCanDrag = true;
        private bool _isDelete = false;
        private Point pointPre = new Point();
        private Point locationStart = new Point();
        /// <summary>
        /// Called through DynamicInvoke with (sender, MouseEventArgs, MouseAction) whenever
        /// _isCanDrag is false, so it must be set, with a matching parameter list, before such an
        /// instance gets mouse input.
        /// </summary>
        public Delegate dlgateMouseDown;

        private IContainer components = null;
        private PictureBox usPasteTemp_pictureBox1;
        private Panel panelControls;
        private Label labelThumb;
        private IWBComponent.IWBButton btnComfirm;
        private IWBComponent.IWBButton btnClose;
        private Panel panelButtons;
        private Label labelDragImg;

        public UCPasteTemp()
        {
            // Every constructor caps the size at the primary screen, so the later Size assignments
            // from SetImgProperty and the corner thumb cannot exceed it.
            this.MaximumSize = Screen.PrimaryScreen.Bounds.Size;
            InitializeComponent();
            this.Visible = false;
            _isOnPathform = true;
            panelControls.Visible = true;
        }
        public UCPasteTemp(Bitmap bitmap)
        {
            this.MaximumSize = Screen.PrimaryScreen.Bounds.Size;
            InitializeComponent();
            _isOnPathform = false;
            SetImgProperty(bitmap);
            btnComfirm.Hide();
            // The close button leaves the control bar, which is hidden here, for the picture's
            // top-right corner.
            this.Controls.Add(btnClose);
            btnClose.Location = new Point(this.Width - btnClose.Width, 0);
            btnClose.BringToFront();
            panelControls.Hide();
            labelThumb.Hide();
 
        }
        public UCPasteTemp(Image image, Point location)
        {
            this.MaximumSize = Screen.PrimaryScreen.Bounds.Size;
            InitializeComponent();
            _isOnPathform = false;
            usPasteTemp_pictureBox1.Image = image;
            this.Location = location;
            this.Size = image.Size;
            _isApply = false;
            // Not draggable: presses, moves and releases on the picture are passed to
            // dlgateMouseDown instead of moving the control.
            _isCanDrag = false;
            panelControls.Hide();
            labelDragImg.Hide();
            usPasteTemp_pictureBox1.BorderStyle = BorderStyle.None;
            this.BorderStyle = BorderStyle.None;
        }

        public bool IsOnPathform
        {
            get { return _isOnPathform; }
        }
        public bool IsApplyDrawing
        {
            get { return _isApply; }
            set { _isApply = value; }
        }
        public bool IsDelete
        {
            get { return _isDelete; }
        }
        public Image CopyImage
        {
            get
            {
                // Draws the image stretched to the control's current size, so a resized paste is
                // captured at its on-screen size rather than at the source bitmap's size.
                Bitmap newImg = new Bitmap(this.Width, this.Height);
                using (Graphics g = Graphics.FromImage(newImg))
                    g.DrawImage(usPasteTemp_pictureBox1.Image, 0, 0, this.Width, this.Height);
                return newImg;
            }
        }

        /// <summary>
        /// Fits the bitmap to at most 800 wide, or else at most 600 tall, keeping its aspect ratio.
        /// It then sets a minimum size of half that, raised so no side is under 150. Example:
        /// 400x200 is not capped; half is 200x100, the height is under 150, so the minimum becomes
        /// 300x150 (150*400/200).
        /// </summary>
        public void SetImgProperty(Bitmap bitmap)
        {
            this.Size = new Size();
            // Clearing the previous minimum first lets the new Size be smaller than the minimum
            // left over from an earlier image.
            this.MinimumSize = new Size();
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (width > 800)
            {
                width = 800;
                // Example: 1600x900 becomes 800x450.
                height = bitmap.Height * 800 / bitmap.Width;
            }
            else if (height > 600)
            {
                height = 600;
                width = bitmap.Width * 600 / bitmap.Height;
            }

            int minWidth = width / 2;
            int minHeight = height / 2;
            if (minWidth <= 150 && minHeight <= 150)
            {
                // When both halves are small, the minimum is a 150 square whatever the aspect
                // ratio.
                minWidth = minHeight = 150;
            }
            else if (minWidth <= 150)
            {
                minWidth = 150;
                minHeight = 150 * height / width;
            }
            else if (minHeight <= 150)
            {
                minHeight = 150;
                minWidth = 150 * width / height;
            }
            this.Size = new Size(width, height);
            this.MinimumSize = new Size(minWidth, minHeight);
            usPasteTemp_pictureBox1.Image = bitmap;
            // Centres the control on the primary screen.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            _isApply = true;
        }
        /// <summary>
        /// Also wired to labelDragImg, so the move handle drags the control too; e is relative to
        /// whichever child was pressed, and the press and the following moves come from that same
        /// child.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (_isCanDrag && e.Button == MouseButtons.Left)
            {
                _isMouseDown = true;
                pointPre = e.Location;
                locationStart = this.Location;
                if (!_isOnPathform)
                {
                    // Child index 0 is the top of the z-order, so the grabbed image comes in front
                    // of its siblings on the same parent.
                    if (this.Parent.Controls.GetChildIndex(this) != 0)
                    {
                        this.Parent.Controls.SetChildIndex(this,0);
                    }
                }
            }
            else if (!_isCanDrag)
            {
                dlgateMouseDown.DynamicInvoke(sender, e, MouseAction.DOWN);
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isCanDrag)
            {
                dlgateMouseDown.DynamicInvoke(sender, e, MouseAction.MOVE);
            }
            else
            {
                if (_isCanDrag && _isMouseDown)
                {
                    int moveX;
                    int moveY;
                    // The grab point stays under the cursor, so the cursor's offset from it is how
                    // far to move. Example: at (100,100) grabbed at (10,10), a move event at
                    // (15,12) gives (105,102).
                    moveX = (this.Location.X + e.X - pointPre.X);
                    moveY = (this.Location.Y + e.Y - pointPre.Y);
                    // These four checks keep the whole control on the primary screen.
                    if (moveX < 0)
                    {
                        moveX = 0;
                    }
                    if (moveX + this.Width > Screen.PrimaryScreen.Bounds.Width)
                    {
                        moveX = Screen.PrimaryScreen.Bounds.Width - this.Width;
                    }
                    if (moveY < 0)
                    {
                        moveY = 0;
                    }
                    if (moveY + this.Height > Screen.PrimaryScreen.Bounds.Height)
                    {
                        moveY = Screen.PrimaryScreen.Bounds.Height - this.Height;
                    }
                    this.Location = new Point(moveX, moveY);
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            _isMouseDown = false;
            if (!_isCanDrag)
            {
                dlgateMouseDown.DynamicInvoke(sender, e, MouseAction.UP);
            }
        }

        private void labelThumb_MouseDown(object sender, MouseEventArgs e)
        {
            pointPre = e.Location;
            _isMouseDown = true;
        }

        private void labelThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                // Measured from the press point rather than the last move. On IsOnPathform
                // instances SizeChanged moves panelButtons, and this thumb with it, to the new
                // corner, so each event reports only the growth since the last resize.
                int sizeX = e.X - pointPre.X;
                int sizeY = e.Y - pointPre.Y;
                if (sizeX != 0 || sizeY != 0)
                {
                    double scaleX = (double)(sizeX + this.Width) / (double)this.Width;
                    double scaleY = (double)(sizeY + this.Height) / (double)this.Height;
                    // Using the larger factor for both sides keeps the aspect ratio. Example:
                    // 400x300 dragged by (40,15) gives 1.1 and 1.05, so the new size is 440x330.
                    double scale = scaleX > scaleY ? scaleX : scaleY;
                    int realWidth = Convert.ToInt32(this.Width * scale);
                    int realHeight = Convert.ToInt32(this.Height * scale);
                    // A size that would not fit inside the parent is ignored, not clipped;
                    // MinimumSize and MaximumSize still bound accepted sizes.
                    if (realWidth <= this.Parent.Width && realHeight <= this.Parent.Height)
                    {
                        this.Size = new Size(realWidth, realHeight);
                    }
                }
            }
        }

        private void labelThumb_MouseUp(object sender, MouseEventArgs e)
        {
            _isMouseDown = false;
            pointPre = new Point();
        }

        /// <summary>
        /// Only the on-platform instance sets IsApplyDrawing here; in every mode the control is
        /// just hidden for its owner to act on.
        /// </summary>
        private void btnComfirm_Click(object sender, EventArgs e)
        {
            if (_isOnPathform)
            {
                _isApply = true;
            }
            this.Hide();
        }

        /// <summary>
        /// Close cancels applying for the on-platform instance and marks any other instance through
        /// IsDelete.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (_isOnPathform)
            {
                _isApply = false;
            }
            else
            {
                _isDelete = true;
            }
            this.Hide();
        }

        private void labelThumb_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(Properties.Resources.thumb_BottomRight, new Point(0,0));

        }

        /// <summary>
        /// Keeps the picture box filling the control. On the on-platform instance it also
        /// re-centres the move handle, stretches the control bar along the bottom edge and pins the
        /// buttons to its right end.
        /// </summary>
        private void UCPasteTemp_SizeChanged(object sender, EventArgs e)
        {
            usPasteTemp_pictureBox1.Size = this.Size;
                usPasteTemp_pictureBox1.Refresh();
            if (_isOnPathform)
            {
                labelDragImg.Location = new Point((this.Width - labelDragImg.Width) / 2, (this.Height - labelDragImg.Height) / 2);
                panelControls.Width = this.Width;
                panelControls.Location = new Point(0, this.Height - panelControls.Height);
                panelButtons.Location = new Point(this.Width - panelButtons.Width, (panelControls.Height - panelButtons.Height));
            }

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
            this.usPasteTemp_pictureBox1 = new PictureBox();
            this.panelControls = new Panel();
            this.panelButtons = new Panel();
            this.btnComfirm = new IWBComponent.IWBButton();
            this.labelThumb = new Label();
            this.btnClose = new IWBComponent.IWBButton();
            this.labelDragImg = new Label();
            ((ISupportInitialize)(this.usPasteTemp_pictureBox1)).BeginInit();
            this.panelControls.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // usPasteTemp_pictureBox1
            // 
            this.usPasteTemp_pictureBox1.Location = new Point(0, 0);
            this.usPasteTemp_pictureBox1.Name = "usPasteTemp_pictureBox1";
            this.usPasteTemp_pictureBox1.Size = new Size(504, 274);
            this.usPasteTemp_pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.usPasteTemp_pictureBox1.TabIndex = 1;
            this.usPasteTemp_pictureBox1.TabStop = false;
            this.usPasteTemp_pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.usPasteTemp_pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.usPasteTemp_pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // panelControls
            // 
            this.panelControls.BackColor = Color.FromArgb(51, 51, 51);
            this.panelControls.Controls.Add(this.panelButtons);
            this.panelControls.Location = new Point(0, 229);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new Size(505, 44);
            this.panelControls.TabIndex = 7;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnComfirm);
            this.panelButtons.Controls.Add(this.labelThumb);
            this.panelButtons.Controls.Add(this.btnClose);
            this.panelButtons.Location = new Point(358, 2);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(144, 42);
            this.panelButtons.TabIndex = 6;
            // 
            // btnComfirm
            // 
            this.btnComfirm.BackColor = Color.FromArgb(51, 51, 51);
            this.btnComfirm.BorderColor = Color.Black;
            this.btnComfirm.BorderRadius = 8;
            this.btnComfirm.BorderWidth = 1;
            this.btnComfirm.Image = Properties.Resources.btn_confirm;
            this.btnComfirm.Location = new Point(6, 2);
            this.btnComfirm.Margin = new Padding(0);
            this.btnComfirm.Name = "btnComfirm";
            this.btnComfirm.Size = new Size(40, 40);
            this.btnComfirm.TabIndex = 5;
            this.btnComfirm.TabStop = false;
            this.btnComfirm.UseVisualStyleBackColor = false;
            this.btnComfirm.Click += new EventHandler(this.btnComfirm_Click);
            // 
            // labelThumb
            // 
            this.labelThumb.BackColor = Color.Transparent;
            this.labelThumb.Cursor = Cursors.SizeNWSE;
            this.labelThumb.Location = new Point(101, 2);
            this.labelThumb.Name = "labelThumb";
            this.labelThumb.Size = new Size(40, 40);
            this.labelThumb.TabIndex = 2;
            this.labelThumb.Paint += new PaintEventHandler(this.labelThumb_Paint);
            this.labelThumb.MouseMove += new MouseEventHandler(this.labelThumb_MouseMove);
            this.labelThumb.MouseDown += new MouseEventHandler(this.labelThumb_MouseDown);
            this.labelThumb.MouseUp += new MouseEventHandler(this.labelThumb_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(51, 51, 51);
            this.btnClose.BorderColor = Color.Black;
            this.btnClose.BorderRadius = 8;
            this.btnClose.BorderWidth = 1;
            this.btnClose.Image = Properties.Resources.btn_cancel;
            this.btnClose.Location = new Point(52, 2);
            this.btnClose.Margin = new Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(40, 40);
            this.btnClose.TabIndex = 4;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // labelDragImg
            // 
            this.labelDragImg.BackColor = Color.FromArgb(1, 1, 1);
            this.labelDragImg.Image = Properties.Resources.thumb_move;
            this.labelDragImg.Location = new Point(216, 110);
            this.labelDragImg.Name = "labelDragImg";
            this.labelDragImg.Size = new Size(50, 50);
            this.labelDragImg.TabIndex = 8;
            this.labelDragImg.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.labelDragImg.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.labelDragImg.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // UCPasteTemp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.labelDragImg);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.usPasteTemp_pictureBox1);
            this.Name = "UCPasteTemp";
            this.Size = new Size(504, 274);
            this.SizeChanged += new EventHandler(this.UCPasteTemp_SizeChanged);
            ((ISupportInitialize)(this.usPasteTemp_pictureBox1)).EndInit();
            this.panelControls.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
             
    }
}
