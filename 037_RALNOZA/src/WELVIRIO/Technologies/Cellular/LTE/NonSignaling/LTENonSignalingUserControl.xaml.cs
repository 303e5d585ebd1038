/*
 * Sends single commands to the device target and logs each exchange. Every SetUp method names its
 * command by a button's Tag and sends it through TargetFactory.Target.MSMMDMTarget.CallAPI. Where
 * the command takes input, the method first copies current panel values into member command
 * objects, converting each to a byte. It then writes the request, and either the response or a
 * failure line, to ControlArea.Log through InitiateMessageSend. None of these methods returns a
 * value or lets an exception escape, so callers learn the outcome only from the log and from the
 * output command objects.
 */
using System;
using System.Windows;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Interaction logic for LTENonSignalingUserControl.xaml
    /// </summary>
    public partial class LTENonSignalingUserControl : System.Windows.Controls.UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        /// <summary>
        /// Sends the command named by btnDisableNS.Tag. It takes no input object and fills
        /// ToggleNSModeOut. SetUpEnableIdleLTENS passes the same output object, so both commands
        /// share one reply holder.
        /// </summary>
        private void SetUpDisableLTENS()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;
                // The null, null pair means the command has no input. The output travels twice: as
                // the sorted list built by CommandObjectParser and as the object itself. strreq
                // and strrsp are passed by ref so CallAPI can hand back the request and response
                // text it produced.
                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnDisableNS.Tag.ToString(), ref strreq, ref strrsp, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.ToggleNSModeOut), this.ToggleNSModeOut, false, false, false);

                // The request is logged after the call returns, whatever the result was. If
                // CallAPI throws, this line is skipped, and the log shows only the catch block's
                // "Failed:" entry with no SEND line.
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                // Only a return byte of exactly 1 counts as success and logs the response. A
                // return of 0, 2 or any other value logs "Failed:" with the Tag text instead, and
                // strrsp is not shown in that case.
                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnDisableNS.Tag.ToString());
                }

            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnDisableNS.Tag.ToString());
                // Every exception first logs the same "Failed:" line as a non-1 result. The
                // exception's own message is added only when its Source is "QMSL_CommandCenter".
                // Errors from any other source, for example a bad Tag or a conversion error, leave
                // just the generic line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnEnableIdle.Tag. Like SetUpDisableLTENS, it has no input
        /// and uses ToggleNSModeOut as its output. The two methods differ only in which button's
        /// Tag names the command and appears in failure lines.
        /// </summary>
        private void SetUpEnableIdleLTENS()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                // The argument order matches the other calls: the command name, the request and
                // response strings by ref, the input list and object (null here), the output list
                // and object, then three false flags.
                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnEnableIdle.Tag.ToString(), ref strreq, ref strrsp, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.ToggleNSModeOut), this.ToggleNSModeOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnEnableIdle.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnEnableIdle.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Copies the panel's DlSignalBand into AcquireDLSignalIn, then sends the command named by
        /// btnAcqDlSig.Tag. It passes AcquireDLSignalIn as input and AcquireDLSignalOut as output.
        /// </summary>
        private void SetUpAcquireDlSignal()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                // The band is converted from its text form, so the text must be a whole number
                // from 0 to 255. For example, a band of 7 becomes "7" and then byte 7. A value of
                // 300 throws OverflowException, and a non-numeric value throws FormatException.
                // Either way the catch logs "Failed:" and CallAPI is never reached.
                this.AcquireDLSignalIn.Band = System.Convert.ToByte(DlSignalBand.ToString());

                // The band must be assigned before this line. The input list is built from
                // AcquireDLSignalIn at this moment, so a value set afterwards would not be sent.
                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnAcqDlSig.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.AcquireDLSignalIn), this.AcquireDLSignalIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.AcquireDLSignalOut), this.AcquireDLSignalOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnAcqDlSig.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnAcqDlSig.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnStartDataPath.Tag with StartDataPathIn as input and
        /// StartDataPathOut as output. It copies no panel values first, so StartDataPathIn is sent
        /// exactly as it currently stands.
        /// </summary>
        private void SetUpStartDataPath()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartDataPath.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.StartDataPathIn), this.StartDataPathIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.StartDataPathOut), this.StartDataPathOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartDataPath.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartDataPath.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnLTECallQuery.Tag without input. The reply goes to
        /// LTECallStatusOut, which stays in that member after the method returns.
        /// </summary>
        private void SetUpQueryLteCall()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnLTECallQuery.Tag.ToString(), ref strreq, ref strrsp, null, null, CommandObjectParser.GetSortedListFromCommandObject(this.LTECallStatusOut), this.LTECallStatusOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnLTECallQuery.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnLTECallQuery.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnStartBLERLog.Tag with both the input and the output pairs
        /// null. The log therefore carries the only visible result: the SEND line plus either REC
        /// or "Failed:".
        /// </summary>
        private void SetUpStartBLERLog()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartBLERLog.Tag.ToString(), ref strreq, ref strrsp, 
                    null, null, 
                    null, null, false, false, false); 

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartBLERLog.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartBLERLog.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnStopBLERLog.Tag. As in SetUpStartBLERLog, neither input
        /// nor output objects are passed, so only the logged request and response reflect the
        /// exchange.
        /// </summary>
        private void SetUpStopBLERLog()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStopBLERLog.Tag.ToString(), ref strreq, ref strrsp, 
                    null, null, 
                    null, null, false, false, false); 

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStopBLERLog.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStopBLERLog.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnMeasTput.Tag with ThroughputIn as input and ThroughputOut
        /// as output. No panel values are copied here. Count and Timeout go out as they currently
        /// stand, which after SetMeasureBLERTputDefault means 100 and 10000.
        /// </summary>
        private void SetUpMeasureBLERTput()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnMeasTput.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.ThroughputIn), this.ThroughputIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.ThroughputOut), this.ThroughputOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnMeasTput.Tag.ToString());
                }

            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnMeasTput.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Presets ThroughputIn with Count 100 and Timeout 10000 and contacts no target. It only
        /// affects a later SetUpMeasureBLERTput if it runs first, because that method reads these
        /// fields without resetting them.
        /// </summary>
        private void SetMeasureBLERTputDefault()
        {
            this.ThroughputIn.Count = 100;
            this.ThroughputIn.Timeout = 10000;
        }

        /// <summary>
        /// Sends the command named by btnGetBLER.Tag with no input. The reply goes to BLEROut,
        /// which keeps the last reply's values after the method returns.
        /// </summary>
        private void SetUpGetBLER()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetBLER.Tag.ToString(), ref strreq, ref strrsp, 
                    null, null, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.BLEROut), this.BLEROut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetBLER.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetBLER.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the command named by btnResetBLER.Tag with no input or output objects. Its outcome
        /// appears only through the log lines.
        /// </summary>
        private void SetUpResetBLER()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnResetBLER.Tag.ToString(), ref strreq, ref strrsp, 
                    null, null, 
                    null, null, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnResetBLER.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnResetBLER.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Copies HandoverBand into HandoverIn.Band, then sends the command named by
        /// btnStartHandover.Tag with HandoverIn as input and HandoverOut as output. The band
        /// follows the same 0 to 255 whole-number rule as in SetUpAcquireDlSignal.
        /// </summary>
        private void SetUpStartHandover()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                // Conversion happens before the call. A value that is not a byte, such as 256,
                // throws before CallAPI. HandoverIn then keeps its previous Band, and only
                // "Failed:" is logged.
                this.HandoverIn.Band = System.Convert.ToByte(HandoverBand.ToString());

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartHandover.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.HandoverIn), this.HandoverIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.HandoverOut), this.HandoverOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartHandover.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartHandover.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Copies HandoverENHBand and HandoverENHNumRX into HandoverENHIn, then sends the command
        /// named by btnStartHandoverENH.Tag. It uses HandoverENHIn as input and HandoverENHOut as
        /// output.
        /// </summary>
        private void SetUpStartHandoverENH()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                this.HandoverENHIn.Band = System.Convert.ToByte(HandoverENHBand.ToString());
                // The fields are set in order. If the Band conversion throws, NumRX is never
                // updated. If Band succeeds and NumRX throws, HandoverENHIn keeps the new Band
                // with the old NumRX, and no command is sent.
                this.HandoverENHIn.NumRX = System.Convert.ToByte(HandoverENHNumRX.ToString());

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartHandoverENH.Tag.ToString(), ref strreq, ref strrsp,
                    CommandObjectParser.GetSortedListFromCommandObject(this.HandoverENHIn), this.HandoverENHIn,
                    CommandObjectParser.GetSortedListFromCommandObject(HandoverENHOut), HandoverENHOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartHandoverENH.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnStartHandoverENH.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Copies SubFrameAssign and SubFramePattern into SubFrameConfigIn as bytes. It then sends
        /// the command named by btnConfigreTDDSubFrame.Tag with SubFrameConfigIn as input and
        /// SubFrameConfigOut as output.
        /// </summary>
        private void SetUpConfigureTDDSubFrame()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                this.SubFrameConfigIn.Assign = System.Convert.ToByte(SubFrameAssign.ToString());
                // Both values must convert to bytes, 0 to 255, before the call. A failure in
                // Pattern leaves Assign already updated in SubFrameConfigIn, but nothing is sent
                // to the target.
                this.SubFrameConfigIn.Pattern = System.Convert.ToByte(SubFramePattern.ToString());

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnConfigreTDDSubFrame.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.SubFrameConfigIn), this.SubFrameConfigIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.SubFrameConfigOut), this.SubFrameConfigOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigreTDDSubFrame.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigreTDDSubFrame.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Copies UlWaveformOverride, UlWaveformTxChain and UlWaveformMCS into
        /// ConfigureUlWaveformIn. It then sends the command named by btnConfigureUlWaveform.Tag,
        /// with ConfigureUlWaveformOut receiving the reply.
        /// </summary>
        private void SetUpConfigureUlWaveform()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                this.ConfigureUlWaveformIn.Override = System.Convert.ToByte(UlWaveformOverride.ToString());
                this.ConfigureUlWaveformIn.TxChain = System.Convert.ToByte(UlWaveformTxChain.ToString());
                // All three conversions must succeed before CallAPI runs. One that throws leaves
                // the fields converted before it already changed in ConfigureUlWaveformIn.
                this.ConfigureUlWaveformIn.MCS = System.Convert.ToByte(UlWaveformMCS.ToString());

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnConfigureUlWaveform.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureUlWaveformIn), this.ConfigureUlWaveformIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureUlWaveformOut), this.ConfigureUlWaveformOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureUlWaveform.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureUlWaveform.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }

        /// <summary>
        /// Copies only UlLevelTxChain into ConfigureUlLevelIn. It then sends the command named by
        /// btnConfigureUlLevel.Tag with ConfigureUlLevelIn as input and ConfigureUlLevelOut as
        /// output. Any other fields of ConfigureUlLevelIn go out with whatever values they already
        /// hold.
        /// </summary>
        private void SetUpConfigureUlPower()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                this.ConfigureUlLevelIn.TxChain = System.Convert.ToByte(UlLevelTxChain.ToString());

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnConfigureUlLevel.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureUlLevelIn), this.ConfigureUlLevelIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.ConfigureUlLevelOut), this.ConfigureUlLevelOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureUlLevel.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnConfigureUlLevel.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }
        /// <summary>
        /// Copies DlLevelChain into DlLevelIn.DlLevelChain as a byte. It then sends the command
        /// named by btnGetDlLevel.Tag, leaving the reply in DlLevelOut. As elsewhere, a chain value
        /// outside 0 to 255, or one that is not a number, stops the call and logs "Failed:".
        /// </summary>
        private void SetUpGetDlLevel()
        {
            try
            {
                byte rspmode = 0;
                string strreq = string.Empty;
                string strrsp = string.Empty;

                this.DlLevelIn.DlLevelChain = System.Convert.ToByte(DlLevelChain.ToString());

                rspmode = TargetFactory.Target.MSMMDMTarget.CallAPI(btnGetDlLevel.Tag.ToString(), ref strreq, ref strrsp, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.DlLevelIn), this.DlLevelIn, 
                    CommandObjectParser.GetSortedListFromCommandObject(this.DlLevelOut), this.DlLevelOut, false, false, false);

                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + strreq);

                if (rspmode == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + strrsp);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetDlLevel.Tag.ToString());
                }
            }
            catch (Exception e)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + btnGetDlLevel.Tag.ToString());
                if (e.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", e.Message);
                }
            }
        }
    }
}
