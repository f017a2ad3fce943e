// Stands in for DevExpress.Utils, DevExpress.Utils.Svg, DevExpress.Utils.Drawing, DevExpress.LookAndFeel and DevExpress.Data:
// appearance holders that the stand-in controls apply, tool tips, enums and the SvgImage resource type.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    /// <summary>Colours, font and text layout of a control part; raises Changed so the owner applies those whose Options.UseX is set.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty, backColor2 = Color.Empty, borderColor = Color.Empty, foreColor = Color.Empty;
        private Font font;
        private Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>The content alignment that TextOptions asks for, or the fallback when it asks for none.</summary>
        internal ContentAlignment GetAlignment(ContentAlignment fallback)
        {
            if (!Options.UseTextOptions || (TextOptions.HAlignment == HorzAlignment.Default && TextOptions.VAlignment == VertAlignment.Default)) return fallback;
            int h = TextOptions.HAlignment == HorzAlignment.Center ? 1 : TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = TextOptions.VAlignment == VertAlignment.Center ? 1 : TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 0;
            if (TextOptions.VAlignment == VertAlignment.Default) v = fallback >= ContentAlignment.MiddleLeft && fallback <= ContentAlignment.MiddleRight ? 1 : 0;
            return (ContentAlignment)(1 << (v * 4 + h));
        }

        /// <summary>Copies the parts in use onto a WinForms control.</summary>
        internal void ApplyTo(Control c, bool back = true)
        {
            if (back && Options.UseBackColor && !backColor.IsEmpty) c.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (Options.UseFont && font != null) c.Font = font;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useBackColor, useBorderColor, useFont, useForeColor, useImage, useTextOptions;
        internal AppearanceOptions(AppearanceObject owner) { this.owner = owner; }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; owner.OnChanged(); } }
        public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; owner.OnChanged(); } }
        public bool UseFont { get { return useFont; } set { useFont = value; owner.OnChanged(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; owner.OnChanged(); } }
        public bool UseImage { get { return useImage; } set { useImage = value; owner.OnChanged(); } }
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; owner.OnChanged(); } }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment h;
        private VertAlignment v;
        private WordWrap wrap;
        private Trimming trimming;
        internal TextOptions(AppearanceObject owner) { this.owner = owner; }
        public HorzAlignment HAlignment { get { return h; } set { h = value; owner.OnChanged(); } }
        public VertAlignment VAlignment { get { return v; } set { v = value; owner.OnChanged(); } }
        public WordWrap WordWrap { get { return wrap; } set { wrap = value; owner.OnChanged(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; owner.OnChanged(); } }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BaseToolTipItem
    {
        public DefaultBoolean AllowHtmlText { get; set; }
        public int LeftIndent { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipItemImageOptions
    {
        public Image Image { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItemImageOptions ImageOptions { get; } = new ToolTipItemImageOptions();
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    /// <summary>A tool tip made of title, text and separator items; shown as plain text by the stand-in controls.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The items' text, one line each, with simple HTML tags taken out; a separator gives an empty line.</summary>
        internal string ToPlainText()
        {
            var lines = new List<string>();
            foreach (var item in Items)
                lines.Add(item is ToolTipSeparatorItem ? string.Empty : System.Text.RegularExpressions.Regex.Replace(item.Text ?? string.Empty, "<[^>]+>", string.Empty));
            return string.Join(Environment.NewLine, lines);
        }

        internal string Title
        {
            get
            {
                foreach (var item in Items) if (item is ToolTipTitleItem) return System.Text.RegularExpressions.Regex.Replace(item.Text ?? string.Empty, "<[^>]+>", string.Empty);
                return null;
            }
        }

        /// <summary>Shows this tool tip on a control through one WinForms ToolTip per control.</summary>
        internal static void Attach(Control control, ref ToolTip tip, string title, string text)
        {
            if (tip == null) tip = new ToolTip();
            tip.ToolTipTitle = title ?? string.Empty;
            tip.SetToolTip(control, text);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image as kept in resources: the stand-in keeps the SVG bytes (it has no SVG renderer).</summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Data = copy.ToArray();
            }
        }

        /// <summary>The SVG document's bytes.</summary>
        public byte[] Data { get; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Skin settings; the stand-in draws plain WinForms, so they are only kept.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
