/*
 * Shows sensor status read from the device. A button click runs two target commands and passes the
 * control's two output objects to them. Each PropertyChanged event on those objects updates the
 * matching text box. Both objects live as long as the control and share one change handler, which
 * switches on the property name. So a text box refreshes only when its property raises
 * PropertyChanged during a read.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Fprint.Common;
using RALNOZA.QRCT.Technologies.Fprint.Parameters;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Fprint
{
    public partial class FingerprintStatusUserControl : UserControl, ICommunication
    {
        
        /// <summary>
        /// Kept as fields so that every read is given the same instances, which already have the
        /// handler attached.
        /// </summary>
        ReadInfoOutParams read_info_output;
        ReadSensorIDOutParams read_sensor_id_output;

        public FingerprintStatusUserControl()
        {
            InitializeComponent();
            read_info_output = new ReadInfoOutParams();
            read_info_output.PropertyChanged += OutputParameterPropertyChanged;
            read_sensor_id_output = new ReadSensorIDOutParams();
            read_sensor_id_output.PropertyChanged += OutputParameterPropertyChanged;
        }

        /// <summary>
        /// Dispatches on the property name alone, so each case string must match the name the
        /// output class raises; an unmatched name is ignored.
        /// </summary>
        private void OutputParameterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SensorID":
                    // An empty ID is shown as "<blank>", so a read that returned an empty string
                    // is not mistaken for an unfilled box.
                    if (read_sensor_id_output.SensorID != string.Empty)
                        sensor_id.Text = read_sensor_id_output.SensorID.ToString();
                    else
                        sensor_id.Text = "<blank>";
                    break;
                case "ChipID":
                    // Formatted as eight uppercase hex digits: a ChipID of 4660 shows as
                    // 0x00001234.
                    chip_id.Text = string.Format("0x{0:X8}", read_info_output.ChipID);
                    break;
                case "ChipSN":
                    chip_sn.Text = read_info_output.ChipSN.ToString();
                    break;
                case "FirmwareVersion":
                    fw_ver.Text = read_info_output.FirmwareVersion.ToString();
                    break;
                case "Width":
                    sensor_width.Text = read_info_output.Width.ToString();
                    break;
                case "Height":
                    sensor_height.Text = read_info_output.Heigth.ToString();
                    break;
                case "LotID":
                    lot_id.Text = read_info_output.LotID.ToString();
                    break;
                case "WaferID":
                    wafer_id.Text = read_info_output.WaferID.ToString();
                    break;
                case "TftID":
                    if (read_info_output.TftID != string.Empty)
                        tft_id.Text = read_info_output.TftID.ToString();
                    else
                        tft_id.Text = "<blank>";
                    break;
                case "LivenessSupport":
                    // Any nonzero LivenessSupport value counts as supported.
                    liveness.Text = read_info_output.LivenessSupport == 0 ? "Not Supported" : "Supported";
                    break;

            }

        }

        #region ICommunication
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Incoming host messages are not handled here; the method always returns false.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Both reads run in turn, info first and then sensor ID, with null inputs because neither
        /// command takes any. The helper catches and logs a failure in the first read, so the
        /// second still runs.
        /// </summary>
        private void ReadInfo_Click(object sender, RoutedEventArgs e)
        {
            
            QMCCHelper.ExecuteQMCCCommand("QLIB_FTM_SECURITY_ID_SENSOR_READ_INFO", null, read_info_output, InitiateMessageSend);
            QMCCHelper.ExecuteQMCCCommand("QLIB_FTM_SECURITY_ID_SENSOR_READ_SENSOR_ID", null, read_sensor_id_output, InitiateMessageSend);

        }
    }


  
}
