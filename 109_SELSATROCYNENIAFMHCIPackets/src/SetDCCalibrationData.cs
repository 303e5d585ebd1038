using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    #region PacketInfo
    /// <summary>
    /// Implementation of PacketInfoBase for packet SetDCCalibrationData.
    /// </summary>
    public class SetDcCalibrationDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for SetDcCalibrationDataInfo.
        /// </summary>
        /// <param name="packet">Instance of SetDcCalibrationData for which this to provide access to supplementary information.</param>
        public SetDcCalibrationDataInfo(SetDcCalibrationData packet) : base(packet)
        {
            // The field list is filled at construction so the sixteen DC values are visible right
            // away.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase extensions
        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the unique name of the packet.
        /// </summary>
        public override string Name
        {
            get { return "Set Dc Calibration Data"; }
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
            // The cast relies on the constructor having been given a SetDcCalibrationData.
            SetDcCalibrationData packet = (SetDcCalibrationData)this.packet;

            fieldInfoList.Clear();
            // Mode is entry 0 and cannot be edited; the setter throws for index 0.
            fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, FormatValue(packet.UserFields.Mode, 8), "", "", "", false, false, false, DataEntryMode.None));
            // The DC fields are 24 bits wide, but their maximum is 3FFFFF, which is 22 bits. For
            // example, 3FFFFF is 4194303, while a full 24-bit FFFFFF would be 16777215.
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 0", "The RX_DCC_I_0 register corresponds to low LO LNA GAIN value 00 (RX_DCC_I_0)", 24, FormatValue(packet.UserFields.DccLoI0, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 1", "The RX_DCC_I_1 register corresponds to low LO LNA GAIN value 01 (RX_DCC_I_1)", 24, FormatValue(packet.UserFields.DccLoI1, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 2", "The RX_DCC_I_2 register corresponds to low LO LNA GAIN value 10 (RX_DCC_I_2)", 24, FormatValue(packet.UserFields.DccLoI2, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 3", "The RX_DCC_I_3 register corresponds to low LO LNA GAIN value 11 (RX_DCC_I_3)", 24, FormatValue(packet.UserFields.DccLoI3, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 0", "The RX_DCC_Q_0 register corresponds to low LO LNA GAIN value 00 (RX_DCC_Q_0)", 24, FormatValue(packet.UserFields.DccLoQ0, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 1", "The RX_DCC_Q_1 register corresponds to low LO LNA GAIN value 01 (RX_DCC_Q_1)", 24, FormatValue(packet.UserFields.DccLoQ1, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 2", "The RX_DCC_Q_2 register corresponds to low LO LNA GAIN value 10 (RX_DCC_Q_2)", 24, FormatValue(packet.UserFields.DccLoQ2, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 3", "The RX_DCC_Q_3 register corresponds to low LO LNA GAIN value 11 (RX_DCC_Q_3)", 24, FormatValue(packet.UserFields.DccLoQ3, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            // The HI block reuses the same register names as the LO block. Only the field name and
            // the high or low LO in the description tell them apart.
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 0", "The RX_DCC_I_0 register corresponds to high LO LNA GAIN value 00 (RX_DCC_I_0)", 24, FormatValue(packet.UserFields.DccHiI0, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 1", "The RX_DCC_I_1 register corresponds to high LO LNA GAIN value 01 (RX_DCC_I_1)", 24, FormatValue(packet.UserFields.DccHiI1, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 2", "The RX_DCC_I_2 register corresponds to high LO LNA GAIN value 10 (RX_DCC_I_2)", 24, FormatValue(packet.UserFields.DccHiI2, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 3", "The RX_DCC_I_3 register corresponds to high LO LNA GAIN value 11 (RX_DCC_I_3)", 24, FormatValue(packet.UserFields.DccHiI3, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 0", "The RX_DCC_Q_0 register corresponds to high LO LNA GAIN value 00 (RX_DCC_Q_0)", 24, FormatValue(packet.UserFields.DccHiQ0, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 1", "The RX_DCC_Q_1 register corresponds to high LO LNA GAIN value 01 (RX_DCC_Q_1)", 24, FormatValue(packet.UserFields.DccHiQ1, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 2", "The RX_DCC_Q_2 register corresponds to high LO LNA GAIN value 10 (RX_DCC_Q_2)", 24, FormatValue(packet.UserFields.DccHiQ2, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 3", "The RX_DCC_Q_3 register corresponds to high LO LNA GAIN value 11 (RX_DCC_Q_3)", 24, FormatValue(packet.UserFields.DccHiQ3, 24), "", "", "3FFFFF", true, true, false, DataEntryMode.None));
        }

        /// <summary>
        /// Update a packet field with a value (in this case type is either byte[] or a basic type).
        /// </summary>
        /// <param name="index">Index in packet of the field.</param>
        /// <param name="value">The value to assign - this must be a suitable type for the particular field.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The packet is cast the same way as in UpdateFieldInfoFromPacket, so both must refer
            // to the same packet type.
            SetDcCalibrationData packet = (SetDcCalibrationData)this.packet;

            // Check the index rolls on through all the fields - remember Mode is first field
            int currentIndex = -1;
            if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field Mode"); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoI0 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoI1 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoI2 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoI3 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoQ0 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoQ1 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoQ2 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccLoQ3 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiI0 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiI1 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiI2 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiI3 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiQ0 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiQ1 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiQ2 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.DccHiQ3 = Convert.ToUInt32(value, 16); }
        }
        #endregion
    }
    #endregion

    #region PacketInfo
    /// <summary>
    /// Implementation of PacketInfoBase for packet CommandCompleteForSetDCCalibrationData.
    /// </summary>
    public class CommandCompleteForSetDcCalibrationDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for CommandCompleteForSetDcCalibrationDataInfo.
        /// </summary>
        /// <param name="packet">Instance of CommandCompleteForSetDCCalibrationData for which this to provide access to supplementary information.</param>
        public CommandCompleteForSetDcCalibrationDataInfo(CommandCompleteForSetDcCalibrationData packet) : base(packet)
        {
            // The reply's four fields are built at once so the info object is never empty.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase extensions
        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the unique name of the packet.
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Set Dc Calibration Data"; }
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
            // The cast is to the DC reply type that the constructor required.
            CommandCompleteForSetDcCalibrationData packet = (CommandCompleteForSetDcCalibrationData)this.packet;

            // The layout is the same as the other calibration replies: count, opcode, status, mode
            // at indices 0 to 3.
            fieldInfoList.Clear();
            // Written back through index 0 as hex, with no 8-bit range check.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.None));
            // The opcode is shown both raw and as a name. Setting it through index 1 throws.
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
            // Only the count (0) and status (2) can be written here.
            CommandCompleteForSetDcCalibrationData packet = (CommandCompleteForSetDcCalibrationData)this.packet;

            // Check the index rolls on through all the fields - remember NumHciCommandPackets is first field
            int currentIndex = -1;
            // An index of 4 or more falls through every branch and changes nothing.
            if (index == ++currentIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++currentIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field Mode"); }
        }
        #endregion
    }
    #endregion
}
