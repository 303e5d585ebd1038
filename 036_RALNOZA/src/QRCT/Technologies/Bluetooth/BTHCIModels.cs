/*
 * Plain data classes that carry the inputs and outputs of Bluetooth commands and views. None has
 * logic beyond property storage, except two constructors that start a string as empty rather than
 * null. Each property that takes part is tagged with an Order attribute, numbered 1, 2, 3… in
 * declaration order within its class. A property inserted in the middle therefore needs the later
 * numbers shifted to keep the sequence unbroken. BluetoothListMode shows the pattern of use: a
 * model object is filled from the form and handed to
 * CommandObjectParser.GetSortedListFromCommandObject before CallAPI.
 */
using RALNOZA.QRCT.Technologies.Bluetooth.Common;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Pairs a file path with a byte flag; the byte accepts any value 0–255, and nothing here
    /// restricts it to 0 or 1. PatchOptions below has the same shape.
    /// </summary>
    internal class NVMOptions
    {
        [Order(1)]
        public string NVMFileLocation { get; set; }
        [Order(2)]
        public byte skipResponseChecksNvm { get; set; }
    }

    internal class PatchOptions
    {
        [Order(1)]
        public string PatchFileLocation { get; set; }
        [Order(2)]
        public byte skipResponseChecksPatch { get; set; }
    }

    internal class BTHCIUserCmd
    {
        [Order(1)]
        public string userCmd { get; set; }
    }
    internal class Bluetooth_Grid_Logs
    {
        public Bluetooth_Grid_Logs()
        {
            // Starting from an empty string rather than null lets callers append to or display
            // Logstring on a new instance without a null check.
            Logstring = "";
        }
        [Order(1)]
        public string Logstring { get; set; }
    }
    internal class BTPINConnectivityTest
    {
        [Order(1)]
        public byte interfaceID { get; set; }
    }
    internal class BTHCISelectInterface
    {
        [Order(1)]
        public byte InterfaceID { get; set; }
    }
    /// <summary>
    /// Six separate byte properties, BDAddr0 through BDAddr5, at Orders 1–6; the same layout recurs
    /// in GetOTPAccessOutputParamsBDAddress and BDAddressforConnect.
    /// </summary>
    internal class BDAddressParams
    {
        [Order(1)]
        public byte BDAddr0 { get; set; }
        [Order(2)]
        public byte BDAddr1 { get; set; }
        [Order(3)]
        public byte BDAddr2 { get; set; }
        [Order(4)]
        public byte BDAddr3 { get; set; }
        [Order(5)]
        public byte BDAddr4 { get; set; }
        [Order(6)]
        public byte BDAddr5 { get; set; }
    }

    /// <summary>
    /// Same six address bytes as BDAddressParams but preceded by CFGType, so the address moves to
    /// Orders 2–7.
    /// </summary>
    internal class SetOTPAccessParamsBDAddress
    {
        [Order(1)]
        public byte CFGType { get; set; }
        [Order(2)]
        public byte BDAddr0 { get; set; }
        [Order(3)]
        public byte BDAddr1 { get; set; }
        [Order(4)]
        public byte BDAddr2 { get; set; }
        [Order(5)]
        public byte BDAddr3 { get; set; }
        [Order(6)]
        public byte BDAddr4 { get; set; }
        [Order(7)]
        public byte BDAddr5 { get; set; }
    }

    internal class SetOTPAccessParamsBoardID
    {
        [Order(1)]
        public byte CFGType { get; set; }
        [Order(2)]
        public byte ID0 { get; set; }
        [Order(3)]
        public byte ID1 { get; set; }
    }

    /// <summary>
    /// Holds only CFGType; the matching output classes below carry the result bytes without it.
    /// </summary>
    internal class GetOTPAccessInputParams
    {
        [Order(1)]
        public byte CFGType { get; set; }
    }

    internal class GetOTPAccessOutputParamsBDAddress
    {
        [Order(1)]
        public byte BDAddr0 { get; set; }
        [Order(2)]
        public byte BDAddr1 { get; set; }
        [Order(3)]
        public byte BDAddr2 { get; set; }
        [Order(4)]
        public byte BDAddr3 { get; set; }
        [Order(5)]
        public byte BDAddr4 { get; set; }
        [Order(6)]
        public byte BDAddr5 { get; set; }
    }

    internal class GetOTPAccessOutputParamsPoutCal
    {
        [Order(1)]
        public byte PoutCal0 { get; set; }
        [Order(2)]
        public byte PoutCal1 { get; set; }
        [Order(3)]
        public byte PoutCal2 { get; set; }
        [Order(4)]
        public byte PoutCal3 { get; set; }
        [Order(5)]
        public byte PoutCal4 { get; set; }
        [Order(6)]
        public byte PoutCal5 { get; set; }
        [Order(7)]
        public byte PoutCal6 { get; set; }
    }

    internal class GetOTPAccessOutputParamsBoardID
    {
        [Order(1)]
        public byte ID0 { get; set; }
        [Order(2)]
        public byte ID1 { get; set; }
    }

    internal class BTSetBaudRateOptions
    {
        [Order(1)]
        public byte baudRateID { get; set; }
    }

    internal class BTSetVoiceLoopbackMode
    {
        [Order(1)]
        public byte btVoiceLoopBackMode { get; set; }
    }

    internal class BTVoiceLoopBack
    {
        [Order(1)]
        public byte loopBackMode { get; set; }
        /// <summary>
        /// Declared as short, so it holds a signed 16-bit value (-32768 to 32767), unlike the byte
        /// fields around it.
        /// </summary>
        [Order(2)]
        public short voicesetting { get; set; }
    }

    internal class GetInquiryParam
    {
        [Order(1)]
        public byte Lapbyte0 { get; set; }
        [Order(2)]
        public byte Lapbyte1 { get; set; }
        /// <summary>
        /// The third byte is named Lapbyte02, not Lapbyte2; code that refers to it by name must use
        /// that spelling.
        /// </summary>
        [Order(3)]
        public byte Lapbyte02 { get; set; }
        [Order(4)]
        public byte InquiryLength { get; set; }
        [Order(5)]
        public byte NoofResponse { get; set; }
    }

    public class BluetoothDeviceInfo
    {
        [Order(1)]
        public string BdAddress { get; set; }
        /// <summary>
        /// RSSI and dBm are held as strings, while connectionHandler is an int.
        /// </summary>
        [Order(2)]
        public string RSSI { get; set; }
        [Order(3)]
        public string dBm { get; set; }
        [Order(4)]
        public int connectionHandler { get; set; }
        /// <summary>
        /// The three status flags carry no Order attribute, unlike the four properties above them.
        /// </summary>
        public bool IsConnected { get; set; }
        public bool IsDisconnected { get; set; }
        public bool IsMarkforDisconnect { get; set; }
    }
    public class BDAddressforConnect
    {
        [Order(1)]
        public byte BDAddr0 { get; set; }
        [Order(2)]
        public byte BDAddr1 { get; set; }
        [Order(3)]
        public byte BDAddr2 { get; set; }
        [Order(4)]
        public byte BDAddr3 { get; set; }
        [Order(5)]
        public byte BDAddr4 { get; set; }
        [Order(6)]
        public byte BDAddr5 { get; set; }
    }
    public class Deviceconnected
    {
        [Order(1)]
        public int ConectionHandler { get; set; }
    }
    public class DeviceDisconnectedStatus
    {
        [Order(1)]
        public byte status { get; set; }
    }

    /// <summary>
    /// technology and powerLevel are strings and offsetValue is a double; BTPoutCalibration below
    /// holds similar data with RFChain and offsetValue as strings instead.
    /// </summary>
    public class PowerControl
    {
        [Order(1)]
        public byte flags { get; set; }
        [Order(2)]
        public string technology { get; set; }
        [Order(3)]
        public byte RFChainID { get; set; }
        [Order(4)]
        public string powerLevel { get; set; }
        [Order(5)]
        public double offsetValue { get; set; }
    }
    public class GETTechPLMAPPINGCORRECTION
    {
        public GETTechPLMAPPINGCORRECTION()
        {
            // As with Bluetooth_Grid_Logs, OffsetArray starts empty rather than null, while the
            // three byte counts keep their default of 0.
            OffsetArray = "";
        }
        [Order(1)]
        public byte Num_Banks { get; set; }
        [Order(2)]
        public byte Num_Tech { get; set; }
        [Order(3)]
        public byte Num_PL { get; set; }
        [Order(4)]
        public string OffsetArray { get; set; }

    }
    public class TechBasedMaxRadiatedPower
    {
        [Order(1)]
        public string technology { get; set; }
        [Order(2)]
        public double power { get; set; }
    }
    public class BTPoutCalibration
    {
        [Order(1)]
        public byte flags { get; set; }
        [Order(2)]
        public byte Num_Sets { get; set; }
        [Order(3)]
        public string RFChain { get; set; }
        [Order(4)]
        public string technology { get; set; }
        [Order(5)]
        public string powerLevel { get; set; }
        [Order(6)]
        public string offsetValue { get; set; }
    }
}
