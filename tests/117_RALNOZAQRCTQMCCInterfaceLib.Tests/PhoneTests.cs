using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;
using Xunit;

namespace QMCCInterfaceLib.Tests
{
    // The phone is the QMSL stand-in (stubs/QMSL_CommandCenter, libqmslcc.so): one phone on COM5.
    // It is one device for the whole process, so the tests that need it run one after another.
    [CollectionDefinition("phone", DisableParallelization = true)]
    public class PhoneCollection { }

    [Collection("phone")]
    public class PhoneConnectionTests : IDisposable
    {
        readonly PhoneConnection phone = new PhoneConnection();

        public PhoneConnectionTests()
        {
            // ConnectServer reads the QMSL server settings from the configuration, which lives
            // under LOCALAPPDATA (unset under Mono).
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(Path.GetTempPath(), "qrct-phone"));
            phone.LibraryMode = QmslLibraryMode.QMSL_INTERNAL;
        }

        public void Dispose()
        {
            phone.DisconnectAllServers();
        }

        [Fact]
        public void FindsConnectsAndReadsThePhone()
        {
            var ports = new List<ushort>();
            Assert.True(phone.UpdateComPorts(ref ports));
            Assert.Equal(new ushort[] { 5 }, ports);

            Assert.True(phone.ConnectServer(ports[0]));
            Assert.Equal(5, phone.COMPortNo);
            Assert.True(phone.SetPhoneMode("3"));

            string mode = null, build = null;
            ulong esn = 0;
            Assert.True(phone.GetPhoneMode(ref mode));
            Assert.True(phone.GetEsn(ref esn));
            Assert.True(phone.GetPhoneHwSwVersion(ref build));
            Assert.Equal("FTM", mode);
            Assert.NotEqual(0UL, esn);
            Assert.Equal(build, phone.MPSS_SWBuildID);

            Assert.True(phone.DisconnectAllServers());
            Assert.False(phone.IsPhoneConnected());
        }

        [Fact]
        public void FindsAndConnectsThePhoneByItsNortenixHandles()
        {
            uint count = 0;
            ulong[] devices = null, protocols = null;
            string[] descriptions = null;
            phone.UpdateNORTENIXPorts(ref count, ref devices, ref protocols, ref descriptions);

            Assert.Equal(1u, count);
            Assert.Equal("Stand-in phone (COM5)", descriptions[0]);
            Assert.True(phone.ConnectServerUsingNortenix(devices[0], protocols[0]));
            Assert.True(phone.IsPhoneConnected());
            Assert.Throws<Exception>(() => phone.ConnectServerUsingNortenix(devices[0] + 1, protocols[0]));
        }

        [Fact]
        public void ConnectingToAPortWithoutAPhoneFails()
        {
            Assert.False(phone.ConnectServer(9));
            Assert.Equal(-1, phone.COMPortNo);
            Assert.False(phone.GetPhoneMode(ref Unused));
        }

        static string Unused;

        [Theory]
        [InlineData(1, new ulong[] { 0xA5 })]
        [InlineData(6, new ulong[] { 0x44332211, 0x6655, 0, 0 })]
        public void RffeRegistersReadBackWhatWasWritten(byte count, ulong[] data)
        {
            phone.ConnectServer(5);
            Assert.Equal(1, phone.WriteRFFE(count, 0, 1, 0xE, 0x1C, 0, data));
            ulong[] read;
            Assert.Equal(1, phone.ReadRFFE(count, 0, 1, 0xE, 0x1C, 0, out read));
            Assert.Equal(data, read);
        }

        [Fact]
        public void EfsKeepsFilesAndFolders()
        {
            phone.ConnectServer(5);
            string local = Path.GetTempFileName(), back = local + ".back";
            File.WriteAllText(local, "cal data");

            Assert.Equal(1, phone.EFS_MkDir("/nv/cal"));
            Assert.Equal(1, phone.EFS_PutFile(local, "/nv/cal/table"));
            Assert.Equal(1, phone.EFS_GetFile("/nv/cal/table", back));
            Assert.Equal("cal data", File.ReadAllText(back));
            Assert.Equal(1, phone.EFS_DeleteFile("/nv/cal/table"));
            Assert.Equal(0, phone.EFS_GetFile("/nv/cal/table", back));
            Assert.Equal(0, phone.EFS_RmDir("/nv/none"));
        }

