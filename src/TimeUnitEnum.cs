namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// Enumration indicating the unit of the time axis
    /// </summary>
    public enum TimeUnitEnum
    {
        /// <summary>
        /// Second unit
        /// </summary>
        Secound,
        /// <summary>
        /// Minute unit
        /// </summary>
        Minute,
        /// <summary>
        /// Hour unit
        /// </summary>
        Hour,
        /// <summary>
        /// Day unit
        /// </summary>
        Day,
    }
}
