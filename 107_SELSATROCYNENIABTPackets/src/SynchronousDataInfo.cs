using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Synchronous Data (PACKET_TYPE_1)
    /// </summary>
    public class SynchronousDataInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Synchronous Data"; } }

        /// <summary>
        /// Display Group.
        /// </summary>
        public override string DisplayGroup { get { return "Data"; } }
#endregion Attributes

#region Constructors
        /// <summary>
        /// Create the packet info.
        /// </summary>
        /// <param name='packet'>Packet that this is the info for.</param>
        public SynchronousDataInfo(SynchronousData packet) : base(packet)
        {
            // The field list is built here so it exists from construction on.
            UpdateFieldInfoFromPacket();
        }
#endregion Constructors

#region Methods
        /// <summary>
        /// Update the field value info list from the packet object's fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the base holds the SynchronousData passed to the constructor.
            SynchronousData packet = (SynchronousData)this.packet;

            // Clearing first keeps repeated refreshes from appending duplicate entries.
            fieldInfoList.Clear();

            // The handle is the identifier of the SCO link of the device
            // for which the packet is being sent.  This value is assigned when the
            // SCO link gets opened.
            fieldInfoList.Add(new PacketFieldInfo("Handle",
                        "",
			                  8,
			                  FormatValue(packet.UserFields.Handle, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  true));

            // Entry order here fixes the indexes decoded on edit: Handle 0, Flags 1, Data Length
            // 2, Data 3.
            fieldInfoList.Add(new PacketFieldInfo("Flags",
                        "",
			                  8,
			                  FormatValue(packet.UserFields.Flags, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  true));

            // Unlike the ACL packet, Data Length here is 8 bits wide, so it is formatted as a
            // single byte.
            fieldInfoList.Add(new PacketFieldInfo("Data Length",
                        "",
			                  8,
			                  FormatValue(packet.UserFields.DataLength, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  false));

            // Don't output strings, they're no good.
            fieldInfoList.Add(new PacketFieldInfo("Data",
                        "",
			                  packet.UserFields.DataList.Count * 8,
			                  FormatValue(packet.UserFields.DataList, 
			                    packet.UserFields.DataList.Count * 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  false));
        }

        /// <summary>
        /// Update the packet object's fields based on the field value info list.
        /// </summary>
        /// <param name='index'>Index of the field.</param>
        /// <param name='value'>Value to set the field to.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast assumes the base holds a SynchronousData packet.
            SynchronousData packet = (SynchronousData)this.packet;

            // Each ++tempIndex advances one entry, so branch order must match the order the
            // entries were added.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.Handle = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.Flags = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex)
            {
                // The value is fitted to DataList.Count bytes so the loop can take two hex digits
                // per existing element.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);

                // Existing DataList slots are overwritten in place; the list length never changes,
                // and Data Length is not updated.
                int i = 0;
                while (value.Length > 0)
                {
                    string data = value.Substring(0, 2);                // Pull off one byte of data.
                    value = value.Remove(0, 2);                         // Remove that byte from the value string.
                    packet.UserFields.DataList[i] = Convert.ToUInt32(data, 16);      // Update the packet.
                    i++;
                }
            }
        }
#endregion Methods
    }
}
