using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// A line series of data with missing values. Points equal to the null value stay in the
    /// series, so a derived series can leave gaps, but they are kept out of the automatic range
    /// of the vertical axis, which gets a margin of <see cref="YAxisMargin"/> percent.
    /// </summary>
    public class DataLine : Line
    {
        private double _nullValue = double.NaN;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="c">The chart the series belongs to.</param>
        public DataLine(Steema.TeeChart.Chart c)
          : base(c)
        {
        }

        /// <summary>
        /// Gets or sets the name of the series; the chart finds a series' style by it.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the percent of the data range added above and below the data when the
        /// vertical axis is automatic. Example: data 0..10 and 10 % give the range -1..11.
        /// </summary>
        public double YAxisMargin { get; set; }

        /// <summary>
        /// Applies the series' style to its line; the base repaints only.
        /// </summary>
        public virtual void RefreshStyle()
        {
            Invalidate();
        }

        /// <summary>
        /// Adds the points (x[i], y[i]).
        /// </summary>
        /// <param name="x">X values, OLE dates when <paramref name="xIsTime"/>.</param>
        /// <param name="y">Y values; values equal to <paramref name="nullValue"/> are missing.</param>
        /// <param name="xIsTime">True to show the X values as dates.</param>
        /// <param name="nullValue">The value that marks a missing point.</param>
        public void Add(double[] x, double[] y, bool xIsTime, double nullValue)
        {
            _nullValue = nullValue;
            XValues.DateTime = xIsTime;
            for (var i = 0; i < x.Length; i++)
                Add(x[i], y[i]);
        }

        /// <summary>
        /// Tells whether the point at the index is missing.
        /// </summary>
        public bool IsNull(int index)
        {
            return YValues[index] == _nullValue;
        }

        /// <summary>
        /// The smallest Y value that is not missing, less the margin (double.MinValue when none).
        /// </summary>
        public override double MinYValue()
        {
            double min, max;
            return GetYRange(out min, out max) ? min - (max - min) * YAxisMargin / 100 : double.MinValue;
        }

        /// <summary>
        /// The largest Y value that is not missing, plus the margin (double.MaxValue when none).
        /// </summary>
        public override double MaxYValue()
        {
            double min, max;
            return GetYRange(out min, out max) ? max + (max - min) * YAxisMargin / 100 : double.MaxValue;
        }

        private bool GetYRange(out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            for (var i = 0; i < YValues.Count; i++)
            {
                if (IsNull(i)) continue;
                if (YValues[i] < min) min = YValues[i];
                if (YValues[i] > max) max = YValues[i];
            }
            return min <= max;
        }
    }
}
