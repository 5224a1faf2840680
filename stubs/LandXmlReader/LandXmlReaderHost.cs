using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LandXmlController {
	/// <summary>
	/// Stand-in for the CAD host's glue round the native reader: registers with the reader's
	/// stand-in (LandXmlReader.c) and passes each of its events to the controller's public calls.
	/// </summary>
	public static class LandXmlReaderHost {
		delegate void ReaderEvent(int kind, int value, [MarshalAs(UnmanagedType.LPWStr)] string text);

		[DllImport("LandXmlReader.dll")]
		static extern void SetReaderEventCallback(ReaderEvent callback);

		// Kept alive here, as the reader calls it long after registration.
		static ReaderEvent _callback;
		static List<MgdPluginGroup> _groups = new List<MgdPluginGroup>();

		public static void Connect(LandXmlController controller) {
			_callback = delegate(int kind, int value, string text) {
				switch (kind) {
					case 1: controller.set_BeginProcess(text, value); break;
					case 2: controller.set_RunProcess(text, value); break;
					case 3: controller.set_EndProcess(text, value); break;
					case 4:
						_groups.Add(new MgdPluginGroup(text, "", CUT_MODE.NO_CUT, controller.convertGroupType(value), true, true, _groups.Count));
						break;
					case 5:
						controller.set_InforLog(text, value == 1 ? 2 : 1);
						if (value != 1)
							controller.ReportError(text, "LandXML");
						break;
					case 6:
						// Mode 2 keeps the file and group text that the dialog shows.
						List<MgdPluginGroup> groups = _groups;
						_groups = new List<MgdPluginGroup>();
						controller.set_GroupLandXmlModel(text, "", 2, groups);
						break;
					case 7: controller.set_Validate_BeginProcess(text, value); break;
					case 8: controller.set_Validate_RunProcess(text, value); break;
					case 9: controller.set_Validate_EndProcess(text, value); break;
					case 10: controller.set_Validate_Report(text); break;
				}
			};
			SetReaderEventCallback(_callback);
		}
	}
}
