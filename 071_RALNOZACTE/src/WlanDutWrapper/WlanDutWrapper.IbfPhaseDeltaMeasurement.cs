/*
 * Measures per-chain receive phase offsets for IBF calibration: it captures ADC I/Q samples from
 * the DUT, turns them into complex samples and passes them to IbfCalcPhaseDelta or
 * IbfCalcPhaseDelta8. Each test runs in two passes, chosen by RxGain0Enable, and the passes hand
 * results to each other through QTM global variables. The chain0-enabled pass publishes its phases
 * as pXX values and reads pXY values, while the chain0-disabled pass publishes pXY values and
 * reads the pXX values. Phase deltas are differences between the two passes' phases; they are
 * returned through phaseDelta and also published as pd values. Values cross between passes as
 * strings formatted with "#.##", so they are rounded to two decimals, and
 * WlanIBFPhaseDeltaMeasurement works on phase slots 0..3 while WlanIBFPhaseDeltaMeasurement8 works
 * on slots 0..7.
 */
namespace RALNOZA.CTE.WlanDutWrapper
{
    using System;
    using System.Threading;
    using RALNOZA.CTE.WlanDutControl;
    using QC.QMSLPhone;
    using RALNOZA.TILib;
    using RALNOZA.QTMDotNetKernelInterface;
    using System.Diagnostics;
    using System.Numerics;

   public partial class WlanDutWrapper
    {
        // This class encapsulates the DUT control calls of the WLAN test library for qtest

