/*
 * Presents a list-mode receive production-test packet as an editable field list and writes list
 * edits back into it. Six fixed fields come first, then four fields for each entry of
 * UserFields.ParameterList, so the list length is 6 + 4 × ParameterList.Count.
 * UpdateFieldInfoFromPacket builds that layout and UpdatePacketFromFieldInfo walks it in the same
 * order to find which member an index refers to, so the two must change together.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestListModeRxInfo : PacketInfoBase
    {
        #region Constructors

        /// <summary>
        /// Only a ProdTestListModeRx is accepted, and the field list is built at once from its
        /// current values.
        /// </summary>
        public ProdTestListModeRxInfo(ProdTestListModeRx packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties

        public override string Name
        {
            get { return "Prod Test List Mode Rx"; }
        }

        /// <summary>
        /// Overrides the base to place this packet under its proper layer group.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method should be overridden in subclasses to update the list of PacketFieldInfo objects
        /// from the associated packet's current values.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestListModeRx prodTestListModeRx = (ProdTestListModeRx)packet;

            // Clear the current list
            fieldInfoList.Clear();

            // Define the fields
            fieldInfoList.Add(new PacketFieldInfo("Command", "", 8,
                FormatValue(prodTestListModeRx.UserFields.Command, 8, false), "", "", "", false, false, false, DataEntryMode.None));

            // The repeated block below is sized by ParameterList.Count, not by this value. The two
            // can differ, and editing this field neither adds nor removes entries.
            fieldInfoList.Add(new PacketFieldInfo("Number Of sequences in list", "The number of sequence fields to follow (n).", 8,
                FormatValue(prodTestListModeRx.UserFields.NumberOfSequencesInList, 8, false), "", "", "", true, false, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Channel", "Rx Channel", 8,
                FormatValue(prodTestListModeRx.UserFields.Channel, 8, false), "", "0", "4E", true, false, false, DataEntryMode.None));

            // Index 3 is the only 48-bit field, which is why the setter parses it with ToUInt64
            // rather than ToUInt32.
            fieldInfoList.Add(new PacketFieldInfo("Bluetooth Target Device Address", "Master Bluetooth device address", 48,
                FormatValue(prodTestListModeRx.UserFields.BluetoothTargetDeviceAddress, 48, false), "", "", "", true, true, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Logical Transport Address", "", 8,
                FormatValue(prodTestListModeRx.UserFields.LogicalTransportAddress, 8, false), "", "", "", true, false, false, DataEntryMode.None));

            fieldInfoList.Add(new PacketFieldInfo("Number of rotations", "Number of rotations for entire sequence", 16,
                FormatValue(prodTestListModeRx.UserFields.NumberOfRotations, 16, false), "", "", "", true, true, false, DataEntryMode.None));

            // Entry i fills indices 6 + 4i to 9 + 4i. For i = 1, Packet Type is at 10, Payload
            // Type at 11, Payload Length at 12 and Number of packets at 13. With an empty
            // ParameterList, only the six fixed fields appear.
            for (int i = 0; i < prodTestListModeRx.UserFields.ParameterList.Count; i++)
            {
                // Add the fields in the array
                fieldInfoList.Add(new PacketFieldInfo("Packet Type[" + i + "]", "Bluetooth packet type\r\n\r\n" + ListModeRxPacketTypeInfo.ListModeRxPacketTypeToDescription(), 8,
                    FormatValue(prodTestListModeRx.UserFields.ParameterList[i].PacketType, 8, false), ListModeRxPacketTypeInfo.ListModeRxPacketTypeToString(ListModeRxPacketTypeInfo.ValueToListModeRxPacketType(prodTestListModeRx.UserFields.ParameterList[i].PacketType)), "", "", true, true, false, DataEntryMode.None));

                // As with the packet type above, the text label comes from the raw value through
                // the ListModeRx info helpers, and the helper's full description is appended after
                // a blank line.
                fieldInfoList.Add(new PacketFieldInfo("Payload Type[" + i + "]", "Bluetooth payload type\r\n\r\n" + ListModeRxPayloadTypeInfo.ListModeRxPayloadTypeToDescription(), 8,
                    FormatValue(prodTestListModeRx.UserFields.ParameterList[i].PayloadType, 8, false), ListModeRxPayloadTypeInfo.ListModeRxPayloadTypeToString(ListModeRxPayloadTypeInfo.ValueToListModeRxPayloadType(prodTestListModeRx.UserFields.ParameterList[i].PayloadType)), "", "", true, true, false, DataEntryMode.None));

                fieldInfoList.Add(new PacketFieldInfo("Payload Length[" + i + "]", "Payload length", 16,
                    FormatValue(prodTestListModeRx.UserFields.ParameterList[i].PayloadLength, 16, false), "", "", "", true, true, false, DataEntryMode.None));

                fieldInfoList.Add(new PacketFieldInfo("Number of packets[" + i + "]", "Number of packets", 16,
                    FormatValue(prodTestListModeRx.UserFields.ParameterList[i].NumberOfPackets, 16, false), "", "", "", true, true, false, DataEntryMode.None));
            }
        }

        /// <summary>
        /// This method should be overridden in subclasses to update an associated packet's field
        /// based on the string passed in, in which the index refers to the the index of the field
        /// in fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestListModeRx prodTestListModeRx = (ProdTestListModeRx)packet;

            int i = -1;
            // Index 0, Command, is read-only and always throws. Indices 1 to 5 parse hexadecimal
            // text, and an invalid string throws before anything is stored.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field Command");
            else if (index == ++i)
                prodTestListModeRx.UserFields.NumberOfSequencesInList = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                prodTestListModeRx.UserFields.Channel = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                prodTestListModeRx.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(value, 16);
            else if (index == ++i)
                prodTestListModeRx.UserFields.LogicalTransportAddress = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                prodTestListModeRx.UserFields.NumberOfRotations = Convert.ToUInt32(value, 16);
            else
            {
                // When none of the six fixed tests matched, i is 5 here, and the loop continues
                // the same count: entry count is tested at i = 6 + 4 × count onward. Example:
                // index 13 passes entry 0 (6 to 9), then matches the fourth test of entry 1 and
                // writes ParameterList[1].NumberOfPackets. An index past the last entry leaves the
                // loop with no write.
                for (int count = 0; count < prodTestListModeRx.UserFields.ParameterList.Count; ++count)
                {
                    if (index == ++i)
                    {
                        prodTestListModeRx.UserFields.ParameterList[count].PacketType = Convert.ToUInt32(value, 16);
                        // Returning stops the scan once the value is stored. Later tests could not
                        // match anyway, because i has already passed index.
                        return;
                    }
                    else if (index == ++i)
                    {
                        prodTestListModeRx.UserFields.ParameterList[count].PayloadType = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++i)
                    {
                        prodTestListModeRx.UserFields.ParameterList[count].PayloadLength = Convert.ToUInt32(value, 16);
                        return;
                    }
                    else if (index == ++i)
                    {
                        prodTestListModeRx.UserFields.ParameterList[count].NumberOfPackets = Convert.ToUInt32(value, 16);
                        return;
                    }
                }
            }
        }

        #endregion

    }
}
