/*
 * Shared hub between the native reader, LandXmlDialog and ValidateForm. It holds the translation
 * table, the material lists, the tracked groups, the missing-model records and an accumulated info
 * log. It also keeps the native wrapper, which ValidateForm creates on first use. Progress
 * callbacks pass through set_* methods to the dialogs as mode codes: 1 begin, 2 step, 3 end, 4
 * report text. The main dialog exists from construction. The validate dialog must be assigned
 * before any set_Validate_* call, because only OnValidateEventMessage checks it for null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;




namespace LandXmlController {
	public enum GROUP_TYPE { OTHER_GROUP, SURFACE, BREAKLINE, NETWORK, ALIGNMENT, POINT_FEATURE, LINE_FEATURE };
	public enum CUT_MODE { NO_CUT, CUT, WELD, CUT_DONT_INSERT, WELD_DONT_INSERT, INSERT_FOR_CUTTING };
	public delegate string getTranslationDelegate(string s);

	public class LandXmlController {
		/// <summary>
		/// Stays null until ValidateForm's Validate button creates it; it is then kept here for
		/// reuse.
		/// </summary>
		public CSUnmanagedLandXmlClass _LandXmlClass=null ;

		public Dictionary<string, string> translations {
			get { return _translations; }
			set { _translations = value; }
		}
		public List<string> materialList {
			get { return _materialList; }
			set { _materialList = value; }
		}
		public List<string> materialLocalList {
			get { return _materialLocalList; }
			set { _materialLocalList = value; }
		}
		// track groups in a landxml file
		public List<MgdPluginGroup> _LandXmlGroups = new List<MgdPluginGroup>();
		/// <summary>
		/// Copied onto the dialog each time showDialog runs, so a callback assigned later takes
		/// effect on the next show.
		/// </summary>
		public getTranslationDelegate getTranslationCb;
		public string m_GroupName;
		public string m_inforLog = string.Empty;
		public int m_inforMode;
		public LandXmlDialog dlg;
		public ValidateForm dlg_validate=null;
		/// <summary>
		/// Static, so every controller instance shares it; ValidateForm reads it to make chosen
		/// files relative to the drawing's folder.
		/// </summary>
		private static string currentDwgPath = string.Empty;

		private Dictionary<string, string> _translations = new Dictionary<string, string>();

		private List<string> _materialList = new List<string>();
		private List<string> _materialLocalList=new List<string>();



		public string m_VDCFilePath=string.Empty;
		public string m_VDCGroup=string.Empty;

		// holds missing file name: file owner list
		private Dictionary<string, List<MgdPluginGroup>> _missingModels = new Dictionary<string, List<MgdPluginGroup>>();

		// -------------------------------------------------- public interface --------------------------------------------------

		// constructor
		public LandXmlController() {
			dlg = new LandXmlDialog(this);
		}

		public static void SetCurrentDwgName(string path)
		{
			currentDwgPath = path;
		}

		public static string GetCurrentDwgName() {
			return currentDwgPath;
		}

		public int showDialog() {
			dlg.getTranslationCb = getTranslationCb;
			// Returns the DialogResult as its integer value.
			return (int)(dlg.ShowDialog());
		}

		private string _helpFilePath;
		public string helpFilePath {
			get { return _helpFilePath; }
			set { _helpFilePath = value; }
		}
		public void showHelp() {
			// Hands the path to the shell, which opens it with its associated application.
			System.Diagnostics.Process.Start(_helpFilePath);

		}
		/// <summary>
		/// Returns the input unchanged when no translation exists; if the lookup throws (for
		/// example on a null key), shows the error and returns an empty string.
		/// </summary>
		public string getTranslation(string genericString)
		{
			try
			{
				string ret = genericString;
				if (translations.ContainsKey(genericString))
				{
					ret = translations[genericString];
				}
				return ret;
			}
			catch (System.Exception caught)
			{
				MessageBox.Show(caught.Message + caught.StackTrace);
				return "";
			}
		}
		public void OnReaderEventMessage(int mode, int value, string message) {
			dlg.OnReaderEventMessage(mode, value, message);
		}

		public void OnValidateEventMessage(int mode, int value, string message, string strValidate) {
			if (dlg_validate != null)
				dlg_validate.OnValidateEventMessage(mode, value, message, strValidate);
		}

		public Dictionary<string, List<MgdPluginGroup>> missingModels {
			get { return _missingModels; }
			set { _missingModels = value; }
		}



		private enum MISSING_FILE_STATUS { NOT_MISSING, MISSING_FIRST, MISSING_SECOND };

		/// <summary>
		/// Classifies a path: an empty path or an existing file is NOT_MISSING, and a missing file
		/// is MISSING_FIRST unless its path is already a key in _missingModels, which makes it
		/// MISSING_SECOND. A null path throws inside the try, shows the error and yields
		/// NOT_MISSING.
		/// </summary>
		private MISSING_FILE_STATUS checkFileExist(string filePathName) {
			try
			{
				MISSING_FILE_STATUS errCode = MISSING_FILE_STATUS.NOT_MISSING;
				if (filePathName.Length == 0)
					return errCode;

				Boolean fExists = System.IO.File.Exists(filePathName);
				if (!fExists)
				{
					if (!_missingModels.ContainsKey(filePathName))
					{
						// file is missing and has not been recorded before
						errCode = MISSING_FILE_STATUS.MISSING_FIRST;
					}
					else
					{
						// file is missing and has been recorded before
						errCode = MISSING_FILE_STATUS.MISSING_SECOND;
					}
				}
				return errCode;
			}
			catch (System.Exception caught)
			{
				MessageBox.Show(caught.Message + caught.StackTrace);
				return MISSING_FILE_STATUS.NOT_MISSING;
			}
		}



		public void ReportError(string message, string title) {
			// The message is always stored on the dialog, even when no box is shown.
			dlg.LastErrorMessage = message;

			if (!dlg.SupportsErrorHandling)
				// due to thread issue with Civil3D; use this instead of form itself
				MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public bool set_GroupLandXmlModel(string strLandXmlFile, string strGroup, int mode, List<MgdPluginGroup> mgdXmlGroups) {
			return dlg.set_GroupLandXmlModel(strLandXmlFile, strGroup, mode, mgdXmlGroups);
		}

		public List<MgdPluginGroup> getGroups() {
			return _LandXmlGroups;
		}

		/// <summary>
		/// Encodes where the name was found: a position in materialList becomes a negative value
		/// -(pos+1), and a position in materialLocalList is returned as is. For example, position 1
		/// in materialList gives -2, and position 2 in materialLocalList gives 2. A name in neither
		/// list gives -1.
		/// </summary>
		public int getMaterialIndex(string materialName) {
			try
			{
				int materialIndex = -1;

				int pos = -1;
				pos = materialList.FindIndex(delegate(string i) { return i == materialName; });
				if (pos != -1)
					materialIndex = - (pos + 1);
				else
				{
					pos = materialLocalList.FindIndex(delegate(string i) { return i == materialName; });
					materialIndex =  pos;
				}
				return materialIndex;
			}
			catch (System.Exception caught)
			{
				MessageBox.Show(caught.Message + caught.StackTrace);
				return -1;
			}
		}

		/// <summary>
		/// Only 0, 1 and 2 are mapped; any other integer, including values that would match
		/// CUT_DONT_INSERT and later, falls back to NO_CUT.
		/// </summary>
		public CUT_MODE convertCutMode(int mode) {
			CUT_MODE cutMode = CUT_MODE.NO_CUT;
			switch (mode) {
				case 0:
					cutMode = CUT_MODE.NO_CUT;
					break;
				case 1:
					cutMode = CUT_MODE.CUT;
					break;
				case 2:
					cutMode = CUT_MODE.WELD;
					break;
			}
			return cutMode;
		}
		/// <summary>
		/// Integers 0 to 6 follow the enum's declaration order; anything else becomes OTHER_GROUP.
		/// </summary>
		public GROUP_TYPE convertGroupType(int mode) {
			GROUP_TYPE GroupType = GROUP_TYPE.OTHER_GROUP;
			switch (mode) {
				case 0:
					GroupType = GROUP_TYPE.OTHER_GROUP;
					break;
				case 1:
					GroupType = GROUP_TYPE.SURFACE;
					break;
				case 2:
					GroupType = GROUP_TYPE.BREAKLINE;
					break;
				case 3:
					GroupType = GROUP_TYPE.NETWORK;
					break;
				case 4:
					GroupType = GROUP_TYPE.ALIGNMENT;
					break;
				case 5:
					GroupType = GROUP_TYPE.POINT_FEATURE;
					break;
				case 6:
					GroupType = GROUP_TYPE.LINE_FEATURE;
					break;
			}
			return GroupType;
		}

		/// <summary>
		/// A non-empty string is appended as a new line, and an empty string clears the whole log.
		/// The mode is overwritten on every call.
		/// </summary>
		public void set_InforLog(string InforLog, int nMode) {
			if (InforLog.Length > 0) {
				m_inforLog += InforLog;
				m_inforLog += Environment.NewLine;
			}
			else
				m_inforLog = string.Empty;
			m_inforMode = nMode;
		}

		public void set_ProcessInfor(string ProcessInfor) {
			// Sends the end code 3 with a count of 0.
			dlg.OnReaderEventMessage(3, 0, ProcessInfor);

		}


		/// <summary>
		/// Mode 1 passes the total object count as the value, and modes 2 and 3 pass the current
		/// count.
		/// </summary>
		public void set_BeginProcess(string ProcessInfor, int numtTotalObject) {
			dlg.OnReaderEventMessage(1, numtTotalObject, ProcessInfor);
		}
		public void set_RunProcess(string ProcessInfor, int numtObject) {
			dlg.OnReaderEventMessage(2, numtObject, ProcessInfor);
		}
		public void set_EndProcess(string ProcessInfor, int numtObject) {
			dlg.OnReaderEventMessage(3, numtObject, ProcessInfor);
		}


		public void set_Validate_ProcessInfor(string ProcessInfor) {
			// Report text travels in the fourth argument, which ValidateForm appends to its report
			// box for mode 4; this makes the call identical to set_Validate_Report.
			dlg_validate.OnValidateEventMessage(4, 0, string.Empty, ProcessInfor);
		}
		public void set_Validate_BeginProcess(string ProcessInfor, int numtTotalObject) {
			dlg_validate.OnValidateEventMessage(1, numtTotalObject, ProcessInfor, string.Empty);
		}
		public void set_Validate_RunProcess(string ProcessInfor, int numtObject) {
			dlg_validate.OnValidateEventMessage(2, numtObject, ProcessInfor, string.Empty);
		}
		public void set_Validate_EndProcess(string ProcessInfor, int numtObject) {
			dlg_validate.OnValidateEventMessage(3, numtObject, ProcessInfor, string.Empty);
		}
		public void set_Validate_Report(string ReportInfor) {
			dlg_validate.OnValidateEventMessage(4, 0, string.Empty, ReportInfor);
		}

		public bool get_SupportsCutMode() {
			return dlg.SupportsCutMode;
		}

	}
}
