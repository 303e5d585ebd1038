/*
 * Exposes a Set Log Configuration command as two editable 8-bit fields, Log at position 0 and Log
 * Audio at position 1. Each is labelled through lookup tables nested in SetLogConfiguration's
 * UserFieldsWrapper. UpdatePacketFromFieldInfo writes hex-parsed text into the field at the edited
 * position.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetLogConfigurationInfo :
        PacketInfoBase
    {
        public SetLogConfigurationInfo(SetLogConfiguration packet) : base(packet)
        {
            // Populates both entries during construction.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Set Log Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetLogConfiguration packet =
                (SetLogConfiguration)this.packet;

            // Re-reading the packet replaces the two entries rather than appending.
            this.fieldInfoList.Clear();

            // Log at position 0 uses ValueToLog to turn the raw byte into an enum, then
            // LogToString to turn that enum into display text.
            this.fieldInfoList.Add(new PacketFieldInfo("Log",
                 SELSATRO.CYNENIA.FMHCI.Packets.SetLogConfiguration
                     .UserFieldsWrapper.LogInfo.LogToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Log, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.SetLogConfiguration
                     .UserFieldsWrapper.LogInfo.LogToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.SetLogConfiguration
                         .UserFieldsWrapper.LogInfo.ValueToLog(
                             packet.UserFields.Log)),
                 "",
                 "1",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("Log Audio",
                 SELSATRO.CYNENIA.FMHCI.Packets.SetLogConfiguration
                     .UserFieldsWrapper.LogAudioInfo.LogAudioToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.LogAudio, 8, false),
                 SELSATRO.CYNENIA.FMHCI.Packets.SetLogConfiguration
                     .UserFieldsWrapper.LogAudioInfo.LogAudioToString(
                     SELSATRO.CYNENIA.FMHCI.Packets.SetLogConfiguration
                         .UserFieldsWrapper.LogAudioInfo.ValueToLogAudio(
                             packet.UserFields.LogAudio)),
                 "",
                 "1",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

        }

        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            SetLogConfiguration packet =
                (SetLogConfiguration)this.packet;

            // The pre-incremented fieldIndex tests 0 and then 1. For example, index 0 sets Log
            // from text such as "01", which gives 1. Any other index falls through without effect.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                packet.UserFields.Log = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Same hexadecimal parse for Log Audio. A value longer than 32 bits raises
                // OverflowException.
                packet.UserFields.LogAudio = Convert.ToUInt32(value, 16);
            }
        }
    }
}
