/*
 * Shows an IoCapabilityResponse packet under Link Control as four editable hex fields, in order:
 * address, IO capability, OOB data flag and authentication requirements. Every field here can be
 * edited. UpdatePacketFromFieldInfo writes to each one by its position in the list the constructor
 * builds.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class IoCapabilityResponseInfo: PacketInfoBase
    {
        public IoCapabilityResponseInfo(IoCapabilityResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Io Capability Response";
            }
        }

        public override String DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            IoCapabilityResponse io_capability_response_packet = (IoCapabilityResponse)packet;

            fieldInfoList.Clear();
            // Unlike the command-complete entries, this address entry carries its own description
            // text.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR identifying the device to which the IO capabilities apply.", 48, FormatValue(io_capability_response_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
            // Each of the three 8-bit fields after the address gets a description and a readable
            // name from a lookup type: the raw value is first converted to that type's value and
            // then to a string.
            fieldInfoList.Add(new PacketFieldInfo("IO_Capability", IoCapabilityInfo.IoCapabilityToDescription(), 8, FormatValue(io_capability_response_packet.UserFields.IoCapability, 8), IoCapabilityInfo.IoCapabilityToString(IoCapabilityInfo.ValueToIoCapability(io_capability_response_packet.UserFields.IoCapability)), "", "", true, false, false, DataEntryMode.HEX));
            // The OOB lookup is a type nested under IoCapabilityResponse.UserFieldsWrapper, while
            // the IO capability and authentication lookups are standalone types.
            fieldInfoList.Add(new PacketFieldInfo("OOB_Data_Present", IoCapabilityResponse.UserFieldsWrapper.OobDataPresentInfo.OobDataPresentToDescription(), 8, FormatValue(io_capability_response_packet.UserFields.OobDataPresent, 8), IoCapabilityResponse.UserFieldsWrapper.OobDataPresentInfo.OobDataPresentToString(IoCapabilityResponse.UserFieldsWrapper.OobDataPresentInfo.ValueToOobDataPresent(io_capability_response_packet.UserFields.OobDataPresent)), "", "", true, false, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("Authentication_Requirements", AuthenticationRequirementsInfo.AuthenticationRequirementsToDescription(), 8, FormatValue(io_capability_response_packet.UserFields.AuthenticationRequirements, 8), AuthenticationRequirementsInfo.AuthenticationRequirementsToString(AuthenticationRequirementsInfo.ValueToAuthenticationRequirements(io_capability_response_packet.UserFields.AuthenticationRequirements)), "", "", true, false, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            IoCapabilityResponse io_capability_response_packet = (IoCapabilityResponse)packet;
            // Branches test 0 to 3 through the pre-incremented counter; an index outside that
            // range updates nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                io_capability_response_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The text is parsed from hex, so "03" stores 3, and "0x03" does too.
                io_capability_response_packet.UserFields.IoCapability = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                io_capability_response_packet.UserFields.OobDataPresent = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Authentication requirements follow the same hex parse; the readable name appears
                // after the next refresh.
                io_capability_response_packet.UserFields.AuthenticationRequirements = Convert.ToUInt32(value, 16);
            }
        }
    }
}
