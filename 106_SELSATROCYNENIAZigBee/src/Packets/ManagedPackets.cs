/*
 * Declares the integer enumerations that name the codes in ZigBee packets: command opcodes for
 * MCPS, MLME and vendor-specific primitives, address modes, status codes, scan types, PIB
 * attribute indices, primitive kinds, security levels and test patterns. Every enum's distinct
 * values run consecutively from 0, and each enum ends with an Invalid…Value member one past its
 * last named code. The single-member PIB enums for beacon payload, device table and key table each
 * restart at 0, so their values do not line up with PibattributeEnum.
 */
using System;
using System.Xml.Serialization;


namespace SELSATRO.CYNENIA.ZigBee.Packets
{
	#region Enums
	
    /// <summary>
	/// CommandOpcode
    /// </summary>
    public enum CommandOpcodeEnum : int
	{
		/// <summary>
		/// MCPS_DATA.request
		/// </summary>
		MCPS_DATA_REQUEST = 0,
		/// <summary>
		/// MCPS_PURGE.request
		/// </summary>
		MCPS_DATA_PURGE = 1,
		/// <summary>
		/// MLME_ASSOCIATE.request
		/// </summary>
		MLME_ASSOCIATE = 2,
		/// <summary>
		/// MLME_DISASSOCIATE.request
		/// </summary>
		MLME_DISASSOCIATE = 3,
		/// <summary>
		/// MLME_BEACON_NOTIFY.indication
		/// </summary>
		MLME_BEACON_NOTIFY = 4,
		/// <summary>
		/// MLME_GET.request
		/// </summary>
		MLME_GET = 5,
		/// <summary>
		/// MLME_GTS.request
		/// </summary>
		MLME_GTS = 6,
		/// <summary>
		/// MLME_ORPHAN.request
		/// </summary>
		MLME_ORPHAN = 7,
		/// <summary>
		/// MLME_RESET.request
		/// </summary>
		MLME_RESET = 8,
		/// <summary>
		/// MLME_RX_ENABLE.request
		/// </summary>
		MLME_RX_ENABLE = 9,
		/// <summary>
		/// MLME_SCAN.request
		/// </summary>
		MLME_SCAN = 10,
		/// <summary>
		/// MLME_COMM_STATUS.indication
		/// </summary>
		MLME_COMM_STATUS = 11,
		/// <summary>
		/// MLME_SET.request
		/// </summary>
		MLME_SET = 12,
		/// <summary>
		/// MLME_START.request
		/// </summary>
		MLME_START = 13,
		/// <summary>
		/// MLME_SYNC.request
		/// </summary>
		MLME_SYNC = 14,
		/// <summary>
		/// Among the doc-commented request names around it, this one has no comment; in the
		/// 802.15.4 MLME set, sync loss is an indication, not a request.
		/// </summary>
		MLME_SYNC_LOSS = 15,
		/// <summary>
		/// MLME_POLL.request
		/// </summary>
		MLME_POLL = 16,
		/// <summary>
		/// VS_DUT_ENABLE.request
		/// </summary>
		VS_DUT_ENABLE = 17,
		/// <summary>
		/// VS_DUT_TX_TEST.request
		/// </summary>
		VS_DUT_TX_TEST = 18,
		/// <summary>
		/// VS_DUT_RX_TEST.request
		/// </summary>
		VS_DUT_RX_TEST = 19,
		/// <summary>
		/// VS_DUT_RX_STAT.indication
		/// </summary>
		VS_DUT_RX_STAT = 20,
		/// <summary>
		/// VS_DUT_RX_RSSI.indication
		/// </summary>
		VS_DUT_RX_RSSI = 21,
		/// <summary>
		/// VS_DUT_END_TEST.request
		/// </summary>
		VS_DUT_END_TEST = 22,
		/// <summary>
		/// VS_PEEK.request
		/// </summary>
		VS_PEEK = 23,
		/// <summary>
		/// VS_POKE.request
		/// </summary>
		VS_POKE = 24,
		/// <summary>
		/// VS_NVM_GET.request
		/// </summary>
		VS_NVM_GET = 25,
		/// <summary>
		/// VS_NVM_SET.request
		/// </summary>
		VS_NVM_SET = 26,
		/// <summary>
		/// VS_WHITELIST.request
		/// </summary>
		VS_WHITELIST = 27,
		/// <summary>
		/// VS_DUT_TX_RAW.request
		/// </summary>
		VS_DUT_TX_RAW = 28,
		/// <summary>
		/// VS_DUT_CCA_SCAN.request
		/// </summary>
		VS_DUT_CCA_SCAN = 29,
		COMMAND_ERROR = 30,
		/// <summary>
		/// Its value equals the count of opcodes before it (0 through 30 make 31), so it cannot
		/// collide with a named opcode, and any number at or above it lies outside the named range.
		/// </summary>
		InvalidCommandOpcodeValue = 31,
	}

