using System;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the MultiplePeek packet
	/// </summary>
	public class MultiplePeekInfo : PacketInfoBase
	{
		public MultiplePeekInfo(MultiplePeek packet)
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
				return "Multiple Peek";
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
			// The field list is built at construction so the editor can read it at once.
			MultiplePeek p = (MultiplePeek)packet;
			// Six fixed fields come first, then one Address per peek entry.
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
			
			// The trailing "8" is passed through to PacketFieldInfo as given.
			fieldInfoList.Add(new PacketFieldInfo(				"Length",
				"Length",
				4,
				FormatValue(p.UserFields.Length, 4),
				String.Empty,
				String.Empty, 
				"8"));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Memory Mode",
				"Multiple memory access",
				1,
				FormatValue(p.UserFields.MemoryMode, 1),
				String.Empty,
				String.Empty,
				String.Empty,
				false));

			// Entry n's Address lands at field index 6 + n.
			for (int i = 0; i < p.UserFields.PeekInfoList.Count; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo(					"Address[" + i.ToString() + "]",
					String.Empty,
					16,
					FormatValue(p.UserFields.PeekInfoList[i].Address, 16)));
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
			MultiplePeek p = (MultiplePeek)packet;
			// Each ++i steps to the next field index; read-only fields throw.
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
				// i continues from 5, so index 6 selects entry 0; an index past the last entry
				// changes nothing.
				for (int j = 0; j < p.UserFields.PeekInfoList.Count; j++)
				{
					if (index == ++i)
					{
						//  Address
						p.UserFields.PeekInfoList[j].Address = Convert.ToUInt32(value, 16);
						break;
					}
				}
			}
		}
	}
}
