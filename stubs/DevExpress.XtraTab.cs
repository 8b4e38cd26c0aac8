// Stand-in for the WinForms controls of the DevExpress.* namespaces (tab control), written from this
// project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>Arguments of a change of the selected page.</summary>
    public class TabPageChangedEventArgs : EventArgs { }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>A tab page; a disabled page's content is disabled.</summary>
    public class XtraTabPage : TabPage
    {
        /// <summary>Whether the page's content can be used.</summary>
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
    }

    /// <summary>The pages of a tab control.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl _owner;
        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }
        /// <summary>Adds a page.</summary>
        public void Add(XtraTabPage page) { _owner.BasePages.Add(page); _owner.PageAdded(page); }
        /// <summary>Adds pages.</summary>
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
        /// <summary>Enumerates the pages.</summary>
        public IEnumerator<XtraTabPage> GetEnumerator() { return _owner.BasePages.Cast<XtraTabPage>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A tab control on a WinForms TabControl.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _pending, _previous;

        /// <summary>Creates the control.</summary>
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        /// <summary>The pages.</summary>
        public new XtraTabPageCollection TabPages { get; private set; }
        internal TabPageCollection BasePages { get { return base.TabPages; } }

        /// <summary>Raised when another page is selected.</summary>
        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>The selected page.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { _pending = value; ApplyPendingSelection(); }
        }

        /// <summary>Index of the selected page, or -1.</summary>
        public int SelectedTabPageIndex { get { return SelectedIndex; } }

        internal void PageAdded(XtraTabPage page)
        {
            // The first page is selected by itself; that is no change for the handlers.
            if (base.TabPages.Count == 1) _previous = page;
            ApplyPendingSelection();
        }

        internal void ApplyPendingSelection()
        {
            if (_pending != null && base.TabPages.Contains(_pending)) { SelectedTab = _pending; _pending = null; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            if (page == _previous) return;
            _previous = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
        }

        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }
}
