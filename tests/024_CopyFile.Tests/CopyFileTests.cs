using System;
using System.IO;
using Tests.Shared;
using Xunit;

namespace CopyFile.Tests
{
    public class CopyFileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "copyfile-" + Guid.NewGuid().ToString("N"));
        private readonly Type program = ProgramEntry.ProgramType("024_CopyFile", "CopyFile.Copy");

        public CopyFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CopiesTheFile()
        {
            string source = Path.Combine(folder, "a.txt");
            string target = Path.Combine(folder, "b.txt");
            File.WriteAllText(source, "payload");

            ProgramEntry.Run(program, null, source, target);

            Assert.Equal("payload", File.ReadAllText(target));
        }

        [Fact]
        public void NeverCopiesOverAnExistingFile()
        {
            string source = Path.Combine(folder, "a.txt");
            string target = Path.Combine(folder, "b.txt");
            File.WriteAllText(source, "new");
            File.WriteAllText(target, "old");

            var run = ProgramEntry.Run(program, null, source, target);

            Assert.Equal("old", File.ReadAllText(target));
            Assert.Equal("", run.Output);
        }

        [Fact]
        public void AFailedCopyEndsWithAnErrorCode()
        {
            string source = Path.Combine(folder, "a.txt");
            string target = Path.Combine(folder, "b.txt");
            File.WriteAllText(source, "new");
            File.WriteAllText(target, "old");
            string exe = Path.Combine(Path.GetDirectoryName(typeof(CopyFileTests).Assembly.Location), "024_CopyFile.exe");

            var run = ProgramEntry.Start(exe, folder, null, source, target);

            Assert.Equal(1, run.ExitCode);
            Assert.NotEqual("", run.Output);
        }

        [Fact]
        public void MissingSourceOrArgumentsCopyNothingQuietly()
        {
            string target = Path.Combine(folder, "b.txt");

            var missing = ProgramEntry.Run(program, null, Path.Combine(folder, "none.txt"), target);
            var noArgs = ProgramEntry.Run(program, null);

            Assert.False(File.Exists(target));
            Assert.Equal("", missing.Output + noArgs.Output);
        }
    }
}
