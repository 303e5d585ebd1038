using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Presents an EDL upload response: a fixed event class and sub opcode, a 32-bit address, an
    /// 8-bit data length and a variable list of data bytes.
    /// </summary>
    public class EdlUploadResponseInfo : PacketInfoBase
    {
        public EdlUploadResponseInfo(EdlUploadResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Upload Response";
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
        /// Address is listed before Data Length here, unlike the poke request, and
        /// UpdatePacketFromFieldInfo uses this same order.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            EdlUploadResponse thisPacket = (EdlUploadResponse)packet;
            fieldInfoList.Clear();

            // Vendor Event Class
            fieldInfoList.Add(new PacketFieldInfo("Vendor Event Class", "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(thisPacket.UserFields.VendorEventClass, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // Sub OpCode
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_UPLOAD_RESPONSE", 8, FormatValue(thisPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Normal));

            // Address
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(thisPacket.UserFields.Address, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));       

            // DataLength
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of address and download data", 8, FormatValue(thisPacket.UserFields.DataLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));

            // DataList
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", thisPacket.UserFields.DataList.Count * 8, FormatValue(thisPacket.UserFields.DataList, thisPacket.UserFields.DataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        } // End UpdateFieldInfoFromPacket

        /// <summary>
        /// Indexes 0 and 1 throw; 2 is Address, 3 Data Length and 4 the data bytes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlUploadResponse thisPacket = (EdlUploadResponse)packet;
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

            // Address
            if (index == ++valueLength)
            {
                thisPacket.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }
            
            // DataLength
            if (index == ++valueLength)
            {
                // Changing Data Length does not resize DataList; the data field keeps its current
                // byte count.
                thisPacket.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return;
            }

            // DataList
            if (index == ++valueLength)
            {
                // Padding to the current entry count keeps the byte loop within the existing list,
                // so the list is never extended here.
                value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.DataList.Count);
                int i = 0;
                while (value.Length > 0)
                {
                    // Each pass takes two hex digits, so "FF00" sets entry 0 to 0xFF and entry 1
                    // to 0x00.
                    string thisData = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    thisPacket.UserFields.DataList[i] = Convert.ToUInt32(thisData, 16);
                    i++;
                } // End while (value.Length > 0)

                return;
            } // End if (index == ++valueLength)
        } // End UpdatePacketFromFieldInfo
    } // End EdlUploadResponseInfo Class
} // End SELSATRO.CYNENIA.FMHCI.Packets Namespace
