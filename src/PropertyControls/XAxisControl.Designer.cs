using System.ComponentModel;

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    partial class XAxisControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            simpleButtonIntervalZoomToAll = new DevExpress.XtraEditors.SimpleButton();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            dateEditIntervalTo = new DevExpress.XtraEditors.DateEdit();
            dateEditIntervalFrom = new DevExpress.XtraEditors.DateEdit();
            labelControlUnit = new DevExpress.XtraEditors.LabelControl();
            spinEditTickmarksMinorCount = new DevExpress.XtraEditors.SpinEdit();
            comboBoxEditTickmarksMajorUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            spinEditTickmarksMajorSpan = new DevExpress.XtraEditors.SpinEdit();
            checkEditTickmarksCustom = new DevExpress.XtraEditors.CheckEdit();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            labelMinorCount = new System.Windows.Forms.Label();
            labelMajorSpan = new System.Windows.Forms.Label();
            buttonEditLabelFont = new DevExpress.XtraEditors.ButtonEdit();
            labelControlPreviewTime = new DevExpress.XtraEditors.LabelControl();
            labelControlPreviewDate = new DevExpress.XtraEditors.LabelControl();
            comboBoxEditLabelTimeFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEditLabelDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            radioGroupLabelOrientation = new DevExpress.XtraEditors.RadioGroup();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            buttonEditTitleFont = new DevExpress.XtraEditors.ButtonEdit();
            textEditTitleText = new DevExpress.XtraEditors.TextEdit();
            checkEditTitleVisible = new DevExpress.XtraEditors.CheckEdit();
            groupControl4 = new DevExpress.XtraEditors.GroupControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditTickmarksMinorCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditTickmarksMajorUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditTickmarksMajorSpan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTickmarksCustom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(buttonEditLabelFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditLabelTimeFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditLabelDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupLabelOrientation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(buttonEditTitleFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditTitleText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTitleVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).BeginInit();
            groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupControl1.Controls.Add(simpleButtonIntervalZoomToAll);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(dateEditIntervalTo);
            groupControl1.Controls.Add(dateEditIntervalFrom);
            groupControl1.Location = new System.Drawing.Point(4, 4);
            groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            groupControl1.LookAndFeel.UseWindowsXPTheme = true;
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(434, 114);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Interval";
            // 
            // simpleButtonIntervalZoomToAll
            // 
            simpleButtonIntervalZoomToAll.Location = new System.Drawing.Point(219, 39);
            simpleButtonIntervalZoomToAll.Name = "simpleButtonIntervalZoomToAll";
            simpleButtonIntervalZoomToAll.Size = new System.Drawing.Size(75, 23);
            simpleButtonIntervalZoomToAll.TabIndex = 7;
            simpleButtonIntervalZoomToAll.Text = "Zoom to all";
            simpleButtonIntervalZoomToAll.Click += new System.EventHandler(SimpleButtonIntervalZoomToAll_Click);
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(7, 67);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(12, 13);
            labelControl2.TabIndex = 3;
            labelControl2.Text = "To";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(7, 22);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(24, 13);
            labelControl1.TabIndex = 2;
            labelControl1.Text = "From";
            // 
            // dateEditIntervalTo
            // 
            dateEditIntervalTo.EditValue = null;
            dateEditIntervalTo.Location = new System.Drawing.Point(7, 86);
            dateEditIntervalTo.Name = "dateEditIntervalTo";
            dateEditIntervalTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditIntervalTo.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            dateEditIntervalTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditIntervalTo.Size = new System.Drawing.Size(204, 20);
            dateEditIntervalTo.TabIndex = 1;
            dateEditIntervalTo.EditValueChanged += new System.EventHandler(DateEditIntervalTo_EditValueChanged);
            // 
            // dateEditIntervalFrom
            // 
            dateEditIntervalFrom.EditValue = null;
            dateEditIntervalFrom.Location = new System.Drawing.Point(7, 41);
            dateEditIntervalFrom.Name = "dateEditIntervalFrom";
            dateEditIntervalFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditIntervalFrom.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            dateEditIntervalFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditIntervalFrom.Size = new System.Drawing.Size(205, 20);
            dateEditIntervalFrom.TabIndex = 0;
            dateEditIntervalFrom.EditValueChanged += new System.EventHandler(DateEditIntervalFrom_EditValueChanged);
            // 
            // labelControlUnit
            // 
            labelControlUnit.Location = new System.Drawing.Point(131, 3);
            labelControlUnit.Name = "labelControlUnit";
            labelControlUnit.Size = new System.Drawing.Size(19, 13);
            labelControlUnit.TabIndex = 10;
            labelControlUnit.Text = "Unit";
            // 
            // spinEditTickmarksMinorCount
            // 
            spinEditTickmarksMinorCount.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditTickmarksMinorCount.Location = new System.Drawing.Point(238, 32);
            spinEditTickmarksMinorCount.Name = "spinEditTickmarksMinorCount";
            spinEditTickmarksMinorCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditTickmarksMinorCount.Size = new System.Drawing.Size(100, 20);
            spinEditTickmarksMinorCount.TabIndex = 8;
            spinEditTickmarksMinorCount.ValueChanged += new System.EventHandler(SpinEditTickmarksMinorCount_ValueChanged);
            // 
            // comboBoxEditTickmarksMajorUnit
            // 
            comboBoxEditTickmarksMajorUnit.Location = new System.Drawing.Point(131, 32);
            comboBoxEditTickmarksMajorUnit.Name = "comboBoxEditTickmarksMajorUnit";
            comboBoxEditTickmarksMajorUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditTickmarksMajorUnit.Size = new System.Drawing.Size(100, 20);
            comboBoxEditTickmarksMajorUnit.TabIndex = 6;
            comboBoxEditTickmarksMajorUnit.EditValueChanged += new System.EventHandler(ComboBoxEditTickmarksMajorUnit_EditValueChanged);
            // 
            // spinEditTickmarksMajorSpan
            // 
            spinEditTickmarksMajorSpan.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditTickmarksMajorSpan.Location = new System.Drawing.Point(25, 32);
            spinEditTickmarksMajorSpan.Name = "spinEditTickmarksMajorSpan";
            spinEditTickmarksMajorSpan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditTickmarksMajorSpan.Size = new System.Drawing.Size(100, 20);
            spinEditTickmarksMajorSpan.TabIndex = 5;
            spinEditTickmarksMajorSpan.ValueChanged += new System.EventHandler(SpinEditTickmarksMajorSpan_ValueChanged);
            // 
            // checkEditTickmarksCustom
            // 
            checkEditTickmarksCustom.Location = new System.Drawing.Point(5, 5);
            checkEditTickmarksCustom.Name = "checkEditTickmarksCustom";
            checkEditTickmarksCustom.Properties.Caption = "User defined tickmarks";
            checkEditTickmarksCustom.Size = new System.Drawing.Size(131, 19);
            checkEditTickmarksCustom.TabIndex = 4;
            checkEditTickmarksCustom.CheckedChanged += new System.EventHandler(CheckEditTickmarksCustom_CheckedChanged);
            // 
            // groupControl2
            // 
            groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl2.Controls.Add(panelControl1);
            groupControl2.Controls.Add(checkEditTickmarksCustom);
            groupControl2.Location = new System.Drawing.Point(3, 124);
            groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            groupControl2.LookAndFeel.UseWindowsXPTheme = true;
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(435, 89);
            groupControl2.TabIndex = 1;
            groupControl2.Text = "Tickmarks";
            // 
            // labelMinorCount
            // 
            labelMinorCount.Location = new System.Drawing.Point(238, 3);
            labelMinorCount.Name = "labelMinorCount";
            labelMinorCount.Size = new System.Drawing.Size(100, 27);
            labelMinorCount.TabIndex = 13;
            labelMinorCount.Text = "Number of minor marks";
            // 
            // labelMajorSpan
            // 
            labelMajorSpan.Location = new System.Drawing.Point(22, 3);
            labelMajorSpan.Name = "labelMajorSpan";
            labelMajorSpan.Size = new System.Drawing.Size(103, 27);
            labelMajorSpan.TabIndex = 12;
            labelMajorSpan.Text = "Interval between major marks";
            // 
            // buttonEditLabelFont
            // 
            buttonEditLabelFont.EditValue = "Font";
            buttonEditLabelFont.Location = new System.Drawing.Point(30, 86);
            buttonEditLabelFont.Name = "buttonEditLabelFont";
            buttonEditLabelFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            buttonEditLabelFont.Properties.ReadOnly = true;
            buttonEditLabelFont.Properties.Click += new System.EventHandler(ButtonEditLabelFont_Properties_Click);
            buttonEditLabelFont.Size = new System.Drawing.Size(100, 20);
            buttonEditLabelFont.TabIndex = 31;
            // 
            // labelControlPreviewTime
            // 
            labelControlPreviewTime.Location = new System.Drawing.Point(243, 67);
            labelControlPreviewTime.Name = "labelControlPreviewTime";
            labelControlPreviewTime.Size = new System.Drawing.Size(75, 13);
            labelControlPreviewTime.TabIndex = 8;
            labelControlPreviewTime.Text = "[ preview time ]";
            // 
            // labelControlPreviewDate
            // 
            labelControlPreviewDate.Location = new System.Drawing.Point(136, 67);
            labelControlPreviewDate.Name = "labelControlPreviewDate";
            labelControlPreviewDate.Size = new System.Drawing.Size(77, 13);
            labelControlPreviewDate.TabIndex = 7;
            labelControlPreviewDate.Text = "[ preview date ]";
            // 
            // comboBoxEditLabelTimeFormat
            // 
            comboBoxEditLabelTimeFormat.Location = new System.Drawing.Point(243, 41);
            comboBoxEditLabelTimeFormat.Name = "comboBoxEditLabelTimeFormat";
            comboBoxEditLabelTimeFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditLabelTimeFormat.Properties.Sorted = true;
            comboBoxEditLabelTimeFormat.Size = new System.Drawing.Size(100, 20);
            comboBoxEditLabelTimeFormat.TabIndex = 6;
            comboBoxEditLabelTimeFormat.EditValueChanged += ComboBoxEditLabelTimeFormat_EditValueChanged;
            // 
            // comboBoxEditLabelDateFormat
            // 
            comboBoxEditLabelDateFormat.Location = new System.Drawing.Point(136, 41);
            comboBoxEditLabelDateFormat.Name = "comboBoxEditLabelDateFormat";
            comboBoxEditLabelDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditLabelDateFormat.Properties.Sorted = true;
            comboBoxEditLabelDateFormat.Size = new System.Drawing.Size(100, 20);
            comboBoxEditLabelDateFormat.TabIndex = 5;
            comboBoxEditLabelDateFormat.EditValueChanged += new System.EventHandler(ComboBoxEditLabelDateFormat_EditValueChanged);
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(243, 22);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(22, 13);
            labelControl6.TabIndex = 4;
            labelControl6.Text = "Time";
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(136, 22);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(23, 13);
            labelControl5.TabIndex = 3;
            labelControl5.Text = "Date";
            // 
            // radioGroupLabelOrientation
            // 
            radioGroupLabelOrientation.Location = new System.Drawing.Point(30, 37);
            radioGroupLabelOrientation.Name = "radioGroupLabelOrientation";
            radioGroupLabelOrientation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupLabelOrientation.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem((short)0, "Horizontal"), new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "Vertical") });
            radioGroupLabelOrientation.Properties.SelectedIndexChanged += new System.EventHandler(RadioGroupLabelOrientation_Properties_SelectedIndexChanged);
            radioGroupLabelOrientation.Size = new System.Drawing.Size(100, 43);
            radioGroupLabelOrientation.TabIndex = 1;
            // 
            // groupControl3
            // 
            groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl3.Controls.Add(buttonEditTitleFont);
            groupControl3.Controls.Add(textEditTitleText);
            groupControl3.Controls.Add(checkEditTitleVisible);
            groupControl3.Location = new System.Drawing.Point(3, 336);
            groupControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            groupControl3.LookAndFeel.UseWindowsXPTheme = true;
            groupControl3.Name = "groupControl3";
            groupControl3.Size = new System.Drawing.Size(435, 87);
            groupControl3.TabIndex = 2;
            groupControl3.Text = "Title";
            // 
            // buttonEditTitleFont
            // 
            buttonEditTitleFont.EditValue = "Font";
            buttonEditTitleFont.Location = new System.Drawing.Point(30, 56);
            buttonEditTitleFont.Name = "buttonEditTitleFont";
            buttonEditTitleFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            buttonEditTitleFont.Properties.ReadOnly = true;
            buttonEditTitleFont.Properties.Click += new System.EventHandler(ButtonEditTitleFont_Properties_Click);
            buttonEditTitleFont.Size = new System.Drawing.Size(100, 20);
            buttonEditTitleFont.TabIndex = 31;
            // 
            // textEditTitleText
            // 
            textEditTitleText.Location = new System.Drawing.Point(30, 30);
            textEditTitleText.Name = "textEditTitleText";
            textEditTitleText.Size = new System.Drawing.Size(206, 20);
            textEditTitleText.TabIndex = 10;
            textEditTitleText.EditValueChanged += new System.EventHandler(TextEditTitleText_EditValueChanged);
            // 
            // checkEditTitleVisible
            // 
            checkEditTitleVisible.Location = new System.Drawing.Point(5, 5);
            checkEditTitleVisible.Name = "checkEditTitleVisible";
            checkEditTitleVisible.Properties.Caption = "Title visible";
            checkEditTitleVisible.Size = new System.Drawing.Size(104, 19);
            checkEditTitleVisible.TabIndex = 5;
            checkEditTitleVisible.CheckedChanged += new System.EventHandler(CheckEditTitleVisible_CheckedChanged);
            // 
            // groupControl4
            // 
            groupControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupControl4.Controls.Add(buttonEditLabelFont);
            groupControl4.Controls.Add(labelControlPreviewTime);
            groupControl4.Controls.Add(radioGroupLabelOrientation);
            groupControl4.Controls.Add(labelControl5);
            groupControl4.Controls.Add(labelControlPreviewDate);
            groupControl4.Controls.Add(labelControl6);
            groupControl4.Controls.Add(comboBoxEditLabelTimeFormat);
            groupControl4.Controls.Add(comboBoxEditLabelDateFormat);
            groupControl4.Location = new System.Drawing.Point(3, 219);
            groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            groupControl4.LookAndFeel.UseWindowsXPTheme = true;
            groupControl4.Name = "groupControl4";
            groupControl4.Size = new System.Drawing.Size(435, 111);
            groupControl4.TabIndex = 3;
            groupControl4.Text = "Labels";
            // 
            // panelControl1
            // 
            panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(labelMajorSpan);
            panelControl1.Controls.Add(spinEditTickmarksMinorCount);
            panelControl1.Controls.Add(labelMinorCount);
            panelControl1.Controls.Add(spinEditTickmarksMajorSpan);
            panelControl1.Controls.Add(labelControlUnit);
            panelControl1.Controls.Add(comboBoxEditTickmarksMajorUnit);
            panelControl1.Location = new System.Drawing.Point(5, 30);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(425, 57);
            panelControl1.TabIndex = 14;
            // 
            // XAxisControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupControl4);
            Controls.Add(groupControl3);
            Controls.Add(groupControl2);
            Controls.Add(groupControl1);
            Name = "XAxisControl";
            Size = new System.Drawing.Size(441, 428);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditIntervalFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditTickmarksMinorCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditTickmarksMajorUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditTickmarksMajorSpan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTickmarksCustom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(buttonEditLabelFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditLabelTimeFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditLabelDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupLabelOrientation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
            groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(buttonEditTitleFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditTitleText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTitleVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).EndInit();
            groupControl4.ResumeLayout(false);
            groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.DateEdit dateEditIntervalFrom;
        private DevExpress.XtraEditors.DateEdit dateEditIntervalTo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditTickmarksCustom;
        private DevExpress.XtraEditors.SpinEdit spinEditTickmarksMinorCount;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTickmarksMajorUnit;
        private DevExpress.XtraEditors.SpinEdit spinEditTickmarksMajorSpan;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup radioGroupLabelOrientation;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControlPreviewTime;
        private DevExpress.XtraEditors.LabelControl labelControlPreviewDate;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLabelTimeFormat;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLabelDateFormat;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.CheckEdit checkEditTitleVisible;
        private DevExpress.XtraEditors.TextEdit textEditTitleText;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLabelFont;
        private DevExpress.XtraEditors.ButtonEdit buttonEditTitleFont;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIntervalZoomToAll;
        private DevExpress.XtraEditors.LabelControl labelControlUnit;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private System.Windows.Forms.Label labelMinorCount;
        private System.Windows.Forms.Label labelMajorSpan;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
