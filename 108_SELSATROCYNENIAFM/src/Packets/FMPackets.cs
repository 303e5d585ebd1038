// Packet classes of the FM packets the packet info classes describe: each a register write
// (register address, then the register bits in the order the info classes list them).
using System;
using System.Collections.Generic;
using System.Text;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class AudioControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new AudioControlInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.AUDIOCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Unused;
            public UInt32 Unused { get { return _Unused; } set { _Unused = FieldValue.Checked(value, 0x7, "Unused"); } }
            private UInt32 _RxToBluetooth;
            public UInt32 RxToBluetooth { get { return _RxToBluetooth; } set { _RxToBluetooth = FieldValue.Checked(value, 0x1, "RxToBluetooth"); } }
            private UInt32 _I2sControl;
            public UInt32 I2sControl { get { return _I2sControl; } set { _I2sControl = FieldValue.Checked(value, 0x1, "I2sControl"); } }
            private UInt32 _AudioTx;
            public UInt32 AudioTx { get { return _AudioTx; } set { _AudioTx = FieldValue.Checked(value, 0x1, "AudioTx"); } }
            private UInt32 _AudioRx;
            public UInt32 AudioRx { get { return _AudioRx; } set { _AudioRx = FieldValue.Checked(value, 0x3, "AudioRx"); } }
            public enum AudioRxEnum { InvalidAudioRxValue }
            public static class AudioRxInfo
            {
                public static AudioRxEnum ValueToAudioRx(UInt32 value)
                {
                    return AudioRxEnum.InvalidAudioRxValue;
                }
                public static UInt32 AudioRxToValue(AudioRxEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String AudioRxToString(AudioRxEnum enumItem)
                {
                    return "Invalid AudioRx Value";
                }
                public static String AudioRxToDescription() { return ""; }
            }
            public enum AudioTxEnum { OFF, ON, InvalidAudioTxValue }
            public static class AudioTxInfo
            {
                public static AudioTxEnum ValueToAudioTx(UInt32 value)
                {
                    if (value == 0x0) return AudioTxEnum.OFF;
                    if (value == 0x1) return AudioTxEnum.ON;
                    return AudioTxEnum.InvalidAudioTxValue;
                }
                public static UInt32 AudioTxToValue(AudioTxEnum enumItem)
                {
                    if (enumItem == AudioTxEnum.OFF) return 0x0;
                    if (enumItem == AudioTxEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String AudioTxToString(AudioTxEnum enumItem)
                {
                    if (enumItem == AudioTxEnum.OFF) return "Off";
                    if (enumItem == AudioTxEnum.ON) return "On";
                    return "Invalid AudioTx Value";
                }
                public static String AudioTxToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum I2sControlEnum { OFF, ON, InvalidI2sControlValue }
            public static class I2sControlInfo
            {
                public static I2sControlEnum ValueToI2sControl(UInt32 value)
                {
                    if (value == 0x0) return I2sControlEnum.OFF;
                    if (value == 0x1) return I2sControlEnum.ON;
                    return I2sControlEnum.InvalidI2sControlValue;
                }
                public static UInt32 I2sControlToValue(I2sControlEnum enumItem)
                {
                    if (enumItem == I2sControlEnum.OFF) return 0x0;
                    if (enumItem == I2sControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String I2sControlToString(I2sControlEnum enumItem)
                {
                    if (enumItem == I2sControlEnum.OFF) return "Off";
                    if (enumItem == I2sControlEnum.ON) return "On";
                    return "Invalid I2sControl Value";
                }
                public static String I2sControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum RxToBluetoothEnum { OFF, ON, InvalidRxToBluetoothValue }
            public static class RxToBluetoothInfo
            {
                public static RxToBluetoothEnum ValueToRxToBluetooth(UInt32 value)
                {
                    if (value == 0x0) return RxToBluetoothEnum.OFF;
                    if (value == 0x1) return RxToBluetoothEnum.ON;
                    return RxToBluetoothEnum.InvalidRxToBluetoothValue;
                }
                public static UInt32 RxToBluetoothToValue(RxToBluetoothEnum enumItem)
                {
                    if (enumItem == RxToBluetoothEnum.OFF) return 0x0;
                    if (enumItem == RxToBluetoothEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String RxToBluetoothToString(RxToBluetoothEnum enumItem)
                {
                    if (enumItem == RxToBluetoothEnum.OFF) return "Off";
                    if (enumItem == RxToBluetoothEnum.ON) return "On";
                    return "Invalid RxToBluetooth Value";
                }
                public static String RxToBluetoothToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.AUDIOCTRL)) return false;
            UserFields.Unused = bitBuilder.RemoveBitsAsUint(3);
            UserFields.RxToBluetooth = bitBuilder.RemoveBitsAsUint(1);
            UserFields.I2sControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.AudioTx = bitBuilder.RemoveBitsAsUint(1);
            UserFields.AudioRx = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Unused, 3);
            bitBuilder.AddBitsAsUint(UserFields.RxToBluetooth, 1);
            bitBuilder.AddBitsAsUint(UserFields.I2sControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.AudioTx, 1);
            bitBuilder.AddBitsAsUint(UserFields.AudioRx, 2);
            return bitBuilder.ToString();
        }
    }

    public class BlockPeek : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new BlockPeekInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _MemoryControl;
            public UInt32 MemoryControl { get { return _MemoryControl; } set { _MemoryControl = FieldValue.Checked(value, 0x1, "MemoryControl"); } }
            private UInt32 _MemoryAccess;
            public UInt32 MemoryAccess { get { return _MemoryAccess; } set { _MemoryAccess = FieldValue.Checked(value, 0x1, "MemoryAccess"); } }
            private UInt32 _ReadStatus;
            public UInt32 ReadStatus { get { return _ReadStatus; } set { _ReadStatus = FieldValue.Checked(value, 0x1, "ReadStatus"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xF, "Length"); } }
            private UInt32 _MemoryMode;
            public UInt32 MemoryMode { get { return _MemoryMode; } set { _MemoryMode = FieldValue.Checked(value, 0x1, "MemoryMode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFF, "Address"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            UserFields.MemoryControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.MemoryAccess = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ReadStatus = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(4);
            UserFields.MemoryMode = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Address = bitBuilder.RemoveBitsAsUint(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.MemoryControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.MemoryAccess, 1);
            bitBuilder.AddBitsAsUint(UserFields.ReadStatus, 1);
            bitBuilder.AddBitsAsUint(UserFields.Length, 4);
            bitBuilder.AddBitsAsUint(UserFields.MemoryMode, 1);
            bitBuilder.AddBitsAsUint(UserFields.Address, 16);
            return bitBuilder.ToString();
        }
    }

    public class BlockPoke : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new BlockPokeInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _MemoryControl;
            public UInt32 MemoryControl { get { return _MemoryControl; } set { _MemoryControl = FieldValue.Checked(value, 0x1, "MemoryControl"); } }
            private UInt32 _MemoryAccess;
            public UInt32 MemoryAccess { get { return _MemoryAccess; } set { _MemoryAccess = FieldValue.Checked(value, 0x1, "MemoryAccess"); } }
            private UInt32 _ReadStatus;
            public UInt32 ReadStatus { get { return _ReadStatus; } set { _ReadStatus = FieldValue.Checked(value, 0x1, "ReadStatus"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private UInt32 _MemoryMode;
            public UInt32 MemoryMode { get { return _MemoryMode; } set { _MemoryMode = FieldValue.Checked(value, 0x1, "MemoryMode"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFF, "Address"); } }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            UserFields.MemoryControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.MemoryAccess = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ReadStatus = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(4);
            UserFields.MemoryMode = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Address = bitBuilder.RemoveBitsAsUint(16);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.MemoryControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.MemoryAccess, 1);
            bitBuilder.AddBitsAsUint(UserFields.ReadStatus, 1);
            bitBuilder.AddBitsAsUint(UserFields.Length, 4);
            bitBuilder.AddBitsAsUint(UserFields.MemoryMode, 1);
            bitBuilder.AddBitsAsUint(UserFields.Address, 16);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class IoControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new IoControlInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.IOCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _MonoStereoSwitch;
            public UInt32 MonoStereoSwitch { get { return _MonoStereoSwitch; } set { _MonoStereoSwitch = FieldValue.Checked(value, 0x1, "MonoStereoSwitch"); } }
            private UInt32 _Antenna;
            public UInt32 Antenna { get { return _Antenna; } set { _Antenna = FieldValue.Checked(value, 0x1, "Antenna"); } }
            private UInt32 _InterferenceBlending;
            public UInt32 InterferenceBlending { get { return _InterferenceBlending; } set { _InterferenceBlending = FieldValue.Checked(value, 0x1, "InterferenceBlending"); } }
            private UInt32 _SignalBlending;
            public UInt32 SignalBlending { get { return _SignalBlending; } set { _SignalBlending = FieldValue.Checked(value, 0x1, "SignalBlending"); } }
            private UInt32 _MonoStereoMode;
            public UInt32 MonoStereoMode { get { return _MonoStereoMode; } set { _MonoStereoMode = FieldValue.Checked(value, 0x1, "MonoStereoMode"); } }
            private UInt32 _SoftMute;
            public UInt32 SoftMute { get { return _SoftMute; } set { _SoftMute = FieldValue.Checked(value, 0x1, "SoftMute"); } }
            private UInt32 _HardMute;
            public UInt32 HardMute { get { return _HardMute; } set { _HardMute = FieldValue.Checked(value, 0x3, "HardMute"); } }
            public enum AntennaEnum { OFF, ON, InvalidAntennaValue }
            public static class AntennaInfo
            {
                public static AntennaEnum ValueToAntenna(UInt32 value)
                {
                    if (value == 0x0) return AntennaEnum.OFF;
                    if (value == 0x1) return AntennaEnum.ON;
                    return AntennaEnum.InvalidAntennaValue;
                }
                public static UInt32 AntennaToValue(AntennaEnum enumItem)
                {
                    if (enumItem == AntennaEnum.OFF) return 0x0;
                    if (enumItem == AntennaEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String AntennaToString(AntennaEnum enumItem)
                {
                    if (enumItem == AntennaEnum.OFF) return "Off";
                    if (enumItem == AntennaEnum.ON) return "On";
                    return "Invalid Antenna Value";
                }
                public static String AntennaToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum HardMuteEnum { InvalidHardMuteValue }
            public static class HardMuteInfo
            {
                public static HardMuteEnum ValueToHardMute(UInt32 value)
                {
                    return HardMuteEnum.InvalidHardMuteValue;
                }
                public static UInt32 HardMuteToValue(HardMuteEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String HardMuteToString(HardMuteEnum enumItem)
                {
                    return "Invalid HardMute Value";
                }
                public static String HardMuteToDescription() { return ""; }
            }
            public enum InterferenceBlendingEnum { OFF, ON, InvalidInterferenceBlendingValue }
            public static class InterferenceBlendingInfo
            {
                public static InterferenceBlendingEnum ValueToInterferenceBlending(UInt32 value)
                {
                    if (value == 0x0) return InterferenceBlendingEnum.OFF;
                    if (value == 0x1) return InterferenceBlendingEnum.ON;
                    return InterferenceBlendingEnum.InvalidInterferenceBlendingValue;
                }
                public static UInt32 InterferenceBlendingToValue(InterferenceBlendingEnum enumItem)
                {
                    if (enumItem == InterferenceBlendingEnum.OFF) return 0x0;
                    if (enumItem == InterferenceBlendingEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String InterferenceBlendingToString(InterferenceBlendingEnum enumItem)
                {
                    if (enumItem == InterferenceBlendingEnum.OFF) return "Off";
                    if (enumItem == InterferenceBlendingEnum.ON) return "On";
                    return "Invalid InterferenceBlending Value";
                }
                public static String InterferenceBlendingToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum MonoStereoModeEnum { OFF, ON, InvalidMonoStereoModeValue }
            public static class MonoStereoModeInfo
            {
                public static MonoStereoModeEnum ValueToMonoStereoMode(UInt32 value)
                {
                    if (value == 0x0) return MonoStereoModeEnum.OFF;
                    if (value == 0x1) return MonoStereoModeEnum.ON;
                    return MonoStereoModeEnum.InvalidMonoStereoModeValue;
                }
                public static UInt32 MonoStereoModeToValue(MonoStereoModeEnum enumItem)
                {
                    if (enumItem == MonoStereoModeEnum.OFF) return 0x0;
                    if (enumItem == MonoStereoModeEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String MonoStereoModeToString(MonoStereoModeEnum enumItem)
                {
                    if (enumItem == MonoStereoModeEnum.OFF) return "Off";
                    if (enumItem == MonoStereoModeEnum.ON) return "On";
                    return "Invalid MonoStereoMode Value";
                }
                public static String MonoStereoModeToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum MonoStereoSwitchEnum { OFF, ON, InvalidMonoStereoSwitchValue }
            public static class MonoStereoSwitchInfo
            {
                public static MonoStereoSwitchEnum ValueToMonoStereoSwitch(UInt32 value)
                {
                    if (value == 0x0) return MonoStereoSwitchEnum.OFF;
                    if (value == 0x1) return MonoStereoSwitchEnum.ON;
                    return MonoStereoSwitchEnum.InvalidMonoStereoSwitchValue;
                }
                public static UInt32 MonoStereoSwitchToValue(MonoStereoSwitchEnum enumItem)
                {
                    if (enumItem == MonoStereoSwitchEnum.OFF) return 0x0;
                    if (enumItem == MonoStereoSwitchEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String MonoStereoSwitchToString(MonoStereoSwitchEnum enumItem)
                {
                    if (enumItem == MonoStereoSwitchEnum.OFF) return "Off";
                    if (enumItem == MonoStereoSwitchEnum.ON) return "On";
                    return "Invalid MonoStereoSwitch Value";
                }
                public static String MonoStereoSwitchToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SignalBlendingEnum { OFF, ON, InvalidSignalBlendingValue }
            public static class SignalBlendingInfo
            {
                public static SignalBlendingEnum ValueToSignalBlending(UInt32 value)
                {
                    if (value == 0x0) return SignalBlendingEnum.OFF;
                    if (value == 0x1) return SignalBlendingEnum.ON;
                    return SignalBlendingEnum.InvalidSignalBlendingValue;
                }
                public static UInt32 SignalBlendingToValue(SignalBlendingEnum enumItem)
                {
                    if (enumItem == SignalBlendingEnum.OFF) return 0x0;
                    if (enumItem == SignalBlendingEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SignalBlendingToString(SignalBlendingEnum enumItem)
                {
                    if (enumItem == SignalBlendingEnum.OFF) return "Off";
                    if (enumItem == SignalBlendingEnum.ON) return "On";
                    return "Invalid SignalBlending Value";
                }
                public static String SignalBlendingToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SoftMuteEnum { OFF, ON, InvalidSoftMuteValue }
            public static class SoftMuteInfo
            {
                public static SoftMuteEnum ValueToSoftMute(UInt32 value)
                {
                    if (value == 0x0) return SoftMuteEnum.OFF;
                    if (value == 0x1) return SoftMuteEnum.ON;
                    return SoftMuteEnum.InvalidSoftMuteValue;
                }
                public static UInt32 SoftMuteToValue(SoftMuteEnum enumItem)
                {
                    if (enumItem == SoftMuteEnum.OFF) return 0x0;
                    if (enumItem == SoftMuteEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SoftMuteToString(SoftMuteEnum enumItem)
                {
                    if (enumItem == SoftMuteEnum.OFF) return "Off";
                    if (enumItem == SoftMuteEnum.ON) return "On";
                    return "Invalid SoftMute Value";
                }
                public static String SoftMuteToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.IOCTRL)) return false;
            UserFields.MonoStereoSwitch = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Antenna = bitBuilder.RemoveBitsAsUint(1);
            UserFields.InterferenceBlending = bitBuilder.RemoveBitsAsUint(1);
            UserFields.SignalBlending = bitBuilder.RemoveBitsAsUint(1);
            UserFields.MonoStereoMode = bitBuilder.RemoveBitsAsUint(1);
            UserFields.SoftMute = bitBuilder.RemoveBitsAsUint(1);
            UserFields.HardMute = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.MonoStereoSwitch, 1);
            bitBuilder.AddBitsAsUint(UserFields.Antenna, 1);
            bitBuilder.AddBitsAsUint(UserFields.InterferenceBlending, 1);
            bitBuilder.AddBitsAsUint(UserFields.SignalBlending, 1);
            bitBuilder.AddBitsAsUint(UserFields.MonoStereoMode, 1);
            bitBuilder.AddBitsAsUint(UserFields.SoftMute, 1);
            bitBuilder.AddBitsAsUint(UserFields.HardMute, 2);
            return bitBuilder.ToString();
        }
    }

    public class MultiplePeek : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MultiplePeekInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _MemoryControl;
            public UInt32 MemoryControl { get { return _MemoryControl; } set { _MemoryControl = FieldValue.Checked(value, 0x1, "MemoryControl"); } }
            private UInt32 _MemoryAccess;
            public UInt32 MemoryAccess { get { return _MemoryAccess; } set { _MemoryAccess = FieldValue.Checked(value, 0x1, "MemoryAccess"); } }
            private UInt32 _ReadStatus;
            public UInt32 ReadStatus { get { return _ReadStatus; } set { _ReadStatus = FieldValue.Checked(value, 0x1, "ReadStatus"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows PeekInfoList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xF, "Length");
                    while (PeekInfoList.Count < (int)_Length) PeekInfoList.Add(new PeekInfoSubField());
                    while (PeekInfoList.Count > (int)_Length) PeekInfoList.RemoveAt(PeekInfoList.Count - 1);
                }
            }
            private UInt32 _MemoryMode;
            public UInt32 MemoryMode { get { return _MemoryMode; } set { _MemoryMode = FieldValue.Checked(value, 0x1, "MemoryMode"); } }
            private readonly List<PeekInfoSubField> _PeekInfoList = new List<PeekInfoSubField>();
            public List<PeekInfoSubField> PeekInfoList { get { return _PeekInfoList; } }
        }
        public class PeekInfoSubField
        {
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFF, "Address"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Address = bitBuilder.RemoveBitsAsUint(16);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Address, 16);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            UserFields.MemoryControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.MemoryAccess = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ReadStatus = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(4);
            UserFields.MemoryMode = bitBuilder.RemoveBitsAsUint(1);
            for (int i = 0; i < UserFields.PeekInfoList.Count; i++) UserFields.PeekInfoList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.MemoryControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.MemoryAccess, 1);
            bitBuilder.AddBitsAsUint(UserFields.ReadStatus, 1);
            bitBuilder.AddBitsAsUint(UserFields.Length, 4);
            bitBuilder.AddBitsAsUint(UserFields.MemoryMode, 1);
            foreach (var entry in UserFields.PeekInfoList) bitBuilder.AddBitsAsString(entry.ToBitString());
            return bitBuilder.ToString();
        }
    }

    public class MultiplePoke : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MultiplePokeInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _MemoryControl;
            public UInt32 MemoryControl { get { return _MemoryControl; } set { _MemoryControl = FieldValue.Checked(value, 0x1, "MemoryControl"); } }
            private UInt32 _MemoryAccess;
            public UInt32 MemoryAccess { get { return _MemoryAccess; } set { _MemoryAccess = FieldValue.Checked(value, 0x1, "MemoryAccess"); } }
            private UInt32 _ReadStatus;
            public UInt32 ReadStatus { get { return _ReadStatus; } set { _ReadStatus = FieldValue.Checked(value, 0x1, "ReadStatus"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows PokeInfoList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xF, "Length");
                    while (PokeInfoList.Count < (int)_Length) PokeInfoList.Add(new PokeInfoSubField());
                    while (PokeInfoList.Count > (int)_Length) PokeInfoList.RemoveAt(PokeInfoList.Count - 1);
                }
            }
            private UInt32 _MemoryMode;
            public UInt32 MemoryMode { get { return _MemoryMode; } set { _MemoryMode = FieldValue.Checked(value, 0x1, "MemoryMode"); } }
            private readonly List<PokeInfoSubField> _PokeInfoList = new List<PokeInfoSubField>();
            public List<PokeInfoSubField> PokeInfoList { get { return _PokeInfoList; } }
        }
        public class PokeInfoSubField
        {
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFF, "Address"); } }
            private UInt32 _Data;
            public UInt32 Data { get { return _Data; } set { _Data = FieldValue.Checked(value, 0xFF, "Data"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Address = bitBuilder.RemoveBitsAsUint(16);
                Data = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Address, 16);
                bitBuilder.AddBitsAsUint(Data, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            UserFields.MemoryControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.MemoryAccess = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ReadStatus = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(4);
            UserFields.MemoryMode = bitBuilder.RemoveBitsAsUint(1);
            for (int i = 0; i < UserFields.PokeInfoList.Count; i++) UserFields.PokeInfoList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.MemoryControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.MemoryAccess, 1);
            bitBuilder.AddBitsAsUint(UserFields.ReadStatus, 1);
            bitBuilder.AddBitsAsUint(UserFields.Length, 4);
            bitBuilder.AddBitsAsUint(UserFields.MemoryMode, 1);
            foreach (var entry in UserFields.PokeInfoList) bitBuilder.AddBitsAsString(entry.ToBitString());
            return bitBuilder.ToString();
        }
    }

    public class RadioControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RadioControlInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.RDCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _HighAndLowSideInjection;
            public UInt32 HighAndLowSideInjection { get { return _HighAndLowSideInjection; } set { _HighAndLowSideInjection = FieldValue.Checked(value, 0x3, "HighAndLowSideInjection"); } }
            private UInt32 _Emphasis;
            public UInt32 Emphasis { get { return _Emphasis; } set { _Emphasis = FieldValue.Checked(value, 0x1, "Emphasis"); } }
            private UInt32 _ChannelSpacing;
            public UInt32 ChannelSpacing { get { return _ChannelSpacing; } set { _ChannelSpacing = FieldValue.Checked(value, 0x3, "ChannelSpacing"); } }
            private UInt32 _Band;
            public UInt32 Band { get { return _Band; } set { _Band = FieldValue.Checked(value, 0x1, "Band"); } }
            private UInt32 _RadioControl;
            public UInt32 RadioControl { get { return _RadioControl; } set { _RadioControl = FieldValue.Checked(value, 0x3, "RadioControl"); } }
            public static class BandInfo
            {
                public static BandMapEnum ValueToBand(UInt32 value)
                {
                    if (value == 0x0) return BandMapEnum.US;
                    if (value == 0x1) return BandMapEnum.JAPAN;
                    return BandMapEnum.InvalidBandValue;
                }
                public static UInt32 BandToValue(BandMapEnum enumItem)
                {
                    if (enumItem == BandMapEnum.US) return 0x0;
                    if (enumItem == BandMapEnum.JAPAN) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String BandToString(BandMapEnum enumItem)
                {
                    if (enumItem == BandMapEnum.US) return "US/Europe (87.5 - 108 MHz)";
                    if (enumItem == BandMapEnum.JAPAN) return "Japan (76 - 90 MHz)";
                    return "Invalid Band Value";
                }
                public static String BandToDescription() { return "0x0 = US/Europe (87.5 - 108 MHz)" + Environment.NewLine + "0x1 = Japan (76 - 90 MHz)" + Environment.NewLine + ""; }
            }
            public enum ChannelSpacingEnum { SPACING_200_KHZ, SPACING_100_KHZ, SPACING_50_KHZ, InvalidChannelSpacingValue }
            public static class ChannelSpacingInfo
            {
                public static ChannelSpacingEnum ValueToChannelSpacing(UInt32 value)
                {
                    if (value == 0x0) return ChannelSpacingEnum.SPACING_200_KHZ;
                    if (value == 0x1) return ChannelSpacingEnum.SPACING_100_KHZ;
                    if (value == 0x2) return ChannelSpacingEnum.SPACING_50_KHZ;
                    return ChannelSpacingEnum.InvalidChannelSpacingValue;
                }
                public static UInt32 ChannelSpacingToValue(ChannelSpacingEnum enumItem)
                {
                    if (enumItem == ChannelSpacingEnum.SPACING_200_KHZ) return 0x0;
                    if (enumItem == ChannelSpacingEnum.SPACING_100_KHZ) return 0x1;
                    if (enumItem == ChannelSpacingEnum.SPACING_50_KHZ) return 0x2;
                    return 0xFFFFFFFF;
                }
                public static String ChannelSpacingToString(ChannelSpacingEnum enumItem)
                {
                    if (enumItem == ChannelSpacingEnum.SPACING_200_KHZ) return "200 kHz";
                    if (enumItem == ChannelSpacingEnum.SPACING_100_KHZ) return "100 kHz";
                    if (enumItem == ChannelSpacingEnum.SPACING_50_KHZ) return "50 kHz";
                    return "Invalid ChannelSpacing Value";
                }
                public static String ChannelSpacingToDescription() { return "0x0 = 200 kHz" + Environment.NewLine + "0x1 = 100 kHz" + Environment.NewLine + "0x2 = 50 kHz" + Environment.NewLine + ""; }
            }
            public enum EmphasisEnum { EMPHASIS_75_US, EMPHASIS_50_US, InvalidEmphasisValue }
            public static class EmphasisInfo
            {
                public static EmphasisEnum ValueToEmphasis(UInt32 value)
                {
                    if (value == 0x0) return EmphasisEnum.EMPHASIS_75_US;
                    if (value == 0x1) return EmphasisEnum.EMPHASIS_50_US;
                    return EmphasisEnum.InvalidEmphasisValue;
                }
                public static UInt32 EmphasisToValue(EmphasisEnum enumItem)
                {
                    if (enumItem == EmphasisEnum.EMPHASIS_75_US) return 0x0;
                    if (enumItem == EmphasisEnum.EMPHASIS_50_US) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String EmphasisToString(EmphasisEnum enumItem)
                {
                    if (enumItem == EmphasisEnum.EMPHASIS_75_US) return "75 us";
                    if (enumItem == EmphasisEnum.EMPHASIS_50_US) return "50 us";
                    return "Invalid Emphasis Value";
                }
                public static String EmphasisToDescription() { return "0x0 = 75 us" + Environment.NewLine + "0x1 = 50 us" + Environment.NewLine + ""; }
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
            public enum RadioControlEnum { InvalidRadioControlValue }
            public static class RadioControlInfo
            {
                public static RadioControlEnum ValueToRadioControl(UInt32 value)
                {
                    return RadioControlEnum.InvalidRadioControlValue;
                }
                public static UInt32 RadioControlToValue(RadioControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String RadioControlToString(RadioControlEnum enumItem)
                {
                    return "Invalid RadioControl Value";
                }
                public static String RadioControlToDescription() { return ""; }
            }
            public BandMapEnum GetBandAsBandEnum() { return BandInfo.ValueToBand(Band); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.RDCTRL)) return false;
            UserFields.HighAndLowSideInjection = bitBuilder.RemoveBitsAsUint(2);
            UserFields.Emphasis = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ChannelSpacing = bitBuilder.RemoveBitsAsUint(2);
            UserFields.Band = bitBuilder.RemoveBitsAsUint(1);
            UserFields.RadioControl = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.HighAndLowSideInjection, 2);
            bitBuilder.AddBitsAsUint(UserFields.Emphasis, 1);
            bitBuilder.AddBitsAsUint(UserFields.ChannelSpacing, 2);
            bitBuilder.AddBitsAsUint(UserFields.Band, 1);
            bitBuilder.AddBitsAsUint(UserFields.RadioControl, 2);
            return bitBuilder.ToString();
        }
    }

    public class RdsAdvanceControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsAdvanceControlInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.ADVCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Undefined;
            public UInt32 Undefined { get { return _Undefined; } set { _Undefined = FieldValue.Checked(value, 0x1, "Undefined"); } }
            private UInt32 _AutomaticAfSearch;
            public UInt32 AutomaticAfSearch { get { return _AutomaticAfSearch; } set { _AutomaticAfSearch = FieldValue.Checked(value, 0x1, "AutomaticAfSearch"); } }
            private UInt32 _ProcessAlternativeFrequencyList;
            public UInt32 ProcessAlternativeFrequencyList { get { return _ProcessAlternativeFrequencyList; } set { _ProcessAlternativeFrequencyList = FieldValue.Checked(value, 0x1, "ProcessAlternativeFrequencyList"); } }
            private UInt32 _ProcessProgramServiceName;
            public UInt32 ProcessProgramServiceName { get { return _ProcessProgramServiceName; } set { _ProcessProgramServiceName = FieldValue.Checked(value, 0x1, "ProcessProgramServiceName"); } }
            private UInt32 _ProcessRadioText;
            public UInt32 ProcessRadioText { get { return _ProcessRadioText; } set { _ProcessRadioText = FieldValue.Checked(value, 0x1, "ProcessRadioText"); } }
            private UInt32 _PassBlockE;
            public UInt32 PassBlockE { get { return _PassBlockE; } set { _PassBlockE = FieldValue.Checked(value, 0x1, "PassBlockE"); } }
            private UInt32 _PassUncorrectableBlocks;
            public UInt32 PassUncorrectableBlocks { get { return _PassUncorrectableBlocks; } set { _PassUncorrectableBlocks = FieldValue.Checked(value, 0x1, "PassUncorrectableBlocks"); } }
            private UInt32 _ChangeFilter;
            public UInt32 ChangeFilter { get { return _ChangeFilter; } set { _ChangeFilter = FieldValue.Checked(value, 0x1, "ChangeFilter"); } }
            public enum AutomaticAfSearchEnum { OFF, ON, InvalidAutomaticAfSearchValue }
            public static class AutomaticAfSearchInfo
            {
                public static AutomaticAfSearchEnum ValueToAutomaticAfSearch(UInt32 value)
                {
                    if (value == 0x0) return AutomaticAfSearchEnum.OFF;
                    if (value == 0x1) return AutomaticAfSearchEnum.ON;
                    return AutomaticAfSearchEnum.InvalidAutomaticAfSearchValue;
                }
                public static UInt32 AutomaticAfSearchToValue(AutomaticAfSearchEnum enumItem)
                {
                    if (enumItem == AutomaticAfSearchEnum.OFF) return 0x0;
                    if (enumItem == AutomaticAfSearchEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String AutomaticAfSearchToString(AutomaticAfSearchEnum enumItem)
                {
                    if (enumItem == AutomaticAfSearchEnum.OFF) return "Off";
                    if (enumItem == AutomaticAfSearchEnum.ON) return "On";
                    return "Invalid AutomaticAfSearch Value";
                }
                public static String AutomaticAfSearchToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum ChangeFilterEnum { OFF, ON, InvalidChangeFilterValue }
            public static class ChangeFilterInfo
            {
                public static ChangeFilterEnum ValueToChangeFilter(UInt32 value)
                {
                    if (value == 0x0) return ChangeFilterEnum.OFF;
                    if (value == 0x1) return ChangeFilterEnum.ON;
                    return ChangeFilterEnum.InvalidChangeFilterValue;
                }
                public static UInt32 ChangeFilterToValue(ChangeFilterEnum enumItem)
                {
                    if (enumItem == ChangeFilterEnum.OFF) return 0x0;
                    if (enumItem == ChangeFilterEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ChangeFilterToString(ChangeFilterEnum enumItem)
                {
                    if (enumItem == ChangeFilterEnum.OFF) return "Off";
                    if (enumItem == ChangeFilterEnum.ON) return "On";
                    return "Invalid ChangeFilter Value";
                }
                public static String ChangeFilterToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum PassBlockEEnum { OFF, ON, InvalidPassBlockEValue }
            public static class PassBlockEInfo
            {
                public static PassBlockEEnum ValueToPassBlockE(UInt32 value)
                {
                    if (value == 0x0) return PassBlockEEnum.OFF;
                    if (value == 0x1) return PassBlockEEnum.ON;
                    return PassBlockEEnum.InvalidPassBlockEValue;
                }
                public static UInt32 PassBlockEToValue(PassBlockEEnum enumItem)
                {
                    if (enumItem == PassBlockEEnum.OFF) return 0x0;
                    if (enumItem == PassBlockEEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String PassBlockEToString(PassBlockEEnum enumItem)
                {
                    if (enumItem == PassBlockEEnum.OFF) return "Off";
                    if (enumItem == PassBlockEEnum.ON) return "On";
                    return "Invalid PassBlockE Value";
                }
                public static String PassBlockEToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum PassUncorrectableBlocksEnum { OFF, ON, InvalidPassUncorrectableBlocksValue }
            public static class PassUncorrectableBlocksInfo
            {
                public static PassUncorrectableBlocksEnum ValueToPassUncorrectableBlocks(UInt32 value)
                {
                    if (value == 0x0) return PassUncorrectableBlocksEnum.OFF;
                    if (value == 0x1) return PassUncorrectableBlocksEnum.ON;
                    return PassUncorrectableBlocksEnum.InvalidPassUncorrectableBlocksValue;
                }
                public static UInt32 PassUncorrectableBlocksToValue(PassUncorrectableBlocksEnum enumItem)
                {
                    if (enumItem == PassUncorrectableBlocksEnum.OFF) return 0x0;
                    if (enumItem == PassUncorrectableBlocksEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String PassUncorrectableBlocksToString(PassUncorrectableBlocksEnum enumItem)
                {
                    if (enumItem == PassUncorrectableBlocksEnum.OFF) return "Off";
                    if (enumItem == PassUncorrectableBlocksEnum.ON) return "On";
                    return "Invalid PassUncorrectableBlocks Value";
                }
                public static String PassUncorrectableBlocksToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum ProcessAlternativeFrequencyListEnum { OFF, ON, InvalidProcessAlternativeFrequencyListValue }
            public static class ProcessAlternativeFrequencyListInfo
            {
                public static ProcessAlternativeFrequencyListEnum ValueToProcessAlternativeFrequencyList(UInt32 value)
                {
                    if (value == 0x0) return ProcessAlternativeFrequencyListEnum.OFF;
                    if (value == 0x1) return ProcessAlternativeFrequencyListEnum.ON;
                    return ProcessAlternativeFrequencyListEnum.InvalidProcessAlternativeFrequencyListValue;
                }
                public static UInt32 ProcessAlternativeFrequencyListToValue(ProcessAlternativeFrequencyListEnum enumItem)
                {
                    if (enumItem == ProcessAlternativeFrequencyListEnum.OFF) return 0x0;
                    if (enumItem == ProcessAlternativeFrequencyListEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ProcessAlternativeFrequencyListToString(ProcessAlternativeFrequencyListEnum enumItem)
                {
                    if (enumItem == ProcessAlternativeFrequencyListEnum.OFF) return "Off";
                    if (enumItem == ProcessAlternativeFrequencyListEnum.ON) return "On";
                    return "Invalid ProcessAlternativeFrequencyList Value";
                }
                public static String ProcessAlternativeFrequencyListToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum ProcessProgramServiceNameEnum { OFF, ON, InvalidProcessProgramServiceNameValue }
            public static class ProcessProgramServiceNameInfo
            {
                public static ProcessProgramServiceNameEnum ValueToProcessProgramServiceName(UInt32 value)
                {
                    if (value == 0x0) return ProcessProgramServiceNameEnum.OFF;
                    if (value == 0x1) return ProcessProgramServiceNameEnum.ON;
                    return ProcessProgramServiceNameEnum.InvalidProcessProgramServiceNameValue;
                }
                public static UInt32 ProcessProgramServiceNameToValue(ProcessProgramServiceNameEnum enumItem)
                {
                    if (enumItem == ProcessProgramServiceNameEnum.OFF) return 0x0;
                    if (enumItem == ProcessProgramServiceNameEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ProcessProgramServiceNameToString(ProcessProgramServiceNameEnum enumItem)
                {
                    if (enumItem == ProcessProgramServiceNameEnum.OFF) return "Off";
                    if (enumItem == ProcessProgramServiceNameEnum.ON) return "On";
                    return "Invalid ProcessProgramServiceName Value";
                }
                public static String ProcessProgramServiceNameToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum ProcessRadioTextEnum { OFF, ON, InvalidProcessRadioTextValue }
            public static class ProcessRadioTextInfo
            {
                public static ProcessRadioTextEnum ValueToProcessRadioText(UInt32 value)
                {
                    if (value == 0x0) return ProcessRadioTextEnum.OFF;
                    if (value == 0x1) return ProcessRadioTextEnum.ON;
                    return ProcessRadioTextEnum.InvalidProcessRadioTextValue;
                }
                public static UInt32 ProcessRadioTextToValue(ProcessRadioTextEnum enumItem)
                {
                    if (enumItem == ProcessRadioTextEnum.OFF) return 0x0;
                    if (enumItem == ProcessRadioTextEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ProcessRadioTextToString(ProcessRadioTextEnum enumItem)
                {
                    if (enumItem == ProcessRadioTextEnum.OFF) return "Off";
                    if (enumItem == ProcessRadioTextEnum.ON) return "On";
                    return "Invalid ProcessRadioText Value";
                }
                public static String ProcessRadioTextToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.ADVCTRL)) return false;
            UserFields.Undefined = bitBuilder.RemoveBitsAsUint(1);
            UserFields.AutomaticAfSearch = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ProcessAlternativeFrequencyList = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ProcessProgramServiceName = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ProcessRadioText = bitBuilder.RemoveBitsAsUint(1);
            UserFields.PassBlockE = bitBuilder.RemoveBitsAsUint(1);
            UserFields.PassUncorrectableBlocks = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ChangeFilter = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Undefined, 1);
            bitBuilder.AddBitsAsUint(UserFields.AutomaticAfSearch, 1);
            bitBuilder.AddBitsAsUint(UserFields.ProcessAlternativeFrequencyList, 1);
            bitBuilder.AddBitsAsUint(UserFields.ProcessProgramServiceName, 1);
            bitBuilder.AddBitsAsUint(UserFields.ProcessRadioText, 1);
            bitBuilder.AddBitsAsUint(UserFields.PassBlockE, 1);
            bitBuilder.AddBitsAsUint(UserFields.PassUncorrectableBlocks, 1);
            bitBuilder.AddBitsAsUint(UserFields.ChangeFilter, 1);
            return bitBuilder.ToString();
        }
    }

    public class RdsConfig : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsConfigInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); UserFields.XfrMode = XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_CONFIG_WRITE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _XfrMode;
            public UInt32 XfrMode { get { return _XfrMode; } set { _XfrMode = FieldValue.Checked(value, 0xFF, "XfrMode"); } }
            private UInt32 _RdsGroupFlushTimer;
            public UInt32 RdsGroupFlushTimer { get { return _RdsGroupFlushTimer; } set { _RdsGroupFlushTimer = FieldValue.Checked(value, 0xFF, "RdsGroupFlushTimer"); } }
            private UInt32 _RdsGroupBufferDepth;
            public UInt32 RdsGroupBufferDepth { get { return _RdsGroupBufferDepth; } set { _RdsGroupBufferDepth = FieldValue.Checked(value, 0xFF, "RdsGroupBufferDepth"); } }
            private UInt32 _BlockBMatch;
            public UInt32 BlockBMatch { get { return _BlockBMatch; } set { _BlockBMatch = FieldValue.Checked(value, 0xFFFF, "BlockBMatch"); } }
            private UInt32 _BlockBMask;
            public UInt32 BlockBMask { get { return _BlockBMask; } set { _BlockBMask = FieldValue.Checked(value, 0xFFFF, "BlockBMask"); } }
            private UInt32 _FastPiCheck;
            public UInt32 FastPiCheck { get { return _FastPiCheck; } set { _FastPiCheck = FieldValue.Checked(value, 0xFFFF, "FastPiCheck"); } }
            private UInt32 _RdsGroupFilter;
            public UInt32 RdsGroupFilter { get { return _RdsGroupFilter; } set { _RdsGroupFilter = FieldValue.Checked(value, 0xFFFFFFFF, "RdsGroupFilter"); } }
            private UInt32 _ProgramServiceConfig;
            public UInt32 ProgramServiceConfig { get { return _ProgramServiceConfig; } set { _ProgramServiceConfig = FieldValue.Checked(value, 0xFF, "ProgramServiceConfig"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            if (bitBuilder.RemoveBitsAsUint(8) != XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_CONFIG_WRITE)) return false;
            UserFields.RdsGroupFlushTimer = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RdsGroupBufferDepth = bitBuilder.RemoveBitsAsUint(8);
            UserFields.BlockBMatch = bitBuilder.RemoveBitsAsUint(16);
            UserFields.BlockBMask = bitBuilder.RemoveBitsAsUint(16);
            UserFields.FastPiCheck = bitBuilder.RemoveBitsAsUint(16);
            UserFields.RdsGroupFilter = bitBuilder.RemoveBitsAsUint(32);
            UserFields.ProgramServiceConfig = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.XfrMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsGroupFlushTimer, 8);
            bitBuilder.AddBitsAsUint(UserFields.RdsGroupBufferDepth, 8);
            bitBuilder.AddBitsAsUint(UserFields.BlockBMatch, 16);
            bitBuilder.AddBitsAsUint(UserFields.BlockBMask, 16);
            bitBuilder.AddBitsAsUint(UserFields.FastPiCheck, 16);
            bitBuilder.AddBitsAsUint(UserFields.RdsGroupFilter, 32);
            bitBuilder.AddBitsAsUint(UserFields.ProgramServiceConfig, 8);
            return bitBuilder.ToString();
        }
    }

    public class RdsControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsControlInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.RDSCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Undefined;
            public UInt32 Undefined { get { return _Undefined; } set { _Undefined = FieldValue.Checked(value, 0x1F, "Undefined"); } }
            private UInt32 _Synchronization;
            public UInt32 Synchronization { get { return _Synchronization; } set { _Synchronization = FieldValue.Checked(value, 0x1, "Synchronization"); } }
            private UInt32 _Standard;
            public UInt32 Standard { get { return _Standard; } set { _Standard = FieldValue.Checked(value, 0x1, "Standard"); } }
            private UInt32 _Control;
            public UInt32 Control { get { return _Control; } set { _Control = FieldValue.Checked(value, 0x1, "Control"); } }
            public enum ControlEnum { OFF, ON, InvalidControlValue }
            public static class ControlInfo
            {
                public static ControlEnum ValueToControl(UInt32 value)
                {
                    if (value == 0x0) return ControlEnum.OFF;
                    if (value == 0x1) return ControlEnum.ON;
                    return ControlEnum.InvalidControlValue;
                }
                public static UInt32 ControlToValue(ControlEnum enumItem)
                {
                    if (enumItem == ControlEnum.OFF) return 0x0;
                    if (enumItem == ControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ControlToString(ControlEnum enumItem)
                {
                    if (enumItem == ControlEnum.OFF) return "Off";
                    if (enumItem == ControlEnum.ON) return "On";
                    return "Invalid Control Value";
                }
                public static String ControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum StandardEnum { OFF, ON, InvalidStandardValue }
            public static class StandardInfo
            {
                public static StandardEnum ValueToStandard(UInt32 value)
                {
                    if (value == 0x0) return StandardEnum.OFF;
                    if (value == 0x1) return StandardEnum.ON;
                    return StandardEnum.InvalidStandardValue;
                }
                public static UInt32 StandardToValue(StandardEnum enumItem)
                {
                    if (enumItem == StandardEnum.OFF) return 0x0;
                    if (enumItem == StandardEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String StandardToString(StandardEnum enumItem)
                {
                    if (enumItem == StandardEnum.OFF) return "Off";
                    if (enumItem == StandardEnum.ON) return "On";
                    return "Invalid Standard Value";
                }
                public static String StandardToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SynchronizationEnum { OFF, ON, InvalidSynchronizationValue }
            public static class SynchronizationInfo
            {
                public static SynchronizationEnum ValueToSynchronization(UInt32 value)
                {
                    if (value == 0x0) return SynchronizationEnum.OFF;
                    if (value == 0x1) return SynchronizationEnum.ON;
                    return SynchronizationEnum.InvalidSynchronizationValue;
                }
                public static UInt32 SynchronizationToValue(SynchronizationEnum enumItem)
                {
                    if (enumItem == SynchronizationEnum.OFF) return 0x0;
                    if (enumItem == SynchronizationEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SynchronizationToString(SynchronizationEnum enumItem)
                {
                    if (enumItem == SynchronizationEnum.OFF) return "Off";
                    if (enumItem == SynchronizationEnum.ON) return "On";
                    return "Invalid Synchronization Value";
                }
                public static String SynchronizationToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.RDSCTRL)) return false;
            UserFields.Undefined = bitBuilder.RemoveBitsAsUint(5);
            UserFields.Synchronization = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Standard = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Control = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Undefined, 5);
            bitBuilder.AddBitsAsUint(UserFields.Synchronization, 1);
            bitBuilder.AddBitsAsUint(UserFields.Standard, 1);
            bitBuilder.AddBitsAsUint(UserFields.Control, 1);
            return bitBuilder.ToString();
        }
    }

    public class RdsTransmitGroups : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsTransmitGroupsInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); UserFields.XfrMode = XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_TX_GROUPS_WRITE); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _XfrMode;
            public UInt32 XfrMode { get { return _XfrMode; } set { _XfrMode = FieldValue.Checked(value, 0xFF, "XfrMode"); } }
            private UInt32 _AddGroup;
            public UInt32 AddGroup { get { return _AddGroup; } set { _AddGroup = FieldValue.Checked(value, 0x1, "AddGroup"); } }
            private UInt32 _Undefined;
            public UInt32 Undefined { get { return _Undefined; } set { _Undefined = FieldValue.Checked(value, 0x1F, "Undefined"); } }
            private UInt32 _Control;
            public UInt32 Control { get { return _Control; } set { _Control = FieldValue.Checked(value, 0x3, "Control"); } }
            public UInt64 RdsGroup { get; set; }
            public enum AddGroupEnum { OFF, ON, InvalidAddGroupValue }
            public static class AddGroupInfo
            {
                public static AddGroupEnum ValueToAddGroup(UInt32 value)
                {
                    if (value == 0x0) return AddGroupEnum.OFF;
                    if (value == 0x1) return AddGroupEnum.ON;
                    return AddGroupEnum.InvalidAddGroupValue;
                }
                public static UInt32 AddGroupToValue(AddGroupEnum enumItem)
                {
                    if (enumItem == AddGroupEnum.OFF) return 0x0;
                    if (enumItem == AddGroupEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String AddGroupToString(AddGroupEnum enumItem)
                {
                    if (enumItem == AddGroupEnum.OFF) return "Off";
                    if (enumItem == AddGroupEnum.ON) return "On";
                    return "Invalid AddGroup Value";
                }
                public static String AddGroupToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum ControlEnum { InvalidControlValue }
            public static class ControlInfo
            {
                public static ControlEnum ValueToControl(UInt32 value)
                {
                    return ControlEnum.InvalidControlValue;
                }
                public static UInt32 ControlToValue(ControlEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ControlToString(ControlEnum enumItem)
                {
                    return "Invalid Control Value";
                }
                public static String ControlToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            if (bitBuilder.RemoveBitsAsUint(8) != XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_TX_GROUPS_WRITE)) return false;
            UserFields.AddGroup = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Undefined = bitBuilder.RemoveBitsAsUint(5);
            UserFields.Control = bitBuilder.RemoveBitsAsUint(2);
            UserFields.RdsGroup = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.XfrMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.AddGroup, 1);
            bitBuilder.AddBitsAsUint(UserFields.Undefined, 5);
            bitBuilder.AddBitsAsUint(UserFields.Control, 2);
            bitBuilder.AddBitsAsUint((UInt32)(UserFields.RdsGroup >> 32), 32);
            bitBuilder.AddBitsAsUint((UInt32)UserFields.RdsGroup, 32);
            return bitBuilder.ToString();
        }
    }

    public class RdsTransmitProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsTransmitProgramServiceInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ReadOnly;
            public UInt32 ReadOnly { get { return _ReadOnly; } set { _ReadOnly = FieldValue.Checked(value, 0xF, "ReadOnly"); } }
            private UInt32 _NumberOfProgramServiceNames;
            /// <summary>Setting the count grows ProgramServiceNameListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfProgramServiceNames
            {
                get { return _NumberOfProgramServiceNames; }
                set
                {
                    _NumberOfProgramServiceNames = FieldValue.Checked(value, 0xF, "NumberOfProgramServiceNames");
                    while (ProgramServiceNameListList.Count < (int)_NumberOfProgramServiceNames) ProgramServiceNameListList.Add(new ProgramServiceNameListSubField());
                    while (ProgramServiceNameListList.Count > (int)_NumberOfProgramServiceNames) ProgramServiceNameListList.RemoveAt(ProgramServiceNameListList.Count - 1);
                }
            }
            private UInt32 _Undefined1;
            public UInt32 Undefined1 { get { return _Undefined1; } set { _Undefined1 = FieldValue.Checked(value, 0xF, "Undefined1"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xF, "ProgramType"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _TxControl;
            public UInt32 TxControl { get { return _TxControl; } set { _TxControl = FieldValue.Checked(value, 0x1, "TxControl"); } }
            private UInt32 _Undefined2;
            public UInt32 Undefined2 { get { return _Undefined2; } set { _Undefined2 = FieldValue.Checked(value, 0x7, "Undefined2"); } }
            private UInt32 _TxRepeat;
            public UInt32 TxRepeat { get { return _TxRepeat; } set { _TxRepeat = FieldValue.Checked(value, 0xF, "TxRepeat"); } }
            private readonly List<ProgramServiceNameListSubField> _ProgramServiceNameListList = new List<ProgramServiceNameListSubField>();
            public List<ProgramServiceNameListSubField> ProgramServiceNameListList { get { return _ProgramServiceNameListList; } }
            public enum TxControlEnum { OFF, ON, InvalidTxControlValue }
            public static class TxControlInfo
            {
                public static TxControlEnum ValueToTxControl(UInt32 value)
                {
                    if (value == 0x0) return TxControlEnum.OFF;
                    if (value == 0x1) return TxControlEnum.ON;
                    return TxControlEnum.InvalidTxControlValue;
                }
                public static UInt32 TxControlToValue(TxControlEnum enumItem)
                {
                    if (enumItem == TxControlEnum.OFF) return 0x0;
                    if (enumItem == TxControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String TxControlToString(TxControlEnum enumItem)
                {
                    if (enumItem == TxControlEnum.OFF) return "Off";
                    if (enumItem == TxControlEnum.ON) return "On";
                    return "Invalid TxControl Value";
                }
                public static String TxControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        public class ProgramServiceNameListSubField
        {
            public UInt64 ProgramServiceName { get; set; }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                ProgramServiceName = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint((UInt32)(ProgramServiceName >> 32), 32);
                bitBuilder.AddBitsAsUint((UInt32)ProgramServiceName, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.ReadOnly = bitBuilder.RemoveBitsAsUint(4);
            UserFields.NumberOfProgramServiceNames = bitBuilder.RemoveBitsAsUint(4);
            UserFields.Undefined1 = bitBuilder.RemoveBitsAsUint(4);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(4);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUint(16);
            UserFields.TxControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Undefined2 = bitBuilder.RemoveBitsAsUint(3);
            UserFields.TxRepeat = bitBuilder.RemoveBitsAsUint(4);
            for (int i = 0; i < UserFields.ProgramServiceNameListList.Count; i++) UserFields.ProgramServiceNameListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.ReadOnly, 4);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfProgramServiceNames, 4);
            bitBuilder.AddBitsAsUint(UserFields.Undefined1, 4);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 4);
            bitBuilder.AddBitsAsUint(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.TxControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.Undefined2, 3);
            bitBuilder.AddBitsAsUint(UserFields.TxRepeat, 4);
            foreach (var entry in UserFields.ProgramServiceNameListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            return bitBuilder.ToString();
        }
    }

    public class RdsTransmitRadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RdsTransmitRadioTextInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows RadioTextList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (RadioTextList.Count < (int)_Length) RadioTextList.Add(0);
                    while (RadioTextList.Count > (int)_Length) RadioTextList.RemoveAt(RadioTextList.Count - 1);
                }
            }
            private UInt32 _Control;
            public UInt32 Control { get { return _Control; } set { _Control = FieldValue.Checked(value, 0x1, "Control"); } }
            private UInt32 _Undefined1;
            public UInt32 Undefined1 { get { return _Undefined1; } set { _Undefined1 = FieldValue.Checked(value, 0x3, "Undefined1"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0x1F, "ProgramType"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _Undefined2;
            public UInt32 Undefined2 { get { return _Undefined2; } set { _Undefined2 = FieldValue.Checked(value, 0x3F, "Undefined2"); } }
            private UInt32 _TextAbFlag;
            public UInt32 TextAbFlag { get { return _TextAbFlag; } set { _TextAbFlag = FieldValue.Checked(value, 0x1, "TextAbFlag"); } }
            private UInt32 _TrafficProgramCode;
            public UInt32 TrafficProgramCode { get { return _TrafficProgramCode; } set { _TrafficProgramCode = FieldValue.Checked(value, 0x1, "TrafficProgramCode"); } }
            private readonly List<UInt32> _RadioTextList = new List<UInt32>();
            public List<UInt32> RadioTextList { get { return _RadioTextList; } }
            public enum ControlEnum { OFF, ON, InvalidControlValue }
            public static class ControlInfo
            {
                public static ControlEnum ValueToControl(UInt32 value)
                {
                    if (value == 0x0) return ControlEnum.OFF;
                    if (value == 0x1) return ControlEnum.ON;
                    return ControlEnum.InvalidControlValue;
                }
                public static UInt32 ControlToValue(ControlEnum enumItem)
                {
                    if (enumItem == ControlEnum.OFF) return 0x0;
                    if (enumItem == ControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ControlToString(ControlEnum enumItem)
                {
                    if (enumItem == ControlEnum.OFF) return "Off";
                    if (enumItem == ControlEnum.ON) return "On";
                    return "Invalid Control Value";
                }
                public static String ControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Control = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Undefined1 = bitBuilder.RemoveBitsAsUint(2);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(5);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUint(16);
            UserFields.Undefined2 = bitBuilder.RemoveBitsAsUint(6);
            UserFields.TextAbFlag = bitBuilder.RemoveBitsAsUint(1);
            UserFields.TrafficProgramCode = bitBuilder.RemoveBitsAsUint(1);
            for (int i = 0; i < UserFields.RadioTextList.Count; i++) UserFields.RadioTextList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            bitBuilder.AddBitsAsUint(UserFields.Control, 1);
            bitBuilder.AddBitsAsUint(UserFields.Undefined1, 2);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 5);
            bitBuilder.AddBitsAsUint(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.Undefined2, 6);
            bitBuilder.AddBitsAsUint(UserFields.TextAbFlag, 1);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgramCode, 1);
            foreach (UInt32 element in UserFields.RadioTextList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadAdvanceControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadAdvanceControlInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class ReadI2c : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadI2cInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFF, "Length"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadI2cRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadI2cRegisterInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFF, "Length"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.RegisterAddress = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadI2cResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadI2cResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadInterruptStatus : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadInterruptStatusInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class ReadIoControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadIoControlInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class ReadRadioControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRadioControlInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsAlternativeFrequency : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsAlternativeFrequencyInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); UserFields.XfrMode = XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_AF_0_READ); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _XfrMode;
            public UInt32 XfrMode { get { return _XfrMode; } set { _XfrMode = FieldValue.Checked(value, 0xFF, "XfrMode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            if (bitBuilder.RemoveBitsAsUint(8) != XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_AF_0_READ)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.XfrMode, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsAlternativeFrequencyResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsAlternativeFrequencyResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Undefined1;
            public UInt32 Undefined1 { get { return _Undefined1; } set { _Undefined1 = FieldValue.Checked(value, 0x7F, "Undefined1"); } }
            private UInt32 _FrequencyRelativeToBand;
            public UInt32 FrequencyRelativeToBand { get { return _FrequencyRelativeToBand; } set { _FrequencyRelativeToBand = FieldValue.Checked(value, 0x1FF, "FrequencyRelativeToBand"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _NumberOfAlternateFrequencies;
            /// <summary>Setting the count grows AlternateFrequencyListList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfAlternateFrequencies
            {
                get { return _NumberOfAlternateFrequencies; }
                set
                {
                    _NumberOfAlternateFrequencies = FieldValue.Checked(value, 0xFF, "NumberOfAlternateFrequencies");
                    while (AlternateFrequencyListList.Count < (int)_NumberOfAlternateFrequencies) AlternateFrequencyListList.Add(new AlternateFrequencyListSubField());
                    while (AlternateFrequencyListList.Count > (int)_NumberOfAlternateFrequencies) AlternateFrequencyListList.RemoveAt(AlternateFrequencyListList.Count - 1);
                }
            }
            private readonly List<AlternateFrequencyListSubField> _AlternateFrequencyListList = new List<AlternateFrequencyListSubField>();
            public List<AlternateFrequencyListSubField> AlternateFrequencyListList { get { return _AlternateFrequencyListList; } }
        }
        public class AlternateFrequencyListSubField
        {
            private UInt32 _AlternateFrequencyCode;
            public UInt32 AlternateFrequencyCode { get { return _AlternateFrequencyCode; } set { _AlternateFrequencyCode = FieldValue.Checked(value, 0xFF, "AlternateFrequencyCode"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                AlternateFrequencyCode = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(AlternateFrequencyCode, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Undefined1 = bitBuilder.RemoveBitsAsUint(7);
            UserFields.FrequencyRelativeToBand = bitBuilder.RemoveBitsAsUint(9);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUint(16);
            UserFields.NumberOfAlternateFrequencies = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.AlternateFrequencyListList.Count; i++) UserFields.AlternateFrequencyListList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Undefined1, 7);
            bitBuilder.AddBitsAsUint(UserFields.FrequencyRelativeToBand, 9);
            bitBuilder.AddBitsAsUint(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfAlternateFrequencies, 8);
            foreach (var entry in UserFields.AlternateFrequencyListList) bitBuilder.AddBitsAsString(entry.ToBitString());
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsControl : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsControlInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsDataGroup : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsDataGroupInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.RDSGROUP); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.RDSGROUP)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsProgramService : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsProgramServiceInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); UserFields.XfrMode = XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_PS_0_READ); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _XfrMode;
            public UInt32 XfrMode { get { return _XfrMode; } set { _XfrMode = FieldValue.Checked(value, 0xFF, "XfrMode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            if (bitBuilder.RemoveBitsAsUint(8) != XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_PS_0_READ)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.XfrMode, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsProgramServiceResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsProgramServiceResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _DecoderInformation;
            public UInt32 DecoderInformation { get { return _DecoderInformation; } set { _DecoderInformation = FieldValue.Checked(value, 0x1, "DecoderInformation"); } }
            private UInt32 _MusicSpeechSwitch;
            public UInt32 MusicSpeechSwitch { get { return _MusicSpeechSwitch; } set { _MusicSpeechSwitch = FieldValue.Checked(value, 0x1, "MusicSpeechSwitch"); } }
            private UInt32 _TrafficAnnouncement;
            public UInt32 TrafficAnnouncement { get { return _TrafficAnnouncement; } set { _TrafficAnnouncement = FieldValue.Checked(value, 0x1, "TrafficAnnouncement"); } }
            private UInt32 _TrafficProgram;
            public UInt32 TrafficProgram { get { return _TrafficProgram; } set { _TrafficProgram = FieldValue.Checked(value, 0x1, "TrafficProgram"); } }
            private UInt32 _NumberOfProgramServiceNames;
            /// <summary>Setting the count grows ProgramServiceNamesList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfProgramServiceNames
            {
                get { return _NumberOfProgramServiceNames; }
                set
                {
                    _NumberOfProgramServiceNames = FieldValue.Checked(value, 0xF, "NumberOfProgramServiceNames");
                    while (ProgramServiceNamesList.Count < (int)_NumberOfProgramServiceNames) ProgramServiceNamesList.Add(new ProgramServiceNamesSubField());
                    while (ProgramServiceNamesList.Count > (int)_NumberOfProgramServiceNames) ProgramServiceNamesList.RemoveAt(ProgramServiceNamesList.Count - 1);
                }
            }
            private UInt32 _Undefined1;
            public UInt32 Undefined1 { get { return _Undefined1; } set { _Undefined1 = FieldValue.Checked(value, 0xF, "Undefined1"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0xF, "ProgramType"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _TxControl;
            public UInt32 TxControl { get { return _TxControl; } set { _TxControl = FieldValue.Checked(value, 0x1, "TxControl"); } }
            private UInt32 _Undefined2;
            public UInt32 Undefined2 { get { return _Undefined2; } set { _Undefined2 = FieldValue.Checked(value, 0x7, "Undefined2"); } }
            private UInt32 _TxRepeat;
            public UInt32 TxRepeat { get { return _TxRepeat; } set { _TxRepeat = FieldValue.Checked(value, 0xF, "TxRepeat"); } }
            private readonly List<ProgramServiceNamesSubField> _ProgramServiceNamesList = new List<ProgramServiceNamesSubField>();
            public List<ProgramServiceNamesSubField> ProgramServiceNamesList { get { return _ProgramServiceNamesList; } }
        }
        public class ProgramServiceNamesSubField
        {
            public UInt64 ProgramServiceName { get; set; }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                ProgramServiceName = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint((UInt32)(ProgramServiceName >> 32), 32);
                bitBuilder.AddBitsAsUint((UInt32)ProgramServiceName, 32);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.DecoderInformation = bitBuilder.RemoveBitsAsUint(1);
            UserFields.MusicSpeechSwitch = bitBuilder.RemoveBitsAsUint(1);
            UserFields.TrafficAnnouncement = bitBuilder.RemoveBitsAsUint(1);
            UserFields.TrafficProgram = bitBuilder.RemoveBitsAsUint(1);
            UserFields.NumberOfProgramServiceNames = bitBuilder.RemoveBitsAsUint(4);
            UserFields.Undefined1 = bitBuilder.RemoveBitsAsUint(4);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(4);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUint(16);
            UserFields.TxControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Undefined2 = bitBuilder.RemoveBitsAsUint(3);
            UserFields.TxRepeat = bitBuilder.RemoveBitsAsUint(4);
            for (int i = 0; i < UserFields.ProgramServiceNamesList.Count; i++) UserFields.ProgramServiceNamesList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.DecoderInformation, 1);
            bitBuilder.AddBitsAsUint(UserFields.MusicSpeechSwitch, 1);
            bitBuilder.AddBitsAsUint(UserFields.TrafficAnnouncement, 1);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgram, 1);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfProgramServiceNames, 4);
            bitBuilder.AddBitsAsUint(UserFields.Undefined1, 4);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 4);
            bitBuilder.AddBitsAsUint(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.TxControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.Undefined2, 3);
            bitBuilder.AddBitsAsUint(UserFields.TxRepeat, 4);
            foreach (var entry in UserFields.ProgramServiceNamesList) bitBuilder.AddBitsAsString(entry.ToBitString());
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsRadioText : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsRadioTextInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL); UserFields.XfrMode = XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_RT_0_READ); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _XfrMode;
            public UInt32 XfrMode { get { return _XfrMode; } set { _XfrMode = FieldValue.Checked(value, 0xFF, "XfrMode"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)) return false;
            if (bitBuilder.RemoveBitsAsUint(8) != XfrModeMapInfo.XfrModeMapToValue(XfrModeMapEnum.RDS_RT_0_READ)) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.XfrMode, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadRdsRadioTextResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRdsRadioTextResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows RadioTextList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (RadioTextList.Count < (int)_Length) RadioTextList.Add(0);
                    while (RadioTextList.Count > (int)_Length) RadioTextList.RemoveAt(RadioTextList.Count - 1);
                }
            }
            private UInt32 _TxControl;
            public UInt32 TxControl { get { return _TxControl; } set { _TxControl = FieldValue.Checked(value, 0x1, "TxControl"); } }
            private UInt32 _Undefined1;
            public UInt32 Undefined1 { get { return _Undefined1; } set { _Undefined1 = FieldValue.Checked(value, 0x3, "Undefined1"); } }
            private UInt32 _ProgramType;
            public UInt32 ProgramType { get { return _ProgramType; } set { _ProgramType = FieldValue.Checked(value, 0x1F, "ProgramType"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _Undefined2;
            public UInt32 Undefined2 { get { return _Undefined2; } set { _Undefined2 = FieldValue.Checked(value, 0x3F, "Undefined2"); } }
            private UInt32 _TextAbFlag;
            public UInt32 TextAbFlag { get { return _TextAbFlag; } set { _TextAbFlag = FieldValue.Checked(value, 0x1, "TextAbFlag"); } }
            private UInt32 _TrafficProgramCode;
            public UInt32 TrafficProgramCode { get { return _TrafficProgramCode; } set { _TrafficProgramCode = FieldValue.Checked(value, 0x1, "TrafficProgramCode"); } }
            private readonly List<UInt32> _RadioTextList = new List<UInt32>();
            public List<UInt32> RadioTextList { get { return _RadioTextList; } }
            public enum TxControlEnum { OFF, ON, InvalidTxControlValue }
            public static class TxControlInfo
            {
                public static TxControlEnum ValueToTxControl(UInt32 value)
                {
                    if (value == 0x0) return TxControlEnum.OFF;
                    if (value == 0x1) return TxControlEnum.ON;
                    return TxControlEnum.InvalidTxControlValue;
                }
                public static UInt32 TxControlToValue(TxControlEnum enumItem)
                {
                    if (enumItem == TxControlEnum.OFF) return 0x0;
                    if (enumItem == TxControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String TxControlToString(TxControlEnum enumItem)
                {
                    if (enumItem == TxControlEnum.OFF) return "Off";
                    if (enumItem == TxControlEnum.ON) return "On";
                    return "Invalid TxControl Value";
                }
                public static String TxControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TxControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Undefined1 = bitBuilder.RemoveBitsAsUint(2);
            UserFields.ProgramType = bitBuilder.RemoveBitsAsUint(5);
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUint(16);
            UserFields.Undefined2 = bitBuilder.RemoveBitsAsUint(6);
            UserFields.TextAbFlag = bitBuilder.RemoveBitsAsUint(1);
            UserFields.TrafficProgramCode = bitBuilder.RemoveBitsAsUint(1);
            for (int i = 0; i < UserFields.RadioTextList.Count; i++) UserFields.RadioTextList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            bitBuilder.AddBitsAsUint(UserFields.TxControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.Undefined1, 2);
            bitBuilder.AddBitsAsUint(UserFields.ProgramType, 5);
            bitBuilder.AddBitsAsUint(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.Undefined2, 6);
            bitBuilder.AddBitsAsUint(UserFields.TextAbFlag, 1);
            bitBuilder.AddBitsAsUint(UserFields.TrafficProgramCode, 1);
            foreach (UInt32 element in UserFields.RadioTextList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadRmssiLevel : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadRmssiLevelInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class ReadTuneStatus : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadTuneStatusInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            return bitBuilder.ToString();
        }
    }

    public class StartSearch : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new StartSearchInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Unused1;
            public UInt32 Unused1 { get { return _Unused1; } set { _Unused1 = FieldValue.Checked(value, 0xFFF, "Unused1"); } }
            private UInt32 _ScanNumber;
            public UInt32 ScanNumber { get { return _ScanNumber; } set { _ScanNumber = FieldValue.Checked(value, 0xF, "ScanNumber"); } }
            private UInt32 _SearchControl;
            public UInt32 SearchControl { get { return _SearchControl; } set { _SearchControl = FieldValue.Checked(value, 0x1, "SearchControl"); } }
            private UInt32 _ScanTime;
            public UInt32 ScanTime { get { return _ScanTime; } set { _ScanTime = FieldValue.Checked(value, 0x7, "ScanTime"); } }
            private UInt32 _SearchDirection;
            public UInt32 SearchDirection { get { return _SearchDirection; } set { _SearchDirection = FieldValue.Checked(value, 0x1, "SearchDirection"); } }
            private UInt32 _Unused2;
            public UInt32 Unused2 { get { return _Unused2; } set { _Unused2 = FieldValue.Checked(value, 0x1, "Unused2"); } }
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0x3, "SearchMode"); } }
            public enum SearchControlEnum { OFF, ON, InvalidSearchControlValue }
            public static class SearchControlInfo
            {
                public static SearchControlEnum ValueToSearchControl(UInt32 value)
                {
                    if (value == 0x0) return SearchControlEnum.OFF;
                    if (value == 0x1) return SearchControlEnum.ON;
                    return SearchControlEnum.InvalidSearchControlValue;
                }
                public static UInt32 SearchControlToValue(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return 0x0;
                    if (enumItem == SearchControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchControlToString(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return "Off";
                    if (enumItem == SearchControlEnum.ON) return "On";
                    return "Invalid SearchControl Value";
                }
                public static String SearchControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SearchDirectionEnum { UP, DOWN, InvalidSearchDirectionValue }
            public static class SearchDirectionInfo
            {
                public static SearchDirectionEnum ValueToSearchDirection(UInt32 value)
                {
                    if (value == 0x0) return SearchDirectionEnum.UP;
                    if (value == 0x1) return SearchDirectionEnum.DOWN;
                    return SearchDirectionEnum.InvalidSearchDirectionValue;
                }
                public static UInt32 SearchDirectionToValue(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return 0x0;
                    if (enumItem == SearchDirectionEnum.DOWN) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchDirectionToString(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return "Up";
                    if (enumItem == SearchDirectionEnum.DOWN) return "Down";
                    return "Invalid SearchDirection Value";
                }
                public static String SearchDirectionToDescription() { return "0x0 = Up" + Environment.NewLine + "0x1 = Down" + Environment.NewLine + ""; }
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
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1)) return false;
            UserFields.Unused1 = bitBuilder.RemoveBitsAsUint(12);
            UserFields.ScanNumber = bitBuilder.RemoveBitsAsUint(4);
            UserFields.SearchControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ScanTime = bitBuilder.RemoveBitsAsUint(3);
            UserFields.SearchDirection = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Unused2 = bitBuilder.RemoveBitsAsUint(1);
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Unused1, 12);
            bitBuilder.AddBitsAsUint(UserFields.ScanNumber, 4);
            bitBuilder.AddBitsAsUint(UserFields.SearchControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.ScanTime, 3);
            bitBuilder.AddBitsAsUint(UserFields.SearchDirection, 1);
            bitBuilder.AddBitsAsUint(UserFields.Unused2, 1);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 2);
            return bitBuilder.ToString();
        }
    }

    public class StartSearchUsingAf : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new StartSearchUsingAfInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Unused;
            public UInt32 Unused { get { return _Unused; } set { _Unused = FieldValue.Checked(value, 0xFFFF, "Unused"); } }
            private UInt32 _SearchControl;
            public UInt32 SearchControl { get { return _SearchControl; } set { _SearchControl = FieldValue.Checked(value, 0x1, "SearchControl"); } }
            private UInt32 _ScanTime;
            public UInt32 ScanTime { get { return _ScanTime; } set { _ScanTime = FieldValue.Checked(value, 0x7, "ScanTime"); } }
            private UInt32 _SearchDirection;
            public UInt32 SearchDirection { get { return _SearchDirection; } set { _SearchDirection = FieldValue.Checked(value, 0x1, "SearchDirection"); } }
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0x7, "SearchMode"); } }
            public enum SearchControlEnum { OFF, ON, InvalidSearchControlValue }
            public static class SearchControlInfo
            {
                public static SearchControlEnum ValueToSearchControl(UInt32 value)
                {
                    if (value == 0x0) return SearchControlEnum.OFF;
                    if (value == 0x1) return SearchControlEnum.ON;
                    return SearchControlEnum.InvalidSearchControlValue;
                }
                public static UInt32 SearchControlToValue(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return 0x0;
                    if (enumItem == SearchControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchControlToString(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return "Off";
                    if (enumItem == SearchControlEnum.ON) return "On";
                    return "Invalid SearchControl Value";
                }
                public static String SearchControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SearchDirectionEnum { UP, DOWN, InvalidSearchDirectionValue }
            public static class SearchDirectionInfo
            {
                public static SearchDirectionEnum ValueToSearchDirection(UInt32 value)
                {
                    if (value == 0x0) return SearchDirectionEnum.UP;
                    if (value == 0x1) return SearchDirectionEnum.DOWN;
                    return SearchDirectionEnum.InvalidSearchDirectionValue;
                }
                public static UInt32 SearchDirectionToValue(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return 0x0;
                    if (enumItem == SearchDirectionEnum.DOWN) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchDirectionToString(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return "Up";
                    if (enumItem == SearchDirectionEnum.DOWN) return "Down";
                    return "Invalid SearchDirection Value";
                }
                public static String SearchDirectionToDescription() { return "0x0 = Up" + Environment.NewLine + "0x1 = Down" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1)) return false;
            UserFields.Unused = bitBuilder.RemoveBitsAsUint(16);
            UserFields.SearchControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ScanTime = bitBuilder.RemoveBitsAsUint(3);
            UserFields.SearchDirection = bitBuilder.RemoveBitsAsUint(1);
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(3);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Unused, 16);
            bitBuilder.AddBitsAsUint(UserFields.SearchControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.ScanTime, 3);
            bitBuilder.AddBitsAsUint(UserFields.SearchDirection, 1);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 3);
            return bitBuilder.ToString();
        }
    }

    public class StartSearchUsingPi : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new StartSearchUsingPiInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _ProgramIdentification;
            public UInt32 ProgramIdentification { get { return _ProgramIdentification; } set { _ProgramIdentification = FieldValue.Checked(value, 0xFFFF, "ProgramIdentification"); } }
            private UInt32 _SearchControl;
            public UInt32 SearchControl { get { return _SearchControl; } set { _SearchControl = FieldValue.Checked(value, 0x1, "SearchControl"); } }
            private UInt32 _ScanTime;
            public UInt32 ScanTime { get { return _ScanTime; } set { _ScanTime = FieldValue.Checked(value, 0x7, "ScanTime"); } }
            private UInt32 _SearchDirection;
            public UInt32 SearchDirection { get { return _SearchDirection; } set { _SearchDirection = FieldValue.Checked(value, 0x1, "SearchDirection"); } }
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0x7, "SearchMode"); } }
            public enum SearchControlEnum { OFF, ON, InvalidSearchControlValue }
            public static class SearchControlInfo
            {
                public static SearchControlEnum ValueToSearchControl(UInt32 value)
                {
                    if (value == 0x0) return SearchControlEnum.OFF;
                    if (value == 0x1) return SearchControlEnum.ON;
                    return SearchControlEnum.InvalidSearchControlValue;
                }
                public static UInt32 SearchControlToValue(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return 0x0;
                    if (enumItem == SearchControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchControlToString(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return "Off";
                    if (enumItem == SearchControlEnum.ON) return "On";
                    return "Invalid SearchControl Value";
                }
                public static String SearchControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SearchDirectionEnum { UP, DOWN, InvalidSearchDirectionValue }
            public static class SearchDirectionInfo
            {
                public static SearchDirectionEnum ValueToSearchDirection(UInt32 value)
                {
                    if (value == 0x0) return SearchDirectionEnum.UP;
                    if (value == 0x1) return SearchDirectionEnum.DOWN;
                    return SearchDirectionEnum.InvalidSearchDirectionValue;
                }
                public static UInt32 SearchDirectionToValue(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return 0x0;
                    if (enumItem == SearchDirectionEnum.DOWN) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchDirectionToString(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return "Up";
                    if (enumItem == SearchDirectionEnum.DOWN) return "Down";
                    return "Invalid SearchDirection Value";
                }
                public static String SearchDirectionToDescription() { return "0x0 = Up" + Environment.NewLine + "0x1 = Down" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1)) return false;
            UserFields.ProgramIdentification = bitBuilder.RemoveBitsAsUint(16);
            UserFields.SearchControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ScanTime = bitBuilder.RemoveBitsAsUint(3);
            UserFields.SearchDirection = bitBuilder.RemoveBitsAsUint(1);
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(3);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.ProgramIdentification, 16);
            bitBuilder.AddBitsAsUint(UserFields.SearchControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.ScanTime, 3);
            bitBuilder.AddBitsAsUint(UserFields.SearchDirection, 1);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 3);
            return bitBuilder.ToString();
        }
    }

    public class StartSearchUsingPty : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new StartSearchUsingPtyInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Unused1;
            public UInt32 Unused1 { get { return _Unused1; } set { _Unused1 = FieldValue.Checked(value, 0x7FF, "Unused1"); } }
            private UInt32 _ScanProgramType;
            public UInt32 ScanProgramType { get { return _ScanProgramType; } set { _ScanProgramType = FieldValue.Checked(value, 0x1F, "ScanProgramType"); } }
            private UInt32 _SearchControl;
            public UInt32 SearchControl { get { return _SearchControl; } set { _SearchControl = FieldValue.Checked(value, 0x1, "SearchControl"); } }
            private UInt32 _ScanTime;
            public UInt32 ScanTime { get { return _ScanTime; } set { _ScanTime = FieldValue.Checked(value, 0x7, "ScanTime"); } }
            private UInt32 _SearchDirection;
            public UInt32 SearchDirection { get { return _SearchDirection; } set { _SearchDirection = FieldValue.Checked(value, 0x1, "SearchDirection"); } }
            private UInt32 _Unused2;
            public UInt32 Unused2 { get { return _Unused2; } set { _Unused2 = FieldValue.Checked(value, 0x3, "Unused2"); } }
            private UInt32 _SearchMode;
            public UInt32 SearchMode { get { return _SearchMode; } set { _SearchMode = FieldValue.Checked(value, 0x1, "SearchMode"); } }
            public enum SearchControlEnum { OFF, ON, InvalidSearchControlValue }
            public static class SearchControlInfo
            {
                public static SearchControlEnum ValueToSearchControl(UInt32 value)
                {
                    if (value == 0x0) return SearchControlEnum.OFF;
                    if (value == 0x1) return SearchControlEnum.ON;
                    return SearchControlEnum.InvalidSearchControlValue;
                }
                public static UInt32 SearchControlToValue(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return 0x0;
                    if (enumItem == SearchControlEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchControlToString(SearchControlEnum enumItem)
                {
                    if (enumItem == SearchControlEnum.OFF) return "Off";
                    if (enumItem == SearchControlEnum.ON) return "On";
                    return "Invalid SearchControl Value";
                }
                public static String SearchControlToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
            public enum SearchDirectionEnum { UP, DOWN, InvalidSearchDirectionValue }
            public static class SearchDirectionInfo
            {
                public static SearchDirectionEnum ValueToSearchDirection(UInt32 value)
                {
                    if (value == 0x0) return SearchDirectionEnum.UP;
                    if (value == 0x1) return SearchDirectionEnum.DOWN;
                    return SearchDirectionEnum.InvalidSearchDirectionValue;
                }
                public static UInt32 SearchDirectionToValue(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return 0x0;
                    if (enumItem == SearchDirectionEnum.DOWN) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchDirectionToString(SearchDirectionEnum enumItem)
                {
                    if (enumItem == SearchDirectionEnum.UP) return "Up";
                    if (enumItem == SearchDirectionEnum.DOWN) return "Down";
                    return "Invalid SearchDirection Value";
                }
                public static String SearchDirectionToDescription() { return "0x0 = Up" + Environment.NewLine + "0x1 = Down" + Environment.NewLine + ""; }
            }
            public enum SearchModeEnum { OFF, ON, InvalidSearchModeValue }
            public static class SearchModeInfo
            {
                public static SearchModeEnum ValueToSearchMode(UInt32 value)
                {
                    if (value == 0x0) return SearchModeEnum.OFF;
                    if (value == 0x1) return SearchModeEnum.ON;
                    return SearchModeEnum.InvalidSearchModeValue;
                }
                public static UInt32 SearchModeToValue(SearchModeEnum enumItem)
                {
                    if (enumItem == SearchModeEnum.OFF) return 0x0;
                    if (enumItem == SearchModeEnum.ON) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String SearchModeToString(SearchModeEnum enumItem)
                {
                    if (enumItem == SearchModeEnum.OFF) return "Off";
                    if (enumItem == SearchModeEnum.ON) return "On";
                    return "Invalid SearchMode Value";
                }
                public static String SearchModeToDescription() { return "0x0 = Off" + Environment.NewLine + "0x1 = On" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHRDS1)) return false;
            UserFields.Unused1 = bitBuilder.RemoveBitsAsUint(11);
            UserFields.ScanProgramType = bitBuilder.RemoveBitsAsUint(5);
            UserFields.SearchControl = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ScanTime = bitBuilder.RemoveBitsAsUint(3);
            UserFields.SearchDirection = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Unused2 = bitBuilder.RemoveBitsAsUint(2);
            UserFields.SearchMode = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Unused1, 11);
            bitBuilder.AddBitsAsUint(UserFields.ScanProgramType, 5);
            bitBuilder.AddBitsAsUint(UserFields.SearchControl, 1);
            bitBuilder.AddBitsAsUint(UserFields.ScanTime, 3);
            bitBuilder.AddBitsAsUint(UserFields.SearchDirection, 1);
            bitBuilder.AddBitsAsUint(UserFields.Unused2, 2);
            bitBuilder.AddBitsAsUint(UserFields.SearchMode, 1);
            return bitBuilder.ToString();
        }
    }

    public class StopSearch : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new StopSearchInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHCTRL); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _RegisterValue;
            public UInt32 RegisterValue { get { return _RegisterValue; } set { _RegisterValue = FieldValue.Checked(value, 0xFF, "RegisterValue"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.SRCHCTRL)) return false;
            UserFields.RegisterValue = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.RegisterValue, 8);
            return bitBuilder.ToString();
        }
    }

    public class Tune : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new TuneInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.RegisterAddress = RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.FREQ); }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _TuneFrequency;
            public UInt32 TuneFrequency { get { return _TuneFrequency; } set { _TuneFrequency = FieldValue.Checked(value, 0xFF, "TuneFrequency"); } }
            private UInt32 _TuneControl;
            public UInt32 TuneControl { get { return _TuneControl; } set { _TuneControl = FieldValue.Checked(value, 0xFF, "TuneControl"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.FREQ)) return false;
            UserFields.TuneFrequency = bitBuilder.RemoveBitsAsUint(8);
            UserFields.TuneControl = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.TuneFrequency, 8);
            bitBuilder.AddBitsAsUint(UserFields.TuneControl, 8);
            return bitBuilder.ToString();
        }
    }

    public class WriteI2c : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new WriteI2cInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class WriteI2cRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new WriteI2cRegisterInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.RegisterAddress = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    /// <summary>
    /// The RDS program type code: 0 to 31.
    /// </summary>
    public static class ProgramTypeInfo
    {
        public static ProgramTypeEnum ValueToProgramType(UInt32 value)
        {
            return (ProgramTypeEnum)(value & 0x1F);
        }
        public static String ProgramTypeToString(ProgramTypeEnum enumItem)
        {
            return enumItem.ToString();
        }
        public static String ProgramTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            for (UInt32 value = 0; value < 32; value++)
                sb.AppendLine(String.Format("0x{0:X} = {1}", value, (ProgramTypeEnum)value));
            return sb.ToString();
        }
    }

    /// <summary>
    /// Writes the interrupt mask: one mask byte for each of the three interrupt status registers.
    /// </summary>
    public class InterruptMask : SELSATRO.Framework.PacketBase
    {
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return new System.Type[] { }; } }
        public override PacketInfoBase Info { get { if (info == null) info = new InterruptMaskInfo(this); return info; } }
        public UInt32 RegisterAddress { get { return RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.INTSTAT1); } }
        public UInt32 Mask;
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != RegisterAddress) return false;
            Mask = bitBuilder.RemoveBitsAsUint(24);
            return bitBuilder.GetNumberOfBits() <= 7;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(Mask, 24);
            return bitBuilder.ToString();
        }
    }

    public class InterruptMaskInfo : PacketInfoBase
    {
        public InterruptMaskInfo(InterruptMask packet) : base(packet) { UpdateFieldInfoFromPacket(); }
        public override string Name { get { return "Interrupt Mask"; } }
        public override string DisplayGroup { get { return "Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Mask", "One bit per interrupt of INTSTAT1 to INTSTAT3", 24, FormatValue(((InterruptMask)packet).Mask, 24)));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            if (index == 0) ((InterruptMask)packet).Mask = Convert.ToUInt32(value, 16) & 0xFFFFFF;
        }
    }

    public enum BandMapEnum
    {
        US,
        JAPAN,
        InvalidBandValue
    }

    /// <summary>
    /// The FM register map: a register's address is its place in RegisterMapEnum.
    /// </summary>
    public static class RegisterMapInfo
    {
        public static RegisterMapEnum ValueToRegisterMap(UInt64 value)
        {
            return value < (UInt32)RegisterMapEnum.InvalidRegisterMapValue ? (RegisterMapEnum)value : RegisterMapEnum.InvalidRegisterMapValue;
        }
        public static UInt32 RegisterMapToValue(RegisterMapEnum enumItem)
        {
            return enumItem < RegisterMapEnum.InvalidRegisterMapValue ? (UInt32)enumItem : 0xFFFFFFFF;
        }
        public static String RegisterMapToString(RegisterMapEnum enumItem)
        {
            return enumItem < RegisterMapEnum.InvalidRegisterMapValue ? enumItem.ToString() : "Invalid Register Map Value";
        }
        public static String RegisterMapToDescription()
        {
            StringBuilder sb = new StringBuilder();
            for (RegisterMapEnum r = 0; r < RegisterMapEnum.InvalidRegisterMapValue; r++)
                sb.AppendLine(String.Format("0x{0:X} = {1}", (UInt32)r, r));
            return sb.ToString();
        }
    }

    /// <summary>
    /// Bits of PacketBase.Flags for FM packets.
    /// </summary>
    public enum PacketFlagsE : uint
    {
        USE_SPECIFIED_USER_FIELDS = 0x400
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
