using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.ProdTestTxcOnly packets
	/// </summary>
	public class ProdTestTxcOnlyInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public ProdTestTxcOnlyInfo(ProdTestTxcOnly packet)
			: base(packet)
		{
			// Fields are filled immediately so the list reflects the packet passed in.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Prod Test Txc Only";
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
			// The cast depends on the constructor's ProdTestTxcOnly parameter.
			ProdTestTxcOnly packet = (ProdTestTxcOnly)(this.packet);

			// Clearing keeps one entry per field, so positions match the indexes handled below.
			fieldInfoList.Clear();
			//update Subopcode
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode", ProdTestTxcOnly.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8, false), ProdTestTxcOnly.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(ProdTestTxcOnly.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", ""));

			//update ChannelNumber
			fieldInfoList.Add(new PacketFieldInfo("Channel Number", "Device transmit channel number, the valid range depends on whether the selected packet is for BR/EDR, BLE, or QHS.0-79 BR/EDR 0-39 BLE 0-79 QHS ", 8, FormatValue(packet.UserFields.ChannelNumber, 8, false), "", "00", "4E", true));

			//update TransmitOutputPower
			fieldInfoList.Add(new PacketFieldInfo("Transmit_Output_Power", "0x00 = lowest power,0x09 = highest power ", 8, FormatValue(packet.UserFields.TransmitOutputPower, 8, false), "", "00", "09", true));

			//update TransmitType
			fieldInfoList.Add(new PacketFieldInfo("Transmit_Type", ProdTestTxcOnly.UserFieldsWrapper.TransmitTypeInfo.TransmitTypeToDescription(), 8, FormatValue(packet.UserFields.TransmitType, 8, false), ProdTestTxcOnly.UserFieldsWrapper.TransmitTypeInfo.TransmitTypeToString(ProdTestTxcOnly.UserFieldsWrapper.TransmitTypeInfo.ValueToTransmitType(packet.UserFields.TransmitType)), "", "", true));

			//update PacketLength
			fieldInfoList.Add(new PacketFieldInfo("Packet_Length", "Specifies the length in bits of the repeated Pattern. Only used if the Transmit Type (offset 6) is set to one of the Pattern types. ", 8, FormatValue(packet.UserFields.PacketLength, 8, false), "", "01", "20", true));

			//update BitPattern
			fieldInfoList.Add(new PacketFieldInfo("Bit_Pattern", "Bit pattern transmitted repeatedly (only the least significant N bits are used, depending on the value of the Packet Length field (offset 7).", 32, FormatValue(packet.UserFields.BitPattern, 32, false), "", "00000001", "FFFFFFFF", true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ProdTestTxcOnly packet = (ProdTestTxcOnly)(this.packet);

			// Index order matches the list: SubOpCode 0, Channel Number 1, Transmit_Output_Power
			// 2, Transmit_Type 3, Packet_Length 4, Bit_Pattern 5.
			int count = -1;
			//update packet Subopcode
			if (index == ++count)
			{
				// SubOpCode is listed as not editable, so writes to it are refused.
				throw new Exception("Tried to set non-settable field Subopcode");
			}
			

			//update packet ChannelNumber
			if (index == ++count)
			{
				// Hex input: "4E" gives 78, the displayed maximum. Nothing here checks the range,
				// and none of the per-mode limits in the description are checked either.
				packet.UserFields.ChannelNumber = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet TransmitOutputPower
			if (index == ++count)
			{
				packet.UserFields.TransmitOutputPower = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet TransmitType
			if (index == ++count)
			{
				packet.UserFields.TransmitType = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet PacketLength
			if (index == ++count)
			{
				// Packet_Length is shown as 01 to 20 hex, that is 1 to 32 bits, matching the
				// 32-bit Bit_Pattern; the parse itself does not check this.
				packet.UserFields.PacketLength = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet BitPattern
			if (index == ++count)
			{
				// The whole 32-bit value is stored. Any narrowing to Packet_Length bits does not
				// happen here.
				packet.UserFields.BitPattern = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
