/*
 * Turns a Vs Dut Enable confirmation packet into five display fields and applies edits from them
 * back to the packet. UpdateFieldInfoFromPacket is run once by the constructor and reads each
 * UserFields member into a PacketFieldInfo in a fixed order. UpdatePacketFromFieldInfo uses that
 * same order to decide which member an edited string belongs to. Its display group string is the
 * same one the Mlme confirmation classes return.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class VsDutEnableConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public VsDutEnableConfirmationInfo(VsDutEnableConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Vs Dut Enable Confirmation";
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
            VsDutEnableConfirmation packetTemp = (VsDutEnableConfirmation)packet;

            // Without this clear, each rebuild would add a further five entries and shift every
            // index UpdatePacketFromFieldInfo relies on.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            // The opcode is shown through CommandOpcodeInfo lookups but is read-only: writing
            // position 2 throws.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsDutEnableConfirmation packetTemp = (VsDutEnableConfirmation)packet;
            // The counter goes from -1 to 0 at the first test, so the tests match indices 0
            // through 4; index 2 hits the Event Code throw and nothing is changed.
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
                throw new Exception("Tried to set non-settable field EventCode");
            }
            if (index == ++i)
            {
                // Length is parsed as hex like every other field, so "0010" stores 16.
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
