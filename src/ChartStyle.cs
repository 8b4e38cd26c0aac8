/*
 * Defines the style data for a time-series chart: annotation labels, a time-based X axis, and the
 * chart style that holds both together with a collection of per-series styles and two default Y
 * axes. Each persistent setter stores its value and raises PropertyChanged, so a bound editor or
 * chart can react to every single change. The Assign methods copy another object's settings
 * through the setters, so a copy raises one notification per property. TimeSeriesChartStyle.Assign
 * passes work on to the axis and series-style Assign methods and takes over the source's label
 * instances. Read loads a style from a file but accepts only one extension.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using LANNOLOR.Chart.TimeSeries.Properties;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// A text annotation placed by a date (PositionXDateTime) and a value (PositionY), with
    /// optional frame and connector settings. ExpandableObjectConverter lets a property grid show
    /// its properties as an expandable sub-tree.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TimeSeriesLabel : INotifyPropertyChanged, IComparable<TimeSeriesLabel>
    {
        private bool _labelVisible;
        private string _labelText;
        private int _labelAngle;
        private Font _labelFont;
        private bool _frameVisible;
        private Color _frameColor;
        private bool _connectorVisible;
        private int _connectorLength;
        private int _connectorAngle;
        private DateTime _positionXDateTime;
        private double _positionY;
        private int _positionYAxis;
        /// <summary>
        /// Sort key used by CompareTo: when a list of labels is sorted, labels with lower values
        /// come first.
        /// </summary>
        private int _drawingIndex;

        public TimeSeriesLabel()
        {
            // Each new label gets a unique id in the hyphenated 36-character Guid form. The
            // defaults below go through the setters and raise PropertyChanged, but no handler can
            // be attached yet.
            Id = Guid.NewGuid().ToString("D");
            LabelVisible = true;
            LabelText = "Text";
            // The label refers to the shared Windows Forms default font object rather than
            // creating its own font.
            LabelFont = System.Windows.Forms.Control.DefaultFont;
            FrameVisible = true;
            FrameColor = System.Drawing.Color.LightYellow;
        }

        public TimeSeriesLabel(string id)
            : this()
        {
            // The chained constructor first generates an id and the defaults, then only the id is
            // replaced by the given one.
            Id = id;
        }

        #region Properties, non persistent 

        /// <summary>
        /// Id is set without raising PropertyChanged, and Browsable(false) hides it from the
        /// property grid.
        /// </summary>
        [Browsable(false)]
        public string Id { get; set; }

        #endregion Properties, non persistent 

        #region Properties, persistent 

        [Public]
        public bool LabelVisible
        {
            get { return _labelVisible; }
            set
            {
                _labelVisible = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public string LabelText
        {
            get { return _labelText; }
            set
            {
                _labelText = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public int LabelAngle
        {
            get { return _labelAngle; }
            set
            {
                _labelAngle = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// XmlIgnore stops XmlSerializer from writing or reading the font. A label restored from
        /// XML therefore keeps the default font set by the parameterless constructor.
        /// </summary>
        [Public]
        [XmlIgnore]
        public Font LabelFont
        {
            get { return _labelFont; }
            set
            {
                _labelFont = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public bool FrameVisible
        {
            get { return _frameVisible; }
            set
            {
                _frameVisible = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public Color FrameColor
        {
            get { return _frameColor; }
            set
            {
                _frameColor = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public bool ConnectorVisible
        {
            get { return _connectorVisible; }
            set
            {
                _connectorVisible = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public int ConnectorLength
        {
            get { return _connectorLength; }
            set
            {
                _connectorLength = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public int ConnectorAngle
        {
            get { return _connectorAngle; }
            set
            {
                _connectorAngle = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public DateTime PositionXDateTime
        {
            get { return _positionXDateTime; }
            set
            {
                _positionXDateTime = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public double PositionY
        {
            get { return _positionY; }
            set
            {
                _positionY = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public int PositionYAxis
        {
            get { return _positionYAxis; }
            set
            {
                _positionYAxis = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public int DrawingIndex
        {
            get { return _drawingIndex; }
            set
            {
                _drawingIndex = value;
                NotifyPropertyChanged();
            }
        }
        #endregion Properties, persistent 

        /// <summary>
        /// Raises PropertyChanged with the name Update, which matches no property. Listeners get a
        /// change signal without any value having changed.
        /// </summary>
        public void Update()
        {
            NotifyPropertyChanged("Update");
        }
        /// <summary>
        /// Compare to using the drawing index property
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(TimeSeriesLabel other)
        {
            if (other == null)
                return 0;

            // Ordering uses DrawingIndex alone. For example, a label with index 2 compared with
            // one of index 5 returns -1 and sorts first, and two labels with equal index compare
            // as 0 whatever else differs.
            if (DrawingIndex > other.DrawingIndex)
                return 1;
            if (DrawingIndex < other.DrawingIndex)
                return -1;
            return 0;
        }

        /// <summary>
        /// Copies every setting of the given label, including its Id, which must not be null. The
        /// 13 other properties go through their setters, so 13 PropertyChanged events are raised,
        /// and the Font object becomes shared with the source.
        /// </summary>
        public void Assign(TimeSeriesLabel label)
        {
            Id = label.Id;
            LabelVisible = label.LabelVisible;
            LabelText = label.LabelText;
            LabelAngle = label.LabelAngle;
            LabelFont = label.LabelFont;
            FrameVisible = label.FrameVisible;
            FrameColor = label.FrameColor;
            ConnectorVisible = label.ConnectorVisible;
            ConnectorLength = label.ConnectorLength;
            ConnectorAngle = label.ConnectorAngle;
            PositionXDateTime = label.PositionXDateTime;
            PositionY = label.PositionY;
            PositionYAxis = label.PositionYAxis;
            DrawingIndex = label.DrawingIndex;
        }

        #region INotifyPropertyChanged implementation
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the name of the calling property when no name is passed, so
        /// each setter reports its own name.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // test and the call cannot lead to invoking null.
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged implementation

        /// <summary>Holds a list of annotation labels.</summary> 
        [Serializable]
        // ReSharper disable once InconsistentNaming
        public class TimeSeriesChartStyleTimeSeriesLabelList
        {
            /// <summary>
            /// XmlSerializer writes the collection as a TimeSeriesLabelList element with one
            /// TimeSeriesLabel element per label.
            /// </summary>
            [XmlArray("TimeSeriesLabelList")]
            [XmlArrayItem(typeof(TimeSeriesLabel), ElementName = "TimeSeriesLabel")]
            public ObservableCollection<TimeSeriesLabel> TimeSeriesLabelList { get; set; }
        }
    }

    /// <summary>
    /// Extends the chart's X axis with a date interval, the time unit of the major tick spacing,
    /// and date and time formats for its labels.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TimeSeriesXAxis : XAxis
    {
        #region Private variables

        private DateTime _intervalFrom;
        private DateTime _intervalTo;
        private TimeUnitEnum _tickmarksMajorSpanUnit;
        private string _labelFormatDate;
        private string _labelFormatTime;
        #endregion

        public TimeSeriesXAxis()
        {
            // Defaults: a major tick span of 5 in Minute units, with TickmarksMinorCount 4.
            TickmarksMajorSpan = 5;
            TickmarksMajorSpanUnit = TimeUnitEnum.Minute;
            TickmarksMinorCount = 4;

            // The first entries of the default lists are used, so a new axis formats dates as
            // MM/dd/yyyy and times as HH:mm.
            LabelFormatDate = DatePatternListDefault[0];
            LabelFormatTime = TimePatternListDefault[0];
        }

        /// <summary>Holds a list of different dateformat that can be used.</summary> 
        public static List<string> DatePatternListDefault
        {
            get
            {
                // A new list is built on every call, so a caller may change the returned list
                // without affecting later callers.
                return new List<string>
                {
                    "MM/dd/yyyy",
                    "MM/dd/yy",
                    "M/d/yyyy",
                    "M/d/yy",
                    "yyyy/MM/dd",
                    "yy/MM/dd",
                    "yyyy/M/d",
                    "dd.MM.yyyy",
                    "dd.MM.yy",
                    "MMMM dd",
                    "yyyy-MM-dd",
                    "ddd, dd MMM yyyy"
                };
            }
        }

        /// <summary>Holds a list of different timeformat that can be used.</summary> 
        public static List<string> TimePatternListDefault
        {
            get
            {
                // Patterns containing tt add an AM/PM designator to the 12-hour hh or h.
                // HH:mm:ss:fff adds milliseconds after a colon.
                return new List<string>
                {
                    "HH:mm",
                    "hh:mm tt",
                    "H:mm",
                    "h:mm tt",
                    "HH:mm:ss",
                    "hh:mm:ss tt",
                    "HH:mm:ss:fff"
                };
            }
        }

        #region Properties, persistent 

        [Public]
        public DateTime IntervalFrom
        {
            get { return _intervalFrom; }
            set
            {
                _intervalFrom = value;
                NotifyPropertyChanged("IntervalFrom");
            }
        }

        [Public]
        public DateTime IntervalTo
        {
            get { return _intervalTo; }
            set
            {
                _intervalTo = value;
                NotifyPropertyChanged("IntervalTo");
            }
        }

        [Public]
        public TimeUnitEnum TickmarksMajorSpanUnit
        {
            get { return _tickmarksMajorSpanUnit; }
            set
            {
                _tickmarksMajorSpanUnit = value;
                NotifyPropertyChanged("TickmarksMajorSpanUnit");
            }
        }

        [Public]
        public string LabelFormatDate
        {
            get { return _labelFormatDate; }
            set
            {
                _labelFormatDate = value;
                NotifyPropertyChanged();
            }
        }

        [Public]
        public string LabelFormatTime
        {
            get { return _labelFormatTime; }
            set
            {
                _labelFormatTime = value;
                NotifyPropertyChanged();
            }
        }

        #endregion Properties, persistent 

        #region Methods

        /// <summary>
        /// Writes the field directly, unlike the IntervalFrom setter, so no PropertyChanged is
        /// raised and listeners are not told of the change.
        /// </summary>
        public void SetIntervalFrom(DateTime intervalFrom)
        {
            _intervalFrom = intervalFrom;
        }

        public void SetIntervalTo(DateTime intervalTo)
        {
            _intervalTo = intervalTo;
        }

        /// <summary>
        /// The XAxis part is copied first through base.Assign. Then the five time-axis settings
        /// follow through their setters, each raising a notification.
        /// </summary>
        public void Assign(TimeSeriesXAxis timeSeriesXAxis)
        {
            base.Assign(timeSeriesXAxis);

            IntervalFrom = timeSeriesXAxis.IntervalFrom;
            IntervalTo = timeSeriesXAxis.IntervalTo;
            TickmarksMajorSpanUnit = timeSeriesXAxis.TickmarksMajorSpanUnit;
            LabelFormatDate = timeSeriesXAxis.LabelFormatDate;
            LabelFormatTime = timeSeriesXAxis.LabelFormatTime;
        }

        #endregion
    }

    /// <summary>
    /// Chart-wide style for a time-series chart. It owns the series-style and label collections,
    /// which are created once in readonly fields and exposed without setters. Handlers attached to
    /// their CollectionChanged events therefore stay attached for the life of the style.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TimeSeriesChartStyle : ChartStyle
    {

        private readonly ObservableCollection<TimeSeriesStyle> _timeSeriesStyleCollection;
        private readonly ObservableCollection<TimeSeriesLabel> _timeSeriesLabelCollection;

        public TimeSeriesChartStyle()
        {
            TitleVisible = true;
            TitleText = Resources.DefaultTitle;

            HideName = true;
            HideFileProperties = false;
           
            _timeSeriesStyleCollection = new ObservableCollection<TimeSeriesStyle>();

            _timeSeriesLabelCollection = new ObservableCollection<TimeSeriesLabel>();

            // This property has a public setter, so a caller can later replace the axis instance
            // created here.
            TimeSeriesXAxis = new TimeSeriesXAxis();

            // Called last, so the style always starts with the two axes that other code reaches as
            // YAxisList[0] and YAxisList[1].
            AddDefaultYAxes();
        }

        #region Properties, non persistent

        [Browsable(false)]
        [Category("General")]
        public bool HideFileProperties { get; set; }

        [Browsable(false)]
        [Category("General")]
        public bool HideName { get; set; }

        [Category("Series")]
        [Browsable(false)]
        public ObservableCollection<TimeSeriesStyle> TimeSeriesStyleCollection
        {
            get { return _timeSeriesStyleCollection; }
        }

        /// <summary>
        /// Returns a new array copied from the collection on each read. The property grid can show
        /// the styles while the collection itself stays hidden, and writing into the array does not
        /// change the collection.
        /// </summary>
        [Category("Series")]
        public TimeSeriesStyle[] TimeSeriesStyleArray
        {
            get { return TimeSeriesStyleCollection.ToArray(); }
        }

        [Browsable(false)]
        public SeriesStyle[] SeriesStyleArray { get; set; }

        [Browsable(false)]
        public XAxis XAxis { get; set; }

        [Category("Axes")]
        public TimeSeriesXAxis TimeSeriesXAxis { get; set; }

        [Browsable(false)]
        [Category("Labels")]
        public ObservableCollection<TimeSeriesLabel> TimeSeriesLabelCollection
        {
            get { return _timeSeriesLabelCollection; }
        }

        /// <summary>
        /// Same snapshot approach as TimeSeriesStyleArray: the grid sees an array copy of the
        /// labels.
        /// </summary>
        [Category("Labels")]
        public TimeSeriesLabel[] TimeSeriesLabelArray
        {
            get { return TimeSeriesLabelCollection.ToArray(); }
        }

        #endregion Properties, non persistent

        #region Persistence

        public static TimeSeriesChartStyle Read(string fileName)
        {
            // Path.GetExtension includes the dot, and the comparison is case-sensitive. So
            // data.pfs is read, while data.PFS or a name without extension returns null.
            return Path.GetExtension(fileName) == ".pfs" ? PropertyIoHelper.Read(fileName) : null;
        }

        #endregion Persistence

        #region Methods

        /// <summary>
        /// Series styles are merged by name only. A source style whose Name matches an existing one
        /// updates it, source styles without a match are not added, and existing styles without a
        /// match are kept unchanged.
        /// </summary>
        public void Assign(TimeSeriesChartStyle style)
        {
            base.Assign(style);

            // Check to see if any of the series styles defined in this chart style, 
            // matches one of the series defined in the provided style.
            // In that case the matching in this style will be updated according to it.
            foreach (TimeSeriesStyle styleNew in style.TimeSeriesStyleCollection)
            {
                // The search runs over a new copy of the collection on each pass. Find returns the
                // first style with that name, so with duplicate names only the first one is
                // updated.
                TimeSeriesStyle styleExisting = new List<TimeSeriesStyle>(TimeSeriesStyleCollection).Find(s => s.Name == styleNew.Name);
                if (styleExisting != null)
                    styleExisting.Assign(styleNew);
            }

            // Updates the existing axis object in place rather than replacing it, so references to
            // TimeSeriesXAxis held elsewhere keep seeing the current settings.
            TimeSeriesXAxis.Assign(style.TimeSeriesXAxis);

            // The source's labels are taken first, so a style assigned to itself keeps its labels.
            // Labels are removed one at a time from a copy of the list, so each removal raises a
            // Remove event and the loop never changes the collection it is enumerating.
            var labels = style.TimeSeriesLabelCollection.ToList();
            foreach (var timeSeriesLabel in new List<TimeSeriesLabel>(TimeSeriesLabelCollection))
            {
                TimeSeriesLabelCollection.Remove(timeSeriesLabel);
            }
            TimeSeriesLabelCollection.Clear();
            foreach (TimeSeriesLabel timeSeriesLabel in labels)
            {
                // The same label objects are added, not copies. Afterwards both styles hold the
                // same instances, and a change to a label shows in both.
                TimeSeriesLabelCollection.Add(timeSeriesLabel);
            }
        }

        /// <summary>
        /// Clearing first leaves exactly two axes: Y1 at index 0 on the left with horizontal grid
        /// lines, and Y2 at index 1 on the right without them. Both use two label decimals.
        /// </summary>
        private void AddDefaultYAxes()
        {
            YAxisList.Clear();

            YAxisList.Add(new YAxis("Y1", Steema.TeeChart.Styles.VerticalAxis.Left)
            {
                TitleText = Resources.AxisY1,
                TitleVisible = true,
                GridHorizontalLinesVisible = true,
                LabelDecimalCount = 2,
            });
            YAxisList.Add(new YAxis("Y2", Steema.TeeChart.Styles.VerticalAxis.Right)
            {
                TitleText = Resources.AxisY2,
                TitleVisible = true,
                GridHorizontalLinesVisible = false,
                LabelDecimalCount = 2
            });
        }
        #endregion Methods
    }
}
