/*
 * Shows an LtDleTest packet as six fields and writes edited hex text back. The fields are a fixed
 * Sub OpCode, an Override selector with decoded text, and four 16-bit octet and time values.
 * UpdateFieldInfoFromPacket, which the constructor also runs, rebuilds the list from UserFields.
 * UpdatePacketFromFieldInfo picks the target field by the same 0-based position, so the two orders
 * must stay aligned.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtDleTestInfo : PacketInfoBase
    {
        public LtDleTestInfo(LtDleTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Dle Test";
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
            LtDleTest LtDleTest = (LtDleTest)packet;
            fieldInfoList.Clear();
            // Sub OpCode carries a fixed description and the first flag false; the setter refuses
            // it.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Set DLE test parameters", 8, FormatValue(LtDleTest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Override", LtDleTest.UserFieldsWrapper.OverrideInfo.OverrideToDescription(), 8, FormatValue(LtDleTest.UserFields.Override, 8, false), LtDleTest.UserFieldsWrapper.OverrideInfo.OverrideToString(LtDleTest.UserFieldsWrapper.OverrideInfo.ValueToOverride(LtDleTest.UserFields.Override)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            // The four Max_ entries are 16 bits wide and set the second flag true, unlike the
            // 8-bit entries in this list.
            fieldInfoList.Add(new PacketFieldInfo("Max_Tx_Octets", "", 16, FormatValue(LtDleTest.UserFields.MaxTxOctets, 16, false), "", "", "", true, true, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Max_Rx_Octets", "", 16, FormatValue(LtDleTest.UserFields.MaxRxOctets, 16, false), "", "", "", true, true, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Max_Tx_Time", "", 16, FormatValue(LtDleTest.UserFields.MaxTxTime, 16, false), "", "", "", true, true, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Max_Rx_Time", "", 16, FormatValue(LtDleTest.UserFields.MaxRxTime, 16, false), "", "", "", true, true, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtDleTest LtDleTest = (LtDleTest)packet;
            // Positions run 0 to 5 in list order: 0 throws, 1 sets Override, 2 to 5 set the four
            // Max_ values, and 6 or more is ignored.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                LtDleTest.UserFields.Override = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // "00FB" gives 251 and "0148" gives 328. Nothing limits the result to 16 bits, so
                // "10000" stores 65536.
                LtDleTest.UserFields.MaxTxOctets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                LtDleTest.UserFields.MaxRxOctets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                LtDleTest.UserFields.MaxTxTime = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // The list is not rebuilt after the write, so callers see the new value only after
                // UpdateFieldInfoFromPacket runs.
                LtDleTest.UserFields.MaxRxTime = Convert.ToUInt32(value, 16);
            }
        }
    }
}
