using System;
using SELSATRO.Framework;
using System.Xml.Serialization;

namespace SELSATRO.CYNENIA.FM.Packets
{
	/// <summary>
	/// Packet information class for the ReadI2cRegister packet
	/// </summary>
	public class ReadI2cRegisterInfo : PacketInfoBase
	{
		/// <summary>
		/// The field list is built at construction so the editor can read it at once.
		/// </summary>
		public ReadI2cRegisterInfo(ReadI2cRegister packet)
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
				return "Read I2c Register";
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
			// Entry order here fixes the indices counted in UpdatePacketFromFieldInfo: 0 is
			// Register Address, 1 is Length.
			ReadI2cRegister p = (ReadI2cRegister)packet;
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(				"Register Address",
				"Register address to read",
				8,
				FormatValue(p.UserFields.RegisterAddress, 8)));
			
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
			ReadI2cRegister p = (ReadI2cRegister)packet;
			// Each ++i steps to the next field index; indices beyond 1 change nothing.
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
		}
	}
}
