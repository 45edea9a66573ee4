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
using com.mivenia.xfilesort;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests {
    /// <summary>
    /// Runs a test on a UI thread of its own, starts MainForm as Program does, and answers the
    /// modal boxes and dialogs that come up, by their caption.
    /// </summary>
    public sealed class Ui : IDisposable {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly List<KeyValuePair<string, Action<Form>>> _rules = new List<KeyValuePair<string, Action<Form>>>();
        private readonly HashSet<Form> _handled = new HashSet<Form>();

        /// <summary>Caption and text of every message box shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        public MainForm Form;

        public static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        public static void Run(Action<Ui> body) {
            Exception failure = null;
            var thread = new Thread(() => {
                try {
                    using (var ui = new Ui()) body(ui);
                } catch (Exception e) {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        private Ui() {
            _timer.Tick += (sender, e) => AnswerOpenForms();
            _timer.Start();
        }

        /// <summary>When a form with this caption opens, act on it; boxes nobody answers are cancelled.</summary>
        public Ui On(string caption, Action<Form> act) {
            _rules.Insert(0, new KeyValuePair<string, Action<Form>>(caption, act));
            return this;
        }

        public Ui Answer(string caption, DialogResult result) => On(caption, f => Click(f, result));

        public static void Click(Form form, DialogResult result) {
            Button button = AllControls(form).OfType<Button>().First(b => b.DialogResult == result);
            button.PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control parent) {
            foreach (Control child in parent.Controls) {
                yield return child;
                foreach (Control grandChild in AllControls(child)) yield return grandChild;
            }
        }

        private void AnswerOpenForms() {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
                if (!form.Visible || _handled.Contains(form) || form is MainForm) continue;
                bool isBox = form.GetType().Name == "MessageForm";
                Action<Form> act = _rules.Where(r => form.Text == r.Key).Select(r => r.Value).FirstOrDefault();
                if (act == null && !isBox) continue;
                _handled.Add(form);
                if (isBox) Messages.Add(form.Text + ": " + String.Join(" ", AllControls(form).OfType<Label>().Select(l => l.Text)));
                form.BeginInvoke(new Action(() => {
                    if (act != null) act(form); else form.DialogResult = (form.CancelButton as Button)?.DialogResult ?? DialogResult.Cancel;
                }));
            }
        }

        /// <summary>Starts the main window as Program.Main does and waits until it is shown.</summary>
        public MainForm Start(string source = "", string dest = "") {
            Form = new MainForm(source, dest);
            bool shown = false;
            Form.Shown += (s, e) => shown = true;
            Form.Show();
            WaitUntil(() => shown);
            Pump(300);
            return Form;
        }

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
            Invoke(Form, handler, Form, EventArgs.Empty);
            WaitForWorkers();
        }

        public void WaitForWorkers() {
            Pump(100);
            WaitUntil(() => !Field<System.ComponentModel.BackgroundWorker>(Form, "_workerThreadFind").IsBusy
                          && !Field<System.ComponentModel.BackgroundWorker>(Form, "_workerThreadManageFiles").IsBusy);
            Pump(300);
        }

        public static object Invoke(object target, string method, params object[] args) {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try {
                return info.Invoke(target, args);
            } catch (TargetInvocationException e) {
                throw e.InnerException;
            }
        }

        public static T Field<T>(object target, string name) {
            return (T) target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public DataGridView Grid => Field<DataGridView>(Form, "_grid");
        public List<string> GridNames => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string) r.Cells[0].Value).ToList();
        public List<string> PathList => Field<ListBox>(Form, "_lstFilesFound").Items.Cast<object>().Select(o => o.ToString()).ToList();

        /// <summary>A new, empty folder with a lower-case name.</summary>
        public static string NewFolder() {
            string path = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string Picture(string folder, string name, int width, int height) {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            using (var bitmap = new Bitmap(width, height)) bitmap.Save(path, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            return path;
        }

        public static string Text(string folder, string name, string content = "text") {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        public void Dispose() {
            _timer.Dispose();
            if (Form != null && !Form.IsDisposed) Form.Dispose();
        }
    }
}
