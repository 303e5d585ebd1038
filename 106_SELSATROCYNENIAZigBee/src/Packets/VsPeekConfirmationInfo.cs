/*
 * Shows a Vs Peek confirmation packet as the five common fields followed by Address, PeekLength
 * and a variable-length Data field, and writes edited hex text back into it. The constructor
 * builds the list through UpdateFieldInfoFromPacket from the packet's UserFields, and
 * UpdatePacketFromFieldInfo sets one member by list position. Data holds one entry per two hex
 * characters, so both its displayed width and its parsing depend on how many entries DataList
 * already holds.
 */
#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class VsPeekConfirmationInfo : PacketInfoBase
    {
        #region Construction and Destruction

        public VsPeekConfirmationInfo(VsPeekConfirmation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Vs Peek Confirmation";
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
            VsPeekConfirmation packetTemp = (VsPeekConfirmation)packet;

            // A fresh list on each call keeps the eight positions aligned with the index tests
            // below.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packetTemp.UserFields.Packetlength, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packetTemp.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packetTemp.UserFields.Protocolid)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packetTemp.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTemp.UserFields.EventCode))));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packetTemp.UserFields.Length, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTemp.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTemp.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Address", "", 32, FormatValue(packetTemp.UserFields.Address, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("PeekLength", "", 16, FormatValue(packetTemp.UserFields.Peeklength, 16, false), "", "", "", true, true));
            // The width is eight bits per DataList entry, so four entries give a 32-bit field, and
            // FormatValue receives the whole list.
            fieldInfoList.Add(new PacketFieldInfo("Data", "", (packetTemp.UserFields.DataList.Count * 8), FormatValue(packetTemp.UserFields.DataList, (packetTemp.UserFields.DataList.Count * 8), false), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsPeekConfirmation packetTemp = (VsPeekConfirmation)packet;
            // Starting at -1 and pre-incrementing numbers the tests 0 to 7; index 7 passes seven
            // failed tests and reaches the Data branch.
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
                // Address is parsed as hex, so "100" stores 256.
                packetTemp.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packetTemp.UserFields.Peeklength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // The returned string is then consumed two hex characters per DataList entry. It
                // needs an even length and at most two characters per existing entry, otherwise
                // Substring or the list indexer throws.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetTemp.UserFields.DataList.Count);

                // The loop runs until the string is empty, filling entries from index 0 upward. It
                // overwrites entries but never adds or removes any, so DataList.Count is
                // unchanged.
                for (int j = 0; value.Length > 0; ++j)
                {
                    string t1 = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Each pair becomes one value: "0A1B" puts 0x0A in entry 0 and 0x1B in entry
                    // 1.
                    packetTemp.UserFields.DataList[j] = Convert.ToUInt32(t1, 16);
                }
                return;
            }
        }

        #endregion
    }
}
