using System;
using SELSATRO.Framework;
using System.Xml.Serialization;
using System.ComponentModel;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the RdsTransmitProgramService packet
	/// </summary>
	public class RdsTransmitProgramServiceInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction, so the editor can read it before any edit is
		/// made.
		/// </summary>
		public RdsTransmitProgramServiceInfo(RdsTransmitProgramService packet)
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
				return "Rds Transmit Program Service";
			}
		}

		/// <summary>
		/// Display group that this packet belongs in
		/// </summary>
		public override string DisplayGroup
		{
			get
			{
				return "RDS Control";
			}
		}

		/// <summary>
		/// Takes the User fields from the packet and adds them to the fieldInfoList
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			// Throws InvalidCastException if this info object was built around a packet of another
			// type.
			RdsTransmitProgramService p = (RdsTransmitProgramService)packet;
			// The list is rebuilt from scratch each time, so the indices below always start at
			// zero.
			fieldInfoList.Clear();

			// Entries must stay in this order, because UpdatePacketFromFieldInfo maps an index
			// back to a field by counting the same sequence.
			fieldInfoList.Add(new PacketFieldInfo(				"Read Only",
				"",
				4,
				FormatValue(p.UserFields.ReadOnly, 4),
				String.Empty,
				String.Empty,
				String.Empty,
				false));
			
			// The trailing "C" is passed through to PacketFieldInfo as given; this shorter
			// overload takes no settable flag.
			fieldInfoList.Add(new PacketFieldInfo(				"Number Of Program Service Names",
				"",
				4,
				FormatValue(p.UserFields.NumberOfProgramServiceNames, 4),
				String.Empty,
				String.Empty, 
				"C"));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Undefined 1",
				"",
				4,
				FormatValue(p.UserFields.Undefined1, 4),
				String.Empty,
				String.Empty,
				String.Empty,
				false));

			//Program Type with the description and values
			fieldInfoList.Add(new PacketFieldInfo(				"Program Type",
				"RDS program type\r\n\r\n" + ProgramTypeInfo.ProgramTypeToDescription(),
				4,
				FormatValue(p.UserFields.ProgramType, 4),
				ProgramTypeInfo.ProgramTypeToString(ProgramTypeInfo.ValueToProgramType(p.UserFields.ProgramType))));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Program Identification",
				"Program identification code",
				16,
				FormatValue(p.UserFields.ProgramIdentification, 16),
				String.Empty,
				String.Empty));

			fieldInfoList.Add(new PacketFieldInfo(				"TX Control",
				RdsTransmitProgramService.UserFieldsWrapper.TxControlInfo.TxControlToDescription(),
				1,
				FormatValue(p.UserFields.TxControl, 1),
				RdsTransmitProgramService.UserFieldsWrapper.TxControlInfo.TxControlToString(RdsTransmitProgramService.UserFieldsWrapper.TxControlInfo.ValueToTxControl(p.UserFields.TxControl))));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Undefined 2",
				"",
				3,
				FormatValue(p.UserFields.Undefined2, 3),
				String.Empty,
				String.Empty,
				String.Empty,
				false));

			fieldInfoList.Add(new PacketFieldInfo(				"TX Repeat",
				"Number of times to repeat each Program Service name",
				4,
				FormatValue(p.UserFields.TxRepeat, 4),
				String.Empty,
				String.Empty));

			// One entry per name follows the eight fixed fields, so the name at list position n
			// sits at field index 8 + n.
			for (int i = 0; i < p.UserFields.ProgramServiceNameListList.Count; i++)
			{
				// Entered as UTF8 text, but stored as a 64-bit value parsed from hex in
				// UpdatePacketFromFieldInfo.
				fieldInfoList.Add(new PacketFieldInfo(					"Program Service Name[" + i.ToString() + "]",
					"Program service name",
					64,
					FormatValue(p.UserFields.ProgramServiceNameListList[i].ProgramServiceName, 64),
					String.Empty,
					String.Empty,
					String.Empty,
					true,
					false,
					false,
					DataEntryMode.UTF8));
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
			RdsTransmitProgramService p = (RdsTransmitProgramService)packet;
			// Each ++i advances to the next field index, so the branch order must match the order
			// of entries in UpdatePacketFromFieldInfo's sibling method.
			int i = -1;

			// Convert.ToUInt32(value, 16) below throws FormatException on non-hex text and
			// OverflowException past 32 bits.
			if (index == ++i)
			{
				//  Read Only
				throw(new Exception("Tried to set non-settable field ReadOnly"));
			}
			else if (index == ++i)
			{
				//  Number Of Program Service Names
				p.UserFields.NumberOfProgramServiceNames = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Undefined 1
				throw(new Exception("Tried to set non-settable field Undefined1"));
			}
			else if (index == ++i)
			{
				//  Program Type
				p.UserFields.ProgramType = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Program Identification
				p.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  TX Control
				p.UserFields.TxControl = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Undefined 2
				throw(new Exception("Tried to set non-settable field Undefined2"));
			}
			else if (index == ++i)
			{
				//  TX Repeat
				p.UserFields.TxRepeat = Convert.ToUInt32(value, 16);
			}
			else
			{
				// i continues from 7, so field index 8 selects name 0; an index past the last name
				// changes nothing.
				for (int j = 0; j < p.UserFields.ProgramServiceNameListList.Count; j++)
				{
					if (index == ++i)
					{
						//  Program Service Name
						p.UserFields.ProgramServiceNameListList[j].ProgramServiceName = Convert.ToUInt64(value, 16);
						// Stop once the matching name is set so no later entry is compared.
						break;
					}
				}
			}
		}
	}
}
