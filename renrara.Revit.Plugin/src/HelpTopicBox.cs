/*
 * A list-row control that shows one help topic: an icon, a bold title and a plain-text summary.
 * The caller passes a topic and its parent to DisplayTopic, which takes the icon from the parent's
 * image setting, downloading and caching web images beside the assembly, then fills the labels
 * from the topic. Topic keeps the shown topic for the caller to read back, and a click on any
 * child control is raised as a click on the whole box.
 */
using renrara.Revit.ObjectLite;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    public class HelpTopicBox : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds the topic last passed to DisplayTopic, or null after a category was passed.
        /// </summary>
        internal HelpTopic Topic { get; private set; }

        System.ComponentModel.IContainer components;
        private PictureBox pbHelpTopicImage;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private PictureBox pbRightArrow;

        public HelpTopicBox()
        {
            InitializeComponent();
        }

        private void SetTopic(HelpTopic topic)
        {
            Topic = topic;
        }

        internal void DisplayTopic(HelpTopic topic, HelpTopic parentTopic)
        {
            // A category gets no real content: Topic is cleared, the placeholder image and the
            // title "None" are shown, and the description label keeps its previous text.
            if (topic.IsCategory)
            {
                SetTopic(null);
                pbHelpTopicImage.Image = Properties.Resources.noimage;
                lblTitle.Text = "None";
                return;
            }
            if(parentTopic != null)
            {
                if (!string.IsNullOrEmpty(parentTopic.TopicImage))
                {
                    // TopicImage may hold several entries separated by ';'; only the first is used
                    // for the icon.
                    string[] imgs = parentTopic.TopicImage.Split(';');
                    if(imgs.Length > 0)
                    {
                        string imgFile = imgs[0];
                        // A web address is turned into a local cache path so each image is fetched
                        // once and read from disk afterwards.
                        if (imgFile.StartsWith("http"))
                        {
                            Uri uri = new Uri(imgFile);
                            // The last URL segment becomes the file name, so an address ending in
                            // "/icons/pipe.png" is cached as Images\Help\pipe.png under the
                            // assembly directory.
                            imgFile = uri.Segments[uri.Segments.Length - 1];
                            string localimgPath = System.IO.Path.Combine(Files.AssemblyDirectory, "Images", "Help");
                            if (!Directory.Exists(localimgPath))
                            {
                                Directory.CreateDirectory(localimgPath);
                                System.Threading.Thread.Sleep(100);
                            }
                            imgFile = Path.Combine(localimgPath, imgFile);
                            if (!File.Exists(imgFile))
                            {
                                // The original URL and the cache path are passed on; the
                                // File.Exists check below decides whether an image is shown.
                                Services.DownloadCurrent(imgs[0], imgFile, null, null, null, null);
                            }
                        }
                        // imgFile is now either the cached copy or the first entry taken as a
                        // plain local path.
                        if (File.Exists(imgFile))
                        {
                            Bitmap b1 = Files.LoadBitmapNolock(imgFile);
                            // Scales the loaded bitmap to a 48 by 48 thumbnail so it fits inside
                            // the 96-pixel-wide picture box.
                            pbHelpTopicImage.Image = b1.GetThumbnailImage(48, 48, new Image.GetThumbnailImageAbort(Files.AnnoyingEmptyFunction), System.IntPtr.Zero);
                        }
                    }
                }
                else
                    pbHelpTopicImage.Image = Properties.Resources.noimage;
            }
            else
                pbHelpTopicImage.Image = Properties.Resources.noimage;
            SetTopic(topic);
            
            lblTitle.Text = topic.TopicTitle;
            // TopicText holds RTF; a throwaway RichTextBox turns it into plain text, since the
            // label cannot render formatting.
            RichTextBox rtf = new RichTextBox();
            rtf.Rtf = topic.TopicText;
            lblDescription.Text = rtf.Text;
        }

        /// <summary>
        /// These three properties read and write the child controls directly and do not change
        /// Topic.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string TopicTitle
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string TopicText
        {
            get
            {
                return lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Image CategoryImage
        {
            get
            {
                return pbHelpTopicImage.Image;
            }
            set
            {
                pbHelpTopicImage.Image = value;
            }
        }

        private void pbHelpTopicImage_Click(object sender, System.EventArgs e)
        {
            // Every child control's Click is wired here, so a click anywhere on the row raises the
            // box's own Click with null event args.
            this.InvokeOnClick(this, null);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new DevExpress.XtraEditors.LabelControl();
            lblDescription = new DevExpress.XtraEditors.LabelControl();
            pbRightArrow = new System.Windows.Forms.PictureBox();
            pbHelpTopicImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pbRightArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbHelpTopicImage)).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.Appearance.Options.UseTextOptions = true;
            lblTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            lblTitle.AutoEllipsis = true;
            lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblTitle.Location = new System.Drawing.Point(106, 13);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(497, 15);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Title";
            lblTitle.Click += new System.EventHandler(this.pbHelpTopicImage_Click);
            // 
            // lblDescription
            // 
            lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            lblDescription.Appearance.Options.UseTextOptions = true;
            lblDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            lblDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            lblDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblDescription.Location = new System.Drawing.Point(106, 34);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(497, 61);
            lblDescription.TabIndex = 2;
            lblDescription.Text = "Description";
            lblDescription.Click += new System.EventHandler(this.pbHelpTopicImage_Click);
            // 
            // pbRightArrow
            // 
            pbRightArrow.Dock = System.Windows.Forms.DockStyle.Right;
            pbRightArrow.Location = new System.Drawing.Point(609, 0);
            pbRightArrow.Name = "pbRightArrow";
            pbRightArrow.Size = new System.Drawing.Size(53, 98);
            pbRightArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbRightArrow.TabIndex = 3;
            pbRightArrow.TabStop = false;
            pbRightArrow.Click += new System.EventHandler(this.pbHelpTopicImage_Click);
            // 
            // pbHelpTopicImage
            // 
            pbHelpTopicImage.Dock = System.Windows.Forms.DockStyle.Left;
            pbHelpTopicImage.Location = new System.Drawing.Point(0, 0);
            pbHelpTopicImage.Name = "pbHelpTopicImage";
            pbHelpTopicImage.Size = new System.Drawing.Size(96, 98);
            pbHelpTopicImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbHelpTopicImage.TabIndex = 0;
            pbHelpTopicImage.TabStop = false;
            pbHelpTopicImage.Click += new System.EventHandler(this.pbHelpTopicImage_Click);
            // 
            // HelpTopicBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(pbRightArrow);
            Controls.Add(lblDescription);
            Controls.Add(lblTitle);
            Controls.Add(pbHelpTopicImage);
            Name = "HelpTopicBox";
            Size = new System.Drawing.Size(662, 98);
            ((System.ComponentModel.ISupportInitialize)(pbRightArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbHelpTopicImage)).EndInit();
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
