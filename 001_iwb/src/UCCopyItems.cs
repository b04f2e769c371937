/*
 * Black overlay panel for copying a capture to the board or desktop, or saving it to a subfolder
 * of a saving path. ShowDialog fills both combo boxes and shows the panel. Each button then hands
 * the choice to one of the three Delegate fields, which callers must set first, and hides the
 * panel. In the saving list, index 0 is always the create-new entry and real folders start at
 * index 1.
 */
using iwb;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace iwb
{
    public partial class UCCopyItems : UserControl
    {
        public Delegate delegateBtnImgClick;
        public Delegate delegateBtnSaveClick;
        public Delegate delegateOpenCreateDialog;

        private string strSavingPath = string.Empty;
        /// <summary>
        /// Folder name to reselect on the next ShowDialog; it starts as the default folder name and
        /// follows the user's picks in cbSaving.
        /// </summary>
        private string strSelectedDir = Properties.Resources.str_default_dir_name;

        private ComponentResourceManager resources = new ComponentResourceManager(typeof(UCCopyItems));
        private bool _isHideFromDialog;


        public UCCopyItems()
        {
            InitializeComponent();
            Hide();
        }

        public void ShowDialog(string savingPath)
        {
            this.strSavingPath = savingPath;

            this.cbPasteItems.Items.Clear();
            this.cbPasteItems.Items.Add(resources.GetString("cb_open_whiteboard"));
            this.cbPasteItems.Items.Add(resources.GetString("cb_open_desktop"));

            ReloadCBSaving(strSelectedDir);
            this.cbPasteItems.SelectedIndex = 0;

            // Cleared here and set by each button handler, so callers can tell that a hide came
            // from the panel's own buttons.
            this._isHideFromDialog = false;
            Show();
        }
        public bool IsHideFromDialog
        {
            get
            {
                return this._isHideFromDialog;
            }
        }
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (this.cbPasteItems.SelectedIndex == 0)
            {
                this.delegateBtnImgClick.DynamicInvoke(CopyItem.WhiteBoard);
            }
            else if (this.cbPasteItems.SelectedIndex == 1)
            {
                this.delegateBtnImgClick.DynamicInvoke(CopyItem.Desktop);
            }

            this._isHideFromDialog = true;
            Hide();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Index 0 is the create-new entry, so only a real folder is saved to; otherwise the
            // panel stays open while the create dialog runs.
            if (this.cbSaving.SelectedIndex > 0)
            {
                this.delegateBtnSaveClick.DynamicInvoke(this.cbSaving.SelectedItem.ToString());
                this._isHideFromDialog = true;
                Hide();
            }
            else
            {
                this.delegateOpenCreateDialog.DynamicInvoke();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._isHideFromDialog = true;
            Hide();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Gray, 2);
            e.Graphics.FillRectangle(Brushes.Black, this.DisplayRectangle);
            e.Graphics.DrawRectangle(pen, this.DisplayRectangle);

            // The divider is drawn 8 pixels above the Cancel button and separates the combo boxes
            // from the button row.
            int BtnUpLocation_Y = this.btnCancel.Location.Y - 8;
            e.Graphics.DrawLine(pen, 0, BtnUpLocation_Y, this.Width, BtnUpLocation_Y);
            pen.Dispose();

            GC.Collect();
        }

        private void cbSaving_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbSaving.SelectedIndex == 0)
            {
                this.delegateOpenCreateDialog.DynamicInvoke();
            }
            else
            {
                this.strSelectedDir = this.cbSaving.SelectedItem.ToString();
            }
        }

        public void ReloadCBSaving(string newDirName)
        {
            string[] directories = Directory.GetDirectories(this.strSavingPath);

            this.cbSaving.Items.Clear();
            this.cbSaving.Items.Add(resources.GetString("cb_save_create_new"));
            for (int i = 0; i < directories.Length; i++)
            {
                // Cuts off the saving path plus one separator, so C:\Save with C:\Save\Notes gives
                // Notes; the path is expected without a trailing separator.
                string dirName = directories[i].Substring(strSavingPath.Length + 1);
                this.cbSaving.Items.Add(dirName);

                // An empty name selects the default folder, otherwise the exact name. i + 1 skips
                // the create-new entry, and setting the index runs cbSaving_SelectedIndexChanged,
                // which stores the choice.
                if (newDirName == string.Empty && string.Compare(dirName, Properties.Resources.str_default_dir_name) == 0
                    || string.Compare(dirName, newDirName) == 0)
                {
                    this.cbSaving.SelectedIndex = i + 1;
                }
            }
        }
    }
}
