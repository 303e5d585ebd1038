/*
 * Renders a Vs Dut Rx Stat confirmation packet as nine editable fields: the five common header and
 * status fields followed by four receive statistics. The constructor builds the list via
 * UpdateFieldInfoFromPacket, which reads every value from UserFields. UpdatePacketFromFieldInfo
 * writes one edited hex string back by list position. The statistics sit at positions 5 to 8, so
 * any new field must be added at matching positions in both methods.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class VsDutRxStatConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public VsDutRxStatConfirmationInfo(VsDutRxStatConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Vs Dut Rx Stat Confirmation";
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
            VsDutRxStatConfirmation packetTemp = (VsDutRxStatConfirmation)packet;

            // Rebuilding from empty keeps exactly nine entries, which is what the index tests
            // below assume.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
            // The three counters are 32 bits wide and are formatted through the same FormatValue
            // call as the header fields.
            fieldInfoList.Add(new PacketFieldInfo("PacketCount", "Number of Packets that have been received since the test was started", 32, FormatValue(packetTemp.UserFields.Packetcount, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("PacketErrorCount", "Number of packets that contained an error since the test was started", 32, FormatValue(packetTemp.UserFields.Packeterrorcount, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("BitsErrorCount", "Number of bits that were in error since the test was started", 32, FormatValue(packetTemp.UserFields.Bitserrorcount, 32, false), "", "", "", true, true));
            // RSSI is 8 bits wide and, unlike the counters, passes only one trailing flag to
            // PacketFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "RSSI value from the last received packet", 8, FormatValue(packetTemp.UserFields.Rssi, 8, false), "", "", "", true));
        }

        /// <summary>
        /// Only the packet changes; UpdateFieldInfoFromPacket must run afterwards for the list to
        /// show the new value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsDutRxStatConfirmation packetTemp = (VsDutRxStatConfirmation)packet;
            // Each test pre-increments from -1, numbering the tests 0 to 8; index 6, for instance,
            // skips six tests and sets Packeterrorcount. An index of 9 or more falls through with
            // no effect.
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
                // Position 2 is the one field that cannot be set; every other position is parsed
                // and stored.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Length = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Counters are parsed as hex: "64" stores 100, and a value beyond 32 bits
                // overflows and throws.
                packetTemp.UserFields.Packetcount = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Packeterrorcount = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Bitserrorcount = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Rssi goes through the same 32-bit hex parse as the other fields, so "C4" stores
                // 196.
                packetTemp.UserFields.Rssi = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
