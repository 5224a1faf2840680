using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace LandXmlController.Tests {
	/// <summary>
	/// Opens the dialog as the host does and runs a test's steps once it is shown. A timer closes
	/// every other modal window (message boxes) that the steps open.
	/// </summary>
	static class Ui {
		public static int Show(LandXmlController controller, Action<LandXmlDialog> steps) {
			LandXmlDialog dlg = controller.dlg;
			Exception failure = null;
			Timer closer = new Timer { Interval = 200 };
			closer.Tick += delegate {
				foreach (Form form in Application.OpenForms)
					if (form.Modal && form != dlg) { form.Close(); return; }
			};
			EventHandler shown = null;
			shown = delegate {
				dlg.Shown -= shown;
				closer.Start();
				try { steps(dlg); }
				catch (Exception e) { failure = e; }
				closer.Stop();
				// The windows that the steps opened beside the dialog.
				foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
					if (form != dlg) form.Close();
				if (dlg.DialogResult == DialogResult.None) dlg.Close();
			};
			dlg.Shown += shown;
			int result = controller.showDialog();
			if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
			return result;
		}

		public static T Find<T>(Control parent, string name) where T : Control {
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static T Field<T>(object owner, string name) {
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>The mouse enters a cell, as before a right click opens the context menu.</summary>
		public static void Hover(DataGridView grid, int column, int row) {
			typeof(DataGridView).GetMethod("OnCellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
		}
	}
}
