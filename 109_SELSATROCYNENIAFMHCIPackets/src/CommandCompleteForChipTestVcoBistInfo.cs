/*
 * Presents the command-complete event returned for the VCO BIST test as a list of named fields,
 * and writes edited hex strings back into the packet. The constructor fills fieldInfoList at once.
 * UpdateFieldInfoFromPacket rebuilds the list in a fixed order of ten entries, and
 * UpdatePacketFromFieldInfo maps a list position back to the same packet field. Both methods rely
 * on that order: position 0 is the HCI command-packet count, 1 the opcode, 2 the status and 3 to 9
 * the seven VCO counts. The opcode is shown decoded but cannot be written back.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  This event is sent as the results for the ChipTestVcoBist command.
    //  Generated from:
    //  Event == Command Complete
    //  OpCode == ChipTestVcoBist

    //
    //  Packet implementation
    //
    public class CommandCompleteForChipTestVcoBistInfo : PacketInfoBase
    {

        /// <summary>
        /// The body runs after base(packet), so the field list is built as part of construction and
        /// a caller gets a populated list without a separate refresh call.
        /// </summary>
        public CommandCompleteForChipTestVcoBistInfo(CommandCompleteForChipTestVcoBist packet)
            :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Command Complete For Chip Test Vco Bist";
            }
        }

        /// <summary>
        /// Returns the same group text as every other packet info class in this document.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call: Clear comes first so repeated calls never
        /// duplicate entries, and the Add order fixes the index each entry has in
        /// UpdatePacketFromFieldInfo.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            CommandCompleteForChipTestVcoBist p = (CommandCompleteForChipTestVcoBist)this.packet;

            fieldInfoList.Clear();
            // Position 0 has an empty description, and its value is formatted with the same width,
            // 8, that is passed to the constructor.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                  "",
                                                  8,
                                                  this.FormatValue(p.UserFields.NumHciCommandPackets, 8)));
            // Position 1 holds the raw opcode plus its name, made by turning the number into a
            // CommandOpcode with ValueToCommandOpcode and then into text with
            // CommandOpcodeToString. The name is computed only here, so it goes stale if the
            // packet changes without another rebuild.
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
            // Position 2 holds the status byte with its error-code name, decoded by the same two
            // steps as the opcode.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                  ErrorCodeInfo.ErrorCodeToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Status, 8),
                                                  ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status))));
            // Positions 3 to 9 are the seven counts, each built with width 16 and the same flag
            // set; only the label, description and packet property differ between them.
            fieldInfoList.Add(new PacketFieldInfo("Coarse VCO Fa",
                                                  "Coarse Bank VCO count Fa",
                                                  16,
                                                  this.FormatValue(p.UserFields.CoarseVcoFa, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("Coarse VCO Fb",
                                                  "Coarse Bank VCO count Fb",
                                                  16,
                                                  this.FormatValue(p.UserFields.CoarseVcoFb, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("Coarse VCO Fc",
                                                  "Coarse Bank VCO count Fc",
                                                  16,
                                                  this.FormatValue(p.UserFields.CoarseVcoFc, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("Fine VCO Fa",
                                                  "Fine Bank VCO count Fa",
                                                  16,
                                                  this.FormatValue(p.UserFields.FineVcoFa, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("Fine VCO Fb",
                                                  "Fine Bank VCO count Fb",
                                                  16,
                                                  this.FormatValue(p.UserFields.FineVcoFb, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));
            fieldInfoList.Add(new PacketFieldInfo("KVCO High",
                                                  "KVCO high count",
                                                  16,
                                                  this.FormatValue(p.UserFields.KvcoHigh, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));
            // Position 9 is the last one, so adding a field after it needs a matching index test
            // appended to UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("KVCO Low",
                                                  "KVCO low count",
                                                  16,
                                                  this.FormatValue(p.UserFields.KvcoLow, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false));

        }

        /// <summary>
        /// Writes one edited value, chosen by its list position, into the packet. j starts at -1 so
        /// the first ++j compares index with 0, and each later test advances one position, matching
        /// the Add order above. Values are parsed as hexadecimal, so "1F" stores 31. An index
        /// outside 0 to 9 matches no test, and the method returns having changed nothing. The list
        /// is not rebuilt here, so its text stays old until UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForChipTestVcoBist p = (CommandCompleteForChipTestVcoBist)this.packet;
            int j = -1;

            if (index == ++j)
            {
                // Convert.ToUInt32 with base 16 throws FormatException on non-hex text and
                // OverflowException above FFFFFFFF. Nothing limits the result to the 8-bit width
                // shown in the list, so "1FF" stores 511.
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Position 1 throws instead of returning, so an edit to the opcode reaches the
                // caller as an exception and leaves the packet untouched.
                throw (new Exception("Tried to set non-settable field CommandOpcode"));
            }
            if (index == ++j)
            {
                // Status is stored raw, and this assignment does not refresh the error name shown
                // in the list.
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Each count accepts the full uint range here even though it is listed with width
                // 16; for example, "10000" stores 65536.
                p.UserFields.CoarseVcoFa = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.CoarseVcoFb = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.CoarseVcoFc = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.FineVcoFa = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.FineVcoFb = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.KvcoHigh = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // This is the last position, 9, and it must stay in step with the final Add above.
                p.UserFields.KvcoLow = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
