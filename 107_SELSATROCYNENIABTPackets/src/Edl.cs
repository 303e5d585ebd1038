using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region EdlSetPatchRegionRequest
    /// <summary>
    /// Shows the patch region request as a sub opcode followed by three 32-bit settable values.
    /// </summary>
    public class EdlSetPatchRegionRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the field list at construction, so the list is ready before any edit arrives.
        /// </summary>
        public EdlSetPatchRegionRequestInfo(EdlSetPatchRegionRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Edl Set Patch Region Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the constructor only ever storing an EdlSetPatchRegionRequest;
            // any other packet type here would throw InvalidCastException.
            EdlSetPatchRegionRequest _packet = (EdlSetPatchRegionRequest)this.packet;
            // Clearing first lets this run again after an edit without duplicating entries; the
            // list is rebuilt whole from the packet each time.
            fieldInfoList.Clear();
            // The order of these Add calls sets each field's index, and UpdatePacketFromFieldInfo
            // counts indexes in the same order: Sub OpCode 0, RAM Start 1, Max Length 2, Used
            // Length 3.
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                @"EDL_SET_PATCH_REGION_REQUEST", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // A 32-bit field shown as hex; it is exposed and settable, so index 1 is written back
            // in UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo(
                @"RAM Start", /* name */
                @"The start address of the patch region", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.RamStart, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Max Length", /* name */
                @"Patch max size", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.MaxLength, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Used Length", /* name */
                @"Patch used length", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.UsedLength, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// Writes one edited field, picked by its index in fieldInfoList, back into the packet from
        /// hex text. An index matching no branch falls through and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlSetPatchRegionRequest _packet = (EdlSetPatchRegionRequest)this.packet;
            // Starting at -1 with a pre-increment makes the first test compare against 0, so each
            // branch matches the next list position in turn.
            int i = -1;
            if (index == ++i)
            {
                // Index 0 is the sub opcode, which identifies the request and is never written
                // from text.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++i)
            {
                // The text is parsed as base 16, so "1A2B" becomes 0x1A2B (6699); a leading "0x"
                // is also accepted. Non-hex text throws FormatException and more than 32 bits
                // throws OverflowException, leaving the field unchanged.
                _packet.UserFields.RamStart = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.MaxLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.UsedLength = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
    #endregion


    #region CommandCompleteForEdlSetPatchRegionRequest
    /// <summary>
    /// Shows the completion reply to the patch region request: HCI credit count, the echoed command
    /// opcode, EDL status, sub opcode, product ID and app type.
    /// </summary>
    public class CommandCompleteForEdlSetPatchRegionRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlSetPatchRegionRequestInfo(CommandCompleteForEdlSetPatchRegionRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Complete For Edl Set Patch Region Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        /// <summary>
        /// Field order here fixes the indexes used on write-back: Num HCI Command Packets 0,
        /// Command OpCode 1, Status 2, Sub OpCode 3, Product ID 4, EDL App Type 5.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlSetPatchRegionRequest _packet = (CommandCompleteForEdlSetPatchRegionRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Num HCI Command Packets", /* name */
                @"", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.NumHciCommandPackets, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // The opcode is 16 bits wide, unlike the 8-bit fields around it; its value definition
            // is the name looked up from the raw number.
            fieldInfoList.Add(new PacketFieldInfo(
                @"Command OpCode", /* name */
                CommandOpcodeInfo.CommandOpcodeToDescription(), /* description */
                16, /* Bit Size */
                FormatValue(_packet.UserFields.CommandOpcode, 16, false), /* Value in Hex*/
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_packet.UserFields.CommandOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // The description joins a fixed heading, a blank line, and the full EDL error code
            // list, so the list follows whatever EdlErrorCodeInfo defines.
            fieldInfoList.Add(new PacketFieldInfo(
                @"Status", /* name */
                @"EDL Status Info

" + EdlErrorCodeInfo.EdlErrorCodeToDescription()
, /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.Status, 8, false), /* Value in Hex*/
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(_packet.UserFields.Status)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // The description and value names come from the sub opcode table nested in this
            // reply's own packet type, not from a shared table.
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                CommandCompleteForEdlSetPatchRegionRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                CommandCompleteForEdlSetPatchRegionRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlSetPatchRegionRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(_packet.UserFields.SubOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Product ID", /* name */
                ProductIdInfo.ProductIdToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.ProductId, 8, false), /* Value in Hex*/
                ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(_packet.UserFields.ProductId)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // The app type names come from the table nested in this reply's packet type.
            fieldInfoList.Add(new PacketFieldInfo(
                @"EDL App Type", /* name */
                CommandCompleteForEdlSetPatchRegionRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.EdlAppType, 8, false), /* Value in Hex*/
                CommandCompleteForEdlSetPatchRegionRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlSetPatchRegionRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(_packet.UserFields.EdlAppType)), /* Value Definition */
                @"", /* Guideline Info */
                @"03", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// Indexes must follow the order built in UpdateFieldInfoFromPacket; inserting a field
        /// there without shifting these branches writes text into the wrong member.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlSetPatchRegionRequest _packet = (CommandCompleteForEdlSetPatchRegionRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                // Parsing only checks the 32-bit range, not the 8-bit size shown for this field,
                // so "1FF" is stored as 511.
                _packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 1 is the command opcode; writing it from text always throws here.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 3 is the sub opcode; writing it always throws.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
    #endregion


    #region EdlSetPatchHeaderRequest
    /// <summary>
    /// Shows the patch header request: a sub opcode followed by seven 32-bit settable values
    /// describing the patch.
    /// </summary>
    public class EdlSetPatchHeaderRequestInfo : PacketInfoBase
    {
        public EdlSetPatchHeaderRequestInfo(EdlSetPatchHeaderRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Edl Set Patch Header Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        /// <summary>
        /// Field order fixes write-back indexes: Sub OpCode 0, Product ID 1, Build Version 2, Base
        /// Address 3, Entry Address 4, Length 5, CRC 6, Control bits 7.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            EdlSetPatchHeaderRequest _packet = (EdlSetPatchHeaderRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                @"EDL_SET_PATCH_HEADER_REQUEST", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // This Product ID is 32 bits wide, while the Product ID in the completion replies is 8
            // bits.
            fieldInfoList.Add(new PacketFieldInfo(
                @"Product ID", /* name */
                @"Patch product ID", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.ProductId, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Build Version", /* name */
                @"Patch build version", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.BuildVersion, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Base Address", /* name */
                @"Patch base address", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.BaseAddress, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Entry Address", /* name */
                @"Patch entry address", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.EntryAddress, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Length", /* name */
                @"Patch length", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.Length, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"CRC", /* name */
                @"Patch CRC", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.Crc, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            // Bit 31 and bit 0 carry separate meanings per the description, so the whole 32-bit
            // word is entered as one hex value, for example "80000001" sets both.
            fieldInfoList.Add(new PacketFieldInfo(
                @"Control bits", /* name */
                @"Patch control bits; bit 31 = reset control; bit 0 = 1 apply after reset; bit 0 = 0 apply before reset", /* description */
                32, /* Bit Size */
                FormatValue(_packet.UserFields.ControlBits, 32, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// Each settable branch parses the text as base 16 into a 32-bit value; on a parse failure
        /// the exception leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlSetPatchHeaderRequest _packet = (EdlSetPatchHeaderRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                // Index 0 is the sub opcode and always throws when written.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.BuildVersion = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.BaseAddress = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.EntryAddress = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.Crc = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 7 is the last field; any higher index falls through without effect.
                _packet.UserFields.ControlBits = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
    #endregion


    #region CommandCompleteForEdlSetPatchHeaderRequest
    /// <summary>
    /// Shows the completion reply to the patch header request, with the same six fields and order
    /// as the other EDL completion replies.
    /// </summary>
    public class CommandCompleteForEdlSetPatchHeaderRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlSetPatchHeaderRequestInfo(CommandCompleteForEdlSetPatchHeaderRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Complete For Edl Set Patch Header Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        /// <summary>
        /// Indexes: Num HCI Command Packets 0, Command OpCode 1, Status 2, Sub OpCode 3, Product ID
        /// 4, EDL App Type 5.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlSetPatchHeaderRequest _packet = (CommandCompleteForEdlSetPatchHeaderRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Num HCI Command Packets", /* name */
                @"", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.NumHciCommandPackets, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Command OpCode", /* name */
                CommandOpcodeInfo.CommandOpcodeToDescription(), /* description */
                16, /* Bit Size */
                FormatValue(_packet.UserFields.CommandOpcode, 16, false), /* Value in Hex*/
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_packet.UserFields.CommandOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Status", /* name */
                @"EDL Status Info

" + EdlErrorCodeInfo.EdlErrorCodeToDescription()
, /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.Status, 8, false), /* Value in Hex*/
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(_packet.UserFields.Status)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                CommandCompleteForEdlSetPatchHeaderRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                CommandCompleteForEdlSetPatchHeaderRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlSetPatchHeaderRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(_packet.UserFields.SubOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Product ID", /* name */
                ProductIdInfo.ProductIdToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.ProductId, 8, false), /* Value in Hex*/
                ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(_packet.UserFields.ProductId)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"EDL App Type", /* name */
                CommandCompleteForEdlSetPatchHeaderRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.EdlAppType, 8, false), /* Value in Hex*/
                CommandCompleteForEdlSetPatchHeaderRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlSetPatchHeaderRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(_packet.UserFields.EdlAppType)), /* Value Definition */
                @"", /* Guideline Info */
                @"03", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// The branch order must stay in step with the Add order above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlSetPatchHeaderRequest _packet = (CommandCompleteForEdlSetPatchHeaderRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                _packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
    #endregion


    #region EdlPatchAttachRequest
    /// <summary>
    /// The patch attach request carries only its sub opcode, so no field of it can be set from
    /// text.
    /// </summary>
    public class EdlPatchAttachRequestInfo : PacketInfoBase
    {
        public EdlPatchAttachRequestInfo(EdlPatchAttachRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Edl Patch Attach Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPatchAttachRequest _packet = (EdlPatchAttachRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                @"EDL_PATCH_ATTACH_REQUEST", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// The only index, 0, always throws; every other index falls through without change.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPatchAttachRequest _packet = (EdlPatchAttachRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
    #endregion


    #region CommandCompleteForEdlPatchAttachRequest
    /// <summary>
    /// Shows the completion reply to the patch attach request, laid out like the other EDL
    /// completion replies.
    /// </summary>
    public class CommandCompleteForEdlPatchAttachRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlPatchAttachRequestInfo(CommandCompleteForEdlPatchAttachRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Complete For Edl Patch Attach Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        /// <summary>
        /// Indexes: Num HCI Command Packets 0, Command OpCode 1, Status 2, Sub OpCode 3, Product ID
        /// 4, EDL App Type 5.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlPatchAttachRequest _packet = (CommandCompleteForEdlPatchAttachRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Num HCI Command Packets", /* name */
                @"", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.NumHciCommandPackets, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Command OpCode", /* name */
                CommandOpcodeInfo.CommandOpcodeToDescription(), /* description */
                16, /* Bit Size */
                FormatValue(_packet.UserFields.CommandOpcode, 16, false), /* Value in Hex*/
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_packet.UserFields.CommandOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Status", /* name */
                @"EDL Status Info

" + EdlErrorCodeInfo.EdlErrorCodeToDescription()
, /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.Status, 8, false), /* Value in Hex*/
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(_packet.UserFields.Status)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                CommandCompleteForEdlPatchAttachRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                CommandCompleteForEdlPatchAttachRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlPatchAttachRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(_packet.UserFields.SubOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Product ID", /* name */
                ProductIdInfo.ProductIdToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.ProductId, 8, false), /* Value in Hex*/
                ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(_packet.UserFields.ProductId)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"EDL App Type", /* name */
                CommandCompleteForEdlPatchAttachRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.EdlAppType, 8, false), /* Value in Hex*/
                CommandCompleteForEdlPatchAttachRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlPatchAttachRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(_packet.UserFields.EdlAppType)), /* Value Definition */
                @"", /* Guideline Info */
                @"03", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// The branch order must stay in step with the Add order above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlPatchAttachRequest _packet = (CommandCompleteForEdlPatchAttachRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                _packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
    #endregion


    #region EdlPatchDetachRequest
    /// <summary>
    /// The patch detach request carries only its sub opcode, so no field of it can be set from
    /// text.
    /// </summary>
    public class EdlPatchDetachRequestInfo : PacketInfoBase
    {
        public EdlPatchDetachRequestInfo(EdlPatchDetachRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Edl Patch Detach Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPatchDetachRequest _packet = (EdlPatchDetachRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                @"EDL_PATCH_DETACH_REQUEST", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// The only index, 0, always throws; other indexes change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPatchDetachRequest _packet = (EdlPatchDetachRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
    #endregion


    #region CommandCompleteForEdlPatchDetachRequest
    /// <summary>
    /// Shows the completion reply to the patch detach request, laid out like the other EDL
    /// completion replies.
    /// </summary>
    public class CommandCompleteForEdlPatchDetachRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlPatchDetachRequestInfo(CommandCompleteForEdlPatchDetachRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Complete For Edl Patch Detach Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        /// <summary>
        /// Indexes: Num HCI Command Packets 0, Command OpCode 1, Status 2, Sub OpCode 3, Product ID
        /// 4, EDL App Type 5.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlPatchDetachRequest _packet = (CommandCompleteForEdlPatchDetachRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Num HCI Command Packets", /* name */
                @"", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.NumHciCommandPackets, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Command OpCode", /* name */
                CommandOpcodeInfo.CommandOpcodeToDescription(), /* description */
                16, /* Bit Size */
                FormatValue(_packet.UserFields.CommandOpcode, 16, false), /* Value in Hex*/
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_packet.UserFields.CommandOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                true, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Status", /* name */
                @"EDL Status Info

" + EdlErrorCodeInfo.EdlErrorCodeToDescription()
, /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.Status, 8, false), /* Value in Hex*/
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(_packet.UserFields.Status)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                CommandCompleteForEdlPatchDetachRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                CommandCompleteForEdlPatchDetachRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlPatchDetachRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(_packet.UserFields.SubOpcode)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"Product ID", /* name */
                ProductIdInfo.ProductIdToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.ProductId, 8, false), /* Value in Hex*/
                ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(_packet.UserFields.ProductId)), /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
            fieldInfoList.Add(new PacketFieldInfo(
                @"EDL App Type", /* name */
                CommandCompleteForEdlPatchDetachRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.EdlAppType, 8, false), /* Value in Hex*/
                CommandCompleteForEdlPatchDetachRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlPatchDetachRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(_packet.UserFields.EdlAppType)), /* Value Definition */
                @"", /* Guideline Info */
                @"03", /* Note */
                true, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// The branch order must stay in step with the Add order above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlPatchDetachRequest _packet = (CommandCompleteForEdlPatchDetachRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                _packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++i)
            {
                _packet.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                _packet.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
    #endregion


    #region PatchVerRequest
    /// <summary>
    /// The patch version request carries only its sub opcode, so there is nothing to edit.
    /// </summary>
    public class PatchVerRequestInfo : PacketInfoBase
    {
        public PatchVerRequestInfo(PatchVerRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Patch Ver Request"; }
        }
        public override string DisplayGroup
        {
            get { return @"Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            PatchVerRequest _packet = (PatchVerRequest)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                @"Sub OpCode", /* name */
                @"PATCH_VER_REQUEST", /* description */
                8, /* Bit Size */
                FormatValue(_packet.UserFields.SubOpcode, 8, false), /* Value in Hex*/
                @"", /* Value Definition */
                @"", /* Guideline Info */
                @"", /* Note */
                false, /* exposed */
                false, /* settable */
                false, /* hidden */
                DataEntryMode.Dropdown /* Data Entry*/
                ));
        }
        /// <summary>
        /// Index 0 always throws; any other index falls through without change.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            PatchVerRequest _packet = (PatchVerRequest)this.packet;
            int i = -1;
            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
    #endregion
}
