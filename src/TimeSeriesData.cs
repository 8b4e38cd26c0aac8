/*
 * Serializable series data that adds a source file path, a group and a value type to SeriesData,
 * starting with empty strings, time on X and instantaneous values.
 */
using System;
using LANNOLOR.Generic.MikeZero.DFS;
using LANNOLOR.Mike1D.Generic;

namespace LANNOLOR.Chart.TimeSeries
{
    [Serializable]
    public class TimeSeriesData: SeriesData
    {
        public TimeSeriesData()
        {
            FilePath = string.Empty;
            Group = string.Empty;
            XisTime = true;
            TsType = DataValueType.Instantaneous;
        }

        public string FilePath { get; set; }

        public string Group { get; set; }

        public DataValueType TsType { get; set; }

        /// <summary>
        /// Converts between the two enum types by underlying value, so both properties read and
        /// write the one stored TsType.
        /// </summary>
        public TimeValueType TsType1D { get { return (TimeValueType)TsType; } set { TsType = (DataValueType)value; } }

        public override bool Equals(object obj)
        {
            var td = obj as TimeSeriesData;
            if (td == null) return false;

            // Adds FilePath and Group to the base comparison; TsType does not take part in
            // equality.
            return base.Equals(td) && FilePath == td.FilePath && Group == td.Group;
        }
    }
}
