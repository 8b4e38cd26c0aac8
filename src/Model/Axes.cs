using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// The horizontal axis: tick marks, labels and title. TimeSeriesXAxis adds the interval and
    /// the time formats.
    /// </summary>
    [Serializable]
    public class XAxis : StyleElement
    {
        public const int TickmarksMajorSpanMin = 1;
        public const int TickmarksMajorSpanMax = 1000;
        public const int TickmarksMinorCountMin = 0;
        public const int TickmarksMinorCountMax = 10;

        private bool _tickmarksUserDefined;
        private int _tickmarksMajorSpan = 1;
        private int _tickmarksMinorCount = 4;
        private Orientation _labelOrientation = Orientation.Horizontal;
        private Font _labelFont = Control.DefaultFont;
        private int _labelSize;
        private bool _titleVisible;
        private string _titleText = string.Empty;
        private Font _titleFont = Control.DefaultFont;

        [Public]
        public bool TickmarksUserDefined { get { return _tickmarksUserDefined; } set { Set(ref _tickmarksUserDefined, value); } }

        /// <summary>Major tick span in units of the derived axis (minutes, hours, ...).</summary>
        [Public]
        public int TickmarksMajorSpan { get { return _tickmarksMajorSpan; } set { Set(ref _tickmarksMajorSpan, value); } }

        [Public]
        public int TickmarksMinorCount { get { return _tickmarksMinorCount; } set { Set(ref _tickmarksMinorCount, value); } }

        [Public]
        public Orientation LabelOrientation { get { return _labelOrientation; } set { Set(ref _labelOrientation, value); } }

        [Public]
        public Font LabelFont { get { return _labelFont; } set { Set(ref _labelFont, value); } }

        /// <summary>Room for the labels in pixels; 0 sizes them automatically.</summary>
        [Public]
        public int LabelSize { get { return _labelSize; } set { Set(ref _labelSize, value); } }

        [Public]
        public bool TitleVisible { get { return _titleVisible; } set { Set(ref _titleVisible, value); } }

        [Public]
        public string TitleText { get { return _titleText; } set { Set(ref _titleText, value); } }

        [Public]
        public Font TitleFont { get { return _titleFont; } set { Set(ref _titleFont, value); } }

        /// <summary>Copies every persistent value through the setters.</summary>
        public void Assign(XAxis axis)
        {
            TickmarksUserDefined = axis.TickmarksUserDefined;
            TickmarksMajorSpan = axis.TickmarksMajorSpan;
            TickmarksMinorCount = axis.TickmarksMinorCount;
            LabelOrientation = axis.LabelOrientation;
            LabelFont = axis.LabelFont;
            LabelSize = axis.LabelSize;
            TitleVisible = axis.TitleVisible;
            TitleText = axis.TitleText;
            TitleFont = axis.TitleFont;
        }
    }

    /// <summary>
    /// A vertical axis, identified by its Name ("Y1" left, "Y2" right). IntervalFrom starts at
    /// double.MaxValue and IntervalTo at double.MinValue, which mean "not set": the chart then
    /// takes the range from the data.
    /// </summary>
    public class YAxis : StyleElement
    {
        public const int LabelDecimalCountMin = 0;
        public const int LabelDecimalCountMax = 10;
        public const double TickmarksMajorSpanMin = 0.001;
        public const double TickmarksMajorSpanMax = 1000;
        public const int TickmarksMinorCountMin = 0;
        public const int TickmarksMinorCountMax = 10;

        private double _intervalFrom = double.MaxValue;
        private double _intervalTo = double.MinValue;
        private bool _inverted;
        private int _intervalMargin;
        private bool _tickmarksUserDefined;
        private double _tickmarksMajorSpan = 1;
        private int _tickmarksMinorCount = 4;
        private Font _labelFont = Control.DefaultFont;
        private int _labelDecimalCount = 2;
        private bool _labelUse1000Separator;
        private int _labelSize;
        private bool _titleVisible = true;
        private bool _titleUserDefined;
        private string _titleText = string.Empty;
        private Font _titleFont = Control.DefaultFont;
        private bool _gridHorizontalLinesVisible = true;

        /// <summary>An unnamed axis; a reader sets Name before matching it to an axis.</summary>
        public YAxis()
        {
            Name = string.Empty;
        }

        /// <summary>An axis with the given name on the given side of the chart.</summary>
        public YAxis(string name, VerticalAxis verticalAxis)
        {
            Name = name;
            VerticalAxis = verticalAxis;
        }

        /// <summary>Identifies the axis; not persistent as a value, used to match axes.</summary>
        public string Name { get; set; }

        /// <summary>The side of the chart the axis is drawn on.</summary>
        [Browsable(false)]
        public VerticalAxis VerticalAxis { get; private set; }

        [Public]
        public double IntervalFrom { get { return _intervalFrom; } set { Set(ref _intervalFrom, value); } }

        [Public]
        public double IntervalTo { get { return _intervalTo; } set { Set(ref _intervalTo, value); } }

        [Public]
        public bool Inverted { get { return _inverted; } set { Set(ref _inverted, value); } }

        /// <summary>Offset in pixels added below and above the interval.</summary>
        [Public]
        public int IntervalMargin { get { return _intervalMargin; } set { Set(ref _intervalMargin, value); } }

        [Public]
        public bool TickmarksUserDefined { get { return _tickmarksUserDefined; } set { Set(ref _tickmarksUserDefined, value); } }

        [Public]
        public double TickmarksMajorSpan { get { return _tickmarksMajorSpan; } set { Set(ref _tickmarksMajorSpan, value); } }

        [Public]
        public int TickmarksMinorCount { get { return _tickmarksMinorCount; } set { Set(ref _tickmarksMinorCount, value); } }

        [Public]
        public Font LabelFont { get { return _labelFont; } set { Set(ref _labelFont, value); } }

        [Public]
        public int LabelDecimalCount { get { return _labelDecimalCount; } set { Set(ref _labelDecimalCount, value); } }

        [Public]
        public bool LabelUse1000Separator { get { return _labelUse1000Separator; } set { Set(ref _labelUse1000Separator, value); } }

        [Public]
        public int LabelSize { get { return _labelSize; } set { Set(ref _labelSize, value); } }

        [Public]
        public bool TitleVisible { get { return _titleVisible; } set { Set(ref _titleVisible, value); } }

        /// <summary>When false, the chart writes the units of the axis' series as the title.</summary>
        [Public]
        public bool TitleUserDefined { get { return _titleUserDefined; } set { Set(ref _titleUserDefined, value); } }

        [Public]
        public string TitleText { get { return _titleText; } set { Set(ref _titleText, value); } }

        [Public]
        public Font TitleFont { get { return _titleFont; } set { Set(ref _titleFont, value); } }

        [Public]
        public bool GridHorizontalLinesVisible { get { return _gridHorizontalLinesVisible; } set { Set(ref _gridHorizontalLinesVisible, value); } }

        /// <summary>Sets IntervalFrom without raising PropertyChanged.</summary>
        public void SetIntervalFrom(double intervalFrom)
        {
            _intervalFrom = intervalFrom;
        }

        /// <summary>Sets IntervalTo without raising PropertyChanged.</summary>
        public void SetIntervalTo(double intervalTo)
        {
            _intervalTo = intervalTo;
        }

        /// <summary>Copies every persistent value (not the Name) through the setters.</summary>
        public void Assign(YAxis axis)
        {
            IntervalFrom = axis.IntervalFrom;
            IntervalTo = axis.IntervalTo;
            Inverted = axis.Inverted;
            IntervalMargin = axis.IntervalMargin;
            TickmarksUserDefined = axis.TickmarksUserDefined;
            TickmarksMajorSpan = axis.TickmarksMajorSpan;
            TickmarksMinorCount = axis.TickmarksMinorCount;
            LabelFont = axis.LabelFont;
            LabelDecimalCount = axis.LabelDecimalCount;
            LabelUse1000Separator = axis.LabelUse1000Separator;
            LabelSize = axis.LabelSize;
            TitleVisible = axis.TitleVisible;
            TitleUserDefined = axis.TitleUserDefined;
            TitleText = axis.TitleText;
            TitleFont = axis.TitleFont;
            GridHorizontalLinesVisible = axis.GridHorizontalLinesVisible;
        }
    }
}
