// Stands in for the rest of DevExpress that the add-in names: the gallery (XtraBars.Ribbon), the widget document manager
// (XtraBars.Docking2010), the PDF viewer (XtraPdfViewer) and the printing link (XtraPrinting, XtraPrintingLinks).
// The gallery draws its items' images and captions in rows; the document manager lays its documents out in split
// panels and asks QueryControl for their controls; the PDF viewer only names the document it was given; printing is
// not available (GridControl.IsPrintingAvailable is false).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode { None, SingleCheck, SingleRadio, Multiple }
    public enum GalleryScrollMode { Default, Standard, Smooth }
}

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.XtraBars.Ribbon.Gallery;

    public class GalleryItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class GalleryItemImageOptions
    {
        public Image Image { get; set; }
    }

    public class GalleryItem
    {
        public string Caption { get; set; }
        public GalleryItemImageOptions ImageOptions { get; } = new GalleryItemImageOptions();
        public GalleryItemAppearance AppearanceCaption { get; } = new GalleryItemAppearance();
        public GalleryItemAppearance AppearanceDescription { get; } = new GalleryItemAppearance();
        internal bool Checked { get; set; }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        public void AddRange(GalleryItem[] items) { foreach (var item in items) Add(item); }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public GalleryItemCollection Items { get; } = new GalleryItemCollection();
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        public void AddRange(GalleryItemGroup[] groups) { foreach (var group in groups) Add(group); }
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemCustomDrawEventArgs : EventArgs
    {
        public GalleryItemCustomDrawEventArgs(GalleryItem item, GraphicsCache cache, Rectangle bounds)
        {
            Item = item;
            Cache = cache;
            Bounds = bounds;
        }

        public GalleryItem Item { get; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }

    public delegate void GalleryItemCustomDrawEventHandler(object sender, GalleryItemCustomDrawEventArgs e);

    /// <summary>The items of a GalleryControl and how they are drawn.</summary>
    public class GalleryControlGallery
    {
        private readonly GalleryControl owner;
        internal GalleryControlGallery(GalleryControl owner) { this.owner = owner; }

        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public Size ImageSize { get; set; } = new Size(32, 32);
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool ShowItemText { get; set; }
        public ItemCheckMode ItemCheckMode { get; set; }
        public GalleryScrollMode ScrollMode { get; set; }

        public event GalleryItemClickEventHandler ItemClick;
        public event GalleryItemCustomDrawEventHandler CustomDrawItemImage;

        public void Invalidate(GalleryItem item) { owner.Invalidate(); }

        internal void RaiseItemClick(GalleryItem item)
        {
            if (ItemCheckMode == ItemCheckMode.SingleRadio || ItemCheckMode == ItemCheckMode.SingleCheck)
                foreach (var other in Groups.SelectMany(g => g.Items)) other.Checked = other == item;
            ItemClick?.Invoke(owner, new GalleryItemClickEventArgs(item));
            owner.Invalidate();
        }

        internal bool RaiseCustomDraw(GalleryItem item, Graphics graphics, Rectangle bounds)
        {
            if (CustomDrawItemImage == null) return false;
            var e = new GalleryItemCustomDrawEventArgs(item, new GraphicsCache(graphics), bounds);
            CustomDrawItemImage(owner, e);
            return e.Handled;
        }
    }

    /// <summary>Draws the gallery's items (image, caption) in rows, group by group; a click checks and reports an item.</summary>
    public class GalleryControl : Control, ISupportInitialize
    {
        private readonly List<KeyValuePair<Rectangle, GalleryItem>> hits = new List<KeyValuePair<Rectangle, GalleryItem>>();

        public GalleryControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            Gallery = new GalleryControlGallery(this);
        }

        public GalleryControlGallery Gallery { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            hits.Clear();
            int textHeight = Gallery.ShowItemText ? Font.Height + 4 : 0;
            Size cell = new Size(Gallery.ImageSize.Width + 8, Gallery.ImageSize.Height + 8 + textHeight);
            int columns = Gallery.ColumnCount > 0 ? Gallery.ColumnCount : Math.Max(1, Width / cell.Width);
            int y = 2;
            foreach (var group in Gallery.Groups)
            {
                TextRenderer.DrawText(e.Graphics, group.Caption, new Font(Font, FontStyle.Bold), new Point(4, y), ForeColor);
                y += Font.Height + 4;
                for (int i = 0; i < group.Items.Count; i++)
                {
                    var item = group.Items[i];
                    var bounds = new Rectangle(4 + i % columns * cell.Width, y + i / columns * cell.Height, cell.Width - 4, cell.Height - 4);
                    var imageBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, Gallery.ImageSize.Width, Gallery.ImageSize.Height);
                    if (item.Checked) e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                    if (!Gallery.RaiseCustomDraw(item, e.Graphics, imageBounds) && item.ImageOptions.Image != null)
                        e.Graphics.DrawImage(item.ImageOptions.Image, imageBounds);
                    if (Gallery.ShowItemText)
                        TextRenderer.DrawText(e.Graphics, item.Caption, Font, new Rectangle(bounds.X, imageBounds.Bottom + 2, bounds.Width, textHeight), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                    hits.Add(new KeyValuePair<Rectangle, GalleryItem>(bounds, item));
                }
                y += (group.Items.Count + columns - 1) / columns * cell.Height + 4;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var hit in hits)
                if (hit.Key.Contains(e.Location)) { Gallery.RaiseItemClick(hit.Value); break; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The client area of a GalleryControl.</summary>
    public class GalleryControlClient : Control
    {
        public GalleryControl GalleryControl { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocument : Component, ISupportInitialize
    {
        public BaseDocument(IContainer container) { container?.Add(this); }

        public string Caption { get; set; }
        public string ControlName { get; set; }

        /// <summary>The control that QueryControl gave this document.</summary>
        public Control Control { get; internal set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class QueryControlEventArgs : EventArgs
    {
        public QueryControlEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
        public Control Control { get; set; }
    }

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        public BaseView(IContainer container) { container?.Add(this); }

        public event QueryControlEventHandler QueryControl;

        internal Control RaiseQueryControl(BaseDocument document)
        {
            var e = new QueryControlEventArgs(document);
            QueryControl?.Invoke(this, e);
            return e.Control;
        }

        /// <summary>Builds the view's controls inside the container.</summary>
        internal virtual void Build(ContainerControl container) { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DockingContainer
    {
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    using DevExpress.XtraBars.Docking2010.Views.Tabbed;

    public enum ItemDragStyle { Default, Full, DockingHints }
    public enum LayoutMode { TableLayout, FlowLayout, FreeLayout }

    /// <summary>A relative length (UnitValue shares of the space with its siblings).</summary>
    public class Length
    {
        public double UnitValue { get; set; } = 1;
    }

    public class WidgetSize
    {
        public Length Width { get; } = new Length();
        public Length Height { get; } = new Length();
    }

    public class Document : BaseDocument
    {
        public Document(IContainer container) : base(container) { }

        public Length FreeLayoutWidth { get; } = new Length();
        public Length FreeLayoutHeight { get; } = new Length();
    }

    public class BaseDocumentCollection : Collection<BaseDocument>
    {
        public void AddRange(BaseDocument[] documents) { foreach (var document in documents) Add(document); }
    }

    public class DockingContainerCollection : Collection<DockingContainer>
    {
        public void AddRange(DockingContainer[] containers) { foreach (var container in containers) Add(container); }
    }

    public class FreeLayoutItemCollection : Collection<Document>
    {
        public void AddRange(Document[] documents) { foreach (var document in documents) Add(document); }
    }

    public class DocumentProperties
    {
        public bool AllowClose { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    public class FreeLayoutProperties
    {
        public DefaultBoolean EnableStickySplitters { get; set; }
        public FreeLayoutItemCollection FreeLayoutItems { get; } = new FreeLayoutItemCollection();
        public ItemDragStyle ItemDragStyle { get; set; }
    }

    /// <summary>A node of the layout: one document (Element) or child nodes side by side (Orientation Horizontal) or stacked (Vertical).</summary>
    public class WidgetDockingContainer : DockingContainer
    {
        public Document Element { get; set; }
        public DockingContainerCollection Nodes { get; } = new DockingContainerCollection();
        public WidgetSize Size { get; } = new WidgetSize();
    }

    public class WidgetView : Views.BaseView
    {
        public WidgetView(IContainer container) : base(container) { }

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();
        public FreeLayoutProperties FreeLayoutProperties { get; } = new FreeLayoutProperties();
        public LayoutMode LayoutMode { get; set; }
        public WidgetDockingContainer RootContainer { get; } = new WidgetDockingContainer();

        internal override void Build(ContainerControl container)
        {
            Control root = BuildNode(RootContainer);
            root.Dock = DockStyle.Fill;
            container.Controls.Add(root);
        }

        private Control BuildNode(WidgetDockingContainer node)
        {
            if (node.Element != null)
            {
                var box = new GroupBox { Text = node.Element.Caption, Dock = DockStyle.Fill };
                Control control = RaiseQueryControl(node.Element);
                node.Element.Control = control;
                if (control != null) { control.Dock = DockStyle.Fill; box.Controls.Add(control); }
                return box;
            }
            var children = node.Nodes.OfType<WidgetDockingContainer>().ToList();
            if (children.Count == 0) return new Panel();
            if (children.Count == 1) return BuildNode(children[0]);
            Control first = BuildNode(children[0]);
            var rest = new WidgetDockingContainer { Orientation = node.Orientation };
            rest.Nodes.AddRange(children.Skip(1).Cast<DockingContainer>().ToArray());
            Control second = children.Count == 2 ? BuildNode(children[1]) : BuildNode(rest);
            bool stacked = node.Orientation == Orientation.Vertical;
            double a = Share(children[0], stacked), b = children.Skip(1).Sum(c => Share(c, stacked));
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = stacked ? Orientation.Horizontal : Orientation.Vertical };
            first.Dock = DockStyle.Fill;
            second.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(first);
            split.Panel2.Controls.Add(second);
            split.SizeChanged += (s, e) =>
            {
                int total = stacked ? split.Height : split.Width;
                int distance = (int)(total * a / (a + b));
                if (distance > split.Panel1MinSize && distance < total - split.Panel2MinSize) split.SplitterDistance = distance;
            };
            return split;
        }

        private static double Share(WidgetDockingContainer node, bool stacked)
        {
            if (node.Element != null) return (stacked ? node.Element.FreeLayoutHeight : node.Element.FreeLayoutWidth).UnitValue;
            return (stacked ? node.Size.Height : node.Size.Width).UnitValue;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class ViewCollection : Collection<Views.BaseView>
    {
        public void AddRange(Views.BaseView[] views) { foreach (var view in views) Add(view); }
    }

    /// <summary>Shows its View in the container control once the container's handle exists.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private ContainerControl containerControl;

        public DocumentManager(IContainer container) { container?.Add(this); }

        public Views.BaseView View { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public ContainerControl ContainerControl
        {
            get { return containerControl; }
            set
            {
                containerControl = value;
                value.HandleCreated += (s, e) => View?.Build(value);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraPdfViewer
{
    public enum PdfNavigationPaneVisibility { Default, Hidden, Collapsed, Expanded, Visible }
    public enum PdfNavigationPanePageVisibility { Default, None, All, Bookmarks, Thumbnails, Attachments }

    /// <summary>Names the PDF document it was given (the stand-in has no PDF renderer); a click opens it with the system's viewer.</summary>
    public class PdfViewer : Control
    {
        public PdfViewer()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
        }

        public string DocumentFilePath { get; private set; }
        public bool AllowCommentFiltering { get; set; }
        public bool AllowCommentSorting { get; set; }
        public bool ReadOnly { get; set; }
        public PdfNavigationPaneVisibility NavigationPaneInitialVisibility { get; set; }
        public PdfNavigationPanePageVisibility NavigationPanePageVisibility { get; set; }

        public void LoadDocument(string path)
        {
            DocumentFilePath = path;
            Cursor = Cursors.Hand;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = DocumentFilePath == null ? "No document" : "PDF document: " + System.IO.Path.GetFileName(DocumentFilePath) + " (click to open)";
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, DocumentFilePath == null ? SystemColors.GrayText : Color.Blue,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DocumentFilePath != null) System.Diagnostics.Process.Start(DocumentFilePath);
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum BorderSide { None, Left, Top, Right, Bottom, All }

    /// <summary>A component that a printing link can print.</summary>
    public interface IPrintable { }

    public class PrintingSystemBase { }

    public class BrickStringFormat
    {
        public BrickStringFormat(StringAlignment alignment) { }
    }

    public class BrickGraphics
    {
        public BrickStringFormat StringFormat { get; set; }
        public Font Font { get; set; }
        public SizeF ClientPageSize { get; set; }

        public void DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
        {
            throw new NotSupportedException("Printing is not available in the DevExpress stand-in.");
        }
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public BrickGraphics Graph { get; } = new BrickGraphics();
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    public class PrintableComponentLink
    {
        public PrintingSystemBase PrintingSystemBase { get; set; }
        public IPrintable Component { get; set; }
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; }
        public Margins Margins { get; } = new Margins();

        /// <summary>The stand-in has no printing system (GridControl.IsPrintingAvailable is false).</summary>
        public void ShowRibbonPreview(UserLookAndFeel lookAndFeel)
        {
            throw new NotSupportedException("Printing is not available in the DevExpress stand-in.");
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    // The forms name this namespace in a using directive only; this type makes the namespace exist.
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Design
{
    // The forms name this namespace in a using directive only; this type makes the namespace exist.
    internal static class NamespaceMarker { }
}
