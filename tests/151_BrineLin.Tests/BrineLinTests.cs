using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace BrineLin.Tests
{
    // Starts the program as its operator does: its own process in its own folder, where its
    // App.config expects the QPST stand-ins, the FMAC file and the programmer image; key presses on
    // standard input. (Its Sequencer starts the tools from the entry assembly's folder, which an
    // in-process call of Main under the test runner does not have.) Port 1 gets a fresh chip each test.
    public class BrineLinTests : IDisposable
    {
        private const string Fmac = "FMAC_FE310_0001_US_prod_20200101_rsb_012_v1.json";
        private readonly string dir = AppDomain.CurrentDomain.BaseDirectory;

        public BrineLinTests()
        {
            File.Delete(Path.Combine(Path.GetTempPath(), "fe310-port1.state"));
            File.WriteAllBytes(Path.Combine(dir, "prog_firehose_fm.mbn"), new byte[4096]);
            File.WriteAllText(Path.Combine(dir, Fmac), "{\"moduleInfo\":{\"info\":{\"feature\":\"CPU_A\",\n\"region\":\"U\"},\"name\":\"FlexSKU\",\"version\":\"1\"}}");
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(dir, "prog_firehose_fm.mbn"));
            File.Delete(Path.Combine(dir, Fmac));
        }

        private string Run(string keys)
        {
            var start = new ProcessStartInfo(Path.Combine(dir, "151_BrineLin.exe"))
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(keys);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Replace("\r", "");
            }
        }

        [Fact]
        public void ProvisionsTheChipAndWritesItsFeatureDescriptor()
        {
            string output = Run("\n\n");

            Assert.Contains("usb_port_number: 1", output);
            Assert.Contains("PASS: FM_Exec_FeatureMangement", output);
            Assert.Contains("Is Provisioned: True\nLifecycle Bits: 2\nPASSED", output);
            string chip = Regex.Match(output, @"to file FD\\(\w{12})").Groups[1].Value;
            byte[] fd = File.ReadAllBytes(Path.Combine(dir, "FD" + "\\" + chip + ".fd"));
            Assert.Equal(120 + Fmac.Length, fd.Length);
            Assert.Equal(chip, BitConverter.ToString(fd, 74, 6).Replace("-", ""));
        }

        [Fact]
        public void RefusesAChipThatIsAlreadyProvisioned()
        {
            Run("\n\n");

            string again = Run("\n\n");

            Assert.Contains("FAILED during FM_Exec_FeatureMangement(), error info;\nDevice is already provisioned", again);
            Assert.Contains("\nFAILED\nDUT total", again);
        }

        [Fact]
        public void StopsWhenTheProgrammerImageIsMissing()
        {
            File.Delete(Path.Combine(dir, "prog_firehose_fm.mbn"));

            string output = Run("\n");

            Assert.Contains("Error accessing fm_programmer file:./prog_firehose_fm.mbn", output);
            Assert.DoesNotContain("Load_FM_Programmer", output);
        }
    }
}
