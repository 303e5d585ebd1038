/*
 * Presents Bluetooth HCI LE packets about Broadcast Isochronous Groups (create BIG, its test
 * variant, the command status returned for each, the create-BIG complete event, and terminate BIG)
 * as ordered, editable field rows. Each class wraps one typed packet. UpdateFieldInfoFromPacket
 * rebuilds fieldInfoList from the packet's UserFields, and UpdatePacketFromFieldInfo parses hex
 * text for one row and writes it back into the matching member. The row index is the only link
 * between the two methods, so the order of the Add calls and the order of the else-if tests must
 * stay identical. Writing a field does not rebuild the rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field rows for the LE Create BIG command: twelve rows, eleven scalar values followed by the
    /// Broadcast Code byte list as the last row (index 11).
    /// </summary>
    public class LeCreateBigInfo : PacketInfoBase
    {
        /// <summary>
        /// Rows are built here, so a freshly constructed object can be displayed at once. Later
        /// edits through UpdatePacketFromFieldInfo need another call to UpdateFieldInfoFromPacket
        /// to refresh the rows.
        /// </summary>
        public LeCreateBigInfo(LeCreateBig packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Create Big";
            }
        }
        /// <summary>
        /// All five classes here return the same group name.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";

            }
        }


        /// <summary>
        /// Rebuilds the rows from the packet. For enumerated fields (PHY, Packing, Framing,
        /// Encryption), the fifth argument is the name decoded by the matching Info helper; plain
        /// numeric fields pass an empty string there. The bit width given as the third argument is
        /// also passed to FormatValue.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeCreateBig thisPacket = (LeCreateBig)packet;
            // Clearing first makes the row indices start at zero on every call. Without it,
            // repeated calls would append a second copy, and the indices counted in
            // UpdatePacketFromFieldInfo would no longer match the rows. The BroadcastCode row gets
            // eight bits per list entry, so a 16-entry list gives a 128-bit row.
            fieldInfoList.Clear();

                { fieldInfoList.Add(new PacketFieldInfo("BIG_Handle", "Used to identify the Broadcast Isochronous Group.", 8, FormatValue(thisPacket.UserFields.BigHandle, 8), "", "0", "EF")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify the Periodic Advertising set.", 8, FormatValue(thisPacket.UserFields.AdvertisingHandle, 8), "", "0", "EF")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Num_BIS", "Total number of BIS in the BIG.", 8, FormatValue(thisPacket.UserFields.NumBis, 8), "", "1", "1F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("SDU_Interval", "Interval of periodic SDUs in microseconds .", 24, FormatValue(thisPacket.UserFields.SduInterval, 24), "", "100", "FFFFF", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("Max_SDU", "Maximum size of a SDU.", 16, FormatValue(thisPacket.UserFields.MaxSdu, 16), "", "0", "FFF", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("Max_Transport_Latency", "The maximum time in milliseconds for every Data PDU to be transmitted.", 16, FormatValue(thisPacket.UserFields.MaxTransportLatency, 16), "", "0000", "0FA0", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("RTN", "Maximum number of times every Data PDU of a BIS is retransmitted.", 8, FormatValue(thisPacket.UserFields.Rtn, 8), "", "0", "F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("PHY", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription(), 8, FormatValue(thisPacket.UserFields.Phy, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(thisPacket.UserFields.Phy)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Packing", IsoPackingInfo.IsoPackingToDescription(), 8, FormatValue(thisPacket.UserFields.Packing, 8), IsoPackingInfo.IsoPackingToString(IsoPackingInfo.ValueToIsoPacking(thisPacket.UserFields.Packing)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Framing", IsoFramingInfo.IsoFramingToDescription(), 8, FormatValue(thisPacket.UserFields.Framing, 8), IsoFramingInfo.IsoFramingToString(IsoFramingInfo.ValueToIsoFraming(thisPacket.UserFields.Framing)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Encryption", IsoEncryptionInfo.IsoEncryptionToDescription(), 8, FormatValue(thisPacket.UserFields.Encryption, 8), IsoEncryptionInfo.IsoEncryptionToString(IsoEncryptionInfo.ValueToIsoEncryption(thisPacket.UserFields.Encryption)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("BroadcastCode", "The code used to derive the session key that is used to encrypt and decrypt BIS payloads.", (int)(thisPacket.UserFields.BroadcastcodeList.Count * 8), FormatValue(thisPacket.UserFields.BroadcastcodeList, (int)(thisPacket.UserFields.BroadcastcodeList.Count * 8)), "", "", "", true, true)); } 
        }


        /// <summary>
        /// Writes one edited row back. The value is parsed as hexadecimal by Convert.ToUInt32,
        /// which throws FormatException on non-hex text and OverflowException past 32 bits. An
        /// index beyond the last row matches no branch and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeCreateBig thisPacket = (LeCreateBig)packet;
            {
                // i starts at -1, and each ++i is evaluated only until a branch matches, so the
                // n-th test compares index with n. For example, index 3 fails at 0, 1 and 2 and
                // then matches SduInterval.
                int i = -1;
                // Indices 0 to 10 are the scalar rows; index 11 reaches the BroadcastCode block
                // below.
                if (index == ++i) thisPacket.UserFields.BigHandle = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.NumBis = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.SduInterval = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.MaxSdu = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.MaxTransportLatency = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Rtn = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Packing = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Framing = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Encryption = Convert.ToUInt32(value, 16);
                else if (index == ++i) 
                {
                    // The Broadcast Code text first goes through
                    // AddLeadingZerosAndCheckValueStringLength together with the list's entry
                    // count, and the returned string is what gets split.
                    value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.BroadcastcodeList.Count);
                    int j=0;
                    String nextByte;
                    // Consumes the string two hex digits at a time from the left, so the first
                    // pair lands in entry 0: "0A1B" sets entry 0 to 0x0A and entry 1 to 0x1B. The
                    // loop relies on the prepared string having an even length and at most two
                    // digits per list entry.
                    while (value.Length > 0)
                    {
                        nextByte = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        // Each pair is stored in an existing entry of the list; the list is
                        // written in place and never resized here.
                        thisPacket.UserFields.BroadcastcodeList[j] = Convert.ToUInt32(nextByte, 16);
                        j++;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Field rows for the Command Status returned for LE Create BIG: Status at index 0, the HCI
    /// command packet count at index 1 and the command opcode at index 2.
    /// </summary>
    public class CommandStatusForLeCreateBigInfo : PacketInfoBase
    {
        public CommandStatusForLeCreateBigInfo(CommandStatusForLeCreateBig packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name and DisplayGroup are constant strings and do not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Status For Le Create Big";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";

            }
        }


        /// <summary>
        /// Builds three rows. Only the Status row changes form with its value; the other two are
        /// always built the same way.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeCreateBig thisPacket = (CommandStatusForLeCreateBig)packet;
            fieldInfoList.Clear();

            // Value 0 is decoded through CommandStatusInfo, and every other value falls to one of
            // the branches below.
            if (thisPacket.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status))));
            }
            else if (1 <= thisPacket.UserFields.Status && thisPacket.UserFields.Status <= 255)
            {
                // Values 1 to 255 are decoded as HCI error codes; for example, Status 0x0C gets
                // its description and decoded name from ErrorCodeInfo.
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status))));
            }
            else
            {
                // Reached only for values above 255, which exceed the 8-bit row; the row then has
                // no description and no decoded name.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8)));
            }
   

                { fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true)); } 
        }


        /// <summary>
        /// Status (index 0) and NumHciCommandPackets (index 1) can be written. Index 2, the opcode
        /// row, throws instead of writing, and index 3 or higher does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeCreateBig thisPacket = (CommandStatusForLeCreateBig)packet;
            {
                int i = -1;
                if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }



    /// <summary>
    /// Field rows for the LE Create BIG Test command: sixteen rows, fifteen scalars followed by the
    /// Broadcast Code list. Compared with LeCreateBigInfo it adds ISO_Interval, NSE, Max_PDU, BN,
    /// IRC and PTO and drops Max_Transport_Latency and RTN, so fields with the same name sit at
    /// different indices in the two classes.
    /// </summary>
    public class LeCreateBigTestInfo : PacketInfoBase
    {
        public LeCreateBigTestInfo(LeCreateBigTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Create Big Test";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";

            }
        }


        /// <summary>
        /// Rows are added in the exact order UpdatePacketFromFieldInfo counts. BroadcastCode is
        /// last at index 15 and is sized at eight bits per list entry.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeCreateBigTest thisPacket = (LeCreateBigTest)packet;
            fieldInfoList.Clear();

                { fieldInfoList.Add(new PacketFieldInfo("BIG_Handle", "Used to identify the Broadcast Isochronous Group.", 8, FormatValue(thisPacket.UserFields.BigHandle, 8), "", "0", "EF")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify the Periodic Advertising set.", 8, FormatValue(thisPacket.UserFields.AdvertisingHandle, 8), "", "0", "EF")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Num_BIS", "Total number of BIS in the BIG.", 8, FormatValue(thisPacket.UserFields.NumBis, 8), "", "1", "1F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("SDU_Interval", "", 24, FormatValue(thisPacket.UserFields.SduInterval, 24), "", "00100", "FFFFF", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("ISO_Interval", "The time duration of the isochronous interval in multiples of 1.25ms.", 16, FormatValue(thisPacket.UserFields.IsoInterval, 16), "", "0004", "0C80", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("NSE", "Total number of subevents in each interval of Broadcast Isochronous Stream.", 8, FormatValue(thisPacket.UserFields.Nse, 8), "", "1", "1F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Max_SDU", "Maximum size of SDU.", 16, FormatValue(thisPacket.UserFields.MaxSdu, 16), "", "01", "FFF", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("Max_PDU", "Maximum Payload size.", 16, FormatValue(thisPacket.UserFields.MaxPdu, 16), "", "1", "3FB", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("PHY", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription(), 8, FormatValue(thisPacket.UserFields.Phy, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(thisPacket.UserFields.Phy)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Packing", IsoPackingInfo.IsoPackingToDescription(), 8, FormatValue(thisPacket.UserFields.Packing, 8), IsoPackingInfo.IsoPackingToString(IsoPackingInfo.ValueToIsoPacking(thisPacket.UserFields.Packing)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Framing", IsoFramingInfo.IsoFramingToDescription(), 8, FormatValue(thisPacket.UserFields.Framing, 8), IsoFramingInfo.IsoFramingToString(IsoFramingInfo.ValueToIsoFraming(thisPacket.UserFields.Framing)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("BN", "The burst number for each Broadcast Isochronous Stream in the BIG.", 8, FormatValue(thisPacket.UserFields.Bn, 8), "", "1", "7")); } 
                { fieldInfoList.Add(new PacketFieldInfo("IRC", "Number of times the scheduled payload is transmitted.", 8, FormatValue(thisPacket.UserFields.Irc, 8), "", "1", "F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("PTO", "Isochronous Interval spacing of payloads transmitted in pre-transmission subevents.", 8, FormatValue(thisPacket.UserFields.Pto, 8), "", "0", "F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Encryption", IsoEncryptionInfo.IsoEncryptionToDescription(), 8, FormatValue(thisPacket.UserFields.Encryption, 8), IsoEncryptionInfo.IsoEncryptionToString(IsoEncryptionInfo.ValueToIsoEncryption(thisPacket.UserFields.Encryption)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("BroadcastCode", "The code used to derive the session key that is used to encrypt and decrypt BIS payloads.", (int)(thisPacket.UserFields.BroadcastcodeList.Count * 8), FormatValue(thisPacket.UserFields.BroadcastcodeList, (int)(thisPacket.UserFields.BroadcastcodeList.Count * 8)), "", "", "", true, true)); } 
        }


        /// <summary>
        /// Uses the same index counting as LeCreateBigInfo, but over sixteen rows. Index 4 here is
        /// IsoInterval, whereas index 4 in the non-test command is MaxSdu.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeCreateBigTest thisPacket = (LeCreateBigTest)packet;
            {
                int i = -1;
                // Indices 0 to 14 are scalars; index 15 is the BroadcastCode block.
                if (index == ++i) thisPacket.UserFields.BigHandle = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.NumBis = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.SduInterval = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.IsoInterval = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Nse = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.MaxSdu = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.MaxPdu = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Packing = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Framing = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Bn = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Irc = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Pto = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Encryption = Convert.ToUInt32(value, 16);
                else if (index == ++i) 
                {
                    // Splits the Broadcast Code exactly as in LeCreateBigInfo. After
                    // AddLeadingZerosAndCheckValueStringLength returns, digit pairs fill
                    // BroadcastcodeList from entry 0 upward; for example, "FF00" sets entry 0 to
                    // 0xFF and entry 1 to 0x00.
                    value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.BroadcastcodeList.Count);
                    int j=0;
                    String nextByte;
                    while (value.Length > 0)
                    {
                        nextByte = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        thisPacket.UserFields.BroadcastcodeList[j] = Convert.ToUInt32(nextByte, 16);
                        j++;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Same three-row layout and Status branching as CommandStatusForLeCreateBigInfo, for the
    /// status returned to the test command.
    /// </summary>
    public class CommandStatusForLeCreateBigTestInfo : PacketInfoBase
    {
        public CommandStatusForLeCreateBigTestInfo(CommandStatusForLeCreateBigTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Status For Le Create Big Test";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";

            }
        }


        /// <summary>
        /// The Status row has three forms: 0 goes through CommandStatusInfo, 1 to 255 through
        /// ErrorCodeInfo, and larger values are shown raw. The NumHciCommandPackets and
        /// CommandOpcode rows follow at indices 1 and 2.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeCreateBigTest thisPacket = (CommandStatusForLeCreateBigTest)packet;
            fieldInfoList.Clear();

            if (thisPacket.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status))));
            }
            else if (1 <= thisPacket.UserFields.Status && thisPacket.UserFields.Status <= 255)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status))));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8)));
            }
   

                { fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8))); } 
                { fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true)); } 
        }


        /// <summary>
        /// Index 2 throws because the opcode row is not settable; indices past 2 match nothing and
        /// leave the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeCreateBigTest thisPacket = (CommandStatusForLeCreateBigTest)packet;
            {
                int i = -1;
                if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }



    /// <summary>
    /// Field rows for the LE Create BIG Complete event: thirteen fixed rows, then one
    /// Connection_Handle row for each entry in ConnectionHandlesList.
    /// </summary>
    public class LeCreateBigCompleteEventInfo : PacketInfoBase
    {
        public LeCreateBigCompleteEventInfo(LeCreateBigCompleteEvent packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Create Big Complete Event";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";

            }
        }


        /// <summary>
        /// Unlike the command status classes, Status here always goes through ErrorCodeInfo, with
        /// no separate branch for 0. PHY is decoded through LePhyInfo rather than the transmitter
        /// preference helper the commands use. BIG_Sync_Delay and Transport_Latency_BIG are 24-bit
        /// rows.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeCreateBigCompleteEvent thisPacket = (LeCreateBigCompleteEvent)packet;
            fieldInfoList.Clear();

                { fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent Code for HCI_LE_BIG_COMPLETE_EVENT.", 8, FormatValue(thisPacket.UserFields.SubeventCode, 8), "", "", "", false, false, false)); } 
            { fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false)); } 
                { fieldInfoList.Add(new PacketFieldInfo("BIG_Handle", "Used as the identifier of the BIG.", 8, FormatValue(thisPacket.UserFields.BigHandle, 8), "", "0", "EF")); } 
                { fieldInfoList.Add(new PacketFieldInfo("BIG_Sync_Delay", "The BIG synchronization delay time in milliseconds.", 24, FormatValue(thisPacket.UserFields.BigSyncDelay, 24), "", "0000EA", "7FFFFF", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("Transport_Latency_BIG", "The maximum delay time, in microseconds, for transmission of SDUs of all BISes.", 24, FormatValue(thisPacket.UserFields.TransportLatencyBig, 24), "", "0000EA", "7FFFFF", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("PHY", LePhyInfo.LePhyToDescription(), 8, FormatValue(thisPacket.UserFields.Phy, 8), LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(thisPacket.UserFields.Phy)))); } 
                { fieldInfoList.Add(new PacketFieldInfo("NSE", "", 8, FormatValue(thisPacket.UserFields.Nse, 8), "", "1", "1E")); } 
                { fieldInfoList.Add(new PacketFieldInfo("BN", "", 8, FormatValue(thisPacket.UserFields.Bn, 8), "", "0", "7")); } 
                { fieldInfoList.Add(new PacketFieldInfo("PTO", "", 8, FormatValue(thisPacket.UserFields.Pto, 8), "", "0", "0F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("IRC", "", 8, FormatValue(thisPacket.UserFields.Irc, 8), "", "1", "0F")); } 
                { fieldInfoList.Add(new PacketFieldInfo("Max_PDU", "", 16, FormatValue(thisPacket.UserFields.MaxPdu, 16), "", "0", "FB", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("ISO_Interval", "", 16, FormatValue(thisPacket.UserFields.IsoInterval, 16), "", "4", "0C80", true, true)); } 
                { fieldInfoList.Add(new PacketFieldInfo("Num_BIS", "Total number of Streams in the Group.", 8, FormatValue(thisPacket.UserFields.NumBis, 8), "", "1", "1F")); } 
            // The number of Connection_Handle rows follows the list's Count, not the Num_BIS
            // value, so editing Num_BIS neither adds nor removes rows. With three handles, rows
            // 13, 14 and 15 are named Connection_Handle[0] to Connection_Handle[2].
            for (int index = 0; index < thisPacket.UserFields.ConnectionHandlesList.Count; index++)
            {
                { fieldInfoList.Add(new PacketFieldInfo("Connection_Handle[" + index.ToString() + "]", "Connection handle of the BIS.", 16, FormatValue(thisPacket.UserFields.ConnectionHandlesList[index].ConnectionHandle, 16), "", "0000", "0EFF", true, true)); } 
            }
        }


        /// <summary>
        /// Index 0 (Subevent_Code) throws, indices 1 through 12 write the fixed fields, and 13 and
        /// up map to connection handles.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeCreateBigCompleteEvent thisPacket = (LeCreateBigCompleteEvent)packet;
            {
                int i = -1;
                // The chain covers indices 0 to 12; when none matches, i ends at 12, ready for the
                // handle loop below.
                if (index == ++i) throw new Exception("Tried to set non-settable field SubeventCode");
                else if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.BigHandle = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.BigSyncDelay = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.TransportLatencyBig = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Nse = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Bn = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Pto = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Irc = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.MaxPdu = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.IsoInterval = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.NumBis = Convert.ToUInt32(value, 16);
                // The loop runs even after a match above. If a fixed field matched, i already
                // equals that index and only grows, so no handle test can match again. Otherwise i
                // reaches 13 on the first pass, so index 15 writes ConnectionHandlesList[2]. An
                // index past the last handle writes nothing.
                for (int j = 0; j < thisPacket.UserFields.ConnectionHandlesList.Count; j++)
                {
                    // Writes into an existing list entry; the list is not extended, so only
                    // indices that have a displayed handle row can match.
                    if (index == ++i) thisPacket.UserFields.ConnectionHandlesList[j].ConnectionHandle = Convert.ToUInt32(value, 16);
                }
            }
        }
    }



    /// <summary>
    /// Field rows for the LE Terminate BIG command: the BIG handle at index 0 and the Reason at
    /// index 1.
    /// </summary>
    public class LeTerminateBigInfo : PacketInfoBase
    {
        public LeTerminateBigInfo(LeTerminateBig packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Terminate Big";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";

            }
        }


        /// <summary>
        /// Reason is decoded through ErrorCodeInfo, so its row shows the error-code name for the
        /// stored value.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeTerminateBig thisPacket = (LeTerminateBig)packet;
            fieldInfoList.Clear();

                { fieldInfoList.Add(new PacketFieldInfo("BIG_Handle", "Identifier of the Broadcast Isochronous Group.", 8, FormatValue(thisPacket.UserFields.BigHandle, 8), "", "0", "EF")); } 
            { fieldInfoList.Add(new PacketFieldInfo("Reason", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Reason, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Reason)), "", "", true, false)); } 
        }


        /// <summary>
        /// Only indices 0 and 1 write; any other index falls through and leaves the packet
        /// unchanged. Non-hex or oversized text throws from Convert.ToUInt32, as in the other
        /// classes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeTerminateBig thisPacket = (LeTerminateBig)packet;
            {
                int i = -1;
                if (index == ++i) thisPacket.UserFields.BigHandle = Convert.ToUInt32(value, 16);
                else if (index == ++i) thisPacket.UserFields.Reason = Convert.ToUInt32(value, 16);
            }
        }
    }


}
