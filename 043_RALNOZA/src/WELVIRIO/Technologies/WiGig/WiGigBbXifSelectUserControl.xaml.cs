/*
 * A WPF user control that turns two banks of eight on-screen controls into state that subscribers
 * read when notified. Each mux handler records its index as the latest press, rebuilds a
 * comma-separated list of every checked mux control, then raises XifSelectChangeEvent. Each
 * activate handler stores its index in BbXifActivate, then raises XifActivateChangeEvent. Both
 * kinds of handler skip the state update as well as the event when nothing is subscribed, so the
 * properties only follow the UI while a listener is attached. MuxXIfCheckedOff lets callers clear
 * one mux control from code.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    [SuppressMessage("ReSharper", "PossiblyImpureMethodCallOnReadonlyVariable")]
    [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
    public partial class WiGigBbXifSelectUserControl
        : GenericQRCTBase
    {
        /// <summary>
        /// InitializeComponent creates the XAML-defined MuxXif and ActXif controls, so
        /// UpdateXifList and MuxXIfCheckedOff can only be used after construction completes.
        /// </summary>
        public WiGigBbXifSelectUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fixed identity values that come from getters with constant results.
        /// </summary>
        public string DisplayName { get { return "WiGig Xif Select"; } }
        public string Technology { get { return "WIGIG"; } }
        public ApplicationConstants.ControlType ControlType { get { return ApplicationConstants.ControlType.XmlBasedUserControl; } }
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Ignores every message type and supplied data and returns false for all of them.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Raised only after BbXifListLatest and BbXifList have been updated, so handlers see the
        /// new selection.
        /// </summary>
        public event EventHandler XifSelectChangeEvent;
        /// <summary>
        /// Raised only after BbXifActivate has been set, so handlers read the new index.
        /// </summary>
        public event EventHandler XifActivateChangeEvent;

        private string _bbXifList;
        /// <summary>
        /// Holds the ascending indices of the checked mux controls, such as "1,4,6", with no
        /// trailing comma, or "" when none is checked; only UpdateXifList rebuilds it.
        /// </summary>
        public string BbXifList
        {
            get { return _bbXifList; }
            set 
            {
                _bbXifList = value;
            }
        }

        /// <summary>
        /// Stores the index, 0 to 7, of the mux handler that most recently ran with a subscriber
        /// attached; it stays 0 until then.
        /// </summary>
        private int _bbXifListLatest;
        public int BbXifListLatest
        {
            get { return _bbXifListLatest; }
            set
            {
                _bbXifListLatest = value;
            }
        }

        /// <summary>
        /// Stores the index, 0 to 7, of the activate handler that most recently ran with a
        /// subscriber attached; it stays 0 until then.
        /// </summary>
        private int _bbXifActivate;
        public int BbXifActivate
        {
            get { return _bbXifActivate; }
            set
            {
                _bbXifActivate = value;
            }
        }

        private void MuxXif0_PressChecked(object sender, RoutedEventArgs e)
        {
            // Without a subscriber, the method skips both the list rebuild and the event, so
            // BbXifList can fall behind the controls.
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(0);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif1_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(1);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif2_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(2);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif3_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(3);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif4_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(4);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif5_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(5);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif6_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(6);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        private void MuxXif7_PressChecked(object sender, RoutedEventArgs e)
        {
            if (XifSelectChangeEvent != null)
            {
                UpdateBbXifList(7);
                XifSelectChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Records the latest index before rebuilding the list, so both values are current by the
        /// time the caller raises the event.
        /// </summary>
        private void UpdateBbXifList(int XifLatest)
        {
            BbXifListLatest = XifLatest;
            UpdateXifList();
        }
        /// <summary>
        /// Public so a caller can resync BbXifList after changing controls from code, for example
        /// after MuxXIfCheckedOff.
        /// </summary>
        public void UpdateXifList()
        {
            // Starts the string fresh, which discards the previous list; each IsChecked must be
            // true or false here, because .Value on a null state throws.
            BbXifList = MuxXif0.IsChecked.Value ? "0," : "";
            // Appends in index order, so if controls 1, 4 and 6 are checked, the string grows to
            // "1,4,6,".
            BbXifList = MuxXif1.IsChecked.Value ? BbXifList + "1," : BbXifList;
            BbXifList = MuxXif2.IsChecked.Value ? BbXifList + "2," : BbXifList;
            BbXifList = MuxXif3.IsChecked.Value ? BbXifList + "3," : BbXifList;
            BbXifList = MuxXif4.IsChecked.Value ? BbXifList + "4," : BbXifList;
            BbXifList = MuxXif5.IsChecked.Value ? BbXifList + "5," : BbXifList;
            BbXifList = MuxXif6.IsChecked.Value ? BbXifList + "6," : BbXifList;
            BbXifList = MuxXif7.IsChecked.Value ? BbXifList + "7," : BbXifList;
            // Drops the trailing comma, so "1,4,6," becomes "1,4,6"; an empty string stays empty
            // because Substring with length -1 would throw.
            BbXifList = (BbXifList.Length > 0) ? BbXifList.Substring(0, BbXifList.Length - 1) : "";
        }

        private void ActXif0_Checked(object sender, RoutedEventArgs e)
        {
            // As with the mux handlers, nothing is stored when no subscriber is attached.
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 0;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif1_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 1;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif2_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 2;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif3_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 3;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif4_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 4;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif5_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 5;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif6_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 6;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        private void ActXif7_Checked(object sender, RoutedEventArgs e)
        {
            if (XifActivateChangeEvent != null)
            {
                BbXifActivate = 7;
                XifActivateChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Any Xif outside 0 to 7 falls through to default and changes nothing. BbXifList is not
        /// rebuilt here, so call UpdateXifList afterwards if the list must match the controls.
        /// </summary>
        public void MuxXIfCheckedOff(int Xif)
        {
            switch(Xif)
            {
                case 0:
                    MuxXif0.IsChecked = false;
                    break;
                case 1:
                    MuxXif1.IsChecked = false;
                    break;
                case 2:
                    MuxXif2.IsChecked = false;
                    break;
                case 3:
                    MuxXif3.IsChecked = false;
                    break;
                case 4:
                    MuxXif4.IsChecked = false;
                    break;
                case 5:
                    MuxXif5.IsChecked = false;
                    break;
                case 6:
                    MuxXif6.IsChecked = false;
                    break;
                case 7:
                    MuxXif7.IsChecked = false;
                    break;
                default:
                    break;
            }
        }
    }
}
