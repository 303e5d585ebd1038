/*
 * Shows a ProdTestTxContinuous packet's six fields as PacketFieldInfo entries and writes hex
 * strings back into five of them by list position. The constructor fills the list.
 * UpdateFieldInfoFromPacket rebuilds it in fixed order, and UpdatePacketFromFieldInfo walks the
 * same order with a counter. Command is shown but raises an exception on write.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestTxContinuousInfo : PacketInfoBase
    {
        /// <summary>
        /// Building the list here gives a usable set of entries at construction; each method later
        /// casts packet back to ProdTestTxContinuous.
        /// </summary>
        public ProdTestTxContinuousInfo (ProdTestTxContinuous packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test Tx Continuous"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestTxContinuous realPacket = (ProdTestTxContinuous)packet;
            // Clearing lets the list be rebuilt repeatedly without duplicates; positions run
            // Command 0, Channel Number 1, Transmit Output Power 2, Transmit Type 3, Pattern
            // Length 4 and Bit Pattern 5.
            fieldInfoList.Clear();
            // Command passes false, matching its throwing branch at index 0, while the other five
            // pass true and are writable.
            fieldInfoList.Add(new PacketFieldInfo("Command", "", 8, FormatValue(realPacket.UserFields.Command, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("Channel Number", "Device transmit channel number.", 8, FormatValue(realPacket.UserFields.ChannelNumber, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Transmit Output Power", "0x00 = lowest power; 0x07 = highest power for BTS4020/21/BD; 0x09 = highest power for BTS4025, QSC/QTR, WCN2243, and WCN3660", 8, FormatValue(realPacket.UserFields.TransmitOutputPower, 8), "", "", "09", true));
            // The raw transmit type is mapped through ValueToTransmitType and TransmitTypeToString
            // for its name; unlike most entries, both string arguments after the name are filled.
            fieldInfoList.Add(new PacketFieldInfo("Transmit Type", ProdTestTxContinuous.UserFieldsWrapper.TransmitTypeInfo.TransmitTypeToDescription(), 8, FormatValue(realPacket.UserFields.TransmitType, 8), ProdTestTxContinuous.UserFieldsWrapper.TransmitTypeInfo.TransmitTypeToString(ProdTestTxContinuous.UserFieldsWrapper.TransmitTypeInfo.ValueToTransmitType(realPacket.UserFields.TransmitType)), "04", "0D", true));
            // Per its description, the pattern length matters only when Transmit Type is 0x07.
            fieldInfoList.Add(new PacketFieldInfo("Pattern Length", "Specifies the length of the repeated pattern for Transmit Type 0x07", 8, FormatValue(realPacket.UserFields.PatternLength, 8), "", "01", "20", true));
            // At 32 bits, Bit Pattern is the widest field here and still fits the 32-bit parse in
            // the setter.
            fieldInfoList.Add(new PacketFieldInfo("Bit Pattern", "Bit pattern transmitted repeatedly", 32, FormatValue(realPacket.UserFields.BitPattern, 32), "", "", "", true, true, false));
        }

        /// <summary>
        /// Index is the entry's position in fieldInfoList and value is hex text: "4E" stores 78,
        /// non-hex text raises FormatException, and an index above 5 matches no branch and changes
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestTxContinuous realPacket = (ProdTestTxContinuous)packet;
            // Starting at -1 makes the first pre-increment test index 0, keeping each branch
            // aligned with its Add call.
            int i = -1;
            if (index == ++i)
            {
                // Command stays fixed; writing index 0 raises a plain Exception instead of
                // changing the packet.
                throw new Exception("Tried to set non-settable field Command");
            }
            else if (index == ++i)
            {
                realPacket.UserFields.ChannelNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.TransmitOutputPower = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.TransmitType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.PatternLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // "FFFFFFFF" is the largest value the parse accepts; a ninth hex digit raises
                // OverflowException.
                realPacket.UserFields.BitPattern = Convert.ToUInt32(value, 16);
            }
        }
    }
}
