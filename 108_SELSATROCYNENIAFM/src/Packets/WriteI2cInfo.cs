using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the WriteI2c packet
	/// </summary>
	public class WriteI2cInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public WriteI2cInfo(WriteI2c packet)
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
				return "Write I2c";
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
			WriteI2c p = (WriteI2c)packet;
			fieldInfoList.Clear();

			// Length and Data are listed separately; editing Length does not resize DataList here.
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
			
			// Width is eight bits per byte, so three bytes give a 24-bit field shown as six hex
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
			WriteI2c p = (WriteI2c)packet;
			// Index 0 is Length and index 1 is Data, matching the list order.
			int i = -1;

			if (index == ++i)
			{
				//  Length
				p.UserFields.Length = Convert.ToUInt32(value, 16);
			}
			else if (index == ++i)
			{
				//  Data
				value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);

				// The string is consumed two hex digits at a time, one per byte, so "0A1BFF" sets
				// bytes 0x0A, 0x1B and 0xFF in order.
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
