using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of the NVM read event: class, command, tag, length and value bytes.
    /// </summary>
    public class NvmAccessGetEventInfo : PacketInfoBase
    {
        public NvmAccessGetEventInfo(NvmAccessGetEvent packet)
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
                    return "Nvm Access Get Event";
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
            NvmAccessGetEvent typedPacket = ((NvmAccessGetEvent)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Command Class",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.CommandClass, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("NVM Command",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.NvmCommand, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Tag Number",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.TagNumber, 8),
                                                                                                    "", "", "", true));

            // This length is stored independently of the value list below.
            fieldInfoList.Add(new PacketFieldInfo("Length",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.Length, 8),
                                                                                                    "", "", "", true));

            fieldInfoList.Add(new PacketFieldInfo("Tag Value",
                                                                                                    "",
                                                                                                    typedPacket.UserFields.TagValueList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.TagValueList, typedPacket.UserFields.TagValueList.Count * 8),
                                                                                                    "", "", "", true));
        }

        /// <summary>
        /// Rows 0 and 1 are read-only; rows 2 to 4 take hex input.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            NvmAccessGetEvent typedPacket = ((NvmAccessGetEvent)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field CommandClass");
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field NvmCommand");
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.TagNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The input is padded with zeros to the list size in bytes and then split into
                // byte pairs, so "ABC" for two bytes becomes "0ABC", giving 0x0A and 0xBC.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.TagValueList.Count);

                Int32 i = 0;
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.TagValueList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
        }
    }
}
