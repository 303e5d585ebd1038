using System;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the BlockPeek packet
	/// </summary>
	public class BlockPeekInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public BlockPeekInfo(BlockPeek packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		/// <summary>
		/// The name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Block Peek";
			}
		}

		/// <summary>
		/// Display group that this packet belongs in
		/// </summary>
		public override string DisplayGroup
		{
			get
			{
				return "Test";
			}
		}

		/// <summary>
		/// Takes the User fields from the packet and adds them to the fieldInfoList
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			// Same layout as Block Poke without the Data entry: indices 0 to 6, with Length at 4
			// and Address at 6.
			BlockPeek p = (BlockPeek)packet;
			fieldInfoList.Clear();

			//Register Address with the description and values
			fieldInfoList.Add(new PacketFieldInfo(
				"Register Address",
				RegisterMapInfo.RegisterMapToDescription(),
				8,
				FormatValue(p.UserFields.RegisterAddress, 8),
				RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(p.UserFields.RegisterAddress)),
				String.Empty,
				String.Empty,
				false));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Memory Control",
				"Read from memory",
				1,
				FormatValue(p.UserFields.MemoryControl, 1),
				String.Empty,
				String.Empty,
				String.Empty,
				false));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Memory Access",
				"Memory access XFR mode",
				1,
				FormatValue(p.UserFields.MemoryAccess, 1),
				String.Empty,
				String.Empty,
				String.Empty,
				false));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Read Status",
				"Read only field",
				1,
				FormatValue(p.UserFields.ReadStatus, 1),
				String.Empty,
				String.Empty,
				String.Empty,
				false));
			
			// The trailing "F" is passed through to PacketFieldInfo as given.
			fieldInfoList.Add(new PacketFieldInfo(				"Length",
				"Length",
				4,
				FormatValue(p.UserFields.Length, 4),
				String.Empty,
				String.Empty, 
				"F"));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Memory Mode",
				"Block memory access",
				1,
				FormatValue(p.UserFields.MemoryMode, 1),
				String.Empty,
				String.Empty,
				String.Empty,
				false));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Address",
				String.Empty,
				16,
				FormatValue(p.UserFields.Address, 16),
				String.Empty,
				String.Empty));
		}

		/// <summary>
		/// Sets an individual user field value from the string value passed in based on the
		/// index in the fieldInfoList
		/// </summary>
		/// <param name="index">Index of the field to set</param>
		/// <param name="value">String value to parse</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			BlockPeek p = (BlockPeek)packet;
			// Each ++i steps to the next field index; read-only fields throw, and indices past 6
			// change nothing.
			int i = -1;

			if (index == ++i)
			{
				//  Register Address
				throw(new Exception("Tried to set non-settable field RegisterAddress"));
			}
			else if (index == ++i)
			{
				//  Memory Control
				throw(new Exception("Tried to set non-settable field MemoryControl"));
			}
			else if (index == ++i)
			{
				//  Memory Access
				throw(new Exception("Tried to set non-settable field MemoryAccess"));
			}
			else if (index == ++i)
			{
				//  Read Status
				throw(new Exception("Tried to set non-settable field ReadStatus"));
			}
			else if (index == ++i)
			{
				//  Length
				p.UserFields.Length = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Memory Mode
				throw(new Exception("Tried to set non-settable field MemoryMode"));
			}
			else if (index == ++i)
			{
				//  Address
				p.UserFields.Address = Convert.ToUInt32(value, 16);
			}
		}
	}
}
