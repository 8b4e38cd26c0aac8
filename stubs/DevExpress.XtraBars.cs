// Stand-in for the WinForms controls of the DevExpress.* namespaces (tool bars and dock panels),
// written from this project's callers. Bars are tool strips; a dock panel docks in its form or floats
// in a tool window.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Side a bar docks to.</summary>
    public enum BarDockStyle { Left, Top, Right, Bottom }
    /// <summary>Sides a bar may dock to (stored only).</summary>
    [Flags] public enum BarCanDockStyle { Top = 4 }

    /// <summary>Arguments of a click on a bar item.</summary>
    public class ItemClickEventArgs : EventArgs { }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command shown as a button on the bars that link it.</summary>
    public class BarItem : Component
    {
        private bool _enabled = true;
        internal readonly List<ToolStripItem> Buttons = new List<ToolStripItem>();
        /// <summary>Raised when a button of the item is clicked.</summary>
        public event ItemClickEventHandler ItemClick;
        /// <summary>Shown text.</summary>
        public string Caption { get; set; }
        /// <summary>Image; without one the caption is shown.</summary>
        public Image Glyph { get; set; }
        /// <summary>Stored only.</summary>
        public Image LargeGlyph { get; set; }
        /// <summary>Stored only.</summary>
        public int Id { get; set; }
        /// <summary>Stored only.</summary>
        public string Name { get; set; }
        /// <summary>Whether the item can be clicked; a disabled item is greyed.</summary>
        public bool Enabled { get { return _enabled; } set { _enabled = value; foreach (var b in Buttons) b.Enabled = value; } }
        internal void PerformClick() { if (_enabled) ItemClick?.Invoke(this, new ItemClickEventArgs()); }
    }

    /// <summary>A button item.</summary>
    public class BarButtonItem : BarItem { }

    /// <summary>A link of an item on a bar.</summary>
    public class LinkPersistInfo
    {
        /// <summary>Creates the link.</summary>
        public LinkPersistInfo(BarItem item) { Item = item; }
        /// <summary>The linked item.</summary>
        public BarItem Item { get; private set; }
    }

    /// <summary>Options of a bar, stored only.</summary>
    public class BarOptions
    {
        /// <summary>Stored only.</summary>
        public bool AllowRename { get; set; }
        /// <summary>Stored only.</summary>
        public bool DrawBorder { get; set; }
    }

    /// <summary>A tool bar: a row of buttons, one per linked item, on its dock side.</summary>
    public class Bar
    {
        /// <summary>Creates the bar.</summary>
        public Bar() { LinksPersistInfo = new LinkPersistInfoCollection(); OptionsBar = new BarOptions(); DockStyle = BarDockStyle.Top; }
        /// <summary>Name of the bar.</summary>
        public string BarName { get; set; }
        /// <summary>Shown text.</summary>
        public string Text { get; set; }
        /// <summary>Stored only.</summary>
        public BarCanDockStyle CanDockStyle { get; set; }
        /// <summary>Position within its row.</summary>
        public int DockCol { get; set; }
        /// <summary>Row on its side.</summary>
        public int DockRow { get; set; }
        /// <summary>Side it docks to.</summary>
        public BarDockStyle DockStyle { get; set; }
        /// <summary>Stored only.</summary>
        public int Offset { get; set; }
        /// <summary>The linked items.</summary>
        public LinkPersistInfoCollection LinksPersistInfo { get; private set; }
        /// <summary>Options.</summary>
        public BarOptions OptionsBar { get; private set; }
    }

    /// <summary>Links of a bar.</summary>
    public class LinkPersistInfoCollection : Collection<LinkPersistInfo>
    {
        /// <summary>Adds links.</summary>
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
    }

    /// <summary>A list with AddRange.</summary>
    public class RangeCollection<T> : Collection<T>
    {
        /// <summary>Adds elements.</summary>
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>The strip on one side of a form that holds the bars docked there.</summary>
    public class BarDockControl : ToolStrip
    {
        /// <summary>Creates the strip.</summary>
        public BarDockControl() { GripStyle = ToolStripGripStyle.Hidden; Visible = false; }
    }

    /// <summary>Builds the bars' buttons into the dock strips of its form at EndInit.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        /// <summary>Creates the manager.</summary>
        public BarManager() { Bars = new RangeCollection<Bar>(); Items = new RangeCollection<BarItem>(); DockControls = new RangeCollection<BarDockControl>(); }
        /// <summary>Creates the manager in a container.</summary>
        public BarManager(IContainer container) : this() { container.Add(this); }
        /// <summary>The host control.</summary>
        public Control Form { get; set; }
        /// <summary>The bars.</summary>
        public RangeCollection<Bar> Bars { get; private set; }
        /// <summary>The items.</summary>
        public RangeCollection<BarItem> Items { get; private set; }
        /// <summary>The dock strips.</summary>
        public RangeCollection<BarDockControl> DockControls { get; private set; }
        /// <summary>Stored only.</summary>
        public int MaxItemId { get; set; }

        /// <summary>No-op.</summary>
        public void BeginInit() { }

        /// <summary>Puts one button per linked item on the strip of each bar's side.</summary>
        public void EndInit()
        {
            foreach (var dc in DockControls)
            {
                dc.Items.Clear();
                var side = dc.Dock == DockStyle.Top ? BarDockStyle.Top : dc.Dock == DockStyle.Bottom ? BarDockStyle.Bottom
                    : dc.Dock == DockStyle.Left ? BarDockStyle.Left : BarDockStyle.Right;
                foreach (var bar in Bars.Where(b => b.DockStyle == side).OrderBy(b => b.DockRow).ThenBy(b => b.DockCol))
                {
                    if (dc.Items.Count > 0) dc.Items.Add(new ToolStripSeparator());
                    foreach (var link in bar.LinksPersistInfo)
                    {
                        var item = link.Item;
                        var button = new ToolStripButton(item.Caption, item.Glyph)
                        {
                            DisplayStyle = item.Glyph != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text,
                            ToolTipText = item.Caption,
                            Enabled = item.Enabled
                        };
                        button.Click += (s, e) => item.PerformClick();
                        item.Buttons.Add(button);
                        dc.Items.Add(button);
                    }
                }
                dc.Visible = dc.Items.Count > 0;
            }
        }
    }

    /// <summary>Bar settings, stored only.</summary>
    public class BarProperties
    {
        /// <summary>Stored only.</summary>
        public Size DefaultGlyphSize { get; set; }
        /// <summary>Stored only.</summary>
        public Size DefaultLargeGlyphSize { get; set; }
    }

    /// <summary>Shared look of bars and dock panels, stored only.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        /// <summary>Creates the controller in a container.</summary>
        public BarAndDockingController(IContainer container) { container.Add(this); PropertiesBar = new BarProperties(); }
        /// <summary>Bar settings.</summary>
        public BarProperties PropertiesBar { get; private set; }
        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Where a dock panel sits.</summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right }
    /// <summary>Whether a dock panel is shown.</summary>
    public enum DockVisibility { Visible, Hidden }

    /// <summary>Knows the form the dock panels belong to.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        /// <summary>Creates the manager in a container.</summary>
        public DockManager(IContainer container)
        {
            container.Add(this);
            RootPanels = new DockPanelCollection(this);
            TopZIndexControls = new RangeCollection<string>();
        }
        /// <summary>The control the panels dock in.</summary>
        public ContainerControl Form { get; set; }
        /// <summary>Stored only.</summary>
        public BarAndDockingController Controller { get; set; }
        /// <summary>The panels.</summary>
        public DockPanelCollection RootPanels { get; private set; }
        /// <summary>Stored only.</summary>
        public RangeCollection<string> TopZIndexControls { get; private set; }
        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }

    /// <summary>Panels of a dock manager.</summary>
    public class DockPanelCollection : RangeCollection<DockPanel>
    {
        private readonly DockManager _manager;
        internal DockPanelCollection(DockManager manager) { _manager = manager; }
        protected override void InsertItem(int index, DockPanel item) { base.InsertItem(index, item); item.Manager = _manager; }
    }

    /// <summary>Holds the controls of a dock panel.</summary>
    public class ControlContainer : Panel { }

    /// <summary>A panel docked on a side of its form, or floating in a tool window at FloatLocation/FloatSize.</summary>
    public class DockPanel : Panel
    {
        private DockingStyle _dock = DockingStyle.Left;
        private DockVisibility _visibility = DockVisibility.Visible;
        private Point _floatLocation = new Point(100, 100);
        private Size _floatSize = new Size(200, 200);
        private Form _float;
        private Control _home;
        private bool _applying;
        internal DockManager Manager;

        /// <summary>Stored only.</summary>
        public Guid ID { get; set; }
        /// <summary>Stored only.</summary>
        public Size OriginalSize { get; set; }

        /// <summary>Side it docks to, or Float. DockChanged is raised on a change.</summary>
        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                if (_dock == value) return;
                _dock = value;
                Apply();
                OnDockChanged(EventArgs.Empty);
            }
        }

        /// <summary>Screen position of the floating window.</summary>
        public Point FloatLocation { get { return _floatLocation; } set { _floatLocation = value; if (_float != null) _float.Location = value; } }
        /// <summary>Size of the floating window.</summary>
        public Size FloatSize { get { return _floatSize; } set { _floatSize = value; if (_float != null) _float.Size = value; } }

        /// <summary>Whether the panel is shown.</summary>
        public DockVisibility Visibility { get { return _visibility; } set { _visibility = value; ApplyVisibility(); } }

        /// <summary>Shows the panel.</summary>
        public new void Show() { Visibility = DockVisibility.Visible; }
        /// <summary>Hides the panel.</summary>
        public new void Hide() { Visibility = DockVisibility.Hidden; }

        /// <summary>Caption; also the floating window's title.</summary>
        public override string Text { get { return base.Text; } set { base.Text = value; if (_float != null) _float.Text = value; } }

        protected override void OnDockChanged(EventArgs e) { if (!_applying) base.OnDockChanged(e); }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer) e.Control.Dock = DockStyle.Fill;
        }

        private void Apply()
        {
            _applying = true;
            try
            {
                if (_dock == DockingStyle.Float)
                {
                    if (Parent != null && Parent != _float) _home = Parent;
                    if (_float == null)
                    {
                        _float = new Form
                        {
                            FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                            StartPosition = FormStartPosition.Manual, Text = Text, Location = _floatLocation, Size = _floatSize
                        };
                        _float.FormClosing += (s, e) =>
                        {
                            if (e.CloseReason != CloseReason.UserClosing) return;
                            e.Cancel = true;
                            Visibility = DockVisibility.Hidden;
                        };
                    }
                    base.Dock = DockStyle.Fill;
                    _float.Controls.Add(this);
                }
                else
                {
                    var home = _home ?? (Manager != null ? Manager.Form : null);
                    if (home != null && Parent != home) home.Controls.Add(this);
                    if (_float != null) _float.Hide();
                    base.Dock = _dock == DockingStyle.Top ? DockStyle.Top : _dock == DockingStyle.Bottom ? DockStyle.Bottom
                        : _dock == DockingStyle.Left ? DockStyle.Left : DockStyle.Right;
                }
            }
            finally { _applying = false; }
            ApplyVisibility();
        }

        private void ApplyVisibility()
        {
            bool show = _visibility != DockVisibility.Hidden;
            Visible = show;
            if (_dock != DockingStyle.Float || _float == null) return;
            if (!show) { _float.Hide(); return; }
            if (_float.Visible) return;
            var home = _home ?? (Manager != null ? Manager.Form : null);
            var owner = home != null ? home.FindForm() : null;
            if (owner != null && _float.Owner == null && owner != _float) _float.Owner = owner;
            _float.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _float != null) { var f = _float; _float = null; if (Parent == f) f.Controls.Remove(this); f.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
