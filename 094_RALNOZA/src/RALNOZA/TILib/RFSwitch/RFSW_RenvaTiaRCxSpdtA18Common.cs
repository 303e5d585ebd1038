/*
 * Drives a switch box over HTTP: each command is sent as the path of a GET request to the
 * configured IPAddress and IPPort, and the reply text is the answer. ConnectToSwitch must run
 * first. It creates the HttpConnection, reads the address, port and SerialNumber from
 * OptionalConfigureInfoList, then checks that the box reports that serial number. Subclasses
 * supply Header and the index-to-letter map, whose letters become part of the switch commands.
 * Public methods tag the exception Source with Header and the method name and rethrow.
 */
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;
using System;
using System.Collections.Generic;
using CSTCore.Connections;

namespace RALNOZA.TILib.RFSwitch
{
    public abstract class RFSW_RenvaTiaRCxSpdtA18Common : IInstrument, IRFSwitch
    {
        /// <summary>
        /// Set only by ConnectToSwitch; every command goes through it, so commands sent before a
        /// connect fail on a null reference.
        /// </summary>
        HttpConnection connectSwitch;
        string switchSN;
        string switchIPAddress;
        string switchIPPort;
        IHWInterface hwInterface;
        Dictionary<string, string> optionalConfigureInfoList;

        public abstract string Header
        {
            get;
        }

        /// <summary>
        /// Reads IPAddress, IPPort and SerialNumber, then requires IPAddress and a non-blank
        /// SerialNumber, in that order. A new HttpConnection is created on each call, before the
        /// try block.
        /// </summary>
        public void ConnectToSwitch()
        {
            connectSwitch = new HttpConnection(10000);

            try
            {
                switchSN = GetConfigOptionString("SerialNumber");
                switchIPAddress = GetConfigOptionString("IPAddress");
                switchIPPort = GetConfigOptionString("IPPort");

                if (switchIPAddress == null)
                {
                    throw new Exception("No OptionalConfigInfoList field with InfoItem Name = IPAddress exists in instrument config file");
                }

                //Default IP port is 80
                if (switchIPPort == null)
                {
                    switchIPPort = "80";
                }

                if (switchSN == null)
                {
                    throw new Exception("No OptionalConfigInfoList field with InfoItem Name = SerialNumber exists in instrument config file");
                }

                if (switchSN.Trim().Length == 0)
                {
                    throw new Exception("No value is specified for InfoItem Name = SerialNumber in the OptionalConfigInfoList field of instrument config file");
                }

                //Here we are device checking by querying the SerialNumber of RFSW and compare with the value in instrument config file
                //Only possible way to continue test execution is proper switch device setting in Instrument config
                string recvSN = QueryCommand("SN?", 2);

                // The reply to 'SN?' is sent with two attempts. Its first three characters are
                // dropped and the rest is compared with the configured number, both trimmed. A
                // reply shorter than three characters makes Substring throw, and that error is
                // tagged like any other.
                if (switchSN.Trim() != recvSN.Substring(3).Trim() )
                {
                    throw new Exception("Unable to connect to switch: Make sure the LAN is connected to switch and correct SerialNumber of switch is specified in instrument config file");
                }
            }
            catch (Exception e)
            {
                e.Source = Header + " ConnectToSwitch " + e.Source;
                throw (e);
            }
        }

