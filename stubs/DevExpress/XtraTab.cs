// Stands in for DevExpress.XtraTab: XtraTabControl (a WinForms TabControl whose headers can be hidden, as a wizard
// switched by SelectedTabPage) and XtraTabPage (whose PageVisible takes it off its control and puts it back).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public enum TabButtons { None, Prev, Next, Close, Default }
    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;

        public XtraTabControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                foreach (Control page in TabPages) ApplyPageBackColor(page);
            };
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ApplyPageBackColor(e.Control);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (Control page in TabPages) ApplyPageBackColor(page);
        }

        /// <summary>A page without a colour of its own takes the control's background colour.</summary>
        private void ApplyPageBackColor(Control page)
        {
            if (!Appearance.Options.UseBackColor || (page as XtraTabPage)?.Appearance.PageClient.Options.UseBackColor == true) return;
            (page as TabPage).UseVisualStyleBackColor = false;
            page.BackColor = Appearance.BackColor;
        }

        public new AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        /// <summary>False hides the page headers: the pages are then switched only through SelectedTabPage.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    base.Appearance = TabAppearance.FlatButtons;
                    ItemSize = new Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
                else
                {
                    base.Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                }
            }
        }

        public int TabPageWidth
        {
            get { return ItemSize.Width; }
            set { if (value > 0) { SizeMode = TabSizeMode.Fixed; ItemSize = new Size(value, ItemSize.Height > 1 ? ItemSize.Height : Font.Height + 8); } }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private XtraTabControl hiddenFrom;
        private int hiddenIndex;

        public XtraTabPage()
        {
            Appearance = new XtraTabPageAppearance();
            Appearance.PageClient.Changed += (s, e) =>
            {
                if (Appearance.PageClient.Options.UseBackColor)
                {
                    UseVisualStyleBackColor = false;
                    BackColor = Appearance.PageClient.BackColor;
                }
            };
        }

        public XtraTabPageAppearance Appearance { get; }

        /// <summary>False takes the page off its tab control; true puts it back where it stood.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (!value && Parent is XtraTabControl owner)
                {
                    hiddenFrom = owner;
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }
    }
}
