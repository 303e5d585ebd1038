using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// Class for generating packet information from HciPackets.ProdTestLeTxContinuous packets
	/// </summary>
	public class ProdTestLeTxContinuousInfo : PacketInfoBase
	{
		/// <summary>
		/// Constructor that specifies the packet object to parse
		/// </summary>
		public ProdTestLeTxContinuousInfo(ProdTestLeTxContinuous packet)
			: base(packet)
		{
			// The field list is built here so it is ready before any caller reads it; the base
			// constructor has already stored the packet this method casts.
			UpdateFieldInfoFromPacket();
		}


		/// <summary>
		/// Name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Prod Test Le Tx Continuous";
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
			// The cast throws InvalidCastException if the stored packet is not a
			// ProdTestLeTxContinuous, so the constructor's parameter type is what keeps it valid.
			ProdTestLeTxContinuous packet = (ProdTestLeTxContinuous)(this.packet);

			// Clearing first keeps the list at exactly one entry per field on every refresh;
			// without it, repeated calls would append duplicates and shift every index.
			fieldInfoList.Clear();
			//update Command
			fieldInfoList.Add(new PacketFieldInfo("Command", "", 8, FormatValue(packet.UserFields.Command, 8, false), "", "", ""));

			//update Channel Number
			fieldInfoList.Add(new PacketFieldInfo("Channel Number", "Device BLE transmit channel number.", 8, FormatValue(packet.UserFields.ChannelNumber, 8, false), "", "", "27", true));

			//update Transmit Output Power
			fieldInfoList.Add(new PacketFieldInfo("Transmit Output Power", "0x00 = lowest power; 0x09 = highest power", 8, FormatValue(packet.UserFields.TransmitOutputPower, 8, false), "", "", "09", true));

			//update Transmit Type
			fieldInfoList.Add(new PacketFieldInfo("Transmit Type", "Set LE PHY rate. If Transmit Type is less than 0x08: SDB_LE_PHY_1M. If Transmit Type greater than or equal to 0x08: SDB_LE_PHY_2M", 8, FormatValue(packet.UserFields.TransmitType, 8, false), "", "", "", true));

			//update Pattern Length
			fieldInfoList.Add(new PacketFieldInfo("Pattern Length", "Specifies the length of the repeated pattern", 8, FormatValue(packet.UserFields.PatternLength, 8, false), "", "01", "20", true));

			//update Bit Pattern
			fieldInfoList.Add(new PacketFieldInfo("Bit Pattern", "Bit pattern transmitted repeatedly", 32, FormatValue(packet.UserFields.BitPattern, 32, false), "", "", "", true, true));
		}


		/// <summary>
		/// Function that updates the packet with new data from the field arguments
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ProdTestLeTxContinuous packet = (ProdTestLeTxContinuous)(this.packet);

			// Each field's index comes from incrementing this counter in the same order the fields
			// are added to the list, so both methods must keep one order: Command is 0, Channel
			// Number 1, Bit Pattern 5.
			int count = -1;
			//update packet Command
			if (index == ++count)
			{
				// Command is added to the list without the editable flag, so an edit reaching it
				// is rejected rather than ignored.
				throw new Exception("Tried to set non-settable field Command");
			}
			

			//update packet ChannelNumber
			if (index == ++count)
			{
				// Input is parsed as hexadecimal, so "27" stores 39; an empty or non-hex string
				// throws, and a value above 0xFFFFFFFF overflows. Nothing here checks the field's
				// width or its displayed range.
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

			//update packet PatternLength
			if (index == ++count)
			{
				packet.UserFields.PatternLength = Convert.ToUInt32(value, 16);
				return;
			}

			//update packet BitPattern
			if (index == ++count)
			{
				// Bit Pattern takes the full 32 bits, so "FFFFFFFF" is accepted. An index past the
				// last field falls through and changes nothing.
				packet.UserFields.BitPattern = Convert.ToUInt32(value, 16);
				return;
			}
			
		}


	}
}
