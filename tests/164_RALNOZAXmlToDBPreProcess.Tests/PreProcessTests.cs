using System.Collections.Generic;
using RALNOZA.QTMXmlSchema;
using RALNOZA.XmlToDBPreProcess;
using Xunit;

namespace XmlToDBPreProcess.Tests
{
    public class PreProcessTests
    {
        private static ROOT Record(string result, string errorCode, string runTitle, params string[] information)
        {
            ROOT root = new ROOT { ConfigInfo = new Config { Result = result, ERROR_CODE = errorCode, RunTitle = runTitle, TESTERID = "T7" } };
            if (information.Length > 0)
            {
                root.ConfigInfo.Information = new ROOTConfigInfo[information.Length];
                for (int i = 0; i < information.Length; i++)
                {
                    string[] pair = information[i].Split('=');
                    root.ConfigInfo.Information[i] = new ROOTConfigInfo { Key = pair[0], Value = pair[1] };
                }
            }
            return root;
        }

        [Fact]
        public void TheConfiguredProcessorsChangeTheRecordAndTheLastDecidesTheConversion()
        {
            ROOT root = Record("FAIL", "AB12XY", "T1", "Line=L1");
            var processes = new Dictionary<string, string[]>
            {
                { "SplitErrorCode", null },
                { "Unknown", null },
                { "Session", new[] { "T9" } },
            };

            Assert.Equal(ConversionType.Session, BaseProcess.ApplyPreProcessType(ref root, processes));

            ROOTConfigInfo[] info = root.ConfigInfo.Information;
            Assert.Equal(new[] { "Line", "SubErr", "MainErr" }, new[] { info[0].Key, info[1].Key, info[2].Key });
            Assert.Equal(new[] { "L1", "XY", "AB12" }, new[] { info[0].Value, info[1].Value, info[2].Value });
            Assert.Equal("T1_ _MainErr__AB12_ _SubErr__XY", root.ConfigInfo.RunTitle);
        }

        [Theory]
        [InlineData("AB12", "", "MainErr__AB12_ _", 1)]  // no sub code and no title before it
        [InlineData("E7", "", "MainErr__E7_ _", 1)]      // shorter than four characters: all of it is the main code
        [InlineData("", "T1", "T1", 0)]                 // no error code: record left as it was
        public void SplitErrorCodeEdges(string errorCode, string runTitle, string expectedTitle, int entries)
        {
            ROOT root = Record("PASS", errorCode, runTitle);
            var processes = new Dictionary<string, string[]> { { "SplitErrorCode", null } };

            Assert.Equal(ConversionType.All, BaseProcess.ApplyPreProcessType(ref root, processes));
            Assert.Equal(expectedTitle, root.ConfigInfo.RunTitle);
            Assert.Equal(entries, root.ConfigInfo.Information == null ? 0 : root.ConfigInfo.Information.Length);
        }

        [Theory]
        [InlineData("Result=PASS,,fail", ConversionType.All)]   // a property, any of the listed values, any case
        [InlineData("Result=PASS", ConversionType.Session)]
        [InlineData("line=L1", ConversionType.All)]             // an information key, any case
        [InlineData("Line=L1=L2", ConversionType.Session)]      // not one name and one value: dropped
        public void ParametricConvertsAllOnlyWhenTheRecordMatches(string argument, ConversionType expected)
        {
            ROOT root = Record("FAIL", "", "", "Line=L1");
            var processes = new Dictionary<string, string[]> { { "Parametric", new[] { argument } } };

            Assert.Equal(expected, BaseProcess.ApplyPreProcessType(ref root, processes));
        }
    }
}
