using System;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the MultiplePoke packet
	/// </summary>
	public class MultiplePokeInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public MultiplePokeInfo(MultiplePoke packet)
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
				return "Multiple Poke";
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
			// Six fixed fields come first, then one Address and Data pair per poke entry.
			MultiplePoke p = (MultiplePoke)packet;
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
			
			// The trailing "5" is passed through to PacketFieldInfo as given.
			fieldInfoList.Add(new PacketFieldInfo(				"Length",
				"Length",
				4,
				FormatValue(p.UserFields.Length, 4),
				String.Empty,
				String.Empty, 
				"5"));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Memory Mode",
				"Multiple memory access",
				1,
				FormatValue(p.UserFields.MemoryMode, 1),
				String.Empty,
				String.Empty,
				String.Empty,
				false));

			// Pairs are interleaved, so entry n has Address at index 6 + 2n and Data at 7 + 2n.
			for (int i = 0; i < p.UserFields.PokeInfoList.Count; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo(					"Address[" + i.ToString() + "]",
					String.Empty,
					16,
					FormatValue(p.UserFields.PokeInfoList[i].Address, 16)));
				
				fieldInfoList.Add(new PacketFieldInfo(					"Data[" + i.ToString() + "]",
					String.Empty,
					8,
					FormatValue(p.UserFields.PokeInfoList[i].Data, 8)));
			}
		}

		/// <summary>
		/// Sets an individual user field value from the string value passed in based on the
		/// index in the fieldInfoList
		/// </summary>
		/// <param name="index">Index of the field to set</param>
		/// <param name="value">String value to parse</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			MultiplePoke p = (MultiplePoke)packet;
			// Each ++i steps to the next field index in the order the list was built.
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
			else
			{
				// i continues from 5 and rises by two per entry, so index 9 selects Data of entry
				// 1.
				for (int j = 0; j < p.UserFields.PokeInfoList.Count; j++)
				{
					if (index == ++i)
					{
						//  Address
						p.UserFields.PokeInfoList[j].Address = Convert.ToUInt32(value, 16);
						break;
					}
					else if (index == ++i)
					{
						//  Data
						p.UserFields.PokeInfoList[j].Data = Convert.ToUInt32(value, 16);
						break;
					}
				}
			}
		}
	}
}
