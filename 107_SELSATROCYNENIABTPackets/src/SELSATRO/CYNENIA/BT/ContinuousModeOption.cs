using TxContinuousFields = SELSATRO.CYNENIA.BT.Packets.ProdTestTxContinuous.UserFieldsWrapper;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The continuous transmit test settings: power, channel, transmit type and the pattern with
    /// its length in bits.
    /// </summary>
    public class ContinuousModeOption : OptionsForm
    {
        public byte continuousPower;
        public int continuousChannel;
        public TxContinuousFields.TransmitTypeEnum transmitType;
        public byte patternLength;
        public string pattern = "";

        public ContinuousModeOption() : base("Continuous Mode Options") { }
    }
}
