using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using RALNOZA.QRCT.ModuleLib.Constants;
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Interaction logic for LTENonSignalingUserControl.xaml
    /// </summary>
    public partial class LTENonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        #region Load
        /// <summary>
        /// Restores the form from a saved PanelCollection. Each section runs only when its named
        /// panel is present, so a missing section keeps the form's current values. Values are read
        /// by numeric string keys ("1", "2", ...), so the key order must match the order used when
        /// the panel was saved. Any Convert failure, such as text that is not a number or is out of
        /// range for the target type, throws and stops the load partway. Sections already restored
        /// stay applied. The method returns true whenever it reaches the end.
        /// </summary>
        public bool LoadPanelState(PanelCollection pc)
        {
            panel AcquireDLSignalInPanel;
            AcquireDLSignalInPanel = pc.GetPanel("AcquireDLSignalIn");
            if (AcquireDLSignalInPanel != null)
            {
                // The band is stored in two places: the selector's ValueSelected gets the raw
                // string, and the combo box gets it as an int. Convert.ToInt32 throws if the saved
                // text is not a number.
                DlSignalBand.ValueSelected = AcquireDLSignalInPanel.GetValue("1");
                cmbAcqDlSigBand.SelectedValue = Convert.ToInt32(AcquireDLSignalInPanel.GetValue("1"));
                // The text box is bound to the AcquireDLSignalIn object before DlChannel is set,
                // so the restored channel shows through the binding.
                txbAcqDlSigChan.DataContext = AcquireDLSignalIn;
                // Convert.ToUInt32 throws on a negative value or text that is not a number. Unlike
                // the data path section, this section has no empty-string guard.
                AcquireDLSignalIn.DlChannel = Convert.ToUInt32(AcquireDLSignalInPanel.GetValue("2"));
            }

            panel StartDataPathInPanel;
            StartDataPathInPanel = pc.GetPanel("StartDataPathIn");
            if (StartDataPathInPanel != null)
            {
                // Each field is guarded by IsNullOrEmpty. An empty saved value leaves the current
                // setting alone instead of throwing in Convert.
                if (!string.IsNullOrEmpty(StartDataPathInPanel.GetValue("6")))
                {
                    cmbCallBox.SelectedValue = Convert.ToInt32(StartDataPathInPanel.GetValue("6"));
                }

                if (!string.IsNullOrEmpty(StartDataPathInPanel.GetValue("1")))
                {
                    // CRNTI is read as UInt16, so values above 65535 throw OverflowException.
                    StartDataPathIn.CRNTI = Convert.ToUInt16(StartDataPathInPanel.GetValue("1"));
                }
                if (!string.IsNullOrEmpty(StartDataPathInPanel.GetValue("4")))
                {
                    // The LCIDs and the max TX power are read as Byte, so any value above 255
                    // throws.
                    StartDataPathIn.DlLcid = Convert.ToByte(StartDataPathInPanel.GetValue("4"));
                }

                if (!string.IsNullOrEmpty(StartDataPathInPanel.GetValue("5")))
                {
                    StartDataPathIn.UlLcid = Convert.ToByte(StartDataPathInPanel.GetValue("5"));
                }

                if (!string.IsNullOrEmpty(StartDataPathInPanel.GetValue("2")))
                {
                    StartDataPathIn.NWSigValue = Convert.ToUInt16(StartDataPathInPanel.GetValue("2"));
                }

                if (!string.IsNullOrEmpty(StartDataPathInPanel.GetValue("3")))
                {
                    StartDataPathIn.UeMaxTxPowerLimit = Convert.ToByte(StartDataPathInPanel.GetValue("3"));
                }
            }

            panel ThroughputPanel;
            ThroughputPanel = pc.GetPanel("ThroughputIn");
            if (ThroughputPanel != null)
            {
                // Both text boxes are bound to ThroughputIn before Count and Timeout are assigned,
                // so the restored numbers appear in the form.
                txbTputCount.DataContext = this.ThroughputIn;
                txbTputTimeout.DataContext = this.ThroughputIn;
                // There is no empty check here. An empty or missing value makes Convert.ToUInt32
                // throw FormatException.
                ThroughputIn.Count = Convert.ToUInt32(ThroughputPanel.GetValue("1"));
                ThroughputIn.Timeout = Convert.ToUInt32(ThroughputPanel.GetValue("2"));
            }

            panel HandoverPanel;
            HandoverPanel = pc.GetPanel("HandoverIn");
            if (HandoverPanel != null)
            {
                // The handover channel is read as UInt16, while the acquire channel above is read
                // as UInt32. A value above 65535 throws here.
                cmbHandoverBand.SelectedValue = Convert.ToInt32(HandoverPanel.GetValue("1"));
                HandoverIn.DlChannel = Convert.ToUInt16(HandoverPanel.GetValue("2"));
            }

            panel SubframeConfigPanel;
            SubframeConfigPanel = pc.GetPanel("SubFrameConfigIn");
            if (SubframeConfigPanel != null)
            {
                // The subframe values are passed as raw strings to the selectors, with no empty
                // check.
                SubFrameAssign.ValueSelected = SubframeConfigPanel.GetValue("1");
                SubFramePattern.ValueSelected = SubframeConfigPanel.GetValue("2");
            }

            panel StartDataPathENHInPanel;
            StartDataPathENHInPanel = pc.GetPanel("StartDataPathENHIn");
            if (StartDataPathENHInPanel != null)
            {
                // The ENH data path uses the same keys 1 to 5 as the plain data path, but its call
                // box is stored under key "7", and key "6" holds the Rx chain count.
                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("7")))
                {
                    cmbEnhCallBox.SelectedValue = Convert.ToInt32(StartDataPathENHInPanel.GetValue("7"));
                }

                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("1")))
                {
                    StartDataPathENHIn.CRNTI = Convert.ToUInt16(StartDataPathENHInPanel.GetValue("1"));
                }
                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("4")))
                {
                    StartDataPathENHIn.DlLcid = Convert.ToByte(StartDataPathENHInPanel.GetValue("4"));
                }

                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("5")))
                {
                    StartDataPathENHIn.UlLcid = Convert.ToByte(StartDataPathENHInPanel.GetValue("5"));
                }

                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("2")))
                {
                    StartDataPathENHIn.NWSigValue = Convert.ToUInt16(StartDataPathENHInPanel.GetValue("2"));
                }

                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("3")))
                {
                    StartDataPathENHIn.UeMaxTxPowerLimit = Convert.ToByte(StartDataPathENHInPanel.GetValue("3"));
                }

                if (!string.IsNullOrEmpty(StartDataPathENHInPanel.GetValue("6")))
                {
					StartDataPathENHIn.NumberofRxchains = Convert.ToByte(StartDataPathENHInPanel.GetValue("6"));  
                }
            }

            panel ConfigureULWaveformInPanel;
            ConfigureULWaveformInPanel = pc.GetPanel("ConfigureULWaveformIn");
            if (ConfigureULWaveformInPanel != null)
            {
                // The waveform override, TX chain and MCS go to selectors as strings. StartRB and
                // NumRB are converted to Byte, so a value above 255 throws.
                if (!string.IsNullOrEmpty(ConfigureULWaveformInPanel.GetValue("1")))
                {
                    this.UlWaveformOverride.ValueSelected = ConfigureULWaveformInPanel.GetValue("1");
                }
                if (!string.IsNullOrEmpty(ConfigureULWaveformInPanel.GetValue("2")))
                {
                    this.UlWaveformTxChain.ValueSelected = ConfigureULWaveformInPanel.GetValue("2");
                }
                if (!string.IsNullOrEmpty(ConfigureULWaveformInPanel.GetValue("3")))
                {
                    this.ConfigureUlWaveformIn.StartRB = Convert.ToByte(ConfigureULWaveformInPanel.GetValue("3"));
                }
                if (!string.IsNullOrEmpty(ConfigureULWaveformInPanel.GetValue("4")))
                {
                    this.ConfigureUlWaveformIn.NumRB = Convert.ToByte(ConfigureULWaveformInPanel.GetValue("4"));
                }
                if (!string.IsNullOrEmpty(ConfigureULWaveformInPanel.GetValue("5")))
                {
                    this.UlWaveformMCS.ValueSelected = ConfigureULWaveformInPanel.GetValue("5");
                }
            }

            panel ConfigureULLevelInPanel;
            ConfigureULLevelInPanel = pc.GetPanel("ConfigureULLevelIn");
            if (ConfigureULLevelInPanel != null)
            {
                if (!string.IsNullOrEmpty(ConfigureULLevelInPanel.GetValue("1")))
                {
                    this.UlLevelTxChain.ValueSelected = ConfigureULLevelInPanel.GetValue("1");
                }
                if (!string.IsNullOrEmpty(ConfigureULLevelInPanel.GetValue("2")))
                {
                    // The level Mode and Level are bytes, so a negative saved value throws
                    // OverflowException.
                    this.ConfigureUlLevelIn.Mode = Convert.ToByte(ConfigureULLevelInPanel.GetValue("2"));
                }
                if (!string.IsNullOrEmpty(ConfigureULLevelInPanel.GetValue("3")))
                {
                    this.ConfigureUlLevelIn.Level = Convert.ToByte(ConfigureULLevelInPanel.GetValue("3"));
                }
            }

            panel DLLevelInPanel;
            DLLevelInPanel = pc.GetPanel("DLLevelIn");
            if (DLLevelInPanel != null)
            {
                if (!string.IsNullOrEmpty(DLLevelInPanel.GetValue("1")))
                {
                    this.DlLevelChain.ValueSelected = DLLevelInPanel.GetValue("1");
                }
            }

            panel DLLevelENHInPanel;
            DLLevelENHInPanel = pc.GetPanel("DLLevelENHIn");
            if (DLLevelENHInPanel != null)
            {
                if (!string.IsNullOrEmpty(DLLevelENHInPanel.GetValue("1")))
                {
                    // The ENH carrier comes before the chain. Both are passed as raw strings.
                    this.DlLevelENHCCarrier.ValueSelected = DLLevelENHInPanel.GetValue("1");
                }
                if (!string.IsNullOrEmpty(DLLevelENHInPanel.GetValue("2")))
                {
                    this.DlLevelENHChain.ValueSelected = DLLevelENHInPanel.GetValue("2");
                }
            }

            panel HDFddModeInPanel;
            HDFddModeInPanel = pc.GetPanel("HDFddModeIn");
            if (HDFddModeInPanel != null)
            {
                if (!string.IsNullOrEmpty(HDFddModeInPanel.GetValue("1")))
                {
                    this.HdFdd.ValueSelected = HDFddModeInPanel.GetValue("1");
                }
            }

            panel S11MagInPanel;
            S11MagInPanel = pc.GetPanel("S11MagIn");
            if (S11MagInPanel != null)
            {
                if (!string.IsNullOrEmpty(S11MagInPanel.GetValue("1")))
                {
                    // Technology is set on the view model, but the carrier goes through the S11
                    // magnitude control's own selector.
                    this.S11MagIn.Technology = Convert.ToByte(S11MagInPanel.GetValue("1"));
                }
                if (!string.IsNullOrEmpty(S11MagInPanel.GetValue("2")))
                {
                    this.S11MagCtrl.Carrier.ValueSelected = S11MagInPanel.GetValue("2");
                }
            }

            // Removes every Rx chain column except the first, which holds the labels. This leaves
            // one column per carrier and prevents duplicate columns when the state is loaded more
            // than once. If the grid ever has zero columns, the loop never ends.
            while (grdRxChainProperties.ColumnDefinitions.Count != 1)
            {
                RemoveRxChainProperties();
            }
            // At most five carriers are restored, using the panels "RxChainProperties_0" through
            // "RxChainProperties_4". A gap in the numbering is skipped, so later carriers move
            // into lower column and list positions.
            for (int iPanelCount = 0; iPanelCount < 5; iPanelCount++)
            {
                // The S11MagInPanel variable is reused here to hold each Rx chain panel.
                S11MagInPanel = pc.GetPanel("RxChainProperties_" + iPanelCount);
                if (S11MagInPanel != null)
                {
                    // A new column is added before its controls are looked up. The lookups below
                    // assume that carrier i is in grid column i + 1, which holds only when no
                    // index was skipped.
                    AddRxChainProperties();
                    UIElement uiElement = new UIElement();
                    for (int iControlCount = 0; iControlCount <= 5; iControlCount++)
                    {
                        // Keys 0 and 2 to 5 are check boxes. Only the exact string "1" means
                        // checked; any other value, including an empty string, clears the box. Key
                        // 0 is the carrier-select box in row 1, and keys 2 to 5 are Rx0 to Rx3 in
                        // rows 3 to 6. The row is always the key plus one.
                        if (iControlCount == 0 || iControlCount == 2 || iControlCount == 3 || iControlCount == 4 || iControlCount == 5)
                        {
                            if (iControlCount == 0)
                            {
                                uiElement = ControlFactory.GetControlFromGrid(grdRxChainProperties, iControlCount + 1, iPanelCount + 1);
                                CheckBox rxSelectCheckBox = (CheckBox)uiElement;
                                if (S11MagInPanel.GetValue(Convert.ToString(iControlCount)) == "1")
                                {
                                    rxSelectCheckBox.IsChecked = true;
                                    // The per-carrier model stores these flags as the strings
                                    // "true"/"false", not as bools, and the model is kept in step
                                    // with the check box.
                                    RxChainPropertiesPerCarrier[iPanelCount].SelectCarrier = "true";
                                }
                                else
                                {
                                    rxSelectCheckBox.IsChecked = false;
                                    RxChainPropertiesPerCarrier[iPanelCount].SelectCarrier = "false";
                                }
                            }
                            if (iControlCount == 2)
                            {
                                uiElement = ControlFactory.GetControlFromGrid(grdRxChainProperties, iControlCount + 1, iPanelCount + 1);
                                CheckBox cmbRx0 = (CheckBox)uiElement;
                                if (S11MagInPanel.GetValue(Convert.ToString(iControlCount)) == "1")
                                {
                                    cmbRx0.IsChecked = true;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx0 = "true";
                                }
                                else
                                {
                                    cmbRx0.IsChecked = false;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx0 = "false";
                                }
                            }
                            if (iControlCount == 3)
                            {
                                uiElement = ControlFactory.GetControlFromGrid(grdRxChainProperties, iControlCount + 1, iPanelCount + 1);
                                CheckBox cmbRx1 = (CheckBox)uiElement;
                                if (S11MagInPanel.GetValue(Convert.ToString(iControlCount)) == "1")
                                {
                                    cmbRx1.IsChecked = true;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx1 = "true";
                                }
                                else
                                {
                                    cmbRx1.IsChecked = false;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx1 = "false";
                                }
                            }
                            if (iControlCount == 4)
                            {
                                uiElement = ControlFactory.GetControlFromGrid(grdRxChainProperties, iControlCount + 1, iPanelCount + 1);
                                CheckBox cmbRx2 = (CheckBox)uiElement;
                                if (S11MagInPanel.GetValue(Convert.ToString(iControlCount)) == "1")
                                {
                                    cmbRx2.IsChecked = true;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx2 = "true";
                                }
                                else
                                {
                                    cmbRx2.IsChecked = false;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx2 = "false";
                                }
                            }
                            if (iControlCount == 5)
                            {
                                uiElement = ControlFactory.GetControlFromGrid(grdRxChainProperties, iControlCount + 1, iPanelCount + 1);
                                CheckBox cmbRx3 = (CheckBox)uiElement;
                                if (S11MagInPanel.GetValue(Convert.ToString(iControlCount)) == "1")
                                {
                                    cmbRx3.IsChecked = true;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx3 = "true";
                                }
                                else
                                {
                                    cmbRx3.IsChecked = false;
                                    RxChainPropertiesPerCarrier[iPanelCount].Rx3 = "false";
                                }
                            }
                        }
                        // Key 1 is the carrier combo box in row 2. An empty value leaves the combo
                        // box and the model unchanged.
                        if (iControlCount == 1)
                        {
                            String str = S11MagInPanel.GetValue(Convert.ToString(iControlCount));
                            if(str!="")
                            {
                                if (iControlCount == 1)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdRxChainProperties, iControlCount + 1, iPanelCount + 1);
                                    RxChainPropertiesPerCarrier[iPanelCount].Carrier.ItemSelected = str;
                                }
                                ComboBox cmbCarrier = (ComboBox)uiElement;
                                cmbCarrier.SelectedValue = str;
                            }                                
                        }
                    }
                }
            }

            // The version-1 uplink CA data takes priority. The V2 panels are read only when
            // "LTEUlcaNsMultiSccProperties_0" is missing, so a state holding both restores only
            // version 1. cmbUlDlVersion index 0 selects version 1.
            if (pc.GetPanel("LTEUlcaNsMultiSccProperties_0") != null)
            {
                cmbUlDlVersion.SelectedIndex = 0;

                // The uplink CA grid is cleared down to its label column before the saved carriers
                // are added back.
                while (grdUlcaProperties.ColumnDefinitions.Count != 1)
                {
                    RemoveUlcaCarrier();
                }
                for (int iPanelCount = 0; iPanelCount < 5; iPanelCount++)
                {
                    panel LTEUlcaNsMultiSccInPanel = pc.GetPanel("LTEUlcaNsMultiSccProperties_" + iPanelCount);
                    if (LTEUlcaNsMultiSccInPanel != null)
                    {
                        AddUlcaCarrier();
                        // Rows 3 and 4 are dimmed in every column, including the label column.
                        // These rows appear to hold fields that the version-1 layout does not use.
                        ControlFactory.GetControlFromGrid(grdUlcaProperties, 3, 0).Opacity = 0.5;
                        ControlFactory.GetControlFromGrid(grdUlcaProperties, 4, 0).Opacity = 0.5;
                        for (int i = 1; i < grdUlcaProperties.ColumnDefinitions.Count; ++i)
                        {
                            ControlFactory.GetControlFromGrid(grdUlcaProperties, 3, i).Opacity = 0.5;
                            ControlFactory.GetControlFromGrid(grdUlcaProperties, 4, i).Opacity = 0.5;
                        }
                        // The version-1 list is filled with copies made from the V2 list, which is
                        // rebuilt for each restored carrier. Band and UlBandwidth are copied as
                        // the same selector objects, so setting ValueSelected on one list also
                        // changes the other.
                        foreach (LTEUlcaNsMultiSccV2Properties lTEUlcaNsMultiSccV2Properties in LteUlcaNsMultiSccV2PropertiesPerCarrier)
                        {
                            LTEUlcaNsMultiSccProperties lTEUlcaNsMultiSccProperties = new LTEUlcaNsMultiSccProperties
                            {
                                Band = lTEUlcaNsMultiSccV2Properties.Band,
                                DlChannel = lTEUlcaNsMultiSccV2Properties.DlChannel,
                                UlBandwidth = lTEUlcaNsMultiSccV2Properties.UlBandwidth,
                                UlChannel = lTEUlcaNsMultiSccV2Properties.UlChannel,
                                CRNTI = lTEUlcaNsMultiSccV2Properties.CRNTI,
                                UlLcid = lTEUlcaNsMultiSccV2Properties.UlLcid,
                                MaxTxPower = lTEUlcaNsMultiSccV2Properties.MaxTxPower,
                                NsValue = lTEUlcaNsMultiSccV2Properties.NsValue
                            };
                            LteUlcaNsMultiSccPropertiesPerCarrier.Add(lTEUlcaNsMultiSccProperties);
                        }
                        UIElement uiElement = new UIElement();
                        for (int iControlCount = 0; iControlCount <= 9; iControlCount++)
                        {
                            // The keys run 0 to 9. Key 0 is the band, key 2 is the UL bandwidth,
                            // keys 1 and 3 to 7 are numeric text boxes, and keys 8 and 9 are the
                            // DL/UL carrier masks. The masks are shared text boxes, so the last
                            // carrier's values win.
                            var value = LTEUlcaNsMultiSccInPanel.GetValue(iControlCount.ToString());
                            if (iControlCount == 0)
                            {
                                if (iControlCount == 0)
                                {
                                    String str = LTEUlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                                    if(str!="")
                                    {
                                        if (iControlCount == 0)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, 1, iPanelCount + 1);
                                            LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].Band.ValueSelected = str;
                                            LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].Band.ValueSelected = str;
                                        }
                                        ComboBox cmbBand = (ComboBox)uiElement;
                                        cmbBand.SelectedValue = str;
                                    }                                    
                                }
                            }
                            else if (iControlCount == 1 || iControlCount == 3 || iControlCount == 4 || iControlCount == 5 || iControlCount == 6 || iControlCount == 7)
                            {
                                // IsNullOrWhiteSpace skips blank numeric fields, so Convert never
                                // sees them and the text box keeps its default.
                                if (!String.IsNullOrWhiteSpace(value))
                                {
                                    if (iControlCount == 1)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].DlChannel = Convert.ToUInt32(value);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].DlChannel = Convert.ToUInt32(value);
                                    }
                                    else if (iControlCount == 3)
                                    {
                                        // Version-1 keys 3 to 7 are placed at row key + 3, which
                                        // skips rows 3 to 5 of the shared layout. Key 3 (UL
                                        // channel) therefore goes to row 6, and key 7 (NS value)
                                        // to row 10.
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 3, iPanelCount + 1);
                                        LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].UlChannel = Convert.ToUInt32(value);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].UlChannel = Convert.ToUInt32(value);
                                    }
                                    else if (iControlCount == 4)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 3, iPanelCount + 1);
                                        // The value is written to both the version-1 and V2
                                        // carrier lists so that either version view shows the
                                        // restored values.
                                        LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].CRNTI = Convert.ToUInt16(value);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].CRNTI = Convert.ToUInt16(value);
                                    }
                                    else if (iControlCount == 5)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 3, iPanelCount + 1);
                                        LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].UlLcid = Convert.ToByte(value);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].UlLcid = Convert.ToByte(value);
                                    }
                                    else if (iControlCount == 6)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 3, iPanelCount + 1);
                                        LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].MaxTxPower = Convert.ToByte(value);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].MaxTxPower = Convert.ToByte(value);
                                    }
                                    else if (iControlCount == 7)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 3, iPanelCount + 1);
                                        LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].NsValue = Convert.ToByte(value);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].NsValue = Convert.ToByte(value);
                                    }
                                    TextBox txbValue = (TextBox)uiElement;
                                    txbValue.Text = value;
                                }
                            }
                            else if (iControlCount == 2)
                            {
                                String str = LTEUlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                                if(str!="")
                                {
                                    // The version-1 UL bandwidth combo box is in row 5 (key 2 +
                                    // 3). In the V2 layout, row 5 is where UL bandwidth also sits
                                    // (key 4 + 1).
                                    uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 3, iPanelCount + 1);
                                    LteUlcaNsMultiSccPropertiesPerCarrier[iPanelCount].UlBandwidth.ValueSelected = str;
                                    LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].UlBandwidth.ValueSelected = str;
                                    ComboBox cmbBand = (ComboBox)uiElement;
                                    cmbBand.SelectedValue = str;
                                }                                
                            }
                            else if (iControlCount == 8)
                            {
                                // The masks are written even when empty, which clears any mask
                                // text left from before.
                                txbDlCarrierMask.Text = value;
                            }
                            else if (iControlCount == 9)
                            {
                                txbUlCarrierMask.Text = value;
                            }
                        }
                    }
                }
            }
            else
            {
                if (pc.GetPanel("LTEUlcaNsMultiSccV2Properties_0") != null)
                {
                    // cmbUlDlVersion index 1 selects the V2 layout, which is used only when no
                    // version-1 panels were saved.
                    cmbUlDlVersion.SelectedIndex = 1;

                    while (grdUlcaProperties.ColumnDefinitions.Count != 1)
                    {
                        RemoveUlcaCarrier();
                    }
                    for (int iPanelCount = 0; iPanelCount < 5; iPanelCount++)
                    {
                        panel LTEUlcaNsMultiSccInPanel = pc.GetPanel("LTEUlcaNsMultiSccV2Properties_" + iPanelCount);
                        if (LTEUlcaNsMultiSccInPanel != null)
                        {
                            AddUlcaCarrier();
                            UIElement uiElement = new UIElement();
                            // V2 uses keys 0 to NUM_ULCA_V2_PROPERTIES + 1. The last two keys are
                            // the DL and UL carrier masks, and each other key is placed at row key
                            // + 1.
                            for (int iControlCount = 0; iControlCount <= NUM_ULCA_V2_PROPERTIES + 1; iControlCount++)
                            {
                                if (iControlCount == 0)
                                {
                                    if (iControlCount == 0)
                                    {
                                        var str = LTEUlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                                        if (iControlCount == 0)
                                        {
                                            uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, 1, iPanelCount + 1);
                                            // Unlike version 1, V2 sets the band and bandwidth
                                            // values with no empty check. An empty string is
                                            // passed straight to the selector and the combo box.
                                            LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].Band.ValueSelected = str;
                                        }
                                        ComboBox cmbBand = (ComboBox)uiElement;
                                        cmbBand.SelectedValue = str;
                                    }
                                }
                                else if (iControlCount == 1 || iControlCount == 3 || iControlCount == 5 || iControlCount == 6 ||
                                    iControlCount == 7 || iControlCount == 8 || iControlCount == 9 || iControlCount == NUM_ULCA_V2_PROPERTIES || iControlCount == NUM_ULCA_V2_PROPERTIES + 1)
                                {
                                    // No blank check is made here. An empty numeric value makes
                                    // Convert throw, which stops the rest of the load, including
                                    // the downlink CA grid.
                                    var value = LTEUlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                                    if (iControlCount == 1)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].DlChannel = Convert.ToUInt32(value);
                                    }
                                    if (iControlCount == 3)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].NumRxChain = Convert.ToByte(value);
                                    }
                                    if (iControlCount == 5)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].UlChannel = Convert.ToUInt32(value);
                                    }
                                    if (iControlCount == 6)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].CRNTI = Convert.ToUInt16(value);
                                    }
                                    if (iControlCount == 7)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].UlLcid = Convert.ToByte(value);
                                    }
                                    if (iControlCount == 8)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].MaxTxPower = Convert.ToByte(value);
                                    }
                                    if (iControlCount == 9)
                                    {
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].NsValue = Convert.ToByte(value);
                                    }
                                    if (iControlCount == NUM_ULCA_V2_PROPERTIES)
                                    {
                                        txbDlCarrierMask.Text = value;
                                    }
                                    if (iControlCount == NUM_ULCA_V2_PROPERTIES + 1)
                                    {
                                        txbUlCarrierMask.Text = value;
                                    }
                                    // Only keys below NUM_ULCA_V2_PROPERTIES are grid text boxes.
                                    // The two mask keys are handled above, and this guard keeps
                                    // the mask values from being written into a grid cell.
                                    if (iControlCount < NUM_ULCA_V2_PROPERTIES)
                                    {
                                        TextBox txbValue = (TextBox)uiElement;
                                        txbValue.Text = value;
                                    }
                                }
                                else if (iControlCount == 2)
                                {
                                    {
                                        var value = LTEUlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].DlBandwidth.ValueSelected = value;
                                        ComboBox cmbBand = (ComboBox)uiElement;
                                        cmbBand.SelectedValue = value;
                                    }
                                }
                                else if (iControlCount == 4)
                                {
                                    {
                                        var value = LTEUlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                                        uiElement = ControlFactory.GetControlFromGrid(grdUlcaProperties, iControlCount + 1, iPanelCount + 1);
                                        LteUlcaNsMultiSccV2PropertiesPerCarrier[iPanelCount].UlBandwidth.ValueSelected = value;
                                        ComboBox cmbBand = (ComboBox)uiElement;
                                        cmbBand.SelectedValue = value;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The downlink CA grid is always rebuilt, whether or not any DL CA panels exist. If
            // none were saved, only the label column remains.
            while (grdDlcaProperties.ColumnDefinitions.Count != 1)
            {
                RemoveDlcaCarrier();
            }
            for (int iPanelCount = 0; iPanelCount < 5; iPanelCount++)
            {
                panel LTEDlcaNsMultiSccInPanel = pc.GetPanel("LTEDlcaNsMultiSccProperties_" + iPanelCount);
                if (LTEDlcaNsMultiSccInPanel != null)
                {
                    AddDlcaCarrier();
                    UIElement uiElement = new UIElement();
                    // Keys 0 to 2 are used: band in row 1, EARFCN in row 2, and the carrier config
                    // text. Keys 3 to 5 are read by no branch.
                    for (int iControlCount = 0; iControlCount <= 5; iControlCount++)
                    {
                        if (iControlCount == 0)
                        {
                            String str = LTEDlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                            if(str!="")
                            {
                                if (iControlCount == 0)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdDlcaProperties, iControlCount + 1, iPanelCount + 1);
                                    // The band is set through ItemSelected, while the UL CA band
                                    // uses ValueSelected.
                                    LteDlcaNsMultiSccPropertiesPerCarrier[iPanelCount].Band.ItemSelected = str;
                                }
                                ComboBox cmbBand = (ComboBox)uiElement;
                                cmbBand.SelectedValue = str;
                            }                            
                        }
                        else if (iControlCount == 1)
                        {
                            String str = LTEDlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));                            
                            if(str!="")
                            {
                                if (iControlCount == 1)
                                {
                                    uiElement = ControlFactory.GetControlFromGrid(grdDlcaProperties, iControlCount + 1, iPanelCount + 1);
                                    LteDlcaNsMultiSccPropertiesPerCarrier[iPanelCount].EARFCN = Convert.ToUInt32(str);
                                }
                                TextBox txbValue = (TextBox)uiElement;
                                txbValue.Text = str;
                            }
                        }
                        else if (iControlCount == 2)
                        {
                            var value = LTEDlcaNsMultiSccInPanel.GetValue(Convert.ToString(iControlCount));
                            // txbCarrierCfg is one shared box. Each carrier overwrites it, so the
                            // last restored carrier's value is kept.
                            txbCarrierCfg.Text = value;
                        }
                    }
                }
            }
            return true;
        }
         
        #endregion

        #region iComm
        #region DataMembers

#if false // declared in LTENonSignalingUserControl.xaml.cs, which is built
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
#endif

        /// <summary>
        /// Always returns false, so no message is ever reported as handled by this control.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool ret = false;

            return ret;
        }

        #endregion
        #endregion
        public IEnumerable<QRCTChipType> SupportedChips
        {
            get
            {
                // Reports support for all chipsets as one ALL_CHIPSETS entry, not as a list of
                // individual chips.
                return new List<QRCTChipType> { QRCTChipType.ALL_CHIPSETS };
            }
        }

        public void OnMessage(PanelMessages message)
        {
        }
    }
}
