using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iwb.IWBComponent;

namespace iwb
{
    public class UCSettings : Form
    {
        #region Constant Values Declaration
        /// <summary>
        /// Message ids sent to the driver window are offsets above WM_APP (0x8000), the range
        /// Windows reserves for application-defined messages.
        /// </summary>
        private const int WM_APP = 0x8000;
        private const int WM_CALIBRATE = WM_APP + 100;
        private const int WM_CALIBRATE_EXIT = WM_APP + 101;
        private const int WM_LEFT_OUT = WM_APP + 102;
        private const int WM_RIGHT_OUT = WM_APP + 103;
        private const int WM_SMOOTHLEVEL = WM_APP + 105;
        private const int WM_MOUSEXY = WM_APP + 106;
        private const int WM_DEVICE = WM_APP + 108;
        private const int WM_DIAGNOSIS = WM_APP + 109;
        #endregion Constant Values Declaration

        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// With a null class name, FindWindow matches on the window title alone and returns
        /// IntPtr.Zero when no top-level window has that title.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow([MarshalAs(UnmanagedType.LPTStr)] string lpClassName, [MarshalAs(UnmanagedType.LPTStr)]string lpWindowName);

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private ComponentResourceManager resources;
        private IWBButton btnDriver;
        private IWBButton btnCalibrate;
        private IWBButton btnDiagnose;
        private PictureBox pbLogo;
        private LinkLabel linkLabel;
        private Label labelVersion;
        private Label labelCopyright;
        private GroupBox gbAbout;
        private GroupBox gbIS01;
        private TabControl tabSetting;
        private TabPage tPageAbout;
        private TabPage tPageLicense;
        private RichTextBox rtbLicense;
        private GroupBox gbLanguage;
        private RadioButton rbLangEn;
        private RadioButton rbLangZHTW;
        private IWBButton btnComfirm;
        private Label labeVersionDisplay;
        private RadioButton rbLangDe;
        private RadioButton rbLangJa;
        private RadioButton rbLangFr;
        private TabPage tPageAudio;
        private GroupBox gBox_rec_audio;
        public ComboBox comboBox_audio_list;
        List<string> audio_list;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSettings));
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.gbAbout = new System.Windows.Forms.GroupBox();
            this.labeVersionDisplay = new System.Windows.Forms.Label();
            this.gbIS01 = new System.Windows.Forms.GroupBox();
            this.btnDriver = new iwb.IWBComponent.IWBButton();
            this.btnCalibrate = new iwb.IWBComponent.IWBButton();
            this.btnDiagnose = new iwb.IWBComponent.IWBButton();
            this.tabSetting = new System.Windows.Forms.TabControl();
            this.tPageAbout = new System.Windows.Forms.TabPage();
            this.btnComfirm = new iwb.IWBComponent.IWBButton();
            this.gbLanguage = new System.Windows.Forms.GroupBox();
            this.rbLangJa = new System.Windows.Forms.RadioButton();
            this.rbLangFr = new System.Windows.Forms.RadioButton();
            this.rbLangDe = new System.Windows.Forms.RadioButton();
            this.rbLangZHTW = new System.Windows.Forms.RadioButton();
            this.rbLangEn = new System.Windows.Forms.RadioButton();
            this.tPageAudio = new System.Windows.Forms.TabPage();
            this.gBox_rec_audio = new System.Windows.Forms.GroupBox();
            this.comboBox_audio_list = new System.Windows.Forms.ComboBox();
            this.tPageLicense = new System.Windows.Forms.TabPage();
            this.rtbLicense = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.gbAbout.SuspendLayout();
            this.gbIS01.SuspendLayout();
            this.tabSetting.SuspendLayout();
            this.tPageAbout.SuspendLayout();
            this.gbLanguage.SuspendLayout();
            this.tPageAudio.SuspendLayout();
            this.gBox_rec_audio.SuspendLayout();
            this.tPageLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // linkLabel
            // 
            resources.ApplyResources(this.linkLabel, "linkLabel");
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.TabStop = true;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.Image = global::iwb.Properties.Resources.dormetro_logo;
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // gbAbout
            // 
            this.gbAbout.Controls.Add(this.labeVersionDisplay);
            this.gbAbout.Controls.Add(this.pbLogo);
            this.gbAbout.Controls.Add(this.labelVersion);
            this.gbAbout.Controls.Add(this.labelCopyright);
            this.gbAbout.Controls.Add(this.linkLabel);
            this.gbAbout.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.gbAbout, "gbAbout");
            this.gbAbout.Name = "gbAbout";
            this.gbAbout.TabStop = false;
            // 
            // labeVersionDisplay
            // 
            resources.ApplyResources(this.labeVersionDisplay, "labeVersionDisplay");
            this.labeVersionDisplay.Name = "labeVersionDisplay";
            // 
            // gbIS01
            // 
            this.gbIS01.Controls.Add(this.btnDriver);
            this.gbIS01.Controls.Add(this.btnCalibrate);
            this.gbIS01.Controls.Add(this.btnDiagnose);
            this.gbIS01.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.gbIS01, "gbIS01");
            this.gbIS01.Name = "gbIS01";
            this.gbIS01.TabStop = false;
            // 
            // btnDriver
            // 
            this.btnDriver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDriver.BorderColor = System.Drawing.Color.Black;
            this.btnDriver.BorderRadius = 0;
            this.btnDriver.BorderWidth = 1;
            resources.ApplyResources(this.btnDriver, "btnDriver");
            this.btnDriver.Name = "btnDriver";
            this.btnDriver.TabStop = false;
            this.btnDriver.UseVisualStyleBackColor = false;
            this.btnDriver.Click += new System.EventHandler(this.btnDriver_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCalibrate.BorderColor = System.Drawing.Color.Black;
            this.btnCalibrate.BorderRadius = 0;
            this.btnCalibrate.BorderWidth = 1;
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.TabStop = false;
            this.btnCalibrate.UseVisualStyleBackColor = false;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // btnDiagnose
            // 
            this.btnDiagnose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDiagnose.BorderColor = System.Drawing.Color.Black;
            this.btnDiagnose.BorderRadius = 0;
            this.btnDiagnose.BorderWidth = 1;
            resources.ApplyResources(this.btnDiagnose, "btnDiagnose");
            this.btnDiagnose.Name = "btnDiagnose";
            this.btnDiagnose.TabStop = false;
            this.btnDiagnose.UseVisualStyleBackColor = false;
            this.btnDiagnose.Click += new System.EventHandler(this.btnDiagnose_Click);
            // 
            // tabSetting
            // 
            this.tabSetting.Controls.Add(this.tPageAbout);
            this.tabSetting.Controls.Add(this.tPageAudio);
            this.tabSetting.Controls.Add(this.tPageLicense);
            resources.ApplyResources(this.tabSetting, "tabSetting");
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.SelectedIndex = 0;
            // 
            // tPageAbout
            // 
            this.tPageAbout.Controls.Add(this.btnComfirm);
            this.tPageAbout.Controls.Add(this.gbLanguage);
            this.tPageAbout.Controls.Add(this.gbAbout);
            this.tPageAbout.Controls.Add(this.gbIS01);
            resources.ApplyResources(this.tPageAbout, "tPageAbout");
            this.tPageAbout.Name = "tPageAbout";
            this.tPageAbout.UseVisualStyleBackColor = true;
            // 
            // btnComfirm
            // 
            this.btnComfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnComfirm.BorderColor = System.Drawing.Color.Black;
            this.btnComfirm.BorderRadius = 0;
            this.btnComfirm.BorderWidth = 1;
            resources.ApplyResources(this.btnComfirm, "btnComfirm");
            this.btnComfirm.Name = "btnComfirm";
            this.btnComfirm.TabStop = false;
            this.btnComfirm.UseVisualStyleBackColor = false;
            this.btnComfirm.Click += new System.EventHandler(this.btnComfirm_Click);
            // 
            // gbLanguage
            // 
            this.gbLanguage.Controls.Add(this.rbLangJa);
            this.gbLanguage.Controls.Add(this.rbLangFr);
            this.gbLanguage.Controls.Add(this.rbLangDe);
            this.gbLanguage.Controls.Add(this.rbLangZHTW);
            this.gbLanguage.Controls.Add(this.rbLangEn);
            resources.ApplyResources(this.gbLanguage, "gbLanguage");
            this.gbLanguage.Name = "gbLanguage";
            this.gbLanguage.TabStop = false;
            // 
            // rbLangJa
            // 
            resources.ApplyResources(this.rbLangJa, "rbLangJa");
            this.rbLangJa.Name = "rbLangJa";
            this.rbLangJa.TabStop = true;
            this.rbLangJa.UseVisualStyleBackColor = true;
            // 
            // rbLangFr
            // 
            resources.ApplyResources(this.rbLangFr, "rbLangFr");
            this.rbLangFr.Name = "rbLangFr";
            this.rbLangFr.TabStop = true;
            this.rbLangFr.UseVisualStyleBackColor = true;
            // 
            // rbLangDe
            // 
            resources.ApplyResources(this.rbLangDe, "rbLangDe");
            this.rbLangDe.Name = "rbLangDe";
            this.rbLangDe.TabStop = true;
            this.rbLangDe.UseVisualStyleBackColor = true;
            // 
            // rbLangZHTW
            // 
            resources.ApplyResources(this.rbLangZHTW, "rbLangZHTW");
            this.rbLangZHTW.Name = "rbLangZHTW";
            this.rbLangZHTW.TabStop = true;
            this.rbLangZHTW.UseVisualStyleBackColor = true;
            // 
            // rbLangEn
            // 
            resources.ApplyResources(this.rbLangEn, "rbLangEn");
            this.rbLangEn.Name = "rbLangEn";
            this.rbLangEn.TabStop = true;
            this.rbLangEn.UseVisualStyleBackColor = true;
            // 
            // tPageAudio
            // 
            this.tPageAudio.Controls.Add(this.gBox_rec_audio);
            resources.ApplyResources(this.tPageAudio, "tPageAudio");
            this.tPageAudio.Name = "tPageAudio";
            this.tPageAudio.UseVisualStyleBackColor = true;
            // 
            // gBox_rec_audio
            // 
            this.gBox_rec_audio.Controls.Add(this.comboBox_audio_list);
            resources.ApplyResources(this.gBox_rec_audio, "gBox_rec_audio");
            this.gBox_rec_audio.Name = "gBox_rec_audio";
            this.gBox_rec_audio.TabStop = false;
            // 
            // comboBox_audio_list
            // 
            this.comboBox_audio_list.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_audio_list, "comboBox_audio_list");
            this.comboBox_audio_list.Name = "comboBox_audio_list";
            this.comboBox_audio_list.SelectedIndexChanged += new System.EventHandler(this.comboBox_audio_list_SelectedIndexChanged);
            // 
            // tPageLicense
            // 
            this.tPageLicense.Controls.Add(this.rtbLicense);
            resources.ApplyResources(this.tPageLicense, "tPageLicense");
            this.tPageLicense.Name = "tPageLicense";
            this.tPageLicense.UseVisualStyleBackColor = true;
            // 
            // rtbLicense
            // 
            resources.ApplyResources(this.rtbLicense, "rtbLicense");
            this.rtbLicense.Name = "rtbLicense";
            // 
            // UCSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UCSettings";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.gbAbout.ResumeLayout(false);
            this.gbAbout.PerformLayout();
            this.gbIS01.ResumeLayout(false);
            this.tabSetting.ResumeLayout(false);
            this.tPageAbout.ResumeLayout(false);
            this.gbLanguage.ResumeLayout(false);
            this.gbLanguage.PerformLayout();
            this.tPageAudio.ResumeLayout(false);
            this.gBox_rec_audio.ResumeLayout(false);
            this.tPageLicense.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public UCSettings()
        {
            InitializeComponent();

            // The form starts hidden. The version text comes from the file version resource of the
            // executing assembly, not from its assembly version attribute.
            this.Hide();
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);
            labeVersionDisplay.Text = info.ProductVersion;
            labelCopyright.Text = info.LegalCopyright;

            // This must run after InitializeComponent, because it reads the resources field and
            // fills the combo box created there.
            init_audio_list();

            //Rich text box
            rtbLicense.LinkClicked += new LinkClickedEventHandler(rtbLicense_LinkClicked);
        }

        /// <summary>
        /// Opens the clicked link with the shell's default handler for it.
        /// </summary>
        private void rtbLicense_LinkClicked(object sender,LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Checks the radio button for the given code, falling back to English for any other code.
        /// It then makes that code the thread's UI culture and reapplies localized resources to the
        /// form and its controls. An unknown but valid culture name still becomes the UI culture
        /// while English is checked; a name .NET does not recognise throws
        /// CultureNotFoundException.
        /// </summary>
        public void SetCultureInfo(string lang)
        {
            switch (lang)
            {
                case "zh-tw":
                    rbLangZHTW.Checked = true;
                    break;
                case "de":
                    rbLangDe.Checked = true;
                    break;
                case "fr":
                    rbLangFr.Checked = true;
                    break;
                case "ja":
                    rbLangJa.Checked = true;
                    break;
                default:
                    rbLangEn.Checked = true;
                    break;
            }

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(lang);

            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            // Create a new ComponentResourceManager

            ComponentResourceManager cResources = new ComponentResourceManager(typeof(UCSettings));
            cResources.ApplyResources(this, "$this");
            WhiteBoard.ApplyResourceToControl(cResources, this, ci);

            // The translated label may change width, so the version value is moved to sit 5 pixels
            // to its right; a label at X=10 that is 60 wide puts the value at X=75.
            labeVersionDisplay.Location = new Point(labelVersion.Location.X + labelVersion.Width + 5, labelVersion.Location.Y);
        }

        /// <summary>
        /// A diagnosis executable in the current working directory takes priority; otherwise the
        /// request goes to the running driver window as WM_DIAGNOSIS.
        /// </summary>
        private void btnDiagnose_Click(object sender, EventArgs e)
        {
            if (File.Exists("Sensor Cam Diagnosis.exe"))
            {
                Process.Start("Sensor Cam Diagnosis.exe");
            }
            else
            {
                IntPtr hwnd = FindWindow(null, "IS-01_driver");
                if (hwnd == IntPtr.Zero)
                {
                    StartDriver();
                    // The one-second pause on the UI thread gives the newly started driver time to
                    // create its window before the title lookup is repeated.
                    Thread.Sleep(1000);
                    hwnd = FindWindow(null, "IS-01_driver");
                }
                PostMessage(hwnd, WM_DIAGNOSIS, 0, 0);
            }
        }

        /// <summary>
        /// Same flow as the diagnosis button, but with the calibration executable and WM_CALIBRATE.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            if (File.Exists("Calibration.exe"))
            {
                Process.Start("Calibration.exe");
            }
            else
            {
                IntPtr hwnd = FindWindow(null, "IS-01_driver");
                if (hwnd == IntPtr.Zero)
                {
                    StartDriver();
                    Thread.Sleep(1000);
                    hwnd = FindWindow(null, "IS-01_driver");
                }
                PostMessage(hwnd, WM_CALIBRATE, 0, 0); 
            }
        }

        /// <summary>
        /// Starts the driver only when no window with its title exists; otherwise it shows the
        /// localized message that the driver is already running. Nothing is shown if the executable
        /// is missing.
        /// </summary>
        private void btnDriver_Click(object sender, EventArgs e)
        {            
            IntPtr hWnd = FindWindow(null, "IS-01_driver");

            if (hWnd == IntPtr.Zero)
            {
                StartDriver();              
            }
            else
            {
                ComponentResourceManager cResources = new ComponentResourceManager(typeof(UCSettings));
                MessageBox.Show(cResources.GetString("str_msg_driver_activated"));
            }
        }

        /// <summary>
        /// The path is relative, so the executable is looked up in the process's current working
        /// directory. Returns whether the file was found and launched.
        /// </summary>
        private bool StartDriver()
        {
            bool bRet = File.Exists("IS-01_driver.exe");
            if (bRet)
            {
                Process.Start("IS-01_driver.exe");
            }
            return bRet;
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(linkLabel.Text);
        }

        /// <summary>
        /// Maps the checked radio button to a culture code, using en when none of the others is
        /// checked. It passes the code to the WhiteBoard two owners up and closes the dialog, so
        /// this handler needs that owner chain to exist.
        /// </summary>
        private void btnComfirm_Click(object sender, EventArgs e)
        {
            string lang = "en";
            if (rbLangZHTW.Checked)     lang = "zh-tw";
            else if (rbLangDe.Checked)  lang = "de";
            else if (rbLangFr.Checked)  lang = "fr";
            else if (rbLangJa.Checked)  lang = "ja";

            (Owner.Owner as WhiteBoard).SetLanguage(lang);
            Close();
        }

        /// <summary>
        /// Rebuilds the combo box only when nothing has been loaded yet or the device count has
        /// changed; a list with the same count but different names is not reloaded. Item 0 is
        /// always the localized none entry, so combo index i+1 is device i; with two devices the
        /// items are none, device 0, device 1.
        /// </summary>
        public void init_audio_list()
        {
            List<string> current_audio_list = ScreenRecording.ScreenRecord.audio_device_list;
            if (audio_list == null || audio_list.Count != current_audio_list.Count)
            {
                audio_list = current_audio_list;
                comboBox_audio_list.Items.Clear();
                // The none text is fetched in whatever UI culture is current at rebuild time.
                comboBox_audio_list.Items.Add((string)resources.GetObject("none",System.Threading.Thread.CurrentThread.CurrentUICulture));
                for (int i = 0; i < audio_list.Count; i++)
                {
                    comboBox_audio_list.Items.Add(audio_list[i]);
                }
            }
        }

        /// <summary>
        /// Returns the combo index, which counts the none entry as 0, or -1 when nothing is
        /// selected.
        /// </summary>
        public int get_audio_select()
        {
            return comboBox_audio_list.SelectedIndex;
        }

        /// <summary>
        /// Indexes past the end fall back to 0, the none entry; a saved 3 with two devices (three
        /// items) selects none. Smaller values are passed through unchanged.
        /// </summary>
        public void set_audio_select(int audio_selection_index)
        {
            if (audio_selection_index >= comboBox_audio_list.Items.Count)
            {
                comboBox_audio_list.SelectedIndex = 0;
            }
            else
            {
                comboBox_audio_list.SelectedIndex = audio_selection_index;
            }
        }


        /// <summary>
        /// Forwards every selection change to the WhiteBoard two owners up. The checks skip changes
        /// made while the dialog has no owner chain.
        /// </summary>
        private void comboBox_audio_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Owner != null && Owner.Owner != null)
            {
                (Owner.Owner as WhiteBoard).SetAudioSelection(comboBox_audio_list.SelectedIndex);
            }
        }
    }
}
