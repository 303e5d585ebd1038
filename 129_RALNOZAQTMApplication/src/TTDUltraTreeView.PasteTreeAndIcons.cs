/*
 * Builds and repaints the Infragistics tree that shows a test hierarchy. ConstructPasteTree turns
 * a copied BaseTest graph into checkbox nodes, giving each test a new GUID index and registering
 * its node in TestNodesColl under that index. During a run, UpdateTestIcon paints one node's own
 * state and UpdateParentIcons walks up its ancestors. UpdateParentIcons stores Failed and
 * Exception flags on each FolderTest so later updates can see them, and both methods move onto the
 * UI thread first. ResetTestTree clears those flags, the runtime attributes and the icons down a
 * subtree so a new run starts from a clean state. The TreeChanged setter keeps the window title
 * and the test plan's dirty marker in step with edits.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Xml.Linq;
using RALNOZA.QTMIndexes;
using RALNOZA.Utils;
using RALNOZA.QTMInterface;
using RALNOZA.QTMTargetHelper;
using RALNOZA.Security.Client;
using Infragistics.Win.UltraWinGrid;
using Security = RALNOZA.QTMTargetHelper.Security;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : global::RALNOZA.QTMInterface.TTDPlugIn
    {
        /// <summary>
        /// Recursively adds copiedTest and, for folders, all of its descendants under Parent, one
        /// new node per test. Each node's Tag holds the test object itself, so later icon and reset
        /// code reads test state straight from node.Tag. If an exception is thrown for one test, it
        /// is traced and only that test's subtree is abandoned. The parent's loop then goes on with
        /// the next sibling.
        /// </summary>
        private void ConstructPasteTree(Infragistics.Win.UltraWinTree.UltraTreeNode Parent, BaseTest copiedTest, bool aslink)
        {
            TraceMessage.Write(ToString(), "ConstructPasteTree", TraceMessageType.Trace);
            try
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode tmpNode = Parent.Nodes.Add(copiedTest.Properties.TestName);
                tmpNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
                tmpNode.Tag = copiedTest;
                tmpNode.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
                tmpNode.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
                tmpNode.Key = "";
                // A test marked SkipWhenLinked that is pasted as a link starts unchecked. Both the
                // node and the test's own CheckStateTest are set, so the two agree.
                if (aslink && copiedTest.Properties.SkipWhenLinked)
                {
                    tmpNode.CheckedState = CheckState.Unchecked;
                    copiedTest.Properties.CheckStateTest = CheckState.Unchecked;
                }
                else
                {
                    tmpNode.CheckedState = copiedTest.Properties.CheckStateTest;
                }
                // The path is built from the new node, so it reflects where the copy now sits. For
                // example, a node whose FullPath is P and that is the third child of its parent
                // (Index 2) gets TestPath "P.2".
                copiedTest.TestPath = string.Concat(tmpNode.FullPath, ".", tmpNode.Index);
                // The old index is kept in OriginalIndex before a new GUID replaces it, so the
                // pasted copy never shares a key with the test it came from.
                copiedTest.OriginalIndex = copiedTest.Index;
                copiedTest.Index = Guid.NewGuid().ToString();
                try
                {
                    // Writes RetryCount to 0 and then back to its old value, so whatever the
                    // setter does runs for the pasted copy while the stored value ends up
                    // unchanged. Any exception from the setter is swallowed, so pasting goes on.
                    if (copiedTest.Properties.RetryCount > 0)
                    {
                        int tempRetryValue = copiedTest.Properties.RetryCount;
                        copiedTest.Properties.RetryCount = 0;
                        copiedTest.Properties.RetryCount = tempRetryValue;
                    }
                }
                catch
                {
                }
                // The node is registered under the new GUID from the line above, so TestNodesColl
                // lookups must use the copy's new Index, not OriginalIndex.
                TestNodesColl[copiedTest.Index] = tmpNode;
                ApplyLeftIcons(tmpNode);
                // Folder icons depend on Scenarios. A non-empty list gets images 15/18, and a null
                // list gets 2/6. An empty but non-null list sets no image here and keeps what
                // ApplyLeftIcons left.
                if (copiedTest is FolderTest)
                {
                    if (((FolderTest)copiedTest).FolderProperties.Scenarios != null)
                    {
                        if (((FolderTest)copiedTest).FolderProperties.Scenarios.Count > 0)
                        {
                            tmpNode.Override.NodeAppearance.Image = 15;
                            tmpNode.Override.ExpandedNodeAppearance.Image = 18;
                        }
                    }
                    else
                    {
                        tmpNode.Override.NodeAppearance.Image = 2;
                        tmpNode.Override.ExpandedNodeAppearance.Image = 6;
                    }
                    foreach (BaseTest node in ((FolderTest)copiedTest).TestList)
                    {
                        // Each child's Parent is pointed at the copied folder before the child is
                        // built, so the whole pasted subtree refers to the copy rather than to the
                        // source.
                        node.Parent = (FolderTest)copiedTest;
                        ConstructPasteTree(tmpNode, node, aslink);
                    }
                }
                else
                {

                    tmpNode.Override.NodeAppearance.Image = 16;
                    // Parameter logging is applied only to leaf tests, and only while
                    // importingTrees is set. Ordinary pastes skip it.
                    if (this.importingTrees)
                    {
                        ApplyParameterLogging(copiedTest);
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(ToString(), "ConstructPasteTree " + exc.Message, TraceMessageType.Exception);
            }
        }

        // update at run time
        private void UpdateParentIcons(Infragistics.Win.UltraWinTree.UltraTreeNode node, NodeState state)
        {
            // Tree nodes may only be changed on the control's thread. A call from another thread
            // re-enters this method through Invoke with the same arguments and blocks until that
            // finishes.
            if (this.InvokeRequired)
            {
                UpdateTestIconDelegate d = new UpdateTestIconDelegate(UpdateParentIcons);
                this.Invoke(d, new object[] { node, state });
            }
            else
            {
                // Only the starting node's background is reset. Ancestors get new images but keep
                // their BackColor.
                node.Override.NodeAppearance.BackColor = Color.White;
                TraceMessage.Write(ToString(), "UpdateParentIcons", TraceMessageType.Trace);
                try
                {
                    // Each case repaints node.Parent and then, except at a RootTest, calls itself
                    // on that parent, so the update climbs one level per call until it reaches the
                    // root or a node without a parent. The casts of Parent.Tag to FolderTest
                    // expect every parent, the root included, to hold a FolderTest. An
                    // InvalidCastException would end the climb in the catch below.
                    switch (state)
                    {
                        // A failure is recorded on the parent's Failed flag before any image is
                        // picked. A later Passed update for a sibling reads that flag and keeps
                        // the folder showing failure.
                        case NodeState.Failed:
                            if (node.Parent != null)
                            {
                                ((FolderTest)node.Parent.Tag).FolderProperties.Failed = true;
                                // An Exception flag set earlier by an exception outranks a
                                // failure. The parent keeps the exception image, and Exception is
                                // passed up instead of Failed.
                                if (((FolderTest)node.Parent.Tag).FolderProperties.Exception)
                                {
                                    node.Parent.Override.NodeAppearance.Image = EXCEPTION_IMAGE;
                                    node.Parent.Override.ExpandedNodeAppearance.Image = EXCEPTION_IMAGE;
                                    UpdateParentIcons(node.Parent, NodeState.Exception);
                                }
                                else
                                {

                                    //Icons are not visible on Root(Tree) Folder Test, In case of EXCEPTION_IMAGE and ROOT_FAILED_IMAGE
                                    //If parent is Root/Tree, then we don't change its icon
                                    BaseTest currentTest = (BaseTest)node.Parent.Tag;
                                    // The root only gets ROOT_FAILED_IMAGE and the climb stops
                                    // there. Other folders pick an image by kind: a plain folder
                                    // when Scenarios is null, otherwise a loop.
                                    if (!(currentTest is RootTest))
                                    {
                                        //loop check
                                        if (((FolderTest)currentTest).FolderProperties.Scenarios == null)
                                        {   //check if test case
                                            // For plain folders a TestCaseTest is checked before
                                            // the link tests, so a linked test case still shows
                                            // TEST_CASE_FAILED. The image checks treat an
                                            // IsLinkActive of null the same as false.
                                            if ((currentTest is TestCaseTest))
                                            {
                                                //Display failed image for Test Case Test
                                                node.Parent.Override.NodeAppearance.Image = TEST_CASE_FAILED;
                                                node.Parent.Override.ExpandedNodeAppearance.Image = TEST_CASE_FAILED;
                                            }
                                            else
                                            {   //check for link node
                                                if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = FOLDER_FAILED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_FAILED;
                                                }
                                                else if (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = FOLDER_FAILED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_FAILED;
                                                }
                                                else
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = 0;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = 3;
                                                }
                                            }
                                            UpdateParentIcons(node.Parent, NodeState.Failed);
                                        }
                                        else
                                        {
                                            // Loop folders use the locked loop images only when
                                            // Properties.LinkNode is active.
                                            // FolderProperties.LinkRoot is not checked in this
                                            // branch.
                                            if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true)
                                            {
                                                node.Parent.Override.NodeAppearance.Image = LOOP_FAILED_LOCKED_IMAGE;
                                                node.Parent.Override.ExpandedNodeAppearance.Image = LOOP_LOCKED_SELECTED_FAILED_IMAGE;
                                            }
                                            else
                                            {
                                                node.Parent.Override.NodeAppearance.Image = 14;
                                                node.Parent.Override.ExpandedNodeAppearance.Image = 9;
                                            }
                                            UpdateParentIcons(node.Parent, NodeState.Failed);
                                        }
                                    }
                                    else
                                    {
                                        node.Parent.Override.NodeAppearance.Image = ROOT_FAILED_IMAGE;
                                        node.Parent.Override.ExpandedNodeAppearance.Image = ROOT_FAILED_IMAGE;
                                    }
                                }
                            }
                            break;
                        // A Passed child does not make its parent pass on its own. The parent's
                        // stored Exception and Failed flags are checked first, so a folder that
                        // already has a failed or exception child keeps that status.
                        case NodeState.Passed:
                            if (node.Parent != null)
                            {
                                if (((FolderTest)node.Parent.Tag).FolderProperties.Exception)
                                {
                                    node.Parent.Override.NodeAppearance.Image = EXCEPTION_IMAGE;
                                    node.Parent.Override.ExpandedNodeAppearance.Image = EXCEPTION_IMAGE;
                                    UpdateParentIcons(node.Parent, NodeState.Exception);
                                }
                                else
                                {
                                    // With no failure recorded, the parent shows a passed icon
                                    // chosen by link state, then test case, then plain folder or
                                    // loop, and Passed keeps climbing. In the Passed case, unlike
                                    // Failed, the link checks come before the TestCaseTest check.
                                    if (!((FolderTest)node.Parent.Tag).FolderProperties.Failed)
                                    {
                                        BaseTest currentTest = (BaseTest)node.Parent.Tag;
                                        if (!(currentTest is RootTest))
                                        {
                                            if (((FolderTest)currentTest).FolderProperties.Scenarios == null)
                                            {   //check for link node
                                                if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = FOLDER_PASSED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_PASSED;
                                                }
                                                else if (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = FOLDER_PASSED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_PASSED;
                                                }
                                                else if (node.Parent.Tag is TestCaseTest)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = TEST_CASE_PASSED;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = TEST_CASE_PASSED;
                                                }
                                                else
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = 11;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = 13;
                                                }
                                            }
                                            else
                                            {
                                                if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true ||
                                                    (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true))
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = LOOP_LOCKED_PASSED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = LOOP_LOCKED_SELECTED_PASSED_IMAGE;
                                                }
                                                else
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = 10;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = 5;
                                                }
                                            }
                                            UpdateParentIcons(node.Parent, NodeState.Passed);
                                        }
                                        else
                                        {
                                            node.Parent.Override.NodeAppearance.Image = ROOT_PASSED_IMAGE;
                                            node.Parent.Override.ExpandedNodeAppearance.Image = ROOT_PASSED_IMAGE;
                                        }
                                    }
                                    else
                                    {
                                        // The parent already has a failure recorded, so this
                                        // child's pass is shown as a failed parent. Failed, not
                                        // Passed, is passed up so that higher folders stay failed
                                        // as well.
                                        BaseTest currentTest = (BaseTest)node.Parent.Tag;
                                        if (!(currentTest is RootTest))
                                        {
                                            if (((FolderTest)currentTest).FolderProperties.Scenarios == null)
                                            {   //check for link node
                                                if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = FOLDER_FAILED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_FAILED;
                                                }
                                                else if (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = FOLDER_FAILED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_FAILED;
                                                }
                                                else if (currentTest is TestCaseTest)
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = TEST_CASE_FAILED;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = TEST_CASE_FAILED;
                                                }
                                                else
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = 0;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = 3;
                                                }
                                            }
                                            else
                                            {
                                                if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true ||
                                                    (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true))
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = LOOP_FAILED_LOCKED_IMAGE;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = LOOP_LOCKED_SELECTED_FAILED_IMAGE;
                                                }
                                                else
                                                {
                                                    node.Parent.Override.NodeAppearance.Image = 14;
                                                    node.Parent.Override.ExpandedNodeAppearance.Image = 9;
                                                }
                                            }
                                            UpdateParentIcons(node.Parent, NodeState.Failed);
                                        }
                                        else
                                        {
                                            node.Parent.Override.NodeAppearance.Image = ROOT_FAILED_IMAGE;
                                            node.Parent.Override.ExpandedNodeAppearance.Image = ROOT_FAILED_IMAGE;
                                        }
                                    }
                                }
                            }
                            break;
                        // An exception sets the Exception flag on every ancestor up to and
                        // including the root. Each one, the root too, gets EXCEPTION_IMAGE
                        // whatever its kind or link state.
                        case NodeState.Exception:
                            if (node.Parent != null)
                            {
                                ((FolderTest)node.Parent.Tag).FolderProperties.Exception = true;
                                BaseTest currentTest = (BaseTest)node.Parent.Tag;
                                if (!(currentTest is RootTest))
                                {
                                    node.Parent.Override.NodeAppearance.Image = EXCEPTION_IMAGE;
                                    node.Parent.Override.ExpandedNodeAppearance.Image = EXCEPTION_IMAGE;
                                    UpdateParentIcons(node.Parent, NodeState.Exception);
                                }
                                else
                                {
                                    node.Parent.Override.NodeAppearance.Image = EXCEPTION_IMAGE;
                                    node.Parent.Override.ExpandedNodeAppearance.Image = EXCEPTION_IMAGE;
                                }
                            }
                            break;
                        // Running marks every ancestor as running. A TestCaseTest gets
                        // TEST_CASE_RUNNING in place of the loop or folder running images, and the
                        // root gets ROOT_RUNNING_IMAGE. No Failed or Exception flag is read or
                        // changed, so this case does not clear an earlier result.
                        case NodeState.Running:
                            if (node.Parent != null)
                            {
                                BaseTest currentTest = (BaseTest)(node.Parent.Tag);
                                if (!(currentTest is RootTest))
                                {
                                    if (((FolderTest)currentTest).FolderProperties.Scenarios != null)
                                    {
                                        node.Parent.Override.NodeAppearance.Image = currentTest is TestCaseTest ? TEST_CASE_RUNNING : LOOP_FOLDER_RUNNING_IMAGE;
                                        node.Parent.Override.ExpandedNodeAppearance.Image = currentTest is TestCaseTest ? TEST_CASE_RUNNING : LOOP_SELECTED_RUNNING_IMAGE;
                                    }
                                    else
                                    {
                                        node.Parent.Override.NodeAppearance.Image = currentTest is TestCaseTest ? TEST_CASE_RUNNING : FOLDER_RUNNING_IMAGE;
                                        node.Parent.Override.ExpandedNodeAppearance.Image = currentTest is TestCaseTest ? TEST_CASE_RUNNING : FOLDER_SELECTED_RUNNING_IMAGE;
                                    }
                                    UpdateParentIcons(node.Parent, NodeState.Running);
                                }
                                else
                                {
                                    node.Parent.Override.NodeAppearance.Image = ROOT_RUNNING_IMAGE;
                                    node.Parent.Override.ExpandedNodeAppearance.Image = ROOT_RUNNING_IMAGE;
                                }
                            }
                            break;
                    }
                }
                catch (System.Exception exc)
                {
                    TraceMessage.Write(ToString(), "UpdateParentIcons " + exc.Message,
                                                               TraceMessageType.Exception);
                }
            }
        }

        /// <summary>
        /// Paints one node's own state image and does not touch its ancestors. The Passed and
        /// Failed cases read RuntimeAttributes, so a test that has both passed and failed during
        /// the run shows a mixed icon. Only NodeAppearance is set here, not ExpandedNodeAppearance.
        /// Unlike UpdateParentIcons, there is no try/catch, so an exception reaches the caller.
        /// </summary>
        private void UpdateTestIcon(Infragistics.Win.UltraWinTree.UltraTreeNode node, NodeState state)
        {
            // Moves onto the control's thread the same way UpdateParentIcons does, sharing the
            // same delegate type.
            if (this.InvokeRequired)
            {
                UpdateTestIconDelegate d = new UpdateTestIconDelegate(UpdateTestIcon);
                this.Invoke(d, new object[] { node, state });
            }
            else
            {
                node.Override.NodeAppearance.BackColor = Color.White;
                // The Tag must hold a BaseTest, because its Properties and RuntimeAttributes are
                // read without a null or type check.
                BaseTest currentTest = (BaseTest)node.Tag;
                switch (state)
                {
                    // For a failure, the order is: active link first (locked icon, mixed if
                    // HasPassedOnce), then any earlier pass (mixed icon), then test case versus
                    // plain test. For example, an unlinked test that passed once and now fails
                    // gets TEST_PASSED_FAILED_IMAGE even if it is a TestCaseTest.
                    case NodeState.Failed:

                        if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true)
                        {
                            node.Override.NodeAppearance.Image = currentTest.RuntimeAttributes.HasPassedOnce ? TEST_PASSED_FAILED_LOCKED_IMAGE : TEST_FAILED_LOCKED_IMAGE;
                        }
                            //fail node irrespective of whether its a test case test or not, if any part of test fails
                        else if (currentTest.RuntimeAttributes.HasPassedOnce)
                        {
                            //Display fail pass icon
                            node.Override.NodeAppearance.Image = TEST_PASSED_FAILED_IMAGE;
                        }
                        else
                        {
                            //Display failed image for Test Case Test
                            node.Override.NodeAppearance.Image = node.Tag is TestCaseTest ? TEST_CASE_FAILED : 8;
                        }
                        break;
                    // For a pass, the order mirrors Failed using HasFailedOnce, with a
                    // book-keeping check inserted before the plain case. The last branch reads
                    // node.Parent.Tag, so it needs a node below the root. A plain test inside a
                    // TestCaseTest shows TEST_CASE_PASSED.
                    case NodeState.Passed:
                        if (currentTest.Properties.LinkNode && currentTest.Properties.IsLinkActive == true)
                        {
                            node.Override.NodeAppearance.Image = currentTest.RuntimeAttributes.HasFailedOnce ? TEST_PASSED_FAILED_LOCKED_IMAGE : TEST_PASSED_LOCKED_IMAGE;
                        }
                            //pass node irrespective of whether its a test case test or not, if any part of test passes
                        else if (currentTest.RuntimeAttributes.HasFailedOnce)
                        {
                            //Display fail pass icon
                            node.Override.NodeAppearance.Image = TEST_PASSED_FAILED_IMAGE;
                        }
                        else if (currentTest.Properties.BookKeeping && currentTest.Properties.TestResult == false)
                        {
                            // A book-keeping test whose TestResult is false shows this image even
                            // though the state passed in is Passed. The check runs only when no
                            // earlier failure was recorded.
                            node.Override.NodeAppearance.Image = TEST_BOOKKEEP_FAIL_IMAGE;
                        }
                        else
                        {
                            //Display passed image for Test Case Test or regular item inside Test Case Test
                            node.Override.NodeAppearance.Image = node.Tag is TestCaseTest || node.Parent.Tag is TestCaseTest ? TEST_CASE_PASSED : 7;
                        }

                        break;
                    // Exception and Running set the image directly, with no regard to link or test
                    // case state.
                    case NodeState.Exception:
                        node.Override.NodeAppearance.Image = EXCEPTION_IMAGE;
                        break;
                    case NodeState.Running:
                        node.Override.NodeAppearance.Image = 1;
                        break;
                }
            }

        }

        /// <summary>
        /// Resets every selected node together with its subtree. One try wraps the whole loop, so
        /// an exception that escapes ResetTestTree stops the remaining selected nodes from being
        /// reset. The bool that ResetTestTree returns is ignored.
        /// </summary>
        private void ResetTestFolder()
        {
            if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
            {
                //Reset icon of both the parent and all children
                TraceMessage.Write(ToString(), "ResetTestFolderIcons", TraceMessageType.Trace);
                try
                {
                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in this.ultraTreeTTDView.SelectedNodes)
                    {
                        ResetTestTree(node);
                    }
                }
                catch (System.Exception exc)
                {
                    TraceMessage.Write(ToString(), "ResetTestFolderIcons " + exc.Message,
                                                               TraceMessageType.Exception);
                }
            }
        }

        /// <summary>
        /// Resets the entire tree by starting ResetTestTree from TTDUltraRootNode.
        /// </summary>
        public void ResetTestTreeUsingRootNode()
        {
            ResetTestTree(TTDUltraRootNode);
        }

        /// <summary>
        /// Puts a node and all its descendants back to their before-run look and state. It clears
        /// the Failed and Exception flags that UpdateParentIcons reads, so a new run's Passed
        /// updates are not held back by last run's failures. Returns false only if this node's own
        /// reset throws. Results from the recursive child calls are ignored, so true does not prove
        /// that the whole subtree reset.
        /// </summary>
        private bool ResetTestTree(Infragistics.Win.UltraWinTree.UltraTreeNode ParentNode)
        {
            TraceMessage.Write(ToString(), "ResetTestTree", TraceMessageType.Trace);
            try
            {
                // Background, alpha and left icons are reset for every kind of node before the
                // kind-specific images below.
                ParentNode.Override.NodeAppearance.BackColor = Color.White;
                ParentNode.Override.NodeAppearance.AlphaLevel = 0;
                ApplyLeftIcons(ParentNode);
                // RootTest is checked before FolderTest, so the root gets its own image 17. It is
                // still cast to FolderTest to clear its flags, which relies on the root's Tag
                // being a FolderTest.
                if (ParentNode.Tag is RootTest)
                {
                    ParentNode.Override.NodeAppearance.Image = 17;
                    ParentNode.Override.ExpandedNodeAppearance.Image = 17;
                    ((FolderTest)ParentNode.Tag).FolderProperties.Failed = false;
                    ((FolderTest)ParentNode.Tag).FolderProperties.Exception = false;
                    ((BaseTest)ParentNode.Tag).RuntimeAttributes.Reset();
                    // The root's flags and runtime attributes are cleared before its children are
                    // visited. Each child then resets itself by the same rules.
                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in ParentNode.Nodes)
                    {
                        ResetTestTree(node);
                    }
                }
                else if (ParentNode.Tag is FolderTest)
                {
                    // A folder's image depends on Scenarios (loop or plain) and link state, as in
                    // UpdateParentIcons. ChangeColorForUnlink runs only when neither link is
                    // active, because only then can a link be inactive.
                    BaseTest currentTest = (BaseTest)ParentNode.Tag;
                    if (((FolderTest)currentTest).FolderProperties.Scenarios != null)
                    {
                        if ((((FolderTest)currentTest).Properties.LinkNode && ((FolderTest)currentTest).Properties.IsLinkActive == true))
                        {
                            ParentNode.Override.NodeAppearance.Image = LOOP_LOCKED_IMAGE;
                            ParentNode.Override.ExpandedNodeAppearance.Image = LOOP_SELECTED_LOCKED_IMAGE;
                        }
                        else if (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true)
                        {
                            ParentNode.Override.NodeAppearance.Image = LOOP_LOCKED_IMAGE;
                            ParentNode.Override.ExpandedNodeAppearance.Image = LOOP_SELECTED_LOCKED_IMAGE;
                        }
                        else
                        {
                            ChangeColorForUnlink(ParentNode, currentTest);
                            ParentNode.Override.NodeAppearance.Image = 15;
                            ParentNode.Override.ExpandedNodeAppearance.Image = 18;
                        }
                    }
                    else
                    {

                        if ((((FolderTest)currentTest).Properties.LinkNode && ((FolderTest)currentTest).Properties.IsLinkActive == true))
                        {
                            ParentNode.Override.NodeAppearance.Image = FOLDER_LOCKED_IMAGE;
                            ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_IMAGE;
                        }
                        else if (((FolderTest)currentTest).FolderProperties.LinkRoot && ((FolderTest)currentTest).FolderProperties.IsLinkActive == true)
                        {
                            ParentNode.Override.NodeAppearance.Image = FOLDER_LOCKED_IMAGE;
                            ParentNode.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_IMAGE;
                        }
                        else
                        {
                            ChangeColorForUnlink(ParentNode, currentTest);
                            if (ParentNode.Tag is TestCaseTest)
                            {
                                ParentNode.Override.NodeAppearance.Image = TEST_CASE_IMAGE;
                                ParentNode.Override.ExpandedNodeAppearance.Image = TEST_CASE_IMAGE;
                            }
                            else
                            {
                                ParentNode.Override.NodeAppearance.Image = 2;
                                ParentNode.Override.ExpandedNodeAppearance.Image = 6;
                            }
                        }
                    }
                    ((FolderTest)ParentNode.Tag).FolderProperties.Failed = false;
                    ((FolderTest)ParentNode.Tag).FolderProperties.Exception = false;
                    ((BaseTest)ParentNode.Tag).RuntimeAttributes.Reset();
                    // After the flags and runtime attributes are cleared, a test case node is also
                    // refreshed through RefreshTestCaseNode, before its children are reset.
                    if (currentTest is TestCaseTest)
                    {
                        RefreshTestCaseNode((TestCaseTest)currentTest);
                    }
                    // Children are reset after their folder, so each folder's flags are already
                    // clear by the time any descendant is visited.
                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in ParentNode.Nodes)
                    {
                        ResetTestTree(node);
                    }
                }
                else
                {

                    // Leaf tests keep the locked image while their link is active. Otherwise they
                    // fall back to TEST_CASE_IMAGE or 16 and may be coloured red. Only
                    // RuntimeAttributes is cleared here, because leaves carry no Failed or
                    // Exception flags.
                    if (((BaseTest)ParentNode.Tag).Properties.LinkNode && ((BaseTest)ParentNode.Tag).Properties.IsLinkActive == true)
                    {
                        ParentNode.Override.NodeAppearance.Image = TEST_LOCKED_IMAGE;
                    }
                    else
                    {
                        ParentNode.Override.NodeAppearance.Image = ParentNode.Tag is TestCaseTest ? TEST_CASE_IMAGE : 16;
                        ChangeColorForUnlink(ParentNode, (BaseTest)ParentNode.Tag);
                    }
                    ((BaseTest)ParentNode.Tag).RuntimeAttributes.Reset();
                }
                return true;
            }
            catch (System.Exception exc)
            {
                TraceMessage.Write(ToString(), "ResetTestTree " + exc.Message, TraceMessageType.Exception);
                return false;
            }

        }

        /// <summary>
        /// Colours a node's text red for an inactive link. A link root is red when
        /// Properties.IsLinkActive is exactly false. A LinkNode is red when IsLinkActive is false
        /// or null. This method only ever assigns red, so a node that matches neither rule keeps
        /// whatever ForeColor it already had.
        /// </summary>
        private static void ChangeColorForUnlink(Infragistics.Win.UltraWinTree.UltraTreeNode ParentNode, BaseTest test)
        {
            // Both nested ifs must hold. A FolderTest that is not a LinkRoot skips straight to the
            // LinkNode check below.
            if (test is FolderTest && ((FolderTest)test).FolderProperties.LinkRoot)
                if (((FolderTest)test).Properties.IsLinkActive == false)
                    ParentNode.Override.NodeAppearance.ForeColor = Color.Red;
            // Here null counts as inactive, the same as false, so a LinkNode with no recorded link
            // state is also shown red.
            if (test.Properties.LinkNode && (test.Properties.IsLinkActive == false || test.Properties.IsLinkActive == null))
            {

                ParentNode.Override.NodeAppearance.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Reading just returns the stored flag. Setting it also refreshes the window title and,
        /// for test plans, the dirty marker.
        /// </summary>
        public bool TreeChanged
        {
            get
            {
                return treeChanged;
            }
            set
            {

                treeChanged = value;
                // The window title is rebuilt on every assignment, true or false, from the caption
                // and the root's TreeStringID.
                QTM.UpdateWindowName(Caption + " Tree ID: " + Root.RootProperties.TreeStringID);
                //Dirty flag functionality
                //check whether this function has been called after tree is loaded. If not after that we need not update the tree
                if ((Root.RootProperties.TreeType == TreeTypes.TestPlan) && Root.RootProperties != null && Root.RootProperties is TestPlanProperties && (!bLoadingTree))
                {
                    // The dirty handling runs only for a TestPlan tree, only after loading has
                    // finished (bLoadingTree is false), and only when the value set is true.
                    // Setting false clears neither Dirty nor the star already shown.
                    if (value == true)
                    {
                        // When _paramIsEditable is true, Dirty is not set here. The label below
                        // still shows a star if Dirty was already true.
                        if (!_paramIsEditable)
                        {
                            ((TestPlanProperties)Root.RootProperties).Dirty = true;
                        }
                        // The root label uses TestPlanName unless it is null or whitespace, and
                        // falls back to TestName. For example, a blank TestPlanName, a TestName of
                        // "Smoke" and Dirty true give the first node the text "*Smoke".
                        string lbl = !String.IsNullOrWhiteSpace(((TestPlanProperties)Root.RootProperties).TestPlanName) ? ((TestPlanProperties)Root.RootProperties).TestPlanName : ((TestPlanProperties)Root.RootProperties).TestName;
                        ultraTreeTTDView.Nodes[0].Text = (((TestPlanProperties)Root.RootProperties).Dirty ? "*" : "") + lbl;
                    }
                }
            }
        }

        /// <summary>
        /// A tree counts as registered when its TreeID is anything other than -1.
        /// </summary>
        public bool TreeRegistered
        {
            get
            {
                if (Root.RootProperties.TreeID != -1)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Passes through the root's EnableDatabase setting with no caching.
        /// </summary>
        public bool DatabaseEnabled
        {
            get
            {
                return Root.RootProperties.EnableDatabase;
            }
        }
        /// <summary>
        /// A plain stored flag. Unlike TreeChanged, setting it has no side effects.
        /// </summary>
        public bool TreeChangedDataCollection
        {
            get
            {
                return treeChangedDataCollection;
            }
            set
            {
                treeChangedDataCollection = value;
            }
        }
    }
}
