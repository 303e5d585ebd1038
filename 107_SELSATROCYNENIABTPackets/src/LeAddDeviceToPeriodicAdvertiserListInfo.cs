/*
 * Presents LE controller commands for the periodic advertiser list, transmit power and RF path
 * compensation, with their Command Complete replies, as editable field lists. Each class wraps one
 * packet object, and its constructor fills fieldInfoList from that packet's UserFields straight
 * away. UpdateFieldInfoFromPacket turns each member into a PacketFieldInfo row carrying a name, a
 * description, a bit width, hex text, decoded text and optional bounds. UpdatePacketFromFieldInfo
 * goes the other way, parsing a hex string into the member at a given row position. Both methods
 * of a class rely on one shared field order, so row 0 in the list is always the first test in the
 * setter.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field view of the add-device command: address type, 48-bit address and SID, in that order in
    /// both the list builder and the setter.
    /// </summary>
    public class LeAddDeviceToPeriodicAdvertiserListInfo : PacketInfoBase
    {
        /// <summary>
        /// The base constructor keeps the packet that the casts below read. Filling the list here
        /// means a new instance can be shown without any further call.
        /// </summary>
        public LeAddDeviceToPeriodicAdvertiserListInfo(LeAddDeviceToPeriodicAdvertiserList packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Add Device To Periodic Advertiser List";
            }
        }

        /// <summary>
        /// Every class in this file returns this same group, so all of them are gathered together
        /// wherever grouping is used.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast cannot fail for a packet given through the constructor, because the
            // constructor accepts only this packet type.
            LeAddDeviceToPeriodicAdvertiserList packetObj = (LeAddDeviceToPeriodicAdvertiserList)packet;
    
            // Clearing first makes the rebuild repeatable; without it, every call would append
            // three more rows after the old ones and shift nothing back into place.
            fieldInfoList.Clear();

            // The raw type is formatted as 8-bit hex and also passed through PeerAddressTypeInfo
            // for readable text. The two empty strings after it mean no bounds are given. The
            // first flag is true here, as it is for every row whose index the setter accepts.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Advertiser_Address_Type", PeerAddressTypeInfo.PeerAddressTypeToDescription(),  8, FormatValue(packetObj.UserFields.AdvertiserAddressType, 8, false), PeerAddressTypeInfo.PeerAddressTypeToString(PeerAddressTypeInfo.ValueToPeerAddressType(packetObj.UserFields.AdvertiserAddressType)), "", "", true, false));
            // The address is 48 bits wide but held in a 64-bit member. The second flag is true,
            // and in this file that holds for every row wider than 8 bits and for no 8-bit row.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Advertiser_Address", "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the advertiser.",  48, FormatValue(packetObj.UserFields.AdvertiserAddress, 48, false), "", "", "", true, true));
            // The bounds are hex strings, so "00" to "0F" gives the SID a range of 0 to 15.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Advertising_SID", "Advertising SID subfield in the ADI field used to identify the Periodic Advertising",  8, FormatValue(packetObj.UserFields.AdvertisingSid, 8, false), "", "00", "0F", true, false));
        }

        /// <summary>
        /// Maps a row position back to a UserFields member. i starts at -1 and each test
        /// pre-increments it, so the tests compare index with 0, 1 and 2 in list order. An index
        /// past the last test matches nothing and returns without changing the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeAddDeviceToPeriodicAdvertiserList packetObj = (LeAddDeviceToPeriodicAdvertiserList)packet;
            int i = -1;

            // Convert.ToUInt32 with base 16 reads the text as hex, so "1F" gives 31. Non-hex text
            // throws FormatException, and a value over 32 bits throws OverflowException, before
            // the member is written.
            if (index == ++i) { packetObj.UserFields.AdvertiserAddressType = Convert.ToUInt32(value, 16); return;}
            // ToUInt64 is needed here because 48 bits does not fit in 32; "A1B2C3D4E5F6" fits
            // easily in 64 bits.
            if (index == ++i) { packetObj.UserFields.AdvertiserAddress = Convert.ToUInt64(value, 16); return;}
            // The parsed value is stored as it is; the "00" to "0F" bounds appear only in the row
            // built above, so "1F" would store 31.
            if (index == ++i) { packetObj.UserFields.AdvertisingSid = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// Field view of the Command Complete reply to the add command: packet count, opcode and
    /// status, in that order.
    /// </summary>
    public class CommandCompleteForLeAddDeviceToPeriodicAdvertiserListInfo : PacketInfoBase
    {
        /// <summary>
        /// Built the same way as the command classes: the packet is passed to the base, and the
        /// three rows exist as soon as the constructor returns.
        /// </summary>
        public CommandCompleteForLeAddDeviceToPeriodicAdvertiserListInfo(CommandCompleteForLeAddDeviceToPeriodicAdvertiserList packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Command Complete For Le Add Device To Periodic Advertiser List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor takes only this reply type, so the cast matches the stored packet.
            CommandCompleteForLeAddDeviceToPeriodicAdvertiserList packetObj = (CommandCompleteForLeAddDeviceToPeriodicAdvertiserList)packet;
    
            // Cleared before rebuilding so that repeated calls keep exactly three rows.
            fieldInfoList.Clear();

            // No description and no decoder are given, so the count is shown only as 8-bit hex.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "",  8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // The opcode is 16 bits and decoded through CommandOpcodeInfo. Its first flag is
            // false, the only such row in the class, and the setter throws at this row's index.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),  16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            // Status is decoded through ErrorCodeInfo, so the raw code appears next to readable
            // text.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),  8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false));
        }

        /// <summary>
        /// Index 0 and index 2 store parsed hex, index 1 throws, and any other index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeAddDeviceToPeriodicAdvertiserList packetObj = (CommandCompleteForLeAddDeviceToPeriodicAdvertiserList)packet;
            int i = -1;

            // Parsed as hex like every other setter in this file: "01" stores 1.
            if (index == ++i) { packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // Nothing is written before the throw, so a rejected opcode edit leaves the packet
            // unchanged. Any caller that lets users edit every row has to expect this exception.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            // Status is the third row, so it is reached only when index is 2.
            if (index == ++i) { packetObj.UserFields.Status = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// Uses the same three rows, order, bounds and flags as the add command. The two classes do not
    /// share code, so a layout change has to be made in both.
    /// </summary>
    public class LeRemoveDeviceFromPeriodicAdvertiserListInfo : PacketInfoBase
    {
        public LeRemoveDeviceFromPeriodicAdvertiserListInfo(LeRemoveDeviceFromPeriodicAdvertiserList packet): base(packet)
        {
            // Fills the rows from the packet at construction, as every class in this file does.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Remove Device From Periodic Advertiser List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // Safe by construction: only this packet type reaches the base through the
            // constructor.
            LeRemoveDeviceFromPeriodicAdvertiserList packetObj = (LeRemoveDeviceFromPeriodicAdvertiserList)packet;
    
            // Without this, each refresh would grow the list by three rows.
            fieldInfoList.Clear();

            // The address type row is decoded through PeerAddressTypeInfo, just as in the add
            // command.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Advertiser_Address_Type", PeerAddressTypeInfo.PeerAddressTypeToDescription(),  8, FormatValue(packetObj.UserFields.AdvertiserAddressType, 8, false), PeerAddressTypeInfo.PeerAddressTypeToString(PeerAddressTypeInfo.ValueToPeerAddressType(packetObj.UserFields.AdvertiserAddressType)), "", "", true, false));
            // Shown as 48-bit hex even though the member is 64 bits wide.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Advertiser_Address", "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the advertiser.",  48, FormatValue(packetObj.UserFields.AdvertiserAddress, 48, false), "", "", "", true, true));
            // Same 0 to 15 bounds for the SID as in the add command.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Advertising_SID", "Advertising SID subfield in the ADI field used to identify the Periodic Advertising",  8, FormatValue(packetObj.UserFields.AdvertisingSid, 8, false), "", "00", "0F", true, false));
        }

        /// <summary>
        /// Positions 0, 1 and 2 match the three rows above; any other index leaves the packet
        /// untouched.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRemoveDeviceFromPeriodicAdvertiserList packetObj = (LeRemoveDeviceFromPeriodicAdvertiserList)packet;
            int i = -1;

            // Hex text such as "01" stores 1 in the address type member.
            if (index == ++i) { packetObj.UserFields.AdvertiserAddressType = Convert.ToUInt32(value, 16); return;}
            // The 64-bit parse covers the full 48-bit address.
            if (index == ++i) { packetObj.UserFields.AdvertiserAddress = Convert.ToUInt64(value, 16); return;}
            // Stored as parsed; the SID bounds are not applied here.
            if (index == ++i) { packetObj.UserFields.AdvertisingSid = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// Reply to the remove command, with the same count, opcode and status layout as the add reply.
    /// </summary>
    public class CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserListInfo : PacketInfoBase
    {
        public CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserListInfo(CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserList packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Command Complete For Le Remove Device From Periodic Advertiser List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast matches the type the constructor accepted.
            CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserList packetObj = (CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserList)packet;
    
            // Keeps the list at exactly three rows across refreshes.
            fieldInfoList.Clear();

            // Shown only as 8-bit hex; no decoder is attached to the count.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "",  8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // The first flag is false here to match the throw at index 1 below.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),  16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            // The status row is decoded through ErrorCodeInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),  8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false));
        }

        /// <summary>
        /// Same index map as the add reply: 0 is the count, 1 throws, and 2 is the status.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserList packetObj = (CommandCompleteForLeRemoveDeviceFromPeriodicAdvertiserList)packet;
            int i = -1;

            if (index == ++i) { packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // The opcode cannot be changed through this path; the exception leaves every member as
            // it was.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { packetObj.UserFields.Status = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// The clear command carries no parameters, so its view has no rows.
    /// </summary>
    public class LeClearPeriodicAdvertiserListInfo : PacketInfoBase
    {
        public LeClearPeriodicAdvertiserListInfo(LeClearPeriodicAdvertiserList packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Clear Periodic Advertiser List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast is kept even though no member is read from the packet.
            LeClearPeriodicAdvertiserList packetObj = (LeClearPeriodicAdvertiserList)packet;
    
            // Still cleared, so the list is left empty after every call.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// With no rows, every index is ignored and the packet never changes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Reply to the clear command, using the same three-row layout as the other replies.
    /// </summary>
    public class CommandCompleteForLeClearPeriodicAdvertiserListInfo : PacketInfoBase
    {
        public CommandCompleteForLeClearPeriodicAdvertiserListInfo(CommandCompleteForLeClearPeriodicAdvertiserList packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Command Complete For Le Clear Periodic Advertiser List";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor's parameter type guarantees this cast.
            CommandCompleteForLeClearPeriodicAdvertiserList packetObj = (CommandCompleteForLeClearPeriodicAdvertiserList)packet;
    
            // Prevents duplicate rows when the view is refreshed.
            fieldInfoList.Clear();

            // Shown as 8-bit hex, with no decoded text.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "",  8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // This is the only row in the class with a false first flag.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),  16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            // The status row is decoded through ErrorCodeInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),  8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false));
        }

        /// <summary>
        /// Index 0 writes the count, index 1 throws and index 2 writes the status.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeClearPeriodicAdvertiserList packetObj = (CommandCompleteForLeClearPeriodicAdvertiserList)packet;
            int i = -1;

            if (index == ++i) { packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // Throws before any write, so the packet keeps its opcode.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { packetObj.UserFields.Status = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// The list-size read has no parameters, so its view is empty, just like the clear command's.
    /// </summary>
    public class LeReadPeriodicAdvertiserListSizeInfo : PacketInfoBase
    {
        public LeReadPeriodicAdvertiserListSizeInfo(LeReadPeriodicAdvertiserListSize packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Read Periodic Advertiser List Size";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadPeriodicAdvertiserListSize packetObj = (LeReadPeriodicAdvertiserListSize)packet;
    
            // Leaves the list empty after any call.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// No rows, so no index changes the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Reply to the list-size read: the usual three rows plus the list size as a fourth.
    /// </summary>
    public class CommandCompleteForLeReadPeriodicAdvertiserListSizeInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadPeriodicAdvertiserListSizeInfo(CommandCompleteForLeReadPeriodicAdvertiserListSize packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Command Complete For Le Read Periodic Advertiser List Size";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // Matches the type passed to the constructor.
            CommandCompleteForLeReadPeriodicAdvertiserListSize packetObj = (CommandCompleteForLeReadPeriodicAdvertiserListSize)packet;
    
            // Keeps four rows per rebuild rather than adding another four each time.
            fieldInfoList.Clear();

            // The count is shown as raw 8-bit hex.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "",  8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // Marked non-settable with a false first flag; the setter throws for index 1.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),  16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            // The status is decoded through ErrorCodeInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),  8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false));
            // The bounds "01" to "FF" exclude zero and allow up to 255 entries. As elsewhere, only
            // this row carries them.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Periodic_Advertiser_List_Size", "Total number of Periodic Advertiser list entries that can be stored in the Controller.",  8, FormatValue(packetObj.UserFields.PeriodicAdvertiserListSize, 8, false), "", "01", "FF", true, false));
        }

        /// <summary>
        /// Four tests in row order: count, opcode (which throws), status and list size.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadPeriodicAdvertiserListSize packetObj = (CommandCompleteForLeReadPeriodicAdvertiserListSize)packet;
            int i = -1;

            if (index == ++i) { packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // Rejects an opcode edit before touching any member.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { packetObj.UserFields.Status = Convert.ToUInt32(value, 16); return;}
            // The fourth test is reached only when index is 3. "00" would parse and be stored even
            // though it is below the row's minimum.
            if (index == ++i) { packetObj.UserFields.PeriodicAdvertiserListSize = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// The transmit-power read has no parameters, so its view is empty.
    /// </summary>
    public class LeReadTransmitPowerInfo : PacketInfoBase
    {
        public LeReadTransmitPowerInfo(LeReadTransmitPower packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Read Transmit Power";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadTransmitPower packetObj = (LeReadTransmitPower)packet;
    
            // The list stays empty after every call.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// No rows, so every index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Reply to the transmit-power read: the usual three rows plus minimum and maximum power.
    /// </summary>
    public class CommandCompleteForLeReadTransmitPowerInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadTransmitPowerInfo(CommandCompleteForLeReadTransmitPower packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Command Complete For Le Read Transmit Power";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // Only this reply type can reach the base through the constructor.
            CommandCompleteForLeReadTransmitPower packetObj = (CommandCompleteForLeReadTransmitPower)packet;
    
            // Keeps exactly five rows across refreshes.
            fieldInfoList.Clear();

            // The count is shown only as 8-bit hex.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "",  8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // The opcode row carries a false first flag to match the throw in the setter.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),  16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            // The status row is decoded through ErrorCodeInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),  8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false));
            // The description calls the value a signed octet, but it is formatted as 8-bit hex
            // from an unsigned member. So −10 dBm appears as F6, because 256 − 10 = 246 = 0xF6.
            // AdvertisingTxPowerInfo supplies the decoded text.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Min_Tx_Power", "Size: 1 Octet (signed integer), Range: -127 ≤ N ≤ +126, Units: dBm\r\n\r\n" + AdvertisingTxPowerInfo.AdvertisingTxPowerToDescription(),  8, FormatValue(packetObj.UserFields.MinTxPower, 8, false), AdvertisingTxPowerInfo.AdvertisingTxPowerToString(AdvertisingTxPowerInfo.ValueToAdvertisingTxPower(packetObj.UserFields.MinTxPower)), "", "", true, false));
            // Same format and decoder as the minimum; the two rows differ only in name and source
            // member.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Max_Tx_Power", "Size: 1 Octet (signed integer), Range: -127 ≤ N ≤ +126, Units: dBm\r\n\r\n" + AdvertisingTxPowerInfo.AdvertisingTxPowerToDescription(),  8, FormatValue(packetObj.UserFields.MaxTxPower, 8, false), AdvertisingTxPowerInfo.AdvertisingTxPowerToString(AdvertisingTxPowerInfo.ValueToAdvertisingTxPower(packetObj.UserFields.MaxTxPower)), "", "", true, false));
        }

        /// <summary>
        /// Five tests in row order. Indexes 3 and 4 write the power limits, and an index of 5 or
        /// more does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadTransmitPower packetObj = (CommandCompleteForLeReadTransmitPower)packet;
            int i = -1;

            if (index == ++i) { packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // The opcode edit is refused, and no member is changed.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { packetObj.UserFields.Status = Convert.ToUInt32(value, 16); return;}
            // Entering "F6" stores 246. The member holds the raw octet, and the signed reading
            // comes only from the two's-complement convention in the row description.
            if (index == ++i) { packetObj.UserFields.MinTxPower = Convert.ToUInt32(value, 16); return;}
            // Parsed the same way as the minimum, so "7E" stores 126.
            if (index == ++i) { packetObj.UserFields.MaxTxPower = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// The RF path read has no parameters, so its view is empty.
    /// </summary>
    public class LeReadRfPathCompensationInfo : PacketInfoBase
    {
        public LeReadRfPathCompensationInfo(LeReadRfPathCompensation packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Read Rf Path Compensation";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadRfPathCompensation packetObj = (LeReadRfPathCompensation)packet;
    
            // Leaves the list empty after any call.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// No rows, so the packet is never changed here.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Reply to the RF path read: the usual three rows plus the transmit and receive compensation
    /// values.
    /// </summary>
    public class CommandCompleteForLeReadRfPathCompensationInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadRfPathCompensationInfo(CommandCompleteForLeReadRfPathCompensation packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Command Complete For Le Read Rf Path Compensation";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast matches the type the constructor accepted.
            CommandCompleteForLeReadRfPathCompensation packetObj = (CommandCompleteForLeReadRfPathCompensation)packet;
    
            // Keeps five rows per rebuild.
            fieldInfoList.Clear();

            // The count is shown only as 8-bit hex.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "",  8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // The opcode row is the only one here marked with a false first flag.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),  16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            // The status row is decoded through ErrorCodeInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),  8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false));
            // These are 16-bit signed values in 0.1 dB steps. 0xFB00 is 64256, and 64256 − 65536 =
            // −1280, which is −128.0 dB; 0x0500 is 1280, which is 128.0 dB. RfPathCompensationInfo
            // gives the decoded text.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RF_Tx_Path_Compensation_Value", "Size: 2 Octets (signed integer), Range: -128.0 dB (0xFB00) ≤ N ≤ 128.0 dB (0x0500), Units: 0.1 dB\r\n\r\n" + RfPathCompensationInfo.RfPathCompensationToDescription(),  16, FormatValue(packetObj.UserFields.RfTxPathCompensationValue, 16, false), RfPathCompensationInfo.RfPathCompensationToString(RfPathCompensationInfo.ValueToRfPathCompensation(packetObj.UserFields.RfTxPathCompensationValue)), "", "", true, true));
            // Same width, description and decoder as the transmit value; only the source member
            // differs.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RF_Rx_Path_Compensation_Value", "Size: 2 Octets (signed integer), Range: -128.0 dB (0xFB00) ≤ N ≤ 128.0 dB (0x0500), Units: 0.1 dB\r\n\r\n" + RfPathCompensationInfo.RfPathCompensationToDescription(),  16, FormatValue(packetObj.UserFields.RfRxPathCompensationValue, 16, false), RfPathCompensationInfo.RfPathCompensationToString(RfPathCompensationInfo.ValueToRfPathCompensation(packetObj.UserFields.RfRxPathCompensationValue)), "", "", true, true));
        }

        /// <summary>
        /// Indexes 3 and 4 write the transmit and receive values; index 1 throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadRfPathCompensation packetObj = (CommandCompleteForLeReadRfPathCompensation)packet;
            int i = -1;

            if (index == ++i) { packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // Nothing is written before this throw.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { packetObj.UserFields.Status = Convert.ToUInt32(value, 16); return;}
            // "FB00" becomes 64256 in the 32-bit member. There is no sign extension, so the stored
            // number is the raw 16-bit pattern.
            if (index == ++i) { packetObj.UserFields.RfTxPathCompensationValue = Convert.ToUInt32(value, 16); return;}
            // Parsed the same way as the transmit value, so "0500" stores 1280.
            if (index == ++i) { packetObj.UserFields.RfRxPathCompensationValue = Convert.ToUInt32(value, 16); return;}
        }
    }

    /// <summary>
    /// The write command carries the same two compensation values as the read reply, but with no
    /// count, opcode or status rows before them.
    /// </summary>
    public class LeWriteRfPathCompensationInfo : PacketInfoBase
    {
        public LeWriteRfPathCompensationInfo(LeWriteRfPathCompensation packet): base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
               return "Le Write Rf Path Compensation";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // Only this packet type reaches the base through the constructor.
            LeWriteRfPathCompensation packetObj = (LeWriteRfPathCompensation)packet;
    
            // Keeps exactly two rows across refreshes.
            fieldInfoList.Clear();

            // The same format as in the read reply: 16-bit hex decoded through
            // RfPathCompensationInfo. Both flags are true here.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RF_Tx_Path_Compensation_Value", "Size: 2 Octets (signed integer), Range: -128.0 dB (0xFB00) ≤ N ≤ 128.0 dB (0x0500), Units: 0.1 dB\r\n\r\n" + RfPathCompensationInfo.RfPathCompensationToDescription(),  16, FormatValue(packetObj.UserFields.RfTxPathCompensationValue, 16, false), RfPathCompensationInfo.RfPathCompensationToString(RfPathCompensationInfo.ValueToRfPathCompensation(packetObj.UserFields.RfTxPathCompensationValue)), "", "", true, true));
            // The receive value comes second, so the setter expects it at index 1.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RF_Rx_Path_Compensation_Value", "Size: 2 Octets (signed integer), Range: -128.0 dB (0xFB00) ≤ N ≤ 128.0 dB (0x0500), Units: 0.1 dB\r\n\r\n" + RfPathCompensationInfo.RfPathCompensationToDescription(),  16, FormatValue(packetObj.UserFields.RfRxPathCompensationValue, 16, false), RfPathCompensationInfo.RfPathCompensationToString(RfPathCompensationInfo.ValueToRfPathCompensation(packetObj.UserFields.RfRxPathCompensationValue)), "", "", true, true));
        }

        /// <summary>
        /// Only two tests, so index 0 is transmit, index 1 is receive, and anything else changes
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeWriteRfPathCompensation packetObj = (LeWriteRfPathCompensation)packet;
            int i = -1;

            // Hex text such as "FB00" stores 64256, which under the 16-bit signed reading means
            // −128.0 dB.
            if (index == ++i) { packetObj.UserFields.RfTxPathCompensationValue = Convert.ToUInt32(value, 16); return;}
            // Parsed like the transmit value. Text over 32 bits throws OverflowException before
            // the member is written.
            if (index == ++i) { packetObj.UserFields.RfRxPathCompensationValue = Convert.ToUInt32(value, 16); return;}
        }
    }

}
