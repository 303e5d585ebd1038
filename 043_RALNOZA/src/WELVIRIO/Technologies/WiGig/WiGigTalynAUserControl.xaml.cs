/*
 * Relays value changes from a panel of WiGigGainPhaseUserControl children to outside listeners.
 * The constructor builds the layout and then subscribes to each child's phase, edge and dist
 * change events. Each handler copies the sending child's chain index, phase, gains and TSSI into
 * this control's own properties, then raises the matching event of its own. Listeners therefore
 * read the values from the properties after the event fires, not from its arguments.
 * OnMessageRecieved returns false for every message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigTalynAUserControl.xaml
    /// </summary>
    public partial class WiGigTalynAUserControl : GenericQRCTBase
    {
        public WiGigTalynAUserControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because Content and its children exist only once
            // the layout is built; before that Content is null and the Children lookup throws.
            SetupEventHandler();
        }

        #region IGenericWELVIRIO Implementation

        public string DisplayName
        {
            get { return "WiGig TalynA"; }
        }

        public string Technology
        {
            get { return "WIGIG"; }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.CORE; }
        }

        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Neither argument is examined, so every message type is reported as unhandled.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, Object suppliedData)
        {
            bool messageReceived = false;

            return messageReceived;
        }

        #endregion

        #region Wigig Method
        /// <summary>
        /// Snapshot of the chain that changed most recently. All three handlers overwrite all five
        /// values, so after any event they describe that one sender.
        /// </summary>
        public int IndexChain { get; set; }
        public int Phase { get; set; }
        public string EdgeGain { get; set; }
        public int DistGain { get; set; }
        public float TssiValue { get; set; }
        #endregion

        #region userControl moethod
        /// <summary>
        /// Each of these events is raised with this control as sender and an empty EventArgs. The
        /// values live in the snapshot properties, which are already updated when the event fires.
        /// </summary>
        public event EventHandler RfChainClusterPhaseChangedEvent;
        public event EventHandler RfChainClusterEdgeChangedEvent;
        public event EventHandler RfChainClusterDistChangedEvent;

        public void SetupEventHandler()
        {
            // Only direct children of the root element are scanned, so a gain/phase control nested
            // inside another panel is not wired. Content must be a Panel, and every child must be
            // a FrameworkElement, or the cast throws.
            foreach (Control t in ((Panel)Content).Children.Cast<FrameworkElement>().ToList().OfType<Control>())
            {
                WiGigGainPhaseUserControl tb = new WiGigGainPhaseUserControl();

                if (t is WiGigGainPhaseUserControl)
                {                    
                    tb = (WiGigGainPhaseUserControl)t;
                    // Subscriptions are added on each call, so calling SetupEventHandler a second
                    // time makes each change raise the matching event twice.
                    tb.ChainPhaseChange += (ArrayControlPhaseChange);
                    tb.ChainEdgeChange += (ArrayControlEdgeChange);
                    tb.ChainDistChange += (ArrayControlDistChange);
                }
            }
        }

        /// <summary>
        /// Holds the last child that raised a change; the initial instance is replaced by the first
        /// event.
        /// </summary>
        private WiGigGainPhaseUserControl ClusterChain = new WiGigGainPhaseUserControl();
        public void ArrayControlPhaseChange(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the sender is not a
            // WiGigGainPhaseUserControl. Because the handler is public, any direct caller must
            // pass such a sender.
            ClusterChain = (WiGigGainPhaseUserControl)sender;

            IndexChain = ClusterChain.IndexChain;
            Phase = ClusterChain.Phase;
            EdgeGain = ClusterChain.EdgeGain;
            DistGain = ClusterChain.DistGain;
            TssiValue = ClusterChain.TssiValue;

            // With no subscribers the event field is null, so the raise is skipped and only the
            // snapshot is updated.
            if (RfChainClusterPhaseChangedEvent != null)
            {
                RfChainClusterPhaseChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies the same five values as the phase handler, but raises the edge event. A listener
        /// can tell which kind of change happened only by which event it hears.
        /// </summary>
        public void ArrayControlEdgeChange(object sender, EventArgs e)
        {
            ClusterChain = (WiGigGainPhaseUserControl)sender;

            IndexChain = ClusterChain.IndexChain;
            Phase = ClusterChain.Phase;
            EdgeGain = ClusterChain.EdgeGain;
            DistGain = ClusterChain.DistGain;
            TssiValue = ClusterChain.TssiValue;

            if (RfChainClusterEdgeChangedEvent != null)
            {
                RfChainClusterEdgeChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same copy, but it raises the dist event.
        /// </summary>
        public void ArrayControlDistChange(object sender, EventArgs e)
        {
            ClusterChain = (WiGigGainPhaseUserControl)sender;

            IndexChain = ClusterChain.IndexChain;
            Phase = ClusterChain.Phase;
            EdgeGain = ClusterChain.EdgeGain;
            DistGain = ClusterChain.DistGain;
            TssiValue = ClusterChain.TssiValue;

            if (RfChainClusterDistChangedEvent != null)
            {
                RfChainClusterDistChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// This handler and the other empty Loaded handlers below change nothing when their element
        /// loads.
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

        private void Rectangle_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion
    }
}
