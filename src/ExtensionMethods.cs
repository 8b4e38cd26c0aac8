/*
 * Builds a new TimeSeriesStyle from an IStyleAppearance by assigning it the result of
 * AsSeriesStyle.
 */
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries
{
    public static class ExtensionMethods
    {
        public static TimeSeriesStyle AsTimeSeriesStyle(this LANNOLOR.Chart.TOC.Interface.IStyleAppearance styleAppearance)
        {
            TimeSeriesStyle st = new TimeSeriesStyle();
            st.Assign(styleAppearance.AsSeriesStyle());
            return st;
        }
    }
}
