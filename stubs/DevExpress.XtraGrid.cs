// Stand-in for the WinForms controls of the DevExpress.* namespaces (grid and the list base shared
// with the tree list), written from this project's callers. Rows are shown in a DataGridView, one
// column per browsable public property of the bound objects; bool and string cells are edited in place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Utils
{
    /// <summary>A column bound to a property of the listed objects, addressed by field name.</summary>
    public abstract class ListColumn
    {
        private bool _visible = true;
        private string _caption;
        private SortOrder _sortOrder;
        internal IListColumnOwner Owner;
        internal PropertyDescriptor Property;

        /// <summary>Name of the bound property.</summary>
        public string FieldName { get; internal set; }
        /// <summary>Header text; the field name when not set.</summary>
        public string Caption { get { return _caption ?? FieldName; } set { _caption = value; Owner.LayoutColumns(); } }
        /// <summary>Whether the column is shown.</summary>
        public bool Visible { get { return _visible; } set { _visible = value; Owner.LayoutColumns(); } }
        /// <summary>Rows are ordered by this column when not None.</summary>
        public SortOrder SortOrder { get { return _sortOrder; } set { _sortOrder = value; Owner.Rebuild(); } }

        /// <summary>Position among the shown columns; setting it moves the column there.</summary>
        public int VisibleIndex
        {
            get { return _visible ? Owner.Order.Where(c => c.Visible).ToList().IndexOf(this) : -1; }
            set
            {
                var order = Owner.Order;
                var shown = order.Where(c => c.Visible && c != this).ToList();
                order.Remove(this);
                order.Insert(value < 0 || value >= shown.Count ? order.Count : order.IndexOf(shown[value]), this);
                Owner.LayoutColumns();
            }
        }

        internal abstract bool AllowEditing { get; }
        internal bool Editable
        {
            get { return AllowEditing && !Property.IsReadOnly && (Property.PropertyType == typeof(bool) || Property.PropertyType == typeof(string)); }
        }
    }

    internal interface IListColumnOwner
    {
        List<ListColumn> Order { get; }
        void LayoutColumns();
        void Rebuild();
    }

    /// <summary>Columns addressed by field name.</summary>
    public class ListColumnCollection<TColumn> : IEnumerable<TColumn> where TColumn : ListColumn
    {
        internal readonly List<TColumn> Items = new List<TColumn>();
        /// <summary>Column by field name, or null.</summary>
        public TColumn this[string fieldName] { get { return Items.FirstOrDefault(c => c.FieldName == fieldName); } }
        /// <summary>Enumerates the columns.</summary>
        public IEnumerator<TColumn> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Base of the list controls: binds a list, one column per browsable public property, rows in a DataGridView.</summary>
    public abstract class BoundListControl<TColumn> : Panel, IListColumnOwner, ISupportInitialize where TColumn : ListColumn, new()
    {
        /// <summary>The grid that shows the rows.</summary>
        protected readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 24,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false,
            BackgroundColor = System.Drawing.SystemColors.Window
        };
        private readonly List<ListColumn> _order = new List<ListColumn>();
        private bool _filling;
        private int _updateLock;
        /// <summary>The bound list.</summary>
        protected IList List;
        /// <summary>The listed objects in shown order.</summary>
        protected readonly List<object> Records = new List<object>();
        /// <summary>Index of the focused row, or -1.</summary>
        protected int FocusedIndex = -1;

        /// <summary>Creates the control.</summary>
        protected BoundListControl()
        {
            Columns = new ListColumnCollection<TColumn>();
            Controls.Add(Grid);
            Grid.CurrentCellChanged += (s, e) => { if (!_filling && Grid.CurrentRow != null) SetFocus(Grid.CurrentRow.Index, true); };
            Grid.CurrentCellDirtyStateChanged += (s, e) => { if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            Grid.CellValueChanged += Grid_CellValueChanged;
            Grid.DataError += (s, e) => e.ThrowException = false;
        }

        /// <summary>The columns.</summary>
        public ListColumnCollection<TColumn> Columns { get; private set; }
        List<ListColumn> IListColumnOwner.Order { get { return _order; } }

        /// <summary>Binds a list; columns are made for new field names and kept for known ones.</summary>
        protected void Bind(IList list)
        {
            if (List is INotifyCollectionChanged && List != list) ((INotifyCollectionChanged)List).CollectionChanged -= List_CollectionChanged;
            if (list is INotifyCollectionChanged && List != list && RebuildOnListChange) ((INotifyCollectionChanged)list).CollectionChanged += List_CollectionChanged;
            List = list;
            if (list != null)
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(ListBindingHelper.GetListItemType(list), new Attribute[] { BrowsableAttribute.Yes }))
                {
                    var c = Columns[pd.Name];
                    if (c == null) { c = new TColumn { FieldName = pd.Name, Owner = this }; Columns.Items.Add(c); _order.Add(c); }
                    c.Property = pd;
                }
            LayoutColumns();
        }

        /// <summary>Whether the rows follow the bound list's changes by themselves.</summary>
        protected virtual bool RebuildOnListChange { get { return false; } }

        private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { Rebuild(); }

        /// <summary>Makes the grid columns from the shown columns.</summary>
        public void LayoutColumns()
        {
            _filling = true;
            Grid.Columns.Clear();
            foreach (var c in _order.Where(c => c.Visible && c.Property != null))
            {
                DataGridViewColumn gc = c.Property.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gc.Name = c.FieldName;
                gc.HeaderText = c.Caption;
                gc.ReadOnly = !c.Editable;
                gc.SortMode = DataGridViewColumnSortMode.NotSortable;
                Grid.Columns.Add(gc);
            }
            _filling = false;
            Rebuild();
        }

        /// <summary>Reads the list again, orders the rows by the sorted columns and keeps the focused object focused.</summary>
        public void Rebuild()
        {
            // A disposed control, as one on a closed form still bound to a live list, does nothing.
            if (IsDisposed) return;
            var focused = FocusedIndex >= 0 && FocusedIndex < Records.Count ? Records[FocusedIndex] : null;
            Records.Clear();
            if (List != null)
            {
                IEnumerable<object> rows = List.Cast<object>();
                var sorts = _order.Where(c => c.SortOrder != SortOrder.None && c.Property != null).ToList();
                if (sorts.Count > 0)
                {
                    IOrderedEnumerable<object> sorted = null;
                    foreach (var c in sorts)
                    {
                        Func<object, object> key = o => c.Property.GetValue(o);
                        bool desc = c.SortOrder == SortOrder.Descending;
                        sorted = sorted == null ? (desc ? rows.OrderByDescending(key) : rows.OrderBy(key))
                                                : (desc ? sorted.ThenByDescending(key) : sorted.ThenBy(key));
                    }
                    rows = sorted;
                }
                Records.AddRange(rows);
            }
            OnRecordsChanged();
            FillRows();
            int index;
            if (focused != null)
            {
                // A removed object passes the focus to the row now at its place.
                index = Records.IndexOf(focused);
                if (index < 0 && Records.Count > 0) index = Math.Min(FocusedIndex, Records.Count - 1);
            }
            else index = AutoFocusFirst && Records.Count > 0 ? 0 : -1;
            SetFocus(index, true, focused);
        }

        /// <summary>Called after the rows were read again.</summary>
        protected virtual void OnRecordsChanged() { }
        /// <summary>Whether a list that gains its first rows focuses the first one.</summary>
        protected virtual bool AutoFocusFirst { get { return false; } }

        private void FillRows()
        {
            _filling = true;
            Grid.Rows.Clear();
            foreach (var r in Records)
                Grid.Rows.Add(Grid.Columns.Cast<DataGridViewColumn>().Select(gc => Columns[gc.Name].Property.GetValue(r)).ToArray());
            _filling = false;
        }

        /// <summary>Shows the current property values.</summary>
        protected void RefreshValues()
        {
            if (IsDisposed) return;
            if (List == null || List.Count != Records.Count) { Rebuild(); return; }
            _filling = true;
            for (int i = 0; i < Records.Count; i++)
                foreach (DataGridViewColumn gc in Grid.Columns)
                {
                    var v = Columns[gc.Name].Property.GetValue(Records[i]);
                    if (!Equals(Grid.Rows[i].Cells[gc.Index].Value, v)) Grid.Rows[i].Cells[gc.Index].Value = v;
                }
            _filling = false;
        }

        /// <summary>Focuses a row; the focus event is raised when it really changes and raise is set.</summary>
        protected void SetFocus(int index, bool raise, object previous = null)
        {
            if (IsDisposed) return;
            if (index >= Records.Count) index = Records.Count - 1;
            int old = FocusedIndex;
            if (previous == null && old >= 0 && old < Records.Count) previous = Records[old];
            FocusedIndex = index;
            _filling = true;
            Grid.ClearSelection();
            if (index >= 0 && Grid.Columns.Count > 0)
            {
                // Mono's grid cannot move its current cell while it is hidden (on a closed tab).
                if (Grid.Visible) Grid.CurrentCell = Grid.Rows[index].Cells[0];
                Grid.Rows[index].Selected = true;
            }
            _filling = false;
            if (raise && (old != index || previous != (index >= 0 ? Records[index] : null))) OnFocusChanged(previous, index);
        }

        /// <summary>Raises the control's focus event.</summary>
        protected abstract void OnFocusChanged(object oldRecord, int newIndex);
        /// <summary>Raises the control's cell events after an in-place edit.</summary>
        protected abstract void OnCellEdited(int rowIndex);

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0 || e.RowIndex >= Records.Count) return;
            var column = Columns[Grid.Columns[e.ColumnIndex].Name];
            var value = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (column.Property.PropertyType == typeof(string)) value = value == null ? "" : value.ToString();
            column.Property.SetValue(Records[e.RowIndex], value);
            OnCellEdited(e.RowIndex);
        }

        /// <summary>Suspends showing changes.</summary>
        public void BeginUpdate() { _updateLock++; }
        /// <summary>Shows the current values once the last update ends.</summary>
        public void EndUpdate() { if (_updateLock > 0 && --_updateLock == 0) RefreshValues(); }
        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Column options of a grid.</summary>
    public class OptionsColumn
    {
        /// <summary>Stored only; rows keep the list order.</summary>
        public DefaultBoolean AllowSort { get; set; }
    }

    /// <summary>A grid column.</summary>
    public class GridColumn : ListColumn
    {
        /// <summary>Creates the column.</summary>
        public GridColumn() { OptionsColumn = new OptionsColumn(); }
        /// <summary>Options.</summary>
        public OptionsColumn OptionsColumn { get; private set; }
        internal override bool AllowEditing { get { return true; } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Base of the grid views.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        /// <summary>The grid showing this view.</summary>
        public GridControl GridControl { get; set; }
        /// <summary>Stored only.</summary>
        public string Name { get; set; }
        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }

    /// <summary>Arguments of a change of the focused row.</summary>
    public class FocusedRowChangedEventArgs : EventArgs { }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>Arguments of an edited cell.</summary>
    public class CellValueChangedEventArgs : EventArgs { }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>View options, stored only.</summary>
    public class GridOptionsView
    {
        /// <summary>Stored only.</summary>
        public bool ShowGroupPanel { get; set; }
    }

    /// <summary>The table view of a grid: columns, focused row, edits and deletes.</summary>
    public class GridView : BaseView
    {
        /// <summary>Creates the view.</summary>
        public GridView() { OptionsView = new GridOptionsView(); }
        /// <summary>Options.</summary>
        public GridOptionsView OptionsView { get; private set; }
        /// <summary>Raised when another row is focused.</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        /// <summary>Raised after a cell was edited.</summary>
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>Columns by field name.</summary>
        public ListColumnCollection<GridColumn> Columns { get { return GridControl.Columns; } }
        /// <summary>Index of the focused row in the list, or -1.</summary>
        public int FocusedRowHandle { get { return GridControl.FocusedRowIndex; } set { GridControl.Focus(value); } }
        /// <summary>Shows the list again.</summary>
        public void RefreshData() { GridControl.Rebuild(); }
        /// <summary>Removes the focused object from the bound list.</summary>
        public void DeleteSelectedRows() { GridControl.DeleteFocused(); }
        /// <summary>Suspends showing changes.</summary>
        public void BeginUpdate() { GridControl.BeginUpdate(); }
        /// <summary>Shows the current values.</summary>
        public void EndUpdate() { GridControl.EndUpdate(); }

        internal void RaiseFocusedRowChanged() { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs()); }
        internal void RaiseCellValueChanged() { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs()); }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>Views of a grid.</summary>
    public class ViewCollection : Collection<BaseView>
    {
        /// <summary>Adds views.</summary>
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    /// <summary>A grid bound to a list (e.g. an ObservableCollection), following its changes.</summary>
    public class GridControl : BoundListControl<GridColumn>
    {
        private object _dataSource;
        /// <summary>Creates the grid.</summary>
        public GridControl() { ViewCollection = new ViewCollection(); }
        /// <summary>The view that shows the rows.</summary>
        public BaseView MainView { get; set; }
        /// <summary>Views.</summary>
        public ViewCollection ViewCollection { get; private set; }
        /// <summary>Stored only.</summary>
        public object MenuManager { get; set; }

        /// <summary>The bound list; its first row gets the focus, which raises FocusedRowChanged.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                FocusedIndex = -1;
                Bind(value as IList);
            }
        }

        protected override bool RebuildOnListChange { get { return true; } }

        internal int FocusedRowIndex { get { return FocusedIndex; } }
        internal void Focus(int index) { SetFocus(index, true); }

        internal void DeleteFocused()
        {
            if (List != null && FocusedIndex >= 0 && FocusedIndex < Records.Count) List.Remove(Records[FocusedIndex]);
        }

        protected override bool AutoFocusFirst { get { return true; } }

        protected override void OnFocusChanged(object oldRecord, int newIndex)
        {
            var view = MainView as Views.Grid.GridView;
            if (view != null) view.RaiseFocusedRowChanged();
        }

        protected override void OnCellEdited(int rowIndex)
        {
            var view = MainView as Views.Grid.GridView;
            if (view != null) view.RaiseCellValueChanged();
        }
    }
}
