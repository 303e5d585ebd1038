using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the command-complete event for the read PS request. Its width depends on the
    /// number of data bytes it returned.
    /// </summary>
    public class CommandCompleteForEdlReadPsRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlReadPsRequestInfo(CommandCompleteForEdlReadPsRequest packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Edl Read Ps Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         CommandCompleteForEdlReadPsRequest p = (CommandCompleteForEdlReadPsRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info"+"\r\n\r\n"+EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlReadPsRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(p.UserFields.SubOpcode, 8, false), CommandCompleteForEdlReadPsRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlReadPsRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(p.UserFields.SubOpcode)), "", "", false, false, false));
            // "01" is passed as the default for PS Type.
            fieldInfoList.Add(new PacketFieldInfo("PS Type", CommandCompleteForEdlReadPsRequest.UserFieldsWrapper.PsTypeInfo.PsTypeToDescription(), 8, FormatValue(p.UserFields.PsType, 8, false), CommandCompleteForEdlReadPsRequest.UserFieldsWrapper.PsTypeInfo.PsTypeToString(CommandCompleteForEdlReadPsRequest.UserFieldsWrapper.PsTypeInfo.ValueToPsType(p.UserFields.PsType)), "", "01", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Offset", "PS offset", 16, FormatValue(p.UserFields.Offset, 16, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of PS data", 8, FormatValue(p.UserFields.DataLength, 8, false), "", "", "", true, false, false));
            // The bit width comes from the number of data bytes, eight bits each. For example, 4
            // bytes give 32 bits. An empty list gives 0 bits.
            fieldInfoList.Add(new PacketFieldInfo("Data", "", p.UserFields.DataList.Count*8, FormatValue(p.UserFields.DataList, p.UserFields.DataList.Count*8, false), "", "", "", true, false, false));

            
        }

        /// <summary>
        /// Index 7 is the data field. The earlier indexes follow the list order, and indexes 1 and
        /// 3 throw.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlReadPsRequest p = (CommandCompleteForEdlReadPsRequest)packet;
            
            int fi = -1;
            if (index == ++fi) p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fi) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fi) p.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fi) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++fi) p.UserFields.PsType = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.Offset = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.DataLength = Convert.ToUInt32(value, 16);
            else if (index == ++fi)
            {
             // The value is padded to fill the existing list length. The list size never changes
             // here, so each two-character pair maps to one existing element.
             value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DataList.Count);
                
                int listIndex = 0;
                // Each pass takes two hex characters as one byte. For example, "0A1B" stores 0x0A
                // in element 0 and 0x1B in element 1.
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
