/*
 * Shows a small black callout with a text box where the user names a new folder under a given save
 * path. ShowDialog stores the path, clears the box, hides the error label and focuses the box; the
 * Create button or Enter runs CreateDirectory. The folder is not created here. If the trimmed name
 * is non-empty and no folder of that name exists yet, the name goes to the btnCreateClick delegate
 * and the dialog hides; if the folder exists, the error label appears and the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
namespace iwb
{
    public class UCCreateDirectoryDialog : UserControl
    {
        /// <summary>
        /// Invoked with the folder name string alone; it must be assigned before a name is
        /// submitted.
        /// </summary>
        public Delegate btnCreateClick; 
        private System.ComponentModel.IContainer components;

        private IWBComponent.IWBButton btnCreate;

        private IWBComponent.IWBButton btnCancel;
        private TextBox textBoxDirName;
        private IWBComponent.IWBLabel labelErrorMsg;
        private String _strSavingPath = String.Empty;

        private Int32 _intArrowHeight = 10;
        private Int32 _intArrowWidth = 18;
        /// <summary>
        /// The arrow on the bottom edge starts this many pixels from the left and is _intArrowWidth
        /// wide and _intArrowHeight tall.
        /// </summary>
        private Int32 _intArrowLocation = 50;


        public UCCreateDirectoryDialog()
        {
            InitializeComponent();
            Hide();
        }

        #region Public Method

        public void ShowDialog(Point location, String savePath)
        {
            this.Location = location;
            this._strSavingPath = savePath;
            labelErrorMsg.Hide();
            textBoxDirName.Text = String.Empty;
            Show();
            textBoxDirName.Focus();
        }
        #endregion

        #region Private Method
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.FromArgb(0x01, 0x01, 0x01));
            // The shape is a rectangle 10 pixels shorter than the control, with a downward arrow
            // whose tip touches the bottom; with the defaults the arrow's base runs from x 50 to
            // 68 and the tip sits at x 59.
            Point p1 = new Point(0, 0);
            Point p2 = new Point(Width, 0);
            Point p3 = new Point(Width, (Height - _intArrowHeight));
            Point p4 = new Point(_intArrowLocation + _intArrowWidth, (Height - _intArrowHeight));
            Point p5 = new Point(_intArrowLocation + _intArrowWidth / 2, (Height));
            Point p6 = new Point(_intArrowLocation, (Height - _intArrowHeight));
            Point p7 = new Point(0, (Height - _intArrowHeight));

            GraphicsPath gp = new GraphicsPath();
            // AddLines builds one open figure from p1 to p7; FillPath fills it as if closed.
            gp.AddLines(new Point[] { p1 , p2, p3, p4, p5, p6, p7 });
            using (Brush brushBack = new SolidBrush(Color.Black))
                e.Graphics.FillPath(brushBack, gp);
            using (Pen penBorder = new Pen(Color.Gray, 2))
                e.Graphics.DrawPath(penBorder, gp);
            gp.Dispose();
            GC.Collect();
        }
        private void btnCreate_Click(object sender, EventArgs e)
        {
            CreateDirectory();
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void textBoxDirName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the same way as the Create button.
            if (e.KeyCode == Keys.Return)
            {
                CreateDirectory();
            }
        }

        #endregion


        private void CreateDirectory()
        {
            // Surrounding spaces are trimmed; a blank name does nothing and leaves the dialog open
            // without an error.
            String dirName = textBoxDirName.Text.Trim();
            if (dirName.Length > 0)
            {
                // The name is joined to the save path with a backslash; an existing folder shows
                // the error and keeps the dialog open for another name.
                if (Directory.Exists(_strSavingPath + @"\" + dirName))
                {
                    labelErrorMsg.Visible = true;
                    return;
                }
                else
                {
                    // The error label is hidden before the delegate runs, so a retry that succeeds
                    // leaves no stale message.
                    if (labelErrorMsg.Visible)
                    {
                        labelErrorMsg.Visible = false;
                    }
                }
                this.btnCreateClick.DynamicInvoke(dirName);
                Hide();
            }

        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCreateDirectoryDialog));
            this.textBoxDirName = new System.Windows.Forms.TextBox();
            this.btnCancel = new IWBComponent.IWBButton();
            this.btnCreate = new IWBComponent.IWBButton();
            this.labelErrorMsg = new IWBComponent.IWBLabel();
            this.SuspendLayout();
            // 
            // textBoxDirName
            // 
            resources.ApplyResources(this.textBoxDirName, "textBoxDirName");
            this.textBoxDirName.Name = "textBoxDirName";
            this.textBoxDirName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDirName_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderRadius = 0;
            this.btnCancel.BorderWidth = 1;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.BackColor = System.Drawing.Color.White;
            this.btnCreate.BorderColor = System.Drawing.Color.Black;
            this.btnCreate.BorderRadius = 0;
            this.btnCreate.BorderWidth = 1;
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.TabStop = false;
            this.btnCreate.UseVisualStyleBackColor = false;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // labelErrorMsg
            // 
            this.labelErrorMsg.BackColor = System.Drawing.Color.Black;
            this.labelErrorMsg.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelErrorMsg, "labelErrorMsg");
            this.labelErrorMsg.Name = "labelErrorMsg";
            // 
            // UCCreateDirectoryDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxDirName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.labelErrorMsg);
            this.Name = "UCCreateDirectoryDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion






    }
}
