/*
 * Builds the displayed field list for a CSR pause packet and maps edits back onto it, but every
 * field refuses edits. The constructor fills the list at once through UpdateFieldInfoFromPacket,
 * which rebuilds it from the packet's UserFields. UpdatePacketFromFieldInfo finds a field by its
 * position in that list, so the order of the Add calls and the order of its branches must match.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CSRPauseInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list here means it is ready as soon as the object exists. The casts in both
        /// update methods depend on this constructor having received a CSRPause.
        /// </summary>
        public CSRPauseInfo (CSRPause packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "C S R Pause";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific CSR";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CSRPause thePacket = (CSRPause)base.packet;
            // Clearing first stops a repeated call from appending a second copy of all eight
            // entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(thePacket.UserFields.Reserved, 8, false), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(thePacket.UserFields.Type, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(thePacket.UserFields.Length, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(thePacket.UserFields.Seqno, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(thePacket.UserFields.Varid, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(thePacket.UserFields.Status, 16, false), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(thePacket.UserFields.Testid, 16, false), "", "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("RSVD", "", 48, FormatValue(thePacket.UserFields.Rsvd, 48, false), "", "", "", false, false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CSRPause thePacket = (CSRPause)base.packet;
            // Each test pre-increments i from -1, so branch n compares against index n: index 0 is
            // RESERVED and index 7 is RSVD. An index below 0 or above 7 matches no branch, and the
            // method returns without touching the packet.
            int i = -1;
            if (++i == index)
            {
                // Every position throws, so no field of this packet can be changed here, and the
                // value string is never parsed.
                throw new Exception("Tried to set non-settable field Reserved");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Type");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Length");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Seqno");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Varid");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Status");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Testid");
            }
            else if (++i == index)
            {
                throw new Exception("Tried to set non-settable field Rsvd");
            }
        }
    }
}
