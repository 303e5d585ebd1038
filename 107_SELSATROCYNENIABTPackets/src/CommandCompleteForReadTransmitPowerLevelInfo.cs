/*
 * Builds display rows for a Command Complete event for Read Transmit Power Level, and writes
 * edited hex text back into its fields. UpdateFieldInfoFromPacket, called by the constructor,
 * clears fieldInfoList and adds five rows in a fixed order. It turns three of the raw values into
 * readable text through lookup helpers. UpdatePacketFromFieldInfo walks the same order with a
 * counter, so row index i in the list is the field it sets; the Command OpCode row throws instead.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the CommandCompleteForReadTransmitPowerLevel packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class CommandCompleteForReadTransmitPowerLevelInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a CommandCompleteForReadTransmitPowerLevelInfo for a specific CommandCompleteForReadTransmitPowerLevel packet
		public CommandCompleteForReadTransmitPowerLevelInfo(CommandCompleteForReadTransmitPowerLevel packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}
		
        public override string Name { get { return "Command Complete For Read Transmit Power Level"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this CommandCompleteForReadTransmitPowerLevel packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadTransmitPowerLevel p = (CommandCompleteForReadTransmitPowerLevel)packet;

            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "",
                                                                    true, false, false));


            // ValueToCommandOpcode converts the raw number before CommandOpcodeToString names it,
            // so the row shows both the hex value and its name.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false),
                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                                    "", "", false, true, false));


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false),
                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                                                                    "", "", true, false, false));


            // Connection_Handle is the only row here with bounds, passed as the hex strings 0000
            // and 0EFF.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Specifies which Connection_Handle's Transmit Power Level setting is returned. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));


            // The description joins a fixed range note, a blank line made of two CRLF pairs, and
            // the helper's description of power level values. The row is 8 bits wide, like Status.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Transmit_Power_Level", "Size: 1 Octet (signed integer), Range: -30 ≤ N ≤ 20, Units: dBm\r\n\r\n" + CommandCompleteForReadTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToDescription(), 8, FormatValue(p.UserFields.TransmitPowerLevel, 8, false),
                                                                    CommandCompleteForReadTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToString(CommandCompleteForReadTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevelInfo.ValueToTransmitPowerLevel(p.UserFields.TransmitPowerLevel)),
                                                                    "", "", true, false, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadTransmitPowerLevel p = (CommandCompleteForReadTransmitPowerLevel)packet;

            // Indices are 0 Num HCI Command Packets, 1 Command OpCode, 2 Status, 3
            // Connection_Handle and 4 Transmit_Power_Level.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++currentIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // The value is parsed as unsigned hex, so a power level is entered as its raw
                // octet: "EC", which is -20 as a signed octet, stores 236. A leading minus sign
                // such as "-14" makes Convert throw when the base is 16.
                p.UserFields.TransmitPowerLevel = Convert.ToUInt32(value, 16);

                // Any index past 4 leaves the packet untouched.
                return;
            }
        }
	}
}
