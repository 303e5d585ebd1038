using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the WriteI2cRegister packet
	/// </summary>
	public class WriteI2cRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public WriteI2cRegisterInfo(WriteI2cRegister packet)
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
				return "Write I2c Register";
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
			// Entry order fixes the indices: 0 Register Address, 1 Length, 2 Data.
			WriteI2cRegister p = (WriteI2cRegister)packet;
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(				"Register Address",
				"Register address to write",
				8,
				FormatValue(p.UserFields.RegisterAddress, 8)));
			
			fieldInfoList.Add(new PacketFieldInfo(				"Length",
				"Length of the data to write",
				8,
				FormatValue(p.UserFields.Length, 8),
				String.Empty,
				String.Empty,
				String.Empty,
				true,
				false,
				true));
			
			// Width is eight bits per byte of DataList, so two bytes give 16 bits, four hex
			// digits.
			fieldInfoList.Add(new PacketFieldInfo(				"Data",
				"Data to write",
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
			WriteI2cRegister p = (WriteI2cRegister)packet;
			// Each ++i steps to the next field index in the order the list was built.
			int i = -1;

			if (index == ++i)
			{
				//  Register Address
				p.UserFields.RegisterAddress = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Length
				p.UserFields.Length = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Data
				value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);

				// Two hex digits per byte in order: "12AB" stores 0x12 in DataList[0] and 0xAB in
				// DataList[1].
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
