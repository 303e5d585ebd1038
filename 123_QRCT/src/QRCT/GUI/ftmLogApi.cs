/*
 * Polls a device log on a timer and writes each decoded packet as one comma-separated row in the
 * log grid. initLogPacket turns an XML-backed QRCTFtmLogAPI description into an ftmLogPacket,
 * builds the column header and may widen the timer interval and fetch wait. Each logTimer_Tick
 * fetches a batch when the log code is FTM_LOG_CODE, enabling that log on the first tick, or a
 * single log otherwise. It then reads every condition and field of each packet through the shared
 * command-center object, and stops the tick as soon as one condition fails. Command 102 disables
 * the FTM log and clears ftmLogEnabled so that a later tick enables it again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using ELBERIA.QMSL_CommandCenter;

namespace QRCT.GUI
{
    public class ftmLogApi : genericLogApi
    {
        /// <summary>
        /// Log code that selects the batch path in logTimer_Tick; any other code goes through
        /// GetSingleLog one log at a time.
        /// </summary>
        private const int FTM_LOG_CODE = 0x117C;

        protected const ushort LOG_FTM2_LOG_BT				= 0x01;
		protected const ushort LOG_FTM2_LOG_DACC_ACCUM		= 0x02;
		protected const ushort LOG_FTM2_LOG_DACC_ACCUM_C0	= 0x03;
		protected const ushort LOG_FTM2_LOG_1X_AGC			= 0x04;
		protected const ushort LOG_FTM2_LOG_HDR_AGC		    = 0x05;
		protected const ushort LOG_FTM2_LOG_1X_AGC_C1		= 0x06;
		protected const ushort LOG_FTM2_LOG_HDR_AGC_C1		= 0x07;
		protected const ushort LOG_FTM2_LOG_IM2_DFT		    = 0x08;
		protected const ushort LOG_FTM2_LOG_FFT			    = 0x09;
		protected const ushort LOG_FTM2_GSM_AUTOCAL		    = 0x0a;
		protected const ushort LOG_FTM2_GSM_THERM_VBATT	    = 0x0b;
        protected const ushort LOG_FTM2_INTELLICEIVER       = 0x0b;
        protected const ushort LOG_FTM2_LOG_TX_RX_SWEEP     = 0x0b;
		protected const ushort LOG_FTM2_LOG_GSM_RX_SWEEP	= 0x0c;
		protected const ushort LOG_FTM2_LOG_HDET_TRACKING	= 0x10;
		protected const ushort LOG_FTM2_LOG_ICI_CAL		    = 0x20;
		protected const ushort LOG_FTM2_SEQ_LOG_ID			= 0x11;

        protected const ushort LOG_FTM2_LOG_WCDMA_AGC       = 0x1004;
        protected const ushort LOG_FTM2_LOG_GSM_BER         = 0x1005;
        protected const ushort LOG_FTM2_LOG_WCDMA_BER       = 0x1006;
        protected const ushort LOG_FTM2_LOG_WCDMA_AGC_V2    = 0x1007;
        protected const ushort LOG_FTM2_LOG_SE_BER          = 0x1009;

        protected const ushort LOG_FTM2_LOG_LTE_TX_AGC      = 0x1111;
        protected const ushort LOG_FTM2_LOG_LTE_RX_AGC      = 0x1112;

        protected const ushort LOG_FTM2_LOG_TDSCDMA_RX_AGC  = 0x1120;
        protected const ushort LOG_FTM2_LOG_TDSCDMA_TX_AGC  = 0x1121;
        protected const ushort LOG_FTM2_LOG_TDSCDMA_BER     = 0x1122;
        protected const ushort LOG_FTM2_LOG_TDSCDMA_TXPLIM  = 0x1123;

        /// <summary>
        /// Created by InitializeComponent and released by Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        ///
        /// Class Variable
        ///
        public ftmLogPacket logPacket;
        /// <summary>
        /// Becomes true after EnableFTMLog so later ticks skip that call; command 102 sets it back
        /// to false after DisableFTMLog.
        /// </summary>
        public bool ftmLogEnabled = false;
        /// <summary>
        /// Wait passed to every fetch call; initLogPacket sets it to TimerInterval minus 50 when
        /// the interval is above 300, so an interval of 500 gives a 450 ms wait that ends before
        /// the next tick is due.
        /// </summary>
        uint TIMEOUT_MS = 300;
        /// <summary>
        /// Each instance owns its own command center, and every fetch, value read and enable or
        /// disable call goes through it, so the per-packet reads in logTimer_Tick run against the
        /// same object that just did the fetch.
        /// </summary>
        private QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();

        /// <summary>
        /// Only creates the component container, so logPacket stays null until initLogPacket runs;
        /// a tick before then throws, which the catch reports as a logging error before stopping
        /// the timer.
        /// </summary>
        public ftmLogApi()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Overrides the base chart setup with an empty body, so the call in initLogPacket sets up
        /// no chart for this class.
        /// </summary>
        protected override void configChart()
        {
           
        }

        /// <summary>
        /// Runs once per timer tick: fetch, then for each packet read the conditions, read the
        /// fields, test the conditions and append one row stamped with host time. Any return inside
        /// the packet loop ends the whole tick, so packets after a failing one in the same batch
        /// are not logged.
        /// </summary>
        protected unsafe override void logTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                ushort incomingLogID;
                // In-out value for GetMultiFTMLogs: it goes in as the most packets to fetch, and
                // the call writes back how many arrived. The single-log path fetches one.
                uint packetCount = 10;
                qmslCmdCtr.Reset();
                if (logPacket.logCode == FTM_LOG_CODE)
                {
                    //enabling log specific for FTM Logs
                    if (ftmLogEnabled == false)
                    {
                        // Called once per enable cycle rather than on every tick, keyed by the
                        // packet's logID.
                        qmslCmdCtr.EnableFTMLog(logPacket.logID);
                        ftmLogEnabled = true;
                    }
                    // A zero return ends the tick with no row written; the timer keeps running, so
                    // the next tick tries again.
                    if (qmslCmdCtr.GetMultiFTMLogs(logPacket.logID, &incomingLogID, &packetCount, TIMEOUT_MS) == 0)
                    {
                        return;
                    }
                }
                else
                {
                    // The (byte) cast keeps only the low 8 bits of logID, so 0x1004 would be
                    // passed as 0x04; a zero return ends the tick the same way as on the batch
                    // path.
                    if (qmslCmdCtr.GetSingleLog(logPacket.logCode, (byte)logPacket.logID, &incomingLogID, TIMEOUT_MS) == 0)
                    {
                        return;
                    }
                    // Forces exactly one pass of the packet loop, reading packet index 0.
                    packetCount = 1;
                }

                unsafe
                {
                    ushort tmpUShort;
                    // i is the packet index that every Get*FromLog call below reads from, up to
                    // the count written back by GetMultiFTMLogs.
                    for (uint i = 0; i < packetCount; i++)
                    {
                        //read the values used by the conditions
                        foreach (ftmLogCondition condition in logPacket.conditionList)
                        {
                            // The offset is compared with the value at incomingLogID after the
                            // fetch; a larger offset ends the whole tick, not just this packet.
                            if (condition.offset > incomingLogID)
                            {
                                return;
                            }

                            // size picks both how many bytes are read and how they are
                            // interpreted; each _HEX size reads exactly like its plain twin.
                            switch (condition.size)
                            {
                                case FTMDATASIZE.FTM_UCHAR:
                                case FTMDATASIZE.FTM_UCHAR_HEX:
                                    {
                                        condition.data = qmslCmdCtr.GetBYTEFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_CHAR:
                                    {
                                        condition.data = qmslCmdCtr.GetSBYTEFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_USHORT:
                                case FTMDATASIZE.FTM_USHORT_HEX:
                                    {
                                        condition.data = qmslCmdCtr.GetWORDFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_ULONG:
                                case FTMDATASIZE.FTM_ULONG_HEX:
                                    {
                                        condition.data = (ulong)qmslCmdCtr.GetDWORDFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_UINT:
                                case FTMDATASIZE.FTM_UINT_HEX:
                                    {
                                        condition.data = qmslCmdCtr.GetDWORDFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                // FTM_INT, FTM_LONG and FTM_UINT all take the same 32-bit read;
                                // only the type stored in data differs.
                                case FTMDATASIZE.FTM_INT:
                                    {
                                        condition.data = (int)qmslCmdCtr.GetDWORDFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_LONG:
                                    {
                                        condition.data = (long)qmslCmdCtr.GetDWORDFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_SHORT:
                                    {
                                        condition.data = (short)qmslCmdCtr.GetWORDFromLog(i, (ushort)condition.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_10BITSIGNED:
                                    {
                                        // Only the low 10 bits are kept and bit 9 is the sign: raw
                                        // 0x0305 masks to 773, which is above 511, so 773 - 1024
                                        // gives -251; 0x03FF gives -1, and 0x01FF stays 511.
                                        tmpUShort = qmslCmdCtr.GetWORDFromLog(i, (ushort)condition.offset);
                                        tmpUShort &= 0x3FF;
                                        if (tmpUShort > 511)
                                        {
                                            condition.data = (short)(tmpUShort - 1024); //negative number
                                        }
                                        else
                                        {
                                            condition.data = tmpUShort;
                                        }
                                        break;
                                    }
                                case FTMDATASIZE.FTM_15BITSIGNED:
                                    {
                                        // Same scheme on 15 bits with bit 14 as the sign: 0x7FFE
                                        // masks to 32766, above 16383, so 32766 - 32768 gives -2;
                                        // 0x8005 masks to 5 and stays 5.
                                        tmpUShort = qmslCmdCtr.GetWORDFromLog(i, (ushort)condition.offset);
                                        tmpUShort &= 0x7FFF;
                                        if (tmpUShort > 16383)
                                        {
                                            condition.data = (short)(tmpUShort - 32768); //negative number
                                        }
                                        else
                                        {
                                            condition.data = tmpUShort;
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        // An unknown condition size ends the tick before any field
                                        // is read or any row is written.
                                        return; //should never be here				
                                    }
                            }
                        }

                        //handle the values that we parsed
                        foreach (ftmLogData field in logPacket.fieldList)
                        {
                            // Same size-to-read mapping as the condition switch above; a change to
                            // one of them needs the same change in the other and in
                            // ftmLogPacket.decodePacket, or conditions, fields and decoded packets
                            // will read the same bytes differently.
                            switch (field.size)
                            {
                                case FTMDATASIZE.FTM_UCHAR:
                                case FTMDATASIZE.FTM_UCHAR_HEX:
                                    {
                                        field.data = qmslCmdCtr.GetBYTEFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_CHAR:
                                    {
                                        field.data = qmslCmdCtr.GetSBYTEFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_USHORT:
                                case FTMDATASIZE.FTM_USHORT_HEX:
                                    {
                                        field.data = qmslCmdCtr.GetWORDFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_ULONG:
                                case FTMDATASIZE.FTM_ULONG_HEX:
                                    {
                                        field.data = (ulong)qmslCmdCtr.GetDWORDFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_UINT:
                                case FTMDATASIZE.FTM_UINT_HEX:
                                    {
                                        field.data = qmslCmdCtr.GetDWORDFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_INT:
                                    {
                                        field.data = (int)qmslCmdCtr.GetDWORDFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_LONG:
                                    {
                                        field.data = (long)qmslCmdCtr.GetDWORDFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_SHORT:
                                    {
                                        field.data = (short)qmslCmdCtr.GetWORDFromLog(i, (ushort)field.offset);
                                        break;
                                    }
                                case FTMDATASIZE.FTM_10BITSIGNED:
                                    {
                                        tmpUShort = qmslCmdCtr.GetWORDFromLog(i, (ushort)field.offset);
                                        tmpUShort &= 0x3FF;
                                        if (tmpUShort > 511)
                                        {
                                            field.data = (short)(tmpUShort - 1024); //negative number
                                        }
                                        else
                                        {
                                            field.data = tmpUShort;
                                        }
                                        break;
                                    }
                                case FTMDATASIZE.FTM_15BITSIGNED:
                                    {
                                        tmpUShort = qmslCmdCtr.GetWORDFromLog(i, (ushort)field.offset);
                                        tmpUShort &= 0x7FFF;
                                        if (tmpUShort > 16383)
                                        {
                                            field.data = (short)(tmpUShort - 32768); //negative number
                                        }
                                        else
                                        {
                                            field.data = tmpUShort;
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        // An unknown field size ends the tick without a row, after
                                        // this packet's conditions have already been read.
                                        return; //should never be here				
                                    }
                            }
                        }

                        //test all logconditions.  If any are invalid; stop logging and do not plot this pdu.
                        foreach (ftmLogCondition condition in logPacket.conditionList)
                        {
                            // isValid is checked only after every condition and field of this
                            // packet has been read, so a failing condition still leaves those
                            // values updated on the objects.
                            if (condition.isValid == false)
                            {
                                return;
                            }
                        }
                        // The timestamp is the host time at the moment of decoding, not a time
                        // carried in the packet.
                        DateTime dt = DateTime.Now;
                        {
                            // The format gives 24-hour time with milliseconds, such as
                            // 09:05:07.042, as the first column.
                            string currTime = dt.ToString("HH:mm:ss.fff");
                            // One column per field after the time, as initLogPacket titles them.
                            foreach (ftmLogData field in logPacket.fieldList)
                            {
                                if (field.title != "TimeStamp")
                                {
                                    currTime += "," + field.data;
                                }
                            }
                            // One DataLog call per packet that passed every check, so a batch of
                            // 10 can add up to 10 rows in one tick.
                            logDataGrid.DataLog(currTime);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception in the tick, including one from the command center, reports its
                // message and stops the timer, so polling stays off until something starts the
                // timer again.
                frameMain.ftmDebugMsg.GUIError("Logging Error: " + ex.Message);
                logTimer.Stop();
                return;
            }

        }

        /// <summary>
        /// Builds a packet from its XML description and hands it to the other overload; parse
        /// errors from Convert, a null logCode or logID, or a null fields list throw to the caller,
        /// since nothing here catches them.
        /// </summary>
        public void initLogPacket(QRCTFtmLogAPI logStruct)
        {
			ushort logCode;
			// A 0x or 0X prefix selects base 16, so "0x1F" and "31" both give 31; a value above
			// 65535 makes Convert throw an OverflowException.
			if (logStruct.logCode.ToUpper().StartsWith("0X"))
			{
				logCode = Convert.ToUInt16(logStruct.logCode, 16);
			}
			else
			{
				logCode = Convert.ToUInt16(logStruct.logCode);
			}
			
			ushort logID;
			// Same parsing rule as logCode.
			if (logStruct.logID.ToUpper().StartsWith("0X"))
			{
				logID = Convert.ToUInt16(logStruct.logID, 16);
			}
			else
			{
				logID = Convert.ToUInt16(logStruct.logID);
			}
			
            ftmLogPacket packet = new ftmLogPacket(logCode,logID, logStruct.apiTitle, logStruct.leftAxis, logStruct.rightAxis, logStruct.topLeftAxis, logStruct.topRightAxis);
            // Field order is kept in fieldList and sets the column order of both the header and
            // every logged row.
            foreach (QRCTFtmLogField field in logStruct.fields)
            {
                packet.addFieldMember(new ftmLogData(field));
            }
            // Conditions are optional; without them every packet that the fetch and reads accept
            // is logged.
            if (logStruct.conditions != null)
            {
                foreach (QRCTFtmLogCondition condition in logStruct.conditions)
                {
                    packet.addCondition(new ftmLogCondition(condition));
                }
            }

            initLogPacket(packet);
            // Clears only the local variable; logPacket, set by the overload, still holds the
            // packet.
            packet = null;
            // Intervals of 300 or less leave TimerInterval and the fetch wait as they were; 1000
            // gives a 1000 ms timer and a 950 ms wait.
            if (logStruct.timerInterval > 300)
            {
                this.TimerInterval = logStruct.timerInterval;
                this.TIMEOUT_MS = (uint)(this.TimerInterval - 50);
            }
        }

        /// <summary>
        /// Replaces the current packet and rebuilds the grid header. Fields titled TimeStamp get no
        /// extra column because the header always starts with one, so fields Rx, TimeStamp, Tx give
        /// "TimeStamp,Rx,Tx", matching the rows logTimer_Tick writes.
        /// </summary>
        public void initLogPacket(ftmLogPacket inPacket)
        {
            logPacket = inPacket;
            testApiTitle = logPacket.title;
            configChart();
            logDataTitles = "TimeStamp";
            foreach (ftmLogData field in logPacket.fieldList)
            {
                if (field.title != "TimeStamp")
                {
                    logDataTitles += "," + field.title;
                }
            }
            logDataGrid.SetTitle(logDataTitles);
            //These should be disabled for FTM LOGs but Enabled for normal logs
            this.ControlTxtBuffNum.Visible = false;
            this.ControlTxtInterval.Visible = false;

           
        }


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// The base handler runs first for every command; only id 102 does more here.
        /// </summary>
        protected override void logCommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            base.logCommandBars_Execute(sender, e);
            int cmdBarId = e.control.Id;
          
            switch (cmdBarId)
            {
                // Disables the log for the current logID and clears ftmLogEnabled, so if the timer
                // is still running the next tick calls EnableFTMLog again.
                case 102:
                    this.qmslCmdCtr.Reset();
                    this.qmslCmdCtr.DisableFTMLog(this.logPacket.logID);
                    this.ftmLogEnabled = false;
                    break;
                default:
                    {
                        break;
                    }
            }
             
        }
    }
}
