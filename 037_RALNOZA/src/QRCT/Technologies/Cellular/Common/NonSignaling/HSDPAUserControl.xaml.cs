/*
 * Lets a user set up and run HSDPA non-signaling test commands on a target and writes each
 * exchange to a log. At construction, BindControls creates one request object per configurable
 * command and fills combo-box view models from constant sets. It then makes those objects the
 * DataContext of the matching text boxes, check box and combo boxes, so user edits land in the
 * request fields. Each button click calls a SetUp method, which copies any combo selections into
 * its request object as bytes and passes the button's Tag, plus the request where there is one, to
 * the target's CallAPI. It then logs the sent packet and either the reply or a failure line
 * through InitiateMessageSend. Log lines reach a host only after MessageSendDelegate has been
 * assigned; until then they are dropped.
 */
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;           //DllImport
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media; // SolidColorBrush Color 

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    public partial class HSDPAUserControl : UserControl
    {
        #region Class fields

        /// <summary>
        /// Host-supplied logging callback. InitiateMessageSend invokes it late-bound with three
        /// arguments (control area, message type, payload), so any delegate assigned must accept
        /// that many parameters of compatible types or DynamicInvoke throws. While it is null,
        /// every log message from this control is skipped.
        /// </summary>
        Delegate messageSendDelegate;

        #endregion

        #region Constructors

        /// <summary>
        /// All request objects and view models are created during construction, so they exist
        /// before any click handler can run.
        /// </summary>
        public HSDPAUserControl()
        {
            InitializeClassMembers();
        }

        #endregion

        #region Class Properties
        /// <summary>
        /// Assigns a delegate method to this.messageSendDelegate, which is used by this class to send messages to the main data log
        /// </summary>
        public Delegate MessageSendDelegate
        {
            // Write-only, with no getter. Assigning null turns logging off again, because
            // InitiateMessageSend checks for null on every call.
            set { messageSendDelegate = value; }
        }

        /// <summary>
        /// The HS-SCCH number of codes
        /// </summary>
        public QComboBoxViewModel HsScchNumCodes { get; set; }

        /// <summary>
        /// Backing variable for the HsScchConfigureIn object.
        /// </summary>
        private HsScchConfigureIn HsScchConfigureIn { get; set; }

        /// <summary>
        /// Backing variable for the HsDpcchConfigureIn object.
        /// </summary>
        private HsDpcchConfigureIn HsDpcchConfigureIn { get; set; }

        /// <summary>
        /// Backing variable for the HsPdschConfigureIn object.
        /// </summary>
        private HsPdschConfigureIn HsPdschConfigureIn { get; set; }

        /// <summary>
        /// The number of HS-DSCH harq processes
        /// </summary>
        public QComboBoxViewModel HsDschNumProcesses { get; set; }

        /// <summary>
        /// The HS-DSCH partition0
        /// </summary>
        public QComboBoxViewModel HsDschPartition0 { get; set; }

        /// <summary>
        /// The HS-DSCH partition1
        /// </summary>
        public QComboBoxViewModel HsDschPartition1 { get; set; }

        /// <summary>
        /// The HS-DSCH partition2
        /// </summary>
        public QComboBoxViewModel HsDschPartition2 { get; set; }

        /// <summary>
        /// The HS-DSCH partition3
        /// </summary>
        public QComboBoxViewModel HsDschPartition3 { get; set; }

        /// <summary>
        /// The HS-DSCH partition4
        /// </summary>
        public QComboBoxViewModel HsDschPartition4 { get; set; }

        /// <summary>
        /// The HS-DSCH partition5
        /// </summary>
        public QComboBoxViewModel HsDschPartition5 { get; set; }

        /// <summary>
        /// The HS-DSCH partition6
        /// </summary>
        public QComboBoxViewModel HsDschPartition6 { get; set; }

        /// <summary>
        /// The HS-DSCH partition7
        /// </summary>
        public QComboBoxViewModel HsDschPartition7 { get; set; }

        /// <summary>
        /// Backing variable for the HsDschConfigureIn object.
        /// </summary>
        private HsDschConfigureIn HsDschConfigureIn { get; set; }

        /// <summary>
        /// Override HSDPA Channels
        /// </summary>
        public ObservableCollection<CheckedListItem<HSDPAChannel>> HSDPAChannels { get; set; }
        
        /// <summary>
        /// Backing variable for the HsdpaReconfigureIn object.
        /// </summary>
        private HsdpaReconfigureIn HsdpaReconfigureIn { get; set; }
      
        #endregion

        #region Event Handlers
        /// <summary>
        /// Each click handler only forwards to its SetUp method, which builds the request, calls
        /// the target and does all of the logging.
        /// </summary>
        private void hsdpa_Ns_Hs_Scch_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsScchConfigure();
        }

        private void hsdpa_Ns_Hs_Dpcch_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsDpcchConfigure();
        }

        private void hsdpa_Ns_Hs_Pdsch_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsPdschConfigure();
        }

        private void hsdpa_Ns_Hs_Dsch_Configure_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsDschConfigure();
        }

        private void hsdpa_Ns_Start_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsdpaStart();
        }

        private void hsdpa_Ns_Channel_Reconfigure_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsdpaChannelReconfigure();
        }

        private void hsdpa_Ns_Stop_Click(object sender, RoutedEventArgs e)
        {
            SetUpHsdpaStop();
        }
        #endregion

        #region Class methods

        /// <summary>
        /// InitializeComponent must run before BindControls, because BindControls sets DataContext
        /// on named elements such as cmbHsScchNumCodes, and those fields are only assigned once the
        /// markup has been loaded.
        /// </summary>
        private void InitializeClassMembers()
        {
            // Load views and create objects as any others!
            InitializeComponent();
            BindControls();
        }

        /// <summary>
        /// Creates one request object per configurable command and attaches it as DataContext to
        /// the controls that edit it. It also builds one combo view model per selectable value and
        /// the checkable channel list for reconfiguration. HsPdschConfigureIn and
        /// HsdpaReconfigureIn are created here without an Init call.
        /// </summary>
        private void BindControls()
        {
            HsScchConfigureIn = new HsScchConfigureIn();
            // Init runs before the object becomes any control's DataContext, so whatever it sets
            // is what the bound code boxes show first.
            HsScchConfigureIn.Init();
            // Pick up values in controller and display in view
            HsScchNumCodes = new QComboBoxViewModel();
            // The list comes from the Constants.HsScchNumCodes set. SetUpHsScchConfigure later
            // parses this view model's ToString text into a byte, so the chosen entry's text must
            // be a whole number from 0 to 255.
            HsScchNumCodes.SetComboBoxDataContext<Constants.HsScchNumCodes>();
            cmbHsScchNumCodes.DataContext = HsScchNumCodes;
            // All four code text boxes share one request object as DataContext; each box's own
            // binding decides which field of HsScchConfigureIn it edits.
            txbHsScchCode1.DataContext = HsScchConfigureIn;
            txbHsScchCode2.DataContext = HsScchConfigureIn;
            txbHsScchCode3.DataContext = HsScchConfigureIn;
            txbHsScchCode4.DataContext = HsScchConfigureIn;

            HsDpcchConfigureIn = new HsDpcchConfigureIn();
            HsDpcchConfigureIn.Init();
            // The seven text boxes below all edit fields of this single HsDpcchConfigureIn
            // instance, and that instance is what SetUpHsDpcchConfigure sends.
            txbHsCpichPowerOffset.DataContext = HsDpcchConfigureIn;
            txbHsCqiFeedbackCycle.DataContext = HsDpcchConfigureIn;
            txbHsCqiRepeatFactor.DataContext = HsDpcchConfigureIn;
            txbDeltaCqi.DataContext = HsDpcchConfigureIn;
            txbHsDeltaAck.DataContext = HsDpcchConfigureIn;
            txbDeltaNack.DataContext = HsDpcchConfigureIn;
            txbAckNackRepeatFactor.DataContext = HsDpcchConfigureIn;

            HsPdschConfigureIn = new HsPdschConfigureIn();
            // Only txbHsPdschRadiolinkPsc edits this request, so its field values come from that
            // box alone.
            txbHsPdschRadiolinkPsc.DataContext = HsPdschConfigureIn;

            HsDschConfigureIn = new HsDschConfigureIn();
            HsDschConfigureIn.Init();
            txbHsDschRnti.DataContext = HsDschConfigureIn;
            // The RNTI box and the memory-partition check box edit the same HsDschConfigureIn
            // instance that SetUpHsDschConfigure later fills with the combo selections.
            chkHsDschMemPartitionValid.DataContext = HsDschConfigureIn;

            HsDschNumProcesses = new QComboBoxViewModel();
            // Values come from Constants.HsDschNumProcesses and are parsed to a byte on send, so
            // each entry must read as a number from 0 to 255.
            HsDschNumProcesses.SetComboBoxDataContext<Constants.HsDschNumProcesses>();
            cmbHsDschNumProcesses.DataContext = HsDschNumProcesses;
            
            // Each of the eight partition combos gets its own view model over the same constant
            // set, so their selections stay independent. SetUpHsDschConfigure copies them by index
            // into Partition0 through Partition7.
            HsDschPartition0 = new QComboBoxViewModel();
            HsDschPartition0.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition0.DataContext = HsDschPartition0;

            HsDschPartition1 = new QComboBoxViewModel();
            HsDschPartition1.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition1.DataContext = HsDschPartition1;

            HsDschPartition2 = new QComboBoxViewModel();
            HsDschPartition2.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition2.DataContext = HsDschPartition2;

            HsDschPartition3 = new QComboBoxViewModel();
            HsDschPartition3.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition3.DataContext = HsDschPartition3;

            HsDschPartition4 = new QComboBoxViewModel();
            HsDschPartition4.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition4.DataContext = HsDschPartition4;

            HsDschPartition5 = new QComboBoxViewModel();
            HsDschPartition5.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition5.DataContext = HsDschPartition5;

            HsDschPartition6 = new QComboBoxViewModel();
            HsDschPartition6.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition6.DataContext = HsDschPartition6;

            HsDschPartition7 = new QComboBoxViewModel();
            HsDschPartition7.SetComboBoxDataContext<Constants.FtmHsdpaBlerDschHarqSoftBits>();
            cmbHsDschPartition7.DataContext = HsDschPartition7;

            // No starting value is needed, because SetUpHsdpaChannelReconfigure resets
            // ReconfigureChannel and rebuilds it on every click.
            HsdpaReconfigureIn = new HsdpaReconfigureIn();
            HSDPAChannels = new ObservableCollection<CheckedListItem<HSDPAChannel>>();

            // Each channel carries a distinct single-bit BitValue (1, 2, 4, 8), so the sum of the
            // checked items forms a mask with one bit per channel, and every item starts
            // unchecked. Example: checking HS-PDSCH and HS-DPCCH gives 2 + 8 = 10.
            HSDPAChannels.Add(new CheckedListItem<HSDPAChannel>(new HSDPAChannel()
            {
                ChannelName = "HS-DSCH",
                BitValue = 1
            }, false));

            HSDPAChannels.Add(new CheckedListItem<HSDPAChannel>(new HSDPAChannel()
            {
                ChannelName = "HS-PDSCH",
                BitValue = 2
            }, false));

            HSDPAChannels.Add(new CheckedListItem<HSDPAChannel>(new HSDPAChannel()
            {
                ChannelName = "HS-SCCH",
                BitValue = 4
            }, false));

            HSDPAChannels.Add(new CheckedListItem<HSDPAChannel>(new HSDPAChannel()
            {
                ChannelName = "HS-DPCCH",
                BitValue = 8
            }, false));


            // With the control itself as DataContext, the list box's bindings resolve against this
            // control's public properties. HSDPAChannels is a plain auto-property with no change
            // notification, so it has to be assigned before this line and not replaced later;
            // adding or removing items is still shown, because the collection is observable.
            lbxHsdpaChannelReconfigure.DataContext = this;
        }

        /// <summary>
        /// Packs the arguments into an object array in the order controlArea, messageType,
        /// suppliedData, because DynamicInvoke matches array elements to the delegate's parameters
        /// by position. Reordering them would change what the host receives in each parameter.
        /// </summary>
        private void InitiateMessageSend (ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] data = new object[3];
            data[0] = controlArea;
            data[1] = messageType;
            data[2] = suppliedData;
            // With no delegate attached, the message is discarded without any error.
            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(data);
            }
        }
        
        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsScchConfigure()
        {
            // Sends the HS-SCCH configure command. It first copies the selected code count into
            // the request, then calls CallAPI with the button's Tag text as the command name and
            // logs the outcome. That Tag must hold a value, because it is read with ToString both
            // for the call and for the failure lines.
            try
            {
                byte status = 0;
                // The view model's text is parsed to a byte, so a selection reading "2" becomes 2.
                // Non-numeric text, or a value above 255, throws here and goes to the catch block,
                // so no command is sent.
                HsScchConfigureIn.NumCodes = Convert.ToByte(HsScchNumCodes.ToString());
                // Both packet strings start empty and are filled by CallAPI through ref
                // parameters. The request goes in twice: once as the sorted field list from
                // CommandObjectParser, and once as the object itself.
                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsScchConfigure.Tag.ToString(), ref sentPacket, ref receivedPacket,
                        CommandObjectParser.GetSortedListFromCommandObject(HsScchConfigureIn), HsScchConfigureIn);
                
                // The sent packet is logged before the status is checked, so it appears even when
                // the call reports failure.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                // Only a status of 1 counts as success. Any other value logs a failure line naming
                // the command instead of the reply.
                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsScchConfigure.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block, including a failed byte conversion, produces a
                // failure line. The exception's own message is added only when its Source equals
                // the command-center string, so messages from other sources are not shown.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsScchConfigure.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsDpcchConfigure()
        {
            // Same send-and-log flow as SetUpHsScchConfigure, but nothing is copied from combo
            // boxes first; the request's fields come only from Init and the bound text boxes.
            try
            {
                byte status = 0;
                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsDpcchConfigure.Tag.ToString(), ref sentPacket, ref receivedPacket,
                        CommandObjectParser.GetSortedListFromCommandObject(HsDpcchConfigureIn), HsDpcchConfigureIn);
                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsDpcchConfigure.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsDpcchConfigure.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsPdschConfigure()
        {
            // Same flow again. The request holds only what Init-free construction and the one
            // bound text box gave it.
            try
            {
                byte status = 0;
                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsPdschConfigure.Tag.ToString(), ref sentPacket, ref receivedPacket,
                        CommandObjectParser.GetSortedListFromCommandObject(HsPdschConfigureIn), HsPdschConfigureIn);
                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsPdschConfigure.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsPdschConfigure.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsDschConfigure()
        {
            try
            {
                byte status = 0;
                // The nine combo selections are converted in a fixed order. If one conversion
                // throws, the fields set before it keep their new values, the later fields keep
                // their previous ones, and no command is sent.
                HsDschConfigureIn.NumHarqProcesses = Convert.ToByte(HsDschNumProcesses.ToString());
                HsDschConfigureIn.Partition0 = Convert.ToByte(HsDschPartition0.ToString());
                HsDschConfigureIn.Partition1 = Convert.ToByte(HsDschPartition1.ToString());
                HsDschConfigureIn.Partition2 = Convert.ToByte(HsDschPartition2.ToString());
                HsDschConfigureIn.Partition3 = Convert.ToByte(HsDschPartition3.ToString());
                HsDschConfigureIn.Partition4 = Convert.ToByte(HsDschPartition4.ToString());
                HsDschConfigureIn.Partition5 = Convert.ToByte(HsDschPartition5.ToString());
                HsDschConfigureIn.Partition6 = Convert.ToByte(HsDschPartition6.ToString());
                HsDschConfigureIn.Partition7 = Convert.ToByte(HsDschPartition7.ToString());
               
                
                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsDschConfigure.Tag.ToString(), ref sentPacket, ref receivedPacket,
                        CommandObjectParser.GetSortedListFromCommandObject(HsDschConfigureIn), HsDschConfigureIn);
                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsDschConfigure.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsDschConfigure.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsdpaStart()
        {
            // Start passes no request object. The CallAPI overload used here takes only the
            // command name and the two packet strings, so nothing entered in the panel affects
            // this command.
            try
            {
                byte status = 0;
                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsdpaStart.Tag.ToString(), ref sentPacket, ref receivedPacket);
                
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsdpaStart.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsdpaStart.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsdpaChannelReconfigure()
        {
            try
            {
                byte status = 0;

                // The mask is reset before summing; without the reset, each click would add to the
                // previous total. With nothing checked, the request is sent with 0.
                HsdpaReconfigureIn.ReconfigureChannel = 0;
                foreach (var item in HSDPAChannels)
                {
                    if (item.IsChecked)
                    {
                        HSDPAChannel channel = item.Item;
                        // Adding works like a bitwise OR only because each BitValue is a distinct
                        // single bit and each item is visited once. For example, HS-DSCH and
                        // HS-SCCH checked gives 1 + 4 = 5.
                        HsdpaReconfigureIn.ReconfigureChannel += channel.BitValue;
                    }
                }

                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsdpaChannelReconfigure.Tag.ToString(), ref sentPacket, ref receivedPacket,
                        CommandObjectParser.GetSortedListFromCommandObject(HsdpaReconfigureIn), HsdpaReconfigureIn);

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsdpaChannelReconfigure.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsdpaChannelReconfigure.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        /// <summary>
        /// Test Mode API: HSDPA Test Mode, 0x4B Diag Command, Subsystem ID 50 (WCDMA), Subsystem Command Code 67
        /// </summary>
        private void SetUpHsdpaStop()
        {
            // Like Start, Stop sends only its command name, taken from btnHsdpaStop's Tag, with no
            // request object.
            try
            {
                byte status = 0;
                string sentPacket = string.Empty;
                string receivedPacket = string.Empty;

                // Override all API calls here for HSDPA 
                status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHsdpaStop.Tag.ToString(), ref sentPacket, ref receivedPacket);
                
                // The sent packet is logged first and the reply or a failure line follows, in the
                // same order as every other command in this control.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + sentPacket);

                if (status == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + receivedPacket);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsdpaStop.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHsdpaStop.Tag.ToString());
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion
    }
}
