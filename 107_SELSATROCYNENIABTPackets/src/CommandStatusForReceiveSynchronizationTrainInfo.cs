/*
 * Builds the editable field list for a Command Status event for Receive Synchronization Train and
 * writes edited hex text back to the packet. Unlike the command complete packets, Status comes
 * first here, ahead of the command packet count and the opcode. UpdatePacketFromFieldInfo numbers
 * its branches 0 to 2 in that same order. How the Status entry is labelled depends on its value at
 * the moment the list is built.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForReceiveSynchronizationTrainInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandStatusForReceiveSynchronizationTrainInfo(CommandStatusForReceiveSynchronizationTrain packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Command Status For Receive Synchronization Train"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            CommandStatusForReceiveSynchronizationTrain thisPacket = (CommandStatusForReceiveSynchronizationTrain)(this.packet);

            fieldInfoList.Clear();
			// Status 0 is described through CommandStatusInfo, any value from 1 to 255 through
			// ErrorCodeInfo, and anything larger, which a uint parsed from up to eight hex digits
			// can hold, gets a plain entry with no lookup. For example 0x00 uses the command
			// status text, 0x0C the error code text, and 0x1FF falls to the else branch.
			if(thisPacket.UserFields.Status == 0u)
			{
	            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue((ulong)thisPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
			}
			else if(thisPacket.UserFields.Status >= 1u && thisPacket.UserFields.Status <= 255u)
			{
	            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((ulong)thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
			}
			else
			{
	            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", "", 8, FormatValue((ulong)thisPacket.UserFields.Status, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
			}
			// These two entries follow Status, so their positions are 1 and 2, matching the
			// branches below.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((ulong)thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((ulong)thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Each pre-incremented test moves to the next position: 0 is Status, 1 is Num HCI
            // Command Packets, 2 is the opcode; other indexes change nothing.
            int fieldIndex = -1;
            
            CommandStatusForReceiveSynchronizationTrain thisPacket = (CommandStatusForReceiveSynchronizationTrain)(this.packet);

            if(index == ++fieldIndex)
            {
                // Storing a new Status does not rebuild the list here, so the choice between the
                // command status and error code labels follows the value only when
                // UpdateFieldInfoFromPacket runs again.
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // Setting the opcode at position 2 throws instead of storing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

        }
    }
}
