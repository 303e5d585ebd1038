using System;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.PowerMeter;
using System.Windows.Forms;
using RALNOZA.TestResource;
using QC.QMSLPhone;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;
using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    public class MLT_Testing : Common_Helper
    {
        double LO_Freq;
        double RF_Freq = -999.00; 
        double IF_Freq;
        string errorMessage;
        string PowerMeterResourceId;
        string SignalGeneratorId;

        Chip_Command chipCommand = new Chip_Command();
        Chip_Command.WMI_Command.drivers WMICommand_drivers = new Chip_Command.WMI_Command.drivers();
        Chip_Command.WMI_Command.flows WMICommand_flows = new Chip_Command.WMI_Command.flows();
        Chip_Command.WMI_Command.modes WMICommand_modes = new Chip_Command.WMI_Command.modes();
        Chip_functions Chip_functions = new Chip_functions();
        Chip_functions.AFE Chip_BB_AFE = new Chip_functions.AFE();
        Chip_functions.LO Chip_BB_LO = new Chip_functions.LO();
        Chip_functions.PHY Chip_BB_PHY = new Chip_functions.PHY();
        General miscCommand = new General();

        string calTxIFpath;

        uint resultError = 12345678;
  
        /// <summary>
        /// Chip type used in the csv files. Some files cannot be shared between different chip versions.
        /// </summary>
        public string CSVchipType = "Sparrow B0";

       public string DUTchipType = "B0";
        /// <summary>This test class encapsulates all the specialized services needed for wifi
        /// 
        /// </summary>
        /// <param name="testerConfigFileName">The tester configuration file name selected in QTMClient.
        /// <a href = "file:///C:/Talvavan/WCN/ProdTests/ConfigFiles/WLAN_11ad/Wigig_WCNTesterConfig.xml">default</a></param>
        /// <param name="stationCalFileName">The test station calibration file name that  is selected in QTMClient.<br />
        /// </param>
        /// <param name="powerMeterResouceId">The power meter or Cal Source resource id used in cal. Consult your station configuration file for more information.</param>
        /// <param name="rfSwitchResourceId">The resource id of the RF Switch. 
        /// Set to 'none' if there is no switch in the test station configuration settings.</param>
        /// <param name="pathNameCalTxIf">TX IF cable losses via power meter (e.g. 80_MHz_UDCIQ_FastCal) This argument is set to NONE if the IF losses are to be calculated using S-param</param>
        /// <returns>Returns a boolean used in the quality report to indicate pass/fail.</returns>
        [QTMTest]
        [QTMParameter("testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WLAN_11ad\Wigig_WCNTesterConfig.xml", " ", " ", "", "Wigig MLT Station instruments information", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("stationCalFileName", @"C:\Talvavan\WCN\ProdTests\StationCal\WLAN_11ad\Sparrow-D0_MLT_CalDataFile_11ad.xml", " ", " ", "", "Wigig MLT Station calibratoin file", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("powerMeterResouceId", @"PowerMeter1", " ", " ", "",   "Power Meter ResourceID")]
        [QTMParameter("rfSwitchResourceId", @"RFSwitch1"   , " ", " ", "",   "RF Switch ResourceID")]
        [QTMParameter("pathNameCalTxIf",    @"Sparrow-D0_MLT_IF_Cable_Calibration"  , " ", " ", "", "IF cal path")]
        public bool InitializeWigigTester_MLT
        (
             string testerConfigFileName, 
            string stationCalFileName, 
            string powerMeterResouceId,
            string rfSwitchResourceId,
            string pathNameCalTxIf
        )
        {
            errorMessage = "";
            try
            {
                ResourceManager.ConfigFileName = testerConfigFileName;
                // A resource id of "none", in any case, or an empty one leaves powerMeter unset.
                // TX_LO then fails when it measures, through its catch.
                if ((powerMeterResouceId.ToUpper() != "NONE") && (powerMeterResouceId != ""))
                {
                    PowerMeterResourceId = powerMeterResouceId;
                    powerMeter = getPowerMeter(testerConfigFileName, PowerMeterResourceId);
                }

                if ((rfSwitchResourceId.ToUpper() != "NONE") && (rfSwitchResourceId != ""))
                {
                    rfSwitch = getRFSwitch(testerConfigFileName, rfSwitchResourceId);
                    rfSwitch.ConnectToSwitch();
                    
                }
                QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
                calTxIFpath = pathNameCalTxIf;
                // Runs after the station cal file name is set, and may overwrite CSVchipType and
                // DUTchipType through ref.
                miscCommand.SettingStation(ref CSVchipType, ref DUTchipType, pathNameCalTxIf);
               
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", e.Message);
                return false;
            }
            return true;
        }

        [QTMTest]
        public bool Initialize(uint chNumber, double freq)
        {
            // Holds -999 unless a command writes a result; the results are not checked, so only an
            // exception makes this step fail.
            int WMIresult = -999;
            try
            {                 
                Phone myPhone = Phone.PhoneInstance;
                chipCommand.Set_Driver_Mode("WBE_MODE");
                WMICommand_modes.chip_wmi_hwm_analog_channel_switch(chNumber, out WMIresult);
                chipCommand.chip_txModeAndSendTone(freq, freq, 6, out WMIresult);
                // Stores LO_Freq, IF_Freq and RF_Freq for the channel; TX_LO reads LO_Freq before
                // it recomputes them.
                miscCommand.SwitchChannelToFrequencyinGhz(chNumber, out LO_Freq, out IF_Freq, out RF_Freq);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        
        [QTMTest]
        /// <summary>Used during MLT station calibration.</summary>
        /// <returns>A boolean used in quality report to indicate pass/fail.</returns>
        public bool PCI_Port_Type(out uint portType)
        {
            // The port type starts at resultError (12345678) so that value marks a port type that
            // was never read.
            portType = resultError;
            try
            {

                Chip_functions.Get_PCI_Port_Type(out portType);//WiGig use only
            }    
            catch (Exception e)
            {
                QTALogMgr.Error(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>Measure and store TX LO and TX Tone and leakage.</summary>
        /// <returns>
        ///Outputs TX LO leakage level and TX Tone power level in LO_Power and Tone_Power respectively. 
        ///Returns False if the test fails or True if it doesn't. 
        /// </returns>
        /// <param name="LO_Power">TX LO leakage level.</param>
        /// <param name="Tone_Power">TX Tone (without modulation) power level.</param>
        [QTMTest]
        public bool TX_LO(uint chNumber, double freqA, out double LO_Power, out  double Tone_Power)
        {
            // Both outputs stay at -999 if a step throws, so a failed run is told apart from a
            // real reading by the return value and this sentinel.
            LO_Power   = Tone_Power    = -999;
            uint result = resultError;
            double PathLoss;
            try
            {
                /////////////////////////////////////////////
                /// Measure TX LO leakage level            //
                /////////////////////////////////////////////
                PathLoss = QTAStationCalMgr.GetPathLoss(calTxIFpath, LO_Freq * 1000);
                
                // Recomputes LO_Freq, IF_Freq and RF_Freq for chNumber before the tone
                // measurement, so the path loss for the tone frequency below uses this channel's
                // IF. The path loss read just above still uses the previous LO_Freq, which is
                // -999-free only after Initialize or an earlier call.
                miscCommand.SwitchChannelToFrequencyinGhz(chNumber, out LO_Freq, out IF_Freq, out RF_Freq);
                // The PLL stays disabled only between this call and the power-up with 0 below; an
                // exception in between returns false without powering it back up.
                Chip_BB_LO.FS_power_downUp(1, out result);  //Disable TX PLL
                Thread.Sleep(500);  //important for stable results. 

                // Tone frequency in the same unit as freqA: IF_Freq is scaled by 1000 and freqA
                // added. For example IF_Freq 12.0 and freqA 6 give 12006. The same value sets the
                // meter, so loss and reading refer to one frequency.
                PathLoss = QTAStationCalMgr.GetPathLoss(calTxIFpath, IF_Freq * 1000 + freqA);
                powerMeter.SetFrequency(IF_Freq * 1000 + freqA);
                Tone_Power = powerMeter.MeasurePower() + PathLoss;

                Thread.Sleep(500);
                Chip_BB_LO.FS_power_downUp(0, out result);

                
                
                // Only a DUT chip type of D0, in any letter case, gets the diversity command
                // before the tone is switched off. DUTchipType may be changed by SettingStation
                // during InitializeWigigTester_MLT.
                if (DUTchipType.ToUpper() == "D0")
                {
                    string cmdResponse;
                    chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out cmdResponse);  
                }

                // Sine generator off with "0" so the next reading holds only the leakage; "1"
                // after the reading turns it back on.
                WMICommand_drivers.chip_wmi_hwd_phy_tx_singen_transmit("0", out result);
                Thread.Sleep(500);

                // Reuses the tone's PathLoss, so the LO leakage reading is corrected with the loss
                // at the tone frequency, not at the LO frequency.
                LO_Power = powerMeter.MeasurePower() + PathLoss;

                ////////////////////////////////////////////////
                /// End Measure TX LO leakage level            //
                ///////////////////////////////////////////////

                WMICommand_drivers.chip_wmi_hwd_phy_tx_singen_transmit("1", out result);
            }
            catch (Exception e)
            {
                QTALogMgr.Error(e.Message);
                return false;
            }
            return true;
        }

        [QTMTest]
        /// <summary>Used during MLT station calibration.</summary>
        /// <returns>A boolean used in quality report to indicate pass/fail.</returns>
        public bool Test_PowerMeter(out int FW, out int BL, out double BBtemperature)
        {
             // All outputs stay -999 unless the reading succeeds. BBtemperature gets the meter's
             // power reading, not a temperature.
             FW = BL = -999;
             BBtemperature = -999; 
            string myPMresourceId = "ThePM";
            // The "as" cast gives null for a resource that is not an IPowerMeter. The call inside
            // the try then throws, and the method returns false.
            IPowerMeter myPowerMeter = ResourceManager.GetAnInstrument(myPMresourceId, this) as IPowerMeter;
          
            try
            {
                BBtemperature = myPowerMeter.MeasurePower();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
