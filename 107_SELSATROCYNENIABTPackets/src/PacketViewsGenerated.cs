using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Display form of the command-complete event for a patch version request: nine fields, of
    /// which count, status and the four version fields can be edited.
    /// </summary>
    public class CommandCompleteForPatchVerRequestInfo : PacketInfoBase
    {
        public CommandCompleteForPatchVerRequestInfo(CommandCompleteForPatchVerRequest packet)
            : base(packet)
        {
            // Field info is built here so the list is filled before the view first reads it.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Patch Ver Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// The list is cleared and rebuilt from the packet each time, so calling this after an edit
        /// refreshes every shown value and decoded name from the stored fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForPatchVerRequest commandCompleteForPatchVerRequest = (CommandCompleteForPatchVerRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "", 8, FormatValue(commandCompleteForPatchVerRequest.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForPatchVerRequest.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForPatchVerRequest.UserFields.CommandOpcode)), "", "", false, true, false));
            // The hint text starts with a heading and a blank line, then lists the status code
            // descriptions; the decoded column shows the name for the current value.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                "EDL Status Info" + Environment.NewLine + Environment.NewLine + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(commandCompleteForPatchVerRequest.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(commandCompleteForPatchVerRequest.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                CommandCompleteForPatchVerRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(commandCompleteForPatchVerRequest.UserFields.SubOpcode, 8, false), CommandCompleteForPatchVerRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForPatchVerRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(commandCompleteForPatchVerRequest.UserFields.SubOpcode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Parameter length",
                "", 8, FormatValue(commandCompleteForPatchVerRequest.UserFields.ParameterLength, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID",
                ProductIdInfo.ProductIdToDescription(), 32, FormatValue(commandCompleteForPatchVerRequest.UserFields.ProductId, 32, false), ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(commandCompleteForPatchVerRequest.UserFields.ProductId)), "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Patch Version",
                "", 16, FormatValue(commandCompleteForPatchVerRequest.UserFields.PatchVersion, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("ROM Build Version",
                "", 16, FormatValue(commandCompleteForPatchVerRequest.UserFields.RomBuildVersion, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("SOC Version",
                "", 32, FormatValue(commandCompleteForPatchVerRequest.UserFields.SocVersion, 32, false), "", "", "", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPatchVerRequest commandCompleteForPatchVerRequest = (CommandCompleteForPatchVerRequest)packet;
            // The case numbers must match the order in which UpdateFieldInfoFromPacket adds the
            // fields; reordering the list without renumbering here writes an edit to the wrong
            // field.
            switch (index)
            {
                // Editable fields are parsed as base-16 text into a uint, so "1F" stores 31; text
                // with non-hex characters throws a FormatException, and text over eight hex digits
                // throws an OverflowException.
                case 0:
                    commandCompleteForPatchVerRequest.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                // Fields whose value comes from the packet definition throw instead of being
                // written, so an edit to a read-only column surfaces as an error rather than being
                // silently ignored.
                case 1:
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2:
                    commandCompleteForPatchVerRequest.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
                case 3:
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 4:
                    throw new Exception("Tried to set non-settable field ParameterLength");
                case 5:
                    commandCompleteForPatchVerRequest.UserFields.ProductId = Convert.ToUInt32(value, 16);
                    break;
                case 6:
                    commandCompleteForPatchVerRequest.UserFields.PatchVersion = Convert.ToUInt32(value, 16);
                    break;
                case 7:
                    commandCompleteForPatchVerRequest.UserFields.RomBuildVersion = Convert.ToUInt32(value, 16);
                    break;
                case 8:
                    commandCompleteForPatchVerRequest.UserFields.SocVersion = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Display form of the patch version response; the first two bytes identify the response and
    /// are read-only, while product and version values can be edited.
    /// </summary>
    public class PatchVerResponseInfo : PacketInfoBase
    {
        public PatchVerResponseInfo(PatchVerResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Patch Ver Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            PatchVerResponse patchVerResponse = (PatchVerResponse)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Command Response",
                "Response to command request", 8, FormatValue(patchVerResponse.UserFields.CommandResponse, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Response type",
                "PATCH_VER_RESPONSE", 8, FormatValue(patchVerResponse.UserFields.ResponseType, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID",
                "Product ID", 32, FormatValue(patchVerResponse.UserFields.ProductId, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Patch Version",
                "Patch version", 16, FormatValue(patchVerResponse.UserFields.PatchVersion, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("ROM Build Version",
                "ROM Build Version", 16, FormatValue(patchVerResponse.UserFields.RomBuildVersion, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("SOC Version",
                "SOC Version", 32, FormatValue(patchVerResponse.UserFields.SocVersion, 32, false), "", "", "", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PatchVerResponse patchVerResponse = (PatchVerResponse)packet;
            // Indexes 0 to 5 follow the six fields in display order; any index past the last field
            // matches no case and changes nothing.
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field CommandResponse");
                case 1:
                    throw new Exception("Tried to set non-settable field ResponseType");
                case 2:
                    patchVerResponse.UserFields.ProductId = Convert.ToUInt32(value, 16);
                    break;
                case 3:
                    patchVerResponse.UserFields.PatchVersion = Convert.ToUInt32(value, 16);
                    break;
                case 4:
                    patchVerResponse.UserFields.RomBuildVersion = Convert.ToUInt32(value, 16);
                    break;
                case 5:
                    patchVerResponse.UserFields.SocVersion = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Display form of a TLV download request; the data field is one byte per list entry, and its
    /// length is fixed by the packet's list.
    /// </summary>
    public class TlvDownloadRequestInfo : PacketInfoBase
    {
        public TlvDownloadRequestInfo(TlvDownloadRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Tlv Download Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            TlvDownloadRequest tlvDownloadRequest = (TlvDownloadRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "TLV_DOWNLOAD_REQUEST", 8, FormatValue(tlvDownloadRequest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("TLV Segment Length",
                "Length of a TLV segment", 8, FormatValue(tlvDownloadRequest.UserFields.TlvSegmentLength, 8, false), "", "", "F3", true, false, false));
            // The bit width is eight times the number of data bytes, so an empty list shows a
            // zero-width field and a 243-byte list shows 1944 bits.
            fieldInfoList.Add(new PacketFieldInfo("Data",
                "Data value", (tlvDownloadRequest.UserFields.DataList.Count * 8), FormatValue(tlvDownloadRequest.UserFields.DataList, tlvDownloadRequest.UserFields.DataList.Count * 8, false), "", "", "", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TlvDownloadRequest tlvDownloadRequest = (TlvDownloadRequest)packet;
            switch (index)
            {
                case 0:
                    // Sub-opcode identifies this request and stays fixed, so changing it here
                    // would make the packet describe a different command.
                    throw new Exception("Tried to set non-settable field SubOpcode");
                // The segment length is written on its own and is not adjusted to the Data list
                // size; keeping the two consistent is left to whoever edits them.
                case 1:
                    tlvDownloadRequest.UserFields.TlvSegmentLength = Convert.ToUInt32(value, 16);
                    break;
                case 2:
                    // The edit text is padded and checked against the list length first, so the
                    // loop below can take exactly two hex digits per byte; for a three-byte list,
                    // "ABCD" would become "00ABCD" and fill the bytes 0x00, 0xAB, 0xCD in order.
                    value = AddLeadingZerosAndCheckValueStringLength(value, tlvDownloadRequest.UserFields.DataList.Count);
                    int i = 0;
                    // Each pass consumes two characters and writes one list entry, so the list
                    // keeps its length; the edit changes byte values but never adds or drops
                    // bytes.
                    while (value.Length > 0)
                    {
                        string valueString = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        // Each pair is parsed as base 16, so a pair that is not valid hex throws a
                        // FormatException, and bytes written before that pair keep their new
                        // values.
                        tlvDownloadRequest.UserFields.DataList[i] = Convert.ToUInt32(valueString, 16);
                        i += 1;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Command-complete event for a TLV download request; only the command count and status can be
    /// edited.
    /// </summary>
    public class CommandCompleteForTlvDownloadRequestInfo : PacketInfoBase
    {
        public CommandCompleteForTlvDownloadRequestInfo(CommandCompleteForTlvDownloadRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Tlv Download Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForTlvDownloadRequest commandCompleteForTlvDownloadRequest = (CommandCompleteForTlvDownloadRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "", 8, FormatValue(commandCompleteForTlvDownloadRequest.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForTlvDownloadRequest.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForTlvDownloadRequest.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                "TLV Download Response Status Info" + Environment.NewLine + Environment.NewLine + TlvDownloadResponseErrorCodeInfo.TlvDownloadResponseErrorCodeToDescription(), 8, FormatValue(commandCompleteForTlvDownloadRequest.UserFields.Status, 8, false), TlvDownloadResponseErrorCodeInfo.TlvDownloadResponseErrorCodeToString(TlvDownloadResponseErrorCodeInfo.ValueToTlvDownloadResponseErrorCode(commandCompleteForTlvDownloadRequest.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                CommandCompleteForTlvDownloadRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(commandCompleteForTlvDownloadRequest.UserFields.SubOpcode, 8, false), CommandCompleteForTlvDownloadRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForTlvDownloadRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(commandCompleteForTlvDownloadRequest.UserFields.SubOpcode)), "", "", false, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTlvDownloadRequest commandCompleteForTlvDownloadRequest = (CommandCompleteForTlvDownloadRequest)packet;
            switch (index)
            {
                case 0:
                    commandCompleteForTlvDownloadRequest.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1:
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2:
                    commandCompleteForTlvDownloadRequest.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
                case 3:
                    throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }

    /// <summary>
    /// TLV download response; only the status byte can be edited, and it is decoded with the EDL
    /// status names.
    /// </summary>
    public class TlvDownloadResponseInfo : PacketInfoBase
    {
        public TlvDownloadResponseInfo(TlvDownloadResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Tlv Download Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            TlvDownloadResponse tlvDownloadResponse = (TlvDownloadResponse)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Command Response",
                "Response to command request", 8, FormatValue(tlvDownloadResponse.UserFields.CommandResponse, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Response type - Sub-Opcode",
                "Response type - Sub-Opcode", 8, FormatValue(tlvDownloadResponse.UserFields.ResponseTypeSubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                "EDL Status Info" + Environment.NewLine + Environment.NewLine + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(tlvDownloadResponse.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(tlvDownloadResponse.UserFields.Status)), "", "", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TlvDownloadResponse tlvDownloadResponse = (TlvDownloadResponse)packet;
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field CommandResponse");
                case 1:
                    throw new Exception("Tried to set non-settable field ResponseTypeSubOpcode");
                case 2:
                    tlvDownloadResponse.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// EDL patch get-version request, which carries only its fixed sub-opcode.
    /// </summary>
    public class EdlPatchGetverInfo : PacketInfoBase
    {
        public EdlPatchGetverInfo(EdlPatchGetver packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Patch Getver"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPatchGetver edlPatchGetver = (EdlPatchGetver)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_PATCH_GETVER", 8, FormatValue(edlPatchGetver.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
        }

        /// <summary>
        /// With one read-only field, every known index throws and any other index does nothing, so
        /// this method never changes the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }

    /// <summary>
    /// EDL application version response; product ID and build version are 32-bit editable values.
    /// </summary>
    public class EdlAppVerResponseInfo : PacketInfoBase
    {
        public EdlAppVerResponseInfo(EdlAppVerResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl App Ver Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlAppVerResponse edlAppVerResponse = (EdlAppVerResponse)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Vendor Download Response",
                "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(edlAppVerResponse.UserFields.VendorDownloadResponse, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_APP_VER_RESPONSE", 8, FormatValue(edlAppVerResponse.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID",
                "", 32, FormatValue(edlAppVerResponse.UserFields.ProductId, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Build Version",
                "Current build version", 32, FormatValue(edlAppVerResponse.UserFields.BuildVersion, 32, false), "", "", "", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlAppVerResponse edlAppVerResponse = (EdlAppVerResponse)packet;
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field VendorDownloadResponse");
                case 1:
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 2:
                    edlAppVerResponse.UserFields.ProductId = Convert.ToUInt32(value, 16);
                    break;
                case 3:
                    edlAppVerResponse.UserFields.BuildVersion = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// EDL board ID request, which carries only its fixed sub-opcode.
    /// </summary>
    public class EdlGetBoardIdInfo : PacketInfoBase
    {
        public EdlGetBoardIdInfo(EdlGetBoardId packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Get Board Id"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetBoardId edlGetBoardId = (EdlGetBoardId)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                EdlGetBoardId.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(edlGetBoardId.UserFields.SubOpcode, 8, false), EdlGetBoardId.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(EdlGetBoardId.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(edlGetBoardId.UserFields.SubOpcode)), "", "", false, false, false));
        }

        /// <summary>
        /// With only the read-only sub-opcode, every known index throws and any other index leaves
        /// the packet untouched.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }

    /// <summary>
    /// EDL board ID response; the class, sub-opcode and string length are read-only, and only the
    /// board ID can be edited.
    /// </summary>
    public class EdlBoardIdResponseInfo : PacketInfoBase
    {
        public EdlBoardIdResponseInfo(EdlBoardIdResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Board Id Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlBoardIdResponse edlBoardIdResponse = (EdlBoardIdResponse)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Vendor Event Class",
                EdlBoardIdResponse.UserFieldsWrapper.VendorEventClassInfo.VendorEventClassToDescription(), 8, FormatValue(edlBoardIdResponse.UserFields.VendorEventClass, 8, false), EdlBoardIdResponse.UserFieldsWrapper.VendorEventClassInfo.VendorEventClassToString(EdlBoardIdResponse.UserFieldsWrapper.VendorEventClassInfo.ValueToVendorEventClass(edlBoardIdResponse.UserFields.VendorEventClass)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                EdlBoardIdResponse.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(edlBoardIdResponse.UserFields.SubOpcode, 8, false), EdlBoardIdResponse.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(EdlBoardIdResponse.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(edlBoardIdResponse.UserFields.SubOpcode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("String Length",
                EdlBoardIdResponse.UserFieldsWrapper.StringLengthInfo.StringLengthToDescription(), 8, FormatValue(edlBoardIdResponse.UserFields.StringLength, 8, false), EdlBoardIdResponse.UserFieldsWrapper.StringLengthInfo.StringLengthToString(EdlBoardIdResponse.UserFieldsWrapper.StringLengthInfo.ValueToStringLength(edlBoardIdResponse.UserFields.StringLength)), "", "", false, false, false));
            // Board ID is shown as 16 bits, but the parse accepts any uint, so a value wider than
            // four hex digits is stored without being checked against that width.
            fieldInfoList.Add(new PacketFieldInfo("Board ID",
                "", 16, FormatValue(edlBoardIdResponse.UserFields.BoardId, 16, false), "", "", "", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlBoardIdResponse edlBoardIdResponse = (EdlBoardIdResponse)packet;
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field VendorEventClass");
                case 1:
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 2:
                    throw new Exception("Tried to set non-settable field StringLength");
                case 3:
                    edlBoardIdResponse.UserFields.BoardId = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// EDL store-PS request; file type and enable flag can be edited and are decoded to names.
    /// </summary>
    public class EdlStorePsInfo : PacketInfoBase
    {
        public EdlStorePsInfo(EdlStorePs packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Store Ps"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlStorePs edlStorePs = (EdlStorePs)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_STORE_PS", 8, FormatValue(edlStorePs.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            // The hint joins the field label, a blank line and the list of known file types, and
            // the decoded column shows the type name for the current value.
            fieldInfoList.Add(new PacketFieldInfo("File Type",
                "File_Type" + Environment.NewLine + Environment.NewLine + EdlStorePs.UserFieldsWrapper.FileTypeInfo.FileTypeToDescription(), 8, FormatValue(edlStorePs.UserFields.FileType, 8, false), EdlStorePs.UserFieldsWrapper.FileTypeInfo.FileTypeToString(EdlStorePs.UserFieldsWrapper.FileTypeInfo.ValueToFileType(edlStorePs.UserFields.FileType)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Enable",
                "Enable" + Environment.NewLine + Environment.NewLine + EdlStorePs.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(edlStorePs.UserFields.Enable, 8, false), EdlStorePs.UserFieldsWrapper.EnableInfo.EnableToString(EdlStorePs.UserFieldsWrapper.EnableInfo.ValueToEnable(edlStorePs.UserFields.Enable)), "", "", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlStorePs edlStorePs = (EdlStorePs)packet;
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 1:
                    edlStorePs.UserFields.FileType = Convert.ToUInt32(value, 16);
                    break;
                case 2:
                    edlStorePs.UserFields.Enable = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// EDL burn-patch request; the patch address and length can be edited as 32-bit values.
    /// </summary>
    public class EdlBurnPatchRequestInfo : PacketInfoBase
    {
        public EdlBurnPatchRequestInfo(EdlBurnPatchRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Burn Patch Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlBurnPatchRequest edlBurnPatchRequest = (EdlBurnPatchRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_BURN_PATCH_REQUEST", 8, FormatValue(edlBurnPatchRequest.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Address",
                "Patch memory address", 32, FormatValue(edlBurnPatchRequest.UserFields.Address, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Length",
                "Patch length", 32, FormatValue(edlBurnPatchRequest.UserFields.Length, 32, false), "", "", "", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlBurnPatchRequest edlBurnPatchRequest = (EdlBurnPatchRequest)packet;
            switch (index)
            {
                case 0:
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 1:
                    // The address and length are each 32-bit fields, so up to eight hex digits are
                    // accepted; "0001F000" stores 0x1F000, which is 126976.
                    edlBurnPatchRequest.UserFields.Address = Convert.ToUInt32(value, 16);
                    break;
                case 2:
                    edlBurnPatchRequest.UserFields.Length = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }
}
