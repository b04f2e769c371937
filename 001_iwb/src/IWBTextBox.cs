/*
 * Provides a floating text-note editor that the user drags by its surface, with buttons for font
 * size, keyboard, colour and delete. A caller opens it empty with showTextbox or loaded from a
 * Label with setText. Afterwards the caller reads the text, font, colours and region, and the
 * IsApply, IsDelete and IsFromLabel flags. The control keeps no link to the label, so applying the
 * result is up to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
    public class IWBTextbox : UserControl
    {
        private IContainer components;
        private FontDialog diaFont;
        private RichTextBox rTextBox;
	private System.Windows.Forms.Button btnFontSizePlus;
        private System.Windows.Forms.Button btnFontSizeMinus;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel panelTools;
        /// <summary>
        /// Grab point in control coordinates, which stays fixed during a drag.
        /// </summary>
        private Point pointClick = new Point();
        private bool isMouseDown = false;
        /// <summary>
        /// Cleared only by the delete button and set again by showTextbox.
        /// </summary>
        private bool isApply = true;
        private Color foreColor = System.Drawing.Color.Black;
        private Color backColor = System.Drawing.Color.White;
        private Button btnKeyboard;
        /// <summary>
        /// Font sizes that the plus and minus buttons step through; fontSizeIndex points into this
        /// array.
        /// </summary>
        private float[] fontSize = { 12, 16, 20, 24, 28 };
        private int fontSizeIndex;
        /// <summary>
        /// True when the editor was loaded from an existing label by setText.
        /// </summary>
        private bool isFromLabel = false;
        private bool isDelete = false;
        /// <summary>
        /// Must be set before the keyboard button is clicked; it is invoked with
        /// MainMenuButton.Keyboard as its one argument.
        /// </summary>
        public System.Delegate btnClick;
        /// <summary>
        /// Checked means black text on white and unchecked means white on black; the choice sets
        /// foreColor and backColor.
        /// </summary>
        private CheckBox chkBkgnd;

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
            this.diaFont = new System.Windows.Forms.FontDialog();
            this.rTextBox = new System.Windows.Forms.RichTextBox();
            this.panelTools = new System.Windows.Forms.Panel();
            this.chkBkgnd = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnKeyboard = new System.Windows.Forms.Button();
            this.btnFontSizePlus = new System.Windows.Forms.Button();
            this.btnFontSizeMinus = new System.Windows.Forms.Button();

            this.panelTools.SuspendLayout();
            this.SuspendLayout();

            this.diaFont.ShowApply = true;
            this.diaFont.ShowColor = true;



            this.rTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rTextBox.Location = new System.Drawing.Point(3, 41);
            this.rTextBox.Name = "rTextBox";
            this.rTextBox.Size = new System.Drawing.Size(230, 92);
            this.rTextBox.TabIndex = 5;
            this.rTextBox.Text = "";
            this.rTextBox.SizeChanged += new System.EventHandler(this.rTextBox_SizeChanged);
            // 
            // panelTools
            // 
            this.panelTools.BackgroundImage = global::iwb.Properties.Resources.bkgnd_text;
            this.panelTools.Controls.Add(this.chkBkgnd);
            this.panelTools.Controls.Add(this.btnDelete);
            this.panelTools.Controls.Add(this.btnKeyboard);
            this.panelTools.Controls.Add(this.btnFontSizePlus);
            this.panelTools.Controls.Add(this.btnFontSizeMinus);
            this.panelTools.Location = new System.Drawing.Point(4, 4);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(190, 29);
            this.panelTools.TabIndex = 12;
            // 
            // chkBkgnd
            // 
            this.chkBkgnd.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBkgnd.Location = new System.Drawing.Point(118, 4);
            this.chkBkgnd.Name = "chkBkgnd";
            this.chkBkgnd.Size = new System.Drawing.Size(29, 24);
            this.chkBkgnd.TabIndex = 12;
            this.chkBkgnd.UseVisualStyleBackColor = true;
            this.chkBkgnd.CheckedChanged += new System.EventHandler(this.chkBkgnd_CheckedChanged);


            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Image = global::iwb.Properties.Resources.btn_text_delete;
            this.btnDelete.Location = new System.Drawing.Point(153, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(30, 25);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.FlatAppearance.BorderSize = 0;
            this.btnKeyboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKeyboard.Image = global::iwb.Properties.Resources.btn_keyboard;
            this.btnKeyboard.Location = new System.Drawing.Point(3, 0);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(32, 27);
            this.btnKeyboard.TabIndex = 0;
            this.btnKeyboard.UseVisualStyleBackColor = false;
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnFontSizePlus
            // 
            this.btnFontSizePlus.BackColor = System.Drawing.Color.Transparent;
            this.btnFontSizePlus.FlatAppearance.BorderSize = 0;
            this.btnFontSizePlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFontSizePlus.Image = global::iwb.Properties.Resources.btn_text_larger;
            this.btnFontSizePlus.Location = new System.Drawing.Point(79, -1);
            this.btnFontSizePlus.Name = "btnFontSizePlus";
            this.btnFontSizePlus.Size = new System.Drawing.Size(32, 27);
            this.btnFontSizePlus.TabIndex = 9;
            this.btnFontSizePlus.UseVisualStyleBackColor = false;
            this.btnFontSizePlus.Click += new System.EventHandler(this.btnFontSizePlus_Click);
            // 
            // btnFontSizeMinus
            // 
            this.btnFontSizeMinus.BackColor = System.Drawing.Color.Transparent;
            this.btnFontSizeMinus.FlatAppearance.BorderSize = 0;
            this.btnFontSizeMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFontSizeMinus.Image = global::iwb.Properties.Resources.btn_text_smaller;
            this.btnFontSizeMinus.Location = new System.Drawing.Point(41, 0);
            this.btnFontSizeMinus.Name = "btnFontSizeMinus";
            this.btnFontSizeMinus.Size = new System.Drawing.Size(32, 27);
            this.btnFontSizeMinus.TabIndex = 10;
            this.btnFontSizeMinus.UseVisualStyleBackColor = false;
            this.btnFontSizeMinus.Click += new System.EventHandler(this.btnFontSizeMinus_Click);


            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelTools);
            this.Controls.Add(this.rTextBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "IWBTextbox";
            this.Size = new System.Drawing.Size(449, 277);
            this.panelTools.ResumeLayout(false);
            this.ResumeLayout(false);

        }




        public IWBTextbox()
        {
            InitializeComponent();
            // Pixels of colour (254, 254, 254) in the toolbar background become transparent. The
            // control starts hidden until showTextbox or setText is called.
            global::System.Drawing.Bitmap b = iwb.Properties.Resources.bkgnd_text;
            b.MakeTransparent(Color.FromArgb(254, 254, 254));
            panelTools.BackgroundImage = b;
            this.Hide();

            // Only presses on the control's own surface start a drag, because the rich text box
            // and the toolbar receive their own mouse events.
            this.MouseDown += new MouseEventHandler(IWBTextbox_MouseDown);
            this.MouseMove += new MouseEventHandler(IWBTextbox_MouseMove);
            this.MouseUp += new MouseEventHandler(IWBTextbox_MouseUp);
        }

        public string GetText
        {
            get { return rTextBox.Text; }
        }

        public bool IsApply
        {
            get { return isApply; }
        }

        public Color TextForeColor
        {
            get { return foreColor; }
        }

        public Color TextBackColor
        {
            get { return backColor; }
        }

        public Font TextFont
        {
            get { return rTextBox.Font; }
        }

        public bool IsFromLabel
        {
            get { return isFromLabel; }
        }

        public bool IsDelete
        {
            get { return isDelete; }
        }

        public Rectangle TextRegion
        {
            get
            {
                // Bounds of the text box in the parent's coordinates: a control at (100, 50) with
                // the text box at (3, 41) gives (103, 91).
                Point loc = new Point(Location.X + rTextBox.Location.X, Location.Y + rTextBox.Location.Y);
                return new Rectangle(loc, rTextBox.Size);
            }
        }

        private void IWBTextbox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                pointClick = e.Location;
            }
        }

        private void IWBTextbox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // e is relative to the control, which moves with each step, so the offset from the
                // fixed grab point is the distance still to move. Grabbing at (10, 5) and reaching
                // (14, 5) shifts the control 4 pixels right.
                int deltaX = e.X - pointClick.X;
                int deltaY = e.Y - pointClick.Y;
                Point loc = new Point(Location.X + deltaX, Location.Y + deltaY);
                this.Location = loc;
            }
        }

        private void IWBTextbox_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// Resets the editor for a new note: empty text, the smallest size step and its font, not
        /// deleted and not loaded from a label.
        /// </summary>
        public void showTextbox()
        {
            this.Show();
            rTextBox.Clear();
            rTextBox.Focus();
            isApply = true;
            fontSizeIndex = 0;
            rTextBox.Font = new Font(rTextBox.Font.FontFamily, fontSize[fontSizeIndex]);
            btnFontSizeMinus.Enabled = false;
            btnFontSizePlus.Enabled = true;
            isFromLabel = false;
            isDelete = false;
        }

        private void btnFontSizePlus_Click(object sender, EventArgs e)
        {
            // Steps up one size. At index 3 a click moves to 28 and, because 4 + 1 equals the five
            // entries, disables plus. Any click re-enables minus.
            if (fontSizeIndex < fontSize.Length - 1)
            {
                fontSizeIndex++;
                rTextBox.Font = new Font(rTextBox.Font.FontFamily, fontSize[fontSizeIndex]);
                if (fontSizeIndex + 1 == fontSize.Length)
                {
                    btnFontSizePlus.Enabled = false;
                }
            }
            if (!btnFontSizeMinus.Enabled)
            {
                btnFontSizeMinus.Enabled = true;
            }
        }

        private void btnFontSizeMinus_Click(object sender, EventArgs e)
        {
            // Mirrors the plus handler: stepping down to index 0 disables minus, and any click
            // re-enables plus.
            if (fontSizeIndex > 0)
            {
                fontSizeIndex--;
                rTextBox.Font = new Font(rTextBox.Font.FontFamily, fontSize[fontSizeIndex]);
                if (fontSizeIndex == 0)
                {
                    btnFontSizeMinus.Enabled = false;
                }
            }
            if (!btnFontSizePlus.Enabled)
            {
                btnFontSizePlus.Enabled = true;
            }
        }

        public void setText(Label label)
        {
            this.Location = label.Location;
            rTextBox.Text = label.Text;
            rTextBox.Font = label.Font;
            // Looks for the label's size in the list; a size that is not listed leaves
            // fontSizeIndex and the button states as they were.
            for (int i = 0; i < fontSize.Length; i++)
            {
                if (label.Font.Size == fontSize[i])
                {
                    fontSizeIndex = i;
                    btnFontSizeMinus.Enabled = i != 0;
                    btnFontSizePlus.Enabled = i + 1 != fontSize.Length;
                    break;
                }
            }

            // Checked means black on white, so white text clears the box. CheckedChanged fires
            // only when the value actually changes, so the colours are set here as well.
            if (label.ForeColor == Color.White)
            {
                chkBkgnd.Checked = false;
            }
            else
            {
                chkBkgnd.Checked = true;
            }
            chkBkgnd_CheckedChanged(chkBkgnd, EventArgs.Empty);

            isFromLabel = true;
            isDelete = false;
            this.rTextBox.Update();
            this.Show();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Marks the note for removal without removing it; the caller reads IsDelete and
            // IsApply after the control hides.
            isDelete = true;
            isApply = false;
            this.Hide();
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            // Focus goes back to the text box so that typed keys land in the note.
            btnClick.DynamicInvoke(MainMenuButton.Keyboard);
            rTextBox.Focus();
        }

        private void chkBkgnd_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBkgnd.Checked)
            {
                foreColor = System.Drawing.Color.Black;
                backColor = System.Drawing.Color.White;
            }
            else
            {
                foreColor = System.Drawing.Color.White;
                backColor = System.Drawing.Color.Black;
            }
        }

        private void rTextBox_SizeChanged(object sender, EventArgs e)
        {
        }
    }
}
