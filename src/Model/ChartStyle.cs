using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Chart.TOC;

namespace LANNOLOR.Chart.TimeSeries
{
    /// <summary>
    /// The look of a chart: titles, grid, legend, panel and Y axes.
    /// </summary>
    public class ChartStyle : StyleElement
    {
        private bool _titleVisible;
        private string _titleText = string.Empty;
        private Font _titleFont = new Font(Control.DefaultFont.FontFamily, 12f, FontStyle.Bold);
        private bool _subTitleVisible;
        private string _subTitleText = string.Empty;
        private Font _subTitleFont = Control.DefaultFont;
        private PropertyCategory _propertyCategory;

        /// <summary>Default grid, legend and panel, and no Y axes.</summary>
        public ChartStyle()
        {
            GridStyle = new GridStyle();
            Legend = new Legend();
            Panel = new PanelStyle();
            YAxisList = new ObservableCollection<YAxis>();
        }

        #region Properties, persistent

        [Public]
        public bool TitleVisible { get { return _titleVisible; } set { Set(ref _titleVisible, value); } }

        [Public]
        public string TitleText { get { return _titleText; } set { Set(ref _titleText, value); } }

        [Public]
        public Font TitleFont { get { return _titleFont; } set { Set(ref _titleFont, value); } }

        [Public]
        public bool SubTitleVisible { get { return _subTitleVisible; } set { Set(ref _subTitleVisible, value); } }

        [Public]
        public string SubTitleText { get { return _subTitleText; } set { Set(ref _subTitleText, value); } }

        [Public]
        public Font SubTitleFont { get { return _subTitleFont; } set { Set(ref _subTitleFont, value); } }

        /// <summary>Grid lines; a presenter passes its changes on as GridStyleChanged.</summary>
        public GridStyle GridStyle { get; set; }

        /// <summary>Legend; a presenter passes its changes on as LegendChanged.</summary>
        public Legend Legend { get; private set; }

        /// <summary>Panel margins; a presenter passes its changes on as PanelStyleChanged.</summary>
        public PanelStyle Panel { get; private set; }

        /// <summary>The Y axes; index 0 is Y1 (left), index 1 is Y2 (right).</summary>
        [Browsable(false)]
        public ObservableCollection<YAxis> YAxisList { get; private set; }

        /// <summary>A copy of YAxisList for the property grid.</summary>
        public YAxis[] YAxisArray
        {
            get { return YAxisList.ToArray(); }
        }

        #endregion Properties, persistent

        #region Properties, non persistent

        /// <summary>
        /// The part of the chart last clicked. Every set raises PropertyChanged, so the property
        /// window opens the matching tab even when the category is unchanged.
        /// </summary>
        [Browsable(false)]
        public PropertyCategory PropertyCategory
        {
            get { return _propertyCategory; }
            set { Set(ref _propertyCategory, value); }
        }

        /// <summary>The table of contents linked to the series styles, or null.</summary>
        [Browsable(false)]
        public TableOfContent TableOfContent { get; set; }

        #endregion Properties, non persistent

        /// <summary>Raised when a series style moved in the drawing order; the sender is the style.</summary>
        public event EventHandler<SeriesSequenceEventArgs> SequenceChanged;

        /// <summary>
        /// Tells listeners that a series style moved from oldIndex to newIndex in its collection.
        /// Nothing is raised when the position is unchanged.
        /// </summary>
        public void NotifySequenceChanged(SeriesStyle style, int oldIndex, int newIndex)
        {
            var sequenceChanged = SequenceChanged;
            if (sequenceChanged != null && oldIndex != newIndex)
                sequenceChanged(style, new SeriesSequenceEventArgs(newIndex < oldIndex));
        }

        /// <summary>
        /// Copies titles, grid, legend and panel through the setters, and each Y axis of the
        /// source onto this style's axis of the same name.
        /// </summary>
        public void Assign(ChartStyle style)
        {
            TitleVisible = style.TitleVisible;
            TitleText = style.TitleText;
            TitleFont = style.TitleFont;
            SubTitleVisible = style.SubTitleVisible;
            SubTitleText = style.SubTitleText;
            SubTitleFont = style.SubTitleFont;
            GridStyle.Assign(style.GridStyle);
            Legend.Assign(style.Legend);
            Panel.Assign(style.Panel);
            foreach (var own in YAxisList)
            {
                var axis = style.YAxisList.FirstOrDefault(y => y.Name == own.Name);
                if (axis != null)
                    own.Assign(axis);
            }
        }
    }

    /// <summary>Tells how a series style moved in the drawing order.</summary>
    public class SeriesSequenceEventArgs : EventArgs
    {
        /// <summary>Creates the arguments for a move to a lower (true) or higher collection index.</summary>
        public SeriesSequenceEventArgs(bool moveUp)
        {
            MoveUp = moveUp;
        }

        /// <summary>
        /// True when the style moved to a lower collection index; the chart then moves the series
        /// to a lower index as well, so both orders stay the same.
        /// </summary>
        public bool MoveUp { get; private set; }
    }
}
