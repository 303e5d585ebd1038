/*
 * Manages the Tx Measure panel's carrier columns and collapsible response rows, and runs the Tx
 * Measure target call. The add and remove actions pass a fixed column range to
 * ToggleColumnVisibility, which shows or collapses one column, sets that column's row-1 checkbox
 * and updates both buttons. SetUpTxMeasure stamps each carrier's properties with the current
 * subscription and technology, packs them into TxMeasureIn, and calls the API named by the measure
 * button's Tag. It logs the traffic and, on success, resets the result grids and debug lists
 * before parsing. Failures become log messages instead of exceptions.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// Interaction logic for TxMeasure.xaml
    /// </summary>
    public partial class TxMeasureUserControl : QUserControl
    {
        /// <summary>
        /// Shows the leftmost collapsed column, searching up from MinColumnCount - 1, or collapses
        /// the rightmost visible one, searching down from MaxColumnCount - 1 to MinColumnCount. Any
        /// exception, such as a grid with fewer than MaxColumnCount columns, is reported as a
        /// message.
        /// </summary>
        private void ToggleColumnVisibility(System.Windows.Controls.Grid GridControl, bool ShowColumn,
            System.Windows.Controls.Primitives.ButtonBase AddButton, System.Windows.Controls.Primitives.ButtonBase RemoveButton,
            int MaxColumnCount, int MinColumnCount)
        {
            int standardColumnDefinitionIndex = 0;
            try
            {
                if (ShowColumn == true)
                {
                    standardColumnDefinitionIndex = MinColumnCount - 1;
                    for (; standardColumnDefinitionIndex < MaxColumnCount; standardColumnDefinitionIndex++)
                    {
                        // A zero ActualWidth marks a collapsed column; ActualWidth comes from the
                        // last WPF layout pass, not from a Width just assigned.
                        if (GridControl.ColumnDefinitions[standardColumnDefinitionIndex].ActualWidth == 0)
                        {
                            GridControl.ColumnDefinitions[standardColumnDefinitionIndex].Width = System.Windows.GridLength.Auto;
                            // Width is set before the checkbox, so a failed checkbox lookup leaves
                            // the column shown while the buttons keep their old visibility.
                            ToggleEnableCarrier(GridControl, standardColumnDefinitionIndex, true);
                            break;
                        }
                    }
                    // After a break the index is the column just shown; if none was hidden the
                    // loop ends at MaxColumnCount. With Min 2 and Max 11: showing column 1 shows
                    // Add (1 < 10) and hides Remove (1 > 1 fails); finding none (index 11) hides
                    // Add and shows Remove.
                    AddButton.Visibility = (standardColumnDefinitionIndex < MaxColumnCount - 1) ?
                        System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                    RemoveButton.Visibility = (standardColumnDefinitionIndex > MinColumnCount - 1) ?
                        System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                }
                else
                {
                    standardColumnDefinitionIndex = MaxColumnCount - 1;
                    for (; standardColumnDefinitionIndex > MinColumnCount - 1; standardColumnDefinitionIndex--)
                    {
                        if (GridControl.ColumnDefinitions[standardColumnDefinitionIndex].ActualWidth > 0)
                        {
                            // The checkbox is cleared before the width is zeroed, so a failed
                            // lookup leaves the column visible rather than hidden but still
                            // checked.
                            ToggleEnableCarrier(GridControl, standardColumnDefinitionIndex, false);
                            GridControl.ColumnDefinitions[standardColumnDefinitionIndex].Width = new System.Windows.GridLength(0);
                            break;
                        }

                    }
                    // These compare against MaxColumnCount and MinColumnCount, not the minus-one
                    // bounds used when showing. With Min 2 and Max 11: collapsing column 2 hides
                    // Remove (2 > 2 fails); finding none leaves the index at 1, showing Add and
                    // hiding Remove.
                    AddButton.Visibility = (standardColumnDefinitionIndex < MaxColumnCount) ?
                        System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                    RemoveButton.Visibility = (standardColumnDefinitionIndex > MinColumnCount) ?
                        System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(Constants.AREA_COMMAND, "ADD_QRCT_MESSAGE", "Failed to Process Tx Measure Columns");
            }
        }

        /// <summary>
        /// The as cast yields null when the cell holds no CheckBox; the resulting exception is
        /// rethrown to the caller's handler.
        /// </summary>
        private void ToggleEnableCarrier(Grid GridControl, int ColumnIndex, bool IsChecked)
        {
            int standardRowDefinitionIndex = 1;
            try
            {
                CheckBox carrierEnabled = RALNOZA.QRCT.ModuleLib.Controls.ControlFactory.GetControlFromGrid(GridControl,
                    standardRowDefinitionIndex, ColumnIndex) as CheckBox;
                carrierEnabled.IsChecked = IsChecked;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Expanded rows get Auto height in shared size group "TxMeasRequest" and the glyph "v";
        /// collapsed rows get zero height in "HideTxMeas" and "&gt;". The expander may be null, and
        /// an empty list changes neither rows nor glyph.
        /// </summary>
        private void ToggleExpandTxMeasResponse(bool expand, List<int> rowIndexValues,
            System.Windows.Controls.TextBlock expander)
        {
            try
            {
                foreach (int index in rowIndexValues)
                {
                    if (expand)
                    {
                        if (expander != null)
                        {
                            expander.Text = "v";
                        }
                        grdTxMeasureProperties.RowDefinitions[index].SharedSizeGroup = "TxMeasRequest";
                        grdTxMeasureProperties.RowDefinitions[index].Height = System.Windows.GridLength.Auto;
                    }
                    else
                    {
                        if (expander != null)
                        {
                            expander.Text = ">";
                        }
                        grdTxMeasureProperties.RowDefinitions[index].SharedSizeGroup = "HideTxMeas";
                        grdTxMeasureProperties.RowDefinitions[index].Height = new System.Windows.GridLength(0);
                    }
                }
            }
            catch (Exception)
            {
                InitiateMessageSend(Constants.AREA_COMMAND, "ADD_QRCT_MESSAGE", "Failed to Expand/Collapse rows");
            }
        }

        /// <summary>
        /// Method to show the next Tx Measure carrier column
        /// </summary>
        private void ActivateTxMeasureCarrier()
        {
            // With Max 11 and Min 2, columns 1 through 10 can be shown, and columns 2 through 10
            // collapsed.
            ToggleColumnVisibility(this.grdTxMeasureProperties, true, this.btnAddTxMeasureProperties, this.btnRemoveTxMeasureProperties, 
                11, 2);
        }

        private void DeactivateTxMeasureCarrier()
        {
            ToggleColumnVisibility(this.grdTxMeasureProperties, false, this.btnAddTxMeasureProperties, this.btnRemoveTxMeasureProperties,
                11, 2);
        }

        /// <summary>
        /// Executes Tx Measure QMSL call
        /// </summary>
        private void SetUpTxMeasure()
        {
            byte output = 0;
            int numProp = 0;
            try
            {
                // Properties are stamped before packing so the byte array reflects the current
                // selection; Technology is written as its decimal number, and SubTechnology is set
                // only for CDMA 1xEV-DO, null otherwise.
                foreach (TxMeasureProperties Prop in TxMeasurePropertiesPerCarrier)
                {
                    Prop.Subscriber = Subscription.ToString();
                    Prop.Technology = Convert.ToUInt32(Technology).ToString();
                    if (SubTechnology == Constants.TECH_SUB_CDMA_1XEVDO)
                        Prop.SubTechnology = Constants.TECH_SUB_CDMA_1XEVDO.ToString();
                    else
                        Prop.SubTechnology = null;
                }
                // numProp is filled through ref with the packed property count, which becomes
                // NumProperties.
                TxMeasureIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray(this.TxMeasurePropertySets,
                    TxMeasurePropertiesPerCarrier, ref numProp);
                TxMeasureIn.NumProperties = Convert.ToUInt32(numProp);
                string SendCommand = string.Empty;
                string ReceiveCommand = string.Empty;
                // SendCommand and ReceiveCommand are filled through ref with the command text used
                // for logging.
                output = TargetFactory.Target.MSMMDMTarget.CallAPI(btnTxMeasure.Tag.ToString(),
                    ref SendCommand, ref ReceiveCommand,
                    CommandObjectParser.
                        GetSortedListFromCommandObject(TxMeasureIn), TxMeasureIn,
                    CommandObjectParser.
                        GetSortedListFromCommandObject(TxMeasureOut), TxMeasureOut, true, true);
                // The sent command is logged whether or not the call succeeded, but not when
                // CallAPI throws.
                InitiateMessageSend(Constants.AREA_COMMAND,
                                    Constants.ADD_QRCT_MESSAGE,
                                    Constants.SEND + SendCommand);
                if (output == (byte)ErrorType.NO_ERROR)
                {
                    InitiateMessageSend(Constants.AREA_COMMAND,
                                    Constants.ADD_QRCT_MESSAGE,
                                    Constants.RECEIVED + ReceiveCommand);
                    // Clearing the result columns and replacing the three debug lists removes an
                    // earlier run's results before ParseTxMeasureOutput runs.
                    grdFreq.ColumnDefinitions.Clear();
                    grdPower.ColumnDefinitions.Clear();
                    this.DebugInfoProperties = new List<DebugInfo>();
                    this.DebugInfo1Properties = new List<DebugInfo1>();
                    this.DebugInfo2Properties = new List<DebugInfo2>();
                    this.ParseTxMeasureOutput();
                }
                else
                {
                    InitiateMessageSend(Constants.AREA_COMMAND,
                                        Constants.ADD_QRCT_MESSAGE, Constants.MES_FAILED + btnTxMeasure.Tag.ToString() + "()");
                }
            }
            catch (RFTestInputException rfe)
            {
                // Input exceptions append their own message to the failure line.
                InitiateMessageSend(Constants.AREA_COMMAND,
                        Constants.ADD_QRCT_MESSAGE, Constants.MES_FAILED + btnTxMeasure.Tag.ToString() + "() : " + rfe.Message);
            }
            catch (Exception err)
            {
                InitiateMessageSend(Constants.AREA_COMMAND,
                        Constants.ADD_QRCT_MESSAGE, Constants.MES_FAILED + btnTxMeasure.Tag.ToString() + "()");
                // Other exceptions log the generic failure, plus the exception message only when
                // it comes from the QMSL_CommandCenter source.
                if (err.Source.Equals("QMSL_CommandCenter"))
                    InitiateMessageSend(Constants.AREA_COMMAND,
                                Constants.ADD_QRCT_MESSAGE, err.Message);
            }
        }

    }
}
