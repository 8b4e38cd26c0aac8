// Replaces LANNOLOR.Mike1D.Generic.TimeValueType: a small replacement of the maker's library,
// written from this project's callers (TimeSeriesData.TsType1D casts it to and from
// DataValueType by number, so the members keep the same order).
namespace LANNOLOR.Mike1D.Generic
{
    /// <summary>How the values of a time series relate to its time steps.</summary>
    public enum TimeValueType
    {
        Instantaneous,
        Accumulated,
        StepAccumulated,
        MeanStepBackward,
        MeanStepForward
    }
}
