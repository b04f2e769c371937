namespace iwb
{
    partial class IWBMainMenu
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IWBMainMenu));
            this.BackColor = _menu_back_color;
            this.gbMode = new iwb.IWBComponent.IWBGroupBox();
            this.rbDraw = new iwb.IWBComponent.IWBRadioButton();
            this.rbDesktop = new iwb.IWBComponent.IWBRadioButton();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnRecorder = new iwb.IWBComponent.IWBButton();
            this.btnSelectAll = new iwb.IWBComponent.IWBButton();
            this.chkBkgnd = new iwb.IWBComponent.IWBCheckBox();
            this.btnSetting = new iwb.IWBComponent.IWBButton();
            this.btnHide = new iwb.IWBComponent.IWBButton();
            this.btnSelectPart = new iwb.IWBComponent.IWBButton();
            this.btnPresenter = new iwb.IWBComponent.IWBButton();
            this.btnPhotoViewer = new iwb.IWBComponent.IWBButton();
            this.btnKeyborad = new iwb.IWBComponent.IWBButton();
            this.labelDORMETRO = new System.Windows.Forms.Label();
            this.panelDrawingMode = new System.Windows.Forms.Panel();
            this.gbBrush = new iwb.IWBComponent.IWBGroupBox();
            this.rbLasso = new iwb.IWBComponent.IWBRadioButton();
            this.rbMouse = new iwb.IWBComponent.IWBRadioButton();
            this.rbColor1 = new iwb.IWBComponent.IWBRadioButton();
            this.btnClearAll = new iwb.IWBComponent.IWBButton();
            this.rbColor2 = new iwb.IWBComponent.IWBRadioButton();
            this.rbShape = new iwb.IWBComponent.IWBRadioButton();
            this.rbEraser = new iwb.IWBComponent.IWBRadioButton();
            this.rbScreenShade = new iwb.IWBComponent.IWBRadioButton();
            this.btnUndo = new iwb.IWBComponent.IWBButton();
            this.btnRedo = new iwb.IWBComponent.IWBButton();
            this.labelMouseMode = new iwb.IWBComponent.IWBLabel();
            this.labelText = new iwb.IWBComponent.IWBLabel();
            this.gbMode.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelDrawingMode.SuspendLayout();
            this.gbBrush.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMode
            // 
            this.gbMode.BackColor = System.Drawing.Color.FromArgb(213, 214, 213);
            this.gbMode.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gbMode.Controls.Add(this.rbDraw);
            this.gbMode.Controls.Add(this.rbDesktop);
            this.gbMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbMode, "gbMode");
            this.gbMode.Name = "gbMode";
            this.gbMode.TabStop = false;
            // 
            // rbDraw
            // 
            resources.ApplyResources(this.rbDraw, "rbDraw");
            this.rbDraw.BackColor = System.Drawing.Color.FromArgb(213, 214, 213);
            this.rbDraw.Checked = true;
            this.rbDraw.Image = iwb.Properties.Resources.rb_ts01_Off;
            this.rbDraw.IsDrawTriangle = false;
            this.rbDraw.Name = "rbDraw";
            this.rbDraw.TabStop = true;
            this.rbDraw.UseVisualStyleBackColor = false;
            this.rbDraw.CheckedChanged += new System.EventHandler(this.rbDraw_CheckedChanged);
            // 
            // rbDesktop
            // 
            resources.ApplyResources(this.rbDesktop, "rbDesktop");
            this.rbDesktop.BackColor = System.Drawing.Color.FromArgb(213, 214, 213);
            this.rbDesktop.Image = iwb.Properties.Resources.rb_desktop;
            this.rbDesktop.IsDrawTriangle = false;
            this.rbDesktop.Name = "rbDesktop";
            this.rbDesktop.UseVisualStyleBackColor = false;
            this.rbDesktop.CheckedChanged += new System.EventHandler(this.rbDesktop_CheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnRecorder);
            this.panelButtons.Controls.Add(this.btnSelectAll);
            this.panelButtons.Controls.Add(this.chkBkgnd);
            this.panelButtons.Controls.Add(this.btnSetting);
            this.panelButtons.Controls.Add(this.btnHide);
            this.panelButtons.Controls.Add(this.btnSelectPart);
            this.panelButtons.Controls.Add(this.btnPresenter);
            this.panelButtons.Controls.Add(this.btnPhotoViewer);
            this.panelButtons.Controls.Add(this.btnKeyborad);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.panelButtons_Paint);
            // 
            // btnRecorder
            // 
            this.btnRecorder.BackColor = _menu_back_color;
            this.btnRecorder.BorderColor = _menu_back_color;
            this.btnRecorder.BorderRadius = 8;
            this.btnRecorder.BorderWidth = 1;
            this.btnRecorder.Image = iwb.Properties.Resources.btn_record_start;
            resources.ApplyResources(this.btnRecorder, "btnRecorder");
            this.btnRecorder.Name = "btnRecorder";
            this.btnRecorder.TabStop = false;
            this.btnRecorder.UseVisualStyleBackColor = false;
            this.btnRecorder.Click += new System.EventHandler(this.btnRecorder_Click);
            // 
            // chkBkgnd
            // 
            resources.ApplyResources(this.chkBkgnd, "chkBkgnd");
            this.chkBkgnd.Image = iwb.Properties.Resources.bkgndMode_wb;
            this.chkBkgnd.Name = "chkBkgnd";
            this.chkBkgnd.UseVisualStyleBackColor = false;
            this.chkBkgnd.CheckedChanged += new System.EventHandler(this.chkBkgnd_CheckedChanged);
            // 
            // btnSetting
            // 
            this.btnSetting.BackColor = _menu_back_color;
            this.btnSetting.BorderColor = _menu_back_color;
            this.btnSetting.BorderRadius = 8;
            this.btnSetting.BorderWidth = 1;
            this.btnSetting.Image = iwb.Properties.Resources.btn_settings;
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.TabStop = false;
            this.btnSetting.UseVisualStyleBackColor = false;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            this.btnSetting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetting_MouseDown);
            this.btnSetting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetting_MouseUp);
            // 
            // btnHide
            // 
            this.btnHide.BackColor = _menu_back_color;
            this.btnHide.BorderColor = _menu_back_color;
            this.btnHide.BorderRadius = 8;
            this.btnHide.BorderWidth = 1;
            this.btnHide.Image = iwb.Properties.Resources.btn_arrowLeft;
            resources.ApplyResources(this.btnHide, "btnHide");
            this.btnHide.Name = "btnHide";
            this.btnHide.TabStop = false;
            this.btnHide.UseVisualStyleBackColor = false;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnSelectPart
            // 
            this.btnSelectPart.BackColor = _menu_back_color;
            this.btnSelectPart.BorderColor = _menu_back_color;
            this.btnSelectPart.BorderRadius = 8;
            this.btnSelectPart.BorderWidth = 1;
            this.btnSelectPart.Image = iwb.Properties.Resources.btn_selectPart;
            resources.ApplyResources(this.btnSelectPart, "btnSelectPart");
            this.btnSelectPart.Name = "btnSelectPart";
            this.btnSelectPart.TabStop = false;
            this.btnSelectPart.UseVisualStyleBackColor = false;
            this.btnSelectPart.Click += new System.EventHandler(this.btnSelectPart_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = _menu_back_color;
            this.btnSelectAll.BorderColor = _menu_back_color;
            this.btnSelectAll.BorderRadius = 8;
            this.btnSelectAll.BorderWidth = 1;
            this.btnSelectAll.Image = iwb.Properties.Resources.btn_slectAll;
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            this.btnSelectAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelectAll_MouseDown);
            this.btnSelectAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelectAll_MouseUp);
            // 
            // btnKeyborad
            // 
            this.btnKeyborad.BackColor = _menu_back_color;
            this.btnKeyborad.BorderColor = _menu_back_color;
            this.btnKeyborad.BorderRadius = 8;
            this.btnKeyborad.BorderWidth = 1;
            this.btnKeyborad.Image = iwb.Properties.Resources.btn_keyboard;
            resources.ApplyResources(this.btnKeyborad, "btnKeyborad");
            this.btnKeyborad.Name = "btnKeyborad";
            this.btnKeyborad.TabStop = false;
            this.btnKeyborad.UseVisualStyleBackColor = false;
            this.btnKeyborad.Click += new System.EventHandler(this.btnKeyborad_Click);
            // 
            // btnPhotoViewer
            // 
            this.btnPhotoViewer.BackColor = _menu_back_color;
            this.btnPhotoViewer.BorderColor = _menu_back_color;
            this.btnPhotoViewer.BorderRadius = 8;
            this.btnPhotoViewer.BorderWidth = 1;
            this.btnPhotoViewer.Image = iwb.Properties.Resources.btn_photo;
            resources.ApplyResources(this.btnPhotoViewer, "btnPhotoViewer");
            this.btnPhotoViewer.Name = "btnPhotoViewer";
            this.btnPhotoViewer.TabStop = false;
            this.btnPhotoViewer.UseVisualStyleBackColor = false;
            this.btnPhotoViewer.Click += new System.EventHandler(this.btnPhotoViewer_Click);
            // 
            // btnPresenter
            // 
            this.btnPresenter.BackColor = _menu_back_color;
            this.btnPresenter.BorderColor = _menu_back_color;
            this.btnPresenter.BorderRadius = 8;
            this.btnPresenter.BorderWidth = 1;
            this.btnPresenter.Image = iwb.Properties.Resources.btn_presenter;
            resources.ApplyResources(this.btnPresenter, "btnPresenter");
            this.btnPresenter.Name = "btnPresenter";
            this.btnPresenter.TabStop = false;
            this.btnPresenter.UseVisualStyleBackColor = false;
            this.btnPresenter.Click += new System.EventHandler(this.btnPresenter_Click);
            // 
            // labelDORMETRO
            // 
            this.labelDORMETRO.BackColor = this.BackColor;
            this.labelDORMETRO.Image = iwb.Properties.Resources.DORMETRO_Logo_menu;
            resources.ApplyResources(this.labelDORMETRO, "labelDORMETRO");
            this.labelDORMETRO.Name = "labelDORMETRO";
            this.labelDORMETRO.Click += new System.EventHandler(this.labelDORMETRO_Click);
            // 
            // panelDrawingMode
            // 
            this.panelDrawingMode.BackColor = _btn_default_back_color;
            resources.ApplyResources(this.panelDrawingMode, "panelDrawingMode");
            this.panelDrawingMode.Controls.Add(this.gbBrush);
            this.panelDrawingMode.Controls.Add(this.btnUndo);
            this.panelDrawingMode.Controls.Add(this.btnRedo);
            this.panelDrawingMode.Name = "panelDrawingMode";
            // 
            // gbBrush
            // 
            this.gbBrush.BackColor = System.Drawing.Color.Transparent;
            this.gbBrush.BorderColor = System.Drawing.Color.Transparent;
            this.gbBrush.Controls.Add(this.rbLasso);
            this.gbBrush.Controls.Add(this.rbMouse);
            this.gbBrush.Controls.Add(this.rbColor1);
            this.gbBrush.Controls.Add(this.btnClearAll);
            this.gbBrush.Controls.Add(this.rbColor2);
            this.gbBrush.Controls.Add(this.rbShape);
            this.gbBrush.Controls.Add(this.rbEraser);
            this.gbBrush.Controls.Add(this.rbScreenShade);
            this.gbBrush.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbBrush, "gbBrush");
            this.gbBrush.Name = "gbBrush";
            this.gbBrush.TabStop = false;
            // 
            // rbLasso
            // 
            resources.ApplyResources(this.rbLasso, "rbLasso");
            this.rbLasso.BackColor = _btn_default_back_color;
            this.rbLasso.Image = iwb.Properties.Resources.btn_lasso_tool;
            this.rbLasso.IsDrawTriangle = false;
            this.rbLasso.Name = "rbLasso";
            this.rbLasso.TabStop = true;
            this.rbLasso.UseVisualStyleBackColor = false;
            this.rbLasso.CheckedChanged += new System.EventHandler(this.rbLasso_CheckedChanged);
            // 
            // rbMouse
            // 
            resources.ApplyResources(this.rbMouse, "rbMouse");
            this.rbMouse.BackColor = _btn_default_back_color;
            this.rbMouse.Image = iwb.Properties.Resources.rb_mouse_disabled;
            this.rbMouse.IsDrawTriangle = false;
            this.rbMouse.Name = "rbMouse";
            this.rbMouse.TabStop = true;
            this.rbMouse.UseVisualStyleBackColor = true;
            this.rbMouse.Paint += new System.Windows.Forms.PaintEventHandler(this.panelButtons_Paint);
            this.rbMouse.CheckedChanged += new System.EventHandler(this.rbMouse_CheckedChanged);
            // 
            // rbColor1
            // 
            resources.ApplyResources(this.rbColor1, "rbColor1");
            this.rbColor1.BackColor = _btn_default_back_color;
            this.rbColor1.Checked = true;
            this.rbColor1.Image = iwb.Properties.Resources.pen;
            this.rbColor1.IsDrawTriangle = true;
            this.rbColor1.Name = "rbColor1";
            this.rbColor1.TabStop = true;
            this.rbColor1.UseVisualStyleBackColor = false;
            this.rbColor1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbColor1_MouseDown);
            this.rbColor1.CheckedChanged += new System.EventHandler(this.rbColor1_CheckedChanged);
            // 
            // btnClearAll
            // 
            this.btnClearAll.BackColor = _btn_default_back_color;
            this.btnClearAll.BorderColor = System.Drawing.Color.Black;
            this.btnClearAll.BorderRadius = 8;
            this.btnClearAll.BorderWidth = 1;
            this.btnClearAll.Image = iwb.Properties.Resources.btn_clearAll;
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.TabStop = false;
            this.btnClearAll.UseVisualStyleBackColor = false;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // rbColor2
            // 
            resources.ApplyResources(this.rbColor2, "rbColor2");
            this.rbColor2.BackColor = _btn_default_back_color;
            this.rbColor2.Image = iwb.Properties.Resources.pen;
            this.rbColor2.IsDrawTriangle = true;
            this.rbColor2.Name = "rbColor2";
            this.rbColor2.UseVisualStyleBackColor = false;
            this.rbColor2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbColor2_MouseDown);
            this.rbColor2.CheckedChanged += new System.EventHandler(this.rbColor2_CheckedChanged);
            // 
            // rbShape
            // 
            resources.ApplyResources(this.rbShape, "rbShape");
            this.rbShape.BackColor = _btn_default_back_color;
            this.rbShape.Image = iwb.Properties.Resources.line;
            this.rbShape.IsDrawTriangle = true;
            this.rbShape.Name = "rbShape";
            this.rbShape.TabStop = true;
            this.rbShape.UseVisualStyleBackColor = false;
            this.rbShape.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbShape_MouseDown);
            this.rbShape.CheckedChanged += new System.EventHandler(this.rbShape_CheckedChanged);
            // 
            // rbEraser
            // 
            resources.ApplyResources(this.rbEraser, "rbEraser");
            this.rbEraser.BackColor = _btn_default_back_color;
            this.rbEraser.Image = iwb.Properties.Resources.rb_eraser;
            this.rbEraser.IsDrawTriangle = true;
            this.rbEraser.Name = "rbEraser";
            this.rbEraser.TabStop = true;
            this.rbEraser.UseVisualStyleBackColor = false;
            this.rbEraser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbEraser_MouseDown);
            this.rbEraser.CheckedChanged += new System.EventHandler(this.rbEraser_CheckedChanged);
            // 
            // rbScreenShade
            // 
            resources.ApplyResources(this.rbScreenShade, "rbScreenShade");
            this.rbScreenShade.BackColor = _btn_default_back_color;
            this.rbScreenShade.Image = iwb.Properties.Resources.rb_screenshade;
            this.rbScreenShade.IsDrawTriangle = true;
            this.rbScreenShade.Name = "rbScreenShade";
            this.rbScreenShade.TabStop = true;
            this.rbScreenShade.UseVisualStyleBackColor = false;
            this.rbScreenShade.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbScreenShade_MouseDown);
            this.rbScreenShade.CheckedChanged += new System.EventHandler(this.rbScreenShade_CheckedChanged);
            // 
            // btnUndo
            // 
            this.btnUndo.BackColor = _btn_default_back_color;
            this.btnUndo.BorderColor = System.Drawing.Color.Black;
            this.btnUndo.BorderRadius = 8;
            this.btnUndo.BorderWidth = 1;
            resources.ApplyResources(this.btnUndo, "btnUndo");
            this.btnUndo.Image = iwb.Properties.Resources.btn_undo;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.TabStop = false;
            this.btnUndo.UseVisualStyleBackColor = false;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            this.btnUndo.EnabledChanged += new System.EventHandler(this.btnUndo_EnabledChanged);
            // 
            // btnRedo
            // 
            this.btnRedo.BackColor = _btn_default_back_color;
            this.btnRedo.BorderColor = System.Drawing.Color.Black;
            this.btnRedo.BorderRadius = 8;
            this.btnRedo.BorderWidth = 1;
            resources.ApplyResources(this.btnRedo, "btnRedo");
            this.btnRedo.Image = iwb.Properties.Resources.btn_redo;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.TabStop = false;
            this.btnRedo.UseVisualStyleBackColor = false;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            this.btnRedo.EnabledChanged += new System.EventHandler(this.btnRedo_EnabledChanged);
            // 
            // labelMouseMode
            // 
            resources.ApplyResources(this.labelMouseMode, "labelMouseMode");
            this.labelMouseMode.Name = "labelMouseMode";
            // 
            // labelText
            // 
            this.labelText.BackColor = System.Drawing.Color.FromArgb(31, 21, 18);
            this.labelText.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            // 
            // IWBMainMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelDORMETRO);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.gbMode);
            this.Controls.Add(this.panelDrawingMode);
            this.Controls.Add(this.labelMouseMode);
            this.Name = "IWBMainMenu";
            this.Load += new System.EventHandler(this.IWBMainMenu_Load);
            this.LocationChanged += new System.EventHandler(this.IWBMainMenu_LocationChanged);
            this.VisibleChanged += new System.EventHandler(this.IWBMainMenu_VisibleChanged);
            this.gbMode.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelDrawingMode.ResumeLayout(false);
            this.gbBrush.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private iwb.IWBComponent.IWBRadioButton rbColor1;
        private iwb.IWBComponent.IWBRadioButton rbColor2;
        private iwb.IWBComponent.IWBRadioButton rbEraser;
        private iwb.IWBComponent.IWBRadioButton rbScreenShade;
        private iwb.IWBComponent.IWBRadioButton rbShape;
        private iwb.IWBComponent.IWBRadioButton rbDraw;
        private iwb.IWBComponent.IWBRadioButton rbDesktop;
        private iwb.IWBComponent.IWBButton btnSelectPart;
        private iwb.IWBComponent.IWBButton btnSelectAll;
        private iwb.IWBComponent.IWBButton btnKeyborad;
        private iwb.IWBComponent.IWBButton btnHide;
        private iwb.IWBComponent.IWBButton btnUndo;
        private iwb.IWBComponent.IWBButton btnRedo;
        private iwb.IWBComponent.IWBButton btnPresenter;
        private iwb.IWBComponent.IWBButton btnPhotoViewer;
        private iwb.IWBComponent.IWBButton btnSetting;
        private iwb.IWBComponent.IWBGroupBox gbBrush;
        private iwb.IWBComponent.IWBGroupBox gbMode;
        private iwb.IWBComponent.IWBCheckBox chkBkgnd;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Label labelDORMETRO;
        private iwb.IWBComponent.IWBLabel labelMouseMode;
        private System.Windows.Forms.Panel panelDrawingMode;
        private iwb.IWBComponent.IWBButton btnClearAll;
        private iwb.IWBComponent.IWBRadioButton rbMouse;
        private iwb.IWBComponent.IWBRadioButton rbLasso;
        private iwb.IWBComponent.IWBButton btnRecorder;
        private iwb.IWBComponent.IWBLabel labelText;
    }
}
