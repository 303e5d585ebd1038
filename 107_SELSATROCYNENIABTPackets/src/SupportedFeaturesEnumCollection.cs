/*
 * Holds a device's feature flags as one SupportBitEnum per feature, plus one multi-valued flow
 * control lag setting, and supplies the conversions for that lag setting. Every property is a
 * plain get and set over its own private field, with no validation or cross-field rules, so
 * callers fill and read the collection directly. The nested FlowControlLagInfo class maps lag
 * codes 0 to 7 to FlowControlLagEnum members and back, to display text, and to a fixed legend.
 * Those mappings use explicit comparisons rather than the enum's underlying numbers. No state is
 * shared between instances or calls.
 */
using System.Linq;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The SupportedFeaturesEnumCollection class contains collection of Bluetooth SupportedFeatures.
    /// </summary>
    public class SupportedFeaturesEnumCollection
    {
		/// <summary>
		/// These are the backing fields, one per feature, in the same order as the properties
		/// below. A new instance assigns none of them, so each starts at the default of its enum
		/// type, the value with underlying number 0, until a setter runs.
		/// </summary>
		private SupportBitEnum _ThreeSlotPackets;
        private SupportBitEnum _FiveSlotPackets;
        private SupportBitEnum _Encryption;
        private SupportBitEnum _SlotOffset;
        private SupportBitEnum _TimingAccuracy;
        private SupportBitEnum _RoleSwitch;
        private SupportBitEnum _HoldMode;
        private SupportBitEnum _SniffMode;
        private SupportBitEnum _ParkState;
        private SupportBitEnum _PowerControlRequests;
        private SupportBitEnum _ChannelQualityDrivenDataRate;
        private SupportBitEnum _ScoLink;
        private SupportBitEnum _Hv2Packets;
        private SupportBitEnum _Hv3Packets;
        private SupportBitEnum _ULawLogSynchronousData;
        private SupportBitEnum _ALawLogSynchronousData;
        private SupportBitEnum _CvsdSynchronousData;
        private SupportBitEnum _PagingParameterNegotiation;
        private SupportBitEnum _PowerControl;
        private SupportBitEnum _TransparentSynchronousData;
        /// <summary>
        /// Unlike its neighbours, this field holds a multi-valued code rather than a single bit.
        /// Its default is Lag_0_bytes, the first member of FlowControlLagEnum and therefore the one
        /// with underlying value 0. An unset collection thus reads as a lag of 0 bytes, not as
        /// InvalidFlowControlLagValue.
        /// </summary>
        private SupportedFeaturesEnumCollection.FlowControlLagEnum _FlowControlLag;
        private SupportBitEnum _BroadcastEncryption;
        private SupportBitEnum _EnhancedDataRateAcl2MbpsMode;
        private SupportBitEnum _EnhancedDataRateAcl3MbpsMode;
        private SupportBitEnum _EnhancedInquiryScan;
        private SupportBitEnum _InterlacedInquiryScan;
        private SupportBitEnum _InterlacedPageScan;
        private SupportBitEnum _RssiWithInquiryResults;
        private SupportBitEnum _ExtendedScoLinkEv3Packets;
        private SupportBitEnum _Ev4Packets;
        private SupportBitEnum _Ev5Packets;
        private SupportBitEnum _AfhCapableSlave;
        private SupportBitEnum _AfhClassificationSlave;
        private SupportBitEnum _BrEdrNotSupported;
        private SupportBitEnum _LeSupportedController;
        private SupportBitEnum _ThreeSlotEnhancedDataRateAclPackets;
        private SupportBitEnum _FiveSlotEnhancedDataRateAclPackets;
        private SupportBitEnum _SniffSubrating;
        private SupportBitEnum _PauseEncryption;
        private SupportBitEnum _AfhCapableMaster;
        private SupportBitEnum _AfhClassificationMaster;
        private SupportBitEnum _EnhancedDataRateEsco2MbpsMode;
        private SupportBitEnum _EnhancedDataRateEsco3MbpsMode;
        private SupportBitEnum _ThreeSlotEnhancedDataRateEscoPackets;
        private SupportBitEnum _ExtendedInquiryResponse;
        private SupportBitEnum _SimultaneousLeAndBrEdrToSameDeviceCapableController;
        private SupportBitEnum _SecureSimplePairing;
        private SupportBitEnum _EncapsulatedPdu;
        private SupportBitEnum _ErroneousDataReporting;
        private SupportBitEnum _NonFlushablePacketBoundaryFlag;
        private SupportBitEnum _LinkSupervisionTimeoutChangedEvent;
        private SupportBitEnum _InquiryTxPowerLevel;
        private SupportBitEnum _EnhancedPowerControl;
        private SupportBitEnum _ExtendedFeatures;

		/// <summary>
		/// Each property stores and returns its value unchanged, and nothing checks that the value
		/// is a defined SupportBitEnum member.
		/// </summary>
		public SupportBitEnum ThreeSlotPackets
		{
			get { return _ThreeSlotPackets; }
			set { _ThreeSlotPackets = value; }
		}

		public SupportBitEnum FiveSlotPackets
		{
			get { return _FiveSlotPackets; }
			set { _FiveSlotPackets = value; }
		}

		public SupportBitEnum Encryption
		{
			get { return _Encryption; }
			set { _Encryption = value; }
		}

		public SupportBitEnum SlotOffset
		{
			get { return _SlotOffset; }
			set { _SlotOffset = value; }
		}

		public SupportBitEnum TimingAccuracy
		{
			get { return _TimingAccuracy; }
			set { _TimingAccuracy = value; }
		}

		public SupportBitEnum RoleSwitch
		{
			get { return _RoleSwitch; }
			set { _RoleSwitch = value; }
		}

		public SupportBitEnum HoldMode
		{
			get { return _HoldMode; }
			set { _HoldMode = value; }
		}

		public SupportBitEnum SniffMode
		{
			get { return _SniffMode; }
			set { _SniffMode = value; }
		}

		public SupportBitEnum ParkState
		{
			get { return _ParkState; }
			set { _ParkState = value; }
		}

		public SupportBitEnum PowerControlRequests
		{
			get { return _PowerControlRequests; }
			set { _PowerControlRequests = value; }
		}

		public SupportBitEnum ChannelQualityDrivenDataRate
		{
			get { return _ChannelQualityDrivenDataRate; }
			set { _ChannelQualityDrivenDataRate = value; }
		}

		public SupportBitEnum ScoLink
		{
			get { return _ScoLink; }
			set { _ScoLink = value; }
		}

		public SupportBitEnum Hv2Packets
		{
			get { return _Hv2Packets; }
			set { _Hv2Packets = value; }
		}

		public SupportBitEnum Hv3Packets
		{
			get { return _Hv3Packets; }
			set { _Hv3Packets = value; }
		}

		public SupportBitEnum ULawLogSynchronousData
		{
			get { return _ULawLogSynchronousData; }
			set { _ULawLogSynchronousData = value; }
		}

		public SupportBitEnum ALawLogSynchronousData
		{
			get { return _ALawLogSynchronousData; }
			set { _ALawLogSynchronousData = value; }
		}

		public SupportBitEnum CvsdSynchronousData
		{
			get { return _CvsdSynchronousData; }
			set { _CvsdSynchronousData = value; }
		}

		public SupportBitEnum PagingParameterNegotiation
		{
			get { return _PagingParameterNegotiation; }
			set { _PagingParameterNegotiation = value; }
		}

		public SupportBitEnum PowerControl
		{
			get { return _PowerControl; }
			set { _PowerControl = value; }
		}

		public SupportBitEnum TransparentSynchronousData
		{
			get { return _TransparentSynchronousData; }
			set { _TransparentSynchronousData = value; }
		}

		/// <summary>
		/// The setter accepts InvalidFlowControlLagValue or any integer cast to FlowControlLagEnum.
		/// FlowControlLagInfo turns anything outside the eight lag members into uint.MaxValue or
		/// the invalid text.
		/// </summary>
		public SupportedFeaturesEnumCollection.FlowControlLagEnum FlowControlLag
		{
			get { return _FlowControlLag; }
			set { _FlowControlLag = value; }
		}

		public SupportBitEnum BroadcastEncryption
		{
			get { return _BroadcastEncryption; }
			set { _BroadcastEncryption = value; }
		}

		public SupportBitEnum EnhancedDataRateAcl2MbpsMode
		{
			get { return _EnhancedDataRateAcl2MbpsMode; }
			set { _EnhancedDataRateAcl2MbpsMode = value; }
		}

		public SupportBitEnum EnhancedDataRateAcl3MbpsMode
		{
			get { return _EnhancedDataRateAcl3MbpsMode; }
			set { _EnhancedDataRateAcl3MbpsMode = value; }
		}

		public SupportBitEnum EnhancedInquiryScan
		{
			get { return _EnhancedInquiryScan; }
			set { _EnhancedInquiryScan = value; }
		}

		public SupportBitEnum InterlacedInquiryScan
		{
			get { return _InterlacedInquiryScan; }
			set { _InterlacedInquiryScan = value; }
		}

		public SupportBitEnum InterlacedPageScan
		{
			get { return _InterlacedPageScan; }
			set { _InterlacedPageScan = value; }
		}

		public SupportBitEnum RssiWithInquiryResults
		{
			get { return _RssiWithInquiryResults; }
			set { _RssiWithInquiryResults = value; }
		}

		public SupportBitEnum ExtendedScoLinkEv3Packets
		{
			get { return _ExtendedScoLinkEv3Packets; }
			set { _ExtendedScoLinkEv3Packets = value; }
		}

		public SupportBitEnum Ev4Packets
		{
			get { return _Ev4Packets; }
			set { _Ev4Packets = value; }
		}

		public SupportBitEnum Ev5Packets
		{
			get { return _Ev5Packets; }
			set { _Ev5Packets = value; }
		}

		public SupportBitEnum AfhCapableSlave
		{
			get { return _AfhCapableSlave; }
			set { _AfhCapableSlave = value; }
		}

		public SupportBitEnum AfhClassificationSlave
		{
			get { return _AfhClassificationSlave; }
			set { _AfhClassificationSlave = value; }
		}

		public SupportBitEnum BrEdrNotSupported
		{
			get { return _BrEdrNotSupported; }
			set { _BrEdrNotSupported = value; }
		}

		public SupportBitEnum LeSupportedController
		{
			get { return _LeSupportedController; }
			set { _LeSupportedController = value; }
		}

		public SupportBitEnum ThreeSlotEnhancedDataRateAclPackets
		{
			get { return _ThreeSlotEnhancedDataRateAclPackets; }
			set { _ThreeSlotEnhancedDataRateAclPackets = value; }
		}

		public SupportBitEnum FiveSlotEnhancedDataRateAclPackets
		{
			get { return _FiveSlotEnhancedDataRateAclPackets; }
			set { _FiveSlotEnhancedDataRateAclPackets = value; }
		}

		public SupportBitEnum SniffSubrating
		{
			get { return _SniffSubrating; }
			set { _SniffSubrating = value; }
		}

		public SupportBitEnum PauseEncryption
		{
			get { return _PauseEncryption; }
			set { _PauseEncryption = value; }
		}

		public SupportBitEnum AfhCapableMaster
		{
			get { return _AfhCapableMaster; }
			set { _AfhCapableMaster = value; }
		}

		public SupportBitEnum AfhClassificationMaster
		{
			get { return _AfhClassificationMaster; }
			set { _AfhClassificationMaster = value; }
		}

		public SupportBitEnum EnhancedDataRateEsco2MbpsMode
		{
			get { return _EnhancedDataRateEsco2MbpsMode; }
			set { _EnhancedDataRateEsco2MbpsMode = value; }
		}

		public SupportBitEnum EnhancedDataRateEsco3MbpsMode
		{
			get { return _EnhancedDataRateEsco3MbpsMode; }
			set { _EnhancedDataRateEsco3MbpsMode = value; }
		}

		public SupportBitEnum ThreeSlotEnhancedDataRateEscoPackets
		{
			get { return _ThreeSlotEnhancedDataRateEscoPackets; }
			set { _ThreeSlotEnhancedDataRateEscoPackets = value; }
		}

		public SupportBitEnum ExtendedInquiryResponse
		{
			get { return _ExtendedInquiryResponse; }
			set { _ExtendedInquiryResponse = value; }
		}

		public SupportBitEnum SimultaneousLeAndBrEdrToSameDeviceCapableController
		{
			get { return _SimultaneousLeAndBrEdrToSameDeviceCapableController; }
			set { _SimultaneousLeAndBrEdrToSameDeviceCapableController = value; }
		}

		public SupportBitEnum SecureSimplePairing
		{
			get { return _SecureSimplePairing; }
			set { _SecureSimplePairing = value; }
		}

		public SupportBitEnum EncapsulatedPdu
		{
			get { return _EncapsulatedPdu; }
			set { _EncapsulatedPdu = value; }
		}

		public SupportBitEnum ErroneousDataReporting
		{
			get { return _ErroneousDataReporting; }
			set { _ErroneousDataReporting = value; }
		}

		public SupportBitEnum NonFlushablePacketBoundaryFlag
		{
			get { return _NonFlushablePacketBoundaryFlag; }
			set { _NonFlushablePacketBoundaryFlag = value; }
		}

		public SupportBitEnum LinkSupervisionTimeoutChangedEvent
		{
			get { return _LinkSupervisionTimeoutChangedEvent; }
			set { _LinkSupervisionTimeoutChangedEvent = value; }
		}

		public SupportBitEnum InquiryTxPowerLevel
		{
			get { return _InquiryTxPowerLevel; }
			set { _InquiryTxPowerLevel = value; }
		}

		public SupportBitEnum EnhancedPowerControl
		{
			get { return _EnhancedPowerControl; }
			set { _EnhancedPowerControl = value; }
		}

		public SupportBitEnum ExtendedFeatures
		{
			get { return _ExtendedFeatures; }
			set { _ExtendedFeatures = value; }
		}
		
		/// <summary>
		/// The FlowControlLagInfo class contains methods to handle FlowControlLag by using FlowControlLagEnum.
		/// </summary>
		public static class FlowControlLagInfo
		{
			/// <summary>
			/// This method converts the given value to a FlowControlLagEnum.
			/// </summary>
			/// <param name="value">The value to convert</param>
			/// <returns>The converted FlowControlLagEnum</returns>
			public static FlowControlLagEnum ValueToFlowControlLag(uint value)
			{
				// Maps code n in 0 to 7 to the member for n times 256 bytes; for example, 3 gives
				// Lag_768_bytes and 7 gives Lag_1792_bytes. The value is compared whole and never
				// masked, so the caller must pass the lag code already extracted and shifted down
				// to bit 0. A value of 8 or more gives InvalidFlowControlLagValue.
				if (value == 0)
				{
					// Code 0 means no lag, and its member is also what an unset FlowControlLag
					// holds.
					return FlowControlLagEnum.Lag_0_bytes;
				}
				else if (value == 1)
				{
					return FlowControlLagEnum.Lag_256_bytes;
				}
				else if (value == 2)
				{
					return FlowControlLagEnum.Lag_512_bytes;
				}
				else if (value == 3)
				{
					return FlowControlLagEnum.Lag_768_bytes;
				}
				else if (value == 4)
				{
					return FlowControlLagEnum.Lag_1024_bytes;
				}
				else if (value == 5)
				{
					return FlowControlLagEnum.Lag_1280_bytes;
				}
				else if (value == 6)
				{
					return FlowControlLagEnum.Lag_1536_bytes;
				}
				else if (value == 7)
				{
					return FlowControlLagEnum.Lag_1792_bytes;
				}
				else
				{
					// Out-of-range codes are reported through the enum's extra member instead of
					// by throwing, so callers must compare against InvalidFlowControlLagValue to
					// detect them.
					return FlowControlLagEnum.InvalidFlowControlLagValue;
				}
			}

			/// <summary>
			/// This method converts the given FlowControlLagEnum to its value.
			/// </summary>
			/// <param name="enumItem">The value to convert</param>
			/// <returns>The converted value</returns>
			public static uint FlowControlLagToValue(FlowControlLagEnum enumItem)
			{
				// Reverses ValueToFlowControlLag case by case, so Lag_1280_bytes gives 5 and each
				// of the eight lag members returns the code it was decoded from. The explicit
				// comparisons keep the mapping independent of the order or numbering of the enum
				// members.
				if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_0_bytes)
				{
					return 0;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_256_bytes)
				{
					return 1;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_512_bytes)
				{
					return 2;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_768_bytes)
				{
					return 3;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1024_bytes)
				{
					return 4;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1280_bytes)
				{
					return 5;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1536_bytes)
				{
					return 6;
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1792_bytes)
				{
					return 7;
				}
				else
				{
					// InvalidFlowControlLagValue, and any undefined value cast to the enum, gives
					// uint.MaxValue. A decoded 9 therefore comes back as uint.MaxValue rather than
					// 9, so an out-of-range code does not survive a decode and re-encode.
					return uint.MaxValue;
				}
			}

			/// <summary>
			/// This method returns a string containing the value of FlowControlLagEnum
			/// </summary>
			/// <param name="enumItem">enum to get string value from</param>
			/// <returns>formatted string containing enum value</returns>
			public static string FlowControlLagToString(FlowControlLagEnum enumItem)
			{
				// Returns the byte count as text, 256 times the code; for example, Lag_1024_bytes,
				// whose code is 4, gives 1024 bytes. The text carries no code number, so it
				// matches the right-hand side of the legend below.
				if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_0_bytes)
				{
					return "0 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_256_bytes)
				{
					return "256 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_512_bytes)
				{
					return "512 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_768_bytes)
				{
					return "768 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1024_bytes)
				{
					return "1024 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1280_bytes)
				{
					return "1280 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1536_bytes)
				{
					return "1536 bytes";
				}
				else if (enumItem == SupportedFeaturesEnumCollection.FlowControlLagEnum.Lag_1792_bytes)
				{
					return "1792 bytes";
				}
				else
				{
					// Covers InvalidFlowControlLagValue and any undefined cast value alike.
					return "Invalid FlowControlLag Value";
				}
			}

			/// <summary>
			/// This method returns the description of FlowControlLagEnum
			/// </summary>
			/// <returns>description of enum FlowControlLagEnum</returns>
			public static string FlowControlLagToDescription()
			{
				// Builds a fixed legend of the eight valid codes, written in hexadecimal with
				// their byte counts. It has no line for the invalid member, and the string ends
				// with the newline from the last AppendLine. Each line pairs a code with the same
				// byte count that FlowControlLagToString gives for the member decoded from that
				// code.
				StringBuilder tempStringBuilder = new StringBuilder();
				tempStringBuilder.AppendLine("0x0 = 0 bytes");
				tempStringBuilder.AppendLine("0x1 = 256 bytes");
				tempStringBuilder.AppendLine("0x2 = 512 bytes");
				tempStringBuilder.AppendLine("0x3 = 768 bytes");
				tempStringBuilder.AppendLine("0x4 = 1024 bytes");
				tempStringBuilder.AppendLine("0x5 = 1280 bytes");
				tempStringBuilder.AppendLine("0x6 = 1536 bytes");
				tempStringBuilder.AppendLine("0x7 = 1792 bytes");
				return tempStringBuilder.ToString();
			}
		}

		/// <summary>
		/// This enum is used to define the FlowControlLag
		/// </summary>
		public enum FlowControlLagEnum
		{
			/// <summary>
			/// Members take implicit underlying values 0 to 8, so Lag_0_bytes is the default of an
			/// unset field and InvalidFlowControlLagValue is 8. The conversions above never cast
			/// between these numbers and lag codes, but inserting or reordering members changes
			/// which member an unset field holds.
			/// </summary>
			Lag_0_bytes,
			Lag_256_bytes,
			Lag_512_bytes,
			Lag_768_bytes,
			Lag_1024_bytes,
			Lag_1280_bytes,
			Lag_1536_bytes,
			Lag_1792_bytes,
			/// <summary>
			/// This extra member stands for a code outside 0 to 7 and has no byte count; it encodes
			/// to uint.MaxValue.
			/// </summary>
			InvalidFlowControlLagValue
		}
    }
}
