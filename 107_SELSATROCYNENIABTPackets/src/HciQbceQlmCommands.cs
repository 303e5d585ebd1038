/*
 * Wraps eleven vendor-specific HCI commands, their Command Status or Command Complete replies, and
 * private events in PacketInfoBase adapters. Each adapter turns its packet's UserFields into an
 * ordered list of PacketFieldInfo rows and writes edited hex text back into the packet. Each
 * constructor passes the typed packet to the base and builds the rows at once, so a new adapter is
 * ready to display. UpdateFieldInfoFromPacket clears and refills fieldInfoList.
 * UpdatePacketFromFieldInfo takes a row index and a hex string and writes the matching field, or
 * throws for a read-only row. The row order in the builder and the counter order in the setter
 * must stay in step, because the index is the only link between them.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region Hci Packet Infos ------------------------------------------------
    #region Info - HCI_VS_QBCE_Read_Remote_Qlm_Supported_Features

    /// <summary>
    /// Field view of the command that asks for a remote link's QLM features: a read-only sub-opcode
    /// row followed by an editable 16-bit connection handle.
    /// </summary>
    public class QbceReadRemoteQlmSupportedFeaturesInfo : PacketInfoBase
    {
        /// <summary>
        /// Passing the typed packet to the base is what later lets each method cast packet back to
        /// QbceReadRemoteQlmSupportedFeatures.
        /// </summary>
        public QbceReadRemoteQlmSupportedFeaturesInfo(QbceReadRemoteQlmSupportedFeatures packet)
            : base(packet)
        {
            // Runs after the base constructor has stored packet, so the cast inside succeeds and
            // fieldInfoList is filled before any caller reads it.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        /// <summary>
        /// Name is the title shown for this packet. Every adapter in this file returns the same
        /// Vendor Specific group, so all of them fall under one heading.
        /// </summary>
        public override string Name { get { return "Qbce Read Remote Qlm Supported Features"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Rebuilds the rows from scratch. Clearing first keeps repeated calls after edits from
        /// appending duplicate rows. Row 0 is the sub-opcode and row 1 the handle, matching the
        /// setter's indices.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QbceReadRemoteQlmSupportedFeatures tempPacket = ((QbceReadRemoteQlmSupportedFeatures)packet);
            fieldInfoList.Clear();

            // In every class here the first flag is true exactly for rows the setter writes and
            // false for rows it throws on. The sub-opcode row is false and carries the command's
            // symbolic name as its description.
            fieldInfoList.Add(new PacketFieldInfo(
                "SubOpcode",
                "HCI_VS_QBCE_READ_REMOTE_QLM_SUPPORTED_FEATURES",
                8,
                FormatValue(tempPacket.UserFields.Subopcode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            // The 0000 and 0EFF strings are passed to the row as its bounds. The setter below does
            // not compare against them, so a value such as 0F00 would be stored unchanged.
            fieldInfoList.Add(new PacketFieldInfo(
                "Connection_Handle",
                "",
                16,
                FormatValue(tempPacket.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false));
        }

        /// <summary>
        /// Maps a row index back to a packet field. fieldCounter starts at -1 and is
        /// pre-incremented before each comparison, so the first test checks index 0, the second
        /// index 1, and so on in row order. An index that matches no row falls through and changes
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceReadRemoteQlmSupportedFeatures tempPacket = ((QbceReadRemoteQlmSupportedFeatures)packet);

            int fieldCounter = -1;

            // Row 0 is read-only. The throw also ends the call, so the next test runs only for
            // other indices.
            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field Subopcode");

            // Convert.ToUInt32 with base 16 throws FormatException on non-hex text and
            // OverflowException above FFFFFFFF. Either way the exception is raised before the
            // assignment, so a failed edit leaves the handle as it was.
            if (index == ++fieldCounter)
                tempPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }

        #endregion
    }

    #endregion
    #region Info - Command Status For Qbce Read Remote Qlm Supported Features

    /// <summary>
    /// Field view of the Command Status event returned for the remote QLM features request. Its
    /// rows are the status, the command-packet count and the echoed opcode.
    /// </summary>
    public class CommandStatusForQbceReadRemoteQlmSupportedFeaturesInfo : PacketInfoBase
    {
        public CommandStatusForQbceReadRemoteQlmSupportedFeaturesInfo(CommandStatusForQbceReadRemoteQlmSupportedFeatures packet)
            : base(packet)
        {
            // Fills the three rows at construction time, in the same order the setter indexes
            // them.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Command Status For Qbce Read Remote Qlm Supported Features"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Status is decoded by range. A value of 0 uses the command-status table, 1 to 0xFF uses
        /// the error-code table, and anything wider gets no decoded text. For example, Status 0x00
        /// is described through CommandStatusInfo and 0x0C through ErrorCodeInfo. Status 0x1FF,
        /// which the setter's 32-bit parse allows, is shown raw.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForQbceReadRemoteQlmSupportedFeatures tempPacket = ((CommandStatusForQbceReadRemoteQlmSupportedFeatures)packet);
            fieldInfoList.Clear();

            // Exactly one of the three branches adds the Status row, so Status is row 0 whatever
            // its value.
            if (tempPacket.UserFields.Status == 0)
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    CommandStatusInfo.CommandStatusToDescription(),
                    8,
                    FormatValue(tempPacket.UserFields.Status, 8),
                    CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(tempPacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false));
            else if ((tempPacket.UserFields.Status >= 1) && (tempPacket.UserFields.Status <= (uint)0xFF))
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    FormatValue(tempPacket.UserFields.Status, 8),
                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false));
            else
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    "",
                    8,
                    FormatValue(tempPacket.UserFields.Status, 8),
                    "",
                    "",
                    "",
                    true,
                    false,
                    false));

            // Row 1, written back by the setter as NumHciCommandPackets.
            fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(tempPacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false));

            // The opcode is decoded through CommandOpcodeInfo for display but is read-only: its
            // first flag is false and the setter throws for index 2.
            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(tempPacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tempPacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false));
        }

        /// <summary>
        /// The tests are chained with else, so once an index matches, no later counter increments
        /// run. Index 0 writes Status, 1 writes NumHciCommandPackets, 2 throws, and 3 or more does
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForQbceReadRemoteQlmSupportedFeatures tempPacket = ((CommandStatusForQbceReadRemoteQlmSupportedFeatures)packet);

            int fieldCounter = -1;
            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field CommandOpcode");
        }

        #endregion
    }

    #endregion
    #region Info - HCI_VS_QBCE_Read_Remote_Qlm_Supported_Features_Complete

    /// <summary>
    /// Field view of the vendor event that reports a remote link's QLM features. Its rows are the
    /// fixed sub-event code and message type, then status, connection handle, the QLM feature mask,
    /// and a QLMP features word shown only as raw hex.
    /// </summary>
    public class QbceReadRemoteSupportedQlmpFeaturesCompleteInfo : PacketInfoBase
    {
        public QbceReadRemoteSupportedQlmpFeaturesCompleteInfo(QbceReadRemoteSupportedQlmpFeaturesComplete packet)
            : base(packet)
        {
            // Populates all six rows so the indices 0 through 5 used by the setter are valid from
            // construction.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Qbce Read Remote Supported Qlmp Features Complete"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Unlike the Command Status adapters, Status here always goes through the error-code table
        /// with no range split, so each row's index stays the same whatever the status value.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QbceReadRemoteSupportedQlmpFeaturesComplete tempPacket = ((QbceReadRemoteSupportedQlmpFeaturesComplete)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "Subevent_Code",
                "Subevent code for QBCE VS events",
                8,
                FormatValue(tempPacket.UserFields.SubeventCode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Message Type",
                "Read remote supported QLM features Complete",
                8,
                FormatValue(tempPacket.UserFields.MessageType, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(tempPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Connection_Handle",
                "Connection_Handle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF) ",
                16,
                FormatValue(tempPacket.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false));

            // The description is generic text, a blank line, then QlmFeaturesInfo's per-bit text.
            // The decoded column lists the bits set in the 64-bit value.
            fieldInfoList.Add(new PacketFieldInfo(
                "QLM_Features",
                "Bit Mask List of QLM features.\r\n\r\n" + QlmFeaturesInfo.QlmFeaturesToDescription(),
                64,
                FormatValue(tempPacket.UserFields.QlmFeatures, 64),
                QlmFeaturesInfo.QlmFeaturesToString(QlmFeaturesInfo.ValueToQlmFeatures(tempPacket.UserFields.QlmFeatures)),
                "",
                "",
                true,
                true,
                false));

            // QLMP_Features_1 has no description and no decoding, and its setter branch throws, so
            // it can be displayed but not edited.
            fieldInfoList.Add(new PacketFieldInfo(
                "QLMP_Features_1",
                "",
                64,
                FormatValue(tempPacket.UserFields.QlmpFeatures1, 64),
                "",
                "",
                "",
                false,
                false,
                false));
        }

        /// <summary>
        /// The two leading read-only checks are plain ifs, but a throw ends the call, so reaching
        /// the third test means the index was neither 0 nor 1. Indices 2, 3 and 4 write Status,
        /// ConnectionHandle and QlmFeatures, 5 throws, and anything else is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceReadRemoteSupportedQlmpFeaturesComplete tempPacket = ((QbceReadRemoteSupportedQlmpFeaturesComplete)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field SubeventCode");

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field MessageType");

            // Status is an 8-bit row but is parsed with ToUInt32, so the text 100 stores 0x100
            // rather than failing.
            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.QlmFeatures = Convert.ToUInt64(value, 16);
            else

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field QlmpFeatures1");
        }

        #endregion
    }

    #endregion
    #endregion
    #region HCI packet support - Qll commands

    #region Info - HCI_VS_QBCE_Read_Local_Qll_Supported_Features

    /// <summary>
    /// Field view of the command that reads the local QLL feature set. Its only row is the fixed
    /// sub-opcode, so nothing in it can be edited.
    /// </summary>
    public class QbceReadLocalQllSupportedFeaturesInfo : PacketInfoBase
    {
        public QbceReadLocalQllSupportedFeaturesInfo(QbceReadLocalQllSupportedFeatures packet)
            : base(packet)
        {
            // Builds the single sub-opcode row.
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Qbce Read Local Qll Supported Features"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            QbceReadLocalQllSupportedFeatures tempPacket = ((QbceReadLocalQllSupportedFeatures)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "SubOpcode",
                "HCI_VS_QBCE_READ_LOCAL_QLL_SUPPORTED_FEATURES",
                8,
                FormatValue(tempPacket.UserFields.Subopcode, 8),
                "",
                "",
                "",
                false,
                false,
                false));
        }

        /// <summary>
        /// With a single row, the only recognised index is 0, and it throws. Every other index
        /// returns without effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceReadLocalQllSupportedFeatures tempPacket = ((QbceReadLocalQllSupportedFeatures)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field Subopcode");
        }

        #endregion
    }

    #endregion
    #region Info - Command Complete For Qbce Read Local Qll Supported Features Packet

    /// <summary>
    /// Field view of the Command Complete event for the local QLL features request. Its row order
    /// differs from the Command Status adapters: count, opcode, status, sub-opcode, then the QLL
    /// feature mask.
    /// </summary>
    public class CommandCompleteForQbceReadLocalQllSupportedFeaturesInfo : PacketInfoBase
    {
        public CommandCompleteForQbceReadLocalQllSupportedFeaturesInfo(CommandCompleteForQbceReadLocalQllSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Command Complete For Qbce Read Local Qll Supported Features"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Status here is decoded with the error-code table for every value, including 0, because
        /// this builder has no command-status branch.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQbceReadLocalQllSupportedFeatures tempPacket = ((CommandCompleteForQbceReadLocalQllSupportedFeatures)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(tempPacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(tempPacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tempPacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(tempPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false));

            // The echoed sub-opcode has no description and a false first flag, and the setter
            // throws for its index 3.
            fieldInfoList.Add(new PacketFieldInfo(
                "SubOpcode",
                "",
                8,
                FormatValue(tempPacket.UserFields.Subopcode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            // The 64-bit mask is decoded by QllFeaturesInfo into the names of the set bits, and
            // the description puts generic text before the per-bit list.
            fieldInfoList.Add(new PacketFieldInfo(
                "QLL_Features",
                "QLL feature bit Mask\r\n\r\n" + QllFeaturesInfo.QllFeaturesToDescription(),
                64,
                FormatValue(tempPacket.UserFields.QllFeatures, 64),
                QllFeaturesInfo.QllFeaturesToString(QllFeaturesInfo.ValueToQllFeatures(tempPacket.UserFields.QllFeatures)),
                "",
                "",
                true,
                true,
                false));
        }

        /// <summary>
        /// Indices follow the row order above: 0 is the count, 1 the opcode (throws), 2 the status,
        /// 3 the sub-opcode (throws) and 4 the mask. For index 4 with value 3, the counter misses 0
        /// through 3 and QllFeatures becomes 3.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQbceReadLocalQllSupportedFeatures tempPacket = ((CommandCompleteForQbceReadLocalQllSupportedFeatures)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                tempPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field Subopcode");
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.QllFeatures = Convert.ToUInt64(value, 16);
        }

        #endregion
    }

    #endregion
    #region Info - HCI_VS_QBCE_Read_Remote_Qll_Supported_Features

    /// <summary>
    /// Field view of the command that asks for a remote link's QLL features. It has the same
    /// two-row layout as the QLM request above: a fixed sub-opcode, then an editable connection
    /// handle.
    /// </summary>
    public class QbceReadRemoteQllSupportedFeaturesInfo : PacketInfoBase
    {
        public QbceReadRemoteQllSupportedFeaturesInfo(QbceReadRemoteQllSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Qbce Read Remote Qll Supported Features"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            QbceReadRemoteQllSupportedFeatures tempPacket = ((QbceReadRemoteQllSupportedFeatures)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "SubOpcode",
                "HCI_VS_QBCE_READ_REMOTE_QLL_SUPPORTED_FEATURES",
                8,
                FormatValue(tempPacket.UserFields.Subopcode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            // Here too, 0000 and 0EFF are only handed to the row as bounds. The setter stores any
            // hex that fits in 32 bits.
            fieldInfoList.Add(new PacketFieldInfo(
                "Connection_Handle",
                "",
                16,
                FormatValue(tempPacket.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false));
        }

        /// <summary>
        /// Index 0 throws and index 1 parses the handle as hex. For example, 001A stores 0x1A.
        /// Other indices are ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceReadRemoteQllSupportedFeatures tempPacket = ((QbceReadRemoteQllSupportedFeatures)packet);

            int fieldCounter = -1;
            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field Subopcode");
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }

        #endregion
    }

    #endregion
    #region Info - Command Status For Qbce Read Remote Qll Supported Features

    /// <summary>
    /// Command Status adapter for the remote QLL request. Its rows, its range-based Status decoding
    /// and its setter indices mirror the QLM Command Status adapter.
    /// </summary>
    public class CommandStatusForQbceReadRemoteQllSupportedFeaturesInfo : PacketInfoBase
    {
        public CommandStatusForQbceReadRemoteQllSupportedFeaturesInfo(CommandStatusForQbceReadRemoteQllSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Command Status For Qbce Read Remote Qll Supported Features"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Rows are built in the order Status (decoded by range), count, opcode. Keep this order
        /// aligned with UpdatePacketFromFieldInfo, which has no other way to find a row.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForQbceReadRemoteQllSupportedFeatures tempPacket = ((CommandStatusForQbceReadRemoteQllSupportedFeatures)packet);
            fieldInfoList.Clear();

            // A value of 0 decodes as a command status, 1 to 0xFF as an error code, and wider
            // values stay raw in the final branch.
            if (tempPacket.UserFields.Status == 0)
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    CommandStatusInfo.CommandStatusToDescription(),
                    8,
                    FormatValue(tempPacket.UserFields.Status, 8),
                    CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(tempPacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false));
            else if ((tempPacket.UserFields.Status >= 1) && (tempPacket.UserFields.Status <= (uint)0xFF))
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    FormatValue(tempPacket.UserFields.Status, 8),
                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false));
            else
                fieldInfoList.Add(new PacketFieldInfo(
                    "Status",
                    "",
                    8,
                    FormatValue(tempPacket.UserFields.Status, 8),
                    "",
                    "",
                    "",
                    true,
                    false,
                    false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(tempPacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(tempPacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tempPacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false));
        }

        /// <summary>
        /// Index 0 writes Status, 1 writes the count, and 2 throws for the opcode. This method does
        /// not touch fieldInfoList, so an edit appears in the rows only after
        /// UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForQbceReadRemoteQllSupportedFeatures tempPacket = ((CommandStatusForQbceReadRemoteQllSupportedFeatures)packet);

            int fieldCounter = -1;
            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field CommandOpcode");
        }

        #endregion
    }

    #endregion
    #region Info - HCI_VS_QBCE_Read_Remote_Supported_Qll_Features_Complete

    /// <summary>
    /// Field view of the vendor event that carries a remote link's QLL features. It has five rows,
    /// one fewer than its QLM counterpart, which adds a QLMP word.
    /// </summary>
    public class QbceReadRemoteSupportedQllFeaturesCompleteInfo : PacketInfoBase
    {
        public QbceReadRemoteSupportedQllFeaturesCompleteInfo(QbceReadRemoteSupportedQllFeaturesComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Qbce Read Remote Supported Qll Features Complete"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            QbceReadRemoteSupportedQllFeaturesComplete tempPacket = ((QbceReadRemoteSupportedQllFeaturesComplete)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "Subevent_Code",
                "Subevent code for QBCE VS events",
                8,
                FormatValue(tempPacket.UserFields.SubeventCode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Message Type",
                "Read remote supported QLL features Complete",
                8,
                FormatValue(tempPacket.UserFields.MessageType, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(tempPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Connection_Handle",
                "Connection_Handle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF) ",
                16,
                FormatValue(tempPacket.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false));

            // Uses the same QllFeaturesInfo bit-mask decoding as the local Command Complete view,
            // here tied to a connection handle.
            fieldInfoList.Add(new PacketFieldInfo(
                "QLL_Features",
                "Bit Mask List of QLL features.\r\n\r\n" + QllFeaturesInfo.QllFeaturesToDescription(),
                64,
                FormatValue(tempPacket.UserFields.QllFeatures, 64),
                QllFeaturesInfo.QllFeaturesToString(QllFeaturesInfo.ValueToQllFeatures(tempPacket.UserFields.QllFeatures)),
                "",
                "",
                true,
                true,
                false));
        }

        /// <summary>
        /// Indices 0 and 1 throw, and 2, 3 and 4 write Status, ConnectionHandle and QllFeatures.
        /// There is no trailing read-only row, so index 5 and beyond are silently ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QbceReadRemoteSupportedQllFeaturesComplete tempPacket = ((QbceReadRemoteSupportedQllFeaturesComplete)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field SubeventCode");

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field MessageType");

            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.QllFeatures = Convert.ToUInt64(value, 16);
        }

        #endregion
    }

    #endregion
    #endregion
    #region HCI Private Events
    #region Info - HCI_VS_Qlm_Connection_Complete (Single)

    /// <summary>
    /// Field view of the vendor event that reports a completed QLM connection: a fixed sub-event
    /// code and message type, then status and connection handle.
    /// </summary>
    public class QlmConnectionCompleteInfo : PacketInfoBase
    {
        public QlmConnectionCompleteInfo(QlmConnectionComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Qlm Connection Complete"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Builds four rows, indices 0 to 3. Status uses the error-code table for every value.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QlmConnectionComplete tempPacket = ((QlmConnectionComplete)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "Subevent_Code",
                "Subevent code for QBCE VS events",
                8,
                FormatValue(tempPacket.UserFields.SubeventCode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Message Type",
                "QLM connection complete event",
                8,
                FormatValue(tempPacket.UserFields.MessageType, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(tempPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                 "Connection_Handle",
                "Connection_Handle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF) ",
                16,
                FormatValue(tempPacket.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false));
        }

        /// <summary>
        /// For index 3, the counter passes 0 and 1 (the read-only checks), misses 2, then matches 3
        /// and stores the parsed handle. Index 2 stores Status instead.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmConnectionComplete tempPacket = ((QlmConnectionComplete)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field SubeventCode");

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field MessageType");

            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }

        #endregion
    }

    #endregion
    #region Info - HCI_VS_Qll_Connection_Complete (Single)

    /// <summary>
    /// QLL counterpart of the QLM connection complete view, with the same row layout and editing
    /// rules. Only the packet type and the message-type description differ.
    /// </summary>
    public class QllConnectionCompleteInfo : PacketInfoBase
    {
        public QllConnectionCompleteInfo(QllConnectionComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Qll Connection Complete"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            QllConnectionComplete tempPacket = ((QllConnectionComplete)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "Subevent_Code",
                "Subevent code for QBCE VS events",
                8,
                FormatValue(tempPacket.UserFields.SubeventCode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Message Type",
                "QLL connection complete event",
                8,
                FormatValue(tempPacket.UserFields.MessageType, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(tempPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tempPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false));

            fieldInfoList.Add(new PacketFieldInfo(
                 "Connection_Handle",
                "Connection_Handle. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF) ",
                16,
                FormatValue(tempPacket.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false));
        }

        /// <summary>
        /// Uses the same index map as the QLM event: 0 and 1 throw, 2 is Status and 3 is
        /// ConnectionHandle.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllConnectionComplete tempPacket = ((QllConnectionComplete)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field SubeventCode");

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field MessageType");

            if (index == ++fieldCounter)
                tempPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else

            if (index == ++fieldCounter)
                tempPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }

        #endregion
    }

    #endregion
    #endregion
    #region HCI packet support - Qlm Event Mask command

    #region Info - HCI_VS_QBCE_Set_QLM_Event_Mask

    /// <summary>
    /// Field view of the command that sets the QLM event mask: a fixed sub-opcode and an editable
    /// 64-bit mask.
    /// </summary>
    public class HciSetQlmEventMaskInfo : PacketInfoBase
    {
        public HciSetQlmEventMaskInfo(HciSetQlmEventMask packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region PacketInfoBase Members

        public override string Name { get { return "Hci Set Qlm Event Mask"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            HciSetQlmEventMask tempPacket = ((HciSetQlmEventMask)packet);
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "SubOpcode",
                "HCI_VS_QBCE_HCI_Set_QLM_Event_Mask",
                8,
                FormatValue(tempPacket.UserFields.Subopcode, 8),
                "",
                "",
                "",
                false,
                false,
                false));

            // The mask helper is nested in the packet's UserFieldsWrapper, not a separate info
            // class. It supplies both the per-bit description and the decoded list of bits set in
            // the current mask.
            fieldInfoList.Add(new PacketFieldInfo(
                "Event_Mask",
                HciSetQlmEventMask.UserFieldsWrapper.EventMaskInfo.EventMaskToDescription(),
                64,
                FormatValue(tempPacket.UserFields.EventMask, 64),
                HciSetQlmEventMask.UserFieldsWrapper.EventMaskInfo.EventMaskToString(HciSetQlmEventMask.UserFieldsWrapper.EventMaskInfo.ValueToEventMask(tempPacket.UserFields.EventMask)),
                "",
                "",
                true,
                true,
                false));
        }

        /// <summary>
        /// Index 1 accepts up to 16 hex digits through ToUInt64. For example, FFFFFFFFFFFFFFFF sets
        /// all 64 bits, while 10000000000000000 throws OverflowException before the mask changes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciSetQlmEventMask tempPacket = ((HciSetQlmEventMask)packet);

            int fieldCounter = -1;

            if (index == ++fieldCounter)
                throw new Exception("Tried to set non-settable field Subopcode");

            if (index == ++fieldCounter)
                tempPacket.UserFields.EventMask = Convert.ToUInt64(value, 16);
        }

        #endregion
    }

    #endregion
    #endregion
}
