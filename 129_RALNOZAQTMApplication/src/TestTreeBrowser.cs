using System;
using System.Collections.Generic;
using System.Windows.Controls;

using RALNOZA.QsprTestObjects.Tests.Base;

namespace RALNOZA.QTMApplication
{
    public class TestTreeBrowser
    {
        public RootTest Root
        {
            get;
            protected set;
        }

        public TestTreeBrowser(RootTest root)
        {
            Root = root;
        }

        #region Helper Methods
        /// <summary>
        /// Gets the TreeViewItem contiaing the specified test
        /// </summary>
        /// <param name="testTree">The tree to search</param>
        /// <param name="testToFind">The test to find</param>
        /// <returns>TreeViewItem</returns>
        public static TreeViewItem GetTreeItemFromTest(ItemsControl testTree, BaseTest testToFind)
        {
            // The direct children are searched first, so a match at this level is found without
            // expanding anything.
            TreeViewItem item = null;
            
            foreach (object test in testTree.Items)
            {
                // ContainerFromItem returns null for items whose containers are not generated yet,
                // for example under collapsed or virtualized nodes, and those are skipped.
                TreeViewItem treeItem = (TreeViewItem)testTree.ItemContainerGenerator.ContainerFromItem(test);
                if (treeItem != null && test == testToFind)
                {
                    item = treeItem;
                    break;
                }
            }

            if (item == null)
            {
                foreach (object test in testTree.Items)
                {
                    TreeViewItem treeItem = (TreeViewItem)testTree.ItemContainerGenerator.ContainerFromItem(test);
                    if (treeItem != null && treeItem.Items.Count > 0)
                    {
                        // Each child is expanded and laid out so that its own containers exist
                        // before the recursive search. When the test is not found under it, its
                        // original expanded state is put back; along the path to a match it stays
                        // expanded.
                        bool isExpanded = treeItem.IsExpanded;
                        treeItem.IsExpanded = true;

                        treeItem.UpdateLayout();

                        item = GetTreeItemFromTest(treeItem, testToFind);
                        if (item == null)
                        {
                            treeItem.IsExpanded = isExpanded;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Browses down the tree
        /// </summary>
        /// <param name="baseTest">The test to start at</param>
        public static BaseTest GetNextTest(BaseTest baseTest)
        {
            BaseTest currentTest = null;

            // the test is a folder
            if (baseTest is FolderTest)
            {
                FolderTest testFolder = baseTest as FolderTest;

                // the folder contains sub tests and is expanded
                if (testFolder.TestList.Count > 0 && testFolder.Properties.Expanded)
                {
                    currentTest = (BaseTest)testFolder.TestList[0];
                }
                else // get the sibling
                {
                    // With checkParentSiblings set, the last child in a folder moves on to the
                    // parent's next sibling.
                    currentTest = GetNextSibling(baseTest, true);
                }
            }
            else // get the sibling
            {
                currentTest = GetNextSibling(baseTest, true);
            }

            // This returns null at the end of the tree.
            return currentTest;
        }

        /// <summary>
        /// Gets the next sibling in the tree
        /// </summary>
        /// <param name="baseTest">Test to evaluate</param>
        /// <param name="checkParentSiblings">True = check parents for Siblings</param>
        /// <returns>BaseTest</returns>
        public static BaseTest GetNextSibling(BaseTest baseTest, bool checkParentSiblings = false)
        {
            BaseTest currentTest = null;

            if (baseTest.Parent != null)
            {
                FolderTest parent = baseTest.Parent;
                // IndexOf returns -1 when the test is not in its parent's list, and then index + 1
                // gives the first child.
                int index = parent.TestList.IndexOf(baseTest);

                // the test is not the last one
                if (index < parent.TestList.Count - 1)
                {
                    currentTest = (BaseTest)parent.TestList[index + 1];
                }
                else if(checkParentSiblings)
                {
                    // The recursive call passes the flag on, so the search climbs until a later
                    // sibling is found; null is given only at the end of the tree.
                    currentTest = GetNextSibling(parent, true);
                }
            }

            return currentTest;
        }

        /// <summary>
        /// Browses up the tree
        /// </summary>
        /// <param name="baseTest">The test to start at</param>
        public static BaseTest GetPreviousTest(BaseTest baseTest)
        {
            BaseTest currentTest = null;

            if (baseTest is FolderTest)
            {
                FolderTest folderTest = baseTest as FolderTest;

                if (folderTest.Parent != null)
                {
                    FolderTest parent = folderTest.Parent;
                    // A collapsed parent means its children are not visible, so the step goes to
                    // the parent's previous sibling instead of into the parent's list.
                    if (parent.Properties.Expanded)
                    {
                        int index = parent.TestList.IndexOf(folderTest);

                        if (index > 0)
                        {
                            // When the previous sibling is an expanded folder, the step goes down
                            // to its deepest visible last descendant, the row shown just above.
                            BaseTest previousSibling = GetPreviousSibling(folderTest);
                            if (previousSibling is FolderTest)
                            {
                                currentTest = previousSibling;
                                while (currentTest is FolderTest && (currentTest as FolderTest).TestList.Count > 0 && currentTest.Properties.Expanded)
                                {
                                    FolderTest folder = currentTest as FolderTest;
                                    currentTest = (BaseTest)folder.TestList[folder.TestList.Count - 1];
                                }
                            }
                            else
                            {
                                currentTest = previousSibling;
                            }
                        }
                        else
                        {
                            // The first child of a folder steps up to the folder itself.
                            currentTest = parent;
                        }
                    }
                    else
                    {
                        // This returns null when the parent is the first child of its own folder,
                        // and it does not go down into that sibling's children.
                        currentTest = GetPreviousSibling(parent);
                    }
                }
            }
            else
            {
                // A test with no parent, such as the root, has no previous test and gives null.
                if (baseTest.Parent != null)
                {
                    int index = baseTest.Parent.TestList.IndexOf(baseTest);
                    if (index > 0)
                    {
                        currentTest = GetPreviousSibling(baseTest);
                        while (currentTest is FolderTest && (currentTest as FolderTest).TestList.Count > 0 && currentTest.Properties.Expanded)
                        {
                            FolderTest folder = currentTest as FolderTest;
                            currentTest = (BaseTest)folder.TestList[folder.TestList.Count - 1];
                        }
                    }
                    else
                    {
                        currentTest = baseTest.Parent;
                    }
                }
            }

            return currentTest;
        }

        /// <summary>
        /// Gets the previous sibling
        /// </summary>
        /// <param name="baseTest">The test to evaluate</param>
        /// <returns>BaseTest</returns>
        public static BaseTest GetPreviousSibling(BaseTest baseTest)
        {
            BaseTest currentTest = null;

            if (baseTest.Parent != null)
            {
                FolderTest parent = baseTest.Parent;
                int index = parent.TestList.IndexOf(baseTest);
                if (index > 0)
                {
                    currentTest = (BaseTest)parent.TestList[index - 1];
                }
            }

            return currentTest;
        }

        /// <summary>
        /// Collapses all tests
        /// </summary>
        public static void CollapseAll(BaseTest baseTest)
        {
            if (baseTest is FolderTest)
            {
                FolderTest folder = baseTest as FolderTest;

                foreach (BaseTest subTest in folder.TestList)
                {
                    CollapseAll(subTest);
                }

                // Children are changed before their folder, and non-folder tests are left
                // unchanged.
                folder.Properties.Expanded = false;

            }
        }

        public static void ExpandAll(BaseTest baseTest)
        {
            if (baseTest is FolderTest)
            {
                FolderTest folder = baseTest as FolderTest;

                foreach (BaseTest subTest in folder.TestList)
                {
                    ExpandAll(subTest);
                }

                folder.Properties.Expanded = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// An extension of the EventArgs class that added additional boolean Cancel property
    /// </summary>
    public class TestTreeNodeEventArgs : EventArgs
    {
        /// <summary>
        /// List of nodes that were operated on
        /// </summary>
        public List<BaseTest> Tests
        {
            get;
            protected set;
        }

        /// <summary>
        /// Whether or not the operation should be cancelled
        /// </summary>
        public bool Cancel
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a new TreeNodeEventArgs object with a default Cancel property of false.
        /// </summary>
        public TestTreeNodeEventArgs(List<BaseTest> baseTests)
        {
            // Cancel starts false, so an event handler must set it to stop the operation.
            this.Tests = baseTests;
            this.Cancel = false;
        }
    }

    
    /// <summary>
    /// Handles test tree editing functions such as rename, cut, copy, etc, while generating events for each.
    /// </summary>
    /// <remarks>
    /// This management class functions independently of how the actualy test tree is implemented.
    /// </remarks>
    public class TestTreeEditor
    {
        #region Events
        /// <summary>
        /// Event that occurs when name editing is about to be initiated on a node
        /// </summary>
        public event TestEditEventHandler BeforeTestNameEdit;

        /// <summary>
        /// Event that occurs when name editing is finished on a node
        /// </summary>
        public event TestEditEventHandler AfterTestNameEdit;

        /// <summary>
        /// Event that occurs before a test ise cut
        /// </summary>
        public event TestEditEventHandler BeforeTestCut;

        /// <summary>
        /// Event that occurs after a test ise cut
        /// </summary>
        public event TestEditEventHandler AfterTestCut;

        /// <summary>
        /// Event that occurs before a test ise copied
        /// </summary>
        public event TestEditEventHandler BeforeTestCopy;

        /// <summary>
        /// Event that occurs after a test ise copied
        /// </summary>
        public event TestEditEventHandler AfterTestCopy;
        #endregion

        #region Test Tree Properties
        /// <summary>
        /// Gets the associated WPF test tree
        /// </summary>
        public TreeView TestTreeView
        {
            get;
            protected set;
        }

        /// <summary>
        /// Stores a list of cut tests before they are pasted into a new location.
        /// </summary>
        public List<BaseTest> CutTests
        {
            get;
            protected set;
        }
        
        #endregion

        #region Constructors
        public TestTreeEditor(TreeView testTreeView)
        {
            this.TestTreeView = testTreeView;
            this.CutTests = new List<BaseTest>();
        }
        #endregion

        #region Test Tree Methods

        /// <summary>
        /// Initiate test name editing
        /// </summary>
        public void BeginTestNameEdit(BaseTest baseTest)
        {
            // Editing is refused without notice while the group is locked or the user is not a
            // technician.
            if (QTMSecurity.QSecurity.LockedQGroup || 
                !QTMSecurity.QSecurity.IsTechnician)
            {
                return;
            }

            // notify event subscribers and determine whether we allow the tree editor to work on the test.
            if (BeforeTestNameEdit != null)
            {
                // Subscribers can veto through Cancel; with no subscribers the edit always goes
                // ahead.
                TestTreeNodeEventArgs eventArgs = new TestTreeNodeEventArgs(new List<BaseTest>() { baseTest } );
                BeforeTestNameEdit(this, eventArgs);

                // should we continue?
                if (eventArgs.Cancel)
                {
                    return;
                }
            }

            // edit allowed
            baseTest.TestUserInterfaceProperties.IsInEditMode = true;
        }

        public void EndTestNameEdit(BaseTest baseTest, bool commit)
        {
            if (!commit)
            {
                // A cancelled edit restores the name saved before editing; AfterTestNameEdit fires
                // only on commit.
                baseTest.Properties.TestName = baseTest.TestUserInterfaceProperties.OriginalTestNameBeforeEdit;
            }

            baseTest.TestUserInterfaceProperties.IsInEditMode = false;

            if (AfterTestNameEdit != null)
            {
                if (commit)
                {
                    AfterTestNameEdit(this, new TestTreeNodeEventArgs(new List<BaseTest>() { baseTest } ));
                }
            }
        }
        
        public void Cut(List<BaseTest> tests)
        {
            if (QTMSecurity.QSecurity.LockedQGroup ||
                !QTMSecurity.QSecurity.IsTechnician)
            {
                return;
            }

            // notify event subscribers and determine whether we allow the tree editor to continue cutting the selected node
            if (BeforeTestCut != null)
            {
                TestTreeNodeEventArgs eventArgs = new TestTreeNodeEventArgs(tests);

                BeforeTestCut(this, eventArgs);

                // should we continue?
                if (eventArgs.Cancel)
                {
                    return;
                }
            }

            // cut allowed
            this.CutTests.Clear();
            this.CutTests.AddRange(tests);

            foreach (BaseTest test in tests)
            {
                BaseTest currentTest = test;
                // Every cut test must have a parent, so a parentless root would throw here.
                FolderTest folder = currentTest.Parent;

                // The tests are taken out of the tree at once, and CutTests is left holding them
                // until they are pasted.
                folder.TestList.Remove(currentTest);
            }

            if (AfterTestCut != null)
            {
                TestTreeNodeEventArgs eventArgs = new TestTreeNodeEventArgs(tests);
                AfterTestCut(this, eventArgs);
            }
        }

        public void Copy(List<BaseTest> tests)
        {
            if (QTMSecurity.QSecurity.LockedQGroup ||
                !QTMSecurity.QSecurity.IsTechnician)
            {
                return;
            }

            // notify event subscribers and determine whether we allow the tree editor to continue copying the selected node
            if (BeforeTestCopy != null)
            {
                TestTreeNodeEventArgs eventArgs = new TestTreeNodeEventArgs(tests);
                BeforeTestCopy(this, eventArgs);

                // should we continue?
                if (eventArgs.Cancel)
                {
                    return;
                }
            }

            // copy allowed

            if (AfterTestCopy != null)
            {
                TestTreeNodeEventArgs eventArgs = new TestTreeNodeEventArgs(tests);
                AfterTestCopy(this, eventArgs);
            }
        }

        #endregion
    }
}
