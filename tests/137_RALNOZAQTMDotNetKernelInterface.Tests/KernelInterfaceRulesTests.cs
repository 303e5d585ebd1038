using System;
using System.IO;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QTMDotNetKernelInterface.Tests
{
    /// <summary>
    /// The rules test DLLs rest on: global variables, error codes and the current test's parameter limits.
    /// </summary>
    public class KernelInterfaceRulesTests
    {
        [Fact]
        public void GlobalVariablesIgnoreCaseAndFollowTheCurrentUnit()
        {
            GlobalVariable.SetGlobalVariable("SN", "UNIT1%^&UNIT2");
            GlobalVariable.SetGlobalVariable("CURRENT_UNIT_INDEX", "2");
            GlobalVariable.SetGlobalVariable(" Band ", "PCS");

            string value;
            Assert.True(GlobalVariable.GetGlobalVariable("BAND", out value));
            Assert.Equal("PCS", value);
            Assert.True(GlobalVariable.GetGlobalVariableForSN("UNIT2", "band", out value));
            Assert.False(GlobalVariable.GetGlobalVariableForSN("UNIT1", "band", out value));
        }

        [Fact]
        public void FirstErrorCodeWinsUntilReset()
        {
            GlobalVariable.ResetErrorCode();
            Assert.True(GlobalVariable.SetErrorCode("E1"));
            Assert.False(GlobalVariable.SetErrorCode("E2"));
            Assert.Equal("E1", QTMInfo.GetErrorCode());

            GlobalVariable.ResetErrorCode();
            Assert.Equal("", GlobalVariable.GetErrorCode());
        }

        [Theory]
        [InlineData("0", true)]    // zero is the default, so it may be overwritten
        [InlineData("12", false)]  // a real sub error code is kept
        public void SubErrorCodeIsWriteOnce(string first, bool secondAccepted)
        {
            GlobalVariable.ResetErrorCode();
            GlobalVariable.SetGlobalVariable("SUBERRORCODE", first);

            Assert.Equal(secondAccepted, GlobalVariable.SetGlobalVariable("SUBERRORCODE", "34"));
            GlobalVariable.ResetErrorCode();
        }

        [Fact]
        public void ParameterLimitsComeFromTheLoadedCsv()
        {
            string csv = Path.GetTempFileName();
            File.WriteAllLines(csv, new[] { "TestName,ParamName,LowerLimit,UpperLimit,Unit", "TxPower,Power,-10.5,23,dBm", "TxPower,Mode,,,", "RxLevel,Level,-90,-40,dBm" });
            try
            {
                QTMInfo.LoadParamInfoFromCSV(csv);
                QTMInfo.SetCurrentTestName("TxPower", "Folder\\TxPower 1");

                Assert.Equal("Folder\\TxPower 1", QTMInfo.CurrentTestName);
                Assert.Equal(-10.5, QTMInfo.ParamLL("Power"));
                Assert.Equal(23, QTMInfo.ParamUL("Power"));
                Assert.Equal("dBm", QTMInfo.ParamUOM("Power"));
                Assert.Equal(-99999, QTMInfo.ParamLL("Mode"));
                Assert.Throws<ArgumentException>(() => QTMInfo.ParamLL("Level"));
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void CurrentTestDetailsKeepWhatTheTestSets()
        {
            GlobalVariable.SetGlobalVariableObject("CurrentTestDetails", null);
            QTMInfo.SetCurrentErrorCode("E7", "no carrier");
            QTMInfo.SetCurrentComments("retried");

            Assert.Equal("E7", QTMInfo.GetCurrentTestDetails().ErrCode);
            Assert.Equal("no carrier", QTMInfo.GetCurrentTestDetails().ErrDescription);
            Assert.Equal("retried", QTMInfo.GetCurrentTestDetails().Comments);
        }
    }
}
