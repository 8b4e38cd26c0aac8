/*
 * Draws a TeeChart line series for time series data point by point, shaping each segment by the
 * value type: straight lines, accumulated lines, step-accumulated bars from zero, or backward and
 * forward mean steps. DoBeforeDrawValues sets up the state for one drawing pass, meaning the
 * previous pixel and its validity, the zero line and the one-pixel thresholds. DrawValue then
 * joins each point to the one before it, skips points that fall within a pixel, and breaks the
 * line at values equal to the missing-value marker. RefreshStyle copies the TimeSeriesStyle into
 * the axis choice, title, pen, brush and pointer, and fills in colors the style leaves unset.
 */
using System;
using System.Drawing;
using System.Linq;
using LANNOLOR.Generic.MikeZero.DFS;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// Represents a line series for time series data.
    /// </summary>
    public class TimeSeriesLine : DataLine
    {
        /// <summary>
        /// Tolerance for matching _nullValue: a Y value closer to the marker than this counts as
        /// missing.
        /// </summary>
        private const double Floatmin = 3.3999998912590545E-38;
        /// <summary>
        /// Its Tag points back at this series, so code holding the style can reach the line it
        /// belongs to.
        /// </summary>
        private readonly TimeSeriesStyle _style;
        /// <summary>
        /// Marker value that flags a missing Y value.
        /// </summary>
        private readonly double _nullValue;
        private DataValueType _tstype;
        /// <summary>
        /// Pixel position of the previously handled point, carried from one DrawValue call to the
        /// next.
        /// </summary>
        private int _oldX;
        private int _oldY;
        /// <summary>
        /// Whether that previous point held a real value rather than the missing-value marker.
        /// </summary>
        private bool _oldValid;
        /// <summary>
        /// Pixel Y of value 0 on the vertical axis, the base of step-accumulated bars.
        /// </summary>
        private int _zeroY;
        /// <summary>
        /// Pixel Y where the next accumulated segment starts.
        /// </summary>
        private int _accY;
        /// <summary>
        /// Axis-value span of one pixel on each axis, set for each pass by DoBeforeDrawValues.
        /// </summary>
        private double _xincr;
        private double _yincr;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="c">A Chart.</param>
        public TimeSeriesLine(Steema.TeeChart.Chart c)
          : base(c)
        {
            if (c == null) throw new ArgumentNullException();

            Name = string.Empty;
            _nullValue = -1.0000000031710769E-30;
            _tstype = DataValueType.Instantaneous;
            _style = new TimeSeriesStyle() { Tag = this };
            _oldX = 0;
            _oldY = 0;
            _oldValid = false;
            _zeroY = 0;
            _accY = 0;
            _xincr = 0;
            _yincr = 0;
            // Make sure 'Steema.TeeChart.Styles.Styles.AxisBehind = ...' does not have any influence
            YAxisMargin = 0;
        }

        public DataValueType TSType
        {
            get
            {
                return _tstype;
            }

            set
            {
                // Setting the same type again returns early and causes no repaint.
                if (_tstype == value) return;

                _tstype = value;
                Invalidate();
            }
        }

        public TimeSeriesStyle Style
        {
            get { return _style; }
        }

        public override void RefreshStyle()
        {
            // YAxis 1 selects the right axis; any other value selects the left.
            VertAxis = Style.YAxis == 1 ? VerticalAxis.Right : VerticalAxis.Left;
            // slight hack
            if (VertAxis == VerticalAxis.Right && (Chart.Axes.Right.Minimum <= (double.MinValue) || Chart.Axes.Right.Maximum >= (double.MaxValue)))
            {
                // An axis range at the extremes of double counts as unset. It is then replaced
                // with this series' Y range, but only when Tag holds TimeSeriesData.
                var data = Tag as TimeSeriesData;
                if (data != null)
                {
                    Chart.Axes.Right.Minimum = data.YValues.Min();
                    Chart.Axes.Right.Maximum = data.YValues.Max();
                }
            }
            if (VertAxis == VerticalAxis.Left && (Chart.Axes.Left.Minimum <= (double.MinValue) || Chart.Axes.Left.Maximum >= (double.MaxValue)))
            {
                var data = Tag as TimeSeriesData;
                if (data != null)
                {
                    Chart.Axes.Left.Minimum = data.YValues.Min();
                    Chart.Axes.Left.Maximum = data.YValues.Max();
                }
            }

            // Unset colors fall back in a chain: the line takes the series color, the pointer
            // takes the line color and the outline takes the pointer color.
            if (Steema.TeeChart.Utils.ColorIsEmpty(Style.LineColor))
                Style.LineColor = Color;
            if (Steema.TeeChart.Utils.ColorIsEmpty(Style.PointerColor))
                Style.PointerColor = Style.LineColor;
            if (Steema.TeeChart.Utils.ColorIsEmpty(Style.PointerOutlineColor))
                Style.PointerOutlineColor = Style.PointerColor;

            // Series title
            Title = Style.TitleVisible ? Style.TitleText : Name;
            // For example, "\n Flow\nStation A " becomes "Flow - Station A".
            Title = Title.Trim(' ', '\n').Replace("\n", " - ");

            // Line style
            Active = Style.LineVisible;
            Color = Style.LineColor;
            bBrush.Color = Color;
            Pen.Color = Style.LineColor;
            Pen.Width = Style.LineWidth;
            Pen.Style = Style.LineStyle;

            // Point style
            Pointer.Brush.Visible = Style.PointerVisible;
            Pointer.Pen.Visible = Style.PointerVisible;
            Pointer.Pen.Width = Style.PointerOutlineSize;
            // The style size is halved for both half-sizes, so a size of 8 gives 4.
            Pointer.HorizSize = Style.PointerSize / 2;
            Pointer.VertSize = Style.PointerSize / 2;
            Pointer.Style = Style.PointerStyle;

            // Point fill style
            switch (Style.PointerFillStyle)
            {
                // None leaves the pointer hollow and Pointer_color fills it with a black outline;
                // the other cases differ only in fill color or outline.
                case PointerFillStyle.None:
                    Pointer.Brush.Color = Color.Transparent;
                    Pointer.Pen.Color = Style.PointerColor;
                    break;
                case PointerFillStyle.White:
                    Pointer.Brush.Color = Color.White;
                    Pointer.Pen.Color = Style.PointerColor;
                    break;
                case PointerFillStyle.Use_Series_color:
                    Pointer.Brush.Color = Style.LineColor;
                    Pointer.Pen.Color = Style.PointerColor;
                    break;
                case PointerFillStyle.Pointer_color:
                    Pointer.Brush.Color = Style.PointerColor;
                    Pointer.Pen.Color = Color.Black;
                    break;
                case PointerFillStyle.Transparent:
                    Pointer.Brush.Color = Style.PointerColor;
                    Pointer.Pen.Color = Color.Transparent;
                    break;

            }

            Invalidate();
        }

        public override void DrawValue(int index)
        {
            // A hidden line draws neither segments nor pointers, and the previous-point state is
            // not advanced.
            if (!Style.LineVisible)
                return;

            // Points that fall within one pixel of the previously drawn point are skipped to thin
            // dense data, but the first visible point is always drawn.
            if (index != FirstVisibleIndex && Math.Abs(XValues[index] - GetHorizAxis.CalcPosPoint(_oldX)) <= _xincr && Math.Abs(YValues[index] - GetVertAxis.CalcPosPoint(_oldY)) <= _yincr) return;

            // The chart's pen and brush are swapped below for the pointer and line, and the
            // finally block puts them back even if drawing throws.
            var oldPen = Chart.Graphics3D.Pen;
            var oldBrush = Chart.Graphics3D.Brush;
            try
            {
                int xpix = GetHorizAxis.CalcXPosValue(XValues[index]);
                int ypix = GetVertAxis.CalcYPosValue(YValues[index]);
                // A missing value draws no segment, and no segment starts from it: only the
                // accumulated types, which start from the last valid Y or the zero line, go on
                // across it. It gets no pointer either.
                bool validvalue = Math.Abs(_nullValue - YValues[index]) >= Floatmin;
                // For example, after a missing value an Instantaneous point starts no segment,
                // while an Accumulated point still draws from _accY.
                bool joined = validvalue && (_oldValid || TSType == DataValueType.Accumulated || TSType == DataValueType.StepAccumulated);

                // On the first visible point, the point before it, which DoBeforeDrawValues set
                // up, gets its pointer here.
                if (Style.PointerVisible && index == FirstVisibleIndex && _oldValid)
                {
                    Chart.Graphics3D.Pen = Pointer.Pen;
                    Chart.Graphics3D.Brush = Pointer.Brush;
                    Pointer.Draw(Chart.Graphics3D, _oldX, _oldY, Pointer.Color);
                }

                // Line
                Chart.Graphics3D.Pen = Pen;
                Chart.Graphics3D.Brush = bBrush;
                if (Style.PolygonFill)
                {
                    if (joined)
                    {
                        switch (TSType)
                        {
                            case DataValueType.Instantaneous:
                                {
                                    // The fill color takes its alpha from the style's
                                    // transparency.
                                    Chart.Graphics3D.Brush.Color = Color.FromArgb(Style.PolygonFillTransparency,
                                        Style.PolygonFillColor);
                                    if (Style.PolygonUseFillStyle)
                                        Chart.Graphics3D.Brush.Style = Style.PolygonFillStyle;
                                    else
                                        Chart.Graphics3D.Brush.Solid = true;
                                    Chart.Graphics3D.Pen.Width = 0;
                                    Chart.Graphics3D.Pen.Color = Color.Transparent;
                                    // The fill reaches the bottom edge of the chart, or the top
                                    // edge (0) when the series' axis is inverted.
                                    var y = Chart.Height;
                                    if ((Style.YAxis == 0 && Chart.Axes.Left.Inverted) ||
                                        (Style.YAxis == 1 && Chart.Axes.Right.Inverted))
                                    {
                                        y = 0;
                                    }
                                    Chart.Graphics3D.Polygon(new[]
                                {
                                    new Point(_oldX, y),
                                    new Point(_oldX, _oldY),
                                    new Point(xpix, ypix),
                                    new Point(xpix, y)
                                });
                                    // Width and color are set back to the line values because the
                                    // outline pass below draws with this same pen.
                                    Chart.Graphics3D.Pen.Width = Style.LineWidth;
                                    Chart.Graphics3D.Pen.Color = Style.LineColor;
                                }
                                break;
                            case DataValueType.Accumulated:
                                // _accY is moved on by the outline pass below.
                                Chart.Graphics3D.Line(_oldX, _accY, xpix, ypix);
                                break;
                            case DataValueType.StepAccumulated:
                                // Draws a slanted line from the zero line at the previous x up to
                                // the point, then a vertical line back down to zero.
                                Chart.Graphics3D.Line(_oldX, _zeroY, xpix, ypix);
                                Chart.Graphics3D.Line(xpix, ypix, xpix, _zeroY);
                                break;
                            case DataValueType.MeanStepBackward:
                                // Backward step: for an old point at (10,50) and a new one at
                                // (20,30), this draws (10,50)-(10,30), then (10,30)-(20,30).
                                Chart.Graphics3D.Line(_oldX, _oldY, _oldX, ypix);
                                Chart.Graphics3D.Line(_oldX, ypix, xpix, ypix);
                                break;
                            case DataValueType.MeanStepForward:
                                // Forward step: the old level holds across to the new x, then
                                // drops or rises there.
                                Chart.Graphics3D.Line(_oldX, _oldY, xpix, _oldY);
                                Chart.Graphics3D.Line(xpix, _oldY, xpix, ypix);
                                break;
                        }
                    }
                }
                if (joined)
                {
                    switch (TSType)
                    {
                        case DataValueType.Instantaneous:
                            Chart.Graphics3D.Line(_oldX, _oldY, xpix, ypix);
                            break;
                        case DataValueType.Accumulated:
                            Chart.Graphics3D.Line(_oldX, _accY, xpix, ypix);
                            // The start point moves forward only on joined points, so after a
                            // missing value the next segment starts from the last valid Y.
                            _accY = ypix;
                            break;
                        case DataValueType.StepAccumulated:
                            Chart.Graphics3D.Line(_oldX, _zeroY, xpix, ypix);
                            Chart.Graphics3D.Line(xpix, ypix, xpix, _zeroY);
                            break;
                        case DataValueType.MeanStepBackward:
                            Chart.Graphics3D.Line(_oldX, _oldY, _oldX, ypix);
                            Chart.Graphics3D.Line(_oldX, ypix, xpix, ypix);
                            break;
                        case DataValueType.MeanStepForward:
                            Chart.Graphics3D.Line(_oldX, _oldY, xpix, _oldY);
                            Chart.Graphics3D.Line(xpix, _oldY, xpix, ypix);
                            break;
                    }
                }
                // A point's pointer is drawn on the following call, after the segment, so the line
                // does not cover it; only the last visible point gets its own pointer right away.
                if (Style.PointerVisible)
                {
                    Chart.Graphics3D.Pen = Pointer.Pen;
                    Chart.Graphics3D.Brush = Pointer.Brush;
                    if (_oldValid)
                        Pointer.Draw(Chart.Graphics3D, _oldX, _oldY, Pointer.Color);
                    if (index == LastVisibleIndex && validvalue)
                        Pointer.Draw(Chart.Graphics3D, xpix, ypix, Pointer.Color);
                }
                // Even a missing point becomes the previous point, which stops the next
                // Instantaneous segment from being drawn.
                _oldX = xpix;
                _oldY = ypix;
                _oldValid = validvalue;
            }
            finally
            {
                Chart.Graphics3D.Pen = oldPen;
                Chart.Graphics3D.Brush = oldBrush;
            }
        }

        protected override void DoBeforeDrawValues()
        {
            base.DoBeforeDrawValues();

            // Pixels 0 and 1 are mapped back to axis values to find what one pixel spans.
            double pos0X = GetHorizAxis.CalcPosPoint(0), pos0Y = GetVertAxis.CalcPosPoint(0);
            double pos1X = GetHorizAxis.CalcPosPoint(1), pos1Y = GetVertAxis.CalcPosPoint(1);
            // The axis values one pixel spans, used as the threshold for skipping points in
            // DrawValue. For example, if pixel 0 shows 100 and pixel 1 shows 103, the threshold
            // is 3.
            _xincr = Math.Abs(pos1X - pos0X);
            _yincr = Math.Abs(pos1Y - pos0Y);

            // The pass starts one point before the first visible point so that the segment
            // entering the view is drawn; Max keeps the index at 0 when the first point is
            // visible.
            int first = Math.Max(FirstVisibleIndex - 1, 0);

            _oldX = GetHorizAxis.CalcPosValue(XValues[first]);
            _oldY = GetVertAxis.CalcPosValue(YValues[first]);
            _oldValid = Math.Abs(_nullValue - YValues[first]) >= Floatmin;
            // Pixel of value 0, where step-accumulated bars start and end.
            _zeroY = GetVertAxis.CalcPosValue(0);
            // Accumulated drawing begins at the starting point's own height.
            _accY = _oldY;
        }
    }
}
