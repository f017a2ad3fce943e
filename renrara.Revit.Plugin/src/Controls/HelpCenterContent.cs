using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin.Controls {
	/// <summary>
	/// The Help Center's contents: the help topics and their sub-topics in their sort order; choosing one raises
	/// TopicSelected with the topic as sender.
	/// </summary>
	internal class HelpCenterContent : DevExpress.XtraEditors.XtraUserControl {
		private System.ComponentModel.IContainer components;
		private TreeView tvTopics;

		internal event EventHandler TopicSelected;

		public HelpCenterContent(BIMHelpTopics topics) {
			InitializeComponent();
			AddTopics(tvTopics.Nodes, topics.Topics);
			tvTopics.ExpandAll();
		}

		private static void AddTopics(TreeNodeCollection nodes, List<BIMHelp> topics) {
			foreach(BIMHelp topic in topics.OrderBy(t => t.SortOrder)) {
				TreeNode node = nodes.Add(topic.Topic);
				node.Tag = topic;
				AddTopics(node.Nodes, topic.SubTopics);
			}
		}

		private void tvTopics_AfterSelect(object sender, TreeViewEventArgs e) {
			TopicSelected?.Invoke(e.Node.Tag, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.tvTopics = new TreeView();
			this.SuspendLayout();
			// 
			// tvTopics
			// 
			this.tvTopics.Dock = DockStyle.Fill;
			this.tvTopics.HideSelection = false;
			this.tvTopics.Name = "tvTopics";
			this.tvTopics.TabIndex = 0;
			this.tvTopics.AfterSelect += new TreeViewEventHandler(this.tvTopics_AfterSelect);
			// 
			// HelpCenterContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tvTopics);
			this.Name = "HelpCenterContent";
			this.Size = new System.Drawing.Size(280, 479);
			this.ResumeLayout(false);
		}
	}
}
