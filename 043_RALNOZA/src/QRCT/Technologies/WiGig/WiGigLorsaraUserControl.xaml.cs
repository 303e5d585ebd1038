/*
 * Hosts 32 child array controls, named ArrayControl0 through ArrayControl31, inside a control
 * derived from GenericQRCTBase, and gathers their settings into public per-element arrays. When
 * ArrayControlChange fires, SetArrays copies each control's EdgeGain and Phase into Gain and Phase
 * at the index matching the control's number, so index 5 always comes from ArrayControl5. The
 * identity members return fixed values, and OnMessageRecieved returns false for every message. The
 * constructor builds the visual tree with InitializeComponent before anything else, because the
 * named array controls are not assigned until then.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;
using ApplicationConstants = RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigLorsaraUserControl.xaml
    /// </summary>
    public partial class WiGigLorsaraUserControl : GenericQRCTBase
    {
        #region --Public variables--

        

        /// <summary>
        /// Fixed display label; the getter returns the same literal on every call.
        /// </summary>
        public string DisplayName
        {
            get { return "WiGig Lorsara"; }
        }

        /// <summary>
        /// Technology tag returned as a fixed uppercase literal.
        /// </summary>
        public string Technology
        {
            get { return "WIGIG"; }
        }

        /// <summary>
        /// Declared with new, so it hides rather than overrides the base member. Code holding a
        /// GenericQRCTBase reference reads the base's ControlType, and only access through this
        /// type yields GenericControl.
        /// </summary>
        public new ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.GenericControl; }
        }

        /// <summary>
        /// Gets or Sets the Initiate Message Send Delegate
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// function to handle the messages Received
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Both arguments are ignored, so every message type, including a null suppliedData,
            // gets false.
            return false;
        }

        /// <summary>
        /// Each array has one slot per array control, indexed by the control's number. Gain starts
        /// as 32 null strings and Phase as 32 zeros until SetArrays runs. Because the setters are
        /// public, a replacement array must hold at least 32 elements, or SetArrays throws
        /// IndexOutOfRangeException; a null array throws NullReferenceException.
        /// </summary>
        public string[] Gain { get; set; } = new string[32];
        public int[] Phase { get; set; } = new int[32];
        /// <summary>
        /// Pa starts as 32 false values, and SetArrays does not write to it.
        /// </summary>
        public bool[] Pa { get; set; } = new bool[32];

        #endregion

        #region --Constructor--

        /// <summary>
        /// Initializes a new instance of the <see cref="WiGigLorsaraUserControl" /> class.
        /// </summary>
        public WiGigLorsaraUserControl()
        {
            // InitializeComponent assigns the named ArrayControl fields, so it has to run before
            // SetupEventHandler or any call to SetArrays touches them.
            InitializeComponent();
            SetupEventHandler();
        }

        #endregion

        

        
        /// <summary>
        /// Has an empty body, so the constructor's call to it attaches nothing and changes no
        /// state.
        /// </summary>
        public void SetupEventHandler()
        {
            
        }


        /// <summary>
        /// Ignores sender and e and rereads all 32 controls. A change in any one control therefore
        /// rewrites every slot of Gain and Phase, not only the slot of the control that raised the
        /// event.
        /// </summary>
        private void ArrayControlChange(object sender, EventArgs e)
        {
            SetArrays();
        }

        /// <summary>
        /// Returns 0 regardless of the state of the controls or the arrays.
        /// </summary>
        public int ArrayOnState()
        {
            return 0;
        }


        #region ------ DO NOT DELETE ---------------------------

        /// <summary>
        /// Loaded handlers for the array controls, each with an empty body, so raising any of them
        /// has no effect.
        /// </summary>
        private void ArrayControl3_Loaded(object sender, RoutedEventArgs e)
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

        #endregion

        /// <summary>
        /// Copies in two passes, gains first and then phases, reading each control's values at the
        /// moment of the call. The arrays are a snapshot: they do not follow later edits in the
        /// controls until this runs again. For example, after the call Gain[7] and Phase[7] hold
        /// ArrayControl7's EdgeGain and Phase as they were when it ran.
        /// </summary>
        public void SetArrays()
        {
            Gain[0] = ArrayControl0.EdgeGain;
            Gain[1] = ArrayControl1.EdgeGain;
            Gain[2] = ArrayControl2.EdgeGain;
            Gain[3] = ArrayControl3.EdgeGain;
            Gain[4] = ArrayControl4.EdgeGain;
            Gain[5] = ArrayControl5.EdgeGain;
            Gain[6] = ArrayControl6.EdgeGain;
            Gain[7] = ArrayControl7.EdgeGain;
            Gain[8] = ArrayControl8.EdgeGain;
            Gain[9] = ArrayControl9.EdgeGain;
            Gain[10] = ArrayControl10.EdgeGain;
            Gain[11] = ArrayControl11.EdgeGain;
            Gain[12] = ArrayControl12.EdgeGain;
            Gain[13] = ArrayControl13.EdgeGain;
            Gain[14] = ArrayControl14.EdgeGain;
            Gain[15] = ArrayControl15.EdgeGain;
            Gain[16] = ArrayControl16.EdgeGain;
            Gain[17] = ArrayControl17.EdgeGain;
            Gain[18] = ArrayControl18.EdgeGain;
            Gain[19] = ArrayControl19.EdgeGain;
            Gain[20] = ArrayControl20.EdgeGain;
            Gain[21] = ArrayControl21.EdgeGain;
            Gain[22] = ArrayControl22.EdgeGain;
            Gain[23] = ArrayControl23.EdgeGain;
            Gain[24] = ArrayControl24.EdgeGain;
            Gain[25] = ArrayControl25.EdgeGain;
            Gain[26] = ArrayControl26.EdgeGain;
            Gain[27] = ArrayControl27.EdgeGain;
            Gain[28] = ArrayControl28.EdgeGain;
            Gain[29] = ArrayControl29.EdgeGain;
            Gain[30] = ArrayControl30.EdgeGain;
            Gain[31] = ArrayControl31.EdgeGain;

            // Uses the same index-to-control mapping as the gain pass. If Phase has been replaced
            // by a shorter array, the exception is thrown here, after Gain is already fully
            // updated, which leaves the two arrays out of step.
            Phase[0] = ArrayControl0.Phase;
            Phase[1] = ArrayControl1.Phase;
            Phase[2] = ArrayControl2.Phase;
            Phase[3] = ArrayControl3.Phase;
            Phase[4] = ArrayControl4.Phase;
            Phase[5] = ArrayControl5.Phase;
            Phase[6] = ArrayControl6.Phase;
            Phase[7] = ArrayControl7.Phase;
            Phase[8] = ArrayControl8.Phase;
            Phase[9] = ArrayControl9.Phase;
            Phase[10] = ArrayControl10.Phase;
            Phase[11] = ArrayControl11.Phase;
            Phase[12] = ArrayControl12.Phase;
            Phase[13] = ArrayControl13.Phase;
            Phase[14] = ArrayControl14.Phase;
            Phase[15] = ArrayControl15.Phase;
            Phase[16] = ArrayControl16.Phase;
            Phase[17] = ArrayControl17.Phase;
            Phase[18] = ArrayControl18.Phase;
            Phase[19] = ArrayControl19.Phase;
            Phase[20] = ArrayControl20.Phase;
            Phase[21] = ArrayControl21.Phase;
            Phase[22] = ArrayControl22.Phase;
            Phase[23] = ArrayControl23.Phase;
            Phase[24] = ArrayControl24.Phase;
            Phase[25] = ArrayControl25.Phase;
            Phase[26] = ArrayControl26.Phase;
            Phase[27] = ArrayControl27.Phase;
            Phase[28] = ArrayControl28.Phase;
            Phase[29] = ArrayControl29.Phase;
            Phase[30] = ArrayControl30.Phase;
            Phase[31] = ArrayControl31.Phase;
        }
    }
}
