using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Cecil;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Diff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Exporters;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Merge;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using Xunit;

namespace PlatformConfiguration.Tests
{
    // The module library's RF config controller, configuration and message bus are one per process.
    [CollectionDefinition("platform", DisableParallelization = true)]
    public class PlatformCollection { }

    /// <summary>
    /// The platform configuration as QRCT runs it: its services over a platform file (Data/demo.pfc)
    /// with an NV file and RFC files, the NV data engine stand-in found in the RFConfig folder.
    /// Its screens are WPF, which Mono lacks; the logic below them is run here.
    /// </summary>
    [Collection("platform")]
    public class PlatformConfigurationTests
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pfc-" + Guid.NewGuid().ToString("N"));
        readonly List<string> errors = new List<string>();
        readonly PlatformConfigurationAggregate aggregate = new PlatformConfigurationAggregate(new List<FileBase>());
        readonly PlatformConfigurationService service;

        static PlatformConfigurationTests()
        {
            // GetEngineInstance also names the module library's WPF localization helper (used for singleton engines):
            // Mono's first compile of it throws TypeLoadException, later calls run (the NV engine is not a singleton).
            try { RFConfigFactory.RFConfigController.GetEngineInstance<INVEngine>(); } catch (TypeLoadException) { }
        }

        public PlatformConfigurationTests()
        {
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(dir, "appdata"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles = new List<string> { Path.Combine(dir, "definitions.xml") };
            PlatformConfigurationLogger.Instance.OnLogErrorMessage += (sender, e) => errors.Add(e.ErrorMessage);
            service = new PlatformConfigurationService(new PlatformFactory(), aggregate, new DataLayer(new Factory()),
                RFConfigFactory.RFConfigController, new NVFileService(), MessageBusFactory.MessageBus, PlatformConfigurationLogger.Instance);
        }

        string Path_(string name) => Path.Combine(dir, name);

        PFCNode OpenDemo()
        {
            Assert.True(service.OpenPlatform(Path_("demo.pfc")));
            return (PFCNode)aggregate.CurrentPlatform.Tree.Root;
        }

        static NVFile NvFile(PFCNode root) => (NVFile)root.Children.Single(_node => _node.Name == "NV").Children.Single();

        // NVFileService.LoadNVFileItems does these steps on a worker thread between the start and end of QRCT's
        // progress bar, which waits on the WPF dispatcher that Mono lacks; here they run without the bar.
        static void Load(NVFile nvFile)
        {
            nvFile.LoadLegacyItems(nvFile.DataEngine.GetLegacyNvItems());
            nvFile.LoadVariantNvItems(nvFile.DataEngine.GetVariantNvItems(), nvFile.DataEngine.GetVariantTypeNvItems());
            nvFile.LoadEfsNvItems(nvFile.DataEngine.GetEFSNvItems());
        }

        static List<LegacyNvItem> Items(NVFile nvFile) =>
            nvFile.Children.OfType<LegacyNVFileItemsCollection>().SelectMany(_collection => _collection.Children).Cast<LegacyNvItem>().ToList();

        [Fact]
        public void ModuleLibraryFindsThePlugInByTheAssemblyNameItLoads()
        {
            // PlatformConfigurationFactory: Assembly.Load("PlatformConfiguration"), then the first type implementing
            // IPlatformConfigurationApp, created through its parameterless constructor. Its screen (a UserControl) keeps
            // Mono from loading the type, so the assembly is read as the factory scans it.
            string plugIn = Path.Combine(Path.GetDirectoryName(typeof(PlatformConfigurationLogger).Assembly.Location), "PlatformConfiguration.dll");
            using (var assembly = AssemblyDefinition.ReadAssembly(plugIn))
            {
                Assert.Equal("PlatformConfiguration", assembly.Name.Name);
                var app = assembly.MainModule.Types.Single(_type => _type.Interfaces.Any(_i => _i.InterfaceType.FullName == typeof(IPlatformConfigurationApp).FullName));
                Assert.True(app.IsPublic && !app.IsAbstract);
                Assert.Contains(app.Methods, _method => _method.IsConstructor && !_method.IsStatic && _method.IsPublic && !_method.HasParameters);
            }
        }

        [Fact]
        public void OpenAddFolderAndSavePlatform()
        {
            PFCNode root = OpenDemo();
            Assert.Equal(new[] { "NV", "RF" }, root.Children.Select(_node => _node.Name));
            var rf = root.Children.Single(_node => _node.Name == "RF").Children;
            Assert.IsType<RFCFile>(rf[0]);
            Assert.IsType<LTETimingFile>(rf[1]);
            Assert.IsType<PlatformGPIOFile>(rf[2]);
            Assert.Equal(Path_("gpio.xml"), ((FileBase)rf[2]).FilePath);
            Assert.False(((FileBase)rf[2]).IsFileReferenceBroken);

            var operations = new TreeNodeOperationsService(aggregate);
            Assert.True(operations.AddNode(typeof(Folder), root));
            Assert.True(operations.AddNode(typeof(Folder), root));
            Assert.True(aggregate.CurrentPlatform.IsModified);
            Assert.True(service.CanSavePlatform());
            service.SavePlatform();
            Assert.False(aggregate.CurrentPlatform.IsModified);

            root = OpenDemo();
            Assert.Equal(new[] { "NV", "RF", "New Folder", "New Folder (1)" }, root.Children.Select(_node => _node.Name));
            Assert.IsType<LTETimingFile>(root.Children[1].Children[1]);
            Assert.Contains("Type=\"LTE_Timing\" FilePath=\"lte_timing.xml\"", File.ReadAllText(Path_("demo.pfc")));
        }

        [Fact]
        public void RegularFileKeepsItsTypeWhenThePlatformIsSaved()
        {
            File.WriteAllText(Path_("demo.pfc"), File.ReadAllText(Path_("demo.pfc"))
                .Replace("<Item Name=\"NV\" Type=\"Folder\">", "<Item Name=\"readme.txt\" Type=\"File\" />\n    <Item Name=\"NV\" Type=\"Folder\">"));
            PFCNode root = OpenDemo();
            Assert.IsType<RegularFile>(root.Children[0]);

            aggregate.CurrentPlatform.IsModified = true;
            service.SavePlatform();
            root = OpenDemo();
            Assert.IsType<RegularFile>(root.Children[0]);
            Assert.Contains("<Item Name=\"readme.txt\" Type=\"File\"", File.ReadAllText(Path_("demo.pfc")));
        }

        [Fact]
        public void NvFileLoadsEditsAndSavesThroughTheNvEngine()
        {
            NVFile nvFile = NvFile(OpenDemo());
            Load(nvFile);
            List<LegacyNvItem> items = Items(nvFile);
            Assert.Equal(new[] { "NV_FTM_MODE_I", "NV_RF_BC_CONFIG_I" }, items.Select(_item => _item.Name));

            items[0].NvItem.Members[0].ValueString = "2";
            nvFile.MarkFileModified();
            aggregate.CurrentPlatform.IsModified = true;
            Assert.True(service.CanSaveAll());
            service.SaveAll();
            Assert.False(nvFile.IsFileModified);
            Assert.Contains("<Member name=\"mode\" type=\"uint8\">2</Member>", File.ReadAllText(Path_("base.xml")));
            Assert.Empty(errors);
        }

        [Fact]
        public void NvFileThatFailsToLoadIsNotOverwrittenBySave()
        {
            // The second item's ID is written in hex, which the NV engine does not read.
            string source = "<NvSource>\n  <NvItem id=\"453\" name=\"NV_FTM_MODE_I\">\n    <Member name=\"mode\" type=\"uint8\">1</Member>\n  </NvItem>\n"
                + "  <NvItem id=\"0x1AD9\" name=\"NV_LTE_BC_CONFIG_I\">\n    <Member name=\"lte_bc_config\" type=\"uint64\">1</Member>\n  </NvItem>\n</NvSource>";
            File.WriteAllText(Path_("base.xml"), source);
            NVFile nvFile = NvFile(OpenDemo());
            Load(nvFile);
            Assert.Empty(Items(nvFile));

            Assert.False(new NVFileService().Save(nvFile));
            Assert.Equal(source, File.ReadAllText(Path_("base.xml")));
        }

        [Fact]
        public void NvItemIsAddedFromTheDefinitionsAndRemoved()
        {
            NVFile nvFile = NvFile(OpenDemo());
            Load(nvFile);
            var nvService = new NVFileService();
            object definition = nvFile.DataEngine.GetNvItemsToAdd().Cast<NVItemBase>().Single(_item => _item.ID == 6873);
            nvService.AddNvItem(nvFile, definition);
            Assert.True(nvFile.IsFileModified);
            LegacyNvItem added = Items(nvFile).Single(_item => _item.Name == "NV_LTE_BC_CONFIG_I");

            // An NV item is removed as the tree removes it; that changes the NV file, not the platform file.
            Assert.True(new TreeNodeOperationsService(aggregate).RemoveNode(typeof(NVFileItem), added));
            Assert.DoesNotContain(Items(nvFile), _item => _item.Name == "NV_LTE_BC_CONFIG_I");
            Assert.False(aggregate.CurrentPlatform.IsModified);
            Assert.True(nvService.Save(nvFile));
            Assert.DoesNotContain("6873", File.ReadAllText(Path_("base.xml")));
        }

        [Fact]
        public void MergeOverwritesItemsOfTheSameIdAndAppendsTheRest()
        {
            PFCNode root = OpenDemo();
            NVFile output = NvFile(root);
            Load(output);
            var merge = new NvMergeService(new NVFileService(), new FindFilesService<NVFile>(aggregate.CurrentPlatform));
            Assert.Equal(new[] { Path_("base.xml") }, merge.GetSavedOpenNvFiles());
            output.MarkFileModified();
            Assert.Empty(merge.GetSavedOpenNvFiles());
            Assert.True(merge.IsAnyOpendNvFileUnsaved());

            merge.Merge(Path_("base.xml"), Path_("update.xml"), Path_("merged.xml"), NVEngineMergeAction.NVOverwriteOrAppend);

            var merged = new NVFile(null, Path_("merged.xml"), string.Empty);
            Load(merged);
            Assert.Equal(new[] { "NV_FTM_MODE_I", "NV_RF_BC_CONFIG_I", "NV_GSM_AMR_CALL_CONFIG_I" }, Items(merged).Select(_item => _item.Name));
            Assert.Equal("0x0000000000000380", Items(merged)[1].NvItem.Members[0].ValueString);
            Assert.Empty(errors);
        }

        [Fact]
        public void ExportOfTheSelectedNvItemsWritesOnlyThose()
        {
            NVFile nvFile = NvFile(OpenDemo());
            Load(nvFile);
            Items(nvFile)[1].IsActive = true;
            new ExportSelectedNVItemsToFile(nvFile).Export(Path_("selected.xml"));
            new ExportToFile(nvFile).Export(Path_("all.xml"));

            string selected = File.ReadAllText(Path_("selected.xml"));
            Assert.Contains("NV_RF_BC_CONFIG_I", selected);
            Assert.DoesNotContain("NV_FTM_MODE_I", selected);
            Assert.Contains("NV_FTM_MODE_I", File.ReadAllText(Path_("all.xml")));
        }

        [Theory]
        [InlineData(true, true, DataViewRowState.Unchanged | DataViewRowState.ModifiedCurrent)]
        [InlineData(true, false, DataViewRowState.ModifiedCurrent)]
        [InlineData(false, true, DataViewRowState.Unchanged)]
        public void GridRowFilterShowsEditedOrUneditedRowsAndMatchesTextLiterally(bool modified, bool notModified, DataViewRowState state)
        {
            var table = new DataTable();
            table.Columns.Add("Tech");
            table.Columns.Add("Band");
            table.Rows.Add("LTE", "B1");
            table.Rows.Add("LTE", "B[1]%");
            table.Rows.Add("NR5G", "n78");
            table.AcceptChanges();
            var filter = new RowFilterVM(table);
            filter.ModifiedIsChecked = modified;
            filter.NotModifiedIsChecked = notModified;
            Assert.Equal(state, table.DefaultView.RowStateFilter);

            filter.ModifiedIsChecked = true;
            filter.NotModifiedIsChecked = true;
            filter.RowFilterList[0].SelectedColumn.ColumnValue = "lte";
            filter.RowFilterList[1].SelectedColumn.ColumnValue = "[1]%";
            filter.Filter.Execute(null);
            Assert.Equal(new[] { "B[1]%" }, table.DefaultView.Cast<DataRowView>().Select(_row => _row["Band"].ToString()));
            filter.Clear.Execute(null);
            Assert.Equal(3, table.DefaultView.Count);
        }

        [Fact]
        public void DiffListsTheNvItemsThatDiffer()
        {
            NVFile nvFile = NvFile(OpenDemo());
            Load(nvFile);
            string html = File.ReadAllText(new NvDiffService(new NVFileService(), new FindFilesService<NVFile>(aggregate.CurrentPlatform), nvFile)
                .Diff(Path_("update.xml"), Path_("base.xml")));
            Assert.Contains("<td>1878</td><td>band_mask=0x0000000000000180</td><td>band_mask=0x0000000000000380</td>", html);
        }

        [Fact]
        public void CsvEditorSplitsTheCheckedColumnAndWritesEditsBack()
        {
            var table = new DataTable();
            table.Columns.Add("Band");
            table.Columns.Add("Channels");
            table.Rows.Add("B1", "100,200,300");
            var editor = new MultiColumnCsvEditorVM(null, table, 0, table.Rows[0]);
            ColumnsVM channels = editor.ColumnSelectorView.EditableColumns.Single();
            Assert.Equal("Channels", channels.ColumnName);

            channels.IsChecked = true;
            Assert.Equal(new[] { "100", "200", "300" }, editor.EditorDataTable.Rows.Cast<DataRow>().Select(_row => _row["Channels"].ToString()));
            editor.EditorDataTable.Rows[1]["Channels"] = "250";
            Assert.Equal("100,250,300", table.Rows[0]["Channels"]);
        }

        [Fact]
        public void CsvEditorFollowsACellEditedInTheGridWhileOpen()
        {
            var table = new DataTable();
            table.Columns.Add("Band");
            table.Columns.Add("Channels");
            table.Rows.Add("B1", "100,200,300");
            var editor = new MultiColumnCsvEditorVM(null, table, 0, table.Rows[0]);
            editor.ColumnSelectorView.EditableColumns.Single().IsChecked = true;

            table.Rows[0]["Channels"] = "1,2,3,4";
            Assert.Equal(new[] { "1", "2", "3", "4" }, editor.EditorDataTable.Rows.Cast<DataRow>().Select(_row => _row["Channels"].ToString()));
            table.Rows[0]["Channels"] = "5";
            editor.EditorDataTable.Rows[0]["Channels"] = "6";
            Assert.Equal("6", table.Rows[0]["Channels"]);
        }

        [Fact]
        public void RenameMovesTheFileAndRefusesDuplicateOrBlankNames()
        {
            PFCNode root = OpenDemo();
            var operations = new TreeNodeOperationsService(aggregate);
            var rf = root.Children.Single(_node => _node.Name == "RF");
            var gpio = (FileBase)rf.Children[2];

            Assert.False(operations.RenameNode(typeof(PlatformGPIOFile), gpio, "rfc_card.xml"));
            Assert.False(operations.RenameNode(typeof(PlatformGPIOFile), gpio, " "));
            Assert.False(aggregate.CurrentPlatform.IsModified);
            Assert.True(operations.RenameNode(typeof(PlatformGPIOFile), gpio, "gpio2.xml"));
            Assert.True(File.Exists(Path_("gpio2.xml")) && !File.Exists(Path_("gpio.xml")));
            Assert.Equal(Path_("gpio2.xml"), gpio.FilePath);
            Assert.True(aggregate.CurrentPlatform.IsModified);
        }

        [Fact]
        public void RemovingANodeMarksThePlatformModified()
        {
            // (Removing an NV or RFC file node first asks, through a WPF message box, whether to save it: not run here.)
            PFCNode root = OpenDemo();
            var operations = new TreeNodeOperationsService(aggregate);
            var rf = root.Children.Single(_node => _node.Name == "RF");
            Assert.True(operations.RemoveNode(typeof(Node), rf.Children[0]));
            Assert.Equal(new[] { "lte_timing.xml", "gpio.xml" }, rf.Children.Select(_node => _node.Name));
            Assert.True(aggregate.CurrentPlatform.IsModified);
        }

        [Theory]
        [InlineData("nv config", new string[0])]
        [InlineData("xml timing", new[] { "lte_timing.xml" })]
        [InlineData("RF", new[] { "RF", "rfc_card.xml" })]
        [InlineData("missing", new string[0])]
        public void SearchFindsNodesWhoseNameHoldsEveryToken(string text, string[] found)
        {
            PFCNode root = OpenDemo();
            Assert.Equal(found, new PlatformConfigurationSearchService(root).Search_MatchAllTokens(text, ' ').Select(_node => _node.Name));
        }

        [Fact]
        public void RecentFilesKeepTheirTypeAndDropFilesThatAreGone()
        {
            PFCNode root = OpenDemo();
            var rf = root.Children.Single(_node => _node.Name == "RF").Children.Cast<FileBase>().ToList();
            // (DataLayer.SaveRecentFiles writes the list to the QRCT config through a method that reports errors in a
            // WPF message box: the list is set here as it writes it.)
            var stored = ConfigFactory.ConfigManager.Config.PlatformConfigurationSettings.RecentlyUsedFiles;
            stored.Clear();
            stored.Add(new RecentFile { FilePath = root.FilePath, FileType = "Root" });
            stored.Add(new RecentFile { FilePath = rf[1].FilePath, FileType = "LTE_Timing" });
            stored.Add(new RecentFile { FilePath = rf[0].FilePath, FileType = "RFCFile" });
            File.Delete(Path_("rfc_card.xml"));
            var dataLayer = new DataLayer(new Factory());

            var recent = dataLayer.GetRecentFiles().ToList();
            Assert.IsType<PFCNode>(recent[0]);
            Assert.IsType<LTETimingFile>(recent[1]);
            Assert.Equal(Path_("lte_timing.xml"), recent[1].FilePath);
            Assert.Equal(2, recent.Count);
        }

        [Fact]
        public void RecentListKeepsTheFiveLatestWithoutRepeats()
        {
            var recent = new PlatformConfigurationAggregate(new List<FileBase>());
            for (int i = 0; i < 7; i++)
                recent.AddToRecentFiles(new PFCNode(Path_("p" + i + ".pfc")));
            recent.AddToRecentFiles(new PFCNode(Path_("p4.pfc")));
            Assert.Equal(new[] { "p4.pfc", "p6.pfc", "p5.pfc", "p3.pfc", "p2.pfc" }, recent.RecentFiles.Select(_file => Path.GetFileName(_file.FilePath)));
        }

        [Fact]
        public void UnreadablePlatformFileIsNotOpened()
        {
            File.WriteAllText(Path_("bad.pfc"), "<Platform><Item");
            Assert.False(service.OpenPlatform(Path_("bad.pfc")));
            Assert.Null(aggregate.CurrentPlatform);
        }
    }
}
