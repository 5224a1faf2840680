/*
 * Dialog that picks a LandXML file and checks it against the schema that the native reader names
 * for it. Browse normalises the chosen file against the current drawing's folder. Validate creates
 * the controller's native wrapper if needed, looks up the schema, shows it, and runs validation.
 * During those native calls, progress and report lines come back through the controller into
 * OnValidateEventMessage. Application.DoEvents follows each visible update so the form repaints
 * while the synchronous native work runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LandXmlController {
	public class ValidateForm : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnSelectFile;
		private System.Windows.Forms.TextBox xmlFileName;
		public System.Windows.Forms.TextBox txtValiadteReport;
		private System.Windows.Forms.Label lblSchemaFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button btnValidate;
		public System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelProgress;
		private LandXmlController _controller;
		/// <summary>
		/// Path handed to the native calls; btnValidate_Click reloads it from the text box.
		/// </summary>
		private string m_xmlFile;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidateForm));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnSelectFile = new System.Windows.Forms.Button();
			this.xmlFileName = new System.Windows.Forms.TextBox();
			this.txtValiadteReport = new System.Windows.Forms.TextBox();
			this.lblSchemaFile = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnValidate = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(647, 367);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(108, 28);
			this.btnOk.TabIndex = 14;
			this.btnOk.Text = "Close";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnSelectFile
			// 
			this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectFile.Location = new System.Drawing.Point(647, 10);
			this.btnSelectFile.Margin = new System.Windows.Forms.Padding(4);
			this.btnSelectFile.Name = "btnSelectFile";
			this.btnSelectFile.Size = new System.Drawing.Size(108, 28);
			this.btnSelectFile.TabIndex = 13;
			this.btnSelectFile.Text = "Browse ...";
			this.btnSelectFile.UseVisualStyleBackColor = true;
			this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
			// 
			// xmlFileName
			// 
			this.xmlFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.xmlFileName.Location = new System.Drawing.Point(4, 13);
			this.xmlFileName.Margin = new System.Windows.Forms.Padding(4);
			this.xmlFileName.Name = "xmlFileName";
			this.xmlFileName.Size = new System.Drawing.Size(635, 22);
			this.xmlFileName.TabIndex = 12;
			// 
			// txtValiadteReport
			// 
			this.txtValiadteReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtValiadteReport.Location = new System.Drawing.Point(4, 70);
			this.txtValiadteReport.Margin = new System.Windows.Forms.Padding(4);
			this.txtValiadteReport.Multiline = true;
			this.txtValiadteReport.Name = "txtValiadteReport";
			this.txtValiadteReport.ReadOnly = true;
			this.txtValiadteReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtValiadteReport.Size = new System.Drawing.Size(746, 271);
			this.txtValiadteReport.TabIndex = 16;
			// 
			// lblSchemaFile
			// 
			this.lblSchemaFile.AutoSize = true;
			this.lblSchemaFile.Location = new System.Drawing.Point(9, 46);
			this.lblSchemaFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSchemaFile.Name = "lblSchemaFile";
			this.lblSchemaFile.Size = new System.Drawing.Size(16, 17);
			this.lblSchemaFile.TabIndex = 17;
			this.lblSchemaFile.Text = "_";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// btnValidate
			// 
			this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnValidate.Location = new System.Drawing.Point(531, 367);
			this.btnValidate.Margin = new System.Windows.Forms.Padding(4);
			this.btnValidate.Name = "btnValidate";
			this.btnValidate.Size = new System.Drawing.Size(108, 28);
			this.btnValidate.TabIndex = 18;
			this.btnValidate.Text = "Validate";
			this.btnValidate.UseVisualStyleBackColor = true;
			this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(4, 368);
			this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(514, 28);
			this.progressBar1.TabIndex = 19;
			// 
			// labelProgress
			// 
			this.labelProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelProgress.AutoSize = true;
			this.labelProgress.Location = new System.Drawing.Point(9, 345);
			this.labelProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(49, 17);
			this.labelProgress.TabIndex = 20;
			this.labelProgress.Text = "Ready";
			// 
			// ValidateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(763, 404);
			this.Controls.Add(this.labelProgress);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnValidate);
			this.Controls.Add(this.lblSchemaFile);
			this.Controls.Add(this.txtValiadteReport);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnSelectFile);
			this.Controls.Add(this.xmlFileName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ValidateForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "LandXML Data Validator";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ValidateForm(LandXmlController Controller, string xmlFile) {
			// The controller is stored before the designer code runs.
			controller = Controller;
			m_xmlFile = xmlFile;

			InitializeComponent();
			this.xmlFileName.Text = xmlFile;
			this.openFileDialog1.FileName = "*.xml";
			this.openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*" ;
			this.openFileDialog1.FilterIndex = 1 ;
			this.openFileDialog1.RestoreDirectory = true ;


			// Escape triggers the Close button.
			this.CancelButton = btnOk;
		}

		private void btnSelectFile_Click(object sender, System.EventArgs e) {
			this.lblSchemaFile.Text = "";
			this.lblSchemaFile.Invalidate();

			this.txtValiadteReport.Text = "";
			this.txtValiadteReport.Invalidate();

			// A maximum of 0 empties the bar before the file dialog opens.
			this.progressBar1.Maximum = 0;
			this.progressBar1.Increment(0);

			this.progressBar1.Invalidate();
			Application.DoEvents();

			if (DialogResult.OK == this.openFileDialog1.ShowDialog()) {
				string dwgPath = LandXmlController.GetCurrentDwgName();
				// Only a rooted drawing path takes part. For example, drawing C:\proj\site.dwg and
				// pick C:\proj\xml\a.xml give the relative path xml\a.xml, which is then rebuilt
				// as C:\proj\xml\a.xml.
				if (System.IO.Path.IsPathRooted(dwgPath)) {
					string relativePath = PathUtil.RelativePathTo(dwgPath, this.openFileDialog1.FileName);
					this.xmlFileName.Text = relativePath;

					// Keeps the trailing separator so the relative part can be appended directly.
					// A separator at position 0, or none at all, gives an empty prefix.
					int nPos = dwgPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
					if (nPos > 0) {
						dwgPath = dwgPath.Substring(0, nPos + 1);
					}
					else {
						dwgPath = string.Empty;
					}
					if (this.xmlFileName.Text.Length > 0) {
						m_xmlFile = string.Empty;
						// A file on another root comes back from RelativePathTo still rooted and
						// is used as is.
						if (System.IO.Path.IsPathRooted(this.xmlFileName.Text)) {
							m_xmlFile = this.xmlFileName.Text;
						}
						else {
							m_xmlFile = dwgPath + xmlFileName.Text;
							this.xmlFileName.Text = m_xmlFile;
						}
					}
				}
				else {
					// Without a rooted drawing path, the picked path is used unchanged.
					this.xmlFileName.Text = this.openFileDialog1.FileName;
					m_xmlFile = this.xmlFileName.Text;
				}
			}
		}

		public LandXmlController controller {
			get { return _controller; }
			set { _controller = value; }
		}

		/// <summary>
		/// Mode 1 sets the range and resets the bar, mode 2 advances it by value, mode 3 resets the
		/// maximum to the final count, and mode 4 appends strValidate as a report line. Any other
		/// mode only repaints.
		/// </summary>
		public void OnValidateEventMessage(int mode, int value, string message, string strValidate) {
			if (mode == 1)// Begin load file and put name
			{
				this.progressBar1.Maximum = value;
				this.progressBar1.Value = 0;
				this.labelProgress.Text = message;
			}
			else if (mode == 2)// readloop process find  name only
			{
				this.progressBar1.Increment(value);
				this.labelProgress.Text = message;
			}
			else if (mode == 3)// end file count point record only
			{
				this.progressBar1.Maximum = value;
			}
			else if (mode == 4) {
				string strReport = this.txtValiadteReport.Text;
				strReport += strValidate + Environment.NewLine;
				this.txtValiadteReport.Text = strReport;
				this.txtValiadteReport.Invalidate();
			}
			this.progressBar1.Invalidate();
			Application.DoEvents();
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			this.Close();
		}


		private void btnValidate_Click(object sender, System.EventArgs e) {
			this.txtValiadteReport.Text = "";
			// The box is editable, so the file it shows now is the one validated.
			m_xmlFile = this.xmlFileName.Text;
			// An empty box does nothing, and the report stays cleared.
			if (m_xmlFile.Length > 0) {
				Cursor oldCur = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				// Shows 10 of 100 before the native calls start.
				this.progressBar1.Maximum = 100;
				this.progressBar1.Minimum = 0;
				this.progressBar1.Increment(10);
				this.progressBar1.Invalidate();
				System.Windows.Forms.Application.DoEvents();

				if (this._controller._LandXmlClass == null) {
					this._controller._LandXmlClass = new CSUnmanagedLandXmlClass();
				}
				// An empty result means no schema was found: the label is cleared and validation
				// is skipped.
				string strSchemaFile = this._controller._LandXmlClass.FindSchemaFileName(m_xmlFile);
				if (strSchemaFile.Length > 0) {
					this.lblSchemaFile.Text = strSchemaFile;
					this.progressBar1.Value = 50;
					// A native result of 1 counts as a pass, and the increment of 100 fills the
					// bar because Increment stops at Maximum. Any other result leaves the bar at
					// 50.
					if (this._controller._LandXmlClass.ValidateXmlSchemaFile(m_xmlFile, strSchemaFile) == 1) {
						this.progressBar1.Increment(100);
						this.progressBar1.Invalidate();
						System.Windows.Forms.Application.DoEvents();
					}
					else {
						this.progressBar1.Increment(0);
						this.progressBar1.Invalidate();
						System.Windows.Forms.Application.DoEvents();
					}
				}
				else {
					this.lblSchemaFile.Text = "";
				}
			}
		}
	}
}
