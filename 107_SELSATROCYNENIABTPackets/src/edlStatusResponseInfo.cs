using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of the download status reply, with decoded status, product and application type.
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
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Edl Status Response";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                    return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlStatusResponse typedPacket = ((EdlStatusResponse)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            // The description is the constant name of the fixed event class, not a decoded value;
            // the row is read-only.
            fieldInfoList.Add(new PacketFieldInfo("Vendor Event Class",
                                                                                                    "HCI_DOWNLOAD_EVENT_CODE",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.VendorEventClass, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                                                                                    "EDL_STATUS_RESPONSE",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.SubOpcode, 8),
                                                                                                    "", "", "", false));

            // The fixed heading is put in front of the generated table so the tooltip says which
            // code set applies.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                                                                    "EDL Status Info\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.Status, 8),
                                                                                                    EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(typedPacket.UserFields.Status)), "", "", true));

            // The product ID is decoded through ProductIdInfo; an unknown value still shows its
            // raw hex.
            fieldInfoList.Add(new PacketFieldInfo("Product ID",
                                                                                                    ProductIdInfo.ProductIdToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.ProductId, 8),
                                                                                                    ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(typedPacket.UserFields.ProductId)), "", "", true));

            fieldInfoList.Add(new PacketFieldInfo("EDL App Type",
                                                                                                    EdlStatusResponse.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.EdlAppType, 8),
                                                                                                    EdlStatusResponse.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(EdlStatusResponse.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(typedPacket.UserFields.EdlAppType)), "", "", true));
        }

        /// <summary>
        /// Rows 0 and 1 throw, while rows 2 to 4 take hex input for status, product ID and
        /// application type.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlStatusResponse typedPacket = ((EdlStatusResponse)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field VendorEventClass");
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++fieldIndex)
            {
                // Only the raw value changes here; the decoded text updates the next time
                // UpdateFieldInfoFromPacket runs.
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.ProductId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
            }
        }
    }
}
