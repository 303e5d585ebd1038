using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Le Advertising Iandq Report Information
    public class LeAdvertisingIandqReportInfo : PacketInfoBase
    {
        public LeAdvertisingIandqReportInfo(LeAdvertisingIandqReport packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Advertising Iandq Report"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeAdvertisingIandqReport packet = (LeAdvertisingIandqReport)this.packet;

            // Rebuilding from scratch makes the list follow the current length of SamplesList, so
            // the number of entries changes when the packet holds more or fewer samples.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Advertising I&Q Report event", 8, FormatValue(packet.UserFields.SubeventCode, 8), "", "", "", false, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Address_Type", PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToDescription(), 8, FormatValue(packet.UserFields.AddressType, 8), PeerResolvableAddressTypeInfo.PeerResolvableAddressTypeToString(PeerResolvableAddressTypeInfo.ValueToPeerResolvableAddressType(packet.UserFields.AddressType)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Public Device Address, Random Device Address, Public Identity Address or Random (static) Identity Address of the device whose advertising PDU is being reported.", 16, FormatValue(packet.UserFields.Address, 16), "", "", "", true, true, false, DataEntryMode.Text));
            // The RSSI description joins fixed text with the helper's own description, and the
            // readable text comes from mapping the raw value through AdvertisingRssiInfo.
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (All other values)\r\n\r\n" + AdvertisingRssiInfo.AdvertisingRssiToDescription(), 8, FormatValue(packet.UserFields.Rssi, 8), AdvertisingRssiInfo.AdvertisingRssiToString(AdvertisingRssiInfo.ValueToAdvertisingRssi(packet.UserFields.Rssi)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Channel_Index", "The index of the advertising channel on which the advertising PDU was received.\r\n\r\n" + LeAdvertisingIandqReport.UserFieldsWrapper.AdvertisingChannelIndexInfo.AdvertisingChannelIndexToDescription(), 8, FormatValue(packet.UserFields.AdvertisingChannelIndex, 8), LeAdvertisingIandqReport.UserFieldsWrapper.AdvertisingChannelIndexInfo.AdvertisingChannelIndexToString(LeAdvertisingIandqReport.UserFieldsWrapper.AdvertisingChannelIndexInfo.ValueToAdvertisingChannelIndex(packet.UserFields.AdvertisingChannelIndex)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type", AodSupplementalTypeInfo.AodSupplementalTypeToDescription(), 8, FormatValue(packet.UserFields.SupplementalType, 8), AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(packet.UserFields.SupplementalType)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Sample_Count", "Total number of used sampling opportunities included in this report. The number is dependent on the used switch and sample slot durations, see Section 7.8.XX+1 LE Set AoD Tx Parameters Command and [Vol. 6] Part B and Section 2.3.1.5.1.", 8, FormatValue(packet.UserFields.SampleCount, 8), "", "00", "A0", true, false, false, DataEntryMode.Text));
            // The sample entries follow SamplesList.Count; the Sample_Count value shown above does
            // not drive this loop.
            for (int i = 0; i < packet.UserFields.SamplesList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("I_Sample[" + i + "]", "The list of Q samples for the reported PDU. Each sample is in signed integer format. The list begins with the first sample for the PDU.", 8, FormatValue(packet.UserFields.SamplesList[i].ISample, 8), "", "", "", true, false, false, DataEntryMode.Text));
                fieldInfoList.Add(new PacketFieldInfo("Q_Sample[" + i + "]", "", 8, FormatValue(packet.UserFields.SamplesList[i].QSample, 8), "", "", "", true, false, false, DataEntryMode.Text));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAdvertisingIandqReport packet = (LeAdvertisingIandqReport)this.packet;

            // Positions 0 to 6 are the fixed fields in the order they were added; each
            // ++fieldIndex claims the next one.
            int fieldIndex = -1;
            /*Subevent_Code*/
            if (index == ++fieldIndex)
            {
                // Subevent_Code is not editable here; selecting it throws rather than returning.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            /*Address_Type*/
            if (index == ++fieldIndex)
            {
                // Hex parsing: "01" sets 1, and text that is not valid hex throws before the field
                // changes.
                packet.UserFields.AddressType = Convert.ToUInt32(value, 16);
                return;
            }
            /*Address*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }
            /*RSSI*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.Rssi = Convert.ToUInt32(value, 16);
                return;
            }
            /*Advertising_Channel_Index*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.AdvertisingChannelIndex = Convert.ToUInt32(value, 16);
                return;
            }
            /*Supplemental_Type*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.SupplementalType = Convert.ToUInt32(value, 16);
                return;
            }
            /*Sample_Count*/
            if (index == ++fieldIndex)
            {
                // Changing Sample_Count stores only the number; it adds or removes no entries in
                // SamplesList, so the list positions stay the same.
                packet.UserFields.SampleCount = Convert.ToUInt32(value, 16);
                return;
            }
            for (int i = 0; i < packet.UserFields.SamplesList.Count; i++)
            {
                /*I_Sample[i]*/
                if (index == ++fieldIndex)
                {
                    packet.UserFields.SamplesList[i].ISample = Convert.ToUInt32(value, 16);
                    return;
                }
                /*Q_Sample[i]*/
                if (index == ++fieldIndex)
                {
                    packet.UserFields.SamplesList[i].QSample = Convert.ToUInt32(value, 16);
                    return;
                }
            }
        }
    }
}
