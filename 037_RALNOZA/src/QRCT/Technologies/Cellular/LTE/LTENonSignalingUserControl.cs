/*
 * Partial class of an LTE non-signaling WPF control. It sends test commands to the target and
 * builds the per-carrier Rx chain grid. Each command method fills an input object, passes it to
 * TargetFactory.Target.MSMMDMTarget.CallAPI with the command name taken from a button's Tag, and
 * logs "SEND", then "REC" or "Failed". The Add and Remove methods keep RxChainPropertiesPerCarrier
 * in step with the grid's carrier columns. DLDataPathIn is shared, so the values
 * SetCallBoxInputsForStartDataPathDLOnly writes are the ones ConfigureDLDataPath later sends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using RALNOZA.WPF.Controls;

using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE
{
    namespace NonSignaling
    {
        /// <summary>
        /// Interaction logic for LTENonSignalingUserControl.xaml
        /// </summary>
        public partial class LTENonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
        {
            #region LTENonSignaling
            /// <summary>
            /// Sends the V2 multi-SCC enable command and keeps the non-V2 objects in step with it.
            /// The non-V2 per-carrier list, carrier masks and status all end up mirroring the V2
            /// state.
            /// </summary>
            private void SetUpUlcaEnableMultiSCCV2()
            {
                try
                {
                    // The list is rebuilt from scratch, so it holds exactly one entry per V2
                    // carrier; without the Clear, each call would append duplicates of earlier
                    // carriers.
                    LteUlcaNsMultiSccPropertiesPerCarrier.Clear();

                    foreach (LTEUlcaNsMultiSccV2Properties item in LteUlcaNsMultiSccV2PropertiesPerCarrier)
                    {
                        // Only the fields listed here are copied, so any other V2 property is not
                        // carried into the non-V2 entry.
                        LTEUlcaNsMultiSccProperties lteUlcaNsMultiSccProperties = new LTEUlcaNsMultiSccProperties()
                        {
                            Band = item.Band,
                            DlChannel = item.DlChannel,
                            UlBandwidth = item.UlBandwidth,
                            UlChannel = item.UlChannel,
                            CRNTI = item.CRNTI,
                            UlLcid = item.UlLcid,
                            MaxTxPower = item.MaxTxPower,
                            NsValue = item.NsValue
                        };

                        LteUlcaNsMultiSccPropertiesPerCarrier.Add(lteUlcaNsMultiSccProperties);
                    }


                    // The configuration bytes are regenerated on every call, so the request
                    // reflects the per-carrier values as they stand now.
                    LteUlcaNsMultiSccV2EnableIn.MultiSccUlDlCfg = PrepareUlcaMultiSccV2CfgByteArray();
                    // The masks are read from the V2 input after the byte array is prepared, so
                    // the non-V2 input gets the same masks that are about to be sent.
                    LteUlcaNsMultiSccEnableIn.UlCarrierMask = LteUlcaNsMultiSccV2EnableIn.UlCarrierMask;
                    LteUlcaNsMultiSccEnableIn.DlCarrierMask = LteUlcaNsMultiSccV2EnableIn.DlCarrierMask;

                    byte Status = 0;
                    string messageSent = string.Empty;
                    string messageReceived = string.Empty;

                    // The final argument true is passed only in this call among the methods here;
                    // the other CallAPI calls omit it.
                    Status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnUlcaEnableSCell.Tag.ToString(), ref messageSent, ref messageReceived,
                            CommandObjectParser.GetSortedListFromCommandObject(LteUlcaNsMultiSccV2EnableIn), LteUlcaNsMultiSccV2EnableIn,
                            CommandObjectParser.GetSortedListFromCommandObject(LteUlcaNsMultiSccV2Out), LteUlcaNsMultiSccV2Out, true);

                    // The sent text is logged whatever the outcome, so failed attempts still show
                    // what was requested.
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + messageSent);

                    // Only a status of exactly 1 counts as success; 0 and every other value take
                    // the failure branch.
                    if (Status == 1)
                    {
                        // The status is copied only on success, so after a failure the non-V2
                        // output keeps its previous status.
                        LteUlcaNsMultiSccOut.Status = LteUlcaNsMultiSccV2Out.Status;
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + messageReceived);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnUlcaEnableSCell.Tag.ToString());
                    }
                }
                catch (Exception e)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnUlcaEnableSCell.Tag.ToString());

                    // Only exceptions whose Source is "QMSL_CommandCenter" have their message
                    // logged; all others leave just the "Failed" line.
                    if (e.Source.Equals("QMSL_CommandCenter"))
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", e.Message);
                    }
                }
            }

            /// <summary>
            /// Sends the half-duplex FDD mode command using the same send, log and check pattern as
            /// the other command methods.
            /// </summary>
            private void SetHDFDDMode()
            {
                try
                {
                    byte Status = 0;
                    string messageSent = string.Empty;
                    string messageReceived = string.Empty;

                    // HdFdd goes through its string form, so it must print as a decimal number
                    // from 0 to 255; for example "1" becomes 1. A non-numeric or out-of-range
                    // value throws, and the catch below logs that as a failure.
                    HDFddModeIn.FddMode = Convert.ToByte(HdFdd.ToString());

                    Status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnHdFddMode.Tag.ToString(), ref messageSent, ref messageReceived,
                            CommandObjectParser.GetSortedListFromCommandObject(HDFddModeIn), HDFddModeIn,
                            CommandObjectParser.GetSortedListFromCommandObject(HDFddModeOut), HDFddModeOut);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + messageSent);

                    if (Status == 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + messageReceived);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHdFddMode.Tag.ToString());
                    }
                }
                catch (Exception e)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnHdFddMode.Tag.ToString());

                    if (e.Source.Equals("QMSL_CommandCenter"))
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", e.Message);
                    }
                }
            }

            /// <summary>
            /// Removes the last carrier column and its data entry, the reverse of
            /// AddRxChainProperties. At least one entry must exist: with an empty list the index is
            /// -1, no Command field matches, and RemoveAt(-1) throws ArgumentOutOfRangeException.
            /// </summary>
            private void RemoveRxChainProperties()
            {
                // The start and end index are both the last column, so exactly one column is
                // removed.
                ControlFactory.RemoveColumnsInGrid(grdRxChainProperties, grdRxChainProperties.ColumnDefinitions.Count - 1,
                                                    grdRxChainProperties.ColumnDefinitions.Count - 1);

                // The index of the entry being removed picks which Command field is reset; for
                // example, with three entries the index is 2 and Command2 becomes 0. From index 5
                // up, no field is cleared.
                switch (RxChainPropertiesPerCarrier.Count - 1)
                {
                    case 0:
                        RxChainIn.Command = 0;
                        break;
                    case 1:
                        RxChainIn.Command1 = 0;
                        break;
                    case 2:
                        RxChainIn.Command2 = 0;
                        break;
                    case 3:
                        RxChainIn.Command3 = 0;
                        break;
                    case 4:
                        RxChainIn.Command4 = 0;
                        break;
                    default:
                        break;
                }


                // This must come after the switch, because the switch relies on Count before
                // removal to find the removed entry's index.
                RxChainPropertiesPerCarrier.RemoveAt(RxChainPropertiesPerCarrier.Count - 1);

                try
                {
                    // The buttons are re-evaluated after the column count changes. A failure here
                    // is only logged, so the removal above stays in effect.
                    RFTestUtilities.ToggleAddRemoveButton(grdRxChainProperties, btnAddRxChainProperties, btnRemoveRxChainProperties,
                                            6, 2);
                }
                catch (Exception)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
                }
            }

            /// <summary>
            /// Appends one carrier column to the Rx chain grid. It fills rows 0 to 6 with controls
            /// bound to a new RxChainProperties and records that object in
            /// RxChainPropertiesPerCarrier.
            /// </summary>
            private void AddRxChainProperties()
            {  
                RxChainProperties rxChainProperties = new RxChainProperties();

                grdRxChainProperties.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                // This is the index of the column just added; for a grid that had one column
                // before, it is 1.
                int gridColumn = grdRxChainProperties.ColumnDefinitions.Count - 1;

                ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("Group"),
                                                    grdRxChainProperties, 0, gridColumn);

                // Column 1 is the first carrier column. The ErrorCode text bound to RxChainOut is
                // shared by all carriers, so it is placed once, in row 7.
                if (gridColumn == 1)
                {
                    Binding textBlockBinding = new Binding("ErrorCode") { Source = RxChainOut };

                    ControlFactory.AddControlInGrid(ControlFactory.GetQTextBlock("---", ControlFactory.ControlColor.Light, textBlockBinding),
                                                        grdRxChainProperties, 7, 1);
                }

                // The counter is both the grid row and the choice of control, so rows 1 to 6 each
                // get exactly one control.
                for (int counter = 1; counter <= 6; counter++)
                {
                    switch (counter)
                    {
                        case 1:
                            {
                                // This checkbox is created with true, while the Rx checkboxes
                                // below pass false.
                                Binding checkBoxBinding = new Binding("SelectCarrier") { Source = rxChainProperties };

                                ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, true, checkBoxBinding),
                                                                grdRxChainProperties, counter, gridColumn);
                            }
                            break;
                        case 2:
                            {
                                // Each carrier gets its own combo box view model, filled from the
                                // Constants.LTENSCarrier values.
                                rxChainProperties.Carrier = new QComboBoxViewModel();
                                rxChainProperties.Carrier.SetComboBoxDataContext<Constants.LTENSCarrier>();
                                ControlFactory.AddControlInGrid(ControlFactory.GetQComboBox(rxChainProperties.Carrier),
                                                                    grdRxChainProperties, counter, gridColumn);
                            }
                            break;
                        case 3:
                            {
                                Binding checkBoxBinding = new Binding("Rx0") { Source = rxChainProperties };

                                ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, checkBoxBinding),
                                                                    grdRxChainProperties, counter, gridColumn);
                            }
                            break;
                        case 4:
                            {
                                Binding checkBoxBinding = new Binding("Rx1") { Source = rxChainProperties };

                                ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, checkBoxBinding),
                                                                    grdRxChainProperties, counter, gridColumn);
                            }
                            break;
                        case 5:
                            {
                                Binding checkBoxBinding = new Binding("Rx2") { Source = rxChainProperties };

                                ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, checkBoxBinding),
                                                                    grdRxChainProperties, counter, gridColumn);
                            }
                            break;
                        case 6:
                            {
                                Binding checkBoxBinding = new Binding("Rx3") { Source = rxChainProperties };

                                ControlFactory.AddControlInGrid(ControlFactory.GetQCheckBox(ControlFactory.ControlColor.Light, false, checkBoxBinding),
                                                                    grdRxChainProperties, counter, gridColumn);
                            }
                            break;
                    }
                }

                // The entry is added last, so while list and columns stay in step, the entry for
                // grid column n sits at list index n - 1. RemoveRxChainProperties depends on this
                // mapping.
                RxChainPropertiesPerCarrier.Add(rxChainProperties);

                try
                {
                    RFTestUtilities.ToggleAddRemoveButton(grdRxChainProperties, btnAddRxChainProperties, btnRemoveRxChainProperties,
                                                            6, 2);
                }
                catch (Exception)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
                }
            }

            /// <summary>
            /// Sends DLDataPathIn exactly as it stands; nothing here fills it, so earlier setters
            /// decide its contents.
            /// </summary>
            private void ConfigureDLDataPath()
            {
                try
                {
                    byte Status = 0;
                    string messageSent = string.Empty;
                    string messageReceived = string.Empty;

                    Status = TargetFactory.Target.MSMMDMTarget.CallAPI(btnStartDLDataPath.Tag.ToString(), ref messageSent, ref messageReceived,
                            CommandObjectParser.GetSortedListFromCommandObject(DLDataPathIn), DLDataPathIn,
                            CommandObjectParser.GetSortedListFromCommandObject(DLDataPathOut), DLDataPathOut);

                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + messageSent);

                    if (Status == 1)
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "REC: " + messageReceived);
                    }
                    else
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStartDLDataPath.Tag.ToString());
                    }
                }
                catch (Exception e)
                {
                    InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed: " + btnStartDLDataPath.Tag.ToString());

                    if (e.Source.Equals("QMSL_CommandCenter"))
                    {
                        InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", e.Message);
                    }
                }
            }

            /// <summary>
            /// Only selection indices 0 and 1 write values. Any other index, such as -1 when
            /// nothing is selected, leaves CRNTI and DlLcid unchanged.
            /// </summary>
            private void SetCallBoxInputsForStartDataPathDLOnly(QComboBoxViewModel cmbModel)
            {
                if (cmbModel.IndexSelected == 0)
                {
                    // Index 0 sets CRNTI to 14 and DlLcid to 1.
                    DLDataPathIn.CRNTI = 14;
                    DLDataPathIn.DlLcid = 1;
                }
                else if (cmbModel.IndexSelected == 1)
                {
                    // Index 1 sets CRNTI to 43690 and DlLcid to 2.
                    DLDataPathIn.CRNTI = 43690;
                    DLDataPathIn.DlLcid = 2;
                }
            }
            #endregion
        }
    }
}
