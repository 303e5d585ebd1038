/*
 * Presents the fields of a Command Complete event for reading the default link policy settings as
 * an editable list, and writes edited hex text back into the packet. The constructor fills
 * fieldInfoList from the packet's UserFields straight away. UpdatePacketFromFieldInfo then maps a
 * list position back to the matching UserFields member. Both methods depend on the same field
 * order, which gives positions 0 to 3.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadDefaultLinkPolicySettingsInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// The constructor accepts only this packet type, which is what the casts in both methods
        /// rely on; building the field list here means a new instance is ready to display.
        /// </summary>
        public CommandCompleteForReadDefaultLinkPolicySettingsInfo(CommandCompleteForReadDefaultLinkPolicySettings packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Command Complete For Read Default Link Policy Settings"; } }
        override public string               DisplayGroup { get { return "Link Policy"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadDefaultLinkPolicySettings thisPacket = (CommandCompleteForReadDefaultLinkPolicySettings)(this.packet);

            // Clearing first makes each call a full rebuild, so calling it again after an edit
            // replaces the four entries instead of appending another four.
            fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((ulong)thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The opcode entry shows the raw 16-bit value next to a name looked up through
            // CommandOpcodeInfo; Status and Link Policy Settings use ErrorCodeInfo and
            // LinkPolicySettingsInfo the same way.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((ulong)thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((ulong)thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Link Policy Settings", LinkPolicySettingsInfo.LinkPolicySettingsToDescription(), 16, FormatValue((ulong)thisPacket.UserFields.LinkPolicySettings, 16, false), LinkPolicySettingsInfo.LinkPolicySettingsToString(LinkPolicySettingsInfo.ValueToLinkPolicySettings(thisPacket.UserFields.LinkPolicySettings)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Starting at -1 with a pre-increment in each test makes the branches match positions
            // 0, 1, 2 and 3 in the order the fields were added. A new field needs its branch at
            // the same position as its Add call. An index past the last branch matches nothing and
            // the packet is left unchanged.
            int fieldIndex = -1;
            
            CommandCompleteForReadDefaultLinkPolicySettings thisPacket = (CommandCompleteForReadDefaultLinkPolicySettings)(this.packet);

            if(index == ++fieldIndex)
            {
                // Text is parsed as hexadecimal, so "0A" stores 10; non-hex text makes Convert
                // throw and nothing is stored.
                thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // Position 1 is the opcode, which this method refuses to change by throwing
                // instead of storing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.LinkPolicySettings = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
