using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL application-version response: a fixed event code, a fixed sub opcode, then
    /// an editable 32-bit product ID and build version.
    /// </summary>
    public class EdlAppVerResponseInfo : PacketInfoBase
    {
        public EdlAppVerResponseInfo(EdlAppVerResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl App Ver Response";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Firmware Patching";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlAppVerResponse thisPacket = (EdlAppVerResponse)packet;
            fieldInfoList.Clear();

            // VendorDownloadResponse
            fieldInfoList.Add(new PacketFieldInfo("Vendor Download Response", "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(thisPacket.UserFields.VendorDownloadResponse, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_APP_VER_RESPONSE", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // Product ID
            fieldInfoList.Add(new PacketFieldInfo("Product ID", "", 32, FormatValue(thisPacket.UserFields.ProductId, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            
            // Build Version
            fieldInfoList.Add(new PacketFieldInfo("Build Version", "Current build version", 32, FormatValue(thisPacket.UserFields.BuildVersion, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Indexes 0 and 1 are both fixed and throw, so the first editable field is index 2.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlAppVerResponse thisPacket = (EdlAppVerResponse)packet;
            int valueLength = -1;

            // VendorDownloadResponse
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field VendorDownloadResponse");
            }

            // Sub OpCode
            if (index == ++valueLength)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            // Product ID
            if (index == ++valueLength)
            {
                // Parsed as hexadecimal, so "1F" stores 31.
                thisPacket.UserFields.ProductId = Convert.ToUInt32(value, 16);
                return;
            }
            
            // Build Version
            if (index == ++valueLength)
            {
                thisPacket.UserFields.BuildVersion = Convert.ToUInt32(value, 16);
                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End EdlAppVerResponseInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
