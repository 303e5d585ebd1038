namespace RALNOZA.CTE.TCMDCal_AR6003
{
using static QC.QMSLPhone.Phone;

    /// <summary>
    /// Interface to describe the various test commands.
    /// </summary>
    public interface ITCmdControl
    {
        /// <summary>
        /// Perform ContinuousTX 99.
        /// </summary>
        /// <param name="freq">frequency in MHz.</param>
        /// <param name="pcdac">pcdac value.</param>
        /// <param name="rateIdx">rate.</param>
        /// <returns>Returns indication of success.</returns>
        bool ContinueTX(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr);

        /// <summary>
        /// Perform ContinuousTX 99.
        /// </summary>
        /// <param name="freq">frequency in MHz.</param>
        /// <param name="pcdac">pcdac value.</param>
        /// <param name="rateIdx">rate.</param>
        /// <param name="aifsn">aifsn</param>
        /// <returns>Returns indication of success.</returns>
        bool ContinueTX(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr, uint aifsn);

        /// <summary>
        /// Stop the continous TX.
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        bool ContinueTXOff();

        /// <summary>
        /// Gets the Thermistor value.
        /// This is the raw because it has not been temperature compensated
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        int GetThermVal();

        /// <summary>
        /// Performs CW RX.
        /// </summary>
        /// <param name="freq">Frequency in MHz.</param>
        /// <returns> success indicator.</returns>
        bool ContinueRX(int freq);

        /// <summary>
        /// Gets the RX report.
        /// </summary>
        /// <param name="rate"> rate.</param>
        /// <returns>Returns success indicator.</returns>
        bool GetRxReport(int rate);

        /// <summary>
        /// Sets DUT into test mode.
        /// </summary>
        /// <param name="portNum">port number.</param>
        /// <returns>Returns success indicator.</returns>
        bool SetDut2TestMode(uint portNum);

        /// <summary>
        /// Exits the dut from test mode.
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        bool ExitDutFromTestMode();

        /// <summary>
        /// Pulls the board data from dut.
        /// </summary>
        /// <param name="filename"> Name of the file.</param>
        /// <returns>Returns indication of success.</returns>
        bool PullBoardDataFromDut(string filename);

        /// <summary>
        /// Pushes the board data to dut.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        /// <returns>Returns indication of success.</returns>
        bool PushBoardData2Dut(string filename);

        /// <summary>
        /// Reboots this instance.
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        bool RebootDut();

        /// <summary>
        /// Sections with null data fields are not written.
        /// </summary>
        void WriteOTPv2(OTPData.Ar6003_Otp_ID fixedSectionData,
            OTPData.Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G calData2G,
            OTPData.Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G calData5G,
            OTPData.Ar6003_Otp_Mac macData,
            OTPData.Ar6003_Cust_Data custData);

        /// <summary>
        /// Starts self-calibration; throws if the spawned process fails.
        /// </summary>
        void StartSelfInit();
        /// <summary>
        /// Throws if the spawn fails or no result rows are found.
        /// </summary>
        void GetSelfInitResults(out double[] olpcGainDiff, out double[] olpcGainAbs, out double[] thermalVal, out double[] psatPwr, out double[] olpcPwr, out double[] psatPcdac, out double[] olpcPcdac, out double[] boardFlags, out double[] slope, out double[] variance, out double[] selectedParam);
    }
}
