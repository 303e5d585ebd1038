/*
 * Presents a packet carrying a connection handle and an enable value as two editable rows and
 * copies edits back into its UserFields. The constructor runs UpdateFieldInfoFromPacket to build
 * the rows. UpdatePacketFromFieldInfo uses the row position, 0 for the handle and 1 for the enable
 * value, to choose which field the parsed hex text goes into.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class LeSendAoaResponseEnableInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public LeSendAoaResponseEnableInfo(LeSendAoaResponseEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Le Send Aoa Response Enable"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            LeSendAoaResponseEnable tPacket = (LeSendAoaResponseEnable) packet;
            // The list is emptied first so each refresh yields just the two current rows.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(tPacket.UserFields.ConnectionHandle, 16), "", "0EFF", "", true, true));
            // The enable row shows both the raw value and the text EnableInfo gives for it.
            fieldInfoList.Add(new PacketFieldInfo("Enable", LeSendAoaResponseEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(tPacket.UserFields.Enable, 8), LeSendAoaResponseEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeSendAoaResponseEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(tPacket.UserFields.Enable))));
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSendAoaResponseEnable tPacket = (LeSendAoaResponseEnable) packet;
            // An index other than 0 or 1 passes every test, and the method returns having changed
            // nothing.
            int fieldInfoCounter = -1;
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // Hex parsing means "01" stores 1, while text such as "yes" throws FormatException
                // rather than being ignored.
                tPacket.UserFields.Enable = Convert.ToUInt32(value, 16); 
                return;
            }
        }
    }
}
