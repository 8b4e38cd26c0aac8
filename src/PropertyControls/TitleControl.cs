using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using LANNOLOR.Chart.TimeSeries;

namespace LANNOLOR.Chart.PropertyControls
{
    /// <summary>
    /// Titles tab: visibility, text and font of the chart title and subtitle.
    /// </summary>
    public class TitleControl : UserControl
    {
        private StylePresenter _stylePresenter;
        private ChartStyle _chartStyle;
        private bool _isUpdating;

        private CheckEdit checkEditTitleVisible;
        private TextEdit textEditTitleText;
        private SimpleButton simpleButtonTitleFont;
        private CheckEdit checkEditSubTitleVisible;
        private TextEdit textEditSubTitleText;
        private SimpleButton simpleButtonSubTitleFont;

        /// <summary>
        /// Builds the editors; they show values once a presenter is set.
        /// </summary>
        public TitleControl()
        {
            InitControls();
        }

        /// <summary>
        /// The presenter whose chart style is edited; setting it shows the style's values and
        /// follows its changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StylePresenter StylePresenter
        {
            get { return _stylePresenter; }
            set
            {
                if (_chartStyle != null) _chartStyle.PropertyChanged -= ChartStyle_PropertyChanged;
                _stylePresenter = value;
                _chartStyle = value == null ? null : value.ChartStyle;
                if (_chartStyle == null) return;
                _chartStyle.PropertyChanged += ChartStyle_PropertyChanged;
                UpdateControls();
            }
        }

        private void InitControls()
        {
            var group = EditorLayout.AddGroup(this, "Title", 6, 3);
            checkEditTitleVisible = EditorLayout.AddRow(group, 0, null, EditorLayout.NewCheck("Visible", CheckEditTitleVisible_CheckedChanged));
            textEditTitleText = EditorLayout.AddRow(group, 1, "Text", new TextEdit());
            textEditTitleText.EditValueChanged += TextEditTitleText_EditValueChanged;
            simpleButtonTitleFont = EditorLayout.AddRow(group, 2, "Font", new SimpleButton());
            simpleButtonTitleFont.Click += SimpleButtonTitleFont_Click;

            group = EditorLayout.AddGroup(this, "Subtitle", group.Bottom + 6, 3);
            checkEditSubTitleVisible = EditorLayout.AddRow(group, 0, null, EditorLayout.NewCheck("Visible", CheckEditSubTitleVisible_CheckedChanged));
            textEditSubTitleText = EditorLayout.AddRow(group, 1, "Text", new TextEdit());
            textEditSubTitleText.EditValueChanged += TextEditSubTitleText_EditValueChanged;
            simpleButtonSubTitleFont = EditorLayout.AddRow(group, 2, "Font", new SimpleButton());
            simpleButtonSubTitleFont.Click += SimpleButtonSubTitleFont_Click;
        }

        private void ChartStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            _isUpdating = true;
            checkEditTitleVisible.Checked = _chartStyle.TitleVisible;
            EditorLayout.SetText(textEditTitleText, _chartStyle.TitleText);
            simpleButtonTitleFont.Text = EditorLayout.FontText(_chartStyle.TitleFont);
            textEditTitleText.Enabled = simpleButtonTitleFont.Enabled = _chartStyle.TitleVisible;

            checkEditSubTitleVisible.Checked = _chartStyle.SubTitleVisible;
            EditorLayout.SetText(textEditSubTitleText, _chartStyle.SubTitleText);
            simpleButtonSubTitleFont.Text = EditorLayout.FontText(_chartStyle.SubTitleFont);
            textEditSubTitleText.Enabled = simpleButtonSubTitleFont.Enabled = _chartStyle.SubTitleVisible;
            _isUpdating = false;
        }

        private bool CanWrite
        {
            get { return !_isUpdating && _chartStyle != null; }
        }

