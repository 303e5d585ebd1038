/*
 * Two implementations of one switch-box interface route test signals. WCNSWBox_FX10_Y7944_1 drives
 * an eight-switch, two-position switch object directly. Each WLAN path sets a fixed trio: the
 * chain's own switch, then switch 5 or 6, then switch 7. Any failure is rethrown with the path
 * name. WCNSWBox_CLI instead launches an external executable or script for each operation, using
 * argument strings from the optional configuration dictionary, and blocks until the process ends.
 * In both classes OptionalConfigureInfoList must be set before ConnectToSwitch. For the CLI class,
 * ConnectToSwitch must also come before every other call, because it records the file path they
 * check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Logger;

namespace RALNOZA.TILib.WCNRFSwitchBox
{
    /// WCN RF Switch Box using an 8 SPDT USB switch matrix
    public class WCNSWBox_FX10_Y7944_1 : IWCNRFSwitchBox, IInstrument
    {
        private IHWInterface hwInterface;
        /// <summary>
        /// Created with this object and never replaced, so every connect, disconnect, reset and
        /// path call goes to the same switch instance.
        /// </summary>
        private RFSW_RenvaTiaUsb8SpdtA18 rfSwitchBox = new RFSW_RenvaTiaUsb8SpdtA18();
        /// <summary>
        /// Null until the OptionalConfigureInfoList setter runs; ConnectToSwitch passes this
        /// reference to the switch before connecting.
        /// </summary>
        Dictionary<String, String> optionalConfigureInfoList;
               
        /// <summary>
        /// Each value equals the switch number sent to SetSwitchPosition after the int cast, so
        /// SWITCH_NUM_5 sends 5.
        /// </summary>
        private enum SWITCH_NUM {SWITCH_NUM_1 = 1, SWITCH_NUM_2 = 2, SWITCH_NUM_3 = 3, SWITCH_NUM_4 = 4, SWITCH_NUM_5 = 5, SWITCH_NUM_6 = 6, SWITCH_NUM_7 = 7, SWITCH_NUM_8 = 8};
        /// <summary>
        /// The two positions of every switch, sent as 1 or 2.
        /// </summary>
        private enum SWITCH_POS { SWITCH_POS_1 = 1, SWITCH_POS_2 = 2};
          
//-------------------------------------Switching Functions Starts --------------------------------------------
        /// <summary>
        /// SetPath_WLAN_1A
        /// </summary>
        private void SetPath_WLAN_1A()
        {
            // Chain 1 paths use switch 1 for the A/B choice (position 1 here, position 2 in
            // SetPath_WLAN_1B) and put switches 5 and 7 both at position 1.
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_1, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
            }
            catch (Exception excpn)
            {
                // The three calls run in order with no undo, so a failure on a later switch leaves
                // the earlier ones already moved; the new exception carries the inner message text
                // only.
                throw new Exception("Unable to set switch for WLAN_1A path :"+excpn.Message);
            }
        }

        /// <summary>
        /// SetPath_WLAN_1B(void)
        /// </summary>
        private void SetPath_WLAN_1B()
        {
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_1, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_1B path :"+excpn.Message);
            }
        }

        /// <summary>
        /// SetPath_WLAN_2A
        /// </summary>
        private void SetPath_WLAN_2A()
        {
            // Chain 2 uses switch 2 for the A/B choice and puts switch 5 at position 2, where
            // chain 1 puts it at 1; switch 7 stays at position 1 as for chain 1.
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_2, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_2A path :" + excpn.Message);
            }
        }

        /// <summary>
        /// SetPath_WLAN_2B
        /// </summary>
        private void SetPath_WLAN_2B()
        {
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_2, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_2B path :" + excpn.Message);
            }
        }

        /// <summary>
        /// SetPath_WLAN_3A
        /// </summary>
        private void SetPath_WLAN_3A()
        {
            // Chains 3 and 4 set switch 6 instead of switch 5 and put switch 7 at position 2,
            // where chains 1 and 2 put it at 1. Switch 5 is left as it was here, just as chains 1
            // and 2 leave switch 6 alone.
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_3, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_6, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_2);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_3A path :" + excpn.Message);
            }
        }

        /// <summary>
        /// Same as SetPath_WLAN_3A except that switch 3 goes to position 2.
        /// </summary>
        private void SetPath_WLAN_3B()
        {
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_3, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_6, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_2);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_3B path :" + excpn.Message);
            }
        }

        /// <summary>
        /// Chain 4 uses switch 4 for the A/B choice and puts switch 6 at position 2, where chain 3
        /// puts it at 1; switch 7 is at position 2 as for chain 3.
        /// </summary>
        private void SetPath_WLAN_4A()
        {
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_4, (int)SWITCH_POS.SWITCH_POS_1);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_6, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_2);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_4A path :" + excpn.Message);
            }
        }

        /// <summary>
        /// Same as SetPath_WLAN_4A except that switch 4 goes to position 2.
        /// </summary>
        private void SetPath_WLAN_4B()
        {
            try
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_4, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_6, (int)SWITCH_POS.SWITCH_POS_2);
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_2);
            }
            catch (Exception excpn)
            {
                throw new Exception("Unable to set switch for WLAN_4B path :" + excpn.Message);
            }
        }

//------------------------------------Switching Functions Ends------------------------------------------
        /// <summary>
        /// Passes the optional configuration to the switch and connects to it
        /// </summary>
        public void ConnectToSwitch()
        {
            // The reference is handed over before connecting so the switch has the settings at
            // connect time; replacing the dictionary through this class's setter afterwards is not
            // passed on until ConnectToSwitch runs again.
            this.rfSwitchBox.OptionalConfigureInfoList = this.OptionalConfigureInfoList;
            this.rfSwitchBox.ConnectToSwitch();           
        }

        /// <summary>
        /// Disconnect from the switch
        /// </summary>
        public void DisconnectFromSwitch()
        {
            // Only forwards to the switch; no switch positions are changed on disconnect.
            this.rfSwitchBox.DisconnectFromSwitch();
        }

        /// <summary>
        /// ResetPath
        /// </summary>
        public void ResetPaths()
        {
            // Moves all eight switches to position 1 one at a time; an exception from any call
            // propagates unwrapped and leaves the remaining switches where they were.
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_1, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_2, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_3, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_4, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_6, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_8, (int)SWITCH_POS.SWITCH_POS_1);
        }

        /// <summary>
        /// SetBTPath
        /// </summary>
        public void SetBTPath()
        {
            //Bluetooth Path
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_1, (int)SWITCH_POS.SWITCH_POS_1);
            // Together with the line above, these give the same settings as SetPath_WLAN_1A
            // (switches 1, 5 and 7 at position 1), but without its exception wrapping.
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_1, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_5, (int)SWITCH_POS.SWITCH_POS_1);
            this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_7, (int)SWITCH_POS.SWITCH_POS_1);
        }
        /// <summary>
        /// SetFMPath
        /// </summary>
        public void SetFMPath(FM_ANTENNA antennaPath)
        {
            // Switch 8 carries only FM. Any antenna value other than HEADSET selects position
            // 2.
            if (antennaPath == FM_ANTENNA.HEADSET)
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_8, (int)SWITCH_POS.SWITCH_POS_1);
            }
            else
            {
                this.rfSwitchBox.SetSwitchPosition((int)SWITCH_NUM.SWITCH_NUM_8, (int)SWITCH_POS.SWITCH_POS_2);
            }
        }

        /// <summary>
        /// SetWLANPath
        /// </summary>
        public void SetWLANPath(ChainMask wlanChainMask, WLAN_DIVERSITY_ANTENNA diversityAntenna = WLAN_DIVERSITY_ANTENNA.A, WLAN_TX_RX_PORT wlanPort = WLAN_TX_RX_PORT.TX)
        {
            // The chain checks are separate ifs, yet at most one can match since each compares the
            // same value with a different member. For example, Chain_3 with B runs
            // SetPath_WLAN_3B: switch 3 to 2, switch 6 to 1, switch 7 to 2.
            if (wlanChainMask == ChainMask.Chain_1)
            {
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.A)
                {
                    SetPath_WLAN_1A();
                }
                // A diversity value other than A or B changes no switch and raises no
                // error for a supported chain.
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.B)
                {
                    SetPath_WLAN_1B();
                }
               
            }
            if (wlanChainMask == ChainMask.Chain_2)
            {
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.A)
                {
                    SetPath_WLAN_2A();
                }
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.B)
                {
                    SetPath_WLAN_2B();
                }
              
            }
            if (wlanChainMask == ChainMask.Chain_3)
            {
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.A)
                {
                    SetPath_WLAN_3A();
                }
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.B)
                {
                    SetPath_WLAN_3B();
                }
            }

            if (wlanChainMask == ChainMask.Chain_4)
            {
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.A)
                {
                    SetPath_WLAN_4A();
                }
                if (diversityAntenna == WLAN_DIVERSITY_ANTENNA.B)
                {
                    SetPath_WLAN_4B();
                }
            }

            // Any chain mask other than Chain_1 to Chain_4 reaches this point without any switch
            // having moved, and then throws.
            if (
                wlanChainMask != ChainMask.Chain_1 &&
                wlanChainMask != ChainMask.Chain_2 &&
                wlanChainMask != ChainMask.Chain_3 &&
                wlanChainMask != ChainMask.Chain_4
                )
            {
                throw new WCNCustomException("Selected chain mas configuration is not supported by this switch box! Please check the inputs");
            }
        }

        public IHWInterface HWInterface
        {
            get
            {
                return hwInterface;
            }
            set
            {
                hwInterface = value;
            }
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return optionalConfigureInfoList;
            }
            set
            {
                optionalConfigureInfoList = value;
            }
        }
    }

    //This is a generic extension class allowing use of command line automation for switch control. This specific implementation tries to support use of scripts for the command
    public class WCNSWBox_CLI:IWCNRFSwitchBox, IInstrument
    {
        IHWInterface hwInterface;
        /// <summary>
        /// Wait limit in milliseconds for each launched process; it stays 10000 unless
        /// ConnectToSwitch finds a Timeout option.
        /// </summary>
        int timeout = 10000;
        /// <summary>
        /// Set only by ConnectToSwitch from the ExeOrScriptFileName option; while it is null,
        /// CheckExeFileParam makes every other operation throw.
        /// </summary>
        string exeOrScriptFile;
        /// <summary>
        /// The folder of the configured file, set at connect time and used as the working directory
        /// of each launched process.
        /// </summary>
        string exeOrScriptDirectory;
        /// <summary>
        /// Default argument strings; a present option replaces each at connect time. The option for
        /// this one is named resetArgs, not resetPathArgs.
        /// </summary>
        string resetPathArgs = "Reset";
        /// <summary>
        /// connectArgs and disconnectArgs have no default, so connecting and disconnecting launch
        /// nothing unless their options are given.
        /// </summary>
        string connectArgs;        
        string disconnectArgs;
        /// <summary>
        /// The path arguments end in a space because SetFMPath and SetWLANPath append numbers after
        /// them; SetBTPath appends nothing.
        /// </summary>
        string setBTPathArgs = "BT ";
        string setFMPathArgs = "FM ";
        string setWLANPathArgs = "WLAN ";
        Dictionary<String, String> optionalConfigureInfoList;

        public IHWInterface HWInterface
        {
            get
            {
                return hwInterface;
            }
            set
            {
                hwInterface = value;
            }
        }
                
        /// <summary>
        /// Must be non-null before ConnectToSwitch, which reads it through GetConfigOptionString; a
        /// null dictionary makes that lookup throw.
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return optionalConfigureInfoList;
            }
            set
            {
                optionalConfigureInfoList = value;
            }
        }
        /// <summary>
        /// Perform Connection to switch box
        /// </summary>
        public void ConnectToSwitch()
        {

            //First process exe related information
            exeOrScriptFile = GetConfigOptionString("ExeOrScriptFileName");
            // Throws when the option is missing or names no existing file, so nothing below runs
            // without a usable path.
            CheckExeFileParam();
            // Holds after the check above unless the file disappears in between; the file's folder
            // becomes the working directory of later processes.
            if (File.Exists(exeOrScriptFile) == true)
            {
                FileInfo fileInfo = new FileInfo(exeOrScriptFile);                
                exeOrScriptDirectory = fileInfo.Directory.FullName;
            }
            //Now ensure timeout is set
            string timeoutString = GetConfigOptionString("Timeout");
            // A missing Timeout option keeps the current value, while a non-numeric one throws.
            // For example, "5000" makes each call wait up to 5000 ms. On a failed parse TryParse
            // has already written 0 to timeout, and exeOrScriptFile is already set, so later calls
            // run with a 0 ms wait.
            if (timeoutString != null)
            {
                if (!int.TryParse(timeoutString, out timeout))
                {
                    throw new WCNCustomException("Cannot parse timeout value from the config file. Please check the value.");
                }
            }

            //Now set up other optional parameters
            CheckAndSetConfigOption("resetArgs", ref resetPathArgs);
            // Each option that is present, including resetArgs on the line above, replaces its
            // field, and absent ones keep their defaults. Options are read only here, so
            // dictionary changes after connecting take effect at the next ConnectToSwitch.
            CheckAndSetConfigOption("connectArgs", ref connectArgs);
            CheckAndSetConfigOption("disconnectArgs", ref disconnectArgs);
            CheckAndSetConfigOption("setFMPathArgs", ref setFMPathArgs);
            CheckAndSetConfigOption("setBTPathArgs", ref setBTPathArgs);
            CheckAndSetConfigOption("setWLANPathArgs", ref setWLANPathArgs);
            // With no connectArgs option nothing is launched, and connecting only records the
            // settings read above.
            if (connectArgs!=null)
            {
                //Ok!  Lets attempt to connect
                Process process = new Process();
                // Each operation creates its own Process, starts it, then blocks in
                // WaitForProcessToExit until the process exits or the timeout passes.
                KickStartProcess(exeOrScriptFile, exeOrScriptDirectory, connectArgs, process);
                WaitForProcessToExit(process, timeout);
            }            
        }

        public void DisconnectFromSwitch()
        {
            // Needs the path recorded by ConnectToSwitch; with no disconnectArgs option, only that
            // check runs.
            CheckExeFileParam();
            if (disconnectArgs != null)
            {
                Process process = new Process();
                KickStartProcess(exeOrScriptFile, exeOrScriptDirectory, disconnectArgs, process);
                WaitForProcessToExit(process, timeout);
            }
        }

        public void ResetPaths()
        {
            // Unlike connect and disconnect, reset always launches, using "Reset" unless the
            // resetArgs option replaced it.
            CheckExeFileParam();
            Process process = new Process();
            KickStartProcess(exeOrScriptFile, exeOrScriptDirectory, resetPathArgs, process);
            WaitForProcessToExit(process, timeout);
        }
        /// <summary>
        /// SetBTPath
        /// </summary>
        public void SetBTPath()
        {
            // The BT argument string is sent as it is, with nothing appended.
            CheckExeFileParam();
            Process process = new Process();
            KickStartProcess(exeOrScriptFile, exeOrScriptDirectory, setBTPathArgs, process);
            WaitForProcessToExit(process, timeout);
        }
        /// <summary>
        /// SetFMPath
        /// </summary>
        /// <param name="antennaPath"></param>
        public void SetFMPath(FM_ANTENNA antennaPath)
        {
            CheckExeFileParam();
            Process process = new Process();
            // The antenna is sent as its enum integer, so with the default prefix an antenna whose
            // value is 1 gives the arguments "FM 1".
            KickStartProcess(exeOrScriptFile, exeOrScriptDirectory, setFMPathArgs + ((int)antennaPath).ToString(), process);
            WaitForProcessToExit(process, timeout);
        }
        /// <summary>
        /// SetWLanPath
        /// </summary>
        /// <param name="wlanChainMask"></param>
        /// <param name="diversityAntenna"></param>
        /// <param name="wlanPort"></param>
        public void SetWLANPath(ChainMask wlanChainMask, WLAN_DIVERSITY_ANTENNA diversityAntenna = WLAN_DIVERSITY_ANTENNA.A, WLAN_TX_RX_PORT wlanPort = WLAN_TX_RX_PORT.TX)
        {
            CheckExeFileParam();
            Process process = new Process();
            // Chain, diversity antenna and port go as integers in that order, separated by spaces.
            // If they cast to 2, 1 and 0, the default prefix gives "WLAN 2 1 0". Unlike the first
            // class, no chain value is rejected here; the external tool receives whatever is
            // passed.
            string commandToRun = ((int)wlanChainMask).ToString() + " " + ((int)diversityAntenna).ToString() + " " + ((int)wlanPort).ToString();
            KickStartProcess(exeOrScriptFile, exeOrScriptDirectory, setWLANPathArgs + commandToRun, process);
            WaitForProcessToExit(process, timeout);
        }

        #region Helper Functions

        private void CheckExeFileParam()
        {
            // Null means ConnectToSwitch has not yet read the file name; the message points to the
            // ExeOrScriptFileName item.
            if (exeOrScriptFile == null)
            {
                throw new WCNCustomException("Please ensure ConnectToSwitch is called first. Parameter for executable or script File name is not set." +
                                              "Please check <InfoItem Name=\"ExeOrScriptFileName\" Value=\"Location of Exe Filename to launch\"/> in OptionalConfigInfoList and ensure ConnectToSwitch is called first" +
                                              "Please refer to help file for further information");
            }
            // Checked on every call, so a file removed after connecting fails the next operation
            // before any process starts.
            if (File.Exists(exeOrScriptFile) == false)
            {
                throw new WCNCustomException("Cannot find exe file name in specified location"+exeOrScriptFile);
            }
        }

        /// <summary>
        /// Leaves result untouched when the option is absent, which is how the defaults survive; an
        /// option present with a null value counts as absent too.
        /// </summary>
        private void CheckAndSetConfigOption(string optionName, ref string result)
        {
            if (GetConfigOptionString(optionName)!=null)
            {
                result = GetConfigOptionString(optionName);
            }
        }
        /// <summary>
        /// Returns null for a missing key; if OptionalConfigureInfoList was never set, ContainsKey
        /// on the null reference throws.
        /// </summary>
        private string GetConfigOptionString(string optionName)
        {
            string result = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                result = OptionalConfigureInfoList[optionName];
            }
            return result;
        }
        private void KickStartProcess(string fileName, string directory, string arguments, Process process)
        {
            process.EnableRaisingEvents = false;
            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = arguments;
            // Logged before Start, so the log shows the attempted command line even when launching
            // fails.
            Log.Add(new Message(MessageType.DRIVER_USER_MESSAGE, "KickStartProcess", (process.StartInfo.FileName + " " + process.StartInfo.Arguments)));
            if (directory != null)
            {
                process.StartInfo.WorkingDirectory = directory;
            }
            // Redirecting the streams requires UseShellExecute to be false, and
            // WaitForProcessToExit must then read both of them.
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            // Together with CreateNoWindow, this keeps the tool from opening a visible console.
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;            
            process.StartInfo.CreateNoWindow = true;
            // Only starts the process and does not wait for it; every caller follows with
            // WaitForProcessToExit on the same Process.
            process.Start();                      
        }
        private void WaitForProcessToExit(Process process, int timeout)
        {
            
            Log.Add(new Message(MessageType.DRIVER_USER_MESSAGE, "WaitForProcessToExit", (process.StartInfo.FileName + " wait for exit with timeout " + timeout + "ms")));
            // Both streams are read while the process runs, so a tool that writes more than a pipe
            // holds is never left blocked on its write.
            Task<string> errText = process.StandardError.ReadToEndAsync();
            Task<string> outText = process.StandardOutput.ReadToEndAsync();
            // WaitForExit returns false when the timeout elapses and that result is dropped, so a
            // process still running is read as if it had finished. The reads of its streams then
            // wait until the process closes them.
            process.WaitForExit(timeout);
            // Any text at all on standard error raises an exception, even when the process exits
            // normally. A tool that prints warnings to stderr therefore fails every call.
            //Check if if there is any error from stream            
            if (errText.Result.Length > 0)
            {
                // The whole error text goes into the message; standard output is logged only when
                // standard error was empty.
                throw new WCNCustomException("Process indicated error; Error message = " + errText.Result);
            }
            //All Ok! .. lets continue            
            Log.Add(new Message(MessageType.DRIVER_USER_MESSAGE, "WaitForProcessToExit", "Output data from process" + (outText.Result)));            
        }
        #endregion
    }
}
