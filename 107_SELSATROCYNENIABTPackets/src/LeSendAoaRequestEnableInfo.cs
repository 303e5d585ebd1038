/*
 * Shows a packet holding a connection handle and an enable value as two rows and writes edited
 * values back into the packet. UpdateFieldInfoFromPacket, also run by the constructor, builds the
 * rows. UpdatePacketFromFieldInfo picks the field by row position: 0 for the handle and 1 for the
 * enable value.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class LeSendAoaRequestEnableInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public LeSendAoaRequestEnableInfo(LeSendAoaRequestEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Le Send Aoa Request Enable"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            LeSendAoaRequestEnable tPacket = (LeSendAoaRequestEnable) packet;
            // Clearing before adding keeps the list at exactly two rows however often it is
            // rebuilt.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(tPacket.UserFields.ConnectionHandle, 16), "", "", "0EFF", true, true));
            // The enable row pairs the raw 8-bit value with the text EnableInfo decodes for it.
            fieldInfoList.Add(new PacketFieldInfo("Enable", LeSendAoaRequestEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(tPacket.UserFields.Enable, 8), LeSendAoaRequestEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeSendAoaRequestEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(tPacket.UserFields.Enable))));
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSendAoaRequestEnable tPacket = (LeSendAoaRequestEnable) packet;
            // Counting from -1 with a pre-increment lines index 0 up with the handle and 1 with
            // the enable value; other indexes change nothing.
            int fieldInfoCounter = -1;
            if (index == ++fieldInfoCounter)
            {
                // Hex text "0EFF" stores 3839, the top of the range named in the handle
                // description.
                tPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.Enable = Convert.ToUInt32(value, 16); 
                return;
            }
        }
    }
}
