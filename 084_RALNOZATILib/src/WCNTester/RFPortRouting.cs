namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Enum definition of synthesizer RF Port Routing options
    /// </summary>
    public enum RFPortRouting
    {
        /// <summary>
        /// Default use the set option cfg to initialize and configure final chipset routing 
        /// </summary>
        USE_CFG_FILE_OPTCONFIG = 0,

        /// <summary>
        /// Use set external configuration input file instead.
        /// </summary>
        USE_EXTERNAL_ROUTING = 1,
        Direct = USE_CFG_FILE_OPTCONFIG,
        ExtLoss = USE_EXTERNAL_ROUTING,
        tilib_SpecifiedCalDevice = 4
    }
}
