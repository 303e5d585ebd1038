/*
 * Shows the vendor-specific WSIM command: a fixed subopcode and a command number displayed with
 * its decoded name. Only the command number accepts edits, and it is parsed from hex.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class VsWsimInfo : PacketInfoBase
	{
		public VsWsimInfo(VsWsim packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Vs Wsim"; }
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			VsWsim packet = this.packet as VsWsim;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_WSIM_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			// The raw number is converted to its enum and then to a name for the display text. The
			// description comes from the same lookup type.
			fieldInfoList.Add(new PacketFieldInfo("Command_Number",
									VsWsim.UserFieldsWrapper.CommandNumberInfo.CommandNumberToDescription(),
									8,
									FormatValue(packet.UserFields.CommandNumber,8),
									VsWsim.UserFieldsWrapper.CommandNumberInfo.CommandNumberToString(VsWsim.UserFieldsWrapper.CommandNumberInfo.ValueToCommandNumber(packet.UserFields.CommandNumber)),
									"", "", true, false, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			VsWsim packet = this.packet as VsWsim;

			int widx = -1;
			// Position 0 is the subopcode and throws. Position 1 stores the hex-parsed command
			// number, so "03" sets 3. Other indices do nothing.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // CommandNumber
    			packet.UserFields.CommandNumber = Convert.ToUInt32(value, 16);
		}

	}
}
