#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// Provides type-specific information about the packet class.
    /// </summary>
    public class StartSearchUsingPtyInfo : PacketInfoBase
    {
        /// <summary>
        /// Create an instance of the class wrapping a <see cref="StartSearchUsingPty"/> type of packet.
        /// </summary>
        public StartSearchUsingPtyInfo(StartSearchUsingPty packet)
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
            get { return "Start Search Using Pty"; }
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
            StartSearchUsingPty packet = (StartSearchUsingPty)this.packet;   // cast base class packet type to specific packet type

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
            // Widths 8, 11, 5, 1, 3, 1, 2 and 1 add up to 32 bits; the unused and search-mode
            // widths differ from StartSearch, so the layouts are not interchangeable.
            fieldInfoList.Add(new PacketFieldInfo("Unused 1",
                string.Empty,
                11,
                FormatValue(packet.UserFields.Unused1, 11)));
            // A 5-bit program type holds values 0 to 31.
            fieldInfoList.Add(new PacketFieldInfo("Scan Program Type",
                "RDS Program Type (PTY) to search for",
                5,
							FormatValue(packet.UserFields.ScanProgramType, 5), string.Empty, string.Empty, string.Empty, true));
            fieldInfoList.Add(new PacketFieldInfo("Search Control",
                StartSearchUsingPty.UserFieldsWrapper.SearchControlInfo.SearchControlToDescription(),
                1,
                FormatValue(packet.UserFields.SearchControl, 1),
                StartSearchUsingPty.UserFieldsWrapper.SearchControlInfo.SearchControlToString(
                    StartSearchUsingPty.UserFieldsWrapper.SearchControlInfo.ValueToSearchControl(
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
                StartSearchUsingPty.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToDescription(),
                1,
                FormatValue(packet.UserFields.SearchDirection, 1),
                StartSearchUsingPty.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToString(
                    StartSearchUsingPty.UserFieldsWrapper.SearchDirectionInfo.ValueToSearchDirection(
                        packet.UserFields.SearchDirection)), string.Empty, string.Empty, true));
            fieldInfoList.Add(new PacketFieldInfo("Unused 2",
                string.Empty,
                2,
                FormatValue(packet.UserFields.Unused2, 2)));
            fieldInfoList.Add(new PacketFieldInfo("Search Mode",
                StartSearchUsingPty.UserFieldsWrapper.SearchModeInfo.SearchModeToDescription(),
                1,
                FormatValue(packet.UserFields.SearchMode, 1),
                StartSearchUsingPty.UserFieldsWrapper.SearchModeInfo.SearchModeToString(
                    StartSearchUsingPty.UserFieldsWrapper.SearchModeInfo.ValueToSearchMode(packet.UserFields.SearchMode)),
							string.Empty, string.Empty,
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
            StartSearchUsingPty packet = (StartSearchUsingPty)this.packet;

            int i = -1;     // used to index fields in the packet from zero

            // Indexes 0 and 1 only throw, so the else chain handles index 2 and above.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field RegisterAddress");
            if (index == ++i)
                throw new Exception("Tried to set non-settable field Unused1");
			if (index == ++i) {
				// The value is parsed as hex, and an invalid string throws a FormatException.
				packet.UserFields.ScanProgramType = Convert.ToUInt32(value, 16);
			} else if (index == ++i)
                throw new Exception("Tried to set non-settable field SearchControl");
			else if (index == ++i) {
				packet.UserFields.ScanTime = Convert.ToUInt32(value, 16);
			} else if (index == ++i) {
				packet.UserFields.SearchDirection = Convert.ToUInt32(value, 16);
			} else if (index == ++i)
                throw new Exception("Tried to set non-settable field Unused2");
            else if (index == ++i)
                packet.UserFields.SearchMode = Convert.ToUInt32(value, 16);
        }
    }
}
