/*
 * Describes a ReadRdsAlternativeFrequency request, which carries only Register Address and XFR
 * Mode. Each is shown with a name looked up from its value through RegisterMapInfo or
 * XfrModeMapInfo. Neither field can be set: UpdatePacketFromFieldInfo throws for index 0 or 1 and
 * ignores any other index, so this class never changes the packet.
 */
using System;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class ReadRdsAlternativeFrequencyInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ReadRdsAlternativeFrequencyInfo(ReadRdsAlternativeFrequency packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Rds Alternative Frequency"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            ReadRdsAlternativeFrequency packet = (ReadRdsAlternativeFrequency)this.packet;

            // Clearing first means a repeated call rebuilds the pair of entries rather than adding
            // a second pair.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, FormatValue(packet.UserFields.RegisterAddress, 8, false), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(packet.UserFields.RegisterAddress)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("XFR Mode", XfrModeMapInfo.XfrModeMapToDescription(), 8, FormatValue(packet.UserFields.XfrMode, 8, false), XfrModeMapInfo.XfrModeMapToString(XfrModeMapInfo.ValueToXfrModeMap(packet.UserFields.XfrMode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadRdsAlternativeFrequency packet = (ReadRdsAlternativeFrequency)this.packet;

            // Indexes follow the Add order above: 0 is Register Address and 1 is XFR Mode.
            int i = -1;

            if (index == ++i) throw new Exception("Tried to set non-settable field RegisterAddress");
            if (index == ++i) throw new Exception("Tried to set non-settable field XfrMode");
        }
    }
}
