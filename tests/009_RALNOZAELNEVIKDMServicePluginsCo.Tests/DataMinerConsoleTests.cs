using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RALNOZA.ELNEVIK.DM.ServicePlugins.CommandLineService;
using Tests.Shared;
using Xunit;

namespace DataMinerConsole.Tests
{
    /// <summary>
    /// Starts the console program as a user does, on test-result files of this folder: a report
    /// run in its own process (the program keeps its parsed command line in static fields, one run
    /// a process), the bare start through its Main.
    /// </summary>
    public class DataMinerConsoleTests : IDisposable
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string workDir = Path.Combine(Path.GetTempPath(), "dm_" + Guid.NewGuid().ToString("N"));

        public DataMinerConsoleTests()
        {
            Directory.CreateDirectory(workDir);
        }

        public void Dispose()
        {
            Directory.Delete(workDir, true);
        }

        private static string Data(string name)
        {
            return Path.Combine(BaseDir, "Data", name);
        }

        private string OutDir
        {
            get { return Path.Combine(workDir, "out"); }
        }

        private (string Out, string Err) Run(params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(BaseDir, "009_RALNOZAELNEVIKDMServicePluginsCo.exe") + "\" " + string.Join(" ", args.Select(arg => "\"" + arg + "\"")))
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                var err = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (output, err.Result);
            }
        }

        private string[] ReadCsv(string fileName)
        {
            return File.ReadAllLines(Path.Combine(OutDir, fileName));
        }

        [Fact]
        public void StartWithoutArgumentsPrintsVersionAndHelp()
        {
            var result = ProgramEntry.Run(typeof(DataminerConsole), null);

            Assert.Contains("Dataminer.net version: ", result.Output);
            Assert.Contains("USAGE:", result.Output);
        }

        [Fact]
        public void CsvJobWritesScatterAndHistogramOfTheFormatDescriptor()
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            string[] scatter = ReadCsv("Tx_0_0_0.csv");
            Assert.Equal(",10,20.5,10,19.5", scatter[4]);
            Assert.Equal(",20,21,20,22.5", scatter[5]);
            string[] histogram = ReadCsv("Tx_0_1_0.csv");
            Assert.Equal("Column1,Power,Power_Dist", histogram[0]);
            Assert.Equal(4, histogram.Skip(1).Sum(line => int.Parse(line.Split(',')[1])));
        }

        [Fact]
        public void AutoDescriptorAndPreTransformShapeGroupedData()
        {
            // The auto descriptor plug-in reads its fixed Windows path. Under Mono that is a file of
            // that very name in the working directory (made by cp, which MONO_IOMAP does not remap);
            // with MONO_IOMAP, Mono checks that name but opens c:/Talvavan/Pritalio/... instead
            string fdPath = Path.Combine(workDir, "fd_delta.xml");
            File.Copy(Data("fd_delta.xml"), fdPath);
            string mappedFolder = Directory.CreateDirectory(Path.Combine(workDir, "c:", "Talvavan", "Pritalio")).FullName;
            File.WriteAllText(Path.Combine(mappedFolder, "AutoDescriptor.config"),
                "<AutoDescriptorConfig><AutoDescriptorConfigItem><DllName>RF_CAL.dll</DllName><Technology>WCDMA</Technology>" +
                "<FormatDescriptorPath>" + fdPath + "</FormatDescriptorPath></AutoDescriptorConfigItem></AutoDescriptorConfig>");
            var copy = new ProcessStartInfo("cp", @"c:/Talvavan/Pritalio/AutoDescriptor.config 'c:\Talvavan\Pritalio\AutoDescriptor.config'") { WorkingDirectory = workDir, UseShellExecute = false };
            using (Process process = Process.Start(copy))
                process.WaitForExit();

            Run("-autoFD", "-expr", "A,B,-", "-g", "A", Data("unit1.xml"), "-g", "B", Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog");

            string[] delta = ReadCsv("Delta_0_0_0.csv");
            Assert.Equal("Name,Power_A 0,,Power_B 1,,Power_Delta_B 1,", delta[1]);
            Assert.Equal(",10,20.5,10,19.5,10,1", delta[4]);
            Assert.Equal(",20,21,20,22.5,20,-1.5", delta[5]);
        }

        [Theory]
        [InlineData("Channel", 2, ",10,20.5,10,19.5")]
        [InlineData("Channel:=20", 1, ",20,21,20,22.5")]
        [InlineData("Channel<20", 1, ",10,20.5,10,19.5")]
        public void ChartDiscriminatorSplitsAndFiltersCharts(string discriminator, int charts, string firstRow)
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-cd", discriminator, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Equal(charts, Directory.GetFiles(OutDir, "Tx_0_0_*.csv").Length);
            Assert.Equal(firstRow, ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData(";", ";10;20.5;10;19.5")]
        [InlineData("\\t", "\t10\t20.5\t10\t19.5")]
        public void DelimiterOptionSeparatesTheCsvValues(string delimiter, string firstRow)
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-delimiter", delimiter, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Equal(firstRow, ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData(new string[0], ",20,21")]
        [InlineData(new[] { "-inv" }, ",10,20.5")]
        public void ResultsMarkedInvalidAreLeftOutUnlessIncluded(string[] options, string firstRow)
        {
            Run(new[] { Data("unit_invalid.xml") }.Concat(options).Concat(new[] { "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml") }).ToArray());

            Assert.Equal(firstRow, ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData(false, "Name,Power 0,")]
        [InlineData(true, "Name,Power 0,,Power 1,")]
        public void FolderSourceTakesSubfoldersOnlyWhenRecursive(bool recursive, string seriesRow)
        {
            string dataFolder = Path.Combine(workDir, "data");
            Directory.CreateDirectory(Path.Combine(dataFolder, "sub"));
            File.Copy(Data("unit1.xml"), Path.Combine(dataFolder, "unit1.xml"));
            File.Copy(Data("unit2.xml"), Path.Combine(dataFolder, "sub", "unit2.xml"));

            Run((recursive ? new[] { "-r" } : new string[0]).Concat(new[] { dataFolder, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml") }).ToArray());

            Assert.Equal(seriesRow, ReadCsv("Tx_0_0_0.csv")[1]);
        }

        [Fact]
        public void PluginFolderOptionReplacesTheProgramsPluginsFolder()
        {
            string emptyFolder = Directory.CreateDirectory(Path.Combine(workDir, "noplugins")).FullName;

            var result = Run(Data("unit1.xml"), "-pluginfolderpath", emptyFolder, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Contains("Using custom plugin folder path = " + emptyFolder, result.Out);
            Assert.Contains("Output plugin CSVFormatter not found", result.Err);
        }

        [Fact]
        public void UnknownOutputPluginIsReportedAndNothingWritten()
        {
            var result = Run(Data("unit1.xml"), "-o", OutDir, "-outputPlugin", "NoSuchFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Contains("Output plugin NoSuchFormatter not found", result.Err);
            Assert.False(Directory.Exists(OutDir));
        }
    }
}
