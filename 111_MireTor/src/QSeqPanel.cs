/*
 * Hosts an editor for one QSEQ XML file. The file is deserialized into the root object `ori`, and
 * a chain of BindingSources exposes it to three text-box groups and four grids. The grids are
 * master-detail: the selected device group decides which resources and devices are shown. Cells
 * and text boxes are edited through QSeqPopUpEditForm pop-ups. After a new grid row is committed,
 * the data is rebound and each grid's remembered row index is restored. SaveResult and
 * SaveResultAs write `ori` back as XML, and TargetFileChanged tells subscribers when the edited
 * path changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using QSEQ;
using System.Runtime.InteropServices;

namespace MireTor
{
    public partial class QSeqPanel : UserControl
    {
        //The target file edited by this panel.
        private string target_file;
        /// <summary>
        /// Setting this only stores the path. Nothing is loaded, rebound or raised, so callers such
        /// as OpenFile and SaveResultAs follow it with LoadTargetFile, OnFileChange and BindingUI
        /// themselves.
        /// </summary>
        public string TargetFile
        {
            get { return target_file; }
            set { target_file = value; }
        }
        #region Private Varaible
        /// <summary>
        /// When false, the SelectionChanged handlers stop recording row indexes. It is cleared
        /// while the double-click handlers rebind and reposition the grids, so those programmatic
        /// moves don't overwrite the user's remembered rows.
        /// </summary>
        private bool manualAction = true;

        /// <summary>
        /// These hold the last row index the user selected in the DLL, device-group, resource and
        /// device grids. After a rebind resets every grid, the double-click handlers use them to
        /// put each grid back on its row.
        /// </summary>
        private int currentDLL;
        private int currentDG;
        private int currentRS;
        private int currentDV;

        /// <summary>
        /// Win32 mouse input; click() uses it to synthesize a left click at the pointer's current
        /// position.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void mouse_event(MouseEventFlag flags, int dx, int dy,
        uint data, UIntPtr extraInfo);

        /// <summary>
        /// The values match the Win32 MOUSEEVENTF move, left-down and left-up flags. With no
        /// absolute flag present, dx and dy are relative, so a move of 0,0 leaves the pointer where
        /// it is.
        /// </summary>
        [Flags]
        private enum MouseEventFlag : uint
        {
            Move = 0x0001,
            LeftDown = 0x0002,
            LeftUp = 0x0004,
        }

        [DllImport("user32.dll")]
        public static extern void keybd_event(Byte bVk, Byte bScan, int dwFlags, int dwExtraInfo);

        /// <summary>
        /// The deserialized document that every binding edits and that SerialToFile writes. It
        /// starts as an empty root, so a missing file still leaves something to bind.
        /// </summary>
        QSEQ.root ori = new root();
        QSEQ.root res = new root();
        /// <summary>
        /// Holds exactly one item, `ori`. Every other BindingSource hangs off it through a
        /// DataMember, either directly or through another source.
        /// </summary>
        BindingSource bsRoot = new BindingSource();
        BindingSource bsStationCfg = new BindingSource();
        BindingSource bsLogAndDllCfg = new BindingSource();
        BindingSource bsDllCfg = new BindingSource();
        BindingSource bsDll = new BindingSource();
        BindingSource bsDeviceGroups = new BindingSource();
        BindingSource bsDeviceGroup = new BindingSource();
        BindingSource bsResources = new BindingSource();
        BindingSource bsResource = new BindingSource();
        BindingSource bsDevices = new BindingSource();
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because InitVar ends in BindingUI, which configures
        /// the designer-created grids and text boxes.
        /// </summary>
        public QSeqPanel(RootConfig cfg)
        {
            InitializeComponent();
            InitVar(cfg);
            InitControls();
        }
        private void InitVar(RootConfig cfg)
        {
            // Only the first entry of cfg.All is searched. If several panels carry the station's
            // name, the last match decides the path. If none matches, TargetFile stays null,
            // File.Exists returns false, and the empty root is bound.
            foreach (RootConfigAllPanel panel in cfg.All[0].Panel)
            {
                if (cfg.Station == panel.Name)
                {
                    if (panel.File.Length > 0)
                        this.TargetFile = Common.CombinePath(panel.File[0].AbsolutePath, panel.File[0].Value);
                }
            }

            // Deserialization errors are not caught here, so a malformed file makes the
            // constructor throw.
            LoadTargetFile();

            BindingUI();
        }
        private void InitControls()
        {
            
        }
        #endregion 
        #region Public Method
        /// <summary>
        /// TargetFile is changed before loading and TargetFileChanged is raised after loading. If
        /// the load fails, the previous path is restored and false is returned.
        /// </summary>
        public bool OpenFile()
        {
            // Remains false when the user cancels the dialog, in which case nothing is loaded or
            // raised.
            bool ifOpen = false;
            string previousFile = this.TargetFile;
            try
            {
                OpenFileDialog OpenDlg = new OpenFileDialog();
                OpenDlg.Filter = "xml(*.xml)|*.xml";

                if (OpenDlg.ShowDialog() == DialogResult.OK)
                {
                    this.TargetFile = OpenDlg.FileName;

                    // LoadTargetFile replaces `ori` only after Deserialize succeeds. If it throws,
                    // the catch restores the path and the previously loaded document stays bound.
                    LoadTargetFile();

                    // Subscribers hear about the new path before the UI is rebound to the new
                    // document.
                    OnFileChange(this.TargetFile);

                    BindingUI();

                    ifOpen = true;
                }
                return ifOpen;

            }
            catch (Exception ex)
            {
                this.TargetFile = previousFile;
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private void LoadTargetFile()
        {
            string local = this.TargetFile;
            // A missing file is not an error. `ori` keeps whatever it held before, whether the
            // initial empty root or the last loaded document.
            if (System.IO.File.Exists(local) == true)
            {
                using (FileStream xmlcfg = new FileStream(local, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(QSEQ.root));
                    this.ori = (QSEQ.root)serializer.Deserialize(xmlcfg);
                    xmlcfg.Close();
                }

            }
        }
        /// <summary>
        /// Rebuilds every binding from `ori`. Both the initial load and each reload call it, so it
        /// first empties all sources and removes the text and label bindings. Adding a second
        /// "Text" binding to a control that already has one throws, which is why the old bindings
        /// must go first.
        /// </summary>
        private void BindingUI()
        {
            //Clear Datasource and Databind
            bsRoot.Clear();
            bsStationCfg.Clear();
            bsLogAndDllCfg.Clear();
            bsDllCfg.Clear();
            bsDll.Clear();
            bsDeviceGroups.Clear();
            bsDeviceGroup.Clear();
            bsResources.Clear();
            bsResource.Clear();
            bsDevices.Clear();
            tbTester.DataBindings.Clear();
            tbDomain.DataBindings.Clear();
            tbSeqLog.DataBindings.Clear();
            tbSheetLog.DataBindings.Clear();
            tbXmlLog.DataBindings.Clear();
            lbDeviceGroupID.DataBindings.Clear();
            lbDeviceID.DataBindings.Clear();
            // `ori` is null-checked; if it is null, every control stays unbound after the clearing
            // above.
            if (this.ori != null)
            {

                try
                {
                    bsRoot.Add(ori);
                    //bind StationConfigSession for root
                    bsStationCfg.DataSource = bsRoot;
                    // The DataMember names here and below must match the QSEQ property names
                    // exactly. With a wrong name, BindingSource throws and the catch stops binding
                    // at that point.
                    bsStationCfg.DataMember = "StationConfigSession";
                    tbTester.DataBindings.Add("Text", bsStationCfg, "TesterName");
                    tbDomain.DataBindings.Add("Text", bsStationCfg, "DomainName");
                    //bind LogAndDllCfg for root
                    bsLogAndDllCfg.DataSource = bsRoot;
                    bsLogAndDllCfg.DataMember = "DeviceConfigSession";
                    tbSeqLog.DataBindings.Add("Text", bsLogAndDllCfg, "SequenceLogFileNameTemplate");
                    tbSheetLog.DataBindings.Add("Text", bsLogAndDllCfg, "XMLLogStyleSheet");
                    tbXmlLog.DataBindings.Add("Text", bsLogAndDllCfg, "XMLLogFileNameTemplate"); 
                    //bind DLLConfig for LogAndDllCfg
                    bsDllCfg.DataSource = bsLogAndDllCfg;
                    bsDllCfg.DataMember = "Libraries";
                    //bind DLL Config for LogAndDllCfg.Libraries
                    bsDll.DataSource = bsDllCfg;
                    bsDll.DataMember = "DLL";
                    // The DLL grid builds its columns from the item type's properties. The "DLL"
                    // cell name used in dgDlls_CellDoubleClick comes from that property name.
                    dgDlls.AutoGenerateColumns = true;
                    dgDlls.DataSource = bsDll;
                    dgDlls.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    //bind DeviceGroups for LogAndDllCfg
                    bsDeviceGroups.DataSource = bsLogAndDllCfg;
                    bsDeviceGroups.DataMember = "DeviceGroups";
                    //Bind DeviceGroup for DeviceGroups
                    bsDeviceGroup.DataSource = bsDeviceGroups;
                    bsDeviceGroup.DataMember = "DeviceGroup";
                    // Explicit columns are used here instead. The names "ID" and
                    // "DeviceLogFileNameTemplate" are the keys dgDeviceGroups_CellDoubleClick uses
                    // to write cells, so renaming a column breaks that handler.
                    dgDeviceGroups.AutoGenerateColumns = false;
                    dgDeviceGroups.DataSource = bsDeviceGroup;
                    dgDeviceGroups.Columns.Clear();
                    //Add Column to dgDeviceGroups
                    dgDeviceGroups.Columns.Add("ID", "ID");
                    dgDeviceGroups.Columns["ID"].DataPropertyName = "ID";
                    dgDeviceGroups.Columns.Add("DeviceLogFileNameTemplate", "Device Log Name");
                    dgDeviceGroups.Columns["DeviceLogFileNameTemplate"].DataPropertyName = "DeviceLogFileNameTemplate";
                    dgDeviceGroups.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    dgDeviceGroups.Columns[0].Frozen = true;
                    // This label follows bsDeviceGroup.Current and shows the ID of the group the
                    // user selected.
                    lbDeviceGroupID.DataBindings.Add("Text", bsDeviceGroup, "ID");
                    //Bind Resources for DeviceGroup
                    bsResources.DataSource = bsDeviceGroup;
                    bsResources.DataMember = "Resources";
                    //Bind Resource for Resources
                    bsResource.DataSource = bsResources;
                    bsResource.DataMember = "Resource";
                    dgResources.AutoGenerateColumns = true;
                    dgResources.DataSource = bsResource;
                    dgResources.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    //Bind Device for DeviceGroup
                    bsDevices.DataSource = bsDeviceGroup;
                    bsDevices.DataMember = "Device";
                    lbDeviceID.DataBindings.Add("Text", bsDevices, "ID");
                    //Bind Device for dgDevices
                    dgDevices.AutoGenerateColumns = false;
                    dgDevices.DataSource = bsDevices;
                    //add column to dg
                    dgDevices.Columns.Clear();
                    dgDevices.Columns.Add("ID", "ID");
                    dgDevices.Columns["ID"].DataPropertyName = "ID";
                    dgDevices.Columns.Add("NOTINUSE", "NotInUse");
                    dgDevices.Columns["NOTINUSE"].DataPropertyName = "NOTINUSE";
                    dgDevices.Columns.Add("UUT", "IsMobile");
                    dgDevices.Columns["UUT"].DataPropertyName = "UUT";
                    dgDevices.Columns.Add("Type", "DeviceType");
                    dgDevices.Columns["Type"].DataPropertyName = "Type";
                    dgDevices.Columns.Add("ConfigString", "ConfigString");
                    dgDevices.Columns["ConfigString"].DataPropertyName = "ConfigString";
                    dgDevices.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    dgDevices.Columns[0].Frozen = true;
                    ((System.ComponentModel.BindingList<QSEQ.DeviceGroup>)bsDeviceGroup.List).AllowNew = true;
                    ((System.ComponentModel.BindingList<QSEQ.DeviceGroup>)bsDeviceGroup.List).AllowRemove = true;
                    ((System.ComponentModel.BindingList<QSEQ.Resource>)bsResource.List).AllowNew = true;
                    ((System.ComponentModel.BindingList<QSEQ.Resource>)bsResource.List).AllowRemove = true;
                    ((System.ComponentModel.BindingList<QSEQ.Device>)bsDevices.List).AllowNew = true;
                    ((System.ComponentModel.BindingList<QSEQ.Device>)bsDevices.List).AllowRemove = true;
                }
                catch (Exception ex)
                {
                    // Besides binding errors, this also catches a failed cast of a source's List
                    // to BindingList just above. In that case the AllowNew and AllowRemove
                    // settings after the failing line are not applied.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        #region DataGridView event
        private void dgDlls_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right button on a data row counts; RowIndex -1 is the column header.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)//单击右键
            {
                // A right click does not move the grid's current cell, so a synthetic left click
                // at the pointer is sent first. That moves the current row, and with it the bound
                // source's Current, to the row under the mouse before the menu opens.
                click();
                ((DataGridView)sender).ClearSelection();
                ((DataGridView)sender).Rows[e.RowIndex].Selected = true;
                RightClickMenu();
            }
        }
        private void dgDeviceGroups_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)//单击右键
            {
                click();
                ((DataGridView)sender).ClearSelection();
                ((DataGridView)sender).Rows[e.RowIndex].Selected = true;
                RightClickMenu();
            }
        }
        private void dgResources_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)//单击右键
            {
                click();
                ((DataGridView)sender).ClearSelection();
                ((DataGridView)sender).Rows[e.RowIndex].Selected = true;
                RightClickMenu();
            }
        }
        private void dgDevices_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)//单击右键
            {
                click();
                ((DataGridView)sender).ClearSelection();
                ((DataGridView)sender).Rows[e.RowIndex].Selected = true;
                RightClickMenu();
            }
        }
        /// <summary>
        /// Sends a zero-offset move, then a left press and release, so the click lands wherever the
        /// pointer already is.
        /// </summary>
        private void click()
        {
            mouse_event(MouseEventFlag.Move, 0, 0, 0, UIntPtr.Zero);
            mouse_event(MouseEventFlag.LeftDown, 0, 0, 0, UIntPtr.Zero);
            mouse_event(MouseEventFlag.LeftUp, 0, 0, 0, UIntPtr.Zero);
        }
        /// <summary>
        /// A new strip is built on every right click. Its handler is attached to the strip's own
        /// Click event rather than to the "Delete" item.
        /// </summary>
        private void RightClickMenu()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add("Delete");
            cms.Show(Control.MousePosition.X, Control.MousePosition.Y);
            cms.Click += new System.EventHandler(this.contextMenuStrip1_ItemClicked);
        }
        private void contextMenuStrip1_ItemClicked(object sender, EventArgs e)
        {
            // The Delete key is queued to whichever control has focus. The grid can then handle it
            // as a user deletion, which raises the UserDeletingRow confirmation handlers below.
            System.Windows.Forms.SendKeys.Send("{Delete}");
        }
        #endregion

        #region Public Method
        private void QSeqPanel_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A missing file is created empty, together with its directory, before serializing. Any
        /// exception is caught and shown in a message box, so the method returns normally either way.
        /// </summary>
        public  void SaveResult()
        {
            try
            {
                string current_file = "";
                // A null or empty TargetFile makes the file calls below throw, and the catch
                // reports it.
                current_file = this.TargetFile;
                //如果找不到改文件则新建
                if (!System.IO.File.Exists(current_file))
                {
                    //目录不存在则创建;
                    string path = System.IO.Path.GetDirectoryName(current_file);
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    // The empty file must exist before GetAttributes runs, because GetAttributes
                    // throws for a missing path.
                    System.IO.FileStream os = System.IO.File.Create(current_file);
                    os.Close();
                }
                //如若目标文件为只读文件，则将attribute替换成非读属性
                if (System.IO.File.GetAttributes(current_file).ToString().IndexOf("ReadOnly") != -1)
                {
                    System.IO.File.SetAttributes(current_file, System.IO.FileAttributes.Normal);

                }
                SerialToFile(current_file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes `ori` to a path the user picks. Only after the write succeeds does it switch
        /// TargetFile, raise TargetFileChanged, reload from the written file and rebind. From then
        /// on the panel shows a fresh object read back from disk, and every grid starts again at
        /// its first row.
        /// </summary>
        public void SaveResultAs()
        {
            try
            {
                string fileName = this.TargetFile; 
                using (SaveFileDialog SaveDialog = new SaveFileDialog())
                {
                    SaveDialog.Title = "Save file as Diag";
                    SaveDialog.InitialDirectory = Path.GetDirectoryName(fileName);
                    SaveDialog.FileName = fileName;
                    SaveDialog.Filter = "xmlfile|*.xml";
                    // Cancelling leaves the path, document and bindings untouched.
                    if (SaveDialog.ShowDialog() == DialogResult.OK)
                    {
                        fileName = SaveDialog.FileName;
                        //如果找不到改文件则新建
                        if (!System.IO.File.Exists(fileName))
                        {
                            //目录不存在则创建;
                            string path = System.IO.Path.GetDirectoryName(fileName);
                            if (!System.IO.Directory.Exists(path))
                            {
                                System.IO.Directory.CreateDirectory(path);
                            }
                            System.IO.FileStream os = System.IO.File.Create(fileName);
                            os.Close();
                        }
                        //如若目标文件为只读文件，则将attribute替换成非读属性
                        if (System.IO.File.GetAttributes(fileName).ToString().IndexOf("ReadOnly") != -1)
                        {
                            System.IO.File.SetAttributes(fileName, System.IO.FileAttributes.Normal);

                        }
                        SerialToFile(fileName);
                        this.TargetFile = fileName;
                        
                        OnFileChange(this.TargetFile);

                        LoadTargetFile();

                        BindingUI();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// `ori` is what gets written, including every edit pushed into it through the bindings.
        /// StreamWriter overwrites any existing content and uses UTF-8 without a byte-order mark.
        /// </summary>
        private void SerialToFile(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(QSEQ.root));
            using (StreamWriter xmlcfg = new StreamWriter(fileName))
            {
                serializer.Serialize(xmlcfg, ori);
                xmlcfg.Close();
            }
        }
        #endregion
        #region Cell Double Click
        private void dgDlls_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 means the column header was double-clicked, so nothing is edited.
            if (e.RowIndex == -1)//如果点击的是表头
            {
                return;
            }
            ((DataGridView)sender).ClearSelection();//清空之前的选择行
            ((DataGridView)sender).Rows[e.RowIndex].Selected = true;//选择鼠标双击的行   
            DataGridViewRow dr = ((DataGridView)sender).SelectedRows[0];
            if (dr.Cells.Count != 0)
            {
                // The pop-up receives the grid and row so it can show the current values. For
                // DLLs, its Tag comes back as a plain string.
                QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.DLL, (DataGridView)sender,e.RowIndex);
                if (newEdit.ShowDialog() == DialogResult.OK)
                {
                    // The new-row placeholder has no committed item yet, so it is committed and
                    // filled through the BindingSource. An existing row is written through its
                    // cell, and the grid's binding carries the value into `ori`.
                    if (((DataGridView)sender).Rows[e.RowIndex].IsNewRow)
                    {
                        // EndEdit commits the pending new item, so bsDll.Current is the freshly
                        // added DLLs object that the next lines fill in.
                        bsDll.EndEdit();
                        bsDll.AllowNew = true;//绑定的数据是可增加的
                        DLLs newRow = (DLLs)bsDll.Current;
                        newRow.DLL = newEdit.Tag.ToString();
                        manualAction = false;
                        try
                        {
                            // Re-adding `ori` makes every dependent source and grid rebuild, which
                            // resets all the grids to their first rows.
                            bsRoot.Clear();
                            bsRoot.Add(this.ori);
                            // The device group must be restored before resources and devices,
                            // because those two grids only list the current group's children. For
                            // example, with currentDG = 2 the group grid moves back to row 2
                            // first, and currentRS and currentDV are then applied to group 2's
                            // rows.
                            dgDeviceGroups.CurrentCell = dgDeviceGroups.Rows[currentDG].Cells[0];
                            dgResources.CurrentCell = dgResources.Rows[currentRS].Cells[0];
                            dgDevices.CurrentCell = dgDevices.Rows[currentDV].Cells[0];
                            ((DataGridView)sender).CurrentCell = ((DataGridView)sender).Rows[e.RowIndex].Cells[0];
                        }
                        finally
                        {
                            // Runs even if a stored index is now out of range and the CurrentCell
                            // assignment throws, so SelectionChanged tracking is never left
                            // switched off.
                            manualAction = true;
                        }
                    }
                    else
                    {
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["DLL"].Value = newEdit.Tag.ToString();
                    }
                }
            }
        }
        private void dgDeviceGroups_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)//如果点击的是表头
            {
                return;
            }
            ((DataGridView)sender).ClearSelection();//清空之前的选择行
            ((DataGridView)sender).Rows[e.RowIndex].Selected = true;//选择鼠标双击的行   
            DataGridViewRow dr = ((DataGridView)sender).SelectedRows[0];
            if (dr.Cells.Count != 0)
            {
                QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.DeviceGroup, (DataGridView)sender, e.RowIndex);
                if (newEdit.ShowDialog() == DialogResult.OK)
                {
                    // For the grid editors, Tag holds a dictionary whose keys match the column and
                    // property names used below.
                    Dictionary<string, string> newTag = (Dictionary<string, string>)newEdit.Tag;
                    if (((DataGridView)sender).Rows[e.RowIndex].IsNewRow)
                    {
                        bsDeviceGroup.AllowNew = true;//绑定的数据是可增加的
                        DeviceGroup newRow = (DeviceGroup)bsDeviceGroup.Current;
                        newRow.ID = newTag["ID"];
                        newRow.DeviceLogFileNameTemplate = newTag["DeviceLogFileNameTemplate"];
                        // This is recorded by hand because manualAction is false during the
                        // rebind, and the grid's SelectionChanged won't store the new row.
                        currentDG = e.RowIndex;
                        manualAction = false;
                        try
                        {
                            bsRoot.Clear();
                            bsRoot.Add(this.ori);
                            ((DataGridView)sender).CurrentCell = ((DataGridView)sender).Rows[e.RowIndex].Cells[0];
                            // The group grid is repositioned first, which reselects the group's
                            // dependent resources and devices. The DLL grid is then put back on
                            // its remembered row.
                            dgDlls.CurrentCell = dgDlls.Rows[currentDLL].Cells[0];
                        }
                        finally
                        {
                            manualAction = true;
                        }
                    }
                    else
                    {
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["ID"].Value = newTag["ID"];
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["DeviceLogFileNameTemplate"].Value = newTag["DeviceLogFileNameTemplate"];
                    }
                }
            }
        }
        private void dgResources_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)//如果点击的是表头
            {
                return;
            }
            ((DataGridView)sender).ClearSelection();//清空之前的选择行
            ((DataGridView)sender).Rows[e.RowIndex].Selected = true;//选择鼠标双击的行   
            DataGridViewRow dr = ((DataGridView)sender).SelectedRows[0];
            if (dr.Cells.Count != 0)
            {
                QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.Resource, (DataGridView)sender, e.RowIndex);
                if (newEdit.ShowDialog() == DialogResult.OK)
                {
                    Dictionary<string, string> newTag = (Dictionary<string, string>)newEdit.Tag;
                    if (((DataGridView)sender).Rows[e.RowIndex].IsNewRow)
                    {
                        bsDeviceGroup.AllowNew = true;
                        bsResource.AllowNew = true;//绑定的数据是可增加的
                        // A new Resource is built from the dictionary and stored at the new row's
                        // index in the current group's Resource collection, rather than being
                        // taken from bsResource.Current.
                        QSEQ.Resource newRow = new Resource();
                        newRow.name = newTag["name"];
                        newRow.config = newTag["config"];
                        ((QSEQ.DeviceGroup)bsDeviceGroup.Current).Resources.Resource[e.RowIndex] = newRow;
                        manualAction = false;
                        try
                        {
                            bsRoot.Clear();
                            bsRoot.Add(this.ori);
                            // The order matters: restoring the device group first brings back this
                            // group's resources and devices, so the currentDV and the clicked
                            // resource row refer to the right lists.
                            dgDeviceGroups.CurrentCell = dgDeviceGroups.Rows[currentDG].Cells[0];
                            dgDlls.CurrentCell = dgDlls.Rows[currentDLL].Cells[0];
                            dgDevices.CurrentCell = dgDevices.Rows[currentDV].Cells[0];
                            ((DataGridView)sender).CurrentCell = ((DataGridView)sender).Rows[e.RowIndex].Cells[0];
                        }
                        finally
                        {
                            manualAction = true;
                        }
                    }
                    else
                    {
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["name"].Value = newTag["name"];
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["config"].Value = newTag["config"];
                    }
                }
            }
        }
        private void dgDevices_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)//如果点击的是表头
            {
                return;
            }
            ((DataGridView)sender).ClearSelection();//清空之前的选择行
            ((DataGridView)sender).Rows[e.RowIndex].Selected = true;//选择鼠标双击的行   
            DataGridViewRow dr = ((DataGridView)sender).SelectedRows[0];
            if (dr.Cells.Count != 0)
            {
                QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.DeviceCfg, (DataGridView)sender, e.RowIndex);
                if (newEdit.ShowDialog() == DialogResult.OK)
                {
                    Dictionary<string, string> newTag = (Dictionary<string, string>)newEdit.Tag;
                    if (((DataGridView)sender).Rows[e.RowIndex].IsNewRow)
                    {
                        bsDeviceGroup.AllowNew = true;
                        bsDevices.AllowNew = true;//绑定的数据是可增加的
                        // Every value is copied as a string, including NOTINUSE and UUT, and all
                        // five keys must be present in the dictionary.
                        QSEQ.Device newRow = new Device();
                        newRow.ID = newTag["ID"];
                        newRow.NOTINUSE = newTag["NOTINUSE"];
                        newRow.UUT = newTag["UUT"];
                        newRow.Type = newTag["Type"];
                        newRow.ConfigString = newTag["ConfigString"];
                        ((QSEQ.DeviceGroup)bsDeviceGroup.Current).Device[e.RowIndex] = newRow;
                        manualAction = false;
                        try
                        {
                            bsRoot.Clear();
                            bsRoot.Add(this.ori);
                            // As with resources, the group is repositioned before the other grids
                            // so the device list being addressed is the one the new device was
                            // added to.
                            dgDeviceGroups.CurrentCell = dgDeviceGroups.Rows[currentDG].Cells[0];
                            dgDlls.CurrentCell = dgDlls.Rows[currentDLL].Cells[0];
                            dgResources.CurrentCell = dgResources.Rows[currentRS].Cells[0];
                            ((DataGridView)sender).CurrentCell = ((DataGridView)sender).Rows[e.RowIndex].Cells[0];
                        }
                        finally
                        {
                            manualAction = true;
                        }
                    }
                    else
                    {
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["ID"].Value = newTag["ID"];
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["NOTINUSE"].Value = newTag["NOTINUSE"];
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["UUT"].Value = newTag["UUT"];
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["Type"].Value = newTag["Type"];
                        ((DataGridView)sender).Rows[e.RowIndex].Cells["ConfigString"].Value = newTag["ConfigString"];
                    }
                }
            }
        }
        #endregion
        #region Text Double Click
        /// <summary>
        /// The new text is set on the control. The Text binding added in BindingUI carries it to
        /// the bound StationConfigSession object, and the same applies to the other text boxes
        /// below.
        /// </summary>
        private void tbTester_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.TesterName, ((TextBox)sender).Text);
            if (newEdit.ShowDialog() == DialogResult.OK)
            {
                ((TextBox)sender).Text = newEdit.Tag.ToString();
            }
        }
        private void tbDomain_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.DomainName, ((TextBox)sender).Text);
            if (newEdit.ShowDialog() == DialogResult.OK)
            {
                ((TextBox)sender).Text = newEdit.Tag.ToString();
            }
        }
        private void tbSeqLog_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The log text boxes are bound to the DeviceConfigSession member, so an accepted edit
            // lands in that part of `ori`.
            QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.SeqLogTxt, ((TextBox)sender).Text);
            if (newEdit.ShowDialog() == DialogResult.OK)
            {
                ((TextBox)sender).Text = newEdit.Tag.ToString();
            }
        }
        private void tbSheetLog_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.SheetLog, ((TextBox)sender).Text);
            if (newEdit.ShowDialog() == DialogResult.OK)
            {
                ((TextBox)sender).Text = newEdit.Tag.ToString();
            }
        }
        private void tbXmlLog_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            QSeqPopUpEditForm newEdit = new QSeqPopUpEditForm(Common.EditTypes.XmlLog, ((TextBox)sender).Text);
            if (newEdit.ShowDialog() == DialogResult.OK)
            {
                ((TextBox)sender).Text = newEdit.Tag.ToString();
            }
        }
        #endregion

        private void dgDlls_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Any answer other than OK cancels the deletion, so the row and its bound item stay.
            DialogResult judge = MessageBox.Show("Are you sure to delete select row?", "Delete Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (judge != DialogResult.OK)
                e.Cancel = true;
 
        }

        private void dgDeviceGroups_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            DialogResult judge = MessageBox.Show("Are you sure to delete select row?", "Delete Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (judge != DialogResult.OK)
                e.Cancel = true;
        }
        private void dgResources_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            DialogResult judge = MessageBox.Show("Are you sure to delete select row?", "Delete Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (judge != DialogResult.OK)
                e.Cancel = true;
        }
        private void dgDevices_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            DialogResult judge = MessageBox.Show("Are you sure to delete select row?", "Delete Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (judge != DialogResult.OK)
                e.Cancel = true;
        }
        #region 定位当前位置
        private void dgDeviceGroups_SelectionChanged(object sender, EventArgs e)
        {
            // Each guard skips empty grids and a missing current row. It also skips changes made
            // while manualAction is false, so only selections the user makes are remembered.
            if (dgDeviceGroups.Rows != null && dgDeviceGroups.Rows.Count > 0 && dgDeviceGroups.CurrentRow != null && manualAction)
                currentDG = dgDeviceGroups.CurrentRow.Index;
        }

        private void dgDlls_SelectionChanged(object sender, EventArgs e)
        {
            if (dgDlls.Rows != null && dgDlls.Rows.Count > 0 && dgDlls.CurrentRow != null && manualAction)
                currentDLL = dgDlls.CurrentRow.Index;
        }

        private void dgResources_SelectionChanged(object sender, EventArgs e)
        {
            if (dgResources.Rows != null && dgResources.Rows.Count > 0 && dgResources.CurrentRow != null && manualAction)
                currentRS = dgResources.CurrentRow.Index;
        }

        private void dgDevices_SelectionChanged(object sender, EventArgs e)
        {
            if (dgDevices.Rows != null && dgDevices.Rows.Count > 0 && dgDevices.CurrentRow != null && manualAction)
                currentDV = dgDevices.CurrentRow.Index;
        }
        #endregion


        #region target file change event
        /// <summary>
        /// Handlers receive the new full path of the edited file.
        /// </summary>
        public delegate void TargetFileChangedEventHandler(string targetfile);
        public event TargetFileChangedEventHandler TargetFileChanged;
        private void OnFileChange(string resfile)
        {
            // The event is raised only if someone subscribed. OpenFile and SaveResultAs call this
            // after a path change.
            if (this.TargetFileChanged != null)
                this.TargetFileChanged(resfile);
        }
        #endregion



    }
}
