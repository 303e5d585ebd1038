using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class HciVsDebugPinTestEvtInfo : PacketInfoBase
    {
        /// <summary>
        /// HciVsDebugPinTestEvtInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public HciVsDebugPinTestEvtInfo(HciVsDebugPinTestEvt packet)
            : base(packet)
        {
            // The field list is filled once at construction.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Hci Vs Debug Pin Test Evt"; } }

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
            HciVsDebugPinTestEvt myPacket = (HciVsDebugPinTestEvt)packet;

            // Unlike the command, this event starts with an OpCode entry, so InterfaceID moves to
            // index 2 and Status to index 3.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("OpCode", //Name
                "Debug", //Description
                8, //Size
                FormatValue(myPacket.UserFields.Opcode,8,false), //Value,
                "", //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", //Name
                "HCI_VS_DEBUG_PIN_TEST_CMD", //Description
                8, //Size
                FormatValue(myPacket.UserFields.Subopcode,8,false), //Value,
                "", //Interpretation,
"", //List of possible values
"", //Modified,
false,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            fieldInfoList.Add(new PacketFieldInfo("InterfaceID", //Name
                PinConnectivityInterfaceIdInfo.PinConnectivityInterfaceIdToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.Interfaceid,8,false), //Value,
                PinConnectivityInterfaceIdInfo.PinConnectivityInterfaceIdToString(PinConnectivityInterfaceIdInfo.ValueToPinConnectivityInterfaceId(myPacket.UserFields.Interfaceid)), //Interpretation,
"", //List of possible values
"", //Modified,
true,//ReadOnly,
false,//ContainsSubFields,
false,
DataEntryMode.Hex//Data Representation
));
            fieldInfoList.Add(new PacketFieldInfo("Status", //Name
                ErrorCodeInfo.ErrorCodeToDescription(), //Description
                8, //Size
                FormatValue(myPacket.UserFields.Status,8,false), //Value,
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), //Interpretation,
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

            HciVsDebugPinTestEvt myPacket = (HciVsDebugPinTestEvt)packet;

            // The counter is pre-incremented, so the first branch matches 0; the branches must
            // stay in the same order as the Add calls.
            int fieldInfoIndex = -1;
            if (index == (++fieldInfoIndex)) // 0 : OpCode
            {
                // OpCode and SubOpCode always throw, so only the last two fields accept edits.
                throw new Exception("Tried to set non-settable field Opcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 1 : SubOpCode
            {
                throw new Exception("Tried to set non-settable field Subopcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 2 : InterfaceID
            {
                // The value is read as hex; "02" stores 2.
                myPacket.UserFields.Interfaceid = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == (++fieldInfoIndex)) // 3 : Status
            {
                // Status is parsed as hex like the other editable fields, so "0C" stores 12.
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
