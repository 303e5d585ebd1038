using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the EDL read PS response event, which carries the PS data that was read, one byte
    /// per DataList element.
    /// </summary>
    public class EdlReadPsResponseInfo : PacketInfoBase
    {
        public EdlReadPsResponseInfo(EdlReadPsResponse packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Edl Read Ps Response"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         EdlReadPsResponse p = (EdlReadPsResponse)packet;
            fieldInfoList.Clear();
            // The event code and the sub-opcode identify the response, so neither can be edited.
            fieldInfoList.Add(new PacketFieldInfo("Vendor Download Response", "HCI_DOWNLOAD_EVENT_CODE", 8, FormatValue(p.UserFields.VendorDownloadResponse, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_READ_PS_RESPONSE", 8, FormatValue(p.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info"+"\r\n\r\n"+EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("PS Type", "0x00 = OTP; 0x01 = flash/eeprom", 8, FormatValue(p.UserFields.PsType, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Offset", "PS offset", 16, FormatValue(p.UserFields.Offset, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of PS data", 8, FormatValue(p.UserFields.DataLength, 8, false), "", "", "", true, false, false));
            // The width is eight bits per byte in the list. For example, 2 bytes give 16 bits.
            fieldInfoList.Add(new PacketFieldInfo("Data", "PS data value", p.UserFields.DataList.Count*8, FormatValue(p.UserFields.DataList, p.UserFields.DataList.Count*8, false), "", "", "", true, false, false));

            
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlReadPsResponse p = (EdlReadPsResponse)packet;
            
            // Indexes 0 and 1 throw. Indexes 2 to 5 set the scalar fields, and index 6 rewrites
            // the data bytes.
            int fi = -1;
            if (index == ++fi) throw new Exception("Tried to set non-settable field VendorDownloadResponse");
            else if (index == ++fi) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++fi) p.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.PsType = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.Offset = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.DataLength = Convert.ToUInt32(value, 16);
            else if (index == ++fi)
            {
             // The data is padded and checked against the current DataList count. The list length
             // stays fixed, and DataLength is not changed.
             value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                
                int listIndex = 0;
                // The loop uses up the string two hex characters at a time, writing each byte into
                // the next list slot.
                while (value.Length > 0)
                {
                 string valueItem = value.Substring(0,2);
                 value = value.Remove(0,2);
                 p.UserFields.DataList[listIndex] = Convert.ToUInt32(valueItem, 16);
                    listIndex++;
                }
            }
        }

        #endregion
    }
}
