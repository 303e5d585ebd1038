/*
 * A WPF control that queries the target's active client allocation and shows one grid column per
 * client, with column 0 kept as the label column. A button click first clears every client column
 * and the matching list. It then calls the API named by the button's Tag with an empty input and
 * logs the sent and received text through the host's delegate. On success, the returned flat list
 * of type/value pairs is parsed: each SubscriptionIndex pair opens a new column, and the pairs
 * after it fill that column's rows. Log messages are dropped until the host sets
 * MessageSendDelegate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryACA

{
    public partial class QueryActiveClientAllocation : UserControl, IComponentConnector
    {
        /// <summary>
        /// Number of data rows under the header row 0. Rows 1 to 17 are bound in AddACAProperties
        /// and written by the same row numbers in ParseACAOutput, so both places must change
        /// together.
        /// </summary>
        private const int NUM_ACA_PROPERTIES = 17;
        /// <summary>
        /// Host-supplied callback taking (ControlArea, string, object); it stays null until the
        /// setter runs.
        /// </summary>
        private Delegate messageSendDelegate;

        /// <summary>
        /// Write-only: log messages raised before the host sets this are silently skipped by
        /// InitiateMessageSend.
        /// </summary>
        public Delegate MessageSendDelegate
        {
            set { messageSendDelegate = value; }
        }

        /// <summary>
        /// One ACAProperties per client column, in column order, so element i backs grid column i +
        /// 1. RemoveACAProperties and AddACAProperties keep the list and the columns in step.
        /// </summary>
        private List<ACAProperties> ACAPropertiesPerCarrier { get; set; }
        private List<PropertySet> ACAPropertySets { get; set; }
        /// <summary>
        /// Request object sent to CallAPI; SetUpACA overwrites its contents before every call.
        /// </summary>
        private ACAIn ACAIn { get; set; }
        /// <summary>
        /// Response object filled by CallAPI. It is also the binding source for the two error-code
        /// text blocks.
        /// </summary>
        private ACAOut ACAOut { get; set; }
       
        /// <summary>
        /// Clearing comes first so the list and client columns are empty when parsing starts. That
        /// makes the parser's running carrierIndex match both list positions and column numbers.
        /// </summary>
        private void active_Client_Allocation_Click(object sender, RoutedEventArgs e)
        {
            RemoveACAProperties();
            SetUpACA();
        }

        public QueryActiveClientAllocation()
        {
            InitializeComponent();
            InitializeACA();
        }

        /// <summary>
        /// Adds a single blank client column, the same result ParseACAOutput gives when the output
        /// is empty or inconsistent.
        /// </summary>
        public void ApplyTechnologySpecificSettings()
        {
            AddACAProperties();
        }

        private void InitializeACA()
        {
            // The per-client list must exist before any AddACAProperties call, which appends to
            // it.
            ACAPropertiesPerCarrier = new List<ACAProperties>();
            ACAIn = new ACAIn();
            // The "---" placeholders show in the error blocks before the first query. The empty
            // list means ParseACAOutput's count check fails until CallAPI fills it.
            ACAOut = new ACAOut() { ErrorCode = "---", ErrorCodeSpecific = "---", Properties = new List<long>() };
            // DataContext is set only once here. If ACAOut were replaced with a new instance,
            // these blocks would keep showing the old object.
            tblACAErrorCode.DataContext = ACAOut;
            tblACAErrorCodeSpecific.DataContext = ACAOut;
        }
        /// <summary>
        /// Packs the three arguments in the order the delegate expects. DynamicInvoke throws if the
        /// target's parameter list does not match (ControlArea, string, object).
        /// </summary>
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            object[] param = new object[3];
            param[0] = controlArea;
            param[1] = messageType;
            param[2] = suppliedData;
            if (messageSendDelegate != null)
            {
                messageSendDelegate.DynamicInvoke(param);
            }
        }

        //ACA START
        private void AddACAProperties()
        {
            // Appends one client column: row 0 gets a "Group" header, and rows 1 to 17 get empty
            // text blocks, each bound to one member of a fresh ACAProperties. The object joins the
            // list only after every row is built, so if an exception occurs it is logged and the
            // object is not added.
            try
            {
                ACAProperties ACAProperties = new ACAProperties();
                ACAProperties.Init();

                //Create a new Column and Binding each Column with a new carrier object instance
                grdACAProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                // Index of the column just added. For example, with the label column and two
                // clients present, Count becomes 4 after the Add, so addIndex is 3.
                int addIndex = grdACAProperties.ColumnDefinitions.Count - 1;
                ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Group", ControlFactory.ControlColor.Dark, null, 0,
                    System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, 0, addIndex);

                //Binding Each Textblock to respectice DataTemplate per Carrier
                for (int index = 1; index <= NUM_ACA_PROPERTIES; index++)
                {
                    // The switch value is also the target row, so each case fixes which
                    // ACAProperties member appears on which row.
                    switch (index)
                    {
                        case 1:

                            Binding b = new Binding("SubscriptionIndex");
                            b.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, b, 0,
                    System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 2:
                            Binding techTypeBanding = new Binding("Technology");
                            techTypeBanding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, techTypeBanding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 3:
                            Binding txBinding = new Binding("RxTxIndicator");
                            txBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, txBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 4:
                            Binding chainBinding = new Binding("ChainIndex");
                            chainBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, chainBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 5:
                            Binding carrierBinding = new Binding("CarrierIndex");
                            carrierBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, carrierBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 6:
                            Binding rfmBinding = new Binding("RfmDevice");
                            rfmBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, rfmBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 7:
                            Binding signalBinding = new Binding("SignalPath");
                            signalBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, signalBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;
                        case 8:
                            Binding antpathBinding = new Binding("AntennaPath");
                            antpathBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, antpathBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 9:
                            Binding antnumBinding = new Binding("AntennaNumber");
                            antnumBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, antnumBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 10:
                            Binding asdivConfigBinding = new Binding("CurrentASDIVConfig");
                            asdivConfigBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, asdivConfigBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 11:
                            Binding asdivConfigStateBinding = new Binding("CurrentCalibrationState");
                            asdivConfigStateBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, asdivConfigStateBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 12:
                            Binding pendingasdivConfigBinding = new Binding("PendingASDIVConfig");
                            pendingasdivConfigBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, pendingasdivConfigBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 13:
                            Binding pendingasdivConfigStateBinding = new Binding("PendingCalibrationState");
                            pendingasdivConfigStateBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, pendingasdivConfigStateBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 14:
                            Binding pllBinding = new Binding("PLLID");
                            pllBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, pllBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;

                        case 15:
                            Binding bandBinding = new Binding("Band");
                            bandBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, bandBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;
                        case 16:
                            Binding channelBinding = new Binding("Channel");
                            channelBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, channelBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;
                        case 17:
                            Binding bandwidthBinding = new Binding("Bandwidth");
                            bandwidthBinding.Source = ACAProperties;
                            ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock(string.Empty, ControlFactory.ControlColor.Dark, bandwidthBinding, 0,
                  System.Windows.VerticalAlignment.Center, System.Windows.HorizontalAlignment.Left), grdACAProperties, index, addIndex);
                            break;
                    }
                }

                // Added last, so its list position equals addIndex - 1 whenever the list and
                // columns were in step beforehand.
                ACAPropertiesPerCarrier.Add(ACAProperties);
            }
            catch (Exception)
            {
                // Failures are logged through the host delegate rather than rethrown, so the
                // caller carries on even if no column was added.
                InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed to toggle -+ button");
            }
        }
        private void RemoveACAProperties()
        {
            try
            {
                // Drops every client column and keeps column 0, which holds the labels.
                ControlFactory.RemoveColumnsInGrid(grdACAProperties, 1, grdACAProperties.ColumnDefinitions.Count - 1);
                // Cleared together with the columns so that list index i still maps to column i +
                // 1.
                ACAPropertiesPerCarrier.Clear();
                
            }
            catch (Exception)
            {
                InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed to toggle -+ button");
            }
        }
     
        private void SetUpACA()
        {
            // Stays 0 if CallAPI throws; it is only compared with ModuleConstants.SUCCESS on the
            // normal path.
            byte callRetVal = 0;
            try
            {
                // The query sends no properties: the count is 0, and a one-byte placeholder array
                // is passed instead of an empty one.
                ACAIn.Properties = new byte[1] { 0x00 };
                ACAIn.NumProperties = 0;

                // CallAPI fills both strings through ref with the request and response text, which
                // are then logged.
                string requestedApi = string.Empty, receivedApi = string.Empty;

                // Call the API after sorting it. The ResultCode supplied by the API is VERY IMPORTANT
                callRetVal = TargetFactory.Target.MSMMDMTarget.CallAPI(this.btnACA.Tag.ToString(), ref requestedApi, ref receivedApi,
                            CommandObjectParser.GetSortedListFromCommandObject(ACAIn), ACAIn,
                            CommandObjectParser.GetSortedListFromCommandObject(ACAOut), ACAOut);

                // The request text is logged whatever the call's result.
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + requestedApi);

                // Output is parsed only on success. On failure the grid is left with no client
                // columns, because RemoveACAProperties already ran.
                if (callRetVal == ModuleConstants.SUCCESS)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + receivedApi);
                    ParseACAOutput();
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + this.btnACA.Tag.ToString() + "()");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the call are reported as a generic failure. The exception
                // message is added only when its Source is the command-center library.
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + this.btnACA.Tag.ToString() + "()");
                if (ex.Source == "QMSL_CommandCenter")
                {
                    // an error is received from the QMSL_CommandCenter failure
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }
        /// <summary>
        /// Walks ACAOut.Properties as alternating (type, value) entries. NumProperties counts list
        /// entries, not pairs, and must equal the list length and be above zero; otherwise a single
        /// blank column is added. Any exception during the walk, such as an odd count reading past
        /// the end, is caught and logged.
        /// </summary>
        private void ParseACAOutput()
        {
            try
            {
                // Example: NumProperties 4 with entries [SubscriptionIndex, 0, Technology, t]. The
                // first pair adds column 1 and writes "0" in row 1. The second pair writes t's
                // Technology name in row 2 of that column.
                if ((ACAOut.NumProperties > 0) && (ACAOut.NumProperties == ACAOut.Properties.Count))
                {
                    // Starts at -1 so the first SubscriptionIndex pair brings it to 0. The pairs
                    // are expected to begin with a SubscriptionIndex entry.
                    int carrierIndex = -1;
                    // Steps by two and reads index + 1. With an odd count, the last read is out of
                    // range, the list throws, and the catch below logs it.
                    for (int index = 0; index < ACAOut.Properties.Count; index = index + 2)
                    {

                        // Convert.ToUInt32 throws OverflowException for a negative type entry; the
                        // catch below handles it.
                        uint propertyType = Convert.ToUInt32(ACAOut.Properties[index]);
                        long propertyNumber = Convert.ToInt64(ACAOut.Properties[index + 1]);

                        // Types not listed here fall through the switch with no default and are
                        // ignored.
                        switch ((Constants.ActiveClientAllocationPropertyTypes)propertyType)
                        {
                            // Each SubscriptionIndex opens a new client: a column is added, its
                            // object is reset, and row 1 gets the subscription number.
                            case Constants.ActiveClientAllocationPropertyTypes.SubscriptionIndex:
                                carrierIndex++; //0
                                AddACAProperties();
                                // The new column's object is at carrierIndex because
                                // RemoveACAProperties runs first and clears the list along with
                                // the client columns.
                                ACAPropertiesPerCarrier[carrierIndex].Init();
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 1, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                           
                            // Casting to an enum and calling ToString gives the member name. A
                            // value with no named member prints as its plain number.
                            case Constants.ActiveClientAllocationPropertyTypes.Technology:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 2, carrierIndex + 1)).Text = ((Constants.Technology)propertyNumber).ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.RxTxIndicator:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 3, carrierIndex + 1)).Text = ((Constants.RxTxIndicator)propertyNumber).ToString();
                                break;
                           
                            case Constants.ActiveClientAllocationPropertyTypes.ChainIndex:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 4, carrierIndex + 1)).Text = ((Constants.ChainIndex)propertyNumber).ToString();
                                break;
                            
                            // Rows 5 to 13 show the raw number with no enum mapping.
                            case Constants.ActiveClientAllocationPropertyTypes.CarrierIndex:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 5, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.RfmDevice:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 6, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.SignalPath:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 7, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.AntennaPath:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 8, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.AntennaNumber:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 9, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.CurrentASDIVConfig:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 10, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.CurrentCalibrationState:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 11, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.PendingASDIVConfig:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 12, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.PendingCalibrationState:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 13, carrierIndex + 1)).Text = propertyNumber.ToString();
                                break;
                            
                            // Rows 14 to 17 are also copied onto the carrier's ACAProperties
                            // object; rows 2 to 13 only set the text block.
                            case Constants.ActiveClientAllocationPropertyTypes.PLLID:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 14, carrierIndex + 1)).Text = propertyNumber.ToString();
                                ACAPropertiesPerCarrier[carrierIndex].PLLID = propertyNumber.ToString();
                                break;
                            
                            case Constants.ActiveClientAllocationPropertyTypes.Band:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 15, carrierIndex + 1)).Text = propertyNumber.ToString();
                                ACAPropertiesPerCarrier[carrierIndex].Band = propertyNumber.ToString();
                                break;

                            case Constants.ActiveClientAllocationPropertyTypes.Channel:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 16, carrierIndex + 1)).Text = propertyNumber.ToString();
                                ACAPropertiesPerCarrier[carrierIndex].Channel = propertyNumber.ToString();
                                break;

                            case Constants.ActiveClientAllocationPropertyTypes.Bandwidth:
                                ((TextBlock)ControlFactory.GetControlFromGrid(grdACAProperties, 17, carrierIndex + 1)).Text = propertyNumber.ToString();
                                ACAPropertiesPerCarrier[carrierIndex].Bandwidth = propertyNumber.ToString();
                                break;

                        
                        }
                    }
                }
                else
                {
                    // An empty or mismatched output still leaves one blank column under the label
                    // column.
                    AddACAProperties();
                }
            }
            catch (Exception)
            {
                // Parse errors are logged rather than rethrown, so columns added before the
                // failure stay visible.
                InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed to parse ACA output");
            }
        }
        /// <summary>
        /// Returns the index of the first entry after currentCarrierIndex whose SelectCarrier
        /// converts to true. For example, with current 0 and entries 1 and 2 holding false and
        /// true, the result is 2.
        /// </summary>
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<ACAProperties> acaPropertyList)
        {
            int nextCarrierIndex = currentCarrierIndex;

            // Searching starts one past the current index, so passing -1 checks from the first
            // entry.
            nextCarrierIndex++;
            while (nextCarrierIndex < acaPropertyList.Count)
            {
                // Entries whose SelectCarrier converts to false are skipped. A value
                // Convert.ToBoolean cannot read throws to the caller.
                if (Convert.ToBoolean(acaPropertyList[nextCarrierIndex].SelectCarrier) == false)
                {
                    nextCarrierIndex++;
                }
                else
                {
                    break;
                }
            }

            // Returns acaPropertyList.Count when no later entry is selected, so callers must check
            // the bound before indexing.
            return nextCarrierIndex;
        }
        //ACA END
    }
}
