// Stand-in for the maker's user interface library (com.mivenia.framework.common.ui), which can't
// be had: small working replacements with only the members that the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace com.mivenia.framework.common.ui {
    /// <summary>The flat image button of the designer code.</summary>
    public class FramelessImageButton : Button {
    }

    /// <summary>A BindingList that the grid sorts by a column header, by the sort methods of GridFormatter.</summary>
    public class SortableBindingList<T> : BindingList<T> {
        private bool _isSorted;
        private ListSortDirection _direction;
        private PropertyDescriptor _property;

        public SortableBindingList(IList<T> items) : base(items) {
        }

        public static SortableBindingList<T> GetList(List<T> items) {
            return new SortableBindingList<T>(new List<T>(items));
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => _isSorted;
        protected override ListSortDirection SortDirectionCore => _direction;
        protected override PropertyDescriptor SortPropertyCore => _property;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction) {
            Comparison<object> compare = GridFormatter.GetSortMethod(GetType(), prop.Name);
            List<T> sorted = Items.OrderBy(item => prop.GetValue(item), Comparer<object>.Create(compare)).ToList();
            if (direction == ListSortDirection.Descending) sorted.Reverse();
            Items.Clear();
            foreach (T item in sorted) Items.Add(item);
            _isSorted = true;
            _direction = direction;
            _property = prop;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore() {
            _isSorted = false;
        }
    }

    public delegate void BusinessObjectOperationHandler(object[] selectedItems, string operation, object sender);

    public static class GridFormatter {
        public enum CustomSortMethod { String, Natural, Date }

        private static readonly Dictionary<string, CustomSortMethod> SortMethods = new Dictionary<string, CustomSortMethod>();

        /// <summary>Raised by ExecuteOperation with the data-bound items of the selected rows.</summary>
        public static event BusinessObjectOperationHandler BusinessObjectOperationExcuted;

        /// <summary>Sets how a SortableBindingList of listType sorts the column of propertyName.</summary>
        public static void RegisterSortMethod(Type listType, string propertyName, CustomSortMethod method) {
            SortMethods[listType.FullName + "." + propertyName] = method;
        }

        internal static Comparison<object> GetSortMethod(Type listType, string propertyName) {
            CustomSortMethod method;
            if (!SortMethods.TryGetValue(listType.FullName + "." + propertyName, out method)) return Comparer.Default.Compare;
            switch (method) {
                case CustomSortMethod.String:
                    return (a, b) => String.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
                case CustomSortMethod.Natural:
                    return (a, b) => Nullable.Compare(Number(a), Number(b));
                default:
                    return (a, b) => Nullable.Compare(a as DateTime?, b as DateTime?);
            }
        }

        private static decimal? Number(object value) {
            decimal number;
            return decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? number : (decimal?) null;
        }

        /// <summary>The program's plain grid look: whole rows selected, no row headers.</summary>
        public static void ApplyDefaultGridStyle(DataGridView grid) {
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersVisible = false;
            grid.AllowUserToResizeRows = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.BorderStyle = BorderStyle.None;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
        }

        public static void ExecuteOperation(DataGridView grid, string operation) {
            object[] selected = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Where(o => o != null).ToArray();
            BusinessObjectOperationExcuted?.Invoke(selected, operation, grid);
        }
    }

    /// <summary>Shows the wait cursor and disables a form's controls until EndSuspension.</summary>
    public class Suspender {
        private static Suspender _current;
        private readonly Form _form;
        private readonly List<Control> _disabled = new List<Control>();

        private Suspender(Form form) {
            _form = form;
            _form.UseWaitCursor = true;
            foreach (Control control in form.Controls) {
                if (control.Enabled) {
                    control.Enabled = false;
                    _disabled.Add(control);
                }
            }
        }

        public static Suspender ShowSandTimerAndSuspend(Form form) {
            EndSuspension();
            _current = new Suspender(form);
            return _current;
        }

        /// <summary>Keeps one control usable while the form is suspended.</summary>
        public void RemoveControl(Control control) {
            if (_disabled.Remove(control)) control.Enabled = true;
        }

        public static void EndSuspension() {
            if (_current == null) return;
            foreach (Control control in _current._disabled) control.Enabled = true;
            _current._form.UseWaitCursor = false;
            _current = null;
        }
    }

    /// <summary>
    /// The folder choice. With ShowEditBox the path can be typed into a box, or chosen with
    /// Windows Forms' FolderBrowserDialog from there.
    /// </summary>
    public class FolderBrowserDialogEx {
        public string SelectedPath { get; set; }
        public string Description { get; set; }
        public bool ShowNewFolderButton { get; set; }
        public bool ShowEditBox { get; set; }

        public DialogResult ShowDialog() {
            if (!ShowEditBox) return Browse(null);

            using (var form = new Form()) {
                form.Text = Description;
                form.ClientSize = new Size(480, 90);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = form.MinimizeBox = false;
                form.StartPosition = FormStartPosition.CenterParent;
                var label = new Label { Text = Description, Location = new Point(10, 10), AutoSize = true };
                var path = new TextBox { Name = "_txtPath", Text = SelectedPath, Location = new Point(10, 30), Width = 420 };
                var browse = new Button { Text = "...", Location = new Point(436, 29), Width = 34 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(314, 60) };
                var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(395, 60) };
                browse.Click += (sender, e) => {
                    SelectedPath = path.Text;
                    if (Browse(form) == DialogResult.OK) path.Text = SelectedPath;
                };
                form.Controls.AddRange(new Control[] { label, path, browse, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK) SelectedPath = path.Text;
                return result;
            }
        }

        private DialogResult Browse(IWin32Window owner) {
            using (var dialog = new FolderBrowserDialog { Description = Description, SelectedPath = SelectedPath ?? "", ShowNewFolderButton = ShowNewFolderButton }) {
                DialogResult result = owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
                if (result == DialogResult.OK) SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
