/*
 * Shows an LtLeCleTest packet as four hex fields, a fixed Sub OpCode, a CLE test mode with decoded
 * text and two parameters, and writes edits back into UserFields. The constructor fills the list
 * through UpdateFieldInfoFromPacket, and UpdatePacketFromFieldInfo matches positions 0 to 3 to the
 * same fields, refusing position 0.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtLeCleTestInfo : PacketInfoBase
    {
        public LtLeCleTestInfo(LtLeCleTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Le Cle Test";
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
            LtLeCleTest LtLeCleTest = (LtLeCleTest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Set LE CLE test modes/parameters", 8, FormatValue(LtLeCleTest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // The decoded text is produced by converting the raw value to the CleTestMode lookup
            // value and then to a string.
            fieldInfoList.Add(new PacketFieldInfo("CLE_Test_Mode", LtLeCleTest.UserFieldsWrapper.CleTestModeInfo.CleTestModeToDescription(), 8, FormatValue(LtLeCleTest.UserFields.CleTestMode, 8, false), LtLeCleTest.UserFieldsWrapper.CleTestModeInfo.CleTestModeToString(LtLeCleTest.UserFieldsWrapper.CleTestModeInfo.ValueToCleTestMode(LtLeCleTest.UserFields.CleTestMode)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            // CLE_Para1 and CLE_Para2 put "00" and "FB" in the two string slots that the other
            // entries leave empty; the setter does not compare input against them.
            fieldInfoList.Add(new PacketFieldInfo("CLE_Para1", "", 8, FormatValue(LtLeCleTest.UserFields.ClePara1, 8, false), "", "00", "FB", true, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("CLE_Para2", "", 8, FormatValue(LtLeCleTest.UserFields.ClePara2, 8, false), "", "00", "FB", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtLeCleTest LtLeCleTest = (LtLeCleTest)packet;
            // Pre-incrementing from -1 checks index 0, 1, 2 and 3; index 4 or more changes
            // nothing.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                LtLeCleTest.UserFields.CleTestMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // "FB" parses to 251 and "FC" to 252 alike. Only non-hex text or values above
                // FFFFFFFF throw.
                LtLeCleTest.UserFields.ClePara1 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                LtLeCleTest.UserFields.ClePara2 = Convert.ToUInt32(value, 16);
            }
        }
    }
}
