/*
 * Shows the nine parameters of a set-parameters command and writes each edited value back into the
 * packet, with every field accepting edits. UpdateFieldInfoFromPacket rebuilds the list from
 * UserFields and runs first in the constructor. UpdatePacketFromFieldInfo routes a write by list
 * index, so the order of the nine Add calls and the nine branches must match.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SetParametersInfo : PacketInfoBase
    {
        public SetParametersInfo (SetParameters packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Parameters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific Legacy Pritebex";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetParameters thePacket = (SetParameters)base.packet;
            fieldInfoList.Clear();
            // Test Mode and Packet Type show a name looked up from the raw value through the
            // Ar3002 info classes, beside the formatted number.
            fieldInfoList.Add(new PacketFieldInfo("Test Mode", Ar3002TestModeInfo.Ar3002TestModeToDescription(), 8, FormatValue(thePacket.UserFields.TestMode, 8, false), Ar3002TestModeInfo.Ar3002TestModeToString(Ar3002TestModeInfo.ValueToAr3002TestMode(thePacket.UserFields.TestMode)), "", "0B"));
            fieldInfoList.Add(new PacketFieldInfo("Packet Type", Ar3002PacketTypeInfo.Ar3002PacketTypeToDescription(), 8, FormatValue(thePacket.UserFields.PacketType, 8, false), Ar3002PacketTypeInfo.Ar3002PacketTypeToString(Ar3002PacketTypeInfo.ValueToAr3002PacketType(thePacket.UserFields.PacketType)), "", "0D"));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "", 16, FormatValue(thePacket.UserFields.DataLength, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Hop Mode", "0x00 = disable hop; 0x01-0xFF = enable hop", 8, FormatValue(thePacket.UserFields.HopMode, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("TX Frequency", "", 8, FormatValue(thePacket.UserFields.TxFrequency, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("TX Power", "", 8, FormatValue(thePacket.UserFields.TxPower, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("RX Frequency", "", 8, FormatValue(thePacket.UserFields.RxFrequency, 8, false), "", "", ""));
            // The address is the only field shown with a 48-bit width, which is why its write path
            // below parses a 64-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth Device Address", "", 48, FormatValue(thePacket.UserFields.BluetoothDeviceAddress, 48, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Skip RX Slot", "", 8, FormatValue(thePacket.UserFields.SkipRxSlot, 8, false), "", "", ""));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetParameters thePacket = (SetParameters)base.packet;
            // Branch n tests index n, from 0 for Test Mode to 8 for Skip RX Slot. Indexes outside
            // that range match nothing and leave the packet as it was.
            int i = -1;
            if (++i == index)
            {
                // The text is parsed as hex, so "0B" stores 11. The parse accepts anything up to
                // FFFFFFFF, so the 8-bit width shown in the list is not enforced at this point.
                thePacket.UserFields.TestMode = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.PacketType = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.HopMode = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.TxFrequency = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.TxPower = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.RxFrequency = Convert.ToUInt32(value, 16);
            }
            else if (++i == index)
            {
                // ToUInt64 is used because a 48-bit value can exceed UInt32. For example,
                // "FFFFFFFFFFFF" is 281474976710655, well past 4294967295.
                thePacket.UserFields.BluetoothDeviceAddress = Convert.ToUInt64(value, 16);
            }
            else if (++i == index)
            {
                thePacket.UserFields.SkipRxSlot = Convert.ToUInt32(value, 16);
            }
        }
    }
}
