using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALNOZA.DataminerController;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.QTMInterface;
using Xunit;

namespace DataminerController.Tests
{
    public class DataminerControllerTests : IDisposable
    {
        private static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "dmc_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(outDir))
                Directory.Delete(outDir, true);
        }

        [Fact]
        public void SuiteLogFilesBecomeAReport()
        {
            var builder = new QsprSuiteLogToDataminerInputDataBuilder();
            var controller = new RALNOZA.DataminerController.DataminerController(builder, Path.Combine(DataDir, "fd.xml"));
            builder.LoadDataFromFiles(new List<string> { Path.Combine(DataDir, "unit1.xml"), Path.Combine(DataDir, "unit2.xml") });

            controller.GenerateOutput("CSVFormatter", outDir, false);

            Assert.Equal(",10,20.5,10,19.5", File.ReadAllLines(Path.Combine(outDir, "Tx_0_0_0.csv"))[4]);
        }

        private static MsgData TestStop(string value, string name = "Power")
        {
            var power = new ParamValue
            {
                ParamName = name, IOType = IOType.Output, Unit = "dBm",
                Value = new ArrayList { value }, LL = new ArrayList { "18" }, UL = new ArrayList { "23" }, EnabledDataLogging = new ArrayList { true }
            };
            return new MsgData { msgType = TestMsgType.OnTestStop, ParamResult = new ArrayList { power } };
        }

        [Fact]
        public void LiveQsprMessagesBecomeOutputData()
        {
            var builder = new QsprOutputToDataminerInputDataBuilder();
            var controller = new RALNOZA.DataminerController.DataminerController(builder, Path.Combine(DataDir, "fd.xml"));
            builder.PopulateDMDataFromQSPRMessage(new MsgData { msgType = TestMsgType.OnUnitStart, TestFullPath = "SN7" });
            foreach (var run in new[] { Tuple.Create("10", "20.5"), Tuple.Create("20", "21") })
            {
                builder.PopulateDMDataFromQSPRMessage(new MsgData { msgType = TestMsgType.OnTestStart, ErrorCode = "TxPower", LoopDetails = "Channel__" + run.Item1 });
                builder.PopulateDMDataFromQSPRMessage(TestStop(run.Item2));
            }

            Dictionary<string, DescriptorAppliedData> output = controller.GetOutputData("CSVFormatter", true);

            var scatter = (ScatteredData)output.Values.Single().OutputGroupSetList[0].OutputGroupList[0].OutputDataList[0];
            Assert.Equal(new[] { "10", "20.5", "20", "21" }, new[] { scatter.DataTbl.GetValue(3, 1), scatter.DataTbl.GetValue(3, 2), scatter.DataTbl.GetValue(4, 1), scatter.DataTbl.GetValue(4, 2) });
            Assert.Empty(builder.GetDataminerInputData().TestInfoDict);
        }
        [Fact]
        public void AMessageThatFailsDoesNotBlockTheNextOnes()
        {
            var builder = new QsprOutputToDataminerInputDataBuilder();
            builder.PopulateDMDataFromQSPRMessage(new MsgData { msgType = TestMsgType.OnTestStart, ErrorCode = "TxPower" });
            Assert.Throws<ArgumentException>(() => builder.PopulateDMDataFromQSPRMessage(TestStop("20.5", "RUN_ID")));

            var next = System.Threading.Tasks.Task.Run(() => builder.PopulateDMDataFromQSPRMessage(new MsgData { msgType = TestMsgType.OnTestStart, ErrorCode = "RxPower" }));

            Assert.True(next.Wait(5000));
        }

        [Fact]
        public void GenericMessagesStartANewRunWhenAnOutputRepeats()
        {
            var builder = new QsprOutputToDataminerInputDataBuilder();
            var controller = new RALNOZA.DataminerController.DataminerController(builder, Path.Combine(DataDir, "fd.xml"));
            builder.PopulateDMDataFromQSPRMessage(new MsgData { msgType = TestMsgType.OnUnitStart, TestFullPath = "SN7" });
            builder.PopulateDMDataFromQSPRGenericMessage("StartTest", "1", "TxPower", "", null, null, null);
            builder.PopulateDMDataFromQSPRGenericMessage("StartLoop", "2", "Channel", "10", null, null, null);
            builder.PopulateDMDataFromQSPRGenericMessage("OutputParam", "3", "Power", "20.5", "dBm", "-9999", "9999");
            builder.PopulateDMDataFromQSPRGenericMessage("OutputParam", "3", "Power", "21", "dBm", "18", "23");
            builder.PopulateDMDataFromQSPRGenericMessage("TestResult", "1", "TxPower", "", null, null, null);

            var runs = builder.GetDataminerInputData().TestInfoDict["TxPower"].TestRunsList;

            Assert.Equal(2, runs.Count);
            var first = (RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.OutputParamInfo)runs[0].ParamsDict["Power"];
            var second = (RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.OutputParamInfo)runs[1].ParamsDict["Power"];
            Assert.Equal(new[] { 20.5, 21 }, new[] { first.Val, second.Val });
            Assert.Equal(new[] { double.NaN, 18 }, new[] { first.MinLimit, second.MinLimit });
        }
    }
}
