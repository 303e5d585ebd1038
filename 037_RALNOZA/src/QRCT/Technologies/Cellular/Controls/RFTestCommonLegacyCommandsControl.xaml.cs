/*
 * Sends a few legacy FTM commands to the connected target by name through
 * TargetFactory.Target.MSMMDMTarget.CallAPI and reports each exchange to the log area through the
 * host-supplied InitiateMessageSend delegate. The constructor builds the XAML tree, routes the
 * tuner code override control's messages through SendMessage, and creates one input command object
 * and two output objects that are bound to status text blocks. Every button handler makes one API
 * call, logs the sent packet, and then logs either the received packet or a failure line. The host
 * must assign InitiateMessageSend before any click or forwarded message, because every path
 * invokes it directly. Incoming messages are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TunerTuneCodeOverride;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    public partial class RFTestCommonLegacyCommandsControl : ICommunication
    {

        public string Technology => "Common";

        public RFTestCommonLegacyCommandsControl()
        {
            // InitializeComponent runs inside this call and must come first, because the text
            // blocks used for DataContext below exist only after it.
            InitializeClassMembers();
            // After this, messages raised by the tuner code override control go through
            // SendMessage, and so reach whatever delegate the host later puts in
            // InitiateMessageSend.
            TunerTuneCodeOverrideUserControl.MessageSendDelegate = new DelegateMessageSend(SendMessage);


            CalibrationStateIn = new CalibrationStateIn();

            // ErrorCode starts as "---", which is what the bound text blocks show until a load or
            // calibrate call uses these objects.
            LoadRFNVOut = new LoadRFNVOut {ErrorCode = "---"};
            CalibrateOut = new LoadRFNVOut { ErrorCode = "---" };

            // The two status text blocks bind to separate instances of LoadRFNVOut, so load and
            // calibrate results are displayed independently.
            tblCalibrateStatus.DataContext = CalibrateOut;
            tblStatus.DataContext = LoadRFNVOut;

        }
        public class LocalEnums
        {
            public enum WorkFlow
            {
                Show_ALL = 0,
                Show_IRAT = 1
            }
        }

        /// <summary>
        /// The signature matches both SendMessage and InitiateMessageSend, so SendMessage can
        /// forward its arguments unchanged.
        /// </summary>
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, Object suppliedData);

 
        #region Properties

        /// <summary>
        /// One instance is shared by the enter and exit handlers. Each handler overwrites State
        /// before serializing it, so the value left by an earlier click never leaks into a request.
        /// </summary>
        private CalibrationStateIn CalibrationStateIn
        {
            get;
            set;
        }
        private LoadRFNVOut LoadRFNVOut { get; set; }
        private LoadRFNVOut CalibrateOut { get; set; }
        #endregion

        #region Private Members and Functions

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// The arguments are never examined, and the method always returns false.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool rvalue = false;

            return rvalue;
        }

        private void InitializeClassMembers()
        {
            InitializeComponent();
        }

        private void SendMessage(ControlArea controlArea, string messageType, Object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        #endregion

        #region QCN Handling

        private void btnEnterCalibrationState_Click(object sender, RoutedEventArgs e)
        {
            byte rvalue;
            string inPacketLog = string.Empty;
            string outPacketLog = string.Empty;
            string apiName = "QLIB_FTM_SET_CALIBRATION_STATE";

            // State 1 means enter. The object is serialized into a sorted input list and is also
            // passed itself in the input positions. The exit handler sends the same API with 0.
            CalibrationStateIn.State = 1;

            rvalue = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                                                         ref inPacketLog,
                                                         ref outPacketLog,
                                                         CommandObjectParser.GetSortedListFromCommandObject(CalibrationStateIn),
                                                         CalibrationStateIn,
                                                         null, null, false, false, false);

            // The SEND line is logged whatever the result. Only the second line depends on rvalue.
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + inPacketLog);

            if (rvalue == (byte)BaseStatus.Success)
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + outPacketLog);
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName);
        }

        private void btnExitCalibrationState_Click(object sender, RoutedEventArgs e)
        {
            byte rvalue;
            string inPacketLog = string.Empty;
            string outPacketLog = string.Empty;
            string apiName = "QLIB_FTM_SET_CALIBRATION_STATE";

            // The only difference from the enter handler is this value.
            CalibrationStateIn.State = 0;

            rvalue = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                                                         ref inPacketLog,
                                                         ref outPacketLog,
                                                         CommandObjectParser.GetSortedListFromCommandObject(CalibrationStateIn),
                                                         CalibrationStateIn,
                                                         null, null, false, false, false);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + inPacketLog);

            if (rvalue == (byte)BaseStatus.Success)
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + outPacketLog);
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName);
        }

        private void btnExitRFMode_Click(object sender, RoutedEventArgs e)
        {
            byte rvalue;
            string inPacketLog = string.Empty;
            string outPacketLog = string.Empty;
            string apiName = "QLIB_FTM_RF_MODE_EXIT";

            CalibrationStateIn.State = 0;

            // All parameter and result slots are null, so the command carries no payload and
            // nothing is read back.
            rvalue = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                                                         ref inPacketLog, ref outPacketLog,
                                                         null, null,
                                                         null, null, false, false, false);

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + inPacketLog);

            if (rvalue == (byte)BaseStatus.Success)
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + outPacketLog);
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName);
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            byte rvalue = 0;
            string inPacketLog = string.Empty;
            string outPacketLog = string.Empty;
            string apiName = "QLIB_FTM_LOAD_RF_NV";

            try
            {
                // When no phone is connected, CallAPI is skipped, no SEND line is logged, and
                // rvalue keeps its initial 0. The REC or Failed line below is then chosen by
                // comparing 0 with BaseStatus.Success.
                if (TargetFactory.Target.MSMMDMTarget.IsPhoneConnected())
                {
                    // LoadRFNVOut goes in the output positions rather than the input positions. It
                    // is the instance bound to tblStatus, so any values CallAPI writes into it are
                    // what that text block shows.
                    rvalue = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                                                          ref inPacketLog, ref outPacketLog,
                                                          null, null,
                                                          CommandObjectParser.GetSortedListFromCommandObject(LoadRFNVOut), LoadRFNVOut,
                                                          false, false, false);



                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + inPacketLog);

                }
                if (rvalue == (byte)BaseStatus.Success)
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + outPacketLog);
                else
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName);
            }
            catch (Exception ex)
            {
                // Exceptions from the connection check or the call go to the logger as errors
                // rather than to the log control area, so no Failed line appears for them.
                LoggerFactory.Logger.LogMessage(ex.Message, LogCategory.Error);
            }
        }

        /// <summary>
        /// Unlike the load handler, this one has no connection check and no try/catch, so an
        /// exception from CallAPI leaves the handler.
        /// </summary>
        private void btnCalibrate_Click(object sender, RoutedEventArgs e)
        {
            byte rvalue;
            string inPacketLog = string.Empty;
            string outPacketLog = string.Empty;
            string apiName = "QLIB_FTM_DO_INTERNAL_DEVICE_CAL";


            // CalibrateOut has the same type as the load output object but is bound to
            // tblCalibrateStatus, so calibration results appear apart from load results.
            rvalue = TargetFactory.Target.MSMMDMTarget.CallAPI(apiName,
                                                          ref inPacketLog, ref outPacketLog,
                                                          null, null,
                                                          CommandObjectParser.GetSortedListFromCommandObject(CalibrateOut), CalibrateOut,
                                                          false, false, false);



            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + inPacketLog);

            if (rvalue == (byte)BaseStatus.Success)
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + outPacketLog);
            else
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + apiName);
        }
        #endregion



    }
}
