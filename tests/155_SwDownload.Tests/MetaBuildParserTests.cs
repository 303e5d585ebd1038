using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SwDownload.Tests
{
    /// <summary>
    /// The meta-build parser: what it reads from contents.xml, which raw-program file type it
    /// recognises, where it finds each image, and the size it counts (patch sizes plus images
    /// rounded up to 512-byte sectors).
    /// </summary>
    public class MetaBuildParserTests
    {
        private static MetaBuildParser.MetaBuildParser Load(MetaBuild build)
        {
            MetaBuildParser.MetaBuildParser parser = new MetaBuildParser.MetaBuildParser();
            parser.LoadContentFile(build.Contents);
            return parser;
        }

        [Fact]
        public void ContentsGiveTheProductAndThePartitionFiles()
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img")))
            {
                var parser = Load(build);
                Assert.Equal("MSM_TEST.LA.1.0", parser.GetProductInfo());
                Assert.Equal("common/build/rawprogram0.xml", parser.GetPartitionFile());
                Assert.Equal("common/build/patch0.xml", parser.GetPartitionPatchFile());
                Assert.Throws<Exception>(() => new MetaBuildParser.MetaBuildParser().GetProductInfo());
            }
        }

        [Theory]
        [InlineData(1000, 1024, 12 + 1024 + 1024)]   // boot rounds up to two sectors; 12 bytes of patches
        [InlineData(1024, 1024, 12 + 1024 + 1024)]
        [InlineData(1025, 513, 12 + 1536 + 1024)]
        public void SearchListFindsEachImageAndCountsWholeSectors(int bootSize, int modemSize, int expectedTotal)
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img", "modem", "modem.mbn", "boot2", "boot.img"), bootSize, modemSize))
            {
                string partition = "", patch = "";
                List<string> files = new List<string>();
                ulong total = 0;

                Load(build).CreateSearchPathListForDownload(ref partition, ref patch, ref files, ref total);

                Assert.Equal(new[] { "boot.img", "modem.mbn" }, files.Select(f => f.Replace('\\', '/').Split('/').Last()));
                Assert.True(files.All(File.Exists));
                Assert.Equal((ulong)expectedTotal, total);
                Assert.EndsWith("patch0.xml", patch);
            }
        }

        [Fact]
        public void AMissingImageStopsTheSearch()
        {
            using (MetaBuild build = new MetaBuild(MetaBuild.EmmcRawProgram("boot", "boot.img", "system", "system.img")))
            {
                string partition = "", patch = "";
                List<string> files = new List<string>();
                ulong total = 0;

                var e = Assert.Throws<Exception>(() => Load(build).CreateSearchPathListForDownload(ref partition, ref patch, ref files, ref total));
                Assert.Equal("file not found: system.img", e.Message);
            }
        }

        [Theory]
        [InlineData("<nandboot><partition><img_name>sbl1.mbn</img_name></partition></nandboot>", "file not found: sbl1.mbn")]   // NAND: the partitions' img_name
        [InlineData("<data><nand filename=\"sbl1.mbn\" /><partition /></data>", "file not found: sbl1.mbn")]                // NAND raw-program: the nand elements
        [InlineData("<data><partition><img_name>sbl1.mbn</img_name></partition></data>", null)]                            // img_name counts only for NAND
        [InlineData("<other />", "Invalid Partition Type")]                                                              // no known root: not flashable
        public void RawProgramTypeDecidesWhereTheImageNamesAre(string rawProgram, string error)
        {
            using (MetaBuild build = new MetaBuild(rawProgram))
            {
                string partition = "", patch = "";
                List<string> files = new List<string>();
                ulong total = 0;
                var parser = Load(build);

                Exception e = Record.Exception(() => parser.CreateSearchPathListForDownload(ref partition, ref patch, ref files, ref total));
                Assert.Equal(error, e == null ? null : e.Message);
            }
        }
    }
}
