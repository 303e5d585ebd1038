using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using Xunit;

// Every step class of the DLL talks to the one static phone of PhoneWrapper.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceProgramming.Tests
{
    /// <summary>
    /// The service programming test DLL run by QTM's .NET kernel on the stand-in phone: SPC, NV
    /// items, ESN / pseudo ESN, EFS files and PRL, each as a test tree runs them after connecting.
    /// </summary>
    public partial class ServiceProgrammingTests : IDisposable
    {
        private readonly DotNetKernel kernel = new DotNetKernel();
        private readonly Phone phone;

        public ServiceProgrammingTests()
        {
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "154_ServiceProgramming.dll"), ref tests, false, ref hide));
            Assert.Contains("ServiceProgramming.ProgramSPC.WriteSPC", tests.Split(','));
            Assert.Equal("1", Passes("PhoneWrapper.ConnnectToPhone", "ComPortIn", "-1")["ComPort"]);
            phone = (Phone)typeof(ProgramESN).Assembly.GetType("ServiceProgramming.PhoneWrapper").GetField("phone").GetValue(null);
            phone.NvItems.Clear();
        }

        public void Dispose()
        {
            phone.DisconnectServer();
        }

        private int Run(string test, out Dictionary<string, string> outputs, params string[] nameValues)
        {
            object parameters = null;
            Assert.True(kernel.GetAllParamInfo("ServiceProgramming." + test, ref parameters));
            object[,] p = (object[,])parameters;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < p.GetLength(1); i++)
                    if ((string)p[0, i] == nameValues[n])
                        p[3, i] = nameValues[n + 1];
            object results = null;
            int result = kernel.RunTest("ServiceProgramming." + test, ref parameters, ref results);
            object[,] r = (object[,])results;
            outputs = new Dictionary<string, string>();
            for (int i = 0; i < r.GetLength(1); i++)
                outputs[(string)r[0, i]] = Convert.ToString(r[3, i]);
            return result;
        }

        private int Run(string test, params string[] nameValues)
        {
            Dictionary<string, string> outputs;
            return Run(test, out outputs, nameValues);
        }

        private Dictionary<string, string> Passes(string test, params string[] nameValues)
        {
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iPassed, Run(test, out outputs, nameValues));
            return outputs;
        }

        [Fact]
        public void WriteSpcProgramsTheCodeThatReadSpcReadsBack()
        {
            Passes("ProgramSPC.WriteSPC", "Random", "False", "FixedSPC", "123456", "UnLockSPC", "000000");

            Assert.Equal("123456", System.Text.Encoding.ASCII.GetString(phone.NvItems[85]));
            Assert.Equal("123456", Passes("ProgramSPC.ReadSPC", "UnLockSPC", "123456")["SPC"]);
        }

        [Theory]
        [InlineData("123456", DotNetKernel.iPassed)]
        [InlineData("000000", DotNetKernel.iFailed)]   // the phone refuses the security items until the right SPC is sent
        public void ReadSpcNeedsThePhonesCurrentCode(string unlock, int expected)
        {
            Passes("ProgramSPC.WriteSPC", "Random", "False", "FixedSPC", "123456", "UnLockSPC", "000000");
            Assert.Equal(expected, Run("ProgramSPC.ReadSPC", "UnLockSPC", unlock));
        }

        [Fact]
        public void NvItemWrittenAsHexReadsBackMostSignificantByteFirst()
        {
            Passes("NV_Functions.NV_WriteItem", "NV_ID", "453", "NV_InputValue", "0x1234", "NV_Type", "Hex", "EFS_Sync", "True");

            Assert.Equal(new byte[] { 0x34, 0x12, 0, 0, 0, 0 }, phone.NvItems[453]);   // the buffer is as long as the text
            Assert.Equal("0x1234", Passes("NV_Functions.NV_ReadItem", "NV_ID", "453", "NV_Type", "Hex", "NV_NumBytes", "2")["NV_OutputValue"]);
        }

        [Fact]
        public void CharNvItemReadsBackAsText()
        {
            Passes("NV_Functions.NV_WriteItem", "NV_ID", "2000", "NV_InputValue", "FACTORY", "NV_Type", "Char", "EFS_Sync", "False");
            Assert.Equal("FACTORY", Passes("NV_Functions.NV_ReadItem", "NV_ID", "2000", "NV_Type", "Char", "NV_NumBytes", "0")["NV_OutputValue"]);
            Assert.Equal(DotNetKernel.iFailed, Run("NV_Functions.NV_ReadItem", "NV_ID", "2001", "NV_Type", "Char", "NV_NumBytes", "0"));
        }

        [Fact]
        public void WriteEsnProgramsTheEsnAndReadEsnGivesHexAndDecimal()
        {
            Passes("ProgramESN.WriteESN", "ManualEntry", "False", "ESN", "80abcdef", "Validate", "False", "WriteOnce", "False");

            Dictionary<string, string> read = Passes("ProgramESN.ReadESN");
            Assert.Equal("80ABCDEF", read["ESNRead"]);
            Assert.Equal("12811259375", read["ESNdecimal"]);   // manufacturer code 128, serial 11259375
        }

        [Theory]
        [InlineData("80ABCDEF", DotNetKernel.iPassed)]   // the same ESN is accepted again
        [InlineData("80000001", DotNetKernel.iFailed)]   // a write-once module keeps its first ESN
        public void WriteOnceEsnRefusesAnother(string esn, int expected)
        {
            Passes("ProgramESN.WriteESN", "ManualEntry", "False", "ESN", "80ABCDEF", "Validate", "False", "WriteOnce", "True");
            Assert.Equal(expected, Run("ProgramESN.WriteESN", "ManualEntry", "False", "ESN", esn, "Validate", "False", "WriteOnce", "True"));
        }

        [Fact]
        public void PseudoEsnIsDerivedFromTheMeid()
        {
            phone.NvItems[1943] = BitConverter.GetBytes(0xA0000000002329UL);
            string pesn = Passes("ProgramPseudoESN.ReadPseudoESN")["PseudoESN"];
            Assert.Equal("80", pesn.Substring(0, 2));   // pseudo ESNs carry the reserved manufacturer code 0x80
            Assert.Equal(8, pesn.Length);
        }

        [Fact]
        public void EriFileGoesToTheModulesEfs()
        {
            string eri = Path.GetTempFileName();
            File.WriteAllBytes(eri, new byte[] { 1, 2, 3 });
            Passes("ProgramEFS.WriteERI", "ERIFile", eri);
            File.Delete(eri);

            Assert.Equal(new byte[] { 1, 2, 3 }, phone.EfsFiles["/UNDP/ERI.bin"]);
        }

        [Fact]
        public void PrlDownloadedToTheNamUploadsBackToAFile()
        {
            // The steps upper-case the whole path and join it with a backslash: an absolute upper-case folder
            // (MONO_IOMAP maps the backslash of an absolute path).
            string folder = "/PRL" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllBytes(Path.Combine(folder, "ROAM.PRL"), new byte[] { 0, 6, 0x12, 0x34, 0xAB, 0xCD });
                Passes("PRL_Functions.PRLDownloadFile", "FileName", "ROAM.PRL", "PRLPathFileName", folder, "SPC", "000000", "PRL_NAM_Index", "0");

                Passes("PRL_Functions.PRLUploadFile", "FileName", "BACKUP", "PRLPathFileName", folder, "SPC", "000000", "PRL_NAM_Index", "0");
                Assert.Equal(new byte[] { 0, 6, 0x12, 0x34, 0xAB, 0xCD }, File.ReadAllBytes(Path.Combine(folder, "BACKUP.PRL")));

                // A PRL whose size field disagrees with the file is refused.
                File.WriteAllBytes(Path.Combine(folder, "BAD.PRL"), new byte[] { 0, 9, 1, 2 });
                Dictionary<string, string> outputs;
                Assert.Equal(DotNetKernel.iFailed, Run("PRL_Functions.PRLDownloadFile", out outputs, "FileName", "BAD.PRL", "PRLPathFileName", folder, "SPC", "000000", "PRL_NAM_Index", "0"));
                Assert.Equal("Invalid PRL size", outputs["ErrorMsg"]);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Theory]
        [InlineData("AP_PERSIST")]   // through the BT SoC's FTM NV commands and their log answers
        [InlineData("QCN_NV447")]    // through NV item 447
        public void BluetoothAddressWrittenToALocationReadsBackFromIt(string location)
        {
            Passes("ProgramBDA.WriteBDA_ADV", "BDADD_location", location, "Retry_Count_For_HCI_RESET_CMD", "2",
                "BDAIn", "00025B00A1B2", "ManualEntry", "False", "Validate", "False", "WriteOnce", "False");

            Assert.Equal("00025B00A1B2", Passes("ProgramBDA.ReadBDA_ADV", "BDADD_location", location, "Retry_Count_For_HCI_RESET_CMD", "2")["BDA"]);
        }

        [Theory]
        [InlineData("ProgramBDA.WriteBDA")]
        [InlineData("ProgramBDA.WriteBDA_ADV")]
        public void WriteOnceProgramsABlankBluetoothAddress(string test)
        {
            phone.FTM_BT_SET_BD_ADDR(new byte[6]);                             // WriteBDA's address, blank
            phone.NVWrite(nv_items_enum_type.NV_BD_ADDR_I, new byte[6], 6);    // WriteBDA_ADV's (NV 447), blank

            Assert.Equal("00025B00A1B2", Passes(test, "BDADD_location", "QCN_NV447", "Retry_Count_For_HCI_RESET_CMD", "2",
                "BDAIn", "00025B00A1B2", "ManualEntry", "False", "Validate", "True", "WriteOnce", "True")["BDA"]);
        }
    }
}
