/*
 * A WPF user control that sends five commands to the target through
 * TargetFactory.Target.MSMMDMTarget.CallAPI: read app version, set AP utility, run all, app status
 * and clear all results. It shows the codes and values that come back. The constructor creates one
 * properties object per command group and makes it the DataContext of that group's named XAML
 * elements. Each click handler follows the same path. It takes the command name from its button's
 * Tag and builds an output object, plus an input object for the AP utility command. It gets each
 * object's sorted property list from CommandObjectParser, calls CallAPI, copies the output fields
 * into the bound properties, and logs the exchange. Logging goes through a delegate that the host
 * must assign; until then every log call does nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using static RALNOZA.QRCT.Technologies.ModuleMMI.Constants;
using RALNOZA.QRCT.Technologies.MMI.Common;
using RALNOZA.QRCT.Technologies.MMI.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.Utility
{
    /// <summary>
    /// Interaction logic for UtilityControl.xaml
    /// </summary>
    public partial class UtilityControl : UserControl
    {

        #region Private Members

        /// <summary>
        /// Host-supplied log callback, assigned only through LogMessageDelegate; while it is null,
        /// InitiateMessageSend skips logging entirely.
        /// </summary>
        private Delegate logMessageDelegate = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// Registers Technology with the default Technology.MMI and no change callback; no code in
        /// this class reads the value back.
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty = 
            DependencyProperty.Register("Technology",
            typeof(RALNOZA.QRCT.Technologies.ModuleMMI.Constants.Technology),
            typeof(UtilityControl),
            new PropertyMetadata(RALNOZA.QRCT.Technologies.ModuleMMI.Constants.Technology.MMI));

        /// <summary>
        /// Gets or sets the test Technology.
        /// </summary>
        /// <value>The Technology.</value>
        public RALNOZA.QRCT.Technologies.ModuleMMI.Constants.Technology Technology
        {
            get { return (RALNOZA.QRCT.Technologies.ModuleMMI.Constants.Technology)GetValue(TechnologyProperty); }
            set { SetValue(TechnologyProperty, value); }
        }

        /// <summary>
        /// Registers Subscription with a default of 0 and no change callback; like Technology, it
        /// is not read anywhere in this class.
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription",
            typeof(int),
            typeof(UtilityControl),
            new PropertyMetadata(0));

        /// <summary>
        /// Gets or sets the test Subscription.
        /// </summary>
        /// <value>The Subscription.</value>
        public int Subscription
        {
            get { return (int)GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Write-only so the host can inject the logger. The delegate must accept three parameters
        /// compatible with (ControlArea, string, object) in that order, or DynamicInvoke throws.
        /// </summary>
        public Delegate LogMessageDelegate
        {
            set { this.logMessageDelegate = value; }
        }

        /// <summary>
        /// Send control area message.
        /// </summary>
        /// <param name="controlArea">Type of Control Area</param>
        /// <param name="messageType">Message type</param>
        /// <param name="suppliedData">Supplied data</param>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // Array order must match the delegate's parameter order, because DynamicInvoke binds
            // arguments by position.
            object[] messageData = new object[] { controlArea, messageType, suppliedData };

            if (this.logMessageDelegate != null)
            {
                // DynamicInvoke runs the callback synchronously on the calling thread, which here
                // is the UI thread that raised the click.
                this.logMessageDelegate.DynamicInvoke(messageData);
            }
        }
        #endregion

        #region Constructor

        public UtilityControl()
        {
            // Must run before InitializeGUIBind, because the named elements such as appVersion and
            // utilityType are created here; before it they are null and setting their DataContext
            // would throw.
            InitializeComponent();
            InitializeGUIBind();
        }

        private void InitializeGUIBind()
        {

            /* Read App version*/
            ReadAppVersionProperties = new ReadAppVersionProperties();
            // Starts every bound text as an empty string so the fields show blank until the first
            // command returns.
            ReadAppVersionProperties.AppVersion = "";
            ReadAppVersionProperties.ReadAppVersionErrorCode = "";
            readAppVersionErrorCode.DataContext = ReadAppVersionProperties;
            appVersion.DataContext = ReadAppVersionProperties;

            /* App Status*/
            AppStatusProperties = new AppStatusProperties();
            AppStatusProperties.AppStatusErrorCode = "";
            AppStatusProperties.AppStatusFailCount = "";
            AppStatusProperties.AppStatusState = "";
            appStatusErrorCode.DataContext = AppStatusProperties;
            failCount.DataContext = AppStatusProperties;
            state.DataContext = AppStatusProperties;

            /* Ap Utility*/
            ApUtilityProperties = new ApUtilityProperties();
            // The combo boxes are bound to their own QComboBoxViewModel filled from the enum, not
            // to ApUtilityProperties. ApUtility_Click later parses their ValueSelected strings as
            // bytes.
            ApUtilityProperties.UtilityType = new ModuleLib.Controls.QComboBoxViewModel();
            ApUtilityProperties.UtilityType.SetComboBoxDataContext<eUtilityType>();
            utilityType.DataContext = ApUtilityProperties.UtilityType;

            ApUtilityProperties.UtilityOnOff = new ModuleLib.Controls.QComboBoxViewModel();
            ApUtilityProperties.UtilityOnOff.SetComboBoxDataContext<eUtilityOnOff>();
            utilityOnOff.DataContext = ApUtilityProperties.UtilityOnOff;

            ApUtilityProperties.ApUtilityErrorCode = "";
            // Only the error-code field binds to ApUtilityProperties itself; the two combo boxes
            // were bound to its sub-models above.
            setApUtilityErrorCode.DataContext = ApUtilityProperties;

            /* Run All*/
            RunAllProperties = new RunAllProperties();
            RunAllProperties.RunAllErrorCode = "";
            runAllErrorCode.DataContext = RunAllProperties;

            /* Clear All Results*/
            ClearAllResultsProperties = new ClearAllResultsProperties();
            ClearAllResultsProperties.ClearAllResultsErrorCode = "";
            clearAllResErrorCode.DataContext = ClearAllResultsProperties;

        }

        #endregion


        #region ReadAppVersion API

        /// <summary>
        /// Holds the strings shown by the version and error-code fields; the click handler
        /// overwrites both after each call.
        /// </summary>
        private ReadAppVersionProperties ReadAppVersionProperties { get; set; }
        private ReadAppVersionOut ReadAppVersionOut { get; set; }

        /// <summary>
        /// click event of Read App Version.
        /// </summary>
        /// <param name="sender">sending object</param>
        /// <param name="e">routed event arguments</param>
        private void ReadAppVersion_Click(object sender, RoutedEventArgs e)
        {
            // The command name sent to the target is whatever the button's Tag holds in XAML. This
            // line sits outside the try, so a missing Tag is not caught by the handlers below.
            string strCommandName = btnReadAppVersion.Tag.ToString();

            try
            {
                string strSend = string.Empty;
                string strReceived = string.Empty;

                ReadAppVersionOut readAppVersionObject = new ReadAppVersionOut();
                // Starts as an empty string, so if CallAPI leaves it untouched the UI and log get
                // an empty string rather than null.
                readAppVersionObject.strAppVersion = string.Empty;

                // CallAPI receives this property list together with the same object. The results
                // are then read back from that object, so the list and the object must describe
                // the same instance.
                IList<PropertyInfo> listofPropertiesOut =
                    CommandObjectParser.GetSortedListFromCommandObject(readAppVersionObject);

                // Passes null for the input list and input object because this command takes no
                // input. A return value of 1 is treated as success below; any other value is
                // logged as a failure.
                byte iValue = TargetFactory.Target.MSMMDMTarget.CallAPI(strCommandName, ref strSend, ref strReceived,
                    null, null, listofPropertiesOut, readAppVersionObject, false, false, false);

                // Copied before iValue is checked, so on a failed call the UI shows whatever the
                // output object holds at that point.
                this.ReadAppVersionProperties.ReadAppVersionErrorCode = readAppVersionObject.uErrorCode.ToString();
                this.ReadAppVersionProperties.AppVersion = readAppVersionObject.strAppVersion;

                // Logs the version text right after the prefix "SE", before the SEND line.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SE" + readAppVersionObject.strAppVersion + "");
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend + "");

                // Only a return of exactly 1 logs the received text. For example, 0 logs "Failed:
                // <command>()" and the received string is not logged.
                if (iValue == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived + "");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                        "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                }
            }
            catch (FormatException Fex)
            {
                // Appends the exception text after a period, e.g. "Failed: Cmd().Input string was
                // not in a correct format."
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                    "Failed: " + strCommandName + "()" + "." + Fex.Message);
            }
            catch (Exception ex)
            {
                // Every other exception gets the generic failure line; its message is logged only
                // when its Source is exactly "QMSL_CommandCenter".
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion


        #region ApUtility API

        /// <summary>
        /// Holds the two combo view models and the error-code string that the AP utility section
        /// binds to.
        /// </summary>
        private ApUtilityProperties ApUtilityProperties { get; set; }
        private ApUtilityOut ApUtilityOut { get; set; }


        /// <summary>
        /// click event of AP Utility.
        /// </summary>
        /// <param name="sender">sending object</param>
        /// <param name="e">routed event arguments</param>
        private void ApUtility_Click(object sender, RoutedEventArgs e)
        {
            // As in the other handlers, the Tag is read before the try block.
            string strCommandName = btnSetApUtility.Tag.ToString();

            try
            {
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // Only the two byte fields of the input object are set here; its other members
                // keep their defaults.
                ApUtilityIn apUtilityInObject = new ApUtilityIn();
                ApUtilityOut apUtilityOutObject = new ApUtilityOut();

                // ValueSelected must be a decimal string from 0 to 255, e.g. "3" becomes 3.
                // Non-numeric text throws FormatException, which is logged with its message. "256"
                // throws OverflowException and null throws ArgumentNullException; both reach the
                // general catch instead.
                apUtilityInObject.nUtilityType = byte.Parse(ApUtilityProperties.UtilityType.ValueSelected);
                apUtilityInObject.nUtilityOnOFF = byte.Parse(ApUtilityProperties.UtilityOnOff.ValueSelected);

                // Unlike the other commands, this one passes both an input list and an output
                // list, each built from its own object.
                IList<PropertyInfo> listofPropertiesIn =
                    CommandObjectParser.GetSortedListFromCommandObject(apUtilityInObject);

                IList<PropertyInfo> listofPropertiesOut =
                    CommandObjectParser.GetSortedListFromCommandObject(apUtilityOutObject);

                byte iValue = TargetFactory.Target.MSMMDMTarget.CallAPI(strCommandName, ref strSend, ref strReceived,
                    listofPropertiesIn, apUtilityInObject, listofPropertiesOut, apUtilityOutObject, false, false, false);

                // Set before checking iValue, so a failed call still overwrites the previously
                // shown error code.
                this.ApUtilityProperties.ApUtilityErrorCode = apUtilityOutObject.uApUtilityErrorCode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend + "");

                if (iValue == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived + "");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                        "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                }
            }
            catch (FormatException Fex)
            {
                // Reached when byte.Parse rejects a combo value; in that case CallAPI is never
                // called and nothing is sent.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                    "Failed: " + strCommandName + "()" + "." + Fex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion


        #region RunAll API

        /// <summary>
        /// Holds only the error-code string bound to runAllErrorCode.
        /// </summary>
        private RunAllProperties RunAllProperties { get; set; }

        /// <summary>
        /// click event of Run All.
        /// </summary>
        /// <param name="sender">sending object</param>
        /// <param name="e">routed event arguments</param>
        private void RunAll_Click(object sender, RoutedEventArgs e)
        {
            string strCommandName = btnRunAll.Tag.ToString();

            try
            {
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // No fields are pre-set, so any member CallAPI does not fill keeps its type
                // default.
                RunAllOut runAllOutObject = new RunAllOut();

                IList<PropertyInfo> listofPropertiesOut =
                    CommandObjectParser.GetSortedListFromCommandObject(runAllOutObject);

                byte iValue = TargetFactory.Target.MSMMDMTarget.CallAPI(strCommandName, ref strSend, ref strReceived,
                    null, null, listofPropertiesOut, runAllOutObject, false, false, false);

                // Only the error code is shown for this command; no other output field is read.
                this.RunAllProperties.RunAllErrorCode = runAllOutObject.uRunAllErrorCode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend + "");

                if (iValue == 1)
                {
                    // Received text is logged only after the SEND line, keeping the log in
                    // request-then-reply order.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived + "");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                        "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                }
            }
            catch (FormatException Fex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                    "Failed: " + strCommandName + "()" + "." + Fex.Message);
            }
            catch (Exception ex)
            {
                // Other exceptions log the generic failure line; the message is added only for the
                // "QMSL_CommandCenter" source.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion


        #region AppStatus API

        /// <summary>
        /// Holds the error code, state and fail count that the three status fields bind to.
        /// </summary>
        private AppStatusProperties AppStatusProperties { get; set; }
        private AppStatusOut AppStatusOut { get; set; }

        /// <summary>
        /// Click event of App Status.
        /// </summary>
        /// <param name="sender">sending object</param>
        /// <param name="e">routed event arguments</param>
        private void AppStatus_Click(object sender, RoutedEventArgs e)
        {
            string strCommandName = btnAppStatus.Tag.ToString();

            try
            {
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // Three fields are read from this object after the call: the error code, the state
                // and the fail count.
                AppStatusOut appStatusOutObject = new AppStatusOut();

                IList<PropertyInfo> listofPropertiesOut =
                    CommandObjectParser.GetSortedListFromCommandObject(appStatusOutObject);

                byte iValue = TargetFactory.Target.MSMMDMTarget.CallAPI(strCommandName, ref strSend, ref strReceived,
                    null, null, listofPropertiesOut, appStatusOutObject, false, false, false);

                this.AppStatusProperties.AppStatusErrorCode = appStatusOutObject.uAppStatusErrorCode.ToString();
                // State and fail count are turned into strings for display, so the UI shows each
                // value's ToString form rather than a formatted or mapped value.
                this.AppStatusProperties.AppStatusState = appStatusOutObject.cAppState.ToString();
                this.AppStatusProperties.AppStatusFailCount = appStatusOutObject.iFailCount.ToString();

                // Logged after the bound properties are updated, so the UI already holds the new
                // values when the log lines appear.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend + "");

                if (iValue == 1)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived + "");
                }
                else
                {
                    // On a non-1 return the three status fields above have still been overwritten
                    // with the output object's contents.
                    InitiateMessageSend(ControlArea.Log,
                        "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                }
            }
            catch (FormatException Fex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                    "Failed: " + strCommandName + "()" + "." + Fex.Message);
            }
            catch (Exception ex)
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion


        #region ClearAllResults API

        /// <summary>
        /// Holds only the error-code string bound to clearAllResErrorCode.
        /// </summary>
        private ClearAllResultsProperties ClearAllResultsProperties { get; set; }

        /// <summary>
        /// click event of Clear Results.
        /// </summary>
        /// <param name="sender">sending object</param>
        /// <param name="e">routed event arguments</param>
        private void ClearResults_Click(object sender, RoutedEventArgs e)
        {
            string strCommandName = btnClearResults.Tag.ToString();

            try
            {
                string strSend = string.Empty;
                string strReceived = string.Empty;

                // This output object is filled by CallAPI; its error-code member is read below.
                ClearAllResultsOut clearAllResultsOutObject = new ClearAllResultsOut();

                IList<PropertyInfo> listofPropertiesOut =
                    CommandObjectParser.GetSortedListFromCommandObject(clearAllResultsOutObject);

                byte iValue = TargetFactory.Target.MSMMDMTarget.CallAPI(strCommandName, ref strSend, ref strReceived,
                    null, null, listofPropertiesOut, clearAllResultsOutObject, false, false, false);

                // Updated whether or not the call returned 1, matching the other handlers.
                this.ClearAllResultsProperties.ClearAllResultsErrorCode = clearAllResultsOutObject.uClearAllResErrorCode.ToString();

                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + strSend + "");

                if (iValue == 1)
                {
                    // Reached only when CallAPI returns 1; the received string is logged as it
                    // came back.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + strReceived + "");
                }
                else
                {
                    InitiateMessageSend(ControlArea.Log,
                        "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                }
            }
            catch (FormatException Fex)
            {
                // The message is appended after a period, in the same format as the other
                // handlers.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE",
                    "Failed: " + strCommandName + "()" + "." + Fex.Message);
            }
            catch (Exception ex)
            {
                // Exceptions from any step inside the try end here, after any bound fields set
                // before the throw have been updated.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + strCommandName + "()");
                if (ex.Source.Equals("QMSL_CommandCenter"))
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", ex.Message);
                }
            }
        }

        #endregion
    }
}
