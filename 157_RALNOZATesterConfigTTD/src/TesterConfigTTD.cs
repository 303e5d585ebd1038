/*
 * Provides an editor for tester configuration XML files inside the host. Each opened file is
 * deserialized into an ArrayOfSerialConfig and stored in openFiles under its path; its rows become
 * a DataTable kept in the Tag of a list view item, and that table is bound to the grid for
 * editing. A file may name one link file, whose entries are merged in as read-only blue rows
 * marked by their Link File cell; saving writes back only the file's own rows plus the link path.
 * The host reaches it through MenuMessages and GetConfiguration, which find the configuration file
 * named inside the current test tree and turn its rows into TesterConfigurationInfo objects. Many
 * methods act on whichever file is selected, so currentDisplayedFile, the list selection and the
 * grid's DataSource must be kept in step.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;

using RALNOZA.QTMInterface;
using RALNOZA.QsprShared.Dialogs;


namespace RALNOZA.TesterConfigTTD
{
    public partial class TesterConfigTTD : TTDPlugIn
    {
    #region Fields

        #region String Constants

        /// <summary>
        /// Caption passed to every error dialog this class raises through AppMessageDialog.
        /// </summary>
        const string MESSAGE_CAPTION = "QSPR - Tester Configuration";
        
        /// <summary>
        /// Each of these strings serves as a DataTable column name, as the name and header text of
        /// the grid column generated from it, and as the key matched in the tooltip switch and in
        /// CellValueChanged. Changing one string changes all of these lookups at once.
        /// </summary>
        const string LINKFILE = "Link File";
        const string NAME = "Name";
        const string VALUE = "Value";
        const string DESCRIPTION = "Description";
        const string REGEX = "Reg Ex";
        const string DROPDOWN_OPTIONS = "Dropdown Options";
        
        
        /// <summary>
        /// Flag columns: GetNewTable types them as System.Boolean and gives them their default
        /// values.
        /// </summary>
        const string ADD_TO_SESSION_DATA = "Add To Session Data";
        const string DISPLAY_AT_GONOGO = "Display At GoNoGo";
        const string EDITABLE_AT_GONOGO = "Editable At GoNoGo";
        const string PART_OF_UNIT_ID = "Part of Unit ID";
        const string REMEMBER_LAST_VALUE = "Remember Last Value";
        /// <summary>
        /// ErrorMsg has no designer column; the grid shows it through the column generated from the
        /// table on binding.
        /// </summary>
        const string ERROR_MSG = "ErrorMsg";
        const string OVERWRITE_WHEN_LINKED="Overwrite When Linked";

        //Tool tip constants
        const string TOOL_TIP_LINKFILE = "File from where this row's info is coming from. If blank, the row belongs to currently visible file.";
        /// <summary>
        /// Tooltip texts picked by dataGridView_CellMouseEnter from the hovered column's header
        /// text. A header with no matching case, such as Dropdown Options, gets an empty tooltip.
        /// </summary>
        const string TOOL_TIP_NAME = "Name of the configuration";
        const string TOOL_TIP_VALUE = "Value associated with the configuration";
        const string TOOL_TIP_DESCRIPTION = "Summary or purpose of the configuration";
        const string TOOL_TIP_REGEX = "Regular Expression to validate the user input";
        const string TOOL_TIP_ADD_TO_SESSION_DATA = "If checked, the configuration is saved in the database.";
        const string TOOL_TIP_DISPLAY_AT_GONOGO = "If checked, the configuration is displayed at GoNoGo Screen";
        const string TOOL_TIP_EDITABLE_AT_GONOGO = "If checked, the configuration is editable at GoNoGo Screen";
        const string TOOL_TIP_PART_OF_UNIT_ID = "If checked, the configuration becomes part of unique Unit ID";
        const string TOOL_TIP_REMEMBER_LAST_VALUE = "If checked, remembers the last entered Value";
        const string TOOL_TIP_MERGE = "It lets users select the file to be merged with the current file and merges the changes into the current file.";
        const string TOOL_TIP_ERROR_MSG = "Error msg to be displayed when the user entry doesn't match the reg ex";
        const string TOOL_TIP_OVERWRITE_WHEN_LINKED = "When tree is linked, value will be overwritten by the main tree if checked.";
        #endregion

        /// <summary>
        /// Controls created in InitializeComponent. The grid's designer columns among them are
        /// cleared by the constructor and replaced by columns generated from the bound DataTable.
        /// </summary>
        private MenuStrip menuStrip;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private Panel topPanel;
        private Label lblCurrentFileName;
        private SplitContainer splitContainer1;
        private ListView listViewConfigs;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem addNewConfigurationToolStripMenuItem;
        private ToolStripMenuItem deleteConfigurationToolStripMenuItem;
        private ToolStripMenuItem duplicateConfigurationToolStripMenuItem;
        private ToolStripMenuItem makeDefaultToolStripMenuItem;
        private ImageList imageList;
        private DataGridView dataGridView;
        private ToolStripMenuItem newToolStripMenuItem;
        private ContextMenuStrip contextMenuGrid;
        private ToolStripMenuItem mnuDeleteRow;
        private ToolTip toolTipGrid;
        /// <summary>
        /// These designer columns are removed by dataGridView.Columns.Clear in the constructor, so
        /// the code reaches grid columns through the DataTable column names rather than through
        /// these fields.
        /// </summary>
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn DropdownOptions;

        private DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn regExDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn addToSessionDataDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn displayAtGoNoGoDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn editableAtGoNoGoDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn partOfUnitIDDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn rememberLastValueDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn OverwriteWhenLinkedDataGridViewCheckBox;
        private DataGridViewTextBoxColumn linkFileDataGridViewTextBoxColumn;

        /// <summary>
        /// Static backing store for XmlTreeName, so every instance of the plug-in sees the same
        /// test tree path. The New menu paths clear it.
        /// </summary>
        static string XMLTreeFileName = "";
        /// <summary>
        /// Path most recently handed out through GetConfiguration; it is replaced only when the new
        /// name differs ignoring case.
        /// </summary>
        private string curFileOpenedByQTM = "";
        /// <summary>
        /// Path of the file bound to the grid, or empty after ClearLabels. It is the key most
        /// methods use into openFiles and the target SaveXml writes to, so it must follow the list
        /// selection.
        /// </summary>
        string currentDisplayedFile = "";
        /// <summary>
        /// Maps a file path to its deserialized content and SaveFlag dirty marker. Lookups use the
        /// default case-sensitive comparer, so keys must be the exact strings stored as list item
        /// names and tooltips. Items made by New File have no entry until they are saved.
        /// </summary>
        private Dictionary<string, ArrayOfSerialConfig> openFiles;
        /// <summary>
        /// Column-only table shown while no file is open, so the grid keeps its full set of
        /// columns.
        /// </summary>
        private DataTable emptyTable;
        /// <summary>
        /// Absolute path of the configuration file named by the test tree, set by SaveCheck only
        /// when the file and its link state are usable and cleared otherwise. The parameterless
        /// GetConfiguration reads it.
        /// </summary>
        private string configFileName = "";
       
        /// <summary>
        /// Static counter for naming new files across all instances: the first is "New File", then
        /// "New File 2", "New File 3" and so on.
        /// </summary>
        private static int ID=1;
        

        private ToolStripMenuItem linkToolStripMenuItem;
        private Label lblCurrentFileMerger;
        private ToolStripMenuItem addNewLinkToolStripMenuItem;
        private ToolStripMenuItem openLinkFileToolStripMenuItem;
        private ToolStripMenuItem removeLinkToolStripMenuItem;
        private Label lblMergerError;
        /// <summary>
        /// Starts with a single empty string; ClearLabels replaces it with a fresh list of the same
        /// shape.
        /// </summary>
        ArrayList mergerFileNames = new ArrayList();
        string emptyMerger = "";
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem saveFileToolStripMenuItem;
        private ToolStripMenuItem saveFileAsToolStripMenuItem;
        private ToolStripMenuItem closeFileToolStripMenuItem;
        private ToolStripMenuItem newFileToolStripMenuItem;
        private ToolStripMenuItem closeAllToolStripMenuItem;
        private ToolStripMenuItem embedLinkToolStripMenuItem;
        private ToolStripMenuItem refreshFileToolStripMenuItem;

        /// <summary>
        /// Characters removed from a Name cell as soon as it changes; for example "Lot No." ends up
        /// as "LotNo".
        /// </summary>
        char[] NON_XML_CHAR = { ' ', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '~', '`', '-','+', '=',
                                  '{', '}', '[', ']', ':', ';', '"', ',', '.', '<', '>', '?', '/', '\\', '|' };


    
    #endregion

    #region Methods

        #region Constructor

        /// <summary>
        /// Builds the editor in its empty state: the grid is bound to a column-only table and the
        /// file menus stay disabled until a file is opened or created.
        /// </summary>
        public TesterConfigTTD()
        {
            InitializeComponent();            
            // Clearing the designer columns lets binding generate one column per DataTable column,
            // named after that column, which is what Columns[LINKFILE], Cells[PART_OF_UNIT_ID] and
            // the HeaderText comparisons rely on.
            dataGridView.Columns.Clear();
            emptyTable = GetNewTable();
            dataGridView.DataSource = this.emptyTable;
            // Turns off the grid's new-row line and the Link, Save, Save As and Close All menus
            // until a file exists.
            AllowUsersToAddNewRows(false);
            
            this.openFiles = new Dictionary<string, ArrayOfSerialConfig>();
            // Seeds the list with one empty string, the same shape ClearLabels restores.
            this.mergerFileNames.Add(emptyMerger);

            // Access level changes raised by the security module switch the whole control between
            // editable and disabled.
            RALNOZA.QTMSecurity.QSecurity.UserAccessLevelChanged += new RALNOZA.QTMSecurity.UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);
        }

        private void QSecurity_UserAccessLevelChanged(object sender, RALNOZA.QTMSecurity.UserAccessLevelChangedEventArgs e)
        {
            // Runs for every access level change raised after construction; a failure is shown in
            // a dialog instead of reaching the raiser.
            try
            {
                // Only Engineer and Operator are handled. Any other level leaves the current enabled
                // state as it is.
                switch (e.UserAccessLevel)
                {
                    // Engineer re-enables the control together with the New, Link, Open, Save and
                    // Save As menus.
                    case RALNOZA.QTMSecurity.AccessLevel.Engineer:
                        this.Enabled = true;
                        newToolStripMenuItem.Enabled = true;
                        linkToolStripMenuItem.Enabled = true;
                        openToolStripMenuItem.Enabled = true;
                        saveToolStripMenuItem.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        break;
                    // Operator disables the whole control, so the list and grid cannot be used
                    // either, not just the menus listed here.
                    case RALNOZA.QTMSecurity.AccessLevel.Operator:
                        this.Enabled = false;
                        newToolStripMenuItem.Enabled = false;
                        linkToolStripMenuItem.Enabled = false;
                        openToolStripMenuItem.Enabled = false;
                        saveToolStripMenuItem.Enabled = false;
                        saveAsToolStripMenuItem.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)." + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }
        #endregion

        #region MenuMessages

        /// <summary>
        /// Commands from the host menu are matched by exact text. "New" only clears the shared tree
        /// path without creating a grid file. The method returns true whether or not a step fails,
        /// since failures are shown in a dialog.
        /// </summary>
        public override bool MenuMessages(string menuMessage)
        {
            try
            {
                switch (menuMessage)
                {
                    case "New":
                        this.XmlTreeName = "";
                        break;

                    case "Open":
                        // Re-reads the configuration file named in the current test tree from
                        // disk.
                        this.OpenNewConfig();
                        break;

                    case "Save":
                        // Resolves the tree's configuration file into ConfigFileName, opening or
                        // selecting it.
                        this.SaveCheck();
                        break;

                    case "Exit":
                        // Selecting the first item gives CloseFile a selection to start from; each
                        // CloseFile call then selects the last remaining item for the next call.
                        if (this.listViewConfigs.Items.Count > 0)
                        {
                            this.listViewConfigs.Items[0].Selected = true;
                            this.CloseAllFiles();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.MenuMessages(string menuMessage): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return true;
        }

        #endregion

        #region GetConfiguration

        /// <summary>
        /// Returns the rows of the named configuration file as TesterConfigurationInfo objects, or
        /// null when the name is empty, the file cannot be opened or no list item has that path.
        /// Names are compared ignoring case, so "C:\A.xml" and "c:\a.XML" count as the same file;
        /// the file is reopened when refresh is set or another file is on display.
        /// </summary>
        public override ArrayList GetConfiguration(string testerConfigName, bool refresh)
        {
            if (testerConfigName != string.Empty)
            {
                if (((refresh == true) || (this.currentDisplayedFile.ToLower() != testerConfigName.ToLower())))
                {
                    // With refresh true, OpenConfig closes any open copy and reads the file again
                    // from disk, dropping unsaved grid edits to it.
                    if (this.OpenConfig(testerConfigName, refresh) == false)
                    {
                        return null;
                    }
                }

                // An Engineer is asked whether to save before the data is returned; other access
                // levels skip the question.
                this.CheckToSaveFile(testerConfigName);
                foreach (ListViewItem lvi in this.listViewConfigs.Items)
                {
                    if (lvi.Name.ToLower() == testerConfigName.ToLower())
                    {
                        DataTable tempTable = (DataTable)lvi.Tag;
                        // The stored name keeps the caller's casing only when it differs from the
                        // previous one ignoring case.
                        if (testerConfigName.ToLower() != this.curFileOpenedByQTM.ToLower())
                        {
                            this.curFileOpenedByQTM = testerConfigName;
                        }
                        // The item's Tag is the table bound to the grid, so unsaved edits are part
                        // of the returned data, link rows included.
                        return this.GetConfigData(tempTable);
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Variant for a host that gives no file name: SaveCheck finds the configuration file
        /// through the test tree first. When no usable file is found, no list item matches, or a
        /// step throws, the base class result is returned.
        /// </summary>
        public override ArrayList GetConfiguration()
        {
            try
            {
                this.SaveCheck();

                // A dirty open file prompts for saving before its data is handed out; answering No
                // still returns the unsaved in-memory edits.
                if (openFiles.ContainsKey(this.currentDisplayedFile))
                {
                    if (openFiles[this.currentDisplayedFile].SaveFlag)
                    {
                        DialogResult result = MessageBox.Show(this, "The tester configuration file is not saved. Do you want to save it?", "Tester Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            this.SaveXml();
                        }
                    }
                }

                // File name without directory, compared below with curFileOpenedByQTM.
                string tempConfigName = Path.GetFileName(this.ConfigFileName);

                //check whether config file is empty or not
                if (this.ConfigFileName != "")
                {
                    foreach (ListViewItem lvi in this.listViewConfigs.Items)
                    {
                        // The list item whose path equals ConfigFileName, ignoring case, supplies
                        // the data.
                        if (lvi.Name.ToLower() == this.ConfigFileName.ToLower())
                        {
                            DataTable tempTable = (DataTable)lvi.Tag;
                            if (tempConfigName.ToLower() != this.curFileOpenedByQTM.ToLower())
                            {
                                this.curFileOpenedByQTM = this.ConfigFileName;
                            }
                            return this.GetConfigData(tempTable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.GetConfiguration(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, QsprShared.Dialogs.MessageDialogType.ErrorDialog);
            }
            return base.GetConfiguration();
        }

        /// <summary>
        /// Turns table rows into TesterConfigurationInfo objects in table order, skipping rows
        /// whose name is blank or only whitespace. Rows from a link file are included like the
        /// file's own rows.
        /// </summary>
        private ArrayList GetConfigData(DataTable table)
        {

            ArrayList list = new ArrayList();

            foreach (DataRow row in table.Rows)
            {
                if ((row[NAME].ToString().Trim().Length > 0))
                {
                    TesterConfigurationInfo info = new TesterConfigurationInfo();
                    info.Name = row[NAME].ToString();
                    info.Value = row[VALUE].ToString();
                    info.Description = row[DESCRIPTION].ToString();
                    info.ErrorMsg = row[ERROR_MSG].ToString();
                    info.RegEx = row[REGEX].ToString();
                    info.DropdownOptions = row[DROPDOWN_OPTIONS].ToString();


                    // Flags arrive as cell text. Any text other than "True", such as the empty
                    // string a DBNull cell gives, is turned into "False" so Convert.ToBoolean
                    // never meets an unparsable value.
                    string Editable = row[EDITABLE_AT_GONOGO].ToString();
                    string DisplayAtGoNoGo = row[DISPLAY_AT_GONOGO].ToString();
                    string IncludeInTestResults = row[ADD_TO_SESSION_DATA].ToString();
                    string PartOfUnit = row[PART_OF_UNIT_ID].ToString();
                    string RememberLastValue = row[REMEMBER_LAST_VALUE].ToString();
                    string OverwriteWhenLinked = row[OVERWRITE_WHEN_LINKED].ToString();
                    if (Editable != "True") Editable = "False";
                    if (DisplayAtGoNoGo != "True") DisplayAtGoNoGo = "False";
                    if (IncludeInTestResults != "True") IncludeInTestResults = "False";
                    if (PartOfUnit != "True") PartOfUnit = "False";
                    if (RememberLastValue != "True") RememberLastValue = "False";
                    if (OverwriteWhenLinked != "True") OverwriteWhenLinked = "False";
                    info.Editable = Convert.ToBoolean(Editable);
                    info.DisplayAtGoNoGo = Convert.ToBoolean(DisplayAtGoNoGo);
                    info.IncludeInTestResults = Convert.ToBoolean(IncludeInTestResults);
                    info.PartOfUnitID = Convert.ToBoolean(PartOfUnit);
                    info.OverwriteWhenLinked = Convert.ToBoolean(OverwriteWhenLinked);
                    // For rows that remember their last value, the kernel global variable with the
                    // row's name replaces the table value. An empty stored value falls back to the
                    // table value: table "7" with stored "" gives "7", stored "9" gives "9". A
                    // lookup that throws before assigning leaves the table value in place.
                    if (Convert.ToBoolean(RememberLastValue))
                    {
                        string name;
                        string val;
                        name = info.Name;
                        try
                        {
                            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable(name, out val);
                            info.Value = val;
                            if (info.Value.Trim().Length == 0)
                            {
                                info.Value = row[VALUE].ToString();
                            }
                        }
                        catch
                        {
                            //do Nothing
                        }
                    }

                    list.Add(info);
                }
            }
            return list;
        }

    #endregion

        #region Open\Read Data from file

        /// <summary>
        /// Reads the ConfigFileName element from the current test tree and loads that file, closing
        /// any open copy first so the version on disk replaces it.
        /// </summary>
        private void OpenNewConfig()
        {
            try
            {
                string tempFilename = "";
                string temptree = this.XmlTreeName;
                bool decompress = false;
                int pid;
                //check whether trl.xtt file is zip file
                if (temptree.ToLower().EndsWith(".cxtt"))
                {
                    // A compressed tree is expanded into a temporary .xtt file whose name carries
                    // the process id, keeping the path distinct per process; the temporary file is
                    // deleted once read.
                    pid = System.Diagnostics.Process.GetCurrentProcess().Id;
                    decompress = true;
                    temptree = @"C:\temp\testerConfigPlugin_tempTree" + pid + ".xtt";
                    QsprMiscShared.Utilities.FileCompressionUtility.DecompressFile(this.XmlTreeName, temptree);
                }
                //read for ConfigTree info from tree
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(temptree);
                // A null XmlResolver stops the reader from fetching external resources the tree
                // refers to.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    // Here the first ConfigFileName element ends the search.
                    if (reader.LocalName == "ConfigFileName")
                    {
                        tempFilename = reader.ReadInnerXml();
                        break;
                    }
                }
                reader.Close();
                if (decompress)
                {
                    File.Delete(temptree);
                }
                // A relative name in the tree is resolved against the tree file's own path.
                tempFilename = RALNOZA.QSPR.PathUtils.ConvertToAbsolute(this.XmlTreeName, tempFilename);
                // A missing file is passed over silently here, whereas SaveCheck reports it.
                if (File.Exists(tempFilename))
                {
                    //close the file if it is already open, so that it is read again
                    foreach (ListViewItem lvi in this.listViewConfigs.Items)
                    {
                        if (lvi.Name.ToLower() == tempFilename.ToLower())
                        {
                            lvi.Selected = true;
                            this.CloseFile();
                            break;
                        }
                    }
                    this.OpenFile(tempFilename);
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.OpenNewConfig(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Selects and shows an already open file and returns true. With ReOpen set, that item is
        /// closed instead and the loop ends, so control reaches OpenFile and the file is read again
        /// from disk. A file missing on disk is reported and false is returned.
        /// </summary>
        private bool OpenConfig(string fileName, bool ReOpen)
        {
            if (File.Exists(fileName))
            {
                foreach (ListViewItem lvi in this.listViewConfigs.Items)
                {
                    if (lvi.Name.ToLower() == fileName.ToLower())
                    {
                        lvi.Selected = true;
                        // The grid is rebound to the item's table before ShowOpenedFile reads the
                        // link state, so FurnishGrid styles the rows of the right file.
                        this.dataGridView.DataSource = lvi.Tag;
                        this.ShowOpenedFile(fileName);
                        if (ReOpen)
                        {
                            this.CloseFile();
                            break;
                        }
                        return true;

                    }
                }
                // Reached for files not yet in the list and for files just closed by the ReOpen
                // path.
                return (OpenFile(fileName));
            }
            else
            {
                AppMessageDialog.Show("Tester Configuration file " + fileName + " does not exist.", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                return (false);
            }
        }

        /// <summary>
        /// Resolves the configuration file named by the current test tree into ConfigFileName,
        /// selecting it in the list or opening it as needed. Nothing happens when no tree is set or
        /// the tree names no file.
        /// </summary>
        private void SaveCheck()
        {
            try
            {
                string tempFilename = "";
                if (this.XmlTreeName != "")
                {
                    //save tree
                    string temptree = this.XmlTreeName;
                    bool decompress = false;
                    int pid;
                    //check whether trl.xtt file is zip file
                    if (temptree.ToLower().EndsWith(".cxtt"))
                    {
                        pid = System.Diagnostics.Process.GetCurrentProcess().Id;
                        decompress = true;
                        temptree = @"C:\temp\testerConfigPlugin_tempTree" + pid + ".xtt";
                        QsprMiscShared.Utilities.FileCompressionUtility.DecompressFile(this.XmlTreeName, temptree);
                    }
                    //read for ConfigTree info from tree
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(temptree);
                    reader.XmlResolver = null;
                    // This loop keeps reading, so the last ConfigFileName element wins. The name
                    // is then made absolute against the tree path.
                    while (reader.Read())
                    {
                        if (reader.LocalName == "ConfigFileName")
                        {

                            tempFilename = reader.ReadInnerXml();

                        }
                    }
                    reader.Close();
                    if (decompress)
                    {
                        File.Delete(temptree);
                    }
                    //continue only if ConfigTree info. exist
                    if ((tempFilename != string.Empty))
                    {
                        tempFilename = RALNOZA.QSPR.PathUtils.ConvertToAbsolute(this.XmlTreeName, tempFilename);
                        if (File.Exists(tempFilename))
                        {
                            // An already open file is selected and shown without reading the disk
                            // again, so its unsaved edits stay.
                            bool isTreeOpened = false;
                            foreach (ListViewItem lvi in this.listViewConfigs.Items)
                            {
                                if (lvi.Name.ToLower() == tempFilename.ToLower())
                                {
                                    lvi.Selected = true;
                                    this.dataGridView.DataSource = lvi.Tag;
                                    this.ShowOpenedFile(tempFilename);
                                    isTreeOpened = true;
                                    break;
                                }
                            }
                            if (!isTreeOpened)
                            {
                                // A failed open clears ConfigFileName, so the parameterless
                                // GetConfiguration falls back to the base result.
                                if (!this.OpenFile(tempFilename))
                                {
                                    this.ConfigFileName = "";
                                    return;
                                }
                            }
                            // OpenFile stores its result under this exact absolute path, so the
                            // lookup finds it.
                            ArrayOfSerialConfig tempSerialConfig = this.openFiles[tempFilename];
                            // A file without a link, or with its link file found, is accepted; the
                            // remaining status leaves ConfigFileName empty and reports the missing
                            // link.
                            if ((tempSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent) ||
                                (tempSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.NoLinkFile))
                            {
                                this.ConfigFileName = tempFilename;
                            }
                            else
                            {
                                this.ConfigFileName = "";
                                AppMessageDialog.Show("Tester Configuration link file does not exist.", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                            }
                        }
                        else
                        {
                            // The match is against the previous ConfigFileName, so a file that
                            // vanished from disk is also removed from the list.
                            foreach (ListViewItem lvi in this.listViewConfigs.Items)
                            {
                                if (lvi.Name.ToLower() == this.ConfigFileName.ToLower())
                                {
                                    lvi.Selected = true;
                                    this.CloseFile();
                                    break;
                                }
                            }
                            this.ConfigFileName = "";
                            AppMessageDialog.Show("Tester Configuration file does not exist.", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.SaveCheck(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Deserializes a configuration file and stamps it with its full path, its file name and a
        /// clear SaveFlag. When the file cannot be opened or parsed, "Invalid Tester Configuration"
        /// is shown and null returned; the stream is closed either way.
        /// </summary>
        private ArrayOfSerialConfig LoadConfig(string fileName)
        {
            FileStream fs = null;
            ArrayOfSerialConfig tempSerialConfig = new ArrayOfSerialConfig();
            try
            {
                XmlSerializer serialize = new XmlSerializer(typeof(ArrayOfSerialConfig));
                // FileMode.Open throws for a missing file, which the catch turns into the null
                // result.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                if (fs != null)
                {
                    tempSerialConfig = (ArrayOfSerialConfig)serialize.Deserialize(fs);
                }

                // These fields are set after deserializing, so any values read from the file for
                // them are replaced.
                tempSerialConfig.AbsoluteName = fileName;
                tempSerialConfig.Name = Path.GetFileName(fileName);
                tempSerialConfig.SaveFlag = false;
                return tempSerialConfig;
            }
            catch
            {
                AppMessageDialog.Show("Invalid Tester Configuration", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled or fails;
        /// callers test for "" to detect a cancel.
        /// </summary>
        private string FileDialogOpen()
        {
            string path = "";
            try
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Filter = "Xml files (*.Xml)|*.Xml|All files (*.*)|*.*";
                fileDlg.FilterIndex = 1;
                fileDlg.RestoreDirectory = true;

                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    path = fileDlg.FileName;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.FileDialogOpen(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return path;
        }

    #endregion 

        #region SaveMethods

        /// <summary>
        /// Writes the grid to a path the user picks and renames the selected list item to match.
        /// Cancelling the dialog leaves everything unchanged.
        /// </summary>
        private void SaveAsXml()
        {
            try
            {
                SaveFileDialog fileDlg = new SaveFileDialog();
                fileDlg.Filter = "Xml files (*.Xml)|*.Xml|All files (*.*)|*.*";
                fileDlg.FilterIndex = 1;
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    if (openFiles.Count > 0)
                    {
                        //remove the opened file from the dictionary as its name would be different now and add a new one
                        // after saving it.
                        if (this.listViewConfigs.SelectedItems.Count > 0)
                        {
                            // The selected item's tooltip still holds the old path; without a
                            // selection the old key is taken from currentDisplayedFile.
                            openFiles.Remove(this.listViewConfigs.SelectedItems[0].ToolTipText);
                        }
                        else
                        {
                            openFiles.Remove(this.currentDisplayedFile);
                        }

                    }

                    // From here the new path is the display key, and SaveXml below writes to it.
                    this.currentDisplayedFile = fileDlg.FileName;

                    string tempFileName = Path.GetFileName(this.currentDisplayedFile);

                    this.lblCurrentFileName.Text = "Current File: " + this.currentDisplayedFile;
                    this.Text = "Configurations - " + tempFileName;

                    // Updating Name and ToolTipText keeps path lookups through the list working
                    // after the rename.
                    if (this.listViewConfigs.SelectedItems.Count > 0)
                    {
                        this.listViewConfigs.SelectedItems[0].Text = tempFileName;
                        this.listViewConfigs.SelectedItems[0].ToolTipText = this.currentDisplayedFile;
                        this.listViewConfigs.SelectedItems[0].Name = this.currentDisplayedFile;
                    }

                    // Link rows are left out, so only the file's own rows and the link path go to
                    // disk.
                    ArrayOfSerialConfig tempSerialConfigArray = GetArrayOfSerialConfigFromGrid(false);

                    this.openFiles.Add(this.currentDisplayedFile, tempSerialConfigArray);

                    SaveXml();
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.SaveAsXml(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Extract Config information from grid row
        /// </summary>
        /// <param name="row">Grid row from which the Configurtion data would be extracted</param>
        /// <returns>returns the object representing the Configuration instance</returns>
        private Config GetConfigFromRow(DataRow row)
        {
            // Same rule as in GetConfigData: any text other than "True" becomes false.
            string Editable = row[EDITABLE_AT_GONOGO].ToString();
            string DisplayAtGoNoGo = row[DISPLAY_AT_GONOGO].ToString();
            string IncludeInTestResults = row[ADD_TO_SESSION_DATA].ToString();
            string PartOfUnit = row[PART_OF_UNIT_ID].ToString();
            string RememberLastValue = row[REMEMBER_LAST_VALUE].ToString();
            string OverwriteWhenLinked = row[OVERWRITE_WHEN_LINKED].ToString();
            if (Editable != "True") Editable = "False";
            if (DisplayAtGoNoGo != "True") DisplayAtGoNoGo = "False";
            if (IncludeInTestResults != "True") IncludeInTestResults = "False";
            if (PartOfUnit != "True") PartOfUnit = "False";
            if (RememberLastValue != "True") RememberLastValue = "False";
            if (OverwriteWhenLinked != "True") OverwriteWhenLinked = "False";
            Config config = new Config();
            // LinkFile is copied from the row and is empty for the file's own rows.
            config.LinkFile = row[LINKFILE].ToString();
            config.Name = row[NAME].ToString();
            config.Value = row[VALUE].ToString();
            config.Description = row[DESCRIPTION].ToString();
            config.ErrorMsg = row[ERROR_MSG].ToString();
            config.RegEx = row[REGEX].ToString();

            config.IncludeInTestResults = Convert.ToBoolean(IncludeInTestResults);
            config.DisplayAtGoNoGo = Convert.ToBoolean(DisplayAtGoNoGo);
            config.EditableAtGoNoGo = Convert.ToBoolean(Editable);
            config.PartOfUnitID = Convert.ToBoolean(PartOfUnit);
            config.RememberLastValue = Convert.ToBoolean(RememberLastValue);
            config.OverwriteWhenLinked = Convert.ToBoolean(OverwriteWhenLinked);
            config.DropdownOptions = row[DROPDOWN_OPTIONS].ToString();
            return config;
        }

        /// <summary>
        /// Saves the grid's own rows to currentDisplayedFile and records the object written in
        /// openFiles. When writing fails, openFiles keeps its previous entry and dirty state.
        /// </summary>
        private void SaveXml()
        {
            ArrayOfSerialConfig aSerialConfig = GetArrayOfSerialConfigFromGrid(false);
            if (WriteDataToXml(aSerialConfig))
            {
                if (!this.openFiles.ContainsKey(this.currentDisplayedFile))
                {
                    this.openFiles.Add(this.currentDisplayedFile, aSerialConfig);
                }
                // The flag is cleared on the stored object before the entry is replaced by the
                // object just written.
                this.openFiles[this.currentDisplayedFile].SaveFlag = false;
                this.openFiles[this.currentDisplayedFile] = aSerialConfig;
            }
        }

        /// <summary>
        /// Read data from grid control
        /// </summary>
        /// <returns>Returns the object of type ArrayOfSerialConfig containing the Configuration data from currently selected tab.</returns>
        private ArrayOfSerialConfig GetArrayOfSerialConfigFromGrid(bool includeLinkData)
        {
            ArrayOfSerialConfig aSerialConfig = new ArrayOfSerialConfig();
            try
            {
                // Committing the grid edit and then the binding's current edit pushes a cell still
                // being typed into the DataTable before the rows are read.
                this.dataGridView.EndEdit();
                ArrayList SerialList = new ArrayList();
                SerialConfig serialconfig = new SerialConfig();

                // The grid must be bound to a DataTable at this point; every binding in this class
                // uses one.
                DataTable table = (DataTable)this.dataGridView.DataSource;
                this.dataGridView.BindingContext[table].EndCurrentEdit();
                foreach (DataRow row in table.Rows)
                {
                    string tempLinkfile = row[LINKFILE].ToString();
                    // With includeLinkData false, rows carrying a Link File are skipped; true
                    // keeps them, which is how embedding copies link rows into the file's own set.
                    if (tempLinkfile.Trim() == "" || includeLinkData)
                    {
                        // Rows with a blank name are dropped.
                        if ((row[NAME].ToString().Trim().Length > 0))
                        {
                            Config config = GetConfigFromRow(row);
                            serialconfig.Configuration.Add(config);
                        }
                    }
                }

                // The result holds exactly one SerialConfig, and other methods read it at index 0.
                SerialList.Add(serialconfig);
                aSerialConfig.SerialConfig = SerialList;
                // The link path is recovered from the label text after ": ", so "Link File:
                // D:\cfg\base.xml" gives "D:\cfg\base.xml". An empty label leaves LinkFile as the
                // new object has it.
                if (this.lblCurrentFileMerger.Text.Trim() != "")
                {
                    string temp = this.lblCurrentFileMerger.Text;
                    string[] spilitCurrentFile = { ": " };
                    string[] temparrary = temp.Split(spilitCurrentFile, StringSplitOptions.None);
                    string tempLinkFile = temparrary[1];
                    aSerialConfig.LinkFile = tempLinkFile;
                }
                aSerialConfig.AbsoluteName = this.currentDisplayedFile;
                aSerialConfig.Name = Path.GetFileName(this.currentDisplayedFile);
            }
            catch (Exception ex)
            {
                // After the message, the object as filled so far is still returned.
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.SaveGridToXml(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return aSerialConfig;
        }

        /// <summary>
        /// Write the Configuration data to Xml file.
        /// </summary>
        /// <param name="aSerialConfig">Grid value that has been converted to object of type ArrayOfSerialConfig.</param>
        private bool WriteDataToXml(ArrayOfSerialConfig aSerialConfig)
        {
            TextWriter newSave = null;
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArrayOfSerialConfig));

                // With no current path nothing is written, and the method still returns true.
                if (this.currentDisplayedFile.Trim() != "")
                {
                    // StreamWriter creates the file or overwrites it.
                    newSave = new StreamWriter(this.currentDisplayedFile);
                    serializer.Serialize(newSave, aSerialConfig);
                }
                if (newSave != null)
                {
                    newSave.Close();
                    newSave = null;
                }
                // Returning true lets SaveXml record the object and clear the dirty flag.
                return true;

            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Error while Saving XML " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                return false;
            }
            finally
            {
                if (newSave != null)
                {
                    newSave.Close();
                }
            }
        }

    #endregion

        private void Help()
        {
            try
            {
                // Shown modally, so the editor waits until the help dialog closes.
                HelpDialog helpDialog = new HelpDialog();
                helpDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.Help(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Offers to save and then clears the labels and currentDisplayedFile. The save must come
        /// first because ClearLabels empties the path SaveXml writes to.
        /// </summary>
        private void PrepareToCloseFile(string fileName)
        {
            try
            {
                this.CheckToSaveFile(fileName);
                this.ClearLabels();
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.PrepareToCloseFile(string fileName): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }


        /// <summary>
        /// Asks an Engineer whether to save fileName when it is dirty or has no openFiles entry, as
        /// with an unsaved new file. The save writes the grid, not fileName's own table, so the
        /// file must be the one bound to the grid; with no current path Save As runs instead.
        /// </summary>
        private void CheckToSaveFile(string fileName)
        {
            try
            {
                //if there is no privileges then no need to save a file.
                if (RALNOZA.QTMSecurity.QSecurity.UserAccessLevel == RALNOZA.QTMSecurity.AccessLevel.Engineer)
                {
                    // Starting true means a file missing from openFiles is always offered for
                    // saving.
                    bool saveFlag = true;
                    string tempFileName = "";
                    if (this.openFiles.ContainsKey(fileName))
                    {
                        tempFileName = this.openFiles[fileName].Name;
                        saveFlag = this.openFiles[fileName].SaveFlag;
                    }
                    else
                    {
                        tempFileName = fileName;
                    }

                    bool save = true;
                    if (!saveFlag)
                    {
                        save = false;
                    }
                    if (save)
                    {
                        DialogResult result = MessageBox.Show(this, "Do you want to save " + tempFileName + "?", "Tester Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            if (this.currentDisplayedFile != "")
                            {
                                SaveXml();
                            }
                            else
                            {
                                SaveAsXml();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.SaveCheckBeforeClose(string fileName): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Calls CloseFile once per list item; each call closes the selected item and selects the
        /// last remaining one, so the caller selects an item first.
        /// </summary>
        private void CloseAllFiles()
        {
            try
            {
                foreach (ListViewItem temp in this.listViewConfigs.Items)
                {
                    this.CloseFile();
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.CloseAllFiles(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Closes the selected file after a save prompt, removing it from openFiles and the list.
        /// The last remaining item is then selected and shown; when none remain, the grid gets a
        /// new empty table and the file menus are disabled.
        /// </summary>
        private void CloseFile()
        {
            try
            {
                if (this.listViewConfigs.SelectedItems.Count > 0)
                {

                    // The tooltip holds the full path used as the openFiles key.
                    string fileName = this.listViewConfigs.SelectedItems[0].ToolTipText;

                    this.PrepareToCloseFile(fileName);
                    this.openFiles.Remove(fileName);
                    this.listViewConfigs.Items.Remove(this.listViewConfigs.SelectedItems[0]);
                    if (this.listViewConfigs.Items.Count == 0)
                    {
                        this.emptyTable = GetNewTable();
                        this.dataGridView.DataSource = this.emptyTable;
                        this.AllowUsersToAddNewRows(false);
                    }
                    else
                    {
                        // The last item is chosen; with three items left, index 2 is selected.
                        int top = (this.listViewConfigs.Items.Count) - 1;
                        this.listViewConfigs.Items[top].Selected = true;
                        ListViewItem current = this.listViewConfigs.SelectedItems[0];
                        this.dataGridView.DataSource = current.Tag;
                        // New files carry a "New File" tooltip with no openFiles entry, so
                        // ShowOpenedFile returns early for them.
                        if (current.ToolTipText != "")
                        {
                            this.ShowOpenedFile(current.ToolTipText);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.CloseFile(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        #region Events

        /// <summary>
        /// Dispatches top menu clicks by the item's displayed text, so editing a menu text in the
        /// designer breaks its case here. Link, its sub-items and Close All have their own Click
        /// handlers.
        /// </summary>
        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                switch (e.ClickedItem.Text)
                {
                    case "New":
                        // ClearLabels runs before NewFile so the new item starts without a current
                        // path.
                        ClearLabels();
                        this.NewFile();
                        break;

                    case "Open":
                        string path = FileDialogOpen();
                        if (path != "")
                        {
                            // An already open path is only selected and shown, keeping its unsaved
                            // edits.
                            bool isOpened = false;
                            foreach (ListViewItem lvi in this.listViewConfigs.Items)
                            {
                                if (lvi.Name.ToLower() == path.ToLower())
                                {
                                    lvi.Selected = true;
                                    this.dataGridView.DataSource = lvi.Tag;
                                    this.ShowOpenedFile(path);
                                    isOpened = true;
                                    break;
                                }
                            }
                            if (!isOpened)
                            {
                                this.OpenFile(path);
                            }
                            // The caption uses currentDisplayedFile, which the select or open
                            // above has just set.
                            this.Text = "Configurations - " + Path.GetFileName(this.currentDisplayedFile); ;
                        }
                        break;

                    case "Save":
                        // With no path yet, Save falls through to Save As.
                        if (this.currentDisplayedFile != "")
                        {
                            SaveXml();
                        }
                        else
                        {

                            SaveAsXml();
                        }
                        break;

                    case "Save As":
                        SaveAsXml();
                        break;

                    case "Help":
                        Help();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Handles the remove file ing link
        /// </summary>
        private void removeLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilding the entry from the grid reads the link path back from the label, so
                // the check below matches what is shown.
                this.openFiles[this.currentDisplayedFile] = GetArrayOfSerialConfigFromGrid(false);
                ArrayOfSerialConfig tempArrayOfSerialConfig = this.openFiles[this.currentDisplayedFile];
                if (tempArrayOfSerialConfig.LinkFile != string.Empty)
                {
                    RemoveLink();
                }
                else
                {
                    MessageBox.Show(this, "There is no link information to remove from this file.", "Tester Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.removeLinkToolStripMenuItem_Click(object sender, EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Opens the selected file's link file as a list item of its own, read again from disk. A
        /// file with no openFiles entry or no link gets an error message instead.
        /// </summary>
        private void openLinkFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewConfigs.SelectedItems.Count == 0)
            {
                return;
            }
            string file = this.listViewConfigs.SelectedItems[0].ToolTipText;

            if (openFiles.ContainsKey(file))
            {
                ArrayOfSerialConfig tempArrayOfSerialConfig = this.openFiles[file];
                if (tempArrayOfSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.NoLinkFile)
                {
                    AppMessageDialog.Show("No Link file present for this Configuration", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                    return;
                }
                else
                {
                    // Opening the link moves the selection and currentDisplayedFile to the link
                    // file.
                    this.OpenConfig(tempArrayOfSerialConfig.LinkFile, true);
                    return;
                }
            }
            else
            {
                AppMessageDialog.Show("No Link file present for this Configuration", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                return;
            }
        }

        /// <summary>
        /// Handles the Add Merge fILE
        /// </summary>
        private void addNewLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // A link needs a named file, shown in the label, and a file holds one link at a time;
            // with a link present, the user is offered its removal instead.
            try
            {
                if (this.lblCurrentFileName.Text == "")
                {
                    MessageBox.Show(this, "You need to save this file with a name before adding a link to it.", "Tester Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (this.lblCurrentFileMerger.Text == "")
                    {
                        string path = FileDialogOpen();
                        if (path != "")
                        {
                            // Paths are compared as plain strings.
                            if (path != currentDisplayedFile)
                            {
                                HandleNewLink(path, false);
                            }
                            else
                            {
                                MessageBox.Show(this, "You cannot link a file to itself.", "Tester Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        return;
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(this, "You cannot have more than one link. Do you want to remove current link?", "Tester Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (result == DialogResult.Yes)
                        {
                            RemoveLink();                            
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.addNewLinkToolStripMenuItem_Click(object sender, EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }

        }

        /// <summary>
        /// Copies the entries of a chosen file into the current file as its own rows, without
        /// recording a link. Picking the file already linked offers to remove the link instead.
        /// </summary>
        private void embedLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string path = FileDialogOpen();
                if (path != "")
                {
                    // Refreshes the entry from the grid so its LinkFile matches the label before
                    // the comparison.
                    this.openFiles[this.currentDisplayedFile] = GetArrayOfSerialConfigFromGrid(false);
                    if (path == this.openFiles[this.currentDisplayedFile].LinkFile)
                    {
                        DialogResult result = MessageBox.Show(this, "If you want to embed the same file that you have link to, you need to remove the link first and then embed the file. Do you want to remove the current link?", "Tester Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            RemoveLink();
                        }
                    }
                    else
                    {
                        HandleNewLink(path, true);
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.embedLinkToolStripMenuItem_Click(object sender, EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewConfigs.Items.Count > 0)
                {
                    // Selecting the first item gives CloseAllFiles a starting selection.
                    this.listViewConfigs.Items[0].Selected = true;
                    this.CloseAllFiles();
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.closeAllToolStripMenuItem_Click(object sender, EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Reapplies the link column lock and flag locks and points currentDisplayedFile at the
        /// selected item's path.
        /// </summary>
        private void listViewConfigs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.dataGridView.Columns[LINKFILE].ReadOnly = true;
                this.UpdateCellActivation();
                if (this.listViewConfigs.SelectedItems.Count > 0)
                {
                    this.currentDisplayedFile = this.listViewConfigs.SelectedItems[0].ToolTipText;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.listViewConfigs_SelectedIndexChanged(object sender, System.EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        private void newFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The list menu's New File also clears the shared tree path; any exception is
                // ignored.
                this.XmlTreeName = "";
                this.ClearLabels();
                this.NewFile();
            }
            catch
            {
            }
        }

        private void refreshFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RefreshFile();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads the link file from disk into the selected file while keeping the grid's own
        /// rows, then marks the file dirty. Without a present link file the table is rebuilt from
        /// the own rows only.
        /// </summary>
        private void RefreshFile()
        {
            try
            {
                //currently opened grid. 
                DataTable table = (DataTable)this.listViewConfigs.SelectedItems[0].Tag;

                //currently opened file [links are also, current ].  
                ArrayOfSerialConfig fileConfigInformation = GetArrayOfSerialConfigFromGrid(false);


                ArrayOfSerialConfig oldConfig;
                // Link rows were left out above, so the merge adds them back with the link file's
                // current values.
                if (fileConfigInformation.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent)
                {
                    //currently opened file in memory.
                    oldConfig = LoadConfig(fileConfigInformation.LinkFile);

                    fileConfigInformation = MergeFile(fileConfigInformation, oldConfig, false);
                }

                // Index 0 holds the single configuration list built from the grid.
                SerialConfig tempSerialConfig = (SerialConfig)fileConfigInformation.SerialConfig[0];


                table = LoadGrid(tempSerialConfig);

                //update grid with newly read data.
                this.listViewConfigs.SelectedItems[0].Tag = table;

                this.UpdateLabels(fileConfigInformation);

                this.dataGridView.DataSource = (DataTable)this.listViewConfigs.SelectedItems[0].Tag;

                this.FurnishGrid();

                // Replaces the stored object and sets SaveFlag so closing asks to save.
                this.openFiles[this.currentDisplayedFile] = fileConfigInformation;

                this.openFiles[this.currentDisplayedFile].SaveFlag = true;



            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.RefreshFile(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        private void closeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.CloseFile();
            }
            catch
            {
            }
        }

        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.currentDisplayedFile != "")
                {
                    SaveXml();
                }
                else
                {
                    SaveAsXml();
                }
            }
            catch
            {
            }
        }

        private void saveFileAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveAsXml();
            }
            catch
            {
            }
        }



        /// <summary>
        /// Clicking selects the item under the cursor and binds its table before any context menu
        /// opens. A right click over an item enables the per-file commands and disables New File;
        /// over empty space only New File is enabled.
        /// </summary>
        private void listViewConfigs_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    ListViewItem tempItem = this.listViewConfigs.GetItemAt(e.X, e.Y);
                    if (tempItem != null)
                    {
                        tempItem.Selected = true;
                        this.dataGridView.DataSource = tempItem.Tag;
                        // Unsaved new files have no path, so the labels are cleared instead of
                        // showing file details.
                        if (tempItem.ToolTipText.StartsWith("New File"))
                        {
                            this.ClearLabels();
                        }
                        else
                        {
                            string fileName = tempItem.ToolTipText;
                            this.ShowOpenedFile(fileName);
                        }

                        newFileToolStripMenuItem.Enabled = false;
                        refreshFileToolStripMenuItem.Enabled = true;
                        saveFileToolStripMenuItem.Enabled = true;
                        saveFileAsToolStripMenuItem.Enabled = true;
                        closeFileToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        newFileToolStripMenuItem.Enabled = true;
                        refreshFileToolStripMenuItem.Enabled = false;
                        saveFileToolStripMenuItem.Enabled = false;
                        saveFileAsToolStripMenuItem.Enabled = false;
                        closeFileToolStripMenuItem.Enabled = false;
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    ListViewItem tempItem = this.listViewConfigs.GetItemAt(e.X, e.Y);
                    if (tempItem != null)
                    {
                        tempItem.Selected = true;
                        this.dataGridView.DataSource = tempItem.Tag;
                        if (tempItem.ToolTipText.StartsWith("New File"))
                        {
                            this.ClearLabels();
                        }
                        else
                        {
                            string fileName = tempItem.ToolTipText;
                            this.ShowOpenedFile(fileName);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the selected rows that belong to the file itself; link rows and the new-row line
        /// are kept. A confirmed delete marks the file dirty even when nothing was removed, and the
        /// menu text is refreshed.
        /// </summary>
        private void mnuDeleteRow_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show(this, "Do you really want to delete selected rows? Rows from link file would not be deleted.", "Tester Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // Both a Yes answer and at least one selected row are needed.
                if ((result == DialogResult.Yes) && (this.dataGridView.SelectedRows.Count > 0))
                {
                    foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
                    {
                        //delete only those rows that are not from the link file.
                        if (!row.IsNewRow && row.Cells[LINKFILE].Value.ToString() == "")
                        {
                            this.dataGridView.Rows.Remove(row);
                        }
                    }
                    if (this.openFiles.ContainsKey(this.currentDisplayedFile))
                    {
                        this.openFiles[this.currentDisplayedFile].SaveFlag = true;
                    }

                    // Passing nulls reuses the handler to update the menu's enabled state and text
                    // for the new selection.
                    dataGridView_SelectionChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.mnuDeleteRow_Click(object sender, System.EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Enforces the flag chain on every row: Part of Unit ID forces Editable At GoNoGo on and
        /// locks it, and Editable At GoNoGo forces Display At GoNoGo on and locks it. A row with
        /// only Part of Unit ID checked ends with all three checked and both GoNoGo cells
        /// read-only. Cells are never unlocked here; CellValueChanged does that.
        /// </summary>
        private void UpdateCellActivation()
        {
            try
            {
                for (int i = 0; i < this.dataGridView.Rows.Count; i++)
                {
                    DataGridViewRow temp = this.dataGridView.Rows[i];
                    //check for new row. On new row cell.value will be null.
                    if (!temp.IsNewRow)
                    {
                        // Convert.ToBoolean reads the cell text "True" or "False".
                        bool isPartOfUnitID = Convert.ToBoolean(temp.Cells[PART_OF_UNIT_ID].Value.ToString());
                        if (isPartOfUnitID)
                        {
                            if (temp.Cells[EDITABLE_AT_GONOGO].Value.ToString() != true.ToString())
                            {
                                temp.Cells[EDITABLE_AT_GONOGO].Value = true.ToString();
                            }
                            temp.Cells[EDITABLE_AT_GONOGO].ReadOnly = true;
                        }

                        // Editable is read again after the first step, so a value just forced on
                        // also forces Display.
                        isPartOfUnitID = Convert.ToBoolean(temp.Cells[EDITABLE_AT_GONOGO].Value.ToString());
                        if (isPartOfUnitID)
                        {
                            if (temp.Cells[DISPLAY_AT_GONOGO].Value.ToString() != true.ToString())
                            {
                                temp.Cells[DISPLAY_AT_GONOGO].Value = true.ToString();
                            }
                            temp.Cells[DISPLAY_AT_GONOGO].ReadOnly = true;
                        }
                    }
                }
                this.dataGridView.Update();
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.UpdateCellActivation(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Any key release in the grid marks the current file dirty, including keys that change
        /// nothing.
        /// </summary>
        private void dataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                this.dataGridView.Update();
                if (this.openFiles.ContainsKey(this.currentDisplayedFile))
                {
                    this.openFiles[this.currentDisplayedFile].SaveFlag = true;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.dataGridView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {

            try
            {
                this.dataGridView.Update();
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.dataGridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Delete Row is enabled only while whole rows are selected, and reads "Delete Rows" for
        /// more than one.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView.SelectedRows.Count > 0)
                {
                    mnuDeleteRow.Enabled = true;
                    if (dataGridView.SelectedRows.Count > 1)
                    {
                        mnuDeleteRow.Text = "Delete Rows";
                    }
                    else
                    {
                        mnuDeleteRow.Text = "Delete Row";
                    }
                }
                else
                {
                    mnuDeleteRow.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.dataGridView_SelectionChanged(object sender, System.EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Applies the editing rules and marks the file dirty. In the Name column each stripped
        /// character writes the cell back, which raises this handler again for the shorter text:
        /// "Lot #1" becomes "Lot#1" and then "Lot1". The two GoNoGo flags lock or unlock their
        /// dependent cell as in UpdateCellActivation. Exceptions are swallowed.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                try
                {
                    // Ignore clicks that are not on data cell.
                    if (e.ColumnIndex == -1 || e.RowIndex == -1)
                    {
                        return;
                    }
                    DataGridViewCell temp = (DataGridViewCell)this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (temp.Value != null)
                    {
                        // Columns are told apart by header text, which equals the DataTable column
                        // name.
                        if (this.dataGridView.Columns[e.ColumnIndex].HeaderText == NAME)
                        {
                            string currentValue = temp.Value.ToString();
                            foreach (char ch in NON_XML_CHAR)
                            {
                                if (currentValue.Contains(ch.ToString()))
                                {
                                    currentValue = currentValue.Replace(ch.ToString(), "");
                                    this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = currentValue;
                                    this.dataGridView.Update();
                                }
                            }

                        }
                        else if (this.dataGridView.Columns[e.ColumnIndex].HeaderText == PART_OF_UNIT_ID)
                        {
                            bool val = Convert.ToBoolean(temp.Value.ToString());
                            if (val)
                            {
                                // Writing Editable here raises this handler for that column, which
                                // then forces and locks Display.
                                if (this.dataGridView.Rows[e.RowIndex].Cells[EDITABLE_AT_GONOGO].Value != (object)true.ToString())
                                {
                                    this.dataGridView.Rows[e.RowIndex].Cells[EDITABLE_AT_GONOGO].Value = true.ToString();
                                }
                                this.dataGridView.Rows[e.RowIndex].Cells[EDITABLE_AT_GONOGO].ReadOnly = true;
                            }
                            else
                            {
                                // Unchecking releases the lock but leaves the dependent value
                                // checked.
                                this.dataGridView.Rows[e.RowIndex].Cells[EDITABLE_AT_GONOGO].ReadOnly = false;
                            }
                        }
                        else if (this.dataGridView.Columns[e.ColumnIndex].HeaderText == EDITABLE_AT_GONOGO)
                        {
                            bool val = Convert.ToBoolean(temp.Value.ToString());
                            if (val)
                            {
                                this.dataGridView.Rows[e.RowIndex].Cells[DISPLAY_AT_GONOGO].Value = true.ToString();
                                this.dataGridView.Rows[e.RowIndex].Cells[DISPLAY_AT_GONOGO].ReadOnly = true;
                            }
                            else
                            {
                                this.dataGridView.Rows[e.RowIndex].Cells[DISPLAY_AT_GONOGO].ReadOnly = false;
                            }
                        }
                        // Any change with a non-null value, including those made by the rules
                        // above, marks the file dirty.
                        if (this.openFiles.ContainsKey(this.currentDisplayedFile))
                        {
                            this.openFiles[this.currentDisplayedFile].SaveFlag = true;
                        }
                    }
                }
                catch (Exception)
                {

                }
                this.dataGridView.Update();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the tooltip for the hovered column when wsc.ShowToolTips is true; the text goes
        /// both to the header cell and to the grid-wide tooltip. The row header column, index -1,
        /// returns early.
        /// </summary>
        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (wsc.ShowToolTips)
                {
                    // mouse is pointing to blank cell.
                    if (e.ColumnIndex < 0 || e.ColumnIndex >= this.dataGridView.Columns.Count)
                    {
                        return;
                    }
                    string name = null;
                    name = this.dataGridView.Columns[e.ColumnIndex].HeaderText;
                    DataGridViewColumn column = this.dataGridView.Columns[e.ColumnIndex];
                    DataGridViewColumnHeaderCell columnHeader = column.HeaderCell;
                    if (name != null)
                    {
                        string str = "";
                        switch (name)
                        {
                            case LINKFILE:
                                str = TOOL_TIP_LINKFILE;
                                break;
                            case NAME:
                                str = TOOL_TIP_NAME;
                                break;
                            case VALUE:
                                str = TOOL_TIP_VALUE;
                                break;
                            case DESCRIPTION:
                                str = TOOL_TIP_DESCRIPTION;
                                break;
                            case ERROR_MSG:
                                str = TOOL_TIP_ERROR_MSG;
                                break;
                            case REGEX:
                                str = TOOL_TIP_REGEX;
                                break;
                            case ADD_TO_SESSION_DATA:
                                str = TOOL_TIP_ADD_TO_SESSION_DATA;
                                break;
                            case DISPLAY_AT_GONOGO:
                                str = TOOL_TIP_DISPLAY_AT_GONOGO;
                                break;
                            case EDITABLE_AT_GONOGO:
                                str = TOOL_TIP_EDITABLE_AT_GONOGO;
                                break;
                            case PART_OF_UNIT_ID:
                                str = TOOL_TIP_PART_OF_UNIT_ID;
                                break;
                            case REMEMBER_LAST_VALUE:
                                str = TOOL_TIP_REMEMBER_LAST_VALUE;
                                break;
                            case OVERWRITE_WHEN_LINKED:
                                str = TOOL_TIP_OVERWRITE_WHEN_LINKED;
                                break;
                            default:
                                break;
                        }
                        columnHeader.ToolTipText = str;
                        this.toolTipGrid.Active = true;
                        this.toolTipGrid.SetToolTip(this.dataGridView, str);
                        this.toolTipGrid.Active = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        private void dataGridView_MouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                // Deactivating the tooltip on leave keeps it from showing outside the grid until
                // the next cell is entered.
                this.toolTipGrid.Active = false;
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.dataGridView_MouseLeave(object sender, System.EventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Every column, including those generated on binding, has header-click sorting turned off,
        /// so the grid lists rows in table order.
        /// </summary>
        private void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;

            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

    #endregion

        #region DataGrid\TreeView manipulation

        /// <summary>
        /// A single switch for the grid's new-row line and the file menus, so they become available
        /// together once a file is open and unavailable when none is.
        /// </summary>
        private void AllowUsersToAddNewRows(bool allow)
        {
            this.dataGridView.AllowUserToAddRows = allow;
            this.linkToolStripMenuItem.Enabled = allow;
            this.saveToolStripMenuItem.Enabled = allow;
            this.saveAsToolStripMenuItem.Enabled = allow;
            this.closeAllToolStripMenuItem.Enabled = allow;
        }

        /// <summary>
        /// Column order here sets the order of the generated grid columns. The defaults apply to
        /// rows the user adds: Display At GoNoGo starts checked and the other flags unchecked. On
        /// failure the table built so far is returned.
        /// </summary>
        private DataTable GetNewTable()
        {
            DataTable table = new DataTable();
            try
            {
                //create columns for datatable
                table.Columns.Add(NAME, System.Type.GetType("System.String"));
                table.Columns.Add(VALUE, System.Type.GetType("System.String"));
                table.Columns.Add(DESCRIPTION, System.Type.GetType("System.String"));
                table.Columns.Add(ERROR_MSG, System.Type.GetType("System.String"));
                table.Columns.Add(REGEX, System.Type.GetType("System.String"));
                table.Columns.Add(ADD_TO_SESSION_DATA, System.Type.GetType("System.Boolean"));
                table.Columns.Add(DISPLAY_AT_GONOGO, System.Type.GetType("System.Boolean"));
                table.Columns.Add(EDITABLE_AT_GONOGO, System.Type.GetType("System.Boolean"));
                table.Columns.Add(PART_OF_UNIT_ID, System.Type.GetType("System.Boolean"));
                table.Columns.Add(REMEMBER_LAST_VALUE, System.Type.GetType("System.Boolean"));
                table.Columns.Add(OVERWRITE_WHEN_LINKED, System.Type.GetType("System.Boolean"));
                table.Columns.Add(LINKFILE, System.Type.GetType("System.String"));
                table.Columns.Add(DROPDOWN_OPTIONS, System.Type.GetType("System.String"));
                //set the default values for Boolean Columns
                table.Columns[ADD_TO_SESSION_DATA].DefaultValue = false;
                table.Columns[DISPLAY_AT_GONOGO].DefaultValue = true;
                table.Columns[EDITABLE_AT_GONOGO].DefaultValue = false;
                table.Columns[PART_OF_UNIT_ID].DefaultValue = false;
                table.Columns[REMEMBER_LAST_VALUE].DefaultValue = false;
                table.Columns[OVERWRITE_WHEN_LINKED].DefaultValue = false;
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.GetNewTable(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return table;

        }

        /// <summary>
        /// Adds one row per Config in list order; LinkFile is set here and the other columns in
        /// GetNewRowFromConfig. A failing entry ends the loop and the rows added so far are
        /// returned.
        /// </summary>
        private DataTable LoadGrid(SerialConfig serialConfig)
        {
            DataTable table = GetNewTable();
            try
            {
                foreach (Config config in serialConfig.Configuration)
                {
                    DataRow newRow = table.NewRow();
                    newRow[LINKFILE] = config.LinkFile;
                    GetNewRowFromConfig(ref newRow, config);
                    table.Rows.Add(newRow);

                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.LoadGrid(SerialConfig serialConfig): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return table;
        }

        /// <summary>
        /// Returns the list item for fileName, creating it when absent with Name and ToolTipText
        /// holding the full path, Text the bare file name and Tag the table. An existing item keeps
        /// its current Tag and is only selected. Returns null on failure.
        /// </summary>
        private ListViewItem AddToListView(string fileName, DataTable table)
        {
            try
            {
                ListViewItem lvi = null;
                if (this.listViewConfigs.Items.ContainsKey(fileName))
                {
                    lvi = this.listViewConfigs.Items[fileName];
                }
                else
                {

                    // Image index 0 is the first image in the shared image list.
                    lvi = new ListViewItem(fileName, 0);
                    lvi.Name = fileName;
                    lvi.Tag = table;
                    lvi.Text = Path.GetFileName(fileName);
                    lvi.ToolTipText = fileName;
                    this.listViewConfigs.Items.Add(lvi);
                }
                lvi.Selected = true;
                return lvi;
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.AddToListView(string fileName, DataTable table): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return null;
        }

        /// <summary>
        /// Shows one of three states: link found (blue link label), link not found (red link label
        /// plus error text) or no link (both labels cleared).
        /// </summary>
        private void UpdateLabels(ArrayOfSerialConfig aSerialConfig)
        {
            try
            {
                this.lblCurrentFileName.Text = "Current File: " + aSerialConfig.AbsoluteName;

                if (aSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent)
                {
                    this.lblCurrentFileMerger.ForeColor = Color.Blue;
                    this.lblCurrentFileMerger.Text = "Link File: " + aSerialConfig.LinkFile;
                    this.lblMergerError.Text = "";
                }
                else if (aSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.LinkFileNotFound)
                {
                    lblMergerError.Text = "Link file has been renamed or deleted";
                    this.lblCurrentFileMerger.Text = "Link File: " + aSerialConfig.LinkFile;
                    this.lblCurrentFileMerger.ForeColor = Color.Red;
                }
                else
                {
                    this.lblCurrentFileMerger.Text = "";
                    this.lblMergerError.Text = "";
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.UpdateLabels(ArrayOfSerialConfig aSerialConfig): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Resets currentDisplayedFile and the link list as well as the labels and caption, so a
        /// caller that still needs the current path must read it first.
        /// </summary>
        private void ClearLabels()
        {

            try
            {
                this.currentDisplayedFile = "";
                this.emptyMerger = "";
                ArrayList list = new ArrayList();
                list.Add(emptyMerger);
                this.MergerFileNames = list;

                this.lblCurrentFileName.Text = this.currentDisplayedFile;
                this.lblCurrentFileMerger.Text = "";
                this.lblCurrentFileMerger.ForeColor = Color.Blue;
                this.lblMergerError.Text = "";
                this.Text = "Tester Configurations";
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.PrepareToOpenFile(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Creates a list item from the embedded default configuration and opens it for editing
        /// with row adding and the file menus enabled.
        /// </summary>
        private void NewFile()
        {
            try
            {
                this.LoadDefaultConfiguration();
                this.dataGridView.Columns[LINKFILE].ReadOnly = true;
                this.dataGridView.Enabled = true;
                this.AllowUsersToAddNewRows(true);

            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.NewFile(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Loads the embedded default SerialConfig; when the resource is absent, the new table is
        /// empty. Each call adds one list item named from ID and binds its table.
        /// </summary>
        private void LoadDefaultConfiguration()
        {
            try
            {
                string tempPath = "QC.TesterConfigTTD.Dummy.Xml";
                System.Reflection.Assembly asmb = System.Reflection.Assembly.GetExecutingAssembly();
                Stream fileStream = asmb.GetManifestResourceStream(tempPath);
                SerialConfig tempSerialConfig = new SerialConfig();
                XmlSerializer serialize = new XmlSerializer(typeof(SerialConfig));
                if (fileStream != null)
                {
                    tempSerialConfig = (SerialConfig)serialize.Deserialize(fileStream);
                    fileStream.Close();
                }

                DataTable dynamicTable = LoadGrid(tempSerialConfig);

                if (ID == 1)
                {
                    // ID 1 gives "New File"; ID 3 gives "New File 3".
                    dynamicTable.TableName = "New File";
                }
                else
                {
                    dynamicTable.TableName = "New File " + ID;
                }

                ID++;

                // The table name doubles as the item's Name and tooltip, which is why other
                // handlers detect new files by a "New File" prefix.
                this.AddToListView(dynamicTable.TableName, dynamicTable);
                this.dataGridView.DataSource = dynamicTable;
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.LoadDefaultConfiguration(DataTable table): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        #endregion

        #region Merge Methods

        #region Properties defined.

        public override string Caption
        {
            get { return "Tester Configuration"; }
        }

        /// <summary>
        /// Reads and writes the static field, so the value is shared across instances.
        /// </summary>
        public override string XmlTreeName
        {
            get { return XMLTreeFileName; }
            set { XMLTreeFileName = value; }
        }

        private ArrayList MergerFileNames
        {
            get { return mergerFileNames; }
            set { mergerFileNames = value; }
        }

        private string ConfigFileName
        {
            get { return configFileName; }
            set { configFileName = value; }
        }

        #endregion

        public override void OnConfigInfo(WSpaceConfig wsc)
        {
            // Passes the workspace settings on to the base class unchanged.
            base.OnConfigInfo(wsc);
        }

        /// <summary>
        /// Merges the entries of fileName into the current file. For a link (isEmbed false) the
        /// grid's link rows are left out, merged entries carry fileName in Link File and the link
        /// path is recorded; for an embed the grid's link rows are kept and merged entries have an
        /// empty Link File. The user confirms when names overlap; the result is rebound, styled and
        /// marked dirty.
        /// </summary>
        private void HandleNewLink(string fileName, bool isEmbed)
        {
            try
            {
                this.dataGridView.Enabled = true;
                ArrayOfSerialConfig currentMerger = new ArrayOfSerialConfig();
                ArrayOfSerialConfig linkConfig = new ArrayOfSerialConfig();
                this.openFiles[this.currentDisplayedFile] = GetArrayOfSerialConfigFromGrid(isEmbed);
                currentMerger = this.openFiles[this.currentDisplayedFile];
                linkConfig = LoadConfig(fileName);
                // Validate compares against the own rows of the table currently bound to the grid.
                if (Validate(linkConfig))
                {
                    DialogResult result = MessageBox.Show(this, "Some information of this tester configuration will be overlapped by the link file. Do you want to continue?", "Tester Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // LoadConfig returns null for a bad file, which ends in an error instead of a
                // merge.
                if (linkConfig != null)
                {
                    currentMerger = MergeFile(currentMerger, linkConfig, isEmbed);
                    if (!isEmbed)
                    {
                        currentMerger.LinkFile = fileName;
                    }
                    DataTable table = LoadGrid((SerialConfig)currentMerger.SerialConfig[0]);
                    this.UpdateLabels(currentMerger);
                    this.dataGridView.DataSource = table;
                    // A selected list item is required here; replacing its Tag makes later
                    // selections show the merged table.
                    this.listViewConfigs.SelectedItems[0].Tag = table;
                    this.FurnishGrid();
                    this.openFiles[this.currentDisplayedFile] = currentMerger;
                    this.openFiles[this.currentDisplayedFile].SaveFlag = true;
                }
                else
                {
                    AppMessageDialog.Show("Invalid Tester Configuration", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.HandleNewLink(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// After confirmation, deletes every row carrying a Link File, clears the link labels,
        /// rebuilds the entry from the rows left with an empty LinkFile and marks it dirty. Own
        /// rows that a link merge overwrote carry the link path, so they are deleted too.
        /// </summary>
        private void RemoveLink()
        {
            try
            {
                if (openFiles[this.currentDisplayedFile].LinkFile != string.Empty)
                {
                    //confirm the action.
                    DialogResult result = MessageBox.Show(this, "Merged information will be REMOVED. Are you sure you want to remove link?", "Confirm Link Remove", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK)
                    {
                        this.lblCurrentFileMerger.Text = "";
                        this.lblMergerError.Text = "";

                        this.dataGridView.Enabled = true;

                        // Selecting all lets the loop reach every row through SelectedRows.
                        this.dataGridView.SelectAll();
                        foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
                        {
                            if (!row.IsNewRow)
                            {
                                if (row.Cells[LINKFILE].Value.ToString() != "")
                                {
                                    this.dataGridView.Rows.Remove(row);
                                }
                            }
                        }

                        // Clearing the selection and refreshing the menu leaves Delete Row
                        // disabled afterwards.
                        this.dataGridView.ClearSelection();
                        this.dataGridView_SelectionChanged(null, null);

                        this.openFiles[this.currentDisplayedFile] = GetArrayOfSerialConfigFromGrid(false);
                        // LinkFile is cleared explicitly because the label was emptied above, so
                        // the rebuilt object has no link text from it.
                        this.openFiles[this.currentDisplayedFile].LinkFile = string.Empty;
                        this.openFiles[this.currentDisplayedFile].SaveFlag = true;

                    }
                }
                else
                {
                    AppMessageDialog.Show("No linked file present", TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.RemoveLink(): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Merges the link's entries into currentConfig by name and returns it. A name present in
        /// both reuses the current Config and overwrites its value, description, error message,
        /// regex and five flags; other names are appended. Current A=1, B=2 with link B=5, C=7 from
        /// L.xml give A=1, B=5, C=7, with B and C marked L.xml when not embedding. Duplicate names
        /// in currentConfig make Hashtable.Add throw, and the catch returns the config merged so
        /// far.
        /// </summary>
        private ArrayOfSerialConfig MergeFile(ArrayOfSerialConfig currentConfig, ArrayOfSerialConfig linkConfig, bool isEmbed)
        {
            try
            {
                this.dataGridView.Enabled = true;
                string linkFileName = linkConfig.AbsoluteName;
                //you are dealing with only one serial configuration in this array.
                for (int i = 0; i < linkConfig.SerialConfig.Count; i++)
                {
                    // Index i must exist in currentConfig too; GetArrayOfSerialConfigFromGrid
                    // builds exactly one SerialConfig.
                    SerialConfig serialConfig = (SerialConfig)currentConfig.SerialConfig[i];

                    Hashtable hashTable = new Hashtable();

                    foreach (Config tempConfig in serialConfig.Configuration)
                    {
                        hashTable.Add(tempConfig.Name.ToString(),tempConfig);
                    }

                    foreach (Config tempNewConfig in ((SerialConfig)linkConfig.SerialConfig[i]).Configuration)
                    {
                        bool isNew = true;
                        Config config;
                        if (hashTable.ContainsKey(tempNewConfig.Name.ToString()))
                        {
                            config = (Config)hashTable[tempNewConfig.Name.ToString()];
                            isNew = false;
                        }
                        else
                        {
                            config = new Config();
                        }

                        // Embedding leaves Link File empty, so merged rows become ordinary
                        // editable own rows.
                        config.LinkFile = string.Empty;
                        if (!isEmbed)
                        {
                            config.LinkFile = linkFileName;
                        }
                        config.Name = tempNewConfig.Name;
                        config.Value = tempNewConfig.Value;
                        config.Description = tempNewConfig.Description;
                        config.ErrorMsg = tempNewConfig.ErrorMsg;
                        config.RegEx = tempNewConfig.RegEx;
                        config.IncludeInTestResults = tempNewConfig.IncludeInTestResults;
                        config.DisplayAtGoNoGo = tempNewConfig.DisplayAtGoNoGo;
                        config.EditableAtGoNoGo = tempNewConfig.EditableAtGoNoGo;
                        config.PartOfUnitID = tempNewConfig.PartOfUnitID;
                        config.RememberLastValue = tempNewConfig.RememberLastValue;

                        // Existing entries were changed in place through the shared reference, so
                        // only new ones need adding.
                        if (isNew)
                        {
                            serialConfig.Configuration.Add(config);
                        }
                    }
                    currentConfig.SerialConfig[i] = serialConfig;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.MergeFile(ArrayOfSerialConfig current, ArrayOfSerialConfig merger): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
            return currentConfig;
        }

        private void GetNewRowFromConfig(ref DataRow newRow, Config c)
        {
            // Copies every field except LinkFile, which LoadGrid sets before calling this.
            newRow[NAME] = c.Name;
            newRow[VALUE] = c.Value;
            newRow[DESCRIPTION] = c.Description;
            newRow[ERROR_MSG] = c.ErrorMsg;
            newRow[REGEX] = c.RegEx;
            newRow[ADD_TO_SESSION_DATA] = c.IncludeInTestResults;
            newRow[DISPLAY_AT_GONOGO] = c.DisplayAtGoNoGo;
            newRow[EDITABLE_AT_GONOGO] = c.EditableAtGoNoGo;
            newRow[PART_OF_UNIT_ID] = c.PartOfUnitID;
            newRow[REMEMBER_LAST_VALUE] = c.RememberLastValue;
            newRow[OVERWRITE_WHEN_LINKED] = c.OverwriteWhenLinked;
            newRow[DROPDOWN_OPTIONS] = c.DropdownOptions;
        }

        /// <summary>
        /// Returns true when the non-empty name of any own row also appears in the link config; the
        /// comparison is exact and case-sensitive. Rows already marked with a Link File are not
        /// counted.
        /// </summary>
        private bool Validate(ArrayOfSerialConfig merger)
        {
            bool overlap = false;
            for (int i = 0; i < merger.SerialConfig.Count; i++)
            {
                DataTable currentTable = (DataTable)this.dataGridView.DataSource;
                List<string> linkNames = new List<string>();
                foreach (Config temp in ((SerialConfig)merger.SerialConfig[i]).Configuration)
                {
                    linkNames.Add(temp.Name);
                }
                foreach (DataRow row in currentTable.Rows)
                {
                    if (Convert.ToString(row[LINKFILE]) == "")
                    {
                        string tester = Convert.ToString(row[NAME]);
                        if (tester.Length > 0)
                        {
                            if (linkNames.Contains(tester))
                            {
                                overlap = true;
                                // The break leaves the row loop only.
                                break;
                            }
                        }
                    }
                }
            }
            return overlap;
        }

        /// <summary>
        /// Makes fileName current and refreshes the labels and link styling. Names with no
        /// openFiles entry, such as new files, return early and leave currentDisplayedFile
        /// unchanged.
        /// </summary>
        private void ShowOpenedFile(string fileName)
        {
            try
            {
                if (!this.openFiles.ContainsKey(fileName))
                {
                    return;
                }
                this.currentDisplayedFile = fileName;

                //prepare the column on UI for link information.
                ArrayOfSerialConfig tempArrayOfSerialConfig = new ArrayOfSerialConfig();
                tempArrayOfSerialConfig = openFiles[fileName];
                UpdateLabels(tempArrayOfSerialConfig);
                // The link column is locked again here because generated columns start editable.
                dataGridView.Columns[LINKFILE].ReadOnly = true;
                // Only a file whose link file is present has its link rows styled here.
                if (tempArrayOfSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent)
                {
                    this.FurnishGrid();
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.ShowOpenedFile(string fileName): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
            }
        }

        /// <summary>
        /// Mark the rows that are part of link file, so that those rows can not be edited or deleted.
        /// </summary>
        private void FurnishGrid()
        {
            // Rows with a non-blank Link File become read-only with blue text;
            // UpdateCellActivation then reapplies the flag locks on all rows.
            dataGridView.Columns[LINKFILE].ReadOnly = true;
            for (int i = 0; i < this.dataGridView.Rows.Count; i++)
            {
                DataGridViewRow temp = this.dataGridView.Rows[i];
                if (!temp.IsNewRow)
                {
                    //update only those rows that are part of the link file.
                    if (temp.Cells[LINKFILE].Value.ToString().Trim() != "")
                    {
                        temp.ReadOnly = true;
                        foreach (DataGridViewCell tempCell in temp.Cells)
                        {
                            tempCell.Style.ForeColor = Color.Blue;
                        }
                    }
                }
            }
            this.UpdateCellActivation(); 
            
        }

        #endregion
        #region File Related methods

        /// <summary>
        /// Reads fileName, merges its link file when present, adds or selects its list item, binds
        /// and styles the grid, stores the content in openFiles with a clear SaveFlag and enables
        /// the file menus. Returns false for an empty name, an unreadable file or an exception.
        /// </summary>
        private bool OpenFile(string fileName)
        {
            try
            {
                if (fileName != "")
                {
                    ArrayOfSerialConfig newArrayOfSerialConfig = new ArrayOfSerialConfig();
                    newArrayOfSerialConfig = LoadConfig(fileName);

                    if (newArrayOfSerialConfig != null)
                    {
                        if (newArrayOfSerialConfig.LinkFilePreesentStatus == ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent)
                        {
                            // When the link file fails to load, LoadConfig reports it and the file
                            // opens without link rows.
                            ArrayOfSerialConfig mergerConfig = LoadConfig(newArrayOfSerialConfig.LinkFile);
                            if (mergerConfig != null)
                            {
                                newArrayOfSerialConfig = MergeFile(newArrayOfSerialConfig, mergerConfig, false);
                                newArrayOfSerialConfig.LinkFilePreesentStatus = ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent;
                            }
                        }


                        // Set before AddToListView, whose selection change also sets it from the
                        // new item's tooltip.
                        this.currentDisplayedFile = fileName;
                        SerialConfig serialConfig = (SerialConfig)newArrayOfSerialConfig.SerialConfig[0];

                        DataTable configTable = LoadGrid(serialConfig);

                        ListViewItem lvi = this.AddToListView(fileName, configTable);
                        this.UpdateLabels(newArrayOfSerialConfig);
                        if (lvi != null)
                        {
                            this.dataGridView.DataSource = (DataTable)lvi.Tag;
                        }
                        this.FurnishGrid();
                        // An entry left from an earlier open is replaced, so a reopened file drops
                        // its old dirty state.
                        if (openFiles.ContainsKey(fileName))
                        {
                            openFiles[fileName] = newArrayOfSerialConfig;
                        }
                        else
                        {
                            openFiles.Add(fileName, newArrayOfSerialConfig);
                        }
                        openFiles[fileName].SaveFlag = false;

                        // Opening a file enables row adding and the file menus, the same switch
                        // CloseFile turns off when the last file closes.
                        this.AllowUsersToAddNewRows(true);

                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("Exception in QC.TesterConfigTTD.OpenFile(string fileName): " + ex.Message, TesterConfigTTD.MESSAGE_CAPTION, DialogResult.OK, MessageDialogType.ErrorDialog);
                return false;
            }
            return false;

        }

    #endregion

    #endregion

    }

}
