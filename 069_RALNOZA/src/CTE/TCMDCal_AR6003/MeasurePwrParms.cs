namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>
    /// Inputs and state for one power measurement of a channel.
    /// </summary>
    public struct MeasurePwrParms
    {
        /// <summary>
        /// measure_power parameters
        /// </summary>
        public RawPerChanCalDataOlpc olpcData;

        /// <summary>
        /// double representatoin of manually set atten
        /// </summary>
        public double myAtten;

        /// <summary>
        /// initail sesnsor measurement
        /// </summary>
        public double txPower;

        /// <summary>
        /// targeted scale
        /// </summary>
        public int desiredScale;    // target scale adc

        /// <summary>
        /// TX mode required-- e.g CCK
        /// </summary>
        public int mode;

        /// <summary>
        /// flag to indicate whether we have overheated
        /// </summary>
        public bool overHeat;

        /// <summary>
        /// channel we are calibrating
        /// </summary>
        public int channel;

        /// <summary>
        /// measure_power_sleep_interval
        /// </summary>
        public int sleep_interval;  //// measure_power_sleep_interval
    }
}
