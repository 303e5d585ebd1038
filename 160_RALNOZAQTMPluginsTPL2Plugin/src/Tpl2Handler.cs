/*
 * Records a hierarchical test log in memory and presents it in a WinForms tree and grid.
 * Start-test and start-context messages add a DataTable row and a child TreeNode, then move the
 * shared cursor `currentNode` down into it; stop messages move the cursor back up; print messages
 * add rows under the current node. Each row stores the Guid of the tree node it belongs to, so
 * selecting a node shows only that node's rows through a `RowFilter`. Filters carry per-type
 * colours and checked states, which drive row styling and what is exported to text or XML. The
 * same rows can be saved to and rebuilt from `.tpl3` files, split into several files when a
 * message limit is exceeded, and later combined. The static `ConstructTpl2Msg` turns exported XML
 * back into the same start, stop and print messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using RALNOZA.QTMInterface;
using System.Drawing;
using System.Data;

namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    /// <summary>
    /// Holds the mutable state for one log: the table, the tree cursor, filters and tests. Every
    /// public method reads or changes that state, so calls must come from a single thread, in
    /// message order.
    /// </summary>
    public class Tpl2Handler
    {
        #region "Constants"
        /// <summary>
        /// Serves as the root TreeNode's text, its Name and the name inside its NodeDetails.
        /// </summary>
        public const string ROOT_NAME = "Test Sequence";
        private const string TEST_TYPE = "Test";

        /// <summary>
        /// These names are both DataTable column names and grid column keys; `FormatDataGridView`
        /// and the row filters look columns up by these exact strings.
        /// </summary>
        private const string COL_TIME_STAMP = "TimeStamp(m:s:ms)";
        private const string COL_STOP_TIME_STAMP = "StopTime";
        private const string COL_TYPE = "Type";
        private const string COL_MESSAGE = "Message";
        private const string COL_DURATION = "Duration(m:s:ms)";
        /// <summary>
        /// `NodeIndex` holds the Guid of the tree node a row is listed under. `ChildIndex` is set
        /// only on start and stop rows and holds the Guid of the node that the test or context
        /// opened.
        /// </summary>
        private const string COL_NODE_INDEX = "NodeIndex";
        private const string COL_COMMAND_NAME = "Command";        
        public const string COL_CHILD_INDEX = "ChildIndex";
        /// <summary>
        /// Holds either `TEST_CONTEXT_CELL_STYLE` or a filter name; `GetFilterCellStyle` resolves
        /// it to a `DataGridViewCellStyle`.
        /// </summary>
        private const string COL_CELL_STYLE_NAME = "CellStyleName";

        /// <summary>
        /// Markers written by `GetNewTxtLine` for the plain-text export.
        /// </summary>
        private const string TEST_BEGIN = "TEST_BEGIN";
        private const string TEST_END = "TEST_END";
        private const string CONTEXT_BEGIN = "CONTEXT_BEGIN";
        private const string CONTEXT_END = "CONTEXT_END";

        //TPL XML Contants
        private const string TPL = "TPL3";        
        /// <summary>
        /// Element and attribute names shared by the XML writer (`GetNewXmlLine`, `ExportToXml`)
        /// and the XML reader (`ConstructTpl2Msg`), so an exported file can be read back.
        /// </summary>
        private const string TEST = "TEST";
        private const string CONTEXT = "CONTEXT";
        private const string EVENT = "EVENT";
        private const string FILTER = "filter";
        private const string TIME = "time";
        private const string START_TIME = "startTime";
        private const string STOP_TIME = "stopTime";
        private const string DURATION = "duration";
        private const string NAME = "name";
        private const string TYPE = "type";

        /// <summary>
        /// Passed to `Utility.ValidateFileName` by `SaveToTPL2`.
        /// </summary>
        public const string TPL_EXTENSION = ".tpl3";
        /// <summary>
        /// Prefix that `UpdateFileName` falls back to when no usable file name is given.
        /// </summary>
        public const string DEFAULT_SAVE_LOCATION = @"c:\Temp\";
        public const string TEST_CONTEXT_CELL_STYLE = "TestContextCellStyle";
        #endregion

        #region "Instance Variables"
        /// <summary>
        /// Position in `colorList` of the next colour `GetNextColor` hands out; it wraps back to 0
        /// after the last entry.
        /// </summary>
        private int lastColor;

        /// <summary>
        /// Keyed by filter text, which is also the row's Type value and its cell-style name; a key
        /// is added at most once.
        /// </summary>
        private Dictionary<string, FilterObj> filterList = new Dictionary<string, FilterObj>();
        /// <summary>
        /// One entry per started test. `ItemChecked` decides whether `FilterUncheckedTests` keeps
        /// that test in exports.
        /// </summary>
        private List<TPLTest> testList = new List<TPLTest>();
        /// <summary>
        /// Eleven colours, handed out in turn to new filters by `GetNextColor`. The twelfth filter
        /// reuses DarkSlateGray.
        /// </summary>
        private Color[] colorList = { Color.DarkSlateGray, Color.Firebrick, Color.ForestGreen, Color.Blue, 
                                      Color.DarkCyan,Color.Maroon,Color.DarkGoldenrod,Color.Navy,Color.DarkMagenta,
                                      Color.DarkOliveGreen,Color.RoyalBlue};                                      

        /// <summary>
        /// Holds every row of the log across all tree nodes. The grid sees one node's rows at a
        /// time through `DefaultView.RowFilter`.
        /// </summary>
        private DataTable tpl2Table = new DataTable();        
        /// <summary>
        /// Style for start-test and start-context rows (yellow background, red text), set in the
        /// constructor.
        /// </summary>
        DataGridViewCellStyle test_context_style;
        DataGridViewCellStyle defaultCellStyle;

        /// <summary>
        /// Paths of the chunk files written by `RemoveOldMessages`; saved inside each `.tpl3` as
        /// linked files and restored by `SetTpl2Data`.
        /// </summary>
        private List<string> savedTplFiles = new List<string>();

        /// <summary>
        /// The grid last passed to `FormatDataGridView`. `FormatLastAddedRow` styles rows in this
        /// grid and does nothing while it is null.
        /// </summary>
        private DataGridView currGridView;

        /// <summary>
        /// Its colour name is given to every new `FilterObj`. `UpdateBgColor` pushes it into
        /// existing filter styles.
        /// </summary>
        public Color dgBackColor = Color.LightGray;

        /// <summary>
        /// Tree cursor: start commands add a child and move here, stop commands move to the parent.
        /// New rows take this node's index as their `NodeIndex`.
        /// </summary>
        private TreeNode currentNode;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Starts the colour cycle at the first entry and builds the two fixed cell styles. The
        /// table still needs `CreateTable`, and the tree needs `InitializeTreeView`, before
        /// messages are logged.
        /// </summary>
        public Tpl2Handler()
        {
            lastColor = 0;
            this.FilterList = new Dictionary<string, FilterObj>();
            this.TestList = new List<TPLTest>();
            test_context_style = new DataGridViewCellStyle();
            test_context_style.BackColor = Color.Yellow;
            test_context_style.ForeColor = Color.Red;
            defaultCellStyle = new DataGridViewCellStyle();
        }
        #endregion

        #region"Properties"
        /// <summary>
        /// The setter swaps in a new dictionary. Later filter additions and style lookups then use
        /// the new instance.
        /// </summary>
        public Dictionary<string, FilterObj> FilterList
        {
            get { return filterList; }
            set { filterList = value; }
        }

        public List<TPLTest> TestList
        {
            get { return testList; }
            set { testList = value; }
        }

        /// <summary>
        /// Setting this moves the logging cursor. Rows added afterwards go under the given node,
        /// and stop commands look up its start row.
        /// </summary>
        public TreeNode CurrentNode
        {
            get { return currentNode; }
            set { currentNode = value; }
        }

        /// <summary>
        /// Write-only. It replaces the table without rebuilding the tree, so the tree nodes'
        /// indexes must match the new table's `NodeIndex` values.
        /// </summary>
        public DataTable TplTable
        {
            set { tpl2Table = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy; `RemoveOldMessages` appends to it through this
        /// property.
        /// </summary>
        public List<string> SavedTplFiles
        {
            get { return savedTplFiles; }
        }
        #endregion

        #region "TreeView Functions"
        /// <summary>
        /// Clears the tree and adds the single root node, then points the cursor at it. Start, stop
        /// and print handlers do nothing while `currentNode` is null, so this must run before
        /// logging begins.
        /// </summary>
        public void InitializeTreeView(TreeView tree)
        {
            tree.Nodes.Clear();

            TreeNode rootNode = new TreeNode(ROOT_NAME);            
            NodeDetails rootNodeInfo = new NodeDetails(0, ROOT_NAME);
            rootNode.Tag = rootNodeInfo;
            rootNode.Name = ROOT_NAME;
            tree.Nodes.Add(rootNode);
            // Resetting the cursor here means the next start command nests directly under the new
            // root.
            currentNode = rootNode;
        }
        #endregion

        #region"DataGridView functions"
        /// <summary>
        /// Binds the grid to a fresh four-column string table that is separate from `tpl2Table`. It
        /// shows empty headers before any log data exists.
        /// </summary>
        public void InitializeDataGridView(DataGridView dataGrid)
        {
            DataTable dtable = new DataTable();
            dtable.Columns.Add(COL_TIME_STAMP);
            dtable.Columns.Add(COL_TYPE);
            dtable.Columns.Add(COL_MESSAGE);
            dtable.Columns.Add(COL_DURATION);
            dataGrid.DataSource = dtable;
        }

        /// <summary>
        /// Replaces `tpl2Table` with an empty typed table. Rows added later must fit these types:
        /// DateTime timestamps, TimeSpan durations and Guid node indexes.
        /// </summary>
        public void CreateTable()
        {
            tpl2Table = new DataTable();            
            tpl2Table.Columns.Add(COL_TIME_STAMP, typeof(DateTime));
            DataColumn c1 = new DataColumn(COL_TYPE, typeof(string));
            // Stop rows never set Type, so this default gives them "" instead of DBNull.
            c1.DefaultValue = "";
            tpl2Table.Columns.Add(c1);
            tpl2Table.Columns.Add(COL_MESSAGE, typeof(string));
            tpl2Table.Columns.Add(COL_DURATION, typeof(TimeSpan));                     
            tpl2Table.Columns.Add(COL_NODE_INDEX, typeof(Guid));
            tpl2Table.Columns.Add(COL_COMMAND_NAME, typeof(string));
            tpl2Table.Columns.Add(COL_STOP_TIME_STAMP, typeof(DateTime));
            tpl2Table.Columns.Add(COL_CELL_STYLE_NAME, typeof(string));            
            tpl2Table.Columns.Add(COL_CHILD_INDEX, typeof(Guid));            
        }


        /// <summary>
        /// Hides the bookkeeping columns, sets fixed widths for time, type and duration, and styles
        /// every row from its CellStyleName. It also remembers the grid for later
        /// `FormatLastAddedRow` calls.
        /// </summary>
        public void FormatDataGridView(DataGridView gridview)
        {
            try
            {
                currGridView = gridview;
                // With no rows, only the hidden-column settings are applied. Widths and styles
                // wait for a later call.
                if (gridview.Rows.Count > 0)
                {
                    gridview.Columns[COL_NODE_INDEX].Visible = false;
                    gridview.Columns[COL_COMMAND_NAME].Visible = false;
                    gridview.Columns[COL_STOP_TIME_STAMP].Visible = false;
                    gridview.Columns[COL_CELL_STYLE_NAME].Visible = false;
                    gridview.Columns[COL_CHILD_INDEX].Visible = false;

                    gridview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                    gridview.Columns[COL_TIME_STAMP].Width = 105;
                    gridview.Columns[COL_TYPE].Width = 80;
                    gridview.Columns[COL_DURATION].Width = 100;

                    foreach (DataGridViewRow dgRow in gridview.Rows)
                    {                        
                        // Each row's style is chosen by the name in its hidden CellStyleName cell;
                        // unknown names get the default style.
                        dgRow.DefaultCellStyle = GetFilterCellStyle(dgRow.Cells[COL_CELL_STYLE_NAME].Value);
                    }
                }
                else
                {
                    if (gridview != null)
                    {
                        gridview.Columns[COL_NODE_INDEX].Visible = false;
                        gridview.Columns[COL_COMMAND_NAME].Visible = false;
                        gridview.Columns[COL_STOP_TIME_STAMP].Visible = false;
                        gridview.Columns[COL_CELL_STYLE_NAME].Visible = false;
                        gridview.Columns[COL_CHILD_INDEX].Visible = false;
                    }
                }                
            }
            catch (Exception x)
            {
                // Only the inner message survives the rethrow; the original exception type and
                // stack are not kept.
                throw new Exception("FormatDataGridView failed, " + x.Message);
            }
        }

        /// <summary>
        /// Styles just the newest grid row, so each printed message does not restyle the whole
        /// grid. It depends on `FormatDataGridView` having set `currGridView`.
        /// </summary>
        public void FormatLastAddedRow()
        {
            try
            {                
                if (currGridView != null && currGridView.Rows.Count > 0)
                {
                    currGridView.Columns[COL_NODE_INDEX].Visible = false;
                    currGridView.Columns[COL_COMMAND_NAME].Visible = false;
                    currGridView.Columns[COL_STOP_TIME_STAMP].Visible = false;
                    currGridView.Columns[COL_CELL_STYLE_NAME].Visible = false;
                    currGridView.Columns[COL_CHILD_INDEX].Visible = false;

                    currGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                    currGridView.Columns[COL_TIME_STAMP].Width = 105;
                    currGridView.Columns[COL_TYPE].Width = 80;
                    currGridView.Columns[COL_DURATION].Width = 100;

                    // Takes the last grid row, which after `PrintMsg` is the row just added, as
                    // long as the view's sort and filter keep new rows at the end.
                    DataGridViewRow dgRow = currGridView.Rows[currGridView.Rows.Count - 1];                    
                    dgRow.DefaultCellStyle = GetFilterCellStyle(dgRow.Cells[COL_CELL_STYLE_NAME].Value);
                }
            }
            catch (Exception x)
            {
                throw new Exception("FormatLastAddedRow failed, " + x.Message);
            }
        }
        #endregion

        #region"Process TPL functions"

        //This filter the Data Table that will be displayed.
        public DataTable GetSelectedNodeDT(TreeNode selectedNode)
        {
            // Shows only rows logged directly under the selected node, never rows of its
            // descendants. Stop rows are hidden, and so are messages whose filter is unchecked.
            NodeDetails currData = (NodeDetails)selectedNode.Tag;

            string selectNodeIndexFilter = string.Format("{0} = '{1}'", COL_NODE_INDEX, currData.nodeIndex.ToString());
            // Stop rows are hidden because the start row already carries the duration and stop
            // time written back by `StopTest`/`StopContext`.
            string startStopFilter = string.Format("({0} <> '{1}' AND {0} <> '{2}')", COL_COMMAND_NAME, Tpl2Command.StopContext, Tpl2Command.StopTest);            
            string filterByCheck = GetUncheckedFilters();
            string fullFilter = "";
            // Example: node G with filter "Debug" unchecked yields `NodeIndex = 'G' AND (Command
            // <> 'StopContext' AND Command <> 'StopTest') AND ((Command = 'StartTest' OR Command =
            // 'StartContext' OR (Type <> 'Debug')))`.
            if (string.IsNullOrEmpty(filterByCheck))
            {
                fullFilter = selectNodeIndexFilter + " AND " + startStopFilter;
            }
            else
            {
                fullFilter = string.Format("{0} AND {1} AND ({2})", selectNodeIndexFilter,startStopFilter, filterByCheck);
            }
            // The filter is set on the table's shared `DefaultView`, so every binding to
            // `tpl2Table` sees it until the next call changes it.
            tpl2Table.DefaultView.RowFilter = fullFilter;
            return tpl2Table;            
        }

        /// <summary>
        /// Removes the rows logged under a node and, by recursion, under all of its descendants.
        /// The tree nodes themselves stay in place.
        /// </summary>
        public void DeleteDataFromTable(TreeNode node)
        {
            if (node != null)
            {
                try
                {
                    // Any error while selecting or removing is swallowed, so a bad node is
                    // skipped, and its children are still visited.
                    DataRow[] rows = tpl2Table.Select("NodeIndex = '" + ((NodeDetails)node.Tag).nodeIndex + "'");
                    
                    foreach (DataRow dr in rows)
                    {
                        tpl2Table.Rows.Remove(dr);
                    }
                }
                catch
                { }

                // Commits the removals so the table holds no pending deletions before the next
                // filter or save.
                tpl2Table.AcceptChanges();

                if (node.Nodes.Count > 0)
                {
                    
                    // Recursion reaches every level of nesting below the given node.
                    foreach (TreeNode tNode in node.Nodes)
                    {
                        DeleteDataFromTable(tNode);
                    }
                }
            }
            
        }

        /// <summary>
        /// Removes the start and stop rows in the parent that open and close this node. A row is
        /// matched only when its parent index, message text, start/stop command and child Guid all
        /// agree.
        /// </summary>
        public void DeleteDataFromParentNode(TreeNode node)
        {
            if (node.Parent != null)
            {
                Guid NodeIndex = Utility.GetGuid(((NodeDetails)node.Parent.Tag).nodeIndex);

                string cond1 = "NodeIndex = '" + NodeIndex.ToString() + "'";
                // Single quotes are doubled for the filter syntax, so a node titled `O'Neil`
                // becomes `'O''Neil'`.
                string cond2 = "Message = '" + node.Text.Replace("'", "''") + "'";
                string cond3 = string.Format("({0} = '{1}' OR {0} = '{2}' OR {0} = '{3}' OR {0} = '{4}')", COL_COMMAND_NAME, Tpl2Command.StartTest, Tpl2Command.StopTest, Tpl2Command.StartContext, Tpl2Command.StopContext);
                string cond4 = "ChildIndex = '" + ((NodeDetails)node.Tag).nodeIndex + "'";

                DataRow[] rows = tpl2Table.Select(cond1 + " AND " + cond2 + " AND " + cond3 + " AND " + cond4);

                foreach (DataRow dr in rows)
                {
                    tpl2Table.Rows.Remove(dr);
                }
                tpl2Table.AcceptChanges();
            }
        }

        /// <summary>
        /// Reports whether a grid row is a start-test or start-context row and, if so, returns its
        /// message and `NodeIndex`. A null row returns false with an empty `NodeDetails`.
        /// </summary>
        public bool IsTestContextType(DataGridViewRow dr, out NodeDetails nodeInfo)
        {
            nodeInfo = new NodeDetails();
            if (dr != null)
            {
                // A Command cell that does not hold a `Tpl2Command` name makes `Enum.Parse` throw
                // here.
                Tpl2Command cmdName = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), dr.Cells[COL_COMMAND_NAME].Value.ToString());
                if (cmdName == Tpl2Command.StartTest || cmdName == Tpl2Command.StartContext)
                {
                    nodeInfo.nodeName = dr.Cells[COL_MESSAGE].Value.ToString();
                    nodeInfo.nodeIndex = Utility.GetGuid(dr.Cells[COL_NODE_INDEX].Value);
                    return true;
                }
            }            
            return false;
        }

        /// <summary>
        /// Builds an expression that keeps start rows and hides messages whose filter is unchecked;
        /// it returns "" when every filter is checked. Example: unchecked "Info" and "Warn" give
        /// `(Command = 'StartTest' OR Command = 'StartContext' OR (Type &lt;&gt; 'Info' AND Type
        /// &lt;&gt; 'Warn'))`.
        /// </summary>
        public string GetUncheckedFilters()
        {
            List<string> itemList = new List<string>();
            foreach (KeyValuePair<string, FilterObj> kvPair in filterList)
            {
                if (!kvPair.Value.IsChecked)
                {
                    itemList.Add(string.Format("{0} <> '{1}'",COL_TYPE,kvPair.Key.Replace("'", "''")));
                }
            }
            if (itemList.Count > 0)
            {
                string filterByCheck = string.Join(" AND ", itemList.ToArray());
                // Start rows are always let through so tests and contexts stay visible, even when
                // their Type matches an unchecked filter.
                string final = string.Format("({0} = '{1}' OR {0} = '{2}' OR ({3}))", COL_COMMAND_NAME, Tpl2Command.StartTest, Tpl2Command.StartContext, filterByCheck);
                return final;
            }            
            return string.Empty;
        }
        #endregion
         

        #region "Methods that updates Datatable based on TPL message" 
        /// <summary>
        /// Registers each new filter name in the message's list, with the next colour and the
        /// current grid background; names already known keep their existing colour.
        /// </summary>
        public void SetFilters(Tpl2Info info)
        {
            try
            {
                if (info.FilterList != null && info.FilterList.Count > 0)
                {
                    foreach (string clsText in info.FilterList)
                    {
                        if (!filterList.ContainsKey(clsText))
                        {
                            filterList.Add(clsText, new FilterObj(clsText, this.GetNextColor(), dgBackColor.Name));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                throw new Exception("Set filters failed, " + x.Message);
            }
        }
        /// <summary>
        /// Single-filter form of `SetFilters`. A null `FilterValue` is ignored.
        /// </summary>
        public void SetFilter(Tpl2Info info)
        {
            try
            {
                if (info.FilterValue != null)
                {
                    if (!filterList.ContainsKey(info.FilterValue))
                    {
                        filterList.Add(info.FilterValue, new FilterObj(info.FilterValue, this.GetNextColor(), dgBackColor.Name));
                    }
                }
            }
            catch (Exception x)
            {
                throw new Exception("Set filter failed, " + x.Message);
            }
        }

        /// <summary>
        /// Logs a new test. Any open tests or contexts are closed first, the test becomes a child
        /// node, and it is recorded in `TestList` for export selection.
        /// </summary>
        public void StartTest(Tpl2Info info)
        {
            try
            {
                if (currentNode != null)
                {                    
                    DataRow newRow = tpl2Table.NewRow();
                    newRow[COL_TIME_STAMP] = info.SystemTime;
                    newRow[COL_TYPE] = TEST_TYPE;
                    newRow[COL_MESSAGE] = info.TestName;
                    newRow[COL_CELL_STYLE_NAME] = Tpl2Handler.TEST_CONTEXT_CELL_STYLE;
                    newRow[COL_COMMAND_NAME] = Tpl2Command.StartTest;
                    // Runs before `NodeIndex` is read, so the new test is filed under whatever
                    // node the closing walk ends on.
                    HandleOpenTestContext();
                    newRow[COL_NODE_INDEX] = ((NodeDetails)currentNode.Tag).nodeIndex;
                    // `CreateNewNode` captures `Rows.Count` as the node's row index before this
                    // row is added, so it points exactly at this start row for `FindStartRow`.
                    newRow[COL_CHILD_INDEX] = CreateNewNode(info.TestName);
                    tpl2Table.Rows.Add(newRow);
                    
                    // The timestamp stored here must equal the row's timestamp;
                    // `FilterUncheckedTests` finds the test's rows by matching name and timestamp
                    // text.
                    TPLTest test = new TPLTest();
                    test.ItemChecked = true;                    
                    test.TestName = info.TestName;
                    test.TimeStamp = info.SystemTime;                                                            
                    this.TestList.Add(test);                    
                }
            }
            catch (Exception x)
            {
                throw new Exception("Start Test failed, " + x.Message);
            }
        }

        /// <summary>
        /// Walks the cursor toward the root. At each level it reads the node's start row, steps to
        /// the parent, and adds a matching StopContext or StopTest row. Those synthetic stop rows
        /// carry the current clock time and no duration, and the start rows get no stop time.
        /// </summary>
        private void HandleOpenTestContext()
        {
            // The loop ends only when the cursor reaches a node with no parent.
            while (currentNode != null && currentNode.Parent != null)
            {
                DataRow drStart = FindStartRow();
                Tpl2Command dCmdName = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), drStart[Tpl2Handler.COL_COMMAND_NAME].ToString());
                if (drStart != null)
                {
                    if (dCmdName == Tpl2Command.StartTest || dCmdName == Tpl2Command.StartContext)
                    {
                        string itemName = drStart[COL_MESSAGE].ToString();
                        
                        if (currentNode.Parent != null)
                        {
                            currentNode = currentNode.Parent;
                        }

                        DataRow newRow = tpl2Table.NewRow();
                        // Uses the local clock rather than a message time, because no stop message
                        // arrived for this item.
                        newRow[COL_TIME_STAMP] = DateTime.Now;
                        newRow[COL_NODE_INDEX] = ((NodeDetails)currentNode.Tag).nodeIndex;

                        if (dCmdName == Tpl2Command.StartContext)
                        {
                            newRow[COL_COMMAND_NAME] = Tpl2Command.StopContext;
                        }
                        else
                        {
                            newRow[COL_COMMAND_NAME] = Tpl2Command.StopTest;
                        }
                        newRow[COL_MESSAGE] = itemName;
                        // Copies the child Guid so `DeleteDataFromParentNode` can pair this stop
                        // row with its start row.
                        newRow[COL_CHILD_INDEX] = drStart[COL_CHILD_INDEX];
                        tpl2Table.Rows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a child under the cursor and moves the cursor into it. The `NodeDetails` row index
        /// is the table's current row count, which callers rely on being the index of the row they
        /// add next.
        /// </summary>
        private Guid CreateNewNode(string nodeName)
        {
            //construct tree node
            TreeNode newNode = new TreeNode(nodeName);            
            NodeDetails nodeInfo = new NodeDetails(tpl2Table.Rows.Count, nodeName);
            newNode.Tag = nodeInfo;
            newNode.Name = nodeName;
            currentNode.Nodes.Add(newNode);
            currentNode = newNode;
            return nodeInfo.nodeIndex;
        }

        /// <summary>
        /// Closes the current test. The start row is found through the cursor's row index, and the
        /// elapsed time is stored on it. The cursor moves to the parent, and a StopTest row with
        /// the same duration is added there.
        /// </summary>
        public void StopTest(Tpl2Info info)
        {
            try
            {
                if (currentNode != null)
                {
                    // The start row is located by position (`NodeDetails.rowIndex`), not by
                    // search, so rows must not be removed or reordered while the node is open.
                    DataRow drStart = FindStartRow();
                    Tpl2Command dCmdName = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), drStart[Tpl2Handler.COL_COMMAND_NAME].ToString());
                    if (drStart != null && dCmdName == Tpl2Command.StartTest)
                    {
                        DateTime startTime = Convert.ToDateTime(drStart[Tpl2Handler.COL_TIME_STAMP]);
                        // Example: start 10:00:01.200 and stop 10:00:03.700 give a duration of 2.5
                        // seconds, written both to the start row and to the new stop row.
                        TimeSpan durTime = info.SystemTime.Subtract(startTime);

                        drStart[COL_DURATION] = durTime;
                        drStart[COL_STOP_TIME_STAMP] = info.SystemTime;

                        string itemName = drStart[COL_MESSAGE].ToString();
                        
                        if (currentNode.Parent != null)
                        {
                            currentNode = currentNode.Parent;
                        }

                        DataRow newRow = tpl2Table.NewRow();
                        newRow[COL_TIME_STAMP] = drStart[COL_STOP_TIME_STAMP];
                        newRow[COL_NODE_INDEX] = ((NodeDetails)currentNode.Tag).nodeIndex;
                        newRow[COL_COMMAND_NAME] = Tpl2Command.StopTest;
                        newRow[COL_DURATION] = durTime;                        
                        newRow[COL_MESSAGE] = itemName;
                        newRow[COL_CHILD_INDEX] = drStart[COL_CHILD_INDEX];
                        tpl2Table.Rows.Add(newRow);
                    }
                    else
                    {
                        // Raised when the cursor's start row is a context, not a test; the catch
                        // below prefixes it, giving "Stop Test failed, Invalid Stop Test for
                        // <node>".
                        throw new Exception("Invalid Stop Test for " + currentNode.Text);
                    }
                }
            }
            catch (Exception x)
            {
                throw new Exception("Stop Test failed, " + x.Message);
            }
        }

        /// <summary>
        /// Logs a context as a child node of the cursor, without closing anything already open.
        /// Contexts can therefore nest inside tests and other contexts.
        /// </summary>
        public void StartContext(Tpl2Info info)
        {
            try
            {
                if (currentNode != null)
                {                    
                    DataRow newRow = tpl2Table.NewRow();
                    newRow[COL_TIME_STAMP] = info.SystemTime;
                    // The context type becomes the row's Type, which the export writes as the
                    // `type` attribute or the `CONTEXT_BEGIN:` suffix.
                    newRow[COL_TYPE] = info.ContextType;
                    newRow[COL_MESSAGE] = info.ContextName;
                    newRow[COL_NODE_INDEX] = ((NodeDetails)currentNode.Tag).nodeIndex;
                    newRow[COL_COMMAND_NAME] = Tpl2Command.StartContext;
                    newRow[COL_CELL_STYLE_NAME] = Tpl2Handler.TEST_CONTEXT_CELL_STYLE;

                    // As in `StartTest`, the node is created before the row is added so its row
                    // index names this row.
                    newRow[COL_CHILD_INDEX] = CreateNewNode(info.ContextName);
                    tpl2Table.Rows.Add(newRow);                                        
                }
            }
            catch (Exception x)
            {
                throw new Exception("Start Context failed, " + x.Message);
            }
        }

        /// <summary>
        /// Mirror of `StopTest` for contexts. It fails unless the cursor's start row is a
        /// StartContext row.
        /// </summary>
        public void StopContext(Tpl2Info info) 
        {
            try
            {
                if (currentNode != null)
                {
                    DataRow drStart = FindStartRow();
                    Tpl2Command dCmdName = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), drStart[Tpl2Handler.COL_COMMAND_NAME].ToString());
                    if (drStart != null && dCmdName == Tpl2Command.StartContext)
                    {
                        DateTime startTime = Convert.ToDateTime(drStart[Tpl2Handler.COL_TIME_STAMP]);
                        TimeSpan durTime = info.SystemTime.Subtract(startTime);

                        drStart[COL_DURATION] = durTime;
                        drStart[COL_STOP_TIME_STAMP] = info.SystemTime;

                        string itemName = drStart[COL_MESSAGE].ToString();
                        
                        if (currentNode.Parent != null)
                        {
                            currentNode = currentNode.Parent;
                        }

                        DataRow newRow = tpl2Table.NewRow();
                        newRow[COL_TIME_STAMP] = drStart[COL_STOP_TIME_STAMP];
                        newRow[COL_NODE_INDEX] = ((NodeDetails)currentNode.Tag).nodeIndex;
                        newRow[COL_COMMAND_NAME] = Tpl2Command.StopContext;
                        newRow[COL_MESSAGE] = itemName;
                        newRow[COL_DURATION] = durTime;                        
                        newRow[COL_CHILD_INDEX] = drStart[COL_CHILD_INDEX];
                        tpl2Table.Rows.Add(newRow);
                    }
                    else
                    {
                        throw new Exception("Invalid Stop Context for " + currentNode.Text);                        
                    }
                }
            }
            catch (Exception x){ throw new Exception("StopContext failed, " + x.Message); }
        }

        /// <summary>
        /// Logs a message row under the cursor and immediately styles it in the remembered grid.
        /// Every exception is swallowed, so a failing message is dropped without notice.
        /// </summary>
        public void PrintMsg(Tpl2Info info)
        {
            try
            {
                if (currentNode != null)
                {
                    DataRow newRow = tpl2Table.NewRow();
                    newRow[COL_TIME_STAMP] = info.SystemTime;
                    newRow[COL_TYPE] = info.FilterValue;
                    newRow[COL_MESSAGE] = info.Message;
                    newRow[COL_NODE_INDEX] = ((NodeDetails)currentNode.Tag).nodeIndex;
                    // Unknown filter values are registered here on first use. A null `FilterValue`
                    // makes the dictionary lookup throw, and the catch below absorbs it.
                    newRow[COL_CELL_STYLE_NAME] = GetFilterCellStyleName(info.FilterValue);
                    newRow[COL_COMMAND_NAME] = Tpl2Command.PrintMessage;
                    
                    tpl2Table.Rows.Add(newRow);
                    // Styling happens after the add so the grid, bound to the table, already shows
                    // the new row as its last row.
                    FormatLastAddedRow();                    
                }
            }
            catch
            { }            
        }
        #endregion  

        #region "Other Methods"
        /// <summary>
        /// Returns the table row at the cursor's stored row index, or null when the table has fewer
        /// rows. After `RemoveOldMessages` clears the table, indexes of nodes that are still open
        /// can exceed the row count.
        /// </summary>
        private DataRow FindStartRow()
        {
            NodeDetails currData = (NodeDetails)currentNode.Tag;
            if (tpl2Table.Rows.Count > currData.rowIndex)
            {
                return tpl2Table.Rows[currData.rowIndex];
            }
            return null;
        }

        //sets next color
        private string GetNextColor()
        {
            // Wraps before reading, so with 11 colours the indexes run 0 to 10 and then restart at
            // 0.
            if (lastColor >= colorList.Length)
            {
                lastColor = 0;
            }
            return colorList[lastColor++].Name;
        }

        //Gets filter's cell style name based on filter-color dictionary object
        private string GetFilterCellStyleName(string filter)
        {
            // Returns the style name for a filter: the filter's own `FilterName` when it is known,
            // otherwise it registers the filter with a new colour and recurses once to return it.
            FilterObj fObj = null;
            filterList.TryGetValue(filter, out fObj);
            if (fObj != null)
            {
                return fObj.FilterName;
            }
            else
            {
                filterList.Add(filter, new FilterObj(filter, this.GetNextColor(), dgBackColor.Name));
                // After the `Add` above, the recursive call finds the entry and returns at once.
                return GetFilterCellStyleName(filter);
            }

        }

        //Returns filter's cell style based on filter-color dictionary object
        private DataGridViewCellStyle GetFilterCellStyle(object cellStyleName)
        {
            // Maps a CellStyleName cell value to a style: start-row style, the filter's style, or
            // the default. A null value throws inside the try and falls back to the default style.
            try
            {
                // A DBNull cell yields "" here, which normally matches no filter and gets the
                // default style.
                if (cellStyleName.ToString() == TEST_CONTEXT_CELL_STYLE)
                {
                    return test_context_style;
                }
                else
                {
                    FilterObj fObj = null;
                    filterList.TryGetValue(cellStyleName.ToString(), out fObj);

                    if (fObj != null)
                    {
                        return fObj.CellStyle;
                    }
                    else
                    {   //Default cel style
                        return defaultCellStyle;
                    }
                }
            }
            catch
            {   //Default cel style
                return defaultCellStyle;
            }
        }
        #endregion

        #region "Export to File methods"
        //Returns Filtered Datatable for Exporting
        private DataTable GetFilteredData()
        {
            // Builds the export data: it copies the table and applies the unchecked-filter
            // expression without the node restriction, so rows from all nodes are kept. It then
            // removes unchecked tests.
            string filterByCheck = GetUncheckedFilters();

            // The copy keeps the live table's `DefaultView` filter untouched. `ToTable` below
            // makes an independent table, so disposing the copy does not affect the result.
            using (DataTable newTable = tpl2Table.Copy())
            {
                if (!string.IsNullOrEmpty(filterByCheck))
                {
                    newTable.DefaultView.RowFilter = filterByCheck;
                }
                else
                {
                    newTable.DefaultView.RowFilter = "";
                }
                // `ToTable` keeps only the rows that pass the filter, in view order.
                DataTable newFilteredTable = newTable.DefaultView.ToTable();
                return FilterUncheckedTests(newFilteredTable);
            }
        }

        /// <summary>
        /// For each test the user unchecked, it deletes that test's rows from the export table.
        /// Deletion starts at its StartTest row, found by name and timestamp text, and runs through
        /// the first following StopTest with the same name. Only the first match per test is
        /// removed.
        /// </summary>
        private DataTable FilterUncheckedTests(DataTable table)
        {
            bool bFound;
            string testName;
            DateTime timeStamp;
            List<DataRow> removeRow;
            Tpl2Command currCommand;
            string rowTimeStamp;
            string rowMessage;

            foreach (TPLTest obj in this.TestList)
            {
                bFound = false;
                if (!obj.ItemChecked)
                {
                    testName = obj.TestName;
                    timeStamp = obj.TimeStamp;
                    removeRow = new List<DataRow>();

                    foreach (DataRow dr in table.Rows)
                    {
                        currCommand = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), dr[COL_COMMAND_NAME].ToString());
                        rowTimeStamp = dr[COL_TIME_STAMP].ToString();
                        rowMessage = dr[COL_MESSAGE].ToString();

                        // Timestamps are compared as `DateTime.ToString` output, so two tests with
                        // the same name started within the same displayed second cannot be told
                        // apart.
                        if (currCommand == Tpl2Command.StartTest && rowMessage == testName && rowTimeStamp == timeStamp.ToString())
                        {
                            removeRow.Add(dr);
                            bFound = true;
                        }
                        else if (bFound)
                        {
                            // Rows in between, such as nested contexts and messages, are removed
                            // along with the test.
                            removeRow.Add(dr);

                            if (currCommand == Tpl2Command.StopTest && rowMessage == testName)
                            {
                                bFound = false;
                                break;
                            }
                        }                        
                    }

                    // Removal happens after the scan because a `DataRowCollection` cannot be
                    // changed while it is being enumerated.
                    foreach (DataRow dr in removeRow)
                    {
                        table.Rows.Remove(dr);
                    }
                }                
            }
            return table;
        }

        /// <summary>
        /// Writes the filtered rows one line each, then shows a success dialog. If nothing is left
        /// to write, it shows an error box and creates no file.
        /// </summary>
        public void ExportToTxt(string fileName, bool includeTimeStamp)
        {
            // Appends or corrects the `.txt` extension through `Utility.ValidateFileName` before
            // the file is opened.
            FileInfo fInfo = new FileInfo(Utility.ValidateFileName(fileName, ".txt"));

            DataTable filteredTable = GetFilteredData();
            if (filteredTable != null && filteredTable.Rows.Count > 0)
            {
                using (StreamWriter fs = fInfo.CreateText())
                {
                    foreach (DataRow dr in filteredTable.Rows)
                    {
                        fs.WriteLine(GetNewTxtLine(dr, includeTimeStamp));
                    }
                    // The using block would also close the writer. The explicit flush and close
                    // finish the file before the success dialog appears.
                    fs.Flush(); fs.Close();
                }
                ExportSuccessDialog exportSuccess = new ExportSuccessDialog(fileName);
                exportSuccess.StartPosition = FormStartPosition.CenterParent;
                exportSuccess.ShowDialog();
            }
            else
            {
                MessageBox.Show("There were no tests selected. Please select at least one Test to export.", "Error: No data selected to export");
            }
            filteredTable.Dispose();
        }

        /// <summary>
        /// Formats one export line, tab-separated, with an optional leading timestamp. Example with
        /// times off: a StartTest row for "Boot" becomes `TEST_BEGIN\tBoot`. Rows with an unknown
        /// command give an empty line.
        /// </summary>
        private string GetNewTxtLine(DataRow dr, bool includeTime)
        {
            Tpl2Command currCommand = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), dr[COL_COMMAND_NAME].ToString());
            DateTime timeStamp = Convert.ToDateTime(dr[COL_TIME_STAMP]);
            string finalString = "";
            switch (currCommand)
            {
                case Tpl2Command.StartTest:                    
                    if (includeTime)
                        finalString = string.Format("{0}\t{1}\t{2}", Utility.GetFormattedDateTime(timeStamp), TEST_BEGIN, dr[COL_MESSAGE].ToString());
                    else
                        finalString = string.Format("{0}\t{1}", TEST_BEGIN, dr[COL_MESSAGE].ToString());
                    break;
                case Tpl2Command.StopTest:
                    if (includeTime)
                        finalString = string.Format("{0}\t{1}", Utility.GetFormattedDateTime(timeStamp), TEST_END);
                    else
                        finalString = string.Format("{0}", TEST_END);
                    break;
                // Context lines put the type after a colon, for example
                // `CONTEXT_BEGIN:Setup\tInit`.
                case Tpl2Command.StartContext:
                    if (includeTime)
                        finalString = string.Format("{0}\t{1}\t{2}", Utility.GetFormattedDateTime(timeStamp), "CONTEXT_BEGIN:" + dr[COL_TYPE], dr[COL_MESSAGE].ToString());
                    else
                        finalString = string.Format("{0}\t{1}", "CONTEXT_BEGIN:" + dr[COL_TYPE], dr[COL_MESSAGE].ToString());
                    break;
                case Tpl2Command.StopContext:
                    if (includeTime)
                        finalString = string.Format("{0}\t{1}", Utility.GetFormattedDateTime(timeStamp), CONTEXT_END);
                    else
                        finalString = string.Format("{0}", CONTEXT_END);
                    break;
                // Message lines print the filter (Type) and then the text.
                case Tpl2Command.PrintMessage:
                    if (includeTime)
                        finalString = string.Format("{0}\t{1}\t{2}", Utility.GetFormattedDateTime(timeStamp), dr[COL_TYPE], dr[COL_MESSAGE].ToString());
                    else
                        finalString = string.Format("{0}\t{1}", dr[COL_TYPE], dr[COL_MESSAGE].ToString());
                    break;
                default:
                    break;
            }
            return finalString;
        }

        /// <summary>
        /// Writes one row as XML. Start rows open TEST or CONTEXT elements and stop rows close
        /// them, so nesting in the file follows the order of start and stop rows. Messages become
        /// self-contained EVENT elements.
        /// </summary>
        private void GetNewXmlLine(DataRow dr, XmlWriter xmlFile, bool includeTime)
        {
            Tpl2Command currCommand = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), dr[COL_COMMAND_NAME].ToString());
            DateTime timeStamp = Convert.ToDateTime(dr[COL_TIME_STAMP]);
            switch (currCommand)
            {
                case Tpl2Command.StartTest:
                    // With timestamps off the element has just `name`. With them on it has name,
                    // startTime, stopTime and duration. `ConstructTpl2Msg` tells the two forms
                    // apart by counting these attributes (1 or 4).
                    xmlFile.WriteStartElement(TEST);
                    xmlFile.WriteAttributeString(NAME, dr[COL_MESSAGE].ToString());
                    if (includeTime)
                    {
                        xmlFile.WriteAttributeString(START_TIME, Utility.GetFormattedDateTime(timeStamp));
                        // Reads the stop time that `StopTest` wrote back onto this start row.
                        // `Convert.ToDateTime` throws on a start row whose test was never stopped.
                        DateTime stopTime = Convert.ToDateTime(dr[COL_STOP_TIME_STAMP]);                        
                       xmlFile.WriteAttributeString(STOP_TIME, Utility.GetFormattedDateTime(stopTime));
                       xmlFile.WriteAttributeString(DURATION, Utility.GetFormattedTimeSpan(dr[COL_DURATION]));
                    }                    
                    break;
                case Tpl2Command.StopTest:
                    // Errors while closing, such as more end rows than open elements, are ignored
                    // so the export continues.
                    try { xmlFile.WriteEndElement(); }
                    catch { }
                    break;
                case Tpl2Command.StartContext:
                    // Contexts carry name and type, plus the three time attributes when timestamps
                    // are on: 2 or 5 attributes, the counts `ConstructTpl2Msg` expects.
                    xmlFile.WriteStartElement(CONTEXT);
                    xmlFile.WriteAttributeString(NAME, dr[COL_MESSAGE].ToString());
                    xmlFile.WriteAttributeString(TYPE, dr[COL_TYPE].ToString());
                    if (includeTime)
                    {
                        xmlFile.WriteAttributeString(START_TIME, Utility.GetFormattedDateTime(timeStamp));
                        DateTime stopTime = Convert.ToDateTime(dr[COL_STOP_TIME_STAMP]);
                        xmlFile.WriteAttributeString(STOP_TIME, Utility.GetFormattedDateTime(stopTime));
                        xmlFile.WriteAttributeString(DURATION, Utility.GetFormattedTimeSpan(dr[COL_DURATION]));
                    }
                    break;
                case Tpl2Command.StopContext:
                    try { xmlFile.WriteEndElement(); }
                    catch { }                    
                    break;
                // EVENT has `filter` and optionally `time` (1 or 2 attributes), with the message
                // as its text content.
                case Tpl2Command.PrintMessage:
                    xmlFile.WriteStartElement(EVENT);
                    xmlFile.WriteAttributeString(FILTER, dr[COL_TYPE].ToString());
                    if (includeTime)                    
                        xmlFile.WriteAttributeString(TIME, Utility.GetFormattedDateTime(timeStamp));                    
                    xmlFile.WriteString(dr[COL_MESSAGE].ToString());
                    xmlFile.WriteEndElement();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the filtered rows inside a TPL3 root element whose duration attribute is the
        /// total test time, then shows a success dialog. If nothing is left to write, it shows an
        /// error box instead.
        /// </summary>
        public void ExportToXml(string fileName, bool includeTimeStamp)
        {
            DataTable filteredTable = GetFilteredData();

            if (filteredTable != null && filteredTable.Rows.Count > 0)
            {
                // The total comes from the full live table, so it also counts tests that were
                // unchecked and left out of this export.
                TimeSpan totalTestTime = GetTotalTestTime();
                XmlWriterSettings xmlSetting = new XmlWriterSettings();
                // No indentation: `ConstructTpl2Msg` hands every text node to a pending message,
                // so whitespace text nodes would be taken as messages.
                xmlSetting.Indent = false;
                xmlSetting.OmitXmlDeclaration = false;

                fileName = Utility.ValidateFileName(fileName, ".xml");

                using (XmlWriter xmlFile = XmlWriter.Create(fileName, xmlSetting))
                {
                    xmlFile.WriteComment("QSPR Time Profiler Log 2 document");
                    // The root stays open while rows are written; every element a start row opens
                    // must be closed by a stop row or by the final `WriteEndElement` calls.
                    xmlFile.WriteStartElement(TPL);
                    xmlFile.WriteAttributeString(DURATION, Utility.GetFormattedTimeSpan(totalTestTime));

                    foreach (DataRow dr in filteredTable.Rows)
                    {
                        GetNewXmlLine(dr, xmlFile, includeTimeStamp);
                    }

                    // Closes the root, and failures are ignored. When disposed, the writer also
                    // closes any elements still left open.
                    try { xmlFile.WriteEndElement(); }
                    catch { }

                    xmlFile.Flush();
                    xmlFile.Close();
                }

                ExportSuccessDialog exportSuccess = new ExportSuccessDialog(fileName);
                exportSuccess.StartPosition = FormStartPosition.CenterParent;
                exportSuccess.ShowDialog();
            }
            else
            {
                MessageBox.Show("There were no tests selected. Please select at least one Test to export.", "Error: No data selected to export");
            }
            filteredTable.Dispose();
        }

        /// <summary>
        /// Adds up the durations stored on every StartTest row of the live table; nested tests are
        /// counted as well as their parents. Example: tests of 2 s and 3.5 s give 5.5 s.
        /// </summary>
        private TimeSpan GetTotalTestTime()
        {
            TimeSpan totalTestTime = new TimeSpan();

            // The enum is formatted by name, giving `Command = 'StartTest'`.
            string COMMAND_FILTER = string.Format("{0} = '{1}'", COL_COMMAND_NAME, Tpl2Command.StartTest);
            DataRow[] filteredTestStartRow = tpl2Table.Select(COMMAND_FILTER);
            foreach (DataRow currRow in filteredTestStartRow)
            {
                totalTestTime = totalTestTime.Add((TimeSpan)Utility.GetTimeSpan(currRow[COL_DURATION]));
            }

            return totalTestTime;
        }
        #endregion

        #region"Serailization Functions"
        /// <summary>
        /// Serialises every row of the live table, together with the filter dictionary and the
        /// linked chunk files, to a `.tpl3` file. An empty or null file name saves nothing.
        /// </summary>
        public void SaveToTPL2(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                //Get the file name that will get validated and Serialize the contents of dataGrid;
                fileName = Utility.ValidateFileName(fileName, Tpl2Handler.TPL_EXTENSION);
                // One `TPLDetails` per row, in table order. `ConstructTpl2Data` relies on that
                // order to rebuild the tree.
                List<TPLDetails> listTplDetails = new List<TPLDetails>();

                foreach (DataRow dr in tpl2Table.Rows)
                {
                    TPLDetails dataToSave = new TPLDetails();                                        
                    dataToSave.timeStamp = Convert.ToDateTime(dr[COL_TIME_STAMP]);
                    dataToSave.type = dr[COL_TYPE].ToString();
                    dataToSave.message = dr[COL_MESSAGE].ToString();
                    // Null durations and stop times are left unset. `CreateNewRow` only restores
                    // them when their tick value is positive.
                    if (!dr.IsNull(COL_DURATION))
                        dataToSave.durationTicks = ((TimeSpan)Utility.GetTimeSpan(dr[COL_DURATION])).Ticks;
                    // Guids are stored as text; `CreateNewRow` converts non-empty text back with
                    // `Utility.GetGuid`.
                    dataToSave.nodeIndex = dr[COL_NODE_INDEX].ToString();
                    dataToSave.commandName = dr[COL_COMMAND_NAME].ToString();
                    if (!dr.IsNull(COL_STOP_TIME_STAMP))
                        dataToSave.stopTimeTicks = Convert.ToDateTime(dr[COL_STOP_TIME_STAMP]).Ticks;
                    dataToSave.cellStyleName = dr[COL_CELL_STYLE_NAME].ToString();
                    dataToSave.childIndex = dr[COL_CHILD_INDEX].ToString();
                    listTplDetails.Add(dataToSave);
                }
                // Saved together with the filters, so restoring a file brings back filter colours
                // and checked states.
                Tpl2SerializeData thisSaveTpl = new Tpl2SerializeData(listTplDetails, this.FilterList, this.savedTplFiles);

                Utility.SerializeObject(thisSaveTpl, fileName);                                
                listTplDetails.Clear();
            }
        }

        /// <summary>
        /// Reads a `.tpl3` file back. An empty or null name returns a new, empty
        /// `Tpl2SerializeData` instead of reading.
        /// </summary>
        public Tpl2SerializeData GetTPL2Data(string fileName)
        {
            Tpl2SerializeData ret = new Tpl2SerializeData();
            if (!string.IsNullOrEmpty(fileName))
            {                
                ret = (Tpl2SerializeData)Utility.DeserializeObject(ret, fileName);
            }
            return ret;
        }

        /// <summary>
        /// Merges the saved filters, restores the linked file list, and rebuilds the table and tree
        /// below the cursor from the saved rows. When there are no saved rows, the table and tree
        /// are left as they are.
        /// </summary>
        public void SetTpl2Data(Tpl2SerializeData tplData)
        {
            if (tplData != null && tplData.FilterList != null) {
                // The filter dictionary is passed by reference, so `RetrieveFilterList` works on
                // the handler's own field.
                tplData.RetrieveFilterList(ref filterList);
            }

            //Linked TPL files            
            if (tplData != null && tplData.LinkedTplFiles != null)
            {                
                // The saved list object replaces the current list outright.
                savedTplFiles = tplData.LinkedTplFiles;
            }

            if (tplData != null && tplData.Tpl2Data != null && tplData.Tpl2Data.Count > 0)
            {
                //clear the existing database and set the node index of currnode to the first tpl2 node index
                NodeDetails nodeDetail = (NodeDetails)currentNode.Tag;
                
                // The cursor's node takes the Guid of the first saved row's `NodeIndex`. Rows
                // saved under the original root then match it again when `GetSelectedNodeDT`
                // filters by that index.
                TPLDetails lastData = tplData.Tpl2Data[0];
                nodeDetail.nodeIndex = Utility.GetGuid(lastData.nodeIndex);
                currentNode.Tag = nodeDetail;

                //Create Table and build new nodes to rows
                tpl2Table.Rows.Clear();
                // Rows are cleared first so that replayed row positions equal their list
                // positions; `CreateNewNode(int, ...)` stores those positions as row indexes.
                ConstructTpl2Data(tplData);
            }            
        }

        /// <summary>
        /// Sets every filter's cell background to `dgBackColor`. Rows restyled afterwards through
        /// `GetFilterCellStyle` show the new colour.
        /// </summary>
        public void UpdateBgColor()
        {
            foreach (KeyValuePair<string, FilterObj> kvPair in filterList) {
                kvPair.Value.CellStyle.BackColor = dgBackColor;             
            }             
        }

        /// <summary>
        /// Replays saved rows in order: each row is added to the table, then start commands push a
        /// new child node and stop commands pop to the parent. The tree nesting therefore follows
        /// the order of start and stop rows.
        /// </summary>
        public void ConstructTpl2Data(Tpl2SerializeData deserializedData)
        {
            for (int i = 0; i < deserializedData.Tpl2Data.Count; i++)
            {
                TPLDetails currData = deserializedData.Tpl2Data[i];
                // The row is added before the node is built, so the index `i` passed below names
                // the row just added, as long as the table started empty.
                CreateNewRow(currData);
                Tpl2Command currCommand = (Tpl2Command)Enum.Parse(typeof(Tpl2Command), currData.commandName);
                DateTime timeStamp = Utility.GetDateTime(currData.timeStamp);

                switch (currCommand)
                {
                    case Tpl2Command.StartTest:
                        //add new test to testlist
                        TPLTest test = new TPLTest();
                        test.TestName = currData.message;
                        test.TimeStamp = timeStamp;
                        test.ItemChecked = true;
                        this.TestList.Add(test);

                        if (currentNode != null)
                        {
                            // Every replayed test is registered as checked, so it is included in
                            // exports until the user unchecks it.
                            CreateNewNode(i, currData);
                        }                        
                        break;
                    case Tpl2Command.StartContext:
                        if (currentNode != null)
                        {
                            CreateNewNode(i, currData);
                        }
                        break;
                    case Tpl2Command.StopContext:
                    case Tpl2Command.StopTest:
                        // The check on Parent stops extra stop rows from moving the cursor above
                        // the root.
                        if (currentNode != null && currentNode.Parent != null)
                        {
                            currentNode = currentNode.Parent;
                        }
                        break;
                    default:
                        break;
                }                
            }            
        }

        /// <summary>
        /// Builds a child node for a replayed start row. The new node takes the saved `ChildIndex`
        /// Guid as its own index, so the rows saved under it (whose `NodeIndex` holds that Guid)
        /// appear when it is selected.
        /// </summary>
        private void CreateNewNode(int index, TPLDetails currData)
        {
            NodeDetails newNodeInfo = new NodeDetails(index, Utility.GetGuid(currData.childIndex), currData.message);            
            TreeNode newTreeNode = new TreeNode(currData.message);
            newTreeNode.Tag = newNodeInfo;
            newTreeNode.Name = currData.message;
            currentNode.Nodes.Add(newTreeNode);                        
            currentNode = newTreeNode;                    
        }
        
        /// <summary>
        /// Turns one saved record back into a table row; empty Guid text and zero ticks leave the
        /// matching columns DBNull.
        /// </summary>
        private void CreateNewRow(TPLDetails currData)
        {
            DataRow newRow = tpl2Table.NewRow();
            newRow[COL_TIME_STAMP] = currData.timeStamp;
            newRow[COL_TYPE] = currData.type;
            newRow[COL_MESSAGE] = currData.message;
            // Zero ticks mean "not stored"; a real zero-length duration is also restored as
            // DBNull.
            if (currData.durationTicks > 0)
                newRow[COL_DURATION] = new TimeSpan(currData.durationTicks);                        
            if (!String.IsNullOrEmpty(currData.nodeIndex))
                newRow[COL_NODE_INDEX] = Utility.GetGuid(currData.nodeIndex);            
            newRow[COL_COMMAND_NAME] = currData.commandName;
            if (currData.stopTimeTicks > 0)
                newRow[COL_STOP_TIME_STAMP] = new DateTime(currData.stopTimeTicks);            
            newRow[COL_CELL_STYLE_NAME] = currData.cellStyleName;
            if (!String.IsNullOrEmpty(currData.childIndex))
                newRow[COL_CHILD_INDEX] = Utility.GetGuid(currData.childIndex);            
            tpl2Table.Rows.Add(newRow);
        }
        #endregion
        
        #region "Static functions"
        /// <summary>
        /// Turns the XML reader's current node into start, stop or print messages for an exported
        /// TPL3 file; it returns null when the node yields nothing. The stack carries times between
        /// calls: a start element pushes its stop time (or "") and the matching end element pops
        /// it. EVENT pushes its time, and the text node that follows pops it.
        /// </summary>
        public static List<Tpl2Obj> ConstructTpl2Msg(string fileName, XmlTextReader textReader, Stack<string> systemTimeStack, ref string filterValue)
        {
            string localName = textReader.Name;
            // `XmlReader.Name` is empty for text nodes, so a fixed key is used to reach the text
            // case in the switch.
            if (textReader.NodeType == XmlNodeType.Text)
                localName = "TEXT_NODE";

            if (!String.IsNullOrEmpty(localName) || textReader.NodeType == XmlNodeType.Text)
            {
                Tpl2Info _tplInfo = new Tpl2Info();
                List<Tpl2Obj> ret = new List<Tpl2Obj>();
                string timeStamp = "";

                switch (localName)
                {
                    case TEST:
                        //StartTest               
                        if (textReader.NodeType == XmlNodeType.Element)
                        {
                            // Four attributes mean an export with timestamps: name, startTime,
                            // stopTime and duration. The stop time is kept on the stack for the
                            // closing tag.
                            if (textReader.AttributeCount == 4)
                            {
                                _tplInfo.TestName = textReader.GetAttribute(NAME);
                                _tplInfo.SystemTime = Utility.ConvertToDateTime(textReader.GetAttribute(START_TIME));
                                timeStamp = textReader.GetAttribute(STOP_TIME);
                                systemTimeStack.Push(timeStamp);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StartTest, _tplInfo));
                            }
                            else if (textReader.AttributeCount == 1)
                            {
                                // A name-only TEST comes from an export without timestamps. The
                                // local clock stands in for the start time, and "" is pushed as
                                // the stop time.
                                _tplInfo.TestName = textReader.GetAttribute(NAME);
                                _tplInfo.SystemTime = DateTime.Now;
                                timeStamp = "";
                                systemTimeStack.Push(timeStamp);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StartTest, _tplInfo));
                            }
                            else if (textReader.AttributeCount == 3)
                            {
                                // Three attributes are read as type, name and startTime into the
                                // context fields of the info, while the message is still
                                // StartTest.
                                _tplInfo.ContextType = textReader.GetAttribute(TYPE);
                                _tplInfo.ContextName = textReader.GetAttribute(NAME);
                                _tplInfo.SystemTime = Utility.ConvertToDateTime(textReader.GetAttribute(START_TIME));
                                timeStamp = "";
                                systemTimeStack.Push(timeStamp);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StartTest, _tplInfo));
                            }

                            //an empty element is its own StopTest
                            if (textReader.IsEmptyElement)
                            {
                                // A self-closing element has no EndElement node, so its stop
                                // message is produced here from the value just pushed.
                                _tplInfo = RetrieveStopTime(systemTimeStack);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StopTest, _tplInfo));
                            }
                            return ret;
                        }
                        //StopTest
                        else if (textReader.NodeType == XmlNodeType.EndElement)
                        {
                            // The end tag pops the stop time pushed by the matching start tag; an
                            // empty stack falls back to the local clock.
                            _tplInfo = RetrieveStopTime(systemTimeStack);
                            ret.Add(new Tpl2Obj(fileName, Tpl2Command.StopTest, _tplInfo));
                            return ret;
                        }                        
                        break;
                    case CONTEXT:
                        //StartContext               
                        if (textReader.NodeType == XmlNodeType.Element)
                        {
                            // Five attributes mean a context exported with timestamps: name, type,
                            // startTime, stopTime and duration.
                            if (textReader.AttributeCount == 5)
                            {
                                _tplInfo.ContextType = textReader.GetAttribute(TYPE);
                                _tplInfo.ContextName = textReader.GetAttribute(NAME);
                                _tplInfo.SystemTime = Utility.ConvertToDateTime(textReader.GetAttribute(START_TIME));
                                timeStamp = textReader.GetAttribute(STOP_TIME);
                                systemTimeStack.Push(timeStamp);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StartContext, _tplInfo));
                            }
                            else if (textReader.AttributeCount == 2)
                            {
                                // Two attributes (name and type) mean a context exported without
                                // timestamps.
                                _tplInfo.ContextType = textReader.GetAttribute(TYPE);
                                _tplInfo.ContextName = textReader.GetAttribute(NAME);
                                _tplInfo.SystemTime = DateTime.Now;
                                timeStamp = "";
                                systemTimeStack.Push(timeStamp);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StartContext, _tplInfo));
                            }
                            else if (textReader.AttributeCount == 3)
                            {
                                _tplInfo.ContextType = textReader.GetAttribute(TYPE);
                                _tplInfo.ContextName = textReader.GetAttribute(NAME);
                                _tplInfo.SystemTime = Utility.ConvertToDateTime(textReader.GetAttribute(START_TIME));
                                timeStamp = "";
                                systemTimeStack.Push(timeStamp);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StartContext, _tplInfo));
                            }

                            //an empty element is its own StopContext
                            if (textReader.IsEmptyElement)
                            {
                                _tplInfo = RetrieveStopTime(systemTimeStack);
                                ret.Add(new Tpl2Obj(fileName, Tpl2Command.StopContext, _tplInfo));
                            }
                            return ret;
                        }
                        //StopContext
                        else if (textReader.NodeType == XmlNodeType.EndElement)
                        {
                            _tplInfo = RetrieveStopTime(systemTimeStack);
                            ret.Add(new Tpl2Obj(fileName, Tpl2Command.StopContext, _tplInfo));
                            return ret;
                        }                        
                        break;
                    case EVENT:
                        //PrintMsg     
                        if (textReader.NodeType == XmlNodeType.Element)
                        {
                            // EVENT returns nothing itself. It stores the filter in the caller's
                            // `filterValue` and the time on the stack for the text node that
                            // follows.
                            if (textReader.AttributeCount == 2)
                            {
                                filterValue = textReader.GetAttribute(FILTER);
                                timeStamp = textReader.GetAttribute(TIME);
                                systemTimeStack.Push(timeStamp);
                            }
                            else if (textReader.AttributeCount == 1)
                            {
                                filterValue = textReader.GetAttribute(FILTER);
                                timeStamp = "";
                                systemTimeStack.Push(timeStamp);
                            }
                        }
                        // Falling out of the switch returns null, which also covers EVENT end tags
                        // and unrecognised elements.
                        break;
                    case "TEXT_NODE":
                        //puts the message to print 
                        if (!string.IsNullOrEmpty(textReader.Value))
                        {
                            // Any non-empty text node becomes a message using the last EVENT's
                            // filter and the time it pushed.
                            _tplInfo = RetrieveStopTime(systemTimeStack);
                            _tplInfo.Message = textReader.Value;
                            _tplInfo.FilterValue = filterValue;
                            ret.Add(new Tpl2Obj(fileName, Tpl2Command.PrintMessage, _tplInfo));
                            return ret;
                        }
                        break;                    
                    default:
                        break;
                }               
            }
            return null;
        }

        /// <summary>
        /// Pops the next stored time into a new `Tpl2Info`, or uses the local clock when the stack
        /// is empty. Every other field of the returned info is left at its default.
        /// </summary>
        private static Tpl2Info RetrieveStopTime(Stack<string> systemTimeStack)
        {
            Tpl2Info ret = new Tpl2Info();
            if (systemTimeStack.Count > 0)
            {
                string timeStamp = systemTimeStack.Pop();
                ret.SystemTime = Utility.ConvertToDateTime(timeStamp);
            }
            else
            {
                ret.SystemTime = DateTime.Now;
            }
            return ret;
        }

        //Generates a TPL file name.
        public static string UpdateFileName(string extension, string fileName)
        {
            // Swaps the extension of a given path. For example, `log.xml` with `.tpl3` gives
            // `log.tpl3`. An empty name, or one that `Path.ChangeExtension` rejects, gives
            // `c:\Temp\` followed by the extension.
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {                    
                    return Path.ChangeExtension(fileName, extension);                    
                }
                else
                {                    
                    return DEFAULT_SAVE_LOCATION + extension;
                }                
            }
            catch
            {                
                return DEFAULT_SAVE_LOCATION + extension;
            }
        }
        #endregion

        #region "MultipleTPL files Overflow"
        /// <summary>
        /// Returns true only when the table holds more rows than the limit; -1 means no limit. With
        /// a limit of 1000, 1000 rows gives false and 1001 gives true.
        /// </summary>
        public bool IsExceedMaxMsgs(int maxNoOfTPLMessages)
        {
            if (maxNoOfTPLMessages == -1)
                return false;
            if (tpl2Table.Rows.Count <= maxNoOfTPLMessages)
                return false;

            return true;
        }

        //Save the current data and clear the contents of the table
        public void RemoveOldMessages(string filePath, string fileName)
        {
            // Saves the current rows to a chunk file, records its path, and empties the table. A
            // table with one row or fewer is neither saved nor cleared.
            string saveFileName = Utility.GetFileFullPath(filePath, fileName);

            if (tpl2Table.Rows.Count > 1)
            {
                SaveToTPL2(saveFileName);                
                // The path is recorded after saving, so this chunk lists only earlier chunks as
                // its linked files.
                SavedTplFiles.Add(saveFileName);
                // `Clear` removes rows but keeps the schema. Tree nodes stay in place, so start
                // rows of still-open items are gone from the table.
                tpl2Table.Clear();                
                GC.Collect();
            }
        }

        //Combines the saved TPL files into a single file
        public void CombineTPLFiles(List<string> listOfFiles, string fileName)
        {
            // Merges the rows and filter objects of all listed chunk files, in list order, into
            // one file. With one file or none it writes nothing.
            if (listOfFiles.Count > 1)
            {
                List<TPLDetails> allTplDetails = new List<TPLDetails>();
                List<FilterObj> allFilterObj = new List<FilterObj>();

                foreach (string savedFile in listOfFiles)
                {
                    // Each chunk is read with `GetTPL2Data`; its rows and filters are appended
                    // without removing duplicates.
                    Tpl2SerializeData deserializedData = GetTPL2Data(savedFile);
                    allTplDetails.AddRange(deserializedData.Tpl2Data);
                    allFilterObj.AddRange(deserializedData.FilterList);
                    
                }

                if (allTplDetails.Count > 0)
                {
                    // Every StartTest row is re-parented to the first row's node index, so tests
                    // from all chunks load as children of one common node in `SetTpl2Data`.
                    string nodeIndex = allTplDetails[0].nodeIndex;                    
                    foreach (TPLDetails data in allTplDetails) {
                        if (data.commandName == "StartTest") {
                            data.nodeIndex = nodeIndex;
                        }
                    }               
                }
                // The combined file is written without linked file names, since its chunks are
                // already merged into it.
                Tpl2SerializeData thisSaveTpl = new Tpl2SerializeData(allTplDetails, allFilterObj);
                Utility.SerializeObject(thisSaveTpl, fileName);
            }
        }
        #endregion
    }
}
