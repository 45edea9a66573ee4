/*
 * A modal settings dialog that loads the application's stored options from MainForm's static
 * properties into its controls and writes them back when the user confirms. EditSettings is the
 * entry point: it builds the dialog, shows it with the main form as owner and returns
 * PatternChanged. OnLoad fills the controls, and BtnOKClick saves them, checks them and closes.
 * Each "remove" checkbox has a CheckedChanged handler that copies its state into the matching
 * "backup" checkbox, and unchecking the master backup box clears all backup boxes. The backup
 * folder picker and the folder editor store their results immediately, so those changes are kept
 * even when the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.ui;
using com.mivenia.framework.common.ui.XMessageBox;
using com.mivenia.metadata;
using com.mivenia.xfilesort.Properties;
using System.Diagnostics;
using System.Globalization;

namespace com.mivenia.xfilesort
{
    public partial class SettingsView : Form
    {
        /// <summary>
        /// Used only to call EnableExport after a new backup folder has been chosen.
        /// </summary>
        private readonly MainForm _parent;
        /// <summary>
        /// Filled in OnLoad with hover texts for the icon buttons and links.
        /// </summary>
        private readonly ToolTip _formToolTip = new ToolTip();

        /// <summary>
        /// Protected, so callers outside the class open the dialog through EditSettings.
        /// InitializeComponent must run first because the handlers attached below touch the
        /// designer-created controls.
        /// </summary>
        protected SettingsView(MainForm parent)
        {
            InitializeComponent();
            _parent = parent;
            // Controls are filled on Load, after construction and before the dialog becomes
            // visible.
            Load += OnLoad;
            // The form receives these keys even while a child control has focus, because the
            // designer sets KeyPreview to true.
            KeyDown += OnKeyDown;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without saving, the same as the Cancel button.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.F1)
            {
                // F1 opens the same help anchor as the help button.
                MainForm.ShowOnlineHelp("beldaRix.htm#Einstellungen");
            }
        }

        #region Properties

        /// <summary>
        /// Set only by BtnOKClick, and only when the search pattern text differs from the stored
        /// one. It stays false when the dialog is cancelled, closed with Escape, or left open by a
        /// failed check.
        /// </summary>
        public bool PatternChanged { get; private set; }

        #endregion

        /// <summary>
        /// The using block disposes the dialog once ShowDialog returns. The caller learns about the
        /// outcome only through this return value and the static properties that BtnOKClick has
        /// written.
        /// </summary>
        public static bool EditSettings(MainForm parent)
        {
            using (var dialog = new SettingsView(parent))
            {
                // The DialogResult is ignored because BtnOKClick closes the form without setting
                // one.
                dialog.ShowDialog(parent);

                return dialog.PatternChanged;
            }
        }

        /// <summary>
        /// Copies every stored setting into its control. The order matters because setting Checked
        /// raises the CheckedChanged handlers.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // init
            _txtDestinationFolder.Text = MainForm.PropertiesBackupPath;

            _formToolTip.SetToolTip(_btnSelectDestinationFolder, "Backupverzeichnis auswählen");
            _formToolTip.SetToolTip(_btnShowTraceLog, "Zeigt detaillierte Diagnoseinformationen an");
            _formToolTip.SetToolTip(_btnShowInfoLog, "Zeigt die protokollierten Infos an");
            _formToolTip.SetToolTip(_btnShowWarningLog, "Zeigt die protokollierten Warnungen an");
            _formToolTip.SetToolTip(_btnShowErrorLog, "Zeigt die protokollierten Fehler an");
            _formToolTip.SetToolTip(_llDiagnoseDelete, "löscht alle Protokolldateien");
            _formToolTip.SetToolTip(_llSupport, "Alle Diagnosedaten ansehen, bearbeiten und auf Wunsch an den mivenia Support senden");

            // The master backup box is set before the category boxes. Its handler clears every
            // backup box when it changes to unchecked, so moving this line below them could wipe
            // the restored values.
            _chkBackup.Checked = MainForm.PropertiesBackupFiles;
            _chkClearLogAtStart.Checked = MainForm.PropertiesDeleteLogfilesAtStart;
            _chkAutoChangeExtension.Checked = MainForm.PropertiesAutoRenameLiveViewExtensions;
            // Each remove assignment fires its handler, which copies the value into the matching
            // backup box. For that reason the backup boxes are assigned afterwards, which restores
            // their own stored values.
            _chkDuplicateImagesRemove.Checked = MainForm.PropertiesDuplicateImagesRemove;
            _chkDuplicateVideosRemove.Checked = MainForm.PropertiesDuplicateVideosRemove;
            _chkLiveViewRemove.Checked = MainForm.PropertiesLiveViewVideosRemove;
            _chkSmallImagesRemove.Checked = MainForm.PropertiesSmallImagesRemove;
            _chkOtherFilesRemove.Checked = MainForm.PropertiesOtherFilesRemove;
            _chkDuplicateOthersRemove.Checked = MainForm.PropertiesDuplicateOtherFilesRemove;
            _chkWrongCharFilesRemove.Checked = MainForm.PropertiesWrongCharFilesRemove;
            _chkLongFileNamesRemove.Checked = MainForm.PropertiesLongFileNamesRemove;
            _chkNoExifDateRemove.Checked = MainForm.PropertiesNoExifDateRemove;

            _chkDuplicateImagesBackup.Checked = MainForm.PropertiesDuplicateImagesBackup;
            _chkDuplicateVideosBackup.Checked = MainForm.PropertiesDuplicateVideosBackup;
            _chkLiveViewBackup.Checked = MainForm.PropertiesLiveViewVideosBackup;
            _chkSmallImagesBackup.Checked = MainForm.PropertiesSmallImagesBackup;
            _chkOtherFilesBackup.Checked = MainForm.PropertiesOtherFilesBackup;
            _chkDuplicateOthersBackup.Checked = MainForm.PropertiesDuplicateOtherFilesBackup;
            _chkWrongCharFilesBackup.Checked = MainForm.PropertiesWrongCharFilesBackup;
            _chkLongFileNamesBackup.Checked = MainForm.PropertiesLongFileNamesBackup;
            _chkNoExifDateBackup.Checked = MainForm.PropertiesNoExifDateBackup;

            _chkDeleteEmptyFolders.Checked = MainForm.PropertiesEmptyFoldersRemove;
            // Stored as free text; the designer fills the list with "Aus", "Fehler", "Warnungen",
            // "Informationen" and "Tracing".
            _cbDiagnoselevel.Text = MainForm.PropertiesDiagnoseLevel;
            _txtPattern.Text = MainForm.PropertiesSearchPattern;
            // Numbers are formatted with the invariant culture; BtnOKClick parses them back with
            // int.TryParse.
            _txtLiveViewLength.Text = MainForm.PropertiesLiveViewSeconds.ToString(CultureInfo.InvariantCulture);
            _txtSmallImageWidth.Text = MainForm.PropertiesSmallImageWidth.ToString(CultureInfo.InvariantCulture);
            _txtSmallImageHeight.Text = MainForm.PropertiesSmallImageHeight.ToString(CultureInfo.InvariantCulture);

            // Each log button is shown only when that log has content. LblDiagnoseDeleteClicked
            // repeats these four lines after clearing the logs.
            _btnShowErrorLog.Visible = LogManager.CountErrors > 0;
            _btnShowWarningLog.Visible = LogManager.CountWarnings > 0;
            _btnShowInfoLog.Visible = LogManager.CountInfos > 0;
            _btnShowTraceLog.Visible = LogManager.HasDebug;
        }

        /// <summary>
        /// Lets the user edit the folders to include and exclude. On OK it applies each excluded
        /// folder and then each included folder to FileInformation. Only the excluded list is
        /// persisted, as a comma-separated string; included folders are applied but not written to
        /// a property here.
        /// </summary>
        private void editFolders()
        {
            // init
            var included = new List<string>();
            var excluded = new List<string>();

            // Copies into new lists, so FolderView edits these lists rather than FileInformation's
            // own collections.
            foreach (string folder in FileInformation.IncludedFolders)
            {
                included.Add(folder);
            }
            foreach (string folder in FileInformation.ExcludedFolders)
            {
                excluded.Add(folder);
            }

            var dlg = new FolderView(included, excluded);

            // Nothing changes unless the folder dialog returns OK.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                var sb = new StringBuilder();

                foreach (string folder in dlg.ExcludedFolders)
                {
                    // Each entry gets a leading comma, and the first one is cut off below.
                    // Example: "C:\a" and "D:\b" build ",C:\a,D:\b", which is saved as
                    // "C:\a,D:\b".
                    sb.Append(",");
                    sb.Append(folder);

                    FileInformation.Exclude(folder);
                }

                foreach (string folder in dlg.IncludedFolders)
                {
                    FileInformation.Include(folder);
                }

                // save excluded
                var result = sb.Length > 0 ? sb.ToString().Substring(1) : string.Empty;

                // With no excluded folders, the stored value becomes the empty string.
                MainForm.PropertiesExcludedPaths = result;
            }
        }

        /// <summary>
        /// Picks the backup directory, starting from an empty path.
        /// </summary>
        private void _btnSelectDestinationFolder_Click(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialogEx
            {
                SelectedPath = "",
                ShowNewFolderButton = true,
                ShowEditBox = true,
                Description = "Backupverzeichnis wählen"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _txtDestinationFolder.Text = dialog.SelectedPath;
                // Stored at once, not on OK, so cancelling the settings dialog keeps the new path.
                // BtnOKClick later checks this stored property when backup is enabled.
                MainForm.PropertiesBackupPath = _txtDestinationFolder.Text;
                _parent.EnableExport();
            }
        }

        /// <summary>
        /// Writes all checkbox values and the diagnose level first, then runs the checks. A check
        /// that returns early keeps the dialog open, but the values written before it stay stored.
        /// </summary>
        private void BtnOKClick(object sender, EventArgs e)
        {
            // save
            MainForm.PropertiesBackupFiles = _chkBackup.Checked;
            MainForm.PropertiesAutoRenameLiveViewExtensions = _chkAutoChangeExtension.Checked;
            MainForm.PropertiesDuplicateImagesRemove = _chkDuplicateImagesRemove.Checked;
            MainForm.PropertiesDuplicateVideosRemove = _chkDuplicateVideosRemove.Checked;
            MainForm.PropertiesLiveViewVideosRemove = _chkLiveViewRemove.Checked;
            MainForm.PropertiesSmallImagesRemove = _chkSmallImagesRemove.Checked;
            MainForm.PropertiesOtherFilesRemove = _chkOtherFilesRemove.Checked;
            MainForm.PropertiesDuplicateOtherFilesRemove = _chkDuplicateOthersRemove.Checked;
            MainForm.PropertiesWrongCharFilesRemove = _chkWrongCharFilesRemove.Checked;
            MainForm.PropertiesLongFileNamesRemove = _chkLongFileNamesRemove.Checked;
            MainForm.PropertiesNoExifDateRemove = _chkNoExifDateRemove.Checked;

            MainForm.PropertiesDuplicateImagesBackup = _chkDuplicateImagesBackup.Checked;
            MainForm.PropertiesDuplicateVideosBackup = _chkDuplicateVideosBackup.Checked;
            MainForm.PropertiesLiveViewVideosBackup = _chkLiveViewBackup.Checked;
            MainForm.PropertiesSmallImagesBackup = _chkSmallImagesBackup.Checked;
            MainForm.PropertiesOtherFilesBackup = _chkOtherFilesBackup.Checked;
            MainForm.PropertiesDuplicateOtherFilesBackup = _chkDuplicateOthersBackup.Checked;
            MainForm.PropertiesDeleteLogfilesAtStart = _chkClearLogAtStart.Checked;
            MainForm.PropertiesWrongCharFilesBackup = _chkWrongCharFilesBackup.Checked;
            MainForm.PropertiesLongFileNamesBackup = _chkLongFileNamesBackup.Checked;
            MainForm.PropertiesNoExifDateBackup = _chkNoExifDateBackup.Checked;

            MainForm.PropertiesEmptyFoldersRemove = _chkDeleteEmptyFolders.Checked;
            MainForm.PropertiesDiagnoseLevel = _cbDiagnoselevel.Text;

            // Tests the stored path rather than the text box, which the folder picker above keeps
            // in step.
            if (_chkBackup.Checked && string.IsNullOrEmpty(MainForm.PropertiesBackupPath))
            {
                XMessageBox.Show("Es muss ein Backupverzeichnis angegeben werden" + Environment.NewLine + Environment.NewLine +
                                 "Bitte korrigieren Sie Ihre Einstellung und versuchen es anschließend erneut.",
                                 "Konfiguration fehlerhaft",
                                 false,
                                 "");
                return;
            }

            // Reused for all three numeric fields.
            int value;

            // Text that does not parse is skipped without a message and the old stored value
            // stays. Example: "abc" is ignored, "0" shows the message and returns, and "5" stores
            // 5 seconds.
            if (int.TryParse(_txtLiveViewLength.Text, out value))
            {
                if (value < 1)
                {
                    XMessageBox.Show("Die minimale Länge von Live View Videos ist 1 Sekunde" + Environment.NewLine + Environment.NewLine +
                                     "Bitte korrigieren Sie Ihre Einstellung und versuchen es anschließend erneut.",
                                     "Konfiguration fehlerhaft",
                                     false,
                                     "");
                    return;
                }

                MainForm.PropertiesLiveViewSeconds = value;
            }

            // Width and height each need at least 10. Example: "5" is rejected and "800" is
            // stored. The live-view seconds may already be saved by the time one of these fails.
            if (int.TryParse(_txtSmallImageWidth.Text, out value))
            {
                if (value < 10)
                {
                    XMessageBox.Show("Die minimale Breite von kleinen Bildern ist 10 Pixel" + Environment.NewLine + Environment.NewLine +
                                     "Bitte korrigieren Sie Ihre Einstellung und versuchen es anschließend erneut.",
                                     "Konfiguration fehlerhaft",
                                     false,
                                     "");
                    return;
                }

                MainForm.PropertiesSmallImageWidth = value;
            }

            if (int.TryParse(_txtSmallImageHeight.Text, out value))
            {
                if (value < 10)
                {
                    XMessageBox.Show("Die minimale Höhe von kleinen Bildern ist 10 Pixel" + Environment.NewLine + Environment.NewLine +
                                     "Bitte korrigieren Sie Ihre Einstellung und versuchen es anschließend erneut.",
                                     "Konfiguration fehlerhaft",
                                     false,
                                     "");
                    return;
                }

                MainForm.PropertiesSmallImageHeight = value;
            }

            // True when at least one duplicate category (images, videos or other files) is set to
            // be removed without its backup box; the other categories play no part here.
            var isRemovedWithoutBackup = (_chkDuplicateImagesRemove.Checked && !_chkDuplicateImagesBackup.Checked) ||
                                         (_chkDuplicateVideosRemove.Checked && !_chkDuplicateVideosBackup.Checked) ||
                                         (_chkDuplicateOthersRemove.Checked && !_chkDuplicateOthersBackup.Checked);
            // Shown when duplicate removal is on and every removed duplicate category is also
            // backed up. It only informs the user and does not stop saving.
            if (!isRemovedWithoutBackup &&
                (_chkDuplicateImagesRemove.Checked || _chkDuplicateVideosRemove.Checked || _chkDuplicateOthersRemove.Checked))
            {
                XMessageBox.Show("Sie haben die Aussortierung von Duplikaten aktiviert." + Environment.NewLine + Environment.NewLine +
                                 "Bitte beachten Sie, dass es sich bei den erkannten Duplikaten nur sehr wahrscheinlich" + Environment.NewLine +
                                 "aber nicht 100% sicher um Dubletten handelt." + Environment.NewLine + Environment.NewLine +
                                 "Bitte prüfen Sie diese bevor Sie sie löschen.",
                                 "Aussortierung von Duplikaten",
                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk, true);
            }
            else if (isRemovedWithoutBackup)
            {
                // Asks whether to change the settings. Yes returns and leaves the dialog open for
                // editing, while No and Cancel go on saving.
                var result = XMessageBox.Show("Sie haben die Aussortierung von Duplikaten ohn Sicherung aktiviert." + Environment.NewLine + Environment.NewLine +
                                              "Bitte beachten Sie, dass es sich bei den erkannten Duplikaten nur sehr wahrscheinlich" + Environment.NewLine +
                                              "aber nicht 100% sicher um Dubletten handelt." + Environment.NewLine + Environment.NewLine +
                                              "Bitte prüfen und sichern Sie diese bevor Sie sie löschen." + Environment.NewLine + Environment.NewLine +
                                              "Möchten Sie die Einstellungen ändern?",
                                              "Aussortierung von Duplikaten",
                                              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, true);
                if (result == DialogResult.Yes)
                {
                    return;
                }
            }

            // Any per-category backup requires the master backup option.
            if (_chkDuplicateImagesBackup.Checked ||
                _chkDuplicateVideosBackup.Checked ||
                _chkLiveViewBackup.Checked ||
                _chkSmallImagesBackup.Checked ||
                _chkOtherFilesBackup.Checked ||
                _chkDuplicateOthersBackup.Checked ||
                _chkWrongCharFilesBackup.Checked ||
                _chkLongFileNamesBackup.Checked ||
                _chkNoExifDateBackup.Checked) 
            {
                // The master flag was already stored at the top of this method, so this message
                // appears only after that value was written.
                if (!_chkBackup.Checked)
                {
                    XMessageBox.Show("Sie haben ausgewählt Dateien zu sichern." + Environment.NewLine + Environment.NewLine +
                                     "In diesem Fall muss die Option 'Dateien sichern' ebenfalls" + Environment.NewLine +
                                     "aktiviert und ein gültiges Zielverzeichnis angegeben sein." + Environment.NewLine + Environment.NewLine +
                                     "Bitte korrigieren Sie die Einstellungen und versuchen es erneut.",
                                     "Dateien sichern", 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    return;
                }
            }

            // Reset on every OK, so only this save decides what EditSettings returns.
            PatternChanged = false;

            if (_txtPattern.Text != MainForm.PropertiesSearchPattern)
            {
                MainForm.PropertiesSearchPattern = _txtPattern.Text;
                PatternChanged = true;
            }

            // Closes without setting DialogResult; EditSettings does not read it.
            Close();
        }



        /// <summary>
        /// Closing discards unsaved control values. Changes already stored by the folder picker or
        /// the folder editor remain.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Passes the error log file path to Process.Start.
        /// </summary>
        private void BtnShowErrorLogClick(object sender, EventArgs e)
        {
            Process.Start(LogManager.ErrorFile);
        }

        private void BtnShowWarningLogClick(object sender, EventArgs e)
        {
            Process.Start(LogManager.WarningFile);
        }

        private void BtnShowInfoLogClick(object sender, EventArgs e)
        {
            Process.Start(LogManager.InfoFile);
        }

        private void BtnShowTraceLogClick(object sender, EventArgs e)
        {
            Process.Start(LogManager.DebugFile);
        }

        /// <summary>
        /// Clears all four logs and then updates the button visibility, using the same rules as
        /// OnLoad.
        /// </summary>
        private void LblDiagnoseDeleteClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogManager.ClearDebug();
            LogManager.ClearInfo();
            LogManager.ClearWarning();
            LogManager.ClearError();

            _btnShowErrorLog.Visible = LogManager.CountErrors > 0;
            _btnShowWarningLog.Visible = LogManager.CountWarnings > 0;
            _btnShowInfoLog.Visible = LogManager.CountInfos > 0;
            _btnShowTraceLog.Visible = LogManager.HasDebug;
        }

        private void LlFoldersConfigLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            editFolders();
        }

        private void _btnCheckAllRemove_Click(object sender, EventArgs e)
        {
            CheckAllRemove(true);
        }

        private void _btnCheckNoneRemove_Click(object sender, EventArgs e)
        {
            CheckAllRemove(false);
        }

        private void _btnCheckAllBackup_Click(object sender, EventArgs e)
        {
            CheckAllBackup(true);
        }

        private void _btnCheckNoneBackup_Click(object sender, EventArgs e)
        {
            CheckAllBackup(false);
        }

        /// <summary>
        /// Setting each remove box raises its handler, which copies the value into the backup box.
        /// Example: "check all" for removal also ticks all nine backup boxes.
        /// </summary>
        private void CheckAllRemove(bool val)
        {
            _chkDuplicateImagesRemove.Checked = val;
            _chkDuplicateVideosRemove.Checked = val;
            _chkLiveViewRemove.Checked = val;
            _chkSmallImagesRemove.Checked = val;
            _chkOtherFilesRemove.Checked = val;
            _chkDuplicateOthersRemove.Checked = val;
            _chkWrongCharFilesRemove.Checked = val;
            _chkLongFileNamesRemove.Checked = val;
            _chkNoExifDateRemove.Checked = val;
        }

        /// <summary>
        /// Touches only the nine category backup boxes and leaves the remove boxes and the master
        /// box as they are.
        /// </summary>
        private void CheckAllBackup(bool val)
        {
            _chkDuplicateImagesBackup.Checked = val;
            _chkDuplicateVideosBackup.Checked = val;
            _chkLiveViewBackup.Checked = val;
            _chkSmallImagesBackup.Checked = val;
            _chkOtherFilesBackup.Checked = val;
            _chkDuplicateOthersBackup.Checked = val;
            _chkWrongCharFilesBackup.Checked = val;
            _chkLongFileNamesBackup.Checked = val;
            _chkNoExifDateBackup.Checked = val;
        }

        /// <summary>
        /// Unchecking clears every category backup box. Checking it again does not bring them back.
        /// </summary>
        private void _chkBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (!_chkBackup.Checked)
            {
                CheckAllBackup(false);
            }
        }

        /// <summary>
        /// Fires on user clicks and also on the assignments in OnLoad and CheckAllRemove. The
        /// backup boxes have no handlers, so the user can change them on their own afterwards.
        /// </summary>
        private void _chkLiveViewRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkLiveViewBackup.Checked = _chkLiveViewRemove.Checked;
        }

        private void _chkOtherFilesRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkOtherFilesBackup.Checked = _chkOtherFilesRemove.Checked;
        }

        private void _chkWrongCharFilesRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkWrongCharFilesBackup.Checked = _chkWrongCharFilesRemove.Checked;
        }

        private void _chkLongFileNamesRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkLongFileNamesBackup.Checked = _chkLongFileNamesRemove.Checked;
        }

        private void _chkNoExifDateRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkNoExifDateBackup.Checked = _chkNoExifDateRemove.Checked;
        }
        
        private void _chkSmallImagesRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkSmallImagesBackup.Checked = _chkSmallImagesRemove.Checked;
        }

        private void _chkDuplicateImagesRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkDuplicateImagesBackup.Checked = _chkDuplicateImagesRemove.Checked;
        }

        private void _chkDuplicateVideosRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkDuplicateVideosBackup.Checked = _chkDuplicateVideosRemove.Checked;
        }

        private void _chkDuplicateOthersRemove_CheckedChanged(object sender, EventArgs e)
        {
            _chkDuplicateOthersBackup.Checked = _chkDuplicateOthersRemove.Checked;
        }

        /// <summary>
        /// Opens the diagnose dialog modally with no owner passed.
        /// </summary>
        private void _llSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var diagnoseDialog = new Diagnose();

            diagnoseDialog.ShowDialog();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            MainForm.ShowOnlineHelp("beldaRix.htm#Einstellungen");
        }

        /// <summary>
        /// Passes the logger directory to Process.Start.
        /// </summary>
        private void _llLoggerPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(LogManager.LoggerPath);
        }

        /// <summary>
        /// Opens the folder that holds the per-user configuration file.
        /// </summary>
        private void _llSettingsPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = Path.GetDirectoryName(
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);

            // The folder is opened only when it exists on disk; otherwise the click does nothing.
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                Process.Start(path);
            }
        }
    }
}
