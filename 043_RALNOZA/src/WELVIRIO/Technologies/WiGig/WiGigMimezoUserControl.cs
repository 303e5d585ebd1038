/*
 * Hosts 32 gain-and-phase child controls and mirrors their values into public arrays indexed by
 * child number. A call to ArrayControlChange runs SetArrays, which reads each child's EdgeGain and
 * Phase into Gain and Phase; Pa is not filled here. DisplayName, Technology and ControlType return
 * fixed values that identify the control, and OnMessageRecieved declines every message. The Loaded
 * handlers and SetupEventHandler have empty bodies, so construction only builds the markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RALNOZA.QRCT.Technologies.WiGig.UserControls;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigMimezoUserControl.xaml
    /// </summary>
    public partial class WiGigMimezoUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Each array holds 32 slots, one per ArrayControl, with slot i belonging to ArrayControl
        /// i; the setters are public, so assigning an array shorter than 32 from outside makes
        /// SetArrays throw IndexOutOfRangeException on Gain or Phase.
        /// </summary>
        public string[] Gain { get; set; } = new string[32];
        public int[] Phase { get; set; } = new int[32];
        /// <summary>
        /// Nothing in this class writes Pa, so it keeps its initial all-false values unless it is
        /// set from outside.
        /// </summary>
        public bool[] Pa { get; set; } = new bool[32];

        public WiGigMimezoUserControl()
        {
            InitializeComponent();

            SetupEventHandler();
        }

        public string DisplayName
        {
            get { return "WiGig Mimezo"; }
        }
        public string Technology
        {
            get { return "WIGIG"; }
        }
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.WIGIG_MIMEZO; }
        }


        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Returns false whatever the message type or data, so incoming messages leave the arrays
        /// and controls unchanged.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return (false);
        }


        /// <summary>
        /// Has the event-handler shape so it can be attached to any change event; sender and e are
        /// ignored, and every call rereads all 32 children.
        /// </summary>
        public void ArrayControlChange(object sender, EventArgs e)
        {
            SetArrays();
        }

        public int ArrayOnState()
        {


            return 0;
        }


        private void SetupEventHandler()
        {
        }




        private void ArrayControl2_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl1_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl0_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl16_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl8_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl25_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl26_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl15_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl27_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl31_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl23_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl17_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl7_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl4_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl13_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl9_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl18_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl20_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl19_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl12_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl10_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl11_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl14_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl5_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl6_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl22_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl28_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl29_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl30_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ArrayControl21_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl24_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void ArrayControl3_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Copies the current values of all 32 children into Gain and Phase, overwriting every slot
        /// each time rather than only the one that changed.
        /// </summary>
        public void SetArrays()
        {
            // The order in this initializer fixes the mapping: position i must be ArrayControl i,
            // so ArrayControl5's EdgeGain lands in Gain[5]; reordering it would silently scramble
            // the slots.
            WiGigGainPhaseUserControl[] arrayControls =
            {
                ArrayControl0, ArrayControl1, ArrayControl2, ArrayControl3,
                ArrayControl4, ArrayControl5, ArrayControl6, ArrayControl7,
                ArrayControl8, ArrayControl9, ArrayControl10, ArrayControl11,
                ArrayControl12, ArrayControl13, ArrayControl14, ArrayControl15,
                ArrayControl16, ArrayControl17, ArrayControl18, ArrayControl19,
                ArrayControl20, ArrayControl21, ArrayControl22, ArrayControl23,
                ArrayControl24, ArrayControl25, ArrayControl26, ArrayControl27,
                ArrayControl28, ArrayControl29, ArrayControl30, ArrayControl31
            };

            // The bound is the control count, 32, which matches the default array length; Gain
            // receives each child's EdgeGain value as is, with no parsing.
            for (int index = 0; index < arrayControls.Length; index++)
            {
                Gain[index] = arrayControls[index].EdgeGain;
            }

            // A second pass with the same bound fills Phase from each child's Phase; the two loops
            // write separate arrays, so their order does not matter.
            for (int index = 0; index < arrayControls.Length; index++)
            {
                Phase[index] = arrayControls[index].Phase;
            }
        }
    }
}
