/*
 * QeslAccessRspInfo presents a QeslAccessRsp packet as an ordered list of field rows and writes
 * edited hex strings back into that packet. UpdateFieldInfoFromPacket rebuilds the rows: six fixed
 * header fields, then one length row and one byte-array row for each entry in PayloadList.
 * UpdatePacketFromFieldInfo finds a row by its position, so it must walk the fields in exactly the
 * same order as the list is built. Adding, removing or reordering a row in one method without the
 * same change in the other sends edits to the wrong field.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QeslAccessRspInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public QeslAccessRspInfo(QeslAccessRsp packet)
            : base(packet)
        {
            // Builds the rows at construction, so the list matches the packet as soon as the
            // object exists.
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Qesl Access Rsp"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the QeslAccessRsp.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QeslAccessRsp packet = (QeslAccessRsp)this.packet;

            // Clearing first makes each call replace the rows rather than append to them, which
            // matters because the row count changes with PayloadList.Count.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Vendor_Event_Class", QeslAccessRsp.UserFieldsWrapper.VendorEventClassInfo.VendorEventClassToDescription(), 8, FormatValue(packet.UserFields.VendorEventClass, 8), QeslAccessRsp.UserFieldsWrapper.VendorEventClassInfo.VendorEventClassToString(QeslAccessRsp.UserFieldsWrapper.VendorEventClassInfo.ValueToVendorEventClass(packet.UserFields.VendorEventClass)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Message_Type", QeslAccessRsp.UserFieldsWrapper.MessageTypeInfo.MessageTypeToDescription(), 8, FormatValue(packet.UserFields.MessageType, 8), QeslAccessRsp.UserFieldsWrapper.MessageTypeInfo.MessageTypeToString(QeslAccessRsp.UserFieldsWrapper.MessageTypeInfo.ValueToMessageType(packet.UserFields.MessageType)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Packet_Counter", "", 32, FormatValue(packet.UserFields.PacketCounter, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("TX_Status", QeslAccessRsp.UserFieldsWrapper.TxStatusInfo.TxStatusToDescription(), 8, FormatValue(packet.UserFields.TxStatus, 8), QeslAccessRsp.UserFieldsWrapper.TxStatusInfo.TxStatusToString(QeslAccessRsp.UserFieldsWrapper.TxStatusInfo.ValueToTxStatus(packet.UserFields.TxStatus)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("RX_Status", QeslAccessRsp.UserFieldsWrapper.RxStatusInfo.RxStatusToDescription(), 8, FormatValue(packet.UserFields.RxStatus, 8), QeslAccessRsp.UserFieldsWrapper.RxStatusInfo.RxStatusToString(QeslAccessRsp.UserFieldsWrapper.RxStatusInfo.ValueToRxStatus(packet.UserFields.RxStatus)), "", "", true, false));
            // This row shows the stored NumPayloads value only; the payload rows below follow
            // PayloadList.Count, and editing this field does not add or remove them.
            fieldInfoList.Add(new PacketFieldInfo("Num_Payloads", "", 8, FormatValue(packet.UserFields.NumPayloads, 8), "", "", "06", true, false));
            // Each payload adds two rows after the six fixed ones, so payload j's length is at
            // index 6 + 2j and its bytes at 7 + 2j; with two payloads, Payload_Length[1] sits at
            // index 8.
            for (int i = 0; i < packet.UserFields.PayloadList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Payload_Length[" + i.ToString() + "]", "", 8, FormatValue(packet.UserFields.PayloadList[i].PayloadLength, 8), "", "", "", true, false));
                // The bit width is the element count times 8, so a three-element payload is shown
                // as 24 bits.
                fieldInfoList.Add(new PacketFieldInfo("Packet_Payload[" + i.ToString() + "]", "", packet.UserFields.PayloadList[i].PacketPayloadList.Count * 8, FormatValue(packet.UserFields.PayloadList[i].PacketPayloadList, packet.UserFields.PayloadList[i].PacketPayloadList.Count * 8), "", "", "", true, false));
            }
        }

        /// <summary>
        /// Updates the QeslAccessRsp based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslAccessRsp packet = (QeslAccessRsp)this.packet;

            // Starting at -1 and pre-incrementing in every test makes the first test check index 0
            // and each later test the next row, so the chain mirrors the order in which the rows
            // were added.
            int i = -1;

            // Text fields are parsed as base-16; Convert.ToUInt32 throws for non-hex text or for
            // values above 32 bits.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field VendorEventClass");
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field MessageType");
            else if (index == ++i)
                packet.UserFields.PacketCounter = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.TxStatus = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.RxStatus = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.NumPayloads = Convert.ToUInt32(value, 16);
            else
            {
                // The counter carries on from 5, so the first payload length matches index 6; an
                // index beyond the last payload's rows, or a negative one, matches nothing and is
                // ignored.
                for (int j = 0; j < packet.UserFields.PayloadList.Count; j++)
                {
                    if (index == ++i)
                        packet.UserFields.PayloadList[j].PayloadLength = Convert.ToUInt32(value, 16);
                    else if (index == ++i)
                    {
                        value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.PayloadList[j].PacketPayloadList.Count);
                        int arrayindex = 0;
                        // Two hex digits are taken per element, so "0A0B0C" sets elements 0, 1 and
                        // 2 to 0x0A, 0x0B and 0x0C.
                        while (value.Length > 0)
                        {
                            // Substring throws if only one character is left, so the string must
                            // hold an even number of digits.
                            string val = value.Substring(0, 2);
                            value = value.Remove(0, 2);
                            packet.UserFields.PayloadList[j].PacketPayloadList[arrayindex] = Convert.ToUInt32(val, 16);
                            arrayindex++;
                        }

                    }
                }
            }
        }

    }
    
}
