/*
 * Exposes an MWS transport layer command and its command complete reply as ordered lists of fields
 * that can be shown and edited as hex text. The command holds an 8-bit transport layer code and
 * two 32-bit baud rates, one for each direction. The reply holds only the count, opcode and status
 * header. Each class fills its list on construction, rebuilds it from UserFields on request, and
 * maps an edit's list index back to the member added at that position.
 */
using System;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// SetMwsTransportLayer 
    /// </summary>
    public class SetMwsTransportLayerInfo : PacketInfoBase
    {
        public SetMwsTransportLayerInfo(SetMwsTransportLayer packet) : base(packet)
        {

            // Populating here lets the three entries be shown as soon as the object exists.
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Set Mws Transport Layer";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            SetMwsTransportLayer command = (SetMwsTransportLayer)packet;
            // Clearing before adding keeps the list at exactly three entries however often it is
            // rebuilt.
            fieldInfoList.Clear();
            
            fieldInfoList.Add(new PacketFieldInfo("Transport_Layer", "See Bluetooth Assigned numbers",8,FormatValue(command.UserFields.TransportLayer,8)));
            // The baud rates use the full 32 bits, so 4000000 baud, entered as hex 3D0900, fits
            // without loss.
            fieldInfoList.Add(new PacketFieldInfo("To_MWS_Baud_Rate", "Baud rate in the Bluetooth to MWS direction in Baud",32,FormatValue(command.UserFields.ToMwsBaudRate,32),"","","",true,true));
            fieldInfoList.Add(new PacketFieldInfo("From_MWS_Baud_Rate", "Baud rate in the MWS to Bluetooth direction in Baud",32,FormatValue(command.UserFields.FromMwsBaudRate,32),"","","",true,true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetMwsTransportLayer command = (SetMwsTransportLayer)packet;
            // Indexes 0, 1 and 2 select the transport layer, the Bluetooth-to-MWS baud rate and
            // the MWS-to-Bluetooth baud rate; any other index does nothing.
            int i=-1;
            if(index == ++i)
            {
                // Input such as 1FF is stored as 511 even though the field is shown as 8 bits; no
                // narrowing happens here.
                command.UserFields.TransportLayer = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.ToMwsBaudRate = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                command.UserFields.FromMwsBaudRate = Convert.ToUInt32(value,16);
                return;
            }
        }
    }


    public class CommandCompleteForSetMwsTransportLayerInfo : PacketInfoBase
    {
        public CommandCompleteForSetMwsTransportLayerInfo(CommandCompleteForSetMwsTransportLayer packet) : base(packet)
        {

            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Set Mws Transport Layer";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetMwsTransportLayer command = (CommandCompleteForSetMwsTransportLayer)packet;
            fieldInfoList.Clear();
            
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",8,FormatValue(command.UserFields.NumHciCommandPackets,8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),16,FormatValue(command.UserFields.CommandOpcode,16),CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(command.UserFields.CommandOpcode)),"","",false,true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),8,FormatValue(command.UserFields.Status,8),ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(command.UserFields.Status))));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetMwsTransportLayer command = (CommandCompleteForSetMwsTransportLayer)packet;
            // Indexes 0 and 2 can be written. Index 1, the opcode, throws, and any index above 2
            // is ignored.
            int i=-1;
            if(index == ++i)
            {
                command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value,16);
                return;
            }
            if(index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if(index == ++i)
            {
                command.UserFields.Status = Convert.ToUInt32(value,16);
                return;
            }
        }
    }





}
