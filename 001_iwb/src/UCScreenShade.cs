/*
 * Pops up a small picker with two buttons that choose between screen shade and spotlight, plus a
 * button that hides the picker again. ShowDialog highlights the current mode and moves the panel.
 * The move fires the location handler, which squares the corners on the side nearer the screen
 * edge and flips the hide arrow. A mode button click passes the chosen mode and 0 to the
 * screenshadeClick delegate, then highlights that button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace iwb
{
    public class UCScreenShade : IWBComponent.IWBUserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Invoked with (SCREENSHADE_MODE, 0) through DynamicInvoke, so the assigned delegate must
        /// take two parameters of matching types, and it must be set before either mode button is
        /// clicked.
        /// </summary>
        public Delegate screenshadeClick;

        private IWBComponent.IWBLabel labelScreenShade;

        private IWBComponent.IWBButton btnSpotlight;
        private IWBComponent.IWBButton btnScreenShade;
        private Panel panelScreenShade;
        private IWBComponent.IWBButton btnHide;

        private ToolTip toolTip = new ToolTip();

        private Color _colorSelected = Color.FromArgb(0xCC, 0xCC, 0xCC), _colorUnSelected = Color.Black;

        private Color _shape_btn_selected_back_color = Color.FromArgb(0xAB, 0xA9, 0xA8);
        private Color _shape_btn_default_back_color = Color.FromArgb(0x26, 0x27, 0x27);

        public UCScreenShade()
        {
            InitializeComponent();
            Hide();
        }

        #region Location Changed Event

        private void UCScreenShade_LocationChanged(object sender, EventArgs e)
        {
            // Keeps the hide button seven pixels above the bottom; with height 125 and a 25-pixel
            // button it lands at y 93.
            btnHide.Location = new Point(btnHide.Location.X, Height - 7 - btnHide.Height);

            // A panel on the left half of the primary screen gets square left corners and a
            // right-pointing arrow; on the right half it is the reverse.
            if (this.Location.X < Screen.PrimaryScreen.Bounds.Width / 2)
            {
                BackgroundLayout = IWBComponent.BkgndLayout.LEFT;
                btnHide.Image = global::iwb.Properties.Resources.btn_arrowRight;
                
            }
            else
            {
                BackgroundLayout = IWBComponent.BkgndLayout.RIGHT;
                btnHide.Image = global::iwb.Properties.Resources.btn_arrowLeft;
            }
        }


        #endregion


        #region Public Method

        public void ShowDialog(Point p, SCREENSHADE_MODE screenshadeMode)
        {
            SetSelectedScreenShade(screenshadeMode);
            // Setting Location raises LocationChanged only if the point differs, so the layout and
            // arrow update only on an actual move; the hide button is then placed five pixels from
            // the bottom, at y 95 for the default size.
            this.Location = p;
            this.panelScreenShade.Size = new Size(128, 90);
            this.btnHide.Location = new Point(btnHide.Location.X, this.Height - 5 - btnHide.Height);
            this.panelScreenShade.Refresh();
            this.Show();
        }

        #endregion

        #region Private Method

        private void panel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = ((Panel)sender).Bounds;
            Pen p = new Pen(Color.FromArgb(0xCC, 0xCC, 0xCC), 1);
            if (panelScreenShade.Visible)
            {
                // Separator along the bottom pixel row of the panel, in the same light grey as
                // _colorSelected.
                e.Graphics.DrawLine(p, new Point(0, r.Height-1), new Point(r.Width, r.Height - 1));
            }
            p.Dispose();
        }


        private void btnScreenShade_Click(object sender, EventArgs e)
        {
            // The delegate runs before the highlight changes, so if it throws, the previous
            // selection stays highlighted.
            this.screenshadeClick.DynamicInvoke(SCREENSHADE_MODE.SCREEN_SHADE, 0);
            SetSelectedScreenShade(SCREENSHADE_MODE.SCREEN_SHADE);
        }

        private void btnSpotlight_Click(object sender, EventArgs e)
        {
            this.screenshadeClick.DynamicInvoke(SCREENSHADE_MODE.SPOTLIGHT, 0);
            SetSelectedScreenShade(SCREENSHADE_MODE.SPOTLIGHT);
        }


        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        #endregion

        private void SetSelectedScreenShade(SCREENSHADE_MODE screenshade_mode)
        {
            // Both buttons return to the default colour first, so only the chosen mode is
            // highlighted; any other mode value leaves neither highlighted.
            this.btnScreenShade.BackColor = this.btnSpotlight.BackColor = _shape_btn_default_back_color;

            if (screenshade_mode == SCREENSHADE_MODE.SCREEN_SHADE)
            {
                this.btnScreenShade.BackColor = _shape_btn_selected_back_color;
            }
            else if (screenshade_mode == SCREENSHADE_MODE.SPOTLIGHT)
            {
                this.btnSpotlight.BackColor = _shape_btn_selected_back_color;
            }
        }

        #region Designer generated code

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label and mode buttons inside panelScreenShade and the hide button directly
        /// on the control, all on the dark default back colour.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelScreenShade = new System.Windows.Forms.Panel();
            this.labelScreenShade = new IWBComponent.IWBLabel();
            this.btnSpotlight = new IWBComponent.IWBButton();
            this.btnScreenShade = new IWBComponent.IWBButton();
            this.btnHide = new IWBComponent.IWBButton();
            this.panelScreenShade.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelScreenShade
            // 
            this.panelScreenShade.BackColor = System.Drawing.Color.Transparent;
            this.panelScreenShade.Controls.Add(this.labelScreenShade);
            this.panelScreenShade.Controls.Add(this.btnSpotlight);
            this.panelScreenShade.Controls.Add(this.btnScreenShade);
            this.panelScreenShade.Location = new System.Drawing.Point(0, 0);
            this.panelScreenShade.Margin = new System.Windows.Forms.Padding(0);
            this.panelScreenShade.Name = "panelScreenShade";
            this.panelScreenShade.Size = new System.Drawing.Size(125, 80);
            this.panelScreenShade.TabIndex = 25;
            this.panelScreenShade.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            // 
            // labelScreenShade
            // 
            this.labelScreenShade.AutoSize = true;
            this.labelScreenShade.BackColor = _shape_btn_default_back_color;
            this.labelScreenShade.Font = new System.Drawing.Font("Arial", 10F);
            this.labelScreenShade.ForeColor = System.Drawing.Color.White;
            this.labelScreenShade.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelScreenShade.Location = new System.Drawing.Point(9, 8);
            this.labelScreenShade.Margin = new System.Windows.Forms.Padding(0);
            this.labelScreenShade.Name = "labelScreenShade";
            this.labelScreenShade.Size = new System.Drawing.Size(98, 16);
            this.labelScreenShade.TabIndex = 4;
            this.labelScreenShade.Text = "Screen Shade";
            // 
            // btnSpotlight
            // 
            this.btnSpotlight.BackColor = _shape_btn_default_back_color;
            this.btnSpotlight.BorderColor = System.Drawing.Color.Black;
            this.btnSpotlight.BorderRadius = 8;
            this.btnSpotlight.BorderWidth = 1;
            this.btnSpotlight.Image = global::iwb.Properties.Resources.rb_spotlight;
            this.btnSpotlight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSpotlight.Location = new System.Drawing.Point(62, 31);
            this.btnSpotlight.Margin = new System.Windows.Forms.Padding(0);
            this.btnSpotlight.Name = "btnSpotlight";
            this.btnSpotlight.Size = new System.Drawing.Size(40, 40);
            this.btnSpotlight.TabIndex = 2;
            this.btnSpotlight.TabStop = false;
            this.btnSpotlight.UseVisualStyleBackColor = false;
            this.btnSpotlight.Click += new System.EventHandler(this.btnSpotlight_Click);
            // 
            // btnScreenShade
            // 
            this.btnScreenShade.BackColor = _shape_btn_default_back_color;
            this.btnScreenShade.BorderColor = System.Drawing.Color.Black;
            this.btnScreenShade.BorderRadius = 8;
            this.btnScreenShade.BorderWidth = 1;
            this.btnScreenShade.Image = global::iwb.Properties.Resources.rb_screenshade;
            this.btnScreenShade.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnScreenShade.Location = new System.Drawing.Point(22, 32);
            this.btnScreenShade.Margin = new System.Windows.Forms.Padding(0);
            this.btnScreenShade.Name = "btnScreenShade";
            this.btnScreenShade.Size = new System.Drawing.Size(40, 40);
            this.btnScreenShade.TabIndex = 0;
            this.btnScreenShade.TabStop = false;
            this.btnScreenShade.UseVisualStyleBackColor = false;
            this.btnScreenShade.Click += new System.EventHandler(this.btnScreenShade_Click);
            // 
            // btnHide
            // 
            this.btnHide.Anchor = AnchorStyles.None;
            this.btnHide.BackColor = _shape_btn_default_back_color;
            this.btnHide.BorderColor = System.Drawing.Color.Transparent;
            this.btnHide.BorderRadius = 8;
            this.btnHide.BorderWidth = 1;
            this.btnHide.ForeColor = System.Drawing.Color.Transparent;
            this.btnHide.Image = global::iwb.Properties.Resources.btn_arrowLeft;
            this.btnHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHide.Location = new System.Drawing.Point(3, 85);
            this.btnHide.Margin = new System.Windows.Forms.Padding(0);
            this.btnHide.Name = "btnHide";
            this.btnHide.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnHide.Size = new System.Drawing.Size(120, 25);
            this.btnHide.TabIndex = 26;
            this.btnHide.TabStop = false;
            this.btnHide.UseVisualStyleBackColor = false;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // UCScreenShade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(38, 39, 39);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.panelScreenShade);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCScreenShade";
            this.Size = new System.Drawing.Size(125, 125);
            this.LocationChanged += new System.EventHandler(this.UCScreenShade_LocationChanged);
            this.panelScreenShade.ResumeLayout(false);
            this.panelScreenShade.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion






    }
}
