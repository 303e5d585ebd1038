/*
 * Lays out the request that sets injection sides for up to ten frequencies as an editable list of
 * rows, and writes edited text back into the packet. The list is filled at construction and
 * rebuilt by UpdateFieldInfoFromPacket: one count row, then ten frequency and injection-side
 * pairs, 21 rows in total. UpdatePacketFromFieldInfo walks the same order, so row n in the list
 * and branch n in the write chain must name the same field. All ten pairs are listed and writable
 * whatever the count holds; the count field itself records how many pairs are meaningful.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetHiLoInjectionInfo : SELSATRO.Framework.PacketInfoBase
    {
        public SetHiLoInjectionInfo(SetHiLoInjection packet)
            : base(packet)
        {
            // Building the rows here means a fresh object already shows the packet's current
            // values.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Short name for packet type
        /// </summary>
        public override string Name
        {
            get
            {
                return "Set Hi Lo Injection";
            }
        }

        /// <summary>
        /// Name used to sort packets in list by type
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Receiver Control"; }
        }

        /// <summary>
        /// Exchange the field information between the packet and internal fieldInfoList.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast gives access to the concrete UserFields; a packet of another type would
            // throw InvalidCastException.
            SetHiLoInjection p = (SetHiLoInjection)packet;
            // Clearing first means each rebuild yields exactly 21 rows rather than adding to the
            // previous set.
            fieldInfoList.Clear();

            // The count row is always followed by all ten pairs, regardless of its value: with a
            // count of 3, the rows for Frequency 3 to Frequency 9 still appear and can still be
            // edited.
            fieldInfoList.Add(new PacketFieldInfo("Frequency Count", "This will indicate how many frequencies are meaningful, i.e., 3 means Frequency 0 to Frequency 2 (3 frequencies) are meaningful.", 8, base.FormatValue(p.UserFields.FrequencyCount, 8, false), "", "", "A", true, false, false));
            // Frequency rows are 24 bits wide and carry an extra numeric entry mode, unlike the
            // count and side rows; the kHz value is held as a plain number, so 100000 kHz sits in
            // the packet as 0x186A0.
            fieldInfoList.Add(new PacketFieldInfo("Frequency 0", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency0, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            // Each injection-side row shows the raw value beside a name obtained by converting the
            // value to an InjectionSide and then to text, with one shared description for all ten
            // rows.
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 0", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide0, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide0)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 1", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency1, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 1", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide1, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide1)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 2", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency2, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 2", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide2, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide2)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 3", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency3, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 3", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide3, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide3)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 4", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency4, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 4", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide4, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide4)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 5", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency5, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 5", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide5, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide5)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 6", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency6, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 6", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide6, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide6)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 7", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency7, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 7", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide7, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide7)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 8", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency8, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 8", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide8, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide8)), "", "2", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Frequency 9", "Frequency in kHz", 24, base.FormatValue(p.UserFields.Frequency9, 24, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Numeric));
            // Row 20, the last, is Injection Side 9; the pair layout puts Frequency n at row 1 +
            // 2n and Injection Side n at row 2 + 2n.
            fieldInfoList.Add(new PacketFieldInfo("Injection Side 9", InjectionSideInfo.InjectionSideToDescription(), 8, base.FormatValue(p.UserFields.InjectionSide9, 8, false), InjectionSideInfo.InjectionSideToString(InjectionSideInfo.ValueToInjectionSide(p.UserFields.InjectionSide9)), "", "2", true, false, false));
        }

        /// <summary>
        /// Exchange the field information between internal fieldInfoList and the packet.
        /// </summary>
        /// <param name="index">the index of packetInfoField</param>
        /// <param name="value">the text</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetHiLoInjection p = (SetHiLoInjection)packet;

            // field_index starts at -1 and each test pre-increments it before comparing, so the
            // branches correspond to rows 0 through 20 in list order. Any index outside that range
            // matches nothing and leaves the packet untouched.
            int field_index = -1;
            if (index == ++field_index)
            {
                // Every field here, the count included, is parsed from base-16 text, so "0A" sets
                // the count to 10; non-hex characters raise FormatException and values beyond 32
                // bits raise OverflowException.
                p.UserFields.FrequencyCount = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Frequency text is parsed as hexadecimal like the other fields: "186A0" stores
                // 100000.
                p.UserFields.Frequency0 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Injection Side 0 is row 2; the raw number is stored as given, with no check
                // against the known side values.
                p.UserFields.InjectionSide0 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Row 7 lands here: the tests for rows 0 to 6 fail first, matching Frequency 3 at
                // 1 + 2 * 3.
                p.UserFields.Frequency3 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide3 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency4 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide4 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency5 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Row 12 is Injection Side 5, at 2 + 2 * 5.
                p.UserFields.InjectionSide5 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency6 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide6 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency7 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide7 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.Frequency8 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                p.UserFields.InjectionSide8 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Frequency 9 is row 19, the last frequency; raising the number of pairs means
                // extending both this chain and the row list in the same order.
                p.UserFields.Frequency9 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field_index)
            {
                // Row 20 is the final branch, matching the last row added by
                // UpdateFieldInfoFromPacket.
                p.UserFields.InjectionSide9 = Convert.ToUInt32(value, 16);
            }
        }
    }
}
