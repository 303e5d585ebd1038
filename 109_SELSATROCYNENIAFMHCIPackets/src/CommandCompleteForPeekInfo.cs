/*
 * Turns the command-complete event for a peek into a list of displayable fields, and writes edited
 * hex values back into the packet. The list has four fixed entries: the HCI command-packet count,
 * the opcode, the status and the number of addresses read. These are followed by one Read Data
 * entry per element of DataListList, so the list's length follows the packet's list.
 * UpdatePacketFromFieldInfo walks the same order, with read-data element i at position 4 + i. The
 * opcode is display-only and throws if written.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  This event is sent with the results for a debug peek command.
    //  Generated from:
    //  Event == Command Complete
    //  OpCode == Peek

    //
    //  Packet implementation
    //
    public class CommandCompleteForPeekInfo : PacketInfoBase
    {

        /// <summary>
        /// Builds the list immediately, so it reflects DataListList as it is when this wrapper is
        /// created.
        /// </summary>
        public CommandCompleteForPeekInfo(CommandCompleteForPeek packet)
            :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Command Complete For Peek";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            CommandCompleteForPeek p = (CommandCompleteForPeek)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  this.FormatValue(p.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                  CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                  16,
                                                  this.FormatValue(p.UserFields.CommandOpcode, 16),
                                                  CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                                                  "",
                                                  "",
                                                  false,
                                                  true,
                                                  false,
                                                  DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));
            // Position 3. This count and the number of Read Data entries are independent here: the
            // loop below follows DataListList.Count, not this value, and editing the count does
            // not resize the list.
            fieldInfoList.Add(new PacketFieldInfo("Number Of Addresses Read",
                                                  "Number of addresses read",
                                                  8,
                                                  this.FormatValue(p.UserFields.NumberOfAddressesRead, 8),
                                                  "",
                                                  "",
                                                  "1F",
                                                  true,
                                                  false,
                                                  true));
            // Adds one entry per element, labelled by its index; with three elements the labels
            // are Read Data[0] to Read Data[2] at positions 4 to 6. An empty list adds nothing.
            for (int i = 0; i < p.UserFields.DataListList.Count; i += 1)
            {
                fieldInfoList.Add(new PacketFieldInfo("Read Data[" + i.ToString() + "]",
                                                      "",
                                                      32,
                                                      this.FormatValue(p.UserFields.DataListList[i].ReadData, 32),
                                                      "",
                                                      "",
                                                      "",
                                                      true,
                                                      true,
                                                      false));
            }

        }

        /// <summary>
        /// Positions 0 to 3 are the fixed fields. After them the loop keeps advancing j, so
        /// read-data element i is reached at position 4 + i. With two elements, index 5 writes
        /// DataListList[1], and index 6 or higher changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForPeek p = (CommandCompleteForPeek)this.packet;
            int j = -1;

            if (index == ++j)
            {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // The opcode is shown decoded but is never writable; this line throws rather than
                // returning.
                throw (new Exception("Tried to set non-settable field CommandOpcode"));
            }
            if (index == ++j)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.NumberOfAddressesRead = Convert.ToUInt32(value, 16);
                return;
            }

            // The loop bound is the current list count, so an index can only reach an element that
            // exists when this runs. Values are parsed as hex and are not checked against the
            // 32-bit width beyond uint's own range.
            for (int i = 0; i < p.UserFields.DataListList.Count; i += 1)
            {
                if (index == ++j)
                {
                    p.UserFields.DataListList[i].ReadData = Convert.ToUInt32(value, 16);
                    return;
                }
            }

        }

    }
}
