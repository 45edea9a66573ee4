/*
 * Shows a reusable modal dialog where the user picks which file categories to show, plus optional
 * date-range, duplicate, no-Exif, file-name and regular-expression filters, and hands the choices
 * back through out parameters. On first use GetFilterElements builds one static form instance. It
 * enables each category box only when its count is above zero and fills the date range from the
 * files' LastChanged values. It then shows the form modally and reads the controls. The form is
 * kept between calls, so earlier choices reappear until ClearFilter disposes it. A false return
 * tells the caller that no filter should apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.common.ui;
using com.mivenia.metadata;
using com.mivenia.xfilesort.Properties;

namespace com.mivenia.xfilesort
{
    /// <summary>
    /// Form for filtering file type and dates
    /// </summary>
    public class FilterFileType : Form
    {
        /// <summary>
        /// Category names stored by the last OK click. The list is static and refilled only by
        /// BtnOKLinkClicked, so GetFilterElements reads it after the dialog has closed, and its
        /// contents survive between calls.
        /// </summary>
        private static readonly List<string> _lstSelectedTypes = new List<string>();

        /// <summary>
        /// The single dialog reused by every GetFilterElements call; it is null until the first
        /// call and again after ClearFilter.
        /// </summary>
        private static FilterFileType _instance;
        private bool _isClearFilter;
        /// <summary>
        /// Files whose LastChanged values UpdateDates scans; set only when the instance is created.
        /// </summary>
        private List<FileInformation> _allFileInformations;

        public bool IsClearFilter
        {
            get
            {
                return _isClearFilter;
            }

            // Setting this to true unchecks the date, duplicate, invalid-name, long-name, no-Exif
            // and regular expression options. The file type boxes are left as they are.
            private set
            {
                _isClearFilter = value;
                if (_isClearFilter)
                {
                    FilterDate = false;
                    ShowDuplicatesOnly = false;
                    ShowWrongChars = false;
                    ShowLongFileNames = false;
                    ShowNoExifOnly = false;
                    _chkRegExp.Checked = false;
                }
            }
        }

        /// <summary>
        /// Private, so instances come only from GetFilterElements.
        /// </summary>
        private FilterFileType()
        {
            InitializeComponent();
            Load += OnLoad;
            KeyDown += OnKeyDown;
		}

        /// <summary>
        /// Escape closes without setting DialogResult, so ShowDialog returns Cancel and
        /// GetFilterElements leaves lstSelected empty. KeyPreview is on, so the form receives the
        /// key even when a child control has focus.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Close form
                Close();
            }
        }

        /// <summary>
        /// Unchecks every box and disables the secondary options. The enabled state that the Count
        /// setters gave the category boxes is left as it is.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
		{
			_chkFilterDate.Checked = false;
			_chkFilterDate.Enabled = false;
			_chkImage.Checked = false;
            _chkRaw.Checked = false;
            _chkVideo.Checked = false;
			_chkOthers.Checked = false;
			_chkOnlyDuplicates.Checked = false;
			_chkOnlyDuplicates.Enabled = false;
			_chkOnlyNoExif.Checked = false;
			_chkOnlyNoExif.Enabled = false;
            _chkWrongChars.Enabled = false;
            _chkWrongChars.Checked = false;
            _chkLongNames.Enabled = false;
            _chkLongNames.Checked = false;
			_chkRegExp.Enabled = false;
            _chkRegExp.Checked = false;
			_txtRegExp.Enabled = false;
			_btnOK.Text = "Schließen";
			// Unsubscribing means the reset runs only on the first showing of each instance, so
			// later showings keep the user's earlier choices.
			_instance.Load -= OnLoad;
		}

        /// <summary>
        /// Lazy view of the static list, read after ShowDialog has returned.
        /// </summary>
        private static IEnumerable<string> SelectedTypes
        {
            get
            {
                foreach (var item in _lstSelectedTypes)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Write-only, used in the creating object initializer. A count of zero or less disables
        /// the category box, so the user cannot pick an empty category; the other Count setters
        /// follow the same rule.
        /// </summary>
        private int CountImages
        {
            set
            {
                _chkImage.Enabled = value > 0;
            }
        }

        private int CountRaw
        {
            set
            {
                _chkRaw.Enabled = value > 0;
            }
        }

        private int CountVideo
        {
            set
            {
                _chkVideo.Enabled = value > 0;
            }
        }

        private int CountOther
        {
            set
            {
                _chkOthers.Enabled = value > 0;
            }
        }

        private int CountWrongChars
        {
            set
            {
                _chkWrongChars.Enabled = value > 0;
            }
        }

        private int CountLongFileNames
        {
            set
            {
                _chkLongNames.Enabled = value > 0;
            }
        }

        private bool ShowDuplicatesOnly
        {
            get
            {
                return _chkOnlyDuplicates.Checked;
            }

            set
            {
                _chkOnlyDuplicates.Checked = value;
            }
        }

        private bool ShowNoExifOnly
        {
            get
            {
                return _chkOnlyNoExif.Checked;
            }

            set
            {
                _chkOnlyNoExif.Checked = value;
            }
        }

        private bool ShowWrongChars
        {
            set
            {
                _chkWrongChars.Checked = value;
            }
        }

        private bool ShowLongFileNames
        {
            set
            {
                _chkLongNames.Checked = value;
            }
        }

		private bool RegExpFilter
        {
            get
            {
				return _chkRegExp.Checked;
            }
        }

        private bool WrongCharFilter
        {
            get
            {
                return _chkWrongChars.Checked;
            }
        }

        private bool LongFileNamesFilter
        {
            get
            {
                return _chkLongNames.Checked;
            }
        }

		private string RegExpPattern
		{
			get
			{
				return _txtRegExp.Text;
			}
		}

		/// <summary>
		/// Is date filtered or not
		/// </summary>
        private bool FilterDate
        {
            get
            {
                return _chkFilterDate.Checked;
            }

            set
            {
                _chkFilterDate.Checked = value;
            }
        }

        /// <summary>
        /// Start date
        /// </summary>
        private DateTime DateTimeFrom
        {
            get
            {
                return _dateFrom.Value;
            }

            set
            {
                _dateFrom.Value = value;
            }
        }

        /// <summary>
        /// End date
        /// </summary>
        private DateTime DateTimeTo
        {
            get
            {
                return _dateTo.Value;
            }

            set
            {
                _dateTo.Value = value;
            }
        }

        /// <summary>
        /// Determines whether all checkboxes are checked.<br></br>
        /// If so then we don't need any filters.
        /// </summary>
        private bool AllChecked
        {
			// Disabled boxes are skipped. For example, with Raw disabled because its count was
			// zero, checking Image, Video and Others with no other option returns true, and the
			// caller then treats the result as no filter at all.
			get
			{
				// No file type set?
				if (_chkImage.Enabled && !_chkImage.Checked)
					return false;
				if (_chkRaw.Enabled && !_chkRaw.Checked)
					return false;
				if (_chkOthers.Enabled && !_chkOthers.Checked)
					return false;
                if (_chkVideo.Enabled && !_chkVideo.Checked)
                    return false;

                // Regular expression, no-Exif, invalid or long names
                if (_chkRegExp.Checked || _chkOnlyNoExif.Checked || _chkWrongChars.Checked || _chkLongNames.Checked)
                    return false;

                // No date filtering?
                if (_chkFilterDate.Checked)
					return false;
                // No filter for duplicates?
                if (_chkOnlyDuplicates.Checked)
                    return false;

				return true;
			}
        }

        /// <summary>
        /// Test whether at least one check box is checked.
        /// </summary>
        private bool AtLeastOneChecked
        {
            // Counts the date and duplicate boxes as well, but not the regular-expression,
            // no-Exif, invalid-name or long-name boxes.
            get
            {
                return _chkImage.Checked || _chkRaw.Checked || _chkOthers.Checked || 
                    _chkVideo.Checked || _chkFilterDate.Checked || _chkOnlyDuplicates.Checked;
            }
        }

        /// <summary>
        /// Resets the values of the check boxes then next call to GetFilterElements
        /// starts with the initial values and is not configured by the chosen values of the user. <br></br>
        /// This might happen if the user clicks the "clear" option of the context menu.
        /// </summary>
        public static void ClearFilter()
        {
            // Disposing and nulling makes the next GetFilterElements build a new form with fresh
            // counts, file list and dates.
            _instance?.Dispose();
            _instance = null;
        }

		/// <summary>
		/// Main entry point<br></br>
		/// Call this function to show the filter options
		/// </summary>
		/// <param name="allfiles"></param>
		/// <param name="countImages"></param>
		/// <param name="countRaws"></param>
		/// <param name="countVideos"></param>
		/// <param name="countOthers"></param>
		/// <param name="lstSelected"></param>
		/// <returns>true if filter should be applied, false to clear filter</returns>
		public static bool GetFilterElements(List<FileInformation> allfiles, int countImages, int countRaws,
                                             int countVideos, int countOthers, int countWrongChars, 
                                             int countLongFileNames,
			                                 out List<string> lstSelected, 
                                             out bool onlyWrongChars,
                                             out bool onlyLongFileNames,
                                             out bool filterDate, out DateTime dateFrom, out DateTime dateTo,
			                                 out bool onlyDuplicates, out bool onlyNoExif, out string regExp)
		{
			// Counts and the file list are applied only here. While an instance exists, the count
			// and allfiles arguments of later calls are not used.
			if (_instance == null)
			{
				_instance = new FilterFileType
				{
					CountImages = countImages,
					CountRaw = countRaws,
                    CountVideo = countVideos,
					CountOther = countOthers,
                    CountWrongChars = countWrongChars,
                    CountLongFileNames = countLongFileNames,
					_allFileInformations = allfiles
				};

                // Must follow the assignment of _instance, because UpdateDates reads the static
                // field.
                UpdateDates();
			}

			// Resets a flag that a previous call may have left true.
			_instance.IsClearFilter = false;
			lstSelected = new List<string>();

			// Only an OK result copies the categories. Any other close leaves lstSelected empty,
			// while the remaining outputs still reflect the controls.
			if (_instance.ShowDialog() == DialogResult.OK)
			{
				foreach (var item in SelectedTypes)
				{
					lstSelected.Add(item);
				}
			}

			// This only ever sets the flag, so a clear chosen with the clear link stays in force.
			// Setting it also unchecks the secondary options, which is why it has to come before
			// the reads below.
			if (_instance.AllChecked || !_instance.AtLeastOneChecked)
			{
				_instance.IsClearFilter = true;
			}

			filterDate = _instance.FilterDate;
			// Widens the picked days to whole days. A From picker holding 14:30 gives 00:00:00 of
			// that day, and the To value becomes 23:59:59 of its day.
			dateFrom = new DateTime(_instance.DateTimeFrom.Year, _instance.DateTimeFrom.Month, _instance.DateTimeFrom.Day, 0, 0, 0);
			dateTo = new DateTime(_instance.DateTimeTo.Year, _instance.DateTimeTo.Month, _instance.DateTimeTo.Day, 23, 59, 59);

            onlyDuplicates = _instance.ShowDuplicatesOnly;
            onlyNoExif    = _instance.ShowNoExifOnly;
			// The pattern is returned only when its box is checked; otherwise the result is an
			// empty string, even if text was typed.
			regExp = _instance.RegExpFilter ? _instance.RegExpPattern : string.Empty;

            onlyWrongChars = _instance.WrongCharFilter;
            onlyLongFileNames = _instance.LongFileNamesFilter;

            // True means apply the returned filter; false means clear it.
            return !_instance.IsClearFilter;
		}

		/// <summary>
		/// Trys to get minimum and maximum date of filesystem files
		/// and sets start and end date.<br></br>
		/// j.e. minimum date is start date, maximum date is end date
		/// </summary>
		private static void UpdateDates()
        {
            // The minimum starts at the current time, so only files changed earlier can lower it.
            // With an empty list, from and to both fall on today.
            var minDate = DateTime.Now;
            // Any real LastChanged value is later than this, so the first file sets the maximum.
            var maxDate = DateTime.MinValue;

            foreach (var item in _instance._allFileInformations)
            {
                if (item.LastChanged < minDate)
                    minDate = item.LastChanged;

                if (item.LastChanged > maxDate)
                    maxDate = item.LastChanged;
            }
            // With an empty list the maximum is still MinValue, so this makes To fall on the same
            // day as From.
            if (maxDate < minDate)
                maxDate = minDate;

            // From must be set before To. The From picker's ValueChanged handler copies its value
            // into To, which would otherwise overwrite the maximum.
            _instance.DateTimeFrom = new DateTime(minDate.Year, minDate.Month, minDate.Day, 0, 0, 0);
            _instance.DateTimeTo = new DateTime(maxDate.Year, maxDate.Month, maxDate.Day, 23, 59, 59);
        }

        /// <summary>
        /// Disabled categories stay unchecked. Each change raises HandleChecked, which enables the
        /// secondary options.
        /// </summary>
        private void _btnCheckAll_Click(object sender, EventArgs e)
        {
            // Check available checkboxes
            _chkImage.Checked = _chkImage.Enabled;
            _chkRaw.Checked = _chkRaw.Enabled;
            _chkVideo.Checked = _chkVideo.Enabled;
            _chkOthers.Checked = _chkOthers.Enabled;
            _btnOK.Text = "Filter anwenden";
        }

        /// <summary>
        /// Unchecking all four lets HandleChecked disable the secondary options, unless the date or
        /// duplicate box is still checked.
        /// </summary>
        private void _btnCheckNone_Click(object sender, EventArgs e)
        {
            // No filter wanted: check nothing
            _chkImage.Checked = false;
            _chkRaw.Checked = false;
            _chkVideo.Checked = false;
            _chkOthers.Checked = false;
            _btnOK.Text = "Schließen";
        }

        private void BtnOKLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Add all file types that are checked
            _lstSelectedTypes.Clear();
            // These names, "Bild", "Raw", "Video" and FileInformation.FILETYPE_OTHER, are what the
            // caller receives in lstSelected.
            if (_chkImage.Checked)
                _lstSelectedTypes.Add("Bild");
            if (_chkRaw.Checked)
                _lstSelectedTypes.Add("Raw");
            if (_chkVideo.Checked)
                _lstSelectedTypes.Add("Video");
            if (_chkOthers.Checked)
                _lstSelectedTypes.Add(FileInformation.FILETYPE_OTHER);

			// GetFilterElements repeats this check after the dialog closes, so the result is the
			// same either way.
			if (AllChecked || !AtLeastOneChecked)
				IsClearFilter = true;

            // Close dialog
            DialogResult = DialogResult.OK;
            Close();
        }

		/// <summary>
		/// Handles checked state of check boxes<br></br>
		/// Enable or disable other controls depending 
		/// on the current state of check boxes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void HandleChecked(object sender, EventArgs e)
        {
            // Wired to the CheckedChanged events of the four category boxes.
            var chk = sender as CheckBox;
            if (chk == null)
                return;

            if (chk.Checked)
            {
                // Enable date if checkbox gets checked
                _btnOK.Text = "Filter anwenden";
				_grpFilterDate.Enabled = true;
                _chkFilterDate.Enabled = true;
                _chkOnlyDuplicates.Enabled = true;
                _chkOnlyNoExif.Enabled = true;
                _chkRegExp.Enabled = true;
                _txtRegExp.Enabled = true;
                _chkWrongChars.Enabled = true;
                _chkLongNames.Enabled = true;
            }
            else
            {
                // Because AtLeastOneChecked also counts the date and duplicate boxes, unchecking
                // the last category leaves the options enabled while either of those is checked.
                // Unchecking _chkFilterDate below raises its own handler, which disables the
                // pickers.
                if (!AtLeastOneChecked)
                {
                    // Disable filtering for date if no filetype is checked
                    _chkRegExp.Checked = false;
                    _chkRegExp.Enabled = false;
					_txtRegExp.Enabled = false;
                    _chkWrongChars.Checked = false;
                    _chkWrongChars.Enabled = false;
                    _chkLongNames.Checked = false;
                    _chkLongNames.Enabled = false;
                    _chkOnlyDuplicates.Checked = false;
					_chkOnlyDuplicates.Enabled = false;
					_chkOnlyNoExif.Checked = false;
					_chkOnlyNoExif.Enabled = false;
					_chkFilterDate.Checked = false;
                    _grpFilterDate.Enabled = false;
                    _chkFilterDate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Leaves the static list untouched, so lstSelected receives whatever the last OK click
        /// stored. The flag stays true through GetFilterElements, so that call returns false.
        /// </summary>
        private void LlClearFilterLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IsClearFilter = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The date checkbox sits on the form rather than inside _grpFilterDate. Disabling the
        /// group therefore never disables the box that enables it again.
        /// </summary>
        private void _chkFilterDate_CheckedChanged(object sender, EventArgs e)
        {
            _grpFilterDate.Enabled = _chkFilterDate.Checked;
            _dateFrom.Enabled      = _chkFilterDate.Checked;
            _dateTo.Enabled        = _chkFilterDate.Checked;
        }

        /// <summary>
        /// Any change to From, including the one made by UpdateDates, is copied into To. Picking a
        /// new start therefore collapses the range to one day until To is changed.
        /// </summary>
        private void _dateFrom_ValueChanged(object sender, EventArgs e)
        {
            _dateTo.Value = _dateFrom.Value;
        }

        private void _btnFillDown_Click(object sender, EventArgs e)
        {
            _dateTo.Value = _dateFrom.Value;
        }

        /// <summary>
        /// Mirror of the fill-down button: copies To into From, which through From's handler sets
        /// To to the same value again.
        /// </summary>
        private void _btnFillUp_Click(object sender, EventArgs e)
        {
            _dateFrom.Value = _dateTo.Value;
        }

        /// <summary>
        /// Recomputes the range from the stored file list, overwriting any dates the user entered.
        /// </summary>
        private void _llRetrieveDates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpdateDates();
        }

        /// <summary>
        /// Standard form disposal: releases the component container when disposing managed
        /// resources, then lets the base class dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The four category boxes share HandleChecked, and the
        /// date checkbox is placed over the caption of the date group, whose text starts with
        /// spaces to leave room for it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterFileType));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._chkOthers = new System.Windows.Forms.CheckBox();
            this._btnCheckNone = new System.Windows.Forms.Button();
            this._chkVideo = new System.Windows.Forms.CheckBox();
            this._btnCheckAll = new System.Windows.Forms.Button();
            this._chkRaw = new System.Windows.Forms.CheckBox();
            this._chkImage = new System.Windows.Forms.CheckBox();
            this._btnOK = new System.Windows.Forms.LinkLabel();
            this._llClearFilter = new System.Windows.Forms.LinkLabel();
            this._grpFilterDate = new System.Windows.Forms.GroupBox();
            this._llRetrieveDates = new System.Windows.Forms.LinkLabel();
            this._btnFillUp = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._btnFillDown = new com.mivenia.framework.common.ui.FramelessImageButton();
            this._dateTo = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._dateFrom = new System.Windows.Forms.DateTimePicker();
            this._chkFilterDate = new System.Windows.Forms.CheckBox();
            this._chkOnlyDuplicates = new System.Windows.Forms.CheckBox();
            this._grpPattern = new System.Windows.Forms.GroupBox();
            this._chkLongNames = new System.Windows.Forms.CheckBox();
            this._chkWrongChars = new System.Windows.Forms.CheckBox();
            this._chkRegExp = new System.Windows.Forms.CheckBox();
            this._txtRegExp = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._chkOnlyNoExif = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this._grpFilterDate.SuspendLayout();
            this._grpPattern.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._chkOthers);
            this.groupBox1.Controls.Add(this._btnCheckNone);
            this.groupBox1.Controls.Add(this._chkVideo);
            this.groupBox1.Controls.Add(this._btnCheckAll);
            this.groupBox1.Controls.Add(this._chkRaw);
            this.groupBox1.Controls.Add(this._chkImage);
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(173, 111);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dateityp anzeigen";
            // 
            // _chkOthers
            // 
            this._chkOthers.AutoSize = true;
            this._chkOthers.Location = new System.Drawing.Point(18, 75);
            this._chkOthers.Name = "_chkOthers";
            this._chkOthers.Size = new System.Drawing.Size(68, 17);
            this._chkOthers.TabIndex = 3;
            this._chkOthers.Text = "sonstige ";
            this._chkOthers.UseVisualStyleBackColor = true;
            this._chkOthers.CheckedChanged += new System.EventHandler(this.HandleChecked);
            // 
            // _btnCheckNone
            // 
            this._btnCheckNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCheckNone.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCheckNone.FlatAppearance.BorderSize = 0;
            this._btnCheckNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCheckNone.Image = global::com.mivenia.xfilesort.Properties.Resources.CheckNone;
            this._btnCheckNone.Location = new System.Drawing.Point(140, 19);
            this._btnCheckNone.Name = "_btnCheckNone";
            this._btnCheckNone.Size = new System.Drawing.Size(18, 18);
            this._btnCheckNone.TabIndex = 27;
            this._btnCheckNone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCheckNone.UseVisualStyleBackColor = true;
            this._btnCheckNone.Click += new System.EventHandler(this._btnCheckNone_Click);
            // 
            // _chkVideo
            // 
            this._chkVideo.AutoSize = true;
            this._chkVideo.Location = new System.Drawing.Point(18, 58);
            this._chkVideo.Name = "_chkVideo";
            this._chkVideo.Size = new System.Drawing.Size(53, 17);
            this._chkVideo.TabIndex = 2;
            this._chkVideo.Text = "Video";
            this._chkVideo.UseVisualStyleBackColor = true;
            this._chkVideo.CheckedChanged += new System.EventHandler(this.HandleChecked);
            // 
            // _btnCheckAll
            // 
            this._btnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCheckAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCheckAll.FlatAppearance.BorderSize = 0;
            this._btnCheckAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCheckAll.Image = global::com.mivenia.xfilesort.Properties.Resources.CheckAll;
            this._btnCheckAll.Location = new System.Drawing.Point(116, 19);
            this._btnCheckAll.Name = "_btnCheckAll";
            this._btnCheckAll.Size = new System.Drawing.Size(18, 18);
            this._btnCheckAll.TabIndex = 26;
            this._btnCheckAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnCheckAll.UseVisualStyleBackColor = true;
            this._btnCheckAll.Click += new System.EventHandler(this._btnCheckAll_Click);
            // 
            // _chkRaw
            // 
            this._chkRaw.AutoSize = true;
            this._chkRaw.Location = new System.Drawing.Point(18, 41);
            this._chkRaw.Name = "_chkRaw";
            this._chkRaw.Size = new System.Drawing.Size(68, 17);
            this._chkRaw.TabIndex = 1;
            this._chkRaw.Text = "Raw Bild";
            this._chkRaw.UseVisualStyleBackColor = true;
            this._chkRaw.CheckedChanged += new System.EventHandler(this.HandleChecked);
            // 
            // _chkImage
            // 
            this._chkImage.AutoSize = true;
            this._chkImage.Location = new System.Drawing.Point(18, 24);
            this._chkImage.Name = "_chkImage";
            this._chkImage.Size = new System.Drawing.Size(43, 17);
            this._chkImage.TabIndex = 0;
            this._chkImage.Text = "Bild";
            this._chkImage.UseVisualStyleBackColor = true;
            this._chkImage.CheckedChanged += new System.EventHandler(this.HandleChecked);
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Location = new System.Drawing.Point(287, 230);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(97, 13);
            this._btnOK.TabIndex = 28;
            this._btnOK.TabStop = true;
            this._btnOK.Text = "Filter anwenden";
            this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnOKLinkClicked);
            // 
            // _llClearFilter
            // 
            this._llClearFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._llClearFilter.Location = new System.Drawing.Point(12, 230);
            this._llClearFilter.Name = "_llClearFilter";
            this._llClearFilter.Size = new System.Drawing.Size(74, 13);
            this._llClearFilter.TabIndex = 29;
            this._llClearFilter.TabStop = true;
            this._llClearFilter.Text = "Filter löschen";
            this._llClearFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._llClearFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LlClearFilterLinkClicked);
            // 
            // _grpFilterDate
            // 
            this._grpFilterDate.Controls.Add(this._llRetrieveDates);
            this._grpFilterDate.Controls.Add(this._btnFillUp);
            this._grpFilterDate.Controls.Add(this._btnFillDown);
            this._grpFilterDate.Controls.Add(this._dateTo);
            this._grpFilterDate.Controls.Add(this.label2);
            this._grpFilterDate.Controls.Add(this.label1);
            this._grpFilterDate.Controls.Add(this._dateFrom);
            this._grpFilterDate.Enabled = false;
            this._grpFilterDate.Location = new System.Drawing.Point(12, 128);
            this._grpFilterDate.Name = "_grpFilterDate";
            this._grpFilterDate.Size = new System.Drawing.Size(173, 91);
            this._grpFilterDate.TabIndex = 30;
            this._grpFilterDate.TabStop = false;
            this._grpFilterDate.Text = "   Änderungsdatum";
            // 
            // _llRetrieveDates
            // 
            this._llRetrieveDates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._llRetrieveDates.AutoSize = true;
            this._llRetrieveDates.Location = new System.Drawing.Point(7, 69);
            this._llRetrieveDates.Name = "_llRetrieveDates";
            this._llRetrieveDates.Size = new System.Drawing.Size(127, 13);
            this._llRetrieveDates.TabIndex = 30;
            this._llRetrieveDates.TabStop = true;
            this._llRetrieveDates.Text = "Datumsangaben ermitteln";
            this._llRetrieveDates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._llRetrieveDates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._llRetrieveDates_LinkClicked);
            // 
            // _btnFillUp
            // 
            this._btnFillUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFillUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnFillUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnFillUp.FlatAppearance.BorderSize = 0;
            this._btnFillUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnFillUp.Image = global::com.mivenia.xfilesort.Properties.Resources.FillUp;
            this._btnFillUp.Location = new System.Drawing.Point(132, 46);
            this._btnFillUp.Name = "_btnFillUp";
            this._btnFillUp.Size = new System.Drawing.Size(18, 18);
            this._btnFillUp.TabIndex = 26;
            this._btnFillUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnFillUp.UseVisualStyleBackColor = true;
            this._btnFillUp.Click += new System.EventHandler(this._btnFillUp_Click);
            // 
            // _btnFillDown
            // 
            this._btnFillDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFillDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnFillDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._btnFillDown.FlatAppearance.BorderSize = 0;
            this._btnFillDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnFillDown.Image = global::com.mivenia.xfilesort.Properties.Resources.FillDown;
            this._btnFillDown.Location = new System.Drawing.Point(132, 23);
            this._btnFillDown.Name = "_btnFillDown";
            this._btnFillDown.Size = new System.Drawing.Size(18, 18);
            this._btnFillDown.TabIndex = 25;
            this._btnFillDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._btnFillDown.UseVisualStyleBackColor = true;
            this._btnFillDown.Click += new System.EventHandler(this._btnFillDown_Click);
            // 
            // _dateTo
            // 
            this._dateTo.Enabled = false;
            this._dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateTo.Location = new System.Drawing.Point(32, 45);
            this._dateTo.Name = "_dateTo";
            this._dateTo.Size = new System.Drawing.Size(100, 20);
            this._dateTo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "bis";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "von";
            // 
            // _dateFrom
            // 
            this._dateFrom.Enabled = false;
            this._dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateFrom.Location = new System.Drawing.Point(32, 22);
            this._dateFrom.Name = "_dateFrom";
            this._dateFrom.Size = new System.Drawing.Size(100, 20);
            this._dateFrom.TabIndex = 0;
            this._dateFrom.ValueChanged += new System.EventHandler(this._dateFrom_ValueChanged);
            // 
            // _chkFilterDate
            // 
            this._chkFilterDate.AutoSize = true;
            this._chkFilterDate.Location = new System.Drawing.Point(12, 127);
            this._chkFilterDate.Name = "_chkFilterDate";
            this._chkFilterDate.Size = new System.Drawing.Size(15, 14);
            this._chkFilterDate.TabIndex = 4;
            this._chkFilterDate.UseVisualStyleBackColor = true;
            this._chkFilterDate.CheckedChanged += new System.EventHandler(this._chkFilterDate_CheckedChanged);
            // 
            // _chkOnlyDuplicates
            // 
            this._chkOnlyDuplicates.AutoSize = true;
            this._chkOnlyDuplicates.Location = new System.Drawing.Point(6, 27);
            this._chkOnlyDuplicates.Name = "_chkOnlyDuplicates";
            this._chkOnlyDuplicates.Size = new System.Drawing.Size(88, 17);
            this._chkOnlyDuplicates.TabIndex = 31;
            this._chkOnlyDuplicates.Text = "nur doppelte ";
            this._chkOnlyDuplicates.UseVisualStyleBackColor = true;
            // 
            // _grpPattern
            // 
            this._grpPattern.Controls.Add(this._chkLongNames);
            this._grpPattern.Controls.Add(this._chkWrongChars);
            this._grpPattern.Controls.Add(this._chkRegExp);
            this._grpPattern.Controls.Add(this._txtRegExp);
            this._grpPattern.Location = new System.Drawing.Point(200, 10);
            this._grpPattern.Name = "_grpPattern";
            this._grpPattern.Size = new System.Drawing.Size(173, 111);
            this._grpPattern.TabIndex = 32;
            this._grpPattern.TabStop = false;
            this._grpPattern.Text = "Dateiname ";
            // 
            // _chkLongNames
            // 
            this._chkLongNames.AutoSize = true;
            this._chkLongNames.Location = new System.Drawing.Point(10, 39);
            this._chkLongNames.Name = "_chkLongNames";
            this._chkLongNames.Size = new System.Drawing.Size(128, 17);
            this._chkLongNames.TabIndex = 3;
            this._chkLongNames.Text = "Zu lange Dateinamen";
            this._chkLongNames.UseVisualStyleBackColor = true;
            // 
            // _chkWrongChars
            // 
            this._chkWrongChars.AutoSize = true;
            this._chkWrongChars.Location = new System.Drawing.Point(10, 22);
            this._chkWrongChars.Name = "_chkWrongChars";
            this._chkWrongChars.Size = new System.Drawing.Size(131, 17);
            this._chkWrongChars.TabIndex = 2;
            this._chkWrongChars.Text = "Ungültige Dateinamen";
            this._chkWrongChars.UseVisualStyleBackColor = true;
            // 
            // _chkRegExp
            // 
            this._chkRegExp.AutoSize = true;
            this._chkRegExp.Location = new System.Drawing.Point(10, 59);
            this._chkRegExp.Name = "_chkRegExp";
            this._chkRegExp.Size = new System.Drawing.Size(120, 17);
            this._chkRegExp.TabIndex = 1;
            this._chkRegExp.Text = "Regulärer Ausdruck";
            this._chkRegExp.UseVisualStyleBackColor = true;
            // 
            // _txtRegExp
            // 
            this._txtRegExp.Location = new System.Drawing.Point(10, 81);
            this._txtRegExp.Name = "_txtRegExp";
            this._txtRegExp.Size = new System.Drawing.Size(145, 20);
            this._txtRegExp.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._chkOnlyNoExif);
            this.groupBox2.Controls.Add(this._chkOnlyDuplicates);
            this.groupBox2.Location = new System.Drawing.Point(200, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(173, 91);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Optionen für Anzeige";
            // 
            // _chkOnlyNoExif
            // 
            this._chkOnlyNoExif.AutoSize = true;
            this._chkOnlyNoExif.Location = new System.Drawing.Point(6, 47);
            this._chkOnlyNoExif.Name = "_chkOnlyNoExif";
            this._chkOnlyNoExif.Size = new System.Drawing.Size(125, 17);
            this._chkOnlyNoExif.TabIndex = 32;
            this._chkOnlyNoExif.Text = "nur ohne Exif Datum ";
            this._chkOnlyNoExif.UseVisualStyleBackColor = true;
            // 
            // FilterFileType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 252);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._grpPattern);
            this.Controls.Add(this._chkFilterDate);
            this.Controls.Add(this._grpFilterDate);
            this.Controls.Add(this._llClearFilter);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterFileType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dateien filtern";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._grpFilterDate.ResumeLayout(false);
            this._grpFilterDate.PerformLayout();
            this._grpPattern.ResumeLayout(false);
            this._grpPattern.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox _chkOthers;
        private CheckBox _chkVideo;
        private CheckBox _chkRaw;
        private CheckBox _chkImage;
        private Button _btnCheckAll;
        private Button _btnCheckNone;
        private LinkLabel _btnOK;
        private LinkLabel _llClearFilter;
        private GroupBox _grpFilterDate;
        private DateTimePicker _dateTo;
        private Label label2;
        private Label label1;
        private DateTimePicker _dateFrom;
        private CheckBox _chkFilterDate;
        private FramelessImageButton _btnFillUp;
        private FramelessImageButton _btnFillDown;
        private CheckBox _chkOnlyDuplicates;
        private LinkLabel _llRetrieveDates;
        private GroupBox _grpPattern;
		private CheckBox _chkRegExp;
		private TextBox _txtRegExp;
        private GroupBox groupBox2;
        private CheckBox _chkWrongChars;
        private CheckBox _chkLongNames;
        private CheckBox _chkOnlyNoExif;
    }
}
