using System;
using System.IO;
using Tests.Shared;
using Xunit;

namespace Cleanup.Tests
{
    public class CleanupTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cleanup-" + Guid.NewGuid().ToString("N"));
        private readonly Type program = ProgramEntry.ProgramType("002_Cleanup", "Cleanup.Program");

        public CleanupTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string MakeFile(string relative, int daysOld)
        {
            string path = Path.Combine(folder, relative);
            File.WriteAllText(path, "log");
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-daysOld));
            return path;
        }

        [Fact]
        public void DeletesOnlyFilesAtLeastThatOld()
        {
            string old = MakeFile("old.txt", 16);
            string young = MakeFile("young.txt", 14);
            string oldInSub = MakeFile(Path.Combine("sub", "old.txt"), 30);

            var run = ProgramEntry.Run(program, null, "-p=" + folder, "-d=15");

            Assert.Contains("Cleaning all files 15 days or older from " + folder, run.Output);
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(young));
            Assert.True(File.Exists(oldInSub));
        }

        [Fact]
        public void PatternsAndRecursionNarrowAndWidenTheCleaning()
        {
            string log = MakeFile("a.log", 20);
            string txt = MakeFile("a.txt", 20);
            string dat = MakeFile("a.dat", 20);
            string subLog = MakeFile(Path.Combine("sub", "b.log"), 20);

            ProgramEntry.Run(program, null, "-path=" + folder, "-daysOld=0", "-s=*.log;*.txt", "-r");

            Assert.False(File.Exists(log));
            Assert.False(File.Exists(txt));
            Assert.True(File.Exists(dat));
            Assert.False(File.Exists(subLog));
        }

        [Theory]
        [InlineData("-p")]
        [InlineData("-d=ten")]
        [InlineData("-x")]
        public void BadArgumentShowsUsageAndDeletesNothing(string badArg)
        {
            string old = MakeFile("old.txt", 100);

            var run = ProgramEntry.Run(program, null, "-p=" + folder, badArg, "-d=0");

            Assert.Contains("Error processing argument: " + badArg, run.Output);
            Assert.Contains("-p (or -path)", run.Output);
            Assert.True(File.Exists(old));
        }

        [Fact]
        public void HelpStopsBeforeCleaning()
        {
            string old = MakeFile("old.txt", 100);

            var run = ProgramEntry.Run(program, null, "-p=" + folder, "-d=0", "/?");

            Assert.Contains("-r (or -recursive)", run.Output);
            Assert.DoesNotContain("Cleaning all files", run.Output);
            Assert.True(File.Exists(old));
        }

        [Fact]
        public void MissingFolderIsReportedNotThrown()
        {
            var run = ProgramEntry.Run(program, null, "-p=" + Path.Combine(folder, "none"));

            Assert.Contains("Error cleaning folder: ", run.Output);
        }
    }
}
