/*
 * Gives a Vs Dut Test End confirmation packet a field-by-field view and lets single fields be
 * edited. At construction, UpdateFieldInfoFromPacket turns UserFields into five PacketFieldInfo
 * entries. Afterwards, UpdatePacketFromFieldInfo takes an entry's position and new hex text and
 * stores the parsed number in the packet. That write does not touch the field list, so the list
 * stays stale until UpdateFieldInfoFromPacket runs again.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class VsDutTestEndConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public VsDutTestEndConfirmationInfo(VsDutTestEndConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Vs Dut Test End Confirmation";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "MLME Confirmation Packets";
            }
        }

        #endregion

        #region Public Methods

        public override void UpdateFieldInfoFromPacket()
        {
            VsDutTestEndConfirmation packetTemp = (VsDutTestEndConfirmation)packet;

            // Starts from an empty list so a rebuild yields five entries in the order the index
            // tests expect.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            // Status is shown both as a number and as the name ErrorCodeInfo gives for it.
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsDutTestEndConfirmation packetTemp = (VsDutTestEndConfirmation)packet;
            // i is pre-incremented before every comparison, so the tests cover indices 0 to 4 in
            // list order; index 0 sets Packetlength on the first test.
            int i = -1;

            if (index == ++i)
            {
                packetTemp.UserFields.Packetlength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Protocolid = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Position 2 holds Event Code, which this method refuses to write.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            if (index == ++i)
            {
                // Parsing in base 16 means "3C" stores 60; malformed text throws and leaves Length
                // as it was.
                packetTemp.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
