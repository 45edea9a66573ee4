/*
 * Asks for a subfolder name under a given backup path in a modal dialog. EnterNewSubfolderName
 * builds the dialog, puts the path in its label and shows it. The OK button's handler checks the
 * trimmed name and only then sets DialogResult to OK, which closes the dialog, so an invalid name
 * keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using com.mivenia.framework.common.ui.XMessageBox;

namespace com.mivenia.xfilesort
{
    /// <summary>
    /// Asks for the name of the subfolder in the backup folder that receives the processed files.
    /// </summary>
    public class dlgEnterFolderName : Form
    {
        private Label _lblBackupPath;
        private TextBox _txtFolderName;
        private Button _btnOK;
        private Button _btnCancel;

        protected dlgEnterFolderName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True with the name on OK, false on cancel.
        /// </summary>
        public static bool EnterNewSubfolderName(string backupPath, out string name)
        {
            name = String.Empty;
            using (var dialog = new dlgEnterFolderName())
            {
                dialog._lblBackupPath.Text = "Unterverzeichnis in " + backupPath + ":";
                // Cancel, Escape or closing the window all return false and leave name empty.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                name = dialog._txtFolderName.Text.Trim();
                return true;
            }
        }

        /// <summary>
        /// An empty name, or one with characters that a folder name can't hold, is refused.
        /// </summary>
        private void BtnOKClick(object sender, EventArgs e)
        {
            string name = _txtFolderName.Text.Trim();
            // The extra check for both slash characters refuses names such as "a/b" or "a\b" even
            // on a platform whose invalid file name characters leave one of the two out.
            if (String.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new[] { '\\', '/' }) >= 0)
            {
                XMessageBox.Show("Bitte geben Sie einen gültigen Verzeichnisnamen ein.", "Zielverzeichnis benennen", false);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this._lblBackupPath = new System.Windows.Forms.Label();
            this._txtFolderName = new System.Windows.Forms.TextBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblBackupPath
            // 
            this._lblBackupPath.AutoEllipsis = true;
            this._lblBackupPath.Location = new System.Drawing.Point(12, 12);
            this._lblBackupPath.Name = "_lblBackupPath";
            this._lblBackupPath.Size = new System.Drawing.Size(360, 15);
            // 
            // _txtFolderName
            // 
            this._txtFolderName.Location = new System.Drawing.Point(12, 30);
            this._txtFolderName.Name = "_txtFolderName";
            this._txtFolderName.Size = new System.Drawing.Size(360, 20);
            this._txtFolderName.TabIndex = 0;
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(216, 62);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 1;
            this._btnOK.Text = "OK";
            this._btnOK.Click += new System.EventHandler(this.BtnOKClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(297, 62);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Abbrechen";
            // 
            // dlgEnterFolderName
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 97);
            this.Controls.Add(this._lblBackupPath);
            this.Controls.Add(this._txtFolderName);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEnterFolderName";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zielverzeichnis benennen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
