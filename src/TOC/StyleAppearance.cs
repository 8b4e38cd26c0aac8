using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using LANNOLOR.Chart.TimeSeries;
using LANNOLOR.Chart.TOC.Interface;

namespace LANNOLOR.Chart.TOC
{
    /// <summary>
    /// The appearance a host creates for each series and adds to TableOfContent.StyleAppeareanceList.
    /// Setting a property does not raise anything; the table of contents raises
    /// OnAppearanceChanged when a user edits it.
    /// </summary>
    public class StyleAppearance : IStyleAppearance
    {
        private int _width;
        private int _markerSize;

        /// <summary>
        /// An appearance with the look of a new series style.
        /// </summary>
        public StyleAppearance()
        {
            Assign(new SeriesStyle());
        }

        /// <summary>Name of the series style this appearance belongs to.</summary>
        [ReadOnly(true)]
        public string Name { get; set; }

        /// <summary>Position in the table of contents, 1 at the top.</summary>
        [Browsable(false)]
        public int DrawingIndex { get; set; }

        /// <summary>Whether the series is drawn.</summary>
        public bool Visible { get; set; }

        /// <summary>Series title.</summary>
        public string Title { get; set; }

        /// <summary>Line colour.</summary>
        public Color LineColor { get; set; }

        /// <summary>Line width, kept within SeriesStyle's range.</summary>
        public int Width
        {
            get { return _width; }
            set { _width = Math.Max(SeriesStyle.LineWidthMin, Math.Min(SeriesStyle.LineWidthMax, value)); }
        }

        /// <summary>Line dash style.</summary>
        public DashStyle DashStyle { get; set; }

        /// <summary>Whether markers are drawn.</summary>
        public bool ShowMarker { get; set; }

        /// <summary>Marker size, kept within SeriesStyle's range.</summary>
        public int MarkerSize
        {
            get { return _markerSize; }
            set { _markerSize = Math.Max(SeriesStyle.PointerSizeMin, Math.Min(SeriesStyle.PointerSizeMax, value)); }
        }

        /// <summary>Marker colour.</summary>
        public Color MarkerColor { get; set; }

        /// <summary>Marker shape.</summary>
        public PointStyle MarkerStyle { get; set; }

        /// <summary>Marker fill.</summary>
        public PointFillStyle MarkerFillStyle { get; set; }

        /// <summary>Takes name and look from a series style; DrawingIndex is left as it is.</summary>
        public void Assign(SeriesStyle style)
        {
            Name = style.Name;
            Visible = style.LineVisible;
            Title = style.TitleText;
            LineColor = style.LineColor;
            Width = style.LineWidth;
            DashStyle = style.LineStyle;
            ShowMarker = style.PointerVisible;
            MarkerSize = style.PointerSize;
            MarkerColor = style.PointerColor;
            MarkerStyle = style.PointerStyle.AsPointStyle();
            MarkerFillStyle = style.PointerFillStyle.AsPointFillStyle();
        }

        /// <summary>A new series style with this look, the name kept and the title shown.</summary>
        public SeriesStyle AsSeriesStyle()
        {
            return new SeriesStyle
            {
                Name = Name,
                LineVisible = Visible,
                TitleVisible = true,
                TitleText = Title,
                LineColor = LineColor,
                LineWidth = Width,
                LineStyle = DashStyle,
                PointerVisible = ShowMarker,
                PointerSize = MarkerSize,
                PointerColor = MarkerColor,
                PointerStyle = MarkerStyle.AsSteemaPointStyle(),
                PointerFillStyle = MarkerFillStyle.AsPointerFillStyle()
            };
        }

        /// <summary>The title, or the name when there is no title.</summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(Title) ? Name : Title;
        }
    }
}
