using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of the crash information event: build, reason, register block and call stack.
    /// </summary>
    public class DumpInformationVseInfo : PacketInfoBase
    {
        public DumpInformationVseInfo(DumpInformationVse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Dump Information Vse";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                    return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DumpInformationVse typedPacket = ((DumpInformationVse)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Vendor Event Class",
                                                                                                    "HCI_VS_DATALOG_OPCODE",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.VendorEventClass, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Message Type",
                                                                                                    "PF_DBG_LogMSGTYPE_CRASH_INFO",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.MessageType, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Build Version",
                                                                                                    "Firmware Build Version Information",
                                                                                                    32,
                                                                                                    FormatValue(typedPacket.UserFields.BuildVersion, 32),
                                                                                                    "", "", "", true, true));

            // A 16-bit reason decoded through DumpReasonInfo, with a fixed heading put in front of
            // its table.
            fieldInfoList.Add(new PacketFieldInfo("Dump Reason",
                                                                                                    "Dump Reason\r\n\r\n" + DumpInformationVse.UserFieldsWrapper.DumpReasonInfo.DumpReasonToDescription(),
                                                                                                    16,
                                                                                                    FormatValue(typedPacket.UserFields.DumpReason, 16),
                                                                                                    DumpInformationVse.UserFieldsWrapper.DumpReasonInfo.DumpReasonToString(DumpInformationVse.UserFieldsWrapper.DumpReasonInfo.ValueToDumpReason(typedPacket.UserFields.DumpReason)), "", "", true, true));

            // The size row is independent of the register list; changing it does not resize the
            // list.
            fieldInfoList.Add(new PacketFieldInfo("ARM Registers Size",
                                                                                                    "ARM Registers Size, Current M0 ARM is 76. The size can be changed when different ARM CPU is being used later",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.ArmRegistersSize, 8),
                                                                                                    "", "", "", true));

            fieldInfoList.Add(new PacketFieldInfo("ARM Registers",
                                                                                                    "ARM Register Value",
                                                                                                    typedPacket.UserFields.ArmRegistersList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.ArmRegistersList, typedPacket.UserFields.ArmRegistersList.Count * 8),
                                                                                                    "", "", "", true, true));

            // The row carries 80 hex as its upper bound, which is 128 bytes.
            fieldInfoList.Add(new PacketFieldInfo("Call Stack Size",
                                                                                                    "Call Stack Size. Maximum call stack size is 0x80",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.CallStackSize, 8),
                                                                                                    "", "", "80", true));

            // The width follows the stack list, so an empty stack gives a zero-bit field.
            fieldInfoList.Add(new PacketFieldInfo("Call Stack",
                                                                                                    "Call Stack Frame",
                                                                                                    typedPacket.UserFields.CallStackList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.CallStackList, typedPacket.UserFields.CallStackList.Count * 8),
                                                                                                    "", "", "", true));
        }

        /// <summary>
        /// Eight rows map to indexes 0 to 7; the two list rows are split into bytes and the rest
        /// are parsed as single hex values.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DumpInformationVse typedPacket = ((DumpInformationVse)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field VendorEventClass");
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field MessageType");
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.BuildVersion = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.DumpReason = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.ArmRegistersSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Register bytes are overwritten in list order from two-digit hex pairs after the
                // input is padded to the list length.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.ArmRegistersList.Count);

                Int32 i = 0;
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.ArmRegistersList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
            else if (index == ++fieldIndex)
            {
                // This is not checked against the 80 hex bound here; it is parsed as given.
                typedPacket.UserFields.CallStackSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Call stack bytes are replaced in place; the list keeps its length whatever the
                // size row says.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.CallStackList.Count);

                Int32 i = 0;
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.CallStackList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
        }
    }
}
