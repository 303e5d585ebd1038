using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QTMApplication.Tests
{
    /// <summary>
    /// A test tree opened, edited and saved: the .xtt file is the SerializeComponents document the
    /// tree view's SaveFile writes and OpenTree reads; the view's automation calls edit the tree.
    /// The view needs a display (Xvfb).
    /// </summary>
    public class TreeEditTests
    {
        private static void Save(RootTest root, string fileName)
        {
            SerializeComponents sc = new SerializeComponents();
            sc.theRootTest = root;
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(SerializeComponents)).Serialize(writer, sc);
        }

        private static RootTest Open(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                return ((SerializeComponents)new XmlSerializer(typeof(SerializeComponents)).Deserialize(stream)).theRootTest;
        }

        [Fact]
        public void EditsToAnOpenedTreeSurviveSavingAndReopening()
        {
            string fileName = Path.Combine(Path.GetTempPath(), "TreeEditTests.xtt");
            RootTest root = new RootTest("Bench");
            FolderTest folder = new FolderTest("Tx");
            ScriptTest test = new ScriptTest("Power", "This PC");
            test.Properties.Parameters.Add(new ParameterCls("Level", DataType.Double, 1, "1.5", IOType.Input, "10", "0", "dBm", "", "", 0, false));
            folder.TestList.Add(test);
            root.TestList.Add(folder);
            Save(root, fileName);

            RootTest opened = Open(fileName);
            BaseTest power = ((FolderTest)opened.TestList[0]).FindTestFromTestName("Power", false);
            Assert.True(power.Properties.Parameters.SetParamValue("Level", "2.5", 0, LoopCondition.NOT_2D_ARRAY));
            Assert.True(power.Properties.Parameters.SetParamUpperLimit("Level", "20", 0));
            power.Properties.TestName = "Power 2";
            Save(opened, fileName);

            RootTest reopened = Open(fileName);
            FolderTest tx = (FolderTest)reopened.TestList[0];
            Assert.Equal("Tx", tx.Properties.TestName);
            BaseTest saved = tx.FindTestFromTestName("Power 2", false);
            Assert.IsType<ScriptTest>(saved);
            Assert.Equal("2.5", saved.Properties.Parameters.GetParamValue("Level"));
            Assert.Equal("20", saved.Properties.Parameters.GetParamUL("Level"));
            Assert.Equal("0", saved.Properties.Parameters.GetParamLL("Level"));
            File.Delete(fileName);
        }

        [Fact]
        public void TheTreeViewRenamesItsRootAndAnswersForIt()
        {
            using (TTDUltraTreeView view = new TTDUltraTreeView())
            {
                Assert.True(view.SetRootName("Bench"));
                Assert.False(view.SetRootName(""));

                Assert.Equal("Bench", view.TestTree.Nodes[0].Text);
                string rootIndex = ((BaseTest)view.TestTree.Nodes[0].Tag).Index;
                Assert.True(view.IsNodeAFolder(rootIndex));
                Assert.False(view.IsNodeAFolder("no such index"));
                // A new tree starts with its StartUp folder, the root's only child.
                GetNextNodeInfo next = new GetNextNodeInfo { currentIndex = rootIndex, nodePosition = NextNodePosition.FirstChild };
                string startUp = view.GetNextNode(next);
                Assert.Equal("StartUp", ((BaseTest)view.TestTree.Nodes[0].Nodes[0].Tag).Properties.TestName);
                Assert.Equal(((BaseTest)view.TestTree.Nodes[0].Nodes[0].Tag).Index, startUp);
                Assert.True(view.IsNodeAFolder(startUp));
                next.currentIndex = startUp;
                next.nodePosition = NextNodePosition.NextSibling;
                Assert.Equal("", view.GetNextNode(next));
            }
        }

        /// <summary>The command line's rules: a repeated variable keeps its first value, a value holding '='
        /// is dropped, a bad location or time leaves the default, a help switch fails the parse.</summary>
        [Theory]
        [InlineData(true, "A=1;", "0,0;-1", "/gv:A=1", "/gv:A=2")]
        [InlineData(true, "", "0,0;-1", "/gv:A=1=2")]
        [InlineData(true, "", "0,0;-1", "/location:10,abc", "/maxtesttime:x")]
        [InlineData(true, "", "5,6;30", "/location:5,6", "/maxtesttime:30")]
        [InlineData(false, "", "0,0;-1", "/sn:1", "/?")]
        public void TheArgumentsFollowTheirRules(bool parsed, string variables, string placeAndTime, params string[] args)
        {
            QTMArguments arguments = new QTMArguments();
            Assert.Equal(parsed, arguments.Parse(args));
            string seen = "";
            foreach (var pair in arguments.GlobalVariables) seen += pair.Key + "=" + pair.Value + ";";
            Assert.Equal(variables, seen);
            Assert.Equal(placeAndTime, arguments.StartingLocation.X + "," + arguments.StartingLocation.Y + ";" + arguments.MaxTestTime);
        }
    }
}
