using System;

namespace LANNOLOR.Chart.TOC
{
    /// <summary>
    /// What a user changed in the table of contents.
    /// </summary>
    public enum Trigger
    {
        DeleteSeries,
        MoveUpDown,
        ShowSeries,
        SeriesTitle,
        LineColor,
        LineWidth,
        LineStyle,
        ShowPointer,
        PointerSize,
        PointerColor,
        PointerStyle,
        PointerFillStyle
    }

    /// <summary>
    /// Arguments of TableOfContent.OnAppearanceChanged.
    /// </summary>
    public class TocEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for the given change.
        /// </summary>
        public TocEventArgs(Trigger trigger)
        {
            Trigger = trigger;
        }

        /// <summary>
        /// The change that was made.
        /// </summary>
        public Trigger Trigger { get; private set; }
    }
}
