/*
 * Runs jobs through the native reader joined by LandXmlReaderHost and checks what reaches the
 * dialog. The tests cover the groups that a reload puts into the grid and how a file that is not
 * LandXML is reported. They also cover what the validator window reports for a file that names a
 * schema it passes, one it fails, or no schema at all. Relative names resolve against the data
 * folder beside the test assembly.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LandXmlController.Tests {
	/// <summary>Jobs through the reader's stand-in, joined to the controller as the example does.</summary>
	public class ReaderTests {
		// Relative file names are taken from the drawing's folder.
		public ReaderTests() {
			// xUnit makes a new instance for each test, so this runs before every one.
			LandXmlController.SetCurrentDwgName(Data("site.dwg"));
		}

		static string Data(string name) {
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
		}

		/// <summary>
		/// Connect replaces the reader host's static callback, so the reader's events go to this
		/// controller.
		/// </summary>
		static LandXmlController Connected() {
			LandXmlController controller = new LandXmlController();
			controller.materialList.Add("Concrete");
			LandXmlReaderHost.Connect(controller);
			return controller;
		}

		[Fact]
		public void ReloadFillsTheGridWithTheFilesGroupsAndReportsAFileThatIsNotLandXml() {
			LandXmlController controller = Connected();
			// The host calls ReportError for reader errors, and with this set, ReportError records
			// LastErrorMessage.
			controller.dlg.SupportsErrorHandling = true;
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				DataGridView grid = Ui.Find<DataGridView>(dlg, "dataGridGroups");
				Button reload = Ui.Find<Button>(dlg, "btnReload");
				// A relative name is read from the drawing's folder.
				Ui.Find<TextBox>(dlg, "txtFileName").Text = "site.xml";
				reload.PerformClick();
				DataTable rows = (DataTable)grid.DataSource;
				Assert.Equal("Ground|Ground_Breakline|Design|Road A|Survey|Storm|Curb",
					string.Join("|", Array.ConvertAll(rows.Select(), r => (string)r["Group"])));
				// Ground is a surface (1) and Road A is an alignment (4), as in the dialog tests.
				// The info button is green after a clean read.
				Assert.Equal(new object[] { 1, 2, 1, 4, 5, 3, 6 }, Array.ConvertAll(rows.Select(), r => r["Type"]));
				Assert.Equal(Color.Green, Ui.Find<Button>(dlg, "btnErrors").BackColor);

				Ui.Find<TextBox>(dlg, "txtFileName").Text = Data("other.xml");
				reload.PerformClick();
				// A file that is not LandXML empties the grid and is reported as an error, and
				// reload and file selection must stay usable afterwards.
				Assert.Equal(0, rows.Rows.Count);
				Assert.Equal(Color.Red, Ui.Find<Button>(dlg, "btnErrors").BackColor);
				Assert.Contains("is not a LandXML file", dlg.LastErrorMessage);
				Assert.True(reload.Enabled);
				Assert.True(Ui.Find<Button>(dlg, "btnSelectFile").Enabled);
			});
		}

		/// <summary>Tools > LandXML Data Validator on the dialog's file, then Validate.</summary>
		static ValidateForm Validate(LandXmlDialog dlg, string file) {
			Ui.Find<TextBox>(dlg, "txtFileName").Text = file;
			Ui.Field<ToolStripMenuItem>(dlg, "validateToolStripMenuItem").PerformClick();
			// The validator opens without blocking the click and is looked up by its form name.
			ValidateForm validator = (ValidateForm)Application.OpenForms["ValidateForm"];
			Ui.Find<Button>(validator, "btnValidate").PerformClick();
			return validator;
		}

		[Fact]
		public void ValidatorChecksTheFileAgainstTheSchemaItNames() {
			LandXmlController controller = Connected();
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				ValidateForm validator = Validate(dlg, "site.xml");
				// The schema path comes from the XML file itself and is shown resolved against the
				// data folder.
				Assert.Equal(Data("site.xsd"), Ui.Find<Label>(validator, "lblSchemaFile").Text);
				Assert.EndsWith("site.xml is valid against " + Data("site.xsd") + Environment.NewLine, validator.txtValiadteReport.Text);
				// A valid file runs the progress bar to its maximum.
				Assert.Equal(validator.progressBar1.Maximum, validator.progressBar1.Value);
				validator.Close();

				validator = Validate(dlg, "invalid.xml");
				string[] report = validator.txtValiadteReport.Lines;
				// Each problem is a line giving the full file path, the line number and the schema
				// message, and a last line counts the problems.
				Assert.StartsWith(Data("invalid.xml") + ", line 4: Element '{http://www.landxml.org/schema/LandXML-1.2}Surface': The attribute 'name' is required", report[0]);
				Assert.StartsWith(Data("invalid.xml") + ", line 5: Element '{http://www.landxml.org/schema/LandXML-1.2}Alignment'", report[1]);
				Assert.EndsWith("is not valid against " + Data("site.xsd") + ": 2 problem(s)", report[2]);
				// Problems stop the progress bar short of its maximum.
				Assert.True(validator.progressBar1.Value < validator.progressBar1.Maximum);

				// A name typed into the box is the one validated.
				Ui.Find<TextBox>(validator, "xmlFileName").Text = Data("site.xml");
				Ui.Find<Button>(validator, "btnValidate").PerformClick();
				Assert.EndsWith("site.xml is valid against " + Data("site.xsd") + Environment.NewLine, validator.txtValiadteReport.Text);
			});
		}

		[Fact]
		public void ValidatorValidatesNothingForAFileThatNamesNoSchema() {
			LandXmlController controller = Connected();
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				ValidateForm validator = Validate(dlg, "other.xml");
				// Without a schema reference, the validator names no schema and writes no report.
				Assert.Equal("", Ui.Find<Label>(validator, "lblSchemaFile").Text);
				Assert.Equal("", validator.txtValiadteReport.Text);
			});
		}
	}
}
