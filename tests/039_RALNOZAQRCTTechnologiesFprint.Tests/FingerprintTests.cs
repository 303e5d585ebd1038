using System;
using System.Linq;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using QrctModules.Tests;
using Xunit;

namespace Fingerprint.Tests
{
    [Collection("phone")]
    public class FingerprintTests : IDisposable
    {
        static readonly Assembly Module = Assembly.Load("ModuleFPrint");
        const string Ns = "RALNOZA.QRCT.Technologies.Fprint.";
        // The target the module library loads for IMSMMDM, through which QMCCHelper sends.
        readonly IMSMMDM target = Kit.Phone;

        public FingerprintTests() { Kit.ConnectPhone(); }

        public void Dispose() { Kit.Phone.DisconnectAllServers(); }

        string Send(string api, object input, object output)
        {
            string sent = "", received = "";
            Assert.Equal(1, target.CallAPI(api, ref sent, ref received, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", input), input, Kit.Sorted(Module, Ns + "Common.CommandObjectParser", output), output, false, false, false));
            return sent;
        }

        [Fact]
        public void ModuleOffersTheStatusAndTestScreens()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("Fingerprint", module.Item1);
            Assert.Equal(new[] { "FingerprintStatusUserControl", "FingerprintTestUserControl" }, module.Item2.Select(s => s.Item2));
        }

        [Fact]
        public void StatusReadsTheSensorId()
        {
            object id = Kit.Options(Module, Ns + "Parameters.ReadSensorIDOutParams");
            Send("QLIB_FTM_SECURITY_ID_SENSOR_READ_SENSOR_ID", null, id);
            Assert.Equal("STANDIN-FPS-0001", Kit.Get(id, "SensorID"));
        }

        [Fact]
        public void ATestParameterSetIsReadBackByItsId()
        {
            object tftStart = Kit.Options(Module, Ns + "TestParameters.TFTStart");
            ushort paramId = (ushort)Kit.Get(tftStart, "ID");
            Send("QLIB_FTM_SECURITY_ID_SENSOR_SET_TEST_PARAMETER", Kit.Options(Module, Ns + "Parameters.SetTestParameterInParams", "TestParameterID", paramId, "Value", (ushort)1250), null);
            object value = Kit.Options(Module, Ns + "Parameters.GetTestParameterOutParams");
            Send("QLIB_FTM_SECURITY_ID_SENSOR_GET_TEST_PARAMETER", Kit.Options(Module, Ns + "Parameters.GetTestParameterInParams", "TestParameterID", paramId), value);

            Assert.Equal("1250", Kit.Get(value, "Value"));
        }

        [Fact]
        public void MillivoltParametersConvertVoltsAndCheckTheirText()
        {
            object tftStart = Kit.Options(Module, Ns + "TestParameters.TFTStart", "Value", "1.25");
            Type type = tftStart.GetType();
            Assert.Equal((ushort)1250, type.GetMethod("ToUshort").Invoke(tftStart, null));
            type.GetMethod("FromUshort").Invoke(tftStart, new object[] { (ushort)3300 });
            Assert.Equal("3.3", Kit.Get(tftStart, "Value"));
            Assert.True((bool)type.GetMethod("isValid").Invoke(tftStart, null));
            type.GetProperty("Value").SetValue(tftStart, "3,3 V");
            Assert.False((bool)type.GetMethod("isValid").Invoke(tftStart, null));
        }

        [Theory]
        [InlineData("TFTStart", "70")]
        [InlineData("TFTEnd", "-1")]
        [InlineData("TFTStep", "70")]
        [InlineData("TFTMedianLL", "-1")]
        [InlineData("TFTMedianUL", "70")]
        public void MillivoltParametersRefuseVoltsOutsideTheSixteenBitRange(string name, string volts)
        {
            object parameter = Kit.Options(Module, Ns + "TestParameters." + name, "Value", volts);
            Assert.False((bool)parameter.GetType().GetMethod("isValid").Invoke(parameter, null));
        }

        [Theory]
        [InlineData("0", true)]
        [InlineData("2", true)]
        [InlineData("3", false)]
        [InlineData("x", false)]
        public void ImageQualityTemplateTypeTakesOnlyTheThreeTemplates(string value, bool valid)
        {
            object template = Kit.Options(Module, Ns + "TestParameters.IQTemplateType", "Value", value);
            Assert.Equal(valid, (bool)template.GetType().GetMethod("isValid").Invoke(template, null));
        }
    }
}
