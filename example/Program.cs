using System;
using System.Collections.Generic;
using System.IO;
using LandXmlController;
using Controller = LandXmlController.LandXmlController;

/// <summary>
/// Does the CAD host's part: creates the controller, hands it a file's groups through the
/// reader, opens the dialog and prints what it returns.
/// Usage: LandXmlExample.exe [landxml-file [drawing-file]]
/// </summary>
static class Program {
	[STAThread]
	static int Main(string[] args) {
		Controller controller = new Controller();
		controller.materialList = new List<string> { "Concrete", "Asphalt", "Gravel" };
		controller.materialLocalList = new List<string> { "Grass", "Water" };
		controller.helpFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "README.md");
		Controller.SetCurrentDwgName(args.Length > 1 ? Path.GetFullPath(args[1]) : string.Empty);
		LandXmlReaderHost.Connect(controller);
		if (args.Length > 0) {
			controller.m_VDCFilePath = Path.GetFullPath(args[0]);
			controller._LandXmlClass = new CSUnmanagedLandXmlClass();
			controller._LandXmlClass.LoadXmlModel(controller.m_VDCFilePath);
		}
		int result = controller.showDialog();
		Console.WriteLine("result: " + result);
		Console.WriteLine("group name: " + controller.dlg.GroupName);
		Console.WriteLine("file: " + controller.dlg.m_XmlFileName);
		foreach (MgdPluginGroup group in controller.getGroups())
			Console.WriteLine(string.Format("{0}: material {1} ({2}), {3}, {4}, selected {5}, allowModify {6}",
				group.name, group.materialName, group.m_idxMaterial, group.cutMode, group.type, group.selected, group.allowModify));
		return 0;
	}
}
