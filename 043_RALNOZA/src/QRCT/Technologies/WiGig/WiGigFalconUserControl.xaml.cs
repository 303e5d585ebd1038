/*
 * Hosts WiGigGainPhaseUserControl children and passes their change notifications on to its own
 * listeners. When the control is built, SetupEventHandler finds the gain/phase controls among the
 * direct children of the root panel and subscribes three handlers to each one. Each handler copies
 * the sender's chain index, phase, edge gain, distribution gain and TSSI into this control's
 * properties, then raises the matching event. Subscribers must read those properties while
 * handling the event, because the next change from any child overwrites them.
 */
namespace RALNOZA.QRCT.Technologies.WiGig
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Xaml;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using System.ComponentModel.Composition;
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Interfaces;

    /// <summary>
    /// WiGig User Control
    /// </summary>
    public partial class WiGigFalconUserControl : GenericQRCTBase
    {
        #region Vars
        /// <summary>
        /// Replaced by the sender on every change, so after the first notification it refers to the
        /// child control that reported most recently.
        /// </summary>
        WiGigGainPhaseUserControl ClusterChain = new WiGigGainPhaseUserControl(); 

        /// <summary>
        /// Each of these events is raised with this control as sender and empty EventArgs, so the
        /// changed values come only from IndexChain, Phase, EdgeGain, DistGain and TssiValue.
        /// </summary>
        public event EventHandler RfChainClusterPhaseChangedEvent;
        public event EventHandler RfChainClusterEdgeChangedEvent;
        public event EventHandler RfChainClusterDistChangedEvent;
        #endregion
        #region Properties

        public string DisplayName
        {
            get
            {
                return "WiGig Falcon";
            }
        }
        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }

        /// <summary>
        /// Gets the control type.
        /// </summary>
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.TECHNOLOGY; }
        }
        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for every message type and ignores the supplied data.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }
        /// <summary>
        /// The change handlers set this and the four properties after it together from one child.
        /// Before the first change they hold their defaults: 0, null, 0 and 0f.
        /// </summary>
        public int IndexChain
        {
            get;
            set;
        }
        public int Phase
        {
            get;
            set;
        }

        public string EdgeGain
        {
            get;
            set;
        }
        public int DistGain
        {
            get;
            set;
        }
        public float TssiValue
        {
            get;
            set;
        }
        #endregion
        #region Constructors
        /// <summary>
        /// InitializeComponent has to run first, because SetupEventHandler reads Content, which is
        /// only built from the markup at that point.
        /// </summary>
        public WiGigFalconUserControl()
        {
            this.InitializeComponent();
            SetupEventHandler();
        }
        #endregion

        /// <summary>
        /// Content must be a Panel, and every direct child must be a FrameworkElement for the Cast
        /// to succeed. Only direct children are scanned, so gain/phase controls nested inside other
        /// containers get no handlers. Calling this a second time adds the handlers again, and each
        /// child change would then raise its event twice.
        /// </summary>
        public void SetupEventHandler()
        {
            var contentPanel = this.Content as Panel;
            var collection = contentPanel.Children.Cast<FrameworkElement>().ToList().OfType<Control>();
            foreach (Control item in collection)
            {
                WiGigGainPhaseUserControl Chain = new WiGigGainPhaseUserControl();
                if (item is WiGigGainPhaseUserControl)
                {
                    WiGigGainPhaseUserControl Chain1 = (WiGigGainPhaseUserControl)item;
                    Chain1.ChainPhaseChange += ArrayControlPhaseChange;
                    Chain1.ChainEdgeChange += ArrayControlEdgeChange;
                    Chain1.ChainDistChange += ArrayControlDistChange;
                }
            }
        }

        /// <summary>
        /// The sender must be a WiGigGainPhaseUserControl, which holds for the subscriptions made
        /// in SetupEventHandler. All five values are copied, not just the phase, so the properties
        /// describe one chain consistently. For example, a change on the child with index 5 leaves
        /// IndexChain at 5 next to that same child's gains and TSSI.
        /// </summary>
        public void ArrayControlPhaseChange(object sender, EventArgs e)
        {
            ClusterChain = (WiGigGainPhaseUserControl)sender;
            IndexChain = ClusterChain.IndexChain;
            Phase = ClusterChain.Phase;
            EdgeGain = ClusterChain.EdgeGain;
            DistGain = ClusterChain.DistGain;
            TssiValue = ClusterChain.TssiValue;
            // With no subscribers nothing is raised, but the properties above have already been
            // updated.
            if (RfChainClusterPhaseChangedEvent != null)
            {
                RfChainClusterPhaseChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same copy-then-raise sequence as the phase handler; only the event raised differs.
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
        /// Same copy-then-raise sequence again, raising the distribution event instead.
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
        /// This and the Loaded handlers that follow have empty bodies and do nothing when they are
        /// called.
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
    }
}
