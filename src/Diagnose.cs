/*
 * Gathers the error, warning, info and debug logs into one editable text box, each under a header
 * with its file name. On the send button it passes the box's current text, including any edits the
 * user made, to SupportClient.Send and shows the string that call returns in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.support;
using com.mivenia.framework.common.ui.XMessageBox;

namespace com.mivenia.xfilesort
{
    /// <summary>
    /// Shows all diagnose data, the four logs, to read and edit, and sends them to the support on
    /// request.
    /// </summary>
    public class Diagnose : Form
    {
        private TextBox _txtDiagnose;
        private Button _btnSend;
        private Button _btnClose;

        public Diagnose()
        {
            InitializeComponent();
            foreach (string file in new[] { LogManager.ErrorFile, LogManager.WarningFile, LogManager.InfoFile, LogManager.DebugFile })
            {
                _txtDiagnose.AppendText("=== " + Path.GetFileName(file) + " ===" + Environment.NewLine);
                // A missing log still gets its header and a blank line, so the box always lists
                // all four names in the same order.
                if (File.Exists(file))
                    _txtDiagnose.AppendText(File.ReadAllText(file));
                _txtDiagnose.AppendText(Environment.NewLine);
            }
        }

        private void BtnSendClick(object sender, EventArgs e)
        {
            string sentTo = SupportClient.Send(_txtDiagnose.Text);
            XMessageBox.Show("Die Diagnosedaten wurden übermittelt:" + Environment.NewLine + sentTo, "mivenia Support", false);
        }

        private void InitializeComponent()
        {
            this._txtDiagnose = new System.Windows.Forms.TextBox();
            this._btnSend = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _txtDiagnose
            // 
            this._txtDiagnose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtDiagnose.Location = new System.Drawing.Point(12, 12);
            this._txtDiagnose.Multiline = true;
            this._txtDiagnose.Name = "_txtDiagnose";
            this._txtDiagnose.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtDiagnose.Size = new System.Drawing.Size(600, 330);
            this._txtDiagnose.TabIndex = 0;
            this._txtDiagnose.WordWrap = false;
            // 
            // _btnSend
            // 
            this._btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSend.Location = new System.Drawing.Point(412, 352);
            this._btnSend.Name = "_btnSend";
            this._btnSend.Size = new System.Drawing.Size(119, 23);
            this._btnSend.TabIndex = 1;
            this._btnSend.Text = "An Support senden";
            this._btnSend.Click += new System.EventHandler(this.BtnSendClick);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Location = new System.Drawing.Point(537, 352);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "Schließen";
            // 
            // Diagnose
            // 
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(624, 387);
            this.Controls.Add(this._txtDiagnose);
            this.Controls.Add(this._btnSend);
            this.Controls.Add(this._btnClose);
            this.MinimizeBox = false;
            this.Name = "Diagnose";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diagnosedaten";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
