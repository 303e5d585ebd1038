/*
 * Builds pasted or imported tests into this tree and deletes nodes from it. IncludeNodes puts the
 * incoming test or tree into a folder shell. ConstructPasteTree then walks that shell in two
 * passes: it gives every node a fresh GUID Index, keeps the old value in OriginalIndex, and
 * rewrites pre-condition, loop and post-condition references from old to new indices. AddNewNode
 * inserts the result, taken as the only child of a scratch "Temp" folder, relative to the drop
 * node. Check states are then derived upward from children and pushed down into folders. The
 * bLoadingTree and importingTrees flags are set true while a build runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprTestObjects.Tests.Base;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Interaction logic for TTDWpfTreeView.xaml
    /// </summary>
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Pastes one test or folder relative to DroppedNode. For a folder, a new FolderTest with
        /// the same name receives the same child objects (they are not copies), plus the source's
        /// config, link, check-state and error-code values. A non-folder test is used as it is.
        /// destinationName is not read here.
        /// </summary>
        private void IncludeNodes(QsprTestObjects.Tests.Base.BaseTest DroppedNode, QsprTestObjects.Tests.Base.BaseTest test, QTMInterface.Position insertPosition, string destinationName)
        {
            QsprShared.Trace.TraceMessage.Write(this.ToString(), "IncludeNodes", QsprShared.Trace.TraceMessageType.Enter);

            try
            {
                // Starts as the passed test; it is replaced only when the test is a folder.
                QsprTestObjects.Tests.Base.BaseTest testNode = test;

                // Set before the build and reset once AddNewNode has returned.
                bLoadingTree = true;

                //Folder test does not clone
                if (test is QsprTestObjects.Tests.Base.FolderTest)
                {
                    // Children are added by reference, so the shell and the source folder share
                    // the same child test objects.
                    QsprTestObjects.Tests.Base.FolderTest anotherFolder = new QsprTestObjects.Tests.Base.FolderTest(test.Properties.TestName);

                    foreach (QsprTestObjects.Tests.Base.BaseTest eachTest in (test as QsprTestObjects.Tests.Base.FolderTest).TestList)
                    {
                        anotherFolder.Add(eachTest);
                    }

                    // These values are copied one by one so the shell keeps the source folder's
                    // config and link identity. The later link and check-state logic reads them
                    // from the shell.
                    anotherFolder.FolderProperties.ConfigLocation = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.ConfigLocation;
                    anotherFolder.FolderProperties.ConfigChecksum = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.ConfigChecksum;
                    anotherFolder.Properties.CheckStateTest = (test as QsprTestObjects.Tests.Base.FolderTest).Properties.CheckStateTest;
                    anotherFolder.FolderProperties.LinkRoot = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkRoot;
                    anotherFolder.FolderProperties.LinkLocation = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkLocation;
                    anotherFolder.FolderProperties.LinkChecksum = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkChecksum;
                    anotherFolder.FolderProperties.LinkTreeID = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkTreeID;
                    anotherFolder.FolderProperties.LinkSiteKey = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkSiteKey;
                    anotherFolder.FolderProperties.LinkSiteTreeID = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkSiteTreeID;
                    anotherFolder.FolderProperties.LinkRegisteredMachine = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkRegisteredMachine;
                    anotherFolder.FolderProperties.LinkTreeStringID = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.LinkTreeStringID;
                    anotherFolder.FolderProperties.IsLinkActive = (test as QsprTestObjects.Tests.Base.FolderTest).FolderProperties.IsLinkActive;
                    anotherFolder.Properties.TestErrorCode = (test as QsprTestObjects.Tests.Base.FolderTest).Properties.TestErrorCode;

                    testNode = anotherFolder;
                }

                {
                    // Scratch parent: CreatePasteTree adds testNode to this new, empty folder, so
                    // TestList[0] below is the rebuilt node.
                    QsprTestObjects.Tests.Base.FolderTest tFolder = new QsprTestObjects.Tests.Base.FolderTest();
                    tFolder.Properties.TestName = "Temp";
                    
                    // While this flag is true, CreatePasteTree calls ApplyParameterLogging on
                    // every leaf test it visits.
                    importingTrees = true;
                    // this.Root is the lookup tree, so references in the pasted nodes are matched
                    // by OriginalIndex within this control's own root. aslink is false, so
                    // SkipWhenLinked is ignored.
                    this.ConstructPasteTree(tFolder, testNode, this.Root, false);
                    importingTrees = false;

                    // A failed insert is reported only by a dialog. The method still resets
                    // bLoadingTree and updates check states.
                    if (!this.AddNewNode(DroppedNode, tFolder.TestList[0], insertPosition))
                    {
                        AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, MessageDialogType.Critical);
                    }

                    bLoadingTree = false;

                    // For a non-empty folder target, the update starts from its first child, so
                    // the folder's own state is re-derived from its children. Otherwise it starts
                    // from the drop node itself.
                    if (DroppedNode is QsprTestObjects.Tests.Base.FolderTest && (DroppedNode as QsprTestObjects.Tests.Base.FolderTest).TestList.Count > 0)
                    {
                        this.UpdateCheckState((DroppedNode as QsprTestObjects.Tests.Base.FolderTest).TestList[0]);
                    }
                    else
                    {
                        this.UpdateCheckState(DroppedNode);
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and swallowed, so the caller gets no signal that the paste
                // failed.
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "IncludeNodes " + exp.Message, QsprShared.Trace.TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Runs CreatePasteTree over the whole subtree first, then UpdatePostConditionIndices as a
        /// second walk. By the time post-condition references are looked up, every node in the
        /// subtree already has its OriginalIndex set. Pre-condition and loop references are
        /// rewritten during the first walk, node by node, in visiting order.
        /// </summary>
        private void ConstructPasteTree(QsprTestObjects.Tests.Base.FolderTest Parent, QsprTestObjects.Tests.Base.BaseTest copiedTest, QsprTestObjects.Tests.Base.RootTest originalRoot, bool aslink)
        {
            QsprShared.Trace.TraceMessage.Write(this.ToString(), "ConstructPasteTree", QsprShared.Trace.TraceMessageType.Enter);

            try
            {
                this.CreatePasteTree(Parent, copiedTest, originalRoot, aslink);
                this.UpdatePostConditionIndices(copiedTest, originalRoot);
            }
            catch (Exception exp)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "ConstructPasteTree " + exp.Message, QsprShared.Trace.TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Recursive. The Contains check adds copiedTest only at the top call. In recursive calls
        /// the child already belongs to Parent, the folder whose TestList the caller is
        /// enumerating, so nothing is added to a list while it is being looped over.
        /// </summary>
        private void CreatePasteTree(QsprTestObjects.Tests.Base.FolderTest Parent, QsprTestObjects.Tests.Base.BaseTest copiedTest, QsprTestObjects.Tests.Base.RootTest originalRoot, bool aslink)
        {
            if (!Parent.TestList.Contains(copiedTest))
            {
                Parent.TestList.Add(copiedTest);
            }
            QsprTestObjects.Tests.Base.BaseTest afterSetNode = copiedTest;
            // On a link paste, tests flagged SkipWhenLinked start unchecked.
            if (aslink && copiedTest.Properties.SkipWhenLinked)
            {
                copiedTest.Properties.CheckStateTest = System.Windows.Forms.CheckState.Unchecked;
            }

            // The old Index is saved before the new GUID replaces it. Example: a pre-condition
            // that points to "A", where test A now has Index "G1", is found through
            // FindTestWithOrigIndex("A") and rewritten to "G1".
            copiedTest.OriginalIndex = copiedTest.Index;
            copiedTest.Index = Guid.NewGuid().ToString();

            // Only this node's own pre-condition and loop references are handled here. Its
            // children are handled when the recursion reaches them.
            this.UpdatePreConditionIndices(copiedTest, originalRoot);
            this.UpdateLoopIndices(copiedTest, originalRoot);

            try
            {
                // Writes RetryCount to 0 and back to its old value, so the property setter runs
                // with the final value unchanged. Any exception here is ignored and does not stop
                // the build.
                if (copiedTest.Properties.RetryCount > 0)
                {
                    int tcount = copiedTest.Properties.RetryCount;

                    copiedTest.Properties.RetryCount = 0;
                    copiedTest.Properties.RetryCount = tcount;                    
                }
            }
            catch
            {
            }

            // Registers the node under its new Index. DeleteNode later reads this collection by
            // index to show node paths.
            TestNodesColl[copiedTest.Index] = afterSetNode;

            ApplyLeftIcons(afterSetNode);

            // Folders pass themselves down as Parent and recurse into each child. Only leaf tests
            // get the test image and, during imports, parameter logging.
            if (copiedTest is QsprTestObjects.Tests.Base.FolderTest)
            {
                foreach (QsprTestObjects.Tests.Base.BaseTest test in (copiedTest as QsprTestObjects.Tests.Base.FolderTest).TestList)
                {
                    test.Parent = (copiedTest as QsprTestObjects.Tests.Base.FolderTest);

                    this.CreatePasteTree(afterSetNode as QsprTestObjects.Tests.Base.FolderTest, test, originalRoot, aslink);
                }
            }
            else
            {
                afterSetNode.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);

                if (this.importingTrees)
                {
                    ApplyParameterLogging(copiedTest);
                }
            }
        }

        /// <summary>
        /// Rewrites TestIndex in two lists, Scenarios.LoopConditions and
        /// Scenarios.Condition.Conditions, using the test whose OriginalIndex matches. Blank
        /// indices and indices with no match stay unchanged. Nothing happens when Scenarios is
        /// null.
        /// </summary>
        private void UpdateLoopIndices(QsprTestObjects.Tests.Base.BaseTest copiedTest, QsprTestObjects.Tests.Base.RootTest originalRoot)
        {
            if (copiedTest.Properties.Scenarios != null)
            {
                foreach (QsprTestObjects.Loops.LoopCondition condition in copiedTest.Properties.Scenarios.LoopConditions)
                {
                    if (!string.IsNullOrWhiteSpace(condition.TestIndex))
                    {
                        QsprTestObjects.Tests.Base.BaseTest test = originalRoot.FindTestWithOrigIndex(condition.TestIndex);
                        if (test != null)
                        {
                            condition.TestIndex = test.Index;
                        }
                    }
                }

                QsprTestObjects.Loops.ScenarioCondition loopCondition;
                QsprTestObjects.Tests.Base.BaseTest loopTest;
                if (copiedTest.Properties.Scenarios.Condition != null && copiedTest.Properties.Scenarios.Condition.Conditions.Count > 0)
                {
                    foreach (QsprTestObjects.TestConditions.BaseCondition condition in copiedTest.Properties.Scenarios.Condition.Conditions)
                    {
                        // Every entry in Condition.Conditions is taken to be a ScenarioCondition.
                        // If one is not, the cast throws and ConstructPasteTree's handler catches
                        // it, which ends the build at that point.
                        loopCondition = (QsprTestObjects.Loops.ScenarioCondition)condition;
                        if (!string.IsNullOrWhiteSpace(loopCondition.TestIndex))
                        {
                            loopTest = originalRoot.FindTestWithOrigIndex(loopCondition.TestIndex);
                            if (loopTest != null)
                            {
                                loopCondition.TestIndex = loopTest.Index;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same mapping as the loop update, applied to PreCondition.Conditions. An unmatched or
        /// blank TestIndex is kept as it is.
        /// </summary>
        private void UpdatePreConditionIndices(QsprTestObjects.Tests.Base.BaseTest copiedTest, QsprTestObjects.Tests.Base.RootTest originalRoot)
        {
            if (copiedTest.Properties.PreCondition != null)
            {
                foreach (QsprTestObjects.TestConditions.TestPreCondition eachPreCondition in copiedTest.Properties.PreCondition.Conditions)
                {
                    if (!string.IsNullOrWhiteSpace(eachPreCondition.TestIndex))
                    {
                        QsprTestObjects.Tests.Base.BaseTest foundTest = originalRoot.FindTestWithOrigIndex(eachPreCondition.TestIndex);
                        if (foundTest != null)
                        {
                            eachPreCondition.TestIndex = foundTest.Index;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the pre-condition and loop updates, which CreatePasteTree calls for each node,
        /// this method recurses through folders itself. ConstructPasteTree calls it once, after all
        /// new indices exist. Entries in PostCondition.Conditions are read as TestPreCondition
        /// objects.
        /// </summary>
        private void UpdatePostConditionIndices(QsprTestObjects.Tests.Base.BaseTest copiedTest, QsprTestObjects.Tests.Base.RootTest originalRoot)
        {
            // update the dependant test (post condition) index
            if (copiedTest.Properties.PostCondition != null)
            {
                foreach (QsprTestObjects.TestConditions.TestPreCondition eachPreCondition in copiedTest.Properties.PostCondition.Conditions)
                {
                    if (!string.IsNullOrWhiteSpace(eachPreCondition.TestIndex))
                    {
                        QsprTestObjects.Tests.Base.BaseTest foundTest = originalRoot.FindTestWithOrigIndex(eachPreCondition.TestIndex);
                        if (foundTest != null)
                        {
                            eachPreCondition.TestIndex = foundTest.Index;
                        }
                    }
                }
            }

            if (copiedTest is QsprTestObjects.Tests.Base.FolderTest)
            {
                foreach (QsprTestObjects.Tests.Base.BaseTest folderTest in (copiedTest as QsprTestObjects.Tests.Base.FolderTest).TestList)
                {
                    this.UpdatePostConditionIndices(folderTest, originalRoot);
                }
            }
        }

        /// <summary>
        /// Refreshes Check State of the nodes accordingly after the check state of the 
        /// Node is being changed. 
        /// </summary>
        /// <param name="checkNode"> BaseTest</param>
        private void UpdateCheckState(QsprTestObjects.Tests.Base.BaseTest checkNode)
        {
            try
            {
                QsprTestObjects.Tests.Base.BaseTest rNode = checkNode;

                // Walks upward: the parent's state is re-derived from its children, then the same
                // update runs on the parent, and so on up to the node with no Parent. Example: a
                // parent with two Checked children and one Unchecked child becomes Indeterminate.
                if (checkNode.Parent != null)
                {
                    System.Windows.Forms.CheckState state = this.UpdateParentCheckedState(checkNode.Parent);
                    if (state != checkNode.Parent.Properties.CheckStateTest)
                    {
                        checkNode.Parent.Properties.CheckStateTest = state;
                    }

                    UpdateCheckState(checkNode.Parent);
                }
                
                // Only a folder without an active link (IsLinkActive null or false) and with a
                // definite state pushes that state to its direct children. For ancestors reached
                // through the recursion this changes nothing, because their state was just derived
                // from those same children. In effect only the starting folder pushes its state
                // down.
                if (checkNode is RALNOZA.QsprTestObjects.Tests.Base.FolderTest)
                {
                    if (((checkNode as RALNOZA.QsprTestObjects.Tests.Base.FolderTest).FolderProperties.IsLinkActive == null)
                        ||( ((bool)(checkNode as RALNOZA.QsprTestObjects.Tests.Base.FolderTest).FolderProperties.IsLinkActive ) == false))
                    {
                        if ((checkNode.Properties.CheckStateTest == System.Windows.Forms.CheckState.Checked) ||
                            (checkNode.Properties.CheckStateTest == System.Windows.Forms.CheckState.Unchecked))
                        {
                            this.CheckFolderNodes(checkNode as FolderTest, rNode.Properties.CheckStateTest);
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "UpdateCheckState " + exp.Message, QsprShared.Trace.TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Any Indeterminate child returns Indeterminate at once. Otherwise, all children Checked
        /// gives Checked, none Checked gives Unchecked, and a mix gives Indeterminate. An empty
        /// folder yields Checked, because 0 == 0 is tested first. Example: 3 children, 3 Checked,
        /// gives Checked; 1 of 3 Checked gives Indeterminate.
        /// </summary>
        private System.Windows.Forms.CheckState UpdateParentCheckedState(FolderTest node)
        {
            int childNodes = node.TestList.Count;
            int checkedChild = 0;

            foreach (BaseTest eachNode in node.TestList)
            {
                if (eachNode.Properties.CheckStateTest == System.Windows.Forms.CheckState.Indeterminate)
                {
                    return System.Windows.Forms.CheckState.Indeterminate;
                }
                else if (eachNode.Properties.CheckStateTest == System.Windows.Forms.CheckState.Checked)
                {
                    checkedChild++;
                }
            }

            if (childNodes == checkedChild)
            {
                return System.Windows.Forms.CheckState.Checked;
            }
            else if (checkedChild == 0)
            {
                return System.Windows.Forms.CheckState.Unchecked;
            }

            return System.Windows.Forms.CheckState.Indeterminate;
        }

        #region Check State

        /// <summary>
        /// Sets the state on direct children only, without recursing, and leaves test steps
        /// unchanged.
        /// </summary>
        private void CheckFolderNodes(QsprTestObjects.Tests.Base.FolderTest checkNode, System.Windows.Forms.CheckState checkState)
        {
            QsprShared.Trace.TraceMessage.Write(this.ToString(), "CheckFolderNodes", QsprShared.Trace.TraceMessageType.Enter);
            
            try
            {
                if (checkNode.TestList.Count > 0)
                {
                    foreach (QsprTestObjects.Tests.Base.BaseTest test in checkNode.TestList)
                    {
                        if (!test.IsTestStep)
                        {
                            test.Properties.CheckStateTest = checkState;
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "CheckFolderNodes " + exp.Message, QsprShared.Trace.TraceMessageType.Exception);
            }
        }

        #endregion Check State

        #region Link

        /// <summary>
        /// Returns the stored value as a string, or an empty string when the key is absent.
        /// </summary>
        private static string GetHashValue(System.Collections.Hashtable hash, string key)
        {
            if (hash.Contains(key))
            {
                return hash[key].ToString();
            }
            return "";
        }

        /// <summary>
        /// Marks the node and, recursively, every descendant as an active link node. DeleteNode
        /// refuses to delete selected nodes that carry both of these flags.
        /// </summary>
        private void MakeLinkNodes(RALNOZA.QsprTestObjects.Tests.Base.BaseTest qTests)
        {
            qTests.Properties.LinkNode = true;
            qTests.Properties.IsLinkActive = true;

            if (qTests is RALNOZA.QsprTestObjects.Tests.Base.FolderTest)
            {
                foreach (RALNOZA.QsprTestObjects.Tests.Base.BaseTest eachTest in (qTests as RALNOZA.QsprTestObjects.Tests.Base.FolderTest).TestList)
                {
                    this.MakeLinkNodes(eachTest);
                }
            }
        }

        /// <summary>
        /// Imports the tree rTest relative to DroppedNode. The folder to insert is either rTest's
        /// first child (isQSPR2Tree) or a new folder named after rTest that holds rTest's children.
        /// The folder is then either inserted whole, with config and link values taken from rTest,
        /// or split so that its children are inserted one by one.
        /// </summary>
        private void IncludeNodes(QsprTestObjects.Tests.Base.BaseTest DroppedNode, QsprTestObjects.Tests.Base.RootTest rTest, QsprTestObjects.Tests.Base.FolderTest oldRootFolder, bool aslink, QTMInterface.Position insertPosition, bool removeRootFolder, bool isQSPR2Tree, string destinationName)
        {
            QsprShared.Trace.TraceMessage.Write(this.ToString(), "IncludeNodes", QsprShared.Trace.TraceMessageType.Enter);

            try
            {
                // Replaced at once in the isQSPR2Tree case, which uses the imported tree's first
                // child instead.
                QsprTestObjects.Tests.Base.FolderTest parentFolder = new QsprTestObjects.Tests.Base.FolderTest(rTest.Properties.TestName);

                if (isQSPR2Tree)
                {
                    // rTest's first child must exist and must be a FolderTest. Otherwise the index
                    // or the cast throws, and the exception is caught below.
                    parentFolder = (RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest.TestList[0];
                    
                    // In automation mode without a destination name, the pasted folder takes the
                    // drop target's name. Empty StartUp folders directly under the target are
                    // deleted. DeleteNode is given the folder, so no confirmation is asked.
                    if (string.IsNullOrEmpty(destinationName) && QsprShared.GlobalData.GlobalStatus.AutomationMode)
                    {
                        parentFolder.FolderProperties.TestName = DroppedNode.Properties.TestName;
                        if (DroppedNode is RALNOZA.QsprTestObjects.Tests.Base.FolderTest)
                        {
                            // Iterates over a copy made by ToList, because DeleteNode removes
                            // entries from this folder's TestList while the loop is running.
                            foreach (RALNOZA.QsprTestObjects.Tests.Base.BaseTest chidrenNode in (DroppedNode as RALNOZA.QsprTestObjects.Tests.Base.FolderTest).TestList.ToList())
                            {
                                if (chidrenNode.Properties.TestName == "StartUp" && chidrenNode is QsprTestObjects.Tests.Base.FolderTest)
                                {
                                    if ((chidrenNode as QsprTestObjects.Tests.Base.FolderTest).TestList.Count == 0)
                                    {
                                        TestTreeSelectionManager.ClearSelections();
                                        TestTreeSelectionManager.SelectTest(chidrenNode, false, false);
                                        DeleteNode(chidrenNode);
                                    }
                                }
                            }
                        }
                    }

                    // For a link paste, the top folder is not marked as a link node. DeleteNode
                    // refuses only nodes with LinkNode set, so this folder itself can still be
                    // deleted.
                    if (aslink)
                    {
                        parentFolder.Properties.LinkNode = false;
                    }
                }
                else
                {
                    // rTest is read as a FolderTest here. Its children are added to the new
                    // folder, not copied.
                    foreach (QsprTestObjects.Tests.Base.BaseTest eachTest in (rTest as QsprTestObjects.Tests.Base.FolderTest).TestList)
                    {
                        parentFolder.Add(eachTest);
                    }
                }                

                // Both conditions are needed to split the folder. With an empty destinationName
                // the folder is inserted whole, even when removeRootFolder is true.
                if (removeRootFolder && !string.IsNullOrEmpty(destinationName))
                {
                    this.HandleRemovingRootFolder(parentFolder, insertPosition, DroppedNode);
                }
                else
                {
                    this.bLoadingTree = true;

                    QsprTestObjects.Tests.Base.FolderTest tFolder = new QsprTestObjects.Tests.Base.FolderTest();
                    tFolder.Properties.TestName = "Temp";

                    // When an older root folder is given, FolderProperties.Copy is applied between
                    // it and the new folder. The config location and checksum then come from rTest
                    // only if LinkConfigLocationEdited is false. Without an older folder, they
                    // always come from rTest.
                    if(oldRootFolder != null)
                    {
                        oldRootFolder.FolderProperties.Copy(parentFolder.FolderProperties);
                                               
                        if (!parentFolder.FolderProperties.LinkConfigLocationEdited)
                        {
                            parentFolder.FolderProperties.ConfigLocation = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.ConfigLocation;
                            parentFolder.FolderProperties.ConfigChecksum = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.ConfigChecksum;
                        }
                    }
                    else
                    {
                        parentFolder.FolderProperties.ConfigLocation = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.ConfigLocation;
                        parentFolder.FolderProperties.ConfigChecksum = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.ConfigChecksum;
                    }

                    // Check state, link fields and error code always come from rTest. In the
                    // isQSPR2Tree case this overwrites the values of rTest's first child with
                    // rTest's own values.
                    parentFolder.Properties.CheckStateTest = rTest.Properties.CheckStateTest;
                    parentFolder.FolderProperties.LinkRoot = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkRoot;
                    parentFolder.FolderProperties.LinkLocation = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkLocation;
                    parentFolder.FolderProperties.LinkChecksum = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkChecksum;
                    parentFolder.FolderProperties.LinkTreeID = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkTreeID;
                    parentFolder.FolderProperties.LinkSiteKey = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkSiteKey;
                    parentFolder.FolderProperties.LinkSiteTreeID = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkSiteTreeID;
                    parentFolder.FolderProperties.LinkRegisteredMachine = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkRegisteredMachine;
                    parentFolder.FolderProperties.LinkTreeStringID = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.LinkTreeStringID;
                    parentFolder.FolderProperties.IsLinkActive = ((RALNOZA.QsprTestObjects.Tests.Base.FolderTest)rTest).FolderProperties.IsLinkActive;
                    parentFolder.Properties.TestErrorCode = rTest.Properties.TestErrorCode;

                    this.importingTrees = true;
                    // Here rTest, not this.Root, is the lookup tree, so references are matched
                    // against the imported tree. aslink is passed through, so SkipWhenLinked tests
                    // are unchecked on link pastes.
                    this.ConstructPasteTree(tFolder, parentFolder, rTest, aslink);
                    this.importingTrees = false;

                    if (!this.AddNewNode(DroppedNode, tFolder.TestList[0], insertPosition))
                    {
                        AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, MessageDialogType.Critical);
                    }

                    this.bLoadingTree = false;
                }
            }
            catch (Exception exp)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "IncludeNodes " + exp.Message, QsprShared.Trace.TraceMessageType.Exception);
            }
        }                

        #endregion Link        

        #region Delete

        /// <summary>
        /// Deletes nodeToDelete or, when it is null, the current selection. The checks run in this
        /// order: steps of approved test cases, user confirmation, root node, active links,
        /// loop-condition warning, loop-description warning. Any refusal or cancel returns false.
        /// True is returned only after the nodes are removed and the tree is refreshed. False is
        /// also returned when nothing is selected and no node is given, or after a logged
        /// exception.
        /// </summary>
        public bool DeleteNode(RALNOZA.QsprTestObjects.Tests.Base.BaseTest nodeToDelete = null)
        {
            QsprShared.Trace.TraceMessage.Write(this.ToString(), "Delete Node", QsprShared.Trace.TraceMessageType.Enter);
            
            try
            {                
                if (this.TestTreeSelectionManager.SelectedTests.Count > 0 || nodeToDelete != null)
                {
                    // A given node is checked on its own, as a one-element array; otherwise every
                    // selected test is checked.
                    foreach (RALNOZA.QsprTestObjects.Tests.Base.BaseTest testToDelete in (nodeToDelete != null ? new RALNOZA.QsprTestObjects.Tests.Base.BaseTest[] { nodeToDelete } : this.TestTreeSelectionManager.SelectedTests.Cast<RALNOZA.QsprTestObjects.Tests.Base.BaseTest>()))
                    {
                        if (testToDelete.IsTestStep && testToDelete.TestCase != null && testToDelete.TestCase.TestCaseProperties != null && testToDelete.TestCase.TestCaseProperties.Status == QTMInterface.Business_Objects.ApprovalStates.Approved)
                        {
                            AppMessageDialog.Show("Unable to delete test steps inside an approved test case.  Please switch the test case to draft mode (right click and hit switch to draft).", System.Windows.Forms.DialogResult.OK, MessageDialogType.Critical);
                            return false;
                        }
                    }

                    // Only deletes driven by the user's selection ask for confirmation. Passing
                    // nodeToDelete skips the prompt.
                    if (nodeToDelete == null && AppMessageDialog.Show("Do you want to delete the Selected Nodes ? ", "Confirm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.DialogResult.Yes, MessageDialogType.Warning) == System.Windows.Forms.DialogResult.No)
                    {
                        return false;
                    }

                    // When a node is given, the selection is replaced by just that node. All later
                    // checks and the removal itself read SelectedTests.
                    RALNOZA.QsprTestObjects.Tests.Base.BaseTest test = nodeToDelete != null ? nodeToDelete : TestTreeSelectionManager.SelectedTests[0];
                    if (nodeToDelete != null)
                    {
                        test = nodeToDelete;
                        TestTreeSelectionManager.ClearSelections();
                        TestTreeSelectionManager.SelectTest(nodeToDelete);
                    }

                    if (this.TestTreeSelectionManager.SelectedTests.Cast<RALNOZA.QsprTestObjects.Tests.Base.BaseTest>().Any(t => t == this.Root))
                    {
                        AppMessageDialog.Show("Root node can not be deleted", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.DialogResult.OK, MessageDialogType.Warning);
                        return false;
                    }

                    if(this.TestTreeSelectionManager.SelectedTests.Cast<RALNOZA.QsprTestObjects.Tests.Base.BaseTest>().Any(t => t.Properties.LinkNode && t.Properties.IsLinkActive == true))
                    {
                        AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, MessageDialogType.Critical);
                        return false;
                    }

                    // For each selected node, a clone with its Parent cleared is asked to add
                    // DeletedLink entries to loopDelLinksList through CreateLoopParentList. The
                    // original node's Parent is not changed here.
                    System.Collections.ArrayList loopDelLinksList = new System.Collections.ArrayList();
                    foreach (RALNOZA.QsprTestObjects.Tests.Base.BaseTest testToDelete in this.TestTreeSelectionManager.SelectedTests)
                    {
                        RALNOZA.QsprTestObjects.Tests.Base.BaseTest selectedNode = testToDelete;
                        RALNOZA.QsprTestObjects.Tests.Base.BaseTest selectedNodeClone = selectedNode.Clone();
                        selectedNodeClone.Parent = null;
                        selectedNodeClone.CreateLoopParentList(loopDelLinksList);
                    }

                    if (loopDelLinksList.Count > 0)
                    {
                        string message = "";
                        foreach (RALNOZA.QsprTestObjects.Tests.Base.DeletedLink link in loopDelLinksList)
                        {
                            // Each entry adds a line with the tree path of the test stored under
                            // its ChildIndex.
                            message += "\n" + this.TestNodesColl[link.ChildIndex].UltraTreeNodePath;
                        }

                        var dgResult = AppMessageDialog.Show("Following Tests will be deleted from the Loop Conditions: " + message + "\nDo you want to continue..", "Loop Tests Deletion", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.DialogResult.OK, MessageDialogType.Warning);
                        if (dgResult == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                    
                    // Only the parent of the first target, either the given node or the first
                    // selected test, is checked for loop descriptions.
                    if (test.Parent != null)
                    {
                        RALNOZA.QsprTestObjects.Tests.Base.FolderTest parentFolderOfTest = test.Parent;
                        
                        if (parentFolderOfTest.FolderProperties.Scenarios != null && parentFolderOfTest.FolderProperties.HasValidLoopDescription())
                        {
                            var dgResult = AppMessageDialog.Show("Loop Descriptions should be modified for " + parentFolderOfTest.Properties.TestName + ".\n               Do you want to continue?" , "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.DialogResult.Yes, MessageDialogType.Warning);
                            if (dgResult == System.Windows.Forms.DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }                    

                    // The folder and the position used to choose the next selection come from the
                    // last selected test in enumeration order. Its position is read before
                    // anything is removed.
                    RALNOZA.QsprTestObjects.Tests.Base.FolderTest foldertobeUpdated = new QsprTestObjects.Tests.Base.FolderTest();

                    System.Collections.ArrayList tList = new System.Collections.ArrayList();
                    int tIndex = 0;
                    foreach (RALNOZA.QsprTestObjects.Tests.Base.BaseTest eachTest in this.TestTreeSelectionManager.SelectedTests)
                    {
                        tList.Add(eachTest);
                        foldertobeUpdated = eachTest.Parent;
                        tIndex = eachTest.Parent.TestList.IndexOf(eachTest);
                    }

                    // Removal runs in a separate loop over the collected list, so every IndexOf
                    // above was taken on the unchanged lists.
                    foreach (RALNOZA.QsprTestObjects.Tests.Base.BaseTest eachTest in tList)
                    {
                        RALNOZA.QsprTestObjects.Tests.Base.FolderTest parentFolder = eachTest.Parent;
                        parentFolder.TestList.Remove(eachTest);
                    }

                    // Example: removing the child at index 2 of a folder with 3 children leaves 2
                    // children. Index 2 is then out of range, so TestList[1] is selected.
                    this.SelectedNextNode(foldertobeUpdated, tIndex);

                    this.RefreshTree(this.testTreeView);
                    this.TreeChanged = true;
                    this.TreeChangedDataCollection = true;
                    this.GlobalStatus.RegistrationStatus.TreeNodeDeleted = true;

                    // The remaining first child triggers re-deriving the folder's state and its
                    // ancestors' states. An emptied folder is set to Unchecked directly, because
                    // UpdateParentCheckedState would return Checked for an empty folder.
                    if (foldertobeUpdated.TestList.Count > 0)
                    {
                        this.UpdateCheckState(foldertobeUpdated.TestList[0]);
                    }
                    else
                    {
                        foldertobeUpdated.Properties.CheckStateTest = System.Windows.Forms.CheckState.Unchecked;
                    }

                    this.ResetTestTree(foldertobeUpdated);
                    this.RefreshTreeViewList(((QsprTestObjects.Tests.Base.FolderTest) this.Root).TestList.ToList());
                    return true;
                }
            }
            catch (System.Exception exp)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "Delete Node " + exp.Message, QsprShared.Trace.TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Selects the child now at the removed position, or the last child when that position is
        /// past the end. An empty folder, or a node that is not a folder, is selected itself.
        /// </summary>
        private void SelectedNextNode(QsprTestObjects.Tests.Base.BaseTest pNode, int index)
        {
            int count = 0;
            if (pNode is FolderTest)
            {
                count = (pNode as FolderTest).TestList.Count;
            }

            if (count == 0)
            {
                this.TestTreeSelectionManager.SelectTest(pNode);
            }
            else if (index < count)
            {
                this.TestTreeSelectionManager.SelectTest((pNode as FolderTest).TestList[index]);
            }
            else
            {
                this.TestTreeSelectionManager.SelectTest((pNode as FolderTest).TestList[count - 1]);
            }
        }

        /// <summary>
        /// Inserts each child of tFolder separately relative to DroppedNode, each through its own
        /// "Temp" scratch folder, and leaves tFolder itself out of the tree. References are matched
        /// against this.Root. Link handling is off (aslink false). Both flags stay set for the
        /// whole loop.
        /// </summary>
        private void HandleRemovingRootFolder(QsprTestObjects.Tests.Base.FolderTest tFolder, 
            QTMInterface.Position insertPosition, 
            QsprTestObjects.Tests.Base.BaseTest DroppedNode)
        {
            this.bLoadingTree = true;
            this.importingTrees = true;
            
            foreach (QsprTestObjects.Tests.Base.BaseTest test in tFolder.TestList)
            {
                QsprTestObjects.Tests.Base.FolderTest mFolder = new QsprTestObjects.Tests.Base.FolderTest();
                mFolder.Properties.TestName = "Temp";

                // mFolder is new for each child, so the rebuilt child is always at TestList[0] of
                // mFolder.
                this.ConstructPasteTree(mFolder, test, this.Root, false);

                if (!this.AddNewNode(DroppedNode, mFolder.TestList[0], insertPosition))
                {
                    AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, MessageDialogType.Critical);
                }
            }

            this.bLoadingTree = false;
            this.importingTrees = false;
        }

        #endregion Delete
    }
}
