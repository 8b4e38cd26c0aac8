/*
 * Edits the display style of each time series in a chart through a tree list of series and a panel
 * of editors, and keeps the style objects and a table of contents in step. The StylePresenter
 * setter binds the tree to the presenter's style collection and subscribes to its current-style,
 * collection and table-of-contents events. The tree is sorted by DrawingIndex in descending order,
 * so tree rows run opposite to collection positions. Focusing a row makes that style current, and
 * UpdateControls copies its values into the editors; each editor handler writes its value back
 * into that style and, for title, line and marker settings, pushes it to the table of contents
 * through UpdateTableOfContent. Changes made in the table of contents flow the other way through
 * UpdateStyleFromToc, and the up and down buttons reorder the collection and renumber every
 * style's DrawingIndex.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LANNOLOR.Chart.TOC;
using LANNOLOR.Chart.TOC.Interface;
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    public partial class ItemsControl : UserControl
    {
        /// <summary>
        /// Direction passed to ChangeDrawingSequence: Up moves the current style one position later
        /// in the collection, Down moves it one position earlier.
        /// </summary>
        private enum Sequence
        {
            Up, Down
        }

        /// <summary>
        /// Backing field for StylePresenter; it stays null until the setter runs.
        /// </summary>
        private TimeSeriesStylePresenter _stylePresenter;

        /// <summary>
        /// Builds the editors and configures the tree columns. The buttons stay disabled and the
        /// editor panels stay hidden until a row is focused or the collection gains items.
        /// </summary>
        public ItemsControl()
        {
            InitializeComponent();
            InitControls();

            simpleButtonUp.Enabled = false;
            simpleButtonDown.Enabled = false;

            panelControl1.Visible = false;
            groupControl1.Visible = false;
            groupControl2.Visible = false;
        }

        public virtual TimeSeriesStylePresenter StylePresenter
        {
            get { return _stylePresenter; }
            // Assigning a presenter binds the tree to its chart style and subscribes to the
            // current-style, collection and table-of-contents events. Assigning null only clears
            // the field.
            set
            {
                _stylePresenter = value;

                if (_stylePresenter == null) return;

                // DataMember selects the TimeSeriesStyleCollection property of the chart style, so
                // the tree lists the individual styles rather than the chart style object.
                treeList1.DataSource = _stylePresenter.TimeSeriesChartStyle;
                treeList1.DataMember = "TimeSeriesStyleCollection";

                ShowSelectedColumns();

                _stylePresenter.TimeSeriesStyleCurrentChanged += StylePresenter_TimeSeriesStyleCurrentChanged;
                _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged += TimeSeriesStyleList_CollectionChanged;

                // The table of contents is optional; without one, only the tree and the editors
                // are kept in step.
                if (_stylePresenter.TimeSeriesChartStyle.TableOfContent != null)
                    _stylePresenter.TimeSeriesChartStyle.TableOfContent.OnAppearanceChanged += TableOfContent_OnAppearanceChanged;
            }
        }

        /// <summary>
        /// Shows or hides the identifying columns from the chart style's flags. HideName controls
        /// the Name column alone, while HideFileProperties hides FileName, TsItem and MUID
        /// together. The names must match TimeSeriesStyle property names, because the columns are
        /// generated from them.
        /// </summary>
        private void ShowSelectedColumns()
        {
            if (StylePresenter == null) return;

            treeList1.Columns["Name"].Visible = !StylePresenter.TimeSeriesChartStyle.HideName;
            treeList1.Columns["FileName"].Visible = !StylePresenter.TimeSeriesChartStyle.HideFileProperties;
            treeList1.Columns["TsItem"].Visible = !StylePresenter.TimeSeriesChartStyle.HideFileProperties;
            treeList1.Columns["MUID"].Visible = !StylePresenter.TimeSeriesChartStyle.HideFileProperties;
        }

        /// <summary>
        /// Mirrors a change of the presenter's current style into the tree selection and the
        /// editors. Nothing happens when the collection is empty or no style is current.
        /// </summary>
        private void StylePresenter_TimeSeriesStyleCurrentChanged(object sender, EventArgs e)
        {
            if (StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Any() &&
                StylePresenter.TimeSeriesStyleCurrent != null)
            {
                var index = StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.IndexOf(
                    StylePresenter.TimeSeriesStyleCurrent);
                if (index > -1)
                {
                    // Rows are sorted by DrawingIndex descending, so the collection position is
                    // mirrored. With 4 styles, collection index 1 becomes row 4 - 1 - 1 = 2. This
                    // holds while DrawingIndex equals the collection position, which
                    // ChangeDrawingSequence maintains.
                    index = StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Count - index - 1;

                    if (treeList1.Nodes.Count > index)
                    {
                        // The focus handler is detached while the row is selected, so the
                        // selection does not write the style back into the presenter and re-enter
                        // this handler.
                        treeList1.FocusedNodeChanged -= TreeList1_FocusedNodeChanged;
                        treeList1.Nodes[index].Selected = true;
                        treeList1.FocusedNodeChanged += TreeList1_FocusedNodeChanged;
                    }
                }

                // The editors are refreshed even when the current style was not found in the
                // collection.
                UpdateControls();
            }
        }

        /// <summary>
        /// Handles edits made in the table of contents. The sender is either one IStyleAppearance
        /// or a List of them. For a single appearance, the DeleteSeries trigger removes the first
        /// style with the same name, and removing the last style closes the hosting form.
        /// </summary>
        private void TableOfContent_OnAppearanceChanged(object sender, TocEventArgs e)
        {
            var styleAppearance = sender as IStyleAppearance;
            if (styleAppearance != null)
            {
                if (e.Trigger == Trigger.DeleteSeries)
                {
                    var series = _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection
                                                .Where(s => s.Name == styleAppearance.Name).ToList();
                    if (series.Any()) _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Remove(series[0]);

                    // This emptiness check runs even when no style matched the deleted name.
                    if (!_stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Any() && ParentForm != null)
                        ParentForm.Close();

                    return;
                }
                // Any other trigger copies the changed property onto every style with the matching
                // name.
                UpdateStyleFromToc(styleAppearance, e);
                return;
            }

            // A list sender applies the same trigger to each appearance in turn. A DeleteSeries
            // trigger on a list removes nothing, because UpdateStyleFromToc has no case for it.
            var appearanceList = sender as List<IStyleAppearance>;
            if (appearanceList != null)
            {
                foreach (var style in appearanceList) UpdateStyleFromToc(style, e);
            }
        }

        /// <summary>
        /// Copies the one property named by e.Trigger from a table-of-contents appearance onto each
        /// style with the same name, then makes that style current. Making it current raises
        /// TimeSeriesStyleCurrentChanged, which refreshes the tree selection and the editors.
        /// Marker style and fill style are converted between the table-of-contents and TeeChart
        /// enum types by the As... extension methods.
        /// </summary>
        private void UpdateStyleFromToc(IStyleAppearance styleAppearance, TocEventArgs e)
        {
            var styles = _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection
                                        .Where(s => s.Name == styleAppearance.Name);

            foreach (var style in styles)
            {
                switch (e.Trigger)
                {
                    case Trigger.MoveUpDown:
                        // Sorting and painting are suspended, so the rows are re-sorted once by
                        // the new DrawingIndex.
                        treeList1.BeginSort();
                        treeList1.BeginUpdate();
                        // The handler is detached while the index is written, so the change is not
                        // reflected back to this control.
                        _stylePresenter.TimeSeriesChartStyle.TableOfContent.OnAppearanceChanged -= TableOfContent_OnAppearanceChanged;
                        // This is the inverse of the conversion in UpdateTableOfContent. With 5
                        // styles, appearance index 2 gives DrawingIndex 5 - 2 = 3.
                        style.DrawingIndex = _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Count - styleAppearance.DrawingIndex;
                        _stylePresenter.TimeSeriesChartStyle.TableOfContent.OnAppearanceChanged += TableOfContent_OnAppearanceChanged;
                        treeList1.EndUpdate();
                        treeList1.EndSort();
                        UpdateButtonUpDown();
                        break;
                    case Trigger.ShowSeries:
                        style.LineVisible = styleAppearance.Visible;
                        // Showing or hiding a series rescales the chart to its full extent, but
                        // only when the parent is a ChartTimeSeries.
                        var chart = _stylePresenter.ParentChart as ChartTimeSeries;
                        if (chart != null) chart.FullExtent();
                        break;
                    case Trigger.SeriesTitle:
                        style.TitleText = styleAppearance.Title;
                        break;
                    case Trigger.LineColor:
                        style.LineColor = styleAppearance.LineColor;
                        break;
                    case Trigger.LineWidth:
                        style.LineWidth = styleAppearance.Width;
                        break;
                    case Trigger.LineStyle:
                        style.LineStyle = styleAppearance.DashStyle;
                        break;
                    case Trigger.ShowPointer:
                        style.PointerVisible = styleAppearance.ShowMarker;
                        break;
                    case Trigger.PointerSize:
                        style.PointerSize = styleAppearance.MarkerSize;
                        break;
                    case Trigger.PointerColor:
                        style.PointerColor = styleAppearance.MarkerColor;
                        break;
                    case Trigger.PointerStyle:
                        style.PointerStyle = styleAppearance.MarkerStyle.AsSteemaPointStyle();
                        break;
                    case Trigger.PointerFillStyle:
                        style.PointerFillStyle = styleAppearance.MarkerFillStyle.AsPointerFillStyle();
                        break;
                }

                // Every matching style becomes current in turn, so when names repeat the last
                // match stays current.
                _stylePresenter.TimeSeriesStyleCurrent = style;
            }
        }

        /// <summary>
        /// Rebinds the tree after items are added, removed or moved. The editor panels are shown
        /// only while rows exist, and the last row is selected, which under the descending sort is
        /// the style with the lowest DrawingIndex. An empty collection clears the current style, so
        /// the editors no longer refer to a removed item.
        /// </summary>
        private void TimeSeriesStyleList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            treeList1.RefreshDataSource();

            var itemsExist = treeList1.Nodes.Count > 0;
            panelControl1.Visible = itemsExist;
            groupControl1.Visible = itemsExist;
            groupControl2.Visible = itemsExist;

            if (itemsExist) treeList1.Nodes[treeList1.Nodes.Count - 1].Selected = true;

            if (!_stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Any())
                _stylePresenter.TimeSeriesStyleCurrent = null;

            treeList1.BestFitColumns();
            UpdateButtonUpDown();
        }

        /// <summary>
        /// Wires the tree events and prepares the columns and editors once. An empty
        /// List&lt;TimeSeriesStyle&gt; as a temporary data source makes the tree create one column
        /// per TimeSeriesStyle property, so the columns can be looked up by name before a presenter
        /// is attached. All style-value columns are hidden except the visibility checkbox and the
        /// identifying columns.
        /// </summary>
        private void InitControls()
        {
            treeList1.FocusedNodeChanged += TreeList1_FocusedNodeChanged;
            treeList1.CellValueChanged += TreeList1_CellValueChanged;
            treeList1.NodeChanged += TreeList1_NodeChanged;
            treeList1.Load += TreeList1_Load;

            treeList1.DataSource = new List<TimeSeriesStyle>();
            treeList1.Columns["TitleText"].Visible = false;
            treeList1.Columns["TitleVisible"].Visible = false;
            treeList1.Columns["YAxis"].Visible = false;
            treeList1.Columns["LineColor"].Visible = false;
            treeList1.Columns["LineWidth"].Visible = false;
            treeList1.Columns["LineStyle"].Visible = false;
            treeList1.Columns["PointerVisible"].Visible = false;
            treeList1.Columns["PointerColor"].Visible = false;
            treeList1.Columns["PointerSize"].Visible = false;
            treeList1.Columns["PointerStyle"].Visible = false;
            treeList1.Columns["PointerOutlineColor"].Visible = false;
            treeList1.Columns["PointerOutlineSize"].Visible = false;
            treeList1.Columns["PointerFillStyle"].Visible = false;
            treeList1.Columns["PolygonFill"].Visible = false;
            treeList1.Columns["PolygonUseFillStyle"].Visible = false;
            treeList1.Columns["PolygonFillStyle"].Visible = false;
            treeList1.Columns["PolygonFillTransparency"].Visible = false;
            treeList1.Columns["PolygonFillColor"].Visible = false;
            treeList1.Columns["Tag"].Visible = false;
            treeList1.Columns["DrawingIndex"].Visible = false;
            // This descending sort puts the style with the highest DrawingIndex on the top row,
            // and the row-to-position arithmetic in this class depends on it.
            treeList1.Columns["DrawingIndex"].SortOrder = SortOrder.Descending;

            // The line-visibility checkbox becomes the first column and can be edited directly in
            // the tree.
            treeList1.Columns["LineVisible"].Caption = Properties.Resources.CaptionSeriesVisible;
            treeList1.Columns["LineVisible"].VisibleIndex = 0;

            // Name starts hidden; ShowSelectedColumns may show it once a presenter is assigned.
            treeList1.Columns["Name"].Visible = false;
            treeList1.Columns["Name"].OptionsColumn.AllowEdit = false;
            treeList1.Columns["Name"].OptionsColumn.AllowSort = false;
            treeList1.Columns["Name"].VisibleIndex = 1;

            treeList1.Columns["FileName"].OptionsColumn.AllowEdit = false;
            treeList1.Columns["FileName"].OptionsColumn.AllowSort = false;
            treeList1.Columns["FileName"].VisibleIndex = 2;

            treeList1.Columns["TsItem"].OptionsColumn.AllowEdit = false;
            treeList1.Columns["TsItem"].OptionsColumn.AllowSort = false;
            treeList1.Columns["TsItem"].VisibleIndex = 3;

            treeList1.Columns["MUID"].OptionsColumn.AllowEdit = false;
            treeList1.Columns["MUID"].OptionsColumn.AllowSort = false;
            treeList1.Columns["MUID"].VisibleIndex = 4;

            // Root lines are hidden, so the styles appear as a flat list.
            treeList1.OptionsView.ShowRoot = false;

            // The spin editors accept whole numbers only and are bounded by the SeriesStyle
            // limits. Their handlers cast the decimal value to int.
            spinEditLineWidth.Properties.Mask.MaskType = MaskType.Numeric;
            spinEditLineWidth.Properties.Mask.EditMask = "n0";
            spinEditLineWidth.Properties.MinValue = SeriesStyle.LineWidthMin;
            spinEditLineWidth.Properties.MaxValue = SeriesStyle.LineWidthMax;

            spinEditPointerSize.Properties.Mask.MaskType = MaskType.Numeric;
            spinEditPointerSize.Properties.Mask.EditMask = "n0";
            spinEditPointerSize.Properties.MinValue = SeriesStyle.PointerSizeMin;
            spinEditPointerSize.Properties.MaxValue = SeriesStyle.PointerSizeMax;

            spinEditPolygonFillTransparency.Properties.Mask.MaskType = MaskType.Numeric;
            spinEditPolygonFillTransparency.Properties.Mask.EditMask = "n0";
            spinEditPolygonFillTransparency.Properties.MinValue = SeriesStyle.PolygonFillTransparencyMin;
            spinEditPolygonFillTransparency.Properties.MaxValue = SeriesStyle.PolygonFillTransparencyMax;

            // Line styles are every DashStyle except Custom. Items are stored as names and parsed
            // back with Enum.Parse in the change handler.
            foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
            {
                if (style != DashStyle.Custom)
                    comboBoxEditLineStyle.Properties.Items.Add(style.ToString());
            }

            // Only these six pointer shapes are offered. UpdateControls still assigns a style
            // whose PointerStyle is some other value, but that value cannot be picked from the
            // list.
            comboBoxEditPointerStyle.Properties.Items.AddRange(new object[]
                                                                   {
                                                                       PointerStyles.Rectangle.ToString(),
                                                                       PointerStyles.Diamond.ToString(),
                                                                       PointerStyles.Triangle.ToString(),
                                                                       PointerStyles.DownTriangle.ToString(),
                                                                       PointerStyles.Hexagon.ToString(),
                                                                       PointerStyles.Circle.ToString()
                                                                   });

            // Both fill-style lists hold enum names, and the designer sets them to sort
            // alphabetically.
            comboBoxEditPointerFillStyle.Properties.Items.AddRange(Enum.GetNames(typeof(PointerFillStyle)).ToList());
            comboBoxEditPolygonFillStyle.Properties.Items.AddRange(Enum.GetNames(typeof(HatchStyle)).ToList());

            colorEditLineColor.Properties.ShowSystemColors = false;
            colorEditPointerColor.Properties.ShowSystemColors = false;
            colorEditPolygonFillColor.Properties.ShowSystemColors = false;

            // The radio items carry values 0 and 1, and the handler uses the selected index
            // directly as a position in YAxisList.
            radioGroupAxisY.Properties.Items[0].Description = Properties.Resources.AxisY1;
            radioGroupAxisY.Properties.Items[1].Description = Properties.Resources.AxisY2;
        }

        /// <summary>
        /// On load the top row, the highest DrawingIndex, is selected and the columns are fitted to
        /// their content.
        /// </summary>
        private void TreeList1_Load(object sender, EventArgs e)
        {
            if (treeList1.Nodes.Any()) treeList1.Nodes[0].Selected = true;
            treeList1.BestFitColumns();
        }

        /// <summary>
        /// Editing a cell, such as the visibility checkbox, moves the focus to that row, so the
        /// editor panel shows the style that was changed.
        /// </summary>
        private void TreeList1_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType == NodeChangeTypeEnum.CellValue)
                treeList1.FocusedNode = e.Node;
        }

        /// <summary>
        /// After an edit inside the tree, the editors are reloaded so they match the changed style.
        /// </summary>
        private void TreeList1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Makes the focused row's style current. A null node, or a row not bound to a
        /// TimeSeriesStyle, clears the current style and hides the panels.
        /// </summary>
        private void TreeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            StylePresenter.TimeSeriesStyleCurrent = treeList1.GetDataRecordByNode(e.Node) as TimeSeriesStyle;
            var enabled = StylePresenter.TimeSeriesStyleCurrent != null;

            panelControl1.Visible = enabled;
            groupControl1.Visible = enabled;
            groupControl2.Visible = enabled;

            if (enabled) UpdateControls();
        }

        /// <summary>
        /// Copies every property of the current style into the editors and sets each group's
        /// Enabled state from its flag. Assigning the editors raises their change events for any
        /// values that differ, so the handlers below write those values back into the same style
        /// and the table of contents. A current style is required.
        /// </summary>
        private void UpdateControls()
        {
            bool enabled = StylePresenter.TimeSeriesStyleCurrent.TitleVisible;
            checkEditAlias.Checked = enabled;
            panelControl5.Enabled = enabled;

            memoEditTitle.Text = StylePresenter.TimeSeriesStyleCurrent.TitleText;

            radioGroupAxisY.SelectedIndex = StylePresenter.TimeSeriesStyleCurrent.YAxis;

            enabled = StylePresenter.TimeSeriesStyleCurrent.LineVisible;

            checkEditLineVisible.Checked = enabled;
            panelControl2.Enabled = enabled;
            // The enum value is assigned directly. Its ToString gives the same name the combo
            // items hold, so the change handler can parse it back.
            comboBoxEditLineStyle.EditValue = StylePresenter.TimeSeriesStyleCurrent.LineStyle;
            spinEditLineWidth.Value = StylePresenter.TimeSeriesStyleCurrent.LineWidth;
            colorEditLineColor.Color = StylePresenter.TimeSeriesStyleCurrent.LineColor;

            enabled = StylePresenter.TimeSeriesStyleCurrent.PointerVisible;

            checkEditPointerVisible.Checked = enabled;
            panelControl3.Enabled = enabled;
            comboBoxEditPointerStyle.EditValue = StylePresenter.TimeSeriesStyleCurrent.PointerStyle;
            spinEditPointerSize.Value = StylePresenter.TimeSeriesStyleCurrent.PointerSize;
            colorEditPointerColor.Color = StylePresenter.TimeSeriesStyleCurrent.PointerColor;
            comboBoxEditPointerFillStyle.EditValue = StylePresenter.TimeSeriesStyleCurrent.PointerFillStyle;

            enabled = StylePresenter.TimeSeriesStyleCurrent.PolygonFill;
            checkEditPolygonFill.Checked = enabled;
            panelControl4.Enabled = enabled;

            // The fill-style combo is enabled by PolygonUseFillStyle alone, independently of the
            // PolygonFill flag that enables its surrounding panel.
            enabled = StylePresenter.TimeSeriesStyleCurrent.PolygonUseFillStyle;
            checkEditPolygonUseFillStyle.Checked = enabled;
            comboBoxEditPolygonFillStyle.Enabled = enabled;
            comboBoxEditPolygonFillStyle.EditValue = StylePresenter.TimeSeriesStyleCurrent.PolygonFillStyle;
            spinEditPolygonFillTransparency.Value = StylePresenter.TimeSeriesStyleCurrent.PolygonFillTransparency;
            colorEditPolygonFillColor.Color = StylePresenter.TimeSeriesStyleCurrent.PolygonFillColor;

            UpdateButtonUpDown();
        }

        /// <summary>
        /// Up is enabled unless the current style is last in the collection, and Down unless it is
        /// first. With 3 styles, index 2 enables only Down and index 0 enables only Up. A style not
        /// found in the collection gives -1 and disables both buttons.
        /// </summary>
        private void UpdateButtonUpDown()
        {
            var index = StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.IndexOf(
                StylePresenter.TimeSeriesStyleCurrent);
            simpleButtonUp.Enabled = index > -1 && index < StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Count - 1;
            simpleButtonDown.Enabled = index > 0;
        }

        /// <summary>
        /// Pushes values to the matching table-of-contents entries, found by Name. Without
        /// sequenceChanged it sends the current style; with it, it sends the DrawingIndex of every
        /// style. Nothing happens when there is no table of contents or while it holds the focus,
        /// so values are pushed only while focus is elsewhere.
        /// </summary>
        private void UpdateTableOfContent(bool sequenceChanged = false)
        {
            if (_stylePresenter.TimeSeriesChartStyle.TableOfContent != null)
            {
                if (_stylePresenter.TimeSeriesChartStyle.TableOfContent.ContainsFocus) return;

                if (sequenceChanged)
                {
                    // Table-of-contents indexes run the opposite way. With 4 entries, a style with
                    // DrawingIndex 0 gets 4 - 0 = 4, and DrawingIndex 3 gets 1.
                    foreach (var style in StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
                    {
                        var styleAppearances = _stylePresenter.TimeSeriesChartStyle.TableOfContent
                                                              .StyleAppeareanceList.Where(s => s.Name == style.Name);

                        // The matches are materialized once, and only the first appearance with
                        // the style's name is updated.
                        var list = styleAppearances as IList<IStyleAppearance> ?? styleAppearances.ToList();
                        if (list.Any())
                            list[0].DrawingIndex = _stylePresenter.TimeSeriesChartStyle.TableOfContent.StyleAppeareanceList.Count() - style.DrawingIndex;
                    }

                    _stylePresenter.TimeSeriesChartStyle.TableOfContent.UpdateContent();
                }
                else
                {
                    var styleAppearances = _stylePresenter.TimeSeriesChartStyle.TableOfContent
                                                          .StyleAppeareanceList.Where(
                                                              s => s.Name == StylePresenter.TimeSeriesStyleCurrent.Name);

                    var list = styleAppearances as IList<IStyleAppearance> ?? styleAppearances.ToList();
                    if (list.Any())
                    {
                        var styleAppearance = list[0];

                        // The entry is made current in the table of contents before its values are
                        // overwritten. UpdateContent then redraws it once after all fields are
                        // set.
                        _stylePresenter.TimeSeriesChartStyle.TableOfContent.SetCurrent(styleAppearance);
                        styleAppearance.DrawingIndex = _stylePresenter.TimeSeriesChartStyle.TableOfContent.StyleAppeareanceList.Count() - StylePresenter.TimeSeriesStyleCurrent.DrawingIndex;
                        styleAppearance.Visible = StylePresenter.TimeSeriesStyleCurrent.LineVisible;
                        styleAppearance.Title = StylePresenter.TimeSeriesStyleCurrent.TitleText;
                        styleAppearance.LineColor = StylePresenter.TimeSeriesStyleCurrent.LineColor;
                        styleAppearance.Width = StylePresenter.TimeSeriesStyleCurrent.LineWidth;
                        styleAppearance.DashStyle = StylePresenter.TimeSeriesStyleCurrent.LineStyle;
                        styleAppearance.ShowMarker = StylePresenter.TimeSeriesStyleCurrent.PointerVisible;
                        styleAppearance.MarkerSize = StylePresenter.TimeSeriesStyleCurrent.PointerSize;
                        styleAppearance.MarkerColor = StylePresenter.TimeSeriesStyleCurrent.PointerColor;
                        styleAppearance.MarkerStyle = StylePresenter.TimeSeriesStyleCurrent.PointerStyle.AsPointStyle();
                        styleAppearance.MarkerFillStyle = StylePresenter.TimeSeriesStyleCurrent.PointerFillStyle.AsPointFillStyle();
                        _stylePresenter.TimeSeriesChartStyle.TableOfContent.UpdateContent();
                    }
                }
            }
        }

        /// <summary>
        /// The editor handlers follow one pattern: suspend tree painting, write the editor value
        /// into the current style, adjust any dependent panel, update the table of contents, then
        /// resume painting. This one toggles the legend title and enables the title box to match.
        /// </summary>
        private void CheckEditAlias_CheckedChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((CheckEdit)sender);
            var @checked = editor.Checked;
            StylePresenter.TimeSeriesStyleCurrent.TitleVisible = @checked;
            panelControl5.Enabled = @checked;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void MemoEditTitle_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            StylePresenter.TimeSeriesStyleCurrent.TitleText = ((DevExpress.XtraEditors.TextEdit)sender).Text;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Stores the chosen radio index as the style's YAxis, moves the matching chart line to the
        /// left or right axis, and copies both axes' current data range into YAxisList[0] and [1].
        /// The YAxisList entry's Name decides the side: Y1 maps to Left, Y2 maps to Right, and any
        /// other name leaves the line where it is.
        /// </summary>
        private void RadioGroupAxisY_Properties_SelectedIndexChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            StylePresenter.TimeSeriesStyleCurrent.YAxis = ((RadioGroup)sender).SelectedIndex;
            treeList1.EndUpdate();

            var chart = StylePresenter.ParentChart as ChartTimeSeries;
            if (chart == null) return;
            // The line is found by comparing the Name of the TimeSeriesData in its Tag with the
            // current style's Name; only the first match is moved.
            for (int i = 0; i < chart.Chart.Series.Count; i++)
            {
                var line = chart.Chart.Series[i] as TimeSeriesLine;
                if (line != null)
                {
                    var data = line.Tag as TimeSeriesData;
                    if (data != null && string.Equals(data.Name, StylePresenter.TimeSeriesStyleCurrent.Name))
                    {
                        var yAxis = StylePresenter.TimeSeriesChartStyle.YAxisList[StylePresenter.TimeSeriesStyleCurrent.YAxis];
                        switch (yAxis.Name)
                        {
                            case "Y1": line.VertAxis = VerticalAxis.Left; break;
                            case "Y2": line.VertAxis = VerticalAxis.Right; break;
                        }
                        break;
                    }
                }
            }

            // These copies run after the loop, so the ranges are read once the line is on its new
            // axis.
            StylePresenter.TimeSeriesChartStyle.YAxisList[0].IntervalFrom = chart.Chart.Axes.Left.MinYValue;
            StylePresenter.TimeSeriesChartStyle.YAxisList[0].IntervalTo = chart.Chart.Axes.Left.MaxYValue;
            StylePresenter.TimeSeriesChartStyle.YAxisList[1].IntervalFrom = chart.Chart.Axes.Right.MinYValue;
            StylePresenter.TimeSeriesChartStyle.YAxisList[1].IntervalTo = chart.Chart.Axes.Right.MaxYValue;
        }

        /// <summary>
        /// Hiding the line disables panelControl2, which also contains the marker and polygon
        /// groups.
        /// </summary>
        private void CheckEditLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((CheckEdit)sender);
            var @checked = editor.Checked;
            StylePresenter.TimeSeriesStyleCurrent.LineVisible = @checked;
            panelControl2.Enabled = @checked;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void ComboBoxEditLineStyle_SelectedValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var comboBoxEdit = ((ComboBoxEdit)sender);
            // Parses the item name back into DashStyle. EditValue holds either a name from the
            // list or an enum value set by UpdateControls, and both give a valid name through
            // ToString.
            StylePresenter.TimeSeriesStyleCurrent.LineStyle = (DashStyle) Enum.Parse(typeof(DashStyle), comboBoxEdit.EditValue.ToString());
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void SpinEditLineWidth_Properties_EditValueChanged(object sender, EventArgs e)
        {
            // Returns early when no presenter is attached, because the spin value can change
            // before the StylePresenter setter has run.
            if (StylePresenter == null) return;

            treeList1.BeginUpdate();
            var editor = ((SpinEdit) sender);
            // The decimal value is cast to int; the n0 mask and the SeriesStyle bounds keep it a
            // whole number in range.
            StylePresenter.TimeSeriesStyleCurrent.LineWidth = (int) editor.Value;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void ColorEditLineColor_Properties_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((ColorEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.LineColor = editor.Color;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Hiding markers disables panelControl3, which holds the marker style, size, color and
        /// fill style editors.
        /// </summary>
        private void CheckEditPointerVisible_Properties_CheckedChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((CheckEdit)sender);
            var @checked = editor.Checked;
            StylePresenter.TimeSeriesStyleCurrent.PointerVisible = @checked;
            panelControl3.Enabled = @checked;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void ComboBoxEditPointerStyle_SelectedValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var comboBoxEdit = ((ComboBoxEdit)sender);
            // Only the six names added in InitControls can be chosen, and each parses back to its
            // PointerStyles value.
            StylePresenter.TimeSeriesStyleCurrent.PointerStyle = (PointerStyles)Enum.Parse(typeof(PointerStyles), comboBoxEdit.EditValue.ToString());
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void SpinEditPointerSize_EditValueChanged(object sender, EventArgs e)
        {
            if (StylePresenter == null) return;

            treeList1.BeginUpdate();
            var editor = ((SpinEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.PointerSize = (int)editor.Value;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void ColorEditPointerColor_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((ColorEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.PointerColor = editor.Color;
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }

        private void ComboBoxEditPointerFillStyle_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var comboBoxEdit = ((ComboBoxEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.PointerFillStyle = 
                (PointerFillStyle)Enum.Parse(typeof(PointerFillStyle), comboBoxEdit.EditValue.ToString());
            UpdateTableOfContent();
            treeList1.EndUpdate();
        }
        
        /// <summary>
        /// The polygon handlers write only to the style and do not call UpdateTableOfContent.
        /// Turning off the fill disables panelControl4, which holds the style, opacity and color
        /// editors.
        /// </summary>
        private void CheckEditPolygonFill_CheckedChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((CheckEdit)sender);
            var @checked = editor.Checked;
            StylePresenter.TimeSeriesStyleCurrent.PolygonFill = @checked;
            panelControl4.Enabled = @checked;
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Enables the fill-style combo only while a hatch style is in use.
        /// </summary>
        private void CheckEditPolygonUseFillStyle_CheckedChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((CheckEdit)sender);
            var @checked = editor.Checked;
            StylePresenter.TimeSeriesStyleCurrent.PolygonUseFillStyle = @checked;
            comboBoxEditPolygonFillStyle.Enabled = @checked;
            treeList1.EndUpdate();
        }

        private void ComboBoxEditPolygonFillStyle_SelectedValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var comboBoxEdit = ((ComboBoxEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.PolygonFillStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), comboBoxEdit.EditValue.ToString());
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Has the same null guard as the other spin editors, for values that change before a
        /// presenter exists.
        /// </summary>
        private void SpinEditPolygonFillTransparency_EditValueChanged(object sender, EventArgs e)
        {
            if (StylePresenter == null) return;

            treeList1.BeginUpdate();
            var editor = ((SpinEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.PolygonFillTransparency = (int)editor.Value;
            treeList1.EndUpdate();
        }

        private void ColorEditPolygonFillColor_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.BeginUpdate();
            var editor = ((ColorEdit)sender);
            StylePresenter.TimeSeriesStyleCurrent.PolygonFillColor = editor.Color;
            treeList1.EndUpdate();
        }

        /// <summary>
        /// Moves the current style one place later in the collection, which puts it one row higher
        /// in the tree.
        /// </summary>
        private void SimpleButtonUp_Click(object sender, EventArgs e)
        {
            ChangeDrawingSequence(Sequence.Up);
        }

        /// <summary>
        /// Moves the current style one place earlier in the collection, which puts it one row lower
        /// in the tree.
        /// </summary>
        private void SimpleButtonDown_Click(object sender, EventArgs e)
        {
            ChangeDrawingSequence(Sequence.Down);
        }
        
        /// <summary>
        /// Moves the current style one place in the collection, renumbers every DrawingIndex to its
        /// new position, syncs the table of contents, refocuses the moved row, and then notifies
        /// listeners with the old and new positions. With 3 styles and the current one at index 1,
        /// Up moves it to index 2; it gets DrawingIndex 2 and becomes row 3 - 1 - 2 = 0, the top
        /// row.
        /// </summary>
        private void ChangeDrawingSequence(Sequence sequence)
        {
            treeList1.BeginSort();
            treeList1.BeginUpdate();
            var style = StylePresenter.TimeSeriesStyleCurrent;
            var oldIndex = StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.IndexOf(style);

            switch (sequence)
            {
                case Sequence.Up:
                    // Up is reached only when the style is not last, because UpdateButtonUpDown
                    // disables the button in that case.
                    StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Move(
                        oldIndex, Math.Min(StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Count, oldIndex + 1));
                    break;
                case Sequence.Down:
                    // Math.Max keeps the target position at 0 or above.
                    StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Move(
                        oldIndex, Math.Max(0, oldIndex - 1));
                    break;
            }

            // Assign the sequence numbers here.
            foreach (var item in StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
                item.DrawingIndex = StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.IndexOf(item);

            // The renumbering must finish before this call, because it derives the
            // table-of-contents indexes from DrawingIndex.
            UpdateTableOfContent(true);
            treeList1.EndUpdate();
            // Ending the sort re-sorts the rows by the new DrawingIndex values, so row positions
            // are valid only after this line.
            treeList1.EndSort();

            // GUI update after assigning the sequence numbers.
            var newIndex = StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.IndexOf(style);
            // The row is the mirror of the collection position because of the descending sort.
            treeList1.FocusedNode = treeList1.Nodes[StylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.Count - 1 - newIndex];

            // Notify any client.
            StylePresenter.TimeSeriesStyleCurrent = style;
            // The buttons are refreshed for the new position; for example, a style just moved to
            // the last position disables Up.
            UpdateButtonUpDown();
            // Listeners receive the moved style with its positions before and after the move.
            StylePresenter.TimeSeriesChartStyle.NotifySequenceChanged(style, oldIndex, newIndex);
        }
    }
}
