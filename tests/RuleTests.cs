/*
 * Tests the file-sorting rules by driving the real forms through the Ui harness. Ui.Run hosts each
 * scenario, Ui.Sample and Ui.NewFolder supply folders, and ui.Answer and ui.On script the modal
 * dialogs by caption before the action that opens them. Several tests switch static settings on
 * MainForm, ExifAnalyzer, FileInformation, LogManager or Control. Some of those tests put the
 * setting back in a finally block. Others check the static helpers (logging, grid sorting, file
 * keys) directly, without a window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.ui;
using com.mivenia.framework.common.ui.XMessageBox;
using com.mivenia.metadata;
using com.mivenia.xfilesort;
using Xunit;

namespace Program.Tests {
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class RuleTests {
        [Fact]
        public void ProcessingDeletesSmallImagesWithoutBackupAndRescans() {
            Ui.Run(ui => {
                string source = Ui.Sample();
                // Static switch, so it must be set before StartAndScan for the scan and the later
                // processing to see it.
                MainForm.PropertiesSmallImagesRemove = true;
                ui.StartAndScan(source, Ui.NewFolder());
                // Registered before the click because the folder-name dialog opens inside
                // BtnBackupClick; answering No means nothing is copied, so only the deletion
                // happens.
                ui.Answer("Zielverzeichnis benennen", DialogResult.No);
                // With this on, touching a control from a worker thread throws
                // InvalidOperationException, so the click also proves that processing updates the
                // UI only from its own thread; the finally puts the flag back to false even if the
                // click throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                try {
                    ui.Click("BtnBackupClick");
                } finally {
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
                Assert.False(File.Exists(Path.Combine(source, "small.png")));
                Assert.True(File.Exists(Path.Combine(source, "a", "photo.jpg")));
                // Zero backed up and one deleted: small.png is the only file removed, and the
                // backup was declined.
                Assert.Contains("Es wurden 0 Dateien gesichert und 1 Dateien gelöscht.", ui.Messages.Last());
                // Seven rows after the rescan means the grid was rebuilt from the folder as it now
                // is.
                Assert.Equal(7, ui.Grid.Rows.Count);
            });
        }

        [Fact]
        public void FullAnalysisReadsTheCaptureDateAndCountsPicturesWithoutIt() {
            Ui.Run(ui => {
                // Static switch read by the processing that BtnShowDuplicatesClick starts, so it
                // is set before scanning.
                MainForm.PropertiesNoExifDateBackup = true;
                ui.StartAndScan(Ui.Sample(), "");
                // Each grid row is bound to a GridTOFileInformation, so the data is read from the
                // bound objects rather than the cell texts.
                var rows = ui.Grid.Rows.Cast<DataGridViewRow>().Select(r => (GridTOFileInformation) r.DataBoundItem).ToList();
                // Assert.All covers every row named photo.jpg, since the sample can hold more than
                // one; the raw EXIF value 2014:07:21 09:05:33 is shown as day.month.year without
                // seconds.
                Assert.All(rows.Where(r => r.FileName == "photo.jpg"), r => Assert.Equal("21.07.2014 09:05", r.ExifDate));
                ui.Click("BtnShowDuplicatesClick");
                Assert.Contains("1 Dateien ohne EXIF Datum", ui.Messages.Last());
            });
        }

        [Fact]
        public void FilterOnlyDuplicatesShowsTheSecondCopy() {
            Ui.Run(ui => {
                ui.StartAndScan(Ui.Sample(), "");
                // Runs when the dialog captioned "Dateien filtern" opens; the private check boxes
                // are set through reflection, then its OK handler is invoked with null event args.
                ui.On("Dateien filtern", f => {
                    Ui.Field<CheckBox>(f, "_chkImage").Checked = true;
                    Ui.Field<CheckBox>(f, "_chkOnlyDuplicates").Checked = true;
                    Ui.Invoke(f, "BtnOKLinkClicked", f, null);
                });
                ui.Click("BtnFilterClick");
                // With only-duplicates on, just one of the two photo.jpg copies remains in the
                // grid.
                Assert.Equal(new[] { "photo.jpg" }, ui.GridNames);
            });
        }

        [Fact]
        public void UnreadablePictureWithoutAutoCorrectionAsksToIgnoreIt() {
            Ui.Run(ui => {
                string source = Ui.NewFolder();
                // A movie's bytes under a .jpg name make the picture unreadable, which triggers
                // the access-problem question.
                File.Copy(Ui.DataFile("clip.mov"), Path.Combine(source, "clip.jpg"));
                Ui.Text(source, "notes.txt");
                // Yes ignores the file: it is left out of the grid but stays on disk.
                ui.Answer("Zugriffsproblem", DialogResult.Yes);
                ui.StartAndScan(source, "");
                // Index 1 is the second recorded message, the one raised during the scan.
                Assert.StartsWith("Zugriffsproblem", ui.Messages[1]);
                Assert.Equal(new[] { "notes.txt" }, ui.GridNames);
                Assert.True(File.Exists(Path.Combine(source, "clip.jpg")));
            });
        }

        [Fact]
        public void PictureWithVideoNameIsRenamedByAutoCorrection() {
            Ui.Run(ui => {
                string source = Ui.NewFolder();
                File.Copy(Ui.DataFile("photo.jpg"), Path.Combine(source, "pic.mov"));
                // With auto-correction on, a picture carrying a video extension gets ".jpg"
                // appended, both in the grid and on disk.
                MainForm.PropertiesAutoRenameLiveViewExtensions = true;
                ui.StartAndScan(source, "");
                Assert.Equal(new[] { "pic.mov.jpg" }, ui.GridNames);
                // The folder holds exactly one file afterwards, so the rename did not leave a copy
                // behind.
                Assert.Equal(new[] { Path.Combine(source, "pic.mov.jpg") }, Directory.GetFiles(source));
            });
        }

        [Fact]
        public void LogWritesOnlyFromItsLevelAndCountsEntries() {
            ILog log = LogManager.GetLogger(typeof(RuleTests));
            var counts = new List<int[]>();
            // Collects each (infos, warnings, errors) triple raised by HealthChanged, so the last
            // entry shows the latest counts.
            HealthChangedHandler handler = (i, w, e) => counts.Add(new[] { i, w, e });
            LogManager.HealthChanged += handler;
            try {
                LogManager.ConfigureLogger("com.mivenia", "WARN");
                int infos = LogManager.CountInfos, warnings = LogManager.CountWarnings;
                // A missing file counts as length 0, so the check holds whether or not the info
                // file exists yet.
                long infoSize = File.Exists(LogManager.InfoFile) ? new FileInfo(LogManager.InfoFile).Length : 0;
                log.Info("not written");
                // A warning spanning two lines still counts as one entry.
                log.Warn("line one" + Environment.NewLine + "line two");
                Assert.Equal(infoSize, File.Exists(LogManager.InfoFile) ? new FileInfo(LogManager.InfoFile).Length : 0);
                Assert.Equal(infos, LogManager.CountInfos);
                Assert.Equal(warnings + 1, LogManager.CountWarnings);
                Assert.Equal(new[] { infos, warnings + 1, LogManager.CountErrors }, counts.Last());

                // Resets only the warning count and raises HealthChanged again with warnings at 0.
                LogManager.ClearWarning();
                Assert.Equal(0, LogManager.CountWarnings);
                Assert.Equal(0, counts.Last()[1]);
            } finally {
                LogManager.HealthChanged -= handler;
                // Unsubscribes and sets the level back to ERROR even when an assertion fails.
                LogManager.ConfigureLogger("com.mivenia", "ERROR");
            }
        }

        [Fact]
        public void SuppressedAnswerSurvivesStoreAndLoad() {
            Ui.Run(ui => {
                // The suppressible message box shows one check box; ticking it and answering No
                // makes later calls with the same text return No without showing the box.
                ui.On("Frage", f => {
                    Ui.AllControls(f).OfType<CheckBox>().Single().Checked = true;
                    Ui.Click(f, DialogResult.No);
                });
                Assert.Equal(DialogResult.No, XMessageBox.Show("Weiter?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, true));
                string file = Path.Combine(Ui.NewFolder(), "suppressed");
                XMessageBox.StoreSuppressedMessages(file);
                // Loading from a nonexistent path must not throw.
                XMessageBox.LoadSuppressedMessages(Path.Combine(Ui.NewFolder(), "missing"));
                XMessageBox.LoadSuppressedMessages(file);
                Assert.Equal(DialogResult.No, XMessageBox.Show("Weiter?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, true));
                // Only the first Show displayed a dialog; the second answer came from the
                // suppressed set reloaded from the file.
                Assert.Single(ui.Messages);
                XMessageBox.LoadSuppressedMessages(Path.Combine(Ui.NewFolder(), "missing"));
            });
        }

        /// <summary>
        /// Plain bindable type for the sort and selection tests; Size is nullable so the natural
        /// sort can be checked with a null value.
        /// </summary>
        public class Row {
            public string Name { get; set; }
            public int? Size { get; set; }
            public DateTime When { get; set; }
        }

        [Fact]
        public void RegisteredSortMethodsOrderTheirColumns() {
            var listType = typeof(SortableBindingList<Row>);
            // Sort methods are registered per list type and property name, so they apply to the
            // SortableBindingList<Row> built below.
            GridFormatter.RegisterSortMethod(listType, "Name", GridFormatter.CustomSortMethod.String);
            GridFormatter.RegisterSortMethod(listType, "Size", GridFormatter.CustomSortMethod.Natural);
            GridFormatter.RegisterSortMethod(listType, "When", GridFormatter.CustomSortMethod.Date);
            IBindingList list = SortableBindingList<Row>.GetList(new List<Row> {
                new Row { Name = "b", Size = 10, When = new DateTime(2020, 1, 2) },
                new Row { Name = "C", Size = null, When = new DateTime(2019, 5, 1) },
                new Row { Name = "a", Size = 9, When = new DateTime(2021, 1, 1) },
            });
            // ApplySort needs the PropertyDescriptor of the column rather than its name.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Row));

            list.ApplySort(properties["Name"], ListSortDirection.Ascending);
            // The string sort ignores case: an ordinal sort would put "C" before "a".
            Assert.Equal(new[] { "a", "b", "C" }, list.Cast<Row>().Select(r => r.Name));
            list.ApplySort(properties["Size"], ListSortDirection.Ascending);
            // The natural sort puts null first and 9 before 10.
            Assert.Equal(new int?[] { null, 9, 10 }, list.Cast<Row>().Select(r => r.Size));
            list.ApplySort(properties["When"], ListSortDirection.Descending);
            // Descending by date: 2021 (a), 2020 (b), then 2019 (C).
            Assert.Equal(new[] { "a", "b", "C" }, list.Cast<Row>().Select(r => r.Name));
        }

        [Fact]
        public void ExecuteOperationHandsOnTheSelectedItems() {
            Ui.Run(ui => {
                var rows = new List<Row> { new Row { Name = "x" }, new Row { Name = "y" }, new Row { Name = "z" } };
                using (var form = new Form()) {
                    var grid = new DataGridView { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    GridFormatter.ApplyDefaultGridStyle(grid);
                    grid.DataSource = SortableBindingList<Row>.GetList(rows);
                    form.Show();
                    // Lets the message loop create the window and bind the rows before they are
                    // selected.
                    Ui.Pump(100);
                    grid.ClearSelection();
                    // Rows 0 and 2 hold x and z; the result is sorted because the order of the
                    // selected rows is not asserted.
                    grid.Rows[0].Selected = grid.Rows[2].Selected = true;
                    object[] handed = null;
                    BusinessObjectOperationHandler handler = (items, operation, sender) => handed = items;
                    // Subscribed only around the call, so other tests do not see the handler.
                    GridFormatter.BusinessObjectOperationExcuted += handler;
                    GridFormatter.ExecuteOperation(grid, "delete");
                    GridFormatter.BusinessObjectOperationExcuted -= handler;
                    Assert.Equal(new[] { "x", "z" }, handed.Cast<Row>().Select(r => r.Name).OrderBy(n => n));
                }
            });
        }

        [Fact]
        public void FileKeyTypeAndExclusion() {
            string root = Ui.NewFolder();
            string one = Ui.Text(Path.Combine(root, "one"), "Same.TXT", "abc");
            string two = Ui.Text(Path.Combine(root, "two"), "same.txt", "xyz");
            string three = Ui.Text(Path.Combine(root, "three"), "same.txt", "abcd");
            // "Same.TXT" and "same.txt" with the same 3-byte size share a key even though their
            // folders and contents differ; the 4-byte file does not, so the key depends on name
            // (ignoring case) and size.
            Assert.Equal(new FileInformation(one).Key.Key(), new FileInformation(two).Key.Key());
            Assert.NotEqual(new FileInformation(one).Key.Key(), new FileInformation(three).Key.Key());
            Assert.Equal("???", new FileInformation(one).Key.ItemType());

            // The extension decides the type name regardless of case; unknown extensions give
            // "???".
            Assert.Equal(new[] { "Bild", "Raw", "Video", "???" }, new[] { "a.JPG", "b.nef", "c.mp4", "d.txt" }.Select(ExifAnalyzer.GetFileTypeName));

            string excluded = Path.Combine(root, "two");
            FileInformation.Exclude(excluded);
            Assert.False(FileInformation.IsNeededPath(excluded));
            // Excluding a folder also excludes everything below it, and Include takes the
            // exclusion back.
            Assert.False(FileInformation.IsNeededPath(Path.Combine(excluded, "below")));
            Assert.False(new FileInformation(two).IsNeeded);
            Assert.True(FileInformation.IsNeededPath(Path.Combine(root, "one")));
            FileInformation.Include(excluded);
            Assert.True(new FileInformation(two).IsNeeded);
        }

        [Fact]
        public void CaptureDateIsReadOnlyByTheFullAnalysis() {
            try {
                // Only with the simple analysis off is the capture date read; the finally leaves
                // the switch on, which the last assertion also relies on.
                ExifAnalyzer.SimpleAnalysis = false;
                Assert.Equal("2014:07:21 09:05:33", new ExifAnalyzer { Filename = Ui.DataFile("photo.jpg") }.DateTimeOriginal);
                ExifAnalyzer.SimpleAnalysis = true;
                Assert.Equal("", new ExifAnalyzer { Filename = Ui.DataFile("photo.jpg") }.DateTimeOriginal);
            } finally {
                ExifAnalyzer.SimpleAnalysis = true;
            }
        }

        [Fact]
        public void EmptyOrInvalidNamesAreRefused() {
            Ui.Run(ui => {
                string name = "  ";
                // The error box shares the dialog's caption, so the handler tells them apart by
                // the form's type and confirms the error with OK.
                ui.On("Datei umbenennen", f => {
                    if (f.GetType().Name == "MessageForm") {
                        Ui.Click(f, DialogResult.OK);
                        return;
                    }
                    Ui.AllControls(f).OfType<TextBox>().Single().Text = name;
                    Ui.Invoke(f, "BtnOKClick", f, EventArgs.Empty);
                    // Gives the refused input time to raise its error box before the dialog is
                    // cancelled, which makes EnterNewFilename return false.
                    Ui.Pump(200);
                    Ui.Click(f, DialogResult.Cancel);
                });
                string path, newName;
                Assert.False(dlgRenameFile.EnterNewFilename("/tmp/a.txt", out path, out newName));
                Assert.StartsWith("Datei umbenennen: Bitte geben Sie einen Dateinamen ein.", ui.Messages.Single());

                ui.On("Zielverzeichnis benennen", f => {
                    if (f.GetType().Name == "MessageForm") {
                        Ui.Click(f, DialogResult.OK);
                        return;
                    }
                    // A path separator makes the folder name invalid.
                    Ui.AllControls(f).OfType<TextBox>().Single().Text = "a/b";
                    Ui.Invoke(f, "BtnOKClick", f, EventArgs.Empty);
                    Ui.Pump(200);
                    Ui.Click(f, DialogResult.Cancel);
                });
                Assert.False(dlgEnterFolderName.EnterNewSubfolderName("/tmp", out newName));
                Assert.StartsWith("Zielverzeichnis benennen: Bitte geben Sie einen gültigen Verzeichnisnamen ein.", ui.Messages.Last());
            });
        }

        [Fact]
        public void DiagnoseDialogShowsTheLogsAndKeepsWhatIsSent() {
            Ui.Run(ui => {
                LogManager.GetLogger(typeof(RuleTests)).Error("Diagnose entry");
                string shown = null;
                // Both handlers are registered before Start, since each dialog opens modally from
                // the one before: settings, then the support link, then the diagnose dialog.
                ui.On("Diagnosedaten", f => {
                    shown = Ui.AllControls(f).OfType<TextBox>().Single().Text;
                    Ui.Invoke(f, "BtnSendClick", f, EventArgs.Empty);
                    Ui.Click(f, DialogResult.Cancel);
                });
                ui.On("Einstellungen", f => {
                    Ui.Invoke(f, "_llSupport_LinkClicked", f, null);
                    Ui.Invoke(f, "BtnCancelClick", f, EventArgs.Empty);
                });
                ui.Start();
                ui.Click("BtnSettingsClick");
                Assert.Contains("Diagnose entry", shown);
                // The last line of the final message is the path of the file written by Send,
                // whose content must equal the text shown.
                string sent = ui.Messages.Last().Split('\n').Last().Trim();
                Assert.Equal(shown, File.ReadAllText(sent));
            });
        }

        [Fact]
        public void FolderViewMovesAFolderFromOneListToTheOther() {
            Ui.Run(ui => {
                using (var view = new FolderView(new List<string> { "/x", "/y" }, new List<string> { "/z" })) {
                    view.Show();
                    var included = Ui.Field<ListBox>(view, "_lstIncluded");
                    included.ClearSelected();
                    included.SelectedItem = "/x";
                    // Moves the selected "/x" from the included list to the excluded one; the
                    // excluded list is sorted because its order is not asserted.
                    Ui.Invoke(view, "BtnExcludeClick", view, EventArgs.Empty);
                    Assert.Equal(new[] { "/y" }, view.IncludedFolders);
                    Assert.Equal(new[] { "/x", "/z" }, view.ExcludedFolders.OrderBy(f => f));
                }
            });
        }
    }
}
