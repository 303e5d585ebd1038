using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Reads and writes a little-endian field at its byte offset in a packet's parameter list; the
    /// list grows with zeros when a field past its end is written.
    /// </summary>
    internal static class ParameterListField
    {
        public static UInt64 Get(List<UInt32> parameters, int offset, int size)
        {
            UInt64 value = 0;
            for (int i = size - 1; i >= 0; i--)
                value = (value << 8) | (offset + i < parameters.Count ? parameters[offset + i] & 0xFF : 0);
            return value;
        }

        public static void Set(List<UInt32> parameters, int offset, int size, UInt64 value)
        {
            while (parameters.Count < offset + size) parameters.Add(0);
            for (int i = 0; i < size; i++)
                parameters[offset + i] = (UInt32)((value >> (8 * i)) & 0xFF);
        }
    }

    /// <summary>
    /// LE Connection Update parameters, in the order of the Bluetooth specification.
    /// </summary>
    public partial class LeConnectionUpdate
    {
        public partial class UserFieldsWrapper
        {
            public UInt32 ConnectionHandle { get { return (UInt32)ParameterListField.Get(ParameterList, 0, 2); } set { ParameterListField.Set(ParameterList, 0, 2, value); } }
            public UInt32 ConnIntervalMin { get { return (UInt32)ParameterListField.Get(ParameterList, 2, 2); } set { ParameterListField.Set(ParameterList, 2, 2, value); } }
            public UInt32 ConnIntervalMax { get { return (UInt32)ParameterListField.Get(ParameterList, 4, 2); } set { ParameterListField.Set(ParameterList, 4, 2, value); } }
            public UInt32 ConnLatency { get { return (UInt32)ParameterListField.Get(ParameterList, 6, 2); } set { ParameterListField.Set(ParameterList, 6, 2, value); } }
            public UInt32 SupervisionTimeout { get { return (UInt32)ParameterListField.Get(ParameterList, 8, 2); } set { ParameterListField.Set(ParameterList, 8, 2, value); } }
            public UInt32 MinimumCeLength { get { return (UInt32)ParameterListField.Get(ParameterList, 10, 2); } set { ParameterListField.Set(ParameterList, 10, 2, value); } }
            public UInt32 MaximumCeLength { get { return (UInt32)ParameterListField.Get(ParameterList, 12, 2); } set { ParameterListField.Set(ParameterList, 12, 2, value); } }
        }
    }

    /// <summary>
    /// LE Enhanced Connection Complete parameters after the subevent code, in the order of the
    /// Bluetooth specification.
    /// </summary>
    public partial class LeEnhancedConnectionComplete
    {
        public partial class UserFieldsWrapper
        {
            public UInt32 Status { get { return (UInt32)ParameterListField.Get(ParameterList, 1, 1); } }
            public UInt32 ConnectionHandle { get { return (UInt32)ParameterListField.Get(ParameterList, 2, 2); } }
            public UInt32 Role { get { return (UInt32)ParameterListField.Get(ParameterList, 4, 1); } }
            public UInt64 PeerAddress { get { return ParameterListField.Get(ParameterList, 6, 6); } }
        }
    }

    public partial class CommandCompleteForReadLocalSupportedFeatures
    {
        public partial class UserFieldsWrapper
        {
            public SupportedFeaturesEnumCollection GetLmpFeaturesAsSupportedFeaturesEnumCollection() { return SupportedFeaturesInfo.ValueToSupportedFeatures(LmpFeatures); }
        }
    }

    public partial class WriteLinkPolicySettings
    {
        public partial class UserFieldsWrapper
        {
            public void SetLinkPolicySettingsAsLinkPolicySettingsEnumCollection(LinkPolicySettingsEnumCollection enumCollection) { LinkPolicySettings = LinkPolicySettingsInfo.LinkPolicySettingsToValue(enumCollection); }
        }
    }

    public partial class ChangeConnectionPacketType
    {
        public partial class UserFieldsWrapper
        {
            public void SetPacketTypeAsSynchronousPacketTypeEnumCollection(SynchronousPacketTypeEnumCollection enumCollection) { PacketType = SynchronousPacketTypeInfo.SynchronousPacketTypeToValue(enumCollection); }
        }
    }
}
