/*
 * Provides a panel that asks the target for an S11 magnitude and shows it in dB or dB100. The
 * input object is filled from the Technology property and the carrier combo box. It is sent
 * through the target's CallAPI under the command name held in the button's Tag, and the reply
 * fills the output object. The output magnitude is scaled and written to the grid cell at row 3,
 * column 1, and changing the unit drop-down rescales that cell's text rather than asking the
 * target again. Each outcome is reported through the log delegate, which does nothing until a
 * caller sets LogMessageDelegate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;

using RALNOZA.QRCT.ModuleLib.Helpers;
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude
{
    public partial class S11MagnitudeUserControl : UserControl
    {

        /// <summary>
        /// Defaults to LTE; SetUpGetS11Mag converts the value to a byte, so an enum value outside 0
        /// to 255 would throw there and be logged as a failed call.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(Constants.S11MagTechnology),
            typeof(S11MagnitudeUserControl), new PropertyMetadata(Constants.S11MagTechnology.LTE));
        public Constants.S11MagTechnology Technology
        {
            get { return (Constants.S11MagTechnology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        private S11MagIn S11MagIn
        {
            get;
            set;
        }
        private S11MagOut S11MagOut
        {
            get;
            set;
        }
        /// <summary>
        /// Its ToString text is passed to Convert.ToByte when a request is built, so it has to read
        /// as a whole number from 0 to 255; anything else throws and the request is logged as
        /// failed.
        /// </summary>
        public QComboBoxViewModel Carrier
        {
            get;
            set;
        }
        private QComboBoxViewModel Chain
        {
            get;
            set;
        }
        private QComboBoxViewModel Device
        {
            get;
            set;
        }

        // For event handling
        private Delegate logMessageDelegate;   // handles system log messages

        // Data exchange
        public Delegate LogMessageDelegate { set { logMessageDelegate = value; } }


        private void get_NS_S11_Mag_Click(object sender, RoutedEventArgs e)
        {
            SetUpGetS11Mag();
        }
        private void ps11_Mag_unit_changed(object sender, UnitSelectionEventArgs e)
        {
            try
            {
                TextDropDown unit = sender as TextDropDown;
                // Only the S11 unit drop-down triggers a rescale; the selected unit is converted
                // to a double and used directly as the multiplier on the value already shown.
                if (this.unitConvS11Mag == unit)
                {
                    ConvertS11MagUnits(Convert.ToDouble(e.SelectedUnit));
                }

            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed to change Tx info unit");
            }
        }

        public S11MagnitudeUserControl()
        {
            // InitializeComponent has to run first, since InitializeS11Magnitude reaches the named
            // XAML elements it creates.
            InitializeComponent();
            InitializeS11Magnitude();
        }

        private void InitializeS11Magnitude()
        {
            this.S11MagIn = new S11MagIn();

            this.Carrier = new QComboBoxViewModel();
            this.Carrier.SetComboBoxDataContext<Constants.S11MagCarrier>();
            this.cmbCarrier.DataContext = this.Carrier;

            this.S11MagOut = new S11MagOut();
            this.S11MagOut.Init();
            this.tblStatus.DataContext = this.S11MagOut;
            this.tblS11Mag.DataContext = this.S11MagOut;

            Dictionary<string, double> unitList = new Dictionary<string, double>() 
            { 
                {"dB",0.01}, 
                {"dB100",100},
            };

            // Index 0 starts the drop-down on dB, matching the 0.01 scaling that SetUpGetS11Mag
            // applies whenever the display does not read dB100.
            int initialUnitIndex = 0;
            this.unitConvS11Mag.InitializeControls(unitList, initialUnitIndex);
            this.unitConvS11Mag.UnitSelectionChanged += new TextDropDown.UnitSelectionEventHandler(ps11_Mag_unit_changed);

      
        }
        private void InitiateMessageSend(ControlArea controlArea, string messageType, Object suppliedData)
        {
            // DynamicInvoke spreads the three items as separate arguments, so the delegate must
            // take parameters matching a ControlArea, a string and an object.
            object[] message = new object[3] { controlArea, messageType, suppliedData };
            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(message);
            }
        }
        private void SetUpGetS11Mag()
        {
            try
            {
                byte flag = 0;
                string sent = String.Empty, received = String.Empty;

                this.S11MagIn.Technology = Convert.ToByte(this.Technology);
                this.S11MagIn.Carrier = Convert.ToByte(this.Carrier.ToString());

                // A return flag of 1 means success and any other value leads to the Failed log;
                // the sent text is logged right after the call whatever the flag is.
                flag = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnGetS11Mag.Tag.ToString(), ref sent, ref received, CommandObjectParser.GetSortedListFromCommandObject(this.S11MagIn), this.S11MagIn, CommandObjectParser.GetSortedListFromCommandObject(this.S11MagOut), this.S11MagOut, false, false, false);
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "SEND: " + sent);

                // The raw magnitude is in hundredths of a dB. For example, a raw 1234 is shown as
                // 12.34 in dB, and as 1,234.00 while the drop-down shows dB100.
                if (1 == flag)
                {
                    ((ControlFactory.GetControlFromGrid(this.grdS11MagProperties, 3, 1) as TextBlock).Text) = string.Format("{0:n}", Convert.ToDouble(this.S11MagOut.Mag) * (((TextBlock)this.unitConvS11Mag.FindName("txbDisplay")).Text == "dB100" ? 1 : 0.01));

                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "REC: " + received);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnGetS11Mag.Tag.ToString());
                }
            }

            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed: " + this.btnGetS11Mag.Tag.ToString());
                // Exception text is added to the log only when the exception comes from the
                // QMSL_CommandCenter source; other failures log just the command name.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", ex.Message);
                }
            }
        }
        private void ConvertS11MagUnits(double multiplier)
        {
            try
            {
                Double d = Convert.ToDouble((ControlFactory.GetControlFromGrid(this.grdS11MagProperties, 3, 1) as TextBlock).Text);
                ((ControlFactory.GetControlFromGrid(this.grdS11MagProperties, 3, 1) as TextBlock).Text) = string.Format("{0:n}", d * multiplier );
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_WELVIRIO_MESSAGE", "Failed to change S11 Mag unit");
            }
        }
    }
}