    /// <summary>
	/// Dutaddressmode
    /// </summary>
    public enum DutaddressmodeEnum : int
	{
		/// <summary>
		/// Values 0 to 3 match the two-bit addressing-mode field of 802.15.4 frames, where 1 is
		/// reserved.
		/// </summary>
		NO_ADDRESS = 0,
		RESERVED = 1,
		ShortAddress_16_BIT = 2,
		ExtendedAddress_64_BIT = 3,
		/// <summary>
		/// At 4 this lies outside the two-bit range of the real modes.
		/// </summary>
		InvalidDutaddressmodeValue = 4,
	}

    /// <summary>
	/// ErrorCode
    /// </summary>
    public enum ErrorCodeEnum : int
	{
		WPAN_STATUS_CODE_SUCCESS = 0,
		/// <summary>
		/// SUCCESS and Success are aliases of 0, so all three names parse to the same value, and
		/// Enum.ToString on 0 is not guaranteed to pick any particular one of the three names.
		/// </summary>
		SUCCESS = WPAN_STATUS_CODE_SUCCESS,
		Success = WPAN_STATUS_CODE_SUCCESS,
		WPAN_ERROR_CONFIRM_CODE_COMMAND_NOT_SUPPORTED = 1,
		WPAN_ERROR_CONFIRM_CODE_INVALID_LENGTH = 2,
		WPAN_ERROR_CONFIRM_CODE_COMMAND_ERROR = 3,
		WPAN_STATUS_CODE_COUNTER_ERROR = 4,
		WPAN_STATUS_CODE_IMPROPER_KEY_TYPE = 5,
		WPAN_STATUS_CODE_IMPROPER_SECURITY_LEVEL = 6,
		WPAN_STATUS_CODE_UNSUPPORTED_LEGACY = 7,
		WPAN_STATUS_CODE_UNSUPPORTED_SECURITY = 8,
		WPAN_STATUS_CODE_BEACON_LOSS = 9,
		WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE = 10,
		WPAN_STATUS_CODE_DENIED = 11,
		WPAN_STATUS_CODE_DISABLE_TRX_FAILURE = 12,
		WPAN_STATUS_CODE_SECURITY_ERROR = 13,
		WPAN_STATUS_CODE_FRAME_TOO_LONG = 14,
		WPAN_STATUS_CODE_INVALID_GTS = 15,
		WPAN_STATUS_CODE_INVALID_HANDLE = 16,
		WPAN_STATUS_CODE_INVALID_PARAMETER = 17,
		WPAN_STATUS_CODE_NO_ACK = 18,
		WPAN_STATUS_CODE_NO_BEACON = 19,
		WPAN_STATUS_CODE_NO_DATA = 20,
		WPAN_STATUS_CODE_NO_SHORT_ADDRESS = 21,
		WPAN_STATUS_CODE_OUT_OF_CAP = 22,
		WPAN_STATUS_CODE_PAN_ID_CONFLIC = 23,
		WPAN_STATUS_CODE_REALIGNMENT = 24,
		WPAN_STATUS_CODE_TRANSACTION_EXPIRED = 25,
		WPAN_STATUS_CODE_TRANSACTION_OVERFLOW = 26,
		WPAN_STATUS_CODE_TX_ACTIVE = 27,
		WPAN_STATUS_CODE_UNAVAILABLE_KEY = 28,
		WPAN_STATUS_CODE_UNSUPPORTED_ATTRIBUTE = 29,
		WPAN_STATUS_CODE_INVALID_ADDRESS = 30,
		WPAN_STATUS_CODE_ON_TIME_TOO_LONG = 31,
		WPAN_STATUS_CODE_PAST_TIME = 32,
		WPAN_STATUS_CODE_TRACKING_OFF = 33,
		WPAN_STATUS_CODE_INVALID_INDEX = 34,
		WPAN_STATUS_CODE_LIMIT_REACHED = 35,
		WPAN_STATUS_CODE_READ_ONLY = 36,
		WPAN_STATUS_CODE_SCAN_IN_PROGRESS = 37,
		WPAN_STATUS_CODE_SUPERFRAME_OVERLAP = 38,
		WPAN_STATUS_CODE_DEVICE_ERROR = 39,
		/// <summary>
		/// Because three names share 0, the enum has 43 members, yet this value is 40, one past
		/// WPAN_STATUS_CODE_DEVICE_ERROR at 39.
		/// </summary>
		InvalidErrorCodeValue = 40,
	}

