/*
 * Shows an LtLePingTest packet as a fixed Sub OpCode and a PING test mode with decoded text, and
 * writes an edited mode back. The constructor builds the list, and both update methods use
 * position 0 for Sub OpCode and position 1 for the mode, so their orders must stay the same.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtLePingTestInfo : PacketInfoBase
    {
        public LtLePingTestInfo(LtLePingTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Le Ping Test";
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
            LtLePingTest LtLePingTest = (LtLePingTest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Set LE Ping test modes/parameters", 8, FormatValue(LtLePingTest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            // The decoded string is produced by mapping the raw value through ValueToPingTestMode
            // and then PingTestModeToString.
            fieldInfoList.Add(new PacketFieldInfo("PING_Test_Mode", LtLePingTest.UserFieldsWrapper.PingTestModeInfo.PingTestModeToDescription(), 8, FormatValue(LtLePingTest.UserFields.PingTestMode, 8, false), LtLePingTest.UserFieldsWrapper.PingTestModeInfo.PingTestModeToString(LtLePingTest.UserFieldsWrapper.PingTestModeInfo.ValueToPingTestMode(LtLePingTest.UserFields.PingTestMode)), "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtLePingTest LtLePingTest = (LtLePingTest)packet;
            // Index 0 throws, index 1 stores the parsed hex value, and any other index is ignored.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                // "02" parses to 2. The list is not rebuilt here, so the old decoded text stays
                // until UpdateFieldInfoFromPacket runs.
                LtLePingTest.UserFields.PingTestMode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
