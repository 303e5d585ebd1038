/*
 * Describes a Vs Dut Tx Test confirmation packet as five fields and carries edits back into it.
 * The constructor builds the list through UpdateFieldInfoFromPacket, which reads UserFields.
 * UpdatePacketFromFieldInfo converts one edited hex string and assigns it to the UserFields member
 * at that position. There are five positions, matching the list built, and only position 2 is
 * rejected.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class VsDutTxTestConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public VsDutTxTestConfirmationInfo(VsDutTxTestConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Vs Dut Tx Test Confirmation";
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
            VsDutTxTestConfirmation packetTemp = (VsDutTxTestConfirmation)packet;

            // Clearing keeps the list from growing on each rebuild, which would shift the
            // positions the index tests use.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            // Event Code passes fewer arguments than the other entries and is the field that
            // cannot be written back.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsDutTxTestConfirmation packetTemp = (VsDutTxTestConfirmation)packet;
            // Each ++i runs even when its test fails, so the tests compare against 0, 1, 2, 3 and
            // 4 in order; index 3 sets Length.
            int i = -1;

            if (index == ++i)
            {
                // Hex parse: "FFFFFFFF" is the largest accepted value; anything larger or non-hex
                // makes Convert throw.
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
                throw new Exception("Tried to set non-settable field EventCode");
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }
            // Nothing after Status matches, so out-of-range indices return silently.
            if (index == ++i)
            {
                packetTemp.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
