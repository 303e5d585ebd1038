/*
 * Runs production test steps, exposed to the test host through QTMTest and QTMParameter
 * attributes, for an 802.11ad device and its bench instruments. The steps register the
 * instruments, start the device on a channel, tune its LO frequency and LO power, and measure
 * Psat, LO suppression, image rejection, two-tone IM3, packet power, IF loopback error counts and
 * an Rx VGA voltage. An initialize step stores the channel, XIF and tone in DUT_Prop and
 * Tone_Freq. It also fills LO_Freq, IF_Freq and RF_Freq, which every later step reads, so it must
 * run first on the same object. Each public step starts timing with keepNameFunction and
 * debugFunctions and presets its outputs to a sentinel such as -999. It then does its work inside
 * a try, and on any exception logs the message and returns false. Measured levels are corrected by
 * adding a station path loss looked up by calTxIFpath and a frequency in MHz.
 */
using RALNOZA.CTE.ProcessUtility;
using RALNOZA.CTE.QSPRWCNUtility;
using RALNOZA.CTE.WLAN_11adTestSuite;
using QC.QMSLPhone;
using RALNOZA.TestResource;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.QTMDotNetKernelInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
  /// <summary>
  /// The steps are instance methods, but the analyzer, the second multimeter and
  /// nameProcessWiloConfig are static members of Common_Helper. Every instance therefore drives the
  /// same instruments. The per-run state, such as the channel, XIF and derived frequencies, lives
  /// in instance fields, so the initialize step and the measurement steps must run on one object.
  /// </summary>
  public class SIP_Testing : RALNOZA.CTE.WLAN_11adTestSuite.Common_Helper
  {
    /// <summary>
    /// Settle time in milliseconds. It is slept after the analyzer marker is placed and before a
    /// level or frequency is read in the LO steps, the packet power steps and the per-XIF sweep.
    /// </summary>
    private const int waitSA = 300;
    /// <summary>
    /// Shorter settle time in milliseconds. Only the two single-path Psat steps use it, after the
    /// analyzer has been set up around IF_Freq + Tone_Freq.
    /// </summary>
    private const int waitSA_cFreq = 50;
    /// <summary>
    /// Sends the WMI flow commands, the UT commands and the mnemonic register writes. Most steps
    /// reach the device only through this object.
    /// </summary>
    private Chip_Command chipCommand = new Chip_Command();
    private Chip_Command.WMI_Command.drivers WMICommand_drivers = new Chip_Command.WMI_Command.drivers();
    private Chip_Command.WMI_Command.flows WMICommand_flows = new Chip_Command.WMI_Command.flows();
    private Chip_Command.WMI_Command.modes WMICommand_modes = new Chip_Command.WMI_Command.modes();
    /// <summary>
    /// Holds -999 until SwitchChannelToFrequencyinGhz overwrites it during an initialize step.
    /// </summary>
    private double RF_Freq = -999.0;
    private Chip_functions Chip_functions = new Chip_functions();
    /// <summary>
    /// The AFE accessor reads and writes the xIF gain, bias and ctrl registers that the LO power
    /// loop adjusts and TX_LO reports back.
    /// </summary>
    private Chip_functions.AFE Chip_BB_AFE = new Chip_functions.AFE();
    /// <summary>
    /// The LO accessor reads and writes the ppm capacitor value that every LO frequency calibration
    /// in this class adjusts.
    /// </summary>
    private Chip_functions.LO Chip_BB_LO = new Chip_functions.LO();
    private Chip_functions.PHY Chip_BB_PHY = new Chip_functions.PHY();
    /// <summary>
    /// Device settings shared between steps: channel, XifDeviceID, the XifDiversity list string,
    /// MCS and ToneFreqGhz. The initialize steps fill most of them, and later steps read them or
    /// overwrite the diversity list.
    /// </summary>
    private Common_Helper.DUTprop DUT_Prop = new Common_Helper.DUTprop();
    /// <summary>
    /// Tone offset in GHz, set from the toneFreq argument of Initialize or Talyn_Initialize. It is
    /// added to or subtracted from IF_Freq to place the analyzer on the tone and its image.
    /// Multiplied by 1000 it gives the MHz strings sent with BB_Send2Tones.
    /// </summary>
    private double Tone_Freq;
    /// <summary>
    /// LO frequency in GHz. SetCenterFreq takes it with SAFrequencyUnit.GHZ, GetPathLoss receives
    /// LO_Freq * 1000 (MHz), and the ppm formulas use LO_Freq * 1e9 (Hz).
    /// </summary>
    private double LO_Freq;
    /// <summary>
    /// IF centre in GHz. It is the reference for the analyzer centre and the path loss lookups in
    /// the Psat, suppression, IM3 and packet power steps.
    /// </summary>
    private double IF_Freq;
    private ProcessUtil proc = new ProcessUtil();
    private Stopwatch stopWatch = new Stopwatch();
    private string errorMessage;
    /// <summary>
    /// Static, so every instance writes its log and error lines to one console object.
    /// </summary>
    private static QSPR_Console QSPRConsole = new QSPR_Console();
    /// <summary>
    /// Resource ids are filled by reference in the Add_*_Resource calls made by the
    /// InitializeWigigTester steps.
    /// </summary>
    private string SpecAnResourceId;
    private string SignalGeneratorId;
    private string RFSwitchResourceId;
    private string DigitalMultiMeterResourceId;
    private string DigitalMultiMeter2ResourceId;
    private General miscCommand = new General();
    /// <summary>
    /// Name of the Tx IF path in the station cal data. Every GetPathLoss and
    /// Calculate_Avg_Power_dBm call in this class looks up its loss by this name, so it is empty
    /// until an InitializeWigigTester step has run.
    /// </summary>
    private string calTxIFpath;
    /// <summary>
    /// Analyzer sweep time in milliseconds, defaulting to 25. The PPM steps overwrite it with the
    /// analyzer's reported sweep time, and Ctrl_LO_freq sleeps 1.5 times this value after each
    /// sweep start.
    /// </summary>
    private double waitSA_SweepTime = 25.0;
    /// <summary>
    /// Chip type defaults. SettingStation receives both by reference and may replace them. An
    /// upper-case DUTchipType of "D0" makes the LO steps send an extra
    /// hwm_analog_diversity_activate UT command.
    /// </summary>
    public string CSVchipType = "Sparrow B0";
    public string DUTchipType = "B0";
    private int response;
    /// <summary>
    /// Sentinel 12345678, given to unsigned outputs such as Cap_Value and to the starting error
    /// value of the gain-control writes, so an output that was never measured stands out against
    /// its limits.
    /// </summary>
    private uint resultError = 12345678;
    /// <summary>
    /// Row argument passed with every Set_xIF_GainControl write in the LO power loop.
    /// </summary>
    private uint Tx_Gain_Row = 10;
    public string flowsParameters = "";
    /// <summary>
    /// Taken from Phone.PhoneInstance when the object is built. The CSV load and mnemonic
    /// read/write steps go through it, not through chipCommand.
    /// </summary>
    private Phone phone = Phone.PhoneInstance;
    public string MAC_Address;
    /// <summary>
    /// Upper-cased last dot-separated part of the analyzer object's ToString, set during
    /// initialization. It stays empty when no analyzer is registered.
    /// </summary>
    public string SA_ModelName = "";
    public string responseWMI;
    /// <summary>
    /// String flags. TX_LO_TM_t puts enable first in its BB_EnterTx argument lists.
    /// </summary>
    private string disable = "0";
    private string enable = "1";

    public string GetMethod { get; set; }

    /// <summary>
    /// Registers the analyzer, RF switch and both multimeters from the tester config file and
    /// records the station cal file and the Tx IF path name. It sets the wiloconfig batch name and
    /// lets SettingStation adjust the chip type fields. Only this initializer in the class
    /// registers the multimeters and sets the wiloconfig batch name, so Rx_VGA_Calibration and
    /// TX_LO depend on it having run. Any exception is logged and turns into false.
    /// </summary>
    [QTMTest]
    [QTMParameter("testerConfigFileName", "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WLAN_11ad\\Wigig_WCNTesterConfig.xml", " ", " ", "", "Wigig SIP Station instruments information", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("stationCalFileName", "C:\\Talvavan\\WCN\\ProdTests\\StationCal\\WLAN_11ad\\Sparrow-D0_SIP_CalDataFile_11ad.xml", " ", " ", "", "Wigig SIP Station calibratoin file", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("specAnResourceId", "SpecAn1", " ", " ", "", "Spectrum Analyzer ResourceID")]
    [QTMParameter("rfSwitchResourceId", "RFSwitch1", " ", " ", "", "RF Switch ResourceID")]
    [QTMParameter("digitalMultiMeterResourceId", "DMM1", " ", " ", "", "DMM for measure temperature ResourceID")]
    [QTMParameter("digitalMultiMeter2ResourceId", "DMM2", " ", " ", "", "DMM for measure voltage ResourceID")]
    [QTMParameter("pathNameCalTxIf", "Sparrow-D0_SIP_IF_Cable_Calibration", " ", " ", "", "Tx IF cal path")]
    [QTMParameter("nameBatchFileRunWiloconfig", "C:\\Talvavan\\WCN\\ProdTests\\Scripts\\WLAN_11ad\\Tools_For_Sparrow_D0\\RunWiloconfig.bat", " ", " ", "", "write the name and path of batch file that run wiloconfig")]
    public bool InitializeWigigTester_SIP(string testerConfigFileName, string stationCalFileName, string specAnResourceId, string rfSwitchResourceId, string digitalMultiMeterResourceId, string digitalMultiMeter2ResourceId, string pathNameCalTxIf, string nameBatchFileRunWiloconfig)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      this.errorMessage = "";
      try
      {
        // The resource manager is pointed at the tester config file before any instrument is
        // registered from that file.
        ResourceManager.ConfigFileName = testerConfigFileName;
        this.Add_SpecAn_Resource(ref this.SpecAnResourceId, specAnResourceId, testerConfigFileName);
        this.Add_RfSwitch_Resource(ref this.RFSwitchResourceId, rfSwitchResourceId, testerConfigFileName);
        // The trailing 1 and 2 pick which multimeter slot each id fills. Rx_VGA_Calibration later
        // reads voltage through digitalMultiMeter2.
        this.Add_DMM_Resource(ref this.DigitalMultiMeterResourceId, digitalMultiMeterResourceId, testerConfigFileName, 1);
        this.Add_DMM_Resource(ref this.DigitalMultiMeter2ResourceId, digitalMultiMeter2ResourceId, testerConfigFileName, 2);
        if (Common_Helper.spectrumAnalyzer != null)
        {
          // The analyzer object's ToString is split on dots and the last part is kept. For
          // example, a string "A.B.Model90" yields SA_ModelName "MODEL90".
          string[] strArray = Common_Helper.spectrumAnalyzer.ToString().Split('.');
          this.SA_ModelName = strArray[strArray.Length - 1].ToUpper();
        }
        // Every GetPathLoss call in later steps reads from this cal data file, so it has to be set
        // before any measurement step.
        QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
        this.calTxIFpath = pathNameCalTxIf;
        Common_Helper.NameProcessWiloConfig = nameBatchFileRunWiloconfig;
        // Runs last, after calTxIFpath is stored. The pathNameCalTxIf argument is passed here as
        // well, and the ref chip-type strings may come back changed.
        this.miscCommand.SettingStation(ref this.CSVchipType, ref this.DUTchipType, pathNameCalTxIf);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same sequence as InitializeWigigTester_SIP, but only the analyzer and RF switch are
    /// registered. Neither multimeter nor the wiloconfig batch name is set, so steps that need them
    /// depend on the other initializer.
    /// </summary>
    [QTMParameter("stationCalFileName", "C:\\Talvavan\\WCN\\ProdTests\\StationCal\\WLAN_11ad\\TalynM_CalDataFile_11ad.xml", " ", " ", "", "Wigig SIP Station calibratoin file", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("testerConfigFileName", "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WLAN_11ad\\Wigig_WCNTesterConfig.xml", " ", " ", "", "Wigig SIP Station instruments information", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("specAnResourceId", "SpecAn1", " ", " ", "", "Spectrum Analyzer ResourceID")]
    [QTMParameter("rfSwitchResourceId", "RFSwitch1", " ", " ", "", "RF Switch ResourceID")]
    [QTMParameter("pathNameCalTxIf", "TalynM_IF_Cable_Calibration", " ", " ", "", "Tx IF cal path")]
    [QTMTest]
    public bool Talyn_InitializeWigigTester_SIP(string testerConfigFileName, string stationCalFileName, string specAnResourceId, string rfSwitchResourceId, string pathNameCalTxIf)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      this.errorMessage = "";
      try
      {
        ResourceManager.ConfigFileName = testerConfigFileName;
        this.Add_SpecAn_Resource(ref this.SpecAnResourceId, specAnResourceId, testerConfigFileName);
        this.Add_RfSwitch_Resource(ref this.RFSwitchResourceId, rfSwitchResourceId, testerConfigFileName);
        // SA_ModelName is derived the same way as in the other initializer: last dot-separated
        // part of the analyzer's ToString, upper-cased.
        if (Common_Helper.spectrumAnalyzer != null)
        {
          string[] strArray = Common_Helper.spectrumAnalyzer.ToString().Split('.');
          this.SA_ModelName = strArray[strArray.Length - 1].ToUpper();
        }
        QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
        this.calTxIFpath = pathNameCalTxIf;
        this.miscCommand.SettingStation(ref this.CSVchipType, ref this.DUTchipType, pathNameCalTxIf);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Runs the wiburn batch with the boot loader folder as its argument, then reports the boot
    /// loader version parsed from that folder name. The host checks the reported version against
    /// the fixed 7253..7253 limits.
    /// </summary>
    [QTMParameter("BootLoaderPath", "C:\\Work\\Sparrow\\FWReleases\\REL_7253-QSPR_Test", " ", " ", "", "The path boot loader location")]
    [QTMParameter("nameBatchFileRunWiburn", "C:\\Talvavan\\WCN\\ProdTests\\Scripts\\WLAN_11ad\\Tools_For_Sparrow_D0\\RunWiburn.bat", " ", " ", "", "write the name and path of batch file that run wiburn")]
    [QTMTest]
    [QTMParameter(ArgumentName = "BootLoader", Description = "BootLoader version", LowerLimit = "7253", UpperLimit = "7253")]
    public bool Wiburn_SIP(string BootLoaderPath, string nameBatchFileRunWiburn, out int BootLoader)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      // -1 is what the host sees if the batch or the parse throws.
      BootLoader = -1;
      try
      {
        this.miscCommand.runWiloconfigWiburn(nameBatchFileRunWiburn, BootLoaderPath);
        // The version is the text between "\REL_" and the next "-". For "...\REL_7253-X",
        // versionStart lands on the '7' (5 characters past the backslash) and the "-" ends the
        // slice, giving 7253. If no "-" follows, IndexOf returns -1, Substring throws, and the
        // step returns false.
        int versionStart = BootLoaderPath.IndexOf("\\REL_") + 5;
        int versionEnd = BootLoaderPath.IndexOf("-", versionStart);
        BootLoader = Convert.ToInt32(BootLoaderPath.Substring(versionStart, versionEnd - versionStart));
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Burns the boot loader through WMI flow commands instead of an external batch. Optional batch
    /// files run before and after the burn. A BB_Status query then reads back the running version,
    /// which the host checks against 7253..7253.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "BootLoader", Description = "BootLoader version", LowerLimit = "7253", UpperLimit = "7253")]
    [QTMParameter("BootLoaderPath", "REL_7253-ATS_Test", " ", " ", "", "The path boot loader location")]
    [QTMParameter("PreBurn_BatchPath", "", " ", " ", "", "optional - write the path of batch file that run before BL burn")]
    [QTMParameter("PostBurn_BatchPath", "C:\\Users\\operator\\Desktop\\reset\\RESET.bat", " ", " ", "", "optional - write the path of batch file that run after BL burn")]
    public bool Wiburn_SIP_CMD(string BootLoaderPath, string PreBurn_Batch, string PostBurn_Batch, out int BootLoader)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      BootLoader = -1;
      try
      {
        // Moves from -1 to -999 once inside the try, so a failure after this point shows a
        // different sentinel from one before it.
        BootLoader = -999;
        // Empty or null batch names skip the optional runs. Both batches get BootLoaderPath as
        // their argument.
        if (!string.IsNullOrEmpty(PreBurn_Batch))
          this.miscCommand.runWiloconfigWiburn(PreBurn_Batch, BootLoaderPath);
        string response;
        // BootLoaderPath is passed as-is to BB_WriteFlashFullBL. Its default is a bare release
        // name rather than a folder path.
        this.chipCommand.sendWMI_FlowCommand("BB_WriteFlashFullBL", BootLoaderPath, out response);
        if (!string.IsNullOrEmpty(PostBurn_Batch))
          this.miscCommand.runWiloconfigWiburn(PostBurn_Batch, BootLoaderPath);
        // The version is taken from the third comma-separated field of the BB_Status reply. For
        // example, a reply "x,y,7253,z" gives 7253. Fewer than three fields, or a value outside
        // the Int16 range, throws and the step returns false.
        this.chipCommand.sendWMI_FlowCommand("BB_Status", "2", out response);
        string[] strArray = response.Split(',');
        response = strArray[strArray.Length - 1];
        BootLoader = Convert.ToInt16(strArray[2]);
        return true;
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
    }

    /// <summary>
    /// Stores the test tone, XIF and diversity list, presets the analyzer, starts the device
    /// transmit chain on the channel, and derives LO_Freq, IF_Freq and RF_Freq for all later steps.
    /// initialize becomes 1 only when every call succeeds, matching the host's 1..1 limits.
    /// </summary>
    [QTMParameter("toneFreq", "0.1", " ", " ", "Ghz", "Write the signal tone frequency")]
    [QTMParameter("channel", "2", " ", " ", "", "Select the Wigig Channel")]
    [QTMParameter("xifTest", "5", " ", " ", "", "XIF number that use in regular testing")]
    [QTMParameter(ArgumentName = "xifDiversity", Description = "Insert all XIF that you want open for diversity")]
    [QTMParameter(ArgumentName = "initialize", Description = "Initialize pass/fail", LowerLimit = "1", UpperLimit = "1")]
    [QTMTest]
    public bool Initialize(uint channel, double toneFreq, uint xifTest, uint[] xifDiversity, out int initialize)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      this.Tone_Freq = toneFreq;
      initialize = -1;
      this.DUT_Prop.XifDeviceID = xifTest;
      // Runs before the try. A null xifDiversity makes string.Join throw out of this method
      // instead of returning false. For an array {0, 1, 5}, the stored list is "0,1,5".
      this.DUT_Prop.XifDiversity = string.Join<uint>(",", (IEnumerable<uint>) xifDiversity);
      try
      {
        this.DUT_Prop.Channel = channel;
        // The analyzer is preset here, so any earlier analyzer setup is gone before measurement
        // steps configure it again.
        Common_Helper.spectrumAnalyzer.Preset();
        // The tone argument comes from DUT_Prop.ToneFreqGhz, which this method does not assign.
        // The toneFreq parameter only reaches Tone_Freq, which drives the analyzer-side math.
        this.chipCommand.sysapi_BB_Init_Tx(this.DUT_Prop.Channel, this.DUT_Prop.XifDeviceID, this.DUT_Prop.ToneFreqGhz);
        // Fills the three frequency fields by out parameters. Steps that run before any initialize
        // step see LO_Freq and IF_Freq at 0 and RF_Freq at -999.
        this.miscCommand.SwitchChannelToFrequencyinGhz(this.DUT_Prop.Channel, out this.LO_Freq, out this.IF_Freq, out this.RF_Freq);
        initialize = 1;
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same as Initialize, but the device is started with talyn_sysapi_BB_Init_Tx and byte.MaxValue
    /// (255) in place of the stored XifDeviceID. xifTest is still stored for the later steps that
    /// read it.
    /// </summary>
    [QTMParameter("toneFreq", "0.1", " ", " ", "Ghz", "Write the signal tone frequency")]
    [QTMParameter("channel", "2", " ", " ", "", "Select the Wigig Channel")]
    [QTMParameter("xifTest", "5", " ", " ", "", "XIF number that use in regular testing")]
    [QTMParameter(ArgumentName = "xifDiversity", Description = "Insert all XIF that you want open for diversity")]
    [QTMParameter(ArgumentName = "initialize", Description = "Initialize pass/fail", LowerLimit = "1", UpperLimit = "1")]
    [QTMTest]
    public bool Talyn_Initialize(uint channel, double toneFreq, uint xifTest, uint[] xifDiversity, out int initialize)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      this.Tone_Freq = toneFreq;
      initialize = -1;
      this.DUT_Prop.XifDeviceID = xifTest;
      this.DUT_Prop.XifDiversity = string.Join<uint>(",", (IEnumerable<uint>) xifDiversity);
      try
      {
        this.DUT_Prop.Channel = channel;
        Common_Helper.spectrumAnalyzer.Preset();
        // byte.MaxValue is cast to uint and passed where Initialize passes XifDeviceID.
        this.chipCommand.talyn_sysapi_BB_Init_Tx(this.DUT_Prop.Channel, (uint) byte.MaxValue, this.DUT_Prop.ToneFreqGhz);
        this.miscCommand.SwitchChannelToFrequencyinGhz(this.DUT_Prop.Channel, out this.LO_Freq, out this.IF_Freq, out this.RF_Freq);
        initialize = 1;
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Restarts the device transmit chain from the values already in DUT_Prop, without touching the
    /// analyzer. TX_LO calls it after burning calibration values so the readback sees the device
    /// restarted.
    /// </summary>
    [QTMTest]
    public bool Initialize_DUT()
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      try
      {
        this.chipCommand.sysapi_BB_Init_Tx(this.DUT_Prop.Channel, this.DUT_Prop.XifDeviceID, this.DUT_Prop.ToneFreqGhz);
        this.miscCommand.SwitchChannelToFrequencyinGhz(this.DUT_Prop.Channel, out this.LO_Freq, out this.IF_Freq, out this.RF_Freq);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Talyn counterpart of Initialize_DUT. It uses talyn_sysapi_BB_Init_Tx with byte.MaxValue in
    /// place of XifDeviceID, as Talyn_Initialize does.
    /// </summary>
    [QTMTest]
    public bool Talyn_Initialize_DUT()
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      try
      {
        this.chipCommand.talyn_sysapi_BB_Init_Tx(this.DUT_Prop.Channel, (uint) byte.MaxValue, this.DUT_Prop.ToneFreqGhz);
        this.miscCommand.SwitchChannelToFrequencyinGhz(this.DUT_Prop.Channel, out this.LO_Freq, out this.IF_Freq, out this.RF_Freq);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Calibrates LO frequency and LO power together in up to eight passes, burns the results
    /// through the wiloconfig batch, and restarts the device. It then reads the registers back and
    /// measures final LO power and ppm. The reported register values come from the readback, not
    /// from the loop, so they show what the device holds after the burn.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "targetLOpower", Description = "Target calibration LO power")]
    [QTMParameter(ArgumentName = "Cap_Value", Description = "The capacitor value to fix PPM", LowerLimit = "0", UpperLimit = "63")]
    [QTMParameter(ArgumentName = "LO_xIF", Description = "Register value to control LO power", LowerLimit = "0", UpperLimit = "7")]
    [QTMParameter(ArgumentName = "LO_Bias", Description = "Register value to control LO power", LowerLimit = "2", UpperLimit = "15")]
    [QTMParameter(ArgumentName = "LO_Ctrl", Description = "Register value to control LO power", LowerLimit = "6", UpperLimit = "15")]
    [QTMParameter(ArgumentName = "LO_Power", Description = "The measurement LO power after calibration", LowerLimit = "-18", UpperLimit = "-15", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "LO_PPM", Description = "The measurement LO PPM after calibration", LowerLimit = "-5", UpperLimit = "5", UnitOfMeasure = "ppm")]
    public bool TX_LO(double[] targetLOpower, out uint Cap_Value, out int LO_xIF, out uint LO_Bias, out uint LO_Ctrl, out double LO_Power, out double LO_PPM)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Power = LO_PPM = -999.0;
      // Chained assignment: all three unsigned outputs start at resultError (12345678).
      Cap_Value = LO_Bias = LO_Ctrl = this.resultError;
      LO_xIF = -999;
      // oldCalcPPM and oldRegPPM carry the previous pass's measured ppm and capacitor value into
      // calibrateLOPPM, which uses them to estimate a slope from the second pass on.
      double oldCalcPPM = 0.0;
      uint oldRegPPM = 0;
      bool findPPM = false;
      bool findPower = false;
      string responseUT;
      try
      {
        // For chip type D0 an extra UT command is sent before measuring. It is sent again after
        // the device is restarted further down.
        if (this.DUTchipType.ToUpper() == "D0")
          this.chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out responseUT);
        // The analyzer setup is chosen by the running method's name via reflection ("TX_LO"), so
        // renaming this method changes which setup SA_AccrodingTest applies.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.LO_Freq);
        // Loss is looked up at the LO in MHz. For example, LO_Freq 15.12 GHz is passed as 15120.
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.LO_Freq * 1000.0);
        // Each pass starts a sweep, then advances whichever calibration has not yet met its
        // target. The loop ends after the pass with index 7, or as soon as both flags are true. If
        // a target is never met, the step still goes on to burn whatever the registers hold.
        for (int index = 0; index <= 7 && (!findPPM || !findPower); ++index)
        {
          Common_Helper.spectrumAnalyzer.StartSweep();
          // LO_Freq * 1e9 turns GHz into Hz, so calibrateLOPPM can compare it with the marker
          // frequency, which is in Hz.
          if (!findPPM)
            this.calibrateLOPPM(index, this.LO_Freq * 1000000000.0, ref oldCalcPPM, ref oldRegPPM, ref findPPM);
          if (!findPower)
            this.calibrateLOPower(index, targetLOpower, pathLoss, this.LO_Freq, ref LO_xIF, ref LO_Bias, ref LO_Ctrl, ref findPower);
        }
        // oldRegPPM is the capacitor value read at the start of the last calibrateLOPPM pass. When
        // that pass found the ppm window, it is the value that met it.
        Cap_Value = oldRegPPM;
        // Builds one quoted argument string for the batch. For example, Cap_Value 30, LO_xIF -6,
        // bias 10 and ctrl 12 give "\" -burn_ppm 30 -burn_lo_power -6 10 12\"".
        string responseValues = string.Format("\" -burn_ppm {0} -burn_lo_power {1} {2} {3}\"", (object) Cap_Value, (object) LO_xIF, (object) LO_Bias, (object) LO_Ctrl);
        // Runs the batch named by Common_Helper.nameProcessWiloConfig with the value string as its
        // argument.
        this.miscCommand.runWiloconfigWiburn(Common_Helper.nameProcessWiloConfig, responseValues);
        // Restarts the device from DUT_Prop. Its bool result is not checked here, so a failed
        // restart only shows up through the readback and measurement below.
        this.Initialize_DUT();
        if (this.DUTchipType.ToUpper() == "D0")
          this.chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out responseUT);
        uint Val;
        // Get_xIF_GainControl returns two values. The first (Val) is what LO_xIF finally reports,
        // assigned a few statements below.
        this.Chip_BB_AFE.Get_xIF_GainControl(out Val, out LO_xIF);
        this.Chip_BB_AFE.Get_GainControl_Bias(out LO_Bias);
        this.Chip_BB_AFE.Get_GainControl_Ctrl(out LO_Ctrl);
        this.Chip_BB_LO.Get_PPM_Capcitor(out Cap_Value);
        LO_xIF = (int) Val;
        // Each analyzer command is allowed to finish before the next. The marker is placed at the
        // LO and the step waits waitSA before reading, so the readings come from a settled sweep.
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.LO_Freq, SAFrequencyUnit.GHZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Thread.Sleep(SIP_Testing.waitSA);
        double markerFreq = Common_Helper.spectrumAnalyzer.GetMarkerFreq();
        // LO power is the marker level plus path loss, rounded to three decimals. For example, a
        // level of -20.5 plus a loss of 4.2 gives -16.3 dBm, inside the -18..-15 limits.
        LO_Power = Math.Round(Common_Helper.spectrumAnalyzer.GetMarkerLevel() + pathLoss, 3);
        // ppm is (marker frequency - LO frequency) / LO frequency * 1e6. For example, a marker at
        // 15.12003 GHz against an LO of 15.12 GHz gives 30000 / 15.12e9 * 1e6, which is 1.984.
        LO_PPM = Math.Round((markerFreq - this.LO_Freq * 1000000000.0) / (this.LO_Freq * 1000000000.0) * 1000000.0, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same calibration loop and final measurement as TX_LO. The results are instead written with
    /// one BB_WriteFlashID flow command per value, and a "preset" flow command replaces the
    /// Initialize_DUT restart.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "targetLOpower", Description = "Target calibration LO power")]
    [QTMParameter(ArgumentName = "Cap_Value", Description = "The capacitor value to fix PPM", LowerLimit = "0", UpperLimit = "63")]
    [QTMParameter(ArgumentName = "LO_xIF", Description = "Register value to control LO power", LowerLimit = "0", UpperLimit = "7")]
    [QTMParameter(ArgumentName = "LO_Bias", Description = "Register value to control LO power", LowerLimit = "2", UpperLimit = "15")]
    [QTMParameter(ArgumentName = "LO_Ctrl", Description = "Register value to control LO power", LowerLimit = "6", UpperLimit = "15")]
    [QTMParameter(ArgumentName = "LO_Power", Description = "The measurement LO power after calibration", LowerLimit = "-18", UpperLimit = "-15", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "LO_PPM", Description = "The measurement LO PPM after calibration", LowerLimit = "-5", UpperLimit = "5", UnitOfMeasure = "ppm")]
    public bool TX_LO_CMD(double[] targetLOpower, out uint Cap_Value, out int LO_xIF, out uint LO_Bias, out uint LO_Ctrl, out double LO_Power, out double LO_PPM)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Power = LO_PPM = -999.0;
      Cap_Value = LO_Bias = LO_Ctrl = this.resultError;
      LO_xIF = -999;
      double oldCalcPPM = 0.0;
      uint oldRegPPM = 0;
      bool findPPM = false;
      bool findPower = false;
      string responseUT;
      try
      {
        if (this.DUTchipType.ToUpper() == "D0")
          this.chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out responseUT);
        // The analyzer setup is chosen by the running method's name, "TX_LO_CMD", so renaming this
        // method changes which setup SA_AccrodingTest applies.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.LO_Freq);
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.LO_Freq * 1000.0);
        for (int index = 0; index <= 7 && (!findPPM || !findPower); ++index)
        {
          Common_Helper.spectrumAnalyzer.StartSweep();
          if (!findPPM)
            this.calibrateLOPPM(index, this.LO_Freq * 1000000000.0, ref oldCalcPPM, ref oldRegPPM, ref findPPM);
          if (!findPower)
            this.calibrateLOPower(index, targetLOpower, pathLoss, this.LO_Freq, ref LO_xIF, ref LO_Bias, ref LO_Ctrl, ref findPower);
        }
        Cap_Value = oldRegPPM;
        string responseValues1;
        // Each flash write takes a "name,value" argument. For example, Cap_Value 30 is sent as
        // "ppm,30". The four writes go in the order ppm, xIF gain, bias, ctrl.
        this.chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "ppm," + (object) Cap_Value, out responseValues1);
        string responseValues2;
        this.chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "lo_power_xif_gc," + (object) LO_xIF, out responseValues2);
        string responseValues3;
        this.chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "lo_power_stg2_bias," + (object) LO_Bias, out responseValues3);
        string responseValues4;
        this.chipCommand.sendWMI_FlowCommand("BB_WriteFlashID", "lo_power_gc_ctrl," + (object) LO_Ctrl, out responseValues4);
        // Preset with "2" stands in for Initialize_DUT in this variant before the registers are
        // read back.
        this.chipCommand.sendWMI_FlowCommand("preset", "2", out responseUT);
        if (this.DUTchipType.ToUpper() == "D0")
          this.chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out responseUT);
        uint Val;
        // As in TX_LO, the first out value of Get_xIF_GainControl becomes the reported LO_xIF.
        this.Chip_BB_AFE.Get_xIF_GainControl(out Val, out LO_xIF);
        this.Chip_BB_AFE.Get_GainControl_Bias(out LO_Bias);
        this.Chip_BB_AFE.Get_GainControl_Ctrl(out LO_Ctrl);
        this.Chip_BB_LO.Get_PPM_Capcitor(out Cap_Value);
        LO_xIF = (int) Val;
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.LO_Freq, SAFrequencyUnit.GHZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Thread.Sleep(SIP_Testing.waitSA);
        double markerFreq = Common_Helper.spectrumAnalyzer.GetMarkerFreq();
        // LO power is the marker level plus path loss, rounded to three decimals, measured after
        // the flash writes and the preset.
        LO_Power = Math.Round(Common_Helper.spectrumAnalyzer.GetMarkerLevel() + pathLoss, 3);
        LO_PPM = Math.Round((markerFreq - this.LO_Freq * 1000000000.0) / (this.LO_Freq * 1000000000.0) * 1000000.0, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Finds the LO capacitor control value by bisection between 0 and 63 (calibrateLOPPM_NEW).
    /// Zero_ppm is the error at control 0 and LO_PPM is the error at the chosen value. With
    /// BurnValues Yes, the value is written by BB_CalibLOFreq, read back from OTP, compared, and
    /// the ppm is measured again.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "LO_PPM", Description = "The measurement LO PPM after calibration", LowerLimit = "-5", UpperLimit = "5", UnitOfMeasure = "ppm")]
    [QTMParameter(ArgumentName = "Cap_Value", Description = "The capacitor value to fix PPM", LowerLimit = "0", UpperLimit = "63")]
    [QTMParameter(ArgumentName = "Zero_ppm", Description = "The measurement LO PPM before calibration", LowerLimit = "-20", UpperLimit = "20", UnitOfMeasure = "ppm")]
    [QTMParameter("LO_frequency_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
    [QTMParameter("LO_power_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
    [QTMParameter("Burn_calibration_values", "No", " ", " ", "", "What kind of temperature calibration")]
    public bool TX_LO_PPM_CMD(Common_Helper.YesNoOption BurnValues, out uint Cap_Value, out double Zero_ppm, out double LO_PPM)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      // Fixed one-second pause before the analyzer is touched.
      Thread.Sleep(1000);
      LO_PPM = Zero_ppm = -999.0;
      Cap_Value = this.resultError;
      int oscCtrl = 0;
      try
      {
        // Single-sweep mode lets Ctrl_LO_freq start each sweep itself. Continuous sweep is
        // restored only on the success paths that reach the end of the try.
        Common_Helper.spectrumAnalyzer.SetSingleSweep();
        // The sweep time is read before setup to size the first wait, then read again after
        // SA_AccrodingTest, because that setup may change it. Ctrl_LO_freq uses the second value.
        this.waitSA_SweepTime = Common_Helper.spectrumAnalyzer.GetSweepTimeMS();
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.LO_Freq);
        Thread.Sleep((int) this.waitSA_SweepTime);
        this.waitSA_SweepTime = Common_Helper.spectrumAnalyzer.GetSweepTimeMS();
        QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.LO_Freq * 1000.0);
        // LO_Freq * 1e9 is the target in Hz. The returned ppm values are already in ppm, because
        // the helper divides a Hz offset by the LO in MHz.
        this.calibrateLOPPM_NEW(0, 63, this.LO_Freq * 1000000000.0, out Zero_ppm, out LO_PPM, out oscCtrl);
        if (BurnValues == Common_Helper.YesNoOption.Yes)
        {
          string response;
          // The chosen control value is burned with BB_CalibLOFreq, and preset with "2" follows
          // before the readback.
          this.chipCommand.sendWMI_FlowCommand("BB_CalibLOFreq", oscCtrl.ToString(), out response);
          this.chipCommand.sendWMI_FlowCommand("preset", "2", out response);
          // The OTP reply is split on commas and field 1 is read as hex after "0x" is removed. For
          // example, "x,0x1E" gives 30.
          this.chipCommand.sendWMI_FlowCommand("BB_ReadOTP", "0x340,1", out response);
          Cap_Value = Convert.ToUInt32(response.Split(',')[1].Replace("0x", string.Empty), 16);
          // A readback that differs from the bisection result returns false at once. That path
          // skips SetContinuousSweep and the GetTestTime call.
          if ((int) Cap_Value != oscCtrl)
            return false;
          Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
          Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
          double markerFreq = Common_Helper.spectrumAnalyzer.GetMarkerFreq();
          // The ppm is measured again at the burned value with the same formula as TX_LO: (marker
          // - LO) / LO * 1e6.
          LO_PPM = Math.Round((markerFreq - this.LO_Freq * 1000000000.0) / (this.LO_Freq * 1000000000.0) * 1000000.0, 3);
        }
        else
        {
          // Without a burn, the bisection ppm is only rounded to three decimals, and the chosen
          // control value is reported as Cap_Value.
          LO_PPM = Math.Round(LO_PPM, 3);
          Cap_Value = (uint) oscCtrl;
        }
        Common_Helper.spectrumAnalyzer.SetContinuousSweep();
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Variant of TX_LO_PPM_CMD. The bisection runs only when FreqCal is Yes, and the analyzer uses
    /// the "TX_LO" setup by literal name. The burned value is checked through Get_PPM_Capcitor
    /// instead of an OTP read. With FreqCal No, oscCtrl stays 0, so Cap_Value reports 0 and the ppm
    /// outputs stay at -999 unless a burn remeasures LO_PPM.
    /// </summary>
    [QTMParameter("LO_power_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
    [QTMTest]
    [QTMParameter("LO_frequency_calibration", "No", " ", " ", "", "What kind of temperature calibration")]
    [QTMParameter("Burn_calibration_values", "No", " ", " ", "", "What kind of temperature calibration")]
    [QTMParameter(ArgumentName = "Cap_Value", Description = "The capacitor value to fix PPM", LowerLimit = "0", UpperLimit = "63")]
    [QTMParameter(ArgumentName = "Zero_ppm", Description = "The measurement LO PPM before calibration", LowerLimit = "-20", UpperLimit = "20", UnitOfMeasure = "ppm")]
    [QTMParameter(ArgumentName = "LO_PPM", Description = "The measurement LO PPM after calibration", LowerLimit = "-5", UpperLimit = "5", UnitOfMeasure = "ppm")]
    public bool TX_LO_TM_GC(Common_Helper.YesNoOption FreqCal, Common_Helper.YesNoOption PowerCal, Common_Helper.YesNoOption BurnValues, out double Zero_ppm, out uint Cap_Value, out double LO_PPM)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_PPM = Zero_ppm = -999.0;
      Cap_Value = this.resultError;
      int oscCtrl = 0;
      try
      {
        Common_Helper.spectrumAnalyzer.SetSingleSweep();
        this.waitSA_SweepTime = Common_Helper.spectrumAnalyzer.GetSweepTimeMS();
        // The literal "TX_LO" makes this step share TX_LO's analyzer setup, whatever this method
        // is named.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, "TX_LO", this.LO_Freq);
        Thread.Sleep((int) this.waitSA_SweepTime);
        this.waitSA_SweepTime = Common_Helper.spectrumAnalyzer.GetSweepTimeMS();
        QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.LO_Freq * 1000.0);
        if (FreqCal == Common_Helper.YesNoOption.Yes)
          this.calibrateLOPPM_NEW(0, 63, this.LO_Freq * 1000000000.0, out Zero_ppm, out LO_PPM, out oscCtrl);
        if (BurnValues == Common_Helper.YesNoOption.Yes)
        {
          string response;
          this.chipCommand.sendWMI_FlowCommand("BB_CalibLOFreq", oscCtrl.ToString(), out response);
          this.chipCommand.sendWMI_FlowCommand("preset", "2", out response);
          // The readback comes from the LO accessor. Both sides are widened to long before
          // comparing, so the uint value and the int control compare by value.
          this.Chip_BB_LO.Get_PPM_Capcitor(out Cap_Value);
          if ((long) Cap_Value != (long) oscCtrl)
            return false;
          Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
          Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
          double markerFreq = Common_Helper.spectrumAnalyzer.GetMarkerFreq();
          LO_PPM = Math.Round((markerFreq - this.LO_Freq * 1000000000.0) / (this.LO_Freq * 1000000000.0) * 1000000.0, 3);
        }
        else
        {
          Cap_Value = (uint) oscCtrl;
        }
        Common_Helper.spectrumAnalyzer.SetContinuousSweep();
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Measures LO power only, with no register changes. It uses the same analyzer setup, path
    /// loss, marker and settle sequence as the end of TX_LO. The D0 UT command is sent twice,
    /// before and after the path loss lookup.
    /// </summary>
    [QTMParameter(ArgumentName = "LO_Power", Description = "The measurement LO power after calibration", LowerLimit = "-18", UpperLimit = "-15", UnitOfMeasure = "dBm")]
    [QTMTest]
    public bool TX_LO_Measure(out double LO_Power)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Power = -999.0;
      try
      {
        string responseUT;
        if (this.DUTchipType.ToUpper() == "D0")
          this.chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out responseUT);
        // The analyzer setup is chosen by the running method's name, "TX_LO_Measure", through
        // SA_AccrodingTest.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.LO_Freq);
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.LO_Freq * 1000.0);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        if (this.DUTchipType.ToUpper() == "D0")
          this.chipCommand.sendWMI_UTCommand("b", "hwm_analog_diversity_activate", "255", out responseUT);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.LO_Freq, SAFrequencyUnit.GHZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Thread.Sleep(SIP_Testing.waitSA);
        Common_Helper.spectrumAnalyzer.GetMarkerFreq();
        // Power is the marker level plus path loss, rounded to three decimals, and is checked
        // against -18..-15 dBm.
        LO_Power = Math.Round(Common_Helper.spectrumAnalyzer.GetMarkerLevel() + pathLoss, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// For each XIF 0..7, steps the LO gc mux through 0..15 and keeps, per XIF, the mux setting
    /// whose measured power is closest to targetLOpower[1]. For that setting it keeps the power and
    /// both temperature readings. It then picks two OTP addresses from the channel.
    /// </summary>
    [QTMParameter(ArgumentName = "targetLOpower", Description = "Target calibration LO power")]
    [QTMParameter(ArgumentName = "LO_idx_power", Description = "LO power per XIF")]
    [QTMParameter(ArgumentName = "LO_idx_burn", Description = "GC value per XIF")]
    [QTMParameter(ArgumentName = "LO_idx_VALtemperature", Description = "VAL temperature array")]
    [QTMParameter("Burn_calibration_values", "No", " ", " ", "", "What kind of temperature calibration")]
    [QTMTest]
    [QTMParameter(ArgumentName = "LO_idx_RAWtemperature", Description = " RAW temperature array")]
    public bool TX_LO_TM_t(double[] targetLOpower, Common_Helper.YesNoOption BurnValues, out double[] LO_idx_power, out uint[] LO_idx_burn, out double[] LO_idx_VALtemperature, out string[] LO_idx_RAWtemperature)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_idx_burn = new uint[8];
      LO_idx_power = new double[8];
      LO_idx_VALtemperature = new double[8];
      LO_idx_RAWtemperature = new string[8];
      uint xifGroup = 0;
      uint gcMux = 0;
      double loPower = 0.0;
      BurnValues = Common_Helper.YesNoOption.No;
      string responseValues = string.Empty;
      string valData = string.Empty;
      string rawData = string.Empty;
      double valTemp = -1.0;
      try
      {
        // Transmit is first enabled with all eight XIF listed, and the analyzer is set up and
        // settled once on the LO before the per-XIF loop.
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", this.enable + ",0,0,1,1,1,0,1,2,3,4,5,6,7", out responseValues);
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.LO_Freq);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.LO_Freq, SAFrequencyUnit.GHZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
        Thread.Sleep(SIP_Testing.waitSA);
        // One path loss at the LO frequency is used for all 128 readings.
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.LO_Freq * 1000.0);
        // The loop uses DUT_Prop.XifDeviceID itself as its counter, so the configured XIF is saved
        // here and put back after the loop. An exception inside the loop leaves it at the loop's
        // current value.
        uint savedXifDeviceID = this.DUT_Prop.XifDeviceID;
        for (this.DUT_Prop.XifDeviceID = 0U; this.DUT_Prop.XifDeviceID <= 7U; ++this.DUT_Prop.XifDeviceID)
        {
          // Two XIF share one mux group. For example, XIF 0 and 1 give group 0, and XIF 6 and 7
          // give group 3.
          xifGroup = this.DUT_Prop.XifDeviceID >> 1;
          this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", this.enable + ",0,0,1,1,1," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
          // RF switch ports are numbered from 1, so XIF n is routed through port n + 1.
          this.Update_RF_Switch_Accroding_XIF(Convert.ToInt32(this.DUT_Prop.XifDeviceID + 1U), Common_Helper.SwitchOutputType.SA);
          // minDelta starts at 1000 so the first mux reading for each XIF is always stored.
          double minDelta = 1000.0;
          for (gcMux = 0U; gcMux <= 15U; ++gcMux)
          {
            // The mux command argument is "group,1,mux". For example, XIF 5 with mux 9 sends
            // "2,1,9".
            this.chipCommand.sendWMI_UTCommand("c", "hwd_lo_gc_mux_config", xifGroup.ToString() + ",1," + gcMux.ToString(), out responseValues);
            Common_Helper.spectrumAnalyzer.StartSweep();
            Thread.Sleep(SIP_Testing.waitSA);
            Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
            Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
            loPower = Math.Round(Common_Helper.spectrumAnalyzer.GetMarkerLevel() + pathLoss, 3);
            // Field 1 of the temperature reply is parsed as a double and the last field is kept as
            // the raw text. A reply with fewer than two fields throws and ends the step with
            // false.
            this.chipCommand.sendWMI_FlowCommand("Measure_Temperature", "1", out valData);
            string[] strArray = valData.Split(',');
            valData = strArray[1];
            rawData = strArray[strArray.Length - 1];
            valTemp = Convert.ToDouble(valData);
            SIP_Testing.QSPRConsole.writeDevmonConsole("LO power for xif[" + this.DUT_Prop.XifDeviceID.ToString() + "] and LO gc mux [" + gcMux.ToString() + "]=" + loPower.ToString(), "1");
            // The distance is measured to the middle target. The strict "<" keeps the lowest mux
            // value when two settings tie.
            double delta = Math.Abs(loPower - targetLOpower[1]);
            if (delta < minDelta)
            {
              minDelta = delta;
              LO_idx_burn[this.DUT_Prop.XifDeviceID] = gcMux;
              LO_idx_power[this.DUT_Prop.XifDeviceID] = loPower;
              LO_idx_VALtemperature[this.DUT_Prop.XifDeviceID] = valTemp;
              LO_idx_RAWtemperature[this.DUT_Prop.XifDeviceID] = rawData;
            }
          }
          SIP_Testing.QSPRConsole.writeDevmonConsole("Best LO power for xif[" + this.DUT_Prop.XifDeviceID.ToString() + "] and LO gc mux [" + LO_idx_burn[this.DUT_Prop.XifDeviceID].ToString() + "]=" + LO_idx_power[this.DUT_Prop.XifDeviceID].ToString(), "1");
        }
        this.DUT_Prop.XifDeviceID = savedXifDeviceID;
        uint gcOtpAddress = 958;
        uint tempOtpAddress = 998;
        // Channels 1 to 5 map to address pairs. The gc address grows by 8 and the temperature
        // address by 2 per channel. Any other channel keeps the channel 1 pair set above.
        switch (this.DUT_Prop.Channel)
        {
          case 1:
            gcOtpAddress = 958U;
            tempOtpAddress = 998U;
            break;
          case 2:
            gcOtpAddress = 966U;
            tempOtpAddress = 1000U;
            break;
          case 3:
            gcOtpAddress = 974U;
            tempOtpAddress = 1002U;
            break;
          case 4:
            gcOtpAddress = 982U;
            tempOtpAddress = 1004U;
            break;
          case 5:
            gcOtpAddress = 990U;
            tempOtpAddress = 1006U;
            break;
        }
        if (BurnValues == Common_Helper.YesNoOption.Yes)
        {
          int rawTempSum = 0;
          foreach (string str in LO_idx_RAWtemperature)
            rawTempSum += Convert.ToInt32(str.Replace("0x", string.Empty), 16);
          int rawTempAverage = rawTempSum / LO_idx_RAWtemperature.Length;
          this.chipCommand.sendWMI_FlowCommand("BB_WriteOTP", gcOtpAddress.ToString() + ",8," + (object) LO_idx_burn.ToString(), out this.responseDUT);
          this.chipCommand.sendWMI_FlowCommand("BB_WriteOTP", tempOtpAddress.ToString() + ",2,0x" + rawTempAverage.ToString("X"), out this.responseDUT);
        }
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Measures saturated power at IF_Freq + Tone_Freq with one XIF enabled. It sets up the
    /// analyzer and marker, looks up path loss at that frequency, enters transmit, and adds the
    /// loss to an averaged analyzer reading.
    /// </summary>
    [QTMParameter(ArgumentName = "Tx_Psat", Description = "Measurement TX psat, all xif open", LowerLimit = "-17", UpperLimit = "-10", UnitOfMeasure = "dBm")]
    [QTMTest]
    public bool TX_Psat(out double Tx_Psat)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Psat = -999.0;
      try
      {
        // The analyzer setup is chosen by the running method's name and centred on the tone at
        // IF_Freq + Tone_Freq.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq);
        Thread.Sleep(SIP_Testing.waitSA_cFreq);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ);
        // Loss is looked up at the tone frequency in MHz. For example, IF 2.0 GHz plus tone 0.1
        // GHz is looked up at 2100.
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
        double avgPower;
        // Get_SA_AvgPower is given the tone frequency with 10 and 500U. The averaged level plus
        // path loss, rounded to three decimals, is the result.
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        Tx_Psat = Math.Round(avgPower + pathLoss, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same as TX_Psat, except BB_EnterTx lists all eight XIF instead of the configured
    /// XifDeviceID.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Tx_Psat", Description = "Measurement TX psat, all xif open", LowerLimit = "-17", UpperLimit = "-10", UnitOfMeasure = "dBm")]
    public bool Talyn_TX_Psat(out double Tx_Psat)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Psat = -999.0;
      try
      {
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq);
        Thread.Sleep(SIP_Testing.waitSA_cFreq);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ);
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1,0,1,2,3,4,5,6,7", out this.responseDUT);
        double avgPower;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        Tx_Psat = Math.Round(avgPower + pathLoss, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Takes two readings at IF_Freq + Tone_Freq. The first has only the diversity XIF list
    /// enabled. The second follows BBH_TBLCFG with XifDeviceID and has all eight XIF enabled. Each
    /// reading is the averaged level plus path loss, rounded to three decimals.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Tx_Psat_AllOpen", Description = "Measurement TX psat all xif opens", LowerLimit = "-27", UpperLimit = "-19", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "Tx_Psat_Diversity", Description = "Measurement TX psat in diversity", LowerLimit = "-20", UpperLimit = "-10", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "openXIF", Description = "Insert all XIF that you want open for diversity")]
    public bool TX_Psat_Diversity(uint[] openXIF, out double Tx_Psat_Diversity, out double Tx_Psat_AllOpen)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Psat_AllOpen = Tx_Psat_Diversity = -999.0;
      try
      {
        // The stored diversity list is replaced only when more than one XIF is given. For example,
        // {2, 5} becomes "2,5", while {3} or an empty array keeps the list from Initialize.
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq);
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        double avgPower;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        Tx_Psat_Diversity = Math.Round(avgPower + pathLoss, 3);
        // The analyzer is set up again and the path loss recomputed at the same frequency before
        // the all-open reading.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq);
        pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        this.chipCommand.sendWMI_FlowCommand("BBH_TBLCFG", this.DUT_Prop.XifDeviceID.ToString(), out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1,0,1,2,3,4,5,6,7", out this.responseDUT);
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        Tx_Psat_AllOpen = Math.Round(avgPower + pathLoss, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same two-reading shape as TX_Psat_Diversity, but both readings enable the diversity list.
    /// The second follows BBH_TBLCFG with XifDeviceID and reuses the first path loss.
    /// </summary>
    [QTMParameter(ArgumentName = "Tx_Psat_AllOpen_MAX", Description = "Measurement MAX TX psat all xif open", LowerLimit = "-27", UpperLimit = "-19", UnitOfMeasure = "dBm")]
    [QTMTest]
    [QTMParameter(ArgumentName = "Tx_Psat_AllOpen_FW", Description = "Measurement TX psat all xif open", LowerLimit = "-20", UpperLimit = "-10", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "openXIF", Description = "XIF for diversity. Talyn=all open", DefaultValue = "0,1,2,3,4,5,6,7")]
    public bool Talyn_TX_Psat_Diversity(uint[] openXIF, out double Tx_Psat_AllOpen_FW, out double Tx_Psat_AllOpen_MAX)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Psat_AllOpen_MAX = Tx_Psat_AllOpen_FW = -999.0;
      try
      {
        // The list replacement works as in TX_Psat_Diversity: only an array longer than one
        // replaces it. The host default for openXIF lists all eight XIF.
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq);
        double pathLoss = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        double avgPower;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        Tx_Psat_AllOpen_FW = Math.Round(avgPower + pathLoss, 3);
        this.chipCommand.sendWMI_FlowCommand("BBH_TBLCFG", this.DUT_Prop.XifDeviceID.ToString(), out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        Tx_Psat_AllOpen_MAX = Math.Round(avgPower + pathLoss, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Enters transmit on the configured XIF with MCS 12 in DUT_Prop, then lets
    /// TX_LOSupprAndImageRej_RunTest take the three readings. The helper catches its own exceptions
    /// and reports them through false and -1 outputs, which this step does not check. The host's
    /// 30..60 and 32..60 limits then judge those values.
    /// </summary>
    [QTMParameter(ArgumentName = "IQimbalance", Description = "Measurement IQ imbalance", LowerLimit = "32", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMParameter(ArgumentName = "LO_Suppression", Description = "Measurement LO suppression", LowerLimit = "30", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMTest]
    public bool TX_LOSupprAndImageRej(out double LO_Suppression, out double IQimbalance)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Suppression = IQimbalance = -1.0;
      this.DUT_Prop.MCS = 12U;
      try
      {
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 0, 12," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
        this.TX_LOSupprAndImageRej_RunTest(out LO_Suppression, out IQimbalance);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Diversity form: it updates the XIF list, enters transmit with that list, and sends the
    /// predistortion attenuation UT command with "1,96,96" before the shared three-reading helper.
    /// </summary>
    [QTMParameter(ArgumentName = "LO_Suppression", Description = "Measurement LO suppression", LowerLimit = "30", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMParameter(ArgumentName = "IQimbalance", Description = "Measurement IQ imbalance", LowerLimit = "32", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMTest]
    [QTMParameter(ArgumentName = "openXIF", Description = "Insert all XIF that you want open for diversity")]
    public bool TX_LOSupprAndImageRej_Diversity(uint[] openXIF, out double LO_Suppression, out double IQimbalance)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Suppression = IQimbalance = -1.0;
      try
      {
        uint diversityValue = 0U;
        // XIF_choose computes a bit value from openXIF. That value is not passed on by this step.
        this.XIF_choose(openXIF, out diversityValue);
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 0, 12," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        string responseUT;
        this.chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_predist_atten_man_config", "1,96,96", out responseUT);
        this.TX_LOSupprAndImageRej_RunTest(out LO_Suppression, out IQimbalance);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Talyn form of the single-XIF suppression step. It sets MCS 12 in DUT_Prop but enters
    /// transmit with different BB_EnterTx arguments than TX_LOSupprAndImageRej.
    /// </summary>
    [QTMParameter(ArgumentName = "LO_Suppression", Description = "Measurement LO suppression", LowerLimit = "30", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMParameter(ArgumentName = "IQimbalance", Description = "Measurement IQ imbalance", LowerLimit = "32", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMTest]
    public bool Talyn_TX_LOSupprAndImageRej(out double LO_Suppression, out double IQimbalance)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Suppression = IQimbalance = -1.0;
      this.DUT_Prop.MCS = 12U;
      try
      {
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
        this.TX_LOSupprAndImageRej_RunTest(out LO_Suppression, out IQimbalance);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Talyn diversity form. It sends the same sequence as TX_LOSupprAndImageRej_Diversity but with
    /// different BB_EnterTx arguments. The host default for openXIF lists all eight XIF.
    /// </summary>
    [QTMParameter(ArgumentName = "IQimbalance", Description = "Measurement IQ imbalance", LowerLimit = "32", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMParameter(ArgumentName = "openXIF", DefaultValue = "0,1,2,3,4,5,6,7", Description = "Insert all XIF that you want open for diversity")]
    [QTMParameter(ArgumentName = "LO_Suppression", Description = "Measurement LO suppression", LowerLimit = "30", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMTest]
    public bool Talyn_TX_LOSupprAndImageRej_Diversity(uint[] openXIF, out double LO_Suppression, out double IQimbalance)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      LO_Suppression = IQimbalance = -1.0;
      try
      {
        uint diversityValue = 0U;
        this.XIF_choose(openXIF, out diversityValue);
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0,1, 1," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        string responseUT;
        this.chipCommand.sendWMI_UTCommand("c", "hwd_phy_tx_predist_atten_man_config", "1,96,96", out responseUT);
        this.TX_LOSupprAndImageRej_RunTest(out LO_Suppression, out IQimbalance);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Takes three averaged readings, each corrected by its own path loss: LO leakage at IF_Freq,
    /// the wanted tone at IF_Freq + Tone_Freq, and the image at IF_Freq - Tone_Freq. Both results
    /// are tone minus unwanted level in dB. For example, tone -20, leakage -55 and image -58 give
    /// 35 and 38.
    /// </summary>
    public bool TX_LOSupprAndImageRej_RunTest(out double LO_Supprssion, out double IQimbalance)
    {
      this.keepNameFunction();
      LO_Supprssion = IQimbalance = -1.0;
      try
      {
        // The literal setup name lets the single-XIF, diversity and Talyn callers share one
        // analyzer configuration, whatever their own names are.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, "TX_LOSupprAndImageRej", this.IF_Freq);
        // delaySA runs after each setup or centre change, before the marker is placed and the
        // level read.
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        double pathLoss1 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.IF_Freq * 1000.0);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, this.IF_Freq, SAFrequencyUnit.GHZ);
        double avgPower;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        double loLeakagePower = avgPower + pathLoss1;
        // The analyzer is re-centred on the tone before it is measured, and later on the image, so
        // each reading comes from a span centred on its own frequency.
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ);
        double pathLoss2 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        double tonePower = avgPower + pathLoss2;
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq - this.Tone_Freq, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, this.IF_Freq - this.Tone_Freq, SAFrequencyUnit.GHZ);
        double pathLoss3 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq - this.Tone_Freq) * 1000.0);
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq - this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower);
        double imagePower = avgPower + pathLoss3;
        // LO suppression is the tone level minus the LO leakage level, rounded to three decimals,
        // in dB.
        LO_Supprssion = Math.Round(tonePower - loLeakagePower, 3);
        // The IQimbalance output is the tone level minus the image level, rounded to three
        // decimals, in dB.
        IQimbalance = Math.Round(tonePower - imagePower, 3);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Builds a bit value from an XIF list. Each XIF 0..7 adds one fixed power of two, in a
    /// non-sequential order: 0 adds 8, 1 adds 128, and 7 adds 1. For example, {0, 5} gives 40.
    /// Values above 7 add nothing, and a repeated XIF adds its bit twice. A null array throws
    /// inside the try, is logged, and returns false.
    /// </summary>
    public bool XIF_choose(uint[] xif_user, out uint diversityValue)
    {
      diversityValue = 0U;
      try
      {
        foreach (uint xif in xif_user)
        {
          switch (xif)
          {
            case 0:
              diversityValue += 8U;
              break;
            case 1:
              diversityValue += 128U;
              break;
            case 2:
              diversityValue += 64U;
              break;
            case 3:
              diversityValue += 4U;
              break;
            case 4:
              diversityValue += 2U;
              break;
            case 5:
              diversityValue += 32U;
              break;
            case 6:
              diversityValue += 16U;
              break;
            case 7:
              diversityValue += 1U;
              break;
          }
        }
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Two-tone test. The device sends tones at Tone_Freq and Tone_Freq + 0.031 GHz. The analyzer
    /// then reads both tones and the third-order products 2f1 - f2 and 2f2 - f1, which sit one
    /// spacing below f1 and one spacing above f2. The powers are combined in linear units to give
    /// IM3 in dBc.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Ptones", Description = "Display the power to each signal and im3", LowerLimit = "", UpperLimit = "")]
    [QTMParameter(ArgumentName = "Tx_IM3", Description = "Measurement TX IM3 in dBc", LowerLimit = "35", UpperLimit = "60", UnitOfMeasure = "dBc")]
    public bool TX_IM3(out string Ptones, out double Tx_IM3)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Ptones = "";
      Tx_IM3 = -999.0;
      double toneSpacing = 0.031;
      try
      {
        // The tone frequencies are sent in MHz as text. For example, Tone_Freq 0.1 gives "100" and
        // "131".
        string tone1Mhz = (this.Tone_Freq * 1000.0).ToString();
        string tone2Mhz = ((this.Tone_Freq + toneSpacing) * 1000.0).ToString();
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 0, 12," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_Send2Tones", "1," + tone1Mhz + "," + tone2Mhz, out this.responseDUT);
        // The analyzer setup is chosen by the running method's name and first centred on f2 =
        // IF_Freq + Tone_Freq + spacing.
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq + toneSpacing);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        // Path losses are looked up in MHz for f1, the lower product, f2 and the upper product,
        // and each is added to the matching reading.
        double pathLoss1 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        double pathLoss2 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq - toneSpacing) * 1000.0);
        double pathLoss3 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq + toneSpacing) * 1000.0);
        double pathLoss4 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq + 2.0 * toneSpacing) * 1000.0);
        QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq + 4.0 * toneSpacing) * 1000.0);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower2;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq + toneSpacing, SAFrequencyUnit.GHZ, 10, 500U, out avgPower2);
        // Each reading is rounded to two decimals through decimal with
        // MidpointRounding.AwayFromZero. For example, -20.125 becomes -20.13.
        double f2Power = (double) Math.Round((decimal) (avgPower2 + pathLoss3), 2, MidpointRounding.AwayFromZero);
        // The order is f2, then the upper product at f1 + 2 spacings, then f1, then the lower
        // product at f1 - spacing. The analyzer is re-centred on each before the delay and the
        // average.
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq + 2.0 * toneSpacing, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower3;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq + 2.0 * toneSpacing, SAFrequencyUnit.GHZ, 10, 500U, out avgPower3);
        double im3RightPower = (double) Math.Round((decimal) (avgPower3 + pathLoss4), 2, MidpointRounding.AwayFromZero);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower4;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower4);
        double f1Power = (double) Math.Round((decimal) (avgPower4 + pathLoss1), 2, MidpointRounding.AwayFromZero);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq - toneSpacing, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower5;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq - toneSpacing, SAFrequencyUnit.GHZ, 10, 500U, out avgPower5);
        double im3LeftPower = (double) Math.Round((decimal) (avgPower5 + pathLoss2), 2, MidpointRounding.AwayFromZero);
        // Human-readable summary for the host. For example: "Pim3left:-60 F1:-20 F2:-20
        // Pim3right:-60".
        Ptones = "Pim3left:" + (object) im3LeftPower + " F1:" + (object) f1Power + " F2:" + (object) f2Power + " Pim3right:" + (object) im3RightPower;
        // Each dBm value is turned into milliwatts with 10^(P/10), the two tones and the two
        // products are summed separately, and the ratio is converted back to dB. For example,
        // tones at -20 and products at -60 give 10 * log10(0.02 / 2e-6) = 40 dBc.
        Tx_IM3 = Math.Round(10.0 * Math.Log10((Math.Pow(10.0, f1Power / 10.0) + Math.Pow(10.0, f2Power / 10.0)) / (Math.Pow(10.0, im3LeftPower / 10.0) + Math.Pow(10.0, im3RightPower / 10.0))), 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same two-tone measurement and IM3 formula as TX_IM3, but transmit uses the diversity XIF
    /// list. The four rounded powers are also returned in Ptones_comp.
    /// </summary>
    [QTMParameter(ArgumentName = "openXIF", DefaultValue = "0,1,2,3,4,5,6,7", Description = "Insert all XIF that you want open for diversity")]
    [QTMParameter(ArgumentName = "Ptones", Description = "Display the power to each signal and im3", LowerLimit = "", UpperLimit = "")]
    [QTMParameter(ArgumentName = "Tx_IM3", Description = "Measurement TX IM3 in dBc", LowerLimit = "35", UpperLimit = "60", UnitOfMeasure = "dBc")]
    [QTMTest]
    public bool Talyn_TX_IM3(uint[] openXIF, out string Ptones, out double Tx_IM3, out double[] Ptones_comp)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Ptones = "";
      Tx_IM3 = -999.0;
      double toneSpacing = 0.031;
      Ptones_comp = new double[4];
      try
      {
        uint diversityValue = 0U;
        this.XIF_choose(openXIF, out diversityValue);
        // The diversity list is replaced only when openXIF has more than one entry. XIF_choose's
        // bit value is not used further here.
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        string tone1Mhz = (this.Tone_Freq * 1000.0).ToString();
        string tone2Mhz = ((this.Tone_Freq + toneSpacing) * 1000.0).ToString();
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 0, 12," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_Send2Tones", "1," + tone1Mhz + "," + tone2Mhz, out this.responseDUT);
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq + this.Tone_Freq + toneSpacing);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        double pathLoss1 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq) * 1000.0);
        double pathLoss2 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq - toneSpacing) * 1000.0);
        double pathLoss3 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq + toneSpacing) * 1000.0);
        double pathLoss4 = QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq + 2.0 * toneSpacing) * 1000.0);
        QTAStationCalMgr.GetPathLoss(this.calTxIFpath, (this.IF_Freq + this.Tone_Freq + 4.0 * toneSpacing) * 1000.0);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower2;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq + toneSpacing, SAFrequencyUnit.GHZ, 10, 500U, out avgPower2);
        double f2Power = (double) Math.Round((decimal) (avgPower2 + pathLoss3), 2, MidpointRounding.AwayFromZero);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq + 2.0 * toneSpacing, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower3;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq + 2.0 * toneSpacing, SAFrequencyUnit.GHZ, 10, 500U, out avgPower3);
        double im3RightPower = (double) Math.Round((decimal) (avgPower3 + pathLoss4), 2, MidpointRounding.AwayFromZero);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower4;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq, SAFrequencyUnit.GHZ, 10, 500U, out avgPower4);
        double f1Power = (double) Math.Round((decimal) (avgPower4 + pathLoss1), 2, MidpointRounding.AwayFromZero);
        Common_Helper.spectrumAnalyzer.SetCenterFreq(this.IF_Freq + this.Tone_Freq - toneSpacing, SAFrequencyUnit.GHZ);
        this.miscCommand.delaySA(Common_Helper.spectrumAnalyzer);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.GHZ);
        double avgPower5;
        this.miscCommand.Get_SA_AvgPower(Common_Helper.spectrumAnalyzer, this.IF_Freq + this.Tone_Freq - toneSpacing, SAFrequencyUnit.GHZ, 10, 500U, out avgPower5);
        double im3LeftPower = (double) Math.Round((decimal) (avgPower5 + pathLoss2), 2, MidpointRounding.AwayFromZero);
        Ptones = "Pim3left:" + (object) im3LeftPower + " F1:" + (object) f1Power + " F2:" + (object) f2Power + " Pim3right:" + (object) im3RightPower;
        Tx_IM3 = Math.Round(10.0 * Math.Log10((Math.Pow(10.0, f1Power / 10.0) + Math.Pow(10.0, f2Power / 10.0)) / (Math.Pow(10.0, im3LeftPower / 10.0) + Math.Pow(10.0, im3RightPower / 10.0))), 3);
        // Ptones_comp keeps the same order as the Ptones string: lower product, f1, f2, upper
        // product.
        Ptones_comp[0] = im3LeftPower;
        Ptones_comp[1] = f1Power;
        Ptones_comp[2] = f2Power;
        Ptones_comp[3] = im3RightPower;
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Measures packet transmit power on one XIF. It sends BB_SendTone with "0,0", sets up the
    /// analyzer at IF_Freq, and derives a reference correction across IF ± 0.88 GHz. It then enters
    /// transmit and sends packets, reads channel power, and finishes with a second BB_SendPacket
    /// using different arguments.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Tx_Power", Description = "Measurement TX power on packets", LowerLimit = "-17", UpperLimit = "-10", UnitOfMeasure = "dBm")]
    public bool TX_Power(out double Tx_Power)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Power = -999.0;
      try
      {
        this.chipCommand.sendWMI_FlowCommand("BB_SendTone", "0,0", out this.responseDUT);
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq);
        double refLevel;
        // The correction band is IF_Freq ± 0.88 GHz in MHz. For example, IF 2.0 GHz spans 1120 to
        // 2880. The result is added to the channel power in place of a single-point path loss.
        this.miscCommand.Calculate_Avg_Power_dBm(this.calTxIFpath, (this.IF_Freq - 0.88) * 1000.0, (this.IF_Freq + 0.88) * 1000.0, 90.0, out refLevel);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out this.responseDUT);
        // Waits waitSA after the packet command so packets are on air before the channel power
        // read.
        Thread.Sleep(SIP_Testing.waitSA);
        double ChannelPower;
        this.miscCommand.Get_SA_ChannelPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out ChannelPower);
        // Packet power is the channel power plus the band correction, rounded to three decimals,
        // and is checked against -17..-10 dBm.
        Tx_Power = Math.Round(ChannelPower + refLevel, 3);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,1,1000", out this.responseDUT);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Same packet power sequence as TX_Power, but BB_EnterTx lists all eight XIF instead of the
    /// configured one.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Tx_Power", Description = "Measurement TX power on packets", LowerLimit = "-17", UpperLimit = "-10", UnitOfMeasure = "dBm")]
    public bool Talyn_TX_Power(out double Tx_Power)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Power = -999.0;
      try
      {
        this.chipCommand.sendWMI_FlowCommand("BB_SendTone", "0,0", out this.responseDUT);
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq);
        double refLevel;
        this.miscCommand.Calculate_Avg_Power_dBm(this.calTxIFpath, (this.IF_Freq - 0.88) * 1000.0, (this.IF_Freq + 0.88) * 1000.0, 90.0, out refLevel);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1,0,1,2,3,4,5,6,7", out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out this.responseDUT);
        Thread.Sleep(SIP_Testing.waitSA);
        double ChannelPower;
        this.miscCommand.Get_SA_ChannelPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out ChannelPower);
        Tx_Power = Math.Round(ChannelPower + refLevel, 3);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,1,1000", out this.responseDUT);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Takes two packet power readings on the diversity list, both corrected by one band
    /// correction. The first is at MCS 1, after BB_EnterTx then packets. The second is at MCS 12,
    /// with the MCS 12 packet command sent before the MCS 12 BB_EnterTx, and the analyzer set up
    /// again before the read.
    /// </summary>
    [QTMParameter(ArgumentName = "Tx_Power_MCS12", Description = "Measurement TX power on packets at MCS12 and diversity", LowerLimit = "-33", UpperLimit = "-23", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "openXIF", Description = "Insert all XIF that you want open for diversity")]
    [QTMParameter(ArgumentName = "Tx_Power_MCS1", Description = "Measurement TX power on packets at MCS1 and diversity", LowerLimit = "-20", UpperLimit = "-13", UnitOfMeasure = "dBm")]
    [QTMTest]
    public bool TX_Power_Diversity(uint[] openXIF, out double Tx_Power_MCS1, out double Tx_Power_MCS12)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Power_MCS1 = Tx_Power_MCS12 = -999.0;
      try
      {
        this.chipCommand.sendWMI_FlowCommand("BB_SendTone", "0,0", out this.responseDUT);
        // The diversity list is replaced only when openXIF has more than one entry. Otherwise the
        // list from Initialize is used.
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq);
        QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.IF_Freq * 1000.0);
        double refLevel;
        // One correction over IF_Freq ± 0.88 GHz serves both MCS readings.
        this.miscCommand.Calculate_Avg_Power_dBm(this.calTxIFpath, (this.IF_Freq - 0.88) * 1000.0, (this.IF_Freq + 0.88) * 1000.0, 90.0, out refLevel);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out this.responseDUT);
        Thread.Sleep(SIP_Testing.waitSA);
        double ChannelPower;
        this.miscCommand.Get_SA_ChannelPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out ChannelPower);
        Tx_Power_MCS1 = Math.Round(ChannelPower + refLevel, 3);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,12,10000", out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 0, 12," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        Thread.Sleep(SIP_Testing.waitSA);
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq);
        this.miscCommand.Get_SA_ChannelPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out ChannelPower);
        Tx_Power_MCS12 = Math.Round(ChannelPower + refLevel, 3);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Talyn form of the diversity packet power step. After each reading it sends a follow-up
    /// BB_SendPacket with a count of 1000. Its MCS 12 BB_EnterTx arguments differ from
    /// TX_Power_Diversity's.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Tx_Power_MCS1", Description = "Measurement TX power on packets at MCS1 and diversity", LowerLimit = "-20", UpperLimit = "-13", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "Tx_Power_MCS12", Description = "Measurement TX power on packets at MCS12 and diversity", LowerLimit = "-33", UpperLimit = "-23", UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "openXIF", Description = "all XIF open for talyn diversity", DefaultValue = "0,1,2,3,4,5,6,7")]
    public bool Talyn_TX_Power_Diversity(uint[] openXIF, out double Tx_Power_MCS1, out double Tx_Power_MCS12)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Tx_Power_MCS1 = Tx_Power_MCS12 = -999.0;
      try
      {
        this.chipCommand.sendWMI_FlowCommand("BB_SendTone", "0,0", out this.responseDUT);
        this.DUT_Prop.XifDiversity = openXIF.Length > 1 ? string.Join<uint>(",", (IEnumerable<uint>) openXIF) : this.DUT_Prop.XifDiversity;
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq);
        QTAStationCalMgr.GetPathLoss(this.calTxIFpath, this.IF_Freq * 1000.0);
        double refLevel;
        this.miscCommand.Calculate_Avg_Power_dBm(this.calTxIFpath, (this.IF_Freq - 0.88) * 1000.0, (this.IF_Freq + 0.88) * 1000.0, 90.0, out refLevel);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 1, 1," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,1,10000", out this.responseDUT);
        Thread.Sleep(SIP_Testing.waitSA);
        double ChannelPower;
        this.miscCommand.Get_SA_ChannelPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out ChannelPower);
        Tx_Power_MCS1 = Math.Round(ChannelPower + refLevel, 3);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,1,1000", out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_EnterTx", "1, 0, 0, 12,12," + this.DUT_Prop.XifDiversity, out this.responseDUT);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0xffff,20,12,10000", out this.responseDUT);
        Thread.Sleep(SIP_Testing.waitSA);
        this.miscCommand.SA_AccrodingTest(Common_Helper.spectrumAnalyzer, MethodBase.GetCurrentMethod().Name, this.IF_Freq);
        this.miscCommand.Get_SA_ChannelPower(Common_Helper.spectrumAnalyzer, this.IF_Freq, SAFrequencyUnit.GHZ, 10, 500U, out ChannelPower);
        Tx_Power_MCS12 = Math.Round(ChannelPower + refLevel, 3);
        this.chipCommand.sendWMI_FlowCommand("BB_SendPacket", "0x1,20,12,1000", out this.responseDUT);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Presets the device on the stored channel, then runs BB_IFLPBK once for each of ten MCS
    /// values on the configured XIF. The fifth comma field of each reply is parsed as hex. BER
    /// receives the values only after all ten parse, and any failure leaves it as ten zeros.
    /// </summary>
    [QTMParameter(ArgumentName = "BER", Description = "Measurement BER", LowerLimit = "1000", UpperLimit = "1000")]
    [QTMTest]
    public bool IF_Loopback(out uint[] BER)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      BER = new uint[10];
      uint[] mcsValues = new uint[10]{ 1U, 2U, 3U, 4U, 6U, 7U, 8U, 10U, 11U, 12U };
      uint[] berValues = new uint[10];
      try
      {
        uint index = 0;
        this.chipCommand.sendWMI_FlowCommand("Preset", this.DUT_Prop.Channel.ToString(), out this.responseDUT);
        foreach (uint mcs in mcsValues)
        {
          // Loopback arguments are "1000, 495,<mcs>, 1000,<xif>". For example, MCS 6 on XIF 5
          // sends "1000, 495,6, 1000,5".
          this.chipCommand.sendWMI_FlowCommand("BB_IFLPBK", "1000, 495," + (object) mcs + ", 1000," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
          string[] strArray = this.responseDUT.Split(',');
          this.responseDUT = strArray[4];
          // Field 4 of the reply has "0x" removed and is parsed as hex. For example, "0x3E8" gives
          // 1000, the value the host limits require. A reply with fewer than five fields throws
          // and the step returns false.
          berValues[index] = uint.Parse(this.responseDUT.Replace("0x", string.Empty), NumberStyles.HexNumber);
          ++index;
        }
        BER = berValues;
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Talyn form of the loopback step. It covers fourteen MCS values, including 5, 9, 13, 14 and
    /// 15, and uses 1000 instead of 495 as the second loopback argument. Parsing and failure
    /// behaviour match IF_Loopback.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "BER", Description = "Measurement BER", LowerLimit = "1000", UpperLimit = "1000")]
    public bool Talyn_IF_Loopback(out uint[] BER)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      BER = new uint[14];
      uint[] mcsValues = new uint[14]
      {
        1U,
        2U,
        3U,
        4U,
        5U,
        7U,
        8U,
        9U,
        10U,
        11U,
        12U,
        13U,
        14U,
        15U
      };
      uint[] berValues = new uint[14];
      try
      {
        uint index = 0;
        this.chipCommand.sendWMI_FlowCommand("Preset", this.DUT_Prop.Channel.ToString(), out this.responseDUT);
        foreach (uint mcs in mcsValues)
        {
          this.chipCommand.sendWMI_FlowCommand("BB_IFLPBK", "1000, 1000," + (object) mcs + ", 1000," + (object) this.DUT_Prop.XifDeviceID, out this.responseDUT);
          string[] strArray = this.responseDUT.Split(',');
          this.responseDUT = strArray[4];
          // Each reply's fifth field is parsed as hex, with the same field index and "0x" removal
          // as IF_Loopback.
          berValues[index] = uint.Parse(this.responseDUT.Replace("0x", string.Empty), NumberStyles.HexNumber);
          ++index;
        }
        BER = berValues;
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Tunes the Rx VGA bias for a multimeter reading of 0.8 V with two binary searches. The first
    /// covers the coarse bias 0..15 from 7, the second the stage-1 fine bias 0..7 from 3, and each
    /// keeps the index whose reading came closest. The best pair is burned through the wiloconfig
    /// batch and the driver mode switched. The values are then read back and re-applied, and the
    /// final voltage is reported in mV.
    /// </summary>
    [QTMTest]
    [QTMParameter(ArgumentName = "Rx_VGA_Bias", Description = "Index value of VGA bias", LowerLimit = "0", UpperLimit = "15", UnitOfMeasure = "")]
    [QTMParameter(ArgumentName = "Rx_VGA_stg1", Description = "Index value of VGA bias stg1", LowerLimit = "0", UpperLimit = "7", UnitOfMeasure = "")]
    [QTMParameter(ArgumentName = "Voltage", Description = "Measurement Rx VGA voltage", LowerLimit = "770", UpperLimit = "830", UnitOfMeasure = "mV")]
    public bool Rx_VGA_Calibration(out double Voltage, out uint Rx_VGA_Bias, out uint Rx_VGA_stg1)
    {
      this.keepNameFunction();
      this.debugFunctions(Common_Helper.DebugCode.SetKeepFirstTime);
      Voltage = -999.0;
      Rx_VGA_Bias = 999U;
      Rx_VGA_stg1 = 999U;
      int high = 15;
      int low = 0;
      int biasIndex = 7;
      int fineIndex = 3;
      int bestBias = 0;
      int bestFine = 0;
      double bestVoltage = 0.0;
      try
      {
        // The Rx path and the test switches are set up once with the two starting indices before
        // searching.
        this.Init_Rx_VGA_Test((uint) biasIndex, (uint) fineIndex);
        // A reading below 0.8 V moves the coarse search up, and any other reading moves it down.
        // For example: 7 reads 0.75 (next 11), 11 reads 0.83 (next 9), 9 reads 0.79 (next 10), 10
        // reads 0.81, and the range closes. The closest of these readings decides bestBias.
        while (high >= low)
        {
          this.Chip_functions.Set_Rx_VGA_stg1_bias(63U, 1U, (uint) biasIndex);
          Voltage = Common_Helper.digitalMultiMeter2.GetDCVoltageVolts();
          // bestVoltage starts at 0, so the first reading replaces it unless it is 1.6 V or more
          // away from 0.8.
          if (Math.Abs(Voltage - 0.8) < Math.Abs(bestVoltage - 0.8))
          {
            bestVoltage = Voltage;
            bestBias = biasIndex;
          }
          if (Voltage < 0.8)
          {
            low = biasIndex + 1;
            // When narrowing leaves high equal to low, that single remaining index is probed next.
            // Otherwise the midpoint is used, rounded down by integer division.
            biasIndex = high == low ? low : (high + low) / 2;
          }
          else
          {
            high = biasIndex - 1;
            biasIndex = high == low ? high : (high + low) / 2;
          }
        }
        // The best coarse bias is applied before the fine search, so the fine readings are taken
        // on top of it.
        this.Chip_functions.Set_Rx_VGA_stg1_bias(63U, 1U, (uint) bestBias);
        high = 7;
        low = 0;
        bestFine = fineIndex;
        // bestFine starts at the fine start index 3 and bestVoltage is reset, so the fine search
        // keeps its own closest reading.
        bestVoltage = 0.0;
        while (high >= low)
        {
          this.Chip_functions.Set_Rx_VGA_stg1_fine_bias(63U, 1U, (uint) fineIndex);
          Voltage = Common_Helper.digitalMultiMeter2.GetDCVoltageVolts();
          if (Math.Abs(Voltage - 0.8) < Math.Abs(bestVoltage - 0.8))
          {
            bestVoltage = Voltage;
            bestFine = fineIndex;
          }
          // The fine search moves the other way: a reading above 0.8 V raises the fine index, and
          // any other reading lowers it.
          if (Voltage > 0.8)
          {
            low = fineIndex + 1;
            fineIndex = high == low ? low : (high + low) / 2;
          }
          else
          {
            high = fineIndex - 1;
            fineIndex = high == low ? high : (high + low) / 2;
          }
        }
        this.Chip_functions.Set_Rx_VGA_stg1_bias(63U, 1U, (uint) bestBias);
        this.Chip_functions.Set_Rx_VGA_stg1_fine_bias(63U, 1U, (uint) bestFine);
        // Builds the batch argument. For example, bias 10 and fine 4 give "\" -burn_vga 10 4 \"".
        string responseValues = string.Format("\" -burn_vga {0} {1} \"", (object) bestBias, (object) bestFine);
        this.miscCommand.runWiloconfigWiburn(Common_Helper.nameProcessWiloConfig, responseValues);
        // After the burn the driver is put in WBE_MODE, and the values are read back from the
        // device rather than taken from the search.
        this.chipCommand.Set_Driver_Mode("WBE_MODE");
        this.Chip_functions.Get_Rx_VGA_Values(out Rx_VGA_Bias, out Rx_VGA_stg1);
        this.Init_Rx_VGA_Test(Rx_VGA_Bias, Rx_VGA_stg1);
        // The multimeter returns volts, and the result is multiplied by 1000 and rounded to two
        // decimals. For example, 0.80123 V gives 801.23 mV, inside 770..830.
        Voltage = Math.Round(Common_Helper.digitalMultiMeter2.GetDCVoltageVolts() * 1000.0, 2);
      }
      catch (Exception ex)
      {
        SIP_Testing.QSPRConsole.writeLogAndErrorConsole(ex.Message);
        this.debugFunctions(Common_Helper.DebugCode.CatchFail);
        return false;
      }
      this.debugFunctions(Common_Helper.DebugCode.GetTestTime);
      return true;
    }

    /// <summary>
    /// Puts the device in RX work mode, sets three analog test switch fields through mnemonic
    /// writes on "WDelegate-0", and applies the given coarse and fine bias. Exceptions are logged
    /// and turn into false.
    /// </summary>
    public bool Init_Rx_VGA_Test(uint rvga_bias, uint stg1_fine_bias)
    {
      string interfaceName = "WDelegate-0";
      try
      {
        this.Chip_functions.Set_BB_Work_Mode("RX");
        this.chipCommand.regUint32MnemonicWrite(interfaceName, "CAFE_RGF.S_TOP_BIAS_CONTROL.TOP_CONTROL.atb_sel_en_adc_sw", 1U, false);
        this.chipCommand.regUint32MnemonicWrite(interfaceName, "CAFE_RGF.S_TOP_BIAS_CONTROL.TOP_CONTROL.atb_sel_en_bump_n_sw", 1U, false);
        this.chipCommand.regUint32MnemonicWrite(interfaceName, "CAFE_RGF.S_TOP_BIAS_CONTROL.TOP_CONTROL.atb_sel_en_bump_p_sw", 1U, false);
        this.Chip_functions.Set_Rx_VGA_stg1_bias(63U, 1U, rvga_bias);
        this.Chip_functions.Set_Rx_VGA_stg1_fine_bias(63U, 1U, stg1_fine_bias);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// One step of the LO power loop. It reads xIF gain, bias and ctrl before the try, so read
    /// failures propagate to the calling step. If the corrected marker level is within
    /// targetLOpower[0]..[2], it marks the target found. Otherwise it moves xIF, bias and ctrl
    /// toward targetLOpower[1] and writes them back. The targets are expected as {low, middle,
    /// high}.
    /// </summary>
    private bool calibrateLOPower(int index, double[] targetLOpower, double pathLoss, double LOfreq, ref int xIF, ref uint bias, ref uint ctrl, ref bool findPower)
    {
      double amplitudeDbm;
      uint gainValue;
      uint Error = this.resultError;
      this.Chip_BB_AFE.Get_xIF_GainControl(out gainValue, out xIF);
      this.Chip_BB_AFE.Get_GainControl_Bias(out bias);
      this.Chip_BB_AFE.Get_GainControl_Ctrl(out ctrl);
      try
      {
        Common_Helper.spectrumAnalyzer.SetCenterFreq(LOfreq, SAFrequencyUnit.GHZ);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Thread.Sleep(SIP_Testing.waitSA);
        // Measured LO power is the marker level plus path loss, after setting the centre and
        // marker and waiting waitSA.
        amplitudeDbm = Common_Helper.spectrumAnalyzer.GetMarkerLevel() + pathLoss;
        if (amplitudeDbm >= targetLOpower[0] && amplitudeDbm <= targetLOpower[2])
        {
          findPower = true;
          // On success xIF is set to the first gain value (gainValue), and nothing is written to
          // the registers on this path.
          xIF = (int) gainValue;
          return true;
        }
        // A positive delta means the LO is above the middle target.
        double deltaPower = amplitudeDbm - targetLOpower[1];
        // A miss of more than 4 dB moves xIF by 6 for each whole 3 dB. For example, delta 7.5
        // gives (int)2.5 = 2, so xIF drops by 12. Any part pushed above 0 or below -18 is moved
        // into bias instead. For example, xIF -6 with delta -7.5 becomes 6, so bias rises by 6 and
        // xIF is set to 0.
        if (Math.Abs(deltaPower) > 4.0)
        {
          xIF = xIF - (int) (deltaPower / 3.0) * 6;
          if (xIF > 0)
          {
            bias = (uint) ((long) xIF + (long) bias);
            xIF = 0;
          }
          if (xIF < -18)
          {
            bias = (uint) (xIF + 18 + (long) bias);
            xIF = -18;
          }
        }
        else
        {
          // With ctrl and bias both at 15 and power still low, xIF is raised by 6, but never above
          // 0.
          if ((int) ctrl == 15 && (int) bias == 15 && deltaPower < 0.0)
            xIF = xIF < 0 ? xIF + 6 : 0;
          // Above 1 dB, bias moves by the delta, truncated toward zero. For example, bias 10 with
          // delta 2.4 becomes 7. Within 1 dB, ctrl moves by delta / 0.3. For example, ctrl 12 with
          // delta -0.6 becomes 14.
          if (Math.Abs(deltaPower) > 1.0)
            bias = (uint) ((double) bias - deltaPower);
          else
            ctrl = (uint) ((double) ctrl - deltaPower / 0.3);
        }
        // Bias is held to 2..15, and the amount cut off is carried into ctrl. For example, bias 17
        // becomes 15 and ctrl gains 2.
        int ctrlOffset = 0;
        if (bias > 15U)
        {
          ctrlOffset = (int) bias - 15;
          bias = 15U;
        }
        if (bias < 2U)
        {
          ctrlOffset = (int) bias - 2;
          bias = 2U;
        }
        // Ctrl is then held to 6..15. The floor is checked on the signed sum, so a negative offset
        // cannot go below 6.
        ctrl = (int) ctrl + ctrlOffset < 6 ? 6U : (uint) ((int) ctrl + ctrlOffset);
        ctrl = ctrl > 15U ? 15U : ctrl;
        // xIF is passed by reference, so the value Set_xIF_GainControl accepts comes back to the
        // caller and to TX_LO's burn arguments.
        this.Chip_BB_AFE.Set_xIF_GainControl(ref xIF, this.Tx_Gain_Row, out Error);
        this.Chip_BB_AFE.Set_GainControl_Bias(bias, out Error);
        this.Chip_BB_AFE.Set_GainControl_Ctrl(ctrl, out Error);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Repeats calibrateLOPower step for step, so the worked numbers there hold here too. A change
    /// made to one copy does not reach the other.
    /// </summary>
    private bool calibrateLOPower_NEW(int index, double[] targetLOpower, double pathLoss, double LOfreq, ref int xIF, ref uint bias, ref uint ctrl, ref bool findPower)
    {
      double amplitudeDbm;
      uint gainValue;
      uint Error = this.resultError;
      this.Chip_BB_AFE.Get_xIF_GainControl(out gainValue, out xIF);
      this.Chip_BB_AFE.Get_GainControl_Bias(out bias);
      this.Chip_BB_AFE.Get_GainControl_Ctrl(out ctrl);
      try
      {
        Common_Helper.spectrumAnalyzer.SetCenterFreq(LOfreq, SAFrequencyUnit.GHZ);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Thread.Sleep(SIP_Testing.waitSA);
        amplitudeDbm = Common_Helper.spectrumAnalyzer.GetMarkerLevel() + pathLoss;
        if (amplitudeDbm >= targetLOpower[0] && amplitudeDbm <= targetLOpower[2])
        {
          findPower = true;
          xIF = (int) gainValue;
          return true;
        }
        double deltaPower = amplitudeDbm - targetLOpower[1];
        if (Math.Abs(deltaPower) > 4.0)
        {
          xIF = xIF - (int) (deltaPower / 3.0) * 6;
          if (xIF > 0)
          {
            bias = (uint) ((long) xIF + (long) bias);
            xIF = 0;
          }
          if (xIF < -18)
          {
            bias = (uint) (xIF + 18 + (long) bias);
            xIF = -18;
          }
        }
        else
        {
          if ((int) ctrl == 15 && (int) bias == 15 && deltaPower < 0.0)
            xIF = xIF < 0 ? xIF + 6 : 0;
          if (Math.Abs(deltaPower) > 1.0)
            bias = (uint) ((double) bias - deltaPower);
          else
            ctrl = (uint) ((double) ctrl - deltaPower / 0.3);
        }
        int ctrlOffset = 0;
        if (bias > 15U)
        {
          ctrlOffset = (int) bias - 15;
          bias = 15U;
        }
        if (bias < 2U)
        {
          ctrlOffset = (int) bias - 2;
          bias = 2U;
        }
        ctrl = (int) ctrl + ctrlOffset < 6 ? 6U : (uint) ((int) ctrl + ctrlOffset);
        ctrl = ctrl > 15U ? 15U : ctrl;
        this.Chip_BB_AFE.Set_xIF_GainControl(ref xIF, this.Tx_Gain_Row, out Error);
        this.Chip_BB_AFE.Set_GainControl_Bias(bias, out Error);
        this.Chip_BB_AFE.Set_GainControl_Ctrl(ctrl, out Error);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// One step of the LO ppm loop. The window is 2..4 ppm around a target of 3. The step also
    /// stops when the ppm is low with the capacitor at 0 or high with it at 63. Otherwise it moves
    /// the capacitor by the ppm error divided by a slope learned from the previous pass. It stores
    /// this pass's ppm and starting capacitor for the next pass.
    /// </summary>
    private bool calibrateLOPPM(int index, double loFreq, ref double oldCalcPPM, ref uint oldRegPPM, ref bool findPPM)
    {
      double markerFreq;
      int targetPPM = 3;
      uint Error = 999;
      double slope = 1.0;
      int newCap = (int) oldRegPPM;
      try
      {
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Thread.Sleep(SIP_Testing.waitSA);
        markerFreq = Common_Helper.spectrumAnalyzer.GetMarkerFreq();
        // ppm is the marker offset over the LO frequency, times 1e6. Both values are in Hz.
        double measuredPPM = (markerFreq - loFreq) / loFreq * 1000000.0;
        uint capValue;
        this.Chip_BB_LO.Get_PPM_Capcitor(out capValue);
        if ((double) (targetPPM - 1) <= measuredPPM && measuredPPM <= (double) (targetPPM + 1) || measuredPPM < (double) targetPPM && capValue == 0U || measuredPPM > (double) targetPPM && capValue == 63U)
        {
          findPPM = true;
        }
        else
        {
          if (index > 0)
          {
            // From the second pass, the slope is ppm change per capacitor step. The uint
            // difference is cast to int so it keeps its sign. For example, 20 and 25 give -5, and
            // a change from 8 to 4.5 ppm gives a slope of 0.7. An unchanged capacitor divides by
            // zero and yields infinity or NaN, which falls back to 0.8, as does any slope of 3 or
            // more.
            slope = Math.Abs((oldCalcPPM - measuredPPM) / (double) (int) (oldRegPPM - capValue));
            slope = slope < 3.0 && slope > 0.0 ? slope : 0.8;
          }
          // A ppm above target gives a positive step, so the capacitor goes up. For example, 8 ppm
          // on the first pass (slope 1) moves the capacitor from 20 to 25. Negative results are
          // raised to 0.
          double step = (measuredPPM - (double) targetPPM) / slope;
          newCap = Math.Max((int) ((double) capValue + step), 0);
          this.Chip_BB_LO.Set_PPM_Capcitor((uint) newCap, out Error);
        }
        // These are the values read at the start of this pass, before the write above, so the next
        // pass compares against them.
        oldCalcPPM = measuredPPM;
        oldRegPPM = capValue;
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Bisects the capacitor control range CTRL_1..CTRL_2 for the point where the frequency offset
    /// changes sign. It stops when the two ends are adjacent and picks the end with the smaller
    /// offset. That value is applied again, and each probe is logged. If both ends start with the
    /// same sign, no bisection runs and the closer end is chosen.
    /// </summary>
    private bool calibrateLOPPM_NEW(int CTRL_1, int CTRL_2, double loFreq, out double Zero_ppm, out double ppm, out int osc_ctrl)
    {
      string log = "";
      osc_ctrl = 999;
      ppm = 999.0;
      Zero_ppm = 999.0;
      try
      {
        double measuredFreq1;
        if (!this.Ctrl_LO_freq(CTRL_1, out measuredFreq1))
          return false;
        double measuredFreq2;
        if (!this.Ctrl_LO_freq(CTRL_2, out measuredFreq2))
          return false;
        double measuredFreq3;
        double offset1 = measuredFreq1 - loFreq;
        double offset2 = measuredFreq2 - loFreq;
        // Dividing the Hz offset by LO_Freq * 1000 (the LO in MHz) gives ppm directly. For
        // example, 30000 Hz at 15.12 GHz is 30000 / 15120, which is 1.984. Zero_ppm is the reading
        // at the first end, before any search.
        Zero_ppm = offset1 / (this.LO_Freq * 1000.0);
        log += string.Format("f={0}, ppm={1}\n", (object) measuredFreq1, (object) (offset1 / (this.LO_Freq * 1000.0)), (object) Environment.NewLine);
        log += string.Format("f={0}, ppm={1}\n", (object) measuredFreq2, (object) (offset2 / (this.LO_Freq * 1000.0)), (object) Environment.NewLine);
        // The loop only runs while the two ends lie on opposite sides of the target. The end on
        // the same side as the midpoint is replaced, so the ends keep opposite signs.
        while (offset1 * offset2 < 0.0)
        {
          // For example, ends 0 (+12 ppm) and 63 (-9 ppm) probe 31. If 31 reads +2, it becomes the
          // new low end and 47 is probed next. The loop continues until the ends differ by at most
          // 1.
          int midCtrl = (CTRL_1 + CTRL_2) / 2;
          if (!this.Ctrl_LO_freq(midCtrl, out measuredFreq3))
            return false;
          double midOffset = measuredFreq3 - loFreq;
          log += string.Format("f={0}, ppm={1}\n", (object) measuredFreq3, (object) (midOffset / (this.LO_Freq * 1000.0)), (object) Environment.NewLine);
          if (offset1 * midOffset < 0.0)
          {
            CTRL_2 = midCtrl;
            measuredFreq2 = measuredFreq3;
            offset2 = midOffset;
          }
          else
          {
            CTRL_1 = midCtrl;
            measuredFreq1 = measuredFreq3;
            offset1 = midOffset;
          }
          if (Math.Abs(CTRL_1 - CTRL_2) <= 1)
            break;
        }
        // On a tie the first end wins, because "<=" favours offset1.
        if (Math.Abs(offset1) <= Math.Abs(offset2))
        {
          osc_ctrl = CTRL_1;
          ppm = offset1 / (this.LO_Freq * 1000.0);
        }
        else
        {
          osc_ctrl = CTRL_2;
          ppm = offset2 / (this.LO_Freq * 1000.0);
        }
        // The chosen value is set again, because the last probe may have left a different value in
        // the device.
        if (!this.Ctrl_LO_freq(osc_ctrl, out measuredFreq3))
          return false;
        log += string.Format("f={0}, ppm={1}\n", (object) measuredFreq3, (object) ppm, (object) Environment.NewLine);
        QTALogMgr.Log(log);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Writes one capacitor value and reads the resulting LO frequency. It starts a sweep, sleeps
    /// 1.5 sweep times (25 ms gives 37 ms), places the marker twice, reads its frequency in Hz and
    /// waits for the analyzer. It returns false without measuring if the capacitor write reports
    /// failure.
    /// </summary>
    private bool Ctrl_LO_freq(int ppm_ctrl, out double measuredFreq)
    {
      uint Error = 999;
      measuredFreq = 999.0;
      try
      {
        if (!this.Chip_BB_LO.Set_PPM_Capcitor((uint) ppm_ctrl, out Error))
          return false;
        Common_Helper.spectrumAnalyzer.StartSweep();
        Thread.Sleep((int) (1.5 * this.waitSA_SweepTime));
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        Common_Helper.spectrumAnalyzer.SetMarker(SAAbsolutePosition.Absolute, SAPositionOffset.AbsolutePositionReference, 0.0, SAFrequencyUnit.HZ);
        measuredFreq = Common_Helper.spectrumAnalyzer.GetMarkerFreq();
        Common_Helper.spectrumAnalyzer.WaitCommandComplete(-1);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the attenuation level, presets the analyzer, and sets resolution and video bandwidth
    /// in kHz. Exceptions return false without being logged.
    /// </summary>
    [QTMTest]
    public bool Init_Instrument(double RBW, double VBW)
    {
      this.keepNameFunction();
      try
      {
        Common_Helper.spectrumAnalyzer.GetAttLevel();
        Common_Helper.spectrumAnalyzer.Preset();
        Common_Helper.spectrumAnalyzer.SetResBW(RBW, SAFrequencyUnit.KHZ);
        Common_Helper.spectrumAnalyzer.SetVidBW(VBW, SAFrequencyUnit.KHZ);
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Forwards the argument unchanged to the phone object's CSV register loader. Failures are
    /// logged and turn into false.
    /// </summary>
    [QTMParameter("csvPath", "Sparrow B0", " ", " ", "", "Target ID")]
    [QTMTest]
    public bool LoadRegCsvFiles(string csvPath)
    {
      this.keepNameFunction();
      try
      {
        this.phone.FTM_WIGIG_LoadRegCsvFiles(csvPath);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads one register field by interface and mnemonic name. It returns the value as eight
    /// lower-case hex digits, so 0x1F becomes "0000001f". On failure the placeholder "deaddead" is
    /// left in the output.
    /// </summary>
    [QTMParameter("interfaceName", "WDelegate-0", " ", " ", "", "Interface Name")]
    [QTMParameter("mnemonicName", "CAFE_RGF.S_GAIN_LOGIC.TX_GAIN_FORCE.tx_gain_stdby_mode", " ", " ", "", "mnemonic Name")]
    [QTMTest]
    public bool MnemonicRead(string interfaceName, string mnemonicName, out string valueHexStr)
    {
      this.keepNameFunction();
      valueHexStr = "deaddead";
      try
      {
        uint value = this.phone.FTM_WIGIG_MnemonicRead(interfaceName, mnemonicName);
        valueHexStr = value.ToString("x08");
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Parses the hex string, with or without a "0x" prefix, into a 32-bit value and writes it to
    /// the named field. Text that is not valid hex, or that exceeds 32 bits, throws, is logged, and
    /// returns false before anything is written.
    /// </summary>
    [QTMParameter("interfaceName", "WDelegate-0", " ", " ", "", "Interface Name")]
    [QTMParameter("mnemonicName", "CAFE_RGF.S_GAIN_LOGIC.TX_GAIN_FORCE.tx_gain_stdby_mode", " ", " ", "", "mnemonic Name")]
    [QTMParameter("valueHexStr", "CAFE_RGF.S_GAIN_LOGIC.TX_GAIN_FORCE.tx_gain_stdby_mode", " ", " ", "", "mnemonic Name")]
    [QTMTest]
    public bool MnemonicWrite(string interfaceName, string mnemonicName, string valueHexStr)
    {
      this.keepNameFunction();
      try
      {
        uint numValue = Convert.ToUInt32(valueHexStr, 16);
        this.phone.FTM_WIGIG_MnemonicWrite(interfaceName, mnemonicName, numValue);
      }
      catch (Exception ex)
      {
        QTALogMgr.Error(ex.Message);
        return false;
      }
      return true;
    }
  }
}