         /// <summary>
         /// Always throws NotSupportedException.
         /// </summary>
         public void DisconnectFromSwitch()
        {
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Uses the same bit decoding as the USB version on the status word from 'SWPORT?'.
        /// Example: status 130 on eight switches reads '10000010', so index 2 returns pos2 and
        /// index 1 returns pos1.
        /// </summary>
        public int GetSwitchPosition(int switchIndex)
        {
            try
            {
                if (!switchIndexDict.ContainsKey(switchIndex))
                {
                    string exceptionMsg = null;
                    if (switchIndexDict.Count == 4)
                    {
                        exceptionMsg = "Valid range of switchIndex for RC-4SPDT-A18 assembly is 1 to 4";
                    }
                    else if (switchIndexDict.Count == 8)
                    {
                        exceptionMsg = "Valid range of switchIndex for RC-8SPDT-A18 assembly is 1 to 8";
                    }

                    throw (new ArgumentOutOfRangeException("switchIndex", exceptionMsg));
                }

                int switchStatus = 0;
                int retVal = this.GetSwitchesStatus(ref switchStatus);

                // GetSwitchesStatus returns 1 or throws, so its failures arrive through the catch
                // below rather than through this check.
                if (retVal <= 0)
                {
                    throw (new Exception("Unable to get switch status: Make sure the LAN is connected and ConnectToSwitch() method was run"));
                }

                string joinedBit = null;

                if (switchIndexDict.Count == 4)
                {
                    // for 4
                    joinedBit = (Convert.ToString(switchStatus, 2)).PadLeft(4, '0');
                }
                else if (switchIndexDict.Count == 8)
                {
                    // for 8
                    joinedBit = (Convert.ToString(switchStatus, 2)).PadLeft(8, '0');
                }

                return (((joinedBit[joinedBit.Length - switchIndex] & 1) == 1) ? (int)SwitchPosition.pos2 : (int)SwitchPosition.pos1);
            }
            catch (Exception e)
            {
                e.Source = Header + " GetSwitchPosition " + e.Source;
                throw (e);
            }
        }

        public abstract Dictionary<int, string> switchIndexDict { get; }

        /// <summary>
        /// Returns null for an absent option; ConnectToSwitch turns that into an error or, for
        /// IPPort, a default.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string readString = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                readString = OptionalConfigureInfoList[optionName];
            }

            return readString;
        }

