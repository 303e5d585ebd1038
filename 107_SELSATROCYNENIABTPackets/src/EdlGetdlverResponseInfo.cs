using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL getdlver response: a fixed event code and sub opcode, then the length and DL
    /// version bytes.
    /// </summary>
    public class EdlGetdlverResponseInfo : PacketInfoBase
    {
        public EdlGetdlverResponseInfo(EdlGetdlverResponse packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Getdlver Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetdlverResponse dlgdlvrsp = (EdlGetdlverResponse)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Vendor Download Response", "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(dlgdlvrsp.UserFields.VendorDownloadResponse, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_GETDLVER_RESPONSE", 8, FormatValue(dlgdlvrsp.UserFields.SubOpcode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of version string", 8, FormatValue(dlgdlvrsp.UserFields.DataLength, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Version String", "Current EDL version string", (dlgdlvrsp.UserFields.VersionStringList.Count * 8), FormatValue(dlgdlvrsp.UserFields.VersionStringList, (dlgdlvrsp.UserFields.VersionStringList.Count * 8)), "", "", "", true));

        }

        /// <summary>
        /// Indices 0 and 1 are fixed and throw; 2 sets the data length and 3 rewrites the version
        /// bytes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlGetdlverResponse dlgdlvrsp = (EdlGetdlverResponse)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field VendorDownloadResponse"); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
            if(index == ++idx) { dlgdlvrsp.UserFields.DataLength = Convert.ToUInt32(value, 16); }
            // Each pair of hex digits becomes one list entry, in order, so "4142" gives 0x41 then
            // 0x42. The list size is not changed.
            if(index == ++idx) { value = AddLeadingZerosAndCheckValueStringLength(value, dlgdlvrsp.UserFields.VersionStringList.Count); for(int i = 0; value.Length > 0; i++) { string hex = value.Substring(0, 2); value = value.Remove(0, 2); dlgdlvrsp.UserFields.VersionStringList[i] = Convert.ToUInt32(hex, 16); } }
        }
    }
}
