/*
 * Shows a Command Complete packet for the read of local OOB data as ordered field entries, three
 * fixed-width numbers plus the lists C and R, each eight wide per element, and writes edited hex
 * text back into the packet. The constructor hands the packet to PacketInfoBase and builds the
 * list straight away. UpdatePacketFromFieldInfo follows the same order as the list, parsing single
 * values whole and the two lists two hex characters per element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLocalOobDataInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForReadLocalOobDataInfo( CommandCompleteForReadLocalOobData packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Read Local Oob Data"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLocalOobData commandCompleteForReadLocalOobData = (CommandCompleteForReadLocalOobData)packet;

            // Clearing first means a repeated call reflects the current CList and RList sizes
            // without duplicates.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForReadLocalOobData.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForReadLocalOobData.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForReadLocalOobData.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForReadLocalOobData.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForReadLocalOobData.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            // C's width is eight per element of CList, so a 16-element list gives 128; the same
            // number goes to FormatValue so the text matches the width. R below is sized the same
            // way from RList.
            fieldInfoList.Add(new PacketFieldInfo("C", "Simple Pairing Hash C", commandCompleteForReadLocalOobData.UserFields.CList.Count * 8, FormatValue(commandCompleteForReadLocalOobData.UserFields.CList, commandCompleteForReadLocalOobData.UserFields.CList.Count * 8, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("R", "Simple Pairing Randomizer R", commandCompleteForReadLocalOobData.UserFields.RList.Count * 8, FormatValue(commandCompleteForReadLocalOobData.UserFields.RList, commandCompleteForReadLocalOobData.UserFields.RList.Count * 8, false), "", "", "", true, true, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLocalOobData commandCompleteForReadLocalOobData = (CommandCompleteForReadLocalOobData)packet;

            // Index order: 0 NumHciCommandPackets, 1 CommandOpcode (throws), 2 Status, 3 C, 4 R,
            // matching the entries above.
            int i = -1;

            if (index == ++i) commandCompleteForReadLocalOobData.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForReadLocalOobData.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
            {
                // The helper receives the element count; the loop after it takes two hex
                // characters per element from whatever string it returns.
                value = AddLeadingZerosAndCheckValueStringLength(value, commandCompleteForReadLocalOobData.UserFields.CList.Count);

                // Each pass cuts the first two characters and stores them in the next element,
                // starting at 0, so "0A1B" gives CList[0] = 10 and CList[1] = 27; the loop ends
                // when the string is used up.
                for(int j=0; value.Length>0; j++)
                {
                    string tempstr = value.Substring( 0, 2 );
                    value = value.Remove( 0, 2 );
                    commandCompleteForReadLocalOobData.UserFields.CList[j] = ( Convert.ToUInt32( tempstr, 16 ) );
                }                    
            }
            else if (index == ++i)
            {
                // R is filled the same way as C, pair by pair from the left into RList.
                value = AddLeadingZerosAndCheckValueStringLength(value, commandCompleteForReadLocalOobData.UserFields.RList.Count);

                for(int j=0; value.Length>0; j++)
                {
                    string tempstr = value.Substring( 0, 2 );
                    value = value.Remove( 0, 2 );
                    commandCompleteForReadLocalOobData.UserFields.RList[j] = ( Convert.ToUInt32( tempstr, 16 ) );
                }                    
            }
        }
        #endregion
    }
}
