using System;
using System.IO;
using QCLVR;
using Xunit;

namespace QCLVR.Tests
{
    /// <summary>
    /// App_Startup (WPF, not run under Mono) hands two or more arguments to Compression.transform
    /// and one file to main; these are followed here below the window.
    /// </summary>
    public class QCLVRTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qclvr-" + Guid.NewGuid().ToString("N"));

        public QCLVRTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LogIsCompressedAndDecompressedBack()
        {
            string log = Path.Combine(dir, "a.log");
            File.WriteAllText(log, "line 1\nline 2\n");

            Compression.transform(log, true);
            File.Delete(log);
            Assert.True(new main().ValidateFile(log + ".gz"));

            Compression.transform(dir, false);     // a folder is done file by file
            Assert.Equal("line 1\nline 2\n", File.ReadAllText(log));
        }

        [Theory]
        [InlineData("a.log", false, "a.log")]      // decompressing a plain log leaves it alone
        [InlineData("a.log.gz", true, "a.log.gz")] // compressing a compressed log leaves it alone
        public void FileAlreadyInTheWantedFormIsLeftAlone(string name, bool compress, string only)
        {
            File.WriteAllText(Path.Combine(dir, name), "x");
            Compression.transform(Path.Combine(dir, name), compress);
            Assert.Equal(new[] { Path.Combine(dir, only) }, Directory.GetFiles(dir));
        }

        [Fact]
        public void MissingFileIsRefused()
        {
            Assert.False(new main().ValidateFile(Path.Combine(dir, "none.log")));
        }
    }
}
