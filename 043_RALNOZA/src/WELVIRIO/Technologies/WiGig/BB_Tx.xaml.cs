/*
 * Backs a WiGig baseband TX panel whose buttons send text commands to the device through CallAPI
 * and show the comma-separated replies. The refresh button runs a BB_Status flow command and
 * spreads the reply's fields over the status bar. When the command doesn't report success, it uses
 * a fixed placeholder array instead. RunWMIUTcommand and RunFLOWScommand parse replies the same
 * way: the reply text is split on '|', and its last segment is split on ','. update_UserMessage
 * brackets the refresh, showing a red wait message first and clearing it at the end on both paths.
 */
using System;
using System.Windows;
using System.Windows.Media;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WiGig.Common;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class BB_Tx : GenericQRCTBase
    {
        public BB_Tx()
        {
            InitializeComponent();
        }

        public string DisplayName
        {
            get { return "WiGig BB TX"; }
        }

        public string Technology
        {
            get { return "WIGIG"; }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.UserControl; }
        }

        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        private void mainStatusBar_btRefresh_Click(object sender, RoutedEventArgs e)
        {
            update_UserMessage(true);
            try
            {
                string[] status;
                // A false result swaps in eight placeholder fields, so indexes 0–7 below can be
                // read. A successful reply with fewer than eight fields throws instead, and the
                // catch only clears the wait message.
                if (!RunFLOWScommand(" |BB_Status|1", out status))
                {
                    status = new string[] { "0", "0.0.0", "0", "-1", "UNKNOWN", "NO RF", "OPER", "BRD# 0x0" };
                }
                mainStatusBar_Date.Text = string.Format("{0:dd MMM yyyy}", DateTime.Now);
                mainStatusBar_FW.Text = string.Format("FW:\r\n{0}", status[1]);
                mainStatusBar_BL.Text = string.Format("BL:\r\n{0}", status[2]);
                // Only the exact text RF_OK counts as connected. The placeholder's -1 gives
                // Disconnect on a red background.
                mainStatusBar_RF_status.Text = string.Format("RF status: {0}", status[3] == "RF_OK" ? "Connect" : "Disconnect");
                mainStatusBar_RF_status.Background = status[3] == "RF_OK" ? Brushes.LightGreen : Brushes.Red;
                mainStatusBar_BB_Rev.Text = string.Format("BB Rev:\r\n{0}", status[4]);
                mainStatusBar_RF_Rev.Text = string.Format("RF Rev:\r\n{0}", status[5]);
                mainStatusBar_FW_Type.Text = string.Format("FW Type:\r\n{0}", status[6]);
                // Splits at the first space, so the placeholder "BRD# 0x0" shows "BRD#" over "
                // 0x0", leading space kept. A field with no space gives IndexOf -1, Substring
                // throws, and the catch ends the refresh.
                mainStatusBar_BRD.Text = string.Format("{0}\r\n{1}", status[7].Substring(0, status[7].IndexOf(" ")), status[7].Substring(status[7].IndexOf(" ")));
                mainStatusBar_UserMsg.Text = "";
                mainStatusBar_UserMsg.Foreground = Brushes.Green;
            }
            catch (Exception)
            {
                update_UserMessage(false);
                return;
            }
            update_UserMessage(false);
        }

        /// <summary>
        /// Unlike RunFLOWScommand, no status field is checked: a reply "x|a,b" gives values
        /// {"a","b"} and true. The response object's WmiUT text is read after CallAPI returns.
        /// </summary>
        public bool RunWMIUTcommand(string cmd, out string[] values)
        {
            values = null;
            WMIUTCommand command = new WMIUTCommand();
            command.WmiUT = cmd;
            ResponceWMIUTCommand response = new ResponceWMIUTCommand();
            CallAPI("QLIB_FTM_WIGIG_UtCommand", CommandObjectParser.GetSortedListFromCommandObject(command), command, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, false);
            string[] parts = response.WmiUT.Split('|');
            if (parts.Length == 0)
            {
                return false;
            }
            values = parts[parts.Length - 1].Split(',');
            return true;
        }

        public bool RunFLOWScommand(string cmd, out string[] values)
        {
            values = null;
            FlowCommand command = new FlowCommand();
            command.Flow = cmd;
            ResponceFlowCommand response = new ResponceFlowCommand();
            CallAPI("QLIB_FTM_WIGIG_FlowCommand", CommandObjectParser.GetSortedListFromCommandObject(command), command, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, false);
            string[] parts = response.Flow.Split('|');
            if (parts.Length == 0)
            {
                return false;
            }
            values = parts[parts.Length - 1].Split(',');
            // values is already assigned here, so callers get the parsed fields even when the
            // first field isn't 0x1 and false is returned.
            if (values[0] != "0x1")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// true shows a red wait message, and false clears the text and resets the colour to green.
        /// </summary>
        private void update_UserMessage(bool wait)
        {
            if (wait)
            {
                mainStatusBar_UserMsg.Text = "Please wait in\r\n process...";
                mainStatusBar_UserMsg.Foreground = Brushes.Red;
                return;
            }
            mainStatusBar_UserMsg.Text = "";
            mainStatusBar_UserMsg.Foreground = Brushes.Green;
        }

        private void btSendWMI_Click(object sender, RoutedEventArgs e)
        {
            // Adds a leading space and a '|' between the command and the parameter, e.g. "A" and
            // "1" become " A|1".
            string cmd = string.Format(" {0}|{1}", tbWMIcommand.Text, tbWMIparam.Text);
            string[] values;
            try
            {
                RunWMIUTcommand(cmd, out values);
            }
            catch (Exception)
            {
                // A thrown call leaves tbParamReturn unchanged.
                return;
            }
            string result = string.Empty;
            foreach (string value in values)
            {
                result = result + value.ToString() + ",";
            }
            // Removes the trailing comma, so {"0x1","5"} becomes "0x1,5" rather than "0x1,5,".
            result = result.Substring(0, result.Length - 1);
            tbParamReturn.Text = result;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // The raw command text is sent with no added space or parameter. The Boolean result is
            // ignored, so a reply whose first field isn't 0x1 is still shown.
            string cmd = tbWMIcommand.Text;
            string[] values;
            try
            {
                RunFLOWScommand(cmd, out values);
            }
            catch (Exception)
            {
                return;
            }
            string result = string.Empty;
            foreach (string value in values)
            {
                result = result + value.ToString() + ",";
            }
            result = result.Substring(0, result.Length - 1);
            tbParamReturn.Text = result;
        }
    }
}
