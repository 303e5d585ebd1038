/*
 * Presents a station-parameters command-complete packet as eleven display rows and writes edited
 * values back to it. UpdateFieldInfoFromPacket reads UserFields in a fixed order and decodes the
 * opcode, status, service, stereo, sync and mute values into names through their Info helpers.
 * UpdatePacketFromFieldInfo matches a row index against the same order with a counter. Only
 * position links a row to a field, so both methods must list the fields identically.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetStationParametersInfo : PacketInfoBase
    {
        public CommandCompleteForGetStationParametersInfo(CommandCompleteForGetStationParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Station Parameters";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetStationParameters packetObj = (CommandCompleteForGetStationParameters)packet;

            // Clearing first keeps a second call from duplicating rows and shifting the indices 0
            // to 10 that the write-back method expects.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", ""));
            // The tuned frequency is the only 32-bit row here; the others are 8 or 16 bits wide.
            fieldInfoList.Add(new PacketFieldInfo("Frequency Tuned", "", 32, FormatValue(packetObj.UserFields.FrequencyTuned, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Service Available", CommandCompleteForGetStationParameters.UserFieldsWrapper.ServiceAvailableInfo.ServiceAvailableToDescription(), 8, FormatValue(packetObj.UserFields.ServiceAvailable, 8, false), CommandCompleteForGetStationParameters.UserFieldsWrapper.ServiceAvailableInfo.ServiceAvailableToString(CommandCompleteForGetStationParameters.UserFieldsWrapper.ServiceAvailableInfo.ValueToServiceAvailable(packetObj.UserFields.ServiceAvailable)), "", "1"));
            // RSSI and SINR are held as unsigned integers and written back through
            // Convert.ToUInt32 in base 16. That call rejects a minus sign, so a level can only be
            // entered as raw unsigned hex, such as "EC" for 236.
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "The current signal strength level (-120 to -20 range)", 8, FormatValue(packetObj.UserFields.Rssi, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Stereo Program", CommandCompleteForGetStationParameters.UserFieldsWrapper.StereoProgramInfo.StereoProgramToDescription(), 8, FormatValue(packetObj.UserFields.StereoProgram, 8, false), CommandCompleteForGetStationParameters.UserFieldsWrapper.StereoProgramInfo.StereoProgramToString(CommandCompleteForGetStationParameters.UserFieldsWrapper.StereoProgramInfo.ValueToStereoProgram(packetObj.UserFields.StereoProgram)), "", "1"));
            fieldInfoList.Add(new PacketFieldInfo("RDS Sync Status", CommandCompleteForGetStationParameters.UserFieldsWrapper.RdsSyncStatusInfo.RdsSyncStatusToDescription(), 8, FormatValue(packetObj.UserFields.RdsSyncStatus, 8, false), CommandCompleteForGetStationParameters.UserFieldsWrapper.RdsSyncStatusInfo.RdsSyncStatusToString(CommandCompleteForGetStationParameters.UserFieldsWrapper.RdsSyncStatusInfo.ValueToRdsSyncStatus(packetObj.UserFields.RdsSyncStatus)), "", "1"));
            // Mute mode is decoded by the shared MuteModeInfo helper rather than by a helper
            // nested in the packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Mute Mode", MuteModeInfo.MuteModeToDescription(), 8, FormatValue(packetObj.UserFields.MuteMode, 8, false), MuteModeInfo.MuteModeToString(MuteModeInfo.ValueToMuteMode(packetObj.UserFields.MuteMode)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("SINR", "Measured sinr in dBm (signed)", 8, FormatValue(packetObj.UserFields.Sinr, 8, false), "", "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Threshold", "Measured interference detector threshold", 8, FormatValue(packetObj.UserFields.InterferenceDetectorThreshold, 8, false), "", "", ""));
        }

        /// <summary>
        /// Index 1 throws. Indices 0 and 2 to 10 each parse hexadecimal into one field; for
        /// example, index 5 with "9C" stores 156 in Rssi. Indices above 10 change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetStationParameters packetObj = (CommandCompleteForGetStationParameters)packet;
            // curIndex is incremented before each test, so the branches line up one-to-one with
            // the rows added above, starting at 0.
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex)
                packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.FrequencyTuned = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.ServiceAvailable = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.Rssi = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.StereoProgram = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.RdsSyncStatus = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.MuteMode = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.Sinr = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.InterferenceDetectorThreshold = Convert.ToUInt32(value, 16);
        }
    }
}
