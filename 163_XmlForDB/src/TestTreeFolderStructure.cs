using System.Collections.Generic;
using RALNOZA.QTMXmlSchema;

namespace XmlForDB
{
    /// <summary>
    /// This class defines a "folder" structure using a stack.
    /// Tests can be added into the current folder.
    /// New folders can be started and ended as tests are run.
    /// </summary>
    public class TestFolderStructureData
    {
        /// <summary>
        /// Debug index
        /// </summary>
        static private int _index = 0;

        /// <summary>
        /// Ctor
        /// </summary>
        public TestFolderStructureData()
        {
            // Each folder starts with an empty child list, so a folder ended with no tests gets an
            // empty ChildTests list rather than null.
            Children = new List<Test>();
            // The shared counter numbers every folder created in the process, across all trees,
            // starting at 0; it is not thread-safe and is never reset.
            Index = _index++;
        }

        /// <summary>
        /// Gets or sets Index
        /// </summary>
        public int Index
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets Test
        /// </summary>
        public Test Test
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets Children
        /// </summary>
        public List<Test> Children
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Tracks data of the structure of the tests run.
    /// </summary>
    public class TestTreeFolderStructure
    {
        /// <summary>
        /// Test folder and child test stack
        /// </summary>
        private Stack<TestFolderStructureData> _testFolderStack = new Stack<TestFolderStructureData>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TestTreeFolderStructure"/> class.
        /// </summary>
        public TestTreeFolderStructure()
        {
            // place HolderData on stack. 
            // For when the test tree is no longer nested in a root folder for the whole tree.
            _testFolderStack.Push(new TestFolderStructureData());
        }

        /// <summary>
        /// Add a test to the tree
        /// </summary>
        /// <param name="test">To be added Test</param>
        public void AddTestToCurrentFolder(Test test)
        {
            // Add the test to the list of tests in the current folder
            TestFolderStructureData parent = _testFolderStack.Peek();
            // The test goes into whichever folder is on top of the stack; the holder pushed by the
            // constructor means the stack is never empty here unless more folders are ended than
            // started.
            parent.Children.Add(test);
        }

        /// <summary>
        /// Add a test and start a new folder
        /// </summary>
        /// <param name="test">To be started Test</param>
        public void StartFolder(Test test)
        {
            // The folder test is first listed in its parent, then a new holder is pushed for its
            // own children, so StartFolder and EndFolder calls must pair up in start and finish
            // order.
            AddTestToCurrentFolder(test);
            
            // start a new folder to hold the test folder's tests
            _testFolderStack.Push(new TestFolderStructureData());
        }

        /// <summary>
        /// End a test and its managed folder
        /// </summary>
        /// <param name="test">To be ended Test</param>
        public void EndFolder(Test test)
        {
            // Tests named exactly "TempFolder" leave the stack untouched, so their children stay
            // in the open folder and are adopted by the enclosing folder instead; the comparison
            // is case-sensitive.
            if (!(test.TestName == "TempFolder"))
            {
                // get the folder in progress
                TestFolderStructureData holder = _testFolderStack.Pop();
                // Popping before reading the parent matters: after the pop, Peek returns the
                // enclosing folder, which receives the ended test.
                holder.Test = test;

                // copying the child tests to the testData folder (as a list not a stack)
                test.ChildTests = holder.Children;

                // add the test to the parent folder
                _testFolderStack.Peek().Children.Add(test);
            }
        }

        /// <summary>
        /// Debug
        /// </summary>
        internal void Debug()
        {
            TestFolderStructureData test = _testFolderStack.Peek();
        }

        /// <summary>
        /// add new folder
        /// </summary>
        internal void AddNewFolder()
        {
            _testFolderStack.Push(new TestFolderStructureData());
        }
    }
}
