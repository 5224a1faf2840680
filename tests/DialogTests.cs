/*
 * Drives the import dialog through Ui.Show with a controller holding three groups. The tests check
 * what the grid shows, how the move buttons and context-menu items edit its DataTable, and what OK
 * writes back into the groups and the outputs. They also check the info button and its log window,
 * and that F1 opens the help file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LandXmlController.Tests {
	public class DialogTests {
		/// <summary>
		/// Two host materials and one local one, with groups whose materials are empty, local, and
		/// in neither list.
		/// </summary>
		static LandXmlController NewController() {
			LandXmlController controller = new LandXmlController();
			controller.materialList = new List<string> { "Concrete", "Asphalt" };
			controller.materialLocalList = new List<string> { "Grass" };
			controller.set_GroupLandXmlModel("site.xml", "Site", 1, new List<MgdPluginGroup> {
				new MgdPluginGroup("Ground", "", CUT_MODE.CUT, GROUP_TYPE.SURFACE, true, true, 0),
				new MgdPluginGroup("Ground_Breakline", "Grass", CUT_MODE.WELD, GROUP_TYPE.BREAKLINE, false, false, 1),
				new MgdPluginGroup("Road", "Unknown", CUT_MODE.NO_CUT, GROUP_TYPE.ALIGNMENT, true, true, 2) });
			return controller;
		}

		/// <summary>
		/// The grid is bound to a DataTable, so the tests read and edit rows through it.
		/// </summary>
		static DataTable Rows(LandXmlDialog dlg) {
			return (DataTable)Ui.Find<DataGridView>(dlg, "dataGridGroups").DataSource;
		}

		[Fact]
		public void ImportDialogShowsFileGroupNameAndOneRowAGroup() {
			LandXmlController controller = NewController();
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				Assert.Equal("site.xml", Ui.Find<TextBox>(dlg, "txtFileName").Text);
				Assert.Equal("Site", Ui.Find<TextBox>(dlg, "textBoxGroupName").Text);
				DataTable rows = Rows(dlg);
				Assert.Equal(3, rows.Rows.Count);
				// Columns run Selected, AllowModify, Group, Material, CutMode, Type, and the
				// AllowModify cell holds the inverse of the group's allowModify flag. An empty
				// material shows the first host material, Concrete, and a name in neither list
				// shows "*"; CUT, WELD and NO_CUT appear as 1, 2 and 0.
				Assert.Equal(new object[] { true, false, "Ground", "Concrete", 1, 1 }, rows.Rows[0].ItemArray);
				Assert.Equal(new object[] { false, true, "Ground_Breakline", "Grass", 2, 2 }, rows.Rows[1].ItemArray);
				Assert.Equal(new object[] { true, false, "Road", "*", 0, 4 }, rows.Rows[2].ItemArray);
			});
		}

		[Fact]
		public void OkWritesEditedRowsBackIntoGroupsAndOutputs() {
			LandXmlController controller = NewController();
			int result = Ui.Show(controller, delegate(LandXmlDialog dlg) {
				DataTable rows = Rows(dlg);
				rows.Rows[1]["Selected"] = true;
				rows.Rows[1]["AllowModify"] = false;
				rows.Rows[2]["Material"] = "Asphalt";
				rows.Rows[2]["CutMode"] = 2;
				Ui.Find<TextBox>(dlg, "textBoxGroupName").Text = "Site/Roads";
				Ui.Find<Button>(dlg, "btnOk").PerformClick();
			});
			// OK makes showDialog return 1, and the edited group name and the file name become the
			// dialog's outputs.
			Assert.Equal(1, result);
			Assert.Equal("Site/Roads", controller.dlg.GroupName);
			Assert.Equal("site.xml", controller.dlg.m_XmlFileName);
			List<MgdPluginGroup> groups = controller.getGroups();
			Assert.Equal(new[] { "Ground", "Ground_Breakline", "Road" }, groups.ConvertAll(g => g.name));
			Assert.Equal(new[] { "Concrete", "Grass", "Asphalt" }, groups.ConvertAll(g => g.materialName));
			// Indexes follow getMaterialIndex: host Concrete at position 0 gives -1, host Asphalt
			// at position 1 gives -2, and local Grass at position 0 gives 0. Road's cut mode cell,
			// set to 2, comes back as WELD.
			Assert.Equal(new[] { -1, 0, -2 }, groups.ConvertAll(g => g.m_idxMaterial));
			Assert.Equal(new[] { CUT_MODE.CUT, CUT_MODE.WELD, CUT_MODE.WELD }, groups.ConvertAll(g => g.cutMode).ToArray());
			Assert.Equal(new[] { GROUP_TYPE.SURFACE, GROUP_TYPE.BREAKLINE, GROUP_TYPE.ALIGNMENT }, groups.ConvertAll(g => g.type).ToArray());
			Assert.All(groups, g => Assert.True(g.selected));
			Assert.Equal(new[] { true, true, true }, groups.ConvertAll(g => g.allowModify));
		}

		[Fact]
		public void OkWithNoRowSelectedClearsOutputsAndLog() {
			LandXmlController controller = NewController();
			// A log entry made before the dialog opens, so the test can show that OK with nothing
			// selected empties it.
			controller.set_InforLog("read", 2);
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				foreach (DataRow row in Rows(dlg).Rows) row["Selected"] = false;
				Ui.Find<Button>(dlg, "btnOk").PerformClick();
			});
			Assert.Equal("", controller.dlg.GroupName);
			Assert.Equal("", controller.dlg.m_XmlFileName);
			Assert.Equal("", controller.m_inforLog);
			Assert.All(controller.getGroups(), g => Assert.False(g.selected));
		}

		[Fact]
		public void MoveButtonsAndContextMenuEditTheRows() {
			LandXmlController controller = NewController();
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				DataGridView grid = Ui.Find<DataGridView>(dlg, "dataGridGroups");
				DataTable rows = Rows(dlg);
				// The move buttons act on the current row, and the current row follows the row
				// that moved.
				grid.CurrentCell = grid.Rows[0].Cells[0];
				Ui.Find<Button>(dlg, "btnMoveDown").PerformClick();
				Assert.Equal("Ground_Breakline|Ground|Road", string.Join("|", Names(rows)));
				Assert.Equal(1, grid.CurrentRow.Index);
				Ui.Find<Button>(dlg, "btnMoveUp").PerformClick();
				Assert.Equal("Ground|Ground_Breakline|Road", string.Join("|", Names(rows)));
				// The first row can only move down.
				Assert.False(Ui.Find<Button>(dlg, "btnMoveUp").Enabled);
				Assert.True(Ui.Find<Button>(dlg, "btnMoveDown").Enabled);

				// The check-all items act on the column under the mouse. Column 0 is Selected and
				// column 1 is AllowModify, and each item leaves the other column as it was.
				Ui.Hover(grid, 0, 0);
				Ui.Field<ToolStripMenuItem>(dlg, "cntxMenuUnCheckAll").PerformClick();
				Assert.All(rows.Select(), r => Assert.False((bool)r["Selected"]));
				Ui.Hover(grid, 1, 0);
				Ui.Field<ToolStripMenuItem>(dlg, "cntxMenuCheckAll").PerformClick();
				Assert.All(rows.Select(), r => Assert.True((bool)r["AllowModify"]));
				Assert.All(rows.Select(), r => Assert.False((bool)r["Selected"]));

				// The selected rows take the material and cut mode of the row under the mouse.
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				grid.Rows[2].Selected = true;
				// Column 3 of row 1 is Ground_Breakline's material cell, which holds Grass, and
				// that row's cut mode is 2; the selected rows 0 and 2 copy both values.
				Ui.Hover(grid, 3, 1);
				Ui.Field<ToolStripMenuItem>(dlg, "cntxMenuSetSameMaterial").PerformClick();
				Ui.Field<ToolStripMenuItem>(dlg, "cntxMenuSetSameCutMode").PerformClick();
				Assert.Equal(new object[] { "Grass", "Grass", "Grass" }, Array.ConvertAll(rows.Select(), r => r["Material"]));
				Assert.Equal(new object[] { 2, 2, 2 }, Array.ConvertAll(rows.Select(), r => r["CutMode"]));

				// A single row can move neither way.
				rows.Rows.RemoveAt(2);
				rows.Rows.RemoveAt(1);
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				Assert.False(Ui.Find<Button>(dlg, "btnMoveDown").Enabled);
			});
		}

		static string[] Names(DataTable rows) {
			return Array.ConvertAll(rows.Select(), r => (string)r["Group"]);
		}

		[Fact]
		public void InfoButtonTurnsRedAndOpensTheLog() {
			LandXmlController controller = NewController();
			// Mode 1 entries. Each one is kept as a line ending in a newline, and the log window
			// shows them that way.
			controller.set_InforLog("first line", 1);
			controller.set_InforLog("second line", 1);
			// With error handling supported, ReportError records the message as LastErrorMessage
			// and the info button turns red.
			controller.dlg.SupportsErrorHandling = true;
			controller.ReportError("bad file", "LandXML");
			Assert.Equal("bad file", controller.dlg.LastErrorMessage);
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				Button info = Ui.Find<Button>(dlg, "btnErrors");
				Assert.Equal(Color.Red, info.BackColor);
				info.PerformClick();
				FrmErrors frm = null;
				// The click returns with the log window still open, so the test finds it among the
				// open forms; Ui.Show closes it afterwards.
				foreach (Form form in Application.OpenForms)
					if (form is FrmErrors) frm = (FrmErrors)form;
				Assert.Equal("first line" + Environment.NewLine + "second line" + Environment.NewLine, frm.txtErrors.Text);
				Assert.True(frm.txtErrors.ReadOnly);
			});
		}

		[Fact]
		public void F1OpensTheHelpFile() {
			// The help file is a shell script that creates the mark file, so the test can see that
			// it was run. This needs chmod and /bin/sh.
			string mark = Path.Combine(Path.GetTempPath(), "landxml-help-" + Guid.NewGuid());
			string help = mark + ".sh";
			File.WriteAllText(help, "#!/bin/sh\ntouch '" + mark + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + help).WaitForExit();
			LandXmlController controller = NewController();
			controller.helpFilePath = help;
			Ui.Show(controller, delegate(LandXmlDialog dlg) {
				// The platform turns F1 into WM_HELP for the focused window.
				Message wmHelp = Message.Create(dlg.Handle, 0x0053, IntPtr.Zero, IntPtr.Zero);
				// WndProc is protected on Control, so reflection is used to hand the message
				// straight to the dialog.
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { wmHelp });
				// Waits up to 50 × 100 ms for the started script to create the mark.
				for (int i = 0; i < 50 && !File.Exists(mark); i++) Thread.Sleep(100);
			});
			Assert.True(File.Exists(mark));
		}
	}
}
