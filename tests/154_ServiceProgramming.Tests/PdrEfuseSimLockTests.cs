using System;
using System.Collections.Generic;
using System.IO;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace ServiceProgramming.Tests
{
    /// <summary>
    /// The PDR (IMSI, MDN), eFuse and SIM lock steps of the service programming DLL, run by the
    /// .NET kernel on the stand-in phone after connecting.
    /// </summary>
    public partial class ServiceProgrammingTests
    {
        [Fact]
        public void ImsiWrittenToAProfileReadsBackInItsParts()
        {
            Dictionary<string, string> written = Passes("ProgramPDR_Info.WriteIMSI", "IMSI", "3101501234567", "NAI_Index", "1", "UnLockSPC", "000000");
            Assert.Equal("003", written["MCC"]);   // padded with zeros to 15 digits
            Assert.Equal("1501234567", written["IMSI_S"]);

            Dictionary<string, string> read = Passes("ProgramPDR_Info.ReadIMSI", "NAI_Index", "1", "UnLockSPC", "000000");
            Assert.Equal(new[] { "003", "10", "1234567", "150" }, new[] { read["MCC"], read["ELEVEN_TWELVE"], read["MIN1"], read["MIN2"] });
        }

        [Theory]
        [InlineData("000000", DotNetKernel.iPassed)]
        [InlineData("999999", DotNetKernel.iFailed)]   // the PDR items are read only with the phone's SPC
        public void MdnIsReadWithThePhonesSpc(string spc, int expected)
        {
            Passes("ProgramPDR_Info.WriteMDN", "DirectoryNum", "8585551234", "Default_Format", "False", "NAI_Index", "0", "UnLockSPC", "000000");
            Dictionary<string, string> outputs;
            Assert.Equal(expected, Run("ProgramPDR_Info.ReadMDN", out outputs, "NAI_Index", "0", "UnLockSPC", spc));
            Assert.Equal(expected == DotNetKernel.iPassed ? "8585551234" : "", outputs["DirectoryNumOut"]);
        }

        private static string[] Fuses(int chain, params string[] registers)
        {
            List<string> values = new List<string> { "ChainNumber", chain.ToString(), "ChainNumber_V2", chain.ToString() };
            for (int i = 0; i < registers.Length; i++)
                values.AddRange(new[] { "CfgReg_" + i, registers[i] });
            return values.ToArray();
        }

        [Fact]
        public void FusesWrittenStayBlownAndReadBack()
        {
            Passes("ProgramEfuse.WriteFuses_V2", Fuses(7, "1", "0", "0", "0", "0", "0", "0", "0"));   // V2 puts the phone in FTM
            Passes("ProgramEfuse.WriteFuses", Fuses(7, "2", "A0", "0", "0", "0"));

            Dictionary<string, string> read = Passes("ProgramEfuse.ReadFuses", "ChainNumber", "7", "DoCompare", "True",
                "ConfigCompareValue0", "3", "ConfigCompareValue1", "A0", "ConfigCompareValue2", "0", "ConfigCompareValue3", "0", "ConfigCompareValue4", "0");
            Assert.Equal("3", read["ConfigRegValue0"]);   // a blown bit stays blown
        }

        [Theory]
        [InlineData("1", "0", "0", DotNetKernel.iPassed, null)]
        [InlineData("1", "5", "5", DotNetKernel.iFailed, "4")]   // every mismatch fails; the last one names the register
        [InlineData("01", "0", "0", DotNetKernel.iPassed, null)]   // expected values are compared as hex numbers: leading zeros match
        public void ReadFusesComparesEachRegister(string expected0, string expected1, string expected4, int result, string subError)
        {
            Passes("ProgramEfuse.WriteFuses_V2", Fuses(8, "1", "0", "0", "0", "0", "0", "0", "0"));
            Dictionary<string, string> outputs;
            Assert.Equal(result, Run("ProgramEfuse.ReadFuses", out outputs, "ChainNumber", "8", "DoCompare", "True",
                "ConfigCompareValue0", expected0, "ConfigCompareValue1", expected1, "ConfigCompareValue2", "0", "ConfigCompareValue3", "0", "ConfigCompareValue4", expected4));
            if (subError != null)
                Assert.Equal(subError, outputs["subErrorCode"]);
        }

        [Fact]
        public void NetworkLockIsActivatedWithTheKeyThePhoneGives()
        {
            Passes("UIM_SimLock_Functions.UIM_SimLock_Client_ID_EVT", "ClientIDEvtRegister", "Yes");
            Passes("UIM_SimLock_Functions.UIM_SimLock_Session_Open");
            Passes("UIM_SimLock_Functions.UIM_SimLock_SetData_Network_Perso", "mcc", "310", "mnc", "26", "mcc_mnc_csv_file", "", "useCsvFile", "False");
            string key = Passes("UIM_SimLock_Functions.UIM_SimLock_GetKey", "featureType", "UIMSIMLOCK_NETWORK", "keyType", "0")["key"];

            Assert.Equal("1", Passes("UIM_SimLock_Functions.UIM_SimLock_Activate", "feature_type", "UIMSIMLOCK_NETWORK", "key_data", "12345678")["command_status"]);
            Assert.Equal("0", Passes("UIM_SimLock_Functions.UIM_SimLock_Activate", "feature_type", "UIMSIMLOCK_NETWORK", "key_data", key)["command_status"]);
            Passes("UIM_SimLock_Functions.UIM_SimLock_Session_Close");
        }

        [Theory]
        [InlineData("310", "26", "", new byte[] { 0x13, 0xF0, 0x62 })]        // a two-digit MNC takes an F for its third digit
        [InlineData("1", "260", "", new byte[] { 0x00, 0x01, 0x62 })]         // MCC zero-filled; a three-digit MNC's last digit moves first
        [InlineData("", "", "310,26\n234,15\n", new byte[] { 0x13, 0xF0, 0x62, 0x32, 0xF4, 0x51 })]   // every pair of the file
        public void NetworkLockDataPacksTwoDigitsAByte(string mcc, string mnc, string csv, byte[] expected)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, csv);
            try
            {
                Passes("UIM_SimLock_Functions.UIM_SimLock_Client_ID_EVT", "ClientIDEvtRegister", "Yes");
                Passes("UIM_SimLock_Functions.UIM_SimLock_Session_Open");
                Passes("UIM_SimLock_Functions.UIM_SimLock_SetData_Network_Perso", "mcc", mcc, "mnc", mnc, "mcc_mnc_csv_file", file, "useCsvFile", csv != "" ? "True" : "False");
                Assert.Equal(expected, phone.PersoData[Phone.UIMSIMLockPersoFeatureType.UIMSIMLOCK_NETWORK]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
