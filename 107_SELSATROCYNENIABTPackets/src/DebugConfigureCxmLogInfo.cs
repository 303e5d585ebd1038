using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class DebugConfigureCxmLogInfo : PacketInfoBase
    {
        /// <summary>
        /// DebugConfigureCxmLogInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public DebugConfigureCxmLogInfo(DebugConfigureCxmLog packet)
            : base(packet)
        {
            // The field list is filled once at construction.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Debug Configure Cxm Log"; } }

        /// <summary>
        /// Display group to place packet into.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }


        /// <summary>
        /// Copies all fields from the associated packet object into the packet field info objects.
        /// This should be called when the associated packet is changed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            DebugConfigureCxmLog myPacket = (DebugConfigureCxmLog)packet;

            // The setter matches entries by position, so the order below sets the indexes: Sub
            // OpCode 0, Enable_MCI_CxM_Event 1, Force_Awake_Remote_Sleep_State 2,
            // Enable_MWS_CxM_Event 3.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", //Name
                "HCI_VS_DEBUG_CXM_LOG_CMD", //Description
                8, //Size
                FormatValue(myPacket.UserFields.SubOpcode,8,false), //Value,
                "", //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            // Each flag's description and interpretation come from its own Info table inside the
            // packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Enable_MCI_CxM_Event", //Name
                DebugConfigureCxmLog.UserFieldsWrapper.EnableMciCxmEventInfo.EnableMciCxmEventToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.EnableMciCxmEvent,8,false), //Value,
                DebugConfigureCxmLog.UserFieldsWrapper.EnableMciCxmEventInfo.EnableMciCxmEventToString(DebugConfigureCxmLog.UserFieldsWrapper.EnableMciCxmEventInfo.ValueToEnableMciCxmEvent(myPacket.UserFields.EnableMciCxmEvent)), //Interpretation,
"", //List of possible values
"", //Modified,
true,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            fieldInfoList.Add(new PacketFieldInfo("Force_Awake_Remote_Sleep_State", //Name
                DebugConfigureCxmLog.UserFieldsWrapper.ForceAwakeRemoteSleepStateInfo.ForceAwakeRemoteSleepStateToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.ForceAwakeRemoteSleepState,8,false), //Value,
                DebugConfigureCxmLog.UserFieldsWrapper.ForceAwakeRemoteSleepStateInfo.ForceAwakeRemoteSleepStateToString(DebugConfigureCxmLog.UserFieldsWrapper.ForceAwakeRemoteSleepStateInfo.ValueToForceAwakeRemoteSleepState(myPacket.UserFields.ForceAwakeRemoteSleepState)), //Interpretation,
"", //List of possible values
"", //Modified,
true,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            fieldInfoList.Add(new PacketFieldInfo("Enable_MWS_CxM_Event", //Name
                DebugConfigureCxmLog.UserFieldsWrapper.EnableMwsCxmEventInfo.EnableMwsCxmEventToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.EnableMwsCxmEvent,8,false), //Value,
                DebugConfigureCxmLog.UserFieldsWrapper.EnableMwsCxmEventInfo.EnableMwsCxmEventToString(DebugConfigureCxmLog.UserFieldsWrapper.EnableMwsCxmEventInfo.ValueToEnableMwsCxmEvent(myPacket.UserFields.EnableMwsCxmEvent)), //Interpretation,
"", //List of possible values
"", //Modified,
true,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
}

        /// <summary>
        /// Changes the associated packet object using the values from the packet field info objects.
        /// This should be called when the user has changed the packet field info objects.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            DebugConfigureCxmLog myPacket = (DebugConfigureCxmLog)packet;

            // Each branch pre-increments the counter, so the tested index follows the order of the
            // Add calls.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : Sub OpCode
            {
                // Index 0 always throws, so Sub OpCode can only be read.
                throw new Exception("Tried to set non-settable field SubOpcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 1 : Enable_MCI_CxM_Event
            {
                // Each flag is parsed from hex, so "01" stores 1; text that is not valid hex
                // throws from Convert.
                myPacket.UserFields.EnableMciCxmEvent = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 2 : Force_Awake_Remote_Sleep_State
            {
                myPacket.UserFields.ForceAwakeRemoteSleepState = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 3 : Enable_MWS_CxM_Event
            {
                myPacket.UserFields.EnableMwsCxmEvent = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
