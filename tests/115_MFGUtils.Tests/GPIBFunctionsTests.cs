using System;
using System.IO;
using MFG_Utils;
using NationalInstruments.NI4882;
using Xunit;

namespace MFGUtils.Tests
{
    /// <summary>
    /// The call box steps on a GPIB instrument: the NI-488.2 assembly is the stand-in, named by
    /// NIGPIB_FILENAME_OVERRIDE as the code allows, and keeps what the steps set.
    /// </summary>
    public class GPIBFunctionsTests
    {
        [Fact]
        public void TheCallBoxIsOpenedAndSetUpForTheWlanChannel()
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            GPIBFunctions callBox = new GPIBFunctions();

            Assert.True(callBox.OpenCallBox(GPIBFunctions.CALLBOX_TYPE.BOX_AG8960, 14, 0, 10));
            Assert.True(callBox.InitWlan(6, 10, 1.5));

            using (Device instrument = new Device(0, 14, 0))
            {
                instrument.Write("RFAN:MAN:MEAS:FREQ?");
                Assert.Equal("2437 MHZ", instrument.ReadString().TrimEnd());
            }
            callBox.CloseCallBox();
        }

        [Fact]
        public void TheCallBoxIsSetToTheGsm850BandForItsTxPower()
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            GPIBFunctions callBox = new GPIBFunctions();

            Assert.True(callBox.OpenCallBox(GPIBFunctions.CALLBOX_TYPE.BOX_AG8960, 14, 0, 10));
            Assert.True(callBox.InitGsmTxPower(GPIBFunctions.RF_BAND_Enum.BAND_GSM_850, 190, 33, 0.5));

            using (Device instrument = new Device(0, 14, 0))
            {
                instrument.Write("CALL:CELL:BAND:SEL?");
                Assert.Equal("GSM850", instrument.ReadString().TrimEnd());
            }
            callBox.CloseCallBox();
        }
    }
}
