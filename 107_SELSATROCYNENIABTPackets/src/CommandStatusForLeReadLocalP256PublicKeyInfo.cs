using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    //********************************
    // Interface "Data" : 
    //********************************
    //	Data Name	Notes	Size	Value
    // Fixed Portion : 
    //	Format	Format of the data...can include is_last_fragment flag	8	 
    //	has_user_fields	Set indicates packet has user fields; clear just has header	8	Implicit
    //	Length	Payload length	32	 	 
    //	ack_number	Copy of SN - part of packet	32	 	 
    //	send_time	Time at which packet is sent from host	64	 	 
    //	receive_time	Time at which packet was received at host	64	 	 
    // User Field : 
    //	Status	HCI Statuses include: Success, Slave Instant Passed, Controller Busy, Pairing with Transaction Failed, Encryption Mode Not Acceptable, Encryption Decryption Control Error	8	 	Enumerated
    //	num_hci_command_packets	 	8	 	Variable
    //	command_opcode	 	16	 	Variable
    public class CommandStatusForLeReadLocalP256PublicKeyInfo : SELSATRO.Framework.PacketInfoBase
    {
        /// <summary>
        /// Builds the rows at construction; Status is first here, unlike the command complete
        /// packets.
        /// </summary>
        public CommandStatusForLeReadLocalP256PublicKeyInfo(CommandStatusForLeReadLocalP256PublicKey packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get { return "Command Status For Le Read Local P256 Public Key"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeReadLocalP256PublicKey typedPacket = (CommandStatusForLeReadLocalP256PublicKey)packet;
            fieldInfoList.Clear();
                        // Status 0 is named from the command status table, while 1 to 255 use the
                        // error code table.
                        if(typedPacket.UserFields.Status == 0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));
            }
            else if(typedPacket.UserFields.Status >= 1 && typedPacket.UserFields.Status <= 255)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.BINARY));
            }
            else
            {
                // Reached only for values above 255, which are shown as raw hex with no name.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(typedPacket.UserFields.Status, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
            }
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BINARY));
fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BINARY));

        }
        /// <summary>
        /// Index 0 is Status, 1 is the packet count, 2 is the read-only opcode.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        CommandStatusForLeReadLocalP256PublicKey typedPacket = (CommandStatusForLeReadLocalP256PublicKey)packet;
                        int i = -1;
if (index == ++i) {  typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
if (index == ++i) {  typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
// The opcode row throws on edit, the same as in the complete packets.
if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }

        }
    } // end class CommandStatusForLeReadLocalP256PublicKeyInfo
} // end namespace SELSATRO.CYNENIA.BT.Packets
