// Stand-in for the TeeChart charting library (axes), written from the calls that this project's
// code makes: an axis maps values to pixels linearly and draws its line, grid, ticks, labels and
// title.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
  /// <summary>Handles <see cref="Axis.GetAxisDrawLabel"/>.</summary>
  public delegate void GetAxisDrawLabelEventHandler(object sender, GetAxisDrawLabelEventArgs e);

  /// <summary>
  /// A tick label about to be drawn: its formatted text, which the handler may change, and its
  /// X pixel (the tick position on a horizontal axis, the label's edge next to a vertical one).
  /// </summary>
  public class GetAxisDrawLabelEventArgs : EventArgs
  {
    /// <summary>Gets or sets the text drawn.</summary>
    public string Text { get; set; }

    /// <summary>Gets or sets the X pixel.</summary>
    public int X { get; set; }
  }

  /// <summary>The line of an axis grid.</summary>
  public class GridPen : ChartPen
  {
    internal GridPen(Axis axis) : base(Color.LightGray)
    {
      Style = DashStyle.Dot;
      Changed = axis.Repaint;
    }
  }

  /// <summary>The title of an axis.</summary>
  public class AxisTitle
  {
    private readonly Axis _axis;
    private string _text = string.Empty;
    private ChartFont _font;
    private bool _visible;

    internal AxisTitle(Axis axis, bool visible)
    {
      _axis = axis;
      _font = new ChartFont(axis.Chart, System.Windows.Forms.Control.DefaultFont);
      _visible = visible;
    }

    /// <summary>Gets or sets the text.</summary>
    public string Text { get { return _text; } set { _text = value; Invalidate(); } }

    /// <summary>Gets or sets the font.</summary>
    public ChartFont Font { get { return _font; } set { _font = value; Invalidate(); } }

    /// <summary>Gets or sets whether the chart draws the title.</summary>
    public bool Visible { get { return _visible; } set { _visible = value; Invalidate(); } }

    /// <summary>Asks the chart to repaint (the next paint uses the current values).</summary>
    public void Invalidate() { _axis.Repaint(); }
  }

  /// <summary>The tick labels of an axis.</summary>
  public class AxisLabels
  {
    internal readonly List<Rectangle> Bounds = new List<Rectangle>();
    private readonly Axis _axis;
    private ChartFont _font;
    private int _angle, _customSize;
    private string _valueFormat = "#,##0.###", _dateTimeFormat = string.Empty;
    private bool _labelsAsLocalTime;

    internal AxisLabels(Axis axis)
    {
      _axis = axis;
      _font = new ChartFont(axis.Chart, System.Windows.Forms.Control.DefaultFont);
    }

    /// <summary>Gets or sets the font.</summary>
    public ChartFont Font { get { return _font; } set { _font = value; _axis.Repaint(); } }

    /// <summary>Gets or sets the angle of the text in degrees (0 or 90).</summary>
    public int Angle { get { return _angle; } set { _angle = value; _axis.Repaint(); } }

    /// <summary>Gets or sets the number format of a value axis.</summary>
    public string ValueFormat { get { return _valueFormat; } set { _valueFormat = value; _axis.Repaint(); } }

    /// <summary>Gets or sets the date format of a date axis; empty picks one by the tick step.</summary>
    public string DateTimeFormat { get { return _dateTimeFormat; } set { _dateTimeFormat = value; _axis.Repaint(); } }

    /// <summary>Gets or sets the size of the label band in pixels (0: measured).</summary>
    public int CustomSize { get { return _customSize; } set { _customSize = value; _axis.Repaint(); } }

    /// <summary>Gets or sets whether dates are turned from UTC to local time.</summary>
    public bool LabelsAsLocalTime { get { return _labelsAsLocalTime; } set { _labelsAsLocalTime = value; _axis.Repaint(); } }

    /// <summary>Returns the index of the label drawn at the point, or -1.</summary>
    public int Clicked(int x, int y)
    {
      return Bounds.FindIndex(r => r.Contains(x, y));
    }
  }

  /// <summary>
  /// A chart axis. The range is automatic (from the data of the series drawn against it) unless
  /// set; a bound set to double.MinValue or double.MaxValue is automatic again.
  /// </summary>
  public class Axis
  {
    private const int TickLength = 4;
    private Chart _chart;
    private double _min, _max;
    private bool _autoMin = true, _autoMax = true;
    private int _labelsWidth;
    private double _increment;
    private bool _visible = true, _horizontal, _otherSide, _inverted;
    private double _relativePosition, _wantedIncrement, _minAxisIncrement;
    private int _minimumOffset, _maximumOffset, _minorTickCount = 3;
    internal double IMin = 0, IMax = 1;
    internal int IStartPos, IEndPos = 1;
    internal readonly List<double> Ticks = new List<double>();

    /// <summary>Creates an axis for a chart; it is drawn once added to the chart's custom axes.</summary>
    public Axis(IContainer container) : this(null, false, false) { }

    internal Axis(Chart c, bool horizontal, bool otherSide)
    {
      SetChart(c);
      _horizontal = horizontal;
      _otherSide = otherSide;
      Grid = new GridPen(this);
      AxisPen = new ChartPen(Color.Black) { Changed = Repaint };
      Labels = new AxisLabels(this);
      Title = new AxisTitle(this, horizontal);
    }

    /// <summary>Raised for each tick label before it is drawn.</summary>
    public event GetAxisDrawLabelEventHandler GetAxisDrawLabel;

    /// <summary>Gets or sets whether the axis is drawn.</summary>
    public bool Visible { get { return _visible; } set { _visible = value; Repaint(); } }

    /// <summary>Gets or sets whether the axis runs horizontally.</summary>
    public bool Horizontal { get { return _horizontal; } set { _horizontal = value; Repaint(); } }

    /// <summary>Gets or sets whether the axis is on the right (or top) side.</summary>
    public bool OtherSide { get { return _otherSide; } set { _otherSide = value; Repaint(); } }

    /// <summary>Gets or sets the place of a custom axis in percent of the plot width or height.</summary>
    public double RelativePosition { get { return _relativePosition; } set { _relativePosition = value; Repaint(); } }

    /// <summary>Gets or sets whether values grow leftwards (horizontal) or downwards (vertical).</summary>
    public bool Inverted { get { return _inverted; } set { _inverted = value; Repaint(); } }

    /// <summary>Gets or sets the pixels left free before the minimum.</summary>
    public int MinimumOffset { get { return _minimumOffset; } set { _minimumOffset = value; Repaint(); } }

    /// <summary>Gets or sets the pixels left free after the maximum.</summary>
    public int MaximumOffset { get { return _maximumOffset; } set { _maximumOffset = value; Repaint(); } }

    /// <summary>Gets or sets the wanted tick step (0: automatic).</summary>
    public double Increment { get { return _wantedIncrement; } set { _wantedIncrement = value; Repaint(); } }

    /// <summary>Gets or sets the smallest tick step.</summary>
    public double MinAxisIncrement { get { return _minAxisIncrement; } set { _minAxisIncrement = value; Repaint(); } }

    /// <summary>Gets or sets the number of minor ticks between two labels.</summary>
    public int MinorTickCount { get { return _minorTickCount; } set { _minorTickCount = value; Repaint(); } }

    /// <summary>Gets the pen of the axis line.</summary>
    public ChartPen AxisPen { get; }

    /// <summary>Gets the grid lines.</summary>
    public GridPen Grid { get; }

    /// <summary>Gets the tick labels.</summary>
    public AxisLabels Labels { get; }

    /// <summary>
    /// Gets the title. Room is kept for a title text; the chart draws it when Visible, which
    /// starts true on horizontal axes only (this project draws the vertical axes' titles itself).
    /// </summary>
    public AxisTitle Title { get; }

    /// <summary>Gets the pixel position of the axis line (as of the last paint).</summary>
    public int Position { get; internal set; }

    /// <summary>Gets or sets the smallest value shown.</summary>
    public double Minimum
    {
      get { return _autoMin ? (Horizontal ? MinXValue : MinYValue) : _min; }
      set { SetBound(ref _min, ref _autoMin, value); }
    }

    /// <summary>Gets or sets the largest value shown.</summary>
    public double Maximum
    {
      get { return _autoMax ? (Horizontal ? MaxXValue : MaxYValue) : _max; }
      set { SetBound(ref _max, ref _autoMax, value); }
    }

    /// <summary>Sets both bounds, in either order.</summary>
    public void SetMinMax(double a, double b)
    {
      Minimum = Math.Min(a, b);
      Maximum = Math.Max(a, b);
    }

    /// <summary>Sets both bounds as dates, in either order.</summary>
    public void SetMinMax(DateTime a, DateTime b)
    {
      SetMinMax(a.ToOADate(), b.ToOADate());
    }

    /// <summary>Gets the smallest X value of the active series on this axis (double.MinValue without data).</summary>
    public double MinXValue => Extreme(s => s.MinXValue(), true);

    /// <summary>Gets the largest X value of the active series on this axis (double.MaxValue without data).</summary>
    public double MaxXValue => Extreme(s => s.MaxXValue(), false);

    /// <summary>Gets the smallest Y value of the active series on this axis (double.MinValue without data).</summary>
    public double MinYValue => Extreme(s => s.MinYValue(), true);

    /// <summary>Gets the largest Y value of the active series on this axis (double.MaxValue without data).</summary>
    public double MaxYValue => Extreme(s => s.MaxYValue(), false);

    /// <summary>Gets the tick step of the labels (as of the last layout).</summary>
    public double CalcIncrement => _increment;

    /// <summary>Gets the pixel of a value, counted from the start (left or top) of the axis.</summary>
    public int CalcXPosValue(double value)
    {
      var f = Fraction(value, Horizontal && Inverted);
      return Round(IStartPos + MinimumOffset + f * (IEndPos - IStartPos - MinimumOffset - MaximumOffset));
    }

    /// <summary>Gets the pixel of a value, counted upwards from the end (bottom) of the axis.</summary>
    public int CalcYPosValue(double value)
    {
      var f = Fraction(value, !Horizontal && Inverted);
      return Round(IEndPos - MinimumOffset - f * (IEndPos - IStartPos - MinimumOffset - MaximumOffset));
    }

    /// <summary>Gets the pixel of a value along the axis.</summary>
    public int CalcPosValue(double value)
    {
      return Horizontal ? CalcXPosValue(value) : CalcYPosValue(value);
    }

    /// <summary>Gets the value at a pixel along the axis.</summary>
    public double CalcPosPoint(int pixel)
    {
      double size = Math.Max(1, IEndPos - IStartPos - MinimumOffset - MaximumOffset);
      var f = Horizontal ? (pixel - IStartPos - MinimumOffset) / size : (IEndPos - MinimumOffset - pixel) / size;
      if (Inverted) f = 1 - f;
      return IMin + f * (IMax - IMin);
    }

    /// <summary>Gets the width in pixels of the widest label drawn.</summary>
    public int MaxLabelsWidth()
    {
      return _labelsWidth;
    }

    /// <summary>Tells whether the point is on the axis line.</summary>
    public bool Clicked(int x, int y)
    {
      if (!Visible || !IsShown) return false;
      return Horizontal
        ? Math.Abs(y - Position) <= 3 && x >= IStartPos && x <= IEndPos
        : Math.Abs(x - Position) <= 3 && y >= IStartPos && y <= IEndPos;
    }

    internal bool IsCustom;

    internal void SetChart(Chart c) { _chart = c; }

    internal Chart Chart => _chart;

    /// <summary>Asks the chart of the axis, once it has one, to repaint.</summary>
    internal void Repaint() { _chart?.Invalidate(); }

    internal bool IsShown => IsCustom || BoundSeries().Any();

    internal void Automatic()
    {
      _autoMin = _autoMax = true;
      AdjustRange();
    }

    private void SetBound(ref double field, ref bool auto, double value)
    {
      auto = double.IsNaN(value) || Math.Abs(value) >= 1e300;
      field = value;
      AdjustRange();
      Repaint();
    }

    private static int Round(double v)
    {
      return (int)Math.Round(Math.Max(-1e6, Math.Min(1e6, v)));
    }

    private double Fraction(double value, bool inverted)
    {
      var f = (value - IMin) / (IMax - IMin);
      return inverted ? 1 - f : f;
    }

    private IEnumerable<Series> BoundSeries(bool withData = true)
    {
      if (_chart == null) return Enumerable.Empty<Series>();
      return _chart.Series.Where(s => s.Active && (!withData || s.Count > 0) &&
                                       (s.GetHorizAxis == this || s.GetVertAxis == this));
    }

    private double Extreme(Func<Series, double> f, bool min)
    {
      var values = BoundSeries().Select(f).Where(v => Math.Abs(v) < 1e300).ToList();
      if (values.Count == 0) return min ? double.MinValue : double.MaxValue;
      return min ? values.Min() : values.Max();
    }

    /// <summary>Works out the range used for drawing and mapping.</summary>
    internal void AdjustRange()
    {
      double lo = Minimum, hi = Maximum;
      bool noLo = Math.Abs(lo) >= 1e300 || double.IsNaN(lo), noHi = Math.Abs(hi) >= 1e300 || double.IsNaN(hi);
      if (noLo && noHi) { lo = 0; hi = 1; }
      else if (noLo) lo = hi - 1;
      else if (noHi) hi = lo + 1;
      if (hi < lo) { var t = lo; lo = hi; hi = t; }
      if (hi - lo < 1e-12 * Math.Max(1, Math.Abs(lo)))
      {
        var d = IsDate || Math.Abs(lo) < 1e-6 ? 1 : Math.Abs(lo) * 0.1;
        lo -= d;
        hi += d;
      }
      IMin = lo;
      IMax = hi;
    }

    internal bool IsDate => BoundSeries(false).Any(s => Horizontal ? s.XValues.DateTime : s.YValues.DateTime);

    /// <summary>Formats the label of a value.</summary>
    internal string Format(double v)
    {
      if (IsDate && v > -657435 && v < 2958465)
      {
        var d = DateTime.FromOADate(v);
        if (Labels.LabelsAsLocalTime) d = DateTime.SpecifyKind(d, DateTimeKind.Utc).ToLocalTime();
        var f = string.IsNullOrEmpty(Labels.DateTimeFormat) ? (_increment >= 1 ? "d" : "g") : Labels.DateTimeFormat;
        return d.ToString(f, CultureInfo.CurrentCulture);
      }
      if (Math.Abs(v) < 1e-12 * Math.Max(1, IMax - IMin)) v = 0;
      return v.ToString(Labels.ValueFormat, CultureInfo.CurrentCulture);
    }

    private SizeF LabelSize(Graphics3D g, string text)
    {
      var s = g.MeasureString(Labels.Font, text);
      return Labels.Angle % 180 == 90 ? new SizeF(s.Height, s.Width) : s;
    }

    /// <summary>Works out the tick step and the ticks for the current range and extent.</summary>
    internal void CalcTicks(Graphics3D g)
    {
      AdjustRange();
      double range = IMax - IMin, size = Math.Max(1, IEndPos - IStartPos);
      double inc = Math.Max(Increment, MinAxisIncrement);
      _increment = inc > 0 ? inc : range;
      SizeF a = LabelSize(g, Format(IMin)), b = LabelSize(g, Format(IMax));
      var space = Horizontal ? Math.Max(a.Width, b.Width) + 10 : Math.Max(a.Height, b.Height) * 1.5f;
      var maxCount = Math.Max(1, size / Math.Max(10, space));
      // A set step is kept unless its labels would overlap; an automatic one is a round step.
      inc = inc > 0 ? inc : NiceStep(range / maxCount);
      while (range / inc > maxCount) inc = NiceStep(inc * 1.01);
      _increment = inc;
      Ticks.Clear();
      var first = Math.Ceiling(IMin / inc - 1e-9);
      for (var k = 0; k < 1000; k++)
      {
        var v = (first + k) * inc;
        if (v > IMax + inc * 1e-9) break;
        Ticks.Add(v);
      }
    }

    private double NiceStep(double inc)
    {
      if (inc <= 0 || double.IsInfinity(inc) || double.IsNaN(inc)) return 1;
      if (IsDate && inc < 365)
      {
        foreach (DateTimeSteps s in Enum.GetValues(typeof(DateTimeSteps)))
        {
          var d = Utils.GetDateTimeStep(s);
          if (d >= inc * 0.999999) return d;
        }
      }
      var p = Math.Pow(10, Math.Floor(Math.Log10(inc)));
      foreach (var m in new[] { 1, 2, 5, 10 })
        if (m * p >= inc * 0.999999) return m * p;
      return 10 * p;
    }

    /// <summary>Gets the size of the label band across the axis, title space included.</summary>
    internal int Space(Graphics3D g)
    {
      CalcTicks(g);
      float labels = 0;
      foreach (var t in Ticks)
      {
        var s = LabelSize(g, Format(t));
        labels = Math.Max(labels, Horizontal ? s.Height : s.Width);
      }
      if (Labels.CustomSize > 0) labels = Labels.CustomSize;
      var title = string.IsNullOrEmpty(Title.Text) ? 0 : g.MeasureString(Title.Font, Title.Text).Height * (Horizontal ? 1.2f : 1.6f);
      return TickLength + 3 + (int)Math.Ceiling(labels + title);
    }

    internal void DrawGrid(Graphics3D g, Rectangle r)
    {
      if (!Grid.Visible || !Visible) return;
      foreach (var t in Ticks)
      {
        var p = CalcPosValue(t);
        if (Horizontal) g.Line(Grid, p, r.Top, p, r.Bottom);
        else g.Line(Grid, r.Left, p, r.Right, p);
      }
    }

    internal void Draw(Graphics3D g, Rectangle r)
    {
      Labels.Bounds.Clear();
      _labelsWidth = 0;
      if (!Visible) return;
      var sign = Horizontal ? (OtherSide ? -1 : 1) : (OtherSide ? 1 : -1);
      if (Horizontal) g.Line(AxisPen, r.Left, Position, r.Right, Position);
      else g.Line(AxisPen, Position, r.Top, Position, r.Bottom);
      if (IsCustom) return;
      var step = CalcIncrement / (MinorTickCount + 1);
      for (var k = -1; k < Ticks.Count && Ticks.Count > 0; k++)
      {
        var t = k < 0 ? Ticks[0] - CalcIncrement : Ticks[k];
        for (var m = 0; m <= MinorTickCount; m++)
        {
          var v = t + m * step;
          if (v < IMin || v > IMax) continue;
          var p = CalcPosValue(v);
          var len = m == 0 ? TickLength : TickLength / 2;
          if (Horizontal) g.Line(AxisPen, p, Position, p, Position + sign * len);
          else g.Line(AxisPen, Position, p, Position + sign * len, p);
        }
      }
      var edge = Position + sign * (TickLength + 2);
      foreach (var t in Ticks)
      {
        var p = CalcPosValue(t);
        var e = new GetAxisDrawLabelEventArgs { Text = Format(t), X = Horizontal ? p : edge };
        GetAxisDrawLabel?.Invoke(this, e);
        if (string.IsNullOrEmpty(e.Text)) continue;
        var s = LabelSize(g, e.Text);
        float x, y;
        if (Horizontal) { x = e.X - s.Width / 2; y = sign > 0 ? edge : edge - s.Height; }
        else { x = sign > 0 ? e.X : e.X - s.Width; y = p - s.Height / 2; }
        var box = Rectangle.Round(new RectangleF(x, y, s.Width, s.Height));
        Labels.Bounds.Add(box);
        _labelsWidth = Math.Max(_labelsWidth, (int)Math.Ceiling(Horizontal ? s.Height : s.Width));
        if (Labels.Angle % 180 == 90)
        {
          g.Font = Labels.Font;
          g.RotateLabel(box.Left, box.Bottom, e.Text, 90);
        }
        else
          g.Text(e.Text, Labels.Font, Labels.Font.Color, x, y, Horizontal);
      }
      if (!Title.Visible || string.IsNullOrEmpty(Title.Text)) return;
      var ts = g.MeasureString(Title.Font, Title.Text);
      g.Font = Title.Font;
      if (Horizontal)
      {
        var band = Labels.CustomSize > 0 ? Labels.CustomSize : _labelsWidth;
        var ty = sign > 0 ? edge + band + 2 : edge - band - 2 - ts.Height;
        g.Text(Title.Text, Title.Font, Title.Font.Color, (r.Left + r.Right - ts.Width) / 2, ty, false);
      }
      else
      {
        var band = Labels.CustomSize > 0 ? Labels.CustomSize : _labelsWidth;
        var tx = sign < 0 ? Position - band - (int)(1.5 * ts.Height) : Position + band + (int)(0.5 * ts.Height);
        g.RotateLabel(tx, (r.Top + r.Bottom) / 2 + (int)ts.Width / 2, Title.Text, 90);
      }
    }
  }

  /// <summary>The custom axes of a chart.</summary>
  public class CustomAxes : List<Axis>
  {
    private readonly Chart _chart;

    internal CustomAxes(Chart chart) { _chart = chart; }

    /// <summary>Adds an axis to the chart.</summary>
    public new void Add(Axis axis)
    {
      axis.SetChart(_chart);
      axis.IsCustom = true;
      base.Add(axis);
      _chart.Invalidate();
    }
  }

  /// <summary>The axes of a chart.</summary>
  public class Axes
  {
    internal Axes(Chart c)
    {
      Left = new Axis(c, false, false);
      Right = new Axis(c, false, true);
      Bottom = new Axis(c, true, false);
      Custom = new CustomAxes(c);
    }

    /// <summary>Gets the left axis.</summary>
    public Axis Left { get; }

    /// <summary>Gets the right axis.</summary>
    public Axis Right { get; }

    /// <summary>Gets the bottom axis.</summary>
    public Axis Bottom { get; }

    /// <summary>Gets the custom axes.</summary>
    public CustomAxes Custom { get; }

    internal Axis[] Main => new[] { Left, Right, Bottom };
  }
}
