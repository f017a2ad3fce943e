// Stands in for DevExpress.XtraEditors (XtraForm, XtraUserControl, XtraMessageBox, LabelControl, SimpleButton, TextEdit,
// ButtonEdit, CheckEdit, CheckedComboBoxEdit, CheckedListBoxControl, GroupControl, ProgressBarControl), built on the
// WinForms control each one resembles, with the Properties/Appearance members the forms set applied to that control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always, FindClick }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    /// <summary>Turns an image into an icon (32-bit BMP inside an ICO), for form icons and error icons.</summary>
    internal static class IconMaker
    {
        public static Icon FromImage(Image image, int size)
        {
            using (var bmp = new Bitmap(size, size, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Transparent);
                    g.DrawImage(image, 0, 0, size, size);
                }
                int maskStride = (size + 31) / 32 * 4, xorSize = size * size * 4, andSize = maskStride * size;
                var ms = new MemoryStream();
                var w = new BinaryWriter(ms);
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
                w.Write((short)1); w.Write((short)32); w.Write(40 + xorSize + andSize); w.Write(22);
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(xorSize + andSize); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                for (int y = size - 1; y >= 0; y--)
                    for (int x = 0; x < size; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        w.Write(c.B); w.Write(c.G); w.Write(c.R); w.Write(c.A);
                    }
                w.Write(new byte[andSize]);
                ms.Position = 0;
                return new Icon(ms);
            }
        }
    }

    /// <summary>The form's icon: an Icon, or an Image turned into one. An SvgImage is kept but not drawn (no SVG renderer).</summary>
    public class FormIconOptions
    {
        private readonly Form form;
        private Icon icon;
        private Image image;
        internal FormIconOptions(Form form) { this.form = form; }

        public Icon Icon { get { return icon; } set { icon = value; if (value != null) form.Icon = value; } }
        public Image Image { get { return image; } set { image = value; if (value != null) form.Icon = IconMaker.FromImage(value, 16); } }
        public SvgImage SvgImage { get; set; }
        public bool ShowIcon { get { return form.ShowIcon; } set { form.ShowIcon = value; } }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public FormIconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; }
    }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>A control whose Properties (a repository item) tell it how to look and behave.</summary>
    internal interface IPropertiesOwner
    {
        void ApplyProperties();
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;
        private SuperToolTip superTip;
        private ToolTip tip;
        private ToolTipIconType toolTipIconType;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; ApplyTip(); } }
        public ToolTipIconType ToolTipIconType { get { return toolTipIconType; } set { toolTipIconType = value; ApplyTip(); } }

        private void ApplyTip()
        {
            if (superTip == null) return;
            SuperToolTip.Attach(this, ref tip, superTip.Title, superTip.ToPlainText());
            tip.ToolTipIcon = toolTipIconType == ToolTipIconType.Information ? ToolTipIcon.Info
                : toolTipIconType == ToolTipIconType.Warning || toolTipIconType == ToolTipIconType.Exclamation ? ToolTipIcon.Warning
                : toolTipIconType == ToolTipIconType.Error || toolTipIconType == ToolTipIconType.Hand ? ToolTipIcon.Error : ToolTipIcon.None;
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextAlign = Appearance.GetAlignment(ContentAlignment.TopLeft);
            if (Appearance.Options.UseTextOptions && Appearance.TextOptions.Trimming != Trimming.Default)
                AutoEllipsis = Appearance.TextOptions.Trimming != Trimming.None;
        }
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button button;
        private ImageLocation location;
        internal SimpleButtonImageOptions(Button button) { this.button = button; }

        public ImageLocation Location
        {
            get { return location; }
            set
            {
                location = value;
                button.ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft
                    : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight
                    : value == ImageLocation.TopCenter ? ContentAlignment.TopCenter : ContentAlignment.MiddleCenter;
            }
        }
    }

    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle;
        private SuperToolTip superTip;
        private ToolTip tip;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public AppearanceObject Appearance { get; }
        public SimpleButtonImageOptions ImageOptions { get; }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.Style3D || value == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat;
                FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; if (value != null) SuperToolTip.Attach(this, ref tip, value.Title, value.ToPlainText()); }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseBackColor) UseVisualStyleBackColor = false;
            if (Appearance.Options.UseImage) Image = Appearance.Image;
        }
    }

    /// <summary>A text box; EditValue is its text.</summary>
    public class TextEdit : TextBox, IPropertiesOwner
    {
        private readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Owner = this;
        }

        internal virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

        internal virtual void ApplyProperties()
        {
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            PasswordChar = properties.PasswordChar;
            properties.Appearance.ApplyTo(this);
            if (properties.Appearance.Options.UseTextOptions)
                TextAlign = properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
                    : properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }

    /// <summary>A text box with buttons at its right end (e.g. the "show password" eye); a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
        }

        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemButtonEdit(); }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (buttonPanel == null) return;
            buttonPanel.Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible) continue;
                int side = Math.Max(12, ClientSize.Height);
                var button = new Button
                {
                    Width = editorButton.Width > 0 ? editorButton.Width : side + 2,
                    Height = side,
                    Margin = Padding.Empty,
                    FlatStyle = FlatStyle.Flat,
                    Cursor = Cursors.Default,
                    TabStop = false,
                    Image = editorButton.ImageOptions?.Image,
                    Text = editorButton.ImageOptions?.Image != null ? string.Empty : editorButton.Kind == ButtonPredefines.Combo ? "\u25BC" : editorButton.Caption,
                    Font = new Font(FontFamily.GenericSansSerif, 6f),
                };
                button.FlatAppearance.BorderSize = 0;
                EditorButton pressed = editorButton;
                button.Click += (s, e) => OnButtonClick(new ButtonPressedEventArgs(pressed));
                buttonPanel.Controls.Add(button);
            }
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (buttonPanel == null) return;
            foreach (Control button in buttonPanel.Controls) button.Height = Math.Max(12, ClientSize.Height);
        }
    }

    /// <summary>
    /// A read-only text box with a drop-down list of check boxes. The items come from Properties.DataSource
    /// (DisplayMember shown, ValueMember kept); EditValue and GetCheckedItems() are the checked values joined by ", ".
    /// </summary>
    public class CheckedComboBoxEdit : ButtonEdit
    {
        private readonly List<string> checkedValues = new List<string>();

        public CheckedComboBoxEdit()
        {
            ReadOnly = true;
            BackColor = SystemColors.Window;
        }

        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemCheckedComboBoxEdit(); }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        public override object EditValue
        {
            get { return string.Join(", ", checkedValues); }
            set { SetEditValue(value); RefreshEditValue(); }
        }

        /// <summary>Checks the items whose values are listed in the comma-separated value.</summary>
        public void SetEditValue(object value)
        {
            checkedValues.Clear();
            string text = value == null ? string.Empty : Convert.ToString(value);
            foreach (string part in text.Split(','))
                if (part.Trim().Length > 0) checkedValues.Add(part.Trim());
        }

        /// <summary>Shows the display text of the checked items.</summary>
        public void RefreshEditValue()
        {
            var names = new List<string>();
            foreach (object item in Properties.Items)
                if (checkedValues.Contains(Properties.GetValueText(item))) names.Add(Properties.GetDisplayText(item));
            Text = string.Join(", ", names);
        }

        internal string CheckedValuesText { get { return string.Join(", ", checkedValues); } }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            ShowDropDown();
        }

        private void ShowDropDown()
        {
            if (!Enabled) return;
            var list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false };
            var items = Properties.Items.Cast<object>().ToList();
            foreach (object item in items)
                list.Items.Add(Properties.GetDisplayText(item), checkedValues.Contains(Properties.GetValueText(item)));
            list.Size = new Size(Math.Max(Width, 150), Math.Min(300, Math.Max(1, items.Count) * list.ItemHeight + 6));
            var host = new ToolStripControlHost(list) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = list.Size };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                var values = new List<string>();
                for (int i = 0; i < items.Count; i++)
                    if (list.GetItemChecked(i)) values.Add(Properties.GetValueText(items[i]));
                SetEditValue(string.Join(",", values));
                RefreshEditValue();
            };
            dropDown.Show(this, new Point(0, Height));
        }
    }

    public class CheckEdit : CheckBox, IPropertiesOwner
    {
        private string toolTip, toolTipTitle;
        private ToolTip tip;
        private ToolTipIconType toolTipIconType;

        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit { Owner = this };
        }

        public RepositoryItemCheckEdit Properties { get; }

        public bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; } }
        public string ToolTip { get { return toolTip; } set { toolTip = value; ApplyTip(); } }
        public string ToolTipTitle { get { return toolTipTitle; } set { toolTipTitle = value; ApplyTip(); } }
        public ToolTipAnchor ToolTipAnchor { get; set; }
        public ToolTipIconType ToolTipIconType { get { return toolTipIconType; } set { toolTipIconType = value; ApplyTip(); } }

        private void ApplyTip()
        {
            SuperToolTip.Attach(this, ref tip, toolTipTitle, toolTip ?? string.Empty);
            tip.ToolTipIcon = toolTipIconType == ToolTipIconType.Information ? ToolTipIcon.Info : ToolTipIcon.None;
        }

        void IPropertiesOwner.ApplyProperties()
        {
            if (Properties.Caption != null) Text = Properties.Caption;
            AutoCheck = !Properties.ReadOnly;
            Properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>A checked list box; FindItem finds an item by itself or by its value.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void CheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, false); }

        public int FindItem(object item)
        {
            for (int i = 0; i < Items.Count; i++)
                if (Equals(Items[i], item) || Equals(GetItemValue(Items[i]), item)) return i;
            return -1;
        }

        private object GetItemValue(object item)
        {
            if (string.IsNullOrEmpty(ValueMember)) return item;
            var property = TypeDescriptor.GetProperties(item).Find(ValueMember, true);
            return property == null ? item : property.GetValue(item);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group box drawn with a caption bar in the AppearanceCaption colours.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += (s, e) => Invalidate();
        }

        public AppearanceObject AppearanceCaption { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        private int CaptionHeight { get { return (AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font).Height + 6; } }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(2, CaptionHeight, Math.Max(0, Width - 4), Math.Max(0, Height - CaptionHeight - 2)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var caption = new Rectangle(0, 0, Width - 1, CaptionHeight);
            Color back = AppearanceCaption.Options.UseBackColor ? AppearanceCaption.BackColor : SystemColors.Control;
            Color back2 = AppearanceCaption.BackColor2.IsEmpty ? back : AppearanceCaption.BackColor2;
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, Width), caption.Height + 1), back, back2, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, caption);
            Color fore = AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : back.GetBrightness() < 0.5f ? Color.White : ForeColor;
            Font font = AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font;
            TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(4, 0, Width - 8, caption.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            using (var pen = new Pen(AppearanceCaption.Options.UseBorderColor ? AppearanceCaption.BorderColor : SystemColors.ControlDark))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A progress bar; EditValue is its position.</summary>
    public class ProgressBarControl : ProgressBar, IPropertiesOwner
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar { Owner = this };
        }

        public RepositoryItemProgressBar Properties { get; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value ?? 0))); }
        }

        void IPropertiesOwner.ApplyProperties()
        {
            Maximum = Properties.Maximum;
            Step = Properties.Step;
            if (!Properties.StartColor.IsEmpty) ForeColor = Properties.StartColor;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Plus, Minus, Delete, OK, Search, Clear }
    public enum ProgressViewStyle { Solid, Broken }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
    }

    /// <summary>A button of a ButtonEdit.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Visible = visible;
            ImageOptions = imageOptions;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; }
        public string Caption { get; }
        public int Width { get; }
        public bool Visible { get; }
        public EditorButtonImageOptions ImageOptions { get; }
        public object Tag { get; }
    }

    /// <summary>The buttons of a ButtonEdit; a change redraws the owner's buttons.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Items.Add(button);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings: an editor's Properties, or a grid column's in-place editor (ColumnEdit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private int initCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Apply();
        }

        internal IPropertiesOwner Owner { get; set; }

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Apply(); } }

        /// <summary>Has the owning control take over the settings (after EndInit when inside BeginInit/EndInit).</summary>
        internal void Apply()
        {
            if (initCount == 0) Owner?.ApplyProperties();
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; Apply(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;
        public int MaxLength { get { return maxLength; } set { maxLength = value; Apply(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; Apply(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.Changed += (s, e) => Apply();
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        /// <summary>The checked values, joined by ", ".</summary>
        public object GetCheckedItems()
        {
            return (Owner as CheckedComboBoxEdit)?.CheckedValuesText ?? string.Empty;
        }

        internal IEnumerable Items
        {
            get
            {
                object source = DataSource is IListSource listSource ? listSource.GetList() : DataSource;
                return source as IEnumerable ?? new object[0];
            }
        }

        internal string GetDisplayText(object item) { return Convert.ToString(Member(item, DisplayMember)); }
        internal string GetValueText(object item) { return Convert.ToString(Member(item, ValueMember)); }

        private static object Member(object item, string name)
        {
            if (item == null || string.IsNullOrEmpty(name)) return item;
            var property = TypeDescriptor.GetProperties(item).Find(name, true);
            if (property != null) return property.GetValue(item);
            var field = item.GetType().GetField(name);
            return field != null ? field.GetValue(item) : item;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;
        public string Caption { get { return caption; } set { caption = value; Apply(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem { }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100, step = 10;
        private Color startColor = Color.Empty;
        public int Maximum { get { return maximum; } set { maximum = value; Apply(); } }
        public int Step { get { return step; } set { step = value; Apply(); } }
        public Color StartColor { get { return startColor; } set { startColor = value; Apply(); } }
        public Color EndColor { get; set; }
        public bool ShowTitle { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
