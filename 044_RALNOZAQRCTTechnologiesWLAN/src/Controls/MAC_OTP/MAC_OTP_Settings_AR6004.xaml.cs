/*
 * A WPF panel that writes a MAC address to OTP, writes or reads a MAC at a chosen location, and
 * reads a block of OTP data on the current target through TargetFactory.Target.AccessPoint. Each
 * of the four click handlers parses its text boxes, makes one target call, fills any output boxes
 * and then reports through InitiateMessageSend. That reporting is silent until the host assigns
 * LogMessageDelegate. A return value other than 1, or any exception, produces a "Failed:" line
 * built from the button's Tag. The exception text is added only when its Source is
 * "QMSL_CommandCenter".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Helpers;
using System.Windows.Forms;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.MAC_OTP
{
    public partial class MAC_OTP_Settings_AR6004 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Location chosen for set_MAC_Click; location_get below serves GET_MAC_Click, so the two
        /// operations can use different locations.
        /// </summary>
        private QComboBoxViewModel location_set = new QComboBoxViewModel();
        private QComboBoxViewModel location_get = new QComboBoxViewModel();
        /// <summary>
        /// Host-supplied logger, invoked late-bound with three arguments; null means log messages
        /// are dropped.
        /// </summary>
        private Delegate logMessageDelegate;
        public Delegate LogMessageDelegate { set { logMessageDelegate = value; } }

        public MAC_OTP_Settings_AR6004()
        {
            // Must run before AddMACProperties, because the grids the combo boxes are added to are
            // created here.
            InitializeComponent();
            AddMACProperties();
        }
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // DynamicInvoke matches these by position, so the assigned delegate must accept
            // (ControlArea, string, object) in this order, or the invoke throws.
            object[] data = new object[3];
            data[0] = controlArea;
            data[1] = messageType;
            data[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(data);
            }
        }
        private void AddMACProperties()
        {
            // Both combo boxes are filled from the same Constants.RFCalData values, so set and get
            // offer identical location choices.
            location_set.SetComboBoxDataContext<Constants.RFCalData>();
            QRCT.ModuleLib.Controls.ControlFactory.AddControlInGrid(QRCT.ModuleLib.Controls.ControlFactory.GetQComboBox(location_set), grdMACProperties, 2, 1);

            location_get.SetComboBoxDataContext<Constants.RFCalData>();
            QRCT.ModuleLib.Controls.ControlFactory.AddControlInGrid(QRCT.ModuleLib.Controls.ControlFactory.GetQComboBox(location_get), grdGETMACProperties, 2, 1);
        }

        private void set_otp_mac_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string SEND = string.Empty;
                string REC = string.Empty;
                byte[] MAC_ID = new byte[6];

                // Each box is parsed as a decimal byte, so "26" gives 0x1A. Empty text, non-digits
                // or values above 255 throw before the target call, so a partly filled MAC is
                // never written.
                MAC_ID[0] = Convert.ToByte(OTP_MAC1.Text);
                MAC_ID[1] = Convert.ToByte(OTP_MAC2.Text);
                MAC_ID[2] = Convert.ToByte(OTP_MAC3.Text);
                MAC_ID[3] = Convert.ToByte(OTP_MAC4.Text);
                MAC_ID[4] = Convert.ToByte(OTP_MAC5.Text);
                MAC_ID[5] = Convert.ToByte(OTP_MAC6.Text);

                // Unlike set_MAC_Click, no location is passed here.
                byte ret = TargetFactory.Target.AccessPoint.Set_OTP_MAC_Pritebex(MAC_ID);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);
                // A return value of 1 is treated as success; every other value takes the failure
                // branch.
                if (ret == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
                }
                else
                {
                    // The Tag set in XAML supplies the name shown in failure messages, e.g.
                    // "Failed: Set_OTP_MAC_Pritebex()".
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnOTP_MAC.Tag.ToString() + "()");
                }
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnOTP_MAC.Tag.ToString() + "()");

                // Only exceptions whose Source is "QMSL_CommandCenter" have their message logged.
                // Parse errors from this class log just the Failed line.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void set_MAC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string SEND = string.Empty;
                string REC = string.Empty;
                byte[] MAC_ID = new byte[6];

                MAC_ID[0] = Convert.ToByte(MAC1.Text);
                MAC_ID[1] = Convert.ToByte(MAC2.Text);
                MAC_ID[2] = Convert.ToByte(MAC3.Text);
                MAC_ID[3] = Convert.ToByte(MAC4.Text);
                MAC_ID[4] = Convert.ToByte(MAC5.Text);
                MAC_ID[5] = Convert.ToByte(MAC6.Text);

                // The location is the combo view model's ToString text parsed as an Int32;
                // non-numeric text throws and lands in the catch.
                byte ret = TargetFactory.Target.AccessPoint.Set_MAC_Pritebex(MAC_ID,Convert.ToInt32((location_set.ToString())));

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);
                if (ret == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnMAC.Tag.ToString() + "()");
                }
            }
            catch (System.Exception ex)
            {
                // The same failure line is logged whether the target returned non-1 or something
                // threw, so the log alone cannot tell the two apart.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnMAC.Tag.ToString() + "()");

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void GET_MAC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string SEND = string.Empty;
                string REC = string.Empty;
                byte[] MAC_ID = new byte[6];
                // The out parameter replaces the six-byte array created above; if the target
                // returns fewer than six bytes, the copies below throw and end in the catch.
                byte ret = TargetFactory.Target.AccessPoint.Get_MAC_Pritebex(Convert.ToInt32((location_get.ToString())), out MAC_ID);

                // Bytes are shown in decimal, so 0xFF appears as "255". This matches the decimal
                // input expected by the set handlers.
                GET_MAC1.Text = MAC_ID[0].ToString();
                GET_MAC2.Text = MAC_ID[1].ToString();
                GET_MAC3.Text = MAC_ID[2].ToString();
                GET_MAC4.Text = MAC_ID[3].ToString();
                GET_MAC5.Text = MAC_ID[4].ToString();
                GET_MAC6.Text = MAC_ID[5].ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);
                if (ret == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGET_MAC.Tag.ToString() + "()");
                }
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnGET_MAC.Tag.ToString() + "()");

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void READ_OTP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string SEND = string.Empty;
                string REC = string.Empty;
                string[] READ_OTP = new string[8];

                // Offset and length are read as hexadecimal, so "1F" gives 31 and "10" gives 16;
                // text with a "0x" prefix is also accepted by Convert.ToInt32 with base 16.
                int OFFSET = Convert.ToInt32(OTP_OFFSET.Text, 16);
                int LENGTH = Convert.ToInt32(OTP_LENGTH.Text, 16);

                // The out array replaces the eight-element array above. Exactly eight strings are
                // copied to the boxes whatever LENGTH is, and a shorter array throws into the
                // catch.
                byte ret = TargetFactory.Target.AccessPoint.Read_OTP_Pritebex(OFFSET, LENGTH, out READ_OTP);
                READ_OTP1.Text = READ_OTP[0];
                READ_OTP2.Text = READ_OTP[1];
                READ_OTP3.Text = READ_OTP[2];
                READ_OTP4.Text = READ_OTP[3];
                READ_OTP5.Text = READ_OTP[4];
                READ_OTP6.Text = READ_OTP[5];
                READ_OTP7.Text = READ_OTP[6];
                READ_OTP8.Text = READ_OTP[7];

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + SEND);
                if (ret == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + REC);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnREAD_OTP.Tag.ToString() + "()");
                }
            }
            catch (System.Exception ex)
            {
                // btnREAD_OTP.Tag supplies the name in this failure line, as each button's Tag
                // does for its own handler.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnREAD_OTP.Tag.ToString() + "()");

                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
    }
}
