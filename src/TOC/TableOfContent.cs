using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Chart.TOC.Interface;

namespace LANNOLOR.Chart.TOC
{
    /// <summary>
    /// A table of contents beside a chart: one checkable row per series appearance, ordered by
    /// DrawingIndex (1 at the top), a property grid for the selected appearance, and buttons to
    /// move it up or down or delete it. Every user change raises OnAppearanceChanged.
    /// </summary>
    public class TableOfContent : UserControl
    {
        private readonly CheckedListBox _list;
        private readonly PropertyGrid _grid;
        private bool _isUpdating;

        /// <summary>
        /// Builds the list, the buttons and the property grid.
        /// </summary>
        public TableOfContent()
        {
            StyleAppeareanceList = new List<IStyleAppearance>();

            _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            _list.ItemCheck += List_ItemCheck;
            _list.SelectedIndexChanged += List_SelectedIndexChanged;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.Add(NewButton("Up", (s, e) => MoveCurrent(-1)));
            buttons.Controls.Add(NewButton("Down", (s, e) => MoveCurrent(1)));
            buttons.Controls.Add(NewButton("Delete", (s, e) => DeleteCurrent()));

            _grid = new PropertyGrid { Dock = DockStyle.Bottom, Height = 250, ToolbarVisible = false, HelpVisible = false };
            _grid.PropertyValueChanged += Grid_PropertyValueChanged;

            // Docking runs from the last control added, so the list fills what the others leave.
            Controls.Add(_list);
            Controls.Add(buttons);
            Controls.Add(_grid);
            Size = new System.Drawing.Size(220, 450);
        }

        /// <summary>
        /// Raised after a user change; the sender is the changed appearance, or for MoveUpDown the
        /// list of all appearances.
        /// </summary>
        public event EventHandler<TocEventArgs> OnAppearanceChanged;

        /// <summary>
        /// The appearances shown; a host adds to it and then calls UpdateContent.
        /// </summary>
        public List<IStyleAppearance> StyleAppeareanceList { get; private set; }

        /// <summary>
        /// Shows the list again, ordered by DrawingIndex, keeping the selection.
        /// </summary>
        public void UpdateContent()
        {
            _isUpdating = true;
            var selected = _list.SelectedItem;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (var appearance in StyleAppeareanceList.OrderBy(a => a.DrawingIndex))
                _list.Items.Add(appearance, appearance.Visible);
            if (selected != null && _list.Items.Contains(selected))
                _list.SelectedItem = selected;
            _list.EndUpdate();
            _grid.SelectedObject = _list.SelectedItem;
            _grid.Refresh();
            _isUpdating = false;
        }

        /// <summary>
        /// Selects the given appearance.
        /// </summary>
        public void SetCurrent(IStyleAppearance appearance)
        {
            if (_list.Items.Contains(appearance))
                _list.SelectedItem = appearance;
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 60 };
            button.Click += click;
            return button;
        }

        private void Raise(object sender, Trigger trigger)
        {
            var onAppearanceChanged = OnAppearanceChanged;
            if (onAppearanceChanged != null)
                onAppearanceChanged(sender, new TocEventArgs(trigger));
        }

        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_isUpdating) return;
            var appearance = (IStyleAppearance)_list.Items[e.Index];
            appearance.Visible = e.NewValue == CheckState.Checked;
            Raise(appearance, Trigger.ShowSeries);
            if (_grid.SelectedObject == appearance) _grid.Refresh();
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            _grid.SelectedObject = _list.SelectedItem;
        }

        private void Grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            var appearance = _grid.SelectedObject as IStyleAppearance;
            if (appearance == null || e.ChangedItem.PropertyDescriptor == null) return;
            Trigger trigger;
            switch (e.ChangedItem.PropertyDescriptor.Name)
            {
                case "Visible": trigger = Trigger.ShowSeries; break;
                case "Title": trigger = Trigger.SeriesTitle; break;
                case "LineColor": trigger = Trigger.LineColor; break;
                case "Width": trigger = Trigger.LineWidth; break;
                case "DashStyle": trigger = Trigger.LineStyle; break;
                case "ShowMarker": trigger = Trigger.ShowPointer; break;
                case "MarkerSize": trigger = Trigger.PointerSize; break;
                case "MarkerColor": trigger = Trigger.PointerColor; break;
                case "MarkerStyle": trigger = Trigger.PointerStyle; break;
                case "MarkerFillStyle": trigger = Trigger.PointerFillStyle; break;
                default: return;
            }
            Raise(appearance, trigger);
            // The row shows the title and the visibility tick.
            if (trigger == Trigger.ShowSeries || trigger == Trigger.SeriesTitle) UpdateContent();
        }

        /// <summary>
        /// Swaps the selected appearance with its neighbour and numbers all appearances 1..n from
        /// the top.
        /// </summary>
        private void MoveCurrent(int step)
        {
            var appearance = _list.SelectedItem as IStyleAppearance;
            if (appearance == null) return;
            var ordered = StyleAppeareanceList.OrderBy(a => a.DrawingIndex).ToList();
            var index = ordered.IndexOf(appearance);
            var other = index + step;
            if (other < 0 || other >= ordered.Count) return;
            ordered[index] = ordered[other];
            ordered[other] = appearance;
            for (var i = 0; i < ordered.Count; i++)
                ordered[i].DrawingIndex = i + 1;
            UpdateContent();
            Raise(StyleAppeareanceList, Trigger.MoveUpDown);
        }

        private void DeleteCurrent()
        {
            var appearance = _list.SelectedItem as IStyleAppearance;
            if (appearance == null) return;
            StyleAppeareanceList.Remove(appearance);
            UpdateContent();
            Raise(appearance, Trigger.DeleteSeries);
        }
    }
}
