/*
 * Writes a test tree to an XML file in the older QSPR2 layout and returns whether the file was
 * written. SaveAsQSPR2Format scans the tree for settings the older layout cannot hold and asks the
 * user whether to drop them. It refuses to save if any registered container on the ThisPC target
 * is not a HiveTest. It then builds an HIVEUI_CTTDDoc object graph: GetQSPR2NodeGroup recurses
 * through folders, GetQSPR2Node builds each node with its flag bits and parameter entries, and the
 * GetHIVEUI* helpers turn each parameter into a typed entry. The graph is serialized with
 * XmlSerializer, and EditQSPR2File then rewrites one element name in the saved text. The
 * qspr2NodeID field is reset at the start of every save and advanced as nodes are built, so node
 * IDs follow build order.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Registry;


namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The only instance state is qspr2NodeID. Every save resets it, and GetQSPR2Node and
    /// GetQSPR2LinkGroup change it while the node graph is built.
    /// </summary>
    public class QSPR2Format
    {
      

        /// <summary>
        /// Action taken in SaveAsQSPR2Format()
        /// 1). Check if there are QSPR3 features used in the tree
        /// 1.1). Ask user input if they want the tree to be saved as QSPR2 format with the lose of QSPR3 features
        /// 2). Check that the tree contains SUITE tests only
        /// 3). Save QSPR2 schema format where feature usage is reduced to UI Type Library supported one's
        /// </summary>
        int qspr2NodeID = 0;
        /// <summary>
        /// Returns true only when the document was serialized and then post-edited by
        /// EditQSPR2File. It returns false when the user declines to lose QSPR3 features, when a
        /// non-SUITE container is registered, when the name is blank, or after an exception has
        /// been traced and shown to the user.
        /// </summary>
        public bool SaveAsQSPR2Format(string XmlTreeName, RootTest Root, out bool reOpenTree)
        {
            // An out parameter must be assigned on every path, including the catch path, so it is
            // set before anything can return or throw.
            reOpenTree = false;

            try
            {
                 // Resetting here makes the first node of each saved file get ID 0. A second save
                 // on the same instance would otherwise continue numbering from where the last one
                 // stopped.
                 qspr2NodeID = 0;

                bool retrunResult = false;

                // The flag is passed by ref through the whole recursion and only ever ORed to
                // true. The method's return value is what decides whether to prompt.
                bool containsQSPR3Feature = false;
                if (IsContainsQSPR3Features(Root, ref containsQSPR3Feature))
                {
                    string message = string.Format("Tree {0} contains features that are available in QSPR3 only.\n\n Click Yes to continue to save in QSPR2 format and lose QSPR3 features. \n Click No to cancel the saving of the tree.\n", XmlTreeName);
                    // Choosing No returns before any file is opened, so an existing file with this
                    // name is left as it was.
                    if (AppMessageDialog.Show(message.ToString(), "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
                    {
                        return false;
                    }

                    // reOpenTree becomes true only when the tree held QSPR3-only settings and the
                    // user agreed to save without them.
                    reOpenTree = true;
                }

                // This check runs after the feature prompt. A user can therefore accept the loss
                // of features and still have the save refused here.
                if (!IsContainsHiveTestsOnly())
                {
                    string message = string.Format("Tree {0} contains test(s) that are not SUITE Tests.  QSPR2 format is for SUITE Tests only. ", XmlTreeName);
                    AppMessageDialog.Show(message.ToString(), "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                    return false;
                }

                

                // create serializer
                System.Xml.Serialization.XmlSerializer xsCTTDDoc = new System.Xml.Serialization.XmlSerializer(typeof(HIVEUI_CTTDDoc));

                // set the serializer specifications
                System.Xml.XmlWriterSettings writterSettings = new System.Xml.XmlWriterSettings();
                // With Indent off, most of the document may end up on one line. EditQSPR2File's
                // Replace still renames every occurrence within a line, so this does not stop the
                // post-edit.
                writterSettings.Indent = false;
                writterSettings.OmitXmlDeclaration = false;
                writterSettings.NewLineOnAttributes = false;

                // create an instance of XmlWriter
                System.Xml.XmlWriter xWriterCTTDDoc = System.Xml.XmlWriter.Create(XmlTreeName, writterSettings);
                // The using block disposes the writer, which flushes and closes the file.
                // EditQSPR2File reopens the same file to read it, so it must run after this block
                // ends.
                using (xWriterCTTDDoc)
                {
                    // Only a non-blank name builds and serializes the document. Otherwise
                    // retrunResult stays false and no post-edit is done.
                    if (XmlTreeName.Trim() != "")
                    {

                        GlobalStatus.SavingTree = true;

                        HIVEUI_CTTDDoc cTTDDoc = new HIVEUI_CTTDDoc();
                      

                        // The product fields are read from the version resource of the running
                        // assembly's file, and the file name comes from the executable path. A
                        // saved file therefore records the application that wrote it.
                        Assembly executingAssembly = Assembly.GetExecutingAssembly();
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(executingAssembly.Location);

                        cTTDDoc.ProductName         = info.ProductName;
                        cTTDDoc.ProductOriginalFileName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
                        cTTDDoc.ProductVersion      = info.ProductVersion;
                        cTTDDoc.CompanyName         = info.CompanyName;
                        cTTDDoc.LegalCopyright      = info.LegalCopyright;
                        cTTDDoc.LegalTrademarks     = info.LegalTrademarks;
                        cTTDDoc.IconState           = 1;

                        cTTDDoc.HIVEUI_CLogFont = new HIVEUI_CTTDDocHIVEUI_CLogFont();
                        

                        HIVEUI_CNodeRootGroup hiveUI_CNodeRootGroup = new HIVEUI_CNodeRootGroup();
                        // ObjectSize and Schema are fixed constants written unchanged on every
                        // save. Each element type built in this class has its own pair.
                        hiveUI_CNodeRootGroup.ObjectSize = 368;
                        hiveUI_CNodeRootGroup.Schema = 2147483649;

                        HIVEUI_CNodeGroup hiveUI_CNodeGroup = new HIVEUI_CNodeGroup();
                        // When the root holds exactly one child with the same TestName, that child
                        // stands in for the root. It is passed with qspr2Root true, so its node is
                        // written as "RootFolder" and no extra level wraps it. Example: root
                        // "Main" holding only folder "Main" gives a file whose top group is that
                        // folder. Root "Main" holding "A" and "B" uses the root itself.
                        if (Root.TestList.Count == 1 && Root.Properties.TestName == ((BaseTest)Root.TestList[0]).Properties.TestName)
                        {
                            GetQSPR2NodeGroup(hiveUI_CNodeGroup, (BaseTest)Root.TestList[0], true);
                        }
                        else
                        {
                            GetQSPR2NodeGroup(hiveUI_CNodeGroup, Root, false);
                        }

                        hiveUI_CNodeRootGroup.HIVEUI_CNodeGroup = hiveUI_CNodeGroup;

                        cTTDDoc.ObjectSize = 532;
                        cTTDDoc.Schema = 2147549184;
                        cTTDDoc.HIVEUI_CNodeRootGroup = hiveUI_CNodeRootGroup;

                        // The whole graph is built in memory before this single Serialize call. An
                        // exception raised while building nodes therefore leaves nothing
                        // serialized.
                        xsCTTDDoc.Serialize(xWriterCTTDDoc, cTTDDoc);

                        retrunResult = true;
                    }
                }

                // The post-edit runs only after the writer has been disposed by the using block
                // above, so the file on disk is complete when it is read back.
                if (retrunResult)
                {
                    EditQSPR2File(XmlTreeName);
                }

                return retrunResult;
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by GetQSPR2Node arrive here with the failing test's name
                // already in the message. They are traced, shown in a dialog, and the method falls
                // through to return false.
                TraceMessage.Write(ToString(), "Save File " + XmlTreeName + " " + ex.Message + ";\n " + ex.InnerException + ";\n" + ex.StackTrace, TraceMessageType.Exception);
                AppMessageDialog.Show(ex.Message + ";\n " + ex.InnerException, "Save Test Tree in QSPR2 Format failed, ", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Walks the tree depth-first and stops at the first object that reports a QSPR3-only
        /// setting. The RootTest test comes first, so a root gets the root-level checks rather than
        /// the folder checks.
        /// </summary>
        private bool IsContainsQSPR3Features(BaseTest test, ref bool containsQSPR3Feature)
        {
            if (test is RootTest)
            {
                containsQSPR3Feature |= IsRootContainsQSPR3Features((RootTest)test);
            }
            else if (test is FolderTest)
            {
                containsQSPR3Feature |= IsFolderContainsQSPR3Features((FolderTest)test);
            }
            else
            {
                containsQSPR3Feature |= IsTestContainsQSPR3Features(test);
            }
            
            // Because the ref flag is only ever ORed, once any level sets it every caller up the
            // recursion returns true at once.
            if (containsQSPR3Feature)
            {
                return true;
            }

            if (test is FolderTest || test is RootTest)
            {
                // Children are checked in list order, and the first child that reports true ends
                // the search. Tests after it are not visited.
                foreach (BaseTest childTest in ((FolderTest)test).TestList)
                {
                    if (IsContainsQSPR3Features(childTest, ref containsQSPR3Feature))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        private bool IsRootContainsQSPR3Features(RootTest Root)
        {
            // Every root property must hold its QSPR2-compatible default: BreakPoint 0, logging
            // on, TreeStringID "-1", always-perform-must-run on, empty strings and zero counts.
            // Any other value counts as a QSPR3 feature. Example: RetryCount 1 or a non-empty
            // Comment returns true.
            if (Root.RootProperties.BreakPoint        != 0 ||
                Root.RootProperties.LoggingEnabled    != true ||
                Root.RootProperties.TreeStringID      != "-1" ||
                !string.IsNullOrEmpty(Root.RootProperties.Database) ||
                Root.RootProperties.ForceRegistrationOnPlugInChange == true ||
                Root.RootProperties.AlwaysPerformMustRunTests != true ||
                Root.RootProperties.BookKeeping == true ||
                !string.IsNullOrEmpty(Root.RootProperties.Comment) ||
                Root.RootProperties.RetryCount         > 0 ||
                Root.RootProperties.StopOnFirstTestFailure == true ||
                Root.RootProperties.PauseOnTestFailure      == true ||
                !string.IsNullOrEmpty(Root.RootProperties.TestErrorCode) ||
                !string.IsNullOrEmpty(Root.RootProperties.TestErrorCodeOnAbort) ||
                Root.RootProperties.TreeTimeOut        > 0 ||
                Root.RootProperties.TimeOutAction      > 0 ||
                !string.IsNullOrEmpty(Root.RootProperties.ConfigFileName) ||
                Root.RootProperties.RefreshConfig   != false)
            {
                return true;
            }
            return false;
        }

        private bool IsFolderContainsQSPR3Features(FolderTest folder)
        {
            // Folder settings must keep their defaults. A loop is allowed only as a single
            // condition that is not BYTIME, whose TestName is empty or "ALLTests", with no
            // DontRunCondition or LoopDetails and with IgnoreIntermediateResults off.
            // PreConditionEnabled counts as set unless it is null, empty or exactly "False". The
            // comparison is case-sensitive, so "false" counts. When Scenarios is not null, the
            // code assumes LoopConditions holds at least one item.
            if (folder.FolderProperties.DataLoggingOnlyOnFailure != false ||
                folder.FolderProperties.FolderMustRun != false ||
                folder.FolderProperties.IgnoreEmptyStringParameters == true ||
                folder.FolderProperties.RefreshLoopValuesAtLoopStart == true ||
                folder.FolderProperties.StopOnError != StopOnErrorTypes.None ||
                folder.FolderProperties.TestResultBasedOnLimits == true ||
                folder.FolderProperties.ToolTest == true ||
                folder.FolderProperties.TreeMustRun == true ||

                folder.FolderProperties.BreakPoint != 0 ||
                folder.FolderProperties.LoggingEnabled != true ||
                folder.FolderProperties.BookKeeping == true ||
                !string.IsNullOrEmpty(folder.FolderProperties.Comment) ||
                folder.FolderProperties.DisableLooping != false ||
                folder.FolderProperties.IsSetupFolder != false ||
                folder.FolderProperties.IsCleanupFolder != false ||

                ((folder.FolderProperties.PreConditionEnabled != null && folder.FolderProperties.PreConditionEnabled.Length != 0 && folder.FolderProperties.PreConditionEnabled != "False") ||
                    
                (folder.FolderProperties.RetryCount > 0 ||
                !string.IsNullOrEmpty(folder.FolderProperties.TestErrorCode) ||
                folder.FolderProperties.TestTimeOut > 0 ||
                folder.FolderProperties.TimeOutAction > 0 ||
                (folder.FolderProperties.Scenarios != null && folder.FolderProperties.Scenarios.LoopConditions.Count > 1) ||
                (folder.FolderProperties.Scenarios != null && ((LoopCondition)folder.FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYTIME) ||
                (folder.FolderProperties.Scenarios != null && ((LoopCondition)folder.FolderProperties.Scenarios.LoopConditions[0]).TestName != "ALLTests" && !string.IsNullOrEmpty(((LoopCondition)folder.FolderProperties.Scenarios.LoopConditions[0]).TestName)) ||
                (folder.FolderProperties.Scenarios != null && !string.IsNullOrEmpty(((LoopCondition)folder.FolderProperties.Scenarios.LoopConditions[0]).DontRunCondition)) ||
                (folder.FolderProperties.Scenarios != null && !string.IsNullOrEmpty(((LoopCondition)folder.FolderProperties.Scenarios.LoopConditions[0]).LoopDetails)) ||
                folder.FolderProperties.Scenarios != null && ((LoopCondition)folder.FolderProperties.Scenarios.LoopConditions[0]).IgnoreIntermediateResults == true)))
            {
                return true;
            }
            return false;
        }

        private bool IsTestContainsQSPR3Features(BaseTest test)
        {
            // Test-level rules match the folder rules, plus two more. StopOnError is allowed only
            // as None or CompleteStop. A CompleteStop or CompleteStopNoRetry post-condition counts
            // as a feature unless its first condition's result is Passed. Example: CompleteStop on
            // Failed returns true, while CompleteStop on Passed is allowed and is written by
            // GetQSPR2StopOnInfo as flag 1.
            if (!string.IsNullOrEmpty(test.Properties.BranchOnError) ||
                test.Properties.DataLoggingOnlyOnFailure != false ||
                test.Properties.FolderMustRun != false ||
                test.Properties.IgnoreEmptyStringParameters == true ||
                test.Properties.TestResultBasedOnLimits == true ||
                test.Properties.ToolTest == true ||
                
                test.Properties.BreakPoint != 0 ||
                test.Properties.LoggingEnabled != true ||
                !string.IsNullOrEmpty(test.Properties.Comment) ||
                ((test.Properties.PreConditionEnabled != null && test.Properties.PreConditionEnabled.Length != 0 && test.Properties.PreConditionEnabled != "False")) ||

               (test.Properties.RetryCount     > 0 ||
                !string.IsNullOrEmpty(test.Properties.TestErrorCode) ||
                test.Properties.TestTimeOut > 0 ||
                test.Properties.TimeOutAction > 0 ||
                (test.Properties.Scenarios != null && test.Properties.Scenarios.LoopConditions.Count > 1) ||
                (test.Properties.Scenarios != null && ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYTIME)||
                (test.Properties.Scenarios != null && ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).TestName != "ALLTests" && !string.IsNullOrEmpty(((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).TestName)) ||
                (test.Properties.Scenarios != null && !string.IsNullOrEmpty(((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).DontRunCondition)) ||
                (test.Properties.Scenarios != null && !string.IsNullOrEmpty(((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopDetails)) ||
                (test.Properties.Scenarios != null && ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).IgnoreIntermediateResults == true) ||

                (test.Properties.StopOnError != StopOnErrorTypes.None &&
                test.Properties.StopOnError != StopOnErrorTypes.CompleteStop) ||
                (test.Properties.PostCondition != null &&
                test.Properties.PostCondition.Action != PostConditionActions.Branch &&
                test.Properties.PostCondition.Action != PostConditionActions.SkipToFirstTestAfterTheLoop &&
                test.Properties.PostCondition.Action != PostConditionActions.SkipTheFolder &&
                (test.Properties.PostCondition.Action == PostConditionActions.CompleteStop ||
                test.Properties.PostCondition.Action == PostConditionActions.CompleteStopNoRetry) &&
                test.Properties.PostCondition.Conditions[0].Result != TestResult.Passed)))
            {
                return true;
            }

            // Parameters are checked only after every property check has passed. The first
            // parameter that reports a feature ends the loop.
            foreach (ParameterCls param in test.Properties.Parameters)
            {
                if (IsParamContainsQSPR3Features(param))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsParamContainsQSPR3Features(ParameterCls param)
        {
            // Input parameters may not have data logging or a global variable name. Output
            // parameters may not have charting or a global variable name. A parameter marked both
            // input and output is checked against both rules.
            if (param.IsInput &&
                (param.chkEnableDataLogging == CheckState.Checked ||
                (param.GlobalVariableName != null && param.GlobalVariableName.Length != 0) ||
                (param.GlobalVariableNameOther != null && param.GlobalVariableNameOther.Length != 0)))
            {
                return true;
            }

            if (param.IsOutput &&
                (param.chkEnableCharting == CheckState.Checked ||
                (param.GlobalVariableName != null && param.GlobalVariableName.Length != 0) ||
                (param.GlobalVariableNameOther != null && param.GlobalVariableNameOther.Length != 0)))
            {
                return true;
            }

            // Global variables for the lower or upper limit count as features whatever the
            // parameter's direction.
            if ((param.GlobalVariableForLL != null && param.GlobalVariableForLL.Length != 0) ||
                (param.GlobalVariableForUL != null && param.GlobalVariableForUL.Length != 0))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// For a folder, the header node is built first, before the children, so it takes the lower
        /// node ID. Children are then added in order. Example: with the counter at 4, folder F
        /// holding tests a and b gives F=4, a=5, b=6. Subfolders are recursed into new groups, and
        /// folders marked LinkRoot are handed to HandleLinkTree.
        /// </summary>
        private void GetQSPR2NodeGroup(HIVEUI_CNodeGroup nodeGroup, BaseTest test, bool qspr2Root)
        {
            if (test is FolderTest)
            {
                nodeGroup.ObjectSize =  360;
                nodeGroup.Schema = 2147483650;

                nodeGroup.HIVEUI_CNode1 = GetQSPR2Node(test, qspr2Root);

                foreach (BaseTest childTest in ((FolderTest)test).TestList)
                {
                    if (childTest is FolderTest)
                    {
                        FolderTest childFolderTest = childTest as FolderTest;

                        // A linked folder is diverted, and its contents are not recursed into as
                        // an ordinary child group.
                        if (childFolderTest.FolderProperties.LinkRoot == true)
                        {
                            HandleLinkTree(nodeGroup, childTest);
                            continue;
                        }

                        HIVEUI_CNodeGroup childNodeGroup = new HIVEUI_CNodeGroup();
                        GetQSPR2NodeGroup(childNodeGroup, childTest, false);

                        nodeGroup.ListOfTests.Add(childNodeGroup);
                        continue;
                    }

                    nodeGroup.ListOfTests.Add(GetQSPR2Node(childTest, false));
                }

                // An expanded folder writes 0 and a collapsed one writes 1.
                nodeGroup.FolderOpenState = (test.Properties.Expanded) ? 0 : 1;
                // The count is the number of direct children in the source list, whatever kind
                // each child is. A linked folder counts as one element even when its contents are
                // written out.
                nodeGroup.NumOfElemnts    = ((FolderTest)test).TestList.Count;

                return;
            }
            else
            {
                // The qspr2Root flag is not forwarded here. The test is added as a plain node, and
                // the group's header node and element count are left at their defaults.
                nodeGroup.ListOfTests.Add(GetQSPR2Node(test, false));
            }

        }

        /// <summary>
        /// GetQSPR2LinkGroup always runs first and advances qspr2NodeID by the size of the linked
        /// subtree. An active link adds only that placeholder group. An inactive link rebuilds the
        /// folder's full contents, tags the header node as "LinkedFolder", and stores that group in
        /// place of the placeholder's inner group.
        /// </summary>
        private void HandleLinkTree(HIVEUI_CNodeGroup nodeGroup, BaseTest childTest)
        {
            // Example of the ID effect: counter 5 and a linked folder holding 3 tests. The
            // placeholder node takes ID 5, and the counter ends at 9. An active link leaves IDs 6
            // to 8 unused. An inactive link rebuilds with the folder at 9 and its tests at 10 to
            // 12.
            HIVEUI_CNodeLinkedGroup linkedNodeGroup = GetQSPR2LinkGroup(childTest);
            if (((FolderTest)childTest).FolderProperties.IsLinkActive == true)
            {
                nodeGroup.ListOfTests.Add(linkedNodeGroup);
            }
            else
            {

                HIVEUI_CNodeGroup childNodeGroup = new HIVEUI_CNodeGroup();
                GetQSPR2NodeGroup(childNodeGroup, childTest, false);

                if (childNodeGroup.HIVEUI_CNode1 != null)
                {
                    childNodeGroup.HIVEUI_CNode1.TypeName = "LinkedFolder";
                }
                linkedNodeGroup.HIVEUI_CNodeGroupForLinkTree = childNodeGroup;
                nodeGroup.ListOfTests.Add(linkedNodeGroup);

            }
        }

        private HIVEUI_CNodeLinkedGroup GetQSPR2LinkGroup(BaseTest test)
        {
            // Builds a placeholder group holding one "LinkedFolder" node for the linked folder,
            // without its children. IsLinkActive is set only for folders whose LinkRoot is true;
            // otherwise it keeps its default.
            HIVEUI_CNodeLinkedGroup linkedNodeGroup = new HIVEUI_CNodeLinkedGroup();
            linkedNodeGroup.ObjectSize =  372;
            linkedNodeGroup.Schema     =  2147483650;
            

            if (test is FolderTest)
            {
                if (((FolderTest)test).FolderProperties.LinkRoot == true)
                {
                    linkedNodeGroup.IsLinkActive = (((FolderTest)test).FolderProperties.IsLinkActive == true) ? 1 : 0;
                }
            }

            HIVEUI_CNodeGroup qspr2Group = new HIVEUI_CNodeGroup();
            qspr2Group.ObjectSize =  360;
            qspr2Group.Schema     =  2147483650;

            // This call uses up one node ID by itself, and that ID is why the reservation below
            // subtracts one.
            HIVEUI_CNode node = GetQSPR2Node(test, false);
            node.TypeName = "LinkedFolder";
            node.NodeData = 1566368;

            qspr2Group.HIVEUI_CNode1 = node;
            linkedNodeGroup.HIVEUI_CNodeGroupForLinkTree = qspr2Group;

            int noOfLinkedTests = 0;
            TotalNoOfLinkedTests(test, ref noOfLinkedTests);

            // TotalNoOfLinkedTests counts the folder itself plus every descendant. Example: a
            // folder holding 3 tests counts 4, so the counter moves on by 3, on top of the 1 that
            // GetQSPR2Node already added.
            qspr2NodeID += (noOfLinkedTests - 1);//we already adding a node is the parent node for Link Folder were that node also included in the number of tests to just -1

            return linkedNodeGroup;
        }

        /// <summary>
        /// Adds one for the node passed in and then recurses into every child of a folder. Example:
        /// a folder holding a subfolder with 2 tests, plus 1 more test, gives 1 + 1 + 2 + 1 = 5.
        /// </summary>
        private void TotalNoOfLinkedTests(BaseTest test, ref int noOfTests)
        {
            noOfTests++;
            if ((test is FolderTest) && ((FolderTest)test).TestList.Count > 0)
            {
                foreach (BaseTest  childTest in ((FolderTest)test).TestList)
                {
                    TotalNoOfLinkedTests(childTest, ref noOfTests);
                }
            }

        }

        /// <summary>
        /// Reads the saved file back and replaces every "HIVEUI_CNode1" with "HIVEUI_CNode",
        /// whether it is part of an element name or of data such as a node name. Every line,
        /// including the last, is rewritten with a CRLF ending. File.WriteAllText writes UTF-8
        /// without a byte order mark.
        /// </summary>
        private void EditQSPR2File(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            string strLine = "";

            // Read the file line by line.  
            string[] lines = System.IO.File.ReadAllLines(fileName); 
            foreach (string line in lines)
            {
                if (line.Contains("HIVEUI_CNode1"))
                {
                    // Replace changes every occurrence on the line. With indentation off, one line
                    // may hold many such elements.
                    strLine = line.Replace("HIVEUI_CNode1", "HIVEUI_CNode"); 
                    sb.Append(strLine + "\r\n");
                }
                else
                {
                    sb.Append(line + "\r\n");
                }
            }

            System.IO.File.WriteAllText(fileName, sb.ToString());

        }

        /// <summary>
        /// Builds one serialized node: its type name, ID, description, skip state, flag bits and
        /// parameter group. NodeProperties starts from a different base for folders and for tests.
        /// The loop, branch, stop, bookkeeping and must-run helpers then add bits with +=, so each
        /// bit must be added at most once. Example: a test with a BYCOUNT loop of 5 and a Branch
        /// post-condition on Failed gets 99328 + 32 + 8 = 99368.
        /// </summary>
        private HIVEUI_CNode GetQSPR2Node(BaseTest test, bool qspr2Root)
        {
            HIVEUI_CNode cNode = new HIVEUI_CNode();
            try
            {
                cNode.ObjectSize = 232;
                cNode.Schema = 2147483657;

                // Type name choice: a root, or a node forced to be the root, becomes "RootFolder".
                // Other folders use NodeType, and tests use their RealName.
                if (test is RootTest || qspr2Root == true)
                {
                    cNode.TypeName = "RootFolder";
                }
                else if (test is FolderTest && qspr2Root == false)
                {
                    cNode.TypeName = test.NodeType;
                }
                else
                {
                    cNode.TypeName = test.Properties.RealName;
                }

                cNode.NodeName = test.Properties.TestName;
                cNode.NodePID = 0;
                if (test is FolderTest)
                {
                    cNode.NodeProperties = 1024;
                }
                else
                {
                    cNode.NodeProperties = 99328;
                }
                cNode.NodeData = 1566368;
                // The node takes the counter's current value. The counter is raised only at the
                // end of a successful build, so a node that throws does not use up an ID.
                cNode.NodeID = qspr2NodeID;

                cNode.NodeCondition = "";
                cNode.NodeBranch = "";
                // Folders and roots get one fixed RID string and tests get "0". Nothing else in
                // this class reads the RID.
                if (test is FolderTest || test is RootTest)
                {
                    cNode.NodeRID = "4294967295";
                }
                else
                {
                    cNode.NodeRID = "0";
                }

                cNode.NodeDescription = test.Properties.Description;

                // Non-empty notes are appended to the description after the "{magic-0xCAFE}"
                // marker, as RTF text. Notes that already contain the RTF header are loaded as
                // RTF. Any other notes have "\par" removed and are loaded as plain text, which the
                // RichTextBox then returns in RTF form.
                if (string.IsNullOrEmpty(test.Properties.Notes) == false)
                {
                    string notes = test.Properties.Notes;
                    RichTextBox rb = new RichTextBox();

                    string myRTFHeader = @"{\rtf1\ansi\";
                    if (!string.IsNullOrEmpty(notes) && notes.Contains(myRTFHeader))
                    {
                        rb.Rtf = notes;
                    }
                    else
                    {
                        rb.Text = notes.Replace(@"\par", "");
                    }

                    cNode.NodeDescription += "{magic-0xCAFE}" + rb.Rtf;
                }


                // Each helper adds its own bits to NodeProperties and sets its own text fields.
                // Folders get only loop bits, because the branch and stop helpers skip folders.
                GetQSPR2LoopInfo(test, cNode);
                GetQSPR2BranchOnInfo(test, cNode);
                GetQSPR2StopOnInfo(test, cNode);

                // The matching UI tree node is looked up by test.Index, so the tree view's
                // collection must hold a node at that index. An unchecked node is written as skip
                // "Always" with value 1. Otherwise SkipWhenLinked gives value 6, and everything
                // else is "Never" with value 0. The unchecked state takes priority.
                UltraTreeNode dnmNode = (UltraTreeNode)TTDUltraTreeView.TestNodesCollection[test.Index];

                if (dnmNode.CheckedState == CheckState.Unchecked)
                {
                    cNode.NodeSkipOnState = "Always";
                    cNode.NodeSkipOnValue = 1;
                }
                else if (test.Properties.SkipWhenLinked == true)
                {
                    cNode.NodeSkipOnState = "Linked to another document";
                    cNode.NodeSkipOnValue = 6;
                }
                else
                {
                    cNode.NodeSkipOnState = "Never";
                    cNode.NodeSkipOnValue = 0;
                }


                // The bookkeeping and must-run bits are added only for tests, never for folders.
                if (!(test is FolderTest))
                {
                    if (test.Properties.BookKeeping == true)
                    {
                        cNode.NodeProperties += 2097152;
                    }
                    if (test.Properties.TreeMustRun == true)
                    {
                        cNode.NodeProperties += 262144;
                    }
                }

                // Every node gets one parameter group that starts with a fixed "Data Folder"
                // entry. NumOfElemnts counts only the entries added below, not this header entry.
                HIVEUI_Parameters dataTypeGroup = new HIVEUI_Parameters();
                dataTypeGroup.ObjectSize = 76;
                dataTypeGroup.Schema = 2147483649;

                HIVEUI_ParamDetails dataFolderParam = new HIVEUI_ParamDetails();
                dataFolderParam.ObjectSize = 44;
                dataFolderParam.Schema = 2147483657;
                dataFolderParam.DataName = "Data Folder";
                dataFolderParam.DataType = "data folder";
                dataFolderParam.DataMode = 3;
                dataFolderParam.DataUOM = "NONE";
                dataFolderParam.DataRID = 0;
                dataFolderParam.DataDescription = "";
                dataFolderParam.DisplayHint = 0;
                dataFolderParam.Constrains = "";
                dataFolderParam.DisplayParent = "";

                dataTypeGroup.HIVEUI_CDataType = dataFolderParam;

                cNode.HIVEUI_CDataTypeGroup.Add(dataTypeGroup);
                // Three cases. A root, or a node whose RealName is "RootFolder", lists the
                // registered modules. A linked folder lists its link file. Every other node lists
                // its own parameters, and tests then add the twelve fixed info entries.
                if ((test is RootTest || test.Properties.RealName == "RootFolder") && ((FolderTest)test).FolderProperties.LinkRoot == false)
                {
                    AddQSPR2ModulesInfo(dataTypeGroup, test);
                }
                else if ((test is FolderTest) && ((FolderTest)test).FolderProperties.LinkRoot == true)
                {
                    AddQSPR2LinkedInfo(dataTypeGroup, test);
                }
                else
                {

                    foreach (ParameterCls param in test.Properties.Parameters)
                    {
                        // strip-off the internal data that QSPR2 does not expect
                        if (IsRemoveInternalParam(param.Name))
                        {
                            continue;

                        }

                        // The count is raised once for each kept parameter, before its typed entry
                        // is built.
                        dataTypeGroup.NumOfElemnts++;
                        
                        // A type recorded in the SUITE declarations takes priority over
                        // param.DataType. WORD, OCT, HEX and INT all become "integer". Because of
                        // the continue, a recorded type that matches no case adds no entry and
                        // does not fall back to DataType.
                        string originalDataType = GetOriginalDataType(param, test);
                        if (!String.IsNullOrEmpty(originalDataType))
                        {
                            switch(originalDataType)
                            {
                                case "hivekWORD":
                                case "hivekOCT":
                                case "hivekHEX":
                                case "hivekINT":
                                    dataTypeGroup.DataTypes.Add(GetHIVEUIInt(param, "integer", test));
                                    break;
                                case "hivekBOOL":
                                    dataTypeGroup.DataTypes.Add(GetHIVEUIBool(param, "boolean", test));
                                    break;
                                case "hivekDOUBLE":
                                    dataTypeGroup.DataTypes.Add(GetHIVEUIDouble(param, "double", test));
                                    break;
                                case "hivekSTRING":
                                    dataTypeGroup.DataTypes.Add(GetHIVEUIString(param, "string", test));
                                    break;
                            }
                            continue;
                        }

                        // Used only when no SUITE declaration is found for this module, class and
                        // parameter. Data types not listed in the switch add no entry.
                        DataType paramDataType = param.DataType;
                        switch (paramDataType)
                        {

                            case DataType.String:
                                dataTypeGroup.DataTypes.Add(GetHIVEUIString(param, "string", test));
                                break;
                            case DataType.Int:
                                dataTypeGroup.DataTypes.Add(GetHIVEUIInt(param, "integer", test));
                                break;
                            case DataType.Double:
                                dataTypeGroup.DataTypes.Add(GetHIVEUIDouble(param, "double", test));
                                break;
                            case DataType.Boolean:
                                dataTypeGroup.DataTypes.Add(GetHIVEUIBool(param, "boolean", test));
                                break;
                        }
                    }

                    if (!(test is FolderTest))
                    {
                        AddQSPR2TestInfo(dataTypeGroup, test);
                        // Twelve is the exact number of entries AddQSPR2TestInfo appends, so this
                        // must change if entries are added there or removed.
                        dataTypeGroup.NumOfElemnts += 12;
                    }
                }

                qspr2NodeID++;
            }
            catch (Exception ex)
            {
                // The rethrown exception keeps the failing test's name, but the original exception
                // survives only as text in the message. SaveAsQSPR2Format catches it and aborts
                // the whole save.
                throw new Exception(string.Format("GetQSPR2Node for {0} failed.  Exception Message {1}.  Inner Exception: {2}", test.Properties.TestName, ex.Message, ex.InnerException));
            }

            return cNode;
        }

        private string GetOriginalDataType(ParameterCls param, BaseTest test)
        {
            // Folders and roots never look anything up. They get "", which makes the caller fall
            // back to param.DataType.
            if (!(test is FolderTest) && !(test is RootTest))
            {
                // The key is the module path, class name and parameter name, each trimmed and
                // lower-cased and joined by double underscores. Example: path "Mods\Pwr.dll",
                // class "Volt", parameter "Level " gives "mods\pwr.dll__volt__level".
                string SUITEDeclaredName = string.Format("{0}__{1}__{2}",
                                QTM.theRegistry.GetTestModulePath(test).Trim().ToLower(),
                                test.Properties.RealName.Trim().ToLower(),
                                param.Name.ToString().Trim().ToLower());

                OriginalSUITEValue origValues;
                if (HiveTest.SUITEDeclaredValues.TryGetValue(SUITEDeclaredName, out origValues))
                {
                    return origValues.SUITEDataType;
                }
            }
            return "";
        }

        /// <summary>
        /// For tests only. A CompleteStop or CompleteStopNoRetry post-condition on Passed adds 1
        /// and returns, so the StopOnError bit is not also added. Otherwise a StopOnError of
        /// CompleteStop or CompleteStopNoRetry adds 2. The post-condition must hold at least one
        /// condition.
        /// </summary>
        private static void GetQSPR2StopOnInfo(BaseTest test, HIVEUI_CNode cNode)
        {
            if (!(test is FolderTest))
            {
                if (test.Properties.PostCondition != null)
                {
                    if (test.Properties.PostCondition.Action == PostConditionActions.CompleteStop || test.Properties.PostCondition.Action == PostConditionActions.CompleteStopNoRetry)
                    {
                        if (test.Properties.PostCondition.Conditions[0].Result == TestResult.Passed)
                        {
                            cNode.NodeProperties += 1;
                            return;
                        }
                    }
                }

                    // Reached when there is no post-condition, when its action is not a complete
                    // stop, or when a complete stop is tied to a result other than Passed.
                    if (test.Properties.StopOnError == StopOnErrorTypes.CompleteStop ||
                            test.Properties.StopOnError == StopOnErrorTypes.CompleteStopNoRetry)
                    {
                        cNode.NodeProperties += 2;
                    }

               
            }
        }

        /// <summary>
        /// For tests only. The three branch-like actions add 4 when the first condition is Passed
        /// and 8 when it is Failed. Any other result adds neither bit, although NodeBranch is still
        /// filled in below.
        /// </summary>
        private static void GetQSPR2BranchOnInfo(BaseTest test, HIVEUI_CNode cNode)
        {
            if (!(test is FolderTest))
            {
                if (test.Properties.PostCondition != null)
                {
                    if (test.Properties.PostCondition.Action == PostConditionActions.Branch ||
                        test.Properties.PostCondition.Action == PostConditionActions.SkipToFirstTestAfterTheLoop ||
                        test.Properties.PostCondition.Action == PostConditionActions.SkipTheFolder)
                    {
                        if (test.Properties.PostCondition.Conditions[0].Result == TestResult.Passed)
                        {
                            cNode.NodeProperties += 4;
                        }
                    }
                }

                if (test.Properties.PostCondition != null)
                {
                    if (test.Properties.PostCondition.Action == PostConditionActions.Branch ||
                        test.Properties.PostCondition.Action == PostConditionActions.SkipToFirstTestAfterTheLoop ||
                        test.Properties.PostCondition.Action == PostConditionActions.SkipTheFolder)
                    {
                        if (test.Properties.PostCondition.Conditions[0].Result == TestResult.Failed)
                        {
                            cNode.NodeProperties += 8;
                        }
                    }
                }

                // NodeBranch holds the target test's name for Branch and fixed phrases for the two
                // skip actions. Every other case clears it to an empty string.
                if (test.Properties.PostCondition != null && test.Properties.PostCondition.Action == PostConditionActions.Branch)
                {
                    cNode.NodeBranch = test.Properties.PostCondition.BranchOnTestName;
                }
                else if (test.Properties.PostCondition != null && test.Properties.PostCondition.Action == PostConditionActions.SkipToFirstTestAfterTheLoop)
                {
                    cNode.NodeBranch = "First node out of current loop";
                }
                else if (test.Properties.PostCondition != null && test.Properties.PostCondition.Action == PostConditionActions.SkipTheFolder)
                {
                    cNode.NodeBranch = "First node out of current folder";
                }
                else
                {
                    cNode.NodeBranch = "";
                }
            }
        }

        /// <summary>
        /// Folders read FolderProperties.Scenarios and tests read Properties.Scenarios, and only
        /// the first loop condition is used. A BYCOUNT count adds 32 and stores the parsed count.
        /// "Loop Forever" adds 16 with a count of 0. LIST, STARTSTOPSTEP and BYTIME loops add 64
        /// and store the parameter name and value.
        /// </summary>
        private static void GetQSPR2LoopInfo(BaseTest test, HIVEUI_CNode cNode)
        {
            if (test is FolderTest)
            {
                if (((FolderTest)test).FolderProperties.Scenarios != null && ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT &&
                    (((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).OriginalValue != "Loop Forever"))
                {
                    ulong iCount;
                    // A failed parse leaves iCount at 0, but bit 32 is still added. Example: "10"
                    // gives 10, while "abc" gives 0.
                    ulong.TryParse(((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).OriginalValue, out iCount);
                    cNode.NodeLoopCount = iCount;
                    cNode.NodeProperties += 32;
                }
                else
                {
                    cNode.NodeLoopCount = 0;
                }

                // BYTIME loops are flagged as QSPR3 features by the scan, but once the user has
                // accepted the loss they are still written here with their raw value.
                if (((FolderTest)test).FolderProperties.Scenarios != null &&
                    (((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.LIST ||
                     ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP ||
                     ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYTIME))
                {
                    // A STARTSTOPSTEP value is wrapped as "SSS(...)". Example: "1,10,1" becomes
                    // "SSS(1,10,1)". LIST and BYTIME values are written as they are.
                    if (((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP)
                    {
                        cNode.NodeLoopParameterValue = string.Format("SSS({0})", 
                            ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).OriginalValue);
                    }
                    else
                    {
                        cNode.NodeLoopParameterValue = ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).OriginalValue;
                    }
                    cNode.NodeLoopParameterName = ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).ParamName;
                    cNode.NodeProperties += 64;
                }
                else
                {
                    cNode.NodeLoopParameterName = "";
                    cNode.NodeLoopParameterValue = "";
                }


                // Checked separately from the count branch above. A "Loop Forever" BYCOUNT loop
                // gets bit 16 and never bit 32.
                if (((FolderTest)test).FolderProperties.Scenarios != null && 
                    ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT &&
                    ((LoopCondition)((FolderTest)test).FolderProperties.Scenarios.LoopConditions[0]).OriginalValue == "Loop Forever")
                {
                    cNode.NodeProperties += 16;
                }
            }
            else
            {
                // Same rules as the folder branch, read from the test's own Scenarios.
                if (test.Properties.Scenarios != null && ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT && 
                    ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).OriginalValue != "Loop Forever")
                {
                    ulong iCount;
                    ulong.TryParse(((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).OriginalValue, out iCount);
                    cNode.NodeLoopCount = iCount;
                    cNode.NodeProperties += 32;
                }
                else
                {
                    cNode.NodeLoopCount = 0;
                }

                if (test.Properties.Scenarios != null && 
                        (((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.LIST || 
                         ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP ||
                         ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYTIME))
                {
                    // Same "SSS(...)" wrapping as for folders.
                    if (((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.STARTSTOPSTEP)
                    {
                        cNode.NodeLoopParameterValue = string.Format("SSS({0})", ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).OriginalValue);
                    }
                    else
                    {
                        cNode.NodeLoopParameterValue = ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).OriginalValue;
                    }
                    cNode.NodeLoopParameterName = ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).ParamName;
                    cNode.NodeProperties += 64;
                }
                else
                {
                    cNode.NodeLoopParameterName = "";
                    cNode.NodeLoopParameterValue = "";
                }


                // A forever loop on a test gets bit 16 and a count of 0.
                if (test.Properties.Scenarios != null && 
                        ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).LoopType == LoopTypes.BYCOUNT &&
                        ((LoopCondition)test.Properties.Scenarios.LoopConditions[0]).OriginalValue == "Loop Forever")
                {
                    cNode.NodeProperties += 16;
                }
            }
        }

        /// <summary>
        /// Both entries carry the folder's LinkLocation. The first is the file name entry and the
        /// second is the path entry, with display hint 1 and the "*.xti;*.htd" constraint. Each
        /// built entry's DataMode is overwritten after GetHIVEUIString has set it.
        /// </summary>
        private void AddQSPR2LinkedInfo(HIVEUI_Parameters dataTypeGroup, BaseTest test)
        {

            ParameterCls param = new ParameterCls();
            param.Name = "Linked File";
            param.DataType = DataType.String;
            param.Description = "Indicates the file name of the linked tree document.\n\n\n\nCreated: \n\nLast Modified: \n\nLast Accessed: \n\n";
            param.Value = ((FolderTest)test).FolderProperties.LinkLocation;
            param.NoOfElements = 1;
            HIVEUI_CStr cDataType = GetHIVEUIString(param, "string", test);
            cDataType.HIVEUI_CDataType.DataMode = (448);
             dataTypeGroup.DataTypes.Add(cDataType);

            param = new ParameterCls();
            param.Name = "Linked File Path";
            param.DataType = DataType.String;
            param.Description = "Indicates the linked file's path.";
            param.Value = ((FolderTest)test).FolderProperties.LinkLocation;
            param.NoOfElements = 1;
            HIVEUI_CStr pathDataType = GetHIVEUIString(param, "string", test);
            pathDataType.HIVEUI_CDataType.DataMode = (324);
            pathDataType.HIVEUI_CDataType.DisplayHint = 1;
            pathDataType.HIVEUI_CDataType.Constrains = "*.xti;*.htd";

            dataTypeGroup.DataTypes.Add(pathDataType);
            // Assigned rather than incremented, giving exactly the two entries added above.
            dataTypeGroup.NumOfElemnts = 2;
        }

        /// <summary>
        /// Looks at the containers registered on the ThisPC target, not at the nodes of the tree
        /// being saved. With no targets registered it returns true. Otherwise every container on
        /// that target must be of type HiveTest.
        /// </summary>
        private bool IsContainsHiveTestsOnly()
        {
            
            if (QTM.theRegistry.Targets.Count > 0)
            {
                QTMTarget mTarget = null;

                // The first ThisPC target found in the dictionary's enumeration order is used.
                foreach (QTMTarget target in QTM.theRegistry.Targets.Values)
                {
                    if (target.TargetType == QTMTargetType.ThisPC)
                    {
                        mTarget = target;
                        break;
                    }
                }

                foreach (QTMTestContainer container in mTarget.HashContainers.Values)
                {
                    if (container.ContainerType != QTMTestTypes.HiveTest)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// For each container on the ThisPC target, appends three entries: the module file name, a
        /// counter and the full path. Modules are numbered from 1. Example: two containers give
        /// "Module 1", "Module 1 Counter", "Module 1 Path", "Module 2" and so on.
        /// </summary>
        private void AddQSPR2ModulesInfo(HIVEUI_Parameters dataTypeGroup, BaseTest test)
        {
            if (QTM.theRegistry.Targets.Count > 0)
            {
                QTMTarget mTarget = null;

                foreach (QTMTarget target in QTM.theRegistry.Targets.Values)
                {
                    if (target.TargetType == QTMTargetType.ThisPC)
                    {
                        mTarget = target;
                        break;
                    }
                }

                {
                    int len = 1;
                    foreach (QTMTestContainer container in mTarget.HashContainers.Values)
                    {
                        ParameterCls param = new ParameterCls();
                        param.Name = string.Format("Module {0}", len);
                        param.DataType = DataType.String;
                        param.Description = "Indicates a DLL module currently use by a node in this tree.\n\n\n\nCreated: \n\nLast Modified: \n\nLast Accessed: \n\n\n\nDescription: \n\nFileName: \n\nVersion: \n\nCompany Name: \n\nCopyright: \n\n";
                        param.Value = Path.GetFileName(container.OriginalName);
                        param.NoOfElements = 1;

                        HIVEUI_CStr cDataType = GetHIVEUIString(param, "string", test);
                        cDataType.HIVEUI_CDataType.DataMode = (448);
                        dataTypeGroup.DataTypes.Add(cDataType);

                        param = new ParameterCls();
                        param.Name = string.Format("Module {0} Counter", len);
                        param.DataType = DataType.Int;
                        param.Description = "Indicates how many nodes in this tree use this DLL module.";
                        // The counter's value is fixed at "1" for every module, with limits of 0
                        // and 99. Actual usage is not counted here.
                        param.UpperLimit = "99";
                        param.LowerLimit = "0";
                        param.Value = "1";
                        param.NoOfElements = 1;
                        HIVEUI_CInt cInt = GetHIVEUIInt(param, "integer", test);
                        cInt.HIVEUI_CDataType.DataMode = (452);
                        cInt.Type = "1";
                        dataTypeGroup.DataTypes.Add(cInt);

                        param = new ParameterCls();
                        param.Name = string.Format("Module {0} Path", len);
                        param.DataType = DataType.String;
                        param.Description = "Indicates the DLL module's path.";
                        param.Value = container.OriginalName;
                        param.NoOfElements = 1;
                        // The hint is set on the parameter before the entry is built, so
                        // GetParamDetails uses it unless a SUITE declaration with the same key
                        // overrides it.
                        param.DisplayHint = 1;
                        HIVEUI_CStr pathDataType = GetHIVEUIString(param, "string", test);
                        pathDataType.HIVEUI_CDataType.DataMode = (324);
                        dataTypeGroup.DataTypes.Add(pathDataType);

                        len++;
                        
                    }

                    // Three entries per container, matching the three added in each pass of the
                    // loop.
                    dataTypeGroup.NumOfElemnts = mTarget.HashContainers.Values.Count * 3;
                }
            }
        }

        /// <summary>
        /// Appends the twelve fixed info entries to a test node, in a fixed order. Only the class
        /// name, node name, module, module path and bookkeeping values come from the test. The rest
        /// are constants. Each entry's DataMode is overwritten after it is built.
        /// </summary>
        private void AddQSPR2TestInfo(HIVEUI_Parameters dataTypeGroup, BaseTest test)
        {
            ParameterCls param = new ParameterCls();
            param.Name = "Target";
            param.DataType = DataType.String;
            param.Description = "Indicates the node's run target (This PC, Embedded, etc)";
            param.Value = " This PC";
            param.NoOfElements = 1;
            HIVEUI_CStr cDataType = GetHIVEUIString(param, "string", test);
            cDataType.HIVEUI_CDataType.DataMode = (332);
            dataTypeGroup.DataTypes.Add(cDataType);

            param = new ParameterCls();
            param.Name = "Test Class Version";
            param.DataType = DataType.String;
            param.Description = "Indicates the node's compiletime version string";
            param.Value = "\n{\nBuilt: \nModified:\nThis PC\n};";
            param.NoOfElements = 1;
            HIVEUI_CStr versionDataType = GetHIVEUIString(param, "string", test);
            versionDataType.HIVEUI_CDataType.DataMode = (332);
            dataTypeGroup.DataTypes.Add(versionDataType);

            param = new ParameterCls();
            param.Name = "Test Class Name";
            param.DataType = DataType.String;
            param.Description = "Indicates the node's class name";
            param.Value = test.Properties.RealName;
            param.NoOfElements = 1;
            HIVEUI_CStr classDataType = GetHIVEUIString(param, "string", test);
            classDataType.HIVEUI_CDataType.DataMode = (332);
            dataTypeGroup.DataTypes.Add(classDataType);

            param = new ParameterCls();
            param.Name = "Test Node ID";
            param.DataType = DataType.Int;
            param.Description = "Indicates the node's  runtime ID";
            param.UpperLimit = "0";
            param.LowerLimit = "0";
            param.Value =  "0";
            param.NoOfElements = 1;
            param.DisplayHint = 3;
            HIVEUI_CInt cInt = GetHIVEUIInt(param, "integer", test);
            cInt.HIVEUI_CDataType.DataMode = (332);
            // Data is set to "0" after GetHIVEUIInt has already set it, replacing whatever the
            // display-hint translation produced.
            cInt.Data = "0";
            cInt.Type = "1";
            dataTypeGroup.DataTypes.Add(cInt);


            param = new ParameterCls();
            param.Name = "Test Node Name";
            param.DataType = DataType.String;
            param.Description = "Indicates the node's UI name";
            param.Value = test.Properties.TestName;
            param.NoOfElements = 1;
            HIVEUI_CStr nameDataType = GetHIVEUIString(param, "string", test);
            nameDataType.HIVEUI_CDataType.DataMode = (332);
            dataTypeGroup.DataTypes.Add(nameDataType);


            param = new ParameterCls();
            param.Name = "Runtime Priority (-2 to +2)";
            param.DataType = DataType.Int;
            param.Description = "Indicates the node's thread run priority, normal is zero (0).";
            param.UpperLimit = "0";
            param.LowerLimit = "0";
            param.Value =  "0";
            param.NoOfElements = 1;
            param.DisplayHint = 3;
            HIVEUI_CInt priorityDataType = GetHIVEUIInt(param, "integer", test);
            priorityDataType.HIVEUI_CDataType.DataMode = (321);
            priorityDataType.Type = "1";
            priorityDataType.Data = "0";
            dataTypeGroup.DataTypes.Add(priorityDataType);


            param = new ParameterCls();
            param.Name = "Loop Iterations Completed";
            param.DataType = DataType.Int;
            param.Description = "Indicates the number of loops the node's run method was called, zero (0) if \"Loop Iterations Requested\" is zero (0).";
            param.UpperLimit = "0";
            param.LowerLimit = "0";
            param.Value = "0";
            param.NoOfElements = 1;
            param.DisplayHint = 3;
            HIVEUI_CInt iterationsDataType = GetHIVEUIInt(param, "integer", test);
            iterationsDataType.HIVEUI_CDataType.DataMode = (450);
            iterationsDataType.Type = "1";
            iterationsDataType.Data = "0";

            dataTypeGroup.DataTypes.Add(iterationsDataType);

            param = new ParameterCls();
            param.Name = "Loop Iterations Requested";
            param.DataType = DataType.Int;
            param.Description = "Indicates the number of loops the node's run method will be called.";
            param.UpperLimit = "0";
            param.LowerLimit = "0";
            param.Value =  "0";
            param.NoOfElements = 1;
            param.DisplayHint = 3;
            HIVEUI_CInt requestedDataType = GetHIVEUIInt(param, "integer", test);
            requestedDataType.HIVEUI_CDataType.DataMode = (321);
            requestedDataType.Type = "1";
            requestedDataType.Data = "0";
            dataTypeGroup.DataTypes.Add(requestedDataType);


            param = new ParameterCls();
            param.Name = "Fail Level";
            param.DataType = DataType.Int;
            param.Description = "The node's fail level (not implemented).";
            param.UpperLimit = "0";
            param.LowerLimit = "0";
            param.Value = "1";
            param.NoOfElements = 1;
            param.DisplayHint = 3;
            HIVEUI_CInt failTypeLevel = GetHIVEUIInt(param, "integer", test);
            failTypeLevel.HIVEUI_CDataType.DataMode = (325);
            failTypeLevel.Type = "1";
            failTypeLevel.Data = "1";
            dataTypeGroup.DataTypes.Add(failTypeLevel);
            
            param = new ParameterCls();
            param.Name = "Module";
            param.DataType = DataType.String;
            param.Description = "Indicates the node's residing DLL module.";
            // Both module entries come from the registry's module path for this test. The first
            // keeps only the file name.
            param.Value = Path.GetFileName(QTM.theRegistry.GetTestModulePath(test));
            param.NoOfElements = 1;
            HIVEUI_CStr moduleDataType = GetHIVEUIString(param, "string", test);
            moduleDataType.HIVEUI_CDataType.DataMode = (448);
            moduleDataType.HIVEUI_CDataType.DisplayHint = 0;  //No DisplayHint data          
            dataTypeGroup.DataTypes.Add(moduleDataType);

            param = new ParameterCls();
            param.Name = "Module Path";
            param.DataType = DataType.String;
            param.Description = "Indicates the node's residing DLL module path.";
            param.Value = QTM.theRegistry.GetTestModulePath(test);
            param.NoOfElements = 1;
            param.DisplayHint = 1;
            HIVEUI_CStr modulePathDataType = GetHIVEUIString(param, "string", test);
            modulePathDataType.HIVEUI_CDataType.DataMode = (452);
            dataTypeGroup.DataTypes.Add(modulePathDataType);

            param = new ParameterCls();
            param.Name = "Bookkeeping";
            param.DataType = DataType.String;
            param.Description = "This attribute anables this node to make branch decision with out beein part of the overall test result; as such is icon is always represented as pass after execution.";
            // Data is reset to the raw "Yes" or "No" after the entry is built. With DisplayHint 2,
            // GetDisplayHintStringValue turns every value except "0" into "Yes", so without this
            // reset a "No" would be written as "Yes".
            param.Value = (test.Properties.BookKeeping == true) ? "Yes" : "No";
            param.NoOfElements = 1;
            param.DisplayHint = 2;
            param.UpperLimit = "Yes";
            param.LowerLimit = "No";
            HIVEUI_CBool bookkeepingDataType = GetHIVEUIBool(param, "boolean", test);
            bookkeepingDataType.HIVEUI_CDataType.DataMode = (272);
            bookkeepingDataType.Type = "2";
            bookkeepingDataType.Data = param.Value;
            dataTypeGroup.DataTypes.Add(bookkeepingDataType);
        }
        
        /// <summary>
        /// Builds the entry header shared by every typed entry. DataMode is 1 + 256 = 257 for
        /// inputs and 2 + 128 + 256 = 386 for outputs, and callers may overwrite it afterwards.
        /// When a SUITE declaration exists for the module, class and parameter, its display hint
        /// and constraint replace the parameter's own.
        /// </summary>
        private HIVEUI_ParamDetails GetParamDetails(ParameterCls param, string qspr2DataType, BaseTest test)
        {
            HIVEUI_ParamDetails cParamDetails = new HIVEUI_ParamDetails();
            cParamDetails.ObjectSize =  44;
            cParamDetails.Schema     =  2147483657;
            cParamDetails.DataName = param.Name;
            cParamDetails.DataType = qspr2DataType;
            int flag = 1 + 256;
            if (param.IsOutput)
            {
                flag = 2 + 128 + 256;
            }
            cParamDetails.DataMode = flag;
            // A null or empty unit is written as "NONE".
            cParamDetails.DataUOM = string.IsNullOrEmpty(param.Unit) ? "NONE" : param.Unit;
            cParamDetails.DataRID = 0;
            cParamDetails.DataDescription = param.Description;
            string SUITEDeclaredName = string.Format("{0}__{1}__{2}",
                                QTM.theRegistry.GetTestModulePath(test).Trim().ToLower(),
                                test.Properties.RealName.Trim().ToLower(),
                                param.Name.ToString().Trim().ToLower());

            OriginalSUITEValue origValues;
            // GetBooleanType and GetDisplayHintStringValue read param.DisplayHint directly, not
            // the declared hint. The hint written into the entry can therefore differ from the
            // hint used to format its Data.
            if (HiveTest.SUITEDeclaredValues.TryGetValue(SUITEDeclaredName, out origValues))
            {
                cParamDetails.DisplayHint = origValues.SUITEDisplayHint;
                cParamDetails.Constrains = origValues.SUITEConstraint;
            }
            else
            {
                cParamDetails.DisplayHint = param.DisplayHint;
                cParamDetails.Constrains = param.Constraints;
            }
            cParamDetails.DisplayParent = param.ParentName;

            return cParamDetails;
        }

        /// <summary>
        /// The string entry's Data is the display text from GetDisplayHintStringValue, not
        /// necessarily the raw value.
        /// </summary>
        private HIVEUI_CStr GetHIVEUIString(ParameterCls param, string qspr2DataType, BaseTest test)
        {
            HIVEUI_CStr hivStr = new HIVEUI_CStr();
            hivStr.ObjectSize = 60;
            hivStr.Schema = 2147483652;

            hivStr.HIVEUI_CDataType = GetParamDetails(param, qspr2DataType, test);
            hivStr.Case = 0; //AKA 'not used'
            hivStr.NumberOfArrayElements =  param.NoOfElements;
            hivStr.Data = GetDisplayHintStringValue(param);

            
            return hivStr;
        }
        /// <summary>
        /// The integer entry's Type comes from GetIntType and is stored as a numeric string. The
        /// limits are copied from the parameter as they are.
        /// </summary>
        private HIVEUI_CInt GetHIVEUIInt(ParameterCls param, string qspr2DataType, BaseTest test)
        {
            HIVEUI_CInt hivInt = new HIVEUI_CInt();
            hivInt.ObjectSize = 68;
            hivInt.Schema = 2147483653;

            hivInt.HIVEUI_CDataType = GetParamDetails(param, qspr2DataType, test);
            hivInt.Type = GetIntType(param, test).ToString();

            hivInt.NumberOfArrayElements = param.NoOfElements;
            hivInt.Data = GetDisplayHintStringValue(param);
            hivInt.UpperLimit = param.UpperLimit;
            hivInt.LowerLimit = param.LowerLimit;


            return hivInt;
        }
        /// <summary>
        /// The double entry has no Type field. Its value and limits are filled in the same way as
        /// for the other types.
        /// </summary>
        private HIVEUI_CDouble GetHIVEUIDouble(ParameterCls param, string qspr2DataType, BaseTest test)
        {
            HIVEUI_CDouble hivDouble = new HIVEUI_CDouble();
            hivDouble.ObjectSize = 80;
            hivDouble.Schema = 2147483652;
            hivDouble.HIVEUI_CDataType = GetParamDetails(param, qspr2DataType, test);
            hivDouble.NumberOfArrayElements = param.NoOfElements;
            hivDouble.Data = GetDisplayHintStringValue(param);
            hivDouble.UpperLimit = param.UpperLimit;
            hivDouble.LowerLimit = param.LowerLimit;
            return hivDouble;
        }
        /// <summary>
        /// The boolean entry's Type comes from GetBooleanType, which reads only the parameter's own
        /// display hint.
        /// </summary>
        private HIVEUI_CBool GetHIVEUIBool(ParameterCls param, string qspr2DataType, BaseTest test)
        {
            HIVEUI_CBool hivBool = new HIVEUI_CBool();
            hivBool.ObjectSize = 68;
            hivBool.Schema = 2147483653;

            hivBool.HIVEUI_CDataType = GetParamDetails(param, qspr2DataType, test);
            hivBool.Type = GetBooleanType(param).ToString();

            hivBool.NumberOfArrayElements = param.NoOfElements;
            hivBool.Data = GetDisplayHintStringValue(param);
            hivBool.UpperLimit = param.UpperLimit;
            hivBool.LowerLimit = param.LowerLimit;
            return hivBool;
        }

        /// <summary>
        /// Uses the same lookup key as GetParamDetails. When no declaration exists, it falls back
        /// to the parameter's own display hint.
        /// </summary>
        private int GetOriginalDisplayHint(ParameterCls param, BaseTest test)
        {

            string SUITEDeclaredName = string.Format("{0}__{1}__{2}",
                                            QTM.theRegistry.GetTestModulePath(test).Trim().ToLower(),
                                            test.Properties.RealName.Trim().ToLower(),
                                            param.Name.ToString().Trim().ToLower());

            OriginalSUITEValue origValues;
            if (HiveTest.SUITEDeclaredValues.TryGetValue(SUITEDeclaredName, out origValues))
            {
                return origValues.SUITEDisplayHint;
            }

            return param.DisplayHint;
        }

        /// <summary>
        /// Returns 2 when the hint has bit 131072 set without the rest of the second mask, or the
        /// value starts with "0x" (in any case), and 0 for the second mask. Otherwise it returns 1.
        /// The tests are tried in order and the first match wins. A failure, such as a null value,
        /// is traced and gives 1.
        /// </summary>
        private int GetIntType(ParameterCls param, BaseTest test)
        {
            int intType = 1; //flag set.
            try
            {
                int deprecated_DiplayHint = GetOriginalDisplayHint(param, test);

                // Mask 196608 covers the 131072 and 65536 bits. Examples: hint 131072 gives 2,
                // hint 196608 gives 0, hint 65536 gives 1, and a value of "0X1F" gives 2 whatever
                // the hint is.
                if ((deprecated_DiplayHint & 196608) == 131072 ||
                    param.Value.ToLower().StartsWith("0x") == true)
                {
                    return 2; //DisplayAsHexOction
                }
                else if ((deprecated_DiplayHint & 196608) == 196608)
                {
                    return 0; //DisplayAsOction
                }

                return intType;
            }
            catch (Exception)
            {
                TraceMessage.Write(ToString(), " GetIntType for param " + param.Name + " failed.", TraceMessageType.Exception);
            }

            return intType;

        }

        /// <summary>
        /// Possible results are 0, 2 and 3. The 4096 and 8192 bits both set gives 0. With bit 2
        /// set, a single-entry constraint gives 2, and otherwise 4096, 8192 and 256 are tried in
        /// that order. Without bit 2, 4096 gives 2, 8192 gives 3, and anything else gives 2.
        /// Example: hint 8194 with no constraints gives 3.
        /// </summary>
        private int GetBooleanType(ParameterCls param)
        {
            int boolTypeOneOToCheckBoxNoComboBox = 2; //CheckBox

            try
            {
                if ((param.DisplayHint & 12288) == 12288)
                {
                    return 0; //Combo Box
                }

                if ((param.DisplayHint & 2) == 2)
                {
                    if (!string.IsNullOrEmpty(param.Constraints))
                    {
                        if (param.Constraints.Split(';').Length == 1)
                        {
                            return boolTypeOneOToCheckBoxNoComboBox; //CheckBox
                        }
                    }

                    if ((param.DisplayHint & 4096) == 4096)
                    {
                        return 2; //Combo Box
                    }
                    else if ((param.DisplayHint & 8192) == 8192)
                    {
                        return 3; //Combo Box
                    }
                    else if ((param.DisplayHint & 256) == 256)
                    {
                        return 2; //Combo Box
                    }
                    
                    
                }
                else
                {

                    if ((param.DisplayHint & 4096) == 4096)
                    {
                       return 2; //Combo Box
                    }
                    else if ((param.DisplayHint & 8192) == 8192)
                    {
                        return 3; //Combo Box
                    }

                    return boolTypeOneOToCheckBoxNoComboBox; //CheckBox

                }
            }
            catch (Exception)
            {
                TraceMessage.Write(ToString(), " GetBooleanType for param " + param.Name + " failed.", TraceMessageType.Exception);
            }

            return boolTypeOneOToCheckBoxNoComboBox;

        }

        /// <summary>
        /// Turns the stored value into display text using the first rule that matches, in order:
        /// bits 1 and 2 both set, exactly 2, the 4096 and 8192 bits both set, bit 2, 4096, 8192,
        /// 256 and then 8. Anything else returns the raw value. The two-way rules treat only "0" as
        /// false. Example: "1" and "5" both become "Yes" when the hint is exactly 2.
        /// </summary>
        private string GetDisplayHintStringValue(ParameterCls param)
        {
            string value = param.Value;
            try
            {
                if ((param.DisplayHint & 3) == 3)
                {
                    value = param.Value;
                }
                else if (param.DisplayHint == 2) // TestFormFlags.MultipleChoice =2
                {
                    value = param.Value == "0" ? "No" : "Yes";
                }
                else if ((param.DisplayHint & 12288) == 12288)
                {
                    value = param.Value == "0" ? "False" : "True";
                }
                else if ((param.DisplayHint & 2) == 2)
                {

                    // A single-entry constraint keeps the raw value. Otherwise a label pair is
                    // chosen from the flags, defaulting to False/True. Example: hint 4098 with no
                    // constraints and value "0" gives "No".
                    if (!string.IsNullOrEmpty(param.Constraints) && param.Constraints.Split(';').Length == 1)
                    {
                        value = param.Value;
                    }
                    else
                    {
                        string[] constraints = "False;True".Split(';');
                        if ((param.DisplayHint & 4096) == 4096)
                        {
                            constraints = "No;Yes".Split(';');
                        }
                        else if ((param.DisplayHint & 8192) == 8192)
                        {
                            constraints = "Off;On".Split(';');
                        }
                        else if ((param.DisplayHint & 256) == 256)
                        {
                            constraints = "No;Yes".Split(';');
                        }

                        value = param.Value == "0" ? constraints[0] : constraints[1]; //Append the param.Value between index [0] False and index [1] True or Yes and no
                    }

                }
                else if ((param.DisplayHint & 4096) == 4096)
                {
                    value = param.Value == "0" ? "No" : "Yes";
                }
                else if ((param.DisplayHint & 8192) == 8192)
                {
                    value = param.Value == "0" ? "Off" : "On";
                }
                else if ((param.DisplayHint & 256) == 256)
                {

                    // The value is an index into the ';'-separated constraint list, and the entry
                    // found there is passed to GetConstraintNamePart. Example: constraints
                    // "A=0;B=1" with value "1" picks "B=1", which becomes "1". A non-numeric value
                    // is returned as it is, and an index out of range falls into the catch.
                    List<string> constraints = new List<string>(param.Constraints.Split(';'));
                    int index = 0;
                    if (Int32.TryParse(param.Value, out index))
                    {
                        value = constraints[index];
                        value = GetConstraintNamePart(value);
                    }
                    else
                    {
                        value = param.Value;
                    }

                }
                else if ((param.DisplayHint & 8) == 8)
                {
                     // Used only when no constraint contains any of = , . : -. The value is then
                     // an index into the list. Example: "Low;Mid;High" with value "2" gives
                     // "High". Constraints that do contain a delimiter keep the raw value.
                     List<string> constraints = new List<string>(param.Constraints.Split(';'));
                     if (IsConstraintsHaveOnePart(constraints))
                     {
                            int index = 0;
                            // A failed parse leaves the index at 0, so the first constraint is
                            // used.
                            Int32.TryParse(param.Value, out index);
                            value = constraints[index];

                         // For Int parameters, the entry chosen by index is then replaced by the
                         // first constraint that contains the value as a substring, if there is
                         // one. Example: "X;Y;Z10" with value "1" picks "Y" by index and then
                         // "Z10" by substring.
                         if (String.IsNullOrEmpty(value) ||
                             (param.DataType == DataType.Int && constraints[0].Trim().Split('=').Length == 1))
                         {
                             foreach (string line in constraints)
                             {
                                 if (line.Contains(param.Value))
                                 {
                                     value = line;
                                     break;
                                 }
                             }
                         }

                         string[] leftRight = value.Trim().Split('=');
                         if ( leftRight.GetLength(0) > 1)
                         {
                            foreach (string s_name_value in constraints)
                            {
                                if ( s_name_value.Split('=').Length > 1)
                                {
                                    if (s_name_value.Split('=')[1] == param.Value)
                                    {
                                        value = s_name_value;
                                        break;
                                    }
                                }
                            }

                            leftRight = value.Trim().Split('=');
                            if ( leftRight.Length > 1)
                             {
                                foreach (string right in constraints)
                                {
                                      string[] leftRightPart2 = right.Trim().Split('=');
                                      if (leftRightPart2.Length > 1 && leftRightPart2[1] == leftRight[1])
                                      {
                                          value = leftRightPart2[1];
                                          break;
                                      }
                                }
                             }
                         }

                     }
                     else
                     {
                         value = param.Value;
                     }
                     
                }
                else
                {
                    value = param.Value;  //Editable            
                }
            }
            catch (Exception ex)
            {                  
                    TraceMessage.Write(ToString(), "GetDisplayHintStringValue" + ex.Message, TraceMessageType.Exception);
                    // On any failure, the raw value is returned in place of display text.
                    value = string.Copy(param.Value);  
            }

            return value;

        }

        /// <summary>
        /// Returns false as soon as any entry, once trimmed, contains one of = , . : -. Example:
        /// "Low;1.5" returns false because of the dot. An empty list returns true.
        /// </summary>
        private static bool IsConstraintsHaveOnePart(List<string> list)
        {
            foreach (string line in list)
            {
                char[] delimiterChars = { '=', ',','.',':','-' };
                string[] leftRight = line.Trim().Split(delimiterChars);
                if (leftRight.GetLength(0) > 1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits on the same delimiters and returns the second piece. Example: "Fast-2" gives "2"
        /// and "B=1" gives "1". A value with no delimiter is returned unchanged unless it contains
        /// a space.
        /// </summary>
        private static string GetConstraintNamePart(string paramValue)
        {
            char[] delimiterChars = { '=', ',', '.', ':', '-' };
            string[] leftRight = paramValue.Trim().Split(delimiterChars);
            if (leftRight.GetLength(0) > 1)
            {
                paramValue = leftRight[1];
            }
            else
            {
                string[] leftRightNumString = paramValue.Trim().Split(' ');
                if (leftRightNumString.GetLength(0) > 1)
                {
                    paramValue = leftRight[1];
                }
            }
            return paramValue;
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "target" is kept while "Target" is dropped.
        /// Several of these names are the entries AddQSPR2TestInfo appends to every test.
        /// </summary>
        private bool IsRemoveInternalParam(string sParName)
        {
            if( sParName == "Locked" ||
                sParName == "Linked to another document" ||
                sParName == "Embedded" ||
                sParName == "Exempt" ||
                sParName == "Ok to loop" ||
                sParName == "Anonymous" ||
                sParName == "Singleton" ||
                sParName == "Proxy" ||
                sParName == "Immortal" ||
                sParName == "Must run" ||
                sParName == "Branch on" ||
                sParName == "Branch to" ||
                sParName == "Branch on fail to" ||
                sParName == "Stop on warning" ||
                sParName == "Stop on" ||
                sParName == "Serial on target" ||
                sParName == "Serial (global)" ||
                sParName == "Skip checksum query" ||
                sParName == "Skip run sequence" ||
                //added internal-QTM-Data
                sParName == "Node ID" ||
                sParName == "Node type" ||
                sParName == "Node name" ||
                sParName == "Node description" ||
                sParName == "Loop type" ||
                sParName == "Count down value" ||
                sParName == "Parameter name" ||
                sParName == "Parameter value" ||
                sParName == "Current loop" ||
                sParName == "Debug" ||
                sParName == "Target" ||
                sParName == "Test Class Version" ||
                sParName == "Test Class Name" ||
                sParName == "Test Node ID" ||
                sParName == "Test Node Name" ||
                sParName == "Runtime Priority (-2 to +2)" ||
                sParName == "Loop Iterations Completed" ||
                sParName == "Loop Iterations Requested" ||
                sParName == "Fail Level" ||
                sParName == "Module" ||
                sParName == "Module Path" ||
                sParName == "Bookkeeping" ||
                sParName == "Bookkeeping")
                        
                    return true;

            return false;
        }
        
    }
}
