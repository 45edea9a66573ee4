/*
 * Runs each test body on one shared STA thread, starts MainForm there, and answers the dialogs
 * that open during the test. Run queues the body on a BlockingCollection read by that thread and
 * blocks until it finishes, then rethrows any failure. A 50 ms timer scans the open forms on each
 * tick. For each one it logs message-box text to Messages and applies the newest rule for that
 * caption, or cancels a box that has no rule. Other helpers reach MainForm's private handlers and
 * fields by reflection, pump messages with DoEvents while waiting, and build sample folders on
 * disk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.ui;
using com.mivenia.framework.common.ui.XMessageBox;
using com.mivenia.xfilesort;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests {
    /// <summary>
    /// Runs a test on a UI thread of its own, starts MainForm as Program does, and answers the
    /// modal boxes and dialogs that come up, by their caption.
    /// </summary>
    public sealed class Ui : IDisposable {
        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, here the UI thread inside
        /// Run. It only ticks while messages are pumped, by DoEvents or by a modal dialog's own
        /// loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Searched front to back by AnswerOpenForms, so the rule inserted last wins for a given
        /// caption.
        /// </summary>
        private readonly List<KeyValuePair<string, Action<Form>>> _rules = new List<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// Forms already answered, so one dialog is not acted on twice on later ticks; a form
        /// leaves the set once it is hidden, so a reused dialog is answered again.
        /// </summary>
        private readonly HashSet<Form> _handled = new HashSet<Form>();

        /// <summary>Caption and text of every message box shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Null until Start runs; Dispose checks for that.
        /// </summary>
        public MainForm Form;

        /// <summary>
        /// Resolves a test data file in the "data" folder under the test assembly's base directory.
        /// </summary>
        public static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        /// <summary>
        /// Runs body on the one UI thread of all tests: Mono's Windows Forms posts the workers'
        /// completion to the thread that first used it.
        /// </summary>
        public static void Run(Action<Ui> body) {
            // Set on the UI thread and read here only after done is signalled, so the catch's
            // write is visible to the waiting thread.
            Exception failure = null;
            var done = new ManualResetEventSlim();
            Tests.Add(() => {
                try {
                    // Static options kept on MainForm would otherwise carry over from the previous
                    // test.
                    ResetSettings();
                    using (var ui = new Ui()) body(ui);
                } catch (Exception e) {
                    failure = e;
                } finally {
                    done.Set();
                }
            });
            // Blocks the test thread with no timeout; WaitUntil inside the body supplies the time
            // limits.
            done.Wait();
            // Wrapping keeps the original exception and its UI-thread stack trace as the inner
            // exception.
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Initialised once, on first use of Ui, so all tests share the same thread.
        /// </summary>
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> Tests = StartUiThread();

        private static System.Collections.Concurrent.BlockingCollection<Action> StartUiThread() {
            var tests = new System.Collections.Concurrent.BlockingCollection<Action>();
            var thread = new Thread(() => {
                // Runs queued bodies one at a time, in order, for the life of the process; as a
                // background thread it does not keep the process alive.
                foreach (Action test in tests.GetConsumingEnumerable()) test();
            }) { IsBackground = true };
            // Windows Forms expects its dialogs to run on an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tests;
        }

        /// <summary>Every option off, the defaults of the settings elsewhere.</summary>
        private static void ResetSettings() {
            // Sets every public static bool property of MainForm to false.
            foreach (PropertyInfo property in typeof(MainForm).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(bool))) {
                property.SetValue(null, false);
            }
            MainForm.PropertiesSearchPattern = "*.*";
            MainForm.PropertiesDiagnoseLevel = "Aus";
            MainForm.PropertiesExcludedPaths = "";
            MainForm.PropertiesLiveViewSeconds = 4;
            MainForm.PropertiesSmallImageWidth = 800;
            MainForm.PropertiesSmallImageHeight = 800;
        }

        private Ui() {
            _timer.Tick += (sender, e) => AnswerOpenForms();
            _timer.Start();
        }

        /// <summary>When a form with this caption opens, act on it; boxes nobody answers are cancelled.</summary>
        public Ui On(string caption, Action<Form> act) {
            // Insert at 0 rather than Add, so a later On for the same caption overrides an earlier
            // one.
            _rules.Insert(0, new KeyValuePair<string, Action<Form>>(caption, act));
            return this;
        }

        public Ui Answer(string caption, DialogResult result) => On(caption, f => Click(f, result));

        public static void Click(Form form, DialogResult result) {
            // Searches nested containers too; First throws InvalidOperationException if no button
            // carries that result.
            Button button = AllControls(form).OfType<Button>().First(b => b.DialogResult == result);
            button.PerformClick();
        }

        /// <summary>
        /// Depth-first pre-order: each control comes before its own children.
        /// </summary>
        public static IEnumerable<Control> AllControls(Control parent) {
            foreach (Control child in parent.Controls) {
                yield return child;
                foreach (Control grandChild in AllControls(child)) yield return grandChild;
            }
        }

        /// <summary>
        /// Started when the Ui is built and used as the 90-second limit for modal forms.
        /// </summary>
        private readonly Stopwatch _age = Stopwatch.StartNew();

        private void AnswerOpenForms() {
            _handled.RemoveWhere(f => !f.Visible);
            // A snapshot, because answering a form can open or close others while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
                // After 90 s, each tick logs and cancels every modal form still open, so a dialog
                // that stays open is logged again on each tick.
                if (_age.Elapsed.TotalSeconds > 90 && form.Modal) {
                    Messages.Add("Unanswered: " + form.Text);
                    form.DialogResult = DialogResult.Cancel;
                }
                if (!form.Visible || _handled.Contains(form) || form is MainForm) continue;
                // Message boxes are recognised by their runtime type name, not by any rule.
                bool isBox = form.GetType().Name == "MessageForm";
                Action<Form> act = _rules.Where(r => form.Text == r.Key).Select(r => r.Value).FirstOrDefault();
                // A non-box form with no matching rule is left open for the test itself to drive.
                if (act == null && !isBox) continue;
                _handled.Add(form);
                if (isBox) Messages.Add(form.Text + ": " + String.Join(" ", AllControls(form).OfType<Label>().Select(l => l.Text)));
                // Posted, not run in place, so the answer runs after the tick returns, inside the
                // dialog's own message loop.
                form.BeginInvoke(new Action(() => {
                    // With no rule, the box gets the DialogResult of its CancelButton, or Cancel
                    // if it has none or that control is not a Button.
                    if (act != null) act(form); else form.DialogResult = (form.CancelButton as Button)?.DialogResult ?? DialogResult.Cancel;
                }));
            }
        }

        /// <summary>Starts the main window as Program.Main does and waits until it is shown.</summary>
        public MainForm Start(string source = "", string dest = "") {
            // One program has one main window: the windows of earlier starts stop listening.
            foreach (Type type in new[] { typeof(GridFormatter), typeof(XMessageBox), typeof(LogManager) }) {
                // Nulls every non-public static delegate field of these types, dropping handlers
                // that earlier MainForm instances attached to their static events.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType))) {
                    field.SetValue(null, null);
                }
            }
            Form = new MainForm(source, dest);
            bool shown = false;
            Form.Shown += (s, e) => shown = true;
            Form.Show();
            WaitUntil(() => shown);
            // Gives startup work posted after Shown 300 ms to run.
            Pump(300);
            return Form;
        }

        /// <summary>
        /// Pumps messages while polling, so timer ticks and worker callbacks keep running; throws
        /// TimeoutException once the limit is passed.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int seconds = 60) {
            var watch = Stopwatch.StartNew();
            while (!condition()) {
                if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException("Waited " + seconds + " s in vain");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Pump(int milliseconds) {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs a handler of the form as a click would, then waits for its workers.</summary>
        public void Click(string handler) {
            // Calls the handler with the form as sender and empty EventArgs, as an event would.
            Invoke(Form, handler, Form, EventArgs.Empty);
            WaitForWorkers();
        }

        public void WaitForWorkers() {
            // The first pump lets posted messages run before IsBusy is read. The last one gives
            // completion work posted to the UI thread time to finish.
            Pump(100);
            WaitUntil(() => !Field<System.ComponentModel.BackgroundWorker>(Form, "_workerThreadFind").IsBusy
                          && !Field<System.ComponentModel.BackgroundWorker>(Form, "_workerThreadManageFiles").IsBusy);
            Pump(300);
        }

        public static object Invoke(object target, string method, params object[] args) {
            // Takes the first method with that name and parameter count; overloads with the same
            // count are not told apart.
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try {
                return info.Invoke(target, args);
            } catch (TargetInvocationException e) {
                // Rethrows the handler's own exception so tests see it rather than the reflection
                // wrapper.
                throw e.InnerException;
            }
        }

        public static T Field<T>(object target, string name) {
            // Finds only non-public instance fields visible on the runtime type; a wrong name
            // gives a null FieldInfo and a NullReferenceException.
            return (T) target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public DataGridView Grid => Field<DataGridView>(Form, "_grid");
        /// <summary>
        /// The first cell of each row, cast to string; the cast throws if the value is not a string
        /// or null.
        /// </summary>
        public List<string> GridNames => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string) r.Cells[0].Value).ToList();
        public List<string> PathList => Field<ListBox>(Form, "_lstFilesFound").Items.Cast<object>().Select(o => o.ToString()).ToList();

        /// <summary>A new, empty folder with a lower-case name.</summary>
        public static string NewFolder() {
            // The "N" format is 32 hex digits with no hyphens, which gives the lower-case folder
            // name.
            string path = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string Picture(string folder, string name, int width, int height) {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Saves a blank bitmap; a name ending in ".png" is saved as PNG, any other name as
            // JPEG, for example "small.png" at 100x50.
            using (var bitmap = new Bitmap(width, height)) bitmap.Save(path, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            return path;
        }

        /// <summary>
        /// A source folder: one picture in two subfolders, a small PNG, a 3 s video, text files
        /// (one with '#', one with a long name) and a folder "excluded" with a text file.
        /// </summary>
        public static string Sample() {
            string root = NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "a"));
            Directory.CreateDirectory(Path.Combine(root, "b"));
            File.Copy(DataFile("photo.jpg"), Path.Combine(root, "a", "photo.jpg"));
            File.Copy(DataFile("photo.jpg"), Path.Combine(root, "b", "photo.jpg"));
            File.Copy(DataFile("clip.mov"), Path.Combine(root, "clip.mov"));
            Picture(root, "small.png", 100, 50);
            Text(root, "notes.txt");
            Text(root, "bad#name.txt");
            // 61 letters plus ".txt" make a 65-character file name.
            Text(root, new string('l', 61) + ".txt");
            Text(Path.Combine(root, "excluded"), "hidden.txt");
            return root;
        }

        /// <summary>Starts the main window with source and backup folder and scans the source.</summary>
        public void StartAndScan(string source, string dest) {
            // Registered before Start because this question can appear while the window is
            // starting up.
            Answer("Dateien analysieren", DialogResult.Yes);
            Start(source, dest);
            WaitForWorkers();
        }

        public static string Text(string folder, string name, string content = "text") {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        public void Dispose() {
            // The timer is disposed first so no tick runs against a disposed form.
            _timer.Dispose();
            if (Form != null && !Form.IsDisposed) Form.Dispose();
        }
    }
}
