/*
 * Drives the property window and its tab editors through real WinForms and DevExpress controls,
 * setting editor values and simulating clicks as a user would. Each test then checks that the
 * chart, its style objects or the editors themselves reflect the change. Private controls are
 * reached by field name through Field and Editor, and protected handlers such as OnMouseDown and
 * OnCellClick are invoked by reflection. Each test builds its chart with ShowChart or
 * ShowViewPanel and may open a PropertyControl, calling TestHost.Pump between steps. The teardown
 * closes every open form and clears the shared chart and panel fields, so no window carries over
 * into the next test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using LANNOLOR.Chart.PropertyControls;
using LANNOLOR.Chart.TimeSeries.PropertyControls;
using LANNOLOR.Chart.TOC;
using NUnit.Framework;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using LabelControl = LANNOLOR.Chart.TimeSeries.PropertyControls.LabelControl;

namespace LANNOLOR.Chart.TimeSeries.Tests
{
    /// <summary>
    /// The property window (jobs 6 to 9 and 12) and the rules of its editors, driven as a user drives them.
    /// </summary>
    public class PropertyWindowTests
    {
        /// <summary>
        /// These are set by the Show helpers and read by Line, Editor and the grid helpers, so
        /// those members need a Show helper to have run first in the same test.
        /// </summary>
        private ChartTimeSeries _chart;
        private TimeSeriesStyle _style;
        private PropertyControl _panel;

        [TearDown]
        public void CloseForms()
        {
            // ToList copies the open forms first, because closing a form changes
            // Application.OpenForms while the loop would still be enumerating it.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            _chart = null;
            _panel = null;
        }

        /// <summary>A shown chart with series "a" (1, 5, 3 in m).</summary>
        private void ShowChart()
        {
            _chart = new ChartTimeSeries();
            TestHost.Show(_chart);
            // The values 1, 5 and 3 give the Y interval 1 to 5 that later tests expect. The style
            // is kept in _style so tests can compare it with what the editors change.
            _style = new TimeSeriesStyle { Name = "a", TitleText = "a", LineColor = Color.Blue };
            _chart.PlotTimeSeries(TestHost.Series("a", "m", 1, 5, 3), _style);
            TestHost.Pump();
        }

        /// <summary>A PropertyControl on its own form, given a presenter built as ChartTimeSeries.TsmiProperties_Click builds it.</summary>
        private void ShowPanel()
        {
            var presenter = TestHost.Presenter(_chart);
            // The presenter is made by TestHost from the shown chart and handed to a fresh
            // PropertyControl, which is then shown on its own 420 by 600 form.
            _panel = new PropertyControl { StylePresenter = presenter };
            TestHost.Show(_panel, 420, 600);
        }

        /// <summary>
        /// GetField only searches the runtime type of owner for a private instance field. A field
        /// declared on a base type is not found, and GetValue would then be called on null.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// This is a two-step lookup: first the named tab control on the panel, then the named
        /// editor field inside that tab control.
        /// </summary>
        private T Editor<T>(string control, string editor)
        {
            return Field<T>(Field<object>(_panel, control), editor);
        }

        /// <summary>
        /// This calls the protected OnMouseDown of the chart control with a right-button event at
        /// the given pixel, so no real mouse input is needed.
        /// </summary>
        private void RightClick(int x, int y)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_chart.Chart, new object[] { new MouseEventArgs(MouseButtons.Right, 1, x, y, 0) });
            TestHost.Pump();
        }

        private TimeSeriesLine Line
        {
            // Single throws unless exactly one TimeSeriesLine is on the chart. The tests that use
            // this plot only series a.
            get { return _chart.Chart.Series.OfType<TimeSeriesLine>().Single(); }
        }

        [Test]
        public void RightClickOnHeaderSeriesAndLeftAxisOpensTheirTabs()
        {
            ShowChart();
            ShowPanel();
            var axes = _chart.Chart.Axes;
            var data = (TimeSeriesData)Line.Tag;
            // This scans y from 0 to 59 down the middle of the chart and keeps the first point the
            // header reports as clicked. First throws if the header lies lower than that.
            var header = Enumerable.Range(0, 60).Select(y => new Point(_chart.Chart.Width / 2, y))
                .First(p => _chart.Chart.Header.Clicked(p.X, p.Y));

            // The first click lands on the second data point, converted from data to pixels by the
            // bottom and left axes. The header click opens the titles tab, and the last click
            // lands on the left axis line at the value 2.
            RightClick(axes.Bottom.CalcXPosValue(data.XValues[1]), axes.Left.CalcYPosValue(data.YValues[1]));
            Assert.AreSame(Field<XtraTabPage>(_panel, "tabPageItems"), _panel.XtraTabControl.SelectedTabPage);
            RightClick(header.X, header.Y);
            Assert.AreSame(Field<XtraTabPage>(_panel, "tabPageTitles"), _panel.XtraTabControl.SelectedTabPage);
            RightClick(axes.Left.Position, axes.Left.CalcYPosValue(2));
            Assert.AreSame(Field<XtraTabPage>(_panel, "tabPageYAxis"), _panel.XtraTabControl.SelectedTabPage);
        }

        [Test]
        public void PropertiesMenuOpensOneWindowWithTheChartsIntervals()
        {
            ShowChart();
            // The handler is called twice; a second call must not open a second PropertyForm.
            _chart.TsmiProperties_Click(null, EventArgs.Empty);
            _chart.TsmiProperties_Click(null, EventArgs.Empty);
            TestHost.Pump();

            var forms = Application.OpenForms.OfType<PropertyForm>().ToList();
            Assert.AreEqual(1, forms.Count);
            var style = forms[0].StylePresenter.TimeSeriesChartStyle;
            // The window's style holds the chart's current intervals. X spans the plotted times
            // from midnight to 02:00, and Y spans the values 1 to 5.
            Assert.AreEqual(new DateTime(2024, 3, 1), style.TimeSeriesXAxis.IntervalFrom);
            Assert.AreEqual(new DateTime(2024, 3, 1, 2, 0, 0), style.TimeSeriesXAxis.IntervalTo);
            Assert.AreEqual(1, style.YAxisList[0].IntervalFrom);
            Assert.AreEqual(5, style.YAxisList[0].IntervalTo);
        }

        [Test]
        public void SeriesIsRemovedAfterThePropertyWindowWasClosed()
        {
            ShowChart();
            _chart.TsmiProperties_Click(null, EventArgs.Empty);
            TestHost.Pump();
            // The window is closed first, and the removal must still take out both the series and
            // its style.
            Application.OpenForms.OfType<PropertyForm>().Single().Close();
            TestHost.Pump();

            _chart.RemoveTimeSeries((TimeSeriesData)Line.Tag);
            Assert.IsEmpty(_chart.Chart.Series);
            Assert.IsEmpty(_chart.TimeSeriesChartStyle.TimeSeriesStyleCollection);
        }

        /// <summary>A shown TimeSeriesChartView with series "a" (1, 5, 3 in m) and its panel opened; answers the panel.</summary>
        private DockPanel ShowViewPanel()
        {
            // The view creates its own ChartTimeSeries. After its properties handler has run, the
            // view's private propertyControl1 and dockPanel1 are read, and the dock panel is what
            // the caller checks.
            var view = new TimeSeriesChartView();
            TestHost.Show(view);
            _chart = view.ChartTimeSeries;
            _style = new TimeSeriesStyle { Name = "a" };
            _chart.PlotTimeSeries(TestHost.Series("a", "m", 1, 5, 3), _style);
            view.TsmiProperties_Click(null, EventArgs.Empty);
            TestHost.Pump();
            _panel = Field<PropertyControl>(view, "propertyControl1");
            return Field<DockPanel>(view, "dockPanel1");
        }

        [Test]
        public void ChartViewPanelFitsTheDataEditsTheChartAndHidesWithTheLastSeries()
        {
            var dockPanel = ShowViewPanel();
            var xAxis = _chart.TimeSeriesChartStyle.TimeSeriesXAxis;
            // Opening the panel fitted the X interval to the data. Text typed into the title
            // editor reaches the chart header at once. Removing the only series style from the
            // collection hides the dock panel.
            Assert.AreEqual(DockVisibility.Visible, dockPanel.Visibility);
            Assert.AreEqual(new DateTime(2024, 3, 1), xAxis.IntervalFrom);
            Assert.AreEqual(new DateTime(2024, 3, 1, 2, 0, 0), xAxis.IntervalTo);

            Editor<TextEdit>("titleControl1", "textEditTitleText").Text = "From the panel";
            Assert.AreEqual("From the panel", _chart.Chart.Header.Text);

            _chart.TimeSeriesChartStyle.TimeSeriesStyleCollection.Remove(_style);
            Assert.AreEqual(DockVisibility.Hidden, dockPanel.Visibility);
        }

        /// <summary>Clearing the chart removes every series style at once (a Reset): the panel hides too.</summary>
        [Test]
        public void ChartViewPanelHidesWhenTheChartIsCleared()
        {
            var dockPanel = ShowViewPanel();
            _chart.Clear();
            Assert.AreEqual(DockVisibility.Hidden, dockPanel.Visibility);
        }

        [Test]
        public void TabsWithoutAPresenterIgnoreEditsAndChanges()
        {
            ShowChart();
            var presenter = TestHost.Presenter(_chart);
            // The Y axis tab first gets a presenter and then has it set back to null. The items
            // tab never gets one. Neither the transparency change nor removing the series may
            // throw.
            var yAxisTab = new YAxisControl { TimeSeriesStylePresenter = presenter };
            yAxisTab.TimeSeriesStylePresenter = null;
            var itemsTab = new ItemsControl();

            Assert.DoesNotThrow(() => Field<SpinEdit>(itemsTab, "spinEditPolygonFillTransparency").Value = 10);
            Assert.DoesNotThrow(() => _chart.RemoveTimeSeries((TimeSeriesData)Line.Tag));
        }

        [Test]
        public void TitlesItemsAndLegendEditsReachTheChart()
        {
            ShowChart();
            ShowPanel();
            // Each editor is set once with no apply step. The asserts show the values reached the
            // header, the series style and its line pen, and the legend.
            Editor<TextEdit>("titleControl1", "textEditTitleText").Text = "New title";
            Editor<SpinEdit>("itemsControl1", "spinEditLineWidth").Value = 4;
            Editor<ComboBoxEdit>("legendControl1", "comboBoxEditAlignment").EditValue = LegendAlignments.Bottom;

            Assert.AreEqual("New title", _chart.Chart.Header.Text);
            Assert.AreEqual(4, _style.LineWidth);
            Assert.AreEqual(4, Line.Pen.Width);
            Assert.AreEqual(LegendAlignments.Bottom, _chart.Chart.Legend.Alignment);
        }

        [Test]
        public void AxisAndGridEditsReachTheChart()
        {
            ShowChart();
            ShowPanel();
            // The bottom axis range is compared as OLE automation dates, because it is held as
            // doubles. The Y interval is typed as text and read back as -10 and 20.
            var from = new DateTime(2024, 2, 28);
            Editor<DateEdit>("xAxisControl1", "dateEditIntervalFrom").DateTime = from;
            Editor<DateEdit>("xAxisControl1", "dateEditIntervalTo").DateTime = from.AddDays(3);
            var yAxis = Editor<YAxisBaseControl>("yAxisControl1", "yAxisBaseControl1");
            Field<TextEdit>(yAxis, "textEditIntervalFrom").Text = "-10";
            Field<TextEdit>(yAxis, "textEditIntervalTo").Text = "20";
            Editor<ColorEdit>("gridControl1", "colorEditLineColor").Color = Color.Red;

            var axes = _chart.Chart.Axes;
            Assert.AreEqual(from.ToOADate(), axes.Bottom.Minimum);
            Assert.AreEqual(from.AddDays(3).ToOADate(), axes.Bottom.Maximum);
            Assert.AreEqual(-10, axes.Left.Minimum);
            Assert.AreEqual(20, axes.Left.Maximum);
            Assert.AreEqual(Color.Red, axes.Left.Grid.Color);
        }

        [Test]
        public void LabelAddedThroughItsButtonShowsOnTheChart()
        {
            ShowChart();
            ShowPanel();
            // After Add creates the label, its text is set to Peak. The label is matched to its
            // chart annotation by the label Id held in the annotation's Tag.
            ClickAdd();
            Editor<TextEdit>("labelControl1", "textEditLabelText").Text = "Peak";
            TestHost.Pump();

            var label = _chart.TimeSeriesChartStyle.TimeSeriesLabelCollection.Single();
            var annotation = _chart.Chart.Tools.OfType<Annotation>().Single(a => label.Id.Equals(a.Tag));
            Assert.AreEqual("Peak", annotation.Text);
            Assert.IsTrue(annotation.Active);
        }

        private void ClickAdd()
        {
            var labelControl = Field<LabelControl>(_panel, "labelControl1");
            // This finds the one tool strip button with the tooltip Add anywhere below the label
            // tab. Single throws if none or several match.
            Descendants(labelControl).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>())
                .Single(b => b.ToolTipText == "Add").PerformClick();
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            // Depth first: each child comes before its own descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        /// <summary>Hosted as a program hosts it: the contents list is set on a new view's style before the form is shown.</summary>
        [Test]
        public void ContentsListAndItemsTabEditEachOther()
        {
            var toc = new TableOfContent();
            var view = new TimeSeriesChartView();
            // The contents list is assigned to the style before the view is shown.
            view.ChartTimeSeries.TimeSeriesChartStyle.TableOfContent = toc;
            TestHost.Show(view);
            _chart = view.ChartTimeSeries;
            _panel = Field<PropertyControl>(view, "propertyControl1");
            _style = new TimeSeriesStyle { Name = "a", TitleText = "a", LineColor = Color.Blue };
            _chart.PlotTimeSeries(TestHost.Series("a", "m", 1, 5, 3), _style);
            var appearance = new StyleAppearance { DrawingIndex = 1 };
            // The appearance copies series a's style through Assign and joins the list before
            // UpdateContent fills the list's entries.
            appearance.Assign(_style);
            toc.StyleAppeareanceList.Add(appearance);
            toc.UpdateContent();

            // Unchecking the only entry hides the line both in the style and on the chart.
            Descendants(toc).OfType<CheckedListBox>().Single().SetItemChecked(0, false);
            Assert.IsFalse(_style.LineVisible);
            Assert.IsFalse(Line.Active);

            // A width set in the items tab then appears in the appearance, so edits flow in both
            // directions.
            Editor<SpinEdit>("itemsControl1", "spinEditLineWidth").Value = 3;
            Assert.AreEqual(3, appearance.Width);
        }

        // ---- rules ----

        private DataGridView Grid
        {
            // The all-properties tab holds a PropertyGridControl, and this takes its single
            // DataGridView.
            get { return Field<PropertyGridControl>(_panel, "propertyGridControl1").Controls.OfType<DataGridView>().Single(); }
        }

        private static string FieldOf(DataGridViewRow row)
        {
            // Each grid row carries a BaseRow in its Tag, whose FieldName is the dotted property
            // path that Row and Enter match against.
            return ((BaseRow)row.Tag).Properties.FieldName;
        }

        /// <summary>The grid row of a dotted field, its parents expanded by a click on their caption.</summary>
        private DataGridViewRow Row(string field)
        {
            // This selects the all-properties tab, then walks the path one segment at a time. For
            // YAxisArray.0.LabelDecimalCount it looks up YAxisArray, then YAxisArray.0, then the
            // leaf. The loop ends only by returning the leaf row, or when Single throws because a
            // row is missing.
            _panel.XtraTabControl.SelectedTabPage = Field<XtraTabPage>(_panel, "tabPageAllProperties");
            var parts = field.Split('.');
            for (var i = 1; ; i++)
            {
                var name = string.Join(".", parts.Take(i));
                var row = Grid.Rows.Cast<DataGridViewRow>().Single(r => FieldOf(r) == name);
                if (i == parts.Length) return row;
                var child = string.Join(".", parts.Take(i + 1));
                // The caption is clicked only when the child row is not yet in the grid; a parent
                // whose child already shows gets no click.
                if (Grid.Rows.Cast<DataGridViewRow>().Any(r => FieldOf(r) == child)) continue;
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, row.Index) });
                TestHost.Pump();
            }
        }

        /// <summary>Types a value into a row's cell and leaves it; answers the row's error text.</summary>
        private string Enter(string field, string text)
        {
            // This edits the value cell and ends the edit so the grid validates it, then reads the
            // row's error text. The edit is cancelled afterwards so a refused value does not stay
            // in the cell.
            var row = Row(field);
            Grid.CurrentCell = row.Cells[1];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = text;
            Grid.EndEdit();
            var error = row.ErrorText;
            Grid.CancelEdit();
            return error;
        }

        private bool CanEdit(string field)
        {
            var row = Row(field);
            // Moving from the caption cell to the value cell may start editing on entry; if it
            // does not, BeginEdit is tried. The result is false when neither starts an edit, and
            // CancelEdit leaves the grid as it was.
            Grid.CurrentCell = row.Cells[0];
            Grid.CurrentCell = row.Cells[1];
            var editing = Grid.IsCurrentCellInEditMode || Grid.BeginEdit(true);
            Grid.CancelEdit();
            return editing;
        }

        /// <summary>Out of range, the entry is refused with the range message; an empty entry counts as 0.</summary>
        [TestCase("99", 99)]
        [TestCase("", 0)]
        public void AllPropertiesGridRefusesValuesOutsideTheRange(string text, int shown)
        {
            ShowChart();
            ShowPanel();
            // The range message is read by reflection from the assembly's Resources class. It is
            // formatted with the value shown and the grid line width bounds.
            var outside = (string)typeof(PropertyControl).Assembly.GetType("LANNOLOR.Chart.TimeSeries.Properties.Resources")
                .GetProperty("ValidationValueOutsideRange", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
            var width = _chart.TimeSeriesChartStyle.GridStyle.LineWidth;

            // An empty entry is reported as 0, so the expected message shows 0. In both cases the
            // grid line width of the style stays as it was.
            Assert.AreEqual(string.Format(outside, shown, GridStyle.LineWidthMin, GridStyle.LineWidthMax), Enter("GridStyle.LineWidth", text));
            Assert.AreEqual(width, _chart.TimeSeriesChartStyle.GridStyle.LineWidth);
        }

        [Test]
        public void AllPropertiesGridAcceptsAnAxisValueInRange()
        {
            ShowChart();
            ShowPanel();
            // The leaf LabelDecimalCount under the first Y axis accepts 3. The error text is empty
            // and the value reaches the style.
            Assert.AreEqual("", Enter("YAxisArray.0.LabelDecimalCount", "3"));
            Assert.AreEqual(3, _chart.TimeSeriesChartStyle.YAxisList[0].LabelDecimalCount);
        }

        [Test]
        public void AllPropertiesGridHidesUnlistedRowsAndKeepsIdentityReadOnly()
        {
            ShowChart();
            _chart.TimeSeriesChartStyle.TimeSeriesLabelCollection.Add(new TimeSeriesLabel());
            ShowPanel();

            // The title and a series line width can be edited, while PointerOutlineSize and a
            // label's LabelAngle cannot. The series Name row is marked read-only.
            Assert.IsTrue(CanEdit("TitleText"));
            Assert.IsTrue(CanEdit("TimeSeriesStyleArray.0.LineWidth"));
            Assert.IsFalse(CanEdit("TimeSeriesStyleArray.0.PointerOutlineSize"));
            Assert.IsTrue(((BaseRow)Row("TimeSeriesStyleArray.0.Name").Tag).Properties.ReadOnly);
            Assert.IsFalse(CanEdit("TimeSeriesLabelArray.0.LabelAngle"));
        }

        /// <summary>
        /// A negative or fractional connector length and a non-numeric Y value are each refused.
        /// </summary>
        [TestCase("textEditConnectorLength", "-1")]
        [TestCase("textEditConnectorLength", "1.5")]
        [TestCase("textEditYAxisValue", "abc")]
        public void LabelTabRefusesBadEntries(string editor, string text)
        {
            ShowChart();
            ShowPanel();
            ClickAdd();
            var label = _chart.TimeSeriesChartStyle.TimeSeriesLabelCollection.Single();
            var edit = Editor<TextEdit>("labelControl1", editor);
            var before = edit.EditValue;
            var length = label.ConnectorLength;
            var y = label.PositionY;

            edit.Text = text;

            // After a refused entry, the editor keeps its previous value and the label's connector
            // length and Y position do not change.
            Assert.AreEqual(before, edit.EditValue);
            Assert.AreEqual(length, label.ConnectorLength);
            Assert.AreEqual(y, label.PositionY);
        }
    }
}
