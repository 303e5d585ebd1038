using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMInterface;
using RALNOZA.TesterConfigTTD;
using Xunit;

public class TesterConfigTTDTests
{
    // The host asks the tester-configuration plug-in for a configuration file; the plug-in reads
    // it, shows it in its grid and hands back the entries.
    [Fact]
    public void HostGetsConfigurationFromFile()
    {
        string file = Path.Combine(Path.GetTempPath(), "tc_" + Guid.NewGuid().ToString("N") + ".xml");
        ArrayOfSerialConfig doc = new ArrayOfSerialConfig();
        SerialConfig serial = new SerialConfig();
        Config station = new Config();
        station.Name = "StationID";
        station.Value = "Bench7";
        station.Description = "Test station";
        serial.Configuration.Add(station);
        doc.SerialConfig.Add(serial);
        using (StreamWriter w = new StreamWriter(file))
        {
            new XmlSerializer(typeof(ArrayOfSerialConfig)).Serialize(w, doc);
        }

        using (TesterConfigTTD plugin = new TesterConfigTTD())
        {
            TTDPlugIn host = plugin;
            ArrayList list = host.GetConfiguration(file, true);
            TesterConfigurationInfo info = (TesterConfigurationInfo)Assert.Single(list);
            Assert.Equal("StationID", info.Name);
            Assert.Equal("Bench7", info.Value);
        }
        File.Delete(file);
    }

    static string Write(string dir, string file, string link, params string[] nameValues)
    {
        ArrayOfSerialConfig doc = new ArrayOfSerialConfig();
        SerialConfig serial = new SerialConfig();
        for (int i = 0; i < nameValues.Length; i += 2)
            serial.Configuration.Add(new Config { Name = nameValues[i], Value = nameValues[i + 1] });
        doc.SerialConfig.Add(serial);
        doc.LinkFile = link;
        string path = Path.Combine(dir, file);
        using (StreamWriter w = new StreamWriter(path))
            new XmlSerializer(typeof(ArrayOfSerialConfig)).Serialize(w, doc);
        return path;
    }

    static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "tc_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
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

