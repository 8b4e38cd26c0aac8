// Stand-in for the WinForms controls of the DevExpress.* namespaces (tree list), written from this
// project's callers. A flat list of bound objects shown in a DataGridView (see BoundListControl);
// rows follow the column sort, bool cells are edited in place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row of the tree list.</summary>
    public class TreeListNode
    {
        internal TreeListNode(TreeList tree, object record) { TreeList = tree; Record = record; }
        internal readonly object Record;
        /// <summary>The owning tree list.</summary>
        public TreeList TreeList { get; private set; }
        /// <summary>Whether the node is focused; setting true focuses it.</summary>
        public bool Selected { get { return TreeList.FocusedNode == this; } set { if (value) TreeList.FocusedNode = this; } }
    }

    /// <summary>The rows of a tree list in shown order.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> Items = new List<TreeListNode>();
        /// <summary>Number of nodes.</summary>
        public int Count { get { return Items.Count; } }
        /// <summary>Node at a row index.</summary>
        public TreeListNode this[int index] { get { return Items[index]; } }
        /// <summary>Enumerates the nodes.</summary>
        public IEnumerator<TreeListNode> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>Column options of a tree list.</summary>
    public class TreeListOptionsColumn
    {
        /// <summary>Whether cells can be edited.</summary>
        public bool AllowEdit { get; set; } = true;
        /// <summary>Stored only.</summary>
        public bool AllowSort { get; set; } = true;
    }

    /// <summary>A tree list column.</summary>
    public class TreeListColumn : ListColumn
    {
        /// <summary>Creates the column.</summary>
        public TreeListColumn() { OptionsColumn = new TreeListOptionsColumn(); }
        /// <summary>Options.</summary>
        public TreeListOptionsColumn OptionsColumn { get; private set; }
        internal override bool AllowEditing { get { return OptionsColumn.AllowEdit; } }
    }

    /// <summary>View options, stored only.</summary>
    public class TreeListOptionsView
    {
        /// <summary>Stored only.</summary>
        public bool ShowRoot { get; set; }
    }

    /// <summary>Kinds of node changes.</summary>
    public enum NodeChangeTypeEnum { CellValue }

    /// <summary>Arguments of a change of the focused node.</summary>
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public FocusedNodeChangedEventArgs(TreeListNode node) { Node = node; }
        /// <summary>Node focused now.</summary>
        public TreeListNode Node { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>Arguments of an edited cell.</summary>
    public class CellValueChangedEventArgs : EventArgs { }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Arguments of a changed node.</summary>
    public class NodeChangedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) { Node = node; ChangeType = changeType; }
        /// <summary>The node.</summary>
        public TreeListNode Node { get; private set; }
        /// <summary>What changed.</summary>
        public NodeChangeTypeEnum ChangeType { get; private set; }
    }
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    /// <summary>A list of bound objects, one row (node) each, ordered by the sorted columns.</summary>
    public class TreeList : BoundListControl<TreeListColumn>
    {
        private object _dataSource;
        private string _dataMember = "";
        private int _sortLock;
        private bool _loaded;

        /// <summary>Creates the tree list.</summary>
        public TreeList() { Nodes = new TreeListNodes(); OptionsView = new TreeListOptionsView(); }

        /// <summary>Raised once when the control is first created.</summary>
        public event EventHandler Load;
        /// <summary>Raised when another node is focused.</summary>
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        /// <summary>Raised after a cell was edited.</summary>
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>Raised after a node changed.</summary>
        public event NodeChangedEventHandler NodeChanged;

        /// <summary>The nodes in shown order.</summary>
        public TreeListNodes Nodes { get; private set; }
        /// <summary>Options.</summary>
        public TreeListOptionsView OptionsView { get; private set; }

        /// <summary>The bound object: a list, or an object whose DataMember property is the list.</summary>
        public object DataSource { get { return _dataSource; } set { _dataSource = value; RefreshDataSource(); } }
        /// <summary>Name of the list property of DataSource.</summary>
        public string DataMember { get { return _dataMember; } set { _dataMember = value ?? ""; RefreshDataSource(); } }

        /// <summary>The focused node, or null.</summary>
        public TreeListNode FocusedNode
        {
            get { return FocusedIndex >= 0 && FocusedIndex < Nodes.Count ? Nodes[FocusedIndex] : null; }
            set { SetFocus(value == null ? -1 : Nodes.Items.IndexOf(value), true); }
        }

        /// <summary>The object shown by a node.</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.Record; }

        /// <summary>Reads the bound list again.</summary>
        public void RefreshDataSource()
        {
            object list = _dataSource;
            if (list != null && _dataMember.Length > 0)
            {
                var pd = TypeDescriptor.GetProperties(list)[_dataMember];
                list = pd == null ? null : pd.GetValue(list);
            }
            if (list == null || list is IList) Bind((IList)list);
            else Bind(null);
        }

        /// <summary>Fits the columns to their content.</summary>
        public void BestFitColumns() { Grid.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells); }
        /// <summary>Suspends sorting.</summary>
        public void BeginSort() { _sortLock++; }
        /// <summary>Sorts the rows again once the last sort lock ends.</summary>
        public void EndSort() { if (_sortLock > 0 && --_sortLock == 0) Rebuild(); }

        protected override void OnRecordsChanged()
        {
            var old = Nodes.Items.ToList();
            Nodes.Items.Clear();
            foreach (var r in Records)
                Nodes.Items.Add(old.FirstOrDefault(n => ReferenceEquals(n.Record, r)) ?? new TreeListNode(this, r));
        }

        protected override void OnFocusChanged(object oldRecord, int newIndex)
        {
            // No event when the same object stays focused (a re-sort); a null node when the last
            // one is gone.
            if (ReferenceEquals(oldRecord, newIndex < 0 ? null : Records[newIndex])) return;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(newIndex < 0 ? null : Nodes[newIndex]));
        }

        protected override void OnCellEdited(int rowIndex)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(Nodes[rowIndex], NodeChangeTypeEnum.CellValue));
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_loaded) return;
            _loaded = true;
            Load?.Invoke(this, EventArgs.Empty);
        }
    }
}
