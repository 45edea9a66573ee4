/*
 * Asks for a new file name in a modal dialog prefilled with the current name, and builds the new
 * path in the same folder. Only the OK handler sets DialogResult to OK, and only after checking
 * that the trimmed text is not empty, so an empty entry keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using com.mivenia.framework.common.ui.XMessageBox;

namespace com.mivenia.xfilesort
{
    /// <summary>
    /// Asks for the new name of a file; the file stays in its folder.
    /// </summary>
    public class dlgRenameFile : Form
    {
        private Label _lblFilename;
        private TextBox _txtFilename;
        private Button _btnOK;
        private Button _btnCancel;

        protected dlgRenameFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the current name; true with the new complete path and name on OK, false on cancel.
        /// </summary>
        public static bool EnterNewFilename(string completePath, out string newFilePath, out string newFilename)
        {
            newFilePath = String.Empty;
            newFilename = String.Empty;
            using (var dialog = new dlgRenameFile())
            {
                dialog._txtFilename.Text = Path.GetFileName(completePath);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                newFilename = dialog._txtFilename.Text.Trim();
                // GetDirectoryName gives null for a root path, which falls back to an empty folder
                // so the result is the bare name. For example, C:\a\b.txt renamed to c.txt gives
                // C:\a\c.txt.
                newFilePath = Path.Combine(Path.GetDirectoryName(completePath) ?? String.Empty, newFilename);
                return true;
            }
        }

        private void BtnOKClick(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_txtFilename.Text.Trim()))
            {
                XMessageBox.Show("Bitte geben Sie einen Dateinamen ein.", "Datei umbenennen", false);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this._lblFilename = new System.Windows.Forms.Label();
            this._txtFilename = new System.Windows.Forms.TextBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblFilename
            // 
            this._lblFilename.AutoSize = true;
            this._lblFilename.Location = new System.Drawing.Point(12, 12);
            this._lblFilename.Name = "_lblFilename";
            this._lblFilename.Text = "Neuer Dateiname:";
            // 
            // _txtFilename
            // 
            this._txtFilename.Location = new System.Drawing.Point(12, 30);
            this._txtFilename.Name = "_txtFilename";
            this._txtFilename.Size = new System.Drawing.Size(360, 20);
            this._txtFilename.TabIndex = 0;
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
            // dlgRenameFile
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 97);
            this.Controls.Add(this._lblFilename);
            this.Controls.Add(this._txtFilename);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgRenameFile";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datei umbenennen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
