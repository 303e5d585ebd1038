/*
 * Exposes WLAN-tester operations as test steps by forwarding each call to the tester object cast
 * to IWCNTesterInterface_SCPI. Every method follows the same path: reset ErrorMessage, call
 * getWLANTestBox to fill WLANTestBox, log and return false if it is still null, and for most
 * methods also return false when ScpiProtocolEnabled reports SCPI is off. Exceptions are caught,
 * logged through LogError and turned into a false return, so callers see only the boolean. State
 * is shared through the WLANTestBox, the cal-table-loaded flags, the rxCalPathName/txCalPathName
 * arrays, WlanTestSharedInfo and QTAStationCalMgr.StationCalDataFileName. GetStationCalFile
 * publishes the station cal file and path names that ConfigureTerminalXml and
 * InitializeWlanBlocker later read, and InitializeWlanBlocker swaps those globals for the blocker
 * and restores them before it returns.
 */
using RALNOZA.CTE.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Schema;
    using QC.QMSLPhone;
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TestResource;
    using RALNOZA.TILib.LibraryManager;
    using RALNOZA.TILib.WCNTester;

    using RALNOZA.CYSAVO.RFSwitchStationAutoConfig;

 public partial class WLANTestSuite
   {
       #region Scpi Methods

       /// <summary>
       /// Converts each separator text into a nullable char and leaves the message assembly to the
       /// tester's own ScpiSendProgramMessage; unlike most methods in this file it does not require
       /// ScpiProtocolEnabled before sending.
       /// </summary>
       [QTMTest("Build and send simple SCPI-1999 text program message(s) to the instrument (program header, program data, and program data suffix). (SCPI-1999.pdf; Syntax and Style: Notation - Program Headers - Parameters - Expressions)")]
       [QTMParameter("programHeader", "", " ", " ", "text", "The text header to send to the instrument (with commas), the default is empty")]
       [QTMParameter("programData", "", " ", " ", "text", "The text data to send to the instrument, the default is empty", NumberOfElements = 33)]
       [QTMParameter("programDataSuffix", "", " ", " ", "text", "The text data units and/or optional multipliers to send to the instrument, the default is empty", NumberOfElements = 33)]
       [QTMParameter("programHeaderPostSeparatorCharacter", "' '", " ", " ", "null_or_character", "Null or the character separating the programHeader from the 1st programData array element (default = space)")]
       [QTMParameter("programDataPostSeparatorCharacter", ",", " ", " ", "null_or_character", "Null or the character separating multiple programData array elements (default = comma)")]
       [QTMParameter("programDataSuffixPreSeparatorCharacter", "' '", " ", " ", "null_or_character", "Null or the character separating the programData from the programDataSuffix (default = space)")]
       public bool ScpiSendProgramMessage(string programHeader, string[] programData, string[] programDataSuffix, string programHeaderPostSeparatorCharacter = " ", string programDataPostSeparatorCharacter = ",", string programDataSuffixPreSeparatorCharacter = " ")
       {
           // Reset to a single space on entry, as every method in this file does; failures are
           // reported by LogError and a false return, not by leaving an exception to the caller.
           ErrorMessage = " ";

           try
           {
               // The tester is looked up on every call, and the null check below is the only guard
               // against using these steps before InitializeWLANTester has run.
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("ScpiSendProgramMessage() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               #region ProgramHeaderPostSeparator

               // Null when CheckQsprNullOrEmpty reports the text empty, otherwise the first
               // character left after RemoveLeadingAndTrailingQuotes: the default "' '" becomes a
               // space, and "ab" would give just 'a'. If the stripped text were empty, indexing
               // [0] would throw and the outer catch would return false.
               var programHeaderPostSeparator = !CheckQsprNullOrEmpty(programHeaderPostSeparatorCharacter)
                                                    ? new char?(
                                                          RemoveLeadingAndTrailingQuotes(
                                                              programHeaderPostSeparatorCharacter)[
                                                              0])
                                                    : null;

               #endregion

               #region ProgramDataPostSeparator

               // Same conversion as the header separator; with the default "," this yields ',' to
               // go between programData elements.
               var programDataPostSeparator = !CheckQsprNullOrEmpty(programDataPostSeparatorCharacter)
                                                  ? new char?(
                                                        RemoveLeadingAndTrailingQuotes(
                                                            programDataPostSeparatorCharacter)[0])
                                                  : null;

               #endregion

               #region ProgramDataSuffixPreSeparator

               // Same conversion again; the default "' '" yields a space between the data and its
               // suffix.
               var programDataSuffixPreSeparator = !CheckQsprNullOrEmpty(programDataSuffixPreSeparatorCharacter)
                                                       ? new char?(
                                                             RemoveLeadingAndTrailingQuotes(
                                                                 programDataSuffixPreSeparatorCharacter)[0])
                                                       : null;

               #endregion

               // Send the SCPI program message
               ((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiSendProgramMessage(
                   programHeader,
                   programData,
                   programDataSuffix,
                   programHeaderPostSeparator,
                   programDataPostSeparator,
                   programDataSuffixPreSeparator);

           }
           catch (System.Exception ex)
           {
               // Any failure while converting separators or sending lands here, so a bad separator
               // and an instrument error look the same to the caller.
               LogError("ScpiSendProgramMessage() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Passes the text unchanged to the tester, with no trimming and no ScpiProtocolEnabled
       /// check.
       /// </summary>
       [QTMTest("Send a text message to the instrument (NO Trim, with commas)")]
       [QTMParameter("message", "", " ", " ", "text", "The text message to send to the instrument (NO Trim, with commas)")]
       public bool ScpiSendText(string message)
       {
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("ScpiSendText() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }


               // Send SCPI command
               ((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiSendText(message);

           }
           catch (System.Exception ex)
           {
               LogError("ScpiSendText() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Forwards the boolean to the tester; per the attribute, false selects GPIB/debugging
       /// format and true selects USB/TCP-IP. SCPI must be enabled first.
       /// </summary>
       [QTMTest("Set the SCPI communication format: false = GPIB & debugging, true (default) = USB/TCP-IP")]
       [QTMParameter("communicationType", "1", " ", " ", "boolean", "The SCPI communication format: false = GPIB & debugging, true (default) = USB/TCP-IP", DisplayHint = DisplayHints.ENUM_LIST)]
       public bool ScpiSetCommunicationType(bool communicationType = true)
       {
           ErrorMessage = " ";

           try
           {
               // Get the test DUT WLAN Tester
               getWLANTestBox();

               if (this.WLANTestBox == null)
               {
                   LogError("ScpiSetCommunicationType() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   // Reached when the tester reports SCPI is not enabled; nothing is sent to the
                   // instrument in that case.
                   LogError("ScpiSetCommunicationType() failed: " +
                            "Test requires SCPI communications to run");
                   return false;
               }

               // Send SCPI command
               ((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiSetCommunicationType(communicationType);

           }
           catch (System.Exception ex)
           {
               LogError("ScpiSetCommunicationType() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Forwards both flags in one call; per the attribute, removeLeadingRootColon only concerns
       /// the long form, so it matters when formType is true.
       /// </summary>
       [QTMTest("Set the SCPI command/query keyword length format: false (default) = SCPI short form, true = SCPI long form")]
       [QTMParameter("formType", "0", " ", " ", "boolean", "The SCPI command/query keyword length format: false (default) = SCPI short form, true = SCPI long form", DisplayHint = DisplayHints.ENUM_LIST)]
       [QTMParameter("removeLeadingRootColon", "0", " ", " ", "boolean", "Remove the leading root colon (in the header) from the SCPI long form: false (default) = do NOT remove the long form leading root colon, true = remove the long form leading root colon", DisplayHint = DisplayHints.ENUM_LIST)]
       public bool ScpiSetFormType(bool formType = false, bool removeLeadingRootColon = false)
       {
           ErrorMessage = " ";

           try
           {
               // Get the test DUT WLAN Tester
               getWLANTestBox();

               if (this.WLANTestBox == null)
               {
                   LogError("ScpiSetFormType() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("ScpiSetFormType() failed: " +
                            "Test requires SCPI communications to run");
                   return false;
               }

               // Send SCPI command
               ((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiSetFormType(formType, removeLeadingRootColon);

           }
           catch (System.Exception ex)
           {
               LogError("ScpiSetFormType() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Forwards a System.Diagnostics.TraceLevel to the tester; the default Off disables this
       /// tracing.
       /// </summary>
       [QTMTest("Set the SCPI code Trace Level for debugging (default 0 = Off): use with DebugView (www.sysinternals.com)")]
       [QTMParameter("tracingLevel", "0", " ", " ", "code_trace_level", "The SCPI code Trace Level for debugging: use with DebugView (www.sysinternals.com)")]
       public bool ScpiSetTraceLevel(TraceLevel tracingLevel = TraceLevel.Off)
       {
           ErrorMessage = " ";

           try
           {
               // Get the test DUT WLAN Tester
               getWLANTestBox();

               if (this.WLANTestBox == null)
               {
                   LogError("ScpiSetTraceLevel() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("ScpiSetTraceLevel() failed: " +
                            "Test requires SCPI communications to run");
                   return false;
               }

               // Send SCPI command
               ((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiSetTraceLevel(tracingLevel);

           }
           catch (System.Exception ex)
           {
               LogError("ScpiSetTraceLevel() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Routes the terminals from the XML configuration, presetting the instrument when
       /// systemPreset is true and waiting up to timeoutMsec (default 600000 ms, ten minutes). It
       /// then reloads the TX and RX path loss tables for DUT index 1 using the TxCalPathName and
       /// RxCalPathName set by an earlier GetStationCalFile.
       /// </summary>
       [QTMTest("Route the DUT<-->Terminals from the config.xml data, and preset the system")]
       [QTMParameter("systemPreset", "0", " ", " ", "boolean", "Preset the instrument, after routing the terminals", DisplayHint = DisplayHints.ENUM_LIST)]
       [QTMParameter("timeoutMsec", "600000", " ", " ", "mSec", "The maximum number of milliSeconds to wait for the ROUTe command to complete")]
       public bool ConfigureTerminalXml(bool systemPreset = false, int timeoutMsec = 600000)
       {
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("ConfigureTerminalXml() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("ConfigureTerminalXml() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               uint terminal1;
               uint terminal2;

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).RouteTerminalsXml(
                   out terminal1,
                   out terminal2,
                   systemPreset,
                   timeoutMsec
                   );
               // Path loss loading is best effort: an exception is swallowed so a successful route
               // still returns true, and because the assignment never completes the flag keeps
               // whatever value it had before.
               try
               {
                  // DUT index 1 is fixed here, whereas GetStationCalFile loads for the dutIndex it
                  // is given.
                  _txCalTableLoaded = SetPathLossCorrectionTables(true, 1, TxCalPathName);
               }
               catch { }
               try
               {
                   // The first argument false selects the RX tables, mirroring the true/TX call
                   // just above.
                   _rxCalTableLoaded = SetPathLossCorrectionTables(false, 1, RxCalPathName);
               }
               catch { }
           }
           catch (System.Exception ex)
           {
               // Only a failure before or during RouteTerminalsXml reaches here; cal-table errors
               // were already absorbed.
               LogError("ConfigureTerminalXml() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Forwards the table name and both arrays unchanged; no length comparison is made here, so
       /// any pairing rule between offsets and limits belongs to the tester's
       /// DefineMaskLimitsTable.
       /// </summary>
       [QTMTest("Define a mask specification, centered around a carrier frequency")]
       [QTMParameter("maskLimitTableName", "", " ", " ", "tableName", "Name of the mask limit table")]
       [QTMParameter("limitUpperdBr", "", " ", " ", "dBr", "Mask relative power level, upper limit in decibels")]
       [QTMParameter("carrierOffsetFreqHz", "", " ", " ", "Hz", "Carrier offset frequency in hertz")]
       public bool DefineMaskLimitsTable(string maskLimitTableName, double[] carrierOffsetFreqHz, double[] limitUpperdBr)
       {
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("DefineMaskLimitsTable() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("DefineMaskLimitsTable() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).DefineMaskLimitsTable(
                                    maskLimitTableName,
                                    carrierOffsetFreqHz,
                                    limitUpperdBr);
           }
           catch (System.Exception ex)
           {
               LogError("DefineMaskLimitsTable() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Returns the DUT indexes reported by the tester through GetDutIndexes; requires SCPI to be
       /// enabled.
       /// </summary>
       [QTMTest("Get the DUT index value(s) used in the test environment")]
       [QTMParameter("dutIndex", "0", " ", " ", "DutIndexToTest", "The DUT index for a single (0) or multiple (1+) DUT test environment")]
       public bool GetDutIndex(out int[] dutIndex)
       {
           // Set before any check so every early false return still hands the caller a non-null,
           // empty array.
           dutIndex = new int[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("GetDutIndex() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("GetDutIndex() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).GetDutIndexes(out dutIndex);

           }
           catch (System.Exception ex)
           {
               // Reset because the tester call may have assigned the out argument before throwing;
               // a false return always comes with an empty array.
               dutIndex = new int[0];
               LogError("GetDutIndex() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       public bool GetIqTraces_(
                    out float[] iTrace1,
                    out float[] qTrace1,
                    out float[] iTrace2,
                    out float[] qTrace2,
                    out float[] iTrace3,
                    out float[] qTrace3,
                    out float[] iTrace4,
                    out float[] qTrace4,
                    QC.QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask)
       {
           // All four outputs start as one shared empty array, which is what early returns leave
           // behind.
           iTrace1 = iTrace2 = iTrace3 = iTrace4 = new float[0];
           qTrace1 = qTrace2 = qTrace3 = qTrace4 = new float[0];

           ErrorMessage = " ";

           try
           {
               getWLANTestBox();

               if (this.WLANTestBox == null)
               {
                   LogError("GetIqTraces() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("GetIqTraces() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               // Bit i of this value selects chain i+1; only bits 0 to 3 can fill an output pair.
               uint chainMask = (uint)txChainMask;

               // See that there are active chains selected
               if (chainMask == 0)
               {
                   LogError("GetIqTraces() failed: " +
                            "No chains selected.\n");
                   return false;
               }

               // Get the I and Q power detector traces for the active chain(s)
               float[][] iTraces;
               float[][] qTraces;

                ((IWCNTesterInterface_SCPI)this.WLANTestBox).GetIqTraces(chainMask, out iTraces, out qTraces);

               // Every output starts as this same one-element array holding
               // _qsprUnUsedPortIndicator as a float, so the caller can tell an unselected chain
               // from an empty trace; all unfilled outputs share this one instance.
               float[] unknownChain = { (float)_qsprUnUsedPortIndicator };
               iTrace1 = iTrace2 = iTrace3 = iTrace4 =
                   qTrace1 = qTrace2 = qTrace3 = qTrace4 =
               unknownChain;

               // The loop runs over iTraces.Length and reads qTraces at the same index. Example:
               // mask 5 (binary 0101) with four traces returned fills iTrace1/qTrace1 from index 0
               // and iTrace3/qTrace3 from index 2, while pairs 2 and 4 keep the marker. Indexes
               // above 3 fall to the default branch and are dropped.
               for (int i = 0; i < iTraces.Length; i++)
               {
                   if (((chainMask >> i) & 1) != 0)
                   {
                       switch (i)
                       {
                           case 0:
                               iTrace1 = iTraces[0];
                               qTrace1 = qTraces[0];
                               break;

                           case 1:
                               iTrace2 = iTraces[1];
                               qTrace2 = qTraces[1];
                               break;

                           case 2:
                               iTrace3 = iTraces[2];
                               qTrace3 = qTraces[2];
                               break;

                           case 3:
                               iTrace4 = iTraces[3];
                               qTrace4 = qTraces[3];
                               break;

                           default:
                               {
                                   break;
                               }
                       }
                   }
               }
           }
           catch (System.Exception ex)
           {
               // On any failure all eight outputs are replaced with empty arrays, so partial
               // results are never returned with false.
               iTrace1 = iTrace2 = iTrace3 = iTrace4 = new float[0];
               qTrace1 = qTrace2 = qTrace3 = qTrace4 = new float[0];
               LogError("GetIqTraces() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Records the station cal file and path names globally, then loads the TX and RX path loss
       /// tables for dutIndex. The globals are written before the tester check, so they change even
       /// when the method returns false.
       /// </summary>
       [QTMTest("Read the calibration path loss file and send the path loss table(s) to the instrument, for a DUT index")]
       [QTMParameter("dutIndex", "0", " ", " ", "DutIndexToTest", "The DUT index for a single (0) or mutltiple (1+) DUT test environment")]
       [QTMParameter("testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WCNTesterConfig.xml", " ", " ", "filePathName", "WLAN Tester Config File name including path", DisplayHint = DisplayHints.FILE)]
       [QTMParameter("stationCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\QTA_CalDataFile.xml", " ", " ", "filePathName", "Station Cal File name including path", DisplayHint = DisplayHints.FILE)]
       [QTMParameter("WlanTesterResourceID", "WLANTester", " ", " ", "ResourceIDList", "WLAN configuration file <ResourceIDList>")]
       [QTMParameter("RxStationCalPathName", "WCD", " ", " ", "PathName", "RX station cal file: <PathName>; Comma separated PathNames for multiple chains")]
       [QTMParameter("TxStationCalPathName", "WCD", " ", " ", "PathName", "TX station cal file: <PathName>; Comma separated PathNames for multiple chains")]
       public bool GetStationCalFile(int dutIndex, string stationCalFileName, string WlanTesterResourceID, string TxStationCalPathName, string RxStationCalPathName)
       {
           // The cal file name is first adjusted by InsertGvDutIndexToFilePath for multi-DUT runs,
           // and the adjusted name is the one logged and stored.
           ErrorMessage = " ";

           try
           {
               // Add the DUT index to the WCNTester path filename for multi-DUT testing
               InsertGvDutIndexToFilePath(ref stationCalFileName);
               

               // Log the station cal file name
               QTALogMgr.Log("StationCal   :" + stationCalFileName);
               // String.Split with no trimming: "A,B" gives ["A","B"], one name per chain, while
               // "A, B" keeps a leading space in " B". The default "WCD" gives ["WCD"].
               rxCalPathName = RxStationCalPathName.Split(',');
               txCalPathName = TxStationCalPathName.Split(',');
               // Setup the path loss table
               var pathLogTables = rxCalPathName;
               // The local copies are the arrays handed to SetPathLossCorrectionTables below.
               var pathTxLogTables = txCalPathName;
               
               wlanTesterResourceID = WlanTesterResourceID;
               
               // The station cal manager now points at the DUT-adjusted file;
               // InitializeWlanBlocker saves and restores this value around its own load.
               RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = stationCalFileName;

               // WlanTestSharedInfo receives the resource ID and the RxCalPathName/TxCalPathName
               // values; InitializeWlanBlocker reads RxCalPathName from here before its try block,
               // so this method must run first.
               WlanTestSharedInfo.WlanTesterResourceID = WlanTesterResourceID;
               WlanTestSharedInfo.RxCalPathName = RxCalPathName;
               WlanTestSharedInfo.TxCalPathName = TxCalPathName;

               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("GetStationCalFile() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Get and send the path loss calibration tables for the DUT index
               try
               {
                   // Each direction loads independently: a throw sets only its own flag to false
                   // and the other direction is still attempted.
                   _txCalTableLoaded = SetPathLossCorrectionTables(true, dutIndex, pathTxLogTables);
               }
               catch
               {
                   _txCalTableLoaded = false;
               }
               try
               {
                   _rxCalTableLoaded = SetPathLossCorrectionTables(false, dutIndex, pathLogTables);
               }
               catch
               {
                   _rxCalTableLoaded = false;
               }

               // ScpiTester is set when either table loaded; this method never sets it back to
               // false.
               if (_txCalTableLoaded || _rxCalTableLoaded)
               {
                   WlanTestSharedInfo.ScpiTester = true;
               }

           }
           catch (System.Exception ex)
           {
               // Failures inside the table loads never reach here, so a true return does not mean
               // any table was loaded; the two flags record that.
               LogError("GetStationCalFile() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       #region Other MTPs

       /// <summary>
       /// Returns the tester's terminal direction list with an empty string inserted at index 0;
       /// requires SCPI to be enabled.
       /// </summary>
       [QTMTest("Get the Resource Manager master communications gateway's terminal signal direction text list")]
       [QTMParameter("directionList", "", " ", " ", "text", "Resource Manager master communications gateway's terminal signal direction text list")]
       public bool GetTerminalsRfDirections(out string[] directionList)
       {
           directionList = new string[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("GetTerminalsRfDirections() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("GetTerminalsRfDirections() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).GetTerminalsRfDirections(out directionList);
               // Shifts the list one place right to make room for the leading entry. Example:
               // ["IN","OUT"] is resized to three slots, Array.Copy moves the two names to indexes
               // 1 and 2 (it handles the overlapping ranges), and index 0 becomes "", giving
               // ["","IN","OUT"].
               int directionListCount = directionList.Length;
               Array.Resize(ref directionList, directionListCount + 1);
               Array.Copy(directionList, 0, directionList, 1, directionListCount);
               directionList[0] = "";

           }
           catch (System.Exception ex)
           {
               // Reset so a failure, including a null list from the tester, returns an empty array
               // rather than a partly shifted one.
               directionList = new string[0];
               LogError("GetTerminalsRfDirections() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Returns the terminal label list with an empty first entry, using the same
       /// resize-and-shift as GetTerminalsRfDirections.
       /// </summary>
       [QTMTest("Get the Resource Manager master communications gateway's terminal unique visible panel text list")]
       [QTMParameter("labelList", "", " ", " ", "text", "Resource Manager master communications gateway's terminal unique visible panel text list")]
       public bool GetTerminalsRfLabels(out string[] labelList)
       {
           labelList = new string[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("GetTerminalsRfLabels() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("GetTerminalsRfLabels() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).GetTerminalsRfLabels(out labelList);
               // An empty tester list becomes [""], since the resize to one element leaves nothing
               // to shift.
               int labelListCount = labelList.Length;
               Array.Resize(ref labelList, labelListCount + 1);
               Array.Copy(labelList, 0, labelList, 1, labelListCount);
               labelList[0] = "";

           }
           catch (System.Exception ex)
           {
               // A failure returns an empty array, not the [""] of a successful empty result.
               labelList = new string[0];
               LogError("GetTerminalsRfLabels() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       /// <summary>
       /// Returns the terminal technology list with an empty first entry, using the same
       /// resize-and-shift as the other two terminal lists.
       /// </summary>
       [QTMTest("Get the Resource Manager master communications gateway's terminal technology text list")]
       [QTMParameter("technologyList", "", " ", " ", "text", "Resource Manager master communications gateway's terminal technology text list")]
       public bool GetTerminalsRfTechnologies(out string[] technologyList)
       {
           technologyList = new string[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("GetTerminalsRfTechnologies() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("GetTerminalsRfTechnologies() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).GetTerminalsRfTechnologies(out technologyList);
               int technologyListCount = technologyList.Length;
               Array.Resize(ref technologyList, technologyListCount + 1);
               Array.Copy(technologyList, 0, technologyList, 1, technologyListCount);
               technologyList[0] = "";

           }
           catch (System.Exception ex)
           {
               // A failure returns an empty array, as in the other terminal list methods.
               technologyList = new string[0];
               LogError("GetTerminalsRfTechnologies() failed: " + ex.Message);
               return false;
           }

           return true;
       }


       /// <summary>
       /// Loads RX path loss tables for a blocker generator under blockerDutIndex. It temporarily
       /// points the station cal file and RX path names at the blocker's, sets RF port routing,
       /// routes terminals to size the table list, loads the tables, then restores the main DUT's
       /// values on every return path.
       /// </summary>
       [QTMTest("Initialize WLAN Blocker")]
       [QTMParameter("blockerDutIndex", "2", " ", " ", "DutIndex", "The DUT index for the blocker generator")]
       [QTMParameter("blockerCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\QTA_CalDataFile.xml", " ", " ", "filePathName", "Blocker Cal File name including path", DisplayHint = DisplayHints.FILE)]
       [QTMParameter("rxBlockerCalPathName", "", " ", " ", "filePathName", "RX blocker cal path name", DisplayHint = DisplayHints.FILE)]
       public bool InitializeWlanBlocker(int blockerDutIndex, string blockerCalFileName, string rxBlockerCalPathName)
       {
          
           ErrorMessage = " ";
           // Both saved values are read before the try block, so WlanTestSharedInfo.RxCalPathName
           // must already be set, normally by GetStationCalFile; restoring from this copy undoes
           // the blocker overrides below.
           string saveStationCalDataFileName = RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName;
           int rxCalPathNameLength = WlanTestSharedInfo.RxCalPathName.Length;
           string[] saveRxCalPathName = new string[rxCalPathNameLength];
           System.Array.Copy(WlanTestSharedInfo.RxCalPathName, saveRxCalPathName, rxCalPathNameLength);
           

           try
           {
               // Cleared first so any failure before or during the table load leaves it false.
               _blockerCalTableLoaded = false;
               //blocker cal file
               rxCalPathName = rxBlockerCalPathName.Split(',');
               // blokerTables keeps every comma-separated blocker name. Example: "B1,B2" gives
               // ["B1","B2"] here, while rxCalPathName ends up as ["B1"] after the next two lines.
               var blokerTables = rxCalPathName;

               rxCalPathName = rxBlockerCalPathName.Split(',');
               // Only the first comma-separated blocker path name is kept as the RX path name; the
               // table load below takes the blocker table list.
               rxCalPathName = new string[] { rxCalPathName[0] };
               // From here until the restore, the cal manager and shared info point at the blocker
               // file and path name.
               RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = blockerCalFileName;
               WlanTestSharedInfo.RxCalPathName = RxCalPathName;

             
        
               getWLANTestBox();

               // When no tester is found, getWLANTestBox is retried with true; a tester that is
               // still null makes the next cast call throw, which lands in the outer catch that
               // restores the globals.
               if (this.WLANTestBox == null)
               {
                   getWLANTestBox(true);
               }


               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("InitializeWlanBlocker() failed: " +
                            "Test requires SCPI communications to run.\n");
                   // Restoring the globals here keeps the main DUT's cal file and RX path names
                   // intact when SCPI is off.
                   RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = saveStationCalDataFileName;
                   // rxCalPathName is reallocated at the saved length and the saved names are
                   // copied in through RxCalPathName before being republished.
                   rxCalPathName = new string[rxCalPathNameLength];
                   Array.Copy(saveRxCalPathName, RxCalPathName, rxCalPathNameLength);
                   WlanTestSharedInfo.RxCalPathName = RxCalPathName;
                   return false;
               }


               #region Override the config file if MULTIPLEX_MANAGER_CONFIG_FILE global variable exist
               // Chooses RF port routing from the MULTIPLEX_MANAGER_CONFIG_FILE global variable:
               // missing or empty gives Direct routing, a value gives ExtLoss routing after
               // passing the file to the tester, and any exception falls back to Direct.
               try
               {
                   const string key = "MULTIPLEX_MANAGER_CONFIG_FILE";
                   string val;
                   bool result = RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable(key, out val);

                   if (!result || val.Length == 0)
                   {
                       // Define the RF port routing (external loss file not required):
                       ((IWCNTester)this.WLANTestBox).SetRFPortRouting(RFPortRouting.Direct);
                   }
                   else
                   {
                       // An error while setting the external routing file is ignored, so ExtLoss
                       // routing is still selected.
                       try
                       {
                           // Verify external RF switch configuration file using the SCPI ROUTe subsystem MTP
                           if (((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
                           {
                               ((IWCNTesterInterface_SCPI)this.WLANTestBox).SetExternalRoutingConfigFile(val);
                           }
                       }
                       catch { }

                       // Define the selectable RF port routing (external loss file is required):
                       ((IWCNTester)this.WLANTestBox).SetRFPortRouting(RFPortRouting.ExtLoss);
                   }
               }
               catch
               {
                   // Define the RF port routing (external loss file not required):
                   ((IWCNTester)this.WLANTestBox).SetRFPortRouting(RFPortRouting.Direct);
               }
               #endregion

               // Route Terminals 
               uint terminal1;
               uint terminal2;
               // Routes with preset on and a fixed 600000 ms (ten-minute) timeout; if SCPI is off
               // or routing throws, the table list falls back to the single RX path name.
               try
               {
                   if (((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
                   {
                       ((IWCNTesterInterface_SCPI)this.WLANTestBox).RouteTerminalsXml(
                           out terminal1,
                           out terminal2,
                           true,
                           600000);

                       // The count from MaskTotalCount on terminal1 is what FillArrayElements uses
                       // to size blokerTables, with null passed as its third argument.
                       int routeCount = MaskTotalCount(terminal1);

                       FillArrayElements(routeCount, ref blokerTables, null);
                   }
                   else
                   {
                       // Fallback: blokerTables becomes a copy of the one-element rxCalPathName,
                       // so "B1,B2" would load only "B1".
                       blokerTables = new string[rxCalPathName.Length];
                       rxCalPathName.CopyTo(blokerTables, 0);
                   }

               }
               catch
               {
                   // Same fallback as the non-SCPI branch, taken when routing or sizing throws.
                   blokerTables = new string[rxCalPathName.Length];
                   rxCalPathName.CopyTo(blokerTables, 0);
               }


               try
               {
                   // false selects the RX tables, as in the other path loss calls in this file; an
                   // exception is swallowed and leaves the flag false.
                   _blockerCalTableLoaded = SetPathLossCorrectionTables(false, blockerDutIndex, blokerTables);
               }
               catch
               {
               }

           }
           catch (System.Exception ex)
           {

               // Restores the saved station cal file and RX path names before returning false, as
               // the other exit paths do.
               LogError("InitializeWlanBlocker() failed: " + ex.Message);
               RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = saveStationCalDataFileName;
               rxCalPathName = new string[rxCalPathNameLength];
               Array.Copy(saveRxCalPathName, RxCalPathName, rxCalPathNameLength);
               WlanTestSharedInfo.RxCalPathName = RxCalPathName;
               return false;
           }

           // Restore globals to the main DUT's config files
           RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = saveStationCalDataFileName;
           rxCalPathName = new string[rxCalPathNameLength];
           Array.Copy(saveRxCalPathName, RxCalPathName, rxCalPathNameLength);
           WlanTestSharedInfo.RxCalPathName = RxCalPathName;

           return true;
       }

       /// <summary>
       /// Starts the instrument's align-all self-calibration and passes the wait time in seconds as
       /// given; any limit on it is left to InstrumentSelfCal. SCPI must be enabled.
       /// </summary>
       [QTMTest("Instrument self-calibration, align-all")]
       [QTMParameter("timeoutSec", "600", " ", " ", "seconds", "The maximum number of seconds to wait for the calibration to complete (default: 600 ; maximum: 1800 seconds [30 minutes])")]
       public bool InstrumentSelfCalibration(int timeMaxSec)
       {
           ErrorMessage = " ";

           try
           {
               getWLANTestBox();


               if (this.WLANTestBox == null)
               {
                   LogError("InstrumentSelfCalibration() failed: " +
                            "WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }

               // Verify SCPI commands should be sent to the Tester
               if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
               {
                   LogError("InstrumentSelfCalibration() failed: " +
                            "Test requires SCPI communications to run.\n");
                   return false;
               }

               ((IWCNTesterInterface_SCPI)this.WLANTestBox).InstrumentSelfCal(timeMaxSec);
           }
           catch (System.Exception ex)
           {
               // A timeout or instrument error from InstrumentSelfCal is logged here and turned
               // into a false return.
               LogError("InstrumentSelfCalibration() failed: " + ex.Message);
               return false;
           }

           return true;
       }

       #endregion

       #endregion

   }
}
