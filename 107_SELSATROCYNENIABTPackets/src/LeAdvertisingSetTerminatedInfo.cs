/*
 * Presents the LE Advertising Set Terminated event as five ordered display fields, and writes
 * edited hex text back into the packet. The constructor fills the list through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo counts through the same order to find the
 * target field, so a field added, removed or moved in one method must be matched in the other.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeAdvertisingSetTerminatedInfo : PacketInfoBase
    {
        public LeAdvertisingSetTerminatedInfo(LeAdvertisingSetTerminated packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Advertising Set Terminated";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeAdvertisingSetTerminated curPacket = (LeAdvertisingSetTerminated)packet;

            fieldInfoList.Clear();
            // The subevent code comes first, so edit index 0 refers to it. It is the one field
            // here that UpdatePacketFromFieldInfo refuses to set.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Extended Advertising Ended event" + "", 8, FormatValue(curPacket.UserFields.SubeventCode, 8, false), "", "", "", false, false, false, DataEntryMode.Signed));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(curPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(curPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.UINT));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Advertising_Handle in which advertising has ended" + "", 8, FormatValue(curPacket.UserFields.AdvertisingHandle, 8, false), "", "00", "EF", true, false, false, DataEntryMode.Signed));
            // The hex bound strings 0000 and 0EFF match the range given in the description. It is
            // the only 16-bit field in this list, and it sits at edit index 3.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle of the connection whose creation ended the advertising. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)" + "", 16, FormatValue(curPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Signed));
            fieldInfoList.Add(new PacketFieldInfo("Num_Completed_Extended_Advertising_Events", "Number of completed extended advertising events transmitted by the Controller" + "", 8, FormatValue(curPacket.UserFields.NumCompletedExtendedAdvertisingEvents, 8, false), "", "", "", true, false, false, DataEntryMode.Signed));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAdvertisingSetTerminated curPacket = (LeAdvertisingSetTerminated)packet;

            int i = -1;
            // Index 0 throws because the subevent code is fixed. Index 1 is the status, 2 the
            // advertising handle, 3 the connection handle and 4 the completed event count. For
            // example, index 3 with "0EFF" stores 3839 as the connection handle. Text that is not
            // hex throws from Convert, and an index above 4 changes nothing.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field SubeventCode");
            else if (index == ++i)
                curPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                curPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                curPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                curPacket.UserFields.NumCompletedExtendedAdvertisingEvents = Convert.ToUInt32(value, 16);
        }
    }
}
