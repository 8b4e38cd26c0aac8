/*
 * Connects a time-series chart style to a tabbed editor and keeps the editor and the style in
 * sync. Setting StylePresenter hands the presenter to each tab's own editor, selects the chart
 * style into the "All properties" grid, and subscribes to change events on the style, its
 * collections and their items so the grid refreshes whenever any of them changes. InitControls
 * gives the grid one editor per value type and hooks its events: which cells may be edited, range
 * checks on commit, and copying series-style edits into the table of contents and chart. The Tools
 * tab resets the style to defaults or reads or writes it as a file. A reset or a loaded style has
 * its axis intervals refitted to the chart's current data before it replaces the live style.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using LANNOLOR.Chart.PropertyControls;
using LANNOLOR.Chart.TimeSeries.Properties;
using Steema.TeeChart;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LANNOLOR.Chart.TimeSeries.PropertyControls
{
    [Serializable]
	public partial class PropertyControl : UserControl
	{
		/// <summary>
		/// Starts as a fresh presenter so the getter never returns null, but the child editors and
		/// the grid are wired up only when the StylePresenter setter runs.
		/// </summary>
		private TimeSeriesStylePresenter _stylePresenter = new TimeSeriesStylePresenter();

        public PropertyControl()
		{
			// Must come before InitControls, which registers editors and events on
			// propertyGridControl1 and so needs the designer-created grid to exist.
			InitializeComponent();
            InitControls();
		}

        /// <summary>
        /// Reference to XtraTabControl of the PropertyControl
        /// </summary>
        public XtraTabControl XtraTabControl
        {
            // Hands out the designer's tab control itself, so callers can change its pages;
            // TimeSeriesChartStyle_PropertyChanged returns early while it has none.
            get { return xtraTabControl1; }
        }

        /// <summary>
        /// Gets or sets the style currently being displayed
        /// </summary>
        public virtual TimeSeriesStylePresenter StylePresenter
		{
			get { return _stylePresenter; }
			set
			{
				// The field is stored before the null check, so assigning null clears it but
				// leaves the child editors, the grid selection and all event subscriptions on the
				// previous presenter.
				_stylePresenter = value;
				if (_stylePresenter == null) return;
				titleControl1.StylePresenter = _stylePresenter;
				itemsControl1.StylePresenter = _stylePresenter;
				xAxisControl1.TimeSeriesStylePresenter = _stylePresenter;
				yAxisControl1.TimeSeriesStylePresenter = _stylePresenter;
				gridControl1.StylePresenter = _stylePresenter;
                // Replaces the list loaded from resources in InitializeComponent with exactly two
                // entries, one per Y axis, on every assignment.
                gridControl1.YAxisNameList = new List<string> { Resources.AxisY1, Resources.AxisY2 };
                labelControl1.TimeSeriesStylePresenter = _stylePresenter;
				legendControl1.StylePresenter = _stylePresenter;
				// The change handlers below refresh the grid only while this selected object is a
				// TimeSeriesChartStyle, so this line is what activates them.
				propertyGridControl1.SelectedObject = _stylePresenter.TimeSeriesChartStyle;

				// To share ChartStyle with StylePresenter        
				_stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection.CollectionChanged += TimeSeriesStyleCollection_CollectionChanged;
				// No unsubscribing happens here: assigning a presenter again adds each handler
				// again, so one change then refreshes the grid once per assignment.
				_stylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection.CollectionChanged += TimeSeriesLabelCollection_CollectionChanged;
				_stylePresenter.TimeSeriesChartStyle.PropertyChanged += TimeSeriesChartStyle_PropertyChanged;
				// Item-level subscriptions cover only the series styles and labels present now;
				// items added later are subscribed in the CollectionChanged handlers.
				foreach (TimeSeriesStyle timeSeriesStyle in _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
				{
					timeSeriesStyle.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
				}
				_stylePresenter.TimeSeriesChartStyle.TimeSeriesXAxis.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
				foreach (YAxis yAxis in _stylePresenter.TimeSeriesChartStyle.YAxisList)
				{
					yAxis.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
				}
				_stylePresenter.TimeSeriesChartStyle.Legend.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
				_stylePresenter.TimeSeriesChartStyle.GridStyle.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
				foreach (TimeSeriesLabel timeSeriesLabel in _stylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection)
				{
					timeSeriesLabel.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
				}

			}
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Simulates a PropertyCategory change so the tab matching the style's category is
            // selected on first display; it does nothing unless a presenter was assigned before
            // load.
            TimeSeriesChartStyle_PropertyChanged(this, new PropertyChangedEventArgs("PropertyCategory"));
        }

        /// <summary>
        ///  handler when changing content of a style --> refresh propertygrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void TimeSeriesChartStyle_Property_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Shared by every nested style object (series styles, axes, legend, grid, labels), so
			// any change inside them redraws the grid's values.
			if (propertyGridControl1.SelectedObject is TimeSeriesChartStyle)
			{
				propertyGridControl1.Refresh();
			}
		}

        /// <summary>
        /// Adds editors and event handlers
        /// </summary>
        private void InitControls()
        {
            // Booleans are shown as check boxes instead of text.
            propertyGridControl1.DefaultEditors.Add(typeof(bool), new RepositoryItemCheckEdit());

            // The font editor keeps only its text box: the dropdown is cancelled in FontEdit_Popup
            // and its buttons are replaced by one plain button that opens a FontDialog.
            RepositoryItemFontEdit editFont = new RepositoryItemFontEdit();
            editFont.CustomDisplayText += FontEdit_CustomDisplayText;
            editFont.Popup += FontEdit_Popup;
            editFont.Buttons.Clear();
            editFont.Buttons.Add(new EditorButton());
            editFont.ButtonClick += FontEdit_ButtonClick;
            propertyGridControl1.DefaultEditors.Add(typeof(Font), editFont);

            RepositoryItemDateEdit editDateTime = new RepositoryItemDateEdit();
            editDateTime.Mask.MaskType = MaskType.DateTime;
            // Combines the current culture's short date and long time patterns, e.g. "M/d/yyyy
            // h:mm:ss tt" under en-US, so dates are entered and shown with seconds.
            editDateTime.Mask.EditMask = String.Format("{0} {1}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            editDateTime.Mask.UseMaskAsDisplayFormat = true;
            editDateTime.VistaEditTime = DefaultBoolean.True;
            propertyGridControl1.DefaultEditors.Add(typeof(DateTime), editDateTime);

            RepositoryItemTextEdit editDouble = new RepositoryItemTextEdit();
            editDouble.Mask.MaskType = MaskType.Numeric;
            editDouble.Mask.UseMaskAsDisplayFormat = true;
            propertyGridControl1.DefaultEditors.Add(typeof(double), editDouble);

            RepositoryItemTextEdit editInt32 = new RepositoryItemTextEdit();
            editInt32.Mask.MaskType = MaskType.Numeric;
            // "n0" is a numeric mask with no decimal places, so integers display with group
            // separators but accept no fraction.
            editInt32.Mask.EditMask = "n0";
            editInt32.Mask.UseMaskAsDisplayFormat = true;
            propertyGridControl1.DefaultEditors.Add(typeof(int), editInt32);

            RepositoryItemColorEdit editColor = new RepositoryItemColorEdit { ShowSystemColors = false };
            propertyGridControl1.DefaultEditors.Add(typeof(Color), editColor);

            // One shared editor instance is registered for each composite type, so the parent rows
            // of nested objects and arrays show blank text instead of the objects' ToString
            // output.
            RepositoryItemTextEdit dummy = new RepositoryItemTextEdit();
            dummy.CustomDisplayText += DummyEdit_CustomDisplayText;
            propertyGridControl1.DefaultEditors.Add(typeof(GridStyle), dummy);
            propertyGridControl1.DefaultEditors.Add(typeof(Legend), dummy);
            propertyGridControl1.DefaultEditors.Add(typeof(TimeSeriesXAxis), dummy);
            propertyGridControl1.DefaultEditors.Add(typeof(YAxis[]), dummy);
            propertyGridControl1.DefaultEditors.Add(typeof(TimeSeriesLabel[]), dummy);
            propertyGridControl1.DefaultEditors.Add(typeof(TimeSeriesStyle[]), dummy);
            propertyGridControl1.DefaultEditors.Add(typeof(PanelStyle), dummy);

            // ShowingEditor decides which cells open an editor, ValidatingEditor range-checks the
            // entry, CustomRecordCellEdit sets read-only flags, and CellValueChanged pushes
            // series-style edits on to the table of contents and the chart.
            propertyGridControl1.ShowingEditor += PropertyGridControl1_ShowingEditor;
            propertyGridControl1.ValidatingEditor += PropertyGridControl1_ValidatingEditor;
            propertyGridControl1.CustomRecordCellEdit += PropertyGridControl1_CustomRecordCellEdit;
            propertyGridControl1.CellValueChanged += PropertyGridControl1_CellValueChanged;
        }

        /// <summary>
        /// Handle dummy edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DummyEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Blanks the text only; the row keeps its child rows, so nested values remain
            // reachable by expanding it.
            e.DisplayText = string.Empty;
        }

        /// <summary>
        /// Font editor popup handler 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FontEdit_Popup(object sender, EventArgs e)
        {
            FontEdit fontEdit = sender as FontEdit;
            if (fontEdit == null) return;
            // Suppresses the built-in font list, so a font can be picked only through the dialog
            // opened by the editor button.
            fontEdit.CancelPopup();
        }

        /// <summary>
        /// Font editor display text handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FontEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            Font font = e.Value as Font;
            if (font == null) return;
            // Gives a short text built from the font name and size, e.g. "Arial; Size=8.25".
            e.DisplayText = String.Format("{0}; Size={1}", font.Name, font.Size);
        }

        /// <summary>
        /// Font editor button click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FontEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Reads the value from the focused row, on the assumption that the clicked button
            // belongs to it; a row whose value is not a Font makes the click do nothing.
            Font font = propertyGridControl1.FocusedRow.Properties.Value as Font;
            if (font == null) return;

            using (FontDialog fontDialog = new FontDialog { Font = font })
            {
                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result writes back; cancelling leaves the row's font unchanged.
                    propertyGridControl1.FocusedRow.Properties.Value = fontDialog.Font;
                }
            }

        }


		/// <summary>
        /// PropertyGridControl custom editor and readonly. Set edit fields readonly if font has been defines
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        void PropertyGridControl1_CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
		{
			// Nested rows carry a path-like field name whose prefix names the array and whose
			// suffix names the property, which is why prefix and suffix tests are used below.
			string fieldName = e.Row.Properties.FieldName;
			switch (fieldName)
			{
				case "YAxisArray":
				case "TimeSeriesLabelArray":
				case "TimeSeriesStyleArray":
					// The three array rows themselves are made writable so they can be expanded
					// and reached; read-only flags below apply only to their children.
					e.Row.Properties.ReadOnly = false;
					break;
			}
			// These suffixes mark identity or index fields of series styles and labels; they are
			// locked so grid edits cannot change them. Name also matches any suffix ending in
			// Name, such as FileName.
			if (fieldName.StartsWith("TimeSeriesStyleArray"))
			{
				if (fieldName.EndsWith("Name") || fieldName.EndsWith("DrawingIndex") ||
					fieldName.EndsWith("FileName") || fieldName.EndsWith("MUID") ||
					fieldName.EndsWith("TsItem"))
				{
					e.Row.Properties.ReadOnly = true;
				}
			}
			else if (fieldName.StartsWith("TimeSeriesLabelArray"))
			{
				if (fieldName.EndsWith("DrawingIndex") || fieldName.EndsWith("LabelAngle"))
				{
					e.Row.Properties.ReadOnly = true;
				}
			}

			// Readonly when font is defined
			if (e.Row.ParentRow != null && e.Row.ParentRow.Properties.Value is Font)
			{
				// Runs last so it overrides the earlier flags: sub-properties of a Font row (its
				// name, size and so on) are locked, and the font changes only as a whole through
				// the dialog.
				e.Row.Properties.ReadOnly = true;
			}
		}

		/// <summary>
        /// PropertyGridControl show in edit box & mask
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void PropertyGridControl1_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Acts in three stages: listed array sub-fields return early with their editor
			// allowed, two date and time format rows get a combo box, and everything else is
			// checked against the closing whitelist.
			PropertyGridControl grid = sender as PropertyGridControl;
			if (grid == null) return;
			// A YAxisArray, TimeSeriesStyleArray or TimeSeriesLabelArray field that is not in its
			// own suffix list falls through to the final switch, matches none of its cases, and is
			// cancelled.
			string fieldName = grid.FocusedRow.Properties.FieldName;

			#region Hide editbox + hidden properties
			// Remove editbox not relevant for systematically
			if (fieldName.StartsWith("YAxisArray"))
			{
				// Just show these fields. All other fields (even default interface fields) are hidden
				if (fieldName.EndsWith("GridHorizontalLinesVisible") ||
					fieldName.EndsWith("IntervalFrom") ||
					fieldName.EndsWith("IntervalMargin") ||
					fieldName.EndsWith("IntervalTo") ||
					fieldName.EndsWith("Inverted") ||
					fieldName.EndsWith("LabelDecimalCount") ||
					fieldName.EndsWith("LabelFont") ||
					fieldName.EndsWith("LabelSize") ||
					fieldName.EndsWith("LabelUse1000Separator") ||
					fieldName.EndsWith("TickmarksMajorSpan") ||
					fieldName.EndsWith("TickmarksMinorCount") ||
					fieldName.EndsWith("TickmarksUserDefined") ||
					fieldName.EndsWith("IntervalMargin") ||
					fieldName.EndsWith("TitleFont") ||
					fieldName.EndsWith("TitleText") ||
					fieldName.EndsWith("TitleUserDefined") ||
					fieldName.EndsWith("TitleVisible"))
				{
					return;
				}
			}

			if (fieldName.StartsWith("TimeSeriesStyleArray"))
			{
				// Just show these fields. All other fields (even default interface fields) are hidden
				if (fieldName.EndsWith("LineColor") ||
					fieldName.EndsWith("LineStyle") ||
					fieldName.EndsWith("LineVisible") ||
					fieldName.EndsWith("LineWidth") ||
					fieldName.EndsWith("PointerColor") ||
					fieldName.EndsWith("PointerFillStyle") ||
					fieldName.EndsWith("PointerOutlineColor") ||
					fieldName.EndsWith("PointerSize") ||
					fieldName.EndsWith("PointerStyle") ||
					fieldName.EndsWith("PointerVisible") ||
					fieldName.EndsWith("PolygonFill") ||
					fieldName.EndsWith("PolygonFillColor") ||
					fieldName.EndsWith("PolygonFillStyle") ||
					fieldName.EndsWith("PolygonFillTransparency") ||
					fieldName.EndsWith("PolygonUseFillStyle") ||
					fieldName.EndsWith("TitleText") ||
					fieldName.EndsWith("TitleVisible") ||
					fieldName.EndsWith("YAxis"))
				{
					return;
				}
			}

			if (fieldName.StartsWith("TimeSeriesLabelArray"))
			{
				// Just show these fields. All other fields (even default interface fields) are hidden
				if (fieldName.EndsWith("ConnectorAngle") ||
										fieldName.EndsWith("ConnectorLength") ||
										fieldName.EndsWith("ConnectorVisible") ||
										fieldName.EndsWith("FrameColor") ||
										fieldName.EndsWith("FrameVisible") ||
										fieldName.EndsWith("LabelAngle") ||
										fieldName.EndsWith("LabelFont") ||
										fieldName.EndsWith("LabelText") ||
				    fieldName.EndsWith("LabelVisible") ||
				    fieldName.EndsWith("PositionXDateTime") ||
				    fieldName.EndsWith("PositionY") ||
										fieldName.EndsWith("PositionYAxis"))
				{
					return;
				}
			}
			#endregion

			#region Set edit masks on certain fields
			// Each combo box is built only the first time the row is focused; after that RowEdit
			// is no longer null and the same editor is reused.
			switch (fieldName)
			{
				case "TimeSeriesXAxis.LabelFormatDate":
					if (grid.FocusedRow.Properties.RowEdit == null)
					{
						// DisableTextEditor limits the value to the listed patterns because free
						// typing is blocked.
						RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox { TextEditStyle = TextEditStyles.DisableTextEditor };
						repositoryItemComboBox.Items.AddRange(TimeSeriesXAxis.DatePatternListDefault);
						grid.FocusedRow.Properties.RowEdit = repositoryItemComboBox;
					}
					return;
				case "TimeSeriesXAxis.LabelFormatTime":
					if (grid.FocusedRow.Properties.RowEdit == null)
					{
						RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox { TextEditStyle = TextEditStyles.DisableTextEditor };
						repositoryItemComboBox.Items.AddRange(TimeSeriesXAxis.TimePatternListDefault);
						grid.FocusedRow.Properties.RowEdit = repositoryItemComboBox;
					}
					return;
            }
            #endregion Set edit masks on certain fields

            // hide all fields NOT included in one of the cases below
			switch (fieldName)
			{
				// Only these top-level and single-object fields may open an editor; any other
				// field name reaches the default branch.
				case "GridStyle.LineColor":
				case "GridStyle.LineStyle":
				case "GridStyle.LineWidth":
				case "GridStyle.VerticalLinesVisible":
				case "GridStyle.Visible":
				case "Legend.Alignment":
				case "Legend.ColorizedText":
				case "Legend.MarginHorizontal":
				case "Legend.MarginVertical":
				case "Legend.Visible":
				case "SubTitleFont":
				case "SubTitleText":
				case "SubTitleVisible":
				case "TitleFont":
				case "TitleText":
				case "TitleVisible":
				case "TimeSeriesXAxis.IntervalFrom":
				case "TimeSeriesXAxis.IntervalTo":
				case "TimeSeriesXAxis.LabelFont":
				case "TimeSeriesXAxis.LabelOrientation":
				case "TimeSeriesXAxis.LabelSize":
				case "TimeSeriesXAxis.TickmarksMajorSpan":
				case "TimeSeriesXAxis.TickmarksMajorSpanUnit":
				case "TimeSeriesXAxis.TickmarksMinorCount":
				case "TimeSeriesXAxis.TickmarksUserDefined":
				case "TimeSeriesXAxis.TitleFont":
				case "TimeSeriesXAxis.TitleText":
				case "TimeSeriesXAxis.TitleVisible":
				case "Panel.MarginLeft":
				case "Panel.MarginRight":
				case "Panel.MarginTop":
				case "Panel.MarginBottom":
					break;
				default:
					// Cancelling stops the in-place editor from opening, so the row stays visible
					// but cannot be typed into.
					e.Cancel = true;
					break;
			}
		}

        /// <summary>
        /// Validate editor content on min/max 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void PropertyGridControl1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// The checks format their messages from a resource with three placeholders, the
			// rejected value, the minimum and the maximum, and mark the entry invalid so the grid
			// keeps the editor open.
			PropertyGridControl grid = sender as PropertyGridControl;
			if (grid == null) return;
			object value = e.Value;
			// An emptied cell is checked as 0, e.g. clearing Panel.MarginLeft tests 0 against
			// PanelStyle.MarginMin and MarginMax.
			if (string.IsNullOrEmpty(value.ToString()))
			{
				value = 0;
			}
			string fieldName = grid.FocusedRow.Properties.FieldName;
			switch (fieldName)
			{
				#region Int32
				case "TimeSeriesXAxis.TickmarksMajorSpan":
				case "TimeSeriesXAxis.TickmarksMinorCount":
				case "GridStyle.LineWidth":
				case "Legend.MarginHorizontal":
				case "Legend.MarginVertical":
				case "Panel.MarginLeft":
				case "Panel.MarginRight":
				case "Panel.MarginTop":
				case "Panel.MarginBottom":
					// Every field in this group is parsed as an integer before its own range is
					// checked in the inner switch, whose breaks leave only that inner switch.
					int value32 = int.Parse(value.ToString());
					switch (fieldName)
					{
						case "TimeSeriesXAxis.TickmarksMajorSpan":
							if (value32 < XAxis.TickmarksMajorSpanMin || value32 > XAxis.TickmarksMajorSpanMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32, XAxis.TickmarksMajorSpanMin, XAxis.TickmarksMajorSpanMax);
							}
							break;
						case "TimeSeriesXAxis.TickmarksMinorCount":
							if (value32 < XAxis.TickmarksMinorCountMin || value32 > XAxis.TickmarksMinorCountMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32, XAxis.TickmarksMinorCountMin, XAxis.TickmarksMinorCountMax);
							}
							break;
						case "GridStyle.LineWidth":
							if (value32 < GridStyle.LineWidthMin || value32 > GridStyle.LineWidthMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32, GridStyle.LineWidthMin, GridStyle.LineWidthMax);
							}
							break;
						case "Legend.MarginHorizontal":
						case "Legend.MarginVertical":
							if (value32 < Legend.MarginMin || value32 > Legend.MarginMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32, Legend.MarginMin, Legend.MarginMax);
							}
							break;
						case "Panel.MarginLeft":
						case "Panel.MarginRight":
						case "Panel.MarginTop":
						case "Panel.MarginBottom":
							if (value32 < PanelStyle.MarginMin || value32 > PanelStyle.MarginMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32, PanelStyle.MarginMin, PanelStyle.MarginMax);
							}
							break;
					}
					break;
				#endregion Int32

				#region YAxis
				default:
					if (fieldName.StartsWith("YAxisArray"))
					{
						if (fieldName.EndsWith("LabelDecimalCount"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < YAxis.LabelDecimalCountMin || value32YAxis > YAxis.LabelDecimalCountMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, YAxis.LabelDecimalCountMin, YAxis.LabelDecimalCountMax);
								// Inside the default branch, break leaves the outer switch, so the
								// first failed check ends validation and later suffix tests are
								// skipped.
								break;
							}
						}
						if (fieldName.EndsWith("TickmarksMajorSpan"))
						{
							double valueDoubleYAxis = double.Parse(value.ToString());
							if (valueDoubleYAxis < YAxis.TickmarksMajorSpanMin || valueDoubleYAxis > YAxis.TickmarksMajorSpanMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, valueDoubleYAxis, YAxis.TickmarksMajorSpanMin, YAxis.TickmarksMajorSpanMax);
								break;
							}
						}
						if (fieldName.EndsWith("TickmarksMinorCount"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < YAxis.TickmarksMinorCountMin || value32YAxis > YAxis.TickmarksMinorCountMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, YAxis.TickmarksMinorCountMin, YAxis.TickmarksMinorCountMax);
								break;
							}
						}
					}
					if (fieldName.StartsWith("TimeSeriesStyleArray"))
					{
						if (fieldName.EndsWith("LineWidth"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < SeriesStyle.LineWidthMin || value32YAxis > SeriesStyle.LineWidthMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, SeriesStyle.LineWidthMin, SeriesStyle.LineWidthMax);
								break;
							}
						}
						if (fieldName.EndsWith("PointerOutlineSize"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < SeriesStyle.PointerOutlineSizeMin || value32YAxis > SeriesStyle.PointerOutlineSizeMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, SeriesStyle.PointerOutlineSizeMin, SeriesStyle.PointerOutlineSizeMax);
								break;
							}
						}
						if (fieldName.EndsWith("PointerSize"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < SeriesStyle.PointerSizeMin || value32YAxis > SeriesStyle.PointerSizeMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, SeriesStyle.PointerSizeMin, SeriesStyle.PointerSizeMax);
								break;
							}
						}
						if (fieldName.EndsWith("PolygonFillTransparency"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < SeriesStyle.PolygonFillTransparencyMin || value32YAxis > SeriesStyle.PolygonFillTransparencyMax)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, SeriesStyle.PolygonFillTransparencyMin, SeriesStyle.PolygonFillTransparencyMax);
								break;
							}
						}
						if (fieldName.EndsWith("YAxis"))
						{
							int value32YAxis = int.Parse(value.ToString());
							// The value is an index into YAxisList, so with two Y axes only 0 and
							// 1 pass; entering 2 reports the range 0 to 1.
							if (value32YAxis < 0 || value32YAxis > _stylePresenter.TimeSeriesChartStyle.YAxisList.Count - 1)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, 0, _stylePresenter.TimeSeriesChartStyle.YAxisList.Count - 1);
								break;
							}
						}
					}
					if (fieldName.StartsWith("TimeSeriesLabelArray"))
					{
						if (fieldName.EndsWith("ConnectorAngle") || fieldName.EndsWith("LabelAngle"))
						{
							int value32YAxis = int.Parse(value.ToString());
							// Angles are allowed from -360 to 360 inclusive; for example 400 is
							// rejected and the message shows 400, -360 and 360.
							if (value32YAxis < -360 || value32YAxis > 360)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, -360, 360);
								break;
							}
						}
						if (fieldName.EndsWith("PositionYAxis"))
						{
							int value32YAxis = int.Parse(value.ToString());
							if (value32YAxis < 0 || value32YAxis > _stylePresenter.TimeSeriesChartStyle.YAxisList.Count - 1)
							{
								e.Valid = false;
								e.ErrorText = string.Format(Properties.Resources.ValidationValueOutsideRange, value32YAxis, 0, _stylePresenter.TimeSeriesChartStyle.YAxisList.Count - 1);
								break;
							}
						}
					}
					break;
				#endregion YAxis
			}
        }

        /// <summary>
        /// Cell value changed handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void PropertyGridControl1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Without a table of contents there is nothing to update, so edits are then left in
			// the style object alone.
			if (_stylePresenter == null ||
				_stylePresenter.TimeSeriesChartStyle == null ||
				_stylePresenter.TimeSeriesChartStyle.TableOfContent == null) return;
			string fieldName = propertyGridControl1.FocusedRow.Properties.FieldName;
			if (fieldName.StartsWith("TimeSeriesStyleArray"))
			{
				// The focused row is a sub-field, so its parent row holds the whole
				// TimeSeriesStyle that was just edited.
				TimeSeriesStyle style = propertyGridControl1.FocusedRow.ParentRow.Properties.Value as TimeSeriesStyle;
                var chart = _stylePresenter.ParentChart as ChartTimeSeries;
				if (style != null)
				{
                    // Table-of-contents entries are matched to the style by Name; for each match
                    // the presenter's current style is set before the entry copies it and the
                    // chart is told to update that style.
                    var matchingStyleAppearances = _stylePresenter.TimeSeriesChartStyle.TableOfContent.StyleAppeareanceList.Where(s => s.Name == style.Name);
                    foreach (var seriesAppearance in matchingStyleAppearances)
                    {
                        _stylePresenter.TimeSeriesStyleCurrent = style;
                        seriesAppearance.Assign(style);
                        if (chart != null)
                            chart.UpdateTsStyle(style);
                    }
                    // Runs once after the loop, even when no entry matched the name.
                    _stylePresenter.TimeSeriesChartStyle.TableOfContent.UpdateContent();
				}
			}
		}

        /// <summary>
        /// Style change handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void TimeSeriesChartStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Refreshes only while the chart style is selected in the grid; the tab switch below
			// happens only for PropertyCategory changes.
			if (!xtraTabControl1.TabPages.Any() || !(propertyGridControl1.SelectedObject is TimeSeriesChartStyle))
			{
				return;
			}
			propertyGridControl1.Refresh();
			switch (e.PropertyName)
			{
				case "PropertyCategory":
					// Both Y-axis categories share one tab; a category not listed here leaves the
					// current tab selected.
					switch (_stylePresenter.ChartStyle.PropertyCategory)
					{
						case PropertyCategory.Title:
							xtraTabControl1.SelectedTabPage = tabPageTitles;
							break;
						case PropertyCategory.Items:
							xtraTabControl1.SelectedTabPage = tabPageItems;
							break;
						case PropertyCategory.XAxis:
							xtraTabControl1.SelectedTabPage = tabPageXAxis;
							break;
						case PropertyCategory.YAxis1:
						case PropertyCategory.YAxis2:
							xtraTabControl1.SelectedTabPage = tabPageYAxis;
							break;
						case PropertyCategory.Grid:
							xtraTabControl1.SelectedTabPage = tabPageGrid;
							break;
						case PropertyCategory.Label:
							xtraTabControl1.SelectedTabPage = tabPageLabel;
							break;
						case PropertyCategory.Legend:
							xtraTabControl1.SelectedTabPage = tabPageLegend;
							break;
					}
					break;
			}
		}

		void TimeSeriesStyleCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// OldItems is set only when items leave or are replaced, so plain additions do not
			// rebuild the grid rows here.
			if (e.OldItems != null)
			{
				propertyGridControl1.UpdateRows();
			}
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				// Only Add actions subscribe new items; styles that arrive by a Replace are not
				// subscribed here.
				foreach (object o in e.NewItems)
				{
					TimeSeriesStyle timeSeriesStyle = o as TimeSeriesStyle;
					if (timeSeriesStyle != null)
					{
						timeSeriesStyle.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
					}
				}
			}
		}

		void TimeSeriesLabelCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Unlike the series-style handler, label changes always rebuild the grid rows.
			propertyGridControl1.UpdateRows();
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object o in e.NewItems)
				{
					TimeSeriesLabel timeSeriesLabel = o as TimeSeriesLabel;
					if (timeSeriesLabel != null)
					{
						timeSeriesLabel.PropertyChanged += TimeSeriesChartStyle_Property_PropertyChanged;
					}
				}
			}
		}

        /// <summary>
        /// Set style back to default settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void SimpleButtonDefault_Click(object sender, EventArgs e)
		{
			// The default button is No, so pressing Enter cancels the reset.
			if (XtraMessageBox.Show(Resources.ResetToDefaultsQuestion, Resources.DialogTitle, MessageBoxButtons.YesNo,
										MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return;
			}
            // A fresh style supplies default settings; each current series is rebuilt with only
            // its name, file name, TsItem and MUID kept, so every other series setting returns to
            // its default.
            var styleDefault = new TimeSeriesChartStyle();
            foreach (TimeSeriesStyle timeSeriesStyle in _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
            {
                var timeSeriesStyle2 = new TimeSeriesStyle();
                timeSeriesStyle2.Name = timeSeriesStyle.Name;
                timeSeriesStyle2.FileName = timeSeriesStyle.FileName;
                timeSeriesStyle2.TsItem = timeSeriesStyle.TsItem;
                timeSeriesStyle2.MUID = timeSeriesStyle.MUID;
                // The title is reset to the series name, so any custom title is dropped.
                timeSeriesStyle2.TitleText = timeSeriesStyle.Name;
                styleDefault.TimeSeriesStyleCollection.Add(timeSeriesStyle2);
            }
			// Axis intervals are fitted to the current data before assignment, so a reset shows
			// all data instead of the default intervals.
			FitStyle(styleDefault);
			_stylePresenter.TimeSeriesChartStyle.Assign(styleDefault);
			// After Assign the collection holds the reset styles, and each one is written into the
			// table of contents and made the presenter's current style in turn.
			foreach (TimeSeriesStyle timeSeriesStyle in _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
			{
				UpdateTableOfContent(timeSeriesStyle);
				_stylePresenter.TimeSeriesStyleCurrent = timeSeriesStyle;
                timeSeriesStyle.Assign(timeSeriesStyle);
            }
		}

        /// <summary>
        /// Updates the TableOfContent
        /// </summary>
        /// <param name="newStyle">New style</param>
        private void UpdateTableOfContent(SeriesStyle newStyle)
        {
            // Copies a series style's appearance into each table-of-contents entry with the same
            // name; with no table of contents nothing happens.
            if (_stylePresenter.TimeSeriesChartStyle.TableOfContent != null)
            {
                var matchingStyleAppearances = _stylePresenter.TimeSeriesChartStyle.TableOfContent.StyleAppeareanceList.Where(s => s.Name == newStyle.Name);
                // ToList takes a snapshot of the matches before their properties are changed.
                foreach (var style in matchingStyleAppearances.ToList())
                {
                    style.DrawingIndex = newStyle.DrawingIndex;
                    style.Visible = newStyle.LineVisible;
                    style.Title = newStyle.TitleText;
                    style.LineColor = newStyle.LineColor;
                    style.Width = newStyle.LineWidth;
                    style.DashStyle = newStyle.LineStyle;
                    style.ShowMarker = newStyle.PointerVisible;
                    style.MarkerSize = newStyle.PointerSize;
                    style.MarkerColor = newStyle.PointerColor;
                    style.MarkerStyle = newStyle.PointerStyle.AsPointStyle();
                    // Called once per matched entry, so two entries sharing a name trigger two
                    // updates.
                    _stylePresenter.TimeSeriesChartStyle.TableOfContent.UpdateContent();
                }
            }

        }

		private void SimpleButtonWriteFile_Click(object sender, EventArgs e)
		{
			// FilterIndex is 1-based, so the .pfs filter is preselected; cancelling the dialog
			// writes nothing.
			using (SaveFileDialog saveFileDialog = new SaveFileDialog
													{
														Filter = Resources.FileFilterPfs + "|" + Resources.FileFilterAllFiles,
														FilterIndex = 1
													})
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				TimeSeriesChartStyle style = _stylePresenter.TimeSeriesChartStyle;
				// The live style is written as it is, including the current axis intervals.
				PropertyIoHelper.Write(style, saveFileDialog.FileName);
			}
		}

		private void SimpleButtonReadFile_Click(object sender, EventArgs e)
		{
			string fileName;
			using (OpenFileDialog openFileDialog = new OpenFileDialog
												{
													Filter = Resources.FileFilterPfs + "|" + Resources.FileFilterAllFiles,
													FilterIndex = 1
												})
			{
				// The dialog is disposed at the end of this block; only the chosen path is kept
				// for reading.
				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				fileName = openFileDialog.FileName;
			}

			// A loaded style has its intervals refitted to the current data before it is assigned,
			// so axis ranges from the file are replaced whenever the parent is a ChartTimeSeries.
			// Only a .pfs file gives a style; another file changes nothing.
			TimeSeriesChartStyle style = TimeSeriesChartStyle.Read(fileName);
			// A null result means no style was read, and the current style is left untouched.
			if (style == null) return;
			FitStyle(style);
			_stylePresenter.TimeSeriesChartStyle.Assign(style);
			foreach (TimeSeriesStyle timeSeriesStyle in _stylePresenter.TimeSeriesChartStyle.TimeSeriesStyleCollection)
			{
				UpdateTableOfContent(timeSeriesStyle);
				_stylePresenter.TimeSeriesStyleCurrent = timeSeriesStyle;
                timeSeriesStyle.Assign(timeSeriesStyle);
			}

			// Each loaded label becomes the presenter's current label in turn, as series styles do
			// above.
			foreach (TimeSeriesLabel timeSeriesLabel in _stylePresenter.TimeSeriesChartStyle.TimeSeriesLabelCollection)
			{
				_stylePresenter.TimeSeriesLabelCurrent = timeSeriesLabel;
				timeSeriesLabel.Assign(timeSeriesLabel);
			}
		}

        /// <summary>
        /// Obtain chart ranges from current data and fit settings from this data
        /// </summary>
        /// <param name="timeSeriesChartStyle"></param>
		private void FitStyle(TimeSeriesChartStyle timeSeriesChartStyle)
		{
            // Only a ChartTimeSeries parent can report data ranges; for any other parent the style
            // keeps the intervals it already has.
            var chart = this.StylePresenter.ParentChart as ChartTimeSeries;
            if (chart != null)
			{
				ZoomSnapshot zoomSnapshot = chart.GetDataMinMaxSnapshot();
				// The snapshot holds X values as OLE Automation dates, whose fractional part is
				// the time of day, so 0.5 past a whole day means noon.
				timeSeriesChartStyle.TimeSeriesXAxis.IntervalFrom = DateTime.FromOADate(zoomSnapshot.AxesMinMax[6]);
				timeSeriesChartStyle.TimeSeriesXAxis.IntervalTo = DateTime.FromOADate(zoomSnapshot.AxesMinMax[7]);
				// Entries 0 and 1 give the first Y axis its range and 4 and 5 the second, so
				// YAxisList must hold at least two axes here or indexing throws.
				timeSeriesChartStyle.YAxisList[0].IntervalFrom = zoomSnapshot.AxesMinMax[0];
				timeSeriesChartStyle.YAxisList[0].IntervalTo = zoomSnapshot.AxesMinMax[1];
				timeSeriesChartStyle.YAxisList[1].IntervalFrom = zoomSnapshot.AxesMinMax[4];
				timeSeriesChartStyle.YAxisList[1].IntervalTo = zoomSnapshot.AxesMinMax[5];
			}
		}
	}
}
