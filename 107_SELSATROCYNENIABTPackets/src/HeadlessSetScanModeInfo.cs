/*
 * Displays a headless scan-mode command as the fixed sub-opcode plus page scan interval, window
 * size and mode, and applies edits to the last three. UpdateFieldInfoFromPacket rebuilds the
 * four-entry list that the constructor first fills. UpdatePacketFromFieldInfo uses the position in
 * that list to choose the field, so the order of the Add calls fixes the meaning of each index.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessSetScanModeInfo : PacketInfoBase
    {
        public HeadlessSetScanModeInfo(HeadlessSetScanMode packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Headless Set Scan Mode";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        
        public override void UpdateFieldInfoFromPacket()
        {
            HeadlessSetScanMode headlessSetScanMode = (HeadlessSetScanMode)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_SET_SCAN_MODE", 8, FormatValue(headlessSetScanMode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
            // The interval and window are shown as 16-bit values, and the mode on the last line as
            // 8 bits.
            fieldInfoList.Add(new PacketFieldInfo("Page Scan Interval", "Page scan interval in the headless mode", 16, FormatValue(headlessSetScanMode.UserFields.PageScanInterval, 16, false), "", "", "", true, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Page Scan Window size", "Window in the headless mode", 16, FormatValue(headlessSetScanMode.UserFields.PageScanWindowSize, 16, false), "", "", "", true, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Page Scan Mode", "Scan mode in the headless mode", 8, FormatValue(headlessSetScanMode.UserFields.PageScanMode, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessSetScanMode headlessSetScanMode = (HeadlessSetScanMode)packet;
            int num = -1;
            // Position 0 throws for the fixed sub-opcode, and positions 1 to 3 set interval,
            // window and mode in that order. Other indexes are ignored.
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++num)
            {
                // The hex text is converted to a number, so "0800" stores 2048. A non-hex string
                // throws before assignment.
                headlessSetScanMode.UserFields.PageScanInterval = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                headlessSetScanMode.UserFields.PageScanWindowSize = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                // Being the last field, this branch needs no return. Any index past it simply ends
                // the method.
                headlessSetScanMode.UserFields.PageScanMode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
