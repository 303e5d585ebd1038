/*
 * Describes a ReadRdsRadioText request, whose only fields are Register Address and XFR Mode. Each
 * is shown with a name looked up from its value through RegisterMapInfo or XfrModeMapInfo. Both
 * are fixed: UpdatePacketFromFieldInfo throws for index 0 or 1 and does nothing for any other
 * index.
 */
using System;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class ReadRdsRadioTextInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReadRdsRadioTextInfo(ReadRdsRadioText packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Rds Radio Text"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            ReadRdsRadioText packet = (ReadRdsRadioText)this.packet;

            // Clearing first means a repeated call rebuilds the two entries rather than adding two
            // more.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, FormatValue(packet.UserFields.RegisterAddress, 8, false), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(packet.UserFields.RegisterAddress)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("XFR Mode", XfrModeMapInfo.XfrModeMapToDescription(), 8, FormatValue(packet.UserFields.XfrMode, 8, false), XfrModeMapInfo.XfrModeMapToString(XfrModeMapInfo.ValueToXfrModeMap(packet.UserFields.XfrMode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRdsRadioText packet = (ReadRdsRadioText)this.packet;

            // i starts at -1, so the first ++i test matches index 0, in the order used by the Add
            // calls above.
            int i = -1;

            if (index == ++i) throw new Exception("Tried to set non-settable field RegisterAddress");
            if (index == ++i) throw new Exception("Tried to set non-settable field XfrMode");
        }
    }
}
