/*
 * Draws a black button strip whose buttons take their colours from it, then switches between a
 * duplicate/delete step and a confirm step. The host fills the four public delegates, and each
 * button's click handler invokes its delegate with no arguments. Every handler except duplicate
 * then hides the whole control. OnPaint adds two white dividers at fixed thirds of the width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
    /// <summary>
    /// 复制图像选项控件
    /// </summary>
    public class UCCopyDrawing : IWBComponent.IWBUserControl
    {
        private System.ComponentModel.IContainer components;
        private IWBComponent.IWBButton btn_duplicate;
        public IWBComponent.IWBButton btn_delete;
        private IWBComponent.IWBButton btn_cancel;
        private IWBComponent.IWBButton btn_confirm;
        /// <summary>
        /// The host must assign these before any click. Each is called with no arguments, so its
        /// target must take none, and an unassigned field throws when its button is clicked.
        /// </summary>
        public Delegate delegateBtnDuplicateClick;
        public Delegate delegateBtnDeleteClick;
        public Delegate delegateBtnCancelClick;
        public Delegate delegateBtnConfirmClick;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCopyDrawing));
            this.btn_duplicate = new iwb.IWBComponent.IWBButton();
            this.btn_delete = new iwb.IWBComponent.IWBButton();
            this.btn_cancel = new iwb.IWBComponent.IWBButton();
            this.btn_confirm = new iwb.IWBComponent.IWBButton();
            this.SuspendLayout();
            // 
            // btn_duplicate
            // 
            resources.ApplyResources(this.btn_duplicate, "btn_duplicate");
            this.btn_duplicate.BackColor = this.BackColor;
            this.btn_duplicate.BorderColor = this.BackColor;
            this.btn_duplicate.BorderRadius = 0;
            this.btn_duplicate.BorderWidth = 0;
            this.btn_duplicate.ForeColor = System.Drawing.Color.White;
            this.btn_duplicate.Location = new System.Drawing.Point(16, 8);
            this.btn_duplicate.Margin = new System.Windows.Forms.Padding(0);
            this.btn_duplicate.Name = "btn_duplicate";
            this.btn_duplicate.Size = new System.Drawing.Size(58, 23);
            this.btn_duplicate.TabIndex = 0;
            this.btn_duplicate.TabStop = false;
            this.btn_duplicate.UseVisualStyleBackColor = true;
            this.btn_duplicate.Click += new System.EventHandler(this.btn_duplicate_Click);
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.BackColor = this.BackColor;
            this.btn_delete.BorderColor = this.BackColor;
            this.btn_delete.BorderRadius = 0;
            this.btn_delete.BorderWidth = 0;
            this.btn_delete.ForeColor = System.Drawing.Color.White;
            this.btn_delete.Location = new System.Drawing.Point(90, 8);
            this.btn_delete.Margin = new System.Windows.Forms.Padding(0);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(61, 23);
            this.btn_delete.TabIndex = 1;
            this.btn_delete.TabStop = false;
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.BackColor = this.BackColor;
            this.btn_cancel.BorderColor = this.BackColor;
            this.btn_cancel.BorderRadius = 0;
            this.btn_cancel.BorderWidth = 0;
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(170, 8);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(0);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(53, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.TabStop = false;
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_confirm
            // 
            resources.ApplyResources(this.btn_confirm, "btn_confirm");
            this.btn_confirm.BackColor = this.BackColor;
            this.btn_confirm.BorderColor = this.BackColor;
            this.btn_confirm.BorderRadius = 0;
            this.btn_confirm.BorderWidth = 0;
            this.btn_confirm.ForeColor = System.Drawing.Color.White;
            this.btn_confirm.Location = new System.Drawing.Point(17, 7);
            this.btn_confirm.Margin = new System.Windows.Forms.Padding(0);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(58, 23);
            this.btn_confirm.TabIndex = 0;
            this.btn_confirm.TabStop = false;
            this.btn_confirm.UseVisualStyleBackColor = true;
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // UCCopyDrawing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_duplicate);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_confirm);
            this.Name = "UCCopyDrawing";
            this.Size = new System.Drawing.Size(237, 37);
            this.ResumeLayout(false);
        }
        #endregion
        #region 组件构造函数
        /// <summary>
        /// 组件构造函数
        /// </summary>
        public UCCopyDrawing()
        {
            // This must run before InitializeComponent, because each button copies this.BackColor
            // into its BackColor and BorderColor there.
            this.BackColor = Color.Black;
            this.BorderColor = this.BackColor;
            InitializeComponent();
            this.BackgroundLayout = IWBComponent.BkgndLayout.ALL;
            // 初始时，第2步操作界面不展示
            this.btn_confirm.Hide();
        }
        #endregion
        #region 成员函数
        /// <summary>
        /// 展示第1步操作
        /// </summary>
        public void view_step1_btn()
        {
            this.btn_confirm.Hide();
            this.btn_duplicate.Show();
            this.btn_delete.Show();
        }

        /// <summary>
        /// 展示第2步操作
        /// </summary>
        public void view_step2_btn()
        {
            // The cancel button is never toggled, so it stays visible in both steps. Confirm sits
            // at almost the same spot as duplicate, so only one of them is shown at a time.
            this.btn_confirm.Show();
            this.btn_duplicate.Hide();
            this.btn_delete.Hide();
        }
        #endregion

        #region 重绘事件
        protected override void OnPaint(PaintEventArgs e)
        {
            Pen p = new Pen(Color.White, 2);
            // With the default width of 237, integer division puts the lines at x = 79 and x =
            // 158.
            e.Graphics.DrawLine(p, this.Width / 3, 0, this.Width / 3, this.Height);
            e.Graphics.DrawLine(p, this.Width / 3 * 2, 0, this.Width / 3 * 2, this.Height);
            p.Dispose();

            base.OnPaint(e);
        }
        #endregion

        #region 按钮事件

        private void btn_duplicate_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one leaves the toolbar visible.
            this.delegateBtnDuplicateClick.DynamicInvoke();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            this.delegateBtnDeleteClick.DynamicInvoke();
            // The host callback runs before the toolbar hides itself.
            this.Hide();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.delegateBtnCancelClick.DynamicInvoke();
            this.Hide();
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            this.delegateBtnConfirmClick.DynamicInvoke();
            this.Hide();
        }

        #endregion

    }
}
