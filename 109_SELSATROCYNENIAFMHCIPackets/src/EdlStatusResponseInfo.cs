using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL status response: a fixed event class and sub opcode, then editable status,
    /// product ID and application type bytes.
    /// </summary>
    public class EdlStatusResponseInfo : PacketInfoBase
    {
        public EdlStatusResponseInfo(EdlStatusResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Status Response";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Firmware Patching";
            }
        }

        /// <summary>
        /// Status and EDL App Type also get a decoded name beside the raw value, looked up from the
        /// current number, so they must be rebuilt after an edit.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            EdlStatusResponse thisPacket = (EdlStatusResponse)packet;
            fieldInfoList.Clear();

            // Vendor Event Class
            fieldInfoList.Add(new PacketFieldInfo("Vendor Event Class", "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(thisPacket.UserFields.VendorEventClass, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_STATUS_RESPONSE", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));
            // Status
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            // Product ID
            fieldInfoList.Add(new PacketFieldInfo("Product ID", "", 8, FormatValue(thisPacket.UserFields.ProductId, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // EDL App Type
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", EdlStatusResponse.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(thisPacket.UserFields.EdlAppType, 8, false), EdlStatusResponse.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(EdlStatusResponse.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(thisPacket.UserFields.EdlAppType)), "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Indexes 0 and 1 throw; 2 is Status, 3 Product ID and 4 EDL App Type, in the Add order
        /// above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlStatusResponse thisPacket = (EdlStatusResponse)packet;
            int valueLength = -1;

            // Vendor Event Class
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field VendorEventClass");
            }

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            // Status
            if (index == ++valueLength)
            {
                // Any hex value that fits in 32 bits is accepted, although the field is shown as 8
                // bits wide.
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            // Product ID
            if (index == ++valueLength)
            {
                thisPacket.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }

            // EDL App Type
            if (index == ++valueLength)
            {
                thisPacket.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End EdlStatusResponseInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
