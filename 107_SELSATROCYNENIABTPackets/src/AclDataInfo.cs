using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Acl Data (PACKET_TYPE_0)
    /// </summary>
    public class AclDataInfo : PacketInfoBase
    {
#region Attributes
        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Acl Data"; } }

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
        public AclDataInfo(AclData packet)
            : base(packet)
        {
            // The field list is built here so the entries exist as soon as the info object is
            // created, before any edit calls UpdatePacketFromFieldInfo.
            UpdateFieldInfoFromPacket();
        }
#endregion Constructors

#region Methods
        /// <summary>
        /// Update the field value info list from the packet object's fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the base holds the AclData passed to the constructor; any other
            // packet type throws InvalidCastException.
            AclData packet = (AclData)this.packet;

            // Clearing first keeps the list from growing on repeated refreshes, since each call
            // rebuilds every entry from the packet.
            fieldInfoList.Clear();

            // The handle is the identifier of the ACL link of the device
            // for which the packet is being sent.  This value is assigned when the
            // ACL link gets opened.
            fieldInfoList.Add(new PacketFieldInfo("Handle",
                        "",
			                  8,
			                  FormatValue(packet.UserFields.Handle, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  true));

            // Entry order here sets the index that UpdatePacketFromFieldInfo decodes: Handle 0,
            // Flags 1, Data Length 2, Data 3.
            fieldInfoList.Add(new PacketFieldInfo("Flags",
                        "",
			                  8,
			                  FormatValue(packet.UserFields.Flags, 8, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  true));

            // Data Length is shown and edited on its own; editing it does not resize DataList, and
            // editing Data does not change it.
            fieldInfoList.Add(new PacketFieldInfo("Data Length",
                        "",
			                  16,
			                  FormatValue(packet.UserFields.DataLength, 16, false),
                        "",
			                  "",
			                  "",
			                  true,
			                  true));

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
            // Edits are parsed as hexadecimal, so "1F" sets 31; a non-hex string throws
            // FormatException and leaves the field unchanged.
            AclData packet = (AclData)this.packet;

            // Each ++tempIndex steps to the next entry position, so these branches must follow the
            // same order as the list built above.
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.Handle = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.Flags = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex)
            {
                // The string is padded and checked against DataList.Count bytes so the loop below
                // takes two hex digits per existing element.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);

                // The loop overwrites existing DataList slots in place and never adds or removes
                // them; "0A1B" sets element 0 to 0x0A and element 1 to 0x1B.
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
