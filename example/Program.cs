/*
 * Builds a window from the command line: each CSV file named becomes one chart row, each column
 * after the first becomes a plotted series, and every series is listed in one contents control on
 * the left. ReadCsv turns a file into series lazily while Main walks the files. Main then
 * renumbers the contents entries, passes deletions made in the contents back to the charts, and
 * runs the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LANNOLOR.Chart.TimeSeries;
using LANNOLOR.Chart.TOC;
using LANNOLOR.Chart.TOC.Interface;

namespace Example
{
    /// <summary>
    /// A host for the chart library: Example.exe FILE.csv [FILE.csv ...] shows a table of contents
    /// and one synchronised TimeSeriesChartView per file.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The window gets 250 pixels per file on top of 300, so two files give a height of
            // 800.
            var form = new Form { Text = "Time series example", Size = new Size(1000, 300 + 250 * args.Length) };
            var toc = new TableOfContent { Dock = DockStyle.Left, Width = 260 };
            // With no file arguments the table has no rows and no view is made.
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = args.Length };
            var views = new List<TimeSeriesChartView>();
            var plotted = new List<Tuple<ChartTimeSeries, TimeSeriesData, StyleAppearance, TimeSeriesStyle>>();
            foreach (var file in args)
            {
                panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / args.Length));
                var view = new TimeSeriesChartView { Dock = DockStyle.Fill };
                view.ChartTimeSeries.DoesSynchronizeNeighbor = true;
                // Every view points at the same contents control, so series from all files share
                // one list.
                view.ChartTimeSeries.TimeSeriesChartStyle.TableOfContent = toc;
                view.ChartTimeSeries.TimeSeriesChartStyle.TitleText = Path.GetFileNameWithoutExtension(file);
                panel.Controls.Add(view);
                views.Add(view);
                foreach (var data in ReadCsv(file))
                {
                    var appearance = new StyleAppearance { Name = data.Name, Title = data.Name, Visible = true, Width = 2 };
                    toc.StyleAppeareanceList.Add(appearance);
                    var style = appearance.AsTimeSeriesStyle();
                    style.FileName = Path.GetFileName(file);
                    style.TsItem = data.Name;
                    view.ChartTimeSeries.PlotTimeSeries(data, style);
                    // The style keeps the colour the chart chose for the line.
                    var shown = view.ChartTimeSeries.GetTimeSeriesStyle(data);
                    style.LineColor = shown.LineColor;
                    appearance.Assign(shown);
                    // Each tuple keeps the chart, the series, its contents entry and its style,
                    // which the renumbering and the delete handler below need.
                    plotted.Add(Tuple.Create(view.ChartTimeSeries, data, appearance, style));
                }
            }
            // Numbered as the Items tab numbers them: the last-drawn series at the top.
            foreach (var p in plotted)
                p.Item3.DrawingIndex = toc.StyleAppeareanceList.Count - p.Item4.DrawingIndex;
            // The numbering above is the entry count minus the style's DrawingIndex: with three
            // entries, index 2 becomes 1 and index 0 becomes 3. UpdateContent runs after it so the
            // contents show these numbers.
            toc.UpdateContent();
            // A series deleted in the contents leaves its chart too.
            toc.OnAppearanceChanged += (s, e) =>
            {
                var appearance = s as IStyleAppearance;
                if (e.Trigger != Trigger.DeleteSeries || appearance == null) return;
                // Matching is by series name, so a column name found in several files removes that
                // series from every chart that shows it.
                foreach (var p in plotted.Where(p => p.Item2.Name == appearance.Name))
                    p.Item1.RemoveTimeSeries(p.Item2);
            };
            var menu = new MenuStrip();
            // The dialog opens through the first view's handler, and nothing happens when no file
            // was given.
            menu.Items.Add("Properties", null, (s, e) => { if (views.Any()) views[0].TsmiProperties_Click(s, e); });
            // Docking is laid out from the last-added control, so the menu takes the top, the
            // contents the left, and the panel added first fills the rest.
            form.Controls.Add(panel);
            form.Controls.Add(toc);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;
            Application.Run(form);
        }

        /// <summary>
        /// Reads "time,name [unit],..." with ISO date-times; an empty cell is a missing value.
        /// </summary>
        private static IEnumerable<TimeSeriesData> ReadCsv(string file)
        {
            // Blank lines are dropped, trailing ones included; a file with no other line makes
            // lines[0] throw.
            var lines = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).ToList();
            // Cells are split at every comma, with no quoting.
            var header = lines[0].Split(',');
            var rows = lines.Skip(1).Select(l => l.Split(',')).ToList();
            // The first cell is read as an invariant-culture date-time and stored as an OLE
            // Automation date, a day count whose fraction is the time of day, so noon ends in .5.
            // All series of the file share this one array.
            var x = rows.Select(r => DateTime.Parse(r[0], CultureInfo.InvariantCulture).ToOADate()).ToArray();
            for (var c = 1; c < header.Length; c++)
            {
                // A header "Flow [m3/s]" gives name "Flow" and unit "m3/s"; a header with no
                // bracketed part gives its whole trimmed text and an empty unit.
                var m = Regex.Match(header[c], @"^\s*(.*?)\s*\[(.*)\]\s*$");
                var data = new TimeSeriesData
                {
                    Name = m.Success ? m.Groups[1].Value : header[c].Trim(),
                    Unit = m.Success ? m.Groups[2].Value : string.Empty,
                    FilePath = file,
                    XValues = x
                };
                // YValues is set after the initializer because a missing cell takes the new
                // object's NullValue. A row too short for column c also gets NullValue, and
                // ToArray runs at once, while c still names this column.
                data.YValues = rows.Select(r => c < r.Length && r[c].Trim().Length > 0
                    ? double.Parse(r[c], CultureInfo.InvariantCulture) : data.NullValue).ToArray();
                // As an iterator, nothing is read until Main's loop starts enumerating.
                yield return data;
            }
        }
    }
}
