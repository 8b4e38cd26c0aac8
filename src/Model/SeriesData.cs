using System;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// The values of one series. Two items are equal when Name and Unit are equal, so plotting
    /// the same item again finds its line.
    /// </summary>
    [Serializable]
    public class SeriesData
    {
        /// <summary>No values, no name or unit, and the missing-value marker as NullValue.</summary>
        public SeriesData()
        {
            XValues = new double[0];
            YValues = new double[0];
            // The marker TimeSeriesLine treats as a missing value.
            NullValue = -1.0000000031710769E-30;
            Name = string.Empty;
            Unit = string.Empty;
        }

        /// <summary>X values; OLE Automation dates when XisTime.</summary>
        public double[] XValues { get; set; }

        /// <summary>Y values; NullValue marks a missing value.</summary>
        public double[] YValues { get; set; }

        /// <summary>True when XValues are dates.</summary>
        public bool XisTime { get; set; }

        /// <summary>The value that marks a missing Y value.</summary>
        public double NullValue { get; set; }

        /// <summary>Identifies the item; also the name of its series style.</summary>
        public string Name { get; set; }

        /// <summary>The unit of the Y values, listed in the Y axis title.</summary>
        public string Unit { get; set; }

        /// <summary>Percent of the data range added below and above on an automatic axis.</summary>
        public double YAxisMargin { get; set; }

        /// <summary>True for a SeriesData with the same Name and Unit.</summary>
        public override bool Equals(object obj)
        {
            var other = obj as SeriesData;
            return other != null && Name == other.Name && Unit == other.Unit;
        }

        /// <summary>A hash of Name and Unit, so equal items hash alike.</summary>
        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (Unit ?? string.Empty).GetHashCode();
        }
    }
}
