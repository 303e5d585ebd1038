/*
 * Names every transfer mode the FM transceiver's packets can select, as a plain enum with no
 * methods or state. The first block lists the read modes and the second lists the matching write
 * modes. Both blocks list the same data registers in the same order. InvalidXfrModeMapValue comes
 * last and sits outside both blocks, as a marker for a value that fits no mode.
 */
namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// No member is given an explicit value, so the underlying type is int and the values count up
    /// from 0 in declaration order. The 59 read members run from RDS_PS_0_READ = 0 to XFR_EXT_READ
    /// = 58. The write members repeat that order, so each one is its read counterpart plus 59:
    /// RDS_PS_0_WRITE = 59, CHIPID_WRITE = 26 + 59 = 85, and XFR_EXT_WRITE = 117. That leaves
    /// InvalidXfrModeMapValue = 118. Inserting, removing or reordering a member shifts every later
    /// value and breaks the read-to-write offset of 59.
    /// </summary>
    public enum XfrModeMapEnum
    {
        /// <summary>
        /// Rd_PS,0 Data Register 0.
        /// </summary>
        RDS_PS_0_READ,
        /// <summary>
        /// Rd_PS,1 Data Register 1.
        /// </summary>
        RDS_PS_1_READ,
        /// <summary>
        /// Rd_PS,2 Data Register 2.
        /// </summary>
        RDS_PS_2_READ,
        /// <summary>
        /// Rd_PS,3 Data Register 3.
        /// </summary>
        RDS_PS_3_READ,
        /// <summary>
        /// Rd_PS,4 Data Register 4.
        /// </summary>
        RDS_PS_4_READ,
        /// <summary>
        /// Rd_PS,5 Data Register 5.
        /// </summary>
        RDS_PS_5_READ,
        /// <summary>
        /// Rd_PS,6 Data Register 6.
        /// </summary>
        RDS_PS_6_READ,
        /// <summary>
        /// Rd_RT,0 Data Register 0.
        /// </summary>
        RDS_RT_0_READ,
        /// <summary>
        /// Rd_RT,1 Data Register 1.
        /// </summary>
        RDS_RT_1_READ,
        /// <summary>
        /// Rd_RT,2 Data Register 2.
        /// </summary>
        RDS_RT_2_READ,
        /// <summary>
        /// Rd_RT,3 Data Register 3.
        /// </summary>
        RDS_RT_3_READ,
        /// <summary>
        /// Rd_RT,4 Data Register 4.
        /// </summary>
        RDS_RT_4_READ,
        /// <summary>
        /// Rd_AF,0 Data Register 0.
        /// </summary>
        RDS_AF_0_READ,
        /// <summary>
        /// Rd_AF,1 Data Register 1.
        /// </summary>
        RDS_AF_1_READ,
        /// <summary>
        /// Rd_Config Data Register.
        /// </summary>
        RDS_CONFIG_READ,
        /// <summary>
        /// Rd_TX_Groups Data Register.
        /// </summary>
        RDS_TX_GROUPS_READ,
        /// <summary>
        /// Rd_Count,0 Data Register 0.
        /// </summary>
        RDS_COUNT_0_READ,
        /// <summary>
        /// Rd_Count,1 Data Register 1.
        /// </summary>
        RDS_COUNT_1_READ,
        /// <summary>
        /// Rd_Count,2 Data Register 2.
        /// </summary>
        RDS_COUNT_2_READ,
        /// <summary>
        /// Radio_Config Data Register.
        /// </summary>
        RADIO_CONFIG_READ,
        /// <summary>
        /// Rx_Config Data Register.
        /// </summary>
        RX_CONFIG_READ,
        /// <summary>
        /// Rx_Timers Data Register.
        /// </summary>
        RX_TIMERS_READ,
        /// <summary>
        /// Rx_Stations,0 Data Register 0.
        /// </summary>
        RX_STATIONS_0_READ,
        /// <summary>
        /// Rx_Stations,1 Data Register 1.
        /// </summary>
        RX_STATIONS_1_READ,
        /// <summary>
        /// Int_Ctrl Data Register.
        /// </summary>
        INT_CTRL_READ,
        /// <summary>
        /// Error Data Register.
        /// </summary>
        ERROR_READ,
        /// <summary>
        /// ChipID Data Register.
        /// </summary>
        CHIPID_READ,
        /// <summary>
        /// CAL_DAT,0 Data Register 0.
        /// </summary>
        CAL_DAT_0_READ,
        /// <summary>
        /// CAL_DAT,1 Data Register 1.
        /// </summary>
        CAL_DAT_1_READ,
        /// <summary>
        /// CAL_DAT,2 Data Register 2.
        /// </summary>
        CAL_DAT_2_READ,
        /// <summary>
        /// CAL_DAT,3 Data Register 3.
        /// </summary>
        CAL_DAT_3_READ,
        /// <summary>
        /// CAL_CFG,0 Data Register 0.
        /// </summary>
        CAL_CFG_0_READ,
        /// <summary>
        /// CAL_CFG,1 Data Register 1.
        /// </summary>
        CAL_CFG_1_READ,
        /// <summary>
        /// Dig_Intf,0 Data Register 0.
        /// </summary>
        DIG_INTF_0_READ,
        /// <summary>
        /// Dig_Intf,1 Data Register 1.
        /// </summary>
        DIG_INTF_1_READ,
        /// <summary>
        /// Dig_AGC,0 Data Register 0.
        /// </summary>
        DIG_AGC_0_READ,
        /// <summary>
        /// Dig_AGC,1 Data Register 1.
        /// </summary>
        DIG_AGC_1_READ,
        /// <summary>
        /// Dig_AGC,2 Data Register 2.
        /// </summary>
        DIG_AGC_2_READ,
        /// <summary>
        /// Dig_Audio,0 Data Register 0.
        /// </summary>
        DIG_AUDIO_0_READ,
        /// <summary>
        /// Dig_Audio,1 Data Register 1.
        /// </summary>
        DIG_AUDIO_1_READ,
        /// <summary>
        /// Dig_Audio,2 Data Register 2.
        /// </summary>
        DIG_AUDIO_2_READ,
        /// <summary>
        /// Dig_Audio,3 Data Register 3.
        /// </summary>
        DIG_AUDIO_3_READ,
        /// <summary>
        /// Dig_Audio,4 Data Register 4.
        /// </summary>
        DIG_AUDIO_4_READ,
        /// <summary>
        /// Dig_RXRDS,0 Data Register 0.
        /// </summary>
        DIG_RXRDS_0_READ,
        /// <summary>
        /// Dig_DCC Data Register.
        /// </summary>
        DIG_DCC_READ,
        /// <summary>
        /// Dig_Spur Data Register.
        /// </summary>
        DIG_SPUR_READ,
        /// <summary>
        /// Dig_Pilot Data Register.
        /// </summary>
        DIG_PILOT_READ,
        /// <summary>
        /// Dig_Rx Data Register.
        /// </summary>
        DIG_RX_READ,
        /// <summary>
        /// Dig_Intf,2 Data Register 2.
        /// </summary>
        DIG_INTF_2_READ,
        /// <summary>
        /// Dig_Intf,3 Data Register 3.
        /// </summary>
        DIG_INTF_3_READ,
        /// <summary>
        /// Dig_TX,0 Data Register 0.
        /// </summary>
        DIG_TX_0_READ,
        /// <summary>
        /// Dig_TX,1 Data Register 1.
        /// </summary>
        DIG_TX_1_READ,
        /// <summary>
        /// Dig_RXRDS,1 Data Register 1.
        /// </summary>
        DIG_RXRDS_1_READ,
        /// <summary>
        /// Rd_Custom Data Register.
        /// </summary>
        RDS_CUSTOM_READ,
        /// <summary>
        /// Reserved read mode.
        /// </summary>
        RESERVED_READ,
        /// <summary>
        /// PhyTest_Config Data Register.
        /// </summary>
        PHY_CONFIG_READ,
        /// <summary>
        /// PhyTest_TxBlock Data Register.
        /// </summary>
        PHY_TXBLOCK_READ,
        /// <summary>
        /// PhyTest_Tcb Data Register.
        /// </summary>
        PHY_TCB_READ,
        /// <summary>
        /// Xfr_Ext Data Register (STHV/THRV only).
        /// </summary>
        XFR_EXT_READ,

        /// <summary>
        /// Wt_PS,0 Data Register 0.
        /// </summary>
        RDS_PS_0_WRITE,
        /// <summary>
        /// Wt_PS,1 Data Register 1.
        /// </summary>
        RDS_PS_1_WRITE,
        /// <summary>
        /// Wt_PS,2 Data Register 2.
        /// </summary>
        RDS_PS_2_WRITE,
        /// <summary>
        /// Wt_PS,3 Data Register 3.
        /// </summary>
        RDS_PS_3_WRITE,
        /// <summary>
        /// Wt_PS,4 Data Register 4.
        /// </summary>
        RDS_PS_4_WRITE,
        /// <summary>
        /// Wt_PS,5 Data Register 5.
        /// </summary>
        RDS_PS_5_WRITE,
        /// <summary>
        /// Wt_PS,6 Data Register 6.
        /// </summary>
        RDS_PS_6_WRITE,
        /// <summary>
        /// Wt_RT,0 Data Register 0.
        /// </summary>
        RDS_RT_0_WRITE,
        /// <summary>
        /// Wt_RT,1 Data Register 1.
        /// </summary>
        RDS_RT_1_WRITE,
        /// <summary>
        /// Wt_RT,2 Data Register 2.
        /// </summary>
        RDS_RT_2_WRITE,
        /// <summary>
        /// Wt_RT,3 Data Register 3.
        /// </summary>
        RDS_RT_3_WRITE,
        /// <summary>
        /// Wt_RT,4 Data Register 4.
        /// </summary>
        RDS_RT_4_WRITE,
        /// <summary>
        /// Wt_AF,0 Data Register 0.
        /// </summary>
        RDS_AF_0_WRITE,
        /// <summary>
        /// Wt_AF,1 Data Register 1.
        /// </summary>
        RDS_AF_1_WRITE,
        /// <summary>
        /// Wt_Config Data Register.
        /// </summary>
        RDS_CONFIG_WRITE,
        /// <summary>
        /// Wt_TX_Groups.
        /// </summary>
        RDS_TX_GROUPS_WRITE,
        /// <summary>
        /// Wt_Count,0 Data Register 0.
        /// </summary>
        RDS_COUNT_0_WRITE,
        /// <summary>
        /// Wt_Count,1 Data Register 1.
        /// </summary>
        RDS_COUNT_1_WRITE,
        /// <summary>
        /// Wt_Count,2 Data Register 2.
        /// </summary>
        RDS_COUNT_2_WRITE,
        /// <summary>
        /// Radio_Config Data Register.
        /// </summary>
        RADIO_CONFIG_WRITE,
        /// <summary>
        /// Rx_Config Data Register.
        /// </summary>
        RX_CONFIG_WRITE,
        /// <summary>
        /// Tx_Timers Data Register.
        /// </summary>
        RX_TIMERS_WRITE,
        /// <summary>
        /// Rx_Stations,0 Data Register 0.
        /// </summary>
        RX_STATIONS_0_WRITE,
        /// <summary>
        /// Rx_Stations,1 Data Register 1.
        /// </summary>
        RX_STATIONS_1_WRITE,
        /// <summary>
        /// Int_Ctrl Data Register.
        /// </summary>
        INT_CTRL_WRITE,
        /// <summary>
        /// Error Data Register.
        /// </summary>
        ERROR_WRITE,
        /// <summary>
        /// ChipID Data Register.
        /// </summary>
        CHIPID_WRITE,
        /// <summary>
        /// CAL_DAT,0 Data Register 0.
        /// </summary>
        CAL_DAT_0_WRITE,
        /// <summary>
        /// CAL_DAT,1 Data Register 1.
        /// </summary>
        CAL_DAT_1_WRITE,
        /// <summary>
        /// CAL_DAT,2 Data Register 2.
        /// </summary>
        CAL_DAT_2_WRITE,
        /// <summary>
        /// CAL_DAT,3 Data Register 3.
        /// </summary>
        CAL_DAT_3_WRITE,
        /// <summary>
        /// CAL_CFG,0 Data Register 0.
        /// </summary>
        CAL_CFG_0_WRITE,
        /// <summary>
        /// CAL_CFG,1 Data Register 1.
        /// </summary>
        CAL_CFG_1_WRITE,
        /// <summary>
        /// Dig_Intf,0 Data Register 0.
        /// </summary>
        DIG_INTF_0_WRITE,
        /// <summary>
        /// Dig_Intf,1 Data Register 1.
        /// </summary>
        DIG_INTF_1_WRITE,
        /// <summary>
        /// Dig_AGC,0 Data Register 0.
        /// </summary>
        DIG_AGC_0_WRITE,
        /// <summary>
        /// Dig_AGC,1 Data Register 1.
        /// </summary>
        DIG_AGC_1_WRITE,
        /// <summary>
        /// Dig_AGC,2 Data Register 2.
        /// </summary>
        DIG_AGC_2_WRITE,
        /// <summary>
        /// Dig_Audio,0 Data Register 0.
        /// </summary>
        DIG_AUDIO_0_WRITE,
        /// <summary>
        /// Dig_Audio,1 Data Register 1.
        /// </summary>
        DIG_AUDIO_1_WRITE,
        /// <summary>
        /// Dig_Audio,2 Data Register 2.
        /// </summary>
        DIG_AUDIO_2_WRITE,
        /// <summary>
        /// Dig_Audio,3 Data Register 3.
        /// </summary>
        DIG_AUDIO_3_WRITE,
        /// <summary>
        /// Dig_Audio,4 Data Register 4.
        /// </summary>
        DIG_AUDIO_4_WRITE,
        /// <summary>
        /// Dig_RXRDS,0 Data Register 0.
        /// </summary>
        DIG_RXRDS_0_WRITE,
        /// <summary>
        /// Dig_DCC Data Register.
        /// </summary>
        DIG_DCC_WRITE,
        /// <summary>
        /// Dig_Spur Data Register.
        /// </summary>
        DIG_SPUR_WRITE,
        /// <summary>
        /// Dig_Pilot Data Register.
        /// </summary>
        DIG_PILOT_WRITE,
        /// <summary>
        /// Dig_Rx Data Register.
        /// </summary>
        DIG_RX_WRITE,
        /// <summary>
        /// Dig_Intf,2 Data Register 2.
        /// </summary>
        DIG_INTF_2_WRITE,
        /// <summary>
        /// Dig_Intf,3 Data Register 3.
        /// </summary>
        DIG_INTF_3_WRITE,
        /// <summary>
        /// Dig_TX,0 Data Register 0.
        /// </summary>
        DIG_TX_0_WRITE,
        /// <summary>
        /// Dig_TX,1 Data Register 1.
        /// </summary>
        DIG_TX_1_WRITE,
        /// <summary>
        /// Dig_RXRDS,1 Data Register 1.
        /// </summary>
        DIG_RXRDS_1_WRITE,
        /// <summary>
        /// Wt_Custom Data Register.
        /// </summary>
        RDS_CUSTOM_WRITE,
        /// <summary>
        /// Reserved write mode.
        /// </summary>
        RESERVED_WRITE,
        /// <summary>
        /// PhyTest_Config Data Register.
        /// </summary>        
        PHY_CONFIG_WRITE,
        /// <summary>
        /// PhyTest_TxBlock Data Register.
        /// </summary>
        PHY_TXBLOCK_WRITE,
        /// <summary>
        /// PhyTest_Tcb Data Register.
        /// </summary>
        PHY_TCB_WRITE,
        /// <summary>
        /// Xfr_Ext Data Register.
        /// </summary>
        XFR_EXT_WRITE,
        /// <summary>
        /// Marks an invalid transfer mode value.
        /// </summary>
        InvalidXfrModeMapValue
    }
}
