// Stand-in for the TeeChart charting library (drawing helpers), written from the calls that this
// project's code makes. Graphics3D is a thin layer over a GDI+ Graphics.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Steema.TeeChart.Drawing
{
  /// <summary>
  /// A pen description: colour, width, dash style and visibility.
  /// </summary>
  public class ChartPen
  {
    private Color _color;
    private int _width = 1;
    private DashStyle _style = DashStyle.Solid;
    private bool _visible = true;

    /// <summary>Creates a pen of the given colour.</summary>
    public ChartPen(Color color) { _color = color; }

    /// <summary>Called after a value is set: the repaint of the chart whose part the pen is (none for a drawing pen).</summary>
    internal Action Changed;

    /// <summary>Gets or sets the colour.</summary>
    public Color Color { get { return _color; } set { _color = value; Changed?.Invoke(); } }

    /// <summary>Gets or sets the width in pixels (0 draws one pixel wide).</summary>
    public int Width { get { return _width; } set { _width = value; Changed?.Invoke(); } }

    /// <summary>Gets or sets the dash style.</summary>
    public DashStyle Style { get { return _style; } set { _style = value; Changed?.Invoke(); } }

    /// <summary>Gets or sets whether the pen draws.</summary>
    public bool Visible { get { return _visible; } set { _visible = value; Changed?.Invoke(); } }

    internal bool Draws => Visible && Color.A > 0;

    private Pen _gdi;

    /// <summary>The GDI+ pen for the current values, kept while they stay the same.</summary>
    internal Pen Gdi
    {
      get
      {
        var style = Style == DashStyle.Custom ? DashStyle.Solid : Style;
        if (_gdi == null || _gdi.Color != Color || _gdi.Width != Math.Max(1, Width) || _gdi.DashStyle != style)
        {
          _gdi?.Dispose();
          _gdi = new Pen(Color, Math.Max(1, Width)) { DashStyle = style };
        }
        return _gdi;
      }
    }
  }

  /// <summary>
  /// A fill description: colour, solid or hatched, visibility.
  /// </summary>
  public class ChartBrush
  {
    private HatchStyle _style;

    /// <summary>Creates a solid brush of the given colour.</summary>
    public ChartBrush(Color color) { Color = color; }

    /// <summary>Gets or sets the colour.</summary>
    public Color Color { get; set; }

    /// <summary>Gets or sets whether the fill is solid (true) or hatched with <see cref="Style"/>.</summary>
    public bool Solid { get; set; } = true;

    /// <summary>Gets or sets the hatch style; setting it makes the fill hatched.</summary>
    public HatchStyle Style
    {
      get { return _style; }
      set { _style = value; Solid = false; }
    }

    /// <summary>Gets or sets whether the brush fills.</summary>
    public bool Visible { get; set; } = true;

    internal bool Draws => Visible && Color.A > 0;

    private Brush _gdi;
    private string _key;

    /// <summary>The GDI+ brush for the current values, kept while they stay the same.</summary>
    internal Brush Gdi
    {
      get
      {
        var key = Color.ToArgb() + "/" + Solid + "/" + Style;
        if (_gdi == null || key != _key)
        {
          _gdi?.Dispose();
          _gdi = Solid ? (Brush)new SolidBrush(Color) : new HatchBrush(Style, Color, Color.Transparent);
          _key = key;
        }
        return _gdi;
      }
    }
  }

  /// <summary>
  /// A font description with a colour.
  /// </summary>
  public class ChartFont
  {
    private readonly Chart _chart;
    private Font _font;
    private float _size;
    private Color _color = Color.Black;

    /// <summary>Creates a chart font from a GDI+ font.</summary>
    public ChartFont(Chart chart, Font font)
    {
      _chart = chart;
      _font = font ?? Control.DefaultFont;
      _size = _font.SizeInPoints;
    }

    /// <summary>Gets or sets the size in points, as a whole number.</summary>
    public int Size
    {
      get { return (int)Math.Round(_size); }
      set { SizeFloat = value; }
    }

    /// <summary>Gets or sets the size in points.</summary>
    public float SizeFloat
    {
      get { return _size; }
      set { if (value > 0) _size = value; Invalidate(); }
    }

    /// <summary>Gets or sets the text colour.</summary>
    public Color Color { get { return _color; } set { _color = value; Invalidate(); } }

    /// <summary>Asks the owning chart to repaint (the next paint uses the current values).</summary>
    public void Invalidate() { _chart?.Invalidate(); }

    internal Font DrawingFont
    {
      get
      {
        if (Math.Abs(_font.SizeInPoints - _size) > 0.01f || _font.Unit != GraphicsUnit.Point)
          _font = new Font(_font.FontFamily, _size, _font.Style, GraphicsUnit.Point);
        return _font;
      }
    }
  }

  /// <summary>
  /// The drawing surface of a chart: current pen, brush and font over a GDI+ Graphics. Outside a
  /// paint it measures on a private bitmap and draws nowhere.
  /// </summary>
  public class Graphics3D
  {
    private static readonly Graphics Measurer = Graphics.FromImage(new Bitmap(1, 1));
    private Graphics _g;

    internal Graphics3D(Chart chart)
    {
      Font = new ChartFont(chart, Control.DefaultFont);
    }

    /// <summary>Gets or sets the pen used by <see cref="Line"/> and <see cref="Polygon"/>.</summary>
    public ChartPen Pen { get; set; } = new ChartPen(Color.Black);

    /// <summary>Gets or sets the brush used by <see cref="Polygon"/>.</summary>
    public ChartBrush Brush { get; set; } = new ChartBrush(Color.White);

    /// <summary>Gets or sets the font used for text.</summary>
    public ChartFont Font { get; set; }

    internal Graphics G => _g ?? Measurer;

    internal bool Drawing => _g != null;

    internal void Begin(Graphics g)
    {
      _g = g;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
    }

    internal void End() { _g = null; }

    /// <summary>Draws a line with the current pen.</summary>
    public void Line(int x0, int y0, int x1, int y1)
    {
      if (_g == null || !Pen.Draws) return;
      _g.DrawLine(Pen.Gdi, x0, y0, x1, y1);
    }

    /// <summary>Fills a polygon with the current brush and outlines it with the current pen.</summary>
    public void Polygon(Point[] points)
    {
      if (_g == null || points == null || points.Length < 2) return;
      if (Brush.Draws)
        _g.FillPolygon(Brush.Gdi, points);
      if (Pen.Draws && Pen.Width > 0)
        _g.DrawPolygon(Pen.Gdi, points);
    }

    /// <summary>Measures a text in the given font.</summary>
    public SizeF MeasureString(ChartFont font, string text)
    {
      return G.MeasureString(text ?? string.Empty, font.DrawingFont);
    }

    /// <summary>
    /// Draws a text in the current font, turned by angle degrees counter-clockwise about its
    /// top-left corner at (x, y).
    /// </summary>
    public void RotateLabel(int x, int y, string text, double angle)
    {
      if (_g == null || string.IsNullOrEmpty(text)) return;
      var state = _g.Save();
      _g.TranslateTransform(x, y);
      _g.RotateTransform((float)-angle);
      using (var b = new SolidBrush(Font.Color)) _g.DrawString(text, Font.DrawingFont, b, 0, 0);
      _g.Restore(state);
    }

    internal void Text(string text, ChartFont font, Color color, float x, float y, bool centre)
    {
      if (_g == null || string.IsNullOrEmpty(text)) return;
      var size = _g.MeasureString(text, font.DrawingFont);
      using (var f = new StringFormat { Alignment = centre ? StringAlignment.Center : StringAlignment.Near })
      using (var b = new SolidBrush(color))
        _g.DrawString(text, font.DrawingFont, b, new RectangleF(x, y, size.Width + 1, size.Height + 1), f);
    }

    internal void Line(ChartPen pen, float x0, float y0, float x1, float y1)
    {
      if (_g == null || !pen.Draws) return;
      _g.DrawLine(pen.Gdi, x0, y0, x1, y1);
    }

    internal void Box(Rectangle r, Color fill, ChartPen frame)
    {
      if (_g == null) return;
      if (fill.A > 0) using (var b = new SolidBrush(fill)) _g.FillRectangle(b, r);
      if (frame != null && frame.Draws) _g.DrawRectangle(frame.Gdi, r);
    }
  }
}
