/*
 * Checks the rules of ChartTimeSeries and its style types by calling members directly and
 * comparing the results with fixed expectations. Private members are reached through CallPrivate,
 * which picks an overload from the runtime types of the arguments given. Label formatting runs
 * under a thread culture that FormatLabel swaps in and always restores, so later tests see the
 * culture they started with. The other tests plot small series made by TestHost and then inspect
 * the style collection, the axis titles, the series order, or a style read back from a written
 * file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using NUnit.Framework;
using Steema.TeeChart;

namespace LANNOLOR.Chart.TimeSeries.Tests
{
    /// <summary>
    /// The rules the chart jobs rest on: time labels, unit titles, series order, style files and
    /// data equality.
    /// </summary>
    public class ChartRuleTests
    {
        /// <summary>
        /// Pass null as target for a static member. The overload is looked up from a.GetType() of
        /// each argument, so a null argument throws inside the lambda. A name that matches no
        /// method leaves method null, and the Invoke call then throws.
        /// </summary>
        private static object CallPrivate(object target, string name, params object[] args)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            var method = typeof(ChartTimeSeries).GetMethod(name, flags, null, args.Select(a => a.GetType()).ToArray(), null);
            return method.Invoke(target, args);
        }

        /// <summary>
        /// Each case gives a culture, the label the axis produced and the expected label. The time
        /// part is rewritten in HH:mm:ss and a date part in yyyy/MM/dd. A label whose lines are no
        /// time and date, such as noon and day, comes back unchanged. The empty culture name is the
        /// invariant culture.
        /// </summary>
        [TestCase("de-DE", "13:05\n2024.03.01", "13:05:00\n2024/03/01")] // a slash in the format stays a slash
        [TestCase("", "13:05\n2024/03/02", "13:05:00\n2024/03/02")]
        [TestCase("", "13:05", "13:05:00")]
        [TestCase("", "noon\nday", "noon\nday")]
        public void ForceFormatDateTime_WritesTimeAndDateInTheStyleFormats(string culture, string label, string expected)
        {
            Assert.AreEqual(expected, FormatLabel(culture, "yyyy/MM/dd", label));
        }

        [Test]
        public void ForceFormatDateTime_KeepsDayAndMonthOfADateInTheStyleFormat()
        {
            // The axis writes its labels in the style's format, here day first; reading them back
            // with a month-first culture swaps day and month.
            Assert.AreEqual("00:00:00\n02.03.2024", FormatLabel("", "dd.MM.yyyy", "00:00\n02.03.2024"));
        }

        /// <summary>
        /// The culture is set before the chart is built, so construction and label parsing both run
        /// under it. The finally block restores the old culture even when the reflection call
        /// throws.
        /// </summary>
        private static object FormatLabel(string culture, string dateFormat, string label)
        {
            var old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                var chart = new ChartTimeSeries();
                // The time format is fixed at HH:mm:ss, so every expected label shows the seconds
                // :00 added to 13:05.
                chart.TimeSeriesChartStyle.TimeSeriesXAxis.LabelFormatTime = "HH:mm:ss";
                chart.TimeSeriesChartStyle.TimeSeriesXAxis.LabelFormatDate = dateFormat;
                return CallPrivate(chart, "ForceFormatDateTime", label);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        /// <summary>
        /// Rounding is half up at every unit. 14:29:30.500 rounded to seconds gives 14:29:31, while
        /// .499 stays at 14:29:29. 14:29:30 goes to 14:30 by minute and to 14:00 by hour. 23:30 by
        /// hour crosses into the next day. Noon by day gives the next midnight, and one second
        /// before noon stays on the same day.
        /// </summary>
        [TestCase("2024-03-01 14:29:30.500", TimeUnitEnum.Secound, "2024-03-01 14:29:31")]
        [TestCase("2024-03-01 14:29:29.499", TimeUnitEnum.Secound, "2024-03-01 14:29:29")]
        [TestCase("2024-03-01 14:29:30", TimeUnitEnum.Minute, "2024-03-01 14:30:00")]
        [TestCase("2024-03-01 14:29:30", TimeUnitEnum.Hour, "2024-03-01 14:00:00")]
        [TestCase("2024-03-01 23:30:00", TimeUnitEnum.Hour, "2024-03-02 00:00:00")]
        [TestCase("2024-03-01 12:00:00", TimeUnitEnum.Day, "2024-03-02 00:00:00")]
        [TestCase("2024-03-01 11:59:59", TimeUnitEnum.Day, "2024-03-01 00:00:00")]
        public void Round_ToAUnitRoundsHalfUp(string value, TimeUnitEnum unit, string expected)
        {
            // Both strings are parsed with the invariant culture, so the expectations do not
            // depend on the machine's date order. The private overload is chosen by its DateTime
            // and TimeUnitEnum argument types.
            Assert.AreEqual(DateTime.Parse(expected, CultureInfo.InvariantCulture),
                CallPrivate(null, "Round", DateTime.Parse(value, CultureInfo.InvariantCulture), unit));
        }

        [Test]
        public void Round_ToASpan()
        {
            // 12:07 lies seven minutes into a ten-minute step and rounds to 12:10. The exact
            // midpoint 12:05 yields 12:00. A zero span returns the value unchanged, and the Kind
            // of the input survives rounding.
            var tenMinutes = TimeSpan.FromMinutes(10);
            Assert.AreEqual(new DateTime(2024, 3, 1, 12, 10, 0), ChartTimeSeries.Round(new DateTime(2024, 3, 1, 12, 7, 0), tenMinutes));
            Assert.AreEqual(new DateTime(2024, 3, 1, 12, 0, 0), ChartTimeSeries.Round(new DateTime(2024, 3, 1, 12, 5, 0), tenMinutes));
            Assert.AreEqual(new DateTime(2024, 3, 1, 12, 3, 0), ChartTimeSeries.Round(new DateTime(2024, 3, 1, 12, 3, 0), TimeSpan.Zero));
            Assert.AreEqual(DateTimeKind.Utc, ChartTimeSeries.Round(new DateTime(2024, 3, 1, 12, 7, 0, DateTimeKind.Utc), tenMinutes).Kind);
        }

        [Test]
        public void UpdateYAxesUnits_ListsDistinctUnitsAndKeepsAUserTitle()
        {
            var chart = new ChartTimeSeries();
            var style = chart.TimeSeriesChartStyle;
            // The second axis is marked user-defined before anything is plotted, so series d with
            // m3/s must not overwrite its Discharge title.
            style.YAxisList[1].TitleUserDefined = true;
            style.YAxisList[1].TitleText = "Discharge";
            chart.PlotTimeSeries(TestHost.Series("a", "m", 1), new TimeSeriesStyle { Name = "a" });
            chart.PlotTimeSeries(TestHost.Series("b", "mm", 1), new TimeSeriesStyle { Name = "b" });
            chart.PlotTimeSeries(TestHost.Series("c", "m", 1), new TimeSeriesStyle { Name = "c" });
            chart.PlotTimeSeries(TestHost.Series("d", "m3/s", 1), new TimeSeriesStyle { Name = "d", YAxis = YAxisID._2 });

            // The first axis holds series with m, mm and m. Each unit is listed once in first-seen
            // order, in brackets joined by " - ".
            Assert.AreEqual("[m] - [mm]", style.YAxisList[0].TitleText);
            Assert.AreEqual("Discharge", style.YAxisList[1].TitleText);
        }

        [Test]
        public void RemoveAndReplot_KeepOneStylePerShownSeries()
        {
            var chart = new ChartTimeSeries();
            var style = chart.TimeSeriesChartStyle;
            chart.PlotTimeSeries(TestHost.Series("a", "m", 1), new TimeSeriesStyle { Name = "a" });
            chart.PlotTimeSeries(TestHost.Series("b", "mm", 1), new TimeSeriesStyle { Name = "b" });
            // Plotting a again with other values replaces its style rather than adding one, so two
            // styles remain, one for a and one for b.
            chart.PlotTimeSeries(TestHost.Series("a", "m", 2), new TimeSeriesStyle { Name = "a" });
            Assert.AreEqual(2, style.TimeSeriesStyleCollection.Count);

            // Removal is asked with a fresh TimeSeriesData of the same name and unit and no
            // values. Once b is gone, only a's style is left and the axis title drops [mm].
            chart.RemoveTimeSeries(TestHost.Series("b", "mm"));
            Assert.AreEqual("a", style.TimeSeriesStyleCollection.Single().Name);
            Assert.AreEqual("[m]", style.YAxisList[0].TitleText);
        }

        [Test]
        public void StyleEditReachesTheLineOfItsNameOnly()
        {
            var chart = new ChartTimeSeries();
            var presenter = TestHost.Presenter(chart);
            // level is a prefix of level2, so a name match by prefix would also widen the line of
            // level2. The asserts require an exact name match.
            var longer = TestHost.Series("level2", "m", 1);
            var shorter = TestHost.Series("level", "m", 1);
            chart.PlotTimeSeries(longer, new TimeSeriesStyle { Name = "level2", LineWidth = 1 });
            var style = new TimeSeriesStyle { Name = "level", LineWidth = 1 };
            chart.PlotTimeSeries(shorter, style);

            // Making the style current before changing its width is what routes the edit to the
            // chart.
            presenter.TimeSeriesStyleCurrent = style;
            style.LineWidth = 5;

            Assert.AreEqual(5, chart.GetTimeSeriesStyle(shorter).LineWidth);
            Assert.AreEqual(1, chart.GetTimeSeriesStyle(longer).LineWidth);
        }

        /// <summary>
        /// Moving up swaps a line with the one before it, and moving down swaps it with the one
        /// after. A move past either end changes nothing, and a single series never moves. A line
        /// that was never plotted (index -1) leaves the order as abc.
        /// </summary>
        [TestCase(3, 0, true, "abc")]
        [TestCase(3, 0, false, "bac")]
        [TestCase(3, 1, true, "bac")]
        [TestCase(3, 1, false, "acb")]
        [TestCase(3, 2, true, "acb")]
        [TestCase(3, 2, false, "abc")]
        [TestCase(1, 0, true, "a")]
        [TestCase(1, 0, false, "a")]
        [TestCase(3, -1, true, "abc")]
        public void OrderTimeSeriesLine_SwapsWithTheNeighbourOnly(int count, int index, bool moveUp, string expected)
        {
            var chart = new ChartTimeSeries();
            foreach (var name in "abc".Take(count).Select(c => c.ToString()))
                chart.PlotTimeSeries(TestHost.Series(name, "m", 1, 2), new TimeSeriesStyle { Name = name });
            // For a negative index a fresh TimeSeriesLine is built on the underlying chart without
            // going through PlotTimeSeries.
            var line = index < 0 ? new TimeSeriesLine(chart.Chart.Chart) : (TimeSeriesLine)chart.Chart.Series[index];

            chart.OrderTimeSeriesLine(line, moveUp);

            // The order is read from the names of the chart's TimeSeriesLine series only.
            Assert.AreEqual(expected, string.Concat(chart.Chart.Series.OfType<TimeSeriesLine>().Select(s => s.Name)));
        }

        [Test]
        public void Read_LabelsOnlyFileAddsLabelsAndLeavesMissingSectionsUnchanged()
        {
            // Only the label collection is written to the file. Every other section of target is
            // first set to a non-default value, so the asserts show that Read takes the labels
            // from the file and leaves a section unchanged when the dictionary lacks it.
            var saved = new TimeSeriesChartStyle();
            saved.TimeSeriesLabelCollection.Add(new TimeSeriesLabel { LabelText = "from file", PositionY = 3 });
            // A unique temp file name keeps runs apart. The finally block deletes the file even
            // when writing or reading fails.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pfs");
            var target = new TimeSeriesChartStyle { TitleText = "Mine" };
            target.TimeSeriesXAxis.LabelFormatTime = "H:mm";
            target.YAxisList[0].IntervalTo = 9;
            target.GridStyle.LineWidth = 4;
            target.Legend.Alignment = LegendAlignments.Top;
            target.Panel.MarginTop = 11;
            try
            {
                saved.TimeSeriesLabelCollection.Write(file);
                target.Read(PropertyIoHelper.ReadTimeSeriesChartStyleDictionary(file));
            }
            finally
            {
                File.Delete(file);
            }

            Assert.AreEqual("from file", target.TimeSeriesLabelCollection.Single().LabelText);
            Assert.AreEqual(3, target.TimeSeriesLabelCollection.Single().PositionY);
            Assert.AreEqual("Mine", target.TitleText);
            Assert.AreEqual("H:mm", target.TimeSeriesXAxis.LabelFormatTime);
            Assert.AreEqual(9, target.YAxisList[0].IntervalTo);
            Assert.AreEqual(4, target.GridStyle.LineWidth);
            Assert.AreEqual(LegendAlignments.Top, target.Legend.Alignment);
            Assert.AreEqual(11, target.Panel.MarginTop);
            Assert.IsEmpty(target.TimeSeriesStyleCollection);
        }

        [TestCase("a", "m", "f", "g", true)]
        [TestCase("b", "m", "f", "g", false)]
        [TestCase("a", "mm", "f", "g", false)]
        [TestCase("a", "m", "other", "g", false)]
        [TestCase("a", "m", "f", "other", false)]
        public void TimeSeriesData_EqualOnNameUnitFileAndGroup(string name, string unit, string file, string group, bool equal)
        {
            // Each case changes one of Name, Unit, FilePath or Group and expects inequality. Only
            // the case with all four the same is equal. A SeriesData with the same name and unit
            // is never equal to the TimeSeriesData.
            var data = new TimeSeriesData { Name = "a", Unit = "m", FilePath = "f", Group = "g" };
            var other = new TimeSeriesData { Name = name, Unit = unit, FilePath = file, Group = group };

            Assert.AreEqual(equal, data.Equals(other));
            Assert.IsFalse(data.Equals(new SeriesData { Name = "a", Unit = "m" }));
        }
    }
}
