/*
 * Shows a help topic's video link, or a no-video message when the topic has none. SendData stores
 * the BIMHelp, and clicking the link starts its HelpVideo value as a process, logging any failure.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin.Controls {
	internal class HelpCenterWatch : DevExpress.XtraEditors.XtraUserControl {
		private System.ComponentModel.IContainer components;
		private Panel pnlNoVideo;
		private Label lblNoVideo;
		private LinkLabel llHelpVideo;

		public HelpCenterWatch() {
			InitializeComponent();
		}
		internal BIMHelp Data {
			get;
			set;
		}

		internal void SendData(BIMHelp data) {
			Data = data;

			// The label and the link both fill the same panel, so moving the link behind or in
			// front of the label decides which one shows. Data must be non-null here.
			if(string.IsNullOrEmpty(Data.HelpVideo)) {
				llHelpVideo.SendToBack();
				pnlNoVideo.BringToFront();
			}
			else {
				pnlNoVideo.SendToBack();
				llHelpVideo.BringToFront();
			}
		}

		private void llHelpVideo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			try {
				ProcessStartInfo psi = new ProcessStartInfo(Data.HelpVideo);
				Process p = new Process();
				p.StartInfo = psi;
				p.Start();
			}
			catch(Exception ex) {
				RevitLogger.Log("LinkClicked", ex);
			}
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.pnlNoVideo = new Panel();
			this.lblNoVideo = new Label();
			this.llHelpVideo = new LinkLabel();
			this.pnlNoVideo.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNoVideo
			// 
			this.pnlNoVideo.Controls.Add(this.lblNoVideo);
			this.pnlNoVideo.Controls.Add(this.llHelpVideo);
			this.pnlNoVideo.Dock = DockStyle.Fill;
			this.pnlNoVideo.Location = new System.Drawing.Point(0, 0);
			this.pnlNoVideo.Name = "pnlNoVideo";
			this.pnlNoVideo.Size = new System.Drawing.Size(803, 313);
			this.pnlNoVideo.TabIndex = 1;
			// 
			// lblNoVideo
			// 
			this.lblNoVideo.Dock = DockStyle.Fill;
			this.lblNoVideo.Font = new System.Drawing.Font("Arial Unicode MS", 14F);
			this.lblNoVideo.Location = new System.Drawing.Point(0, 0);
			this.lblNoVideo.Name = "lblNoVideo";
			this.lblNoVideo.Size = new System.Drawing.Size(803, 313);
			this.lblNoVideo.TabIndex = 0;
			this.lblNoVideo.Text = "There is no video available for this topic.";
			this.lblNoVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// llHelpVideo
			// 
			this.llHelpVideo.Dock = DockStyle.Fill;
			this.llHelpVideo.Font = new System.Drawing.Font("Arial Unicode MS", 14F);
			this.llHelpVideo.Location = new System.Drawing.Point(0, 0);
			this.llHelpVideo.Name = "llHelpVideo";
			this.llHelpVideo.Size = new System.Drawing.Size(803, 313);
			this.llHelpVideo.TabIndex = 1;
			this.llHelpVideo.TabStop = true;
			this.llHelpVideo.Text = "Click here to view the Help Video";
			this.llHelpVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.llHelpVideo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llHelpVideo_LinkClicked);
			// 
			// HelpCenterWatch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlNoVideo);
			this.Name = "HelpCenterWatch";
			this.Size = new System.Drawing.Size(803, 313);
			this.pnlNoVideo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
