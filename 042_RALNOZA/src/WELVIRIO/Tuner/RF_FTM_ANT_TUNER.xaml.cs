/*
 * Lets a user read antenna tuner status from the target, view it in a grid, and send per-antenna
 * or all-tuner property updates. The constructor binds combo-box view models and a shared
 * SetTunerProperties object to the input controls, and allocates a raw byte buffer sized for 16
 * status records. The query path fills an input object and sends it through TargetFactory's target
 * CallAPI, logging through InitiateMessageSend. It then copies the byte buffer into unmanaged
 * memory and reads it back as a 16-record array, which becomes one display row per reported
 * antenna. InitParams and the grid-format handler reuse that decoded array rather than querying
 * again. Tune-code inputs switch between decimal and hex, and a class-wide key filter and the
 * format handler keep their text parseable in the active base.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;

using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus; 

namespace RALNOZA.QRCT.Tuner
{
    /// <summary>
    /// Interaction logic for RF_FTM_ANT_TUNER.xaml
    /// </summary>
    public partial class RF_FTM_ANT_TUNER : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Other Classes

        /// <summary>
        /// Host-supplied callback through which every send, receive and failure line reaches the
        /// log area. It must be assigned before any query or set action runs, because each of those
        /// paths calls Invoke on it, including inside the catch blocks.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion

        #region Class Variable Declarations

        /// <summary>
        /// View model for the grid's display format; when its index is 1 the query path renders
        /// tune-code bytes in base 16, otherwise in decimal.
        /// </summary>
        private QComboBoxViewModel TuneCodeFormatGet { get; set; }
        /// <summary>
        /// View model behind TuneCodeFormatSetCtrl. Index 0 means the tune-code boxes hold decimal
        /// text and index 1 means they hold hex, and every parse of those boxes branches on that
        /// control's index.
        /// </summary>
        private QComboBoxViewModel TuneCodeFormatSet { get; set; }
        /// <summary>
        /// View model for the tune-code source choice; the query sends the matching control's
        /// selected index as its Source field.
        /// </summary>
        private QComboBoxViewModel TuneCodeSource { get; set; }

        /// <summary>
        /// Request object for the status query, rewritten with Version, Source and AntNumber before
        /// each call.
        /// </summary>
        private GetTunerStatusInfoIn GetTunerStatusInforamtionIn { get; set; }
        /// <summary>
        /// Response object for the status query; the target fills AntCount and the raw Properties
        /// byte buffer, which the decode step turns into records.
        /// </summary>
        private GetTunerStatusInfoOut GetTunerStatusInforamtionOut { get; set; }

        /// <summary>
        /// Rows bound to TunerStatusDataGCtrl; they are cleared and rebuilt on every query and on
        /// every change of the grid format.
        /// </summary>
        private ObservableCollection<AntStatusStr> AntStatusList { get; set; }

        /// <summary>
        /// Byte length of 16 status records, computed once; it sizes the Properties buffer and
        /// bounds both the clearing loop and the unmanaged copy.
        /// </summary>
        private int PropertySize { get; set; }

        /// <summary>
        /// Decoded form of the last Properties buffer. Each query replaces it, and InitParams_Click
        /// and the grid-format handler index into its TunerStatusInfoDataArray without calling the
        /// target again.
        /// </summary>
        private GetTunerStatusInfoArray GetTunerStatusInformationArray;

        /// <summary>
        /// Last set-format index that passed validation. The format handler compares against it so
        /// that a selection change back to the same value, including the one it triggers itself
        /// when reverting, does nothing.
        /// </summary>
        private int TunerCodeFormatSetPreSelection;

        /// <summary>
        /// View model for the per-antenna update type; index 1 is selected at start and again by
        /// InitParams_Click.
        /// </summary>
        private QComboBoxViewModel UpdateType { get; set; }
        /// <summary>
        /// Shared data context for all fourteen set inputs. Tune codes are kept as strings so they
        /// hold the text in whichever base is active, and SetTunerPropertyInfo parses them again
        /// with that base.
        /// </summary>
        private SetTunerProperties TunerPropertySet { get; set; }

        /// <summary>
        /// Data context for the antenna-count display box in the query area.
        /// </summary>
        private GetTunerStatusUISetting TunerStatusGetUISetting { get; set; }
        /// <summary>
        /// Request object for the per-antenna set command, filled field by field from
        /// TunerPropertySet just before sending.
        /// </summary>
        private SetTunerPropertiesInfoIn TunerPropertyInfoIn { get; set; }

        /// <summary>
        /// View model for the all-tuner update type, whose selected index is sent as the updateType
        /// byte.
        /// </summary>
        private QComboBoxViewModel AllTunerUpdateType { get; set; }
        /// <summary>
        /// Request object for the all-tuner set command; only version and updateType are written
        /// before sending.
        /// </summary>
        private SetAllTunerPropertiesInfoIn AllTunerPropertiesInfoIn { get; set; }
        #endregion

        #region Properties

        #endregion

        #region Constructor
        /// <summary>
        /// Intializes Tuner Window.
        /// </summary>
        public RF_FTM_ANT_TUNER()
        {
            // Creates the named XAML controls; it has to run before InitializeTunerData, whose
            // binding steps assign DataContext and MaxLength on those controls and would find them
            // null otherwise.
            InitializeComponent();
            // Binds the view models, allocates the status buffers and registers the TextBox key
            // and focus handlers.
            InitializeTunerData();
        }

        #endregion

        #region SubscribedMessages
        /// <summary>
        /// Panel messages delivered through ISubscriber are accepted and ignored; this control
        /// reacts to none of them.
        /// </summary>
        public void OnMessage(PanelMessages message)
        {

        }

        /// <summary>
        /// Returns false for every message type and data, so no incoming communication is handled
        /// here.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Handles GotFocus event for TextBox controls.
        /// When a TextBox control receives focus, the contents of the textbox will be highlighted. 
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Handles KeyDown event for the input TextBox controls.
        /// Digit keys (and A-F when tune codes are entered in hex), navigation, editing and modifier keys are passed on.
        /// All other keys are marked as handled so that they are not entered.
        /// </summary>
        private void TextBox_KeyDown(object sender, RoutedEventArgs e)
        {
            // The handler is registered as a class handler, so it sees key presses from TextBoxes
            // by their Name; a box whose name is in neither list falls through both branches and
            // every key reaches it.
            if ((sender as TextBox).Name == "AntNumberSCtrl" ||
                (sender as TextBox).Name == "TuneCodeSizeSCtrl" ||
                (sender as TextBox).Name == "ImpedanceScenarioSCtrl" ||
                (sender as TextBox).Name == "ApertureScenarioSCtrl" ||
                (sender as TextBox).Name == "MAATModeSCtrl" ||
                (sender as TextBox).Name == "ATScenarioSCtrl"
                )
            {
                // Decimal-only filter for the antenna, size and scenario boxes. The
                // PageUp-to-Delete range of the Key enumeration takes in the arrow, Home, End and
                // Insert keys, and the LeftShift-to-RightAlt range covers the six Shift, Ctrl and
                // Alt keys.
                if (!( // Number Keys
                    (((KeyEventArgs)e).Key >= System.Windows.Input.Key.D0 && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.D9) ||

                    // Numerical Keypad 
                    (((KeyEventArgs)e).Key >= System.Windows.Input.Key.NumPad0 && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.NumPad9) ||

                    // Navigation, Insert and Delete Keys
                    (((KeyEventArgs)e).Key >= System.Windows.Input.Key.PageUp && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.Delete) ||

                    // Backspace, Tab and Caps Lock Keys
                    ((KeyEventArgs)e).Key == System.Windows.Input.Key.Back || ((KeyEventArgs)e).Key == System.Windows.Input.Key.Tab ||
                    ((KeyEventArgs)e).Key == System.Windows.Input.Key.Capital ||

                    // Shift, Ctrl and Alt Keys
                    (((KeyEventArgs)e).Key >= System.Windows.Input.Key.LeftShift && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.RightAlt)
                    ))
                {
                    // Marking the event handled keeps the character out of the box; returning ends
                    // the handler, since nothing follows for this group.
                    e.Handled = true;
                    return;
                }
            }
            else if ((sender as TextBox).Name == "TuneCode0SCtrl" ||
                     (sender as TextBox).Name == "TuneCode1SCtrl" ||
                     (sender as TextBox).Name == "TuneCode2SCtrl" ||
                     (sender as TextBox).Name == "TuneCode3SCtrl" ||
                     (sender as TextBox).Name == "TuneCode4SCtrl" ||
                     (sender as TextBox).Name == "TuneCode5SCtrl" ||
                     (sender as TextBox).Name == "TuneCode6SCtrl" ||
                     (sender as TextBox).Name == "TuneCode7SCtrl"
                    )
            {
                // Tune-code boxes follow the set format: index 0 applies the decimal key set and
                // index 1 adds the letters A to F. With any other index nothing is filtered.
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    // Same decimal key set as the scenario boxes, so a tune code typed in decimal
                    // mode can only hold digits that Convert.ToByte will read.
                    if (!( // Number Keys
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.D0 && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.D9) ||

                        // Numerical Keypad
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.NumPad0 && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.NumPad9) ||

                        // Navigation, Insert and Delete Keys
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.PageUp && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.Delete) ||

                        // Backspace, Tab and Caps Lock Keys
                        ((KeyEventArgs)e).Key == System.Windows.Input.Key.Back || ((KeyEventArgs)e).Key == System.Windows.Input.Key.Tab ||
                        ((KeyEventArgs)e).Key == System.Windows.Input.Key.Capital ||

                        // Shift, Ctrl and Alt Keys
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.LeftShift && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.RightAlt)
                        ))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    // Hex key set: Key.A through Key.F are adjacent in the enumeration, so one
                    // range admits the six letters. Either letter case is accepted later, because
                    // Convert.ToByte with base 16 reads upper and lower case alike.
                    if (!( // Number Keys
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.D0 && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.D9) ||

                        // Numerical Keypad
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.NumPad0 && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.NumPad9) ||

                        // Hex Digits A to F
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.A && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.F) ||

                        // Navigation, Insert and Delete Keys
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.PageUp && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.Delete) ||

                        // Backspace, Tab and Caps Lock Keys
                        ((KeyEventArgs)e).Key == System.Windows.Input.Key.Back || ((KeyEventArgs)e).Key == System.Windows.Input.Key.Tab ||
                        ((KeyEventArgs)e).Key == System.Windows.Input.Key.Capital ||

                        // Shift, Ctrl and Alt Keys
                        (((KeyEventArgs)e).Key >= System.Windows.Input.Key.LeftShift && ((KeyEventArgs)e).Key <= System.Windows.Input.Key.RightAlt)
                        ))
                    {
                        // No return is needed here because this is the last check in the handler.
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        ///  Bind TuneCodeFormatSetCtrl & TuneCodeFormatGetCtrl
        /// </summary>
        private void BindTuneCodeFormatUISetting()
        {
            // Both format combos are filled from the TuneCodeFormatType enumeration and start on
            // index 0, the decimal format that the tune-code inputs and the grid assume at start.
            TuneCodeFormatGet = new QComboBoxViewModel();
            TuneCodeFormatGet.SetComboBoxDataContext<TuneCodeFormatType>();
            this.TuneCodeFormatGetCtrl.DataContext = TuneCodeFormatGet;
            TuneCodeFormatGet.ClearComboBoxSelection();
            TuneCodeFormatGet.IndexSelected = 0;

            // The set-format combo gets its own view model so that its selection can be reverted
            // by the format handler without touching the grid format.
            TuneCodeFormatSet = new QComboBoxViewModel();
            TuneCodeFormatSet.SetComboBoxDataContext<TuneCodeFormatType>();
            this.TuneCodeFormatSetCtrl.DataContext = TuneCodeFormatSet;
            TuneCodeFormatSet.ClearComboBoxSelection();
            TuneCodeFormatSet.IndexSelected = 0;

            // Resets the remembered set format to 0 so it agrees with the combo's starting index;
            // otherwise the first real change could be compared against a wrong value.
            TunerCodeFormatSetPreSelection = 0;
        }

        /// <summary>
        ///  Bind Source of Tunecode on UI
        /// </summary>
        private void BindTunerStatusGetUISetting()
        {
            // Source options come from the TuneCodeSourceType enumeration, and index 0 is selected
            // so the first query sends source 0.
            TuneCodeSource = new QComboBoxViewModel();
            TuneCodeSource.SetComboBoxDataContext<TuneCodeSourceType>();
            this.TuneCodeSourceCtrl.DataContext = TuneCodeSource;
            TuneCodeSource.ClearComboBoxSelection();
            TuneCodeSource.IndexSelected = 0;

            // The antenna-count box starts at 0 until a query writes AntCount into its Text.
            TunerStatusGetUISetting = new GetTunerStatusUISetting();
            TunerStatusGetUISetting.AntNumberGet = 0;
            AntNumberGCtrl.DataContext = TunerStatusGetUISetting;
        }

        /// <summary>
        ///  Bind Updat Type of Tunecode on UI
        /// </summary>
        private void BindTuneCodeUpdateType()
        {
            // Update types come from the TuneCodeUpdateType enumeration; index 1 is the default,
            // matching what InitParams_Click selects after a successful lookup.
            UpdateType = new QComboBoxViewModel();
            UpdateType.SetComboBoxDataContext<TuneCodeUpdateType>();
            UpdateTypeSCtrl.DataContext = UpdateType;
            UpdateType.ClearComboBoxSelection();
            UpdateType.IndexSelected = 1;
        }

        /// <summary>
        ///  Bind Tuner Property Set on UI
        /// </summary>
        private void BindTunerPropertySetOnUI()
        {
            // Every numeric input starts at 0 and every tune code at the string "0", which reads
            // the same in decimal and hex, so the first format switch succeeds without edits.
            TunerPropertySet = new SetTunerProperties();
            TunerPropertySet.AntNumberSet = 0;
            TunerPropertySet.TuneCodeSizeSet = 0;
            TunerPropertySet.TuneCode0Set = "0";
            TunerPropertySet.TuneCode1Set = "0";
            TunerPropertySet.TuneCode2Set = "0";
            TunerPropertySet.TuneCode3Set = "0";
            TunerPropertySet.TuneCode4Set = "0";
            TunerPropertySet.TuneCode5Set = "0";
            TunerPropertySet.TuneCode6Set = "0";
            TunerPropertySet.TuneCode7Set = "0";
            TunerPropertySet.ImpedanceScenarioSet = 0;
            TunerPropertySet.ApertureScenarioSet = 0;
            TunerPropertySet.MAATModeSet = 0;
            TunerPropertySet.ATScenarioSet = 0;

            // All fourteen set boxes share one SetTunerProperties instance as their data context,
            // so each box binds to a different property of the same object.
            AntNumberSCtrl.DataContext = TunerPropertySet;
            TuneCodeSizeSCtrl.DataContext = TunerPropertySet;
            TuneCode0SCtrl.DataContext = TunerPropertySet;
            TuneCode1SCtrl.DataContext = TunerPropertySet;
            TuneCode2SCtrl.DataContext = TunerPropertySet;
            TuneCode3SCtrl.DataContext = TunerPropertySet;
            TuneCode4SCtrl.DataContext = TunerPropertySet;
            TuneCode5SCtrl.DataContext = TunerPropertySet;
            TuneCode6SCtrl.DataContext = TunerPropertySet;
            TuneCode7SCtrl.DataContext = TunerPropertySet;
            ApertureScenarioSCtrl.DataContext = TunerPropertySet;
            ImpedanceScenarioSCtrl.DataContext = TunerPropertySet;
            MAATModeSCtrl.DataContext = TunerPropertySet;
            ATScenarioSCtrl.DataContext = TunerPropertySet;
        }

        private void BindAllTunerPropertiesSetOnUI()
        {
            // All-tuner update types come from the AllTunerUpdateType enumeration, with index 0
            // selected at start.
            AllTunerUpdateType = new QComboBoxViewModel();
            AllTunerUpdateType.SetComboBoxDataContext<AllTunerUpdateType>();
            UpdateTypeAllTunerSetCtrl.DataContext = AllTunerUpdateType;
            AllTunerUpdateType.ClearComboBoxSelection();
            AllTunerUpdateType.IndexSelected = 0;
        }

        /// <summary>
        ///  Initialize Tuner Data
        /// </summary>
        private void InitializeTunerData()
        {
            // Bind UI settings
            BindTunerStatusGetUISetting();
            // Bind Tunecode Update Type
            BindTuneCodeUpdateType();
            // Bind Tuner Property Setting 
            BindTunerPropertySetOnUI();
            // Bind Tunecode Format Setting
            BindTuneCodeFormatUISetting();
            // Bind All Tuner Properties Setting
            BindAllTunerPropertiesSetOnUI();

            // Init Get Tuner Status
            GetTunerStatusInforamtionIn = new GetTunerStatusInfoIn();
            // The response buffer must hold the 16 records requested by the query's AntNumber. For
            // example, a 40-byte record would give a PropertySize of 640 bytes.
            GetTunerStatusInforamtionOut = new GetTunerStatusInfoOut();
            PropertySize = Marshal.SizeOf(typeof(GetTunerStatusInfoProperty)) * 16;
            GetTunerStatusInforamtionOut.Properties = new Byte[PropertySize];

            // Created before being bound as ItemsSource so that later Clear and Add calls update
            // the grid directly.
            AntStatusList = new ObservableCollection<AntStatusStr>();

            // Pre-sizing the record array to 16 lets InitParams_Click and the grid-format handler
            // index it before any query has decoded real data.
            GetTunerStatusInformationArray = new GetTunerStatusInfoArray();
            GetTunerStatusInformationArray.TunerStatusInfoDataArray = new GetTunerStatusInfoProperty[16];
            
            // The grid shows whatever AntStatusList holds; the rows are never replaced as a list,
            // only cleared and refilled.
            TunerStatusDataGCtrl.ItemsSource = AntStatusList;

            // Init Include Class TunerPropertiesIn
            TunerPropertyInfoIn = new SetTunerPropertiesInfoIn();
            // The all-tuner request object is created once and reused on every click.
            AllTunerPropertiesInfoIn = new SetAllTunerPropertiesInfoIn();

            // Set MaxLength for TextBox
            AntNumberSCtrl.MaxLength = 3;
            // Tune-code size allows one character, enough for the 0 to 8 range the set handler
            // enforces. The scenario and antenna boxes allow three characters for values up to
            // 255.
            TuneCodeSizeSCtrl.MaxLength = 1;
            ImpedanceScenarioSCtrl.MaxLength = 3;
            ApertureScenarioSCtrl.MaxLength = 3;
            MAATModeSCtrl.MaxLength = 3;
            ATScenarioSCtrl.MaxLength = 3;
            // Tune codes start at three characters for decimal; the format handler drops this to
            // two when switching to hex and raises it back to three on return.
            TuneCode0SCtrl.MaxLength = 3;
            TuneCode1SCtrl.MaxLength = 3;
            TuneCode2SCtrl.MaxLength = 3;
            TuneCode3SCtrl.MaxLength = 3;
            TuneCode4SCtrl.MaxLength = 3;
            TuneCode5SCtrl.MaxLength = 3;
            TuneCode6SCtrl.MaxLength = 3;
            TuneCode7SCtrl.MaxLength = 3;

            // Class handlers apply to every TextBox in the application, not only those inside this
            // control, and each constructed instance adds its own registration.
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotFocusEvent, new RoutedEventHandler(TextBox_GotFocus));
            // The key filter is registered as a plain RoutedEventHandler, which is why
            // TextBox_KeyDown casts its argument to KeyEventArgs before reading Key.
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.KeyDownEvent, new RoutedEventHandler(TextBox_KeyDown));
        }

        /// <summary>
        /// Handle Querytunerstatus Button Click
        /// </summary>
        private void QueryTunerStatus_Click(object sender, RoutedEventArgs e)
        {
            // The button only triggers the query; InitParams_Click runs the same query before
            // prefilling the inputs.
            QueryTunerStatusInformation();
        }

        /// <summary>
        /// Call Tuner Method : Querytunerstatus
        /// </summary>
        private void QueryTunerStatusInformation()
        {
            // The call and the decode sit in separate try blocks, so a failed or throwing call is
            // logged and the decode still runs against whatever the buffer then holds.
            try
            {
                // Init value of Querytunerstatus in 
                GetTunerStatusInforamtionIn.Version = 0;
                // The source combo's index is sent as the source code. With no selection,
                // SelectedIndex is -1 and the unchecked cast produces 65535.
                GetTunerStatusInforamtionIn.Source = (ushort)TuneCodeSourceCtrl.SelectedIndex;
                // Asks for 16 antennas, the same count the Properties buffer and the record array
                // were sized for.
                GetTunerStatusInforamtionIn.AntNumber = 16;

                // Clear Tunerstatus Out
                if(GetTunerStatusInforamtionOut.Properties != null)
                {
                    // Writes a zero to each of the PropertySize bytes before the call, so records
                    // the target leaves unwritten decode as zero instead of keeping values from an
                    // earlier query.
                    for (int i = 0; i < PropertySize; ++i)
                    {
                        Marshal.WriteByte(GetTunerStatusInforamtionOut.Properties, i, 0);
                    }
                }

                // CallAPI fills these two strings with the text of the sent command and the reply.
                // The command is identified by QueryTunerStatus.Tag, and both the in and out
                // objects are passed together with their sorted field lists from
                // CommandObjectParser, so the reply can be written into
                // GetTunerStatusInforamtionOut.
                string outgoingStringMessage = string.Empty;
                string incomingStringMessage = string.Empty;

                // Call QueryTunerStatus
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(QueryTunerStatus.Tag.ToString(),
                                                                        ref outgoingStringMessage,
                                                                        ref incomingStringMessage,
                                                                        CommandObjectParser.GetSortedListFromCommandObject(GetTunerStatusInforamtionIn),
                                                                        GetTunerStatusInforamtionIn,
                                                                        CommandObjectParser.GetSortedListFromCommandObject(GetTunerStatusInforamtionOut),
                                                                        GetTunerStatusInforamtionOut,
                                                                        true, false, false);

                // The sent text is logged whatever the outcome; a result of 1 counts as success
                // and adds the reply, and any other value logs a failure naming the command tag.
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + outgoingStringMessage);
                if (result == 1)
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + incomingStringMessage);
                }
                else
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + QueryTunerStatus.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged as a plain failure; its message is added only when its
                // Source is "QMSL_CommandCenter".
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + QueryTunerStatus.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }

#region  Parse Tunerstatus_out -> Property list
            // Decoding runs even after a failed call, so the grid is then rebuilt from the zeroed
            // buffer and the last AntCount.
            try
            {
                // Marshal.PtrToStructure reads only from unmanaged memory, so the managed byte
                // array is first copied into an HGlobal block of the same size. The struct's
                // layout has to map its 16 records onto exactly PropertySize bytes.
                IntPtr i = Marshal.AllocHGlobal(PropertySize);
                Marshal.Copy(GetTunerStatusInforamtionOut.Properties, 0, i, PropertySize);
                GetTunerStatusInformationArray = (GetTunerStatusInfoArray)Marshal.PtrToStructure(i, typeof(GetTunerStatusInfoArray));
                // The block is released straight after the structure has been read from it; the
                // decoded array holds its own copy of the data.
                Marshal.FreeHGlobal(i);

                // Show Infomation in data view
                AntNumberGCtrl.Text = Convert.ToString(GetTunerStatusInforamtionOut.AntCount);
                AntStatusList.Clear();
                // Only the first AntCount records become rows. Records beyond the count stay in
                // the decoded array, where InitParams_Click's search does not reach them.
                for (int index = 0; index < GetTunerStatusInforamtionOut.AntCount; index++)
                {
                    AntStatusStr ant_status = new AntStatusStr();
                    ant_status.Index = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].ant_num);
                    ant_status.TunerManagerType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tuner_mgr_type);
                    ant_status.ImpedanceTxAlgoType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].impedance_tx_algo_type);
                    ant_status.TunerCodeSize = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_size);

                    // Reads the grid format from the view model. Index 1 renders each tune-code
                    // byte in base 16 without padding, so byte 200 with mapping 3 shows "C8,3",
                    // and byte 10 shows "A".
                    if (TuneCodeFormatGet.IndexSelected == 1)
                    {
                        ant_status.TuneCode0vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[0], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[0]);
                        ant_status.TuneCode1vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[1], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[1]);
                        ant_status.TuneCode2vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[2], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[2]);
                        ant_status.TuneCode3vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[3], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[3]);
                        ant_status.TuneCode4vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[4], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[4]);
                        ant_status.TuneCode5vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[5], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[5]);
                        ant_status.TuneCode6vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[6], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[6]);
                        ant_status.TuneCode7vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[7], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[7]);
                    }
                    else
                    {
                        // Decimal rendering: byte 200 with mapping 3 shows "200,3". ToUpper leaves
                        // decimal digits unchanged.
                        ant_status.TuneCode0vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[0]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[0]);
                        ant_status.TuneCode1vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[1]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[1]);
                        ant_status.TuneCode2vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[2]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[2]);
                        ant_status.TuneCode3vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[3]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[3]);
                        ant_status.TuneCode4vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[4]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[4]);
                        ant_status.TuneCode5vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[5]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[5]);
                        ant_status.TuneCode6vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[6]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[6]);
                        ant_status.TuneCode7vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[7]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[7]);
                    }

                    // The remaining status fields are shown as plain decimal strings of the raw
                    // record values.
                    ant_status.DeviceState = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].device_state);
                    ant_status.ApertureTxAlgoType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].aperture_tx_algo_type);
                    ant_status.RxAlgoType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].rx_algo_type);
                    ant_status.ChargePumpStatus = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].charge_pump_status);
                    ant_status.ImpedanceScenario = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].impedance_scenario);
                    ant_status.ApertureScenario = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].aperture_scenario);
                    ant_status.AsdivPosition = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].asdiv_position);

                    // Each row is added as it is built, so an exception later in the loop leaves
                    // the earlier rows in the grid.
                    AntStatusList.Add(ant_status);
                }   
            }
            catch (Exception ex)
            {
                // Any failure in copying, decoding or row building is logged with the method name
                // and the exception message; the grid keeps whatever rows were added.
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed in \"RALNOZA.QRCT.Tuner::QueryTunerStatusInformation()\": " + ex.Message);
            }
#endregion
        }

        /// <summary>
        /// Handle SetTunerProperties Button Click
        /// </summary>
        private void SetTunerProperties_Click(object sender, RoutedEventArgs e)
        {
            #region Check Invalid value
            // Each field is parsed and written into TunerPropertySet in screen order, stopping at
            // the first invalid one. Convert.ToByte throws a FormatException for empty or
            // non-numeric text and an OverflowException for values above 255 or below 0, so "256"
            // or "-1" both end up in the catch.
            try
            {
                TunerPropertySet.AntNumberSet = Convert.ToByte(AntNumberSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Antenna Number is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            try
            {
                // The size has to fit in a byte first and then pass the range check below, so "9"
                // parses and is rejected while "x" fails in the parse.
                TunerPropertySet.TuneCodeSizeSet = Convert.ToByte(TuneCodeSizeSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode Size is invalid! Valid values are integers from 0 to 8.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            // Tunecode size is limited to 0 through 8, matching the eight tune-code boxes.
            if (TunerPropertySet.TuneCodeSizeSet < 0 || TunerPropertySet.TuneCodeSizeSet > 8)
            {
                System.Windows.MessageBox.Show("Tunecode Size is invalid! Valid values are integers from 0 to 8.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // i_Byte holds each tune code's parsed value in turn. s_String supplies the range
            // wording for the active base, and stays empty if the set-format combo has neither
            // index 0 nor 1.
            Byte i_Byte = 0;
            string s_String = "";
            if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
            {
                s_String = "from 0 to 255.";
            }
            else if(TuneCodeFormatSetCtrl.SelectedIndex == 1)
            {
                s_String = "from 00 to FF.";
            }

            // The raw text is stored first and parsed afterwards, so a rejected code still leaves
            // its text in TunerPropertySet. In hex mode "FF" parses to 255, while "G1" throws a
            // FormatException and stops the click here.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode0Set = TuneCode0SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode0SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode0Set = TuneCode0SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode0SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 0 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 0 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Same two steps for tune code 1. If it fails, tune code 0's text has already been
            // stored, because nothing is rolled back on an early return.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode1Set = TuneCode1SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode1SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode1Set = TuneCode1SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode1SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 1 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 1 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Tune code 2: in decimal mode "255" passes and "256" overflows the byte; in hex mode
            // the two-character limit keeps the value at most "FF".
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode2Set = TuneCode2SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode2SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode2Set = TuneCode2SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode2SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 2 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 2 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Tune code 3 is stored and parsed with the same base; if the format combo is at
            // neither index, neither branch runs and the code is left unchecked.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode3Set = TuneCode3SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode3SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode3Set = TuneCode3SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode3SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 3 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 3 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Tune code 4: the base follows TuneCodeFormatSetCtrl at the moment of the click,
            // which is the same base SetTunerPropertyInfo uses a moment later.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode4Set = TuneCode4SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode4SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode4Set = TuneCode4SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode4SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 4 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 4 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Tune code 5, validated like the others; hex text such as "7f" is accepted because
            // base-16 parsing ignores letter case.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode5Set = TuneCode5SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode5SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode5Set = TuneCode5SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode5SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 5 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 5 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Tune code 6: an empty box fails the parse in both bases, so every tune code needs a
            // value even when the tune-code size is smaller than eight.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode6Set = TuneCode6SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode6SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode6Set = TuneCode6SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode6SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 6 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 6 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Tune code 7, the last of the eight byte-sized codes copied into tuneCodeByte0
            // through tuneCodeByte7 when the command is sent.
            try
            {
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode7Set = TuneCode7SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode7SCtrl.Text);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    TunerPropertySet.TuneCode7Set = TuneCode7SCtrl.Text;
                    i_Byte = Convert.ToByte(TuneCode7SCtrl.Text, 16);
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Tunecode 7 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (i_Byte < 0 || i_Byte > 255)
            {
                System.Windows.MessageBox.Show("Tunecode 7 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // The scenario and mode fields are plain decimal bytes whatever the tune-code format,
            // so "FF" is rejected here even in hex mode.
            try
            {
                TunerPropertySet.ImpedanceScenarioSet = Convert.ToByte(ImpedanceScenarioSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Impedance Scenario is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (TunerPropertySet.ImpedanceScenarioSet < 0 || TunerPropertySet.ImpedanceScenarioSet > 255)
            {
                System.Windows.MessageBox.Show("Impedance Scenario is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Aperture scenario is parsed the same way; the parse alone limits it to 0 through
            // 255.
            try
            {
                TunerPropertySet.ApertureScenarioSet = Convert.ToByte(ApertureScenarioSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Aperture Scenario is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (TunerPropertySet.ApertureScenarioSet < 0)
            {
                System.Windows.MessageBox.Show("Aperture Scenario is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // MAAT mode follows the same decimal byte rule as the scenarios.
            try
            {
                TunerPropertySet.MAATModeSet = Convert.ToByte(MAATModeSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("MAAT Mode is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (TunerPropertySet.MAATModeSet < 0 || TunerPropertySet.MAATModeSet > 255)
            {
                System.Windows.MessageBox.Show("MAAT Mode is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // AT scenario is the last field checked before anything is sent.
            try
            {
                TunerPropertySet.ATScenarioSet = Convert.ToByte(ATScenarioSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("AT Scenario is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
            if (TunerPropertySet.ATScenarioSet < 0 || TunerPropertySet.ATScenarioSet > 255)
            {
                System.Windows.MessageBox.Show("AT Scenario is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }
#endregion
            // Reached only after every field above has been parsed and stored, so
            // SetTunerPropertyInfo can read TunerPropertySet without checking it again.
            SetTunerPropertyInfo();
        }

        /// <summary>
        /// Call SetTunerProperties
        /// </summary>
        private void SetTunerPropertyInfo()
        {
            // Copies the validated values into the request object and sends them; any exception in
            // building or sending is logged in the catch below.
            try
            {
                // Init value of SetTunerProperties in 
                TunerPropertyInfoIn.version = 0;
                // The antenna number comes from the value just validated, not from the text box,
                // which may still be edited while the dialog is open.
                TunerPropertyInfoIn.antNum = TunerPropertySet.AntNumberSet;
                // The update-type combo's index is sent as the byte value; with no selection, -1
                // becomes 255 under the unchecked cast.
                TunerPropertyInfoIn.updateType = (byte)UpdateTypeSCtrl.SelectedIndex;
                TunerPropertyInfoIn.tuneCodeSize = TunerPropertySet.TuneCodeSizeSet;

                // The stored strings are parsed again with the same base used in validation. In
                // decimal mode "31" becomes byte 31.
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertyInfoIn.tuneCodeByte0 = Convert.ToByte(TunerPropertySet.TuneCode0Set);
                    TunerPropertyInfoIn.tuneCodeByte1 = Convert.ToByte(TunerPropertySet.TuneCode1Set);
                    TunerPropertyInfoIn.tuneCodeByte2 = Convert.ToByte(TunerPropertySet.TuneCode2Set);
                    TunerPropertyInfoIn.tuneCodeByte3 = Convert.ToByte(TunerPropertySet.TuneCode3Set);
                    TunerPropertyInfoIn.tuneCodeByte4 = Convert.ToByte(TunerPropertySet.TuneCode4Set);
                    TunerPropertyInfoIn.tuneCodeByte5 = Convert.ToByte(TunerPropertySet.TuneCode5Set);
                    TunerPropertyInfoIn.tuneCodeByte6 = Convert.ToByte(TunerPropertySet.TuneCode6Set);
                    TunerPropertyInfoIn.tuneCodeByte7 = Convert.ToByte(TunerPropertySet.TuneCode7Set);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    // In hex mode the same byte comes from "1F", so the target receives identical
                    // values whichever format the user typed in.
                    TunerPropertyInfoIn.tuneCodeByte0 = Convert.ToByte(TunerPropertySet.TuneCode0Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte1 = Convert.ToByte(TunerPropertySet.TuneCode1Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte2 = Convert.ToByte(TunerPropertySet.TuneCode2Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte3 = Convert.ToByte(TunerPropertySet.TuneCode3Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte4 = Convert.ToByte(TunerPropertySet.TuneCode4Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte5 = Convert.ToByte(TunerPropertySet.TuneCode5Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte6 = Convert.ToByte(TunerPropertySet.TuneCode6Set, 16);
                    TunerPropertyInfoIn.tuneCodeByte7 = Convert.ToByte(TunerPropertySet.TuneCode7Set, 16);
                }

                // The scenario and mode bytes go across unchanged; the request field names are
                // used as they stand.
                TunerPropertyInfoIn.impdanceScenario = TunerPropertySet.ImpedanceScenarioSet;
                TunerPropertyInfoIn.apertureScenario = TunerPropertySet.ApertureScenarioSet;
                TunerPropertyInfoIn.maatMode = TunerPropertySet.MAATModeSet;
                TunerPropertyInfoIn.atScenario = TunerPropertySet.ATScenarioSet;

                // Filled by CallAPI with the sent command and reply text for the log.
                string outgoingStringMessage = string.Empty;
                string incomingStringMessage = string.Empty;
                
                // Call SetTunerProperties
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(SetTunerProperties.Tag.ToString(),
                                                                        ref outgoingStringMessage,
                                                                        ref incomingStringMessage,
                                                                        CommandObjectParser.GetSortedListFromCommandObject(TunerPropertyInfoIn),
                                                                        TunerPropertyInfoIn,
                                                                        null,
                                                                        null,
                                                                        true, false, false);

                // Logged the same way as the query: the sent text always, then the reply on result
                // 1 or a failure line naming the command tag.
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + outgoingStringMessage);
                if (result == 1)
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + incomingStringMessage);
                }
                else
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + SetTunerProperties.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                // Exceptions log a failure, and their message as well when the exception Source is
                // "QMSL_CommandCenter".
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + SetTunerProperties.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        /// <summary>
        /// Handle InitParams Button Click
        /// </summary>
        private void InitParams_Click(object sender, RoutedEventArgs e)
        {
            // Check antenna Number
            try
            {
                // The antenna number is validated before the query so that invalid text stops the
                // action without calling the target.
                TunerPropertySet.AntNumberSet = Convert.ToByte(AntNumberSCtrl.Text);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Antenna Number is invalid! Valid values are integers from 0 to 255.", "Error: Out of Range", MessageBoxButton.OK);
                return;
            }

            // Querytunerstatus
            QueryTunerStatusInformation();

            // Init Revice data
            if (GetTunerStatusInforamtionOut.AntCount > 0)
            {
                // Linear search of the first AntCount records for the one whose ant_num equals the
                // typed antenna number. For example, typing 2 when records 0 and 1 report antennas
                // 0 and 2 stops at index 1.
                uint indexOfAntSelect = 0;
                for (indexOfAntSelect = 0; indexOfAntSelect < GetTunerStatusInforamtionOut.AntCount; indexOfAntSelect++)
                {
                    // The box text is parsed again on each pass; it already passed Convert.ToByte
                    // above, so the comparison is byte against ant_num.
                    if (Convert.ToByte(AntNumberSCtrl.Text) == GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].ant_num)
                    {
                        break;
                    }
                }
                // The index only reaches AntCount when no record matched, and that case is
                // reported instead of prefilling from a wrong record.
                if (indexOfAntSelect == GetTunerStatusInforamtionOut.AntCount)
                {
                    System.Windows.MessageBox.Show("Can't initialize inputs! Get Tuner Status did not report any information for Antenna Number " + AntNumberSCtrl.Text + ".", "Error", MessageBoxButton.OK);
                    return;
                }

                // Selects update type 1 again, the same default used at start.
                UpdateType.IndexSelected = 1;
                // The size and tune codes are copied from the matched antenna's record into the
                // set inputs.
                TunerPropertySet.TuneCodeSizeSet = GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_size;
                // In decimal mode the tune codes are written into TunerPropertySet as decimal
                // strings, such as "200"; the text boxes show them through their shared data
                // context.
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    TunerPropertySet.TuneCode0Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[0]);
                    TunerPropertySet.TuneCode1Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[1]);
                    TunerPropertySet.TuneCode2Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[2]);
                    TunerPropertySet.TuneCode3Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[3]);
                    TunerPropertySet.TuneCode4Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[4]);
                    TunerPropertySet.TuneCode5Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[5]);
                    TunerPropertySet.TuneCode6Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[6]);
                    TunerPropertySet.TuneCode7Set = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[7]);
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    // In hex mode the boxes' Text is set directly with unpadded uppercase hex, so
                    // byte 5 shows "5" and byte 200 shows "C8", both within the two-character
                    // limit.
                    TuneCode0SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[0], 16).ToUpper();
                    TuneCode1SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[1], 16).ToUpper();
                    TuneCode2SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[2], 16).ToUpper();
                    TuneCode3SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[3], 16).ToUpper();
                    TuneCode4SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[4], 16).ToUpper();
                    TuneCode5SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[5], 16).ToUpper();
                    TuneCode6SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[6], 16).ToUpper();
                    TuneCode7SCtrl.Text = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].tune_code_data[7], 16).ToUpper();
                }
                // Only the impedance and aperture scenarios are taken from the record; the MAAT
                // mode and AT scenario inputs keep their current values.
                TunerPropertySet.ImpedanceScenarioSet = GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].impedance_scenario;
                TunerPropertySet.ApertureScenarioSet = GetTunerStatusInformationArray.TunerStatusInfoDataArray[indexOfAntSelect].aperture_scenario;
            }
            else
            {
                // An AntCount of 0 leaves nothing to search, so the inputs are left unchanged and
                // the user is told.
                System.Windows.MessageBox.Show("Can't initialize inputs! Get Tuner Status did not report any information for Antenna Number " + AntNumberSCtrl.Text + ".", "Error", MessageBoxButton.OK);
                return;
            }
        }

        /// <summary>
        /// Handle TuneCodeFormatGetCtrl Select Changed
        /// </summary>
        private void TuneCodeFormatGetCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Redraws the grid from the last decoded records without calling the target; with no
            // antennas reported, the grid is left as it is.
            if (GetTunerStatusInforamtionOut.AntCount > 0)
            {
                AntStatusList.Clear();
                for (int index = 0; index < GetTunerStatusInforamtionOut.AntCount; index++)
                {
                    AntStatusStr ant_status = new AntStatusStr();
                    ant_status.Index = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].ant_num);
                    ant_status.TunerManagerType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tuner_mgr_type);
                    ant_status.ImpedanceTxAlgoType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].impedance_tx_algo_type);
                    ant_status.TunerCodeSize = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_size);

                    // This handler reads the control's own index; index 1 renders tune codes in
                    // unpadded uppercase hex.
                    if (TuneCodeFormatGetCtrl.SelectedIndex == 1)
                    {
                        ant_status.TuneCode0vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[0], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[0]);
                        ant_status.TuneCode1vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[1], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[1]);
                        ant_status.TuneCode2vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[2], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[2]);
                        ant_status.TuneCode3vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[3], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[3]);
                        ant_status.TuneCode4vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[4], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[4]);
                        ant_status.TuneCode5vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[5], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[5]);
                        ant_status.TuneCode6vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[6], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[6]);
                        ant_status.TuneCode7vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[7], 16).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[7]);
                    }
                    else if (TuneCodeFormatGetCtrl.SelectedIndex == 0)
                    {
                        // Index 0 renders decimal. With any other index neither branch runs, and
                        // the tune-code cells of the new rows stay unset.
                        ant_status.TuneCode0vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[0]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[0]);
                        ant_status.TuneCode1vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[1]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[1]);
                        ant_status.TuneCode2vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[2]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[2]);
                        ant_status.TuneCode3vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[3]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[3]);
                        ant_status.TuneCode4vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[4]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[4]);
                        ant_status.TuneCode5vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[5]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[5]);
                        ant_status.TuneCode6vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[6]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[6]);
                        ant_status.TuneCode7vsInstanceID = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_data[7]).ToUpper() + "," + Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].tune_code_mapping[7]);
                    }

                    // The non-tune-code columns are rebuilt exactly as in the query path, so
                    // switching formats changes only the tune-code columns.
                    ant_status.DeviceState = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].device_state);
                    ant_status.ApertureTxAlgoType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].aperture_tx_algo_type);
                    ant_status.RxAlgoType = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].rx_algo_type);
                    ant_status.ChargePumpStatus = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].charge_pump_status);
                    ant_status.ImpedanceScenario = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].impedance_scenario);
                    ant_status.ApertureScenario = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].aperture_scenario);
                    ant_status.AsdivPosition = Convert.ToString(GetTunerStatusInformationArray.TunerStatusInfoDataArray[index].asdiv_position);

                    AntStatusList.Add(ant_status);
                }
            }
        }

        /// <summary>
        /// Handle TuneCodeFormatSetCtrl Select Changed
        /// </summary>
        private void TuneCodeFormatSetCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only when the index differs from the last accepted one. This skips the extra
            // SelectionChanged that a revert below can raise, since after a revert the index
            // matches the stored value again.
            if (TuneCodeFormatSetCtrl.SelectedIndex != TunerCodeFormatSetPreSelection)
            {
                #region Check Invalid Value
                // The boxes still hold text in the old base, so the range message describes the
                // old format. Moving to index 1 names the decimal range, and moving to index 0
                // names the hex range.
                Byte i_Byte = 0;
                string s_String = "";
                if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    s_String = "from 0 to 255.";
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    s_String = "from 00 to FF.";
                }

                try
                {
                    // Each box is checked in its old base: when moving to hex (index 1) the text
                    // must be decimal, and when moving to decimal (index 0) it must be hex.
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode0SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode0SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 0 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    // Flips the set-format view model back to the other index, which is the
                    // previous one while the combo offers indexes 0 and 1. For example, moving 0
                    // to 1 with "300" in tune code 0 overflows the byte, shows the message and
                    // sets the index back to 0.
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 0 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 1 gets the same old-base check; all eight must pass before any box is
                // converted, so a failure leaves every box's text unchanged.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode1SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode1SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 1 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 1 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 2 is checked in the old base as well; decimal "255" and hex "FF" both
                // pass.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode2SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode2SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 2 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 2 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 3 check; a hex box holding "G" fails when moving back to decimal, and
                // the selection returns to hex.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode3SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode3SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 3 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 3 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 4 check in the old base before any text is rewritten.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode4SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode4SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 4 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 4 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 5 check; the revert expression gives 1 when the new index is 0 and 0
                // when it is 1.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode5SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode5SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 5 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 5 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 6 check, with the same message and revert on failure.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode6SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode6SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 6 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 6 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }

                // Tune code 7 is the last box checked before the conversion starts.
                try
                {
                    if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                    {
                        i_Byte = Convert.ToByte(TuneCode7SCtrl.Text);
                    }
                    else if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                    {
                        i_Byte = Convert.ToByte(TuneCode7SCtrl.Text, 16);
                    }
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Tunecode 7 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                if (i_Byte < 0 || i_Byte > 255)
                {
                    System.Windows.MessageBox.Show("Tunecode 7 is invalid! Valid values are integers " + s_String, "Error: Out of Range", MessageBoxButton.OK);
                    TuneCodeFormatSet.IndexSelected = (1 - TuneCodeFormatSetCtrl.SelectedIndex);
                    return;
                }
                #endregion

                // The new format is remembered only after all eight boxes have parsed in the old
                // base, so the rewrite below cannot meet text it is unable to read.
                TunerCodeFormatSetPreSelection = TuneCodeFormatSetCtrl.SelectedIndex;

                // Moving to decimal: each box is read as hex and written back as decimal, so "C8"
                // becomes "200" and "A" becomes "10".
                if (TuneCodeFormatSetCtrl.SelectedIndex == 0)
                {
                    if (TuneCode0SCtrl.Text.Length > 0)
                    {
                        TuneCode0SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode0SCtrl.Text, 16));
                    }
                    if (TuneCode1SCtrl.Text.Length > 0)
                    {
                        TuneCode1SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode1SCtrl.Text, 16));
                    }
                    if (TuneCode2SCtrl.Text.Length > 0)
                    {
                        TuneCode2SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode2SCtrl.Text, 16));
                    }
                    if (TuneCode3SCtrl.Text.Length > 0)
                    {
                        TuneCode3SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode3SCtrl.Text, 16));
                    }
                    if (TuneCode4SCtrl.Text.Length > 0)
                    {
                        TuneCode4SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode4SCtrl.Text, 16));
                    }
                    if (TuneCode5SCtrl.Text.Length > 0)
                    {
                        TuneCode5SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode5SCtrl.Text, 16));
                    }
                    if (TuneCode6SCtrl.Text.Length > 0)
                    {
                        TuneCode6SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode6SCtrl.Text, 16));
                    }
                    if (TuneCode7SCtrl.Text.Length > 0)
                    {
                        TuneCode7SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode7SCtrl.Text, 16));
                    }

                    // Decimal values up to 255 need three characters. Setting MaxLength does not
                    // trim text already in the box; it only limits further typing.
                    TuneCode0SCtrl.MaxLength = 3;
                    TuneCode1SCtrl.MaxLength = 3;
                    TuneCode2SCtrl.MaxLength = 3;
                    TuneCode3SCtrl.MaxLength = 3;
                    TuneCode4SCtrl.MaxLength = 3;
                    TuneCode5SCtrl.MaxLength = 3;
                    TuneCode6SCtrl.MaxLength = 3;
                    TuneCode7SCtrl.MaxLength = 3;
                }
                else if (TuneCodeFormatSetCtrl.SelectedIndex == 1)
                {
                    // Moving to hex: each box is read as decimal and written back in unpadded
                    // uppercase hex, so "200" becomes "C8" and "10" becomes "A".
                    if (TuneCode0SCtrl.Text.Length > 0)
                    {
                        TuneCode0SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode0SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode1SCtrl.Text.Length > 0)
                    {
                        TuneCode1SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode1SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode2SCtrl.Text.Length > 0)
                    {
                        TuneCode2SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode2SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode3SCtrl.Text.Length > 0)
                    {
                        TuneCode3SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode3SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode4SCtrl.Text.Length > 0)
                    {
                        TuneCode4SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode4SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode5SCtrl.Text.Length > 0)
                    {
                        TuneCode5SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode5SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode6SCtrl.Text.Length > 0)
                    {
                        TuneCode6SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode6SCtrl.Text), 16).ToUpper();
                    }
                    if (TuneCode7SCtrl.Text.Length > 0)
                    {
                        TuneCode7SCtrl.Text = Convert.ToString(Convert.ToByte(TuneCode7SCtrl.Text), 16).ToUpper();
                    }

                    // Two characters are enough for FF, and every converted value already fits
                    // within that length.
                    TuneCode0SCtrl.MaxLength = 2;
                    TuneCode1SCtrl.MaxLength = 2;
                    TuneCode2SCtrl.MaxLength = 2;
                    TuneCode3SCtrl.MaxLength = 2;
                    TuneCode4SCtrl.MaxLength = 2;
                    TuneCode5SCtrl.MaxLength = 2;
                    TuneCode6SCtrl.MaxLength = 2;
                    TuneCode7SCtrl.MaxLength = 2;
                }
            }
        }

        /// <summary>
        /// Handle SetAllTunerProperties Button Click
        /// </summary>
        private void SetAllTunerProperties_Click(object sender, RoutedEventArgs e)
        {
            // Sends the all-tuner command without any input validation; only the version and the
            // update type are set.
            try
            {
                // Init value of SetAllTunerProperties in 
                AllTunerPropertiesInfoIn.version = 0;
                // The combo's index becomes the update-type byte; with no selection the unchecked
                // cast turns -1 into 255.
                AllTunerPropertiesInfoIn.updateType = (byte)UpdateTypeAllTunerSetCtrl.SelectedIndex;

                // Filled by CallAPI with the sent command and reply text, which are logged below.
                string outgoingStringMessage = string.Empty;
                string incomingStringMessage = string.Empty;

                // Call SetAllTunerProperties
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(SetAllTunerProperties.Tag.ToString(),
                                                                        ref outgoingStringMessage,
                                                                        ref incomingStringMessage,
                                                                        CommandObjectParser.GetSortedListFromCommandObject(AllTunerPropertiesInfoIn),
                                                                        AllTunerPropertiesInfoIn,
                                                                        null,
                                                                        null,
                                                                        true, false, false);

                // The same log sequence as the other commands: the sent text, then the reply on
                // result 1 or a failure line naming SetAllTunerProperties.
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "SEND: " + outgoingStringMessage);
                if (result == 1)
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "REC: " + incomingStringMessage);
                }
                else
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + SetAllTunerProperties.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as failures, and their message as well when the exception
                // Source is "QMSL_CommandCenter".
                InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, "Failed: " + SetAllTunerProperties.Tag.ToString() + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend.Invoke(ControlArea.Log, ApplicationConstants.MESSAGE_TYPE_ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }


    }
}
