/*
 * Drives a USB RF switch box through the USB_RF_SwitchBox object of mcl_RF_Switch_Controller64;
 * subclasses supply only the Header text and the index-to-letter map. OptionalConfigureInfoList
 * must be assigned first, because ConnectToSwitch reads the SerialNumber from it and
 * SetSwitchConfiguration reads named configurations from it. ConnectToSwitch must then succeed
 * before the position methods talk to the box. Each public method catches its exceptions, puts
 * Header and the method name in front of Source, and rethrows them.
 */
using System;
using System.Collections.Generic;
using mcl_RF_Switch_Controller64;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.HWInterface;

namespace RALNOZA.TILib.RFSwitch
{
    public abstract class RFSW_RenvaTiaCommon : IRFSwitch, IInstrument
    {
        /// <summary>
        /// One box object per instance; Connect, status reads, sets and Disconnect all go through
        /// it.
        /// </summary>
        protected USB_RF_SwitchBox renvaTiaSwitch = new USB_RF_SwitchBox();
        private IHWInterface hwInterface;
        private Dictionary<string, string> optionalConfigureInfoList;

        public abstract string Header
        {
            get;
        }

        /// <summary>
        /// Requires SerialNumber to be present and not blank before asking the library to open the
        /// box with that number. A return of 0 or less is reported as a connection failure.
        /// </summary>
        public void ConnectToSwitch()
        {
            try
            {
                //Parse instrument file for switch serial number
                //via OptionConfigInfoList
                string switchSN = GetConfigOptionString("SerialNumber");

                if (switchSN == null)
                {
                    throw new Exception("No OptionalConfigInfoList field with InfoItem Name = SerialNumber exists in instrument config file");
                }

                if (switchSN.Trim().Length == 0)
                {
                    throw new Exception("No value is specified for InfoItem Name = SerialNumber in the OptionalConfigInfoList field of instrument config file");
                }

                //Here we are device checking before opening the USB COM port.
                //Only possible way to continue test execution is proper switch device setting in Instrument config
                int returnValue = renvaTiaSwitch.Connect(ref switchSN);

                if (returnValue <= 0)
                {
                    throw new Exception("Unable to connect to switch: Make sure the USB is connected to switch and correct SerialNumber of switch is specified in instrument config file");
                }
            }
            catch (Exception e)
            {
                // The tag goes in front of the existing Source, so the innermost source stays at
                // the end.
                e.Source = Header + " ConnectToSwitch " + e.Source;
                throw (e);
            }
        }

        public void DisconnectFromSwitch()
        {
            try
            {
                renvaTiaSwitch.Disconnect();
            }
            catch (Exception e)
            {
                e.Source = Header + " DisconnectFromSwitch " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Returns the position of one switch from the box's combined status word, in which switch
        /// n is bit n-1. Example on four switches: status 5 becomes '0101'; index 1 reads the last
        /// character '1' and returns pos2, and index 2 reads '0' and returns pos1.
        /// </summary>
        public int GetSwitchPosition(int switchIndex)
        {
            try
            {
                if (!switchIndexDict.ContainsKey(switchIndex))
                {
                    string exceptionMsg = null;
                    // The message depends only on the map size, 4 or 8; other sizes leave it null.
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

                int switchStatus = 0;
                int retVal = renvaTiaSwitch.GetSwitchesStatus(ref switchStatus);

                if (retVal <= 0)
                {
                    throw (new Exception("Unable to get switch status: Make sure the USB is connected and ConnectToSwitch() method was run"));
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

                // Counting from the end of the string makes index 1 the least significant bit. The
                // character '1' masked with 1 gives 1 and '0' gives 0, because their character
                // codes are odd and even.
                return (((joinedBit[joinedBit.Length - switchIndex] & 1) == 1) ? (int)SwitchPosition.pos2 : (int)SwitchPosition.pos1);
            }
            catch (Exception e)
            {
                e.Source = Header + " GetSwitchPosition " + e.Source;
                throw (e);
            }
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
        /// Validates the index against switchIndexDict and the position against pos1 and pos2. It
        /// then sends the switch's letter and the position minus one, so position 2 sends 1.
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
                        exceptionMsg = "Valid range of switchIndex for USB-4SPDT-A18 assembly is 1 to 4";
                    }
                    else if (switchIndexDict.Count == 8)
                    {
                        exceptionMsg = "Valid range of switchIndex for USB-8SPDT-A18 assembly is 1 to 8";
                    }

                    throw (new ArgumentOutOfRangeException("switchIndex", exceptionMsg));
                }

                if ((switchPosition != (int)SwitchPosition.pos1) && (switchPosition != (int)SwitchPosition.pos2))
                {
                    throw (new ArgumentOutOfRangeException("switchPosition", "Valid range of switchPosition for is 1 to 2"));
                }

                string switchToSwitch = switchIndexDict[switchIndex];
                int switchValue = switchPosition - 1;

                int retVal = renvaTiaSwitch.Set_Switch(ref switchToSwitch, ref switchValue);

                // Only a return of 0 counts as failure here, while the status read rejects
                // anything at or below 0.
                if (retVal == 0)
                {
                    throw (new Exception("Unable to set the switch: Make sure the USB is connected"));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + " SetSwitchPosition " + e.Source;
                throw (e);
            }
        }

        /// <summary>
        /// Looks up a named entry whose value lists settings such as 'A:1;C:2', which becomes
        /// SetSwitchPosition(1, 1) then SetSwitchPosition(3, 2). Pieces whose name matches no
        /// switch, or whose number does not parse, are skipped. A piece whose name matches must
        /// contain a ':', otherwise reading switchInfo[1] throws. Errors from SetSwitchPosition
        /// arrive already tagged, so their Source gets a second prefix here.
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
        /// Walks indexes 1, 2, 3 and onward while the map has them, and returns the first whose
        /// letter starts with value, ignoring case, or -1 if none does. 'c' gives 3 on either map.
        /// An empty value matches index 1, because every string starts with the empty string.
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


        //The following are required by the IInstrument interface

        public IHWInterface HWInterface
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
        /// <summary>
        /// Returns null when the option is absent; callers turn that into their own error.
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

        public abstract Dictionary<int, string> switchIndexDict { get; }

        /// <summary>
        /// Always throws NotSupportedException; this class sets switches one at a time through
        /// SetSwitchPosition.
        /// </summary>
        public void SetSwitchsPort(byte switchVal)
        {
            throw (new NotSupportedException());
        }
    }
}
