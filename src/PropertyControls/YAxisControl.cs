/*
 * Shows one tab page per vertical axis, each holding a YAxisBaseControl bound to the axis named
 * "Y1" or "Y2" in the presenter's chart style. Setting the presenter wires up two sources of
 * change: edits to the style collection and a change of current style, plus "YAxis" property
 * changes on each style that becomes current. All of them end in EnableTabPages, which enables a
 * page only while some style draws on that axis. Choosing a tab makes the matching axis the
 * presenter's current axis. The handlers read the presenter directly, so they rely on it having
 * been set first.
 */
#region

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

#endregion

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    /// <summary>
    ///   Represents a user interface for setting the <see cref="YAxis" />.
    /// </summary>
    public partial class YAxisControl : UserControl
    {
        /// <summary>
        /// Kept so the setter can detach from the old presenter's events before it takes a new one.
        /// </summary>
        private TimeSeriesStylePresenter _timeSeriesStylePresenter;

        /// <summary>
        ///   Construtor
        /// </summary>
        public YAxisControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the resource texts replace the tab captions
            // the designer sets.
            InitControls();
        }

        /// <summary>
        ///   Gets or sets the time series style presenter.
        /// </summary>
        public TimeSeriesStylePresenter TimeSeriesStylePresenter
        {
            get { return _timeSeriesStylePresenter; }
            // The previous presenter's events are left first. The setter also runs for null; it
            // then leaves the axis pages as they were.
            set
            {
                if (_timeSeriesStylePresenter != null)
                {
                    _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged -= TimeSeriesStyleCollection_CollectionChanged;
                    _timeSeriesStylePresenter.TimeSeriesStyleCurrentChanged -= _timeSeriesStylePresenter_TimeSeriesStyleCurrentChanged;
                }
                _timeSeriesStylePresenter = value;
                if (_timeSeriesStylePresenter == null)
                    return;

                // yAxis 1 presentation
                yAxisBaseControl1.StylePresenter = _timeSeriesStylePresenter;
                // Find returns null when no axis has this name, and the base control then gets a
                // null axis.
                yAxisBaseControl1.YAxis = _timeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList.ToList().Find(y => y.Name == "Y1");
                // yAxis 2 presentation
                yAxisBaseControl2.StylePresenter = _timeSeriesStylePresenter;
                yAxisBaseControl2.YAxis = _timeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList.ToList().Find(y => y.Name == "Y2");

                // enable tabpages
                _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged += TimeSeriesStyleCollection_CollectionChanged;
                _timeSeriesStylePresenter.TimeSeriesStyleCurrentChanged += _timeSeriesStylePresenter_TimeSeriesStyleCurrentChanged;
                // Called once here so the pages match the styles already present, not only those
                // added or changed later.
                EnableTabPages();
            }
        }

        private void InitControls()
        {
            xtraTabPage1.Text = Properties.Resources.AxisY1;
            xtraTabPage2.Text = Properties.Resources.AxisY2;
        }


        private void TimeSeriesStyleCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            EnableTabPages();
        }

        /// <summary>
        /// A handler is added once to every style that becomes current.
        /// </summary>
        private void _timeSeriesStylePresenter_TimeSeriesStyleCurrentChanged(object sender, EventArgs e)
        {
            // A style that stops being current keeps its handler, so later YAxis changes on it
            // still refresh the pages.
            if (_timeSeriesStylePresenter.TimeSeriesStyleCurrent != null)
            {
                _timeSeriesStylePresenter.TimeSeriesStyleCurrent.PropertyChanged -= TimeSeriesStyleCurrent_PropertyChanged;
                _timeSeriesStylePresenter.TimeSeriesStyleCurrent.PropertyChanged += TimeSeriesStyleCurrent_PropertyChanged;
            }

            EnableTabPages();
        }

        private void TimeSeriesStyleCurrent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the YAxis property decides which axes are in use, so other property changes are
            // ignored.
            if (e.PropertyName != "YAxis")
                return;

            EnableTabPages();
        }

        private void EnableTabPages()
        {
            var axis1Used = false;
            var axis2Used = false;

            // With an empty collection neither flag is set, and both pages end up disabled.
            foreach (TimeSeriesStyle timeSeriesStyle in _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
            {
                // YAxis 1 counts for the right axis and any other value, 0 included, counts for
                // the left. For example, styles with YAxis 0 and 0 enable only the left page.
                if (timeSeriesStyle.YAxis == 1) axis2Used = true;
                else axis1Used = true;
                // Once both axes are known to be used, the remaining styles cannot change the
                // result.
                if (axis1Used && axis2Used)
                    break;
            }

            xtraTabPage1.PageEnabled = axis1Used;
            xtraTabPage2.PageEnabled = axis2Used;
        }

        private void XtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            var index = ((XtraTabControl)sender).SelectedTabPageIndex;
            // A negative index means no page is selected, and the current axis is then left
            // unchanged.
            if (index < 0)
                return;
            // The tab index is used directly as the list index, so the tab order has to match the
            // order of YAxisList.
            _timeSeriesStylePresenter.YAxisCurrent = _timeSeriesStylePresenter.ChartStyle.YAxisList[index];
        }
    }
}
