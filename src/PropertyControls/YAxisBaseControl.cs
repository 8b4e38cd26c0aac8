/*
 * Edits one Y axis on a page of the Y-Axis tab, in five stacked groups. Setting YAxis moves the
 * PropertyChanged subscription to the new axis and fills every editor from it, and a change made
 * elsewhere refills them. Each editor's handler writes its own property back through CanWrite,
 * which is false while UpdateControls runs, so filling the editors writes nothing. The interval
 * bounds are free text parsed in the current culture, and fonts are chosen through
 * EditorLayout.PickFont from a button.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LANNOLOR.Chart.TimeSeries;

namespace LANNOLOR.Chart.PropertyControls
{
    /// <summary>
    /// One page of the Y-Axis tab: every public setting of one Y axis (interval, tick marks,
    /// labels, title, horizontal grid lines).
    /// </summary>
    public class YAxisBaseControl : UserControl
    {
        // YAxis has no limits of its own for these two; the editors keep them in a plain range.
        private const int IntervalMarginMax = 100;
        private const int LabelSizeMax = 200;

        /// <summary>
        /// This is the axis whose values the editors show; while it is null the page is disabled.
        /// </summary>
        private YAxis _yAxis;
        /// <summary>
        /// True only while UpdateControls fills the editors, so their handlers do not write back.
        /// </summary>
        private bool _isUpdating;

        private TextEdit textEditIntervalFrom;
        private TextEdit textEditIntervalTo;
        private CheckEdit checkEditInverted;
        private SpinEdit spinEditIntervalMargin;
        private CheckEdit checkEditTickmarksUserDefined;
        private SpinEdit spinEditTickmarksMajorSpan;
        private SpinEdit spinEditTickmarksMinorCount;
        private SpinEdit spinEditLabelDecimalCount;
        private CheckEdit checkEditLabelUse1000Separator;
        private SimpleButton simpleButtonLabelFont;
        private SpinEdit spinEditLabelSize;
        private CheckEdit checkEditTitleVisible;
        private CheckEdit checkEditTitleUserDefined;
        private TextEdit textEditTitleText;
        private SimpleButton simpleButtonTitleFont;
        private CheckEdit checkEditGridHorizontalLinesVisible;

        /// <summary>
        /// Builds the editors; they show values once an axis is set.
        /// </summary>
        public YAxisBaseControl()
        {
            InitControls();
            // Scrolling keeps the five stacked groups reachable on a short page.
            AutoScroll = true;
        }

        /// <summary>
        /// The presenter of the chart style the axis belongs to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StylePresenter StylePresenter { get; set; }

        /// <summary>
        /// The axis edited; setting it shows its values and follows its changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public YAxis YAxis
        {
            get { return _yAxis; }
            set
            {
                // The old axis is detached before the new one is stored. A null axis disables the
                // whole page, and its editors keep the last values shown.
                if (_yAxis != null) _yAxis.PropertyChanged -= YAxis_PropertyChanged;
                _yAxis = value;
                Enabled = _yAxis != null;
                if (_yAxis == null) return;
                _yAxis.PropertyChanged += YAxis_PropertyChanged;
                UpdateControls();
            }
        }

        private void InitControls()
        {
            // Each later group starts 6 below the bottom of the one above.
            var group = EditorLayout.AddGroup(this, "Interval", 6, 4);
            textEditIntervalFrom = EditorLayout.AddRow(group, 0, "From", new TextEdit());
            textEditIntervalFrom.EditValueChanged += TextEditIntervalFrom_EditValueChanged;
            textEditIntervalTo = EditorLayout.AddRow(group, 1, "To", new TextEdit());
            textEditIntervalTo.EditValueChanged += TextEditIntervalTo_EditValueChanged;
            checkEditInverted = EditorLayout.AddRow(group, 2, null, EditorLayout.NewCheck("Inverted", CheckEditInverted_CheckedChanged));
            // The margin runs from 0 to IntervalMarginMax with no decimals.
            spinEditIntervalMargin = EditorLayout.AddRow(group, 3, "Margin",
                EditorLayout.NewSpin(0, IntervalMarginMax, 0, SpinEditIntervalMargin_EditValueChanged));

            group = EditorLayout.AddGroup(this, "Tick marks", group.Bottom + 6, 3);
            checkEditTickmarksUserDefined = EditorLayout.AddRow(group, 0, null,
                EditorLayout.NewCheck("User-defined", CheckEditTickmarksUserDefined_CheckedChanged));
            // The span bounds come from YAxis as doubles and are cast to decimal for the spinner,
            // which shows three decimals.
            spinEditTickmarksMajorSpan = EditorLayout.AddRow(group, 1, "Major span",
                EditorLayout.NewSpin((decimal)YAxis.TickmarksMajorSpanMin, (decimal)YAxis.TickmarksMajorSpanMax, 3,
                    SpinEditTickmarksMajorSpan_EditValueChanged));
            spinEditTickmarksMinorCount = EditorLayout.AddRow(group, 2, "Minor count",
                EditorLayout.NewSpin(YAxis.TickmarksMinorCountMin, YAxis.TickmarksMinorCountMax, 0,
                    SpinEditTickmarksMinorCount_EditValueChanged));

            group = EditorLayout.AddGroup(this, "Labels", group.Bottom + 6, 4);
            spinEditLabelDecimalCount = EditorLayout.AddRow(group, 0, "Decimals",
                EditorLayout.NewSpin(YAxis.LabelDecimalCountMin, YAxis.LabelDecimalCountMax, 0,
                    SpinEditLabelDecimalCount_EditValueChanged));
            checkEditLabelUse1000Separator = EditorLayout.AddRow(group, 1, null,
                EditorLayout.NewCheck("Thousands separator", CheckEditLabelUse1000Separator_CheckedChanged));
            simpleButtonLabelFont = EditorLayout.AddRow(group, 2, "Font", new SimpleButton());
            simpleButtonLabelFont.Click += SimpleButtonLabelFont_Click;
            spinEditLabelSize = EditorLayout.AddRow(group, 3, "Size",
                EditorLayout.NewSpin(0, LabelSizeMax, 0, SpinEditLabelSize_EditValueChanged));

            group = EditorLayout.AddGroup(this, "Title", group.Bottom + 6, 4);
            checkEditTitleVisible = EditorLayout.AddRow(group, 0, null, EditorLayout.NewCheck("Visible", CheckEditTitleVisible_CheckedChanged));
            checkEditTitleUserDefined = EditorLayout.AddRow(group, 1, null,
                EditorLayout.NewCheck("User-defined (else the series units)", CheckEditTitleUserDefined_CheckedChanged));
            textEditTitleText = EditorLayout.AddRow(group, 2, "Text", new TextEdit());
            textEditTitleText.EditValueChanged += TextEditTitleText_EditValueChanged;
            simpleButtonTitleFont = EditorLayout.AddRow(group, 3, "Font", new SimpleButton());
            simpleButtonTitleFont.Click += SimpleButtonTitleFont_Click;

            group = EditorLayout.AddGroup(this, "Grid", group.Bottom + 6, 1);
            checkEditGridHorizontalLinesVisible = EditorLayout.AddRow(group, 0, null,
                EditorLayout.NewCheck("Horizontal lines", CheckEditGridHorizontalLinesVisible_CheckedChanged));
        }

        private void YAxis_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            _isUpdating = true;
            // G10 keeps at most ten significant digits in the current culture, so 1234.5678901234
            // shows as 1234.56789, or 1234,56789 where the comma is the decimal mark.
            EditorLayout.SetText(textEditIntervalFrom, _yAxis.IntervalFrom.ToString("G10", CultureInfo.CurrentCulture));
            EditorLayout.SetText(textEditIntervalTo, _yAxis.IntervalTo.ToString("G10", CultureInfo.CurrentCulture));
            checkEditInverted.Checked = _yAxis.Inverted;
            EditorLayout.SetSpin(spinEditIntervalMargin, _yAxis.IntervalMargin);

            checkEditTickmarksUserDefined.Checked = _yAxis.TickmarksUserDefined;
            EditorLayout.SetSpin(spinEditTickmarksMajorSpan, (decimal)_yAxis.TickmarksMajorSpan);
            EditorLayout.SetSpin(spinEditTickmarksMinorCount, _yAxis.TickmarksMinorCount);
            // Span and minor count can be edited only while the tick marks are user-defined.
            spinEditTickmarksMajorSpan.Enabled = spinEditTickmarksMinorCount.Enabled = _yAxis.TickmarksUserDefined;

            EditorLayout.SetSpin(spinEditLabelDecimalCount, _yAxis.LabelDecimalCount);
            checkEditLabelUse1000Separator.Checked = _yAxis.LabelUse1000Separator;
            // Each font button shows its font as text from EditorLayout.FontText.
            simpleButtonLabelFont.Text = EditorLayout.FontText(_yAxis.LabelFont);
            EditorLayout.SetSpin(spinEditLabelSize, _yAxis.LabelSize);

            checkEditTitleVisible.Checked = _yAxis.TitleVisible;
            checkEditTitleUserDefined.Checked = _yAxis.TitleUserDefined;
            EditorLayout.SetText(textEditTitleText, _yAxis.TitleText);
            simpleButtonTitleFont.Text = EditorLayout.FontText(_yAxis.TitleFont);
            // While the title is hidden its other settings are disabled, and the text box also
            // needs a user-defined title.
            checkEditTitleUserDefined.Enabled = simpleButtonTitleFont.Enabled = _yAxis.TitleVisible;
            textEditTitleText.Enabled = _yAxis.TitleVisible && _yAxis.TitleUserDefined;

            checkEditGridHorizontalLinesVisible.Checked = _yAxis.GridHorizontalLinesVisible;
            _isUpdating = false;
        }

        private bool CanWrite
        {
            get { return !_isUpdating && _yAxis != null; }
        }

        private static bool TryParse(TextEdit textEdit, out double value)
        {
            // This accepts a sign, the decimal mark, an exponent, surrounding white space and the
            // current culture's group separator, so in en-US "1,000.5" reads as 1000.5 and "1e3"
            // as 1000.
            return double.TryParse(textEdit.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }

        private void TextEditIntervalFrom_EditValueChanged(object sender, EventArgs e)
        {
            double value;
            // Text that does not parse, such as a lone minus sign while typing, leaves
            // IntervalFrom as it was.
            if (TryParse(textEditIntervalFrom, out value) && CanWrite) _yAxis.IntervalFrom = value;
        }

        private void TextEditIntervalTo_EditValueChanged(object sender, EventArgs e)
        {
            double value;
            // The upper bound follows the same rule and is written on its own, apart from
            // IntervalFrom.
            if (TryParse(textEditIntervalTo, out value) && CanWrite) _yAxis.IntervalTo = value;
        }

        private void CheckEditInverted_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.Inverted = checkEditInverted.Checked;
        }

        private void SpinEditIntervalMargin_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.IntervalMargin = (int)spinEditIntervalMargin.Value;
        }

        private void CheckEditTickmarksUserDefined_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.TickmarksUserDefined = checkEditTickmarksUserDefined.Checked;
        }

        private void SpinEditTickmarksMajorSpan_EditValueChanged(object sender, EventArgs e)
        {
            // The spinner's decimal is cast to the axis's double; the other spinners are cast to
            // int.
            if (CanWrite) _yAxis.TickmarksMajorSpan = (double)spinEditTickmarksMajorSpan.Value;
        }

        private void SpinEditTickmarksMinorCount_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.TickmarksMinorCount = (int)spinEditTickmarksMinorCount.Value;
        }

        private void SpinEditLabelDecimalCount_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.LabelDecimalCount = (int)spinEditLabelDecimalCount.Value;
        }

        private void CheckEditLabelUse1000Separator_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.LabelUse1000Separator = checkEditLabelUse1000Separator.Checked;
        }

        private void SimpleButtonLabelFont_Click(object sender, EventArgs e)
        {
            if (!CanWrite) return;
            var font = EditorLayout.PickFont(_yAxis.LabelFont);
            // A null result leaves the label font unchanged.
            if (font != null) _yAxis.LabelFont = font;
        }

        private void SpinEditLabelSize_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.LabelSize = (int)spinEditLabelSize.Value;
        }

        private void CheckEditTitleVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.TitleVisible = checkEditTitleVisible.Checked;
        }

        private void CheckEditTitleUserDefined_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _yAxis.TitleUserDefined = checkEditTitleUserDefined.Checked;
        }

        private void TextEditTitleText_EditValueChanged(object sender, EventArgs e)
        {
            // The title text is stored exactly as typed, with no trimming.
            if (CanWrite) _yAxis.TitleText = textEditTitleText.Text;
        }

        private void SimpleButtonTitleFont_Click(object sender, EventArgs e)
        {
            if (!CanWrite) return;
            var font = EditorLayout.PickFont(_yAxis.TitleFont);
            // A null result leaves the title font unchanged.
            if (font != null) _yAxis.TitleFont = font;
        }

        private void CheckEditGridHorizontalLinesVisible_CheckedChanged(object sender, EventArgs e)
        {
            // The Grid tab's horizontal-lines boxes write this same per-axis flag.
            if (CanWrite) _yAxis.GridHorizontalLinesVisible = checkEditGridHorizontalLinesVisible.Checked;
        }
    }
}
