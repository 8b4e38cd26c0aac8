using LANNOLOR.Chart.TimeSeries;
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart
{
    /// <summary>
    /// Marker shape of a table-of-contents appearance; each value has a PointerStyles counterpart.
    /// </summary>
    public enum PointStyle
    {
        Rectangle,
        Circle,
        Triangle,
        DownTriangle,
        Diamond,
        Hexagon
    }

    /// <summary>
    /// Marker fill of a table-of-contents appearance; each value has a PointerFillStyle counterpart
    /// of the same name.
    /// </summary>
    public enum PointFillStyle
    {
        None,
        White,
        Use_Series_color,
        Pointer_color,
        Transparent,
        Color
    }

    /// <summary>
    /// Conversions between the table-of-contents marker enums and the series style's enums.
    /// </summary>
    public static class PointStyleExtensions
    {
        /// <summary>
        /// The chart's pointer shape as a table-of-contents marker shape; shapes without a
        /// counterpart become Rectangle.
        /// </summary>
        public static PointStyle AsPointStyle(this PointerStyles style)
        {
            switch (style)
            {
                case PointerStyles.Circle: return PointStyle.Circle;
                case PointerStyles.Triangle: return PointStyle.Triangle;
                case PointerStyles.DownTriangle: return PointStyle.DownTriangle;
                case PointerStyles.Diamond: return PointStyle.Diamond;
                case PointerStyles.Hexagon: return PointStyle.Hexagon;
                default: return PointStyle.Rectangle;
            }
        }

        /// <summary>
        /// The table-of-contents marker shape as the chart's pointer shape.
        /// </summary>
        public static PointerStyles AsSteemaPointStyle(this PointStyle style)
        {
            switch (style)
            {
                case PointStyle.Circle: return PointerStyles.Circle;
                case PointStyle.Triangle: return PointerStyles.Triangle;
                case PointStyle.DownTriangle: return PointerStyles.DownTriangle;
                case PointStyle.Diamond: return PointerStyles.Diamond;
                case PointStyle.Hexagon: return PointerStyles.Hexagon;
                default: return PointerStyles.Rectangle;
            }
        }

        /// <summary>
        /// The series pointer fill as the table-of-contents marker fill.
        /// </summary>
        public static PointFillStyle AsPointFillStyle(this PointerFillStyle style)
        {
            switch (style)
            {
                case PointerFillStyle.White: return PointFillStyle.White;
                case PointerFillStyle.Use_Series_color: return PointFillStyle.Use_Series_color;
                case PointerFillStyle.Pointer_color: return PointFillStyle.Pointer_color;
                case PointerFillStyle.Transparent: return PointFillStyle.Transparent;
                case PointerFillStyle.Color: return PointFillStyle.Color;
                default: return PointFillStyle.None;
            }
        }

        /// <summary>
        /// The table-of-contents marker fill as the series pointer fill.
        /// </summary>
        public static PointerFillStyle AsPointerFillStyle(this PointFillStyle style)
        {
            switch (style)
            {
                case PointFillStyle.White: return PointerFillStyle.White;
                case PointFillStyle.Use_Series_color: return PointerFillStyle.Use_Series_color;
                case PointFillStyle.Pointer_color: return PointerFillStyle.Pointer_color;
                case PointFillStyle.Transparent: return PointerFillStyle.Transparent;
                case PointFillStyle.Color: return PointerFillStyle.Color;
                default: return PointerFillStyle.None;
            }
        }
    }
}
