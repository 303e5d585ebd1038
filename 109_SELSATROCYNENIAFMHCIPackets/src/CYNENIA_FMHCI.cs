using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Editable field view of a ToneConfiguration packet. The fields are listed in a fixed order,
    /// and UpdatePacketFromFieldInfo relies on that same order to write edits back.
    /// </summary>
    public class ToneConfigurationInfo : PacketInfoBase
    {

        /// <summary>
        /// The field list is built once here, so the editor has rows to show as soon as the object
        /// exists. The list is rebuilt from scratch each time the packet changes.
        /// </summary>
        public ToneConfigurationInfo(ToneConfiguration packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Tone Configuration"; } }
        public override string DisplayGroup { get { return "Production Test Mode"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (ToneConfiguration)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            // Each field is listed with its display name, description, width in bits and current
            // value. The text after the value is the name looked up from the value, so the editor
            // can show a label beside the raw number.
            fieldInfoList.Add(new PacketFieldInfo("Left Channel Control", ToneConfiguration.UserFieldsWrapper.LeftChannelControlInfo.LeftChannelControlToDescription(), 8, FormatValue(p.UserFields.LeftChannelControl, 8), ToneConfiguration.UserFieldsWrapper.LeftChannelControlInfo.LeftChannelControlToString(ToneConfiguration.UserFieldsWrapper.LeftChannelControlInfo.ValueToLeftChannelControl(p.UserFields.LeftChannelControl)), "", "1"));

            fieldInfoList.Add(new PacketFieldInfo("Right Channel Control", ToneConfiguration.UserFieldsWrapper.RightChannelControlInfo.RightChannelControlToDescription(), 8, FormatValue(p.UserFields.RightChannelControl, 8), ToneConfiguration.UserFieldsWrapper.RightChannelControlInfo.RightChannelControlToString(ToneConfiguration.UserFieldsWrapper.RightChannelControlInfo.ValueToRightChannelControl(p.UserFields.RightChannelControl)), "", "1"));

            // The last argument here and on the Left and Right Channel Control fields is passed
            // straight to PacketFieldInfo. This class does not use it.
            fieldInfoList.Add(new PacketFieldInfo("Tone Scaling Factor Index", "", 8, FormatValue(p.UserFields.ToneScalingFactorIndex, 8), "", "", "C"));

            // The Decimal entry mode only tells the editor how to show and accept this field. The
            // value still goes back into the packet through UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Left Channel Frequency", "Left Channel Output Frequency (in kHz)", 8, FormatValue(p.UserFields.LeftChannelFrequency, 8), "", "", "", true, false, false, DataEntryMode.Decimal));

            fieldInfoList.Add(new PacketFieldInfo("Right Channel Frequency", "Right Channel Output Frequency (in kHz)", 8, FormatValue(p.UserFields.RightChannelFrequency, 8), "", "", "", true, false, false, DataEntryMode.Decimal));

            fieldInfoList.Add(new PacketFieldInfo("Left Channel Phase", "Left Channel Output Phase (in 7.5 degree steps)", 8, FormatValue(p.UserFields.LeftChannelPhase, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Right Channel Phase", "Right Channel Output Frequency (in 7.5 degree steps)", 8, FormatValue(p.UserFields.RightChannelPhase, 8)));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The index checks below must follow the same order as the Add calls in
            // UpdateFieldInfoFromPacket, because each test compares against currentIndex after it
            // has been bumped once per field. Field 0 is Left Channel Control, field 6 is Right
            // Channel Phase. Inserting, removing or reordering a field in one method without the
            // other sends the user's edit to the wrong member.
            ToneConfiguration p = (ToneConfiguration)packet;

            // currentIndex starts at 0 to match the first entry of fieldInfoList. The
            // post-increment in each test makes the n-th test match index n. An index past the
            // last field matches no test, and the method returns without changing the packet.
            int currentIndex = 0;

            if (index == currentIndex++) // Left Channel Control
            {

                // The text is parsed as hexadecimal, so "1F" stores 31. A string with a non-hex
                // character throws FormatException, and a value wider than 32 bits throws
                // OverflowException. Either way the packet keeps its old value.
                p.UserFields.LeftChannelControl = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Right Channel Control
            {

                p.UserFields.RightChannelControl = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Tone Scaling Factor Index
            {

                p.UserFields.ToneScalingFactorIndex = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Left Channel Frequency
            {

                // This is parsed as hex like every other field in this method, even though the
                // field list marks it with DataEntryMode.Decimal.
                p.UserFields.LeftChannelFrequency = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Right Channel Frequency
            {

                p.UserFields.RightChannelFrequency = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Left Channel Phase
            {

                p.UserFields.LeftChannelPhase = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Right Channel Phase
            {

                p.UserFields.RightChannelPhase = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of the reply to a tone configuration command. Its fields follow the order Num HCI
    /// Command Packets, Command OpCode, Status, and the index mapping below depends on that order.
    /// </summary>
    public class CommandCompleteForToneConfigurationInfo : PacketInfoBase
    {

        public CommandCompleteForToneConfigurationInfo(CommandCompleteForToneConfiguration packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Command Complete For Tone Configuration"; } }
        public override string DisplayGroup { get { return "Production Test Mode"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (CommandCompleteForToneConfiguration)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8)));

            // The opcode is looked up by name for display. The extra boolean arguments go with
            // this field being read-only, which UpdatePacketFromFieldInfo enforces by throwing.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false,true));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForToneConfiguration p = (CommandCompleteForToneConfiguration)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Num HCI Command Packets
            {

                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Command OpCode
            {
                // The opcode names which command this reply belongs to, so an edit is refused with
                // an exception instead of being ignored. The caller sees the failure and the
                // packet is left unchanged.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == currentIndex++) // Status
            {

                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of a Tune packet. It has a single 32-bit field, so index 0 is the only index that
    /// changes anything.
    /// </summary>
    public class TuneInfo : PacketInfoBase
    {

        public TuneInfo(Tune packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Tune"; } }
        public override string DisplayGroup { get { return "Production Test Mode"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (Tune)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Tune Frequency", "Frequency to tune in kHz", 32, FormatValue(p.UserFields.TuneFrequency, 32), "", "", "", true,true, false, DataEntryMode.Decimal));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Tune p = (Tune)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Tune Frequency
            {

                // This is hex parsing even though the field is shown in decimal, so "100" stores
                // 256, not 100.
                p.UserFields.TuneFrequency = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// In this reply Status comes first and Command OpCode comes last, unlike the Command Complete
    /// replies. Index 0 here is therefore Status, and copying an index map from another class would
    /// mismatch fields.
    /// </summary>
    public class CommandStatusForTuneInfo : PacketInfoBase
    {

        public CommandStatusForTuneInfo(CommandStatusForTune packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Command Status For Tune"; } }
        public override string DisplayGroup { get { return "Production Test Mode"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (CommandStatusForTune)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false,true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForTune p = (CommandStatusForTune)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Status
            {

                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Num HCI Command Packets
            {

                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Command OpCode
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }

    /// <summary>
    /// Field view of a Peek Byte request. Field 0 is the fixed sub opcode, field 1 the 32-bit
    /// address and field 2 the length.
    /// </summary>
    public class PeekByteInfo : PacketInfoBase
    {

        public PeekByteInfo(PeekByte packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Peek Byte"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (PeekByte)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            // The false argument goes with this field being read-only. The matching branch in
            // UpdatePacketFromFieldInfo throws instead of assigning.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Peek byte data", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(p.UserFields.Address, 32), "", "", "", true,true));

            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(p.UserFields.DataLength, 8), "", "", "", true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PeekByte p = (PeekByte)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Sub OpCode
            {
                // The sub opcode picks the peek or poke operation that this packet stands for.
                // Letting the user change it would turn the packet into a different command, so
                // the edit is refused.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == currentIndex++) // Address
            {

                p.UserFields.Address = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data Length
            {

                p.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of the reply to Peek Byte. It echoes the sub opcode and address, then carries the
    /// bytes read. The Data field width is DataList.Count * 8 bits, so it tracks however many
    /// entries the reply holds.
    /// </summary>
    public class CommandCompleteForPeekByteInfo : PacketInfoBase
    {

        public CommandCompleteForPeekByteInfo(CommandCompleteForPeekByte packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Command Complete For Peek Byte"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (CommandCompleteForPeekByte)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false,true));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Peek byte data", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(p.UserFields.Address, 32), "", "", "", true,true));

            fieldInfoList.Add(new PacketFieldInfo("Return Data Length", "Length of data", 8, FormatValue(p.UserFields.ReturnDataLength, 8), "", "", "F4", true));

            // The width is worked out from the current list size. For example, 4 entries give a
            // 32-bit field shown as 8 hex digits. When the list size changes, this list must be
            // rebuilt to show the new width.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data read from hardware", (p.UserFields.DataList.Count) * 8, FormatValue(p.UserFields.DataList, (p.UserFields.DataList.Count) * 8), "", "", "", true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPeekByte p = (CommandCompleteForPeekByte)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Num HCI Command Packets
            {

                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Command OpCode
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == currentIndex++) // Status
            {

                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == currentIndex++) // Address
            {

                p.UserFields.Address = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Return Data Length
            {

                p.UserFields.ReturnDataLength = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data
            {

                // The length is checked and the string padded against DataList.Count before
                // splitting, so the loop below sees two hex characters per list entry.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                // Break each string token into 2 character chunks
                // and convert each to byte
                int listIndex = 0;
                // The string is consumed two characters at a time from the left, so the first pair
                // goes to DataList[0]. For example, "0A1B" stores 0x0A in entry 0 and 0x1B in
                // entry 1. Only existing entries are overwritten and the list never grows.
                while (value.Length > 0)
                {
                    string veryShortString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Each two-character pair is at most 0xFF, so every stored entry fits in one
                    // byte even though the list holds UInt32 values.
                    p.UserFields.DataList[listIndex++] = Convert.ToUInt32(veryShortString, 16);
                }

                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of a Peek Word request. Its layout matches Peek Byte, and only the fixed sub
    /// opcode text differs.
    /// </summary>
    public class PeekWordInfo : PacketInfoBase
    {

        public PeekWordInfo(PeekWord packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Peek Word"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (PeekWord)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Peek word data", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(p.UserFields.Address, 32), "", "", "", true,true));

            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(p.UserFields.DataLength, 8), "", "", "", true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PeekWord p = (PeekWord)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == currentIndex++) // Address
            {

                p.UserFields.Address = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data Length
            {

                p.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of the reply to Peek Word. Its data is still split into 8-bit list entries, so a
    /// word read back takes several entries of DataList.
    /// </summary>
    public class CommandCompleteForPeekWordInfo : PacketInfoBase
    {

        public CommandCompleteForPeekWordInfo(CommandCompleteForPeekWord packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Command Complete For Peek Word"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (CommandCompleteForPeekWord)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false,true));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Peek word data", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(p.UserFields.Address, 32), "", "", "", true,true));

            fieldInfoList.Add(new PacketFieldInfo("Return Data Length", "Length of data", 8, FormatValue(p.UserFields.ReturnDataLength, 8), "", "", "F4", true));

            fieldInfoList.Add(new PacketFieldInfo("Data", "Data read from hardware", (p.UserFields.DataList.Count) * 8, FormatValue(p.UserFields.DataList, (p.UserFields.DataList.Count) * 8), "", "", "", true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPeekWord p = (CommandCompleteForPeekWord)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Num HCI Command Packets
            {

                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Command OpCode
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == currentIndex++) // Status
            {

                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == currentIndex++) // Address
            {

                p.UserFields.Address = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Return Data Length
            {

                p.UserFields.ReturnDataLength = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data
            {

                // The string is padded and checked against the entry count, then split into bytes
                // like the Peek Byte reply. Entry 0 takes the leftmost two hex characters.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                // Break each string token into 2 character chunks
                // and convert each to byte
                int listIndex = 0;
                while (value.Length > 0)
                {
                    string veryShortString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.DataList[listIndex++] = Convert.ToUInt32(veryShortString, 16);
                }

                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of a Poke Byte request. The Data field holds the bytes to write, one list entry
    /// per byte, and its width follows DataList.Count.
    /// </summary>
    public class PokeByteInfo : PacketInfoBase
    {

        public PokeByteInfo(PokeByte packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Poke Byte"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (PokeByte)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Poke byte data", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(p.UserFields.Address, 32), "", "", "", true,true));

            // Data Length is a separate field from the Data list. Editing it here does not resize
            // DataList, and editing Data does not change it.
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(p.UserFields.DataLength, 8), "", "", "F4", true));

            fieldInfoList.Add(new PacketFieldInfo("Data", "Data to write to hardware", (p.UserFields.DataList.Count) * 8, FormatValue(p.UserFields.DataList, (p.UserFields.DataList.Count) * 8), "", "", "", true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PokeByte p = (PokeByte)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == currentIndex++) // Address
            {

                p.UserFields.Address = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data Length
            {

                p.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data
            {

                // Edits are written into the existing DataList slots in order, from left to right
                // in the hex string. For example, "FF00" sets entry 0 to 255 and entry 1 to 0.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                // Break each string token into 2 character chunks
                // and convert each to byte
                int listIndex = 0;
                while (value.Length > 0)
                {
                    string veryShortString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.DataList[listIndex++] = Convert.ToUInt32(veryShortString, 16);
                }

                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of the reply to Poke Byte. It carries only the handshake fields and the status,
    /// with no echo of the data written.
    /// </summary>
    public class CommandCompleteForPokeByteInfo : PacketInfoBase
    {

        public CommandCompleteForPokeByteInfo(CommandCompleteForPokeByte packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Command Complete For Poke Byte"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (CommandCompleteForPokeByte)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false,true));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPokeByte p = (CommandCompleteForPokeByte)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Num HCI Command Packets
            {

                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Command OpCode
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == currentIndex++) // Status
            {

                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }
        }
    }

    /// <summary>
    /// Field view of a Poke Word request. It uses the same byte-wise Data handling as Poke Byte, so
    /// a word is entered as consecutive byte pairs.
    /// </summary>
    public class PokeWordInfo : PacketInfoBase
    {

        public PokeWordInfo(PokeWord packet) : base(packet)
        { UpdateFieldInfoFromPacket(); }

        public override string Name { get { return "Poke Word"; } }
        public override string DisplayGroup { get { return "Diagnostic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            var p = (PokeWord)packet;
            // Create list of fields, which are used to autogenerate packet GUI
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "Poke word data", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(p.UserFields.Address, 32), "", "", "", true,true));

            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of data", 8, FormatValue(p.UserFields.DataLength, 8), "", "", "F4", true));

            fieldInfoList.Add(new PacketFieldInfo("Data", "Data to write to hardware", (p.UserFields.DataList.Count) * 8, FormatValue(p.UserFields.DataList, (p.UserFields.DataList.Count) * 8), "", "", "", true));
        }

        // Update packet which is sent (not the fieldInfoList). The index corresponds to the index in fieldInfoList. Use index to determine which field to update. Value is user's new value (a string)
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PokeWord p = (PokeWord)packet;

            int currentIndex = 0;

            if (index == currentIndex++) // Sub OpCode
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == currentIndex++) // Address
            {

                p.UserFields.Address = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data Length
            {

                p.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return; // No need keep processing since we did find our packet field
            }

            if (index == currentIndex++) // Data
            {

                // The value is split the same way as in Poke Byte. Each two hex characters fill
                // one 8-bit entry, starting at DataList[0].
                value = this.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                // Break each string token into 2 character chunks
                // and convert each to byte
                int listIndex = 0;
                while (value.Length > 0)
                {
                    string veryShortString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.DataList[listIndex++] = Convert.ToUInt32(veryShortString, 16);
                }

                return; // No need keep processing since we did find our packet field
            }
        }
    }

}
