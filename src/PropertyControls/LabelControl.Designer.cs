namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    partial class LabelControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelControl));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barButtonItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItemLoad = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.checkEditLabelVisible = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLabelFrameVisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorEditLabelFrameColor = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLabelAngle = new DevExpress.XtraEditors.SpinEdit();
            this.textEditLabelText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditYAxis = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditXAxisValue = new DevExpress.XtraEditors.DateEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEditYAxisValue = new DevExpress.XtraEditors.TextEdit();
            this.spinEditConnectorAngle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textEditConnectorLength = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditConnectorVisible = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditLabelFont = new DevExpress.XtraEditors.ButtonEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControlLocation = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelFrameVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLabelFrameColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLabelAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLabelText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditYAxis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditXAxisValue.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditXAxisValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYAxisValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditConnectorAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConnectorLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConnectorVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLabelFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocation)).BeginInit();
            this.groupControlLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4,
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAdd,
            this.barButtonItemDelete,
            this.barButtonItemSave,
            this.barButtonItemLoad});
            this.barManager1.MaxItemId = 6;
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 5";
            this.bar4.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete)});
            this.bar4.OptionsBar.DrawBorder = false;
            this.bar4.Text = "Custom 5";
            // 
            // barButtonItemAdd
            // 
            this.barButtonItemAdd.Caption = "Add";
            this.barButtonItemAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAdd.Glyph")));
            this.barButtonItemAdd.Id = 0;
            this.barButtonItemAdd.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAdd.LargeGlyph")));
            this.barButtonItemAdd.Name = "barButtonItemAdd";
            this.barButtonItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemAdd_ItemClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = "Delete";
            this.barButtonItemDelete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDelete.Glyph")));
            this.barButtonItemDelete.Id = 1;
            this.barButtonItemDelete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDelete.LargeGlyph")));
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDelete_ItemClick);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 1;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLoad),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSave)});
            this.bar1.Offset = 83;
            this.bar1.OptionsBar.AllowRename = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.Text = "Custom 3";
            // 
            // barButtonItemLoad
            // 
            this.barButtonItemLoad.Caption = "Load from file";
            this.barButtonItemLoad.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemLoad.Glyph")));
            this.barButtonItemLoad.Id = 5;
            this.barButtonItemLoad.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemLoad.LargeGlyph")));
            this.barButtonItemLoad.Name = "barButtonItemLoad";
            this.barButtonItemLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemLoad_ItemClick);
            // 
            // barButtonItemSave
            // 
            this.barButtonItemSave.Caption = "Save to file";
            this.barButtonItemSave.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemSave.Glyph")));
            this.barButtonItemSave.Id = 4;
            this.barButtonItemSave.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemSave.LargeGlyph")));
            this.barButtonItemSave.Name = "barButtonItemSave";
            this.barButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSave_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(765, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 560);
            this.barDockControlBottom.Size = new System.Drawing.Size(765, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 529);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(765, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 529);
            // 
            // checkEditLabelVisible
            // 
            this.checkEditLabelVisible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkEditLabelVisible.Location = new System.Drawing.Point(3, 256);
            this.checkEditLabelVisible.MenuManager = this.barManager1;
            this.checkEditLabelVisible.Name = "checkEditLabelVisible";
            this.checkEditLabelVisible.Properties.Caption = "Label visible";
            this.checkEditLabelVisible.Size = new System.Drawing.Size(118, 19);
            this.checkEditLabelVisible.TabIndex = 10;
            this.checkEditLabelVisible.CheckedChanged += new System.EventHandler(this.CheckEditLabelVisible_CheckedChanged);
            // 
            // checkEditLabelFrameVisible
            // 
            this.checkEditLabelFrameVisible.Location = new System.Drawing.Point(223, 28);
            this.checkEditLabelFrameVisible.MenuManager = this.barManager1;
            this.checkEditLabelFrameVisible.Name = "checkEditLabelFrameVisible";
            this.checkEditLabelFrameVisible.Properties.Caption = "Frame";
            this.checkEditLabelFrameVisible.Size = new System.Drawing.Size(75, 19);
            this.checkEditLabelFrameVisible.TabIndex = 11;
            this.checkEditLabelFrameVisible.CheckedChanged += new System.EventHandler(this.CheckEditLabelFrameVisible_CheckedChanged);
            // 
            // colorEditLabelFrameColor
            // 
            this.colorEditLabelFrameColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditLabelFrameColor.Location = new System.Drawing.Point(223, 53);
            this.colorEditLabelFrameColor.MenuManager = this.barManager1;
            this.colorEditLabelFrameColor.Name = "colorEditLabelFrameColor";
            this.colorEditLabelFrameColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditLabelFrameColor.Size = new System.Drawing.Size(100, 20);
            this.colorEditLabelFrameColor.TabIndex = 12;
            this.colorEditLabelFrameColor.EditValueChanged += new System.EventHandler(this.ColorEditLabelFrameColor_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(129, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 13);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Angle";
            // 
            // spinEditLabelAngle
            // 
            this.spinEditLabelAngle.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditLabelAngle.Location = new System.Drawing.Point(129, 53);
            this.spinEditLabelAngle.MenuManager = this.barManager1;
            this.spinEditLabelAngle.Name = "spinEditLabelAngle";
            this.spinEditLabelAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLabelAngle.Size = new System.Drawing.Size(88, 20);
            this.spinEditLabelAngle.TabIndex = 14;
            this.spinEditLabelAngle.EditValueChanged += new System.EventHandler(this.SpinEditLabelAngle_EditValueChanged);
            // 
            // textEditLabelText
            // 
            this.textEditLabelText.Location = new System.Drawing.Point(30, 5);
            this.textEditLabelText.MenuManager = this.barManager1;
            this.textEditLabelText.Name = "textEditLabelText";
            this.textEditLabelText.Size = new System.Drawing.Size(187, 20);
            this.textEditLabelText.TabIndex = 18;
            this.textEditLabelText.EditValueChanged += new System.EventHandler(this.TextEditLabelText_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(26, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(29, 13);
            this.labelControl4.TabIndex = 19;
            this.labelControl4.Text = "X-axis";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(26, 48);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(29, 13);
            this.labelControl5.TabIndex = 20;
            this.labelControl5.Text = "Y-axis";
            // 
            // comboBoxEditYAxis
            // 
            this.comboBoxEditYAxis.Location = new System.Drawing.Point(26, 67);
            this.comboBoxEditYAxis.MenuManager = this.barManager1;
            this.comboBoxEditYAxis.Name = "comboBoxEditYAxis";
            this.comboBoxEditYAxis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditYAxis.Size = new System.Drawing.Size(93, 20);
            this.comboBoxEditYAxis.TabIndex = 21;
            this.comboBoxEditYAxis.EditValueChanged += new System.EventHandler(this.ComboBoxEditYAxis_EditValueChanged);
            // 
            // dateEditXAxisValue
            // 
            this.dateEditXAxisValue.EditValue = null;
            this.dateEditXAxisValue.Location = new System.Drawing.Point(26, 22);
            this.dateEditXAxisValue.MenuManager = this.barManager1;
            this.dateEditXAxisValue.Name = "dateEditXAxisValue";
            this.dateEditXAxisValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditXAxisValue.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dateEditXAxisValue.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditXAxisValue.Size = new System.Drawing.Size(187, 20);
            this.dateEditXAxisValue.TabIndex = 22;
            this.dateEditXAxisValue.EditValueChanged += new System.EventHandler(this.DateEditXAxisValue_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(126, 48);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(26, 13);
            this.labelControl6.TabIndex = 23;
            this.labelControl6.Text = "Value";
            // 
            // textEditYAxisValue
            // 
            this.textEditYAxisValue.Location = new System.Drawing.Point(125, 67);
            this.textEditYAxisValue.MenuManager = this.barManager1;
            this.textEditYAxisValue.Name = "textEditYAxisValue";
            this.textEditYAxisValue.Properties.Mask.EditMask = "\\-{0,1}\\d+(.\\d+){0,1}";
            this.textEditYAxisValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEditYAxisValue.Properties.Mask.ShowPlaceHolders = false;
            this.textEditYAxisValue.Size = new System.Drawing.Size(88, 20);
            this.textEditYAxisValue.TabIndex = 24;
            this.textEditYAxisValue.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextEditYAxisValue_EditValueChanging);
            // 
            // spinEditConnectorAngle
            // 
            this.spinEditConnectorAngle.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditConnectorAngle.Location = new System.Drawing.Point(124, 22);
            this.spinEditConnectorAngle.MenuManager = this.barManager1;
            this.spinEditConnectorAngle.Name = "spinEditConnectorAngle";
            this.spinEditConnectorAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditConnectorAngle.Size = new System.Drawing.Size(88, 20);
            this.spinEditConnectorAngle.TabIndex = 28;
            this.spinEditConnectorAngle.EditValueChanged += new System.EventHandler(this.SpinEditConnectorAngle_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(124, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(27, 13);
            this.labelControl8.TabIndex = 27;
            this.labelControl8.Text = "Angle";
            // 
            // textEditConnectorLength
            // 
            this.textEditConnectorLength.Location = new System.Drawing.Point(25, 22);
            this.textEditConnectorLength.MenuManager = this.barManager1;
            this.textEditConnectorLength.Name = "textEditConnectorLength";
            this.textEditConnectorLength.Size = new System.Drawing.Size(93, 20);
            this.textEditConnectorLength.TabIndex = 26;
            this.textEditConnectorLength.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextEditConnectorLength_EditValueChanging);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(27, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(33, 13);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "Length";
            // 
            // checkEditConnectorVisible
            // 
            this.checkEditConnectorVisible.Location = new System.Drawing.Point(5, 79);
            this.checkEditConnectorVisible.MenuManager = this.barManager1;
            this.checkEditConnectorVisible.Name = "checkEditConnectorVisible";
            this.checkEditConnectorVisible.Properties.Caption = "Connector visible";
            this.checkEditConnectorVisible.Size = new System.Drawing.Size(120, 19);
            this.checkEditConnectorVisible.TabIndex = 11;
            this.checkEditConnectorVisible.CheckedChanged += new System.EventHandler(this.CheckEditConnectorVisible_CheckedChanged);
            // 
            // buttonEditLabelFont
            // 
            this.buttonEditLabelFont.EditValue = "Font";
            this.buttonEditLabelFont.Location = new System.Drawing.Point(32, 53);
            this.buttonEditLabelFont.MenuManager = this.barManager1;
            this.buttonEditLabelFont.Name = "buttonEditLabelFont";
            this.buttonEditLabelFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditLabelFont.Properties.ReadOnly = true;
            this.buttonEditLabelFont.Size = new System.Drawing.Size(93, 20);
            this.buttonEditLabelFont.TabIndex = 30;
            this.buttonEditLabelFont.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditLabelFont_ButtonClick);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(3, 35);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(727, 215);
            this.gridControl1.TabIndex = 35;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // simpleButtonDown
            // 
            this.simpleButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDown.Image")));
            this.simpleButtonDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonDown.Location = new System.Drawing.Point(736, 64);
            this.simpleButtonDown.Name = "simpleButtonDown";
            this.simpleButtonDown.Size = new System.Drawing.Size(26, 23);
            this.simpleButtonDown.TabIndex = 41;
            this.simpleButtonDown.Click += new System.EventHandler(this.SimpleButtonDown_Click);
            // 
            // simpleButtonUp
            // 
            this.simpleButtonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonUp.Image")));
            this.simpleButtonUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonUp.Location = new System.Drawing.Point(736, 35);
            this.simpleButtonUp.Name = "simpleButtonUp";
            this.simpleButtonUp.Size = new System.Drawing.Size(26, 23);
            this.simpleButtonUp.TabIndex = 40;
            this.simpleButtonUp.Click += new System.EventHandler(this.SimpleButtonUp_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl2.Controls.Add(this.panelControl2);
            this.groupControl2.Controls.Add(this.textEditLabelText);
            this.groupControl2.Controls.Add(this.buttonEditLabelFont);
            this.groupControl2.Controls.Add(this.checkEditConnectorVisible);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.spinEditLabelAngle);
            this.groupControl2.Controls.Add(this.checkEditLabelFrameVisible);
            this.groupControl2.Controls.Add(this.colorEditLabelFrameColor);
            this.groupControl2.Location = new System.Drawing.Point(3, 281);
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(727, 154);
            this.groupControl2.TabIndex = 42;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl7);
            this.panelControl2.Controls.Add(this.spinEditConnectorAngle);
            this.panelControl2.Controls.Add(this.labelControl8);
            this.panelControl2.Controls.Add(this.textEditConnectorLength);
            this.panelControl2.Location = new System.Drawing.Point(5, 104);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(717, 46);
            this.panelControl2.TabIndex = 31;
            // 
            // groupControlLocation
            // 
            this.groupControlLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlLocation.Controls.Add(this.panelControl1);
            this.groupControlLocation.Location = new System.Drawing.Point(3, 441);
            this.groupControlLocation.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControlLocation.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControlLocation.Name = "groupControlLocation";
            this.groupControlLocation.Size = new System.Drawing.Size(727, 116);
            this.groupControlLocation.TabIndex = 43;
            this.groupControlLocation.Text = "Location";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.textEditYAxisValue);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.comboBoxEditYAxis);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.dateEditXAxisValue);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(4, 19);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(719, 92);
            this.panelControl1.TabIndex = 25;
            // 
            // LabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControlLocation);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.simpleButtonDown);
            this.Controls.Add(this.simpleButtonUp);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.checkEditLabelVisible);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LabelControl";
            this.Size = new System.Drawing.Size(765, 560);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelFrameVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLabelFrameColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLabelAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLabelText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditYAxis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditXAxisValue.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditXAxisValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYAxisValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditConnectorAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConnectorLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConnectorVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLabelFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocation)).EndInit();
            this.groupControlLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoad;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.TextEdit textEditYAxisValue;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.DateEdit dateEditXAxisValue;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditYAxis;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditLabelText;
        private DevExpress.XtraEditors.SpinEdit spinEditLabelAngle;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ColorEdit colorEditLabelFrameColor;
        private DevExpress.XtraEditors.CheckEdit checkEditLabelFrameVisible;
        private DevExpress.XtraEditors.CheckEdit checkEditLabelVisible;
        private DevExpress.XtraEditors.SpinEdit spinEditConnectorAngle;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit textEditConnectorLength;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit checkEditConnectorVisible;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLabelFont;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControlLocation;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
    }
}
