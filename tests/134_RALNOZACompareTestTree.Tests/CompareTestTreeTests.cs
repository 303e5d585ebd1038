using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using AlraDor;
using RALNOZA.CompareTestTree;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface;
using QsprMiscShared.Utilities;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompareTestTree.Tests
{
    /// <summary>
    /// Two test trees compared: .xtt files as QTM's tree view saves them (the SerializeComponents
    /// document), read by the comparer's form, their differences written to its result.xml.
    /// The form needs a display (Xvfb).
    /// </summary>
    public class CompareTestTreeTests
    {
        private static ScriptTest Test(string name, string level = "1.5")
        {
            ScriptTest test = new ScriptTest(name, "This PC");
            test.Properties.Parameters.Add(new ParameterCls("Level", DataType.Double, 1, level, IOType.Input, "10", "0", "dBm", "", "", 0, false));
            return test;
        }

        private static T Folder<T>(T folder, params BaseTest[] tests) where T : FolderTest
        {
            foreach (BaseTest test in tests)
                folder.TestList.Add(test);
            return folder;
        }

        /// <summary>"A" is a test, "A/" a folder.</summary>
        private static FolderTest Folder(string names)
        {
            FolderTest folder = new FolderTest("Tx");
            foreach (string name in names.Split(','))
                folder.TestList.Add(name.EndsWith("/") ? new FolderTest(name.TrimEnd('/')) : (BaseTest)Test(name));
            return folder;
        }

        private static string Save(RootTest root, string fileName)
        {
            SerializeComponents sc = new SerializeComponents();
            sc.theRootTest = root;
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(SerializeComponents)).Serialize(writer, sc);
            return Path.GetFullPath(fileName);
        }

        private static XmlElement CompareFolders(FolderTest original, FolderTest updated)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement node = doc.CreateElement("theRootTest");
            doc.AppendChild(node);
            original.CompareFolders(updated, original, null, ref doc, ref node);
            return node;
        }

        /// <summary>Each item of a compared folder as name:delta.</summary>
        private static string Items(XmlNode node)
        {
            List<string> items = new List<string>();
            foreach (XmlElement item in node.ChildNodes)
            {
                XmlNode name = item.SelectSingleNode("TestName") ?? item.SelectSingleNode("FolderProperties/TestName");
                if (name != null && item.HasAttribute("delta"))
                    items.Add(name.InnerText + ":" + item.GetAttribute("delta"));
            }
            return string.Join(" ", items);
        }

        /// <summary>
        /// Starts the comparer as QTM does, runs the steps once its form shows, then closes it; any
        /// other window that opens is given to onDialog (or closed).
        /// </summary>
        private static void RunComparer(Action<Form> steps, Action<Form> onDialog = null)
        {
            Form compare = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is frmCompare && form.Visible && compare == null)
                    {
                        compare = form;
                        form.BeginInvoke((MethodInvoker)delegate { steps(form); form.Close(); });
                    }
                    else if (!(form is frmCompare) && form.Visible && form.Tag == null)
                    {
                        form.Tag = "seen";
                        if (onDialog != null) onDialog(form); else form.Close();
                    }
                }
            };
            timer.Start();
            ProgramEntry.Run(typeof(frmCompare).Assembly.GetType("AlraDor.Program"), "");
            timer.Dispose();
        }

        /// <summary>Run Compare on the two files, as the user does (the form compares once its browser has loaded a blank page).</summary>
        private static string Compare(Form form, string original, string updated)
        {
            form.Controls.Find("txtOldPath", true)[0].Text = original;
            form.Controls.Find("txtNewPath", true)[0].Text = updated;
            ((Button)form.Controls.Find("btnRunCompare", true)[0]).PerformClick();
            // Mono's WebBrowser has no engine and raises no DocumentCompleted: raised here as the
            // browser raises it once about:blank is loaded.
            typeof(frmCompare).GetMethod("wbBrowse_DocumentCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, new WebBrowserDocumentCompletedEventArgs(new Uri("about:blank")) });
            return form.Controls.Find("fileCompareStatus", true)[0].Text;
        }

        private static string SaveTwoTrees(out string updated, string extension)
        {
            // Its result.xml goes to C:\TALVAVAN\QSPR\Temp, which Mono's MONO_IOMAP maps here.
            Directory.CreateDirectory("C:/TALVAVAN/QSPR/Temp");
            // The original saved "as QSPR": its root holds one folder of the root's name.
            string original = Save(Folder(new RootTest("Bench"), Folder(new FolderTest("Bench"), Test("Power"), Test("Gain"))), "original.xtt");
            updated = Save(Folder(new RootTest("Bench"), Test("Power", "2.5"), Test("Noise")), "updated.xtt");
            if (extension == ".cxtt")
            {
                FileCompressionUtility.CompressFile(updated, "updated.cxtt");
                updated = Path.GetFullPath("updated.cxtt");
            }
            return original;
        }

        // Trees saved plain or compressed (.cxtt, the file dialog's first choice).
        [Theory]
        [InlineData(".xtt")]
        [InlineData(".cxtt")]
        public void TheComparerAsQtmStartsItComparesTwoSavedTrees(string extension)
        {
            string updated, original = SaveTwoTrees(out updated, extension);
            string status = null;
            RunComparer(form => status = Compare(form, original, updated));

            Assert.Equal("Ready", status);
            XmlDocument result = new XmlDocument();
            result.Load("C:/TALVAVAN/QSPR/Temp/result.xml");
            XmlNode root = result.SelectSingleNode("rootnode/SerializeComponents/theRootTest");
            Assert.Equal("Power:Change Gain:Remove Noise:Add", Items(root));
            XmlElement level = (XmlElement)root.SelectSingleNode("ScriptTest[TestName='Power']/Parameter[@Name='Level']");
            Assert.Equal("Change", level.GetAttribute("delta"));
            Assert.Contains("Value=1.5", level.GetAttribute("Original"));
            Assert.Contains("Value=2.5", level.InnerText);
            Assert.Equal(original, result.SelectSingleNode("rootnode/SerializeComponents/FileNames/BaseTree").InnerText);
        }

        // About opens the tool's about box; Open File 1 and 2 put the tree chosen in the file
        // dialog (Mono's) into their path boxes.
        [Theory]
        [InlineData("btnAbout", null, "frmCompareAboutBox: About QSPR tree diff tool")]
        [InlineData("btnOpenFile1", "txtOldPath", "DialogForm: Select Test tree 1")]
        [InlineData("btnOpenFile2", "txtNewPath", "DialogForm: Select Test tree 2")]
        public void TheButtonsOpenTheirDialogs(string button, string pathBox, string expected)
        {
            string tree = Save(new RootTest("Bench"), "chosen.xtt"), opened = null, path = null;
            RunComparer(form =>
            {
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
                if (pathBox != null) path = form.Controls.Find(pathBox, true)[0].Text;
            }, dialog =>
            {
                opened = dialog.GetType().Name + ": " + dialog.Text;
                foreach (Control c in All(dialog))
                    if (c is ComboBox) c.Text = tree;
                Button open = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                if (open != null) open.PerformClick(); else dialog.Close();
            });
            Assert.Equal(expected, opened);
            if (pathBox != null) Assert.Equal(tree, path);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control c in All(child)) yield return c;
            }
        }

        [Theory]
        [InlineData("A,B,C", "A,X,C", "A:Match B:Remove X:Add C:Match")]
        [InlineData("A,B", "B,A", "B:Add A:Match B:Remove")]
        [InlineData("A,B", "A", "A:Match B:Remove")]
        [InlineData("A", "A,B", "A:Match B:Add")]
        [InlineData("A/", "A", "A:Remove A:Add")]
        public void ItemsAreMatchedInOrderByNameAndKind(string original, string updated, string expected)
        {
            Assert.Equal(expected, Items(CompareFolders(Folder(original), Folder(updated))));
        }

        [Theory]
        [InlineData("Description", "Description", "Change", "Amplifier")]
        [InlineData("Level", "Parameter[@Name='Level']", "Change", null)]
        [InlineData("Gain", "Parameter[@Name='Gain']", "Add", null)]
        public void AChangedTestShowsWhatChanged(string edit, string path, string delta, string updatedText)
        {
            ScriptTest test = Test("Power");
            if (edit == "Description")
                test.Properties.Description = "Amplifier";
            else if (edit == "Level")
                test.Properties.Parameters.SetParamValue("Level", "3", 0, LoopCondition.NOT_2D_ARRAY);
            else
                test.Properties.Parameters.Add(new ParameterCls("Gain", DataType.Double, 1, "2", IOType.Input, "10", "0", "dB", "", "", 0, false));
            XmlElement power = (XmlElement)CompareFolders(Folder(new FolderTest("Tx"), Test("Power")), Folder(new FolderTest("Tx"), test)).FirstChild;

            Assert.Equal("Change", power.GetAttribute("delta"));
            XmlElement changed = (XmlElement)power.SelectSingleNode(path);
            Assert.Equal(delta, changed.GetAttribute("delta"));
            if (updatedText != null)
                Assert.Equal(updatedText, changed.InnerText);
            Assert.Equal("1", power.SelectSingleNode("Statistics/" + delta).InnerText);
        }

        [Fact]
        public void AFolderOnOneSideOnlyIsRemovedWithEverythingInIt()
        {
            XmlElement folder = (XmlElement)CompareFolders(Folder(new FolderTest("Tx"), Folder(new FolderTest("Rx"), Test("Sensitivity"))), new FolderTest("Tx")).FirstChild;

            Assert.Equal("Remove", folder.GetAttribute("delta"));
            Assert.Equal("Sensitivity:Remove", Items(folder));
            foreach (XmlElement property in folder.SelectNodes("FolderProperties/*[@delta]"))
                Assert.Equal("Remove", property.GetAttribute("delta"));
        }

        [Fact]
        public void ChangedRootSettingsAreCountedInTheRootsStatistics()
        {
            RootTest original = new RootTest("Bench"), updated = new RootTest("Bench");
            updated.RootProperties.TreeType = TreeTypes.DVT;
            updated.RootProperties.Server = "lab";
            XmlDocument doc = new XmlDocument();
            XmlElement node = doc.CreateElement("theRootTest");
            updated.RootProperties.CompareProperties("RootProperties", original.RootProperties, null, ref doc, ref node);

            XmlElement treeType = (XmlElement)node.SelectSingleNode("RootProperties/TreeType");
            Assert.Equal("Change", treeType.GetAttribute("delta"));
            Assert.Equal(original.RootProperties.TreeType.ToString(), treeType.GetAttribute("Original"));
            Assert.Equal("2", node.SelectSingleNode("RootProperties/Statistics/Change").InnerText);
            Assert.Equal(node.SelectNodes("RootProperties/*[@delta]").Count.ToString(), node.SelectSingleNode("RootProperties/Statistics/TotalCount").InnerText);
        }
    }
}
