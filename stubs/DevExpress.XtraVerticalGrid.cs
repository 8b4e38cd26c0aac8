// Stand-in for the WinForms controls of the DevExpress.* namespaces (property grid), written from
// this project's callers. The rows of SelectedObject's browsable properties are shown in a
// DataGridView: name, value and a button for dialog editors; nested objects and arrays expand. A
// row's FieldName is the dotted path of property names from SelectedObject, with one level per array
// element (its index).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>Settings and value of a row.</summary>
    public class RowProperties
    {
        private readonly BaseRow _row;
        internal RowProperties(BaseRow row) { _row = row; }
        /// <summary>Dotted property path from the selected object.</summary>
        public string FieldName { get; internal set; }
        /// <summary>Shown name.</summary>
        public string Caption { get; internal set; }
        /// <summary>Whether the value can be edited.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>Editor of this row; replaces the default editor of its type.</summary>
        public RepositoryItem RowEdit { get; set; }
        /// <summary>The property value; setting it raises CellValueChanged when it changes.</summary>
        public object Value { get { return _row.GetValue(); } set { _row.Grid.SetRowValue(_row, value); } }
    }

    /// <summary>A row of the property grid.</summary>
    public class BaseRow
    {
        internal readonly PropertyGridControl Grid;
        internal readonly PropertyDescriptor Property;
        internal readonly int ArrayIndex;
        internal List<BaseRow> Children;
        internal bool Expanded;
        internal int Level;

        internal BaseRow(PropertyGridControl grid, BaseRow parent, PropertyDescriptor property, int arrayIndex)
        {
            Grid = grid; ParentRow = parent; Property = property; ArrayIndex = arrayIndex;
            Level = parent == null ? 0 : parent.Level + 1;
            string name = property != null ? property.Name : arrayIndex.ToString(CultureInfo.InvariantCulture);
            Properties = new RowProperties(this)
            {
                FieldName = parent == null ? name : parent.Properties.FieldName + "." + name,
                Caption = property != null ? property.DisplayName : "[" + name + "]"
            };
        }

        /// <summary>The row this row belongs to, or null.</summary>
        public BaseRow ParentRow { get; private set; }
        /// <summary>Settings and value.</summary>
        public RowProperties Properties { get; private set; }

        internal Type ValueType { get { return Property != null ? Property.PropertyType : (ParentRow.ValueType.GetElementType() ?? typeof(object)); } }
        internal bool DefaultReadOnly { get { return Property == null || Property.IsReadOnly; } }

        internal object Owner { get { return ParentRow == null ? Grid.SelectedObject : ParentRow.GetValue(); } }

        internal object GetValue()
        {
            var owner = Owner;
            if (owner == null) return null;
            if (Property != null) return Property.GetValue(owner);
            var a = owner as Array;
            return a != null && ArrayIndex < a.Length ? a.GetValue(ArrayIndex) : null;
        }

        internal bool Expandable
        {
            get
            {
                var v = GetValue();
                if (v == null || v is string) return false;
                if (v is Array) return true;
                var t = v.GetType();
                return TypeDescriptor.GetConverter(v).GetPropertiesSupported() || t.IsClass && !(t.Namespace ?? "").StartsWith("System");
            }
        }

        internal List<BaseRow> GetChildren()
        {
            if (Children != null) return Children;
            Children = new List<BaseRow>();
            var v = GetValue();
            var a = v as Array;
            if (a != null)
                for (int i = 0; i < a.Length; i++) Children.Add(new BaseRow(Grid, this, null, i));
            else if (v != null)
                Children.AddRange(PropertyGridControl.Browsable(v).Select(p => new BaseRow(Grid, this, p, -1)));
            return Children;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    /// <summary>Arguments to set a row's editor settings (e.g. ReadOnly) before it is shown.</summary>
    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public GetCustomRowCellEditEventArgs(BaseRow row) { Row = row; }
        /// <summary>The row.</summary>
        public BaseRow Row { get; private set; }
    }
    /// <summary>
    /// The arguments give only the row in this stub, unlike DevExpress, whose
    /// GetCustomRowCellEditEventArgs also carry a RepositoryItem that a handler can replace to
    /// choose the row's editor; here a handler can only change Row.Properties.
    /// </summary>
    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);

    /// <summary>Arguments of an accepted change of a row value.</summary>
    public class CellValueChangedEventArgs : EventArgs { }
    /// <summary>
    /// The arguments carry nothing in this stub, unlike DevExpress, whose CellValueChangedEventArgs
    /// also give the changed row and its new value, so a handler here has to read the value back
    /// from the grid or the selected object.
    /// </summary>
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>A grid of the selected object's properties with per-type editors.</summary>
    public class PropertyGridControl : Panel, ISupportInitialize
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            ColumnHeadersVisible = false, RowHeadersWidth = 24, SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window,
            EditMode = DataGridViewEditMode.EditOnEnter
        };
        private object _selectedObject;
        private List<BaseRow> _rows = new List<BaseRow>();
        private BaseRow _focused;
        private bool _filling;

        /// <summary>Creates the grid.</summary>
        public PropertyGridControl()
        {
            DefaultEditors = new Dictionary<Type, RepositoryItem>();
            _grid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, FillWeight = 45 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { FillWeight = 55 });
            _grid.Columns.Add(new DataGridViewButtonColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 24 });
            Controls.Add(_grid);
            _grid.CellClick += Grid_CellClick;
            _grid.CellBeginEdit += Grid_CellBeginEdit;
            _grid.CellValidating += Grid_CellValidating;
            _grid.CellEndEdit += (s, e) => { _grid.Rows[e.RowIndex].ErrorText = ""; RefreshValues(); };
            _grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (_grid.IsCurrentCellDirty && !(_grid.CurrentCell is DataGridViewTextBoxCell)) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            _grid.CellValueChanged += Grid_CellValueChanged;
            _grid.CurrentCellChanged += (s, e) => { if (!_filling && _grid.CurrentRow != null) _focused = (BaseRow)_grid.CurrentRow.Tag; };
            _grid.DataError += (s, e) => e.ThrowException = false;
        }

        /// <summary>Raised before a row's editor opens; Cancel keeps the row from being edited.</summary>
        public event CancelEventHandler ShowingEditor;
        /// <summary>Raised for each row as it is shown, to set its ReadOnly.</summary>
        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;
        /// <summary>Raised with an edited value; Valid = false rejects it and shows ErrorText.</summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        /// <summary>Raised after a row value changed.</summary>
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>Editors per value type.</summary>
        public Dictionary<Type, RepositoryItem> DefaultEditors { get; private set; }

        /// <summary>The object whose properties are shown.</summary>
        public object SelectedObject { get { return _selectedObject; } set { _selectedObject = value; UpdateRows(); } }

        /// <summary>The focused row, or null.</summary>
        public BaseRow FocusedRow { get { return _focused; } }

        /// <summary>Shows the current values.</summary>
        public override void Refresh() { RefreshValues(); base.Refresh(); }

        /// <summary>Makes the rows again, keeping expanded rows expanded.</summary>
        public void UpdateRows()
        {
            // A disposed grid, as one on a closed form still bound to a live object, does nothing.
            if (IsDisposed) return;
            var expanded = new HashSet<string>(Flatten(_rows, true).Where(r => r.Expanded).Select(r => r.Properties.FieldName));
            var focused = _focused != null ? _focused.Properties.FieldName : null;
            _rows = _selectedObject == null ? new List<BaseRow>() : Browsable(_selectedObject).Select(p => new BaseRow(this, null, p, -1)).ToList();
            foreach (var r in Flatten(_rows, false, expanded)) r.Expanded = expanded.Contains(r.Properties.FieldName) && r.Expandable;
            _focused = Flatten(_rows, false).FirstOrDefault(r => r.Properties.FieldName == focused);
            FillRows();
        }

        internal static IEnumerable<PropertyDescriptor> Browsable(object o)
        {
            return TypeDescriptor.GetProperties(o, new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>().OrderBy(p => p.DisplayName);
        }

        // Rows in shown order; all made rows, or those under expanded rows (or under the given names).
        private static IEnumerable<BaseRow> Flatten(IEnumerable<BaseRow> rows, bool made, HashSet<string> open = null)
        {
            foreach (var r in rows)
            {
                yield return r;
                bool down = made ? r.Children != null : open != null ? open.Contains(r.Properties.FieldName) : r.Expanded;
                if (down)
                    foreach (var c in Flatten(r.GetChildren(), made, open)) yield return c;
            }
        }

        private RepositoryItem EditorOf(BaseRow row)
        {
            RepositoryItem e;
            return row.Properties.RowEdit ?? (DefaultEditors.TryGetValue(row.ValueType, out e) ? e : null);
        }

        private static bool HasButton(RepositoryItem e)
        {
            return e is RepositoryItemFontEdit || e is RepositoryItemColorEdit || e != null && e.GetType() == typeof(RepositoryItemButtonEdit);
        }

        private string DisplayText(BaseRow row, object value)
        {
            var e = EditorOf(row);
            if (e != null) return e.GetDisplayText(value);
            return value == null ? "" : TypeDescriptor.GetConverter(value).ConvertToString(value);
        }

        private void FillRows()
        {
            _filling = true;
            _grid.Rows.Clear();
            foreach (var row in Flatten(_rows, false))
            {
                row.Properties.ReadOnly = row.DefaultReadOnly;
                CustomRecordCellEdit?.Invoke(this, new GetCustomRowCellEditEventArgs(row));
                int i = _grid.Rows.Add();
                var gr = _grid.Rows[i];
                gr.Tag = row;
                gr.Cells[0].Value = new string(' ', row.Level * 3) + (row.Expandable ? (row.Expanded ? "− " : "+ ") : "   ") + row.Properties.Caption;
                gr.Cells[1] = MakeCell(row);
                var editor = EditorOf(row);
                if (!HasButton(editor)) { gr.Cells[2] = new DataGridViewTextBoxCell(); gr.Cells[2].ReadOnly = true; }
                else gr.Cells[2].Value = "...";
                if (row == _focused) _grid.CurrentCell = gr.Cells[0];
            }
            _filling = false;
            RefreshValues();
        }

        private DataGridViewCell MakeCell(BaseRow row)
        {
            var editor = EditorOf(row);
            var type = row.ValueType;
            var combo = editor as RepositoryItemComboBox;
            if (editor is RepositoryItemCheckEdit || editor == null && type == typeof(bool))
                return new DataGridViewCheckBoxCell { ReadOnly = true };
            if (combo != null && !(combo is RepositoryItemFontEdit) || editor == null && type.IsEnum)
            {
                var cell = new DataGridViewComboBoxCell { FlatStyle = FlatStyle.Flat };
                cell.Items.AddRange(combo != null ? combo.Items.Select(o => (object)o.ToString()).ToArray() : Enum.GetNames(type));
                return cell;
            }
            var text = new DataGridViewTextBoxCell();
            if (HasButton(editor) || row.Expandable) text.ReadOnly = true;
            return text;
        }

        private void RefreshValues()
        {
            if (IsDisposed) return;
            _filling = true;
            foreach (DataGridViewRow gr in _grid.Rows)
            {
                var row = (BaseRow)gr.Tag;
                var cell = gr.Cells[1];
                if (cell.IsInEditMode) continue;
                object v = row.GetValue();
                object shown;
                if (cell is DataGridViewCheckBoxCell) shown = true.Equals(v);
                else
                {
                    string text = DisplayText(row, v);
                    var combo = cell as DataGridViewComboBoxCell;
                    if (combo != null && !combo.Items.Contains(text)) combo.Items.Add(text);
                    shown = text;
                }
                if (!Equals(cell.Value, shown)) cell.Value = shown;
                cell.Style.ForeColor = row.Properties.ReadOnly ? SystemColors.GrayText : SystemColors.WindowText;
            }
            _filling = false;
        }

        // Raises ShowingEditor for a row; true when it may be edited.
        private bool CanEdit(BaseRow row)
        {
            _focused = row;
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel && !row.Properties.ReadOnly;
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var row = (BaseRow)_grid.Rows[e.RowIndex].Tag;
            if (e.ColumnIndex == 0 && row.Expandable)
            {
                row.Expanded = !row.Expanded;
                _focused = row;
                BeginInvoke((Action)FillRows);
                return;
            }
            // A check cell toggles on a click, when the row may be edited.
            if (e.ColumnIndex == 1 && _grid.Rows[e.RowIndex].Cells[1] is DataGridViewCheckBoxCell)
            {
                if (CanEdit(row)) Apply(row, !true.Equals(row.GetValue()), e.RowIndex);
                return;
            }
            var editor = EditorOf(row);
            if (e.ColumnIndex != 2 || !HasButton(editor) || !CanEdit(row)) return;
            if (editor is RepositoryItemColorEdit)
            {
                using (var d = new ColorDialog { Color = row.GetValue() is Color ? (Color)row.GetValue() : Color.Empty, FullOpen = true })
                    if (d.ShowDialog(this) == DialogResult.OK) Apply(row, d.Color, e.RowIndex);
            }
            else
            {
                var b = (RepositoryItemButtonEdit)editor;
                b.RaiseButtonClick(this, new ButtonPressedEventArgs());
            }
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var row = (BaseRow)_grid.Rows[e.RowIndex].Tag;
            if (_filling || e.ColumnIndex != 1 || !CanEdit(row)) { e.Cancel = true; return; }
            // ShowingEditor may have given the row its own editor: the cell is made again for it.
            var fresh = MakeCell(row);
            if (fresh.GetType() != _grid.Rows[e.RowIndex].Cells[1].GetType())
            {
                e.Cancel = true;
                int r = e.RowIndex;
                BeginInvoke((Action)(() =>
                {
                    _grid.Rows[r].Cells[1] = fresh;
                    RefreshValues();
                    _grid.CurrentCell = _grid.Rows[r].Cells[1];
                    _grid.BeginEdit(true);
                }));
            }
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (_filling || e.ColumnIndex != 1 || !_grid.IsCurrentCellInEditMode || !(_grid.CurrentCell is DataGridViewTextBoxCell)) return;
            var row = (BaseRow)_grid.Rows[e.RowIndex].Tag;
            if (Equals(e.FormattedValue, DisplayText(row, row.GetValue()))) return;
            if (!Apply(row, e.FormattedValue, e.RowIndex)) e.Cancel = true;
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0 || e.ColumnIndex != 1) return;
            var cell = _grid.Rows[e.RowIndex].Cells[1];
            if (cell is DataGridViewTextBoxCell) return;
            Apply((BaseRow)_grid.Rows[e.RowIndex].Tag, cell.Value, e.RowIndex);
            BeginInvoke((Action)RefreshValues);
        }

        // Converts and validates an edited value and sets it; false (with the error shown) when rejected.
        private bool Apply(BaseRow row, object input, int gridRow)
        {
            object value;
            string error = null;
            // An emptied number cell reaches the validation as "" and is then set as the type's zero.
            bool empty = "".Equals(input) && row.ValueType.IsValueType;
            try { value = empty ? input : Parse(input, row.ValueType); }
            catch (Exception ex) { value = null; error = ex.Message; }
            if (error == null)
            {
                var a = new BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor?.Invoke(this, a);
                if (!a.Valid) error = a.ErrorText ?? "Invalid value";
                value = empty && "".Equals(a.Value) ? Activator.CreateInstance(row.ValueType) : a.Value;
            }
            _grid.Rows[gridRow].ErrorText = error ?? "";
            if (error != null) return false;
            SetRowValue(row, value);
            return true;
        }

        private static object Parse(object input, Type t)
        {
            if (input == null || t.IsInstanceOfType(input)) return input;
            string s = input.ToString();
            if (t == typeof(string)) return s;
            if (t == typeof(double) || t == typeof(float))
                return Convert.ChangeType(double.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture), t);
            if (t.IsPrimitive && t != typeof(bool) && t != typeof(char) || t == typeof(decimal))
                return Convert.ChangeType(decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture), t);
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.CurrentCulture);
            return TypeDescriptor.GetConverter(t).ConvertFromString(s);
        }

        internal void SetRowValue(BaseRow row, object value)
        {
            if (Equals(row.GetValue(), value) || row.Property == null) return;
            row.Property.SetValue(row.Owner, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
            RefreshValues();
        }

        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }
}
