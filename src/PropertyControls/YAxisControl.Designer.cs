#region

using DevExpress.XtraTab;

#endregion

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    partial class YAxisControl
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
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // ReSharper disable once FunctionComplexityOverflow
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.yAxisBaseControl1 = new LANNOLOR.Chart.PropertyControls.YAxisBaseControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.yAxisBaseControl2 = new LANNOLOR.Chart.PropertyControls.YAxisBaseControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(352, 439);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.XtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.AutoScroll = true;
            this.xtraTabPage1.AutoScrollMinSize = new System.Drawing.Size(350, 460);
            this.xtraTabPage1.Controls.Add(this.yAxisBaseControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(346, 411);
            this.xtraTabPage1.Text = "Left axis (Y1)";
            // 
            // yAxisBaseControl1
            // 
            this.yAxisBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.yAxisBaseControl1.Location = new System.Drawing.Point(0, 0);
            this.yAxisBaseControl1.Name = "yAxisBaseControl1";
            this.yAxisBaseControl1.Size = new System.Drawing.Size(350, 410);
            this.yAxisBaseControl1.StylePresenter = null;
            this.yAxisBaseControl1.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.AutoScroll = true;
            this.xtraTabPage2.AutoScrollMinSize = new System.Drawing.Size(350, 460);
            this.xtraTabPage2.Controls.Add(this.yAxisBaseControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(346, 411);
            this.xtraTabPage2.Text = "Rigth axis (Y2)";
            // 
            // yAxisBaseControl2
            // 
            this.yAxisBaseControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.yAxisBaseControl2.Location = new System.Drawing.Point(0, 0);
            this.yAxisBaseControl2.Name = "yAxisBaseControl2";
            this.yAxisBaseControl2.Size = new System.Drawing.Size(350, 410);
            this.yAxisBaseControl2.StylePresenter = null;
            this.yAxisBaseControl2.TabIndex = 0;
            // 
            // YAxisControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "YAxisControl";
            this.Size = new System.Drawing.Size(352, 439);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private LANNOLOR.Chart.PropertyControls.YAxisBaseControl yAxisBaseControl1;
        private LANNOLOR.Chart.PropertyControls.YAxisBaseControl yAxisBaseControl2;
    }
}
