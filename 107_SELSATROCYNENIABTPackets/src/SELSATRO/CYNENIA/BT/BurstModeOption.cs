using TxBurstFields = SELSATRO.CYNENIA.BT.Packets.ProdTestTxBurst.UserFieldsWrapper;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The burst transmit test settings: the address and LT address, the channels (fixed, hopping
    /// or the connection's), the packet type and payload, power, whitening and the payload pattern.
    /// </summary>
    public class BurstModeOption : OptionsForm
    {
        public string bdAddress = "";
        public bool fixedChannel;
        public int[] channel = new int[5];
        public bool hopChannel;
        public int connectionChannel;
        public TxBurstFields.PacketTypeEnum packetType;
        public int payloadLength;
        public byte ltAddress;
        public byte power;
        public bool whiteningEnable;
        public TxBurstFields.TxPatternPayloadEnum transmitPattern;

        public BurstModeOption() : base("Burst Mode Options") { }
    }
}
