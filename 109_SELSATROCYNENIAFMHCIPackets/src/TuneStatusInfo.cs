using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents a tune-status event with the tuned frequency and signal measures, all of which can
    /// be edited.
    /// </summary>
    public class TuneStatusInfo : PacketInfoBase
    {
        public TuneStatusInfo(TuneStatus packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Tune Status";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Events";
            }
        }

        /// <summary>
        /// Several fields also show a decoded name looked up from their current value, so the list
        /// must be rebuilt after an edit to keep those names current.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            TuneStatus thisPacket = (TuneStatus)packet;
            fieldInfoList.Clear();

            // SubEvent
            fieldInfoList.Add(new PacketFieldInfo("Sub Event", TuneStatus.UserFieldsWrapper.SubEventInfo.SubEventToDescription(), 8, FormatValue(thisPacket.UserFields.SubEvent, 8, false), TuneStatus.UserFieldsWrapper.SubEventInfo.SubEventToString(TuneStatus.UserFieldsWrapper.SubEventInfo.ValueToSubEvent(thisPacket.UserFields.SubEvent)), "", "4", true, false, false, DataEntryMode.Normal));

            // FrequencyTuned
            fieldInfoList.Add(new PacketFieldInfo("Frequency Tuned", "", 32, FormatValue(thisPacket.UserFields.FrequencyTuned, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            
            // ServiceAvailable
            fieldInfoList.Add(new PacketFieldInfo("Service Available", TuneStatus.UserFieldsWrapper.ServiceAvailableInfo.ServiceAvailableToDescription(), 8, FormatValue(thisPacket.UserFields.ServiceAvailable, 8, false), TuneStatus.UserFieldsWrapper.ServiceAvailableInfo.ServiceAvailableToString(TuneStatus.UserFieldsWrapper.ServiceAvailableInfo.ValueToServiceAvailable(thisPacket.UserFields.ServiceAvailable)), "", "1", true, false, false, DataEntryMode.Normal));

            // Rssi
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "The current signal strength level (-120 to -20 range)", 8, FormatValue(thisPacket.UserFields.Rssi, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));

            // StereoProgram
            fieldInfoList.Add(new PacketFieldInfo("Stereo Program", TuneStatus.UserFieldsWrapper.StereoProgramInfo.StereoProgramToDescription(), 8, FormatValue(thisPacket.UserFields.StereoProgram, 8, false), TuneStatus.UserFieldsWrapper.StereoProgramInfo.StereoProgramToString(TuneStatus.UserFieldsWrapper.StereoProgramInfo.ValueToStereoProgram(thisPacket.UserFields.StereoProgram)), "", "1", true, false, false, DataEntryMode.Normal));

            // RdsSyncStatus
            fieldInfoList.Add(new PacketFieldInfo("RDS Sync Status", TuneStatus.UserFieldsWrapper.RdsSyncStatusInfo.RdsSyncStatusToDescription(), 8, FormatValue(thisPacket.UserFields.RdsSyncStatus, 8, false), TuneStatus.UserFieldsWrapper.RdsSyncStatusInfo.RdsSyncStatusToString(TuneStatus.UserFieldsWrapper.RdsSyncStatusInfo.ValueToRdsSyncStatus(thisPacket.UserFields.RdsSyncStatus)), "", "1", true, false, false, DataEntryMode.Normal));

            // MuteMode
            fieldInfoList.Add(new PacketFieldInfo("Mute Mode", MuteModeInfo.MuteModeToDescription(), 8, FormatValue(thisPacket.UserFields.MuteMode, 8, false), MuteModeInfo.MuteModeToString(MuteModeInfo.ValueToMuteMode(thisPacket.UserFields.MuteMode)), "", "", true, false, false, DataEntryMode.Normal));

            // Sinr
            fieldInfoList.Add(new PacketFieldInfo("SINR", "Measured sinr in dBm (signed)", 8, FormatValue(thisPacket.UserFields.Sinr, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));

            // InterferenceDetectorThreshold
            fieldInfoList.Add(new PacketFieldInfo("Interference Detector Threshold", "Measured interference detector threshold", 8, FormatValue(thisPacket.UserFields.InterferenceDetectorThreshold, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// There are no fixed fields here, so indexes 0 to 8 all write a value, in the Add order
        /// above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TuneStatus thisPacket = (TuneStatus)packet;
            int valueLength = -1;

            // SubEvent
            if (index == ++valueLength)
            {
                thisPacket.UserFields.SubEvent = Convert.ToUInt32(value, 16);
                return;
            }

            // FrequencyTuned
            if (index == ++valueLength)
            {
                // Stored as typed in hex, so "1A" stores 26; no unit conversion is applied.
                thisPacket.UserFields.FrequencyTuned = Convert.ToUInt32(value, 16);
                return;
            }

            // ServiceAvailable
            if (index == ++valueLength)
            {
                thisPacket.UserFields.ServiceAvailable = Convert.ToUInt32(value, 16);
                return;
            }

            // Rssi
            if (index == ++valueLength)
            {
                // The described range is negative, but the text is parsed as an unsigned number,
                // so a negative reading has to be typed as its raw 8-bit pattern in hex.
                thisPacket.UserFields.Rssi = Convert.ToUInt32(value, 16);
                return;
            }

            // StereoProgram
            if (index == ++valueLength)
            {
                thisPacket.UserFields.StereoProgram = Convert.ToUInt32(value, 16);
                return;
            }

            // RdsSyncStatus
            if (index == ++valueLength)
            {
                thisPacket.UserFields.RdsSyncStatus = Convert.ToUInt32(value, 16);
                return;
            }

            // MuteMode
            if (index == ++valueLength)
            {
                thisPacket.UserFields.MuteMode = Convert.ToUInt32(value, 16);
                return;
            }

            // Sinr
            if (index == ++valueLength)
            {
                // Also signed in the description yet parsed unsigned, so enter the raw byte in
                // hex.
                thisPacket.UserFields.Sinr = Convert.ToUInt32(value, 16);
                return;
            }

            // InterferenceDetectorThreshold
            if (index == ++valueLength)
            {
                thisPacket.UserFields.InterferenceDetectorThreshold = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End TuneStatusInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
