/*
 * Maps a Vs Dut Rx Test confirmation packet to five labelled fields and back. The constructor
 * fills the list straight away, and UpdateFieldInfoFromPacket replaces it from the packet's
 * UserFields. UpdatePacketFromFieldInfo parses an edited hex string into the UserFields member at
 * the given list position. The list order and the order of the index tests form one contract, so
 * reordering one without the other misroutes edits.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class VsDutRxTestConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public VsDutRxTestConfirmationInfo(VsDutRxTestConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Vs Dut Rx Test Confirmation";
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
            // The constructor takes only a VsDutRxTestConfirmation, which is the type this cast
            // expects.
            VsDutRxTestConfirmation packetTemp = (VsDutRxTestConfirmation)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            // ProtocolID gets both a numeric rendering and a name from ProtocolIdInfo, and its
            // second argument carries the ProtocolIdInfo description after a blank line.
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsDutRxTestConfirmation packetTemp = (VsDutRxTestConfirmation)packet;
            // With i starting at -1, the k-th test checks index k-1; index 1 therefore sets
            // Protocolid on the second test.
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
                // Event Code is not writable; this throw is the only outcome for position 2.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }
            // Status is the last position; any higher index leaves the method without changing the
            // packet.
            if (index == ++i)
            {
                packetTemp.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
