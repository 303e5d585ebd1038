using System.Globalization;
using System.Linq;
using System.Threading;
using Infragistics.Win.UltraWinTree;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMApplication.TestConditions;
using RALNOZA.QTMInterface;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>Browsing the test tree, deleting a node, the library's script tests and a condition's limits.</summary>
    public class TreeBrowsingAndConditionTests
    {
        /// <summary>Root: Outer (Inner (T1)), T2; both folders expanded.</summary>
        private static BaseTest[] Tree()
        {
            RootTest root = new RootTest("Bench");
            FolderTest outer = new FolderTest("Outer"), inner = new FolderTest("Inner");
            ScriptTest t1 = new ScriptTest("T1", "This PC"), t2 = new ScriptTest("T2", "This PC");
            inner.Add(t1);
            outer.Add(inner);
            root.Add(outer);
            root.Add(t2);
            outer.Properties.Expanded = inner.Properties.Expanded = true;
            return new BaseTest[] { t1, t2 };
        }

        [Fact]
        public void BrowsingDownFromTheLastTestOfNestedLastFoldersReachesTheNextTestHigherUp()
        {
            BaseTest[] tests = Tree();
            Assert.Same(tests[1], TestTreeBrowser.GetNextTest(tests[0]));
        }

        [Fact]
        public void BrowsingUpFromATestBelowAnExpandedFolderReachesTheRowShownAboveIt()
        {
            BaseTest[] tests = Tree();
            Assert.Same(tests[0], TestTreeBrowser.GetPreviousTest(tests[1]));
        }

        /// <summary>The node given is deleted though no node is selected (as the test-case update's cleanup deletes).</summary>
        [Fact]
        public void DeletingAGivenNodeWithNothingSelectedRemovesIt()
        {
            using (TTDUltraTreeView view = new TTDUltraTreeView())
            {
                UltraTreeNode root = view.TestTree.Nodes[0];
                view.TestTree.SelectedNodes.Clear();
                Assert.True(view.DeleteNode(root.Nodes[0]));
                Assert.Equal(0, root.Nodes.Count);
                Assert.Equal(0, ((FolderTest)root.Tag).TestList.Count);
            }
        }

        /// <summary>A script container's tests are listed side by side under it in the library.</summary>
        [Fact]
        public void TheLibraryListsAScriptsTestsUnderItsContainer()
        {
            QTMRegistry registry = QTM.theRegistry;
            try
            {
                QTM.theRegistry = new QTMRegistry();
                QTMTarget thisPC = QTM.theRegistry.Add("This PC", QTMTargetType.ThisPC);
                thisPC.AddTestContainer("Steps.sh", QTMTestTypes.ScriptTest);
                QTMTestContainer script = thisPC.GetContainer("Steps.sh");
                script.Add("Warm");
                script.Add("Measure");
                using (TTDUltraTreeView view = new TTDUltraTreeView())
                {
                    view.LoadTrees();
                    UltraTreeNode container = MainWindowTests.Node(MainWindowTests.Node(view.RegistryTree.Nodes[0], "This PC"), "Steps.sh");
                    Assert.Equal(new[] { "Warm", "Measure" }, container.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
                }
            }
            finally
            {
                QTM.theRegistry = registry;
            }
        }

        /// <summary>
        /// Level 2.5 is not below 2.25 (its upper limit, or a shared variable), on a machine whose
        /// culture writes a decimal comma: the limit and the variable are read as the value is.
        /// </summary>
        [Theory]
        [InlineData(CompareType.UpperLimit)]
        [InlineData(CompareType.GlobalVariable)]
        public void AConditionReadsAFractionalLimitOrVariableUnderACommaCulture(CompareType compareTo)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                QTMGlobalVariable.SetGlobalVariable("UpperLimit225", "2.25");
                ParameterCollection parameters = new ParameterCollection();
                parameters.Add(new ParameterCls("Level", DataType.Double, 1, "2.5", IOType.Output, "2.25", "0", "", "", "", 0, false));
                BaseCondition condition = new BaseCondition();
                condition.Name = "C";
                condition.TestConditionType = ConditionType.TestParameters;
                condition.ParameterName = "Level";
                condition.ParameterSign = RALNOZA.QTMApplication.TestConditions.ConditionSign.LessThan;
                condition.CompareToType = compareTo;
                condition.GVToCompareName = "UpperLimit225";
                Assert.False(condition.IsConditionMet(parameters, TestResult.Passed));
                condition.ParameterSign = RALNOZA.QTMApplication.TestConditions.ConditionSign.GreaterThan;
                Assert.True(condition.IsConditionMet(parameters, TestResult.Passed));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
