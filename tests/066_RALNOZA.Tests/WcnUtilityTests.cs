using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QC.CYSAVO.adbUtility;
using RALNOZA.CTE.QSPRWCNUtility;
using RALNOZA.CYSAVO.QSPRWCNUtility.UI_Tests;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

// Global variables and the PATH are process-wide.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RALNOZA.QSPRWCNUtility.Tests
{
    /// <summary>
    /// The QSPR WCN utility (file steps, the global-variable screen) and the adb utility.
    /// </summary>
    public class WcnUtilityTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "wcn" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void SetGlobalVariablesScreenSetsOneVariablePerSettingAndDut()
        {
            using (SetGlobalVariables form = new SetGlobalVariables())
            {
                form.LoadCustomForm(new[] { "SSID", "CHANNEL" }, 2);
                form.Show();
                TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                Assert.Equal(4, boxes.Length);
                string[] typed = { "netA", "6", "netB", "11" };
                for (int i = 0; i < boxes.Length; i++)
                    boxes[i].Text = typed[i];

                form.Controls.OfType<Button>().Single().PerformClick();

                string value;
                GlobalVariable.GetGlobalVariable("SSID", out value);
                Assert.Equal("netA%^&netB", value);
                GlobalVariable.GetGlobalVariable("CHANNEL_2", out value);
                Assert.Equal("11", value);
                form.Close();
            }
        }

        [Theory]
        [InlineData("PASS", 1)]
        [InlineData("pass", 0)]   // matched with its case
        public void IsKeywordFoundInFileReportsTheKeyword(string keyword, int expected)
        {
            string file = Path.Combine(NewFolder(), "log.txt");
            File.WriteAllText(file, "line 1\nRESULT: PASS\n");
            string error;
            int found;
            Assert.True(new FileOperations().IsKeywordFoundInFile(out error, keyword, file, out found));
            Assert.Equal(expected, found);
        }

        [Fact]
        public void FileStepsFailOnAMissingFile()
        {
            string error, content;
            Assert.False(new FileOperations().ReadFileToString(true, Path.Combine(NewFolder(), "none.txt"), out error, out content));
            Assert.NotEqual("", error);
        }

        [Theory]
        [InlineData("a,b,c", 2, ",", true, "b")]
        [InlineData("a;b", 1, ";", true, "a")]
        [InlineData("a,b", 3, ",", false, "")]    // fewer devices than the index
        [InlineData("a,b", 0, ",", false, "")]    // the index starts at 1
        [InlineData("a,b", 1, ",,", false, "")]   // one-character delimiter only
        [InlineData("", 1, ",", false, "")]
        public void GetSingleDevIdFromListPicksTheDeviceAtTheIndex(string list, int index, string delimiter, bool ok, string expected)
        {
            string id, error;
            Assert.Equal(ok, new adbUtil().GetSingleDevIdFromList(list, index, delimiter, out id, out error));
            Assert.Equal(expected, id);
        }

        /// <summary>Runs the steps with this test's adb (a shell script) first on the PATH.</summary>
        private static void WithAdb(string script, Action steps)
        {
            string folder = NewFolder();
            string adb = Path.Combine(folder, "adb");
            File.WriteAllText(adb, "#!/bin/sh\n" + script);
            System.Diagnostics.Process.Start("chmod", "+x " + adb).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                steps();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void SendadbCommandRunsAdbAndReturnsItsOutput()
        {
            // A device answering on adb: this test's adb echoes the command it is given.
            WithAdb("echo \"device says: $*\"\n", () =>
            {
                string output, stdErr, error;
                adbUtil util = new adbUtil();
                Assert.True(util.SetGlobalSettingsForadbUtility(100, 500, 100, false, false));
                bool ok = util.SendadbCommand("1234", "shell getprop ro.serialno", false, false, "", "", 30,
                    false, true, 30, false, 10, out output, out stdErr, out error);
                Assert.True(ok, error);
                Assert.Contains("device says: -s 1234 shell getprop ro.serialno", output);
            });
        }

        [Fact]
        public void DeviceIdsAreTheOnlineDevicesLessTheIgnoredOnes()
        {
            // Three devices attached, one offline; each online device answers get-state.
            WithAdb("if [ \"$1\" = devices ]; then printf 'List of devices attached\\nAAA1\\tdevice\\nBBB2\\toffline\\nCCC3\\tdevice\\nDDD4\\tdevice\\n'; else echo device; fi\n", () =>
            {
                adbUtil util = new adbUtil();
                Assert.True(util.SetGlobalSettingsForadbUtility(100, 500, 100, false, false));
                int count;
                string[] ids;
                string error;
                Assert.True(util.adbGetDeviceId(true, 2, 5, "DDD4", out count, out ids, out error), error);
                Assert.Equal(new[] { "AAA1", "CCC3" }, ids);
                Assert.False(util.adbGetDeviceId(true, 2, 0, "", out count, out ids, out error));   // three online, not two
                Assert.True(util.adbWaitForDeviceState(string.Join(",", ids), 5, out error), error);
            });
        }

        [Fact]
        public void InputToProcessReachesAProcessLeftRunningWithItsReadsOn()
        {
            // A shell that answers the line it is given, started in the background with async reads left on.
            string shell = Path.Combine(NewFolder(), "echoshell");
            File.WriteAllText(shell, "#!/bin/sh\nread line\necho \"got $line\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + shell).WaitForExit();
            RALNOZA.CTE.ProcessUtility.ProcessUtil util = new RALNOZA.CTE.ProcessUtility.ProcessUtil();
            Assert.True(util.SetGlobalSettingsForProcessUtility(100, 0, 100, true));
            string output, stdErr, error;
            Assert.True(util.SpawnProcess(shell, null, "", false, "", "", 5, false, false, out output, out stdErr, out error), error);

            Assert.True(util.InputToProcess("ping", "echoshell"));
            Assert.True(util.checkStdOut("got ping", "ERROR", 5));
        }

        [Fact]
        public void AServerLeftRunningWithTheOutputOpenDoesNotHoldAStepPastItsTimeout()
        {
            // The command prints, starts a server that inherits its output (as adb starts its own), and exits.
            const string Script = "#!/bin/sh\necho started\nsleep 20 &\nexit 0\n";
            string command = Path.Combine(NewFolder(), "starter");
            File.WriteAllText(command, Script);
            System.Diagnostics.Process.Start("chmod", "+x " + command).WaitForExit();
            RALNOZA.CTE.ProcessUtility.ProcessUtil util = new RALNOZA.CTE.ProcessUtility.ProcessUtil();
            Assert.True(util.SetGlobalSettingsForProcessUtility(100, 0, 100, false));
            string output, stdErr, error;
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.True(util.SpawnProcess(command, null, "", true, "started", "", 3, false, true, out output, out stdErr, out error), error);
            Assert.False(util.SpawnProcess(command, null, "", true, "never", "", 3, false, false, out output, out stdErr, out error));
            Assert.True(watch.Elapsed.TotalSeconds < 10, watch.Elapsed.ToString());

            WithAdb(Script, () =>
            {
                adbUtil adb = new adbUtil();
                Assert.True(adb.SetGlobalSettingsForadbUtility(100, 0, 100, false, false));
                watch.Restart();
                Assert.True(adb.SendadbCommand("", "start-server", false, false, "", "", 3, true, true, 3, false, 10,
                    out output, out stdErr, out error), error);
                Assert.Contains("started", output);
                Assert.True(watch.Elapsed.TotalSeconds < 7, watch.Elapsed.ToString());
            });
        }
    }
}
