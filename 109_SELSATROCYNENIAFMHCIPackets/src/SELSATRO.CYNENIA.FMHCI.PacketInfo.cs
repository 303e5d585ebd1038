/*
 * Adapts FM event packets to the PacketInfoBase field-list model so each packet can be shown and
 * edited as a flat list of named values. Every class casts the inherited packet to its own packet
 * type. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the packet's UserFields, and
 * UpdatePacketFromFieldInfo parses one edited hex string and writes it back to the member at a
 * given list position. The two directions share no lookup table. They agree only because
 * UpdatePacketFromFieldInfo counts fields in the same order the Add calls create them, so any
 * added, removed or reordered field must change both methods together. Packets with repeating data
 * flatten each list into runs of entries that follow a fixed header.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{

    /// <summary>
    /// Shows the eight one-bit indicators of a StereoStatus packet as fields 0 to 7. Only the last
    /// one, the stereo indicator, carries an enum name.
    /// </summary>
    public class StereoStatusInfo : PacketInfoBase
    {
        /// <summary>
        /// The list is built during construction, so index-based edits work straight away. Both
        /// update methods cast this.packet back to StereoStatus, and that cast throws
        /// InvalidCastException if the held packet is of another type.
        /// </summary>
        public StereoStatusInfo(StereoStatus packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Stereo Status"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Each call rebuilds the list from the packet's current values and always yields exactly
        /// eight entries. Their order fixes the indices that UpdatePacketFromFieldInfo expects: 0
        /// PilotPllLockIndicator through 7 StereoIndicator.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            StereoStatus eventPacket = (StereoStatus)this.packet;

            // Clearing first makes repeated calls replace the entries instead of appending
            // duplicates after the old ones.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Pilot PLL Lock Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.PilotPllLockIndicator, 1)));

            this.fieldInfoList.Add(new PacketFieldInfo("Hard Mute Right-Channel Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.HardMuteRightChannelIndicator, 1)));

            this.fieldInfoList.Add(new PacketFieldInfo("Hard Mute Left-Channel Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.HardMuteLeftChannelIndicator, 1)));

            this.fieldInfoList.Add(new PacketFieldInfo("Interference Mitigated Soft Mute Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.InterferenceMitigatedSoftMuteIndicator, 1)));

            this.fieldInfoList.Add(new PacketFieldInfo("Interference Mitigated Blending Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.InterferenceMitigatedBlendingIndicator, 1)));

            this.fieldInfoList.Add(new PacketFieldInfo("Soft Mute Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.SoftMuteIndicator, 1)));

            this.fieldInfoList.Add(new PacketFieldInfo("Blending On Indicator",
                                                       "",
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.BlendingOnIndicator, 1)));

            // The description comes from the enum helper. The fifth argument is the readable name
            // of the current value: the raw number is converted with ValueToStereoIndicator and
            // the result is turned into text with StereoIndicatorToString.
            this.fieldInfoList.Add(new PacketFieldInfo("Stereo Indicator",
                                                       StereoStatus.UserFieldsWrapper.StereoIndicatorInfo.StereoIndicatorToDescription(),
                                                       1,
                                                       this.FormatValue(eventPacket.UserFields.StereoIndicator, 1),
                                                       StereoStatus.UserFieldsWrapper.StereoIndicatorInfo.StereoIndicatorToString(StereoStatus.UserFieldsWrapper.StereoIndicatorInfo.ValueToStereoIndicator(eventPacket.UserFields.StereoIndicator)),
                                                       "",
                                                       ""
                                                      ));

        }

        /// <summary>
        /// fieldIndex starts at -1 and every branch pre-increments it, so the first test compares
        /// index with 0, the second with 1, and so on down the chain. For example, index 2 fails
        /// the tests for 0 and 1 and sets HardMuteLeftChannelIndicator. An index below 0 or above 7
        /// matches no branch, and the packet is left unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            StereoStatus eventPacket = (StereoStatus)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // Convert.ToUInt32(value, 16) reads value as hexadecimal, so "1" gives 1 and "A"
                // gives 10. Non-hex characters throw FormatException, and more than 32 bits throw
                // OverflowException. No mask to the field's one-bit width is applied here, so "3"
                // is stored as 3.
                eventPacket.UserFields.PilotPllLockIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.HardMuteRightChannelIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.HardMuteLeftChannelIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.InterferenceMitigatedSoftMuteIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.InterferenceMitigatedBlendingIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.SoftMuteIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.BlendingOnIndicator = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // This is the last position, 7. It matches the eighth Add in
                // UpdateFieldInfoFromPacket.
                eventPacket.UserFields.StereoIndicator = Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Shows a ServiceAvailable packet as three 8-bit fields. Index 0 is the service flag, which
    /// has a readable enum name; 1 is SINR; 2 is the interference detector threshold.
    /// </summary>
    public class ServiceAvailableInfo : PacketInfoBase
    {
        public ServiceAvailableInfo(ServiceAvailable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Service Available"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// The list always has three entries. The first gets its description and current-value name
        /// from the ServiceAvailableInfo helpers of the packet's UserFieldsWrapper.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ServiceAvailable eventPacket = (ServiceAvailable)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Service Available",
                                                       ServiceAvailable.UserFieldsWrapper.ServiceAvailableInfo.ServiceAvailableToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.ServiceAvailable, 8),
                                                       ServiceAvailable.UserFieldsWrapper.ServiceAvailableInfo.ServiceAvailableToString(ServiceAvailable.UserFieldsWrapper.ServiceAvailableInfo.ValueToServiceAvailable(eventPacket.UserFields.ServiceAvailable)),
                                                       "",
                                                       "1"
                                                      ));

            // The description calls SINR signed, but the member is written through an unsigned
            // parse in UpdatePacketFromFieldInfo, and it is shown at an 8-bit width.
            this.fieldInfoList.Add(new PacketFieldInfo("SINR",
                                                       "Measured sinr in dBm (signed)",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.Sinr, 8)));

            this.fieldInfoList.Add(new PacketFieldInfo("Interference Detector Threshold",
                                                       "Measured interference detector threshold",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.InterferenceDetectorThreshold, 8)));

        }

        /// <summary>
        /// Same counting scheme as the other classes: 0 writes ServiceAvailable, 1 writes Sinr, 2
        /// writes InterferenceDetectorThreshold. Any other index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ServiceAvailable eventPacket = (ServiceAvailable)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.ServiceAvailable = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The parse is unsigned, so "F6" stores 246. Nothing in this method turns an 8-bit
                // pattern with its top bit set into a negative number.
                eventPacket.UserFields.Sinr = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.InterferenceDetectorThreshold = Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Wraps a SearchInProgress packet that has one 8-bit field, the search mode.
    /// </summary>
    public class SearchInProgressInfo : PacketInfoBase
    {
        public SearchInProgressInfo(SearchInProgress packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Search In Progress"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Produces one entry, so index 0 is the only position UpdatePacketFromFieldInfo acts on.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SearchInProgress eventPacket = (SearchInProgress)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Search Mode",
                                                       "",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.SearchMode, 8)));

        }

        /// <summary>
        /// Only index 0 writes SearchMode. Every other index falls through with no effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SearchInProgress eventPacket = (SearchInProgress)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.SearchMode = Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Same single-field shape as SearchInProgressInfo, but for the SearchRdsMode member of a
    /// SearchRdsInProgress packet.
    /// </summary>
    public class SearchRdsInProgressInfo : PacketInfoBase
    {
        public SearchRdsInProgressInfo(SearchRdsInProgress packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Search Rds In Progress"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Always produces exactly one entry, the RDS search mode, at an 8-bit width.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SearchRdsInProgress eventPacket = (SearchRdsInProgress)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Search RDS Mode",
                                                       "",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.SearchRdsMode, 8)));

        }

        /// <summary>
        /// Index 0 writes SearchRdsMode from a hex string. Other indices leave the packet
        /// untouched.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SearchRdsInProgress eventPacket = (SearchRdsInProgress)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.SearchRdsMode = Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Shows an RdsRxData packet as a header count followed by seven entries for each element of
    /// RdsGroupListList: four 16-bit block words and three status sub-fields.
    /// </summary>
    public class RdsRxDataInfo : PacketInfoBase
    {
        public RdsRxDataInfo(RdsRxData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Rds Rx Data"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Entry 0 is NumberOfRdsGroups. Group i then occupies entries 1+7i to 7+7i. The loop is
        /// bounded by the list's Count, not by NumberOfRdsGroups, so every list element is shown
        /// even when the two disagree. For example, a list of two groups yields 1 + 2×7 = 15
        /// entries.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            RdsRxData eventPacket = (RdsRxData)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Number Of RDS Groups",
                                                       "",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.NumberOfRdsGroups, 8),
                                                       "",
                                                       "",
                                                       "1F"
                                                      ));

            for (int i = 0; i < eventPacket.UserFields.RdsGroupListList.Count; i++)
            {

                // Appending the group number keeps the repeated names distinct, so the first
                // group's entry reads "RDS Group Block Info 1[0]" and the second's "RDS Group
                // Block Info 1[1]".
                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Info 1[" + i.ToString() + "]",
                                                           "",
                                                           16,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo1, 16),
                                                           "",
                                                           "",
                                                           "",
                                                           true,
                                                           true
                                                          ));

                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Info 2[" + i.ToString() + "]",
                                                           "",
                                                           16,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo2, 16),
                                                           "",
                                                           "",
                                                           "",
                                                           true,
                                                           true
                                                          ));

                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Info 3[" + i.ToString() + "]",
                                                           "",
                                                           16,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo3, 16),
                                                           "",
                                                           "",
                                                           "",
                                                           true,
                                                           true
                                                          ));

                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Info 4[" + i.ToString() + "]",
                                                           "",
                                                           16,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo4, 16),
                                                           "",
                                                           "",
                                                           "",
                                                           true,
                                                           true
                                                          ));

                // The three status entries have widths of 1, 4 and 3 bits, which add up to 8 bits
                // per group.
                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Status Reserved[" + i.ToString() + "]",
                                                           "Reserved for future use (1 bit)",
                                                           1,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusReserved, 1)
                                                          ));

                // The description joins a fixed label, a blank line (\r\n\r\n) and the enum's
                // description text. The fifth argument is the readable name of the current error
                // count, found through ValueToRdsGroupBlockStatusCorrectableErrors.
                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Status Correctable Errors[" + i.ToString() + "]",
                                                           "Correctable errors (4 bits)\r\n\r\n" + RdsRxData.RdsGroupListSubField.RdsGroupBlockStatusCorrectableErrorsInfo.RdsGroupBlockStatusCorrectableErrorsToDescription(),
                                                           4,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusCorrectableErrors, 4),
                                                           RdsRxData.RdsGroupListSubField.RdsGroupBlockStatusCorrectableErrorsInfo.RdsGroupBlockStatusCorrectableErrorsToString(RdsRxData.RdsGroupListSubField.RdsGroupBlockStatusCorrectableErrorsInfo.ValueToRdsGroupBlockStatusCorrectableErrors(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusCorrectableErrors))
                                                          ));

                // Built the same way as the error-count entry, using the block ID enum helpers to
                // supply both the description and the readable name.
                this.fieldInfoList.Add(new PacketFieldInfo("RDS Group Block Status Block ID[" + i.ToString() + "]",
                                                           "Block ID (3 bits)\r\n\r\n" + RdsRxData.RdsGroupListSubField.RdsGroupBlockStatusBlockIdInfo.RdsGroupBlockStatusBlockIdToDescription(),
                                                           3,
                                                           this.FormatValue(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusBlockId, 3),
                                                           RdsRxData.RdsGroupListSubField.RdsGroupBlockStatusBlockIdInfo.RdsGroupBlockStatusBlockIdToString(RdsRxData.RdsGroupListSubField.RdsGroupBlockStatusBlockIdInfo.ValueToRdsGroupBlockStatusBlockId(eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusBlockId))
                                                          ));

            }

        }

        /// <summary>
        /// Decodes index with the same running counter as the other classes. The header test is a
        /// plain if, so the loop still runs after index 0 matches, but its increments start at 1
        /// and never equal 0 again. For example, index 9: the header test fails at 0, group 0 uses
        /// up 1–7 with no match, and group 1 tests 8 and then 9, setting its RdsGroupBlockInfo2.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RdsRxData eventPacket = (RdsRxData)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.NumberOfRdsGroups = Convert.ToUInt32(value, 16);
            }

            // This uses the same Count bound as the list builder. Indices line up only while
            // RdsGroupListList keeps the length it had when fieldInfoList was last rebuilt.
            for (int i = 0; i < eventPacket.UserFields.RdsGroupListList.Count; i++)
            {
                // Inside one group, the else-if chain stops incrementing once a branch matches.
                // After that, fieldIndex equals index, and every later increment exceeds it, so at
                // most one member is written per call.
                if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo1 = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo2 = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo3 = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockInfo4 = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusReserved = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusCorrectableErrors = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    eventPacket.UserFields.RdsGroupListList[i].RdsGroupBlockStatusBlockId = Convert.ToUInt32(value, 16);
                }
            }

        }

    }

    /// <summary>
    /// Shows a ProgramService packet as seven fixed fields followed by a pair of entries for each
    /// element of ProgramServiceNameList.
    /// </summary>
    public class ProgramServiceInfo : PacketInfoBase
    {
        public ProgramServiceInfo(ProgramService packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Program Service"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Entry 0 is the 16-bit program identification and 1 is the program type. Entries 2–5 are
        /// the four code flags, each with a readable enum name, and 6 is the count of valid
        /// strings. Name entry i then sits at 7+2i (NameString) and 8+2i (NullTerminator). For
        /// example, three names give 7 + 3×2 = 13 entries.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ProgramService eventPacket = (ProgramService)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Program Identification",
                                                       "The RDS/RBDS program identification",
                                                       16,
                                                       this.FormatValue(eventPacket.UserFields.ProgramIdentification, 16),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       true
                                                      ));

            this.fieldInfoList.Add(new PacketFieldInfo("Program Type",
                                                       "The RDS/RBDS program type",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.ProgramType, 8)));

            // All four flag entries use the same pattern. The description comes from the flag's
            // helper, and the fifth argument comes from converting the raw value to its enum and
            // then to text.
            this.fieldInfoList.Add(new PacketFieldInfo("Traffic Program Code Flag",
                                                       ProgramService.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.TrafficProgramCodeFlag, 8),
                                                       ProgramService.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToString(ProgramService.UserFieldsWrapper.TrafficProgramCodeFlagInfo.ValueToTrafficProgramCodeFlag(eventPacket.UserFields.TrafficProgramCodeFlag)),
                                                       "",
                                                       "1"
                                                      ));

            this.fieldInfoList.Add(new PacketFieldInfo("Traffic Announcement Code Flag",
                                                       ProgramService.UserFieldsWrapper.TrafficAnnouncementCodeFlagInfo.TrafficAnnouncementCodeFlagToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.TrafficAnnouncementCodeFlag, 8),
                                                       ProgramService.UserFieldsWrapper.TrafficAnnouncementCodeFlagInfo.TrafficAnnouncementCodeFlagToString(ProgramService.UserFieldsWrapper.TrafficAnnouncementCodeFlagInfo.ValueToTrafficAnnouncementCodeFlag(eventPacket.UserFields.TrafficAnnouncementCodeFlag)),
                                                       "",
                                                       "1"
                                                      ));

            this.fieldInfoList.Add(new PacketFieldInfo("Music Speech Switch Code Flag",
                                                       ProgramService.UserFieldsWrapper.MusicSpeechSwitchCodeFlagInfo.MusicSpeechSwitchCodeFlagToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.MusicSpeechSwitchCodeFlag, 8),
                                                       ProgramService.UserFieldsWrapper.MusicSpeechSwitchCodeFlagInfo.MusicSpeechSwitchCodeFlagToString(ProgramService.UserFieldsWrapper.MusicSpeechSwitchCodeFlagInfo.ValueToMusicSpeechSwitchCodeFlag(eventPacket.UserFields.MusicSpeechSwitchCodeFlag)),
                                                       "",
                                                       "1"
                                                      ));

            this.fieldInfoList.Add(new PacketFieldInfo("Decoder Identification Code Flag",
                                                       ProgramService.UserFieldsWrapper.DecoderIdentificationCodeFlagInfo.DecoderIdentificationCodeFlagToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.DecoderIdentificationCodeFlag, 8),
                                                       ProgramService.UserFieldsWrapper.DecoderIdentificationCodeFlagInfo.DecoderIdentificationCodeFlagToString(ProgramService.UserFieldsWrapper.DecoderIdentificationCodeFlagInfo.ValueToDecoderIdentificationCodeFlag(eventPacket.UserFields.DecoderIdentificationCodeFlag)),
                                                       "",
                                                       "1"
                                                      ));

            // The count is a separate member from ProgramServiceNameList. The loop below walks the
            // list's actual Count, whatever this value holds.
            this.fieldInfoList.Add(new PacketFieldInfo("Number Of Valid Program Service Strings",
                                                       "",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.NumberOfValidProgramServiceStrings, 8),
                                                       "",
                                                       "",
                                                       "C"
                                                      ));

            for (int i = 0; i < eventPacket.UserFields.ProgramServiceNameList.Count; i++)
            {

                // NameString is held as one 64-bit number, and both its width and its formatting
                // use 64 bits instead of a per-character list.
                this.fieldInfoList.Add(new PacketFieldInfo("Name String[" + i.ToString() + "]",
                                                           "",
                                                           64,
                                                           this.FormatValue(eventPacket.UserFields.ProgramServiceNameList[i].NameString, 64)
                                                          ));

                this.fieldInfoList.Add(new PacketFieldInfo("Null Terminator[" + i.ToString() + "]",
                                                           "",
                                                           8,
                                                           this.FormatValue(eventPacket.UserFields.ProgramServiceNameList[i].NullTerminator, 8)
                                                          ));

            }

        }

        /// <summary>
        /// Header indices 0–6 map in Add order. After them, each name entry takes two positions.
        /// For example, index 10: the header tests up to 6 fail, entry 0 tests 7 and 8, and entry 1
        /// tests 9 and then 10, setting its NullTerminator.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProgramService eventPacket = (ProgramService)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.ProgramType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.TrafficProgramCodeFlag = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.TrafficAnnouncementCodeFlag = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.MusicSpeechSwitchCodeFlag = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.DecoderIdentificationCodeFlag = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.NumberOfValidProgramServiceStrings = Convert.ToUInt32(value, 16);
            }

            for (int i = 0; i < eventPacket.UserFields.ProgramServiceNameList.Count; i++)
            {
                if (index == ++fieldIndex)
                {
                    // This is the only parse in this file that uses Convert.ToUInt64, matching the
                    // 64-bit NameString. It accepts up to 16 hex digits, and a value above 64 bits
                    // throws OverflowException.
                    eventPacket.UserFields.ProgramServiceNameList[i].NameString = Convert.ToUInt64(value, 16);
                }
                else if (index == ++fieldIndex)
                {
                    // The null terminator is parsed like the other 8-bit members, as an unsigned
                    // 32-bit hex number.
                    eventPacket.UserFields.ProgramServiceNameList[i].NullTerminator = Convert.ToUInt32(value, 16);
                }
            }

        }

    }

    /// <summary>
    /// Shows a RadioText packet as five single-value fields plus the whole RadioTextList as one
    /// entry edited as a byte string.
    /// </summary>
    public class RadioTextInfo : PacketInfoBase
    {
        public RadioTextInfo(RadioText packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Radio Text"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Always produces six entries, numbered 0–5. There is no loop, so the text list does not
        /// expand into one entry per byte.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            RadioText eventPacket = (RadioText)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Program Identification",
                                                       "The RDS/RBDS program identification",
                                                       16,
                                                       this.FormatValue(eventPacket.UserFields.ProgramIdentification, 16),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       true
                                                      ));

            this.fieldInfoList.Add(new PacketFieldInfo("Program Type",
                                                       "The RDS/RBDS program type",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.ProgramType, 8)));

            this.fieldInfoList.Add(new PacketFieldInfo("Traffic Program Code Flag",
                                                       RadioText.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.TrafficProgramCodeFlag, 8),
                                                       RadioText.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToString(RadioText.UserFieldsWrapper.TrafficProgramCodeFlagInfo.ValueToTrafficProgramCodeFlag(eventPacket.UserFields.TrafficProgramCodeFlag)),
                                                       "",
                                                       "1"
                                                      ));

            this.fieldInfoList.Add(new PacketFieldInfo("Text A B Flag",
                                                       RadioText.UserFieldsWrapper.TextABFlagInfo.TextABFlagToDescription(),
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.TextABFlag, 8),
                                                       RadioText.UserFieldsWrapper.TextABFlagInfo.TextABFlagToString(RadioText.UserFieldsWrapper.TextABFlagInfo.ValueToTextABFlag(eventPacket.UserFields.TextABFlag)),
                                                       "",
                                                       "1"
                                                      ));

            // The length is a separate member from RadioTextList. The Radio Text entry below takes
            // its width from the list's Count, not from this value.
            this.fieldInfoList.Add(new PacketFieldInfo("Radio Text Length",
                                                       "",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.RadioTextLength, 8),
                                                       "",
                                                       "",
                                                       "40",
                                                       true,
                                                       false,
                                                       true
                                                      ));

            // The width is derived from the list length at eight bits per element, so 32 elements
            // give 256 bits. FormatValue receives the list itself with that width, and
            // DataEntryMode.ByteList marks the entry for byte-list entry.
            this.fieldInfoList.Add(new PacketFieldInfo("Radio Text",
                                                       "",
                                                       (eventPacket.UserFields.RadioTextList.Count * 8),
                                                       this.FormatValue(eventPacket.UserFields.RadioTextList, (eventPacket.UserFields.RadioTextList.Count * 8)),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       false,
                                                       false,
                                                       DataEntryMode.ByteList
                                                      ));

        }

        /// <summary>
        /// Indices 0–4 each parse one hex number into a scalar member. Index 5 is split into bytes
        /// across RadioTextList instead.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RadioText eventPacket = (RadioText)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.ProgramType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.TrafficProgramCodeFlag = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.TextABFlag = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.RadioTextLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The helper is given the number of list elements. Whatever it returns must hold
                // an even number of hex digits and no more than two per element, because the loop
                // below takes two digits per element.
                value = AddLeadingZerosAndCheckValueStringLength(value, eventPacket.UserFields.RadioTextList.Count);

                int listIndex = 0;
                // Each pass consumes two hex digits into the next element, starting at element 0.
                // With two elements, "4869" stores 0x48 = 72 in element 0 and 0x69 = 105 in
                // element 1. If the string runs out early, the remaining elements keep their old
                // values.
                while (value.Length > 0)
                {
                    // A one-character remainder makes Substring(0, 2) throw
                    // ArgumentOutOfRangeException, and a listIndex past the list's end also
                    // throws. In either case the bytes already written stay in the packet.
                    string byteValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    eventPacket.UserFields.RadioTextList[listIndex] = Convert.ToUInt32(byteValue, 16);
                    ++listIndex;
                }

            }


        }

    }

    /// <summary>
    /// Shows an AfList packet as three header fields followed by one 32-bit entry for each element
    /// of AlternativeFrequencyListList.
    /// </summary>
    public class AfListInfo : PacketInfoBase
    {
        public AfListInfo(AfList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Af List"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Entry 0 is the tuned frequency, 1 is the program identification code and 2 is the
        /// declared count. Alternative i then sits at 3+i, so four alternatives give seven entries.
        /// Both 32-bit frequency entries use DataEntryMode.ThirtyTwoBitBenum.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            AfList eventPacket = (AfList)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Tune Frequency",
                                                       "Currently tuned frequency",
                                                       32,
                                                       this.FormatValue(eventPacket.UserFields.TuneFrequency, 32),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       true,
                                                       false,
                                                       DataEntryMode.ThirtyTwoBitBenum)
                                   );

            this.fieldInfoList.Add(new PacketFieldInfo("Program Identification Code",
                                                       "Current Program Identification code",
                                                       16,
                                                       this.FormatValue(eventPacket.UserFields.ProgramIdentificationCode, 16),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       false
                                                      ));

            // The count is stored on its own. The loop below is driven by the list's Count, not by
            // this number.
            this.fieldInfoList.Add(new PacketFieldInfo("Number Of Alternative Frequencies",
                                                       "",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.NumberOfAlternativeFrequencies, 8),
                                                       "",
                                                       "",
                                                       "19"
                                                      ));

            for (int i = 0; i < eventPacket.UserFields.AlternativeFrequencyListList.Count; i++)
            {

                // The description gives the unit as kHz, while the stored number is whatever
                // UpdatePacketFromFieldInfo parses from hex.
                this.fieldInfoList.Add(new PacketFieldInfo("Alternative Frequency[" + i.ToString() + "]",
                                                           "Alternative frequency in kHz",
                                                           32,
                                                           this.FormatValue(eventPacket.UserFields.AlternativeFrequencyListList[i].AlternativeFrequency, 32),
                                                           "",
                                                           "",
                                                           "",
                                                           true,
                                                           true,
                                                           false,
                                                           DataEntryMode.ThirtyTwoBitBenum)
                                       );

            }

        }

        /// <summary>
        /// For example, index 5: the header tests 0–2 fail, and alternatives 0, 1 and 2 are tested
        /// at 3, 4 and 5, so alternative 2's AlternativeFrequency is set. An index past 2 + Count
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            AfList eventPacket = (AfList)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.TuneFrequency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.ProgramIdentificationCode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                eventPacket.UserFields.NumberOfAlternativeFrequencies = Convert.ToUInt32(value, 16);
            }

            for (int i = 0; i < eventPacket.UserFields.AlternativeFrequencyListList.Count; i++)
            {
                if (index == ++fieldIndex)
                {
                    // The text arriving here is parsed as hex, so "186A0" stores 100000.
                    eventPacket.UserFields.AlternativeFrequencyListList[i].AlternativeFrequency = Convert.ToUInt32(value, 16);
                }
            }

        }

    }

    /// <summary>
    /// Wraps a TxRdsGroupsAvailable packet whose only field is GroupsAvailable, an 8-bit count.
    /// </summary>
    public class TxRdsGroupsAvailableInfo : PacketInfoBase
    {
        public TxRdsGroupsAvailableInfo(TxRdsGroupsAvailable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Tx Rds Groups Available"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Always produces exactly one entry, so index 0 is the only editable position.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            TxRdsGroupsAvailable eventPacket = (TxRdsGroupsAvailable)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Groups Available",
                                                       "The number of RDS/RBDS groups that got transmitted over the air at any particular instance",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.GroupsAvailable, 8)));

        }

        /// <summary>
        /// Index 0 writes GroupsAvailable from a hex string. Any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxRdsGroupsAvailable eventPacket = (TxRdsGroupsAvailable)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.GroupsAvailable = Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Has the same single-field shape as TxRdsGroupsAvailableInfo and the same member name,
    /// GroupsAvailable, but it reads a TxRdsGroupsComplete packet, and its description text
    /// differs.
    /// </summary>
    public class TxRdsGroupsCompleteInfo : PacketInfoBase
    {
        public TxRdsGroupsCompleteInfo(TxRdsGroupsComplete packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Tx Rds Groups Complete"; } }
        public override string DisplayGroup { get { return "Events"; } }

        /// <summary>
        /// Always produces one entry at an 8-bit width, taken from the packet's GroupsAvailable
        /// member.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            TxRdsGroupsComplete eventPacket = (TxRdsGroupsComplete)this.packet;

            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Groups Available",
                                                       "The maximum number of RDS/RBDS groups that can be passed to the FM SOC at any a particular instance",
                                                       8,
                                                       this.FormatValue(eventPacket.UserFields.GroupsAvailable, 8)));

        }

        /// <summary>
        /// Only index 0 has an effect. It parses value as hex into GroupsAvailable, and non-hex
        /// text throws FormatException before anything is written.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxRdsGroupsComplete eventPacket = (TxRdsGroupsComplete)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                eventPacket.UserFields.GroupsAvailable = Convert.ToUInt32(value, 16);
            }
        }

    }

}
