/*
 * Adds tests from the test registry into the test tree, and lets outside callers act on tree nodes
 * by name: reading loop values, renaming, synchronizing, setting parameter limits and running.
 * AddTest and AddTestExcelUpload first check an AddTestInfo and find the destination node. They
 * then look up the registry entry with GetRegistryTestNode, load its container if needed, and pass
 * it to AddNewNode, which builds the typed test object and chooses its slot in a TestList. Most
 * name-driven methods follow one pattern: clear TestTreeSelectionManager, select Root, turn the
 * name into a pattern with GetRegexMatchString, and call SearchNodes in a loop, reading each hit
 * from SelectedTests[0]. Because of this, calling them changes the current selection. Smaller
 * helpers check cleanup-folder placement, ancestry, test-case membership and test-plan
 * eligibility, and copy parent or global logging settings onto a node.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprTestObjects.Tests.Script;
using RALNOZA.QsprTestObjects.Tests.LabVIEW;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using RALNOZA.QsprTestObjects.Tests.Hive;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QsprTestObjects.Tests.TestPlan;
using RALNOZA.ZaldaLin.Libraries.XMLTestParser;
using RALNOZA.QsprApplication.GlobalData;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprApplication;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Controls;
using RALNOZA.QsprShared.Files;
using RALNOZA.ZaldaLin.Libraries.QSPR.Measurements;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMTargetHelper;
using RALNOZA.QsprTestObjects.Tests.SubTests;
using RALNOZA.ZaldaLin.Libraries.QSPR.Technology;
using RALNOZA.QsprShared.Controls.UserControls.Dialogs;
using MenuItem = System.Windows.Controls.MenuItem;
using UserControl = System.Windows.Controls.UserControl;
using SplashLibrary;
using RALNOZA.QsprTestObjects.Tests;
using RALNOZA.QsprTestObjects.XML;
using RALNOZA.QsprTestObjects.Loops;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using System.Security;
using System.CodeDom;
using System.Diagnostics.Eventing.Reader;
using QTM.QSPR5;
using RALNOZA.QsprShared.Modeless;
using System.Security.Permissions;
using System.Security.RightsManagement;
using RALNOZA.QsprTestObjects.MtssModule;
using File = System.IO.File;
using DataFormats = System.Windows.DataFormats;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;
using RALNOZA.QsprTestObjects.ValgenTables;
using RALNOZA.QsprTestObjects.Tests.Messages;
using System.Windows.Shell;
using RALNOZA.QsprTestObjects.Loops.DotNetForm;
using System.Windows.Interop;


namespace RALNOZA.QTMApplication
{
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the loop values of the loop named loopRowInfo.LoopName as one display string.
        /// The test is found either by index through TestNodesColl or by a name search over the
        /// tree, and the value from the last matching loop condition found is the one returned.
        /// </summary>
        internal string GetLoopValues(LoopRowInfo loopRowInfo)
        {
            // Stays empty if no matching loop condition is found, so callers get "" rather than
            // null in that case.
            string loopValues = "";
            try
            {
                // Precondition: the root must hold at least one test and loopRowInfo must carry a
                // non-empty TestName; otherwise the exception below is raised, logged by the catch
                // block and rethrown.
                if (((FolderTest)Root).TestList.Count > 0 && (loopRowInfo is object) && !string.IsNullOrEmpty(loopRowInfo.TestName))
                {
                    // In index mode TestName holds a key for TestNodesColl instead of a name to
                    // search for.
                    if (loopRowInfo.IsTestIndex)
                    {
                        var testindex = TestNodesColl[loopRowInfo.TestName];
                        if (testindex is object)
                        {
                            var scenarios = testindex.Properties.Scenarios;
                            if (scenarios is object && scenarios.LoopConditions is object)
                            {
                                foreach (LoopCondition loopcondition in scenarios.LoopConditions)
                                {
                                    // Every condition is checked, so if several share the
                                    // LoopName, the later one overwrites loopValues.
                                    if (loopcondition.LoopName == loopRowInfo.LoopName)
                                    {
                                        if (loopcondition.LoopType == LoopTypes.ParamList)
                                        {
                                            // ParamList values are joined with commas: for three
                                            // values whose display strings are d0, d1 and d2, the
                                            // result is "d0,d1,d2", with no trailing comma because
                                            // the first value is assigned and not appended.
                                            for (int i = 0, loopTo = loopcondition.LoopValues.Count - 1; i <= loopTo; i++)
                                            {
                                                if (i == 0)
                                                {
                                                    loopValues = loopcondition.GetDisplayString(Root, loopcondition.LoopValues[i].ToString());
                                                }
                                                else
                                                {
                                                    loopValues = loopValues + "," + loopcondition.GetDisplayString(Root, loopcondition.LoopValues[i].ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Loop types other than ParamList already provide
                                            // their values as a single string.
                                            loopValues = loopcondition.LoopValuesAsString;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An index that TestNodesColl does not resolve ends the call with
                            // null, before any selection is cleared.
                            return default;
                        }
                    }

                    // The index path does not return here, so the search below also runs. A hit
                    // from the search overwrites the value found by index.
                    TestTreeSelectionManager.ClearSelections();

                    // The pattern is written back into the caller's loopRowInfo, so the caller
                    // sees the changed TestName after the call.
                    loopRowInfo.TestName = GetRegexMatchString(loopRowInfo.TestName);

                    BaseTest testNode = Root;
                    TestTreeSelectionManager.SelectTest(testNode, false, false);
                    const WorkspaceConfig.SearchOptions searchOptions = WorkspaceConfig.SearchOptions.None;
                    // Each pass starts from the node found last, and the loop continues while
                    // SearchNodes returns true. Every matching node is scanned in the same way as
                    // in the index path.
                    while (SearchNodes(testNode, loopRowInfo.TestName, searchOptions, false))
                    {
                        testNode = TestTreeSelectionManager.SelectedTests[0];
                        if (testNode is object && testNode.Properties.Scenarios is object && testNode.Properties.Scenarios.LoopConditions is object)
                        {
                            var scenarios = testNode.Properties.Scenarios;
                            foreach (LoopCondition loopcondition in scenarios.LoopConditions)
                            {
                                if (loopcondition.LoopName == loopRowInfo.LoopName)
                                {
                                    if (loopcondition.LoopType == LoopTypes.ParamList)
                                    {
                                        for (int i = 0, loopTo1 = loopcondition.LoopValues.Count - 1; i <= loopTo1; i++)
                                        {
                                            if (i == 0)
                                            {
                                                loopValues = loopcondition.GetDisplayString(Root, loopcondition.LoopValues[i].ToString());
                                            }
                                            else
                                            {
                                                loopValues = loopValues + "," + loopcondition.GetDisplayString(Root, loopcondition.LoopValues[i].ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        loopValues = loopcondition.LoopValuesAsString;
                                    }
                                }
                            }
                        }
                    }
                    // Holds the value from the last matching node reached, or the index-path value
                    // if the search matched nothing.
                    return loopValues;
                }
                else
                {
                    throw new Exception("TestName or LoopRowInfo object is not valid.");
                }
            }
            catch (Exception ex)
            {
                // The log text names EnableLoopRow, not this method. The exception is rethrown so
                // the caller still sees the failure.
                TraceMessage.Write(ToString(), "EnableLoopRow failed, " + ex.Message, TraceMessageType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Same flow as AddTest, but the destination node comes in as an argument instead of being
        /// looked up by index, and the tree view list is not refreshed afterwards. Returns the new
        /// node's Index, or null when AddNewNode refuses the placement.
        /// </summary>
        public string AddTestExcelUpload(AddTestInfo newTestInfo, BaseTest node)
        {
            // destinationIndex only needs to be non-null here; it is not used to find the node.
            if (!string.IsNullOrEmpty(newTestInfo.realName) && newTestInfo.newTestName is object && newTestInfo.destinationIndex is object && node is object)
            {
                if (node is object && !(node is RootTest))
                {
                    // AddNewNode reads Expanded to choose between placing inside the folder and
                    // beside it. Before or After collapse the folder so the new test becomes a
                    // sibling, and any other position expands it so the test goes inside.
                    if (node is FolderTest)
                    {
                        if (newTestInfo.position == Position.After || newTestInfo.position == Position.Before)
                        {
                            node.Properties.Expanded = false;
                        }
                        else
                        {
                            node.Properties.Expanded = true;
                        }
                    }
                    else if (newTestInfo.position != Position.Before)
                    {
                        // A plain test cannot hold children, so every position except Before
                        // becomes After. For example, First on a test becomes After. This changes
                        // the caller's newTestInfo.
                        newTestInfo.position = Position.After;
                    }

                    QTMTest testReg = null;
                    BaseTest testNode = null;
                    QTMTestContainer containerNode = null;
                    // Exact, case-sensitive match on the registry name. Starting with both refs
                    // null makes the scan begin at the first container and test.
                    if (GetRegistryTestNode(newTestInfo.realName, true, false, ref testReg, ref containerNode))
                    {
                        if (!containerNode.Loaded)
                        {
                            // The container is loaded before the node is built; AddNewNode reads
                            // container data from the registry.
                            LoadContainer(containerNode, false);
                        }

                        // Set before AddNewNode so other tree code can tell that this insert came
                        // from the registry; AddNewNode sets it as well.
                        bDragFromRegistry = true;
                        if (AddNewNode(node, testReg, out testNode, newTestInfo.position))
                        {
                            // An empty newTestName keeps the name the registry test was created
                            // with.
                            if (newTestInfo.newTestName != "")
                            {
                                testNode.Properties.TestName = newTestInfo.newTestName;
                            }

                            // Both change flags are raised so the tree and its data collection are
                            // treated as modified.
                            TreeChanged = true;
                            TreeChangedDataCollection = true;
                            ResetTestTree(testNode);
                            return testNode.Index;
                        }
                    }
                    else
                    {
                        throw new Exception(newTestInfo.realName + " node can't be found in the test registry tree.");
                    }
                }
                else
                {
                    throw new Exception("A valid test node was not selected. Valid nodes are tests or folders, excluding the root node.");
                }
            }
            else
            {
                throw new Exception("RealName, TestName, and/or DestinationIndex object(s) are not valid.");
            }

            // Reached only when AddNewNode returns false; the caller then gets null instead of an
            // index.
            return default;
        }

        /// <summary>
        /// Adds the registry test named realName next to, or inside, the node whose index is
        /// destinationIndex. Returns the new node's Index, or null when AddNewNode refuses the
        /// placement. Invalid input throws.
        /// </summary>
        public string AddTest(AddTestInfo newTestInfo)
        {
            if (!string.IsNullOrEmpty(newTestInfo.realName) && newTestInfo.newTestName is object && newTestInfo.destinationIndex is object)
            {
                // The destination comes from the index collection, so an unknown index yields no
                // node and falls through to the exception below.
                var node = TestNodesColl[newTestInfo.destinationIndex];
                if (node is object && !(node is RootTest))
                {
                    if (node is FolderTest)
                    {
                        if (newTestInfo.position == Position.After || newTestInfo.position == Position.Before)
                        {
                            node.Properties.Expanded = false;
                        }
                        else
                        {
                            node.Properties.Expanded = true;
                        }
                    }
                    else if (newTestInfo.position != Position.Before)
                    {
                        newTestInfo.position = Position.After;
                    }

                    QTMTest testReg = null;
                    BaseTest testNode = null;
                    QTMTestContainer containerNode = null;
                    if (GetRegistryTestNode(newTestInfo.realName, true, false, ref testReg, ref containerNode))
                    {
                        if (!containerNode.Loaded)
                        {
                            LoadContainer(containerNode, false);
                        }

                        bDragFromRegistry = true;
                        if (AddNewNode(node, testReg, out testNode, newTestInfo.position))
                        {
                            if (newTestInfo.newTestName != "")
                            {
                                testNode.Properties.TestName = newTestInfo.newTestName;
                            }

                            TreeChanged = true;
                            TreeChangedDataCollection = true;
                            ResetTestTree(testNode);

                            // Rebuilds the tree view list from a copy of the root's top-level
                            // list, so the new node appears in the view.
                            RefreshTreeViewList(((FolderTest)Root).TestList.ToList());
                            return testNode.Index;
                        }
                    }
                    else
                    {
                        throw new Exception(newTestInfo.realName + " node can't be found in the test registry tree.");
                    }
                }
                else
                {
                    throw new Exception("A valid test node was not selected. Valid nodes are tests or folders, excluding the root node.");
                }
            }
            else
            {
                throw new Exception("RealName, TestName, and/or DestinationIndex object(s) are not valid.");
            }

            return default;
        }

        /// <summary>
        /// Builds a test object of the registry test's container type and inserts it relative to
        /// parentNode according to insertPosition. isTestStep changes which branch handles folders
        /// and test cases. Returns false when the placement is refused or any step throws.
        /// </summary>
        public bool AddNewNode(BaseTest parentNode, QTMTest registryTest, out BaseTest newTest, Position insertPosition, bool isTestStep = false)
        {
            // newTest is assigned before the insertion, so it can be non-null even when the method
            // returns false after an exception.
            newTest = null;

            TraceMessage.Write(ToString(), "AddNewNode", TraceMessageType.Info);

            try
            {
                // useListAdd inserts into parentNode's own list, and useNodeBeforeAdd inserts into
                // parentNode's parent list as a sibling. If neither flag is set, the test is
                // appended to parentNode.
                bool useListAdd = false;
                bool useNodeBeforeAdd = false;
                int addAtPos = 0;

                bDragFromRegistry = true;

                // Get the test from the registry based on index
                QTMTest registryTestFromCollection = registryTest;

                QTMTestContainer parentContainer = new QTMTestContainer();
                // The freshly created container is replaced by the out argument. It supplies the
                // container type, its name (used as a file path below) and its target name.
                RegistryRoot.GetContainerForTest(registryTestFromCollection.Name, registryTestFromCollection.TargetName, out parentContainer);
                // Only these five container types produce a test; for any other type newTest stays
                // null.
                switch (parentContainer.ContainerType)
                {
                    case QTMTestTypes.HiveTest:
                        {
                            // The DLL name is the last backslash segment of the container name;
                            // for example, "Tests\Lib\foo.dll" gives "foo.dll".
                            string[] temp = parentContainer.Name.Split('\\');
                            HiveTest newTestHive = new HiveTest(registryTest.Name, parentContainer.TargetName, Root);
                            newTestHive.HiveProperties.DLLName = temp[temp.Length - 1];
                            ApplyParameterLogging(newTestHive);
                            newTest = newTestHive;
                            break;
                        }

                    case QTMTestTypes.ScriptTest:
                        {
                            var newTestScript = new ScriptTest(registryTestFromCollection.Name, parentContainer.TargetName, Root);
                            ApplyParameterLogging(newTestScript);
                            newTest = newTestScript;
                            break;
                        }

                    case QTMTestTypes.LabVIEWTest:
                        {
                            var newTestLabView = new LabVIEWTest(registryTestFromCollection.Name, parentContainer.TargetName, Root);
                            ApplyParameterLogging(newTestLabView);
                            newTest = newTestLabView;
                            break;
                        }

                    case QTMTestTypes.DotNetTest:
                        {
                            var newTestDotNet = new DotNetTest(registryTestFromCollection.Name, parentContainer.TargetName, Root);
                            // The container name is read as a file path, and its file version is
                            // stored as the minimum DLL version the test expects.
                            var verInfo = FileVersionInfo.GetVersionInfo(parentContainer.Name);
                            newTestDotNet.DotNetProperties.MinDllVersion = verInfo.FileVersion;
                            newTestDotNet.DotNetProperties.DllName = Path.GetFileName(verInfo.FileName);
                            ApplyParameterLogging(newTestDotNet);
                            newTest = newTestDotNet;
                            break;
                        }
                    case QTMTestTypes.DotNetTestEx:
                        {
                            // Unlike DotNetTest, this type gets no DLL name or version from the
                            // container file.
                            var newTestDotNet = new DotNetTestEx(registryTestFromCollection.Name, parentContainer.TargetName, Root);
                            ApplyParameterLogging(newTestDotNet);
                            newTest = newTestDotNet;
                            break;
                        }
                }

                if (newTest is object)
                {
                    newTest.Properties.CheckStateTest = System.Windows.Forms.CheckState.Checked;
                }

                // In a test plan tree, a test that is not allowed in a plan only triggers this
                // warning. The insert still goes ahead.
                if (Root.RootProperties.TreeType == TreeTypes.TestPlan && !newTest.Properties.CanAddToTestPlan && !CanAddToTestPlan(parentNode, newTest))
                {
                    AppMessageDialog.Show("Warning: This test is not set to add into a testplan. It should be put into a testcase.", "QSPR - Message Center", 
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, 
                        System.Windows.Forms.DialogResult.OK, MessageDialogType.Grey);
                }

                // At the root, an expanded tree puts the test first unless Last is asked for. A
                // collapsed root always appends, so Before and After never apply at this level.
                if (parentNode == Root)
                {
                    if (parentNode.Properties.Expanded == true)
                    {
                        if (insertPosition == Position.Last)
                        {
                            addAtPos = ((FolderTest)parentNode).TestList.Count;
                            useListAdd = true;
                        }
                        else
                        {
                            addAtPos = 0;
                            useListAdd = true;
                        }
                    }
                    else
                    {
                        addAtPos = ((FolderTest)parentNode).TestList.Count;
                        useListAdd = true;
                    }
                }
                else if (parentNode is FolderTest && !isTestStep || (parentNode is TestCaseTest && (isTestStep || ((FolderTest)parentNode as TestCaseTest).TestList.Count == 0)))
                {
                    // An expanded or empty folder takes First and Last as inside positions, and
                    // takes After and Before as positions beside the folder in its parent's list.
                    if (parentNode.Properties.Expanded == true || ((FolderTest)parentNode).TestList.Count == 0)
                    {
                        if (insertPosition == Position.Last)
                        {
                            addAtPos = ((FolderTest)parentNode).TestList.Count;
                            useListAdd = true;
                        }
                        else if (insertPosition == Position.First)
                        {
                            addAtPos = 0;
                            useListAdd = true;
                        }
                        else if (parentNode.Parent == Root && !(newTest is FolderTest))
                        {
                            // A non-folder may not become a sibling of a top-level folder, so
                            // After or Before on such a folder is refused.
                            return false;
                        }
                        else if (insertPosition == Position.After)
                        {
                            // Example: if the folder is at index 2 of its parent, After gives 3
                            // and Before gives 2.
                            addAtPos = parentNode.Parent.TestList.IndexOf(parentNode) + 1;
                            useNodeBeforeAdd = true;
                        }
                        else if (insertPosition == Position.Before)
                        {
                            addAtPos = parentNode.Parent.TestList.IndexOf(parentNode);
                            useNodeBeforeAdd = true;
                        }
                    }
                    else if (parentNode.Parent is RootTest && !(newTest is FolderTest))
                    {
                        // A collapsed top-level folder cannot take a non-folder beside it. First
                        // or Last put the test at the start inside the folder instead.
                        if (insertPosition == Position.After || insertPosition == Position.Before)
                        {
                            return false;
                        }
                        else
                        {
                            addAtPos = 0;
                            useListAdd = true;
                        }
                    }
                    else if (insertPosition == Position.After)
                    {
                        addAtPos = parentNode.Parent.TestList.IndexOf(parentNode) + 1;
                        useNodeBeforeAdd = true;
                    }
                    else if (insertPosition == Position.Before)
                    {
                        addAtPos = parentNode.Parent.TestList.IndexOf(parentNode);
                        useNodeBeforeAdd = true;
                    }
                    else
                    {
                        // For a collapsed nested folder, First or Last place the test right after
                        // the folder in the parent's list. This happens by switching parentNode to
                        // the parent.
                        addAtPos = parentNode.Parent.TestList.IndexOf(parentNode) + 1;
                        parentNode = parentNode.Parent;
                        useListAdd = true;
                    }
                }
                else if (insertPosition == Position.After) // No Parent
                {
                    // Plain tests, folders when isTestStep is set, and non-empty test cases
                    // without isTestStep always place the new test beside parentNode. Before puts
                    // it in front; every other position puts it after.
                    addAtPos = parentNode.Parent.TestList.IndexOf(parentNode) + 1;
                    useNodeBeforeAdd = true;
                }
                else if (insertPosition == Position.Before)
                {
                    addAtPos = parentNode.Parent.TestList.IndexOf(parentNode);
                    useNodeBeforeAdd = true;
                }
                else
                {
                    addAtPos = parentNode.Parent.TestList.IndexOf(parentNode) + 1;
                    parentNode = parentNode.Parent;
                    useListAdd = true;
                }

                // A list insert never lands after a cleanup folder that directly precedes the
                // slot. Example: with [A, B, Cleanup], Last gives 3; item 2 is the cleanup folder,
                // so the slot becomes 2 and the list ends as [A, B, New, Cleanup].
                if (useListAdd)
                {
                    if ((addAtPos > 0))
                    {
                        BaseTest temptest = ((FolderTest)parentNode).TestList[addAtPos - 1];
                        // Only the one item just before the slot is checked.
                        if (addAtPos > 0 && temptest is FolderTest && ((FolderTest)temptest).FolderProperties.IsCleanupFolder)
                        {
                            addAtPos -= 1;
                        }
                    }

                    ((FolderTest)parentNode).TestList.Insert(addAtPos, newTest);
                    newTest.Parent = (FolderTest)parentNode;
                }
                else if (useNodeBeforeAdd)
                {
                    // Sibling inserts use the index computed above as is, without the
                    // cleanup-folder check.
                    parentNode.Parent.TestList.Insert(addAtPos, newTest);
                    newTest.Parent = parentNode.Parent as FolderTest;
                }
                else
                {
                    ((FolderTest)parentNode).TestList.Add(newTest);
                    // Reached only when no branch set a flag, which needs an expanded or empty
                    // folder and a position other than First, Last, After or Before.
                    newTest.Parent = (FolderTest)parentNode;
                }

                // The global registration status is marked changed as well as the tree.
                GlobalStatus.RegistrationStatus.TreeChanged = true;

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false, so callers see a refused insert and no
                // exception.
                TraceMessage.Write(ToString(), "AddNewNode " + ex.Message, TraceMessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Searches the first registry target's containers for a test named realName and returns
        /// its container and test through the refs. Non-null refs make the scan resume after that
        /// test, so repeated calls can step through matches.
        /// </summary>
        public bool GetRegistryTestNode(string realName, bool matchCase, bool partialMatch, ref QTMTest testNode, ref QTMTestContainer containerNode)
        {
            if (RegistryRoot.Targets.Count > 0)
            {
                // Only Target[0] is searched, even when more targets exist.
                var target = RegistryRoot.Target[0];
                bool bFoundTestNode = false;
                int nStartContainer = 0;

                if (containerNode is object)
                {
                    // A given container starts the scan there instead of at the first container.
                    nStartContainer = target.TestContainers.IndexOf(containerNode);
                }

                for (int i = nStartContainer; i < target.TestContainers.Count; i++)
                {
                    var tempContainer = target.TestContainers[i];
                    int nStartTest = 0;
                    // A given test sets the start index in each container scanned and marks that
                    // start to be skipped. If IndexOf returns -1 in a container that does not hold
                    // it, j starts at -1, the -1 is the skipped index, and the whole container is
                    // still scanned.
                    if (testNode is object)
                    {
                        nStartTest = tempContainer.Tests.IndexOf(testNode);
                        bFoundTestNode = true;
                    }

                    for (int j = nStartTest; j < tempContainer.Tests.Count; j++)
                    {
                        if (!(bFoundTestNode == true && j == nStartTest))
                        {
                            var cont = tempContainer.Tests[j] as QTMTest;
                            string tempName = cont.Name;

                            // .NET test names are compared by their last dot-separated part; for
                            // example, "Ns.Class.Method" is compared as "Method".
                            if (tempContainer.ContainerType == QTMTestTypes.DotNetTest || tempContainer.ContainerType == QTMTestTypes.DotNetTestEx)
                            {
                                if (tempName.Contains('.'))
                                {
                                    string[] temp = null;
                                    temp = tempName.Split('.');
                                    tempName = temp[temp.Length - 1];
                                }
                            }

                            // partialMatch matches when the name contains realName, in a
                            // case-sensitive or lower-cased form. Otherwise the whole name must
                            // equal realName, with case ignored when matchCase is false.
                            if (partialMatch)
                            {
                                if (matchCase)
                                {
                                    if (tempName.Contains(realName))
                                    {
                                        containerNode = tempContainer;
                                        testNode = cont;
                                        return true;
                                    }
                                }
                                else
                                {
                                    if (tempName.ToLower().Contains(realName.ToLower()))
                                    {
                                        containerNode = tempContainer;
                                        testNode = cont;
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                if (string.Compare(tempName, realName, !matchCase) == 0)
                                {
                                    containerNode = tempContainer;
                                    testNode = cont;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // The refs are left as they were when nothing matches.
            return false; // Node not found
        }

        /// <summary>
        /// Tells whether node1 is an ancestor of node2 by walking node2's Parent chain upward.
        /// Example: with chain node2 → P → G, asking for G fails at node2, recurses with P, and
        /// succeeds because P.Parent is G. The walk reaches false at a node with no parent.
        /// </summary>
        private bool ContainsNode(BaseTest node1, BaseTest node2)
        {
            TraceMessage.Write(ToString(), "ContainsNode", TraceMessageType.Info);

            try
            {
                if (node2.Parent is null)
                {
                    return false;
                }

                if (node2.Parent.Equals(node1))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ContainsNode " + ex.Message, TraceMessageType.Error);
            }
            return ContainsNode(node1, node2.Parent);
        }

        /// <summary>
        /// Decides whether a drop is allowed when nodeTag may be a cleanup folder. Any other tag is
        /// always allowed.
        /// </summary>
        private bool IsValidCleanupFolderPosition(object nodeTag, BaseTest DroppedNode)
        {
            if (!(nodeTag is FolderTest))
            {
                return true;
            }

            if (!((FolderTest)nodeTag).FolderProperties.IsCleanupFolder)
            {
                return true;
            }

            // A cleanup folder may not go where IsBeforeNonCleanupFolder reports true for the
            // target node.
            if (IsBeforeNonCleanupFolder(DroppedNode))
            {
                return false;
            }

            // Otherwise, the target must have a parent, be collapsed, and sit directly below a
            // node that has no parent itself, such as the root.
            if (DroppedNode.Parent is null || DroppedNode.Properties.Expanded || ((BaseTest)DroppedNode.Parent).Parent is object)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Makes a moved node inherit its parent's restrictive settings: disabled logging, and the
        /// ToolTest, FolderMustRun and TreeMustRun flags. Settings are only ever tightened and
        /// never relaxed. Returns true whenever the parent has any of these, even if the node
        /// already matched. The node must already have a parent.
        /// </summary>
        private bool ApplyParentProperties(BaseTest tDragged)
        {
            bool newLocationBetterThanOld = false;

            if (!((BaseTest)tDragged.Parent).Properties.LoggingEnabled)
            {
                tDragged.Properties.LoggingEnabled = false;
                newLocationBetterThanOld = true;
            }

            if (((BaseTest)tDragged.Parent).Properties.ToolTest)
            {
                tDragged.Properties.ToolTest = true;
                newLocationBetterThanOld = true;
            }

            if (((BaseTest)tDragged.Parent).Properties.FolderMustRun)
            {
                tDragged.Properties.FolderMustRun = true;
                newLocationBetterThanOld = true;
            }

            if (((BaseTest)tDragged.Parent).Properties.TreeMustRun)
            {
                tDragged.Properties.TreeMustRun = true;
                newLocationBetterThanOld = true;
            }

            return newLocationBetterThanOld;
        }

        /// <summary>
        /// True when the node belongs to a test case. A test case itself is not counted as inside
        /// one.
        /// </summary>
        private static bool IsNodeInsideTestCase(BaseTest node)
        {
            if (node is TestCaseTest)
            {
                return false;
            }
            else
            {
                BaseTest tempNode = node;
                return !(tempNode.TestCase is null);
            }
        }

        /// <summary>
        /// Returns true only when the node belongs to a test case whose status is anything other
        /// than Approved. It returns false both without a test case and with an approved one.
        /// </summary>
        private static bool IsNodeApprovedTestCase(BaseTest node)
        {
            {
                BaseTest tempNode = node;
                return tempNode.TestCase is object && !(tempNode.TestCase.TestCaseProperties.Status == ApprovalStates.Approved);
            }
        }

        /// <summary>
        /// The checks run in order. A new test case is always allowed, even under a test case.
        /// Anything else under a test case is refused. Folders are allowed. A DotNetTest is allowed
        /// if flagged for test plans or marked as a setup or teardown step. Everything else is
        /// refused.
        /// </summary>
        private static bool CanAddToTestPlan(BaseTest ParentNode, BaseTest NewNode)
        {
            if (NewNode is TestCaseTest)
            {
                return true;
            }

            if (ParentNode is TestCaseTest)
            {
                return false;
            }

            if (NewNode is FolderTest)
            {
                return true;
            }

            if (NewNode is DotNetTest)
            {
                var temp = NewNode as DotNetTest;
                if (((TestProperties)temp.DotNetProperties).CanAddToTestPlan)
                {
                    return true;
                }

                if (((TestProperties)temp.DotNetProperties).IsSetupTestStep)
                {
                    return true;
                }

                if (((TestProperties)temp.DotNetProperties).IsTearDownTestStep)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the global include list and then the exclude list to the test's parameters. A
        /// name in both lists therefore gets the exclude call last.
        /// </summary>
        private void ApplyParameterLogging(BaseTest tTest)
        {
            // Apply Global Include Parameters
            foreach (string str in TTInfo.GlobalIncludeList)
                tTest.Properties.Parameters.DataLogging(str, true);

            // Apply Global Exclude Parameters
            foreach (string str in TTInfo.GlobalExcludeList)
                tTest.Properties.Parameters.DataLogging(str, false);
        }

        /// <summary>
        /// RunDebugTests takes no node argument, so what it runs depends on state outside this
        /// handler.
        /// </summary>
        private void testContextMenu_Run_Test_Click(object sender, RoutedEventArgs e)
        {
            object testNode = ((MenuItem)sender).DataContext;
            RunDebugTests();
        }

        /// <summary>
        /// Renames every node matching CurrTestName. Returns true if at least one match was found,
        /// and false on empty names or an exception, which is logged.
        /// </summary>
        public bool RenameNode(TestInfo testInfo)
        {
            try
            {
                if (!string.IsNullOrEmpty(testInfo.CurrTestName) && !string.IsNullOrEmpty(testInfo.NewTestName))
                {
                    bool bTestFoundAndRenamed = false;

                    TestTreeSelectionManager.ClearSelections();

                    TestTreeSelectionManager.SelectTest(Root, false, false);

                    // The pattern replaces CurrTestName in the caller's testInfo.
                    testInfo.CurrTestName = GetRegexMatchString(testInfo.CurrTestName);

                    BaseTest testNode = Root;
                    const WorkspaceConfig.SearchOptions searchOptions = WorkspaceConfig.SearchOptions.None;
                    // Each match found is renamed, and the next search starts from it.
                    while (SearchNodes(testNode, testInfo.CurrTestName, searchOptions, false))
                    {
                        bTestFoundAndRenamed = true;
                        testNode = TestTreeSelectionManager.SelectedTests[0];
                        if (testNode is object)
                        {
                            testNode.Properties.TestName = testInfo.NewTestName;
                        }
                    }

                    return bTestFoundAndRenamed;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "RenameNode failed, " + ex.Message, TraceMessageType.Error);
            }

            return false;
        }

        /// <summary>
        /// Selects each node matching testName and calls Synchronize on it. An empty name
        /// synchronizes the root once. An exception is logged and returned as Result false.
        /// </summary>
        public CallbackResultInfo SyncTest(string testName)
        {
            CallbackResultInfo resultInfo;
            resultInfo = new CallbackResultInfo();

            try
            {
                TestTreeSelectionManager.ClearSelections();

                if (!string.IsNullOrEmpty(testName))
                {
                    TestTreeSelectionManager.SelectTest(Root, false, false);

                    BaseTest testNode = Root;

                    testName = GetRegexMatchString(testName);
                    const WorkspaceConfig.SearchOptions searchOptions = WorkspaceConfig.SearchOptions.None;
                    while (SearchNodes(testNode, testName, searchOptions, false))
                    {
                        testNode = TestTreeSelectionManager.SelectedTests[0];
                        if (testNode is object)
                        {
                            resultInfo.Result = true;
                            // Synchronize runs once per match, with the matching node selected.
                            Synchronize(null);
                        }
                    }
                }
                else
                {
                    TestTreeSelectionManager.SelectTest(Root, false, false);

                    resultInfo.Result = true;

                    Synchronize(null);
                }

                return resultInfo;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SyncTest failed, " + ex.Message, TraceMessageType.Error);
            }

            resultInfo.Result = false;
            return resultInfo;
        }

        /// <summary>
        /// Sets lower and/or upper limits of one parameter, either on the test at an index or on
        /// every test matching a name. Result is true when the last update reports no error. Bad
        /// input or an empty tree returns false with no message.
        /// </summary>
        internal CallbackResultInfo SetTestParamLimits(ParamInfo paramInfo)
        {
            CallbackResultInfo resultInfo;
            resultInfo = new CallbackResultInfo();

            try
            {
                if (!string.IsNullOrEmpty(paramInfo.ParameterName) && !string.IsNullOrEmpty(paramInfo.TestName) && ((FolderTest)Root).TestList.Count > 0)
                {
                    TestTreeSelectionManager.ClearSelections();

                    TestTreeSelectionManager.SelectTest(Root, false, false);

                    // In index mode, TestName is a key for TestNodesColl, as in GetLoopValues.
                    if (paramInfo.IsTestIndex)
                    {
                        var testindex = TestNodesColl[paramInfo.TestName];
                        if (testindex is object)
                        {
                            // The parameter is updated only if the test has it. Otherwise Message
                            // keeps whatever it held before.
                            if (testindex.Properties.Parameters.HasParameter(paramInfo.ParameterName, true, out string foundParamName))
                                resultInfo.Message = UpdateParamLimits(paramInfo, testindex);
                            if (string.IsNullOrEmpty(resultInfo.Message.ToString()))
                            {
                                resultInfo.Result = true;
                            }
                            else
                            {
                                resultInfo.Result = false;
                            }
                        }
                        else
                        {
                            resultInfo.Message = "SetTestParamLimits failed, invalid test index specified";
                            resultInfo.Result = false;
                        }
                        return resultInfo;
                    }
                    else
                    {
                        // The pattern is written back into the caller's paramInfo.
                        paramInfo.TestName = GetRegexMatchString(paramInfo.TestName);

                        BaseTest testNode = Root;
                        const WorkspaceConfig.SearchOptions searchOptions = WorkspaceConfig.SearchOptions.None;
                        while (SearchNodes(testNode, paramInfo.TestName, searchOptions, false))
                        {
                            testNode = TestTreeSelectionManager.SelectedTests[0];
                            // Every match that has the parameter is updated. Message is
                            // overwritten each time, so it reflects the last updated test.
                            if (testNode is object && testNode.Properties.Parameters.HasParameter(paramInfo.ParameterName, true, out string foundParamName))
                            {
                                resultInfo.Message = UpdateParamLimits(paramInfo, testNode);
                            }
                        }

                        if (string.IsNullOrEmpty(resultInfo.Message.ToString()))
                        {
                            resultInfo.Result = true;
                        }
                        else
                        {
                            resultInfo.Result = false;
                        }

                        return resultInfo;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SetTestParamLimits failed, " + ex.Message, TraceMessageType.Error);
            }

            resultInfo.Result = false;
            return resultInfo;
        }

        /// <summary>
        /// Sets the limits that paramInfo supplies; an empty limit string leaves that limit
        /// unchanged. Returns "" on success or an error text. If the upper limit fails, a lower
        /// limit already set stays in place.
        /// </summary>
        private string UpdateParamLimits(ParamInfo paramInfo, BaseTest temp)
        {
            try
            {
                if (!string.IsNullOrEmpty(paramInfo.LowerLimit))
                {
                    temp.Properties.Parameters.SetParamLowerLimit(paramInfo.ParameterName, paramInfo.LowerLimit, paramInfo.Index);
                }

                if (!string.IsNullOrEmpty(paramInfo.UpperLimit))
                {
                    temp.Properties.Parameters.SetParamUpperLimit(paramInfo.ParameterName, paramInfo.UpperLimit, paramInfo.Index);
                }
            }
            catch (Exception ex)
            {
                // Example: for a parameter named Vdd this gives "Failed to update parameter Vdd;
                // Error <message>: ".
                return string.Format("Failed to update parameter {0}; Error {1}: ", paramInfo.ParameterName, ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Runs the root when TestName is empty. Otherwise it runs the first node matching
        /// TestName. Result and Message report the outcome.
        /// </summary>
        internal CallbackResultInfo RunTest(string TestName)
        {
            CallbackResultInfo resultInfo;
            resultInfo = new CallbackResultInfo { Result = false };

            try
            {
                // No name means the whole tree: the root is selected and run.
                if (string.IsNullOrEmpty(TestName))
                {
                    TestTreeSelectionManager.ClearSelections();

                    TestTreeSelectionManager.SelectTest(Root, false, false);
                    resultInfo.Result = RunDebugTests();

                    resultInfo.Message = "Root test ran.";
                    return resultInfo;
                }

                // With a name but an empty root list, the method returns Result false with no
                // message.
                if (((FolderTest)Root).TestList.Count > 0)
                {
                    TestTreeSelectionManager.ClearSelections();

                    TestTreeSelectionManager.SelectTest(Root, false, false);

                    string searchName = GetRegexMatchString(TestName);

                    // The search starts from the root, which was just selected.
                    BaseTest testNode = TestTreeSelectionManager.SelectedTests[0];
                    const WorkspaceConfig.SearchOptions searchOptions = WorkspaceConfig.SearchOptions.None;
                    // Only the first match is run, unlike the loops in the other name-based
                    // methods.
                    if (SearchNodes(testNode, searchName, searchOptions, false))
                    {
                        testNode = TestTreeSelectionManager.SelectedTests[0];
                        if (testNode is object)
                        {
                            resultInfo.Result = RunDebugTests();
                            resultInfo.Message = TestName + " ran.";
                            return resultInfo;
                        }
                    }
                    resultInfo.Result = false;
                    resultInfo.Message = "RunTest failed: testName was not found in the tree.";
                }
            }
            catch (Exception ex)
            {
                resultInfo.Result = false;
                resultInfo.Message = ex.Message;
                TraceMessage.Write(ToString(), "RunTest failed, " + ex.Message, TraceMessageType.Error);
            }

            return resultInfo;
        }
    }
}
