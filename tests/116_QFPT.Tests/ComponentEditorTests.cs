using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using QFPT;
using Xunit;

// The editor finds its schema relative to the working directory, which the tests set.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QFPT.Tests
{
    /// <summary>
    /// The package tool's component editor on component files (needs a display, Xvfb). It validates
    /// them against ..\Databases\Schema\Packager.xsd, as from the tool's bin folder.
    /// </summary>
    public class ComponentEditorTests : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        private readonly string run;
        private readonly HashSet<Form> messages = new HashSet<Form>();
        private readonly Timer dismiss = new Timer { Interval = 200 };

        private const string Component =
            "<Root><ELBERIAComponent Name=\"RFCal\"><Option Name=\"Full\"><FileAttribute Path=\"bin\" Name=\"RFCal.dll\" /></Option></ELBERIAComponent>" +
            "<Registration><RegFile Name=\"RFCal.dll\" Cmd=\"regasm\" Comment=\"COM\" /></Registration>" +
            "<NoOverwritten><NoOverwrittenFile Path=\"Databases\" Name=\"CalDB_NET.xml\" /></NoOverwritten></Root>";

        public ComponentEditorTests()
        {
            string root = Path.Combine(Path.GetTempPath(), "qfpt_" + Guid.NewGuid().ToString("N"));
            run = Path.Combine(root, "bin");
            Directory.CreateDirectory(run);
            Directory.CreateDirectory(Path.Combine(root, "Databases", "Schema"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packager.xsd"), Path.Combine(root, "Databases", "Schema", "Packager.xsd"));
            Environment.CurrentDirectory = run;
            dismiss.Tick += delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                    if (open.GetType().Name.Contains("MessageBox") && messages.Add(open))
                        open.Close();
            };
            dismiss.Start();
        }

        public void Dispose()
        {
            dismiss.Stop();
            Environment.CurrentDirectory = previous;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        private static TreeView Tree(Control form, string name)
        {
            return (TreeView)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void AComponentFileIsShownAndSavedBackValid()
        {
            string file = Path.Combine(run, "comp.xml");
            File.WriteAllText(file, Component);
            using (ComponentEditor editor = new ComponentEditor())
            {
                editor.Show();
                editor.SetCurrentComponentFile(file);
                Application.DoEvents();

                TreeNode component = Tree(editor, "FileTreeView").Nodes[0];
                Assert.Equal("RFCal", component.Text);
                Assert.Equal("bin\\RFCal.dll", component.Nodes[0].Nodes[0].Text);
                Assert.Equal("regasm", Tree(editor, "RegisterFileTreeView").Nodes[0].Nodes[0].Text);

                component.Text = "RFCal2";
                ((ToolStripMenuItem)editor.MainMenuStrip.Items[0]).DropDownItems["saveToolStripMenuItem"].PerformClick();
                Application.DoEvents();
                editor.Close();
            }

            Assert.Empty(messages);
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("RFCal2", ((XmlElement)saved.GetElementsByTagName("ELBERIAComponent")[0]).GetAttribute("Name"));
            Assert.Equal("CalDB_NET.xml", ((XmlElement)saved.GetElementsByTagName("NoOverwrittenFile")[0]).GetAttribute("Name"));
        }

        [Fact]
        public void AddFilesOnAnOptionAddsTheChosenFilesAndSaveWritesThem()
        {
            string file = Path.Combine(run, "comp.xml");
            File.WriteAllText(file, Component);
            File.WriteAllText(Path.Combine(run, "New.dll"), "dll");
            File.WriteAllText(Path.Combine(run, "New.txt"), "txt");
            // The tool started as the build starts it; the file dialog is answered with both files.
            Timer drive = new Timer { Interval = 300 }, dialog = new Timer { Interval = 300 };
            dialog.Tick += delegate
            {
                Form open = OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (open == null)
                    return;
                dialog.Stop();
                open.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text =
                    "\"" + Path.Combine(run, "New.dll") + "\" \"" + Path.Combine(run, "New.txt") + "\"";
                open.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            drive.Tick += delegate
            {
                ComponentEditor editor = OpenForms().OfType<ComponentEditor>().FirstOrDefault();
                if (editor == null || !editor.Visible)
                    return;
                drive.Stop();
                TreeView tree = Tree(editor, "FileTreeView");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                tree.ContextMenuStrip.Items["optionToolStripMenuItem"].PerformClick();
                ((ToolStripMenuItem)editor.MainMenuStrip.Items[0]).DropDownItems["saveToolStripMenuItem"].PerformClick();
                editor.Close();
            };
            drive.Start();
            dialog.Start();
            typeof(ComponentEditor).Assembly.EntryPoint.Invoke(null, new object[] { new[] { file } });

            Assert.Empty(messages);
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            XmlElement[] files = saved.GetElementsByTagName("FileAttribute").Cast<XmlElement>().ToArray();
            Assert.Equal(new[] { "RFCal.dll", "New.dll", "New.txt" }, files.Select(f => f.GetAttribute("Name")));
            Assert.Equal(run + Path.DirectorySeparatorChar, files[2].GetAttribute("Path"));
        }

        [Fact]
        public void AFileTheSchemaRefusesIsNotLoaded()
        {
            string file = Path.Combine(run, "bad.xml");
            File.WriteAllText(file, "<Root><ELBERIAComponent><Option Name=\"Full\" /></ELBERIAComponent></Root>");   // no component name
            using (ComponentEditor editor = new ComponentEditor())
            {
                editor.Show();
                editor.SetCurrentComponentFile(file);
                Application.DoEvents();

                Assert.Single(messages);
                Assert.Empty(Tree(editor, "FileTreeView").Nodes);
                editor.Close();
            }
        }
    }
}
