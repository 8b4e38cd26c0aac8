using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Steema.TeeChart;

namespace LANNOLOR.Chart.TimeSeries
{
  /// <summary>
  /// Base control of the charts: hosts a docked <see cref="TChart"/> with a right-click menu, and
  /// passes the time-axis range of a user zoom or pan on to its neighbour charts.
  /// </summary>
  public class ChartControl : UserControl
  {
    private readonly IContainer _components = new Container();

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ChartControl()
    {
      Chart = new TChart { Dock = DockStyle.Fill };
      var menu = new ContextMenuStrip(_components);
      menu.Items.Add("Properties", null, TsmiProperties_Click);
      Chart.ContextMenuStrip = menu;
      Chart.Zoomed += Chart_PanOrZoomed;
      Chart.UndoneZoom += Chart_PanOrZoomed;
      Chart.Scroll += Chart_PanOrZoomed;
      Controls.Add(Chart);
    }

    /// <summary>
    /// Raised after the user zooms, unzooms or pans the chart, and on a neighbour that follows.
    /// </summary>
    public event EventHandler PanOrZoomed;

    /// <summary>
    /// Gets the chart.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public TChart Chart { get; private set; }

    /// <summary>
    /// Gets the container of the control's components.
    /// </summary>
    protected IContainer Components
    {
      get { return _components; }
    }

    /// <summary>
    /// Gets or sets whether the chart and its neighbours that also synchronise follow each
    /// other's time axis.
    /// </summary>
    [DefaultValue(false)]
    public bool DoesSynchronizeNeighbor { get; set; }

    /// <summary>
    /// Called by the Properties item of the right-click menu.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public virtual void TsmiProperties_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Gets the charts that follow this chart's time axis: the sibling chart controls in the same
    /// parent that also synchronise.
    /// </summary>
    protected virtual IEnumerable<ChartControl> GetNeighborCharts()
    {
      if (!DoesSynchronizeNeighbor || Parent == null)
        return new List<ChartControl>();
      return Parent.Controls.OfType<ChartControl>()
        .Where(c => c != this && c.DoesSynchronizeNeighbor)
        .ToList();
    }

    /// <summary>
    /// Writes a value label of a vertical axis with the axis's decimal count and, when chosen,
    /// thousands separator. The chart writes labels in the current culture; a text that is not a
    /// number is left as it is.
    /// </summary>
    /// <param name="axis">The style of the axis.</param>
    /// <param name="e">The label.</param>
    protected void GetAxisDrawLabel(YAxis axis, GetAxisDrawLabelEventArgs e)
    {
      double value;
      if (!double.TryParse(e.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
        return;
      e.Text = value.ToString((axis.LabelUse1000Separator ? "N" : "F") + axis.LabelDecimalCount, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Repaints the chart with its current extents and gives its time-axis range to the
    /// neighbours.
    /// </summary>
    public void UpdateChartExtent()
    {
      Chart.Refresh();
      SynchronizeNeighbors();
    }

    /// <summary>
    /// Sets the axes back to the automatic range of all data, then acts as after a user zoom.
    /// </summary>
    public void FullExtent()
    {
      foreach (var axis in new[] { Chart.Axes.Left, Chart.Axes.Right, Chart.Axes.Bottom })
        axis.SetMinMax(double.MinValue, double.MaxValue);
      Chart.Refresh();
      OnPanOrZoomed();
    }

    /// <summary>
    /// Lays the chart out again for its size, legend and margins, and repaints it.
    /// </summary>
    public void UpdateChartPanelExtent()
    {
      PerformLayout();
      Chart.Refresh();
    }

    /// <summary>
    /// Gets the data range of each axis from the active series, without missing values.
    /// AxesMinMax holds min/max pairs for the Left, Top, Right and Bottom axes in that order;
    /// an axis without data keeps double.MaxValue and double.MinValue.
    /// </summary>
    public ZoomSnapshot GetDataMinMaxSnapshot()
    {
      var minMax = new double[8];
      for (var i = 0; i < 8; i += 2)
      {
        minMax[i] = double.MaxValue;
        minMax[i + 1] = double.MinValue;
      }
      foreach (var series in Chart.Series.Where(s => s.Active))
      {
        var line = series as DataLine;
        var v = series.GetVertAxis == Chart.Axes.Right ? 4 : 0;
        var h = series.GetHorizAxis == Chart.Axes.Bottom ? 6 : 2;
        for (var i = 0; i < series.YValues.Count; i++)
        {
          if (line != null && line.IsNull(i)) continue;
          Widen(minMax, v, series.YValues[i]);
          Widen(minMax, h, series.XValues[i]);
        }
      }
      return new ZoomSnapshot { AxesMinMax = minMax };
    }

    /// <summary>
    /// Releases the components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        _components.Dispose();
      base.Dispose(disposing);
    }

    private static void Widen(double[] minMax, int index, double value)
    {
      minMax[index] = Math.Min(minMax[index], value);
      minMax[index + 1] = Math.Max(minMax[index + 1], value);
    }

    private void Chart_PanOrZoomed(object sender, EventArgs e)
    {
      OnPanOrZoomed();
    }

    private void OnPanOrZoomed()
    {
      var handler = PanOrZoomed;
      if (handler != null)
        handler(this, EventArgs.Empty);
      SynchronizeNeighbors();
    }

    /// <summary>
    /// Gives the time-axis range to each neighbour, which repaints and raises PanOrZoomed.
    /// </summary>
    private void SynchronizeNeighbors()
    {
      if (!DoesSynchronizeNeighbor)
        return;
      var bottom = Chart.Axes.Bottom;
      foreach (var chart in GetNeighborCharts())
      {
        chart.Chart.Axes.Bottom.SetMinMax(bottom.Minimum, bottom.Maximum);
        chart.Chart.Invalidate();
        var handler = chart.PanOrZoomed;
        if (handler != null)
          handler(chart, EventArgs.Empty);
      }
    }
  }
}
