/*
 * Turns the flat property list in TxMeasureOut into per-carrier display strings, and cuts IQ
 * sample data for debugging out of the raw debug buffer. ParseTxMeasureOutput reads
 * TxMeasureOut.Properties as type/value pairs. Each carrier marker moves the write target to the
 * next active carrier, and the pairs after it are scaled, formatted and stored on that carrier's
 * entry in TxMeasurePropertiesResponsePerCarrier. Debug records arrive as three parallel lists
 * that are appended to and later read by one shared record index. A second pass fills each IQ
 * set's sample metadata and analyses it, and any exception stops the parse and is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Animation;

using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.CustomControls;

using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    public partial class TxMeasureUserControl : QUserControl, IComponentConnector
    {
        #region private functions
        //function parses the measured properties from the data received from the measure action
        private void ParseTxMeasureOutput()
        {
            // propertyType and propertyValue are declared outside the try block so that the catch
            // handler can log the pair that was being handled when parsing failed.
            UInt32 propertyType = 0;
            Int64 propertyValue = 0;
            // Index of the carrier that incoming values are written to. It starts at -1, before
            // the first carrier, so the property stream must open with a TxCarrier pair before any
            // carrier value is stored. Each such pair advances the index through
            // GetNextActiveCarrierIndex.
            int measCarrierIndex = -1;
            // startIndex and blockCount form a cursor into TotalDebugData[0]. startIndex is the
            // byte offset of the next debug blob, and blockCount is the position of that blob's
            // length in BytesPerBlob. Both persist across DebugData entries, so each blob starts
            // where the previous one ended. Example: BytesPerBlob = [100, 60] gives bytes 0-99 for
            // the first DebugData entry, then 100-159.
            int startIndex = 0;
            int blockCount = 0;
            // Position in the carrier list for handing out the debug blob. It is never reset in
            // this method, so the carrier walk in the DebugData case runs to the end the first
            // time it executes and is skipped on later DebugData entries in the same parse.
            int debugIndex = 0;

            // The UI reset, the pair loop and the post-processing pass all sit in one try block.
            // An exception at any point abandons the rest of the parse, and carrier entries keep
            // whatever was already written to them.
            try
            {
                // Called before any parsing, whether or not the output passes the count check
                // below, and inside the try block, so a failure here is logged like a parse
                // failure.
                RFTestUtilities.ClearRadioButtonGroup("TxMeasureDebugData", grdTxMeasureProperties);
                // iqSetRecord maps each IQ set to the debug record it came from.
                Dictionary<IQSet, int> iqSetRecord = new Dictionary<IQSet, int>();
                // NumProperties counts list entries, not pairs: it must equal Properties.Count, so
                // 3 pairs give NumProperties = 6. A zero count or a mismatch skips parsing and the
                // second pass entirely, with nothing logged.
                if (TxMeasureOut.NumProperties > 0 && TxMeasureOut.NumProperties == TxMeasureOut.Properties.Count)
                {
                    // Steps two entries at a time: even indices hold the property type and odd
                    // ones its value, so pair n sits at entries 2n and 2n+1.
                    for (int propIndex = 0; propIndex < TxMeasureOut.Properties.Count; propIndex += 2)
                    {
                        // Both halves go through Convert, so an entry can be any numeric type
                        // Convert accepts. A negative or oversized type value makes ToUInt32
                        // throw, which ends the parse in the catch handler.
                        propertyType = Convert.ToUInt32(TxMeasureOut.Properties[propIndex]);
                        // The value is kept as Int64 and converted to double before any scaling,
                        // so fractional results are not lost to integer arithmetic.
                        propertyValue = Convert.ToInt64(TxMeasureOut.Properties[propIndex + 1]);
                        // Type values not listed below match no case and fall out of the switch
                        // with no effect, so unknown properties are ignored rather than reported.
                        switch (propertyType)
                        {
                            // A carrier marker. Its value is not read; it only starts a new block.
                            // Every following pair apart from ErrorCode is written to this
                            // carrier's entry until the next marker arrives.
                            case (UInt32)Constants.TxMeasurePropertyTypes.TxCarrier:
                                {
                                    // GetNextActiveCarrierIndex receives the previous index and
                                    // the configured per-carrier settings, so carrier blocks must
                                    // arrive in the order it hands out indices. The first call
                                    // receives -1.
                                    measCarrierIndex = GetNextActiveCarrierIndex(measCarrierIndex, TxMeasurePropertiesPerCarrier);

                                    // Both calls run on the entry before the first value of this
                                    // carrier's block is stored, ClearMeasVal first and Init
                                    // second. Values written later in the block therefore land on
                                    // a freshly prepared entry.
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ClearMeasVal();
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].Init();
                                    break;
                                }
                            // Raw values for this and most cases below are fixed-point hundredths:
                            // the value is multiplied by 0.01 and formatted with "n", which uses
                            // the current culture's separators and its default number of decimals.
                            // Example under en-US: raw 2345 becomes 23.45 and displays as "23.45",
                            // and raw 123456 displays as "1,234.56".
                            case (UInt32)Constants.TxMeasurePropertyTypes.Power:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].Power = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // Same hundredths scaling as Power. A negative raw value such as -1050
                            // shows as "-10.50".
                            case (UInt32)Constants.TxMeasurePropertyTypes.TotalPower:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].TotalPower = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }

                            // EVM uses the same rule, so raw 312 is shown as "3.12".
                            case (UInt32)Constants.TxMeasurePropertyTypes.EVM:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].EVM = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // The four UTRA entries (1 and 2, positive and negative side) and the
                            // two E-UTRA entries after them are separate fields. Each is set only
                            // if its own pair appears in this carrier's block; otherwise this
                            // method leaves it alone.
                            case (UInt32)Constants.TxMeasurePropertyTypes.AclrUtra1Pos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].AclrUtra1Pos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.AclrUtra1Neg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].AclrUtra1Neg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.AclrUtra2Pos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].AclrUtra2Pos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.AclrUtra2Neg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].AclrUtra2Neg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // E-UTRA values scale like the UTRA ones: raw -4512 displays as
                            // "-45.12".
                            case (UInt32)Constants.TxMeasurePropertyTypes.AclrEUtraPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].AclrEUtraPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.AclrEUtraNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].AclrEUtraNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // VswrRatio is the only value here scaled by 0.1 rather than 0.01. Raw
                            // 15 becomes 1.5 and displays as "1.50" under en-US, because "n" still
                            // pads to the culture's decimal count.
                            case (UInt32)Constants.TxMeasurePropertyTypes.VswrRatio:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].VswrRatio = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.1);
                                    break;
                                }
                            // The remaining VSWR entries go back to hundredths. For example, raw
                            // 1820 for the return loss shows as "18.20".
                            case (UInt32)Constants.TxMeasurePropertyTypes.VswrReturnLoss:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].VswrReturnLoss = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.VswrS11Mag:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].VswrS11Mag = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.VswrS11Phase:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].VswrS11Phase = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // Forward and reverse power are independent fields with the same
                            // scaling. Raw 2000 and 150 give "20.00" and "1.50".
                            case (UInt32)Constants.TxMeasurePropertyTypes.VswrFwdPwr:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].VswrFwdPwr = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.VswrRevPwr:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].VswrRevPwr = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // The eight spectrum flatness entries (R1, R2, R12 and R21 ripple,
                            // plus their Extreme forms) follow the hundredths rule, so raw 47
                            // gives "0.47".
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR1Ripple:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR1Ripple = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR2Ripple:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR2Ripple = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR12Ripple:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR12Ripple = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR21Ripple:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR21Ripple = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // The Extreme forms are distinct type values with distinct fields;
                            // receiving one does not change the matching non-Extreme ripple.
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR1RippleExtreme:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR1RippleExtreme = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR2RippleExtreme:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR2RippleExtreme = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR12RippleExtreme:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR12RippleExtreme = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SpectrumFlatnessR21RippleExtreme:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SpectrumFlatnessR21RippleExtreme = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // Phase error and its peak are also hundredths: raw 250 gives "2.50".
                            case (UInt32)Constants.TxMeasurePropertyTypes.PhaseError:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PhaseError = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PhaseErrorPeak:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PhaseErrorPeak = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // ORFS modulation entries come as positive/negative offset pairs for
                            // each listed frequency, each stored in its own field. Raw -6230 gives
                            // "-62.30".
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation100KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation100KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation100KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation100KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation200KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation200KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation200KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation200KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation250KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation250KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation250KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation250KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation400KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation400KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation400KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation400KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation600KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation600KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation600KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation600KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1800KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1800KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1800KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1800KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // Switching entries use the same scaling as the modulation ones, but
                            // only for the 400, 600, 1200 and 1800 KHz offsets.
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching400KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching400KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching400KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching400KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching600KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching600KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching600KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching600KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1200KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1200KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1200KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1200KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1800KHzPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1800KHzPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1800KHzNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1800KHzNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // The dbm variants are separate properties with their own type values
                            // and fields. They do not overwrite the non-dbm field for the same
                            // offset, so both can be shown side by side.
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation100KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation100KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation100KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation100KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation200KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation200KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation200KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation200KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation250KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation250KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation250KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation250KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation400KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation400KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation400KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation400KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation600KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation600KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation600KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation600KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1800KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1800KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1800KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1800KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // Switching dbm values follow the same pattern. Raw -3105 is shown as
                            // "-31.05".
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching400KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching400KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching400KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching400KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching600KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching600KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching600KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching600KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1200KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1200KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1200KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1200KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1800KHzPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1800KHzPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSSwitching1800KHzNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSSwitching1800KHzNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // PVT upper margins 0 to 10 and lower margins 0 to 4 are each a
                            // separate type value. A margin not sent for this carrier is not
                            // touched here.
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin0:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin0 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin1:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin1 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin2:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin2 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin3:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin3 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin4:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin4 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin5:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin5 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin6:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin6 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin7:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin7 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin8:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin8 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin9:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin9 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTUpperMargin10:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTUpperMargin10 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // Lower margins scale the same way: raw 0 shows as "0.00".
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTLowerMargin0:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTLowerMargin0 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTLowerMargin1:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTLowerMargin1 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTLowerMargin2:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTLowerMargin2 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTLowerMargin3:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTLowerMargin3 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTLowerMargin4:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTLowerMargin4 = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // PVTPassNum and PVTRequestNum pass through the same 0.01 scaling as
                            // the margins, so raw 500 is displayed as "5.00".
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTPassNum:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTPassNum = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.PVTRequestNum:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].PVTRequestNum = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // The 800 to 1600 KHZ modulation offsets have their own type values,
                            // separate from the 100 to 1800 KHz set above, and use the same
                            // hundredths scaling.
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation800KHZPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation800KHZPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation800KHZNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation800KHZNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1000KHZPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1000KHZPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1000KHZNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1000KHZNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1200KHZPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1200KHZPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1200KHZNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1200KHZNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1400KHZPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1400KHZPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1400KHZNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1400KHZNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1600KHZPos:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1600KHZPos = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1600KHZNeg:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1600KHZNeg = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // dbm forms of the 800 to 1600 KHZ offsets, again in hundredths.
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation800KHZPOSdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation800KHZPOSdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation800KHZNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation800KHZNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1000KHZPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1000KHZPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1000KHZNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1000KHZNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1200KHZPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1200KHZPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1200KHZNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1200KHZNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1400KHZPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1400KHZPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1400KHZNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1400KHZNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1600KHZPosdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1600KHZPosdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.ORFSModulation1600KHZNegdbm:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].ORFSModulation1600KHZNegdbm = string.Format("{0:n}", Convert.ToDouble(propertyValue) * 0.01);
                                    break;
                                }
                            // The SEM values, OBW and NumOfCaptures are stored as the raw integer
                            // text with no scaling and no number formatting: raw 1 stays "1", and
                            // raw 12345 stays "12345" without a group separator.
                            case (UInt32)Constants.TxMeasurePropertyTypes.SEMPassFailFlag:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SEMPassFailFlag = propertyValue.ToString();
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.SEMNumOffset:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SEMNumOffsets = propertyValue.ToString();
                                    break;
                                }
                            // SEMFreqOffset can occur several times per carrier. Each occurrence
                            // overwrites the stored string but also adds a column to this
                            // carrier's grid cell, so every offset received stays visible side by
                            // side.
                            case (UInt32)Constants.TxMeasurePropertyTypes.SEMFreqOffset:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SEMFreqOffset = propertyValue.ToString();
                                    // The nested Grid is looked up in grdTxMeasureProperties by
                                    // the property's enum value and by carrier index + 1, so
                                    // carrier 0 uses position 1. If the control found there is not
                                    // a Grid, the as cast yields null and the next line throws
                                    // into the catch handler.
                                    Grid g = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)Constants.TxMeasurePropertyTypes.SEMFreqOffset, measCarrierIndex + 1) as Grid;
                                    // Each occurrence appends one fixed 50-unit column. After
                                    // three offsets the grid has three more columns than before.
                                    g.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50) });
                                    // cc is the index of the column just added. Example: with two
                                    // columns already present, the new one is column 2.
                                    int cc = g.ColumnDefinitions.Count - 1;
                                    // An empty text block is placed in row 0 of the new column and
                                    // then fetched back by position to receive the text, so each
                                    // value lands in its own column.
                                    ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty), g, 0, cc);
                                    if (g.ColumnDefinitions.Count > 0)
                                        (ControlFactory.GetControlFromGrid(g, 0, cc) as TextBlock).Text = TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SEMFreqOffset;
                                    break;
                                }
                            // SEMWorstCasePower stores its text and adds columns the same way, but
                            // in its own grid cell, keyed by its own enum value.
                            case (UInt32)Constants.TxMeasurePropertyTypes.SEMWorstCasePower:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SEMWorstCasePower = propertyValue.ToString();
                                    Grid g = ControlFactory.GetControlFromGrid(grdTxMeasureProperties, (int)Constants.TxMeasurePropertyTypes.SEMWorstCasePower, measCarrierIndex + 1) as Grid;
                                    g.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50) });
                                    int cc = g.ColumnDefinitions.Count - 1;
                                    ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty), g, 0, cc);
                                    if (g.ColumnDefinitions.Count > 0)
                                        (ControlFactory.GetControlFromGrid(g, 0, cc) as TextBlock).Text = TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].SEMWorstCasePower;
                                    break;
                                }
                            // OBW is kept as unscaled integer text, like the SEM values.
                            case (UInt32)Constants.TxMeasurePropertyTypes.OBW:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].OBW = propertyValue.ToString();
                                    break;
                                }
                            // NumOfCaptures is also stored as plain integer text.
                            case (UInt32)Constants.TxMeasurePropertyTypes.NumOfCaptures:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].NumOfCaptures = propertyValue.ToString();
                                    break;
                                }
                            // Debug records come in three kinds. Each is kept on the carrier and,
                            // after parsing by its Extract helper, appended to a list shared by
                            // the whole control. The later steps read the three shared lists with
                            // one common index, so the i-th DebugInfo, DebugInfo1 and DebugInfo2
                            // entries must describe the same record.
                            case (UInt32)Constants.TxMeasurePropertyTypes.DebugInfo:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].DebugInfo.Add(propertyValue.ToString());

                                    // Every debug value is written to the log area before it is
                                    // parsed, so it stays visible even if the extract step throws.
                                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "DebugInfo  " + propertyValue.ToString());
                                    // This method only appends to the shared list and never clears
                                    // it. Record indices used in the DebugData case therefore
                                    // count from the first entry the list holds.
                                    DebugInfoProperties.Add(ExtractDebugInfoProperties(propertyValue.ToString()));
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.DebugInfo1:
                                {
                                    // DebugInfo1 is kept as the Int64 value itself, not as text.
                                    // Its parsed form supplies the Tx and Rx sample offsets into
                                    // the debug buffer.
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].DebugInfo1.Add(propertyValue);

                                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "DebugInfo1  " + propertyValue.ToString());
                                    // The parsed DebugInfo1 record is read later through
                                    // TxSampleOffset and RxSampleOffset at the same index as its
                                    // DebugInfo record.
                                    DebugInfo1Properties.Add(ExtractDebugInfo1Properties(propertyValue));
                                    break;
                                }
                            case (UInt32)Constants.TxMeasurePropertyTypes.DebugInfo2:
                                {
                                    // DebugInfo2 is stored as text. Its parsed form supplies the
                                    // Tx and Rx sample rates read in the final pass.
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].DebugInfo2.Add(propertyValue.ToString());

                                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "DebugInfo2  " + propertyValue.ToString());
                                    DebugInfo2Properties.Add(ExtractDebugInfo2Properties(propertyValue.ToString()));
                                    break;
                                }
                            // ErrorCode is the one case that writes to TxMeasureOut rather than to
                            // a carrier entry, so it can appear before any carrier marker. Zero
                            // becomes "SUCCESS". Otherwise Convert.ToString(value, 16) gives
                            // lowercase hex digits: 255 gives "ff", shown as "0xff", and -1 gives
                            // sixteen f digits. The x specifier is applied to a string, which
                            // ignores format specifiers, so it adds nothing.
                            case (UInt32)Constants.TxMeasurePropertyTypes.ErrorCode:
                                    TxMeasureOut.ErrorCodeDebug = (propertyValue == 0) ? "SUCCESS" : string.Format("0x{0:x}", Convert.ToString(propertyValue, 16));
                                    break;

                            // DebugData links the parsed debug records to raw bytes. Its own value
                            // is only kept as text; the bytes come from
                            // TxMeasureOut.TotalDebugData[0].
                            case (UInt32)Constants.TxMeasurePropertyTypes.DebugData:
                                {
                                    TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].DebugData = propertyValue.ToString();
                                    // The blob slicing runs only when the blob table agrees with
                                    // itself: at least one blob, one length per blob, and a
                                    // non-zero total equal to the buffer length. If the check
                                    // fails, no TxDebugDataPerCarrier is assigned, but the IQ
                                    // extraction below still runs.
                                    if (TxMeasureOut.NumDebugBlobs > 0 && TxMeasureOut.NumDebugBlobs == TxMeasureOut.BytesPerBlob.Count && TxMeasureOut.TotalDebugDataBytes > 0 && TxMeasureOut.TotalDebugDataBytes == TxMeasureOut.TotalDebugData[0].Length)
                                    {
                                        // Copies the buffer to a list and takes
                                        // BytesPerBlob[blockCount] bytes starting at startIndex. A
                                        // length that runs past the end of the buffer makes
                                        // GetRange throw, which ends the parse.
                                        List<Byte> l = TxMeasureOut.TotalDebugData[0].ToList().GetRange(startIndex, (int)TxMeasureOut.BytesPerBlob[blockCount]);
                                        // The cursor moves past the slice just taken, so the next
                                        // DebugData entry gets the next blob.
                                        startIndex += (int)TxMeasureOut.BytesPerBlob[blockCount];
                                        blockCount++;

                                        // Hands the same blob list to every carrier whose settings
                                        // have ActionReportDebugData set. Carriers without the
                                        // flag are passed over. Settings and responses are indexed
                                        // alike, so carrier n's setting decides for response n.
                                        while (debugIndex < TxMeasurePropertiesPerCarrier.Count)
                                        {
                                            if (Convert.ToBoolean(TxMeasurePropertiesPerCarrier[debugIndex].ActionReportDebugData))
                                            {
                                                TxMeasurePropertiesResponsePerCarrier[debugIndex].TxDebugDataPerCarrier = l;
                                            }
                                            debugIndex++;
                                        }
                                    }
                                    // IQ extraction needs at least one DebugInfo value on this
                                    // carrier. After that, the loop iterates over every record in
                                    // the shared lists, including those received for other
                                    // carriers, and adds the resulting sets to this carrier.
                                    if (TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].DebugInfo.Count > 0)
                                    {
                                        // k is the number of bytes per sample: a format of "0"
                                        // sets 2 and "1" sets 4. It is set once before the loop,
                                        // so a record with any other format reuses the k left by
                                        // the previous Tx or Rx setting. Example: NumOfTxSample
                                        // 512 with TxFormat "1" takes 512 * 4 = 2048 bytes.
                                        int k = 2;
                                        for (int i = 0; i < DebugInfoProperties.Count; i++)
                                        {
                                            // A Tx set is created only for records with Tx
                                            // samples, while every record gets an Rx set, so
                                            // TxIqSetPerCarrier can end up shorter than
                                            // RxIqSetPerCarrier.
                                            if (Convert.ToInt32(DebugInfoProperties[i].NumOfTxSample) > 0)
                                            {
                                                if (DebugInfoProperties[i].TxFormat == "0")
                                                {
                                                    k = 2;
                                                }
                                                else if (DebugInfoProperties[i].TxFormat == "1")
                                                {
                                                    k = 4;
                                                }
                                                // The Tx set just added is filled right away.
                                                TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].TxIqSetPerCarrier.Add(new IQSet());
                                                // Records which debug record produced this set. The
                                                // final pass needs this because, once records
                                                // without Tx samples are skipped, a set's position
                                                // in the list no longer equals its record index.
                                                iqSetRecord[TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].TxIqSetPerCarrier.Last()] = i;
                                                // Tx samples are taken from the whole debug buffer,
                                                // starting at DebugInfo1's TxSampleOffset rather
                                                // than inside the blob cut above, and span
                                                // NumOfTxSample * k bytes. A range past the end of
                                                // the buffer throws.
                                                TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].TxIqSetPerCarrier.Last().IQRaw = TxMeasureOut.TotalDebugData[0].ToList().GetRange(Convert.ToInt32(DebugInfo1Properties[i].TxSampleOffset), Convert.ToInt32(DebugInfoProperties[i].NumOfTxSample) * k).ToArray();

                                            }

                                            // An Rx set is added for every debug record, in record
                                            // order. Its IQRaw stays
                                            // null when there are no Rx samples, and line 717
                                            // tests for that.
                                            TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].RxIqSetPerCarrier.Add(new IQSet());
                                            // The Rx set is mapped to its record for the same
                                            // reason as the Tx set.
                                            iqSetRecord[TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].RxIqSetPerCarrier.Last()] = i;
                                            int nextIndex = Convert.ToInt32(DebugInfo1Properties[i].RxSampleOffset) + Convert.ToInt32(DebugInfoProperties[i].NumOfRxSample) * k;

                                            if (Convert.ToInt32(DebugInfoProperties[i].NumOfRxSample) > 0)
                                            {
                                                // The Rx format updates k before the Rx slice is
                                                // taken. If the next record's TxFormat is neither
                                                // "0" nor "1", this new k also applies to that
                                                // record's Tx slice.
                                                if (DebugInfoProperties[i].RxFormat == "0")
                                                {
                                                    k = 2;
                                                }
                                                else if (DebugInfoProperties[i].RxFormat == "1")
                                                {
                                                    k = 4;
                                                }
                                                // Rx samples come from the same buffer, starting at
                                                // RxSampleOffset and spanning NumOfRxSample * k
                                                // bytes. For example, 256 samples in format "0" take
                                                // 512 bytes.
                                                TxMeasurePropertiesResponsePerCarrier[measCarrierIndex].RxIqSetPerCarrier.Last().IQRaw = TxMeasureOut.TotalDebugData[0].ToList().GetRange(Convert.ToInt32(DebugInfo1Properties[i].RxSampleOffset), Convert.ToInt32(DebugInfoProperties[i].NumOfRxSample) * k).ToArray();
                                            }
                                        }
                                    }

                                    break;
                                }
                        }
                    }
                    // Second pass, run once after all pairs are applied. It visits every carrier
                    // entry, so it sees the IQ sets from every DebugData entry.
                    for (int i = 0; i < TxMeasurePropertiesResponsePerCarrier.Count(); i++)
                    {

                        // DebugInfoProperties and DebugInfo2Properties are indexed here by the
                        // debug record each IQ set came from.
                        if (TxMeasurePropertiesResponsePerCarrier[i].DebugInfo != null &&
                            TxMeasurePropertiesResponsePerCarrier[i].DebugInfo.Count > 0)
                        {
                            // Tx and Rx sets are walked with the same index j. Among the sets
                            // added in this parse, each record adds one Rx set and at most one Tx
                            // set, so the Rx list is at least as long as the Tx list.
                            for (int j = 0; j < TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier.Count(); j++)
                            {
                                // Fill in all the IQ data properties...
                                int r;
                                // The record index comes from iqSetRecord. A set not found there,
                                // meaning one this parse did not create, falls back to the carrier
                                // index i. Example: if record 0 had no Tx samples, the first Tx
                                // set maps to record 1 and reads DebugInfoProperties[1].
                                if (!iqSetRecord.TryGetValue(TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier[j], out r)) r = i;
                                // The maximum and actual sample counts are both set to the
                                // record's NumOfTxSample.
                                TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier[j].MaxSampleSize = Convert.ToInt32(DebugInfoProperties[r].NumOfTxSample);
                                TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier[j].NumberOfSamples = Convert.ToInt32(DebugInfoProperties[r].NumOfTxSample);
                                // The format is the numeric value of TxFormat, so "1" becomes 1.
                                // Non-numeric text makes Convert.ToInt32 throw, which stops
                                // post-processing for all remaining sets.
                                TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier[j].SampleDataFormat = Convert.ToInt32(DebugInfoProperties[r].TxFormat);
                                // The rate comes from the parallel DebugInfo2 list at the same
                                // record index, so that list needs an entry for every record used
                                // here.
                                TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier[j].SamplingFrequency = Convert.ToDouble(DebugInfo2Properties[r].TxSampleRate);

                                // Analyze the IQ samples for the current iteration...
                                RFTestUtilities.AnalyzeIqSamples(TxMeasurePropertiesResponsePerCarrier[i].TxIqSetPerCarrier[j]);
                                // The Rx set checked is the one at the Tx set's position. Its
                                // metadata is taken from its own record through iqSetRecord, not
                                // from the record of the Tx set beside it.
                                if (TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j].IQRaw != null)
                                {

                                    // Fill in all the IQ data properties...
                                    int rr;
                                    // Same lookup and carrier-index fallback as for the Tx set.
                                    if (!iqSetRecord.TryGetValue(TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j], out rr)) rr = i;
                                    // As on the Tx side, both the maximum and the actual count
                                    // come from the record's NumOfRxSample.
                                    TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j].MaxSampleSize = Convert.ToInt32(DebugInfoProperties[rr].NumOfRxSample);
                                    TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j].NumberOfSamples = Convert.ToInt32(DebugInfoProperties[rr].NumOfRxSample);
                                    TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j].SampleDataFormat = Convert.ToInt32(DebugInfoProperties[rr].RxFormat);
                                    // The Rx rate is read from the same DebugInfo2 entry that
                                    // holds the record's Tx rate.
                                    TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j].SamplingFrequency = Convert.ToDouble(DebugInfo2Properties[rr].RxSampleRate);

                                    // Analyze the IQ samples for the current iteration...
                                    RFTestUtilities.AnalyzeIqSamples(TxMeasurePropertiesResponsePerCarrier[i].RxIqSetPerCarrier[j]);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged pair is the last one read by the main loop. When the failure happens
                // in the second pass, the message still names that final pair, not the IQ set that
                // failed.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to parse propertyType= " + propertyType + " propertyvalue= " + propertyValue);
                // The exception is logged and not rethrown, so callers get no signal beyond the
                // log, and carriers keep any values parsed before the failure.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message + "  Failed to parse Tx Measure output");
            }
        }
        #endregion //private functions
    }
}
