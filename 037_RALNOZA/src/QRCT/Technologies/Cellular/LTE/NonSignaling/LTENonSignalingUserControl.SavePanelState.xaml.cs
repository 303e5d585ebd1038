using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    public partial class LTENonSignalingUserControl : UserControl, ISubscriber<PanelMessages>, ICommunication
    {

#if false // repeats the declarations of LTENonSignalingUserControl.xaml.cs, which are built
        #region GenericChain

        /// <summary>
        /// Accessor to UlWaveformOverride Property
        /// </summary>
        private QComboBoxViewModel UlWaveformOverride { get; set; }

        /// <summary>
        /// Accessor to UlWaveformTxChain Property
        /// </summary>
        private QComboBoxViewModel UlWaveformTxChain { get; set; }

        /// <summary>
        /// Accessor to UlWaveformMCS Property
        /// </summary>
        private QComboBoxViewModel UlWaveformMCS { get; set; }

        /// <summary>
        /// Accessor to ConfigureUlWaveformIn Property
        /// </summary>
        private ConfigureULWaveformIn ConfigureUlWaveformIn { get; set; }

        /// <summary>
        /// Accessor to UlLevelTxChain Property
        /// </summary>
        private QComboBoxViewModel UlLevelTxChain { get; set; }

        /// <summary>
        /// Accessor to ConfigureUlLevelIn Property
        /// </summary>
        private ConfigureULLevelIn ConfigureUlLevelIn { get; set; }

        /// <summary>
        /// Accessor to DlLevelChain Property
        /// </summary>
        private QComboBoxViewModel DlLevelChain { get; set; }

        /// <summary>
        /// Accessor to DlLevelIn Property
        /// </summary>
        private DLLevelIn DlLevelIn { get; set; }

        /// <summary>
        /// Accessor to DLLevelENHIn Property
        /// </summary>
        private DLLevelENHIn DLLevelENHIn { get; set; }

        /// <summary>
        /// Accessor to DlLevelENHCCarrier Property
        /// </summary>
        private QComboBoxViewModel DlLevelENHCCarrier { get; set; }

        /// <summary>
        /// Accessor to DlLevelENHChain Property
        /// </summary>
        private QComboBoxViewModel DlLevelENHChain { get; set; }

        /// <summary>
        /// Accessor to Carrier Property
        /// </summary>
        private QComboBoxViewModel Carrier { get; set; }

        /// <summary>
        /// Accessor to HdFdd Property
        /// </summary>
        private QComboBoxViewModel HdFdd { get; set; }

        /// <summary>
        /// Accessor to RxChainPropertiesPerCarrier Property
        /// </summary>
        private List<RxChainProperties> RxChainPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Accessor to S11MagIn Property
        /// </summary>
        private S11MagIn S11MagIn { get; set; }

        #endregion

        #region Acquire DL and Modulation

        /// <summary>
        /// Accessor to DlSignalBand Property
        /// </summary>
        private QComboBoxViewModel DlSignalBand { get; set; }

        /// <summary>
        /// Accessor to AcquireDLSignalIn Property
        /// </summary>
        private AcquireDLSignalIn AcquireDLSignalIn { get; set; }

        /// <summary>
        /// Accessor to StartDataPathIn Property
        /// </summary>
        private StartDataPathIn StartDataPathIn { get; set; }

        #endregion

        #region Throughput

        /// <summary>
        /// Accessor to ThroughputIn Property
        /// </summary>
        private ThroughputIn ThroughputIn { get; set; }

        #endregion

        #region Handover

        /// <summary>
        /// Accessor to HandoverBand Property
        /// </summary>
        private QComboBoxViewModel HandoverBand { get; set; }

        /// <summary>
        /// Accessor to HandoverIn Property
        /// </summary>
        private HandoverIn HandoverIn { get; set; }

        #endregion

        #region LTE_TDD

        /// <summary>
        /// Accessor to SubFrameAssign Property
        /// </summary>
        private QComboBoxViewModel SubFrameAssign { get; set; }

        /// <summary>
        /// Accessor to SubFramePattern Property
        /// </summary>
        private QComboBoxViewModel SubFramePattern { get; set; }

        /// <summary>
        /// Accessor to SubFrameConfigIn Property
        /// </summary>
        private SubFrameConfigIn SubFrameConfigIn { get; set; }

        #endregion

        #region LTE_ENH

        /// <summary>
        /// Accessor to StartDataPathENHIn Property
        /// </summary>

        private StartDataPathENHIn StartDataPathENHIn { get; set; }

        #endregion

        #region HDFDD

        /// <summary>
        /// Accessor to HDFddModeIn Property
        /// </summary>
        private HDFddModeIn HDFddModeIn { get; set; }

        #endregion

        #region UlCa

        /// <summary>
        /// Accessor to LteUlcaNsMultiSccPropertiesPerCarrier Property
        /// </summary>
        private List<LTEUlcaNsMultiSccProperties> LteUlcaNsMultiSccPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Accessor to LteUlcaNsMultiSccV2PropertiesPerCarrier Property
        /// </summary>
        private List<LTEUlcaNsMultiSccV2Properties> LteUlcaNsMultiSccV2PropertiesPerCarrier { get; set; }

        #endregion

        #region DlCa
        /// <summary>
        /// Accessor to LteDlcaNsMultiSccPropertiesPerCarrier Property
        /// </summary>
        private List<LTEDlcaNsMultiSccProperties> LteDlcaNsMultiSccPropertiesPerCarrier { get; set; }

        #endregion
#endif

        #region Save Restore Functionalities
        /// <summary>
        /// Builds the saved state of the panel: one named panel per command input, then one indexed
        /// panel per carrier for receive chains, uplink CA and downlink CA. The combo box values
        /// are copied into each input object before it is serialized, so the saved values follow
        /// the current UI selection rather than what the input object last held.
        /// </summary>
        public PanelCollection SavePanelState()
        {
            // One counter is passed by ref through every Prepare call in this method, so it keeps
            // accumulating across all sections instead of restarting at zero for each command.
            int storeRfDebugCount = 0;
            PanelCollection pc = new PanelCollection();

            //Acquire DL
            List<List<PropertySet>> RfDebugPropertyList = new List<List<PropertySet>>();
            // Convert.ToByte on the view model text throws FormatException when the text is not
            // numeric and OverflowException when it is outside 0..255. Either exception ends the
            // whole save, and no partial collection is returned.
            AcquireDLSignalIn.Band = Convert.ToByte(DlSignalBand.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, AcquireDLSignalIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(AcquireDLSignalIn));
            // The same list is reused for every section. Without this clear, the next
            // AppendProperties call would write this section's properties again under the next
            // type's name.
            RfDebugPropertyList.Clear();

            //StartDataPath
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, StartDataPathIn, ref storeRfDebugCount);
            // Both checks are needed. When SelectionBoxItem is null, `?.ToString()` yields null,
            // and null != "" is true, so the second test is what keeps the cast below from running
            // on null.
            if (cmbCallBox.SelectionBoxItem?.ToString() != "" && cmbCallBox.SelectionBoxItem != null)
            {
                PropertySet callBoxTraffic = new PropertySet();
                callBoxTraffic.PropType = 6;
                // This cast assumes that a non-empty selection is always a QComboBoxItem. Its
                // ValueMember must convert to Int64, or the save throws.
                callBoxTraffic.PropValue = Convert.ToInt64(((QComboBoxItem)cmbCallBox.SelectionBoxItem).ValueMember);
                // This appends the call box value to the first generated property list under key
                // 6. It relies on the Prepare call having produced at least one list; with an
                // empty list, [0] throws.
                RfDebugPropertyList[0].Add(callBoxTraffic);
            }
            AppendProperties(pc, RfDebugPropertyList, typeof(StartDataPathIn));
            RfDebugPropertyList.Clear();

            //Throughput
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, ThroughputIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(ThroughputIn));
            RfDebugPropertyList.Clear();

            //Handover

            HandoverIn.Band = Convert.ToByte(HandoverBand.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, HandoverIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(HandoverIn));
            RfDebugPropertyList.Clear();

            //SubFrameConfig
            SubFrameConfigIn.Assign = Convert.ToByte(SubFrameAssign.ToString());
            SubFrameConfigIn.Pattern = Convert.ToByte(SubFramePattern.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, SubFrameConfigIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(SubFrameConfigIn));
            RfDebugPropertyList.Clear();

            //StartDataPath ENH
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, StartDataPathENHIn, ref storeRfDebugCount); 
            if (cmbEnhCallBox.SelectionBoxItem?.ToString() != "" && cmbEnhCallBox.SelectionBoxItem != null)
            {
                PropertySet callBoxEHNTraffic = new PropertySet();
                // This uses key 7, not the 6 used for the plain data path, so the two call box
                // selections stay under separate keys.
                callBoxEHNTraffic.PropType = 7;
                callBoxEHNTraffic.PropValue = Convert.ToInt64(((QComboBoxItem)cmbEnhCallBox.SelectionBoxItem).ValueMember);
                // This has the same first-list dependency as the plain data path call box above.
                RfDebugPropertyList[0].Add(callBoxEHNTraffic);
            }
            AppendProperties(pc, RfDebugPropertyList, typeof(StartDataPathENHIn));
            RfDebugPropertyList.Clear();

            //ConfigureULWaveform
            ConfigureUlWaveformIn.Override = Convert.ToByte(UlWaveformOverride.ToString());
            ConfigureUlWaveformIn.TxChain = Convert.ToByte(UlWaveformTxChain.ToString());
            ConfigureUlWaveformIn.MCS = Convert.ToByte(UlWaveformMCS.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, ConfigureUlWaveformIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(ConfigureULWaveformIn));
            RfDebugPropertyList.Clear();

            //ConfigureULLevel
            ConfigureUlLevelIn.TxChain = Convert.ToByte(UlLevelTxChain.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, ConfigureUlLevelIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(ConfigureULLevelIn));
            RfDebugPropertyList.Clear();

            //DlLevel
            DlLevelIn.DlLevelChain = Convert.ToByte(DlLevelChain.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, DlLevelIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(DLLevelIn));
            RfDebugPropertyList.Clear();

            //DlLevelEnh
            DLLevelENHIn.Carrier = Convert.ToByte(DlLevelENHCCarrier.ToString());
            DLLevelENHIn.Chain = Convert.ToByte(DlLevelENHChain.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, DLLevelENHIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(DLLevelENHIn));
            RfDebugPropertyList.Clear();

            //HdFdd
            HDFddModeIn.FddMode = Convert.ToByte(HdFdd.ToString());
            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, HDFddModeIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(HDFddModeIn));
            RfDebugPropertyList.Clear();

            //S11MAG
            S11MagIn.Carrier = Convert.ToByte(S11MagCtrl.Carrier.ToString());
            // Enum.Parse throws when Technology is not a defined name of S11MagTechnology.
            // Convert.ToByte then takes the enum's underlying numeric value, which must fit in a
            // byte.
            S11MagIn.Technology = Convert.ToByte(Enum.Parse(typeof(Constants.S11MagTechnology), Technology));

            RFTestUtilities.PrepareRfDebugCommandByteArray_V3(RfDebugPropertyList, S11MagIn, ref storeRfDebugCount);
            AppendProperties(pc, RfDebugPropertyList, typeof(S11MagIn));
            RfDebugPropertyList.Clear();

            //RxChainPropertiesPerCarrier

            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(RfDebugPropertyList, RxChainPropertiesPerCarrier, ref storeRfDebugCount);
            // There is one panel per carrier, named with its index, for example
            // "RxChainProperties_0" and "RxChainProperties_1". Unlike AppendProperties, the index
            // keeps panel names unique.
            for (int i = 0; i < RfDebugPropertyList.Count; i++)
            {
                List<PropertySet> PropertySetList = RfDebugPropertyList[i];
                panel panel = new panel("RxChainProperties" + "_" + i);
                for (int j = 0; j < PropertySetList.Count; j++)
                {
                    panel.Add_UIData(PropertySetList[j].PropType.ToString(), PropertySetList[j].PropValue.ToString());
                }
                // These flags are written after the generated entries and stored as "0" or "1"
                // under keys 0 and 2 to 5. Indexing RxChainPropertiesPerCarrier[i] assumes that
                // the Prepare call produced exactly one list per element of that list.
                panel.Add_UIData("0", Convert.ToInt32(Convert.ToBoolean(RxChainPropertiesPerCarrier[i].SelectCarrier)).ToString());
                panel.Add_UIData("2", Convert.ToInt32(Convert.ToBoolean(RxChainPropertiesPerCarrier[i].Rx0)).ToString());
                panel.Add_UIData("3", Convert.ToInt32(Convert.ToBoolean(RxChainPropertiesPerCarrier[i].Rx1)).ToString());
                panel.Add_UIData("4", Convert.ToInt32(Convert.ToBoolean(RxChainPropertiesPerCarrier[i].Rx2)).ToString());
                panel.Add_UIData("5", Convert.ToInt32(Convert.ToBoolean(RxChainPropertiesPerCarrier[i].Rx3)).ToString());
                pc.Add_Panel(panel);

            }
            RfDebugPropertyList.Clear();

            // UlCa properties - legacy or V2 layout depending on the selected version
            string propertyName = "";
            // Selection index 0 saves the legacy layout, and any other index saves V2. Only the
            // layout chosen at save time ends up in the collection.
            if (cmbUlDlVersion.SelectedIndex == 0)
            {
                // The legacy list is rebuilt from the V2 list on every save, so it always mirrors
                // the current V2 entries. Any edits held only in the legacy list are discarded
                // here.
                LteUlcaNsMultiSccPropertiesPerCarrier.Clear();
                foreach (var item in LteUlcaNsMultiSccV2PropertiesPerCarrier)
                {
                    // Only these eight fields carry over to the legacy layout. Fields that exist
                    // only in V2 are not saved when the legacy layout is selected.
                    LTEUlcaNsMultiSccProperties ltelegacy = new LTEUlcaNsMultiSccProperties
                    {
                        Band = item.Band,
                        DlChannel = item.DlChannel,
                        UlBandwidth = item.UlBandwidth,
                        UlChannel = item.UlChannel,
                        CRNTI = item.CRNTI,
                        UlLcid = item.UlLcid,
                        MaxTxPower = item.MaxTxPower,
                        NsValue = item.NsValue,
                    };
                    LteUlcaNsMultiSccPropertiesPerCarrier.Add(ltelegacy);
                }

                RFTestUtilities.PrepareRfDebugCommandByteArray_V2(RfDebugPropertyList, LteUlcaNsMultiSccPropertiesPerCarrier, ref storeRfDebugCount);
                propertyName = "LTEUlcaNsMultiSccProperties" + "_";
                for (int i = 0; i < RfDebugPropertyList.Count; i++)
                {
                    List<PropertySet> PropertySetList = RfDebugPropertyList[i];
                    panel panel = new panel(propertyName + i);
                    for (int j = 0; j < PropertySetList.Count; j++)
                    {
                        panel.Add_UIData(PropertySetList[j].PropType.ToString(), PropertySetList[j].PropValue.ToString());
                    }
                    // In the legacy layout the carrier masks are stored under keys 8 and 9. In the
                    // V2 layout they are stored under 10 and 11. A restore has to use the key set
                    // that matches the panel name prefix.
                    panel.Add_UIData("8", txbDlCarrierMask.Text);
                    panel.Add_UIData("9", txbUlCarrierMask.Text);
                    pc.Add_Panel(panel);
                }
                RfDebugPropertyList.Clear();
            }
            else
            {
                RFTestUtilities.PrepareRfDebugCommandByteArray_V2(RfDebugPropertyList, LteUlcaNsMultiSccV2PropertiesPerCarrier, ref storeRfDebugCount);
                propertyName = "LTEUlcaNsMultiSccV2Properties" + "_";
                for (int i = 0; i < RfDebugPropertyList.Count; i++)
                {
                    List<PropertySet> PropertySetList = RfDebugPropertyList[i];
                    panel panel = new panel(propertyName + i);
                    for (int j = 0; j < PropertySetList.Count; j++)
                    {
                        panel.Add_UIData(PropertySetList[j].PropType.ToString(), PropertySetList[j].PropValue.ToString());
                    }
                    // The V2 layout stores the masks under keys 10 and 11. The same text box
                    // values are repeated in every carrier panel.
                    panel.Add_UIData("10", txbDlCarrierMask.Text);
                    panel.Add_UIData("11", txbUlCarrierMask.Text);
                    pc.Add_Panel(panel);
                }
                RfDebugPropertyList.Clear();
            }
            RfDebugPropertyList.Clear();

            // The downlink CA entries are saved whatever version is selected, with one indexed
            // panel per carrier.
            RFTestUtilities.PrepareRfDebugCommandByteArray_V2(RfDebugPropertyList, LteDlcaNsMultiSccPropertiesPerCarrier, ref storeRfDebugCount);
            for (int i = 0; i < RfDebugPropertyList.Count; i++)
            {
                List<PropertySet> PropertySetList = RfDebugPropertyList[i];
                panel panel = new panel("LTEDlcaNsMultiSccProperties" + "_" + i);
                for (int j = 0; j < PropertySetList.Count; j++)
                {
                    panel.Add_UIData(PropertySetList[j].PropType.ToString(), PropertySetList[j].PropValue.ToString());
                }

                // The single carrier config text is added to every downlink carrier panel under
                // key 2, after the generated entries.
                panel.Add_UIData("2", txbCarrierCfg.Text);
                pc.Add_Panel(panel);
            }
            RfDebugPropertyList.Clear();

            return pc;
        }

        /// <summary>
        /// This turns each generated property list into a panel named after the input type. If
        /// Prepare returns more than one list, every one of those panels gets the same name. An
        /// empty list adds no panel at all.
        /// </summary>
        private void AppendProperties(PanelCollection pc, List<List<PropertySet>> propertyList, Type type)
        {
            for (int i = 0; i < propertyList.Count; i++)
            {
                List<PropertySet> PropertySetList = propertyList[i];
                panel panel = new panel(type.Name);
                for (int j = 0; j < PropertySetList.Count; j++)
                {
                    panel.Add_UIData(PropertySetList[j].PropType.ToString(), PropertySetList[j].PropValue.ToString());
                }
                pc.Add_Panel(panel);
            }
        }
        #endregion
    }
}
