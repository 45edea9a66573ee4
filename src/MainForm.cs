/*
 * Runs the main window that scans a source folder, sorts its files into categories (duplicates by
 * key, unwanted characters, overlong names, images without an original date) and then copies,
 * moves or deletes them according to stored settings. ReadIncludeFolder collects the paths,
 * CheckFile turns each into a FileInformation in _allFileInfos, and LookupFiles starts the find
 * worker, whose FindDuplicateFiles fills the category lists, the key map, the path list and the
 * grid. BtnBackupClick starts the manage worker, whose ManageFileThread walks the grid rows and
 * triggers a new categorisation when files went away. Both workers feed one progress handler
 * through _currentFileIndex, _countProcessed and the shared stopwatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.ui;
using com.mivenia.framework.common.ui.XMessageBox;
using com.mivenia.metadata;
using com.mivenia.shell;
using com.mivenia.xfilesort.Properties;

namespace com.mivenia.xfilesort {
	/// <summary>
	/// The form owns all scan results; every category list below holds entries taken from
	/// _allFileInfos, so removing a file has to touch each of them, which both RemoveItem overloads
	/// do.
	/// </summary>
	public class MainForm : Form {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (MainForm));
        /// <summary>
        /// Holds the tooltips of the image buttons; UpdateTooltips clears and refills it whenever
        /// the settings may have changed, so the process button's text follows the current backup
        /// and remove flags.
        /// </summary>
        private readonly ToolTip _formToolTip = new ToolTip();
        /// <summary>
        /// One-shot delay: a finished worker starts it, and after 2000 ms DelayedThreadFinished
        /// hides the progress bar and timing labels and stops it again, so the final figures stay
        /// readable for two seconds.
        /// </summary>
        private readonly Timer _delayedThreadFinishedTimer = new Timer();
        /// <summary>
        /// Runs the categorisation pass through workerThreadFindWork and FindDuplicateFiles; it is
        /// started only by LookupFiles, and its completion handler re-enables the buttons without
        /// showing a message.
        /// </summary>
        private readonly BackgroundWorker _workerThreadFind = new BackgroundWorker();
        /// <summary>
        /// Runs the backup, move and delete pass in ManageFileThread; it is started only by
        /// ManageFiles, whose UI suspension ends in ManageFilesWorkerThreadCompleted.
        /// </summary>
        private readonly BackgroundWorker _workerThreadManageFiles = new BackgroundWorker();
        /// <summary>
        /// Master list of analysed files, filled by CheckFile during a scan and emptied by Clear.
        /// Categorisation, filtering and the file counter all read from it, and the category lists
        /// below only ever hold entries of this list.
        /// </summary>
        private readonly List<FileInformation> _allFileInfos = new List<FileInformation>();
        /// <summary>
        /// Raw paths found by CollectFilePathes, in discovery order; GetFileInformations reads them
        /// once per scan. RemoveItem and UpdateItem never touch it, so it keeps paths that were
        /// renamed or deleted later.
        /// </summary>
        private readonly List<string> _allFiles = new List<string>();
        /// <summary>
        /// The duplicate lists hold only the second and later file of each key: with A, B and C
        /// sharing a key, A starts the _mapItemKeys entry while B and C go into the list for their
        /// item type. ManageFileThread relies on this, since acting on listed duplicates leaves the
        /// first copy in place.
        /// </summary>
        private readonly List<FileInformation> _lstDuplicatedVideos = new List<FileInformation>();
        private readonly List<FileInformation> _lstDuplicatedImages = new List<FileInformation>();
        private readonly List<FileInformation> _lstDuplicatedRaws = new List<FileInformation>();
        private readonly List<FileInformation> _lstDuplicatedOtherfiles = new List<FileInformation>();
        /// <summary>
        /// Files whose name contains one of the characters tested by ContainsWrongMiveniaChar.
        /// </summary>
        private readonly List<FileInformation> _lstWrongCharfiles = new List<FileInformation>();
        /// <summary>
        /// Files whose name without extension is longer than _maxLenFileName.
        /// </summary>
        private readonly List<FileInformation> _lstLongFilenames = new List<FileInformation>();
        /// <summary>
        /// During a scan only images and raws without an original date land here; UpdateItem
        /// rebuilds it from files of every type.
        /// </summary>
        private readonly List<FileInformation> _lstNoExifDate = new List<FileInformation>();
        /// <summary>
        /// Maps each item key to every file with that key, in scan order, the first one included. A
        /// count above one means duplicates exist; the context menu uses it to enable and fill its
        /// duplicates entry. RemoveItem leaves it untouched, so entries for removed files remain
        /// until the next categorisation.
        /// </summary>
        private readonly Dictionary<string, List<FileInformation>> _mapItemKeys = new Dictionary<string, List<FileInformation>>();
        /// <summary>
        /// Operation name passed to GridFormatter.ExecuteOperation and matched again in
        /// GridFormatterBusinessObjectOperationExecuted; both places must see the same string.
        /// </summary>
        private const string OperationDelete = "delete";
        /// <summary>
        /// Counters of the last manage pass, reset at its start and reported in the completion
        /// message. A move raises both, a copy only _filesBackedUp, a plain delete only
        /// _filesDeleted. A non-zero _filesDeleted makes the completion handler recategorise.
        /// </summary>
        private int _filesDeleted;
        private int _filesBackedUp;
        /// <summary>
        /// Number of message boxes the user has suppressed; while it is non-zero the status bar
        /// shows the button that opens the suppression manager.
        /// </summary>
        private int _countSuppressedMessages;
        // Merken, für welches FI das Kontextmenü interpretiert werden muss.
        private FileInformation _fiInContext;
        /// <summary>
        /// True when the context menu was prepared by a right click on the grid, false after a
        /// mouse-up on the path list; ctxMenuContextMenuOpening uses it to decide which menu items
        /// apply.
        /// </summary>
        private bool _contextOnGrid;

        /// <summary>
        /// Limit for the name without extension: a 61-character name counts as too long, a
        /// 60-character one does not. The scan, the filter, the manage pass and UpdateItem all use
        /// the same strict comparison.
        /// </summary>
        private const int _maxLenFileName = 60;
        /// <summary>
        /// Base name of the file holding the suppressed-message settings, resolved through
        /// Io.GetFileNameInXfileSorterDocuments both on load and on close.
        /// </summary>
        private const string FileNameSuppressedMessages = "beldaRixSuppressedMessages";

        /// <summary>
        /// Shared by both passes and restarted at the start of each; the progress handler divides
        /// its elapsed time by _currentFileIndex to get the time per file.
        /// </summary>
        private static readonly Stopwatch _stopwatch = new Stopwatch();
        /// <summary>
        /// Number of files handled so far in the current pass, counting from 1 after the first
        /// file. Reset by Clear, LookupFiles, ManageFiles and ManageFileThread; the progress
        /// handler divides by it.
        /// </summary>
        private long _currentFileIndex = 0;
        
        /// <summary>
        /// Guards ReadIncludeFolder against re-entry while a scan runs. It is cleared in a finally
        /// block right after the find worker has been started, not when that worker ends.
        /// </summary>
        private bool _scanningIncludeFolder = false;

        /// <summary>
        /// Total number of files in the current pass, used with _currentFileIndex for the
        /// remaining-time estimate: the scan sets it to _allFileInfos.Count, the manage pass to the
        /// number of grid rows it processes.
        /// </summary>
        private int _countProcessed;
        /// <summary>
        /// Eine Maschine, die sich merkt: falls im Laufe des Programmabaufs
        /// bereits ein Pfad gepark wurde, muss er nicht noch einmal durchanylisiert werden.
        /// </summary>
        private class PathCache
        {
            /// <summary>
            /// Stores a normalised key: doubled backslashes collapse to one and the text is
            /// lowercased, so 'C:\Pics\IMG_1.JPG' and 'c:\pics\img_1.jpg' share one entry. Null or
            /// empty paths are ignored.
            /// </summary>
            public void StorePath(string path)
            {
                if (string.IsNullOrEmpty(path)) return;

                var key = path.Replace("\\\\", "\\").ToLower();
                _alreadyProcessed[key] = true;
            }

            /// <summary>
            /// Applies the same normalisation as StorePath before the lookup, so a lowercased path
            /// built during an automatic rename still matches the original-case path listed in
            /// _allFiles. Returns false for empty input, an empty cache or an unknown path.
            /// </summary>
            public bool HasPath(string path)
            {
                if (_alreadyProcessed.Count == 0) return false;

                if (string.IsNullOrEmpty(path)) return false;

                var key = path.Replace("\\\\", "\\").ToLower();
                bool isProcessed;
                if (_alreadyProcessed.TryGetValue(key, out isProcessed))
                    return isProcessed;

                return false;

            }

            /// <summary>
            /// Values are only ever set to true; the presence of a key is what counts.
            /// </summary>
            private readonly Dictionary<string, bool> _alreadyProcessed = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Releases the components registered in the designer container before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._txtRootFolder = new System.Windows.Forms.TextBox();
            this._lstFilesFound = new System.Windows.Forms.ListBox();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._ctxMenuOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this._openFileWith = new System.Windows.Forms.ToolStripMenuItem();
            this._openFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this._deleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this._renameFile = new System.Windows.Forms.ToolStripMenuItem();
            this._copyPathToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this._showDuplicates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this._fileShowPath = new System.Windows.Forms.ToolStripMenuItem();
            this._fileShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this._lblQuellVerzeichnis = new System.Windows.Forms.Label();
            this._tabInfos = new System.Windows.Forms.TabControl();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this._grid = new System.Windows.Forms.DataGridView();
            this.tabPageFiles = new System.Windows.Forms.TabPage();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._lblSortedElementsCount = new System.Windows.Forms.Label();
            this._lblSortedElementsLabel = new System.Windows.Forms.Label();
            this._lblDragOutHint = new System.Windows.Forms.Label();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsStateOK = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsStateWarning = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsStateError = new System.Windows.Forms.ToolStripStatusLabel();
            this._tsLabelDateien = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblCountFiles = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this._tsRestZeit = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblRemainingTime = new System.Windows.Forms.ToolStripStatusLabel();
            this._tsDateienPerSek = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblFilesPerSec = new System.Windows.Forms.ToolStripStatusLabel();
            this._tsEnde = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblEnde = new System.Windows.Forms.ToolStripStatusLabel();
            this._progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._btnCancel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this._btnEditMessages = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsDiagnoseError = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsDiagnoseWarning = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsDiagnose = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this._btnSettings = new System.Windows.Forms.ToolStripStatusLabel();
            this._btnCleanupEmptySubfolders = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnHelp = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnRereadFolder = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnFilter = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnShowDuplicates = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnProcessFiles = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnSelectRootFolder = new com.mivenia.framework.common.ui.FramelessImageButton();
            this.gridTOFileInformationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.fileNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sizeBytesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExifDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastChangedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.widthDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.heightDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.durationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._contextMenu.SuspendLayout();
            this._tabInfos.SuspendLayout();
            this.tabPageDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.tabPageFiles.SuspendLayout();
            this._statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTOFileInformationBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // _txtRootFolder
            // 
            this._txtRootFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtRootFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtRootFolder.Enabled = false;
            this._txtRootFolder.Location = new System.Drawing.Point(129, 12);
            this._txtRootFolder.Name = "_txtRootFolder";
            this._txtRootFolder.Size = new System.Drawing.Size(461, 13);
            this._txtRootFolder.TabIndex = 1;
            this._txtRootFolder.TextChanged += new System.EventHandler(this.TxtRootFolderTextChanged);
            // 
            // _lstFilesFound
            // 
            this._lstFilesFound.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._lstFilesFound.ContextMenuStrip = this._contextMenu;
            this._lstFilesFound.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lstFilesFound.FormattingEnabled = true;
            this._lstFilesFound.Location = new System.Drawing.Point(3, 3);
            this._lstFilesFound.Name = "_lstFilesFound";
            this._lstFilesFound.Size = new System.Drawing.Size(722, 273);
            this._lstFilesFound.TabIndex = 10;
            // 
            // _contextMenu
            // 
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ctxMenuOpenFile,
            this._openFileWith,
            this._openFolder,
            this.toolStripMenuItem2,
            this._deleteFile,
            this._renameFile,
            this._copyPathToClipboard,
            this._showDuplicates,
            this.toolStripMenuItem1,
            this._fileShowPath,
            this._fileShowDetails});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.Size = new System.Drawing.Size(219, 214);
            this._contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuContextMenuOpening);
            // 
            // _ctxMenuOpenFile
            // 
            this._ctxMenuOpenFile.Image = global::com.mivenia.xfilesort.Properties.Resources.Openfile;
            this._ctxMenuOpenFile.Name = "_ctxMenuOpenFile";
            this._ctxMenuOpenFile.Size = new System.Drawing.Size(218, 22);
            this._ctxMenuOpenFile.Text = "Öffnen";
            // 
            // _openFileWith
            // 
            this._openFileWith.Name = "_openFileWith";
            this._openFileWith.Size = new System.Drawing.Size(218, 22);
            this._openFileWith.Text = "Öffnen mit...";
            this._openFileWith.Click += new System.EventHandler(this.ctxMenuOpenFileWithClick);
            // 
            // _openFolder
            // 
            this._openFolder.Name = "_openFolder";
            this._openFolder.Size = new System.Drawing.Size(218, 22);
            this._openFolder.Text = "Ordner öffnen";
            this._openFolder.Click += new System.EventHandler(this.ctxMenuOpenFolderClick);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(215, 6);
            // 
            // _deleteFile
            // 
            this._deleteFile.Image = global::com.mivenia.xfilesort.Properties.Resources.DeleteDocument;
            this._deleteFile.Name = "_deleteFile";
            this._deleteFile.Size = new System.Drawing.Size(218, 22);
            this._deleteFile.Text = "Löschen";
            // 
            // _renameFile
            // 
            this._renameFile.Image = global::com.mivenia.xfilesort.Properties.Resources.Renamefile;
            this._renameFile.Name = "_renameFile";
            this._renameFile.Size = new System.Drawing.Size(218, 22);
            this._renameFile.Text = "Umbenennen";
            // 
            // _copyPathToClipboard
            // 
            this._copyPathToClipboard.Image = global::com.mivenia.xfilesort.Properties.Resources.Copy;
            this._copyPathToClipboard.Name = "_copyPathToClipboard";
            this._copyPathToClipboard.Size = new System.Drawing.Size(218, 22);
            this._copyPathToClipboard.Text = "Pfad in die Zwischenablage";
            // 
            // _showDuplicates
            // 
            this._showDuplicates.Image = global::com.mivenia.xfilesort.Properties.Resources.FindList;
            this._showDuplicates.Name = "_showDuplicates";
            this._showDuplicates.Size = new System.Drawing.Size(218, 22);
            this._showDuplicates.Text = "Duplikate anzeigen";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(215, 6);
            // 
            // _fileShowPath
            // 
            this._fileShowPath.Image = global::com.mivenia.xfilesort.Properties.Resources.List;
            this._fileShowPath.Name = "_fileShowPath";
            this._fileShowPath.Size = new System.Drawing.Size(218, 22);
            this._fileShowPath.Text = "Pfad anzeigen";
            // 
            // _fileShowDetails
            // 
            this._fileShowDetails.Image = global::com.mivenia.xfilesort.Properties.Resources.Table;
            this._fileShowDetails.Name = "_fileShowDetails";
            this._fileShowDetails.Size = new System.Drawing.Size(218, 22);
            this._fileShowDetails.Text = "Details anzeigen";
            // 
            // _lblQuellVerzeichnis
            // 
            this._lblQuellVerzeichnis.AutoSize = true;
            this._lblQuellVerzeichnis.Location = new System.Drawing.Point(39, 12);
            this._lblQuellVerzeichnis.Name = "_lblQuellVerzeichnis";
            this._lblQuellVerzeichnis.Size = new System.Drawing.Size(84, 13);
            this._lblQuellVerzeichnis.TabIndex = 11;
            this._lblQuellVerzeichnis.Text = "Quellverzeichnis";
            // 
            // _tabInfos
            // 
            this._tabInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tabInfos.Controls.Add(this.tabPageDetails);
            this._tabInfos.Controls.Add(this.tabPageFiles);
            this._tabInfos.Location = new System.Drawing.Point(8, 33);
            this._tabInfos.Name = "_tabInfos";
            this._tabInfos.SelectedIndex = 0;
            this._tabInfos.Size = new System.Drawing.Size(736, 306);
            this._tabInfos.TabIndex = 20;
            // 
            // tabPageDetails
            // 
            this.tabPageDetails.Controls.Add(this._grid);
            this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageDetails.Name = "tabPageDetails";
            this.tabPageDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDetails.Size = new System.Drawing.Size(728, 280);
            this.tabPageDetails.TabIndex = 1;
            this.tabPageDetails.Text = "Dateien";
            this.tabPageDetails.UseVisualStyleBackColor = true;
            // 
            // _grid
            // 
            this._grid.AllowUserToAddRows = false;
            this._grid.AllowUserToDeleteRows = false;
            this._grid.AutoGenerateColumns = false;
            this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fileNameDataGridViewTextBoxColumn,
            this.fileTypeDataGridViewTextBoxColumn,
            this.sizeBytesDataGridViewTextBoxColumn,
            this.ExifDate,
            this.lastChangedDataGridViewTextBoxColumn,
            this.widthDataGridViewTextBoxColumn,
            this.heightDataGridViewTextBoxColumn,
            this.durationDataGridViewTextBoxColumn,
            this.filePathDataGridViewTextBoxColumn});
            this._grid.DataSource = this.gridTOFileInformationBindingSource;
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._grid.Location = new System.Drawing.Point(3, 3);
            this._grid.Name = "_grid";
            this._grid.ReadOnly = true;
            this._grid.RowHeadersVisible = false;
            this._grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._grid.Size = new System.Drawing.Size(722, 274);
            this._grid.TabIndex = 5;
            // 
            // tabPageFiles
            // 
            this.tabPageFiles.Controls.Add(this._lstFilesFound);
            this.tabPageFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageFiles.Name = "tabPageFiles";
            this.tabPageFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFiles.Size = new System.Drawing.Size(728, 280);
            this.tabPageFiles.TabIndex = 0;
            this.tabPageFiles.Text = "Pfade";
            this.tabPageFiles.UseVisualStyleBackColor = true;
            // 
            // _openFileDialog
            // 
            this._openFileDialog.FileName = "openFileDialog1";
            // 
            // _lblSortedElementsCount
            // 
            this._lblSortedElementsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSortedElementsCount.Location = new System.Drawing.Point(693, 36);
            this._lblSortedElementsCount.Name = "_lblSortedElementsCount";
            this._lblSortedElementsCount.Size = new System.Drawing.Size(45, 13);
            this._lblSortedElementsCount.TabIndex = 26;
            this._lblSortedElementsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._lblSortedElementsCount.Visible = false;
            // 
            // _lblSortedElementsLabel
            // 
            this._lblSortedElementsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSortedElementsLabel.AutoSize = true;
            this._lblSortedElementsLabel.Location = new System.Drawing.Point(598, 36);
            this._lblSortedElementsLabel.Name = "_lblSortedElementsLabel";
            this._lblSortedElementsLabel.Size = new System.Drawing.Size(99, 13);
            this._lblSortedElementsLabel.TabIndex = 27;
            this._lblSortedElementsLabel.Text = "angezeigte Dateien";
            this._lblSortedElementsLabel.Visible = false;
            // 
            // _lblDragOutHint
            // 
            this._lblDragOutHint.AutoSize = true;
            this._lblDragOutHint.Location = new System.Drawing.Point(309, 37);
            this._lblDragOutHint.Name = "_lblDragOutHint";
            this._lblDragOutHint.Size = new System.Drawing.Size(97, 13);
            this._lblDragOutHint.TabIndex = 28;
            this._lblDragOutHint.Text = "Drag Out mit CTRL";
            this._lblDragOutHint.Visible = false;
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStateOK,
            this.tsStateWarning,
            this.tsStateError,
            this._tsLabelDateien,
            this._lblCountFiles,
            this.toolStripStatusLabel5,
            this._tsRestZeit,
            this._lblRemainingTime,
            this._tsDateienPerSek,
            this._lblFilesPerSec,
            this._tsEnde,
            this._lblEnde,
            this._progressBar,
            this._btnCancel,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel4,
            this._btnEditMessages,
            this.toolStripStatusLabel3,
            this.tsDiagnoseError,
            this.tsDiagnoseWarning,
            this.tsDiagnose,
            this.tsSpace,
            this._btnSettings});
            this._statusStrip.Location = new System.Drawing.Point(0, 342);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.ShowItemToolTips = true;
            this._statusStrip.Size = new System.Drawing.Size(756, 22);
            this._statusStrip.TabIndex = 29;
            this._statusStrip.Text = "statusStrip1";
            // 
            // tsStateOK
            // 
            this.tsStateOK.Image = global::com.mivenia.xfilesort.Properties.Resources.Ampelgruen;
            this.tsStateOK.Name = "tsStateOK";
            this.tsStateOK.Size = new System.Drawing.Size(16, 17);
            this.tsStateOK.ToolTipText = "Keine Warnungen";
            this.tsStateOK.Click += new System.EventHandler(this.tsStateOKClick);
            // 
            // tsStateWarning
            // 
            this.tsStateWarning.Image = global::com.mivenia.xfilesort.Properties.Resources.Ampelgelb;
            this.tsStateWarning.Name = "tsStateWarning";
            this.tsStateWarning.Size = new System.Drawing.Size(16, 17);
            this.tsStateWarning.ToolTipText = "Es gibt Warnungen";
            this.tsStateWarning.Click += new System.EventHandler(this.tsStateWarningClick);
            // 
            // tsStateError
            // 
            this.tsStateError.Image = global::com.mivenia.xfilesort.Properties.Resources.Ampelrot;
            this.tsStateError.Name = "tsStateError";
            this.tsStateError.Size = new System.Drawing.Size(16, 17);
            this.tsStateError.ToolTipText = "Es gibt Fehler";
            this.tsStateError.Click += new System.EventHandler(this.tsStateErrorClick);
            // 
            // _tsLabelDateien
            // 
            this._tsLabelDateien.Name = "_tsLabelDateien";
            this._tsLabelDateien.Size = new System.Drawing.Size(47, 17);
            this._tsLabelDateien.Text = "Dateien";
            this._tsLabelDateien.Visible = false;
            // 
            // _lblCountFiles
            // 
            this._lblCountFiles.Name = "_lblCountFiles";
            this._lblCountFiles.Size = new System.Drawing.Size(10, 17);
            this._lblCountFiles.Text = " ";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel5.Text = " ";
            // 
            // _tsRestZeit
            // 
            this._tsRestZeit.Name = "_tsRestZeit";
            this._tsRestZeit.Size = new System.Drawing.Size(47, 17);
            this._tsRestZeit.Text = "Restzeit";
            this._tsRestZeit.Visible = false;
            // 
            // _lblRemainingTime
            // 
            this._lblRemainingTime.Name = "_lblRemainingTime";
            this._lblRemainingTime.Size = new System.Drawing.Size(10, 17);
            this._lblRemainingTime.Text = " ";
            // 
            // _tsDateienPerSek
            // 
            this._tsDateienPerSek.Name = "_tsDateienPerSek";
            this._tsDateienPerSek.Size = new System.Drawing.Size(57, 17);
            this._tsDateienPerSek.Text = "Dateien/s";
            this._tsDateienPerSek.Visible = false;
            // 
            // _lblFilesPerSec
            // 
            this._lblFilesPerSec.Name = "_lblFilesPerSec";
            this._lblFilesPerSec.Size = new System.Drawing.Size(10, 17);
            this._lblFilesPerSec.Text = " ";
            // 
            // _tsEnde
            // 
            this._tsEnde.Name = "_tsEnde";
            this._tsEnde.Size = new System.Drawing.Size(33, 17);
            this._tsEnde.Text = "Ende";
            this._tsEnde.Visible = false;
            // 
            // _lblEnde
            // 
            this._lblEnde.Name = "_lblEnde";
            this._lblEnde.Size = new System.Drawing.Size(10, 17);
            this._lblEnde.Text = " ";
            // 
            // _progressBar
            // 
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(200, 16);
            this._progressBar.Visible = false;
            // 
            // _btnCancel
            // 
            this._btnCancel.Image = global::com.mivenia.xfilesort.Properties.Resources.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(16, 17);
            this._btnCancel.ToolTipText = "Verarbeitung abbrechen";
            this._btnCancel.Visible = false;
            this._btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(543, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(13, 17);
            this.toolStripStatusLabel4.Text = "  ";
            // 
            // _btnEditMessages
            // 
            this._btnEditMessages.Image = global::com.mivenia.xfilesort.Properties.Resources.Messages;
            this._btnEditMessages.Name = "_btnEditMessages";
            this._btnEditMessages.Size = new System.Drawing.Size(16, 17);
            this._btnEditMessages.ToolTipText = "Ausgeblendete Meldungen konfigurieren";
            this._btnEditMessages.Visible = false;
            this._btnEditMessages.Click += new System.EventHandler(this.BtnEditMessagesClick);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(13, 17);
            this.toolStripStatusLabel3.Text = "  ";
            // 
            // tsDiagnoseError
            // 
            this.tsDiagnoseError.Image = global::com.mivenia.xfilesort.Properties.Resources.Error;
            this.tsDiagnoseError.Name = "tsDiagnoseError";
            this.tsDiagnoseError.Size = new System.Drawing.Size(16, 17);
            this.tsDiagnoseError.ToolTipText = "Die Diagnosedatei ist zu groß";
            this.tsDiagnoseError.Click += new System.EventHandler(this.tsDiagnoseErrorClick);
            // 
            // tsDiagnoseWarning
            // 
            this.tsDiagnoseWarning.Image = global::com.mivenia.xfilesort.Properties.Resources.Warning;
            this.tsDiagnoseWarning.Name = "tsDiagnoseWarning";
            this.tsDiagnoseWarning.Size = new System.Drawing.Size(16, 17);
            this.tsDiagnoseWarning.ToolTipText = "Die Diagnosedatei ist zu groß";
            this.tsDiagnoseWarning.Click += new System.EventHandler(this.tsDiagnoseWarningClick);
            // 
            // tsDiagnose
            // 
            this.tsDiagnose.Image = global::com.mivenia.xfilesort.Properties.Resources.Diagnose1;
            this.tsDiagnose.Name = "tsDiagnose";
            this.tsDiagnose.Size = new System.Drawing.Size(16, 17);
            this.tsDiagnose.ToolTipText = "Der Programmlauf wird protokolliert";
            this.tsDiagnose.Click += new System.EventHandler(this.tsDiagnoseClick);
            // 
            // tsSpace
            // 
            this.tsSpace.Name = "tsSpace";
            this.tsSpace.Size = new System.Drawing.Size(10, 17);
            this.tsSpace.Text = " ";
            // 
            // _btnSettings
            // 
            this._btnSettings.Image = global::com.mivenia.xfilesort.Properties.Resources.Tools;
            this._btnSettings.Name = "_btnSettings";
            this._btnSettings.Size = new System.Drawing.Size(16, 17);
            this._btnSettings.ToolTipText = "Einstellungen anpassen";
            this._btnSettings.Click += new System.EventHandler(this.BtnSettingsClick);
            // 
            // _btnCleanupEmptySubfolders
            // 
            this._btnCleanupEmptySubfolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCleanupEmptySubfolders.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCleanupEmptySubfolders.Enabled = false;
            this._btnCleanupEmptySubfolders.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnCleanupEmptySubfolders.FlatAppearance.BorderSize = 0;
            this._btnCleanupEmptySubfolders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCleanupEmptySubfolders.Image = global::com.mivenia.xfilesort.Properties.Resources.Delete_List;
            this._btnCleanupEmptySubfolders.Location = new System.Drawing.Point(596, 9);
            this._btnCleanupEmptySubfolders.Name = "_btnCleanupEmptySubfolders";
            this._btnCleanupEmptySubfolders.Size = new System.Drawing.Size(18, 18);
            this._btnCleanupEmptySubfolders.TabIndex = 32;
            this._btnCleanupEmptySubfolders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCleanupEmptySubfolders.UseVisualStyleBackColor = true;
            this._btnCleanupEmptySubfolders.Click += new System.EventHandler(this.BtnCleanupEmptySubfoldersClick);
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnHelp.FlatAppearance.BorderSize = 0;
            this._btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnHelp.Image = global::com.mivenia.xfilesort.Properties.Resources.Help;
            this._btnHelp.Location = new System.Drawing.Point(720, 9);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(18, 18);
            this._btnHelp.TabIndex = 31;
            this._btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnHelp.UseVisualStyleBackColor = true;
            this._btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // _btnRereadFolder
            // 
            this._btnRereadFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnRereadFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnRereadFolder.Enabled = false;
            this._btnRereadFolder.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnRereadFolder.FlatAppearance.BorderSize = 0;
            this._btnRereadFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnRereadFolder.Image = global::com.mivenia.xfilesort.Properties.Resources.Refresh;
            this._btnRereadFolder.Location = new System.Drawing.Point(620, 9);
            this._btnRereadFolder.Name = "_btnRereadFolder";
            this._btnRereadFolder.Size = new System.Drawing.Size(18, 18);
            this._btnRereadFolder.TabIndex = 30;
            this._btnRereadFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnRereadFolder.UseVisualStyleBackColor = true;
            this._btnRereadFolder.Click += new System.EventHandler(this.BtnRereadFolderClick);
            // 
            // _btnFilter
            // 
            this._btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnFilter.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnFilter.FlatAppearance.BorderSize = 0;
            this._btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnFilter.Image = global::com.mivenia.xfilesort.Properties.Resources.Filter;
            this._btnFilter.Location = new System.Drawing.Point(645, 9);
            this._btnFilter.Name = "_btnFilter";
            this._btnFilter.Size = new System.Drawing.Size(18, 18);
            this._btnFilter.TabIndex = 25;
            this._btnFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnFilter.UseVisualStyleBackColor = true;
            this._btnFilter.Visible = false;
            this._btnFilter.Click += new System.EventHandler(this.BtnFilterClick);
            // 
            // _btnShowDuplicates
            // 
            this._btnShowDuplicates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnShowDuplicates.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnShowDuplicates.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnShowDuplicates.FlatAppearance.BorderSize = 0;
            this._btnShowDuplicates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnShowDuplicates.Image = global::com.mivenia.xfilesort.Properties.Resources.Duplicates;
            this._btnShowDuplicates.Location = new System.Drawing.Point(670, 9);
            this._btnShowDuplicates.Name = "_btnShowDuplicates";
            this._btnShowDuplicates.Size = new System.Drawing.Size(18, 18);
            this._btnShowDuplicates.TabIndex = 23;
            this._btnShowDuplicates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnShowDuplicates.UseVisualStyleBackColor = true;
            this._btnShowDuplicates.Click += new System.EventHandler(this.BtnShowDuplicatesClick);
            // 
            // _btnProcessFiles
            // 
            this._btnProcessFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnProcessFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnProcessFiles.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnProcessFiles.FlatAppearance.BorderSize = 0;
            this._btnProcessFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnProcessFiles.Image = global::com.mivenia.xfilesort.Properties.Resources.Export;
            this._btnProcessFiles.Location = new System.Drawing.Point(695, 9);
            this._btnProcessFiles.Name = "_btnProcessFiles";
            this._btnProcessFiles.Size = new System.Drawing.Size(18, 18);
            this._btnProcessFiles.TabIndex = 22;
            this._btnProcessFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnProcessFiles.UseVisualStyleBackColor = true;
            this._btnProcessFiles.Click += new System.EventHandler(this.BtnBackupClick);
            // 
            // _btnSelectRootFolder
            // 
            this._btnSelectRootFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnSelectRootFolder.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnSelectRootFolder.FlatAppearance.BorderSize = 0;
            this._btnSelectRootFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnSelectRootFolder.Image = global::com.mivenia.xfilesort.Properties.Resources.Openfile;
            this._btnSelectRootFolder.Location = new System.Drawing.Point(12, 8);
            this._btnSelectRootFolder.Name = "_btnSelectRootFolder";
            this._btnSelectRootFolder.Size = new System.Drawing.Size(18, 18);
            this._btnSelectRootFolder.TabIndex = 0;
            this._btnSelectRootFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnSelectRootFolder.UseVisualStyleBackColor = true;
            this._btnSelectRootFolder.Click += new System.EventHandler(this.BtnSelectRootFolderClicked);
            // 
            // gridTOFileInformationBindingSource
            // 
            this.gridTOFileInformationBindingSource.DataSource = typeof(com.mivenia.xfilesort.GridTOFileInformation);
            // 
            // fileNameDataGridViewTextBoxColumn
            // 
            this.fileNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fileNameDataGridViewTextBoxColumn.DataPropertyName = "FileName";
            this.fileNameDataGridViewTextBoxColumn.HeaderText = "Dateiname";
            this.fileNameDataGridViewTextBoxColumn.Name = "fileNameDataGridViewTextBoxColumn";
            this.fileNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // fileTypeDataGridViewTextBoxColumn
            // 
            this.fileTypeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.fileTypeDataGridViewTextBoxColumn.DataPropertyName = "FileType";
            this.fileTypeDataGridViewTextBoxColumn.HeaderText = "Typ";
            this.fileTypeDataGridViewTextBoxColumn.Name = "fileTypeDataGridViewTextBoxColumn";
            this.fileTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.fileTypeDataGridViewTextBoxColumn.Width = 50;
            // 
            // sizeBytesDataGridViewTextBoxColumn
            // 
            this.sizeBytesDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sizeBytesDataGridViewTextBoxColumn.DataPropertyName = "SizeBytes";
            this.sizeBytesDataGridViewTextBoxColumn.HeaderText = "Dateigröße";
            this.sizeBytesDataGridViewTextBoxColumn.Name = "sizeBytesDataGridViewTextBoxColumn";
            this.sizeBytesDataGridViewTextBoxColumn.ReadOnly = true;
            this.sizeBytesDataGridViewTextBoxColumn.Width = 84;
            // 
            // ExifDate
            // 
            this.ExifDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ExifDate.DataPropertyName = "ExifDate";
            this.ExifDate.HeaderText = "Exif Datum";
            this.ExifDate.MinimumWidth = 112;
            this.ExifDate.Name = "ExifDate";
            this.ExifDate.ReadOnly = true;
            this.ExifDate.Width = 112;
            // 
            // lastChangedDataGridViewTextBoxColumn
            // 
            this.lastChangedDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.lastChangedDataGridViewTextBoxColumn.DataPropertyName = "LastChanged";
            this.lastChangedDataGridViewTextBoxColumn.HeaderText = "Änderungsdatum";
            this.lastChangedDataGridViewTextBoxColumn.Name = "lastChangedDataGridViewTextBoxColumn";
            this.lastChangedDataGridViewTextBoxColumn.ReadOnly = true;
            this.lastChangedDataGridViewTextBoxColumn.Width = 112;
            // 
            // widthDataGridViewTextBoxColumn
            // 
            this.widthDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.widthDataGridViewTextBoxColumn.DataPropertyName = "Width";
            this.widthDataGridViewTextBoxColumn.HeaderText = "Breite";
            this.widthDataGridViewTextBoxColumn.Name = "widthDataGridViewTextBoxColumn";
            this.widthDataGridViewTextBoxColumn.ReadOnly = true;
            this.widthDataGridViewTextBoxColumn.Width = 59;
            // 
            // heightDataGridViewTextBoxColumn
            // 
            this.heightDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.heightDataGridViewTextBoxColumn.DataPropertyName = "Height";
            this.heightDataGridViewTextBoxColumn.HeaderText = "Höhe";
            this.heightDataGridViewTextBoxColumn.Name = "heightDataGridViewTextBoxColumn";
            this.heightDataGridViewTextBoxColumn.ReadOnly = true;
            this.heightDataGridViewTextBoxColumn.Width = 58;
            // 
            // durationDataGridViewTextBoxColumn
            // 
            this.durationDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.durationDataGridViewTextBoxColumn.DataPropertyName = "Duration";
            this.durationDataGridViewTextBoxColumn.HeaderText = "Dauer";
            this.durationDataGridViewTextBoxColumn.Name = "durationDataGridViewTextBoxColumn";
            this.durationDataGridViewTextBoxColumn.ReadOnly = true;
            this.durationDataGridViewTextBoxColumn.Width = 61;
            // 
            // filePathDataGridViewTextBoxColumn
            // 
            this.filePathDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.filePathDataGridViewTextBoxColumn.DataPropertyName = "FilePath";
            this.filePathDataGridViewTextBoxColumn.HeaderText = "Pfad";
            this.filePathDataGridViewTextBoxColumn.Name = "filePathDataGridViewTextBoxColumn";
            this.filePathDataGridViewTextBoxColumn.ReadOnly = true;
            this.filePathDataGridViewTextBoxColumn.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 364);
            this.Controls.Add(this._btnCleanupEmptySubfolders);
            this.Controls.Add(this._btnHelp);
            this.Controls.Add(this._statusStrip);
            this.Controls.Add(this._btnRereadFolder);
            this.Controls.Add(this._lblDragOutHint);
            this.Controls.Add(this._lblSortedElementsLabel);
            this.Controls.Add(this._lblSortedElementsCount);
            this.Controls.Add(this._btnFilter);
            this.Controls.Add(this._btnShowDuplicates);
            this.Controls.Add(this._tabInfos);
            this.Controls.Add(this._btnProcessFiles);
            this.Controls.Add(this._lblQuellVerzeichnis);
            this.Controls.Add(this._txtRootFolder);
            this.Controls.Add(this._btnSelectRootFolder);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(772, 349);
            this.Name = "MainForm";
            this.Text = "mivenia Filemanager";
            this._contextMenu.ResumeLayout(false);
            this._tabInfos.ResumeLayout(false);
            this.tabPageDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.tabPageFiles.ResumeLayout(false);
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTOFileInformationBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer container; the context menu and the binding source are created with it, so
        /// Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private FramelessImageButton _btnSelectRootFolder;
		private TextBox _txtRootFolder;
		private ListBox _lstFilesFound;
		private Label _lblQuellVerzeichnis;
		private TabControl _tabInfos;
		private TabPage tabPageFiles;
		private TabPage tabPageDetails;
		private DataGridView _grid;
		private FramelessImageButton _btnProcessFiles;
	    /// <summary>
	    /// Bound to the grid in the designer with GridTOFileInformation as item type; at runtime
	    /// the grid's DataSource is replaced by sortable lists of that type, which is why the
	    /// columns refer to its property names.
	    /// </summary>
	    private BindingSource gridTOFileInformationBindingSource;
        private FramelessImageButton _btnShowDuplicates;

        private FramelessImageButton _btnFilter;
        /// <summary>
        /// One menu serves both views: the path list shows it through its ContextMenuStrip
        /// property, the grid through ShowContextMenuOnGrid. _fiInContext and _contextOnGrid tell
        /// the handlers which file and which view it was opened for.
        /// </summary>
        private ContextMenuStrip _contextMenu;
        private ToolStripMenuItem _ctxMenuOpenFile;
        private ToolStripMenuItem _openFileWith;
        private ToolStripMenuItem _deleteFile;
        private ToolStripMenuItem _fileShowPath;
        private OpenFileDialog _openFileDialog;
        private Label _lblSortedElementsCount;
        private Label _lblSortedElementsLabel;
        private ToolStripMenuItem _fileShowDetails;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem _openFolder;
        private ToolStripMenuItem _showDuplicates;
	    private Label _lblDragOutHint;
	    private StatusStrip _statusStrip;
        private ToolStripStatusLabel _tsLabelDateien;
        private ToolStripStatusLabel _lblCountFiles;
        private ToolStripProgressBar _progressBar;
        /// <summary>
        /// A status label that acts as the cancel button for both workers; it is visible only while
        /// a pass runs.
        /// </summary>
        private ToolStripStatusLabel _btnCancel;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel _btnEditMessages;
        private ToolStripStatusLabel _btnSettings;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel _tsRestZeit;
        private ToolStripStatusLabel _lblRemainingTime;
        private ToolStripStatusLabel _tsDateienPerSek;
        private ToolStripStatusLabel _lblFilesPerSec;
        private ToolStripStatusLabel _tsEnde;
        private ToolStripStatusLabel _lblEnde;
        private FramelessImageButton _btnRereadFolder;
        private ToolStripStatusLabel tsStateOK;
        private ToolStripStatusLabel tsStateWarning;
        private ToolStripStatusLabel tsStateError;
        private ToolStripStatusLabel tsDiagnoseError;
        private ToolStripStatusLabel tsDiagnoseWarning;
        private ToolStripStatusLabel tsDiagnose;
        private ToolStripStatusLabel tsSpace;
        private FramelessImageButton _btnHelp;
	    private ToolStripMenuItem _renameFile;
        private ToolStripMenuItem _copyPathToClipboard;
        private FramelessImageButton _btnCleanupEmptySubfolders;
        private DataGridViewTextBoxColumn fileNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn fileTypeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn sizeBytesDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ExifDate;
        private DataGridViewTextBoxColumn lastChangedDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn widthDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn heightDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn durationDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn filePathDataGridViewTextBoxColumn;

        /// <summary>
        /// Initialisiert die MainForm neu.
        /// </summary>
        public MainForm() : this(String.Empty, String.Empty){
		}

        /// <summary>
        /// Starts with a source folder and leaves the stored backup folder as it is.
        /// </summary>
        public MainForm(string source) : this(source, String.Empty){
        }

        /// <summary>
        /// A source or destination folder that is given but missing is stored as an empty string;
        /// one that is not given keeps the saved setting.
        /// </summary>
        public MainForm(string source, string dest){
            // InitializeComponent must run first, because UpdateCtxEvents and the grid setup below
            // use the controls it creates.
            using (LogManager.GetTracer(Logger)) {
                InitializeComponent();
                UpdateCtxEvents();

                Logger.Info("Starte mit Quellverzeichnis: '" + source + "'");

                // Only the setting is written here; OnLoad, which runs later, copies it into the
                // text box, so a path passed on the command line reaches the UI that way.
                if (!String.IsNullOrEmpty(source) && Directory.Exists(source)){
                    PropertiesRootPath = source;
                }else if (!String.IsNullOrEmpty(source)){
                    PropertiesRootPath = String.Empty;
                }

                Logger.Info("Starte mit Backupverzeichnis: '" + dest + "'");

                if (!String.IsNullOrEmpty(dest) && Directory.Exists(dest)){
                    PropertiesBackupPath = dest;
                }else if (!String.IsNullOrEmpty(dest)){
                    PropertiesBackupPath = String.Empty;
                }

                // Starts in simple analysis mode; CheckFile sets this flag again for every file
                // from the no-date settings, and BtnShowDuplicatesClick reads it to decide whether
                // to report files without a date.
                ExifAnalyzer.SimpleAnalysis = true;

                // The status-bar icons follow the logging state through these two handlers.
                LogManager.TraceEnabledChanged += LogManagerTraceEnabledChanged;
                LogManager.HealthChanged += LogManagerOnHealthChanged;

                GridFormatter.ApplyDefaultGridStyle(_grid);

                // Multiple selection is what lets drag-out and the delete menu item act on several
                // rows at once.
                _grid.MultiSelect = true;
                _grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;

                // Load runs before Shown, so the stored root folder is already in the text box
                // when OnShown offers a scan.
                Load += OnLoad;
                Closing += OnClosing;
                Shown += OnShown;
                KeyDown += OnKeyDown;

                _formToolTip.ShowAlways = true;

                _delayedThreadFinishedTimer.Tick += DelayedThreadFinished;
                _delayedThreadFinishedTimer.Interval = 2000;

                _workerThreadFind.WorkerSupportsCancellation = true;
                _workerThreadFind.WorkerReportsProgress = true;

                // Each handler is removed before it is added, so no handler is ever attached twice
                // to the same event.
                _workerThreadFind.RunWorkerCompleted -= WorkerThreadCompleted;
                _workerThreadFind.RunWorkerCompleted += WorkerThreadCompleted;

                _workerThreadFind.DoWork -= workerThreadFindWork;
                _workerThreadFind.DoWork += workerThreadFindWork;

                // Both workers share one progress handler, so each pass must set _countProcessed,
                // reset _currentFileIndex and restart the stopwatch before it reports.
                _workerThreadFind.ProgressChanged -= WorkerThreadProgressChanged;
                _workerThreadFind.ProgressChanged += WorkerThreadProgressChanged;

                _workerThreadManageFiles.WorkerSupportsCancellation = true;
                _workerThreadManageFiles.WorkerReportsProgress = true;

                _workerThreadManageFiles.DoWork -= WorkerThreadManageFilesWork;
                _workerThreadManageFiles.DoWork += WorkerThreadManageFilesWork;

                _workerThreadManageFiles.RunWorkerCompleted -= ManageFilesWorkerThreadCompleted;
                _workerThreadManageFiles.RunWorkerCompleted += ManageFilesWorkerThreadCompleted;

                _workerThreadManageFiles.ProgressChanged -= WorkerThreadProgressChanged;
                _workerThreadManageFiles.ProgressChanged += WorkerThreadProgressChanged;

            }
        }
        /// <summary>
        /// Shows at most one diagnose icon: error over warning over plain tracing, and none while
        /// tracing is off. Example: tracing on with only a warning flag set shows tsDiagnoseWarning
        /// alone.
        /// </summary>
        private void LogManagerTraceEnabledChanged(bool isTraceEnabled, bool isTraceWarning, bool isTraceError) {
            using (LogManager.GetTracer(Logger)) {

                tsDiagnoseError.Visible    = false;
                tsDiagnoseWarning.Visible  = false;
                tsDiagnose.Visible         = false;

                if (isTraceEnabled) {
                    if (isTraceError) {
                        tsDiagnoseError.Visible = true;
                    } else if (isTraceWarning) {
                        tsDiagnoseWarning.Visible = true;
                    } else {
                        tsDiagnose.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// The three conditions split every case, so exactly one traffic-light icon is visible: 0
        /// warnings and 0 errors give green, 3 warnings and 0 errors give yellow, any error gives
        /// red whatever the warnings. Each tooltip is set even while its icon is hidden.
        /// </summary>
        private void LogManagerOnHealthChanged(int countInformations, int countWarnings, int countErrors) {
            tsStateOK.Visible      = countWarnings == 0 && countErrors == 0;
            tsStateOK.ToolTipText  = countInformations + " Infos, keine Warnungen, keine Fehler";

            tsStateWarning.Visible      = countErrors == 0  && countWarnings > 0;
            tsStateWarning.ToolTipText  = countInformations + " Infos, " + countWarnings + " Warnungen, keine Fehler";

            tsStateError.Visible        = countErrors > 0;
            tsStateError.ToolTipText    = countInformations + " Infos, " + countWarnings + " Warnungen, " + countErrors + " Fehler";
        }

        /// <summary>
        /// Runs after OnLoad has put the stored root folder into the text box. An existing folder
        /// becomes FileInformation.RootPath and a scan is offered; a folder that no longer exists
        /// is blanked, which leads into the setup prompts below.
        /// </summary>
        private void OnShown(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (!String.IsNullOrEmpty(_txtRootFolder.Text)){
                    if (Directory.Exists(_txtRootFolder.Text)){
                        FileInformation.RootPath = _txtRootFolder.Text;
                        if (XMessageBox.Show("Start Scan der Dateien im konfigurierten Quellverzeichnis" + Environment.NewLine + 
                             @"Quellverzeichnis: "   + _txtRootFolder.Text    + Environment.NewLine +
                             Environment.NewLine +
                             "Möchten Sie die Datein im konfigurierten Ordner analysieren?",
                             "Dateien analysieren",
                             MessageBoxButtons.YesNoCancel, 
                             MessageBoxIcon.Question, true, "beldaRix.htm#Funktionen") == DialogResult.Yes) { 
                            ReadIncludeFolder();
                        }
                    }else{
                        _txtRootFolder.Text = String.Empty;
                    }
                }

                // Reached on a first start and when the stored folder has vanished. Both prompts
                // are shown in turn; the second comes whatever was answered to the first.
                if (String.IsNullOrEmpty(_txtRootFolder.Text)) {
                    if (XMessageBox.Show("Zu Beginn müssen die Einstellungen angepasst werden. " + Environment.NewLine + Environment.NewLine + 
                         "Möchten Sie jetzt die Einstellungen prüfen und anpassen?",
                         "Einstellungen anpassen",
                         MessageBoxButtons.YesNoCancel,
                         MessageBoxIcon.Question, true, "beldaRix.htm#Funktionen") == DialogResult.Yes) {
                        EditSettings();        
                    }

                    if (XMessageBox.Show("Zur Analyse muss ein Quellverzeichnis angegeben werden. " + Environment.NewLine + Environment.NewLine +
                         "Möchten Sie jetzt ein Verzeichnis auswählen?",
                         "Startverzeichnis auswählen",
                         MessageBoxButtons.YesNoCancel,
                         MessageBoxIcon.Question, true, "beldaRix.htm#Funktionen") == DialogResult.Yes) {
                        SelectSourceFolderAndStartScan();
                    }
                   
                }
            }
        }
        
        /// <summary>
        /// Only a No answer cancels, for any close the user starts. On yes the suppressed-message
        /// list is written, with the file's attributes reset to Normal first so a read-only file
        /// does not block the write; a failure is reported with a plain MessageBox and the form
        /// still closes.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e) {
            if (XMessageBox.Show(this, "Möchten Sie mivenia Filemanager beenden?", "mivenia Filemanager beenden?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, true, "hauptmas.htm#Meldungen") == DialogResult.No) {
                Logger.Info("User selects not to close.");
                e.Cancel = true;
            } else {
                Logger.Info("User selects to close.");

                string fileName = "";
                try {
                    fileName = Io.GetFileNameInXfileSorterDocuments(FileNameSuppressedMessages);

                    if (File.Exists(fileName)) {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }

                    XMessageBox.StoreSuppressedMessages(fileName);
                }catch (Exception ex) {
                    MessageBox.Show("Die Einstellungen der ausgeblendeten Meldungen konnten nicht gespeichert werden." + Environment.NewLine + 
                                    "Beim Schreibzugriff auf die Datei " + fileName + Environment.NewLine +
                                    "kam es zu folgendem Fehler:" + Environment.NewLine +
                                    ex.Message + Environment.NewLine + Environment.NewLine +
                                    "Bitte stellen Sie den Zugriff auf diese Datei sicher und versuchen es erneut.", 
                                    "Konfigurierbare Meldungen", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);                    
                }
            }        
        }

        /// <summary>
        /// Raised whenever the number of suppressed messages changes; the tooltips are rebuilt
        /// along with the button's visibility.
        /// </summary>
        private void XMessageBoxCountChanged(int count) {
            using (LogManager.GetTracer(Logger)) {
                _countSuppressedMessages = count;
                _btnEditMessages.Visible = _countSuppressedMessages != 0;
                UpdateTooltips();
            }
        }

        /// <summary>
        /// Subscribes to XMessageBox.CountChanged before loading the stored suppressions, so a
        /// count change raised by the load already reaches the status-bar button.
        /// </summary>
        private void OnLoad(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                XMessageBox.CountChanged += XMessageBoxCountChanged;
                XMessageBox.LoadSuppressedMessages(Io.GetFileNameInXfileSorterDocuments(FileNameSuppressedMessages));

                // Mouse handlers are attached here rather than in the designer: GridMouseDown
                // handles drag-out, the two MouseUp handlers set the context-menu target, the
                // double-clicks switch between the views.
                _lstFilesFound.MouseUp += LstFilesFoundMouseUp;
                _grid.MouseUp += GridDetailsMouseUp;
                _grid.MouseDown += GridMouseDown;
                _grid.DoubleClick += GridDoubleClick; 
                _lstFilesFound.DoubleClick += LstFilesFoundDoubleClick;

                _contextMenu.Opened += ctxMenuOpened;

                GridFormatter.BusinessObjectOperationExcuted += GridFormatterBusinessObjectOperationExecuted;
                // Sort methods are keyed by the property names the grid columns bind to; the
                // ExifDate column has none registered here.
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "FileName", GridFormatter.CustomSortMethod.String);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "FileType", GridFormatter.CustomSortMethod.String);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "SizeBytes", GridFormatter.CustomSortMethod.Natural);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "LastChanged", GridFormatter.CustomSortMethod.Date);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "Width", GridFormatter.CustomSortMethod.Natural);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "Height", GridFormatter.CustomSortMethod.Natural);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "Duration", GridFormatter.CustomSortMethod.Natural);
                GridFormatter.RegisterSortMethod(typeof(SortableBindingList<GridTOFileInformation>), "FilePath", GridFormatter.CustomSortMethod.String);

                // The getter reads the stored level and the setter saves it back and applies it to
                // the logger, so this line activates the configured level at start-up.
                PropertiesDiagnoseLevel = PropertiesDiagnoseLevel;


                // Clears all four log levels when the setting asks for a fresh start; the info
                // line is written after the clearing, so it survives.
                if (PropertiesDeleteLogfilesAtStart) {
                    LogManager.ClearDebug();
                    LogManager.ClearInfo();
                    LogManager.ClearWarning();
                    LogManager.ClearError();
                    Logger.Info("Protokolle gelöscht.");
                }

                // The setting is a comma-separated list passed on item by item without trimming,
                // so 'C:\a, C:\b' registers ' C:\b' with a leading space, and an empty setting
                // registers one empty entry.
                string[] excluded = PropertiesExcludedPaths.Split(',');
                foreach (string s in excluded) {
                    FileInformation.Exclude(s);
                    Logger.Info("Auszuschließendes Verzeichnis festgelegt: " + s);
                }

                // Setting the text raises TextChanged, which updates the refresh and cleanup
                // buttons.
                _txtRootFolder.Text = PropertiesRootPath;

                EnableExport();
                UpdateTooltips();
            }
        }

        /// <summary>
        /// KeyPreview is on, so F1 reaches the form even when a child control has the focus.
        /// </summary>
        private static void OnKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F1)
                ShowOnlineHelp("beldaRix.htm");
        }

        #region Drag N Drop out of Grid
        /// <summary>
        /// Setzt das Drag out, d.h. Öffnen der jeweiligen Datei außerhalb des Grid.
        /// </summary>
        /// <param name="sender">Grid.</param>
        /// <param name="e">MauseArgs.</param>
        private void GridMouseDown(object sender, MouseEventArgs e) {
            // Ctrl with a left click on a data row starts a copy drag of every selected row's
            // path, not only of the row under the cursor; the clicked row only has to be bound.
            // Without Ctrl the grid keeps its normal selection behaviour.
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                
                if (e.Button == MouseButtons.Left && ModifierKeys==Keys.Control) {
                    DataGridView.HitTestInfo hit = _grid.HitTest(e.X, e.Y);
                    if (hit.RowIndex >= 0) {
                        var gti = (GridTOFileInformation) _grid.Rows[hit.RowIndex].DataBoundItem;
                        if (gti != null) {
                            GridTOFileInformation[] selected = SelectedDisplays().ToArray();
                            string[] files = selected.Select(f => f.FilePath).ToArray();
                            var data = new DataObject(DataFormats.FileDrop, files);
                            _grid.DoDragDrop(data, DragDropEffects.Copy);
                        }
                    }
                }
            }
        }

        #endregion

        #region ListBox Maus-Events

        /// <summary>
        /// Handles any mouse button on the path list. The selected path is looked up among the grid
        /// rows, so a path hidden by the current filter yields no context file; with nothing
        /// selected the method returns and the previous context stays.
        /// </summary>
        private void LstFilesFoundMouseUp(object sender, MouseEventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {

                if (_lstFilesFound.SelectedItem == null) {
                    return;
                }

                _fiInContext = null;
                _contextOnGrid = false;

                object selected = _lstFilesFound.SelectedItem;
                string filepath = selected.ToString();

                FileInformation fi = GetFiForPath(filepath);
                if (fi != null) {
                    _fiInContext = fi;
                }
            
            }
        }

        #endregion

        #region Grid Maus-Events

        private void GridDetailsMouseUp(object sender, MouseEventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                ShowContextMenuOnGrid(e, _grid, _contextMenu);
            }
        }

        /// <summary>
        /// Any mouse-up on the grid clears _fiInContext first, so a left click also drops the
        /// previous target. For a right click on a bound row it records that row's file, enables
        /// every item, then disables 'Details anzeigen', since that view is already shown, and
        /// enables 'Öffnen' only when the shell reports an application linked to the file.
        /// </summary>
        private void ShowContextMenuOnGrid(MouseEventArgs e, DataGridView dataGridView, ToolStripDropDown menuStrip) {
            using (LogManager.GetTracer(Logger)) {
                _fiInContext = null;

                if (e.Button != MouseButtons.Right || dataGridView == null) return;

                var p = new Point(e.X, e.Y);
                int rowIndex = dataGridView.HitTest(e.X, e.Y).RowIndex;
                // HitTest returns -1 outside the rows, for example on a header or empty space,
                // which ends here without a menu.
                if (rowIndex < 0 || rowIndex >= dataGridView.Rows.Count) return;

                var      row = dataGridView.Rows[rowIndex];
                var gtoFile = (row.DataBoundItem as GridTOFileInformation);

                if (gtoFile==null) return;
                _fiInContext = gtoFile.Info;
                
                _contextOnGrid = true;

                foreach (ToolStripItem item in menuStrip.Items){
                    item.Enabled = true;
                }
                _fileShowDetails.Enabled = false;
                _ctxMenuOpenFile.Enabled = miveniaShell.IsApplicationLinked(gtoFile.FilePath);

                menuStrip.Show(dataGridView, p);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only switch for the six timing labels; the progress handler turns them on and the
        /// delay timer turns them off.
        /// </summary>
        private bool StatusVisible {
            set {
                _tsRestZeit.Visible        = value;
                _lblRemainingTime.Visible  = value;
                _tsDateienPerSek.Visible   = value;
                _lblFilesPerSec.Visible    = value;
                _tsEnde.Visible            = value;
                _lblEnde.Visible           = value;
            }
        }


        /// <summary>
        /// Shared by every settings setter; the getters instead fall back silently to defaults.
        /// </summary>
        private static void ShowErrorMessageMissingConfigFile(string message) {
            XMessageBox.Show(@"Problem beim Zugriff auf die .exe.config.Datei" + Environment.NewLine + @"Fehlermeldung: " + Environment.NewLine + message,
               "Fehlende Datei", true);
            Logger.Error("Fehler beim Zugriff auf die Configdatei: " + message);
        }

        /// <summary>
        /// Both directions map a folder that does not exist to an empty string, so callers can test
        /// the result with IsNullOrEmpty. Reading swallows any error; writing saves at once and
        /// reports failures.
        /// </summary>
        private static string PropertiesRootPath {
            get {
                try {
                    var val = Settings.Default.RootPath;
                    if (!Directory.Exists(val))
                        val = string.Empty;
                    return val;
                }
                catch {
                    return string.Empty;
                }
            }
            set {
                try {
                    string val = value;
                    if (!Directory.Exists(val))
                        val = string.Empty;
                    Settings.Default.RootPath = val;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// Same rules as the root path; EnableExport needs it to name an existing folder before the
        /// process button can be enabled.
        /// </summary>
        public static string PropertiesBackupPath {
            get {
                try {
                    var val = Settings.Default.BackupPath;
                    if (!Directory.Exists(val))
                        val = string.Empty;
                    return val;
                }
                catch {
                    return string.Empty;
                }
            }
            set {
                try {
                    string val = value;
                    if (!Directory.Exists(val))
                        val = string.Empty;
                    Settings.Default.BackupPath = val;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// Comma-separated folder list; OnLoad hands each part to FileInformation.Exclude.
        /// </summary>
        public static string PropertiesExcludedPaths {
            get {
                try {
                    return Settings.Default.ExcludedPaths;
                }
                catch {
                    return string.Empty;
                }
            }
            set {
                try {
                    Settings.Default.ExcludedPaths = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// An empty or unreadable setting means '*.*', so every file of a folder is collected.
        /// </summary>
        public static string PropertiesSearchPattern {
            get {
                try {
                    var s = Settings.Default.SearchPattern;
                    return String.IsNullOrEmpty(s) ? "*.*" : s;
                }
                catch {
                    return "*.*";
                }
            }
            set {
                try {
                    Settings.Default.SearchPattern = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// Master switch for the backup pass: ManageFileThread copies or moves only while it is
        /// set, and IsMove and IsBackup require it.
        /// </summary>
        public static bool PropertiesBackupFiles {
            get {
                try {
                    return Settings.Default.BackupFiles;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupFiles = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }


        public static bool PropertiesDeleteLogfilesAtStart {
            get {
                try {
                    return Settings.Default.DeleteLogfilesAtStart;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.DeleteLogfilesAtStart = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// The setter saves first and then maps the value case-insensitively to a logger level:
        /// 'Aus' and 'Fehler' give ERROR, 'Warnungen' WARN and 'Informationen' INFO, each with
        /// tracing off, while 'Tracing' gives DEBUG with tracing on. Any other value configures
        /// ERROR and leaves IsTraceEnabled as it was.
        /// </summary>
        public static string PropertiesDiagnoseLevel {
            get {
                try {
                    return Settings.Default.Diagnoselevel;
                }
                catch {
                    return "Aus";
                }
            }
            set {
                try {
                    Settings.Default.Diagnoselevel = value;
                    Settings.Default.Save();

                    string logLevel = "ERROR";
                    switch (value.ToLower()) {
                        case "aus":
                            LogManager.IsTraceEnabled = false;
                            logLevel = "ERROR";
                            break;
                        case "fehler":
                            LogManager.IsTraceEnabled = false;
                            logLevel = "ERROR";
                            break;
                        case "warnungen":
                            LogManager.IsTraceEnabled = false;
                            logLevel = "WARN";
                            break;
                        case "informationen":
                            LogManager.IsTraceEnabled = false;
                            logLevel = "INFO";
                            break;

                        case "tracing":
                            LogManager.IsTraceEnabled = true;
                            logLevel = "DEBUG";
                            break;
                    }

                    LogManager.ConfigureLogger("com.mivenia", logLevel);
                    LogManager.StoreLogSettings();

                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// When set, GetFileInformations tries the automatic extension repair after an
        /// OutOfMemoryException.
        /// </summary>
        public static bool PropertiesAutoRenameLiveViewExtensions {
            get {
                try {
                    return Settings.Default.AutoRenameLiveViewExtensions;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.AutoRenameLiveViewExtensions = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// Videos whose Duration is below this number of seconds count as live-view clips; 4 is
        /// used when the setting cannot be read.
        /// </summary>
        public static int PropertiesLiveViewSeconds {
            get {
                try {
                    return Settings.Default.LiveViewSeconds;
                }
                catch {
                    return 4;
                }
            }
            set {
                try {
                    Settings.Default.LiveViewSeconds = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// An image counts as small when its width or its height is below the limit: with 800 by
        /// 800, a 1024 by 768 image is small because 768 is below 800.
        /// </summary>
        public static int PropertiesSmallImageWidth {
            get {
                try {
                    return Settings.Default.SmallImageWidth;
                }
                catch {
                    return 800;
                }
            }
            set {
                try {
                    Settings.Default.SmallImageWidth = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static int PropertiesSmallImageHeight {
            get {
                try {
                    return Settings.Default.SmallImageHeight;
                }
                catch {
                    return 800;
                }
            }
            set {
                try {
                    Settings.Default.SmallImageHeight = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// Each category has a Remove and a Backup flag. In ManageFileThread, with backups on, both
        /// set means move, Backup alone means copy and Remove alone means delete; with backups off
        /// every set Remove flag deletes. The Remove flags read settings named with Exclude.
        /// </summary>
        public static bool PropertiesLiveViewVideosRemove {
            get {
                try {
                    return Settings.Default.ExcludeLiveViewVideos;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeLiveViewVideos = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesDuplicateImagesRemove {
            get {
                try {
                    return Settings.Default.ExcludeDuplicateImages;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeDuplicateImages = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesDuplicateVideosRemove {
            get {
                try {
                    return Settings.Default.ExcludeDuplicateVideos;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeDuplicateVideos = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesSmallImagesRemove {
            get {
                try {
                    return Settings.Default.ExcludeSmallImages;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeSmallImages = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesOtherFilesRemove {
            get {
                try {
                    return Settings.Default.ExcludeOtherFiles;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeOtherFiles = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesDuplicateOtherFilesRemove {
            get {
                try {
                    return Settings.Default.ExcludeDuplicateOthers;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeDuplicateOthers = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesWrongCharFilesRemove {
            get {
                try {
                    return Settings.Default.ExcludeWrongCharFiles;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeWrongCharFiles = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }


        /// <summary>
        /// Not a category: when set, ManageFileThread removes empty subfolders of the source folder
        /// after the last file.
        /// </summary>
        public static bool PropertiesEmptyFoldersRemove {
            get {
                try {
                    return Settings.Default.RemoveEmptyFolders;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.RemoveEmptyFolders = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesLongFileNamesRemove {
            get {
                try {
                    return Settings.Default.ExcludeLongFileNames;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeLongFileNames = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// Together with the matching backup flag this also switches CheckFile to full metadata
        /// analysis.
        /// </summary>
        public static bool PropertiesNoExifDateRemove {
            get {
                try {
                    return Settings.Default.ExcludeNoExifDate;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.ExcludeNoExifDate = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        /// <summary>
        /// The Backup flags act only while PropertiesBackupFiles is set.
        /// </summary>
        public static bool PropertiesLiveViewVideosBackup {
            get {
                try {
                    return Settings.Default.BackupLiveViewVideos;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupLiveViewVideos = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesDuplicateImagesBackup {
            get {
                try {
                    return Settings.Default.BackupDuplicateImages;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupDuplicateImages = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesDuplicateVideosBackup {
            get {
                try {
                    return Settings.Default.BackupDuplicateVideos;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupDuplicateVideos = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesSmallImagesBackup {
            get {
                try {
                    return Settings.Default.BackupSmallImages;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupSmallImages = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesOtherFilesBackup {
            get {
                try {
                    return Settings.Default.BackupOtherFiles;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupOtherFiles = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesDuplicateOtherFilesBackup {
            get {
                try {
                    return Settings.Default.BackupDuplicateOthers;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupDuplicateOthers = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesWrongCharFilesBackup {
            get {
                try {
                    return Settings.Default.BackupWrongCharFiles;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupWrongCharFiles = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesLongFileNamesBackup {
            get {
                try {
                    return Settings.Default.BackupLongFileNames;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupLongFileNames = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }

        public static bool PropertiesNoExifDateBackup {
            get {
                try {
                    return Settings.Default.BackupNoExifDate;
                }
                catch {
                    return false;
                }
            }
            set {
                try {
                    Settings.Default.BackupNoExifDate = value;
                    Settings.Default.Save();
                }
                catch (Exception e) {
                    ShowErrorMessageMissingConfigFile(e.Message);
                }
            }
        }
        #endregion

        #region Fortschrittsanzeige
        /// <summary>
        /// Ignores 0 and anything above 100, which also skips the zero the manage pass reports at
        /// its start. The estimate uses whole milliseconds per file: 2000 files, index 500 and
        /// 10000 ms elapsed give 20 ms per file, (2000 − 500) × 20 / 1000 = 30 s remaining and 1000
        /// / 20 = 50 files per second. The end time is now plus that estimate.
        /// </summary>
        void WorkerThreadProgressChanged(object sender, ProgressChangedEventArgs e) {
            if (e.ProgressPercentage <= 100 && e.ProgressPercentage > 0) {
                _progressBar.Value = e.ProgressPercentage;

                long currentElapsedMilliSeconds = _stopwatch.ElapsedMilliseconds;
                int anzahlRest = _countProcessed - (int)_currentFileIndex;
                var restZeit = (anzahlRest * (currentElapsedMilliSeconds / _currentFileIndex)) / 1000;
                var filesPerSecond = (int)(1000 / ((double)currentElapsedMilliSeconds / _currentFileIndex));

                // The seconds as a TimeSpan for display.
                var remainingTime = TimeSpan.FromSeconds(restZeit);

                _lblRemainingTime.Text  = remainingTime.ToString();
                _lblFilesPerSec.Text    = filesPerSecond.ToString(CultureInfo.InvariantCulture);
                _lblEnde.Text           = DateTime.Now.AddSeconds(restZeit).ToShortTimeString();
                
                StatusVisible = true;
            }
        }
        #endregion

        #region Worker Threads

        /// <summary>
        /// The button needs rows in the grid and an existing backup folder, even when the settings
        /// only delete; UpdateTooltips may disable it again afterwards when no operation is
        /// configured.
        /// </summary>
        public void EnableExport() {
            using (LogManager.GetTracer(Logger)) {
                _btnProcessFiles.Enabled = _grid.Rows.Count > 0 && Directory.Exists(PropertiesBackupPath);
                EnableRefreshDirectory();
            }
        }

        /// <summary>
        /// Tick handler of the delay timer; stopping it here keeps it from firing every two
        /// seconds.
        /// </summary>
        private void DelayedThreadFinished(object sender, EventArgs e) {
            StatusVisible = false;
            _progressBar.Visible = false;
            _delayedThreadFinishedTimer.Stop();
        }

        /// <summary>
        /// Shared completion for both workers: hides cancel, re-enables the buttons and leaves
        /// progress and timing visible for two more seconds through the delay timer.
        /// </summary>
        private void WorkerThreadCompleted(object sender, RunWorkerCompletedEventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                _btnCancel.Visible = false;
                EnableExport();
                EnableRefreshDirectory();
                _delayedThreadFinishedTimer.Start();
            }
        }

        /// <summary>
        /// Ends the UI suspension begun in ManageFiles. If anything was deleted or moved,
        /// LookupFiles recategorises the in-memory list so the duplicate and category lists match
        /// what is left; the disk is not scanned again. The summary message is shown in every case.
        /// </summary>
        private void ManageFilesWorkerThreadCompleted(object sender, RunWorkerCompletedEventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                WorkerThreadCompleted(sender, e);
                Suspender.EndSuspension();
                if (_filesDeleted > 0) {
                    LookupFiles();
                }

                string message =
                    $"Es wurden {_filesBackedUp} Dateien gesichert und {_filesDeleted} Dateien gelöscht.";

                XMessageBox.Show(message, "Dateibearbeitung", true);
                Logger.Info(message);
            }
        }


        private void WorkerThreadManageFilesWork(object sender, DoWorkEventArgs e) {
            ManageFileThread();
        }

        private void workerThreadFindWork(object sender, DoWorkEventArgs e) {
            FindDuplicateFiles();
        }
        #endregion

        #region Aktivitäten anhand Dateiinformationen


        /// <summary>
        /// These helpers filter _allFileInfos lazily on each enumeration, using the type strings
        /// FindDuplicateFiles assigns from ExifAnalyzer.GetFileTypeName. BtnFilterClick counts them
        /// for the filter dialog.
        /// </summary>
        private IEnumerable<FileInformation> AllVideos {
            get {
                foreach (FileInformation fileInformation in _allFileInfos) {
                    if (fileInformation.FileType == "Video") {
                        yield return fileInformation;
                    }
                }
            }
        }

        private IEnumerable<FileInformation> AllImages {
            get {
                foreach (FileInformation fileInformation in _allFileInfos) {
                    if (fileInformation.FileType == "Bild") {
                        yield return fileInformation;
                    }
                }
            }
        }

        private IEnumerable<FileInformation> AllRaws {
            get {
                foreach (FileInformation fileInformation in _allFileInfos) {
                    if (fileInformation.FileType == "Raw") {
                        yield return fileInformation;
                    }
                }
            }
        }

        private IEnumerable<FileInformation> AllOtherfiles {
            get {
                foreach (FileInformation fileInformation in _allFileInfos) {
                    // '???' marks the other-files category throughout this form.
                    if (fileInformation.FileType == "???") {
                        yield return fileInformation;
                    }
                }
            }
        }

        /// <summary>
        /// Tested from the name itself, not from _lstWrongCharfiles.
        /// </summary>
        private IEnumerable<FileInformation> AllWrongCharFiles {
            get {
                foreach (FileInformation fileInformation in _allFileInfos) {
                    if (ContainsWrongMiveniaChar(fileInformation.FileName)) {
                        yield return fileInformation;
                    }
                }
            }
        }

        private IEnumerable<FileInformation> AllLongFilenames{
            get{
                foreach (FileInformation fileInformation in _allFileInfos){
                    if (fileInformation.FileNameWithoutExtension.Length > _maxLenFileName){
                        yield return fileInformation;
                    }
                }
            }
        }

        /// <summary>
        /// Depth first: children are handled before their parent is tested, so a folder that held
        /// only empty folders is empty by then and goes too. With root\a\b empty, b is deleted,
        /// then a. The start folder itself is never deleted, and access errors propagate to the
        /// caller.
        /// </summary>
        private static void removeEmptyDirectory(string startLocation) {
            foreach (string directory in Directory.GetDirectories(startLocation)) {
                removeEmptyDirectory(directory);
                if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0) {
                    Directory.Delete(directory, false);
                    Logger.Info("Leeres Verzeichnis gelöscht: " + directory);
                }
            }
        }

        #endregion

        /// <summary>
        /// Refresh and cleanup need an existing source folder; both buttons are shown and enabled
        /// together.
        /// </summary>
        private void EnableRefreshDirectory() {
            var enableRefreshDirectory = !String.IsNullOrEmpty(_txtRootFolder.Text) && Directory.Exists(_txtRootFolder.Text);
            _btnRereadFolder.Visible   = enableRefreshDirectory;
            _btnRereadFolder.Enabled   = enableRefreshDirectory;
            _btnCleanupEmptySubfolders.Visible = enableRefreshDirectory;
            _btnCleanupEmptySubfolders.Enabled = enableRefreshDirectory;
        }

        /// <summary>
        /// Looks for the help file next to the executing module after cutting a fixed name fragment
        /// out of the folder path. A throwaway form with a created handle serves as the help
        /// window's parent.
        /// </summary>
        public static void ShowOnlineHelp(string topic) {
            using (LogManager.GetTracer(Logger)) {
                string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (location != null)
                    location = location.Replace("beldaRix", String.Empty);
                if (location == null)
                    return;
                string helpfile = Path.Combine(location, "mivenia.chm");
                var form = new Form();
                form.CreateControl();
                Help.ShowHelp(form, helpfile, HelpNavigator.Topic, topic);
            }
        }

        /// <summary>
        /// True when backups are on and at least one category has both its Remove and its Backup
        /// flag, meaning files of that category are moved into the backup folder.
        /// </summary>
        private static bool IsMove {
            get {
                if (PropertiesBackupFiles) {
                    if (PropertiesDuplicateImagesRemove && PropertiesDuplicateImagesBackup
                        || PropertiesDuplicateVideosRemove && PropertiesDuplicateVideosBackup
                        || PropertiesLiveViewVideosRemove && PropertiesLiveViewVideosBackup
                        || PropertiesSmallImagesRemove && PropertiesSmallImagesBackup
                        || PropertiesWrongCharFilesRemove && PropertiesWrongCharFilesBackup
                        || PropertiesLongFileNamesRemove && PropertiesLongFileNamesBackup
                        || PropertiesNoExifDateRemove && PropertiesNoExifDateBackup
                        || PropertiesOtherFilesRemove && PropertiesOtherFilesBackup
                        || PropertiesDuplicateOtherFilesRemove && PropertiesDuplicateOtherFilesBackup
                        )
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Pure copy mode: backups on, no Remove flag at all, and at least one Backup flag.
        /// </summary>
        private static bool IsBackup {
            get {
                return PropertiesBackupFiles
                       && !PropertiesDuplicateImagesRemove
                       && !PropertiesDuplicateVideosRemove
                       && !PropertiesLiveViewVideosRemove
                       && !PropertiesSmallImagesRemove
                       && !PropertiesOtherFilesRemove
                       && !PropertiesWrongCharFilesRemove
                       && !PropertiesLongFileNamesRemove
                       && !PropertiesNoExifDateRemove
                       && !PropertiesDuplicateOtherFilesRemove
                       && (PropertiesDuplicateImagesBackup || PropertiesDuplicateVideosBackup ||
                           PropertiesLiveViewVideosBackup || PropertiesSmallImagesBackup || PropertiesWrongCharFilesBackup || PropertiesLongFileNamesBackup || PropertiesNoExifDateBackup || PropertiesOtherFilesBackup || PropertiesDuplicateOtherFilesBackup);
            }
        }

        /// <summary>
        /// True when some category removes without a backup, so its files are deleted outright. It
        /// does not look at the master backup switch.
        /// </summary>
        private static bool IsDelete {
            get {
                if (PropertiesDuplicateImagesRemove && !PropertiesDuplicateImagesBackup
                    || PropertiesDuplicateVideosRemove && !PropertiesDuplicateVideosBackup
                    || PropertiesLiveViewVideosRemove && !PropertiesLiveViewVideosBackup
                    || PropertiesSmallImagesRemove && !PropertiesSmallImagesBackup
                    || PropertiesWrongCharFilesRemove && !PropertiesWrongCharFilesBackup
                    || PropertiesLongFileNamesRemove && !PropertiesLongFileNamesBackup
                    || PropertiesNoExifDateRemove && !PropertiesNoExifDateBackup
                    || PropertiesOtherFilesRemove && !PropertiesOtherFilesBackup
                    || PropertiesDuplicateOtherFilesRemove && !PropertiesDuplicateOtherFilesBackup
                )
                    return true;
                return false;
            }
        }

        /// <summary>
        /// True when any category removes files, with or without a backup; BtnBackupClick uses it
        /// for its second warning.
        /// </summary>
        private static bool IsDeleteAny {
            get {
                return 
                    PropertiesDuplicateImagesRemove 
                 || PropertiesDuplicateVideosRemove 
                 || PropertiesLiveViewVideosRemove 
                 || PropertiesSmallImagesRemove 
                 || PropertiesWrongCharFilesRemove 
                 || PropertiesLongFileNamesRemove 
                 || PropertiesNoExifDateRemove
                 || PropertiesOtherFilesRemove
                 || PropertiesDuplicateOtherFilesRemove;
                       
            }
        }

        /// <summary>
        /// True when no flag at all is set; UpdateTooltips then disables the process button.
        /// </summary>
        private static bool IsNoOperation {
            get {
                return !PropertiesDuplicateImagesRemove
                       && !PropertiesDuplicateVideosRemove
                       && !PropertiesLiveViewVideosRemove
                       && !PropertiesSmallImagesRemove
                       && !PropertiesWrongCharFilesRemove
                       && !PropertiesLongFileNamesRemove
                       && !PropertiesNoExifDateRemove
                       && !PropertiesOtherFilesRemove
                       && !PropertiesDuplicateOtherFilesRemove
                       && !PropertiesDuplicateImagesBackup && !PropertiesDuplicateVideosBackup && !PropertiesLiveViewVideosBackup && !PropertiesSmallImagesBackup && !PropertiesWrongCharFilesBackup && !PropertiesLongFileNamesBackup && !PropertiesNoExifDateBackup && !PropertiesOtherFilesBackup
                       && !PropertiesDuplicateOtherFilesBackup;
            }
        }

        /// <summary>
        /// Rebuilds every tooltip. For the process button later checks win: with one category set
        /// to move and another to delete only, both IsMove and IsDelete hold and the delete text
        /// stays. EnableExport recomputes the button's state first, so the IsNoOperation check can
        /// only turn it off.
        /// </summary>
        private void UpdateTooltips() {
            _formToolTip.RemoveAll();
            _formToolTip.SetToolTip(_btnSelectRootFolder, "Quellverzeichnis auswählen");
            _formToolTip.SetToolTip(_btnFilter, "Dateien zur Anzeige und Verarbeitung filtern");
            _formToolTip.SetToolTip(_btnShowDuplicates, "Übersicht zu gefundenen Dateien anzeigen");
            _formToolTip.SetToolTip(_btnRereadFolder, "Quellverzeichnis durchsuchen");
            _formToolTip.SetToolTip(_btnHelp, "Onlinehilfe anzeigen");
            _formToolTip.SetToolTip(_btnCleanupEmptySubfolders, "Löscht alle leeren Unterverzeichnisse im Quellverzeichnis");

            EnableExport();

                if (IsMove) {
                    _formToolTip.SetToolTip (_btnProcessFiles, "Dateien verschieben"); }
                if (IsBackup) {
                    _formToolTip.SetToolTip (_btnProcessFiles, "Dateien sichern"); }
                if (IsDelete) {
                    _formToolTip.SetToolTip (_btnProcessFiles, "Dateien löschen"); }
                if (IsNoOperation) {
                    _btnProcessFiles.Enabled = false;
                }
               

        }

        /// <summary>
        /// Resets scan results and view state: paths, analysed files, keys, category lists,
        /// counters, any active filter and the folder state held by FileInformation.
        /// </summary>
        private void Clear() {
            FilterFileType.ClearFilter();
            //leeren Feld zur Pfad- / Datailansicht          
            _allFiles.Clear();
            _grid.Rows.Clear();
            _lstFilesFound.Items.Clear();
            _currentFileIndex = 0;
            _allFileInfos.Clear();
            _mapItemKeys.Clear();
            FileInformation.ClearFolders();
            //leeren Feld zur Anzahl der Dateien
            _lblCountFiles.Text = String.Empty;
            _tsLabelDateien.Visible = false;

            _lstDuplicatedVideos.Clear();
            _lstDuplicatedImages.Clear();
            _lstDuplicatedRaws.Clear();
            _lstDuplicatedOtherfiles.Clear();
            _lstWrongCharfiles.Clear();
            _lstLongFilenames.Clear();
            _lstNoExifDate.Clear();
        }

        /// <summary>
        /// Startet Prozess zur Analyse der vorhandenen Dateien.
        /// </summary>
        private void ReadIncludeFolder() {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                // A scan already in progress makes a second call return at once.
                if (_scanningIncludeFolder) return;

                try {
                    _scanningIncludeFolder = true;
                    // The wait dialog stays open while paths are collected and analysed; its
                    // update delegate both shows progress and reports a cancel request.
                    using (var waitInfo = WaitInfo.ShowWaitDialog(this, "Bitte warten Sie, während die Verzeichnisse analysiert werden...",
                        PropertiesSearchPattern, PropertiesRootPath)) {

                        WaitInfo.UpdateWaitInfoDelegate updateWaitInfoDelegate = waitInfo.UpdateMethod;

                        // Clear must come first, because CollectFilePathes and CheckFile only
                        // append to _allFiles and _allFileInfos.
                        Clear();
                        _lblDragOutHint.Visible = _btnFilter.Visible = false;
                        // Scans the folder in the text box, while the wait dialog was given the
                        // stored root path; both agree after SelectSourceFolderAndStartScan or
                        // OnLoad.
                        CollectFilePathes(_txtRootFolder.Text, PropertiesSearchPattern, updateWaitInfoDelegate);
                        GetFileInformations(_txtRootFolder.Text, updateWaitInfoDelegate);
                    }
                    

                    // The count covers only the files CheckFile accepted, not every collected
                    // path.
                    _lblCountFiles.Text = _allFileInfos.Count.ToString(CultureInfo.InvariantCulture);
                    _tsLabelDateien.Visible = true;

                    // Categorising runs through the find worker; this method returns as soon as it
                    // has been started.
                    LookupFiles();
                }finally {
                    _scanningIncludeFolder = false;
                }
            }
        }

        private void FindDuplicateFiles() {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                // When called on the worker thread it posts itself to the UI thread and waits for
                // that call, so the loop below always runs on the UI thread and touches the list
                // box and grid directly.
                if (_lblQuellVerzeichnis.InvokeRequired) {
                    IAsyncResult asyncResult = _lblQuellVerzeichnis.BeginInvoke(new UpdateUiDelegate(FindDuplicateFiles));
                    _lblQuellVerzeichnis.EndInvoke(asyncResult);
                    return;
                }

                // Without a window handle it silently does nothing; a disposed label throws
                // instead.
                if (!_lblQuellVerzeichnis.IsHandleCreated) return;
                if (_lblQuellVerzeichnis.IsDisposed) {
                    throw new Exception("Objects ist bereits disposed.");
                }


                // Every category is rebuilt from _allFileInfos, so a second call gives the same
                // lists rather than adding to them; the path list was emptied by LookupFiles
                // beforehand.
                _lstDuplicatedImages.Clear();
                _lstDuplicatedRaws.Clear();
                _lstDuplicatedOtherfiles.Clear();
                _lstDuplicatedVideos.Clear();
                _lstWrongCharfiles.Clear();
                _lstLongFilenames.Clear();
                _lstNoExifDate.Clear();

                var lstBoundItems = new List<GridTOFileInformation>();
                _mapItemKeys.Clear();

                _stopwatch.Restart();

                // The progress handler's remaining-count estimate uses this total.
                _countProcessed = _allFileInfos.Count;

                // _currentFileIndex rises before each file is handled, so the first file is index
                // 1.
                foreach (var fileInformation in _allFileInfos) {
                    _currentFileIndex++;
                    // FileType is assigned here from the file name, and every later type check in
                    // this form depends on it.
                    fileInformation.FileType = ExifAnalyzer.GetFileTypeName(fileInformation.FileName);

                    _lstFilesFound.Items.Add(fileInformation.CompletePath);

                    if (ContainsWrongMiveniaChar(fileInformation.FileName)) {
                        Logger.WarnFormat("Die Datei {0} enthält ungültige Zeichen für den mivenia Import.", fileInformation.FileName);
                        _lstWrongCharfiles.Add(fileInformation);
                    }

                    if (fileInformation.FileNameWithoutExtension.Length > _maxLenFileName) {
                        Logger.WarnFormat("Die Datei {0} hat einen zu langen Dateinamen für die Option Dateinamen als Schlagwort in mivenia Import.", fileInformation.FileName);
                        _lstLongFilenames.Add(fileInformation);
                    }

                    // Only images and raws are tested for a missing original date.
                    if (fileInformation.FileType=="Bild" || fileInformation.FileType=="Raw") {
                        if (!fileInformation.HasDateTimeOriginal) {                         
                            _lstNoExifDate.Add(fileInformation);
                        }
                    }

                    // The first file with a key creates the map entry; each later one is added to
                    // it and to the list chosen by Key.ItemType(), not by FileType. Keys of any
                    // other item type still grow the map but enter no duplicate list.
                    string key = fileInformation.Key.Key();
                    if (_mapItemKeys.ContainsKey(key)) {
                        string itemType = fileInformation.Key.ItemType();
                        switch (itemType) {
                            case "Bild":
                                _lstDuplicatedImages.Add(fileInformation);
                                break;

                            case "Raw":
                                _lstDuplicatedRaws.Add(fileInformation);
                                break;

                            case "Video":
                                _lstDuplicatedVideos.Add(fileInformation);
                                break;

                            case "???":
                                _lstDuplicatedOtherfiles.Add(fileInformation);
                                break;
                        }

                        _mapItemKeys[key].Add(fileInformation);
                    }
                    else {
                        _mapItemKeys[key] = new List<FileInformation> {fileInformation};
                    }

                    lstBoundItems.Add(new GridTOFileInformation(fileInformation));

                    // On cancel the loop stops before the grid is rebound, so the grid keeps its
                    // previous list while the category lists and the path list are only partly
                    // filled.
                    if (_workerThreadFind.CancellationPending) {
                        return;
                    }

                    // Reports only whole tens of percent, and only when the bar shows another
                    // value. With 50 files, after the 4th file (4 + 1) × 100 / 50 = 10 is
                    // reported. The last file can give more than 100, for example 10 files at
                    // index 10 give 110, which the progress handler ignores.
                    long percentComplete = ((_currentFileIndex + 1) * 100) / _allFileInfos.Count;
                    var progress = (int) percentComplete;
                    if (progress % 10 == 0 && progress > 0 && _progressBar.Value != progress) {
                        _workerThreadFind.ReportProgress(progress);
                    }
                }

                // The filter button and the drag hint appear only when there is something to show.
                _lblDragOutHint.Visible = _btnFilter.Visible = lstBoundItems.Count > 0;

                _grid.DataSource = SortableBindingList<GridTOFileInformation>.GetList(lstBoundItems);
            }
        }

        /// <summary>
        /// Tells whether a name already carries a second extension from an earlier repair. The test
        /// is case-insensitive and ignores order: 'img_1.jpg.mov' and 'clip.mov.jpg' give true,
        /// 'clip.mov' gives false.
        /// </summary>
        private static bool IsAlreadyCorrected(string fileName) {
            if (String.IsNullOrEmpty(fileName))
                return false;
            
            string lFilename  = fileName.ToLower();
            bool   isMov      = lFilename.Contains(".mov");
            bool   isMp4      = lFilename.Contains(".mp4");
            bool   isJpg      = lFilename.Contains(".jpg");

            if (isMov && isJpg) {
                return true;
            }

            if (isMp4 && isJpg) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sammelt für alle gefundenen Pfade die Meta-Informationen.
        /// </summary>
        /// <param name="root">Oberstes Quellverzeichnis.</param>
        /// <param name="updateWaitInfoDelegate"></param>
        private void GetFileInformations(string root, WaitInfo.UpdateWaitInfoDelegate updateWaitInfoDelegate) {
            // Holds the current path so the error messages can name it.
            string f = String.Empty;
            // Collects paths handled by automatic renames during this run, so the loop does not
            // analyse them a second time.
            var pathCache = new PathCache();
            
            try {
                foreach (var file in _allFiles){
                    try{
                        f = file;
                        
                        // The delegate returns true when the user pressed cancel in the wait
                        // dialog; the files read so far stay in _allFileInfos.
                        if (updateWaitInfoDelegate(file)) return;   //Abbrechen gedrückt?
                        if (!pathCache.HasPath(file)) {             //kann von älterem autoRename bereits aus der Liste entfernt worden sein
                            CheckFile(file);
                        }
                    }catch (Exception ex) {
                        //Zu wenig Speicher, wird behoben, indem die Extension ggf. korrigiert wird.
                        if (ex is OutOfMemoryException){
                            // Only an OutOfMemoryException leads to the repair, and only when the
                            // repair setting is on and the name does not already carry a double
                            // extension. The parts are taken from the lowercased path, so the
                            // sibling names built from them are lowercase too.
                            if (PropertiesAutoRenameLiveViewExtensions && !IsAlreadyCorrected(f)){
                                try{
                                    //Falsch codierten Namen der .mov Datei korrigieren
                                    string completeFile         = f.ToLower();
                                    var    problemExtension     = Path.GetExtension(completeFile);
                                    var    problemFilename      = Path.GetFileName(completeFile);
                                    var    problemDir           = Path.GetDirectoryName(completeFile);
                                    if (!String.IsNullOrEmpty(problemExtension) && !String.IsNullOrEmpty(problemFilename) && !String.IsNullOrEmpty(problemDir)){
                                        var problemFilenameWithoutExtension = Path.GetFileNameWithoutExtension(completeFile);

                                        // GetFileNameWithoutExtension kann null liefern
                                        if (problemFilenameWithoutExtension != null) {
                                            // For 'IMG_1.JPG' with 'img_1.mov' beside it, the JPG
                                            // becomes 'IMG_1.JPG.mov' and the MOV 'img_1.mov.jpg'.
                                            // A .mov looks for a .jpg sibling and gets '.jpg'
                                            // appended, an .mp4 likewise. Any other extension
                                            // leaves the file unanalysed and the loop moves on.
                                            if (problemExtension == ".jpg") {
                                                //jpg Datei umbenennen
                                                HandleAutoRenamedSibling(pathCache, ex, problemDir, f, problemFilenameWithoutExtension, ".mov", ".jpg");
                                            }else if (problemExtension == ".mov") {
                                                //mov Datei umbenennen
                                                HandleAutoRenamedSibling(pathCache, ex, problemDir, f, problemFilenameWithoutExtension, ".jpg", ".mov");
                                            }else if (problemExtension == ".mp4") {
                                                //mp4 Datei umbenennen
                                                HandleAutoRenamedSibling(pathCache, ex, problemDir, f, problemFilenameWithoutExtension, ".jpg", ".mp4");
                                            }
                                        }
                                    }
                                }catch(Exception x) {
                                    // Reached when the repair failed; HandleAutoRenamedSibling has
                                    // already undone its renames and rethrown the original
                                    // exception. A yes skips the file, a no rethrows, which ends
                                    // the whole loop in the outer catch.
                                    string msg = "Problem beim Zugriff auf eine Datei" + Environment.NewLine +
                                                 Environment.NewLine +
                                                 "Pfad: " + root + Environment.NewLine +
                                                 "Datei: " + f + Environment.NewLine +
                                                 Environment.NewLine +
                                                 "Fehlermeldung:" + Environment.NewLine +
                                                ex.Message      + Environment.NewLine +
                                                 Environment.NewLine +
                                                 "Möchten Sie die Datei ignorieren und fortfahren?";
                                    Logger.Warn(x);
                                    if (XMessageBox.Show(msg, "Zugriffsproblem", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                                        throw;
                                    } else{
                                        Logger.Info("Anwender wählte ignorieren...");
                                    }
                                }
                            }else {
                                // Without repair, or for an already double-extended name, the user
                                // is asked as well; a no ends the loop through the outer catch.
                                string msg = "Problem beim Zugriff auf eine Datei" + Environment.NewLine +
                                             Environment.NewLine +
                                             "Pfad: " + root + Environment.NewLine +
                                             "Datei: " + f + Environment.NewLine +
                                             Environment.NewLine +
                                             "Fehlermeldung:" + ex.Message  + Environment.NewLine +
                                             Environment.NewLine +
                                             "Dieses Problem kann eventuell durch Setzen der Option " + Environment.NewLine +
                                             "'Dateierweiterungen automatisch korrigieren' behoben werden. " + Environment.NewLine +
                                             Environment.NewLine +
                                             "Möchten Sie die Datei ignorieren und fortfahren?";
                                Logger.Warn(msg);
                                if (XMessageBox.Show(msg, "Zugriffsproblem", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                                    throw;
                                }else{
                                    Logger.Info("Anwender wählte ignorieren...");
                                }
                            }
                        }else {
                            // Any other exception is only logged and the next file is processed.
                            Logger.Error("Problem beim Zugriff auf eine Datei" + Environment.NewLine + "Datei: " + f + Environment.NewLine + "Fehlermeldung: " + ex.Message);
                        }
                    }
                }
            }catch (Exception ex) {
                // Stops the analysis for all remaining files; what was analysed so far is kept and
                // the caller goes on to categorise it.
                string msg = "Problem beim Zugriff auf eine Datei"            + Environment.NewLine + 
                             Environment.NewLine                              + 
                             "Pfad: "    + root                               + Environment.NewLine +
                             "Datei: "   + f                                  + Environment.NewLine + 
                             Environment.NewLine                              +
                             "Fehlermeldung:" + Environment.NewLine + 
                             ex.Message;

                Logger.Error(msg);
            }
        }

        /// <summary>
        /// Renames the problem file and an existing sibling by appending the other's extension,
        /// analyses both under their new names and records old and new paths in pathCache. If any
        /// step fails, the renames already done are reversed and the original exception is thrown
        /// for the caller's prompt.
        /// </summary>
        private void HandleAutoRenamedSibling(PathCache pathCache, Exception exception, string problemDir, string currentFile, string problemFilenameWithoutExtension, string siblingExtension, string otherExtension) {
            using (LogManager.GetTracer(Logger)) {
                string siblingFile  = Path.Combine(problemDir, problemFilenameWithoutExtension + siblingExtension);

                bool   exSibling    = File.Exists(siblingFile);

                // newFile keeps the original case of currentFile; siblingFile and newPartner are
                // built from the lowercased folder and name.
                string newFile      = currentFile + siblingExtension;
                string newPartner   = siblingFile + otherExtension;

                bool   renamedFile   = false;
                bool   renamedPartner= false;

                try{
                    //umbenennen
                    File.Move(currentFile, newFile);
                    renamedFile = true;
                        
                    //datei auswerten
                    CheckFile(newFile);

                    //pfade in den liste haltbaren aufnehmen
                    pathCache.StorePath(currentFile);
                    pathCache.StorePath(newFile);

                    //meldung an anwender
                    Logger.Info(exSibling
                                    ? "Es wurden Dateien automatisch umbenannt, um Typ Fehler zu beheben!"
                                    : "Es wurde eine Dateien automatisch umbenannt, um Typ Fehler zu beheben!");

                    Logger.Info("Datei: "   + currentFile + " -> " + newFile);
            
                    //gibt es partner/sibling hier entsprechend ebenfalls umbenennen
                    if (exSibling) {
                        // The sibling's original path is cached before the move, so when the loop
                        // reaches it in _allFiles it is skipped instead of being analysed again.
                        pathCache.StorePath(siblingFile);
                        File.Move(siblingFile, newPartner);
                        renamedPartner = true;

                        CheckFile(newPartner);
                        pathCache.StorePath(newPartner);

                        Logger.Info("Datei: " + siblingFile + " -> " + newPartner);
                    }
                }catch (Exception){
                    //rename der gepaarten Datei lässt sich nicht verarbeiten, also wieder rückgängig machen
                    try{
                        // The two flags record which moves happened, so the undo only reverses
                        // those.
                        if (renamedFile) {
                            File.Move(newFile, currentFile);
                        }
                    }catch (Exception) {
                        Logger.Error("Problem in der Fehlerbehanldung: Dateiumbenennen " + newFile + " -> " + currentFile);
                    }

                    try{
                        if (renamedPartner) {
                            File.Move(newPartner, siblingFile);
                        }
                    }catch (Exception) {
                        Logger.Error("Problem in der Fehlerbehanldung: Dateiumbenennen " + newPartner + " -> " + siblingFile);
                    }

                    // Throws the exception passed in by the caller, not the one that broke the
                    // rename.
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Sammelt rekursiv alle Pfade.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="pattern"></param>
        /// <param name="updateWaitInfoDelegate"></param>
        private void CollectFilePathes(string root, string pattern, WaitInfo.UpdateWaitInfoDelegate updateWaitInfoDelegate) {
            // Depth first: the files of a folder are added before any subfolder is entered, and
            // only subfolders accepted by FileInformation.IsNeededPath are walked.
            string f = String.Empty;
            try {
                // The delegate is called with an empty string only to check for a cancel; a cancel
                // keeps the paths already collected.
                foreach (var file in Directory.GetFiles(root, pattern)){
                    f = file;

                    if (updateWaitInfoDelegate("")) return; //Abbrechen gedrückt?

                    _allFiles.Add(file);
                }

                foreach (var directory in Directory.GetDirectories(root)){
                    if (FileInformation.IsNeededPath(directory)){
                        if (updateWaitInfoDelegate("")) return; //Abbrechen gedrückt?

                        CollectFilePathes(directory, pattern, updateWaitInfoDelegate);
                    }
                }                
            }catch (Exception ex) {
                // An error in one folder shows a message and abandons the rest of that folder and
                // its subfolders; the parent's loop then goes on with its next subfolder, because
                // each level catches its own errors.
                string msg = "Problem beim Zugriff auf einen Pfad"      + Environment.NewLine + 
                             "Pfad: "  + root                           + Environment.NewLine +
                             "Datei: " + f                              + Environment.NewLine + 
                             Environment.NewLine                        +
                             "Fehlermeldung:" + Environment.NewLine + 
                             ex.Message;

                XMessageBox.Show(msg, "Zugriffsproblem", true);
                Logger.Error(msg);
            }
        }
        /// <summary>
        /// Wraps a path in a FileInformation and keeps it only if IsNeeded says so. Full metadata
        /// analysis is switched on only when the no-date category has its backup or remove flag
        /// set; with both off SimpleAnalysis is true.
        /// </summary>
        private void CheckFile(string f) {
            var fi = new FileInformation(f);
            ExifAnalyzer.SimpleAnalysis = !PropertiesNoExifDateBackup && !PropertiesNoExifDateRemove;

            if (fi.IsNeeded) {
                var meta = new ExifAnalyzer{
                    Filename = fi.CompletePath
                };

                Logger.Info("Check Metadata for " + fi.CompletePath);
                // The date is blanked before reading, so a file without metadata ends with an
                // empty date.
                fi.DateTimeOriginal = String.Empty;
                if (meta.HasMetaData){
                    fi.WidthAsString    = meta.GetTagByNameIgnoreCase("ImageWidth");
                    fi.HeightAsString   = meta.GetTagByNameIgnoreCase("ImageHeight");
                    fi.DurationAsString = meta.GetTagByNameIgnoreCase("Duration");

                    if (String.IsNullOrEmpty(fi.WidthAsString) && String.IsNullOrEmpty(fi.HeightAsString) &&
                        String.IsNullOrEmpty(fi.DurationAsString)) {
                        Logger.Warn("Keine Metadaten gefunden in " + fi.CompletePath);
                    }
                    fi.DateTimeOriginal = meta.DateTimeOriginal;
                }

                // Only files IsNeeded accepts reach _allFileInfos; the others are dropped without
                // a message.
                _allFileInfos.Add(fi);
            }
        }

        /// <summary>
        /// Prepares the UI for categorisation and starts the find worker. The path list is emptied
        /// here because FindDuplicateFiles only appends to it. RunWorkerAsync throws if the worker
        /// is still busy.
        /// </summary>
        private void LookupFiles() {
            _currentFileIndex = 0;
            _lstFilesFound.Items.Clear();
            _progressBar.Visible = true;
            _btnCancel.Visible = true;
            _btnCancel.Enabled = true;

            // Refresh paints the progress bar and cancel button before the worker starts.
            Refresh();

            _workerThreadFind.RunWorkerAsync();
        }

        #region die Verwaltung interessanter FileInfos
        /// <summary>
        /// Mirrors the source file's place below rootPath under destinationPath, creating folders
        /// as needed, and returns the target file path. Root 'D:\Fotos', destination
        /// 'E:\Backup\Duplikate' and source 'D:\Fotos\Urlaub\img.jpg' give the part
        /// 'Urlaub\img.jpg', create 'E:\Backup\Duplikate\Urlaub' and return
        /// 'E:\Backup\Duplikate\Urlaub\img.jpg'.
        /// </summary>
        private static string CreateShaddowFolder(string rootPath, string destinationPath, string completeSource) {
            using (LogManager.GetTracer(Logger)) {
                //aktuelle leicht gekürzten Dateiinfos bereitstellen
                string sourceFileName = Path.GetFileName(completeSource);
                // Assumes completeSource lies under rootPath. The +1 skips the separator after the
                // root, which is taken without a trailing one.
                string pathVariablePart = completeSource.Substring(rootPath.TrimEnd(Path.DirectorySeparatorChar).Length + 1);
                string[] shadowFolders = pathVariablePart.Split(Path.DirectorySeparatorChar);

                //rekursiv alle subverzeichnisse anlegen
                string completeTarget = destinationPath;
                foreach (string shaddowFolder in shadowFolders) {
                    // Empty parts and the file name are left out; a folder with exactly the file's
                    // name is left out too.
                    if (!String.IsNullOrEmpty(shaddowFolder) && shaddowFolder != sourceFileName) {
                        completeTarget = Path.Combine(completeTarget, shaddowFolder);
                        if (!Directory.Exists(completeTarget)) {
                            Directory.CreateDirectory(completeTarget);
                            Logger.Info("Verzeichnis angelegt: " + completeTarget);
                        }
                    }
                }

                //am Ende unter dem entsprechenden Pfad dei Datei anlegen
                if (!String.IsNullOrEmpty(sourceFileName)) {
                    // Needed when the file lies directly in the root: the loop created no folder,
                    // so the destination itself may not exist yet.
                    if (!Directory.Exists(completeTarget)) {
                        Directory.CreateDirectory(completeTarget);
                        Logger.Info("Verzeichnis angelegt: " + completeTarget);
                    }
                    return Path.Combine(completeTarget, sourceFileName);
                }

                return completeTarget;
            }
        }

        /// <summary>
        /// Builds a folder name from the current local time as year-month-day-hour-minute-second,
        /// padding parts below 10 with a leading zero, so 9 becomes '09'. Each read gives a fresh
        /// value.
        /// </summary>
        public static string BackupTimestampFolder {
            get {
                DateTime d = DateTime.Now;

                string jahr   = d.Year.ToString(CultureInfo.InvariantCulture);
                string monat  = d.Month >= 10 ? d.Month.ToString(CultureInfo.InvariantCulture) : "0" + d.Month;
                string tag    = d.Day   >= 10 ? d.Day.ToString(CultureInfo.InvariantCulture)   : "0" + d.Day;

                string h      = d.Hour   >= 10 ? d.Hour.ToString(CultureInfo.InvariantCulture)   : "0" + d.Hour;
                string m      = d.Minute >= 10 ? d.Minute.ToString(CultureInfo.InvariantCulture) : "0" + d.Minute;
                string s      = d.Second >= 10 ? d.Second.ToString(CultureInfo.InvariantCulture) : "0" + d.Second;

                return jahr + "-" + monat + "-" + tag + "-" + h + "-" + m + "-" + s;
            }
        }

        /// <summary>
        /// Name of the backup subfolder chosen in BtnBackupClick; when empty, ManageFileThread uses
        /// BackupTimestampFolder instead.
        /// </summary>
        public string NewSubfolderName { get; set; }

        /// <summary>
        /// Verschiebt die Dateien aus der Sichern-Liste abhängig von 
        /// den Einstellungen der Optionen. 
        /// </summary>
        private void ManageFileThread() {
            //setze das Zielverzeichnis
            string destinationPath
                = Path.Combine(PropertiesBackupPath, String.IsNullOrEmpty(NewSubfolderName) ? BackupTimestampFolder : NewSubfolderName);

            // The progress handler ignores 0, so this report changes no display.
            _workerThreadManageFiles.ReportProgress(0);

            //hole einstellungen
            var doBackup                = PropertiesBackupFiles;
            // All settings are read into locals once, so changes made while the pass runs do not
            // affect it.
            var doRemoveSmallImages     = PropertiesSmallImagesRemove;
            var doRemoveLiveView        = PropertiesLiveViewVideosRemove;
            var doRemoveOtherFiles      = PropertiesOtherFilesRemove;
            var doRemoveDuplicateImages = PropertiesDuplicateImagesRemove;
            var doRemoveDuplicateVideos = PropertiesDuplicateVideosRemove;
            var doRemoveDuplicateOthers = PropertiesDuplicateOtherFilesRemove;
            var doRemoveWrongCharfiles  = PropertiesWrongCharFilesRemove;
            var doRemoveLongfilesnames  = PropertiesLongFileNamesRemove;
            var doRemoveNoExifdatefiles = PropertiesNoExifDateRemove;

            var doBackupSmallImages     = PropertiesSmallImagesBackup;
            var doBackupLiveView        = PropertiesLiveViewVideosBackup;
            var doBackupOtherFiles      = PropertiesOtherFilesBackup;
            var doBackupDuplicateImages = PropertiesDuplicateImagesBackup;
            var doBackupDuplicateVideos = PropertiesDuplicateVideosBackup;
            var doBackupDuplicateOthers = PropertiesDuplicateOtherFilesBackup;
            var doBackupWrongCharfiles  = PropertiesWrongCharFilesBackup;
            var doBackupLongfilesnames  = PropertiesLongFileNamesBackup;
            var doBackupNoExifdatefiles = PropertiesNoExifDateBackup;

            var doRemoveEmptyFolders    = PropertiesEmptyFoldersRemove;

            var tmpWidthSmallImage      = PropertiesSmallImageWidth;
            var tmpHeightSmallImage     = PropertiesSmallImageHeight;
            var tmpLiveViewSeconds      = PropertiesLiveViewSeconds;

            _filesDeleted  = 0;
            _filesBackedUp = 0;

            //Erstellt die Liste der zu bearbeitenden Dateien
            var lstManageFiles = new List<FileInformation>();

            // The work list comes from the grid rows, so only the files the current filter shows
            // are processed.
            foreach (DataGridViewRow r in _grid.Rows){
                var info = r.DataBoundItem as GridTOFileInformation;
                if (info != null) {
                    lstManageFiles.Add(info.Info);
                }
            }
            // The shared progress state is reset for this pass before the loop.
            _currentFileIndex = 0;
            _stopwatch.Restart();
            _countProcessed = lstManageFiles.Count;

            foreach (var fi in lstManageFiles) {
                bool needBackup = false;
                bool needRemove = false;
                bool isMoved    = false;

                _currentFileIndex++;

                // In the backup pass a category counts only if its backup flag is set. If its
                // remove flag is set too, the file is moved; otherwise it is copied. A move in any
                // category wins over a copy.
                if (doBackup) {
                    // Stays empty until a target is computed, so an error raised before that shows
                    // an empty target.
                    string targetFi = String.Empty;
                    try {
                        // Only FileType 'Bild' counts as a small image; raws and videos never do.
                        // A width or a height below its limit is enough.
                        if (doBackupSmallImages && fi.FileType == "Bild") {
                            if ((fi.Width  < tmpWidthSmallImage) || (fi.Height < tmpHeightSmallImage)) {
                                if (doRemoveSmallImages){ isMoved = true; } else { needBackup = true; }
                            }
                        }

                        // A 3-second video counts as live view with the default limit of 4; a
                        // 4-second one does not.
                        if (doBackupLiveView && fi.FileType == "Video") {
                            if (fi.Duration < tmpLiveViewSeconds) {
                                if (doRemoveLiveView){ isMoved = true; } else { needBackup = true; }
                            }
                        }

                        if (doBackupOtherFiles && fi.FileType == "???") {
                            if (doRemoveOtherFiles) {
                                isMoved    = true;
                            } else {
                                needBackup = true;
                            }
                        }

                        // The duplicate lists hold only second and later copies, so the first file
                        // of each key is never backed up or moved here.
                        if (doBackupDuplicateImages) {
                            if (fi.FileType == "Bild" || fi.FileType == "Raw") {
                                if (_lstDuplicatedImages.Contains(fi) || _lstDuplicatedRaws.Contains(fi)) {
                                    if (doRemoveDuplicateImages){ isMoved = true; } else { needBackup = true; }
                                }
                            }
                        }

                        if (doBackupDuplicateVideos) {
                            if (fi.FileType == "Video") {
                                if (_lstDuplicatedVideos.Contains(fi)) {
                                    if (doRemoveDuplicateVideos){ isMoved = true; } else { needBackup = true; }
                                }
                            }
                        }

                        if (doBackupDuplicateOthers && fi.FileType == "???" && _lstDuplicatedOtherfiles.Contains(fi)) {
                            if (doRemoveDuplicateOthers) {
                                isMoved    = true;
                            } else {
                                needBackup = true;
                            }
                        }

                        // Both the name test and membership in the category list are required.
                        if (doBackupWrongCharfiles && ContainsWrongMiveniaChar(fi.FileName) && _lstWrongCharfiles.Contains(fi)) {
                            if (doRemoveWrongCharfiles) {
                                isMoved    = true;
                            } else {
                                needBackup = true;
                            }
                        }

                        if (doBackupLongfilesnames && fi.FileNameWithoutExtension.Length > _maxLenFileName && _lstLongFilenames.Contains(fi)) {
                            if (doRemoveLongfilesnames) {
                                isMoved    = true;
                            } else {
                                needBackup = true;
                            }
                        }
                        // Images and raws without a date qualify only if they are still in
                        // _lstNoExifDate.
                        if (doBackupNoExifdatefiles) {
                            if (fi.FileType=="Bild" || fi.FileType=="Raw") {
                                if (!fi.HasDateTimeOriginal && _lstNoExifDate.Contains(fi)) {
                                    if (doRemoveNoExifdatefiles) {  isMoved = true; } else { needBackup = true; }
                                }
                            }
                        }
                        // A file with a copy in one category and a move in another is moved.
                        if (needBackup && !isMoved) {
                            // File.Copy does not overwrite, so an existing target throws and lands
                            // in the catch below, for example when the same named subfolder is
                            // used twice.
                            targetFi = CreateShaddowFolder(_txtRootFolder.Text, destinationPath, fi.CompletePath);
                            File.Copy(fi.CompletePath, targetFi);
                            _filesBackedUp ++;
                            Logger.Info("Datei gesichert: " + fi.CompletePath);
                        }else if (isMoved) {
                            // A move counts as both backed up and deleted. RemoveItem by path
                            // takes the file out of every list, running on the UI thread.
                            targetFi = CreateShaddowFolder(_txtRootFolder.Text, destinationPath, fi.CompletePath);
                            File.Move(fi.CompletePath, targetFi);
                            RemoveItem(fi.CompletePath);
                            _filesBackedUp++;
                            _filesDeleted++;
                            Logger.Info("Datei verschoben " + fi.CompletePath + " --> " + targetFi);
                        }
                    } catch (Exception ex) {
                        // The error is shown and logged, and the loop goes on with the remove pass
                        // and the next file.
                        string msg = "Problem beim Kopieren einer Datei" + Environment.NewLine +
                                     "Quelle: " + fi.CompletePath        + Environment.NewLine +
                                     "Ziel: "   + targetFi               + Environment.NewLine +
                                     "Fehler: " + ex.Message;
                        XMessageBox.Show(msg, "Datei Kopieren", true);
                        Logger.Error(msg);
                    }
                }

                // wenn eine Datei kopiert wird, muss sie nicht zusätzlich gelöscht werden
                // denn sie wird bereits verschoben 
                if (!isMoved) { 
                    // Runs only for files that were not moved. Any category with its Remove flag
                    // decides here regardless of its Backup flag, so with the master backup switch
                    // off a category set to remove and back up deletes without copying.
                    try {
                        if (doRemoveSmallImages && fi.FileType == "Bild") {
                            if ((fi.Width < tmpWidthSmallImage) || (fi.Height < tmpHeightSmallImage)) {
                                needRemove = true;
                            }
                        }

                        if (doRemoveLiveView && fi.FileType == "Video") {
                            if (fi.Duration < tmpLiveViewSeconds) {
                                needRemove = true;
                            }
                        }

                        if (doRemoveOtherFiles && fi.FileType == "???") {
                            needRemove = true;
                        }

                        if (doRemoveDuplicateImages) {
                            if (fi.FileType == "Bild" || fi.FileType == "Raw") {
                                if (_lstDuplicatedImages.Contains(fi)) {
                                    needRemove = true;
                                }
                                if (_lstDuplicatedRaws.Contains(fi)) {
                                    needRemove = true;
                                }
                            }
                        }

                        if (doRemoveDuplicateVideos && (fi.FileType == "Video" && _lstDuplicatedVideos.Contains(fi))) {
                            needRemove = true;
                        }

                        if (doRemoveDuplicateOthers && (fi.FileType == "???" && _lstDuplicatedOtherfiles.Contains(fi))) {
                            needRemove = true;
                        }
                        if (doRemoveWrongCharfiles && ContainsWrongMiveniaChar(fi.FileName) && _lstWrongCharfiles.Contains(fi)) {
                            needRemove = true;
                        }

                        if (doRemoveLongfilesnames && fi.FileNameWithoutExtension.Length > _maxLenFileName && _lstLongFilenames.Contains(fi)) {
                            needRemove = true;
                        }

                        if (doRemoveNoExifdatefiles) {
                            if (fi.FileType=="Bild" || fi.FileType=="Raw") {
                                if (!fi.HasDateTimeOriginal && _lstNoExifDate.Contains(fi)) {
                                    needRemove = true;            
                                }
                            }
                        }
                        // RemoveFile reports its own errors and returns false, so only real
                        // deletions are counted.
                        if (needRemove && RemoveFile(fi)) {
                            _filesDeleted ++;
                        }
                    }catch (Exception ex) {
                        string msg = "Problem beim Löschen einer Datei" + Environment.NewLine +
                                     "Datei: "   + fi.CompletePath       + Environment.NewLine +
                                     "Fehler: " + ex.Message;
                        XMessageBox.Show(msg, "Datei Löschen", true);
                        Logger.Error(msg);
                    }
                }

                // Cancellation is checked after each file and also skips the empty-folder cleanup.
                // Progress is index × 100 / count: file 3 of 7 gives 42.
                if (!_workerThreadManageFiles.CancellationPending) {
                    long percentComplete    = _currentFileIndex * 100 / lstManageFiles.Count;
                    var progress            = (int) percentComplete;
                    if (progress > 0){
                        _workerThreadManageFiles.ReportProgress(progress);
                    }
                } else {
                    return;
                }
            }

            //leere Verzeichnsse löschen 
            if (doRemoveEmptyFolders && Directory.Exists(_txtRootFolder.Text)) {
                // Runs after all files, and only when the pass was not cancelled.
                Logger.Info("Lösche leere Verzeichnisse unter " + _txtRootFolder.Text);
                removeEmptyDirectory(_txtRootFolder.Text);
            }
        }

        /// <summary>
        /// True when the name contains any of the characters in invalidChars: 'a#b.jpg' gives true,
        /// 'ab.jpg' false, and null or empty false.
        /// </summary>
        public static bool ContainsWrongMiveniaChar(string name) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                if (String.IsNullOrEmpty(name))
                    return false;

                string invalidChars = "#^~|?";
                return invalidChars.Any(name.Contains);
            }
        }

        /// <summary>
        /// Clears read-only, deletes and drops the entry from every list. Errors are shown and
        /// logged, not thrown; the result tells whether the file was deleted.
        /// </summary>
        private bool RemoveFile(FileInformation fi) {
            // RemoveItem with a FileInformation marshals to the UI thread, so this method serves
            // both the manage worker and the menu.
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                try {
                    // File.Delete refuses read-only files, so the attribute is reset first.
                    File.SetAttributes(fi.CompletePath, FileAttributes.Normal);
                    File.Delete(fi.CompletePath);
                    RemoveItem(fi);
                    Logger.Info("Datei gelöscht: " + fi.CompletePath);
                    return true;
                }catch (Exception ex) {
                    string msg = "Problem beim Löschen einer Datei" + Environment.NewLine +
                                 "Datei: " + fi.CompletePath        + Environment.NewLine +
                                 "Fehler: " + ex.Message;
                    XMessageBox.Show(msg, "Datei Löschen", true);
                    Logger.Error(msg);
                    return false;
                }
            }
        }

        /// <summary>
        /// Moves the file on disk and then replaces its entry through UpdateItem with a clone
        /// pointing to the new path. Errors are shown and logged, not thrown.
        /// </summary>
        private void RenameFile(FileInformation fi, string newFileCompletePath) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                try{
                    File.SetAttributes(fi.CompletePath, FileAttributes.Normal);
                    File.Move(fi.CompletePath, newFileCompletePath);
                    UpdateItem(fi, FileInformation.Clone(fi, newFileCompletePath));

                    Logger.InfoFormat("Datei {0} umbenannt zu {1}", fi.CompletePath, newFileCompletePath);
                }catch (Exception ex){
                    string msg = "Problem beim Umbenennen einer Datei" + Environment.NewLine +
                                 "Datei: " + fi.CompletePath + Environment.NewLine +
                                 "Fehler: " + ex.Message;
                    XMessageBox.Show(msg, "Datei Umbenennen", true);
                    Logger.Error(msg);
                }
            }
        }

        // Entfernt ein Item aus diversen Containern
        private void RemoveItem(string fiPath){
            // Removes every entry with this path from all category lists and _allFileInfos, the
            // path from the list box and the first matching row from the grid's bound list, then
            // refreshes both counters. A call from another thread is posted to the UI thread and
            // waited for; watcher events and the manage worker arrive that way.
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                if (_grid.InvokeRequired) {
                    IAsyncResult iAsyncResult = _grid.BeginInvoke(new UpdateUiDelegateString(RemoveItem), fiPath);
                    _grid.EndInvoke(iAsyncResult);
                    return;
                }

                // Without a window handle nothing is removed at all.
                if (!_grid.IsHandleCreated) {
                    return;
                }

                if (_grid.IsDisposed) {
                    throw new Exception("Objects ist bereits disposed.");
                }

                SafeDelete(_lstDuplicatedVideos, fiPath);
                SafeDelete(_lstDuplicatedImages, fiPath);
                SafeDelete(_lstDuplicatedRaws, fiPath);
                SafeDelete(_lstDuplicatedOtherfiles, fiPath);
                SafeDelete(_lstWrongCharfiles, fiPath);
                SafeDelete(_lstLongFilenames, fiPath);
                SafeDelete(_lstNoExifDate, fiPath);

                SafeDelete(_allFileInfos, fiPath);

                _lstFilesFound.Items.Remove(fiPath);
                // Removing through the bound IBindingList updates the grid; the loop stops right
                // after, since the row collection has changed.
                foreach (DataGridViewRow r in _grid.Rows){
                    if (r == null) 
                        continue;
                    var info = r.DataBoundItem as GridTOFileInformation;
                    if (info != null && info.FilePath == fiPath) {
                        ((IBindingList) _grid.DataSource).Remove(r.DataBoundItem);
                        break;
                    }
                }
                _lblSortedElementsCount.Text = _grid.Rows.Count.ToString(CultureInfo.InvariantCulture);
                _lblCountFiles.Text          = _allFileInfos.Count.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same effect as the path overload but matches the object itself through List.Remove,
        /// which removes only the first equal entry per list. No handle or disposal check is made
        /// here.
        /// </summary>
        private void RemoveItem(FileInformation fi) {
            if (_grid.InvokeRequired) {
                IAsyncResult iAsyncResult = _grid.BeginInvoke(new Action<FileInformation>(RemoveItem), fi);
                _grid.EndInvoke(iAsyncResult);
                return;
            }

            _lstDuplicatedVideos.Remove(fi);
            _lstDuplicatedImages.Remove(fi);
            _lstDuplicatedRaws.Remove(fi);
            _lstDuplicatedOtherfiles.Remove(fi);
            _lstWrongCharfiles.Remove(fi);
            _lstLongFilenames.Remove(fi);
            _lstNoExifDate.Remove(fi);

            _lstFilesFound.Items.Remove(fi.CompletePath);
            foreach (DataGridViewRow r in _grid.Rows) {
                if (r == null)
                    continue;
                var info = r.DataBoundItem as GridTOFileInformation;
                if (info != null && info.FilePath == fi.CompletePath) {
                    ((IBindingList) _grid.DataSource).Remove(r.DataBoundItem);
                    break;
                }
            }
            _allFileInfos.Remove(fi);

            _lblSortedElementsCount.Text = _grid.Rows.Count.ToString(CultureInfo.InvariantCulture);
            _lblCountFiles.Text = _allFileInfos.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Does nothing if fiOld is not in the list. It rebuilds all categories and duplicate keys
        /// from scratch, and the grid and the path list keep their rows and order, with the renamed entry
        /// swapped in.
        /// </summary>
        private void UpdateItem(FileInformation fiOld, FileInformation fiNew) {
            // An object not found in _allFileInfos ends the update, so the views stay unchanged.
            if (!_allFileInfos.Remove(fiOld))
                return;
            _allFileInfos.Add(fiNew);

            // The path list keeps its position for the renamed entry.
            int listIndex = _lstFilesFound.Items.IndexOf(fiOld.CompletePath);
            if (listIndex >= 0)
                _lstFilesFound.Items[listIndex] = fiNew.CompletePath;

            // Categories and keys are rebuilt from scratch, because the new name can change the
            // type, the name checks and the key.
            _lstDuplicatedImages.Clear();
            _lstDuplicatedRaws.Clear();
            _lstDuplicatedOtherfiles.Clear();
            _lstDuplicatedVideos.Clear();
            _lstWrongCharfiles.Clear();
            _lstLongFilenames.Clear();
            _lstNoExifDate.Clear();
            _mapItemKeys.Clear();
            foreach (var fileInformation in _allFileInfos) {
                fileInformation.FileType = ExifAnalyzer.GetFileTypeName(fileInformation.FileName);

                if (ContainsWrongMiveniaChar(fileInformation.FileName)) {
                    _lstWrongCharfiles.Add(fileInformation);
                }

                if (fileInformation.FileNameWithoutExtension.Length > _maxLenFileName) {
                    _lstLongFilenames.Add(fileInformation);
                }

                // Here every file without an original date is added, whatever its type.
                if (!fileInformation.HasDateTimeOriginal) {
                    _lstNoExifDate.Add(fileInformation);
                }

                string key = fileInformation.Key.Key();
                if (_mapItemKeys.ContainsKey(key)) {
                    string itemType = fileInformation.Key.ItemType();
                    switch (itemType) {
                        case "Bild":
                            _lstDuplicatedImages.Add(fileInformation);
                            break;

                        case "Raw":
                            _lstDuplicatedRaws.Add(fileInformation);
                            break;

                        case "Video":
                            _lstDuplicatedVideos.Add(fileInformation);
                            break;

                        case "???":
                            _lstDuplicatedOtherfiles.Add(fileInformation);
                            break;
                    }

                    _mapItemKeys[key].Add(fileInformation);
                }
                else {
                    _mapItemKeys[key] = new List<FileInformation> { fileInformation };
                }
            }

            //Update gewählt
            var lstBoundItems = new List<GridTOFileInformation>();
            // Rows keep their current order; only the row for the old path is swapped for the new
            // file.
            foreach (DataGridViewRow r in _grid.Rows) {
                if (r == null)
                    continue;
                var info = r.DataBoundItem as GridTOFileInformation;
                if (info != null) {
                    lstBoundItems.Add(info.FilePath == fiOld.CompletePath ? new GridTOFileInformation(fiNew) : info);
                }
            }
            _grid.DataSource = SortableBindingList<GridTOFileInformation>.GetList(lstBoundItems);
        }

        //Löscht alle Elemente mit path in src.
        private static void SafeDelete(ICollection<FileInformation> src, string path) {
            using (LogManager.GetTracer(Logger)) {
                // Matches are gathered first and removed afterwards, because removing while
                // enumerating src would throw. Every entry with the path goes, so two objects for
                // one path are both removed.
                var lDel = new List<FileInformation>();
                foreach (var fileInformation in src) {
                    if (fileInformation.CompletePath == path) {
                        lDel.Add(fileInformation);
                    }
                }

                foreach (var fileInformation in lDel) {
                    src.Remove(fileInformation);
                }
                lDel.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Freezes the form except the status strip, so progress and cancel stay usable while the
        /// manage worker runs; ManageFilesWorkerThreadCompleted ends the suspension.
        /// </summary>
        private void ManageFiles() {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                Suspender susp = Suspender.ShowSandTimerAndSuspend(this);
                susp.RemoveControl(_statusStrip);

                _currentFileIndex = 0;
                _progressBar.Visible = true;
                _btnCancel.Visible = true;
                _btnCancel.Enabled = true;

                _workerThreadManageFiles.RunWorkerAsync();
            }
        }

        /// <summary>
        /// A scan starts only when the settings dialog returns true; the tooltips and the process
        /// button are updated either way.
        /// </summary>
        private void EditSettings() {
            using (LogManager.GetTracer(Logger)) {
                if (SettingsView.EditSettings(this)) {
                    ReadIncludeFolder();
                }
                UpdateTooltips();
            }
        }
        #region Anzeigenumschaltung

        /// <summary>
        /// Selects the first list entry equal to filepath, scrolls it to the top and shows the path
        /// page, which is tab index 1 because it was added second. No match leaves the view as it
        /// is.
        /// </summary>
        private void SwitchToList(string filepath) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                int i = 0;
                foreach (var item in _lstFilesFound.Items) {
                    if (item.ToString() == filepath) {
                        _lstFilesFound.SelectedItem = item;
                        _lstFilesFound.TopIndex = i;
                        _tabInfos.SelectTab(1);
                        return;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Lookup Fileinfo via datasource by path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private FileInformation GetFiForPath(string path) {
            // Searches only the rows the grid currently shows, so a file hidden by the filter
            // gives null.
            using (LogManager.GetTracer(Logger)) {
                foreach (DataGridViewRow r in _grid.Rows) {
                    if (r == null)
                        continue;
                    var info = r.DataBoundItem as GridTOFileInformation;
                    if (info != null && info.FilePath == path){
                        return info.Info;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Clears the selection, then selects every row with the path, scrolls to it and shows the
        /// grid page at tab index 0. With no match the selection ends up empty.
        /// </summary>
        private void SwitchToDetails(string filepath) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                _grid.ClearSelection();
                foreach (DataGridViewRow row in _grid.Rows) {
                    if (row == null)
                        continue;
                    var gti = row.DataBoundItem as GridTOFileInformation;
                    if (gti != null && gti.FilePath == filepath) {
                        _grid.Rows[row.Index].Selected = true;
                        _grid.FirstDisplayedScrollingRowIndex = row.Index;
                        _tabInfos.SelectTab(0);
                    }
                }
            }
        }

        /// <summary>
        /// The tab switches run before the search; SwitchToDetails then shows the grid page if a
        /// row matches, otherwise the path page stays visible.
        /// </summary>
        private void LstFilesFoundDoubleClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                var list = sender as ListBox;
                if (list != null && list.SelectedItems.Count > 0) {
                    string s = list.SelectedItem.ToString();
                    _tabInfos.SelectTab(0);
                    _tabInfos.SelectTab(1);
                    SwitchToDetails(s);
                }
            }
        }

        private void GridDoubleClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                var grid = sender as DataGridView;
                // Uses the first entry of SelectedRows.
                DataGridViewRow row = grid != null && grid.SelectedRows.Count > 0 ? grid.SelectedRows[0] : null;
                if (row != null) {
                    var gtoFile = (row.DataBoundItem as GridTOFileInformation);
                    if (gtoFile != null) {
                        SwitchToList(gtoFile.FilePath);
                    }
                }
            }
        }
        #endregion

        #region click events

        #region Controls

        private void BtnSelectRootFolderClicked(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                SelectSourceFolderAndStartScan();
            }
        }

        /// <summary>
        /// The chosen folder is stored, set as FileInformation.RootPath and scanned at once;
        /// cancelling the dialog changes nothing.
        /// </summary>
        private void SelectSourceFolderAndStartScan() {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                var dialog = new FolderBrowserDialogEx{
                    SelectedPath = String.Empty,
                    ShowNewFolderButton = false,
                    ShowEditBox = true,
                    Description = "Quellverzeichnis zur Analyse auswählen"
                };

                if (dialog.ShowDialog() == DialogResult.OK) {
                    _txtRootFolder.Text = dialog.SelectedPath;
                    // Writing through PropertiesRootPath saves the setting at once.
                    PropertiesRootPath = _txtRootFolder.Text;

                    FileInformation.RootPath = _txtRootFolder.Text;
                    ReadIncludeFolder();
                }
            }
        }

        /// <summary>
        /// Two confirmations in turn: IsDelete implies IsDeleteAny, so deleting without backup
        /// shows both warnings. A yes to either opens the settings and ends the click; a no goes
        /// on.
        /// </summary>
        private void BtnBackupClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                if (IsDelete) {
                    if (XMessageBox.Show("Dateien werden im Quellverzeichnis gelöscht, ohne sie zu sichern." + Environment.NewLine + Environment.NewLine +
                        "Sie können in den Einstellungen festlegen, diese Daten im Backupverzeicnis zu sichern." + Environment.NewLine +
                        "Möchten Sie die Einstellungen jetzt anpassen?", "Einstellungen anpassen",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, true, "beldaRix.htm#Einstellungen") == DialogResult.Yes) {
                        EditSettings();
                        return;
                    }
                }

                if (IsDeleteAny) {
                    if (XMessageBox.Show("Dateien werden im Quellverzeichnis gelöscht." + Environment.NewLine + Environment.NewLine +
                        "Sie können in den Einstellungen festlegen, dass keine Dateien gelöscht werden." + Environment.NewLine +
                        "Möchten Sie die Einstellungen jetzt anpassen?", "Einstellungen anpassen",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, true, "beldaRix.htm#Einstellungen") == DialogResult.Yes) {
                        EditSettings();
                        return;
                    }
                }

                // Reset on every click, so a name from an earlier run is never reused.
                NewSubfolderName = String.Empty;

                // The timestamp shown is only an example; ManageFileThread builds the real one
                // when it starts, a moment later.
                DialogResult result = XMessageBox.Show("Verschobene Dateien werden im Zielverzeichnis in einem Unterverzeichnis abgelegt." + Environment.NewLine +
                    "Name des Unterverzeichnis z.B.:" + BackupTimestampFolder + Environment.NewLine + Environment.NewLine + 
                    "Sie können hierzu auch einen eigenen sprechenden Namen vergeben (z.B. Duplikate)." + Environment.NewLine + Environment.NewLine + 
                    "Möchten Sie jetzt einen sprechenden Verzeichnisnamen vergeben?", "Zielverzeichnis benennen",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, true, "beldaRix.htm#Einstellungen");

                if (result == DialogResult.Cancel)
                    return;

                string s;
                // A yes whose name dialog is cancelled still goes on, with the timestamp folder.
                if (result == DialogResult.Yes && dlgEnterFolderName.EnterNewSubfolderName(PropertiesBackupPath, out s)) {
                    NewSubfolderName = s;
                }

                ManageFiles();
            }
        }

        /// <summary>
        /// With 2 video, 3 image, 1 raw and 0 other duplicates the total is 6 and the image line
        /// reads '4 doppelte Bilder - (1 Raw)', because the image figure includes the raws.
        /// </summary>
        private void BtnShowDuplicatesClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                int cntVideos = _lstDuplicatedVideos.Count;
                int cntImages = _lstDuplicatedImages.Count;
                int cntRaws = _lstDuplicatedRaws.Count;
                int cntOthers = _lstDuplicatedOtherfiles.Count;
                int cntWrongChars = _lstWrongCharfiles.Count;
                int cntLongNames = _lstLongFilenames.Count;
                int cntNoExifDates = _lstNoExifDate.Count;

                string message = "Es wurden {0} doppelte Dateien gefunden:" + Environment.NewLine + Environment.NewLine +
                                 "{1} doppelte Videos" + Environment.NewLine +
                                 "{2} doppelte Bilder - ({3} Raw)" +
                                 Environment.NewLine + "{4} doppelte sonstige Dateien. " + Environment.NewLine + Environment.NewLine;

                string info = String.Format(message, cntVideos + cntImages + cntRaws + cntOthers, cntVideos, cntImages + cntRaws, cntRaws, cntOthers);
                if (cntWrongChars > 0) {
                    info += Environment.NewLine + String.Format("{0} Dateien mit ungültigen Dateinamen für mivenia Import.", cntWrongChars);
                }

                if (cntLongNames > 0) {
                    info += Environment.NewLine + String.Format("{0} Dateien mit zu langen Dateinamen für Dateiname als Schlagwort beim mivenia Import.", cntLongNames);
                }

                // The no-date count is shown only while SimpleAnalysis is off.
                if (cntNoExifDates > 0 && !ExifAnalyzer.SimpleAnalysis) {
                    info += Environment.NewLine + String.Format("{0} Dateien ohne EXIF Datum (DateTimeOriginal).", cntNoExifDates);
                }

                XMessageBox.Show(info, "Doppelte Dateien", false, "beldaRix.htm#Einstellungen");
            }
        }

        #region Filter

        /// <summary>
        /// Asks the filter dialog for the criteria and rebuilds the grid and the path list from
        /// _allFileInfos. A set filter with an empty type list ends without changing the view. Per
        /// file the regex, character, name-length and date tests run first, and the type branch
        /// then adds it at most once.
        /// </summary>
        private void BtnFilterClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                List<string> lstFilter;
                
                //WrongChars
                bool isWrongCharFilterSet;
                //LongeFilename
                bool isLongFilenameFilterSet;
                //Zeitraum
                bool isDateTimeFilterSet;
                DateTime startDate;
                DateTime endDate;
                //Duplikate
                bool isDuplicateFilterSet;
                //ExifDate
                bool isFilterWithNoExifDate;
                //RegEx
                string regExFilter;

                bool isFilterSet                = FilterFileType.GetFilterElements(_allFileInfos, 
                                                                                    EnumeratorHelper.Count(AllImages), 
                                                                                    EnumeratorHelper.Count(AllRaws), 
                                                                                    EnumeratorHelper.Count(AllVideos), 
                                                                                    EnumeratorHelper.Count(AllOtherfiles), 
                                                                                    EnumeratorHelper.Count(AllWrongCharFiles), 
                                                                                    EnumeratorHelper.Count(AllLongFilenames),
                                                                                    out lstFilter, 
                                                                                    out isWrongCharFilterSet, out isLongFilenameFilterSet, 
                                                                                    out isDateTimeFilterSet, out startDate, out endDate,
                                                                                    out isDuplicateFilterSet, out isFilterWithNoExifDate, out regExFilter);

                //wenn Filter gesetzt wurde aber nicht gepasst hat: Mache nichts
                if (isFilterSet && lstFilter.Count == 0) return;

                // The filter button shows its active image, and the count label appears, only
                // while a filter is set.
                _btnFilter.Image = isFilterSet ? Resources.FilterAktiv : Resources.Filter;
                _lblSortedElementsLabel.Visible = isFilterSet;
                _lblSortedElementsCount.Visible = isFilterSet;

                var lstBoundItems = new List<GridTOFileInformation>();

                _lstFilesFound.Items.Clear();

                // Without a filter every type is shown; with one only the listed types.
                bool isJpegShown            = !isFilterSet || lstFilter.Contains("Bild");
                bool isRawShown             = !isFilterSet || lstFilter.Contains("Raw");
                bool isVideoShown           = !isFilterSet || lstFilter.Contains("Video");
                bool isOtherShown           = !isFilterSet || lstFilter.Contains("???");
                var filterRegEx             = !String.IsNullOrEmpty(regExFilter);
                Regex r = null;
                // An invalid expression is reported and then ignored, so the rest of the filter
                // still applies.
                if (filterRegEx) {
                    try {
                        r = new Regex(regExFilter);
                    } catch (ArgumentException) {
                        XMessageBox.Show("Der eingegebene reguläre Ausdruck im Filter ist ungültig" + Environment.NewLine +
                                         "Eingegebener Ausdruck: " + regExFilter + Environment.NewLine + Environment.NewLine + 
                                         "Weitere Informationen zum Aufbau von regulären Ausdrücken finden Sie hier:" + Environment.NewLine +
                                         "https://de.wikipedia.org/wiki/Regul%C3%A4rer_Ausdruck" + Environment.NewLine + Environment.NewLine +
                                         "Es wird derzeit nicht nach dem Pattern gefiltert. Um das zu ändern, " + Environment.NewLine + 
                                         "korrigieren Sie Ihre Einstellung und versuchen es anschließend erneut.",
                            "Regulärer Ausdruck", false, "beldaRix.htm#Einstellungen");
                        filterRegEx = false;
                    }
                }
                foreach (var fileInformation in _allFileInfos) {
                    // IsMatch finds the pattern anywhere in the file name; anchors in the pattern
                    // are needed to match the whole name.
                    if (filterRegEx && !r.IsMatch(fileInformation.FileName))
                        continue;

                    if (isWrongCharFilterSet && !ContainsWrongMiveniaChar(fileInformation.FileName))
                        continue;

                    if (isLongFilenameFilterSet && fileInformation.FileNameWithoutExtension.Length <= _maxLenFileName)
                        continue;

                    //nur Dateien im gewählten Zeitraum anzeigen
                    //wenn keine Daten im Filer gesetzt sind, wird jede Datei angezeigt
                    if (isDateTimeFilterSet) {
                        // Compares the file's last-change date, not its original date, with both
                        // bounds inclusive.
                        var lChanged = fileInformation.LastChanged;
                        if (lChanged < startDate || lChanged > endDate)
                            continue;
                    }

                    // The four checks cover the four combinations of no-date and duplicate filter,
                    // exactly one of which applies, so each image is added once: both set gives
                    // duplicates without date, no-date alone gives images without date, duplicate
                    // alone gives duplicates, neither gives every image.
                    if (fileInformation.FileType == "Bild" && isJpegShown) {
                        //wenn nur Dateien ohne ExifDate angezeigt werden sollen: isFilterWithNoExifDate
                        if (isFilterWithNoExifDate) {
                            if (isDuplicateFilterSet && !fileInformation.HasDateTimeOriginal && _lstDuplicatedImages.Contains(fileInformation)) {
                                lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                _lstFilesFound.Items.Add(fileInformation.CompletePath);
                            }
                        }
                        if (isFilterWithNoExifDate && !isDuplicateFilterSet && !fileInformation.HasDateTimeOriginal) {
                            lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                            _lstFilesFound.Items.Add(fileInformation.CompletePath);
                        }
                        if (!isFilterWithNoExifDate && !isDuplicateFilterSet) {
                            lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                            _lstFilesFound.Items.Add(fileInformation.CompletePath);
                        }
                        if (!isFilterWithNoExifDate) {
                            if (isDuplicateFilterSet && _lstDuplicatedImages.Contains(fileInformation)) {
                                lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                _lstFilesFound.Items.Add(fileInformation.CompletePath);
                            }
                        }
                    }
                    else if (fileInformation.FileType == "Raw" && isRawShown) {
                        //wenn nur Dateien ohne ExifDate angezeigt werden sollen: isFilterWithNoExifDate
                        if (isFilterWithNoExifDate) {
                            // Raws follow the same four combinations, checked against the raw
                            // duplicate list.
                            if (isDuplicateFilterSet && !fileInformation.HasDateTimeOriginal && _lstDuplicatedRaws.Contains(fileInformation)) {
                                lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                _lstFilesFound.Items.Add(fileInformation.CompletePath);
                            }
                        }
                        if (isFilterWithNoExifDate && !isDuplicateFilterSet && !fileInformation.HasDateTimeOriginal) {
                            lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                            _lstFilesFound.Items.Add(fileInformation.CompletePath);
                        }
                        if (!isFilterWithNoExifDate && !isDuplicateFilterSet) {
                            lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                            _lstFilesFound.Items.Add(fileInformation.CompletePath);
                        }
                        if (!isFilterWithNoExifDate) {
                            if (isDuplicateFilterSet && _lstDuplicatedRaws.Contains(fileInformation)) {
                                lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                _lstFilesFound.Items.Add(fileInformation.CompletePath);
                            }
                        }
                    }
                    else if (fileInformation.FileType == "Video" && isVideoShown) {
                        // Videos ignore the no-date filter; only the duplicate filter narrows
                        // them.
                        if (isDuplicateFilterSet) {
                            if (_lstDuplicatedVideos.Contains(fileInformation)) {
                                lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                _lstFilesFound.Items.Add(fileInformation.CompletePath);
                            }
                        } else {
                            lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                            _lstFilesFound.Items.Add(fileInformation.CompletePath);
                        }
                    }
                    else if (fileInformation.FileType == "???") {
                        // Other files also ignore the no-date filter. Files with a type outside
                        // these four are never added.
                        if (isOtherShown) {
                            if (isDuplicateFilterSet) {
                                if (_lstDuplicatedOtherfiles.Contains(fileInformation)) {
                                    lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                    _lstFilesFound.Items.Add(fileInformation.CompletePath);
                                }
                            } else {
                                lstBoundItems.Add(new GridTOFileInformation(fileInformation));
                                _lstFilesFound.Items.Add(fileInformation.CompletePath);
                            }
                        }
                    }
                }
                // The count label reports the rows now shown.
                _lblSortedElementsCount.Text = lstBoundItems.Count.ToString(CultureInfo.InvariantCulture);
                _grid.DataSource = SortableBindingList<GridTOFileInformation>.GetList(lstBoundItems);
            }}

        

        #endregion

        #endregion

        #region Contextmenu click events

        /// <summary>
        /// Removing before adding keeps one subscription per menu item even if this runs again.
        /// 'Öffnen mit...' and 'Ordner öffnen' are wired in the designer instead.
        /// </summary>
        private void UpdateCtxEvents() {
            _ctxMenuOpenFile.Click          -= ctxMenuOpenFileClick;
            _ctxMenuOpenFile.Click          += ctxMenuOpenFileClick;

            _deleteFile.Click               -= ctxMenuDeleteFileClick;
            _deleteFile.Click               += ctxMenuDeleteFileClick;

            _renameFile.Click               -= ctxMenuRenameFileClick;
            _renameFile.Click               += ctxMenuRenameFileClick;

            _showDuplicates.Click           -= ctxMenuShowDuplicatesClick;
            _showDuplicates.Click           += ctxMenuShowDuplicatesClick;

            _fileShowPath.Click             -= ctxMenuFileShowPathClick;
            _fileShowPath.Click             += ctxMenuFileShowPathClick;

            _fileShowDetails.Click          -= ctxMenuFileShowDetailsClick;
            _fileShowDetails.Click          += ctxMenuFileShowDetailsClick;

            _copyPathToClipboard.Click      -= ctxMenuCopyPathToClipboardClick;
            _copyPathToClipboard.Click      += ctxMenuCopyPathToClipboardClick;
        }

        /// <summary>
        /// Passes the context file's path to Process.Start.
        /// </summary>
        private void ctxMenuOpenFileClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    Process.Start(_fiInContext.CompletePath);
                }
            }
        }

        /// <summary>
        /// The path is quoted so a name with spaces arrives as one argument.
        /// </summary>
        private void ctxMenuOpenFileWithClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    _openFileDialog.FileName = String.Empty;
                    _openFileDialog.Filter = "Programme (*.exe)|*.exe";
                    _openFileDialog.Title = @"Bitte wählen Sie das Programm aus";

                    if (_openFileDialog.ShowDialog() == DialogResult.OK) {
                        Process.Start(_openFileDialog.FileName, "\"" + _fiInContext.CompletePath + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// With more than one grid row selected the whole selection is deleted after a
        /// confirmation; otherwise only the context file is deleted, without asking. The grid
        /// selection counts even when the menu was opened on the path list.
        /// </summary>
        private void ctxMenuDeleteFileClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    if (_grid.SelectedRows.Count > 1)
                        DeleteSelectedRows();
                    else
                        RemoveFile(_fiInContext);
                }
            }
        }

        /// <summary>
        /// Renaming handles one file only; ctxMenuContextMenuOpening also disables the item for a
        /// multiple selection.
        /// </summary>
        private void ctxMenuRenameFileClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    if (_grid.SelectedRows.Count > 1)
                    {
                        return;
                    }
                    string newFilePath;
                    string newFilename;

                    // The dialog returns the new complete path and the new name; only the path is
                    // used.
                    if (dlgRenameFile.EnterNewFilename(_fiInContext.CompletePath, out newFilePath, out newFilename)){
                        RenameFile(_fiInContext, newFilePath);
                    }
                }
            }
        }


        private void ctxMenuCopyPathToClipboardClick(object sender, EventArgs e) {
            if (_fiInContext != null) {
                Clipboard.SetText(_fiInContext.CompletePath);
            }
        }

        private void ctxMenuFileShowPathClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    SwitchToList(_fiInContext.CompletePath);
                }
            }
        }

        private void ctxMenuFileShowDetailsClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    SwitchToDetails(_fiInContext.CompletePath);
                }
            }
        }

        /// <summary>
        /// From the path list, 'Details anzeigen' is on while 'Pfad anzeigen' and 'Umbenennen' are
        /// off. From the grid, ShowContextMenuOnGrid has already set the items, and only renaming
        /// is limited to exactly one selected row.
        /// </summary>
        private void ctxMenuContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (!_contextOnGrid) {
                    _fileShowDetails.Enabled = true;
                    _fileShowPath.Enabled = false;
                    _renameFile.Enabled = false;
                }

                if (_contextOnGrid) {
                    _renameFile.Enabled = _grid.SelectedRows.Count == 1;
                }

            }
        }

        /// <summary>
        /// Enables the duplicates entry only when the context file's key maps to more than one
        /// file, which ctxMenuShowDuplicatesClick relies on.
        /// </summary>
        void ctxMenuOpened(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    _showDuplicates.Enabled = false;
                    if (_mapItemKeys.ContainsKey(_fiInContext.Key.Key())) {
                        _showDuplicates.Enabled = _mapItemKeys[_fiInContext.Key.Key()].Count > 1;
                    }
                }
            }
        }

        private void ctxMenuOpenFolderClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    string dirOfFile = Path.GetDirectoryName(_fiInContext.CompletePath);
                    if (!String.IsNullOrEmpty(dirOfFile)) {
                        Process.Start(dirOfFile);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the other files with the same key that still exist, then on yes opens every
        /// existing one, the context file included. Each opened file gets a FileSystemWatcher on
        /// its name, so deleting or renaming it outside removes it from the lists.
        /// </summary>
        private void ctxMenuShowDuplicatesClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                if (_fiInContext != null) {
                    string itemKey = _fiInContext.Key.Key();
                    string msg = "Duplikate zu " + _fiInContext.FileName + ":" + Environment.NewLine + Environment.NewLine;

                    // The key lookup succeeds because the menu item is enabled only for keys in
                    // _mapItemKeys.
                    foreach (var item in _mapItemKeys[itemKey]) {
                        if (item.CompletePath != _fiInContext.CompletePath && File.Exists(item.CompletePath))
                            msg += item.CompletePath + Environment.NewLine;
                    }

                    if (XMessageBox.Show(msg + Environment.NewLine + Environment.NewLine 
                     + "Möchten Sie alle Duplikate anzeigen?",
                     "Duplikate", 
                     MessageBoxButtons.YesNoCancel, 
                     MessageBoxIcon.Question, true, "beldaRix.htm#Einstellungen") == DialogResult.Yes) {
                        foreach (var item in _mapItemKeys[itemKey]) {
                            if (File.Exists(item.CompletePath)) {
                                string dirOfFile = Path.GetDirectoryName(item.CompletePath) ?? ".\\";
                                string filename = Path.GetFileName(item.CompletePath);
                                if (!String.IsNullOrEmpty(filename)) {
                                    // The watcher is held only by its event subscriptions;
                                    // HandleExternalFileDeletion disposes it after the first
                                    // delete or rename.
                                    var fileWatcher = new FileSystemWatcher(dirOfFile, filename) {
                                        IncludeSubdirectories = true
                                    };
                                    fileWatcher.Renamed += fileSystemWatcherRenamed;
                                    fileWatcher.Deleted += fileSystemWatcher_Deleted;
                                    fileWatcher.EnableRaisingEvents = true;
                                    Process.Start(item.CompletePath);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                HandleExternalFileDeletion(sender, e.FullPath);
            }
        }

        /// <summary>
        /// Disposes the reporting watcher, so each watcher reacts once, then removes the path.
        /// Watcher events arrive off the UI thread; RemoveItem marshals itself.
        /// </summary>
        private void HandleExternalFileDeletion(object sender, string path) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                var fsw = sender as FileSystemWatcher;
                fsw?.Dispose();

                RemoveItem(path);
            }
        }

        /// <summary>
        /// A rename counts as removal of the old path; the new name is not added.
        /// </summary>
        private void fileSystemWatcherRenamed(object sender, RenamedEventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                HandleExternalFileDeletion(sender, e.OldFullPath);
            }
        }

        #endregion

        private void TxtRootFolderTextChanged(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                EnableRefreshDirectory();
            }
        }

        private void BtnHelpClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                ShowOnlineHelp("beldaRix.htm");
            }
        }

        #region Statusmenü

        /// <summary>
        /// The green light has nothing to show, so it opens the settings.
        /// </summary>
        private void tsStateOKClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                EditSettings();
            }
        }

        /// <summary>
        /// Opens the warning log when the warning diagnose icon is visible, otherwise the settings.
        /// </summary>
        private void tsStateWarningClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (tsDiagnoseWarning.Visible) {
                    Process.Start(LogManager.WarningFile);
                } else {
                    EditSettings();
                }
            }
        }

        private void tsStateErrorClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (tsDiagnoseError.Visible) {
                    Process.Start(LogManager.ErrorFile);
                } else {
                    EditSettings();
                }
            }
        }

        private void tsDiagnoseErrorClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                Process.Start(LogManager.ErrorFile);
            }
        }

        private void tsDiagnoseWarningClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                Process.Start(LogManager.WarningFile);
            }
        }

        private void tsDiagnoseClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                Process.Start(LogManager.InfoFile);
            }
        }

        #region Statusbar

        /// <summary>
        /// The button is disabled so a second click does nothing; the workers see
        /// CancellationPending at their next check.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                _btnCancel.Enabled = false;

                if (_workerThreadManageFiles.IsBusy) {
                    _workerThreadManageFiles.CancelAsync();
                }

                if (_workerThreadFind.IsBusy) {
                    _workerThreadFind.CancelAsync();
                }
            }
        }

        private void BtnEditMessagesClick(object sender, EventArgs e) {
            using (LogManager.Tracer t = LogManager.GetTracer(Logger)) {
                using (var dlgXMessageboxManager = new XMessageBoxManager()) {
                    dlgXMessageboxManager.ShowDialog();
                }
            }
        }

        private void BtnSettingsClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                EditSettings();
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Asks before discarding results; ReadIncludeFolder clears again itself, so this Clear
        /// only empties the view earlier.
        /// </summary>
        private void BtnRereadFolderClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (XMessageBox.Show("Dateien im Quellverzeichnis erneut analysieren" + Environment.NewLine + 
                    "Quellverzeichnis: " + _txtRootFolder.Text + Environment.NewLine + 
                    Environment.NewLine +
                    "Zur erneuten Analyse werden die derzeit ermittelten Ergebnisse verworfen." +
                    Environment.NewLine + Environment.NewLine +
                    "Möchten Sie die Datein im konfigurierten Ordner wirklich erneut analysieren?",
                    "Quellverzeichnis erneut analysieren", 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question, true, "beldaRix.htm#Funktionen") != DialogResult.Yes) 
                    return;

                Clear();
                ReadIncludeFolder();
            }
        }

        /// <summary>
        /// Needs an existing source folder and a yes. The scan results are not refreshed
        /// afterwards, and errors from removeEmptyDirectory are not caught here.
        /// </summary>
        private void BtnCleanupEmptySubfoldersClick(object sender, EventArgs e) {
            using (LogManager.GetTracer(Logger)) {
                if (String.IsNullOrEmpty(_txtRootFolder.Text) || !Directory.Exists(_txtRootFolder.Text)){
                    Logger.Error("Verzeichnis existiert nicht...");
                    return;
                }

                if (XMessageBox.Show("Leere Unterverzeichnisse im Quellverzeichnis löschen" + Environment.NewLine + 
                    "Quellverzeichnis: " + _txtRootFolder.Text + Environment.NewLine +
                    Environment.NewLine +
                    "Möchten Sie die leeren Unterverzeichnisse löschen?",
                    "Unterverzeichnisse löschen", 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question, true, "beldaRix.htm#Funktionen") != DialogResult.Yes) 
                    return;
        
                Logger.Info("Lösche leere Verzeichnisse unter " + _txtRootFolder.Text);
                removeEmptyDirectory(_txtRootFolder.Text);
            }
        }

        /// <summary>
        /// Lazy: the tracer stays open until the enumeration ends, and an unbound row yields null.
        /// </summary>
        private IEnumerable<GridTOFileInformation> SelectedDisplays() {
            using (LogManager.GetTracer(Logger)) {
                foreach (DataGridViewRow row in _grid.SelectedRows) {
                    yield return row.DataBoundItem as GridTOFileInformation;
                }
            }
        }

        /// <summary>
        /// The count enumerates the sequence once; callers pass an array, so the grid is not walked
        /// again.
        /// </summary>
        private static bool ConfirmDelete(IEnumerable<GridTOFileInformation> selected) {
            using (LogManager.GetTracer(Logger)) {
                string info = "Es würden aktuell " + selected.Count() + " Dateien gelöscht.";

                if (XMessageBox.Show("Löschen ausgewählter Dateien" + Environment.NewLine + Environment.NewLine + info + Environment.NewLine + Environment.NewLine +
                                     "Möchten Sie die markierten Dateien löschen?",
                                     "Löschen markierter Zeilen",
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question, true, "beldaRix.htm#Einstellungen") != DialogResult.Yes) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// After confirmation GridFormatter.ExecuteOperation is called with OperationDelete; the
        /// files are deleted in GridFormatterBusinessObjectOperationExecuted.
        /// </summary>
        private void DeleteSelectedRows() {
            using (LogManager.GetTracer(Logger)) {
                if (!ConfirmDelete(SelectedDisplays().ToArray()))
                    return;
                GridFormatter.ExecuteOperation(_grid, OperationDelete);
            }
        }

        /// <summary>
        /// Reacts only to the delete operation coming from a grid.
        /// </summary>
        private void GridFormatterBusinessObjectOperationExecuted(object[] selectedItems, string operation, object sender) {
            using (LogManager.GetTracer(Logger)) {
                if (sender is DataGridView && operation == OperationDelete) {
                    DeleteSelectedItems(selectedItems);
                }
            }
        }

        /// <summary>
        /// Stops at the first item that is not a GridTOFileInformation; a failed deletion does not
        /// stop the loop, since DeleteSelectedItem still returns true.
        /// </summary>
        private void DeleteSelectedItems(IEnumerable<object> selectedItems) {
            foreach (object selectedItem in selectedItems) {
                if (!DeleteSelectedItem(selectedItem))
                    return;
            }
        }

        /// <summary>
        /// Deletes by the row's path and removes it through RemoveItem; errors are shown and
        /// logged. Returns false only for items of another type.
        /// </summary>
        private bool DeleteSelectedItem(object selectedItem) {
            using (LogManager.GetTracer(Logger)) {
                var fi = selectedItem as GridTOFileInformation;
                if (fi != null) {
                    try {
                        File.SetAttributes(fi.FilePath, FileAttributes.Normal);
                        File.Delete(fi.FilePath);
                        RemoveItem(fi.FilePath);
                        Logger.Info("Datei gelöscht: " + fi.FilePath);
                    } catch (Exception ex) {
                        string msg = "Problem beim Löschen einer Datei" + Environment.NewLine +
                                     "Datei: " + fi.FilePath         + Environment.NewLine +
                                     "Fehler: " + ex.Message;
                        XMessageBox.Show(msg, "Datei Löschen", true);
                        Logger.Error(msg);
                    }
                    return true;
                }
            }
            return false;
        }

        #region Delegates

        /// <summary>
        /// Delegate types for the BeginInvoke calls that move FindDuplicateFiles and RemoveItem
        /// with a path onto the UI thread.
        /// </summary>
        private delegate void UpdateUiDelegate();
        private delegate void UpdateUiDelegateString(string s);
        #endregion
    }
}
