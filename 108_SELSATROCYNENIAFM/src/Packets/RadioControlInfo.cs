#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// Provides type-specific information about the packet class.
    /// </summary>
    public class RadioControlInfo : PacketInfoBase
    {
        /// <summary>
        /// Create an instance of the class wrapping a <see cref="RadioControl"/> type of packet.
        /// </summary>
        public RadioControlInfo(RadioControl packet)
            : base(packet)
        {
            // The field list is built here so the UI can show the fields as soon as the wrapper
            // exists.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Provide a nicer looking name for the packet type.
        /// </summary>
        public override string Name
        {
            get { return "Radio Control"; }
        }

        /// <summary>
        /// Gets name of the display group that this packet belongs in.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Control"; }
        }

        /// <summary>
        /// Update information about the fields that are packet-type specific so a UI can display the information to
        /// a user.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast fails with an InvalidCastException if the base packet is not a
            // RadioControl, which the constructor's parameter type guarantees.
            RadioControl packet = (RadioControl)this.packet;   // cast base class packet type to specific packet type

            // The list is rebuilt from scratch on every call, so repeated refreshes never
            // duplicate entries.
            fieldInfoList.Clear();

            // The order of these entries defines the indexes used by UpdatePacketFromFieldInfo;
            // reordering them here without changing that method writes values into the wrong
            // packet field.
            fieldInfoList.Add(new PacketFieldInfo("Register Address",
                RegisterMapInfo.RegisterMapToDescription(),
                8,
                FormatValue(packet.UserFields.RegisterAddress, 8),
                RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(
                                                 packet.UserFields.RegisterAddress))));
            // The widths are bit counts, so this 2-bit field holds values 0 to 3.
            fieldInfoList.Add(new PacketFieldInfo("High And Low Side Injection",
                RadioControl.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToDescription(),
                2,
                FormatValue(packet.UserFields.HighAndLowSideInjection, 2),
                RadioControl.UserFieldsWrapper.HighAndLowSideInjectionInfo.
                    HighAndLowSideInjectionToString(RadioControl.UserFieldsWrapper.
                                                        HighAndLowSideInjectionInfo.
                                                        ValueToHighAndLowSideInjection(packet.UserFields.HighAndLowSideInjection)),
							string.Empty,
							"2",
							true));
            fieldInfoList.Add(new PacketFieldInfo("Emphasis",
                RadioControl.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(),
                1,
                FormatValue(packet.UserFields.Emphasis, 1),
                RadioControl.UserFieldsWrapper.EmphasisInfo.EmphasisToString(
                    RadioControl.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packet.UserFields.Emphasis)),
							string.Empty,
							"1",
							true));
            fieldInfoList.Add(new PacketFieldInfo("Channel Spacing",
                RadioControl.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToDescription(),
                2,
                FormatValue(packet.UserFields.ChannelSpacing, 2),
                RadioControl.UserFieldsWrapper.ChannelSpacingInfo.
                    ChannelSpacingToString(RadioControl.UserFieldsWrapper.
                                               ChannelSpacingInfo.ValueToChannelSpacing(packet.UserFields.ChannelSpacing)),
							string.Empty,
							"2",
							true));

            fieldInfoList.Add(new PacketFieldInfo("Band",
                RadioControl.UserFieldsWrapper.BandInfo.BandToDescription(),
                1,
                FormatValue(packet.UserFields.Band, 1),
                RadioControl.UserFieldsWrapper.BandInfo.BandToString(RadioControl.UserFieldsWrapper.BandInfo.ValueToBand(
                                                                      packet.UserFields.Band)),
							string.Empty,
							"1",
							true));
            // Widths 8, 2, 1, 2, 1 and 2 add up to 16 bits of listed fields.
            fieldInfoList.Add(new PacketFieldInfo("Radio Control",
                RadioControl.UserFieldsWrapper.RadioControlInfo.RadioControlToDescription(),
                2,
                FormatValue(packet.UserFields.RadioControl, 2),
                RadioControl.UserFieldsWrapper.RadioControlInfo.RadioControlToString(
                    RadioControl.UserFieldsWrapper.RadioControlInfo.ValueToRadioControl(packet.UserFields.RadioControl)),
							string.Empty,
							"3",
							true));

        }

        /// <summary>
        /// Set the packet fields based upon the field information owned by this class.
        /// </summary>
        /// <param name="index">Index of the field into the list of fields.</param>
        /// <param name="value">Hex string containing the field's value.</param>
        /// <remarks>The index is relative from 0-based, for example, adding two 
        /// additional fields into the PacketFieldInfo list in addition to
        /// the bare packet fields would make the user field values have
        /// index 2 and 3 respectively.</remarks>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RadioControl packet = (RadioControl)this.packet;

            int i = -1;     // used to index fields in the packet from zero

            // Index 0 is the register address, which only throws; it is the one branch not chained
            // with else, so its throw ends the method.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field RegisterAddress");
            // Each ++i advances to the next field's index, so the chain must stay in the same
            // order as the list built in UpdateFieldInfoFromPacket.
            if (index == ++i)
                packet.UserFields.HighAndLowSideInjection = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.Emphasis = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.ChannelSpacing = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.Band = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.RadioControl = Convert.ToUInt32(value, 16);

        }
    }
}
