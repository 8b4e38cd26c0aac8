using System.Drawing;
using System.Drawing.Drawing2D;
using LANNOLOR.Chart.TimeSeries;

namespace LANNOLOR.Chart.TOC.Interface
{
    /// <summary>
    /// The look of one series as the table of contents shows and edits it. Name links it to the
    /// series style; DrawingIndex orders the list, 1 at the top.
    /// </summary>
    public interface IStyleAppearance
    {
        /// <summary>Name of the series style this appearance belongs to.</summary>
        string Name { get; set; }

        /// <summary>Position in the table of contents, 1 at the top.</summary>
        int DrawingIndex { get; set; }

        /// <summary>Whether the series is drawn.</summary>
        bool Visible { get; set; }

        /// <summary>Series title.</summary>
        string Title { get; set; }

        /// <summary>Line colour.</summary>
        Color LineColor { get; set; }

        /// <summary>Line width.</summary>
        int Width { get; set; }

        /// <summary>Line dash style.</summary>
        DashStyle DashStyle { get; set; }

        /// <summary>Whether markers are drawn.</summary>
        bool ShowMarker { get; set; }

        /// <summary>Marker size.</summary>
        int MarkerSize { get; set; }

        /// <summary>Marker colour.</summary>
        Color MarkerColor { get; set; }

        /// <summary>Marker shape.</summary>
        PointStyle MarkerStyle { get; set; }

        /// <summary>Marker fill.</summary>
        PointFillStyle MarkerFillStyle { get; set; }

        /// <summary>Takes name and look from a series style.</summary>
        void Assign(SeriesStyle style);

        /// <summary>A new series style with this look, the name kept and the title shown.</summary>
        SeriesStyle AsSeriesStyle();
    }
}
