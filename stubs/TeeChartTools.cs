// Stand-in for the TeeChart charting library (tools), written from the calls that this project's
// code makes: the annotation tool, a framed text with a connector to a point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Tools
{
  /// <summary>Units of a tool's position.</summary>
  public enum PositionUnits
  {
    /// <summary>Pixels of the chart.</summary>
    Pixels
  }

  /// <summary>
  /// A tool drawn on the chart after the series and the legend.
  /// </summary>
  public abstract class Tool
  {
    private bool _active = true;

    /// <summary>The chart that the tool asks to repaint when one of its values is set.</summary>
    internal Chart Chart;

    /// <summary>Gets or sets whether the tool is drawn.</summary>
    public bool Active { get { return _active; } set { _active = value; Repaint(); } }

    internal void Repaint() { Chart?.Invalidate(); }

    /// <summary>Gets or sets any object.</summary>
    public object Tag { get; set; }

    internal abstract void Draw(Graphics3D g);
  }

  /// <summary>The tools of a chart, drawn in order.</summary>
  public class ToolsCollection : IEnumerable<Tool>
  {
    private readonly List<Tool> _tools = new List<Tool>();
    private readonly Chart _chart;

    internal ToolsCollection(Chart chart) { _chart = chart; }

    /// <summary>Adds a tool.</summary>
    public void Add(Tool tool)
    {
      _tools.Add(tool);
      _chart.Invalidate();
    }

    /// <summary>Removes a tool.</summary>
    public void Remove(Tool tool)
    {
      _tools.Remove(tool);
      _chart.Invalidate();
    }

    /// <summary>Enumerates the tools.</summary>
    public IEnumerator<Tool> GetEnumerator() { return _tools.GetEnumerator(); }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>The shadow of a shape.</summary>
  public class Shadow
  {
    /// <summary>Gets or sets whether the shadow is drawn (this chart draws none).</summary>
    public bool Visible { get; set; }
  }

  /// <summary>The box of an annotation: background, frame, font and its bounds once drawn.</summary>
  public class AnnotationShape
  {
    private readonly Tool _owner;
    private ChartFont _font;
    private bool _visible = true;
    private Color _color = Color.White;
    internal Rectangle Bounds;

    internal AnnotationShape(Chart c, Tool owner)
    {
      _owner = owner;
      _font = new ChartFont(c, System.Windows.Forms.Control.DefaultFont);
      Pen = new ChartPen(Color.Black) { Changed = owner.Repaint };
    }

    private Rectangle Shown => _owner.Active ? Bounds : Rectangle.Empty;

    /// <summary>Gets or sets whether the box fits the text.</summary>
    public bool AutoSize { get; set; } = true;

    /// <summary>Gets or sets whether the tool's Left and Top place the box.</summary>
    public bool CustomPosition { get; set; }

    /// <summary>Gets the frame pen.</summary>
    public ChartPen Pen { get; }

    /// <summary>Gets the shadow.</summary>
    public Shadow Shadow { get; } = new Shadow();

    /// <summary>Gets or sets the font of the text.</summary>
    public ChartFont Font { get { return _font; } set { _font = value; _owner.Repaint(); } }

    /// <summary>Gets or sets whether the box (background and frame) is drawn.</summary>
    public bool Visible { get { return _visible; } set { _visible = value; _owner.Repaint(); } }

    /// <summary>Gets or sets the background colour.</summary>
    public Color Color { get { return _color; } set { _color = value; _owner.Repaint(); } }

    /// <summary>Gets the left pixel of the box as last drawn (0 while the tool is not active).</summary>
    public int Left => Shown.Left;

    /// <summary>Gets the right pixel of the box as last drawn.</summary>
    public int Right => Shown.Right;

    /// <summary>Gets the top pixel of the box as last drawn.</summary>
    public int Top => Shown.Top;

    /// <summary>Gets the bottom pixel of the box as last drawn.</summary>
    public int Bottom => Shown.Bottom;
  }

  /// <summary>The arrow head of a callout.</summary>
  public class CalloutArrow
  {
    private readonly Tool _owner;
    private Color _color = Color.Black;
    private bool _visible;

    internal CalloutArrow(Tool owner) { _owner = owner; }

    /// <summary>Gets or sets the colour of the connector line and head.</summary>
    public Color Color { get { return _color; } set { _color = value; _owner.Repaint(); } }

    /// <summary>Gets or sets whether the arrow is drawn.</summary>
    public bool Visible { get { return _visible; } set { _visible = value; _owner.Repaint(); } }
  }

  /// <summary>The connector of an annotation to a point.</summary>
  public class Callout
  {
    private readonly Tool _owner;
    private bool _visible;
    private int _xPosition, _yPosition;

    internal Callout(Tool owner)
    {
      _owner = owner;
      Pen = new ChartPen(Color.Black) { Changed = owner.Repaint };
      Arrow = new CalloutArrow(owner);
    }

    /// <summary>Gets the line pen, used when the arrow is not visible.</summary>
    public ChartPen Pen { get; }

    /// <summary>Gets the arrow.</summary>
    public CalloutArrow Arrow { get; }

    /// <summary>Gets or sets a 3D look (drawn flat here).</summary>
    public bool Dark3D { get; set; }

    /// <summary>Gets or sets a 3D look (drawn flat here).</summary>
    public bool Draw3D { get; set; }

    /// <summary>Gets or sets whether the connector is drawn.</summary>
    public bool Visible { get { return _visible; } set { _visible = value; _owner.Repaint(); } }

    /// <summary>Gets or sets the X pixel pointed at.</summary>
    public int XPosition { get { return _xPosition; } set { _xPosition = value; _owner.Repaint(); } }

    /// <summary>Gets or sets the Y pixel pointed at.</summary>
    public int YPosition { get { return _yPosition; } set { _yPosition = value; _owner.Repaint(); } }
  }

  /// <summary>
  /// A text in a box at a pixel position, with an optional connector to a point.
  /// </summary>
  public class Annotation : Tool
  {
    private string _text = string.Empty;
    private int _left, _top;

    /// <summary>Creates an annotation for the chart (drawn once added to the chart's tools).</summary>
    public Annotation(Chart c)
    {
      Chart = c;
      Shape = new AnnotationShape(c, this);
      Callout = new Callout(this);
    }

    /// <summary>Gets or sets the text.</summary>
    public string Text { get { return _text; } set { _text = value; Repaint(); } }

    /// <summary>Gets or sets the left pixel of the box.</summary>
    public int Left { get { return _left; } set { _left = value; Repaint(); } }

    /// <summary>Gets or sets the top pixel of the box.</summary>
    public int Top { get { return _top; } set { _top = value; Repaint(); } }

    /// <summary>Gets or sets whether the box fits the text.</summary>
    public bool AutoSize { get; set; } = true;

    /// <summary>Gets or sets the units of Left and Top (pixels only).</summary>
    public PositionUnits PositionUnits { get; set; }

    /// <summary>Gets the box.</summary>
    public AnnotationShape Shape { get; }

    /// <summary>Gets the connector.</summary>
    public Callout Callout { get; }

    internal override void Draw(Graphics3D g)
    {
      var size = g.MeasureString(Shape.Font, Text);
      var box = new Rectangle(Left, Top, (int)Math.Ceiling(size.Width) + 6, (int)Math.Ceiling(size.Height) + 4);
      Shape.Bounds = box;
      if (Callout.Visible)
      {
        int tx = Callout.XPosition, ty = Callout.YPosition;
        int sx = Math.Max(box.Left, Math.Min(box.Right, tx)), sy = Math.Max(box.Top, Math.Min(box.Bottom, ty));
        var pen = Callout.Arrow.Visible ? new ChartPen(Callout.Arrow.Color) { Width = Callout.Pen.Width } : Callout.Pen;
        g.Line(pen, sx, sy, tx, ty);
        var len = Math.Sqrt((tx - sx) * (tx - sx) + (ty - sy) * (ty - sy));
        if (Callout.Arrow.Visible && len > 1)
        {
          var a = Math.Atan2(sy - ty, sx - tx);
          foreach (var d in new[] { -0.4, 0.4 })
            g.Line(pen, tx, ty, (float)(tx + 8 * Math.Cos(a + d)), (float)(ty + 8 * Math.Sin(a + d)));
        }
      }
      if (Shape.Visible) g.Box(box, Shape.Color, Shape.Pen);
      g.Text(Text, Shape.Font, Shape.Font.Color, box.X + 3, box.Y + 2, false);
    }
  }
}
