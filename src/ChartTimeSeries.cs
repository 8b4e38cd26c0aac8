/*
 * Wraps a TeeChart chart as a time-series control whose look is driven by a TimeSeriesChartStyle
 * object. Data enters through PlotTimeSeries, which adds or refills a TimeSeriesLine tagged with
 * its TimeSeriesData and keeps a matching TimeSeriesStyle, linked by name, in the style's
 * collection. Style edits arrive as PropertyChanged events, either from the style objects or from
 * a TimeSeriesStylePresenter wired up when the property window opens. Each handler copies one
 * property onto the chart's axes, grid, legend, header or series, and UpdateChartStyle replays
 * every marked property through these same handlers. After each draw, Y-axis titles and label
 * annotations are laid out by hand, and right-clicks pick which category the property window
 * should show.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace LANNOLOR.Chart.TimeSeries
{
  /// <summary>
  /// Represents TimeSeriesChart control.
  /// </summary>
  public class ChartTimeSeries : ChartControl
  {
    #region Fields

    /// <summary>
    /// Backing store for TimeSeriesChartStyle; the setter moves event subscriptions from the old
    /// instance to the new one, so it is swapped only through the property.
    /// </summary>
    private TimeSeriesChartStyle _timeSeriesChartStyle;
    /// <summary>
    /// Presenter last passed to AssignPropertyChangedEvents; null until then, which is why each use
    /// of it is null-checked.
    /// </summary>
    private TimeSeriesStylePresenter TimeSeriesStylePresenter { get; set; }
    /// <summary>
    /// Vertical marker axis created in InitializeForAnimation during OnLoad and shown or hidden by
    /// CenterAt; it is null before the control loads.
    /// </summary>
    private Axis _axisTimeFrame;
    private IContainer components;
    #endregion


    /// <summary>
    /// Default constructor.
    /// </summary>
    public ChartTimeSeries(TimeSeriesChartStyle chartStyle = null)
    {
      // Runs before the style is assigned, because the style setter calls UpdateChartStyle, which
      // needs the chart to exist.
      InitializeComponent();
      TimeSeriesChartStyle = chartStyle??new TimeSeriesChartStyle();
      // YAxisList is read at indexes 0 and 1 throughout, so the style must hold at least two
      // Y-axis entries: index 0 maps to the left axis and index 1 to the right.
      Chart.Axes.Left.Grid.Visible = TimeSeriesChartStyle.YAxisList[0].GridHorizontalLinesVisible;
      Chart.Axes.Right.Grid.Visible = TimeSeriesChartStyle.YAxisList[1].GridHorizontalLinesVisible;

      // Per-label hooks: the left and right axes format through their YAxisList entries, and the
      // bottom axis trims dates in Bottom_GetAxisDrawLabel.
      Chart.Axes.Left.GetAxisDrawLabel += Y0_GetAxisDrawLabel;
      Chart.Axes.Right.GetAxisDrawLabel += Y1_GetAxisDrawLabel;
      Chart.MouseDown += Chart_MouseDown;
      // AfterDraw is where Y-axis titles and label annotations are positioned, since they depend
      // on the final pixel layout.
      Chart.AfterDraw += Chart_AfterDraw;
      Chart.Axes.Bottom.GetAxisDrawLabel += Bottom_GetAxisDrawLabel;
      // Bottom values are shown as stored, with no conversion to local time, so
      // DateTime.FromOADate in the label code matches what is displayed.
      Chart.Axes.Bottom.Labels.LabelsAsLocalTime = false;
    }

    /// <summary>
    /// Gets the <see cref="Steema.TeeChart.TChart"/> of this view.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public TChart TsChart => Chart;

    /// <summary>
    /// Gets or sets the TimeSeriesChartStyle.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public TimeSeriesChartStyle TimeSeriesChartStyle
    {
      // Setting a new style moves the existing series styles into it, rewires the three event
      // subscriptions, and reapplies the whole style to the chart.
      get { return _timeSeriesChartStyle; }
      set
      {
        // Remember series style items
        var oldTsStyles = _timeSeriesChartStyle == null ? new ObservableCollection<TimeSeriesStyle>() : _timeSeriesChartStyle.TimeSeriesStyleCollection;

        // The old style no longer drives this chart.
        if (_timeSeriesChartStyle != null)
        {
          // Unhooking before the swap stops edits to a discarded style from still reaching this
          // chart.
          _timeSeriesChartStyle.SequenceChanged -= TimeSeriesChartStyle_SequenceChanged;
          _timeSeriesChartStyle.TimeSeriesLabelCollection.CollectionChanged -= TimeSeriesLabelList_CollectionChanged;
          _timeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged -= TimeSeriesStyleCollection_CollectionChanged;
        }

        // Update the chart style instance
        _timeSeriesChartStyle = value;

        // Restore series style items (now in new sequence)
        foreach (var item in oldTsStyles)
          _timeSeriesChartStyle.TimeSeriesStyleCollection.Add(item);

        // This event handler is important for updating the order of series (moving series up/down in the legend)
        _timeSeriesChartStyle.SequenceChanged += TimeSeriesChartStyle_SequenceChanged;
        // Items are re-added above before these subscriptions, so those Add events do not trigger
        // UpdateYAxesUnits; UpdateChartStyle below brings everything in line instead.
        _timeSeriesChartStyle.TimeSeriesLabelCollection.CollectionChanged += TimeSeriesLabelList_CollectionChanged;
        _timeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged += TimeSeriesStyleCollection_CollectionChanged;

        // This forces an update of the TTimeSeriesChart instance.
        UpdateChartStyle(_timeSeriesChartStyle);
      }
    }

    /// <summary>
    /// Any add, remove, replace or reset of series styles can change which units sit on each axis,
    /// so the axis titles are rebuilt.
    /// </summary>
    private void TimeSeriesStyleCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      UpdateYAxesUnits();
    }

    /// <summary>
    /// Builds automatic Y-axis titles from the units of the series plotted on each axis. Units are
    /// collected in series order, duplicates are dropped, and each unit becomes "[unit] - ". For
    /// units m, s, m on the left, the list becomes m, s, the string "[m] - [s] - ", and after
    /// trimming spaces and dashes from both ends the title "[m] - [s]". An axis with no series gets
    /// an empty title. Axes whose title is user-defined are left untouched.
    /// </summary>
    private void UpdateYAxesUnits()
    {
      char del = '-';
      var unit0 = new List<string>();
      var unit1 = new List<string>();
      for (var i = 0; i < Chart.Series.Count; i++)
      {
        // Only TimeSeriesLine series carrying TimeSeriesData in Tag contribute; any other series
        // is skipped.
        var series = Chart.Series[i] as TimeSeriesLine;
        if (series == null) continue;
        var tsd = series.Tag as TimeSeriesData;
        if (tsd == null) continue;
        if (series.VertAxis == VerticalAxis.Left)
        {
          unit0.Add(tsd.Unit);
        }
        else if (series.VertAxis == VerticalAxis.Right)
        {
          unit1.Add(tsd.Unit);
        }
      }
      unit0 = unit0.Distinct().ToList();
      unit1 = unit1.Distinct().ToList();
      // Setting TitleText on the style raises its PropertyChanged, which the Y-axis handler turns
      // into the chart axis title when it is subscribed.
      if (!_timeSeriesChartStyle.YAxisList[0].TitleUserDefined)
      {
        string s = string.Empty;
        foreach (var u in unit0)
        {
          s += string.Format("[{0}] {1} ", u, del);
        }
        _timeSeriesChartStyle.YAxisList[0].TitleText = s.Trim(' ', del);
      }
      if (!_timeSeriesChartStyle.YAxisList[1].TitleUserDefined)
      {
        string s = string.Empty;
        foreach (var u in unit1)
        {
          s += string.Format("[{0}] {1} ", u, del);
        }
        _timeSeriesChartStyle.YAxisList[1].TitleText = s.Trim(' ', del);
      }
    }

    /// <summary>
    /// Implements the animation by creating a custom axis parallel to
    /// the main time axis of the graph which can be used to display a
    /// moving axis, for example indicating the current time.
    /// </summary>
    protected void InitializeForAnimation()
    {
      // The marker is a vertical custom axis placed halfway across the plot and hidden until
      // CenterAt runs; because CenterAt puts the chosen time at the middle of the bottom axis,
      // this line marks that time.
      _axisTimeFrame = new Axis(Components)
      {
        AxisPen =
        {
          Color = Color.FromArgb(0, 192, 0)
        },
        Horizontal = false,
        OtherSide = false,
        RelativePosition = 50,
        Visible = false
      };

      Chart.Axes.Custom.Add(_axisTimeFrame);
    }

    /// <summary>
    /// Centers the bottom time axis at the given position.
    /// </summary>
    /// <param name="x">The position.</param>
    public void CenterAt(double x)
    {
      // NaN hides the marker and leaves the bottom axis range as it was.
      if (double.IsNaN(x))
      {
        _axisTimeFrame.Visible = false;
        return;
      }
      var axis = TsChart.Axes.Bottom;
      // Shifts the shown range so its midpoint is x while keeping the width. Example: range
      // 10..20 centered at 30 gives offset 15 and range 25..35.
      var offset = x - (axis.Maximum + axis.Minimum) / 2;
      TsChart.Axes.Bottom.SetMinMax(axis.Minimum + offset, axis.Maximum + offset);
      _axisTimeFrame.Visible = true;
    }

    /// <summary>Updates the chart style.</summary>
    /// <param name="timeSeriesChartStyle">A chart style based on LANNOLOR.Chart.TimeSeriesChartStyle</param>
    public void UpdateChartStyle(TimeSeriesChartStyle timeSeriesChartStyle)
    {
      // Copies the given style into the current one; when called with TimeSeriesChartStyle itself,
      // as OnLoad and the setter do, it copies onto itself.
      TimeSeriesChartStyle.Assign(timeSeriesChartStyle);

      // This event handler is the master of all other changes in the Properties.
      foreach (var info in timeSeriesChartStyle.GetType().GetProperties())
      {
        if (Attribute.IsDefined(info, typeof(PublicAttribute)))
          TimeSeriesChartStyle_PropertyChanged(this, new PropertyChangedEventArgs(info.Name));
      }

      foreach (var style in timeSeriesChartStyle.TimeSeriesStyleCollection)
      {
        foreach (var info in style.GetType().GetProperties())
          if (Attribute.IsDefined(info, typeof(PublicAttribute)))
          {
            // The presenter's current style is moved to each style in turn while that style's
            // properties are replayed, so afterwards it points at the last series style.
            if (TimeSeriesStylePresenter != null)
              TimeSeriesStylePresenter.TimeSeriesStyleCurrent = style;
            TimeSeriesStyleCurrent_PropertyChanged(style, new PropertyChangedEventArgs(info.Name));
          }
      }

      // The X axis, Y axes, grid, legend and labels are replayed in that order; panel margins are
      // not replayed here.
      foreach (var info in timeSeriesChartStyle.TimeSeriesXAxis.GetType().GetProperties())
      {
        if (Attribute.IsDefined(info, typeof(PublicAttribute)))
          TimeSeriesStylePresenter_TimeSeriesXAxisChanged(this, new PropertyChangedEventArgs(info.Name));
      }

      // ToList takes a snapshot so the loop is unaffected if a handler changes YAxisList; each
      // axis entry is sent as the sender, and the Y handler throws for names other than Y1 and Y2.
      foreach (var axis in timeSeriesChartStyle.YAxisList.ToList())
      {
        foreach (var info in axis.GetType().GetProperties())
        {
          if (Attribute.IsDefined(info, typeof(PublicAttribute)))
            TimeSeriesStylePresenter_YAxisStyleCurrentChanged(axis, new PropertyChangedEventArgs(info.Name));
        }
      }

      foreach (var info in timeSeriesChartStyle.GridStyle.GetType().GetProperties())
      {
        if (Attribute.IsDefined(info, typeof(PublicAttribute)))
          TimeSeriesStylePresenter_GridStyleChanged(this, new PropertyChangedEventArgs(info.Name));
      }

      foreach (var info in timeSeriesChartStyle.Legend.GetType().GetProperties())
      {
        if (Attribute.IsDefined(info, typeof(PublicAttribute)))
          TimeSeriesStylePresenter_LegendChanged(this, new PropertyChangedEventArgs(info.Name));
      }

      // For labels the replay only hooks Label_PropertyChanged on each label; placement itself
      // happens in Chart_AfterDraw.
      foreach (var label in timeSeriesChartStyle.TimeSeriesLabelCollection)
      {
        foreach (var info in label.GetType().GetProperties())
        {
          if (Attribute.IsDefined(info, typeof(PublicAttribute)))
            TimeSeriesStylePresenter_TimeSeriesLabelCurrentChanged(label, new PropertyChangedEventArgs(info.Name));
        }
      }
    }

    /// <summary>
    /// Opens up the property window.
    /// Overrides ChartControl.TsmiProperties_Click(...)
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public override void TsmiProperties_Click(object sender, EventArgs e)
    {
      // Builds a fresh presenter over the live style object, so edits made in the window change
      // this chart's style directly.
      var stylePresenter = new TimeSeriesStylePresenter // Performance better not to have systemContext here
      {
        ParentChart = this,
        ChartStyle = TimeSeriesChartStyle,
        TimeSeriesChartStyle = TimeSeriesChartStyle
      };
      // Wiring happens before the intervals are seeded below, so interval changes on the first
      // Y-axis style are already routed to the chart.
      AssignPropertyChangedEvents(stylePresenter);

      // The X interval is seeded from the data range. When the axis reports double.MinValue or
      // double.MaxValue, which is taken to mean no data, the interval falls back to today, from
      // midnight to the next midnight.
      double minXvalue = Chart.Axes.Bottom.MinXValue;
      stylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.SetIntervalFrom(minXvalue > double.MinValue ? DateTime.FromOADate(minXvalue) : DateTime.Now.Date);

      double maxXvalue = Chart.Axes.Bottom.MaxXValue;
      stylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.SetIntervalTo(maxXvalue < double.MaxValue ? DateTime.FromOADate(maxXvalue) : DateTime.Now.Date.AddDays(1));

      // Y intervals are seeded from the data extremes of the left and right axes, mapped to
      // YAxisList entries 0 and 1.
      stylePresenter.TimeSeriesChartStyle.YAxisList[0].SetIntervalFrom(Chart.Axes.Left.MinYValue);
      stylePresenter.TimeSeriesChartStyle.YAxisList[0].SetIntervalTo(Chart.Axes.Left.MaxYValue);
      stylePresenter.TimeSeriesChartStyle.YAxisList[1].SetIntervalFrom(Chart.Axes.Right.MinYValue);
      stylePresenter.TimeSeriesChartStyle.YAxisList[1].SetIntervalTo(Chart.Axes.Right.MaxYValue);

      var fm = new PropertyControls.PropertyForm
      {
        StylePresenter = stylePresenter
      };

      // Only one property window is kept open: an open one is restored if minimized and brought
      // forward, and the newly built form is then never shown, so the open window keeps the
      // presenter it already had.
      var found = false;
      foreach (var item in Application.OpenForms)
      {
        var form = item as PropertyControls.PropertyForm;
        if (form == null) continue;
        if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
        form.Activate();
        found = true;
        break;
      }
      if (!found) fm.Show();
    }

    /// <summary>
    /// Assign property change events to handlers
    /// </summary>
    /// <param name="timeSeriesStylePresenter"></param>
    public void AssignPropertyChangedEvents(TimeSeriesStylePresenter timeSeriesStylePresenter)
    {
      // Only the first Y axis style is subscribed directly. Others are hooked through
      // YAxisCurrentChanged when they are selected. The style objects outlive the presenters, so
      // they are subscribed once however often this runs.
      TimeSeriesStylePresenter = timeSeriesStylePresenter;
      // The removal before each addition keeps these style-level handlers attached once, however
      // often the window is opened.
      TimeSeriesStylePresenter.TimeSeriesChartStyle.PropertyChanged -= TimeSeriesChartStyle_PropertyChanged;
      TimeSeriesStylePresenter.TimeSeriesChartStyle.PropertyChanged += TimeSeriesChartStyle_PropertyChanged;
      // Presenter-level events are added without removal; a new presenter is built each time the
      // window opens, so each presenter gets one set, but calling this twice with the same
      // presenter would attach the handlers twice.
      TimeSeriesStylePresenter.TimeSeriesStyleCurrentChanged += TimeSeriesStylePresenter_TimeSeriesStyleCurrentChanged;
      TimeSeriesStylePresenter.TimeSeriesXAxisChanged += TimeSeriesStylePresenter_TimeSeriesXAxisChanged;
      TimeSeriesStylePresenter.YAxisCurrentChanged += TimeSeriesStylePresenter_YAxisCurrentChanged;
      TimeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList[0].PropertyChanged -= TimeSeriesStylePresenter_YAxisStyleCurrentChanged;
      TimeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList[0].PropertyChanged += TimeSeriesStylePresenter_YAxisStyleCurrentChanged;
      TimeSeriesStylePresenter.GridStyleChanged += TimeSeriesStylePresenter_GridStyleChanged;
      TimeSeriesStylePresenter.LegendChanged += TimeSeriesStylePresenter_LegendChanged;
      TimeSeriesStylePresenter.PanelStyleChanged += TimeSeriesStylePresenter_PanelStyleChanged;
      TimeSeriesStylePresenter.TimeSeriesLabelCurrentChanged += TimeSeriesStylePresenter_TimeSeriesLabelCurrentChanged;
    }

    /// <summary>
    /// Plots the time series.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="style">The style.</param>
    public void PlotTimeSeries(TimeSeriesData data, TimeSeriesStyle style)
    {
      // let's see if we have the current time series line
      var tsLine = FindTsLine(data);
      TimeSeriesStyle oldStyle = null;

      if (tsLine == null) // if not, create one
      {
        // A new line goes to the end of the series list, which is why its drawing index below is
        // Count - 1.
        tsLine = new TimeSeriesLine(Chart.Chart);
        Chart.Series.Add(tsLine);
      }
      else
      {
        tsLine.Clear();
        // The re-plotted line keeps one style: the new one takes the old one's place below.
        oldStyle = TimeSeriesChartStyle.TimeSeriesStyleCollection.FirstOrDefault(s => s.Name == tsLine.Name);
      }

      if (style == null)
        style = new TimeSeriesStyle();

      // clear line
      Chart.AutoRepaint = false;
      tsLine.Add(data.XValues, data.YValues, data.XisTime, data.NullValue);
      // Order None keeps points in the order supplied; FindByXy later indexes data.XValues and
      // data.YValues with the series' point indexes, which relies on the two lining up.
      tsLine.XValues.Order = ValueListOrder.None;
      tsLine.YValues.Order = ValueListOrder.None;
      // The Tag link is how FindTsLine, UpdateYAxesUnits and FindByXy get from a series back to
      // its data.
      tsLine.Tag = data; // need this link to identify tsline
      // set style
      tsLine.Name = style.Name;
      tsLine.YAxisMargin = data.YAxisMargin;
      tsLine.TSType = data.TsType;
      tsLine.Style.Assign(style);
      tsLine.RefreshStyle();

      //store drawing index and add the style to the internal list
      if (oldStyle == null)
      {
        style.DrawingIndex = (Chart.Series.Count - 1);
        // Adding raises CollectionChanged, which rebuilds the automatic axis titles through
        // UpdateYAxesUnits.
        TimeSeriesChartStyle.TimeSeriesStyleCollection.Add(style);
      }
      else
      {
        style.DrawingIndex = oldStyle.DrawingIndex;
        // Replacing in place keeps the style's position in the collection and the line's old
        // drawing index; the replace also raises CollectionChanged and refreshes the axis titles.
        TimeSeriesChartStyle.TimeSeriesStyleCollection[TimeSeriesChartStyle.TimeSeriesStyleCollection.IndexOf(oldStyle)] = style;
      }

      Chart.AutoRepaint = true;
    }

    /// <summary>
    /// Clears all time series.
    /// </summary>
    public void Clear()
    {
      // ToList takes a snapshot so series can be removed without changing the sequence being
      // looped over; series that are not TimeSeriesLine stay in the chart.
      var series = Chart.Series.OfType<TimeSeriesLine>().ToList(); // so we can remove
      foreach (var tsLine in series)
      {
        Chart.Series.Remove(tsLine);
        tsLine.Dispose();
      }
      // Clearing raises a reset on the collection, so automatic axis titles become empty.
      TimeSeriesChartStyle.TimeSeriesStyleCollection.Clear();
    }

    /// <summary>
    /// Removes the specified time series.
    /// </summary>
    /// <param name="data">The data.</param>
    public void RemoveTimeSeries(TimeSeriesData data)
    {
      var tsLine = FindTsLine(data);
      if (tsLine != null)
      {
        Chart.Series.Remove(tsLine);
        tsLine.Dispose();
        // The line's style goes with it, so the axis titles and the style list follow.
        TimeSeriesChartStyle.TimeSeriesStyleCollection.Remove(TimeSeriesChartStyle.TimeSeriesStyleCollection.FirstOrDefault(s => s.Name == tsLine.Name));
      }
    }

    /// <summary>
    /// Gets the associated time series style.
    /// </summary>
    /// <param name="data">The data.</param>
    public TimeSeriesStyle GetTimeSeriesStyle(TimeSeriesData data)
    {
      var tsLine = FindTsLine(data);
      if (tsLine != null)
      {
        // Returns a copy, so changes to the result do not reach the plotted line; null means no
        // line holds this data.
        var style = new TimeSeriesStyle();
        style.Assign(tsLine.Style);
        return style;
      }
      return null;
    }

    /// <summary>
    /// Updates the TsLine style.
    /// </summary>
    /// <param name="style">The style.</param>
    public void UpdateTsStyle(TimeSeriesStyle style)
    {
      // Refreshes only when the style's Tag holds a TimeSeriesLine; otherwise the call does
      // nothing.
      var tsLine = style.Tag as TimeSeriesLine;
      if (tsLine != null)
        tsLine.RefreshStyle();
    }

    /// <summary>
    /// Orders the time series line.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="moveUp">if set to <c>true</c> [move up].</param>
    public void OrderTimeSeriesLine(TimeSeriesLine line, bool moveUp)
    {
      // Moves the line one place in the series list, which changes drawing and legend order. A
      // middle line swaps with its neighbour in either direction. The first line moves only down
      // and the last only up; a single line, the first moving up and the last moving down are left
      // as they are. With three series, moving index 0 up does nothing, while moving it down swaps
      // it with index 1.
      var index = Chart.Series.IndexOf(line);
      var lastIndex = Chart.Series.Count - 1;
      if (index > 0 && index < lastIndex) // not the first or last ones
      {
        Chart.Series.Exchange(index, moveUp ? index - 1 : index + 1);
        return;
      }
      if (index == 0 && index != lastIndex && !moveUp)
      {
        Chart.Series.Exchange(index, index + 1);
        return;
      }
      if (index == lastIndex && lastIndex != 0)
      {
        if (moveUp) Chart.Series.Exchange(index, index - 1);
      }
    }

    /// <summary>
    /// Gets the neighbor charts.
    /// </summary>
    /// <returns></returns>
    protected override IEnumerable<ChartControl> GetNeighborCharts()
    {
      // Synchronized neighbours are looked for only when this chart sits in a TimeSeriesChartView;
      // they are the other views under the same grandparent whose charts also synchronize. If this
      // chart does not synchronize or has no grandparent, the list is empty.
      var ts = Parent is TimeSeriesChartView;
      if (!ts)
        return base.GetNeighborCharts();

      var parent = Parent.Parent;
      if (DoesSynchronizeNeighbor && parent != null)
        return parent.Controls
          .OfType<TimeSeriesChartView>()
          .Where(tsChart => tsChart.ChartTimeSeries != this && tsChart.ChartTimeSeries.DoesSynchronizeNeighbor)
          .Select(v => v.ChartTimeSeries)
          .ToList();

      return new List<ChartControl>();
    }

    #region Utilities
    /// <summary>
    /// DistanceFromPointToLine
    /// http://en.wikipedia.org/wiki/Distance_from_a_point_to_a_line
    /// </summary>
    /// <param name="point">The point p</param>
    /// <param name="startPoint">The start point of the line</param>
    /// <param name="endPoint">The end point of the line</param>
    /// <returns>int.MaxValue if there is no distance from this point to the line</returns>
    private static double DistanceFromPointToLine(Point point, Point startPoint, Point endPoint)
    {
      // Gives the perpendicular distance from the point to the infinite line through both ends,
      // but only while the point's X is in [start.X, end.X); otherwise it returns int.MaxValue, so
      // a vertical segment or one running right to left never counts as hit. Example: start (0,0),
      // end (10,0), point (5,3) gives |10*(0-3) - (0-5)*0| / 10 = 3.
      if (startPoint.X <= point.X && endPoint.X > point.X)
        return Math.Abs((endPoint.X - startPoint.X)*(startPoint.Y - point.Y) - (startPoint.X - point.X)*(endPoint.Y - startPoint.Y))/
               Math.Sqrt(Math.Pow(endPoint.X - startPoint.X, 2) + Math.Pow(endPoint.Y - startPoint.Y, 2));
      return int.MaxValue;
    }
    #endregion Utilities

    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Control.Load"/> event.
    /// </summary>
    /// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
      // The marker axis is created here rather than in the constructor, and the full style replay
      // runs once more now that the control is loaded.
      base.OnLoad(e);
      InitializeForAnimation();

      // This forces an update of the TTimeSeriesChart instance.
      UpdateChartStyle(TimeSeriesChartStyle);
    }

    #region Annotation

    /// <summary>
    /// Reacts only to removals. Annotations are matched to labels by Tag, which holds the label Id.
    /// If no labels remain, every tagged annotation is removed. Otherwise annotations are collected
    /// against each remaining label, and the redraw below creates annotations again for any
    /// remaining label that lost its own.
    /// </summary>
    private void TimeSeriesLabelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
        return;
      var collection = sender as ObservableCollection<TimeSeriesLabel>;
      if (collection == null)
        return;

      var annotationsToBeRemoved = new List<Annotation>();
      if (collection.Any())
      {
        foreach (var label in collection)
          annotationsToBeRemoved.AddRange(Chart.Tools.OfType<Annotation>().Where(a => a.Tag != null && (string)a.Tag != label.Id));
      }
      else
      {
        annotationsToBeRemoved.AddRange(Chart.Tools.OfType<Annotation>().Where(a => a.Tag != null));
      }

      foreach (var a in annotationsToBeRemoved)
        Chart.Tools.Remove(a);

      // Runs the layout pass at once instead of waiting for the next paint.
      Chart_AfterDraw(Chart, Chart.Graphics3D);
    }

    /// <summary>
    /// Does two passes over the drawn chart. First, each Y axis that has at least one visible
    /// series gets its title drawn rotated 90 degrees next to its labels. Second, each time-series
    /// label is mapped to an annotation tool, created on first use, then positioned in pixels and
    /// shown or hidden depending on whether its anchor lies inside the axis ranges.
    /// </summary>
    private void Chart_AfterDraw(object sender, Graphics3D g)
    {
      var tChart = sender as TChart;
      if (tChart == null) return;

      // Label text
      foreach (var axis in TimeSeriesChartStyle.YAxisList)
      {
        var index = TimeSeriesChartStyle.YAxisList.IndexOf(axis);
        // A style's YAxis is an index into YAxisList, so an axis without any visible line draws no
        // title.
        if (!TimeSeriesChartStyle.TimeSeriesStyleCollection.Any(s=> s.YAxis == index && s.LineVisible))
          continue;

        if (axis.TitleVisible && !string.IsNullOrEmpty(axis.TitleText)) // Done here for performance. If the axis labels are big, drawing the text slows the app very much
        {
          var titleFont = new ChartFont(tChart.Chart, axis.TitleFont);
          g.Font = titleFont;
          SizeF textSize = g.MeasureString(titleFont, axis.TitleText);
          // The left title sits 1.5 text heights outside the widest left label. Because the text
          // is turned 90 degrees, adding half its measured width to the vertical middle centres it
          // along the axis. Only the axis named Y2 is put on the right, 0.5 text heights past its
          // labels.
          var xLabel = tChart.Axes.Left.Position - tChart.Axes.Left.MaxLabelsWidth() - (int)(1.5 * textSize.Height);
          var yLabel = Chart.Bottom / 2 + (int)textSize.Width / 2; // Axis is at the Bottom
          if (axis.Name == "Y2")
            xLabel = tChart.Axes.Right.Position + tChart.Axes.Right.MaxLabelsWidth() + (int)(0.5 * textSize.Height);
          g.RotateLabel(xLabel, yLabel, axis.TitleText, 90);
        }
      }

      // Label annotations
      foreach (var label in TimeSeriesChartStyle.TimeSeriesLabelCollection.OrderByDescending(l => l.DrawingIndex))
      {
        var tools = Chart.Tools.OfType<Annotation>().Where(a => a.Tag != null && (string)a.Tag == label.Id);
        IList<Annotation> annotations = tools as IList<Annotation> ?? tools.ToList();
        Annotation annotation;
        if (annotations.Any())
        {
          // Only the first annotation with this label's Id is used.
          annotation = annotations.ToList()[0];
        }
        else
        {
          // Pixel positioning with a custom shape position lets Left and Top below be set directly
          // from axis pixel coordinates.
          annotation = new Annotation(Chart.Chart)
          {
            AutoSize = true,
            PositionUnits = PositionUnits.Pixels,
            Tag = label.Id
          };
          annotation.Shape.AutoSize = true;
          annotation.Shape.CustomPosition = true;
          annotation.Shape.Pen.Width = 1;
          annotation.Shape.Pen.Color = Color.Transparent;
          annotation.Shape.Shadow.Visible = false;
          annotation.Callout.Pen.Width = 1;
          annotation.Callout.Pen.Color = Color.Transparent;
          annotation.Callout.Arrow.Color = Color.Black;
          annotation.Callout.Dark3D = true;
          annotation.Callout.Draw3D = true;
          Chart.Tools.Add(annotation);
        }
        
        // Move it to top (have not found another way)
        Chart.Tools.Remove(annotation);
        Chart.Tools.Add(annotation);

        var leftXaxis = Chart.Axes.Bottom.CalcXPosValue(Chart.Axes.Bottom.Minimum);
        var rightXaxis = Chart.Axes.Bottom.CalcXPosValue(Chart.Axes.Bottom.Maximum);
        var xPos = Chart.Axes.Bottom.CalcXPosValue(label.PositionXDateTime.ToOADate());
        annotation.Left = xPos;
        var startY = 0;
        var endY = 0;
        var yPos = 0;
        // PositionYAxis 0 uses the left axis and 1 the right; any other value leaves every bound
        // and the position at 0.
        switch (label.PositionYAxis)
        {
          case 0:
            startY = Chart.Axes.Left.CalcXPosValue(Chart.Axes.Left.Minimum);
            endY = Chart.Axes.Left.CalcXPosValue(Chart.Axes.Left.Maximum);
            yPos = Chart.Axes.Left.CalcYPosValue(label.PositionY);
            break;
          case 1:
            startY = Chart.Axes.Right.CalcXPosValue(Chart.Axes.Right.Minimum);
            endY = Chart.Axes.Right.CalcXPosValue(Chart.Axes.Right.Maximum);
            yPos = Chart.Axes.Right.CalcYPosValue(label.PositionY);
            break;
        }
        annotation.Top = yPos;
        // A label is shown only when it is enabled and its anchor lies inside both the bottom axis
        // range and its Y-axis range; otherwise the annotation stays in the tool list with Active
        // off.
        var displayLabel = label.LabelVisible && xPos >= leftXaxis && xPos <= rightXaxis
                           && yPos >= startY && yPos <= endY;
        annotation.Active = displayLabel;
        if (displayLabel)
        {
          annotation.Text = label.LabelText;
          // The font size is cut to a whole number, so 10.5 pt becomes 10.
          annotation.Shape.Font = new ChartFont(Chart.Chart, label.LabelFont) { Size = (int)label.LabelFont.Size };
          annotation.Shape.Visible = label.FrameVisible;
          annotation.Shape.Color = label.FrameColor;
          annotation.Callout.Visible = label.ConnectorVisible;
          annotation.Callout.Arrow.Visible = label.ConnectorVisible;
          // The callout arrow points at the data position while the box is pushed out along the
          // connector. Screen Y grows downward, so angle 0 with length 40 puts the box 40 pixels
          // right of the point, and angle 90 puts it 40 pixels below.
          if (label.ConnectorVisible) // draw angled set annotation onto original position.
          {
            annotation.Callout.XPosition = xPos;
            annotation.Callout.YPosition = yPos;
            annotation.Left = xPos + (int)(Math.Cos(label.ConnectorAngle * Math.PI / 180) * label.ConnectorLength);
            annotation.Top = yPos + (int)(Math.Sin(label.ConnectorAngle * Math.PI / 180) * label.ConnectorLength);
          }
        }
      }

      // label placements are only redrawn on the next refresh, so...
      // this works, but need the .Removes above for it to work properly all the time
      if (TimeSeriesChartStyle.TimeSeriesLabelCollection.Any())
        Chart.Invalidate();
    }

    private void TimeSeriesStylePresenter_TimeSeriesLabelCurrentChanged(object sender, EventArgs e)
    {
      var label = sender as TimeSeriesLabel;
      if (label == null) return;
      // Subscribed once, however often the label becomes current.
      label.PropertyChanged -= Label_PropertyChanged;
      label.PropertyChanged += Label_PropertyChanged;
    }

    /// <summary>
    /// Any label property change reruns the whole layout pass, which rebuilds text, font, frame and
    /// position from the label.
    /// </summary>
    private void Label_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      var label = sender as TimeSeriesLabel;
      if (label == null) return;
      Chart_AfterDraw(Chart, Chart.Graphics3D);
    }
    #endregion Annotation

    #region YAxises

    /// <summary>
    /// Y-axis styles other than YAxisList[0] are hooked here when the presenter makes one current;
    /// removing before adding keeps a single subscription.
    /// </summary>
    private void TimeSeriesStylePresenter_YAxisCurrentChanged(object sender, EventArgs e)
    {
      var yAxis = sender as YAxis;
      if (yAxis == null) return;

      yAxis.PropertyChanged -= TimeSeriesStylePresenter_YAxisStyleCurrentChanged;
      yAxis.PropertyChanged += TimeSeriesStylePresenter_YAxisStyleCurrentChanged;
    }

    /// <summary>
    /// Copies one property of a Y-axis style onto the chart axis chosen by its name: Y1 is the left
    /// axis, Y2 the right. Unknown axis names or property names throw, so the replay in
    /// UpdateChartStyle needs a case for every marked property.
    /// </summary>
    private void TimeSeriesStylePresenter_YAxisStyleCurrentChanged(object sender, PropertyChangedEventArgs e)
    {
      var yaxis = sender as YAxis;
      if (yaxis == null)
        return;
      Steema.TeeChart.Axis axis;
      switch (yaxis.Name)
      {
        case "Y1":
          axis = Chart.Chart.Axes.Left;
          break;
        case "Y2":
          axis = Chart.Chart.Axes.Right;
          break;
        default:
          throw new Exception(string.Format("axis name '{0}' is not supported.", yaxis.Name));
      }

      switch (e.PropertyName)
      {
        case "IntervalFrom":
        case "IntervalTo":
          // Both ends are applied together whichever one changed; annotations are refreshed
          // because pixel positions move with the range.
          axis.SetMinMax(yaxis.IntervalFrom, yaxis.IntervalTo);
          RefreshAnnotations();
          break;
        case "Inverted":
          axis.Inverted = yaxis.Inverted;
          break;
        case "IntervalMargin":
          axis.MinimumOffset = yaxis.IntervalMargin;
          axis.MaximumOffset = yaxis.IntervalMargin;
          break;
        case "TickmarksUserDefined":
        case "TickmarksMajorSpan":
        case "TickmarksMinorCount":
          // With user-defined tickmarks the major step is fixed; otherwise setting both increments
          // to 0 hands spacing back to the chart. The minor count is left as it was in the
          // automatic case.
          if (yaxis.TickmarksUserDefined)
          {
            axis.MinAxisIncrement = yaxis.TickmarksMajorSpan;
            axis.Increment = yaxis.TickmarksMajorSpan;
            axis.MinorTickCount = yaxis.TickmarksMinorCount;
          }
          else
          {
            axis.MinAxisIncrement = 0;
            axis.Increment = 0;
          }
          break;
        case "LabelFont":
          axis.Labels.Font = new ChartFont(Chart.Chart, yaxis.LabelFont);
          axis.Labels.Font.Invalidate();
          break;
        case "LabelDecimalCount":
        case "LabelUse1000Separator":
          // Builds a fixed-decimal format with the invariant separators, for example "0.00" when
          // LabelDecimalCount is 2.
          string format = string.Format("0{0}{1}",
            CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator,
            new string('0', yaxis.LabelDecimalCount));
          if (yaxis.LabelUse1000Separator)
          {
            // Adds "###," groups based on the digit count of the largest absolute data value. For
            // 12345, log10 is about 4.09, the ceiling 5, divided by 3 is 1, plus 1 is 2, giving
            // "###,###,##0.00". A zero range keeps length 1, giving "###,##0.00".
            var range = Math.Max(Math.Abs(axis.MinYValue), Math.Abs(axis.MaxYValue));
            var length = 1;
            if (range > 0)
            {
              length = (int)Math.Ceiling(Math.Log10(range));
              length /= 3;
              length++;
            }
            var groupSeparated = string.Format(@"###{0}",
              CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator);
            groupSeparated = string.Join(string.Empty, Enumerable.Repeat(groupSeparated, length));
            format = string.Format("{0}##{1}", groupSeparated, format);
          }
          axis.Labels.ValueFormat = format;
          break;
        case "LabelSize":
          axis.Labels.CustomSize = yaxis.LabelSize;
          break;
        case "TitleVisible":
          // Only invalidates, because the visible Y title is painted in Chart_AfterDraw.
          axis.Title.Invalidate();
          RefreshAnnotations();
          break;
        case "TitleUserDefined":
          // Switching between automatic and user-defined titles recomputes the automatic unit
          // titles; user-defined ones are left alone.
          UpdateYAxesUnits();
          break;
        case "TitleText":
          axis.Title.Text = yaxis.TitleText;
          break;
        case "TitleFont":
          axis.Title.Font = new ChartFont(Chart.Chart, yaxis.TitleFont);
          axis.Title.Font.Invalidate();
          break;
        case "GridHorizontalLinesVisible":
          // Both axes are recomputed, since a horizontal grid shows only when the master grid
          // switch and that axis's own switch are both on.
          var visible = TimeSeriesChartStyle.GridStyle.Visible ? TimeSeriesChartStyle.YAxisList[0].GridHorizontalLinesVisible : false;
          Chart.Axes.Left.Grid.Visible = visible;
          visible = TimeSeriesChartStyle.GridStyle.Visible && TimeSeriesChartStyle.YAxisList[1].GridHorizontalLinesVisible;
          Chart.Axes.Right.Grid.Visible = visible;
          break;
        default:
          throw new ArgumentException(string.Format("Property {0} is not handled", e.PropertyName));
      }
    }

    /// <summary>
    /// Left-axis labels are formatted through the shared GetAxisDrawLabel with YAxisList[0]; the
    /// right axis uses YAxisList[1].
    /// </summary>
    private void Y0_GetAxisDrawLabel(object sender, Steema.TeeChart.GetAxisDrawLabelEventArgs e)
    {
      GetAxisDrawLabel(_timeSeriesChartStyle.YAxisList[0], e);
    }

    private void Y1_GetAxisDrawLabel(object sender, Steema.TeeChart.GetAxisDrawLabelEventArgs e)
    {
      GetAxisDrawLabel(_timeSeriesChartStyle.YAxisList[1], e);
    }

    /// <summary>
    /// Draws one axis title the same way as the first pass of Chart_AfterDraw, but on the chart's
    /// own Graphics3D, and only when some visible series uses that axis index.
    /// </summary>
    private void UpdateYAxis(TChart chart, int indexOfAxis, YAxis yaxis)
    {
      if (!TimeSeriesChartStyle.TimeSeriesStyleCollection.Any(s => s.YAxis == indexOfAxis && s.LineVisible))
        return;
      if (yaxis.TitleVisible && !string.IsNullOrEmpty(yaxis.TitleText)) // Done here for performance. If the axis labels are big, drawing the text slows the app very much
      {
        var graphics = chart.Graphics3D;
        var titleFont = new ChartFont(chart.Chart, yaxis.TitleFont);
        graphics.Font = titleFont;
        SizeF textSize = graphics.MeasureString(titleFont, yaxis.TitleText);
        var xLabel = chart.Axes.Left.Position - chart.Axes.Left.MaxLabelsWidth() - (int)(1.5 * textSize.Height);
        var yLabel = Chart.Bottom / 2 + (int)textSize.Width / 2; // Axis is at the Bottom
        if (yaxis.Name == "Y2")
          xLabel = chart.Axes.Right.Position + chart.Axes.Right.MaxLabelsWidth() + (int)(0.5 * textSize.Height);
        graphics.RotateLabel(xLabel, yLabel, yaxis.TitleText, 90);
      }
    }

    /// <summary>
    /// Forces a full refresh and then invalidates the panel area, but only when annotation tools
    /// exist, so layout changes also move the labels.
    /// </summary>
    private void RefreshAnnotations()
    {
      if (Chart.Tools.OfType<Annotation>().Any())
      {
        Chart.Refresh();
        Chart.Invalidate(Chart.Panel.ShapeBounds, true); // showed to work best
      }
    }
    #endregion YAxises
    #region XAxis

    /// <summary>
    /// Handles the PropertyChanged event of the TimeSeriesStylePresenter.XAxis control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void TimeSeriesStylePresenter_TimeSeriesXAxisChanged(object sender, PropertyChangedEventArgs e)
    {
      // Copies one X-axis style property onto the bottom axis and throws for names it does not
      // handle.
      var timeSeriesXAxis = this.TimeSeriesChartStyle.TimeSeriesXAxis;
      var axis = Chart.Axes.Bottom;
      switch (e.PropertyName)
      {
        case "IntervalFrom":
        case "IntervalTo":
          // The range is applied only once both ends are later than DateTime.MinValue, so a
          // half-set interval never reaches the axis.
          if (timeSeriesXAxis.IntervalFrom > DateTime.MinValue && timeSeriesXAxis.IntervalTo > DateTime.MinValue)
          {
            axis.SetMinMax(timeSeriesXAxis.IntervalFrom, timeSeriesXAxis.IntervalTo);
            RefreshAnnotations();
          }
          break;
        case "TickmarksUserDefined":
        case "TickmarksMajorSpanUnit":
        case "TickmarksMajorSpan":
        case "TickmarksMinorCount":
          if (timeSeriesXAxis.TickmarksUserDefined)
          {
            var value = 0D;
            // The major step is the span times one unit in the axis's date units, so a span of 6
            // with Hour gives six hours and 15 with Minute gives fifteen minutes. A unit not
            // listed leaves value at 0, which gives an automatic increment.
            switch (timeSeriesXAxis.TickmarksMajorSpanUnit)
            {
              case TimeUnitEnum.Secound:
                value = Utils.GetDateTimeStep(DateTimeSteps.OneSecond);
                break;
              case TimeUnitEnum.Minute:
                value = Utils.GetDateTimeStep(DateTimeSteps.OneMinute);
                break;
              case TimeUnitEnum.Hour:
                value = Utils.GetDateTimeStep(DateTimeSteps.OneHour);
                break;
              case TimeUnitEnum.Day:
                value = Utils.GetDateTimeStep(DateTimeSteps.OneDay);
                break;
            }
            axis.MinAxisIncrement = timeSeriesXAxis.TickmarksMajorSpan * value;
            axis.Increment = timeSeriesXAxis.TickmarksMajorSpan * value;
            axis.MinorTickCount = timeSeriesXAxis.TickmarksMinorCount;
          }
          else
          {
            axis.MinAxisIncrement = 0;
            axis.Increment = 0;
          }
          break;
        case "LabelOrientation":
          switch (timeSeriesXAxis.LabelOrientation)
          {
            case Orientation.Horizontal:
              axis.Labels.Angle = 0;
              break;
            case Orientation.Vertical:
              axis.Labels.Angle = 90;
              break;
          }
          RefreshAnnotations();
          break;
        case "LabelFormatTime":
        case "LabelFormatDate":
          // The newline puts time on the first label line and date on the second;
          // Bottom_GetAxisDrawLabel and ForceFormatDateTime split on it.
          axis.Labels.DateTimeFormat = timeSeriesXAxis.LabelFormatTime + "\n" +
                                            timeSeriesXAxis.LabelFormatDate;
          break;
        case "LabelFont":
          axis.Labels.Font = new ChartFont(Chart.Chart, timeSeriesXAxis.LabelFont);
          axis.Labels.Font.Invalidate();
          break;
        case "LabelSize":
          axis.Labels.CustomSize = timeSeriesXAxis.LabelSize;
          break;
        case "TitleVisible":
          axis.Title.Visible = timeSeriesXAxis.TitleVisible;
          break;
        case "TitleText":
          axis.Title.Text = timeSeriesXAxis.TitleText;
          break;
        case "TitleFont":
          axis.Title.Font = new ChartFont(Chart.Chart, timeSeriesXAxis.TitleFont);
          axis.Title.Font.Invalidate();
          break;
        default:
          throw new ArgumentException(string.Format("Property {0} is not handled", e.PropertyName));
      }
    }

    /// <summary>
    /// Vertical grid lines come from the bottom axis and horizontal ones from the left and right
    /// axes; each is shown only when the master grid switch is also on.
    /// </summary>
    private void TimeSeriesStylePresenter_GridStyleChanged(object sender, PropertyChangedEventArgs e)
    {
      var gridStyle = TimeSeriesChartStyle.GridStyle;
      switch (e.PropertyName)
      {
        case "Visible":
          var visible = gridStyle.Visible;
          Chart.Axes.Bottom.Grid.Visible = visible && TimeSeriesChartStyle.GridStyle.VerticalLinesVisible;
          Chart.Axes.Left.Grid.Visible = visible && TimeSeriesChartStyle.YAxisList[0].GridHorizontalLinesVisible;
          Chart.Axes.Right.Grid.Visible = visible && TimeSeriesChartStyle.YAxisList[1].GridHorizontalLinesVisible;
          break;
        case "VerticalLinesVisible":
          Chart.Axes.Bottom.Grid.Visible = gridStyle.Visible ? gridStyle.VerticalLinesVisible : false;
          break;
        case "LineStyle":
          var style = gridStyle.LineStyle;
          Chart.Axes.Bottom.Grid.Style = style;
          Chart.Axes.Left.Grid.Style = style;
          Chart.Axes.Right.Grid.Style = style;
          break;
        case "LineWidth":
          var width = gridStyle.LineWidth;
          Chart.Axes.Bottom.Grid.Width = width;
          Chart.Axes.Left.Grid.Width = width;
          Chart.Axes.Right.Grid.Width = width;
          break;
        case "LineColor":
          var color = gridStyle.LineColor;
          Chart.Axes.Bottom.Grid.Color = color;
          Chart.Axes.Left.Grid.Color = color;
          Chart.Axes.Right.Grid.Color = color;
          break;
        default:
          throw new ArgumentException(string.Format("Property {0} is not handled", e.PropertyName));
      }
    }

    /// <summary>
    /// Visibility, alignment and horizontal margin change the space the legend takes, so the panel
    /// extent is recalculated after them; the vertical margin does not trigger it.
    /// </summary>
    private void TimeSeriesStylePresenter_LegendChanged(object sender, PropertyChangedEventArgs e)
    {
      var legend = TimeSeriesChartStyle.Legend;
      switch (e.PropertyName)
      {
        case "Visible":
          Chart.Legend.Visible = legend.Visible;
          UpdateChartPanelExtent();
          break;
        case "ColorizedText":
          Chart.Legend.FontSeriesColor = legend.ColorizedText;
          // When series colours are turned off, the legend text falls back to black.
          if (!Chart.Legend.FontSeriesColor) 
            Chart.Legend.Font.Color = Color.Black;
          break;
        case "Alignment":
          Chart.Legend.Alignment = legend.Alignment;
          UpdateChartPanelExtent();
          break;
        case "MarginHorizontal":
          Chart.Legend.HorizMargin = legend.MarginHorizontal;
          UpdateChartPanelExtent();
          break;
        case "MarginVertical":
          Chart.Legend.VertMargin = legend.MarginVertical;
          break;
        default:
          throw new ArgumentException(string.Format("Property {0} is not handled", e.PropertyName));
      }
    }

    /// <summary>
    /// Copies panel margins one at a time; names not listed are ignored here instead of throwing.
    /// </summary>
    private void TimeSeriesStylePresenter_PanelStyleChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "MarginTop":
          Chart.Panel.MarginTop = TimeSeriesChartStyle.Panel.MarginTop;
          break;
        case "MarginBottom":
          Chart.Panel.MarginBottom = TimeSeriesChartStyle.Panel.MarginBottom;
          break;
        case "MarginLeft":
          Chart.Panel.MarginLeft = TimeSeriesChartStyle.Panel.MarginLeft;
          break;
        case "MarginRight":
          Chart.Panel.MarginRight = TimeSeriesChartStyle.Panel.MarginRight;
          break;
      }
    }
    #endregion XAxis

    #region Series

    /// <summary>
    /// Called when [current time series style changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void TimeSeriesStylePresenter_TimeSeriesStyleCurrentChanged(object sender, EventArgs e)
    {
      // Hooks the style that just became current, keeping a single subscription, and applies it to
      // its line at once.
      var timeSeriesStyle = sender as TimeSeriesStyle;

      if (timeSeriesStyle == null) return;

      timeSeriesStyle.PropertyChanged -= TimeSeriesStyleCurrent_PropertyChanged;
      timeSeriesStyle.PropertyChanged += TimeSeriesStyleCurrent_PropertyChanged;

      // An empty property name pushes the whole style onto the line but skips the axis-unit
      // update, which runs only for "YAxis".
      TimeSeriesStyleCurrent_PropertyChanged(timeSeriesStyle, new PropertyChangedEventArgs(string.Empty));
    }

    /// <summary>
    /// Styles the current_ property changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void TimeSeriesStyleCurrent_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A style finds its line by name, so names must be unique among plotted series; a style
      // without a line is ignored.
      var timeSeriesStyle = sender as TimeSeriesStyle;
      if (timeSeriesStyle == null)
        return;
      var lines = Chart.Series.OfType<TimeSeriesLine>().ToList();
      // Matched by name, which identifies the series.
      var tsLine = lines.Find(l => l.Name == timeSeriesStyle.Name); // adapt it to the pie series too
      if (tsLine == null)
        return;
      tsLine.Style.Assign(timeSeriesStyle);

      UpdateTsStyle(tsLine.Style);
      // A change of Y axis moves the series between left and right, so both automatic unit titles
      // are rebuilt.
      if (e.PropertyName == "YAxis")
      {
        UpdateYAxesUnits();
      }
    }

    /// <summary>
    /// Timeseries charts style property changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void TimeSeriesChartStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Copies header and subheader settings onto the chart; SizeFloat keeps fractional point
      // sizes. PropertyCategory is accepted without effect because GetClickedItem sets it for the
      // property window, and any other name throws.
      switch (e.PropertyName)
      {
        case "TitleVisible":
          Chart.Header.Visible = TimeSeriesChartStyle.TitleVisible;
          RefreshAnnotations();
          break;
        case "TitleText":
          Chart.Header.Text = TimeSeriesChartStyle.TitleText;
          RefreshAnnotations();
          break;
        case "TitleFont":
          Chart.Header.Font = new ChartFont(Chart.Chart, TimeSeriesChartStyle.TitleFont) { SizeFloat = TimeSeriesChartStyle.TitleFont.Size };
          Chart.Header.Invalidate();
          RefreshAnnotations();
          break;
        case "SubTitleVisible":
          Chart.SubHeader.Visible = TimeSeriesChartStyle.SubTitleVisible;
          RefreshAnnotations();
          break;
        case "SubTitleText":
          Chart.SubHeader.Text = TimeSeriesChartStyle.SubTitleText;
          RefreshAnnotations();
          break;
        case "SubTitleFont":
          Chart.SubHeader.Font = new ChartFont(Chart.Chart, TimeSeriesChartStyle.SubTitleFont) { SizeFloat = TimeSeriesChartStyle.SubTitleFont.Size };
          Chart.SubHeader.Invalidate();
          RefreshAnnotations();
          break;
        default:
          if (e.PropertyName != "PropertyCategory")
            throw new ArgumentException(string.Format("Property {0} is not handled", e.PropertyName));
          break;
      }
    }

    /// <summary>
    /// Finds the ts line.
    /// </summary>
    /// <param name="data">The data.</param>
    private TimeSeriesLine FindTsLine(TimeSeriesData data)
    {
      // Returns the first TimeSeriesLine whose Tag equals data, or null.
      for (var s = 0; s < Chart.Series.Count; s++)
      {
        var series = Chart.Series[s];
        // find the series
        var tsLine = series as TimeSeriesLine;
        if (tsLine != null && data.Equals(tsLine.Tag))
          return tsLine;
      }

      return null;
    }

    /// <summary>
    /// The sequence of some of the items are changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="SeriesSequenceEventArgs"/> instance containing the event data.</param>
    private void TimeSeriesChartStyle_SequenceChanged(object sender, SeriesSequenceEventArgs e)
    {
      // Moves the named line one step in the series list in the direction given by the event.
      var series = sender as SeriesStyle;
      if (series == null) return;
      var lines = Chart.Series.OfType<TimeSeriesLine>().ToList();
      var tsLine = lines.Find(l => l.Name == series.Name); // adapt it to the pie series too
      if (tsLine == null) return;
      OrderTimeSeriesLine(tsLine, e.MoveUp);
    }
    #endregion Series

    /// <summary>
    /// Called once per bottom label; it may strip the date line so the date is not repeated under
    /// every tick. The tick step, turned into a TimeSpan, picks a rounding unit: over 12 hours Day,
    /// over 30 minutes Hour, over 30 seconds Minute, otherwise Second. A one-hour step is 60
    /// minutes, so it rounds to hours.
    /// </summary>
    private void Bottom_GetAxisDrawLabel(object sender, GetAxisDrawLabelEventArgs e)
    {
      // This code gets executed once per label.
      var axis = sender as Axis;
      if (axis == null) return;
      var start = DateTime.FromOADate(axis.Minimum);
      // Turns the label's pixel X back into an axis value; subtracting CalcIncrement gives the
      // value of the previous tick.
      double xPos = axis.CalcPosPoint(e.X);
      var end = DateTime.FromOADate(xPos);
      var prev = DateTime.FromOADate(xPos - axis.CalcIncrement);
      TimeUnitEnum dateTimeUnit = TimeUnitEnum.Secound;
      var timeSpan = end - prev;
      if (timeSpan.TotalHours > 12)
        dateTimeUnit = TimeUnitEnum.Day;
      else if (timeSpan.TotalMinutes > 30)
        dateTimeUnit = TimeUnitEnum.Hour;
      else if (timeSpan.TotalSeconds > 30)
        dateTimeUnit = TimeUnitEnum.Minute;
      else if (timeSpan.TotalMilliseconds > 500)
        dateTimeUnit = TimeUnitEnum.Secound;

      end = Round(end, dateTimeUnit);
      prev = Round(prev, dateTimeUnit);

      e.Text = ForceFormatDateTime(e.Text);
      // When the previous tick is inside the visible range and falls on the same calendar day
      // after rounding, only the time line is kept, so a date appears only on the first tick of
      // each day.
      if (prev >= start && prev.Year == end.Year && prev.Month == end.Month && prev.Day == end.Day) // It is in the beginning
      {
        e.Text = e.Text.Split('\n')[0];
        return;
      }
      // The date is also dropped when the previous tick lies at least one full step before the
      // axis start, both as raw values and after rounding to the step.
      var startRounded = Round(start, timeSpan);
      var prev2 = DateTime.FromOADate(xPos - axis.CalcIncrement);
      var prev2Rounded = Round(prev2, timeSpan);
      if (startRounded - prev2Rounded >= timeSpan && start - prev2 >= timeSpan)
        e.Text = e.Text.Split('\n')[0];
    }

    /// <summary>
    /// Reformats a two-line label with the style's own time and date formats. Parts that cannot be
    /// parsed are kept as they came, and an empty date part leaves only the time line.
    /// </summary>
    private string ForceFormatDateTime(string str)
    {
      var dateTimes = str.Split('\n');
      var time = dateTimes[0];
      var date = string.Empty;
      DateTime resultT;
      time = DateTime.TryParse(time, out resultT) ? resultT.ToString(_timeSeriesChartStyle.TimeSeriesXAxis.LabelFormatTime) : dateTimes[0];
      // if there is a date we need to force set it too
      if (dateTimes.Length == 2)
      {
        var replacement = @"/";
        date = dateTimes[1];
        // A copy of the culture is needed because the current culture is read-only. In .NET format
        // strings "/" stands for the culture's date separator, so forcing it to "/" makes a "/" in
        // LabelFormatDate come out as a literal slash.
        var cultureToUse = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        DateTime result;
        // The label is read in the style's own date format first, so day and month keep their places.
        if (DateTime.TryParseExact(date, _timeSeriesChartStyle.TimeSeriesXAxis.LabelFormatDate, CultureInfo.CurrentCulture, DateTimeStyles.None, out result) ||
            DateTime.TryParse(date, CultureInfo.CurrentCulture, DateTimeStyles.None, out result)) // formats the date
        {
          if (_timeSeriesChartStyle.TimeSeriesXAxis.LabelFormatDate.Contains(replacement) && 
              cultureToUse.DateTimeFormat.DateSeparator != replacement)
          {
              cultureToUse.DateTimeFormat.DateSeparator = replacement;
          }
          date = result.ToString(_timeSeriesChartStyle.TimeSeriesXAxis.LabelFormatDate, cultureToUse);

        }
        else
        {
          date = dateTimes[1];
        }
      }

      var stringToReturn = time;
      if (!string.IsNullOrEmpty(date))
        stringToReturn += "\n" + date;
      return stringToReturn;
    }

    /// <summary>
    /// Handles the MouseDown event of the Chart control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    private void Chart_MouseDown(object sender, MouseEventArgs e)
    {
      // Only the right button picks what the property window should show.
      if (e.Button != MouseButtons.Right)
        return;
      GetClickedItem(e.X, e.Y);
    }

    #region TimeSeriesChart
    /// <summary>
    /// Gets the clicked item.
    /// </summary>
    private object GetClickedItem(int x, int y)
    {
      // Hit tests run in a fixed order and the first match wins: header, visible series lines,
      // bottom axis, left axis, right axis, legend, annotations, then the plot area. Each match
      // sets PropertyCategory on the style. A series or label match also makes it current in the
      // presenter. A click on nothing falls back to General.
      if (Chart.Header.Clicked(x, y))
      {
        TimeSeriesChartStyle.PropertyCategory = PropertyCategory.Title;
        return Chart.Header;
      }

      bool leftAxis;
      List<TimeSeriesStyle> timeseriesStyles;
      IEnumerable<TimeSeriesLabel> labelsInList;
      foreach (var series in Chart.Series)
      {
        var line = series as TimeSeriesLine;
        if (line != null && line.Style.LineVisible)
        {
          // A style YAxis of 0 uses the left axis for pixel positions; any other value uses the
          // right.
          leftAxis = line.Style.YAxis == 0;
          if (FindByXy(line, x, y, leftAxis))
          {
            TimeSeriesChartStyle.PropertyCategory = PropertyCategory.Series;
            timeseriesStyles = TimeSeriesChartStyle.TimeSeriesStyleCollection.Where(s => s.Name == line.Name).ToList();
            if (TimeSeriesStylePresenter != null && timeseriesStyles.Any())
              TimeSeriesStylePresenter.TimeSeriesStyleCurrent = timeseriesStyles[0];
            return series;
          }
        }
      }

      // Bottom axis labels count as hits only when horizontal; vertical labels are matched only by
      // the axis itself.
      if (Chart.Axes.Bottom.Clicked(x, y) ||
         (TimeSeriesChartStyle.TimeSeriesXAxis.LabelOrientation == Orientation.Horizontal &&
          Chart.Axes.Bottom.Labels.Clicked(x, y) > -1))
      {
        TimeSeriesChartStyle.PropertyCategory = PropertyCategory.XAxis;
        return Chart.Axes.Bottom;
      }

      if (Chart.Axes.Left.Clicked(x, y) ||
           Chart.Axes.Left.Labels.Clicked(x, y) > -1)
      {
        TimeSeriesChartStyle.PropertyCategory = PropertyCategory.YAxisLeft;
        return Chart.Axes.Left;
      }

      if (Chart.Axes.Right.Clicked(x, y) ||
          Chart.Axes.Right.Labels.Clicked(x, y) > -1)
      {
        TimeSeriesChartStyle.PropertyCategory = PropertyCategory.YAxisRight;
        return Chart.Axes.Right;
      }

      if (Chart.Legend.Clicked(x, y) > -1)
      {
        TimeSeriesChartStyle.PropertyCategory = PropertyCategory.Legend;
        return Chart.Legend;
      }

      foreach (var tool in Chart.Tools)
      {
        var annotation = tool as Annotation;
        // The test uses strict bounds, so a click exactly on the frame edge does not select the
        // label.
        if (annotation != null && annotation.Shape.Left < x && annotation.Shape.Right > x && annotation.Shape.Bottom > y && annotation.Shape.Top < y)
        {
          TimeSeriesChartStyle.PropertyCategory = PropertyCategory.TimeSeriesLabel;
          // The annotation's Tag is the label Id; ElementAt(0) expects a label with that Id to
          // still be in the collection.
          labelsInList = TimeSeriesChartStyle.TimeSeriesLabelCollection.Where(l => l.Id == annotation.Tag.ToString());
          if (TimeSeriesStylePresenter != null)
            TimeSeriesStylePresenter.TimeSeriesLabelCurrent = labelsInList.ElementAt(0);
          return annotation;
        }
      }
      if (Chart.Chart.CalcClickedPart(new Point(x,y)).Part == ChartClickedPartStyle.ChartRect)
      {
        TimeSeriesChartStyle.PropertyCategory = PropertyCategory.Panel;
        return null;
      }

      TimeSeriesChartStyle.PropertyCategory = PropertyCategory.General;
      return null;
    }

    /// <summary>
    /// Hit-tests a line segment by segment between consecutive visible points, counting a hit when
    /// the click is under 5 pixels from a segment by DistanceFromPointToLine. Lines with more than
    /// 10000 visible points are never hit. Data values are turned into pixels through the bottom
    /// axis and the left or right axis, as leftAxis selects.
    /// </summary>
    private bool FindByXy(Series line, int x, int y, bool leftAxis = true)
    {
      var tsd = line.Tag as TimeSeriesData;
      if (tsd == null) return false;
      if (line.LastVisibleIndex - line.FirstVisibleIndex > 10000) return false; // Optimization (performance)
      for (var i = line.FirstVisibleIndex; i < line.LastVisibleIndex; i++)
      {
        var xValue = Chart.Axes.Bottom.CalcXPosValue(tsd.XValues[i]);
        var xNextValue = Chart.Axes.Bottom.CalcXPosValue(tsd.XValues[i + 1]);
        var yValue = Chart.Axes.Left.CalcYPosValue(tsd.YValues[i]);
        var yNextValue = Chart.Axes.Left.CalcYPosValue(tsd.YValues[i + 1]);
        if (!leftAxis)
        {
          yValue = Chart.Axes.Right.CalcYPosValue(tsd.YValues[i]);
          yNextValue = Chart.Axes.Right.CalcYPosValue(tsd.YValues[i + 1]);
        }
        if (DistanceFromPointToLine(new Point(x, y), new Point(xValue, yValue), new Point(xNextValue, yNextValue)) < 5)
          return true;
      }
      return false;
    }
    #endregion TimeSeriesChart
    #region Time tricks

    /// <summary>
    /// Rounds to the nearest whole unit, with halves rounding up: 10:29:30 to Minute gives
    /// 10:30:00, and 10:30 to Hour gives 11:00. A unit not listed returns DateTime.MinValue, and
    /// the result's Kind is Unspecified.
    /// </summary>
    private static DateTime Round(DateTime d, TimeUnitEnum dateTimeUnit)
    {
      DateTime result = default(DateTime);
      switch (dateTimeUnit)
      {
        case TimeUnitEnum.Secound:
          result = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
          if (d.Millisecond >= 500) // Round
            result = result.AddSeconds(1);
          break;
        case TimeUnitEnum.Minute:
          result = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
          if (d.Second >= 30)
            result = result.AddMinutes(1);
          break;
        case TimeUnitEnum.Hour:
          result = new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0);
          if (d.Minute >= 30)
            result = result.AddHours(1);
          break;
        case TimeUnitEnum.Day:
          result = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
          if (d.Hour >= 12)
            result = result.AddDays(1);
          break;
      }
      return result;
    }

    /// <summary>
    /// To round up or down depending on the round mode
    /// http://stackoverflow.com/a/860171
    /// </summary>
    /// <param name="d">DateTime value to be rounded</param>
    /// <param name="timespan">Timespan to round to</param> 
    public static DateTime Round(DateTime d, TimeSpan timespan)
    {
      // A zero span would divide by zero below, so the value is returned unchanged.
      if (timespan.Ticks == 0)
        return d;

      // The remainder is how far d lies past the previous multiple of the span. Rounding to 5
      // minutes, 10:07 is 2 minutes past, which is not more than half, so the result is 10:05;
      // 10:08 is 3 minutes past, so it is 10:10. An exact half rounds down, and Kind is kept.
      var halfMiddle = d.Ticks%timespan.Ticks;

      bool roundUp = halfMiddle > timespan.Ticks/2;

      var diff = roundUp ? timespan.Ticks : 0;

      return new DateTime(d.Ticks + diff - halfMiddle, d.Kind);
    }
    #endregion Time tricks

    /// <summary>
    /// Sets only the name and font-based scaling (6 by 13 units); the chart itself comes from
    /// ChartControl.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      AutoScaleDimensions = new SizeF(6F, 13F);
      Name = "ChartTimeSeries";
      ResumeLayout(false);
    }
  }
}
