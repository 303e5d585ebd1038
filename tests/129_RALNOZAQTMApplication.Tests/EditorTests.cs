using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMApplication;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>QTM's editors on its window at Engineer level: the parameter grid, Loop Setup, the Properties pane.</summary>
    public class EditorTests
    {
        private static void KeepFolder(Form dialog)
        {
            // Mono names no Program Files folder, so every Save asks about it: keep the folder.
            if (MainWindowTests.Text(dialog).Contains("Program Files")) dialog.DialogResult = DialogResult.No; else dialog.Close();
        }

        /// <summary>In a condition dialog: New Condition, on the test of folder Tx, Save, Active, OK (the default expression taken by the dialog handler).</summary>
        private static void MakeCondition(Form dialog, string test)
        {
            dialog.BeginInvoke((MethodInvoker)delegate
            {
                foreach (string button in new[] { "btnNewCondition", "ultraTreeView", "btnSaveCondition", "chkConditionActive", "btnOK" })
                {
                    Control control = dialog.Controls.Find(button, true)[0];
                    if (control is UltraTree) MainWindowTests.Node(MainWindowTests.Node(((UltraTree)control).Nodes[0], "Tx"), test).Selected = true;
                    else if (control is CheckBox) ((CheckBox)control).Checked = true; else ((Button)control).PerformClick();
                }
                if (dialog.Visible) dialog.Close();
            });
        }

        /// <summary>After a run, the parameter grid shows each selected test's parameters, the second test's too, and again the first's;
        /// a value typed into the second test's grid is taken on Return.</summary>
        [Fact]
        public void TheParameterGridShowsEachSelectedTestsParametersAndTakesAValueOnReturn()
        {
            string file = RunTests.WriteTree(RunTests.Test("SampleDotNet.Sample.TestA", RunTests.Param("Voltage", RALNOZA.QTMInterface.DataType.Double, "10", RALNOZA.QTMInterface.IOType.Input)), RunTests.TestLimits());
            BaseTest limits = null;
            MainWindowTests.RunQtm(qtm =>
            {
                MainWindowTests.Click(qtm, "Run Tree");
                Application.DoEvents();
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                UltraGrid grid = (UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridInput", true)[0];
                foreach (string test in new[] { "TestA", "TestLimits", "TestA", "TestLimits" })
                {
                    MainWindowTests.Node(tx, test).Selected = true;
                    MainWindowTests.Click(qtm, "Show Parameters");
                    Application.DoEvents();
                    Assert.Equal(test == "TestA" ? "Voltage" : "MyInProperty", grid.Rows[0].Cells[TTDParamView.PARAMETER_NAME].Value);
                }
                limits = (BaseTest)MainWindowTests.Node(tx, "TestLimits").Tag;
                Type(grid, 0, "8");
                Assert.False(grid.IsCurrentCellInEditMode);
            }, RunTests.Answer, file, "/nosplashscreen");
            Assert.Equal("8", limits.Properties.Parameters.GetParamValue("MyInProperty"));
        }

        /// <summary>Types the value into the cell of the grid's row (its Value cell where no column is named) and ends the edit with Return.</summary>
        internal static void Type(UltraGrid grid, int row, string value, string column = TTDParamView.VALUE)
        {
            grid.ActiveCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            grid.NotifyCurrentCellDirty(true);
            typeof(Control).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid.EditingControl, new object[] { Keys.Return });
        }

        /// <summary>Loop Setup on folder Tx: a list loop over the logged test's Name, 7, 9 and 6, saved; the folder then runs three times with them.</summary>
        [Fact]
        public void AListLoopMadeInLoopSetupIsSavedAndRuns()
        {
            string log = Path.Combine(MainWindowTests.Folder(), "Loop.log");
            File.Delete(log);
            string file = RunTests.WriteTree(RunTests.LogScript(), RALNOZA.QTMInterface.QTMTestTypes.ScriptTest, RunTests.Logged("L", log, 5));
            MainWindowTests.RunQtm(qtm =>
            {
                MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx").Selected = true;
                MainWindowTests.Click(qtm, "Loop Setup");
                MainWindowTests.Click(qtm, "Save");
            }, dialog =>
            {
                if (!(dialog is LoopSetup)) { KeepFolder(dialog); return; }
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    UltraTree tests = (UltraTree)dialog.Controls.Find("treeTest", true)[0], parameters = (UltraTree)dialog.Controls.Find("treeParam", true)[0];
                    tests.Nodes.Cast<UltraTreeNode>().SelectMany(n => n.Nodes.Cast<UltraTreeNode>()).First(n => n.Text == "L").Selected = true;
                    parameters.Nodes.Cast<UltraTreeNode>().First(n => n.Text.StartsWith("Name")).Selected = true;
                    ((RadioButton)dialog.Controls.Find("radioList", true)[0]).Checked = true;
                    dialog.Controls.Find("textList", true)[0].Text = "7,9,6";
                    ((Button)dialog.Controls.Find("btnInputChange", true)[0]).PerformClick();
                    ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
                });
            }, file, "/nosplashscreen");
            RunTests.RunTree(file);
            Assert.Equal("7,9,6", RunTests.Log(log));
        }

        /// <summary>Retry Count, Stop On Error and Test Result Based On Limits typed into the Properties pane and confirmed with Return are the test's and saved.</summary>
        [Fact]
        public void ValuesTypedIntoThePropertiesPaneAreKeptAndSaved()
        {
            string file = MainWindowTests.WriteTree();
            TestProperties shown = null;
            MainWindowTests.RunQtm(qtm =>
            {
                BaseTest power = (BaseTest)MainWindowTests.Node(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power").Tag;
                MainWindowTests.Node(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power").Selected = true;
                foreach (string[] typed in new[] { new[] { "RetryCount", "2" }, new[] { "StopOnError", "SkipTheFolder" }, new[] { "TestResultBasedOnLimits", "True" } })
                {
                    PropertyGrid grid = MainWindowTests.SelectProperty(typed[0]);
                    Application.DoEvents();
                    Control box = MainWindowTests.Controls(grid).Find(c => c is TextBox && c.Parent.GetType().Name == "PropertyGridTextBox");
                    box.Focus();
                    box.Text = typed[1];
                    typeof(Control).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { Keys.Return });
                    Application.DoEvents();
                }
                shown = power.Properties;
                MainWindowTests.Click(qtm, "Save");
            }, KeepFolder, file, "/nosplashscreen");
            Assert.Equal(2, shown.RetryCount);
            TestProperties saved = ((FolderTest)MainWindowTests.Open(file).theRootTest.TestList[0]).FindTestFromTestName("Power", false).Properties;
            Assert.Equal(new object[] { 2, RALNOZA.CompareTestTree.StopOnErrorTypes.SkipTheFolder, true }, new object[] { saved.RetryCount, saved.StopOnError, saved.TestResultBasedOnLimits });
        }

        /// <summary>A pre-condition made in its dialog (New Condition, its test, Save, Active, OK to the default expression) is the test's and saved.</summary>
        [Fact]
        public void APreConditionMadeInItsDialogIsSaved()
        {
            string file = MainWindowTests.WriteTree();
            MainWindowTests.RunQtm(qtm =>
            {
                MainWindowTests.Node(MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx"), "Power").Selected = true;
                MainWindowTests.EditProperty("PreConditionEnabled");
                MainWindowTests.Click(qtm, "Save");
            }, dialog =>
            {
                if (dialog is RALNOZA.QTMApplication.TestConditions.PreConditionDialog)
                    MakeCondition(dialog, "Power");
                else if (MainWindowTests.Text(dialog).StartsWith("Default expression")) dialog.DialogResult = DialogResult.OK;
                else KeepFolder(dialog);
            }, file, "/nosplashscreen");
            RALNOZA.QTMApplication.TestConditions.ConditionMgr saved = ((FolderTest)MainWindowTests.Open(file).theRootTest.TestList[0]).FindTestFromTestName("Power", false).Properties.PreCondition;
            Assert.Equal(new object[] { true, "C1" }, new object[] { saved.Enabled, saved.Conditions.Single().Name });
        }

        /// <summary>
        /// In the second test's grid (after the first's): an output's limits typed, a GV Get picked from the picker's list and a GV Set
        /// typed in it, an array edited in the array editor and a logging condition made in its dialog are saved.
        /// </summary>
        [Fact]
        public void TheSecondTestsGridEditsAreSaved()
        {
            RALNOZA.QTMApplication.ParameterCls levels = new RALNOZA.QTMApplication.ParameterCls("Levels", RALNOZA.QTMInterface.DataType.Double, 2, "1,2", RALNOZA.QTMInterface.IOType.Input, "10", "0", "", "", "", 0, false);
            string file = RunTests.WriteTree(RunTests.Test("SampleDotNet.Sample.TestA", RunTests.Param("Voltage", RALNOZA.QTMInterface.DataType.Double, "10", RALNOZA.QTMInterface.IOType.Input)),
                RunTests.Test("SampleDotNet.Sample.TestC", RunTests.Param("Level", RALNOZA.QTMInterface.DataType.Double, "1", RALNOZA.QTMInterface.IOType.Input), levels,
                    RunTests.Param("Measured", RALNOZA.QTMInterface.DataType.Double, "0", RALNOZA.QTMInterface.IOType.Output, "10", "0")));
            MainWindowTests.RunQtm(qtm =>
            {
                UltraTreeNode tx = MainWindowTests.Node(TestTreeWindow.TTDView.TestTree.Nodes[0], "Tx");
                foreach (string test in new[] { "TestA", "TestC" })
                {
                    MainWindowTests.Node(tx, test).Selected = true;
                    MainWindowTests.Click(qtm, "Show Parameters");
                    Application.DoEvents();
                }
                UltraGrid input = (UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridInput", true)[0], output = (UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridOutput", true)[0];
                Type(output, 0, "20", TTDParamView.UPPER_LIMIT);
                Type(output, 0, "-1", TTDParamView.LOWER_LIMIT);
                MainWindowTests.ClickCell(input, 0, TTDParamView.GV_GET);
                MainWindowTests.ClickCell(output, 0, TTDParamView.GV_SET);
                MainWindowTests.ClickCell(input, 1, TTDParamView.VALUE);
                MainWindowTests.ClickCell(output, 0, TTDParamView.DATA_LOGGING);
                MainWindowTests.ClickCell(output, 0, TTDParamView.LOGGING_CONDITION);
                MainWindowTests.Click(qtm, "Save");
            }, dialog =>
            {
                if (dialog is RALNOZA.GlobalVariableManager.QTMGlobalVariablesDialog)
                {
                    ListView list = MainWindowTests.Controls(dialog).OfType<ListView>().First();
                    if (dialog.Text.EndsWith("Level")) list.Items.Cast<ListViewItem>().First(item => item.Text == "Band").Selected = true;
                    else MainWindowTests.Controls(dialog).OfType<TextBox>().First().Text = "MeasuredGV";
                    dialog.DialogResult = DialogResult.OK;
                }
                else if (dialog is TTDArrayParamEdit)
                {
                    ((DataGridView)dialog.Controls.Find("paramGrid", true)[0]).Rows[0].Cells["Value"].Value = "3";
                    ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();
                }
                else if (dialog is RALNOZA.QTMApplication.TestConditions.PreConditionDialog)
                    MakeCondition(dialog, "TestC");
                else if (MainWindowTests.Text(dialog).StartsWith("Default expression")) dialog.DialogResult = DialogResult.OK;
                else KeepFolder(dialog);
            }, file, "/nosplashscreen", "/gv:Band=B1");
            RALNOZA.QTMApplication.ParameterCollection saved = ((FolderTest)MainWindowTests.Open(file).theRootTest.TestList[0]).FindTestFromTestName("TestC", false).Properties.Parameters;
            RALNOZA.QTMApplication.ParameterCls measured = saved.GetParameter("Measured");
            Assert.Equal(new object[] { "20", "-1", "Band", "MeasuredGV", "3,2", true },
                new object[] { measured.UpperLimit, measured.LowerLimit, saved.GetParameter("Level").GlobalVariableName, measured.GlobalVariableNameOther, saved.GetParamValue("Levels"), measured.DataLoggingCondition.Enabled });
        }
    }
}
