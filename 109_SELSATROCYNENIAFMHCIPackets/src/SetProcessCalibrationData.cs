using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    #region PacketInfo
    /// <summary>
    /// Implementation of PacketInfoBase for packet SetProcessCalibrationData.
    /// </summary>
    public class SetProcessCalibrationDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for SetProcessCalibrationDataInfo.
        /// </summary>
        /// <param name="packet">Instance of SetProcessCalibrationData for which this to provide access to supplementary information.</param>
        public SetProcessCalibrationDataInfo(SetProcessCalibrationData packet) : base(packet)
        {
            // The field list is built here so the info object shows the packet's values as soon as
            // it exists. Any later change to the packet needs another call to
            // UpdateFieldInfoFromPacket.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase extensions
        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the unique name of the packet.
        /// </summary>
        public override string Name
        {
            get { return "Set Process Calibration Data"; }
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
            // The cast throws InvalidCastException if the base was given a different packet type.
            // The constructor only accepts SetProcessCalibrationData, so that cannot happen
            // through it.
            SetProcessCalibrationData packet = (SetProcessCalibrationData)this.packet;

            // The list is rebuilt from scratch, so each call replaces every entry instead of
            // adding duplicates. The order of the Add calls below sets the index used by
            // UpdatePacketFromFieldInfo.
            fieldInfoList.Clear();
            // Mode is entry 0 and is passed false where the data fields pass true, matching the
            // exception thrown for index 0 on write. Moving it would shift every index in the
            // setter chain.
            fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, FormatValue(packet.UserFields.Mode, 8), "", "", "", false, false, false, DataEntryMode.None));
            // The RC constants are 16-bit fields, so FormatValue gets a width of 16. The bytes
            // after them are 8-bit tuning codes with no maximum given.
            fieldInfoList.Add(new PacketFieldInfo("RC MOM 1", "Measured RC constant for RTMOM M1-M5 capacitor type", 16, FormatValue(packet.UserFields.RcMom1, 16), "", "", "", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("RC MOM 2", "Measured RC constant for RTMOM M2-M4 capacitor type", 16, FormatValue(packet.UserFields.RcMom2, 16), "", "", "", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("RC MOS VAR", "Measured RC constant for MOSVAR capacitor type", 16, FormatValue(packet.UserFields.RcMosVar, 16), "", "", "", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("RC MOS CAP", "Measured RC constant for MOSCAP capacitor type", 16, FormatValue(packet.UserFields.RcMosCap, 16), "", "", "", true, true, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G0", "Base Band Filter (BBF) C-tuning code for gain state G0", 8, FormatValue(packet.UserFields.BbfCTuneG0, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G1", "Base Band Filter (BBF) C-tuning code for gain state G1", 8, FormatValue(packet.UserFields.BbfCTuneG1, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G2", "Base Band Filter (BBF) C-tuning code for gain state G2", 8, FormatValue(packet.UserFields.BbfCTuneG2, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G3", "Base Band Filter (BBF) C-tuning code for gain state G3", 8, FormatValue(packet.UserFields.BbfCTuneG3, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("ADC C TUNE", "ADC C-tuning code", 8, FormatValue(packet.UserFields.AdcCTune, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("NOTCH R", "Notch Filter R-tuning code", 8, FormatValue(packet.UserFields.NotchR, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("NOTCH C", "Notch Filter C-tuning code", 8, FormatValue(packet.UserFields.NotchC, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL C1 RX", "PLL C-tuning C1 Rx code", 8, FormatValue(packet.UserFields.PllC1Rx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL C1 TX", "PLL C-tuning C1 Tx code", 8, FormatValue(packet.UserFields.PllC1Tx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL C2 RX", "PLL C-tuning C2 Rx code", 8, FormatValue(packet.UserFields.PllC2Rx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL C2 TX", "PLL C-tuning C2 Tx code", 8, FormatValue(packet.UserFields.PllC2Tx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL C3 RX", "PLL C-tuning C3 Rx code", 8, FormatValue(packet.UserFields.PllC3Rx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL C3 TX", "PLL C-tuning C3 Tx code", 8, FormatValue(packet.UserFields.PllC3Tx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL R1 RX", "PLL C-tuning R1 Rx code", 8, FormatValue(packet.UserFields.PllR1Rx, 8), "", "", "", true, false, false, DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("PLL R1 TX", "PLL C-tuning R1 Tx code", 8, FormatValue(packet.UserFields.PllR1Tx, 8), "", "", "", true, false, false, DataEntryMode.None));
        }

        /// <summary>
        /// Update a packet field with a value (in this case type is either byte[] or a basic type).
        /// </summary>
        /// <param name="index">Index in packet of the field.</param>
        /// <param name="value">The value to assign - this must be a suitable type for the particular field.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Edited text always comes in as hex. Convert.ToUInt32 with base 16 throws
            // FormatException on non-hex text, and OverflowException above FFFFFFFF.
            SetProcessCalibrationData packet = (SetProcessCalibrationData)this.packet;

            // Check the index rolls on through all the fields - remember Mode is first field
            int currentIndex = -1;
            // Each branch increments currentIndex before comparing, so branch n matches index n.
            // The order must match the Add calls in UpdateFieldInfoFromPacket exactly, Mode at 0
            // through PllR1Tx at 19. An index outside 0..19 matches no branch and changes nothing.
            // Values are not checked against the field width here.
            if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field Mode"); }
            else if (index == ++currentIndex) { packet.UserFields.RcMom1 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.RcMom2 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.RcMosVar = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.RcMosCap = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.BbfCTuneG0 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.BbfCTuneG1 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.BbfCTuneG2 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.BbfCTuneG3 = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.AdcCTune = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.NotchR = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.NotchC = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllC1Rx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllC1Tx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllC2Rx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllC2Tx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllC3Rx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllC3Tx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllR1Rx = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { packet.UserFields.PllR1Tx = Convert.ToUInt32(value, 16); }
        }
        #endregion
    }
    #endregion

    #region PacketInfo
    /// <summary>
    /// Implementation of PacketInfoBase for packet CommandCompleteForSetProcessCalibrationData.
    /// </summary>
    public class CommandCompleteForSetProcessCalibrationDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for CommandCompleteForSetProcessCalibrationDataInfo.
        /// </summary>
        /// <param name="packet">Instance of CommandCompleteForSetProcessCalibrationData for which this to provide access to supplementary information.</param>
        public CommandCompleteForSetProcessCalibrationDataInfo(CommandCompleteForSetProcessCalibrationData packet) : base(packet)
        {
            // The four reply fields are loaded at construction, so the field list is ready before
            // any edit.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase extensions
        /// <summary>
        /// PacketInfoBase extension. Constant field of PacketInfoBase implementation that defines the unique name of the packet.
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Set Process Calibration Data"; }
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
            // The cast assumes this info object wraps the reply packet it was built with.
            CommandCompleteForSetProcessCalibrationData packet = (CommandCompleteForSetProcessCalibrationData)this.packet;

            // The order is NumHciCommandPackets 0, CommandOpcode 1, Status 2, Mode 3. The setter
            // below relies on these positions.
            fieldInfoList.Clear();
            // This is the only reply field shown as a plain 8-bit hex value with no decoded text.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.None));
            // The raw 16-bit opcode is shown next to its name from CommandOpcodeInfo. It is passed
            // false at the same position as Mode, and the setter refuses both.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.None));
            // Status is decoded to an error name through ErrorCodeInfo but can still be edited as
            // raw hex.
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
            // Only indices 0 and 2 write to the packet. Indices 1 and 3 throw, and any other index
            // is ignored.
            CommandCompleteForSetProcessCalibrationData packet = (CommandCompleteForSetProcessCalibrationData)this.packet;

            // Check the index rolls on through all the fields - remember NumHciCommandPackets is first field
            int currentIndex = -1;
            // The hex text is parsed to a full uint, so a value above FF is stored without being
            // checked against the 8-bit width.
            if (index == ++currentIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++currentIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++currentIndex) { throw new Exception("Tried to set non-settable field Mode"); }
        }
        #endregion
    }
    #endregion
}
