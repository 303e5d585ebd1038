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
    }
}
