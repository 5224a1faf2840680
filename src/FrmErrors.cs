/*
 * Shows text in a read-only box that fills the window and scrolls both ways; the constructor keeps
 * the controller and retitles the window with its translation of "Info".
 */
using System;
using System.Windows.Forms;

namespace LandXmlController {
	/// <summary>
	/// The info window that the dialog's Info button opens with the info log.
	/// </summary>
	public class FrmErrors : System.Windows.Forms.Form {
		public System.Windows.Forms.TextBox txtErrors;
		private LandXmlController _controller;

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.txtErrors = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtErrors
			// 
			this.txtErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtErrors.Multiline = true;
			this.txtErrors.Name = "txtErrors";
			this.txtErrors.ReadOnly = true;
			this.txtErrors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtErrors.TabIndex = 0;
			// 
			// FrmErrors
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 200);
			this.Controls.Add(this.txtErrors);
			this.Name = "FrmErrors";
			this.ShowInTaskbar = false;
			// The dialog places the window above its Info button.
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Info";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public FrmErrors(LandXmlController Controller) {
			_controller = Controller;
			InitializeComponent();
			this.Text = _controller.getTranslation("Info");
		}
	}
}
