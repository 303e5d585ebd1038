/*
 * Hosts a panel of WiGigGainPhaseUserControl children and relays their phase, edge and
 * distribution change events to its own listeners. The constructor loads the markup and then
 * subscribes three handlers on each such control found directly in the root panel. Each handler
 * records the raising child in ClusterChain and copies its index, phase, edge gain, dist gain and
 * TSSI values into this control's properties. It then raises the matching RfChainCluster event
 * with this control as sender, so subscribers read the values from here rather than from the
 * child. The module properties return fixed values, and OnMessageRecieved returns false without
 * looking at its arguments.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigRfAntennaMapUserControl.xaml
    /// </summary>
    public partial class WiGigRfAntennaMapUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Holds the child that raised the most recent change event. Until the first event it is a
        /// separate instance never added to this layout, so reading through it gives only that
        /// instance's defaults.
        /// </summary>
        private WiGigGainPhaseUserControl ClusterChain = new WiGigGainPhaseUserControl();

        public WiGigRfAntennaMapUserControl()
        {
            // InitializeComponent must run first because it loads the markup into Content, which
            // SetupEventHandler reads. In the reverse order Content would not yet hold the panel
            // and no handlers would be attached.
            this.InitializeComponent();
            this.SetupEventHandler();
        }

        #region Public Fields
        /// <summary>
        /// Each event is raised only after the child's values are copied, with this control as
        /// sender and empty arguments. Handlers must therefore read IndexChain, Phase and the
        /// others from this control.
        /// </summary>
        public event EventHandler RfChainClusterPhaseChangedEvent;
        public event EventHandler RfChainClusterEdgeChangedEvent;
        public event EventHandler RfChainClusterDistChangedEvent;
        #endregion

        #region Module Properties
        public string DisplayName
        {
            get
            {
                return "WiGig TalynA";
            }
        }

        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.BothEnabled; }
        }

        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for every message type, whatever data is supplied.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }
        #endregion
        private void ArrayControl_ChainDistChange(object sender, EventArgs e)
        {
            WiGigGainPhaseUserControl ArrayControl = new WiGigGainPhaseUserControl();
            int DistValue = ArrayControl.Phase;
        }

        #region Properties
        /// <summary>
        /// These five properties hold a snapshot of the last child that raised an event. They stay
        /// zero or null until the first event arrives.
        /// </summary>
        public int IndexChain { get; set; }
        public int Phase { get; set; }
        public string EdgeGain { get; set; }
        public int DistGain { get; set; }
        public float TssiValue { get; set; }
        #endregion

        /// <summary>
        /// Only direct children of the root panel are scanned, so a gain/phase control nested
        /// inside another panel gets no handlers. Each call adds the handlers again, so calling
        /// this twice makes every child event get forwarded twice.
        /// </summary>
        public void SetupEventHandler()
        {
            // The root content must be a Panel. Otherwise grid is null and the next line throws.
            var grid = this.Content as Panel;
            // Cast throws if any child is not a FrameworkElement. OfType then keeps only Controls,
            // dropping shapes and other non-Control elements before the type test below.
            var children = grid.Children.Cast<FrameworkElement>().ToList(); // retrieve items
            var nodes = children.OfType<Control>().ToList(); // retrieve items

            foreach (Control c in nodes)
            {

                WiGigGainPhaseUserControl ArrayControl = new WiGigGainPhaseUserControl();
                if (c is WiGigGainPhaseUserControl)
                {
                    var control = (WiGigGainPhaseUserControl)c;
                    control.ChainPhaseChange += new EventHandler(ArrayControlPhaseChange);
                    control.ChainEdgeChange += new EventHandler(ArrayControlEdgeChange);
                    control.ChainDistChange += new EventHandler(ArrayControlDistChange);
                }
            }
        }



        /// <summary>
        /// The cast assumes the sender is a WiGigGainPhaseUserControl. Values are copied before the
        /// forwarded event fires, so subscribers see the new state. With no subscribers the values
        /// are still stored.
        /// </summary>
        public void ArrayControlPhaseChange(object sender, EventArgs e)
        {
            this.ClusterChain = (WiGigGainPhaseUserControl)sender;
            this.IndexChain = this.ClusterChain.IndexChain;
            this.Phase = this.ClusterChain.Phase;
            this.EdgeGain = this.ClusterChain.EdgeGain;
            this.DistGain = this.ClusterChain.DistGain;
            this.TssiValue = this.ClusterChain.TssiValue;

            if (this.RfChainClusterPhaseChangedEvent != null)
                this.RfChainClusterPhaseChangedEvent(this, new EventArgs());
        }
        /// <summary>
        /// Performs the same copy as the phase handler, then recolours the child's OnOff shape with
        /// its CircleColor before raising the edge event.
        /// </summary>
        public void ArrayControlEdgeChange(object sender, EventArgs e)
        {
            this.ClusterChain = (WiGigGainPhaseUserControl)sender;
            this.IndexChain = this.ClusterChain.IndexChain;
            this.Phase = this.ClusterChain.Phase;
            this.EdgeGain = this.ClusterChain.EdgeGain;
            this.DistGain = this.ClusterChain.DistGain;
            this.TssiValue = this.ClusterChain.TssiValue;
            // Only the edge handler updates this fill. Phase and dist changes leave the indicator
            // colour unchanged.
            this.ClusterChain.OnOff.Fill = this.ClusterChain.CircleColor;

            if (this.RfChainClusterEdgeChangedEvent != null)
                this.RfChainClusterEdgeChangedEvent(this, new EventArgs());
        }

        /// <summary>
        /// Copies the same five values as the phase handler but raises
        /// RfChainClusterDistChangedEvent instead.
        /// </summary>
        public void ArrayControlDistChange(object sender, EventArgs e)
        {
            this.ClusterChain = (WiGigGainPhaseUserControl)sender;
            this.IndexChain = this.ClusterChain.IndexChain;
            this.Phase = this.ClusterChain.Phase;
            this.EdgeGain = this.ClusterChain.EdgeGain;
            this.DistGain = this.ClusterChain.DistGain;
            this.TssiValue = this.ClusterChain.TssiValue;

            if (this.RfChainClusterDistChangedEvent != null)
                this.RfChainClusterDistChangedEvent(this, new EventArgs());
        }


        /// <summary>
        /// This Loaded handler and those below it have empty bodies, so loading their elements runs
        /// nothing from this class.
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

        /// <summary>
        /// Like the ArrayControl handlers above, this handler adds no behaviour when the rectangle
        /// loads.
        /// </summary>
        private void Rectangle_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
