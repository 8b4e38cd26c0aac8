/*
 * Holds the settings of three parts of a chart: grid lines, legend and panel margins. Each
 * property keeps a private field with a default and writes it through StyleElement's Set. Each
 * class has an Assign that copies another instance of the same type property by property. The Grid
 * and Legend tabs listen to PropertyChanged on these objects and refill their editors.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Steema.TeeChart;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>The chart's grid lines. Horizontal lines also follow each YAxis' own flag.</summary>
    public class GridStyle : StyleElement
    {
        /// <summary>
        /// These are the bounds the Grid tab gives its line-width spinner.
        /// </summary>
        public const int LineWidthMin = 1;
        public const int LineWidthMax = 10;

        /// <summary>
        /// By default the grid and its vertical lines are shown, dotted, width 1, light grey.
        /// </summary>
        private bool _visible = true;
        private bool _verticalLinesVisible = true;
        private DashStyle _lineStyle = DashStyle.Dot;
        private int _lineWidth = 1;
        private Color _lineColor = Color.LightGray;

        [Public]
        public bool Visible { get { return _visible; } set { Set(ref _visible, value); } }

        [Public]
        public bool VerticalLinesVisible { get { return _verticalLinesVisible; } set { Set(ref _verticalLinesVisible, value); } }

        [Public]
        public DashStyle LineStyle { get { return _lineStyle; } set { Set(ref _lineStyle, value); } }

        [Public]
        public int LineWidth { get { return _lineWidth; } set { Set(ref _lineWidth, value); } }

        [Public]
        public Color LineColor { get { return _lineColor; } set { Set(ref _lineColor, value); } }

        /// <summary>Copies every persistent value through the setters.</summary>
        public void Assign(GridStyle gridStyle)
        {
            Visible = gridStyle.Visible;
            VerticalLinesVisible = gridStyle.VerticalLinesVisible;
            LineStyle = gridStyle.LineStyle;
            LineWidth = gridStyle.LineWidth;
            LineColor = gridStyle.LineColor;
        }
    }

    /// <summary>The chart's legend.</summary>
    public class Legend : StyleElement
    {
        /// <summary>
        /// These are the bounds the Legend tab gives both margin spinners.
        /// </summary>
        public const int MarginMin = 0;
        public const int MarginMax = 100;

        /// <summary>
        /// By default the legend is shown, right-aligned, with plain text and zero margins.
        /// </summary>
        private bool _visible = true;
        private LegendAlignments _alignment = LegendAlignments.Right;
        private bool _colorizedText;
        private int _marginHorizontal;
        private int _marginVertical;

        [Public]
        public bool Visible { get { return _visible; } set { Set(ref _visible, value); } }

        [Public]
        public LegendAlignments Alignment { get { return _alignment; } set { Set(ref _alignment, value); } }

        /// <summary>When true, each entry's text has its series' colour.</summary>
        [Public]
        public bool ColorizedText { get { return _colorizedText; } set { Set(ref _colorizedText, value); } }

        [Public]
        public int MarginHorizontal { get { return _marginHorizontal; } set { Set(ref _marginHorizontal, value); } }

        [Public]
        public int MarginVertical { get { return _marginVertical; } set { Set(ref _marginVertical, value); } }

        /// <summary>Copies every persistent value through the setters.</summary>
        public void Assign(Legend legend)
        {
            Visible = legend.Visible;
            Alignment = legend.Alignment;
            ColorizedText = legend.ColorizedText;
            MarginHorizontal = legend.MarginHorizontal;
            MarginVertical = legend.MarginVertical;
        }
    }

    /// <summary>
    /// The margins around the chart panel. UpdateChartStyle does not replay them, so they carry no
    /// [Public]; Assign reaches the chart through the presenter's PanelStyleChanged.
    /// </summary>
    public class PanelStyle : StyleElement
    {
        public const int MarginMin = 0;
        public const int MarginMax = 100;

        /// <summary>
        /// Each margin starts at 3.
        /// </summary>
        private int _marginTop = 3;
        private int _marginBottom = 3;
        private int _marginLeft = 3;
        private int _marginRight = 3;

        public int MarginTop { get { return _marginTop; } set { Set(ref _marginTop, value); } }

        public int MarginBottom { get { return _marginBottom; } set { Set(ref _marginBottom, value); } }

        public int MarginLeft { get { return _marginLeft; } set { Set(ref _marginLeft, value); } }

        public int MarginRight { get { return _marginRight; } set { Set(ref _marginRight, value); } }

        /// <summary>Copies every persistent value through the setters.</summary>
        public void Assign(PanelStyle panel)
        {
            MarginTop = panel.MarginTop;
            MarginBottom = panel.MarginBottom;
            MarginLeft = panel.MarginLeft;
            MarginRight = panel.MarginRight;
        }
    }
}