    /// <summary>
	/// MlmeScanType
    /// </summary>
    public enum MlmeScanTypeEnum : int
	{
		ED_SCAN = 0,
		ACTIVE_SCAN = 1,
		PASSIVE_SCAN = 2,
		ORPHAN_SCAN = 3,
		/// <summary>
		/// RESERVED is a named value, 4, kept apart from the invalid marker at 5, so a reserved
		/// scan type is not treated as invalid by this enum.
		/// </summary>
		RESERVED = 4,
		InvalidMlmeScanTypeValue = 5,
	}

    /// <summary>
	/// PIBAttribute
    /// </summary>
    public enum PibattributeEnum : int
	{
		/// <summary>
		/// These are consecutive indices from 0, with PHY entries 0 to 9 and MAC entries from 10,
		/// so they are not the hexadecimal identifiers 802.15.4 assigns to PIB attributes;
		/// HMI-prefixed entries sit at 9, 41, 42 and 49 within the same range.
		/// </summary>
		WPAN_PIB_PHY_CURRENT_CHANNEL = 0,
		WPAN_PIB_PHY_CHANNELS_SUPPORTED = 1,
		WPAN_PIB_PHY_TRANSMIT_POWER = 2,
		WPAN_PIB_PHY_CCA_MODE = 3,
		WPAN_PIB_PHY_CURRENT_PAGE = 4,
		WPAN_PIB_PHY_MAX_FRAME_DURATION = 5,
		WPAN_PIB_PHY_SHR_DURATION = 6,
		WPAN_PIB_PHY_SYMBOLS_PER_OCTET = 7,
		WPAN_PIB_PHY_MAX_PACKET_SIZE = 8,
		HMI_PIB_PHY_LQI_IN_DBM = 9,
		WPAN_PIB_MAC_ACK_WAIT_DURATION = 10,
		WPAN_PIB_MAC_ASSOCIATION_PERMIT = 11,
		WPAN_PIB_MAC_AUTO_REQUEST = 12,
		WPAN_PIB_MAC_BATT_LIFE_EXT = 13,
		WPAN_PIB_MAC_BATT_LIFE_EXT_PERIODS = 14,
		WPAN_PIB_MAC_BEACON_PAYLAOD_LENGTH = 15,
		WPAN_PIB_BEACON_TABLE = 16,
		WPAN_PIB_MAC_BEACON_ORDER = 17,
		WPAN_PIB_MAC_BEACON_TX_TIME = 18,
		WPAN_PIB_MAC_BSN = 19,
		WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS = 20,
		WPAN_PIB_MAC_COORD_SHORT_ADDRESS = 21,
		WPAN_PIB_MAC_DSN = 22,
		WPAN_PIB_MAC_MAX_CSMA_BACKOFFS = 23,
		WPAN_PIB_MAC_MIN_BE = 24,
		WPAN_PIB_MAC_PAN_ID = 25,
		WPAN_PIB_MAC_PROMISCUOUS_MODE = 26,
		WPAN_PIB_MAC_RESPONSE_WAIT_TIME = 27,
		WPAN_PIB_MAC_RX_ON_WHEN_IDLE = 28,
		WPAN_PIB_MAC_SHORT_ADDRESS = 29,
		WPAN_PIB_MAC_SUPERFRAME_ORDER = 30,
		WPAN_PIB_MAC_TRANSACTION_PERSISTENCE_TIME = 31,
		WPAN_PIB_MAC_ASSOCIATED_PAN_COORD = 32,
		WPAN_PIB_MAC_MAX_BE = 33,
		WPAN_PIB_MAC_MAX_FRAME_TOTAL_WAIT_TIME = 34,
		WPAN_PIB_MAC_MAX_FRAME_RETRIES = 35,
		WPAN_PIB_MAC_SYNC_SYMBOL_OFFSET = 36,
		WPAN_PIB_MAC_TIMESTAMP_SUPPORTED = 37,
		WPAN_PIB_MAC_SECURITY_ENABLED = 38,
		WPAN_PIB_MAC_MIN_LIFS_PERIOD = 39,
		WPAN_PIB_MAC_MIN_SIFS_PERIOD = 40,
		HMI_PIB_MAC_ENABLE_KEY_ROTATION = 41,
		HMI_PIB_MAC_ENABLE_KEY_ROTATION_SEQUENCE = 42,
		WPAN_PIB_MAC_EXT_ADDRESS = 43,
		/// <summary>
		/// The key table is 44 here but 0 in PibattributekeytableEnum, and the device table is 45
		/// here but 0 in PibattributedevicetableEnum, so casting a value from one enum to the other
		/// by number does not map the same attribute.
		/// </summary>
		WPAN_PIB_MAC_KEY_TABLE = 44,
		WPAN_PIB_MAC_DEVICE_TABLE = 45,
		WPAN_PIB_MAC_SECURITY_LEVEL_TABLE = 46,
		WPAN_PIB_MAC_FRAME_COUNTER = 47,
		WPAN_PIB_MAC_DEFAULT_KEY_SOURCE = 48,
		HMI_PIB_PAN_COORD_SHORT_ADDRESS = 49,
		InvalidPibattributeValue = 50,
	}

