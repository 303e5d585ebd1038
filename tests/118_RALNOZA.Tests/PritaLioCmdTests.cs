using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALNOZA.PritaLio.Core;
using RALNOZA.PritaLio.PritaLioInterface;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALNOZA.PritaLio.Tests
{
    public class PritaLioCmdTests
    {
        static (int ExitCode, string Output) RunCmd(params string[] args)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pritalio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "118_RALNOZA.exe");
            return ProgramEntry.Start(exe, dir, "", args);
        }

        [Fact]
        public void HelpPrintsTheCommandLineUsage()
        {
            var run = RunCmd("-help");
            Assert.Contains("USAGE: PritaLio -cmd", run.Output);
            Assert.DoesNotContain("Starting Pritalio in Cmd Mode", run.Output);
        }

        [Fact]
        public void CmdRunWithoutPluginsStopsWithMessage()
        {
            var run = RunCmd("-cmd", "-db", "TestResults");
            Assert.Contains("Starting report generation", run.Output);
            Assert.Contains("No query or result plugin selected to run report", run.Output);
            Assert.Contains("Exiting from PritaLio-Command Line Mode", run.Output);
        }

        static string ProgramFolder(string part)
        {
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../..", part, "bin/Debug/net48"));
        }

        /// <summary>Started from its folder without arguments, QMinecmd starts PritaLioUI.exe there (under Mono it stops at WPF).</summary>
        [Fact]
        public void WithoutArgumentsQMinecmdStartsPritaLioUIBesideIt()
        {
            string folder = ProgramFolder("118_RALNOZA");
            var run = ProgramEntry.Start(Path.Combine(folder, "118_RALNOZA.exe"), folder, "");
            Assert.DoesNotContain("Error launching PritaLio UI", run.Output);
            Assert.Contains("PresentationFramework", run.Output);
        }

        /// <summary>
        /// A command-line report loads the plug-ins of PritaLioPlugins beside the program's folder, as
        /// PritaLioUI does beside its own: 008, 029 and 148 (under Mono reading them stops at their WPF types).
        /// </summary>
        [Fact]
        public void CmdRunLoadsThePluginsBesideTheProgramsFolder()
        {
            string folder = ProgramFolder("118_RALNOZA");
            var run = ProgramEntry.Start(Path.Combine(folder, "118_RALNOZA.exe"), folder, "", "-cmd", "-db", "TestResults");
            Assert.Contains("MefPluginLoader.GetExportedValues", run.Output);
            Assert.DoesNotContain("No query or result plugin selected", run.Output);

            var plugins = new[] { "008_RALNOZAPritaLioPluginsResultPlug.dll", "029_RALNOZAPritaLio.dll", "148_RALNOZAPritaLio.dll" };
            Assert.All(new[] { folder, ProgramFolder("120_RALNOZAPritaLio") },
                       program => Assert.Equal(plugins, Directory.GetFiles(Path.Combine(program, "../PritaLioPlugins")).Select(Path.GetFileName).OrderBy(name => name)));
        }

        [Theory]
        [InlineData("-db", "-cmd|-db|Results", "Results")]
        [InlineData("-db", "-cmd|-db", "")]
        [InlineData("-ds", "-cmd|-db|Results", "")]
        public void CommandLineValueIsTheArgumentAfterTheOption(string option, string args, string expected)
        {
            var list = new List<string>(args.Split('|'));
            Assert.Equal(expected, CommonFunctions.GetCommandLineValue(option, list));
        }
    }

    /// <summary>The report run hands the query plug-in the data type the result plug-in asks for and its data on to the result plug-in.</summary>
    public class PritaLioCoreReportTests
    {
        class TableQuery : QueryPlugin
        {
            public object RequestedType;
            public override void MessageFromPritaLio(PritaLioMessage msg)
            {
                base.MessageFromPritaLio(msg);
                if (msg.MessageType == PritaLioMessageType.GetData)
                {
                    RequestedType = msg.GetDataInType<object>();
                    MessageToPritaLio(new PritaLioMessage { MessageType = PritaLioMessageType.QueryComplete, Data = "rows", Arguments = new Dictionary<string, object> { { "QueryType", "Test results" } } });
                }
            }
        }

        class GridResult : ResultsPlugin
        {
            public object Received;
            public Dictionary<string, object> ReceivedArgs;
            public override void MessageFromPritaLio(PritaLioMessage msg)
            {
                base.MessageFromPritaLio(msg);
                if (msg.MessageType == PritaLioMessageType.GetMyDataType) msg.Data = PritaLioDataTypes.TabularData;
                if (msg.MessageType == PritaLioMessageType.DataFromPlugins) { Received = msg.GetDataInType<object>(); ReceivedArgs = msg.Arguments; }
            }
        }

        [Fact]
        public void RunReportRoutesQueryDataToTheProcessingResultPlugin()
        {
            var core = new PritaLioCore();
            var query = new TableQuery { PluginName = "Files", IsSelected = true };
            var idle = new GridResult { PluginName = "A" };
            var grid = new GridResult { PluginName = "Grid", CanProcessMessages = true };
            core.QueryPluginColl.Add(query);
            core.ResultsPluginColl.Add(idle);
            core.ResultsPluginColl.Add(grid);
            core.SubscribeToPluginMessages();

            core.RunReport();

            Assert.Equal(PritaLioDataTypes.TabularData, query.RequestedType);
            Assert.Equal("rows", grid.Received);
            Assert.Equal("Test results", grid.ReceivedArgs["QueryType"]);
            Assert.Null(idle.Received);
        }

        [Fact]
        public void CommandLineSelectionOfTwoQueryPluginsIsRefused()
        {
            var core = new PritaLioCore();
            var a = new TableQuery { PluginName = "A", IsSelected = true };
            var b = new TableQuery { PluginName = "B" };
            core.QueryPluginColl.Add(a);
            core.QueryPluginColl.Add(b);
            core.SubscribeToPluginMessages();
            string shown = null;
            core.OnShowMessage += (m, s) => shown = m;

            // B reports its command-line parameters as parsed: it is selected next to A.
            var msg = new PritaLioMessage { MessageType = PritaLioMessageType.CommandLinePluginSuccess, Arguments = new Dictionary<string, object> { { "PluginObject", "B" } } };
            typeof(BasePlugin).GetMethod("MessageToPritaLio", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(b, new object[] { msg });

            Assert.True(b.IsSelected);
            Assert.Equal("More than one plugin parameters present, Please reenter", shown);
        }
    }
}

