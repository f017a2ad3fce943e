using System;
using System.Windows.Forms;

using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin.Controls {
	/// <summary>
	/// The Help Center's guide: the text of the chosen help topic.
	/// </summary>
	internal class HelpCenterGuide : DevExpress.XtraEditors.XtraUserControl {
		private System.ComponentModel.IContainer components;
		private RichTextBox rtbGuide;

		public HelpCenterGuide() {
			InitializeComponent();
		}

		internal void SetTopic(BIMHelp topic) {
			rtbGuide.Text = topic.Text;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.rtbGuide = new RichTextBox();
			this.SuspendLayout();
			// 
			// rtbGuide
			// 
			this.rtbGuide.BorderStyle = BorderStyle.None;
			this.rtbGuide.Dock = DockStyle.Fill;
			this.rtbGuide.Font = new System.Drawing.Font("Tahoma", 10F);
			this.rtbGuide.Name = "rtbGuide";
			this.rtbGuide.ReadOnly = true;
			this.rtbGuide.TabIndex = 0;
			// 
			// HelpCenterGuide
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.rtbGuide);
			this.Name = "HelpCenterGuide";
			this.Size = new System.Drawing.Size(540, 300);
			this.ResumeLayout(false);
		}
	}
}
