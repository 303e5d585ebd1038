/*
 * Exposes a Set Get Reset AGC command as two editable 8-bit fields, ucCtrl at position 0 and
 * ucGainState at position 1. Each is labelled through lookup tables nested in the packet's
 * UserFieldsWrapper. UpdatePacketFromFieldInfo parses hex text into whichever field sits at the
 * edited position and ignores other positions.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetGetResetAgcInfo :
        PacketInfoBase
    {
        public SetGetResetAgcInfo(SetGetResetAgc packet) : base(packet)
        {
            // Builds both entries during construction.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Set Get Reset Agc"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetGetResetAgc packet =
                (SetGetResetAgc)this.packet;

            // Clear keeps the list at exactly two entries across refreshes.
            this.fieldInfoList.Clear();

            // Position 0: the raw value is mapped by ValueToUcctrl to an enum and then to display
            // text, next to the description from the same nested class.
            this.fieldInfoList.Add(new PacketFieldInfo("ucCtrl",
                 SELSATRO.CYNENIA.FMHCI.Packets.SetGetResetAgc
                     .UserFieldsWrapper.UcctrlInfo.UcctrlToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Ucctrl, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.SetGetResetAgc
                     .UserFieldsWrapper.UcctrlInfo.UcctrlToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.SetGetResetAgc
                         .UserFieldsWrapper.UcctrlInfo.ValueToUcctrl(
                             packet.UserFields.Ucctrl)),
                 "",
                 "2",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            // Position 1 follows the same lookup pattern with the gain-state tables.
            this.fieldInfoList.Add(new PacketFieldInfo("ucGainState",
                 SELSATRO.CYNENIA.FMHCI.Packets.SetGetResetAgc
                     .UserFieldsWrapper.UcgainstateInfo.UcgainstateToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Ucgainstate, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.SetGetResetAgc
                     .UserFieldsWrapper.UcgainstateInfo.UcgainstateToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.SetGetResetAgc
                         .UserFieldsWrapper.UcgainstateInfo.ValueToUcgainstate(
                             packet.UserFields.Ucgainstate)),
                 "",
                 "5",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

        }

        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            SetGetResetAgc packet =
                (SetGetResetAgc)this.packet;

            // Pre-incrementing from -1 tests 0 and then 1, matching the Add order above. For
            // example, index 1 sets Ucgainstate. Indices outside 0 and 1 leave the packet
            // unchanged.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // Hex parse, so "03" stores 3. Bad hex raises FormatException, and no 8-bit limit
                // is applied in this method.
                packet.UserFields.Ucctrl = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Ucgainstate = Convert.ToUInt32(value, 16);
            }
        }
    }
}
