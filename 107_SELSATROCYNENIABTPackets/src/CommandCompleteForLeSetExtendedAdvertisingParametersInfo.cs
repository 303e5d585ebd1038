/*
 * Shows a command-complete packet with four user fields as an editable list of entries, and writes
 * edited text back into the packet. UpdateFieldInfoFromPacket clears the inherited fieldInfoList
 * and appends one PacketFieldInfo per field, always in this order: Num HCI Command Packets,
 * Command OpCode, Status, Selected_Tx_Power. The opcode, status and Tx power entries get their
 * display text from a ValueTo… lookup passed into a matching …ToString call.
 * UpdatePacketFromFieldInfo takes a list position and hex text, and counts through the same order
 * to find the target field. Both methods must therefore keep the same sequence.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Declares no fields of its own. The packet and the entry list live in PacketInfoBase, and
    /// each method reaches the typed packet by casting the inherited packet member.
    /// </summary>
    public class CommandCompleteForLeSetExtendedAdvertisingParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Because the parameter is this concrete packet type, the casts in both update methods
        /// match the packet passed in here.
        /// </summary>
        public CommandCompleteForLeSetExtendedAdvertisingParametersInfo(CommandCompleteForLeSetExtendedAdvertisingParameters packet) : base(packet)
        {
            // Fills the entry list before the constructor returns, so a new object already has one
            // entry per field. Later changes to the packet appear only after this method is called
            // again.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// General name of the command
        /// </summary>
        public override string Name
        {
            // Constant display name; it never reads the packet.
            get { return "Command Complete For Le Set Extended Advertising Parameters"; }
        }

        /// <summary>
        /// Override group in QTester 
        /// </summary>
        public override string DisplayGroup
        {
            // Constant group label, the same "LE Controller" value that the related advertising
            // packet classes return.
            get { return "LE Controller"; }
        }

        /// <summary>
        /// Updates the list of Packet Field Info from the underlying packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Create a typed packet
            CommandCompleteForLeSetExtendedAdvertisingParameters packet = (CommandCompleteForLeSetExtendedAdvertisingParameters)this.packet;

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

            // Selected_Tx_Power
            fieldInfoList.Add(new PacketFieldInfo("Selected_Tx_Power",
                                                  "Size: 1 Octet (signed integer), Range: -127 ≤ N ≤ +126, Units: dBm" + "\r\n\r\n" + AdvertisingTxPowerInfo.AdvertisingTxPowerToDescription(),
                                                  8,
                                                  FormatValue(packet.UserFields.SelectedTxPower, 8),
                                                  AdvertisingTxPowerInfo.AdvertisingTxPowerToString(AdvertisingTxPowerInfo.ValueToAdvertisingTxPower(packet.UserFields.SelectedTxPower)),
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
            CommandCompleteForLeSetExtendedAdvertisingParameters packet = (CommandCompleteForLeSetExtendedAdvertisingParameters)this.packet;

            //
            // Each control field should be updated from the string value in the field list
            //
            int fieldInfoListIndex = -1;

            // Each ++fieldInfoListIndex moves the counter from -1 to 0, 1, 2 and then 3, matching
            // the order in which entries are added above. For example, index 3 fails three tests
            // and sets SelectedTxPower. Text is parsed as hex, so "FF" stores 255, which read as a
            // signed octet is -1 dBm. Index 1 throws because the opcode cannot be set. Non-hex
            // text makes Convert.ToUInt32 throw FormatException. An index above 3 matches no
            // branch and leaves the packet unchanged.
            if (index == ++fieldInfoListIndex)
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldInfoListIndex)
                packet.UserFields.SelectedTxPower = Convert.ToUInt32(value, 16);
        }
    }
}
