#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// Provides type-specific information about the packet class.
    /// </summary>
    public class StartSearchUsingAfInfo : PacketInfoBase
    {
        /// <summary>
        /// Create an instance of the class wrapping a <see cref="StartSearchUsingAf"/> type of packet.
        /// </summary>
        public StartSearchUsingAfInfo(StartSearchUsingAf packet)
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
            get { return "Start Search Using Af"; }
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
            StartSearchUsingAf packet = (StartSearchUsingAf)this.packet;   // cast base class packet type to specific packet type

            // The list is rebuilt from scratch on every call, so repeated refreshes never
            // duplicate entries.
            fieldInfoList.Clear();

            // The order of these entries defines the indexes used by UpdatePacketFromFieldInfo, so
            // both must change together.
            fieldInfoList.Add(new PacketFieldInfo("Register Address",
                RegisterMapInfo.RegisterMapToDescription(),
                8,
                FormatValue(packet.UserFields.RegisterAddress, 8),
                RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(
                                                 packet.UserFields.RegisterAddress))));
            // Widths 8, 16, 1, 3, 1 and 3 add up to 32 bits, matching the layout of
            // StartSearchUsingPi.
            fieldInfoList.Add(new PacketFieldInfo("Unused",
                string.Empty,
                16,
                FormatValue(packet.UserFields.Unused, 16)));
            fieldInfoList.Add(new PacketFieldInfo("Search Control",
                StartSearchUsingAf.UserFieldsWrapper.SearchControlInfo.SearchControlToDescription(),
                1,
                FormatValue(packet.UserFields.SearchControl, 1),
                StartSearchUsingAf.UserFieldsWrapper.SearchControlInfo.SearchControlToString(
                    StartSearchUsingAf.UserFieldsWrapper.SearchControlInfo.ValueToSearchControl(
                        packet.UserFields.SearchControl))));
            fieldInfoList.Add(new PacketFieldInfo("Scan Time",
                "Amount of dwell time (sec) that the FM Controller will stay on a 'good' channel before tuning to the next channel.  Only valid for Scan modes.",
                3,
                FormatValue(packet.UserFields.ScanTime, 3),
							string.Empty,
							string.Empty,
							string.Empty,
							true));
            fieldInfoList.Add(new PacketFieldInfo("Search Direction",
                StartSearchUsingAf.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToDescription(),
                1,
                FormatValue(packet.UserFields.SearchDirection, 1),
                StartSearchUsingAf.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToString(
                    StartSearchUsingAf.UserFieldsWrapper.SearchDirectionInfo.ValueToSearchDirection(
                        packet.UserFields.SearchDirection)), string.Empty, string.Empty, true));
            // The search mode is listed without the editable flag, so it is display-only here.
            fieldInfoList.Add(new PacketFieldInfo("Search Mode",
                "Tune to Alternate Frequency (AF) and stay if signal quality better than current channel",
                3,
                FormatValue(packet.UserFields.SearchMode, 3)));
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
            StartSearchUsingAf packet = (StartSearchUsingAf)this.packet;

            int i = -1;     // used to index fields in the packet from zero

            // Indexes 0 to 2 all throw, so only scan time and search direction can be set.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field RegisterAddress");
            if (index == ++i)
                throw new Exception("Tried to set non-settable field Unused");
            if (index == ++i)
                throw new Exception("Tried to set non-settable field SearchControl");
			else if (index == ++i) {
				// The value is parsed as hex, and an invalid string throws a FormatException.
				packet.UserFields.ScanTime = Convert.ToUInt32(value, 16);
			} else if (index == ++i) {
				packet.UserFields.SearchDirection = Convert.ToUInt32(value, 16);
			} else if (index == ++i)
                throw new Exception("Tried to set non-settable field SearchMode");
        }
    }
}
