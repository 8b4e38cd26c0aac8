using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANNOLOR.Chart.TimeSeries;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

namespace LANNOLOR.Chart.TimeSeries.Tests
{
    /// <summary>
    /// Hosts the library's controls on a shown form, as a program does.
    /// </summary>
    public static class TestHost
    {
        /// <summary>Shows the control docked in a new form and lets it load and paint.</summary>
        public static Form Show(Control control, int width = 800, int height = 500)
        {
            var form = new Form { Width = width, Height = height, StartPosition = FormStartPosition.Manual };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Lets the message loop run pending events.</summary>
        public static void Pump()
        {
            for (var i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A presenter the chart listens to, built as ChartTimeSeries.TsmiProperties_Click builds it.</summary>
        public static TimeSeriesStylePresenter Presenter(ChartTimeSeries chart)
        {
            var presenter = new TimeSeriesStylePresenter
            {
                ParentChart = chart,
                ChartStyle = chart.TimeSeriesChartStyle,
                TimeSeriesChartStyle = chart.TimeSeriesChartStyle
            };
            chart.AssignPropertyChangedEvents(presenter);
            return presenter;
        }

        /// <summary>A time series of hourly values from 2024-03-01, named with a unit.</summary>
        public static TimeSeriesData Series(string name, string unit, params double[] y)
        {
            var start = new DateTime(2024, 3, 1);
            return new TimeSeriesData
            {
                Name = name,
                Unit = unit,
                XValues = y.Select((v, i) => start.AddHours(i).ToOADate()).ToArray(),
                YValues = y
            };
        }
    }
}
