using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the BlockPoke packet
	/// </summary>
	public class BlockPokeInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public BlockPokeInfo(BlockPoke packet)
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
				return "Block Poke";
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
			// Entry order fixes the indices: 0 to 3 and 5 are read only, 4 is Length, 6 is Address
			// and 7 is Data.
			BlockPoke p = (BlockPoke)packet;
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
				"Write to memory",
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
			
			// The trailing "E" is passed through to PacketFieldInfo as given.
			fieldInfoList.Add(new PacketFieldInfo(				"Length",
				"Length",
				4,
				FormatValue(p.UserFields.Length, 4),
				String.Empty,
				String.Empty, 
				"E"));
			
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
			
			// Width is eight bits per byte of DataList, so its hex text holds two digits per byte.
			fieldInfoList.Add(new PacketFieldInfo(				"Data",
				String.Empty,
				p.UserFields.DataList.Count * 8,
				FormatValue(p.UserFields.DataList, p.UserFields.DataList.Count * 8)));
		}

		/// <summary>
		/// Sets an individual user field value from the string value passed in based on the
		/// index in the fieldInfoList
		/// </summary>
		/// <param name="index">Index of the field to set</param>
		/// <param name="value">String value to parse</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			BlockPoke p = (BlockPoke)packet;
			// Each ++i steps to the next field index; read-only fields throw rather than being
			// silently ignored.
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
			else if (index == ++i)
			{
				//  Data
				value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);

				// Two hex digits per byte in order: "00FF" stores 0x00 then 0xFF.
				int j = 0;
				while (value.Length > 0)
				{
					string tempStr = value.Substring(0, 2);
					value = value.Remove(0, 2);
					p.UserFields.DataList[j] = Convert.ToUInt32(tempStr, 16);
					j++;
				}
			}
		}
	}
}
