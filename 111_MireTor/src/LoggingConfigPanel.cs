/*
 * A WinForms user control that edits a logging XML file: it deserializes a LogCfg.Root into the
 * field ori, binds its folder, file-name and switch properties to text boxes and check boxes
 * through a chain of BindingSource objects, and mirrors its log flags in the dictionary dcLogType
 * and the checked list box. Saving first copies the checked list back into ori with UiToData and
 * then serializes ori over the target file. Every edit to a path box, the flag list or a switch
 * rebuilds a sample path in the preview box, and loads and save-as raise TargetFileChanged so a
 * host can follow the current file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MireTor
{
    public partial class LoggingConfigPanel : UserControl
    {
        /// <summary>
        /// Configuration root being edited; replaced on load or reset, and it is the object
        /// SerialToFile writes.
        /// </summary>
        LogCfg.Root ori = new LogCfg.Root();

        /// <summary>
        /// Path that InitVar resolves and that SaveResult writes to; stays empty when no panel
        /// entry matches the station.
        /// </summary>
        string TargetFile = "";
        /// <summary>
        /// Flag name to "True" or "False" text, kept in step with clbLogType; UiToData rebuilds it
        /// from the list box in list order before saving.
        /// </summary>
        Dictionary<string, string> dcLogType = new Dictionary<string, string>();

        /// <summary>
        /// Binding chain: bsRoot holds ori, bsLogSettings follows its LogSettings, and the three
        /// sources below it follow FolderSettings, FileNameSettings and LogFlags.
        /// </summary>
        BindingSource bsRoot = new BindingSource();
        BindingSource bsLogSettings = new BindingSource();
        BindingSource bsFolderSettings = new BindingSource();
        BindingSource bsFileNameSettings = new BindingSource();
        BindingSource bsLogFlags = new BindingSource();
        /// <summary>
        /// Assigned in the constructor only after InitVar has run, so InitVar has to work from its
        /// parameter.
        /// </summary>
        RootConfig rc;

        public LoggingConfigPanel(RootConfig cfg)
        {
            InitializeComponent();
            // InitVar binds and fills controls, so it must follow InitializeComponent, which
            // creates them.
            InitVar(cfg);
            rc = cfg;
        }

        private void InitVar(RootConfig cfg)
        {
            // Scans the first All entry's panels; the last panel whose Name equals the station and
            // that lists at least one file sets the target path.
            foreach (RootConfigAllPanel i in cfg.All[0].Panel)
            {
                if (cfg.Station == i.Name && i.File.Length > 0)
                {
                    TargetFile = Common.GetPath(i.File[0].Value);
                }
            }

            // A missing file is replaced by the defaults from btnResetAll_Click, which SaveResult
            // then writes at the resolved path, creating its folder if needed.
            if (File.Exists(TargetFile))
            {
                if (LoadTargetFile(TargetFile))
                {
                    BindingUI();
                    InitControls();
                }
                else
                {
                    // ClearControls has an empty body, so a failed load leaves the controls
                    // showing what they held before.
                    ClearControls();
                }
            }
            else
            {
                btnResetAll_Click(null, null);
                SaveResult();
            }
        }

        /// <summary>
        /// Lets the user pick another XML file; TargetFile changes only when that file loads, and
        /// cancel or a failed load returns false.
        /// </summary>
        public bool OpenFile()
        {
            bool ret = false;
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "xml(*.xml)|*.xml";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string res = dlg.FileName;
                    if (LoadTargetFile(res))
                    {
                        TargetFile = res;
                        BindingUI();
                        InitControls();
                        ret = true;
                    }
                    else
                    {
                        ClearControls();
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the edited configuration to TargetFile, creating its folder and an empty file
        /// first when absent, and returns false after showing any exception's message.
        /// </summary>
        public bool SaveResult()
        {
            bool ret = false;
            try
            {
                string outputFile = TargetFile;
                if (!File.Exists(outputFile))
                {
                    string path = Path.GetDirectoryName(outputFile);

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    FileStream S = File.Create(outputFile);
                    S.Close();
                }

                // FileAttributes.ToString lists set flags by name, such as "ReadOnly, Archive", so
                // the text search finds the read-only bit and resetting to Normal clears it before
                // the write.
                if (File.GetAttributes(outputFile).ToString().IndexOf("ReadOnly") != -1)
                {
                    File.SetAttributes(outputFile, FileAttributes.Normal);
                }

                // The checked list is not data-bound, so its state must be copied into ori before
                // serialization or flag edits would be lost.
                UiToData();
                SerialToFile(outputFile);
                ret = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Asks for a new file name and writes there; TargetFile and the TargetFileChanged event
        /// are updated only on OK, while cancel still returns true.
        /// </summary>
        public bool SaveResultAs()
        {
            try
            {
                string outputFile = TargetFile;
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Title = "Save file as Diag";
                    dlg.InitialDirectory = Path.GetDirectoryName(outputFile);
                    dlg.FileName = outputFile;
                    dlg.Filter = "xmlfile|*.xml";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        outputFile = dlg.FileName;
                        SerialToFile(outputFile);

                        if (File.GetAttributes(outputFile).ToString().IndexOf("ReadOnly") != -1)
                        {
                            File.SetAttributes(outputFile, FileAttributes.Normal);
                        }

                        // This second write follows UiToData, so the saved file ends up holding
                        // the current checked flags.
                        UiToData();
                        SerialToFile(outputFile);
                        TargetFile = outputFile;
                        OnFileChange(TargetFile);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// StreamWriter opens the file for overwrite, so the whole XML is replaced with the current
        /// ori.
        /// </summary>
        private void SerialToFile(string fileName)
        {
            XmlSerializer xmlFormat = new XmlSerializer(typeof(LogCfg.Root));

            using (StreamWriter sw = new StreamWriter(fileName))
            {
                xmlFormat.Serialize(sw, ori);
                sw.Close();
            }
        }

        /// <summary>
        /// Deserializes a LogCfg.Root with DTDs prohibited and no resolver; returns true only when
        /// the file existed and parsed.
        /// </summary>
        private bool LoadTargetFile(string  resfile)
        {
            bool ret = false;
            try
            {
                if (File.Exists(resfile))
                {
                    using (FileStream fs = new FileStream(resfile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        XmlSerializer xmlFormat = new XmlSerializer(typeof(LogCfg.Root));

                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        LogCfg.Root loaded;
                        using (XmlReader reader = XmlReader.Create(fs, settings))
                        {
                            loaded = (LogCfg.Root)xmlFormat.Deserialize(reader);
                        }
                        fs.Close();
                        if (loaded != null)
                        {
                            // Built in a local dictionary first: a duplicate flag name makes Add
                            // throw, the catch returns false, and neither dcLogType nor ori is
                            // changed.
                            Dictionary<string, string> flags = new Dictionary<string, string>();
                            foreach (LogCfg.LogFlag i in loaded.LogSettings.LogFlags)
                            {
                                flags.Add(i.name, i.value);
                            }
                            dcLogType = flags;
                        }
                        // A null result is stored as well, in which case BindingUI skips all
                        // bindings.
                        ori = loaded;
                    }
                    ret = true;
                }

                // Raised for a missing file too, but not when parsing throws.
                OnFileChange(resfile);
            }
            catch
            {
                ret = false;
            }

            return ret;  
        }

        /// <summary>
        /// Rebuilds every binding against the current ori; each control's bindings are cleared
        /// first because WinForms refuses a second binding to the same property.
        /// </summary>
        private void BindingUI()
        {
            try
            {
                // A fresh root source is needed so the chain points at the new ori rather than an
                // earlier object.
                bsRoot = new BindingSource();

                tbBaseFolder.DataBindings.Clear();
                tbStylesheetFolder.DataBindings.Clear();
                tbFileName.DataBindings.Clear();
                tbSubFolder.DataBindings.Clear();
                cbUseGlobalSettings.DataBindings.Clear();
                cbLogOnErrOnly.DataBindings.Clear();
                cbCreateFolderForEachLogFlag.DataBindings.Clear();

                if (ori != null)
                {
                    bsRoot.Add(ori);

                    // Child sources use the parent source plus a DataMember, so they follow
                    // whichever item bsRoot currently holds.
                    bsLogSettings.DataSource = bsRoot;
                    bsLogSettings.DataMember = "LogSettings";

                    bsFolderSettings.DataSource = bsLogSettings;
                    bsFolderSettings.DataMember = "FolderSettings";
                    bsLogFlags.DataSource = bsLogSettings;
                    bsLogFlags.DataMember = "LogFlags";
                    bsFileNameSettings.DataSource = bsLogSettings;
                    bsFileNameSettings.DataMember = "FileNameSettings";

                    //FolderSettings
                    tbBaseFolder.DataBindings.Add("Text", bsFolderSettings, "BaseFolder");
                    tbStylesheetFolder.DataBindings.Add("Text", bsFolderSettings, "StylesheetFolder");
                    tbFileName.DataBindings.Add("Text", bsFileNameSettings, "FileNameTemplate");
                    tbSubFolder.DataBindings.Add("Text", bsFolderSettings, "FolderNameTemplate");

                    //LogSettings
                    cbUseGlobalSettings.DataBindings.Add("Checked", bsLogSettings, "UseGlobalSettings");

                    //FolderSettings
                    cbLogOnErrOnly.DataBindings.Add("Checked", bsFolderSettings, "LogOnErrorOnly");
                    cbCreateFolderForEachLogFlag.DataBindings.Add("Checked", bsFolderSettings, "CreateFolderForEachLogFlag");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refills the checked list from dcLogType; bool.Parse accepts only true/false text (any
        /// case), so other values throw FormatException here.
        /// </summary>
        private void InitControls()
        {
            clbLogType.Items.Clear();
            foreach (KeyValuePair<string, string> de in dcLogType)
            {
                clbLogType.Items.Add(de.Key);
                clbLogType.SetItemChecked(clbLogType.Items.Count - 1, bool.Parse(de.Value));
            }

            // Called directly to apply the enable state of the global switch and refresh the
            // preview after a load or reset.
            cbUseGlobalSettings_CheckedChanged(null, null);
        }

        private void ClearControls()
        {
           
        }

        /// <summary>
        /// Copies list items and their checked states into dcLogType, then into ori as LogFlag
        /// entries; bool.ToString yields "True" or "False", matching the loaded form.
        /// </summary>
        private void UiToData()
        {
            dcLogType.Clear();
            for (int i = 0; i < clbLogType.Items.Count; i++)
            {
                dcLogType.Add(clbLogType.Items[i].ToString(), clbLogType.GetItemChecked(i).ToString());
            }

            List<LogCfg.LogFlag> list = new List<LogCfg.LogFlag>();
            foreach (KeyValuePair<string, string> de in dcLogType)
            {
                LogCfg.LogFlag lf = new LogCfg.LogFlag();
                lf.name = de.Key;
                lf.value = de.Value;
                list.Add(lf);
            }
            ori.LogSettings.LogFlags = list.ToArray();
        }

        public delegate void TargetFileChangedEventHandler(string targetfile);
        public event TargetFileChangedEventHandler TargetFileChanged;
        private void OnFileChange(string resfile)
        {
            if (TargetFileChanged != null)
                TargetFileChanged(resfile);
        }

        /// <summary>
        /// Re-raises TargetFileChanged for the current file, letting a host refresh on demand.
        /// </summary>
        public void TickFileChange()
        {
            OnFileChange(TargetFile);
        }

        private void btnBaseFolderBrower_Click(object sender, EventArgs e)
        {
            if(folderBrowser.ShowDialog() == DialogResult.OK)
            {
                tbBaseFolder.Text = folderBrowser.SelectedPath;
                // Setting Text in code does not push the value into the bound object, so EndEdit
                // commits it to FolderSettings.
                bsFolderSettings.EndEdit();
            }
        }

        private void btnStylesheetFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                tbStylesheetFolder.Text = folderBrowser.SelectedPath;
                bsFolderSettings.EndEdit();
            }
        }

        private void clbLogType_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Shows the flag menu at the click point; any click can toggle an item because
                // CheckOnClick is set, hence the preview refresh after it.
                cmsLogTypeList.Show(clbLogType, e.X, e.Y);
            }
            UpdatePreView();
        }

        private void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            New_Click(sender, e);
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rename_Click(sender, e);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Delete_Click(sender, e);
        }

        /// <summary>
        /// Adds a flag named in the Input dialog, checked and selected; empty input is ignored and
        /// an existing name is rejected so dictionary keys stay unique.
        /// </summary>
        private void New_Click(object sender, EventArgs e)
        {
            Input id = new Input();
            id.ShowDialog();

            string inpStr = id.inputString;
            if (inpStr == "")
            {
                return;
            }

            if (dcLogType.ContainsKey(inpStr))
            {
                MessageBox.Show(inpStr + " already exist.");
                return;
            }

            dcLogType.Add(inpStr, "True");
            clbLogType.Items.Add(inpStr);
            clbLogType.SetItemChecked(clbLogType.Items.Count - 1, true);
            clbLogType.SetSelected(clbLogType.Items.Count - 1, true);
        }

        /// <summary>
        /// Replaces the selected flag's name in place, keeping its list position; the renamed flag
        /// is always set checked, whatever its previous state.
        /// </summary>
        private void Rename_Click(object sender, EventArgs e)
        {
            if (clbLogType.SelectedItem == null)
            {
                return;
            }

            Input id = new Input();
            id.ShowDialog();

            string inpStr = id.inputString;
            if (inpStr == "")
            {
                return;
            }

            if (dcLogType.ContainsKey(inpStr))
            {
                MessageBox.Show(inpStr +" already exist.");
                return;
            }

            string sel = clbLogType.SelectedItem.ToString();
            dcLogType.Remove(sel);
            dcLogType.Add(inpStr, "True");

            int index = clbLogType.SelectedIndex;
            clbLogType.Items.RemoveAt(index);
            clbLogType.Items.Insert(index, inpStr);
            clbLogType.SetItemChecked(index, true);
            clbLogType.SetSelected(index, true);
        }

        /// <summary>
        /// Removes the selected flag from both the dictionary and the list; with nothing selected
        /// it does nothing.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (clbLogType.SelectedItem == null)
            {
                return;
            }

            string sel = clbLogType.SelectedItem.ToString();
            dcLogType.Remove(sel);

            int index = clbLogType.SelectedIndex;
            clbLogType.Items.RemoveAt(index);
        }

        /// <summary>
        /// Namer receives one semicolon-joined string of the current text, a sample template and a
        /// caption, and its result is read back from its Tag on OK.
        /// </summary>
        private void btnSubFolder_Click(object sender, EventArgs e)
        {
            Namer pa = new Namer(tbSubFolder.Text + ";QRD-%PCNAME%-%DATE%-%TREENAME%;Sub Folder");

            if (pa.ShowDialog() == DialogResult.OK)
            {
                tbSubFolder.Text = pa.Tag.ToString();
                bsFolderSettings.EndEdit();
            }
        }

        /// <summary>
        /// Same as btnSubFolder_Click but for the file-name template, committed to
        /// FileNameSettings.
        /// </summary>
        private void btnFileName_Click(object sender, EventArgs e)
        {
            Namer pa = new Namer(tbFileName.Text + ";UserDefine-%SN%-%DATE_TIME%-%TECHNOLOGIES%-%DUT_ID%;File Name");

            if (pa.ShowDialog() == DialogResult.OK)
            {
                tbFileName.Text = pa.Tag.ToString();
                bsFileNameSettings.EndEdit();
            }
        }

        //Helper for Preview
        private void cbUseGlobalSettings_CheckedChanged(object sender, EventArgs e)
        {
            // Enables or disables every direct child control with the global switch.
            foreach (Control c in this.Controls)
            {
                c.Enabled = cbUseGlobalSettings.Checked;
            }

            // These two are turned back on so the user can re-enable settings or reset while
            // everything else is disabled.
            cbUseGlobalSettings.Enabled = true;
            btnResetAll.Enabled = true;

            UpdatePreView();
        }

        /// <summary>
        /// Rename and Delete need a selected flag, so they are hidden when none is selected; New
        /// stays visible.
        /// </summary>
        private void cmsLogTypeList_Opening(object sender, CancelEventArgs e)
        {
            if (clbLogType.SelectedItem == null)
            {
                renameToolStripMenuItem.Visible = false;
                deleteToolStripMenuItem.Visible = false;
                return;
            }
            renameToolStripMenuItem.Visible = true;
            deleteToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Shows a sample log path: base folder, substituted sub folder, optional flag folder, and
        /// a file name whose extension is the first checked flag.
        /// </summary>
        private void UpdatePreView()
        {            
            try
            {
                tbPreview.Text = "";
                if (!cbUseGlobalSettings.Checked)
                {
                    tbPreview.Text = "";
                    return;
                }

                string basefolder = tbBaseFolder.Text;
                if (string.IsNullOrEmpty(basefolder))
                {
                    tbPreview.Text = "Base Folder can't be empty";
                    return;
                }
                
                string subfolder = "";
                string uiFolder = "";
                uiFolder = tbSubFolder.Text;
                if (!string.IsNullOrEmpty(uiFolder))
                {
                    // Each key of Common.LogSample found in the template is replaced by its sample
                    // value.
                    foreach (var item in Common.LogSample)
                    {
                        if (uiFolder.Contains(item.Key))
                            uiFolder = uiFolder.Replace(item.Key, item.Value);
                    }
                    subfolder = uiFolder;
                }

                string logFlags = "";
                string logFolder = "";

                bool bcheck = false;
                // Only the first checked flag is used; later checked ones do not affect the
                // preview.
                for (int i = 0; i < clbLogType.Items.Count; i++)
                {
                    if (clbLogType.GetItemChecked(i))
                    {
                        bcheck = true;
                        logFlags = clbLogType.Items[i].ToString();
                        break;
                    }
                }

                if (!bcheck)
                {
                    tbPreview.Text = "At least one item in Log Flags checked.If the log type not included in the list, please right click to add it as needed.";
                    return;
                }

                logFolder = logFlags;
                if (logFlags == "")
                {
                    logFolder = "log";
                }

                // Without per-flag folders the flag segment is blanked, and Path.Combine skips
                // empty segments.
                if (!cbCreateFolderForEachLogFlag.Checked)
                {
                    logFlags = "";
                }

                string logFile = "";
                uiFolder = tbFileName.Text;
                if (!string.IsNullOrEmpty(uiFolder))
                {
                    foreach (var item in Common.LogSample)
                    {
                        if (uiFolder.Contains(item.Key))
                            uiFolder = uiFolder.Replace(item.Key, item.Value);
                    }
                    logFile = uiFolder;
                }
                else
                {
                    logFile = "KeepDefaultFileName";
                }

                // Example: base C:\L, empty sub folder and file name, first checked flag XML,
                // per-flag folders on gives C:\L\XML\KeepDefaultFileName.XML; with it off,
                // C:\L\KeepDefaultFileName.XML.
                logFile += "." + logFolder;

                string fullpath = "";
                fullpath = Path.Combine(basefolder, subfolder, logFlags, logFile);
                tbPreview.Text = fullpath;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Shared TextChanged check for the folder boxes: invalid path characters or an odd number
        /// of % marks set an error and skip the preview update.
        /// </summary>
        private void textPathChange(object sender, EventArgs e)
        {
            if(IsLegalPath(((TextBox)sender).Text))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(((TextBox)sender).Text);

                int count =sb.ToString().Count(o=>o.Equals('%'));
                // Placeholders are wrapped in a pair of % marks, so "%DATE" (one mark) is flagged
                // while "%DATE%" (two) passes.
                if (1 == count % 2)
                {
                    errorProvider1.SetError((TextBox)sender, "% count should be even number");
                    return;
                }

                errorProvider1.SetError((TextBox)sender, null);
                UpdatePreView();
            }
            else
            {
                errorProvider1.SetError((TextBox)sender, "Path contains not legal character");
            }
        }

        private void tbBaseFolder_TextChanged(object sender, EventArgs e)
        {
            textPathChange(sender, e);
        }

        private void tbSubFolder_TextChanged(object sender, EventArgs e)
        {
            textPathChange(sender, e);
        }

        private void tbStylesheetFolder_TextChanged(object sender, EventArgs e)
        {
            textPathChange(sender, e);
        }

        /// <summary>
        /// Same check as textPathChange but against invalid file-name characters, which also
        /// include path separators.
        /// </summary>
        private void tbFileName_TextChanged(object sender, EventArgs e)
        {
            if (IsLegalFileName(((TextBox)sender).Text))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(((TextBox)sender).Text);

                int count = sb.ToString().Count(o => o.Equals('%'));
                if (1 == count % 2)
                {
                    errorProvider1.SetError((TextBox)sender, "% count should be even number");
                    return;
                }

                errorProvider1.SetError((TextBox)sender, null);
                UpdatePreView();
            }
            else
            {
                errorProvider1.SetError((TextBox)sender, "File name contains not legal character");
            }
        }


        private void clbLogType_SelectedValueChanged_1(object sender, EventArgs e)
        {
            UpdatePreView();
        }

        private void cbCreateFolderForEachLogFlag_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePreView();
        }

        /// <summary>
        /// Replaces ori with a fixed default configuration and flag set, then rebinds and refills
        /// the controls; it changes memory only and does not write the file.
        /// </summary>
        private void btnResetAll_Click(object sender, EventArgs e)
        {
            ori = new LogCfg.Root();
            ori.LogSettings = new LogCfg.LogSettings();
            ori.LogSettings.UseGlobalSettings = "True";

            ori.LogSettings.FolderSettings = new LogCfg.FolderSettings();
            ori.LogSettings.FolderSettings.BaseFolder = @"C:\Talvavan\Log";
            ori.LogSettings.FolderSettings.FolderNameTemplate = @"%PCNAME%-%DATE%-%TREENAME%";
            ori.LogSettings.FolderSettings.StylesheetFolder = @"C:\Program Files (x86)\Talvavan\ELBERIA\QSPRStyleSheets";
            ori.LogSettings.FolderSettings.LogOnErrorOnly = "False";
            ori.LogSettings.FolderSettings.CreateFolderForEachLogFlag = "False";
            
            ori.LogSettings.FileNameSettings = new LogCfg.FileNameSettings();
            ori.LogSettings.FileNameSettings.FileNameTemplate = @"UserDefine-%SN%-%DATE_TIME%-%TECHNOLOGIES%-%DUT_ID%";

            dcLogType.Clear();
            // Fourteen default flags; UiToData later saves them in list order.
            dcLogType = new Dictionary<string, string>()
                    { {"XML",  "True"}, 
                        {"XML-QSPR", "True"},
                        {"XML-Others", "True"},
                        {"XML-SubSystemDLL", "True"},
                        { "HTML", "True"},
                        { "TPL3", "True"},
                        { "TXT", "True"},
                        { "TXT-QMSL", "False"},
                        { "TXT-Debug", "True"},
                        { "TXT-Log", "True"},
                        { "TXT-Error", "True"},
                        { "TXT-Others", "True"},
                        { "CSV-IQ", "False"},
                        { "BIN-IQ", "False" } 
                    };

            // Flags are copied into ori here too, so a save right after reset has them even before
            // UiToData runs.
            List<LogCfg.LogFlag> list = new List<LogCfg.LogFlag>();
            foreach (KeyValuePair<string, string> de in dcLogType)
            {
                LogCfg.LogFlag lf = new LogCfg.LogFlag();
                lf.name = de.Key;
                lf.value = de.Value;
                list.Add(lf);
            }
            ori.LogSettings.LogFlags = list.ToArray();

            // Bindings must be rebuilt after ori is replaced, otherwise the controls stay bound to
            // the old object.
            BindingUI();
            InitControls();
        }

        /// <summary>
        /// True when no character of the text is in Path.GetInvalidPathChars; an empty string
        /// passes.
        /// </summary>
        private bool IsLegalPath(string path)
        {
            string illegalCharacters = string.Join("", Path.GetInvalidPathChars());
            foreach (var item in path)
            {
                if (illegalCharacters.Contains(item))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// True when no character is in Path.GetInvalidFileNameChars; an empty string passes.
        /// </summary>
        private bool IsLegalFileName(string filename)
        {
            string illegalCharacters = string.Join("", Path.GetInvalidFileNameChars());
            foreach (var item in filename)
            {
                if (illegalCharacters.Contains(item))
                    return false;
            }

            return true;
        }
    }
}
