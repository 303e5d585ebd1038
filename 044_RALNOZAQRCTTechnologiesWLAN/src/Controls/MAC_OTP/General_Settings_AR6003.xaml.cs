/*
 * Gives the AR6003 general-settings panel its button handlers. They send commands through
 * TargetFactory.Target.AccessPoint and show or log what comes back: a six-byte MAC write,
 * sleep/wake switching, a thermal reading, and starting and reading self-initialization. Log text
 * goes through InitiateMessageSend, which reaches the host only after LogMessageDelegate has been
 * assigned. The constructor fills the sleep_wake combo model and places it in the grid, and
 * Sleep_Awake_Click later reads that model's selection.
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
    /// Interaction logic for General_Settings_AR6003.xaml
    /// </summary>
    public partial class General_Settings_AR6003 : UserControl
    {
        #region Private Members

        /// <summary>
        /// Host-supplied logging callback; while it is null, every InitiateMessageSend call is
        /// silently dropped.
        /// </summary>
        private Delegate logMessageDelegate; 

        #endregion


        #region Properties

        /// <summary>
        /// Write-only, so the owner can wire logging after construction; the delegate must accept
        /// (ControlArea, string, object), because that is exactly what InitiateMessageSend passes.
        /// </summary>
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
                string rspString = string.Empty;
                string sentString = string.Empty;
                // Each box is parsed as a decimal byte, so "255" gives 0xFF, "FF" throws
                // FormatException and "256" throws OverflowException; either exception lands in
                // the catch block and is logged as a failure.
                byte[] MAC = new byte[6];
                MAC[0] = Convert.ToByte(MAC1.Text);
                MAC[1] = Convert.ToByte(MAC2.Text);
                MAC[2] = Convert.ToByte(MAC3.Text);
                MAC[3] = Convert.ToByte(MAC4.Text);
                MAC[4] = Convert.ToByte(MAC5.Text);
                MAC[5] = Convert.ToByte(MAC6.Text);
                Byte retValMSG = TargetFactory.Target.AccessPoint.Set_MAC_V3_Pritebex(MAC);
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentString);
                
                // Only a return of 1 counts as success; any other byte takes the failure branch.
                if (retValMSG == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + rspString);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnMAC.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnMAC.Tag.ToString() + "()");
                // Exceptions whose source is QMSL_CommandCenter also get their message logged; any
                // other exception is reported only by the generic failure line above.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    //handling when transport is closed. QMSL_CommandCenter raises DIAG not in Sync exception, Catch that exception and display to user
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        private void Sleep_Awake_Click(object sender, RoutedEventArgs e)
        {
            // The combo view model's string form is parsed as an unsigned integer, so the selected
            // Sleep_Awake entry must render as a number.
            uint modeSet = Convert.ToUInt32(sleep_wake.ToString());
            TargetFactory.Target.AccessPoint.SetSleepWake(modeSet);
        }

        private void Therm_Value_Click(object sender, RoutedEventArgs e)
        {
           
            uint thermValue;
            TargetFactory.Target.AccessPoint.GetThermalVal(out thermValue);
            Therm_Value.Text = thermValue.ToString();
        }

        private void SelfInit_Start_Click(object sender, RoutedEventArgs e)
        {
            TargetFactory.Target.AccessPoint.SelfInitStart_AR6003();
        }

        private void SelfInit_result_Click(object sender, RoutedEventArgs e)
        {
            sbyte[] OLPCGAINDIFF  =  new sbyte[3];
            sbyte[] OLPCGAINDELTA =  new sbyte[3];
            byte[]  THERMCALBASE  =  new byte[3];
            double[] PSAT_CMAC     = new double[3];
            double[] PSAT_CMAC_DAC = new double[3];
            double[] OLPC_CMAC     = new double[3];
            double[] OLPC_CMAC_DAC = new double[3];
            
            // The call assigns all seven out arrays, replacing those allocated above; the boxes
            // below read indexes 0 to 2, so each displayed array needs at least three elements.
            TargetFactory.Target.AccessPoint.GetSelfInitResult_AR6003(out OLPCGAINDIFF, out OLPCGAINDELTA, out THERMCALBASE, out PSAT_CMAC, out PSAT_CMAC_DAC, out OLPC_CMAC, out OLPC_CMAC_DAC);

            OLPCGAINDIFF0.Text = OLPCGAINDIFF[0].ToString();
            OLPCGAINDIFF1.Text = OLPCGAINDIFF[1].ToString();
            OLPCGAINDIFF2.Text = OLPCGAINDIFF[2].ToString();

            OLPCGAINDELTA0.Text = OLPCGAINDELTA[0].ToString();
            OLPCGAINDELTA1.Text = OLPCGAINDELTA[1].ToString();
            OLPCGAINDELTA2.Text = OLPCGAINDELTA[2].ToString();

            PSAT_CMAC0.Text = PSAT_CMAC[0].ToString();
            PSAT_CMAC1.Text = PSAT_CMAC[1].ToString();
            PSAT_CMAC2.Text = PSAT_CMAC[2].ToString();

            OLPC_CMAC0.Text = OLPC_CMAC[0].ToString();
            OLPC_CMAC1.Text = OLPC_CMAC[1].ToString();
            OLPC_CMAC2.Text = OLPC_CMAC[2].ToString();
        } 

        #endregion


        #region Constructor

        /// <summary>
        /// Shared state: AddProperties fills it from Constants.Sleep_Awake, and Sleep_Awake_Click
        /// reads the chosen entry.
        /// </summary>
        QComboBoxViewModel sleep_wake = new QComboBoxViewModel();

        public General_Settings_AR6003()
        {
            // InitializeComponent must run first, because AddProperties places a control into
            // grdGeneralProperties, which the XAML creates.
            InitializeComponent();
            AddProperties();
        } 

        #endregion


        #region Helpers

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] arguments = { controlArea, messageType, suppliedData };

            // DynamicInvoke passes the three values positionally by reflection; a delegate whose
            // parameter count or types differ makes it throw.
            if (logMessageDelegate != null)
            {
                (logMessageDelegate).DynamicInvoke(arguments);
            }
        }

        private void AddProperties()
        {
            sleep_wake.SetComboBoxDataContext<Constants.Sleep_Awake>();
            // The combo box is built from the view model and placed at position (1, 1) of
            // grdGeneralProperties.
            ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(sleep_wake), grdGeneralProperties, 1, 1);
        } 

        #endregion
    }
}
