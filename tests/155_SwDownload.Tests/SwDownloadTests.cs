using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

// The download steps drive the one shared phone (Phone.PhoneInstance) and read global variables.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SwDownload.Tests
{
    /// <summary>
    /// The software download test DLL run by QTM's .NET kernel: a meta-build's images found through
    /// its contents.xml, raw-program and patch files, and sent to the device over Sahara and Firehose.
    /// </summary>
    public partial class SwDownloadTests : IDisposable
    {
        private const string Prefix = "SwDownload.SwDownloadTest.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        public SwDownloadTests()
        {
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "155_SwDownload.dll"), ref tests, false, ref hide));
            Assert.Contains(Prefix + "QPHONEMS_UploadEmmcMetaBuildContent_FireHose", tests.Split(','));
            Phone.PhoneInstance.Partitions.Clear();
        }

        public void Dispose()
        {
            Phone.PhoneInstance.DisconnectServer();
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        private int Run(string test, out Dictionary<string, string> outputs, params string[] nameValues)
        {
            object parameters = null;
            Assert.True(kernel.GetAllParamInfo(Prefix + test, ref parameters));
            object[,] p = (object[,])parameters;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < p.GetLength(1); i++)
                    if ((string)p[0, i] == nameValues[n])
                        p[3, i] = nameValues[n + 1];
            object results = null;
            int result = kernel.RunTest(Prefix + test, ref parameters, ref results);
            object[,] r = (object[,])results;
            outputs = new Dictionary<string, string>();
            for (int i = 0; i < r.GetLength(1); i++)
                outputs[(string)r[0, i]] = Convert.ToString(r[3, i]);
            return result;
        }

        private Dictionary<string, string> Passes(string test, params string[] nameValues)
        {
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iPassed, Run(test, out outputs, nameValues));
            return outputs;
        }

        /// <summary>Sahara to the device in emergency download, the device programmer, then Firehose configured for eMMC.</summary>
        private void OpenFireHose(MetaBuild build)
        {
            Passes("QPHONEMS_SaharaOpenPort", "Port", "-1", "mode", "Download", "timeout", "1000");
            Passes("QPHONEMS_SaharaArmPrgDownload", "sDirectoryName", Path.Combine(build.Root, "modem_proc", "M8960", "bin"), "sFilename", "prog_firehose.mbn");
            Passes("QPHONEMS_FireHoseConfigure", "MaxPayloadSizeInBytes", "49152", "memory_name", "eMMC", "target_name", "8960", "AckPacketNumber", "100",
                "bUseAckRawDataAttr", "False", "bUseSkipWriteAttr", "False", "bUseAlwaysValidateAttr", "False", "bUseVerboseAttr", "False", "bUseAckRawDataEveryNumPackets", "False");
        }

        [Fact]
        public void MetaBuildContentIsProgrammedThroughFireHose()
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img", "modem", "modem.mbn", "userdata", "")))
            {
                OpenFireHose(build);
                GlobalVariable.SetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", build.Root);

                Passes("QPHONEMS_UploadEmmcMetaBuildContent_FireHose", "contentXML", "contents.xml");

                IDictionary<string, byte[]> device = Phone.PhoneInstance.Partitions;
                Assert.Equal(File.ReadAllBytes(Path.Combine(build.Root, "common", "build", "bin", "boot.img")), device["boot"]);
                Assert.Equal(File.ReadAllBytes(Path.Combine(build.Root, "modem_proc", "M8960", "bin", "modem.mbn")), device["modem"]);
                Assert.False(device.ContainsKey("userdata"));   // a program element without a file is not written
            }
        }

        [Fact]
        public void AnImageTheBuildDoesNotHoldFailsTheDownloadBeforeAnythingIsSent()
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img", "system", "system.img")))
            {
                OpenFireHose(build);
                GlobalVariable.SetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", build.Root);

                Dictionary<string, string> outputs;
                Assert.Equal(DotNetKernel.iFailed, Run("QPHONEMS_UploadEmmcMetaBuildContent_FireHose", out outputs, "contentXML", "contents.xml"));
                Assert.Equal(new[] { "programmer" }, Phone.PhoneInstance.Partitions.Keys);
            }
        }

        [Fact]
        public void FireHoseNeedsTheDeviceProgrammerFirst()
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img")))
            {
                Passes("QPHONEMS_SaharaOpenPort", "Port", "-1", "mode", "Download", "timeout", "1000");
                GlobalVariable.SetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", build.Root);

                Dictionary<string, string> outputs;
                Assert.Equal(DotNetKernel.iFailed, Run("QPHONEMS_UploadEmmcImage_FireHose", out outputs,
                    "rawprogramfile", Path.Combine(build.Root, "common", "build", "rawprogram0.xml"), "patchfile", Path.Combine(build.Root, "common", "build", "patch0.xml")));
            }
        }

        [Fact]
        public void APatchFileIsAppliedToThePartitionItsSectorIsIn()
        {
            using (MetaBuild build = new MetaBuild(""))
            {
                OpenFireHose(build);
                GlobalVariable.SetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", build.Root);
                string bin = Path.Combine(build.Root, "common", "build", "bin"), patch = Path.Combine(bin, "patch0.xml");
                File.WriteAllText(Path.Combine(bin, "rawprogram0.xml"), MetaBuild.EmmcRawProgram("boot", "boot.img"));
                File.WriteAllText(patch, "<patches><patch SECTOR_SIZE_IN_BYTES=\"512\" byte_offset=\"8\" filename=\"DISK\" size_in_bytes=\"8\" start_sector=\"1\" value=\"NUM_DISK_SECTORS-34.\" />"
                    + "<patch SECTOR_SIZE_IN_BYTES=\"512\" byte_offset=\"16\" filename=\"DISK\" size_in_bytes=\"4\" start_sector=\"1\" value=\"CRC32(0,4)\" /></patches>");

                Passes("QPHONEMS_UploadEmmcImage_FireHose", "rawprogramfile", Path.Combine(bin, "rawprogram0.xml"), "patchfile", patch);

                byte[] boot = Phone.PhoneInstance.Partitions["boot"];
                Assert.Equal(Phone.PhoneInstance.DiskSectors - 34, BitConverter.ToInt64(boot, 512 + 8));
                Assert.Equal(0xB63CFBCDu, BitConverter.ToUInt32(boot, 512 + 16));   // the CRC-32 of the image's first bytes, 1 2 3 4
            }
        }

        [Fact]
        public void DeviceStatusPassesOnlyInDownloadMode()
        {
            Dictionary<string, string> outputs;
            Passes("ConnectToPhone_Simple");
            Assert.Equal(DotNetKernel.iFailed, Run("CheckDeviceStatus", out outputs, "timeOutMilliSecs", "1000"));
            Assert.Equal("Not in e Download Mode", outputs["iMode"]);

            Passes("QPHONEMS_SwitchToEDL");
            Assert.Equal("In e Download Mode", Passes("CheckDeviceStatus", "timeOutMilliSecs", "1000")["iMode"]);
        }

        [Fact]
        public void QcnBackedUpFromOnePhoneRestoresItsNvItems()
        {
            string qcn = Path.Combine(Path.GetTempPath(), "backup" + Guid.NewGuid().ToString("N") + ".qcn");
            string[] options = { "enableDebugMessages", "True", "addPortNumToFile", "No", "addSnToFile", "No", "addDefaultSnIfSnNotAvailable", "No", "addPanelNumber", "No" };
            try
            {
                Passes("ConnectToPhone_Simple");
                Phone.PhoneInstance.NvItems[453] = new byte[] { 1 };
                Phone.PhoneInstance.NvItems[2000] = new byte[] { 0x46, 0x41 };

                Passes("QPHONEMS_BackupNVFromMobileToQCN", new[] { "targetFileLocation", qcn }.Concat(options).ToArray());
                Phone.PhoneInstance.NvItems.Clear();
                Passes("QPHONEMS_UploadQcnFileToPhone", new[] { "qcnFile", qcn }.Concat(options).ToArray());

                Assert.Equal(new byte[] { 1 }, Phone.PhoneInstance.NvItems[453]);
                Assert.Equal(new byte[] { 0x46, 0x41 }, Phone.PhoneInstance.NvItems[2000]);
            }
            finally
            {
                File.Delete(qcn);
            }
        }

        [Fact]
        public void QcnBackedUpUnderPanelAndPortIsFoundByTheUpload()
        {
            string name = "backup" + Guid.NewGuid().ToString("N");
            string qcn = Path.Combine(Path.GetTempPath(), name + ".qcn");
            string[] options = { "enableDebugMessages", "True", "addPortNumToFile", "Yes", "addSnToFile", "No", "addDefaultSnIfSnNotAvailable", "No", "addPanelNumber", "Yes" };
            GlobalVariable.SetGlobalVariable("DUT_INDEX", "2");
            try
            {
                Passes("ConnectToPhone_Simple");
                Phone.PhoneInstance.NvItems[2000] = new byte[] { 0x46, 0x41 };

                Passes("QPHONEMS_BackupNVFromMobileToQCN", new[] { "targetFileLocation", qcn }.Concat(options).ToArray());
                Phone.PhoneInstance.NvItems.Clear();
                Passes("QPHONEMS_UploadQcnFileToPhone", new[] { "qcnFile", qcn }.Concat(options).ToArray());

                Assert.Equal(new byte[] { 0x46, 0x41 }, Phone.PhoneInstance.NvItems[2000]);
            }
            finally
            {
                GlobalVariable.SetGlobalVariable("DUT_INDEX", "");
                foreach (string file in Directory.GetFiles(Path.GetTempPath(), name + "*"))
                    File.Delete(file);
            }
        }
    }
}
