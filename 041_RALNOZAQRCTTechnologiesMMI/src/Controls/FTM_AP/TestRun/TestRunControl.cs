/*
 * A WPF panel that sends five test-run commands (list tests, run one test, run one test with a
 * timeout, exit a test, append a key/value result) to the target and shows what comes back. Each
 * click handler takes the API name from its button's Tag, fills a request object from the text
 * boxes, calls TargetFactory.Target.MSMMDMTarget.CallAPI, writes the response codes into a
 * properties object, and logs the exchange through the log delegate. Those properties objects are
 * created by the constructor and set as the DataContext of their controls, so they must exist
 * before any click. The test-list handler fills a list box from a local text file, and picking an
 * entry copies its name into the four name boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using static RALNOZA.QRCT.Technologies.ModuleMMI.Constants;
using RALNOZA.QRCT.Technologies.MMI.Common;
using RALNOZA.QRCT.Technologies.MMI.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Collections.ObjectModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.TestRun
{
    /// <summary>
    /// Interaction logic for testrun.xaml
    /// </summary>
    public partial class TestRunControl : UserControl
    {
        #region Properties
        /*
         * The API name and command object and response object are passed via XML.
         * The method mentioned in XML contains the functionality to create command object and response object
         * The command object structure is created and updated by the user via GUI
         * The response object will be filled by the Target
         */
        private ListTestCasesProperties ListTestCasesProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the name and error-code values for the single-test controls; the instance is
        /// created and bound in InitializeGUIBind, and SingleTest_Click writes to it.
        /// </summary>
        private SingleTestProperties SingleTestProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the name, timeout, error code and test status for the wait variant; its timeout
        /// starts as the text "10" and is parsed to a ushort on each click.
        /// </summary>
        private SingleTestWithWaitProperties SingleTestWithWaitProperties
        {
            get;
            set;
        }

        private ExitTestProperties ExitTestProperties
        {
            get;
            set;
        }

        private AppendResultProperties AppendResultProperties
        {
            get;
            set;
        }
        #endregion

        #region Dependency Properties / update in ModuleMMI.cs
        /// <summary>
        /// Registers Technology as a dependency property on this control with a default of
        /// Technology.MMI, so it can be set from XAML or by binding.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = DependencyProperty.Register("Technology", typeof(Technology), typeof(TestRunControl), new PropertyMetadata(Technology.MMI));
        public Technology Technology
        {
            get { return (Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Registers Subscription as an int dependency property with a default of 0.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty = DependencyProperty.Register("Subscription", typeof(int), typeof(TestRunControl), new PropertyMetadata(0));
        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Set from outside through the write-only LogMessageDelegate property; it stays null until
        /// then, and InitiateMessageSend does nothing while it is null.
        /// </summary>
        private Delegate logMessageDelegate = null;
        public Delegate LogMessageDelegate
        {
            set
            {
                this.logMessageDelegate = value;
            }
        }

        /// <summary>
        /// Helper method to invoke delegate function to send message to UI
        /// </summary>
        /// <param name="controlArea">Target control area for message</param>
        /// <param name="messageType">String type of message</param>
        /// <param name="suppliedData">The message object</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The arguments are packed in the order (ControlArea, string, object), so the delegate
            // must take exactly these three parameter types in this order, or DynamicInvoke throws
            // at run time. For example, (ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: ...") is the
            // form every handler here uses.
            object[] delegateArgs = new object[3];
            delegateArgs[0] = controlArea;
            delegateArgs[1] = messageType;
            delegateArgs[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(delegateArgs);
            }
        }
        #endregion

        #region Constructors

        public TestRunControl()
        {
            // InitializeComponent loads the XAML and creates the named controls. InitializeGUIBind
            // sets DataContext on those controls, so it must run second, or the control fields
            // would still be null.
            InitializeComponent();
            InitializeGUIBind();
        }
        #endregion

        /// <summary>
        /// For each command group this creates a fresh properties object, fills its string fields
        /// with starting values, and sets it as the DataContext of the text boxes for that group,
        /// so the same object serves both the binding and the click handlers.
        /// </summary>
        private void InitializeGUIBind()
        {
            //Single Test
            this.SingleTestProperties = new SingleTestProperties();
            this.SingleTestProperties.SingleTestName = "";
            this.SingleTestProperties.SingleTestErrorCode = "";
            //register name with its textbox
            singleTestName.DataContext = SingleTestProperties;
            singleTestErrorCode.DataContext = SingleTestProperties;

            //TestList
            this.ListTestCasesProperties = new ListTestCasesProperties();
            this.ListTestCasesProperties.TestListErrorCode = "";
            // The list box shows this collection. TestList_Click clears it and adds lines to it in
            // place, and the view follows those changes because the collection is observable.
            this.ListTestCasesProperties.TestList = new ObservableCollection<string>();
            //register name with its textbox
            testList.DataContext = ListTestCasesProperties;
            testListErrorCode.DataContext = ListTestCasesProperties;

            //AppendResult
            this.AppendResultProperties = new AppendResultProperties();
            this.AppendResultProperties.AppendResultErrorCode = "";
            this.AppendResultProperties.AppendResultKey = "";
            this.AppendResultProperties.AppendResultTestName = "";
            this.AppendResultProperties.AppendResultValue = "";
            //register name with its textbox
            appendResultName.DataContext = AppendResultProperties;
            appendResultKey.DataContext = AppendResultProperties;
            appendResultValue.DataContext = AppendResultProperties;
            appendResultErrorCode.DataContext = AppendResultProperties;

            //ExitTest
            this.ExitTestProperties = new ExitTestProperties();
            this.ExitTestProperties.ExitTestName = "";
            this.ExitTestProperties.ExitTestErrorCode = "";
            // The exit-flag combo box gets its own view model, loaded with the members of the
            // eWriteFlag enum; ExitTest_Click later parses its selected value as a ulong.
            this.ExitTestProperties.ExitTestFlag = new ModuleLib.Controls.QComboBoxViewModel();
            this.ExitTestProperties.ExitTestFlag.SetComboBoxDataContext<RALNOZA.QRCT.Technologies.ModuleMMI.Constants.eWriteFlag>();
            //register name with its textbox
            cmbExitTestFlag.DataContext = ExitTestProperties.ExitTestFlag;
            exitTestName.DataContext = ExitTestProperties;
            exitTestErrorCode.DataContext = ExitTestProperties;

            //SingleTestWithWait
            this.SingleTestWithWaitProperties = new SingleTestWithWaitProperties();
            this.SingleTestWithWaitProperties.SingleTestWithWaitName = "";
            // Starting timeout shown in the box; it is kept as text and only converted to a number
            // in SingleTestWithWait_Click.
            this.SingleTestWithWaitProperties.TimeOutInS = "10";
            this.SingleTestWithWaitProperties.SingleTestWithWaitErrorCode = "";
            this.SingleTestWithWaitProperties.SingleTestWithWaitTestStatus = "";
            //register name with its textbox
            singleTestWithWaitName.DataContext = SingleTestWithWaitProperties;
            singleTestWithWaitErrorCode.DataContext = SingleTestWithWaitProperties;
            singleTestWithWaitTimeout.DataContext = SingleTestWithWaitProperties;
            singleTestWithWaitTestStatus.DataContext = SingleTestWithWaitProperties;
        }

        #region TestList
        /// <summary>
        /// Handles the Click event of the btnTestList control.
        /// Invokes TestList_mmi
        /// </summary>
        private void TestList_Click(object sender, RoutedEventArgs e)
        {
            // The API name is read before the try block so that every catch branch can put it in
            // its failure message.
            string APIName = btnTestList.Tag.ToString();
            try
            {
                string commandObject = string.Empty;
                string responseObject = string.Empty;
                TestListOut response = new TestListOut();
                
                    
                // This command has no input, so null is passed for the request list and request
                // object. The response list comes from the TestListOut instance, and the call
                // fills that instance and both ref strings. Its last flag argument is true, unlike
                // the other handlers.
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(APIName, ref commandObject, ref responseObject, null, null, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, true);

                // The error code is copied whether or not the call succeeded, so after a failed
                // call the box shows whatever value the response object holds.
                this.ListTestCasesProperties.TestListErrorCode = response.uTestListErrorCode.ToString();

                // The SEND line is logged after the call because commandObject is filled in by
                // CallAPI through its ref argument.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + commandObject); 
                // A result of 1 counts as success; any other byte value takes the failure branch,
                // which logs a message and leaves the list unchanged.
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseObject);
                    // The old entries are cleared first, so after a success the list holds only
                    // the lines of the file, one entry for each line in file order, including
                    // blank lines.
                    this.ListTestCasesProperties.TestList.Clear();
                    // The names are read from a fixed local text file, not from responseObject. If
                    // the file is missing, the exception goes to the general catch, and the list
                    // stays empty because it was already cleared.
                    using (StreamReader sr = new StreamReader("C:\\talvavan\\ELBERIA\\QRCT\\testlist.txt"))
                    {
                        string line = "";
                        while ((line = sr.ReadLine()) != null)
                        {
                            this.ListTestCasesProperties.TestList.Add(line);
                        }
                    }
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                }
            }
            catch (System.FormatException formatEx)
            {
                // A FormatException adds its own message to the failure line; any other exception
                // is handled by the general catch below.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()." + formatEx.Message);
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                // The exception's own text is logged only when its Source is exactly
                // "QMSL_CommandCenter". For every other source only the short failure line
                // appears.
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion

        #region SingleTest
        /// <summary>
        /// Handles the Click event of the btnSingleTest control.
        /// Invokes SingleTest_mmi
        /// </summary>
        private void SingleTest_Click(object sender, RoutedEventArgs e)
        {
            string APIName = btnSingleTest.Tag.ToString();
            try
            {
                string commandObject = string.Empty;
                string responseObject = string.Empty;
                SingleTestIn request = new SingleTestIn();
                SingleTestOut response = new SingleTestOut();
                // This chained assignment stores the text box value in the bound property and then
                // in the request, so both hold the same test name.
                request.strTestName = SingleTestProperties.SingleTestName = this.singleTestName.Text;

                // Both the request and the response are turned into sorted lists by
                // CommandObjectParser before the call. CallAPI then fills the response object,
                // commandObject and responseObject.
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(APIName, ref commandObject, ref responseObject, CommandObjectParser.GetSortedListFromCommandObject(request), request, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, false);
                // Like every handler here, this updates the error code before the result is
                // checked, so it is refreshed even when the call fails.
                SingleTestProperties.SingleTestErrorCode = response.uSingleTestErrorCode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + commandObject);
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseObject);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                }
            }
            catch (System.FormatException formatEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()." + formatEx.Message);
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion

        #region SingleTestWithWait
        /// <summary>
        /// Handles the Click event of the btnSingleTestWithWait control.
        /// Invokes SingleTestWithWait_mmi
        /// </summary>
        private void SingleTestWithWait_Click(object sender, RoutedEventArgs e)
        {
            string APIName = btnSingleTestWithWait.Tag.ToString();
            try
            {
                string commandObject = string.Empty;
                string responseObject = string.Empty;
                SingleTestWithWaitIn request = new SingleTestWithWaitIn();
                SingleTestWithWaitOut response = new SingleTestWithWaitOut();
                // The request takes the test name and timeout from the text boxes, and the same
                // strings are stored in the bound properties.
                request.strTestName = SingleTestWithWaitProperties.SingleTestWithWaitName = this.singleTestWithWaitName.Text;
                string timeout = SingleTestWithWaitProperties.TimeOutInS = this.singleTestWithWaitTimeout.Text;
                // ushort.Parse accepts only 0 to 65535. For example, "abc" or an empty box throws
                // FormatException and is logged with its message, while "70000" throws
                // OverflowException and reaches the general catch. In either case CallAPI is never
                // made.
                request.uTimeOutInS = ushort.Parse(timeout);
                
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(APIName, ref commandObject, ref responseObject, CommandObjectParser.GetSortedListFromCommandObject(request), request, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, false);
                
                // This response carries two values, an error code and a test status, and both are
                // shown as text.
                SingleTestWithWaitProperties.SingleTestWithWaitErrorCode = response.uTestErrorCode.ToString();
                SingleTestWithWaitProperties.SingleTestWithWaitTestStatus = response.nTestStatus.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + commandObject);
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseObject);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                }
            }
            catch (System.FormatException formatEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()." + formatEx.Message);
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion

        #region ExitTest
        /// <summary>
        /// Handles the Click event of the btnExitTest control.
        /// Invokes ExitTest_mmi
        /// </summary>
        private void ExitTest_Click(object sender, RoutedEventArgs e)
        {
            string APIName = btnExitTest.Tag.ToString();
            try
            {
                string commandObject = string.Empty;
                string responseObject = string.Empty;
                ExitTestIn request = new ExitTestIn();
                ExitTestOut response = new ExitTestOut();
                request.strTestName = this.ExitTestProperties.ExitTestName = exitTestName.Text;
                // ValueSelected is the text of the chosen flag and must parse as a ulong. Text
                // that does not parse throws FormatException, and a null value throws
                // ArgumentNullException, which reaches the general catch; in both cases nothing is
                // sent.
                request.nTestFlag = ulong.Parse(this.ExitTestProperties.ExitTestFlag.ValueSelected);

                // The call has the same shape as in the other handlers that send input: both
                // objects are turned into sorted lists, the last three flags are false, and the
                // response object is filled by CallAPI.
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(APIName, ref commandObject, ref responseObject, CommandObjectParser.GetSortedListFromCommandObject(request), request, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, false);
                ExitTestProperties.ExitTestErrorCode = response.uExitTestErrorCode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + commandObject);
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseObject);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                }
            }
            catch (System.FormatException formatEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()." + formatEx.Message);
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion

        #region AppendResult
        /// <summary>
        /// Handles the Click event of the btnAppendResult control.
        /// Invokes AppendResults_mmi
        /// </summary>
        private void AppendResult_Click(object sender, RoutedEventArgs e)
        {
            string APIName = btnAppendResult.Tag.ToString();
            try
            {
                string commandObject = string.Empty;
                string responseObject = string.Empty;
                AppendToResIn request = new AppendToResIn();
                AppendToResOut response = new AppendToResOut();
                // The test name, key and value each come from their own text box and are stored
                // both in the bound properties and in the request.
                request.strTestName = this.AppendResultProperties.AppendResultTestName = appendResultName.Text;
                request.strKey = this.AppendResultProperties.AppendResultKey = appendResultKey.Text;
                request.strValue = this.AppendResultProperties.AppendResultValue = appendResultValue.Text;
                
                byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(APIName, ref commandObject, ref responseObject, CommandObjectParser.GetSortedListFromCommandObject(request), request, CommandObjectParser.GetSortedListFromCommandObject(response), response, false, false, false);

                // Only the error code is read back from this response; the full reply text is
                // shown in the log when the call succeeds.
                AppendResultProperties.AppendResultErrorCode = response.uAppendToResErrorCode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + commandObject);
                if (result == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + responseObject);
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                }
            }
            catch (System.FormatException formatEx)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()." + formatEx.Message);
            }
            catch (System.Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + APIName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }
        #endregion


        /// <summary>
        /// Picking an entry in the test list copies its text into the name boxes of the single,
        /// wait, exit and append panels, so any of those commands can then act on that test.
        /// </summary>
        private void testList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //sender would be the listBox
            if (((ListBox)sender).SelectedIndex != -1)
            {  //-1 is with no selection
                // SelectedIndex is -1 when nothing is selected, and SelectedItem would then be
                // null, which is why the index is checked before ToString is called. The entries
                // are strings added by TestList_Click.
                string selItemString = ((ListBox)sender).SelectedItem.ToString();

                this.singleTestName.Text = selItemString;
                this.singleTestWithWaitName.Text = selItemString;
                this.exitTestName.Text = selItemString;
                // Only the text boxes change here. The bound properties and requests take the new
                // name when the matching button is clicked.
                this.appendResultName.Text = selItemString;
            }
        }

    }
}
