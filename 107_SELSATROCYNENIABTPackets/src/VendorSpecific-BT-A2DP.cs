/*
 * Builds the editable field lists for a vendor-specific profile-simulate command and its
 * command-complete event. Each wrapper fills fieldInfoList from the packet in its constructor, so
 * the list is ready as soon as the object exists. UpdateFieldInfoFromPacket rebuilds that list
 * from the packet's UserFields. UpdatePacketFromFieldInfo writes one edited hex string back,
 * chosen by its position in the list. Both methods rely on the same position order: the Nth Add
 * call and the Nth ++iter test must name the same field, so any field that is added, removed or
 * moved must change in both places.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

using SELSATRO.CYNENIA;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region VS_PROFILE_SIMULATE

    /// <summary>
    /// Presents the four one-byte user fields of VsProfileSimulate. The connection handle appears
    /// as separate LSB and MSB entries rather than as one 16-bit value.
    /// </summary>
    public class VsProfileSimulateInfo : PacketInfoBase
    {
        public VsProfileSimulateInfo(VsProfileSimulate packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Vs Profile Simulate"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// The list is cleared first, so a repeated call replaces the entries instead of appending
        /// duplicates. The Enable entry also carries a text name for its raw value, looked up
        /// through the packet's own EnableInfo.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            VsProfileSimulate VsProfileSimulatePacket = (VsProfileSimulate)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Profile", "Profile 1 = A2DP and others reserved", 8, FormatValue(VsProfileSimulatePacket.UserFields.Profile, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("CONN Handle LSB", "CONN Handle LSB", 8, FormatValue(VsProfileSimulatePacket.UserFields.ConnHandleLsb, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("CONN Handle MSB", "CONN Handle MSB", 8, FormatValue(VsProfileSimulatePacket.UserFields.ConnHandleMsb, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Enable", VsProfileSimulate.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(VsProfileSimulatePacket.UserFields.Enable, 8), VsProfileSimulate.UserFieldsWrapper.EnableInfo.EnableToString(VsProfileSimulate.UserFieldsWrapper.EnableInfo.ValueToEnable(VsProfileSimulatePacket.UserFields.Enable)), "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsProfileSimulate VsProfileSimulatePacket = (VsProfileSimulate)packet;

            // iter starts at -1, so the first ++iter yields 0 and each later test matches the next
            // list position. For example, index 2 fails two tests, reaches the third and sets
            // ConnHandleMsb. An index outside 0 to 3 matches no test and leaves the packet
            // unchanged.
            int iter = -1;
            // Values are parsed as base-16 text, so "1A" stores 26. A non-hex string throws
            // FormatException, and a value beyond the UInt32 range throws OverflowException, in
            // both cases before the field is assigned.
            if (index == ++iter) { VsProfileSimulatePacket.UserFields.Profile = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsProfileSimulatePacket.UserFields.ConnHandleLsb = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsProfileSimulatePacket.UserFields.ConnHandleMsb = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsProfileSimulatePacket.UserFields.Enable = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion

    #region COMMAND_COMPLETE_FOR_VS_PROFILE_SIMULATE

    public class CommandCompleteForVsProfileSimulateInfo : PacketInfoBase
    {
        public CommandCompleteForVsProfileSimulateInfo(CommandCompleteForVsProfileSimulate packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Vs Profile Simulate"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Status gets its names from the shared ErrorCodeInfo table and Command OpCode from
        /// CommandOpcodeInfo, while Profile uses this reply's own ProfileInfo table.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForVsProfileSimulate CommandCompleteForVsProfileSimulatePacket = (CommandCompleteForVsProfileSimulate)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(CommandCompleteForVsProfileSimulatePacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(CommandCompleteForVsProfileSimulatePacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(CommandCompleteForVsProfileSimulatePacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(CommandCompleteForVsProfileSimulatePacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(CommandCompleteForVsProfileSimulatePacket.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Profile", CommandCompleteForVsProfileSimulate.UserFieldsWrapper.ProfileInfo.ProfileToDescription(), 8, FormatValue(CommandCompleteForVsProfileSimulatePacket.UserFields.Profile, 8), CommandCompleteForVsProfileSimulate.UserFieldsWrapper.ProfileInfo.ProfileToString(CommandCompleteForVsProfileSimulate.UserFieldsWrapper.ProfileInfo.ValueToProfile(CommandCompleteForVsProfileSimulatePacket.UserFields.Profile)), "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForVsProfileSimulate CommandCompleteForVsProfileSimulatePacket = (CommandCompleteForVsProfileSimulate)packet;

            int iter = -1;
            if (index == ++iter) { CommandCompleteForVsProfileSimulatePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // The opcode is displayed but refuses edits. In this class it is the only field whose
            // first trailing flag in its Add call is false, so that flag and this throw line up.
            if (index == ++iter) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++iter) { CommandCompleteForVsProfileSimulatePacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { CommandCompleteForVsProfileSimulatePacket.UserFields.Profile = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion
}
