/*
 * Provides field-list views for the receiver's search requests (station search, RDS station
 * search, station-list search and cancel search), each paired with the status or command-complete
 * reply that answers it. Every class fills its list in the constructor, rebuilds it from the
 * packet's UserFields in a fixed order, and accepts hex-string edits by position in that same
 * order. The replies differ in layout: the command-status replies put Status first and the opcode
 * at position 2, while the cancel reply puts the opcode at position 1, between the packet count
 * and Status.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	/// <summary>
	/// View of the station search request: three 8-bit selector fields, each shown together with a
	/// name decoded from its current value.
	/// </summary>
	public class SearchStationsInfo : PacketInfoBase
	{
		public SearchStationsInfo(SearchStations packet)
			: base(packet)
		{
			// Fills the list immediately, so all three entries exist before any edit.
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Search Stations";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			SearchStations packet = (SearchStations)this.packet;
			// Rebuilding from scratch keeps the list at exactly three entries however often it is
			// called.
			this.fieldInfoList.Clear();
			// The decoded name is computed only during a rebuild. After an edit through the
			// setter, the shown name stays stale until this method runs again.
			this.fieldInfoList.Add(new PacketFieldInfo("Search Mode", SearchStations.UserFieldsWrapper.SearchModeInfo.SearchModeToDescription(), 8, base.FormatValue(packet.UserFields.SearchMode, 8, false), SearchStations.UserFieldsWrapper.SearchModeInfo.SearchModeToString(SearchStations.UserFieldsWrapper.SearchModeInfo.ValueToSearchMode(packet.UserFields.SearchMode)), "", "1", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Scan Time", SearchStations.UserFieldsWrapper.ScanTimeInfo.ScanTimeToDescription(), 8, base.FormatValue(packet.UserFields.ScanTime, 8, false), SearchStations.UserFieldsWrapper.ScanTimeInfo.ScanTimeToString(SearchStations.UserFieldsWrapper.ScanTimeInfo.ValueToScanTime(packet.UserFields.ScanTime)), "", "F", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Search Direction", SearchStations.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToDescription(), 8, base.FormatValue(packet.UserFields.SearchDirection, 8, false), SearchStations.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToString(SearchStations.UserFieldsWrapper.SearchDirectionInfo.ValueToSearchDirection(packet.UserFields.SearchDirection)), "", "1", true, false, false, DataEntryMode.Decimal));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SearchStations packet = (SearchStations)this.packet;
			// Positions 0 to 2 match Search Mode, Scan Time and Search Direction, in the order
			// they were added above.
			int num = -1;
			if (index == ++num)
			{
				packet.UserFields.SearchMode = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Hex input: "0F" stores 15.
				packet.UserFields.ScanTime = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.SearchDirection = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}

	/// <summary>
	/// Reply to the station search. Status comes first here, unlike the command-complete layouts,
	/// so position 0 edits Status and position 2 is the opcode.
	/// </summary>
	public class CommandStatusForSearchStationsInfo : PacketInfoBase
	{
		public CommandStatusForSearchStationsInfo(CommandStatusForSearchStations packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Status For Search Stations";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForSearchStations packet = (CommandStatusForSearchStations)this.packet;
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Decimal));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForSearchStations packet = (CommandStatusForSearchStations)this.packet;
			int num = -1;
			// Position 0 is Status in this class. Reusing the command-complete order here would
			// write the wrong member.
			if (index == ++num)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Editing the opcode is refused with an exception rather than ignored.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}

	/// <summary>
	/// View of the RDS station search request: the same three selectors as the plain search, plus a
	/// program type and a 16-bit program identification.
	/// </summary>
	public class SearchRdsStationsInfo : PacketInfoBase
	{
		public SearchRdsStationsInfo(SearchRdsStations packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Search Rds Stations";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			SearchRdsStations packet = (SearchRdsStations)this.packet;
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Search Mode", SearchRdsStations.UserFieldsWrapper.SearchModeInfo.SearchModeToDescription(), 8, base.FormatValue(packet.UserFields.SearchMode, 8, false), SearchRdsStations.UserFieldsWrapper.SearchModeInfo.SearchModeToString(SearchRdsStations.UserFieldsWrapper.SearchModeInfo.ValueToSearchMode(packet.UserFields.SearchMode)), "", "3", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Scan Time", SearchRdsStations.UserFieldsWrapper.ScanTimeInfo.ScanTimeToDescription(), 8, base.FormatValue(packet.UserFields.ScanTime, 8, false), SearchRdsStations.UserFieldsWrapper.ScanTimeInfo.ScanTimeToString(SearchRdsStations.UserFieldsWrapper.ScanTimeInfo.ValueToScanTime(packet.UserFields.ScanTime)), "", "F", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Search Direction", SearchRdsStations.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToDescription(), 8, base.FormatValue(packet.UserFields.SearchDirection, 8, false), SearchRdsStations.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToString(SearchRdsStations.UserFieldsWrapper.SearchDirectionInfo.ValueToSearchDirection(packet.UserFields.SearchDirection)), "", "1", true, false, false, DataEntryMode.Decimal));
			// Program Type is added before Program Identification, so position 3 is the type and
			// position 4 the identification. The setter follows this order, not the reverse order
			// used in the get-radio-text reply.
			this.fieldInfoList.Add(new PacketFieldInfo("Program Type", "The RDS/RBDS program type", 8, base.FormatValue(packet.UserFields.ProgramType, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Program Identification", "The RDS/RBDS program identification", 16, base.FormatValue(packet.UserFields.ProgramIdentification, 16, false), "", "", "", true, true, false, DataEntryMode.Decimal));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SearchRdsStations packet = (SearchRdsStations)this.packet;
			int num = -1;
			if (index == ++num)
			{
				packet.UserFields.SearchMode = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.ScanTime = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.SearchDirection = Convert.ToUInt32(value, 16);
				return;
			}
			// Position 3 is the 8-bit program type, matching the add order.
			if (index == ++num)
			{
				packet.UserFields.ProgramType = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Four hex digits fill the 16-bit entry: "1234" stores 0x1234.
				packet.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}

	/// <summary>
	/// Reply to the RDS station search, using the same Status-first layout as the other
	/// command-status classes.
	/// </summary>
	public class CommandStatusForSearchRdsStationsInfo : PacketInfoBase
	{
		public CommandStatusForSearchRdsStationsInfo(CommandStatusForSearchRdsStations packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Status For Search Rds Stations";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForSearchRdsStations packet = (CommandStatusForSearchRdsStations)this.packet;
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Decimal));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForSearchRdsStations packet = (CommandStatusForSearchRdsStations)this.packet;
			int num = -1;
			// The position mapping is the same as in the other command-status classes: 0 is
			// Status, 1 is the packet count, 2 is the opcode.
			if (index == ++num)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}

	/// <summary>
	/// View of the station-list search request: mode and direction selectors, a 32-bit maximum
	/// count and a program type.
	/// </summary>
	public class SearchStationListInfo : PacketInfoBase
	{
		public SearchStationListInfo(SearchStationList packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Search Station List";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			SearchStationList packet = (SearchStationList)this.packet;
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Search List Mode", SearchStationList.UserFieldsWrapper.SearchListModeInfo.SearchListModeToDescription(), 8, base.FormatValue(packet.UserFields.SearchListMode, 8, false), SearchStationList.UserFieldsWrapper.SearchListModeInfo.SearchListModeToString(SearchStationList.UserFieldsWrapper.SearchListModeInfo.ValueToSearchListMode(packet.UserFields.SearchListMode)), "", "4", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Search List Direction", SearchStationList.UserFieldsWrapper.SearchListDirectionInfo.SearchListDirectionToDescription(), 8, base.FormatValue(packet.UserFields.SearchListDirection, 8, false), SearchStationList.UserFieldsWrapper.SearchListDirectionInfo.SearchListDirectionToString(SearchStationList.UserFieldsWrapper.SearchListDirectionInfo.ValueToSearchListDirection(packet.UserFields.SearchListDirection)), "", "1", true, false, false, DataEntryMode.Decimal));
			// Unlike its neighbours, this entry is 32 bits wide. Its description states its limits
			// in hex notation, which is also how the setter parses input.
			this.fieldInfoList.Add(new PacketFieldInfo("Search List Max", "Maximum number of stations to be found.  0x14 = Maximum number of stations.  0x00 = Invalid stations.  Note: In search for strongest/weakest/list PTY, this parameter is ignored and we always return maximum number of stations (0x14).", 32, base.FormatValue(packet.UserFields.SearchListMax, 32, false), "", "", "14", true, true, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Program Type", "The RDS/RBDS program type", 8, base.FormatValue(packet.UserFields.ProgramType, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
		}

		/// <summary>
		/// Positions 0 to 3 follow the add order above, and position 2 writes the 32-bit maximum.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SearchStationList packet = (SearchStationList)this.packet;
			int num = -1;
			if (index == ++num)
			{
				packet.UserFields.SearchListMode = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.SearchListDirection = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Hex parsing matches the description's notation: entering "14" stores 0x14, which
				// is 20.
				packet.UserFields.SearchListMax = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.ProgramType = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}

	/// <summary>
	/// Reply to the station-list search, laid out as Status, packet count, then opcode.
	/// </summary>
	public class CommandStatusForSearchStationListInfo : PacketInfoBase
	{
		public CommandStatusForSearchStationListInfo(CommandStatusForSearchStationList packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Status For Search Station List";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandStatusForSearchStationList packet = (CommandStatusForSearchStationList)this.packet;
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Decimal));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForSearchStationList packet = (CommandStatusForSearchStationList)this.packet;
			int num = -1;
			if (index == ++num)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			// As in the other status replies, position 2 is the opcode and cannot be set.
			if (index == ++num)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
		}
	}

	/// <summary>
	/// The cancel request has no user fields, so its view holds no entries and ignores edits.
	/// </summary>
	public class CancelSearchInfo : PacketInfoBase
	{
		public CancelSearchInfo(CancelSearch packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Cancel Search";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CancelSearch packet = (CancelSearch)this.packet;
			// Cleared even though nothing is added, so the list is always empty after a rebuild.
			this.fieldInfoList.Clear();
		}

		/// <summary>
		/// No position can match an empty list, so the packet is never changed here.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}

	/// <summary>
	/// Reply to the cancel request, in command-complete order: packet count, opcode, then Status.
	/// </summary>
	public class CommandCompleteForCancelSearchInfo : PacketInfoBase
	{
		public CommandCompleteForCancelSearchInfo(CommandCompleteForCancelSearch packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Cancel Search";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForCancelSearch packet = (CommandCompleteForCancelSearch)this.packet;
			this.fieldInfoList.Clear();
			// Here the opcode sits at position 1, between the packet count and Status, which is
			// the order the setter below assumes.
			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Decimal));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForCancelSearch packet = (CommandCompleteForCancelSearch)this.packet;
			int num = -1;
			if (index == ++num)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			// Position 1 is refused, so Status is reached at position 2.
			if (index == ++num)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			if (index == ++num)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
