/*
 * Presents the one parameter of an MCPS purge request, the MSDU handle, as an editable hexadecimal
 * field and writes edits back into the packet's user fields by list position.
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
    public class McpsPurgeRequestInfo : PacketInfoBase
    {
        public McpsPurgeRequestInfo(McpsPurgeRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #region property

        public override string Name { get { return "Mcps Purge Request"; } }
        public override string DisplayGroup { get { return "MCPS Data Packets"; } }
        #endregion

        #region method


        public override void UpdateFieldInfoFromPacket()
        {
            McpsPurgeRequest packet = (McpsPurgeRequest)this.packet;
            fieldInfoList.Clear();

            // The handle is shown at 8-bit width. Its position 0 in this list is the index that
            // UpdatePacketFromFieldInfo checks for it.
            fieldInfoList.Add(new PacketFieldInfo("msduHandle", "The handle of the MSDU to be purged from the transaction queue", 8, FormatValue(packet.UserFields.Msduhandle, 8, false), "", "", "FF", true, false, false, DataEntryMode.Hexadecimal));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            McpsPurgeRequest packet = (McpsPurgeRequest)this.packet;
            int i = -1;

            // Starting i at -1 makes the first ++i compare against 0. Any other index matches
            // nothing and leaves the packet unchanged.
            if (index == ++i)
            {
                // The text is parsed as base 16, so "1A" stores 26.
                packet.UserFields.Msduhandle = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
