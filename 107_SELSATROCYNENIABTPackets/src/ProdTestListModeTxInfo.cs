/*
 * Describes the list-mode transmit command as eight fields and writes edits back to the packet.
 * UpdateFieldInfoFromPacket builds the entries in a fixed order: Command, the list-mode value,
 * Channel, target address, logical transport address, output power, packet count and the NULL
 * flag. UpdatePacketFromFieldInfo parses hexadecimal text into the member at the same position.
 * Only Command refuses to be set.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestListModeTxInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ProdTestListModeTxInfo(ProdTestListModeTx packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Prod Test List Mode Tx"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestListModeTx p = (ProdTestListModeTx)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command", "", 8, FormatValue(p.UserFields.Command, 8, false), "", "", "", false, false, false));
            // This is the only entry here with a readable string: the raw value goes through
            // ValueToProdTestListModeTx and then ProdTestListModeTxToString. Its description is
            // the field name, a blank line, then the helper's description text. Only an upper
            // bound, "0B", is given.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PROD_TEST_List_Mode_TX", "PROD_TEST_List_Mode_TX\r\n\r\n" + ProdTestListModeTx.UserFieldsWrapper.ProdTestListModeTxInfo.ProdTestListModeTxToDescription(), 8, FormatValue(p.UserFields.ProdTestListModeTx, 8, false), ProdTestListModeTx.UserFieldsWrapper.ProdTestListModeTxInfo.ProdTestListModeTxToString(ProdTestListModeTx.UserFieldsWrapper.ProdTestListModeTxInfo.ValueToProdTestListModeTx(p.UserFields.ProdTestListModeTx)), "", "0B", true, false, false));
            // Bounds "0" and "4E" cover channels 0 to 78 in decimal.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Channel", "Tx Channel", 8, FormatValue(p.UserFields.Channel, 8, false), "", "0", "4E", true, false, false));
            // This is the only 48-bit field, which is why the setter parses it with
            // Convert.ToUInt64 rather than a 32-bit conversion.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Bluetooth Target Device Address", "Master Bluetooth device address", 48, FormatValue(p.UserFields.BluetoothTargetDeviceAddress, 48, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logical Transport Address", "", 8, FormatValue(p.UserFields.LogicalTransportAddress, 8, false), "", "", "", true, false, false));
            // The bounds "00" and "09" repeat the range stated in the description.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Transmit Output Power", "0x00 = lowest power; 0x09 = highest power", 8, FormatValue(p.UserFields.TransmitOutputPower, 8, false), "", "00", "09", true, false, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number of packets", "Number of packets in sequence of each type", 16, FormatValue(p.UserFields.NumberOfPackets, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("NULL before sequence", "0x00 = No NULL packet at start of sequence ; 0x01 = NULL packet at start of each sequence", 8, FormatValue(p.UserFields.NullBeforeSequence, 8, false), "", "00", "01", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            ProdTestListModeTx p = (ProdTestListModeTx)packet;
            int loc = -1;

            // The branch order follows the Add calls above: index 1 is the list-mode value, 3 the
            // address and 7 the NULL flag. Indexes past 7 change nothing.
            if (index == ++loc) throw new Exception("Tried to set non-settable field Command");
            else if (index == ++loc) p.UserFields.ProdTestListModeTx = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.Channel = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.BluetoothTargetDeviceAddress = (UInt64)Convert.ToUInt64(value, 16);
            else if (index == ++loc) p.UserFields.LogicalTransportAddress = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.TransmitOutputPower = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.NumberOfPackets = (UInt32)Convert.ToUInt32(value, 16);
            else if (index == ++loc) p.UserFields.NullBeforeSequence = (UInt32)Convert.ToUInt32(value, 16);
        }
    }
}
