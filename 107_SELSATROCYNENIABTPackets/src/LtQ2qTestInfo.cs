/*
 * Shows an LtQ2qTest packet as a fixed Sub OpCode and a Q2Q test mode with decoded text, and
 * writes an edited mode back into UserFields. The constructor builds the list, and both update
 * methods use position 0 for Sub OpCode and position 1 for the mode.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtQ2qTestInfo : PacketInfoBase
    {
        public LtQ2qTestInfo(LtQ2qTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Q2q Test";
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
            LtQ2qTest LtQ2qTest = (LtQ2qTest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Set Q2Q test modes, including QLL/QLMP", 8, FormatValue(LtQ2qTest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // The decoded text comes from ValueToQ2qTestMode followed by Q2qTestModeToString on
            // the raw value.
            fieldInfoList.Add(new PacketFieldInfo("Q2Q_Test_Mode", LtQ2qTest.UserFieldsWrapper.Q2qTestModeInfo.Q2qTestModeToDescription(), 8, FormatValue(LtQ2qTest.UserFields.Q2qTestMode, 8, false), LtQ2qTest.UserFieldsWrapper.Q2qTestModeInfo.Q2qTestModeToString(LtQ2qTest.UserFieldsWrapper.Q2qTestModeInfo.ValueToQ2qTestMode(LtQ2qTest.UserFields.Q2qTestMode)), "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtQ2qTest LtQ2qTest = (LtQ2qTest)packet;
            // Index 0 throws, index 1 parses hex into Q2qTestMode, and other indexes are ignored.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                // "01" parses to 1. The list keeps its old strings until UpdateFieldInfoFromPacket
                // runs again.
                LtQ2qTest.UserFields.Q2qTestMode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
