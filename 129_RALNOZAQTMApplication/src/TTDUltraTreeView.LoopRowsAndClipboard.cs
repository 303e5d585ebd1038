//This is the  plug-in module that implementes Treeview functionality of QTM for probe test

using System;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.QTMTargetHelper;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using System.Drawing;
using Infragistics.Shared;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A custom control to display the QTM TTD View in QTM UX Direct.
    /// Provides additional functionalities than the default TTD View.
    /// </summary>
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        /// <summary>
        /// Static state is shared by every instance of this view.
        /// </summary>
        private static string XMLTreeFileName = "";
        //Contains Testname, Test all associated with that testname...can be used for quick
        //reference & updation.
        private static Hashtable TestNodesColl = new Hashtable();

        #region TreeView plug-in interface functionalities
        ///<summary>
        /// Get Test status whether its checked or unchecked.
        /// </summary>
        ///<param name="testIndex">Is a identifier(unique) for tests.</param>
        internal Int32 GetTestChecked(string testIndex)
        {
            // A result of 0 also covers an empty tree and a null or empty testIndex, so 0 means
            // "not checked or not found".
            Int32 nResult = 0;
            try
            {
                if (ultraTreeTTDView.Nodes.Count > 0)
                {
                    if ((!String.IsNullOrEmpty(testIndex)))
                    {
                        // The Hashtable indexer returns null for an unknown key, so an unknown
                        // testIndex falls through with a result of 0. That is the same answer as
                        // an unchecked test.
                        UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[testIndex];
                        if (currentNode != null)
                        {
                            CheckState ch = ((BaseTest)(currentNode.Tag)).Properties.CheckStateTest;
                            // An Indeterminate state, as a folder with only some children checked
                            // would have, counts as checked here. That makes the result 1.
                            if (ch == CheckState.Checked || ch == CheckState.Indeterminate)
                                nResult = 1;
                            else
                                nResult = 0;
                        }
                    } 
                }
            }  
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "GetTestChecked failed, " + Ex.Message, TraceMessageType.Exception);
                // Rethrowing with "throw Ex" replaces the stack trace with this frame. The trace
                // message above is the only record of the original location.
                throw Ex;
            }
            return nResult;
        }

        /// <summary>
        /// Set Test status whether to check or uncheck the node
        /// </summary>
        /// <param name="testIndex">Is a identifier(unique) for tests.</param>
        /// <param name="checkedState">1 for checked state and 0 for unchecked state</param>
        internal bool SetTestChecked(string testIndex, Int32 checkedState)
        {
            bool retVal = false;
            try
            {
                if (ultraTreeTTDView.Nodes.Count > 0)
                {
                    if ((!String.IsNullOrEmpty(testIndex)))
                    {
                        UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[testIndex];
                        if (currentNode != null)
                        {
                            // Any value other than 1 unchecks the node, not just 0.
                            if (checkedState == 1)
                                currentNode.CheckedState = CheckState.Checked;
                            else
                                currentNode.CheckedState = CheckState.Unchecked;
                            // UpdateCheckState is called after CheckedState is set, so it sees the
                            // new state of the node.
                            UpdateCheckState(currentNode);
                            // Both flags are raised so the rest of the application knows the
                            // selection changed and can save or refresh.
                            TreeChanged = true;
                            GlobalStatus.RegistrationStatus.TreeSelectionChanged = true;
                            retVal = true;
                        }
                    } 
                }
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "SetTestChecked failed, " + Ex.Message, TraceMessageType.Exception);
                throw Ex;
            }
            return retVal;
        }

        /// <summary>
        /// Get Parentnode of the corresponding test name.
        /// </summary>
        /// <param name="testIndex">Is a identifier(unique) for tests.</param>
        internal string GetParentNode(string testIndex)
        {
            try
            {
                UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[testIndex];
                // The root has no parent folder, so it returns null, just as an unknown index
                // does. Any exception, such as a parent Tag that is not a FolderTest, is swallowed
                // and also gives null.
                if (currentNode != null && !(((currentNode.Tag as BaseTest) is RootTest)))
                    return ((FolderTest)(currentNode.Parent.Tag as BaseTest)).Index;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Methods to enable or disable loop row.
        /// If TestName parameter is a test name, then set the looprow to enable/disable row of that test.
        /// If TestName parameter is a folder name, or root name, then set the looprow to enable/disable row of all tests under that folder.
        /// </summary>
        /// <param name="loopRowInfo">LoopRowInfo object.</param>
        /// <returns>true on success</returns>
        internal bool EnableLoopRow(LoopRowInfo loopRowInfo)
        {
            try 
            {
                if ((ultraTreeTTDView.Nodes.Count > 0) &&
                    (loopRowInfo != null) && 
                    !String.IsNullOrEmpty(loopRowInfo.TestName))
                {
                    // When IsTestIndex is set, TestName is a key into TestNodesColl. Otherwise it
                    // is matched by name search from the root, which may hit several tests or
                    // folders.
                    if (loopRowInfo.IsTestIndex)
                    {
                        UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[loopRowInfo.TestName];
                        if (currentNode != null)
                        {
                            // The node is selected here even though only ConditionCheck is changed
                            // below, so the visible selection moves to this test as a side effect.
                            ultraTreeTTDView.SelectedNodes.Clear();
                            currentNode.Selected = true;
                            // RowID is 1-based: RowID 3 writes ConditionCheck[2], and it needs
                            // Count >= 3. A RowID of 0 or less passes this check when Count is
                            // zero or more, and then indexes out of range.
                            if (((BaseTest)(currentNode.Tag)).Properties.Scenarios.ConditionCheck.Count >= loopRowInfo.RowID)
                            {
                                ((BaseTest)(currentNode.Tag)).Properties.Scenarios.ConditionCheck[loopRowInfo.RowID - 1] = loopRowInfo.EnableRow;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        ultraTreeTTDView.SelectedNodes.Clear();
                        // SearchNodes works from the selected node, so the root is selected first
                        // to search the whole tree.
                        ultraTreeTTDView.Nodes[0].Selected = true; //Start from root.
                        
                        //An regex expression to replace any . (dots) with \. for search string.
                        loopRowInfo.TestName = GetRegexMatchString(loopRowInfo.TestName);

                        bool retVal = false;
                        UltraTreeNode currentNode = ultraTreeTTDView.SelectedNodes[0];
                        // Each successful SearchNodes call leaves the match selected. The next
                        // call then continues from there, so the loop visits every match in turn.
                        // It returns true only if at least one match had enough rows.
                        while (SearchNodes(currentNode, loopRowInfo.TestName, WorkspaceConfig.SearchOptions.TestName, false))
                        {
                            currentNode = ultraTreeTTDView.SelectedNodes[0];
                            if (currentNode != null)
                            {
                                //Set the RowIDth checkbox in Scenarios.ConditionCheck ArrayList to flag.
                                if (((BaseTest)(currentNode.Tag)).Properties.Scenarios.ConditionCheck.Count >= loopRowInfo.RowID)
                                {
                                    ((BaseTest)(currentNode.Tag)).Properties.Scenarios.ConditionCheck[loopRowInfo.RowID - 1] = loopRowInfo.EnableRow;
                                    retVal = true;
                                }
                            }
                        }

                        return retVal;
                    }
                    // Reached only on the test-index path after the row was written.
                    return true;
                }
                else
                    throw new Exception("TestName or LoopRowInfo object is not valid.");
            }
            catch (Exception Ex)
            {
                TraceMessage.Write(this.ToString(), "EnableLoopRow failed, " + Ex.Message, TraceMessageType.Exception);
                throw Ex;
            }
        }

        /// <summary>
        /// Method to get loop names of the latest loop conditions selected in the selected/ checked tests.
        /// </summary>
        /// <param name="testIndex">Is a identifier(unique) for tests.</param>
        /// <returns>Comma separated list of loop names.</returns>
        internal string GetLoopNames(string testIndex)
        {
            try
            {
                UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[testIndex];
                if (currentNode != null && (currentNode.Tag as BaseTest) != null)
                {
                    BaseTest currentTest = currentNode.Tag as BaseTest;
                    // An empty string means the test has no loop conditions. Null means the test
                    // was not found or reading failed.
                    string retVal = "";
                    foreach (object loopCond in currentTest.Properties.Scenarios.LoopConditions)
                    {
                        // The list is joined with commas and no spaces, in LoopConditions order.
                        // For example, loops "Vdd" and "Temp" give "Vdd,Temp".
                        if (retVal == "")
                            retVal = ((LoopCondition)loopCond).LoopName;
                        else
                            retVal = retVal + "," + ((LoopCondition)loopCond).LoopName;
                    }
                    return retVal;
                }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Method to get rows enabled of the loop condition of a test.
        /// </summary>
        /// <param name="testIndex">Is a identifier(unique) for tests.</param>
        /// <returns>Comma separated list of loop rows.</returns>
        internal string GetLoopRowsEnabled(string testIndex)
        {
            try
            {
                UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[testIndex];
                if (currentNode != null && (currentNode.Tag as BaseTest) != null)
                {
                    BaseTest currentTest = currentNode.Tag as BaseTest;
                    string retVal = "";
                    for(int rows = 0; rows < currentTest.Properties.Scenarios.ConditionCheck.Count;rows++)
                    {
                        if ((bool)(currentTest.Properties.Scenarios.ConditionCheck[rows]) == true)
                        {
                            if (retVal == "")
                                retVal = (rows + 1).ToString();
                            else
                                retVal = retVal + "," + (rows + 1).ToString();
                        }
                    }
                    return retVal;
                }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Method to get the param name or value that is having a loopcondition in the specified test
        /// </summary>
        /// <param name="testIndex">Is a identifier(unique) for tests.</param>
        /// <param name="loopName">Name of the loop condition.</param>
        /// <param name="isParamName">if isParamName = true, returns parameters name else returns parameter value</param>
        /// <returns>returns param name or value as decided</returns>
        internal string GetParamLoopedName(string testIndex, string loopName, bool isParamName)
        {
            try
            {
                UltraTreeNode currentNode = (UltraTreeNode)TestNodesColl[testIndex];
                if (currentNode != null && (currentNode.Tag as BaseTest) != null)
                {
                    BaseTest currentTest = currentNode.Tag as BaseTest;
                    foreach (object loopCond in currentTest.Properties.Scenarios.LoopConditions)
                    {
                        if (((LoopCondition)loopCond).LoopName == loopName)
                            return ((isParamName) ? ((LoopCondition)loopCond).ParamName : ((((LoopCondition)loopCond).TestName == "ALLTests") ? "" : ((LoopCondition)loopCond).TestName));
                    }
                }
            }
            catch
            {

            }
            return null;
        }
    

        /// <summary>
        /// Method to allow script execution.
        /// </summary>
        /// <param name="TestName">Name of the test to run.
        /// If empty, run root test</param>
        /// <returns></returns>
        internal CallbackResultInfo RunTest(string TestName)
        {
            CallbackResultInfo callBackResult = new CallbackResultInfo();
            callBackResult.Result = false;
            try
            {
                // An empty name runs the root test. This branch indexes Nodes[0] without the Count
                // check below, so an empty tree throws, and the catch turns that into a failed
                // result.
                if (String.IsNullOrEmpty(TestName))
                {
                    //Start from root.
                    ultraTreeTTDView.SelectedNodes.Clear();
                    ultraTreeTTDView.Nodes[0].Selected = true; //Start from root.
                    // RunDebugTests runs what is selected, so the selection has to be set first.
                    callBackResult.Result = RunDebugTests();
                    callBackResult.Message = "Root test ran.";
                    return callBackResult;
                }

                if (ultraTreeTTDView.Nodes.Count > 0)
                {

                    ultraTreeTTDView.SelectedNodes.Clear();
                    ultraTreeTTDView.Nodes[0].Selected = true; //Start from root.

                    //An regex expression to replace any . (dots) with \. for search string.
                    string searchStr = GetRegexMatchString(TestName);

                    UltraTreeNode currentNode = ultraTreeTTDView.SelectedNodes[0];
                    if (SearchNodes(currentNode,
                                    searchStr,
                                    WorkspaceConfig.SearchOptions.TestName,
                                    false))
                    {
                        currentNode = ultraTreeTTDView.SelectedNodes[0];
                        if (currentNode != null)
                        {
                            callBackResult.Result = RunDebugTests();
                            callBackResult.Message = TestName + " ran.";
                            return callBackResult;
                        }
                    }
                    // This failure message is also set when SearchNodes matches but the selected
                    // node is null. If the tree is empty, Message is left unset and Result stays
                    // false.
                    callBackResult.Result = false;
                    callBackResult.Message = "RunTest failed: testName was not found in the tree.";
                }
            }
            catch (Exception Ex)
            {
                callBackResult.Result = false;
                callBackResult.Message = Ex.Message;
                TraceMessage.Write(this.ToString(), "RunTest failed, " + Ex.Message, TraceMessageType.Exception);
            }
            return callBackResult;
        }

        /// <summary>
        /// Method to copy an existing test to another folder.
        /// </summary>
        /// <param name="destinationFolder">Destination folder name.</param>
        /// <param name="newName">New name</param>
        /// <param name="testIndex">Test uid</param>
        /// <param name="position">"1" to paste after, "2" to paste before</param>
        /// <returns></returns>
        internal string CopyTest(string destinationFolder, string newName, string testIndex, string position)
        {
            // An empty destinationFolder is allowed, meaning the root. Null is rejected. newName
            // may be empty to keep the copied name.
            if ((destinationFolder != null) && (newName != null) && (!String.IsNullOrEmpty(testIndex)) && (!String.IsNullOrEmpty(position)))
            {
                Position pos = Position.NextSibling;

                if (position == "1")
                    pos = Position.NextSibling;
                else if (position == "2")
                    pos = Position.PreviousSibling;
                else
                    throw new Exception("Invalid position specified");

                UltraTreeNode selectedNode = (UltraTreeNode)TestNodesColl[testIndex];
                if ((selectedNode != null) && !((selectedNode.Tag as BaseTest) is RootTest))
                {
                    ultraTreeTTDView.SelectedNodes.Clear();
                    selectedNode.Selected = true;
                    // Copy() acts on the current selection, so the source node has to be the only
                    // selected node before this call. Pasting later relies on what Copy stored.
                    Copy();


                    UltraTreeNode currentNode = null;

                    if (ultraTreeTTDView.Nodes.Count > 0)
                    {

                        ultraTreeTTDView.SelectedNodes.Clear();
                        ultraTreeTTDView.Nodes[0].Selected = true;
                        
                            //Start from root.
                        if (destinationFolder == "")
                        {
                            // Only folders may be placed directly under the root. Plain tests are
                            // rejected.
                            if ((selectedNode.Tag as BaseTest) is FolderTest)
                            {
                                currentNode = ultraTreeTTDView.SelectedNodes[0];
                                return PasteTest(currentNode, newName, pos);
                            }
                            else
                                throw new Exception("Tests cannot be copied under the Root folder.");
                        }

                        //An regex expression to replace any . (dots) with \. for search string.
                        string searchStr = GetRegexMatchString(destinationFolder);
                        currentNode = ultraTreeTTDView.SelectedNodes[0];

                        // The destination is the first node whose name matches, searched from the
                        // root. If nothing matches, or the tree is empty, the method returns null.
                        if (SearchNodes(currentNode,
                            searchStr,
                            WorkspaceConfig.SearchOptions.TestName,
                            false))
                        {
                            currentNode = ultraTreeTTDView.SelectedNodes[0];
                            if (currentNode != null)
                            {
                                return PasteTest(currentNode, newName, pos);

                            }
                        }
                    }
                }
                else
                    throw new Exception("A valid test node was not selected. Valid nodes are tests or folders, excluding the root node.");
            }
            else
                throw new Exception("DestinationFolder, NewName, TestIndex, and/or position object(s) are not valid.");

            return null;
        }

        private string PasteTest(UltraTreeNode destinationNode, string newName, Position pos)
        {
            // A locked group blocks pasting and returns an empty string rather than null.
            if (QSecurity.LockedQGroup) return string.Empty;

            //Expand and collapse as done in copy paste menu item.
            if (destinationNode.Tag is RootTest)
            {
                // Pasting onto the root always goes inside it as the first child, whatever
                // position was asked for.
                pos = Position.PreviousSibling;
                destinationNode.Expanded = true;
            }
            else if (destinationNode.Tag is FolderTest)
            {
                // A collapsed folder takes the paste as a sibling after it. An expanded one takes
                // it as its first child. The expansion here follows what the copy/paste menu item
                // does.
                if (pos == Position.NextSibling || pos == Position.Above)
                    destinationNode.Expanded = false;
                else
                    destinationNode.Expanded = true;
            }
            else
            {
                // A plain test cannot hold children, so any position other than Above becomes
                // After.
                if (pos != Position.Above)
                    pos = Position.NextSibling;
            }

            if (PasteNodes())
            {
                UltraTreeNode pastedTestNode = null;
                // The pasted node is found by where it should now sit: the next sibling for After,
                // or the first child of a folder for Before. For Above, no node is located and the
                // method returns null even when the paste succeeded.
                if (pos == Position.NextSibling)
                    pastedTestNode = destinationNode.Parent.Nodes[destinationNode.Index + 1];
                else if (destinationNode.Tag is FolderTest && pos == Position.PreviousSibling)
                    pastedTestNode = destinationNode.Nodes[0];

                if (pastedTestNode != null)
                {
                    if (newName != "")
                    {
                        pastedTestNode.Text = newName;
                        // Calling the label-edit handler by hand runs the same renaming logic as a
                        // user edit of the label.
                        ultraTreeTTDView_AfterLabelEdit(this.ultraTreeTTDView, new NodeEventArgs(pastedTestNode));
                    }
                    // Returns the index of the new test so the caller can refer to the copy later.
                    return ((BaseTest)(pastedTestNode.Tag)).Index;
                }
            }
            return null;
        }

        /// <summary>
        /// Method to set the test parameters values with Universal or individual related to a test
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="paramInfo">Parameter information object paramInfo</param>
        /// <returns>result and message</returns>
        internal CallbackResultInfo SetTestParamGV(string commandName, ParamInfo paramInfo)
        {
            CallbackResultInfo callBackResult = new CallbackResultInfo();
            callBackResult.Result = false;
            try
            {
                string testName = paramInfo.TestName;
                string parameterName = paramInfo.ParameterName;
                string parameterValue = paramInfo.ParameterValue;

                // GetTestFromIndex treats the test name as an index. A null result makes the next
                // line throw, and the catch turns that into a false result.
                BaseTest baseTest = GetTestFromIndex(testName);

                string actualName;
                // If the parameter is not found, the switch is skipped and the result is false
                // with no message.
                if (baseTest.Properties.Parameters.HasParameter(parameterName,
                                                                    true,
                                                                    out actualName))
                {
                    switch (commandName)
                    {
                        case "Set Test Param GV Get":
                            if (!baseTest.Properties.Parameters.SetParamGlobalVariable(parameterName,
                                                                                    parameterValue))
                                callBackResult.Message = "Set GV Get failed";
                            break;
                        case "Set Test Param GV Set":
                            if (!baseTest.Properties.Parameters.SetParamGlobalVariableOther(parameterName,
                                                                                    parameterValue))
                                callBackResult.Message = "Set GV Set failed";
                            break;
                        case "Set Test Param GV Get LL":
                            if (!baseTest.Properties.Parameters.SetParamLLGlobalVariable(parameterName,
                                                                                        parameterValue))
                                callBackResult.Message = "Set GV Get LL failed";
                            break;
                        case "Set Test Param GV Get UL":
                            if (!baseTest.Properties.Parameters.SetParamULGlobalVariable(parameterName,
                                                                                    parameterValue))
                                callBackResult.Message = "Set GV Get UL failed";
                            break;
                    }
                    // Message is read through ToString, so an unset null Message throws. The catch
                    // then reports a false result. An unknown commandName leaves Message unset and
                    // so also ends false.
                    if (string.IsNullOrEmpty(callBackResult.Message.ToString()))
                        callBackResult.Result = true;
                    else
                        callBackResult.Result = false;

                    return callBackResult;
                }
            }
            catch (Exception e)
            {
                // The logged name does not match this method, so search the trace for
                // "SetTestParamLimits".
                TraceMessage.Write(this.ToString(), "SetTestParamLimits failed, " + e.Message, TraceMessageType.Exception);
            }
            callBackResult.Result = false;
            return callBackResult;
        }

        #endregion

        #region Called By TTDUltraTreeViewCntl

        /// <summary>Get the Registry Node.</summary>
        public UltraTreeNode RegistryRootNode
        {
            get
            {
                // Throws when the registry tree has no nodes.
                return ultraTreeRegistry.Nodes[0];
            }
        }

        /// <summary>
        /// Sets the type of tree viewer to load.
        /// </summary>
        /// <param name="treeTypes">TreeTypes: TestPlan or ActualRun</param>
        internal void SetTreeType(TreeTypes treeTypes)
        {
            bLoadingTree = true;
            // The tree type is always set to TestPlan, whatever treeTypes is passed in.
            // bLoadingTree is raised around the assignment to flag that the change comes from
            // loading and not from the user.
            RootNode.RootProperties.TreeType = TreeTypes.TestPlan;
            bLoadingTree = false;
        }


        #endregion

        #region Creating UIElement filter for Resize tab rect when panel docked on right side

        /// <summary>
        /// Creation filter that adds a drop down button to the tab header area.
        /// </summary>
        public class CreateParamDropDownUIElement : IUIElementCreationFilter
        {
            private int width;
            private bool tabSelected;

            public CreateParamDropDownUIElement(int Width, bool TabSelected)
            {
                width = Width;
                tabSelected = TabSelected;
            }

            #region IUIElementCreationFilter Members

            /// <summary>
            /// Region to handle changing the tab headerarea width after creating the child element (tabheaders and others), to allow adding the dropdown button on it.
            /// </summary>
            /// <param name="parent"></param>
            public void AfterCreateChildElements(UIElement parent)
            {

                TabHeaderAreaUIElement headerContainer = parent as TabHeaderAreaUIElement;

                if (headerContainer != null)
                {

                    // The button sits near the right edge of the header area, at the width given
                    // in the constructor.
                    int x = headerContainer.Rect.X + width - 2;
                    int y = headerContainer.Rect.Y + 2;
                    int dBtnWidth = 18;
                    // The image constant is used as the button's height.
                    int dBtnImgHeight = TTDUltraTreeView.ROOT_FAILED_IMAGE;

                    if (tabSelected)
                    {
                        // The selected tab is drawn one pixel wider and two pixels taller. For
                        // example, (x, y, w, h) = (X+width-2, Y+2, 18, h) becomes (X+width-1, Y,
                        // 19, h+2).
                        x++;
                        y -= 2;
                        dBtnWidth++;
                        dBtnImgHeight += 2;
                    }

                    DropDownButtonUIElement dDWUIE = new DropDownButtonUIElement(headerContainer);
                    dDWUIE.Rect = new Rectangle(x, y, dBtnWidth, dBtnImgHeight);
                    headerContainer.ChildElements.Add(dDWUIE);

                }
            }

           //Resizing tab headers for parameter dropdown button ,over riding not required.
            public bool BeforeCreateChildElements(UIElement parent)
            {
                // Returning false lets the default child elements be created, and the button is
                // then added after them.
                return false;
            }
           

            #endregion
        }

        #endregion

        #region Class Definitions

        // Contains Tests currently present on the system
        public struct LinkNodeDetails
        {
            // Node associated with corresponding test name
            public UltraTreeNode Node;

            //carries State checked, indeterminate or unchecked.
            public CheckState CState;
        }

        #region LinkedFileFoundEventHandlers
        public delegate void LinkedFileFoundEventHandler(object sender, String LinkedFileName, string linkedConfigFile);
        #endregion

        /// <summary>
        /// This enum is to indicate when the Referesh should stop during server call. Will be used as a parameter 
        /// only for Root Test currently. Also it might change depends on the need.
        /// </summary>
        private enum NodeState { Passed, Failed, Aborted, Stopped, Running, Exception };

        // this is delegate used for OnGetTestCase we need to have this delegate, so that it invokes the gefTestCase event
        private delegate void OnGetTestCasesDelegate(object sender, RALNOZA.QTMInterface.GetTestCasesEventArgs e);

        public delegate bool ProcessTargetMessages(object sender, TargetMessageEventsArg e);

        /// <summary>
        /// Implements Refresh delegate.
        /// </summary>
        /// <param name="tree">UltraTree tree</param>
        public delegate void RefreshTreeDelegate(UltraTree tree);

        // this is delegate used for Asynch window display we need to have this delegate, so that it changes TTDUltraTreeView.EnabledState
        public delegate void UpdateAllViewsDelegate(UltraTreeNode node);


        // this is delegate used for ChangeButtonImages we need to have this delegate, so that it changes node icon
        private delegate void UpdateTestIconDelegate(UltraTreeNode node, NodeState nodeState);

        #endregion
    }

    #region Serialization and De-serializationg main functions


    /// <summary>
    /// Used for seriallization and deserialization purpose.
    /// As there are many types inherited from ExecutionTest, it becomes mandatory here to handle the replacing of any tests with the child
    /// tests. So to handle each of these tests(inherited i.e. cast of base) are included here.
    /// </summary>
	[Serializable]
    public class HandleClipboard
    {
        //needed, since multiple items maybe selected at a time.
        [XmlElement(Type = typeof(ScriptTest))]
        [XmlElement(Type = typeof(FolderTest))]
        [XmlElement(Type = typeof(BaseTest))]
        [XmlElement(Type = typeof(LabVIEWTest))]
        [XmlElement(Type = typeof(DotNetTest))]
        [XmlElement(Type = typeof(HiveTest))]
        [XmlElement(Type = typeof(CTSTest))]
        [XmlElement(Type = typeof(DotNetTestEx))]        

        public ArrayList CopiedNodes = null;

        public HandleClipboard(ArrayList copiedNodes)
        {
            CopiedNodes = copiedNodes;
        }

        /// <summary>
        /// XmlSerializer needs this constructor with no parameters to deserialize.
        /// </summary>
        public HandleClipboard()
        {
        }

    }
    #endregion

    #region TreeNode extensions
    /// <summary>
    /// This is an extension method that utilises the extensibility of C#, 
    /// instead of using a class that inherits.
    /// Here Descendants is an extension method that later extends the
    /// UltraTreeNode class and can be used like other member functions of 
    /// UltraTreeNode class, except that it starts with the highest
    /// node given, and recurses into its child nodes until the depth first
    /// tree has been exhausted.
    /// Written using Yield, to avoid unnecessary copying, to improve performance, since
    /// we can exit if we find the nodes, and yield cuts short the iteration.
    /// </summary>
    public static class TreeNodeExtensions
    {
        public static IEnumerable<UltraTreeNode> Descendants(this UltraTreeNode root)
        {
            // Depth-first, pre-order walk using an explicit stack rather than recursion, so deep
            // trees cannot overflow the call stack. The root itself is yielded first. Children are
            // pushed in order, so siblings come out last-to-first: for children A, B, C the order
            // after the root is C, B, A.
            var stack = new Stack<UltraTreeNode>(new[] { root });
            while (stack.Any())
            {
                var node = stack.Pop();
                // Because this is an iterator, nothing runs until enumeration starts, and a caller
                // that stops early (for example with First or Any) never visits the remaining
                // subtree.
                yield return node;
                foreach (UltraTreeNode n in node.Nodes)
                    stack.Push(n);
            }
        }
    }
    #endregion

    #region Drag Drop clipboard info extraction

    /// <summary>
    /// Handle to extract information during drag drop of nodes
    /// </summary>
    public static class DragDropExtension
    {
        public static T GetDragDropInfo<T>(this System.Windows.Forms.IDataObject data)
        {
            // Returns default(T) (null for reference types) when the data holds no object of type
            // T, so callers must handle a null result.
            if (!data.GetDataPresent(typeof(T)))
                return default(T);

            try
            {
                object obj = data.GetData(typeof(T));
                if (obj != null)
                    return (T)obj;

                //to get UltraWindtree info, for other information as well, adding for consistency...
                System.Reflection.FieldInfo fieldInfo = data.GetType().GetField("innerData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // Direct retrieval returned null, so the payload is dug out of the non-public
                // fields of the data object chain. Each field name must match the runtime's
                // internal layout. If a lookup returns null, the next GetValue throws and the
                // catch below returns default(T).
                obj = fieldInfo.GetValue(data);
                // This lookup is overwritten on the next line and never read; only the "innerData"
                // field is followed.
                fieldInfo = obj.GetType().GetField("data", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                fieldInfo = obj.GetType().GetField("innerData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                obj = fieldInfo.GetValue(obj);
                fieldInfo = obj.GetType().GetField("_innerData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                obj = fieldInfo.GetValue(obj);
                fieldInfo = obj.GetType().GetField("_data", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Hashtable hashProperties = (Hashtable)fieldInfo.GetValue(obj);
                //There can be only one Ultra Tree Node in the Hash Table
                var items = hashProperties.Cast<DictionaryEntry>();
                // First throws on an empty table, which also ends in default(T) through the catch.
                DictionaryEntry entry = items.First();
                object[] values = (object[])entry.Value;
                //Value of UltraTreeNode
                obj = values[0];

                fieldInfo = obj.GetType().GetField("_data", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                return (T)fieldInfo.GetValue(obj);
            }
            catch
            {
                return default(T);
            }
        }
    }
    #endregion
}
