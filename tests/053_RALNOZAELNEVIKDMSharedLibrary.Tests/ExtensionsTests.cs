using System.Linq;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using Xunit;

namespace SharedLibrary.Tests
{
    /// <summary>
    /// The statistics the histograms are drawn from, and the number formatting of results
    /// </summary>
    public class ExtensionsTests
    {
        [Theory]
        [InlineData(new double[] { 1, 2, 3 }, 2)]
        [InlineData(new double[] { 1, 2, 3, 4 }, 2.5)]
        [InlineData(new double[] { 7 }, 7)]
        [InlineData(new double[0], double.NaN)]
        public void MedianOfSortedValues(double[] values, double median)
        {
            Assert.Equal(median, values.Median());
        }

        [Theory]
        [InlineData(new double[] { 2, 4, 4, 4, 5, 5, 7, 9 }, 5, 2.13809)]
        [InlineData(new double[] { 3 }, 3, 0)]
        public void AverageAndSampleStandardDeviation(double[] values, double average, double stdDev)
        {
            Assert.Equal(average, values.Avg(), 5);
            Assert.Equal(stdDev, values.StandardDeviation(), 5);
        }

        [Theory]
        [InlineData(255, "16", "0XFF")]
        [InlineData(5, "2", "101")]
        [InlineData(5, "hex", "")]
        public void ToBaseXWritesTheValueInTheBase(double value, string baseIndicator, string text)
        {
            Assert.Equal(text, value.ToBaseX(baseIndicator));
        }
    }
}
