using System;
using System.IO;
using System.Linq;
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
}
