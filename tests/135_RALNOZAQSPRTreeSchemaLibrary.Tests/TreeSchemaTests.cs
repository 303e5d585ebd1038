using System;
using System.IO;
using RALNOZA.QSPRTreeSchemaLibrary;
using Xunit;

namespace QSPRTreeSchemaLibrary.Tests
{
    public class TreeSchemaTests : IDisposable
    {
        private readonly string treeFile = Path.Combine(Path.GetTempPath(), "tree-" + Guid.NewGuid().ToString("N") + ".xtt");

        public void Dispose()
        {
            File.Delete(treeFile);
        }

        private static SerializeComponents MakeTree()
        {
            SerializeComponents tree = new SerializeComponents();
            tree.theRootTest = new RootTest("Phone tree");
            tree.theRootTest.RootProperties.RegisteredMachine = "BENCH1";
            FolderTest category = new FolderTest("RF");
            BaseTest test = new BaseTest("TxPower");
            test.NodeType = "DotNet";
            TestParameter power = new TestParameter();
            power.Name = "Power";
            power.Value = "23";
            test.Properties.Parameters.Add(power);
            category.TestList.Add(test);
            tree.theRootTest.TestList.Add(category);
            return tree;
        }

        [Fact]
        public void WritesAndReadsBackATreeFile()
        {
            QSPRTreeSchema.WriteTree(MakeTree(), treeFile);

            Assert.True(QSPRTreeSchema.IsQSPRTreeFile(treeFile));
            SerializeComponents tree = QSPRTreeSchema.LoadTree(treeFile);
            Assert.Equal("Phone tree", tree.theRootTest.RootProperties.TestName);
            Assert.Equal("BENCH1", tree.theRootTest.RootProperties.RegisteredMachine);
            Assert.Equal("Root", tree.theRootTest.NodeType);
            FolderTest category = (FolderTest)tree.theRootTest.TestList[0];
            Assert.Equal("RF", category.FolderProperties.TestName);
            BaseTest test = (BaseTest)category.TestList[0];
            Assert.Equal("DotNet", test.NodeType);
            Assert.Equal("23", test.Properties.Parameters[0].Value);
        }

        [Fact]
        public void OtherFilesAreNoTrees()
        {
            File.WriteAllText(treeFile, "<ROOT><TEST/></ROOT>");

            Assert.False(QSPRTreeSchema.IsQSPRTreeFile(treeFile));
            Assert.Null(QSPRTreeSchema.LoadTree(treeFile + ".missing"));
        }

        [Fact]
        public void RootReportsNoTreeStringIdUntilRegistered()
        {
            RootTestProperties properties = new RootTest("T").RootProperties;
            properties.TreeStringID = "A7";
            Assert.Equal("-1", properties.TreeStringID);

            properties.NodeRID = 42;
            Assert.Equal("A7", properties.TreeStringID);
            Assert.Equal(42, properties.TreeID);
            Assert.Equal(StopOnErrorTypes.None, properties.StopOnError);
        }

        [Theory]
        [InlineData(ConditionType.TestParameters, "", "P1", false)] // parameter condition needs a source test
        [InlineData(ConditionType.TestParameters, "idx", "P1", true)]
        [InlineData(ConditionType.TestParameters, "idx", " ", false)]  // and a parameter name
        [InlineData(ConditionType.TestResult, "idx", "", true)]
        [InlineData(ConditionType.GlobalVariables, "", "", false)]    // needs the variable name
        [InlineData(ConditionType.None, "idx", "P1", false)]
        public void ScenarioConditionValidity(ConditionType type, string testIndex, string name, bool valid)
        {
            ScenarioCondition condition = new ScenarioCondition();
            condition.TestConditionType = type;
            condition.TestIndex = testIndex;
            condition.ParameterName = name;

            Assert.Equal(valid, condition.IsValid);
        }
    }
}
