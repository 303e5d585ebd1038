/*
 * Shows a Command Complete packet for the read of LE host support as five ordered field entries
 * and writes edited hex text back into the packet. PacketInfoBase receives the packet in the
 * constructor, which then builds the list. Entry positions in fieldInfoList and the index chain in
 * UpdatePacketFromFieldInfo follow the same order, so the two methods must be changed together.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLeHostSupportInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForReadLeHostSupportInfo( CommandCompleteForReadLeHostSupport packet )
            : base( (PacketBase)packet )
        {
            // Filling the list here gives the new instance its five entries before any caller
            // reads them.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Read Le Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLeHostSupport commandCompleteForReadLeHostSupport = (CommandCompleteForReadLeHostSupport)packet;

            // Clearing before adding keeps a repeated call from duplicating entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForReadLeHostSupport.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The 16-wide opcode is turned into text through ValueToCommandOpcode and
            // CommandOpcodeToString; writes to its index are refused by the setter.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForReadLeHostSupport.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForReadLeHostSupport.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForReadLeHostSupport.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForReadLeHostSupport.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            // Each of the two LE fields passes its raw value through a ValueTo lookup and then a
            // ToString call to get the decoded text beside its 8-wide hex.
            fieldInfoList.Add(new PacketFieldInfo("LE Supported Host", LeSupportHostInfo.LeSupportHostToDescription(), 8, FormatValue(commandCompleteForReadLeHostSupport.UserFields.LeSupportedHost, 8, false), LeSupportHostInfo.LeSupportHostToString(LeSupportHostInfo.ValueToLeSupportHost(commandCompleteForReadLeHostSupport.UserFields.LeSupportedHost)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Simultaneous LE Host", SimultaneousLeHostInfo.SimultaneousLeHostToDescription(), 8, FormatValue(commandCompleteForReadLeHostSupport.UserFields.SimultaneousLeHost, 8, false), SimultaneousLeHostInfo.SimultaneousLeHostToString(SimultaneousLeHostInfo.ValueToSimultaneousLeHost(commandCompleteForReadLeHostSupport.UserFields.SimultaneousLeHost)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLeHostSupport commandCompleteForReadLeHostSupport = (CommandCompleteForReadLeHostSupport)packet;

            // Starting at -1, each ++i names the next index: 0 NumHciCommandPackets, 1
            // CommandOpcode (throws), 2 Status, 3 LeSupportedHost, 4 SimultaneousLeHost; an index
            // of 5 or more falls through with no effect.
            int i = -1;

            // Convert.ToUInt32 with base 16 reads "01" as 1 and raises FormatException for non-hex
            // text; the value is stored as uint and fieldInfoList is left as it was.
            if (index == ++i) commandCompleteForReadLeHostSupport.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForReadLeHostSupport.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) commandCompleteForReadLeHostSupport.UserFields.LeSupportedHost = Convert.ToUInt32(value, 16);
            else if (index == ++i) commandCompleteForReadLeHostSupport.UserFields.SimultaneousLeHost = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
