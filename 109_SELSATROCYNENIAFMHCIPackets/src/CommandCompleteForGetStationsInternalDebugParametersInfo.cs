/*
 * Presents the completion event for the get-stations debug-parameters command as a list of display
 * rows, and writes edited row text back into the packet. The constructor fills fieldInfoList at
 * once through UpdateFieldInfoFromPacket, which rebuilds it from packet.UserFields.
 * UpdatePacketFromFieldInfo takes a row index from that list plus hex text, and stores the parsed
 * number in the matching user field. Both methods share one order of ten rows, so each Add and
 * each index branch must move together.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetStationsInternalDebugParametersInfo : PacketInfoBase
    {
        public CommandCompleteForGetStationsInternalDebugParametersInfo(CommandCompleteForGetStationsInternalDebugParameters packet)
            : base(packet)
        {
            // Fills the list during construction, so fieldInfoList already holds one entry per
            // user field when the object is first used.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Stations Internal Debug Parameters";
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
	        // The constructor only accepts this packet type, so the cast matches the packet that
	        // was handed in.
	        CommandCompleteForGetStationsInternalDebugParameters packet = (CommandCompleteForGetStationsInternalDebugParameters)base.packet;

            // Clearing first lets this method run again after edits without appending a second
            // copy of every row.
            fieldInfoList.Clear();
        	
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The opcode is the only row formatted at 16 bits. Its text comes from mapping the raw
            // number with ValueToCommandOpcode and naming it with CommandOpcodeToString. Its
            // branch in UpdatePacketFromFieldInfo refuses writes.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            // This row and the four after it share one pattern. The nested Info class supplies the
            // description, and the raw 8-bit value is converted with ValueTo... and named with
            // ...ToString. Each passes the string "1" as the seventh argument.
            fieldInfoList.Add(new PacketFieldInfo("Blend", CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.BlendInfo.BlendToDescription(), 8, FormatValue(packet.UserFields.Blend, 8, false), CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.BlendInfo.BlendToString(CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.BlendInfo.ValueToBlend(packet.UserFields.Blend)), "", "1", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Soft Mute", CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.SoftMuteInfo.SoftMuteToDescription(), 8, FormatValue(packet.UserFields.SoftMute, 8, false), CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.SoftMuteInfo.SoftMuteToString(CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.SoftMuteInfo.ValueToSoftMute(packet.UserFields.SoftMute)), "", "1", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Interference Blend", CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.InterferenceBlendInfo.InterferenceBlendToDescription(), 8, FormatValue(packet.UserFields.InterferenceBlend, 8, false), CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.InterferenceBlendInfo.InterferenceBlendToString(CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.InterferenceBlendInfo.ValueToInterferenceBlend(packet.UserFields.InterferenceBlend)), "", "1", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Interference Soft Mute", CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.InterferenceSoftMuteInfo.InterferenceSoftMuteToDescription(), 8, FormatValue(packet.UserFields.InterferenceSoftMute, 8, false), CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.InterferenceSoftMuteInfo.InterferenceSoftMuteToString(CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.InterferenceSoftMuteInfo.ValueToInterferenceSoftMute(packet.UserFields.InterferenceSoftMute)), "", "1", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Pilot PLL", CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.PilotPllInfo.PilotPllToDescription(), 8, FormatValue(packet.UserFields.PilotPll, 8, false), CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.PilotPllInfo.PilotPllToString(CommandCompleteForGetStationsInternalDebugParameters.UserFieldsWrapper.PilotPllInfo.ValueToPilotPll(packet.UserFields.PilotPll)), "", "1", true, false, false, DataEntryMode.Normal));
            // These last two rows have fixed descriptions and no decoded text.
            fieldInfoList.Add(new PacketFieldInfo("Interference To Carrier Ratio", "Estimated interference to carrier ratio; two's complement value in dB", 8, FormatValue(packet.UserFields.InterferenceToCarrierRatio, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Out", "Zero crossing result", 8, FormatValue(packet.UserFields.InterferenceDetectorOut, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        CommandCompleteForGetStationsInternalDebugParameters packet = (CommandCompleteForGetStationsInternalDebugParameters)base.packet;

            // Each ++mutableField yields the next row number, so the branches match rows 0 to 9 in
            // the order added above; for example, index 2 reaches the third test and sets Status.
            // An index below 0 or above 9 matches nothing and leaves the packet unchanged. Later
            // tests still run after a match but cannot match again, because the counter only
            // grows.
            int mutableField = -1;
            if (index == ++mutableField) {
                // The text is read as hex, so "1F" stores 31. Non-hex text throws FormatException
                // and anything above FFFFFFFF throws OverflowException, both before the field is
                // assigned.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                // Row 1 still uses up a counter step, which keeps Status at index 2.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++mutableField) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.Blend = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.SoftMute = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.InterferenceBlend = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.InterferenceSoftMute = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.PilotPll = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                // The number is stored unsigned, while the description reads it as a two's
                // complement byte, so entering FE means -2 dB.
                packet.UserFields.InterferenceToCarrierRatio = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                packet.UserFields.InterferenceDetectorOut = Convert.ToUInt32(value, 16);
            }
        }
    }
}
