/*
 * Turns FM controller command packets and their command-complete replies into lists of display
 * rows, and writes edited row values back into those packets. The packets cover spur filtering
 * tables, RDS group counter reads and Poke memory writes. Each class wraps one packet type and
 * fills the inherited fieldInfoList from the packet. UpdateFieldInfoFromPacket renders the rows,
 * and UpdatePacketFromFieldInfo maps a row index and its hex text back to one packet field. The
 * two methods of a class share nothing but their row order, so any field added, removed or moved
 * in one must be mirrored at the same position in the other.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.FMHCI.Packets;


namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents a SetSpurFilteringTable packet as flat rows: three header rows, then five rows for
    /// each spur entry. The row count is therefore 3 + 5 × SpurEntriesList.Count; two entries give
    /// 13 rows, indexes 0 to 12.
    /// </summary>
    public class SetSpurFilteringTableInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the rows during construction, so fieldInfoList matches the packet as soon as the
        /// object exists. The call runs after base(packet), so the inherited packet field it casts
        /// is already available.
        /// </summary>
        public SetSpurFilteringTableInfo(SetSpurFilteringTable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        /// <summary>
        /// Fixed title for this packet type; it does not depend on the packet's field values.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Set Spur Filtering Table";
            }
        }

        /// <summary>
        /// Category this packet is listed under; both spur-filtering requests and their replies use
        /// "Common Control".
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "Common Control";
            }
        }

        /// <summary>
        /// Rebuilds every row from the current packet values. The Clear call matters because the
        /// method runs at construction and may run again. Without it, each call would append a
        /// second set of rows and shift every index that UpdatePacketFromFieldInfo depends on.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor takes a SetSpurFilteringTable; a stored packet of any other type
            // would make this cast throw InvalidCastException. The Mode row added next is index 0,
            // and its shown text comes from ValueToMode and then ModeToString, so the raw 8-bit
            // number appears beside its named meaning.
            SetSpurFilteringTable actualPacket = (SetSpurFilteringTable)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Mode",
                                                   SetSpurFilteringTable.UserFieldsWrapper.ModeInfo.ModeToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.Mode, 8),
                                                   SetSpurFilteringTable.UserFieldsWrapper.ModeInfo.ModeToString(SetSpurFilteringTable.UserFieldsWrapper.ModeInfo.ValueToMode(actualPacket.UserFields.Mode)),
                                                   "",
                                                   "3",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Index 1. The per-entry rows below are produced from SpurEntriesList.Count, not from
            // this value or from NumberOfSpurEntries, so the counts and the list are not tied
            // together here.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Spur Frequencies To Follow",
                                                   @"Number of frequencies to follow in total, including this command; this is not the number of Spur Entries sent in this command",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumberOfSpurFrequenciesToFollow, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Index 2, the last fixed row; the per-entry rows begin at index 3. It is the only row
            // in this class whose tenth argument is true.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Spur Entries",
                                                   "Number of Spur Entry sections in this command",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumberOfSpurEntries, 8),
                                                   "",
                                                   "",
                                                   "F",
                                                   true,
                                                   false,
                                                   true,
                                                   DataEntryMode.None));
            // Adds five rows per entry in a fixed order: frequency, tracked count, then spur 0, 1
            // and 2. Entry k occupies indexes 3 + 5k through 7 + 5k, so entry 1 spans 8 to 12. An
            // empty list leaves only the three header rows.
            for (int spurEntries = 0; spurEntries < actualPacket.UserFields.SpurEntriesList.Count; spurEntries++)
            {
                // The frequency is formatted at 24 bits and is the only per-entry row with
                // DataEntryMode.Hex. The bracketed entry number keeps row names distinct across
                // entries.
                fieldInfoList.Add(new PacketFieldInfo("Spur Frequency[" + spurEntries.ToString() + "]",
                                                   "Spur frequency",
                                                   24,
                                                   FormatValue(actualPacket.UserFields.SpurEntriesList[spurEntries].SpurFrequency, 24),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.Hex));
                // Offset 1 within each entry's five-row block, formatted at 8 bits.
                fieldInfoList.Add(new PacketFieldInfo("Number Of Spurs To Track[" + spurEntries.ToString() + "]",
                                                   "Number of spurs to track",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.SpurEntriesList[spurEntries].NumberOfSpursToTrack, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
                // Spur 0, 1 and 2 sit at offsets 2, 3 and 4 of each block and are formatted at 32
                // bits. Their order must match the last three branches of the write loop in
                // UpdatePacketFromFieldInfo.
                fieldInfoList.Add(new PacketFieldInfo("Spur 0 Entry[" + spurEntries.ToString() + "]",
                                                   "Spur 0 level and data",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.SpurEntriesList[spurEntries].Spur0Entry, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
                fieldInfoList.Add(new PacketFieldInfo("Spur 1 Entry[" + spurEntries.ToString() + "]",
                                                   "Spur 1 level and data",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.SpurEntriesList[spurEntries].Spur1Entry, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
                fieldInfoList.Add(new PacketFieldInfo("Spur 2 Entry[" + spurEntries.ToString() + "]",
                                                   "Spur 2 level and data",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.SpurEntriesList[spurEntries].Spur2Entry, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            }
        }

        /// <summary>
        /// Writes one edited row back into the packet. Here index is a position in the list built
        /// by UpdateFieldInfoFromPacket, and value is hex text. The method changes only the packet
        /// and never rebuilds fieldInfoList, so the row text stays as it was until
        /// UpdateFieldInfoFromPacket runs again. An index past the last row matches no branch and
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetSpurFilteringTable actualPacket = (SetSpurFilteringTable)packet;

            // Starting at -1 makes each pre-increment compare index with 0, 1, 2 and so on, in row
            // order. Keeping this running counter lets the variable-length part below be matched
            // without computing block offsets.
            int startCount = -1;
            if (index == ++startCount)
            {
                // The text is parsed as base 16, so "1A" becomes 26. Non-hex text throws
                // FormatException and a value above FFFFFFFF throws OverflowException, and either
                // way the field is left unchanged. No check against the row's 8-bit display width
                // is made here.
                actualPacket.UserFields.Mode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // Index 1; stored as parsed, with no link to how many entry rows exist.
                actualPacket.UserFields.NumberOfSpurFrequenciesToFollow = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // Changing this count adds or removes no SpurEntriesList items, so the number of
                // entry rows and the range of valid indexes stay the same.
                actualPacket.UserFields.NumberOfSpurEntries = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Walks the entries in display order. When no branch matches an entry, all five
                // else-if conditions have been evaluated, so startCount has advanced by exactly
                // five and lines up with the next entry's first row.
                for (int spurEntries = 0; spurEntries < actualPacket.UserFields.SpurEntriesList.Count; spurEntries++)
                {
                    // Trace for index 9: after the header branches startCount is 2. Entry 0 tests
                    // 3 through 7, and entry 1 tests 8 and then 9, so entry 1's
                    // NumberOfSpursToTrack is set.
                    if (index == ++startCount)
                    {
                        actualPacket.UserFields.SpurEntriesList[spurEntries].SpurFrequency = Convert.ToUInt32(value, 16);
                        // Ends the walk after the single write. startCount only grows, so no later
                        // test could match anyway; the break just skips the remaining comparisons.
                        break;
                    }
                    else if (index == ++startCount)
                    {
                        actualPacket.UserFields.SpurEntriesList[spurEntries].NumberOfSpursToTrack = Convert.ToUInt32(value, 16);
                        break;
                    }
                    else if (index == ++startCount)
                    {
                        // Offset 2 of the block; for entry 0 this is index 5, and for entry 2 it
                        // is index 13.
                        actualPacket.UserFields.SpurEntriesList[spurEntries].Spur0Entry = Convert.ToUInt32(value, 16);
                        break;
                    }
                    else if (index == ++startCount)
                    {
                        actualPacket.UserFields.SpurEntriesList[spurEntries].Spur1Entry = Convert.ToUInt32(value, 16);
                        break;
                    }
                    else if (index == ++startCount)
                    {
                        // Offset 4, the last row of an entry. The next entry's frequency is tested
                        // with the following increment.
                        actualPacket.UserFields.SpurEntriesList[spurEntries].Spur2Entry = Convert.ToUInt32(value, 16);
                        break;
                    }
                }
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents the reply to the set-table command as three fixed rows: packet count at index 0,
    /// command opcode at index 1 and status at index 2. This same three-row head opens every
    /// command-complete class here.
    /// </summary>
    public class CommandCompleteForSetSpurFilteringTableInfo : PacketInfoBase
    {
        public CommandCompleteForSetSpurFilteringTableInfo(CommandCompleteForSetSpurFilteringTable packet) : base(packet)
        {
            // Fills the three rows at once, so a newly built object already mirrors the reply
            // packet.
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Command Complete For Set Spur Filtering Table";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Common Control";
            }
        }

        /// <summary>
        /// Row order defines the indexes UpdatePacketFromFieldInfo expects. A row inserted here
        /// needs a matching branch at the same position there.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetSpurFilteringTable actualPacket = (CommandCompleteForSetSpurFilteringTable)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                   "",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumHciCommandPackets, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // The opcode is formatted at 16 bits and shown beside its decoded name. In these reply
            // classes it is the only row whose eighth argument is false, which matches the write
            // path throwing for index 1.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(actualPacket.UserFields.CommandOpcode, 16),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(actualPacket.UserFields.CommandOpcode)),
                                                   "",
                                                   "",
                                                   false,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            // The status value goes through ValueToErrorCode and then ErrorCodeToString, so the
            // row shows both the raw 8-bit code and its named error.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.Status, 8),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(actualPacket.UserFields.Status)),
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// Index 1 throws instead of being skipped, so an attempted write to the opcode row
        /// surfaces as an exception rather than silently doing nothing. Indexes above 2 fall
        /// through every branch and change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetSpurFilteringTable actualPacket = (CommandCompleteForSetSpurFilteringTable)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // This throws plain System.Exception, so only a handler for that base type, or a
                // broader one, will catch it.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++startCount)
            {
                // Index 2; the status is parsed as hex with no check against its 8-bit display
                // width.
                actualPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents the request for one spur entry as a single row at index 0, holding the frequency to
    /// look up.
    /// </summary>
    public class GetSpurFilteringEntryInfo : PacketInfoBase
    {
        public GetSpurFilteringEntryInfo(GetSpurFilteringEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Get Spur Filtering Entry";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Common Control";
            }
        }

        /// <summary>
        /// The only row is formatted at 32 bits and accepts hex entry, while the same frequency in
        /// the table and reply classes is formatted at 24 bits.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            GetSpurFilteringEntry actualPacket = (GetSpurFilteringEntry)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Spur Frequency",
                                                   "Spur frequency for which Spur Data is desired",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.SpurFrequency, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.Hex));
        }

        /// <summary>
        /// Handles only index 0; any other index matches nothing and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GetSpurFilteringEntry actualPacket = (GetSpurFilteringEntry)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.SpurFrequency = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }

    /// <summary>
    /// Presents the reply carrying one spur entry: the common three-row head, then the five fields
    /// of a table entry without bracketed suffixes, at indexes 3 to 7.
    /// </summary>
    public class CommandCompleteForGetSpurFilteringEntryInfo : PacketInfoBase
    {
        public CommandCompleteForGetSpurFilteringEntryInfo(CommandCompleteForGetSpurFilteringEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Command Complete For Get Spur Filtering Entry";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Common Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // Like the request, this rebuilds from scratch so repeated calls never duplicate rows.
            CommandCompleteForGetSpurFilteringEntry actualPacket = (CommandCompleteForGetSpurFilteringEntry)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                   "",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumHciCommandPackets, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(actualPacket.UserFields.CommandOpcode, 16),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(actualPacket.UserFields.CommandOpcode)),
                                                   "",
                                                   "",
                                                   false,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.Status, 8),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(actualPacket.UserFields.Status)),
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Index 3, formatted at 24 bits like the table's frequency rows but with
            // DataEntryMode.None instead of Hex.
            fieldInfoList.Add(new PacketFieldInfo("Spur Frequency",
                                                   "Spur frequency",
                                                   24,
                                                   FormatValue(actualPacket.UserFields.SpurFrequency, 24),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            // Index 4.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Spurs To Track",
                                                   "Number of spurs to track",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumberOfSpursToTrack, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Spur 0 to 2 follow at indexes 5, 6 and 7, each formatted at 32 bits.
            fieldInfoList.Add(new PacketFieldInfo("Spur 0 Entry",
                                                   "Spur 0 level and data",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.Spur0Entry, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Spur 1 Entry",
                                                   "Spur 1 level and data",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.Spur1Entry, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Spur 2 Entry",
                                                   "Spur 2 level and data",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.Spur2Entry, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// A flat chain with one branch per row. Trace for index 5: the sixth test raises
        /// startCount to 5 and matches, setting Spur0Entry. Index 1 still throws, and indexes above
        /// 7 do nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetSpurFilteringEntry actualPacket = (CommandCompleteForGetSpurFilteringEntry)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // Index 3; a hex value wider than 24 bits is still accepted here, since only
                // Convert.ToUInt32's 32-bit limit applies.
                actualPacket.UserFields.SpurFrequency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.NumberOfSpursToTrack = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.Spur0Entry = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.Spur1Entry = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // Index 7, the last settable row of this reply.
                actualPacket.UserFields.Spur2Entry = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents the request for RDS group counters as one Reset Counters row at index 0, listed
    /// under "Status Parameters".
    /// </summary>
    public class ReadGroupCountersInfo : PacketInfoBase
    {
        public ReadGroupCountersInfo(ReadGroupCounters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Read Group Counters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        /// <summary>
        /// The row shows the raw 8-bit value together with the name obtained through
        /// ValueToResetCounters and ResetCountersToString, both nested in
        /// ReadGroupCounters.UserFieldsWrapper.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadGroupCounters actualPacket = (ReadGroupCounters)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Reset Counters",
                                                   ReadGroupCounters.UserFieldsWrapper.ResetCountersInfo.ResetCountersToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.ResetCounters, 8),
                                                   ReadGroupCounters.UserFieldsWrapper.ResetCountersInfo.ResetCountersToString(ReadGroupCounters.UserFieldsWrapper.ResetCountersInfo.ValueToResetCounters(actualPacket.UserFields.ResetCounters)),
                                                   "",
                                                   "1",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// Writes only ResetCounters; any index other than 0 has no effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadGroupCounters actualPacket = (ReadGroupCounters)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.ResetCounters = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents the reply with the common three-row head followed by nine 32-bit RDS counters at
    /// indexes 3 to 11, twelve rows in total.
    /// </summary>
    public class CommandCompleteForReadGroupCountersInfo : PacketInfoBase
    {
        public CommandCompleteForReadGroupCountersInfo(CommandCompleteForReadGroupCounters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Command Complete For Read Group Counters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadGroupCounters actualPacket = (CommandCompleteForReadGroupCounters)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                   "",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumHciCommandPackets, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(actualPacket.UserFields.CommandOpcode, 16),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(actualPacket.UserFields.CommandOpcode)),
                                                   "",
                                                   "",
                                                   false,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.Status, 8),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(actualPacket.UserFields.Status)),
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Index 3, the first counter. The counters keep this order through index 11, and the
            // write chain below must follow it.
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Block Errors",
                                                   "Total count of RDS block errors received",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsBlockErrors, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Groups Received",
                                                   "Total count of RDS groups received",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsGroupsReceived, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            // Indexes 5 and 6 hold the group type 0 and type 2 totals; the processed totals for
            // the same types come later, at 8 and 9.
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Group 0",
                                                   "Total count of RDS group type 0A/0B received",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsGroup0, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Group 2",
                                                   "Total count of RDS group type 2A/2B received",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsGroup2, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Block B",
                                                   "Total count of RDS groups which matched Block-B match condition",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsBlockB, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Processed Group 0",
                                                   "Total count of interrupts from processing RDS group type 0A/0B",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsProcessedGroup0, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Processed Group 2",
                                                   "Total count of interrupts from processing RDS group type 2A/2B",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsProcessedGroup2, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            // Indexes 10 and 11 close the list with the filter-pass totals.
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Group Filtered",
                                                   "Total count of RDS groups which passed the group filter",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsGroupFiltered, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Change Filtered",
                                                   "Total count of RDS groups which passed the change filter",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsChangeFiltered, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// Each branch pairs with the row at the same position. Trace for index 7: the eighth test
        /// matches and sets TotalRdsBlockB. Indexes above 11 change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadGroupCounters actualPacket = (CommandCompleteForReadGroupCounters)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // Index 3. Every counter is parsed as hex into a 32-bit unsigned value, matching
                // its 32-bit display width.
                actualPacket.UserFields.TotalRdsBlockErrors = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsGroupsReceived = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsGroup0 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsGroup2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsBlockB = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsProcessedGroup0 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsProcessedGroup2 = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsGroupFiltered = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // Index 11, the last branch; keep it last to mirror the final row added in
                // UpdateFieldInfoFromPacket.
                actualPacket.UserFields.TotalRdsChangeFiltered = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }

    /// <summary>
    /// Same single-row request shape as ReadGroupCountersInfo, but the reset value is decoded by
    /// ReadExtGroupCounters' own ResetCountersInfo.
    /// </summary>
    public class ReadExtGroupCountersInfo : PacketInfoBase
    {
        public ReadExtGroupCountersInfo(ReadExtGroupCounters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Read Ext Group Counters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        /// <summary>
        /// One row at index 0, shown with its decoded name, like the non-extended request.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadExtGroupCounters actualPacket = (ReadExtGroupCounters)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Reset Counters",
                                                   ReadExtGroupCounters.UserFieldsWrapper.ResetCountersInfo.ResetCountersToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.ResetCounters, 8),
                                                   ReadExtGroupCounters.UserFieldsWrapper.ResetCountersInfo.ResetCountersToString(ReadExtGroupCounters.UserFieldsWrapper.ResetCountersInfo.ValueToResetCounters(actualPacket.UserFields.ResetCounters)),
                                                   "",
                                                   "1",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// Only index 0 is handled; all others leave the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadExtGroupCounters actualPacket = (ReadExtGroupCounters)packet;
            
            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.ResetCounters = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents the extended-counter reply as the common three-row head plus three 32-bit sync
    /// counters at indexes 3, 4 and 5.
    /// </summary>
    public class CommandCompleteForReadExtGroupCountersInfo : PacketInfoBase
    {
        public CommandCompleteForReadExtGroupCountersInfo(CommandCompleteForReadExtGroupCounters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Command Complete For Read Ext Group Counters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadExtGroupCounters actualPacket = (CommandCompleteForReadExtGroupCounters)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                   "",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumHciCommandPackets, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(actualPacket.UserFields.CommandOpcode, 16),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(actualPacket.UserFields.CommandOpcode)),
                                                   "",
                                                   "",
                                                   false,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.Status, 8),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(actualPacket.UserFields.Status)),
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Index 3; the sync counters that follow take indexes 4 and 5 in this order.
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Sync Loss",
                                                   "Total RDS group which lost sync",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsSyncLoss, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Not Sync",
                                                   "Total RDS groups which didnot sync",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsNotSync, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Total RDS Sync Int",
                                                   "Total RDS group which triggered sync interrupt",
                                                   32,
                                                   FormatValue(actualPacket.UserFields.TotalRdsSyncInt, 32),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// Follows the same row order. Index 5 sets TotalRdsSyncInt, and indexes 6 and above do
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadExtGroupCounters actualPacket = (CommandCompleteForReadExtGroupCounters)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                // The opcode row at index 1 can never be written back, as in the other reply
                // classes.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsSyncLoss = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsNotSync = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.TotalRdsSyncInt = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents a Poke packet as one count row at index 0, then an address row and a data row for
    /// each list item, so n items give 1 + 2n rows. It is grouped under "Production Test Mode".
    /// </summary>
    public class PokeInfo : PacketInfoBase
    {
        public PokeInfo(Poke packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Poke";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        /// <summary>
        /// As with the spur table, the number of pair rows follows AddressAndDataListList.Count,
        /// not the NumberOfAddressesToWrite value shown in the first row.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            Poke actualPacket = (Poke)packet;
            
            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Number Of Addresses To Write",
                                                   "Number of addresses to write",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumberOfAddressesToWrite, 8),
                                                   "",
                                                   "",
                                                   "15",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            // Item i occupies index 1 + 2i for its address and 2 + 2i for its data, so three items
            // fill indexes 1 to 6. Both rows are formatted at 32 bits.
            for (int i = 0; i < actualPacket.UserFields.AddressAndDataListList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Write Address[" + i.ToString() + "]",
                                                       "",
                                                       32,
                                                       FormatValue(actualPacket.UserFields.AddressAndDataListList[i].WriteAddress, 32),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       true,
                                                       false,
                                                       DataEntryMode.None));
                fieldInfoList.Add(new PacketFieldInfo("Write Data[" + i.ToString() + "]",
                                                       "",
                                                       32,
                                                       FormatValue(actualPacket.UserFields.AddressAndDataListList[i].WriteData, 32),
                                                       "",
                                                       "",
                                                       "",
                                                       true,
                                                       true,
                                                       false,
                                                       DataEntryMode.None));
            }
        }

        /// <summary>
        /// Index 0 sets the count. Larger indexes are resolved by walking the items with the same
        /// running counter used for the spur table, two tests per item.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Poke actualPacket = (Poke)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                // This write leaves AddressAndDataListList untouched, so pair rows are neither
                // added nor removed when the count changes.
                actualPacket.UserFields.NumberOfAddressesToWrite = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Trace for index 4: item 0 tests 1 and 2, and item 1 tests 3 and then 4, so item
                // 1's WriteData is set. An index beyond 2n matches nothing and the loop ends
                // without a write.
                for (int i = 0; i < actualPacket.UserFields.AddressAndDataListList.Count; i++)
                {
                    if (index == ++startCount)
                    {
                        actualPacket.UserFields.AddressAndDataListList[i].WriteAddress = Convert.ToUInt32(value, 16);
                        // Leaves the walk after the one write. If neither test matches, both
                        // increments have run, so startCount stays aligned with the next item's
                        // address row.
                        break;
                    }
                    else if (index == ++startCount)
                    {
                        actualPacket.UserFields.AddressAndDataListList[i].WriteData = Convert.ToUInt32(value, 16);
                        break;
                    }
                }
            }
        }

    #endregion
    }

    /// <summary>
    /// Presents the Poke reply with just the common three rows under "Production Test Mode".
    /// </summary>
    public class CommandCompleteForPokeInfo : PacketInfoBase
    {
        public CommandCompleteForPokeInfo(CommandCompleteForPoke packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

    #region PacketInfoBase Members

        public override string Name
        {
            get
            {
                return "Command Complete For Poke";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        /// <summary>
        /// Always produces exactly three rows, since this reply has no variable-length part.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForPoke actualPacket = (CommandCompleteForPoke)packet;

            // clear existing information
            fieldInfoList.Clear();

            // create new info
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                   "",
                                                   8,
                                                   FormatValue(actualPacket.UserFields.NumHciCommandPackets, 8),
                                                   "",
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                   CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(actualPacket.UserFields.CommandOpcode, 16),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(actualPacket.UserFields.CommandOpcode)),
                                                   "",
                                                   "",
                                                   false,
                                                   true,
                                                   false,
                                                   DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                   ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(actualPacket.UserFields.Status, 8),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(actualPacket.UserFields.Status)),
                                                   "",
                                                   "",
                                                   true,
                                                   false,
                                                   false,
                                                   DataEntryMode.None));
        }

        /// <summary>
        /// Index 0 and index 2 are writable; index 1 throws like every other reply's opcode row,
        /// and higher indexes do nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPoke actualPacket = (CommandCompleteForPoke)packet;

            int startCount = -1;
            if (index == ++startCount)
            {
                actualPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++startCount)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++startCount)
            {
                actualPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

    #endregion
    }
}
