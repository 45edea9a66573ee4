/*
 * Lets the user move folders between an included list and an excluded list. The constructor copies
 * both lists into the public properties. The arrow buttons move the selected entries between those
 * copies, and UpdateLists rebinds both list boxes after each move. The caller reads the two
 * properties once the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.mivenia.xfilesort
{
    /// <summary>
    /// Shows the folders that the scan met and the excluded ones, and moves the selected folders
    /// between the two lists. The lists are copies: Cancel leaves the caller's lists alone.
    /// </summary>
    public class FolderView : Form
    {
        private Label _lblIncluded;
        private Label _lblExcluded;
        private ListBox _lstIncluded;
        private ListBox _lstExcluded;
        private Button _btnExclude;
        private Button _btnInclude;
        private Button _btnOK;
        private Button _btnCancel;

        public FolderView(List<string> included, List<string> excluded)
        {
            InitializeComponent();
            IncludedFolders = new List<string>(included);
            ExcludedFolders = new List<string>(excluded);
            UpdateLists();
        }

        public List<string> IncludedFolders { get; private set; }

        public List<string> ExcludedFolders { get; private set; }

        private void UpdateLists()
        {
            // Each box is bound to a freshly sorted copy, so the display is ordered by name while
            // the properties keep their own order. A moved folder is appended to the end of its
            // target list.
            _lstIncluded.DataSource = null;
            _lstIncluded.DataSource = IncludedFolders.OrderBy(f => f).ToList();
            _lstExcluded.DataSource = null;
            _lstExcluded.DataSource = ExcludedFolders.OrderBy(f => f).ToList();
        }

        private static void MoveSelected(ListBox from, List<string> source, List<string> target)
        {
            // With nothing selected, nothing moves, though the lists are still rebuilt. Remove
            // drops only the first equal entry, so a folder listed twice in the source moves one
            // copy per click.
            foreach (string folder in from.SelectedItems.Cast<string>().ToList())
            {
                source.Remove(folder);
                target.Add(folder);
            }
        }

        private void BtnExcludeClick(object sender, EventArgs e)
        {
            MoveSelected(_lstIncluded, IncludedFolders, ExcludedFolders);
            UpdateLists();
        }

        private void BtnIncludeClick(object sender, EventArgs e)
        {
            MoveSelected(_lstExcluded, ExcludedFolders, IncludedFolders);
            UpdateLists();
        }

        private void InitializeComponent()
        {
            this._lblIncluded = new System.Windows.Forms.Label();
            this._lblExcluded = new System.Windows.Forms.Label();
            this._lstIncluded = new System.Windows.Forms.ListBox();
            this._lstExcluded = new System.Windows.Forms.ListBox();
            this._btnExclude = new System.Windows.Forms.Button();
            this._btnInclude = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblIncluded
            // 
            this._lblIncluded.AutoSize = true;
            this._lblIncluded.Location = new System.Drawing.Point(12, 9);
            this._lblIncluded.Name = "_lblIncluded";
            this._lblIncluded.Text = "Berücksichtigte Verzeichnisse";
            // 
            // _lblExcluded
            // 
            this._lblExcluded.AutoSize = true;
            this._lblExcluded.Location = new System.Drawing.Point(352, 9);
            this._lblExcluded.Name = "_lblExcluded";
            this._lblExcluded.Text = "Ausgeschlossene Verzeichnisse";
            // 
            // _lstIncluded
            // 
            this._lstIncluded.HorizontalScrollbar = true;
            this._lstIncluded.Location = new System.Drawing.Point(12, 27);
            this._lstIncluded.Name = "_lstIncluded";
            this._lstIncluded.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._lstIncluded.Size = new System.Drawing.Size(290, 264);
            this._lstIncluded.TabIndex = 0;
            // 
            // _lstExcluded
            // 
            this._lstExcluded.HorizontalScrollbar = true;
            this._lstExcluded.Location = new System.Drawing.Point(352, 27);
            this._lstExcluded.Name = "_lstExcluded";
            this._lstExcluded.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._lstExcluded.Size = new System.Drawing.Size(290, 264);
            this._lstExcluded.TabIndex = 3;
            // 
            // _btnExclude
            // 
            this._btnExclude.Location = new System.Drawing.Point(310, 120);
            this._btnExclude.Name = "_btnExclude";
            this._btnExclude.Size = new System.Drawing.Size(34, 23);
            this._btnExclude.TabIndex = 1;
            this._btnExclude.Text = ">";
            this._btnExclude.Click += new System.EventHandler(this.BtnExcludeClick);
            // 
            // _btnInclude
            // 
            this._btnInclude.Location = new System.Drawing.Point(310, 150);
            this._btnInclude.Name = "_btnInclude";
            this._btnInclude.Size = new System.Drawing.Size(34, 23);
            this._btnInclude.TabIndex = 2;
            this._btnInclude.Text = "<";
            this._btnInclude.Click += new System.EventHandler(this.BtnIncludeClick);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(486, 303);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 4;
            this._btnOK.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(567, 303);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Abbrechen";
            // 
            // FolderView
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(654, 338);
            this.Controls.Add(this._lblIncluded);
            this.Controls.Add(this._lblExcluded);
            this.Controls.Add(this._lstIncluded);
            this.Controls.Add(this._lstExcluded);
            this.Controls.Add(this._btnExclude);
            this.Controls.Add(this._btnInclude);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Berücksichtigte Verzeichnisse";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
