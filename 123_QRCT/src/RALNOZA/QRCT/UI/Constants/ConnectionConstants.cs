/*
 * Holds connection option enums and label strings. Each enum member has a Description attribute
 * with its display text. The string constants are fixed labels, and some already include a
 * "Mode:", "COM:", "ResourceID:" or "Connection Method:" prefix.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.UI.Constants
{
    class ConnectionConstants
    {
        /// <summary>
        /// The values are set explicitly to 0 through 2, and the Description text is the only
        /// readable label for each member.
        /// </summary>
        public enum SleepModeOptions
        {
            [Description("None")]
            _0 = 0,
            [Description("In Band, Normal")]
            _1 = 1,
            [Description("In Band, Always Awake")]
            _2 = 2
        }

        /// <summary>
        /// ONLINE is set to 0, and FTM takes the next implicit value, 1.
        /// </summary>
        public enum QmslBootMode
        {
            [Description("Online")]
            ONLINE = 0,
            [Description("FTM")]
            FTM
        }

        /// <summary>
        /// Numbering starts at 1, so the later members count up: Reset is 2, FTM is 3 and Online is
        /// 4. No member has the value 0, which is the enum's default value.
        /// </summary>
        public enum PhoneControlMode
        {
            [Description("Offline")]
            MODE_OFFLINE_D_F = 1,
            [Description("Reset")]
            MODE_RESET_F,
            [Description("FTM")]
            MODE_FTM_F,
            [Description("Online")]
            MODE_ONLINE_F
        }

        public const string DEFAULT_BLANK = "---";
        public const string PHONE_MODE_NO_PHONE_CONNECTED = "Mode: No Phone Connected";
        public const string PHONE_MODE_STATUS_POLLING_ENABLED = "Polling Status: Enabled";
        public const string PHONE_MODE_STATUS_POLLING_DISABLED = "Polling Status: Disabled";
        public const string COM = "COM";
        public const string RESOURCEID = "ResourceID";
        public const string MODE_NO_DEVICE_CONNECTED = "Mode: No Device Connected";
        public const string MODE_DEVICE_CONNECTED_UDT = "Mode: User Defined Transport";
        public const string MODE = "Mode";
        public const string ENABLED = "Enabled";
        public const string CONNECTED = "Connected";
        public const string DISCONNECTED = "Disconnected";
        public const string DISCONNECT = "Disconnect";
        public const string CONNECTION_METHOD = "Connection Method";
        public const string COM_DISCONNECTED = "COM: Disconnected";
        public const string RESOURCEID_DISCONNECTED = "ResourceID: Disconnected";
        public const string NUM_COM_PORTS_AVAILABLE = "Number of available COM Ports";
        /// <summary>
        /// Both operands are constants, so the compiler joins them into "Connection Method: ---".
        /// </summary>
        public const string QMSL_LIBRARY_MODE_DEFAULT = "Connection Method: " + DEFAULT_BLANK;

        // Bluetooth interface string constants
        public const string Bluetooth_UART = "UART";
        public const string Bluetooth_USB = "USB";
        public const string Bluetooth_REMOTE = "REMOTE";
    }
}