namespace RALNOZA.PritaLio.Tests
{
    using System.Linq;
    using Mono.Cecil;
    using Mono.Cecil.Cil;

    /// <summary>
    /// The WPF application (PritaLioUI.exe, started by PritaLioCmd without arguments) can't run
    /// under Mono: its start is read from the built program instead.
    /// </summary>
    public class PritaLioUIStartTests
    {
        [Fact]
        public void StartLoadsPluginsThenCreatesTheMainWindow()
        {
            var module = ModuleDefinition.ReadModule(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PritaLioUI.exe"));
            Assert.Equal("RALNOZA.PritaLio.PritaLio", module.EntryPoint.DeclaringType.FullName);

            var app = module.GetType("RALNOZA.PritaLio.App");
            string[] startup = app.Methods.Single(m => m.Name == "Application_Startup").Body.Instructions
                .Where(i => i.OpCode == OpCodes.Call || i.OpCode == OpCodes.Callvirt).Select(i => ((MethodReference)i.Operand).Name).ToArray();
            var steps = new[] { "LoadPlugins", "InitializePlugins", "SubscribeToPluginMessages", "LoadMainWindow", "LoadPluginConfigurations" };
            Assert.Equal(steps, startup.Where(steps.Contains).ToArray());
            Assert.Contains(app.Methods.Single(m => m.Name == "LoadMainWindow").Body.Instructions,
                i => i.OpCode == OpCodes.Newobj && ((MethodReference)i.Operand).DeclaringType.FullName == "RALNOZA.PritaLio.MainWindow");
        }
    }
}
