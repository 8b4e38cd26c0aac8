// Stand-in for the TeeChart charting library (series), written from the calls that this project's
// code makes: a series keeps X and Y value lists and draws its visible points one by one.
using System;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
  /// <summary>The vertical axis a series is drawn against.</summary>
  public enum VerticalAxis
  {
    /// <summary>The left axis.</summary>
    Left,
    /// <summary>The right axis.</summary>
    Right
  }

  /// <summary>Shapes of a series pointer.</summary>
  public enum PointerStyles
  {
    /// <summary>A square.</summary>
    Rectangle,
    /// <summary>A circle.</summary>
    Circle,
    /// <summary>A triangle pointing up.</summary>
    Triangle,
    /// <summary>A triangle pointing down.</summary>
    DownTriangle,
    /// <summary>A diamond.</summary>
    Diamond,
    /// <summary>A hexagon.</summary>
    Hexagon
  }

  /// <summary>Sort order of a value list.</summary>
  public enum ValueListOrder
  {
    /// <summary>Values stay in the order added.</summary>
    None,
    /// <summary>Ascending: a point is inserted after the last one with a smaller or equal X.</summary>
    Ascending
  }

  /// <summary>
  /// The values of one dimension (X or Y) of a series.
  /// </summary>
  public class ValueList
  {
    private readonly List<double> _values = new List<double>();

    /// <summary>Gets the value at the index.</summary>
    public double this[int index] => _values[index];

    /// <summary>Gets the number of values.</summary>
    public int Count => _values.Count;

    /// <summary>Gets or sets the order kept when values are added.</summary>
    public ValueListOrder Order { get; set; } = ValueListOrder.Ascending;

    /// <summary>Gets or sets whether the values are OLE dates.</summary>
    public bool DateTime { get; set; }

    internal void Insert(int i, double v) { _values.Insert(i, v); }

    internal void Clear() { _values.Clear(); }

    internal double Min()
    {
      var m = double.MaxValue;
      foreach (var v in _values) if (v < m) m = v;
      return m;
    }

    internal double Max()
    {
      var m = double.MinValue;
      foreach (var v in _values) if (v > m) m = v;
      return m;
    }
  }

  /// <summary>
  /// The marker drawn at the points of a series.
  /// </summary>
  public class SeriesPointer
  {
    private readonly Series _series;

    internal SeriesPointer(Series series) { _series = series; }

    /// <summary>Gets the fill of the marker.</summary>
    public ChartBrush Brush { get; } = new ChartBrush(Color.Empty);

    /// <summary>Gets the outline of the marker.</summary>
    public ChartPen Pen { get; } = new ChartPen(Color.Black);

    /// <summary>Gets or sets the half width in pixels.</summary>
    public int HorizSize { get; set; } = 4;

    /// <summary>Gets or sets the half height in pixels.</summary>
    public int VertSize { get; set; } = 4;

    /// <summary>Gets or sets the shape.</summary>
    public PointerStyles Style { get; set; }

    /// <summary>Gets the colour of the series.</summary>
    public Color Color => _series.Color;

    /// <summary>
    /// Draws the marker centred at (x, y) with the pen and brush of <paramref name="g"/>; an empty
    /// brush colour is replaced by <paramref name="color"/>.
    /// </summary>
    public void Draw(Graphics3D g, int x, int y, Color color)
    {
      if (!g.Drawing) return;
      int w = HorizSize, h = VertSize;
      var pts = new List<Point>();
      switch (Style)
      {
        case PointerStyles.Triangle: pts.AddRange(new[] { new Point(x, y - h), new Point(x + w, y + h), new Point(x - w, y + h) }); break;
        case PointerStyles.DownTriangle: pts.AddRange(new[] { new Point(x, y + h), new Point(x + w, y - h), new Point(x - w, y - h) }); break;
        case PointerStyles.Diamond: pts.AddRange(new[] { new Point(x, y - h), new Point(x + w, y), new Point(x, y + h), new Point(x - w, y) }); break;
        case PointerStyles.Hexagon:
          for (var k = 0; k < 6; k++)
            pts.Add(new Point(x + (int)Math.Round(w * Math.Cos(k * Math.PI / 3)), y + (int)Math.Round(h * Math.Sin(k * Math.PI / 3))));
          break;
      }
      var brush = g.Brush;
      var fill = brush.Color.IsEmpty ? color : brush.Color;
      var gr = g.G;
      if (brush.Visible && fill.A > 0)
        using (var b = brush.Solid ? (Brush)new SolidBrush(fill) : new System.Drawing.Drawing2D.HatchBrush(brush.Style, fill, Color.Transparent))
        {
          if (Style == PointerStyles.Rectangle) gr.FillRectangle(b, x - w, y - h, 2 * w, 2 * h);
          else if (Style == PointerStyles.Circle) gr.FillEllipse(b, x - w, y - h, 2 * w, 2 * h);
          else gr.FillPolygon(b, pts.ToArray());
        }
      if (g.Pen.Draws)
      {
        var p = g.Pen.Gdi;
        if (Style == PointerStyles.Rectangle) gr.DrawRectangle(p, x - w, y - h, 2 * w, 2 * h);
        else if (Style == PointerStyles.Circle) gr.DrawEllipse(p, x - w, y - h, 2 * w, 2 * h);
        else gr.DrawPolygon(p, pts.ToArray());
      }
    }
  }

  /// <summary>
  /// A data series: X and Y values drawn against a horizontal and a vertical axis.
  /// </summary>
  public class Series : IDisposable
  {
    private Color _color = Color.Empty;
    private bool _active = true;
    private VerticalAxis _vertAxis;

    /// <summary>The fill brush of the series.</summary>
    protected ChartBrush bBrush = new ChartBrush(Color.Empty);

    /// <summary>Creates a series for the chart (it is drawn once added to the chart's series).</summary>
    public Series(Chart c)
    {
      Chart = c;
      Pointer = new SeriesPointer(this);
    }

    /// <summary>Gets the chart of the series.</summary>
    public Chart Chart { get; internal set; }

    /// <summary>Gets the X values.</summary>
    public ValueList XValues { get; } = new ValueList();

    /// <summary>Gets the Y values.</summary>
    public ValueList YValues { get; } = new ValueList { Order = ValueListOrder.None };

    /// <summary>Gets the number of points.</summary>
    public int Count => XValues.Count;

    /// <summary>Gets or sets the colour; the line pen and fill follow it.</summary>
    public Color Color
    {
      get { return _color; }
      set { _color = value; Pen.Color = value; bBrush.Color = value; Invalidate(); }
    }

    /// <summary>Gets the line pen.</summary>
    public ChartPen Pen { get; } = new ChartPen(Color.Empty);

    /// <summary>Gets the pointer (marker) of the points.</summary>
    public SeriesPointer Pointer { get; }

    /// <summary>Gets or sets the text shown in the legend.</summary>
    public string Title { get; set; } = string.Empty;

    /// <summary>Gets or sets whether the series is drawn and listed in the legend.</summary>
    public bool Active
    {
      get { return _active; }
      set { _active = value; Invalidate(); }
    }

    /// <summary>Gets or sets the vertical axis.</summary>
    public VerticalAxis VertAxis
    {
      get { return _vertAxis; }
      set { _vertAxis = value; Invalidate(); }
    }

    /// <summary>Gets the horizontal axis (the bottom axis).</summary>
    public Axis GetHorizAxis => Chart.Axes.Bottom;

    /// <summary>Gets the vertical axis.</summary>
    public Axis GetVertAxis => VertAxis == VerticalAxis.Right ? Chart.Axes.Right : Chart.Axes.Left;

    /// <summary>Gets the first index inside the horizontal axis range (as of the last paint).</summary>
    public int FirstVisibleIndex { get; private set; }

    /// <summary>
    /// Gets the last index inside the horizontal axis range, or the point just after it, so that
    /// a line reaches the edge (as of the last paint).
    /// </summary>
    public int LastVisibleIndex { get; private set; } = -1;

    /// <summary>Gets or sets any object.</summary>
    public object Tag { get; set; }

    /// <summary>Adds a point and returns its index.</summary>
    public int Add(double x, double y)
    {
      var i = XValues.Count;
      if (XValues.Order == ValueListOrder.Ascending)
        while (i > 0 && XValues[i - 1] > x) i--;
      XValues.Insert(i, x);
      YValues.Insert(i, y);
      return i;
    }

    /// <summary>Removes all points.</summary>
    public void Clear()
    {
      XValues.Clear();
      YValues.Clear();
      Invalidate();
    }

    /// <summary>The smallest X value (double.MinValue with no points).</summary>
    public double MinXValue() { return Count == 0 ? double.MinValue : XValues.Min(); }

    /// <summary>The largest X value (double.MaxValue with no points).</summary>
    public double MaxXValue() { return Count == 0 ? double.MaxValue : XValues.Max(); }

    /// <summary>The smallest Y value (double.MinValue with no points).</summary>
    public virtual double MinYValue() { return Count == 0 ? double.MinValue : YValues.Min(); }

    /// <summary>The largest Y value (double.MaxValue with no points).</summary>
    public virtual double MaxYValue() { return Count == 0 ? double.MaxValue : YValues.Max(); }

    /// <summary>Repaints the chart.</summary>
    public void Invalidate()
    {
      Chart?.Invalidate();
    }

    /// <summary>Releases the series.</summary>
    public void Dispose()
    {
      Clear();
    }

    /// <summary>Draws the point at the index; called for each visible index in turn.</summary>
    public virtual void DrawValue(int index) { }

    /// <summary>Prepares the drawing of the visible points.</summary>
    protected virtual void DoBeforeDrawValues() { }

    internal void Draw()
    {
      var axis = GetHorizAxis;
      double min = axis.IMin, max = axis.IMax;
      int first = Count, last = -1;
      for (var i = 0; i < Count; i++)
      {
        var x = XValues[i];
        if (x >= min && first == Count) first = i;
        if (x <= max) last = i;
      }
      if (last < Count - 1) last++;
      FirstVisibleIndex = first;
      LastVisibleIndex = last;
      if (first > last) return;
      DoBeforeDrawValues();
      for (var i = first; i <= last; i++) DrawValue(i);
    }

    internal bool Hit(Point p)
    {
      Point prev = Point.Empty;
      for (var i = Math.Max(0, FirstVisibleIndex - 1); i <= LastVisibleIndex && i < Count; i++)
      {
        var q = new Point(GetHorizAxis.CalcXPosValue(XValues[i]), GetVertAxis.CalcYPosValue(YValues[i]));
        if (i > Math.Max(0, FirstVisibleIndex - 1) && Distance(p, prev, q) < 4) return true;
        prev = q;
      }
      return false;
    }

    private static double Distance(Point p, Point a, Point b)
    {
      double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
      var t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
      dx = a.X + t * dx - p.X;
      dy = a.Y + t * dy - p.Y;
      return Math.Sqrt(dx * dx + dy * dy);
    }
  }

  /// <summary>
  /// A line series. The project's series derive from it and draw their points themselves
  /// (DrawValue), so it adds nothing to <see cref="Series"/>.
  /// </summary>
  public class Line : Series
  {
    /// <summary>Creates a line series for the chart.</summary>
    public Line(Chart c) : base(c) { }
  }
}
