using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.ModuleMMI;
using RALNOZA.QRCT.Technologies.MMI.Common;
using RALNOZA.QRCT.Technologies.MMI.Controls.Common;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// Interaction logic for ffbm.xaml
    /// </summary>
    public partial class ffbm : UserControl, ICommunication
    {
        public ffbm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it sets DataContext on named
            // elements that InitializeComponent creates.
            InitializeGUIBind();
        }

        private SetModeProperties SetModeProperties { get; set; }//!<SetMode binding object 

        private Common.SetModeOut SetModeOut { get; set; }//!<SetMode binding object 

        private GetModeProperties GetModeProperties { get; set; }//!<GetMode binding object 

        private Common.GetModeOut GetModeOut { get; set; }//!<GetMode binding object 

        /// <summary>
        /// InitiateMessageSend: This delegate is used to send a message from the control. The message is in the format Key/Value pair to be sent to the <see cref="IModule"/> based on the Content property set on the control. 
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// OnMessageRecived: This is used to receive message from the UI framework.
        /// </summary>
        /// <param name="messageType">The identifier to distinguish what is the type of message being received.</param>
        /// <param name="suppliedData">The message can be any data type which the client can infer.</param>
        /// <returns>true : The message is successfully processed by the control. Status orb on the UI will be Blue.
        /// false : The message is not processed by the control. Status orb on the UI will be Red.
        /// </returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }        

        #region Events
        /// <summary>
        /// SendMessage: This is used to send a message from the control. The message is in the format Key/Value pair.
        /// </summary>
        /// <param name="controlArea">The area in the control in which the content in Key/Value message has to be displayed.</param>
        /// <param name="messageType">The identifier to distinguish what is the type of message being sent.</param>
        /// <param name="suppliedData">The message can be any data type which the client can infer.</param>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The host must assign InitiateMessageSend before any button is clicked. Invoking it
            // while it is null throws NullReferenceException.
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }
        #endregion

        #region GUI Bind
        /// <summary>
        /// Initialize GUI Bind properties
        /// </summary>
        private void InitializeGUIBind()
        {
            SetModeProperties = new SetModeProperties();
            SetModeProperties.BootMode = new QComboBoxViewModel();
            // Each combo box gets its own view model, so both can bind to the same ValueSelected
            // path without sharing a selection.
            SetModeProperties.BootMode.SetComboBoxDataContext<Constants.eBootMode>();
            cmbNextBootMode.DataContext = SetModeProperties.BootMode;

            SetModeProperties.SubBootMode = new QComboBoxViewModel();
            SetModeProperties.SubBootMode.SetComboBoxDataContext<Constants.eSubBootMode>();
            cmbNextBootSubMode.DataContext = SetModeProperties.SubBootMode;

            SetModeProperties.SetModeErrorCode = "";
            setModeErrorCode.DataContext = SetModeProperties;

            // A single GetModeProperties object backs all five Get Mode text boxes.
            GetModeProperties = new GetModeProperties();

            GetModeProperties.GetModeCurtMode = "";
            getModeCurtMode.DataContext = GetModeProperties;

            GetModeProperties.GetModeCurtSubMode = "";
            getModeCurtSubMode.DataContext = GetModeProperties;

            GetModeProperties.GetModeNextMode = "";
            getModeNextMode.DataContext = GetModeProperties;

            GetModeProperties.GetModeNextSubMode = "";
            getModeNextSubMode.DataContext = GetModeProperties;

            GetModeProperties.GetModeErrorCode = "";
            getModeErrorCode.DataContext = GetModeProperties;
        }
        #endregion

        private void setMode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetMode();
        }

        private void SetMode()
        {
            // The button's Tag in XAML names the device API. Changing the Tag changes the command
            // that is sent.
            string strAPIName = btnSetMode.Tag.ToString();
            try
            {
                string strAPIInput, strAPIOutput;
                strAPIInput = strAPIOutput = string.Empty;
                SetModeIn stSetModeIn = new SetModeIn();
                Common.SetModeOut stSetModeOut = new Common.SetModeOut();                

                // A non-numeric selection throws FormatException, which is logged with its
                // message. A value above 255 throws OverflowException, which falls to the general
                // handler.
                stSetModeIn.nBootMode = byte.Parse(SetModeProperties.BootMode.ValueSelected);
                stSetModeIn.nSubBootMode = byte.Parse(SetModeProperties.SubBootMode.ValueSelected);

                // A result of 1 is treated as success. The call fills stSetModeOut and the input
                // and output strings by reference.
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(strAPIName, ref strAPIInput, ref strAPIOutput,
                    CommandObjectParser.GetSortedListFromCommandObject(stSetModeIn), stSetModeIn,
                    CommandObjectParser.GetSortedListFromCommandObject(stSetModeOut), stSetModeOut,
                    false, false, false);

                // This is set before the result is checked, so the error code is shown even when
                // the call fails.
                SetModeProperties.SetModeErrorCode = stSetModeOut.uSetModeErrorCode.ToString();

                // The SEND line is always logged first, followed by either REC or Failed.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("SEND: {0}", strAPIInput));
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("REC: {0}", strAPIOutput));
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("Failed: {0}()", strAPIName));
                }
            }
            catch (FormatException fE)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("Failed: {0}().{1}", strAPIName, fE.Message));
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("Failed: {0}()", strAPIName));
                // The exception message is added only when the exception comes from
                // QMSL_CommandCenter.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void getMode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GetMode();
        }

        private void GetMode()
        {
            string strAPIName = btnGetMode.Tag.ToString();            
            try
            {
                string strAPIInput, strAPIOutput;
                strAPIInput = strAPIOutput = string.Empty;
                GetModeOut stGetModeOut = new GetModeOut();

                // Get Mode sends no input, so both the input list and the input object are null.
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(strAPIName, ref strAPIInput, ref strAPIOutput,
                    null, null,
                    CommandObjectParser.GetSortedListFromCommandObject(stGetModeOut), stGetModeOut,
                    false, false, false);

                // Raw numeric values are shown through ToString, not the Description names from
                // Constants.
                GetModeProperties.GetModeErrorCode = stGetModeOut.uGetModeErrorCode.ToString();
                GetModeProperties.GetModeCurtMode = stGetModeOut.cGetModeCurtMode.ToString();
                GetModeProperties.GetModeCurtSubMode = stGetModeOut.cGetModeCurtSubMode.ToString();
                GetModeProperties.GetModeNextMode = stGetModeOut.cGetModeNextMode.ToString();
                GetModeProperties.GetModeNextSubMode = stGetModeOut.cGetModeNextSubMode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("SEND: {0}", strAPIInput));
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("REC: {0}", strAPIOutput));
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("Failed: {0}()", strAPIName));
                }
            }
            catch (FormatException fE)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("Failed: {0}().{1}", strAPIName, fE.Message));
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", string.Format("Failed: {0}()", strAPIName));
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);
    }
}
