/*
 * Edits a chart style's grid in a property tab: the grid's own settings on GridStyle and each Y
 * axis's horizontal-lines flag. Setting StylePresenter binds the control to the presenter's
 * ChartStyle, subscribes to PropertyChanged of the grid style and of every axis, and fills the
 * editors; each later change refills them through UpdateControls. Editor handlers write back only
 * through CanWrite, which is false while UpdateControls runs, so filling the editors writes
 * nothing to the model. YAxisNameList may be set before or after the presenter: it rebuilds the
 * axis boxes and fills them only once a style is bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LANNOLOR.Chart.TimeSeries;

namespace LANNOLOR.Chart.PropertyControls
{
    /// <summary>
    /// Grid tab: grid visibility, vertical lines, line style, width and colour, and one
    /// horizontal-lines check box per Y axis named in YAxisNameList.
    /// </summary>
    public class GridControl : UserControl
    {
        private StylePresenter _stylePresenter;
        private ChartStyle _chartStyle;
        /// <summary>
        /// This list is never null, because the setter turns null into an empty list.
        /// </summary>
        private List<string> _yAxisNameList = new List<string>();
        /// <summary>
        /// True while UpdateControls copies model values into the editors; the change handlers see
        /// it through CanWrite and skip writing back.
        /// </summary>
        private bool _isUpdating;

        private CheckEdit checkEditVisible;
        private CheckEdit checkEditVerticalLinesVisible;
        private ComboBoxEdit comboBoxEditLineStyle;
        private SpinEdit spinEditLineWidth;
        private ColorEdit colorEditLineColor;
        private GroupControl groupControlHorizontal;
        /// <summary>
        /// Box i stands for the axis at index i of YAxisList; the horizontal-lines handler finds
        /// its axis by the box's place here.
        /// </summary>
        private readonly List<CheckEdit> _checkEditsHorizontal = new List<CheckEdit>();

        /// <summary>
        /// Builds the editors; they show values once a presenter is set.
        /// </summary>
        public GridControl()
        {
            InitControls();
        }

        /// <summary>
        /// The presenter whose grid style is edited; setting it shows the style's values and
        /// follows its changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StylePresenter StylePresenter
        {
            get { return _stylePresenter; }
            set
            {
                // Unsubscribing must come before _chartStyle is replaced, since Subscribe works on
                // the style currently held.
                Subscribe(false);
                _stylePresenter = value;
                _chartStyle = value == null ? null : value.ChartStyle;
                // A null presenter, or one with no chart style, leaves the control detached: the
                // editors keep their last values and CanWrite blocks every write.
                if (_chartStyle == null) return;
                Subscribe(true);
                UpdateControls();
            }
        }

        /// <summary>
        /// Captions of the Y axes; the axis at each index gets a horizontal-lines check box. Null
        /// gives none.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> YAxisNameList
        {
            get { return _yAxisNameList; }
            set
            {
                _yAxisNameList = value ?? new List<string>();
                // The old boxes are removed and disposed before new ones are made, so repeated
                // sets do not pile up controls.
                foreach (var checkEdit in _checkEditsHorizontal)
                {
                    groupControlHorizontal.Controls.Remove(checkEdit);
                    checkEdit.Dispose();
                }
                _checkEditsHorizontal.Clear();
                // The group keeps room for at least one row, even with no axis names.
                groupControlHorizontal.Height = EditorLayout.GroupHeight(Math.Max(1, _yAxisNameList.Count));
                for (var i = 0; i < _yAxisNameList.Count; i++)
                {
                    var checkEdit = EditorLayout.NewCheck(_yAxisNameList[i], CheckEditHorizontalLinesVisible_CheckedChanged);
                    _checkEditsHorizontal.Add(EditorLayout.AddRow(groupControlHorizontal, i, null, checkEdit));
                }
                // With no bound style the new boxes stay unchecked until a presenter is set.
                if (_chartStyle != null) UpdateControls();
            }
        }

        private void InitControls()
        {
            // Groups are stacked, each later one starting 6 below the bottom of the one above.
            var group = EditorLayout.AddGroup(this, "Grid", 6, 5);
            checkEditVisible = EditorLayout.AddRow(group, 0, null, EditorLayout.NewCheck("Visible", CheckEditVisible_CheckedChanged));
            checkEditVerticalLinesVisible = EditorLayout.AddRow(group, 1, null,
                EditorLayout.NewCheck("Vertical lines", CheckEditVerticalLinesVisible_CheckedChanged));

            comboBoxEditLineStyle = EditorLayout.AddRow(group, 2, "Line style", new ComboBoxEdit());
            // Every DashStyle except Custom is offered.
            comboBoxEditLineStyle.Properties.Items.AddRange(Enum.GetValues(typeof(DashStyle)).Cast<DashStyle>()
                .Where(s => s != DashStyle.Custom).Cast<object>().ToArray());
            comboBoxEditLineStyle.EditValueChanged += ComboBoxEditLineStyle_EditValueChanged;

            // The width runs from 1 to 10 with no decimals, using GridStyle's bounds.
            spinEditLineWidth = EditorLayout.AddRow(group, 3, "Line width",
                EditorLayout.NewSpin(GridStyle.LineWidthMin, GridStyle.LineWidthMax, 0, SpinEditLineWidth_EditValueChanged));

            colorEditLineColor = EditorLayout.AddRow(group, 4, "Line colour", new ColorEdit());
            colorEditLineColor.Properties.ShowSystemColors = false;
            colorEditLineColor.EditValueChanged += ColorEditLineColor_EditValueChanged;

            groupControlHorizontal = EditorLayout.AddGroup(this, "Horizontal lines", group.Bottom + 6, 1);
        }

        private void Subscribe(bool add)
        {
            if (_chartStyle == null) return;
            if (add) _chartStyle.GridStyle.PropertyChanged += Style_PropertyChanged;
            else _chartStyle.GridStyle.PropertyChanged -= Style_PropertyChanged;
            // Only the axes in YAxisList at the time of the call are followed.
            foreach (var yAxis in _chartStyle.YAxisList)
            {
                if (add) yAxis.PropertyChanged += Style_PropertyChanged;
                else yAxis.PropertyChanged -= Style_PropertyChanged;
            }
        }

        private void Style_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            _isUpdating = true;
            var gridStyle = _chartStyle.GridStyle;
            checkEditVisible.Checked = gridStyle.Visible;
            checkEditVerticalLinesVisible.Checked = gridStyle.VerticalLinesVisible;
            comboBoxEditLineStyle.EditValue = gridStyle.LineStyle;
            EditorLayout.SetSpin(spinEditLineWidth, gridStyle.LineWidth);
            colorEditLineColor.Color = gridStyle.LineColor;
            // The loop stops at the shorter list: extra boxes keep their state and extra axes get
            // no box.
            for (var i = 0; i < _checkEditsHorizontal.Count && i < _chartStyle.YAxisList.Count; i++)
                _checkEditsHorizontal[i].Checked = _chartStyle.YAxisList[i].GridHorizontalLinesVisible;
            // Line settings and axis lines matter only while the grid is visible.
            checkEditVerticalLinesVisible.Enabled = comboBoxEditLineStyle.Enabled = spinEditLineWidth.Enabled =
                colorEditLineColor.Enabled = groupControlHorizontal.Enabled = gridStyle.Visible;
            _isUpdating = false;
        }

        private bool CanWrite
        {
            get { return !_isUpdating && _chartStyle != null; }
        }

        private void CheckEditVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.GridStyle.Visible = checkEditVisible.Checked;
        }

        private void CheckEditVerticalLinesVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.GridStyle.VerticalLinesVisible = checkEditVerticalLinesVisible.Checked;
        }

        private void ComboBoxEditLineStyle_EditValueChanged(object sender, EventArgs e)
        {
            // The type test skips an empty or non-DashStyle edit value.
            if (CanWrite && comboBoxEditLineStyle.EditValue is DashStyle)
                _chartStyle.GridStyle.LineStyle = (DashStyle)comboBoxEditLineStyle.EditValue;
        }

        private void SpinEditLineWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.GridStyle.LineWidth = (int)spinEditLineWidth.Value;
        }

        private void ColorEditLineColor_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.GridStyle.LineColor = colorEditLineColor.Color;
        }

        /// <summary>
        /// The box's place in the list is the index of its axis. The axis is made current first,
        /// so the chart listens to it as it does for the Y-axis tab's pages.
        /// </summary>
        private void CheckEditHorizontalLinesVisible_CheckedChanged(object sender, EventArgs e)
        {
            var index = _checkEditsHorizontal.IndexOf((CheckEdit)sender);
            // A box beyond the current axis list, or a click while updating or unbound, changes
            // nothing.
            if (!CanWrite || index < 0 || index >= _chartStyle.YAxisList.Count) return;
            var yAxis = _chartStyle.YAxisList[index];
            if (_stylePresenter.YAxisCurrent != yAxis) _stylePresenter.YAxisCurrent = yAxis;
            yAxis.GridHorizontalLinesVisible = ((CheckEdit)sender).Checked;
        }
    }
}
