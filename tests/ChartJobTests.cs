/*
 * Tests that drive a ChartTimeSeries hosted on a shown form and check each result on the
 * underlying TeeChart: its series, axes, annotation tools, custom axis marker, painted pixels and
 * mouse handling. They also cover a .pfs write and read round trip, range syncing between two
 * neighbouring views, and the conversion of a StyleAppearance into a TimeSeriesStyle. SetUp gives
 * every test a fresh chart and form and TearDown disposes them, so no state carries over between
 * tests. Any test that reads pixel positions calls Paint first, so the axis mapping matches a
 * finished drawing. The series come from TestHost.Series, and the tests assume their points are
 * hourly from Start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LANNOLOR.Chart.TOC;
using LANNOLOR.Generic.MikeZero.DFS;
using NUnit.Framework;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace LANNOLOR.Chart.TimeSeries.Tests
{
    /// <summary>
    /// One test per chart-side job: the library's chart on a shown form, read back from the chart.
    /// </summary>
    public class ChartJobTests
    {
        /// <summary>
        /// Labels and axis ranges are placed against this date, and the dates expected in Job3 and
        /// the clicks in Job6 rely on the helper series also starting here.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 3, 1);
        private Form _form;
        private ChartTimeSeries _chart;

        /// <summary>
        /// A new chart and form for each test, so series, styles and axis ranges from one test
        /// never reach the next.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _chart = new ChartTimeSeries();
            _form = TestHost.Show(_chart);
        }

        /// <summary>
        /// Disposing the form also disposes the chart it hosts.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            _form.Close();
            _form.Dispose();
        }

        /// <summary>
        /// TeeChart works out axis pixel positions while it draws, so CalcXPosValue and
        /// CalcYPosValue are only meaningful after this repaint and message pump.
        /// </summary>
        private void Paint()
        {
            _chart.Chart.Refresh();
            TestHost.Pump();
        }

        /// <summary>
        /// Calls the protected Control.OnMouseDown through reflection, so the chart's MouseDown
        /// handlers run as if the right button were pressed at (x, y), without moving the real
        /// mouse; no MouseUp follows.
        /// </summary>
        private static void RightClick(Control control, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Right, 1, x, y, 0) });
        }

        [Test]
        public void Job1_PlotTwoSeriesOnBothAxes_ThenRemoveAndClear()
        {
            var level = TestHost.Series("level", "m", 1, 2, 3);
            var flow = TestHost.Series("flow", "m3/s", 5, 6, 7);
            _chart.PlotTimeSeries(level, new TimeSeriesStyle { Name = "level", LineColor = Color.Red });
            // The second series goes on Y axis 2, which the test expects to be drawn against
            // TeeChart's right vertical axis.
            _chart.PlotTimeSeries(flow, new TimeSeriesStyle { Name = "flow", YAxis = YAxisID._2, LineColor = Color.Blue, LineWidth = 3 });
            Paint();

            var style = _chart.TimeSeriesChartStyle;
            Assert.AreEqual(2, _chart.Chart.Series.Count);
            Assert.AreEqual(VerticalAxis.Right, _chart.Chart.Series[1].VertAxis);
            // Each Y axis title is its series' unit in square brackets.
            Assert.AreEqual("[m]", style.YAxisList[0].TitleText);
            Assert.AreEqual("[m3/s]", style.YAxisList[1].TitleText);
            var flowStyle = _chart.GetTimeSeriesStyle(flow);
            // Colours are compared by ToArgb because Color equality also compares names, so
            // Color.Blue and an equal colour built from ARGB values would differ.
            Assert.AreEqual(Color.Blue.ToArgb(), flowStyle.LineColor.ToArgb());
            Assert.AreEqual(3, flowStyle.LineWidth);

            _chart.RemoveTimeSeries(level);
            Assert.AreEqual(1, _chart.Chart.Series.Count);
            Assert.IsNull(_chart.GetTimeSeriesStyle(level));

            _chart.Clear();
            Assert.AreEqual(0, _chart.Chart.Series.Count);
            Assert.IsEmpty(style.TimeSeriesStyleCollection);
            // The style was read before Clear, so this passes only if Clear resets that same
            // object in place: no series styles and an empty title on the second axis.
            Assert.AreEqual("", style.YAxisList[1].TitleText);
        }

        /// <summary>Paints the chart and tells, for each pixel, whether it or a neighbour is red.</summary>
        private bool[] RedAt(params Point[] pixels)
        {
            Paint();
            var tee = _chart.Chart;
            // The chart is rendered off-screen at its own size, so point coordinates from the axis
            // calculations can be used directly as bitmap coordinates.
            using (var bmp = new Bitmap(tee.Width, tee.Height))
            {
                tee.DrawToBitmap(bmp, new Rectangle(0, 0, tee.Width, tee.Height));
                // The thresholds accept anti-aliased shades of red, for example (230, 60, 60), but
                // reject the blue fill used in the filled-series test.
                Func<Color, bool> red = c => c.R > 200 && c.G < 100 && c.B < 100; // lines are drawn smoothed
                // Looks at the 3×3 block around each point: i runs from 0 to 8, with dx = i % 3 −
                // 1 and dy = i / 3 − 1, so i = 0 gives (−1, −1) and i = 5 gives (+1, 0).
                return pixels.Select(p => Enumerable.Range(0, 9).Any(i => red(bmp.GetPixel(p.X + i % 3 - 1, p.Y + i / 3 - 1)))).ToArray();
            }
        }

        /// <summary>
        /// The values are 0, 10, 10, 10. A plain line between the second and third points stays at
        /// 10, and the rise from 0 to 10 crosses 5 only between the first and second points, so red
        /// halfway up at the third point's x can only come from a vertical drop drawn there.
        /// </summary>
        [Test]
        public void Job1_StepAccumulatedSeriesPaintsItsDrops()
        {
            var rain = TestHost.Series("rain", "mm", 0, 10, 10, 10);
            rain.TsType = DataValueType.StepAccumulated;
            _chart.PlotTimeSeries(rain, new TimeSeriesStyle { Name = "rain", LineColor = Color.Red, LineWidth = 2 });
            Paint();

            var tee = _chart.Chart;
            var x = tee.Axes.Bottom.CalcXPosValue(rain.XValues[2]);
            var y = (tee.Axes.Left.CalcYPosValue(10) + tee.Axes.Left.CalcYPosValue(0)) / 2;
            Assert.IsTrue(RedAt(new Point(x, y))[0], "no vertical drop drawn at the third point");
        }

        /// <summary>
        /// A straight rise from 10 to 20 passes 15 halfway between the second and third points. If
        /// the series were drawn as flat steps, that x would show the line at 20 instead, so the
        /// test expects red at 15 and none at 20.
        /// </summary>
        [Test]
        public void Job1_FilledAccumulatedSeriesRisesWithoutFlatSteps()
        {
            var volume = TestHost.Series("volume", "m3", 0, 10, 20);
            volume.TsType = DataValueType.Accumulated;
            // The blue fill fails the red test, so it cannot produce either reading.
            _chart.PlotTimeSeries(volume, new TimeSeriesStyle { Name = "volume", LineColor = Color.Red, PolygonFill = true, PolygonFillColor = Color.Blue });
            // A fixed 0 to 30 range keeps the checked values 15 and 20 inside the plot regardless
            // of how the axis would scale itself.
            _chart.Chart.Axes.Left.SetMinMax(0, 30);
            Paint();

            var tee = _chart.Chart;
            var x = (tee.Axes.Bottom.CalcXPosValue(volume.XValues[1]) + tee.Axes.Bottom.CalcXPosValue(volume.XValues[2])) / 2;
            var red = RedAt(new Point(x, tee.Axes.Left.CalcYPosValue(15)), new Point(x, tee.Axes.Left.CalcYPosValue(20)));
            Assert.IsTrue(red[0], "no rising line between the second and third point");
            Assert.IsFalse(red[1], "a flat line at the third point's value");
        }

        /// <summary>
        /// The series is 2, missing, 8, with the missing value placed where 0 had been. A line from
        /// (x1, 0) to (x2, 8) would pass 4 halfway between the two points, so no red at that spot
        /// means no segment is drawn from the missing point.
        /// </summary>
        [Test]
        public void Job1_MissingValueLeavesAGapWithNoPointer()
        {
            var level = TestHost.Series("level", "m", 2, 0, 8);
            level.YValues[1] = level.NullValue;
            _chart.PlotTimeSeries(level, new TimeSeriesStyle { Name = "level", LineColor = Color.Red, PointerVisible = true, PointerSize = 8, PointerFillStyle = PointerFillStyle.Use_Series_color });
            // The range from −5 to 10 keeps 0, where the missing point would be drawn, well inside
            // the plot.
            _chart.Chart.Axes.Left.SetMinMax(-5, 10);
            Paint();

            var tee = _chart.Chart;
            int x1 = tee.Axes.Bottom.CalcXPosValue(level.XValues[1]), x2 = tee.Axes.Bottom.CalcXPosValue(level.XValues[2]);
            // Two pixels left of the last point is still inside its 8-pixel pointer, and no line
            // reaches that point, so only the pointer can make it red.
            var red = RedAt(new Point(x2 - 2, tee.Axes.Left.CalcYPosValue(8)), new Point(x1, tee.Axes.Left.CalcYPosValue(0)),
                new Point((x1 + x2) / 2, tee.Axes.Left.CalcYPosValue(4)));
            Assert.IsTrue(red[0], "no pointer at the last point");
            Assert.IsFalse(red[1], "a pointer at the missing value");
            Assert.IsFalse(red[2], "a line from the missing value");
        }

        /// <summary>
        /// Assigning a whole new TimeSeriesChartStyle should push its header text, left-axis
        /// interval and labels onto the chart.
        /// </summary>
        [Test]
        public void Job2_AppliedStyleReachesHeaderLeftAxisAndAnnotations()
        {
            _chart.PlotTimeSeries(TestHost.Series("a", "m", 0, 4, 8), new TimeSeriesStyle { Name = "a" });
            var style = new TimeSeriesChartStyle { TitleText = "Flows" };
            style.YAxisList[0].IntervalFrom = -5;
            style.YAxisList[0].IntervalTo = 50;
            style.TimeSeriesLabelCollection.Add(new TimeSeriesLabel { LabelText = "peak", PositionXDateTime = Start.AddHours(1), PositionY = 4 });

            _chart.TimeSeriesChartStyle = style;
            Paint();

            Assert.AreEqual("Flows", _chart.Chart.Header.Text);
            Assert.AreEqual(-5, _chart.Chart.Axes.Left.Minimum);
            Assert.AreEqual(50, _chart.Chart.Axes.Left.Maximum);
            // Applying the style must not add to the style's own label collection.
            Assert.AreEqual(1, style.TimeSeriesLabelCollection.Count);
            // Single fails on zero annotations and on more than one, so the label becomes exactly
            // one Annotation tool.
            var annotation = _chart.Chart.Tools.OfType<Annotation>().Single();
            Assert.AreEqual("peak", annotation.Text);
            Assert.IsTrue(annotation.Active);
        }

        [Test]
        public void Job3_TimeLabelsUseTheStyleFormatsAndShowTheDateOncePerDay()
        {
            var axis = _chart.TimeSeriesChartStyle.TimeSeriesXAxis;
            // The regex below expects AM and PM, so this test relies on a current culture that has
            // those designators.
            axis.LabelFormatTime = "h:mm tt";
            axis.LabelFormatDate = "yyyy-MM-dd";
            _chart.UpdateChartStyle(_chart.TimeSeriesChartStyle);
            var data = TestHost.Series("a", "m", Enumerable.Range(0, 48).Select(i => (double)i).ToArray());
            // Shifting every x by one twenty-fourth of a day starts the data at 01:00. The 48
            // hourly points then run from 01:00 on the first day to 00:00 on the third, so exactly
            // three dates are expected.
            data.XValues = data.XValues.Select(x => x + 1 / 24.0).ToArray(); // from 01:00, off a tick
            _chart.PlotTimeSeries(data, new TimeSeriesStyle { Name = "a" });
            var labels = new List<string>();
            // The handler is added before painting so that it records every bottom-axis label as
            // it is drawn.
            _chart.Chart.Axes.Bottom.GetAxisDrawLabel += (s, e) => labels.Add(e.Text);
            Paint();

            var all = string.Join(" | ", labels);
            Assert.Greater(labels.Count, 3, all);
            // Every label is a time, optionally followed by a newline and a date, and nothing
            // else.
            Assert.IsTrue(labels.All(l => Regex.IsMatch(l, @"^\d{1,2}:\d\d [AP]M(\n\d{4}-\d\d-\d\d)?$")), all);
            var dates = labels.Where(l => l.Contains("\n")).Select(l => l.Split('\n')[1]).ToList();
            CollectionAssert.AreEqual(new[] { "2024-03-01", "2024-03-02", "2024-03-03" }, dates, all);
        }

        /// <summary>
        /// Changing or removing the label object after it has been added must reach the chart
        /// without the style being reassigned.
        /// </summary>
        [Test]
        public void Job4_LabelDrawnAtDateAndValue_HiddenOutsideAxis_RemovedWithLabel()
        {
            _chart.PlotTimeSeries(TestHost.Series("a", "m", 0, 4, 8, 10), new TimeSeriesStyle { Name = "a" });
            var label = new TimeSeriesLabel { LabelText = "gauge", PositionXDateTime = Start.AddHours(2), PositionY = 5 };
            _chart.TimeSeriesChartStyle.TimeSeriesLabelCollection.Add(label);
            Paint();

            var tee = _chart.Chart;
            var annotation = tee.Tools.OfType<Annotation>().Single();
            Assert.IsTrue(annotation.Active);
            Assert.AreEqual("gauge", annotation.Text);
            // The annotation's top-left corner sits exactly on the pixel of the label's date and
            // value.
            Assert.AreEqual(tee.Axes.Bottom.CalcXPosValue(Start.AddHours(2).ToOADate()), annotation.Left);
            Assert.AreEqual(tee.Axes.Left.CalcYPosValue(5), annotation.Top);

            // Five days after Start lies outside the bottom axis range set by the data, so the
            // annotation must be deactivated rather than drawn off the plot.
            label.PositionXDateTime = Start.AddDays(5);
            Paint();
            Assert.IsFalse(annotation.Active);

            _chart.TimeSeriesChartStyle.TimeSeriesLabelCollection.Remove(label);
            Paint();
            Assert.IsEmpty(tee.Tools.OfType<Annotation>());
        }

        /// <summary>
        /// A one-hour window is centred on a date two days later, outside the data, to show that
        /// CenterAt keeps the window width and does not clamp to the series.
        /// </summary>
        [Test]
        public void Job5_CenterAtCentresTheTimeAxisAndShowsTheMarker_NaNHidesIt()
        {
            _chart.PlotTimeSeries(TestHost.Series("a", "m", 1, 2, 3, 4, 5), new TimeSeriesStyle { Name = "a" });
            var bottom = _chart.Chart.Axes.Bottom;
            bottom.SetMinMax(Start.AddHours(1).ToOADate(), Start.AddHours(2).ToOADate());
            var width = bottom.Maximum - bottom.Minimum;
            var x = Start.AddDays(2).ToOADate();

            _chart.CenterAt(x);
            // Single requires the marker to be the chart's only custom axis.
            var marker = _chart.Chart.Axes.Custom.Single();
            // The tolerance is in days, allowing for rounding when OADate values are added and
            // halved.
            Assert.AreEqual(x, (bottom.Minimum + bottom.Maximum) / 2, 1e-9);
            Assert.AreEqual(width, bottom.Maximum - bottom.Minimum, 1e-9);
            Assert.IsTrue(marker.Visible);

            // NaN hides the marker and leaves the visible range where the previous call put it.
            _chart.CenterAt(double.NaN);
            Assert.IsFalse(marker.Visible);
            Assert.AreEqual(x, (bottom.Minimum + bottom.Maximum) / 2, 1e-9);
        }

        [Test]
        public void Job6_RightClickOnHeaderSeriesAndLeftAxisSetsTheCategory()
        {
            var presenter = TestHost.Presenter(_chart);
            var low = TestHost.Series("low", "m", 1, 1, 1);
            var high = TestHost.Series("high", "m", 9, 9, 9);
            _chart.PlotTimeSeries(low, new TimeSeriesStyle { Name = "low" });
            _chart.PlotTimeSeries(high, new TimeSeriesStyle { Name = "high" });
            Paint();
            var tee = _chart.Chart;
            var style = _chart.TimeSeriesChartStyle;

            // Probes y from 0 to 59 at the chart's horizontal centre and takes the first row that
            // the header reports as clicked; First throws if the header lies lower than that.
            var headerY = Enumerable.Range(0, 60).First(y => tee.Header.Clicked(tee.Width / 2, y));
            RightClick(tee, tee.Width / 2, headerY);
            Assert.AreEqual(PropertyCategory.Title, style.PropertyCategory);

            // Halfway between the second and third hourly points, at value 9, the click lands on
            // the constant "high" line and not on "low", which sits at 1.
            RightClick(tee, tee.Axes.Bottom.CalcXPosValue(Start.AddHours(1.5).ToOADate()), tee.Axes.Left.CalcYPosValue(9));
            Assert.AreEqual(PropertyCategory.Series, style.PropertyCategory);
            Assert.AreEqual("high", presenter.TimeSeriesStyleCurrent.Name);

            // Axes.Left.Position is the pixel x of the left axis line, so this click hits the axis
            // itself.
            RightClick(tee, tee.Axes.Left.Position, tee.Axes.Left.CalcYPosValue(5));
            Assert.AreEqual(PropertyCategory.YAxisLeft, style.PropertyCategory);
        }

        [Test]
        public void Job10_WrittenStyleReadsBackEqual_OnlyPfsIsRead()
        {
            var style = new TimeSeriesChartStyle { TitleText = "Saved", SubTitleText = "sub" };
            style.TimeSeriesStyleCollection.Add(new TimeSeriesStyle { Name = "a", LineColor = Color.Green, LineWidth = 4, LineStyle = DashStyle.Dash, YAxis = 1 });
            style.TimeSeriesXAxis.LabelFormatDate = "yyyy-MM-dd";
            style.TimeSeriesXAxis.TickmarksMajorSpanUnit = TimeUnitEnum.Hour;
            style.TimeSeriesXAxis.IntervalFrom = Start;
            style.YAxisList[0].IntervalTo = 12.5;
            style.YAxisList[1].TitleText = "Y2 title";
            style.GridStyle.LineWidth = 3;
            style.TimeSeriesLabelCollection.Add(new TimeSeriesLabel { LabelText = "L", PositionXDateTime = Start.AddHours(3), PositionY = 2.5, FrameColor = Color.Pink });
            style.Legend.Alignment = LegendAlignments.Bottom;
            style.Panel.MarginLeft = 7;
            // A GUID file name keeps parallel or repeated runs from sharing a file, and the
            // finally block removes it.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pfs");
            try
            {
                style.Write(file);
                var read = TimeSeriesChartStyle.Read(file);

                Assert.AreEqual("Saved", read.TitleText);
                Assert.AreEqual("sub", read.SubTitleText);
                var series = read.TimeSeriesStyleCollection.Single();
                Assert.AreEqual("a", series.Name);
                Assert.AreEqual(Color.Green.ToArgb(), series.LineColor.ToArgb());
                Assert.AreEqual(4, series.LineWidth);
                Assert.AreEqual(DashStyle.Dash, series.LineStyle);
                Assert.AreEqual(1, series.YAxis);
                Assert.AreEqual("yyyy-MM-dd", read.TimeSeriesXAxis.LabelFormatDate);
                Assert.AreEqual(TimeUnitEnum.Hour, read.TimeSeriesXAxis.TickmarksMajorSpanUnit);
                Assert.AreEqual(Start, read.TimeSeriesXAxis.IntervalFrom);
                Assert.AreEqual(12.5, read.YAxisList[0].IntervalTo);
                Assert.AreEqual("Y2 title", read.YAxisList[1].TitleText);
                Assert.AreEqual(3, read.GridStyle.LineWidth);
                var label = read.TimeSeriesLabelCollection.Single();
                Assert.AreEqual("L", label.LabelText);
                Assert.AreEqual(Start.AddHours(3), label.PositionXDateTime);
                Assert.AreEqual(2.5, label.PositionY);
                Assert.AreEqual(Color.Pink.ToArgb(), label.FrameColor.ToArgb());
                Assert.AreEqual(LegendAlignments.Bottom, read.Legend.Alignment);
                Assert.AreEqual(7, read.Panel.MarginLeft);

                // The copy has the same content with only a different extension, so a null result
                // shows that Read rejects files by their extension.
                var other = Path.ChangeExtension(file, ".txt");
                File.Copy(file, other);
                try { Assert.IsNull(TimeSeriesChartStyle.Read(other)); }
                finally { File.Delete(other); }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void Job11_ZoomingOneNeighbourViewMovesTheOther()
        {
            // Both views sit on the test's form, and the test relies on them being found as each
            // other's neighbours once both have synchronising enabled.
            var left = new TimeSeriesChartView { Dock = DockStyle.Left, Width = 390 };
            var right = new TimeSeriesChartView { Dock = DockStyle.Fill };
            _form.Controls.Add(right);
            _form.Controls.Add(left);
            left.ChartTimeSeries.DoesSynchronizeNeighbor = true;
            right.ChartTimeSeries.DoesSynchronizeNeighbor = true;
            left.ChartTimeSeries.PlotTimeSeries(TestHost.Series("a", "m", 1, 2, 3, 4), new TimeSeriesStyle { Name = "a" });
            right.ChartTimeSeries.PlotTimeSeries(TestHost.Series("b", "m", 4, 3, 2, 1), new TimeSeriesStyle { Name = "b" });
            TestHost.Pump();

            double from = Start.AddHours(1).ToOADate(), to = Start.AddHours(2).ToOADate();
            left.ChartTimeSeries.Chart.Axes.Bottom.SetMinMax(from, to);
            // The zoom is set directly on the left chart's axis, and UpdateChartExtent is expected
            // to pass that range on to the right view.
            left.ChartTimeSeries.UpdateChartExtent();

            var bottom = right.ChartTimeSeries.Chart.Axes.Bottom;
            Assert.AreEqual(from, bottom.Minimum, 1e-9);
            Assert.AreEqual(to, bottom.Maximum, 1e-9);
        }

        [Test]
        public void Job13_AppearanceGivesATimeSeriesStyleWithItsLook()
        {
            // Several names differ between the two types: Title becomes TitleText, Width becomes
            // LineWidth, DashStyle becomes LineStyle, ShowMarker becomes PointerVisible, and
            // MarkerSize and MarkerColor become PointerSize and PointerColor.
            var appearance = new StyleAppearance
            {
                Name = "a", Title = "Level", LineColor = Color.Orange, Width = 3, DashStyle = DashStyle.Dot,
                ShowMarker = true, MarkerSize = 6, MarkerColor = Color.Navy
            };

            TimeSeriesStyle style = appearance.AsTimeSeriesStyle();

            Assert.AreEqual("a", style.Name);
            Assert.AreEqual("Level", style.TitleText);
            Assert.AreEqual(Color.Orange.ToArgb(), style.LineColor.ToArgb());
            Assert.AreEqual(3, style.LineWidth);
            Assert.AreEqual(DashStyle.Dot, style.LineStyle);
            Assert.IsTrue(style.PointerVisible);
            Assert.AreEqual(6, style.PointerSize);
            Assert.AreEqual(Color.Navy.ToArgb(), style.PointerColor.ToArgb());
        }
    }
}
