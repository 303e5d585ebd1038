namespace RALNOZA.CTE.TCMDCal_AR6003
{
    using System;
    using QC.QMSLPhone;
    using static QC.QMSLPhone.Phone;

    /// <summary>
    /// TCMD over the phone's FTM link (QMSL). Only the link itself is held here; the WLAN TCMD
    /// commands are carried by the athtestcmd transport (TCmdControlAdbAthTCMD).
    /// </summary>
    public class FTMControlForTCMD : ITCmdControl
    {
        private readonly Phone phone = new Phone();

        public bool SetDut2TestMode(uint portNum)
        {
            if (portNum == 65535)
            {
                ushort count = 1;
                ushort[] ports = new ushort[1];
                phone.GetAvailablePhonesPortList(ref count, ref ports, 0, null);
                if (count == 0)
                    throw new AR6003CalCustomException("No phone found for FTM");
                portNum = ports[0];
            }
            phone.ConnectToServer((int)portNum, TargetType.QLIB_TARGET_TYPE_MSM_MDM, DiagType.QLIB_DIAG_TYPE_STANDARD);
            return phone.IsPhoneConnected();
        }

        public bool ExitDutFromTestMode()
        {
            phone.DisconnectServer();
            return true;
        }

        private static AR6003CalCustomException NotOverFtm()
        {
            return new AR6003CalCustomException("This TCMD command is not available over FTM; select ATHTESTCMD");
        }

        public bool ContinueTX(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr) { throw NotOverFtm(); }
        public bool ContinueTX(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr, uint aifsn) { throw NotOverFtm(); }
        public bool ContinueTXOff() { throw NotOverFtm(); }
        public int GetThermVal() { throw NotOverFtm(); }
        public bool ContinueRX(int freq) { throw NotOverFtm(); }
        public bool GetRxReport(int rate) { throw NotOverFtm(); }
        public bool PullBoardDataFromDut(string filename) { throw NotOverFtm(); }
        public bool PushBoardData2Dut(string filename) { throw NotOverFtm(); }
        public bool RebootDut() { throw NotOverFtm(); }
        public void WriteOTPv2(OTPData.Ar6003_Otp_ID fixedSectionData, OTPData.Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G calData2G,
            OTPData.Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G calData5G, OTPData.Ar6003_Otp_Mac macData, OTPData.Ar6003_Cust_Data custData) { throw NotOverFtm(); }
        public void StartSelfInit() { throw NotOverFtm(); }
        public void GetSelfInitResults(out double[] olpcGainDiff, out double[] olpcGainAbs, out double[] thermalVal, out double[] psatPwr, out double[] olpcPwr, out double[] psatPcdac, out double[] olpcPcdac, out double[] boardFlags, out double[] slope, out double[] variance, out double[] selectedParam) { throw NotOverFtm(); }
    }
}
