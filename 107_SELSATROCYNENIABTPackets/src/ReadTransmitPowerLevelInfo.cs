/*
 * Shows a Read Transmit Power Level command as two editable rows, Connection_Handle then Type, and
 * writes edited hex text back to the packet. The constructor builds the rows,
 * UpdateFieldInfoFromPacket clears and refills them, and UpdatePacketFromFieldInfo maps indices 0
 * and 1 to the same two fields in that order.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the ReadTransmitPowerLevel packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class ReadTransmitPowerLevelInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a ReadTransmitPowerLevelInfo for a specific ReadTransmitPowerLevel packet
		public ReadTransmitPowerLevelInfo(ReadTransmitPowerLevel packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

        public override string Name { get { return "Read Transmit Power Level"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this ReadTransmitPowerLevel packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            ReadTransmitPowerLevel p = (ReadTransmitPowerLevel)packet;

            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Specifies which Connection_Handle's Transmit Power Level setting to read. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));


            // Type's text comes from the helper nested in the packet's UserFieldsWrapper:
            // ValueToType converts the raw value before TypeToString names it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Type", ReadTransmitPowerLevel.UserFieldsWrapper.TypeInfo.TypeToDescription(), 8, FormatValue(p.UserFields.Type, 8, false),
                                                                    ReadTransmitPowerLevel.UserFieldsWrapper.TypeInfo.TypeToString(ReadTransmitPowerLevel.UserFieldsWrapper.TypeInfo.ValueToType(p.UserFields.Type)),
                                                                    "", "", true, false, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadTransmitPowerLevel p = (ReadTransmitPowerLevel)packet;

            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                // "0001" parses as hex to 1. Non-hex text throws from Convert before any field
                // changes.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

                return;
            }

            if (index == ++currentIndex)
            {
                // Both fields can be edited; indices above 1 fall through and change nothing.
                p.UserFields.Type = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
