/*
 * Shows the set-internal-tone-generator command as one editable Tone row and writes edited hex
 * text back into Tone.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class SetInternalToneGeneratorInfo : PacketInfoBase
    {
        public SetInternalToneGeneratorInfo(SetInternalToneGenerator packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Set Internal Tone Generator";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        SetInternalToneGenerator packet = (SetInternalToneGenerator)base.packet;

            fieldInfoList.Clear();
        	
            // The row text comes from ValueToTone followed by ToneToString, and the string "7"
            // goes in the seventh argument.
            fieldInfoList.Add(new PacketFieldInfo("Tone", SetInternalToneGenerator.UserFieldsWrapper.ToneInfo.ToneToDescription(), 8, FormatValue(packet.UserFields.Tone, 8, false), SetInternalToneGenerator.UserFieldsWrapper.ToneInfo.ToneToString(SetInternalToneGenerator.UserFieldsWrapper.ToneInfo.ValueToTone(packet.UserFields.Tone)), "", "7", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        SetInternalToneGenerator packet = (SetInternalToneGenerator)base.packet;

            int mutableField = -1;
            // Only index 0 exists: "3" stores 3 in Tone, and any other index leaves the packet
            // unchanged.
            if (index == ++mutableField) {
                packet.UserFields.Tone = Convert.ToUInt32(value, 16);
            }
        }
    }
}
