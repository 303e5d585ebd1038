using System.Collections.Generic;
using System.IO;
using RALNOZA.PritaLio.DataFilesDataStructures;
using RALNOZA.PritaLio.Plugins;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.QSPRTreeSchemaLibrary;
using Xunit;
using LoopCondition = RALNOZA.QSPRTreeSchemaLibrary.LoopCondition;

namespace PritaLioRunReportTests
{
    public class RunReportTests
    {
        [Fact]
        public void TheRunReportCommandLineNamesTheGroupsDescriptorAndOptions()
        {
            DataMinerCommandLineConfiguration config = new DataMinerCommandLineConfiguration
            {
                FormatDescriptorFilePath = "/data/fd.xml",
                OutputFile = "/data/out.xlsx",
                SuppressLegends = true
            };
            FileSystemItemsGroupingCollection groups = config.GroupingCollection;
            groups.AddDefaultGroup();
            groups.FileSystemItemsGroupList[0].FileSystemItemsList.Add(new FileItem { FullPath = "/data/unit1.xml" });
            groups.FileSystemItemsGroupList[0].FileSystemItemsList.Add(new FileItem { FullPath = "/data/unit1.xml" });
            FileSystemItemsGroup golden = new FileSystemItemsGroup { GroupName = "Golden" };
            golden.FileSystemItemsList.Add(new FolderItem { FullPath = "/data/golden", IncludeSubFolders = true });
            groups.FileSystemItemsGroupList.Add(golden);

            string arguments = config.CommandLineArguments();

            // A file named twice in the default group is passed once; other groups get -g (and -r).
            Assert.StartsWith("\"/data/unit1.xml\" -r -g Golden \"/data/golden\"", arguments);
            Assert.Contains("-o \"/data/out.xlsx\"", arguments);
            Assert.Contains(" -sl", arguments);
            Assert.EndsWith(" -f \"/data/fd.xml\"", arguments);
        }

        [Fact]
        public void ATestTreeGivesItsTestsParametersAndLoopConditions()
        {
            SerializeComponents tree = new SerializeComponents();
            FolderTest folder = new FolderTest("Tx");
            folder.Properties.LoopConditions = new List<LoopCondition> { new LoopCondition { LoopName = "Channel" } };
            BaseTest power = new BaseTest("TxPower");
            power.Properties.Parameters = new List<TestParameter> { new TestParameter { Name = "Power" }, new TestParameter { Name = "Band" } };
            folder.TestList.Add(power);
            tree.theRootTest.TestList.Add(folder);
            tree.theRootTest.TestList.Add(new BaseTest("Rssi"));
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            QSPRTreeSchema.WriteTree(tree, file);

            DataFile data = DataFile.CreateInstance(file);

            Assert.IsType<TreeDataFile>(data);
            Assert.Equal(new[] { "TxPower", "Rssi" }, data.TestNames);
            Assert.Equal(new[] { "Power", "Band" }, data.ParameterNames);
            Assert.Equal(new[] { "Channel" }, data.LoopConditionNames);
        }
    }
}
