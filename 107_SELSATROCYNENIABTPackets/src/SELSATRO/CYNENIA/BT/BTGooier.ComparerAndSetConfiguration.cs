/*
 * Sorts the Bluetooth device list and loads stored settings into the BTGooier form. A nested
 * comparer orders ListViewItem rows in three steps: rows with state image 1 go ahead of rows with
 * state image 0, then rows are ordered by the chosen column (address text or a number parsed from
 * the RSSI text), and the other column breaks ties. SetConfiguration reads each setting by key
 * together with a hard-coded default and mirrors the startup flags onto menu check marks. It then
 * calls initBTOptions and finally pushes per-field values into eight LE command packets through
 * SetPacketConfig. The file also declares an enum that controls how the form reacts to connection
 * state, and a struct that holds a remote LE device's row, address type and RSSI text.
 */
namespace SELSATRO.CYNENIA.BT
{
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT.Packets;
using WindowsTimer = System.Windows.Forms.Timer;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// BTGooier class: a Gooier for BluetoothCommandToolkit
/// </summary>
public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
{
    #region Events

    #region ToolBar ComboBox Events
    /// <summary>
    /// Sort rule for device rows, built with a column and a direction and passed to a sorter as an
    /// IComparer&lt;ListViewItem&gt;.
    /// </summary>
    private class BtDeviceListViewItemComparer : IComparer<ListViewItem>
    {
        /// <summary>
        /// 0 sorts on the first subitem (address) and 1 on the second (RSSI); any larger value
        /// makes every pair compare equal.
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// When true, the primary column result is negated so that column's order flips. It does
        /// not change the state-image grouping or the tie-break.
        /// </summary>
        public bool Order { get; set; }

        public BtDeviceListViewItemComparer(int colIndex, bool order)
        {
            ColumnIndex = colIndex;
            Order = order;
        }

        public int Compare(ListViewItem itemA, ListViewItem itemB)
        {
            int result = 0;

            // The same-reference check comes first, so two null arguments tie; a single null sorts
            // before any item.
            if (ReferenceEquals(itemA, itemB))
                return 0;
            if (itemA == null)
                return -1;
            if (itemB == null)
                return 1;

            if (ColumnIndex > 1)
                return 0;

            // This grouping runs before the column compare and before Order is applied, so rows
            // with index 1 stay above rows with index 0 in both directions. Any other pair of
            // index values falls through to the column compare.
            if (itemA.StateImageIndex == 1 && itemB.StateImageIndex == 0)
                return -1;
            if (itemA.StateImageIndex == 0 && itemB.StateImageIndex == 1)
                return 1;

            if (ColumnIndex == 0)
                result = CompareBdAddress(itemA, itemB);
            else if (ColumnIndex == 1)
                result = CompareRssi(itemA, itemB);

            // A tie on the primary column falls back to the other column, and that result is
            // returned before Order is applied. For example, with ColumnIndex 1 and Order true,
            // two rows with equal RSSI are still ordered by ascending address text.
            if (result == 0)
            {
                if (ColumnIndex == 0)
                    result = CompareRssi(itemA, itemB);
                else if (ColumnIndex == 1)
                    result = CompareBdAddress(itemA, itemB);
                return result;
            }

            // Only a non-zero primary result reaches this point, so Order true turns -1 into 1 and
            // 1 into -1.
            if (Order == true)
                return -1 * result;
            else
                return result;
        }


        private int CompareBdAddress(ListViewItem itemA, ListViewItem itemB)
        {
            // string.Compare without a StringComparison argument is culture-sensitive, so address
            // text is ordered by the current culture's rules rather than ordinally.
            return string.Compare(itemA.SubItems[0].Text, itemB.SubItems[0].Text);
        }

        /// <summary>
        /// Returns -1 when A's value is larger, so without reversal the stronger reading comes
        /// first. For example, -40 against -70 gives -1 and puts the -40 row above.
        /// </summary>
        private int CompareRssi(ListViewItem itemA, ListViewItem itemB)
        {
            int Rssi_A;
            int Rssi_B;

            // The last three characters are dropped before parsing, e.g. "-52abc" becomes "-52"
            // and parses to -52. Text that fails to parse becomes Int32.MinValue, so such rows
            // sort after every parsed row unless Order reverses them.
            if (!int.TryParse(itemA.SubItems[1].Text.ToString().Substring(0, itemA.SubItems[1].Text.ToString().Length - 3), out Rssi_A))
                Rssi_A = Int32.MinValue;
            if (!int.TryParse(itemB.SubItems[1].Text.ToString().Substring(0, itemB.SubItems[1].Text.ToString().Length - 3), out Rssi_B))
                Rssi_B = Int32.MinValue;

            if (Rssi_A > Rssi_B)
                return -1;
            else if (Rssi_A < Rssi_B)
                return 1;
            else
                return 0;
        }
    }

    #endregion

    #endregion

    #region Configuration File Handling
    /// <summary>
    /// Loads every setting from the configuration, passing a default alongside each key. The menu
    /// check marks, the fields, initBTOptions and the packet fields are updated in that order.
    /// </summary>
    public void SetConfiguration(Configuration configuration)
    {
        // Each startup flag is stored in btConfigSettings and then copied onto its menu item's
        // check mark. The `as` cast yields null for a control that is not a ToolStripMenuItem, and
        // setting Checked on that null would throw.
        btConfigSettings.EnableStartupCommand = configuration.GetBool("EnableStartupCommand", true);
        (setStartupCommand as ToolStripMenuItem).Checked = btConfigSettings.EnableStartupCommand;

        btConfigSettings.EnableStartupCommandLEOnly = configuration.GetBool("EnableStartupCommandLEOnly", false);
        (setStartupCommandLEOnly as ToolStripMenuItem).Checked = btConfigSettings.EnableStartupCommandLEOnly;

        btConfigSettings.EnableDefaultBTNVM = configuration.GetBool("EnableDefaultBTNVM", false);
        (setDefaultNVM as ToolStripMenuItem).Checked = btConfigSettings.EnableDefaultBTNVM;

        btConfigSettings.EnableDefaultBTPatch = configuration.GetBool("EnableDefaultBTPatch", false);
        (setDefaultPatch as ToolStripMenuItem).Checked = btConfigSettings.EnableDefaultBTPatch;

        btConfigSettings.EnablePacketDecode = configuration.GetBool("EnablePacketDecode", true);
        (setDecodePacket as ToolStripMenuItem).Checked = btConfigSettings.EnablePacketDecode;

        btConfigSettings.EnableDefaultBTScript = configuration.GetBool("EnableDefaultBTScript", false);
        (setDefaultScript as ToolStripMenuItem).Checked = btConfigSettings.EnableDefaultBTScript;

        //
        // Sync connection Configuration
        TransmitBandwidth = configuration.GetInt("ESCO_TransmitBandwidth", 8000);
        // The plain sync-connection parameter set. The block that follows repeats the same keys
        // with an _enhSync suffix, so the two sets are stored and loaded independently.
        ReceiveBandwidth = configuration.GetInt("ESCO_ReceiveBandwidth", 8000);
        SlotMaxLatency = configuration.GetBool("ESCO_SlotMaxLatency", false);
        MsMaxLatency = configuration.GetBool("ESCO_MsMaxLatency", true);
        MaxLatency = configuration.GetInt("ESCO_MaxLatency", 10);
        // VoiceSetting is kept as text here and is not parsed or range-checked.
        VoiceSetting = configuration.GetString("ESCO_VoiceSetting", "0060");
        NoRestrans = configuration.GetBool("ESCO_NoRetrans", false);
        OptimizePower = configuration.GetBool("ESCO_OptimizePower", true);
        OptimizeQuality = configuration.GetBool("ESCO_OptimizeQuality", false);
        DontCare = configuration.GetBool("ESCO_DontCare", false);
        ESCOHV1enable = configuration.GetBool("ESCO_HV1Enable", true);
        ESCOHV2enable = configuration.GetBool("ESCO_HV2Enable", true);
        ESCOHV3enable = configuration.GetBool("ESCO_HV3Enable", true);
        ESCOEV3enable = configuration.GetBool("ESCO_EV3Enable", true);
        ESCOEV4enable = configuration.GetBool("ESCO_EV4Enable", true);
        ESCOEV5enable = configuration.GetBool("ESCO_EV5Enable", true);
        ESCO2EV3enable = configuration.GetBool("ESCO_2EV3Enable", true);
        ESCO2EV5enable = configuration.GetBool("ESCO_2EV5Enable", true);
        ESCO3EV3enable = configuration.GetBool("ESCO_3EV3Enable", true);
        ESCO3EV5enable = configuration.GetBool("ESCO_3EV5Enable", true);

        // The enhanced-sync copy has the same defaults as the plain set but no VoiceSetting entry.
        TransmitBandwidth_enhSync = configuration.GetInt("ESCO_TransmitBandwidth_enhSync", 8000);
        ReceiveBandwidth_enhSync = configuration.GetInt("ESCO_ReceiveBandwidth_enhSync", 8000);
        SlotMaxLatency_enhSync = configuration.GetBool("ESCO_SlotMaxLatency_enhSync", false);
        MsMaxLatency_enhSync = configuration.GetBool("ESCO_MsMaxLatency_enhSync", true);
        MaxLatency_enhSync = configuration.GetInt("ESCO_MaxLatency_enhSync", 10);
        NoRestrans_enhSync = configuration.GetBool("ESCO_NoRetrans_enhSync", false);
        OptimizePower_enhSync = configuration.GetBool("ESCO_OptimizePower_enhSync", true);
        OptimizeQuality_enhSync = configuration.GetBool("ESCO_OptimizeQuality_enhSync", false);
        DontCare_enhSync = configuration.GetBool("ESCO_DontCare_enhSync", false);
        ESCOHV1enable_enhSync = configuration.GetBool("ESCO_HV1Enable_enhSync", true);
        ESCOHV2enable_enhSync = configuration.GetBool("ESCO_HV2Enable_enhSync", true);
        ESCOHV3enable_enhSync = configuration.GetBool("ESCO_HV3Enable_enhSync", true);
        ESCOEV3enable_enhSync = configuration.GetBool("ESCO_EV3Enable_enhSync", true);
        ESCOEV4enable_enhSync = configuration.GetBool("ESCO_EV4Enable_enhSync", true);
        ESCOEV5enable_enhSync = configuration.GetBool("ESCO_EV5Enable_enhSync", true);
        ESCO2EV3enable_enhSync = configuration.GetBool("ESCO_2EV3Enable_enhSync", true);
        ESCO2EV5enable_enhSync = configuration.GetBool("ESCO_2EV5Enable_enhSync", true);
        ESCO3EV3enable_enhSync = configuration.GetBool("ESCO_3EV3Enable_enhSync", true);
        ESCO3EV5enable_enhSync = configuration.GetBool("ESCO_3EV5Enable_enhSync", true);

        // eSCO scenario parameters
        InputDataPath = configuration.GetInt("ESCO_InputDataPath", 0);
        OutputDataPath = configuration.GetInt("ESCO_OutputDataPath", 0);
        // Both coding-format values are read with GetLong; the other scenario values use GetInt.
        TxRxCodingFormat = configuration.GetLong("ESCO_TxRxCodingFormat", 0);
        PcmSamplePayload = configuration.GetInt("ESCO_PcmSamplePayload", 3);
        IOCodedDataSize = configuration.GetInt("ESCO_IOCodedDataSize", 0);
        IOPcmDataFormat = configuration.GetInt("ESCO_IOPcmDataFormat", 0);
        IOCodingFormat = configuration.GetLong("ESCO_IOCodingFormat", 0);

        // eSCO scenario flag
        useEnhancedParameters = configuration.GetBool("ESCO_UseEnhancedParameters", true);


        //
        // Options
        //

        (displayEnhLog as ToolStripMenuItem).Checked = configuration.GetBool("DisplayEnhancedLog", true);
        // The check mark is set first and then read back, so the enhanced-log switch passed to
        // btAPI always matches what the menu shows.
        btAPI.EnableDisplayEnhancedLog(((ToolStripMenuItem)displayEnhLog).Checked);

        BTSnoopLiveImportDllFileName = configuration.GetString("BTSnoop_LiveImportDLL", "");
        BTSnoopLiveImportIniFileName = configuration.GetString("BTSnoop_LiveImportIni", "");

        //
        // Security Configuration
        //
        IOCapability = (IoCapabilityEnum)configuration.GetInt("SimplePairing_IOCapability", 0);
        // IOCapability above is a plain cast from the stored integer, so any number becomes an
        // IoCapabilityEnum value even when no named member has that value.
        OutOfBandDataPresent = configuration.GetBool("SimplePairing_OOBPresent", false);

        ConfirmationRequestReply = configuration.GetBool("SimplePairing_ConfirmationReqReply", true);
        PasskeyRequestReply = configuration.GetBool("SimplePairing_PassKeyReqReply", true);
        AuthenticationRequirements = configuration.GetBool("SimplePairing_AuthenticationRequirements", true);

        OOBC = configuration.GetString("OOB_C", "00000000000000000000000000000000");
        OOBR = configuration.GetString("OOB_R", "00000000000000000000000000000000");

        //
        // Connection Configuration
        //
        DM1enable = configuration.GetBool("Connection_DM1Enable", true);
        DM3enable = configuration.GetBool("Connection_DM3Enable", true);
        DM5enable = configuration.GetBool("Connection_DM5Enable", true);
        DH1enable = configuration.GetBool("Connection_DH1Enable", true);
        DH3enable = configuration.GetBool("Connection_DH3Enable", true);
        DH5enable = configuration.GetBool("Connection_DH5Enable", true);
        twoDH1enable = configuration.GetBool("Connection_2DH1Enable", true);
        twoDH3enable = configuration.GetBool("Connection_2DH3Enable", true);
        twoDH5enable = configuration.GetBool("Connection_2DH5Enable", true);
        threeDH1enable = configuration.GetBool("Connection_3DH1Enable", true);
        threeDH3enable = configuration.GetBool("Connection_3DH3Enable", true);
        threeDH5enable = configuration.GetBool("Connection_3DH5Enable", true);

        allowRoleswitch = configuration.GetBool("Connection_AllowRoleSwitch", true);
        lmPerformMSswitch = configuration.GetBool("Connection_LMPerformMSSwitch", false);
        // A cast from the stored integer with default 3, as with ScanEnabled further down.
        scanEnableLocalHost = (WriteScanEnable.UserFieldsWrapper.ScanEnableEnum)configuration.GetInt("Connection_ScanAfterConnection", 3);

        HV1enable = configuration.GetBool("Connection_HV1", true);
        HV2enable = configuration.GetBool("Connection_HV2", true);
        HV3enable = configuration.GetBool("Connection_HV3", true);

        autoAcceptConnectionRequest = configuration.GetBool("Connection_AutoAcceptConnRequest", true);

        LevelDefaultEnable = configuration.GetBool("Security_LevelDefaultEnable", true);
        LevelAuthenticationEnable = configuration.GetBool("Security_LevelAuthenticationEnable", false);
        LevelPairingEnable = configuration.GetBool("Security_LevelPairingEnable", false);

        LinkKeyASCIIEnable = configuration.GetBool("Security_LinkKeyASCIIEnable", false);
        LinkKeyHexEnable = configuration.GetBool("Security_LinkKeyHexEnable", true);
        // LinkKey and PinCode are stored as text, and the ASCII and Hex flags are read separately.
        // This method does not check that exactly one flag is set or that the text fits the chosen
        // form.
        LinkKey = configuration.GetString("Security_LinkKey", "0102030405060708090A0B0C0D0E0F10");

        PinCodeASCIIEnable = configuration.GetBool("Security_PinCodeASCIIEnable", false);
        PinCodeHexEnable = configuration.GetBool("Security_PinCodeHexEnable", true);
        PinCode = configuration.GetString("Security_PinCode", "0102030405060708090A0B0C0D0E0F10");

        // Link Policy Configuration
        MasterSlaveSwitchEnable = configuration.GetBool("LinkPolicy_MasterSlaveSwitchEnable", true);
        HoldModeEnable = configuration.GetBool("LinkPolicy_HoldModeEnable", true);
        SniffModeEnable = configuration.GetBool("LinkPolicy_SniffModeEnable", true);
        ParkModeEnable = configuration.GetBool("LinkPolicy_ParkModeEnable", true);
        MaintainCurrentPower = configuration.GetBool("LinkPolicy_MaintainCurrentPower", false);
        SuspendPageScanEnable = configuration.GetBool("LinkPolicy_SuspendPageScanEnable", true);
        SuspendInquiryScanEnable = configuration.GetBool("LinkPolicy_SuspendInquiryScanEnable", true);
        SuspendPeriodicInquiriesEnable = configuration.GetBool("LinkPolicy_SuspendPeriodicInquiriesEnable", true);


        // configurable inquiry settings
        Lap = configuration.GetString("Inquiry_LAP", "9E8B33");
        Length = configuration.GetInt("Inquiry_Length", 5);
        Responses = configuration.GetInt("Inquiry_Responses", 40);
        string filter = configuration.GetString("Inquiry_FilterBDA", "FFFFFFFFFFFF");
        // Splits the filter into six two-character entries: characters 0–1 go to entry 0, 2–3 to
        // entry 1, and so on, so the default "FFFFFFFFFFFF" gives six "FF" entries. A stored value
        // shorter than twelve characters makes Substring throw.
        for (int i = 0; i < 6; i++)
        {
            AddressFilter[i] = filter.Substring(i * 2, 2);
        }
        FECRequired = configuration.GetBool("Inquiry_FECRequired", false);

        ExtendedInquiryResponse = configuration.GetString("Inquiry_ExtendedInquiryResponse", "0109");

        AuthenticationEnable = configuration.GetBool("Authentication_AuthenticationEnable", false);
        EncryptionEnable = configuration.GetBool("Authentication_EncryptionEnable", false);
        SimplePairingEnable = configuration.GetBool("Authentication_SimplePairingEnable", false);
        DebugModeEnable = configuration.GetBool("Authentication_DebugModeEnable", false);
        SecureConnectionsHostSupportEnable = configuration.GetBool("Authentication_SecureConnectionsHostSupportEnable", false);
        // initBTOptions is called only after every plain setting above has been assigned, and
        // before the LE packets are loaded.
        scanEnable = (WriteScanEnable.UserFieldsWrapper.ScanEnableEnum)configuration.GetInt("ScanEnabled", 3);
        initBTOptions();

        // LE config

        // HCI command version
        BtCommandVersion = configuration.GetInt("BtCommandVersion", 1);

        // Packet fields are loaded last, one packet per call, so each packet's stored keys are
        // grouped under that packet's name.
        SetPacketConfig(LeSetAdvertisingParametersPacket, configuration);
        SetPacketConfig(LeSetScanParametersPacket, configuration);
        SetPacketConfig(LeSetScanEnabledPacket, configuration);
        SetPacketConfig(LeCreateConnectionPacket, configuration);
        SetPacketConfig(LeSetExtendedAdvertisingParametersPacket, configuration);
        SetPacketConfig(LeSetExtendedScanParametersPacket, configuration);
        SetPacketConfig(LeSetExtendedScanEnablePacket, configuration);
        SetPacketConfig(LeExtendedCreateConnectionPacket, configuration);

    }

    /// <summary>
    /// Copies stored values into each of the packet's fields, then resyncs the field list from the
    /// packet.
    /// </summary>
    private void SetPacketConfig(PacketBase packet, Configuration configuration)
    {
        PacketInfoBase info = packet.Info;
        for (int fieldIndex = 0; fieldIndex < info.FieldInfoList.Count; fieldIndex++)
        {
            // The key is the packet name, an underscore and the parameter name, e.g. packet "P"
            // with field "Q" reads "P_Q". The default is the field's current Value, so a missing
            // key writes the existing value back unchanged.
            string value = configuration.GetString(packet.Info.Name + "_" + info.FieldInfoList[fieldIndex].ParameterName, info.FieldInfoList[fieldIndex].Value);
            info.UpdatePacketFromFieldInfo(fieldIndex, value);
        }
        // Runs once after all fields are written, so the field info list shows the values the
        // packet itself now holds.
        info.UpdateFieldInfoFromPacket();
    }
    #endregion

    #region ESCO Connection Members
    #region LE

    /// <summary>
    /// Tells control-updating code whether to react to connection state and, if so, to which state.
    /// </summary>
    protected enum ControlEnableMode : int
    {
        DEFAULT = 0, // general mode for react or not according to the connection state
        CONNECTION_OPENED = 1, // only react when connection is opened
        CONNECTION_CLOSED = 2, // only react when connection is closed
        /// <summary>
        /// INITIALIZE shares the value 0 with DEFAULT, so the two cannot be told apart at run time,
        /// and a switch cannot have separate case labels for both.
        /// </summary>
        INITIALIZE = DEFAULT   // first setting of the controls (StartupComplete's DEFAULT), handled like CONNECTION_CLOSED
    }


    /// <summary>
    /// Per-device record for an LE remote. It is a struct, so assignment copies it, but
    /// remoteDeviceItem is a reference, so every copy points to the same list row.
    /// </summary>
    public struct leRemoteInfo
    {
        public ListViewItem remoteDeviceItem;
        public UInt32 addrType;
        public string rssi;
    }

    #endregion
    #endregion
}	// class BTGooier
}
