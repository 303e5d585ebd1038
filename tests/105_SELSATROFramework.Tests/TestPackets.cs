using System;
using SELSATRO.Framework;

namespace SELSATRO.Framework.Tests
{
    // Two small packets laid out like the generated ones: a fixed opcode byte, then fields.
    public class OpcodePacket : PacketBase
    {
        public uint Opcode = 0x01;
        public uint Value;
        public uint Wide;

        public override PacketType Type { get { return PacketType.Command; } }
        public override Type[] ExpectedResponseTypes { get { return new Type[0]; } }
        public override PacketInfoBase Info { get { return null; } }

        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            Value = bitBuilder.RemoveBitsAsUint(4);
            Wide = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            return bitBuilder.GetNumberOfBits() <= 7;
        }

        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(Value, 4);
            bitBuilder.AddBitsAsUintLittleEndian(Wide, 16);
            return bitBuilder.ToString();
        }
    }

    public class OtherOpcodePacket : OpcodePacket
    {
        public OtherOpcodePacket() { Opcode = 0x02; }
    }

    public class TestPacketList : PacketListBase
    {
        private readonly System.Collections.Generic.List<PacketBase> packets =
            new System.Collections.Generic.List<PacketBase> { new OpcodePacket(), new OtherOpcodePacket() };
        public override System.Collections.Generic.List<PacketBase> Packets { get { return packets; } }
    }
}
