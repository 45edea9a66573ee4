using System.ComponentModel;
using com.mivenia.framework.common.ui;
using com.mivenia.xfilesort.Properties;
using System.Windows.Forms;
using System.Drawing;

namespace com.mivenia.xfilesort
{
    partial class SettingsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Button _btnOK;
        private Button _btnCancel;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox _txtLiveViewLength;
        private Label label1;
        private GroupBox groupBox2;
        private Label label3;
        private TextBox _txtSmallImageWidth;
        private Label label4;
        private Label label5;
        private TextBox _txtSmallImageHeight;
        private Label label6;
        private GroupBox groupBox3;
        private CheckBox _chkDuplicateImagesRemove;
        private CheckBox _chkSmallImagesRemove;
        private CheckBox _chkLiveViewRemove;
        private GroupBox groupBox4;
        private CheckBox _chkBackup;
        private Button _btnSelectDestinationFolder;
        private TextBox _txtDestinationFolder;
        private Label label7;
        private CheckBox _chkDuplicateVideosRemove;
        private CheckBox _chkOtherFilesRemove;
        private CheckBox _chkDuplicateOthersRemove;
        private GroupBox groupBox5;
        private TextBox _txtPattern;
        private Label _lblPattern;
	    private GroupBox groupBox6;
        private Button _btnShowTraceLog;
        private Button _btnShowInfoLog;
        private Button _btnShowWarningLog;
        private Button _btnShowErrorLog;
        private Label label9;
        private ComboBox _cbDiagnoselevel;
        private LinkLabel _llDiagnoseDelete;
        private LinkLabel _llFoldersConfig;
        private GroupBox groupBox7;
        private CheckBox _chkDuplicateOthersBackup;
        private CheckBox _chkOtherFilesBackup;
        private CheckBox _chkDuplicateVideosBackup;
        private CheckBox _chkDuplicateImagesBackup;
        private CheckBox _chkSmallImagesBackup;
        private CheckBox _chkLiveViewBackup;
        private Button _btnCheckNoneRemove;
        private Button _btnCheckAllRemove;
        private Label label8;
        private Button _btnCheckNoneBackup;
        private Button _btnCheckAllBackup;
        private CheckBox _chkClearLogAtStart;
        private CheckBox _chkAutoChangeExtension;
        private LinkLabel _llSupport;
        private FramelessImageButton _btnHelp;
        private CheckBox _chkWrongCharFilesRemove;
        private CheckBox _chkDeleteEmptyFolders;
        private CheckBox _chkWrongCharFilesBackup;
        private CheckBox _chkLongFileNamesRemove;
        private CheckBox _chkLongFileNamesBackup;
        private LinkLabel _llSettingsPath;
        private LinkLabel _llLoggerPath;
        private CheckBox _chkNoExifDateRemove;
        private CheckBox _chkNoExifDateBackup;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsView));
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._chkAutoChangeExtension = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this._txtLiveViewLength = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this._txtSmallImageHeight = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._txtSmallImageWidth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._chkNoExifDateRemove = new System.Windows.Forms.CheckBox();
            this._chkLongFileNamesRemove = new System.Windows.Forms.CheckBox();
            this._chkWrongCharFilesRemove = new System.Windows.Forms.CheckBox();
            this._btnCheckNoneRemove = new System.Windows.Forms.Button();
            this._btnCheckAllRemove = new System.Windows.Forms.Button();
            this._chkDuplicateOthersRemove = new System.Windows.Forms.CheckBox();
            this._chkOtherFilesRemove = new System.Windows.Forms.CheckBox();
            this._chkDuplicateVideosRemove = new System.Windows.Forms.CheckBox();
            this._chkDuplicateImagesRemove = new System.Windows.Forms.CheckBox();
            this._chkSmallImagesRemove = new System.Windows.Forms.CheckBox();
            this._chkLiveViewRemove = new System.Windows.Forms.CheckBox();
            this._chkBackup = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._btnSelectDestinationFolder = new System.Windows.Forms.Button();
            this._txtDestinationFolder = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._llSettingsPath = new System.Windows.Forms.LinkLabel();
            this._llLoggerPath = new System.Windows.Forms.LinkLabel();
            this._llSupport = new System.Windows.Forms.LinkLabel();
            this._chkClearLogAtStart = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this._btnShowTraceLog = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this._btnShowInfoLog = new System.Windows.Forms.Button();
            this._cbDiagnoselevel = new System.Windows.Forms.ComboBox();
            this._btnShowWarningLog = new System.Windows.Forms.Button();
            this._llDiagnoseDelete = new System.Windows.Forms.LinkLabel();
            this._btnShowErrorLog = new System.Windows.Forms.Button();
            this._txtPattern = new System.Windows.Forms.TextBox();
            this._lblPattern = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this._chkDeleteEmptyFolders = new System.Windows.Forms.CheckBox();
            this._llFoldersConfig = new System.Windows.Forms.LinkLabel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this._chkNoExifDateBackup = new System.Windows.Forms.CheckBox();
            this._chkLongFileNamesBackup = new System.Windows.Forms.CheckBox();
            this._chkWrongCharFilesBackup = new System.Windows.Forms.CheckBox();
            this._btnCheckNoneBackup = new System.Windows.Forms.Button();
            this._btnCheckAllBackup = new System.Windows.Forms.Button();
            this._chkDuplicateOthersBackup = new System.Windows.Forms.CheckBox();
            this._chkOtherFilesBackup = new System.Windows.Forms.CheckBox();
            this._chkDuplicateVideosBackup = new System.Windows.Forms.CheckBox();
            this._chkDuplicateImagesBackup = new System.Windows.Forms.CheckBox();
            this._chkSmallImagesBackup = new System.Windows.Forms.CheckBox();
            this._chkLiveViewBackup = new System.Windows.Forms.CheckBox();
            this._btnHelp = new com.mivenia.framework.common.ui.FramelessImageButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Location = new System.Drawing.Point(528, 357);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(97, 23);
            this._btnOK.TabIndex = 0;
            this._btnOK.Text = "Übernehmen";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.BtnOKClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.Location = new System.Drawing.Point(425, 357);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(97, 23);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Abbrechen";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._chkAutoChangeExtension);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._txtLiveViewLength);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(185, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 71);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Life View Videos";
            // 
            // _chkAutoChangeExtension
            // 
            this._chkAutoChangeExtension.AutoSize = true;
            this._chkAutoChangeExtension.Location = new System.Drawing.Point(9, 44);
            this._chkAutoChangeExtension.Name = "_chkAutoChangeExtension";
            this._chkAutoChangeExtension.Size = new System.Drawing.Size(218, 17);
            this._chkAutoChangeExtension.TabIndex = 3;
            this._chkAutoChangeExtension.Text = "Dateierweiterung automatisch korrigieren";
            this._chkAutoChangeExtension.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Sekunden";
            // 
            // _txtLiveViewLength
            // 
            this._txtLiveViewLength.Location = new System.Drawing.Point(96, 22);
            this._txtLiveViewLength.Name = "_txtLiveViewLength";
            this._txtLiveViewLength.Size = new System.Drawing.Size(45, 20);
            this._txtLiveViewLength.TabIndex = 1;
            this._txtLiveViewLength.Text = "4";
            this._txtLiveViewLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dauer kürzer als";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this._txtSmallImageHeight);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this._txtSmallImageWidth);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(428, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(196, 71);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kleine Bilder";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(156, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Pixel";
            // 
            // _txtSmallImageHeight
            // 
            this._txtSmallImageHeight.Location = new System.Drawing.Point(105, 42);
            this._txtSmallImageHeight.Name = "_txtSmallImageHeight";
            this._txtSmallImageHeight.Size = new System.Drawing.Size(45, 20);
            this._txtSmallImageHeight.TabIndex = 4;
            this._txtSmallImageHeight.Text = "600";
            this._txtSmallImageHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Höhe kleiner als";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(156, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Pixel";
            // 
            // _txtSmallImageWidth
            // 
            this._txtSmallImageWidth.Location = new System.Drawing.Point(105, 22);
            this._txtSmallImageWidth.Name = "_txtSmallImageWidth";
            this._txtSmallImageWidth.Size = new System.Drawing.Size(45, 20);
            this._txtSmallImageWidth.TabIndex = 1;
            this._txtSmallImageWidth.Text = "800";
            this._txtSmallImageWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Breite kleiner als";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._chkNoExifDateRemove);
            this.groupBox3.Controls.Add(this._chkLongFileNamesRemove);
            this.groupBox3.Controls.Add(this._chkWrongCharFilesRemove);
            this.groupBox3.Controls.Add(this._btnCheckNoneRemove);
            this.groupBox3.Controls.Add(this._btnCheckAllRemove);
            this.groupBox3.Controls.Add(this._chkDuplicateOthersRemove);
            this.groupBox3.Controls.Add(this._chkOtherFilesRemove);
            this.groupBox3.Controls.Add(this._chkDuplicateVideosRemove);
            this.groupBox3.Controls.Add(this._chkDuplicateImagesRemove);
            this.groupBox3.Controls.Add(this._chkSmallImagesRemove);
            this.groupBox3.Controls.Add(this._chkLiveViewRemove);
            this.groupBox3.Location = new System.Drawing.Point(15, 91);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(301, 110);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dateien und Ordner aussortieren";
            // 
            // _chkNoExifDateRemove
            // 
            this._chkNoExifDateRemove.AutoSize = true;
            this._chkNoExifDateRemove.Location = new System.Drawing.Point(8, 88);
            this._chkNoExifDateRemove.Name = "_chkNoExifDateRemove";
            this._chkNoExifDateRemove.Size = new System.Drawing.Size(107, 17);
            this._chkNoExifDateRemove.TabIndex = 28;
            this._chkNoExifDateRemove.Text = "Kein EXIF Datum";
            this._chkNoExifDateRemove.UseVisualStyleBackColor = true;
            this._chkNoExifDateRemove.CheckedChanged += new System.EventHandler(this._chkNoExifDateRemove_CheckedChanged);
            // 
            // _chkLongFileNamesRemove
            // 
            this._chkLongFileNamesRemove.AutoSize = true;
            this._chkLongFileNamesRemove.Location = new System.Drawing.Point(143, 72);
            this._chkLongFileNamesRemove.Name = "_chkLongFileNamesRemove";
            this._chkLongFileNamesRemove.Size = new System.Drawing.Size(128, 17);
            this._chkLongFileNamesRemove.TabIndex = 27;
            this._chkLongFileNamesRemove.Text = "Zu lange Dateinamen";
            this._chkLongFileNamesRemove.UseVisualStyleBackColor = true;
            this._chkLongFileNamesRemove.CheckedChanged += new System.EventHandler(this._chkLongFileNamesRemove_CheckedChanged);
            // 
            // _chkWrongCharFilesRemove
            // 
            this._chkWrongCharFilesRemove.AutoSize = true;
            this._chkWrongCharFilesRemove.Location = new System.Drawing.Point(8, 71);
            this._chkWrongCharFilesRemove.Name = "_chkWrongCharFilesRemove";
            this._chkWrongCharFilesRemove.Size = new System.Drawing.Size(113, 17);
            this._chkWrongCharFilesRemove.TabIndex = 26;
            this._chkWrongCharFilesRemove.Text = "Ungültige Zeichen";
            this._chkWrongCharFilesRemove.UseVisualStyleBackColor = true;
            this._chkWrongCharFilesRemove.CheckedChanged += new System.EventHandler(this._chkWrongCharFilesRemove_CheckedChanged);
            // 
            // _btnCheckNoneRemove
            // 
            this._btnCheckNoneRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCheckNoneRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCheckNoneRemove.FlatAppearance.BorderSize = 0;
            this._btnCheckNoneRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCheckNoneRemove.Image = global::com.mivenia.xfilesort.Properties.Resources.CheckNone;
            this._btnCheckNoneRemove.Location = new System.Drawing.Point(265, 19);
            this._btnCheckNoneRemove.Name = "_btnCheckNoneRemove";
            this._btnCheckNoneRemove.Size = new System.Drawing.Size(18, 18);
            this._btnCheckNoneRemove.TabIndex = 25;
            this._btnCheckNoneRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCheckNoneRemove.UseVisualStyleBackColor = true;
            this._btnCheckNoneRemove.Click += new System.EventHandler(this._btnCheckNoneRemove_Click);
            // 
            // _btnCheckAllRemove
            // 
            this._btnCheckAllRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCheckAllRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCheckAllRemove.FlatAppearance.BorderSize = 0;
            this._btnCheckAllRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCheckAllRemove.Image = global::com.mivenia.xfilesort.Properties.Resources.CheckAll;
            this._btnCheckAllRemove.Location = new System.Drawing.Point(243, 19);
            this._btnCheckAllRemove.Name = "_btnCheckAllRemove";
            this._btnCheckAllRemove.Size = new System.Drawing.Size(18, 18);
            this._btnCheckAllRemove.TabIndex = 24;
            this._btnCheckAllRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCheckAllRemove.UseVisualStyleBackColor = true;
            this._btnCheckAllRemove.Click += new System.EventHandler(this._btnCheckAllRemove_Click);
            // 
            // _chkDuplicateOthersRemove
            // 
            this._chkDuplicateOthersRemove.AutoSize = true;
            this._chkDuplicateOthersRemove.Location = new System.Drawing.Point(143, 54);
            this._chkDuplicateOthersRemove.Name = "_chkDuplicateOthersRemove";
            this._chkDuplicateOthersRemove.Size = new System.Drawing.Size(151, 17);
            this._chkDuplicateOthersRemove.TabIndex = 23;
            this._chkDuplicateOthersRemove.Text = "Doppelte sonstige Dateien";
            this._chkDuplicateOthersRemove.UseVisualStyleBackColor = true;
            this._chkDuplicateOthersRemove.CheckedChanged += new System.EventHandler(this._chkDuplicateOthersRemove_CheckedChanged);
            // 
            // _chkOtherFilesRemove
            // 
            this._chkOtherFilesRemove.AutoSize = true;
            this._chkOtherFilesRemove.Location = new System.Drawing.Point(8, 54);
            this._chkOtherFilesRemove.Name = "_chkOtherFilesRemove";
            this._chkOtherFilesRemove.Size = new System.Drawing.Size(107, 17);
            this._chkOtherFilesRemove.TabIndex = 22;
            this._chkOtherFilesRemove.Text = "Sonstige Dateien";
            this._chkOtherFilesRemove.UseVisualStyleBackColor = true;
            this._chkOtherFilesRemove.CheckedChanged += new System.EventHandler(this._chkOtherFilesRemove_CheckedChanged);
            // 
            // _chkDuplicateVideosRemove
            // 
            this._chkDuplicateVideosRemove.AutoSize = true;
            this._chkDuplicateVideosRemove.Location = new System.Drawing.Point(143, 37);
            this._chkDuplicateVideosRemove.Name = "_chkDuplicateVideosRemove";
            this._chkDuplicateVideosRemove.Size = new System.Drawing.Size(104, 17);
            this._chkDuplicateVideosRemove.TabIndex = 19;
            this._chkDuplicateVideosRemove.Text = "Doppelte Videos";
            this._chkDuplicateVideosRemove.UseVisualStyleBackColor = true;
            this._chkDuplicateVideosRemove.CheckedChanged += new System.EventHandler(this._chkDuplicateVideosRemove_CheckedChanged);
            // 
            // _chkDuplicateImagesRemove
            // 
            this._chkDuplicateImagesRemove.AutoSize = true;
            this._chkDuplicateImagesRemove.Location = new System.Drawing.Point(143, 20);
            this._chkDuplicateImagesRemove.Name = "_chkDuplicateImagesRemove";
            this._chkDuplicateImagesRemove.Size = new System.Drawing.Size(98, 17);
            this._chkDuplicateImagesRemove.TabIndex = 2;
            this._chkDuplicateImagesRemove.Text = "Doppelte Bilder";
            this._chkDuplicateImagesRemove.UseVisualStyleBackColor = true;
            this._chkDuplicateImagesRemove.CheckedChanged += new System.EventHandler(this._chkDuplicateImagesRemove_CheckedChanged);
            // 
            // _chkSmallImagesRemove
            // 
            this._chkSmallImagesRemove.AutoSize = true;
            this._chkSmallImagesRemove.Location = new System.Drawing.Point(8, 37);
            this._chkSmallImagesRemove.Name = "_chkSmallImagesRemove";
            this._chkSmallImagesRemove.Size = new System.Drawing.Size(84, 17);
            this._chkSmallImagesRemove.TabIndex = 1;
            this._chkSmallImagesRemove.Text = "Kleine Bilder";
            this._chkSmallImagesRemove.UseVisualStyleBackColor = true;
            this._chkSmallImagesRemove.CheckedChanged += new System.EventHandler(this._chkSmallImagesRemove_CheckedChanged);
            // 
            // _chkLiveViewRemove
            // 
            this._chkLiveViewRemove.AutoSize = true;
            this._chkLiveViewRemove.Location = new System.Drawing.Point(8, 20);
            this._chkLiveViewRemove.Name = "_chkLiveViewRemove";
            this._chkLiveViewRemove.Size = new System.Drawing.Size(107, 17);
            this._chkLiveViewRemove.TabIndex = 0;
            this._chkLiveViewRemove.Text = "Live View Videos";
            this._chkLiveViewRemove.UseVisualStyleBackColor = true;
            this._chkLiveViewRemove.CheckedChanged += new System.EventHandler(this._chkLiveViewRemove_CheckedChanged);
            // 
            // _chkBackup
            // 
            this._chkBackup.AutoSize = true;
            this._chkBackup.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._chkBackup.Location = new System.Drawing.Point(6, 21);
            this._chkBackup.Name = "_chkBackup";
            this._chkBackup.Size = new System.Drawing.Size(100, 17);
            this._chkBackup.TabIndex = 18;
            this._chkBackup.Text = "Dateien sichern";
            this._chkBackup.UseVisualStyleBackColor = true;
            this._chkBackup.CheckedChanged += new System.EventHandler(this._chkBackup_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this._btnSelectDestinationFolder);
            this.groupBox4.Controls.Add(this._txtDestinationFolder);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this._chkBackup);
            this.groupBox4.Location = new System.Drawing.Point(15, 206);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(616, 47);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Aussortierte Dateien sichern";
            // 
            // _btnSelectDestinationFolder
            // 
            this._btnSelectDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSelectDestinationFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnSelectDestinationFolder.FlatAppearance.BorderSize = 0;
            this._btnSelectDestinationFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnSelectDestinationFolder.Image = global::com.mivenia.xfilesort.Properties.Resources.Openfile;
            this._btnSelectDestinationFolder.Location = new System.Drawing.Point(586, 19);
            this._btnSelectDestinationFolder.Name = "_btnSelectDestinationFolder";
            this._btnSelectDestinationFolder.Size = new System.Drawing.Size(18, 18);
            this._btnSelectDestinationFolder.TabIndex = 17;
            this._btnSelectDestinationFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnSelectDestinationFolder.UseVisualStyleBackColor = true;
            this._btnSelectDestinationFolder.Click += new System.EventHandler(this._btnSelectDestinationFolder_Click);
            // 
            // _txtDestinationFolder
            // 
            this._txtDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtDestinationFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtDestinationFolder.Enabled = false;
            this._txtDestinationFolder.Location = new System.Drawing.Point(194, 23);
            this._txtDestinationFolder.Name = "_txtDestinationFolder";
            this._txtDestinationFolder.Size = new System.Drawing.Size(384, 13);
            this._txtDestinationFolder.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(114, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "in Verzeichnis";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox5.Controls.Add(this._llSettingsPath);
            this.groupBox5.Controls.Add(this._llLoggerPath);
            this.groupBox5.Controls.Add(this._llSupport);
            this.groupBox5.Controls.Add(this._chkClearLogAtStart);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this._btnShowTraceLog);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this._btnShowInfoLog);
            this.groupBox5.Controls.Add(this._cbDiagnoselevel);
            this.groupBox5.Controls.Add(this._btnShowWarningLog);
            this.groupBox5.Controls.Add(this._llDiagnoseDelete);
            this.groupBox5.Controls.Add(this._btnShowErrorLog);
            this.groupBox5.Location = new System.Drawing.Point(15, 261);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(614, 86);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Diagnose";
            // 
            // _llSettingsPath
            // 
            this._llSettingsPath.AutoSize = true;
            this._llSettingsPath.Location = new System.Drawing.Point(431, 62);
            this._llSettingsPath.Name = "_llSettingsPath";
            this._llSettingsPath.Size = new System.Drawing.Size(133, 13);
            this._llSettingsPath.TabIndex = 37;
            this._llSettingsPath.TabStop = true;
            this._llSettingsPath.Text = "Ablageort für Einstellungen";
            this._llSettingsPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._llSettingsPath_LinkClicked);
            // 
            // _llLoggerPath
            // 
            this._llLoggerPath.AutoSize = true;
            this._llLoggerPath.Location = new System.Drawing.Point(260, 62);
            this._llLoggerPath.Name = "_llLoggerPath";
            this._llLoggerPath.Size = new System.Drawing.Size(150, 13);
            this._llLoggerPath.TabIndex = 36;
            this._llLoggerPath.TabStop = true;
            this._llLoggerPath.Text = "Ablageort für Diagnosedateien";
            this._llLoggerPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._llLoggerPath_LinkClicked);
            // 
            // _llSupport
            // 
            this._llSupport.AutoSize = true;
            this._llSupport.Location = new System.Drawing.Point(433, 43);
            this._llSupport.Name = "_llSupport";
            this._llSupport.Size = new System.Drawing.Size(137, 13);
            this._llSupport.TabIndex = 32;
            this._llSupport.TabStop = true;
            this._llSupport.Text = "mivenia Support kontaktieren";
            this._llSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._llSupport_LinkClicked);
            // 
            // _chkClearLogAtStart
            // 
            this._chkClearLogAtStart.AutoSize = true;
            this._chkClearLogAtStart.Location = new System.Drawing.Point(15, 41);
            this._chkClearLogAtStart.Name = "_chkClearLogAtStart";
            this._chkClearLogAtStart.Size = new System.Drawing.Size(225, 17);
            this._chkClearLogAtStart.TabIndex = 31;
            this._chkClearLogAtStart.Text = "Diagnosedaten bei Programmstart löschen";
            this._chkClearLogAtStart.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(262, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Diagnosedaten anzeigen";
            // 
            // _btnShowTraceLog
            // 
            this._btnShowTraceLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnShowTraceLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnShowTraceLog.FlatAppearance.BorderSize = 0;
            this._btnShowTraceLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnShowTraceLog.Image = global::com.mivenia.xfilesort.Properties.Resources.Diagnose;
            this._btnShowTraceLog.Location = new System.Drawing.Point(539, 18);
            this._btnShowTraceLog.Name = "_btnShowTraceLog";
            this._btnShowTraceLog.Size = new System.Drawing.Size(18, 18);
            this._btnShowTraceLog.TabIndex = 25;
            this._btnShowTraceLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnShowTraceLog.UseVisualStyleBackColor = true;
            this._btnShowTraceLog.Click += new System.EventHandler(this.BtnShowTraceLogClick);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Diagnoseintensität";
            // 
            // _btnShowInfoLog
            // 
            this._btnShowInfoLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnShowInfoLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnShowInfoLog.FlatAppearance.BorderSize = 0;
            this._btnShowInfoLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnShowInfoLog.Image = global::com.mivenia.xfilesort.Properties.Resources.Info;
            this._btnShowInfoLog.Location = new System.Drawing.Point(505, 18);
            this._btnShowInfoLog.Name = "_btnShowInfoLog";
            this._btnShowInfoLog.Size = new System.Drawing.Size(18, 18);
            this._btnShowInfoLog.TabIndex = 24;
            this._btnShowInfoLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnShowInfoLog.UseVisualStyleBackColor = true;
            this._btnShowInfoLog.Click += new System.EventHandler(this.BtnShowInfoLogClick);
            // 
            // _cbDiagnoselevel
            // 
            this._cbDiagnoselevel.FormattingEnabled = true;
            this._cbDiagnoselevel.Items.AddRange(new object[] { "Aus", "Fehler", "Warnungen", "Informationen", "Tracing" });
            this._cbDiagnoselevel.Location = new System.Drawing.Point(113, 17);
            this._cbDiagnoselevel.Name = "_cbDiagnoselevel";
            this._cbDiagnoselevel.Size = new System.Drawing.Size(127, 21);
            this._cbDiagnoselevel.TabIndex = 29;
            this._cbDiagnoselevel.Text = "Aus";
            // 
            // _btnShowWarningLog
            // 
            this._btnShowWarningLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnShowWarningLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnShowWarningLog.FlatAppearance.BorderSize = 0;
            this._btnShowWarningLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnShowWarningLog.Image = global::com.mivenia.xfilesort.Properties.Resources.Warning;
            this._btnShowWarningLog.Location = new System.Drawing.Point(471, 18);
            this._btnShowWarningLog.Name = "_btnShowWarningLog";
            this._btnShowWarningLog.Size = new System.Drawing.Size(18, 18);
            this._btnShowWarningLog.TabIndex = 23;
            this._btnShowWarningLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnShowWarningLog.UseVisualStyleBackColor = true;
            this._btnShowWarningLog.Click += new System.EventHandler(this.BtnShowWarningLogClick);
            // 
            // _llDiagnoseDelete
            // 
            this._llDiagnoseDelete.AutoSize = true;
            this._llDiagnoseDelete.Location = new System.Drawing.Point(262, 43);
            this._llDiagnoseDelete.Name = "_llDiagnoseDelete";
            this._llDiagnoseDelete.Size = new System.Drawing.Size(141, 13);
            this._llDiagnoseDelete.TabIndex = 27;
            this._llDiagnoseDelete.TabStop = true;
            this._llDiagnoseDelete.Text = "Diagnosedaten jetzt löschen";
            this._llDiagnoseDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblDiagnoseDeleteClicked);
            // 
            // _btnShowErrorLog
            // 
            this._btnShowErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnShowErrorLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnShowErrorLog.FlatAppearance.BorderSize = 0;
            this._btnShowErrorLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnShowErrorLog.Image = global::com.mivenia.xfilesort.Properties.Resources.Error;
            this._btnShowErrorLog.Location = new System.Drawing.Point(437, 18);
            this._btnShowErrorLog.Name = "_btnShowErrorLog";
            this._btnShowErrorLog.Size = new System.Drawing.Size(18, 18);
            this._btnShowErrorLog.TabIndex = 22;
            this._btnShowErrorLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnShowErrorLog.UseVisualStyleBackColor = true;
            this._btnShowErrorLog.Click += new System.EventHandler(this.BtnShowErrorLogClick);
            // 
            // _txtPattern
            // 
            this._txtPattern.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtPattern.Location = new System.Drawing.Point(90, 24);
            this._txtPattern.Name = "_txtPattern";
            this._txtPattern.Size = new System.Drawing.Size(47, 13);
            this._txtPattern.TabIndex = 23;
            this._txtPattern.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _lblPattern
            // 
            this._lblPattern.AutoSize = true;
            this._lblPattern.Location = new System.Drawing.Point(12, 24);
            this._lblPattern.Name = "_lblPattern";
            this._lblPattern.Size = new System.Drawing.Size(63, 13);
            this._lblPattern.TabIndex = 22;
            this._lblPattern.Text = "Suchmuster";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this._chkDeleteEmptyFolders);
            this.groupBox6.Controls.Add(this._txtPattern);
            this.groupBox6.Controls.Add(this._lblPattern);
            this.groupBox6.Location = new System.Drawing.Point(15, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(159, 71);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Dateien suchen";
            // 
            // _chkDeleteEmptyFolders
            // 
            this._chkDeleteEmptyFolders.AutoSize = true;
            this._chkDeleteEmptyFolders.Location = new System.Drawing.Point(12, 45);
            this._chkDeleteEmptyFolders.Name = "_chkDeleteEmptyFolders";
            this._chkDeleteEmptyFolders.Size = new System.Drawing.Size(128, 17);
            this._chkDeleteEmptyFolders.TabIndex = 27;
            this._chkDeleteEmptyFolders.Text = "Leere Ordner löschen";
            this._chkDeleteEmptyFolders.UseVisualStyleBackColor = true;
            // 
            // _llFoldersConfig
            // 
            this._llFoldersConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._llFoldersConfig.AutoSize = true;
            this._llFoldersConfig.Location = new System.Drawing.Point(55, 362);
            this._llFoldersConfig.Name = "_llFoldersConfig";
            this._llFoldersConfig.Size = new System.Drawing.Size(157, 13);
            this._llFoldersConfig.TabIndex = 28;
            this._llFoldersConfig.TabStop = true;
            this._llFoldersConfig.Text = "Berücksichtigte Verzeichnisse...";
            this._llFoldersConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LlFoldersConfigLinkClicked);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this._chkNoExifDateBackup);
            this.groupBox7.Controls.Add(this._chkLongFileNamesBackup);
            this.groupBox7.Controls.Add(this._chkWrongCharFilesBackup);
            this.groupBox7.Controls.Add(this._btnCheckNoneBackup);
            this.groupBox7.Controls.Add(this._btnCheckAllBackup);
            this.groupBox7.Controls.Add(this._chkDuplicateOthersBackup);
            this.groupBox7.Controls.Add(this._chkOtherFilesBackup);
            this.groupBox7.Controls.Add(this._chkDuplicateVideosBackup);
            this.groupBox7.Controls.Add(this._chkDuplicateImagesBackup);
            this.groupBox7.Controls.Add(this._chkSmallImagesBackup);
            this.groupBox7.Controls.Add(this._chkLiveViewBackup);
            this.groupBox7.Location = new System.Drawing.Point(324, 91);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(301, 110);
            this.groupBox7.TabIndex = 29;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Dateien sichern";
            // 
            // _chkNoExifDateBackup
            // 
            this._chkNoExifDateBackup.AutoSize = true;
            this._chkNoExifDateBackup.Location = new System.Drawing.Point(8, 88);
            this._chkNoExifDateBackup.Name = "_chkNoExifDateBackup";
            this._chkNoExifDateBackup.Size = new System.Drawing.Size(107, 17);
            this._chkNoExifDateBackup.TabIndex = 30;
            this._chkNoExifDateBackup.Text = "Kein EXIF Datum";
            this._chkNoExifDateBackup.UseVisualStyleBackColor = true;
            // 
            // _chkLongFileNamesBackup
            // 
            this._chkLongFileNamesBackup.AutoSize = true;
            this._chkLongFileNamesBackup.Location = new System.Drawing.Point(140, 72);
            this._chkLongFileNamesBackup.Name = "_chkLongFileNamesBackup";
            this._chkLongFileNamesBackup.Size = new System.Drawing.Size(128, 17);
            this._chkLongFileNamesBackup.TabIndex = 29;
            this._chkLongFileNamesBackup.Text = "Zu lange Dateinamen";
            this._chkLongFileNamesBackup.UseVisualStyleBackColor = true;
            // 
            // _chkWrongCharFilesBackup
            // 
            this._chkWrongCharFilesBackup.AutoSize = true;
            this._chkWrongCharFilesBackup.Location = new System.Drawing.Point(8, 72);
            this._chkWrongCharFilesBackup.Name = "_chkWrongCharFilesBackup";
            this._chkWrongCharFilesBackup.Size = new System.Drawing.Size(113, 17);
            this._chkWrongCharFilesBackup.TabIndex = 28;
            this._chkWrongCharFilesBackup.Text = "Ungültige Zeichen";
            this._chkWrongCharFilesBackup.UseVisualStyleBackColor = true;
            // 
            // _btnCheckNoneBackup
            // 
            this._btnCheckNoneBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCheckNoneBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCheckNoneBackup.FlatAppearance.BorderSize = 0;
            this._btnCheckNoneBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCheckNoneBackup.Image = global::com.mivenia.xfilesort.Properties.Resources.CheckNone;
            this._btnCheckNoneBackup.Location = new System.Drawing.Point(269, 19);
            this._btnCheckNoneBackup.Name = "_btnCheckNoneBackup";
            this._btnCheckNoneBackup.Size = new System.Drawing.Size(18, 18);
            this._btnCheckNoneBackup.TabIndex = 27;
            this._btnCheckNoneBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCheckNoneBackup.UseVisualStyleBackColor = true;
            this._btnCheckNoneBackup.Click += new System.EventHandler(this._btnCheckNoneBackup_Click);
            // 
            // _btnCheckAllBackup
            // 
            this._btnCheckAllBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCheckAllBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCheckAllBackup.FlatAppearance.BorderSize = 0;
            this._btnCheckAllBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCheckAllBackup.Image = global::com.mivenia.xfilesort.Properties.Resources.CheckAll;
            this._btnCheckAllBackup.Location = new System.Drawing.Point(247, 19);
            this._btnCheckAllBackup.Name = "_btnCheckAllBackup";
            this._btnCheckAllBackup.Size = new System.Drawing.Size(18, 18);
            this._btnCheckAllBackup.TabIndex = 26;
            this._btnCheckAllBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCheckAllBackup.UseVisualStyleBackColor = true;
            this._btnCheckAllBackup.Click += new System.EventHandler(this._btnCheckAllBackup_Click);
            // 
            // _chkDuplicateOthersBackup
            // 
            this._chkDuplicateOthersBackup.AutoSize = true;
            this._chkDuplicateOthersBackup.Location = new System.Drawing.Point(140, 54);
            this._chkDuplicateOthersBackup.Name = "_chkDuplicateOthersBackup";
            this._chkDuplicateOthersBackup.Size = new System.Drawing.Size(151, 17);
            this._chkDuplicateOthersBackup.TabIndex = 23;
            this._chkDuplicateOthersBackup.Text = "Doppelte sonstige Dateien";
            this._chkDuplicateOthersBackup.UseVisualStyleBackColor = true;
            // 
            // _chkOtherFilesBackup
            // 
            this._chkOtherFilesBackup.AutoSize = true;
            this._chkOtherFilesBackup.Location = new System.Drawing.Point(8, 54);
            this._chkOtherFilesBackup.Name = "_chkOtherFilesBackup";
            this._chkOtherFilesBackup.Size = new System.Drawing.Size(107, 17);
            this._chkOtherFilesBackup.TabIndex = 22;
            this._chkOtherFilesBackup.Text = "Sonstige Dateien";
            this._chkOtherFilesBackup.UseVisualStyleBackColor = true;
            // 
            // _chkDuplicateVideosBackup
            // 
            this._chkDuplicateVideosBackup.AutoSize = true;
            this._chkDuplicateVideosBackup.Location = new System.Drawing.Point(140, 37);
            this._chkDuplicateVideosBackup.Name = "_chkDuplicateVideosBackup";
            this._chkDuplicateVideosBackup.Size = new System.Drawing.Size(104, 17);
            this._chkDuplicateVideosBackup.TabIndex = 19;
            this._chkDuplicateVideosBackup.Text = "Doppelte Videos";
            this._chkDuplicateVideosBackup.UseVisualStyleBackColor = true;
            // 
            // _chkDuplicateImagesBackup
            // 
            this._chkDuplicateImagesBackup.AutoSize = true;
            this._chkDuplicateImagesBackup.Location = new System.Drawing.Point(140, 20);
            this._chkDuplicateImagesBackup.Name = "_chkDuplicateImagesBackup";
            this._chkDuplicateImagesBackup.Size = new System.Drawing.Size(98, 17);
            this._chkDuplicateImagesBackup.TabIndex = 2;
            this._chkDuplicateImagesBackup.Text = "Doppelte Bilder";
            this._chkDuplicateImagesBackup.UseVisualStyleBackColor = true;
            // 
            // _chkSmallImagesBackup
            // 
            this._chkSmallImagesBackup.AutoSize = true;
            this._chkSmallImagesBackup.Location = new System.Drawing.Point(8, 37);
            this._chkSmallImagesBackup.Name = "_chkSmallImagesBackup";
            this._chkSmallImagesBackup.Size = new System.Drawing.Size(84, 17);
            this._chkSmallImagesBackup.TabIndex = 1;
            this._chkSmallImagesBackup.Text = "Kleine Bilder";
            this._chkSmallImagesBackup.UseVisualStyleBackColor = true;
            // 
            // _chkLiveViewBackup
            // 
            this._chkLiveViewBackup.AutoSize = true;
            this._chkLiveViewBackup.Location = new System.Drawing.Point(8, 20);
            this._chkLiveViewBackup.Name = "_chkLiveViewBackup";
            this._chkLiveViewBackup.Size = new System.Drawing.Size(107, 17);
            this._chkLiveViewBackup.TabIndex = 0;
            this._chkLiveViewBackup.Text = "Live View Videos";
            this._chkLiveViewBackup.UseVisualStyleBackColor = true;
            // 
            // _btnHelp
            // 
            this._btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnHelp.FlatAppearance.BorderSize = 0;
            this._btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnHelp.Image = global::com.mivenia.xfilesort.Properties.Resources.Help;
            this._btnHelp.Location = new System.Drawing.Point(15, 359);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(18, 18);
            this._btnHelp.TabIndex = 32;
            this._btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnHelp.UseVisualStyleBackColor = true;
            this._btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // SettingsView
            // 
            this.AcceptButton = this._btnOK;
            this.ClientSize = new System.Drawing.Size(641, 391);
            this.Controls.Add(this._btnHelp);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this._llFoldersConfig);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
