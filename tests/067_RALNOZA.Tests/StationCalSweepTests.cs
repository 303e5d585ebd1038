using System;
using System.IO;
using RALNOZA.CalManager;
using RALNOZA.TestResource;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.Tests
{
    /// <summary>
    /// The station calibration of a path: the cal manager sweeps the generator over the path's band,
    /// reads the power meter at each point and writes the loss (generator level less the reading) to
    /// the station's cal file.
    /// </summary>
    public class StationCalSweepTests
    {
        /// <summary>The bench (generator, meter), the path's definition and the manager set up for the RX0 path.</summary>
        private QTAStationCalMgr SetUp(out string calFile, string sgModel = "HPE4438C", string sgExtra = "")
        {
            Bench.Load(Bench.Visa32Instrument("CalSG", sgModel, "095_ralnozatilibsignalgenerator.dll", Bench.NewResource(), sgExtra)
                + Bench.Visa32Instrument("CalPM", "GIG8651A", "087_ralnozatilibpowermeter.dll", Bench.NewResource()));
            ResourceManager.WriteString("CalPM", "FETCH -13.5\n", this);   // what reaches the meter through the path
            string pathDef = System.IO.Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_pathdef.xml");
            File.WriteAllText(pathDef, "<root><GlobalResourceID><SGResourceID>CalSG</SGResourceID><PMResourceID>CalPM</PMResourceID></GlobalResourceID>"
                + "<PathList><Path><NAME>CBMain_RX0</NAME><ID>10</ID><CalInstrumentType>PM</CalInstrumentType><UseCalCable>false</UseCalCable>"
                + "<MaxValue>30</MaxValue><MinValue>0</MinValue><MaxVerifyDelta>1</MaxVerifyDelta><InitSigGenLevel>-10</InitSigGenLevel>"
                + "<InstructionsList><Instruction>Connect the meter to the RX0 cable</Instruction></InstructionsList></Path></PathList></root>");
            calFile = System.IO.Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_cal.xml");
            return new QTAStationCalMgr
            {
                InsConfigFileName = ResourceManager.ConfigFileName, PathDefConfigFileName = pathDef, CalDataFileName = calFile,
                CalPath = QTAStationCalPath.CBMain_RX0, BandClass = QTABandClassOption.StartStopStep, SSSFREQ = "800;850;25", WritePathLossData = true
            };
        }

        [Fact]
        public void StationCalTestWritesTheMeasuredLossOfEachPoint()
        {
            string calFile;
            QTAStationCalMgr mgr = SetUp(out calFile);
            Assert.True(mgr.Initialize(true));
            Assert.True(mgr.StationCalTest());

            PathList written = new CalData().loadCalData(calFile);
            Assert.Equal("CBMain_RX0", written.XmlPath[0].NAME);
            Assert.Equal(new double[] { 800, 825, 850 }, written.XmlPath[0].DList.Data.ConvertAll(d => d.Frequency).ToArray());
            Assert.All(written.XmlPath[0].DList.Data, d => Assert.Equal(3.5, d.LossValue));
            Assert.Equal(3.5, QTAStationCalMgr.GetPathLoss(QTAStationCalPath.CBMain_RX0, 830), 2);
        }

        [Fact]
        public void StationCalTestWithAFractionalStepMeasuresTheStopFrequencyOnce()
        {
            string calFile;
            QTAStationCalMgr mgr = SetUp(out calFile);
            mgr.SSSFREQ = "2400;2401;0.1";   // the summed steps land just below 2401
            Assert.True(mgr.Initialize(true));
            Assert.True(mgr.StationCalTest());

            double[] written = new CalData().loadCalData(calFile).XmlPath[0].DList.Data.ConvertAll(d => d.Frequency).ToArray();
            Assert.Equal(11, written.Length);
            Assert.Equal(2401, written[10], 2);
        }

        [Fact]
        public void AStepAfterTheCalFileIsSetAgainStillEndsWithItsResult()
        {
            string calFile;
            QTAStationCalMgr mgr = SetUp(out calFile);
            // A file in the working folder: a second calibration archives the old file into an
            // Archive folder beside it, which the manager finds by splitting the name at backslashes.
            mgr.CalDataFileName = System.IO.Path.GetFileName(calFile);
            Assert.True(mgr.Initialize(true));
            Assert.True(mgr.StationCalTest());   // writes the cal file
            Assert.True(mgr.SetStationCalDataFileName());

            System.Threading.Tasks.Task<bool> step = System.Threading.Tasks.Task.Run(() => mgr.StationCalTest());
            bool ended = step.Wait(30000);
            if (!ended)
            {
                // the operator aborts a step that never ends
                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("QSPR_ABORT", "True");
                step.Wait();
                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("QSPR_ABORT", "False");
            }
            Assert.True(ended);
            Assert.True(step.Result);
        }

        [Fact]
        public void StationCalTestOnACallboxGeneratorTakesTheMainPathFromItsMainConnector()
        {
            string calFile;
            QTAStationCalMgr mgr = SetUp(out calFile, "AnritsuMT8820", "<OptionalConfigInfoList><InfoItem Name=\"Standard\" Value=\"WCDMA\" /></OptionalConfigInfoList>");
            ResourceManager.WriteString("CalSG", "STDSEL WCDMA\n", this);   // the call box is in WCDMA
            Assert.True(mgr.Initialize(true));
            Assert.True(mgr.StationCalTest());

            ResourceManager.WriteString("CalSG", "RFOUT?\n", this);
            Assert.Equal("MAIN", ResourceManager.ReadString("CalSG", 0, this).TrimEnd('\n'));
            Assert.All(new CalData().loadCalData(calFile).XmlPath[0].DList.Data, d => Assert.Equal(3.5, d.LossValue));
        }

        [Fact]
        public void GetInstructionsShowsThePathsInstructionsToTheOperator()
        {
            string calFile;
            QTAStationCalMgr mgr = SetUp(out calFile);
            Assert.True(mgr.Initialize(true));
            int boxes = 0;
            System.Windows.Forms.Timer dismiss = new System.Windows.Forms.Timer { Interval = 200 };   // the operator reads the box
            dismiss.Tick += delegate
            {
                foreach (System.Windows.Forms.Form open in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms)))
                {
                    boxes++;
                    open.Close();
                }
            };
            dismiss.Start();
            bool shown = mgr.GetInstructions();
            dismiss.Dispose();
            Assert.True(shown);
            Assert.Equal(1, boxes);
        }
    }
}
