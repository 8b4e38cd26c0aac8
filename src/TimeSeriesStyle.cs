/*
 * Series style for a time series chart that extends SeriesStyle with three strings, FileName,
 * TsItem and MUID, each starting as Resources.NameUndefined. The attributes allow it to be
 * serialized and expanded as a nested object in a property grid.
 */
using System;
using System.ComponentModel;

using LANNOLOR.Chart.TimeSeries.Properties;

namespace LANNOLOR.Chart.TimeSeries
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TimeSeriesStyle : SeriesStyle
    {
        #region Fields

        private string _fileName;
        private string _tsitem;
        private string _muid;

        #endregion Fields

        #region Constructors
        
        public TimeSeriesStyle() :base()
        {
            FileName = Resources.NameUndefined;
            TsItem = Resources.NameUndefined;
            MUID = Resources.NameUndefined;
            PropertyChanged += TimeSeriesStyle_PropertyChanged;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// The setters just store the value; changing these three properties raises no
        /// PropertyChanged in this class.
        /// </summary>
        [Category("General")]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        [Category("General")]
        public string TsItem
        {
            get { return _tsitem; }
            set { _tsitem = value; }
        }
        
        [Category("General")]
        public string MUID
        {
            get { return _muid; }
            set { _muid = value; }
        }

        #endregion Properties
        /// <summary>
        /// A null argument is ignored. Otherwise base.Assign copies the SeriesStyle part first and
        /// then the three strings are copied, updating this object in place rather than replacing
        /// it.
        /// </summary>
        public void Assign(TimeSeriesStyle style)
        {
            if (style == null)
                return;
            base.Assign(style);
            FileName = style.FileName;
            TsItem = style.TsItem;
            MUID = style.MUID;
        }

        private void TimeSeriesStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
