using System;
using System.ComponentModel;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// Holds the chart style being edited, the chart it belongs to and the current Y axis, and
    /// passes the style's grid, legend and panel changes on as events of their own.
    /// </summary>
    public class StylePresenter
    {
        private ChartStyle _chartStyle;
        private YAxis _yAxisCurrent;

        /// <summary>A property of the style's GridStyle changed; the sender is the GridStyle.</summary>
        public event PropertyChangedEventHandler GridStyleChanged;

        /// <summary>A property of the style's Legend changed; the sender is the Legend.</summary>
        public event PropertyChangedEventHandler LegendChanged;

        /// <summary>A property of the style's Panel changed; the sender is the PanelStyle.</summary>
        public event PropertyChangedEventHandler PanelStyleChanged;

        /// <summary>YAxisCurrent was set; the sender is the (new) current axis.</summary>
        public event EventHandler YAxisCurrentChanged;

        /// <summary>The chart whose style is edited, or null.</summary>
        public ChartControl ParentChart { get; set; }

        /// <summary>
        /// The style being edited. Setting it listens to its GridStyle, Legend and Panel (as they
        /// are at that moment) instead of the previous style's, and drops a current Y axis that
        /// is not one of its axes.
        /// </summary>
        public ChartStyle ChartStyle
        {
            get { return _chartStyle; }
            set
            {
                if (_chartStyle != null)
                {
                    _chartStyle.GridStyle.PropertyChanged -= GridStyle_PropertyChanged;
                    _chartStyle.Legend.PropertyChanged -= Legend_PropertyChanged;
                    _chartStyle.Panel.PropertyChanged -= Panel_PropertyChanged;
                }
                _chartStyle = value;
                if (_chartStyle == null)
                    return;
                if (_yAxisCurrent != null && !_chartStyle.YAxisList.Contains(_yAxisCurrent))
                    _yAxisCurrent = null;
                _chartStyle.GridStyle.PropertyChanged += GridStyle_PropertyChanged;
                _chartStyle.Legend.PropertyChanged += Legend_PropertyChanged;
                _chartStyle.Panel.PropertyChanged += Panel_PropertyChanged;
            }
        }

        /// <summary>
        /// The Y axis being edited. While none is set (null), this is the style's first Y axis.
        /// Every set raises YAxisCurrentChanged.
        /// </summary>
        public YAxis YAxisCurrent
        {
            get
            {
                if (_yAxisCurrent != null || _chartStyle == null || _chartStyle.YAxisList.Count == 0)
                    return _yAxisCurrent;
                return _chartStyle.YAxisList[0];
            }
            set
            {
                _yAxisCurrent = value;
                var yAxisCurrentChanged = YAxisCurrentChanged;
                if (yAxisCurrentChanged != null)
                    yAxisCurrentChanged(YAxisCurrent, EventArgs.Empty);
            }
        }

        private void GridStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = GridStyleChanged;
            if (handler != null) handler(sender, e);
        }

        private void Legend_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = LegendChanged;
            if (handler != null) handler(sender, e);
        }

        private void Panel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = PanelStyleChanged;
            if (handler != null) handler(sender, e);
        }
    }
}
