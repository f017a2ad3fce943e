/*
 * Builds a help window of three panels in a DevExpress widget view: one panel lists help topics,
 * and the other two show the topic chosen there. Topics come from BIMHelp.xml in the assembly
 * directory. When that file is missing, a fixed default set is built and written there for later
 * runs. Each panel's control is created on demand in the view's QueryControl event, matched by the
 * document's ControlName. The content panel's TopicSelected event then passes the chosen BIMHelp
 * to the guide and watch panels.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;
using renrara.Revit.Plugin.Controls;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace renrara.Revit.Plugin
{
    internal class HelpCenter : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Docking2010.DocumentManager dmHelp;
        private DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView wvHelp;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document docContent;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document docGuide;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document docWatch;

        public HelpCenter()
        {
            InitializeComponent();
            // HelpTopics must be set before wvHelp_QueryControl builds the content panel from it.
            InitializeBIMHelpTopics();
        }

        private void InitializeBIMHelpTopics()
        {
            string file = System.IO.Path.Combine(Files.AssemblyDirectory, "BIMHelp.xml");

            if (!System.IO.File.Exists(file))
            {
                // The defaults are nine top-level topics ordered 1 to 9. Export Openings and
                // Import Openings each get two subtopics, numbered again from 1.
                HelpTopics = new BIMHelpTopics();



                ///Base
                HelpTopics.Topics.Add(new BIMHelp("Change Categories", "To be provided", 1));
                HelpTopics.Topics.Add(new BIMHelp("Change Parameters", "To be provided", 2));
                HelpTopics.Topics.Add(new BIMHelp("Export Openings", "", 3));
                HelpTopics.Topics.Add(new BIMHelp("Import Openings", "", 4));
                HelpTopics.Topics.Add(new BIMHelp("View Specification", "To be provided", 5));
                HelpTopics.Topics.Add(new BIMHelp("Rename Openings", "To be provided", 6));
                HelpTopics.Topics.Add(new BIMHelp("Highlight Openings", "To be provided", 7));
                HelpTopics.Topics.Add(new BIMHelp("Display Reports", "To be provided", 8));
                HelpTopics.Topics.Add(new BIMHelp("Remove Specification", "To be provided", 9));

                // The indexer is given the same titles added above, so these strings must match
                // them exactly.
                HelpTopics["Export Openings"].AddSubTopic(new BIMHelp("Quick Export", "To be provided", 1));
                HelpTopics["Export Openings"].AddSubTopic(new BIMHelp("Advanced Export", "To be provided", 2));

                HelpTopics["Import Openings"].AddSubTopic(new BIMHelp("Manual Import", "To be provided", 1));
                HelpTopics["Import Openings"].AddSubTopic(new BIMHelp("Automatic Import", "To be provided", 2));






                // Once the file exists, later runs take the else branch and read it back, so edits
                // to the file replace these defaults.
                string xml = Encryption.Serialize(HelpTopics);

                System.IO.File.WriteAllText(file, xml);
            }
            else
            {
                HelpTopics = Encryption.Deserialize<BIMHelpTopics>(System.IO.File.ReadAllText(file));
            }
        }
        internal BIMHelpTopics HelpTopics { get; set; }


        /// <summary>
        /// The names compared here are the ControlName values set in InitializeComponent. An
        /// unmatched name leaves e.Control unset.
        /// </summary>
        private void wvHelp_QueryControl(object sender, QueryControlEventArgs e)
        {
            if (e.Document.ControlName == "docContent")
            {

                HelpCenterContent content = new HelpCenterContent(this.HelpTopics);
                content.TopicSelected += Content_TopicSelected;
                e.Control = content;
            }
            else if (e.Document.ControlName == "docGuide")
            {
                HelpCenterGuide guide = new HelpCenterGuide();
                e.Control = guide;
            }
            else if (e.Document.ControlName == "docWatch")
            {
                HelpCenterWatch window = new HelpCenterWatch();
                
                e.Control = window;
            }
        }

        /// <summary>
        /// The sender is the chosen BIMHelp, not the content control. The caption update has its
        /// own try, so a failure there still lets the guide and watch panels update. The outer
        /// catch silently drops any error, such as when a panel's control has not been created yet.
        /// </summary>
        private void Content_TopicSelected(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    this.docGuide.Caption = (sender as BIMHelp).Topic;
                }
                catch
                {

                }
                ((this.docGuide as Document).Control as HelpCenterGuide).SetTopic((BIMHelp)sender);
                ((this.docWatch as Document).Control as HelpCenterWatch).SendData((sender as BIMHelp));
               
            }
            catch
            { }


        }


        /// <summary>
        /// The components container owns the documents, the document manager and the view created
        /// with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The root container holds one node with the content panel and a vertical container of
        /// guide and watch. The panels cannot be closed, and their controls come from
        /// wvHelp_QueryControl.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer widgetDockingContainer1 = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer();
            DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer widgetDockingContainer2 = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer();
            DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer widgetDockingContainer3 = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer();
            DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer widgetDockingContainer4 = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer();
            DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer widgetDockingContainer5 = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetDockingContainer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpCenter));
            this.docContent = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.docGuide = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.docWatch = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.dmHelp = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.wvHelp = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.docContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docGuide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docWatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wvHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // docContent
            // 
            this.docContent.Caption = "Content";
            this.docContent.ControlName = "docContent";
            this.docContent.FreeLayoutWidth.UnitValue = 0.5109289617486339D;
            // 
            // docGuide
            // 
            this.docGuide.Caption = "Guide";
            this.docGuide.FreeLayoutHeight.UnitValue = 1.641837063398322D;
            this.docGuide.ControlName = "docGuide";
            this.docGuide.FreeLayoutWidth.UnitValue = 1.489071038251366D;
            // 
            // docWatch
            // 
            this.docWatch.Caption = "Watch";
            this.docWatch.FreeLayoutHeight.UnitValue = 0.6027672531484407D;
            this.docWatch.ControlName = "docWatch";
            // 
            // dmHelp
            // 
            this.dmHelp.ContainerControl = this;
            this.dmHelp.View = this.wvHelp;
            this.dmHelp.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.wvHelp});
            // 
            // wvHelp
            // 
            this.wvHelp.DocumentProperties.AllowClose = false;
            this.wvHelp.DocumentProperties.ShowCloseButton = false;
            this.wvHelp.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
            this.docContent,
            this.docGuide,
            this.docWatch});
            this.wvHelp.FreeLayoutProperties.EnableStickySplitters = DevExpress.Utils.DefaultBoolean.False;
            this.wvHelp.FreeLayoutProperties.FreeLayoutItems.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.Document[] {
            this.docContent,
            this.docGuide,
            this.docWatch});
            this.wvHelp.FreeLayoutProperties.ItemDragStyle = DevExpress.XtraBars.Docking2010.Views.Widget.ItemDragStyle.Full;
            this.wvHelp.LayoutMode = DevExpress.XtraBars.Docking2010.Views.Widget.LayoutMode.FreeLayout;
            this.wvHelp.QueryControl += new DevExpress.XtraBars.Docking2010.Views.QueryControlEventHandler(this.wvHelp_QueryControl);
            widgetDockingContainer1.Element = this.docContent;
            widgetDockingContainer4.Element = this.docGuide;
            widgetDockingContainer5.Element = this.docWatch;
            widgetDockingContainer3.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[] {
            widgetDockingContainer4,
            widgetDockingContainer5});
            widgetDockingContainer3.Orientation = System.Windows.Forms.Orientation.Vertical;
            widgetDockingContainer3.Size.Width.UnitValue = 1.489071038251366D;
            widgetDockingContainer2.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[] {
            widgetDockingContainer1,
            widgetDockingContainer3});
            this.wvHelp.RootContainer.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[] {
            widgetDockingContainer2});
            this.wvHelp.RootContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // HelpCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 479);
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("HelpCenter.IconOptions.Image")));
            this.Name = "HelpCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HelpCenter";
            ((System.ComponentModel.ISupportInitialize)(this.docContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docGuide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docWatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wvHelp)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
