using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using Xunit;

namespace DataStructures.Tests
{
    public class DataStructuresTests
    {
        [Theory]
        [InlineData(5, 1, 4, true)]
        [InlineData(0.5, 1, double.NaN, true)]
        [InlineData(3, double.NaN, 4, false)]
        [InlineData(double.NaN, 1, 4, false)]
        [InlineData(9, double.NaN, double.NaN, false)]
        public void ResultFailsOutsideItsLimits(double value, double min, double max, bool failed)
        {
            var param = new OutputParamInfo { Val = value, MinLimit = min, MaxLimit = max };

            param.SaveParamFailedState();

            Assert.Equal(failed, param.HasParamFailed());
        }

        [Fact]
        public void FormatDescriptorNamesTheTestsAndParametersOfCheckedSheetsOnly()
        {
            string path = Path.Combine(Path.GetTempPath(), "fd_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path,
                "<FormatDescriptor>" +
                "<OutputGroupSet name='On'><OutputGroupDescriptor_Sc name='S'><Series testID='Tx'><IndVar id='Channel'/><DepVar id='Power'/></Series></OutputGroupDescriptor_Sc>" +
                "<OutputGroupDescriptor_Hist name='H'><Result testID='Rx' resID='Sens'><Discriminator id='Band'/></Result></OutputGroupDescriptor_Hist></OutputGroupSet>" +
                "<OutputGroupSet name='Off' IsChecked='false'><OutputGroupDescriptor_Hist name='H2'><Result testID='Cal' resID='Gain'/></OutputGroupDescriptor_Hist></OutputGroupSet>" +
                "</FormatDescriptor>");
            try
            {
                FormatDescriptor fd = FormatDescriptor.ReadFormatDescriptor(path);
                List<string> testNames, paramNames;
                fd.GetTestAndParamNames(out testNames, out paramNames);

                Assert.Equal(2, fd.OutputGroupSet.Count);
                Assert.IsType<ScatterOutputGroupDescriptor>(fd.OutputGroupSet[0].GroupSetDescCollection[0]);
                Assert.Equal(new[] { "Rx", "Tx" }, testNames);
                Assert.Equal(new[] { "Sens", "Power", "Channel", "Band" }, paramNames);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
