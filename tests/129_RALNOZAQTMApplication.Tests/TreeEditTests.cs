using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinTree;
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

        /// <summary>A manual test case whose latest version holds no XML, added on a folder (as a drop adds it), is refused before a folder is made for it.</summary>
        [Fact]
        public void AManualTestCaseWithoutXmlAddsNothing()
        {
            FolderTest added = null;
            int count = -1;
            MainWindowTests.RunQtm(qtm =>
            {
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                TestCaseMaster manual = new TestCaseMaster { Name = "Manual", LatestVersion = new TestCaseVersion { TestCaseType = TestCaseTypes.Manual } };
                added = new TestCaseDragDrop(TestTreeWindow.TTDView).AddTestCase(manual, (BaseTest)tx.Tag);
                count = tx.Nodes.Count;
            }, null, MainWindowTests.WriteTree(), "/nosplashscreen");
            Assert.Null(added);
            Assert.Equal(2, count);
        }

        private static List<string> Leaves(UltraTreeNode node)
        {
            return node.Nodes.Count == 0 ? new List<string> { node.Text } : node.Nodes.Cast<UltraTreeNode>().SelectMany(Leaves).ToList();
        }

        /// <summary>Drops the library's selected nodes on the tree's node, as the tree view's DragDrop handler takes a drag from the library.</summary>
        internal static void Drop(UltraTree library, UltraTreeNode libraryTest, UltraTreeNode on)
        {
            libraryTest.Selected = true;
            Point p = on.TreeView.PointToScreen(new Point(on.Bounds.X + 2, on.Bounds.Y + 2));
            typeof(TTDUltraTreeView).GetMethod("ultraTreeTTDView_DragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(TestTreeWindow.TTDView, new object[] { on.TreeView, new DragEventArgs(new DataObject(library.SelectedNodes), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
        }

        /// <summary>
        /// A new tree built from the library: This PC's menu adds 149's and 132's DLLs through the file
        /// chooser (149 twice: No to the replace keeps one), every test of each shows; TestA dropped on
        /// the empty StartUp folder goes into it with its parameters, TestC dropped on TestA after it;
        /// Run Tree runs them (TestA: Voltage 10 x Power 20) and Save writes them.
        /// </summary>
        [Fact]
        public void LibraryTestsAddedAndDroppedIntoANewTreeRunAndAreSaved()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, saved = Path.Combine(MainWindowTests.Folder(), "Dropped.xtt");
            File.Delete(saved);
            var files = new Queue<string>(new[] { "149_SampleDotNet.dll", "132_QTMCodingSample.dll", "149_SampleDotNet.dll" }.Select(f => Path.Combine(bin, f)).Concat(new[] { saved }));
            string measured = null;
            var dialogs = MainWindowTests.RunQtm(qtm =>
            {
                MainWindowTests.Click(qtm, "New");
                UltraTree library = TestTreeWindow.TTDView.RegistryTree;
                UltraTreeNode thisPC = library.Nodes[0].Nodes[0];
                for (int i = 0; i < 3; i++)
                {
                    // A right-click selects the node; its menu holds Add Dot Net DLL.
                    thisPC.Selected = false;
                    thisPC.Selected = true;
                    ContextMenuStrip menu = library.ContextMenuStrip;
                    menu.Show(library, Point.Empty);
                    ToolStripItem add = menu.Items.Cast<ToolStripItem>().First(item => item.Text == "Add Dot Net DLL" && item.Visible);
                    menu.Close();
                    add.PerformClick();
                }
                Assert.Equal(2, thisPC.Nodes.Count);
                Assert.Contains("EnumTest", Leaves(thisPC.Nodes[0]));
                Assert.Contains("ErrorExample", Leaves(thisPC.Nodes[1]));

                RootTest root = (RootTest)TestTreeWindow.TTDView.TestTree.Nodes[0].Tag;
                root.RootProperties.EnableDatabase = false;
                UltraTreeNode startUp = TestTreeWindow.TTDView.TestTree.Nodes[0].Nodes[0];
                UltraTreeNode sample = thisPC.Nodes[0].Nodes[0].Nodes[0];
                Drop(library, MainWindowTests.Node(sample, "TestA"), startUp);
                Drop(library, MainWindowTests.Node(sample, "TestC"), startUp.Nodes[0]);
                Assert.Equal(new[] { "SampleDotNet.Sample.TestA", "SampleDotNet.Sample.TestC" }, startUp.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));

                MainWindowTests.Click(qtm, "Run Tree");
                Application.DoEvents();
                measured = ((BaseTest)startUp.Nodes[0].Tag).Properties.Parameters.GetParamValue("MeasuredValue");
                MainWindowTests.Click(qtm, "Save");
            }, dialog =>
            {
                ComboBox fileName = MainWindowTests.Controls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName != null && files.Count > 0)
                {
                    fileName.Text = files.Dequeue();
                    MainWindowTests.Controls(dialog).OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
                }
                else if (MainWindowTests.Text(dialog).Contains("replace") || MainWindowTests.Text(dialog).Contains("Program Files")) dialog.DialogResult = DialogResult.No;
                else RunTests.Answer(dialog);
            }, "/nosplashscreen");
            Assert.Equal("200", measured);
            Assert.Contains("GoNoGoResults: Results PASS", string.Join("\n", dialogs));
            FolderTest savedStartUp = (FolderTest)Open(saved).TestList[0];
            Assert.Equal("10", ((BaseTest)savedStartUp.TestList[0]).Properties.Parameters.GetParamValue("Voltage"));
            Assert.Equal(2, savedStartUp.TestList.Count);
        }

        /// <summary>Clicks the item of that text in the test tree's menu (its "Linked Tree" group included), as a right-click on the tree shows it.</summary>
        internal static void TreeMenu(string text)
        {
            UltraTree tree = TestTreeWindow.TTDView.TestTree;
            ContextMenuStrip menu = tree.ContextMenuStrip;
            menu.Show(tree, Point.Empty);
            var items = menu.Items.Cast<ToolStripItem>().ToList();
            for (int i = 0; i < items.Count; i++)
            {
                var group = items[i] as ToolStripMenuItem;
                if (group != null && group.HasDropDownItems) { group.ShowDropDown(); items.AddRange(group.DropDownItems.Cast<ToolStripItem>()); }
            }
            ToolStripItem item = items.First(it => it.Text == text && it.Available);
            foreach (var group in items.OfType<ToolStripMenuItem>().Where(g => g.HasDropDownItems)) group.HideDropDown();
            menu.Close();
            // A right-click gives the tree the focus its menu's commands ask for (WM_SETFOCUS; Xvfb has no window manager to give it).
            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { Message.Create(tree.Handle, 0x7, IntPtr.Zero, IntPtr.Zero) });
            item.PerformClick();
        }

        /// <summary>Types the text into the label edit box of the node being edited (the selected one) and ends the edit.</summary>
        private static void TypeLabel(string text)
        {
            UltraTreeNode node = TestTreeWindow.TTDView.TestTree.SelectedNodes[0];
            MainWindowTests.Controls(node.TreeView).OfType<TextBox>().First().Text = text;
            node.EndEdit(false);
        }

        /// <summary>Answers the tree menu's dialogs: No to saving under Program Files, the others closed (a confirmation goes on).</summary>
        private static void AnswerSave(Form dialog)
        {
            if (MainWindowTests.Text(dialog).Contains("Program Files")) dialog.DialogResult = DialogResult.No; else dialog.Close();
        }

        /// <summary>Rename Test and a new folder's name typed in the tree reach the test and the file the tree menu's Save writes; no test-case command shows without its plug-in.</summary>
        [Fact]
        public void ARenamedTestAndANamedFolderKeepTheirNamesWhenSaved()
        {
            string file = MainWindowTests.WriteTree();
            MainWindowTests.RunQtm(qtm =>
            {
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), power = MainWindowTests.Node(tx, "Power");
                power.Selected = true;
                TreeMenu("Rename Test");
                TypeLabel("Output Power");
                tx.Selected = true;
                Assert.Throws<InvalidOperationException>(() => TreeMenu("Update Test Cases"));
                TreeMenu("New Folder");
                TypeLabel("Rx");
                TreeMenu("Save");
            }, AnswerSave, file, "/nosplashscreen");
            RootTest saved = Open(file);
            Assert.Equal("Output Power", ((FolderTest)saved.TestList[0]).TestList.Cast<BaseTest>().First().Properties.TestName);
            Assert.IsType<FolderTest>(saved.FindTestFromTestName("Rx", false));
        }

        /// <summary>Clear All Comments on a folder clears its comment and keeps its retry count; Save writes them.</summary>
        [Fact]
        public void ClearAllCommentsOnAFolderClearsItsCommentAndKeepsItsRetryCount()
        {
            string file = MainWindowTests.WriteTree();
            MainWindowTests.RunQtm(qtm =>
            {
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                ((BaseTest)tx.Tag).Properties.Comment = "Tx's comment";
                ((BaseTest)tx.Tag).Properties.RetryCount = 2;
                tx.Selected = true;
                TreeMenu("Clear All Comments");
                TreeMenu("Save");
            }, AnswerSave, file, "/nosplashscreen");
            BaseTest saved = (BaseTest)Open(file).TestList[0];
            Assert.Equal(new object[] { "", 2 }, new object[] { saved.Properties.Comment ?? "", saved.Properties.RetryCount });
        }

        /// <summary>Import Test Tree brings in the chosen tree's folder with its tests, which Save writes.</summary>
        [Fact]
        public void AnImportedTreeBringsItsTestsAndIsSaved()
        {
            string imported = Path.Combine(MainWindowTests.Folder(), "Imported.xtt");
            File.Copy(RunTests.WriteTree(RunTests.Test("SampleDotNet.Sample.TestA"), RunTests.Test("SampleDotNet.Sample.TestC")), imported, true);
            string file = MainWindowTests.WriteTree();
            var files = new Queue<string>(new[] { imported });
            MainWindowTests.RunQtm(qtm =>
            {
                MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx").Selected = true;
                TreeMenu("Import Test Tree");
                TreeMenu("Save");
            }, dialog =>
            {
                ComboBox fileName = MainWindowTests.Controls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName != null && files.Count > 0)
                {
                    fileName.Text = files.Dequeue();
                    MainWindowTests.Controls(dialog).OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
                }
                else if (MainWindowTests.Text(dialog).Contains("Program Files")) dialog.DialogResult = DialogResult.No;
                else dialog.Close();
            }, file, "/nosplashscreen");
            Assert.IsType<DotNetTest>(Open(file).FindTestFromTestName("TestA", false));
            Assert.IsType<DotNetTest>(Open(file).FindTestFromTestName("TestC", false));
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
