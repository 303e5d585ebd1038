/*
 * Shows a ProdTestRxBurst packet's fifteen fields as PacketFieldInfo entries and writes hex
 * strings back into the packet by list position. The constructor fills the list.
 * UpdateFieldInfoFromPacket clears and rebuilds it in one fixed order, and
 * UpdatePacketFromFieldInfo walks that same order with a counter. Command, Data Whitening and
 * Receiver Gain are shown but refuse writes. The 48-bit device address is parsed as a 64-bit
 * value.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestRxBurstInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list here lets the entries be read as soon as the object is built; the
        /// packet is cast back to ProdTestRxBurst in each method.
        /// </summary>
        public ProdTestRxBurstInfo (ProdTestRxBurst packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test Rx Burst"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestRxBurst realPacket = (ProdTestRxBurst)packet;
            // Clearing first means a second call replaces the entries rather than adding another
            // fifteen; the Add order sets the indexes the setter uses, 0 through 14.
            fieldInfoList.Clear();
            // Command passes false, matching the throw for index 0 in UpdatePacketFromFieldInfo;
            // the fields passed false here are the ones whose branches throw.
            fieldInfoList.Add(new PacketFieldInfo("Command", "", 8, FormatValue(realPacket.UserFields.Command, 8), "", "", "", false));
            // The five hop channels take indexes 1 to 5 and share the same description and
            // trailing arguments.
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 1", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel1, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 2", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel2, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 3", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel3, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 4", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel4, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 5", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel5, 8), "", "", "4E", true));
            // The raw pattern value is mapped through ValueToTxPatternPayload and
            // TxPatternPayloadToString to give a name, and Packet Type is decoded the same way on
            // the next line.
            fieldInfoList.Add(new PacketFieldInfo("TX Pattern Payload", ProdTestRxBurst.UserFieldsWrapper.TxPatternPayloadInfo.TxPatternPayloadToDescription(), 8, FormatValue(realPacket.UserFields.TxPatternPayload, 8), ProdTestRxBurst.UserFieldsWrapper.TxPatternPayloadInfo.TxPatternPayloadToString(ProdTestRxBurst.UserFieldsWrapper.TxPatternPayloadInfo.ValueToTxPatternPayload(realPacket.UserFields.TxPatternPayload)), "", "04", true));
            fieldInfoList.Add(new PacketFieldInfo("Packet Type", ProdTestRxBurst.UserFieldsWrapper.PacketTypeInfo.PacketTypeToDescription(), 8, FormatValue(realPacket.UserFields.PacketType, 8), ProdTestRxBurst.UserFieldsWrapper.PacketTypeInfo.PacketTypeToString(ProdTestRxBurst.UserFieldsWrapper.PacketTypeInfo.ValueToPacketType(realPacket.UserFields.PacketType)), "", "3D", true));
            // Unlike the Tx burst packet, Data Whitening here and Receiver Gain two entries down
            // pass false, and their branches at indexes 8 and 10 throw.
            fieldInfoList.Add(new PacketFieldInfo("Data Whitening", "Set data whitening off", 8, FormatValue(realPacket.UserFields.DataWhitening, 8), "", "", "", false));
            // Described as ignored, yet still writable at index 9.
            fieldInfoList.Add(new PacketFieldInfo("Transmit Output Power", "This value is ignored", 8, FormatValue(realPacket.UserFields.TransmitOutputPower, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Receiver Gain", "Set to high gain", 8, FormatValue(realPacket.UserFields.ReceiverGain, 8), "", "", "", false));
            // The address is 48 bits wide, which is why its setter at index 11 parses into a
            // 64-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth Target Device Address", "Master Bluetooth device address", 48, FormatValue(realPacket.UserFields.BluetoothTargetDeviceAddress, 48), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Hopping Functionality", "0 = device hops over all five hop channels; 1 = device starts at specified hop channel (0), then hops over the full range of channels", 8, FormatValue(realPacket.UserFields.HoppingFunctionality, 8), "", "", "01", true));
            // Payload Length is 16 bits and, unlike the Tx burst packet, carries "2E" in this
            // argument position.
            fieldInfoList.Add(new PacketFieldInfo("Payload Length", "", 16, FormatValue(realPacket.UserFields.PayloadLength, 16), "", "", "2E", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Logical Transport Address", "", 8, FormatValue(realPacket.UserFields.LogicalTransportAddress, 8), "", "", "", true));
        }

        /// <summary>
        /// Index is the entry's position in fieldInfoList and value is hex text: "4E" stores 78, a
        /// "0x" prefix is accepted, non-hex text raises FormatException and too many digits raise
        /// OverflowException; an index above 14 matches no branch and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestRxBurst realPacket = (ProdTestRxBurst)packet;
            // Starting at -1 with pre-increment makes the first test compare against 0, so each
            // branch lines up with its Add call.
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field Command");
            }
            else if (index == ++i)
            {
                realPacket.UserFields.HopChannel1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.HopChannel2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.HopChannel3 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.HopChannel4 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.HopChannel5 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.TxPatternPayload = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.PacketType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Data Whitening stays fixed: index 8 raises a plain Exception instead of writing.
                throw new Exception("Tried to set non-settable field DataWhitening");
            }
            else if (index == ++i)
            {
                // The parsed value is written even though the entry's description calls it
                // ignored.
                realPacket.UserFields.TransmitOutputPower = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Receiver Gain stays fixed at index 10.
                throw new Exception("Tried to set non-settable field ReceiverGain");
            }
            else if (index == ++i)
            {
                // ToUInt64 takes up to sixteen hex digits, so "112233445566" fits; values wider
                // than 48 bits are parsed here without a width check.
                realPacket.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.HoppingFunctionality = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Logical Transport Address is the last index, 14.
                realPacket.UserFields.LogicalTransportAddress = Convert.ToUInt32(value, 16);
            }
        }
    }
}
