#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// Provides type-specific information about the packet class.
    /// </summary>
    public class StartSearchUsingPiInfo : PacketInfoBase
    {
        /// <summary>
        /// Create an instance of the class wrapping a <see cref="StartSearchUsingPi"/> type of packet.
        /// </summary>
        public StartSearchUsingPiInfo(StartSearchUsingPi packet)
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
            get { return "Start Search Using Pi"; }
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
            StartSearchUsingPi packet = (StartSearchUsingPi)this.packet;   // cast base class packet type to specific packet type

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
            // Widths 8, 16, 1, 3, 1 and 3 add up to 32 bits; the 16-bit identification holds 0 to
            // FFFF.
            fieldInfoList.Add(new PacketFieldInfo("Program Identification",
                "RDS Program Identification (PI) to search for",
                16,
                FormatValue(packet.UserFields.ProgramIdentification, 16),
							string.Empty, string.Empty, string.Empty, true));
            fieldInfoList.Add(new PacketFieldInfo("Search Control",
                StartSearchUsingPi.UserFieldsWrapper.SearchControlInfo.SearchControlToDescription(),
                1,
                FormatValue(packet.UserFields.SearchControl, 1),
                StartSearchUsingPi.UserFieldsWrapper.SearchControlInfo.SearchControlToString(
                    StartSearchUsingPi.UserFieldsWrapper.SearchControlInfo.ValueToSearchControl(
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
                StartSearchUsingPi.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToDescription(),
                1,
                FormatValue(packet.UserFields.SearchDirection, 1),
                StartSearchUsingPi.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToString(
                    StartSearchUsingPi.UserFieldsWrapper.SearchDirectionInfo.ValueToSearchDirection(
                        packet.UserFields.SearchDirection)), string.Empty, string.Empty, true));
            // The search mode is listed without the editable flag and has no mode lookup, so it is
            // display-only here.
            fieldInfoList.Add(new PacketFieldInfo("Search Mode",
                "Search for program identification",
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
            StartSearchUsingPi packet = (StartSearchUsingPi)this.packet;

            int i = -1;     // used to index fields in the packet from zero

            // Index 0 only throws, so the chain that follows starts at index 1.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field RegisterAddress");
			if (index == ++i) {
				// The value is parsed as hex into a uint, so values wider than 16 bits are not
				// rejected here.
				packet.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
			} else if (index == ++i)
                throw new Exception("Tried to set non-settable field SearchControl");
			else if (index == ++i) {
				packet.UserFields.ScanTime = Convert.ToUInt32(value, 16);
			} else if (index == ++i) {
				packet.UserFields.SearchDirection = Convert.ToUInt32(value, 16);
			} else if (index == ++i)
                throw new Exception("Tried to set non-settable field SearchMode");
        }
    }
}