        [QTMParameter("chainMaskH", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("trigMode", "1", " ", " ", "", "Trigger mode")]
        [QTMParameter("dumpOpt", "2", " ", " ", "", "ADC data dump option")]
        [QTMParameter("gainIdx", "0", " ", " ", "", "Gian Index 0 to 127")]
        [QTMParameter("RxGain0Enable", "true", " ", " ", "", "Rx chain0 enable")]
        [QTMParameter("delaymsec", "100", " ", " ", "msec", "Delay for firmware stable")]
        [QTMParameter(ArgumentName = "iqFile", DefaultValue = @"C:\Log\IBFcal\iqFile", DisplayHint = DisplayHints.FILE, Description = "Filename for IQ output")]
        [QTMParameter(ArgumentName = "phaseDelta", Description = "Phase Delta", LowerLimit = "-360", UpperLimit = "360", UnitOfMeasure = "deg", TestList = "IBF")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("chainMask", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("captureMode", "0", " ", " ", "", "ADC data capture mode")]
        [QTMTest]
        public bool WlanIBFPhaseDeltaMeasurement(PhyID phyId, Phone.WLAN_CHAIN_MASK2 chainMask, Phone.WLAN_CHAIN_MASK2 chainMaskH, CaptureMode captureMode,
                                                  TriggerMode trigMode, DumpOption dumpOption, int gainIdx, bool RxGain0Enable, int delaymsec, string iqFile,
                                                  out double[] phaseDelta)
        {
            // Four-slot variant. Index 0 of pXX, pXY and pXYDELTA is never read back from or
            // written to a pXX/pXY global; only indices 1..3 cross between passes, and the
            // disabled pass computes deltas only for 1..3.
            double[] pXX = new double[4];
            double[] pXY = new double[4];
            double[] pXYDELTA = new double[4];

            // Length-one placeholders; WlanAdcCapture2 replaces each one through its out
            // parameter, and only iIBF..q2 are converted to complex samples below.
            int[] iIBF = new int[1];
            int[] qIBF = new int[1];
            int[] i0 = new int[1];
            int[] q0 = new int[1];
            int[] i1 = new int[1];
            int[] q1 = new int[1];
            int[] i2 = new int[1];
            int[] q2 = new int[1];
            int[] i3 = new int[1];
            int[] q3 = new int[1];
            int[] i4 = new int[1];
            int[] q4 = new int[1];
            int[] i5 = new int[1];
            int[] q5 = new int[1];
            int[] i6 = new int[1];
            int[] q6 = new int[1];

            // Reallocated to sampLen after the capture; IbfCalcPhaseDelta takes only the IBF
            // stream and chains 0..2.
            Complex[] cIBF = new Complex[1];
            Complex[] c0 = new Complex[1];
            Complex[] c1 = new Complex[1];
            Complex[] c2 = new Complex[1];

            // Allocated as four zeros, so any slot the chosen branch does not fill is returned as
            // 0: index 0 on the disabled pass, indices 1..3 on the enabled pass.
            phaseDelta = new double[4];
            // Upper bound on the number of samples converted; it is clamped to the capture length
            // once WlanAdcCapture2 returns.
            int sampLen = 1024;

            string power = "";
            // powerLevel is read only for the debug log that follows.
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("powerLevel", out power);
            RALNOZA.TestResource.QTALogMgr.Debug("WlanIBFPhaseDeltaMeasurement--gainIdx:" + gainIdx.ToString() + "   power:" + power);

            string chan = "";
            // channel and DateTimeStamp become part of the IQ file name below; LOOPDETAILS_Loop is
            // only logged.
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("channel", out chan);

            string DateTimeStamp = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("DateTimeStamp", out DateTimeStamp);

            string loop = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("LOOPDETAILS_Loop", out loop);

            string pXX1 = "";
            // pXX1..pXX3 hold the enabled pass's phases as "#.##" strings. They are read here,
            // before this call may overwrite them, so the later all-empty checks see the values as
            // they stood when the call began.
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX1", out pXX1);
            string pXX2 = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX2", out pXX2);
            string pXX3 = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX3", out pXX3);
            RALNOZA.TestResource.QTALogMgr.Debug("pXX0" + pXX1 + "," + pXX2 + "," + pXX3);
            if (pXX1.Length == 0 || pXX2.Length == 0 || pXX3.Length == 0)
            {
                pXX[1] = 0;
                pXX[2] = 0;
                pXX[3] = 0;
            }
            else
            {
                if (pXX1.Length == 0)
                {
                    pXX[1] = 0;
                }
                else
                {
                    // A stored "12.35" parses to 12.35; the value was already rounded to two
                    // decimals when it was published.
                    pXX[1] = Convert.ToDouble(pXX1);
                }

                if (pXX2.Length == 0)
                {
                    pXX[2] = 0;
                }
                else
                {
                    pXX[2] = Convert.ToDouble(pXX2);
                }

                if (pXX3.Length == 0)
                {
                    pXX[3] = 0;
                }
                else
                {
                    pXX[3] = Convert.ToDouble(pXX3);
                }
            }

            // Example: iqFile "C:\Log\IBFcal\iqFile", gainIdx 5 and channel "36" give
            // "C:\Log\IBFcal\iqFile" + DateTimeStamp + "_Gain5Chann36". The disabled pass then
            // appends "_1.txt" and the enabled pass "_2.txt", so the two passes write separate
            // files.
            string ibfFileString = iqFile + DateTimeStamp + "_Gain" + gainIdx.ToString() + "Chann" + chan;
            if (!RxGain0Enable)
            {
                ibfFileString = ibfFileString + "_1" + ".txt";
                RALNOZA.TestResource.QTALogMgr.Debug("ADC Capture chain0 Disable  Loop" + loop + "  Chann" + chan + "  Gain" + gainIdx.ToString());
            }
            else
            {
                ibfFileString = ibfFileString + "_2" + ".txt";
                RALNOZA.TestResource.QTALogMgr.Debug("ADC Capture chain0 Enable  Loop" + loop + "  Chann" + chan + "  Gain" + gainIdx.ToString());
            }
            // An empty iqFile throws away the built name, and WlanAdcCapture2 receives an empty
            // string as the file name.
            if (iqFile.Length == 0)
            {
                ibfFileString = "";
            }

            // Waits delaymsec milliseconds before capturing, which the parameter describes as time
            // for the firmware to settle. Thread.Sleep throws ArgumentOutOfRangeException for
            // negative values other than -1, and -1 waits forever.
            Thread.Sleep(delaymsec);

            if (!WlanAdcCapture2(phyId, chainMask, chainMaskH, captureMode, trigMode, out iIBF, out qIBF, out i0, out q0, out i1, out q1,
                                 out i2, out q2, out i3, out q3, out i4, out q4, out i5, out q5, out i6, out q6, dumpOption, ibfFileString))
            {
                RALNOZA.TestResource.QTALogMgr.Error("AdcCapture2() failed.");
                return false;
            }

            // Clamps to the captured length: a 4096-sample capture gives 1024, a 600-sample
            // capture gives 600, and an empty capture gives 0, which passes empty arrays to the
            // calculation. i0..q2 are indexed up to this length, so any shorter chain array makes
            // the loop throw IndexOutOfRangeException.
            sampLen = sampLen >= iIBF.Length ? iIBF.Length : 1024;
            RALNOZA.TestResource.QTALogMgr.Debug("ADC Capture return sample Len:" + sampLen.ToString());

            //Write QFE back to high gain to allow more accurate measurement on each cycle
            if (phyId == PhyID.B || phyId == PhyID.A1)
            {
                // These two register writes happen only for PhyID.B and PhyID.A1. They run after
                // the capture has completed and before the phase calculation.
                uint RX_PATH_CONFIG_B = 5_905_224;
                uint RX_PATH_CONFIG_C = 8_002_376;
                dutReg.RegWrite(RX_PATH_CONFIG_B, 0x00);
                dutReg.RegWrite(RX_PATH_CONFIG_C, 0x00);
            }

            //Create complex array to make division of I/Q samples easier
            cIBF = new Complex[sampLen];
            c0 = new Complex[sampLen];
            c1 = new Complex[sampLen];
            c2 = new Complex[sampLen];
            for (int idx = 0; idx < sampLen; idx++)
            {
                cIBF[idx] = new Complex(Convert.ToDouble(iIBF[idx]), Convert.ToDouble(qIBF[idx]));
                c0[idx] = new Complex(Convert.ToDouble(i0[idx]), Convert.ToDouble(q0[idx]));
                c1[idx] = new Complex(Convert.ToDouble(i1[idx]), Convert.ToDouble(q1[idx]));
                c2[idx] = new Complex(Convert.ToDouble(i2[idx]), Convert.ToDouble(q2[idx]));
            }

            // Chain0-disabled pass: it computes phases into pXY, publishes pXY1..pXY3 for the
            // enabled pass, and subtracts them from the pXX phases read at entry.
            if (!RxGain0Enable)
            {
                IbfCalcPhaseDelta(cIBF, c0, c1, c2, out pXY);

                // pXY[0] is not published; it appears only in the debug log.
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY1", pXY[1].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY2", pXY[2].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY3", pXY[3].ToString("#.##"));
                RALNOZA.TestResource.QTALogMgr.Debug("pXY1" + pXY[0].ToString("#.##") + "," + pXY[1].ToString("#.##") + "," + pXY[2].ToString("#.##") + "," + pXY[3].ToString("#.##"));

                // Deltas are forced to zero only when all three pXX strings were empty at entry.
                // If only some were empty, pXX holds zeros from the parsing step, and each delta
                // becomes the negated pXY value. Example: pXX[2] = 40.5 and pXY[2] = 12.25 give
                // phaseDelta[2] = 28.25.
                if (pXX1.Length == 0 && pXX2.Length == 0 && pXX3.Length == 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        phaseDelta[i] = 0;
                    }
                }
                else
                {
                    for (int i = 1; i < 4; i++)
                    {
                        phaseDelta[i] = pXX[i] - pXY[i];
                    }
                }
                // pd1..pd3 are published as "#.##" strings, so a delta of exactly 0 is published
                // as "".
                RALNOZA.TestResource.QTALogMgr.Debug("phaseDelta-" + phaseDelta[1].ToString("#.##") + "," + phaseDelta[2].ToString("#.##") + "," + phaseDelta[3].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd1", phaseDelta[1].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd2", phaseDelta[2].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd3", phaseDelta[3].ToString("#.##"));
            }
            else
            {
                //modify to unify the capture file and calculation method for cal and ver
                IbfCalcPhaseDelta(cIBF, c0, c1, c2, out pXYDELTA);

                // The enabled pass publishes its phases under the pXX names, which the next
                // disabled pass reads at its start. The local pXX1..pXX3 strings still hold the
                // values read at entry.
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX1", pXYDELTA[1].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX2", pXYDELTA[2].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX3", pXYDELTA[3].ToString("#.##"));
                string pXY1 = "";
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY1", out pXY1);
                if (pXY1.Length == 0)
                {
                    pXY[1] = 0;
                }
                else
                {
                    pXY[1] = Convert.ToDouble(pXY1);
                }

                string pXY2 = "";
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY2", out pXY2);
                if (pXY2.Length == 0)
                {
                    pXY[2] = 0;
                }
                else
                {
                    pXY[2] = Convert.ToDouble(pXY2);
                }

                string pXY3 = "";
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY3", out pXY3);
                if (pXY3.Length == 0)
                {
                    pXY[3] = 0;
                }
                else
                {
                    pXY[3] = Convert.ToDouble(pXY3);
                }

                // Applies the same all-empty test to the pXX strings as they were at entry, so the
                // delta is 0 when no pXX value had been stored before this call. Otherwise only
                // chain 1 is compared: pXY[1] = 10.5 from the disabled pass and pXYDELTA[1] = 7.25
                // now give phaseDelta[0] = 3.25.
                if (pXX1.Length == 0 && pXX2.Length == 0 && pXX3.Length == 0)
                {
                    phaseDelta[0] = 0;
                }
                else
                {
                    phaseDelta[0] = pXY[1] - pXYDELTA[1];
                }
                // Only pd0 is published in this branch; phaseDelta[1..3] are returned as 0.
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd0", phaseDelta[0].ToString("#.##"));
                RALNOZA.TestResource.QTALogMgr.Debug("pXX1-" + pXYDELTA[0].ToString("#.##") + "," + pXYDELTA[1].ToString("#.##") + "," + pXYDELTA[2].ToString("#.##") + "," + pXYDELTA[3].ToString("#.##"));
                RALNOZA.TestResource.QTALogMgr.Debug("phaseDelta-" + phaseDelta[0].ToString("#.##"));
            }
            // Returns true once capture and calculation have completed. The -360..360 limits
            // declared on phaseDelta are not applied in this method.
            return true;
        }

        /// <summary>
        /// Eight-slot variant using the same two-pass exchange, extended to pXX4..pXX7, pXY4..pXY7
        /// and pd4..pd7. When the chain count exceeds 4 it runs IbfCalcPhaseDelta8 on the IBF
        /// stream plus chains 0..6; otherwise it falls back to the four-chain IbfCalcPhaseDelta.
        /// </summary>
        [QTMParameter(ArgumentName = "iqFile", DefaultValue = @"C:\Log\IBFcal\iqFile", DisplayHint = DisplayHints.FILE, Description = "Filename for IQ output")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter(ArgumentName = "phaseDelta", Description = "Phase Delta", LowerLimit = "-360", UpperLimit = "360", UnitOfMeasure = "deg", TestList = "IBF")]
        [QTMParameter("chainMask", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("chainMaskH", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("captureMode", "0", " ", " ", "", "ADC data capture mode")]
        [QTMParameter("trigMode", "1", " ", " ", "", "Trigger mode")]
        [QTMParameter("dumpOpt", "2", " ", " ", "", "ADC data dump option")]
        [QTMParameter("gainIdx", "0", " ", " ", "", "Gian Index 0 to 127")]
        [QTMParameter("RxGain0Enable", "true", " ", " ", "", "Rx chain0 enable")]
        [QTMParameter("delaymsec", "100", " ", " ", "msec", "Delay for firmware stable")]
        [QTMTest]
        public bool WlanIBFPhaseDeltaMeasurement8(PhyID phyId, Phone.WLAN_CHAIN_MASK2 chainMask, Phone.WLAN_CHAIN_MASK2 chainMaskH, CaptureMode captureMode,
                                                  TriggerMode trigMode, DumpOption dumpOption, int gainIdx, bool RxGain0Enable, int delaymsec, string iqFile,
                                                  out double[] phaseDelta)
        {
            // The cast binds before the shift, and the shift before the OR, so chainMaskH lands in
            // bits 4..7 above chainMask; masks with values 0xF and 0xF give 0xFF. The next
            // statement then sets the count to 8 regardless, so every numOfIBFCalChains > 4 branch
            // below is taken and each array has eight slots.
            uint numOfIBFCalChains = (uint)chainMask | (uint)chainMaskH << 4;
            numOfIBFCalChains = 8;
            double[] pXX = new double[numOfIBFCalChains];
            double[] pXY = new double[numOfIBFCalChains];
            double[] pXYDELTA = new double[numOfIBFCalChains];

            // Length-one placeholders replaced by the capture's out parameters; all of iIBF..q6
            // are converted here when the count exceeds 4.
            int[] iIBF = new int[1];
            int[] qIBF = new int[1];
            int[] i0 = new int[1];
            int[] q0 = new int[1];
            int[] i1 = new int[1];
            int[] q1 = new int[1];
            int[] i2 = new int[1];
            int[] q2 = new int[1];
            int[] i3 = new int[1];
            int[] q3 = new int[1];
            int[] i4 = new int[1];
            int[] q4 = new int[1];
            int[] i5 = new int[1];
            int[] q5 = new int[1];
            int[] i6 = new int[1];
            int[] q6 = new int[1];

            Complex[] cIBF = new Complex[1];
            Complex[] c0 = new Complex[1];
            Complex[] c1 = new Complex[1];
            Complex[] c2 = new Complex[1];
            Complex[] c3 = new Complex[1];
            Complex[] c4 = new Complex[1];
            Complex[] c5 = new Complex[1];
            Complex[] c6 = new Complex[1];

            // Allocated as eight zeros; as in the four-slot method, any slot the chosen branch
            // skips is returned as 0.
            phaseDelta = new double[numOfIBFCalChains];
            int sampLen = 1024;

            string power = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("powerLevel", out power);
            RALNOZA.TestResource.QTALogMgr.Debug("WlanIBFPhaseDeltaMeasurement--gainIdx:" + gainIdx.ToString() + "   power:" + power);

            string chan = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("channel", out chan);

            string DateTimeStamp = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("DateTimeStamp", out DateTimeStamp);

            string loop = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("LOOPDETAILS_Loop", out loop);

            string pXX1 = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX1", out pXX1);
            string pXX2 = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX2", out pXX2);
            string pXX3 = "";
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX3", out pXX3);
            RALNOZA.TestResource.QTALogMgr.Debug("pXX0" + pXX1 + "," + pXX2 + "," + pXX3);
            // Parses pXX1..pXX3 with the same rule as the four-slot method: if any one is empty,
            // all three become 0.
            if (pXX1.Length == 0 || pXX2.Length == 0 || pXX3.Length == 0)
            {
                pXX[1] = 0;
                pXX[2] = 0;
                pXX[3] = 0;
            }
            else
            {
                if (pXX1.Length == 0)
                {
                    pXX[1] = 0;
                }
                else
                {
                    pXX[1] = Convert.ToDouble(pXX1);
                }

                if (pXX2.Length == 0)
                {
                    pXX[2] = 0;
                }
                else
                {
                    pXX[2] = Convert.ToDouble(pXX2);
                }

                if (pXX3.Length == 0)
                {
                    pXX[3] = 0;
                }
                else
                {
                    pXX[3] = Convert.ToDouble(pXX3);
                }
            }

            // Declared outside the block so the later all-empty tests can read them. They stay ""
            // when the count is 4 or less, which reduces those tests to the three-string form.
            string pXX4 = "";
            string pXX5 = "";
            string pXX6 = "";
            string pXX7 = "";

            if (numOfIBFCalChains > 4)
            {
                // Stores the chain count in the IBFCalChainNum member, where it stays on the
                // instance after this call.
                IBFCalChainNum = (int)numOfIBFCalChains;
                RALNOZA.TestResource.QTALogMgr.Debug("IBFCalChainNum:" + IBFCalChainNum.ToString());

                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX4", out pXX4);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX5", out pXX5);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX6", out pXX6);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXX7", out pXX7);
                RALNOZA.TestResource.QTALogMgr.Debug(pXX4 + "," + pXX5 + "," + pXX6 + "," + pXX7);
                // The upper group is handled on its own: if any of pXX4..pXX7 is empty, all four
                // become 0, whatever pXX1..pXX3 held.
                if (pXX4.Length == 0 || pXX5.Length == 0 || pXX6.Length == 0 || pXX7.Length == 0)
                {
                    pXX[4] = 0;
                    pXX[5] = 0;
                    pXX[6] = 0;
                    pXX[7] = 0;
                }
                else
                {
                    if (pXX4.Length == 0)
                    {
                        pXX[4] = 0;
                    }
                    else
                    {
                        pXX[4] = Convert.ToDouble(pXX4);
                    }

                    if (pXX5.Length == 0)
                    {
                        pXX[5] = 0;
                    }
                    else
                    {
                        pXX[5] = Convert.ToDouble(pXX5);
                    }

                    if (pXX6.Length == 0)
                    {
                        pXX[6] = 0;
                    }
                    else
                    {
                        pXX[6] = Convert.ToDouble(pXX6);
                    }

                    if (pXX7.Length == 0)
                    {
                        pXX[7] = 0;
                    }
                    else
                    {
                        pXX[7] = Convert.ToDouble(pXX7);
                    }
                }
            }

            string ibfFileString = iqFile + DateTimeStamp + "_Gain" + gainIdx.ToString() + "Chann" + chan;
            if (!RxGain0Enable)
            {
                ibfFileString = ibfFileString + "_1" + ".txt";
                RALNOZA.TestResource.QTALogMgr.Debug("ADC Capture chain0 Disable  Loop" + loop + "  Chann" + chan + "  Gain" + gainIdx.ToString());
            }
            else
            {
                ibfFileString = ibfFileString + "_2" + ".txt";
                RALNOZA.TestResource.QTALogMgr.Debug("ADC Capture chain0 Enable  Loop" + loop + "  Chann" + chan + "  Gain" + gainIdx.ToString());
            }
            if (iqFile.Length == 0)
            {
                ibfFileString = "";
            }

            Thread.Sleep(delaymsec);

            if (!WlanAdcCapture2(phyId, chainMask, chainMaskH, captureMode, trigMode, out iIBF, out qIBF, out i0, out q0, out i1, out q1,
                                 out i2, out q2, out i3, out q3, out i4, out q4, out i5, out q5, out i6, out q6, dumpOption, ibfFileString))
            {
                RALNOZA.TestResource.QTALogMgr.Error("AdcCapture2() failed.");
                return false;
            }

            // Same clamp as in the four-slot method: the minimum of the capture length and 1024,
            // e.g. 4096 samples give 1024.
            sampLen = sampLen >= iIBF.Length ? iIBF.Length : 1024;
            RALNOZA.TestResource.QTALogMgr.Debug("ADC Capture return sample Len:" + sampLen.ToString());

            //Create complex array to make division of I/Q samples eqsier
            cIBF = new Complex[sampLen];
            c0 = new Complex[sampLen];
            c1 = new Complex[sampLen];
            c2 = new Complex[sampLen];
            for (int idx = 0; idx < sampLen; idx++)
            {
                cIBF[idx] = new Complex(Convert.ToDouble(iIBF[idx]), Convert.ToDouble(qIBF[idx]));
                c0[idx] = new Complex(Convert.ToDouble(i0[idx]), Convert.ToDouble(q0[idx]));
                c1[idx] = new Complex(Convert.ToDouble(i1[idx]), Convert.ToDouble(q1[idx]));
                c2[idx] = new Complex(Convert.ToDouble(i2[idx]), Convert.ToDouble(q2[idx]));
            }

            // Chains 3..6 are converted only for the eight-chain calculation, which takes the IBF
            // stream and chains 0..6. i3..q6 must be at least sampLen long, or the loop throws
            // IndexOutOfRangeException.
            if (numOfIBFCalChains > 4)
            {
                c3 = new Complex[sampLen];
                c4 = new Complex[sampLen];
                c5 = new Complex[sampLen];
                c6 = new Complex[sampLen];
                for (int idx = 0; idx < sampLen; idx++)
                {
                    c3[idx] = new Complex(Convert.ToDouble(i3[idx]), Convert.ToDouble(q3[idx]));
                    c4[idx] = new Complex(Convert.ToDouble(i4[idx]), Convert.ToDouble(q4[idx]));
                    c5[idx] = new Complex(Convert.ToDouble(i5[idx]), Convert.ToDouble(q5[idx]));
                    c6[idx] = new Complex(Convert.ToDouble(i6[idx]), Convert.ToDouble(q6[idx]));
                }
            }

            // NoWriteIQ is true when every pXX string was empty at entry; every delta is then
            // zeroed instead of computed by subtraction.
            bool NoWriteIQ = false;
            if (!RxGain0Enable)
            {
                if (numOfIBFCalChains > 4)
                {
                    IbfCalcPhaseDelta8(cIBF, c0, c1, c2, c3, c4, c5, c6,
                                       out pXY);
                }
                else
                {
                    IbfCalcPhaseDelta(cIBF, c0, c1, c2, out pXY);
                }

                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY1", pXY[1].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY2", pXY[2].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY3", pXY[3].ToString("#.##"));
                RALNOZA.TestResource.QTALogMgr.Debug("pXY1(0-3):" + pXY[0].ToString("#.##") + "," + pXY[1].ToString("#.##") + "," + pXY[2].ToString("#.##") + "," + pXY[3].ToString("#.##"));
                if (numOfIBFCalChains > 4)
                {
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY4", pXY[4].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY5", pXY[5].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY6", pXY[6].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXY7", pXY[7].ToString("#.##"));
                    RALNOZA.TestResource.QTALogMgr.Debug("pXY1(4-7):" + pXY[4].ToString("#.##") + "," + pXY[5].ToString("#.##") + "," + pXY[6].ToString("#.##") + "," + pXY[7].ToString("#.##"));
                }

                // The "allZero" line is logged whenever the count exceeds 4, before the test and
                // whether or not the test holds.
                if (numOfIBFCalChains > 4)
                {
                    RALNOZA.TestResource.QTALogMgr.Debug("allZero");
                    if (pXX1.Length == 0 && pXX2.Length == 0 && pXX3.Length == 0 && pXX4.Length == 0 && pXX5.Length == 0 && pXX6.Length == 0 && pXX7.Length == 0)
                    {
                        NoWriteIQ = true;
                    }
                }
                else
                {
                    if (pXX1.Length == 0 && pXX2.Length == 0 && pXX3.Length == 0)
                    {
                        NoWriteIQ = true;
                    }
                }

                if (NoWriteIQ)
                {
                    // The loop starts at 0, so slot 0 is zeroed too; in the subtraction branch,
                    // slot 0 keeps its allocated zero.
                    for (int i = 0; i < numOfIBFCalChains; i++)
                    {
                        phaseDelta[i] = 0;
                    }
                }
                else
                {
                    // Example: pXX[5] = -20.5 and pXY[5] = 15.25 give phaseDelta[5] = -35.75; the
                    // difference is used as is, with no wrapping into a range.
                    for (int i = 1; i < numOfIBFCalChains; i++)
                    {
                        phaseDelta[i] = pXX[i] - pXY[i];
                    }
                }
                // pd1..pd3 are always published in this pass, and pd4..pd7 only when the count
                // exceeds 4, each as a "#.##" string.
                RALNOZA.TestResource.QTALogMgr.Debug("phaseDelta-" + phaseDelta[1].ToString("#.##") + "," + phaseDelta[2].ToString("#.##") + "," + phaseDelta[3].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd1", phaseDelta[1].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd2", phaseDelta[2].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd3", phaseDelta[3].ToString("#.##"));
                if (numOfIBFCalChains > 4)
                {
                    RALNOZA.TestResource.QTALogMgr.Debug("phaseDelta-" + phaseDelta[4].ToString("#.##") + "," + phaseDelta[5].ToString("#.##") + "," + phaseDelta[6].ToString("#.##") + "," + phaseDelta[7].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd4", phaseDelta[4].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd5", phaseDelta[5].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd6", phaseDelta[6].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd7", phaseDelta[7].ToString("#.##"));
                }
            }
            else
            {
                if (numOfIBFCalChains > 4)
                {
                    // The enabled pass computes its phases into pXYDELTA with the same calculator
                    // choice as the disabled pass, so both passes' slots line up.
                    IbfCalcPhaseDelta8(cIBF, c0, c1, c2, c3, c4, c5, c6, out pXYDELTA);
                }
                else
                {
                    IbfCalcPhaseDelta(cIBF, c0, c1, c2, out pXYDELTA);
                }

                // Publishes pXX1..pXX7 for the next disabled pass; the local pXX strings keep
                // their entry values for the NoWriteIQ test below.
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX1", pXYDELTA[1].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX2", pXYDELTA[2].ToString("#.##"));
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX3", pXYDELTA[3].ToString("#.##"));
                if (numOfIBFCalChains > 4)
                {
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX4", pXYDELTA[4].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX5", pXYDELTA[5].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX6", pXYDELTA[6].ToString("#.##"));
                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pXX7", pXYDELTA[7].ToString("#.##"));
                }

                // Reads the pXY phases stored by an earlier disabled pass, with empty strings
                // becoming 0; only pXY[1] enters the delta computed below.
                string pXY1 = "";
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY1", out pXY1);
                if (pXY1.Length == 0)
                {
                    pXY[1] = 0;
                }
                else
                {
                    pXY[1] = Convert.ToDouble(pXY1);
                }

                string pXY2 = "";
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY2", out pXY2);
                if (pXY2.Length == 0)
                {
                    pXY[2] = 0;
                }
                else
                {
                    pXY[2] = Convert.ToDouble(pXY2);
                }

                string pXY3 = "";
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY3", out pXY3);
                if (pXY3.Length == 0)
                {
                    pXY[3] = 0;
                }
                else
                {
                    pXY[3] = Convert.ToDouble(pXY3);
                }

                if (numOfIBFCalChains > 4)
                {
                    string pXY4 = "";
                    QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY4", out pXY4);
                    if (pXY4.Length == 0)
                    {
                        pXY[4] = 0;
                    }
                    else
                    {
                        pXY[4] = Convert.ToDouble(pXY4);
                    }

                    string pXY5 = "";
                    QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY5", out pXY5);
                    if (pXY5.Length == 0)
                    {
                        pXY[5] = 0;
                    }
                    else
                    {
                        pXY[5] = Convert.ToDouble(pXY5);
                    }

                    string pXY6 = "";
                    QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY6", out pXY6);
                    if (pXY6.Length == 0)
                    {
                        pXY[6] = 0;
                    }
                    else
                    {
                        pXY[6] = Convert.ToDouble(pXY6);
                    }

                    string pXY7 = "";
                    QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("pXY7", out pXY7);
                    if (pXY7.Length == 0)
                    {
                        pXY[7] = 0;
                    }
                    else
                    {
                        pXY[7] = Convert.ToDouble(pXY7);
                    }
                }

                // Recomputed for this pass from the entry pXX strings, using the same all-empty
                // rule as the disabled pass.
                NoWriteIQ = false;
                if (numOfIBFCalChains > 4)
                {
                    if (pXX1.Length == 0 && pXX2.Length == 0 && pXX3.Length == 0 && pXX4.Length == 0 && pXX5.Length == 0 && pXX6.Length == 0 && pXX7.Length == 0)
                    {
                        NoWriteIQ = true;
                    }
                }
                else
                {
                    if (pXX1.Length == 0 && pXX2.Length == 0 && pXX3.Length == 0)
                    {
                        NoWriteIQ = true;
                    }
                }

                // phaseDelta[0] = pXY[1] - pXYDELTA[1] compares chain 1 only; slots 1..7 are
                // returned as 0 in this pass, and pd0 is the only pd value published.
                if (NoWriteIQ)
                {
                    phaseDelta[0] = 0;
                }
                else
                {
                    phaseDelta[0] = pXY[1] - pXYDELTA[1];
                }
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("pd0", phaseDelta[0].ToString("#.##"));
                RALNOZA.TestResource.QTALogMgr.Debug("pXX1-" + pXYDELTA[0].ToString("#.##") + "," + pXYDELTA[1].ToString("#.##") + "," + pXYDELTA[2].ToString("#.##") + "," + pXYDELTA[3].ToString("#.##"));
                RALNOZA.TestResource.QTALogMgr.Debug("phaseDelta-" + phaseDelta[0].ToString("#.##"));
            }
            // Returns true once capture and calculation have completed; the declared -360..360
            // limits are not checked here.
            return true;
        }
    }
}
