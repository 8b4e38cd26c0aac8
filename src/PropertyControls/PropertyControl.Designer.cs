namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
	partial class PropertyControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyControl));
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageTitles = new DevExpress.XtraTab.XtraTabPage();
			this.titleControl1 = new LANNOLOR.Chart.PropertyControls.TitleControl();
			this.tabPageItems = new DevExpress.XtraTab.XtraTabPage();
			this.itemsControl1 = new ItemsControl();
			this.tabPageXAxis = new DevExpress.XtraTab.XtraTabPage();
			this.xAxisControl1 = new XAxisControl();
			this.tabPageYAxis = new DevExpress.XtraTab.XtraTabPage();
			this.yAxisControl1 = new YAxisControl();
			this.tabPageGrid = new DevExpress.XtraTab.XtraTabPage();
			this.gridControl1 = new LANNOLOR.Chart.PropertyControls.GridControl();
			this.tabPageLabel = new DevExpress.XtraTab.XtraTabPage();
			this.labelControl1 = new LabelControl();
			this.tabPageLegend = new DevExpress.XtraTab.XtraTabPage();
			this.legendControl1 = new LANNOLOR.Chart.PropertyControls.LegendControl();
			this.tabPageAllProperties = new DevExpress.XtraTab.XtraTabPage();
			this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.tabPageTools = new DevExpress.XtraTab.XtraTabPage();
			this.simpleButtonDefault = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonReadFile = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonWriteFile = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabPageTitles.SuspendLayout();
			this.tabPageItems.SuspendLayout();
			this.tabPageXAxis.SuspendLayout();
			this.tabPageYAxis.SuspendLayout();
			this.tabPageGrid.SuspendLayout();
			this.tabPageLabel.SuspendLayout();
			this.tabPageLegend.SuspendLayout();
			this.tabPageAllProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
			this.tabPageTools.SuspendLayout();
			this.SuspendLayout();
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabPageTitles;
			this.xtraTabControl1.Size = new System.Drawing.Size(464, 459);
			this.xtraTabControl1.TabIndex = 0;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageTitles,
            this.tabPageItems,
            this.tabPageXAxis,
            this.tabPageYAxis,
            this.tabPageGrid,
            this.tabPageLabel,
            this.tabPageLegend,
            this.tabPageAllProperties,
            this.tabPageTools});
			// 
			// tabPageTitles
			// 
			this.tabPageTitles.AutoScroll = true;
			this.tabPageTitles.AutoScrollMinSize = new System.Drawing.Size(210, 340);
			this.tabPageTitles.Controls.Add(this.titleControl1);
			this.tabPageTitles.Name = "tabPageTitles";
			this.tabPageTitles.Size = new System.Drawing.Size(458, 431);
			this.tabPageTitles.Text = "Titles";
			// 
			// titleControl1
			// 
			this.titleControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.titleControl1.Location = new System.Drawing.Point(0, 0);
			this.titleControl1.Name = "titleControl1";
			this.titleControl1.Size = new System.Drawing.Size(458, 431);
			this.titleControl1.StylePresenter = null;
			this.titleControl1.TabIndex = 5;
			// 
			// tabPageItems
			// 
			this.tabPageItems.AutoScroll = true;
			this.tabPageItems.AutoScrollMinSize = new System.Drawing.Size(490, 520);
			this.tabPageItems.Controls.Add(this.itemsControl1);
			this.tabPageItems.Name = "tabPageItems";
			this.tabPageItems.Size = new System.Drawing.Size(458, 431);
			this.tabPageItems.Text = "Items";
			// 
			// itemsControl1
			// 
			this.itemsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsControl1.Location = new System.Drawing.Point(0, 0);
			this.itemsControl1.Name = "itemsControl1";
			this.itemsControl1.Size = new System.Drawing.Size(490, 520);
			this.itemsControl1.StylePresenter = null;
			this.itemsControl1.TabIndex = 0;
			// 
			// tabPageXAxis
			// 
			this.tabPageXAxis.AutoScroll = true;
			this.tabPageXAxis.AutoScrollMinSize = new System.Drawing.Size(360, 480);
			this.tabPageXAxis.Controls.Add(this.xAxisControl1);
			this.tabPageXAxis.Name = "tabPageXAxis";
			this.tabPageXAxis.Size = new System.Drawing.Size(458, 431);
			this.tabPageXAxis.Text = "X-Axis";
			// 
			// xAxisControl1
			// 
			this.xAxisControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xAxisControl1.Location = new System.Drawing.Point(0, 0);
			this.xAxisControl1.Name = "xAxisControl1";
			this.xAxisControl1.Size = new System.Drawing.Size(441, 480);
			this.xAxisControl1.TabIndex = 0;
			this.xAxisControl1.TimeSeriesStylePresenter = null;
			// 
			// tabPageYAxis
			// 
			this.tabPageYAxis.Controls.Add(this.yAxisControl1);
			this.tabPageYAxis.Name = "tabPageYAxis";
			this.tabPageYAxis.Size = new System.Drawing.Size(458, 431);
			this.tabPageYAxis.Text = "Y-Axis";
			// 
			// yAxisControl1
			// 
			this.yAxisControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.yAxisControl1.Location = new System.Drawing.Point(0, 0);
			this.yAxisControl1.Name = "yAxisControl1";
			this.yAxisControl1.Size = new System.Drawing.Size(458, 431);
			this.yAxisControl1.TabIndex = 0;
			this.yAxisControl1.TimeSeriesStylePresenter = null;
			// 
			// tabPageGrid
			// 
			this.tabPageGrid.AutoScroll = true;
			this.tabPageGrid.AutoScrollMinSize = new System.Drawing.Size(330, 220);
			this.tabPageGrid.Controls.Add(this.gridControl1);
			this.tabPageGrid.Name = "tabPageGrid";
			this.tabPageGrid.Size = new System.Drawing.Size(458, 431);
			this.tabPageGrid.Text = "Grid";
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(458, 431);
			this.gridControl1.StylePresenter = null;
			this.gridControl1.TabIndex = 0;
			this.gridControl1.YAxisNameList = ((System.Collections.Generic.List<string>)(resources.GetObject("gridControl1.YAxisNameList")));
			// 
			// tabPageLabel
			// 
			this.tabPageLabel.AutoScroll = true;
			this.tabPageLabel.AutoScrollMinSize = new System.Drawing.Size(450, 480);
			this.tabPageLabel.Controls.Add(this.labelControl1);
			this.tabPageLabel.Name = "tabPageLabel";
			this.tabPageLabel.Size = new System.Drawing.Size(458, 431);
			this.tabPageLabel.Text = "Label";
			// 
			// labelControl1
			// 
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControl1.Location = new System.Drawing.Point(0, 0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(450, 480);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.TimeSeriesStylePresenter = null;
			// 
			// tabPageLegend
			// 
			this.tabPageLegend.AutoScroll = true;
			this.tabPageLegend.AutoScrollMinSize = new System.Drawing.Size(200, 100);
			this.tabPageLegend.Controls.Add(this.legendControl1);
			this.tabPageLegend.Name = "tabPageLegend";
			this.tabPageLegend.Size = new System.Drawing.Size(458, 431);
			this.tabPageLegend.Text = "Legend";
			// 
			// legendControl1
			// 
			this.legendControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.legendControl1.Location = new System.Drawing.Point(0, 0);
			this.legendControl1.Name = "legendControl1";
			this.legendControl1.Size = new System.Drawing.Size(458, 431);
			this.legendControl1.StylePresenter = null;
			this.legendControl1.TabIndex = 0;
			// 
			// tabPageAllProperties
			// 
			this.tabPageAllProperties.Controls.Add(this.propertyGridControl1);
			this.tabPageAllProperties.Name = "tabPageAllProperties";
			this.tabPageAllProperties.Size = new System.Drawing.Size(458, 431);
			this.tabPageAllProperties.Text = "All properties";
			// 
			// propertyGridControl1
			// 
			this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridControl1.Location = new System.Drawing.Point(0, 0);
			this.propertyGridControl1.Name = "propertyGridControl1";
			this.propertyGridControl1.Size = new System.Drawing.Size(458, 431);
			this.propertyGridControl1.TabIndex = 0;
			// 
			// tabPageTools
			// 
			this.tabPageTools.Controls.Add(this.simpleButtonDefault);
			this.tabPageTools.Controls.Add(this.simpleButtonReadFile);
			this.tabPageTools.Controls.Add(this.simpleButtonWriteFile);
			this.tabPageTools.Name = "tabPageTools";
			this.tabPageTools.Size = new System.Drawing.Size(458, 431);
			this.tabPageTools.Text = "Tools";
			// 
			// simpleButtonDefault
			// 
			this.simpleButtonDefault.Location = new System.Drawing.Point(50, 26);
			this.simpleButtonDefault.Name = "simpleButtonDefault";
			this.simpleButtonDefault.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonDefault.TabIndex = 2;
			this.simpleButtonDefault.Text = "Set to defaults";
			this.simpleButtonDefault.Click += new System.EventHandler(this.SimpleButtonDefault_Click);
			// 
			// simpleButtonReadFile
			// 
			this.simpleButtonReadFile.Location = new System.Drawing.Point(50, 85);
			this.simpleButtonReadFile.Name = "simpleButtonReadFile";
			this.simpleButtonReadFile.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonReadFile.TabIndex = 1;
			this.simpleButtonReadFile.Text = "Read from file";
			this.simpleButtonReadFile.Click += new System.EventHandler(this.SimpleButtonReadFile_Click);
			// 
			// simpleButtonWriteFile
			// 
			this.simpleButtonWriteFile.Location = new System.Drawing.Point(50, 55);
			this.simpleButtonWriteFile.Name = "simpleButtonWriteFile";
			this.simpleButtonWriteFile.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonWriteFile.TabIndex = 0;
			this.simpleButtonWriteFile.Text = "Save to file";
			this.simpleButtonWriteFile.Click += new System.EventHandler(this.SimpleButtonWriteFile_Click);
			// 
			// PropertyControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.xtraTabControl1);
			this.Name = "PropertyControl";
			this.Size = new System.Drawing.Size(464, 459);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabPageTitles.ResumeLayout(false);
			this.tabPageItems.ResumeLayout(false);
			this.tabPageXAxis.ResumeLayout(false);
			this.tabPageYAxis.ResumeLayout(false);
			this.tabPageGrid.ResumeLayout(false);
			this.tabPageLabel.ResumeLayout(false);
			this.tabPageLegend.ResumeLayout(false);
			this.tabPageAllProperties.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
			this.tabPageTools.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageAllProperties;
		private DevExpress.XtraTab.XtraTabPage tabPageTitles;
		private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageItems;
		private DevExpress.XtraTab.XtraTabPage tabPageXAxis;
		private DevExpress.XtraTab.XtraTabPage tabPageYAxis;
		private DevExpress.XtraTab.XtraTabPage tabPageGrid;
		private DevExpress.XtraTab.XtraTabPage tabPageLabel;
		private DevExpress.XtraTab.XtraTabPage tabPageLegend;
		private DevExpress.XtraTab.XtraTabPage tabPageTools;
		private DevExpress.XtraEditors.SimpleButton simpleButtonReadFile;
		private DevExpress.XtraEditors.SimpleButton simpleButtonWriteFile;
		private ItemsControl itemsControl1;
		private XAxisControl xAxisControl1;
		private YAxisControl yAxisControl1;
		private LANNOLOR.Chart.PropertyControls.GridControl gridControl1;
		private LabelControl labelControl1;
		private LANNOLOR.Chart.PropertyControls.TitleControl titleControl1;
		private LANNOLOR.Chart.PropertyControls.LegendControl legendControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDefault;
	}
}
