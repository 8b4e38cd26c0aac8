/*
 * Hosts a time-series chart that fills the control, plus a Properties dock panel holding an editor
 * for the chart's style. The panel starts floating and hidden. TsmiProperties_Click shows it,
 * places it near the mouse the first time, and loads the axis intervals from the extremes of the
 * plotted data. On load, the editor is bound to the chart's own style through a presenter. The
 * panel hides when the last series style is removed, and docking or side resizing makes the chart
 * recompute its area.
 */
using System.Collections.Specialized;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars.Docking;
using LANNOLOR.Chart.TimeSeries.PropertyControls;

namespace LANNOLOR.Chart.TimeSeries
{
    public class TimeSeriesChartView : UserControl
    {

        private IContainer components;
        private DockManager dockManager1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DockPanel dockPanel1;
        private ControlContainer dockPanel1_Container;

        private ChartTimeSeries chartControl1;
        private PropertyControl propertyControl1;

        /// <summary>
        /// Only the first show positions and sizes the floating panel; after that it stays wherever
        /// the user left it.
        /// </summary>
        private bool _propertyPanelNeverShown = true;

        public TimeSeriesChartView()
        {
            InitializeComponent();

            // Overrides the right-docked layout set in InitializeComponent, so the panel begins
            // floating and invisible.
            dockPanel1.Dock = DockingStyle.Float;
            dockPanel1.Visibility = DockVisibility.Hidden;

            chartControl1.TimeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged += TimeSeriesStyleCollection_CollectionChanged;
            dockPanel1.DockChanged += DockPanel1_DockChanged;
            dockPanel1.SizeChanged += DockPanel1_SizeChanged;
        }

        /// <summary>
        /// Joins the panel to the chart: the panel edits the chart's own style through a presenter
        /// the chart listens to. This is done once the view is loaded into its host, so that what
        /// the host set up before showing it (a table of contents) is seen.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            var stylePresenter = new TimeSeriesStylePresenter
            {
                ParentChart = chartControl1,
                ChartStyle = chartControl1.TimeSeriesChartStyle,
                TimeSeriesChartStyle = chartControl1.TimeSeriesChartStyle
            };
            chartControl1.AssignPropertyChangedEvents(stylePresenter);
            // Replaces the presenter from InitializeComponent, which edits a separate
            // TimeSeriesChartStyle instance, with one that edits the chart's own style.
            propertyControl1.StylePresenter = stylePresenter;
        }

        public ChartTimeSeries ChartTimeSeries
        {
            get
            {
                return chartControl1;
            }
        }

        public void TsmiProperties_Click(object sender, System.EventArgs e)
        {
            // Public, so code outside the view can attach it to a click event; each call shows the
            // panel and refreshes the intervals.
            dockPanel1.Show();

            #region Position the Floating panel close to the mouse position
            if (_propertyPanelNeverShown)
            {
                System.Drawing.Point mousePos = Control.MousePosition;
                // The floating panel always gets a fixed size of 400 by 500.
                int xPanel = 400; int yPanel = 500;
                int x = mousePos.X; int y = mousePos.Y;
                // Overflow is tested against the working area of the screen under the mouse and
                // clamped within it. For example, with the mouse at x 1700 and a working area from
                // 0 to 1920, 1700 + 400 > 1920, so x becomes 1920 - 400 = 1520.
                System.Drawing.Rectangle scr = Screen.GetWorkingArea(mousePos);
                if (x + xPanel > scr.Right)
                {
                    x = scr.Right - xPanel;
                }
                if (y + yPanel > scr.Bottom)
                {
                    y = scr.Bottom - yPanel;       
                }

                dockPanel1.FloatLocation = new System.Drawing.Point(x, y);
                dockPanel1.FloatSize = new System.Drawing.Size(xPanel, yPanel);
                _propertyPanelNeverShown = false;
            }
            #endregion Position the Floating panel close to the mouse position

            // With no series, the interval settings are left as they are.
            if (chartControl1.Chart.Series.Count > 0)
            {
                Steema.TeeChart.ZoomSnapshot minMaxValues = ChartTimeSeries.GetDataMinMaxSnapshot();
                // The snapshot holds min/max pairs for the Left, Top, Right and Bottom axes: [0]/[1]
                // are Y1, [4]/[5] are Y2 and [6]/[7] are the time axis.
                double xMindouble = minMaxValues.AxesMinMax[6];
                // If the minimum is not below double.MaxValue, today at midnight is used. Likewise
                // a maximum not above double.MinValue becomes tomorrow at midnight, giving a
                // one-day interval when both fall back. Other values are read as OLE Automation
                // dates.
                this.chartControl1.TimeSeriesChartStyle.TimeSeriesXAxis.IntervalFrom = xMindouble < double.MaxValue ? System.DateTime.FromOADate(xMindouble) : System.DateTime.Now.Date;
                double xMaxdouble = minMaxValues.AxesMinMax[7];
                this.chartControl1.TimeSeriesChartStyle.TimeSeriesXAxis.IntervalTo = xMaxdouble > double.MinValue? System.DateTime.FromOADate(xMaxdouble) : System.DateTime.Now.Date.AddDays(1);
                // The Y intervals are copied with no such fallback. They rely on YAxisList having
                // at least two entries, as AddDefaultYAxes sets up.
                this.chartControl1.TimeSeriesChartStyle.YAxisList[0].IntervalFrom = minMaxValues.AxesMinMax[0];
                this.chartControl1.TimeSeriesChartStyle.YAxisList[0].IntervalTo = minMaxValues.AxesMinMax[1];
                this.chartControl1.TimeSeriesChartStyle.YAxisList[1].IntervalFrom = minMaxValues.AxesMinMax[4];
                this.chartControl1.TimeSeriesChartStyle.YAxisList[1].IntervalTo = minMaxValues.AxesMinMax[5];
            }
        }

