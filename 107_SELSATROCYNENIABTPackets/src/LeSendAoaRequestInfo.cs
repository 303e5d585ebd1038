/*
 * Shows a packet with a connection handle, a request interval and a requested supplemental length
 * as three rows, and writes edited row text back. UpdateFieldInfoFromPacket builds the rows from
 * UserFields, first in the constructor. UpdatePacketFromFieldInfo matches a row index to a field
 * by counting in the same order, so the rows and the branches must stay aligned.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class LeSendAoaRequestInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public LeSendAoaRequestInfo(LeSendAoaRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Le Send Aoa Request"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            LeSendAoaRequest tPacket = (LeSendAoaRequest) packet;
            // Clearing keeps a rebuild from stacking a second set of rows after the first.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(tPacket.UserFields.ConnectionHandle, 16), "", "0EFF", "", true, true));
            // The interval row shows the raw 16-bit value and a time from ValueTimes1MsecToString;
            // by the description's rule of N times 1 msec, 0x0064 is 100 msec and 0x8000 is 32,768
            // msec.
            fieldInfoList.Add(new PacketFieldInfo("AoA_Request_Interval", "Maximum value for the interval of sending LL_AOA_REQ PDUs, Range: 0x0001 to 0x8000, Time = N * 1 msec, Time Range: 1 msec to 32,768 msec\r\n\r\n" + LeSendAoaRequest.UserFieldsWrapper.AoaRequestIntervalInfo.AoaRequestIntervalToDescription(), 16, FormatValue(tPacket.UserFields.AoaRequestInterval, 16), ValueTimes1MsecExpression.ValueTimes1MsecToString(tPacket.UserFields.AoaRequestInterval), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Requested_Supplemental_Length", LeSendAoaRequest.UserFieldsWrapper.RequestedSupplementalLengthInfo.RequestedSupplementalLengthToDescription(), 8, FormatValue(tPacket.UserFields.RequestedSupplementalLength, 8), LeSendAoaRequest.UserFieldsWrapper.RequestedSupplementalLengthInfo.RequestedSupplementalLengthToString(LeSendAoaRequest.UserFieldsWrapper.RequestedSupplementalLengthInfo.ValueToRequestedSupplementalLength(tPacket.UserFields.RequestedSupplementalLength))));
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSendAoaRequest tPacket = (LeSendAoaRequest) packet;
            // The pre-incremented counter gives the handle index 0, the interval 1 and the
            // supplemental length 2.
            int fieldInfoCounter = -1;
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // Entered as hex, so "3E8" stores 1000, which the description reads as 1000 msec.
                tPacket.UserFields.AoaRequestInterval = Convert.ToUInt32(value, 16); 
                return;
            }
            // This is the last row; indexes above 2 skip every branch and leave the packet
            // unchanged.
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.RequestedSupplementalLength = Convert.ToUInt32(value, 16); 
                return;
            }
        }
    }
}
