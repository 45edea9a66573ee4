// Stand-in for the maker's message box library (com.mivenia.framework.common.ui.XMessageBox),
// which can't be had: a small working replacement with only the members that the program calls.
// A message that may be suppressed shows a check box; once ticked, later calls with the same
// caption and text return the answer given then without showing anything.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace com.mivenia.framework.common.ui.XMessageBox {
    public static class XMessageBox {
        private static readonly Dictionary<string, DialogResult> Suppressed = new Dictionary<string, DialogResult>();

        /// <summary>Raised with the number of suppressed messages whenever it changes, loading included.</summary>
        public static event Action<int> CountChanged;

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool suppressible, string topic) {
            string key = Key(caption, text);
            DialogResult stored;
            if (suppressible && Suppressed.TryGetValue(key, out stored)) return stored;

            Form ui = Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (ui != null && ui.InvokeRequired) {
                return (DialogResult) ui.Invoke(new Func<DialogResult>(() => Show(owner, text, caption, buttons, icon, suppressible, topic)));
            }

            using (var box = new MessageForm(text, caption, buttons, icon, suppressible, topic)) {
                DialogResult result = owner != null ? box.ShowDialog(owner) : box.ShowDialog();
                if (box.DoNotShowAgain) {
                    Suppressed[key] = result;
                    CountChanged?.Invoke(Suppressed.Count);
                }
                return result;
            }
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool suppressible, string topic) {
            return Show(null, text, caption, buttons, icon, suppressible, topic);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool suppressible) {
            return Show(null, text, caption, buttons, icon, suppressible, null);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            return Show(null, text, caption, buttons, icon, false, null);
        }

        public static DialogResult Show(string text, string caption, bool suppressible, string topic) {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, suppressible, topic);
        }

        public static DialogResult Show(string text, string caption, bool suppressible) {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, suppressible, null);
        }

        /// <summary>Reads the suppressed messages; a missing file is no error.</summary>
        public static void LoadSuppressedMessages(string fileName) {
            Suppressed.Clear();
            if (File.Exists(fileName)) {
                string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
                for (int i = 0; i + 2 < lines.Length; i += 3) {
                    DialogResult result;
                    if (Enum.TryParse(lines[i], out result)) {
                        Suppressed[Key(Unescape(lines[i + 1]), Unescape(lines[i + 2]))] = result;
                    }
                }
            }
            CountChanged?.Invoke(Suppressed.Count);
        }

        /// <summary>Writes the suppressed messages, three lines each: the answer, the caption, the text.</summary>
        public static void StoreSuppressedMessages(string fileName) {
            var lines = new List<string>();
            foreach (KeyValuePair<string, DialogResult> entry in Suppressed) {
                string[] parts = entry.Key.Split(new[] { '\0' }, 2);
                lines.Add(entry.Value.ToString());
                lines.Add(Escape(parts[0]));
                lines.Add(Escape(parts[1]));
            }
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }

        internal static IEnumerable<string> SuppressedKeys => Suppressed.Keys.ToList();

        /// <summary>Lets the messages with the given keys show again.</summary>
        internal static void Unsuppress(IEnumerable<string> keys) {
            foreach (string key in keys) Suppressed.Remove(key);
            CountChanged?.Invoke(Suppressed.Count);
        }

        private static string Key(string caption, string text) {
            return (caption ?? "") + "\0" + (text ?? "");
        }

        private static string Escape(string s) {
            return s.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s) {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                if (s[i] == '\\' && i + 1 < s.Length) {
                    char c = s[++i];
                    sb.Append(c == 'r' ? '\r' : c == 'n' ? '\n' : c);
                } else {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>The box itself: icon, text, the buttons asked for and, if suppressible, the check box.</summary>
        private sealed class MessageForm : Form {
            private readonly CheckBox _chkDoNotShowAgain = new CheckBox();
            private readonly string _topic;
            private readonly bool _suppressible;

            internal MessageForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool suppressible, string topic) {
                _topic = topic;
                _suppressible = suppressible;
                Text = caption;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                KeyPreview = true;

                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
                var picture = new PictureBox { Image = IconOf(icon)?.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize };
                var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(600, 0), Margin = new Padding(10, 5, 10, 10) };
                var buttonPanel = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right, WrapContents = false };
                _chkDoNotShowAgain.Text = "Diese Meldung nicht mehr anzeigen";
                _chkDoNotShowAgain.AutoSize = true;
                _chkDoNotShowAgain.Visible = suppressible;

                layout.Controls.Add(picture, 0, 0);
                layout.Controls.Add(label, 1, 0);
                layout.Controls.Add(_chkDoNotShowAgain, 1, 1);
                layout.Controls.Add(buttonPanel, 1, 2);
                Controls.Add(layout);

                foreach (DialogResult result in ButtonsOf(buttons)) {
                    var button = new Button { Text = TextOf(result), DialogResult = result };
                    buttonPanel.Controls.Add(button);
                    if (AcceptButton == null) AcceptButton = button;
                    if (result == DialogResult.Cancel || result == DialogResult.No || buttons == MessageBoxButtons.OK) CancelButton = button;
                }
                KeyDown += (sender, e) => {
                    if (e.KeyCode == Keys.F1 && !String.IsNullOrEmpty(_topic)) {
                        string location = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? "");
                        Help.ShowHelp(this, Path.Combine(location ?? "", "mivenia.chm"), HelpNavigator.Topic, _topic);
                    }
                };
            }

            internal bool DoNotShowAgain => _suppressible && _chkDoNotShowAgain.Checked;

            private static Icon IconOf(MessageBoxIcon icon) {
                switch (icon) {
                    case MessageBoxIcon.Question: return SystemIcons.Question;
                    case MessageBoxIcon.Warning: return SystemIcons.Warning;
                    case MessageBoxIcon.Error: return SystemIcons.Error;
                    case MessageBoxIcon.Information: return SystemIcons.Information;
                    default: return null;
                }
            }

            private static DialogResult[] ButtonsOf(MessageBoxButtons buttons) {
                switch (buttons) {
                    case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                    case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                    case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                    case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                    case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                    default: return new[] { DialogResult.OK };
                }
            }

            private static string TextOf(DialogResult result) {
                switch (result) {
                    case DialogResult.Yes: return "Ja";
                    case DialogResult.No: return "Nein";
                    case DialogResult.Cancel: return "Abbrechen";
                    case DialogResult.Abort: return "Abbrechen";
                    case DialogResult.Retry: return "Wiederholen";
                    case DialogResult.Ignore: return "Ignorieren";
                    default: return "OK";
                }
            }
        }
    }

    /// <summary>Lists the suppressed messages and lets the user make chosen ones show again.</summary>
    public class XMessageBoxManager : Form {
        private readonly CheckedListBox _lstMessages = new CheckedListBox();
        private readonly List<string> _keys;

        public XMessageBoxManager() {
            Text = "Ausgeblendete Meldungen";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            var label = new Label { Text = "Markieren Sie die Meldungen, die wieder angezeigt werden sollen:", Dock = DockStyle.Top, Height = 24 };
            _lstMessages.Dock = DockStyle.Fill;
            _lstMessages.CheckOnClick = true;
            _lstMessages.HorizontalScrollbar = true;
            _keys = XMessageBox.SuppressedKeys.ToList();
            foreach (string key in _keys) {
                string[] parts = key.Split('\0');
                _lstMessages.Items.Add(parts[0] + ": " + parts[1].Replace(Environment.NewLine, " ").Replace("\n", " "));
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var close = new Button { Text = "Schließen", DialogResult = DialogResult.Cancel };
            var showAgain = new Button { Text = "Wieder anzeigen", AutoSize = true };
            showAgain.Click += BtnShowAgainClick;
            buttons.Controls.Add(close);
            buttons.Controls.Add(showAgain);
            CancelButton = close;

            Controls.Add(_lstMessages);
            Controls.Add(label);
            Controls.Add(buttons);
        }

        private void BtnShowAgainClick(object sender, EventArgs e) {
            XMessageBox.Unsuppress(_lstMessages.CheckedIndices.Cast<int>().Select(i => _keys[i]));
            DialogResult = DialogResult.OK;
        }
    }
}
