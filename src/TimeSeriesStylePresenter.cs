/*
 * Holds the editing state for a time series chart style: the chart style itself plus the currently
 * selected series style and label. It relays changes to listeners as events. Setting either
 * current item raises its event with that item as the sender. The X axis of the assigned chart
 * style has its PropertyChanged forwarded as TimeSeriesXAxisChanged.
 */
using System;
using System.ComponentModel;

using LANNOLOR.LayoutIO;

namespace LANNOLOR.Chart.TimeSeries
{
	public class TimeSeriesStylePresenter : StylePresenter
	{
        #region Fields

        private TimeSeriesStyle _timeSeriesStyleCurrent;
        private TimeSeriesLabel _timeSeriesLabelCurrent;
        private TimeSeriesChartStyle _timeSeriesChartStyle;
        
        #endregion Fields
        
        #region Constructor

        /// <summary>
        /// Requires the new chart style's YAxisList to hold at least one axis, since element 0
        /// becomes the current Y axis. The chart style is set first, so the X-axis subscription
        /// exists before anything else.
        /// </summary>
        public TimeSeriesStylePresenter()
        {
            TimeSeriesChartStyle = new TimeSeriesChartStyle();
            YAxisCurrent = TimeSeriesChartStyle.YAxisList[0];
            TimeSeriesStyleCurrent = new TimeSeriesStyle();
        }

        #endregion Constructor

        #region Events
        
        public event EventHandler TimeSeriesStyleCurrentChanged;
        public event EventHandler TimeSeriesLabelCurrentChanged;

        public event PropertyChangedEventHandler TimeSeriesXAxisChanged;
        #endregion Events

        #region Properties

        /// <summary>
        /// Hides the base property. The getter returns TimeSeriesChartStyle, while the setter
        /// forwards to base.ChartStyle and leaves _timeSeriesChartStyle unchanged.
        /// </summary>
        public new ChartStyle ChartStyle
        {
            get { return TimeSeriesChartStyle; }
            set { base.ChartStyle = value; }
        }

        public TimeSeriesChartStyle TimeSeriesChartStyle
        {
            get { return _timeSeriesChartStyle; }
            // A null value is stored but skips the subscription.
            set
            {
                _timeSeriesChartStyle = value;
                if (_timeSeriesChartStyle == null)
                    return;
                _timeSeriesChartStyle.TimeSeriesXAxis.PropertyChanged += TimeSeriesXAxis_PropertyChanged;
            }
        }

        public TimeSeriesStyle TimeSeriesStyleCurrent
        {
            get { return _timeSeriesStyleCurrent; }
            // Raises the event on every set, even when the value is unchanged or null.
            set
            {
                _timeSeriesStyleCurrent = value;
                OnTimeSeriesStyleCurrentChanged();
            }
        }

        public TimeSeriesLabel TimeSeriesLabelCurrent
        {
            get { return _timeSeriesLabelCurrent; }
            set
            {
                _timeSeriesLabelCurrent = value;
                OnTimeSeriesLabelCurrentChanged();
            }
        }

        #endregion Properties

        /// <summary>
        /// Copies the other presenter's chart style into this one's existing object, so the X-axis
        /// subscription stays in place. The current series style and label are not copied. A null
        /// presenter throws NullReferenceException.
        /// </summary>
        public void Assign(TimeSeriesStylePresenter stylePresenter)
        {
            TimeSeriesChartStyle.Assign(stylePresenter.TimeSeriesChartStyle);
        }
        
        private void OnTimeSeriesStyleCurrentChanged()
        {
            if (TimeSeriesStyleCurrentChanged != null)
                TimeSeriesStyleCurrentChanged(_timeSeriesStyleCurrent, EventArgs.Empty);
        }

        private void OnTimeSeriesLabelCurrentChanged()
        {
            if (TimeSeriesLabelCurrentChanged != null)
                TimeSeriesLabelCurrentChanged(_timeSeriesLabelCurrent, EventArgs.Empty);
        }

        /// <summary>
        /// The sender is the X axis of the chart style held at event time, not the original sender.
        /// The original event args are passed on unchanged.
        /// </summary>
        private void TimeSeriesXAxis_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (TimeSeriesXAxisChanged != null)
                TimeSeriesXAxisChanged(_timeSeriesChartStyle.TimeSeriesXAxis, e);
        }
    }
}
