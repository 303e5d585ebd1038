/*
 * Wraps Bluetooth HCI link-control packets for remote names and remote features, with their
 * command-status and command-complete events, as ordered lists of hex-formatted fields that can be
 * shown and edited. Each class casts the shared packet reference to its own packet type. Its
 * constructor builds fieldInfoList at once from the packet's UserFields through
 * UpdateFieldInfoFromPacket. Edits come back one at a time through UpdatePacketFromFieldInfo,
 * which parses a hex string into the UserFields member chosen by position, so both methods must
 * list fields in the same order. Command-status events pick a Status description table by value
 * range, and opcode fields reject edits by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

//<WARNING>
// All edits to this file will be overwritten
//</WARNING>

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region class RemoteNameRequestInfo

    /// <summary>
    /// Presents a Remote Name Request command as four editable fields: a 48-bit device address, two
    /// 8-bit fields and a 16-bit clock offset, at indexes 0 to 3 in that order.
    /// </summary>
    public class RemoteNameRequestInfo : PacketInfoBase
    {
        public RemoteNameRequestInfo(RemoteNameRequest packet)
            : base(packet)
        {
            // Filling the list here means the field view is populated as soon as the object
            // exists, before any edit arrives; every constructor in these files does the same.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Remote Name Request";
            }
        }

        /// <summary>
        /// Every class in these files returns this same group string.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast holds because the constructor only accepts a RemoteNameRequest; any other
            // type stored in packet would throw InvalidCastException here.
            RemoteNameRequest remoteNameRequest = (RemoteNameRequest)packet;
            // Clearing first lets this method run again after edits without appending duplicate
            // entries; the order in which entries are added below is the index order
            // UpdatePacketFromFieldInfo expects.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD Address", "BD_ADDR for the device whose name is requested.", 48, FormatValue(remoteNameRequest.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Hex));
            // The fifth argument is lookup text for the current raw value, made by converting the
            // number to a PageScanRepetitionMode and then to a string, so it reflects the value at
            // the moment the list is built and changes only when this method runs again.
            fieldInfoList.Add(new PacketFieldInfo("Page Scan Repetition Mode", PageScanRepetitionModeInfo.PageScanRepetitionModeToDescription(), 8, FormatValue(remoteNameRequest.UserFields.PageScanRepetitionMode, 8, false), PageScanRepetitionModeInfo.PageScanRepetitionModeToString(PageScanRepetitionModeInfo.ValueToPageScanRepetitionMode(remoteNameRequest.UserFields.PageScanRepetitionMode)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("RESERVED", "Reserved, Must be set to 00", 8, FormatValue(remoteNameRequest.UserFields.Reserved, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            // Clock offset uses the same lookup pattern at 16 bits wide; as the fourth entry it is
            // edited with index 3.
            fieldInfoList.Add(new PacketFieldInfo("Clock Offset", ClockOffsetInfo.ClockOffsetToDescription(), 16, FormatValue(remoteNameRequest.UserFields.ClockOffset, 16, false), ClockOffsetInfo.ClockOffsetToString(ClockOffsetInfo.ValueToClockOffset(remoteNameRequest.UserFields.ClockOffset)), "", "", true, true, false, DataEntryMode.Hex));
        }

        /// <summary>
        /// Writes one edited field back to the packet; index is the zero-based position in
        /// fieldInfoList and value is a hex string. The list itself is not rebuilt here, so its
        /// shown text and lookup strings stay as they were until UpdateFieldInfoFromPacket runs
        /// again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RemoteNameRequest remoteNameRequest = (RemoteNameRequest)packet;
            // Starting at -1 and pre-incrementing in each test numbers the branches 0, 1, 2, 3 in
            // order. For index 2 the tests see i = 0, then 1, then 2, so the Reserved branch runs;
            // an index above 3 matches nothing and the packet is left unchanged.
            int i = -1;
            if (index == ++i)
            {
                // The address needs Convert.ToUInt64 because 48 bits exceed a 32-bit integer. With
                // base 16 it accepts an optional 0x prefix, throws FormatException on non-hex
                // characters and OverflowException beyond 64 bits; "1A" becomes 26.
                remoteNameRequest.UserFields.BdAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                // "FF" parses to 255, the largest value an 8-bit field shows.
                remoteNameRequest.UserFields.PageScanRepetitionMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                remoteNameRequest.UserFields.Reserved = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                remoteNameRequest.UserFields.ClockOffset = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region class CommandStatusForRemoteNameRequestInfo

    /// <summary>
    /// Presents the command-status event for a remote name request: Status, the Num HCI Command
    /// Packets count and the echoed command opcode. Only the first two can be edited.
    /// </summary>
    public class CommandStatusForRemoteNameRequestInfo : PacketInfoBase
    {
        public CommandStatusForRemoteNameRequestInfo(CommandStatusForRemoteNameRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Status For Remote Name Request";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForRemoteNameRequest commandStatusForRemoteNameRequest = (CommandStatusForRemoteNameRequest)packet;
            fieldInfoList.Clear();
            // Status picks its description table by value: 0 uses CommandStatusInfo, 1 through 255
            // use ErrorCodeInfo, and anything larger gets a plain entry with no description or
            // lookup text. For example Status 0x0C takes the middle branch, while 0x100 (256)
            // falls to the last one.
            if (commandStatusForRemoteNameRequest.UserFields.Status == 0u)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(commandStatusForRemoteNameRequest.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(commandStatusForRemoteNameRequest.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            }
            else if (commandStatusForRemoteNameRequest.UserFields.Status >= 1u && commandStatusForRemoteNameRequest.UserFields.Status <= 255u)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandStatusForRemoteNameRequest.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForRemoteNameRequest.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            }
            else
            {
                // For future use in case the Command Status Event is updated with new values.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(commandStatusForRemoteNameRequest.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            }
            // Whichever Status branch ran, Status is always the first entry, so this count is
            // index 1 and the opcode is index 2.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandStatusForRemoteNameRequest.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            // The opcode is the only entry in this class whose first flag is false, which lines up
            // with the editor branch that throws for this position.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandStatusForRemoteNameRequest.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForRemoteNameRequest.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
        }

        /// <summary>
        /// Follows the same positional scheme as the field list: 0 sets Status, 1 sets the packet
        /// count, 2 rejects the opcode, and higher indexes do nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForRemoteNameRequest commandStatusForRemoteNameRequest = (CommandStatusForRemoteNameRequest)packet;
            int i = -1;
            if (index == ++i)
            {
                // A new Status can move the entry into a different description branch, but that
                // shows only after the field list is rebuilt.
                commandStatusForRemoteNameRequest.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandStatusForRemoteNameRequest.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Throwing reports the attempt to the caller instead of silently ignoring it. The
                // packet is left untouched because nothing is written before the throw.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }

    #endregion

    #region class RemoteHostSupportedFeatureNotificationInfo

    /// <summary>
    /// Presents the remote host supported feature notification as a device address and a raw 64-bit
    /// feature mask, with no lookup text for either.
    /// </summary>
    public class RemoteHostSupportedFeatureNotificationInfo : PacketInfoBase
    {
        public RemoteHostSupportedFeatureNotificationInfo(RemoteHostSupportedFeatureNotification packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Remote Host Supported Feature Notification";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            RemoteHostSupportedFeatureNotification remoteHostSupportedFeatureNotification = (RemoteHostSupportedFeatureNotification)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device.", 48, FormatValue(remoteHostSupportedFeatureNotification.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Hex));
            // The feature mask has no description or lookup and is formatted at its full 64-bit
            // width.
            fieldInfoList.Add(new PacketFieldInfo("Host_Supported_Features", "", 64, FormatValue(remoteHostSupportedFeatureNotification.UserFields.HostSupportedFeatures, 64, false), "", "", "", true, false, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RemoteHostSupportedFeatureNotification remoteHostSupportedFeatureNotification = (RemoteHostSupportedFeatureNotification)packet;
            int i = -1;
            if (index == ++i)
            {
                remoteHostSupportedFeatureNotification.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                // UInt64 parsing is needed because the mask spans 64 bits; "FFFFFFFFFFFFFFFF" is
                // the largest value accepted.
                remoteHostSupportedFeatureNotification.UserFields.HostSupportedFeatures = Convert.ToUInt64(value, 16);
            }
        }
    }

    #endregion

    #region class RemoteNameRequestCompleteInfo

    /// <summary>
    /// Presents the remote name request complete event. Its name is a list of values rather than a
    /// single integer, so it is edited two hex digits per element.
    /// </summary>
    public class RemoteNameRequestCompleteInfo : PacketInfoBase
    {
        public RemoteNameRequestCompleteInfo(RemoteNameRequestComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Remote Name Request Complete";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            RemoteNameRequestComplete remoteNameRequestComplete = (RemoteNameRequestComplete)packet;
            fieldInfoList.Clear();
            // Unlike the command-status classes, Status here always goes through ErrorCodeInfo,
            // including the value 0.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(remoteNameRequestComplete.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(remoteNameRequestComplete.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR for the device whose name was requested.", 48, FormatValue(remoteNameRequestComplete.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Hex));
            // The bit width comes from the list length. With 248 entries it is 1984 bits, and the
            // same Count * 8 value is passed both as the width and to FormatValue, so the field
            // follows the size of RemoteNameList.
            fieldInfoList.Add(new PacketFieldInfo("REMOTE_NAME", "A UTF-8 encoded user-friendly descriptive name for the remote device. If the name contained in the parameter is shorter than 248 octets, the end of the name is indicated by a NULL octet (0x00), and the following octets (to fill up 248 octets, which is the length of the parameter) do not have valid values", remoteNameRequestComplete.UserFields.RemoteNameList.Count * 8, FormatValue(remoteNameRequestComplete.UserFields.RemoteNameList, remoteNameRequestComplete.UserFields.RemoteNameList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RemoteNameRequestComplete remoteNameRequestComplete = (RemoteNameRequestComplete)packet;
            int i = -1;
            if (index == ++i)
            {
                remoteNameRequestComplete.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                remoteNameRequestComplete.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                // The helper receives the list's element count along with the raw text, and its
                // result replaces value before the loop splits it.
                value = AddLeadingZerosAndCheckValueStringLength(value, remoteNameRequestComplete.UserFields.RemoteNameList.Count);
                int ArrayIndex = 0;
                // Each pass removes the first two characters and stores them as one element, left
                // to right. For "0A1B", element 0 becomes 10 and element 1 becomes 27, and then
                // the loop ends with value empty.
                while (value.Length > 0)
                {
                    string strByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Two hex digits parse to 0 through 255, so each element receives a single
                    // byte-sized value. Elements beyond the parsed text keep their earlier
                    // contents.
                    remoteNameRequestComplete.UserFields.RemoteNameList[ArrayIndex] = Convert.ToUInt32(strByte, 16);
                    ArrayIndex++;
                }
            }
        }
    }

    #endregion

    #region class RemoteNameRequestCancelInfo

    /// <summary>
    /// Presents the remote name request cancel command, which carries only the device address, so
    /// index 0 is its one editable position.
    /// </summary>
    public class RemoteNameRequestCancelInfo : PacketInfoBase
    {
        public RemoteNameRequestCancelInfo(RemoteNameRequestCancel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Remote Name Request Cancel";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            RemoteNameRequestCancel remoteNameRequestCancel = (RemoteNameRequestCancel)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD Address", "BD_ADDR of the Remote Name Request command that was issued before and that is subject of this cancellation request.", 48, FormatValue(remoteNameRequestCancel.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RemoteNameRequestCancel remoteNameRequestCancel = (RemoteNameRequestCancel)packet;
            int i = -1;
            if (index == ++i)
            {
                // Any index other than 0 leaves the packet unchanged.
                remoteNameRequestCancel.UserFields.BdAddress = Convert.ToUInt64(value, 16);
            }
        }
    }

    #endregion

    #region class CommandCompleteForRemoteNameRequestCancelInfo

    /// <summary>
    /// Presents the command-complete event for the cancel. Here the count and opcode come before
    /// Status and the address, so the indexes are 0 for the count, 1 for the opcode, 2 for Status
    /// and 3 for the address.
    /// </summary>
    public class CommandCompleteForRemoteNameRequestCancelInfo : PacketInfoBase
    {
        public CommandCompleteForRemoteNameRequestCancelInfo(CommandCompleteForRemoteNameRequestCancel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Remote Name Request Cancel";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForRemoteNameRequestCancel commandCompleteForRemoteNameRequestCancel = (CommandCompleteForRemoteNameRequestCancel)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForRemoteNameRequestCancel.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForRemoteNameRequestCancel.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForRemoteNameRequestCancel.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
            // Status is described only through ErrorCodeInfo here, with no split between 0 and
            // other values.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForRemoteNameRequestCancel.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForRemoteNameRequestCancel.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(commandCompleteForRemoteNameRequestCancel.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForRemoteNameRequestCancel commandCompleteForRemoteNameRequestCancel = (CommandCompleteForRemoteNameRequestCancel)packet;
            int i = -1;
            if (index == ++i)
            {
                commandCompleteForRemoteNameRequestCancel.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // In this class the opcode sits at index 1, not at index 2 as in the
                // command-status classes, because the field order differs.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForRemoteNameRequestCancel.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 3, the last entry, is the address and needs 64-bit parsing for its 48
                // bits.
                commandCompleteForRemoteNameRequestCancel.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }

    #endregion

    #region class ReadRemoteSupportedFeaturesInfo

    /// <summary>
    /// Presents the read remote supported features command, which holds only a connection handle.
    /// </summary>
    public class ReadRemoteSupportedFeaturesInfo : PacketInfoBase
    {
        public ReadRemoteSupportedFeaturesInfo(ReadRemoteSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Remote Supported Features";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadRemoteSupportedFeatures readRemoteSupportedFeatures = (ReadRemoteSupportedFeatures)packet;
            fieldInfoList.Clear();
            // The strings "0000" and "0EFF" appear only on connection-handle entries in these
            // files; other entries leave those two positions empty.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Specifies which Connection_Handle's LMP-supported features list to get.", 16, FormatValue(readRemoteSupportedFeatures.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRemoteSupportedFeatures readRemoteSupportedFeatures = (ReadRemoteSupportedFeatures)packet;
            int i = -1;
            if (index == ++i)
            {
                // "0EFF" parses to 3839.
                readRemoteSupportedFeatures.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region class CommandStatusForReadRemoteSupportedFeaturesInfo

    /// <summary>
    /// Uses the same Status, count and opcode layout as the remote name request status class, so
    /// indexes 0 to 2 map the same way.
    /// </summary>
    public class CommandStatusForReadRemoteSupportedFeaturesInfo : PacketInfoBase
    {
        public CommandStatusForReadRemoteSupportedFeaturesInfo(CommandStatusForReadRemoteSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Status For Read Remote Supported Features";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForReadRemoteSupportedFeatures commandStatusForReadRemoteSupportedFeatures = (CommandStatusForReadRemoteSupportedFeatures)packet;
            fieldInfoList.Clear();
            // Status 0 keeps the CommandStatusInfo table; a value such as 0x02 would switch this
            // entry to the ErrorCodeInfo description on the next rebuild.
            if (commandStatusForReadRemoteSupportedFeatures.UserFields.Status == 0u)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(commandStatusForReadRemoteSupportedFeatures.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(commandStatusForReadRemoteSupportedFeatures.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            }
            else if (commandStatusForReadRemoteSupportedFeatures.UserFields.Status >= 1u && commandStatusForReadRemoteSupportedFeatures.UserFields.Status <= 255u)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandStatusForReadRemoteSupportedFeatures.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForReadRemoteSupportedFeatures.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            }
            else
            {
                // For future use in case the Command Status Event is updated with new values.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(commandStatusForReadRemoteSupportedFeatures.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            }
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandStatusForReadRemoteSupportedFeatures.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandStatusForReadRemoteSupportedFeatures.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForReadRemoteSupportedFeatures.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForReadRemoteSupportedFeatures commandStatusForReadRemoteSupportedFeatures = (CommandStatusForReadRemoteSupportedFeatures)packet;
            int i = -1;
            if (index == ++i)
            {
                commandStatusForReadRemoteSupportedFeatures.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandStatusForReadRemoteSupportedFeatures.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Opcode edits are rejected the same way as in the other command-status classes;
                // an index of 3 or more matches nothing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }

    #endregion

    #region class ReadRemoteSupportedFeaturesCompleteInfo

    /// <summary>
    /// Presents the read remote supported features complete event: Status, connection handle and
    /// the 64-bit LMP feature mask, at indexes 0, 1 and 2.
    /// </summary>
    public class ReadRemoteSupportedFeaturesCompleteInfo : PacketInfoBase
    {
        public ReadRemoteSupportedFeaturesCompleteInfo(ReadRemoteSupportedFeaturesComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Remote Supported Features Complete";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadRemoteSupportedFeaturesComplete readRemoteSupportedFeaturesComplete = (ReadRemoteSupportedFeaturesComplete)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(readRemoteSupportedFeaturesComplete.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(readRemoteSupportedFeaturesComplete.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle.", 16, FormatValue(readRemoteSupportedFeaturesComplete.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Hex));
            // The description joins fixed text with SupportedFeaturesInfo's own description,
            // separated by a blank line. The lookup text is derived from the current 64-bit mask.
            fieldInfoList.Add(new PacketFieldInfo("LMP_Features", "Bit Mask List of LMP features. See Link Manager Protocol Specification.\r\n\r\n" + SupportedFeaturesInfo.SupportedFeaturesToDescription(), 64, FormatValue(readRemoteSupportedFeaturesComplete.UserFields.LmpFeatures, 64, false), SupportedFeaturesInfo.SupportedFeaturesToString(SupportedFeaturesInfo.ValueToSupportedFeatures(readRemoteSupportedFeaturesComplete.UserFields.LmpFeatures)), "", "", true, true, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRemoteSupportedFeaturesComplete readRemoteSupportedFeaturesComplete = (ReadRemoteSupportedFeaturesComplete)packet;
            int i = -1;
            if (index == ++i)
            {
                readRemoteSupportedFeaturesComplete.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                readRemoteSupportedFeaturesComplete.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The mask needs UInt64 parsing because it spans 64 bits.
                readRemoteSupportedFeaturesComplete.UserFields.LmpFeatures = Convert.ToUInt64(value, 16);
            }
        }
    }

    #endregion

    #region class ReadRemoteExtendedFeaturesInfo

    /// <summary>
    /// Presents the read remote extended features command: a connection handle and a page number.
    /// </summary>
    public class ReadRemoteExtendedFeaturesInfo : PacketInfoBase
    {
        public ReadRemoteExtendedFeaturesInfo(ReadRemoteExtendedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Remote Extended Features";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadRemoteExtendedFeatures readRemoteExtendedFeatures = (ReadRemoteExtendedFeatures)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "The Connection_Handle identifying the remote device for which extended feature information is required.", 16, FormatValue(readRemoteExtendedFeatures.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Hex));
            // Page number text comes from the PageNumberInfo helper nested in this packet's
            // UserFieldsWrapper rather than from a shared helper.
            fieldInfoList.Add(new PacketFieldInfo("Page Number", ReadRemoteExtendedFeatures.UserFieldsWrapper.PageNumberInfo.PageNumberToDescription(), 8, FormatValue(readRemoteExtendedFeatures.UserFields.PageNumber, 8, false), ReadRemoteExtendedFeatures.UserFieldsWrapper.PageNumberInfo.PageNumberToString(ReadRemoteExtendedFeatures.UserFieldsWrapper.PageNumberInfo.ValueToPageNumber(readRemoteExtendedFeatures.UserFields.PageNumber)), "", "", true, false, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRemoteExtendedFeatures readRemoteExtendedFeatures = (ReadRemoteExtendedFeatures)packet;
            int i = -1;
            if (index == ++i)
            {
                readRemoteExtendedFeatures.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 1 sets the page number; its new lookup text appears only after the field
                // list is rebuilt.
                readRemoteExtendedFeatures.UserFields.PageNumber = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region class CommandStatusForReadRemoteExtendedFeaturesInfo

    /// <summary>
    /// This third command-status class uses the same three-field layout and the same Status
    /// branches.
    /// </summary>
    public class CommandStatusForReadRemoteExtendedFeaturesInfo : PacketInfoBase
    {
        public CommandStatusForReadRemoteExtendedFeaturesInfo(CommandStatusForReadRemoteExtendedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Status For Read Remote Extended Features";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForReadRemoteExtendedFeatures commandStatusForReadRemoteExtendedFeatures = (CommandStatusForReadRemoteExtendedFeatures)packet;
            fieldInfoList.Clear();
            // For example, Status 0 uses CommandStatusInfo, Status 0xFF (255) is the largest value
            // still described by ErrorCodeInfo, and 0x100 gets the bare entry.
            if (commandStatusForReadRemoteExtendedFeatures.UserFields.Status == 0u)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(commandStatusForReadRemoteExtendedFeatures.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(commandStatusForReadRemoteExtendedFeatures.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            }
            else if (commandStatusForReadRemoteExtendedFeatures.UserFields.Status >= 1u && commandStatusForReadRemoteExtendedFeatures.UserFields.Status <= 255u)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandStatusForReadRemoteExtendedFeatures.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForReadRemoteExtendedFeatures.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
            }
            else
            {
                // For future use in case the Command Status Event is updated with new values.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(commandStatusForReadRemoteExtendedFeatures.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            }
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandStatusForReadRemoteExtendedFeatures.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandStatusForReadRemoteExtendedFeatures.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForReadRemoteExtendedFeatures.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForReadRemoteExtendedFeatures commandStatusForReadRemoteExtendedFeatures = (CommandStatusForReadRemoteExtendedFeatures)packet;
            int i = -1;
            if (index == ++i)
            {
                commandStatusForReadRemoteExtendedFeatures.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandStatusForReadRemoteExtendedFeatures.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // This is the last branch: index 2 always throws, and any higher index leaves the
                // packet unchanged.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }

    #endregion
}
