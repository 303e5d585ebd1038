/*
 * Adds test steps to the DUT wrapper. Each step checks that the device interface it needs is
 * present (dutPCIe, dutOTPStream, dutOTPFields, dutNart or dutReg), turns its text arguments into
 * the form the device call expects, makes the call and turns the results back into text. Public
 * steps report failure by logging the exception message through QTALogMgr.Error and returning
 * false rather than throwing; RxDcoTable can also return false from its own range check. The PCIe
 * list step parses the device's list text into the shared streams field, and it must do this
 * before the two private helpers that count and index that field. RxDcoTable reads a 48-entry I/Q
 * table for each of four channels, recovers which two entries are in use from index registers,
 * adds them per channel and checks the sums against a range and the osdac field.
 */
using NVMEM_OPTION = RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.NVMEM_OPTION;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.CTE.WlanDutControl;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Asks the PCIe interface for its list text from the chosen NV memory, splits it into
        /// items that end in "||" and returns them one per array element. If the step fails before
        /// the list is parsed, the caller gets the initial one-element array holding an empty
        /// string. A list with no matches gives an empty array and still returns true.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Output,
                         ArgumentName = "streamArray",
                         Description = "list of all pcie settings")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "iNVOption",
                      DefaultValue = "5",
                      NumberOfElements = 1,
                      LowerLimit = "0",
                      UpperLimit = "5",
                      Description = "NV memory type -> 0:auto; 1:flash; 2:eeprom; 3:otp; 4:none; 5:file;")]

        public bool WlanPCIeList(NVMEM_OPTION iNVOption, out string[] streamArray)
        {
            string pcieList = "";
            // Assigned before the try because an out parameter must be set on every path,
            // including the one through the catch.
            streamArray = new string[1] { "" };
            try
            {
                if (dutPCIe == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the WlanPCIeList interface, DUT must be 93XX"));
                }
                // The enum is cast to byte, so the memory type reaches the device as its numeric
                // value, 0 to 5 under the parameter limits.
                dutPCIe.PCIeList((byte)iNVOption, out pcieList);
                // The raw list is logged before parsing, so the device's text is in the log even
                // when parsing throws.
                QTALogMgr.Log("OTPStreamList: " + pcieList);
                // parseStreamList either returns true or throws, so this branch runs whenever the
                // device call succeeds, and a parse exception goes to the catch below.
                if (parseStreamList(pcieList))
                {
                    // Get the number of items in the PCIe list
                    int numStreams = getNumStreams();
                    //create an array to hold each item in the PCIe list
                    streamArray = new string[numStreams];

                    // Indices run from 0 to Count - 1, so getStreamByIndex never takes its false
                    // branch here and every element gets a match value.
                    for (int i = 0; i < numStreams; i++)
                    {
                        getStreamByIndex(i, out streamArray[i]);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanPCIeList()  Failed" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds a register address and value pair to the PCIe list in the chosen NV memory, with
        /// the given width. Both stay strings: they are trimmed and lose one leading 0x or 0X, so "
        /// 0x1A " reaches the device as "1A". This method does not check that the digits are hex.
        /// </summary>
        [QTMParameter(ArgumentName = "iNVOption",
                                      DefaultValue = "5",
                                      NumberOfElements = 1,
                                      LowerLimit = "0",
                                      UpperLimit = "5",
                                      Description = "NV memory type -> 0:auto; 1:flash; 2:eeprom; 3:otp; 4:none; 5:file;")]
        [QTMParameter(ArgumentName = "numBytes",
                                      DefaultValue = "4",
                                      Description = "Number of bytes to write -> 1, 2 or 4 bytes")]
        [QTMParameter(ArgumentName = "regAddr",
                                          DefaultValue = "0x0",
                                          Description = "a register address to add into PCIe list")]
        [QTMParameter(ArgumentName = "regValue",
                                          DefaultValue = "0x0",
                                          Description = "a register value to add into PCIe list")]
        [QTMTest()]

        public bool WlanPCIeAddItem(NVMEM_OPTION iNVOption, String regAddr, string regValue, regPatchSize numBytes)
        {
            try
            {
                if (dutPCIe == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the WlanPCIeAddItem interface, DUT must be 93XX"));
                }

                // Trimming must come first; otherwise leading spaces would hide the prefix from
                // StartsWith.
                regAddr = regAddr.Trim();
                if (regAddr.StartsWith("0x") || regAddr.StartsWith("0X"))
                {
                    regAddr = regAddr.Remove(0, 2);
                }

                regValue = regValue.Trim();
                if (regValue.StartsWith("0x") || regValue.StartsWith("0X"))
                {
                    regValue = regValue.Remove(0, 2);
                }

                dutPCIe.PCIeAddItem((byte)iNVOption, regAddr, regValue, numBytes);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanPCIeAddItem() failed: " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Removes the entry for a register address from the PCIe list in the chosen NV memory,
        /// passing numBytes along as the width. OTP is rejected before the address is even trimmed,
        /// so that option always logs an error and returns false, whatever the address text.
        /// </summary>
        [QTMParameter(ArgumentName = "iNVOption",
                                  DefaultValue = "5",
                                  NumberOfElements = 1,
                                  LowerLimit = "0",
                                  UpperLimit = "5",
                                  Description = "NV memory type -> 0:auto; 1:flash; 2:eeprom; 3:otp; 4:none; 5:file;")]
        [QTMTest()]
        [QTMParameter(ArgumentName = "regAddr",
                                          DefaultValue = "0x0",
                                          Description = "a register address to delete from PCIe List")]
        [QTMParameter(ArgumentName = "numBytes",
                                          DefaultValue = "4",
                                          Description = "Number of bytes to write -> 1, 2 or 4 bytes")]

        public bool WlanPCIeDelItem(NVMEM_OPTION iNVOption, String regAddr, regPatchSize numBytes)
        {
            try
            {
                if (dutPCIe == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the PCIeDelItem interface, DUT must be 93xx"));
                }

                if (iNVOption == NVMEM_OPTION.DataOtp)
                {
                    throw new WLANCustomException(String.Format("PCIe item can't deleted from OTP"));
                }

                regAddr = regAddr.Trim();
                if (regAddr.StartsWith("0x") || regAddr.StartsWith("0X"))
                {
                    regAddr = regAddr.Remove(0, 2);
                }

                dutPCIe.PCIeDelItem((byte)iNVOption, regAddr, numBytes);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("PCIeDelItem() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits the device's list text with a regular expression and stores the match collection
        /// in the streams field, which getNumStreams and getStreamByIndex read afterwards, so this
        /// must run before either of them. It either returns true or throws a WLANCustomException;
        /// it never returns false.
        /// </summary>
        private bool parseStreamList(String streamList)
        {
            // Each match is one or more runs of word characters, each run optionally followed by
            // '|', closed by "||". For "A1|B2||C3||" the matches are "A1|B2||" and "C3||". The
            // terminator stays in each value, and a trailing item with no "||" is not matched.
            String pattern = @"(\w+\|?)+\|\|";
            try
            {
                // Regex.Matches throws at once on a null input, and the catch below replaces that,
                // or any other exception raised here, with a WLANCustomException.
                streams = Regex.Matches(streamList, pattern);
            }
            catch
            {
                throw new WLANCustomException(String.Format("OTPStreamList() failed to parse stream list from devlib"));
            }
            return true;
        }

        /// <summary>
        /// get number of streams in OTP
        /// </summary>
        /// <returns></returns>
        private int getNumStreams()
        {
            // Reading Count makes the collection evaluate every match; streams must already have
            // been set by parseStreamList.
            return streams.Count;
        }


        /// <summary>
        /// get stream based on index
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="oStream"></param>
        /// <returns></returns>
        private bool getStreamByIndex(int Index, out string oStream)
        {

            // The out value defaults to an empty string, so the caller has a defined value when
            // the index is too large.
            oStream = "";

            // An index at or above Count returns false and leaves oStream empty.
            if (Index < streams.Count)
            {
                oStream = streams[Index].Value;
                return true;
            }
            return false;
        }




        /// <summary>
        /// Adds a register patch to the OTP patch stream chosen by streamID. The patch mode enum is
        /// cast to ushort and passed as the operation code. The width is fixed at four bytes
        /// because this step takes no size argument. Address and value get the same trim and
        /// 0x-prefix removal as the PCIe list steps.
        /// </summary>
        [QTMParameter(ArgumentName = "regAddr",
                                  DefaultValue = "0x0",
                                  Description = "a register address to add into OTP stream")]
        [QTMParameter(ArgumentName = "regValue",
                                          DefaultValue = "0x0",
                                          Description = "a register value to add into OTP stream")]
        [QTMParameter(ArgumentName = "patchMode",
                                          DefaultValue = "0",
                                          Description = "Patch mode -> 0:Write; 1:Or; 2:And; 3:Nand")]
        [QTMParameter(ArgumentName = "streamID",
                                          DefaultValue = "249",
                                          Description = "streamID -> 249:Patch1; 248:Patch2; 247:Patch3")]
        [QTMTest()]

        public bool WlanOTPStreamAddPatchRegister(String regAddr, string regValue, StreamPatchMode patchMode, StreamPatchType streamID)
        {
            try
            {
                if (dutOTPStream == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 9800, or 6174"));
                }

                regAddr = regAddr.Trim();
                if (regAddr.StartsWith("0x") || regAddr.StartsWith("0X"))
                {
                    regAddr = regAddr.Remove(0, 2);
                }

                regValue = regValue.Trim();
                if (regValue.StartsWith("0x") || regValue.StartsWith("0X"))
                {
                    regValue = regValue.Remove(0, 2);
                }

                dutOTPStream.otpStreamAddItem(streamID, regAddr, regValue, (ushort)patchMode, regPatchSize.fourBytes);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("OTPStreamAddPatch1Item() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds a PCIe configuration register entry to the OTP stream, always under the PcieConfig
        /// stream type. configOperation is cast to ushort as the operation code, so with the listed
        /// values 1 is Set, 2 And and 3 Or. Unlike the patch step, the caller picks the width
        /// through numBytes.
        /// </summary>
        [QTMParameter(ArgumentName = "numBytes",
                                          DefaultValue = "4",
                                          Description = "Number of bytes to write -> 1, 2 or 4 bytes")]
        [QTMParameter(ArgumentName = "regAddr",
                                  DefaultValue = "0x0",
                                  Description = "a register address to add into OTP stream")]
        [QTMParameter(ArgumentName = "regValue",
                                          DefaultValue = "0x0",
                                          Description = "a register value to add into OTP stream")]
        [QTMParameter(ArgumentName = "configOperation",
                                          DefaultValue = "1",
                                          Description = "Config Op -> 1:Set; 2:And; 3:Or;")]
        [QTMTest()]

        public bool WlanOTPStreamAddPCIeConfigRegister(String regAddr, string regValue, PcieConfigOperation configOperation, regPatchSize numBytes)
        {
            try
            {
                if (dutOTPStream == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 9800, or 6174"));
                }

                regAddr = regAddr.Trim();
                if (regAddr.StartsWith("0x") || regAddr.StartsWith("0X"))
                {
                    regAddr = regAddr.Remove(0, 2);
                }

                regValue = regValue.Trim();
                if (regValue.StartsWith("0x") || regValue.StartsWith("0X"))
                {
                    regValue = regValue.Remove(0, 2);
                }

                dutOTPStream.otpStreamAddItem(StreamPatchType.PcieConfig, regAddr, regValue, (ushort)configOperation, numBytes);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("OTPStreamAddPCIeConfigItem() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Turns a hex string into bytes two characters at a time and writes them as the BD address
        /// through the OTP fields interface. For "00037F123456" the bytes are 0x00, 0x03, 0x7F,
        /// 0x12, 0x34, 0x56. The array length comes from the string, not a fixed six. A separator
        /// such as ':' makes byte.Parse throw, so the step returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "bdAddress",
                                  Description = "6 byte BD address in Hex")]
        [QTMTest()]

        public bool WlanSetOtpBDAddress(string bdAddress)
        {
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutOTPFields interface, DUT must be 6174"));
                }
                byte[] bd = new byte[bdAddress.Length / 2];
                for (int i = 0; i < bd.Length; i++)
                {
                    bd[i] = byte.Parse(bdAddress.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                dutOTPFields.BDAddressSet(bd);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanSetOtpBDAddress() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the BD address back and formats its first six bytes as lowercase hex joined by
        /// ':'. The {0:x} format does not pad, so bytes 0x00, 0x03, 0x7F give "0:3:7f" rather than
        /// "00:03:7f". If the device returns fewer than six bytes, the indexing throws and the step
        /// returns false with bdAddress still empty.
        /// </summary>
        [QTMParameter(ArgumentName = "bdAddress",
                                  Description = "BD address read from OTP")]
        [QTMTest()]

        public bool WlanGetOtpBDAddress(out string bdAddress)
        {
            bdAddress = "";
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutOTPFields interface, DUT must be 6174"));
                }
                byte[] bd;
                dutOTPFields.BDAddressGet(out bd);
                bdAddress = String.Format("{0:x}:{1:x}:{2:x}:{3:x}:{4:x}:{5:x}", bd[0], bd[1], bd[2], bd[3], bd[4], bd[5]);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanGetOtpBDAddress() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits the text at its first comma, parses each side as a hexadecimal unsigned value and
        /// writes the pair as the regulatory domain. For "1F,0x2" the array is {0x1F, 0x2}, because
        /// Convert.ToUInt32 with base 16 accepts an optional 0x prefix. Text after a second comma
        /// stays in the second part and makes that parse throw.
        /// </summary>
        [QTMParameter(ArgumentName = "regDmn",
                                  DefaultValue = "0",
                                  Description = "2 bytes of Reg domain values seperated by ','")]
        [QTMTest()]

        public bool WlanSetOtpRegDomain(string regDmn)
        {
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutOTPFields interface, DUT must be 6174"));
                }
                uint[] rd = new uint[2];
                string regString;
                // IndexOf returns -1 when there is no comma, and Substring(0, -1) then throws, so
                // a single value with no comma makes the step log an error and return false.
                int i = regDmn.IndexOf(",");

                regString = regDmn.Substring(0, i);
                rd[0] = Convert.ToUInt32(regString, 16);

                regString = regDmn.Substring(i + 1, regDmn.Length - i - 1);
                rd[1] = Convert.ToUInt32(regString, 16);

                dutOTPFields.regDomainSet(rd);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanSetOtpRegDomain() failed: " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// A second name for the same step: it forwards the text unchanged to WlanSetOtpRegDomain,
        /// which does all the parsing, logging and error handling.
        /// </summary>
        [QTMParameter(ArgumentName = "regDmn",
                                  DefaultValue = "0",
                                  Description = "2 bytes of Reg domain values seperated by ','")]
        [QTMTest()]

        public bool WlanSetRegDomain(string regDmn)
        {
            return WlanSetOtpRegDomain(regDmn);
        }

        /// <summary>
        /// Reads the two regulatory domain values and returns each as uppercase hex with a 0x
        /// prefix, so 31 becomes "0x1F". The values are int, so a negative one prints as its 32-bit
        /// two's complement, with -1 giving "0xFFFFFFFF". Both array elements stay null until the
        /// read and formatting succeed.
        /// </summary>
        [QTMParameter(ArgumentName = "regDmn",
                                  Description = "Reg domain values")]
        [QTMTest()]

        public bool WlanGetOtpRegDomain(out string[] regDmnStrings)
        {
            regDmnStrings = new string[2];
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutOTPFields interface, DUT must be 6174"));
                }
                int[] rd;
                dutOTPFields.regDomainGet(out rd);
                regDmnStrings[0] = "0x" + String.Format ("{0:X}", rd[0]);
                regDmnStrings[1] = "0x" + String.Format("{0:X}", rd[1]);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanGetOtpRegDomain() failed: " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Parses Value as hexadecimal, with or without a 0x prefix, and writes it to the PCIe
        /// configuration item chosen by cfgParamID. Text that is not hex, or that is larger than
        /// 0xFFFFFFFF, makes Convert.ToUInt32 throw, so the step returns false without calling the
        /// device.
        /// </summary>
        [QTMParameter(ArgumentName = "cfgParamID",
                                          DefaultValue = "0",
                                          Description = "which Cfg param to set -> 0:SSID; 1:SVID")]
        [QTMParameter(ArgumentName = "Value",
                                          DefaultValue = "0x0",
                                          Description = "The Value to set to the PCIe config Item")]
        [QTMTest()]

        public bool WlanSetPCIEConfigParam(PcieConfigParam cfgParamID, string Value)
        {
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutOTPFields interface, DUT must be 6174"));
                }
                uint val = Convert.ToUInt32(Value,16);
                dutOTPFields.pcieConfigSet(cfgParamID, val);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanSetPCIEConfigParam() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the chosen PCIe configuration item and returns it as "0x" plus uppercase hex
        /// digits, so 4096 gives "0x1000". Value stays empty if the interface is missing or the
        /// read throws.
        /// </summary>
        [QTMParameter(ArgumentName = "cfgParamID",
                                          DefaultValue = "0",
                                          Description = "which Cfg param to set -> 0:SSID; 1:SVID")]
        [QTMParameter(ArgumentName = "Value",
                                          DefaultValue = "0x0",
                                          Description = "The value read from the PCIe config Item")]
        [QTMTest()]

        public bool WlanGetPCIEConfigParam(PcieConfigParam cfgParamID, out string Value)
        {
            uint val=0;
            Value = "";
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutOTPFields interface, DUT must be 6174"));
                }
                dutOTPFields.pcieConfigGet(cfgParamID, out val);
                Value = ("0x" + String.Format("{0:X}",val));
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanGetPCIEConfigParam() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Follows the same parse-then-write pattern as the PCIe setter but writes through
        /// topConfigSet. A parse failure stops the step before any device call.
        /// </summary>
        [QTMParameter(ArgumentName = "cfgParamID",
                                      DefaultValue = "0",
                                      Description = "which Cfg param to set -> 0:XtalSettle; 1:CDACIN0; 2:CDACOUT0; 3:XtalSel; 4:SdioVID; 5:SdioDID")]
        [QTMParameter(ArgumentName = "Value",
                                          DefaultValue = "0x0",
                                          Description = "The Value to set to the Top config Item")]
        [QTMTest()]

        public bool WlanSetTopConfigParam(TopConfigParam cfgParamID, string Value)
        {
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 6174"));
                }
                uint val = Convert.ToUInt32(Value, 16);
                dutOTPFields.topConfigSet(cfgParamID, val);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanSetTopConfigParam() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads through topConfigGet and formats like the PCIe getter, with no zero padding, so a
        /// value of 10 gives "0xA".
        /// </summary>
        [QTMParameter(ArgumentName = "cfgParamID",
                                          DefaultValue = "0",
                                          Description = "which Cfg param to read -> 0:XtalSettle; 1:CDACIN0; 2:CDACOUT0; 3:XtalSel; 4:SdioVID; 5:SdioDID")]
        [QTMParameter(ArgumentName = "Value",
                                          Description = "The Value read from the Top config Item")]
        [QTMTest()]

        public bool WlanGetTopConfigParam(TopConfigParam cfgParamID, out string Value)
        {
            uint val=0;
            Value = "";
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 6174"));
                }
                dutOTPFields.topConfigGet(cfgParamID, out val);
                Value = "0x" + String.Format("{0:X}", val);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanGetTopConfigParam() failed: " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Parses Value as hex and writes it through BTConfigSet. As in the other setters, text
        /// that is not hex or that overflows a uint ends the step with false before the device is
        /// called.
        /// </summary>
        [QTMParameter(ArgumentName = "cfgParamID",
                                        DefaultValue = "0",
                                        Description = "which Cfg param to set -> 0:DfuPID; 1:DfuVID; 2:FwPID; 3:FwVID; 4:PrebootPID; 5:PrebootVID")]
        [QTMParameter(ArgumentName = "Value",
                                          DefaultValue = "0x0",
                                          Description = "The Value to set to the BT config Item")]
        [QTMTest()]

        public bool WlanSetBTConfigParam(BTConfigParam cfgParamID, string Value)
        {
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 6174"));
                }
                uint val = Convert.ToUInt32(Value, 16);
                dutOTPFields.BTConfigSet(cfgParamID, val);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanSetBTConfigParam() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads through BTConfigGet and returns "0x" plus uppercase hex digits. Value stays empty
        /// if the interface is missing or the read throws.
        /// </summary>
        [QTMParameter(ArgumentName = "cfgParamID",
                                        DefaultValue = "0",
                                        Description = "which Cfg param to get -> 0:DfuPID; 1:DfuVID; 2:FwPID; 3:FwVID; 4:PrebootPID; 5:PrebootVID")]
        [QTMParameter(ArgumentName = "Value",
                                          DefaultValue = "0x0",
                                          Description = "The Value read from the BT config Item")]
        [QTMTest()]

        public bool WlanGetBTConfigParam(BTConfigParam cfgParamID, out string Value)
        {
            uint val = 0;
            Value = "";
            try
            {
                if (dutOTPFields == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutOTPStream interface, DUT must be 6174"));
                }
                dutOTPFields.BTConfigGet(cfgParamID, out val);
                Value = "0x" + String.Format("{0:X}", val);

                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanGetBTConfigParam() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Passes the file name unchanged to dut.DumpOtpToFile. If dut is null, the call raises an
        /// exception that the catch logs, and the step returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "filename",
                        DefaultValue = @"C:\log\otpRawContents.txt",
                        DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE,
                        Description = "Filename for saving OTP content")]
        [QTMTest()]

        public bool WlanDumpOtpToFile(string filename)
        {
            try
            {
                dut.DumpOtpToFile(filename);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanDumpOtpToFile() failed: " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Hands both file names to dut.CompareOTPAgainstFile. true means only that the call
        /// returned without throwing.
        /// </summary>
        [QTMParameter(ArgumentName = "filename",
                        DefaultValue = @"C:\log\otpRawContents.txt",
                        DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE,
                        Description = "Name of file containing raw bytes for comparison")]
        [QTMParameter(ArgumentName = "resultsFilename",
                        DefaultValue = @"C:\log\compareResults.txt",
                        DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE,
                        Description = "Name of file to save detailed results to")]
        [QTMTest()]
        public bool WlanCompareOTPAgainstFile(String filename, String resultsFilename)
        {
            uint differences = 0;
            try
            {
                dut.CompareOTPAgainstFile(filename, resultsFilename, out differences);
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WlanCompareOTPAgainstFile() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the IQ correction values .
        /// </summary>
        /// <param name="iVal">an array of i correction(s) for the rx path</param>
        /// <param name="qVal">an array of q correction(s) for the rx path</param>
        /// <returns>true if the table was read and the DCO check passed, false otherwise</returns>
        [QTMParameter("rangeMin", "22", " ", " ", "", "Range Minimum")]
        [QTMParameter("rangeMax", "225", " ", " ", "", "Range Maximum")]
        [QTMParameter("5Ghz Band", "True", " ", "", "5Ghz=true, 2.4Ghz=false")]
        [QTMParameter("Status", "", " ", " ", "", "Status")]
        [QTMParameter(ArgumentName = "iVal",
                DefaultValue = "-999.0",
                Description = "I value",
                LowerLimit = "",
                UpperLimit = "")]
        [QTMParameter(ArgumentName = "qVal",
                DefaultValue = "-999.0",
                Description = "Q value",
                LowerLimit = "",
                UpperLimit = "")]
        [QTMTest()]
        public bool RxDcoTable(int rangeMin, int rangeMax, bool b5Ghz, out string status, out int[] iVal, out int[] qVal)
        {

            int numEntries = 48;
            // Control registers of the four channels, spaced 0x1000 apart. Each gets the same
            // value before its table is read.
            uint[] rfRegAddress = { 0x10BF0, 0x11BF0, 0x12BF0, 0x13BF0 };
            uint[] rfRegValue = { 0x80000300, 0x80000300, 0x80000300, 0x80000300 };

            int[,] bbI = new int[4, numEntries];
            int[,] bbQ = new int[4, numEntries];

            uint regValRead = 0;
            // Base of the table the BB row is read from: 0x11200 for 5 GHz, 0x10200 for 2.4 GHz.
            uint rfTableAddrBase = (uint)(b5Ghz ? 0x11200 : 0x10200);

            status = "Failed!";
            // -999 in every slot marks channels that were never computed; these values stay if an
            // exception occurs before the sums are made.
            iVal = new int[] { -999, -999, -999, -999 };
            qVal = new int[] { -999, -999, -999, -999 };

            try
            {
                // write to the register corresponding to the table we want to read, this will update the GSEL table
                for (int chn = 0; chn < rfRegAddress.Length; chn++)
                {
                    // The write must come before the reads. Each entry is then taken from the
                    // register at address + 4 by 48 reads in a row of that same address, so the
                    // table order follows the order of these reads.
                    dutReg.RegWrite(rfRegAddress[chn], rfRegValue[chn]);
                    for (int entry = 0; entry<numEntries; entry++)
                    {
                        dutReg.RegRead(rfRegAddress[chn]+4, out regValRead);
                        // entries from index 32 on are interpreted as signed values
                        if (entry >= 32)
                        {
                            // Signed Hex
                            int tmpI = (int)(regValRead >> 8) & 0xFF;
                            int tmpQ = (int)(regValRead) & 0xFF;
                            if ((tmpI & 0x80) == 0x80)
                            {
                                tmpI = tmpI - (1 << 8);
                            }
                            if ((tmpQ & 0x80) == 0x80)
                            {
                                tmpQ = tmpQ - (1 << 8);
                            }
                            bbI[chn, entry] = tmpI;
                            bbQ[chn, entry] = tmpQ;
                            
                        }
                            // entries below index 32 are interpreted as unsigned values
                        else
                        {
                            // The cast to byte keeps these entries in 0..255, so 0xF0 stays 240
                            // here.
                            byte tmpI = (byte)((regValRead >> 8) & 0xFF);
                            byte tmpQ = (byte)((regValRead) & 0xFF);
                            bbI[chn, entry] = tmpI;
                            bbQ[chn, entry] = tmpQ;

                        }
                    }
                }

                // get the rfIndex
                uint rfIndex;
                uint rfAddr;
                uint rfIndexRead;
                uint rfTableRegVal;
                uint rfTableEntry;
                uint rfTableRow;
                uint rfTableCol;
                uint rfTableDco;

                // reverse engineer what RF index was used 
                dutReg.RegRead(0x10044, out rfIndexRead);
                // Bits 23..16 of register 0x10044 give the value later used to offset the BB row
                // and pick its half-word; bits 7..0 give the RF index. For example, 0x00050007
                // gives rfTableRegVal 5 and rfIndex 7.
                rfTableRegVal = (rfIndexRead >> 16) & 0xFF;
                rfIndex = (rfIndexRead & 0xFF);

                // The "& 0x3F" is applied to the word index only, so the address read always
                // lands inside the 0x11200 table.
                rfAddr = 0x11200 + 4 * ((rfIndex >> 1) & 0x3F);
                dutReg.RegRead(rfAddr, out rfIndexRead);

                // Each 32-bit word holds two 16-bit entries, and the low bit of rfIndex picks the
                // half. rfIndex 7 reads word 3 at 0x1120C and, being odd, takes bits 31..16.
                rfTableEntry = ((rfIndex & 0x1) == 0x1) ? ((rfIndexRead >> 16) & 0xFFFF) : (rfIndexRead & 0xFFFF);
                // The entry packs three 2-bit fields: row in bits 5..4, column in bits 7..6 and
                // DCO in bits 9..8. For entry 0x2D0 that is row 1, column 3, DCO 2.
                rfTableRow = (rfTableEntry >> 4 & 0x03);
                rfTableCol = (rfTableEntry >> 6 & 0x03);
                rfTableDco = (rfTableEntry >> 8 & 0x03);

                // reverse engineer what the BB index was used 
                uint bbIndex;

                dutReg.RegRead(0x10048, out rfIndexRead);
                // Bits 23..16 of register 0x10048 give the BB index.
                bbIndex = (rfIndexRead >> 16) & 0xFF;

                // The BB row is the BB index plus bits 6..1 of rfTableRegVal, and bit 0 picks the
                // half-word, as for the RF table. With bbIndex 4 and rfTableRegVal 5 the row is 4
                // + 2 = 6, read at base + 24 from the upper half.
                uint bbTableRow = bbIndex + ((rfTableRegVal >> 1) & 0x3F);
                uint bbAddr = rfTableAddrBase + 4 * bbTableRow;
                dutReg.RegRead(bbAddr, out rfIndexRead);

                uint bbTableCol = ((rfTableRegVal & 0x1) == 0x1) ? ((rfIndexRead >> 16) & 0xFFFF) : (rfIndexRead & 0xFFFF);
                // Only bits 10..8 of the chosen half-word are kept, giving a value from 0 to 7.
                uint bbTableDco = (bbTableCol >> 8) & 0x07;
                // The two final indexes reuse these variables. Shift binds tighter than '|', so
                // this is rfTableDco + 4 * bbTableDco, in 0..31, which falls in the unsigned part
                // of the tables. DCO 2 with BB DCO 5 gives 22.
                bbTableCol = rfTableDco | bbTableDco << 2;
                // Addition binds tighter than both shift and '|', so this is rfTableRow |
                // ((rfTableCol << 2) + 32). The low two bits on the right are zero, so the result
                // is 32 + 4 * column + row, in 32..47, the signed part. Row 1, column 3 gives 45.
                bbTableRow = rfTableRow | (rfTableCol << 2) + 32;
                QTALogMgr.Log("RFIndex=" + bbTableCol + "  BBIndex=" + bbTableRow + " ");

                // sum RFIndex with BBINdex to get total
                for (int chn = 0; chn < 4; chn++)
                {
                    // Each channel's sum adds an unsigned entry at bbTableCol to a signed entry at
                    // bbTableRow. For example, 30 + (-6) = 24, which passes the default limits of
                    // 22..225.
                    iVal[chn] = bbQ[chn, bbTableCol] + bbQ[chn, bbTableRow];
                    qVal[chn] = bbI[chn, bbTableCol] + bbI[chn, bbTableRow];
                    QTALogMgr.Log("i=" + iVal[chn] + " q=" + qVal[chn]);

                }

                // osdac range check
                uint[] osdac = new uint[4];
                // The four channel fields are read in channel order, so osdac[chn] lines up with
                // iVal[chn] and qVal[chn] in the check below.
                dutReg.FieldRead("CHN0_RXBB_6.range_osdac", out osdac[0]);
                dutReg.FieldRead("CHN1_RXBB_6.range_osdac", out osdac[1]);
                dutReg.FieldRead("CHN2_RXBB_6.range_osdac", out osdac[2]);
                dutReg.FieldRead("CHN3_RXBB_6.range_osdac", out osdac[3]);
                QTALogMgr.Log("osdac [" + osdac[0] + ", " + osdac[1] + ", " + osdac[2] + ", " + osdac[3] + "]");

                // DCO check: fail if a channel outside the range uses osdac = 3
                for (int chn = 0; chn < 4; chn++)
                {
                    // A channel is out of range if either sum is below rangeMin or above rangeMax.
                    // With the defaults 22 and 225, sums of 20 or 226 count, while 22 and 225 do
                    // not. The first failing channel returns false at once, leaving status at
                    // "Failed!" with iVal and qVal already filled.
                    if (iVal[chn] < rangeMin || iVal[chn] > rangeMax || qVal[chn] < rangeMin || qVal[chn] > rangeMax)
                    {
                        if (osdac[chn] == 3)
                            return false;
                    }
                }

                status = "Passed!";
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("RxDcoTableRead() failed: " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Sends a nart command.
        /// </summary>
        /// <param name="cmd">string prepresenting the command</param>
        /// <param name="resp0String">string of the first response recorded</param>
        /// <param name="resp1String">string of the second response recorded</param>
        /// <returns>true if nart cmd was able to be sent and response parsed, false if there were exceptions</returns>
        [QTMParameter("cmd", "get mac", " ", " ", "", "nart cmd")]
        [QTMParameter("resp0String", "", " ", " ", "", "nart response 0 in string format")]
        [QTMParameter("resp1String", "", " ", " ", "", "nart response 0 in string format")]
        [QTMParameter("resp0Double", "0.0", " ", " ", "", "nart response 0 in double format")]
        [QTMParameter("resp1Double", "0.0", " ", " ", "", "nart response 1 in double format")]
        [QTMTest()]
        public bool SendNartCmd(String cmd, out String resp0String, out String resp1String, out double[] resp0Double, out double[] resp1Double)
        {
            // Sends the lowercased command through the NART interface, then cleans both response
            // strings the same way. Where a cleaned response is a comma-separated list with no
            // "0x", it is also parsed into doubles. Any other response leaves its double array as
            // the single value 0.0.
            char[] charsToTrim = { '.', ';',',', '\0' };
            // With Multiline, this removes the text of lines that have begin, start or done with
            // whitespace on both sides, such as "tx begin now".
            String patternBeginDone = @"^.*\s+(begin|start|done)\s+.*($|\n)";
            // Removes a leading number, one word and one whitespace character at the start of each
            // line, so "1 temp 42" becomes "42".
            String patternStartEnd = @"^\d+\s+\w+\s";
            resp0String = "";
            resp1String = "";
            resp0Double = new double[1] { 0.0 };
            resp1Double = new double[1] { 0.0 };
            try
            {
                if (dutNart == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the dutNart interface, DUT must be 93xx"));
                }
                // cmd is lowercased before sending; a null cmd throws here, and the step returns
                // false.
                dutNart.SendNartCmd(cmd.ToLower(), out resp0String, out resp1String);
                // trim whitespace, commas, semicolons, etc
                resp0String = resp0String.ToLower().Trim(charsToTrim);
                // remove the "XXX[begin] to XXXXX"
                resp0String = Regex.Replace(resp0String, patternBeginDone, "", RegexOptions.Multiline).Trim();
                resp0String = Regex.Replace(resp0String, patternStartEnd, "", RegexOptions.Multiline);

                // Trim(charsToTrim) strips only '.', ';', ',' and null characters from the ends,
                // so a reply ending in ";." loses both. Spaces are removed only by the Trim()
                // after the first Replace.
                resp1String = resp1String.ToLower().Trim(charsToTrim);
                // remove the "XXX[begin] to XXXXX"
                resp1String = Regex.Replace(resp1String, patternBeginDone, "", RegexOptions.Multiline).Trim();
                resp1String = Regex.Replace(resp1String, patternStartEnd, "", RegexOptions.Multiline);

                // convert comma separated responses to numbers
                if (resp0String.Contains(",") && !resp0String.Contains("0x"))
                    resp0Double = Array.ConvertAll(resp0String.Split(','), new Converter<string, double>(double.Parse));
                // A list such as "1.5,2,-3" becomes {1.5, 2, -3}, parsed with the current culture.
                // Any piece that double.Parse rejects, including an empty piece from ",,", throws,
                // so the step returns false even though both strings are already set. The "0x"
                // test keeps hex lists as text only.
                if (resp1String.Contains(",") && !resp1String.Contains("0x"))
                    resp1Double = Array.ConvertAll(resp1String.Split(','), new Converter<string, double>(double.Parse));
                return true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("SendNartCmd() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads a hardware register.
        /// </summary>
        /// <param name="regAddress">address of register to read, use hex</param>
        /// <param name="regValue">the register value, out</param>
        /// <returns></returns>
        public bool RegisterRead(String regAddress, out String regValue)
        {
            // Parses the address as hex, with or without a 0x prefix, reads the register and
            // returns its value as "0x" plus uppercase hex, so 255 gives "0xFF". The address is
            // parsed before the interface check, so bad address text fails the same way whether or
            // not dutReg is present.
            UInt32 regAddressParsed = 0;
            regValue = "";

            try
            {
                regAddressParsed = Convert.ToUInt32(regAddress, 16);
                if (dutReg == null)
                {
                    throw new WLANCustomException(String.Format("Selected DUT does not implement the DutReg interface, DUT must be 6004, 9800, or 6174"));
                }
                UInt32 hwRegValue;
                dutReg.RegRead(regAddressParsed, out hwRegValue);
                regValue = ("0x" + String.Format("{0:X}", hwRegValue));
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("RegisterRead() failed: " + ex.Message);
                return false;
            }
            // Reached only when the try block finished; every failure has already returned false
            // from the catch.
            return true;
        }
    }
}
