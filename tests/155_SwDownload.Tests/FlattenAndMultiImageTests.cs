using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

namespace SwDownload.Tests
{
    /// <summary>
    /// A meta-build flattened into one folder, the SB1 and SB2 multi-image downloads and the WP8
    /// file transfers, the steps run by the .NET kernel on the stand-in phone.
    /// </summary>
    public partial class SwDownloadTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "images" + Guid.NewGuid().ToString("N"));

        private byte[] Image(string name)
        {
            Directory.CreateDirectory(folder);
            byte[] data = System.Text.Encoding.ASCII.GetBytes("image " + name);
            File.WriteAllBytes(Path.Combine(folder, name), data);
            return data;
        }

        [Fact]
        public void FlattenCopiesImagesProgrammersAndPartitionFilesIntoOneFolder()
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img", "modem", "modem.mbn")))
            {
                // Windows paths, as a test tree gives them: MONO_IOMAP maps an absolute backslash path.
                MetaBuildParser.MetaBuildParser parser = new MetaBuildParser.MetaBuildParser();
                parser.LoadContentFile(build.Root.Replace('/', '\\') + "\\contents.xml");
                string flat = Path.Combine(folder, "flat");

                parser.FlattenMetaBuild(folder + "\\flat", "", true);

                Assert.Equal(new[] { "boot.img", "modem.mbn", "patch0.xml", "prog_firehose.mbn", "rawprogram0.xml" }, Directory.GetFiles(flat).Select(Path.GetFileName).OrderBy(f => f));
                Assert.Equal(File.ReadAllBytes(Path.Combine(build.Root, "modem_proc", "M8960", "bin", "modem.mbn")), File.ReadAllBytes(Path.Combine(flat, "modem.mbn")));
            }
        }

        /// <summary>SB1 takes each image by its path, "" for none (the unused names default to "0").</summary>
        private string[] Sb1(string primaryBootLoader, string appsBootLoader)
        {
            return new[] { "PriBootLoader_FileName", primaryBootLoader, "AppsBootLoader_FileName", appsBootLoader, "QCSecBootLoader_FileName", "",
                "QCSecBootLoaderHeader_FileName", "", "OEMSecBootLoader_FileName", "", "OEMSecBootLoaderHeader_FileName", "", "ModemFileHeader_FileName", "",
                "AppsFileHeader_FileName", "", "AppsBootLoaderFileHeader_FileName", "", "CefsModemFileName", "" };
        }

        /// <summary>SB2 takes the images by name in one folder, "" for none.</summary>
        private string[] Sb2(string deviceBootLoader, string modem)
        {
            return new[] { "SwDirectoryName", folder, "DeviceBootLoader_FileName", deviceBootLoader, "Modem_FileName", modem, "PartitionFileName", "",
                "QFailSafeBOotLoader_FileName", "", "OSBootLoader_FileName", "", "CefsModemFileName", "" };
        }

        [Fact]
        public void Sb1ImagesGoToTheDevice()
        {
            Passes("ConnectToPhone_Simple");
            byte[] pbl = Image("pbl.mbn"), appsBoot = Image("appsboot.mbn");

            Passes("QPHONEMS_UploadSB1MultiImage", Sb1(Path.Combine(folder, "pbl.mbn"), Path.Combine(folder, "appsboot.mbn")));

            Assert.Equal(pbl, Phone.PhoneInstance.Partitions["pbl"]);
            Assert.Equal(appsBoot, Phone.PhoneInstance.Partitions["appsboot"]);
        }

        [Fact]
        public void Sb2ImagesGoToTheDevice()
        {
            Passes("ConnectToPhone_Simple");
            byte[] dbl = Image("dbl.mbn"), modem = Image("amss.mbn");

            Passes("QPHONEMS_UploadSB2MultiImage", Sb2("dbl.mbn", "amss.mbn"));

            Assert.Equal(dbl, Phone.PhoneInstance.Partitions["dbl"]);
            Assert.Equal(modem, Phone.PhoneInstance.Partitions["modem"]);
            Assert.False(Phone.PhoneInstance.Partitions.ContainsKey("apps"));   // an empty name sends nothing
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnImageMissingFromTheFolderFailsTheDownload(bool sb1)
        {
            Passes("ConnectToPhone_Simple");
            Image("dbl.mbn");
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iFailed, sb1
                ? Run("QPHONEMS_UploadSB1MultiImage", out outputs, Sb1(Path.Combine(folder, "dbl.mbn"), Path.Combine(folder, "amss.mbn")))
                : Run("QPHONEMS_UploadSB2MultiImage", out outputs, Sb2("dbl.mbn", "amss.mbn")));
            Assert.Equal(((int)ErrorCodes.QMSL_DOWNLOAD_FILE_NOT_FOUND).ToString(), outputs["QMSLErrorCode"]);
            Assert.EndsWith("amss.mbn", outputs["SwDownloadErrorInfo"]);
        }

        [Theory]
        [InlineData("", "", "images", "boot.img", "1138")]          // no device serial number
        [InlineData("ABC123", "nofolder", "images", "boot.img", "1139")]   // fastboot's folder is missing
        [InlineData("ABC123", "", "nofolder", "boot.img", "1140")]  // the image folder is missing
        [InlineData("ABC123", "", "images", "", "1141")]            // no image named
        [InlineData("ABC123", "", "images", "system.img", "0")]     // a named image missing from the folder fails before fastboot runs
        public void FastBootChecksItsInputsBeforeFlashing(string token, string toolFolder, string imageFolder, string files, string errorCode)
        {
            Image("boot.img");
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iFailed, Run("UploadAPImageUsingFastBoot", out outputs, "token", token, "fastbootToolDirectory", toolFolder == "" ? "" : Path.Combine(folder, toolFolder),
                "apImageDirectory", imageFolder == "images" ? folder : Path.Combine(folder, imageFolder), "commaDelimitedFileNames", files, "timeoutInSecs", "5"));
            Assert.Equal(errorCode, outputs["SwDownloadErrCode"]);
        }

        [Fact]
        public void Wp8FileUploadedUnderTheSerialNumberDownloadsBack()
        {
            Passes("ConnectToPhone_Simple");
            Directory.CreateDirectory(folder);
            string host = Path.Combine(folder, "prov.log");
            File.WriteAllText(host, "");
            File.WriteAllText(Path.Combine(folder, "prov123.log"), "provisioned");
            GlobalVariable.SetGlobalVariable("SN", "123");

            Passes("WP8_Upload_File_To_Target", "file_target_location", "/prov/prov.log", "host_filename", host, "backup_Option", "SN");
            File.Delete(Path.Combine(folder, "prov123.log"));
            Passes("WP8_Download_File_From_Target", "file_target_location", "/prov/prov.log", "host_filename", host, "backup_Option", "SN");

            Assert.Equal("provisioned", File.ReadAllText(Path.Combine(folder, "prov123.log")));
        }
    }
}
