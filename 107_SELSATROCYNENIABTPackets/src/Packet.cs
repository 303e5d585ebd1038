/*
 * Holds one in-memory packet type per controller command or event, each a PacketBase subclass that
 * carries its decoded field values in a nested UserFieldsWrapper. Each class reports its fixed
 * PacketType and uses ReportInfoTypeAttribute to point at its matching Info class in
 * Packet_Info.cs. That Info class reads and writes the wrapper's fields directly. Fields are kept
 * as uint or ulong whatever their wire width, and the bit width is applied only when the Info
 * class formats them. IsLoggable returns true in every class, whatever level is passed.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// The attribute's type argument must be the Info class whose constructor takes this packet
	/// type, because that Info class casts its packet back to this class.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForRemoteOobDataRequestReplyInfo))]
	public class CommandCompleteForRemoteOobDataRequestReply : SELSATRO.Framework.PacketBase
	{
		/// <summary>
		/// Field order here does not matter; display and edit order is set by the Info class's
		/// field list. An 8-bit Status or 16-bit opcode still sits in a full uint.
		/// </summary>
		public class UserFieldsWrapper
		{
			public uint NumHciCommandPackets;
			public uint CommandOpcode;
			public uint Status;
			/// <summary>
			/// A ulong is used because the Info class treats this as a 48-bit value, which does not
			/// fit in a uint.
			/// </summary>
			public ulong BdAddr;
		}

		/// <summary>
		/// The timestamp goes straight to PacketBase; this constructor sets no fields, so every
		/// UserFields value starts at zero.
		/// </summary>
		public CommandCompleteForRemoteOobDataRequestReply(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.CommandCompleteForRemoteOobDataRequestReply; } }
		/// <summary>
		/// Only the reference is readonly: callers and the Info class change the individual fields
		/// in place, but cannot swap in a new wrapper.
		/// </summary>
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		/// <summary>
		/// logLevel is ignored, so a packet of this type is loggable at every level, including 0 or
		/// negative values.
		/// </summary>
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	/// <summary>
	/// This packet carries only the remote address, so its Info class exposes a single field at
	/// index 0.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.RemoteOobDataRequestNegativeReplyInfo))]
	public class RemoteOobDataRequestNegativeReply : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public ulong BdAddr;
		}

		public RemoteOobDataRequestNegativeReply(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.RemoteOobDataRequestNegativeReply; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForRemoteOobDataRequestNegativeReplyInfo))]
	public class CommandCompleteForRemoteOobDataRequestNegativeReply : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint NumHciCommandPackets;
			public uint CommandOpcode;
			public uint Status;
			public ulong BdAddr;
		}

		public CommandCompleteForRemoteOobDataRequestNegativeReply(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.CommandCompleteForRemoteOobDataRequestNegativeReply; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	/// <summary>
	/// Status here is shown through the shared error-code table by SimplePairingCompleteInfo.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.SimplePairingCompleteInfo))]
	public class SimplePairingComplete : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint Status;
			public ulong BdAddr;
		}

		public SimplePairingComplete(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.SimplePairingComplete; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	/// <summary>
	/// Reason is stored like Status but is shown as a plain 8-bit number, without a decoded name.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.IoCapabilityRequestNegativeReplyInfo))]
	public class IoCapabilityRequestNegativeReply : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public ulong BdAddr;
			public uint Reason;
		}

		public IoCapabilityRequestNegativeReply(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.IoCapabilityRequestNegativeReply; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.CommandCompleteForIoCapabilityRequestNegativeReplyInfo))]
	public class CommandCompleteForIoCapabilityRequestNegativeReply : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint NumHciCommandPackets;
			public uint CommandOpcode;
			public uint Status;
			public ulong BdAddr;
		}

		public CommandCompleteForIoCapabilityRequestNegativeReply(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.CommandCompleteForIoCapabilityRequestNegativeReply; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.UserPasskeyNotificationInfo))]
	public class UserPasskeyNotification : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public ulong BdAddr;
			/// <summary>
			/// Passkey can hold any uint; the 0 to 999999 range exists only as bounds passed to the
			/// display entry.
			/// </summary>
			public uint Passkey;
		}

		public UserPasskeyNotification(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.UserPasskeyNotification; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.CreatePhysicalLinkInfo))]
	public class CreatePhysicalLink : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint PhysicalLinkHandle;
			public uint DedicatedAmpKeyLength;
			/// <summary>
			/// Converts between the raw key-type byte, the enum and display text. This copy belongs
			/// to CreatePhysicalLink, and AcceptPhysicalLink has its own identical one.
			/// </summary>
			public class DedicatedAmpKeyTypeInfo
			{
				public enum DedicatedAmpKeyType
				{
					P192Debug = 0,
				}
				/// <summary>
				/// Any enum value without a case, such as (DedicatedAmpKeyType)5 made by a cast,
				/// yields an empty string rather than an exception.
				/// </summary>
				public static string DedicatedAmpKeyTypeToString(DedicatedAmpKeyType e)
				{
					switch (e)
					{
						case DedicatedAmpKeyType.P192Debug: return "P-192 (Debug)";
					}
					return string.Empty;
				}
				public static string DedicatedAmpKeyTypeToDescription()
				{
					return "See Dedicated_AMP_Key_Type table for the allowed key generation methods for this AMP. 0x00 = P-192 (Debug)";
				}
				/// <summary>
				/// Only 0 is accepted; any other value, for example 1, throws.
				/// CreatePhysicalLinkInfo calls this while building its field list, so a non-zero
				/// key type makes that build throw.
				/// </summary>
				public static DedicatedAmpKeyType ValueToDedicatedAmpKeyType(uint v)
				{
					switch (v)
					{
						case 0: return DedicatedAmpKeyType.P192Debug;
					}
					throw new Exception("Value " + v + " not valid for DedicatedAmpKeyType");
				}
			};
			public uint DedicatedAmpKeyType;
			/// <summary>
			/// The list starts empty and the Info setter only overwrites existing elements, so its
			/// Count fixes how many key bytes can be edited. Each element holds one byte value.
			/// </summary>
			public System.Collections.Generic.List<uint> DedicatedAmpKeyList = new System.Collections.Generic.List<uint>();
		}

		public CreatePhysicalLink(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.CreatePhysicalLink; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	/// <summary>
	/// Status comes before the other two fields here, so its Info class uses index 0 for Status
	/// instead of for Num HCI Command Packets.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.CommandStatusForCreatePhysicalLinkInfo))]
	public class CommandStatusForCreatePhysicalLink : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint Status;
			public uint NumHciCommandPackets;
			public uint CommandOpcode;
		}

		public CommandStatusForCreatePhysicalLink(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.CommandStatusForCreatePhysicalLink; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.ChannelSelectedInfo))]
	public class ChannelSelected : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint PhysicalLinkHandle;
		}

		public ChannelSelected(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.ChannelSelected; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	/// <summary>
	/// Status and handle are stored as separate uints and are decoded independently in
	/// PhysicalLinkCompleteInfo.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.PhysicalLinkCompleteInfo))]
	public class PhysicalLinkComplete : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint Status;
			public uint PhysicalLinkHandle;
		}

		public PhysicalLinkComplete(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.PhysicalLinkComplete; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
	/// <summary>
	/// Same layout as CreatePhysicalLink but with its own nested types, so a change to either
	/// class's key-type table does not reach the other.
	/// </summary>
	[SELSATRO.Framework.ReportInfoTypeAttribute(typeof(SELSATRO.CYNENIA.BT.Packets.AcceptPhysicalLinkInfo))]
	public class AcceptPhysicalLink : SELSATRO.Framework.PacketBase
	{
		public class UserFieldsWrapper
		{
			public uint PhysicalLinkHandle;
			public uint DedicatedAmpKeyLength;
			public class DedicatedAmpKeyTypeInfo
			{
				public enum DedicatedAmpKeyType
				{
					P192Debug = 0,
				}
				public static string DedicatedAmpKeyTypeToString(DedicatedAmpKeyType e)
				{
					switch (e)
					{
						case DedicatedAmpKeyType.P192Debug: return "P-192 (Debug)";
					}
					return string.Empty;
				}
				public static string DedicatedAmpKeyTypeToDescription()
				{
					return "See Dedicated_AMP_Key_Type table for the allowed key generation methods for this AMP. 0x00 = P-192 (Debug)";
				}
				public static DedicatedAmpKeyType ValueToDedicatedAmpKeyType(uint v)
				{
					switch (v)
					{
						case 0: return DedicatedAmpKeyType.P192Debug;
					}
					throw new Exception("Value " + v + " not valid for DedicatedAmpKeyType");
				}
			};
			public uint DedicatedAmpKeyType;
			/// <summary>
			/// As in CreatePhysicalLink, this list is never resized by the Info setter and starts
			/// empty.
			/// </summary>
			public System.Collections.Generic.List<uint> DedicatedAmpKeyList = new System.Collections.Generic.List<uint>();
		}

		public AcceptPhysicalLink(System.DateTime stamp) : base(stamp) { }
		public override PacketType PacketType { get { return SELSATRO.Framework.PacketType.AcceptPhysicalLink; } }
		public readonly UserFieldsWrapper UserFields = new UserFieldsWrapper();
		public override bool IsLoggable(int logLevel) 
		{
			return true;
		}
	}
}
