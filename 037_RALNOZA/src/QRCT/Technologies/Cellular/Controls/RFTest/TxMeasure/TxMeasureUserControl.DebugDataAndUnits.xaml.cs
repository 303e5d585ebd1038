/*
 * Supporting logic for the transmit measurement control. It unpacks packed 64-bit debug words into
 * string fields and logs them, finds the next selected carrier, lets the user pick a save folder
 * and writes a carrier's raw debug data there. It also rescales the displayed response values and
 * shows or hides the SEM and OBW grid rows. SelectTxDebugData and SaveDebugDataToFile share state
 * through btnSaveDebugData.Tag: the first writes a SelectedGroup name there, and the second parses
 * it back to choose both the carrier and the file name. The save folder is
 * FileSaveLocations.TxDebugDataSaveLocation, which BrowseBinFileLocation sets.
 * ConvertTxMeasureUnits pairs TxMeasurePropertiesPerCarrier with
 * TxMeasurePropertiesResponsePerCarrier by position and rewrites the response strings in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using Constants = RALNOZA.QRCT.Technologies.Cellular.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using following = System.Windows.Forms;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// Interaction logic for TxMeasureUserControl.xaml
    /// </summary>
    public partial class TxMeasureUserControl 
    {
        #region Private Methods
        /// <summary>
        /// This Function Extracts Sub-Parameters of Debug info part 2
        /// </summary>
        /// <param name="debugInfo"></param>
        /// <returns>Object with sub parameters</returns>
        private DebugInfo2 ExtractDebugInfo2Properties(string debugInfo)
        {
            // Part 2 splits one decimal-string word into two halves: bits 0-31 give TxSampleRate
            // and bits 32-63 give RxSampleRate, each as a decimal string. For input "4294967298"
            // (2^32 + 2), TxSampleRate is "2" and RxSampleRate is "1". The string is parsed as
            // UInt64, so a negative, non-numeric or too-large string throws FormatException or
            // OverflowException to the caller.
            DebugInfo2 debuginfo = new DebugInfo2();
            debuginfo.TxSampleRate = (Convert.ToUInt64(debugInfo) & 0xFFFFFFFF).ToString();
            // The mask is a ulong literal, so the AND and the shift stay unsigned and the high
            // half comes down to bits 0-31 with no sign extension.
            debuginfo.RxSampleRate = ((Convert.ToUInt64(debugInfo) & 0xFFFFFFFF00000000) >> 32).ToString();
            // Both values are logged before returning, so each extraction leaves a line in the log
            // area.
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "TxSampleRate" + "  " + debuginfo.TxSampleRate + " RxSampleRate" + "  " + debuginfo.RxSampleRate);
            return debuginfo;
        }

        /// <summary>
        /// This Function Extracts Sub-Parameters of Debug info part 1
        /// </summary>
        /// <param name="debugInfo"></param>
        /// <returns>Object with sub parameters</returns>
        private DebugInfo1 ExtractDebugInfo1Properties(long debugInfo)
        {
            // This extractor takes the word already as a long, so no string parsing happens here.
            // The low 32 bits become TxSampleOffset and the high 32 bits become RxSampleOffset.
            DebugInfo1 debuginfo = new DebugInfo1();
           
            debuginfo.TxSampleOffset = (Convert.ToInt64(debugInfo) & 0x00000000FFFFFFFF).ToString();
            // Right shift on a long is arithmetic and copies the sign bit down, so the mask after
            // the shift is what limits the result to 32 bits. For debugInfo = -1, both offsets
            // come out as "4294967295" rather than negative numbers. For 0x0000000500000003, Tx is
            // "3" and Rx is "5".
            debuginfo.RxSampleOffset = ((debugInfo >> 32)& 0x00000000FFFFFFFF).ToString();
           
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE" ," TxSampleOffset" + "  " + debuginfo.TxSampleOffset + " RxSampleOffset" + "  " + debuginfo.RxSampleOffset);
            return debuginfo;
        }

        /// <summary>
        /// This Function Extracts Sub-Parameters of Debug info part 0
        /// </summary>
        /// <param name="debugInfo"></param>
        /// <returns>Object with sub parameters</returns>
        private DebugInfo ExtractDebugInfoProperties(string debugInfo)
        {
            // Part 0 packs these fields: bits 0-3 TxFormat, 4-7 RxFormat, 8-11 CaptureType, 24-27
            // TxSampleCaptureConfig, 28-31 RxSampleCaptureConfig, 32-47 NumOfTxSample and 48-63
            // NumOfRxSample. Bits 12-23 are not read. Each field is masked, shifted down to start
            // at bit 0 and stored as a decimal string.
            DebugInfo debuginfo = new DebugInfo();
            // Example: "301990689" is 0x12000321, which gives TxFormat 1, RxFormat 2, CaptureType
            // 3, TxSampleCaptureConfig 2 and RxSampleCaptureConfig 1.
            debuginfo.TxFormat = (Convert.ToUInt64(debugInfo) & 0xF).ToString();
            debuginfo.RxFormat = ((Convert.ToUInt64(debugInfo) & 0xF0) >> 4).ToString();
            debuginfo.CaptureType = ((Convert.ToUInt64(debugInfo) & 0xF00) >> 8).ToString();
            debuginfo.TxSampleCaptureConfig = ((Convert.ToUInt64(debugInfo) & 0xF000000) >> 24).ToString();
            debuginfo.RxSampleCaptureConfig = ((Convert.ToUInt64(debugInfo) & 0xF0000000) >> 28).ToString();
            // The mask keeps bits 32-47, and shifting by 32 turns them into a count from 0 to
            // 65535. For 0x0003000200000000, NumOfTxSample is "2" and the next line gives
            // NumOfRxSample "3".
            debuginfo.NumOfTxSample = ((Convert.ToInt64(debugInfo) & 0xFFFF00000000) >> 32).ToString();
            // Shift binds tighter than &, so this reads as (value >> 48) & 0xFFFF. The mask
            // removes the sign bits that the arithmetic shift copies in when bit 63 is set.
            debuginfo.NumOfRxSample = (Convert.ToInt64(debugInfo) >> 48 & Convert.ToInt64(0xFFFF)).ToString();
            // All seven fields go into a single log line once extraction is complete.
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "txFormat" + "  " + debuginfo.TxFormat + " " + "rxFormat" + "  " + debuginfo.RxFormat + " " + "captureType" + "  " + debuginfo.CaptureType + " " + "txSampleCaptureConfig" + "  " + debuginfo.TxSampleCaptureConfig + " " + "rxSampleCaptureConfig" + "  " + debuginfo.RxSampleCaptureConfig + "NumOfTxSample" + "  " + debuginfo.NumOfTxSample + " " + "NumOfRxSample" + "  " + debuginfo.NumOfRxSample);
            return debuginfo;
        }

        /// <summary>
        /// Get the next active carrier
        /// </summary>
        /// <param name="currentCarrierIndex"></param>
        /// <param name="txMeasPropertyList"></param>
        /// <returns></returns>
        private Int32 GetNextActiveCarrierIndex(int currentCarrierIndex, List<TxMeasureProperties> txMeasPropertyList)
        {
            // The search starts one past currentCarrierIndex, so the current carrier itself is
            // never returned. Passing -1 starts the search at index 0.
            int nextActiveCarrierIndex = currentCarrierIndex;
            nextActiveCarrierIndex++;
            // Steps forward over carriers whose SelectCarrier converts to false and stops at the
            // first one that converts to true. Example: with selections [true, false, false,
            // true], current index 0 gives 3, and current index 3 gives 4.
            while (nextActiveCarrierIndex < txMeasPropertyList.Count)
            {
                // Convert.ToBoolean throws if SelectCarrier holds a value it cannot convert, and
                // that exception leaves this method.
                if (!Convert.ToBoolean(txMeasPropertyList[nextActiveCarrierIndex].SelectCarrier))
                    nextActiveCarrierIndex++;
                else
                    break;
            }
            // When no later carrier is selected, the result equals txMeasPropertyList.Count.
            // Callers must check it against Count before indexing into the list.
            return nextActiveCarrierIndex;
        }

        /// <summary>
        /// Browses the file location.
        /// </summary>
        private void BrowseBinFileLocation()
        {

            // Any exception while building or showing the dialog, or while validating the chosen
            // path, is caught below. The save location then falls back to a fixed default log
            // folder.
            try
            {
                // FolderBrowserDialog is the WinForms dialog reached through the following alias.
                // It opens at the C: root and lets the user create a new folder.
                following::FolderBrowserDialog folderBrowserDialog = new following::FolderBrowserDialog();
                folderBrowserDialog.Description = "Please select folder: ";
                folderBrowserDialog.SelectedPath = "C:\\";
                folderBrowserDialog.ShowNewFolderButton = true;

                // Only OK changes the location; cancelling leaves TxDebugDataSaveLocation as it
                // was. The chosen path goes through RFTestUtilities.ValidateAndGetParentDirectory,
                // and that method's return value becomes the location.
                if (folderBrowserDialog.ShowDialog() == following::DialogResult.OK)
                    FileSaveLocations.TxDebugDataSaveLocation = RFTestUtilities.ValidateAndGetParentDirectory(folderBrowserDialog.SelectedPath);
            }
            catch (Exception)
            {
                // The failure is logged before the fallback is applied, so the log records why the
                // save location changed.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to select folder");
                FileSaveLocations.TxDebugDataSaveLocation = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
            }
        }

        /// <summary>
        /// Selects the debug data for the selected carrier.
        /// </summary>
        /// <param name="selectedCarrier">The selected carrier.</param>
        /// <exception cref="System.ArgumentNullException">Debug Data is Null</exception>
        private void SelectTxDebugData(int selectedCarrier)
        {
            // The Tag holds the SelectedGroup member name whose value equals selectedCarrier, and
            // SaveDebugDataToFile parses it back into the same index. If no member has that value,
            // Enum.GetName returns null. A later save then fails on the Tag, and that failure is
            // caught and logged.
            btnSaveDebugData.Tag = Enum.GetName(typeof(Constants.SelectedGroup), selectedCarrier);
            // The Tag is written before this check, so it points at the new carrier even when the
            // button ends up disabled. An index outside TxMeasurePropertiesResponsePerCarrier
            // throws before the button state changes.
            if (TxMeasurePropertiesResponsePerCarrier[selectedCarrier].TxDebugDataPerCarrier != null)
                btnSaveDebugData.IsEnabled = true;
            else
            {
                // The button is disabled before the throw so it cannot save for a carrier that has
                // no debug data. The exception then propagates to the caller.
                btnSaveDebugData.IsEnabled = false;
                throw new ArgumentNullException("Debug Data is Null");    
            }
        }

        /// <summary>
        /// Saves the debug data to file.
        /// </summary>
        private void SaveDebugDataToFile()
        {
            // Any failure below is caught and reported with one generic log message. This covers a
            // missing Tag, an unknown enum name, a bad index, a missing folder or a write error.
            try
            {
                // Parses the enum name stored by SelectTxDebugData back to its integer value. That
                // value is both the index into TxMeasurePropertiesResponsePerCarrier and the group
                // number in the file name.
                int selectedGroup = Convert.ToInt32(Enum.Parse(typeof(Constants.SelectedGroup), btnSaveDebugData.Tag.ToString()));
                // The Technology enum name plus an underscore starts the file name, so files from
                // different technologies saved in the same second stay distinct.
                string prefix = (Technology.ToString()+'_');
                // The name ends with the time of day to the second. Example: group 1 saved at
                // 14:05:09 gives "<Technology>_tx_debug_data_group_1_140509.bin" inside
                // TxDebugDataSaveLocation.
                string suffix = (selectedGroup + "_" + DateTime.Now.ToString("HHmmss") + ".bin");
                string debugDataPath = FileSaveLocations.TxDebugDataSaveLocation + "\\" + prefix + "tx_debug_data_group_" + suffix;
                // FileMode.Create replaces an existing file. Two saves of the same group and
                // technology within the same second therefore leave only the second file.
                FileStream txDebugDataFile = new FileStream(debugDataPath, FileMode.Create);
                BinaryWriter writer = new BinaryWriter(txDebugDataFile);
                // ToArray turns the per-carrier debug data into an array, and BinaryWriter writes
                // its contents with no length prefix or header. A null TxDebugDataPerCarrier
                // throws here and ends in the catch below.
                writer.Write((TxMeasurePropertiesResponsePerCarrier[selectedGroup].TxDebugDataPerCarrier).ToArray());
                // Closing the BinaryWriter also closes the FileStream it wraps, so the Close on
                // the stream that follows has no further effect.
                writer.Close();
                txDebugDataFile.Close();
                // The message names only the folder, not the generated file name.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Debug data saved to " + FileSaveLocations.TxDebugDataSaveLocation);
            }
            catch (Exception)
            {

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed To Parse Debug Data");
            }
        }

        /// <summary>
        /// Multiplies the target tx measurement values in request and response structures with the given multiplier.
        /// </summary>
        /// <param name="multiplier">The multiplier.</param>
        /// <param name="txMeasUnitType">Enum value of type of response being converted</param>
        private void ConvertTxMeasureUnits(double multiplier, Constants.TxMeasureResponseFieldsWithUnit txMeasUnitType)
        {
            // Any exception stops the whole conversion. Carriers and fields already rewritten keep
            // their new values and the rest stay as they were, so a failure can leave a partly
            // converted set of results.
            try
            {
                // Zip pairs request and response entries by position and stops at the end of the
                // shorter list, so extra responses are never converted. Only the request's
                // SelectCarrier decides whether a response is rewritten.
                var zippedResults = TxMeasurePropertiesPerCarrier.Zip(TxMeasurePropertiesResponsePerCarrier,
                    (req, resp) => new { Req = req, Resp = resp });

                foreach (var element in zippedResults)
                {
                    if (Convert.ToBoolean(element.Req.SelectCarrier))
                    {
                        // Every case follows the same steps for one field or a group of related
                        // fields: remove commas, parse as double, multiply, and write back with
                        // the "n" format. A unit type with no case here leaves every response
                        // unchanged.
                        switch (txMeasUnitType)
                        {
                            case Constants.TxMeasureResponseFieldsWithUnit.Power:
                                // Commas, such as the group separators the "n" format writes, are
                                // removed before parsing. Example with multiplier 2: "1,234.50"
                                // parses to 1234.5, becomes 2469, and is written back as
                                // "2,469.00".
                                double pwrResult = Convert.ToDouble(element.Resp.Power.Replace(",", ""));
                                // The "n" format uses the current culture and rounds to two
                                // decimals, so any digits beyond the second are lost on each
                                // conversion. For example, "1.234" multiplied by 1 becomes "1.23".
                                element.Resp.Power = string.Format("{0:n}", (pwrResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.TotalPower:
                                double totPwrResult = Convert.ToDouble(element.Resp.TotalPower.Replace(",", ""));
                                element.Resp.TotalPower = string.Format("{0:n}", (totPwrResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.Aclr:
                                // The Aclr case rescales six fields, the Utra1, Utra2 and EUtra
                                // values on both the Pos and Neg sides. One local is reused for
                                // every parse.
                                double aclrResult = Convert.ToDouble(element.Resp.AclrUtra1Pos.Replace(",", ""));
                                element.Resp.AclrUtra1Pos = string.Format("{0:n}", (aclrResult * multiplier));

                                aclrResult = Convert.ToDouble(element.Resp.AclrUtra1Neg.Replace(",", ""));
                                element.Resp.AclrUtra1Neg = string.Format("{0:n}", (aclrResult * multiplier));


                                aclrResult = Convert.ToDouble(element.Resp.AclrUtra2Pos.Replace(",", ""));
                                element.Resp.AclrUtra2Pos = string.Format("{0:n}", (aclrResult * multiplier));

                                aclrResult = Convert.ToDouble(element.Resp.AclrUtra2Neg.Replace(",", ""));
                                element.Resp.AclrUtra2Neg = string.Format("{0:n}", (aclrResult * multiplier));

                                aclrResult = Convert.ToDouble(element.Resp.AclrEUtraPos.Replace(",", ""));
                                element.Resp.AclrEUtraPos = string.Format("{0:n}", (aclrResult * multiplier));

                                aclrResult = Convert.ToDouble(element.Resp.AclrEUtraNeg.Replace(",", ""));
                                element.Resp.AclrEUtraNeg = string.Format("{0:n}", (aclrResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.VswrRatio:
                                // Each Vswr unit type rescales only its own single field, unlike
                                // the grouped Aclr, flatness and ORFS cases.
                                double VswrRatioResult = Convert.ToDouble(element.Resp.VswrRatio.Replace(",", ""));
                                element.Resp.VswrRatio = string.Format("{0:n}", (VswrRatioResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.VswrReturnLoss:
                                double returnLossResult = Convert.ToDouble(element.Resp.VswrReturnLoss.Replace(",", ""));
                                element.Resp.VswrReturnLoss = string.Format("{0:n}", (returnLossResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.VswrS11Mag:
                                double VswrS11MagResult = Convert.ToDouble(element.Resp.VswrS11Mag.Replace(",", ""));
                                element.Resp.VswrS11Mag = string.Format("{0:n}", (VswrS11MagResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.VswrS11Phase:
                                double VswrS11PhaseResult = Convert.ToDouble(element.Resp.VswrS11Phase.Replace(",", ""));
                                element.Resp.VswrS11Phase = string.Format("{0:n}", (VswrS11PhaseResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.VswrFwdPwr:
                                double VswrFwdPwrResult = Convert.ToDouble(element.Resp.VswrFwdPwr.Replace(",", ""));
                                element.Resp.VswrFwdPwr = string.Format("{0:n}", (VswrFwdPwrResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.VswrRevPwr:
                                double VswrRevPwrResult = Convert.ToDouble(element.Resp.VswrRevPwr.Replace(",", ""));
                                element.Resp.VswrRevPwr = string.Format("{0:n}", (VswrRevPwrResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.SpectrumFlatness:
                                // SpectrumFlatness rescales eight fields: R1, R2, R12 and R21
                                // ripple, each in a plain and an Extreme variant.
                                double spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR1Ripple.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR1Ripple = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR2Ripple.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR2Ripple = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR12Ripple.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR12Ripple = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR21Ripple.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR21Ripple = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR1RippleExtreme.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR1RippleExtreme = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR2RippleExtreme.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR2RippleExtreme = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR12RippleExtreme.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR12RippleExtreme = string.Format("{0:n}", (spectrumFlatResult * multiplier));

                                spectrumFlatResult = Convert.ToDouble(element.Resp.SpectrumFlatnessR21RippleExtreme.Replace(",", ""));
                                element.Resp.SpectrumFlatnessR21RippleExtreme = string.Format("{0:n}", (spectrumFlatResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.PhaseError:
                                double phaseErrorResult = Convert.ToDouble(element.Resp.PhaseError.Replace(",", ""));
                                element.Resp.PhaseError = string.Format("{0:n}", (phaseErrorResult * multiplier));
                                break;
                            case Constants.TxMeasureResponseFieldsWithUnit.PhaseErrorPeak:
                                double PeakphaseErrorResult = Convert.ToDouble(element.Resp.PhaseErrorPeak.Replace(",", ""));
                                element.Resp.PhaseErrorPeak = string.Format("{0:n}", (PeakphaseErrorResult * multiplier));
                                break;

                            case Constants.TxMeasureResponseFieldsWithUnit.OrfsModulation:
                                // OrfsModulation rescales all eleven offsets from 100 KHz to 1800
                                // KHz on both the Pos and Neg sides, 44 fields in all. The dbm
                                // fields are multiplied by the same factor as the others.
                                double orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation100KHzPos.Replace(",", ""));
                                element.Resp.ORFSModulation100KHzPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation100KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation100KHzPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation100KHzNeg.Replace(",", ""));
                                element.Resp.ORFSModulation100KHzNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation100KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation100KHzNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation200KHzPos.Replace(",", ""));
                                element.Resp.ORFSModulation200KHzPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation200KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation200KHzPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation200KHzNeg.Replace(",", ""));
                                element.Resp.ORFSModulation200KHzNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation200KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation200KHzNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation250KHzPos.Replace(",", ""));
                                element.Resp.ORFSModulation250KHzPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation250KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation250KHzPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation250KHzNeg.Replace(",", ""));
                                element.Resp.ORFSModulation250KHzNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation250KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation250KHzNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation400KHzPos.Replace(",", ""));
                                element.Resp.ORFSModulation400KHzPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation400KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation400KHzPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation400KHzNeg.Replace(",", ""));
                                element.Resp.ORFSModulation400KHzNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation400KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation400KHzNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation600KHzPos.Replace(",", ""));
                                element.Resp.ORFSModulation600KHzPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation600KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation600KHzPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation600KHzNeg.Replace(",", ""));
                                element.Resp.ORFSModulation600KHzNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation600KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation600KHzNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation800KHZPos.Replace(",", ""));
                                element.Resp.ORFSModulation800KHZPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation800KHZPOSdbm.Replace(",", ""));
                                element.Resp.ORFSModulation800KHZPOSdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation800KHZNeg.Replace(",", ""));
                                element.Resp.ORFSModulation800KHZNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation800KHZNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation800KHZNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1000KHZPos.Replace(",", ""));
                                element.Resp.ORFSModulation1000KHZPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1000KHZPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1000KHZPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1000KHZNeg.Replace(",", ""));
                                element.Resp.ORFSModulation1000KHZNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1000KHZNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1000KHZNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1200KHZPos.Replace(",", ""));
                                element.Resp.ORFSModulation1200KHZPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1200KHZPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1200KHZPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1200KHZNeg.Replace(",", ""));
                                element.Resp.ORFSModulation1200KHZNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1200KHZNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1200KHZNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1400KHZPos.Replace(",", ""));
                                element.Resp.ORFSModulation1400KHZPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1400KHZPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1400KHZPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1400KHZNeg.Replace(",", ""));
                                element.Resp.ORFSModulation1400KHZNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1400KHZNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1400KHZNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1600KHZPos.Replace(",", ""));
                                element.Resp.ORFSModulation1600KHZPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1600KHZPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1600KHZPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1600KHZNeg.Replace(",", ""));
                                element.Resp.ORFSModulation1600KHZNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1600KHZNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1600KHZNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1800KHzPos.Replace(",", ""));
                                element.Resp.ORFSModulation1800KHzPos = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1800KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1800KHzPosdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1800KHzNeg.Replace(",", ""));
                                element.Resp.ORFSModulation1800KHzNeg = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                orfsModulationResult = Convert.ToDouble(element.Resp.ORFSModulation1800KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSModulation1800KHzNegdbm = string.Format("{0:n}", (orfsModulationResult * multiplier));
                                break;

                            case Constants.TxMeasureResponseFieldsWithUnit.OrfsSwitch:
                                // OrfsSwitch does the same for the 400, 600, 1200 and 1800 KHz
                                // offsets, sixteen fields in all.
                                double orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching400KHzPos.Replace(",", ""));
                                element.Resp.ORFSSwitching400KHzPos = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching400KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching400KHzPosdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching400KHzNeg.Replace(",", ""));
                                element.Resp.ORFSSwitching400KHzNeg = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching400KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching400KHzNegdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching600KHzPos.Replace(",", ""));
                                element.Resp.ORFSSwitching600KHzPos = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching600KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching600KHzPosdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching600KHzNeg.Replace(",", ""));
                                element.Resp.ORFSSwitching600KHzNeg = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching600KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching600KHzNegdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1200KHzPos.Replace(",", ""));
                                element.Resp.ORFSSwitching1200KHzPos = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1200KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching1200KHzPosdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1200KHzNeg.Replace(",", ""));
                                element.Resp.ORFSSwitching1200KHzNeg = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1200KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching1200KHzNegdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1800KHzPos.Replace(",", ""));
                                element.Resp.ORFSSwitching1800KHzPos = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1800KHzPosdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching1800KHzPosdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1800KHzNeg.Replace(",", ""));
                                element.Resp.ORFSSwitching1800KHzNeg = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                orfsSwitchResult = Convert.ToDouble(element.Resp.ORFSSwitching1800KHzNegdbm.Replace(",", ""));
                                element.Resp.ORFSSwitching1800KHzNegdbm = string.Format("{0:n}", (orfsSwitchResult * multiplier));
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Calling ToString on the enum gives the member name, so the log shows which unit
                // type failed. The exception is not rethrown.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to change Tx Measure unit for " + (txMeasUnitType).ToString());
            }
        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// This Method Shows/Hides the SEM and OBW Test Parameters from the UX
        /// </summary>
        /// <param name="show"></param>
        public void HideShowSEMOBWFields(bool show)
        {
            // SEM rows come first and OBW rows after. The combined list is used only to apply the
            // same settings to both sets of rows.
            List<int> SEMOBWRows = new List<int>(this.SEMRows.Count + this.OBWRows.Count);
            SEMOBWRows.AddRange(this.SEMRows);
            SEMOBWRows.AddRange(this.OBWRows);

            // The fields are shown only when show is true and the technology is neither GSM nor
            // CDMA. For those two technologies, a show request takes the hide branch.
            if (show && (!Technology.Equals(Constants.Technology.GSM)) && (!Technology.Equals(Constants.Technology.CDMA)))
            {
                // In the show branch, each row first gets the TxMeasRequest shared size group and
                // zero height. The ToggleExpandTxMeasResponse calls below then receive each
                // section's expander state, its rows and its expander element.
                foreach (int row in SEMOBWRows)
                {
                    this.grdTxMeasureProperties.RowDefinitions[row].SharedSizeGroup = "TxMeasRequest";
                    this.grdTxMeasureProperties.RowDefinitions[row].Height = new GridLength(0, GridUnitType.Pixel);
                }
                // Rows 91 and 96 are fixed indices into grdTxMeasureProperties and get the same
                // settings as the listed rows. If rows are removed from the grid so these indices
                // no longer exist, RowDefinitions indexing throws ArgumentOutOfRangeException.
                this.grdTxMeasureProperties.RowDefinitions[91].SharedSizeGroup = "TxMeasRequest";
                this.grdTxMeasureProperties.RowDefinitions[91].Height = new GridLength(0, GridUnitType.Pixel);
                this.grdTxMeasureProperties.RowDefinitions[96].SharedSizeGroup = "TxMeasRequest";
                this.grdTxMeasureProperties.RowDefinitions[96].Height = new GridLength(0, GridUnitType.Pixel);
                // These calls run only after every row has been collapsed, so the expander state
                // has the last word on the SEM and OBW layout. In WPF, rows sharing a
                // SharedSizeGroup inside a shared size scope are sized alike.
                ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.SEMExpander, this.SEMRows, tblTxMeasSEMExpander);
                ToggleExpandTxMeasResponse(this.TxMeasExpanderStatus.OBWExpander, this.OBWRows, tblOBWExpander);
            }
            else
            {
                foreach (int row in SEMOBWRows)
                {
                    // Hiding moves the rows into the HideTxMeas group at zero height. Unlike the
                    // show branch, it makes no expander call, so the stored expander state is left
                    // as it was for the next show.
                    this.grdTxMeasureProperties.RowDefinitions[row].SharedSizeGroup = "HideTxMeas";
                    this.grdTxMeasureProperties.RowDefinitions[row].Height = new GridLength(0, GridUnitType.Pixel);
                }
                this.grdTxMeasureProperties.RowDefinitions[91].SharedSizeGroup = "HideTxMeas";
                this.grdTxMeasureProperties.RowDefinitions[91].Height = new GridLength(0, GridUnitType.Pixel);
                this.grdTxMeasureProperties.RowDefinitions[96].SharedSizeGroup = "HideTxMeas";
                this.grdTxMeasureProperties.RowDefinitions[96].Height = new GridLength(0, GridUnitType.Pixel);
            }
        }
        #endregion Public Methods
    }
}
