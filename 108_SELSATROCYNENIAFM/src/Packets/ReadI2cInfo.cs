using System;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the ReadI2c packet
	/// </summary>
	public class ReadI2cInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public ReadI2cInfo(ReadI2c packet)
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
				return "Read I2c";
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
			// The single entry here is field index 0 in UpdatePacketFromFieldInfo.
			ReadI2c p = (ReadI2c)packet;
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(				"Length",
				"Length of the data to read",
				8,
				FormatValue(p.UserFields.Length, 8)));
		}

		/// <summary>
		/// Sets an individual user field value from the string value passed in based on the
		/// index in the fieldInfoList
		/// </summary>
		/// <param name="index">Index of the field to set</param>
		/// <param name="value">String value to parse</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ReadI2c p = (ReadI2c)packet;
			// Index 0 is Length; any other index is ignored.
			int i = -1;

			if (index == ++i)
			{
				//  Length
				p.UserFields.Length = Convert.ToUInt32(value, 16);
			}
		}
	}
}
