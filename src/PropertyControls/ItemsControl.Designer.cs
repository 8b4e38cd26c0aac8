namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    partial class ItemsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemsControl));
            this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditAlias = new DevExpress.XtraEditors.CheckEdit();
            this.memoEditTitle = new DevExpress.XtraEditors.MemoEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupAxisY = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.colorEditPolygonFillColor = new DevExpress.XtraEditors.ColorEdit();
            this.comboBoxEditPolygonFillStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditPolygonUseFillStyle = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditPolygonFillTransparency = new DevExpress.XtraEditors.SpinEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.comboBoxEditPointerFillStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditPointerSize = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxEditPointerStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditPointerColor = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditLineStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditPolygonFill = new DevExpress.XtraEditors.CheckEdit();
            this.colorEditLineColor = new DevExpress.XtraEditors.ColorEdit();
            this.checkEditPointerVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAxisY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPolygonFillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPolygonFillStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPolygonUseFillStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPolygonFillTransparency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPointerFillStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPointerSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPointerStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPointerColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLineStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPolygonFill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPointerVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonUp
            // 
            this.simpleButtonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonUp.Image")));
            this.simpleButtonUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonUp.Location = new System.Drawing.Point(510, 3);
            this.simpleButtonUp.Name = "simpleButtonUp";
            this.simpleButtonUp.Size = new System.Drawing.Size(26, 23);
            this.simpleButtonUp.TabIndex = 1;
            this.simpleButtonUp.Click += new System.EventHandler(this.SimpleButtonUp_Click);
            // 
            // simpleButtonDown
            // 
            this.simpleButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDown.Image")));
            this.simpleButtonDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonDown.Location = new System.Drawing.Point(510, 32);
            this.simpleButtonDown.Name = "simpleButtonDown";
            this.simpleButtonDown.Size = new System.Drawing.Size(26, 23);
            this.simpleButtonDown.TabIndex = 2;
            this.simpleButtonDown.Click += new System.EventHandler(this.SimpleButtonDown_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl5);
            this.panelControl1.Controls.Add(this.checkEditAlias);
            this.panelControl1.Location = new System.Drawing.Point(3, 90);
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(501, 99);
            this.panelControl1.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(25, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(20, 13);
            this.labelControl1.TabIndex = 24;
            this.labelControl1.Text = "Title";
            // 
            // checkEditAlias
            // 
            this.checkEditAlias.Location = new System.Drawing.Point(7, 7);
            this.checkEditAlias.Name = "checkEditAlias";
            this.checkEditAlias.Properties.Caption = "Use title in legend";
            this.checkEditAlias.Size = new System.Drawing.Size(206, 19);
            this.checkEditAlias.TabIndex = 21;
            this.checkEditAlias.CheckedChanged += new System.EventHandler(this.CheckEditAlias_CheckedChanged);
            // 
            // memoEditTitle
            // 
            this.memoEditTitle.Location = new System.Drawing.Point(24, 24);
            this.memoEditTitle.Name = "memoEditTitle";
            this.memoEditTitle.Size = new System.Drawing.Size(206, 35);
            this.memoEditTitle.TabIndex = 1;
            this.memoEditTitle.EditValueChanged += new System.EventHandler(this.MemoEditTitle_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.radioGroupAxisY);
            this.groupControl1.Location = new System.Drawing.Point(3, 195);
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(501, 80);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Vertical axis";
            // 
            // radioGroupAxisY
            // 
            this.radioGroupAxisY.Location = new System.Drawing.Point(28, 22);
            this.radioGroupAxisY.Name = "radioGroupAxisY";
            this.radioGroupAxisY.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupAxisY.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Left axis (Y1)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Right axis (Y2)")});
            this.radioGroupAxisY.Properties.SelectedIndexChanged += new System.EventHandler(this.RadioGroupAxisY_Properties_SelectedIndexChanged);
            this.radioGroupAxisY.Size = new System.Drawing.Size(206, 50);
            this.radioGroupAxisY.TabIndex = 5;
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl2.Controls.Add(this.panelControl2);
            this.groupControl2.Controls.Add(this.checkEditLineVisible);
            this.groupControl2.Location = new System.Drawing.Point(3, 281);
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(501, 241);
            this.groupControl2.TabIndex = 5;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl4);
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.comboBoxEditLineStyle);
            this.panelControl2.Controls.Add(this.spinEditLineWidth);
            this.panelControl2.Controls.Add(this.checkEditPolygonFill);
            this.panelControl2.Controls.Add(this.colorEditLineColor);
            this.panelControl2.Controls.Add(this.checkEditPointerVisible);
            this.panelControl2.Location = new System.Drawing.Point(0, 30);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(500, 209);
            this.panelControl2.TabIndex = 24;
            // 
            // panelControl4
            // 
            this.panelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.colorEditPolygonFillColor);
            this.panelControl4.Controls.Add(this.comboBoxEditPolygonFillStyle);
            this.panelControl4.Controls.Add(this.checkEditPolygonUseFillStyle);
            this.panelControl4.Controls.Add(this.labelControl2);
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Controls.Add(this.spinEditPolygonFillTransparency);
            this.panelControl4.Location = new System.Drawing.Point(0, 153);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(500, 53);
            this.panelControl4.TabIndex = 25;
            // 
            // colorEditPolygonFillColor
            // 
            this.colorEditPolygonFillColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditPolygonFillColor.Location = new System.Drawing.Point(240, 28);
            this.colorEditPolygonFillColor.Name = "colorEditPolygonFillColor";
            this.colorEditPolygonFillColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditPolygonFillColor.Size = new System.Drawing.Size(100, 20);
            this.colorEditPolygonFillColor.TabIndex = 10;
            this.colorEditPolygonFillColor.EditValueChanged += new System.EventHandler(this.ColorEditPolygonFillColor_EditValueChanged);
            // 
            // comboBoxEditPolygonFillStyle
            // 
            this.comboBoxEditPolygonFillStyle.Location = new System.Drawing.Point(27, 28);
            this.comboBoxEditPolygonFillStyle.Name = "comboBoxEditPolygonFillStyle";
            this.comboBoxEditPolygonFillStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPolygonFillStyle.Properties.Sorted = true;
            this.comboBoxEditPolygonFillStyle.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditPolygonFillStyle.TabIndex = 15;
            this.comboBoxEditPolygonFillStyle.SelectedValueChanged += new System.EventHandler(this.ComboBoxEditPolygonFillStyle_SelectedValueChanged);
            // 
            // checkEditPolygonUseFillStyle
            // 
            this.checkEditPolygonUseFillStyle.Location = new System.Drawing.Point(27, 3);
            this.checkEditPolygonUseFillStyle.Name = "checkEditPolygonUseFillStyle";
            this.checkEditPolygonUseFillStyle.Properties.Caption = "Style";
            this.checkEditPolygonUseFillStyle.Size = new System.Drawing.Size(75, 19);
            this.checkEditPolygonUseFillStyle.TabIndex = 23;
            this.checkEditPolygonUseFillStyle.CheckedChanged += new System.EventHandler(this.CheckEditPolygonUseFillStyle_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(134, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(37, 13);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "Opacity";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(240, 6);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(25, 13);
            this.labelControl7.TabIndex = 16;
            this.labelControl7.Text = "Color";
            // 
            // spinEditPolygonFillTransparency
            // 
            this.spinEditPolygonFillTransparency.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditPolygonFillTransparency.Location = new System.Drawing.Point(133, 28);
            this.spinEditPolygonFillTransparency.Name = "spinEditPolygonFillTransparency";
            this.spinEditPolygonFillTransparency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditPolygonFillTransparency.Size = new System.Drawing.Size(100, 20);
            this.spinEditPolygonFillTransparency.TabIndex = 21;
            this.spinEditPolygonFillTransparency.EditValueChanged += new System.EventHandler(this.SpinEditPolygonFillTransparency_EditValueChanged);
            // 
            // panelControl3
            // 
            this.panelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.comboBoxEditPointerFillStyle);
            this.panelControl3.Controls.Add(this.spinEditPointerSize);
            this.panelControl3.Controls.Add(this.comboBoxEditPointerStyle);
            this.panelControl3.Controls.Add(this.labelControl9);
            this.panelControl3.Controls.Add(this.colorEditPointerColor);
            this.panelControl3.Controls.Add(this.labelControl10);
            this.panelControl3.Controls.Add(this.labelControl8);
            this.panelControl3.Controls.Add(this.labelControl11);
            this.panelControl3.Location = new System.Drawing.Point(0, 73);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(500, 49);
            this.panelControl3.TabIndex = 24;
            // 
            // comboBoxEditPointerFillStyle
            // 
            this.comboBoxEditPointerFillStyle.Location = new System.Drawing.Point(346, 22);
            this.comboBoxEditPointerFillStyle.Name = "comboBoxEditPointerFillStyle";
            this.comboBoxEditPointerFillStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPointerFillStyle.Properties.Sorted = true;
            this.comboBoxEditPointerFillStyle.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditPointerFillStyle.TabIndex = 4;
            this.comboBoxEditPointerFillStyle.EditValueChanged += new System.EventHandler(this.ComboBoxEditPointerFillStyle_EditValueChanged);
            // 
            // spinEditPointerSize
            // 
            this.spinEditPointerSize.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditPointerSize.Location = new System.Drawing.Point(134, 22);
            this.spinEditPointerSize.Name = "spinEditPointerSize";
            this.spinEditPointerSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditPointerSize.Size = new System.Drawing.Size(100, 20);
            this.spinEditPointerSize.TabIndex = 7;
            this.spinEditPointerSize.EditValueChanged += new System.EventHandler(this.SpinEditPointerSize_EditValueChanged);
            // 
            // comboBoxEditPointerStyle
            // 
            this.comboBoxEditPointerStyle.Location = new System.Drawing.Point(27, 22);
            this.comboBoxEditPointerStyle.Name = "comboBoxEditPointerStyle";
            this.comboBoxEditPointerStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPointerStyle.Properties.Sorted = true;
            this.comboBoxEditPointerStyle.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditPointerStyle.TabIndex = 5;
            this.comboBoxEditPointerStyle.SelectedValueChanged += new System.EventHandler(this.ComboBoxEditPointerStyle_SelectedValueChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(28, 3);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(24, 13);
            this.labelControl9.TabIndex = 17;
            this.labelControl9.Text = "Style";
            // 
            // colorEditPointerColor
            // 
            this.colorEditPointerColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditPointerColor.Location = new System.Drawing.Point(240, 22);
            this.colorEditPointerColor.Name = "colorEditPointerColor";
            this.colorEditPointerColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditPointerColor.Size = new System.Drawing.Size(100, 20);
            this.colorEditPointerColor.TabIndex = 11;
            this.colorEditPointerColor.EditValueChanged += new System.EventHandler(this.ColorEditPointerColor_EditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(134, 3);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(19, 13);
            this.labelControl10.TabIndex = 19;
            this.labelControl10.Text = "Size";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(240, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(25, 13);
            this.labelControl8.TabIndex = 18;
            this.labelControl8.Text = "Color";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(346, 3);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(38, 13);
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "Fill style";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(28, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Style";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(134, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(28, 13);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "Width";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(240, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(25, 13);
            this.labelControl5.TabIndex = 13;
            this.labelControl5.Text = "Color";
            // 
            // comboBoxEditLineStyle
            // 
            this.comboBoxEditLineStyle.Location = new System.Drawing.Point(28, 22);
            this.comboBoxEditLineStyle.Name = "comboBoxEditLineStyle";
            this.comboBoxEditLineStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLineStyle.Properties.Sorted = true;
            this.comboBoxEditLineStyle.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditLineStyle.TabIndex = 3;
            this.comboBoxEditLineStyle.SelectedValueChanged += new System.EventHandler(this.ComboBoxEditLineStyle_SelectedValueChanged);
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(134, 22);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.EditValueChanged += new System.EventHandler(this.SpinEditLineWidth_Properties_EditValueChanged);
            this.spinEditLineWidth.Size = new System.Drawing.Size(100, 20);
            this.spinEditLineWidth.TabIndex = 6;
            // 
            // checkEditPolygonFill
            // 
            this.checkEditPolygonFill.Location = new System.Drawing.Point(3, 128);
            this.checkEditPolygonFill.Name = "checkEditPolygonFill";
            this.checkEditPolygonFill.Properties.Caption = "Polygon fill";
            this.checkEditPolygonFill.Size = new System.Drawing.Size(75, 19);
            this.checkEditPolygonFill.TabIndex = 1;
            this.checkEditPolygonFill.CheckedChanged += new System.EventHandler(this.CheckEditPolygonFill_CheckedChanged);
            // 
            // colorEditLineColor
            // 
            this.colorEditLineColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditLineColor.Location = new System.Drawing.Point(240, 22);
            this.colorEditLineColor.Name = "colorEditLineColor";
            this.colorEditLineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditLineColor.Properties.EditValueChanged += new System.EventHandler(this.ColorEditLineColor_Properties_EditValueChanged);
            this.colorEditLineColor.Size = new System.Drawing.Size(100, 20);
            this.colorEditLineColor.TabIndex = 8;
            // 
            // checkEditPointerVisible
            // 
            this.checkEditPointerVisible.Location = new System.Drawing.Point(5, 48);
            this.checkEditPointerVisible.Name = "checkEditPointerVisible";
            this.checkEditPointerVisible.Properties.Caption = "Show marker";
            this.checkEditPointerVisible.Properties.CheckedChanged += new System.EventHandler(this.CheckEditPointerVisible_Properties_CheckedChanged);
            this.checkEditPointerVisible.Size = new System.Drawing.Size(100, 19);
            this.checkEditPointerVisible.TabIndex = 2;
            // 
            // checkEditLineVisible
            // 
            this.checkEditLineVisible.Location = new System.Drawing.Point(5, 5);
            this.checkEditLineVisible.Name = "checkEditLineVisible";
            this.checkEditLineVisible.Properties.Caption = "Show";
            this.checkEditLineVisible.Size = new System.Drawing.Size(75, 19);
            this.checkEditLineVisible.TabIndex = 0;
            this.checkEditLineVisible.CheckedChanged += new System.EventHandler(this.CheckEditLineVisible_CheckedChanged);
            // 
            // treeList1
            // 
            this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList1.Location = new System.Drawing.Point(3, 3);
            this.treeList1.Name = "treeList1";
            this.treeList1.Size = new System.Drawing.Size(501, 81);
            this.treeList1.TabIndex = 0;
            // 
            // panelControl5
            // 
            this.panelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelControl1);
            this.panelControl5.Controls.Add(this.memoEditTitle);
            this.panelControl5.Location = new System.Drawing.Point(3, 32);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(495, 64);
            this.panelControl5.TabIndex = 25;
            // 
            // ItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.simpleButtonDown);
            this.Controls.Add(this.simpleButtonUp);
            this.Controls.Add(this.treeList1);
            this.Name = "ItemsControl";
            this.Size = new System.Drawing.Size(539, 525);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAxisY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPolygonFillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPolygonFillStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPolygonUseFillStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPolygonFillTransparency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPointerFillStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPointerSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPointerStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPointerColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLineStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPolygonFill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPointerVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditTitle;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit checkEditPointerVisible;
        private DevExpress.XtraEditors.CheckEdit checkEditPolygonFill;
        private DevExpress.XtraEditors.CheckEdit checkEditLineVisible;
        private DevExpress.XtraEditors.ColorEdit colorEditPointerColor;
        private DevExpress.XtraEditors.ColorEdit colorEditPolygonFillColor;
        private DevExpress.XtraEditors.ColorEdit colorEditLineColor;
        private DevExpress.XtraEditors.SpinEdit spinEditPointerSize;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPointerStyle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPointerFillStyle;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLineStyle;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPolygonFillStyle;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit checkEditAlias;
        private DevExpress.XtraEditors.RadioGroup radioGroupAxisY;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditPolygonFillTransparency;
        private DevExpress.XtraEditors.CheckEdit checkEditPolygonUseFillStyle;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraEditors.PanelControl panelControl5;
    }
}
