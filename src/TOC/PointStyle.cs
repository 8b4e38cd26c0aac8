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
    /// Marker fill of a table-of-contents appearance; each value has the PointerFillStyle
    /// counterpart of the same name and number.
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
    /// Conversions between the table-of-contents marker enums and the series style's enums. The
    /// chart's pointer shapes are mapped by name; the two fill enums, both this library's, cast by
    /// number, so they must keep the same members in the same order.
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

        /// <summary>The table-of-contents marker shape as the chart's pointer shape.</summary>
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

        /// <summary>The series pointer fill as the table-of-contents marker fill.</summary>
        public static PointFillStyle AsPointFillStyle(this PointerFillStyle style)
        {
            return (PointFillStyle)style;
        }

        /// <summary>The table-of-contents marker fill as the series pointer fill.</summary>
        public static PointerFillStyle AsPointerFillStyle(this PointFillStyle style)
        {
            return (PointerFillStyle)style;
        }
    }
}
