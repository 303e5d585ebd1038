using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  Use this command to process Or apply the FM Calibration parameter.
    //  Make sure that Peek/Poke register has programed to set Xmode pll [16] = 0x1, before sending this command.
    //  
    //  Generated from:
    //  Event == Vendor Debug Event
    //  MessageName == CHIP_TEST_PROCESS_CAL

    //
    //  Packet implementation
    //
    public class ChipTestProcessCalInfo : PacketInfoBase
    {

        public ChipTestProcessCalInfo(ChipTestProcessCal packet)
            :
            base(packet)
        {
            // Builds the field list once; this command carries no editable fields.
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Chip Test Process Cal";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            ChipTestProcessCal p = (ChipTestProcessCal)this.packet;

            // With no rows, the editor shows an empty list for this packet.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// With no rows there is no valid index, so every call does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

        }

    }
}
