using System;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using Xunit;

namespace ExcelLibrary.Tests
{
    public class ExcelArgumentsTests
    {
        [Theory]
        [InlineData(5, "AB", "AB5", "R5C28")]
        [InlineData(1, "c", "C1", "R1C3")]
        [InlineData(7, "Z", "Z7", "R7C26")]
        public void CellGivesItsAddressInA1AndR1C1(int row, string column, string a1, string r1c1)
        {
            var cell = new ExcelCell(row, column);

            Assert.Equal(a1, cell.GetCellAddressInA1());
            Assert.Equal(r1c1, cell.GetCellAddressInR1C1());
        }

        [Fact]
        public void RangeJoinsTheAddressesOfItsCells()
        {
            var range = new ExcelRange(new ExcelCell("R2C1"), new ExcelCell(5, "C"));

            Assert.Equal("A2:C5", range.GetAddressInA1());
            Assert.Equal("R2C1:R5C3", range.GetAddressInR1C1());
            Assert.Equal("R[3]C[2]", range.StartCell.GetRelativeCellAdressInR1C1(range.EndCell));
        }

        [Fact]
        public void BadAddressesAreRefusedOrLeftInvalid()
        {
            Assert.Throws<ExcelException>(() => new ExcelCell(1, "ABC"));
            Assert.Throws<ArgumentException>(() => new ExcelCell("R3C5C7"));
            Assert.False(new ExcelCell("RC").IsValid());
        }

        [Theory]
        [InlineData(ExcelConstants.AxisGroupOptions.xlPrimary, true)]
        [InlineData(ExcelConstants.AxisGroupOptions.xlSecondary, false)]
        public void OnlyPrimaryAxesTakeGridLines(string axisGroup, bool gridLines)
        {
            var axis = new AxisProperties(ExcelConstants.AxisTypes.xlValue, axisGroup);

            axis.HasMajorGridLines = true;
            axis.HasMinorGridLines = true;

            Assert.Equal(gridLines, axis.HasMajorGridLines);
            Assert.Equal(gridLines, axis.HasMinorGridLines);
        }
    }
}
