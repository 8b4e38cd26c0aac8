// Replaces LANNOLOR.Generic.MikeZero.DFS.DataValueType: a small replacement of the maker's
// library, written from this project's callers (TimeSeriesData, TimeSeriesLine, ChartTimeSeries).
namespace LANNOLOR.Generic.MikeZero.DFS
{
    /// <summary>How the values of a time series relate to its time steps.</summary>
    public enum DataValueType
    {
        Instantaneous,
        Accumulated,
        StepAccumulated,
        MeanStepBackward,
        MeanStepForward
    }
}
