/*
 * Renders an MLME start request as seventeen hexadecimal field entries and writes user edits back
 * into the packet's user fields by position. UpdateFieldInfoFromPacket rebuilds the entries from
 * the packet and is called once by the constructor. UpdatePacketFromFieldInfo receives an index
 * and the edited text and walks a chain of checks counting from zero. The two methods share only
 * this ordering, so the seventeen Add calls and the seventeen checks must keep the same sequence.
 * General superframe settings come first, followed by two parallel security groups: coordinator
 * realignment, then beacon.
 */
using System;
using System.Windows.Forms;


using SELSATRO.Framework;

/// <summary>
/// The namespace for ZigBee protocol Packets
/// </summary>
namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Binds with PacketBase to enable Packet Info to be presented to the user 
    /// </summary>
    public class MlmeStartInfo : PacketInfoBase
    {
        public MlmeStartInfo(MlmeStart packet)
            : base(packet)
        {
            // Populates the entries at construction so a freshly created info object already
            // mirrors the packet.
            UpdateFieldInfoFromPacket();
        }

        #region property

        public override string Name { get { return "Mlme Start"; } }
        public override string DisplayGroup { get { return "MLME Request Packets"; } }
        #endregion

        #region method


        public override void UpdateFieldInfoFromPacket()
        {
            MlmeStart packet = (MlmeStart)this.packet;
            // Clearing makes each call rebuild exactly seventeen entries from the packet's current
            // values instead of appending to the previous ones.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("PANId", "The PAN identifier to be used by the device", 16, FormatValue(packet.UserFields.Panid, 16, false), "", "0000", "0xFFFF", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("LogicalChannel", "The logical channel on which to start using the new superframe configuration.", 8, FormatValue(packet.UserFields.Logicalchannel, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("ChannelPage", "The channel page on which to begin using the new superframe configuration.", 8, FormatValue(packet.UserFields.Channelpage, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            // StartTime is the only 32-bit field here. It is shown with FormatValue at width 32
            // and parsed with ToUInt32, so typing "1000" stores 4096.
            fieldInfoList.Add(new PacketFieldInfo("StartTime", "The time at which to begin transmitting beacons. If this parameter is equal to 0x000000, beacon transmissions will begin immediately. Otherwise, the specified time is relative to the received beacon of the coordinator with which the device synchronizes. This parameter is ignored if either the BeaconOrder parameter has a value of 15 or the PANCoordinator parameter is TRUE. The time is specified in symbols and is rounded to a backoff slot boundary. This is a 24-bit value, and the precision of this value shall be a minimum of 20 bits, with the lowest 4 bits being the least significant.", 32, FormatValue(packet.UserFields.Starttime, 32, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            // BeaconOrder and SuperframeOrder are entered in hex, so the value 15 named in their
            // descriptions is typed as "F" or "0F". Typing "15" stores 21.
            fieldInfoList.Add(new PacketFieldInfo("BeaconOrder", "How often the beacon is to be transmitted. A value of 15 indicates that the coordinator will not transmit periodic beacons.", 8, FormatValue(packet.UserFields.Beaconorder, 8, false), "", "00", "15", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("SuperframeOrder", "The length of the active portion of the superframe, including the beacon frame. If the BeaconOrder parameter (BO) has a value of 15, this parameter is ignored.", 8, FormatValue(packet.UserFields.Superframeorder, 8, false), "", "00", "15", true, false, false, DataEntryMode.Hexadecimal));
            // PANCoordinator, BatteryLifeExtension and CoordRealignment are booleans held as 8-bit
            // hex numbers, so TRUE and FALSE are entered as 01 and 00.
            fieldInfoList.Add(new PacketFieldInfo("PANCoordinator", "If this value is TRUE, the device will become the PAN coordinator of a new PAN. If this value is FALSE, the device will begin using a new superframe configuration on the PAN with which it is associated.", 8, FormatValue(packet.UserFields.Pancoordinator, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("BatteryLifeExtension", "If this value is TRUE, the receiver of the beaconing device is disabled macBattLifeExtPeriods full backoff periods after the interframe spacing (IFS) period following the beacon frame. If this value is FALSE, the receiver of the beaconing device remains enabled for the entire CAP. This parameter is ignored if the BeaconOrder parameter has a value of 15.", 8, FormatValue(packet.UserFields.Batterylifeextension, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("CoordRealignment", "TRUE if a coordinator realignment command is to be transmitted prior to changing the superframe configuration or FALSE otherwise.", 8, FormatValue(packet.UserFields.Coordrealignment, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            // Two groups of four fields start here, coordinator realignment first and then beacon.
            // Each group runs in the order security level, key id mode, key source, key index, and
            // the index checks below follow the same order.
            fieldInfoList.Add(new PacketFieldInfo("CoordRealignSecurityLevel", "The security level to be used for coordinator realignment command frames", 8, FormatValue(packet.UserFields.Coordrealignsecuritylevel, 8, false), "", "00", "07", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("CoordRealignKeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the CoordRealignSecurityLevel parameter is set to 0x00.", 8, FormatValue(packet.UserFields.Coordrealignkeyidmode, 8, false), "", "00", "03", true, false, false, DataEntryMode.Hexadecimal));
            // Each key source is 64-bit, shown at width 64 and parsed with ToUInt64, so it takes
            // up to 16 hex digits.
            fieldInfoList.Add(new PacketFieldInfo("CoordRealignKeySource", "The originator of the key to be used. This parameter is ignored if the CoordRealignKeyId-Mode parameter is ignored or set to 0x00.", 64, FormatValue(packet.UserFields.Coordrealignkeysource, 64, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("CoordRealignKeyIndex", "The index of the key to be used. This parameter is ignored if the CoordRealignKeyIdMode parameter is ignored or set to 0x00.", 8, FormatValue(packet.UserFields.Coordrealignkeyindex, 8, false), "", "01", "FF", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("BeaconSecurityLevel", "The security level to be used for beacon frames, range (0-7)", 8, FormatValue(packet.UserFields.Beaconsecuritylevel, 8, false), "", "00", "07", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("BeaconKeyIdMode", "The mode used to identify the key to be used, range (0-3). This parameter is ignored if the BeaconSecurityLevel parameter is set to 0x00.", 8, FormatValue(packet.UserFields.Beaconkeyidmode, 8, false), "", "00", "03", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("BeaconKeySource", "The originator of the key to be used. This parameter is ignored if the BeaconKeyIdMode parameter is ignored or set to 0x00.", 64, FormatValue(packet.UserFields.Beaconkeysource, 64, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("BeaconKeyIndex", "The index of the key to be used, range (01-FF). This parameter is ignored if the BeaconKeyIdMode parameter is ignored or set to 0x00.", 8, FormatValue(packet.UserFields.Beaconkeyindex, 8, false), "", "01", "FF", true, false, false, DataEntryMode.Hexadecimal));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeStart packet = (MlmeStart)this.packet;
            // i is pre-incremented from -1 at each check, so index 0 sets Panid, 3 sets Starttime,
            // 8 sets Coordrealignment and 16 sets Beaconkeyindex. Indices below 0 or above 16
            // leave the packet untouched.
            int i = -1;

            if (index == ++i)
            {
                // Parsed as 32 bits, so "FFFF" stores 65535. The conversion bounds the value only
                // to 32 bits.
                packet.UserFields.Panid = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Logicalchannel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Channelpage = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // "1000" stores 4096. Text longer than eight hex digits throws OverflowException
                // before the assignment.
                packet.UserFields.Starttime = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Hex entry: "F" stores 15, the value the description gives for no periodic
                // beacons.
                packet.UserFields.Beaconorder = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Superframeorder = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Pancoordinator = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Batterylifeextension = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Coordrealignment = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 9 begins the coordinator realignment group, matching the Add order.
                packet.UserFields.Coordrealignsecuritylevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Coordrealignkeyidmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // The 64-bit conversion throws FormatException on non-hex text before assigning,
                // so this field keeps its old value when the text is rejected.
                packet.UserFields.Coordrealignkeysource = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Coordrealignkeyindex = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Index 13 begins the beacon security group, which mirrors the realignment group
                // in field order.
                packet.UserFields.Beaconsecuritylevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Beaconkeyidmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Up to 16 hex digits, with or without a "0x" prefix, are accepted here.
                packet.UserFields.Beaconkeysource = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Beaconkeyindex = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
