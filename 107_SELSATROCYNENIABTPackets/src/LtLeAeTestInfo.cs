/*
 * Shows an LtLeAeTest packet as a fixed Sub OpCode and an AE_Case value with its decoded name, and
 * writes an edited AE_Case back. The constructor fills the list, and both update methods use
 * position 0 for Sub OpCode and position 1 for AE_Case.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtLeAeTestInfo : PacketInfoBase
    {
        public LtLeAeTestInfo(LtLeAeTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Le Ae Test";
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
            LtLeAeTest LtLeAeTest = (LtLeAeTest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Set LE Advertising extension test parameters", 8, FormatValue(LtLeAeTest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // The decoded text comes from turning the raw value into the AeCase lookup value and
            // then into a string.
            fieldInfoList.Add(new PacketFieldInfo("AE_Case", LtLeAeTest.UserFieldsWrapper.AeCaseInfo.AeCaseToDescription(), 8, FormatValue(LtLeAeTest.UserFields.AeCase, 8, false), LtLeAeTest.UserFieldsWrapper.AeCaseInfo.AeCaseToString(LtLeAeTest.UserFieldsWrapper.AeCaseInfo.ValueToAeCase(LtLeAeTest.UserFields.AeCase)), "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtLeAeTest LtLeAeTest = (LtLeAeTest)packet;
            // Index 0 throws, index 1 parses hex into AeCase, and any other index is ignored.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                // "03" parses to 3. The field list keeps its old strings until
                // UpdateFieldInfoFromPacket runs again.
                LtLeAeTest.UserFields.AeCase = Convert.ToUInt32(value, 16);
            }
        }
    }
}
