using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Sequencer.Tests
{
    // The sequencer's own rules, run with skipHwTest=1 (its sample target answers); the runs through
    // the QPST stand-ins are BrineLin's tests.
    public class SequencerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "seq-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly Sequencer seq = new Sequencer();

        public SequencerTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string tool in new[] { "qsahara.exe", "fh_loader.exe", "prog.mbn" })
                File.WriteAllText(dir + tool, "");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private bool Configure(out string error)
        {
            return seq.SetDeviceConfiguration("1", dir + "qsahara.exe", "prog.mbn", dir, dir + "fh_loader.exe", "", "", "1", out error);
        }

        [Theory]
        [InlineData("qsahara.exe", "Error accessing qsahara file:")]
        [InlineData("fh_loader.exe", "Error accessing fh_loader file:")]
        [InlineData("prog.mbn", "Error accessing fm_programmer file:")]
        public void ConfigurationNeedsEveryToolFile(string missing, string expected)
        {
            File.Delete(dir + missing);

            Assert.False(Configure(out string error));
            Assert.Equal(expected + dir + missing, error);
        }

        [Fact]
        public void FeatureManagementWritesTheFdRecordOnce()
        {
            string fmac = dir + "FMAC_FE310_0001_US_prod_20200101_rsb_0A5_v1.json";
            Assert.True(Configure(out string error), error);

            Assert.True(seq.FM_Exec_FeatureMangement(fmac, dir + "FD", out error), error);

            byte[] fd = File.ReadAllBytes(dir + "FD" + "\\" + "03F2A6490BAA.fd");
            Assert.Equal(new byte[] { 0x0A, 0x80 }, new[] { fd[1], fd[10] });
            Assert.Equal(new byte[] { 0x05, 0x00, 0x01 }, fd.Skip(117).Take(3).ToArray());
            Assert.Equal(Path.GetFileName(fmac), Encoding.ASCII.GetString(fd, 120, fd.Length - 120));
            Assert.False(seq.FM_Exec_FeatureMangement(fmac, dir + "FD", out error));
            Assert.Contains("IOException", error);
        }

        [Theory]
        [InlineData("FMAC_FE310_0001_US_prod_20200101_rsb_012.json")]
        [InlineData("FMAC_FE310_0001_US_prod_20200101_rsb.json")]
        public void FmacNamesOffTheConventionAreRefused(string name)
        {
            Assert.True(Configure(out string error), error);

            Assert.False(seq.FM_Exec_FeatureMangement(dir + name, dir + "FD", out error));
            Assert.Equal("FMAC filename does not follow convention, FD Record cannot be generated.", error);
            Assert.False(Directory.Exists(dir + "FD"));
        }
    }
}
