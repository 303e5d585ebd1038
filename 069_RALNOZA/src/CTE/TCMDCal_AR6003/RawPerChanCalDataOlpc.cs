namespace RALNOZA.CTE.TCMDCal_AR6003
{
        /// <summary>
    /// Raw perchannel data for OLPC cal.
    /// </summary>
    public struct RawPerChanCalDataOlpc
    {
        /// <summary> olpc gain delta x 10 value. </summary>
        public int olpc_gain_delta_t10;

        /// <summary> olpc gain delta value. </summary>
        public char olpc_gain_delta;

        /// <summary> thermistor cal value. </summary>
        public byte therm_cal_value;

        /// <summary> voltage cal value. </summary>
        public byte volt_cal_value;

        /// <summary>
        /// Gain index used when this channel was measured.
        /// </summary>
        public byte pcdac;

        /// <summary> pwr point t4 </summary>
        public char pwr_t4;

        /// <summary> pwr point t2 </summary>
        public byte pwr_t2;

        /// <summary> desired cck scale factor</summary>
        public byte desired_scale_cck;

        /// <summary> desired psk scale factor (does not apply to AR6003)</summary>
        public byte desired_scale_psk;

        /// <summary> desired qam scale factor (does not apply to AR6003)</summary>
        public byte desired_scale_qam;

        /// <summary> desired 1m invalid data (does not apply to AR6003)</summary>
        public byte desired_scale_1m;

        /// <summary> desired 11m invalid data (does not apply to AR6003)</summary>
        public byte desired_scale_11m;

        /// <summary> desired 6m invalid data (does not apply to AR6003)</summary>
        public byte desired_scale_6m;

        /// <summary> desired 36m invalid data (does not apply to AR6003)</summary>
        public byte desired_scale_36m;

        /// <summary> desired 54m invalid data (does not apply to AR6003)</summary>
        public byte desired_scale_54m;

        /// <summary> desired mcs0ht20 scale factor</summary>
        public byte desired_scale_mcs0ht20;

        /// <summary> desired mcs7ht20 scale factor</summary>
        public byte desired_scale_mcs7ht20;

        /// <summary> desired mcs0ht40 scale factor</summary>
        public byte desired_scale_mcs0ht40;

        /// <summary> desired mcs7ht40 scale factor</summary>
        public byte desired_scale_mcs7ht40;
    }
}
