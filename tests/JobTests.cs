/*
 * Tests that drive MainForm and check the results: each sets MainForm's static Properties values,
 * starts the form with a source and a destination folder, and calls the form's private handlers by
 * name. The assertions look at the grid rows, the path list, files on disk and the texts of the
 * messages shown. Most tests use the same sample folder, whose files appear across the tests:
 * notes.txt, clip.mov, bad#name.txt, small.png, hidden.txt, a name of 61 l's plus .txt, and
 * photo.jpg in both a and b. The settings on MainForm and the suppressed-messages file in the
 * documents folder can carry state between tests, so J12 and J13 delete that file at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.xfilesort;
using Xunit;

namespace Program.Tests {
    /// <summary>One short test a job of ../shared/JOBS.md, through MainForm as Program starts it.</summary>
    public class JobTests {
        [Fact]
        public void J1_StartStoresTheFoldersAndOffersScanOrSetup() {
            Ui.Run(ui => {
                string source = Ui.NewFolder(), dest = Ui.NewFolder();
                // The first start gets both folders. Expected: the destination becomes
                // MainForm.PropertiesBackupPath, the source fills _txtRootFolder, and exactly one
                // message follows, starting with "Dateien analysieren".
                ui.Start(source, dest);
                Assert.Equal(dest, MainForm.PropertiesBackupPath);
                Assert.Equal(source, Ui.Field<TextBox>(ui.Form, "_txtRootFolder").Text);
                Assert.StartsWith("Dateien analysieren", ui.Messages.Single());
                ui.Form.Dispose();

                ui.Messages.Clear();
                // A start without folders is expected to find the values of the first start again,
                // even though that form was disposed.
                ui.Start();
                Assert.Equal(dest, MainForm.PropertiesBackupPath);
                Assert.Equal(source, Ui.Field<TextBox>(ui.Form, "_txtRootFolder").Text);
                Assert.StartsWith("Dateien analysieren", ui.Messages.Single());
                ui.Form.Dispose();

                ui.Messages.Clear();
                // A source that does not exist is expected to bring two messages, first the
                // settings question and then the choice of a start folder. Only the part of each
                // message before its first colon is compared.
                ui.Start(Path.Combine(source, "missing"));
                Assert.Equal(new[] { "Einstellungen anpassen", "Startverzeichnis auswählen" }, ui.Messages.Select(m => m.Split(':')[0]));
            });
        }
    
        [Fact]
        public void J2_ChosenSourceFolderIsScannedIntoGridAndPathList() {
            Ui.Run(ui => {
                string source = Ui.Sample();
                // 3L << 30 is 3 × 2^30 = 3,221,225,472 bytes, which is more than int.MaxValue
                // (2,147,483,647). The SizeBytes check below therefore needs a 64-bit size all the
                // way through.
                using (var big = File.Create(Path.Combine(source, "big.bin"))) big.SetLength(3L << 30);
                MainForm.PropertiesSearchPattern = "*.*";
                ui.Start();
                ui.On("Quellverzeichnis zur Analyse auswählen", f => {
                    // The folder window is expected to hold a single TextBox, as the edit-box form
                    // of FolderBrowserDialogEx does. The source is typed there and OK is pressed,
                    // so no system folder browser is involved.
                    Ui.AllControls(f).OfType<TextBox>().Single().Text = source;
                    Ui.Click(f, DialogResult.OK);
                });
                ui.Click("BtnSelectRootFolderClicked");

                // The eight sample files plus big.bin make 9, and the grid, the path list and the
                // count label must all agree on that number.
                Assert.Equal(9, ui.Grid.Rows.Count);
                Assert.Equal(9, ui.PathList.Count);
                Assert.Equal("9", Ui.Field<ToolStripStatusLabel>(ui.Form, "_lblCountFiles").Text);
                var rows = ui.Grid.Rows.Cast<DataGridViewRow>().Select(r => (GridTOFileInformation) r.DataBoundItem).ToList();
                var clip = rows.Single(g => g.FileName == "clip.mov");
                // clip.mov is expected to report 640 × 480 with a Duration of 3, and FileType
                // holds the extension without its dot.
                Assert.Equal(new int?[] { 640, 480, 3 }, new[] { clip.Width, clip.Height, clip.Duration });
                Assert.Equal("mov", clip.FileType);
                Assert.Equal(3L << 30, rows.Single(g => g.FileName == "big.bin").SizeBytes);
            });
        }
    
        [Fact]
        public void J3_RescanAsksAndReadsTheFolderAgain() {
            Ui.Run(ui => {
                string source = Ui.Sample();
                ui.StartAndScan(source, "");
                // new.txt is added only after the first scan, so it can appear only through the
                // rescan, which asks before it runs.
                Ui.Text(source, "new.txt");
                ui.Answer("Quellverzeichnis erneut analysieren", DialogResult.Yes);
                ui.Click("BtnRereadFolderClick");
                Assert.Contains("new.txt", ui.GridNames);
                // The eight sample paths plus new.txt give 9.
                Assert.Equal(9, ui.PathList.Count);
            });
        }

        [Fact]
        public void J4_OverviewCountsDuplicatesAndProblemNames() {
            Ui.Run(ui => {
                ui.StartAndScan(Ui.Sample(), "");
                ui.Click("BtnShowDuplicatesClick");
                string overview = ui.Messages.Last();
                // The sample holds one pair of photo.jpg (in a and b), bad#name.txt and a
                // 65-character name. The overview is expected to count each of these once, and the
                // duplicate is a picture, none of them raw.
                Assert.StartsWith("Doppelte Dateien: Es wurden 1 doppelte Dateien gefunden", overview);
                Assert.Contains("1 doppelte Bilder - (0 Raw)", overview);
                Assert.Contains("1 Dateien mit ungültigen Dateinamen", overview);
                Assert.Contains("1 Dateien mit zu langen Dateinamen", overview);
            });
        }

        [Fact]
        public void J5_FilterByTypeAndExpressionReportsBadExpressionAndClears() {
            Ui.Run(ui => {
                ui.StartAndScan(Ui.Sample(), "");
                ui.On("Dateien filtern", f => {
                    Ui.Field<CheckBox>(f, "_chkOthers").Checked = true;
                    // Escape goes to the filter window's OnKeyDown, so the ticked _chkOthers is
                    // expected to be dropped: the sorted label stays hidden and all 8 names
                    // remain.
                    Ui.Invoke(f, "OnKeyDown", f, new KeyEventArgs(Keys.Escape));
                });
                ui.Click("BtnFilterClick");
                Assert.False(Ui.Field<Label>(ui.Form, "_lblSortedElementsLabel").Visible);
                Assert.Equal(8, ui.GridNames.Count);

                string pattern = "^notes";
                ui.On("Dateien filtern", f => {
                    Ui.Field<CheckBox>(f, "_chkOthers").Checked = true;
                    Ui.Field<CheckBox>(f, "_chkRegExp").Checked = true;
                    // The lambda reads the variable pattern when it runs, not when it is created,
                    // because C# lambdas capture the variable itself.
                    Ui.Field<TextBox>(f, "_txtRegExp").Text = pattern;
                    Ui.Invoke(f, "BtnOKLinkClicked", f, null);
                });
                ui.Click("BtnFilterClick");
                Assert.Equal(new[] { "notes.txt" }, ui.GridNames);
                Assert.Equal(1, ui.PathList.Count);

                // No new lambda is given for the next click, so the one above reads the changed
                // variable and types "(", which is no valid regular expression. An error message
                // starting with "Regulärer Ausdruck" is expected, and 4 names instead of the
                // single notes.txt.
                pattern = "(";
                ui.Click("BtnFilterClick");
                Assert.StartsWith("Regulärer Ausdruck", ui.Messages.Last());
                Assert.Equal(4, ui.GridNames.Count);

                ui.On("Dateien filtern", f => {
                    // After _btnCheckAll_Click the expression ^bad alone is expected to leave only
                    // bad#name.txt. _chkRegExp is not ticked again in this lambda.
                    Ui.Invoke(f, "_btnCheckAll_Click", f, EventArgs.Empty);
                    Ui.Field<TextBox>(f, "_txtRegExp").Text = "^bad";
                    Ui.Invoke(f, "BtnOKLinkClicked", f, null);
                });
                ui.Click("BtnFilterClick");
                Assert.Equal(new[] { "bad#name.txt" }, ui.GridNames);

                // Clearing the filter must bring back all 8 names.
                ui.On("Dateien filtern", f => Ui.Invoke(f, "LlClearFilterLinkClicked", f, null));
                ui.Click("BtnFilterClick");
                Assert.Equal(8, ui.GridNames.Count);

                // A folder with a single file whose only row is then deleted: filtering the empty
                // list must leave the grid empty and must not bring the deleted row back.
                string source = Ui.NewFolder();
                Ui.Text(source, "notes.txt");
                ui.Form.Dispose();
                ui.StartAndScan(source, "");
                RightClickRow(ui, 0);
                ui.Click("ctxMenuDeleteFileClick");
                ui.On("Dateien filtern", f => Ui.Invoke(f, "BtnOKLinkClicked", f, null));
                ui.Click("BtnFilterClick");
                Assert.Empty(ui.GridNames);
            });
        }

        [Fact]
        public void J6_DuplicatesAreMovedIntoTheNamedSubfolder() {
            Ui.Run(ui => {
                string source = Ui.Sample(), dest = Ui.NewFolder();
                // Backing up and removing duplicate images, and backing up small images with 1200
                // as the small image width, are all switched on before the scan.
                MainForm.PropertiesBackupFiles = true;
                MainForm.PropertiesDuplicateImagesRemove = true;
                MainForm.PropertiesDuplicateImagesBackup = true;
                MainForm.PropertiesSmallImagesBackup = true;
                MainForm.PropertiesSmallImageWidth = 1200;
                // The trailing separator on the source checks that the subfolders a and b still
                // map to the same paths in the destination.
                ui.StartAndScan(source + Path.DirectorySeparatorChar, dest);
                ui.On("Zielverzeichnis benennen", f => {
                    // A MessageForm, the box class of XMessageBox, can come up under the same
                    // caption and is answered Yes. Any other window under that caption is the
                    // naming window, which gets "Duplikate" and its BtnOKClick.
                    if (f.GetType().Name == "MessageForm") {
                        Ui.Click(f, DialogResult.Yes);
                        return;
                    }
                    Ui.AllControls(f).OfType<TextBox>().Single().Text = "Duplikate";
                    Ui.Invoke(f, "BtnOKClick", f, EventArgs.Empty);
                });
                ui.Click("BtnBackupClick");

                // Exactly one copy of photo.jpg must stay behind. moved names the folder whose
                // copy went away; if both copies or neither remain it is "none", and the next
                // assertion fails.
                string[] left = new[] { "a", "b" }.Where(d => File.Exists(Path.Combine(source, d, "photo.jpg"))).ToArray();
                string moved = left.Length == 1 ? (left[0] == "a" ? "b" : "a") : "none";
                // The moved copy keeps its subfolder below dest/Duplikate, while small.png is
                // expected directly inside Duplikate.
                Assert.True(File.Exists(Path.Combine(dest, "Duplikate", moved, "photo.jpg")));
                Assert.True(File.Exists(Path.Combine(dest, "Duplikate", "small.png")));
                Assert.Contains("Es wurden 3 Dateien gesichert und 1 Dateien gelöscht.", ui.Messages.Last());
                // The one deleted file takes the 8 sample rows down to 7.
                Assert.Equal(7, ui.Grid.Rows.Count);
            });
        }

        [Fact]
        public void J7_EmptySubfoldersAreDeletedAfterAsking() {
            Ui.Run(ui => {
                string source = Ui.Sample();
                ui.StartAndScan(source, "");
                // The folder empty, created after the scan, holds only the empty folder inner.
                // Both are expected to be removed, while a, which holds photo.jpg, stays.
                Directory.CreateDirectory(Path.Combine(source, "empty", "inner"));
                ui.Answer("Unterverzeichnisse löschen", DialogResult.Yes);
                ui.Click("BtnCleanupEmptySubfoldersClick");
                Assert.False(Directory.Exists(Path.Combine(source, "empty")));
                Assert.True(Directory.Exists(Path.Combine(source, "a")));
            });
        }

        [Fact]
        public void J8_SettingsStoreTheExcludedFolderAndAChangedPatternRescans() {
            Ui.Run(ui => {
                string source = Ui.Sample(), excluded = Path.Combine(source, "excluded");
                ui.StartAndScan(source, Ui.NewFolder());
                ui.On("Berücksichtigte Verzeichnisse", f => {
                    // Only the excluded folder is selected before BtnExcludeClick. It is expected
                    // back as the whole value of PropertiesExcludedPaths.
                    Ui.Field<ListBox>(f, "_lstIncluded").ClearSelected();
                    Ui.Field<ListBox>(f, "_lstIncluded").SelectedItem = excluded;
                    Ui.Invoke(f, "BtnExcludeClick", f, EventArgs.Empty);
                    Ui.Click(f, DialogResult.OK);
                });
                ui.On("Einstellungen", f => {
                    // The first OK, with _chkWrongCharFilesBackup ticked, is expected to raise a
                    // message starting with "Dateien sichern". The test then unticks the box and
                    // goes on in the same window.
                    Ui.Field<CheckBox>(f, "_chkWrongCharFilesBackup").Checked = true;
                    Ui.Invoke(f, "BtnOKClick", f, EventArgs.Empty);
                    Ui.Field<CheckBox>(f, "_chkWrongCharFilesBackup").Checked = false;
                    // LlFoldersConfigLinkClicked is the only step in this test that can lead to
                    // the window named "Berücksichtigte Verzeichnisse", whose lambda is given
                    // above.
                    Ui.Invoke(f, "LlFoldersConfigLinkClicked", f, null);
                    Ui.Field<TextBox>(f, "_txtPattern").Text = "*.txt";
                    Ui.Field<CheckBox>(f, "_chkBackup").Checked = true;
                    Ui.Field<CheckBox>(f, "_chkSmallImagesRemove").Checked = true;
                    Ui.Invoke(f, "BtnOKClick", f, EventArgs.Empty);
                });
                ui.Click("BtnSettingsClick");

                Assert.Contains(ui.Messages, m => m.StartsWith("Dateien sichern"));
                Assert.Equal(excluded, MainForm.PropertiesExcludedPaths);
                Assert.Equal("*.txt", MainForm.PropertiesSearchPattern);
                Assert.Equal("Aus", MainForm.PropertiesDiagnoseLevel);
                // Ticking _chkSmallImagesRemove above is expected to leave
                // PropertiesSmallImagesBackup true.
                Assert.True(MainForm.PropertiesSmallImagesBackup);
                // The changed pattern *.txt is expected to trigger a rescan that leaves three .txt
                // names. hidden.txt also ends in .txt but is not expected among them.
                Assert.Equal(new[] { "bad#name.txt", "notes.txt", new string('l', 61) + ".txt" }.OrderBy(n => n), ui.GridNames.OrderBy(n => n));
            });
        }

        [Fact]
        public void J9_RenameAndDeleteSelectedRowsFromTheContextMenu() {
            Ui.Run(ui => {
                string source = Ui.Sample();
                ui.StartAndScan(source, "");
                RightClickRow(ui, ui.GridNames.IndexOf("notes.txt"));
                ui.On("Datei umbenennen", f => {
                    Ui.AllControls(f).OfType<TextBox>().Single().Text = "renamed.txt";
                    Ui.Invoke(f, "BtnOKClick", f, EventArgs.Empty);
                });
                // Renaming must change the file on disk, the grid row and the entry in the path
                // list together.
                ui.Click("ctxMenuRenameFileClick");
                Assert.True(File.Exists(Path.Combine(source, "renamed.txt")));
                Assert.Contains("renamed.txt", ui.GridNames);
                Assert.Contains(Path.Combine(source, "renamed.txt"), ui.PathList);

                ui.Grid.ClearSelection();
                RightClickRow(ui, ui.GridNames.IndexOf("clip.mov"));
                // A single selected row is deleted here, and no answer is set up for this step.
                ui.Click("ctxMenuDeleteFileClick");
                Assert.False(File.Exists(Path.Combine(source, "clip.mov")));

                ui.Grid.ClearSelection();
                // Three rows are selected and the right click lands on one of them, so the delete
                // is expected to ask about the marked rows and then remove all three files.
                foreach (string name in new[] { "renamed.txt", "bad#name.txt", "small.png" }) ui.Grid.Rows[ui.GridNames.IndexOf(name)].Selected = true;
                RightClickRow(ui, ui.GridNames.IndexOf("small.png"));
                ui.Answer("Löschen markierter Zeilen", DialogResult.Yes);
                ui.Click("ctxMenuDeleteFileClick");
                Assert.False(File.Exists(Path.Combine(source, "renamed.txt")) || File.Exists(Path.Combine(source, "small.png")));
                // An ordinal sort puts h before l before p, so the four remaining names come out
                // in this order. The grid, the path list and the disk must all match it.
                var left = new[] { "hidden.txt", new string('l', 61) + ".txt", "photo.jpg", "photo.jpg" };
                Assert.Equal(left, ui.GridNames.OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal(left, ui.PathList.Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal(left, Directory.GetFiles(source, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            });
        }

        /// <summary>
        /// Sends a right mouse-up 2 pixels inside the first cell of row to GridDetailsMouseUp, then
        /// closes _contextMenu so that it does not stay open while the menu handlers are called by
        /// name. GetCellDisplayRectangle gives an empty rectangle for a cell that is not on screen,
        /// so the row must be visible.
        /// </summary>
        private static void RightClickRow(Ui ui, int row) {
            var cell = ui.Grid.GetCellDisplayRectangle(0, row, false);
            Ui.Invoke(ui.Form, "GridDetailsMouseUp", ui.Grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
            Ui.Field<ContextMenuStrip>(ui.Form, "_contextMenu").Close();
        }

        [Fact]
        public void J10_HeaderSortsAndDoubleClickSwitchesToThePathList() {
            Ui.Run(ui => {
                ui.StartAndScan(Ui.Sample(), "");
                DataGridViewColumn size = ui.Grid.Columns["sizeBytesDataGridViewTextBoxColumn"];
                // Row index -1 makes this a click on the header of the size column. The first
                // click is expected to sort ascending and the second descending.
                Ui.Invoke(ui.Grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(size.Index, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                var sizes = ui.Grid.Rows.Cast<DataGridViewRow>().Select(r => (long) r.Cells[size.Index].Value).ToList();
                Assert.Equal(sizes.OrderBy(s => s), sizes);
                Ui.Invoke(ui.Grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(size.Index, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                sizes = ui.Grid.Rows.Cast<DataGridViewRow>().Select(r => (long) r.Cells[size.Index].Value).ToList();
                Assert.Equal(sizes.OrderByDescending(s => s), sizes);

                ui.Grid.ClearSelection();
                ui.Grid.Rows[2].Selected = true;
                string path = ((GridTOFileInformation) ui.Grid.Rows[2].DataBoundItem).FilePath;
                // A double click on the selected third row is expected to switch _tabInfos to its
                // second tab and select that row's path in _lstFilesFound.
                Ui.Invoke(ui.Form, "GridDoubleClick", ui.Grid, EventArgs.Empty);
                Assert.Equal(1, Ui.Field<TabControl>(ui.Form, "_tabInfos").SelectedIndex);
                Assert.Equal(path, Ui.Field<ListBox>(ui.Form, "_lstFilesFound").SelectedItem);
            });
        }

        [Fact]
        public void J11_TrafficLightAndDiagnoseIconFollowTheLogs() {
            Ui.Run(ui => {
                MainForm.PropertiesDiagnoseLevel = "Informationen";
                // Warnings and errors are cleared before the start, so the light is expected to
                // show OK and, at level Informationen, no diagnose icon.
                LogManager.ClearWarning();
                LogManager.ClearError();
                ui.Start();
                Assert.True(Ui.Field<ToolStripStatusLabel>(ui.Form, "tsStateOK").Visible);
                Assert.False(Ui.Field<ToolStripStatusLabel>(ui.Form, "tsDiagnose").Visible);

                ui.Form.Dispose();
                // Scanning the sample is expected to log a warning, which switches the light to
                // tsStateWarning.
                ui.StartAndScan(Ui.Sample(), "");
                Assert.True(Ui.Field<ToolStripStatusLabel>(ui.Form, "tsStateWarning").Visible);
                Assert.False(Ui.Field<ToolStripStatusLabel>(ui.Form, "tsStateOK").Visible);

                // Setting the level to Tracing while the form is running is expected to show
                // tsDiagnose without a restart.
                MainForm.PropertiesDiagnoseLevel = "Tracing";
                Assert.True(Ui.Field<ToolStripStatusLabel>(ui.Form, "tsDiagnose").Visible);
            });
        }

        [Fact]
        public void J12_SuppressedQuestionStaysAwayAfterRestartUntilShownAgain() {
            Ui.Run(ui => {
                string file = Io.GetFileNameInXfileSorterDocuments("beldaRixSuppressedMessages");
                ui.On("Einstellungen anpassen", f => {
                    // MessageForm holds exactly one check box, the one that suppresses the
                    // message. Ticking it and answering No stores No as the answer for later
                    // calls.
                    Ui.AllControls(f).OfType<CheckBox>().Single().Checked = true;
                    Ui.Click(f, DialogResult.No);
                });
                // The exit question is answered Yes so that Close disposes the form.
                ui.Answer("mivenia Filemanager beenden?", DialogResult.Yes);
                string missing = Path.Combine(Ui.NewFolder(), "missing");
                try {
                    // A missing folder brings up the settings question. Once it is suppressed,
                    // _btnEditMessages is expected to show, and closing the form is expected to
                    // write the file.
                    ui.Start(missing);
                    Assert.True(Ui.Field<ToolStripStatusLabel>(ui.Form, "_btnEditMessages").Visible);
                    ui.Form.Close();
                    Assert.True(File.Exists(file));

                    ui.Messages.Clear();
                    ui.Start(missing);
                    // After the restart the question must stay away, because it is read back from
                    // the file.
                    Assert.DoesNotContain(ui.Messages, m => m.StartsWith("Einstellungen anpassen"));
                    Assert.True(Ui.Field<ToolStripStatusLabel>(ui.Form, "_btnEditMessages").Visible);

                    ui.On("Ausgeblendete Meldungen", f => {
                        // Ticking the only entry and pressing "Wieder anzeigen" goes through
                        // XMessageBox.Unsuppress. Its CountChanged event with 0 is expected to
                        // hide _btnEditMessages.
                        Ui.AllControls(f).OfType<CheckedListBox>().Single().SetItemChecked(0, true);
                        Ui.AllControls(f).OfType<Button>().Single(b => b.Text == "Wieder anzeigen").PerformClick();
                    });
                    ui.Click("BtnEditMessagesClick");
                    Assert.False(Ui.Field<ToolStripStatusLabel>(ui.Form, "_btnEditMessages").Visible);
                } finally {
                    // The file is deleted even when an assertion fails, so later tests start with
                    // no suppressed message.
                    File.Delete(file);
                }
            });
        }

        [Fact]
        public void J13_ClosingAsksFirst() {
            Ui.Run(ui => {
                ui.Answer("mivenia Filemanager beenden?", DialogResult.No);
                ui.Start();
                // Answering No must keep the form open and not disposed; the later Yes lets it
                // close and be disposed.
                ui.Form.Close();
                Assert.False(ui.Form.IsDisposed);
                ui.Answer("mivenia Filemanager beenden?", DialogResult.Yes);
                ui.Form.Close();
                Assert.True(ui.Form.IsDisposed);
                // Closing is expected to write the suppressed-messages file, as J12 shows, so it
                // is removed here.
                File.Delete(Io.GetFileNameInXfileSorterDocuments("beldaRixSuppressedMessages"));
            });
        }

        [Fact]
        public void J14_VideoWithPictureNameIsRenamedWithItsSibling() {
            Ui.Run(ui => {
                string source = Ui.NewFolder();
                // The two files get each other's contents: clip.jpg holds the movie data and
                // clip.mov holds the JPEG. With PropertiesAutoRenameLiveViewExtensions on, the
                // scan is expected to append each file's real extension.
                File.Copy(Ui.DataFile("clip.mov"), Path.Combine(source, "clip.jpg"));
                File.Copy(Ui.DataFile("photo.jpg"), Path.Combine(source, "clip.mov"));
                MainForm.PropertiesAutoRenameLiveViewExtensions = true;
                ui.StartAndScan(source, "");
                Assert.True(File.Exists(Path.Combine(source, "clip.jpg.mov")));
                Assert.True(File.Exists(Path.Combine(source, "clip.mov.jpg")));
                Assert.Equal(new[] { "clip.jpg.mov", "clip.mov.jpg" }, ui.GridNames.OrderBy(n => n));
            });
        }

        [Fact]
        public void J15_LogsFollowTheDiagnoseLevelAndAreClearedAtStart() {
            Ui.Run(ui => {
                // An old entry is written before the start. With PropertiesDeleteLogfilesAtStart
                // on, it must be gone afterwards and "Protokolle gelöscht." logged instead.
                File.AppendAllText(LogManager.InfoFile, "old entry" + Environment.NewLine);
                MainForm.PropertiesDiagnoseLevel = "Informationen";
                MainForm.PropertiesDeleteLogfilesAtStart = true;
                string source = Ui.Sample();
                ui.StartAndScan(source, "");
                string info = File.ReadAllText(LogManager.InfoFile);
                Assert.DoesNotContain("old entry", info);
                Assert.Contains("Protokolle gelöscht.", info);
                // At level Informationen the metadata check of each file is logged with its full
                // path.
                Assert.Contains("Check Metadata for " + Path.Combine(source, "notes.txt"), info);

                // At level Aus the rescan must leave the info log exactly as it was.
                MainForm.PropertiesDiagnoseLevel = "Aus";
                ui.Answer("Quellverzeichnis erneut analysieren", DialogResult.Yes);
                ui.Click("BtnRereadFolderClick");
                Assert.Equal(info, File.ReadAllText(LogManager.InfoFile));
            });
        }
    }
}
