/*
 * A WinForms user control that edits the label list of the presenter's chart style. The grid is
 * bound straight to that collection, so a row handle is also the label's index. Focusing a row
 * makes that label the presenter's current label, and UpdateControls copies its fields into the
 * editors. Each editor handler writes its value back to the current label and refreshes the grid.
 * Toolbar items add, delete, save and load labels; the up and down buttons reorder them and
 * renumber DrawingIndex to match. The handlers read _timeSeriesStylePresenter without a null
 * check, so it has to be assigned before the user can reach them.
 */
#region Using directives

using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using LANNOLOR.Chart.TimeSeries.Properties;

#endregion

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    /// <summary>
    /// Chart labels
    /// </summary>
    public partial class LabelControl : UserControl
    {
        #region Private variables

        /// <summary>
        /// Source of the label collection, the current label and the current Y axis; it stays null
        /// until the TimeSeriesStylePresenter property is set.
        /// </summary>
        private TimeSeriesStylePresenter _timeSeriesStylePresenter;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LabelControl()
        {
            InitializeComponent();
            // Both reorder buttons start disabled and are only enabled later by
            // UpdateButtonUpDown, once a current label is known.
            simpleButtonUp.Enabled = false;
            simpleButtonDown.Enabled = false;
            // Runs after InitializeComponent because it configures the designer-created controls
            // and looks up grid columns that only exist once the grid is bound.
            InitControls();
        }

        #endregion

        #region Public methods and properties

        /// <summary>
        /// Gets or sets the time series style presenter
        /// </summary>
        public TimeSeriesStylePresenter TimeSeriesStylePresenter
        {
            get { return _timeSeriesStylePresenter; }
            set
            {
                _timeSeriesStylePresenter = value;
                // A null presenter is stored but nothing else happens, so the grid keeps whatever
                // it was bound to before.
                if (_timeSeriesStylePresenter == null)
                    return;

                // The grid edits the real collection, not a copy; with sorting turned off and the
                // group panel hidden, row handle N is collection index N.
                gridControl1.DataSource = _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection;
                _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.CollectionChanged +=
                    TimeSeriesLabelCollection_CollectionChanged;
                // Calls the handler once with Reset so the editors and buttons are shown or hidden
                // for the labels already present.
                TimeSeriesLabelCollection_CollectionChanged(this,
                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                _timeSeriesStylePresenter.TimeSeriesLabelCurrentChanged += _timeSeriesStylePresenter_TimeSeriesLabelCurrentChanged;
                _timeSeriesStylePresenter.YAxisCurrentChanged += _timeSeriesStylePresenter_YAxisCurrentChanged;
                // Called once by hand so the current Y axis is hooked and the Y value mask is set
                // before any axis change is reported.
                _timeSeriesStylePresenter_YAxisCurrentChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The sender is expected to be the label itself; anything else, or a label not in the
        /// collection, is ignored. Focusing its row raises FocusedRowChanged, which refreshes the
        /// editors.
        /// </summary>
        private void _timeSeriesStylePresenter_TimeSeriesLabelCurrentChanged(object sender, EventArgs e)
        {
            var timeSeriesLabel = sender as TimeSeriesLabel;
            if (timeSeriesLabel == null) return;
            var index = _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(timeSeriesLabel);
            if (index < 0) return;
            gridView1.FocusedRowHandle = index;
        }

        private void _timeSeriesStylePresenter_YAxisCurrentChanged(object sender, EventArgs e)
        {
            // Removing before adding keeps exactly one subscription on this axis, even when the
            // same axis is reported as current again.
            _timeSeriesStylePresenter.YAxisCurrent.PropertyChanged -= YAxisCurrent_PropertyChanged;
            _timeSeriesStylePresenter.YAxisCurrent.PropertyChanged += YAxisCurrent_PropertyChanged;
            // Passing LabelDecimalCount makes the handler apply the axis's decimal count at once,
            // as if it had just changed.
            YAxisCurrent_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LabelDecimalCount"));
        }

        private void YAxisCurrent_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to the decimal count matters here, and only when there is a label to
            // edit.
            if (e.PropertyName != "LabelDecimalCount" || _timeSeriesStylePresenter.TimeSeriesLabelCurrent == null) return;
            // The mask is changed only when the current axis is the one the label sits on: Y1
            // pairs with PositionYAxis 0 and Y2 with 1. For example, Y2 with LabelDecimalCount 2
            // and a label on axis 1 gives "n2".
            if ((_timeSeriesStylePresenter.YAxisCurrent.Name == "Y1" && _timeSeriesStylePresenter.TimeSeriesLabelCurrent.PositionYAxis == 0) ||
                (_timeSeriesStylePresenter.YAxisCurrent.Name == "Y2" && _timeSeriesStylePresenter.TimeSeriesLabelCurrent.PositionYAxis == 1))
                textEditYAxisValue.Properties.Mask.EditMask = string.Format("n{0}", _timeSeriesStylePresenter.YAxisCurrent.LabelDecimalCount);
        }

        private void TimeSeriesLabelCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // With an empty collection the label editors are hidden, and Delete and Save are
            // disabled, since there is nothing to act on.
            var visible = _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Any();
            checkEditLabelVisible.Visible = visible;
            groupControl2.Visible = visible;
            groupControlLocation.Visible = visible;
            barButtonItemDelete.Enabled = visible;
            barButtonItemSave.Enabled = visible;
        }

        private void InitControls()
        {
            // An empty typed list is bound first so the grid builds its columns from the
            // TimeSeriesLabel properties; the lookups by name below depend on those columns.
            gridControl1.DataSource = new ObservableCollection<TimeSeriesLabel>();

            // Only LabelVisible and LabelText stay visible in the grid; every other property is
            // edited through the controls below it.
            gridView1.Columns["LabelAngle"].Visible = false;
            gridView1.Columns["LabelFont"].Visible = false;
            gridView1.Columns["FrameVisible"].Visible = false;
            gridView1.Columns["FrameColor"].Visible = false;
            gridView1.Columns["ConnectorLength"].Visible = false;
            gridView1.Columns["ConnectorAngle"].Visible = false;
            gridView1.Columns["ConnectorVisible"].Visible = false;
            gridView1.Columns["PositionXDateTime"].Visible = false;
            gridView1.Columns["PositionY"].Visible = false;
            gridView1.Columns["PositionYAxis"].Visible = false;
            gridView1.Columns["DrawingIndex"].Visible = false;

            gridView1.Columns["LabelVisible"].Caption = Resources.CaptionLabelVisible;
            // Sorting is turned off so row handles keep matching collection indices, which
            // GridView1_FocusedRowChanged and the reorder buttons rely on.
            gridView1.Columns["LabelVisible"].OptionsColumn.AllowSort = DefaultBoolean.False;
            gridView1.Columns["LabelText"].Caption = Resources.CaptionLabelText;
            gridView1.Columns["LabelText"].OptionsColumn.AllowSort = DefaultBoolean.False;
            gridView1.FocusedRowChanged += GridView1_FocusedRowChanged;
            gridView1.CellValueChanged += GridView1_CellValueChanged;
                
            // Item order matters: index 0 is Y1 and index 1 is Y2, matching PositionYAxis and the
            // switch in ComboBoxEditYAxis_EditValueChanged.
            comboBoxEditYAxis.Properties.Items.AddRange(new object[] {Resources.AxisY1, Resources.AxisY2});
            spinEditConnectorAngle.Properties.Mask.MaskType = MaskType.Numeric;
            spinEditConnectorAngle.Properties.Mask.EditMask = "n0";
            // A connector angle is limited to whole degrees from -360 to 360.
            spinEditConnectorAngle.Properties.MinValue = -360;
            spinEditConnectorAngle.Properties.MaxValue = 360;
            colorEditLabelFrameColor.Properties.ShowSystemColors = false;
            // The date editor shows and accepts the culture's short date plus long time; in en-US
            // that gives "M/d/yyyy h:mm:ss tt".
            var dateTimeFormat = string.Format("{0} {1}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            dateEditXAxisValue.Properties.Mask.MaskType = MaskType.DateTime;
            dateEditXAxisValue.Properties.Mask.EditMask = dateTimeFormat;
            dateEditXAxisValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            textEditYAxisValue.Properties.Mask.MaskType = MaskType.Numeric;
            textEditYAxisValue.Properties.Mask.Culture = CultureInfo.CurrentCulture;
            textEditYAxisValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEditLabelAngle.Properties.Mask.MaskType = MaskType.Numeric;
            spinEditLabelAngle.Properties.Mask.Culture = CultureInfo.CurrentCulture;
            spinEditLabelAngle.Properties.Mask.EditMask = "n0";
            // The label angle spinner is left disabled, so the user cannot edit the angle.
            spinEditLabelAngle.Enabled = false;

        }

        private void GridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Edits made directly in the grid's LabelVisible or LabelText cells are copied back
            // into the editors below.
            UpdateControls();
        }

        private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Uses the row handle as a collection index, which holds because the grid is bound
            // straight to the collection and cannot be sorted.
            if (_timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Any())
                _timeSeriesStylePresenter.TimeSeriesLabelCurrent = _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection[gridView1.FocusedRowHandle];
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Copies every field of the current label into its editor and enables or disables the
            // dependent groups. Any change handler fired by these assignments writes the same
            // value back to the label.
            var timeSeriesLabel = _timeSeriesStylePresenter.TimeSeriesLabelCurrent;
            if (timeSeriesLabel == null) return;

            var visible = timeSeriesLabel.LabelVisible;
            checkEditLabelVisible.Checked = visible;
            groupControl2.Enabled = visible;
            panelControl1.Enabled = visible;
            // A hidden label greys the Location caption, because the group itself stays enabled
            // while its inner panel is disabled.
            groupControlLocation.AppearanceCaption.ForeColor = visible ? SystemColors.WindowText : Color.DarkGray;

            textEditLabelText.Text = timeSeriesLabel.LabelText;
            var labelFont = timeSeriesLabel.LabelFont;
            // Takes the label font's name, style and unit but keeps the button's own size, so the
            // button previews the typeface without growing.
            buttonEditLabelFont.Font = new Font(labelFont.Name, buttonEditLabelFont.Font.Size, labelFont.Style, labelFont.Unit);
            spinEditLabelAngle.Value = timeSeriesLabel.LabelAngle;

            visible = timeSeriesLabel.FrameVisible;
            checkEditLabelFrameVisible.Checked = visible;
            colorEditLabelFrameColor.Enabled = visible;
            colorEditLabelFrameColor.Color = timeSeriesLabel.FrameColor;

            visible = timeSeriesLabel.ConnectorVisible;
            checkEditConnectorVisible.Checked = visible;
            panelControl2.Enabled = visible;

            textEditConnectorLength.EditValue = timeSeriesLabel.ConnectorLength;
            spinEditConnectorAngle.Value = timeSeriesLabel.ConnectorAngle;

            dateEditXAxisValue.DateTime = timeSeriesLabel.PositionXDateTime;
            comboBoxEditYAxis.SelectedIndex = timeSeriesLabel.PositionYAxis;
            textEditYAxisValue.EditValue = timeSeriesLabel.PositionY;
            // The Y value mask shows as many decimals as the labels of the label's axis (the
            // first unless it is on the second); for example, a LabelDecimalCount of 3 gives "n3".
            textEditYAxisValue.Properties.Mask.EditMask = string.Format("n{0}", _timeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList[timeSeriesLabel.PositionYAxis == 1 ? 1 : 0].LabelDecimalCount);
            // Called last, once the current label is settled, so the buttons reflect its final
            // position.
            UpdateButtonUpDown();
        }

        private void UpdateButtonUpDown()
        {
            var timeSeriesLabel = _timeSeriesStylePresenter.TimeSeriesLabelCurrent;
            if (timeSeriesLabel == null)
                return;
            var index = _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(timeSeriesLabel);
            // For three labels, index 0 enables only Down, index 2 enables only Up, and index 1
            // enables both; a single label disables both.
            simpleButtonUp.Enabled = index > 0;
            simpleButtonDown.Enabled = index < _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Count - 1;
        }

        private void BarButtonItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // DrawingIndex equals the label's index after the Add below, so a new label draws
            // after all existing ones.
            var timeSeriesLabel = new TimeSeriesLabel {DrawingIndex = _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Count};
            var chartTimeSeries = _timeSeriesStylePresenter.ParentChart as ChartTimeSeries;
            if (chartTimeSeries != null)
            {
                // The bottom axis holds OLE Automation dates, so its minimum becomes the label's X
                // position: the left edge of the visible range.
                timeSeriesLabel.PositionXDateTime = DateTime.FromOADate(chartTimeSeries.Chart.Axes.Bottom.Minimum);
                // The label is centred vertically on the first axis that has a visible line: left
                // axis 0 to 100 gives 50. If neither axis has one, PositionY and PositionYAxis
                // keep their defaults.
                if (AxisHasSeries(0))
                    timeSeriesLabel.PositionY = (chartTimeSeries.Chart.Axes.Left.Maximum + chartTimeSeries.Chart.Axes.Left.Minimum) / 2;
                else if (AxisHasSeries(1))
                {
                    timeSeriesLabel.PositionYAxis = 1;
                    timeSeriesLabel.PositionY = (chartTimeSeries.Chart.Axes.Right.Maximum + chartTimeSeries.Chart.Axes.Right.Minimum) / 2;
                }
            }
            // Adding raises CollectionChanged, which makes the editors visible if this is the
            // first label.
            _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Add(timeSeriesLabel);
            gridView1.RefreshData();

            // Set after the grid refresh, so the grid already has a row for the new label when it
            // becomes current.
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent = timeSeriesLabel;
        }

        private bool AxisHasSeries(int index)
        {
            // Only styles whose line is visible count; a hidden series on the axis does not place
            // a new label on it.
            foreach (var timeSeriesStyle in _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
                if (timeSeriesStyle.LineVisible && timeSeriesStyle.YAxis == index)
                    return true;
            return false;
        }

        private void CheckEditLabelVisible_CheckedChanged(object sender, EventArgs e)
        {
            var value = ((CheckEdit) sender).Checked;
            // Besides storing the flag, this mirrors the enabling and caption colour that
            // UpdateControls applies, so both paths leave the form in the same state.
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.LabelVisible = value;
            gridView1.RefreshData();
            groupControl2.Enabled = value;
            panelControl1.Enabled = value;
            groupControlLocation.AppearanceCaption.ForeColor = value ? SystemColors.WindowText : Color.DarkGray;
        }

        private void TextEditLabelText_EditValueChanged(object sender, EventArgs e)
        {
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.LabelText = ((TextEdit) sender).Text;
            gridView1.RefreshData();
        }

        private void ButtonEditLabelFont_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            Font font;
            // The dialog opens on the label's current font. Cancelling returns before anything
            // changes, and the chosen font is read before the dialog is disposed.
            using (var fontDialog = new FontDialog {Font = _timeSeriesStylePresenter.TimeSeriesLabelCurrent.LabelFont})
            {
                if (fontDialog.ShowDialog() != DialogResult.OK) 
                    return;
                font = fontDialog.Font;
            }
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.LabelFont = font;
            // As in UpdateControls, the button keeps its own font size and shows only the new
            // face, style and unit.
            var size = ((ButtonEdit) sender).Font.Size;
            ((ButtonEdit) sender).Font = new Font(font.Name, size, font.Style, font.Unit);
            gridView1.RefreshData();
        }

        private void SpinEditLabelAngle_EditValueChanged(object sender, EventArgs e)
        {
            // The cast drops any fraction; with the "n0" mask the value is already whole.
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.LabelAngle = (int) ((SpinEdit) sender).Value;
            gridView1.RefreshData();
        }

        private void CheckEditLabelFrameVisible_CheckedChanged(object sender, EventArgs e)
        {
            var value = ((CheckEdit) sender).Checked;
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.FrameVisible = value;
            gridView1.RefreshData();
            // The frame colour can only be edited while the frame is shown.
            colorEditLabelFrameColor.Enabled = value;
        }

        private void ColorEditLabelFrameColor_EditValueChanged(object sender, EventArgs e)
        {
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.FrameColor = ((ColorEdit) sender).Color;
            gridView1.RefreshData();
        }

        private void CheckEditConnectorVisible_CheckedChanged(object sender, EventArgs e)
        {
            var value = ((CheckEdit) sender).Checked;
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.ConnectorVisible = value;
            gridView1.RefreshData();
            // The panel holds the length and angle editors, so they can only be edited while the
            // connector is shown.
            panelControl2.Enabled = value;
        }

        private void TextEditConnectorLength_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Runs before the editor accepts text. Only whole numbers of zero or more are stored;
            // "-5", "1.5" or an empty string cancel the change, so the editor keeps its last valid
            // text.
            var text = e.NewValue.ToString();
            int i;
            if (int.TryParse(text, out i) && i >= 0)
                _timeSeriesStylePresenter.TimeSeriesLabelCurrent.ConnectorLength = i;
            else
                e.Cancel = true;
        }

        private void SpinEditConnectorAngle_EditValueChanged(object sender, EventArgs e)
        {
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.ConnectorAngle = (int) ((SpinEdit) sender).Value;
            gridView1.RefreshData();
        }

        private void DateEditXAxisValue_EditValueChanged(object sender, EventArgs e)
        {
            // The grid is not refreshed here because its PositionXDateTime column is hidden.
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.PositionXDateTime = ((DateEdit) sender).DateTime;
        }

        private void ComboBoxEditYAxis_EditValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex is 0 for Y1, 1 for Y2, and -1 when nothing is selected.
            _timeSeriesStylePresenter.TimeSeriesLabelCurrent.PositionYAxis = ((ComboBoxEdit) sender).SelectedIndex;
            // 2 is used only when the index matches neither axis, for example -1.
            var decimalPlaces = 2;
            switch (_timeSeriesStylePresenter.TimeSeriesLabelCurrent.PositionYAxis)
            {
                case 0:
                    // Expects YAxisList to hold an axis with this name; ElementAt(0) throws if
                    // none matches.
                    decimalPlaces = _timeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList.Where(y => y.Name == "Y1").ElementAt(0).LabelDecimalCount;
                    break;
                case 1:
                    decimalPlaces = _timeSeriesStylePresenter.TimeSeriesChartStyle.YAxisList.Where(y => y.Name == "Y2").ElementAt(0).LabelDecimalCount;
                    break;
            }
            textEditYAxisValue.Properties.Mask.EditMask = string.Format("n{0}", decimalPlaces);
        }

        private void TextEditYAxisValue_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // NumberStyles.Any with the current culture accepts group separators, signs and
            // exponents: "1,234.5" in en-US stores 1234.5. Text that does not parse cancels the
            // change.
            var text = e.NewValue.ToString();
            double d;
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
                _timeSeriesStylePresenter.TimeSeriesLabelCurrent.PositionY = d;
            else
                e.Cancel = true;
        }

        private void BarButtonItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deleting rows removes the labels from the bound collection, which raises
            // CollectionChanged and hides the editors once the list is empty.
            gridView1.DeleteSelectedRows();
        }

        private void BarButtonItemSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // FilterIndex is one-based, so the first filter is selected; the three filter strings
            // are joined with '|' into a single dialog filter.
            using (SaveFileDialog saveFileDialog1 = new SaveFileDialog {Filter = Resources.FileFilterPfs + '|' + Resources.FileFilterXml + '|' + Resources.FileFilterAllFiles, FilterIndex = 1})
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) 
                    return;
                // Only the label collection is written, not the rest of the chart style.
                PropertyIoHelper.Write(_timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection, saveFileDialog1.FileName);
            }
        }

        private void BarButtonItemLoad_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName;
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog {Filter = Resources.FileFilterPfs + '|' + Resources.FileFilterXml + '|' + Resources.FileFilterAllFiles, FilterIndex = 1})
            {
                if (openFileDialog1.ShowDialog() != DialogResult.OK) 
                    return;
                fileName = openFileDialog1.FileName;
            }
            // Reads a whole chart style but takes only its labels, appending them after the
            // existing ones rather than replacing them. Each Add raises CollectionChanged.
            var timeSeriesChartStyle = PropertyIoHelper.Read(fileName);
            foreach (var timeSeriesLabel in timeSeriesChartStyle.TimeSeriesLabelCollection)
                _timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Add(timeSeriesLabel);
            if (_timeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Any())
            {
                // Focuses the first row so that a current label exists before Update is called on
                // it.
                gridView1.FocusedRowHandle = 0;
                _timeSeriesStylePresenter.TimeSeriesLabelCurrent.Update();
            }
        }

        private void SimpleButtonDown_Click(object sender, EventArgs e)
        {
            // BeginUpdate holds back grid redraws until the move and renumbering are done.
            gridView1.BeginUpdate();
            var timeSeriesLabel = TimeSeriesStylePresenter.TimeSeriesLabelCurrent;
            var index = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(timeSeriesLabel);
            var count = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Count;
            // Move(old, new) takes the label below the current one and puts it in the current
            // slot, which moves the current label down one place. For [A,B,C] with A current,
            // Move(1,0) gives [B,A,C]. For the last label the arguments are equal and nothing
            // moves.
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Move(Math.Min(count - 1, index + 1), index);
            // The focus follows the moved label to its new index, which raises FocusedRowChanged
            // and keeps it current.
            gridView1.FocusedRowHandle = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(timeSeriesLabel);
            // Renumbering makes each label's DrawingIndex equal its list position, so the drawing
            // order follows the list.
            foreach (TimeSeriesLabel item in TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection)
                item.DrawingIndex = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(item);
            gridView1.EndUpdate();
            // The label's new position can change which of the two buttons applies.
            UpdateButtonUpDown();

        }

        private void SimpleButtonUp_Click(object sender, EventArgs e)
        {
            gridView1.BeginUpdate();
            var timeSeriesLabel = TimeSeriesStylePresenter.TimeSeriesLabelCurrent;
            var index = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(timeSeriesLabel);
            // Moves the label above into the current slot, which lifts the current label one
            // place. For [A,B,C] with C current, Move(1,2) gives [A,C,B]. At index 0 this is
            // Move(0,0) and nothing changes.
            TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.Move(Math.Max(0, index - 1), index);
            gridView1.FocusedRowHandle = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(timeSeriesLabel);
            // Same renumbering as in SimpleButtonDown_Click, so DrawingIndex matches the list
            // after the move.
            foreach (TimeSeriesLabel item in TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection)
                item.DrawingIndex = TimeSeriesStylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.IndexOf(item);
            gridView1.EndUpdate();
            UpdateButtonUpDown();
        }

        #endregion
    }
}
