/*
 * Lists the fields of the Read Country Code command-complete packet for display and editing, and
 * parses edited hex strings back into the packet by list position. UpdateFieldInfoFromPacket adds
 * four entries in a fixed order and UpdatePacketFromFieldInfo counts through that same order, so
 * the two must change together.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class CommandCompleteForReadCountryCodeInfo : PacketInfoBase
    {
        public CommandCompleteForReadCountryCodeInfo(CommandCompleteForReadCountryCode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Country Code"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadCountryCode tPacket = (CommandCompleteForReadCountryCode)packet;

            // Clearing keeps the list at exactly four entries however often the method is rerun.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(tPacket.UserFields.NumHciCommandPackets, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(tPacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.TextBox));

            // Like the opcode and status, the country code is shown both as hex and as text looked
            // up through CountryCodeInfo from the raw value.
            fieldInfoList.Add(new PacketFieldInfo("Country Code", CountryCodeInfo.CountryCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.CountryCode, 8, false),
                CountryCodeInfo.CountryCodeToString(CountryCodeInfo.ValueToCountryCode(tPacket.UserFields.CountryCode)),
                "", "", true, false, false, DataEntryMode.TextBox));

        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForReadCountryCode tPacket = (CommandCompleteForReadCountryCode)packet;

            // The counter makes the branches below match indexes 0 to 3 in the order the entries
            // were added.
            int c = -1;

            if (index == ++c)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 1, the opcode, is read-only here and raises an exception when written.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++c)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 3; the decoded country text in the list is only recomputed when
                // UpdateFieldInfoFromPacket runs again.
                tPacket.UserFields.CountryCode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