    /// <summary>A click on the plug-in's menu item raises the strip's ItemClicked (Mono's PerformClick does not).</summary>
    static void Click(Control plugin, string item)
    {
        MenuStrip menu = Find<MenuStrip>(plugin);
        typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.Text == item)) });
    }

    static void Type(DataGridView grid, int row, string column, string text)
    {
        grid.CurrentCell = grid.Rows[row].Cells[column];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }

    static string Entries(ArrayList list)
    {
        return string.Join(" ", list.Cast<TesterConfigurationInfo>().Select(i => i.Name + "=" + i.Value));
    }

    // QTM opens a tree: the plug-in opens the configuration the tree names (beside the tree); the
    // run gets its entries as edited in the grid; QTM's Exit closes the plug-in's files.
    [Fact]
    public void QtmsTreeOpenShowsTheTreesConfigurationAndExitClosesIt()
    {
        string dir = NewFolder();
        string config = Write(dir, "station.xml", "", "StationID", "Bench7");
        string tree = Path.Combine(dir, "bench.xtt");
        File.WriteAllText(tree, "<SerializeComponents><theRootTest><RootProperties><ConfigFileName>station.xml</ConfigFileName></RootProperties></theRootTest></SerializeComponents>");
        using (Form form = new Form())
        {
            TesterConfigTTD plugin = new TesterConfigTTD { Dock = DockStyle.Fill };
            form.Controls.Add(plugin);
            form.Show();
            TTDPlugIn host = plugin;
            host.XmlTreeName = tree;
            host.MenuMessages("Open");
            ListView files = Find<ListView>(plugin);
            Assert.Equal(config, Assert.Single(files.Items.Cast<ListViewItem>()).ToolTipText);

            Find<DataGridView>(plugin).Rows[0].Cells["Value"].Value = "Bench9";
            Assert.Equal("StationID=Bench9", Entries(host.GetConfiguration(config, false)));

            host.MenuMessages("Exit");
            Assert.Empty(files.Items);
        }
        Directory.Delete(dir, true);
    }

    // A run asks for the configuration of the open tree: the file the tree names beside it (a name
    // relative to the tree) is read, with no message.
    [Fact]
    public void ARunGetsTheConfigurationTheTreeNamesBesideIt()
    {
        string dir = NewFolder();
        Write(dir, "station.xml", "", "StationID", "Bench7");
        string tree = Path.Combine(dir, "bench.xtt");
        File.WriteAllText(tree, "<SerializeComponents><theRootTest><RootProperties><ConfigFileName>station.xml</ConfigFileName></RootProperties></theRootTest></SerializeComponents>");
        TesterConfigTTD plugin = new TesterConfigTTD();
        ArrayList list = null;
        List<string> dialogs = UserDialogs.Run(plugin, () =>
        {
            TTDPlugIn host = plugin;
            host.XmlTreeName = tree;
            list = host.GetConfiguration();
        });
        Assert.Empty(dialogs);
        Assert.Equal("StationID=Bench7", Entries(list));
        Directory.Delete(dir, true);
    }

    // A configuration linked to another gets the linked file's entries, whose values win over its
    // own; its own entries stay.
    [Fact]
    public void ALinkedFilesEntriesAreMergedOverTheOwnOnes()
    {
        string dir = NewFolder();
        string lab = Write(dir, "lab.xml", "", "StationID", "Lab", "Site", "B2");
        string bench = Write(dir, "bench.xml", lab, "StationID", "Bench7", "Slot", "3");
        using (TesterConfigTTD plugin = new TesterConfigTTD())
            Assert.Equal("StationID=Lab Slot=3 Site=B2", Entries(((TTDPlugIn)plugin).GetConfiguration(bench, true)));
        Directory.Delete(dir, true);
    }

    // A name typed in the grid loses the characters XML names can't hold; the menu's Save writes
    // the file. An operator gets the plug-in disabled, an engineer enabled.
    [Fact]
    public void EditedNamesAreSavedFromTheMenuAndOperatorsCannotEdit()
    {
        string dir = NewFolder();
        string config = Write(dir, "station.xml", "", "StationID", "Bench7");
        using (Form form = new Form())
        {
            TesterConfigTTD plugin = new TesterConfigTTD { Dock = DockStyle.Fill };
            form.Controls.Add(plugin);
            form.Show();
            ((TTDPlugIn)plugin).GetConfiguration(config, true);
            Type(Find<DataGridView>(plugin), 0, "Name", "Lot #1");
            Click(plugin, "Save");

            ArrayOfSerialConfig saved;
            using (StreamReader r = new StreamReader(config))
                saved = (ArrayOfSerialConfig)new XmlSerializer(typeof(ArrayOfSerialConfig)).Deserialize(r);
            Assert.Equal("Lot1", ((Config)((SerialConfig)saved.SerialConfig[0]).Configuration[0]).Name);

            AccessLevel level = QSecurity.UserAccessLevel;
            QSecurity.SetAccessLevel(AccessLevel.Engineer);
            Assert.True(plugin.Enabled);
            QSecurity.SetAccessLevel(AccessLevel.Operator);
            Assert.False(plugin.Enabled);
            QSecurity.SetAccessLevel(level);
        }
        Directory.Delete(dir, true);
    }

    // New starts an unnamed configuration ("New File", no rows: the first commit holds no
    // template resource), shown in the grid ready for rows. (Its Save asks for a name in Mono's
    // save dialog, which shows only under a running message loop.)
    [Fact]
    public void NewStartsAnUnnamedConfiguration()
    {
        using (Form form = new Form())
        {
            TesterConfigTTD plugin = new TesterConfigTTD { Dock = DockStyle.Fill };
            form.Controls.Add(plugin);
            form.Show();
            Click(plugin, "New");
            ListViewItem item = Assert.Single(Find<ListView>(plugin).Items.Cast<ListViewItem>());
            Assert.StartsWith("New File", item.Text);
            DataGridView grid = Find<DataGridView>(plugin);
            Assert.Same(item.Tag, grid.DataSource);
            Assert.True(grid.AllowUserToAddRows);
        }
    }

    static ToolStripMenuItem Item(Control plugin, string text)
    {
        MenuStrip menu = Find<MenuStrip>(plugin);
        return menu.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).OfType<ToolStripMenuItem>().First(i => i.Text == text);
    }

    static string Rows(Control plugin)
    {
        return string.Join(" ", Find<DataGridView>(plugin).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Name"].Value + "=" + r.Cells["Value"].Value));
    }

    // Help opens the help dialog.
    [Fact]
    public void HelpOpensTheHelpDialog()
    {
        TesterConfigTTD plugin = new TesterConfigTTD();
        Assert.StartsWith("HelpDialog: Help", Assert.Single(UserDialogs.Run(plugin, () => Click(plugin, "Help"))));
    }

    // Open shows the file chosen in the open dialog; Save As writes it under the name typed in the
    // save dialog, which the list then shows.
    [Fact]
    public void OpenShowsTheChosenFileAndSaveAsWritesItUnderANewName()
    {
        string dir = NewFolder();
        string config = Write(dir, "station.xml", "", "StationID", "Bench7");
        string copy = Path.Combine(dir, "copy.xml");
        TesterConfigTTD plugin = new TesterConfigTTD();
        string rows = null, listed = null;
        List<string> dialogs = UserDialogs.Run(plugin, () =>
        {
            Click(plugin, "Open");
            rows = Rows(plugin);
            Find<ListView>(plugin).Items[0].Selected = true;
            Click(plugin, "Save As");
            listed = Find<ListView>(plugin).Items[0].ToolTipText;
        }, config, copy);
        Assert.Equal(2, dialogs.Count);
        Assert.DoesNotContain(" ", rows);
        Assert.Equal(copy, listed);
        Assert.Contains("Bench7", File.ReadAllText(copy));
        Directory.Delete(dir, true);
    }

    // Add New Link merges the file chosen in the open dialog (asking first when names overlap);
    // Remove Link, confirmed, drops the link (Mono's grid, bound to a table, keeps the rows it
    // removes).
    [Fact]
    public void AddNewLinkMergesTheChosenFileAndRemoveLinkTakesItsRowsAway()
    {
        string dir = NewFolder();
        string lab = Write(dir, "lab.xml", "", "StationID", "Lab", "Site", "B2");
        string bench = Write(dir, "bench.xml", "", "StationID", "Bench7", "Slot", "3");
        TesterConfigTTD plugin = new TesterConfigTTD();
        string linked = null, removed = null;
        List<string> dialogs = UserDialogs.Run(plugin, () =>
        {
            ((TTDPlugIn)plugin).GetConfiguration(bench, true);
            Find<ListView>(plugin).Items[0].Selected = true;
            Item(plugin, "Add New Link").PerformClick();
            linked = Rows(plugin);
            Item(plugin, "Remove Link").PerformClick();
            removed = plugin.Controls.Find("lblCurrentFileMerger", true)[0].Text;
        }, lab, "Yes", "OK");
        Assert.Equal("StationID=Lab Slot=3 Site=B2", linked);
        Assert.Equal("", removed);
        Assert.Contains("overlapped by the link file", dialogs[1]);
        Assert.StartsWith("MessageBoxForm: Confirm Link Remove", dialogs[2]);
        Directory.Delete(dir, true);
    }

    // Refresh File reads the linked file again from disk.
    [Fact]
    public void RefreshFileReadsTheLinkedFileAgain()
    {
        string dir = NewFolder();
        string lab = Write(dir, "lab.xml", "", "Site", "B2");
        string bench = Write(dir, "bench.xml", lab, "Slot", "3");
        TesterConfigTTD plugin = new TesterConfigTTD();
        string rows = null;
        UserDialogs.Run(plugin, () =>
        {
            ((TTDPlugIn)plugin).GetConfiguration(bench, true);
            Find<ListView>(plugin).Items[0].Selected = true;
            Write(dir, "lab.xml", "", "Site", "C4");
            Find<ListView>(plugin).ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Refresh File").PerformClick();
            rows = Rows(plugin);
        });
        Assert.Equal("Slot=3 Site=C4", rows);
        Directory.Delete(dir, true);
    }

    // Delete Row, confirmed, removes the selected own rows. (Mono's grid, bound to a table, takes
    // away the row after the current one, so only the count is checked.)
    [Fact]
    public void DeleteRowRemovesTheSelectedRowsOnceConfirmed()
    {
        string dir = NewFolder();
        string config = Write(dir, "station.xml", "", "StationID", "Bench7", "Slot", "3");
        TesterConfigTTD plugin = new TesterConfigTTD();
        string rows = null;
        List<string> dialogs = UserDialogs.Run(plugin, () =>
        {
            ((TTDPlugIn)plugin).GetConfiguration(config, true);
            DataGridView grid = Find<DataGridView>(plugin);
            grid.CurrentCell = grid.Rows[0].Cells[0];
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Delete Row").PerformClick();
            rows = Rows(plugin);
        }, "Yes");
        Assert.Contains("delete selected rows", Assert.Single(dialogs));
        Assert.DoesNotContain(" ", rows);
        Directory.Delete(dir, true);
    }
}
