using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSpectrumAnalyzer.Tests
{
    /// <summary>
    /// Screen captures, as the ResourceManager creates the analyzers by model on a stand-in instrument:
    /// the analyzer stores its screen (the stand-in's blank image) or answers a hardcopy query with it,
    /// and the driver reads it back, decodes what it converts, and saves it on the PC.
    /// </summary>
    public class ScreenCaptureTests
    {
        private const string Dll = "096_ralnozatilibspectrumanalyzer.dll";

        private ISpectrumAnalyzer Create(string model, bool gpib = false)
        {
            Bench.Load(gpib ? Bench.GpibInstrument("SA", model, Dll) : Bench.Visa32Instrument("SA", model, Dll, Bench.NewResource()));
            return (ISpectrumAnalyzer)ResourceManager.GetAnInstrument("SA", this);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExaReadsThePngScreenItStoredAndSavesItAsAGif(bool gpib)
        {
            string file = Path.Combine(Bench.Folder, "exa" + gpib + ".gif");

            Create("EXAN9010A", gpib).SaveScreenToGifFile(file, false);

            using (Image image = Image.FromFile(file))
            {
                Assert.Equal(ImageFormat.Gif, image.RawFormat);
            }
        }

        [Fact]
        public void ExaSavesItsScreenIntoAFolderWhoseNameHasADot()
        {
            string folder = Path.Combine(Bench.Folder, "shots.v2");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "exa.png");

            Create("EXAN9010A").SaveScreenToGifFile(file, false);

            using (Image image = Image.FromFile(file))
            {
                Assert.Equal(ImageFormat.Png, image.RawFormat);
            }
        }

        [Fact]
        public void E44xxBFindsTheScreenItStoredInTheCatalogReadsItAndDeletesIt()
        {
            ISpectrumAnalyzer sa = Create("HPE4402B");
            string file = Path.Combine(Bench.Folder, "e4402b");

            sa.SaveScreenToGifFile(file, false);

            Assert.StartsWith("GIF89a", File.ReadAllText(file + ".txt"));
            ResourceManager.WriteString("SA", "MMEM:CAT? \"C:\\\"\n", this);
            Assert.DoesNotContain("SCREEN.GIF", ResourceManager.ReadString("SA", 0, this));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void R3273ReversesItsHardcopyBitmapIntoAGif(bool gpib)
        {
            string file = Path.Combine(Bench.Folder, "r3273" + gpib + ".gif");

            Create("MirodexR3273", gpib).SaveScreenToGifFile(file, true);

            using (var image = new Bitmap(file))
            {
                Assert.Equal(ImageFormat.Gif, image.RawFormat);
                Assert.InRange(image.GetPixel(0, 0).GetBrightness(), 0.9f, 1f);   // the blank (black) screen reversed: white
            }
        }
    }
}
