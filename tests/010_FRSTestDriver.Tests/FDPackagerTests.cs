using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Tests.Shared;
using Xunit;

namespace FRS_Test_Driver.Tests
{
    public class FDPackagerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "frs-" + Guid.NewGuid().ToString("N"));
        private readonly string exe = Path.Combine(Path.GetDirectoryName(typeof(FDPackagerTests).Assembly.Location), "010_FRSTestDriver.exe");

        public FDPackagerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private void MakeFD(string name, string fmacFile, int headerBytes = 120)
        {
            File.WriteAllBytes(Path.Combine(folder, name), Encoding.ASCII.GetBytes(new string('H', headerBytes) + fmacFile));
        }

        private static int BigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }

        [Fact]
        public void PackagesFDsInBatchesWithHeaderAndChecksum()
        {
            MakeFD("fd1.json", "fmac_a.bin");
            MakeFD("fd2.json", "fmac_a.bin");
            MakeFD("fd3.json", "fmac_b.bin");

            var run = ProgramEntry.Start(exe, folder, "\n", folder, "acme", "2");

            Assert.Contains("this utility will create 2 FD output files", run.Output);
            string[] packages = Directory.GetFiles(Path.Combine(folder, "output")).OrderBy(f => f).ToArray();
            Assert.Equal(2, packages.Length);
            Assert.EndsWith("_0.fd", packages[0]);
            Assert.Contains("fd_ACME_", packages[0]);
            byte[] first = File.ReadAllBytes(packages[0]);
            Assert.Equal("FD", Encoding.ASCII.GetString(first, 0, 2));
            Assert.Equal(1, BigEndian(first, 2));
            Assert.Equal(310 + "fmac_a.bin".Length, BigEndian(first, 6));
            Assert.Equal(2, BigEndian(first, 18));
            Assert.Equal("ACME", Encoding.ASCII.GetString(first, 22, 4));
            Assert.Equal("fmac_a.bin", Encoding.ASCII.GetString(first, 310, 10));
            int body = 320 + 2 * 120;
            Assert.Equal(body + 32 + 256, first.Length);
            byte[] digest = SHA256.Create().ComputeHash(first, 0, body);
            Assert.Equal(digest, first.Skip(body).Take(32).ToArray());
            Assert.Equal(1, BigEndian(File.ReadAllBytes(packages[1]), 18));
            Assert.Equal(3, Directory.GetFiles(Directory.GetDirectories(folder, "processed_*").Single()).Length);
        }

        [Fact]
        public void TheHeaderDateIsInUnixSecondsWhateverTheTimeZone()
        {
            MakeFD("fd1.json", "fmac_a.bin");

            ProgramEntry.StartWith(new System.Collections.Generic.Dictionary<string, string> { { "TZ", "Asia/Kolkata" } }, exe, folder, "\n", folder, "acme");

            byte[] header = File.ReadAllBytes(Directory.GetFiles(Path.Combine(folder, "output")).Single()).Skip(10).Take(8).Reverse().ToArray();
            Assert.InRange(BitConverter.ToInt64(header, 0), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 300, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        [Fact]
        public void ShortFDStopsThePackageAndLeavesNoOutput()
        {
            MakeFD("fd1.json", "fmac_a.bin");
            MakeFD("fd2.json", "", 100);

            var run = ProgramEntry.Start(exe, folder, "\n", folder, "acme");

            Assert.Contains("Incorrect FD size 100", run.Output);
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "output")));
        }

        [Fact]
        public void WrongArgumentCountShowsUsage()
        {
            var run = ProgramEntry.Start(exe, folder, "\n", folder);

            Assert.Contains("Usage: FRS_test_driver.exe", run.Output);
            Assert.Contains("extended_logging: 0", run.Output);
        }
    }
}
