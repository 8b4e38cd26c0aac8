/*
 * Binds the editors of this user control to the x-axis part of a time-series chart style, in both
 * directions. Edits made in the editors are written into the axis object reached through
 * TimeSeriesStylePresenter, and the PropertyChanged events of that axis are copied back into the
 * editors. The parent chart's PanOrZoomed event copies the visible bottom-axis range into the two
 * interval date editors. InitControls runs once from the constructor and sets masks, value ranges
 * and item lists. The presenter must be assigned before the user edits anything, because all
 * handlers except the major-span one dereference it without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    public partial class XAxisControl : UserControl
    {
        /// <summary>
        /// Stays null until the property setter runs; UpdateControls and every handler read the
        /// axis through it.
        /// </summary>
        private TimeSeriesStylePresenter _timeSeriesStylePresenter;

        public XAxisControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it configures editors that
            // InitializeComponent creates. Ranges and item lists are in place before
            // UpdateControls first loads values into them.
            InitControls();
        }

        public TimeSeriesStylePresenter TimeSeriesStylePresenter
        {
            get { return _timeSeriesStylePresenter; }
            set
            {
                // The previous presenter and chart are left first. A null presenter then only
                // clears the field; no handlers are attached and the controls keep their current
                // values.
                if (_timeSeriesStylePresenter != null)
                    _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.PropertyChanged -= TimeSeriesXAxis_PropertyChanged;
                // Here ParentChart still refers to the previous chart, so its pan/zoom
                // subscription is removed before the new presenter replaces it.
                if (ParentChart != null)
                    ParentChart.PanOrZoomed -= ParentChart_PanOrZoomed;
                _timeSeriesStylePresenter = value;
                if (_timeSeriesStylePresenter == null) return;
                _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.PropertyChanged +=
                    TimeSeriesXAxis_PropertyChanged;
                // The 'as' cast gives null when the presenter's chart is not a ChartTimeSeries. In
                // that case no pan/zoom sync takes place, and the interval handlers skip
                // UpdateChartExtent.
                ParentChart = TimeSeriesStylePresenter.ParentChart as ChartTimeSeries;
                if (ParentChart != null)
                {
                    ParentChart.PanOrZoomed += ParentChart_PanOrZoomed;
                }
                // Loads every editor from the newly attached axis. This only happens when the
                // presenter is not null.
                UpdateControls();
            }
        }

        /// <summary>
        /// Kept so the setter can unsubscribe from the same chart it subscribed to.
        /// </summary>
        private ChartTimeSeries ParentChart { get; set; }

        private void ParentChart_PanOrZoomed(object sender, EventArgs e)
        {
            // A bottom axis whose Minimum is double.MinValue or whose Maximum is double.MaxValue
            // is treated as unset and ignored. DateTime.FromOADate would throw for values that far
            // out of range.
            if (Math.Abs(ParentChart.Chart.Axes.Bottom.Minimum - double.MinValue) < double.Epsilon ||
                Math.Abs(ParentChart.Chart.Axes.Bottom.Maximum - double.MaxValue) < double.Epsilon)
                return;

            var min = ParentChart.Chart.Axes.Bottom.Minimum;
            var max = ParentChart.Chart.Axes.Bottom.Maximum;

            // Axis values are OLE Automation dates: whole days, with the fraction as the time of
            // day (a fraction of .5 is noon).
            var minDate = DateTime.FromOADate(min);
            var maxDate = DateTime.FromOADate(max);

            // SetIntervalFrom and SetIntervalTo are used instead of assigning EditValue directly.
            // The editor handlers stay detached during the update, so a pan or zoom does not write
            // back into the axis or call UpdateChartExtent again.
            if (Convert.ToDateTime(dateEditIntervalFrom.EditValue) != minDate)
                SetIntervalFrom(minDate);

            if (Convert.ToDateTime(dateEditIntervalTo.EditValue) != maxDate)
                SetIntervalTo(maxDate);
        }

        private void InitControls()
        {
            // dateEdit Interval From and to
            string dateTimeFormatCurrentInterval = string.Format("{0} {1}",
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            dateEditIntervalFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            dateEditIntervalFrom.Properties.Mask.EditMask =
                dateTimeFormatCurrentInterval;
            dateEditIntervalFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            dateEditIntervalTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            dateEditIntervalTo.Properties.Mask.EditMask =
                dateTimeFormatCurrentInterval;
            dateEditIntervalTo.Properties.Mask.UseMaskAsDisplayFormat = true;

            // Tickmarks Major Span
            spinEditTickmarksMajorSpan.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // "n0" allows only whole numbers, which matches the int cast in
            // SpinEditTickmarksMajorSpan_ValueChanged.
            spinEditTickmarksMajorSpan.Properties.Mask.EditMask = "n0";
            spinEditTickmarksMajorSpan.Properties.MinValue = (decimal)XAxis.TickmarksMajorSpanMin;
            spinEditTickmarksMajorSpan.Properties.MaxValue = (decimal)XAxis.TickmarksMajorSpanMax;

            // Tickmarks Major Unit
            comboBoxEditTickmarksMajorUnit.Properties.Items.AddRange(Enum.GetValues(typeof(TimeUnitEnum)));

            // Tickmarks Minor Count
            spinEditTickmarksMinorCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            spinEditTickmarksMinorCount.Properties.Mask.EditMask = "n0";
            spinEditTickmarksMinorCount.Properties.MinValue = XAxis.TickmarksMinorCountMin;
            spinEditTickmarksMinorCount.Properties.MaxValue = XAxis.TickmarksMinorCountMax;

            // Label Date Format
            comboBoxEditLabelDateFormat.Properties.Items.AddRange(TimeSeriesXAxis.DatePatternListDefault);

            // Label Time Format
            comboBoxEditLabelTimeFormat.Properties.Items.AddRange(TimeSeriesXAxis.TimePatternListDefault);
        }

        /// <summary>
        /// Each known property name refreshes only the editors tied to it. Any other name,
        /// including null or empty, falls through to a full UpdateControls. Editors set here raise
        /// their own change handlers, which write the same value back into the axis.
        /// </summary>
        private void TimeSeriesXAxis_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TimeSeriesXAxis timeSeriesXAxis = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis;
            switch (e.PropertyName)
            {
                // A change to either bound refreshes both date editors. The setters skip an editor
                // whose value already matches.
                case "IntervalFrom":
                case "IntervalTo":
                    SetIntervalFrom(timeSeriesXAxis.IntervalFrom);
                    SetIntervalTo(timeSeriesXAxis.IntervalTo);
                    break;

                case "TickmarksUserDefined":
                    var userDefined = timeSeriesXAxis.TickmarksUserDefined;
                    checkEditTickmarksCustom.Checked = userDefined;
                    // The panel holding span, unit and minor count is usable only while tickmarks
                    // are user defined.
                    panelControl1.Enabled = userDefined;
                    break;

                case "TickmarksMajorSpan":
                    spinEditTickmarksMajorSpan.Value = timeSeriesXAxis.TickmarksMajorSpan;
                    break;

                case "TickmarksMajorSpanUnit":
                    comboBoxEditTickmarksMajorUnit.EditValue = timeSeriesXAxis.TickmarksMajorSpanUnit;
                    break;

                case "TickmarksMinorCount":
                    spinEditTickmarksMinorCount.Value = timeSeriesXAxis.TickmarksMinorCount;
                    break;

                case "LabelFont":
                    Font font = timeSeriesXAxis.LabelFont;
                    // Only the face, style and unit come from the axis font; the editor keeps its
                    // own size, so a large chart font does not resize the button.
                    buttonEditLabelFont.Font = new Font(font.Name, buttonEditLabelFont.Font.Size, font.Style, font.Unit);
                    break;

                case "LabelOrientation":
                    switch (timeSeriesXAxis.LabelOrientation)
                    {
                        case Orientation.Horizontal:
                            // Index 0 and 1 match the RadioGroupItem values the designer adds for
                            // Horizontal and Vertical. Any other orientation leaves the selection
                            // unchanged.
                            radioGroupLabelOrientation.SelectedIndex = 0;
                            break;

                        case Orientation.Vertical:
                            radioGroupLabelOrientation.SelectedIndex = 1;
                            break;
                    }
                    break;

                case "LabelFormatDate":
                    comboBoxEditLabelDateFormat.SelectedItem = timeSeriesXAxis.LabelFormatDate;
                    break;

                case "LabelFormatTime":
                    comboBoxEditLabelTimeFormat.SelectedItem = timeSeriesXAxis.LabelFormatTime;
                    break;

                case "TitleVisible":
                    var visible = timeSeriesXAxis.TitleVisible;
                    checkEditTitleVisible.Checked = visible;
                    textEditTitleText.Enabled = visible;
                    buttonEditTitleFont.Enabled = visible;
                    break;

                case "TitleText":
                    textEditTitleText.Text = timeSeriesXAxis.TitleText;
                    break;

                case "TitleFont":
                    Font titleFont = timeSeriesXAxis.TitleFont;
                    buttonEditTitleFont.Font = new Font(titleFont.Name, buttonEditLabelFont.Font.Size, titleFont.Style,
                        titleFont.Unit);
                    break;

                default:
                    UpdateControls();
                    break;
            }
        }

        /// <summary>
        /// Returns early when the value is unchanged. Convert.ToDateTime turns a null EditValue
        /// into DateTime.MinValue, so an empty editor counts as MinValue. The handler is detached
        /// while assigning, so setting the date from code does not write back into the axis.
        /// </summary>
        private void SetIntervalFrom(DateTime dateTime)
        {
            if (Convert.ToDateTime(dateEditIntervalFrom.EditValue) == dateTime) return;
            dateEditIntervalFrom.EditValueChanged -= DateEditIntervalFrom_EditValueChanged;
            dateEditIntervalFrom.EditValue = dateTime;
            dateEditIntervalFrom.EditValueChanged += DateEditIntervalFrom_EditValueChanged;
        }

        private void SetIntervalTo(DateTime dateTime)
        {
            if (Convert.ToDateTime(dateEditIntervalTo.EditValue) == dateTime) return;
            dateEditIntervalTo.EditValueChanged -= DateEditIntervalTo_EditValueChanged;
            dateEditIntervalTo.EditValue = dateTime;
            dateEditIntervalTo.EditValueChanged += DateEditIntervalTo_EditValueChanged;
        }

        /// <summary>
        /// Requires a non-null presenter. Only the interval editors are updated with their handlers
        /// detached; the tickmark, label and title editors raise their change handlers, which push
        /// the just-read values back into the axis.
        /// </summary>
        private void UpdateControls()
        {
            TimeSeriesXAxis timeSeriesXAxis = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis;
            // Interval
            SetIntervalFrom(timeSeriesXAxis.IntervalFrom);
            SetIntervalTo(timeSeriesXAxis.IntervalTo);

            // Tickmarks
            var userDefined = timeSeriesXAxis.TickmarksUserDefined;
            checkEditTickmarksCustom.Checked = userDefined;
            panelControl1.Enabled = userDefined;
            spinEditTickmarksMajorSpan.Value = timeSeriesXAxis.TickmarksMajorSpan;
            comboBoxEditTickmarksMajorUnit.EditValue = timeSeriesXAxis.TickmarksMajorSpanUnit;
            spinEditTickmarksMinorCount.Value = timeSeriesXAxis.TickmarksMinorCount;

            // Labels
            Font font = timeSeriesXAxis.LabelFont;
            buttonEditLabelFont.Font = new Font(font.Name, buttonEditLabelFont.Font.Size, font.Style, font.Unit);
            switch (timeSeriesXAxis.LabelOrientation)
            {
                case Orientation.Horizontal:
                    radioGroupLabelOrientation.SelectedIndex = 0;
                    break;

                case Orientation.Vertical:
                    radioGroupLabelOrientation.SelectedIndex = 1;
                    break;
            }
            comboBoxEditLabelDateFormat.SelectedItem = timeSeriesXAxis.LabelFormatDate;
            comboBoxEditLabelTimeFormat.SelectedItem = timeSeriesXAxis.LabelFormatTime;

            // Bottom axis title
            var visible = timeSeriesXAxis.TitleVisible;
            checkEditTitleVisible.Checked = visible;
            textEditTitleText.Enabled = visible;
            textEditTitleText.Text = timeSeriesXAxis.TitleText;
            Font titleFont = timeSeriesXAxis.TitleFont;
            buttonEditTitleFont.Font = new Font(titleFont.Name, buttonEditLabelFont.Font.Size, titleFont.Style,
                titleFont.Unit);
            buttonEditTitleFont.Enabled = visible;
        }

        #region Interval

        private void DateEditIntervalFrom_EditValueChanged(object sender, EventArgs e)
        {
            // Uses the editor's DateTime rather than EditValue. UpdateChartExtent then lets the
            // chart apply the new bound.
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.IntervalFrom = dateEditIntervalFrom.DateTime;
            if (ParentChart != null) ParentChart.UpdateChartExtent();
        }

        private void DateEditIntervalTo_EditValueChanged(object sender, EventArgs e)
        {
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.IntervalTo = dateEditIntervalTo.DateTime;
            if (ParentChart != null) ParentChart.UpdateChartExtent();
        }

        private void SimpleButtonIntervalZoomToAll_Click(object sender, EventArgs e)
        {
            // The snapshot entries at 6 and 7 are read as OLE Automation dates for the lower and
            // upper bound.
            Steema.TeeChart.ZoomSnapshot snapshot = ParentChart.GetDataMinMaxSnapshot();

            var min = snapshot.AxesMinMax[6];
            var max = snapshot.AxesMinMax[7];

            // A min still at double.MaxValue or a max still at double.MinValue means the snapshot
            // holds no range, so nothing changes.
            if ((Math.Abs(min - double.MaxValue) < double.Epsilon) || (Math.Abs(max - double.MinValue) < double.Epsilon))
                return;
            // These assignments are made with the handlers attached, so each one also runs its
            // EditValueChanged handler before the explicit axis update below.
            dateEditIntervalFrom.DateTime = DateTime.FromOADate(min);
            dateEditIntervalTo.DateTime = DateTime.FromOADate(max);
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.IntervalFrom = dateEditIntervalFrom.DateTime;
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.IntervalTo = dateEditIntervalTo.DateTime;
            ParentChart.UpdateChartExtent();
        }

        #endregion  // Interval

        #region Tickmarks

        /// <summary>
        /// Also runs when UpdateControls or TimeSeriesXAxis_PropertyChanged sets Checked from the
        /// axis.
        /// </summary>
        private void CheckEditTickmarksCustom_CheckedChanged(object sender, EventArgs e)
        {
            var userDefined = checkEditTickmarksCustom.Checked;
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TickmarksUserDefined = userDefined;
            panelControl1.Enabled = userDefined;
        }

        private void SpinEditTickmarksMajorSpan_ValueChanged(object sender, EventArgs e)
        {
            // This is the only handler that returns quietly while no presenter is assigned.
            if (TimeSeriesStylePresenter == null) return;
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TickmarksMajorSpan =
                (int)((SpinEdit)sender).Value;
        }

        private void ComboBoxEditTickmarksMajorUnit_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue must hold one of the TimeUnitEnum items added in InitControls for the
            // unboxing cast to succeed.
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TickmarksMajorSpanUnit =
                (TimeUnitEnum)((ComboBoxEdit)sender).EditValue;
        }

        private void SpinEditTickmarksMinorCount_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates any fraction; with the "n0" mask, a typed value is already whole.
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TickmarksMinorCount =
                (int)((SpinEdit)sender).Value;
        }

        #endregion // Tickmarks

        #region Labels

        private void ComboBoxEditLabelDateFormat_EditValueChanged(object sender, EventArgs e)
        {
            // In a .NET format string "/" stands for the culture's date separator. On a writable
            // clone of the current culture, the separator is forced to "/" whenever the pattern
            // contains one, so the preview shows a literal slash. For example, "dd/MM/yyyy" would
            // otherwise print dots under a culture that uses "." as its separator.
            string labelFormatDate = ((ComboBoxEdit)sender).EditValue.ToString();
            System.Globalization.CultureInfo cultureInfo =
                (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            var dateSeparator = @"/";
            if (labelFormatDate.Contains(dateSeparator) && cultureInfo.DateTimeFormat.DateSeparator != dateSeparator)
                cultureInfo.DateTimeFormat.DateSeparator = dateSeparator;
            labelControlPreviewDate.Text = DateTime.Now.ToString(labelFormatDate, cultureInfo);
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.LabelFormatDate = labelFormatDate;
        }

        private void ComboBoxEditLabelTimeFormat_EditValueChanged(object sender, EventArgs e)
        {
            string labelFormatTime = ((ComboBoxEdit)sender).EditValue.ToString();
            // The time preview uses the current culture unchanged, so ":" in the pattern shows as
            // the culture's time separator.
            labelControlPreviewTime.Text = DateTime.Now.ToString(labelFormatTime);
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.LabelFormatTime = labelFormatTime;
        }

        private void RadioGroupLabelOrientation_Properties_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (((RadioGroup)sender).SelectedIndex)
            {
                case 0:
                    TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.LabelOrientation =
                        Orientation.Horizontal;
                    break;
                case 1:
                    TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.LabelOrientation =
                        Orientation.Vertical;
                    break;
            }
        }

        private void ButtonEditLabelFont_Properties_Click(object sender, EventArgs e)
        {
            Font font;
            // The dialog opens on the axis's current label font. Cancel returns before anything is
            // stored, and the dialog is disposed either way.
            using (FontDialog fontDialog = new FontDialog
            {
                Font = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.LabelFont
            })
            {
                if (fontDialog.ShowDialog() != DialogResult.OK) return;
                font = fontDialog.Font;
            }
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.LabelFont = font;

            // The button keeps its own size and takes only the chosen face, style and unit, the
            // same way TimeSeriesXAxis_PropertyChanged does.
            float sizeInPoints = ((ButtonEdit)sender).Font.Size;
            ((ButtonEdit)sender).Font = new Font(font.Name, sizeInPoints, font.Style, font.Unit);
        }

        #endregion // Labels

        #region Title

        private void CheckEditTitleVisible_CheckedChanged(object sender, EventArgs e)
        {
            var visible = checkEditTitleVisible.Checked;
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TitleVisible = visible;
            // The title text and font editors are usable only while the title is visible.
            textEditTitleText.Enabled = visible;
            buttonEditTitleFont.Enabled = visible;
        }

        private void TextEditTitleText_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every edit, so the axis title follows each keystroke.
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TitleText = ((TextEdit)sender).Text;
        }

        private void ButtonEditTitleFont_Properties_Click(object sender, EventArgs e)
        {
            Font font;
            using (FontDialog fontDialog = new FontDialog
            {
                Font = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TitleFont
            })
            {
                // Cancel leaves the axis title font and the button unchanged.
                if (fontDialog.ShowDialog() != DialogResult.OK) return;
                font = fontDialog.Font;
            }
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.TitleFont = font;

            float sizeInPoints = ((ButtonEdit)sender).Font.Size;
            ((ButtonEdit)sender).Font = new Font(font.Name, sizeInPoints, font.Style, font.Unit);
        }

        #endregion // Title
    }
}
