/*
 * Translates PIB attribute identifiers between their numeric codes, the PibattributeEnum members
 * and display text. ValueToPibattribute decodes a code, PibattributeToValue encodes a member back,
 * PibattributeToString names a member, and PibattributeToDescription builds a fixed hex-to-name
 * listing. The conversion methods are independent chains of equality tests that share no state.
 * Each ends in a fallback: the invalid member, uint.MaxValue, or the text "Invalid Pibattribute
 * Value". Known codes are 0 to 8, 32, and a range from 64 to 126 with gaps.
 */
using System.Text;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Static and stateless, so it needs no instance or setup. Adding a code means editing all
    /// three chains and the description together.
    /// </summary>
    public static class PibattributeInfo
	{
		/// <summary>
		/// Decodes a numeric code by testing it against each known code in turn and returning the
		/// first match. Every tested value appears once, so the order of the tests does not change
		/// the result. Any unlisted code returns InvalidPibattributeValue rather than throwing, for
		/// example 9, 33, 77, 96 or anything above 126.
		/// </summary>
		public static PibattributeEnum ValueToPibattribute(uint value)
		{
			// Zero is a real code here, not a default, so a value of 0 decodes to
			// WPAN_PIB_PHY_CURRENT_CHANNEL rather than to the invalid member.
			if (value == 0u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_CURRENT_CHANNEL;
			}
			if (value == 1u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_CHANNELS_SUPPORTED;
			}
			if (value == 2u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_TRANSMIT_POWER;
			}
			if (value == 3u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_CCA_MODE;
			}
			if (value == 4u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_CURRENT_PAGE;
			}
			if (value == 5u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_MAX_FRAME_DURATION;
			}
			if (value == 6u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_SHR_DURATION;
			}
			if (value == 7u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_SYMBOLS_PER_OCTET;
			}
			if (value == 8u)
			{
				return PibattributeEnum.WPAN_PIB_PHY_MAX_PACKET_SIZE;
			}
			// 32 is the only code between 9 and 63 that decodes; 9 through 31 and 33 through 63
			// fall through to the invalid member.
			if (value == 32u)
			{
				return PibattributeEnum.HMI_PIB_PHY_LQI_IN_DBM;
			}
			if (value == 64u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_ACK_WAIT_DURATION;
			}
			if (value == 65u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_ASSOCIATION_PERMIT;
			}
			if (value == 66u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_AUTO_REQUEST;
			}
			if (value == 67u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_BATT_LIFE_EXT;
			}
			if (value == 68u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_BATT_LIFE_EXT_PERIODS;
			}
			// 70 is tested before 69, but both are exact matches, so the order has no effect and
			// each maps to its own member.
			if (value == 70u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_BEACON_PAYLAOD_LENGTH;
			}
			if (value == 69u)
			{
				return PibattributeEnum.WPAN_PIB_BEACON_TABLE;
			}
			if (value == 71u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_BEACON_ORDER;
			}
			if (value == 72u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_BEACON_TX_TIME;
			}
			if (value == 73u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_BSN;
			}
			if (value == 74u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS;
			}
			if (value == 75u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_COORD_SHORT_ADDRESS;
			}
			if (value == 76u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_DSN;
			}
			// 77 is skipped, so 76 is followed directly by 78 and a value of 77 decodes as
			// invalid.
			if (value == 78u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MAX_CSMA_BACKOFFS;
			}
			if (value == 79u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MIN_BE;
			}
			if (value == 80u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_PAN_ID;
			}
			if (value == 81u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_PROMISCUOUS_MODE;
			}
			// 90 sits between 81 and 82 in this chain, so the list is not in numeric order. When
			// editing, search by value rather than by position.
			if (value == 90u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_RESPONSE_WAIT_TIME;
			}
			if (value == 82u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_RX_ON_WHEN_IDLE;
			}
			if (value == 83u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_SHORT_ADDRESS;
			}
			if (value == 84u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_SUPERFRAME_ORDER;
			}
			if (value == 85u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_TRANSACTION_PERSISTENCE_TIME;
			}
			if (value == 86u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_ASSOCIATED_PAN_COORD;
			}
			if (value == 87u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MAX_BE;
			}
			if (value == 88u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MAX_FRAME_TOTAL_WAIT_TIME;
			}
			if (value == 89u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MAX_FRAME_RETRIES;
			}
			if (value == 91u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_SYNC_SYMBOL_OFFSET;
			}
			if (value == 92u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_TIMESTAMP_SUPPORTED;
			}
			if (value == 93u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_SECURITY_ENABLED;
			}
			if (value == 94u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MIN_LIFS_PERIOD;
			}
			if (value == 95u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_MIN_SIFS_PERIOD;
			}
			// 96 is not listed, so the run from 91 to 99 has one hole and 96 decodes as invalid.
			if (value == 97u)
			{
				return PibattributeEnum.HMI_PIB_MAC_ENABLE_KEY_ROTATION;
			}
			if (value == 98u)
			{
				return PibattributeEnum.HMI_PIB_MAC_ENABLE_KEY_ROTATION_SEQUENCE;
			}
			if (value == 99u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_EXT_ADDRESS;
			}
			// The table-style entries use only the odd codes 113, 115, 117 and 119. The even codes
			// between them, and 100 to 112, decode as invalid.
			if (value == 113u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_KEY_TABLE;
			}
			if (value == 115u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_DEVICE_TABLE;
			}
			if (value == 117u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_SECURITY_LEVEL_TABLE;
			}
			if (value == 119u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_FRAME_COUNTER;
			}
			if (value == 124u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_DEFAULT_KEY_SOURCE;
			}
			if (value == 125u)
			{
				return PibattributeEnum.HMI_PIB_PAN_COORD_SHORT_ADDRESS;
			}
			// 126 returns the same member as 124, so decoding either code gives
			// WPAN_PIB_MAC_DEFAULT_KEY_SOURCE.
			if (value == 126u)
			{
				return PibattributeEnum.WPAN_PIB_MAC_DEFAULT_KEY_SOURCE;
			}
			// This is the fallback for every unlisted code. Callers must compare the result
			// against InvalidPibattributeValue, because no exception signals an unknown code.
			return PibattributeEnum.InvalidPibattributeValue;
		}

		/// <summary>
		/// Encodes a member to its numeric code through an equality chain listed in the same order
		/// as the decoder. For example, WPAN_PIB_MAC_RESPONSE_WAIT_TIME gives 90 and
		/// WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS gives 74. A member with no branch, including
		/// InvalidPibattributeValue, gives uint.MaxValue.
		/// </summary>
		public static uint PibattributeToValue(PibattributeEnum enumItem)
		{
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CURRENT_CHANNEL)
			{
				return 0u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CHANNELS_SUPPORTED)
			{
				return 1u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_TRANSMIT_POWER)
			{
				return 2u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CCA_MODE)
			{
				return 3u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CURRENT_PAGE)
			{
				return 4u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_MAX_FRAME_DURATION)
			{
				return 5u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_SHR_DURATION)
			{
				return 6u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_SYMBOLS_PER_OCTET)
			{
				return 7u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_MAX_PACKET_SIZE)
			{
				return 8u;
			}
			// Round trip: ValueToPibattribute(32) gives HMI_PIB_PHY_LQI_IN_DBM, and passing that
			// member here returns 32 again.
			if (enumItem == PibattributeEnum.HMI_PIB_PHY_LQI_IN_DBM)
			{
				return 32u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_ACK_WAIT_DURATION)
			{
				return 64u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_ASSOCIATION_PERMIT)
			{
				return 65u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_AUTO_REQUEST)
			{
				return 66u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BATT_LIFE_EXT)
			{
				return 67u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BATT_LIFE_EXT_PERIODS)
			{
				return 68u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BEACON_PAYLAOD_LENGTH)
			{
				return 70u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_BEACON_TABLE)
			{
				return 69u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BEACON_ORDER)
			{
				return 71u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BEACON_TX_TIME)
			{
				return 72u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BSN)
			{
				return 73u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS)
			{
				return 74u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_COORD_SHORT_ADDRESS)
			{
				return 75u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DSN)
			{
				return 76u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_CSMA_BACKOFFS)
			{
				return 78u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MIN_BE)
			{
				return 79u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_PAN_ID)
			{
				return 80u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_PROMISCUOUS_MODE)
			{
				return 81u;
			}
			// RESPONSE_WAIT_TIME is tested before RX_ON_WHEN_IDLE, matching the decoder's order;
			// it still encodes to 90, not 82.
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_RESPONSE_WAIT_TIME)
			{
				return 90u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_RX_ON_WHEN_IDLE)
			{
				return 82u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SHORT_ADDRESS)
			{
				return 83u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SUPERFRAME_ORDER)
			{
				return 84u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_TRANSACTION_PERSISTENCE_TIME)
			{
				return 85u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_ASSOCIATED_PAN_COORD)
			{
				return 86u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_BE)
			{
				return 87u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_FRAME_TOTAL_WAIT_TIME)
			{
				return 88u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_FRAME_RETRIES)
			{
				return 89u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SYNC_SYMBOL_OFFSET)
			{
				return 91u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_TIMESTAMP_SUPPORTED)
			{
				return 92u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SECURITY_ENABLED)
			{
				return 93u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MIN_LIFS_PERIOD)
			{
				return 94u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MIN_SIFS_PERIOD)
			{
				return 95u;
			}
			if (enumItem == PibattributeEnum.HMI_PIB_MAC_ENABLE_KEY_ROTATION)
			{
				return 97u;
			}
			if (enumItem == PibattributeEnum.HMI_PIB_MAC_ENABLE_KEY_ROTATION_SEQUENCE)
			{
				return 98u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_EXT_ADDRESS)
			{
				return 99u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_KEY_TABLE)
			{
				return 113u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DEVICE_TABLE)
			{
				return 115u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SECURITY_LEVEL_TABLE)
			{
				return 117u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_FRAME_COUNTER)
			{
				return 119u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DEFAULT_KEY_SOURCE)
			{
				return 124u;
			}
			if (enumItem == PibattributeEnum.HMI_PIB_PAN_COORD_SHORT_ADDRESS)
			{
				return 125u;
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DEFAULT_KEY_SOURCE)
			{
				return 126u;
			}
			// uint.MaxValue (4294967295) lies far above the highest listed code, 126, so it cannot
			// be mistaken for a real attribute. A code that failed to decode ends up here: 77
			// decodes to InvalidPibattributeValue, which then encodes to 4294967295.
			return uint.MaxValue;
		}

		/// <summary>
		/// Returns the member's identifier as text, for logs and display. Members without a branch,
		/// including InvalidPibattributeValue, give "Invalid Pibattribute Value".
		/// </summary>
		public static string PibattributeToString(PibattributeEnum enumItem)
		{
			// Each branch returns a literal equal to the member name, so renaming a member also
			// means changing its literal here to keep the logged text consistent.
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CURRENT_CHANNEL)
			{
				return "WPAN_PIB_PHY_CURRENT_CHANNEL";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CHANNELS_SUPPORTED)
			{
				return "WPAN_PIB_PHY_CHANNELS_SUPPORTED";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_TRANSMIT_POWER)
			{
				return "WPAN_PIB_PHY_TRANSMIT_POWER";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CCA_MODE)
			{
				return "WPAN_PIB_PHY_CCA_MODE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_CURRENT_PAGE)
			{
				return "WPAN_PIB_PHY_CURRENT_PAGE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_MAX_FRAME_DURATION)
			{
				return "WPAN_PIB_PHY_MAX_FRAME_DURATION";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_SHR_DURATION)
			{
				return "WPAN_PIB_PHY_SHR_DURATION";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_SYMBOLS_PER_OCTET)
			{
				return "WPAN_PIB_PHY_SYMBOLS_PER_OCTET";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_PHY_MAX_PACKET_SIZE)
			{
				return "WPAN_PIB_PHY_MAX_PACKET_SIZE";
			}
			if (enumItem == PibattributeEnum.HMI_PIB_PHY_LQI_IN_DBM)
			{
				return "HMI_PIB_PHY_LQI_IN_DBM";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_ACK_WAIT_DURATION)
			{
				return "WPAN_PIB_MAC_ACK_WAIT_DURATION";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_ASSOCIATION_PERMIT)
			{
				return "WPAN_PIB_MAC_ASSOCIATION_PERMIT";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_AUTO_REQUEST)
			{
				return "WPAN_PIB_MAC_AUTO_REQUEST";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BATT_LIFE_EXT)
			{
				return "WPAN_PIB_MAC_BATT_LIFE_EXT";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BATT_LIFE_EXT_PERIODS)
			{
				return "WPAN_PIB_MAC_BATT_LIFE_EXT_PERIODS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BEACON_PAYLAOD_LENGTH)
			{
				return "WPAN_PIB_MAC_BEACON_PAYLAOD_LENGTH";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_BEACON_TABLE)
			{
				return "WPAN_PIB_BEACON_TABLE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BEACON_ORDER)
			{
				return "WPAN_PIB_MAC_BEACON_ORDER";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BEACON_TX_TIME)
			{
				return "WPAN_PIB_MAC_BEACON_TX_TIME";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_BSN)
			{
				return "WPAN_PIB_MAC_BSN";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS)
			{
				return "WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_COORD_SHORT_ADDRESS)
			{
				return "WPAN_PIB_MAC_COORD_SHORT_ADDRESS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DSN)
			{
				return "WPAN_PIB_MAC_DSN";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_CSMA_BACKOFFS)
			{
				return "WPAN_PIB_MAC_MAX_CSMA_BACKOFFS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MIN_BE)
			{
				return "WPAN_PIB_MAC_MIN_BE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_PAN_ID)
			{
				return "WPAN_PIB_MAC_PAN_ID";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_PROMISCUOUS_MODE)
			{
				return "WPAN_PIB_MAC_PROMISCUOUS_MODE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_RESPONSE_WAIT_TIME)
			{
				return "WPAN_PIB_MAC_RESPONSE_WAIT_TIME";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_RX_ON_WHEN_IDLE)
			{
				return "WPAN_PIB_MAC_RX_ON_WHEN_IDLE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SHORT_ADDRESS)
			{
				return "WPAN_PIB_MAC_SHORT_ADDRESS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SUPERFRAME_ORDER)
			{
				return "WPAN_PIB_MAC_SUPERFRAME_ORDER";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_TRANSACTION_PERSISTENCE_TIME)
			{
				return "WPAN_PIB_MAC_TRANSACTION_PERSISTENCE_TIME";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_ASSOCIATED_PAN_COORD)
			{
				return "WPAN_PIB_MAC_ASSOCIATED_PAN_COORD";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_BE)
			{
				return "WPAN_PIB_MAC_MAX_BE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_FRAME_TOTAL_WAIT_TIME)
			{
				return "WPAN_PIB_MAC_MAX_FRAME_TOTAL_WAIT_TIME";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MAX_FRAME_RETRIES)
			{
				return "WPAN_PIB_MAC_MAX_FRAME_RETRIES";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SYNC_SYMBOL_OFFSET)
			{
				return "WPAN_PIB_MAC_SYNC_SYMBOL_OFFSET";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_TIMESTAMP_SUPPORTED)
			{
				return "WPAN_PIB_MAC_TIMESTAMP_SUPPORTED";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SECURITY_ENABLED)
			{
				return "WPAN_PIB_MAC_SECURITY_ENABLED";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MIN_LIFS_PERIOD)
			{
				return "WPAN_PIB_MAC_MIN_LIFS_PERIOD";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_MIN_SIFS_PERIOD)
			{
				return "WPAN_PIB_MAC_MIN_SIFS_PERIOD";
			}
			if (enumItem == PibattributeEnum.HMI_PIB_MAC_ENABLE_KEY_ROTATION)
			{
				return "HMI_PIB_MAC_ENABLE_KEY_ROTATION";
			}
			if (enumItem == PibattributeEnum.HMI_PIB_MAC_ENABLE_KEY_ROTATION_SEQUENCE)
			{
				return "HMI_PIB_MAC_ENABLE_KEY_ROTATION_SEQUENCE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_EXT_ADDRESS)
			{
				return "WPAN_PIB_MAC_EXT_ADDRESS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_KEY_TABLE)
			{
				return "WPAN_PIB_MAC_KEY_TABLE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DEVICE_TABLE)
			{
				return "WPAN_PIB_MAC_DEVICE_TABLE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_SECURITY_LEVEL_TABLE)
			{
				return "WPAN_PIB_MAC_SECURITY_LEVEL_TABLE";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_FRAME_COUNTER)
			{
				return "WPAN_PIB_MAC_FRAME_COUNTER";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DEFAULT_KEY_SOURCE)
			{
				return "WPAN_PIB_MAC_DEFAULT_KEY_SOURCE";
			}
			if (enumItem == PibattributeEnum.HMI_PIB_PAN_COORD_SHORT_ADDRESS)
			{
				return "HMI_PIB_PAN_COORD_SHORT_ADDRESS";
			}
			if (enumItem == PibattributeEnum.WPAN_PIB_MAC_DEFAULT_KEY_SOURCE)
			{
				return "WPAN_PIB_MAC_DEFAULT_KEY_SOURCE";
			}
			// The fallback text contains spaces, unlike every member name above, so it cannot be
			// confused with a real attribute name.
			return "Invalid Pibattribute Value";
		}

		/// <summary>
		/// Builds a fixed multi-line listing of every decodable code in hexadecimal next to its
		/// member name, in the same order as the conversion chains. It takes no input and reads no
		/// state, so each call returns identical text.
		/// </summary>
		public static string PibattributeToDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Codes are written in hex here while the chains use decimal, for example 0x4A here is
			// 74 above and 0x5A is 90.
			stringBuilder.AppendLine("0x0 = WPAN_PIB_PHY_CURRENT_CHANNEL");
			stringBuilder.AppendLine("0x1 = WPAN_PIB_PHY_CHANNELS_SUPPORTED");
			stringBuilder.AppendLine("0x2 = WPAN_PIB_PHY_TRANSMIT_POWER");
			stringBuilder.AppendLine("0x3 = WPAN_PIB_PHY_CCA_MODE");
			stringBuilder.AppendLine("0x4 = WPAN_PIB_PHY_CURRENT_PAGE");
			stringBuilder.AppendLine("0x5 = WPAN_PIB_PHY_MAX_FRAME_DURATION");
			stringBuilder.AppendLine("0x6 = WPAN_PIB_PHY_SHR_DURATION");
			stringBuilder.AppendLine("0x7 = WPAN_PIB_PHY_SYMBOLS_PER_OCTET");
			stringBuilder.AppendLine("0x8 = WPAN_PIB_PHY_MAX_PACKET_SIZE");
			// 0x20 is 32, and the next line's 0x40 is 64, where the higher range of codes begins.
			stringBuilder.AppendLine("0x20 = HMI_PIB_PHY_LQI_IN_DBM");
			stringBuilder.AppendLine("0x40 = WPAN_PIB_MAC_ACK_WAIT_DURATION");
			stringBuilder.AppendLine("0x41 = WPAN_PIB_MAC_ASSOCIATION_PERMIT");
			stringBuilder.AppendLine("0x42 = WPAN_PIB_MAC_AUTO_REQUEST");
			stringBuilder.AppendLine("0x43 = WPAN_PIB_MAC_BATT_LIFE_EXT");
			stringBuilder.AppendLine("0x44 = WPAN_PIB_MAC_BATT_LIFE_EXT_PERIODS");
			// 0x46 is listed before 0x45 to follow the chain order, where 70 is tested before 69.
			stringBuilder.AppendLine("0x46 = WPAN_PIB_MAC_BEACON_PAYLAOD_LENGTH");
			stringBuilder.AppendLine("0x45 = WPAN_PIB_BEACON_TABLE");
			stringBuilder.AppendLine("0x47 = WPAN_PIB_MAC_BEACON_ORDER");
			stringBuilder.AppendLine("0x48 = WPAN_PIB_MAC_BEACON_TX_TIME");
			stringBuilder.AppendLine("0x49 = WPAN_PIB_MAC_BSN");
			stringBuilder.AppendLine("0x4A = WPAN_PIB_MAC_COORD_EXTENDED_ADDRESS");
			stringBuilder.AppendLine("0x4B = WPAN_PIB_MAC_COORD_SHORT_ADDRESS");
			stringBuilder.AppendLine("0x4C = WPAN_PIB_MAC_DSN");
			stringBuilder.AppendLine("0x4E = WPAN_PIB_MAC_MAX_CSMA_BACKOFFS");
			stringBuilder.AppendLine("0x4F = WPAN_PIB_MAC_MIN_BE");
			stringBuilder.AppendLine("0x50 = WPAN_PIB_MAC_PAN_ID");
			stringBuilder.AppendLine("0x51 = WPAN_PIB_MAC_PROMISCUOUS_MODE");
			// 0x5A (90) appears between 0x51 and 0x52, again following the chain order rather than
			// numeric order.
			stringBuilder.AppendLine("0x5A = WPAN_PIB_MAC_RESPONSE_WAIT_TIME");
			stringBuilder.AppendLine("0x52 = WPAN_PIB_MAC_RX_ON_WHEN_IDLE");
			stringBuilder.AppendLine("0x53 = WPAN_PIB_MAC_SHORT_ADDRESS");
			stringBuilder.AppendLine("0x54 = WPAN_PIB_MAC_SUPERFRAME_ORDER");
			stringBuilder.AppendLine("0x55 = WPAN_PIB_MAC_TRANSACTION_PERSISTENCE_TIME");
			stringBuilder.AppendLine("0x56 = WPAN_PIB_MAC_ASSOCIATED_PAN_COORD");
			stringBuilder.AppendLine("0x57 = WPAN_PIB_MAC_MAX_BE");
			stringBuilder.AppendLine("0x58 = WPAN_PIB_MAC_MAX_FRAME_TOTAL_WAIT_TIME");
			stringBuilder.AppendLine("0x59 = WPAN_PIB_MAC_MAX_FRAME_RETRIES");
			stringBuilder.AppendLine("0x5B = WPAN_PIB_MAC_SYNC_SYMBOL_OFFSET");
			stringBuilder.AppendLine("0x5C = WPAN_PIB_MAC_TIMESTAMP_SUPPORTED");
			stringBuilder.AppendLine("0x5D = WPAN_PIB_MAC_SECURITY_ENABLED");
			stringBuilder.AppendLine("0x5E = WPAN_PIB_MAC_MIN_LIFS_PERIOD");
			stringBuilder.AppendLine("0x5F = WPAN_PIB_MAC_MIN_SIFS_PERIOD");
			stringBuilder.AppendLine("0x61 = HMI_PIB_MAC_ENABLE_KEY_ROTATION");
			stringBuilder.AppendLine("0x62 = HMI_PIB_MAC_ENABLE_KEY_ROTATION_SEQUENCE");
			stringBuilder.AppendLine("0x63 = WPAN_PIB_MAC_EXT_ADDRESS");
			// 0x71, 0x73, 0x75 and 0x77 are the odd codes 113, 115, 117 and 119 from the chains.
			stringBuilder.AppendLine("0x71 = WPAN_PIB_MAC_KEY_TABLE");
			stringBuilder.AppendLine("0x73 = WPAN_PIB_MAC_DEVICE_TABLE");
			stringBuilder.AppendLine("0x75 = WPAN_PIB_MAC_SECURITY_LEVEL_TABLE");
			stringBuilder.AppendLine("0x77 = WPAN_PIB_MAC_FRAME_COUNTER");
			stringBuilder.AppendLine("0x7C = WPAN_PIB_MAC_DEFAULT_KEY_SOURCE");
			stringBuilder.AppendLine("0x7D = HMI_PIB_PAN_COORD_SHORT_ADDRESS");
			// 0x7E (126) carries the same name as 0x7C (124), matching the decoder, where both
			// codes return one member.
			stringBuilder.AppendLine("0x7E = WPAN_PIB_MAC_DEFAULT_KEY_SOURCE");
			// AppendLine adds Environment.NewLine after every entry, so the result ends with a
			// trailing line break.
			return stringBuilder.ToString();
		}
	}
}
