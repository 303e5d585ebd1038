using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  Use this command to run the FM VCO BIST (Built-In Self Test)
    //  Make sure that Peek/Poke register has programed to set Xmode pll [16] = 0x1, before sending this command.
    //  
    //  Generated from:
    //  Event == Vendor Debug Event
    //  MessageName == CHIP_TEST_VCO_BIST

    //
    //  Packet implementation
    //
    public class ChipTestVcoBistInfo : PacketInfoBase
    {

        public ChipTestVcoBistInfo(ChipTestVcoBist packet)
            :
            base(packet)
        {
            // The two threshold rows are built at construction.
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Chip Test Vco Bist";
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
            ChipTestVcoBist p = (ChipTestVcoBist)this.packet;

            fieldInfoList.Clear();
            // Low threshold is row 0 and high threshold row 1; no check keeps low at or below
            // high.
            fieldInfoList.Add(new PacketFieldInfo("VCO BIST Low",
                                                  "VCO BIST Low Threshold",
                                                  8,
                                                  this.FormatValue(p.UserFields.VcoBistLow, 8)));
            fieldInfoList.Add(new PacketFieldInfo("VCO BIST High",
                                                  "VCO BIST High Threshold",
                                                  8,
                                                  this.FormatValue(p.UserFields.VcoBistHigh, 8)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ChipTestVcoBist p = (ChipTestVcoBist)this.packet;
            // j starts at -1 so the first pre-increment selects row 0.
            int j = -1;

            if (index == ++j)
            {
                p.UserFields.VcoBistLow = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Any index other than 0 or 1 is ignored.
                p.UserFields.VcoBistHigh = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
