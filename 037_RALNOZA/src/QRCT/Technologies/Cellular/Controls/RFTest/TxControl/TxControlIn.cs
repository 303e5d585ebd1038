using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxControl;
using RALNOZA.QRCT.ModuleLib.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxControl
{
    /// <summary>
    /// Tx Control  In class
    /// </summary>
    internal class TxControlIn
    {
        /// <summary>
        /// Gets or Sets Subscription.
        /// Subscription is used to get SimId (1=DSDS Sim1,2=DSDS Sim2)
        /// </summary>
        [Order(1)]
        public uint Subscription { get; set; }

        /// <summary>
        /// Gets or Sets Technology.
        /// Technology is used to set the measurement type (LTE/WCDMA/GSM).
        /// </summary>
        [Order(2)]
        public uint Technology { get; set; }

        /// <summary>
        /// Gets or Sets NumProperties
        /// Number of properties.
        /// </summary>
        [Order(3)]
        public uint NumProperties { get; set; }

        /// <summary>
        /// Gets or Sets Properties.
        /// Tx Control Properties.
        /// </summary>
        [Order(4)]
        public byte[] Properties { get; set; }


    }

     /// <summary>
     /// Tx Control Properties
     /// </summary>
    internal class TxControlProperties
    {
        /// <summary>
        /// Gets or Sets SelectCarrier. 
        /// To select carrier based on carrier. 
        /// </summary>
        [Order(0)]
        public Boolean SelectCarrier { get; set; }

        /// <summary>
        /// Gets or Sets TxCarrier
        /// Tx Carrier. This is a list of PCS, A, B or GSM Carriers.
        /// </summary>        
        [Order(1)]
        [PropertyType((ulong)Constants.PropertyType.TX_CARRIER)]
        public QComboBoxViewModel TxCarrier { get; set; }


        /// <summary>
        /// Gets or Sets RFM Device.
        /// To overide the device from RFConfig.xml.
        /// </summary>        
        [Order(2)]
        [PropertyType((ulong)Constants.PropertyType.RFM_DEVICE)]
        public string RfmDevice { get; set; }

        /// <summary>
        /// Gets or Sets TxAction.
        /// Tx State, Start, On or OFF.
        /// </summary>
        [Order(3)]
        [PropertyType((ulong)Constants.PropertyType.TX_ACTION)]
        public QComboBoxViewModel TxAction { get; set; }

        /// <summary>
        /// Gets or Sets TxPower.
        /// Tx Power used for Tx in dBm (For WCDMA and GSM 1Xrtt, GSM Tx power is in DAC value).
        /// </summary>
        [Order(4)]
        [PropertyType((ulong)Constants.PropertyType.LTE_TX_PWR)]
        public string TxPower { get; set; }

        /// <summary>
        /// Gets or Sets LteStartRb.
        /// Resource block start index.
        /// </summary>
        [Order(5)]
        [PropertyType((ulong)Constants.PropertyType.LTE_START_RB)]
        public string LteStartRb { get; set; }

        /// <summary>
        /// Gets or Sets Reserved1.
        /// place holder to provide the Lte Start Resource block information.
        /// </summary>
        [Order(6)]
        [PropertyType((ulong)Constants.PropertyType.RESERVED)]
        public string Reserved1 { get; set; }

        /// <summary>
        /// Gets or sets LteNumRb.
        /// Number of Resource Blocks
        /// </summary>
        [Order(7)]
        [PropertyType((ulong)Constants.PropertyType.LTE_NUM_RBS)]
        public string LteNumRb { get; set; }

         /// <summary>
        /// Gets or Sets TxWaveform.
        /// Tx Waveform type (LTE_UL_CHAN_PUSCH, WCDMA_ DPCCH_PRACH_LOOP or GSM_MOD_8PSK_MCS9)
        /// </summary>
        [Order(8)]
        [PropertyType((ulong)Constants.PropertyType.TX_WAVEFORM)]
        public QComboBoxViewModel TxWaveform { get; set; }

      

        /// <summary>
        /// Gets or Sets LteNetSigValue.
        /// Network Signal Value.
        /// </summary>
        [Order(9)]
        [PropertyType((ulong)Constants.PropertyType.LTE_NET_SIG_VALUE)]
        public string LteNetSigValue { get; set; }

        /// <summary>
        /// Gets or Sets GsmTxSlotNum.
        /// GSM Tx slot number.
        /// </summary>
        [Order(10)]
        [PropertyType((ulong)Constants.PropertyType.GSM_TX_SLOT_NUM)]
        public string GsmTxSlotNum { get; set; }


        /// <summary>
        /// Gets or Sets TxModulation.
        /// Tx modulation.
        /// </summary>
        [Order(11)]
        [PropertyType((ulong)Constants.PropertyType.LTE_MODULATION)]
        public QComboBoxViewModel TxModulation { get; set; }

        /// <summary>
        /// Gets or Sets TxOnDuration.
        /// </summary>
        [Order(12)]
        [PropertyType((ulong)Constants.PropertyType.RESERVED1)]
        public string TxOnDuration { get; set; }

        /// <summary>
        /// Gets or Sets ULBurstPattern.
        /// </summary>
        [Order(13)]
        [PropertyType((ulong)Constants.PropertyType.RESERVED2)]
        public string ULBurstPattern { get; set; }


        /// <summary>
        /// Gets or Sets ContiguousSlotNum.
        /// Contiguous slot number.
        /// </summary>
        [Order(14)]
        public string ContiguousSlotNum { get; set; }

        /// <summary>
        /// Gets or Sets  MultiSlotProperties.
        /// Multislot properties.
        /// </summary>
        [Order(15)]
        public List<MultiSlotProperties> MultiSlotProperties { get; set; }

        /// <summary>
        /// Gets or Sets OverrideUEPowerClass
        /// </summary>
        [Order(16)]
        [PropertyType((ulong)Constants.PropertyType.OVERRIDE_UE_POWER_CLASS)]
        public QComboBoxViewModel OverrideUEPowerClass { get; set; }
        /// <summary>
        /// Gets or Sets SubTechnology.
        /// SubTechnology is used to get Subtechnology type (0=RawPower,1=TxPower,2=BTPower,3=MULTISLOT)
        /// </summary>
        [Order(17)]
        [PropertyType((ulong)Constants.PropertyType.VALUE20)]
        public string SubTechnology { get; set; }
    }

    /// <summary>
    /// Multi Slot Properties
    /// </summary>
    internal class MultiSlotProperties
    {
        /// <summary>
        /// Gets or Sets TxCarrier
        /// Tx Carrier. This is a list of PCS, A, B or GSM Carriers.
        /// </summary>
        [Order(1)]
        [PropertyType((ulong)Constants.PropertyType.TX_CARRIER)]
        public QComboBoxViewModel TxCarrier { get; set; }

        /// <summary>
        /// Gets or Sets RFM Device.
        /// To overide the device from RFConfig.xml. 
        /// </summary>
        [Order(2)]
        [PropertyType((ulong)Constants.PropertyType.RFM_DEVICE)]
        public string RfmDevice { get; set; }

        /// <summary>
        /// Gets or Sets TxModulation.
        /// Tx modulation.
        /// </summary>
        [Order(2)]
        [PropertyType((ulong)Constants.PropertyType.LTE_MODULATION)]
        public QComboBoxViewModel TxModulation { get; set; }

        /// <summary>
        /// Gets or Sets GsmTxSlotNum.
        /// GSM Tx slot number.
        /// </summary>
        [Order(3)]
        [PropertyType((ulong)Constants.PropertyType.GSM_TX_SLOT_NUM)]
        public string GsmTxSlotNum { get; set; }

        /// <summary>
        /// Gets or Sets TxWaveform.
        /// Tx Waveform type (LTE_UL_CHAN_PUSCH, WCDMA_ DPCCH_PRACH_LOOP or GSM_MOD_8PSK_MCS9)
        /// </summary>
        [Order(4)]
        [PropertyType((ulong)Constants.PropertyType.TX_WAVEFORM)]
        public QComboBoxViewModel TxWaveform { get; set; }

        /// <summary>
        /// Gets or Sets TxPower. 
        /// Tx Power used for Tx in dBm (For WCDMA and GSM 1Xrtt, GSM Tx power is in DAC value).
        /// </summary>
        [Order(5)]
        [PropertyType((ulong)Constants.PropertyType.LTE_TX_PWR)]
        public string TxPower { get; set; }

        /// <summary>
        /// Gets or Sets TxAction.
        /// Tx State, Start, On or OFF.
        /// </summary>
        [Order(6)]
        [PropertyType((ulong)Constants.PropertyType.TX_ACTION)]
        public QComboBoxViewModel TxAction { get; set; }
    }
}
