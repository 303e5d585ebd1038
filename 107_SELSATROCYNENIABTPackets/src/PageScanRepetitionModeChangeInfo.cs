/*
 * Shows a PageScanRepetitionModeChange packet as a 48-bit remote-address row and a repetition-mode
 * row, both editable as hex. The mode's description and text come from the shared page-scan
 * repetition mode tables. The constructor builds the rows once, and the setter maps row positions
 * back to fields in the order they are added.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class PageScanRepetitionModeChangeInfo : PacketInfoBase
    {
        public PageScanRepetitionModeChangeInfo(PageScanRepetitionModeChange packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Page Scan Repetition Mode Change"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            PageScanRepetitionModeChange p = packet as PageScanRepetitionModeChange;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the remote device",
                48, FormatValue(p.UserFields.BdAddr, 48), "",
                "", "", 
                true, 
                true));
            // The mode is shown over 8 bits. Its text comes from converting the number to a mode
            // value and naming that value.
            fieldInfoList.Add(new PacketFieldInfo("Page_Scan_Repetition_Mode", PageScanRepetitionModeInfo.PageScanRepetitionModeToDescription(),
                8, FormatValue(p.UserFields.PageScanRepetitionMode, 8), PageScanRepetitionModeInfo.PageScanRepetitionModeToString(PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(p.UserFields.PageScanRepetitionMode)),
                "", "",
                true,
                false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PageScanRepetitionModeChange p = packet as PageScanRepetitionModeChange;
            // Index 0 parses the address with ToUInt64 because it is wider than 32 bits. Index 1
            // parses the mode with ToUInt32, and any other index does nothing.
            int i = -1;
            if (index == ++i) { p.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { p.UserFields.PageScanRepetitionMode = Convert.ToUInt32(value, 16); }
        }
    }
}
