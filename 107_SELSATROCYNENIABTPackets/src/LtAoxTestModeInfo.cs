/*
 * Maps an LtAoxTestMode packet to five editable hex fields and back: Sub OpCode, Enable, the AoX
 * test mode, and the supplemental type and length. The constructor builds the list, and
 * UpdateFieldInfoFromPacket reads UserFields into it in a fixed order. UpdatePacketFromFieldInfo
 * writes a parsed value to the field at the same position and rejects only position 0. Four of the
 * fields show a decoded name from a lookup class next to the raw value.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LtAoxTestModeInfo : PacketInfoBase
    {
        public LtAoxTestModeInfo(LtAoxTestMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Lt Aox Test Mode";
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
            // The local has the same name as its type. Under C#'s rule for such names,
            // LtAoxTestMode.UserFieldsWrapper below still reaches the nested type, while
            // LtAoxTestMode.UserFields reaches the instance member.
            LtAoxTestMode LtAoxTestMode = (LtAoxTestMode)packet;
            fieldInfoList.Clear();
            // Sub OpCode has an empty description and decoded string and the first flag false,
            // which matches the setter throwing for index 0.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "", 8, FormatValue(LtAoxTestMode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Enable", LtAoxTestMode.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(LtAoxTestMode.UserFields.Enable, 8, false), LtAoxTestMode.UserFieldsWrapper.EnableInfo.EnableToString(LtAoxTestMode.UserFieldsWrapper.EnableInfo.ValueToEnable(LtAoxTestMode.UserFields.Enable)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("AoX_Test_Mode", LtAoxTestMode.UserFieldsWrapper.AoxTestModeInfo.AoxTestModeToDescription(), 8, FormatValue(LtAoxTestMode.UserFields.AoxTestMode, 8, false), LtAoxTestMode.UserFieldsWrapper.AoxTestModeInfo.AoxTestModeToString(LtAoxTestMode.UserFieldsWrapper.AoxTestModeInfo.ValueToAoxTestMode(LtAoxTestMode.UserFields.AoxTestMode)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            // Supplemental_Type decodes through AodSupplementalTypeInfo rather than through a
            // class nested in this packet's UserFieldsWrapper, unlike the other decoded fields
            // here.
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type", AodSupplementalTypeInfo.AodSupplementalTypeToDescription(), 8, FormatValue(LtAoxTestMode.UserFields.SupplementalType, 8, false), AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(LtAoxTestMode.UserFields.SupplementalType)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Length", LtAoxTestMode.UserFieldsWrapper.SupplementalLengthInfo.SupplementalLengthToDescription(), 8, FormatValue(LtAoxTestMode.UserFields.SupplementalLength, 8, false), LtAoxTestMode.UserFieldsWrapper.SupplementalLengthInfo.SupplementalLengthToString(LtAoxTestMode.UserFieldsWrapper.SupplementalLengthInfo.ValueToSupplementalLength(LtAoxTestMode.UserFields.SupplementalLength)), "", "", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LtAoxTestMode LtAoxTestMode = (LtAoxTestMode)packet;
            // With field starting at -1, the tests check index 0, 1, 2, 3 and 4 in turn; for
            // example, index 3 sets SupplementalType, and index 5 or more does nothing.
            int field = -1;

            if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++field)
            {
                LtAoxTestMode.UserFields.Enable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                LtAoxTestMode.UserFields.AoxTestMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // "0A" parses to 10. Any value up to FFFFFFFF is stored, and non-hex text throws
                // FormatException.
                LtAoxTestMode.UserFields.SupplementalType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // The field list is not refreshed here, so its decoded names still show the
                // previous values until UpdateFieldInfoFromPacket is called again.
                LtAoxTestMode.UserFields.SupplementalLength = Convert.ToUInt32(value, 16);
            }
        }
    }
}
