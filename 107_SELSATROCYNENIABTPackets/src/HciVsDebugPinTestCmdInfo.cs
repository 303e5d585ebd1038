using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// ProGUI PacketInfo derived class.
    /// </summary>
    public class HciVsDebugPinTestCmdInfo : PacketInfoBase
    {
        /// <summary>
        /// HciVsDebugPinTestCmdInfo constructor.
        /// </summary>
        /// <param name="packet">Reference to the associated packet object.</param>
        public HciVsDebugPinTestCmdInfo(HciVsDebugPinTestCmd packet)
            : base(packet)
        {
            // Filling the list at construction gives the display entries before the first edit.
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// Packet Name.
        /// </summary>
        public override String Name { get { return "Hci Vs Debug Pin Test Cmd"; } }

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
            HciVsDebugPinTestCmd myPacket = (HciVsDebugPinTestCmd)packet;

            // Clearing keeps repeated refreshes from stacking duplicate entries; index 0 is
            // SubOpCode and index 1 is InterfaceID.
            fieldInfoList.Clear();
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
        }

        /// <summary>
        /// Changes the associated packet object using the values from the packet field info objects.
        /// This should be called when the user has changed the packet field info objects.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            HciVsDebugPinTestCmd myPacket = (HciVsDebugPinTestCmd)packet;

            int fieldInfoIndex = -1;
            // The counter is pre-incremented, so this branch matches index 0 and the next one
            // matches index 1.
            if (index == (++fieldInfoIndex)) // 0 : SubOpCode
            {
                throw new Exception("Tried to set non-settable field Subopcode"); // Cannot f set the field
            }
            if (index == (++fieldInfoIndex)) // 1 : InterfaceID
            {
                // The value is parsed as hex, so "1F" stores 31; an index outside 0..1 changes
                // nothing.
                myPacket.UserFields.Interfaceid = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
