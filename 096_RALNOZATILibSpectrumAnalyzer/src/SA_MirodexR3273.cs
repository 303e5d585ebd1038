/*
 * Drives a spectrum analyzer over an IEEE 488 bus by turning each ISpectrumAnalyzer call into a
 * short text command and parsing the reply. Setters that talk to the instrument go through
 * SendCommand. It clears the interface, enables the standard event status mask the first time,
 * writes the command and then checks the event status register. Queries pass false so their reply
 * can be read before CheckESR runs. Frequencies go out as a number plus a two-letter unit suffix
 * and come back divided by 1E6, while several settings come back as small indices that switch
 * tables turn into values. Most public methods catch any exception, prefix its Source with the
 * class header and the method name, and rethrow. Trace reads and the screen capture pull binary
 * replies and convert them locally into scaled level arrays and into a GIF file.
 */
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Implements both the bus-level base class and the analyzer interface. The only per-object
    /// state is the one-time error-enable flag and the saved I/O timeout, so the ESE setup runs
    /// once for each instance rather than once per bus.
    /// </summary>
    public class SA_MirodexR3273 : IEEE488Instrument, ISpectrumAnalyzer
    {
        /// <summary>
        /// Prefix put in front of each caught exception's Source together with the method name. A
        /// failure in Preset, for example, shows Source as "SA_MirodexR3273: Preset " followed by
        /// whatever Source the exception already carried.
        /// </summary>
        private const string Header = "SA_MirodexR3273: ";
        /// <summary>
        /// False until the first SendCommand on this object writes "*ESE 255". After that no method
        /// in this class sets it back to false, so the mask is not sent again, even after Preset or
        /// Reset.
        /// </summary>
        private bool enabledErrorChecking;
        /// <summary>
        /// Holds the timeout captured by SaveIOTimeout so that RestoreIOTimeout can put it back. It
        /// only has a meaningful value after a save, and SaveScreenToGifFile is the only caller of
        /// the pair.
        /// </summary>
        private TimeSpan savedIOTimeout;

        /// <summary>
        /// Returned as a fixed constant; the instrument is not queried.
        /// </summary>
        public double MaxFreqRange
        {
            get { return 26500.0; }
        }

        public double MinFreqRange
        {
            get { return 100.0; }
        }

        /// <summary>
        /// Fixed value that no method in this class reads, so SetRefLevel and AdjustRefLevel do not
        /// hold the reference level to it.
        /// </summary>
        public double MaxRefLevel
        {
            get { return -10.0; }
        }

        public void WaitCommandComplete(int timeOutMs)
        {
            throw new Exception("Not implemented yet.");
        }

        public void SetIntoSAMode()
        {
        }

        public void SetMeasOff()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetMeasOff " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Sends IP through SendCommand with the ESR check on, so an instrument-side error shows up
        /// here as an InstrumentException raised by CheckESR.
        /// </summary>
        public void Preset()
        {
            try
            {
                SendCommand("IP");
            }
            catch (Exception err)
            {
                // Only Source is rewritten before the rethrow. The exception type and message
                // reach the caller unchanged, so callers can still catch
                // ArgumentOutOfRangeException or InstrumentException by type.
                err.Source = Header + "Preset " + err.Source;
                throw err;
            }
        }

        public void SetDetectorType(DetectionTypeOption value)
        {
            try
            {
                // Only four detector options have a command. Any other enum value reaches the
                // default branch and throws before anything is written to the bus.
                switch (value)
                {
                    case DetectionTypeOption.POS:
                        SendCommand("DET POS");
                        break;
                    case DetectionTypeOption.SMP:
                        SendCommand("DET SMP");
                        break;
                    case DetectionTypeOption.NEG:
                        SendCommand("DET NEG");
                        break;
                    // NORM is spelled NRM on the wire.
                    case DetectionTypeOption.NORM:
                        SendCommand("DET NRM");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Detector Type", value, "Unsupported detector type");
                }
            }
            catch (Exception err)
            {
                // The ArgumentOutOfRangeException from the default branch is caught here as well,
                // so it also gets the header prefix.
                err.Source = Header + "SetDetectorType " + err.Source;
                throw err;
            }
        }

        public void SetTraceType(TraceTypeOption traceType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetTraceType " + err.Source;
                throw err;
            }
        }

        public void SetRBWType(RBWType rbwType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetRBWType " + err.Source;
                throw err;
            }
        }

        public void SetFFTWidth(double fftWidth)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetFFTWidth " + err.Source;
                throw err;
            }
        }

        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetFFTWindowType " + err.Source;
                throw err;
            }
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            try
            {
                throw new Exception("Not implemented yet.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetIFFilter " + err.Source;
                throw err;
            }
        }

        public void EnableIntPreamp(bool b)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableIntPreamp " + err.Source;
                throw err;
            }
        }

        public void SetExtAmpGaindB(double gain)
        {
            try
            {
                // Writes RO followed by the gain, for example "RO 20" for 20; the reply is checked
                // through the ESR path in SendCommand.
                SendCommand("RO " + gain.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetExtAmpGaindB " + err.Source;
                throw err;
            }
        }

        public double GetExtAmpGaindB()
        {
            try
            {
                // The query is sent without the immediate ESR check so the numeric reply is read
                // first; CheckESR runs only after ReadDouble has taken the answer off the bus.
                SendCommand("RO?", false);
                double val = ReadDouble();
                CheckESR();
                return (val);
            }
            catch (Exception err)
            {
                err.Source = Header + "GetExtAmpGaindB " + err.Source;
                throw err;
            }
        }

        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Builds, for example, "CF 1.5GZ" for 1.5 with GHZ. The invariant culture keeps
                // the decimal separator a dot on any locale. SAFrequencyUnitToString throws for an
                // unlisted unit before anything is written.
                SendCommand("CF "+Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture)+ SAFrequencyUnitToString(freqUnit));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetCenterFreq " + err.Source;
                throw err;
            }
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Same shape as SetCenterFreq: 200 with KHZ becomes "SP 200KZ".
                SendCommand("SP " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + SAFrequencyUnitToString(freqUnit));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetFreqSpan " + err.Source;
                throw err;
            }
        }

        public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Start frequency uses FA; 30 with MHZ becomes "FA 30MZ".
                SendCommand("FA "+Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture)+SAFrequencyUnitToString(freqUnit));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetStartFreq " + err.Source;
                throw err;
            }
        }

        public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Stop frequency uses FB; 3 with GHZ becomes "FB 3GZ".
                SendCommand("FB " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + SAFrequencyUnitToString(freqUnit));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetStopFreq " + err.Source;
                throw err;
            }
        }

        public double GetCenterFreq()
        {
            double freq;
            try
            {
                // Query, read, then status check, in that order, as in every getter here.
                SendCommand("CF?", false);
                freq = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetCenterFreq " + err.Source;
                throw err;
            }
            // The reply is divided by 1E6, so a reply of 2400000000 returns 2400. The getters hand
            // back MHz-scaled values while the setters take an explicit unit.
            return freq / 1E6;
        }

        public double GetFreqSpan()
        {
            double freq;
            try
            {
                SendCommand("SP?", false);
                freq = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetFreqSpan " + err.Source;
                throw err;
            }
            // Scaled the same way as GetCenterFreq: a span reply of 10000000 returns 10.
            return freq / 1E6;
        }

        public double GetStartFreq()
        {
            double freq;
            try
            {
                SendCommand("FA?", false);
                freq = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetStartFreq " + err.Source;
                throw err;
            }
            // GetTraceData and SetMarker rely on this MHz scaling; GetTraceData multiplies by 1E6
            // to get back to Hz.
            return freq / 1E6;
        }

        public double GetStopFreq()
        {
            double freq;
            try
            {
                SendCommand("FB?", false);
                freq = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetStopFreq " + err.Source;
                throw err;
            }
            // Paired with GetStartFreq in GetTraceData to build the frequency axis.
            return freq / 1E6;
        }

        public void SetNumberPoints(int NumPts)
        {
            try
            {
                // Only 501 and 1001 have commands. Any other count, such as 1000, throws before a
                // command is sent and leaves the instrument unchanged.
                if (NumPts == 501)
                {
                    SendCommand("TPS");
                }
                else if (NumPts == 1001)
                {
                    SendCommand("TPL");
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Number Of Points", NumPts, "Invalid number of points (must be 501 or 1001)"); 
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "SetNumberPoints " + err.Source;
                throw err;
            }
        }

        public int GetNumberPoints()
        {
            int idx;
            int numPts;
            try
            {
                SendCommand("TP?", false);
                idx = ReadInteger();
                CheckESR();
                // The instrument reports an index rather than a count: 0 maps to 501 and 1 maps to
                // 1001, the two values SetNumberPoints accepts. Any other index throws, and
                // GetTraceData then fails with it.
                switch(idx)
                {
                    case 0: numPts = 501; break;
                    case 1: numPts = 1001; break;
                    default: throw new InstrumentException("Unknown number of points index: "+idx.ToString());
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "GetNumberPoints " + err.Source;
                throw err;
            }
            return numPts;
        }

        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            try
            {
                // Each supported unit is sent by name after AUNITS; any other enum value throws
                // before writing.
                switch (type)
                {
                    case SAAmplitudeUnit.DBM:
                        SendCommand("AUNITS DBM");
                        break;
                    case SAAmplitudeUnit.DBMV:
                        SendCommand("AUNITS DBMV");
                        break;
                    case SAAmplitudeUnit.V:
                        SendCommand("AUNITS V");
                        break;
                    case SAAmplitudeUnit.W:
                        SendCommand("AUNITS W");
                        break;
                    case SAAmplitudeUnit.DBUV:
                        SendCommand("AUNITS DBUV");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Amplitude Units Type", type, "Unsupported Amplitude Units Type");
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "SetAmplUNIT " + err.Source;
                throw err;
            }
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            SAAmplitudeUnit type;
            int idx;
            try
            {
                SendCommand("AUNITS?", false);
                idx = ReadInteger();
                // The reply is an index. 0, 1, 2, 5 and 6 map to dBm, dBmV, dBuV, W and V. Indices
                // 3 and 4 are rejected as unsupported, and anything else, negative or above 6, is
                // rejected as unknown.
                switch(idx)
                {
                    case 0:
                        type = SAAmplitudeUnit.DBM; break;
                    case 1:
                        type = SAAmplitudeUnit.DBMV; break;
                    case 2:
                        type = SAAmplitudeUnit.DBUV; break;
                    case 3:
                    case 4:
                        throw new InstrumentException("Unsupported Amplitude Units Type Index: " + idx.ToString()); 
                    case 5:
                        type = SAAmplitudeUnit.W; break;
                    case 6:
                        type = SAAmplitudeUnit.V; break;
                    default:
                        throw new InstrumentException("Unknown Amplitude Units Type Index: " + idx.ToString());
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "GetAmplUNIT " + err.Source;
                throw err;
            }
            return type;
        }

        public void SetdBperDivision(double value)
        {
            try
            {
                // Sends the value after DD as formatted by the current culture.
                SendCommand("DD "+value.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetdBperDivision " + err.Source;
                throw err;
            }
        }

        public double GetdBperDivision()
        {
            double dbperdiv;
            int idx;
            try
            {
                SendCommand("DD?", false);
                idx = ReadInteger();
                CheckESR();
                // The reply is an index into a fixed table: 0 gives 10, 1 gives 5, 2 gives 2, 3
                // gives 1 and 4 gives 0.5. SetPeakExcursion, GetPeakExcursion and GetTraceData all
                // depend on this table, so an unknown index makes them throw too.
                switch (idx)
                {
                    case 0: dbperdiv = 10.0; break;
                    case 1: dbperdiv = 5.0; break;
                    case 2: dbperdiv = 2.0; break;
                    case 3: dbperdiv = 1.0; break;
                    case 4: dbperdiv = 0.5; break;
                    default: throw new InstrumentException("Unknown dB per Division Index: " + idx.ToString());
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "GetdBperDivision " + err.Source;
                throw err;
            }
            return dbperdiv;
        }

        public void SetRefLevel(double value)
        {
            try
            {
                // Invariant culture keeps the decimal point, so -12.5 goes out as "RL -12.5".
                // AdjustRefLevel calls this on every step it takes.
                SendCommand("RL "+value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetRefLevel " + err.Source;
                throw err;
            }
        }

        public void SetRefLevelOffset(double refLvlOffset)
        {
            try
            {
                // Sends the same RO command as SetExtAmpGaindB, so both setters write one
                // instrument value and both getters read that same value back.
                SendCommand("RO " + refLvlOffset.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetRefLevelOffset " + err.Source;
                throw err;
            }
        }

        public double GetRefLevel()
        {
            try
            {
                // Returned as read, with no scaling, so it can be compared directly with
                // GetMarkerLevel in AdjustRefLevel and used as the top of the scale in
                // GetTraceData.
                SendCommand("RL?", false);
                double val = ReadDouble();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetRefLevel " + err.Source;
                throw err;
            }
        }

        public double GetRefLevelOffset()
        {
            try
            {
                // Same RO query as GetExtAmpGaindB.
                SendCommand("RO?", false);
                double val = ReadDouble();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetRefLevelOffset " + err.Source;
                throw err;
            }
        }

        public void AdjustRefLevel(double refLevel)
        {
            try
            {
                // Both values are overwritten on every pass before they are read; the initial
                // values only satisfy definite assignment.
                bool bMarkerInBounds = true;
                double dMarkerValue = -100.0;

                do
                {
                    // Waits about one full sweep for each average, with a 10 percent margin,
                    // before reading the peak. For example, a 200 ms sweep with 4 averages gives
                    // 200 * 1.1 * 4 + 0.5 = 880.5, which truncates to 880 ms. If GetNumAverage
                    // returns 0 the wait is zero.
                    Thread.Sleep((int)(GetSweepTimeMS() * 1.1 * GetNumAverage() + 0.5));
                    // Reset each pass so that the loop ends on the first pass where neither branch
                    // below changes the level.
                    bMarkerInBounds = true;
                    // Moves the marker to the highest point, then reads its level as the value to
                    // compare against the reference.
                    SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.Pos, 0.0, SAFrequencyUnit.HZ);
                    dMarkerValue =  GetMarkerLevel();

                    // The window is 70 dB below the reference. With refLevel 0 and a peak at -85
                    // the gap is 85, so refLevel becomes -10. The next pass sees 75 and moves to
                    // -20, and then 65 ends the loop. Every step repeats the full sweep wait.
                    if (refLevel - dMarkerValue > 70.0)
                    {
                        refLevel -= 10.0;
                        SetRefLevel(refLevel);
                        bMarkerInBounds = false;
                    }
                    else if (refLevel - dMarkerValue < 0.0 && refLevel <= 20)
                    {
                        // This branch raises the level only while refLevel is at most 20 before
                        // the step, so the highest level it can set is 30. Above that, a peak over
                        // the reference no longer changes anything and the loop ends.
                        refLevel += 10.0;
                        SetRefLevel(refLevel);
                        bMarkerInBounds = false;
                    }
                }while(!bMarkerInBounds);
            }
            catch (Exception err)
            {
                err.Source = Header + "AdjustRefLevel " + err.Source;
                throw err;
            }
        }

        public void SetAttLevelAuto()
        {
            try
            {
                // AA takes the attenuation back to automatic, while SetAttLevel below sets a fixed
                // value with AT.
                SendCommand("AA");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetAttLevelAuto " + err.Source;
                throw err;
            }
        }

        public void SetAttLevel(double value)
        {
            try
            {
                SendCommand("AT "+value.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetAttLevel " + err.Source;
                throw err;
            }
        }

        public double GetAttLevel()
        {
            try
            {
                // Returned as read; the value is not scaled.
                SendCommand("AT?", false);
                double val = ReadDouble();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetAttLevel " + err.Source;
                throw err;
            }
        }

        public void SetPreAmplifire(bool OnOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetPreAmplifire()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetResBWAuto()
        {
            try
            {
                // BA hands resolution bandwidth back to the instrument; SetResBW sets a fixed
                // value instead.
                SendCommand("BA");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetResBWAuto " + err.Source;
                throw err;
            }
        }

        public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
        {
            try
            {
                // Formatted like the frequency setters: 30 with KHZ becomes "RB 30KZ".
                SendCommand("RB "+rbw.ToString(System.Globalization.CultureInfo.InvariantCulture)+SAFrequencyUnitToString(freqUnit));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetResBW " + err.Source;
                throw err;
            }
        }

        public double GetResBW()
        {
            try
            {
                SendCommand("RB?", false);
                // Returned as read, without the 1E6 division that the frequency getters apply.
                double val = ReadDouble();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetResBW " + err.Source;
                throw err;
            }
        }

        public void SetVidBWAuto()
        {
            try
            {
                // VA hands video bandwidth back to the instrument.
                SendCommand("VA");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVidBWAuto " + err.Source;
                throw err;
            }
        }

        public void SetVidBW(double videoBW, SAFrequencyUnit unit)
        {
            try
            {
                // Formatted like SetResBW: 3 with KHZ becomes "VB 3KZ".
                SendCommand("VB "+videoBW.ToString(System.Globalization.CultureInfo.InvariantCulture)+SAFrequencyUnitToString(unit));
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVidBW " + err.Source;
                throw err;
            }
        }

        public double GetVidBW()
        {
            try
            {
                SendCommand("VB?", false);
                // Returned as read, without the 1E6 division that the frequency getters apply.
                double val = ReadDouble();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetVidBW " + err.Source;
                throw err;
            }
        }

        public void SetVbwRbwRatioAuto()
        {
            try
            {
                // Automatic ratio is selected by switching the fixed ratio off with "COVR OFF".
                SendCommand("COVR OFF");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVbwRbwRatioAuto " + err.Source;
                throw err;
            }
        }

        public void SetVbwRbwRatio(double ratio)
        {
            try
            {
                // Sending a number after COVR sets a fixed ratio; SetVbwRbwRatioAuto switches it
                // off again.
                SendCommand("COVR "+ratio.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVbwRbwRatio " + err.Source;
                throw err;
            }
        }

        public double GetVbwRbwRatio()
        {
            try
            {
                SendCommand("COVR?", false);
                double val = ReadDouble();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetVbwRbwRatio " + err.Source;
                throw err;
            }
        }

        public void SetAverageType(SAAverageType average)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetAverageType " + err.Source;
                throw err;
            }
        }

        public void SetNumAverage(int value)
        {
            try
            {
                // The count is written after SWPCNT. GetNumAverage reads it back, and
                // AdjustRefLevel uses it to size its wait.
                SendCommand("SWPCNT " + value.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetNumAverage " + err.Source;
                throw err;
            }
        }

        public void EnableAveraging(bool onOff)
        {
            try
            {
                // AAVG takes ON or OFF, chosen by the flag.
                if(onOff)
                    SendCommand("AAVG ON");
                else
                    SendCommand("AAVG OFF");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableAveraging " + err.Source;
                throw err;
            }
        }

        public SAAverageType GetAverageType()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "GetAverageType " + err.Source;
                throw err;
            }
        }

        public int GetNumAverage()
        {
            try
            {
                SendCommand("SWPCNT?", false);
                // Multiplies the sweep wait in AdjustRefLevel, so a larger count makes each step
                // of that loop slower.
                int val = ReadInteger();
                CheckESR();
                return val;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetNumAverage " + err.Source;
                throw err;
            }
        }

        public bool IsAverageOn()
        {
            try
            {
                SendCommand("AAVG?", false);
                int val = ReadInteger();
                CheckESR();
                // Convert.ToBoolean on an int gives false for 0 and true for any other value.
                return (Convert.ToBoolean(val));
            }
            catch (Exception err)
            {
                err.Source = Header + "IsAverageOn " + err.Source;
                throw err;
            }
        }

        public void StartAveraging()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "StartAveraging " + err.Source;
                throw err;
            }
        }

        public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetTraceAverageConfig " + err.Source;
                throw err;
            }
        }

        public double GetTraceAverageResults(int traceId)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "GetTraceAverageResults " + err.Source;
                throw err;
            }
        }

        public void SetSweepTimeAuto()
        {
            try
            {
                // AS returns sweep time to automatic.
                SendCommand("AS");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetSweepTimeAuto " + err.Source;
                throw err;
            }
        }

        public void SetSweepTimeMS(double time)
        {
            try
            {
                // The value is sent in milliseconds with an MS suffix; 50 becomes "SW 50MS".
                SendCommand("SW "+time.ToString()+"MS");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetSweepTimeMS " + err.Source;
                throw err;
            }
        }

        public double GetSweepTimeMS()
        {
            try
            {
                SendCommand("SW?", false);
                double val = ReadDouble();
                CheckESR();
                // The reply is multiplied by 1000, so 0.05 is returned as 50; AdjustRefLevel feeds
                // this straight into Thread.Sleep.
                return val * 1000.0;
            }
            catch (Exception err)
            {
                err.Source = Header + "GetSweepTimeMS " + err.Source;
                throw err;
            }
        }

        public void SetSingleSweep()
        {
            try
            {
                // Fixed mnemonic with the ESR check; no parameters.
                SendCommand("SI");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetSingleSweep " + err.Source;
                throw err;
            }
        }

        public void SetContinuousSweep()
        {
            try
            {
                // Fixed mnemonic with the ESR check; no parameters.
                SendCommand("SN");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetContinuousSweep " + err.Source;
                throw err;
            }
        }

        public void StartSweep()
        {
            try
            {
                // Fixed mnemonic with the ESR check. It returns once the command is written and
                // status is clean, not when the sweep ends; AdjustRefLevel waits on its own for
                // that.
                SendCommand("SR");
            }
            catch (Exception err)
            {
                err.Source = Header + "StartSweep " + err.Source;
                throw err;
            }
        }

        public void SetMarkerMode(MarkerMode markerMode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
        {
            try
            {
                // The range check runs before the mode switch, so even FREE or LINE with a level
                // of 11 throws and sends nothing.
                if (traceLevel < 0 || traceLevel > 10)
                    throw new ArgumentOutOfRangeException("Trace Level", traceLevel, "Trace Level out of range (must be 0-10)"); 

                switch (triggerMode)
                {
                    case VideoTriggerMode.FREE:
                        SendCommand("TRGSRC FREE");
                        break;
                    case VideoTriggerMode.LINE:
                        SendCommand("TRGSRC LINE");
                        break;
                    case VideoTriggerMode.EXTERNAL:
                        SendCommand("TRGSRC EXT");
                        // Slope is sent only for EXTERNAL and VIDEO; the other modes ignore
                        // positiveSlope.
                        if (positiveSlope)
                            SendCommand("TRGSLP RISE");
                        else
                            SendCommand("TRGSLP FALL");
                        break;
                    case VideoTriggerMode.VIDEO:
                        SendCommand("TRGSRC VIDEO");
                        // Maps the 0 to 10 level onto 100 down to 0. Level 3 sends "TRGLVL 70",
                        // level 0 sends 100 and level 10 sends 0. traceLevel is used only in this
                        // branch.
                        SendCommand("TRGLVL " + Convert.ToString(100.0 - traceLevel * 10));
                        if (positiveSlope)
                            SendCommand("TRGSLP RISE");
                        else
                            SendCommand("TRGSLP FALL");
                        break;
                    case VideoTriggerMode.RFBURST:
                        SendCommand("TRGSRC RF");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Trigger Mode", triggerMode, "Unsupported trigger mode");
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "SetVideoTriggerMode " + err.Source;
                throw err;
            }
        }

        public double GetVideoTriggerLevel()
        {
            double trigLvl;
            try
            {
                SendCommand("TRGLVL?", false);
                trigLvl = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetVideoTriggerLevel " + err.Source;
                throw err;
            }
            // The inverse of the mapping in SetVideoTriggerMode: a reply of 70 gives (100 - 70) /
            // 10 = 3.
            return (100.0 - trigLvl) / 10.0;
        }

        public void AssignMarkerToTrace(int trace, int marker)
        {
            try
            {
                // Only marker 1 is accepted, and it is checked before the trace, so a bad marker
                // fails first even when the trace is also invalid.
                if(marker != 1)
                    throw new ArgumentOutOfRangeException("Marker", marker, "Invalid marker: "+marker.ToString());

                // Trace 1 maps to TRA and trace 2 to TRB; the same numbering is used by
                // GetTraceData.
                switch(trace)
                {
                    case 1:
                        SendCommand("MKTRACE TRA"); break;
                    case 2:
                        SendCommand("MKTRACE TRB"); break;
                    default:
                        throw new ArgumentOutOfRangeException("Trace ID", trace, "Invalid trace ID: "+trace.ToString());
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "AssignMarkerToTrace " + err.Source;
                throw err;
            }
        }

        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            try
            {
                // frequency and unit are read only in the USER_DEFINED_FREQUENCY branch; the other
                // positions ignore them.
                switch (absolutePosition)
                {
                    case SAAbsolutePosition.PEAK:
                        // An offset with no case here leaves the inner switch without sending
                        // anything and without throwing.
                        switch (offSet)
                        {
                            case SAPositionOffset.Pos:
                                SendCommand("PS");
                                break;
                            case SAPositionOffset.HalfSpan:
                                SendCommand("NXP");
                                break;
                            case SAPositionOffset.HalfSpanRight:
                                SendCommand("NXR");
                                break;
                            case SAPositionOffset.HalfSpanLeft:
                                SendCommand("NXL");
                                break;
                            case SAPositionOffset.OneSpanRight:
                                SendCommand("NXR");
                                break;
                            case SAPositionOffset.OneSpanLeft:
                                SendCommand("NXL");
                                break;
                        }
                        break;
                    case SAAbsolutePosition.MIN:
                        // Only Pos and HalfSpan have commands for MIN; any other offset sends
                        // nothing and raises no error.
                        switch (offSet)
                        {
                            case SAPositionOffset.Pos:
                                SendCommand("MIS");
                                break;
                            case SAPositionOffset.HalfSpan:
                                SendCommand("NXM");
                                break;
                        }
                        break;
                    case SAAbsolutePosition.AbsStartFreq:
                        // Positions the marker at the value GetStartFreq returns, which is in
                        // MHz, hence the MZ unit.
                        SendCommand("MK " + GetStartFreq().ToString(System.Globalization.CultureInfo.InvariantCulture) + "MZ");
                        break;
                    case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
                        // Example: 100.5 with MHZ becomes "MK 100.5MZ".
                        SendCommand("MK " + frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + SAFrequencyUnitToString(unit));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Absolute Position", absolutePosition, "Unsupported absolute position");
                }
            }
            catch(Exception err)
            {
                err.Source = Header + "SetMarker " + err.Source;
                throw err;
            }
        }

        public double GetMarkerLevel()
        {
            double val;
            try
            {
                // Returned as read in the current amplitude unit. AdjustRefLevel compares it
                // directly with the reference level.
                SendCommand("ML?", false);
                val = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetMarkerLevel " + err.Source;
                throw err;
            }
            return val;
        }

        public double GetMarkerFreq()
        {
            double val;
            try
            {
                SendCommand("MF?", false);
                val = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetMarkerFreq " + err.Source;
                throw err;
            }
            // Scaled like the other frequency getters: a reply of 915000000 returns 915.
            return val / 1E6;
        }

        public void SetPeakExcursion(double excursion)
        {
            try
            {
                // Despite its name, dbperdiv holds the excursion in divisions. 6 at 10 per
                // division gives 0.6, which is sent as "DY 0.6".
                double dbperdiv = excursion / GetdBperDivision();
                // The accepted range is 0.1 to 10 divisions, so at 10 per division only excursions
                // from 1 to 100 pass. Two queries run before this check, so a rejected value has
                // already cost bus traffic.
                if (dbperdiv < 0.1 || dbperdiv > 10.0)
                    throw new ArgumentOutOfRangeException("Excursion", excursion, "Invalid excursion (exursion / GetdBperDivision() must be >= 0.1 and <= 10.0)"); 
                SendCommand("DY " + dbperdiv.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetPeakExcursion " + err.Source;
                throw err;
            }
        }

        public double GetPeakExcursion()
        {
            double val;
            try
            {
                SendCommand("DY?", false);
                val = ReadDouble();
                CheckESR();
            }
            catch (Exception err)
            {
                err.Source = Header + "GetPeakExcursion " + err.Source;
                throw err;
            }
            // Converts divisions back using the scale the instrument shows now. A stored 0.6 read
            // at 5 per division returns 3, so changing the scale changes the result.
            return val * GetdBperDivision();
        }

        public void SetPeakThreshold(double threshold)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetPeakThreshold " + err.Source;
                throw err;
            }
        }

        public double GetPeakThreshold()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "GetPeakThreshold " + err.Source;
                throw err;
            }
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "MeasureNoiseLikeSignalWMarkerPairs " + err.Source;
                throw err;
            }
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableNoiseMarker " + err.Source;
                throw err;
            }
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            try
            {
                // SG takes ON or OFF, chosen by the flag.
                if (onOff)
                    SendCommand("SG ON");
                else
                    SendCommand("SG OFF");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableMarkerSignalTracking " + err.Source;
                throw err;
            }
        }

        public bool IsMarkerSignalTrackingOn()
        {
            try
            {
                SendCommand("SG?", false);
                int val = ReadInteger();
                CheckESR();
                // Any nonzero reply counts as on.
                return (Convert.ToBoolean(val));
            }
            catch (Exception err)
            {
                err.Source = Header + "IsMarkerSignalTrackingOn " + err.Source;
                throw err;
            }
        }

        public bool LoadCorrectionData(int id, string fname)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "LoadCorrectionData " + err.Source;
                throw err;
            }
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            try
            {
                // Only id 1 is accepted. The command sent is the same CR ON or CR OFF that
                // ApplySelectedCorrectionSets writes without any id check.
                if(id != 1)
                    throw new ArgumentOutOfRangeException("ID", id, "Correction set ID out of range (must be 1)");

                if (onoff)
                    SendCommand("CR ON");
                else
                    SendCommand("CR OFF");
            }
            catch (Exception err)
            {
                err.Source = Header + "SelectCorrectionSet " + err.Source;
                throw err;
            }
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            try
            {
                // Sends the same CR switch as SelectCorrectionSet, with no id involved.
                if (onoff)
                    SendCommand("CR ON");
                else
                    SendCommand("CR OFF");
            }
            catch (Exception err)
            {
                err.Source = Header + "ApplySelectedCorrectionSets " + err.Source;
                throw err;
            }
        }

        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            try
            {
                double[] freq, val;
                // Frequencies come back in Hz and levels in the scale built by GetTraceData; the
                // array length is 501 or 1001.
                GetTraceData(out freq, out val, traceId);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < freq.Length; i++)
                {
                    // One "frequency,level" line per point, with no header row, formatted in the
                    // current culture.
                    sb.AppendLine(freq[i].ToString() + "," + val[i].ToString());
                }
                // WriteAllText replaces an existing file at namePC.
                File.WriteAllText(namePC, sb.ToString());
           }
            catch (Exception err)
            {
                err.Source = Header + "SaveTraceToCsvFile " + err.Source;
                throw err;
            }
        }

        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            freqList = null;
            valueList = null;
            try
            {
                // Always reads trace 1. The array length comes from the instrument's point count,
                // not from numPts.
                GetTraceData(out freqList, out valueList, 1);
            }
            catch (Exception err)
            {
                err.Source = Header + "GetTrace " + err.Source;
                throw err;
            }
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            FileStream filestream = null;
            try
            {
                // Captures the current timeout before it is changed, so that the finally block can
                // put it back whatever happens below.
                SaveIOTimeout();
                // Both settings are sent before the BMP query, so the image that comes back
                // reflects them.
                SendCommand("HCIMAG COL");
                SendCommand("HCCMPRS OFF");

                // The 10 second timeout covers the large binary reply; the finally block restores
                // the saved one.
                base.IOTimeout = new TimeSpan(0, 0, 10);
                SendCommand("BMP?", false);
                // Reads at most 500000 bytes in one call; the bytes are written to disk as
                // received.
                byte[] result = Read(500000);
                // GetUpperBound(0) + 1 equals result.Length for this one-dimensional array.
                int totalBytesRead = result.GetUpperBound(0) + 1;
                // GetTempFileName creates an empty file and returns its path; FileMode.Create
                // below truncates and reuses it.
                string tempFile = System.IO.Path.GetTempFileName();
                filestream = File.Open(tempFile, FileMode.Create);
                filestream.Write(result, 0, totalBytesRead);
                // Closed and set to null before the Bitmap opens the same file, so the finally
                // block does not close it a second time.
                filestream.Close();
                filestream = null;
                // The Bitmap constructor decodes whatever format the received bytes hold, and
                // throws if they do not form an image.
                Image img = new Bitmap(tempFile);
                if (reverseBitmap)
                {
                    Bitmap bmp = new Bitmap(img);
                    // Locking with Format24bppRgb gives three bytes per pixel whatever the source
                    // format, which the byte loop below relies on.
                    BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    unsafe
                    {
                        byte* p = (byte*)(void*)bmpData.Scan0;
                        // Rows are padded to the stride. A width of 101 uses 303 bytes while the
                        // stride is 304, so one byte is skipped at the end of each row.
                        int padding = bmpData.Stride - bmpData.Width * 3;
                        for (int i = 0; i < bmpData.Height; i++)
                        {
                            // Each colour byte is replaced by 255 minus itself, so 0x00 becomes
                            // 0xFF and 0x30 becomes 0xCF, inverting every pixel.
                            for (int j = 0; j < bmpData.Width * 3; j++)
                            {
                                *p = (byte)(0xff - *p);
                                p++;
                            }
                            p += padding;
                        }
                    }
                    // Unlocking copies the changed bytes back into bmp; img then points at the
                    // inverted copy.
                    bmp.UnlockBits(bmpData);
                    img = bmp;
                }
                // GDI+ encodes the result as GIF at namePC, overwriting any existing file.
                img.Save(namePC, ImageFormat.Gif);
            }
            catch (Exception err)
            {
                err.Source = Header + "SaveScreenToGifFile " + err.Source;
                throw err;
            }
            finally
            {
                // Runs on success and on failure alike. It restores the timeout and closes the
                // stream only if an exception left it open between the File.Open and Close calls.
                RestoreIOTimeout();
                if (filestream != null)
                    filestream.Close();
            }
        }

        public void SetRadioStandard(RadioStandard RadioStd)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetRadioStandard " + err.Source;
                throw err;
            }
        }

        public RadioStandard GetRadioStandard()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "GetRadioStandard " + err.Source;
                throw err;
            }
        }

        public void SetDisplayLineLevel(double value)
        {
            try
            {
                // The same DL mnemonic serves both the level here and the ON/OFF switch in
                // EnableDisplayLine.
                SendCommand("DL "+value.ToString());
            }
            catch (Exception err)
            {
                err.Source = Header + "SetDisplayLineLevel " + err.Source;
                throw err;
            }
        }

        public void EnableDisplayLine(bool onOff)
        {
            try
            {
                // DL followed by ON or OFF.
                if (onOff)
                    SendCommand("DL ON");
                else
                    SendCommand("DL OFF");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableDisplayLine " + err.Source;
                throw err;
            }
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            try
            {
                // Options starting with A drive trace A commands and options starting with B drive
                // trace B. The Min options send their own ON form, and any other option throws
                // before writing.
                switch (DisplayType)
                {
                    case DisplayOption.AMax_Write:
                        SendCommand("AW");
                        break;
                    case DisplayOption.AMax:
                        SendCommand("AV");
                        break;
                    case DisplayOption.AMax_Blank:
                        SendCommand("AB");
                        break;
                    case DisplayOption.AMax_MaxHold2:
                        SendCommand("AM");
                        break;
                    case DisplayOption.AMax_Min:
                        SendCommand("AMIN ON");
                        break;
                    case DisplayOption.BMax_Write:
                        SendCommand("BW");
                        break;
                    case DisplayOption.BMax:
                        SendCommand("BV");
                        break;
                    case DisplayOption.BMax_Blank:
                        SendCommand("BB");
                        break;
                    case DisplayOption.BMax_MaxHold2:
                        SendCommand("BM");
                        break;
                    case DisplayOption.BMax_Min:
                        SendCommand("BMIN ON");
                        break;
		        default:
                        throw new ArgumentOutOfRangeException("Display Option", DisplayType, "Unsupported display option");
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "SetDisplayType " + err.Source;
                throw err;
            }
        }

        public DisplayOption GetDisplayType()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "GetDisplayType " + err.Source;
                throw err;
            }
        }

        public void DisplayTitle(string title)
        {
            try
            {
                // The title is appended verbatim after "LON ", with no quoting or length check.
                SendCommand("LON "+title);
            }
            catch (Exception err)
            {
                err.Source = Header + "DisplayTitle " + err.Source;
                throw err;
            }
        }

        public void SetLimitLine(string fileName)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetLimitLine " + err.Source;
                throw err;
            }
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetLimitLine " + err.Source;
                throw err;
            }
        }

        public void DisplayLimitLine(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "DisplayLimitLine " + err.Source;
                throw err;
            }
        }
        
        public void EnableLimitLineTesting(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableLimitLineTesting " + err.Source;
                throw err;
            }
        }

        public bool QueryLimitLineResult()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "QueryLimitLineResult " + err.Source;
                throw err;
            }
        }

        public void SetLLMargin(double margin)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "SetLLMargin " + err.Source;
                throw err;
            }
        }

        public void EnableLLMarginTesting(bool onOff)
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "EnableLLMarginTesting " + err.Source;
                throw err;
            }
        }

        public bool QueryLLMarginResult()
        {
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception err)
            {
                err.Source = Header + "QueryLLMarginResult " + err.Source;
                throw err;
            }
        }

        private void SendCommand(string commandString)
        {
            // The default path checks ESR straight after the write, which suits commands that
            // produce no reply.
            SendCommand(commandString, true);
        }

        private void SendCommand(string commandString, bool checkESR)
        {
            // Clear runs before every write, including each query.
            base.Clear();
            // "*ESE 255" enables all eight standard event status bits, so the register CheckESR
            // reads can flag any event. The flag keeps this to one write per object.
            if (!enabledErrorChecking)
            {
                WriteString("*ESE 255");
                enabledErrorChecking = true;
            }
            WriteString(commandString);
            // Queries pass false because their reply has to be read before status is checked.
            if (checkESR)
                CheckESR();
        }

        private void CheckESR()
        {
            byte val = GetESR();
            // 60 is 0x3C and selects bits 2 through 5. A register value of 0x01 passes, while 0x24
            // throws.
            if((val & 60) != 0)
            {
                //ERR_REG 0x20, DV_REG 0x10, QY_REG 0x08, QE_REG 0x04
                WriteString("SYSTEM:ERROR:NEXT?");
                // Removes a literal quote-backslash-n sequence and then any remaining quotes. A
                // reply of -113,"Undefined header" becomes -113,Undefined header.
                string errString = ReadString().Replace("\"\\n", "").Replace("\"", "");
                // The message holds the register value in hex and the cleaned error text; it is
                // thrown as InstrumentException.
                throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error.\r\nSYSTEM:NEXT:ERROR? indicates {1}", val, errString));
            }
        }

        private string SAFrequencyUnitToString(SAFrequencyUnit frequency)
        {
            // Two-letter suffixes are appended directly to the number with no space; an unlisted
            // unit throws before any caller writes.
            switch (frequency)
            {
                case SAFrequencyUnit.HZ:
                    return "HZ";
                case SAFrequencyUnit.KHZ:
                    return "KZ";
                case SAFrequencyUnit.MHZ:
                    return "MZ";
                case SAFrequencyUnit.GHZ:
                    return "GZ";
                default:
                    throw new ArgumentOutOfRangeException("Frequency Unit", frequency, "Unsupported frequency unit"); 
            }
        }

        private void SaveIOTimeout()
        {
            // Must be called before RestoreIOTimeout; otherwise the restore writes back the
            // field's default value.
            savedIOTimeout = base.IOTimeout;
        }

        private void RestoreIOTimeout()
        {
            base.IOTimeout = savedIOTimeout;
        }

        private void GetTraceData(out double[] freqList, out double[] valueList, int traceId)
        {
            freqList = null;
            valueList = null;
            // Queried before the try block, so a failure here carries the GetNumberPoints source
            // without the GetTraceData prefix.
            int numPts = GetNumberPoints();
            try
            {
                // Trace 1 reads TBA and trace 2 reads TBB, matching AssignMarkerToTrace. Any other
                // id throws before a query is sent.
                if (traceId == 1)
                    SendCommand("TBA?", false);
                else if (traceId == 2)
                    SendCommand("TBB?", false);
                else
                    throw new ArgumentOutOfRangeException("Trace ID", traceId, "Invalid trace ID: " + traceId.ToString());
                // The binary reply is read straight after the trace query, before the queries
                // below write commands of their own.
                byte[] data = Read(500000);
                int len = data.Length;
                // Each point takes two bytes, so 501 points must give exactly 1002 bytes and 1001
                // points 2002; any other length throws.
                if (len != 2 * numPts)
                    throw new InstrumentException("Unexpected number of bytes: " + len.ToString());
                // The start and stop getters return MHz, so multiplying by 1E6 puts the frequency
                // axis back into Hz.
                double f0 = GetStartFreq() * 1E6;
                double f1 = GetStopFreq() * 1E6;
                // Points are spread evenly from start to stop inclusive. 0 to 1 GHz with 501
                // points gives a step of 2 MHz and a last point of exactly 1 GHz.
                double step = (f1 - f0) / Convert.ToDouble(numPts - 1);
                double refLevel = GetRefLevel();
                double dbperdiv = GetdBperDivision();
                freqList = new double[numPts];
                valueList = new double[numPts];
                // i moves two bytes at a time, and i / 2 is the point index.
                for (int i = 0; i < len; i += 2)
                {
                    freqList[i / 2] = f0 + step * (i / 2);
                    // The high byte comes first: bytes 0x20 and 0x00 give 8192.
                    valueList[i / 2] = data[i + 1] + data[i] * 256;
                    // Scales the raw count onto ten divisions below the reference. With 10 per
                    // division and a reference of 0, a raw 1792 gives -100, 8192 gives -50 and
                    // 14592 gives 0.
                    valueList[i / 2] = (valueList[i / 2] - 1792) / 12800.0 * (dbperdiv * 10.0) - (dbperdiv * 10.0) + refLevel;
                }
            }
            catch (Exception err)
            {
                err.Source = Header + "GetTraceData " + err.Source;
                throw err;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an ISpectrumAnalyzer
        /// reference; it forwards to the base Reset.
        /// </summary>
        void ISpectrumAnalyzer.Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// Throws NotSupportedException on every call, as do the four methods that follow.
        /// </summary>
        public void SetMarkerWidth(MarkerNumber marker, double widthKHz)
        {
            throw new NotSupportedException();
        }

        public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
        {
            throw new NotSupportedException();
        }

        public void SetOptmizedRefLevel()
        {
            throw new NotSupportedException();
        }

        public void SetTriggerDelay(double seconds)
        {
            throw new NotSupportedException();
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new NotSupportedException();
        }
    }
}
