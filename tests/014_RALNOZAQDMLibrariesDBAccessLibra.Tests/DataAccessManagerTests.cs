using System;
using RALNOZA.QDM.Libraries.DBAccessLibrary;
using Xunit;

namespace DBAccessLibrary.Tests
{
    /// <summary>
    /// No SQL Server runs here: the calls go through the library's own code up to the connection,
    /// which 127.0.0.1 refuses.
    /// </summary>
    public class DataAccessManagerTests
    {
        [Fact]
        public void TestConnectionReportsTheRefusedConnectionAsAPlainException()
        {
            var error = Assert.Throws<Exception>(() => DataAccessManager.TestConnection("127.0.0.1", "QDM", "user", "password"));

            Assert.False(string.IsNullOrEmpty(error.Message));
            Assert.Null(error.InnerException);
        }

        [Fact]
        public void DatabasePropertiesStayAtTheirDefaultsWhenTheDatabaseCannotBeRead()
        {
            DataAccessManager.DataAccessor.ServerName = "127.0.0.1";
            DataAccessManager.DataAccessor.DatabaseName = "QDM";
            DataAccessManager.DataAccessor.ConnectionTimeout = 1;
            DataAccessManager.DatabaseProperties.SystemName = "before";

            DataAccessManager.GetDatabaseProperties();

            Assert.Equal("NA", DataAccessManager.DatabaseProperties.SystemName);
            Assert.False(DataAccessManager.DatabaseProperties.IsNewSchema);
        }

        [Theory]
        [InlineData("Power", "[Power]")]
        [InlineData("a]b", "[a]]b]")]
        [InlineData(null, "[]")]
        public void ColumnNamesAreBracketedWithClosingBracketsDoubled(string name, string expected)
        {
            Assert.Equal(expected, DataAccessManager.GetValidColumnName(name));
        }
    }
}