        public SwitchType GetSwitchType(int switchIndex)
        {
            try
            {
                if (!switchIndexDict.ContainsKey(switchIndex))
                {
                    string exceptionMsg = null;
                    if (switchIndexDict.Count == 4)
                    {
                        exceptionMsg = "Valid range of switchIndex for USB-4SPDT-A18 assembly is 1 to 4";
                    }
                    else if (switchIndexDict.Count == 8)
                    {
                        exceptionMsg = "Valid range of switchIndex for USB-8SPDT-A18 assembly is 1 to 8";
                    }

                    throw (new ArgumentOutOfRangeException("switchIndex", exceptionMsg));
                }
                return (SwitchType.SPDT);
            }
            catch (Exception e)
            {
                e.Source = Header + " GetSwitchType " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Parses a named setting string such as 'A:1;C:2' into SetSwitchPosition(1, 1) and
        /// SetSwitchPosition(3, 2), one HTTP command each. Unmatched names and unparsable positions
        /// are skipped. A matched name with no ':' makes switchInfo[1] throw.
        /// </summary>
        public void SetSwitchConfiguration(string configName)
        {
            try
            {
                if (!OptionalConfigureInfoList.ContainsKey(configName))
                    throw new Exception("Could not find switch config: " + configName);

                string configString = OptionalConfigureInfoList[configName];
                foreach (string state in configString.Split(';'))
                {
                    string[] switchInfo = state.Split(':');
                    int indexValue = getIndexFromValue(switchInfo[0]);
                    int switchState;
                    if ((indexValue > 0) && int.TryParse(switchInfo[1], out switchState))
                    {
                        SetSwitchPosition(indexValue, switchState);
                    }
                }
            }
            catch (Exception e)
            {
                e.Source = Header + " SetSwitchPosition " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Returns the first index, counting up from 1 while the map has it, whose letter starts
        /// with value ignoring case, or -1.
        /// </summary>
        private int getIndexFromValue(string value)
        {
            for (int i = 1; switchIndexDict.ContainsKey(i); i++)
            {
                if (switchIndexDict[i].ToUpper().StartsWith(value.ToUpper()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks the index and the position, then sends the switch's letter with the position
        /// minus one through Set_Switch.
        /// </summary>
        public void SetSwitchPosition(int switchIndex, int switchPosition)
        {
            try
            {
                if (!switchIndexDict.ContainsKey(switchIndex))
                {
                    string exceptionMsg = null;
                    if (switchIndexDict.Count == 4)
                    {
                        exceptionMsg = "Valid range of switchIndex for RC-4SPDT-A18 assembly is 1 to 4";
                    }
                    else if (switchIndexDict.Count == 8)
                    {
                        exceptionMsg = "Valid range of switchIndex for RC-8SPDT-A18 assembly is 1 to 8";
                    }

                    throw (new ArgumentOutOfRangeException("switchIndex", exceptionMsg));
                }

                if ((switchPosition != (int)SwitchPosition.pos1) && (switchPosition != (int)SwitchPosition.pos2))
                {
                    throw (new ArgumentOutOfRangeException("switchPosition", "Valid range of switchPosition for is 1 to 2"));
                }

                string switchToSwitch = switchIndexDict[switchIndex];
                int switchValue = switchPosition - 1;

                // Set_Switch returns 1 whenever the request does not throw, so HTTP failures
                // surface as exceptions.
                int retVal = this.Set_Switch(ref switchToSwitch, ref switchValue);

                if (retVal == 0)
                {
                    throw (new Exception("Unable to set the switch: Make sure the LAN is connected"));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + " SetSwitchPosition " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Sets all switches at once from a bit mask, one bit per switch as in the status word. The
        /// value is rejected only when it exceeds 2 raised to the map size. With four switches, 17
        /// and up throw; with eight, the limit is 256, above any byte.
        /// </summary>
        public void SetSwitchsPort(byte switchVal)
        {
            try
            {
                if ((((Math.Pow(2, (double)switchIndexDict.Count)) < switchVal) || (switchVal < 0)))
                {
                    string exceptionMsg = null;

                    if (switchIndexDict.Count == 4)
                    {
                        if (switchVal > 127 || switchVal < 0)
                        {
                            exceptionMsg = "Valid range of switchIndex for RC-4SPDT-A18 assembly is 0 to 127";
                        }
                    }
                    if (switchIndexDict.Count == 8)
                    {
                        if (switchVal > 255 || switchVal < 0)
                        {
                            exceptionMsg = "Valid range of switchValue for RC-8SPDT-A18 assembly is 0 to 255";
                        }
                    }

                    throw (new ArgumentOutOfRangeException("switchIndex", exceptionMsg));
                }

                // The reply to 'SETP=' is parsed as an integer, and 0 is treated as failure.
                int retVal = this.Set_SwitchesPort(ref switchVal);

                if (retVal == 0)
                {
                    throw (new Exception("Unable to set the switch: Make sure the LAN is connected"));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + " SetSwitchPosition " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Builds the command from 'SETP', the switch letter and the value, so switch C set to
        /// position 2 sends 'SETPC1'. It makes one attempt and ignores the reply.
        /// </summary>
        private int Set_Switch(ref string SwitchName, ref int Val)
        {
            var commandString = "SETP" + SwitchName + Val.ToString();
            QueryCommand(commandString, 1);
            return 1;
        }

        /// <summary>
        /// Sends, for example, 'SETP=5' with two attempts and returns the whole reply parsed as an
        /// integer; a non-numeric reply makes Int32.Parse throw.
        /// </summary>
        private int Set_SwitchesPort(ref byte Val)
        {
            try
            {
                string retString = QueryCommand("SETP=" + Val.ToString(), 2);
                return Int32.Parse(retString);
            }
            catch (Exception e)
            {
                e.Source = Header + " Set_SwitchesPort " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Queries 'SWPORT?' with two attempts and stores the reply, parsed as an integer, in
        /// StatusRet. It returns 1 on success and throws otherwise.
        /// </summary>
        private int GetSwitchesStatus(ref int StatusRet)
        {
            try
            {
                string retString = QueryCommand("SWPORT?", 2);
                StatusRet = Int32.Parse(retString);
                return 1;
            }
            catch (Exception e)
            {
                e.Source = Header + " Set_SwitchesPort " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Sends one GET and returns the first run of digits in the reply as an integer, so
        /// 'Result=12' gives 12. A reply without digits yields an empty match, and Convert.ToInt32
        /// then throws.
        /// </summary>
        private int WriteCommand(string command)
        {
            var result = connectSwitch.Get(string.Format("http://{0}:{1}/{2}", switchIPAddress, switchIPPort, command));

            //Extract digits from returned string
            result = System.Text.RegularExpressions.Regex.Match(result, @"(\d+)").ToString();
            return Convert.ToInt32(result);
        }

        private string QueryCommand(string command, int retry_count = 1)
        {
            return connectSwitch.Get(string.Format("http://{0}:{1}/{2}", switchIPAddress, switchIPPort, command), retry_count);
        }

        #region IInstrument
        public HWInterface.IHWInterface HWInterface
        {
            get
            {
                return (hwInterface);
            }
            set
            {
                hwInterface = value;
            }
        }

        /// <summary>
        /// Must be assigned before ConnectToSwitch or SetSwitchConfiguration, both of which index
        /// it directly.
        /// </summary>
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return (optionalConfigureInfoList);
            }
            set
            {
                optionalConfigureInfoList = value;
            }
        }

        #endregion
    }
}
