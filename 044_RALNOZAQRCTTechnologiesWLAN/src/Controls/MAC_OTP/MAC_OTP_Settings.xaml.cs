/*
 * Reads and writes a device MAC address by building TLV command strings through WlanCommand and
 * logging what was sent and received. Both handlers follow the same sequence: AddTLVCreate opens
 * the string, AddTLVParam and AddTLVParamBlock append fields by reference, and AddTLVComplete
 * finishes it and returns a status byte. For reads, GetTLVRspParam then extracts a field from the
 * reply. The handlers differ only in the NVMEM_actions value, 6 to write and 7 to read, and in
 * whether the six-byte MAC block is attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;


namespace RALNOZA.QRCT.Technologies.WLAN.Controls.MAC_OTP
{
    /// <summary>
    /// Interaction logic for MAC_OTP_Settings.xaml
    /// </summary>
    public partial class MAC_OTP_Settings : UserControl
    {
        #region Private Members

        private Delegate logMessageDelegate;

        #endregion


        #region Properties

        public Delegate LogMessageDelegate
        {
            set { logMessageDelegate = value; }
        }
        #endregion


        #region Buttons

        private void set_MAC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string tagParam;
                string rspParam = string.Empty;
                string sentString = string.Empty;
                byte[] MAC = new byte[6];
                // Each box is read as hexadecimal: "0A" gives 10 and "ff" gives 255, while "100"
                // overflows and a non-hex character throws FormatException, both ending in the
                // catch block.
                MAC[0] = Convert.ToByte(MAC1.Text,16);
                MAC[1] = Convert.ToByte(MAC2.Text,16);
                MAC[2] = Convert.ToByte(MAC3.Text,16);
                MAC[3] = Convert.ToByte(MAC4.Text,16);
                MAC[4] = Convert.ToByte(MAC5.Text,16);
                MAC[5] = Convert.ToByte(MAC6.Text,16);
                // Every later TLV call appends to this same sentString through ref, so creation
                // must come before any parameter.
                WlanCommand.AddTLVCreate(16, ref sentString);

                tagParam = Convert.ToString(6);
                WlanCommand.AddTLVParam("NVMEM_actions", tagParam, ref sentString);

                // The block length is passed explicitly and is always 6 here.
                WlanCommand.AddTLVParamBlock("NVMEM_MAC", MAC, MAC.Length, ref sentString);
                
                Byte retValMSG = WlanCommand.AddTLVComplete(ref sentString);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentString);

                // A status of 1 is the only value treated as success.
                if (retValMSG == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rspParam);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnMAC.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnMAC.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    //handling when transport is closed. QMSL_CommandCenter raises DIAG not in Sync exception, Catch that exception and display to user
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void GET_MAC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string tagParam;
                string rspParam = string.Empty;
                string sentString = string.Empty;
                WlanCommand.AddTLVCreate(16, ref sentString);

                tagParam = Convert.ToString(7);
                WlanCommand.AddTLVParam("NVMEM_actions", tagParam, ref sentString);

                Byte retValMSG = WlanCommand.AddTLVComplete(ref sentString);

                // The box is filled from the reply before the status is checked, so it updates
                // even when retValMSG is not 1. rspParam, filled by reference here, is what the
                // REC line logs.
                GET_MAC.Text = WlanCommand.GetTLVRspParam("NVMEM_MAC", ref rspParam);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentString);

                if (retValMSG == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rspParam);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGET_MAC.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGET_MAC.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    //handling when transport is closed. QMSL_CommandCenter raises DIAG not in Sync exception, Catch that exception and display to user
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        } 
        #endregion


        #region Constructor

        public MAC_OTP_Settings()
        {
            InitializeComponent();
            // The read-back box shows the "---" placeholder until GET_MAC_Click replaces it.
            getmacInit();
        } 
        #endregion


        #region Helpers

        /// <summary>
        /// Public, so an owner can reset the displayed MAC to its placeholder.
        /// </summary>
        public void getmacInit()
        {
            GET_MAC.Text = "---";
        }

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] arguments = { controlArea, messageType, suppliedData };

            // Logging is optional: with no delegate assigned nothing happens; otherwise the three
            // arguments are passed positionally.
            if (logMessageDelegate != null)
            {
                (logMessageDelegate).DynamicInvoke(arguments);
            }
        } 
        #endregion
    }
}
