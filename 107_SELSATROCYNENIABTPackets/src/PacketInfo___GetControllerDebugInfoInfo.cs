using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the GetControllerDebugInfo command.
    /// </summary>
    public class GetControllerDebugInfoInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public GetControllerDebugInfoInfo(GetControllerDebugInfo packet) : base(packet)
        {
            // The field list is filled at construction. For this command it stays empty.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Get Controller Debug Info"; } }

        /// <summary>
        /// Name of the display group that the packet is a member of.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        #endregion

        // ------------------------------------------
        #region Public Methods
        // ------------------------------------------

        /// <summary>
        /// Update the arrays of information regarding the fields of the packet,
        ///   based on the current state of the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            GetControllerDebugInfo pkt = (GetControllerDebugInfo)packet;
            // GetControllerDebugInfo has no user-facing fields, so the list is only cleared.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion


    }

    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the CommandCompleteForGetControllerDebugInfo event.
    /// </summary>
    public class CommandCompleteForGetControllerDebugInfoInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public CommandCompleteForGetControllerDebugInfoInfo(CommandCompleteForGetControllerDebugInfo packet) : base(packet)
        {
            // Fills the field list at construction so the display has entries before any refresh.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Command Complete For Get Controller Debug Info"; } }

        /// <summary>
        /// Name of the display group that the packet is a member of.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        #endregion

        // ------------------------------------------
        #region Public Methods
        // ------------------------------------------

        /// <summary>
        /// Update the arrays of information regarding the fields of the packet,
        ///   based on the current state of the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetControllerDebugInfo pkt = (CommandCompleteForGetControllerDebugInfo)packet;
            // Only the common command-complete fields are shown: the packet count, the opcode and
            // the status.
            fieldInfoList.Clear();


            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                                                   8,
                                                   FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false),
                                                   "", "", "",
                                                   true, false, false, DataEntryMode.normal));


            // The opcode is shown decoded but cannot be set. Index 1 throws in
            // UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(pkt.UserFields.CommandOpcode, 16, false),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)),
                                                   "", "",
                                                   false, true, false, DataEntryMode.normal));


            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.Status, 8, false),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));




        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetControllerDebugInfo pkt = (CommandCompleteForGetControllerDebugInfo)packet;
            // i starts at -1, so the indexes run 0 to 2 in the same order as the Add calls above.
            int i = -1;

            if (index == ++i)
            {
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Rejecting an edit of the opcode by throwing lets the caller report it, instead
                // of the edit being silently dropped.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                // The status is parsed as hex. For example, "00" stores 0. Text that is not hex
                // makes Convert throw.
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        } 
        #endregion
    }

}
