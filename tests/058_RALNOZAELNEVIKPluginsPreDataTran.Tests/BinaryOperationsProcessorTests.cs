using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.Plugins.PreDataTransformPlugins;
using Xunit;

namespace PreDataTransform.Tests
{
    public class BinaryOperationsProcessorTests
    {
        [Theory]
        [InlineData("A,B,-", true)]
        [InlineData("A,B,^", false)]
        [InlineData("A,B", false)]
        [InlineData("", false)]
        public void ExpressionNeedsTwoGroupsAndABinaryOperator(string expression, bool valid)
        {
            Assert.Equal(valid, new BinaryOperationsProcessor().CanUsePlugin(expression));
        }

        private static TestRunInfo Run(string group, double power)
        {
            var unit = new UnitInformation();
            unit.UnitDataItemsDict.Add("GROUP_NAME", group);
            var run = new TestRunInfo { TestName = "TxPower_" + group, UnitInfo = unit };
            run.ParamsDict.Add("Channel", new ParamInfo { Val = 10 });
            run.ParamsDict.Add("Power", new OutputParamInfo { Val = power });
            return run;
        }

        [Theory]
        [InlineData("A,B,-", 1.0)]
        [InlineData("A,B,+", 40.0)]
        public void ResultOfTheSecondGroupTakesTheExpressionsOperator(string expression, double expected)
        {
            var input = new InputData();
            var test = new TestInfo { TestName = "TxPower" };
            test.TestRunsList.Add(Run("A", 20.5));
            TestRunInfo second = Run("B", 19.5);
            test.TestRunsList.Add(second);
            input.TestInfoDict.Add("TxPower", test);
            var plugin = new BinaryOperationsProcessor();

            Assert.True(plugin.CanUsePlugin(expression));
            Assert.Same(input, plugin.ApplyPreTransformCalculations(input, expression));
            Assert.Equal(expected, second.ParamsDict["Power_Delta"].Val, 6);
        }
    }
}
