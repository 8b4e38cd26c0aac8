/*
 * Edits the chart style's legend in a property tab. Setting StylePresenter moves the
 * PropertyChanged subscription from the previous legend to the new presenter's legend, then fills
 * the editors; any later legend change refills them. Editor handlers write to the legend only
 * through CanWrite, which is false while UpdateControls sets the editors, so filling them causes
 * no writes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LANNOLOR.Chart.TimeSeries;

namespace LANNOLOR.Chart.PropertyControls
{
    /// <summary>
    /// Legend tab: visibility, alignment, colourised text and margins of the chart legend.
    /// </summary>
    public class LegendControl : UserControl
    {
        private StylePresenter _stylePresenter;
        private ChartStyle _chartStyle;
        /// <summary>
        /// True only while UpdateControls is setting the editors.
        /// </summary>
        private bool _isUpdating;

        private CheckEdit checkEditVisible;
        private ComboBoxEdit comboBoxEditAlignment;
        private CheckEdit checkEditColorizedText;
        private SpinEdit spinEditMarginHorizontal;
        private SpinEdit spinEditMarginVertical;

        /// <summary>
        /// Builds the editors; they show values once a presenter is set.
        /// </summary>
        public LegendControl()
        {
            InitControls();
        }

        /// <summary>
        /// The presenter whose legend is edited; setting it shows the legend's values and follows
        /// its changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StylePresenter StylePresenter
        {
            get { return _stylePresenter; }
            set
            {
                // The old legend is detached before _chartStyle is replaced. A null presenter
                // leaves the editors detached with their last values.
                if (_chartStyle != null) _chartStyle.Legend.PropertyChanged -= Legend_PropertyChanged;
                _stylePresenter = value;
                _chartStyle = value == null ? null : value.ChartStyle;
                if (_chartStyle == null) return;
                _chartStyle.Legend.PropertyChanged += Legend_PropertyChanged;
                UpdateControls();
            }
        }

        private void InitControls()
        {
            var group = EditorLayout.AddGroup(this, "Legend", 6, 5);
            checkEditVisible = EditorLayout.AddRow(group, 0, null, EditorLayout.NewCheck("Visible", CheckEditVisible_CheckedChanged));

            comboBoxEditAlignment = EditorLayout.AddRow(group, 1, "Alignment", new ComboBoxEdit());
            // Every value of the chart library's LegendAlignments enumeration is offered.
            comboBoxEditAlignment.Properties.Items.AddRange(Enum.GetValues(typeof(Steema.TeeChart.LegendAlignments)));
            comboBoxEditAlignment.EditValueChanged += ComboBoxEditAlignment_EditValueChanged;

            checkEditColorizedText = EditorLayout.AddRow(group, 2, null,
                EditorLayout.NewCheck("Text in series colour", CheckEditColorizedText_CheckedChanged));
            // Both margins use Legend's bounds, 0 to 100, in whole numbers.
            spinEditMarginHorizontal = EditorLayout.AddRow(group, 3, "Horizontal margin",
                EditorLayout.NewSpin(Legend.MarginMin, Legend.MarginMax, 0, SpinEditMarginHorizontal_EditValueChanged));
            spinEditMarginVertical = EditorLayout.AddRow(group, 4, "Vertical margin",
                EditorLayout.NewSpin(Legend.MarginMin, Legend.MarginMax, 0, SpinEditMarginVertical_EditValueChanged));
        }

        private void Legend_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            _isUpdating = true;
            var legend = _chartStyle.Legend;
            checkEditVisible.Checked = legend.Visible;
            comboBoxEditAlignment.EditValue = legend.Alignment;
            checkEditColorizedText.Checked = legend.ColorizedText;
            EditorLayout.SetSpin(spinEditMarginHorizontal, legend.MarginHorizontal);
            EditorLayout.SetSpin(spinEditMarginVertical, legend.MarginVertical);
            // While the legend is hidden only the Visible box stays enabled.
            comboBoxEditAlignment.Enabled = checkEditColorizedText.Enabled =
                spinEditMarginHorizontal.Enabled = spinEditMarginVertical.Enabled = legend.Visible;
            _isUpdating = false;
        }

        private bool CanWrite
        {
            get { return !_isUpdating && _chartStyle != null; }
        }

        private void CheckEditVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.Legend.Visible = checkEditVisible.Checked;
        }

        private void ComboBoxEditAlignment_EditValueChanged(object sender, EventArgs e)
        {
            // The type test skips an empty edit value.
            if (CanWrite && comboBoxEditAlignment.EditValue is Steema.TeeChart.LegendAlignments)
                _chartStyle.Legend.Alignment = (Steema.TeeChart.LegendAlignments)comboBoxEditAlignment.EditValue;
        }

        private void CheckEditColorizedText_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.Legend.ColorizedText = checkEditColorizedText.Checked;
        }

        private void SpinEditMarginHorizontal_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.Legend.MarginHorizontal = (int)spinEditMarginHorizontal.Value;
        }

        private void SpinEditMarginVertical_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.Legend.MarginVertical = (int)spinEditMarginVertical.Value;
        }
    }
}
