using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL get app version response: a fixed event code and sub opcode, then the length
    /// and version bytes.
    /// </summary>
    public class EdlGetAppVerResponseInfo : PacketInfoBase
    {
        public EdlGetAppVerResponseInfo(EdlGetAppVerResponse packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Get App Ver Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetAppVerResponse dlgavrsp = (EdlGetAppVerResponse)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Vendor Download Response", "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(dlgavrsp.UserFields.VendorDownloadResponse, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_GET_APP_VER_RESPONSE", 8, FormatValue(dlgavrsp.UserFields.SubOpcode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of version string", 8, FormatValue(dlgavrsp.UserFields.DataLength, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Version String", "EDL application version string", (dlgavrsp.UserFields.VersionStringList.Count * 8), FormatValue(dlgavrsp.UserFields.VersionStringList, (dlgavrsp.UserFields.VersionStringList.Count * 8)), "", "", "", true));

        }

        /// <summary>
        /// Indices 0 and 1 are fixed and throw; 2 sets the data length and 3 rewrites the version
        /// bytes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlGetAppVerResponse dlgavrsp = (EdlGetAppVerResponse)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field VendorDownloadResponse"); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
            if(index == ++idx) { dlgavrsp.UserFields.DataLength = Convert.ToUInt32(value, 16); }
            // The hex text is split into byte pairs in order; for example "3132" sets entry 0 to
            // 0x31 and entry 1 to 0x32. The list keeps its size.
            if(index == ++idx) { value = AddLeadingZerosAndCheckValueStringLength(value, dlgavrsp.UserFields.VersionStringList.Count); for(int i = 0; value.Length > 0; i++) { string hex = value.Substring(0, 2); value = value.Remove(0, 2); dlgavrsp.UserFields.VersionStringList[i] = Convert.ToUInt32(hex, 16); } }
        }
    }
}
