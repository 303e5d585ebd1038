#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// Provides type-specific information about the packet class.
    /// </summary>
    public class StartSearchInfo : PacketInfoBase
    {
        /// <summary>
        /// Create an instance of the class wrapping a <see cref="StartSearch"/> type of packet.
        /// </summary>
        public StartSearchInfo(StartSearch packet)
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
            get { return "Start Search"; }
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
            StartSearch packet = (StartSearch)this.packet;   // cast base class packet type to specific packet type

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
            // Widths 8, 12, 4, 1, 3, 1, 1 and 2 add up to 32 bits.
            fieldInfoList.Add(new PacketFieldInfo("Unused 1",
                string.Empty,
                12,
                FormatValue(packet.UserFields.Unused1, 12)));
            // A 4-bit count holds 0 to 15, and 0 means the whole band.
            fieldInfoList.Add(new PacketFieldInfo("Scan Number",
                "Number of strong/weak stations to scan; use 0 to scan the entire band",
                4,
                FormatValue(packet.UserFields.ScanNumber, 4),
							string.Empty,
							string.Empty,
							"C",
							true));
            fieldInfoList.Add(new PacketFieldInfo("Search Control",
                StartSearch.UserFieldsWrapper.SearchControlInfo.SearchControlToDescription(),
                1,
                FormatValue(packet.UserFields.SearchControl, 1),
							StartSearch.UserFieldsWrapper.SearchControlInfo.SearchControlToString(StartSearch.
																				   UserFieldsWrapper.SearchControlInfo.
																				   ValueToSearchControl(packet.
																					   UserFields.
																					   SearchControl))));
            fieldInfoList.Add(new PacketFieldInfo("Scan Time",
                "Amount of dwell time (sec) that the FM Controller will stay on a 'good' channel before tuning to the next channel.  Only valid for Scan modes.",
                3,
                FormatValue(packet.UserFields.ScanTime, 3),
							string.Empty,
							string.Empty,
							string.Empty,
							true));

            fieldInfoList.Add(new PacketFieldInfo("Search Direction",
                StartSearch.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToDescription(),
                1,
                FormatValue(packet.UserFields.SearchDirection, 1),
                StartSearch.UserFieldsWrapper.SearchDirectionInfo.SearchDirectionToString(
                    StartSearch.UserFieldsWrapper.SearchDirectionInfo.ValueToSearchDirection(
                        packet.UserFields.SearchDirection)), string.Empty, string.Empty, true));
            fieldInfoList.Add(new PacketFieldInfo("Unused 2",
                string.Empty,
                1,
                FormatValue(packet.UserFields.Unused2, 1)));
            fieldInfoList.Add(new PacketFieldInfo("Search Mode",
                StartSearch.UserFieldsWrapper.SearchModeInfo.SearchModeToDescription(),
                2,
                FormatValue(packet.UserFields.SearchMode, 2),
                StartSearch.UserFieldsWrapper.SearchModeInfo.SearchModeToString(
                    StartSearch.UserFieldsWrapper.SearchModeInfo.ValueToSearchMode(packet.UserFields.SearchMode)),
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
            StartSearch packet = (StartSearch)this.packet;

            int i = -1;     // used to index fields in the packet from zero

            // Indexes 0 and 1 are separate ifs; each one only throws, so control reaches the else
            // chain only for index 2 or above.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field RegisterAddress");
            if (index == ++i)
                throw new Exception("Tried to set non-settable field Unused1");
			if (index == ++i) {
				// The value is parsed as hex, and an invalid string throws a FormatException.
				packet.UserFields.ScanNumber = Convert.ToUInt32(value, 16);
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
