using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field view for the set-advertising-data sub-command. Index order in
    /// UpdatePacketFromFieldInfo follows the Add order here.
    /// </summary>
    public class LeMultiAdvtSetAdvtDataMultiInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates a new LE Multi Advt Set Advt Data Multi packet info from a packet.
        /// </summary>
        /// <param name="packet">The packet</param>
        public LeMultiAdvtSetAdvtDataMultiInfo(LeMultiAdvtSetAdvtDataMulti packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name of the packet: LE Multi Advt Set Advt Data Multi .
        /// </summary>
        public override string Name
        {
            get { return "Le Multi Advt Set Advt Data Multi"; }
        }

        /// <summary>
        /// The groups that this profile applies to
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the field info list from the data in the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeMultiAdvtSetAdvtDataMulti packetTyped = (LeMultiAdvtSetAdvtDataMulti)packet;

            // Cleared first so that repeated calls rebuild rather than duplicate the four fields.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode",
                "Set_Advt_Data_Multi_Sub_Cmd", 8,
                FormatValue(packetTyped.UserFields.MultiAdvtOpcode, 8), "",
                "", "", false, false, false, DataEntryMode.NormalTextBox));

            // 0x1F is 31, the octet count named in the data description. The length is stored on
            // its own: editing the data does not change it, and it does not limit what is written
            // to the list.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Data_Length",
                "The number of significant octets in the Advertising_Data", 8,
                FormatValue(packetTyped.UserFields.AdvertisingDataLength, 8), "",
                "00", "1F", true, false, false, DataEntryMode.NormalTextBox));

            // The width is the list count in bits, so 31 entries give 248 bits. The field is shown
            // as a blob rather than as a single number.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Data",
                "31 octets of advertising data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section). All octets zero (default).", packetTyped.UserFields.AdvertisingDataList.Count * 8,
                FormatValue(packetTyped.UserFields.AdvertisingDataList, packetTyped.UserFields.AdvertisingDataList.Count * 8), "",
                "", "", true, false, false, DataEntryMode.Blob));

            fieldInfoList.Add(new PacketFieldInfo("Advertising_Instance",
                "Specifies the applicability of the above parameters to an instance.", 8,
                FormatValue(packetTyped.UserFields.AdvertisingInstance, 8), "",
                "01", "", true, false, false, DataEntryMode.NormalTextBox));

        }

        /// <summary>
        /// Takes the data from this field info and send it back to the packet
        /// </summary>
        /// <param name="index">The field to update</param>
        /// <param name="value">The new value</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeMultiAdvtSetAdvtDataMulti packetTyped = (LeMultiAdvtSetAdvtDataMulti)packet;

            int indexOffset = -1;

            if (index == ++indexOffset)
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingDataLength = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
            {
                // The resulting string is consumed two hex digits per octet. For example, "0201"
                // writes 0x02 to entry 0 and 0x01 to entry 1.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetTyped.UserFields.AdvertisingDataList.Count);

                int i = 0;
                // Needs an even length and no more pairs than the list holds. A lone trailing
                // digit makes Substring throw, and an extra pair indexes past the end of the list.
                while (value.Length > 0)
                {
                    string data = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packetTyped.UserFields.AdvertisingDataList[i] = Convert.ToUInt32(data, 16);
                    ++i;
                }

            }
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingInstance = Convert.ToUInt32(value, 16);
        }

    }

}
