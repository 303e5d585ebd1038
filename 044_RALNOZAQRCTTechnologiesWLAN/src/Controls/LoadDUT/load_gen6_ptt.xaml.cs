/*
 * A WPF user control that starts and stops FTM on a GEN6 target through the target factory's
 * access point. The constructor builds the chip combo box from the Chip view model, fills it with
 * three chipsets, and disables Stop and the NV version box. Start sends the selected chip's model
 * number and gets back a commit format and a result string. It shows part of that string as the NV
 * version and picks Riva or Pronto as the baseband. The chip name, FTM-started flag and baseband
 * type are static, so every instance shares them. Stop clears the flag and swaps the buttons back.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT
{
    public partial class Load_GEN6_PTT : UserControl
    {
        #region CALLBACK_MEMBERS
        /// <summary>
        /// Set by the host through the write-only LogMessageDelegate; while it is null, log
        /// messages are dropped.
        /// </summary>
        private Delegate logMessageDelegate;

        public Delegate LogMessageDelegate
        {
            set
            {
                logMessageDelegate = value;
            }
        }
        #endregion CALLBACK_MEMBERS
        #region WlanCustObjs

        /// <summary>
        /// Static, so every instance reports the chip last chosen in any instance; it stays null
        /// until the Chip view model first raises a change.
        /// </summary>
        static private String wlanID;

        /// <summary>
        /// Only Chip is filled in by this control; NVver is never assigned here.
        /// </summary>
        private LoadControlProperties loadControlProperties = new LoadControlProperties();
        /// <summary>
        /// Static like wlanID and reset by AddLoadControlProperties, so building a new instance
        /// clears it for all instances.
        /// </summary>
        static private bool FTMStarted;
        private const string WlanTxRegKey = "Software\\Talvavan\\QRCT\\WLANTX";

        // support Wcn chipset info
        public const string strWcn1312 = "WCN1312";
        public const string strWcn1314 = "WCN1314";
        public const string strWcn3620 = "WCN3610/15/20";
        public const string strWcn3660 = "WCN3660/A/B";
        
        public const string strWcn3680 = "WCN3680/B";

        private ComboBox cboWlanID;

        #endregion  WlanCustObjs

        /// <summary>
        /// AddLoadControlProperties must run before configureWlanID because it creates cboWlanID;
        /// the other order would bind the chip list to a combo box that does not exist yet.
        /// </summary>
        public Load_GEN6_PTT()
        {
            InitializeComponent();
            AddLoadControlProperties();
            configureWlanID();
            bnFTMStop.IsEnabled = false;
            txtNVversion.IsEnabled = false;
        }
        /// <summary>
        /// Packs area, type and payload in that order and invokes the host delegate dynamically, so
        /// the delegate's parameters must match these three in order and type.
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] logData = new object[3];
            logData[0] = controlArea;
            logData[1] = messageType;
            logData[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(logData);
            }
        }
        #region ExposedProps

        public enum BaseBandSupportedType { Riva, Pronto, Both };

        private static BaseBandSupportedType baseBandType;

        public BaseBandSupportedType BaseBandType
        {
            get { return baseBandType; }
        }

        public String WLANID
        {
            get { return wlanID; }
        }
        public bool isFTMStarted
        {
            get { return FTMStarted; }
        }

        #endregion  ExposedProps

        #region CustomInterface   /////    WCN Chipset Setting  /////

        /// <summary>
        /// Pairs a label with the value sent to the target; the parameterless constructor sets both
        /// to an empty string, and ToString joins them, e.g. "WCN3660/A/B - 3660".
        /// </summary>
        public class CFtmDataPair
        {
            private string displayValue;
            private object realValue;

            public CFtmDataPair()
            {
                displayValue = "";
                realValue = "";
            }

            public CFtmDataPair(string display, object real)
            {
                displayValue = display;
                realValue = real;
            }

            public string displayMember
            {
                get { return displayValue; }
            }
            public object valueMember
            {
                get { return realValue; }
            }
            public override string ToString()
            {
                return displayValue + " - " + realValue;
            }
        }

        /// <summary>
        /// Only three chipsets are offered, each with its model number boxed as an int;
        /// bnFTMStart_Click casts the value back with (int), so it must stay an int.
        /// </summary>
        private void configureWlanID()
        {
            ArrayList WlanID_list = new ArrayList();

            WlanID_list.Add(new CFtmDataPair(strWcn3620, 3620));
            WlanID_list.Add(new CFtmDataPair(strWcn3660, 3660));
            WlanID_list.Add(new CFtmDataPair(strWcn3680, 3680));

            ControlFactory.ComboDataBind(cboWlanID, WlanID_list);
        }

        /// <summary>
        /// Runs on any property change of the Chip view model, and stores the display label, e.g.
        /// "WCN3680/B", rather than the number.
        /// </summary>
        private void cboWlanID_SelectedIndexChanged(Object sender, EventArgs e)
        {
            wlanID = ((CFtmDataPair)cboWlanID.SelectedItem).displayMember;
        }

        /// <summary>
        /// Hooks the change handler to the view model, creates the combo box from it and places it
        /// in grdFTMStartStop at grid position 0, 1.
        /// </summary>
        private void AddLoadControlProperties()
        {
            FTMStarted = false;
            loadControlProperties.Chip = new QComboBoxViewModel();
            loadControlProperties.Chip.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(cboWlanID_SelectedIndexChanged);
            
            cboWlanID = ControlFactory.GetQComboBox(loadControlProperties.Chip);

            ControlFactory.AddControlInGrid(cboWlanID, grdFTMStartStop,0,1);
        }

        #endregion CustomInterface

        private void bnFTMStart_Click(object sender, System.EventArgs e)
        {
            System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

            string result = string.Empty;
            byte tp_commit_format = 0;
            // Needs a selected chip; reads its model number, e.g. 3620 for the first entry.
            int wlanid = (int)((CFtmDataPair)cboWlanID.SelectedItem).valueMember;

            // The target fills tp_commit_format and the result text that the steps below parse.
            TargetFactory.Target.AccessPoint.START_GEN6(wlanid, out tp_commit_format, ref result);

            // begin processing result message to display versionID
            if (tp_commit_format == 255) //0xFF
            {
                // On failure the buttons and FTMStarted are left as they were, so Start stays
                // available for a retry.
                System.Windows.MessageBox.Show("DUT start failed, please reset DUT or reset ptt_socket_app then restart QRCT.");
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                return;
            }
            // Takes the text between the first comma and the first ')': for "(x,12)" idx1 is 2 and
            // idx2 is 5, so Substring(3, 2) gives "12". The result must hold a comma before a ')'.
            int idx1 = result.IndexOf(",");
            int idx2 = result.IndexOf(")");
            txtNVversion.Text = result.Substring(idx1 + 1, idx2 - idx1 - 1);
            // end result message processing

            // determine baseband interface from tp_commit_format
            if (tp_commit_format >= 2)
            {
                // Commit formats 2 to 254 map to Pronto and 0 or 1 map to Riva; 255 has already
                // returned above.
                baseBandType = BaseBandSupportedType.Pronto;
            }
            else
            {
                baseBandType = BaseBandSupportedType.Riva;
            }

            // Only Stop is usable while FTM runs.
            bnFTMStop.IsEnabled = true;
            bnFTMStart.IsEnabled = false;
            FTMStarted = true;

            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", result);
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Does not look at the result: it always resets the buttons, the flag and the NV version
        /// text, and leaves baseBandType and wlanID unchanged.
        /// </summary>
        private void bnFTMStop_Click(object sender, System.EventArgs e)
        {
            string result = string.Empty;
            TargetFactory.Target.AccessPoint.STOP_GEN6(ref result);
            bnFTMStop.IsEnabled = false;
            bnFTMStart.IsEnabled = true;
            FTMStarted = false;
            InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", result);
            txtNVversion.Text = "";
        }


    }
}
