using System;
using System.IO;
using RALNOZA.CalManager;
using RALNOZA.TestResource;
using Xunit;

namespace RALNOZA.Tests
{
    /// <summary>
    /// The station calibration test resource: assigning a loss to a path, and the loss lookups the
    /// test suites make with the station cal file.
    /// </summary>
    public class StationCalTests
    {
        private static string NewFolder()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cal" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A QTA cal file with one path: 1.0 dB at 800 MHz, 2.0 dB at 900 MHz, plus additional loss.</summary>
        private static string WriteCalFile(string folder, double additionalLoss)
        {
            PathList list = new PathList();
            RALNOZA.CalManager.Path path = new RALNOZA.CalManager.Path { NAME = "CBMain_RX0", ID = 10, AdditionalLoss = additionalLoss };
            path.DList.Data.Add(new Data { Frequency = 800, LossValue = 1.0 });
            path.DList.Data.Add(new Data { Frequency = 900, LossValue = 2.0 });
            list.XmlPath.Add(path);
            string file = System.IO.Path.Combine(folder, "StationCal.xml");
            new CalData { Type = CalData.CalDataType.QTACalData }.saveCalData(file, list);
            return file;
        }

        [Fact]
        public void InputAdditionalLossWritesTheSweepToANewCalFile()
        {
            string file = System.IO.Path.Combine(NewFolder(), "Cal.xml");
            QTAStationCalMgr mgr = new QTAStationCalMgr();
            mgr.AddLossPath = QTAAdditionalLossPath.AdditionalLoss_RX0;
            mgr.BandClass = QTABandClassOption.StartStopStep;
            mgr.SSSFREQ = "800;850;20";
            mgr.WritePathLossData = true;
            mgr.CalDataFileName = file;

            Assert.True(mgr.InputAdditionalLoss(3.5));

            PathList written = new CalData().loadCalData(file);
            Assert.Equal(new double[] { 800, 820, 840, 850 }, written.XmlPath[0].DList.Data.ConvertAll(d => d.Frequency).ToArray());
            Assert.Equal(3.5, QTAStationCalMgr.GetAdditionalPathLoss(QTAAdditionalLossPath.AdditionalLoss_RX0, 830));
        }

        [Theory]
        [InlineData(830, 0.0, 1.3, 30)]   // between points: linear, delta to the nearer point
        [InlineData(870, 0.0, 1.7, 30)]
        [InlineData(900, 0.0, 2.0, 0)]    // on a point
        [InlineData(830, 0.5, 1.8, 30)]   // the path's additional loss is added
        public void GetPathLossInterpolatesBetweenCalPoints(double freq, double additionalLoss, double expected, double expectedDelta)
        {
            QTAStationCalMgr.StationCalDataFileName = WriteCalFile(NewFolder(), additionalLoss);
            double delta;
            Assert.Equal(expected, QTAStationCalMgr.GetPathLoss("CBMain_RX0", freq, out delta), 2);
            Assert.Equal(expectedDelta, delta);
        }

        [Theory]
        [InlineData("CBMain_RX0", 950)]     // outside the calibrated range
        [InlineData("Jammer1_RX0", 850)]    // path not in the file
        public void GetPathLossRefusesWhatTheFileDoesNotHold(string pathName, double freq)
        {
            QTAStationCalMgr.StationCalDataFileName = WriteCalFile(NewFolder(), 0);
            Assert.Throws<SystemException>(() => QTAStationCalMgr.GetPathLoss(pathName, freq));
        }

        [Fact]
        public void ConvertedCalDbFileGivesTheSameLosses()
        {
            string folder = NewFolder();
            string file = WriteCalFile(folder, 0.5);
            QTAStationCalMgr mgr = new QTAStationCalMgr();

            Assert.True(mgr.ConvertQtaCalFileToCalDB_NET(file));

            string converted = System.IO.Path.Combine(folder, "StationCal(converted).xml");
            CalData calData = new CalData();
            PathList list = calData.loadCalData(converted);
            Assert.Equal(CalData.CalDataType.CalDB_NET, calData.Type);
            QTAStationCalMgr.StationCalDataFileName = converted;
            Assert.Equal(1.8, QTAStationCalMgr.GetPathLoss(QTAStationCalPath.CBMain_RX0, 830), 2);
        }

        [Fact]
        public void PathLossCsvIsRecordedIntoTheCalFileAndBackOut()
        {
            string folder = NewFolder();
            QTAStationCalMgr mgr = new QTAStationCalMgr
            {
                PathLossFileName = System.IO.Path.Combine(folder, "loss.csv"),
                CallTestRFCalDataFileName = System.IO.Path.Combine(folder, "CallTest.xml")
            };
            File.WriteAllText(mgr.PathLossFileName, "Freq,Loss\n800,1.5\n900,2.5\n");
            Assert.True(mgr.RecordPathLossFromFile("CBMain_RX0", 10));
            File.Delete(mgr.PathLossFileName);
            Assert.True(mgr.RecordPathLossToFile("cbmain_rx0"));
            Assert.Equal(new[] { "800,1.5", "900,2.5" }, File.ReadAllLines(mgr.PathLossFileName));
            Assert.False(mgr.RecordPathLossToFile("Jammer1_RX0"));
        }

        [Fact]
        public void SetAdditionalLossIsWhatGetAdditionalLossReadsBack()
        {
            // A file in the working folder: the manager archives the old file into an Archive folder
            // beside it, which it finds by splitting the name at backslashes.
            QTAStationCalMgr mgr = new QTAStationCalMgr { CalDataFileName = WriteCalFile("", 0), CalPath = QTAStationCalPath.CBMain_RX0, AdditionalLoss = 0.75 };
            Assert.True(mgr.SetStationCalDataFileName());
            Assert.True(mgr.SetAdditionalLoss());
            mgr.AdditionalLoss = 0;
            Assert.Equal(0.75, mgr.GetAdditionalLoss());
            Assert.Equal(1.3 + 0.75, QTAStationCalMgr.GetPathLoss(QTAStationCalPath.CBMain_RX0, 830), 2);
        }
    }
}
