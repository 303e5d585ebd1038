/*
 * Builds the editable field list for the debug-log enable command, with SubOpcode, CfgFlags,
 * Interval and LogLevel all writable, and parses edited hex text back into the packet's
 * UserFields. The constructor fills the list at once. UpdatePacketFromFieldInfo maps indexes 0 to
 * 3 onto the entries in the order they are added here.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class RenvotixDebugLogEnableInfo : PacketInfoBase
	{	
		public RenvotixDebugLogEnableInfo(RenvotixDebugLogEnable packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Renvotix Debug Log Enable";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			RenvotixDebugLogEnable packetObj = (RenvotixDebugLogEnable)this.packet;
			
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_HOST_LOG_ENH_CONFIG_SUBID", 8, FormatValue(packetObj.UserFields.SubOpcode, 8), "", "", "", true, false, false, DataEntryMode.Default));
			// CfgFlags is the one 16-bit entry. The others are 8 bits wide.
			this.fieldInfoList.Add(new PacketFieldInfo("CFG Flags", "CFG Flags", 16, FormatValue(packetObj.UserFields.CfgFlags, 16), "", "", "", true, true, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Interval", "", 8, FormatValue(packetObj.UserFields.Interval, 8), "", "", "", true, false, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Log Level", "", 8, FormatValue(packetObj.UserFields.LogLevel, 8), "", "", "", true, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RenvotixDebugLogEnable packetObj = (RenvotixDebugLogEnable)this.packet;

			int tempIndex = -1;

			// Every branch here writes a field, so no index throws. An index past 3 matches
			// nothing and the packet stays as it was.
			if (index == ++tempIndex)
				packetObj.UserFields.SubOpcode = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
				packetObj.UserFields.CfgFlags = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
				packetObj.UserFields.Interval = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
                packetObj.UserFields.LogLevel = Convert.ToUInt32(value, 16);
			
			// The new value is written to the packet only, and fieldInfoList is rebuilt only when
			// UpdateFieldInfoFromPacket runs again.
			return;
		}
	}
}
