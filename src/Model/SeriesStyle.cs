using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// The look of one series: title, Y axis, line, pointer and polygon fill. Name identifies
    /// the series; Tag links a line's own style back to its line.
    /// </summary>
    [Serializable]
    public class SeriesStyle : StyleElement
    {
        public const int LineWidthMin = 1;
        public const int LineWidthMax = 10;
        public const int PointerSizeMin = 1;
        public const int PointerSizeMax = 20;
        public const int PointerOutlineSizeMin = 1;
        public const int PointerOutlineSizeMax = 10;
        public const int PolygonFillTransparencyMin = 0;
        public const int PolygonFillTransparencyMax = 255;

        private string _name = string.Empty;
        private string _titleText = string.Empty;
        private bool _titleVisible;
        private int _yAxis = YAxisID._1;
        private bool _lineVisible = true;
        private Color _lineColor = Color.Empty;
        private int _lineWidth = 1;
        private DashStyle _lineStyle = DashStyle.Solid;
        private bool _pointerVisible;
        private Color _pointerColor = Color.Empty;
        private int _pointerSize = 3;
        private PointerStyles _pointerStyle = PointerStyles.Rectangle;
        private Color _pointerOutlineColor = Color.Empty;
        private int _pointerOutlineSize = 1;
        private PointerFillStyle _pointerFillStyle = PointerFillStyle.Color;
        private bool _polygonFill;
        private bool _polygonUseFillStyle;
        private HatchStyle _polygonFillStyle = HatchStyle.Horizontal;
        private int _polygonFillTransparency = 128;
        private Color _polygonFillColor = Color.Gray;
        private int _drawingIndex;

        /// <summary>Identifies the series (matched against lines, data and the table of contents).</summary>
        public string Name { get { return _name; } set { Set(ref _name, value); } }

        /// <summary>Any object; a TimeSeriesLine's own style holds the line. Not copied by Assign.</summary>
        public object Tag { get; set; }

        /// <summary>Position in the drawing order.</summary>
        public int DrawingIndex { get { return _drawingIndex; } set { Set(ref _drawingIndex, value); } }

        [Public]
        public string TitleText { get { return _titleText; } set { Set(ref _titleText, value); } }

        /// <summary>When false, the legend shows the Name instead of TitleText.</summary>
        [Public]
        public bool TitleVisible { get { return _titleVisible; } set { Set(ref _titleVisible, value); } }

        /// <summary>Index of the Y axis in ChartStyle.YAxisList (YAxisID._1 or YAxisID._2).</summary>
        [Public]
        public int YAxis { get { return _yAxis; } set { Set(ref _yAxis, value); } }

        [Public]
        public bool LineVisible { get { return _lineVisible; } set { Set(ref _lineVisible, value); } }

        /// <summary>Empty means the series' own colour.</summary>
        [Public]
        public Color LineColor { get { return _lineColor; } set { Set(ref _lineColor, value); } }

        [Public]
        public int LineWidth { get { return _lineWidth; } set { Set(ref _lineWidth, value); } }

        [Public]
        public DashStyle LineStyle { get { return _lineStyle; } set { Set(ref _lineStyle, value); } }

        [Public]
        public bool PointerVisible { get { return _pointerVisible; } set { Set(ref _pointerVisible, value); } }

        /// <summary>Empty means the line colour.</summary>
        [Public]
        public Color PointerColor { get { return _pointerColor; } set { Set(ref _pointerColor, value); } }

        [Public]
        public int PointerSize { get { return _pointerSize; } set { Set(ref _pointerSize, value); } }

        [Public]
        public PointerStyles PointerStyle { get { return _pointerStyle; } set { Set(ref _pointerStyle, value); } }

        /// <summary>Empty means the pointer colour.</summary>
        [Public]
        public Color PointerOutlineColor { get { return _pointerOutlineColor; } set { Set(ref _pointerOutlineColor, value); } }

        [Public]
        public int PointerOutlineSize { get { return _pointerOutlineSize; } set { Set(ref _pointerOutlineSize, value); } }

        [Public]
        public PointerFillStyle PointerFillStyle { get { return _pointerFillStyle; } set { Set(ref _pointerFillStyle, value); } }

        [Public]
        public bool PolygonFill { get { return _polygonFill; } set { Set(ref _polygonFill, value); } }

        /// <summary>When true the polygon is hatched with PolygonFillStyle, otherwise solid.</summary>
        [Public]
        public bool PolygonUseFillStyle { get { return _polygonUseFillStyle; } set { Set(ref _polygonUseFillStyle, value); } }

        [Public]
        public HatchStyle PolygonFillStyle { get { return _polygonFillStyle; } set { Set(ref _polygonFillStyle, value); } }

        /// <summary>Alpha of the polygon fill colour: 0 is invisible, 255 opaque.</summary>
        [Public]
        public int PolygonFillTransparency { get { return _polygonFillTransparency; } set { Set(ref _polygonFillTransparency, value); } }

        [Public]
        public Color PolygonFillColor { get { return _polygonFillColor; } set { Set(ref _polygonFillColor, value); } }

        /// <summary>Copies Name, DrawingIndex and every look value through the setters; Tag stays.</summary>
        public void Assign(SeriesStyle style)
        {
            Name = style.Name;
            DrawingIndex = style.DrawingIndex;
            TitleText = style.TitleText;
            TitleVisible = style.TitleVisible;
            YAxis = style.YAxis;
            LineVisible = style.LineVisible;
            LineColor = style.LineColor;
            LineWidth = style.LineWidth;
            LineStyle = style.LineStyle;
            PointerVisible = style.PointerVisible;
            PointerColor = style.PointerColor;
            PointerSize = style.PointerSize;
            PointerStyle = style.PointerStyle;
            PointerOutlineColor = style.PointerOutlineColor;
            PointerOutlineSize = style.PointerOutlineSize;
            PointerFillStyle = style.PointerFillStyle;
            PolygonFill = style.PolygonFill;
            PolygonUseFillStyle = style.PolygonUseFillStyle;
            PolygonFillStyle = style.PolygonFillStyle;
            PolygonFillTransparency = style.PolygonFillTransparency;
            PolygonFillColor = style.PolygonFillColor;
        }
    }
}
