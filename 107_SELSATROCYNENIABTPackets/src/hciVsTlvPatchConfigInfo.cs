using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Presents a patch configuration command as an editable field table; row order here must match
    /// the index order used in UpdatePacketFromFieldInfo.
    /// </summary>
    public class HciVsTlvPatchConfigInfo : PacketInfoBase
    {
        public HciVsTlvPatchConfigInfo(HciVsTlvPatchConfig packet)
            : base(packet)
        {
            // Build the table right away so a new view shows the packet's current values without a
            // separate refresh.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Hci Vs Tlv Patch Config";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                    return "Vendor Specific";
            }
        }

        /// <summary>
        /// Rebuilds the whole table from the packet, so call it again after any edit to get the
        /// decoded strings back in step.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            HciVsTlvPatchConfig typedPacket = ((HciVsTlvPatchConfig)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            // The sub opcode row is shown in hex with its decoded name, but it is marked read-only
            // by the setter below.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                                                                                    HciVsTlvPatchConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.SubOpcode, 8),
                                                                                                    HciVsTlvPatchConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(HciVsTlvPatchConfig.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(typedPacket.UserFields.SubOpcode))));

            // Thirty-two bits wide, so the value is formatted as eight hex digits.
            fieldInfoList.Add(new PacketFieldInfo("Patch Config",
                                                                                                    HciVsTlvPatchConfig.UserFieldsWrapper.PatchConfigInfo.PatchConfigToDescription(),
                                                                                                    32,
                                                                                                    FormatValue(typedPacket.UserFields.PatchConfig, 32),
                                                                                                    HciVsTlvPatchConfig.UserFieldsWrapper.PatchConfigInfo.PatchConfigToString(HciVsTlvPatchConfig.UserFieldsWrapper.PatchConfigInfo.ValueToPatchConfig(typedPacket.UserFields.PatchConfig)), "", "", true, true));
        }

        /// <summary>
        /// The index is the row position from UpdateFieldInfoFromPacket, counted from zero; an
        /// index past the last row changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciVsTlvPatchConfig typedPacket = ((HciVsTlvPatchConfig)(packet));

            // Starts at -1 so the first pre-increment compares against row zero, and each
            // following branch moves one row down.
            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++fieldIndex)
            {
                // The value is parsed as hex; a string that is not hex or is too big for 32 bits
                // makes Convert throw and leaves the field as it was.
                typedPacket.UserFields.PatchConfig = Convert.ToUInt32(value, 16);
            }
        }
    }
}
