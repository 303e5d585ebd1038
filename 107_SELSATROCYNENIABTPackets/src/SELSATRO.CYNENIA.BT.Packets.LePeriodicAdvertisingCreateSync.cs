/*
 * Adapts the LE Periodic Advertising Create Sync command and its Command Status reply to the
 * framework's editable field list, with one info class for each packet type. Each class casts the
 * wrapped packet to its own type and rebuilds fieldInfoList from the packet's UserFields in a
 * fixed order. It also writes a hex string typed for one row back into the matching UserFields
 * member, chosen by that row's position. The constructor fills the list once.
 * UpdatePacketFromFieldInfo never touches the list, so a caller that edits a value must call
 * UpdateFieldInfoFromPacket again to see the new hex and decoded text.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region LePeriodicAdvertisingCreateSyncInfo

    /// <summary>
    /// Field view for the command itself, with seven rows. Every row can be written back and none
    /// of the write branches throws.
    /// </summary>
    public class LePeriodicAdvertisingCreateSyncInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the rows straight away, so fieldInfoList is populated as soon as the object
        /// exists.
        /// </summary>
        public LePeriodicAdvertisingCreateSyncInfo(LePeriodicAdvertisingCreateSync packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Periodic Advertising Create Sync"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        /// <summary>
        /// The position of each Add below is the index that UpdatePacketFromFieldInfo uses. If
        /// these lines are reordered without reordering the branches there, edits go into the wrong
        /// member.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LePeriodicAdvertisingCreateSync packetAsLocalType = (LePeriodicAdvertisingCreateSync)packet;

            // Clearing first stops repeated calls from appending a second copy of every row.
            fieldInfoList.Clear();

            // The raw Option value is shown as two hex digits and also passed through
            // ValueToOption and OptionToString, so the row carries both the number and its decoded
            // name.
            fieldInfoList.Add(new PacketFieldInfo("Option", LePeriodicAdvertisingCreateSync.UserFieldsWrapper.OptionInfo.OptionToDescription(), 8, FormatValue(packetAsLocalType.UserFields.Option, 8, false), LePeriodicAdvertisingCreateSync.UserFieldsWrapper.OptionInfo.OptionToString(LePeriodicAdvertisingCreateSync.UserFieldsWrapper.OptionInfo.ValueToOption(packetAsLocalType.UserFields.Option)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_SID", "Advertising SID subfield in the ADI field used to identify the Periodic Advertising", 8, FormatValue(packetAsLocalType.UserFields.AdvertisingSid, 8, false), "", "00", "0F"));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Address_Type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.AdvertisingAddressType, 8, false), DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(packetAsLocalType.UserFields.AdvertisingAddressType)), "", ""));
            // The address is 48 bits wide, which does not fit a uint, so the write-back branch for
            // this row parses it with Convert.ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Advertiser_Address", "Public Device Address, Random Device Address, Public Identity Address, or Random (static) Identity Address of the advertiser.", 48, FormatValue(packetAsLocalType.UserFields.AdvertiserAddress, 48, false), "", "", "", true, true));
            // The strings 0000 and 01F3 match the Skip range. 0x01F3 is 499 events.
            fieldInfoList.Add(new PacketFieldInfo("Skip", "The number of periodic advertising events that can be skipped after a successful receive", 16, FormatValue(packetAsLocalType.UserFields.Skip, 16, false), "", "0000", "01F3", true, true));
            // Sync_Timeout counts 10 ms units. 0x000A gives 100 ms, and 0x4000, which is 16384,
            // gives 163840 ms. The SupervisionTimeout helpers supply the extra description and the
            // decoded text.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Timeout", "Synchronization timeout for the periodic advertising. Range: 0x000A to 0x4000, Time = N*10 ms, Time Range: 100 ms to 163.84 s\r\n\r\n" + SupervisionTimeoutInfo.SupervisionTimeoutToDescription(),
                16, FormatValue(packetAsLocalType.UserFields.SyncTimeout, 16, false), SupervisionTimeoutInfo.SupervisionTimeoutToString(SupervisionTimeoutInfo.ValueToSupervisionTimeout(packetAsLocalType.UserFields.SyncTimeout)), "000A", "4000", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type", LePeriodicAdvertisingCreateSync.UserFieldsWrapper.SupplementalTypeInfo.SupplementalTypeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.SupplementalType, 8, false), LePeriodicAdvertisingCreateSync.UserFieldsWrapper.SupplementalTypeInfo.SupplementalTypeToString(LePeriodicAdvertisingCreateSync.UserFieldsWrapper.SupplementalTypeInfo.ValueToSupplementalType(packetAsLocalType.UserFields.SupplementalType)), "", ""));

        }

        /// <summary>
        /// Parses value as hexadecimal and stores it in the UserFields member whose row sits at
        /// position index in fieldInfoList. An index past the last row matches no branch and
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeriodicAdvertisingCreateSync packetAsLocalType = (LePeriodicAdvertisingCreateSync)packet;

            // Starting at -1 and pre-incrementing in each test makes the branches compare against
            // 0, 1, 2 and so on in order. For example, index 3 reaches the fourth branch,
            // AdvertiserAddress.
            int i = -1;
            if (index == ++i)
            {
                // Convert.ToUInt32 with base 16 throws FormatException for non-hex text and
                // OverflowException above 32 bits, and either way the packet is left unchanged. It
                // returns 511 for "1FF", and this method applies no 8-bit limit before assigning
                // it.
                packetAsLocalType.UserFields.Option = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertisingSid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertisingAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.AdvertiserAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.Skip = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.SyncTimeout = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.SupplementalType = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region CommandStatusForLePeriodicAdvertisingCreateSyncInfo

    /// <summary>
    /// Field view for the Command Status event that answers the Create Sync command. Its Command
    /// OpCode row cannot be written back.
    /// </summary>
    public class CommandStatusForLePeriodicAdvertisingCreateSyncInfo : PacketInfoBase
    {
        public CommandStatusForLePeriodicAdvertisingCreateSyncInfo(CommandStatusForLePeriodicAdvertisingCreateSync packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Le Periodic Advertising Create Sync"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLePeriodicAdvertisingCreateSync packetAsLocalType = (CommandStatusForLePeriodicAdvertisingCreateSync)packet;

            fieldInfoList.Clear();

            // Status 0 is decoded with the command-status tables, and any value from 1 to 255 with
            // the error-code tables, so 0x0C shows error-code text. Only a value above 255 reaches
            // the else branch.
            if (packetAsLocalType.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(packetAsLocalType.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(packetAsLocalType.UserFields.Status)), "", ""));
            }
            else if ((packetAsLocalType.UserFields.Status >= 1) && (packetAsLocalType.UserFields.Status <= 255))
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsLocalType.UserFields.Status)), "", ""));
            }
            else
            {
                // Fallback for such a value: it is still shown in hex, but with no description and
                // no decoded text.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(packetAsLocalType.UserFields.Status, 8, false), "", "", ""));
            }
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetAsLocalType.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetAsLocalType.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsLocalType.UserFields.CommandOpcode)), "", "", false, true));

        }

        /// <summary>
        /// Indices follow the list order built above: 0 is Status, 1 is Num HCI Command Packets and
        /// 2 is Command OpCode. Changing Status between zero and non-zero switches its decoding
        /// table only after the list is rebuilt.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLePeriodicAdvertisingCreateSync packetAsLocalType = (CommandStatusForLePeriodicAdvertisingCreateSync)packet;

            int i = -1;
            if (index == ++i)
            {
                packetAsLocalType.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Editing the opcode row throws instead of changing the packet, so a caller
                // offering edits must expect an exception at index 2.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }
    }

    #endregion

}
