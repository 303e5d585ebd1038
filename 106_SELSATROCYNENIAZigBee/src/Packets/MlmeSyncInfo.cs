/*
 * Shows the three parameters of an MLME sync request as hexadecimal fields and writes edits back
 * into the packet's user fields. Each edit is matched to a field by its position in the list built
 * by UpdateFieldInfoFromPacket, which the constructor calls first.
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
    public class MlmeSyncInfo : PacketInfoBase
    {
        public MlmeSyncInfo(MlmeSync packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region property

        public override string Name { get { return "Mlme Sync"; } }
        public override string DisplayGroup { get { return "MLME Request Packets"; } }
        #endregion

        #region method


        public override void UpdateFieldInfoFromPacket()
        {
            MlmeSync packet = (MlmeSync)this.packet;
            // Cleared so each call rebuilds exactly three entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("LogicalChannel", "The logical channel on which to attempt coordinator synchronization.", 8, FormatValue(packet.UserFields.Logicalchannel, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("ChannelPage", "The channel page on which to attempt coordinator synchronization.", 8, FormatValue(packet.UserFields.Channelpage, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
            // TrackBeacon is a boolean held as an 8-bit hex number, so TRUE is entered as 01 and
            // FALSE as 00.
            fieldInfoList.Add(new PacketFieldInfo("TrackBeacon", "TRUE if the MLME is to synchronize with the next beacon and attempt to track all future beacons. FALSE if the MLME is to synchronize with only the next beacon.", 8, FormatValue(packet.UserFields.Trackbeacon, 8, false), "", "00", "01", true, false, false, DataEntryMode.Hexadecimal));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeSync packet = (MlmeSync)this.packet;
            // i starts at -1, so index 0 is LogicalChannel, 1 is ChannelPage and 2 is TrackBeacon.
            // Any other index returns without a change.
            int i = -1;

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
                // Any hex value up to 32 bits is stored, for example "0x01" stores 1. Non-hex text
                // throws FormatException and leaves TrackBeacon as it was.
                packet.UserFields.Trackbeacon = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
