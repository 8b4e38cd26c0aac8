namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// How the inside of a series pointer is filled (see TimeSeriesLine.RefreshStyle). The table of
    /// contents' PointFillStyle mirrors it member by member and converts by number.
    /// </summary>
    public enum PointerFillStyle
    {
        None,
        White,
        Use_Series_color,
        Pointer_color,
        Transparent,
        Color
    }

    /// <summary>
    /// Indices of the two Y axes in ChartStyle.YAxisList, as stored in SeriesStyle.YAxis.
    /// </summary>
    public static class YAxisID
    {
        /// <summary>The first (left) axis, Y1.</summary>
        public const int _1 = 0;

        /// <summary>The second (right) axis, Y2.</summary>
        public const int _2 = 1;
    }

    /// <summary>
    /// The part of the chart last clicked, which selects the matching property tab. The chart
    /// and the property control name some categories differently; each pair shares one value.
    /// </summary>
    public enum PropertyCategory
    {
        General,
        Title,
        Items,
        Series = Items,
        XAxis,
        YAxis1,
        YAxisLeft = YAxis1,
        YAxis2,
        YAxisRight = YAxis2,
        Grid,
        Label,
        TimeSeriesLabel = Label,
        Legend,
        Panel
    }
}
