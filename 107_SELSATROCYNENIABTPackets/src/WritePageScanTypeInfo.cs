/*
 * Describes a write-page-scan-type command as one editable field and writes edited hex text back
 * into it. The help text and display name come from a code table nested in the packet type. Index
 * 0 is the only position the write-back method handles.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WritePageScanTypeInfo : PacketInfoBase
    {
        public WritePageScanTypeInfo(WritePageScanType packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Page Scan Type"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WritePageScanType packet = (WritePageScanType)this.packet;
            fieldInfoList.Clear();

            // The displayed name is found by converting the raw value to a page scan type and then
            // to text. The description is the table's full text.
            fieldInfoList.Add(new PacketFieldInfo("Page Scan Type",
                WritePageScanType.UserFieldsWrapper.PageScanTypeInfo.PageScanTypeToDescription(),
                8,
                FormatValue(packet.UserFields.PageScanType, 8),
                WritePageScanType.UserFieldsWrapper.PageScanTypeInfo.PageScanTypeToString(
                    WritePageScanType.UserFieldsWrapper.PageScanTypeInfo.ValueToPageScanType(packet.UserFields.PageScanType)
                ),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WritePageScanType packet = (WritePageScanType)base.packet;
            // The first ++inc yields 0, the single field's position. Other indexes leave the
            // packet unchanged.
            int inc = -1;

            if (index == ++inc)
            {
                // Hex parsing: "01" stores 1. Non-hex text throws FormatException.
                packet.UserFields.PageScanType = Convert.ToUInt32(value, 16);
            }
        }
    }
}
