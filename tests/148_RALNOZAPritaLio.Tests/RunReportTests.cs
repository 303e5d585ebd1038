using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
        public void ADefaultGroupAfterANamedGroupAndAGroupNameWithASpaceStaySeparateArguments()
        {
            DataMinerCommandLineConfiguration config = new DataMinerCommandLineConfiguration { FormatDescriptorFilePath = "/data/fd.xml" };
            FileSystemItemsGroup golden = new FileSystemItemsGroup { GroupName = "Golden units" };
            golden.FileSystemItemsList.Add(new FileItem { FullPath = "/data/golden.xml" });
            config.GroupingCollection.FileSystemItemsGroupList.Add(golden);
            config.GroupingCollection.AddDefaultGroup();
            config.GroupingCollection.FileSystemItemsGroupList[1].FileSystemItemsList.Add(new FileItem { FullPath = "/data/unit1.xml" });

            Assert.StartsWith(" -g \"Golden units\" \"/data/golden.xml\" \"/data/unit1.xml\" ", config.CommandLineArguments());
        }

        /// <summary>
        /// With 148 loaded from PritaLioPlugins beside QMinecmd's (118) folder, the run report starts
        /// the DataMiner at ..\bin\Dataminer.exe from there: 009's console, which makes the report
        /// 148's command line asks for (009's test data).
        /// </summary>
        [Fact]
        public void TheRunReportMakesItsReportWithTheDataMinerBesideTheProgram()
        {
            string program = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../118_RALNOZA/bin/Debug/net48"));
            string data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../009_RALNOZAELNEVIKDMServicePluginsCo.Tests/Data"));
            string output = Path.Combine(Path.GetTempPath(), "runreport-" + Guid.NewGuid().ToString("N") + ".xlsx");
            AppDomain qminecmd = AppDomain.CreateDomain("QMinecmd", null, new AppDomainSetup { ApplicationBase = program });
            try
            {
                var report = (ReportRun)qminecmd.CreateInstanceFromAndUnwrap(typeof(ReportRun).Assembly.Location, typeof(ReportRun).FullName);
                Assert.Equal(0, report.Run(Path.Combine(program, "../PritaLioPlugins/148_RALNOZAPritaLio.dll"), Path.Combine(data, "unit1.xml"), Path.Combine(data, "fd.xml"), output));
                Assert.True(File.Exists(output));
            }
            finally
            {
                AppDomain.Unload(qminecmd);
                File.Delete(output);
            }
        }

        /// <summary>
        /// Runs the report in the program's domain on the plug-in file of PritaLioPlugins, by name
        /// only (a typed use would bind this test's own copy of 148).
        /// </summary>
        public class ReportRun : MarshalByRefObject
        {
            public int Run(string plugin, string unit, string formatDescriptor, string output)
            {
                // 148's Constants join the ProgramFiles folder, which Windows names and Mono leaves unset.
                Environment.SetEnvironmentVariable("ProgramFiles", Environment.GetEnvironmentVariable("ProgramFiles") ?? Path.GetTempPath());
                Assembly report = Assembly.LoadFile(plugin);
                dynamic config = Activator.CreateInstance(report.GetType("RALNOZA.PritaLio.Plugins.DataMinerCommandLineConfiguration"));
                // QMinecmd's report mode (PritaLioCmd sets it), as the plug-in's copy of 020 holds it.
                PropertyInfo mode = ((object)config).GetType().BaseType.Assembly.GetType("RALNOZA.PritaLio.PritaLioInterface.Constants").GetProperty("PritaLioMode");
                mode.SetValue(null, Enum.Parse(mode.PropertyType, "CommandLineMode"));
                config.FormatDescriptorFilePath = formatDescriptor;
                config.OutputFile = output;
                config.GroupingCollection.AddDefaultGroup();
                dynamic files = config.GroupingCollection.FileSystemItemsGroupList[0].FileSystemItemsList;
                dynamic file = Activator.CreateInstance(((Type)files.GetType()).GetGenericArguments()[0].Assembly.GetType("RALNOZA.PritaLio.PritaLioInterface.FileItem"));
                file.FullPath = unit;
                files.Add(file);
                dynamic run = Activator.CreateInstance(report.GetType("RALNOZA.PritaLio.Plugins.ResultPlugins.DataMinerCommandLine"));
                run.CommandLineConfigurationInfo = config;
                return run.Run();
            }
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
