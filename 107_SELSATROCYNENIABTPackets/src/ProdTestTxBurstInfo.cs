/*
 * Shows a ProdTestTxBurst packet's fifteen fields as PacketFieldInfo entries and writes hex
 * strings back by list position. The constructor builds the list at once.
 * UpdateFieldInfoFromPacket rebuilds it in a fixed order that UpdatePacketFromFieldInfo repeats
 * with a counter, so both methods must be edited together. Only Command refuses writes. The 48-bit
 * address goes through a 64-bit parse.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestTxBurstInfo : PacketInfoBase
    {
        /// <summary>
        /// Calling UpdateFieldInfoFromPacket here means the list is ready right after construction;
        /// later methods cast packet back to ProdTestTxBurst.
        /// </summary>
        public ProdTestTxBurstInfo (ProdTestTxBurst packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test Tx Burst"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestTxBurst realPacket = (ProdTestTxBurst)packet;
            // Clearing stops repeat calls from duplicating entries; the Add order numbers the
            // fields 0 for Command through 14 for Logical Transport Address.
            fieldInfoList.Clear();
            // Command's false argument matches the throw for index 0; every other entry passes
            // true and has a writing branch.
            fieldInfoList.Add(new PacketFieldInfo("Command", "", 8, FormatValue(realPacket.UserFields.Command, 8), "", "", "", false));
            // Hop channels 1 to 5 occupy indexes 1 to 5 with the same description and trailing
            // arguments.
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 1", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel1, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 2", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel2, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 3", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel3, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 4", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel4, 8), "", "", "4E", true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Channel 5", "1 of 5 hopping channels used if limited hopping enabled.", 8, FormatValue(realPacket.UserFields.HopChannel5, 8), "", "", "4E", true));
            // The fixed sentence and a blank line are joined in front of the description that
            // TxPatternPayloadToDescription returns, and the raw value is turned into a name
            // through ValueToTxPatternPayload.
            fieldInfoList.Add(new PacketFieldInfo("TX Pattern Payload", "Transmitted pattern payload, independent of the master pattern.\r\n\r\n" + ProdTestTxBurst.UserFieldsWrapper.TxPatternPayloadInfo.TxPatternPayloadToDescription(), 8, FormatValue(realPacket.UserFields.TxPatternPayload, 8), ProdTestTxBurst.UserFieldsWrapper.TxPatternPayloadInfo.TxPatternPayloadToString(ProdTestTxBurst.UserFieldsWrapper.TxPatternPayloadInfo.ValueToTxPatternPayload(realPacket.UserFields.TxPatternPayload)), "", "04", true));
            // Packet Type is decoded through its own lookup in the same way, at index 7.
            fieldInfoList.Add(new PacketFieldInfo("Packet Type", ProdTestTxBurst.UserFieldsWrapper.PacketTypeInfo.PacketTypeToDescription(), 8, FormatValue(realPacket.UserFields.PacketType, 8), ProdTestTxBurst.UserFieldsWrapper.PacketTypeInfo.PacketTypeToString(ProdTestTxBurst.UserFieldsWrapper.PacketTypeInfo.ValueToPacketType(realPacket.UserFields.PacketType)), "", "3D", true));
            // Here Data Whitening is writable at index 8, and Receiver Gain likewise at index 10,
            // unlike in the Rx burst packet.
            fieldInfoList.Add(new PacketFieldInfo("Data Whitening", "0 = whitening off; 1 = whitening on", 8, FormatValue(realPacket.UserFields.DataWhitening, 8), "", "", "01", true));
            fieldInfoList.Add(new PacketFieldInfo("Transmit Output Power", "0x00 = lowest power; 0x07 = highest power for BTS4020/21/BD; 0x09 = highest power for BTS4025, QSC/QTR, WCN2243, and WCN3660", 8, FormatValue(realPacket.UserFields.TransmitOutputPower, 8), "", "", "09", true));
            fieldInfoList.Add(new PacketFieldInfo("Receiver Gain", "0 = low; 1 = high", 8, FormatValue(realPacket.UserFields.ReceiverGain, 8), "", "", "01", true));
            // The address is 48 bits wide, so its setter at index 11 uses a 64-bit parse instead
            // of a 32-bit one.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth Target Device Address", "Master Bluetooth device address", 48, FormatValue(realPacket.UserFields.BluetoothTargetDeviceAddress, 48), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Hopping Functionality", "0 = device hops over all five hop channels; 1 = device starts at specified hop channel (0), then hops over the full range of channels", 8, FormatValue(realPacket.UserFields.HoppingFunctionality, 8), "", "", "01", true));
            // Payload Length leaves this argument empty, where the Rx burst packet passes "2E".
            fieldInfoList.Add(new PacketFieldInfo("Payload Length", "", 16, FormatValue(realPacket.UserFields.PayloadLength, 16), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Logical Transport Address", "", 8, FormatValue(realPacket.UserFields.LogicalTransportAddress, 8), "", "", "", true));
        }

        /// <summary>
        /// Index is the entry's position in fieldInfoList and value is base-16 text: "09" stores 9,
        /// a "0x" prefix is accepted, non-hex text raises FormatException and too many digits raise
        /// OverflowException; an index above 14 falls through and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestTxBurst realPacket = (ProdTestTxBurst)packet;
            // Pre-incrementing from -1 makes the first branch test index 0, so branch order must
            // mirror the Add order.
            int i = -1;
            if (index == ++i)
            {
                // Command stays fixed: index 0 raises a plain Exception instead of changing the
                // packet.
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
                // Data Whitening is written at index 8 like any other writable field, so "01"
                // stores 1.
                realPacket.UserFields.DataWhitening = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.TransmitOutputPower = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                realPacket.UserFields.ReceiverGain = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // "112233445566" parses into the 64-bit value; up to sixteen hex digits are
                // accepted here, more than the 48 bits the field shows.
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
                // Logical Transport Address is the final index, 14.
                realPacket.UserFields.LogicalTransportAddress = Convert.ToUInt32(value, 16);
            }
        }
    }
}
