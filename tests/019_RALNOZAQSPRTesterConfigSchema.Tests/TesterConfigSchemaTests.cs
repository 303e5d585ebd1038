using System;
using System.Collections;
using System.IO;
using RALNOZA.QSPRTesterConfigSchema;
using Xunit;

namespace QSPRTesterConfigSchema.Tests
{
    public class TesterConfigSchemaTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "testerconfig-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            if (File.Exists(file)) File.Delete(file);
        }

        [Fact]
        public void SavedConfigLoadsBackWithItsEntries()
        {
            var entry = new Config { Name = "Station", Value = "ST-07", RegEx = "ST-[0-9]+", PartOfUnitID = true };
            var saved = new SerialConfig { ConfigName = "Line 3", Configuration = new ArrayList { entry } };

            Assert.True(new RALNOZA.QSPRTesterConfigSchema.QSPRTesterConfigSchema().SaveConfig(saved, file));

            var schema = new RALNOZA.QSPRTesterConfigSchema.QSPRTesterConfigSchema();
            SerialConfig loaded = schema.LoadConfigFromFile(file);
            Config back = (Config)loaded.Configuration[0];
            Assert.Equal("Line 3", loaded.ConfigName);
            Assert.Equal("ST-07", back.Value);
            Assert.True(back.PartOfUnitID);
            Assert.True(back.IncludeInTestResults);
            Assert.Equal(Path.GetFileName(file), schema.CurrentConfig.Name);
            Assert.False(schema.CurrentConfig.SaveFlag);
        }

        [Fact]
        public void FileWithoutSerialConfigCannotBeLoaded()
        {
            File.WriteAllText(file, "<ArrayOfSerialConfig />");

            Assert.Throws<ArgumentOutOfRangeException>(() => new RALNOZA.QSPRTesterConfigSchema.QSPRTesterConfigSchema().LoadConfigFromFile(file));
        }

        [Theory]
        [InlineData("[0-9]+", null, "123", true, "")]
        [InlineData("[0-9]+", null, "12a", false, "Value does not match regular expression. RegEx: [0-9]+ ")]
        [InlineData("[0-9]+", "digits only", "abc", false, "RegEx: [0-9]+ digits only")]
        [InlineData("  ", null, "anything", true, "")]
        public void EntryMustMatchItsWholePattern(string regEx, string errorText, string input, bool valid, string message)
        {
            var entry = new Config { RegEx = regEx, ErrorMsg = errorText };

            bool result = new RALNOZA.QSPRTesterConfigSchema.QSPRTesterConfigSchema().ValidateConfigEntry(input, entry, out string errorMsg);

            Assert.Equal(valid, result);
            Assert.Equal(message, errorMsg);
        }

        [Fact]
        public void LinkFileStatusFollowsTheFileSystem()
        {
            var configs = new ArrayOfSerialConfig();
            configs.LinkFile = string.Empty;
            Assert.Equal(ArrayOfSerialConfig.MergeFileStatus.NoLinkFile, configs.LinkFilePreesentStatus);
            configs.LinkFile = file;
            Assert.Equal(ArrayOfSerialConfig.MergeFileStatus.LinkFileNotFound, configs.LinkFilePreesentStatus);
            File.WriteAllText(file, "x");
            configs.LinkFile = file;
            Assert.Equal(ArrayOfSerialConfig.MergeFileStatus.LinkFilePresent, configs.LinkFilePreesentStatus);
        }
    }
}
