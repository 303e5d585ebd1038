/*
 * Declares an NFC factory tester contract on top of IWCNTester, with enums for its settings. The
 * four test calls return every measurement through out parameters, including decoded Bits strings
 * and CRC flags. ConfigureTester and CalibrateTester share the field-strength level and the start,
 * stop and step frequency arguments. Each enum is numbered explicitly from 1, so an uninitialized
 * or default value of 0 matches no member.
 */
namespace RALNOZA.TILib.NFCTester
{
    public interface INFCTester_FactoryTester : RALNOZA.TILib.WCNTester.IWCNTester
    {
        void InitializeTester();
        /// <summary>
        /// Takes the sweep range and a file name, while LoadCalibrationFile takes only a file name.
        /// </summary>
        void CalibrateTester(double FSLevel, double FreqStart, double FreqStop, double FreqStep, string FileName);
        void LoadCalibrationFile(string FileName);
        void ConfigureTester(NFC_TEST_TYPE_ENUM NFCTestType, NFC_PROTOCOL_ENUM NFCtype, NFC_RESONATOR_ENUM ResType, double CaptureLength, NFC_DATA_RATE_ENUM DataRate, NFC_TRANSCEIVER_MOD_DEPTH_ENUM ModDepth, double FSLevel, double FreqStart, double FreqStop, double FreqStep);
        /// <summary>
        /// Reports peak and geometric frequency and Q, plus the 3 dB bandwidth.
        /// </summary>
        void PerformResonanceSweep(out double Freq_Peak, out double Freq_Geom, out double Q_Peak, out double Q_Geom, out double BW_3dB);
        /// <summary>
        /// Returns field, modulation and edge measurements, the received bits with a CRC flag, and
        /// five timing values t1 to t5.
        /// </summary>
        void InitiatorTest(NFC_PROTOCOL_ENUM NFCtype, out double Field_Strength, out double Meas_Data_Rate, out double Modulation_Index, out double Modulation_Depth, out double Carrier_Frequency_Offset, out double Rise_Time, out double Fall_Time, out double Rise_Overshoot, out double Rise_Undershoot, out double Fall_Overshoot, out double Fall_Undershoot, out string Bits, out bool CRC, out double t1, out double t2, out double t3, out double t4, out double t5);
        void InitiatorRxTest(NFC_PROTOCOL_ENUM NFCtype, out string Poll1Bits, out string Poll2Bits);
        void TargetTest(NFC_PROTOCOL_ENUM NFCtype, out double Meas_Data_Rate, out double Frame_Delay_Time, out double Load_Modulation, out double Modulation_Index, out double Modulation_Depth, out double Voltage_Peak_To_Peak, out double Subcarrier_Frequency, out string Bits, out bool CRC);
    }

    public enum NFC_DATA_RATE_ENUM
    {
        RATE_R106 = 1,  // 106kb/s
        RATE_R212 = 2,  // 212kb/s
        RATE_R424 = 3, // 424kb/s
    }

    public enum NFC_PROTOCOL_ENUM
    {
        NFCA = 1,   //NFC_A
        NFCB = 2,   //NFC_B
        NFCF = 3,   //NFC_F
        NFCP2P = 4, //NFC_P2P
    }

    public enum NFC_RESONATOR_ENUM
    {
        OFF = 1,                // none
        RES_13_56MHZ = 2,   // 13.56 MHz
        RES_15MHZ = 3,      // 15 MHz
        RES_16_1MHZ = 4,    // 16.1 MHz
    }

    public enum NFC_TEST_TYPE_ENUM
    {
        FREQ_SWEEP_TEST = 1, //NFC_FREQ_SWEEP_TEST
        INITIATOR_TEST = 2, //NFC_INITIATOR_TEST
        TARGET_TEST = 3, // NFC_TARGET_TEST
        P2P_TEST = 4, // NFC_P2P_TEST
    }

    public enum NFC_TRANSCEIVER_MOD_DEPTH_ENUM
    {
        M7 = 1,
        M8P5 = 2,
        M10 = 3,
        M13 = 4,
        M16 = 5,
        M22 = 6,
        M30 = 7,
        M100 = 8,
    }
}
