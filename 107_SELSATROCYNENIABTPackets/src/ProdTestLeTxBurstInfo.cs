using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.ProdTestLeTxBurst packets
	/// </summary>
	public class ProdTestLeTxBurstInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public ProdTestLeTxBurstInfo(ProdTestLeTxBurst packet)
			: base(packet)
		{
			// The field list is filled at construction so it matches the packet before first
			// display.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Prod Test Le Tx Burst";
			}
		}

		
		/// <summary>
		/// Name of group to display packet under
		/// </summary>
		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}


		/// <summary>
		/// Function that updates all of the packet field information with the latest data in the packet
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			// The cast relies on the constructor having received a ProdTestLeTxBurst.
			ProdTestLeTxBurst packet = (ProdTestLeTxBurst)(this.packet);

			// Clearing keeps entries one per field, so list positions line up with the indexes
			// handled below.
			fieldInfoList.Clear();
			//update Subopcode
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode", ProdTestLeTxBurst.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8, false), ProdTestLeTxBurst.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(ProdTestLeTxBurst.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", ""));

			//update Hop_Channels
			fieldInfoList.Add(new PacketFieldInfo("Hop_Channels", "Frequency offset , For 0x05 - 0x10 hopping channel space. For example, the space is 5 x 2MHZ, if the frequency offset is 0x05. For others, 40 LE channels hopping", 8, FormatValue(packet.UserFields.HopChannels, 8, false), "", "00", "FF", true));

			//update Payload_Length
			fieldInfoList.Add(new PacketFieldInfo("Payload_Length", "Payload_Length in bytes", 16, FormatValue(packet.UserFields.PayloadLength, 16, false), "", "0000", "03FD", true));

			//update Payload_Type
			fieldInfoList.Add(new PacketFieldInfo("Payload_Type", ProdTestLeTxBurst.UserFieldsWrapper.PayloadTypeInfo.PayloadTypeToDescription(), 8, FormatValue(packet.UserFields.PayloadType, 8, false), ProdTestLeTxBurst.UserFieldsWrapper.PayloadTypeInfo.PayloadTypeToString(ProdTestLeTxBurst.UserFieldsWrapper.PayloadTypeInfo.ValueToPayloadType(packet.UserFields.PayloadType)), "", "", true));

			//update Packet_Type
			fieldInfoList.Add(new PacketFieldInfo("Packet_Type", ProdTestLeTxBurst.UserFieldsWrapper.PacketTypeInfo.PacketTypeToDescription(), 8, FormatValue(packet.UserFields.PacketType, 8, false), ProdTestLeTxBurst.UserFieldsWrapper.PacketTypeInfo.PacketTypeToString(ProdTestLeTxBurst.UserFieldsWrapper.PacketTypeInfo.ValueToPacketType(packet.UserFields.PacketType)), "", "", true));

			//update Transmit_Output_Power
			fieldInfoList.Add(new PacketFieldInfo("Transmit_Output_Power", "Transmit_Output_Power : 0x00 =Lowest power, 0xXX=Highest power(the max power level differes per chip)", 8, FormatValue(packet.UserFields.TransmitOutputPower, 8, false), "", "00", "FF", true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ProdTestLeTxBurst packet = (ProdTestLeTxBurst)(this.packet);

			// Indexes follow the order fields are added: SubOpCode 0, Hop_Channels 1,
			// Payload_Length 2, Payload_Type 3, Packet_Type 4, Transmit_Output_Power 5. Reordering
			// one method without the other sends edits to the wrong field.
			int count = -1;
			//update packet Subopcode
			if (index == ++count)
			{
				// SubOpCode is shown without the editable flag, so setting it raises an error.
				throw new Exception("Tried to set non-settable field Subopcode");
			}
			

			//update packet HopChannels
			if (index == ++count)
			{
				// Parsed as hex with no range check, so a value outside the displayed 00 to FF
				// bounds is stored as given; bad text throws FormatException.
				packet.UserFields.HopChannels = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet PayloadLength
			if (index == ++count)
			{
				// Payload_Length is 16 bits wide; "03FD" gives 1021. Nothing here enforces the
				// 03FD upper bound.
				packet.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet PayloadType
			if (index == ++count)
			{
				packet.UserFields.PayloadType = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet PacketType
			if (index == ++count)
			{
				packet.UserFields.PacketType = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet TransmitOutputPower
			if (index == ++count)
			{
				packet.UserFields.TransmitOutputPower = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
