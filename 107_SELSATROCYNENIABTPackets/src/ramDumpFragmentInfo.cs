using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of one RAM dump fragment; what the sequence number row shows depends on its
    /// value.
    /// </summary>
    public class RamDumpFragmentInfo : PacketInfoBase
    {
        public RamDumpFragmentInfo(RamDumpFragment packet)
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
                    return "Ram Dump Fragment";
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
            RamDumpFragment typedPacket = ((RamDumpFragment)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub Event Code",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.SubEventCode, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Message Type",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.MessageType, 8),
                                                                                                    "", "", "", false));

            // 65535 (0xFFFF) is the only sequence number given a decoded name and description;
            // every other value shows as a plain number.
            if (typedPacket.UserFields.SequenceNumber == 65535)
            {
                fieldInfoList.Add(new PacketFieldInfo("Sequence Number",
                                                                                                        RamDumpFragment.UserFieldsWrapper.SequenceNumberInfo.SequenceNumberToDescription(),
                                                                                                        16,
                                                                                                        FormatValue(typedPacket.UserFields.SequenceNumber, 16),
                                                                                                        RamDumpFragment.UserFieldsWrapper.SequenceNumberInfo.SequenceNumberToString(RamDumpFragment.UserFieldsWrapper.SequenceNumberInfo.ValueToSequenceNumber(typedPacket.UserFields.SequenceNumber)), "", "", true, true));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Sequence Number",
                                                                                                        "",
                                                                                                        16,
                                                                                                        FormatValue(typedPacket.UserFields.SequenceNumber, 16),
                                                                                                        "", "", "", true, true));
            }

            // Reserved is shown for completeness and cannot be edited.
            fieldInfoList.Add(new PacketFieldInfo("Reserved",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.Reserved, 8),
                                                                                                    "", "", "", false));

            // The total length is kept as a byte list, not one integer, so its width follows the
            // list size.
            fieldInfoList.Add(new PacketFieldInfo("Total Length",
                                                                                                    "Total length of RAM Dump in bytes",
                                                                                                    typedPacket.UserFields.TotalLengthList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.TotalLengthList, typedPacket.UserFields.TotalLengthList.Count * 8),
                                                                                                    "", "", "", true, true));

            // The display range is limited to 01 to F8 hex (1 to 248 bytes), and this row is
            // flagged differently from the others.
            fieldInfoList.Add(new PacketFieldInfo("Dump Fragment Length",
                                                                                                    "Length of RAM Dump fragment in bytes",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.DumpFragmentLength, 8),
                                                                                                    "", "01", "F8", true, false, true));

            // The fragment list is not resized when the length row changes, so the two must be
            // kept in step by hand.
            fieldInfoList.Add(new PacketFieldInfo("Dump Fragment",
                                                                                                    "RAM Dump fragment",
                                                                                                    typedPacket.UserFields.DumpFragmentList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.DumpFragmentList, typedPacket.UserFields.DumpFragmentList.Count * 8),
                                                                                                    "", "", "", true));
        }

        /// <summary>
        /// The row order is sub event, message type, sequence, reserved, total length, fragment
        /// length and fragment, which is seven rows for indexes 0 to 6.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RamDumpFragment typedPacket = ((RamDumpFragment)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubEventCode");
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field MessageType");
            }
            else if (index == ++fieldIndex)
            {
                // The same setter is used whether or not the sequence number row was shown with a
                // decoded name.
                typedPacket.UserFields.SequenceNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field Reserved");
            }
            else if (index == ++fieldIndex)
            {
                // The total length is written byte by byte in the order the input is given, first
                // pair into index 0.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.TotalLengthList.Count);

                Int32 i = 0;
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.TotalLengthList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.DumpFragmentLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The input must not hold more hex digits than twice the fragment's byte count;
                // the helper pads or checks the length before the split.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.DumpFragmentList.Count);

                Int32 i = 0;
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.DumpFragmentList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
        }
    }
}
