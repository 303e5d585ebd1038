/*
 * Shows and hides four panels (command, RF config, log and activity) in a grid when string
 * messages arrive, and reports which of them are visible. OnMessageRecieved maps each message to
 * one of four toggle methods, and each method sets the panel's Visibility, the size of its column
 * or row, and the splitters. When the control loads, and after every message, it sends
 * MASTER_CONTROL_STATE to the Toolbar area with a MasterControlState snapshot. The command and RF
 * config panels share CommandColumn, so showing one hides the other.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.UI.Interfaces;
using System.Windows.Markup;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for MasterControl.xaml
    /// </summary>
    public partial class MasterControl : UserControl, IMainWindowControl, ICommunication
    {
        #region public members

        public MasterControl()
        {
            InitializeComponent();
            // The state is sent on Loaded rather than here because IsVisible only becomes true
            // once the element is part of a shown visual tree.
            this.Loaded += new RoutedEventHandler(MasterControl_Loaded);
        }

        /// <summary>
        /// The snapshot arguments go in the order rfConfig, command, log, activity, which matches
        /// MasterControlState's constructor parameters. ActivityCtrl is cast to UIElement to read
        /// IsVisible.
        /// </summary>
        void MasterControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Notify MainWindow that the master control has been loaded.
            InitiateMessageSend(ControlArea.Toolbar, "MASTER_CONTROL_STATE", new MasterControlState(this.rfConfigCtrl.IsVisible, this.CommandCtrl.IsVisible, this.LogCtrl.IsVisible, ((UIElement)this.ActivityCtrl).IsVisible));

        }
        
        public ControlArea ControlArea
        {
            // Always Master; this value identifies this control as a message target.
            get { return ControlArea.Master; }
        }

        /// <summary>
        /// The host assigns this callback. It is invoked with no null check on Loaded and on every
        /// message, so it must be set before either happens.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only for the twelve listed message types. Unknown types return false but
        /// still send a state snapshot. For example, TOGGLE_LOG_WINDOW while the log is visible
        /// calls ToggleChartControl(false), returns true, and reports IsLogVisible false.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool msgExecuted = false;
            switch (messageType)
            {
                case "OPEN_COMMAND_WINDOW":
                    ToggleCommandDetailsControl(true);
                    msgExecuted = true;
                    break;
                case "CLOSE_COMMAND_WINDOW":
                    ToggleCommandDetailsControl(false);
                    msgExecuted = true;
                    break;
                case "TOGGLE_COMMAND_WINDOW":
                    // Toggles read the current IsVisible, which is also false when this control
                    // itself is not shown, so a toggle in that case tries to show the panel.
                    ToggleCommandDetailsControl(!CommandCtrl.IsVisible);
                    msgExecuted = true;
                    break;
                case "OPEN_LOG_WINDOW":
                    ToggleChartControl(true);
                    msgExecuted = true;
                    break;
                case "CLOSE_LOG_WINDOW":
                    ToggleChartControl(false);
                    msgExecuted = true;
                    break;
                case "TOGGLE_LOG_WINDOW":
                    ToggleChartControl(!LogCtrl.IsVisible);
                    msgExecuted = true;
                    break;
                case "OPEN_ACTIVITY_WINDOW":
                    ToggleActivityControl(true);
                    msgExecuted = true;
                    break;
                case "CLOSE_ACTIVITY_WINDOW":
                    ToggleActivityControl(false);
                    msgExecuted = true;
                    break;
                case "TOGGLE_ACTIVITY_WINDOW":
                    ToggleActivityControl(!((UIElement)this.ActivityCtrl).IsVisible);
                    msgExecuted = true;
                    break;
                case "OPEN_RFCONFIG_WINDOW":
                    ToggleRFConfigControl(true);
                    msgExecuted = true;
                    break;
                case "CLOSE_RFCONFIG_WINDOW":
                    ToggleRFConfigControl(false);
                    msgExecuted = true;
                    break;
                case "TOGGLE_RFCONFIG_WINDOW":
                    ToggleRFConfigControl(!this.rfConfigCtrl.IsVisible);
                    msgExecuted = true;
                    break;
            }

            //After executing some messages, we need to make sure the MainWindow knows about the change.
            InitiateMessageSend(ControlArea.Toolbar, "MASTER_CONTROL_STATE", new MasterControlState(this.rfConfigCtrl.IsVisible, this.CommandCtrl.IsVisible, this.LogCtrl.IsVisible, ((UIElement)this.ActivityCtrl).IsVisible));

            return msgExecuted;
        }

        #endregion

        #region private members
        /// <summary>
        /// Each branch runs only when the state would change, so a repeated OPEN or CLOSE does
        /// nothing. Showing gives CommandColumn the star width and hides rfConfigCtrl, which shares
        /// that column.
        /// </summary>
        private void ToggleCommandDetailsControl(bool show)
        {
            if (show && !CommandCtrl.IsVisible)
            {
                CommandColumn.Width = new GridLength(1, GridUnitType.Star);

                CommandCtrl.Visibility = Visibility.Visible;
                rfConfigCtrl.Visibility = Visibility.Hidden;

                if (LogCtrl.IsVisible)
                {
                    // The vertical splitter is shown only when panes on both sides are visible, so
                    // here it also needs the log.
                    VerticalSplitter.Visibility = Visibility.Visible;
                }
            }
            else if (!show && CommandCtrl.IsVisible)
            {
                CommandColumn.Width = GridLength.Auto;
                CommandCtrl.Visibility = Visibility.Hidden;

                // The splitter is hidden whenever the command pane closes, whether or not the log
                // is open.
                VerticalSplitter.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Works like ToggleCommandDetailsControl but for LogCtrl in ChartsColumn. It shows the
        /// splitter only when the command pane is visible.
        /// </summary>
        private void ToggleChartControl(bool show)
        {
            if (show && !LogCtrl.IsVisible)
            {
                //set columns width
                ChartsColumn.Width = new GridLength(1, GridUnitType.Star);

                LogCtrl.Visibility = Visibility.Visible;

                if (CommandCtrl.IsVisible)
                {
                    VerticalSplitter.Visibility = Visibility.Visible;
                }
            }
            else if (!show && LogCtrl.IsVisible)
            {
                ChartsColumn.Width = GridLength.Auto;
                LogCtrl.Visibility = Visibility.Hidden;
            }
        }

        private void ToggleActivityControl(bool show)
        {
            // The row height is reset to Auto on every call, even when nothing else changes, so
            // any height set by dragging the horizontal splitter is dropped.
            ActivityRow.Height = GridLength.Auto;
            if (show && !((UIElement)ActivityCtrl).IsVisible)
            {
                ((UIElement)ActivityCtrl).Visibility = Visibility.Visible;
                HorizontalSplitter.Visibility = Visibility.Visible;
            }
            else if (!show && ((UIElement)ActivityCtrl).IsVisible)
            {
                ((UIElement)ActivityCtrl).Visibility = Visibility.Hidden;
                HorizontalSplitter.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Mirrors ToggleCommandDetailsControl with rfConfigCtrl and CommandCtrl swapped, because
        /// both panes occupy CommandColumn.
        /// </summary>
        private void ToggleRFConfigControl(bool show)
        {
            if (show && !rfConfigCtrl.IsVisible)
            {
                CommandColumn.Width = new GridLength(1, GridUnitType.Star);

                rfConfigCtrl.Visibility = Visibility.Visible;
                CommandCtrl.Visibility = Visibility.Hidden;

                if (LogCtrl.IsVisible)
                {
                    VerticalSplitter.Visibility = Visibility.Visible;
                }
            }
            else if (!show && rfConfigCtrl.IsVisible)
            {
                CommandColumn.Width = GridLength.Auto;
                rfConfigCtrl.Visibility = Visibility.Hidden;

                VerticalSplitter.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }

    /// <summary>
    /// A snapshot of panel visibility. The setters are private, so the values are fixed at
    /// construction. The constructor takes RF config first even though it assigns the command flag
    /// first, so callers must follow the parameter order.
    /// </summary>
    public class MasterControlState : EventArgs
    {
        public MasterControlState(bool isRFConfigVisible, bool isCommandVisible, bool isLogVisible, bool isActivityVisible)
        {
            this.IsCommandVisible = isCommandVisible;
            this.IsRFConfigVisible = isRFConfigVisible;
            this.IsLogVisible = isLogVisible;
            this.IsActivityVisible = isActivityVisible;
        }

        public bool IsRFConfigVisible { get; private set; }
        public bool IsCommandVisible { get; private set; }
        public bool IsLogVisible { get; private set; }
        public bool IsActivityVisible { get; private set; }
    }

}
