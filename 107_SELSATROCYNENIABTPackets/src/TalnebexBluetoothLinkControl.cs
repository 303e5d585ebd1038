/*
 * Wraps Bluetooth HCI link-control packets in PacketInfoBase subclasses. The packets covered are
 * logical link disconnection and cancel, flow spec modify, enhanced synchronous connection setup,
 * and their command complete and status events. Each subclass exposes the packet's user fields as
 * an ordered list of PacketFieldInfo entries. Each constructor hands the packet to the base and
 * then calls UpdateFieldInfoFromPacket, which clears the inherited fieldInfoList and rebuilds it
 * from the packet's UserFields. Edits go back through UpdatePacketFromFieldInfo, which takes a
 * list position and a hex string and writes the parsed number into the matching user field, so the
 * write path's position numbering must follow the order in which the read path adds entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes a Disconnection Logical Link Complete packet as three fields, in this list order:
    /// Status, Logical_Link_Handle and Reason.
    /// </summary>
    public class DisconnectionLogicalLinkCompleteInfo : PacketInfoBase
    {
        public DisconnectionLogicalLinkCompleteInfo(DisconnectionLogicalLinkComplete packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Fixed display name; every class in this file returns the same Link Control value from
        /// DisplayGroup.
        /// </summary>
        public override string Name
        {
            get { return "Disconnection Logical Link Complete"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        /// <summary>
        /// Status and Logical_Link_Handle get decoded text from their lookup helpers. Reason is
        /// shown only as its formatted number with a fixed description.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            DisconnectionLogicalLinkComplete dLLC = (DisconnectionLogicalLinkComplete)packet;
            // Clearing first lets the constructor and any later refresh share this method without
            // entries piling up as duplicates.
            fieldInfoList.Clear();

            // The raw status is first turned into an error-code value and then into text. The
            // description comes from a helper shared by every error-code field in this file.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(dLLC.UserFields.Status, 8),
                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(dLLC.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Logical_Link_Handle", DisconnectionLogicalLinkComplete.UserFieldsWrapper.LogicalLinkHandleInfo.LogicalLinkHandleToDescription(), 16, FormatValue(dLLC.UserFields.LogicalLinkHandle, 16), 
                                                    DisconnectionLogicalLinkComplete.UserFieldsWrapper.LogicalLinkHandleInfo.LogicalLinkHandleToString(DisconnectionLogicalLinkComplete.UserFieldsWrapper.LogicalLinkHandleInfo.ValueToLogicalLinkHandle(dLLC.UserFields.LogicalLinkHandle)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Reason", 
                                                    "Reason for disconnection. See BT Specification document for Error Code and description.", 
                                                    8, 
                                                    FormatValue(dLLC.UserFields.Reason, 8), "", "", "", true));
            
        }

        /// <summary>
        /// i starts at -1, and each ++i in the chain yields 0, 1, 2 in turn. Index 0 writes Status,
        /// 1 writes Logical_Link_Handle and 2 writes Reason, and any other index falls through with
        /// no change. Convert.ToUInt32 throws on text that is not hex or does not fit in 32 bits.
        /// fieldInfoList is not rebuilt here, so its formatted and decoded entries keep the old
        /// value until UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast throws InvalidCastException if packet holds another type; the constructor
            // only accepts a DisconnectionLogicalLinkComplete.
            DisconnectionLogicalLinkComplete dLLC = (DisconnectionLogicalLinkComplete)packet;
            int i = -1;
            if (index == ++i)
            {
                // Parsing is base 16, not decimal: "16" stores 0x16, which is 22.
                dLLC.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                dLLC.UserFields.LogicalLinkHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Reason has no decoded text in the list, so this method checks only that the
                // string parses as hex.
                dLLC.UserFields.Reason = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Presents a Logical Link Cancel command as two 8-bit fields, Physical_Link_Handle then
    /// Tx_Flow_Spec_ID. Neither field has a lookup-based decoded string.
    /// </summary>
    public class LogicalLinkCancelInfo : PacketInfoBase
    {
        public LogicalLinkCancelInfo(LogicalLinkCancel packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Logical Link Cancel"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LogicalLinkCancel lLCa = (LogicalLinkCancel)packet;
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle",
                                                    "Physical Link Handle over which the logical link is to be established.",
                                                    8,
                                                    FormatValue(lLCa.UserFields.PhysicalLinkHandle, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Flow_Spec_ID",
                                                    "Flow Spec ID identifying the logical link whose creation is being cancelled. This matches the ID field of the Tx_Flow_Spec in the matching Create or Accept Logical Link command",
                                                    8,
                                                    FormatValue(lLCa.UserFields.TxFlowSpecId, 8),
                                                    "", "", "", true));

        }

        /// <summary>
        /// Index 0 writes PhysicalLinkHandle and index 1 writes TxFlowSpecId, matching the order of
        /// the entries built above; other indexes are ignored. The hex parse means "FF" stores 255.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LogicalLinkCancel lLCa = (LogicalLinkCancel)packet;
            int i = -1;
            if (index == ++i)
            {
                lLCa.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lLCa.UserFields.TxFlowSpecId = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Presents the Command Complete event returned for Logical Link Cancel. Its fields are the
    /// command-packet count, the echoed opcode, the status, and the two identifiers that mirror the
    /// cancel command's fields.
    /// </summary>
    public class CommandCompleteForLogicalLinkCancelInfo : PacketInfoBase
    {
        public CommandCompleteForLogicalLinkCancelInfo(CommandCompleteForLogicalLinkCancel packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Logical Link Cancel"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLogicalLinkCancel cCFLLCa =
                    (CommandCompleteForLogicalLinkCancel)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                    "",
                                                    8,
                                                    FormatValue(cCFLLCa.UserFields.NumHciCommandPackets, 8),
                                                    "", "", "", true));
            // Unlike the other entries here, the opcode passes false in the eighth argument, and
            // the write path refuses changes to it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                    CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                    16,
                                                    FormatValue(cCFLLCa.UserFields.CommandOpcode, 16),
                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cCFLLCa.UserFields.CommandOpcode)),
                                                    "", "", false, true));
            // Status is decoded through the same error-code lookup used by the disconnection class
            // above.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                    ErrorCodeInfo.ErrorCodeToDescription(),
                                                    8,
                                                    FormatValue(cCFLLCa.UserFields.Status, 8),
                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cCFLLCa.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle",
                                                    "",
                                                    8,
                                                    FormatValue(cCFLLCa.UserFields.PhysicalLinkHandle, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Flow_Spec_ID",
                                                    "",
                                                    8,
                                                    FormatValue(cCFLLCa.UserFields.TxFlowSpecId, 8),
                                                    "", "", "", true));
        }

        /// <summary>
        /// Positions run 0 NumHciCommandPackets, 1 CommandOpcode, 2 Status, 3 PhysicalLinkHandle, 4
        /// TxFlowSpecId. Position 1 still uses up a number in the chain even though it only throws.
        /// Removing that branch would shift every later field down by one, so index 2 would write
        /// the physical link handle.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLogicalLinkCancel cCFLLCa =
                    (CommandCompleteForLogicalLinkCancel)packet;
            int i = -1;
            if (index == ++i)
            {
                cCFLLCa.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // A plain Exception is thrown instead of silently ignoring the write, so the
                // caller sees the edit was rejected; the packet is left unchanged.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                cCFLLCa.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cCFLLCa.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cCFLLCa.UserFields.TxFlowSpecId = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Presents a Flow Spec Modify command: a 16-bit handle followed by the transmit and receive
    /// extended flow specifications. Each specification is held as a list of byte values whose
    /// length sets the field's width.
    /// </summary>
    public class FlowSpecModifyInfo : PacketInfoBase
    {
        public FlowSpecModifyInfo(FlowSpecModify packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Flow Spec Modify"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            FlowSpecModify fSM = (FlowSpecModify)packet;
            fieldInfoList.Clear();
            // Handle is 16 bits, and unlike the flow specs its write path parses the whole string
            // as one number.
            fieldInfoList.Add(new PacketFieldInfo("Handle",
                                                    "",
                                                    16,
                                                    FormatValue(fSM.UserFields.Handle, 16),
                                                    "", "", "", true, true));
            // The bit width comes from the list length at eight bits per element: a 16-element
            // list gives a 128-bit field, and an empty list gives width 0. The whole list is
            // formatted as one value at that width.
            fieldInfoList.Add(new PacketFieldInfo("Tx_Flow_Spec",
                                                    "Extended Flow Specification value defining transmitted traffic. See BT Specification document, EXTENDED FLOW SPECIFICATION OPTION",
                                                    8 * fSM.UserFields.TxFlowSpecList.Count,
                                                    FormatValue(fSM.UserFields.TxFlowSpecList, 8 * fSM.UserFields.TxFlowSpecList.Count),
                                                    "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Flow_Spec",
                                                    "Extended Flow Specification value defining received traffic. See BT Specification document, EXTENDED FLOW SPECIFICATION OPTION ",
                                                    8 * fSM.UserFields.RxFlowSpecList.Count,
                                                    FormatValue(fSM.UserFields.RxFlowSpecList, 8 * fSM.UserFields.RxFlowSpecList.Count),
                                                    "", "", "", true, true));

        }

        /// <summary>
        /// The three checks are separate ifs, not an else-if chain. Each one still evaluates ++i,
        /// so i takes 0, 1, 2 in sequence and at most one block matches a given index. Index 0 sets
        /// Handle, and indexes 1 and 2 rewrite the Tx and Rx flow spec lists byte by byte.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            FlowSpecModify fSM = (FlowSpecModify)packet;
            int i = -1;
            if (index == ++i)
            {
                fSM.UserFields.Handle = Convert.ToUInt32(value, 16);
            }
            if (index == ++i)
            {
                // The list's current element count is passed with the text before splitting; the
                // returned string replaces value and drives the loop below.
                value = AddLeadingZerosAndCheckValueStringLength(value, fSM.UserFields.TxFlowSpecList.Count);
                int j = 0;
                // Takes two hex digits at a time from the left and stores each pair in the next
                // list slot, starting at 0: "0A1B" stores 0x0A in slot 0 and 0x1B in slot 1. The
                // loop needs an even number of characters, since Substring(0, 2) throws on a lone
                // trailing digit. It also needs no more pairs than list elements, since the
                // indexer throws past the end. The list's size is never changed here.
                while (value.Length > 0)
                {
                    string byteStr = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    fSM.UserFields.TxFlowSpecList[j] = Convert.ToUInt32(byteStr, 16);
                    j++;
                }
            }
            if (index == ++i)
            {
                // Same byte-pair split as for the transmit list, applied to RxFlowSpecList with
                // its own element count.
                value = AddLeadingZerosAndCheckValueStringLength(value, fSM.UserFields.RxFlowSpecList.Count);
                int j = 0;
                while (value.Length > 0)
                {
                    string byteStr = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    fSM.UserFields.RxFlowSpecList[j] = Convert.ToUInt32(byteStr, 16);
                    j++;
                }
            }
        }
    }

    /// <summary>
    /// Presents the Command Status event for Flow Spec Modify. Its status entry is decoded
    /// differently depending on the status value.
    /// </summary>
    public class CommandStatusForFlowSpecModifyInfo : PacketInfoBase
    {
        public CommandStatusForFlowSpecModifyInfo(CommandStatusForFlowSpecModify packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Flow Spec Modify"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForFlowSpecModify cSFFSM =
                    (CommandStatusForFlowSpecModify)packet;
            fieldInfoList.Clear();
            // Status 0 is decoded with the command-status lookup. Values 1 through 0xFF use the
            // error-code lookup, so 0x0C is shown with error-code text. Anything larger gets no
            // description or decoded text, only the formatted number. The branch is chosen on each
            // rebuild, so changing Status and rebuilding can switch which lookup is used.
            if (cSFFSM.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status",
                                                        CommandStatusInfo.CommandStatusToDescription(),
                                                        8,
                                                        FormatValue(cSFFSM.UserFields.Status, 8),
                                                        CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(cSFFSM.UserFields.Status)), "", "", true));
            }
            else if ((cSFFSM.UserFields.Status >= 1) && (cSFFSM.UserFields.Status <= 0xFF))
            {
                fieldInfoList.Add(new PacketFieldInfo("Status",
                                                    ErrorCodeInfo.ErrorCodeToDescription(),
                                                    8,
                                                    FormatValue(cSFFSM.UserFields.Status, 8),
                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cSFFSM.UserFields.Status)), "", "", true));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Status",
                                                        "",
                                                        8,
                                                        FormatValue(cSFFSM.UserFields.Status, 8),
                                                        "", "", "", true));
            }
            // In this event Status comes before Num HCI Command Packets, the reverse of the
            // Command Complete class above. The write path follows this class's own order.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                    "",
                                                    8,
                                                    FormatValue(cSFFSM.UserFields.NumHciCommandPackets, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                    CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                    16,
                                                    FormatValue(cSFFSM.UserFields.CommandOpcode, 16),
                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cSFFSM.UserFields.CommandOpcode)),
                                                    "", "", false, true));

        }

        /// <summary>
        /// Index 0 writes Status and 1 writes NumHciCommandPackets. Index 2, the opcode, throws
        /// because it cannot be set.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForFlowSpecModify cSFFSM =
                    (CommandStatusForFlowSpecModify)packet;
            int i = -1;
            if (index == ++i)
            {
                cSFFSM.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cSFFSM.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }

    /// <summary>
    /// Presents the Flow Spec Modify Complete event as a status decoded through the error-code
    /// lookup, followed by a 16-bit handle.
    /// </summary>
    public class FlowSpecModifyCompleteInfo : PacketInfoBase
    {
        public FlowSpecModifyCompleteInfo(FlowSpecModifyComplete packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Flow Spec Modify Complete"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            FlowSpecModifyComplete fSMC = (FlowSpecModifyComplete)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                    ErrorCodeInfo.ErrorCodeToDescription(),
                                                    8,
                                                    FormatValue(fSMC.UserFields.Status, 8),
                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(fSMC.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Handle",
                                                    "",
                                                    16,
                                                    FormatValue(fSMC.UserFields.Handle, 16),
                                                    "", "", "", true, true));
        }

        /// <summary>
        /// Index 0 writes Status and 1 writes Handle, both parsed as hex; other indexes leave the
        /// packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            FlowSpecModifyComplete fSMC = (FlowSpecModifyComplete)packet;
            int i = -1;
            if (index == ++i)
            {
                fSMC.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                fSMC.UserFields.Handle = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Presents the Enhanced Setup Synchronous Connection command as twenty-four fields, most of
    /// them in transmit/receive or input/output pairs. Fields with a nested Info helper on the
    /// packet's UserFieldsWrapper get decoded text from it; the rest show only their formatted
    /// number.
    /// </summary>
    public class EnhancedSetupSynchronousConnectionInfo : PacketInfoBase
    {
        public EnhancedSetupSynchronousConnectionInfo(EnhancedSetupSynchronousConnection packet)
            : base(packet)
        {
            // This must be called to get fieldInfoList initialized.
            // Normally much of the following info comes from existing packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Enhanced Setup Synchronous Connection"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EnhancedSetupSynchronousConnection eSSC = (EnhancedSetupSynchronousConnection)packet;
            fieldInfoList.Clear();
            // Connection_Handle is the only entry in this file that fills the two string slots
            // after the decoded text, with hex 0000 and 0EFF (0 to 3839 decimal). Every other
            // entry passes empty strings there.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                                                    "Connection Handle to be used to identify a connection.",
                                                    16,
                                                    FormatValue(eSSC.UserFields.ConnectionHandle, 16),
                                                    "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Bandwidth",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.TransmitBandwidthInfo.TransmitBandwidthToDescription(),
                                                    32,
                                                    FormatValue(eSSC.UserFields.TransmitBandwidth, 32),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.TransmitBandwidthInfo.TransmitBandwidthToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.TransmitBandwidthInfo.ValueToTransmitBandwidth(eSSC.UserFields.TransmitBandwidth)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Receive_Bandwidth",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.ReceiveBandwidthInfo.ReceiveBandwidthToDescription(),
                                                    32,
                                                    FormatValue(eSSC.UserFields.ReceiveBandwidth, 32),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.ReceiveBandwidthInfo.ReceiveBandwidthToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.ReceiveBandwidthInfo.ValueToReceiveBandwidth(eSSC.UserFields.ReceiveBandwidth)), "", "", true, true));
            // Coding formats are 40 bits wide, wider than a uint, so the write path parses them
            // with Convert.ToUInt64 instead of ToUInt32.
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Coding_Format",
                                                    "",
                                                    40,
                                                    FormatValue(eSSC.UserFields.TransmitCodingFormat, 40),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Receive_Coding_Format",
                                                    "",
                                                    40,
                                                    FormatValue(eSSC.UserFields.ReceiveCodingFormat, 40),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Codec_Frame_Size",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.TransmitCodecFrameSizeInfo.TransmitCodecFrameSizeToDescription(),
                                                    16,
                                                    FormatValue(eSSC.UserFields.TransmitCodecFrameSize, 16),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.TransmitCodecFrameSizeInfo.TransmitCodecFrameSizeToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.TransmitCodecFrameSizeInfo.ValueToTransmitCodecFrameSize(eSSC.UserFields.TransmitCodecFrameSize)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Receive_Codec_Frame_Size",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.ReceiveCodecFrameSizeInfo.ReceiveCodecFrameSizeToDescription(),
                                                    16,
                                                    FormatValue(eSSC.UserFields.ReceiveCodecFrameSize, 16),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.ReceiveCodecFrameSizeInfo.ReceiveCodecFrameSizeToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.ReceiveCodecFrameSizeInfo.ValueToReceiveCodecFrameSize(eSSC.UserFields.ReceiveCodecFrameSize)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Input_Bandwidth",
                                                    "Host to Controller nominal data rate in octets per second.",
                                                    32,
                                                    FormatValue(eSSC.UserFields.InputBandwidth, 32),
                                                    "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Output_Bandwidth",
                                                    "Controller to Host nominal data rate in octets per second.",
                                                    32,
                                                    FormatValue(eSSC.UserFields.OutputBandwidth, 32),
                                                    "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Input_Coding_Format",
                                                    "",
                                                    40,
                                                    FormatValue(eSSC.UserFields.InputCodingFormat, 40),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Output_Coding_Format",
                                                    "",
                                                    40,
                                                    FormatValue(eSSC.UserFields.OutputCodingFormat, 40),
                                                    "", "", "", true));
            // Code data sizes are 16-bit counts of bits, with no lookup text.
            fieldInfoList.Add(new PacketFieldInfo("Input_Code_Data_Size",
                                                    "Size, in bits, of the sample or framed data.",
                                                    16,
                                                    FormatValue(eSSC.UserFields.InputCodeDataSize, 16),
                                                    "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Output_Code_Data_Size",
                                                    "Size, in bits, of the sample or framed data.",
                                                    16,
                                                    FormatValue(eSSC.UserFields.OutputCodeDataSize, 16),
                                                    "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Input_PCM_Data_Format",
                                                    "See Assigned Numbers for PCM_Data_Format.",
                                                    8,
                                                    FormatValue(eSSC.UserFields.InputPcmDataFormat, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Output_PCM_Data_Format",
                                                    "See Assigned Numbers for PCM_Data_Format.",
                                                    8,
                                                    FormatValue(eSSC.UserFields.OutputPcmDataFormat, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Input_PCM_Sample_Payload_MSB_Position",
                                                    "The number of bit positions within an audio sample that the MSB of the sample is away from starting at the MSB of the data.",
                                                    8,
                                                    FormatValue(eSSC.UserFields.InputPcmSamplePayloadMsbPosition, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Output_PCM_Sample_Payload_MSB_Position",
                                                    "The number of bit positions within an audio sample that the MSB of the sample is away from starting at the MSB of the data.",
                                                    8,
                                                    FormatValue(eSSC.UserFields.OutputPcmSamplePayloadMsbPosition, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Input_Data_Path",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.InputDataPathInfo.InputDataPathToDescription(),
                                                    8,
                                                    FormatValue(eSSC.UserFields.InputDataPath, 8),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.InputDataPathInfo.InputDataPathToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.InputDataPathInfo.ValueToInputDataPath(eSSC.UserFields.InputDataPath)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Output_Data_Path",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.OutputDataPathInfo.OutputDataPathToDescription(),
                                                    8,
                                                    FormatValue(eSSC.UserFields.OutputDataPath, 8),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.OutputDataPathInfo.OutputDataPathToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.OutputDataPathInfo.ValueToOutputDataPath(eSSC.UserFields.OutputDataPath)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Input_Transport_Unit_Size",
                                                    "",
                                                    8,
                                                    FormatValue(eSSC.UserFields.InputTransportUnitSize, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Output_Transport_Unit_Size",
                                                    "",
                                                    8,
                                                    FormatValue(eSSC.UserFields.OutputTransportUnitSize, 8),
                                                    "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Max_Latency",
                                                    "",
                                                    16,
                                                    FormatValue(eSSC.UserFields.MaxLatency, 16),
                                                    "", "", "", true, true));
            // Packet_Type is decoded through the shared EnhancedSynchronousPacketTypeInfo helper,
            // not a helper nested in this packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type",
                                                    EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToDescription(),
                                                    16,
                                                    FormatValue(eSSC.UserFields.PacketType, 16),
                                                    EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToString(EnhancedSynchronousPacketTypeInfo.ValueToEnhancedSynchronousPacketType(eSSC.UserFields.PacketType)), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Effort",
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToDescription(),
                                                    8,
                                                    FormatValue(eSSC.UserFields.RetransmissionEffort, 8),
                                                    EnhancedSetupSynchronousConnection.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToString(EnhancedSetupSynchronousConnection.UserFieldsWrapper.RetransmissionEffortInfo.ValueToRetransmissionEffort(eSSC.UserFields.RetransmissionEffort)), "", "", true));
        }

        /// <summary>
        /// Indexes 0 to 23 follow the entry order above exactly, from ConnectionHandle at 0 to
        /// RetransmissionEffort at 23. Adding a field in one method but not the other misroutes
        /// every later edit. The four coding-format positions (3, 4, 9, 10) use 64-bit parsing and
        /// the rest use 32-bit parsing. The parse accepts "1FF" (511) even for an 8-bit field, and
        /// this method adds no width check.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EnhancedSetupSynchronousConnection eSSC = (EnhancedSetupSynchronousConnection)packet;
            int i = -1;
            if (index == ++i)
            {
                eSSC.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.TransmitBandwidth = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.ReceiveBandwidth = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // A 40-bit value such as "0102030405" does not fit in 32 bits, so UInt64 parsing
                // is needed here.
                eSSC.UserFields.TransmitCodingFormat = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.ReceiveCodingFormat = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.TransmitCodecFrameSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.ReceiveCodecFrameSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputBandwidth = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputBandwidth = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputCodingFormat = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputCodingFormat = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputCodeDataSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputCodeDataSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputPcmDataFormat = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputPcmDataFormat = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputPcmSamplePayloadMsbPosition = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputPcmSamplePayloadMsbPosition = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputDataPath = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputDataPath = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.InputTransportUnitSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.OutputTransportUnitSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.MaxLatency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                eSSC.UserFields.PacketType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 23 is the last position; larger indexes match no branch and leave the
                // packet unchanged.
                eSSC.UserFields.RetransmissionEffort = Convert.ToUInt32(value, 16);
            }
        }
    }
}
