/*
 * Converts a TimeSeriesChartStyle to and from a two-level dictionary of named sections, and stores
 * that dictionary through CommonLayoutManager. AsPropertyDictionary builds eight sections:
 * General, StyleAppearances, XAxis, YAxes, Grid, Labels, Legend and Panel. The three collections
 * are flattened by the Serialize methods into a Count entry plus numbered sub-dictionaries
 * starting at 1. Write stores each section as a property of the "ChartStyle" item in the "Chart"
 * section of the file. Reading reverses this: ReadTimeSeriesChartStyleDictionary rebuilds the
 * section map, and Read hands each section to a Read* method that fills the style. Key names on
 * both sides must stay identical, because the readers index by literal string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using LANNOLOR.LayoutIO;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// Holds no state, so each Write and Read call creates its own CommonLayoutManager and nothing
    /// is shared between calls.
    /// </summary>
    public static class PropertyIoHelper
    {
        #region Write

        /// <summary>
        /// Values go into the dictionaries as the objects themselves: Font, Color, DateTime and
        /// enum values are not converted to text here. Every key used below is a key the matching
        /// Read* method looks up, so renaming one side alone breaks reading.
        /// </summary>
        public static Dictionary<string, object> AsPropertyDictionary(this TimeSeriesChartStyle timeSeriesChartStyle)
        {
            // Keys match those read back by ReadGeneral.
            var general = new Dictionary<string, object>
            {
                { "TitleVisible", timeSeriesChartStyle.TitleVisible },
                { "TitleText", timeSeriesChartStyle.TitleText },
                { "TitleFont", timeSeriesChartStyle.TitleFont },
                { "SubTitleVisible", timeSeriesChartStyle.SubTitleVisible },
                { "SubTitleText", timeSeriesChartStyle.SubTitleText },
                { "SubTitleFont", timeSeriesChartStyle.SubTitleFont }
            };

            // The X axis is read once into a local; its values go under the same key names that
            // ReadXAxis indexes.
            var xAxis = timeSeriesChartStyle.TimeSeriesXAxis;
            var xAxisProperties = new Dictionary<string, object>
            {
                { "IntervalFrom", xAxis.IntervalFrom },
                { "IntervalTo", xAxis.IntervalTo },
                { "TickmarksUserDefined", xAxis.TickmarksUserDefined },
                { "TickmarksMajorSpan", xAxis.TickmarksMajorSpan },
                { "TickmarksMajorSpanUnit", xAxis.TickmarksMajorSpanUnit },
                { "TickmarksMinorCount", xAxis.TickmarksMinorCount },
                { "LabelFont", xAxis.LabelFont },
                { "LabelFormatDate", xAxis.LabelFormatDate },
                { "LabelFormatTime", xAxis.LabelFormatTime },
                { "LabelOrientation", xAxis.LabelOrientation },
                { "LabelSize", xAxis.LabelSize },
                { "TitleVisible", xAxis.TitleVisible },
                { "TitleText", xAxis.TitleText },
                { "TitleFont", xAxis.TitleFont }
            };

            // Grid, Legend and Panel are flat key/value maps with no Count entry, unlike the
            // collection sections.
            var grid = new Dictionary<string, object>
            {
                { "Visible", timeSeriesChartStyle.GridStyle.Visible },
                { "VerticalLinesVisible", timeSeriesChartStyle.GridStyle.VerticalLinesVisible },
                { "LineStyle", timeSeriesChartStyle.GridStyle.LineStyle },
                { "LineWidth", timeSeriesChartStyle.GridStyle.LineWidth },
                { "LineColor", timeSeriesChartStyle.GridStyle.LineColor }
            };

            var legend = new Dictionary<string, object>
            {
                { "Visible", timeSeriesChartStyle.Legend.Visible },
                { "Alignment", timeSeriesChartStyle.Legend.Alignment },
                { "ColorizedText", timeSeriesChartStyle.Legend.ColorizedText },
                { "MarginHorizontal", timeSeriesChartStyle.Legend.MarginHorizontal },
                { "MarginVertical", timeSeriesChartStyle.Legend.MarginVertical }
            };

            var panel = new Dictionary<string, object>
            {
                { "MarginBottom", timeSeriesChartStyle.Panel.MarginBottom },
                { "MarginTop", timeSeriesChartStyle.Panel.MarginTop },
                { "MarginLeft", timeSeriesChartStyle.Panel.MarginLeft },
                { "MarginRight", timeSeriesChartStyle.Panel.MarginRight }
            };

            // The top-level keys are the eight section names that Read(chartStyle, ...) indexes.
            // Collections are produced by the Serialize helpers, so each of those sections carries
            // its own Count.
            return new Dictionary<string, object>
            {
                { "General", general },
                { "StyleAppearances", SerializeStyleAppearance(timeSeriesChartStyle.TimeSeriesStyleCollection) },
                { "XAxis", xAxisProperties },
                { "YAxes", SerializeYAxesAppearance(timeSeriesChartStyle.YAxisList) },
                { "Grid", grid },
                { "Labels", SerializeLabels(timeSeriesChartStyle.TimeSeriesLabelCollection) },
                { "Legend", legend },
                { "Panel", panel }
            };
        }

        /// <summary>
        /// Each top-level section becomes one property value of item "ChartStyle". The file section
        /// name "Chart" must match the name that ReadTimeSeriesChartStyleDictionary passes to
        /// ReadFromPfs.
        /// </summary>
        public static void Write(this TimeSeriesChartStyle timeSeriesChartStyle, string fileName)
        {
            var layoutManager = new CommonLayoutManager();
            Dictionary<string, object> properties = timeSeriesChartStyle.AsPropertyDictionary();
            // Adds the eight sections one by one, keyed by section name; the order follows the
            // dictionary's enumeration.
            foreach (string key in properties.Keys)
                layoutManager.AddItemPropertyValuePair("ChartStyle", key, properties[key]);
            layoutManager.WriteToPfs(fileName, "Chart");
        }

        /// <summary>
        /// Writes only the Labels section, under the same item and section names as the full style.
        /// A file written this way has no General, XAxis or other sections.
        /// </summary>
        public static void Write(this ObservableCollection<TimeSeriesLabel> labelCollection, string fileName)
        {
            var layoutManager = new CommonLayoutManager();
            // Uses the same SerializeLabels output as the full write, so the Labels layout is
            // identical in both kinds of file.
            layoutManager.AddItemPropertyValuePair("ChartStyle", "Labels", SerializeLabels(labelCollection));
            layoutManager.WriteToPfs(fileName, "Chart");
        }

        #endregion Write

        #region Read

        /// <summary>
        /// Always returns all eight keys. The 'as' casts turn any section whose stored value is not
        /// a Dictionary&lt;string, object&gt; into null, and Read then skips that section instead
        /// of failing.
        /// </summary>
        public static Dictionary<string, object> ReadTimeSeriesChartStyleDictionary(string fileName)
        {
            var layoutManager = new CommonLayoutManager();
            // Must be called before the indexer lookups below, which read from what the manager
            // loaded.
            layoutManager.ReadFromPfs(fileName, "Chart");
            return new Dictionary<string, object>
            {
                { "General", layoutManager["ChartStyle", "General"] as Dictionary<string, object> },
                { "StyleAppearances", layoutManager["ChartStyle", "StyleAppearances"] as Dictionary<string, object> },
                { "XAxis", layoutManager["ChartStyle", "XAxis"] as Dictionary<string, object> },
                { "YAxes", layoutManager["ChartStyle", "YAxes"] as Dictionary<string, object> },
                { "Labels", layoutManager["ChartStyle", "Labels"] as Dictionary<string, object> },
                { "Grid", layoutManager["ChartStyle", "Grid"] as Dictionary<string, object> },
                { "Legend", layoutManager["ChartStyle", "Legend"] as Dictionary<string, object> },
                { "Panel", layoutManager["ChartStyle", "Panel"] as Dictionary<string, object> }
            };
        }

        /// <summary>
        /// Returns a map with the single key Labels. Read(chartStyle, ...) indexes all eight
        /// section keys, so it throws KeyNotFoundException if given this map.
        /// </summary>
        public static Dictionary<string, object> ReadTimeSeriesLabelDictionary(string fileName)
        {
            var layoutManager = new CommonLayoutManager();
            layoutManager.ReadFromPfs(fileName, "Chart");
            return new Dictionary<string, object>
            {
                { "Labels", layoutManager["ChartStyle", "Labels"] as Dictionary<string, object> }
            };
        }

        /// <summary>
        /// Fills a newly constructed TimeSeriesChartStyle. Y axes are only updated where that new
        /// style's YAxisList already has an axis with a matching name, because ReadYAxes never adds
        /// axes.
        /// </summary>
        public static TimeSeriesChartStyle Read(Dictionary<string, object> dicProperties)
        {
            var chartStyle = new TimeSeriesChartStyle();
            Read(chartStyle, dicProperties);
            return chartStyle;
        }

        /// <summary>
        /// Goes from file to style in one call: it reads the section map, then builds and fills a
        /// new style.
        /// </summary>
        public static TimeSeriesChartStyle Read(string fileName)
        {
            return Read(ReadTimeSeriesChartStyleDictionary(fileName));
        }

        /// <summary>
        /// dicProperties must contain all eight keys. A missing key throws KeyNotFoundException,
        /// while a null or non-dictionary value only skips that section. Each Read* call writes to
        /// a different part of chartStyle.
        /// </summary>
        public static void Read(this TimeSeriesChartStyle chartStyle, Dictionary<string, object> dicProperties)
        {
            ReadGeneral(chartStyle, dicProperties["General"] as Dictionary<string, object>);
            ReadStyleAppearances(chartStyle, dicProperties["StyleAppearances"] as Dictionary<string, object>);
            ReadXAxis(chartStyle, dicProperties["XAxis"] as Dictionary<string, object>);
            ReadYAxes(chartStyle, dicProperties["YAxes"] as Dictionary<string, object>);
            ReadGrid(chartStyle, dicProperties["Grid"] as Dictionary<string, object>);
            ReadLabels(chartStyle, dicProperties["Labels"] as Dictionary<string, object>);
            ReadLegend(chartStyle, dicProperties["Legend"] as Dictionary<string, object>);
            ReadPanel(chartStyle, dicProperties["Panel"] as Dictionary<string, object>);
        }

        /// <summary>
        /// Text and flags go through Convert, which is more forgiving than a cast. A null title
        /// becomes an empty string, a null flag becomes false, and a string such as "True" is
        /// accepted. Fonts are cast, so null passes through but a non-Font value throws
        /// InvalidCastException.
        /// </summary>
        private static void ReadGeneral(TimeSeriesChartStyle chartStyle, Dictionary<string, object> general)
        {
            if (general == null)
                return;
            chartStyle.TitleVisible = Convert.ToBoolean(general["TitleVisible"]);
            chartStyle.TitleText = Convert.ToString(general["TitleText"]);
            chartStyle.TitleFont = (Font)general["TitleFont"];
            chartStyle.SubTitleVisible = Convert.ToBoolean(general["SubTitleVisible"]);
            chartStyle.SubTitleText = Convert.ToString(general["SubTitleText"]);
            chartStyle.SubTitleFont = (Font)general["SubTitleFont"];
        }

        private static void ReadStyleAppearances(TimeSeriesChartStyle chartStyle, Dictionary<string, object> styleAppearances)
        {
            if (styleAppearances == null)
                return;
            // Count must unbox as int. Entries are numbered from 1 to Count: for example, Count 2
            // reads StyleAppearance_1 and StyleAppearance_2. A missing numbered key throws
            // KeyNotFoundException, while an entry that is present but not a dictionary is
            // skipped.
            int count = (int)styleAppearances["Count"];
            for (int index = 1; index <= count; index++)
            {
                var appearance = styleAppearances[string.Format("StyleAppearance_{0}", index)] as Dictionary<string, object>;
                if (appearance == null)
                    continue;

                // Each enum is restored by unboxing to int and then casting, so the stored value
                // must unbox as int. Bool and int fields must be stored with exactly those types.
                // The string fields use ToString(), which throws NullReferenceException on a null
                // value.
                var style = new TimeSeriesStyle
                {
                    Name = appearance["Name"].ToString(),
                    TitleText = appearance["TitleText"].ToString(),
                    TitleVisible = (bool)appearance["TitleVisible"],
                    YAxis = (int)appearance["YAxis"],
                    LineVisible = (bool)appearance["LineVisible"],
                    LineColor = (Color)appearance["LineColor"],
                    LineWidth = (int)appearance["LineWidth"],
                    LineStyle = (DashStyle)(int)appearance["LineStyle"],
                    PointerVisible = (bool)appearance["PointerVisible"],
                    PointerColor = (Color)appearance["PointerColor"],
                    PointerSize = (int)appearance["PointerSize"],
                    PointerStyle = (PointerStyles)(int)appearance["PointerStyle"],
                    PointerOutlineColor = (Color)appearance["PointerOutlineColor"],
                    PointerOutlineSize = (int)appearance["PointerOutlineSize"],
                    PointerFillStyle = (PointerFillStyle)(int)appearance["PointerFillStyle"],
                    PolygonFill = (bool)appearance["PolygonFill"],
                    PolygonUseFillStyle = (bool)appearance["PolygonUseFillStyle"],
                    PolygonFillStyle = (HatchStyle)(int)appearance["PolygonFillStyle"],
                    PolygonFillTransparency = (int)appearance["PolygonFillTransparency"],
                    PolygonFillColor = (Color)appearance["PolygonFillColor"],
                    DrawingIndex = (int)appearance["DrawingIndex"],
                    FileName = appearance["FileName"].ToString(),
                    TsItem = appearance["TsItem"].ToString(),
                    MUID = appearance["MUID"].ToString()
                };
                // Appends without clearing the collection, so reading into a style that already
                // holds series adds to them.
                chartStyle.TimeSeriesStyleCollection.Add(style);
            }
        }

        private static void ReadXAxis(TimeSeriesChartStyle chartStyle, Dictionary<string, object> xAxisProperties)
        {
            if (xAxisProperties == null)
                return;
            // Updates the existing X axis object in place rather than replacing it, so objects
            // subscribed to its PropertyChanged stay attached.
            var xAxis = chartStyle.TimeSeriesXAxis;
            // DateTime, bool and int values are unboxed directly and must be stored with exactly
            // these types, or InvalidCastException is thrown.
            xAxis.IntervalFrom = (DateTime)xAxisProperties["IntervalFrom"];
            xAxis.IntervalTo = (DateTime)xAxisProperties["IntervalTo"];
            xAxis.TickmarksUserDefined = (bool)xAxisProperties["TickmarksUserDefined"];
            xAxis.TickmarksMajorSpan = (int)xAxisProperties["TickmarksMajorSpan"];
            // TimeUnitEnum and Orientation are restored from values that must unbox as int.
            xAxis.TickmarksMajorSpanUnit = (TimeUnitEnum)(int)xAxisProperties["TickmarksMajorSpanUnit"];
            xAxis.TickmarksMinorCount = (int)xAxisProperties["TickmarksMinorCount"];
            xAxis.LabelFont = (Font)xAxisProperties["LabelFont"];
            xAxis.LabelFormatDate = xAxisProperties["LabelFormatDate"].ToString();
            xAxis.LabelFormatTime = xAxisProperties["LabelFormatTime"].ToString();
            xAxis.LabelOrientation = (Orientation)(int)xAxisProperties["LabelOrientation"];
            xAxis.LabelSize = (int)xAxisProperties["LabelSize"];
            xAxis.TitleVisible = (bool)xAxisProperties["TitleVisible"];
            xAxis.TitleText = xAxisProperties["TitleText"].ToString();
            xAxis.TitleFont = (Font)xAxisProperties["TitleFont"];
        }

        private static void ReadYAxes(TimeSeriesChartStyle chartStyle, Dictionary<string, object> yAxes)
        {
            if (yAxes == null)
                return;
            // Same numbering scheme as the style appearances, with keys YAxis_1 up to
            // YAxis_{Count}.
            int count = (int)yAxes["Count"];
            for (int index = 1; index <= count; index++)
            {
                var axisProperties = yAxes[string.Format("YAxis_{0}", index)] as Dictionary<string, object>;
                if (axisProperties == null)
                    continue;

                var yAxisNew = new YAxis
                {
                    Name = axisProperties["Name"].ToString(),
                    IntervalFrom = Convert.ToDouble(axisProperties["IntervalFrom"]),
                    IntervalTo = Convert.ToDouble(axisProperties["IntervalTo"]),
                    Inverted = (bool)axisProperties["Inverted"],
                    IntervalMargin = (int)axisProperties["IntervalMargin"],
                    TickmarksUserDefined = (bool)axisProperties["TickmarksUserDefined"],
                    TickmarksMajorSpan = Convert.ToDouble(axisProperties["TickmarksMajorSpan"]),
                    TickmarksMinorCount = (int)axisProperties["TickmarksMinorCount"],
                    LabelFont = (Font)axisProperties["LabelFont"],
                    LabelDecimalCount = (int)axisProperties["LabelDecimalCount"],
                    LabelUse1000Separator = (bool)axisProperties["LabelUse1000Separator"],
                    LabelSize = (int)axisProperties["LabelSize"],
                    TitleVisible = (bool)axisProperties["TitleVisible"],
                    TitleUserDefined = (bool)axisProperties["TitleUserDefined"],
                    TitleText = axisProperties["TitleText"].ToString(),
                    TitleFont = (Font)axisProperties["TitleFont"],
                    GridHorizontalLinesVisible = (bool)axisProperties["GridHorizontalLinesVisible"]
                };

                // Y axes are never added or removed here. The values read are copied via Assign
                // into every existing axis with the same Name, and an entry whose Name matches no
                // axis is dropped.
                foreach (YAxis yAxis in chartStyle.YAxisList.Where(y => y.Name == yAxisNew.Name))
                    yAxis.Assign(yAxisNew);
            }
        }

        private static void ReadGrid(TimeSeriesChartStyle chartStyle, Dictionary<string, object> grid)
        {
            if (grid == null)
                return;
            // Updates the existing GridStyle in place. LineStyle must unbox as int before it is
            // cast to DashStyle.
            chartStyle.GridStyle.Visible = (bool)grid["Visible"];
            chartStyle.GridStyle.VerticalLinesVisible = (bool)grid["VerticalLinesVisible"];
            chartStyle.GridStyle.LineStyle = (DashStyle)(int)grid["LineStyle"];
            chartStyle.GridStyle.LineWidth = (int)grid["LineWidth"];
            chartStyle.GridStyle.LineColor = (Color)grid["LineColor"];
        }

        private static void ReadLabels(TimeSeriesChartStyle chartStyle, Dictionary<string, object> labels)
        {
            if (labels == null)
                return;
            // Same numbering scheme, with keys Label_1 up to Label_{Count}.
            int count = (int)labels["Count"];
            for (int index = 1; index <= count; index++)
            {
                var labelProperties = labels[string.Format("Label_{0}", index)] as Dictionary<string, object>;
                if (labelProperties == null)
                    continue;

                var label = new TimeSeriesLabel
                {
                    LabelVisible = (bool)labelProperties["LabelVisible"],
                    LabelText = labelProperties["LabelText"].ToString(),
                    LabelAngle = (int)labelProperties["LabelAngle"],
                    LabelFont = (Font)labelProperties["LabelFont"],
                    FrameVisible = (bool)labelProperties["FrameVisible"],
                    FrameColor = (Color)labelProperties["FrameColor"],
                    ConnectorVisible = (bool)labelProperties["ConnectorVisible"],
                    ConnectorLength = (int)labelProperties["ConnectorLength"],
                    ConnectorAngle = (int)labelProperties["ConnectorAngle"],
                    PositionXDateTime = (DateTime)labelProperties["PositionXDateTime"],
                    PositionY = Convert.ToDouble(labelProperties["PositionY"]),
                    PositionYAxis = (int)labelProperties["PositionYAxis"],
                    DrawingIndex = (int)labelProperties["DrawingIndex"]
                };
                // Appends without clearing, like the style appearances, so reading twice doubles
                // the labels.
                chartStyle.TimeSeriesLabelCollection.Add(label);
            }
        }

        private static void ReadLegend(TimeSeriesChartStyle chartStyle, Dictionary<string, object> legend)
        {
            if (legend == null)
                return;
            chartStyle.Legend.Visible = (bool)legend["Visible"];
            // Alignment must unbox as int before it is cast to LegendAlignments.
            chartStyle.Legend.Alignment = (LegendAlignments)(int)legend["Alignment"];
            chartStyle.Legend.ColorizedText = (bool)legend["ColorizedText"];
            chartStyle.Legend.MarginHorizontal = (int)legend["MarginHorizontal"];
            chartStyle.Legend.MarginVertical = (int)legend["MarginVertical"];
        }

        private static void ReadPanel(TimeSeriesChartStyle chartStyle, Dictionary<string, object> panel)
        {
            if (panel == null)
                return;
            // All four margins must be stored as boxed ints.
            chartStyle.Panel.MarginBottom = (int)panel["MarginBottom"];
            chartStyle.Panel.MarginTop = (int)panel["MarginTop"];
            chartStyle.Panel.MarginLeft = (int)panel["MarginLeft"];
            chartStyle.Panel.MarginRight = (int)panel["MarginRight"];
        }

        #endregion Read

        #region Serialization

        /// <summary>
        /// Flattens the collection into Count plus StyleAppearance_1 to StyleAppearance_n, in
        /// enumeration order. For example, three styles give Count=3 and keys _1, _2 and _3. An
        /// empty collection yields only Count=0, and the reader then loops zero times.
        /// </summary>
        private static Dictionary<string, object> SerializeStyleAppearance(ObservableCollection<TimeSeriesStyle> styleCollection)
        {
            var result = new Dictionary<string, object> { { "Count", styleCollection.Count } };
            int index = 1;
            foreach (TimeSeriesStyle style in styleCollection)
            {
                var appearance = new Dictionary<string, object>
                {
                    { "Name", style.Name },
                    { "TitleText", style.TitleText },
                    { "TitleVisible", style.TitleVisible },
                    { "YAxis", style.YAxis },
                    { "LineVisible", style.LineVisible },
                    { "LineColor", style.LineColor },
                    { "LineWidth", style.LineWidth },
                    { "LineStyle", style.LineStyle },
                    { "PointerVisible", style.PointerVisible },
                    { "PointerColor", style.PointerColor },
                    { "PointerSize", style.PointerSize },
                    { "PointerStyle", style.PointerStyle },
                    { "PointerOutlineColor", style.PointerOutlineColor },
                    { "PointerOutlineSize", style.PointerOutlineSize },
                    { "PointerFillStyle", style.PointerFillStyle },
                    { "PolygonFill", style.PolygonFill },
                    { "PolygonUseFillStyle", style.PolygonUseFillStyle },
                    { "PolygonFillStyle", style.PolygonFillStyle },
                    { "PolygonFillTransparency", style.PolygonFillTransparency },
                    { "PolygonFillColor", style.PolygonFillColor },
                    { "DrawingIndex", style.DrawingIndex },
                    { "FileName", style.FileName },
                    { "TsItem", style.TsItem },
                    { "MUID", style.MUID }
                };
                // index++ is a post-increment, so the first key is StyleAppearance_1, which
                // matches the reader's loop starting at 1.
                result.Add(string.Format("StyleAppearance_{0}", index++), appearance);
            }
            return result;
        }

        /// <summary>
        /// Same flattening as the style appearances, with keys YAxis_1 to YAxis_n. Each axis's Name
        /// is what ReadYAxes later matches against.
        /// </summary>
        private static Dictionary<string, object> SerializeYAxesAppearance(ObservableCollection<YAxis> yaxesCollection)
        {
            var result = new Dictionary<string, object> { { "Count", yaxesCollection.Count } };
            int index = 1;
            foreach (YAxis yAxis in yaxesCollection)
            {
                var axisProperties = new Dictionary<string, object>
                {
                    { "Name", yAxis.Name },
                    { "IntervalFrom", yAxis.IntervalFrom },
                    { "IntervalTo", yAxis.IntervalTo },
                    { "Inverted", yAxis.Inverted },
                    { "IntervalMargin", yAxis.IntervalMargin },
                    { "TickmarksUserDefined", yAxis.TickmarksUserDefined },
                    { "TickmarksMajorSpan", yAxis.TickmarksMajorSpan },
                    { "TickmarksMinorCount", yAxis.TickmarksMinorCount },
                    { "LabelFont", yAxis.LabelFont },
                    { "LabelDecimalCount", yAxis.LabelDecimalCount },
                    { "LabelUse1000Separator", yAxis.LabelUse1000Separator },
                    { "LabelSize", yAxis.LabelSize },
                    { "TitleVisible", yAxis.TitleVisible },
                    { "TitleUserDefined", yAxis.TitleUserDefined },
                    { "TitleText", yAxis.TitleText },
                    { "TitleFont", yAxis.TitleFont },
                    { "GridHorizontalLinesVisible", yAxis.GridHorizontalLinesVisible }
                };

                // The (double) unbox requires IntervalFrom to be a double. For any other finite
                // value, the gap to double.MaxValue is far above Epsilon, so this matches only
                // exactly double.MaxValue, which is written as 0. The next check does the same for
                // an IntervalTo of double.MinValue. Read back, such an axis gets 0 instead of the
                // extreme value.
                if (Math.Abs((double)axisProperties["IntervalFrom"] - double.MaxValue) < double.Epsilon)
                    axisProperties["IntervalFrom"] = 0d;
                if (Math.Abs((double)axisProperties["IntervalTo"] - double.MinValue) < double.Epsilon)
                    axisProperties["IntervalTo"] = 0d;

                // The zero replacement happens before the entry is added, so the stored dictionary
                // holds the adjusted values.
                result.Add(string.Format("YAxis_{0}", index++), axisProperties);
            }
            return result;
        }

        /// <summary>
        /// Shared by the full style write and the labels-only Write, so both produce the same Count
        /// plus Label_n layout.
        /// </summary>
        private static Dictionary<string, object> SerializeLabels(ObservableCollection<TimeSeriesLabel> labelCollection)
        {
            var result = new Dictionary<string, object> { { "Count", labelCollection.Count } };
            int index = 1;
            foreach (TimeSeriesLabel label in labelCollection)
            {
                var labelProperties = new Dictionary<string, object>
                {
                    { "LabelVisible", label.LabelVisible },
                    { "LabelText", label.LabelText },
                    { "LabelAngle", label.LabelAngle },
                    { "LabelFont", label.LabelFont },
                    { "FrameVisible", label.FrameVisible },
                    { "FrameColor", label.FrameColor },
                    { "ConnectorVisible", label.ConnectorVisible },
                    { "ConnectorLength", label.ConnectorLength },
                    { "ConnectorAngle", label.ConnectorAngle },
                    { "PositionXDateTime", label.PositionXDateTime },
                    { "PositionY", label.PositionY },
                    { "PositionYAxis", label.PositionYAxis },
                    { "DrawingIndex", label.DrawingIndex }
                };
                // Numbering starts at 1 to match the ReadLabels loop.
                result.Add(string.Format("Label_{0}", index++), labelProperties);
            }
            return result;
        }

        #endregion Serialization
    }
}