        [Fact]
        public void QmslTextLogRecordsEachCallWhileEnabled()
        {
            string file = Path.GetTempFileName();
            Assert.Equal(1, phone.EnableQMSLTextLog(file));
            phone.IsPhoneConnected();
            Assert.Equal(1, phone.DisableQMSLTextLog());
            phone.IsPhoneConnected();

            Assert.Equal(1u, phone.GetNumAsyncTextLogs());
            Assert.EndsWith(", LOG_FN, QLIB_IsPhoneConnected returned 0", phone.GetQmslAsyncTextLog());
            Assert.Equal(0u, phone.GetNumAsyncTextLogs());
            Assert.Contains("QLIB_IsPhoneConnected returned 0", File.ReadAllText(file));
        }

        [Fact]
        public void LicenceCheckIsRefused()
        {
            string error = null, reported = null;
            Assert.False(phone.LicenseCheck("product", "feature", ref error, m => reported = m));
            Assert.Contains("refused", error);
            Assert.Contains("refused", reported);
        }
    }

    [Collection("phone")]
    public class UdtTargetTests
    {
        [Fact]
        public void BluetoothTargetConnectsOverItsUserDefinedTransport()
        {
            var target = new RALNOZA.QRCT.QMCCInterfaceLib.Targets.UDTBluetooth();
            string input = null, output = null;

            Assert.Throws<Exception>(() => target.ConnectToDUT("other-resource"));
            target.ConnectToDUT("standin");
            target.IsDUTConnected();
            target.GetLastApiLogs(ref input, ref output);
            Assert.Equal("QLIB_IsPhoneConnected()", input);
            target.DisconnectDUT();
            Assert.Throws<Exception>(() => target.IsDUTConnected());
        }
    }

    [Collection("phone")]
    public class NvToolsetTests
    {
        [Fact]
        public void DefinitionsValuesAndSourceFileRoundTrip()
        {
            string defs = Path.GetTempFileName(), source = Path.GetTempFileName();
            File.WriteAllText(defs, "<NvDefinition><NvItem id=\"10\" name=\"BAND_PREF\"/><NvItem id=\"453\" name=\"FTM_MODE\"/></NvDefinition>");
            string log = "";
            int count;

            Assert.Equal(1, QmccCommandManager.LoadNVDefinitionFile(defs, true, out count, false, ref log));
            Assert.Equal(2, count);
            Assert.Equal(1, QmccCommandManager.SetNVValueString(453, (int)QmccCommandManager.NV_TYPE.BY_ID, 0, "1", false, ref log));
            string value, def;
            Assert.Equal(1, QmccCommandManager.GetNVValueString(1, (int)QmccCommandManager.NV_TYPE.BY_INDEX, 0, out value, false, ref log));
            Assert.Equal("1", value);
            Assert.Equal(1, QmccCommandManager.getNVItemIndexByName("FTM_MODE", out def, false, ref log));

            // The values written to a source file are what a later load brings back.
            File.WriteAllText(source, "<NvSource><NvItem id=\"10\">5</NvItem></NvSource>");
            Assert.Equal(1, QmccCommandManager.LoadNVItems(source, true, out count, false, ref log));
            QmccCommandManager.GetNVValueString(10, (int)QmccCommandManager.NV_TYPE.BY_ID, 0, out value, false, ref log);
            Assert.Equal("5", value);
            QmccCommandManager.GetNVValueString(453, (int)QmccCommandManager.NV_TYPE.BY_ID, 0, out value, false, ref log);
            Assert.Equal("", value);
        }

        [Fact]
        public void AnEmptyDefinitionFileIsRefused()
        {
            string empty = Path.GetTempFileName(), log = "";
            File.WriteAllText(empty, "<NvDefinition/>");
            int count;

            Assert.Equal(0, QmccCommandManager.LoadNVDefinitionFile(empty, true, out count, false, ref log));
            Assert.Contains("No NV items found", log);
        }

        [Fact]
        public void ConvertingAMissingXmlFileToBinaryFails()
        {
            string name = Path.Combine(Path.GetTempPath(), "nv-" + Guid.NewGuid().ToString("N")), log = "";
            int count;

            Assert.Equal(0, QmccCommandManager.LoadNVFromBDFXML2bin(name, true, out count, false, ref log));
            Assert.False(File.Exists(name + ".binBeforeChecksum"));
        }
    }
}
