namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    public partial class RadioConfigureUserControl
    {
        /// <summary>
        /// The rows of the radio configure grid (grdRadioConfigProperties) that the panel reads
        /// and writes by position: carriers, bands, channels and bandwidths, then the RFM context
        /// of the Tx and Rx paths.
        /// </summary>
        private enum RadioConfigureUCRows
        {
            PropertyLabel,
            UCRadioConfigureTxCarrier,
            UCRadioConfigureTxBand,
            UCRadioConfigureTxChan,
            UCRadioConfigureTxBw,
            UCRadioConfigureRxBand,
            UCRadioConfigureRxChan,
            UCRadioConfigureRxBw,
            UCRadioConfigureRxCarrier,
            UCRadioConfigureTxRFMDevice0,
            UCRadioConfigureTxRFMDeviceCtx0Sig0,
            UCRadioConfigureTxRFMDeviceAntPath0,
            UCRadioConfigureTxRFMDeviceAntNum0,
            UCRadioConfigureTxRFMDevicePLLID0,
            UCRadioConfigureRxRFMDevice0,
            UCRadioConfigureRxRFMDeviceCtx0Sig0,
            UCRadioConfigureRxRFMDeviceAntPath0,
            UCRadioConfigureRxRFMDeviceAntNum0,
            UCRadioConfigureRxRFMDevicePLLID0,
            UCRadioConfigureRxRFMDeviceCtx0Device1,
            UCRadioConfigureRxRFMDeviceCtx0Sig1,
            UCRadioConfigureRxRFMDeviceAntPath1,
            UCRadioConfigureRxRFMDeviceAntNum1,
            UCRadioConfigureRxRFMDevicePLLID1,
            UCRadioConfigureRx1RFMDevice0,
            UCRadioConfigureRx1RFMDeviceCtx0Sig0,
            UCRadioConfigureRx1RFMDeviceAntPath0,
            UCRadioConfigureRx1RFMDeviceAntNum0,
            UCRadioConfigureRx1RFMDevicePLLID0,
            UCRadioConfigureRx1RFMDeviceCtx0Device1,
            UCRadioConfigureRx1RFMDeviceCtx0Sig1,
            UCRadioConfigureRx1RFMDeviceAntPath1,
            UCRadioConfigureRx1RFMDeviceAntNum1,
            UCRadioConfigureRx1RFMDevicePLLID1,
            UCRadioConfigureRx2RFMDevice0,
            UCRadioConfigureRx2RFMDeviceCtx0Sig0,
            UCRadioConfigureRx2RFMDeviceAntPath0,
            UCRadioConfigureRx2RFMDeviceAntNum0,
            UCRadioConfigureRx2RFMDevicePLLID0,
            UCRadioConfigureRx2RFMDeviceCtx0Device1,
            UCRadioConfigureRx2RFMDeviceCtx0Sig1,
            UCRadioConfigureRx2RFMDeviceAntPath1,
            UCRadioConfigureRx2RFMDeviceAntNum1,
            UCRadioConfigureRx2RFMDevicePLLID1,
            UCRadioConfigureRx3RFMDevice0,
            UCRadioConfigureRx3RFMDeviceCtx0Sig0,
            UCRadioConfigureRx3RFMDeviceAntPath0,
            UCRadioConfigureRx3RFMDeviceAntNum0,
            UCRadioConfigureRx3RFMDevicePLLID0,
            UCRadioConfigureRx3RFMDeviceCtx0Device1,
            UCRadioConfigureRx3RFMDeviceCtx0Sig1,
            UCRadioConfigureRx3RFMDeviceAntPath1,
            UCRadioConfigureRx3RFMDeviceAntNum1,
            UCRadioConfigureRx3RFMDevicePLLID1
        }
    }
}
