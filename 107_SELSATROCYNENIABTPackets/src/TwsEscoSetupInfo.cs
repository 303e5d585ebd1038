/*
 * Shows the Tws Esco setup command as four entries: a fixed sub-opcode, two 48-bit device
 * addresses and a microphone path byte. It also writes hex edits back into the packet. The
 * constructor fills the list, and UpdateFieldInfoFromPacket rebuilds it. UpdatePacketFromFieldInfo
 * uses the same positions: 0 is refused, 1 and 2 set the addresses, and 3 sets the path.
 */
using System;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class TwsEscoSetupInfo : PacketInfoBase
    {
        public TwsEscoSetupInfo(TwsEscoSetup packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Tws Esco Setup";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            TwsEscoSetup p = (TwsEscoSetup)packet;
            // Clearing keeps the list at exactly four entries, so the setter's positions stay
            // valid.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VS_TWS_eSCO_SETUP", 8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false));
            // The addresses are 48-bit entries, and only these carry a true second flag.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR_LEFT", "", 48, FormatValue(p.UserFields.BdAddrLeft, 48), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR_RIGHT", "", 48, FormatValue(p.UserFields.BdAddrRight, 48), "", "", "", true, true, false));
            // The path byte is mapped to an enum and then to text through MicrophonePathInfo, so
            // the entry shows its readable name.
            fieldInfoList.Add(new PacketFieldInfo("Microphone_Path", TwsEscoSetup.UserFieldsWrapper.MicrophonePathInfo.MicrophonePathToDescription(), 8, FormatValue(p.UserFields.MicrophonePath, 8), TwsEscoSetup.UserFieldsWrapper.MicrophonePathInfo.MicrophonePathToString(TwsEscoSetup.UserFieldsWrapper.MicrophonePathInfo.ValueToMicrophonePath(p.UserFields.MicrophonePath)), "", "", true, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TwsEscoSetup p = (TwsEscoSetup)packet;
            // Because the counter is pre-incremented, the first compare is against 0 and the chain
            // below continues from 1.
            int count = -1;

            if (index == ++count) {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }

            if (index == ++count) {
                // ToUInt64 is used because a 48-bit address does not fit in a 32-bit uint.
                // "0123456789AB" parses to 0x0123456789AB, and up to 16 hex digits are accepted.
                p.UserFields.BdAddrLeft = Convert.ToUInt64(value, 16);
            } else if (index == ++count) {
                p.UserFields.BdAddrRight = Convert.ToUInt64(value, 16);
            } else if (index == ++count) {
                // The path is read as hex. Non-hex text throws, and no field is changed.
                p.UserFields.MicrophonePath = Convert.ToUInt32(value, 16);
            }
        }
    }
}
