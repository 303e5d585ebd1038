/*
 * Shows a QllLcEstServiceReq packet as an ordered list of display fields and stores edited hex
 * text back into it. The constructor builds the list, UpdateFieldInfoFromPacket rebuilds it from
 * UserFields, and UpdatePacketFromFieldInfo finds the target field by counting through the same
 * order. The two methods must list fields in the same sequence, or an edit lands in the wrong
 * field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLcEstServiceReqInfo : PacketInfoBase
    {
        //-----------------------------------------------------------------------------
        #region PacketInfo Interface Members

        public QllLcEstServiceReqInfo(QllLcEstServiceReq packet)
            :
            base(packet)
        {
            // Builds the list during construction, so the field list is filled before the object
            // is returned.
            UpdateFieldInfoFromPacket();
        }

        // The name of the packet
        public override string Name
        {
            get { return "Qll Lc Est Service Req"; }
        }

        // The display group of the packet
        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        #endregion



        //-----------------------------------------------------------------------------
        #region Class Methods

        public override void UpdateFieldInfoFromPacket()
        {
            QllLcEstServiceReq packet = (QllLcEstServiceReq)this.packet;

            // Rebuilding from empty keeps list positions 0 to 11 in step with the indexes the
            // setter tests.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(packet.UserFields.SeqNum, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(packet.UserFields.LogsLostDrop, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(packet.UserFields.ProdId, 8)));
            // Beside the formatted number, enumerated fields show a name made by converting the
            // raw value to its enumeration and then to text.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLcEstServiceReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(packet.UserFields.LogId, 16),
                                                  QllLcEstServiceReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLcEstServiceReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(packet.UserFields.LogId)),
                                                  "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(packet.UserFields.LogFormatLevel, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(packet.UserFields.Timestamp, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(packet.UserFields.Handle, 8)));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(packet.UserFields.PduLength, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLcEstServiceReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(packet.UserFields.Channel, 8),
                                                  QllLcEstServiceReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLcEstServiceReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(packet.UserFields.Channel))));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLcEstServiceReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(packet.UserFields.Opcode, 8),
                                                  QllLcEstServiceReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLcEstServiceReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(packet.UserFields.Opcode)),
                                                  "", "", false));
            // Supported_Keys takes position 10, between Opcode and Event_counter, with a width of
            // 32.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Supported_Keys", QllLcEstServiceReq.UserFieldsWrapper.SupportedKeysInfo.SupportedKeysToDescription(), 32, FormatValue(packet.UserFields.SupportedKeys, 32), QllLcEstServiceReq.UserFieldsWrapper.SupportedKeysInfo.SupportedKeysToString(QllLcEstServiceReq.UserFieldsWrapper.SupportedKeysInfo.ValueToSupportedKeys(packet.UserFields.SupportedKeys))));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(packet.UserFields.EventCounter, 16), "", "", "", true, true));
        }

        /// <summary>
        /// Parses value with Convert.ToUInt32 in base 16, so "FF" stores 255. Non-hex text throws
        /// FormatException. An index past 11 falls through every test and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLcEstServiceReq packet = (QllLcEstServiceReq)this.packet;

            // Pre-incrementing from -1 makes the first comparison against 0, the position of
            // Seq_Num.
            int fieldIndex = -1;

            if (index == ++fieldIndex) { packet.UserFields.SeqNum = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16); return; }
            
            if (index == ++fieldIndex) { packet.UserFields.ProdId = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.LogId = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Timestamp = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Handle = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.PduLength = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Channel = Convert.ToUInt32(value, 16); return; }
            // Position 9 is Opcode; editing it throws, and no later branch is reached.
            if (index == ++fieldIndex) {throw new Exception("Tried to set non-settable field Opcode"); }
            // Supported_Keys keeps a full 32-bit value, so up to eight hex digits fit.
            if (index == ++fieldIndex) { packet.UserFields.SupportedKeys = Convert.ToUInt32(value, 16); return; }
            // Event_counter is the last position, 11.
            if (index == ++fieldIndex) { packet.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; }
        }

        #endregion
    }
}
