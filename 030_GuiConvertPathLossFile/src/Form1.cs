/*
 * Drives a WinForms tool that converts selected path loss .xml files with a QTAStationCalMgr and
 * records which files converted and which did not. Paths reach the multi-line txtPaths box from
 * the file dialog, the folder dialog or a drag-drop, one path per line, and each of these handlers
 * also empties both record lists and hides the save button. btnConvertPaths_Click then walks those
 * lines, sends each file through ConvertPathLossFile, fills lstConvertedFiles or
 * lstNotConvertedFiles, and writes a record file with SaveRecords. The two record lists can then
 * be copied or saved again through their context menu, Ctrl+C, Ctrl+S or the save button, all of
 * which read the list contents at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using RALNOZA.TestResource;

namespace GuiConvertPathLossFile
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Matched with == in the selection and drag-drop handlers, which is an ordinal,
        /// case-sensitive comparison, so a file ending in ".XML" is skipped there; the "*.xml"
        /// search patterns passed to Directory.GetFiles are matched by the file system instead.
        /// </summary>
        private static readonly string _pathLossFileExtension = ".xml";

        /// <summary>
        /// Checks for the two DLLs in the application base directory before building the controls,
        /// then sets tooltips, tab order and the starting state: convert disabled, save hidden,
        /// progress bar hidden, focus on Select Files.
        /// </summary>
        public Form1()
        {
            #region Confirm the required dynamic linked libraries (DLLs) are present in the app's directory...

            // Check for required .DLL files...
            string headerMessage;
            String messageText;
            // The else-if means at most one missing-DLL message is shown even when both files are
            // absent; the check for the second DLL runs only when the first one exists.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QC.CTE.QTAStationCalMgr_SDS.dll")))
            {
                headerMessage = "DLL Missing Error";
                messageText = "The 'QC.CTE.QTAStationCalMgr_SDS.dll' is missing." +
                                Environment.NewLine +
                                Environment.NewLine +
                                "Please move the '" + Path.GetFileName(Assembly.GetEntryAssembly().Location) + "' file to the directory:" +
                                Environment.NewLine +
                                Environment.NewLine +
                                "C:\\Talvavan\\WCN\\ProdTests\\BIN";

                MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Close and Application.Exit are called while the constructor is still running, so
                // execution continues past this block and InitializeComponent still runs
                // afterwards.
                Close();
                Application.Exit();
            }
            else if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QC.TILib.InterfaceDefinitions.dll")))
            {
                headerMessage = "DLL Missing Error";
                messageText = "The 'QC.TILib.InterfaceDefinitions.dll' is missing." +
                                Environment.NewLine +
                                Environment.NewLine +
                                "Please move the '" + Path.GetFileName(Assembly.GetEntryAssembly().Location) + "' file to the directory:" +
                                Environment.NewLine +
                                Environment.NewLine +
                                "C:\\Talvavan\\WCN\\ProdTests\\BIN";

                MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                Close();
                Application.Exit();
            }

            #endregion


            // Every control reference used below is created here, so these property and tooltip
            // settings must stay after this call.
            InitializeComponent();

            lblCopyright.Text = "Copyright © 2017-" + DateTime.Today.Year + " Talvavan Technologies, Inc.  All rights reserved.";

            // Setup instructions...
            txtInstructions.SendToBack();
            txtInstructions.TabStop = false;
            // The instruction labels sit on top of the disabled instruction text box, which acts
            // as their framed background; sending the box back and bringing the labels forward
            // keeps the labels visible.
            lblInstructions1.BringToFront();
            lblInstructions2.BringToFront();


            // Set the tab stops...
            btnSelectFiles.TabIndex = 0;
            ttHints.SetToolTip(btnSelectFiles, "Select the path loss file(s), in 'Paths'");

            btnSelectDirectory.TabIndex = 1;
            ttHints.SetToolTip(btnSelectDirectory, "Select the DIRECTORY containing the path loss file(s), in 'Paths'");

            txtPaths.Text = "";
            txtPaths.TabIndex = 2;
            ttHints.SetToolTip(txtPaths, "The selected path loss file(s) and/or directory(s), to convert");

            // The designer already checks this box; setting it again here keeps "retain history"
            // as the starting choice regardless of the designer values.
            chkHistoricalFile.Checked = true;
            chkHistoricalFile.TabIndex = 3;
            ttHints.SetToolTip(chkHistoricalFile, "Select to retain the original EVNEZO WLAN file, with the postfix \"_history\" appended to the file name");

            btnConvertPaths.TabIndex = 4;
            ttHints.SetToolTip(btnConvertPaths, "Convert the path loss file(s) in 'Paths'");

            btnSaveRecords.TabIndex = 5;
            ttHints.SetToolTip(btnSaveRecords, "Save the converted/not-converted path loss file name records' log");
            // The save button stays hidden until a conversion has filled the record lists, and any
            // new path selection hides it again.
            btnSaveRecords.Visible = false;

            lstConvertedFiles.Text = "";
            lstConvertedFiles.TabStop = false;
            ttHints.SetToolTip(lstConvertedFiles, "The list of file(s) that were sucessfully converted");

            lstNotConvertedFiles.Text = "";
            lstNotConvertedFiles.TabStop = false;
            ttHints.SetToolTip(lstNotConvertedFiles, "The list of file(s) that were NOT converted");

            pbConvertionProgress.Visible = false;

            ttHints.Active = true;


            // Convert starts disabled; txtPaths_TextChanged enables it once the paths box holds
            // non-whitespace text.
            btnConvertPaths.Enabled = false;
            btnSelectFiles.Select();
        }

        /// <summary>
        /// Converts every path listed in txtPaths with one shared QTAStationCalMgr, sorts each into
        /// the converted or not-converted list, shows progress, then writes the record file beside
        /// the first listed path and clears the paths box. Any exception outside the per-file try
        /// blocks is reported in a "System Error" box.
        /// </summary>
        private void btnConvertPaths_Click(object sender, EventArgs e)
        {
            try
            {
                // Each line of the text box is one candidate path; blank lines stay in the array
                // and are ignored in the loop below.
                string[] selectedPaths = txtPaths.Lines;

                // An empty box gives a zero-length array, so nothing is cleared or converted and
                // focus returns to Select Files.
                if (0 == selectedPaths.Length)
                {
                    string headerMessage = "Paths Error";
                    string messageText = "No Path Loss files to convert." +
                                         Environment.NewLine +
                                         Environment.NewLine +
                                         "Please select path loss file(s) or directory.";

                    MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    btnSelectFiles.Select();
                    return;
                }


                // Both lists are cleared so the record file written below contains only this run.
                lstConvertedFiles.Items.Clear();
                lstNotConvertedFiles.Items.Clear();

                // Read once, so every file in this run gets the same history setting.
                bool retainHistoricalFile = CheckState.Checked == chkHistoricalFile.CheckState;


                pbConvertionProgress.Visible = true;
                pbConvertionProgress.Minimum = 0;
                // Starts with one step per line; each directory line is widened below to its own
                // file count.
                pbConvertionProgress.Maximum = selectedPaths.Length;
                pbConvertionProgress.Step = 1;
                pbConvertionProgress.Value = 1;


                // A single manager instance is reused for every file in the run.
                var qtaStationCalMgr = new QTAStationCalMgr();

                foreach (string path in selectedPaths)
                {
                    // A line naming an existing file is converted directly, even when its
                    // extension is not .xml.
                    if (File.Exists(path))
                    {
                        try
                        {
                            // Each file has its own try block, so one exception marks only that
                            // file as not converted and the loop moves on to the next path.
                            if (ConvertPathLossFile(qtaStationCalMgr, path, retainHistoricalFile))
                            {
                                lstConvertedFiles.Items.Add(path);
                            }
                            else
                            {
                                lstNotConvertedFiles.Items.Add(path);
                            }
                        }
                        catch (Exception) { lstNotConvertedFiles.Items.Add(path); }

                        // The step happens whether the file converted or failed, so the bar counts
                        // files handled, not files converted.
                        pbConvertionProgress.PerformStep();
                    }
                    else if (Directory.Exists(path))
                    {
                        // Directories are searched one level deep only; files in subfolders are
                        // not picked up.
                        string searchPattern = "*" + _pathLossFileExtension;
                        SearchOption searchOption = SearchOption.TopDirectoryOnly;

                        string[] pathLossFiles = Directory.GetFiles(path, searchPattern, searchOption);


                        // The directory's single line is replaced by its file count. Example:
                        // three lines, one of them a folder with 5 .xml files, give a Maximum of 3
                        // + (5 - 1) = 7, matching 7 calls to PerformStep.
                        pbConvertionProgress.Maximum += pathLossFiles.Length - 1;

                        foreach (string fileName in pathLossFiles)
                        {
                            try
                            {
                                if (ConvertPathLossFile(qtaStationCalMgr, fileName, retainHistoricalFile))
                                {
                                    lstConvertedFiles.Items.Add(fileName);
                                }
                                else
                                {
                                    lstNotConvertedFiles.Items.Add(fileName);
                                }
                            }
                            catch (Exception) { lstNotConvertedFiles.Items.Add(fileName); }

                            pbConvertionProgress.PerformStep();
                        }
                    }
                    else if (!String.IsNullOrWhiteSpace(path))
                    {
                        // A line that is neither an existing file nor an existing directory is
                        // listed as not converted; blank or whitespace lines are dropped without a
                        // record.
                        lstNotConvertedFiles.Items.Add(path);
                    }
                }

                pbConvertionProgress.Visible = false;


                // The record file goes in the directory of the first line. Example: a first line
                // of C:\data\a.xml gives C:\data\Converted_Path_Loss_Record.txt.
                string recordFilePathName = Path.Combine(Path.GetDirectoryName(selectedPaths[0]), "Converted_Path_Loss_Record.txt");

                // The confirmation box appears only when SaveRecords returns true; when it returns
                // false, SaveRecords has already shown its own error.
                if (SaveRecords(recordFilePathName))
                {
                    string headerMessage = "Record File Saved";
                    string messageText = "A log of this conversion is saved at:" +
                                         Environment.NewLine +
                                         Environment.NewLine +
                                         recordFilePathName +
                                         Environment.NewLine +
                                         Environment.NewLine +
                                         "Note:  [ Ctrl + C ]  will copy this window's content to the clipboard.";

                    MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


                // Convert is disabled and Save Records shown together, so a second run needs a new
                // selection first.
                btnConvertPaths.Enabled = false;
                btnSaveRecords.Visible = true;

                btnSelectFiles.Select();
                
                // Clearing the box fires txtPaths_TextChanged with empty text, which disables
                // Convert again and moves focus to Select Files; the record lists are left as they
                // are.
                txtPaths.Clear();
            }
            catch (Exception error)
            {
                // The exception's full ToString output, stack trace included, is placed in the
                // message text.
                String headerMessage = "System Error";
                String messageText = "[ " + btnConvertPaths.Text + " ] failed: " +
                                    Environment.NewLine +
                                    Environment.NewLine +
                                    error;

                MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets the user pick a location for the record file, then returns focus to Select Files.
        /// </summary>
        private void btnSaveRecords_Click(object sender, EventArgs e)
        {
            DialogSaveRecords();

            btnSelectFiles.Select();
        }

        /// <summary>
        /// Lets the user pick a folder and appends each top-level .xml file in it to the paths box,
        /// one per line. If no such file is found an error is shown, focus goes back to this
        /// button, and Convert is not enabled.
        /// </summary>
        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialog();

            dialog.Description = "Please select the DIRECTORY containing the path loss file(s)";
            dialog.ShowNewFolderButton = false;

            dialog.RootFolder = Environment.SpecialFolder.MyComputer;

            if (DialogResult.OK == dialog.ShowDialog())
            {
                lstConvertedFiles.Items.Clear();
                lstNotConvertedFiles.Items.Clear();
                btnSaveRecords.Visible = false;

                string selectedPath = dialog.SelectedPath;
                // Decides whether the first appended path needs a leading newline, so paths
                // already in the box each stay on their own line.
                bool isPathsPreset = !String.IsNullOrWhiteSpace(txtPaths.Text);

                // Lists every file in the folder, top level only; the .xml filter is applied in
                // the loop below.
                String[] pathLossFiles = Directory.GetFiles(selectedPath);
                bool pathLossFilePresent = false;
                foreach (var pathLossFile in pathLossFiles)
                {
                    if (Path.GetExtension(pathLossFile) == _pathLossFileExtension)
                    {
                        pathLossFilePresent = true;

                        // After the first append isPathsPreset is set, so every later path starts
                        // on a new line. Example: empty box, files a.xml and b.xml give "a.xml",
                        // then a newline followed by "b.xml".
                        if (isPathsPreset)
                        {
                            txtPaths.AppendText(Environment.NewLine + pathLossFile);
                        }
                        else
                        {
                            txtPaths.AppendText(pathLossFile);
                            isPathsPreset = true;
                        }
                    }
                }

                // When the folder has no matching files, whatever text was already in the box is
                // left in place.
                if (!pathLossFilePresent)
                {
                    string headerMessage = "Directory Error";
                    string messageText = "No Path Loss files in this directory:" +
                                         Environment.NewLine +
                                         Environment.NewLine +
                                         selectedPath +
                                         Environment.NewLine +
                                         Environment.NewLine +
                                         "Please select another directory with path loss files.";

                    MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    btnSelectDirectory.Select();
                    return;
                }


                // The appends above have usually enabled Convert through TextChanged already; this
                // also covers focus moving to it.
                btnConvertPaths.Enabled = true;

                btnConvertPaths.Select();
            }
        }

        /// <summary>
        /// Shows a multi-select file dialog, appends only the chosen files ending in .xml to the
        /// paths box, and enables Convert when at least one was added.
        /// </summary>
        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            var selectFile = new OpenFileDialog();

            selectFile.Title = "Please select the path loss file(s)";
            // The "All files" filter lets other files be chosen, but the extension check below
            // drops them without any message unless none of the chosen files match.
            selectFile.Multiselect = true;
            selectFile.AddExtension = true;
            selectFile.DefaultExt = _pathLossFileExtension;
            selectFile.Filter = "path loss files (*" + _pathLossFileExtension + ")|*" + _pathLossFileExtension + "|All files (*.*)|*.*";
            selectFile.FilterIndex = 1;
            selectFile.ValidateNames = true;
            // The dialog itself refuses names of files that do not exist, so every returned name
            // pointed to an existing file when it was chosen.
            selectFile.CheckFileExists = true;
            selectFile.CheckPathExists = true;
            selectFile.ReadOnlyChecked = false;
            selectFile.ShowReadOnly = false;
            selectFile.RestoreDirectory = false;


            if (DialogResult.OK == selectFile.ShowDialog())
            {
                lstConvertedFiles.Items.Clear();
                lstNotConvertedFiles.Items.Clear();
                btnSaveRecords.Visible = false;

                string[] fileNames = selectFile.FileNames;
                bool isPathsPreset = !String.IsNullOrWhiteSpace(txtPaths.Text);

                bool pathLossFilePresent = false;
                foreach (var fileName in fileNames)
                {
                    // The same case-sensitive check as the other handlers, so the filter and this
                    // test agree only on lower-case ".xml".
                    if (Path.GetExtension(fileName) == _pathLossFileExtension)
                    {
                        pathLossFilePresent = true;

                        if (isPathsPreset)
                        {
                            txtPaths.AppendText(Environment.NewLine + fileName);
                        }
                        else
                        {
                            txtPaths.AppendText(fileName);
                            isPathsPreset = true;
                        }
                    }
                }

                // Reached only when every chosen file failed the extension check; nothing has been
                // appended in that case.
                if (!pathLossFilePresent)
                {
                    string headerMessage = "File Error";
                    string messageText = "No Path Loss files in this selection:" +
                                         Environment.NewLine +
                                         Environment.NewLine +
                                         "Please select path loss files.";

                    MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    btnSelectFiles.Select();
                    return;
                }


                btnConvertPaths.Enabled = true;

                btnConvertPaths.Select();
            }
        }

        /// <summary>
        /// Toggling the history box only moves focus: to Select Files when no paths are listed,
        /// otherwise to Convert.
        /// </summary>
        private void chkHistoricalFile_CheckedChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtPaths.Text))
            {
                btnSelectFiles.Select();
            }
            else
            {
                btnConvertPaths.Select();
            }
        }

        /// <summary>
        /// Keeps Convert enabled only while the box has non-whitespace text, and treats any
        /// non-empty change as a new selection that invalidates the previous records.
        /// </summary>
        private void txtPaths_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtPaths.Text))
            {
                btnConvertPaths.Enabled = false;

                btnSelectFiles.Select();
            }
            else
            {
                // Typing or appending paths empties both record lists, so records from the last
                // run are lost once the box is edited.
                lstConvertedFiles.Items.Clear();
                lstNotConvertedFiles.Items.Clear();
                btnSaveRecords.Visible = false;

                btnConvertPaths.Enabled = true;
            }
        }

        /// <summary>
        /// Enables Copy and Save in the shared context menu only when the list it was opened on has
        /// items; SourceControl tells which of the two lists that is.
        /// </summary>
        private void cmsRecordsDropDownMenu_Opening(object sender, CancelEventArgs e)
        {
            var cms = sender as ContextMenuStrip;
            if (null != cms)
            {
                var eventListBox = cms.SourceControl as ListBox;

                // The menu is attached only to the two list boxes in the designer, so
                // SourceControl is expected to be one of them here.
                bool listRecordsPresent = (0 != eventListBox.Items.Count);

                copyToolStripMenuItem.Enabled = listRecordsPresent;

                saveToolStripMenuItem.Enabled = listRecordsPresent;
            }
        }

        /// <summary>
        /// Copies every item of the list the menu was opened on to the clipboard, one per line, or
        /// clears the clipboard when that list is empty.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tsmi = sender as ToolStripMenuItem;
            if (null != tsmi)
            {
                // The item's Owner is the context menu that holds it, and that menu's
                // SourceControl gives the list box it was opened on.
                var cms = tsmi.Owner as ContextMenuStrip;

                var eventListBox = cms.SourceControl as ListBox;
                // An empty list clears the clipboard rather than leaving earlier content there.
                if (0 == eventListBox.Items.Count)
                {
                    Clipboard.Clear();
                }
                else
                {
                    Clipboard.SetText(String.Join(Environment.NewLine, eventListBox.Items.OfType<string>().ToArray()));
                }
            }
        }

        /// <summary>
        /// Ctrl+C copies the converted list to the clipboard, one path per line; Ctrl+S opens the
        /// save dialog when the list has items.
        /// </summary>
        private void lstConvertedFiles_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp fires on key release, so the Ctrl modifier must still be held when C is
            // released.
            if (e.Control && (e.KeyCode == Keys.C)) // "Ctrl-C"
            {
                if (0 == lstConvertedFiles.Items.Count)
                {
                    Clipboard.Clear();
                }
                else
                {
                    Clipboard.SetText(String.Join(Environment.NewLine, lstConvertedFiles.Items.OfType<string>().ToArray()));
                }
            }
            else if (e.Control && (e.KeyCode == Keys.S)) // "Ctrl-S"
            {
                // The save dialog writes both lists, not just this one; the count check only
                // decides whether to open it.
                if (0 != lstConvertedFiles.Items.Count)
                {
                    DialogSaveRecords();
                }
            }
        }

        /// <summary>
        /// Same behaviour as the converted list's handler, applied to the not-converted list.
        /// </summary>
        private void lstNotConvertedFiles_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.C)) // "Ctrl-C"
            {
                if (0 == lstNotConvertedFiles.Items.Count)
                {
                    Clipboard.Clear();
                }
                else
                {
                    Clipboard.SetText(String.Join(Environment.NewLine, lstNotConvertedFiles.Items.OfType<string>().ToArray()));
                }
            }
            else if (e.Control && (e.KeyCode == Keys.S)) // "Ctrl-S"
            {
                if (0 != lstNotConvertedFiles.Items.Count)
                {
                    DialogSaveRecords();
                }
            }
        }

        /// <summary>
        /// Opens the save dialog only when the list the menu was opened on has items; the saved
        /// file still holds both lists.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tsmi = sender as ToolStripMenuItem;
            if (null != tsmi)
            {
                var cms = tsmi.Owner as ContextMenuStrip;

                var eventListBox = cms.SourceControl as ListBox;
                if (0 != eventListBox.Items.Count)
                {
                    DialogSaveRecords();
                }
            }
        }

        /// <summary>
        /// Adds dropped files ending in .xml, and the top-level .xml files of dropped folders, to
        /// the paths box, using the same newline rule as the dialog handlers.
        /// </summary>
        private void txtPaths_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // DragEnter sets Copy for file drops, so this branch is normally the one taken;
                // any other effect refuses the drop.
                if (DragDropEffects.Copy == e.Effect || DragDropEffects.Move == e.Effect)
                {
                    lstConvertedFiles.Items.Clear();
                    lstNotConvertedFiles.Items.Clear();
                    btnSaveRecords.Visible = false;

                    bool pathLossFilePresent = false;
                    // Computed once before the loop and then updated, so dropped paths append
                    // after existing lines with newline separators.
                    bool isPathsPreset = !string.IsNullOrWhiteSpace(txtPaths.Text);

                    var filePathNames = (string[])e.Data.GetData(DataFormats.FileDrop);

                    foreach (var filePathName in filePathNames)
                    {
                        // Dropped files are filtered by the case-sensitive extension check, while
                        // dropped folders are searched with a "*.xml" pattern matched by the file
                        // system.
                        if (File.Exists(filePathName))
                        {
                            if (Path.GetExtension(filePathName) == _pathLossFileExtension)
                            {
                                pathLossFilePresent = true;

                                if (isPathsPreset)
                                {
                                    txtPaths.AppendText(Environment.NewLine + filePathName);
                                }
                                else
                                {
                                    txtPaths.AppendText(filePathName);
                                    isPathsPreset = true;
                                }
                            }
                        }
                        else if (Directory.Exists(filePathName))
                        {
                            string searchPattern = "*" + _pathLossFileExtension;
                            SearchOption searchOption = SearchOption.TopDirectoryOnly;

                            string[] pathLossFiles = Directory.GetFiles(filePathName, searchPattern, searchOption);


                            // Changes the progress bar's Maximum at drop time, before any
                            // conversion; btnConvertPaths_Click sets Maximum again from the line
                            // count when a run starts.
                            pbConvertionProgress.Maximum += pathLossFiles.Length - 1;

                            foreach (var pathLossFile in pathLossFiles)
                            {
                                pathLossFilePresent = true;
                                
                                if (isPathsPreset)
                                {
                                    txtPaths.AppendText(Environment.NewLine + pathLossFile);
                                }
                                else
                                {
                                    txtPaths.AppendText(pathLossFile);
                                    isPathsPreset = true;
                                }
                            }
                        }
                    }

                    // Reached when no dropped item gave an .xml file; an error is shown and
                    // Convert is not enabled by this handler.
                    if (!pathLossFilePresent)
                    {
                        string headerMessage = "File Error";
                        string messageText = "No Path Loss files in this selection:" +
                                             Environment.NewLine +
                                             Environment.NewLine +
                                             "Please select path loss files.";

                        MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        btnSelectFiles.Select();
                        return;
                    }


                    btnConvertPaths.Enabled = true;

                    btnConvertPaths.Select();
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Offers a copy cursor only for file-system drops, so text or other data cannot be dropped
        /// onto the paths box.
        /// </summary>
        private void txtPaths_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Converts one file in place. The manager is expected to write
        /// "&lt;name&gt;(converted)&lt;ext&gt;" beside the source; on success the source is either
        /// renamed to "&lt;name&gt;_history&lt;ext&gt;" or deleted, and the converted file takes
        /// the source's name and attributes. Returns false without touching the source when a
        /// converted file already exists or the conversion reports failure.
        /// </summary>
        private bool ConvertPathLossFile(QTAStationCalMgr qtaStationCalMgr, string filePathName, bool retainHistoricalFile = false)
        {
            string directoryName = Path.GetDirectoryName(filePathName);
            string fileNameWithoutExt = Path.GetFileNameWithoutExtension(filePathName);
            string fileExtenstion = Path.GetExtension(filePathName);


            // Example: C:\data\cal.xml gives C:\data\cal(converted).xml, and later
            // C:\data\cal_history.xml when history is kept.
            string convertedFilePathName = Path.Combine(directoryName, fileNameWithoutExt + "(converted)" + fileExtenstion);
            // A leftover converted file blocks the conversion and is reported as a duplicate, so
            // an earlier output is never overwritten.
            if (File.Exists(convertedFilePathName))
            {
                string headerMessage = "File Error";
                string messageText = "Duplicate (converted) file." +
                                     Environment.NewLine +
                                     Environment.NewLine +
                                     fileNameWithoutExt + "(converted)" + fileExtenstion +
                                     Environment.NewLine +
                                     Environment.NewLine +
                                     fileNameWithoutExt + fileExtenstion +
                                     " file NOT converted.";

                MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }


            // The original attributes, such as read-only, are saved before being reset so the
            // later move or delete can proceed, and are then put back on both resulting files.
            FileAttributes fileAttributes = File.GetAttributes(filePathName);

            // The attributes are reset before conversion and are not restored if the manager
            // returns false or throws, so a failed file keeps Normal attributes.
            File.SetAttributes(filePathName, FileAttributes.Normal);


            bool resultBoolean = qtaStationCalMgr.ConvertQtaCalFileToCalDB_NET(filePathName);
            if (!resultBoolean)
            {
                // A partial converted file left after a reported failure is deleted, so it cannot
                // set off the duplicate check on a later run.
                if (File.Exists(convertedFilePathName)) // Remove file from any failure...
                {
                    File.Delete(convertedFilePathName);
                }

                return false;
            }


            // File.Move throws if the _history name is already taken; the caller's catch then
            // records the file as not converted.
            if (retainHistoricalFile)
            {
                string backupFilePathName = Path.Combine(directoryName, fileNameWithoutExt + "_history" + fileExtenstion);

                File.Move(filePathName, backupFilePathName);

                File.SetAttributes(backupFilePathName, fileAttributes);
            }
            else
            {
                // Without history the source is deleted before the rename below, so if that rename
                // fails only the converted copy remains.
                File.Delete(filePathName);
            }


            // Gives the converted output the source's original name, so paths that point at the
            // file keep working.
            File.Move(convertedFilePathName, filePathName);

            File.SetAttributes(filePathName, fileAttributes);


            return true;
        }

        /// <summary>
        /// Loads a PNG into a Bitmap, creates an icon from its handle, and writes it to the given
        /// path through File.OpenWrite, which does not shorten an existing longer file.
        /// </summary>
        private void ConvertFilePngToIco(string pngFilePath, string icoFilePath)
        {
            using (var fileStream = File.OpenWrite(icoFilePath))
            {
                Bitmap origBitmap = (Bitmap)Image.FromFile(pngFilePath);
                Icon.FromHandle(origBitmap.GetHicon()).Save(fileStream);
            }
        }

        /// <summary>
        /// Asks for a record file name, defaulting to Converted_Path_Loss_Record.txt, and passes it
        /// to SaveRecords; nothing is written if the dialog is cancelled.
        /// </summary>
        private void DialogSaveRecords()
        {
            string fileDefExtension = ".txt";

            var dialog = new SaveFileDialog();
            dialog.Title = "Please save the file records' log";
            dialog.AddExtension = true;
            dialog.DefaultExt = fileDefExtension;
            dialog.FileName = "Converted_Path_Loss_Record" + fileDefExtension;
            dialog.Filter = "record files (*" + fileDefExtension + ")|*" + fileDefExtension + "|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.ValidateNames = true;
            dialog.CheckPathExists = true;
            dialog.RestoreDirectory = false;

            // SaveRecords' result is ignored here because it shows its own error messages.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                SaveRecords(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes both record lists to a text file: a converted header and its paths, then a blank
        /// line, a not-converted header and its paths. Returns true after a successful write and
        /// false after showing an error.
        /// </summary>
        private bool SaveRecords(string recordFilePathName)
        {
            if (-1 == recordFilePathName.IndexOfAny(Path.GetInvalidFileNameChars()))
            {
                String headerMessage = "File Name Error";
                String messageText = "An invalid record file name was entered." +
                                     Environment.NewLine +
                                     Environment.NewLine +
                                     "Record file NOT saved" +
                                     Environment.NewLine +
                                     Environment.NewLine +
                                     recordFilePathName;

                MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }


            try
            {
                // A read-only record file from an earlier run is reset to Normal so the
                // StreamWriter can overwrite it.
                if (File.Exists(recordFilePathName))
                    File.SetAttributes(recordFilePathName, FileAttributes.Normal);

                // StreamWriter replaces any existing content, and the using block flushes and
                // closes the file even if a write throws.
                using (var serverMappingsFile = new StreamWriter(recordFilePathName))
                {
                    serverMappingsFile.WriteLine("Converted Path Loss file names:" + Environment.NewLine);

                    for (int i = 0; i < this.lstConvertedFiles.Items.Count; i++)
                    {
                        serverMappingsFile.WriteLine(this.lstConvertedFiles.Items[i]);
                    }


                    // Each header carries its own trailing newline on top of WriteLine's, so a
                    // blank line follows each header.
                    serverMappingsFile.WriteLine(Environment.NewLine + "Not-Converted Path Loss file names:" + Environment.NewLine);

                    for (int j = 0; j < this.lstNotConvertedFiles.Items.Count; j++)
                    {
                        serverMappingsFile.WriteLine(this.lstNotConvertedFiles.Items[j]);
                    }
                }
            }
            catch (Exception error)
            {
                // Any I/O exception, such as a denied folder or a locked file, is shown with its
                // full text, and the caller gets false.
                string headerMessage = "File Save Error";
                string messageText = "Saving the file '" + recordFilePathName + "' failed: " +
                                     Environment.NewLine +
                                     Environment.NewLine +
                                     error;

                MessageBox.Show(messageText, headerMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }


            return true;
        }
    }
}
