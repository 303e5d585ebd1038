/*
 * Shows a time-profiler log as a tab page, with a tree of test-sequence nodes beside a read-only
 * grid of the selected node's rows; the page's own Tpl2Handler fills and formats both. Callers
 * send commands through OnTpl2Info, which passes them to the handler and mostly marshals the work
 * onto the UI thread through UIHelper. Selecting a tree node drives the grid through
 * treeViewTestSequence_AfterSelect, and other handlers call it directly after filters change or
 * when a grid row jumps to a child node. On each StopTest the page trims old messages once the
 * handler reports the configured maximum is exceeded, unless IsOpenedByUser is set.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using RALNOZA.QTMInterface;
using RALNOZA.QTM.Plugins.TPL2Plugin.Properties;  


namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    public enum ExceptionType
    {
        Critical = 0,
        Warning = 1
    }

    public partial class Tpl2TabPage: TabPage
    {
        const string pluginName = "TPL3";

        /// <summary>
        /// Each page creates its own handler, which holds the tree contents, the data table, the
        /// filter list, the saved-file list and the grid background colour, so pages share none of
        /// this state.
        /// </summary>
        Tpl2Handler tpl2Handler = new Tpl2Handler();
        
        private bool isOpenedByUser;
        /// <summary>
        /// Besides manual opening, the SaveToTPL2 command also sets this to true, so a page saved
        /// by command is no longer trimmed on later StopTest commands.
        /// </summary>
        public bool IsOpenedByUser
        {
            get { return isOpenedByUser; }
            set { isOpenedByUser = value; }
        } // if the TP is manually opened by user, the messages should not be removed.

        string fullName = "";
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        /// <summary>
        /// Returns the handler's own list rather than a copy, so changes made through it affect
        /// what Clear and the SaveToTPL2 command work on.
        /// </summary>
        public List<String> LinkedTPLFiles
        {
            get { return tpl2Handler.SavedTplFiles; }
        }

        public Tpl2TabPage(string newTitle)
        {
            InitializeComponent();

            this.Text = newTitle;

            // Owner-draw text mode is what makes the DrawNode handler run. The tree and table are
            // set up before the grid, and the grid then takes the handler's stored background
            // colour.
            treeViewTestSequence.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            tpl2Handler.InitializeTreeView(treeViewTestSequence);
            tpl2Handler.CreateTable();
            tpl2Handler.InitializeDataGridView(dataGridViewTime);
            dataGridViewTime.BackgroundColor = tpl2Handler.dgBackColor;            
        }

        public Tpl2SerializeData GetTpl2Data(string fileName)
        {
            // Loads the data for fileName and applies it to this page's handler before returning
            // it, so a call changes the page's state as well as reading the file.
            Tpl2SerializeData data = tpl2Handler.GetTPL2Data(fileName);
            tpl2Handler.SetTpl2Data(data);
            return data;
        }

        /// <summary>
        /// Clear and the save path marshal themselves to the UI thread. SetFilters and SetFilter
        /// run on the caller's thread, and commands not listed fall through with no effect.
        /// </summary>
        public void OnTpl2Info(Tpl2Command command, Tpl2Info commandInfo)
        {
            try
            {
                switch (command)
                {
                    case Tpl2Command.Clear:
                        Clear();
                        break;

                    case Tpl2Command.PrintMessage:
                        UIHelper.InvokeOnUIifRequired(this, () => { tpl2Handler.PrintMsg(commandInfo); });
                        break;

                    case Tpl2Command.SaveToTPL2:
                        // The name is passed through Utility.ValidateFileName with the .tpl3
                        // extension before it is used for the save and the tab title.
                        string tplFile = Utility.ValidateFileName(commandInfo.SaveFileName, ".tpl3");
                        FileInfo fileInfo = new FileInfo(tplFile);

                        // add the file name to tpl2Handler
                        if (tpl2Handler.SavedTplFiles.Count > 0)
                        {
                            tpl2Handler.SavedTplFiles.Add(fileInfo.FullName);
                        }
                        SaveAs(tplFile);   
                        // After the save the tab is renamed to the file name, FullName keeps the
                        // full path, and the page is flagged as user-opened so later trimming
                        // leaves it intact.
                        this.Name = fileInfo.Name;
                        IsOpenedByUser = true;
                        FullName = fileInfo.FullName;
                        this.Text = fileInfo.Name;
                        break;
                    
                    case Tpl2Command.SetFilters:
                        tpl2Handler.SetFilters(commandInfo);
                        break;

                    case Tpl2Command.SetFilter:
                        tpl2Handler.SetFilter(commandInfo);
                        break;

                    case Tpl2Command.StartContext:
                        UIHelper.InvokeOnUIifRequired(this, () => { tpl2Handler.StartContext(commandInfo); });
                        break;

                    case Tpl2Command.StartTest:
                        UIHelper.InvokeOnUIifRequired(this, () => { tpl2Handler.StartTest(commandInfo); });
                        break;

                    case Tpl2Command.StopContext:
                        UIHelper.InvokeOnUIifRequired(this, () => { tpl2Handler.StopContext(commandInfo); });
                        break;

                    case Tpl2Command.StopTest:
                        UIHelper.InvokeOnUIifRequired(this, () => 
                        { 
                            tpl2Handler.StopTest(commandInfo); 
                            // The trim check runs inside the same UI-thread delegate, after the
                            // handler has recorded the stop, so the count it checks already
                            // includes the finished test.
                            if(!IsOpenedByUser && tpl2Handler.IsExceedMaxMsgs(TPL2Coll.CurrentConfig.MaxNoOfTPLMessages))
                            {
                                // Falls back to the tab's Name when the configured serial number
                                // is null or empty. After a command save, for example, Name is the
                                // saved file name.
                                string sn = string.IsNullOrEmpty(TPL2Coll.CurrentConfig.CurrenSN) ? Name : TPL2Coll.CurrentConfig.CurrenSN;
                                tpl2Handler.RemoveOldMessages(TPL2Coll.CurrentConfig.SaveLocation, sn);
                                // The tree and grid are set up again so that they show the trimmed
                                // data rather than the removed messages.
                                tpl2Handler.InitializeTreeView(treeViewTestSequence);
                                tpl2Handler.InitializeDataGridView(dataGridViewTime);
                            }
                        });
                        
                        break;
                        
                }
            }
            catch (Exception ex)
            {
                // The new exception carries only the text of the original message and of its inner
                // exception, not the original exception object.
                throw new Exception(string.Format("Error: {0}. {1}", ex.Message, ex.InnerException));
            }
        }

        public void Clear()
        {
            // Empties the tree, rebuilds the grid and table, sets up the tree again and forgets
            // every saved file path, all on the UI thread.
            UIHelper.InvokeOnUIifRequired(this, () =>
            {
                treeViewTestSequence.Nodes.Clear();
                tpl2Handler.InitializeDataGridView(dataGridViewTime);
                tpl2Handler.CreateTable();
                tpl2Handler.InitializeTreeView(treeViewTestSequence);
                tpl2Handler.SavedTplFiles.Clear();

            }); // end delegate
        }

        public void ResetFilters()
        {
            // Only empties the filter list. The grid keeps its current rows until a node is
            // selected again.
            UIHelper.InvokeOnUIifRequired(this, () => { tpl2Handler.FilterList.Clear(); });
        }

        public void SaveAs(string fileName)
        {
            UIHelper.InvokeOnUIifRequired(this, () =>
            {
                // A null or empty name does nothing, without any error.
                if (false == String.IsNullOrEmpty(fileName))
                {
                    tpl2Handler.SaveToTPL2(fileName);
                }
            }); // end delegate            
        }

        /// <summary>
        /// Prompts with a save dialog that opens in C:\Temp, saves only if a name was chosen, and
        /// returns that name, which is empty on cancel. Unlike the other overload, it runs on the
        /// caller's thread.
        /// </summary>
        public string SaveAs()
        {
            string filter = "QSPR Time Profiler Log 3 (*.tpl3)|*.tpl3|All files (*.*)|*.*";
            string fileName = Utility.GetSaveFileName(filter, "tpl3", "C:\\Temp");
            if (!String.IsNullOrEmpty(fileName))
            {
                tpl2Handler.SaveToTPL2(fileName);
            }
            return fileName;
        }

        public void Export()
        {
            UIHelper.InvokeOnUIifRequired(this, () =>
            {
                // The dialog gets both the live filter list and the handler, and it is shown
                // modally on the UI thread.
                ExportDialog exp = new ExportDialog(tpl2Handler.FilterList, tpl2Handler);
                exp.ShowDialog();

            }); // end delegate            
        }
        
        // for highlighting node
        private void treeViewTestSequence_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The node's own font and colours are used when set, with the tree's values as the
            // fallback. The fill rectangle starts one pixel left of the bounds and is the measured
            // text width plus 2, so the background hugs the text.
            Font nodeFont = e.Node.NodeFont != null ? e.Node.NodeFont : e.Node.TreeView.Font;

            Size s = TextRenderer.MeasureText(e.Node.Text, nodeFont);

            Rectangle r = e.Bounds;
            Rectangle rect = new Rectangle(r.X - 1, e.Bounds.Y, s.Width + 2, e.Bounds.Height);

            // we need to fill the backcolor
            Color foreColor = e.Node.ForeColor;
            if (foreColor == Color.Empty) foreColor = e.Node.TreeView.ForeColor;

            Color backColor = e.Node.BackColor;
            if (backColor == Color.Empty) backColor = e.Node.TreeView.BackColor;

            // The selected node gets the Highlight background even when the tree has lost focus,
            // because HideSelection is off, while the text keeps the node's own foreground colour.
            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                backColor = SystemColors.Highlight;
            }

            SolidBrush backColorBrush = new SolidBrush(backColor);
            e.Graphics.FillRectangle(backColorBrush, rect);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, rect, foreColor);
            backColorBrush.Dispose();
        }

        
        private void backgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            colorDialog.Color = dataGridViewTime.BackgroundColor;
            // The dialog opens on the current colour. Only OK updates the grid, the handler's
            // stored colour and its own colour refresh; Cancel leaves all three as they were.
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dataGridViewTime.BackgroundColor = colorDialog.Color;
                tpl2Handler.dgBackColor = colorDialog.Color;
                tpl2Handler.UpdateBgColor();
            }
        }

        private void editFilterListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Filters filter = new Filters(tpl2Handler.FilterList);

                if (filter.ShowDialog() == DialogResult.OK)
                {
                    
                    // Running the selection handler again rebinds the grid through the edited
                    // filters. If no node is selected, the handler receives a null node and does
                    // nothing.
                    treeViewTestSequence_AfterSelect(null, new TreeViewEventArgs(treeViewTestSequence.SelectedNode));
                }
            }
            catch
            {
                // do not handle
            }
        }

        /// <summary>
        /// Handles a click anywhere on the menu, not only on the Delete item. Root nodes, which
        /// have no parent, are never deleted. The tree node is removed last, since both handler
        /// calls are given the still-selected node.
        /// </summary>
        private void contextMenuTestSequence_Click(object sender, EventArgs e)
        {
            try
            {
                contextMenuTestSequence.Close();
                if (null != treeViewTestSequence.SelectedNode && treeViewTestSequence.SelectedNode.Parent != null)
                {
                    tpl2Handler.DeleteDataFromTable(treeViewTestSequence.SelectedNode);
                    tpl2Handler.DeleteDataFromParentNode(treeViewTestSequence.SelectedNode);
                    treeViewTestSequence.Nodes.Remove(treeViewTestSequence.SelectedNode);
                }
            }
            catch
            {
                // do not handle
            }
        }

        private void treeViewTestSequence_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // GetNodeAt only checks for a node under the cursor and does not move the
                    // selection, so Delete acts on whatever node is already selected.
                    TreeNode selectedNode = treeViewTestSequence.GetNodeAt(e.Location);
                    if (selectedNode != null)
                    {
                        contextMenuTestSequence.Show(treeViewTestSequence, e.Location);
                    }
                }
            }
            catch
            {
                // Do nothing
            }
        }

        private void treeViewTestSequence_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    // Binds the grid to the table the handler builds for this node and then
                    // applies the handler's formatting. Other handlers call this directly, with a
                    // null sender.
                    dataGridViewTime.DataSource = tpl2Handler.GetSelectedNodeDT(e.Node);
                    tpl2Handler.FormatDataGridView(dataGridViewTime);
                }
            }
            catch
            {
                // Do nothing
            }
        }

        private void dataGridViewTime_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.RowIndex < dataGridViewTime.Rows.Count)
                {
                    NodeDetails nd;
                    bool b = tpl2Handler.IsTestContextType(dataGridViewTime.Rows[e.RowIndex], out nd);
                    // Only rows of the test-context type drill down, and only when the selected
                    // node has children. The search is limited to direct children keyed by
                    // nd.nodeName.
                    if (b && treeViewTestSequence.SelectedNode != null && treeViewTestSequence.SelectedNode.Nodes.Count > 0)
                    {
                        TreeNode[] tna = treeViewTestSequence.SelectedNode.Nodes.Find(nd.nodeName, false);
                        if (null != tna && tna.Length > 0)
                        {
                            // Several children can share a name, for example repeated runs of one
                            // test, so the row's ChildIndex Guid picks the exact node by its
                            // nodeIndex. If no node matches, the first child with that name is
                            // selected.
                            Guid id = Utility.GetGuid(dataGridViewTime.Rows[e.RowIndex].Cells["ChildIndex"].Value);
                            foreach (TreeNode tn in tna)
                            {
                                if (((NodeDetails)tn.Tag).nodeIndex == id)
                                {
                                    treeViewTestSequence.SelectedNode = tn;
                                    treeViewTestSequence_AfterSelect(null, new TreeViewEventArgs(treeViewTestSequence.SelectedNode));
                                    return;
                                }
                            }

                            treeViewTestSequence.SelectedNode = tna[0];
                            treeViewTestSequence_AfterSelect(null, new TreeViewEventArgs(treeViewTestSequence.SelectedNode));
                        }
                    }
                }
            }
            catch
            {
                // Do nothing
            }
        }

        private void dataGridViewTime_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Columns are chosen by index, so this depends on the table keeping the timestamp
                // first and the duration fourth. If formatting fails, the raw value is shown.
                if (e.ColumnIndex == 3 && e.Value != null)
                {
                    e.Value = Utility.GetFormattedTimeSpan(e.Value);
                }
                else if(e.ColumnIndex == 0 && e.Value != null)
                {
                    e.Value = Utility.GetFormattedDateTime(e.Value);
                }
            }
            catch
            {
                // Do nothing
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only when disposing with a container present. The handler's filters and
            // table are released, and the grid and tree are disposed on the UI thread before the
            // base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
                this.Events.Dispose();

                UIHelper.InvokeOnUIifRequired(this, () =>
                {
                    tpl2Handler.FilterList.Clear();
                    tpl2Handler.TplTable = null;
                    dataGridViewTime.Controls.Clear();
                    dataGridViewTime.Dispose();
                    dataGridViewTime = null;
                    treeViewTestSequence.Controls.Clear();
                    treeViewTestSequence.Dispose();
                    treeViewTestSequence = null;
                }); // end delegate            

            }
            base.Dispose(disposing);
        }
    }
}
