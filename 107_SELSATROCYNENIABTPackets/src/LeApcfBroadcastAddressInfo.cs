/*
 * Describes the APCF broadcast-address command as five editable field entries. The constructor
 * fills the list. UpdateFieldInfoFromPacket reads the packet's UserFields in a fixed order.
 * UpdatePacketFromFieldInfo writes a parsed hex value back by position, matching that order. The
 * APCF opcode at position 0 cannot be set.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeApcfBroadcastAddressInfo : PacketInfoBase
    {
        public LeApcfBroadcastAddressInfo(LeApcfBroadcastAddress packet)
            : base(packet)
        {
            // Populates the entries at once, so the object is ready to show after construction.
            UpdateFieldInfoFromPacket();
        }

        // this needs to be implemented only so it can be easily displayed in the UI
        public override string Name
        {
            get
            {
                return "Le Apcf Broadcast Address";
            }
        }

        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast is valid because the constructor takes only this packet type.
            LeApcfBroadcastAddress thisPacket = (LeApcfBroadcastAddress)packet;
            
            // Clearing first stops repeated refreshes from stacking duplicate entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "APCF Broadcaster Address", 8, FormatValue(thisPacket.UserFields.ApcfOpcode, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", LeApcfBroadcastAddress.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfAction, 8), LeApcfBroadcastAddress.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(LeApcfBroadcastAddress.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(thisPacket.UserFields.ApcfAction))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Filter_Index", "Filter index (0, max_filter-1)", 8, FormatValue(thisPacket.UserFields.ApcfFilterIndex, 8)));
            // The address is 48 bits (six bytes), wider than the other fields here, so it is
            // formatted with a 48-bit width.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Broadcaster_Address", "6-byte device address to add to or delete from the broadcaster address list", 48, FormatValue(thisPacket.UserFields.ApcfBroadcasterAddress, 48), "", "", "", true, true));
            // The address type is mapped to its nested type, which supplies both the description
            // and the text for the current value.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Application_Address_type", LeApcfBroadcastAddress.UserFieldsWrapper.ApcfApplicationAddressTypeInfo.ApcfApplicationAddressTypeToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfApplicationAddressType, 8), LeApcfBroadcastAddress.UserFieldsWrapper.ApcfApplicationAddressTypeInfo.ApcfApplicationAddressTypeToString(LeApcfBroadcastAddress.UserFieldsWrapper.ApcfApplicationAddressTypeInfo.ValueToApcfApplicationAddressType(thisPacket.UserFields.ApcfApplicationAddressType))));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeApcfBroadcastAddress thisPacket = (LeApcfBroadcastAddress)packet;
            // i starts at -1, so the branches test positions 0 to 4 in list order. Index 3, for
            // example, misses 0 to 2 and sets the broadcaster address. An index of 5 or more
            // changes nothing.
            int i = -1;

            if (index == ++i) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfFilterIndex = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfBroadcasterAddress = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfApplicationAddressType = Convert.ToUInt32(value, 16); }
        }
    }
}
