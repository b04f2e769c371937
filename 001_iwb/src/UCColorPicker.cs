/*
 * Pop-up palette of 30 flat colour buttons, six per row over five rows, centred in the control.
 * Clicking a swatch passes its colour and the button to the colorClick delegate, then hides the
 * picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using iwb.IWBComponent;

namespace iwb
{
    public class UCColorPicker : IWBUserControl
    {
        iwb.IWBComponent.IWBButton[] btn_custom_color;
        /// <summary>
        /// Must be set before any swatch is clicked, to a delegate that takes a Color and an
        /// object, because it is called through DynamicInvoke with those two arguments.
        /// </summary>
        public Delegate colorClick;
        private IContainer components = null;

        public UCColorPicker()
        {
            InitializeComponent();
            this.BackgroundLayout = BkgndLayout.ALL;
            this.Top_Speak_Triangle = true;
            this.btn_custom_color = new iwb.IWBComponent.IWBButton[30];
            // Top-left of the grid, from the 263 by 256 size set in InitializeComponent: x = 2 +
            // (263-4-5-216)/2 = 21 and y = 27 + (256-25-4-4-180)/2 = 48 with integer division.
            // Here 216 and 180 are six and five 36-pixel swatches.
            Point loc = new Point(2 + (this.Width - 4 - 5 - 216) / 2, 27 + (this.Height - 25 - 4 - 4 - 180) / 2);
            Color[] colors = new Color[30]{
                Color.FromArgb(130,33,43),Color.FromArgb(159,91,54),Color.FromArgb(171,132,60),Color.FromArgb(59,108,60),Color.FromArgb(20,76,123),Color.FromArgb(42,44,90),
                Color.FromArgb(167,39,47),Color.FromArgb(201,133,76),Color.FromArgb(211,174,82),Color.FromArgb(103,147,83),Color.FromArgb(64,116,159),Color.FromArgb(87,74,131),
                Color.FromArgb(188,97,98),Color.FromArgb(219,162,113),Color.FromArgb(226,196,119),Color.FromArgb(137,174,123),Color.FromArgb(107,147,183),Color.FromArgb(124,112,159),
                Color.FromArgb(206,138,141),Color.FromArgb(229,189,154),Color.FromArgb(233,210,153),Color.FromArgb(170,196,161),Color.FromArgb(151,180,207),Color.FromArgb(167,159,191),
                Color.FromArgb(255,255,255),Color.FromArgb(204,204,204),Color.FromArgb(153,153,153),Color.FromArgb(102,102,102),Color.FromArgb(70,69,68),Color.FromArgb(0,0,0)
            };
            for (int i = 0; i < 30; i++)
            {
                this.btn_custom_color[i] = new iwb.IWBComponent.IWBButton();
                this.btn_custom_color[i].BackColor = colors[i];
                // Borders take the picker's own background colour, so they do not show.
                this.btn_custom_color[i].BorderColor = this.BackColor;
                this.btn_custom_color[i].BorderRadius = 0;
                this.btn_custom_color[i].BorderWidth = 0;
                this.btn_custom_color[i].FlatAppearance.BorderColor = this.BackColor;
                this.btn_custom_color[i].FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btn_custom_color[i].Margin = new System.Windows.Forms.Padding(0);
                this.btn_custom_color[i].Name = "btn_custom_color_" + i;
                this.btn_custom_color[i].Size = new Size(36, 36);
                this.btn_custom_color[i].TabIndex = i + 1;
                this.btn_custom_color[i].TabStop = false;
                this.btn_custom_color[i].UseVisualStyleBackColor = false;
                this.btn_custom_color[i].Click += new System.EventHandler(this.UCColorPicker_btn_custom_color_Click);

                this.btn_custom_color[i].Size = new Size(36, 36);
                this.btn_custom_color[i].Location = loc;
                this.Controls.Add(this.btn_custom_color[i]);
                // After every sixth swatch (i = 5, 11, ...), the next row starts at the first
                // swatch's x and 37 pixels below the first swatch of the current row. Otherwise
                // the next swatch sits 37 pixels to the right, leaving a 1-pixel gap.
                if ((i + 1) >= 6 && (i + 1) % 6 == 0)
                {
                    Point p = this.btn_custom_color[0].Location;
                    loc = new Point(p.X, this.btn_custom_color[i - 5].Location.Y + 1 + 36);
                }
                else
                    loc = new Point(loc.X + 1 + 36, loc.Y);
            }
        }

        /// <summary>
        /// Each swatch shows its colour as its background, so the sender's BackColor is the chosen
        /// colour.
        /// </summary>
        private void UCColorPicker_btn_custom_color_Click(object sender, EventArgs e)
        {
            Control btn = sender as Control;
            this.colorClick.DynamicInvoke(btn.BackColor, sender);
            this.Hide();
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
            this.SuspendLayout();
            // 
            // UCColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCColorPicker";
            this.Size = new System.Drawing.Size(263, 256);
            this.ResumeLayout(false);

        }
    }
}
