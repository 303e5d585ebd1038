/*
 * Shows an LE CIS Established event as seventeen ordered entries, and writes hex text back into
 * the matching packet field. The entries cover status, handle, sync delays, latencies, PHYs, and
 * per-direction burst, flush and PDU settings. UpdateFieldInfoFromPacket rebuilds the whole list
 * from the packet. UpdatePacketFromFieldInfo walks an ++i chain in the same order, so adding,
 * removing or moving an entry in one method needs the same change in the other.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeCisEstablishedInfo : PacketInfoBase
    {
        public LeCisEstablishedInfo(LeCisEstablished packet)
            : base(packet)
        {
            // Fills all seventeen entries from the packet while the wrapper is created.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Le Cis Established"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeCisEstablished pkt = (LeCisEstablished)packet;
            fieldInfoList.Clear();
            // Subevent_Code is entry 0 and the only entry built without trailing flags; the setter
            // rejects writes to it.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE CIS established", 8, FormatValue(pkt.UserFields.SubeventCode, 8), "", "", ""));
            // Status always goes through ErrorCodeInfo here, with no separate case for zero as in
            // the Command Status wrappers.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection handle of the Connected Isochronous Stream.", 16, FormatValue(pkt.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
            // The two sync delays and two latencies are 24-bit values formatted with width 24;
            // their descriptions give them in microseconds.
            fieldInfoList.Add(new PacketFieldInfo("CIG_Sync_Delay", "The CIG synchronization delay time in microseconds.", 24, FormatValue(pkt.UserFields.CigSyncDelay, 24), "", "EA", "7FFFFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("CIS_Sync_Delay", "The CIS synchronization delay time in microseconds.", 24, FormatValue(pkt.UserFields.CisSyncDelay, 24), "", "EA", "7FFFFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Transport_Latency_M_To_S", "The maximum time, in microseconds, for transmission of SDUs of all CISes from master to slave.", 24, FormatValue(pkt.UserFields.TransportLatencyMToS, 24), "", "EA", "7FFFFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Transport_Latency_S_To_M", "The maximum time, in microseconds, for transmission of SDUs of all CISes from slave to master.", 24, FormatValue(pkt.UserFields.TransportLatencySToM, 24), "", "EA", "7FFFFF", true, true));
            // Both PHY values are mapped through LePhyInfo, so each entry shows a name beside the
            // hex value.
            fieldInfoList.Add(new PacketFieldInfo("PHY_M_TO_S", LePhyInfo.LePhyToDescription(), 8, FormatValue(pkt.UserFields.PhyMToS, 8), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(pkt.UserFields.PhyMToS)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("PHY_S_TO_M", LePhyInfo.LePhyToDescription(), 8, FormatValue(pkt.UserFields.PhySToM, 8), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(pkt.UserFields.PhySToM)), "", "", true));
            // String pairs such as 1 and 1E for NSE are only handed to PacketFieldInfo; the setter
            // below stores any parsed value regardless of them.
            fieldInfoList.Add(new PacketFieldInfo("NSE", "", 8, FormatValue(pkt.UserFields.Nse, 8), "", "1", "1E", true));
            fieldInfoList.Add(new PacketFieldInfo("BN_M_TO_S", "", 8, FormatValue(pkt.UserFields.BnMToS, 8), "", "0", "0F", true));
            fieldInfoList.Add(new PacketFieldInfo("BN_S_TO_M", "", 8, FormatValue(pkt.UserFields.BnSToM, 8), "", "0", "0F", true));
            fieldInfoList.Add(new PacketFieldInfo("FT_M_TO_S", "", 8, FormatValue(pkt.UserFields.FtMToS, 8), "", "1", "FF", true));
            fieldInfoList.Add(new PacketFieldInfo("FT_S_TO_M", "", 8, FormatValue(pkt.UserFields.FtSToM, 8), "", "1", "FF", true));
            fieldInfoList.Add(new PacketFieldInfo("Max_PDU_M_TO_S", "", 16, FormatValue(pkt.UserFields.MaxPduMToS, 16), "", "0", "3FB", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Max_PDU_S_TO_M", "", 16, FormatValue(pkt.UserFields.MaxPduSToM, 16), "", "0", "3FB", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ISO_Interval", "", 16, FormatValue(pkt.UserFields.IsoInterval, 16), "", "4", "0C80", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeCisEstablished pkt = (LeCisEstablished)packet;
            // Index map: 0 Subevent_Code, 1 Status, 2 Connection_Handle, 3 and 4 the sync delays,
            // 5 and 6 the latencies, 7 and 8 the PHYs, 9 NSE, 10 and 11 BN, 12 and 13 FT, 14 and
            // 15 Max PDU, and 16 ISO_Interval.
            int i = -1;

            if (index == ++i)
            {
                // Throws a plain Exception for index 0, so a caller must not write to this entry.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                pkt.UserFields.Status =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.ConnectionHandle =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The parsed value is stored whole; for example, "1000000" stores 16777216, one
                // past the largest 24-bit value.
                pkt.UserFields.CigSyncDelay =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.CisSyncDelay =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.TransportLatencyMToS =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.TransportLatencySToM =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The PHY is stored as a raw number; its decoded name changes only when
                // UpdateFieldInfoFromPacket runs again.
                pkt.UserFields.PhyMToS =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.PhySToM =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.Nse =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.BnMToS =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.BnSToM =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.FtMToS =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.FtSToM =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.MaxPduMToS =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                pkt.UserFields.MaxPduSToM =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // ISO_Interval is the last branch; any index above 16 falls through with no
                // change.
                pkt.UserFields.IsoInterval =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
