using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class LeAoaReportInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public LeAoaReportInfo(LeAoaReport packet) : base(packet)
        {
            // The rows, including the per-sample ones, are built here, so their number reflects
            // SamplesList at construction until the next refresh.
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Le Aoa Report"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            LeAoaReport tPacket = (LeAoaReport) packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE_AoA_Report event", 8, FormatValue(tPacket.UserFields.SubeventCode, 8), "", "", "", false));
            // The description gives the handle range 0x0000 to 0x0EFF; the string "0EFF" passed
            // here is that same upper limit.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(tPacket.UserFields.ConnectionHandle, 16), "", "0EFF", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("RX_PHY", LeAoaReport.UserFieldsWrapper.RxPhyInfo.RxPhyToDescription(), 8, FormatValue(tPacket.UserFields.RxPhy, 8), LeAoaReport.UserFieldsWrapper.RxPhyInfo.RxPhyToString(LeAoaReport.UserFieldsWrapper.RxPhyInfo.ValueToRxPhy(tPacket.UserFields.RxPhy))));
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (All other values)\r\n\r\n" + AdvertisingRssiInfo.AdvertisingRssiToDescription(), 8, FormatValue(tPacket.UserFields.Rssi, 8), AdvertisingRssiInfo.AdvertisingRssiToString(AdvertisingRssiInfo.ValueToAdvertisingRssi(tPacket.UserFields.Rssi))));
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type", LeAoaReport.UserFieldsWrapper.SupplementalTypeInfo.SupplementalTypeToDescription(), 8, FormatValue(tPacket.UserFields.SupplementalType, 8), LeAoaReport.UserFieldsWrapper.SupplementalTypeInfo.SupplementalTypeToString(LeAoaReport.UserFieldsWrapper.SupplementalTypeInfo.ValueToSupplementalType(tPacket.UserFields.SupplementalType))));
            fieldInfoList.Add(new PacketFieldInfo("Data_Channel_Index", "The index of the data channel on which the data channel PDU was received.", 8, FormatValue(tPacket.UserFields.DataChannelIndex, 8), "", "24"));
            fieldInfoList.Add(new PacketFieldInfo("Sample_Count", "Total number of I_samples and Q_samples (the same number shall apply to both). The number is dependent on the used switch and sample slot durations.", 8, FormatValue(tPacket.UserFields.SampleCount, 8)));
            for (int counter = 0; counter < tPacket.UserFields.SamplesList.Count; counter++)
            {
                // Row names carry the list index, e.g. "I_Sample[2]", so each pair can be told
                // apart.
                fieldInfoList.Add(new PacketFieldInfo("I_Sample[" + counter + "]", "The list of Q samples for the reported PDU. Each sample is in signed integer format. The list begins with the first sample for the PDU.", 8, FormatValue(tPacket.UserFields.SamplesList[counter].ISample, 8)));
                fieldInfoList.Add(new PacketFieldInfo("Q_Sample[" + counter + "]", "", 8, FormatValue(tPacket.UserFields.SamplesList[counter].QSample, 8)));
            }
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAoaReport tPacket = (LeAoaReport) packet;
            int fieldInfoCounter = -1;
            // Index 0 is the subevent code, which cannot be set; any edit to it throws.
            if (index == ++fieldInfoCounter)
            {
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // RX_PHY is stored as the raw number; the decoded name comes only from RxPhyInfo
                // when the rows are rebuilt.
                tPacket.UserFields.RxPhy = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // Parsed as unsigned hex, so a negative reading such as -20 dBm is entered as its
                // two's-complement byte EC, which parses to 236.
                tPacket.UserFields.Rssi = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.SupplementalType = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.DataChannelIndex = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // Changing SampleCount here adds or removes no sample rows in this method; the
                // loops use SamplesList.Count.
                tPacket.UserFields.SampleCount = Convert.ToUInt32(value, 16); 
                return;
            }
            for (int counter = 0; counter < tPacket.UserFields.SamplesList.Count; counter++)
            {
                if (index == ++fieldInfoCounter)
                {
                    tPacket.UserFields.SamplesList[counter].ISample = Convert.ToUInt32(value, 16); 
                    return;
                }
                if (index == ++fieldInfoCounter)
                {
                    tPacket.UserFields.SamplesList[counter].QSample = Convert.ToUInt32(value, 16); 
                    // An index past the last Q row matches nothing and the packet is left as it
                    // was.
                    return;
                }
            }
        }
    }
}
