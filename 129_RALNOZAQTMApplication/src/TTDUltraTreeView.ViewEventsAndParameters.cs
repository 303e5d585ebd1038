/*
 * Keeps the test tree view in step with the tests behind its nodes. It draws each node's attribute
 * icons from the `BaseTest` in its `Tag`. It reacts to parameter, loop and notes edits by setting
 * change flags and pushing parameter edits to other parameter plugins and into child nodes. It
 * turns batches of execution messages into icon, queue-state and breakpoint updates. It also loads
 * the dock layout. Nodes are found through the shared `TestNodesColl`, keyed by test index, and
 * edits are reported through `TreeChanged` and the `GlobalStatus.RegistrationStatus` flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using System.IO;

using RALNOZA.QTMInterface;
using RALNOZA.QTMAudit.UI;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMParam;
using RALNOZA.QTMScript;
using RALNOZA.QTMSecurity;
using RALNOZA.Ini;
using RALNOZA.Utils;

#region Infragistics using statements
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using System.Runtime.CompilerServices;
#endregion // Infragistics using statements

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {      
        #region ApplyLeftIcons

        /// <summary>
        /// Rebuilds the node's left icon strip from the `BaseTest` held in `Tag`, so `Tag` must be
        /// a `BaseTest` or the cast throws; nothing here catches it. The order of the `Add` calls
        /// below is the left-to-right order of the icons.
        /// </summary>
        public void ApplyLeftIcons(UltraTreeNode treeNode)
        {
            BaseTest bs = (BaseTest)treeNode.Tag;
            // Clearing first lets the method be called again after any property edit without
            // piling up repeated images; `ApplyLoggingProperties` and `ApplyFolderProperties` rely
            // on this after each change.
            treeNode.LeftImages.Clear();

            if (!String.IsNullOrEmpty(bs.Properties.Comment))
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[16]);
            }
            // Enable and Disable are separate values of one property, so at most one of the two
            // breakpoint images is added.
            if (bs.Properties.BreakPoint == BreakPointTypes.Enable)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[12]);
            }
            if (bs.Properties.BreakPoint == BreakPointTypes.Disable)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[13]);
            }
            // A logging icon appears only when the node's logging disagrees with the
            // `ShowDebugMessages` setting: logging off with debug messages on adds image 14,
            // logging on with them off adds image 15, and when both agree neither is added.
            if (!bs.Properties.LoggingEnabled && QTM.WConfig.ShowDebugMessages)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[14]); 
            }
            if (bs.Properties.LoggingEnabled && !QTM.WConfig.ShowDebugMessages)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[15]);
            }
            if (bs.Properties.ToolTest)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[0]);
            }
            // Setup and cleanup both use image 10, so a folder flagged as both shows that image
            // twice.
            if (bs is FolderTest)
            {
                FolderTest ft = (FolderTest)bs;
                if (ft.FolderProperties.IsSetupFolder)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[10]);
                }
                if (ft.FolderProperties.IsCleanupFolder)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[10]);
                }
            }
            // `None` adds nothing, `IgnoreSession` adds image 9, and every other stop-on-error
            // value shares image 1.
            if (bs.Properties.StopOnError != StopOnErrorTypes.None)
            {
                if (bs.Properties.StopOnError == StopOnErrorTypes.IgnoreSession)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[9]);
                }
                else
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[1]);
                }
            }
            if (bs.Properties.TreeMustRun)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[2]);
            }
            if (bs.Properties.FolderMustRun)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[4]);
            }
            // `BranchOnError` is trimmed before the test, so a value made only of spaces counts as
            // no branch target.
            if (bs.Properties.BranchOnError.Trim() != "")
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[3]);
            }
            // A pre-condition is shown only when it exists and reports itself valid.
            if (bs.Properties.PreCondition != null && bs.Properties.PreCondition.IsValid)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[7]);
            }
            // A post-condition is marked only when it exists, is enabled, and its action is not
            // `IgnoreSession`.
            if (bs.Properties.PostCondition != null && bs.Properties.PostCondition.Enabled && bs.Properties.PostCondition.Action != PostConditionActions.IgnoreSession)
            {
                if (bs.Properties.PostCondition.Action == PostConditionActions.IgnoreSession)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[9]);
                }
                else
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[8]);
                }
            }
            if (bs.Properties.BookKeeping)
            {
                treeNode.LeftImages.Add(imageListAttribute.Images[11]);
            }
            // For plain tests, having any `Scenarios` object is enough, and the image comes from
            // the Office 2003 small list rather than the attribute list. Folders are handled just
            // below, where the scenario condition must also exist and be valid.
            if (!(bs is FolderTest) && bs.Properties.Scenarios != null)
            {
                treeNode.LeftImages.Add(imageListOffice2003Small.Images[15]);
            }

            if ((bs is FolderTest))
            {
                FolderTest ft = (FolderTest)bs;
                if (ft.FolderProperties.Scenarios != null && ft.FolderProperties.Scenarios.Condition != null && ft.FolderProperties.Scenarios.Condition.IsValid)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[5]);
                }
            }


            // Root-only markers: a `NodeRID` other than -1 adds image 6. Abort-on-first-failure
            // takes precedence over pause, so the pause icon shows only when abort is off.
            if (bs is RootTest)
            {
                if (bs.Properties.NodeRID != -1)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[6]);
                }

                RootTest rt = bs as RootTest;
                if (rt.RootProperties.StopOnFirstTestFailure)
                {
                    treeNode.LeftImages.Add(imageListAttribute.Images[18]); //Abort sequence at first failure icon
                }
                else
                {
                    if (rt.RootProperties.PauseOnTestFailure)
                    {
                        treeNode.LeftImages.Add(imageListAttribute.Images[17]); //Pause sequence at first failure icon
                    }
                }
            }
        } // ApplyLeftIcons
        
        #endregion // ApplyLeftIcons
        #region ParameterChanged
        #region ttdParamView1_OnDataLoggingChanged

        /// <summary>
        /// Marks data collection as changed and raises the global parameter-attribute flag.
        /// `UpdateParameter` also calls this directly, with `this` as the sender, after a global
        /// logging include or exclude.
        /// </summary>
        private void ttdParamView1_OnDataLoggingChanged(object sender, System.Windows.Forms.CheckState newState)
        {
            treeChangedDataCollection = true;
            GlobalStatus.RegistrationStatus.ParameterAttributeChanged = true;
        } // ttdParamView1_OnDataLoggingChanged

        #endregion ttdParamView1_OnDataLoggingChanged

        #region ttdParamView1_OnRegistrationChanged
       
        /// <summary>
        /// A registration change raises the same two flags as a data-logging change.
        /// </summary>
        private void ttdParamView1_OnRegistrationChanged(object sender, string cause)
        {
            treeChangedDataCollection = true;
            GlobalStatus.RegistrationStatus.ParameterAttributeChanged = true;
        } // ttdParamView1_OnRegistrationChanged

        #endregion ttdParamView1_OnRegistrationChanged

        #region ttdLoopView_OnLoopSelectionChanged

        /// <summary>
        /// A loop selection change is recorded both globally and as a tree change.
        /// </summary>
        private void ttdLoopView1_OnLoopSelectionChanged(object sender, EventArgs e)
        {
            GlobalStatus.RegistrationStatus.LoopSelectionChanged = true;
            TreeChanged = true;
        } // ttdLoopView_OnLoopSelectionChanged

        #endregion ttdLoopView_OnLoopSelectionChanged

        #region ttdLoopView_ShowLoopSetupEvent

        /// <summary>
        /// The loop view's request to show loop setup is passed straight to `LoopSetup`.
        /// </summary>
        private void ttdLoopView1_ShowLoopSetupEvent(object sender, EventArgs e)
        {
            this.LoopSetup();
        } // ttdLoopView_ShowLoopSetupEvent
        #endregion ttdLoopView_ShowLoopSetupEvent

        /// <summary>
        /// Any edit to the notes counts as a tree change.
        /// </summary>
        private void ttdNotes_OnNotesChanged(string newNotes)
        {
            TreeChanged = true;
        }

        /// <summary>
        /// Works only on the first selected node, in two phases. First, other parameter plugin
        /// windows are told about the new value. Second, the change is pushed into child nodes or
        /// the whole tree, and the property view is refreshed. Any exception is written to the
        /// trace and not rethrown.
        /// </summary>
        public void ParameterChangedHandler(object sender, ParameterChangeEventArgs e)
        {
            TraceMessage.Write(this.ToString(), "ParameterChangedHandler", TraceMessageType.Trace);

            try
            {
                #region PPQT-19789 notify plugin windows when parameters of node change in ttd treecontrol
                // With several nodes selected, only the first is used.
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    UltraTreeNode node = ultraTreeTTDView.SelectedNodes[0];
                    BaseTest p = (BaseTest)node.Tag;

                    // A parameter that cannot be edited in the test plan marks the enclosing test
                    // case dirty, which also adds the asterisk to its label.
                    if (e.Parameter.IsEditableInTestPlan == false)
                    {
                        TrySetTestCaseDirty(p);
                    }

                    if (ParamPlugInsColl.Values.Count > 0)
                    {
                        List<ParamValue> paramValues = new List<ParamValue>();
                        ParamValue param;
                        // Plugins are notified only when the parameter's value can be resolved
                        // against this node's parameter list. The list carries just that one
                        // value.
                        if (e.Parameter.GetParamValue(p.Properties.Parameters, out param))
                        {
                            paramValues.Add(param);

                            // notify other param view plugin window prameter in current node is updated
                            foreach (ParamViewPlugIn pluginWindows in ParamPlugInsColl.Values)
                            {
                                // The window that raised the change is skipped, so it never
                                // receives its own edit back.
                                if (pluginWindows == sender)
                                {
                                    continue;
                                }

                                // Each plugin gets its own thread-pool work item. The plugin and
                                // value list travel in an object array, and the callback runs off
                                // the UI thread. All the work items share the same list instance.
                                object[] inputParams = new object[] { pluginWindows, paramValues };
                                ThreadPool.QueueUserWorkItem(new WaitCallback(SendParamUpdateToPlugins), inputParams);
                            }
                        }
                    }
                }
                #endregion PPQT-19789 notify plugin windows when parameters of node change in ttd treecontrol

                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    // Handle changing the sub-nodes.
                    BaseTest p = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;

                    // Children are updated only for a folder that has children, and only when the
                    // change is flagged to apply to all.
                    if ((p is FolderTest) && (ultraTreeTTDView.SelectedNodes[0].Nodes.Count > 0) && (e.UpdateChangesToAll))
                    {
                        foreach (UltraTreeNode childNode in ultraTreeTTDView.SelectedNodes[0].Nodes)
                        {
                            // The test reads the selected folder `p`, not the child. So when the
                            // selected folder is an active link, every child is passed over.
                            if (p.Properties.LinkNode && p.Properties.IsLinkActive == true)
                            {
                                // this is a linked folder... it will get to act in its own right when 
                                // folders global attributes are altered...
                                continue;
                            }

                            UpdateParameter(childNode, e);
                        }
                    }

                    // This parameter is a regular entry or a foldertest;
                    string state = e.State.ToString();

                    switch (state)
                    {
                        case "DontCare":
                            break;
                        case "IncludeGlobally":
                        case "ExcludeGlobally":
                            // Work through the rest of the tree...
                            foreach (UltraTreeNode childNode in TTDUltraRootNode.Nodes)
                            {
                                UpdateParameter(childNode, e);
                            }
                            break;
                        default:
                            break;
                    }

                    // Re-assigning the current node makes the property view show the test after
                    // the update.
                    propView.CurrentNode = p;

                    // `_paramIsEditable` holds the parameter's editability only for the length of
                    // the `TreeChanged` assignment, then goes back to false. Code reached through
                    // that assignment is the only code that can see a true value.
                    if (GlobalStatus.RegistrationStatus.ParameterAttributeChanged == true)
                    {
                        _paramIsEditable = e.Parameter.IsEditableInTestPlan;
                        TreeChanged = true;
                        _paramIsEditable = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "ParameterChangedHandler " + Ex.Message, TraceMessageType.Exception);
            }
        } // ParameterChangedHandler
            

        /// <summary>
        /// Does nothing for a test that has no enclosing test case. Otherwise it sets the dirty
        /// flag and then redraws the label, in that order, so the label picks up the flag.
        /// </summary>
        private void TrySetTestCaseDirty(BaseTest test)
        {
            TestCaseTest testCase = test.TestCase;
            if (testCase != null)
            {
                testCase.TestCaseProperties.Dirty = true;
                RefreshTestCaseNode(testCase);
            }
        }

        /// <summary>
        /// Refresh testcase matching testcase node
        /// </summary>
        /// <param name="testCase"></param>
        private void RefreshTestCaseNode(TestCaseTest testCase)
        {
            // The node is looked up by the test case's `Index`; when no node matches, the flag
            // stays set but no label changes.
            UltraTreeNode node = FindNodeByGUID(testCase.Index, null);
            if (node != null)
            {
                // A dirty test case named "Boot" is shown as "*Boot"; once the flag is cleared and
                // this runs again, it reads "Boot".
                node.Text = string.Format("{0}{1}", testCase.TestCaseProperties.Dirty ? "*" : "", testCase.TestCaseProperties.TestName);
            }
        }

        #region UpdateParameter method

        /// <summary>
        /// Recurses depth-first and changes only leaf nodes. A node with children returns after
        /// visiting them, so a folder's own parameter list is never touched here. Exceptions are
        /// caught per call, so a failure in one subtree does not stop its siblings.
        /// </summary>
        public void UpdateParameter(UltraTreeNode node, ParameterChangeEventArgs e)
        {
            TraceMessage.Write(this.ToString(), "UpdateParameter", TraceMessageType.Trace);

            try
            {
                BaseTest p;
                bool FoundParameter;

                if (node.Nodes.Count > 0)
                {
                    // Handle any sub-nodes
                    foreach (UltraTreeNode childNode in node.Nodes)
                    {
                        UpdateParameter(childNode, e);
                    }
                    return;
                }

                p = (BaseTest)node.Tag;
                FoundParameter = false;

                // Names are compared with `==`, which is exact and case-sensitive. The loop stops
                // at the first match, so with duplicate names only the first parameter is updated.
                foreach (ParameterCls parameter in p.Properties.Parameters)
                {
                    if (parameter.Name == e.Parameter.Name)
                    {
                        FoundParameter = true;
                        UpdateParamValue(parameter, e);
                        break;
                    }
                }
                // The enclosing test case is marked dirty whenever a leaf held the parameter.
                // Unlike `TrySetTestCaseDirty`, its node label is not redrawn here.
                if (FoundParameter) // PPQT-22776 if parameters is changed in TTD tree, update the test case dirty flag.
                {
                    if(p.TestCase != null)
                    {
                        p.TestCase.TestCaseProperties.Dirty = true;
                    }
                }

                if (FoundParameter)
                {
                    // For a global include or exclude, `TTInfo` records the parameter name first.
                    // Then, when the node's own `DataLogging` call returns true, the same flags as
                    // a data-logging checkbox change are raised.
                    switch (e.State)
                    {
                        case ParameterState.IncludeGlobally:
                            TTInfo.IncludeLoggingGlobally(e.Parameter.Name);

                            if (p.Properties.Parameters.DataLogging(e.Parameter.Name, true))
                            {
                                ttdParamView1_OnDataLoggingChanged(this, CheckState.Checked);
                            }
                            break;
                        case ParameterState.ExcludeGlobally:
                            TTInfo.ExcludeLoggingGlobally(e.Parameter.Name);
                            
                            if (p.Properties.Parameters.DataLogging(e.Parameter.Name, false))
                            {
                                ttdParamView1_OnDataLoggingChanged(this, CheckState.Unchecked);
                            }
                           
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "UpdateParameter " + Ex.Message, TraceMessageType.Exception);
            }
        } // UpdateParameter
        #endregion UpdateParameter method

        #region UpdateParamValue

        /// <summary>
        /// `e.Cause` names the single field to copy from the event's parameter. "All" copies the
        /// whole parameter, while the charting and data-logging causes set the flags directly
        /// instead of copying them. Causes are exact, case-sensitive strings; a null event, an
        /// empty cause or an unlisted cause changes nothing.
        /// </summary>
        private void UpdateParamValue(ParameterCls param, ParameterChangeEventArgs e)
        {
            if (e != null && !string.IsNullOrEmpty(e.Cause))
            {
                switch (e.Cause)
                {
                    case "All":
                        param.Copy(e.Parameter);
                        break;
                    case "Charting Enabled":
                        param.bEnableCharting = true;
                        break;
                    case "Charting Disabled":
                        param.bEnableCharting = false;
                        break;
                    case "Value":
                        param.Value = e.Parameter.Value;
                        break;
                    case "Data Logging Enabled":
                        param.bEnableDataLogging = true;
                        break;
                    case "Data Logging Disabled":
                        param.bEnableDataLogging = false;
                        break;
                    case "Description":
                        param.Description = e.Parameter.Description;
                        break;
                    case "Unit":
                        param.Unit = e.Parameter.Unit;
                        break;
                    case "GV Get":
                        param.GlobalVariableName = e.Parameter.GlobalVariableName;
                        break;
                    case "GV Set":
                        param.GlobalVariableNameOther = e.Parameter.GlobalVariableNameOther;
                        break;
                    case "LL":
                        param.LowerLimit = e.Parameter.LowerLimit;
                        break;
                    case "UL":
                        param.UpperLimit = e.Parameter.UpperLimit;
                        break;
                    case "GV LL Get":
                        param.GlobalVariableForLL = e.Parameter.GlobalVariableForLL;
                        break;
                    case "GV UL Get":
                        param.GlobalVariableForUL = e.Parameter.GlobalVariableForUL;
                        break;
                    case "Logging Condition":
                        param.DataLoggingCondition = e.Parameter.DataLoggingCondition.Clone();
                        break;
                }
            }
        } // UpdateParamValue

        #endregion UpdateParamValue
        #endregion ParameterChanged
        #region ApplyLoggingProperties

        /// <summary>
        /// Sets `LoggingEnabled` on every descendant of `treeNode`, but not on `treeNode` itself,
        /// and redraws each one's icons before descending into its children. Each recursive call
        /// has its own catch, so an error deep in one branch stops only that level's loop.
        /// </summary>
        public void ApplyLoggingProperties(UltraTreeNode treeNode, bool action)
        {
            TraceMessage.Write(this.ToString(), "ApplyLoggingProperties", TraceMessageType.Trace);

            try
            {
                foreach (UltraTreeNode node in treeNode.Nodes)
                {
                    BaseTest p = (BaseTest)node.Tag;
                    p.Properties.LoggingEnabled = action;
                    ApplyLeftIcons(node);

                    if (node.Nodes.Count > 0)
                    {
                        ApplyLoggingProperties(node, action);
                    }
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "ApplyLoggingProperties " + Ex.Message, TraceMessageType.Exception);
            }
        } // ApplyLoggingProperties

        #endregion ApplyLoggingProperties
        #region ApplyFolderProperties

        /// <summary>
        /// Every node in the collection gets the property change and fresh icons. Only the property
        /// labels listed below are carried down to deeper levels; any other change stays at this
        /// level. Errors inside a recursive call are caught there, so the outer loop carries on.
        /// </summary>
        public void ApplyFolderProperties(TreeNodesCollection tc, PropertyValueChangedEventArgs e)
        {
            TraceMessage.Write(this.ToString(), "ApplyFolderProperties", TraceMessageType.Trace);

            try
            {
                foreach (UltraTreeNode node in tc)
                {
                    BaseTest p = (BaseTest)node.Tag;

                    if (node.Nodes.Count > 0)
                    {
                        p.OnPropChanged(e);
                        ApplyLeftIcons(node);

                        // The changed item is matched by its property-grid label, so a renamed
                        // display label would stop a property from reaching descendants.
                        switch (e.ChangedItem.Label)
                        {
                            case "ToolTest":
                            case "TreeMustRun":
                            case "FolderMustRun":
                            case "TestResultBasedOnLimits":
                            case "DataLoggingOnlyOnFailure":
                            case "TestTimeOut":
                            case "IsSetupFolder":
                            case "LoggingEnabled":
                            case "SkipWhenLinked":
                                ApplyFolderProperties(node.Nodes, e);
                                break;
                        }
                    }
                    else
                    {
                        p.OnPropChanged(e);
                        ApplyLeftIcons(node);
                    }
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "ApplyFolderProperties " + Ex.Message, TraceMessageType.Exception);
            }
        } // ApplyFolderProperties

        #endregion ApplyFolderProperties
        #region UpdateParentCheckedState

        /// <summary>
        /// Derives a parent's check state from its direct children. One indeterminate child returns
        /// Indeterminate at once. Otherwise, 3 of 3 checked gives Checked, 0 of 3 gives Unchecked,
        /// and 1 of 3 gives Indeterminate. A node with no children has both counts at 0, so the
        /// first branch returns Checked.
        /// </summary>
        private CheckState UpdateParentCheckedState(UltraTreeNode node)
        {
            int CheckedCount = 0;
            int NodeCount;

            NodeCount = node.Nodes.Count;

            foreach (UltraTreeNode child in node.Nodes)
            {
                switch (child.CheckedState)
                {
                    case CheckState.Indeterminate:
                        return CheckState.Indeterminate;
                    case CheckState.Checked:
                        CheckedCount++;
                        break;
                }
            }

            if (NodeCount == CheckedCount)
            {
                return CheckState.Checked;
            }
            else if (CheckedCount == 0)
            {
                return CheckState.Unchecked;
            }
            else
            {
                return CheckState.Indeterminate;
            }
        } // UpdateParentCheckedState
        #endregion UpdateParentCheckedState

        #region GetIndexFromTestName

        /// <summary>
        /// Finds a test by name, starting from a given node, and returns its `Index`, or null when
        /// nothing matches, the name is null or an error occurs. It clears and moves the tree's
        /// selection as it goes. An empty name simply selects the first top-level node and returns
        /// that node's index.
        /// </summary>
        public string GetIndexFromTestName(string testName, string indexToStartFrom)
        {
            try
            {
                //This will update when last node is selected in the tree while searching for the test.
                //This if code..will come in play only when the last node is selected.
                if (testName == "")
                {
                    // It's an empty string;
                    ultraTreeTTDView.SelectedNodes.Clear();

                    ultraTreeTTDView.Nodes[0].Selected = true;

                    UltraTreeNode testNode = ultraTreeTTDView.SelectedNodes[0];

                    if (testNode != null)
                    {
                        return ((BaseTest)testNode.Tag).Index;
                    }
                }
                else if (testName != null)
                {
                    ultraTreeTTDView.SelectedNodes.Clear();

                    // With no start index the search begins at the first top-level node. Otherwise
                    // the start node is looked up in `TestNodesColl` by that index.
                    if (String.IsNullOrEmpty(indexToStartFrom))
                    {
                        // Not previous selected node... use the root node
                        ultraTreeTTDView.Nodes[0].Selected = true;
                    }
                    else
                    {
                        ((UltraTreeNode)TestNodesColl[indexToStartFrom])
                            .Selected = true;
                    }
                    // The name is converted by `GetRegexMatchString` before being handed to the
                    // search.
                    testName = GetRegexMatchString(testName);
                    UltraTreeNode startNode = ultraTreeTTDView.SelectedNodes[0];


                    // After `SearchNodes` returns true, the result is read back from the current
                    // selection. A non-null selection returns on the first pass.
                    while (SearchNodes(startNode, testName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        startNode = ultraTreeTTDView.SelectedNodes[0];
                        if (startNode!= null)
                        {
                            return ((BaseTest)startNode.Tag).Index;                          
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "GetIndexFromTestName failed, " + e.Message, TraceMessageType.Exception);
            }

            return null;
        }

        #endregion GetIndexFromTestName
        #region GetTestFromIndex

        /// <summary>
        /// A static lookup through the shared `TestNodesColl`. It returns null when the index has
        /// no node or the lookup throws; the failure is traced under a fixed class name because
        /// there is no instance.
        /// </summary>
        public static BaseTest GetTestFromIndex(string index)
        {
            try
            {
                UltraTreeNode node = (UltraTreeNode)TestNodesColl[index];

                if (node != null)
                {
                    return (BaseTest)node.Tag;
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDUltraTreeView", "GetTestFromIndex " + e.Message, TraceMessageType.Exception);
            }

            return null;
        }

        #endregion GetTestFromIndex

        #region OnMsg method.

        /// <summary>
        /// Each message in the batch goes to `ProcessMessage` in order. That method catches its own
        /// errors, so the catch here mainly covers an element that cannot be cast to `MsgData`,
        /// which ends the rest of the batch.
        /// </summary>
        public override void OnMsg(ArrayList message)
        {
            TraceMessage.Write(this.ToString(), "OnMsg", TraceMessageType.Trace);

            try
            {
                foreach (MsgData msgData in message)
                {
                    ProcessMessage(msgData.msgType, msgData.TestFullPath, msgData.TestIndex, msgData.Result, msgData.ParamResult);
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "OnMsg " + Ex.Message, TraceMessageType.Exception);
            }
        } // OnMsg

        #endregion OnMsg method.
        #region ProcessMessage

        /// <summary>
        /// Dispatches one execution message. Most cases look up the node in `TestNodesColl` by
        /// `testIndex` and return quietly when it is missing. All errors are traced rather than
        /// thrown.
        /// </summary>
        public void ProcessMessage(TestMsgType msgType, string strTestFullPath, string testIndex, TestResult Result, object msgDetails)
        {
            TraceMessage.Write(this.ToString(), "ProcessMessage " + msgType.ToString(), TraceMessageType.Trace);
            try
            {
                // The last breakpoint node's highlight is reset to white on every message, except
                // while the secondary queue is running.
                if (currBreakPointNode != null)
                {
                    if(!GlobalStatus.SecondaryQueueRunning)
                        currBreakPointNode.Override.NodeAppearance.BackColor = Color.White;
                }

                switch (msgType)
                {
                    case TestMsgType.OnTestResult:
                        UltraTreeNode     node = (UltraTreeNode)TestNodesColl[testIndex];

                        if (node == null)
                        {
                            return;
                        }

                        // A pass updates the node and its parents. A failure skips the parents
                        // while `TestMsgHold` is set. An exception result skips the node's own
                        // icon under the hold but still updates the parents.
                        if (Result == TestResult.Passed)
                        {
                            UpdateTestIcon(node, TTDUltraTreeView.NodeState.Passed);
                            UpdateParentIcons(node, TTDUltraTreeView.NodeState.Passed);
                        }
                        else if (Result == TestResult.Failed)
                        {
                            UpdateTestIcon(node, TTDUltraTreeView.NodeState.Failed);

                            if (!GlobalStatus.TestMsgHold)
                                UpdateParentIcons(node, TTDUltraTreeView.NodeState.Failed);   
                        }
                        else if (Result == TestResult.Exception)
                        {
                            if (!GlobalStatus.TestMsgHold)
                                UpdateTestIcon(node, TTDUltraTreeView.NodeState.Exception);
                            UpdateParentIcons(node, TTDUltraTreeView.NodeState.Exception);
                        }

                        // In debug mode, the tree selection follows the node that is currently
                        // executing.
                        if (testIndex == GlobalStatus.CurrentNodeIndex && GlobalStatus.IsDebugMode)
                        {
                            UpdateTestTreeSelections(node);
                        }

                        break;

                    case TestMsgType.OnTestStart:
                        node = (UltraTreeNode)TestNodesColl[testIndex];

                        if (node == null)
                        {
                            return;
                        }
                        UpdateTestIcon(node, TTDUltraTreeView.NodeState.Running);
                        UpdateParentIcons(node, NodeState.Running);
                        break;

                    case TestMsgType.OnDLLLoaded:
                        // The path is expected as "dll,procedure,rest". For example,
                        // "a.dll,Proc,Folder\T1" gives `dllName` "a.dll" and `procedurename`
                        // "Proc", and the two `Remove` calls leave "Folder\T1". With fewer than
                        // two commas, the index access throws and the outer catch ends the
                        // message.
                        String[] tempTestFullPath = strTestFullPath.Split(',');
                        String dllName = tempTestFullPath[0];
                        String procedurename = tempTestFullPath[1];

                        strTestFullPath = strTestFullPath.Remove(0, dllName.Length + 1);
                        strTestFullPath = strTestFullPath.Remove(0, procedurename.Length + 1);

                        // Registry nodes are keyed by DLL name, and the container nodes beneath
                        // them by the DLL name joined to the procedure path.
                        UltraTreeNode n1 = this.RegistryUltraRootNode.Nodes[dllName];
                        UltraTreeNode n2 = null;

                        // When the DLL path changed, the container is found under its old path. It
                        // is then relabelled, re-keyed as the parent text plus the new path, and
                        // its container marks the path as updated.
                        if (msgDetails != null && ((DllLoadedDetails)msgDetails).DllPathUpdated == true)
                        {
                            procedurename = ((DllLoadedDetails)msgDetails).oldPath;
                            n2 = n1.Nodes[dllName + procedurename];
                            n2.Text = ((DllLoadedDetails)msgDetails).newPath;
                            n2.Key = n2.Parent.Text + ((DllLoadedDetails)msgDetails).newPath;
                            QTMTestContainer qtmTestContainer = (QTMTestContainer)n2.Tag;
                            qtmTestContainer.IsDllPathUpdated = true;
                            qtmTestContainer.UpdatedDllPathName = ((DllLoadedDetails)msgDetails).newPath;
                        }
                        else
                            n2 = n1.Nodes[dllName + procedurename];

                        // For this message, `testIndex` carries the text "true" to hide tests. A
                        // failure here is ignored, so `UpdateLoadedDLL` still runs.
                        try
                        {
                            ((QTMTestContainer)n2.Tag).HideTests = (testIndex == "true" ? true : false);
                        }
                        catch
                        {
                        }

                        UpdateLoadedDLL(n2, strTestFullPath);
                        break;

                    case TestMsgType.MSG_CreateSubscript:
                        node = (UltraTreeNode)TestNodesColl[testIndex];

                        if (node == null)
                        {
                            return;
                        }

                        // The node's `Tag` must be a `FolderTest`, or the cast fails and the outer
                        // catch ends the message. The folder is placed in a new `FolderTest` whose
                        // `QueueTestCount` is called with 0 and an empty list.
                        FolderTest ft = (FolderTest)node.Tag;
                        FolderTest bc = new FolderTest(); // Yes I know it is a strange name, but it breaks the X-Refance
                        
                        bc.TestList.Add(ft);
                        bc.QueueTestCount(0, new ArrayList());
                        break;

                    case TestMsgType.OnEnqueueTest:
                        node = (UltraTreeNode)TestNodesColl[testIndex];
                        if (node == null)
                        {
                            return;
                        }
                        // Queuing marks both the test and its ancestors as added.
                        SetQueuedState(node, (int)TestQueueState.Added);
                        SetQueuedParentState(node, (int)TestQueueState.Added);
                        break;

                    // Unselecting a loop marks the node and its ancestors as removed and resets
                    // its children's queue state, then repaints.
                    case TestMsgType.MSG_TestLoop_Unselected:
                        node = (UltraTreeNode)TestNodesColl[testIndex];
                        if (node == null)
                        {
                            return;
                        }
                        SetQueuedState(node, (int)TestQueueState.Removed);
                        SetQueuedParentState(node, (int)TestQueueState.Removed);
                        ResetQueueStateChild(node);
                        this.RefreshTree(ultraTreeTTDView);
                        break;

                    // Does the same reset as unselecting, then sets the skip image by test kind:
                    // test cases use one image for both normal and expanded states, folders get a
                    // separate expanded image, and plain tests set only the normal image.
                    case TestMsgType.MSG_TestLoop_Selected:

                        node = (UltraTreeNode)TestNodesColl[testIndex];
                        if (node == null)
                        {
                            return;
                        }
                        SetQueuedState(node, (int)TestQueueState.Removed);
                        SetQueuedParentState(node, (int)TestQueueState.Removed);
                        ResetQueueStateChild(node);
                        if (node.Tag is TestCaseTest)
                        {
                            node.Override.NodeAppearance.Image = TESTCASE_SKIPPED;
                            node.Override.ExpandedNodeAppearance.Image = TESTCASE_SKIPPED;
                        }
                        else
                        {
                            if (node.Tag is FolderTest)
                            {
                                node.Override.NodeAppearance.Image = FOLDER_SKIP_IMAGE;
                                node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_SKIP_IMAGE;
                            }
                            else
                            {
                                node.Override.NodeAppearance.Image = TEST_SKIP_IMAGE;
                            }
                        }
                        this.RefreshTree(ultraTreeTTDView);
                        break;

                    case TestMsgType.OnAbort:
                        node = (UltraTreeNode)TestNodesColl[testIndex];
                        if (node == null)
                        {
                            return;
                        }
                        this.SetAbortState(node);
                        break;

                    case TestMsgType.MSG_TestIsQueued:
                        node = (UltraTreeNode)TestNodesColl[testIndex];
                        if (node == null)
                        {
                            return;
                        }
                        // A queued-test message sets the break state on the node, then repaints so
                        // it shows at once.
                        SetBreakState(node);
                        this.RefreshTree(ultraTreeTTDView);
                        break;

                    // Target connect and disconnect messages pass `strTestFullPath` to their
                    // handlers instead of looking up a node.
                    case TestMsgType.MSG_TargetConnectFailed:
                        this.SetTargetConnectState(strTestFullPath);
                        break;

                    case TestMsgType.OnTargetDisConnected:
                        this.SetTargetDisConnectState(strTestFullPath);
                        break;

                    case TestMsgType.MSG_TestQueueEnded:
                    case TestMsgType.MSG_RefreshTTD:
                        this.RefreshTree(ultraTreeTTDView);
                        break;

                    // The message is rebuilt as a one-item batch and handed to every parameter
                    // plugin on this thread. A plugin error is traced and stops delivery to the
                    // rest, but the repaint below still runs.
                    case TestMsgType.MSG_TestQueueEndedWithDebuggingSelected:
                        try
                        {
                            MsgData data = new MsgData();
                            data.msgType = msgType;
                            data.TestFullPath = strTestFullPath;
                            data.TestIndex = testIndex;
                            data.Result = Result;
                            data.ParamResult = msgDetails;

                            ArrayList msgDataList = new ArrayList();
                            msgDataList.Add(data);
                            foreach (ParamViewPlugIn ptii in ParamPlugInsColl.Values)
                            {
                                ptii.OnMsg(msgDataList);
                            }
                        }
                        catch (Exception Ex)
                        {
                            TraceMessage.Write(this.ToString(), "ProcessMessage " + Ex.Message, TraceMessageType.Exception);
                        }
                        this.RefreshTree(ultraTreeTTDView);
                        break;


                    // These message types, like any unlisted type, are received but not acted on
                    // in this view.
                    case TestMsgType.MSG_ResetAllResults:
                    case TestMsgType.MSG_TestCheckedStateChanged:
                    case TestMsgType.MSG_TestPasted:
                    case TestMsgType.MSG_NoParamView:
                    case TestMsgType.MSG_ExpandTreeNodes:
                    case TestMsgType.MSG_UpDateNodeTag:
                    case TestMsgType.MSG_UpDateLeftIcons:
                    case TestMsgType.MSG_TestLimits:
                    case TestMsgType.MSG_TestMeasurement:
                    case TestMsgType.MSG_FolderTestComplete:
                    case TestMsgType.MSG_OpenFolders:
                    default:
                        break;
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "ProcessMessage " + Ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Messages can arrive off the UI thread, so this re-invokes itself on the control's thread
        /// when needed. `Invoke` waits until the repaint has finished.
        /// </summary>
        private void RefreshTree(UltraTree tree)
        {

            if (this.InvokeRequired)
            {
                RefreshTreeDelegate myDelegate = new RefreshTreeDelegate(RefreshTree);
                Invoke(myDelegate, new object[] { tree });
            }
            else
            {
                tree.Refresh();
            }
        }
        #endregion ProcessMessage



        #region ConfigureTree
        /// <summary>
        /// The layout file is resolved as the executable's folder plus the configured config
        /// directory plus the file name. An existing file is loaded and sliding windows are then
        /// disabled. A missing file falls back to the default layout only when `loadDefault` is
        /// set, but any load error always falls back to the default.
        /// </summary>
        private void LoadTreeDockConfiguration(String configFileName, bool loadDefault)
        {
            try
            {
                String ttdUltraTreeViewDockConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, configFileName));

                if (File.Exists(ttdUltraTreeViewDockConfigFile))
                {
                   
                    this.ultraDockManager1.LoadFromBinary(ttdUltraTreeViewDockConfigFile);
                    DisableSlidingWindows();
                }
                else if(loadDefault)    //load default layout only on normal start up and not from context menu (load dock layout)
                {
                    this.LoadDefaultDockingConfiguration();
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "LoadTreeDockConfiguration " + e.Message, TraceMessageType.Exception);
                this.LoadDefaultDockingConfiguration();
            }
        } // LoadTreeDockConfiguration
        #endregion ConfigureTree
    }
}