        private void CheckEditTitleVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.TitleVisible = checkEditTitleVisible.Checked;
        }

        private void TextEditTitleText_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.TitleText = textEditTitleText.Text;
        }

        private void SimpleButtonTitleFont_Click(object sender, EventArgs e)
        {
            if (!CanWrite) return;
            var font = EditorLayout.PickFont(_chartStyle.TitleFont);
            if (font != null) _chartStyle.TitleFont = font;
        }

        private void CheckEditSubTitleVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.SubTitleVisible = checkEditSubTitleVisible.Checked;
        }

        private void TextEditSubTitleText_EditValueChanged(object sender, EventArgs e)
        {
            if (CanWrite) _chartStyle.SubTitleText = textEditSubTitleText.Text;
        }

        private void SimpleButtonSubTitleFont_Click(object sender, EventArgs e)
        {
            if (!CanWrite) return;
            var font = EditorLayout.PickFont(_chartStyle.SubTitleFont);
            if (font != null) _chartStyle.SubTitleFont = font;
        }
    }

    /// <summary>
    /// Plain fixed layout and value helpers shared by the Titles, Grid, Legend and Y-axis tabs:
    /// captioned groups holding one editor per row.
    /// </summary>
    internal static class EditorLayout
    {
        private const int RowHeight = 28;

        /// <summary>Adds a captioned group with room for the given number of rows.</summary>
        internal static GroupControl AddGroup(Control parent, string caption, int top, int rows)
        {
            var group = new GroupControl
            {
                Text = caption,
                Location = new Point(6, top),
                Size = new Size(340, GroupHeight(rows))
            };
            parent.Controls.Add(group);
            return group;
        }

        /// <summary>The height of a group with room for the given number of rows.</summary>
        internal static int GroupHeight(int rows)
        {
            return 32 + rows * RowHeight;
        }

        /// <summary>Places an editor in a group row, after a caption label when one is given.</summary>
        internal static T AddRow<T>(Control group, int row, string caption, T editor) where T : Control
        {
            var top = 26 + row * RowHeight;
            if (caption != null)
                group.Controls.Add(new LabelControl { Text = caption, Location = new Point(10, top + 3), Size = new Size(120, 18) });
            editor.Location = new Point(caption == null ? 10 : 135, top);
            editor.Size = new Size(caption == null ? 320 : 195, 22);
            group.Controls.Add(editor);
            return editor;
        }

        /// <summary>A check box with a caption and its handler.</summary>
        internal static CheckEdit NewCheck(string caption, EventHandler checkedChanged)
        {
            var checkEdit = new CheckEdit();
            checkEdit.Properties.Caption = caption;
            checkEdit.CheckedChanged += checkedChanged;
            return checkEdit;
        }

        /// <summary>A spin editor limited to a range, with the given number of decimals.</summary>
        internal static SpinEdit NewSpin(decimal min, decimal max, int decimals, EventHandler editValueChanged)
        {
            var spinEdit = new SpinEdit();
            spinEdit.Properties.Mask.MaskType = MaskType.Numeric;
            spinEdit.Properties.Mask.EditMask = "n" + decimals;
            spinEdit.Properties.MinValue = min;
            spinEdit.Properties.MaxValue = max;
            spinEdit.EditValueChanged += editValueChanged;
            return spinEdit;
        }

        /// <summary>Shows a value in a spin editor, kept within its range.</summary>
        internal static void SetSpin(SpinEdit spinEdit, decimal value)
        {
            spinEdit.Value = Math.Max(spinEdit.Properties.MinValue, Math.Min(spinEdit.Properties.MaxValue, value));
        }

        /// <summary>Shows a text unless it is already shown or the user is typing in the editor.</summary>
        internal static void SetText(Control textEdit, string text)
        {
            if (textEdit.Text != (text ?? string.Empty) && !textEdit.ContainsFocus) textEdit.Text = text;
        }

        /// <summary>The font as a button caption, e.g. "Arial, 10pt".</summary>
        internal static string FontText(Font font)
        {
            return font == null ? string.Empty : string.Format("{0}, {1}pt", font.Name, font.SizeInPoints);
        }

        /// <summary>Opens a font dialog on the given font; null when cancelled.</summary>
        internal static Font PickFont(Font font)
        {
            using (var fontDialog = new FontDialog { Font = font })
                return fontDialog.ShowDialog() == DialogResult.OK ? fontDialog.Font : null;
        }
    }
}
