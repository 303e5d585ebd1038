/*
 * Presents a Command Complete reply to LE Enhanced Read Transmit Power Level as a list of
 * PacketFieldInfo entries, and writes edited hex values back into the packet's UserFields. The
 * constructor calls UpdateFieldInfoFromPacket once, so the list is filled as soon as the object
 * exists. UpdatePacketFromFieldInfo finds its target by list position, so it only works while both
 * methods keep the same seven-field order. The opcode entry is display-only, and its setter branch
 * throws.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeEnhancedReadTransmitPowerLevelInfo : PacketInfoBase
    {
        #region Constructor
        public CommandCompleteForLeEnhancedReadTransmitPowerLevelInfo(CommandCompleteForLeEnhancedReadTransmitPowerLevel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Command Complete For Le Enhanced Read Transmit Power Level"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast succeeds only while packet is the
            // CommandCompleteForLeEnhancedReadTransmitPowerLevel handed to the constructor; any
            // other type raises InvalidCastException.
            CommandCompleteForLeEnhancedReadTransmitPowerLevel cclert = (CommandCompleteForLeEnhancedReadTransmitPowerLevel)packet;
            // Clearing first lets this method run again after an edit without appending a second
            // copy of every entry. The seven Add calls below then fix positions 0 to 6.
            fieldInfoList.Clear();

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(cclert.UserFields.NumHciCommandPackets, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // This is the only entry here whose first flag is false, and UpdatePacketFromFieldInfo
            // throws for its position. Its second flag is true, as it is for the other 16-bit
            // field.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(cclert.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cclert.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // The raw byte and its readable name come from the same Status value: ValueToErrorCode
            // maps the number, and ErrorCodeToString names the result.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(cclert.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cclert.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // The allowed range appears only inside the description text, because the min and max
            // strings are empty here.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Connection_Handle",
                "Connection_Handle Range: 0x0000–0x0EFF",
                16,
                FormatValue(cclert.UserFields.ConnectionHandle, 16, false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "PHY",
                "Phy parameter for the connection.\r\n\r\n" + CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.PhyInfo.PhyToDescription(),
                8,
                FormatValue(cclert.UserFields.Phy, 8, false),
                CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.PhyInfo.PhyToString(CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.PhyInfo.ValueToPhy(cclert.UserFields.Phy)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // The description gives a signed dBm range, but the value is formatted and parsed as
            // an 8-bit field. Entering FF stores 255, since Convert.ToUInt32 has no notion of a
            // sign.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Current_Transmit_Power_Level",
                "Current transmit power level Range: -127 to 20dBm\r\n\r\n" + CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.CurrentTransmitPowerLevelInfo.CurrentTransmitPowerLevelToDescription(),
                8,
                FormatValue(cclert.UserFields.CurrentTransmitPowerLevel, 8, false),
                CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.CurrentTransmitPowerLevelInfo.CurrentTransmitPowerLevelToString(CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.CurrentTransmitPowerLevelInfo.ValueToCurrentTransmitPowerLevel(cclert.UserFields.CurrentTransmitPowerLevel)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Max_Transmit_Power_Level",
                "Maximum transmit power level Range: -127 to 20dBm\r\n\r\n" + CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.MaxTransmitPowerLevelInfo.MaxTransmitPowerLevelToDescription(),
                8,
                FormatValue(cclert.UserFields.MaxTransmitPowerLevel, 8, false),
                CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.MaxTransmitPowerLevelInfo.MaxTransmitPowerLevelToString(CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.MaxTransmitPowerLevelInfo.ValueToMaxTransmitPowerLevel(cclert.UserFields.MaxTransmitPowerLevel)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );
        }

        /// <summary>
        /// index is a list position and value a hex string. Convert.ToUInt32 with base 16 turns
        /// "1A" into 26 and throws on non-hex text or on more than 32 bits. No width or min/max
        /// check is made, so "1FF" is stored as 511 even for an 8-bit field.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeEnhancedReadTransmitPowerLevel cclert = (CommandCompleteForLeEnhancedReadTransmitPowerLevel)packet;
            // i starts at -1 so the first ++i compares against 0, and each else-if moves on by one
            // position. An index past the last branch matches nothing, and the call returns with
            // the packet unchanged.
            int i = -1;

            if (index == ++i)
            {
                cclert.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 1 is the opcode. Sending it raises this exception, and no UserFields
                // member is touched.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                cclert.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cclert.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cclert.UserFields.Phy = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cclert.UserFields.CurrentTransmitPowerLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                cclert.UserFields.MaxTransmitPowerLevel = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