        /// <summary>
        /// The panel is hidden once the last series style is removed, or the styles are cleared.
        /// </summary>
        private void TimeSeriesStyleCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                if(chartControl1.TimeSeriesChartStyle.TimeSeriesStyleCollection.Count == 0)
                    dockPanel1.Hide();
            }
        }

        private void DockPanel1_DockChanged(object sender, System.EventArgs e)
        {
            var panel = sender as DockPanel;
            if (panel == null)
                return;
            // Any change of docking state makes the chart recompute its panel extent.
            chartControl1.UpdateChartPanelExtent();
        }

        private void DockPanel1_SizeChanged(object sender, System.EventArgs e)
        {
            var panel = sender as DockPanel;
            if (panel == null)
                return;
            // Resizing matters only while the panel is docked left or right; size changes while
            // floating or docked top or bottom are ignored.
            if (panel.Dock == DockingStyle.Right || panel.Dock == DockingStyle.Left)
            {
                chartControl1.UpdateChartPanelExtent();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TimeSeriesStylePresenter timeSeriesStylePresenter1 = new TimeSeriesStylePresenter();
            TimeSeriesChartStyle timeSeriesChartStyle1 = new TimeSeriesChartStyle();
            GridStyle gridStyle2 = new GridStyle();
            TimeSeriesStyle timeSeriesStyle1 = new TimeSeriesStyle();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartControl1 = new LANNOLOR.Chart.TimeSeries.ChartTimeSeries(null);
            this.propertyControl1 = new LANNOLOR.Chart.TimeSeries.PropertyControls.PropertyControl();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.ID = new System.Guid("47d77510-e666-4908-a4a5-cf98a4370e30");
            this.dockPanel1.Location = new System.Drawing.Point(417, 0);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanel1.Size = new System.Drawing.Size(200, 408);
            this.dockPanel1.Text = "Properties";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.propertyControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(192, 381);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // chartControl1
            // 
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(417, 408);
            this.chartControl1.TabIndex = 0;
            // 
            // propertyControl1
            // 
            this.propertyControl1.Dock = DockStyle.Fill;
            this.propertyControl1.Location = new System.Drawing.Point(0, 0);
            this.propertyControl1.Name = "propertyControl1";
            this.propertyControl1.Size = new System.Drawing.Size(192, 381);
            gridStyle2.LineColor = System.Drawing.Color.LightGray;
            gridStyle2.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            gridStyle2.LineWidth = 1;
            gridStyle2.VerticalLinesVisible = true;
            gridStyle2.Visible = true;
            timeSeriesChartStyle1.GridStyle = gridStyle2;
            timeSeriesChartStyle1.TitleText = "";
            timeSeriesChartStyle1.TitleVisible = true;
            timeSeriesStylePresenter1.ChartStyle = timeSeriesChartStyle1;
            timeSeriesStylePresenter1.TimeSeriesChartStyle = timeSeriesChartStyle1;
            timeSeriesStylePresenter1.TimeSeriesLabelCurrent = null;
            timeSeriesStyle1.FileName = "";
            timeSeriesStyle1.LineColor = System.Drawing.Color.Empty;
            timeSeriesStyle1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            timeSeriesStyle1.LineVisible = true;
            timeSeriesStyle1.LineWidth = 1;
            timeSeriesStyle1.Name = "";
            timeSeriesStyle1.PointerColor = System.Drawing.Color.Empty;
            timeSeriesStyle1.PointerFillStyle = LANNOLOR.Chart.TimeSeries.PointerFillStyle.Color;
            timeSeriesStyle1.PointerOutlineColor = System.Drawing.Color.Black;
            timeSeriesStyle1.PointerOutlineSize = 1;
            timeSeriesStyle1.PointerSize = 3;
            timeSeriesStyle1.PointerStyle = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            timeSeriesStyle1.PointerVisible = false;
            timeSeriesStyle1.PolygonFill = false;
            timeSeriesStyle1.PolygonFillColor = System.Drawing.Color.Empty;
            timeSeriesStyle1.PolygonFillStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeSeriesStyle1.PolygonFillTransparency = 0;
            timeSeriesStyle1.Tag = null;
            timeSeriesStyle1.TitleText = "";
            timeSeriesStyle1.TitleVisible = false;
            timeSeriesStyle1.TsItem = "";
            timeSeriesStyle1.YAxis = LANNOLOR.Chart.TimeSeries.YAxisID._1;
            timeSeriesStylePresenter1.TimeSeriesStyleCurrent = timeSeriesStyle1;
            timeSeriesStylePresenter1.YAxisCurrent = null;
            this.propertyControl1.StylePresenter = timeSeriesStylePresenter1;
            this.propertyControl1.TabIndex = 0;
            // 
            // ChartView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartControl1);
            this.Controls.Add(this.dockPanel1);
            this.Name = "ChartView";
            this.Size = new System.Drawing.Size(617, 408);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
