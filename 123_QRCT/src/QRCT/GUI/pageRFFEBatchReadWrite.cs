/*
 * Hosts the RFFE batch read/write page. It lists script files as a tree, lets the user queue
 * scripts or single blocks, and runs them against a connected phone. Load Scripts builds the
 * Available Scripts root and creates a ScriptInterface bound to this page; the loaded scripts
 * reach the tree through PopulateScriptsToUI. The >> button or drag and drop copies nodes into the
 * run tree as clones whose Tag still points at the RFFEScript or Block. Run walks the run tree and
 * passes each block node to ScriptInterface.ExecuteCommand once per loop. It then writes one
 * result XML.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QRCT.GUI
{
    /// <summary>
    /// Tree layout: the root node, then one node per script with its RFFEScript as Tag, then one
    /// node per block with its Block as Tag. The run tree holds clones of script or block nodes at
    /// its top level.
    /// </summary>
    public class pageRFFEBatchReadWrite : genericTestApi
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button bnAdd;
        private System.Windows.Forms.Button bnRemove;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button bnRun;
        private System.Windows.Forms.GroupBox groupBox4;
        private dataGridHandler dataGrid;
        private System.Windows.Forms.Button bnClearList;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtScriptsDefaultPath;
        private System.Windows.Forms.Button bnScriptsFolderPath;
        private System.Windows.Forms.Button bnLoadScripts;
        /// <summary>
        /// Scripts folder, under whose Result subfolder the output file is opened; it starts at
        /// RFFEScripts below the application folder.
        /// </summary>
        private string defaultPath;
        private List<RFFEScript> scripts;
        private TreeView trvScriptsToRun;
        private ScriptsLoader scriptsLoader;
        private TreeView trvAvailableScripts;
        /// <summary>
        /// Null until Load Scripts is first clicked. The selection handlers and Run use it, so they
        /// depend on scripts having been loaded.
        /// </summary>
        private ScriptInterface scriptInterface;
        private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
        private System.Windows.Forms.CheckBox chkboxOpenOutputFile;
        /// <summary>
        /// Rebuilt on every load; PopulateScriptsToUI adds the script nodes under it.
        /// </summary>
        private System.Windows.Forms.TreeNode rootAvailableScripts;
        private Label label1;   
        /// <summary>
        /// Used here only for the phone-connection check.
        /// </summary>
        private ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
  
        /// <summary>
        /// Class constructor
        /// </summary>
        public pageRFFEBatchReadWrite()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // initialize QMSL  
            qmslCmdCenter = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();   
            testApiTitle = "RFFE Batch Read/Write";
            // Creates the default script folder if it is missing; an existing folder is left as it
            // is.
            System.IO.Directory.CreateDirectory(Application.StartupPath + "\\databases\\QRCTSampleFiles\\RFFEScripts");
            defaultPath = Application.StartupPath + "\\databases\\QRCTSampleFiles\\RFFEScripts";
            txtScriptsDefaultPath.Text = defaultPath;
            label1.Text = "";

            // Nine comma-separated column titles for the command grid.
            dataGrid.SetTitle("Command,Use Extended Mode,Channel,Slave ID,Register Addr,Data,Speed,Delay,Comment");
        }

        private void LoadScripts()
        {
            // The root must exist before PopulateScriptsToUI runs, because that method attaches
            // script nodes under it.
            rootAvailableScripts = new TreeNode("Available Scripts");
            trvAvailableScripts.Nodes.Add(rootAvailableScripts);

            scriptInterface = new ScriptInterface(this);
        
            rootAvailableScripts.Expand();
        }

        internal string GetPathToScripts()
        {
            return defaultPath;
        }

        internal void PopulateScriptsToUI(List<RFFEScript> scripts)
        {
            // An empty list means no script was loaded, so the user is told and the tree keeps
            // just its root.
            if (scripts.Count != 0)
            {
                TreeNode scriptNode;
                TreeNode blockNode;

                foreach (RFFEScript script in scripts)
                {
                    scriptNode = new TreeNode(script.ScriptName);
                    // The Tags carry the deserialized objects so that Run and the grid can reach
                    // them from a node, including from clones in the run tree.
                    scriptNode.Tag = script;
                    
                    foreach (Block block in script.Block)
                    {
                        blockNode = new TreeNode(block.name);
                        blockNode.Tag = block;
                        scriptNode.Nodes.Add(blockNode);
                    }
                    rootAvailableScripts.Nodes.Add(scriptNode);
                }
            }
            else
            {
                MessageBox.Show("No scripts available to load!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);            
            }
        }

        private void trvScriptsToRun_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false)) 
            {
                 TreeNode node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                 // Drops that start in the run tree itself are ignored, so dragging within it
                 // cannot duplicate nodes.
                 if (trvScriptsToRun != node.TreeView)
                 {
                     // A clone is queued, so removing it from the run list leaves the available
                     // tree untouched. Dropping the root queues each loaded script instead.
                     if (node == rootAvailableScripts)
                     {
                         foreach (TreeNode scriptNode in node.Nodes)
                         {
                             trvScriptsToRun.Nodes.Add((TreeNode)scriptNode.Clone());
                         }
                     }
                     else
                     {
                         trvScriptsToRun.Nodes.Add((TreeNode)node.Clone());
                     }
                 }
            }
        }

        private void trvScriptsToRun_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the run tree is accepted as a copy; the data format is checked only
            // on drop.
            e.Effect = DragDropEffects.Copy;
        }
        
        private void trvAvailableScripts_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts a copy drag carrying the TreeNode itself, which the drop handler reads back
            // by its type name.
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        private void trvAvailableScripts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            List<string> gridData = new List<string>();

            dataGrid.Clean();

            // The root is recognised by its text and shows nothing. Script nodes fail
            // IsSelectedNodeBlock, so only a block fills the grid.
            if (trvAvailableScripts.SelectedNode.Text != "Available Scripts")
            {
                if (scriptInterface.IsSelectedNodeBlock(trvAvailableScripts.SelectedNode))
                {
                    gridData = scriptInterface.GetGridData(trvAvailableScripts.SelectedNode);

                    for (int i = 0; i < gridData.Count; i++)
                    {
                        // An empty row marks an invalid command. Each empty row raises its own
                        // message box, so a block with three bad commands shows three.
                        if (gridData[i] != "")
                        {
                            dataGrid.DataLog(gridData[i]);
                        }
                        else
                        {
                            MessageBox.Show("Invalid Command! - command can be either Read, Write or Delay", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                
            }
        }

        private void trvScriptsToRun_AfterSelect(object sender, TreeViewEventArgs e)
        {
            List<string> gridData = new List<string>();

            dataGrid.Clean();

            // The run tree has no root node, so only the block check is needed.
            if (scriptInterface.IsSelectedNodeBlock(trvScriptsToRun.SelectedNode))
            {
                gridData = scriptInterface.GetGridData(trvScriptsToRun.SelectedNode);

                for (int i = 0; i < gridData.Count; i++)
                {
                    if (gridData[i] != "")
                    {
                        dataGrid.DataLog(gridData[i]);
                    }
                    else
                    {
                        MessageBox.Show("Invalid Command! - command can be either Read, Write or Delay", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Logs one result row; an empty string is reported as an invalid command instead.
        /// </summary>
        internal void PopulateGridWithResult(string dataGridString)
        {
            if(dataGridString != "")
            {
                dataGrid.DataLog(dataGridString);
            }
            else
            {
                MessageBox.Show("Invalid Command! - command can be either Read, Write or Delay", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void bnAdd_Click(object sender, System.EventArgs e)
        {
            dataGrid.Clean();

            if (trvAvailableScripts.SelectedNode != null)
            {
                // Selecting the root queues a clone of every loaded script.
                if(trvAvailableScripts.SelectedNode.Text == "Available Scripts")
                {
                    foreach(TreeNode nodeToChange in rootAvailableScripts.Nodes)
                    {
                        TreeNode newNode = (TreeNode)nodeToChange.Clone();

                        trvScriptsToRun.Nodes.Add(newNode);
                    }
                }
                else
                {
                    TreeNode newNode = (TreeNode)trvAvailableScripts.SelectedNode.Clone();

                    // The clone has no parent yet, so its Level is 0 and the selected script or
                    // block is queued as a top-level node.
                    if(newNode.Level == 0)
                    {
                        trvScriptsToRun.Nodes.Add(newNode);
                    }
                }
            }
            else
            {
                MessageBox.Show("Pls. select atleast one item in the Available scripts list");
            }
        }

        private void bnClearList_Click(object sender, System.EventArgs e)
        {
            dataGrid.Clean();
            label1.Text = "";
            trvScriptsToRun.Nodes.Clear();    
        }

        private void bnRemove_Click(object sender, System.EventArgs e)
        {
            if (trvScriptsToRun.SelectedNode != null)
            {
                // Removes the node only from the run tree; the available tree and the Tag objects
                // are not affected.
                trvScriptsToRun.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// Turned off while Run executes; the checkbox and both trees are not included and stay
        /// enabled.
        /// </summary>
        private void EnableControls(bool value)
        {
            bnRun.Enabled = value;
            bnClearList.Enabled = value;
            bnAdd.Enabled = value;
            bnRemove.Enabled = value;
            bnScriptsFolderPath.Enabled = value;
            bnLoadScripts.Enabled = value;   
        }

        private void trvScriptsToRun_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (trvScriptsToRun.SelectedNode != null)
                {
                    trvScriptsToRun.SelectedNode.Remove();
                }
            }
        }

        private bool IsPhoneConnected()
        {
            qmslCmdCenter.Reset();

            byte status = qmslCmdCenter.APICall("QLIB_IsPhoneConnected");

            // Any nonzero return counts as connected.
            if (status == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private void bnRun_Click(object sender, System.EventArgs e)
        {
            if (!IsPhoneConnected())
            {
                MessageBox.Show("No Phone Connected!",Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            label1.Text = "";
            dataGrid.Clean();

            if (trvScriptsToRun.Nodes.Count != 0)
            {
                EnableControls(false);

                Cursor.Current = Cursors.WaitCursor;

                // Each top-level node is either a single queued block or a whole script whose
                // child blocks run in tree order.
                foreach (TreeNode node in trvScriptsToRun.Nodes)
                {
                    if (scriptInterface.IsSelectedNodeBlock(node))
                    {
                        Block block = (Block)node.Tag;

                        // loops is parsed on every check. For example, loops="3" calls
                        // ExecuteCommand with loopcntr 0, 1 and 2, while 0 or a negative count
                        // runs nothing.
                        for (int loopcntr = 0; loopcntr < Convert.ToInt32(block.loops); loopcntr++)
                        {
                            scriptInterface.ExecuteCommand(node, loopcntr);
                        }
                    }
                    else
                    {
                        node.Expand();

                        foreach (TreeNode childNode in node.Nodes)
                        {
                            // The children of a script node are its block nodes, so their Tag is
                            // cast straight to Block.
                            Block block = (Block)childNode.Tag;

                            for (int loopcntr = 0; loopcntr < Convert.ToInt32(block.loops); loopcntr++)
                            {
                                scriptInterface.ExecuteCommand(childNode, loopcntr);
                            }
                        }
                    }
                }

                // Written once, after every queued node has run.
                scriptInterface.GenerateOutputXML();

                Cursor.Current = Cursors.Default;

                EnableControls(true);

                label1.Text = "Execution Status = Done";

                if(chkboxOpenOutputFile.Checked)
                {
                    // Opens the result file with its associated program; the path is built from
                    // the current defaultPath.
                    System.Diagnostics.Process.Start(defaultPath + "\\Result\\RFFEBatchReadWriteResult.xml");
                }
            }
        }

        private void bnLoadScripts_Click(object sender, System.EventArgs e)
        {
            // Clearing first avoids a second root and duplicate scripts when loading again; the
            // run tree keeps its queued clones.
            trvAvailableScripts.Nodes.Clear();  
         
            LoadScripts();
        }

        private void bnScriptsFolderPath_Click(object sender, System.EventArgs e)
        {
            dlgFolderBrowser.Description = "Select the directory that you want to use as the default.";
           
            dlgFolderBrowser.ShowNewFolderButton = true;

            if (dlgFolderBrowser.ShowDialog() == DialogResult.OK)
            {
                // Only the path changes here; the available tree still shows the old folder until
                // Load Scripts is clicked again.
                defaultPath = dlgFolderBrowser.SelectedPath;

                txtScriptsDefaultPath.Text = defaultPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. Only trvScriptsToRun sets AllowDrop, so only it
        /// accepts drops, and drags start from trvAvailableScripts through ItemDrag.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkboxOpenOutputFile = new System.Windows.Forms.CheckBox();
            this.trvScriptsToRun = new System.Windows.Forms.TreeView();
            this.bnClearList = new System.Windows.Forms.Button();
            this.bnRun = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.trvAvailableScripts = new System.Windows.Forms.TreeView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bnLoadScripts = new System.Windows.Forms.Button();
            this.bnScriptsFolderPath = new System.Windows.Forms.Button();
            this.txtScriptsDefaultPath = new System.Windows.Forms.TextBox();
            this.dataGrid = new QRCT.GUI.dataGridHandler();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnRemove = new System.Windows.Forms.Button();
            this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.dataGrid);
            this.groupBox3.Controls.Add(this.bnAdd);
            this.groupBox3.Controls.Add(this.bnRemove);
            this.groupBox3.Location = new System.Drawing.Point(18, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1451, 515);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.chkboxOpenOutputFile);
            this.groupBox5.Controls.Add(this.trvScriptsToRun);
            this.groupBox5.Controls.Add(this.bnClearList);
            this.groupBox5.Controls.Add(this.bnRun);
            this.groupBox5.Location = new System.Drawing.Point(460, 26);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(261, 479);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Scripts To Run";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 446);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 22;
            // 
            // chkboxOpenOutputFile
            // 
            this.chkboxOpenOutputFile.AutoSize = true;
            this.chkboxOpenOutputFile.Location = new System.Drawing.Point(152, 445);
            this.chkboxOpenOutputFile.Name = "chkboxOpenOutputFile";
            this.chkboxOpenOutputFile.Size = new System.Drawing.Size(101, 17);
            this.chkboxOpenOutputFile.TabIndex = 21;
            this.chkboxOpenOutputFile.Text = "Open output file";
            this.chkboxOpenOutputFile.UseVisualStyleBackColor = true;
            // 
            // trvScriptsToRun
            // 
            this.trvScriptsToRun.AllowDrop = true;
            this.trvScriptsToRun.Location = new System.Drawing.Point(8, 20);
            this.trvScriptsToRun.Name = "trvScriptsToRun";
            this.trvScriptsToRun.Size = new System.Drawing.Size(245, 393);
            this.trvScriptsToRun.TabIndex = 20;
            this.trvScriptsToRun.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvScriptsToRun_AfterSelect);
            this.trvScriptsToRun.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvScriptsToRun_DragDrop);
            this.trvScriptsToRun.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvScriptsToRun_DragEnter);
            this.trvScriptsToRun.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvScriptsToRun_KeyDown);
            // 
            // bnClearList
            // 
            this.bnClearList.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnClearList.Location = new System.Drawing.Point(136, 419);
            this.bnClearList.Name = "bnClearList";
            this.bnClearList.Size = new System.Drawing.Size(117, 20);
            this.bnClearList.TabIndex = 19;
            this.bnClearList.Text = "Clear List";
            this.apiToolTip.SetToolTip(this.bnClearList, "Clear Scripts To Run Tree");
            this.bnClearList.Click += new System.EventHandler(this.bnClearList_Click);
            // 
            // bnRun
            // 
            this.bnRun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnRun.Location = new System.Drawing.Point(8, 419);
            this.bnRun.Name = "bnRun";
            this.bnRun.Size = new System.Drawing.Size(122, 20);
            this.bnRun.TabIndex = 16;
            this.bnRun.Text = "Run";
            this.apiToolTip.SetToolTip(this.bnRun, "Execute the scripts in Scripts To Run tree");
            this.bnRun.Click += new System.EventHandler(this.bnRun_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.trvAvailableScripts);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Location = new System.Drawing.Point(6, 27);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(402, 478);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Available Scripts";
            // 
            // trvAvailableScripts
            // 
            this.trvAvailableScripts.Location = new System.Drawing.Point(6, 19);
            this.trvAvailableScripts.Name = "trvAvailableScripts";
            this.trvAvailableScripts.Size = new System.Drawing.Size(389, 392);
            this.trvAvailableScripts.TabIndex = 4;
            this.trvAvailableScripts.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvAvailableScripts_ItemDrag);
            this.trvAvailableScripts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvAvailableScripts_AfterSelect);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bnLoadScripts);
            this.groupBox2.Controls.Add(this.bnScriptsFolderPath);
            this.groupBox2.Controls.Add(this.txtScriptsDefaultPath);
            this.groupBox2.Location = new System.Drawing.Point(9, 412);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(387, 60);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Set Default Path";
            // 
            // bnLoadScripts
            // 
            this.bnLoadScripts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnLoadScripts.Location = new System.Drawing.Point(307, 20);
            this.bnLoadScripts.Name = "bnLoadScripts";
            this.bnLoadScripts.Size = new System.Drawing.Size(74, 20);
            this.bnLoadScripts.TabIndex = 17;
            this.bnLoadScripts.Text = "Load Scripts";
            this.apiToolTip.SetToolTip(this.bnLoadScripts, "Load scripts. This must be performed prior to executing the script.");
            this.bnLoadScripts.Click += new System.EventHandler(this.bnLoadScripts_Click);
            // 
            // bnScriptsFolderPath
            // 
            this.bnScriptsFolderPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnScriptsFolderPath.Location = new System.Drawing.Point(277, 20);
            this.bnScriptsFolderPath.Name = "bnScriptsFolderPath";
            this.bnScriptsFolderPath.Size = new System.Drawing.Size(24, 20);
            this.bnScriptsFolderPath.TabIndex = 3;
            this.bnScriptsFolderPath.Text = "...";
            this.apiToolTip.SetToolTip(this.bnScriptsFolderPath, "Choose path to available scripts");
            this.bnScriptsFolderPath.Click += new System.EventHandler(this.bnScriptsFolderPath_Click);
            // 
            // txtScriptsDefaultPath
            // 
            this.txtScriptsDefaultPath.Location = new System.Drawing.Point(8, 19);
            this.txtScriptsDefaultPath.Name = "txtScriptsDefaultPath";
            this.txtScriptsDefaultPath.Size = new System.Drawing.Size(263, 20);
            this.txtScriptsDefaultPath.TabIndex = 0;
            // 
            // dataGrid
            // 
            this.dataGrid.AutoScroll = true;
            this.dataGrid.Location = new System.Drawing.Point(727, 10);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new System.Drawing.Size(718, 495);
            this.dataGrid.TabIndex = 13;
            this.dataGrid.Title = null;
            // 
            // bnAdd
            // 
            this.bnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnAdd.Location = new System.Drawing.Point(414, 216);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(40, 20);
            this.bnAdd.TabIndex = 10;
            this.bnAdd.Text = ">>";
            this.apiToolTip.SetToolTip(this.bnAdd, "Add script/block to Scripts To Run tree");
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnRemove
            // 
            this.bnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnRemove.Location = new System.Drawing.Point(414, 242);
            this.bnRemove.Name = "bnRemove";
            this.bnRemove.Size = new System.Drawing.Size(40, 20);
            this.bnRemove.TabIndex = 9;
            this.bnRemove.Text = "<<";
            this.apiToolTip.SetToolTip(this.bnRemove, "Remove node from Sripts to Run tree");
            this.bnRemove.Click += new System.EventHandler(this.bnRemove_Click);
            // 
            // pageRFFEBatchReadWrite
            // 
            this.Controls.Add(this.groupBox3);
            this.Name = "pageRFFEBatchReadWrite";
            this.Size = new System.Drawing.Size(1483, 535);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
