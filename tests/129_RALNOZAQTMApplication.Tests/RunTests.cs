using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMInterface;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>
    /// A tree of 149's and 132's sample tests run from the main window's Run Tree through the .NET
    /// kernel, with the plug-in (TPL2) the application loads from its plug-in folder.
    /// </summary>
    public class RunTests
    {
        private const int PassedImage = 7, FailedImage = 8;   // the tree view's pass and fail icons

        internal static DotNetTest Test(string realName, params ParameterCls[] parameters)
        {
            DotNetTest test = new DotNetTest(realName.Substring(realName.LastIndexOf('.') + 1), "This PC");
            test.Properties.RealName = realName;
            foreach (ParameterCls parameter in parameters)
                test.Properties.Parameters.Add(parameter);
            return test;
        }

        internal static ParameterCls Param(string name, DataType type, string value, IOType io, string upper = "", string lower = "")
        {
            return new ParameterCls(name, type, value.Split(',').Length, value, io, upper, lower, "", "", "", 0, false);
        }

        internal static string WriteTree(params BaseTest[] tests)
        {
            return WriteTree(null, QTMTestTypes.DotNetTest, tests);
        }

        /// <summary>The tree file: folder Tx of the tests, the test DLLs (and the container given) in This PC's registry; the plug-ins copied to the plug-in folder.</summary>
        internal static string WriteTree(string container, QTMTestTypes containerType, params BaseTest[] tests)
        {
            string folder = MainWindowTests.Folder();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // A plug-in folder of these runs' own, so the other tests' windows open without plug-ins.
            QTM.FeatureConfigInfo.PluginsDirectory = Path.Combine(folder, "RunPlugins") + "/";
            if (Directory.Exists(QTM.FeatureConfigInfo.PluginsDirectory)) Directory.Delete(QTM.FeatureConfigInfo.PluginsDirectory, true);
            Directory.CreateDirectory(QTM.FeatureConfigInfo.PluginsDirectory);
            // UltraResults (161) is added by its own run test (UltraResultsRunTests).
            foreach (string plugin in new[] { "160_RALNOZAQTMPluginsTPL2Plugin.dll" })
                File.Copy(Path.Combine(bin, plugin), Path.Combine(QTM.FeatureConfigInfo.PluginsDirectory, plugin), true);
            RootTest root = new RootTest("Run");
            root.RootProperties.EnableDatabase = false;
            FolderTest tx = new FolderTest("Tx");
            tx.TestList.AddRange(tests);
            root.TestList.Add(tx);
            SerializeComponents sc = new SerializeComponents();
            sc.theRootTest = root;
            sc.theTestTreeInfo.TestTreeVersion = 11;
            sc.theTestTreeInfo.QGlobalVariables = new GlobalVariables();
            sc.theRegistry = new QTMRegistry();
            QTMTarget thisPC = sc.theRegistry.Add("This PC", QTMTargetType.ThisPC);
            thisPC.AddTestContainer(Path.Combine(bin, "149_SampleDotNet.dll"), QTMTestTypes.DotNetTest);
            thisPC.AddTestContainer(Path.Combine(bin, "132_QTMCodingSample.dll"), QTMTestTypes.DotNetTest);
            if (container != null)
                thisPC.AddTestContainer(container, containerType);
            string fileName = Path.Combine(folder, "Run.xtt");
            // A loop's values are written as the loaded tree's parameters show them: the tree view's root is this tree's.
            TTDUltraTreeView.TTDUltraRootNode = new UltraTreeNode { Tag = root };
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(SerializeComponents)).Serialize(writer, sc);
            return fileName;
        }

        /// <summary>Clicks Run Tree and answers the run's dialogs as a user does (a serial number, OK); returns the dialogs' texts.</summary>
        internal static string Run(string file, Action<QTM> after, Action<QTM> before = null)
        {
            var dialogs = MainWindowTests.RunQtm(qtm =>
            {
                if (before != null) before(qtm);
                MainWindowTests.Click(qtm, "Run Tree");
                Application.DoEvents();
                after(qtm);
            }, Answer, file, "/nosplashscreen");
            return string.Join("\n", dialogs);
        }

        internal static void Answer(Form dialog)
        {
            if (dialog is GetSerialNo)
            {
                dialog.Controls.Find("txtSerialNumber", true)[0].Text = "1234";
                ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
            }
            else dialog.Close();
        }


        /// <summary>The icon the node shows: its image index, with the tree's image list holding that image.</summary>
        private static int Image(UltraTreeNode folder, string text)
        {
            UltraTreeNode node = MainWindowTests.Node(folder, text);
            Assert.True(node.TreeView.ImageList.Images.Count > node.ImageIndex);
            return (int)node.Override.NodeAppearance.Image;
        }

        [Fact]
        public void RunTreeRunsTheDotNetTestsAndShowsTheirResults()
        {
            string tpl3 = Path.Combine(MainWindowTests.Folder(), "Run.tpl3");
            File.Delete(tpl3);
            string file = WriteTree(
                Test("SampleDotNet.Sample.TestA", Param("Voltage", DataType.Double, "10", IOType.Input), Param("Power", DataType.Double, "20", IOType.Input), Param("MeasuredValue", DataType.Double, "0", IOType.Output, "1000", "0")),
                Test("DebugMessageTests.TPLSample.TPLExample2", Param("tpl2WindowName", DataType.String, "TPL", IOType.Input)),
                Test("DebugMessageTests.TPLSample.SaveTPLToFile", Param("fileName", DataType.String, tpl3, IOType.Input), Param("tpl2WindowName", DataType.String, "TPL", IOType.Input)),
                Test("SampleDotNet.Sample.IntegerArrayTest", Param("IntArray", DataType.Int, "1,2", IOType.Input)));
            string dialogs = Run(file, qtm =>
            {
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                Assert.Equal(PassedImage, Image(tx, "TestA"));
                Assert.Equal(PassedImage, Image(tx, "TPLExample2"));
                Assert.Equal(FailedImage, Image(tx, "IntegerArrayTest"));
                // The kernel's output value is taken into the test's parameters.
                Assert.Equal("200", ((BaseTest)MainWindowTests.Node(tx, "TestA").Tag).Properties.Parameters.GetParamValue("MeasuredValue"));
                // The plug-ins of the plug-in folder are loaded (TPL2's debug window is "TPL3").
                Assert.Contains("TPL3", GlobalStatus.PluginList.Cast<string>());
            });
            // The run's results dialog: failed, with the failed test listed.
            Assert.Contains("GoNoGoResults: Results FAIL", dialogs);
            // TPL2 wrote the TPL window's messages to the file the test named.
            Assert.Contains("CheckPhone Communication", File.ReadAllText(tpl3));
        }

        /// <summary>A test reads the test that runs through QTMInfo (132's CurrentTreeInfo writes its name to the Tree Info window).</summary>
        [Fact]
        public void ATestReadsItsOwnPathFromQTMInfo()
        {
            string text = "", path = null;
            Run(WriteTree(Test("QTMCodingSample.TreeParamInfo.CurrentTreeInfo")), qtm =>
            {
                UltraTreeNode test = MainWindowTests.Node(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "CurrentTreeInfo");
                Assert.Equal(PassedImage, (int)test.Override.NodeAppearance.Image);
                path = ((BaseTest)test.Tag).TestPath;
                // The debug window shows what the test wrote on its timer.
                for (int i = 0; i < 100 && !text.Contains("Current Test Name"); i++, System.Threading.Thread.Sleep(50), Application.DoEvents())
                    foreach (DebugWin window in MainWindowTests.Controls(qtm).OfType<DebugWin>().Where(w => w.Caption == "Tree Info"))
                        text = MainWindowTests.Controls(window).OfType<RichTextBox>().First().Text;
            }, qtm =>
            {
                // Options' debug window settings: the level DebugMessage.Write(window, text) writes at, windows updated as text comes.
                QTM.WConfig.DebugTraceLevel = System.Diagnostics.TraceLevel.Verbose;
                QTM.WConfig.DebugWindowUpdateOption = "Auto Update";
            });
            Assert.Contains("Current Test Name " + path, text);
        }

        /// <summary>A test whose result is based on its limits fails with an output outside them (TestA measures 200).</summary>
        [Fact]
        public void ATestBasedOnItsLimitsFailsOutsideThem()
        {
            BaseTest test = Test("SampleDotNet.Sample.TestA", Param("Voltage", DataType.Double, "10", IOType.Input), Param("Power", DataType.Double, "20", IOType.Input), Param("MeasuredValue", DataType.Double, "0", IOType.Output, "100", "0"));
            test.Properties.TestResultBasedOnLimits = true;
            string dialogs = Run(WriteTree(test), qtm =>
                Assert.Equal(FailedImage, Image(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "TestA")));
            Assert.Contains("GoNoGoResults: Results FAIL", dialogs);
        }

        /// <summary>A tree opened with /runtree runs once it is loaded; with /close QTM then exits with the tree's result (-2: failed).</summary>
        [Fact]
        public void ATreeOpenedWithRunTreeRunsAndCloseExitsWithItsResult()
        {
            Assert.Equal(-2, RunTree(WriteTree(Test("SampleDotNet.Sample.IntegerArrayTest", Param("IntArray", DataType.Int, "1,2", IOType.Input)))));
        }

        /// <summary>Runs the tree with /runtree /close; returns QTM's exit code (1 passed, -2 failed).</summary>
        internal static int RunTree(string file)
        {
            // The exit code a new process starts with (an earlier run of this process set it).
            typeof(QTM).GetField("exitCode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 1);
            MainWindowTests.RunQtm(null, Answer, file, "/nosplashscreen", "/runtree", "/close");
            return MainWindowTests.ExitCode;
        }

        /// <summary>A shell script of that name and body in the test folder, made executable; returns its path.</summary>
        internal static string Script(string name, string body)
        {
            string script = Path.Combine(MainWindowTests.Folder(), name);
            File.WriteAllText(script, "#!/bin/sh\n" + body);
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            return script;
        }

        /// <summary>The script of the run-rule trees: it writes its name to the log, then its Level output (limits 0..10: 42 fails).</summary>
        internal static string LogScript()
        {
            return Script("Log.sh", "echo $2 >> \"$1\"\necho .Level.$3\n");
        }

        internal static ScriptTest Logged(string name, string log, int level)
        {
            ScriptTest test = new ScriptTest(name, "This PC");
            test.Properties.RealName = "Log.sh";
            test.Properties.TestResultBasedOnLimits = true;
            test.Properties.Parameters.Add(Param("File", DataType.String, log, IOType.Input));
            test.Properties.Parameters.Add(Param("Name", DataType.String, name, IOType.Input));
            test.Properties.Parameters.Add(Param("Value", DataType.Int, level.ToString(), IOType.Input));
            test.Properties.Parameters.Add(Param("Level", DataType.Double, "0", IOType.Output, "10", "0"));
            return test;
        }

        internal static string Log(string log)
        {
            return File.Exists(log) ? string.Join(",", File.ReadAllLines(log)) : "";
        }

        /// <summary>132's TestLimits: its input (own value 7, or the GV named) within MyOutProperty's limits 5..10.</summary>
        internal static BaseTest TestLimits(string gvGet = "")
        {
            ParameterCls input = Param("MyInProperty", DataType.Int, "7", IOType.Input);
            input.GlobalVariableName = gvGet;
            return Test("QTMCodingSample.TreeParamInfo.TestLimits", input, Param("MyOutProperty", DataType.Int, "0", IOType.Output, "10", "5"));
        }

        /// <summary>TestA's MeasuredValue (Voltage x 4) set into GV MV, which TestLimits' input gets: 12 fails its limits, 8 passes.</summary>
        [Theory]
        [InlineData("3", -2)]
        [InlineData("2", 1)]
        public void AnOutputsGVSetReachesALaterInputsGVGet(string voltage, int exitCode)
        {
            ParameterCls measured = Param("MeasuredValue", DataType.Double, "0", IOType.Output, "1000", "0");
            measured.GlobalVariableNameOther = "MV";
            Assert.Equal(exitCode, RunTree(WriteTree(Test("SampleDotNet.Sample.TestA", Param("Voltage", DataType.Double, voltage, IOType.Input), Param("Power", DataType.Double, "4", IOType.Input), measured), TestLimits("MV"))));
        }

        /// <summary>
        /// A test with retry count 2 runs at most twice in all and stops at its first pass; the unit's
        /// result is that of its last run (the script fails its first runs, as many as given).
        /// </summary>
        [Theory]
        [InlineData(0, "T", 1)]
        [InlineData(1, "T,T", 1)]
        [InlineData(2, "T,T", -2)]
        public void ARetryCountRunsAFailingTestAgainUntilItPasses(int failures, string runs, int exitCode)
        {
            string log = Path.Combine(MainWindowTests.Folder(), "Retry.log");
            File.Delete(log);
            string script = Script("Flaky.sh", "echo $2 >> \"$1\"\n[ $(wc -l < \"$1\") -gt $3 ] && echo .Level.5 || echo .Level.42\n");
            ScriptTest test = Logged("T", log, failures);
            test.Properties.RealName = "Flaky.sh";
            test.Properties.RetryCount = 2;
            Assert.Equal(exitCode, RunTree(WriteTree(script, QTMTestTypes.ScriptTest, test)));
            Assert.Equal(runs, Log(log));
        }

        /// <summary>
        /// Of the tests F, M and Z: F with a met pre-condition is skipped; F failing with a post-condition
        /// on Failed of CompleteStop stops the tree; F failing with Branch On Error to Z skips M.
        /// </summary>
        [Theory]
        [InlineData("pre", "M,Z")]
        [InlineData("post", "F")]
        [InlineData("branch", "F,Z")]
        public void ATestsConditionsAndBranchDecideWhichTestsRun(string rule, string ran)
        {
            string log = Path.Combine(MainWindowTests.Folder(), "Rules.log");
            File.Delete(log);
            BaseTest first = Logged("F", log, rule == "pre" ? 5 : 42), middle = Logged("M", log, 5), last = Logged("Z", log, 5);
            if (rule == "branch")
                first.Properties.BranchOnErrorIndex = last.Index;
            else
            {
                RALNOZA.QTMApplication.TestConditions.BaseCondition condition = rule == "pre" ? (RALNOZA.QTMApplication.TestConditions.BaseCondition)new RALNOZA.CompareTestTree.TestPreCondition { TestIndex = first.Index } : new RALNOZA.CompareTestTree.TestPostCondition();
                condition.Name = "C";
                condition.TestConditionType = RALNOZA.QTMApplication.TestConditions.ConditionType.TestResult;
                condition.Result = rule == "pre" ? TestResult.Passed : TestResult.Failed;
                var manager = new RALNOZA.QTMApplication.TestConditions.ConditionMgr("C") { Action = RALNOZA.CompareTestTree.PostConditionActions.CompleteStop };
                manager.AddCondition(condition);
                if (rule == "pre") first.Properties.PreCondition = manager; else first.Properties.PostCondition = manager;
            }
            RunTree(WriteTree(LogScript(), QTMTestTypes.ScriptTest, first, middle, last));
            Assert.Equal(ran, Log(log));
        }

        /// <summary>Folder Loop of the tests, looping over the input of the last (TestLimits) with the values given.</summary>
        private static FolderTest Loop(string values, bool ignoreIntermediateResults, params BaseTest[] tests)
        {
            BaseTest limits = tests[tests.Length - 1];
            FolderTest loop = new FolderTest("Loop");
            loop.TestList.AddRange(tests);
            LoopCondition condition = new LoopCondition { LoopName = "In", TestName = limits.Properties.TestName, TestIndex = limits.Index, ParamName = "MyInProperty", LoopType = RALNOZA.QTMApplication.LoopTypes.LIST };
            condition.OriginalValue = values;
            condition.IgnoreIntermediateResults = ignoreIntermediateResults;
            loop.FolderProperties.Scenarios = new LoopScenarioValues();
            int duplicate = -1;
            loop.FolderProperties.Scenarios.AddLoopCondition(condition, ref duplicate);
            return loop;
        }

        /// <summary>A folder looping over TestLimits' input with its stop-on-error SkipTheFolder runs every pass when none fails, and stops at the first that fails.</summary>
        [Theory]
        [InlineData("6,7,8", "L,L,L")]
        [InlineData("6,11,8", "L,L")]
        public void ALoopingFolderStopsOnErrorOnlyWhenAPassFails(string values, string runs)
        {
            string log = Path.Combine(MainWindowTests.Folder(), "Loop.log");
            File.Delete(log);
            FolderTest loop = Loop(values, false, Logged("L", log, 5), TestLimits());
            loop.Properties.StopOnError = RALNOZA.CompareTestTree.StopOnErrorTypes.SkipTheFolder;
            RunTree(WriteTree(LogScript(), QTMTestTypes.ScriptTest, loop));
            Assert.Equal(runs, Log(log));
        }

        /// <summary>A loop over TestLimits' input (limits 5..10) that ignores its intermediate results has the result of its last pass; without the box any failed pass fails the unit.</summary>
        [Theory]
        [InlineData("12,7", true, 1)]
        [InlineData("7,12", true, -2)]
        [InlineData("12,7", false, -2)]
        public void ALoopIgnoringIntermediateResultsHasTheResultOfItsLastPass(string values, bool ignore, int exitCode)
        {
            Assert.Equal(exitCode, RunTree(WriteTree(Loop(values, ignore, TestLimits()))));
        }

        /// <summary>Clicks Stop Tree on the window's thread half a second from now, while a run waits there at a breakpoint.</summary>
        private static void StopTreeSoon(QTM qtm)
        {
            System.Threading.Timer stop = null;
            stop = new System.Threading.Timer(state => qtm.BeginInvoke((MethodInvoker)delegate { stop.Dispose(); MainWindowTests.Click(qtm, "Stop Tree"); }), null, 500, System.Threading.Timeout.Infinite);
        }

        /// <summary>A tree must-run test looping over its own input, run after Stop Tree at its breakpoint, is still its folder's test.</summary>
        [Fact]
        public void ALoopingMustRunTestRunAfterAStopStaysInItsFolder()
        {
            BaseTest limits = TestLimits();
            limits.Properties.Scenarios = Loop("7,8", false, limits).FolderProperties.Scenarios;
            limits.Properties.TreeMustRun = true;
            limits.Properties.BreakPoint = BreakPointTypes.Enable;
            string parent = null;
            Run(WriteTree(limits), qtm => parent = ((BaseTest)MainWindowTests.Node(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "TestLimits").Tag).Parent.Properties.TestName, StopTreeSoon);
            Assert.Equal("Tx", parent);
        }

        /// <summary>A linked registered tree's start carries its site key, as its end does.</summary>
        [Fact]
        public void ALinkedRegisteredTreesStartAndEndCarryItsSite()
        {
            var sites = new System.Collections.Generic.List<string>();
            Scheduler.SetMessageDelegate((type, message) => sites.Add(type + ":" + string.Join(",",
                (message.Object is PhoneStart ? ((PhoneStart)message.Object).configInfo : ((UnitEndData)message.Object).TesterConfiguration.Values)
                .Cast<TesterConfigurationInfo>().Where(c => c.Name == "SiteKey").Select(c => c.Value))));
            FolderTest link = new FolderTest("Link");
            link.FolderProperties.LinkTreeStringID = "7";
            link.FolderProperties.LinkSiteKey = "Site7";
            Scheduler.StartOfLinkedTesting(link);
            Scheduler.EndOfLinkedTesting(link, TestResult.Passed);
            Assert.Equal(new[] { "OnLinkedTreeStart:Site7", "OnLinkedTreeEnd:Site7" }, sites);
        }

        /// <summary>A script test ends when its script ends: the script writes its input to a file after a second.</summary>
        [Fact]
        public void AScriptTestEndsWhenItsScriptEnds()
        {
            string script = Script("Slow.sh", "sleep 1\necho ended > \"$1\"\n"), written = script + ".txt";
            File.Delete(written);
            ScriptTest test = new ScriptTest("Slow", "This PC");
            test.Properties.RealName = "Slow.sh";
            test.Properties.Parameters.Add(Param("File", DataType.String, written, IOType.Input));
            Run(WriteTree(script, QTMTestTypes.ScriptTest, test), qtm =>
            {
                Assert.Equal(PassedImage, Image(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Slow"));
                Assert.True(File.Exists(written));
            });
        }

        /// <summary>Stop Tree while Run Test of a folder waits at its test's breakpoint leaves the run's result stopped, not passed.</summary>
        [Fact]
        public void StoppingARunAtABreakpointLeavesItsResultStopped()
        {
            ScriptTest test = Logged("A", Path.Combine(MainWindowTests.Folder(), "Stop.log"), 5);
            test.Properties.BreakPoint = BreakPointTypes.Enable;
            TestResult result = TestResult.Passed;
            MainWindowTests.RunQtm(qtm =>
            {
                MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx").Selected = true;
                StopTreeSoon(qtm);
                TestTreeWindow.TTDView.MenuMessages("Run Test");
                result = GlobalStatus.GlobalTestResult;
            }, Answer, WriteTree(LogScript(), QTMTestTypes.ScriptTest, test), "/nosplashscreen");
            Assert.Equal(TestResult.Stop, result);
        }

        /// <summary>A script's output line ".Level.42" sets its output parameter, which fails the test outside its limits 0..10.</summary>
        [Fact]
        public void AScriptTestsOutputOutsideItsLimitsFailsIt()
        {
            string script = Script("Level.sh", "echo .Level.42\n");
            ScriptTest test = new ScriptTest("Level", "This PC");
            test.Properties.RealName = "Level.sh";
            test.Properties.TestResultBasedOnLimits = true;
            test.Properties.Parameters.Add(Param("Level", DataType.Double, "5", IOType.Output, "10", "0"));
            Run(WriteTree(script, QTMTestTypes.ScriptTest, test), qtm =>
            {
                UltraTreeNode node = MainWindowTests.Node(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Level");
                Assert.Equal("42", ((BaseTest)node.Tag).Properties.Parameters.GetParamValue("Level"));
                Assert.Equal(FailedImage, Image(node.Parent, "Level"));
            });
        }

        /// <summary>A LabVIEW test calls its VI through the LabVIEW kernel (on its stand-in the VI gives back the values it is called with).</summary>
        [Fact]
        public void ALabVIEWTestRunsItsVI()
        {
            string vi = Path.Combine(MainWindowTests.Folder(), "Gain.vi");
            File.WriteAllText(vi, "");
            LabVIEWTest test = new LabVIEWTest("Gain", "This PC");
            test.Properties.RealName = "Gain";
            test.Properties.Parameters.Add(Param("Level", DataType.Double, "1.5", IOType.Input));
            test.Properties.Parameters.Add(Param("Gain", DataType.Double, "3", IOType.Output, "10", "0"));
            Run(WriteTree(vi, QTMTestTypes.LabVIEWTest, test), qtm =>
                Assert.Equal(PassedImage, Image(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Gain")));
        }

        /// <summary>A failed test that skips its folder keeps the folder's later tests from running; without it they run.</summary>
        [Theory]
        [InlineData(RALNOZA.CompareTestTree.StopOnErrorTypes.None, "200")]
        [InlineData(RALNOZA.CompareTestTree.StopOnErrorTypes.SkipTheFolder, "0")]
        public void AFailedTestStopsItsFolderByItsStopOnError(RALNOZA.CompareTestTree.StopOnErrorTypes stopOnError, string measured)
        {
            BaseTest failing = Test("SampleDotNet.Sample.IntegerArrayTest", Param("IntArray", DataType.Int, "1,2", IOType.Input));
            failing.Properties.StopOnError = stopOnError;
            string file = WriteTree(failing,
                Test("SampleDotNet.Sample.TestA", Param("Voltage", DataType.Double, "10", IOType.Input), Param("Power", DataType.Double, "20", IOType.Input), Param("MeasuredValue", DataType.Double, "0", IOType.Output, "1000", "0")));
            string dialogs = Run(file, qtm =>
            {
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                Assert.Equal(measured, ((BaseTest)MainWindowTests.Node(tx, "TestA").Tag).Properties.Parameters.GetParamValue("MeasuredValue"));
            });
            Assert.Contains("GoNoGoResults: Results FAIL", dialogs);
        }
    }
}
