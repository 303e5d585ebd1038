namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// This enum is to determine the modem family and display the required UI at runtime.
    /// </summary>
    public enum ModemFamily {
        /// <summary> Default Values </summary>
        UNKNOWN,

        /// <summary> Collectively for 9x05X, 9x25X, 9x15WP </summary>
        CE,

        /// <summary> Collectively for 9x45X, 520X, 620X, 50X </summary>
        HE,                     
        
        /// <summary> AT - Artemis Only </summary>
        AT,
        
        /// <summary> Triton - TP </summary>
        TH,

        /// <summary> TA - Triton Only </summary>
        TA,        
        
        /// <summary> MSM 8995 targets - Norway </summary>
        JO,

        /// <summary> Barasingha - BO </summary>
        BO,

        /// <summary> TR - Tritium </summary>
        TR,

        /// <summary> DPM = datapack target. </summary>
        DPM,

        /// <summary> Mavrick </summary>
        DI,

        /// <summary> Hana - 660 </summary>
        HI,

        /// <summary> Hana - 660 MCW </summary>
        HI10,

        /// <summary> Hana - 660 NB (has data & apps processors) </summary>
        HI20AndAbove,

        /// <summary> Nicobar - 710 </summary>
        CT,

        /// <summary> Rumi - SC7290 </summary>
        HA, 

        /// <summary> Jal - SA4150 </summary>
        DE
    };
}
