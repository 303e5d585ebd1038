using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using Tests.Shared;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>
    /// The application as Main starts it: the arguments parsed, the main window created and shown.
    /// Its login (140's Windows logon) refuses every user under Mono; the tests begin behind it: the
    /// login dialog is closed as a successful login closes it, with the engineer's access level.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>The folders the feature configuration (Feature.config beside the exe) names, under one test folder.</summary>
        internal static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qtm129");
            FeatureConfig config = new FeatureConfig();
            config.ConfigDirectory = Path.Combine(folder, "QSPRConfigurations") + "/";
            config.PluginsDirectory = Path.Combine(folder, "QSPRPlugins") + "/";
            config.LogDirectory = Path.Combine(folder, "TestLog") + "/";
            config.TraceMsgDirectory = Path.Combine(folder, "TraceLogs") + "/";
            config.TempDirectory = Path.Combine(folder, "Temp") + "/";
            config.StyleSheetsDirectory = Path.Combine(folder, "QSPRStyleSheets") + "/";
            Directory.CreateDirectory(config.ConfigDirectory);
            Directory.CreateDirectory(config.PluginsDirectory);
            QTM.FeatureConfigInfo = config;
            return folder;
        }

        /// <summary>
        /// Runs Main with the arguments; once the main window shows, runs the steps in it, then closes
        /// it. Every other window that opens is passed to onDialog (which closes it) or else closed;
        /// their captions and texts are returned.
        /// </summary>
        internal static List<string> RunQtm(Action<QTM> steps, Action<Form> onDialog, params string[] args)
        {
            return RunQtm(true, steps, onDialog, args);
        }

        /// <summary>The exit code Main returned in the last RunQtm.</summary>
        internal static int ExitCode;

        /// <summary>The same, with the login dialog closed as a successful login closes it, or cancelled.</summary>
        internal static List<string> RunQtm(bool login, Action<QTM> steps, Action<Form> onDialog, params string[] args)
        {
            Exception failure = null;
            bool done = false;
            var seen = new List<Form>();
            var dialogs = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in OpenForms())
                {
                    if (open is LoginScreen)
                    {
                        if (login) QSecurity.SetAccessLevel(AccessLevel.Engineer);
                        open.DialogResult = login ? DialogResult.OK : DialogResult.Cancel;
                    }
                    else if (open is QTM)
                    {
                        if (!seen.Contains(open))
                        {
                            seen.Add(open);
                            // Shown follows the end of Load: the login, the tree named on the command line opened.
                            open.Shown += delegate
                            {
                                // No steps: the window closes itself (/close); one still open after half a minute is closed.
                                if (steps == null)
                                {
                                    done = true;
                                    var close = new Timer { Interval = 30000 };
                                    close.Tick += delegate { close.Dispose(); open.Close(); };
                                    close.Start();
                                    return;
                                }
                                open.BeginInvoke((MethodInvoker)delegate
                                {
                                    done = true;
                                    try { steps((QTM)open); }
                                    catch (Exception ex) { failure = ex; }
                                    open.Close();
                                });
                            };
                        }
                    }
                    else if (open.Visible && !seen.Contains(open))
                    {
                        seen.Add(open);
                        dialogs.Add(open.GetType().Name + ": " + open.Text + " " + Text(open));
                        try { if (onDialog != null) onDialog(open); else open.Close(); }
                        catch (Exception ex) { failure = ex; open.Close(); }
                    }
                }
            };
            timer.Start();
            ExitCode = ProgramEntry.Run(typeof(QTM.StartApp), "", args).ExitCode;
            timer.Dispose();
            if (failure != null) throw new Exception(string.Join("\n", dialogs), failure);
            Assert.True(done, string.Join("\n", dialogs));
            return dialogs;
        }

        /// <summary>A message box's text (Mono's MessageBoxForm keeps it in a field), or the texts of a dialog's labels.</summary>
        internal static string Text(Control control)
        {
            var field = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (field != null) return (string)field.GetValue(control);
            string text = "";
            foreach (Control child in control.Controls)
                text += (child is Label ? child.Text + " " : "") + Text(child);
            return text;
        }

        private static List<Form> OpenForms()
        {
            var forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            return forms;
        }

        /// <summary>Clicks the main window's menu or toolbar item of that tool key.</summary>
        internal static void Click(Form form, string key)
        {
            string caption = QTM.UltraToolbarsManager.Tools[key].SharedProps.Caption ?? key;
            foreach (ToolStripItem item in Items(form))
                if (item.Text == caption && item.Enabled && !(item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).HasDropDownItems))
                {
                    item.PerformClick();
                    return;
                }
            throw new Exception("no enabled item " + key);
        }

        private static IEnumerable<ToolStripItem> Items(Control control)
        {
            if (control is ToolStrip)
                foreach (ToolStripItem item in ((ToolStrip)control).Items)
                    foreach (ToolStripItem i in Items(item)) yield return i;
            foreach (Control child in control.Controls)
                foreach (ToolStripItem i in Items(child)) yield return i;
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItem item)
        {
            yield return item;
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown != null && dropDown.HasDropDownItems)
            {
                dropDown.ShowDropDown();
                dropDown.HideDropDown();
                foreach (ToolStripItem sub in new List<ToolStripItem>(OfType(dropDown.DropDownItems)))
                    foreach (ToolStripItem i in Items(sub)) yield return i;
            }
        }

        private static IEnumerable<ToolStripItem> OfType(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items) yield return item;
        }

        /// <summary>Makes the grid's cell of that row and column the current one (the grid scrolls to it) and clicks it as the mouse does.</summary>
        internal static void ClickCell(DataGridView grid, int row, string column)
        {
            // The tabs the grid lies on are clicked, so that the grid is laid out as shown.
            for (Control c = grid; c.Parent != null; c = c.Parent)
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            grid.CurrentCell = grid.Rows[row].Cells[column];
            Rectangle cell = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, row, false);
            Rectangle content = grid.CurrentCell.ContentBounds;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + content.X + content.Width / 2, cell.Y + content.Y + content.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { e });
        }

        internal static UltraTreeNode Node(UltraTreeNode parent, string text)
        {
            foreach (UltraTreeNode node in parent.Nodes)
                if (node.Text == text) return node;
            return null;
        }

        internal static SerializeComponents Open(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                return (SerializeComponents)new XmlSerializer(typeof(SerializeComponents)).Deserialize(stream);
        }

        internal static string WriteTree()
        {
            string fileName = Path.Combine(Folder(), "Bench.xtt");
            RootTest root = new RootTest("Bench");
            FolderTest folder = new FolderTest("Tx");
            ScriptTest test = new ScriptTest("Power", "This PC");
            test.Properties.Parameters.Add(new ParameterCls("Level", DataType.Double, 1, "1.5", IOType.Input, "10", "0", "dBm", "", "", 0, false));
            test.Properties.Parameters.Add(new ParameterCls("Levels", DataType.Double, 2, "1,2", IOType.Input, "10", "0", "dBm", "", "", 0, false));
            test.Properties.Parameters.Add(new ParameterCls("Measured", DataType.Double, 1, "0", IOType.Output, "10", "0", "dBm", "", "", 0, false));
            folder.TestList.Add(test);
            folder.TestList.Add(new ScriptTest("Gain", "This PC"));
            root.TestList.Add(folder);
            SerializeComponents sc = new SerializeComponents();
            sc.theRootTest = root;
            sc.theTestTreeInfo.TestTreeVersion = 11;
            sc.theTestTreeInfo.QGlobalVariables = new GlobalVariables();
            sc.theRegistry = new RALNOZA.QTMApplication.Registry.QTMRegistry();
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(SerializeComponents)).Serialize(writer, sc);
            return fileName;
        }

        [Fact]
        public void MainParsesItsArgumentsAndShowsTheTreeNamedFirst()
        {
            string file = WriteTree();
            var dialogs = RunQtm(qtm =>
            {
                Assert.Equal("1234", QTM.QArguments.SerialNumber);
                Assert.Equal("B1", QTM.QArguments.GlobalVariables["Band"]);
                UltraTreeNode root = TestTreeWindow.TTDView.TestTree.Nodes[0];
                Assert.Equal("Bench", root.Text);
                Assert.NotNull(Node(Node(root, "Tx"), "Power"));
            }, null, file, "/nosplashscreen", "/sn:1234", "/gv:Band=B1");
            Assert.Empty(dialogs);
        }

        [Fact]
        public void ATreeEditedThroughTheMainWindowIsSaved()
        {
            string file = WriteTree();
            // A result plug-in (UltraResults) in the plug-in folder: its settings are saved with the tree.
            QTM.FeatureConfigInfo.PluginsDirectory = Path.Combine(Path.GetDirectoryName(file), "SavePlugins") + "/";
            Directory.CreateDirectory(QTM.FeatureConfigInfo.PluginsDirectory);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "161_RALNOZAUltraResults.dll"), Path.Combine(QTM.FeatureConfigInfo.PluginsDirectory, "161_RALNOZAUltraResults.dll"), true);
            var dialogs = RunQtm(qtm =>
            {
                UltraTreeNode tx = Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                tx.Selected = true;
                Click(qtm, "New Folder");
                // The tree view's command for "Set Test Parameter" (the main window's automation interface).
                CallbackResultInfo set = TestTreeWindow.TTDView.SetTestParameter(new ParamInfo { TestName = ((BaseTest)Node(tx, "Power").Tag).Index, IsTestIndex = true, ParameterName = "Level", ParameterValue = "2.5", Array2DIndex = LoopCondition.NOT_2D_ARRAY });
                Assert.True(set.Result, set.Message + "");
                // And its "Set Loop Type": the folder runs three times.
                Assert.True(TestTreeWindow.TTDView.SetLoopType(new LoopInfo { FolderName = ((BaseTest)tx.Tag).Index, IsTestIndex = true, LoopType = RALNOZA.QTMInterface.LoopTypes.CountDown, Count = 3 }));
                Click(qtm, "Save");
            }, dialog =>
            {
                // Mono names no Program Files folder, so the tree view takes every folder for it: keep the folder.
                if (Text(dialog).Contains("Program Files")) dialog.DialogResult = DialogResult.No; else dialog.Close();
            }, file, "/nosplashscreen");
            // The new folder follows the selected one; the parameter keeps its new value.
            SerializeComponents components = Open(file);
            RootTest saved = components.theRootTest;
            Assert.Equal(2, saved.TestList.Count);
            Assert.IsType<FolderTest>(saved.TestList[1]);
            FolderTest tx = (FolderTest)saved.TestList[0];
            LoopCondition loop = (LoopCondition)tx.FolderProperties.Scenarios.LoopConditions[0];
            Assert.Equal(RALNOZA.QTMApplication.LoopTypes.BYCOUNT, loop.LoopType);
            Assert.Equal("3", loop.LoopValuesAsString);
            Assert.Equal("2.5", tx.FindTestFromTestName("Power", false).Properties.Parameters.GetParamValue("Level"));
            ConfigInfo results = (ConfigInfo)components.thePlugInConfig.TestResultsConfig[0];
            Assert.Equal("UltraResults", results.PlugInName);
            Assert.Equal("True", results.PlugInConfigValues[results.PlugInConfigNames.IndexOf("EnableGrid")]);
        }

        /// <summary>A Save that cannot write the tree's file (its folder gone) leaves the edited tree marked changed.</summary>
        [Fact]
        public void ASaveThatCannotWriteTheFileKeepsTheTreeChanged()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Folder(), "Gone")).FullName, file = Path.Combine(folder, "Bench.xtt");
            File.Copy(WriteTree(), file, true);
            bool changed = false;
            RunQtm(qtm =>
            {
                Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx").Selected = true;
                Click(qtm, "New Folder");
                Directory.Delete(folder, true);
                Click(qtm, "Save");
                changed = TestTreeWindow.TTDView.TreeChanged;
            }, dialog =>
            {
                if (Text(dialog).Contains("Program Files")) dialog.DialogResult = DialogResult.No; else dialog.Close();
            }, file, "/nosplashscreen");
            Assert.True(changed);
        }

        /// <summary>Edit > Copy or Cut and Paste: the selected test goes after the test selected for Paste; Delete (confirmed) removes it.</summary>
        [Theory]
        [InlineData("Copy", "Power,Gain,Power")]
        [InlineData("Cut", "Gain,Power")]
        [InlineData("Delete", "Gain")]
        public void TheEditToolsMoveCopyAndDeleteTests(string key, string names)
        {
            RunQtm(qtm =>
            {
                UltraTreeNode tx = Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                Node(tx, "Power").Selected = true;
                Click(qtm, key);
                if (key != "Delete")
                {
                    Node(tx, "Gain").Selected = true;
                    Click(qtm, "Paste");
                }
                var texts = new List<string>();
                foreach (UltraTreeNode node in tx.Nodes) texts.Add(node.Text);
                Assert.Equal(names, string.Join(",", texts));
            }, dialog => { dialog.DialogResult = DialogResult.Yes; }, WriteTree(), "/nosplashscreen");
        }

        /// <summary>The selected test's parameters show in the parameter grid; a value typed into the grid is the parameter's if valid for its type.</summary>
        [Theory]
        [InlineData("2.5", "2.5")]
        [InlineData("abc", "1.5")]
        public void AValueTypedIntoTheParameterGridSetsTheParameter(string typed, string value)
        {
            string file = WriteTree();
            RunQtm(qtm =>
            {
                UltraTreeNode power = Node(Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power");
                power.Selected = true;
                Click(qtm, "Show Parameters");
                UltraGrid grid = (UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridInput", true)[0];
                Assert.Equal("Level", grid.Rows[0].Cells[TTDParamView.PARAMETER_NAME].Value);
                grid.ActiveCell = grid.Rows[0].Cells[TTDParamView.VALUE];
                grid.BeginEdit(true);
                grid.EditingControl.Text = typed;
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                Assert.Equal(value, ((BaseTest)power.Tag).Properties.Parameters.GetParamValue("Level"));
            }, null, file, "/nosplashscreen");
        }

        [Fact]
        public void TheMenusOpenTheirDialogs()
        {
            string file = WriteTree();
            var opened = new List<string>();
            RunQtm(qtm =>
            {
                Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx").Selected = true;
                Click(qtm, "Loop Setup");
                // The parameter grids' cell buttons: an array's Value opens the array editor, an output's Logging Condition the condition dialog, an empty GV Set the global-variable picker.
                Node(Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power").Selected = true;
                Click(qtm, "Show Parameters");
                ClickCell((UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridInput", true)[0], 1, TTDParamView.VALUE);
                ClickCell((UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridOutput", true)[0], 0, TTDParamView.LOGGING_CONDITION);
                ClickCell((UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridOutput", true)[0], 0, TTDParamView.GV_SET);
            }, dialog =>
            {
                opened.Add(dialog.GetType().Name);
                // Loop Setup's Scenario Break Condition button opens the scenario's condition dialog.
                if (dialog is LoopSetup)
                    dialog.BeginInvoke((MethodInvoker)delegate { ((Button)dialog.Controls.Find("btnBreakCondition", true)[0]).PerformClick(); dialog.Close(); });
                else dialog.Close();
            }, file, "/nosplashscreen");
            Assert.Equal(new[] { "LoopSetup", "ScenarioConditionDialog", "TTDArrayParamEdit", "PreConditionDialog", "QTMGlobalVariablesDialog" }, opened);
        }

        /// <summary>Selects the Properties pane's row of that property; returns the pane's grid.</summary>
        internal static PropertyGrid SelectProperty(string property)
        {
            PropertyGrid grid = (PropertyGrid)TestTreeWindow.TTDView.Controls.Find("gridTTDProp", true)[0];
            // The tabs the grid lies on (the main window's Test Tree pane, the tree view's Properties tab) are clicked.
            for (Control c = grid; c.Parent != null; c = c.Parent)
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            grid.SelectedGridItem = Item(root, property);
            return grid;
        }

        /// <summary>Clicks the "..." button of the Properties pane's row of that property, as the mouse does.</summary>
        internal static void EditProperty(string property)
        {
            Control box = Controls(SelectProperty(property)).Find(c => c.GetType().Name == "PropertyGridTextBox");
            ((Button)box.GetType().GetField("dialog_button", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box)).PerformClick();
        }

        private static GridItem Item(GridItem parent, string label)
        {
            foreach (GridItem item in parent.GridItems)
            {
                GridItem found = item.Label == label ? item : Item(item, label);
                if (found != null) return found;
            }
            return null;
        }

        internal static List<Control> Controls(Control parent)
        {
            var all = new List<Control>();
            foreach (Control child in parent.Controls) { all.Add(child); all.AddRange(Controls(child)); }
            return all;
        }

        /// <summary>The Properties pane's editors: Branch On Error picks a later test of the tree (not the root), Post Condition Action
        /// and Pre Condition Enabled open the post and pre condition dialogs.</summary>
        [Theory]
        [InlineData("Gain", "Gain", "PostConditionAction", "PostConditionDialog")]
        [InlineData("Bench", "", "PostConditionAction", "PostConditionDialog")]
        [InlineData("Gain", "Gain", "PreConditionEnabled", "PreConditionDialog")]
        public void ThePropertiesPaneEditorsOpenTheirDialogs(string branchTo, string branch, string condition, string conditionDialog)
        {
            var opened = new List<string>();
            BaseTest test = null;
            RunQtm(qtm =>
            {
                UltraTreeNode power = Node(Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power");
                power.Selected = true;
                test = (BaseTest)power.Tag;
                EditProperty("BranchOnError");
                EditProperty(condition);
            }, dialog =>
            {
                opened.Add(dialog.GetType().Name);
                if (dialog is BranchTreeDialog)
                {
                    UltraTree tree = (UltraTree)dialog.Controls.Find("ultraTreeTTDView", true)[0];
                    foreach (UltraTreeNode node in new[] { tree.Nodes[0], Node(Node(tree.Nodes[0], "Tx"), "Gain") })
                        if (node.Text == branchTo) node.Selected = true;
                    ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();
                }
                else dialog.Close();
            }, WriteTree(), "/nosplashscreen");
            Assert.Equal(new[] { "BranchTreeDialog", conditionDialog }, opened);
            Assert.Equal(branch, test.Properties.BranchOnError);
        }

        /// <summary>Debug > Enable/Disable All Breakpoints change the breakpoints the tree has and set none where there is none.</summary>
        [Theory]
        [InlineData("Enable All Breakpoints", BreakPointTypes.Disable, BreakPointTypes.Enable)]
        [InlineData("Disable All Breakpoints", BreakPointTypes.Enable, BreakPointTypes.Disable)]
        public void TheBreakpointToolsChangeTheTreesBreakpoints(string key, BreakPointTypes before, BreakPointTypes after)
        {
            RunQtm(qtm =>
            {
                UltraTreeNode tx = Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                BaseTest power = (BaseTest)Node(tx, "Power").Tag, gain = (BaseTest)Node(tx, "Gain").Tag;
                power.Properties.BreakPoint = before;
                Click(qtm, key);
                Assert.Equal(after, power.Properties.BreakPoint);
                Assert.Equal(BreakPointTypes.None, gain.Properties.BreakPoint);
            }, null, WriteTree(), "/nosplashscreen");
        }

        /// <summary>Simulation Mode marks the tree view's Run Test as a simulated run.</summary>
        [Fact]
        public void SimulationModeMarksRunTest()
        {
            RunQtm(qtm =>
            {
                var tools = (UltraToolbarsManager)typeof(TTDUltraTreeView).GetField("ultraToolbarsManager1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestTreeWindow.TTDView);
                Click(qtm, "Simulation Mode");
                Assert.Equal("Run Test (Simulation Mode)", tools.Tools["Run Test"].SharedProps.Caption);
                Click(qtm, "Simulation Mode");
            }, null, WriteTree(), "/nosplashscreen");
        }

        /// <summary>The menu and toolbar tools that open a dialog of their own (Open and Save As open Mono's file dialog);
        /// a hidden tool (MessageUI) is reached by its shortcut.</summary>
        [Theory]
        [InlineData("About QSPR", "About: About QSPR")]
        [InlineData("SearchSetting", "SearchSetting: Search Setting")]
        [InlineData("Open", "DialogForm: Open")]
        [InlineData("SaveAs", "DialogForm: Save As")]
        [InlineData("DeleteAllBreakpoints", "MessageBoxForm: QSPR - Delete All Breakpoints")]
        [InlineData("MessageUI", "TraceMessageUI: Trace Messages")]
        public void AToolOpensItsDialog(string key, string dialog)
        {
            var dialogs = RunQtm(qtm =>
            {
                SharedProps tool = QTM.UltraToolbarsManager.Tools[key].SharedProps;
                if (tool.Visible) Click(qtm, key);
                else typeof(Form).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(qtm, new object[] { Message.Create(qtm.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), (Keys)tool.Shortcut });
                // A window the tool leaves open (MessageUI's) is closed by the timer before the main window closes.
                for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            }, null, WriteTree(), "/nosplashscreen");
            Assert.StartsWith(dialog, Assert.Single(dialogs));
        }

        /// <summary>The Windows menu's layout tools pin or unpin the main window's panes as their layout says.</summary>
        [Theory]
        [InlineData("Restore Window Layout", "Debug Windows", true)]
        [InlineData("Tree Edit Mode Layout", "Debug Windows", false)]
        [InlineData("QSPR2.0 Window Layout", "Properties", false)]
        [InlineData("Test Results Layout", "Test Tree", false)]
        [InlineData("Debug Layout", "Debug Windows", true)]
        public void ALayoutToolPinsItsPanes(string key, string pane, bool pinned)
        {
            RunQtm(qtm =>
            {
                var dock = Dock(qtm);
                dock.ControlPanes[pane].Pinned = !pinned;
                Click(qtm, key);
                Assert.Equal(pinned, dock.ControlPanes[pane].Pinned);
            }, null, WriteTree(), "/nosplashscreen");
        }

        private static Infragistics.Win.UltraWinDock.UltraDockManager Dock(QTM qtm)
        {
            return (Infragistics.Win.UltraWinDock.UltraDockManager)typeof(QTM).GetField("ultraDockManager1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(qtm);
        }

        /// <summary>Restore Customized Layout brings the panes back as Save As Customized Layout saved them.</summary>
        [Fact]
        public void ACustomizedLayoutIsRestoredAsSaved()
        {
            var dialogs = RunQtm(qtm =>
            {
                Dock(qtm).ControlPanes["Properties"].Pinned = false;
                Click(qtm, "Save As Customized Layout");
                Dock(qtm).ControlPanes["Properties"].Pinned = true;
                Click(qtm, "Restore Customized Layout");
                Assert.False(Dock(qtm).ControlPanes["Properties"].Pinned);
            }, null, WriteTree(), "/nosplashscreen");
            Assert.StartsWith("MessageBoxForm:  Customized Layout saved.", Assert.Single(dialogs));
        }

        /// <summary>View > Show Static View of Parameters shows the selected test's parameters in the Properties pane, read-only.</summary>
        [Fact]
        public void TheStaticViewShowsTheSelectedTestsParameters()
        {
            RunQtm(qtm =>
            {
                Node(Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power").Selected = true;
                Click(qtm, "Show Static View of Parameters");
                TTDParamView view = (TTDParamView)qtm.Controls.Find("PropertiesWindowCollection", true)[0].Controls.Find("ttdParamView", true)[0];
                Assert.Equal("Level", ((UltraGrid)view.Controls.Find("ultraGridInput", true)[0]).Rows[0].Cells[TTDParamView.PARAMETER_NAME].Value);
                Assert.True(view.ReadOnly);
            }, null, WriteTree(), "/nosplashscreen");
        }

        /// <summary>A cancelled login leaves the level QTM starts with (Operator): from the window's first moment no operator reaches the editing tools.</summary>
        [Fact]
        public void ACancelledLoginOpensTheWindowAtOperatorLevel()
        {
            QSecurity.SetAccessLevel(AccessLevel.Operator);
            RunQtm(false, qtm =>
            {
                foreach (string key in new[] { "Edit", "Options", "Tools", "New", "Save" })
                    Assert.False(QTM.UltraToolbarsManager.Tools[key].SharedProps.Enabled, key);
            }, null, WriteTree(), "/nosplashscreen");
        }

        /// <summary>The Login tool opens the login dialog (140's); a successful login turns the tool to Logout.</summary>
        [Fact]
        public void TheLoginToolLogsInThroughTheLoginDialog()
        {
            RunQtm(qtm =>
            {
                Click(qtm, "Login");
                Assert.Equal("Logout", QTM.UltraToolbarsManager.Tools["Login"].SharedProps.ToolTipText);
            }, null, WriteTree(), "/nosplashscreen");
        }
    }
}