    /// <summary>
	/// PIBAttributeBeaconPayload
    /// </summary>
    public enum PibattributebeaconpayloadEnum : int
	{
		/// <summary>
		/// This enum holds the beacon payload itself, while PibattributeEnum carries only its
		/// length at 15.
		/// </summary>
		WPAN_PIB_MAC_BEACON_PAYLOAD = 0,
		InvalidPibattributebeaconpayloadValue = 1,
	}

    /// <summary>
	/// PIBAttributeDeviceTable
    /// </summary>
    public enum PibattributedevicetableEnum : int
	{
		WPAN_PIB_MAC_DEVICE_TABLE = 0,
		InvalidPibattributedevicetableValue = 1,
	}

    /// <summary>
	/// PIBAttributeKeyTable
    /// </summary>
    public enum PibattributekeytableEnum : int
	{
		WPAN_PIB_MAC_KEY_TABLE = 0,
		InvalidPibattributekeytableValue = 1,
	}

    /// <summary>
	/// ProtocolId
    /// </summary>
    public enum ProtocolIdEnum : int
	{
		/// <summary>
		/// The four primitive kinds take 0 to 3 and fit in two bits; the invalid marker at 4 does
		/// not.
		/// </summary>
		REQUEST = 0,
		INDICATION = 1,
		RESPONSE = 2,
		CONFIRMATION = 3,
		InvalidProtocolIdValue = 4,
	}

    /// <summary>
	/// SecurityLevelOptions
    /// </summary>
    public enum SecurityLevelOptionsEnum : int
	{
		/// <summary>
		/// Values follow the 802.15.4 security levels: bit 2 (value 4) turns on encryption and the
		/// low two bits select a MIC of none, 32, 64 or 128 bits, so ENC_MIC_64 is 4 | 2 = 6.
		/// </summary>
		None = 0,
		MIC_32 = 1,
		MIC_64 = 2,
		MIC_128 = 3,
		ENC = 4,
		ENC_MIC_32 = 5,
		ENC_MIC_64 = 6,
		ENC_MIC_128 = 7,
		/// <summary>
		/// At 8 this is one past the highest three-bit level, 7.
		/// </summary>
		InvalidSecurityLevelOptionsValue = 8,
	}

    /// <summary>
	/// TestPacketType
    /// </summary>
    public enum TestPacketTypeEnum : int
	{
		/// <summary>
		/// PRBS9 and PRBS16 name pseudo-random bit sequences; the other four name fixed bit
		/// patterns. The invalid marker follows at 6.
		/// </summary>
		PRBS9 = 0,
		PRBS16 = 1,
		ALL_1 = 2,
		ALL_0 = 3,
		ALT_0101 = 4,
		ALT_1010 = 5,
		InvalidTestPacketTypeValue = 6,
	}
	#endregion
	#region Field Array Types
	#endregion
}
