/*
 * Drives the Radio Configure grid, where index i of RadioConfigPropertiesPerCarrier,
 * FreqOutPerCarrier and RadioConfigResponsePropertiesPerCarrier belongs to grid column i + 1.
 * Channel edits recompute that carrier's uplink or downlink frequency through a ChannelHelper
 * created on first use. SetUpRadioConfigure packs the per-carrier properties into RadioConfigIn
 * and calls the target API named by the Set button's Tag. Only when that call succeeds does it
 * hand RadioConfigOut to the parser, which writes TotalAdjust values back to selected carriers.
 * Other methods show or hide grid rows for the active workflow, clear workflow-specific fields,
 * and fill a new carrier column from dragged PathInfo2 XML.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Modem_Shared;
using FreqOut = RALNOZA.QRCT.Technologies.Cellular.Common.FreqOut;
using Grid = System.Windows.Controls.Grid;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    public partial class RadioConfigureUserControl : QUserControl
    {
        #region Properties and Events

        #region Frequency Variables

        /// <summary>
        /// Maps the edited text box back to its carrier: grid column 1 is carrier index 0, so a box
        /// in column 3 updates carrier 2. The box's row tells PopulateFrequency whether this is the
        /// Tx channel.
        /// </summary>
        private void Channel_TextChanged(object sender, RoutedEventArgs e)
        {
            TextBox txtBoxChannel = sender as TextBox;

            int row = Grid.GetRow(txtBoxChannel);
            int column = Grid.GetColumn(txtBoxChannel);
            PopulateFrequency(row, column - 1);
        }

        /// <summary>
        /// Recomputes one carrier's frequency from its band and channel. Row 12 selects the Tx
        /// branch and any other row the Rx branch, so each call changes only UlFreq or only DlFreq.
        /// The helper's result is multiplied by 1000 before it is stored, so 1950 becomes 1950000.
        /// A missing band or channel stores 0 instead.
        /// </summary>
        private void PopulateFrequency(int row, int column)
        {
            FreqOut freqOut = new FreqOut();
            // channelHelper is a field, so the helper built on the first edit is reused for every
            // later one.
            if (channelHelper == null)
                channelHelper = new ChannelHelper();
            if (row == 12) // tx properties
            {
                // Appending an empty string turns a null band into "", which the check below then
                // rejects like an empty band.
                string technologyBand = RadioConfigPropertiesPerCarrier[column].TxBand + "";
                if (!string.IsNullOrEmpty(technologyBand) && !string.IsNullOrEmpty(RadioConfigPropertiesPerCarrier[column].TxChannel))
                {
                    // Unlike the Rx branch, the Tx channel text goes to the helper unparsed, with
                    // the flag set to true, and only the uplink half of freqOut is kept.
                    channelHelper.ConvertChannelToFrequency(Technology, technologyBand, RadioConfigPropertiesPerCarrier[column].TxChannel, freqOut, true);
                    FreqOutPerCarrier[column].UlFreq = freqOut.UlFreq * 1000;
                }
                else
                {
                    FreqOutPerCarrier[column].UlFreq = 0;
                }
            }
            else // rx properties
            {
                string technologyBand = RadioConfigPropertiesPerCarrier[column].RxBand + "";
                uint rxChannel;
                if (!string.IsNullOrEmpty(technologyBand) && uint.TryParse(RadioConfigPropertiesPerCarrier[column].RxChannel, out rxChannel))
                {
                    // The Rx channel is first mapped to its uplink channel, then converted with
                    // the flag set to false. Only the downlink half of that result is kept.
                    // Non-numeric channel text resets the frequency to 0 instead.
                    channelHelper.ConvertChannelToFrequency(Technology, technologyBand, channelHelper.CalculateULChannel(technologyBand, rxChannel, (byte)(Technology)), freqOut, false);
                    FreqOutPerCarrier[column].DlFreq = freqOut.DlFreq * 1000;
                }
                else
                {
                    FreqOutPerCarrier[column].DlFreq = 0;
                }
            }
        }

        #endregion

        #endregion

        #region Validation Methods

        /// <summary>
        /// Removes the last carrier by dropping the grid's last column and the last entry of both
        /// per-carrier lists, which keeps all three aligned by index. It expects at least one
        /// carrier, because RemoveAt on an empty list throws to the caller. A failure to update the
        /// add and remove buttons is only logged.
        /// </summary>
        private void RemoveRadioConfigProperties()
        {
            ControlFactory.RemoveColumnsInGrid(grdRadioConfigProperties, grdRadioConfigProperties.ColumnDefinitions.Count - 1, grdRadioConfigProperties.ColumnDefinitions.Count - 1);
            RadioConfigPropertiesPerCarrier.RemoveAt(RadioConfigPropertiesPerCarrier.Count - 1);
            RadioConfigResponsePropertiesPerCarrier.RemoveAt(RadioConfigResponsePropertiesPerCarrier.Count - 1);
            try
            {
                RFTestUtilities.ToggleAddRemoveButton(grdRadioConfigProperties, btnAddRadioConfigProperties, btnRemoveRadioConfigProperties, 11, 2);
            }
            catch (Exception)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle -+ button");
            }
        }

        /// <summary>
        /// Toggle Burst Pattern control based on the selction of Continuous mode
        /// </summary>
        /// <param name="cmbContinuousMode"></param>
        /// <param name="grdProperties"></param>
        private void ToggleBurstPattern(ComboBox cmbContinuousMode, Grid grdProperties)
        {
            // The Burst Pattern combo box is looked up one row below the mode combo box, in the
            // same grid column. Burst enables it and selects "1", Continuous disables it and
            // clears its selection, and any other parsed value changes nothing. If the mode text
            // is not a ContinuousMode name, or the combo box is missing, the code throws, and the
            // catch below only logs the failure.
            try
            {
                QComboBoxViewModel continuousMode = (QComboBoxViewModel)cmbContinuousMode.DataContext;
                int row = (int)cmbContinuousMode.GetValue(Grid.RowProperty);
                int column = (int)cmbContinuousMode.GetValue(Grid.ColumnProperty);
                ComboBox burstpattern = ControlFactory.GetControlFromGrid(grdProperties, (row + 1), column) as ComboBox;
                QComboBoxViewModel BurstPattern = (QComboBoxViewModel)burstpattern.DataContext;

                if (!string.IsNullOrEmpty(continuousMode.ToString()))
                {
                    switch ((Constants.ContinuousMode)Enum.Parse(typeof(Constants.ContinuousMode), continuousMode.ToString()))
                    {
                        case Constants.ContinuousMode.Burst: burstpattern.IsEnabled = true; BurstPattern.ValueSelected = "1"; break;
                        case Constants.ContinuousMode.Continuous: burstpattern.IsEnabled = false; BurstPattern.ClearComboBoxSelection(); break;
                    }
                }
            }
            catch
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to toggle Burst Pattern combo box");
            }
        }

        #endregion

        #region NextGen QMSL Methods

        /// <summary>
        /// Builds the RadioConfigIn request, sends it, and parses the response only on success. An
        /// RFTestInputException is logged together with its message. Any other exception logs a
        /// generic failure, and adds the message only when the exception's Source equals
        /// QMSL_COMMANDCENTER_ASSEMBLY_NAME.
        /// </summary>
        private void SetUpRadioConfigure()
        {
            byte retVal = 0;
            int numProp = 0;
            try
            {
                RadioConfigIn.Subscriber = Convert.ToUInt32(Subscription);
                RadioConfigIn.Technology = Convert.ToUInt32(Technology);
                // Drop all discards the user's per-carrier entries. With SubTechnology 1, it sends
                // one default property set per existing carrier, each setting only SubTechnology
                // "1" and SelectCarrier. Otherwise it sends no properties, with a one-byte array
                // and NumProps 0.
                if (chkDropAll.IsChecked == true)
                {
                    if (SubTechnology == 1) // This path is taken when drop all is checked
                    {
                        int lastValuePropertiesCarrier = RadioConfigPropertiesPerCarrier.Count;
                        // A new list replaces the old one, so earlier entries are gone after this
                        // call. The old count is reused so the number of carriers still matches
                        // the grid's carrier columns.
                        RadioConfigPropertiesPerCarrier = new List<RadioConfigProperties>();
                        for (int i = 0; i < lastValuePropertiesCarrier; i++)
                        {
                            RadioConfigPropertiesPerCarrier.Add(new RadioConfigProperties());
                            RadioConfigPropertiesPerCarrier[i].SubTechnology = "1";
                            RadioConfigPropertiesPerCarrier[i].SelectCarrier = true;
                        }
                        // numProp is filled by reference with the number of properties packed into
                        // the byte array, and NumProps passes that count on to the target.
                        RadioConfigIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<RadioConfigProperties>(RadioConfigPropertySets, RadioConfigPropertiesPerCarrier, ref numProp);
                        RadioConfigIn.NumProps = Convert.ToUInt32(numProp);
                    }
                    else
                    {
                        RadioConfigIn.Properties = new byte[1];
                        RadioConfigIn.NumProps = 0;
                    }
                }
                else
                {
                    // Without drop all, each carrier's SubTechnology is forced to "1" or cleared
                    // to null, following the control-level SubTechnology and overriding any
                    // per-carrier value.
                    foreach (RadioConfigProperties radioConfigPropertyCarrier in RadioConfigPropertiesPerCarrier)
                    {
                        if (SubTechnology == 1)
                        {
                            radioConfigPropertyCarrier.SubTechnology = "1";
                        }
                        else
                        {
                            radioConfigPropertyCarrier.SubTechnology = null;
                        }
                    }
                    RadioConfigIn.Properties = RFTestUtilities.PrepareRfTestCommandByteArray<RadioConfigProperties>(this.RadioConfigPropertySets, RadioConfigPropertiesPerCarrier, ref numProp);
                    RadioConfigIn.NumProps = Convert.ToUInt32(numProp);
                }
                string strSend = string.Empty;
                string strRecv = string.Empty;
                // The API name is the Set button's Tag text, and strSend and strRecv come back
                // holding the exchanged text for the log. ParseRadioConfigureOutput later reads
                // RadioConfigOut, which is passed here with its sorted field list.
                retVal = TargetFactory.Target.MSMMDMTarget.CallAPI(btnSetRadioConfig.Tag.ToString(),
                    ref strSend, ref strRecv,
                    CommandObjectParser.GetSortedListFromCommandObject(RadioConfigIn), RadioConfigIn,
                    CommandObjectParser.GetSortedListFromCommandObject(RadioConfigOut), RadioConfigOut);

                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "SEND: " + strSend);
                // The received text is logged, and the response parsed, only when the call returns
                // SUCCESS; otherwise only the failure is logged.
                if (retVal == Constants.SUCCESS)
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "REC: " + strRecv);
                    this.ParseRadioConfigureOutput();
                }
                else
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + btnSetRadioConfig.Tag.ToString() + "()");
                }
            }
            catch (RFTestInputException rfException)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + btnSetRadioConfig.Tag.ToString() + "() : " + rfException.Message);
            }
            catch (Exception ex)
            {
                this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, "Failed: " + btnSetRadioConfig.Tag.ToString() + "()");
                if (ex.Source.Equals(DictionaryHandlerKeys.QMSL_COMMANDCENTER_ASSEMBLY_NAME))
                {
                    this.InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, ex.Message);
                }
            }
        }

        #endregion NextGen QMSL Methods

        #region Parser Methods

        /// <summary>
        /// Reads RadioConfigOut.Properties as a flat list of type/value pairs, and parses it only
        /// when NumProperties is positive and equals the list's element count. carrierIndex starts
        /// at -1. Each TxCarrier entry moves it to the next selected carrier, and each TotalAdjust
        /// entry is stored on that carrier's response, while other types are ignored. Any exception
        /// stops parsing, leaves the values already written in place, and is logged.
        /// </summary>
        private void ParseRadioConfigureOutput()
        {
            try
            {
                if (RadioConfigOut.NumProperties > 0)
                {
                    if (RadioConfigOut.NumProperties == RadioConfigOut.Properties.Count)
                    {
                        int carrierIndex = -1;
                        // Take the list [TxCarrier, 0, TotalAdjust, 1500], with carriers 0 and 1
                        // selected and carrier 0 having a CenterFreqAdjust. The index goes from -1
                        // to 0, and carrier 0 gets TotalAdjust "1,500" under an en-US culture,
                        // since n0 uses the current culture's group separator.
                        for (int i = 0; i < RadioConfigOut.Properties.Count; i += 2)
                        {
                            uint type = Convert.ToUInt32(RadioConfigOut.Properties[i]);
                            long value = Convert.ToInt64(RadioConfigOut.Properties[i + 1]);
                            switch ((Constants.RadioConfigPropertyTypes)type)
                            {
                                case Constants.RadioConfigPropertyTypes.TxCarrier:
                                    carrierIndex = GetNextActiveCarrierIndex(carrierIndex, RadioConfigPropertiesPerCarrier);
                                    break;

                                case Constants.RadioConfigPropertyTypes.TotalAdjust:
                                    // TotalAdjust lands only on a carrier whose CenterFreqAdjust
                                    // is filled in, and carriers without one are skipped by moving
                                    // to the next selected carrier. A TotalAdjust before any
                                    // TxCarrier, or one that runs past the last carrier, indexes
                                    // out of range and ends parsing through the catch.
                                    while (string.IsNullOrEmpty(RadioConfigPropertiesPerCarrier[carrierIndex].CenterFreqAdjust))
                                    {
                                        if (carrierIndex >= RadioConfigPropertiesPerCarrier.Count)
                                            throw new IndexOutOfRangeException();
                                        carrierIndex = GetNextActiveCarrierIndex(carrierIndex, RadioConfigPropertiesPerCarrier);
                                    }
                                    RadioConfigResponsePropertiesPerCarrier[carrierIndex].ClearMeasVal();
                                    RadioConfigResponsePropertiesPerCarrier[carrierIndex].TotalAdjust = string.Format("{0:n0}", value);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to parse Radio Configure output");
            }
        }

        /// <summary>
        /// Returns the first index after currentCarrierIndex whose SelectCarrier converts to true,
        /// or the list count when none is left, so callers must check the result before indexing
        /// with it. For example, starting from -1 with SelectCarrier values false, true, true,
        /// successive calls return 1, then 2, then 3, which is the count.
        /// </summary>
        private int GetNextActiveCarrierIndex(int currentCarrierIndex, List<RadioConfigProperties> radioConfigPropertyList)
        {
            int index = currentCarrierIndex;

            index++;
            while (index < radioConfigPropertyList.Count)
            {
                if (Convert.ToBoolean(radioConfigPropertyList[index].SelectCarrier))
                {
                    break;
                }
                else
                {
                    index++;
                }
            }
            return index;
        }

        #endregion Parser Methods

        #region Expander Related

        /// <summary>
        /// This method is responsible to expand or collapse row(s) on expand or collapse of Tx or RXn Properties
        /// </summary>
        /// <param name="expand"></param>
        /// <param name="rowIndexValues"></param>
        private void ToggleExpandRadioConfigureTxRx(bool expand, List<int> rowIndexValues, UserControl expander)
        {
            // When expanding, each row's state depends on its position. In the HI20-and-above
            // workflow the last four indexes are shown. Otherwise, in the HE workflow the last two
            // are hidden. Outside HE the last four are hidden and the non-AT fields are cleared.
            // Every other row is shown. Collapsing hides every listed row. A row is hidden with
            // zero height and the HideRadioConfig shared-size group, and shown with auto height
            // and RadioConfigRequest.
            try
            {
                foreach (int rowIndexValue in rowIndexValues)
                {
                    if (expand)
                    {
                        if (expander != null)
                        {
                            // The expander's arrow is swapped to match the new state; a null
                            // expander leaves the arrow alone but still changes the rows.
                            expander.Content = new ArrowDown { Padding = new Thickness(3), Margin = new Thickness(4, 0, 0, 0) };
                        }

                        // Matches compare values, not positions. With HE set and HI20 not set on
                        // the list [10, 11, 12, 13], rows 12 and 13 are hidden, while 10 and 11
                        // fall through to the last branch and stay shown.
                        if (IsHI20AndAboveWorkFlow && (rowIndexValue == rowIndexValues[rowIndexValues.Count - 1] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 2] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 3] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 4]))
                        {
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "RadioConfigRequest";
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].Height = GridLength.Auto;
                        }
                        else if (IsHEWorkFlow && (rowIndexValue == rowIndexValues[rowIndexValues.Count - 1] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 2]))
                        {
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "HideRadioConfig";
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].Height = new GridLength(0);
                        }
                        else if (!IsHEWorkFlow && (rowIndexValue == rowIndexValues[rowIndexValues.Count - 1] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 2] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 3] || rowIndexValue == rowIndexValues[rowIndexValues.Count - 4]))
                        {
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "HideRadioConfig";
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].Height = new GridLength(0);
                            // The clearing runs once for each matching row, so one expand can
                            // repeat it up to four times.
                            ClearNonATWorkflowProperties();
                        }
                        else
                        {
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "RadioConfigRequest";
                            grdRadioConfigProperties.RowDefinitions[rowIndexValue].Height = GridLength.Auto;
                        }
                    }
                    else
                    {
                        if (expander != null)
                        {
                            expander.Content = new ArrowRight { Padding = new Thickness(1), Margin = new Thickness(7, 0, 0, 0) };
                        }
                        grdRadioConfigProperties.RowDefinitions[rowIndexValue].SharedSizeGroup = "HideRadioConfig";
                        grdRadioConfigProperties.RowDefinitions[rowIndexValue].Height = new GridLength(0);
                    }
                }
            }
            catch (Exception)
            {
                this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to Expand/Collapse rows");
            }
        }

        /// <summary>
        /// Clears the HI20-and-above identifiers on every carrier in the list.
        /// </summary>
        public void ClearNonHEWorkflowProperties()
        {
            for (int carrierIndex = 0; carrierIndex < RadioConfigPropertiesPerCarrier.Count(); carrierIndex++)
            {
                ClearHI20AboveWorkflowProperties(carrierIndex);
            }
        }

        /// <summary>
        /// Clears, on every carrier, the fields handled by ClearRx0RFMContextPath1 through
        /// ClearRx3RFMContextPath1 and the HI20-and-above identifiers. Row expansion outside the HE
        /// workflow calls it.
        /// </summary>
        public void ClearNonATWorkflowProperties()
        {
            for (int carrierIndex = 0; carrierIndex < RadioConfigPropertiesPerCarrier.Count(); carrierIndex++)
            {
                ClearRx0RFMContextPath1(carrierIndex);
                ClearRx1RFMContextPath1(carrierIndex);
                ClearRx2RFMContextPath1(carrierIndex);
                ClearRx3RFMContextPath1(carrierIndex);
                ClearHI20AboveWorkflowProperties(carrierIndex);
            }
        }

        /// <summary>
        /// Nulls the NBID, LaneID and PLLID of Rx0 to Rx3 and Tx0 for one carrier; index must be a
        /// valid carrier index.
        /// </summary>
        public void ClearHI20AboveWorkflowProperties(int index)
        {
            RadioConfigPropertiesPerCarrier[index].Rx0NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx1NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx2NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx3NBID = null;
            RadioConfigPropertiesPerCarrier[index].Tx0NBID = null;
            RadioConfigPropertiesPerCarrier[index].Rx0LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx1LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx2LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx3LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Tx0LaneID = null;
            RadioConfigPropertiesPerCarrier[index].Rx0PLLID = null;
            RadioConfigPropertiesPerCarrier[index].Rx1PLLID = null;
            RadioConfigPropertiesPerCarrier[index].Rx2PLLID = null;
            RadioConfigPropertiesPerCarrier[index].Rx3PLLID = null;
            RadioConfigPropertiesPerCarrier[index].Tx0PLLID = null;
        }
        #endregion

        /// <summary>
        /// Accepts a dragged string holding PathInfo2 XML. Text that does not deserialize is
        /// ignored.
        /// </summary>
        private void RADIO_CONFIGURE_Drop(object sender, DragEventArgs e)
        {
            // Only string drops are handled; any other data format leaves the grid unchanged.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                PathInfo2 SignalPaths;
                string dropData = (string)e.Data.GetData(DataFormats.StringFormat);
                XmlSerializer deserializer = new XmlSerializer(typeof(PathInfo2));
                // The string is written into a memory stream for the serializer. Flush pushes the
                // writer's buffer into the stream, and Position = 0 rewinds it. Without both steps
                // the deserializer would read nothing.
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(dropData);
                writer.Flush();
                stream.Position = 0;
                try
                {
                    SignalPaths = (PathInfo2)deserializer.Deserialize(stream);
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                // This conditional code prompts user to delete existing path in a multiple path configuration else it proceeds to add path flow.
                if (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                {
                    MessageBoxResult result = MessageBox.Show("Do you want to remove existig path(s)? ", "Radio Configure", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        // Yes removes carriers until only column 0 is left, so the new carrier
                        // added below becomes column 1.
                        while (grdRadioConfigProperties.ColumnDefinitions.Count > 1)
                            RemoveRadioConfigProperties();
                    }
                    else if (result == MessageBoxResult.No)
                    {
                        MessageBox.Show("No path is removed.  Please add the path manually !");
                        return;
                    }
                }
                // The loop runs once and adds one carrier column. Every lookup below targets
                // column 1, the carrier just added.
                for (int i = 0; i < 1; i++)
                {
                    AddRadioConfigProperties();
                }

                UIElement control = null;
                TextBox textBoxValue = null;
                ComboBox comboBoxValue = null;

                // Row 16 of the new column is a combo box and is set to its first entry.
                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 16, 1);
                comboBoxValue = (ComboBox)control;
                comboBoxValue.SelectedIndex = 0;

                // For each section, the expander status is set to false and its click handler is
                // then called directly with null arguments. This happens before that section's
                // rows are filled.
                RadioConfigureExpanderStatus.Rx0Expander = false;
                radio_Configure_Rx0_Expand_Click(null, null);
                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 18, 1);
                textBoxValue = (TextBox)control;
                // PRx and DRx are read without a null check, unlike Tx, Rx2 and Rx3, which are
                // filled only when present.
                textBoxValue.Text = SignalPaths.PRx.RFM_Device;
                textBoxValue.Focus();

                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 19, 1);
                textBoxValue = (TextBox)control;
                textBoxValue.Text = SignalPaths.PRx.Signal_Path;
                textBoxValue.Focus();

                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 20, 1);
                textBoxValue = (TextBox)control;
                textBoxValue.Text = SignalPaths.PRx.Ant_Path;
                textBoxValue.Focus();

                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 22, 1);
                // PLL_ID rows hold a StackPanel whose first child is the text box, so the cast
                // goes through Children[0].
                textBoxValue = (TextBox)((StackPanel)control).Children[0];
                textBoxValue.Text = SignalPaths.PRx.PLL_ID;
                textBoxValue.Focus();

                //Rx Band
                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 11, 1);
                comboBoxValue = (ComboBox)control;
                // Rows 11 and 81 both take the XML's BandSelectionIndex, so the two band combo
                // boxes end up at the same list position.
                comboBoxValue.SelectedIndex = SignalPaths.BandSelectionIndex;

                //Tx Band
                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 81, 1);
                comboBoxValue = (ComboBox)control;
                comboBoxValue.SelectedIndex = SignalPaths.BandSelectionIndex;

                RadioConfigureExpanderStatus.Rx1Expander = false;
                radio_Configure_Rx1_Expand_Click(null, null);
                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 34, 1);
                textBoxValue = (TextBox)control;
                textBoxValue.Text = SignalPaths.DRx.RFM_Device;
                textBoxValue.Focus();

                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 35, 1);
                textBoxValue = (TextBox)control;
                textBoxValue.Text = SignalPaths.DRx.Signal_Path;
                textBoxValue.Focus();

                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 36, 1);
                textBoxValue = (TextBox)control;
                textBoxValue.Text = SignalPaths.DRx.Ant_Path;
                textBoxValue.Focus();

                control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 38, 1);
                textBoxValue = (TextBox)((StackPanel)control).Children[0];
                textBoxValue.Text = SignalPaths.DRx.PLL_ID;
                textBoxValue.Focus();

                RadioConfigureExpanderStatus.Tx0Expander = false;
                radio_Configure_Tx0_Expand_Click(null, null);
                // The Tx rows are filled only when the XML has a Tx path, but the Tx expander
                // handler above runs either way.
                if (SignalPaths.Tx != null)
                {
                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 4, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Tx.RFM_Device;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 5, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Tx.Signal_Path;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 6, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Tx.Ant_Path;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 8, 1);
                    textBoxValue = (TextBox)((StackPanel)control).Children[0];
                    textBoxValue.Text = SignalPaths.Tx.PLL_ID;
                    textBoxValue.Focus();

                    //Tx Band
                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 2, 1);
                    comboBoxValue = (ComboBox)control;
                    // This combo box is set to its first entry, not to BandSelectionIndex.
                    comboBoxValue.SelectedIndex = 0;
                }
                // Rx2 and Rx3 are filled only for LTE, and only when the XML includes them.
                if (SignalPaths.Rx2 != null && Technology == Constants.Technology.LTE)
                {
                    RadioConfigureExpanderStatus.Rx2Expander = false;
                    radio_Configure_Rx2_Expand_Click(null, null);

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 50, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Rx2.RFM_Device;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 51, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Rx2.Signal_Path;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 52, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Rx2.Ant_Path;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 54, 1);
                    textBoxValue = (TextBox)((StackPanel)control).Children[0];
                    textBoxValue.Text = SignalPaths.Rx2.PLL_ID;
                    textBoxValue.Focus();
                }
                if (SignalPaths.Rx3 != null && Technology == Constants.Technology.LTE)
                {
                    RadioConfigureExpanderStatus.Rx3Expander = false;
                    radio_Configure_Rx3_Expand_Click(null, null);

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 66, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Rx3.RFM_Device;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 67, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Rx3.Signal_Path;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 68, 1);
                    textBoxValue = (TextBox)control;
                    textBoxValue.Text = SignalPaths.Rx3.Ant_Path;
                    textBoxValue.Focus();

                    control = ControlFactory.GetControlFromGrid(grdRadioConfigProperties, 70, 1);
                    textBoxValue = (TextBox)((StackPanel)control).Children[0];
                    textBoxValue.Text = SignalPaths.Rx3.PLL_ID;
                    textBoxValue.Focus();
                }
            }

        }
    }
}
