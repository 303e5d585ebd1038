using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMInterface;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>QTM's embedded target on its window at Engineer level, against the device's test agent stand-in (stubs/EmbeddedTestAgent) on a loopback port.</summary>
    public class EmbeddedTargetTests
    {
        /// <summary>
        /// Add Target (127.0.0.1, the agent's port) connects; Add CTS DLL lists the module's tests from the
        /// device folder; Measure dropped twice gets the device's parameters; with Level 1 and 10 typed in the
        /// grid, Run Tree runs both on the device (Power 4 passes, 13 fails its limits; the device's other
        /// output shows in the debug window) and a script on the target sets its output; after Disconnect,
        /// Connect and Re Connect the tree runs again; a target on a port nothing listens on is not available.
        /// </summary>
        [Fact]
        public void TestsOnAnEmbeddedTargetRunOnTheDevice()
        {
            string disk = Path.Combine(MainWindowTests.Folder(), "Device"), module = Path.Combine(disk, "radio.dll");
            Directory.CreateDirectory(module);
            File.WriteAllText(Path.Combine(module, "Measure.params"), "Level|Double|1|0|Input|100|-100|dBm|Level||0|True\nPower|Double|1|0|Output|5|-5|dBm|Power||0|True\n");
            File.WriteAllText(Path.Combine(module, "Measure"), "#!/bin/sh\np=$(($1+3))\necho measured $p\necho .Power.$p\n[ $p -le 5 ]\n");
            File.WriteAllText(Path.Combine(disk, "add.sh"), "#!/bin/sh\necho .Sum.$(($1+$2))\n");
            Process.Start("chmod", "+x " + Path.Combine(module, "Measure") + " " + Path.Combine(disk, "add.sh")).WaitForExit();
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int deadPort = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string agentExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/EmbeddedTestAgent/bin/Debug/net48/EmbeddedTestAgent.exe"));
            Process agent = Process.Start(new ProcessStartInfo("mono", "\"" + agentExe + "\" 0 \"" + disk + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                int port = int.Parse(agent.StandardOutput.ReadLine().Split(':')[1].Split(',')[0]);
                // The agent's log of what it received and answered is read off, so that its output never fills.
                new System.Threading.Thread(() => { while (agent.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
                var targets = new Queue<object[]>(new[] { new object[] { "Device", port }, new object[] { "Dead", deadPort } });
                var containers = new Queue<string>(new[] { "radio.dll", "add.sh" });
                var results = new List<string>();
                string debugText = "";
                var dialogs = MainWindowTests.RunQtm(qtm =>
                {
                    MainWindowTests.Click(qtm, "New");
                    QTM.WConfig.DebugTraceLevel = TraceLevel.Verbose;
                    QTM.WConfig.DebugWindowUpdateOption = "Auto Update";
                    UltraTree library = TestTreeWindow.TTDView.RegistryTree;
                    LibraryMenu(library.Nodes[0], "Add Target");
                    UltraTreeNode device = MainWindowTests.Node(library.Nodes[0], "Device");
                    Assert.True(((QTMEmbeddedTarget)device.Tag).Connected);
                    LibraryMenu(device, "Add CTS DLL");
                    LibraryMenu(device, "Add Script");
                    UltraTreeNode measure = device.Nodes[0].Nodes.Cast<UltraTreeNode>().Single();
                    Assert.Equal("Measure", measure.Text);

                    ((RootTest)TestTreeWindow.TTDView.TestTree.Nodes[0].Tag).RootProperties.EnableDatabase = false;
                    UltraTreeNode startUp = TestTreeWindow.TTDView.TestTree.Nodes[0].Nodes[0];
                    // The script first: each test's start, which reaches the debug windows with its result,
                    // clears them, so the device's text is read from the window of the tree's last test.
                    TreeEditTests.Drop(library, device.Nodes[1].Nodes[0], startUp);
                    TreeEditTests.Drop(library, measure, startUp.Nodes[0]);
                    TreeEditTests.Drop(library, measure, startUp.Nodes[1]);
                    BaseTest[] tests = startUp.Nodes.Cast<UltraTreeNode>().Select(n => (BaseTest)n.Tag).ToArray();
                    Assert.Equal("5", tests[1].Properties.Parameters.GetParameter("Power").UpperLimit);
                    UltraGrid grid = (UltraGrid)TestTreeWindow.TTDView.Controls.Find("ultraGridInput", true)[0];
                    for (int i = 1; i < 3; i++)
                    {
                        startUp.Nodes[i].Selected = true;
                        MainWindowTests.Click(qtm, "Show Parameters");
                        Application.DoEvents();
                        EditorTests.Type(grid, 0, i == 1 ? "1" : "10");
                    }
                    tests[0].Properties.Parameters.Add(RunTests.Param("A", DataType.Int, "2", IOType.Input));
                    tests[0].Properties.Parameters.Add(RunTests.Param("B", DataType.Int, "3", IOType.Input));
                    tests[0].Properties.Parameters.Add(RunTests.Param("Sum", DataType.Int, "0", IOType.Output));

                    foreach (string step in new[] { "Run Tree", "Disconnect", "Connect", "Re Connect", "Run Tree" })
                    {
                        if (step == "Run Tree")
                        {
                            foreach (BaseTest test in tests) test.Properties.Parameters.GetParameter(test is ScriptTest ? "Sum" : "Power").Value = "0";
                            MainWindowTests.Click(qtm, step);
                            Application.DoEvents();
                            results.Add(string.Join(",", tests.Select(t => t.Properties.TestResult + ":" + t.Properties.Parameters.GetParamValue(t is ScriptTest ? "Sum" : "Power"))));
                        }
                        else LibraryMenu(device, step);
                        results.Add(((QTMEmbeddedTarget)device.Tag).Connected.ToString());
                    }
                    // The device's other output lines go to the debug window named for its test.
                    for (int i = 0; i < 100 && !debugText.Contains("measured 13"); i++, System.Threading.Thread.Sleep(50), Application.DoEvents())
                        foreach (DebugWin window in MainWindowTests.Controls(qtm).OfType<DebugWin>().Where(w => w.Caption == "Measure"))
                            debugText = MainWindowTests.Controls(window).OfType<RichTextBox>().First().Text;

                    LibraryMenu(library.Nodes[0], "Add Target");
                    UltraTreeNode dead = MainWindowTests.Node(library.Nodes[0], "Dead");
                    LibraryMenu(dead, "Connect");
                    Assert.False(((QTMEmbeddedTarget)dead.Tag).Connected);
                }, dialog =>
                {
                    if (dialog is Options)
                    {
                        object[] target = targets.Dequeue();
                        Options options = (Options)dialog;
                        options.TargetName = (string)target[0];
                        options.IPAddress = "127.0.0.1";
                        options.PortNumber = (int)target[1];
                        options.Timeout = 30;
                        dialog.DialogResult = DialogResult.OK;
                    }
                    else if (dialog is AddDllUI || dialog is AddScriptDialog)
                    {
                        MainWindowTests.Controls(dialog).OfType<TextBox>().First().Text = containers.Dequeue();
                        dialog.DialogResult = DialogResult.OK;
                    }
                    else RunTests.Answer(dialog);
                }, "/nosplashscreen");
                Assert.Equal(new[] { "True:5,True:4,False:13", "True", "False", "True", "True", "True:5,True:4,False:13", "True" }, results);
                Assert.Contains("Dead target not available", string.Join("\n", dialogs));
                Assert.Contains("measured 13", debugText);
            }
            finally
            {
                agent.Kill();
            }
        }

        /// <summary>The device's answer to Add CTS DLL comes in two packets a moment apart: the client reads it whole.</summary>
        [Fact]
        public void AReplySplitAcrossPacketsIsReadWhole()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            var device = System.Threading.Tasks.Task.Run(() =>
            {
                using (var connection = listener.AcceptTcpClient())
                {
                    var stream = connection.GetStream();
                    stream.Read(new byte[EmbeddedClient.MAX_MSG_SIZE], 0, EmbeddedClient.MAX_MSG_SIZE);
                    foreach (string packet in new[] { "<Root><Msg>1</Msg><Test>Mea", "sure</Test></Root>" })
                    {
                        stream.Write(System.Text.Encoding.ASCII.GetBytes(packet), 0, packet.Length);
                        System.Threading.Thread.Sleep(300);
                    }
                }
            });
            var client = new EmbeddedClient { Configuration = new System.Collections.ArrayList { "IpAddress#127.0.0.1", "PortNumber#" + port, "Timeout#30" } };
            try
            {
                Assert.True(client.Connect());
                string tests = "", result = "";
                client.LoadTestDLL("radio.dll", ref tests, ref result);

                Assert.Equal("<Root><Msg>1</Msg><Test>Measure</Test></Root>", tests);
                device.Wait();
            }
            finally
            {
                client.Disconnect();
                listener.Stop();
            }
        }

        /// <summary>Clicks the item of that text in the library's menu of the node, as a right-click on it shows the menu.</summary>
        private static void LibraryMenu(UltraTreeNode node, string text)
        {
            node.Selected = false;
            node.Selected = true;
            ContextMenuStrip menu = node.Control.ContextMenuStrip;
            menu.Show(node.Control, Point.Empty);
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().First(it => it.Text == text && it.Visible && it.Enabled);
            menu.Close();
            item.PerformClick();
        }
    }
}
