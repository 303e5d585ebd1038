using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.QTM.Plugins.TPL2Plugin;
using RALNOZA.QTMInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tpl2PluginTests
{
    static Tpl2Info Info(string test, string msg)
    {
        return new Tpl2Info { TestName = test, Message = msg, FilterValue = "Info", SystemTime = DateTime.Now };
    }

    // The host hands TPL2 commands to the debug-window plug-in; the page logs them, saves the log,
    // and a second plug-in opens the saved file with the same messages.
    [Fact]
    public void MessagesFromHostAreLoggedSavedAndReopened()
    {
        string file = Path.Combine(Path.GetTempPath(), "tpl_" + Guid.NewGuid().ToString("N") + ".tpl3");
        RunTimeConfigInfo config = GlobalInformation.RunTimeConfig;
        config.styleSheetsDirectory = "StyleSheets";
        GlobalInformation.RunTimeConfig = config;
        DebugWindowPlugIn plugin = new TPL2Coll();
        plugin.OnTpl2Message("Run", Tpl2Command.StartTest, Info("Test1", null));
        plugin.OnTpl2Message("Run", Tpl2Command.PrintMessage, Info("Test1", "hello phone"));
        plugin.OnTpl2Message("Run", Tpl2Command.StopTest, Info("Test1", null));
        plugin.OnTpl2Message("Run", Tpl2Command.SaveToTPL2, new Tpl2Info { SaveFileName = file });

        Assert.True(File.Exists(file));
        TPL2Coll reopened = new TPL2Coll();
        reopened.OpenFile(file);
        Tpl2TabPage page = (Tpl2TabPage)reopened.Pages[0];
        Tpl2SerializeData data = page.GetTpl2Data(file);
        Assert.Contains(data.Tpl2Data, d => d.message == "hello phone" && d.commandName == "PrintMessage");
        Assert.Contains(data.Tpl2Data, d => d.message == "Test1" && d.commandName == "StartTest");
        File.Delete(file);
    }

    // When a run's log grows past the configured maximum, StopTest saves it under the unit's
    // serial number in the save location, links that file to the page and starts a fresh table.
    [Fact]
    public void StopTestPastMaximumSavesOldMessagesUnderSerialNumber()
    {
        string dir = Path.Combine(Path.GetTempPath(), "tpl_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        RunTimeConfigInfo config = GlobalInformation.RunTimeConfig;
        config.styleSheetsDirectory = "StyleSheets";
        GlobalInformation.RunTimeConfig = config;
        TPL2Coll.CurrentConfig = new TPL2Config { MaxNoOfTPLMessages = 1, SaveLocation = dir, CurrenSN = "SN42" };
        try
        {
            TPL2Coll plugin = new TPL2Coll();
            plugin.OnTpl2Message("Run", Tpl2Command.StartTest, Info("Test1", null));
            plugin.OnTpl2Message("Run", Tpl2Command.PrintMessage, Info("Test1", "m1"));
            plugin.OnTpl2Message("Run", Tpl2Command.StopTest, Info("Test1", null));

            string saved = Assert.Single(Directory.GetFiles(dir, "SN42_*.tpl3"));
            Tpl2TabPage page = (Tpl2TabPage)plugin.Pages[0];
            Assert.Contains(Path.GetFileName(saved), page.LinkedTPLFiles.Select(Path.GetFileName));
        }
        finally
        {
            TPL2Coll.CurrentConfig = new TPL2Config();
            Directory.Delete(dir, true);
        }
    }

    // A binary file reads back the plug-in's own data as SerializeBinObject wrote it; a file of
    // another program's types is refused.
    [Fact]
    public void BinaryFileReadsThePluginsDataAndRefusesForeignTypes()
    {
        string file = Path.Combine(Path.GetTempPath(), "tpl_" + Guid.NewGuid().ToString("N") + ".bin");
        try
        {
            TPLDetails details = new TPLDetails { message = "hello phone", timeStamp = DateTime.Now };
            // A filter's cell style is no serializable type, so the data goes without filters.
            Tpl2SerializeData saved = new Tpl2SerializeData(new List<TPLDetails> { details }, null);
            saved.LinkedTplFiles.Add("SN42.tpl3");
            Utility.SerializeBinObject(saved, file);
            Tpl2SerializeData data = (Tpl2SerializeData)Utility.DeserializeBinObject(new Tpl2SerializeData(), file);
            Assert.Equal("hello phone", Assert.Single(data.Tpl2Data).message);
            Assert.Equal("SN42.tpl3", Assert.Single(data.LinkedTplFiles));

            Utility.SerializeBinObject(new System.Collections.ArrayList { "hello phone" }, file);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Utility.DeserializeBinObject(new Tpl2SerializeData(), file));
        }
        finally
        {
            File.Delete(file);
        }
    }

    static T Find<T>(Control parent) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T ?? Find<T>(child);
            if (found != null) return found;
        }
        return null;
    }

    // A test's context holds its messages: selecting the context's node shows them in the grid,
    // less the categories unchecked in Edit Filter List; QTM's Clear Debug Windows empties the page.
    [Fact]
    public void SelectedNodeShowsItsMessagesByFilterAndClearEmptiesThePage()
    {
        DebugWindowPlugIn plugin = new TPL2Coll();
        using (Form form = new Form())
        {
            form.Controls.Add(plugin);
            form.Show();
            plugin.OnTpl2Message("Run", Tpl2Command.SetFilters, new Tpl2Info { FilterList = new List<string> { "Info", "Debug" } });
            plugin.OnTpl2Message("Run", Tpl2Command.StartTest, Info("Test1", null));
            plugin.OnTpl2Message("Run", Tpl2Command.StartContext, new Tpl2Info { ContextName = "Setup", ContextType = "Context", SystemTime = DateTime.Now });
            plugin.OnTpl2Message("Run", Tpl2Command.PrintMessage, Info("Test1", "power on"));
            plugin.OnTpl2Message("Run", Tpl2Command.PrintMessage, new Tpl2Info { Message = "register dump", FilterValue = "Debug", SystemTime = DateTime.Now });
            plugin.OnTpl2Message("Run", Tpl2Command.StopContext, new Tpl2Info { SystemTime = DateTime.Now });
            plugin.OnTpl2Message("Run", Tpl2Command.StopTest, Info("Test1", null));

            TreeView tree = Find<TreeView>(plugin);
            DataGridView grid = Find<DataGridView>(plugin);
            TreeNode setup = tree.Nodes[0].Nodes["Test1"].Nodes["Setup"];
            tree.SelectedNode = setup;
            Func<string> shown = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Message"].Value));
            Assert.Equal("power on,register dump", shown());

            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open is Filters && open.Visible)
                    {
                        timer.Stop();
                        CheckedListBox box = Find<CheckedListBox>(open);
                        box.SetItemChecked(box.Items.IndexOf("Debug"), false);
                        Find<Button>(open).PerformClick();
                        return;
                    }
            };
            timer.Start();
            grid.ContextMenuStrip.Items[0].PerformClick();
            timer.Dispose();
            Assert.Equal("power on", shown());

            plugin.MenuMessages("Clear Debug Windows");
            Assert.Empty(tree.Nodes[0].Nodes);
        }
    }

    // Picking Delete in a test's context menu (a right click on the test) removes its messages and
    // the node (Mono's tree keeps the node: its Nodes.Remove takes only the tree's top nodes).
    [Fact]
    public void DeleteInTheTreesMenuRemovesTheNode()
    {
        DebugWindowPlugIn plugin = new TPL2Coll();
        UserDialogs.Run(plugin, () =>
        {
            plugin.OnTpl2Message("Run", Tpl2Command.StartTest, Info("Test1", null));
            plugin.OnTpl2Message("Run", Tpl2Command.PrintMessage, Info("Test1", "m1"));
            plugin.OnTpl2Message("Run", Tpl2Command.StopTest, Info("Test1", null));
            TreeView tree = Find<TreeView>(plugin);
            tree.ExpandAll();
            TreeNode test = tree.Nodes[0].Nodes["Test1"];
            tree.SelectedNode = test;
            System.Drawing.Point at = new System.Drawing.Point(test.Bounds.X + 5, test.Bounds.Y + 5);
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
            Control page = tree;
            while (!(page is Tpl2TabPage)) page = page.Parent;
            ContextMenuStrip menu = (ContextMenuStrip)typeof(Tpl2TabPage).GetField("contextMenuTestSequence", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
            Assert.True(menu.Visible);
            DataGridView grid = Find<DataGridView>(plugin);
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => "m1".Equals(r.Cells["Message"].Value));
            // Delete is the menu's one item; its handler hangs on the menu's own Click, which a click on the item
            // raises under Windows (Mono raises the item's alone).
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(menu, new object[] { EventArgs.Empty });
            tree.SelectedNode = tree.Nodes[0];
            tree.SelectedNode = test;
            Assert.Equal(0, grid.Rows.Count);
        });
    }

    // The grid's Background Color opens the colour dialog; its OK sets the colour chosen.
    [Fact]
    public void BackgroundColorOpensTheColourDialog()
    {
        DebugWindowPlugIn plugin = new TPL2Coll();
        plugin.OnTpl2Message("Run", Tpl2Command.StartTest, Info("Test1", null));
        DataGridView grid = null;
        List<string> dialogs = UserDialogs.Run(plugin, () =>
        {
            grid = Find<DataGridView>(plugin);
            grid.BackgroundColor = System.Drawing.Color.Beige;
            grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Background Color").PerformClick();
        }, "OK");
        Assert.StartsWith("DialogForm: Color", Assert.Single(dialogs));
        Assert.Equal(System.Drawing.Color.Beige.ToArgb(), grid.BackgroundColor.ToArgb());
    }
}
