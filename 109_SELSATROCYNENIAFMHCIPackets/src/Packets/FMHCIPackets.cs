// Packet classes of the FM HCI packets the packet info classes describe. Commands: opcode (16 bits,
// little endian, from CommandOpcodeInfo), parameter length, parameters. Events: event code, parameter
// length, parameters: Command Complete (0x0E) and Command Status (0x0F) carry the opcode they answer;
// the download (Edl) packets and the FM events, whose codes the info classes do not give, go as
// vendor-specific HCI packets (command opcode 0xFC00, event code 0xFF). Multi-byte fields are little endian.
using System;
using System.Collections.Generic;
using System.Text;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class AfList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new AfListInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "TuneFrequency"); } }
            private UInt32 _ProgramIdentificationCode;
            public UInt32 ProgramIdentificationCode { get { return _ProgramIdentificationCode; } set { _ProgramIdentificationCode = FieldValue.Checked(value, 0xFFFF, "ProgramIdentificationCode"); } }
            private UInt32 _NumberOfAlternativeFrequencies;
            /// <summary>Setting the count grows AlternativeFrequencyListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfAlternativeFrequencies
            {
                get { return _NumberOfAlternativeFrequencies; }
                set
                {
                    _NumberOfAlternativeFrequencies = FieldValue.Checked(value, 0xFF, "NumberOfAlternativeFrequencies");
                    while (AlternativeFrequencyListList.Count < (int)_NumberOfAlternativeFrequencies) AlternativeFrequencyListList.Add(new AlternativeFrequencyListSubField());
                    while (AlternativeFrequencyListList.Count > (int)_NumberOfAlternativeFrequencies) AlternativeFrequencyListList.RemoveAt(AlternativeFrequencyListList.Count - 1);
                }
            }
            private readonly List<AlternativeFrequencyListSubField> _AlternativeFrequencyListList = new List<AlternativeFrequencyListSubField>();
            public List<AlternativeFrequencyListSubField> AlternativeFrequencyListList { get { return _AlternativeFrequencyListList; } }
        }
        public class AlternativeFrequencyListSubField
        {
            private UInt32 _AlternativeFrequency;
            public UInt32 AlternativeFrequency { get { return _AlternativeFrequency; } set { _AlternativeFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "AlternativeFrequency"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                AlternativeFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(AlternativeFrequency, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ProgramIdentificationCode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.NumberOfAlternativeFrequencies = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.AlternativeFrequencyListList.Count; i++) UserFields.AlternativeFrequencyListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TuneFrequency, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentificationCode, 16);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfAlternativeFrequencies, 8);
            foreach (var entry in UserFields.AlternativeFrequencyListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class AsyncEventControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForAsyncEventControl) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new AsyncEventControlInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ASYNC_EVENT_CONTROL); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _EventControlBitmask;
            public UInt32 EventControlBitmask { get { return _EventControlBitmask; } set { _EventControlBitmask = FieldValue.Checked(value, 0xFF, "EventControlBitmask"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.EventControlBitmask = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventControlBitmask, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CancelSearch : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForCancelSearch) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CancelSearchInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CANCEL_SEARCH); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ChipTestDcCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForChipTestDcCalibration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ChipTestDcCalibrationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_DC_CALIBRATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ChipTestProcessCal : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForChipTestProcessCal) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ChipTestProcessCalInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_PROCESS_CALIBRATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ChipTestRsbCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForChipTestRsbCalibration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ChipTestRsbCalibrationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_RSB_CALIBRATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ChipTestVcoBist : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForChipTestVcoBist) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ChipTestVcoBistInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_VCO_BIST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _VcoBistLow;
            public UInt32 VcoBistLow { get { return _VcoBistLow; } set { _VcoBistLow = FieldValue.Checked(value, 0xFF, "VcoBistLow"); } }
            private UInt32 _VcoBistHigh;
            public UInt32 VcoBistHigh { get { return _VcoBistHigh; } set { _VcoBistHigh = FieldValue.Checked(value, 0xFF, "VcoBistHigh"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.VcoBistLow = bitBuilder.RemoveBitsAsUint(8);
            UserFields.VcoBistHigh = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.VcoBistLow, 8);
            bitBuilder.AddBitsAsUint(UserFields.VcoBistHigh, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForAsyncEventControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForAsyncEventControlInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ASYNC_EVENT_CONTROL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ASYNC_EVENT_CONTROL)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForCancelSearch : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForCancelSearchInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CANCEL_SEARCH); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CANCEL_SEARCH)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForChipTestDcCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForChipTestDcCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_DC_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _DccLoI0;
            public UInt32 DccLoI0 { get { return _DccLoI0; } set { _DccLoI0 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI0"); } }
            private UInt32 _DccLoI1;
            public UInt32 DccLoI1 { get { return _DccLoI1; } set { _DccLoI1 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI1"); } }
            private UInt32 _DccLoI2;
            public UInt32 DccLoI2 { get { return _DccLoI2; } set { _DccLoI2 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI2"); } }
            private UInt32 _DccLoI3;
            public UInt32 DccLoI3 { get { return _DccLoI3; } set { _DccLoI3 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI3"); } }
            private UInt32 _DccLoQ0;
            public UInt32 DccLoQ0 { get { return _DccLoQ0; } set { _DccLoQ0 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ0"); } }
            private UInt32 _DccLoQ1;
            public UInt32 DccLoQ1 { get { return _DccLoQ1; } set { _DccLoQ1 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ1"); } }
            private UInt32 _DccLoQ2;
            public UInt32 DccLoQ2 { get { return _DccLoQ2; } set { _DccLoQ2 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ2"); } }
            private UInt32 _DccLoQ3;
            public UInt32 DccLoQ3 { get { return _DccLoQ3; } set { _DccLoQ3 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ3"); } }
            private UInt32 _DccHiI0;
            public UInt32 DccHiI0 { get { return _DccHiI0; } set { _DccHiI0 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI0"); } }
            private UInt32 _DccHiI1;
            public UInt32 DccHiI1 { get { return _DccHiI1; } set { _DccHiI1 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI1"); } }
            private UInt32 _DccHiI2;
            public UInt32 DccHiI2 { get { return _DccHiI2; } set { _DccHiI2 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI2"); } }
            private UInt32 _DccHiI3;
            public UInt32 DccHiI3 { get { return _DccHiI3; } set { _DccHiI3 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI3"); } }
            private UInt32 _DccHiQ0;
            public UInt32 DccHiQ0 { get { return _DccHiQ0; } set { _DccHiQ0 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ0"); } }
            private UInt32 _DccHiQ1;
            public UInt32 DccHiQ1 { get { return _DccHiQ1; } set { _DccHiQ1 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ1"); } }
            private UInt32 _DccHiQ2;
            public UInt32 DccHiQ2 { get { return _DccHiQ2; } set { _DccHiQ2 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ2"); } }
            private UInt32 _DccHiQ3;
            public UInt32 DccHiQ3 { get { return _DccHiQ3; } set { _DccHiQ3 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ3"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DccLoI0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_DC_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ3, 24);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForChipTestProcessCal : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForChipTestProcessCalInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_PROCESS_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _RcMom1;
            public UInt32 RcMom1 { get { return _RcMom1; } set { _RcMom1 = FieldValue.Checked(value, 0xFFFF, "RcMom1"); } }
            private UInt32 _RcMom2;
            public UInt32 RcMom2 { get { return _RcMom2; } set { _RcMom2 = FieldValue.Checked(value, 0xFFFF, "RcMom2"); } }
            private UInt32 _RcMosVar;
            public UInt32 RcMosVar { get { return _RcMosVar; } set { _RcMosVar = FieldValue.Checked(value, 0xFFFF, "RcMosVar"); } }
            private UInt32 _RcMosCap;
            public UInt32 RcMosCap { get { return _RcMosCap; } set { _RcMosCap = FieldValue.Checked(value, 0xFFFF, "RcMosCap"); } }
            private UInt32 _BbfCTuneG0;
            public UInt32 BbfCTuneG0 { get { return _BbfCTuneG0; } set { _BbfCTuneG0 = FieldValue.Checked(value, 0xFF, "BbfCTuneG0"); } }
            private UInt32 _BbfCTuneG1;
            public UInt32 BbfCTuneG1 { get { return _BbfCTuneG1; } set { _BbfCTuneG1 = FieldValue.Checked(value, 0xFF, "BbfCTuneG1"); } }
            private UInt32 _BbfCTuneG2;
            public UInt32 BbfCTuneG2 { get { return _BbfCTuneG2; } set { _BbfCTuneG2 = FieldValue.Checked(value, 0xFF, "BbfCTuneG2"); } }
            private UInt32 _BbfCTuneG3;
            public UInt32 BbfCTuneG3 { get { return _BbfCTuneG3; } set { _BbfCTuneG3 = FieldValue.Checked(value, 0xFF, "BbfCTuneG3"); } }
            private UInt32 _AdcCTune;
            public UInt32 AdcCTune { get { return _AdcCTune; } set { _AdcCTune = FieldValue.Checked(value, 0xFF, "AdcCTune"); } }
            private UInt32 _NotchR;
            public UInt32 NotchR { get { return _NotchR; } set { _NotchR = FieldValue.Checked(value, 0xFF, "NotchR"); } }
            private UInt32 _NotchC;
            public UInt32 NotchC { get { return _NotchC; } set { _NotchC = FieldValue.Checked(value, 0xFF, "NotchC"); } }
            private UInt32 _PllC1Rx;
            public UInt32 PllC1Rx { get { return _PllC1Rx; } set { _PllC1Rx = FieldValue.Checked(value, 0xFF, "PllC1Rx"); } }
            private UInt32 _PllC1Tx;
            public UInt32 PllC1Tx { get { return _PllC1Tx; } set { _PllC1Tx = FieldValue.Checked(value, 0xFF, "PllC1Tx"); } }
            private UInt32 _PllC2Rx;
            public UInt32 PllC2Rx { get { return _PllC2Rx; } set { _PllC2Rx = FieldValue.Checked(value, 0xFF, "PllC2Rx"); } }
            private UInt32 _PllC2Tx;
            public UInt32 PllC2Tx { get { return _PllC2Tx; } set { _PllC2Tx = FieldValue.Checked(value, 0xFF, "PllC2Tx"); } }
            private UInt32 _PllC3Rx;
            public UInt32 PllC3Rx { get { return _PllC3Rx; } set { _PllC3Rx = FieldValue.Checked(value, 0xFF, "PllC3Rx"); } }
            private UInt32 _PllC3Tx;
            public UInt32 PllC3Tx { get { return _PllC3Tx; } set { _PllC3Tx = FieldValue.Checked(value, 0xFF, "PllC3Tx"); } }
            private UInt32 _PllR1Rx;
            public UInt32 PllR1Rx { get { return _PllR1Rx; } set { _PllR1Rx = FieldValue.Checked(value, 0xFF, "PllR1Rx"); } }
            private UInt32 _PllR1Tx;
            public UInt32 PllR1Tx { get { return _PllR1Tx; } set { _PllR1Tx = FieldValue.Checked(value, 0xFF, "PllR1Tx"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RcMom1 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMom2 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMosVar = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMosCap = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.BbfCTuneG0 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG3 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AdcCTune = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotchR = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotchC = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC1Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC1Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC2Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC2Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC3Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC3Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllR1Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllR1Tx = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_PROCESS_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMom1, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMom2, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMosVar, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMosCap, 16);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG0, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG1, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG2, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG3, 8);
            bitBuilder.AddBitsAsUint(UserFields.AdcCTune, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchR, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchC, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC1Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC1Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC2Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC2Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC3Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC3Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllR1Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllR1Tx, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForChipTestRsbCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForChipTestRsbCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_RSB_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _IqA;
            public UInt32 IqA { get { return _IqA; } set { _IqA = FieldValue.Checked(value, 0xFFFF, "IqA"); } }
            private UInt32 _IqB;
            public UInt32 IqB { get { return _IqB; } set { _IqB = FieldValue.Checked(value, 0xFFFF, "IqB"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IqA = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.IqB = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_RSB_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.IqA, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.IqB, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForChipTestVcoBist : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForChipTestVcoBistInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_VCO_BIST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _CoarseVcoFa;
            public UInt32 CoarseVcoFa { get { return _CoarseVcoFa; } set { _CoarseVcoFa = FieldValue.Checked(value, 0xFFFF, "CoarseVcoFa"); } }
            private UInt32 _CoarseVcoFb;
            public UInt32 CoarseVcoFb { get { return _CoarseVcoFb; } set { _CoarseVcoFb = FieldValue.Checked(value, 0xFFFF, "CoarseVcoFb"); } }
            private UInt32 _CoarseVcoFc;
            public UInt32 CoarseVcoFc { get { return _CoarseVcoFc; } set { _CoarseVcoFc = FieldValue.Checked(value, 0xFFFF, "CoarseVcoFc"); } }
            private UInt32 _FineVcoFa;
            public UInt32 FineVcoFa { get { return _FineVcoFa; } set { _FineVcoFa = FieldValue.Checked(value, 0xFFFF, "FineVcoFa"); } }
            private UInt32 _FineVcoFb;
            public UInt32 FineVcoFb { get { return _FineVcoFb; } set { _FineVcoFb = FieldValue.Checked(value, 0xFFFF, "FineVcoFb"); } }
            private UInt32 _KvcoHigh;
            public UInt32 KvcoHigh { get { return _KvcoHigh; } set { _KvcoHigh = FieldValue.Checked(value, 0xFFFF, "KvcoHigh"); } }
            private UInt32 _KvcoLow;
            public UInt32 KvcoLow { get { return _KvcoLow; } set { _KvcoLow = FieldValue.Checked(value, 0xFFFF, "KvcoLow"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CoarseVcoFa = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.CoarseVcoFb = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.CoarseVcoFc = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.FineVcoFa = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.FineVcoFb = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.KvcoHigh = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.KvcoLow = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.CHIP_TEST_VCO_BIST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CoarseVcoFa, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CoarseVcoFb, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CoarseVcoFc, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.FineVcoFa, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.FineVcoFb, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.KvcoHigh, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.KvcoLow, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDefaultDataRead : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDefaultDataReadInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DEFAULT_DATA_READ); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (DataList.Count < (int)_DataLength) DataList.Add(0);
                    while (DataList.Count > (int)_DataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
            private UInt32 _ZeroPaddingLength;
            /// <summary>Setting the count grows ZeroPaddingList with new entries or trims it from the end.</summary>
            public UInt32 ZeroPaddingLength
            {
                get { return _ZeroPaddingLength; }
                set
                {
                    _ZeroPaddingLength = FieldValue.Checked(value, 0xFF, "ZeroPaddingLength");
                    while (ZeroPaddingList.Count < (int)_ZeroPaddingLength) ZeroPaddingList.Add(0);
                    while (ZeroPaddingList.Count > (int)_ZeroPaddingLength) ZeroPaddingList.RemoveAt(ZeroPaddingList.Count - 1);
                }
            }
            private readonly List<UInt32> _ZeroPaddingList = new List<UInt32>();
            public List<UInt32> ZeroPaddingList { get { return _ZeroPaddingList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ZeroPaddingLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ZeroPaddingList.Count; i++) UserFields.ZeroPaddingList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DEFAULT_DATA_READ)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            bitBuilder.AddBitsAsUint(UserFields.ZeroPaddingLength, 8);
            foreach (UInt32 element in UserFields.ZeroPaddingList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDefaultDataWrite : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDefaultDataWriteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DEFAULT_DATA_WRITE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DEFAULT_DATA_WRITE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDisableReceiver : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDisableReceiverInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DISABLE_RECEIVER); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DISABLE_RECEIVER)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDisableTransmitter : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDisableTransmitterInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DISABLE_TRANSMITTER); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DISABLE_TRANSMITTER)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDoDcCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDoDcCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _DccLoI0;
            public UInt32 DccLoI0 { get { return _DccLoI0; } set { _DccLoI0 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI0"); } }
            private UInt32 _DccLoI1;
            public UInt32 DccLoI1 { get { return _DccLoI1; } set { _DccLoI1 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI1"); } }
            private UInt32 _DccLoI2;
            public UInt32 DccLoI2 { get { return _DccLoI2; } set { _DccLoI2 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI2"); } }
            private UInt32 _DccLoI3;
            public UInt32 DccLoI3 { get { return _DccLoI3; } set { _DccLoI3 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI3"); } }
            private UInt32 _DccLoQ0;
            public UInt32 DccLoQ0 { get { return _DccLoQ0; } set { _DccLoQ0 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ0"); } }
            private UInt32 _DccLoQ1;
            public UInt32 DccLoQ1 { get { return _DccLoQ1; } set { _DccLoQ1 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ1"); } }
            private UInt32 _DccLoQ2;
            public UInt32 DccLoQ2 { get { return _DccLoQ2; } set { _DccLoQ2 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ2"); } }
            private UInt32 _DccLoQ3;
            public UInt32 DccLoQ3 { get { return _DccLoQ3; } set { _DccLoQ3 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ3"); } }
            private UInt32 _DccHiI0;
            public UInt32 DccHiI0 { get { return _DccHiI0; } set { _DccHiI0 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI0"); } }
            private UInt32 _DccHiI1;
            public UInt32 DccHiI1 { get { return _DccHiI1; } set { _DccHiI1 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI1"); } }
            private UInt32 _DccHiI2;
            public UInt32 DccHiI2 { get { return _DccHiI2; } set { _DccHiI2 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI2"); } }
            private UInt32 _DccHiI3;
            public UInt32 DccHiI3 { get { return _DccHiI3; } set { _DccHiI3 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI3"); } }
            private UInt32 _DccHiQ0;
            public UInt32 DccHiQ0 { get { return _DccHiQ0; } set { _DccHiQ0 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ0"); } }
            private UInt32 _DccHiQ1;
            public UInt32 DccHiQ1 { get { return _DccHiQ1; } set { _DccHiQ1 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ1"); } }
            private UInt32 _DccHiQ2;
            public UInt32 DccHiQ2 { get { return _DccHiQ2; } set { _DccHiQ2 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ2"); } }
            private UInt32 _DccHiQ3;
            public UInt32 DccHiQ3 { get { return _DccHiQ3; } set { _DccHiQ3 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ3"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DccLoI0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ3, 24);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDoProcessCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDoProcessCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _RcMom1;
            public UInt32 RcMom1 { get { return _RcMom1; } set { _RcMom1 = FieldValue.Checked(value, 0xFFFF, "RcMom1"); } }
            private UInt32 _RcMom2;
            public UInt32 RcMom2 { get { return _RcMom2; } set { _RcMom2 = FieldValue.Checked(value, 0xFFFF, "RcMom2"); } }
            private UInt32 _RcMosVar;
            public UInt32 RcMosVar { get { return _RcMosVar; } set { _RcMosVar = FieldValue.Checked(value, 0xFFFF, "RcMosVar"); } }
            private UInt32 _RcMosCap;
            public UInt32 RcMosCap { get { return _RcMosCap; } set { _RcMosCap = FieldValue.Checked(value, 0xFFFF, "RcMosCap"); } }
            private UInt32 _BbfCTuneG0;
            public UInt32 BbfCTuneG0 { get { return _BbfCTuneG0; } set { _BbfCTuneG0 = FieldValue.Checked(value, 0xFF, "BbfCTuneG0"); } }
            private UInt32 _BbfCTuneG1;
            public UInt32 BbfCTuneG1 { get { return _BbfCTuneG1; } set { _BbfCTuneG1 = FieldValue.Checked(value, 0xFF, "BbfCTuneG1"); } }
            private UInt32 _BbfCTuneG2;
            public UInt32 BbfCTuneG2 { get { return _BbfCTuneG2; } set { _BbfCTuneG2 = FieldValue.Checked(value, 0xFF, "BbfCTuneG2"); } }
            private UInt32 _BbfCTuneG3;
            public UInt32 BbfCTuneG3 { get { return _BbfCTuneG3; } set { _BbfCTuneG3 = FieldValue.Checked(value, 0xFF, "BbfCTuneG3"); } }
            private UInt32 _AdcCTune;
            public UInt32 AdcCTune { get { return _AdcCTune; } set { _AdcCTune = FieldValue.Checked(value, 0xFF, "AdcCTune"); } }
            private UInt32 _NotchR;
            public UInt32 NotchR { get { return _NotchR; } set { _NotchR = FieldValue.Checked(value, 0xFF, "NotchR"); } }
            private UInt32 _NotchC;
            public UInt32 NotchC { get { return _NotchC; } set { _NotchC = FieldValue.Checked(value, 0xFF, "NotchC"); } }
            private UInt32 _PllC1Rx;
            public UInt32 PllC1Rx { get { return _PllC1Rx; } set { _PllC1Rx = FieldValue.Checked(value, 0xFF, "PllC1Rx"); } }
            private UInt32 _PllC1Tx;
            public UInt32 PllC1Tx { get { return _PllC1Tx; } set { _PllC1Tx = FieldValue.Checked(value, 0xFF, "PllC1Tx"); } }
            private UInt32 _PllC2Rx;
            public UInt32 PllC2Rx { get { return _PllC2Rx; } set { _PllC2Rx = FieldValue.Checked(value, 0xFF, "PllC2Rx"); } }
            private UInt32 _PllC2Tx;
            public UInt32 PllC2Tx { get { return _PllC2Tx; } set { _PllC2Tx = FieldValue.Checked(value, 0xFF, "PllC2Tx"); } }
            private UInt32 _PllC3Rx;
            public UInt32 PllC3Rx { get { return _PllC3Rx; } set { _PllC3Rx = FieldValue.Checked(value, 0xFF, "PllC3Rx"); } }
            private UInt32 _PllC3Tx;
            public UInt32 PllC3Tx { get { return _PllC3Tx; } set { _PllC3Tx = FieldValue.Checked(value, 0xFF, "PllC3Tx"); } }
            private UInt32 _PllR1Rx;
            public UInt32 PllR1Rx { get { return _PllR1Rx; } set { _PllR1Rx = FieldValue.Checked(value, 0xFF, "PllR1Rx"); } }
            private UInt32 _PllR1Tx;
            public UInt32 PllR1Tx { get { return _PllR1Tx; } set { _PllR1Tx = FieldValue.Checked(value, 0xFF, "PllR1Tx"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RcMom1 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMom2 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMosVar = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMosCap = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.BbfCTuneG0 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG3 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AdcCTune = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotchR = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotchC = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC1Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC1Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC2Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC2Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC3Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC3Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllR1Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllR1Tx = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMom1, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMom2, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMosVar, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMosCap, 16);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG0, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG1, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG2, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG3, 8);
            bitBuilder.AddBitsAsUint(UserFields.AdcCTune, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchR, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchC, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC1Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC1Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC2Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC2Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC3Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC3Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllR1Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllR1Tx, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDoRsbCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDoRsbCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _IqA;
            public UInt32 IqA { get { return _IqA; } set { _IqA = FieldValue.Checked(value, 0xFFFF, "IqA"); } }
            private UInt32 _IqB;
            public UInt32 IqB { get { return _IqB; } set { _IqB = FieldValue.Checked(value, 0xFFFF, "IqB"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IqA = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.IqB = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.IqA, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.IqB, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForDoUndefinedCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForDoUndefinedCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForEnableNotchControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForEnableNotchControlInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_NOTCH_CONTROL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_NOTCH_CONTROL)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForEnableReceiver : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForEnableReceiverInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_RECEIVER); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0xFF, "Emphasis"); } }
            private UInt32 _ChannelSpacing;
            public UInt32 ChannelSpacing { get { return _ChannelSpacing; } set { _ChannelSpacing = FieldValue.Checked(value, 0xFF, "ChannelSpacing"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            private UInt32 _HighAndLowSideInjection;
            public UInt32 HighAndLowSideInjection { get { return _HighAndLowSideInjection; } set { _HighAndLowSideInjection = FieldValue.Checked(value, 0xFF, "HighAndLowSideInjection"); } }
            private UInt32 _BandLowLimit;
            public UInt32 BandLowLimit { get { return _BandLowLimit; } set { _BandLowLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandLowLimit"); } }
            private UInt32 _BandHighLimit;
            public UInt32 BandHighLimit { get { return _BandHighLimit; } set { _BandHighLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandHighLimit"); } }
            public enum ChannelSpacingEnum { InvalidChannelSpacingValue }
            public static class ChannelSpacingInfo
            {
                public static ChannelSpacingEnum ValueToChannelSpacing(UInt32 value)
                {
                    return ChannelSpacingEnum.InvalidChannelSpacingValue;
                }
                public static UInt32 ChannelSpacingToValue(ChannelSpacingEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ChannelSpacingToString(ChannelSpacingEnum enumItem)
                {
                    return "Invalid ChannelSpacing Value";
                }
                public static String ChannelSpacingToDescription() { return ""; }
            }
            public enum EmphasisEnum { InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return ""; }
            }
            public enum HighAndLowSideInjectionEnum { InvalidHighAndLowSideInjectionValue }
            public static class HighAndLowSideInjectionInfo
            {
                public static HighAndLowSideInjectionEnum ValueToHighAndLowSideInjection(UInt32 value)
                {
                    return HighAndLowSideInjectionEnum.InvalidHighAndLowSideInjectionValue;
                }
                public static UInt32 HighAndLowSideInjectionToValue(HighAndLowSideInjectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String HighAndLowSideInjectionToString(HighAndLowSideInjectionEnum enumItem)
                {
                    return "Invalid HighAndLowSideInjection Value";
                }
                public static String HighAndLowSideInjectionToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ChannelSpacing = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            UserFields.HighAndLowSideInjection = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BandLowLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BandHighLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_RECEIVER)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.ChannelSpacing, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            bitBuilder.AddBitsAsUint(UserFields.HighAndLowSideInjection, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandLowLimit, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandHighLimit, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForEnableTransmitter : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForEnableTransmitterInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_TRANSMITTER); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0xFF, "Emphasis"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            public enum EmphasisEnum { InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_TRANSMITTER)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForEnableWanAvoidanceControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForEnableWanAvoidanceControlInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_WAN_AVOIDANCE_CONTROL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_WAN_AVOIDANCE_CONTROL)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForFeaturesList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForFeaturesListInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.FEATURES_LIST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _FeatureMask;
            public UInt32 FeatureMask { get { return _FeatureMask; } set { _FeatureMask = FieldValue.Checked(value, 0xFFFFFFFF, "FeatureMask"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.FeatureMask = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.FEATURES_LIST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.FeatureMask, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetAlternativeRadioFrequencyList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetAlternativeRadioFrequencyListInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_ALTERNATIVE_RADIO_FREQUENCY_LIST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "TuneFrequency"); } }
            private UInt32 _ProgramIdentificationCode;
            public UInt32 ProgramIdentificationCode { get { return _ProgramIdentificationCode; } set { _ProgramIdentificationCode = FieldValue.Checked(value, 0xFFFF, "ProgramIdentificationCode"); } }
            private UInt32 _NumberOfAlternativeFrequencies;
            /// <summary>Setting the count grows AlternativeFrequencyListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfAlternativeFrequencies
            {
                get { return _NumberOfAlternativeFrequencies; }
                set
                {
                    _NumberOfAlternativeFrequencies = FieldValue.Checked(value, 0xFF, "NumberOfAlternativeFrequencies");
                    while (AlternativeFrequencyListList.Count < (int)_NumberOfAlternativeFrequencies) AlternativeFrequencyListList.Add(new AlternativeFrequencyListSubField());
                    while (AlternativeFrequencyListList.Count > (int)_NumberOfAlternativeFrequencies) AlternativeFrequencyListList.RemoveAt(AlternativeFrequencyListList.Count - 1);
                }
            }
            private readonly List<AlternativeFrequencyListSubField> _AlternativeFrequencyListList = new List<AlternativeFrequencyListSubField>();
            public List<AlternativeFrequencyListSubField> AlternativeFrequencyListList { get { return _AlternativeFrequencyListList; } }
        }
        public class AlternativeFrequencyListSubField
        {
            private UInt32 _AlternativeFrequency;
            public UInt32 AlternativeFrequency { get { return _AlternativeFrequency; } set { _AlternativeFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "AlternativeFrequency"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                AlternativeFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(AlternativeFrequency, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ProgramIdentificationCode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.NumberOfAlternativeFrequencies = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.AlternativeFrequencyListList.Count; i++) UserFields.AlternativeFrequencyListList[i].FromBitBuilder(ref bitBuilder);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_ALTERNATIVE_RADIO_FREQUENCY_LIST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TuneFrequency, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentificationCode, 16);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfAlternativeFrequencies, 8);
            foreach (var entry in UserFields.AlternativeFrequencyListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetBlend : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetBlendInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_BLEND); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _RampRateUp;
            public UInt32 RampRateUp { get { return _RampRateUp; } set { _RampRateUp = FieldValue.Checked(value, 0xFF, "RampRateUp"); } }
            private UInt32 _DebounceNumberOfSamplesUp;
            /// <summary>Setting the count grows BlendTableList with new entries or trims it from the end.</summary>
            public UInt32 DebounceNumberOfSamplesUp
            {
                get { return _DebounceNumberOfSamplesUp; }
                set
                {
                    _DebounceNumberOfSamplesUp = FieldValue.Checked(value, 0xFF, "DebounceNumberOfSamplesUp");
                    while (BlendTableList.Count < (int)_DebounceNumberOfSamplesUp) BlendTableList.Add(0);
                    while (BlendTableList.Count > (int)_DebounceNumberOfSamplesUp) BlendTableList.RemoveAt(BlendTableList.Count - 1);
                }
            }
            private UInt32 _DebounceIndexUp;
            public UInt32 DebounceIndexUp { get { return _DebounceIndexUp; } set { _DebounceIndexUp = FieldValue.Checked(value, 0xFF, "DebounceIndexUp"); } }
            private UInt32 _SinrIndexSkipStep;
            public UInt32 SinrIndexSkipStep { get { return _SinrIndexSkipStep; } set { _SinrIndexSkipStep = FieldValue.Checked(value, 0xFF, "SinrIndexSkipStep"); } }
            private UInt32 _SinrHigh;
            public UInt32 SinrHigh { get { return _SinrHigh; } set { _SinrHigh = FieldValue.Checked(value, 0xFF, "SinrHigh"); } }
            private UInt32 _RmssiHigh;
            public UInt32 RmssiHigh { get { return _RmssiHigh; } set { _RmssiHigh = FieldValue.Checked(value, 0xFF, "RmssiHigh"); } }
            private UInt32 _IndexHigh;
            public UInt32 IndexHigh { get { return _IndexHigh; } set { _IndexHigh = FieldValue.Checked(value, 0xFF, "IndexHigh"); } }
            private readonly List<UInt32> _BlendTableList = new List<UInt32>();
            public List<UInt32> BlendTableList { get { return _BlendTableList; } }
            public enum TypeEnum { InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    return TypeEnum.InvalidTypeValue;
                }
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    return "Invalid Type Value";
                }
                public static String TypeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Type = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RampRateUp = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DebounceNumberOfSamplesUp = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DebounceIndexUp = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SinrIndexSkipStep = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SinrHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RmssiHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IndexHigh = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.BlendTableList.Count; i++) UserFields.BlendTableList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_BLEND)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Type, 8);
            bitBuilder.AddBitsAsUint(UserFields.RampRateUp, 8);
            bitBuilder.AddBitsAsUint(UserFields.DebounceNumberOfSamplesUp, 8);
            bitBuilder.AddBitsAsUint(UserFields.DebounceIndexUp, 8);
            bitBuilder.AddBitsAsUint(UserFields.SinrIndexSkipStep, 8);
            bitBuilder.AddBitsAsUint(UserFields.SinrHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.RmssiHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.IndexHigh, 8);
            foreach (UInt32 element in UserFields.BlendTableList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetChannelDetectionThresholds : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetChannelDetectionThresholdsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_CHANNEL_DETECTION_THRESHOLDS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _AcquisitionThreshold;
            public UInt32 AcquisitionThreshold { get { return _AcquisitionThreshold; } set { _AcquisitionThreshold = FieldValue.Checked(value, 0xFF, "AcquisitionThreshold"); } }
            private UInt32 _NumberOfSamples;
            public UInt32 NumberOfSamples { get { return _NumberOfSamples; } set { _NumberOfSamples = FieldValue.Checked(value, 0xFF, "NumberOfSamples"); } }
            private UInt32 _InterferenceDetectorOutputThresholdLow;
            public UInt32 InterferenceDetectorOutputThresholdLow { get { return _InterferenceDetectorOutputThresholdLow; } set { _InterferenceDetectorOutputThresholdLow = FieldValue.Checked(value, 0xFF, "InterferenceDetectorOutputThresholdLow"); } }
            private UInt32 _InterferenceDetectorOutputThresholdHigh;
            public UInt32 InterferenceDetectorOutputThresholdHigh { get { return _InterferenceDetectorOutputThresholdHigh; } set { _InterferenceDetectorOutputThresholdHigh = FieldValue.Checked(value, 0xFF, "InterferenceDetectorOutputThresholdHigh"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AcquisitionThreshold = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfSamples = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorOutputThresholdLow = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorOutputThresholdHigh = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_CHANNEL_DETECTION_THRESHOLDS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.AcquisitionThreshold, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSamples, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorOutputThresholdLow, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorOutputThresholdHigh, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetHiLoInjection : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetHiLoInjectionInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_HI_LO_INJECTION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _FrequencyCount;
            public UInt32 FrequencyCount { get { return _FrequencyCount; } set { _FrequencyCount = FieldValue.Checked(value, 0xFF, "FrequencyCount"); } }
            private UInt32 _Frequency0;
            public UInt32 Frequency0 { get { return _Frequency0; } set { _Frequency0 = FieldValue.Checked(value, 0xFFFFFF, "Frequency0"); } }
            private UInt32 _InjectionSide0;
            public UInt32 InjectionSide0 { get { return _InjectionSide0; } set { _InjectionSide0 = FieldValue.Checked(value, 0xFF, "InjectionSide0"); } }
            private UInt32 _Frequency1;
            public UInt32 Frequency1 { get { return _Frequency1; } set { _Frequency1 = FieldValue.Checked(value, 0xFFFFFF, "Frequency1"); } }
            private UInt32 _InjectionSide1;
            public UInt32 InjectionSide1 { get { return _InjectionSide1; } set { _InjectionSide1 = FieldValue.Checked(value, 0xFF, "InjectionSide1"); } }
            private UInt32 _Frequency2;
            public UInt32 Frequency2 { get { return _Frequency2; } set { _Frequency2 = FieldValue.Checked(value, 0xFFFFFF, "Frequency2"); } }
            private UInt32 _InjectionSide2;
            public UInt32 InjectionSide2 { get { return _InjectionSide2; } set { _InjectionSide2 = FieldValue.Checked(value, 0xFF, "InjectionSide2"); } }
            private UInt32 _Frequency3;
            public UInt32 Frequency3 { get { return _Frequency3; } set { _Frequency3 = FieldValue.Checked(value, 0xFFFFFF, "Frequency3"); } }
            private UInt32 _InjectionSide3;
            public UInt32 InjectionSide3 { get { return _InjectionSide3; } set { _InjectionSide3 = FieldValue.Checked(value, 0xFF, "InjectionSide3"); } }
            private UInt32 _Frequency4;
            public UInt32 Frequency4 { get { return _Frequency4; } set { _Frequency4 = FieldValue.Checked(value, 0xFFFFFF, "Frequency4"); } }
            private UInt32 _InjectionSide4;
            public UInt32 InjectionSide4 { get { return _InjectionSide4; } set { _InjectionSide4 = FieldValue.Checked(value, 0xFF, "InjectionSide4"); } }
            private UInt32 _Frequency5;
            public UInt32 Frequency5 { get { return _Frequency5; } set { _Frequency5 = FieldValue.Checked(value, 0xFFFFFF, "Frequency5"); } }
            private UInt32 _InjectionSide5;
            public UInt32 InjectionSide5 { get { return _InjectionSide5; } set { _InjectionSide5 = FieldValue.Checked(value, 0xFF, "InjectionSide5"); } }
            private UInt32 _Frequency6;
            public UInt32 Frequency6 { get { return _Frequency6; } set { _Frequency6 = FieldValue.Checked(value, 0xFFFFFF, "Frequency6"); } }
            private UInt32 _InjectionSide6;
            public UInt32 InjectionSide6 { get { return _InjectionSide6; } set { _InjectionSide6 = FieldValue.Checked(value, 0xFF, "InjectionSide6"); } }
            private UInt32 _Frequency7;
            public UInt32 Frequency7 { get { return _Frequency7; } set { _Frequency7 = FieldValue.Checked(value, 0xFFFFFF, "Frequency7"); } }
            private UInt32 _InjectionSide7;
            public UInt32 InjectionSide7 { get { return _InjectionSide7; } set { _InjectionSide7 = FieldValue.Checked(value, 0xFF, "InjectionSide7"); } }
            private UInt32 _Frequency8;
            public UInt32 Frequency8 { get { return _Frequency8; } set { _Frequency8 = FieldValue.Checked(value, 0xFFFFFF, "Frequency8"); } }
            private UInt32 _InjectionSide8;
            public UInt32 InjectionSide8 { get { return _InjectionSide8; } set { _InjectionSide8 = FieldValue.Checked(value, 0xFF, "InjectionSide8"); } }
            private UInt32 _Frequency9;
            public UInt32 Frequency9 { get { return _Frequency9; } set { _Frequency9 = FieldValue.Checked(value, 0xFFFFFF, "Frequency9"); } }
            private UInt32 _InjectionSide9;
            public UInt32 InjectionSide9 { get { return _InjectionSide9; } set { _InjectionSide9 = FieldValue.Checked(value, 0xFF, "InjectionSide9"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.FrequencyCount = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide0 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide3 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency4 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide4 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency5 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide5 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency6 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide6 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency7 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide7 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency8 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide8 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency9 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide9 = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_HI_LO_INJECTION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.FrequencyCount, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency0, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency1, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide1, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency2, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide2, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency3, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide3, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency4, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide4, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency5, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide5, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency6, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide6, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency7, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide7, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency8, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide8, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency9, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide9, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetLogConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetLogConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_LOG_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Log;
            public UInt32 Log { get { return _Log; } set { _Log = FieldValue.Checked(value, 0xFF, "Log"); } }
            private UInt32 _LogAudio;
            public UInt32 LogAudio { get { return _LogAudio; } set { _LogAudio = FieldValue.Checked(value, 0xFF, "LogAudio"); } }
            public enum LogEnum { InvalidLogValue }
            public static class LogInfo
            {
                public static LogEnum ValueToLog(UInt32 value)
                {
                    return LogEnum.InvalidLogValue;
                }
                public static UInt32 LogToValue(LogEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LogToString(LogEnum enumItem)
                {
                    return "Invalid Log Value";
                }
                public static String LogToDescription() { return ""; }
            }
            public enum LogAudioEnum { InvalidLogAudioValue }
            public static class LogAudioInfo
            {
                public static LogAudioEnum ValueToLogAudio(UInt32 value)
                {
                    return LogAudioEnum.InvalidLogAudioValue;
                }
                public static UInt32 LogAudioToValue(LogAudioEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LogAudioToString(LogAudioEnum enumItem)
                {
                    return "Invalid LogAudio Value";
                }
                public static String LogAudioToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Log = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LogAudio = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_LOG_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Log, 8);
            bitBuilder.AddBitsAsUint(UserFields.LogAudio, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetProgramServiceInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_PROGRAM_SERVICE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _TrafficProgramCodeFlag;
            public UInt32 TrafficProgramCodeFlag { get { return _TrafficProgramCodeFlag; } set { _TrafficProgramCodeFlag = FieldValue.Checked(value, 0xFF, "TrafficProgramCodeFlag"); } }
            private UInt32 _TrafficAnnouncementCodeFlag;
            public UInt32 TrafficAnnouncementCodeFlag { get { return _TrafficAnnouncementCodeFlag; } set { _TrafficAnnouncementCodeFlag = FieldValue.Checked(value, 0xFF, "TrafficAnnouncementCodeFlag"); } }
            private UInt32 _MusicSpeechSwitchCodeFlag;
            public UInt32 MusicSpeechSwitchCodeFlag { get { return _MusicSpeechSwitchCodeFlag; } set { _MusicSpeechSwitchCodeFlag = FieldValue.Checked(value, 0xFF, "MusicSpeechSwitchCodeFlag"); } }
            private UInt32 _DecoderIdentificationCodeFlag;
            public UInt32 DecoderIdentificationCodeFlag { get { return _DecoderIdentificationCodeFlag; } set { _DecoderIdentificationCodeFlag = FieldValue.Checked(value, 0xFF, "DecoderIdentificationCodeFlag"); } }
            private UInt32 _NumberOfValidProgramServiceStrings;
            /// <summary>Setting the count grows ProgramServiceNameList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfValidProgramServiceStrings
            {
                get { return _NumberOfValidProgramServiceStrings; }
                set
                {
                    _NumberOfValidProgramServiceStrings = FieldValue.Checked(value, 0xFF, "NumberOfValidProgramServiceStrings");
                    while (ProgramServiceNameList.Count < (int)_NumberOfValidProgramServiceStrings) ProgramServiceNameList.Add(new ProgramServiceNameSubField());
                    while (ProgramServiceNameList.Count > (int)_NumberOfValidProgramServiceStrings) ProgramServiceNameList.RemoveAt(ProgramServiceNameList.Count - 1);
                }
            }
            private readonly List<ProgramServiceNameSubField> _ProgramServiceNameList = new List<ProgramServiceNameSubField>();
            public List<ProgramServiceNameSubField> ProgramServiceNameList { get { return _ProgramServiceNameList; } }
            public enum DecoderIdentificationCodeFlagEnum { InvalidDecoderIdentificationCodeFlagValue }
            public static class DecoderIdentificationCodeFlagInfo
            {
                public static DecoderIdentificationCodeFlagEnum ValueToDecoderIdentificationCodeFlag(UInt32 value)
                {
                    return DecoderIdentificationCodeFlagEnum.InvalidDecoderIdentificationCodeFlagValue;
                }
                public static UInt32 DecoderIdentificationCodeFlagToValue(DecoderIdentificationCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String DecoderIdentificationCodeFlagToString(DecoderIdentificationCodeFlagEnum enumItem)
                {
                    return "Invalid DecoderIdentificationCodeFlag Value";
                }
                public static String DecoderIdentificationCodeFlagToDescription() { return ""; }
            }
            public enum MusicSpeechSwitchCodeFlagEnum { InvalidMusicSpeechSwitchCodeFlagValue }
            public static class MusicSpeechSwitchCodeFlagInfo
            {
                public static MusicSpeechSwitchCodeFlagEnum ValueToMusicSpeechSwitchCodeFlag(UInt32 value)
                {
                    return MusicSpeechSwitchCodeFlagEnum.InvalidMusicSpeechSwitchCodeFlagValue;
                }
                public static UInt32 MusicSpeechSwitchCodeFlagToValue(MusicSpeechSwitchCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String MusicSpeechSwitchCodeFlagToString(MusicSpeechSwitchCodeFlagEnum enumItem)
                {
                    return "Invalid MusicSpeechSwitchCodeFlag Value";
                }
                public static String MusicSpeechSwitchCodeFlagToDescription() { return ""; }
            }
            public enum TrafficAnnouncementCodeFlagEnum { InvalidTrafficAnnouncementCodeFlagValue }
            public static class TrafficAnnouncementCodeFlagInfo
            {
                public static TrafficAnnouncementCodeFlagEnum ValueToTrafficAnnouncementCodeFlag(UInt32 value)
                {
                    return TrafficAnnouncementCodeFlagEnum.InvalidTrafficAnnouncementCodeFlagValue;
                }
                public static UInt32 TrafficAnnouncementCodeFlagToValue(TrafficAnnouncementCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TrafficAnnouncementCodeFlagToString(TrafficAnnouncementCodeFlagEnum enumItem)
                {
                    return "Invalid TrafficAnnouncementCodeFlag Value";
                }
                public static String TrafficAnnouncementCodeFlagToDescription() { return ""; }
            }
            public enum TrafficProgramCodeFlagEnum { InvalidTrafficProgramCodeFlagValue }
            public static class TrafficProgramCodeFlagInfo
            {
                public static TrafficProgramCodeFlagEnum ValueToTrafficProgramCodeFlag(UInt32 value)
                {
                    return TrafficProgramCodeFlagEnum.InvalidTrafficProgramCodeFlagValue;
                }
                public static UInt32 TrafficProgramCodeFlagToValue(TrafficProgramCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TrafficProgramCodeFlagToString(TrafficProgramCodeFlagEnum enumItem)
                {
                    return "Invalid TrafficProgramCodeFlag Value";
                }
                public static String TrafficProgramCodeFlagToDescription() { return ""; }
            }
        }
        public class ProgramServiceNameSubField
        {
            public UInt64 NameString { get; set; }
            private UInt32 _NullTerminator;
            public UInt32 NullTerminator { get { return _NullTerminator; } set { _NullTerminator = FieldValue.Checked(value, 0xFF, "NullTerminator"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                NameString = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
                NullTerminator = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUlongLittleEndian(NameString, 64);
                bitBuilder.AddBitsAsUint(NullTerminator, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TrafficProgramCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TrafficAnnouncementCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MusicSpeechSwitchCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DecoderIdentificationCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfValidProgramServiceStrings = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ProgramServiceNameList.Count; i++) UserFields.ProgramServiceNameList[i].FromBitBuilder(ref bitBuilder);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_PROGRAM_SERVICE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgramCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.TrafficAnnouncementCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.MusicSpeechSwitchCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.DecoderIdentificationCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfValidProgramServiceStrings, 8);
            foreach (var entry in UserFields.ProgramServiceNameList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetRadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetRadioTextInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_RADIO_TEXT); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _TrafficProgramCodeFlag;
            public UInt32 TrafficProgramCodeFlag { get { return _TrafficProgramCodeFlag; } set { _TrafficProgramCodeFlag = FieldValue.Checked(value, 0xFF, "TrafficProgramCodeFlag"); } }
            private UInt32 _TextABFlag;
            public UInt32 TextABFlag { get { return _TextABFlag; } set { _TextABFlag = FieldValue.Checked(value, 0xFF, "TextABFlag"); } }
            private UInt32 _RadioTextLength;
            /// <summary>Setting the count grows RadioTextList with new entries or trims it from the end.</summary>
            public UInt32 RadioTextLength
            {
                get { return _RadioTextLength; }
                set
                {
                    _RadioTextLength = FieldValue.Checked(value, 0xFF, "RadioTextLength");
                    while (RadioTextList.Count < (int)_RadioTextLength) RadioTextList.Add(0);
                    while (RadioTextList.Count > (int)_RadioTextLength) RadioTextList.RemoveAt(RadioTextList.Count - 1);
                }
            }
            private readonly List<UInt32> _RadioTextList = new List<UInt32>();
            public List<UInt32> RadioTextList { get { return _RadioTextList; } }
            public enum TextABFlagEnum { InvalidTextABFlagValue }
            public static class TextABFlagInfo
            {
                public static TextABFlagEnum ValueToTextABFlag(UInt32 value)
                {
                    return TextABFlagEnum.InvalidTextABFlagValue;
                }
                public static UInt32 TextABFlagToValue(TextABFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TextABFlagToString(TextABFlagEnum enumItem)
                {
                    return "Invalid TextABFlag Value";
                }
                public static String TextABFlagToDescription() { return ""; }
            }
            public enum TrafficProgramCodeFlagEnum { InvalidTrafficProgramCodeFlagValue }
            public static class TrafficProgramCodeFlagInfo
            {
                public static TrafficProgramCodeFlagEnum ValueToTrafficProgramCodeFlag(UInt32 value)
                {
                    return TrafficProgramCodeFlagEnum.InvalidTrafficProgramCodeFlagValue;
                }
                public static UInt32 TrafficProgramCodeFlagToValue(TrafficProgramCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TrafficProgramCodeFlagToString(TrafficProgramCodeFlagEnum enumItem)
                {
                    return "Invalid TrafficProgramCodeFlag Value";
                }
                public static String TrafficProgramCodeFlagToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TrafficProgramCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TextABFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RadioTextLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RadioTextList.Count; i++) UserFields.RadioTextList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_RADIO_TEXT)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgramCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.TextABFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.RadioTextLength, 8);
            foreach (UInt32 element in UserFields.RadioTextList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetReceiverConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetReceiverConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_RECEIVER_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0xFF, "Emphasis"); } }
            private UInt32 _ChannelSpacing;
            public UInt32 ChannelSpacing { get { return _ChannelSpacing; } set { _ChannelSpacing = FieldValue.Checked(value, 0xFF, "ChannelSpacing"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            private UInt32 _HighAndLowSideInjection;
            public UInt32 HighAndLowSideInjection { get { return _HighAndLowSideInjection; } set { _HighAndLowSideInjection = FieldValue.Checked(value, 0xFF, "HighAndLowSideInjection"); } }
            private UInt32 _BandLowLimit;
            public UInt32 BandLowLimit { get { return _BandLowLimit; } set { _BandLowLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandLowLimit"); } }
            private UInt32 _BandHighLimit;
            public UInt32 BandHighLimit { get { return _BandHighLimit; } set { _BandHighLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandHighLimit"); } }
            public enum ChannelSpacingEnum { InvalidChannelSpacingValue }
            public static class ChannelSpacingInfo
            {
                public static ChannelSpacingEnum ValueToChannelSpacing(UInt32 value)
                {
                    return ChannelSpacingEnum.InvalidChannelSpacingValue;
                }
                public static UInt32 ChannelSpacingToValue(ChannelSpacingEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ChannelSpacingToString(ChannelSpacingEnum enumItem)
                {
                    return "Invalid ChannelSpacing Value";
                }
                public static String ChannelSpacingToDescription() { return ""; }
            }
            public enum EmphasisEnum { InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return ""; }
            }
            public enum HighAndLowSideInjectionEnum { InvalidHighAndLowSideInjectionValue }
            public static class HighAndLowSideInjectionInfo
            {
                public static HighAndLowSideInjectionEnum ValueToHighAndLowSideInjection(UInt32 value)
                {
                    return HighAndLowSideInjectionEnum.InvalidHighAndLowSideInjectionValue;
                }
                public static UInt32 HighAndLowSideInjectionToValue(HighAndLowSideInjectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String HighAndLowSideInjectionToString(HighAndLowSideInjectionEnum enumItem)
                {
                    return "Invalid HighAndLowSideInjection Value";
                }
                public static String HighAndLowSideInjectionToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ChannelSpacing = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            UserFields.HighAndLowSideInjection = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BandLowLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BandHighLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_RECEIVER_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.ChannelSpacing, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            bitBuilder.AddBitsAsUint(UserFields.HighAndLowSideInjection, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandLowLimit, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandHighLimit, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetSignalThreshold : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetSignalThresholdInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SIGNAL_THRESHOLD); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _SignalThreshold;
            public UInt32 SignalThreshold { get { return _SignalThreshold; } set { _SignalThreshold = FieldValue.Checked(value, 0xFF, "SignalThreshold"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SignalThreshold = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SIGNAL_THRESHOLD)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.SignalThreshold, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetSoftMute : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetSoftMuteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SOFT_MUTE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            /// <summary>Setting the count grows SoftMuteTableList with new entries or trims it from the end.</summary>
            public UInt32 NumHciCommandPackets
            {
                get { return _NumHciCommandPackets; }
                set
                {
                    _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets");
                    while (SoftMuteTableList.Count < (int)_NumHciCommandPackets) SoftMuteTableList.Add(0);
                    while (SoftMuteTableList.Count > (int)_NumHciCommandPackets) SoftMuteTableList.RemoveAt(SoftMuteTableList.Count - 1);
                }
            }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _RampRate;
            public UInt32 RampRate { get { return _RampRate; } set { _RampRate = FieldValue.Checked(value, 0xFF, "RampRate"); } }
            private UInt32 _SinrHigh;
            public UInt32 SinrHigh { get { return _SinrHigh; } set { _SinrHigh = FieldValue.Checked(value, 0xFF, "SinrHigh"); } }
            private UInt32 _RmssiHigh;
            public UInt32 RmssiHigh { get { return _RmssiHigh; } set { _RmssiHigh = FieldValue.Checked(value, 0xFF, "RmssiHigh"); } }
            private UInt32 _IndexHigh;
            public UInt32 IndexHigh { get { return _IndexHigh; } set { _IndexHigh = FieldValue.Checked(value, 0xFF, "IndexHigh"); } }
            private readonly List<UInt32> _SoftMuteTableList = new List<UInt32>();
            public List<UInt32> SoftMuteTableList { get { return _SoftMuteTableList; } }
            public enum TypeEnum { InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    return TypeEnum.InvalidTypeValue;
                }
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    return "Invalid Type Value";
                }
                public static String TypeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Type = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RampRate = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SinrHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RmssiHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IndexHigh = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.SoftMuteTableList.Count; i++) UserFields.SoftMuteTableList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SOFT_MUTE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Type, 8);
            bitBuilder.AddBitsAsUint(UserFields.RampRate, 8);
            bitBuilder.AddBitsAsUint(UserFields.SinrHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.RmssiHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.IndexHigh, 8);
            foreach (UInt32 element in UserFields.SoftMuteTableList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetSpurFilteringEntry : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetSpurFilteringEntryInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SPUR_FILTERING_ENTRY); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _SpurFrequency;
            public UInt32 SpurFrequency { get { return _SpurFrequency; } set { _SpurFrequency = FieldValue.Checked(value, 0xFFFFFF, "SpurFrequency"); } }
            private UInt32 _NumberOfSpursToTrack;
            public UInt32 NumberOfSpursToTrack { get { return _NumberOfSpursToTrack; } set { _NumberOfSpursToTrack = FieldValue.Checked(value, 0xFF, "NumberOfSpursToTrack"); } }
            private UInt32 _Spur0Entry;
            public UInt32 Spur0Entry { get { return _Spur0Entry; } set { _Spur0Entry = FieldValue.Checked(value, 0xFFFFFFFF, "Spur0Entry"); } }
            private UInt32 _Spur1Entry;
            public UInt32 Spur1Entry { get { return _Spur1Entry; } set { _Spur1Entry = FieldValue.Checked(value, 0xFFFFFFFF, "Spur1Entry"); } }
            private UInt32 _Spur2Entry;
            public UInt32 Spur2Entry { get { return _Spur2Entry; } set { _Spur2Entry = FieldValue.Checked(value, 0xFFFFFFFF, "Spur2Entry"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SpurFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.NumberOfSpursToTrack = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Spur0Entry = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Spur1Entry = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Spur2Entry = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SPUR_FILTERING_ENTRY)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.SpurFrequency, 24);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSpursToTrack, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Spur0Entry, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Spur1Entry, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Spur2Entry, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetStationParameters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetStationParametersInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_STATION_PARAMETERS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _FrequencyTuned;
            public UInt32 FrequencyTuned { get { return _FrequencyTuned; } set { _FrequencyTuned = FieldValue.Checked(value, 0xFFFFFFFF, "FrequencyTuned"); } }
            private UInt32 _ServiceAvailable;
            public UInt32 ServiceAvailable { get { return _ServiceAvailable; } set { _ServiceAvailable = FieldValue.Checked(value, 0xFF, "ServiceAvailable"); } }
            private UInt32 _Rssi;
            public UInt32 Rssi { get { return _Rssi; } set { _Rssi = FieldValue.Checked(value, 0xFF, "Rssi"); } }
            private UInt32 _StereoProgram;
            public UInt32 StereoProgram { get { return _StereoProgram; } set { _StereoProgram = FieldValue.Checked(value, 0xFF, "StereoProgram"); } }
            private UInt32 _RdsSyncStatus;
            public UInt32 RdsSyncStatus { get { return _RdsSyncStatus; } set { _RdsSyncStatus = FieldValue.Checked(value, 0xFF, "RdsSyncStatus"); } }
            private UInt32 _MuteMode;
            public UInt32 MuteMode { get { return _MuteMode; } set { _MuteMode = FieldValue.Checked(value, 0xFF, "MuteMode"); } }
            private UInt32 _Sinr;
            public UInt32 Sinr { get { return _Sinr; } set { _Sinr = FieldValue.Checked(value, 0xFF, "Sinr"); } }
            private UInt32 _InterferenceDetectorThreshold;
            public UInt32 InterferenceDetectorThreshold { get { return _InterferenceDetectorThreshold; } set { _InterferenceDetectorThreshold = FieldValue.Checked(value, 0xFF, "InterferenceDetectorThreshold"); } }
            public enum RdsSyncStatusEnum { InvalidRdsSyncStatusValue }
            public static class RdsSyncStatusInfo
            {
                public static RdsSyncStatusEnum ValueToRdsSyncStatus(UInt32 value)
                {
                    return RdsSyncStatusEnum.InvalidRdsSyncStatusValue;
                }
                public static UInt32 RdsSyncStatusToValue(RdsSyncStatusEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsSyncStatusToString(RdsSyncStatusEnum enumItem)
                {
                    return "Invalid RdsSyncStatus Value";
                }
                public static String RdsSyncStatusToDescription() { return ""; }
            }
            public enum ServiceAvailableEnum { InvalidServiceAvailableValue }
            public static class ServiceAvailableInfo
            {
                public static ServiceAvailableEnum ValueToServiceAvailable(UInt32 value)
                {
                    return ServiceAvailableEnum.InvalidServiceAvailableValue;
                }
                public static UInt32 ServiceAvailableToValue(ServiceAvailableEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ServiceAvailableToString(ServiceAvailableEnum enumItem)
                {
                    return "Invalid ServiceAvailable Value";
                }
                public static String ServiceAvailableToDescription() { return ""; }
            }
            public enum StereoProgramEnum { InvalidStereoProgramValue }
            public static class StereoProgramInfo
            {
                public static StereoProgramEnum ValueToStereoProgram(UInt32 value)
                {
                    return StereoProgramEnum.InvalidStereoProgramValue;
                }
                public static UInt32 StereoProgramToValue(StereoProgramEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String StereoProgramToString(StereoProgramEnum enumItem)
                {
                    return "Invalid StereoProgram Value";
                }
                public static String StereoProgramToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.FrequencyTuned = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ServiceAvailable = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Rssi = bitBuilder.RemoveBitsAsUint(8);
            UserFields.StereoProgram = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsSyncStatus = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MuteMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Sinr = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorThreshold = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_STATION_PARAMETERS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.FrequencyTuned, 32);
            bitBuilder.AddBitsAsUint(UserFields.ServiceAvailable, 8);
            bitBuilder.AddBitsAsUint(UserFields.Rssi, 8);
            bitBuilder.AddBitsAsUint(UserFields.StereoProgram, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsSyncStatus, 8);
            bitBuilder.AddBitsAsUint(UserFields.MuteMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Sinr, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorThreshold, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetStationsInternalDebugParameters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetStationsInternalDebugParametersInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_STATIONS_INTERNAL_DEBUG_PARAMETERS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Blend;
            public UInt32 Blend { get { return _Blend; } set { _Blend = FieldValue.Checked(value, 0xFF, "Blend"); } }
            private UInt32 _SoftMute;
            public UInt32 SoftMute { get { return _SoftMute; } set { _SoftMute = FieldValue.Checked(value, 0xFF, "SoftMute"); } }
            private UInt32 _InterferenceBlend;
            public UInt32 InterferenceBlend { get { return _InterferenceBlend; } set { _InterferenceBlend = FieldValue.Checked(value, 0xFF, "InterferenceBlend"); } }
            private UInt32 _InterferenceSoftMute;
            public UInt32 InterferenceSoftMute { get { return _InterferenceSoftMute; } set { _InterferenceSoftMute = FieldValue.Checked(value, 0xFF, "InterferenceSoftMute"); } }
            private UInt32 _PilotPll;
            public UInt32 PilotPll { get { return _PilotPll; } set { _PilotPll = FieldValue.Checked(value, 0xFF, "PilotPll"); } }
            private UInt32 _InterferenceToCarrierRatio;
            public UInt32 InterferenceToCarrierRatio { get { return _InterferenceToCarrierRatio; } set { _InterferenceToCarrierRatio = FieldValue.Checked(value, 0xFF, "InterferenceToCarrierRatio"); } }
            private UInt32 _InterferenceDetectorOut;
            public UInt32 InterferenceDetectorOut { get { return _InterferenceDetectorOut; } set { _InterferenceDetectorOut = FieldValue.Checked(value, 0xFF, "InterferenceDetectorOut"); } }
            public enum BlendEnum { InvalidBlendValue }
            public static class BlendInfo
            {
                public static BlendEnum ValueToBlend(UInt32 value)
                {
                    return BlendEnum.InvalidBlendValue;
                }
                public static UInt32 BlendToValue(BlendEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String BlendToString(BlendEnum enumItem)
                {
                    return "Invalid Blend Value";
                }
                public static String BlendToDescription() { return ""; }
            }
            public enum InterferenceBlendEnum { InvalidInterferenceBlendValue }
            public static class InterferenceBlendInfo
            {
                public static InterferenceBlendEnum ValueToInterferenceBlend(UInt32 value)
                {
                    return InterferenceBlendEnum.InvalidInterferenceBlendValue;
                }
                public static UInt32 InterferenceBlendToValue(InterferenceBlendEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String InterferenceBlendToString(InterferenceBlendEnum enumItem)
                {
                    return "Invalid InterferenceBlend Value";
                }
                public static String InterferenceBlendToDescription() { return ""; }
            }
            public enum InterferenceSoftMuteEnum { InvalidInterferenceSoftMuteValue }
            public static class InterferenceSoftMuteInfo
            {
                public static InterferenceSoftMuteEnum ValueToInterferenceSoftMute(UInt32 value)
                {
                    return InterferenceSoftMuteEnum.InvalidInterferenceSoftMuteValue;
                }
                public static UInt32 InterferenceSoftMuteToValue(InterferenceSoftMuteEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String InterferenceSoftMuteToString(InterferenceSoftMuteEnum enumItem)
                {
                    return "Invalid InterferenceSoftMute Value";
                }
                public static String InterferenceSoftMuteToDescription() { return ""; }
            }
            public enum PilotPllEnum { InvalidPilotPllValue }
            public static class PilotPllInfo
            {
                public static PilotPllEnum ValueToPilotPll(UInt32 value)
                {
                    return PilotPllEnum.InvalidPilotPllValue;
                }
                public static UInt32 PilotPllToValue(PilotPllEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String PilotPllToString(PilotPllEnum enumItem)
                {
                    return "Invalid PilotPll Value";
                }
                public static String PilotPllToDescription() { return ""; }
            }
            public enum SoftMuteEnum { InvalidSoftMuteValue }
            public static class SoftMuteInfo
            {
                public static SoftMuteEnum ValueToSoftMute(UInt32 value)
                {
                    return SoftMuteEnum.InvalidSoftMuteValue;
                }
                public static UInt32 SoftMuteToValue(SoftMuteEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SoftMuteToString(SoftMuteEnum enumItem)
                {
                    return "Invalid SoftMute Value";
                }
                public static String SoftMuteToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Blend = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SoftMute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceBlend = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceSoftMute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PilotPll = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceToCarrierRatio = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorOut = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_STATIONS_INTERNAL_DEBUG_PARAMETERS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Blend, 8);
            bitBuilder.AddBitsAsUint(UserFields.SoftMute, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceBlend, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceSoftMute, 8);
            bitBuilder.AddBitsAsUint(UserFields.PilotPll, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceToCarrierRatio, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorOut, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGetTransmitterConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGetTransmitterConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_TRANSMITTER_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0xFF, "Emphasis"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            private UInt32 _BandLowLimit;
            public UInt32 BandLowLimit { get { return _BandLowLimit; } set { _BandLowLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandLowLimit"); } }
            private UInt32 _BandHighLimit;
            public UInt32 BandHighLimit { get { return _BandHighLimit; } set { _BandHighLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandHighLimit"); } }
            public enum EmphasisEnum { InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BandLowLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BandHighLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_TRANSMITTER_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandLowLimit, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandHighLimit, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForGpioConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForGpioConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GPIO_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GPIO_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForLowPassFilterControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForLowPassFilterControlInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.LOW_PASS_FILTER_CONTROL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.LOW_PASS_FILTER_CONTROL)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForMultiPokeWords : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForMultiPokeWordsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.MULTI_POKE_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.MULTI_POKE_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForNop : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForNopInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.NOP); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.NOP)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForNopBt : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForNopBtInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.NOP); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.NOP)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForPeek : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForPeekInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfAddressesRead;
            /// <summary>Setting the count grows DataListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfAddressesRead
            {
                get { return _NumberOfAddressesRead; }
                set
                {
                    _NumberOfAddressesRead = FieldValue.Checked(value, 0xFF, "NumberOfAddressesRead");
                    while (DataListList.Count < (int)_NumberOfAddressesRead) DataListList.Add(new DataListSubField());
                    while (DataListList.Count > (int)_NumberOfAddressesRead) DataListList.RemoveAt(DataListList.Count - 1);
                }
            }
            private readonly List<DataListSubField> _DataListList = new List<DataListSubField>();
            public List<DataListSubField> DataListList { get { return _DataListList; } }
        }
        public class DataListSubField
        {
            private UInt32 _ReadData;
            public UInt32 ReadData { get { return _ReadData; } set { _ReadData = FieldValue.Checked(value, 0xFFFFFFFF, "ReadData"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                ReadData = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(ReadData, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfAddressesRead = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataListList.Count; i++) UserFields.DataListList[i].FromBitBuilder(ref bitBuilder);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfAddressesRead, 8);
            foreach (var entry in UserFields.DataListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForPeekByte : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForPeekByteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _ReturnDataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 ReturnDataLength
            {
                get { return _ReturnDataLength; }
                set
                {
                    _ReturnDataLength = FieldValue.Checked(value, 0xFF, "ReturnDataLength");
                    while (DataList.Count < (int)_ReturnDataLength) DataList.Add(0);
                    while (DataList.Count > (int)_ReturnDataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ReturnDataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.ReturnDataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForPeekWord : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForPeekWordInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _ReturnDataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 ReturnDataLength
            {
                get { return _ReturnDataLength; }
                set
                {
                    _ReturnDataLength = FieldValue.Checked(value, 0xFF, "ReturnDataLength");
                    while (DataList.Count < (int)_ReturnDataLength) DataList.Add(0);
                    while (DataList.Count > (int)_ReturnDataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ReturnDataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.ReturnDataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForPinConnectivityTest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForPinConnectivityTestInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PIN_CONNECTIVITY_TEST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfTestsDone;
            /// <summary>Setting the count grows TestResultsList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfTestsDone
            {
                get { return _NumberOfTestsDone; }
                set
                {
                    _NumberOfTestsDone = FieldValue.Checked(value, 0xFF, "NumberOfTestsDone");
                    while (TestResultsList.Count < (int)_NumberOfTestsDone) TestResultsList.Add(new TestResultsSubField());
                    while (TestResultsList.Count > (int)_NumberOfTestsDone) TestResultsList.RemoveAt(TestResultsList.Count - 1);
                }
            }
            private readonly List<TestResultsSubField> _TestResultsList = new List<TestResultsSubField>();
            public List<TestResultsSubField> TestResultsList { get { return _TestResultsList; } }
        }
        public class TestResultsSubField
        {
            private UInt32 _TestModuleId;
            public UInt32 TestModuleId { get { return _TestModuleId; } set { _TestModuleId = FieldValue.Checked(value, 0xFF, "TestModuleId"); } }
            private UInt32 _TestResult;
            public UInt32 TestResult { get { return _TestResult; } set { _TestResult = FieldValue.Checked(value, 0xFFFF, "TestResult"); } }
            public enum TestModuleIdEnum { InvalidTestModuleIdValue }
            public static class TestModuleIdInfo
            {
                public static TestModuleIdEnum ValueToTestModuleId(UInt32 value)
                {
                    return TestModuleIdEnum.InvalidTestModuleIdValue;
                }
                public static UInt32 TestModuleIdToValue(TestModuleIdEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TestModuleIdToString(TestModuleIdEnum enumItem)
                {
                    return "Invalid TestModuleId Value";
                }
                public static String TestModuleIdToDescription() { return ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                TestModuleId = bitBuilder.RemoveBitsAsUint(8);
                TestResult = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(TestModuleId, 8);
                bitBuilder.AddBitsAsUintLittleEndian(TestResult, 16);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfTestsDone = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.TestResultsList.Count; i++) UserFields.TestResultsList[i].FromBitBuilder(ref bitBuilder);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PIN_CONNECTIVITY_TEST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfTestsDone, 8);
            foreach (var entry in UserFields.TestResultsList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForPoke : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForPokeInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForPokeByte : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForPokeByteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForRdsGroupProcessing : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForRdsGroupProcessingInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RDS_GROUP_PROCESSING); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RDS_GROUP_PROCESSING)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForRdsGroups : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForRdsGroupsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RDS_GROUPS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RDS_GROUPS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForReadExtGroupCounters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForReadExtGroupCountersInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.READ_EXT_GROUP_COUNTERS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _TotalRdsSyncLoss;
            public UInt32 TotalRdsSyncLoss { get { return _TotalRdsSyncLoss; } set { _TotalRdsSyncLoss = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsSyncLoss"); } }
            private UInt32 _TotalRdsNotSync;
            public UInt32 TotalRdsNotSync { get { return _TotalRdsNotSync; } set { _TotalRdsNotSync = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsNotSync"); } }
            private UInt32 _TotalRdsSyncInt;
            public UInt32 TotalRdsSyncInt { get { return _TotalRdsSyncInt; } set { _TotalRdsSyncInt = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsSyncInt"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TotalRdsSyncLoss = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsNotSync = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsSyncInt = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.READ_EXT_GROUP_COUNTERS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsSyncLoss, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsNotSync, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsSyncInt, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForReadGroupCounters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForReadGroupCountersInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.READ_GROUP_COUNTERS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _TotalRdsBlockErrors;
            public UInt32 TotalRdsBlockErrors { get { return _TotalRdsBlockErrors; } set { _TotalRdsBlockErrors = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsBlockErrors"); } }
            private UInt32 _TotalRdsGroupsReceived;
            public UInt32 TotalRdsGroupsReceived { get { return _TotalRdsGroupsReceived; } set { _TotalRdsGroupsReceived = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsGroupsReceived"); } }
            private UInt32 _TotalRdsGroup0;
            public UInt32 TotalRdsGroup0 { get { return _TotalRdsGroup0; } set { _TotalRdsGroup0 = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsGroup0"); } }
            private UInt32 _TotalRdsGroup2;
            public UInt32 TotalRdsGroup2 { get { return _TotalRdsGroup2; } set { _TotalRdsGroup2 = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsGroup2"); } }
            private UInt32 _TotalRdsBlockB;
            public UInt32 TotalRdsBlockB { get { return _TotalRdsBlockB; } set { _TotalRdsBlockB = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsBlockB"); } }
            private UInt32 _TotalRdsProcessedGroup0;
            public UInt32 TotalRdsProcessedGroup0 { get { return _TotalRdsProcessedGroup0; } set { _TotalRdsProcessedGroup0 = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsProcessedGroup0"); } }
            private UInt32 _TotalRdsProcessedGroup2;
            public UInt32 TotalRdsProcessedGroup2 { get { return _TotalRdsProcessedGroup2; } set { _TotalRdsProcessedGroup2 = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsProcessedGroup2"); } }
            private UInt32 _TotalRdsGroupFiltered;
            public UInt32 TotalRdsGroupFiltered { get { return _TotalRdsGroupFiltered; } set { _TotalRdsGroupFiltered = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsGroupFiltered"); } }
            private UInt32 _TotalRdsChangeFiltered;
            public UInt32 TotalRdsChangeFiltered { get { return _TotalRdsChangeFiltered; } set { _TotalRdsChangeFiltered = FieldValue.Checked(value, 0xFFFFFFFF, "TotalRdsChangeFiltered"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TotalRdsBlockErrors = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsGroupsReceived = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsGroup0 = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsGroup2 = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsBlockB = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsProcessedGroup0 = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsProcessedGroup2 = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsGroupFiltered = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.TotalRdsChangeFiltered = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.READ_GROUP_COUNTERS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsBlockErrors, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsGroupsReceived, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsGroup0, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsGroup2, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsBlockB, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsProcessedGroup0, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsProcessedGroup2, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsGroupFiltered, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TotalRdsChangeFiltered, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForReset : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForResetInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RESET); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RESET)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForRxTest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForRxTestInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RX_TEST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RX_TEST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetAntenna : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetAntennaInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_ANTENNA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_ANTENNA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetBlend : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetBlendInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_BLEND); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_BLEND)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetChannelDetectionThresholds : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetChannelDetectionThresholdsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CHANNEL_DETECTION_THRESHOLDS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CHANNEL_DETECTION_THRESHOLDS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetDcCalibrationData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetDcCalibrationDataInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetGetResetAgc : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetGetResetAgcInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_GET_RESET_AGC); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Uccurrentgainstate;
            public UInt32 Uccurrentgainstate { get { return _Uccurrentgainstate; } set { _Uccurrentgainstate = FieldValue.Checked(value, 0xFF, "Uccurrentgainstate"); } }
            private UInt32 _Ucgainstatechange1;
            public UInt32 Ucgainstatechange1 { get { return _Ucgainstatechange1; } set { _Ucgainstatechange1 = FieldValue.Checked(value, 0xFF, "Ucgainstatechange1"); } }
            private UInt32 _Ucgainstatechange2;
            public UInt32 Ucgainstatechange2 { get { return _Ucgainstatechange2; } set { _Ucgainstatechange2 = FieldValue.Checked(value, 0xFF, "Ucgainstatechange2"); } }
            private UInt32 _Ucgainstatechange3;
            public UInt32 Ucgainstatechange3 { get { return _Ucgainstatechange3; } set { _Ucgainstatechange3 = FieldValue.Checked(value, 0xFF, "Ucgainstatechange3"); } }
            public enum UccurrentgainstateEnum { InvalidUccurrentgainstateValue }
            public static class UccurrentgainstateInfo
            {
                public static UccurrentgainstateEnum ValueToUccurrentgainstate(UInt32 value)
                {
                    return UccurrentgainstateEnum.InvalidUccurrentgainstateValue;
                }
                public static UInt32 UccurrentgainstateToValue(UccurrentgainstateEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String UccurrentgainstateToString(UccurrentgainstateEnum enumItem)
                {
                    return "Invalid Uccurrentgainstate Value";
                }
                public static String UccurrentgainstateToDescription() { return ""; }
            }
            public enum Ucgainstatechange1Enum { InvalidUcgainstatechange1Value }
            public static class Ucgainstatechange1Info
            {
                public static Ucgainstatechange1Enum ValueToUcgainstatechange1(UInt32 value)
                {
                    return Ucgainstatechange1Enum.InvalidUcgainstatechange1Value;
                }
                public static UInt32 Ucgainstatechange1ToValue(Ucgainstatechange1Enum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String Ucgainstatechange1ToString(Ucgainstatechange1Enum enumItem)
                {
                    return "Invalid Ucgainstatechange1 Value";
                }
                public static String Ucgainstatechange1ToDescription() { return ""; }
            }
            public enum Ucgainstatechange2Enum { InvalidUcgainstatechange2Value }
            public static class Ucgainstatechange2Info
            {
                public static Ucgainstatechange2Enum ValueToUcgainstatechange2(UInt32 value)
                {
                    return Ucgainstatechange2Enum.InvalidUcgainstatechange2Value;
                }
                public static UInt32 Ucgainstatechange2ToValue(Ucgainstatechange2Enum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String Ucgainstatechange2ToString(Ucgainstatechange2Enum enumItem)
                {
                    return "Invalid Ucgainstatechange2 Value";
                }
                public static String Ucgainstatechange2ToDescription() { return ""; }
            }
            public enum Ucgainstatechange3Enum { InvalidUcgainstatechange3Value }
            public static class Ucgainstatechange3Info
            {
                public static Ucgainstatechange3Enum ValueToUcgainstatechange3(UInt32 value)
                {
                    return Ucgainstatechange3Enum.InvalidUcgainstatechange3Value;
                }
                public static UInt32 Ucgainstatechange3ToValue(Ucgainstatechange3Enum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String Ucgainstatechange3ToString(Ucgainstatechange3Enum enumItem)
                {
                    return "Invalid Ucgainstatechange3 Value";
                }
                public static String Ucgainstatechange3ToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Uccurrentgainstate = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Ucgainstatechange1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Ucgainstatechange2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Ucgainstatechange3 = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_GET_RESET_AGC)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Uccurrentgainstate, 8);
            bitBuilder.AddBitsAsUint(UserFields.Ucgainstatechange1, 8);
            bitBuilder.AddBitsAsUint(UserFields.Ucgainstatechange2, 8);
            bitBuilder.AddBitsAsUint(UserFields.Ucgainstatechange3, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetHiLoInjection : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetHiLoInjectionInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_HI_LO_INJECTION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_HI_LO_INJECTION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetInternalToneGenerator : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetInternalToneGeneratorInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_INTERNAL_TONE_GENERATOR); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_INTERNAL_TONE_GENERATOR)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetLogConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetLogConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_LOG_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_LOG_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetMuteMode : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetMuteModeInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_MUTE_MODE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_MUTE_MODE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetProcessCalibrationData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetProcessCalibrationDataInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetReceiverConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetReceiverConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_RECEIVER_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_RECEIVER_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetRsbCalibrationData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetRsbCalibrationDataInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetSignalThreshold : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetSignalThresholdInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SIGNAL_THRESHOLD); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SIGNAL_THRESHOLD)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetSoftMute : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetSoftMuteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SOFT_MUTE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SOFT_MUTE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetSpurFilteringTable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetSpurFilteringTableInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SPUR_FILTERING_TABLE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SPUR_FILTERING_TABLE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetStereoMode : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetStereoModeInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_STEREO_MODE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_STEREO_MODE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSetTransmitterConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSetTransmitterConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_TRANSMITTER_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_TRANSMITTER_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSsbiPeekRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSsbiPeekRegisterInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SSBI_PEEK_REGISTER); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Data;
            public UInt32 Data { get { return _Data; } set { _Data = FieldValue.Checked(value, 0xFF, "Data"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Data = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SSBI_PEEK_REGISTER)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Data, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForSsbiPokeRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForSsbiPokeRegisterInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SSBI_POKE_REGISTER); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SSBI_POKE_REGISTER)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForToneConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForToneConfigurationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TONE_CONFIGURATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TONE_CONFIGURATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForTxGroupControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForTxGroupControlInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_GROUP_CONTROL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_GROUP_CONTROL)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForTxRdsGetBufferSize : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForTxRdsGetBufferSizeInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_GET_BUFFER_SIZE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _GroupsAvailable;
            public UInt32 GroupsAvailable { get { return _GroupsAvailable; } set { _GroupsAvailable = FieldValue.Checked(value, 0xFF, "GroupsAvailable"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.GroupsAvailable = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_GET_BUFFER_SIZE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.GroupsAvailable, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForTxRdsProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForTxRdsProgramServiceInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_PROGRAM_SERVICE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_PROGRAM_SERVICE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForTxRdsRadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForTxRdsRadioTextInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_RADIO_TEXT); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_RADIO_TEXT)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForTxRdsRawGroups : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForTxRdsRawGroupsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_RDS_RAW_GROUPS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfGroupsWritten;
            public UInt32 NumberOfGroupsWritten { get { return _NumberOfGroupsWritten; } set { _NumberOfGroupsWritten = FieldValue.Checked(value, 0xFF, "NumberOfGroupsWritten"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfGroupsWritten = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_RDS_RAW_GROUPS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfGroupsWritten, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandCompleteForTxTest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandCompleteForTxTestInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_TEST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_TEST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForDoCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForDoCalibrationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForGetDemodInputData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForGetDemodInputDataInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_DEMOD_INPUT_DATA); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_DEMOD_INPUT_DATA)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForSearchRdsStations : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForSearchRdsStationsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_RDS_STATIONS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_RDS_STATIONS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForSearchStationList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForSearchStationListInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_STATION_LIST); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_STATION_LIST)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForSearchStations : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForSearchStationsInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_STATIONS); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_STATIONS)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForTune : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForTuneInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TUNE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TUNE)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CommandStatusForTuneStation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CommandStatusForTuneStationInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public override void SetDefaultValues() { UserFields.CommandOpcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TUNE_STATION); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.CommandOpcode != CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TUNE_STATION)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class DefaultDataRead : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForDefaultDataRead) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DefaultDataReadInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DEFAULT_DATA_READ); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFF, "Length"); } }
            private UInt32 _ParameterLength;
            /// <summary>Setting the count grows ParameterList with new entries or trims it from the end.</summary>
            public UInt32 ParameterLength
            {
                get { return _ParameterLength; }
                set
                {
                    _ParameterLength = FieldValue.Checked(value, 0xFF, "ParameterLength");
                    while (ParameterList.Count < (int)_ParameterLength) ParameterList.Add(0);
                    while (ParameterList.Count > (int)_ParameterLength) ParameterList.RemoveAt(ParameterList.Count - 1);
                }
            }
            private readonly List<UInt32> _ParameterList = new List<UInt32>();
            public List<UInt32> ParameterList { get { return _ParameterList; } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ParameterList.Count; i++) UserFields.ParameterList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            bitBuilder.AddBitsAsUint(UserFields.ParameterLength, 8);
            foreach (UInt32 element in UserFields.ParameterList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class DefaultDataWrite : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForDefaultDataWrite) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DefaultDataWriteInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DEFAULT_DATA_WRITE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (DataList.Count < (int)_DataLength) DataList.Add(0);
                    while (DataList.Count > (int)_DataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class DemodInputData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DemodInputDataInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _BufferHead;
            public UInt32 BufferHead { get { return _BufferHead; } set { _BufferHead = FieldValue.Checked(value, 0xFFFF, "BufferHead"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows DemodInputDataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DemodInputDataList.Count < (int)_Length) DemodInputDataList.Add(0);
                    while (DemodInputDataList.Count > (int)_Length) DemodInputDataList.RemoveAt(DemodInputDataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DemodInputDataList = new List<UInt32>();
            public List<UInt32> DemodInputDataList { get { return _DemodInputDataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BufferHead = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DemodInputDataList.Count; i++) UserFields.DemodInputDataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BufferHead, 16);
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DemodInputDataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class DisableReceiver : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForDisableReceiver) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DisableReceiverInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DISABLE_RECEIVER); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class DisableTransmitter : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForDisableTransmitter) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DisableTransmitterInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DISABLE_TRANSMITTER); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class DoCalibration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForDoCalibration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DoCalibrationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.DO_CALIBRATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            public enum ModeEnum { InvalidModeValue }
            public static class ModeInfo
            {
                public static ModeEnum ValueToMode(UInt32 value)
                {
                    return ModeEnum.InvalidModeValue;
                }
                public static UInt32 ModeToValue(ModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ModeToString(ModeEnum enumItem)
                {
                    return "Invalid Mode Value";
                }
                public static String ModeToDescription() { return ""; }
            }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
            public void SetModeAsModeEnum(ModeEnum enumItem) { Mode = ModeInfo.ModeToValue(enumItem); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlAppVerResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlAppVerResponseInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _VendorDownloadResponse;
            public UInt32 VendorDownloadResponse { get { return _VendorDownloadResponse; } set { _VendorDownloadResponse = FieldValue.Checked(value, 0xFF, "VendorDownloadResponse"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _ProductId;
            public UInt32 ProductId { get { return _ProductId; } set { _ProductId = FieldValue.Checked(value, 0xFFFFFFFF, "ProductId"); } }
            private UInt32 _BuildVersion;
            public UInt32 BuildVersion { get { return _BuildVersion; } set { _BuildVersion = FieldValue.Checked(value, 0xFFFFFFFF, "BuildVersion"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.VendorDownloadResponse = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProductId = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BuildVersion = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.VendorDownloadResponse, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProductId, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BuildVersion, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlGetAppVerRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlGetAppVerRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlGetAppVerResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlGetAppVerResponseInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _VendorDownloadResponse;
            public UInt32 VendorDownloadResponse { get { return _VendorDownloadResponse; } set { _VendorDownloadResponse = FieldValue.Checked(value, 0xFF, "VendorDownloadResponse"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows VersionStringList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (VersionStringList.Count < (int)_DataLength) VersionStringList.Add(0);
                    while (VersionStringList.Count > (int)_DataLength) VersionStringList.RemoveAt(VersionStringList.Count - 1);
                }
            }
            private readonly List<UInt32> _VersionStringList = new List<UInt32>();
            public List<UInt32> VersionStringList { get { return _VersionStringList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.VendorDownloadResponse = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.VersionStringList.Count; i++) UserFields.VersionStringList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.VendorDownloadResponse, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.VersionStringList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlGetStatusRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlGetStatusRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlGetdlverRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlGetdlverRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlGetdlverResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlGetdlverResponseInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _VendorDownloadResponse;
            public UInt32 VendorDownloadResponse { get { return _VendorDownloadResponse; } set { _VendorDownloadResponse = FieldValue.Checked(value, 0xFF, "VendorDownloadResponse"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows VersionStringList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (VersionStringList.Count < (int)_DataLength) VersionStringList.Add(0);
                    while (VersionStringList.Count > (int)_DataLength) VersionStringList.RemoveAt(VersionStringList.Count - 1);
                }
            }
            private readonly List<UInt32> _VersionStringList = new List<UInt32>();
            public List<UInt32> VersionStringList { get { return _VersionStringList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.VendorDownloadResponse = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.VersionStringList.Count; i++) UserFields.VersionStringList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.VendorDownloadResponse, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.VersionStringList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlPatchAttachRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlPatchAttachRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlPatchDetachRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlPatchDetachRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlPatchGetver : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlPatchGetverInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlPeek8Request : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlPeek8RequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            public UInt32 DataLength { get { return _DataLength; } set { _DataLength = FieldValue.Checked(value, 0xFF, "DataLength"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlPoke8Request : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlPoke8RequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (DataList.Count < (int)_DataLength) DataList.Add(0);
                    while (DataList.Count > (int)_DataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlResetRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlResetRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlSetPatchHeaderRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlSetPatchHeaderRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _ProductId;
            public UInt32 ProductId { get { return _ProductId; } set { _ProductId = FieldValue.Checked(value, 0xFFFFFFFF, "ProductId"); } }
            private UInt32 _BuildVersion;
            public UInt32 BuildVersion { get { return _BuildVersion; } set { _BuildVersion = FieldValue.Checked(value, 0xFFFFFFFF, "BuildVersion"); } }
            private UInt32 _BaseAddress;
            public UInt32 BaseAddress { get { return _BaseAddress; } set { _BaseAddress = FieldValue.Checked(value, 0xFFFFFFFF, "BaseAddress"); } }
            private UInt32 _EntryAddress;
            public UInt32 EntryAddress { get { return _EntryAddress; } set { _EntryAddress = FieldValue.Checked(value, 0xFFFFFFFF, "EntryAddress"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFFFFFF, "Length"); } }
            private UInt32 _Crc;
            public UInt32 Crc { get { return _Crc; } set { _Crc = FieldValue.Checked(value, 0xFFFFFFFF, "Crc"); } }
            private UInt32 _ControlBits;
            public UInt32 ControlBits { get { return _ControlBits; } set { _ControlBits = FieldValue.Checked(value, 0xFFFFFFFF, "ControlBits"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProductId = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BuildVersion = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BaseAddress = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.EntryAddress = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Crc = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ControlBits = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProductId, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BuildVersion, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BaseAddress, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.EntryAddress, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Crc, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ControlBits, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlStartRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlStartRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return 0xFC00; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlStatusResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlStatusResponseInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _VendorEventClass;
            public UInt32 VendorEventClass { get { return _VendorEventClass; } set { _VendorEventClass = FieldValue.Checked(value, 0xFF, "VendorEventClass"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _ProductId;
            public UInt32 ProductId { get { return _ProductId; } set { _ProductId = FieldValue.Checked(value, 0xFF, "ProductId"); } }
            private UInt32 _EdlAppType;
            public UInt32 EdlAppType { get { return _EdlAppType; } set { _EdlAppType = FieldValue.Checked(value, 0xFF, "EdlAppType"); } }
            public enum EdlAppTypeEnum { InvalidEdlAppTypeValue }
            public static class EdlAppTypeInfo
            {
                public static EdlAppTypeEnum ValueToEdlAppType(UInt32 value)
                {
                    return EdlAppTypeEnum.InvalidEdlAppTypeValue;
                }
                public static UInt32 EdlAppTypeToValue(EdlAppTypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EdlAppTypeToString(EdlAppTypeEnum enumItem)
                {
                    return "Invalid EdlAppType Value";
                }
                public static String EdlAppTypeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.VendorEventClass = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProductId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EdlAppType = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.VendorEventClass, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.ProductId, 8);
            bitBuilder.AddBitsAsUint(UserFields.EdlAppType, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EdlUploadResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EdlUploadResponseInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _VendorEventClass;
            public UInt32 VendorEventClass { get { return _VendorEventClass; } set { _VendorEventClass = FieldValue.Checked(value, 0xFF, "VendorEventClass"); } }
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (DataList.Count < (int)_DataLength) DataList.Add(0);
                    while (DataList.Count > (int)_DataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.VendorEventClass = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.VendorEventClass, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EnableNotchControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForEnableNotchControl) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EnableNotchControlInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_NOTCH_CONTROL); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NotchEnable;
            public UInt32 NotchEnable { get { return _NotchEnable; } set { _NotchEnable = FieldValue.Checked(value, 0xFF, "NotchEnable"); } }
            public enum NotchEnableEnum { InvalidNotchEnableValue }
            public static class NotchEnableInfo
            {
                public static NotchEnableEnum ValueToNotchEnable(UInt32 value)
                {
                    return NotchEnableEnum.InvalidNotchEnableValue;
                }
                public static UInt32 NotchEnableToValue(NotchEnableEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String NotchEnableToString(NotchEnableEnum enumItem)
                {
                    return "Invalid NotchEnable Value";
                }
                public static String NotchEnableToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NotchEnable = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchEnable, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EnableTransmitter : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForEnableTransmitter) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EnableTransmitterInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_TRANSMITTER); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class EnableWanAvoidanceControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForEnableWanAvoidanceControl) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new EnableWanAvoidanceControlInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_WAN_AVOIDANCE_CONTROL); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfForbiddenFrequencies;
            /// <summary>Setting the count grows ForbiddenFrequencyListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfForbiddenFrequencies
            {
                get { return _NumberOfForbiddenFrequencies; }
                set
                {
                    _NumberOfForbiddenFrequencies = FieldValue.Checked(value, 0xFF, "NumberOfForbiddenFrequencies");
                    while (ForbiddenFrequencyListList.Count < (int)_NumberOfForbiddenFrequencies) ForbiddenFrequencyListList.Add(new ForbiddenFrequencyListSubField());
                    while (ForbiddenFrequencyListList.Count > (int)_NumberOfForbiddenFrequencies) ForbiddenFrequencyListList.RemoveAt(ForbiddenFrequencyListList.Count - 1);
                }
            }
            private readonly List<ForbiddenFrequencyListSubField> _ForbiddenFrequencyListList = new List<ForbiddenFrequencyListSubField>();
            public List<ForbiddenFrequencyListSubField> ForbiddenFrequencyListList { get { return _ForbiddenFrequencyListList; } }
        }
        public class ForbiddenFrequencyListSubField
        {
            private UInt32 _ForbiddenFrequencyIndex;
            public UInt32 ForbiddenFrequencyIndex { get { return _ForbiddenFrequencyIndex; } set { _ForbiddenFrequencyIndex = FieldValue.Checked(value, 0xFF, "ForbiddenFrequencyIndex"); } }
            private UInt32 _LoShift;
            public UInt32 LoShift { get { return _LoShift; } set { _LoShift = FieldValue.Checked(value, 0xFF, "LoShift"); } }
            private UInt32 _ForbiddenFrequencyMinimumInKhz;
            public UInt32 ForbiddenFrequencyMinimumInKhz { get { return _ForbiddenFrequencyMinimumInKhz; } set { _ForbiddenFrequencyMinimumInKhz = FieldValue.Checked(value, 0xFFFFFFFF, "ForbiddenFrequencyMinimumInKhz"); } }
            private UInt32 _ForbiddenFrequencyMaximumInKhz;
            public UInt32 ForbiddenFrequencyMaximumInKhz { get { return _ForbiddenFrequencyMaximumInKhz; } set { _ForbiddenFrequencyMaximumInKhz = FieldValue.Checked(value, 0xFFFFFFFF, "ForbiddenFrequencyMaximumInKhz"); } }
            public enum LoShiftEnum { InvalidLoShiftValue }
            public static class LoShiftInfo
            {
                public static LoShiftEnum ValueToLoShift(UInt32 value)
                {
                    return LoShiftEnum.InvalidLoShiftValue;
                }
                public static UInt32 LoShiftToValue(LoShiftEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LoShiftToString(LoShiftEnum enumItem)
                {
                    return "Invalid LoShift Value";
                }
                public static String LoShiftToDescription() { return ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                ForbiddenFrequencyIndex = bitBuilder.RemoveBitsAsUint(8);
                LoShift = bitBuilder.RemoveBitsAsUint(8);
                ForbiddenFrequencyMinimumInKhz = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                ForbiddenFrequencyMaximumInKhz = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(ForbiddenFrequencyIndex, 8);
                bitBuilder.AddBitsAsUint(LoShift, 8);
                bitBuilder.AddBitsAsUintLittleEndian(ForbiddenFrequencyMinimumInKhz, 32);
                bitBuilder.AddBitsAsUintLittleEndian(ForbiddenFrequencyMaximumInKhz, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfForbiddenFrequencies = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ForbiddenFrequencyListList.Count; i++) UserFields.ForbiddenFrequencyListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfForbiddenFrequencies, 8);
            foreach (var entry in UserFields.ForbiddenFrequencyListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class FeaturesList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForFeaturesList) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new FeaturesListInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.FEATURES_LIST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericCommand : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericCommandInfo(this); return info; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Opcode;
            public UInt32 Opcode { get { return _Opcode; } set { _Opcode = FieldValue.Checked(value, 0xFFFF, "Opcode"); } }
            private UInt32 _PayloadLength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 PayloadLength
            {
                get { return _PayloadLength; }
                set
                {
                    _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength");
                    while (PayloadList.Count < (int)_PayloadLength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_PayloadLength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Opcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Opcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericCommandCompleteEvent : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericCommandCompleteEventInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xE; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericCommandStatusEvent : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericCommandStatusEventInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumHciCommandPackets;
            public UInt32 NumHciCommandPackets { get { return _NumHciCommandPackets; } set { _NumHciCommandPackets = FieldValue.Checked(value, 0xFF, "NumHciCommandPackets"); } }
            private UInt32 _CommandOpcode;
            public UInt32 CommandOpcode { get { return _CommandOpcode; } set { _CommandOpcode = FieldValue.Checked(value, 0xFFFF, "CommandOpcode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumHciCommandPackets = bitBuilder.RemoveBitsAsUint(8);
            UserFields.CommandOpcode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumHciCommandPackets, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.CommandOpcode, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericEvent : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericEventInfo(this); return info; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _PayloadLength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 PayloadLength
            {
                get { return _PayloadLength; }
                set
                {
                    _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength");
                    while (PayloadList.Count < (int)_PayloadLength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_PayloadLength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetAlternativeRadioFrequencyList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetAlternativeRadioFrequencyList) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetAlternativeRadioFrequencyListInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_ALTERNATIVE_RADIO_FREQUENCY_LIST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetBlend : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetBlend) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetBlendInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_BLEND); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetChannelDetectionThresholds : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetChannelDetectionThresholds) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetChannelDetectionThresholdsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_CHANNEL_DETECTION_THRESHOLDS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetDemodInputData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForGetDemodInputData) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetDemodInputDataInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_DEMOD_INPUT_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetHiLoInjection : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetHiLoInjection) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetHiLoInjectionInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_HI_LO_INJECTION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetLogConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetLogConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetLogConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_LOG_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetProgramService) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetProgramServiceInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_PROGRAM_SERVICE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetRadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetRadioText) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetRadioTextInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_RADIO_TEXT); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetReceiverConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetReceiverConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetReceiverConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_RECEIVER_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetSignalThreshold : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetSignalThreshold) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetSignalThresholdInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SIGNAL_THRESHOLD); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetSoftMute : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetSoftMute) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetSoftMuteInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SOFT_MUTE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetSpurFilteringEntry : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetSpurFilteringEntry) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetSpurFilteringEntryInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_SPUR_FILTERING_ENTRY); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SpurFrequency;
            public UInt32 SpurFrequency { get { return _SpurFrequency; } set { _SpurFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "SpurFrequency"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SpurFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.SpurFrequency, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetStationParameters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetStationParameters) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetStationParametersInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_STATION_PARAMETERS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetStationsInternalDebugParameters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetStationsInternalDebugParameters) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetStationsInternalDebugParametersInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_STATIONS_INTERNAL_DEBUG_PARAMETERS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GetTransmitterConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGetTransmitterConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GetTransmitterConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GET_TRANSMITTER_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class GpioConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForGpioConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GpioConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.GPIO_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _GpioNumber;
            public UInt32 GpioNumber { get { return _GpioNumber; } set { _GpioNumber = FieldValue.Checked(value, 0xFF, "GpioNumber"); } }
            private UInt32 _GpioConfig;
            public UInt32 GpioConfig { get { return _GpioConfig; } set { _GpioConfig = FieldValue.Checked(value, 0xFF, "GpioConfig"); } }
            public enum GpioConfigEnum { InvalidGpioConfigValue }
            public static class GpioConfigInfo
            {
                public static GpioConfigEnum ValueToGpioConfig(UInt32 value)
                {
                    return GpioConfigEnum.InvalidGpioConfigValue;
                }
                public static UInt32 GpioConfigToValue(GpioConfigEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String GpioConfigToString(GpioConfigEnum enumItem)
                {
                    return "Invalid GpioConfig Value";
                }
                public static String GpioConfigToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.GpioNumber = bitBuilder.RemoveBitsAsUint(8);
            UserFields.GpioConfig = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.GpioNumber, 8);
            bitBuilder.AddBitsAsUint(UserFields.GpioConfig, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Log : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new LogInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _LogType;
            public UInt32 LogType { get { return _LogType; } set { _LogType = FieldValue.Checked(value, 0x3, "LogType"); } }
            private UInt32 _AudioLogType;
            public UInt32 AudioLogType { get { return _AudioLogType; } set { _AudioLogType = FieldValue.Checked(value, 0x3, "AudioLogType"); } }
            private UInt32 _AudioLogSampleRate;
            public UInt32 AudioLogSampleRate { get { return _AudioLogSampleRate; } set { _AudioLogSampleRate = FieldValue.Checked(value, 0x3, "AudioLogSampleRate"); } }
            private UInt32 _AudioLogChannelCount;
            public UInt32 AudioLogChannelCount { get { return _AudioLogChannelCount; } set { _AudioLogChannelCount = FieldValue.Checked(value, 0x1, "AudioLogChannelCount"); } }
            private UInt32 _Reserved;
            public UInt32 Reserved { get { return _Reserved; } set { _Reserved = FieldValue.Checked(value, 0x1, "Reserved"); } }
            private UInt32 _LogSequenceNumber;
            public UInt32 LogSequenceNumber { get { return _LogSequenceNumber; } set { _LogSequenceNumber = FieldValue.Checked(value, 0xFF, "LogSequenceNumber"); } }
            private UInt64 _LogTimestamp;
            public UInt64 LogTimestamp { get { return _LogTimestamp; } set { _LogTimestamp = FieldValue.Checked(value, 0xFFFFFFFFFFFFFF, "LogTimestamp"); } }
            private UInt32 _LogStringLength;
            /// <summary>Setting the count grows LogDataList with new entries or trims it from the end.</summary>
            public UInt32 LogStringLength
            {
                get { return _LogStringLength; }
                set
                {
                    _LogStringLength = FieldValue.Checked(value, 0xFF, "LogStringLength");
                    while (LogDataList.Count < (int)_LogStringLength) LogDataList.Add(0);
                    while (LogDataList.Count > (int)_LogStringLength) LogDataList.RemoveAt(LogDataList.Count - 1);
                }
            }
            private readonly List<UInt32> _LogDataList = new List<UInt32>();
            public List<UInt32> LogDataList { get { return _LogDataList; } }
            public enum AudioLogChannelCountEnum { DISABLE, ENABLE, InvalidAudioLogChannelCountValue }
            public static class AudioLogChannelCountInfo
            {
                public static AudioLogChannelCountEnum ValueToAudioLogChannelCount(UInt32 value)
                {
                    if (value == 0x0) return AudioLogChannelCountEnum.DISABLE;
                    if (value == 0x1) return AudioLogChannelCountEnum.ENABLE;
                    return AudioLogChannelCountEnum.InvalidAudioLogChannelCountValue;
                }
                public static UInt32 AudioLogChannelCountToValue(AudioLogChannelCountEnum enumItem)
                {
                    if (enumItem == AudioLogChannelCountEnum.DISABLE) return 0x0;
                    if (enumItem == AudioLogChannelCountEnum.ENABLE) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String AudioLogChannelCountToString(AudioLogChannelCountEnum enumItem)
                {
                    if (enumItem == AudioLogChannelCountEnum.DISABLE) return "Disable";
                    if (enumItem == AudioLogChannelCountEnum.ENABLE) return "Enable";
                    return "Invalid AudioLogChannelCount Value";
                }
                public static String AudioLogChannelCountToDescription() { return "0x0 = Disable" + Environment.NewLine + "0x1 = Enable" + Environment.NewLine + ""; }
            }
            public enum AudioLogSampleRateEnum { InvalidAudioLogSampleRateValue }
            public static class AudioLogSampleRateInfo
            {
                public static AudioLogSampleRateEnum ValueToAudioLogSampleRate(UInt32 value)
                {
                    return AudioLogSampleRateEnum.InvalidAudioLogSampleRateValue;
                }
                public static UInt32 AudioLogSampleRateToValue(AudioLogSampleRateEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String AudioLogSampleRateToString(AudioLogSampleRateEnum enumItem)
                {
                    return "Invalid AudioLogSampleRate Value";
                }
                public static String AudioLogSampleRateToDescription() { return ""; }
            }
            public enum AudioLogTypeEnum { InvalidAudioLogTypeValue }
            public static class AudioLogTypeInfo
            {
                public static AudioLogTypeEnum ValueToAudioLogType(UInt32 value)
                {
                    return AudioLogTypeEnum.InvalidAudioLogTypeValue;
                }
                public static UInt32 AudioLogTypeToValue(AudioLogTypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String AudioLogTypeToString(AudioLogTypeEnum enumItem)
                {
                    return "Invalid AudioLogType Value";
                }
                public static String AudioLogTypeToDescription() { return ""; }
            }
            public enum LogTypeEnum { InvalidLogTypeValue }
            public static class LogTypeInfo
            {
                public static LogTypeEnum ValueToLogType(UInt32 value)
                {
                    return LogTypeEnum.InvalidLogTypeValue;
                }
                public static UInt32 LogTypeToValue(LogTypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LogTypeToString(LogTypeEnum enumItem)
                {
                    return "Invalid LogType Value";
                }
                public static String LogTypeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.LogType = bitBuilder.RemoveBitsAsUint(2);
            UserFields.AudioLogType = bitBuilder.RemoveBitsAsUint(2);
            UserFields.AudioLogSampleRate = bitBuilder.RemoveBitsAsUint(2);
            UserFields.AudioLogChannelCount = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Reserved = bitBuilder.RemoveBitsAsUint(1);
            UserFields.LogSequenceNumber = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LogTimestamp = bitBuilder.RemoveBitsAsUlongLittleEndian(56);
            UserFields.LogStringLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.LogDataList.Count; i++) UserFields.LogDataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.LogType, 2);
            bitBuilder.AddBitsAsUint(UserFields.AudioLogType, 2);
            bitBuilder.AddBitsAsUint(UserFields.AudioLogSampleRate, 2);
            bitBuilder.AddBitsAsUint(UserFields.AudioLogChannelCount, 1);
            bitBuilder.AddBitsAsUint(UserFields.Reserved, 1);
            bitBuilder.AddBitsAsUint(UserFields.LogSequenceNumber, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.LogTimestamp, 56);
            bitBuilder.AddBitsAsUint(UserFields.LogStringLength, 8);
            foreach (UInt32 element in UserFields.LogDataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class LowPassFilterControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForLowPassFilterControl) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new LowPassFilterControlInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.LOW_PASS_FILTER_CONTROL); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _LpfControl;
            public UInt32 LpfControl { get { return _LpfControl; } set { _LpfControl = FieldValue.Checked(value, 0xFF, "LpfControl"); } }
            public enum LpfControlEnum { InvalidLpfControlValue }
            public static class LpfControlInfo
            {
                public static LpfControlEnum ValueToLpfControl(UInt32 value)
                {
                    return LpfControlEnum.InvalidLpfControlValue;
                }
                public static UInt32 LpfControlToValue(LpfControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LpfControlToString(LpfControlEnum enumItem)
                {
                    return "Invalid LpfControl Value";
                }
                public static String LpfControlToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.LpfControl = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.LpfControl, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class MultiPokeWords : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForMultiPokeWords) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MultiPokeWordsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.MULTI_POKE_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _NumberOfWords;
            /// <summary>Setting the count grows WordsList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfWords
            {
                get { return _NumberOfWords; }
                set
                {
                    _NumberOfWords = FieldValue.Checked(value, 0xFF, "NumberOfWords");
                    while (WordsList.Count < (int)_NumberOfWords) WordsList.Add(new WordsSubField());
                    while (WordsList.Count > (int)_NumberOfWords) WordsList.RemoveAt(WordsList.Count - 1);
                }
            }
            private readonly List<WordsSubField> _WordsList = new List<WordsSubField>();
            public List<WordsSubField> WordsList { get { return _WordsList; } }
        }
        public class WordsSubField
        {
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            public UInt32 DataLength { get { return _DataLength; } set { _DataLength = FieldValue.Checked(value, 0xFF, "DataLength"); } }
            private UInt32 _Data;
            public UInt32 Data { get { return _Data; } set { _Data = FieldValue.Checked(value, 0xFFFFFFFF, "Data"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                DataLength = bitBuilder.RemoveBitsAsUint(8);
                Data = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(Address, 32);
                bitBuilder.AddBitsAsUint(DataLength, 8);
                bitBuilder.AddBitsAsUintLittleEndian(Data, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfWords = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.WordsList.Count; i++) UserFields.WordsList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfWords, 8);
            foreach (var entry in UserFields.WordsList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Nop : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForNop) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NopInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.NOP); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Peek : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForPeek) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PeekInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfAddressesToRead;
            /// <summary>Setting the count grows AddressListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfAddressesToRead
            {
                get { return _NumberOfAddressesToRead; }
                set
                {
                    _NumberOfAddressesToRead = FieldValue.Checked(value, 0xFF, "NumberOfAddressesToRead");
                    while (AddressListList.Count < (int)_NumberOfAddressesToRead) AddressListList.Add(new AddressListSubField());
                    while (AddressListList.Count > (int)_NumberOfAddressesToRead) AddressListList.RemoveAt(AddressListList.Count - 1);
                }
            }
            private readonly List<AddressListSubField> _AddressListList = new List<AddressListSubField>();
            public List<AddressListSubField> AddressListList { get { return _AddressListList; } }
        }
        public class AddressListSubField
        {
            private UInt32 _ReadAddress;
            public UInt32 ReadAddress { get { return _ReadAddress; } set { _ReadAddress = FieldValue.Checked(value, 0xFFFFFFFF, "ReadAddress"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                ReadAddress = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(ReadAddress, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfAddressesToRead = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.AddressListList.Count; i++) UserFields.AddressListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfAddressesToRead, 8);
            foreach (var entry in UserFields.AddressListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class PeekByte : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForPeekByte) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PeekByteInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            public UInt32 DataLength { get { return _DataLength; } set { _DataLength = FieldValue.Checked(value, 0xFF, "DataLength"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class PeekWord : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForPeekWord) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PeekWordInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PEEK_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            public UInt32 DataLength { get { return _DataLength; } set { _DataLength = FieldValue.Checked(value, 0xFF, "DataLength"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class PinConnectivityTest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForPinConnectivityTest) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PinConnectivityTestInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.PIN_CONNECTIVITY_TEST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Poke : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForPoke) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PokeInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfAddressesToWrite;
            /// <summary>Setting the count grows AddressAndDataListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfAddressesToWrite
            {
                get { return _NumberOfAddressesToWrite; }
                set
                {
                    _NumberOfAddressesToWrite = FieldValue.Checked(value, 0xFF, "NumberOfAddressesToWrite");
                    while (AddressAndDataListList.Count < (int)_NumberOfAddressesToWrite) AddressAndDataListList.Add(new AddressAndDataListSubField());
                    while (AddressAndDataListList.Count > (int)_NumberOfAddressesToWrite) AddressAndDataListList.RemoveAt(AddressAndDataListList.Count - 1);
                }
            }
            private readonly List<AddressAndDataListSubField> _AddressAndDataListList = new List<AddressAndDataListSubField>();
            public List<AddressAndDataListSubField> AddressAndDataListList { get { return _AddressAndDataListList; } }
        }
        public class AddressAndDataListSubField
        {
            private UInt32 _WriteAddress;
            public UInt32 WriteAddress { get { return _WriteAddress; } set { _WriteAddress = FieldValue.Checked(value, 0xFFFFFFFF, "WriteAddress"); } }
            private UInt32 _WriteData;
            public UInt32 WriteData { get { return _WriteData; } set { _WriteData = FieldValue.Checked(value, 0xFFFFFFFF, "WriteData"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                WriteAddress = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                WriteData = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(WriteAddress, 32);
                bitBuilder.AddBitsAsUintLittleEndian(WriteData, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfAddressesToWrite = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.AddressAndDataListList.Count; i++) UserFields.AddressAndDataListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfAddressesToWrite, 8);
            foreach (var entry in UserFields.AddressAndDataListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class PokeByte : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForPokeByte) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PokeByteInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (DataList.Count < (int)_DataLength) DataList.Add(0);
                    while (DataList.Count > (int)_DataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class PokeWord : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PokeWordInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.POKE_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubOpcode;
            public UInt32 SubOpcode { get { return _SubOpcode; } set { _SubOpcode = FieldValue.Checked(value, 0xFF, "SubOpcode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _DataLength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 DataLength
            {
                get { return _DataLength; }
                set
                {
                    _DataLength = FieldValue.Checked(value, 0xFF, "DataLength");
                    while (DataList.Count < (int)_DataLength) DataList.Add(0);
                    while (DataList.Count > (int)_DataLength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubOpcode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.DataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubOpcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.DataLength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ProgramServiceInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _TrafficProgramCodeFlag;
            public UInt32 TrafficProgramCodeFlag { get { return _TrafficProgramCodeFlag; } set { _TrafficProgramCodeFlag = FieldValue.Checked(value, 0xFF, "TrafficProgramCodeFlag"); } }
            private UInt32 _TrafficAnnouncementCodeFlag;
            public UInt32 TrafficAnnouncementCodeFlag { get { return _TrafficAnnouncementCodeFlag; } set { _TrafficAnnouncementCodeFlag = FieldValue.Checked(value, 0xFF, "TrafficAnnouncementCodeFlag"); } }
            private UInt32 _MusicSpeechSwitchCodeFlag;
            public UInt32 MusicSpeechSwitchCodeFlag { get { return _MusicSpeechSwitchCodeFlag; } set { _MusicSpeechSwitchCodeFlag = FieldValue.Checked(value, 0xFF, "MusicSpeechSwitchCodeFlag"); } }
            private UInt32 _DecoderIdentificationCodeFlag;
            public UInt32 DecoderIdentificationCodeFlag { get { return _DecoderIdentificationCodeFlag; } set { _DecoderIdentificationCodeFlag = FieldValue.Checked(value, 0xFF, "DecoderIdentificationCodeFlag"); } }
            private UInt32 _NumberOfValidProgramServiceStrings;
            /// <summary>Setting the count grows ProgramServiceNameList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfValidProgramServiceStrings
            {
                get { return _NumberOfValidProgramServiceStrings; }
                set
                {
                    _NumberOfValidProgramServiceStrings = FieldValue.Checked(value, 0xFF, "NumberOfValidProgramServiceStrings");
                    while (ProgramServiceNameList.Count < (int)_NumberOfValidProgramServiceStrings) ProgramServiceNameList.Add(new ProgramServiceNameSubField());
                    while (ProgramServiceNameList.Count > (int)_NumberOfValidProgramServiceStrings) ProgramServiceNameList.RemoveAt(ProgramServiceNameList.Count - 1);
                }
            }
            private readonly List<ProgramServiceNameSubField> _ProgramServiceNameList = new List<ProgramServiceNameSubField>();
            public List<ProgramServiceNameSubField> ProgramServiceNameList { get { return _ProgramServiceNameList; } }
            public enum DecoderIdentificationCodeFlagEnum { InvalidDecoderIdentificationCodeFlagValue }
            public static class DecoderIdentificationCodeFlagInfo
            {
                public static DecoderIdentificationCodeFlagEnum ValueToDecoderIdentificationCodeFlag(UInt32 value)
                {
                    return DecoderIdentificationCodeFlagEnum.InvalidDecoderIdentificationCodeFlagValue;
                }
                public static UInt32 DecoderIdentificationCodeFlagToValue(DecoderIdentificationCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String DecoderIdentificationCodeFlagToString(DecoderIdentificationCodeFlagEnum enumItem)
                {
                    return "Invalid DecoderIdentificationCodeFlag Value";
                }
                public static String DecoderIdentificationCodeFlagToDescription() { return ""; }
            }
            public enum MusicSpeechSwitchCodeFlagEnum { InvalidMusicSpeechSwitchCodeFlagValue }
            public static class MusicSpeechSwitchCodeFlagInfo
            {
                public static MusicSpeechSwitchCodeFlagEnum ValueToMusicSpeechSwitchCodeFlag(UInt32 value)
                {
                    return MusicSpeechSwitchCodeFlagEnum.InvalidMusicSpeechSwitchCodeFlagValue;
                }
                public static UInt32 MusicSpeechSwitchCodeFlagToValue(MusicSpeechSwitchCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String MusicSpeechSwitchCodeFlagToString(MusicSpeechSwitchCodeFlagEnum enumItem)
                {
                    return "Invalid MusicSpeechSwitchCodeFlag Value";
                }
                public static String MusicSpeechSwitchCodeFlagToDescription() { return ""; }
            }
            public enum TrafficAnnouncementCodeFlagEnum { InvalidTrafficAnnouncementCodeFlagValue }
            public static class TrafficAnnouncementCodeFlagInfo
            {
                public static TrafficAnnouncementCodeFlagEnum ValueToTrafficAnnouncementCodeFlag(UInt32 value)
                {
                    return TrafficAnnouncementCodeFlagEnum.InvalidTrafficAnnouncementCodeFlagValue;
                }
                public static UInt32 TrafficAnnouncementCodeFlagToValue(TrafficAnnouncementCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TrafficAnnouncementCodeFlagToString(TrafficAnnouncementCodeFlagEnum enumItem)
                {
                    return "Invalid TrafficAnnouncementCodeFlag Value";
                }
                public static String TrafficAnnouncementCodeFlagToDescription() { return ""; }
            }
            public enum TrafficProgramCodeFlagEnum { InvalidTrafficProgramCodeFlagValue }
            public static class TrafficProgramCodeFlagInfo
            {
                public static TrafficProgramCodeFlagEnum ValueToTrafficProgramCodeFlag(UInt32 value)
                {
                    return TrafficProgramCodeFlagEnum.InvalidTrafficProgramCodeFlagValue;
                }
                public static UInt32 TrafficProgramCodeFlagToValue(TrafficProgramCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TrafficProgramCodeFlagToString(TrafficProgramCodeFlagEnum enumItem)
                {
                    return "Invalid TrafficProgramCodeFlag Value";
                }
                public static String TrafficProgramCodeFlagToDescription() { return ""; }
            }
        }
        public class ProgramServiceNameSubField
        {
            public UInt64 NameString { get; set; }
            private UInt32 _NullTerminator;
            public UInt32 NullTerminator { get { return _NullTerminator; } set { _NullTerminator = FieldValue.Checked(value, 0xFF, "NullTerminator"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                NameString = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
                NullTerminator = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUlongLittleEndian(NameString, 64);
                bitBuilder.AddBitsAsUint(NullTerminator, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TrafficProgramCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TrafficAnnouncementCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MusicSpeechSwitchCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DecoderIdentificationCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfValidProgramServiceStrings = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ProgramServiceNameList.Count; i++) UserFields.ProgramServiceNameList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgramCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.TrafficAnnouncementCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.MusicSpeechSwitchCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.DecoderIdentificationCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfValidProgramServiceStrings, 8);
            foreach (var entry in UserFields.ProgramServiceNameList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RadioTextInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _TrafficProgramCodeFlag;
            public UInt32 TrafficProgramCodeFlag { get { return _TrafficProgramCodeFlag; } set { _TrafficProgramCodeFlag = FieldValue.Checked(value, 0xFF, "TrafficProgramCodeFlag"); } }
            private UInt32 _TextABFlag;
            public UInt32 TextABFlag { get { return _TextABFlag; } set { _TextABFlag = FieldValue.Checked(value, 0xFF, "TextABFlag"); } }
            private UInt32 _RadioTextLength;
            /// <summary>Setting the count grows RadioTextList with new entries or trims it from the end.</summary>
            public UInt32 RadioTextLength
            {
                get { return _RadioTextLength; }
                set
                {
                    _RadioTextLength = FieldValue.Checked(value, 0xFF, "RadioTextLength");
                    while (RadioTextList.Count < (int)_RadioTextLength) RadioTextList.Add(0);
                    while (RadioTextList.Count > (int)_RadioTextLength) RadioTextList.RemoveAt(RadioTextList.Count - 1);
                }
            }
            private readonly List<UInt32> _RadioTextList = new List<UInt32>();
            public List<UInt32> RadioTextList { get { return _RadioTextList; } }
            public enum TextABFlagEnum { InvalidTextABFlagValue }
            public static class TextABFlagInfo
            {
                public static TextABFlagEnum ValueToTextABFlag(UInt32 value)
                {
                    return TextABFlagEnum.InvalidTextABFlagValue;
                }
                public static UInt32 TextABFlagToValue(TextABFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TextABFlagToString(TextABFlagEnum enumItem)
                {
                    return "Invalid TextABFlag Value";
                }
                public static String TextABFlagToDescription() { return ""; }
            }
            public enum TrafficProgramCodeFlagEnum { InvalidTrafficProgramCodeFlagValue }
            public static class TrafficProgramCodeFlagInfo
            {
                public static TrafficProgramCodeFlagEnum ValueToTrafficProgramCodeFlag(UInt32 value)
                {
                    return TrafficProgramCodeFlagEnum.InvalidTrafficProgramCodeFlagValue;
                }
                public static UInt32 TrafficProgramCodeFlagToValue(TrafficProgramCodeFlagEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TrafficProgramCodeFlagToString(TrafficProgramCodeFlagEnum enumItem)
                {
                    return "Invalid TrafficProgramCodeFlag Value";
                }
                public static String TrafficProgramCodeFlagToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TrafficProgramCodeFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TextABFlag = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RadioTextLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RadioTextList.Count; i++) UserFields.RadioTextList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgramCodeFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.TextABFlag, 8);
            bitBuilder.AddBitsAsUint(UserFields.RadioTextLength, 8);
            foreach (UInt32 element in UserFields.RadioTextList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RdsGroupProcessing : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForRdsGroupProcessing) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsGroupProcessingInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RDS_GROUP_PROCESSING); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _GroupsToProcess;
            public UInt32 GroupsToProcess { get { return _GroupsToProcess; } set { _GroupsToProcess = FieldValue.Checked(value, 0xFFFFFFFF, "GroupsToProcess"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.GroupsToProcess = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.GroupsToProcess, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RdsGroups : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForRdsGroups) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsGroupsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RDS_GROUPS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RdsGroupEnableMask;
            public UInt32 RdsGroupEnableMask { get { return _RdsGroupEnableMask; } set { _RdsGroupEnableMask = FieldValue.Checked(value, 0xFFFFFFFF, "RdsGroupEnableMask"); } }
            private UInt32 _RdsBufferSize;
            public UInt32 RdsBufferSize { get { return _RdsBufferSize; } set { _RdsBufferSize = FieldValue.Checked(value, 0xFFFFFFFF, "RdsBufferSize"); } }
            private UInt32 _EnableRdsChangeFilter;
            public UInt32 EnableRdsChangeFilter { get { return _EnableRdsChangeFilter; } set { _EnableRdsChangeFilter = FieldValue.Checked(value, 0xFF, "EnableRdsChangeFilter"); } }
            public enum EnableRdsChangeFilterEnum { InvalidEnableRdsChangeFilterValue }
            public static class EnableRdsChangeFilterInfo
            {
                public static EnableRdsChangeFilterEnum ValueToEnableRdsChangeFilter(UInt32 value)
                {
                    return EnableRdsChangeFilterEnum.InvalidEnableRdsChangeFilterValue;
                }
                public static UInt32 EnableRdsChangeFilterToValue(EnableRdsChangeFilterEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EnableRdsChangeFilterToString(EnableRdsChangeFilterEnum enumItem)
                {
                    return "Invalid EnableRdsChangeFilter Value";
                }
                public static String EnableRdsChangeFilterToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RdsGroupEnableMask = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.RdsBufferSize = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.EnableRdsChangeFilter = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RdsGroupEnableMask, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RdsBufferSize, 32);
            bitBuilder.AddBitsAsUint(UserFields.EnableRdsChangeFilter, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RdsLockStatus : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsLockStatusInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RdsCapability;
            public UInt32 RdsCapability { get { return _RdsCapability; } set { _RdsCapability = FieldValue.Checked(value, 0xFF, "RdsCapability"); } }
            public enum RdsCapabilityEnum { InvalidRdsCapabilityValue }
            public static class RdsCapabilityInfo
            {
                public static RdsCapabilityEnum ValueToRdsCapability(UInt32 value)
                {
                    return RdsCapabilityEnum.InvalidRdsCapabilityValue;
                }
                public static UInt32 RdsCapabilityToValue(RdsCapabilityEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsCapabilityToString(RdsCapabilityEnum enumItem)
                {
                    return "Invalid RdsCapability Value";
                }
                public static String RdsCapabilityToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RdsCapability = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsCapability, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RdsRxData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsRxDataInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfRdsGroups;
            /// <summary>Setting the count grows RdsGroupListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfRdsGroups
            {
                get { return _NumberOfRdsGroups; }
                set
                {
                    _NumberOfRdsGroups = FieldValue.Checked(value, 0xFF, "NumberOfRdsGroups");
                    while (RdsGroupListList.Count < (int)_NumberOfRdsGroups) RdsGroupListList.Add(new RdsGroupListSubField());
                    while (RdsGroupListList.Count > (int)_NumberOfRdsGroups) RdsGroupListList.RemoveAt(RdsGroupListList.Count - 1);
                }
            }
            private readonly List<RdsGroupListSubField> _RdsGroupListList = new List<RdsGroupListSubField>();
            public List<RdsGroupListSubField> RdsGroupListList { get { return _RdsGroupListList; } }
        }
        public class RdsGroupListSubField
        {
            private UInt32 _RdsGroupBlockInfo1;
            public UInt32 RdsGroupBlockInfo1 { get { return _RdsGroupBlockInfo1; } set { _RdsGroupBlockInfo1 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo1"); } }
            private UInt32 _RdsGroupBlockInfo2;
            public UInt32 RdsGroupBlockInfo2 { get { return _RdsGroupBlockInfo2; } set { _RdsGroupBlockInfo2 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo2"); } }
            private UInt32 _RdsGroupBlockInfo3;
            public UInt32 RdsGroupBlockInfo3 { get { return _RdsGroupBlockInfo3; } set { _RdsGroupBlockInfo3 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo3"); } }
            private UInt32 _RdsGroupBlockInfo4;
            public UInt32 RdsGroupBlockInfo4 { get { return _RdsGroupBlockInfo4; } set { _RdsGroupBlockInfo4 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo4"); } }
            private UInt32 _RdsGroupBlockStatusReserved;
            public UInt32 RdsGroupBlockStatusReserved { get { return _RdsGroupBlockStatusReserved; } set { _RdsGroupBlockStatusReserved = FieldValue.Checked(value, 0x1, "RdsGroupBlockStatusReserved"); } }
            private UInt32 _RdsGroupBlockStatusCorrectableErrors;
            public UInt32 RdsGroupBlockStatusCorrectableErrors { get { return _RdsGroupBlockStatusCorrectableErrors; } set { _RdsGroupBlockStatusCorrectableErrors = FieldValue.Checked(value, 0xF, "RdsGroupBlockStatusCorrectableErrors"); } }
            private UInt32 _RdsGroupBlockStatusBlockId;
            public UInt32 RdsGroupBlockStatusBlockId { get { return _RdsGroupBlockStatusBlockId; } set { _RdsGroupBlockStatusBlockId = FieldValue.Checked(value, 0x7, "RdsGroupBlockStatusBlockId"); } }
            public enum RdsGroupBlockStatusBlockIdEnum { InvalidRdsGroupBlockStatusBlockIdValue }
            public static class RdsGroupBlockStatusBlockIdInfo
            {
                public static RdsGroupBlockStatusBlockIdEnum ValueToRdsGroupBlockStatusBlockId(UInt32 value)
                {
                    return RdsGroupBlockStatusBlockIdEnum.InvalidRdsGroupBlockStatusBlockIdValue;
                }
                public static UInt32 RdsGroupBlockStatusBlockIdToValue(RdsGroupBlockStatusBlockIdEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsGroupBlockStatusBlockIdToString(RdsGroupBlockStatusBlockIdEnum enumItem)
                {
                    return "Invalid RdsGroupBlockStatusBlockId Value";
                }
                public static String RdsGroupBlockStatusBlockIdToDescription() { return ""; }
            }
            public enum RdsGroupBlockStatusCorrectableErrorsEnum { InvalidRdsGroupBlockStatusCorrectableErrorsValue }
            public static class RdsGroupBlockStatusCorrectableErrorsInfo
            {
                public static RdsGroupBlockStatusCorrectableErrorsEnum ValueToRdsGroupBlockStatusCorrectableErrors(UInt32 value)
                {
                    return RdsGroupBlockStatusCorrectableErrorsEnum.InvalidRdsGroupBlockStatusCorrectableErrorsValue;
                }
                public static UInt32 RdsGroupBlockStatusCorrectableErrorsToValue(RdsGroupBlockStatusCorrectableErrorsEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsGroupBlockStatusCorrectableErrorsToString(RdsGroupBlockStatusCorrectableErrorsEnum enumItem)
                {
                    return "Invalid RdsGroupBlockStatusCorrectableErrors Value";
                }
                public static String RdsGroupBlockStatusCorrectableErrorsToDescription() { return ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                RdsGroupBlockInfo1 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockInfo2 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockInfo3 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockInfo4 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockStatusReserved = bitBuilder.RemoveBitsAsUint(1);
                RdsGroupBlockStatusCorrectableErrors = bitBuilder.RemoveBitsAsUint(4);
                RdsGroupBlockStatusBlockId = bitBuilder.RemoveBitsAsUint(3);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo1, 16);
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo2, 16);
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo3, 16);
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo4, 16);
                bitBuilder.AddBitsAsUint(RdsGroupBlockStatusReserved, 1);
                bitBuilder.AddBitsAsUint(RdsGroupBlockStatusCorrectableErrors, 4);
                bitBuilder.AddBitsAsUint(RdsGroupBlockStatusBlockId, 3);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfRdsGroups = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RdsGroupListList.Count; i++) UserFields.RdsGroupListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfRdsGroups, 8);
            foreach (var entry in UserFields.RdsGroupListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadExtGroupCounters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForReadExtGroupCounters) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadExtGroupCountersInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.READ_EXT_GROUP_COUNTERS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ResetCounters;
            public UInt32 ResetCounters { get { return _ResetCounters; } set { _ResetCounters = FieldValue.Checked(value, 0xFF, "ResetCounters"); } }
            public enum ResetCountersEnum { InvalidResetCountersValue }
            public static class ResetCountersInfo
            {
                public static ResetCountersEnum ValueToResetCounters(UInt32 value)
                {
                    return ResetCountersEnum.InvalidResetCountersValue;
                }
                public static UInt32 ResetCountersToValue(ResetCountersEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ResetCountersToString(ResetCountersEnum enumItem)
                {
                    return "Invalid ResetCounters Value";
                }
                public static String ResetCountersToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ResetCounters = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.ResetCounters, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadGroupCounters : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForReadGroupCounters) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadGroupCountersInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.READ_GROUP_COUNTERS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ResetCounters;
            public UInt32 ResetCounters { get { return _ResetCounters; } set { _ResetCounters = FieldValue.Checked(value, 0xFF, "ResetCounters"); } }
            public enum ResetCountersEnum { InvalidResetCountersValue }
            public static class ResetCountersInfo
            {
                public static ResetCountersEnum ValueToResetCounters(UInt32 value)
                {
                    return ResetCountersEnum.InvalidResetCountersValue;
                }
                public static UInt32 ResetCountersToValue(ResetCountersEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ResetCountersToString(ResetCountersEnum enumItem)
                {
                    return "Invalid ResetCounters Value";
                }
                public static String ResetCountersToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ResetCounters = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.ResetCounters, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Reset : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForReset) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ResetInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RESET); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RxTest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForRxTest) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RxTestInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.RX_TEST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _DeEmphasis;
            public UInt32 DeEmphasis { get { return _DeEmphasis; } set { _DeEmphasis = FieldValue.Checked(value, 0xFF, "DeEmphasis"); } }
            private UInt32 _HighAndLowSideInjection;
            public UInt32 HighAndLowSideInjection { get { return _HighAndLowSideInjection; } set { _HighAndLowSideInjection = FieldValue.Checked(value, 0xFF, "HighAndLowSideInjection"); } }
            private UInt32 _Antenna;
            public UInt32 Antenna { get { return _Antenna; } set { _Antenna = FieldValue.Checked(value, 0xFF, "Antenna"); } }
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "TuneFrequency"); } }
            private UInt32 _IqDetectorIntegrationLength;
            public UInt32 IqDetectorIntegrationLength { get { return _IqDetectorIntegrationLength; } set { _IqDetectorIntegrationLength = FieldValue.Checked(value, 0xFF, "IqDetectorIntegrationLength"); } }
            private UInt32 _IqAnalyzerSegmentLength;
            public UInt32 IqAnalyzerSegmentLength { get { return _IqAnalyzerSegmentLength; } set { _IqAnalyzerSegmentLength = FieldValue.Checked(value, 0xFF, "IqAnalyzerSegmentLength"); } }
            private UInt32 _Stereo;
            public UInt32 Stereo { get { return _Stereo; } set { _Stereo = FieldValue.Checked(value, 0xFF, "Stereo"); } }
            private UInt32 _NumberOfSamples;
            public UInt32 NumberOfSamples { get { return _NumberOfSamples; } set { _NumberOfSamples = FieldValue.Checked(value, 0xFF, "NumberOfSamples"); } }
            private UInt32 _EnableRds;
            public UInt32 EnableRds { get { return _EnableRds; } set { _EnableRds = FieldValue.Checked(value, 0xFF, "EnableRds"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            private UInt32 _RxGainControl;
            public UInt32 RxGainControl { get { return _RxGainControl; } set { _RxGainControl = FieldValue.Checked(value, 0xFF, "RxGainControl"); } }
            public enum AntennaEnum { InvalidAntennaValue }
            public static class AntennaInfo
            {
                public static AntennaEnum ValueToAntenna(UInt32 value)
                {
                    return AntennaEnum.InvalidAntennaValue;
                }
                public static UInt32 AntennaToValue(AntennaEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String AntennaToString(AntennaEnum enumItem)
                {
                    return "Invalid Antenna Value";
                }
                public static String AntennaToDescription() { return ""; }
            }
            public enum DeEmphasisEnum { InvalidDeEmphasisValue }
            public static class DeEmphasisInfo
            {
                public static DeEmphasisEnum ValueToDeEmphasis(UInt32 value)
                {
                    return DeEmphasisEnum.InvalidDeEmphasisValue;
                }
                public static UInt32 DeEmphasisToValue(DeEmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String DeEmphasisToString(DeEmphasisEnum enumItem)
                {
                    return "Invalid DeEmphasis Value";
                }
                public static String DeEmphasisToDescription() { return ""; }
            }
            public enum EnableRdsEnum { InvalidEnableRdsValue }
            public static class EnableRdsInfo
            {
                public static EnableRdsEnum ValueToEnableRds(UInt32 value)
                {
                    return EnableRdsEnum.InvalidEnableRdsValue;
                }
                public static UInt32 EnableRdsToValue(EnableRdsEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EnableRdsToString(EnableRdsEnum enumItem)
                {
                    return "Invalid EnableRds Value";
                }
                public static String EnableRdsToDescription() { return ""; }
            }
            public enum HighAndLowSideInjectionEnum { InvalidHighAndLowSideInjectionValue }
            public static class HighAndLowSideInjectionInfo
            {
                public static HighAndLowSideInjectionEnum ValueToHighAndLowSideInjection(UInt32 value)
                {
                    return HighAndLowSideInjectionEnum.InvalidHighAndLowSideInjectionValue;
                }
                public static UInt32 HighAndLowSideInjectionToValue(HighAndLowSideInjectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String HighAndLowSideInjectionToString(HighAndLowSideInjectionEnum enumItem)
                {
                    return "Invalid HighAndLowSideInjection Value";
                }
                public static String HighAndLowSideInjectionToDescription() { return ""; }
            }
            public enum NumberOfSamplesEnum { InvalidNumberOfSamplesValue }
            public static class NumberOfSamplesInfo
            {
                public static NumberOfSamplesEnum ValueToNumberOfSamples(UInt32 value)
                {
                    return NumberOfSamplesEnum.InvalidNumberOfSamplesValue;
                }
                public static UInt32 NumberOfSamplesToValue(NumberOfSamplesEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String NumberOfSamplesToString(NumberOfSamplesEnum enumItem)
                {
                    return "Invalid NumberOfSamples Value";
                }
                public static String NumberOfSamplesToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
            public enum RxGainControlEnum { InvalidRxGainControlValue }
            public static class RxGainControlInfo
            {
                public static RxGainControlEnum ValueToRxGainControl(UInt32 value)
                {
                    return RxGainControlEnum.InvalidRxGainControlValue;
                }
                public static UInt32 RxGainControlToValue(RxGainControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RxGainControlToString(RxGainControlEnum enumItem)
                {
                    return "Invalid RxGainControl Value";
                }
                public static String RxGainControlToDescription() { return ""; }
            }
            public enum StereoEnum { InvalidStereoValue }
            public static class StereoInfo
            {
                public static StereoEnum ValueToStereo(UInt32 value)
                {
                    return StereoEnum.InvalidStereoValue;
                }
                public static UInt32 StereoToValue(StereoEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String StereoToString(StereoEnum enumItem)
                {
                    return "Invalid Stereo Value";
                }
                public static String StereoToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.DeEmphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.HighAndLowSideInjection = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Antenna = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.IqDetectorIntegrationLength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IqAnalyzerSegmentLength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Stereo = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfSamples = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EnableRds = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RxGainControl = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.DeEmphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.HighAndLowSideInjection, 8);
            bitBuilder.AddBitsAsUint(UserFields.Antenna, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TuneFrequency, 32);
            bitBuilder.AddBitsAsUint(UserFields.IqDetectorIntegrationLength, 8);
            bitBuilder.AddBitsAsUint(UserFields.IqAnalyzerSegmentLength, 8);
            bitBuilder.AddBitsAsUint(UserFields.Stereo, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSamples, 8);
            bitBuilder.AddBitsAsUint(UserFields.EnableRds, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            bitBuilder.AddBitsAsUint(UserFields.RxGainControl, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchComplete : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchCompleteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchInProgress : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchInProgressInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0xFF, "SearchMode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchListComplete : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchListCompleteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfStationsFound;
            /// <summary>Setting the count grows StationListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfStationsFound
            {
                get { return _NumberOfStationsFound; }
                set
                {
                    _NumberOfStationsFound = FieldValue.Checked(value, 0xFF, "NumberOfStationsFound");
                    while (StationListList.Count < (int)_NumberOfStationsFound) StationListList.Add(new StationListSubField());
                    while (StationListList.Count > (int)_NumberOfStationsFound) StationListList.RemoveAt(StationListList.Count - 1);
                }
            }
            private readonly List<StationListSubField> _StationListList = new List<StationListSubField>();
            public List<StationListSubField> StationListList { get { return _StationListList; } }
        }
        public class StationListSubField
        {
            private UInt32 _StationFrequency;
            public UInt32 StationFrequency { get { return _StationFrequency; } set { _StationFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "StationFrequency"); } }
            private UInt32 _RdsCapability;
            public UInt32 RdsCapability { get { return _RdsCapability; } set { _RdsCapability = FieldValue.Checked(value, 0xFF, "RdsCapability"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _ProgramIdentificationCode;
            public UInt32 ProgramIdentificationCode { get { return _ProgramIdentificationCode; } set { _ProgramIdentificationCode = FieldValue.Checked(value, 0xFFFF, "ProgramIdentificationCode"); } }
            public enum RdsCapabilityEnum { InvalidRdsCapabilityValue }
            public static class RdsCapabilityInfo
            {
                public static RdsCapabilityEnum ValueToRdsCapability(UInt32 value)
                {
                    return RdsCapabilityEnum.InvalidRdsCapabilityValue;
                }
                public static UInt32 RdsCapabilityToValue(RdsCapabilityEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsCapabilityToString(RdsCapabilityEnum enumItem)
                {
                    return "Invalid RdsCapability Value";
                }
                public static String RdsCapabilityToDescription() { return ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                StationFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                RdsCapability = bitBuilder.RemoveBitsAsUint(8);
                ProgramType = bitBuilder.RemoveBitsAsUint(8);
                ProgramIdentificationCode = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(StationFrequency, 32);
                bitBuilder.AddBitsAsUint(RdsCapability, 8);
                bitBuilder.AddBitsAsUint(ProgramType, 8);
                bitBuilder.AddBitsAsUintLittleEndian(ProgramIdentificationCode, 16);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfStationsFound = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.StationListList.Count; i++) UserFields.StationListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfStationsFound, 8);
            foreach (var entry in UserFields.StationListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchRdsComplete : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchRdsCompleteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchRdsInProgress : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchRdsInProgressInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SearchRdsMode;
            public UInt32 SearchRdsMode { get { return _SearchRdsMode; } set { _SearchRdsMode = FieldValue.Checked(value, 0xFF, "SearchRdsMode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SearchRdsMode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchRdsMode, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchRdsStations : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForSearchRdsStations) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchRdsStationsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_RDS_STATIONS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0xFF, "SearchMode"); } }
            private UInt32 _ScanTime;
            public UInt32 ScanTime { get { return _ScanTime; } set { _ScanTime = FieldValue.Checked(value, 0xFF, "ScanTime"); } }
            private UInt32 _SearchDirection;
            public UInt32 SearchDirection { get { return _SearchDirection; } set { _SearchDirection = FieldValue.Checked(value, 0xFF, "SearchDirection"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            public enum ScanTimeEnum { InvalidScanTimeValue }
            public static class ScanTimeInfo
            {
                public static ScanTimeEnum ValueToScanTime(UInt32 value)
                {
                    return ScanTimeEnum.InvalidScanTimeValue;
                }
                public static UInt32 ScanTimeToValue(ScanTimeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ScanTimeToString(ScanTimeEnum enumItem)
                {
                    return "Invalid ScanTime Value";
                }
                public static String ScanTimeToDescription() { return ""; }
            }
            public enum SearchDirectionEnum { InvalidSearchDirectionValue }
            public static class SearchDirectionInfo
            {
                public static SearchDirectionEnum ValueToSearchDirection(UInt32 value)
                {
                    return SearchDirectionEnum.InvalidSearchDirectionValue;
                }
                public static UInt32 SearchDirectionToValue(SearchDirectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SearchDirectionToString(SearchDirectionEnum enumItem)
                {
                    return "Invalid SearchDirection Value";
                }
                public static String SearchDirectionToDescription() { return ""; }
            }
            public enum SearchModeEnum { InvalidSearchModeValue }
            public static class SearchModeInfo
            {
                public static SearchModeEnum ValueToSearchMode(UInt32 value)
                {
                    return SearchModeEnum.InvalidSearchModeValue;
                }
                public static UInt32 SearchModeToValue(SearchModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SearchModeToString(SearchModeEnum enumItem)
                {
                    return "Invalid SearchMode Value";
                }
                public static String SearchModeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ScanTime = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SearchDirection = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.ScanTime, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchDirection, 8);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchStationList : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForSearchStationList) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchStationListInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_STATION_LIST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SearchListMode;
            public UInt32 SearchListMode { get { return _SearchListMode; } set { _SearchListMode = FieldValue.Checked(value, 0xFF, "SearchListMode"); } }
            private UInt32 _SearchListDirection;
            public UInt32 SearchListDirection { get { return _SearchListDirection; } set { _SearchListDirection = FieldValue.Checked(value, 0xFF, "SearchListDirection"); } }
            private UInt32 _SearchListMax;
            public UInt32 SearchListMax { get { return _SearchListMax; } set { _SearchListMax = FieldValue.Checked(value, 0xFFFFFFFF, "SearchListMax"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            public enum SearchListDirectionEnum { InvalidSearchListDirectionValue }
            public static class SearchListDirectionInfo
            {
                public static SearchListDirectionEnum ValueToSearchListDirection(UInt32 value)
                {
                    return SearchListDirectionEnum.InvalidSearchListDirectionValue;
                }
                public static UInt32 SearchListDirectionToValue(SearchListDirectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SearchListDirectionToString(SearchListDirectionEnum enumItem)
                {
                    return "Invalid SearchListDirection Value";
                }
                public static String SearchListDirectionToDescription() { return ""; }
            }
            public enum SearchListModeEnum { InvalidSearchListModeValue }
            public static class SearchListModeInfo
            {
                public static SearchListModeEnum ValueToSearchListMode(UInt32 value)
                {
                    return SearchListModeEnum.InvalidSearchListModeValue;
                }
                public static UInt32 SearchListModeToValue(SearchListModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SearchListModeToString(SearchListModeEnum enumItem)
                {
                    return "Invalid SearchListMode Value";
                }
                public static String SearchListModeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SearchListMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SearchListDirection = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SearchListMax = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchListMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchListDirection, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.SearchListMax, 32);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SearchStations : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForSearchStations) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SearchStationsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SEARCH_STATIONS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0xFF, "SearchMode"); } }
            private UInt32 _ScanTime;
            public UInt32 ScanTime { get { return _ScanTime; } set { _ScanTime = FieldValue.Checked(value, 0xFF, "ScanTime"); } }
            private UInt32 _SearchDirection;
            public UInt32 SearchDirection { get { return _SearchDirection; } set { _SearchDirection = FieldValue.Checked(value, 0xFF, "SearchDirection"); } }
            public enum ScanTimeEnum { InvalidScanTimeValue }
            public static class ScanTimeInfo
            {
                public static ScanTimeEnum ValueToScanTime(UInt32 value)
                {
                    return ScanTimeEnum.InvalidScanTimeValue;
                }
                public static UInt32 ScanTimeToValue(ScanTimeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ScanTimeToString(ScanTimeEnum enumItem)
                {
                    return "Invalid ScanTime Value";
                }
                public static String ScanTimeToDescription() { return ""; }
            }
            public enum SearchDirectionEnum { InvalidSearchDirectionValue }
            public static class SearchDirectionInfo
            {
                public static SearchDirectionEnum ValueToSearchDirection(UInt32 value)
                {
                    return SearchDirectionEnum.InvalidSearchDirectionValue;
                }
                public static UInt32 SearchDirectionToValue(SearchDirectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SearchDirectionToString(SearchDirectionEnum enumItem)
                {
                    return "Invalid SearchDirection Value";
                }
                public static String SearchDirectionToDescription() { return ""; }
            }
            public enum SearchModeEnum { InvalidSearchModeValue }
            public static class SearchModeInfo
            {
                public static SearchModeEnum ValueToSearchMode(UInt32 value)
                {
                    return SearchModeEnum.InvalidSearchModeValue;
                }
                public static UInt32 SearchModeToValue(SearchModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SearchModeToString(SearchModeEnum enumItem)
                {
                    return "Invalid SearchMode Value";
                }
                public static String SearchModeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ScanTime = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SearchDirection = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.ScanTime, 8);
            bitBuilder.AddBitsAsUint(UserFields.SearchDirection, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ServiceAvailable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ServiceAvailableInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ServiceAvailable;
            public UInt32 ServiceAvailable { get { return _ServiceAvailable; } set { _ServiceAvailable = FieldValue.Checked(value, 0xFF, "ServiceAvailable"); } }
            private UInt32 _Sinr;
            public UInt32 Sinr { get { return _Sinr; } set { _Sinr = FieldValue.Checked(value, 0xFF, "Sinr"); } }
            private UInt32 _InterferenceDetectorThreshold;
            public UInt32 InterferenceDetectorThreshold { get { return _InterferenceDetectorThreshold; } set { _InterferenceDetectorThreshold = FieldValue.Checked(value, 0xFF, "InterferenceDetectorThreshold"); } }
            public enum ServiceAvailableEnum { InvalidServiceAvailableValue }
            public static class ServiceAvailableInfo
            {
                public static ServiceAvailableEnum ValueToServiceAvailable(UInt32 value)
                {
                    return ServiceAvailableEnum.InvalidServiceAvailableValue;
                }
                public static UInt32 ServiceAvailableToValue(ServiceAvailableEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ServiceAvailableToString(ServiceAvailableEnum enumItem)
                {
                    return "Invalid ServiceAvailable Value";
                }
                public static String ServiceAvailableToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ServiceAvailable = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Sinr = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorThreshold = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.ServiceAvailable, 8);
            bitBuilder.AddBitsAsUint(UserFields.Sinr, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorThreshold, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetAntenna : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetAntenna) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetAntennaInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_ANTENNA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Antenna;
            public UInt32 Antenna { get { return _Antenna; } set { _Antenna = FieldValue.Checked(value, 0xFF, "Antenna"); } }
            public enum AntennaEnum { InvalidAntennaValue }
            public static class AntennaInfo
            {
                public static AntennaEnum ValueToAntenna(UInt32 value)
                {
                    return AntennaEnum.InvalidAntennaValue;
                }
                public static UInt32 AntennaToValue(AntennaEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String AntennaToString(AntennaEnum enumItem)
                {
                    return "Invalid Antenna Value";
                }
                public static String AntennaToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Antenna = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Antenna, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetBlend : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetBlend) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetBlendInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_BLEND); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _RampRateUp;
            public UInt32 RampRateUp { get { return _RampRateUp; } set { _RampRateUp = FieldValue.Checked(value, 0xFF, "RampRateUp"); } }
            private UInt32 _DebounceNumberOfSamplesUp;
            /// <summary>Setting the count grows BlendTableList with new entries or trims it from the end.</summary>
            public UInt32 DebounceNumberOfSamplesUp
            {
                get { return _DebounceNumberOfSamplesUp; }
                set
                {
                    _DebounceNumberOfSamplesUp = FieldValue.Checked(value, 0xFF, "DebounceNumberOfSamplesUp");
                    while (BlendTableList.Count < (int)_DebounceNumberOfSamplesUp) BlendTableList.Add(0);
                    while (BlendTableList.Count > (int)_DebounceNumberOfSamplesUp) BlendTableList.RemoveAt(BlendTableList.Count - 1);
                }
            }
            private UInt32 _DebounceIndexUp;
            public UInt32 DebounceIndexUp { get { return _DebounceIndexUp; } set { _DebounceIndexUp = FieldValue.Checked(value, 0xFF, "DebounceIndexUp"); } }
            private UInt32 _SinrIndexSkipStep;
            public UInt32 SinrIndexSkipStep { get { return _SinrIndexSkipStep; } set { _SinrIndexSkipStep = FieldValue.Checked(value, 0xFF, "SinrIndexSkipStep"); } }
            private UInt32 _SinrHigh;
            public UInt32 SinrHigh { get { return _SinrHigh; } set { _SinrHigh = FieldValue.Checked(value, 0xFF, "SinrHigh"); } }
            private UInt32 _RmssiHigh;
            public UInt32 RmssiHigh { get { return _RmssiHigh; } set { _RmssiHigh = FieldValue.Checked(value, 0xFF, "RmssiHigh"); } }
            private UInt32 _IndexHigh;
            public UInt32 IndexHigh { get { return _IndexHigh; } set { _IndexHigh = FieldValue.Checked(value, 0xFF, "IndexHigh"); } }
            private readonly List<UInt32> _BlendTableList = new List<UInt32>();
            public List<UInt32> BlendTableList { get { return _BlendTableList; } }
            public enum TypeEnum { InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    return TypeEnum.InvalidTypeValue;
                }
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    return "Invalid Type Value";
                }
                public static String TypeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Type = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RampRateUp = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DebounceNumberOfSamplesUp = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DebounceIndexUp = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SinrIndexSkipStep = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SinrHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RmssiHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IndexHigh = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.BlendTableList.Count; i++) UserFields.BlendTableList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Type, 8);
            bitBuilder.AddBitsAsUint(UserFields.RampRateUp, 8);
            bitBuilder.AddBitsAsUint(UserFields.DebounceNumberOfSamplesUp, 8);
            bitBuilder.AddBitsAsUint(UserFields.DebounceIndexUp, 8);
            bitBuilder.AddBitsAsUint(UserFields.SinrIndexSkipStep, 8);
            bitBuilder.AddBitsAsUint(UserFields.SinrHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.RmssiHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.IndexHigh, 8);
            foreach (UInt32 element in UserFields.BlendTableList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetChannelDetectionThresholds : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetChannelDetectionThresholds) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetChannelDetectionThresholdsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CHANNEL_DETECTION_THRESHOLDS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _AcquisitionThreshold;
            public UInt32 AcquisitionThreshold { get { return _AcquisitionThreshold; } set { _AcquisitionThreshold = FieldValue.Checked(value, 0xFF, "AcquisitionThreshold"); } }
            private UInt32 _NumberOfSamples;
            public UInt32 NumberOfSamples { get { return _NumberOfSamples; } set { _NumberOfSamples = FieldValue.Checked(value, 0xFF, "NumberOfSamples"); } }
            private UInt32 _InterferenceDetectorOutputThresholdLow;
            public UInt32 InterferenceDetectorOutputThresholdLow { get { return _InterferenceDetectorOutputThresholdLow; } set { _InterferenceDetectorOutputThresholdLow = FieldValue.Checked(value, 0xFF, "InterferenceDetectorOutputThresholdLow"); } }
            private UInt32 _InterferenceDetectorOutputThresholdHigh;
            public UInt32 InterferenceDetectorOutputThresholdHigh { get { return _InterferenceDetectorOutputThresholdHigh; } set { _InterferenceDetectorOutputThresholdHigh = FieldValue.Checked(value, 0xFF, "InterferenceDetectorOutputThresholdHigh"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.AcquisitionThreshold = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfSamples = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorOutputThresholdLow = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorOutputThresholdHigh = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.AcquisitionThreshold, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSamples, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorOutputThresholdLow, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorOutputThresholdHigh, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetDcCalibrationData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetDcCalibrationData) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetDcCalibrationDataInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _DccLoI0;
            public UInt32 DccLoI0 { get { return _DccLoI0; } set { _DccLoI0 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI0"); } }
            private UInt32 _DccLoI1;
            public UInt32 DccLoI1 { get { return _DccLoI1; } set { _DccLoI1 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI1"); } }
            private UInt32 _DccLoI2;
            public UInt32 DccLoI2 { get { return _DccLoI2; } set { _DccLoI2 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI2"); } }
            private UInt32 _DccLoI3;
            public UInt32 DccLoI3 { get { return _DccLoI3; } set { _DccLoI3 = FieldValue.Checked(value, 0xFFFFFF, "DccLoI3"); } }
            private UInt32 _DccLoQ0;
            public UInt32 DccLoQ0 { get { return _DccLoQ0; } set { _DccLoQ0 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ0"); } }
            private UInt32 _DccLoQ1;
            public UInt32 DccLoQ1 { get { return _DccLoQ1; } set { _DccLoQ1 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ1"); } }
            private UInt32 _DccLoQ2;
            public UInt32 DccLoQ2 { get { return _DccLoQ2; } set { _DccLoQ2 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ2"); } }
            private UInt32 _DccLoQ3;
            public UInt32 DccLoQ3 { get { return _DccLoQ3; } set { _DccLoQ3 = FieldValue.Checked(value, 0xFFFFFF, "DccLoQ3"); } }
            private UInt32 _DccHiI0;
            public UInt32 DccHiI0 { get { return _DccHiI0; } set { _DccHiI0 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI0"); } }
            private UInt32 _DccHiI1;
            public UInt32 DccHiI1 { get { return _DccHiI1; } set { _DccHiI1 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI1"); } }
            private UInt32 _DccHiI2;
            public UInt32 DccHiI2 { get { return _DccHiI2; } set { _DccHiI2 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI2"); } }
            private UInt32 _DccHiI3;
            public UInt32 DccHiI3 { get { return _DccHiI3; } set { _DccHiI3 = FieldValue.Checked(value, 0xFFFFFF, "DccHiI3"); } }
            private UInt32 _DccHiQ0;
            public UInt32 DccHiQ0 { get { return _DccHiQ0; } set { _DccHiQ0 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ0"); } }
            private UInt32 _DccHiQ1;
            public UInt32 DccHiQ1 { get { return _DccHiQ1; } set { _DccHiQ1 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ1"); } }
            private UInt32 _DccHiQ2;
            public UInt32 DccHiQ2 { get { return _DccHiQ2; } set { _DccHiQ2 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ2"); } }
            private UInt32 _DccHiQ3;
            public UInt32 DccHiQ3 { get { return _DccHiQ3; } set { _DccHiQ3 = FieldValue.Checked(value, 0xFFFFFF, "DccHiQ3"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DccLoI0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoI3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccLoQ3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiI3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.DccHiQ3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoI3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccLoQ3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiI3, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ0, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ1, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ2, 24);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.DccHiQ3, 24);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetGetResetAgc : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetGetResetAgc) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetGetResetAgcInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_GET_RESET_AGC); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Ucctrl;
            public UInt32 Ucctrl { get { return _Ucctrl; } set { _Ucctrl = FieldValue.Checked(value, 0xFF, "Ucctrl"); } }
            private UInt32 _Ucgainstate;
            public UInt32 Ucgainstate { get { return _Ucgainstate; } set { _Ucgainstate = FieldValue.Checked(value, 0xFF, "Ucgainstate"); } }
            public enum UcctrlEnum { InvalidUcctrlValue }
            public static class UcctrlInfo
            {
                public static UcctrlEnum ValueToUcctrl(UInt32 value)
                {
                    return UcctrlEnum.InvalidUcctrlValue;
                }
                public static UInt32 UcctrlToValue(UcctrlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String UcctrlToString(UcctrlEnum enumItem)
                {
                    return "Invalid Ucctrl Value";
                }
                public static String UcctrlToDescription() { return ""; }
            }
            public enum UcgainstateEnum { InvalidUcgainstateValue }
            public static class UcgainstateInfo
            {
                public static UcgainstateEnum ValueToUcgainstate(UInt32 value)
                {
                    return UcgainstateEnum.InvalidUcgainstateValue;
                }
                public static UInt32 UcgainstateToValue(UcgainstateEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String UcgainstateToString(UcgainstateEnum enumItem)
                {
                    return "Invalid Ucgainstate Value";
                }
                public static String UcgainstateToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Ucctrl = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Ucgainstate = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Ucctrl, 8);
            bitBuilder.AddBitsAsUint(UserFields.Ucgainstate, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetHiLoInjection : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetHiLoInjection) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetHiLoInjectionInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_HI_LO_INJECTION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _FrequencyCount;
            public UInt32 FrequencyCount { get { return _FrequencyCount; } set { _FrequencyCount = FieldValue.Checked(value, 0xFF, "FrequencyCount"); } }
            private UInt32 _Frequency0;
            public UInt32 Frequency0 { get { return _Frequency0; } set { _Frequency0 = FieldValue.Checked(value, 0xFFFFFF, "Frequency0"); } }
            private UInt32 _InjectionSide0;
            public UInt32 InjectionSide0 { get { return _InjectionSide0; } set { _InjectionSide0 = FieldValue.Checked(value, 0xFF, "InjectionSide0"); } }
            private UInt32 _Frequency1;
            public UInt32 Frequency1 { get { return _Frequency1; } set { _Frequency1 = FieldValue.Checked(value, 0xFFFFFF, "Frequency1"); } }
            private UInt32 _InjectionSide1;
            public UInt32 InjectionSide1 { get { return _InjectionSide1; } set { _InjectionSide1 = FieldValue.Checked(value, 0xFF, "InjectionSide1"); } }
            private UInt32 _Frequency2;
            public UInt32 Frequency2 { get { return _Frequency2; } set { _Frequency2 = FieldValue.Checked(value, 0xFFFFFF, "Frequency2"); } }
            private UInt32 _InjectionSide2;
            public UInt32 InjectionSide2 { get { return _InjectionSide2; } set { _InjectionSide2 = FieldValue.Checked(value, 0xFF, "InjectionSide2"); } }
            private UInt32 _Frequency3;
            public UInt32 Frequency3 { get { return _Frequency3; } set { _Frequency3 = FieldValue.Checked(value, 0xFFFFFF, "Frequency3"); } }
            private UInt32 _InjectionSide3;
            public UInt32 InjectionSide3 { get { return _InjectionSide3; } set { _InjectionSide3 = FieldValue.Checked(value, 0xFF, "InjectionSide3"); } }
            private UInt32 _Frequency4;
            public UInt32 Frequency4 { get { return _Frequency4; } set { _Frequency4 = FieldValue.Checked(value, 0xFFFFFF, "Frequency4"); } }
            private UInt32 _InjectionSide4;
            public UInt32 InjectionSide4 { get { return _InjectionSide4; } set { _InjectionSide4 = FieldValue.Checked(value, 0xFF, "InjectionSide4"); } }
            private UInt32 _Frequency5;
            public UInt32 Frequency5 { get { return _Frequency5; } set { _Frequency5 = FieldValue.Checked(value, 0xFFFFFF, "Frequency5"); } }
            private UInt32 _InjectionSide5;
            public UInt32 InjectionSide5 { get { return _InjectionSide5; } set { _InjectionSide5 = FieldValue.Checked(value, 0xFF, "InjectionSide5"); } }
            private UInt32 _Frequency6;
            public UInt32 Frequency6 { get { return _Frequency6; } set { _Frequency6 = FieldValue.Checked(value, 0xFFFFFF, "Frequency6"); } }
            private UInt32 _InjectionSide6;
            public UInt32 InjectionSide6 { get { return _InjectionSide6; } set { _InjectionSide6 = FieldValue.Checked(value, 0xFF, "InjectionSide6"); } }
            private UInt32 _Frequency7;
            public UInt32 Frequency7 { get { return _Frequency7; } set { _Frequency7 = FieldValue.Checked(value, 0xFFFFFF, "Frequency7"); } }
            private UInt32 _InjectionSide7;
            public UInt32 InjectionSide7 { get { return _InjectionSide7; } set { _InjectionSide7 = FieldValue.Checked(value, 0xFF, "InjectionSide7"); } }
            private UInt32 _Frequency8;
            public UInt32 Frequency8 { get { return _Frequency8; } set { _Frequency8 = FieldValue.Checked(value, 0xFFFFFF, "Frequency8"); } }
            private UInt32 _InjectionSide8;
            public UInt32 InjectionSide8 { get { return _InjectionSide8; } set { _InjectionSide8 = FieldValue.Checked(value, 0xFF, "InjectionSide8"); } }
            private UInt32 _Frequency9;
            public UInt32 Frequency9 { get { return _Frequency9; } set { _Frequency9 = FieldValue.Checked(value, 0xFFFFFF, "Frequency9"); } }
            private UInt32 _InjectionSide9;
            public UInt32 InjectionSide9 { get { return _InjectionSide9; } set { _InjectionSide9 = FieldValue.Checked(value, 0xFF, "InjectionSide9"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.FrequencyCount = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency0 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide0 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency1 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency2 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency3 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide3 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency4 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide4 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency5 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide5 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency6 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide6 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency7 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide7 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency8 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide8 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frequency9 = bitBuilder.RemoveBitsAsUintLittleEndian(24);
            UserFields.InjectionSide9 = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.FrequencyCount, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency0, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency1, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide1, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency2, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide2, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency3, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide3, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency4, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide4, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency5, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide5, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency6, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide6, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency7, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide7, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency8, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide8, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frequency9, 24);
            bitBuilder.AddBitsAsUint(UserFields.InjectionSide9, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetInternalToneGenerator : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetInternalToneGenerator) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetInternalToneGeneratorInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_INTERNAL_TONE_GENERATOR); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Tone;
            public UInt32 Tone { get { return _Tone; } set { _Tone = FieldValue.Checked(value, 0xFF, "Tone"); } }
            public enum ToneEnum { InvalidToneValue }
            public static class ToneInfo
            {
                public static ToneEnum ValueToTone(UInt32 value)
                {
                    return ToneEnum.InvalidToneValue;
                }
                public static UInt32 ToneToValue(ToneEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ToneToString(ToneEnum enumItem)
                {
                    return "Invalid Tone Value";
                }
                public static String ToneToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Tone = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Tone, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetLogConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetLogConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetLogConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_LOG_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Log;
            public UInt32 Log { get { return _Log; } set { _Log = FieldValue.Checked(value, 0xFF, "Log"); } }
            private UInt32 _LogAudio;
            public UInt32 LogAudio { get { return _LogAudio; } set { _LogAudio = FieldValue.Checked(value, 0xFF, "LogAudio"); } }
            public enum LogEnum { InvalidLogValue }
            public static class LogInfo
            {
                public static LogEnum ValueToLog(UInt32 value)
                {
                    return LogEnum.InvalidLogValue;
                }
                public static UInt32 LogToValue(LogEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LogToString(LogEnum enumItem)
                {
                    return "Invalid Log Value";
                }
                public static String LogToDescription() { return ""; }
            }
            public enum LogAudioEnum { InvalidLogAudioValue }
            public static class LogAudioInfo
            {
                public static LogAudioEnum ValueToLogAudio(UInt32 value)
                {
                    return LogAudioEnum.InvalidLogAudioValue;
                }
                public static UInt32 LogAudioToValue(LogAudioEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LogAudioToString(LogAudioEnum enumItem)
                {
                    return "Invalid LogAudio Value";
                }
                public static String LogAudioToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Log = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LogAudio = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Log, 8);
            bitBuilder.AddBitsAsUint(UserFields.LogAudio, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetMuteMode : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetMuteMode) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetMuteModeInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_MUTE_MODE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _HardMute;
            public UInt32 HardMute { get { return _HardMute; } set { _HardMute = FieldValue.Checked(value, 0xFF, "HardMute"); } }
            private UInt32 _SoftMute;
            public UInt32 SoftMute { get { return _SoftMute; } set { _SoftMute = FieldValue.Checked(value, 0xFF, "SoftMute"); } }
            public enum SoftMuteEnum { InvalidSoftMuteValue }
            public static class SoftMuteInfo
            {
                public static SoftMuteEnum ValueToSoftMute(UInt32 value)
                {
                    return SoftMuteEnum.InvalidSoftMuteValue;
                }
                public static UInt32 SoftMuteToValue(SoftMuteEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SoftMuteToString(SoftMuteEnum enumItem)
                {
                    return "Invalid SoftMute Value";
                }
                public static String SoftMuteToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.HardMute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SoftMute = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.HardMute, 8);
            bitBuilder.AddBitsAsUint(UserFields.SoftMute, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetProcessCalibrationData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetProcessCalibrationData) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetProcessCalibrationDataInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _RcMom1;
            public UInt32 RcMom1 { get { return _RcMom1; } set { _RcMom1 = FieldValue.Checked(value, 0xFFFF, "RcMom1"); } }
            private UInt32 _RcMom2;
            public UInt32 RcMom2 { get { return _RcMom2; } set { _RcMom2 = FieldValue.Checked(value, 0xFFFF, "RcMom2"); } }
            private UInt32 _RcMosVar;
            public UInt32 RcMosVar { get { return _RcMosVar; } set { _RcMosVar = FieldValue.Checked(value, 0xFFFF, "RcMosVar"); } }
            private UInt32 _RcMosCap;
            public UInt32 RcMosCap { get { return _RcMosCap; } set { _RcMosCap = FieldValue.Checked(value, 0xFFFF, "RcMosCap"); } }
            private UInt32 _BbfCTuneG0;
            public UInt32 BbfCTuneG0 { get { return _BbfCTuneG0; } set { _BbfCTuneG0 = FieldValue.Checked(value, 0xFF, "BbfCTuneG0"); } }
            private UInt32 _BbfCTuneG1;
            public UInt32 BbfCTuneG1 { get { return _BbfCTuneG1; } set { _BbfCTuneG1 = FieldValue.Checked(value, 0xFF, "BbfCTuneG1"); } }
            private UInt32 _BbfCTuneG2;
            public UInt32 BbfCTuneG2 { get { return _BbfCTuneG2; } set { _BbfCTuneG2 = FieldValue.Checked(value, 0xFF, "BbfCTuneG2"); } }
            private UInt32 _BbfCTuneG3;
            public UInt32 BbfCTuneG3 { get { return _BbfCTuneG3; } set { _BbfCTuneG3 = FieldValue.Checked(value, 0xFF, "BbfCTuneG3"); } }
            private UInt32 _AdcCTune;
            public UInt32 AdcCTune { get { return _AdcCTune; } set { _AdcCTune = FieldValue.Checked(value, 0xFF, "AdcCTune"); } }
            private UInt32 _NotchR;
            public UInt32 NotchR { get { return _NotchR; } set { _NotchR = FieldValue.Checked(value, 0xFF, "NotchR"); } }
            private UInt32 _NotchC;
            public UInt32 NotchC { get { return _NotchC; } set { _NotchC = FieldValue.Checked(value, 0xFF, "NotchC"); } }
            private UInt32 _PllC1Rx;
            public UInt32 PllC1Rx { get { return _PllC1Rx; } set { _PllC1Rx = FieldValue.Checked(value, 0xFF, "PllC1Rx"); } }
            private UInt32 _PllC1Tx;
            public UInt32 PllC1Tx { get { return _PllC1Tx; } set { _PllC1Tx = FieldValue.Checked(value, 0xFF, "PllC1Tx"); } }
            private UInt32 _PllC2Rx;
            public UInt32 PllC2Rx { get { return _PllC2Rx; } set { _PllC2Rx = FieldValue.Checked(value, 0xFF, "PllC2Rx"); } }
            private UInt32 _PllC2Tx;
            public UInt32 PllC2Tx { get { return _PllC2Tx; } set { _PllC2Tx = FieldValue.Checked(value, 0xFF, "PllC2Tx"); } }
            private UInt32 _PllC3Rx;
            public UInt32 PllC3Rx { get { return _PllC3Rx; } set { _PllC3Rx = FieldValue.Checked(value, 0xFF, "PllC3Rx"); } }
            private UInt32 _PllC3Tx;
            public UInt32 PllC3Tx { get { return _PllC3Tx; } set { _PllC3Tx = FieldValue.Checked(value, 0xFF, "PllC3Tx"); } }
            private UInt32 _PllR1Rx;
            public UInt32 PllR1Rx { get { return _PllR1Rx; } set { _PllR1Rx = FieldValue.Checked(value, 0xFF, "PllR1Rx"); } }
            private UInt32 _PllR1Tx;
            public UInt32 PllR1Tx { get { return _PllR1Tx; } set { _PllR1Tx = FieldValue.Checked(value, 0xFF, "PllR1Tx"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RcMom1 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMom2 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMosVar = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.RcMosCap = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.BbfCTuneG0 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BbfCTuneG3 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AdcCTune = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotchR = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotchC = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC1Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC1Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC2Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC2Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC3Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllC3Tx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllR1Rx = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PllR1Tx = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMom1, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMom2, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMosVar, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.RcMosCap, 16);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG0, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG1, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG2, 8);
            bitBuilder.AddBitsAsUint(UserFields.BbfCTuneG3, 8);
            bitBuilder.AddBitsAsUint(UserFields.AdcCTune, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchR, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotchC, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC1Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC1Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC2Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC2Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC3Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllC3Tx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllR1Rx, 8);
            bitBuilder.AddBitsAsUint(UserFields.PllR1Tx, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetReceiverConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetReceiverConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetReceiverConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_RECEIVER_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0xFF, "Emphasis"); } }
            private UInt32 _ChannelSpacing;
            public UInt32 ChannelSpacing { get { return _ChannelSpacing; } set { _ChannelSpacing = FieldValue.Checked(value, 0xFF, "ChannelSpacing"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            private UInt32 _HighAndLowSideInjection;
            public UInt32 HighAndLowSideInjection { get { return _HighAndLowSideInjection; } set { _HighAndLowSideInjection = FieldValue.Checked(value, 0xFF, "HighAndLowSideInjection"); } }
            private UInt32 _BandLowLimit;
            public UInt32 BandLowLimit { get { return _BandLowLimit; } set { _BandLowLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandLowLimit"); } }
            private UInt32 _BandHighLimit;
            public UInt32 BandHighLimit { get { return _BandHighLimit; } set { _BandHighLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandHighLimit"); } }
            public enum ChannelSpacingEnum { InvalidChannelSpacingValue }
            public static class ChannelSpacingInfo
            {
                public static ChannelSpacingEnum ValueToChannelSpacing(UInt32 value)
                {
                    return ChannelSpacingEnum.InvalidChannelSpacingValue;
                }
                public static UInt32 ChannelSpacingToValue(ChannelSpacingEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ChannelSpacingToString(ChannelSpacingEnum enumItem)
                {
                    return "Invalid ChannelSpacing Value";
                }
                public static String ChannelSpacingToDescription() { return ""; }
            }
            public enum EmphasisEnum { InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return ""; }
            }
            public enum HighAndLowSideInjectionEnum { InvalidHighAndLowSideInjectionValue }
            public static class HighAndLowSideInjectionInfo
            {
                public static HighAndLowSideInjectionEnum ValueToHighAndLowSideInjection(UInt32 value)
                {
                    return HighAndLowSideInjectionEnum.InvalidHighAndLowSideInjectionValue;
                }
                public static UInt32 HighAndLowSideInjectionToValue(HighAndLowSideInjectionEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String HighAndLowSideInjectionToString(HighAndLowSideInjectionEnum enumItem)
                {
                    return "Invalid HighAndLowSideInjection Value";
                }
                public static String HighAndLowSideInjectionToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ChannelSpacing = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            UserFields.HighAndLowSideInjection = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BandLowLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BandHighLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.ChannelSpacing, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            bitBuilder.AddBitsAsUint(UserFields.HighAndLowSideInjection, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandLowLimit, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandHighLimit, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetRsbCalibrationData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetRsbCalibrationData) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetRsbCalibrationDataInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_CALIBRATION_DATA); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _IqA;
            public UInt32 IqA { get { return _IqA; } set { _IqA = FieldValue.Checked(value, 0xFFFF, "IqA"); } }
            private UInt32 _IqB;
            public UInt32 IqB { get { return _IqB; } set { _IqB = FieldValue.Checked(value, 0xFFFF, "IqB"); } }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IqA = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.IqB = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.IqA, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.IqB, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetSignalThreshold : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetSignalThreshold) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetSignalThresholdInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SIGNAL_THRESHOLD); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SignalThreshold;
            public UInt32 SignalThreshold { get { return _SignalThreshold; } set { _SignalThreshold = FieldValue.Checked(value, 0xFF, "SignalThreshold"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SignalThreshold = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SignalThreshold, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetSoftMute : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetSoftMute) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetSoftMuteInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SOFT_MUTE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _RampRate;
            public UInt32 RampRate { get { return _RampRate; } set { _RampRate = FieldValue.Checked(value, 0xFF, "RampRate"); } }
            private UInt32 _SinrHigh;
            public UInt32 SinrHigh { get { return _SinrHigh; } set { _SinrHigh = FieldValue.Checked(value, 0xFF, "SinrHigh"); } }
            private UInt32 _RmssiHigh;
            public UInt32 RmssiHigh { get { return _RmssiHigh; } set { _RmssiHigh = FieldValue.Checked(value, 0xFF, "RmssiHigh"); } }
            private UInt32 _IndexHigh;
            public UInt32 IndexHigh { get { return _IndexHigh; } set { _IndexHigh = FieldValue.Checked(value, 0xFF, "IndexHigh"); } }
            private readonly List<UInt32> _SoftMuteTableList = new List<UInt32>();
            public List<UInt32> SoftMuteTableList { get { return _SoftMuteTableList; } }
            public enum TypeEnum { InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    return TypeEnum.InvalidTypeValue;
                }
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    return "Invalid Type Value";
                }
                public static String TypeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Type = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RampRate = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SinrHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RmssiHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.IndexHigh = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SoftMuteTableList.Clear();
            while (bitBuilder.GetNumberOfBits() >= 8) UserFields.SoftMuteTableList.Add(bitBuilder.RemoveBitsAsUint(8));
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Type, 8);
            bitBuilder.AddBitsAsUint(UserFields.RampRate, 8);
            bitBuilder.AddBitsAsUint(UserFields.SinrHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.RmssiHigh, 8);
            bitBuilder.AddBitsAsUint(UserFields.IndexHigh, 8);
            foreach (UInt32 element in UserFields.SoftMuteTableList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetSpurFilteringTable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetSpurFilteringTable) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetSpurFilteringTableInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_SPUR_FILTERING_TABLE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _NumberOfSpurFrequenciesToFollow;
            public UInt32 NumberOfSpurFrequenciesToFollow { get { return _NumberOfSpurFrequenciesToFollow; } set { _NumberOfSpurFrequenciesToFollow = FieldValue.Checked(value, 0xFF, "NumberOfSpurFrequenciesToFollow"); } }
            private UInt32 _NumberOfSpurEntries;
            /// <summary>Setting the count grows SpurEntriesList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfSpurEntries
            {
                get { return _NumberOfSpurEntries; }
                set
                {
                    _NumberOfSpurEntries = FieldValue.Checked(value, 0xFF, "NumberOfSpurEntries");
                    while (SpurEntriesList.Count < (int)_NumberOfSpurEntries) SpurEntriesList.Add(new SpurEntriesSubField());
                    while (SpurEntriesList.Count > (int)_NumberOfSpurEntries) SpurEntriesList.RemoveAt(SpurEntriesList.Count - 1);
                }
            }
            private readonly List<SpurEntriesSubField> _SpurEntriesList = new List<SpurEntriesSubField>();
            public List<SpurEntriesSubField> SpurEntriesList { get { return _SpurEntriesList; } }
            public enum ModeEnum { START, CONTINUE, END, START_AND_END, InvalidModeValue }
            public static class ModeInfo
            {
                public static ModeEnum ValueToMode(UInt32 value)
                {
                    if (value == 0x0) return ModeEnum.START;
                    if (value == 0x1) return ModeEnum.CONTINUE;
                    if (value == 0x2) return ModeEnum.END;
                    if (value == 0x3) return ModeEnum.START_AND_END;
                    return ModeEnum.InvalidModeValue;
                }
                public static UInt32 ModeToValue(ModeEnum enumItem)
                {
                    if (enumItem == ModeEnum.START) return 0x0;
                    if (enumItem == ModeEnum.CONTINUE) return 0x1;
                    if (enumItem == ModeEnum.END) return 0x2;
                    if (enumItem == ModeEnum.START_AND_END) return 0x3;
                    return 0xFFFFFFFF;
                }
                public static String ModeToString(ModeEnum enumItem)
                {
                    if (enumItem == ModeEnum.START) return "Start";
                    if (enumItem == ModeEnum.CONTINUE) return "Continue";
                    if (enumItem == ModeEnum.END) return "End";
                    if (enumItem == ModeEnum.START_AND_END) return "Start and end";
                    return "Invalid Mode Value";
                }
                public static String ModeToDescription() { return "0x0 = Start" + Environment.NewLine + "0x1 = Continue" + Environment.NewLine + "0x2 = End" + Environment.NewLine + "0x3 = Start and end" + Environment.NewLine + ""; }
            }
            public DefaultDataModeEnum GetModeAsDefaultDataModeEnum() { return DefaultDataModeInfo.ValueToDefaultDataMode(Mode); }
            public void SetModeAsModeEnum(ModeEnum enumItem) { Mode = ModeInfo.ModeToValue(enumItem); }
        }
        public class SpurEntriesSubField
        {
            private UInt32 _SpurFrequency;
            public UInt32 SpurFrequency { get { return _SpurFrequency; } set { _SpurFrequency = FieldValue.Checked(value, 0xFFFFFF, "SpurFrequency"); } }
            private UInt32 _NumberOfSpursToTrack;
            public UInt32 NumberOfSpursToTrack { get { return _NumberOfSpursToTrack; } set { _NumberOfSpursToTrack = FieldValue.Checked(value, 0xFF, "NumberOfSpursToTrack"); } }
            private UInt32 _Spur0Entry;
            public UInt32 Spur0Entry { get { return _Spur0Entry; } set { _Spur0Entry = FieldValue.Checked(value, 0xFFFFFFFF, "Spur0Entry"); } }
            private UInt32 _Spur1Entry;
            public UInt32 Spur1Entry { get { return _Spur1Entry; } set { _Spur1Entry = FieldValue.Checked(value, 0xFFFFFFFF, "Spur1Entry"); } }
            private UInt32 _Spur2Entry;
            public UInt32 Spur2Entry { get { return _Spur2Entry; } set { _Spur2Entry = FieldValue.Checked(value, 0xFFFFFFFF, "Spur2Entry"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                SpurFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(24);
                NumberOfSpursToTrack = bitBuilder.RemoveBitsAsUint(8);
                Spur0Entry = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                Spur1Entry = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                Spur2Entry = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(SpurFrequency, 24);
                bitBuilder.AddBitsAsUint(NumberOfSpursToTrack, 8);
                bitBuilder.AddBitsAsUintLittleEndian(Spur0Entry, 32);
                bitBuilder.AddBitsAsUintLittleEndian(Spur1Entry, 32);
                bitBuilder.AddBitsAsUintLittleEndian(Spur2Entry, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfSpurFrequenciesToFollow = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfSpurEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.SpurEntriesList.Count; i++) UserFields.SpurEntriesList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSpurFrequenciesToFollow, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSpurEntries, 8);
            foreach (var entry in UserFields.SpurEntriesList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetStereoMode : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetStereoMode) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetStereoModeInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_STEREO_MODE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _StereoMode;
            public UInt32 StereoMode { get { return _StereoMode; } set { _StereoMode = FieldValue.Checked(value, 0xFF, "StereoMode"); } }
            private UInt32 _SignalBlending;
            public UInt32 SignalBlending { get { return _SignalBlending; } set { _SignalBlending = FieldValue.Checked(value, 0xFF, "SignalBlending"); } }
            private UInt32 _InterferenceBlending;
            public UInt32 InterferenceBlending { get { return _InterferenceBlending; } set { _InterferenceBlending = FieldValue.Checked(value, 0xFF, "InterferenceBlending"); } }
            private UInt32 _MonoStereoSwitch;
            public UInt32 MonoStereoSwitch { get { return _MonoStereoSwitch; } set { _MonoStereoSwitch = FieldValue.Checked(value, 0xFF, "MonoStereoSwitch"); } }
            public enum InterferenceBlendingEnum { InvalidInterferenceBlendingValue }
            public static class InterferenceBlendingInfo
            {
                public static InterferenceBlendingEnum ValueToInterferenceBlending(UInt32 value)
                {
                    return InterferenceBlendingEnum.InvalidInterferenceBlendingValue;
                }
                public static UInt32 InterferenceBlendingToValue(InterferenceBlendingEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String InterferenceBlendingToString(InterferenceBlendingEnum enumItem)
                {
                    return "Invalid InterferenceBlending Value";
                }
                public static String InterferenceBlendingToDescription() { return ""; }
            }
            public enum MonoStereoSwitchEnum { InvalidMonoStereoSwitchValue }
            public static class MonoStereoSwitchInfo
            {
                public static MonoStereoSwitchEnum ValueToMonoStereoSwitch(UInt32 value)
                {
                    return MonoStereoSwitchEnum.InvalidMonoStereoSwitchValue;
                }
                public static UInt32 MonoStereoSwitchToValue(MonoStereoSwitchEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String MonoStereoSwitchToString(MonoStereoSwitchEnum enumItem)
                {
                    return "Invalid MonoStereoSwitch Value";
                }
                public static String MonoStereoSwitchToDescription() { return ""; }
            }
            public enum SignalBlendingEnum { InvalidSignalBlendingValue }
            public static class SignalBlendingInfo
            {
                public static SignalBlendingEnum ValueToSignalBlending(UInt32 value)
                {
                    return SignalBlendingEnum.InvalidSignalBlendingValue;
                }
                public static UInt32 SignalBlendingToValue(SignalBlendingEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SignalBlendingToString(SignalBlendingEnum enumItem)
                {
                    return "Invalid SignalBlending Value";
                }
                public static String SignalBlendingToDescription() { return ""; }
            }
            public enum StereoModeEnum { InvalidStereoModeValue }
            public static class StereoModeInfo
            {
                public static StereoModeEnum ValueToStereoMode(UInt32 value)
                {
                    return StereoModeEnum.InvalidStereoModeValue;
                }
                public static UInt32 StereoModeToValue(StereoModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String StereoModeToString(StereoModeEnum enumItem)
                {
                    return "Invalid StereoMode Value";
                }
                public static String StereoModeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.StereoMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SignalBlending = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceBlending = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MonoStereoSwitch = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.StereoMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.SignalBlending, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceBlending, 8);
            bitBuilder.AddBitsAsUint(UserFields.MonoStereoSwitch, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SetTransmitterConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSetTransmitterConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SetTransmitterConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_TRANSMITTER_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0xFF, "Emphasis"); } }
            private UInt32 _RdsStandard;
            public UInt32 RdsStandard { get { return _RdsStandard; } set { _RdsStandard = FieldValue.Checked(value, 0xFF, "RdsStandard"); } }
            private UInt32 _BandLowLimit;
            public UInt32 BandLowLimit { get { return _BandLowLimit; } set { _BandLowLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandLowLimit"); } }
            private UInt32 _BandHighLimit;
            public UInt32 BandHighLimit { get { return _BandHighLimit; } set { _BandHighLimit = FieldValue.Checked(value, 0xFFFFFFFF, "BandHighLimit"); } }
            public enum EmphasisEnum { InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return ""; }
            }
            public enum RdsStandardEnum { InvalidRdsStandardValue }
            public static class RdsStandardInfo
            {
                public static RdsStandardEnum ValueToRdsStandard(UInt32 value)
                {
                    return RdsStandardEnum.InvalidRdsStandardValue;
                }
                public static UInt32 RdsStandardToValue(RdsStandardEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsStandardToString(RdsStandardEnum enumItem)
                {
                    return "Invalid RdsStandard Value";
                }
                public static String RdsStandardToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsStandard = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BandLowLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.BandHighLimit = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsStandard, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandLowLimit, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.BandHighLimit, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SsbiPeekRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSsbiPeekRegister) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SsbiPeekRegisterInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SSBI_PEEK_REGISTER); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFF, "Address"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 16);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SsbiPokeRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForSsbiPokeRegister) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SsbiPokeRegisterInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SSBI_POKE_REGISTER); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFF, "Address"); } }
            private UInt32 _Data;
            public UInt32 Data { get { return _Data; } set { _Data = FieldValue.Checked(value, 0xFF, "Data"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Data = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 16);
            bitBuilder.AddBitsAsUint(UserFields.Data, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class StereoStatus : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new StereoStatusInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _PilotPllLockIndicator;
            public UInt32 PilotPllLockIndicator { get { return _PilotPllLockIndicator; } set { _PilotPllLockIndicator = FieldValue.Checked(value, 0x1, "PilotPllLockIndicator"); } }
            private UInt32 _HardMuteRightChannelIndicator;
            public UInt32 HardMuteRightChannelIndicator { get { return _HardMuteRightChannelIndicator; } set { _HardMuteRightChannelIndicator = FieldValue.Checked(value, 0x1, "HardMuteRightChannelIndicator"); } }
            private UInt32 _HardMuteLeftChannelIndicator;
            public UInt32 HardMuteLeftChannelIndicator { get { return _HardMuteLeftChannelIndicator; } set { _HardMuteLeftChannelIndicator = FieldValue.Checked(value, 0x1, "HardMuteLeftChannelIndicator"); } }
            private UInt32 _InterferenceMitigatedSoftMuteIndicator;
            public UInt32 InterferenceMitigatedSoftMuteIndicator { get { return _InterferenceMitigatedSoftMuteIndicator; } set { _InterferenceMitigatedSoftMuteIndicator = FieldValue.Checked(value, 0x1, "InterferenceMitigatedSoftMuteIndicator"); } }
            private UInt32 _InterferenceMitigatedBlendingIndicator;
            public UInt32 InterferenceMitigatedBlendingIndicator { get { return _InterferenceMitigatedBlendingIndicator; } set { _InterferenceMitigatedBlendingIndicator = FieldValue.Checked(value, 0x1, "InterferenceMitigatedBlendingIndicator"); } }
            private UInt32 _SoftMuteIndicator;
            public UInt32 SoftMuteIndicator { get { return _SoftMuteIndicator; } set { _SoftMuteIndicator = FieldValue.Checked(value, 0x1, "SoftMuteIndicator"); } }
            private UInt32 _BlendingOnIndicator;
            public UInt32 BlendingOnIndicator { get { return _BlendingOnIndicator; } set { _BlendingOnIndicator = FieldValue.Checked(value, 0x1, "BlendingOnIndicator"); } }
            private UInt32 _StereoIndicator;
            public UInt32 StereoIndicator { get { return _StereoIndicator; } set { _StereoIndicator = FieldValue.Checked(value, 0x1, "StereoIndicator"); } }
            public enum StereoIndicatorEnum { DISABLE, ENABLE, InvalidStereoIndicatorValue }
            public static class StereoIndicatorInfo
            {
                public static StereoIndicatorEnum ValueToStereoIndicator(UInt32 value)
                {
                    if (value == 0x0) return StereoIndicatorEnum.DISABLE;
                    if (value == 0x1) return StereoIndicatorEnum.ENABLE;
                    return StereoIndicatorEnum.InvalidStereoIndicatorValue;
                }
                public static UInt32 StereoIndicatorToValue(StereoIndicatorEnum enumItem)
                {
                    if (enumItem == StereoIndicatorEnum.DISABLE) return 0x0;
                    if (enumItem == StereoIndicatorEnum.ENABLE) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String StereoIndicatorToString(StereoIndicatorEnum enumItem)
                {
                    if (enumItem == StereoIndicatorEnum.DISABLE) return "Disable";
                    if (enumItem == StereoIndicatorEnum.ENABLE) return "Enable";
                    return "Invalid StereoIndicator Value";
                }
                public static String StereoIndicatorToDescription() { return "0x0 = Disable" + Environment.NewLine + "0x1 = Enable" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.PilotPllLockIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.HardMuteRightChannelIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.HardMuteLeftChannelIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.InterferenceMitigatedSoftMuteIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.InterferenceMitigatedBlendingIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.SoftMuteIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.BlendingOnIndicator = bitBuilder.RemoveBitsAsUint(1);
            UserFields.StereoIndicator = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.PilotPllLockIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.HardMuteRightChannelIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.HardMuteLeftChannelIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceMitigatedSoftMuteIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceMitigatedBlendingIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.SoftMuteIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.BlendingOnIndicator, 1);
            bitBuilder.AddBitsAsUint(UserFields.StereoIndicator, 1);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class ToneConfiguration : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForToneConfiguration) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ToneConfigurationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TONE_CONFIGURATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _LeftChannelControl;
            public UInt32 LeftChannelControl { get { return _LeftChannelControl; } set { _LeftChannelControl = FieldValue.Checked(value, 0xFF, "LeftChannelControl"); } }
            private UInt32 _RightChannelControl;
            public UInt32 RightChannelControl { get { return _RightChannelControl; } set { _RightChannelControl = FieldValue.Checked(value, 0xFF, "RightChannelControl"); } }
            private UInt32 _ToneScalingFactorIndex;
            public UInt32 ToneScalingFactorIndex { get { return _ToneScalingFactorIndex; } set { _ToneScalingFactorIndex = FieldValue.Checked(value, 0xFF, "ToneScalingFactorIndex"); } }
            private UInt32 _LeftChannelFrequency;
            public UInt32 LeftChannelFrequency { get { return _LeftChannelFrequency; } set { _LeftChannelFrequency = FieldValue.Checked(value, 0xFF, "LeftChannelFrequency"); } }
            private UInt32 _RightChannelFrequency;
            public UInt32 RightChannelFrequency { get { return _RightChannelFrequency; } set { _RightChannelFrequency = FieldValue.Checked(value, 0xFF, "RightChannelFrequency"); } }
            private UInt32 _LeftChannelPhase;
            public UInt32 LeftChannelPhase { get { return _LeftChannelPhase; } set { _LeftChannelPhase = FieldValue.Checked(value, 0xFF, "LeftChannelPhase"); } }
            private UInt32 _RightChannelPhase;
            public UInt32 RightChannelPhase { get { return _RightChannelPhase; } set { _RightChannelPhase = FieldValue.Checked(value, 0xFF, "RightChannelPhase"); } }
            public enum LeftChannelControlEnum { InvalidLeftChannelControlValue }
            public static class LeftChannelControlInfo
            {
                public static LeftChannelControlEnum ValueToLeftChannelControl(UInt32 value)
                {
                    return LeftChannelControlEnum.InvalidLeftChannelControlValue;
                }
                public static UInt32 LeftChannelControlToValue(LeftChannelControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String LeftChannelControlToString(LeftChannelControlEnum enumItem)
                {
                    return "Invalid LeftChannelControl Value";
                }
                public static String LeftChannelControlToDescription() { return ""; }
            }
            public enum RightChannelControlEnum { InvalidRightChannelControlValue }
            public static class RightChannelControlInfo
            {
                public static RightChannelControlEnum ValueToRightChannelControl(UInt32 value)
                {
                    return RightChannelControlEnum.InvalidRightChannelControlValue;
                }
                public static UInt32 RightChannelControlToValue(RightChannelControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RightChannelControlToString(RightChannelControlEnum enumItem)
                {
                    return "Invalid RightChannelControl Value";
                }
                public static String RightChannelControlToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.LeftChannelControl = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RightChannelControl = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ToneScalingFactorIndex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LeftChannelFrequency = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RightChannelFrequency = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LeftChannelPhase = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RightChannelPhase = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.LeftChannelControl, 8);
            bitBuilder.AddBitsAsUint(UserFields.RightChannelControl, 8);
            bitBuilder.AddBitsAsUint(UserFields.ToneScalingFactorIndex, 8);
            bitBuilder.AddBitsAsUint(UserFields.LeftChannelFrequency, 8);
            bitBuilder.AddBitsAsUint(UserFields.RightChannelFrequency, 8);
            bitBuilder.AddBitsAsUint(UserFields.LeftChannelPhase, 8);
            bitBuilder.AddBitsAsUint(UserFields.RightChannelPhase, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Tune : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForTune) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TuneInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TUNE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "TuneFrequency"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TuneFrequency, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TuneStation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandStatusForTuneStation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TuneStationInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TUNE_STATION); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "TuneFrequency"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TuneFrequency, 32);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TuneStatus : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TuneStatusInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SubEvent;
            public UInt32 SubEvent { get { return _SubEvent; } set { _SubEvent = FieldValue.Checked(value, 0xFF, "SubEvent"); } }
            private UInt32 _FrequencyTuned;
            public UInt32 FrequencyTuned { get { return _FrequencyTuned; } set { _FrequencyTuned = FieldValue.Checked(value, 0xFFFFFFFF, "FrequencyTuned"); } }
            private UInt32 _ServiceAvailable;
            public UInt32 ServiceAvailable { get { return _ServiceAvailable; } set { _ServiceAvailable = FieldValue.Checked(value, 0xFF, "ServiceAvailable"); } }
            private UInt32 _Rssi;
            public UInt32 Rssi { get { return _Rssi; } set { _Rssi = FieldValue.Checked(value, 0xFF, "Rssi"); } }
            private UInt32 _StereoProgram;
            public UInt32 StereoProgram { get { return _StereoProgram; } set { _StereoProgram = FieldValue.Checked(value, 0xFF, "StereoProgram"); } }
            private UInt32 _RdsSyncStatus;
            public UInt32 RdsSyncStatus { get { return _RdsSyncStatus; } set { _RdsSyncStatus = FieldValue.Checked(value, 0xFF, "RdsSyncStatus"); } }
            private UInt32 _MuteMode;
            public UInt32 MuteMode { get { return _MuteMode; } set { _MuteMode = FieldValue.Checked(value, 0xFF, "MuteMode"); } }
            private UInt32 _Sinr;
            public UInt32 Sinr { get { return _Sinr; } set { _Sinr = FieldValue.Checked(value, 0xFF, "Sinr"); } }
            private UInt32 _InterferenceDetectorThreshold;
            public UInt32 InterferenceDetectorThreshold { get { return _InterferenceDetectorThreshold; } set { _InterferenceDetectorThreshold = FieldValue.Checked(value, 0xFF, "InterferenceDetectorThreshold"); } }
            public enum RdsSyncStatusEnum { InvalidRdsSyncStatusValue }
            public static class RdsSyncStatusInfo
            {
                public static RdsSyncStatusEnum ValueToRdsSyncStatus(UInt32 value)
                {
                    return RdsSyncStatusEnum.InvalidRdsSyncStatusValue;
                }
                public static UInt32 RdsSyncStatusToValue(RdsSyncStatusEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RdsSyncStatusToString(RdsSyncStatusEnum enumItem)
                {
                    return "Invalid RdsSyncStatus Value";
                }
                public static String RdsSyncStatusToDescription() { return ""; }
            }
            public enum ServiceAvailableEnum { InvalidServiceAvailableValue }
            public static class ServiceAvailableInfo
            {
                public static ServiceAvailableEnum ValueToServiceAvailable(UInt32 value)
                {
                    return ServiceAvailableEnum.InvalidServiceAvailableValue;
                }
                public static UInt32 ServiceAvailableToValue(ServiceAvailableEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ServiceAvailableToString(ServiceAvailableEnum enumItem)
                {
                    return "Invalid ServiceAvailable Value";
                }
                public static String ServiceAvailableToDescription() { return ""; }
            }
            public enum StereoProgramEnum { InvalidStereoProgramValue }
            public static class StereoProgramInfo
            {
                public static StereoProgramEnum ValueToStereoProgram(UInt32 value)
                {
                    return StereoProgramEnum.InvalidStereoProgramValue;
                }
                public static UInt32 StereoProgramToValue(StereoProgramEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String StereoProgramToString(StereoProgramEnum enumItem)
                {
                    return "Invalid StereoProgram Value";
                }
                public static String StereoProgramToDescription() { return ""; }
            }
            public enum SubEventEnum { InvalidSubEventValue }
            public static class SubEventInfo
            {
                public static SubEventEnum ValueToSubEvent(UInt32 value)
                {
                    return SubEventEnum.InvalidSubEventValue;
                }
                public static UInt32 SubEventToValue(SubEventEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String SubEventToString(SubEventEnum enumItem)
                {
                    return "Invalid SubEvent Value";
                }
                public static String SubEventToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SubEvent = bitBuilder.RemoveBitsAsUint(8);
            UserFields.FrequencyTuned = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ServiceAvailable = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Rssi = bitBuilder.RemoveBitsAsUint(8);
            UserFields.StereoProgram = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsSyncStatus = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MuteMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Sinr = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InterferenceDetectorThreshold = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.SubEvent, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.FrequencyTuned, 32);
            bitBuilder.AddBitsAsUint(UserFields.ServiceAvailable, 8);
            bitBuilder.AddBitsAsUint(UserFields.Rssi, 8);
            bitBuilder.AddBitsAsUint(UserFields.StereoProgram, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsSyncStatus, 8);
            bitBuilder.AddBitsAsUint(UserFields.MuteMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Sinr, 8);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceDetectorThreshold, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxGroupControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForTxGroupControl) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxGroupControlInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_GROUP_CONTROL); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _BufferControl;
            public UInt32 BufferControl { get { return _BufferControl; } set { _BufferControl = FieldValue.Checked(value, 0xFF, "BufferControl"); } }
            private UInt32 _BufferAvailableThreshold;
            public UInt32 BufferAvailableThreshold { get { return _BufferAvailableThreshold; } set { _BufferAvailableThreshold = FieldValue.Checked(value, 0xFF, "BufferAvailableThreshold"); } }
            public enum BufferControlEnum { InvalidBufferControlValue }
            public static class BufferControlInfo
            {
                public static BufferControlEnum ValueToBufferControl(UInt32 value)
                {
                    return BufferControlEnum.InvalidBufferControlValue;
                }
                public static UInt32 BufferControlToValue(BufferControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String BufferControlToString(BufferControlEnum enumItem)
                {
                    return "Invalid BufferControl Value";
                }
                public static String BufferControlToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.BufferControl = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BufferAvailableThreshold = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.BufferControl, 8);
            bitBuilder.AddBitsAsUint(UserFields.BufferAvailableThreshold, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsContinuousGroupsComplete : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsContinuousGroupsCompleteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _GroupsAvailable;
            public UInt32 GroupsAvailable { get { return _GroupsAvailable; } set { _GroupsAvailable = FieldValue.Checked(value, 0xFF, "GroupsAvailable"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.GroupsAvailable = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.GroupsAvailable, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsGetBufferSize : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForTxRdsGetBufferSize) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsGetBufferSizeInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_GET_BUFFER_SIZE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsGroupsAvailable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsGroupsAvailableInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _GroupsAvailable;
            public UInt32 GroupsAvailable { get { return _GroupsAvailable; } set { _GroupsAvailable = FieldValue.Checked(value, 0xFF, "GroupsAvailable"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.GroupsAvailable = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.GroupsAvailable, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsGroupsComplete : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Event; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsGroupsCompleteInfo(this); return info; } }
        public UInt32 EventCode { get { return 0xFF; } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _GroupsAvailable;
            public UInt32 GroupsAvailable { get { return _GroupsAvailable; } set { _GroupsAvailable = FieldValue.Checked(value, 0xFF, "GroupsAvailable"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != EventCode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.GroupsAvailable = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(EventCode, 8);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.GroupsAvailable, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForTxRdsProgramService) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsProgramServiceInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_PROGRAM_SERVICE); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ProgramServiceControl;
            public UInt32 ProgramServiceControl { get { return _ProgramServiceControl; } set { _ProgramServiceControl = FieldValue.Checked(value, 0xFF, "ProgramServiceControl"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _RepeatCount;
            public UInt32 RepeatCount { get { return _RepeatCount; } set { _RepeatCount = FieldValue.Checked(value, 0xFF, "RepeatCount"); } }
            private UInt32 _NumberOfValidProgramServiceStrings;
            /// <summary>Setting the count grows ProgramServiceNameList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfValidProgramServiceStrings
            {
                get { return _NumberOfValidProgramServiceStrings; }
                set
                {
                    _NumberOfValidProgramServiceStrings = FieldValue.Checked(value, 0xFF, "NumberOfValidProgramServiceStrings");
                    while (ProgramServiceNameList.Count < (int)_NumberOfValidProgramServiceStrings) ProgramServiceNameList.Add(new ProgramServiceNameSubField());
                    while (ProgramServiceNameList.Count > (int)_NumberOfValidProgramServiceStrings) ProgramServiceNameList.RemoveAt(ProgramServiceNameList.Count - 1);
                }
            }
            private readonly List<ProgramServiceNameSubField> _ProgramServiceNameList = new List<ProgramServiceNameSubField>();
            public List<ProgramServiceNameSubField> ProgramServiceNameList { get { return _ProgramServiceNameList; } }
            public enum ProgramServiceControlEnum { InvalidProgramServiceControlValue }
            public static class ProgramServiceControlInfo
            {
                public static ProgramServiceControlEnum ValueToProgramServiceControl(UInt32 value)
                {
                    return ProgramServiceControlEnum.InvalidProgramServiceControlValue;
                }
                public static UInt32 ProgramServiceControlToValue(ProgramServiceControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ProgramServiceControlToString(ProgramServiceControlEnum enumItem)
                {
                    return "Invalid ProgramServiceControl Value";
                }
                public static String ProgramServiceControlToDescription() { return ""; }
            }
        }
        public class ProgramServiceNameSubField
        {
            public UInt64 NameString { get; set; }
            private UInt32 _NullTerminator;
            public UInt32 NullTerminator { get { return _NullTerminator; } set { _NullTerminator = FieldValue.Checked(value, 0xFF, "NullTerminator"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                NameString = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
                NullTerminator = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUlongLittleEndian(NameString, 64);
                bitBuilder.AddBitsAsUint(NullTerminator, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ProgramServiceControl = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RepeatCount = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfValidProgramServiceStrings = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ProgramServiceNameList.Count; i++) UserFields.ProgramServiceNameList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.ProgramServiceControl, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUint(UserFields.RepeatCount, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfValidProgramServiceStrings, 8);
            foreach (var entry in UserFields.ProgramServiceNameList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsRadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForTxRdsRadioText) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsRadioTextInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_RADIO_TEXT); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RadioTextControl;
            public UInt32 RadioTextControl { get { return _RadioTextControl; } set { _RadioTextControl = FieldValue.Checked(value, 0xFF, "RadioTextControl"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xFF, "ProgramType"); } }
            private UInt32 _RadioTextLength;
            /// <summary>Setting the count grows RadioTextList with new entries or trims it from the end.</summary>
            public UInt32 RadioTextLength
            {
                get { return _RadioTextLength; }
                set
                {
                    _RadioTextLength = FieldValue.Checked(value, 0xFF, "RadioTextLength");
                    while (RadioTextList.Count < (int)_RadioTextLength) RadioTextList.Add(0);
                    while (RadioTextList.Count > (int)_RadioTextLength) RadioTextList.RemoveAt(RadioTextList.Count - 1);
                }
            }
            private readonly List<UInt32> _RadioTextList = new List<UInt32>();
            public List<UInt32> RadioTextList { get { return _RadioTextList; } }
            public enum RadioTextControlEnum { InvalidRadioTextControlValue }
            public static class RadioTextControlInfo
            {
                public static RadioTextControlEnum ValueToRadioTextControl(UInt32 value)
                {
                    return RadioTextControlEnum.InvalidRadioTextControlValue;
                }
                public static UInt32 RadioTextControlToValue(RadioTextControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RadioTextControlToString(RadioTextControlEnum enumItem)
                {
                    return "Invalid RadioTextControl Value";
                }
                public static String RadioTextControlToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RadioTextControl = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RadioTextLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RadioTextList.Count; i++) UserFields.RadioTextList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.RadioTextControl, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 8);
            bitBuilder.AddBitsAsUint(UserFields.RadioTextLength, 8);
            foreach (UInt32 element in UserFields.RadioTextList) bitBuilder.AddBitsAsUint(element, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxRdsRawGroups : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForTxRdsRawGroups) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxRdsRawGroupsInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_RDS_RAW_GROUPS); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfRdsGroups;
            /// <summary>Setting the count grows RdsGroupListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfRdsGroups
            {
                get { return _NumberOfRdsGroups; }
                set
                {
                    _NumberOfRdsGroups = FieldValue.Checked(value, 0xFF, "NumberOfRdsGroups");
                    while (RdsGroupListList.Count < (int)_NumberOfRdsGroups) RdsGroupListList.Add(new RdsGroupListSubField());
                    while (RdsGroupListList.Count > (int)_NumberOfRdsGroups) RdsGroupListList.RemoveAt(RdsGroupListList.Count - 1);
                }
            }
            private readonly List<RdsGroupListSubField> _RdsGroupListList = new List<RdsGroupListSubField>();
            public List<RdsGroupListSubField> RdsGroupListList { get { return _RdsGroupListList; } }
        }
        public class RdsGroupListSubField
        {
            private UInt32 _RdsGroupBlockInfo1;
            public UInt32 RdsGroupBlockInfo1 { get { return _RdsGroupBlockInfo1; } set { _RdsGroupBlockInfo1 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo1"); } }
            private UInt32 _RdsGroupBlockInfo2;
            public UInt32 RdsGroupBlockInfo2 { get { return _RdsGroupBlockInfo2; } set { _RdsGroupBlockInfo2 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo2"); } }
            private UInt32 _RdsGroupBlockInfo3;
            public UInt32 RdsGroupBlockInfo3 { get { return _RdsGroupBlockInfo3; } set { _RdsGroupBlockInfo3 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo3"); } }
            private UInt32 _RdsGroupBlockInfo4;
            public UInt32 RdsGroupBlockInfo4 { get { return _RdsGroupBlockInfo4; } set { _RdsGroupBlockInfo4 = FieldValue.Checked(value, 0xFFFF, "RdsGroupBlockInfo4"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                RdsGroupBlockInfo1 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockInfo2 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockInfo3 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                RdsGroupBlockInfo4 = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo1, 16);
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo2, 16);
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo3, 16);
                bitBuilder.AddBitsAsUintLittleEndian(RdsGroupBlockInfo4, 16);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfRdsGroups = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RdsGroupListList.Count; i++) UserFields.RdsGroupListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfRdsGroups, 8);
            foreach (var entry in UserFields.RdsGroupListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class TxTest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CommandCompleteForTxTest) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TxTestInfo(this); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.TX_TEST); } }
        private UInt32 _ParameterLength;
        public UInt32 ParameterLength { get { ToBitString(); return _ParameterLength; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _EnableRds;
            public UInt32 EnableRds { get { return _EnableRds; } set { _EnableRds = FieldValue.Checked(value, 0xFF, "EnableRds"); } }
            private UInt32 _PreEmphasis;
            public UInt32 PreEmphasis { get { return _PreEmphasis; } set { _PreEmphasis = FieldValue.Checked(value, 0xFF, "PreEmphasis"); } }
            private UInt32 _Stereo;
            public UInt32 Stereo { get { return _Stereo; } set { _Stereo = FieldValue.Checked(value, 0xFF, "Stereo"); } }
            private UInt32 _EnablePreEmphasis;
            public UInt32 EnablePreEmphasis { get { return _EnablePreEmphasis; } set { _EnablePreEmphasis = FieldValue.Checked(value, 0xFF, "EnablePreEmphasis"); } }
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFFFFFFFF, "TuneFrequency"); } }
            private UInt32 _ModulationMultiplierForStereo;
            public UInt32 ModulationMultiplierForStereo { get { return _ModulationMultiplierForStereo; } set { _ModulationMultiplierForStereo = FieldValue.Checked(value, 0xFF, "ModulationMultiplierForStereo"); } }
            private UInt32 _ModulationMultiplierForPilot;
            public UInt32 ModulationMultiplierForPilot { get { return _ModulationMultiplierForPilot; } set { _ModulationMultiplierForPilot = FieldValue.Checked(value, 0xFF, "ModulationMultiplierForPilot"); } }
            private UInt32 _ModulationMultiplierForRds;
            public UInt32 ModulationMultiplierForRds { get { return _ModulationMultiplierForRds; } set { _ModulationMultiplierForRds = FieldValue.Checked(value, 0xFF, "ModulationMultiplierForRds"); } }
            private UInt32 _ModulationMultiplierForMono;
            public UInt32 ModulationMultiplierForMono { get { return _ModulationMultiplierForMono; } set { _ModulationMultiplierForMono = FieldValue.Checked(value, 0xFF, "ModulationMultiplierForMono"); } }
            public enum EnablePreEmphasisEnum { InvalidEnablePreEmphasisValue }
            public static class EnablePreEmphasisInfo
            {
                public static EnablePreEmphasisEnum ValueToEnablePreEmphasis(UInt32 value)
                {
                    return EnablePreEmphasisEnum.InvalidEnablePreEmphasisValue;
                }
                public static UInt32 EnablePreEmphasisToValue(EnablePreEmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EnablePreEmphasisToString(EnablePreEmphasisEnum enumItem)
                {
                    return "Invalid EnablePreEmphasis Value";
                }
                public static String EnablePreEmphasisToDescription() { return ""; }
            }
            public enum EnableRdsEnum { InvalidEnableRdsValue }
            public static class EnableRdsInfo
            {
                public static EnableRdsEnum ValueToEnableRds(UInt32 value)
                {
                    return EnableRdsEnum.InvalidEnableRdsValue;
                }
                public static UInt32 EnableRdsToValue(EnableRdsEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String EnableRdsToString(EnableRdsEnum enumItem)
                {
                    return "Invalid EnableRds Value";
                }
                public static String EnableRdsToDescription() { return ""; }
            }
            public enum PreEmphasisEnum { InvalidPreEmphasisValue }
            public static class PreEmphasisInfo
            {
                public static PreEmphasisEnum ValueToPreEmphasis(UInt32 value)
                {
                    return PreEmphasisEnum.InvalidPreEmphasisValue;
                }
                public static UInt32 PreEmphasisToValue(PreEmphasisEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String PreEmphasisToString(PreEmphasisEnum enumItem)
                {
                    return "Invalid PreEmphasis Value";
                }
                public static String PreEmphasisToDescription() { return ""; }
            }
            public enum StereoEnum { InvalidStereoValue }
            public static class StereoInfo
            {
                public static StereoEnum ValueToStereo(UInt32 value)
                {
                    return StereoEnum.InvalidStereoValue;
                }
                public static UInt32 StereoToValue(StereoEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String StereoToString(StereoEnum enumItem)
                {
                    return "Invalid Stereo Value";
                }
                public static String StereoToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            _ParameterLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_ParameterLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_ParameterLength * 8)) return false; // Not enough bits in this packet.
            UserFields.EnableRds = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PreEmphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Stereo = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EnablePreEmphasis = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.ModulationMultiplierForStereo = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ModulationMultiplierForPilot = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ModulationMultiplierForRds = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ModulationMultiplierForMono = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, 8);
            bitBuilder.AddBitsAsUint(UserFields.EnableRds, 8);
            bitBuilder.AddBitsAsUint(UserFields.PreEmphasis, 8);
            bitBuilder.AddBitsAsUint(UserFields.Stereo, 8);
            bitBuilder.AddBitsAsUint(UserFields.EnablePreEmphasis, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.TuneFrequency, 32);
            bitBuilder.AddBitsAsUint(UserFields.ModulationMultiplierForStereo, 8);
            bitBuilder.AddBitsAsUint(UserFields.ModulationMultiplierForPilot, 8);
            bitBuilder.AddBitsAsUint(UserFields.ModulationMultiplierForRds, 8);
            bitBuilder.AddBitsAsUint(UserFields.ModulationMultiplierForMono, 8);
            _ParameterLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _ParameterLength, 8);
            return bitBuilder.ToString();
        }
    }

    /// <summary>
    /// Names the FM HCI packets that have no info class of their own; they list no fields.
    /// </summary>
    public class FMHCIPacketInfo : PacketInfoBase
    {
        private readonly string name;
        public FMHCIPacketInfo(PacketBase packet, string name) : base(packet) { this.name = name; }
        public override string Name { get { return name; } }
        public override string DisplayGroup { get { return "Receiver Control"; } }
        public override void UpdateFieldInfoFromPacket() { }
        public override void UpdatePacketFromFieldInfo(int index, string value) { }
    }

    /// <summary>
    /// Enables the receiver; the Command Complete for it reports the configuration it starts with.
    /// </summary>
    public class EnableReceiver : SELSATRO.Framework.PacketBase
    {
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return new System.Type[] { typeof(CommandCompleteForEnableReceiver) }; } }
        public override PacketInfoBase Info { get { if (info == null) info = new FMHCIPacketInfo(this, "Enable Receiver"); return info; } }
        public UInt32 Opcode { get { return CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.ENABLE_RECEIVER); } }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUintLittleEndian(16) != Opcode) return false;
            if (bitBuilder.RemoveBitsAsUint(8) != 0) return false;
            return bitBuilder.GetNumberOfBits() <= 7;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(Opcode, 16);
            bitBuilder.AddBitsAsUint(0, 8);
            return bitBuilder.ToString();
        }
    }

    public static class InjectionSideInfo
    {
        public static InjectionSideEnum ValueToInjectionSide(UInt32 value)
        {
            return value < (UInt32)InjectionSideEnum.InvalidInjectionSideValue ? (InjectionSideEnum)value : InjectionSideEnum.InvalidInjectionSideValue;
        }
        public static UInt32 InjectionSideToValue(InjectionSideEnum enumItem)
        {
            return enumItem < InjectionSideEnum.InvalidInjectionSideValue ? (UInt32)enumItem : 0xFFFFFFFF;
        }
        public static String InjectionSideToString(InjectionSideEnum enumItem)
        {
            return enumItem < InjectionSideEnum.InvalidInjectionSideValue ? enumItem.ToString() : "Invalid Injection Side Value";
        }
        public static String InjectionSideToDescription()
        {
            StringBuilder sb = new StringBuilder();
            for (InjectionSideEnum side = 0; side < InjectionSideEnum.InvalidInjectionSideValue; side++)
                sb.AppendLine(String.Format("0x{0:X} = {1}", (UInt32)side, side));
            return sb.ToString();
        }
    }
    /// <summary>
    /// The check every field setter makes: a value wider than the field is refused.
    /// </summary>
    internal static class FieldValue
    {
        public static UInt32 Checked(UInt32 value, UInt32 max, string name)
        {
            if (value > max) throw new Exception("Maximum possible value for " + name + " is 0x" + max.ToString("X"));
            return value;
        }

        public static UInt64 Checked(UInt64 value, UInt64 max, string name)
        {
            if (value > max) throw new Exception("Maximum possible value for " + name + " is 0x" + max.ToString("X"));
            return value;
        }
    }
}
