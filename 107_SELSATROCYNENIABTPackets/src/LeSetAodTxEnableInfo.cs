/*
 * Shows the two fields of an LE Set AoD Tx Enable packet and writes edits back into it. The
 * constructor fills fieldInfoList through UpdateFieldInfoFromPacket, and UpdatePacketFromFieldInfo
 * maps position 0 to AoD_Tx_Enable and position 1 to Advertising_Handle, the same order in which
 * the entries are added.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Le Set Aod Tx Enable Information
    public class LeSetAodTxEnableInfo : PacketInfoBase
    {
        public LeSetAodTxEnableInfo(LeSetAodTxEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Set Aod Tx Enable"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetAodTxEnable packet = (LeSetAodTxEnable)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("AoD_Tx_Enable", LeSetAodTxEnable.UserFieldsWrapper.AodTxEnableInfo.AodTxEnableToDescription(), 8, FormatValue(packet.UserFields.AodTxEnable, 8), LeSetAodTxEnable.UserFieldsWrapper.AodTxEnableInfo.AodTxEnableToString(LeSetAodTxEnable.UserFieldsWrapper.AodTxEnableInfo.ValueToAodTxEnable(packet.UserFields.AodTxEnable)), "", "", true, false, false, DataEntryMode.Text));
            // Advertising_Handle has no lookup helper, so its description is fixed text and the
            // string after the formatted value is empty.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify an advertising set", 8, FormatValue(packet.UserFields.AdvertisingHandle, 8), "", "00", "EF", true, false, false, DataEntryMode.Text));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetAodTxEnable packet = (LeSetAodTxEnable)this.packet;

            // Any index other than 0 or 1 matches neither test and leaves the packet unchanged; a
            // matching value is parsed as hex, so "EF" stores 239.
            int fieldIndex = -1;
            /*AoD_Tx_Enable*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.AodTxEnable = Convert.ToUInt32(value, 16);
                return;
            }
            /*Advertising_Handle*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
