namespace RALNOZA.MultiplexManager
{
    /// <summary>
    /// Values of a DUT's MULTIPLEXER_TYPE. 0, the value of a DUT without the element, is an ordinary
    /// multiplexed DUT; QCTE marks a DUT whose ports SetPorsPathsGlobalVariable leaves to the non-MM
    /// measurement.
    /// </summary>
    public static class MultiplexerTypeEnum
    {
        public const int QCTE = 1;
    }
}
