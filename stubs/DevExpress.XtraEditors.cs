// Stand-in for the WinForms controls of the DevExpress.* namespaces (editors), written from this
// project's callers. Each editor is built on its WinForms counterpart; value-changed events fire
// whenever the value really changes, from code or from the user (the radio group's index change
// only from the user's click).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    /// <summary>A boolean option.</summary>
    public enum DefaultBoolean { True, False }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>Kind of input mask.</summary>
    public enum MaskType { None, Numeric, DateTime, RegEx }

    /// <summary>Mask settings; used only to format the shown value (no mask engine).</summary>
    public class MaskProperties
    {
        private MaskType _maskType;
        private string _editMask = "";
        private CultureInfo _culture;
        internal Action Changed;

        /// <summary>Kind of mask.</summary>
        public MaskType MaskType { get { return _maskType; } set { _maskType = value; Changed?.Invoke(); } }
        /// <summary>Format pattern, e.g. "n0" or a date pattern.</summary>
        public string EditMask { get { return _editMask; } set { _editMask = value ?? ""; Changed?.Invoke(); } }
        /// <summary>Culture used to format.</summary>
        public CultureInfo Culture { get { return _culture ?? CultureInfo.CurrentCulture; } set { _culture = value; Changed?.Invoke(); } }
        /// <summary>Whether the mask formats the shown value.</summary>
        public bool UseMaskAsDisplayFormat { get; set; }
        /// <summary>Stored only.</summary>
        public bool ShowPlaceHolders { get; set; }

        /// <summary>Formats a value by the mask when the mask is a plain .NET format.</summary>
        internal string Format(object value)
        {
            var f = value as IFormattable;
            if (f == null || _editMask.Length == 0 || (_maskType != MaskType.Numeric && _maskType != MaskType.DateTime))
                return null;
            if (_maskType == MaskType.Numeric && !(value is DateTime) || _maskType == MaskType.DateTime && value is DateTime)
                try { return f.ToString(_editMask, Culture); } catch (FormatException) { }
            return null;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Border styles of panels and groups.</summary>
    public enum BorderStyles { Default, NoBorder }
    /// <summary>Predefined kinds of editor buttons.</summary>
    public enum ButtonPredefines { Combo }
    /// <summary>Whether text can be typed into an editor.</summary>
    public enum TextEditStyles { DisableTextEditor }

    /// <summary>A button of a button editor.</summary>
    public class EditorButton
    {
        /// <summary>Creates a button.</summary>
        public EditorButton() { }
        /// <summary>Creates a button of the given kind (all kinds look alike here).</summary>
        public EditorButton(ButtonPredefines kind) { }
    }

    /// <summary>The buttons of a button editor.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        /// <summary>Adds buttons.</summary>
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    /// <summary>An item of a radio group.</summary>
    public class RadioGroupItem
    {
        private string _description;
        internal Action Changed;
        /// <summary>Creates an item with its value and shown text.</summary>
        public RadioGroupItem(object value, string description) { Value = value; _description = description; }
        /// <summary>Value of the item.</summary>
        public object Value { get; set; }
        /// <summary>Shown text.</summary>
        public string Description { get { return _description; } set { _description = value; Changed?.Invoke(); } }
    }

    /// <summary>Items of a radio group.</summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;
        /// <summary>Adds items.</summary>
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); item.Changed = Changed; Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>Items of a combo box.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal Action Changed;
        /// <summary>Adds each element of a list.</summary>
        public void AddRange(System.Collections.IEnumerable items) { foreach (var i in items) Items.Add(i); Changed?.Invoke(); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>Arguments of a pressed editor button.</summary>
    public class ButtonPressedEventArgs : EventArgs { }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Arguments of a value about to change; Cancel keeps the old value.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ChangingEventArgs(object newValue) { NewValue = newValue; }
        /// <summary>Proposed value.</summary>
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>Arguments to replace the shown text of a value.</summary>
    public class CustomDisplayTextEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        /// <summary>The value shown.</summary>
        public object Value { get; private set; }
        /// <summary>The text to show.</summary>
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>Arguments to validate an edited value; Valid = false rejects it with ErrorText.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        /// <summary>The edited value.</summary>
        public object Value { get; set; }
        /// <summary>Whether the value is accepted.</summary>
        public bool Valid { get; set; }
        /// <summary>Message shown when rejected.</summary>
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; its events are raised with the editor as sender.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        private bool _readOnly;
        internal Action Changed;
        /// <summary>Raised when the editor's value changes.</summary>
        public event EventHandler EditValueChanged;
        /// <summary>Lets the handler replace the shown text.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;
        /// <summary>Whether the value can be edited.</summary>
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; Changed?.Invoke(); } }
        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }

        internal void RaiseEditValueChanged(object editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }

        /// <summary>Text shown for a value: the mask format where plain, else the converter's text, then CustomDisplayText.</summary>
        internal virtual string GetDisplayText(object value)
        {
            string text = FormatValue(value);
            if (CustomDisplayText == null) return text;
            var e = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText(this, e);
            return e.DisplayText;
        }

        internal virtual string FormatValue(object value)
        {
            if (value == null) return "";
            return TypeDescriptor.GetConverter(value).ConvertToString(value) ?? "";
        }
    }

    /// <summary>Settings of a text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>Creates the settings.</summary>
        public RepositoryItemTextEdit() { Mask = new MaskProperties { Changed = () => Changed?.Invoke() }; }
        /// <summary>Mask settings.</summary>
        public MaskProperties Mask { get; private set; }
        internal override string FormatValue(object value) { return Mask.Format(value) ?? base.FormatValue(value); }
    }

    /// <summary>Settings of a multi-line text editor.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    /// <summary>Settings of an editor with buttons.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        /// <summary>Creates the settings.</summary>
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }
        /// <summary>The buttons.</summary>
        public EditorButtonCollection Buttons { get; private set; }
        /// <summary>Raised when a button is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;
        /// <summary>Raised when the editor is clicked.</summary>
        public event EventHandler Click;
        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e) { ButtonClick?.Invoke(editor, e); }
        internal void RaiseClick(object editor) { Click?.Invoke(editor, EventArgs.Empty); }
    }

    /// <summary>Settings of a check editor.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";
        /// <summary>Shown text.</summary>
        public string Caption { get { return _caption; } set { _caption = value; Changed?.Invoke(); } }
        /// <summary>Raised when the check state changes.</summary>
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object editor) { CheckedChanged?.Invoke(editor, EventArgs.Empty); }
    }

    /// <summary>Settings of a spin editor.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>Lowest value; with MaxValue also 0 there is no limit.</summary>
        public decimal MinValue { get; set; }
        /// <summary>Highest value; with MinValue also 0 there is no limit.</summary>
        public decimal MaxValue { get; set; }
        internal decimal Clamp(decimal v) { return MinValue == 0 && MaxValue == 0 ? v : Math.Max(MinValue, Math.Min(MaxValue, v)); }
    }

    /// <summary>Settings of a combo box.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private bool _sorted;
        /// <summary>Creates the settings.</summary>
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection { Changed = () => Changed?.Invoke() }; }
        /// <summary>Items to pick from.</summary>
        public ComboBoxItemCollection Items { get; private set; }
        /// <summary>Whether items are listed in text order.</summary>
        public bool Sorted { get { return _sorted; } set { _sorted = value; Changed?.Invoke(); } }
        /// <summary>Whether text can be typed.</summary>
        public TextEditStyles TextEditStyle { get; set; }
    }

    /// <summary>Settings of a font editor.</summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        /// <summary>Raised when a drop-down list would open (this stand-in has none).</summary>
        public event EventHandler Popup;
    }

    /// <summary>Settings of a colour editor.</summary>
    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        /// <summary>Stored only.</summary>
        public bool ShowSystemColors { get; set; }
    }

    /// <summary>Settings of a time editor.</summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    /// <summary>Settings of a date editor.</summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>Creates the settings.</summary>
        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); }
        /// <summary>Stored only.</summary>
        public DefaultBoolean CalendarTimeEditing { get; set; }
        /// <summary>Stored only.</summary>
        public DefaultBoolean VistaEditTime { get; set; }
        /// <summary>Time part settings.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        /// <summary>The date pattern: the mask's, else short date and long time.</summary>
        internal string Pattern
        {
            get
            {
                var f = CultureInfo.CurrentCulture.DateTimeFormat;
                return Mask.EditMask.Length > 0 ? Mask.EditMask : f.ShortDatePattern + " " + f.LongTimePattern;
            }
        }
        internal override string FormatValue(object value) { return value is DateTime ? ((DateTime)value).ToString(Pattern) : base.FormatValue(value); }
    }

    /// <summary>Settings of a radio group.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        /// <summary>Creates the settings.</summary>
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection { Changed = () => Changed?.Invoke() }; }
        /// <summary>The choices.</summary>
        public RadioGroupItemCollection Items { get; private set; }
        /// <summary>Stored only.</summary>
        public BorderStyles BorderStyle { get; set; }
        /// <summary>Raised when the selected index changes.</summary>
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Where a button image sits.</summary>
    public enum ImageLocation { MiddleCenter }

    /// <summary>Base of the editors: a panel holding the WinForms control that shows the value.</summary>
    public class BaseEdit : Panel
    {
        private object _value;
        /// <summary>True while the value is pushed to the inner control from code.</summary>
        protected bool Updating;
        internal readonly RepositoryItem Item;

        internal BaseEdit(RepositoryItem item, object initial = null)
        {
            Item = item;
            _value = initial;
            item.Changed = OnPropertiesChanged;
            Size = new Size(100, 20);
        }

        /// <summary>Raised when the value really changes.</summary>
        public event EventHandler EditValueChanged;
        /// <summary>Raised before the value changes; Cancel keeps the old value.</summary>
        public event ChangingEventHandler EditValueChanging;
        /// <summary>Stored only.</summary>
        public object MenuManager { get; set; }

        /// <summary>The edited value.</summary>
        public virtual object EditValue { get { return _value; } set { SetValue(value, false); } }

        /// <summary>The shown text; setting it sets the value.</summary>
        public override string Text { get { return Item.GetDisplayText(_value); } set { EditValue = value; } }

        /// <summary>Sets the value, raising EditValueChanging and EditValueChanged when it really changes.</summary>
        internal bool SetValue(object value, bool fromUser)
        {
            if (Equals(value, _value)) return false;
            var c = new ChangingEventArgs(value);
            EditValueChanging?.Invoke(this, c);
            if (c.Cancel) { ShowValue(); return false; }
            _value = value;
            if (!fromUser) ShowValue();
            OnEditValueChanged();
            return true;
        }

        /// <summary>Raises the value-changed events.</summary>
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Item.RaiseEditValueChanged(this);
        }

        /// <summary>Pushes the value to the inner control.</summary>
        protected void ShowValue()
        {
            Updating = true;
            try { ShowValueCore(); } finally { Updating = false; }
        }

        /// <summary>Writes the value into the inner control.</summary>
        protected virtual void ShowValueCore() { }

        /// <summary>Called when the settings change.</summary>
        protected virtual void OnPropertiesChanged() { ShowValue(); }
    }

    /// <summary>A text editor on a TextBox.</summary>
    public class TextEdit : BaseEdit
    {
        /// <summary>The inner text box.</summary>
        protected readonly TextBox Box = new TextBox { Dock = DockStyle.Fill };

        /// <summary>Creates the editor.</summary>
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit item, object initial = null) : base(item, initial)
        {
            Controls.Add(Box);
            Box.TextChanged += (s, e) => { if (!Updating) SetValue(Box.Text, true); };
            Box.Leave += (s, e) => ShowValue();
            Box.Click += (s, e) => OnBoxClick();
            ShowValue();
        }

        /// <summary>Settings.</summary>
        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)Item; } }

        internal virtual void OnBoxClick() { }

        protected override void ShowValueCore()
        {
            string text = Text;
            if (Box.Text != text)
            {
                // Typed text that was refused goes back to the shown value, caret at the end.
                Box.Text = text;
                Box.SelectionStart = text.Length;
            }
            Box.ReadOnly = Item.ReadOnly;
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        /// <summary>Creates the editor.</summary>
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Box.Multiline = true; Box.ScrollBars = ScrollBars.Vertical; }
        /// <summary>Settings.</summary>
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)Item; } }
    }

    /// <summary>A text editor with a button on its right.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly Button _button = new Button { Dock = DockStyle.Right, Width = 22, Text = "..." };

        /// <summary>Creates the editor.</summary>
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit item, object initial = null) : base(item, initial)
        {
            Controls.Add(_button);
            _button.Click += (s, e) =>
            {
                var args = new ButtonPressedEventArgs();
                ButtonClick?.Invoke(this, args);
                Properties.RaiseButtonClick(this, args);
                OnButtonClick();
                Properties.RaiseClick(this);
            };
        }

        /// <summary>Settings.</summary>
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)Item; } }
        /// <summary>Raised when the button is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal virtual void OnButtonClick() { }
        internal override void OnBoxClick() { Properties.RaiseClick(this); }
    }

    /// <summary>A font editor; fonts are chosen through its button.</summary>
    public class FontEdit : ButtonEdit
    {
        /// <summary>Closes the drop-down list (this stand-in has none).</summary>
        public void CancelPopup() { }
    }

    /// <summary>A check box editor.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _box = new CheckBox { Dock = DockStyle.Fill };

        /// <summary>Creates the editor.</summary>
        public CheckEdit() : base(new RepositoryItemCheckEdit(), false)
        {
            Controls.Add(_box);
            _box.CheckedChanged += (s, e) => { if (!Updating) SetValue(_box.Checked, true); };
        }

        /// <summary>Settings.</summary>
        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)Item; } }
        /// <summary>Raised when the check state changes.</summary>
        public event EventHandler CheckedChanged;

        /// <summary>Check state.</summary>
        public bool Checked { get { return true.Equals(EditValue); } set { EditValue = value; } }

        protected override void OnEditValueChanged()
        {
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
            base.OnEditValueChanged();
        }

        protected override void ShowValueCore()
        {
            _box.Checked = Checked;
            _box.Text = Properties.Caption;
            _box.AutoCheck = !Item.ReadOnly;
        }
    }

    /// <summary>A number editor on a NumericUpDown; the value is clamped to MinValue/MaxValue.</summary>
    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown _box = new NumericUpDown { Dock = DockStyle.Fill, Minimum = -1e12m, Maximum = 1e12m };

        /// <summary>Creates the editor.</summary>
        public SpinEdit() : base(new RepositoryItemSpinEdit(), 0m)
        {
            Controls.Add(_box);
            _box.ValueChanged += (s, e) => { if (!Updating) EditValue = _box.Value; };
        }

        /// <summary>Settings.</summary>
        public RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)Item; } }
        /// <summary>Raised when the value changes.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The value as a clamped decimal.</summary>
        public override object EditValue
        {
            get { return base.EditValue; }
            set { SetValue(Properties.Clamp(Convert.ToDecimal(value ?? 0m)), false); }
        }

        /// <summary>The value.</summary>
        public decimal Value { get { return (decimal)EditValue; } set { EditValue = value; } }

        protected override void OnEditValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        protected override void ShowValueCore()
        {
            // Decimals follow an "nN" mask ("n" alone means two); otherwise those of the value.
            string mask = Properties.Mask.EditMask;
            int places;
            if (mask.StartsWith("n", StringComparison.OrdinalIgnoreCase))
                places = mask.Length == 1 ? 2 : int.TryParse(mask.Substring(1), out places) ? places : 0;
            else
                places = Math.Min(6, (decimal.GetBits(Value)[3] >> 16) & 0xFF);
            _box.DecimalPlaces = places;
            _box.Value = Value;
            _box.ReadOnly = Item.ReadOnly;
        }
    }

    /// <summary>A combo box editor; the user picks one of Properties.Items.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        private readonly ComboBox _box = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>Creates the editor.</summary>
        public ComboBoxEdit() : base(new RepositoryItemComboBox())
        {
            Controls.Add(_box);
            _box.SelectedIndexChanged += (s, e) => { if (!Updating && _box.SelectedIndex >= 0) SetValue(_box.SelectedItem, true); };
        }

        /// <summary>Settings.</summary>
        public RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)Item; } }
        /// <summary>Raised when the selected value changes.</summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>Index in Properties.Items of the value, or -1.</summary>
        public int SelectedIndex
        {
            get { return IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        /// <summary>The selected item.</summary>
        public object SelectedItem
        {
            get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
            set { EditValue = value; }
        }

        private int IndexOf(object value)
        {
            if (value == null) return -1;
            int i = Properties.Items.IndexOf(value);
            if (i < 0) i = Properties.Items.ToList().FindIndex(o => o != null && o.ToString() == value.ToString());
            return i;
        }

        protected override void OnEditValueChanged()
        {
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        protected override void OnPropertiesChanged()
        {
            Updating = true;
            _box.Items.Clear();
            _box.Sorted = false;
            var items = Properties.Sorted ? Properties.Items.OrderBy(o => o.ToString()).ToList() : Properties.Items.ToList();
            _box.Items.AddRange(items.ToArray());
            Updating = false;
            ShowValue();
        }

        protected override void ShowValueCore()
        {
            int i = SelectedIndex;
            _box.SelectedItem = i < 0 ? null : Properties.Items[i];
            _box.Enabled = !Item.ReadOnly;
        }
    }

    /// <summary>A colour editor: a swatch with the colour's name and a button opening a colour dialog.</summary>
    public class ColorEdit : ButtonEdit
    {
        /// <summary>Creates the editor.</summary>
        public ColorEdit() : base(new RepositoryItemColorEdit(), Color.Empty) { }

        /// <summary>Settings.</summary>
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)Item; } }

        /// <summary>The colour.</summary>
        public Color Color { get { return EditValue is Color ? (Color)EditValue : Color.Empty; } set { EditValue = value; } }

        internal override void OnButtonClick()
        {
            if (Item.ReadOnly) return;
            using (var d = new ColorDialog { Color = Color, FullOpen = true })
                if (d.ShowDialog(this) == DialogResult.OK) Color = d.Color;
        }

        protected override void ShowValueCore()
        {
            base.ShowValueCore();
            Box.ReadOnly = true;
            Box.BackColor = Color.IsEmpty ? SystemColors.Window : Color.FromArgb(255, Color);
            Box.ForeColor = Color.IsEmpty || Color.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }
    }

    /// <summary>A date and time editor on a DateTimePicker.</summary>
    public class DateEdit : BaseEdit
    {
        private readonly DateTimePicker _box = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom };

        /// <summary>Creates the editor.</summary>
        public DateEdit() : base(new RepositoryItemDateEdit())
        {
            Controls.Add(_box);
            _box.ValueChanged += (s, e) => { if (!Updating) SetValue(_box.Value, true); };
            ShowValue();
        }

        /// <summary>Settings.</summary>
        public RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)Item; } }

        /// <summary>The date; DateTime.MinValue when the value is empty.</summary>
        public DateTime DateTime { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }

        protected override void ShowValueCore()
        {
            _box.CustomFormat = Properties.Pattern;
            var d = DateTime;
            _box.Value = d < _box.MinDate ? _box.MinDate : d > _box.MaxDate ? _box.MaxDate : d;
            _box.Enabled = !Item.ReadOnly;
        }
    }

    /// <summary>A group of radio buttons, one per Properties.Items entry.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> _buttons = new List<RadioButton>();
        private int _index = -1;

        /// <summary>Creates the editor.</summary>
        public RadioGroup() : base(new RepositoryItemRadioGroup()) { }

        /// <summary>Settings.</summary>
        public RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)Item; } }

        /// <summary>The value; the first item with an equal value gets selected.</summary>
        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                int i = Properties.Items.ToList().FindIndex(x => Equals(x.Value, value));
                if (i >= 0) Select(i);
                else { base.EditValue = value; Select(-1); }
            }
        }

        /// <summary>Index of the chosen item, or -1; items may share a value.</summary>
        public int SelectedIndex { get { return _index; } set { Select(value, false); } }

        // A user's click raises SelectedIndexChanged when the index really changes; a set from
        // code only shows the value.
        private void Select(int i, bool raise = false)
        {
            if (i >= Properties.Items.Count) i = -1;
            if (i == _index) return;
            _index = i;
            if (i >= 0) SetValue(Properties.Items[i].Value, false);
            ShowValue();
            if (raise) Properties.RaiseSelectedIndexChanged(this);
        }

        protected override void OnPropertiesChanged()
        {
            foreach (var b in _buttons) { Controls.Remove(b); b.Dispose(); }
            _buttons.Clear();
            foreach (var item in Properties.Items)
            {
                var b = new RadioButton { Text = item.Description, Tag = item, AutoCheck = false };
                b.Click += (s, e) => { if (!Item.ReadOnly) Select(_buttons.IndexOf((RadioButton)s), true); };
                _buttons.Add(b);
                Controls.Add(b);
            }
            OnLayout(new LayoutEventArgs(this, null));
            ShowValue();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int n = _buttons.Count;
            if (n == 0) return;
            // Stacked when there is height for each row, else side by side.
            bool vertical = ClientSize.Height >= n * 18;
            for (int i = 0; i < n; i++)
                _buttons[i].Bounds = vertical
                    ? new Rectangle(2, i * ClientSize.Height / n, ClientSize.Width - 4, ClientSize.Height / n)
                    : new Rectangle(2 + i * ClientSize.Width / n, 0, ClientSize.Width / n - 4, ClientSize.Height);
        }

        protected override void ShowValueCore()
        {
            for (int i = 0; i < _buttons.Count; i++) _buttons[i].Checked = i == _index;
        }
    }

    /// <summary>A text label; sizes itself to its text.</summary>
    public class LabelControl : Label
    {
        /// <summary>Creates the label.</summary>
        public LabelControl() { AutoSize = true; }
    }

    /// <summary>A push button with an optional image.</summary>
    public class SimpleButton : Button
    {
        /// <summary>Stored only.</summary>
        public ImageLocation ImageLocation { get; set; }
    }

    /// <summary>Look-and-feel switches, stored only.</summary>
    public class LookAndFeelSettings
    {
        /// <summary>Stored only.</summary>
        public bool UseDefaultLookAndFeel { get; set; }
        /// <summary>Stored only.</summary>
        public bool UseWindowsXPTheme { get; set; }
    }

    /// <summary>Appearance of a caption.</summary>
    public class AppearanceObject
    {
        private Color _foreColor;
        internal Action Changed;
        /// <summary>Text colour; empty means the default.</summary>
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Changed?.Invoke(); } }
    }

    /// <summary>A panel with an optional border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;
        /// <summary>Creates the panel.</summary>
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; LookAndFeel = new LookAndFeelSettings(); }
        /// <summary>Border; NoBorder draws none.</summary>
        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        /// <summary>Stored only.</summary>
        public LookAndFeelSettings LookAndFeel { get; private set; }
        /// <summary>No-op.</summary>
        public void BeginInit() { }
        /// <summary>No-op.</summary>
        public void EndInit() { }
    }

    /// <summary>A panel with a caption bar drawn at its top.</summary>
    public class GroupControl : PanelControl
    {
        /// <summary>Creates the group.</summary>
        public GroupControl()
        {
            base.BorderStyle = BorderStyles.NoBorder;
            AppearanceCaption = new AppearanceObject { Changed = Invalidate };
            Padding = new Padding(2, 21, 2, 2);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }
        /// <summary>Caption appearance.</summary>
        public AppearanceObject AppearanceCaption { get; private set; }

        /// <summary>Caption text.</summary>
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, Width - 1, 19);
            using (var b = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(b, r);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            var fore = AppearanceCaption.ForeColor.IsEmpty ? (Enabled ? SystemColors.ControlText : SystemColors.GrayText) : AppearanceCaption.ForeColor;
            using (var f = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, Text, f, new Rectangle(4, 0, Width - 8, 20), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>Message boxes.</summary>
    public static class XtraMessageBox
    {
        /// <summary>Shows a message box.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}
