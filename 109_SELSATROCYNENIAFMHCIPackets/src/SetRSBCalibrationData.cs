using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    #region PacketInfo
    /// <summary>
    /// Implementation of PacketInfoBase for packet SetRSBCalibrationData.
    /// </summary>
    public class SetRsbCalibrationDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for SetRsbCalibrationDataInfo.
        /// </summary>
        /// <param name="packet">Instance of SetRSBCalibrationData for which this to provide access to supplementary information.</param>
        public SetRsbCalibrationDataInfo(SetRsbCalibrationData packet) : base(packet)
        {
            // The IQ fields are loaded at construction so they show before any edit.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase extensions
        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the unique name of the packet.
        /// </summary>
        public override string Name
        {
            get { return "Set Rsb Calibration Data"; }
        }

        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the group that the packet belongs to.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Common Control"; }
        }

        /// <summary>
        /// Updates the PacketFieldInfo objects in PacketInfoBase to reflect current values in packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast matches the SetRsbCalibrationData the constructor took.
            SetRsbCalibrationData packet = (SetRsbCalibrationData)this.packet;

            // Three entries are built: Mode 0, IqA 1, IqB 2.
            fieldInfoList.Clear();
            // Mode is shown but refused by the setter.
            fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, FormatValue(packet.UserFields.Mode, 8), "", "", "", false, false, false, DataEntryMode.None));
            // IQ values sit in 16-bit fields but their maximum is 1FFF, which is 13 bits. For
            // example, 1FFF is 8191, whereas FFFF would be 65535.
            fieldInfoList.Add(new PacketFieldInfo("IQ A", "Calibrated IQ Compensation A correction value (RX_IQC_A)", 16, FormatValue(packet.UserFields.IqA, 16), "", "", "1FFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("IQ B", "Calibrated IQ Compensation B correction value (RX_IQC_B)", 16, FormatValue(packet.UserFields.IqB, 16), "", "", "1FFF", true, true, false, DataEntryMode.None));
        }

        /// <summary>
        /// Update a packet field with a value (in this case type is either byte[] or a basic type).
        /// </summary>
        /// <param name="index">Index in packet of the field.</param>
        /// <param name="value">The value to assign - this must be a suitable type for the particular field.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The parsed value is not checked against 1FFF. An edit such as "FFFF" is stored as
            // 65535.
            SetRsbCalibrationData packet = (SetRsbCalibrationData)this.packet;

            // Check the index rolls on through all the fields - remember Mode is first field
            int currentIndex = -1;
            // Branches follow the order Mode, IqA, IqB. Indices above 2 change nothing.
            if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field Mode"); }
            else if (index == ++currentIndex) { packet.UserFields.IqA = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.IqB = Convert.ToUInt32(value, 16); }
        }
        #endregion
    }
    #endregion

    #region PacketInfo
    /// <summary>
    /// Implementation of PacketInfoBase for packet CommandCompleteForSetRSBCalibrationData.
    /// </summary>
    public class CommandCompleteForSetRsbCalibrationDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for CommandCompleteForSetRsbCalibrationDataInfo.
        /// </summary>
        /// <param name="packet">Instance of CommandCompleteForSetRSBCalibrationData for which this to provide access to supplementary information.</param>
        public CommandCompleteForSetRsbCalibrationDataInfo(CommandCompleteForSetRsbCalibrationData packet) : base(packet)
        {
            // The reply fields are built once at construction; call UpdateFieldInfoFromPacket
            // again after the packet changes.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase extensions
        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the unique name of the packet.
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Set Rsb Calibration Data"; }
        }

        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the group that the packet belongs to.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Common Control"; }
        }

        /// <summary>
        /// Updates the PacketFieldInfo objects in PacketInfoBase to reflect current values in packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast is to the RSB reply packet given to the constructor.
            CommandCompleteForSetRsbCalibrationData packet = (CommandCompleteForSetRsbCalibrationData)this.packet;

            // Same order as the other replies: NumHciCommandPackets, CommandOpcode, Status, Mode.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.None));
            // The opcode is passed false and the setter throws for index 1, so it is display-only.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, FormatValue(packet.UserFields.Mode, 8), "", "", "", false, false, false, DataEntryMode.None));
        }

        /// <summary>
        /// Update a packet field with a value (in this case type is either byte[] or a basic type).
        /// </summary>
        /// <param name="index">Index in packet of the field.</param>
        /// <param name="value">The value to assign - this must be a suitable type for the particular field.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Only indices 0 and 2 can be set. 1 and 3 throw, and others are ignored.
            CommandCompleteForSetRsbCalibrationData packet = (CommandCompleteForSetRsbCalibrationData)this.packet;

            // Check the index rolls on through all the fields - remember NumHciCommandPackets is first field
            int currentIndex = -1;
            // This is hex parsing into a full uint, with no check against the 8-bit width.
            if (index == ++currentIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++currentIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field Mode"); }
        }
        #endregion
    }
    #endregion
}
