using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Exposes the Command Complete event returned for Le Set Extended Advertising Data. The field
    /// order defines the index used by UpdatePacketFromFieldInfo.
    /// </summary>
    public class CommandCompleteForLeSetExtendedAdvertisingDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Fields are listed at construction so the event can be shown at once.
        /// </summary>
        public CommandCompleteForLeSetExtendedAdvertisingDataInfo(CommandCompleteForLeSetExtendedAdvertisingData packet) : base(packet)
        {
            // Requires a CommandCompleteForLeSetExtendedAdvertisingData packet, because both
            // update methods cast the stored packet to that type.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// General name of the command
        /// </summary>
        public override string Name
        {
            // Display name shown for this event in the tester.
            get { return "Command Complete For Le Set Extended Advertising Data"; }
        }

        /// <summary>
        /// Override group in QTester 
        /// </summary>
        public override string DisplayGroup
        {
            // Listed under the same group as the command it answers.
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Updates the list of Packet Field Info from the underlying packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create a typed packet
            CommandCompleteForLeSetExtendedAdvertisingData packet = (CommandCompleteForLeSetExtendedAdvertisingData)this.packet;

            // Recreate the field info list each time this is called by clearing the list
            fieldInfoList.Clear();

            //
            // All packet control fields must be added to the list
            //

            // *************************** StaticUserFields **************************

            // NumHciCommandPackets
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  FormatValue(packet.UserFields.NumHciCommandPackets, 8),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));

            // CommandOpcode
            fieldInfoList.Add(new PacketFieldInfo(
                                                  "Command OpCode",
                                                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                  16,
                                                  FormatValue(packet.UserFields.CommandOpcode, 16),
                                                  CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
                                                  "",
                                                  "",
                                                  false,
                                                  true,
                                                  false));

            // Status
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
                                                  "",
                                                  "",
                                                  true,
                                                  false,
                                                  false));
        }

        /// <summary>
        /// Update the packet from the Packet Field list
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Create a typed packet
            CommandCompleteForLeSetExtendedAdvertisingData packet = (CommandCompleteForLeSetExtendedAdvertisingData)this.packet;

            //
            // Each control field should be updated from the string value in the field list
            //
            int fieldInfoListIndex = -1;

            // Index 0 is Num HCI Command Packets, 1 is Command OpCode, which is added with its
            // first flag false and throws if set, and 2 is Status. Values are parsed as hex, so
            // input that is not hex makes Convert throw.
            if (index == ++fieldInfoListIndex)
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
