/*
 * Shows the groups of a LandXml file in a grid so the user can choose which to import and set each
 * group's material, cut mode and lock before pressing OK. The constructor builds the fixed lookup
 * tables. set_GroupLandXmlModel stores the groups, and UpdateGUI (run on Load or on later calls
 * once the dialog is active) rebuilds the grid table, its combo columns and the material list,
 * then adds one row per group while refilling _controller._LandXmlGroups with the same objects in
 * the same order. btnOk_Click copies row i back onto group i, so the grid rows and that list must
 * stay index-aligned. Browse and Reload start the reader through loadXmlFile; the reader reports
 * progress through OnReaderEventMessage and its groups through set_GroupLandXmlModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

namespace LandXmlController {
    public partial class LandXmlDialog : Form
    {
        
    #region --- Members -------------------------------------------------------


        /// <summary>
        /// Callback used by _() to translate texts; while it is null, texts keep their English
        /// keys. Other texts go through _controller.getTranslation instead.
        /// </summary>
        public getTranslationDelegate getTranslationCb;

        /// <summary>
        /// Shared with the reader and other forms: it holds the material lists, _LandXmlGroups, the
        /// info log, the pasted-file path and the reader instance this dialog reads and writes.
        /// </summary>
        LandXmlController _controller;
        /// <summary>
        /// Holds the references passed to set_GroupLandXmlModel, not copies of the objects.
        /// UpdateGUI edits their material names in place and builds one grid row per entry.
        /// </summary>
        private List<MgdPluginGroup> m_mgdXmlGroups = new List<MgdPluginGroup>();
        /// <summary>
        /// Becomes true in Load and in ShowDialog. Until then, reader progress is ignored and
        /// set_GroupLandXmlModel only stores its data, leaving Load's UpdateGUI to show it.
        /// </summary>
        bool m_isGUIActive = false;
        string m_strGroupName;
        string m_strLandXmlFile;
        /// <summary>
        /// Picks which text boxes UpdateGUI refills: 1 sets both the file and the group name, 0
        /// sets only the file, and any other value sets neither.
        /// </summary>
        int m_mode;
        public bool isInitialized
        {
            get { return _isInitialized; }
            set { _isInitialized = value; }
        }
        public bool SupportsErrorHandling = false;
        public bool CanChangeFilename = true;
        /// <summary>
        /// Must be set before UpdateGUI runs, because initDataTable and initDialog read it to
        /// decide whether the AllowModify and CutMode columns exist; every column index used by the
        /// context menu depends on it.
        /// </summary>
        public bool SupportsCutMode = true;
        public string GroupName;
        public string LastErrorMessage = "";
        public string m_XmlFileName;
        /// <summary>
        /// Data source of the grid, rebuilt by initDataTable on each UpdateGUI. Row i matches
        /// _controller._LandXmlGroups[i] when OK is pressed.
        /// </summary>
        private DataTable _dt = new DataTable();
        /// <summary>
        /// Lookup tables behind the combo columns: each maps a stored value to the text shown in
        /// the grid.
        /// </summary>
        private DataTable _cutModeDt = new DataTable();
        private DataTable _materialsDt = new DataTable();
        private DataTable _groupTypeDt = new DataTable();
        private DataTable _groupNameDt = new DataTable();
        private bool _isInitialized = false;
        /// <summary>
        /// Saved by loadXmlFile before it shows the wait cursor, and restored by UpdateGUI once the
        /// reader has reported its groups.
        /// </summary>
        private Cursor _oldCursor;
        /// <summary>
        /// Grid width at the end of the last adjustColumns; the difference from the current width
        /// is what gets spread over the columns.
        /// </summary>
        private int _gridWidth;
        /// <summary>
        /// Set while adjustColumns runs so that a SizeChanged raised during the resize does not
        /// start a second adjustment.
        /// </summary>
        private bool _adjustIsRunning;
        /// <summary>
        /// Last cell the pointer entered. The context menu handlers read its column to pick the
        /// action and its row as the source row; RowIndex is -1 for a header cell.
        /// </summary>
        private DataGridViewCellEventArgs mouseLocation;

    #endregion

    #region --- Initialization ------------------------------------------------

        /// <summary>
        /// _controller must be assigned before the init calls, because the cut mode and type tables
        /// take their texts from _controller.getTranslation. The grid's own table is built later,
        /// in EnsureInitialized.
        /// </summary>
        public LandXmlDialog(LandXmlController Controller)
        {
            InitializeComponent();
            _controller = Controller;
            initCutModeDataTable();
            initGroupTypeDataTable();
            initMaterialsDataTable();
            initGroupNameDataTable();
        }


        /// <summary>
        /// Translates through getTranslationCb when one is set and otherwise returns s unchanged.
        /// </summary>
        private string _(string s)
        {
            if (this.getTranslationCb == null) return s;
            return this.getTranslationCb(s);
        }

        private void setTexts()
        {
            this.Text = _controller.getTranslation("LandXml dialog");
            this.lblFileName.Text = _("File");
            this.btnSelectFile.Text = _("Browse...");
            this.lblGroups.Text = _controller.getTranslation("Groups");
            this.btnErrors.Text = _controller.getTranslation("Info")+" ...";
            this.btnHelp.Text = _controller.getTranslation("Help") + " ...";
            this.btnCancel.Text = _controller.getTranslation("Cancel");
            // The key uses a backslash, and every backslash in the translated text is then turned
            // into '/', so the hint shows '/' whatever the translation writes.
            this.label1.Text = _("Group name: (Use '\\' to specify also subgroup)");
            this.label1.Text = this.label1.Text.Replace("\\", "/");
            this.cntxMenuCheckAll.Text = _controller.getTranslation("Check All");
            this.cntxMenuUnCheckAll.Text = _controller.getTranslation("Uncheck All");
            this.cntxMenuSetSameMaterial.Text = _controller.getTranslation("Set Same Material");
            this.cntxMenuSetSameCutMode.Text = _controller.getTranslation("Set Same Cut Mode");
        }

        /// <summary>
        /// Binds _dt to the grid and replaces the columns generated for Group, Material, CutMode
        /// and Type with combo columns at the same positions. Removing by name needs the generated
        /// columns, so initDataTable must have run first. Any exception is shown in a message box
        /// rather than passed on.
        /// </summary>
        private void initDialog()
        { 
            try{
                _gridWidth = dataGridGroups.Width;
                openFileDialog1.FileName = "*.xml";

                openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                dataGridGroups.DataSource = _dt;
                // data grid columns at runtime

                int offset;
                // check box column
                if (SupportsCutMode) 
                    offset = 2; 
                else
                    offset = 1; 

                // group name combo box columns
                DataGridViewComboBoxColumn comboGroupBoxCol = new DataGridViewComboBoxColumn();
                // Stores the raw group name but shows the text from translateGroupName; as a
                // read-only column with no drop-down, it acts as a translated label.
                comboGroupBoxCol.DataSource = _groupNameDt;
                comboGroupBoxCol.Name = "Group";
                comboGroupBoxCol.ValueMember = "GroupNameValue";
                comboGroupBoxCol.DisplayMember = "GroupNameDescr";
                comboGroupBoxCol.DataPropertyName = "Group";   // ref table column name
                comboGroupBoxCol.HeaderText = _controller.getTranslation("Group");
                comboGroupBoxCol.ReadOnly = true;
                comboGroupBoxCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                dataGridGroups.Columns.Remove("Group");
                dataGridGroups.Columns.Insert(offset++, comboGroupBoxCol);

                // material combo box columns
                comboGroupBoxCol = new DataGridViewComboBoxColumn();
                // Value and display are the same string, so a Material cell holds a plain name
                // from initMaterials. UpdateGUI turns any name missing from that list into "*"
                // before adding the row.
                comboGroupBoxCol.DataSource = _materialsDt;
                comboGroupBoxCol.Name = "Material";
                comboGroupBoxCol.ValueMember = "Material";
                comboGroupBoxCol.DisplayMember = "Material";
                comboGroupBoxCol.DataPropertyName = "Material"; // ref table column name
                comboGroupBoxCol.HeaderText = _controller.getTranslation("Material");
                dataGridGroups.Columns.Remove("Material");
                dataGridGroups.Columns.Insert(offset++, comboGroupBoxCol);

                // cutmode combo box columns
                if (SupportsCutMode)
                {
                    comboGroupBoxCol = new DataGridViewComboBoxColumn();
                    // The cell holds the integer cut value; the table maps 0, 1 and 2 to the No
                    // Cut, Cut and Weld texts.
                    comboGroupBoxCol.DataSource = _cutModeDt;
                    comboGroupBoxCol.Name = "CutMode";
                    comboGroupBoxCol.ValueMember = "CutValue";
                    comboGroupBoxCol.DisplayMember = "CutDescr";
                    comboGroupBoxCol.DataPropertyName = "CutMode";  // ref table column name
                    comboGroupBoxCol.HeaderText = _controller.getTranslation("Cut Mode");
                    if (!this.SupportsCutMode)
                    {
                        comboGroupBoxCol.ReadOnly = true;
                        comboGroupBoxCol.DefaultCellStyle.BackColor = Color.LightGray;
                        comboGroupBoxCol.DefaultCellStyle.ForeColor = Color.DarkGray;
                        comboGroupBoxCol.DefaultCellStyle.SelectionBackColor = Color.LightGray;
                        comboGroupBoxCol.DefaultCellStyle.SelectionForeColor = Color.DarkGray;
                    }
                    dataGridGroups.Columns.Remove("CutMode");
                    dataGridGroups.Columns.Insert(offset++, comboGroupBoxCol);
                }
                // grouptype combo box column
                comboGroupBoxCol = new DataGridViewComboBoxColumn();
                // Read-only like the Group column; it shows the text mapped from the integer group
                // type stored in the cell.
                comboGroupBoxCol.DataSource = _groupTypeDt;
                comboGroupBoxCol.Name = "Type";
                comboGroupBoxCol.ValueMember = "GroupTypeValue";
                comboGroupBoxCol.DisplayMember = "GroupTypeDescr";
                comboGroupBoxCol.DataPropertyName = "Type";   // ref table column name
                comboGroupBoxCol.HeaderText = _controller.getTranslation("Type");
                comboGroupBoxCol.ReadOnly = true;
                comboGroupBoxCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                
                dataGridGroups.Columns.Remove("Type");
                dataGridGroups.Columns.Insert(offset++, comboGroupBoxCol);

                
                // Columns size
                dataGridGroups.Columns["Selected"].Width = 60;
                if (SupportsCutMode)
                    dataGridGroups.Columns["AllowModify"].Width = 60;
                dataGridGroups.Columns["Group"].Width = 180;
                dataGridGroups.Columns["Material"].Width = 90;
                if (SupportsCutMode)
                    dataGridGroups.Columns["CutMode"].Width = 90;
                dataGridGroups.Columns["Type"].Width = 100;

                //grid column header name
                dataGridGroups.Columns["Selected"].HeaderText = _controller.getTranslation("Selected");
                // The AllowModify column holds the inverse of a group's allowModify (see UpdateGUI
                // and btnOk_Click), so a ticked cell means the group is locked, matching this
                // header.
                if (SupportsCutMode)
                    dataGridGroups.Columns["AllowModify"].HeaderText = _controller.getTranslation("Locked");

                // tooltips
                toolTip1.SetToolTip(btnMoveUp, _("Move row up"));
                toolTip1.SetToolTip(btnMoveDown, _("Move row down"));
                btnErrors.BackColor = SystemColors.Control;

                setTexts();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Only the rows are cleared; the two columns are added on every call, so this runs once,
        /// from the constructor. A second call would fail the duplicate column name check of the
        /// DataTable.
        /// </summary>
        private void initCutModeDataTable()
        {
            _cutModeDt.Clear();

            DataColumn dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.Int32");
            dataColumn1.AllowDBNull = false;
            dataColumn1.Caption = "CutValue";
            dataColumn1.ColumnName = "CutValue";
            dataColumn1.DefaultValue = 1;
            _cutModeDt.Columns.Add(dataColumn1);

            dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.String");
            dataColumn1.AllowDBNull = false;
            dataColumn1.Caption = "CutDescr";
            dataColumn1.ColumnName = "CutDescr";
            dataColumn1.DefaultValue = "";
            _cutModeDt.Columns.Add(dataColumn1);

            // Row order gives the drop-down order; each value is what a grid CutMode cell stores
            // and what btnOk_Click passes to convertCutMode.
            DataRow cutModeRow = _cutModeDt.NewRow();
            cutModeRow["CutValue"] = 0;
            cutModeRow["CutDescr"] = _controller.getTranslation("No Cut");
            _cutModeDt.Rows.Add(cutModeRow);

            cutModeRow = _cutModeDt.NewRow();
            cutModeRow["CutValue"] = 1;
            cutModeRow["CutDescr"] = _controller.getTranslation("Cut");
            _cutModeDt.Rows.Add(cutModeRow);

            cutModeRow = _cutModeDt.NewRow();
            cutModeRow["CutValue"] = 2;
            cutModeRow["CutDescr"] = _controller.getTranslation("Weld");
            _cutModeDt.Rows.Add(cutModeRow);

            cutModeRow = _cutModeDt.NewRow();
            cutModeRow["CutValue"] = 0;
            cutModeRow["CutDescr"] = _controller.getTranslation("");
            _cutModeDt.Rows.Add(cutModeRow);            
        }

        /// <summary>
        /// Only the columns are created here; UpdateGUI fills one row per group, mapping the raw
        /// name to its translated text.
        /// </summary>
        private void initGroupNameDataTable()
        {
            _groupNameDt.Clear();

            DataColumn dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.String");
            dataColumn1.AllowDBNull = false;
            dataColumn1.Caption = "GroupNameValue";
            dataColumn1.ColumnName = "GroupNameValue";
            dataColumn1.DefaultValue = 1;
            _groupNameDt.Columns.Add(dataColumn1);

            dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.String");
            dataColumn1.AllowDBNull = false;
            dataColumn1.Caption = "GroupNameDescr";
            dataColumn1.ColumnName = "GroupNameDescr";
            dataColumn1.DefaultValue = "";
            _groupNameDt.Columns.Add(dataColumn1);
        }

        /// <summary>
        /// Maps the integer type stored in a grid row to its shown text; like the cut mode table,
        /// its columns are added on each call, so it runs once from the constructor.
        /// </summary>
        private void initGroupTypeDataTable()
        {
            _groupTypeDt.Clear();

            DataColumn dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.Int32");
            dataColumn1.AllowDBNull = false;
            dataColumn1.Caption = "GroupTypeValue";
            dataColumn1.ColumnName = "GroupTypeValue";
            dataColumn1.DefaultValue = 1;
            _groupTypeDt.Columns.Add(dataColumn1);

            dataColumn1 = new DataColumn();
            dataColumn1.DataType = System.Type.GetType("System.String");
            dataColumn1.AllowDBNull = false;
            dataColumn1.Caption = "GroupTypeDescr";
            dataColumn1.ColumnName = "GroupTypeDescr";
            dataColumn1.DefaultValue = "";
            _groupTypeDt.Columns.Add(dataColumn1);

            DataRow typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 0;
            typeRow["GroupTypeDescr"] = _controller.getTranslation("Other Group");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 1;
            typeRow["GroupTypeDescr"] = _controller.getTranslation("Surface");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 2;
            typeRow["GroupTypeDescr"] = _controller.getTranslation("Breakline");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 3;
            typeRow["GroupTypeDescr"] = _controller.getTranslation("Pipe Network");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 4;
            typeRow["GroupTypeDescr"] = _controller.getTranslation("Alignment");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 5;
            // Types 5 and 6 get fixed English text; the other descriptions go through
            // getTranslation.
            typeRow["GroupTypeDescr"] = ("Point feature");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 6;
            typeRow["GroupTypeDescr"] = ("Line feature");
            _groupTypeDt.Rows.Add(typeRow);

            typeRow = _groupTypeDt.NewRow();
            typeRow["GroupTypeValue"] = 7;
            typeRow["GroupTypeDescr"] = _controller.getTranslation("");
            _groupTypeDt.Rows.Add(typeRow);
        }

        /// <summary>
        /// Creates only the single Material column; initMaterials refills the rows whenever
        /// UpdateGUI runs.
        /// </summary>
        private void initMaterialsDataTable()
        {
            // material 
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Material";
            dataColumn.ColumnName = "Material";
            dataColumn.DefaultValue = "";
            _materialsDt.Columns.Add(dataColumn);
        }

        /// <summary>
        /// Row 0 is "*", followed by the controller's materials and then its local materials, so a
        /// name present in both lists appears twice. UpdateGUI depends on "*" being row 0 when it
        /// picks Rows[1] as the default material.
        /// </summary>
        private void initMaterials()
        {
            _materialsDt.Clear();

            DataRow materialRow = _materialsDt.NewRow();
            materialRow["Material"] = "*";
            _materialsDt.Rows.Add(materialRow);

            foreach (String material in _controller.materialList)
            {
                materialRow = _materialsDt.NewRow();
                materialRow["Material"] = material;
                _materialsDt.Rows.Add(materialRow);
            }
            // local materials
            foreach (String material in _controller.materialLocalList)
            {
                materialRow = _materialsDt.NewRow();
                materialRow["Material"] = material;
                _materialsDt.Rows.Add(materialRow);
            }
        }

        /// <summary>
        /// Rebuilt from scratch on every UpdateGUI. The column order Selected, [AllowModify],
        /// Group, Material, [CutMode], Type must stay in step with the offsets in initDialog and
        /// the column cases in the context menu handlers.
        /// </summary>
        private void initDataTable()
        {
            _dt.Clear();
            _dt.Columns.Clear();

            // Selected 
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Selected";
            dataColumn.ColumnName = "Selected";
            // New rows start as selected for import, unless UpdateGUI sets the value from the
            // group.
            dataColumn.DefaultValue = true;
            _dt.Columns.Add(dataColumn);

            // Lock/Unlock ModifyCut 
            if (SupportsCutMode)
            {
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Boolean");
                dataColumn.AllowDBNull = false;
                dataColumn.Caption = "Allow Modify";
                dataColumn.ColumnName = "AllowModify";
                dataColumn.DefaultValue = true;
                _dt.Columns.Add(dataColumn);
            }

            // group name
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Group";
            dataColumn.ColumnName = "Group";
            dataColumn.DefaultValue = "";
            _dt.Columns.Add(dataColumn);

            // material 
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Material";
            dataColumn.ColumnName = "Material";
            dataColumn.DefaultValue = "";
            _dt.Columns.Add(dataColumn);

            // cut mode
            if (SupportsCutMode)
            {
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Int32");
                dataColumn.AllowDBNull = false;
                dataColumn.Caption = "CutMode";
                dataColumn.ColumnName = "CutMode";
                dataColumn.DefaultValue = 0;
                _dt.Columns.Add(dataColumn);
            }
            // type
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Int32");
            dataColumn.AllowDBNull = false;
            dataColumn.Caption = "Type";
            dataColumn.ColumnName = "Type";
            dataColumn.DefaultValue = 0;
            _dt.Columns.Add(dataColumn);
            
        }


    #endregion

    #region --- Plugin interface functions ------------------------------------
        /// <summary>
        /// Progress callback from the reader. Mode 1 sets the maximum, resets the bar and shows the
        /// message; mode 2 advances the bar by value and shows the message; mode 3 only changes the
        /// maximum; other modes change nothing but still repaint.
        /// </summary>
        public void OnReaderEventMessage(int mode, int value, String message)
        {
            if (!m_isGUIActive) return;

            // if (mode = 1) then  value = progressbar max_value
            // if (mode = 2) then  value = progressbar incremental value
            // if (mode = 3) then  value = progressbar max_value

            if (mode == 1)
            {
                progressBar1.Maximum = value;
                progressBar1.Value = 0;
                this.lblProgress.Text = message;
            }
            else if (mode == 2)
            {
                progressBar1.Increment(value);
                this.lblProgress.Text = message;
            }
            else if (mode == 3)
            {
                progressBar1.Maximum = value;
            }
            progressBar1.Invalidate();
            // Processes pending window messages so the bar and label repaint while the load runs
            // on this thread; the file buttons are disabled by loadXmlFile during that time.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Rebuilds the whole grid from m_mgdXmlGroups. EnsureInitialized runs first so that the
        /// columns and material list exist before rows are added. Returns true once the grid is
        /// filled.
        /// </summary>
        public bool UpdateGUI()
        {
            EnsureInitialized();
            try
            {
                _dt.Rows.Clear();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message + e.StackTrace);
            }
            if (null == _controller) return false;

            if (m_mode == 1)
            {
                textBoxGroupName.Text = m_strGroupName;
                txtFileName.Text = m_strLandXmlFile;
            }
            else if (m_mode == 0)
            {
                txtFileName.Text = m_strLandXmlFile;
            }

            // update dialog  groups 
            _groupNameDt.Clear();
            // Refilled with the same objects in the same order as the grid rows below; btnOk_Click
            // writes row i into entry i.
            _controller._LandXmlGroups.Clear();
            for (int i = 0; i < m_mgdXmlGroups.Count; i++)
            {
                string groupTranslatedName = null;
                string groupName = m_mgdXmlGroups[i].name;

                groupTranslatedName = translateGroupName(groupName);

                DataRow groupRow = _groupNameDt.NewRow();
                groupRow["GroupNameValue"] = groupName;
                groupRow["GroupNameDescr"] = groupTranslatedName;
                _groupNameDt.Rows.Add(groupRow);
            }

            // loop all xml group
            for (int i = 0; i < m_mgdXmlGroups.Count; i++)
            {
                MgdPluginGroup mgdGroup = m_mgdXmlGroups[i];
                _controller._LandXmlGroups.Add(mgdGroup);
                // An empty material name becomes the first real material, or "*" when the list has
                // only "*". For example, with materialList ["A"] the table is ["*", "A"] and the
                // group gets "A".
                if (mgdGroup.materialName.Length == 0)
                {
                    // default material
                    if (_materialsDt.Rows.Count > 1)
                        mgdGroup.materialName = _materialsDt.Rows[1]["Material"].ToString(); // first is "*"
                    else
                        mgdGroup.materialName = "*";
                }
                // check if group-material is presente in _materialsDt 
                DataRow[] materialRow = _materialsDt.Select("material = '" + mgdGroup.materialName.Replace("'", "''") + "'");
                if (materialRow.Length == 0)
                {
                    mgdGroup.materialName = "*";
                }
                // data grid
                DataRow dataGridRow = _dt.NewRow();
                dataGridRow["Selected"] = mgdGroup.selected;
                if (SupportsCutMode)
                    dataGridRow["AllowModify"] = !mgdGroup.allowModify;
                dataGridRow["Group"] = mgdGroup.name;
                dataGridRow["Material"] = mgdGroup.materialName;
                if (SupportsCutMode)
                    dataGridRow["CutMode"] = (int)mgdGroup.cutMode;
                dataGridRow["Type"] = mgdGroup.type;
                _dt.Rows.Add(dataGridRow);
            }

            // With zero or one group, both move buttons are off. Otherwise only Down is enabled
            // here; SelectionChanged then sets both buttons from the selected row.
            if (m_mgdXmlGroups.Count <= 1)
            {
                btnMoveDown.Enabled = false;
                btnMoveUp.Enabled = false;
            }
            else
            {
                btnMoveDown.Enabled = true;
            }

            // An empty model with no group name and no file clears the info log; this compares
            // against String.Empty, so a null name or file does not count as empty.
            if ((m_mgdXmlGroups.Count == 0) && (m_strGroupName == String.Empty) && (m_strLandXmlFile == String.Empty))
            {
                _controller.m_inforLog = String.Empty;
                btnErrors.BackColor = SystemColors.Control;
            }

            // Colours the Info button from the log mode: 0 uses the default colour, 1 red and 2
            // green; any other mode keeps the current colour.
            if (_controller.m_inforLog.Length > 0)
            {
                if (_controller.m_inforMode == 0)
                    btnErrors.BackColor = SystemColors.Control;
                else if (_controller.m_inforMode == 1)
                    btnErrors.BackColor = Color.Red;
                else if (_controller.m_inforMode == 2)
                    btnErrors.BackColor = Color.Green;
            }

            adjustColumns();

            progressBar1.Value = 0;
            this.lblProgress.Text = _("Ready");
            // Ends the busy state started by loadXmlFile: the saved cursor comes back and both
            // file buttons are enabled again.
            Cursor.Current = _oldCursor;
            btnReload.Enabled = true;
            btnSelectFile.Enabled = true;
            return true;
         
        }

    #endregion

    #region --- Helper fn ------------------------------------------------
        /// <summary>
        /// Stores the file, the group name, the mode and references to the groups. The return value
        /// is false while the dialog is not yet active, since Load will show the stored data; once
        /// active, it refreshes the grid at once and returns UpdateGUI's result.
        /// </summary>
        public bool set_GroupLandXmlModel(string strLandXmlFile, string strGroupName, int mode,
                                            List<MgdPluginGroup> mgdXmlGroups)
        {
            m_strLandXmlFile = strLandXmlFile;
            m_strGroupName = strGroupName;
            m_mode = mode;


            m_mgdXmlGroups.Clear();
            for (int i = 0; i < mgdXmlGroups.Count; i++)
                m_mgdXmlGroups.Add(mgdXmlGroups[i]);


            if (!m_isGUIActive)
                return false;
            else
                return UpdateGUI();
        }

        /// <summary>
        /// Translates only the "_Breakline" part of a name that ends with it, as in
        /// "Road_Breakline" becoming "Road_" plus the translated "Breakline". Replace changes every
        /// occurrence, so "A_Breakline_Breakline" gets both parts translated.
        /// </summary>
        private string translateGroupName(string name)
        {
            string translatedName = name;
            if (name.EndsWith("_Breakline"))
            {
                translatedName = name.Replace("_Breakline", "_" + _("Breakline"));
            }
            return translatedName;
        }

        /// <summary>
        /// The order matters: initDataTable must create _dt's columns before initDialog removes the
        /// generated grid columns by name; the materials are then refilled from the controller.
        /// </summary>
        private void EnsureInitialized()
        {
            initDataTable();
            initDialog();
            initMaterials();
        }


        private void LandXmlDialog_Load(object sender, System.EventArgs e)
        {
            // Marks the dialog active before the first UpdateGUI, so later reader messages and
            // set_GroupLandXmlModel calls update the form directly.
            m_isGUIActive = true;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // Opens a cell's editor as soon as the cell is entered, so a combo cell needs one
            // click instead of two.
            dataGridGroups.EditMode = DataGridViewEditMode.EditOnEnter;
            UpdateGUI();

            // A path left in m_VDCFilePath (the pasted file) is taken once and cleared, so the
            // next Load does not take it again. A rooted path is shown relative to a rooted
            // drawing path, as PathUtil computes it; otherwise it is shown as given.
            if (_controller.m_VDCFilePath.Length > 0)
            {
                string vdcPath = _controller.m_VDCFilePath;
                _controller.m_VDCFilePath = String.Empty;

                // IsPathRooted - returns true if this is an absolute path
                if (Path.IsPathRooted(vdcPath))
                {
                    string dwgDir = LandXmlController.GetCurrentDwgName();
                    if (Path.IsPathRooted(dwgDir))
                    {
                        // RELATIVE from absolute path and rooted path
                        string basePath = PathUtil.RelativePathTo(dwgDir, vdcPath);
                        txtFileName.Text = basePath;
                    }
                    else
                    {
                        // absolute path
                        txtFileName.Text = vdcPath;// pasted file filepath
                    }
                }
                else
                {
                    // relative =  filename only 
                    txtFileName.Text = vdcPath;// pasted file filepath
                }

                // Group text textbox
                if (_controller.m_VDCGroup.Length>0)
                {
                    textBoxGroupName.Text = _controller.m_VDCGroup;
                }
                else
                {
                    // default 1
                    textBoxGroupName.Text = GroupName = "LandXml_" + Path.GetFileNameWithoutExtension(txtFileName.Text);
                }

                // Creates the reader instance when it does not exist yet; no file is loaded at
                // this point.
                if (_controller._LandXmlClass == null) _controller._LandXmlClass = new CSUnmanagedLandXmlClass();
            }


            // init progress label
            lblProgress.Text = _("Ready");
            progressBar1.Value = 0;
            // Without cut mode there is no CutMode column, so its menu item is taken out of the
            // context menu.
            if (this.SupportsCutMode == false)
                cntxtMenu.Items.Remove(this.cntxMenuSetSameCutMode);
        }

        /// <summary>
        /// Hides Form.ShowDialog rather than overriding it, so these steps run only when the call
        /// is made through a LandXmlDialog reference. Help stays reachable through F1 via
        /// HelpRequested.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            m_isGUIActive = true;
            if (!CanChangeFilename)
            {
                txtFileName.ReadOnly = true;
                btnSelectFile.Visible = false;
            }

            btnHelp.Visible = false;
            
            return base.ShowDialog();
        }

    #endregion

    #region --- Events --------------------------------------------
        private void cntxtMenuItemsetMaterial_Click(object sender, EventArgs e)
        {
            // Writing through the cell pushes the value into the bound _dt row of each selected
            // grid row.
            for (int i = 0; i < this.dataGridGroups.SelectedRows.Count; i++)
            {
                DataGridViewRow row = this.dataGridGroups.SelectedRows[i];
                row.Cells["Material"].Value = "B_Col_DBlue";
            }
        }

        /// <summary>
        /// The designer gives btnOk DialogResult.OK, so the dialog closes with OK after this
        /// handler in every case. When no row is selected, the caller finds GroupName and
        /// m_XmlFileName blank.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.GroupName = textBoxGroupName.Text;
            this.m_XmlFileName = txtFileName.Text;  
            // output 

            int selectedCount =0;
            // Assumes _controller._LandXmlGroups has an entry for every row at the same index, as
            // UpdateGUI arranges; after a row move, each group object takes the values of the row
            // now at its index.
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                DataRow row = _dt.Rows[i];
                // output 
                CUT_MODE cutMode = CUT_MODE.NO_CUT;
                if (SupportsCutMode)
                    cutMode = _controller.convertCutMode((int)row["CutMode"]);
                _controller._LandXmlGroups[i].name = row["Group"].ToString();
                _controller._LandXmlGroups[i].materialName = row["material"].ToString();
                _controller._LandXmlGroups[i].cutMode = cutMode;
                _controller._LandXmlGroups[i].type = _controller.convertGroupType((int)row["Type"]);
                _controller._LandXmlGroups[i].selected = (bool)row["Selected"];
                if (SupportsCutMode)
                    _controller._LandXmlGroups[i].allowModify = !(bool)row["AllowModify"];
                _controller._LandXmlGroups[i].m_idxMaterial = _controller.getMaterialIndex(row["material"].ToString());
                if (_controller._LandXmlGroups[i].selected)
                    selectedCount++;
            }
            // An empty selection clears the info log, tells the user and blanks both names, which
            // is how the caller sees that nothing is to be imported.
            if (selectedCount == 0)
            {
                String strMsg = "Following file " + m_XmlFileName + " - does not contains any data to be imported";
                _controller.set_InforLog(String.Empty, 0);
                MessageBox.Show(strMsg);
                GroupName = textBoxGroupName.Text = String.Empty;
                m_XmlFileName = txtFileName.Text = String.Empty;
            }
        }

        /// <summary>
        /// DataRowCollection cannot move a row, so a copy is inserted above and the original,
        /// pushed to rowIndex + 1, is removed. With rows [A, B, C] and rowIndex 1, this gives [B',
        /// A, B, C] and then [B', A, C].
        /// </summary>
        private void moveRowUp(int rowIndex)
        {
            DataRow newRow = _dt.NewRow();
            newRow.ItemArray = _dt.Rows[rowIndex].ItemArray;
            _dt.Rows.InsertAt(newRow, rowIndex - 1);
            _dt.Rows.RemoveAt(rowIndex + 1);
        }

        /// <summary>
        /// The copy goes in two places down to get past the next row, then the original is removed.
        /// With [A, B, C] and rowIndex 0, this gives [A, B, A', C] and then [B, A', C]. When
        /// rowIndex + 2 is past the end, InsertAt appends.
        /// </summary>
        private void moveRowDown(int rowIndex)
        {
            DataRow newRow = _dt.NewRow();
            newRow.ItemArray = _dt.Rows[rowIndex].ItemArray;
            _dt.Rows.InsertAt(newRow, rowIndex + 2);
            _dt.Rows.RemoveAt(rowIndex);
        }

        private void dataGridGroups_SizeChanged(object sender, EventArgs e)
        {
            if (!this._adjustIsRunning)
                adjustColumns();
        }

        /// <summary>
        /// Spreads the change in grid width evenly over all columns but the last, which gets
        /// whatever is left after the row headers, any vertical scroll bar and the other columns.
        /// For example, with 6 columns and a grid widened by 100, each of the first five gains 100
        /// / 6 = 16.
        /// </summary>
        private void adjustColumns()
        {
            int deltaWidth = dataGridGroups.Width - _gridWidth;
            int visibleCols = dataGridGroups.Columns.Count;
            if (visibleCols > 0)
            {
                _adjustIsRunning = true;
                ScrollBars sb = dataGridGroups.ScrollBars;
                int width = dataGridGroups.RowHeadersWidth;
                if ((sb == ScrollBars.Both) || (sb == ScrollBars.Vertical))
                {
                    width += SystemInformation.VerticalScrollBarWidth;
                }

                // adjust all visibile columns ecpt last one
                for (int i = 0; i < dataGridGroups.Columns.Count - 1; i++)
                {
                    DataGridViewColumn col = dataGridGroups.Columns[i];
                    col.Width += (deltaWidth / visibleCols);
                    width += col.Width;
                }
                // Gives the last column the remaining width, so the columns fill the grid exactly,
                // including the remainder lost to integer division.
                dataGridGroups.Columns[visibleCols - 1].Width = dataGridGroups.Width - width;
                _gridWidth = dataGridGroups.Width;
                _adjustIsRunning = false;
            }
        }

        /// <summary>
        /// Click on help button => show help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            _controller.showHelp();
        }

        /// <summary>
        /// Enables the menu items that fit the column of the last cell entered. When no cell has
        /// been entered yet, or for the Type column with cut mode, the items keep whatever state
        /// they had from the last opening.
        /// </summary>
        private void cntxtMenu_Opening(object sender, CancelEventArgs e)
        {
            if (mouseLocation == null)  return;
            int column = mouseLocation.ColumnIndex;
            // if (cut mode is enabled in xml reader) 
            // Selected | Locked | Group Name | Material | CutMode | Type
            // Selected | Group Name | Material | CutMode | Type
            // check where user has clicked to show corrent context menu
            if (SupportsCutMode)
            {
                switch (column)
                {
                    case 0:
                    case 1:// check/uncheck column is selected
                        cntxMenuCheckAll.Enabled = true;
                        cntxMenuUnCheckAll.Enabled = true;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 2:// grp combo box no contextmenubstrip are supported 
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 3:// material combo box
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = true;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 4:// cutmode combo box
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = true;
                        break;
                    default:// type combo box
                        break;
                }
            }
            else /* if (cut mode NOT enabled in xml reader) 
             * Selected | Group Name | Material | Type
             */
            {
                switch (column)
                {
                    case 0:// check/uncheck column is selected
                        cntxMenuCheckAll.Enabled = true;
                        cntxMenuUnCheckAll.Enabled = true;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 1:// grp combo box no contextmenubstrip are supported 
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 2:// material combo box
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = true;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 3:// type combo box
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    case 4:
                        cntxMenuCheckAll.Enabled = false;
                        cntxMenuUnCheckAll.Enabled = false;
                        cntxMenuSetSameMaterial.Enabled = false;
                        cntxMenuSetSameCutMode.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// With cut mode, column 1 is the Locked column, so Check All there ticks AllowModify on
        /// every row, which locks all groups. Without cut mode, column 0 or 1 checks Selected.
        /// </summary>
        private void cntMenuCheckAll_Click(object sender, EventArgs e)
        {

            if (mouseLocation == null) return;
            int column = mouseLocation.ColumnIndex;
            if (SupportsCutMode)
            {
                if (column == 0)
                    checkAllSelected(true);
                else if (column == 1)
                    checkAllModify(true);
            }
            else
            {
                if ((column == 0) || (column == 1))
                    checkAllSelected(true);
            }
        }

        /// <summary>
        /// Sets the flag on every row of _dt, whatever the selection; the grid shows it through its
        /// binding.
        /// </summary>
        private void checkAllSelected(bool check)
        {
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                DataRow row = _dt.Rows[i];
                row["Selected"] = check;
            }
        }

        private void checkAllModify(bool check)
        {
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                DataRow row = _dt.Rows[i];
                if (SupportsCutMode)
                    row["AllowModify"] = check;
            }
        }

        /// <summary>
        /// Mirrors cntMenuCheckAll_Click with false: it clears Selected, or clears Locked in column
        /// 1 when cut mode is on.
        /// </summary>
        private void cntMenuUnCheckAll_Click(object sender, EventArgs e)
        {
            if (mouseLocation == null) return;
            int column = mouseLocation.ColumnIndex;
            
            if (SupportsCutMode)
            {
                if (column == 0)
                    checkAllSelected(false);
                else if (column == 1)
                    checkAllModify(false);
            }
            else
            {
                if ((column == 0) || (column == 1))
                    checkAllSelected(false);
            }
           
        }

        /// <summary>
        /// The row under the pointer is the source. A header row (index -1) does nothing.
        /// </summary>
        private void cntMenuSetSameMaterial_Click(object sender, EventArgs e)
        {
            if (mouseLocation == null)  return;

            int rowIndex = mouseLocation.RowIndex;
            if (rowIndex < 0)  return;
            
            setSameMaterial(rowIndex);
        }

        /// <summary>
        /// Copies the source row's material into every selected row, using the grid row index as
        /// the index into _dt.
        /// </summary>
        private void setSameMaterial(int rowIndex)
        {
            int count = dataGridGroups.SelectedRows.Count;
            string material = _dt.Rows[rowIndex]["Material"] as string;
            for (int i = 0; i < count; i++)
            {
                int idx = dataGridGroups.SelectedRows[i].Index; // get row index
                _dt.Rows[idx]["Material"] = material;
            }
        }

        // TO SOLVE ISSUE - http://forums.codeguru.com/showthread.php?t=385829
        // when Contextmenustrip is closed, if mouse is on data grid view its events are triggered!
        // getting this workaround https://stackoverflow.com/questions/9007782/popup-window-keeps-refreshing/12518991#12518991

        private void dataGridGroups_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Records every cell the pointer enters; the value stays after the pointer leaves the
            // grid, so the menu handlers see the last cell entered.
            mouseLocation = e;
        }

        /// <summary>
        /// Shows the info log in a modeless window placed above the Info button: the button's
        /// position is turned into screen coordinates, then moved up by the window's height plus 10
        /// pixels.
        /// </summary>
        private void btnErrors_Click(object sender, EventArgs e)
        {
            FrmErrors frm = new FrmErrors(_controller);
            Point locationClient = this.PointToScreen(btnErrors.Location);
            frm.Location = new Point(locationClient.X, locationClient.Y - frm.Height - 10);
            frm.txtErrors.Text = _controller.m_inforLog;
            frm.Show();
        }

        /// <summary>
        /// Like Set Same Material: the row under the pointer gives the cut mode for all selected
        /// rows, and a header row does nothing.
        /// </summary>
        private void cntxMenuSetSameCutMode_Click(object sender, EventArgs e)
        {
            if (mouseLocation == null)  return;

            int rowIndex = mouseLocation.RowIndex;
            if (rowIndex < 0)  return;
            
            setSameCutMode(rowIndex);
        }

        /// <summary>
        /// Copies the integer cut value of the source row to every selected row, using grid indexes
        /// as _dt indexes.
        /// </summary>
        private void setSameCutMode(int rowIndex)
        {
            int count = dataGridGroups.SelectedRows.Count;
            int cutmode = (int)_dt.Rows[rowIndex]["CutMode"];
            for (int i = 0; i < count; i++)
            {
                int idx = dataGridGroups.SelectedRows[i].Index; // get row index
                _dt.Rows[idx]["CutMode"] = cutmode;
            }
        }

        private void dataGridGroups_DragOver(object sender, DragEventArgs e)
        {
            // Prints only the row and column of the last entered cell, with no separator, so row 3
            // and column 12 print as "312"; no data moves.
            Debug.Print(Environment.NewLine + "DragOver=" + mouseLocation.RowIndex.ToString() + mouseLocation.ColumnIndex.ToString());
        }

        private void dataGridGroups_DragDrop(object sender, DragEventArgs e)
        {
            Debug.Print(Environment.NewLine + "DragDrop=" + mouseLocation.RowIndex.ToString() + mouseLocation.ColumnIndex.ToString());
        }

        private void dataGridGroups_DragEnter(object sender, DragEventArgs e)
        {
            Debug.Print(Environment.NewLine + "Enter=" + mouseLocation.RowIndex.ToString() + mouseLocation.ColumnIndex.ToString());
        }

        private void dataGridGroups_DragLeave(object sender, EventArgs e)
        {
            Debug.Print(Environment.NewLine + "Leave=" + mouseLocation.RowIndex.ToString() + mouseLocation.ColumnIndex.ToString());
        }

        /// <summary>
        /// After the move, the moved row (now at rowIndex - 1) is selected and made current, so a
        /// further click keeps moving the same item. Any exception is shown in a message box.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = dataGridGroups.CurrentRow;
                int rowIndex = row.Index;
                if (rowIndex == -1) return;
                if (row != null) 
                    moveRowUp(rowIndex);

                // add data grid row selection
                dataGridGroups.ClearSelection();
                dataGridGroups.Rows[rowIndex - 1].Selected = true;
                dataGridGroups.CurrentCell = dataGridGroups.Rows[rowIndex - 1].Cells[0];
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as Move Up but downwards; the moved row ends at rowIndex + 1 and becomes the
        /// current row.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = dataGridGroups.CurrentRow;
                int rowIndex = row.Index;
                if (rowIndex == -1) return;
                if (row != null) 
                    moveRowDown(rowIndex);

                // add data grid row selection
                dataGridGroups.ClearSelection();
                dataGridGroups.Rows[rowIndex + 1].Selected = true;
                dataGridGroups.CurrentCell = dataGridGroups.Rows[rowIndex + 1].Cells[0];
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// enable the move buttons according to the selected row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridGroups_SelectionChanged(object sender, EventArgs e)
        {
            // With several rows selected, neither button applies. A single selection enables each
            // button only when a row exists in that direction.
            if (dataGridGroups.Rows.Count == 0) return;
            if (dataGridGroups.SelectedRows.Count > 1)
            {
                // multiple row selectd => disable both
                btnMoveDown.Enabled = false;
                btnMoveUp.Enabled = false;
            }
            else
            {
                // The first row can only move down and the last row only up. The first-row test
                // comes first, so a single row, which is both, can move neither way.
                if (dataGridGroups.Rows[0].Selected) // first row is selected
                {
                    // first row can be moved only down
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = dataGridGroups.Rows.Count > 1;
                }
                else if (dataGridGroups.Rows[dataGridGroups.Rows.Count - 1].Selected)  // last row is selected
                {
                    // last row can be moved only up
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = false;
                }
                else
                {
                    // ok can be moved up and down
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// or pressing F1 or Shift+F1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void LandXmlDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 still opens help even though ShowDialog hides the Help button.
            _controller.showHelp();
        }

        /// <summary>
        /// Opens the validator modeless on the resolved full path of the named file and records it
        /// on the controller as dlg_validate.
        /// </summary>
        private void validateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filepath = xmlFilePath();
            ValidateForm frm = new ValidateForm(_controller, filepath);
            _controller.dlg_validate = frm;
            frm.Show();
        }

        /// <summary>
        /// The designer gives btnCancel DialogResult.Cancel, which closes the dialog; this handler
        /// does nothing more.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // A cancelled file dialog leaves the file, the group name and the grid unchanged.
            if (DialogResult.OK != openFileDialog1.ShowDialog()) return;
            string dwgPath = LandXmlController.GetCurrentDwgName();
            // As Load does for the pasted file: relative to a rooted drawing path, and the
            // default group name from the file name.
            if (Path.IsPathRooted(dwgPath))
                txtFileName.Text = PathUtil.RelativePathTo(dwgPath, openFileDialog1.FileName);
            else
                txtFileName.Text = openFileDialog1.FileName;
            textBoxGroupName.Text = GroupName = "LandXml_" + Path.GetFileNameWithoutExtension(txtFileName.Text);
            // The reader gets the absolute path from the file dialog, not the possibly relative
            // text in the box.
            loadXmlFile(openFileDialog1.FileName);
        }

        /// <summary>
        /// Reloads the file named in the box, resolved against the drawing's folder by xmlFilePath.
        /// </summary>
        private void buttonReload_Click(object sender, EventArgs e)
        {
            loadXmlFile(xmlFilePath());
        }

        /// <summary>
        /// The full path of the file named in the box; a relative name is relative to the
        /// drawing's folder.
        /// </summary>
        private string xmlFilePath()
        {
            // For example, "site.xml" with drawing "C:\p\a.dwg" becomes "C:\p\site.xml". An empty
            // box still combines to the drawing's folder when the drawing path is rooted; the
            // empty result, which GetFullPath would reject, is returned only when it is not.
            string xmlFile = txtFileName.Text;
            string dwgPath = LandXmlController.GetCurrentDwgName();
            if (!Path.IsPathRooted(xmlFile) && Path.IsPathRooted(dwgPath))
                xmlFile = Path.Combine(Path.GetDirectoryName(dwgPath), xmlFile);
            return xmlFile.Length > 0 ? Path.GetFullPath(xmlFile) : xmlFile;
        }

        /// <summary>
        /// The reader reports its groups through set_GroupLandXmlModel, whose UpdateGUI restores
        /// the cursor and both buttons.
        /// </summary>
        private void loadXmlFile(string xmlFile)
        {
            // Sets the busy state that UpdateGUI ends: the current cursor is saved, the wait
            // cursor shown, and both file buttons disabled so the user cannot start a second load
            // meanwhile.
            _oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            btnSelectFile.Enabled = false;
            btnReload.Enabled = false;
            // Creates the reader on first use, as Load does for a pasted file.
            if (_controller._LandXmlClass == null) _controller._LandXmlClass = new CSUnmanagedLandXmlClass();
            _controller._LandXmlClass.LoadXmlModel(xmlFile);
        }

        

    #endregion

    }
}
