using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.mivenia.xfilesort;
using Xunit;

namespace Program.Tests {
    /// <summary>One short test a job of ../shared/JOBS.md, through MainForm as Program starts it.</summary>
    public class JobTests {
        [Fact]
        public void J1_StartStoresTheFoldersAndOffersScanOrSetup() {
            Ui.Run(ui => {
                string source = Ui.NewFolder(), dest = Ui.NewFolder();
                ui.Start(source, dest);
                Assert.Equal(dest, MainForm.PropertiesBackupPath);
                Assert.Equal(source, Ui.Field<TextBox>(ui.Form, "_txtRootFolder").Text);
                Assert.StartsWith("Dateien analysieren", ui.Messages.Single());
                ui.Form.Dispose();

                ui.Messages.Clear();
                ui.Start();
                Assert.Equal(new[] { "Einstellungen anpassen", "Startverzeichnis auswählen" }, ui.Messages.Select(m => m.Split(':')[0]));
            });
        }
    }
}
