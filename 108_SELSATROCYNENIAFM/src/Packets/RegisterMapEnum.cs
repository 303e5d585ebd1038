namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// The FM Tranciever has a map of registers of 8-bit values. Registers are transfered as part of the FM Tranciever's packets.
    /// </summary>
    public enum RegisterMapEnum
    {
        /// <summary>
        /// Interrupt status 1 register.
        /// </summary>
        INTSTAT1,
        /// <summary>
        /// Interrupt status 2 register.
        /// </summary>
        INTSTAT2,
        /// <summary>
        /// Interrupt status 3 register.
        /// </summary>
        INTSTAT3,
        /// <summary>
        /// Rd_Control Register.
        /// </summary>
        RDCTRL,
        /// <summary>
        /// Frequency Register.
        /// </summary>
        FREQ,
        /// <summary>
        /// Tune Control Register.
        /// </summary>
        TUNECTRL,
        /// <summary>
        /// SeeK/scan Rd_Control 1 Register.
        /// </summary>
        SRCHRDS1,
        /// <summary>
        /// SeeK/scan Rd_Control 2 Register.
        /// </summary>
        SRCHRDS2,
        /// <summary>
        /// SeeK/scan Control Register.
        /// </summary>
        SRCHCTRL,
        /// <summary>
        /// Input Output Control Register.
        /// </summary>
        IOCTRL,
        /// <summary>
        /// RDS Control Register.
        /// </summary>
        RDSCTRL,
        /// <summary>
        /// Advanced Control Register
        /// </summary>
        ADVCTRL,
        /// <summary>
        /// Audio Gain Control Register.
        /// </summary>
        AUDIOCTRL,
        /// <summary>
        /// RSSI value, FITV and blend status
        /// </summary>
        RMSSI,
        /// <summary>
        /// Read the status of the I/O pins.
        /// </summary>
        IOVERC,
        /// <summary>
        /// 1st receieved RDS Data Byte 7:0.
        /// </summary>
        RDS1MSB,
        /// <summary>
        /// 2nd received RDS Data Byte 7:0.
        /// </summary>
        RDS1LSB,
        /// <summary>
        /// Status for 1st, 2nd, and 3rd received RDS Blocks.
        /// </summary>
        RDS1STAT,
        /// <summary>
        /// 3rd received RDS Data Byte 7:0.
        /// </summary>
        RDS2MSB,
        /// <summary>
        /// 4th receieved RDS Data Byte 7:0.
        /// </summary>
        RDS2LSB,
        /// <summary>
        /// Status for 4th and 5th received RDS Blocks.
        /// </summary>
        RDS2STAT,
        /// <summary>
        /// 5th receieved RDS Data Byte 7:0.
        /// </summary>
        RDS3MSB,
        /// <summary>
        /// 6th receieved RDS Data Byte 7:0.
        /// </summary>
        RDS3LSB,
        /// <summary>
        /// Status for 6th, 7th, and 8th received RDS Blocks.
        /// </summary>
        RDS3STAT,
        /// <summary>
        /// 7th received RDS Data Byte 7:0.
        /// </summary>
        RDS4MSB,
        /// <summary>
        /// 8th received RDS Data Byte 7:0.
        /// </summary>
        RDS4LSB,
        /// <summary>
        /// Status for 9th and 10th received RDS Blocks.
        /// </summary>
        RDS4STAT,
        /// <summary>
        /// AF/PI/PS/RT read index and RDS Byte count.
        /// </summary>
        RDSGROUP,
        /// <summary>
        /// RDS Symbol to Noise Ratio MSB[15:8].
        /// </summary>
        RDSSNRMSB,
        /// <summary>
        /// RDS Symbol to Noise Ratio LSB[7:0].
        /// </summary>
        RDSSNRLSB,
        /// <summary>
        /// Audio stream indicators Mono/Stereo, SNR_HI, HCC.
        /// </summary>
        AUDIOIND,
        /// <summary>
        /// External Transfer Control Register.
        /// </summary>
        XFRCTRL,
        /// <summary>
        /// External Transfer Data Register 0.
        /// </summary>
        XFRDAT0,
        /// <summary>
        /// External Transfer Data Register 1.
        /// </summary>
        XFRDAT1,
        /// <summary>
        /// External Transfer Data Register 2.
        /// </summary>
        XFRDAT2,
        /// <summary>
        /// External Transfer Data Register 3.
        /// </summary>
        XFRDAT3,
        /// <summary>
        /// External Transfer Data Register 4.
        /// </summary>
        XFRDAT4,
        /// <summary>
        /// External Transfer Data Register 5.
        /// </summary>
        XFRDAT5,
        /// <summary>
        /// External Transfer Data Register 6.
        /// </summary>
        XFRDAT6,
        /// <summary>
        /// External Transfer Data Register 7.
        /// </summary>
        XFRDAT7,
        /// <summary>
        /// External Transfer Data Register 8.
        /// </summary>
        XFRDAT8,
        /// <summary>
        /// External Transfer Data Register 9.
        /// </summary>
        XFRDAT9,
        /// <summary>
        /// External Transfer Data Register 10.
        /// </summary>
        XFRDAT10,
        /// <summary>
        /// External Transfer Data Register 11.
        /// </summary>
        XFRDAT11,
        /// <summary>
        /// External Transfer Data Register 12.
        /// </summary>
        XFRDAT12,
        /// <summary>
        /// External Transfer Data Register 13.
        /// </summary>
        XFRDAT13,
        /// <summary>
        /// External Transfer Data Register 14.
        /// </summary>
        XFRDAT14,
        /// <summary>
        /// External Transfer Data Register 15.
        /// </summary>
        XFRDAT15,
        /// <summary>
        /// Marks an invalid register map value.
        /// </summary>
        InvalidRegisterMapValue
    }
}
