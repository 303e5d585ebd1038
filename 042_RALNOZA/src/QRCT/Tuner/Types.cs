using System;
using System.Runtime.InteropServices;

namespace RALNOZA.QRCT.Tuner
{
    /// <summary>
    /// Zero is the only defined update type for the all-tuners request.
    /// </summary>
    public enum AllTunerUpdateType
    {
        All_Active_Tuners = 0
    };
    public enum TuneCodeFormatType
    {
        DEC,
        HEX
    }

    public enum TuneCodeSourceType
    {
        TUNER_HW,
        SW_MEMORY
    }
    /// <summary>
    /// Values count from 0 in declaration order, so the byte sent for a mode is its position here;
    /// reordering or inserting entries changes what the target receives.
    /// </summary>
    public enum TuneCodeUpdateType
    {
        Disable_Tunecode_Override,
        Enable_Tunecode_Override,
        Update_Tunecode_Once,
        Scenario_Override,
        Enable_ACL,
        Disable_ACL,
        AOL_Scenario_Override,
        Enable_MAAT_Mode_Override,
        Disable_MAAT_Mode_Override,
        Enable_AT_Scenario_Override,
        Disable_AT_Scenario_Override,
    }

    /// <summary>
    /// Pack = 1 with a fixed 16-entry array makes this match a byte-packed reply of sixteen tuner
    /// status records back to back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct GetTunerStatusInfoArray
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public GetTunerStatusInfoProperty[] TunerStatusInfoDataArray;
    }

    /// <summary>
    /// Packed with no padding, so each record is 4 single bytes, 8 tune code bytes, 4 bytes, 8
    /// mapping bytes, 3 bytes and 8 reserved bytes, 35 bytes in all; field order and array sizes
    /// must stay exactly as declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct GetTunerStatusInfoProperty
    {
        public byte ant_num;                                /* Antenna number */
        public byte tuner_mgr_type;                         /* Available Tuner Manager Type. This is extensible for future versions */
        public byte impedance_tx_algo_type;                 /* Impedance TX Tuning Algorithm Type in Tuner Manager */
        public byte tune_code_size;                         /* Size of tune code in bytes */
        /// <summary>
        /// Always 8 bytes regardless of tune_code_size; only the first tune_code_size bytes hold
        /// code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] tune_code_data;                       /* The 8-byte buffer to store the tune code data in LSB to MSB order */
        public byte device_state;                           /* Reports current device state based on Tuner Manager Event type received based on what is programmed to front end. This field can be in range of rfc_enums */
        public byte aperture_tx_algo_type;                  /* Aperture TX Tuning Algorithm Type in RFC */
        public byte rx_algo_type;                           /* RX Tuning Algorithm Type in RFC */
        public byte charge_pump_status;                     /* Reports charge pump statue */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] tune_code_mapping;                    /* 8-byte to represent the tunecode fields.
                                                               Byte: 0- reserved
                                                               Byte: 1- reserved
                                                               Byte: 2- reserved
                                                               Byte: 3- tx_tune_code_frontendio_3pos
                                                               Byte: 4- tx_tune_code_1_frontendio_4pos
                                                               Byte: 5- tx_tune_code_2_frontendio_4pos_mode1
                                                               Byte: 6- tx_tune_code_3_frontendio_4pos_mode2
                                                               Byte: 7- tx_tune_code_4_frontendio_4pos_mode3 */
        public byte impedance_scenario;                     /* 0 - PreTuning state(default state), 1 - Scenario 0, 2 - Scenario 1, 3 - Scenario 2, 4 - Scenario 3 */
        public byte aperture_scenario;                      /* FTM_RFC_APERTURE_TUNING_DEFAULT = 0,
                                                               FTM_RFC_APERTURE_TUNING_COARSE = 1,
                                                               FTM_RFC_APERTURE_TUNING_FINE_V1 = 2,
                                                               FTM_RFC_APERTURE_TUNING_FINE_V2 = 3,
                                                               FTM_RFC_APERTURE_TUNING_TEMPED = 4,
                                                               FTM_RFC_APERTURE_TUNING_TEMPED_GRPDLY = 5,
                                                               FTM_RFC_APERTURE_TUNING_TEMPED_TRANSV = 6,
                                                               FTM_RFC_APERTURE_TUNING_END */
        public byte asdiv_position;                         /* Represents current TX ASDIV postion */
        /// <summary>
        /// Keeps the record at its fixed size, so it cannot be removed even though no field reads
        /// it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] reserved;                             /* Reserved field for future use */
    }
}
