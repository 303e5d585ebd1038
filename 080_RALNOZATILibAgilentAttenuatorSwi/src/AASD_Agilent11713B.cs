using System;

using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.CustomException;

using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.AgilentAttenuatorSwitchDriver
{
    /// <summary>
    /// Provides control of the Agilent/HP 11713B attenuator drivers
    /// </summary>
    public class AASD_Agilent11713B : IEEE488Instrument, IAgilentAttenuatorSwitchDriver
    {
        /// <summary>
        /// Header for messages from this class.
        /// </summary>
        private const string Header = "AASD_Agilent11713B: ";

        #region	Parameters
        #endregion

        #region Non-Public Methods
        /// <summary>
        /// Sets the supply votage for the specified bank.
        /// </summary>
        /// <param name="bank">bank to configure</param>
        /// <param name="supplyVoltage">supply voltage to configure to</param>
        public void CommonSetSupplyVoltage(Bank bank, SupplyVoltage supplyVoltage)
        {
            // Every setter follows the same pattern. It sends the command through SendCommand,
            // which clears the device, writes, and then checks ESR.
            try
            {
                //send SCPI command to configure the bank voltage to the supplied voltage
                SendCommand("CONFIGURE:"+BankToString(bank)+" "+SupplyVoltageToString(supplyVoltage));
            }
            catch(Exception e)
            {
                // The method name is prefixed to Source before rethrowing, so the error shows
                // which driver call failed. Nested calls add one prefix each.
                e.Source = "AASD_Agilent11713B: CommonSetSupplyVoltage "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns the configured supply votage for the specified bank.
        /// </summary>
        /// <param name="bank">bank to query</param>
        /// <returns>SupplyVoltage</returns>
        public SupplyVoltage CommonGetSupplyVoltage(Bank bank)
        {
            // For queries, ESR is checked only after the reply has been read. The reply is taken
            // off the bus before the error status is fetched.
            try
            {
                //send SCPI query command to read the supply voltage from the instrument
                SendCommand("CONFIGURE:"+BankToString(bank)+"?", false);
                // If the instrument rejected the query, the read may fail first. In that case the
                // ESR check is never reached, and the read error is what the caller sees.
                string readString = ReadString();
                CheckESR();
                // The reply is matched case-insensitively by prefix. See StringToSupplyVoltage.
                return StringToSupplyVoltage(readString);
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: CommonGetSupplyVoltage "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns number of relay switch cycles for the specified channel.
        /// </summary>
        /// <param name="channel">switch to read from</param>
        public double CommonGetNumberOfRelayCycles(int channel)
        {
            try
            {
                //send SCPI query command to read the number of cycles from the specified channel's relay
                SendCommand("DIAGNOSTIC:RELAY:CYCLES? (@"+channel.ToString()+")", false);
                // The count is returned as a double, exactly as parsed from the reply.
                double numCycles = ReadDouble();
                CheckESR();
                return numCycles;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: CommonGetNumberOfRelayCycles "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Resets the cycle count to zero for the specified channel.
        /// </summary>
        /// <param name="channel">switch to clear</param>
        public void CommonClearRelayCycles(int channel)
        {
            try
            {
                //send SCPI command to clear the cycle count from the specified channel's relay
                SendCommand("DIAGNOSTIC:RELAY:CLEAR (@"+channel.ToString()+")");
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: CommonClearRelayCycles "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Resets the cycle count to zero for all relays.
        /// </summary>
        public void CommonClearAllRelayCycles()
        {
            try
            {
                //send SCPI query command to clear the cycle count from all the relays
                SendCommand("DIAGNOSTIC:RELAY:CLEAR:ALL");
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: CommonClearAllRelayCycles "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Selects the type of attenuator installed at the X or Y port.
        /// </summary>
        /// <param name="attenuatorLocation">location</param>
        /// <param name="attenuatorType">type to configure to</param>
        public void AttenuatorConfigureType(AttenuatorLocation attenuatorLocation, AttenuatorType attenuatorType)
        {
            // Both conversions run before anything is written, so an unsupported location or type
            // throws without touching the instrument.
            try
            {
                //send SCPI command to configure the type at the specified location
                SendCommand("CONFIGURE:"+AttenuatorLocationToString(attenuatorLocation)+" "+AttenuatorTypeToString(attenuatorType));
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: AttenuatorConfigureType "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Sets the 1-dB step attenuator to the specified value in 1-dB steps.
        /// </summary>
        /// <param name="attenuatorLocation">location</param>
        /// <param name="attenuationValueDB">attenuation to set to</param>
        public void AttenuatorSetLevelDB(AttenuatorLocation attenuatorLocation, double attenuationValueDB)
        {
            try
            {
                //send SCPI command to configure the attenuation level at the specified location
                SendCommand("ATTENUATOR:"+AttenuatorLocationToString(attenuatorLocation)+" "+attenuationValueDB.ToString());
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: AttenuatorSetLevelDB "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns the attenuation (dB) at the specified location.
        /// </summary>
        /// <param name="attenuatorLocation">location</param>
        public double AttenuatorGetLevelDB(AttenuatorLocation attenuatorLocation)
        {
            try
            {
                //send SCPI query command to read the attenuation level from the the specified location
                SendCommand("ATTENUATOR:"+AttenuatorLocationToString(attenuatorLocation)+"?", false);
                // The level is returned as the instrument reports it. It is not rounded to any
                // step size.
                double levelDB = ReadDouble();
                CheckESR();
                return levelDB;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: AttenuatorGetLevelDB "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Closes the specified switch path and return when the relay is settled.
        /// </summary>
        /// <param name="channel">switch path</param>
        public void SwitchClosePath(int channel)
        {
            try
            {
                //send SCPI command to close the specified path
                SendCommand("ROUTE:CLOSE (@"+channel.ToString()+")");
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchClosePath "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Closes all open switch paths.
        /// </summary>
        public void SwitchCloseAllPaths()
        {
            try
            {
                //send SCPI command to close all the paths
                SendCommand("ROUTE:CLOSE:ALL");
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchCloseAllPaths "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Opens the specified switch path and return when the relay is settled.
        /// </summary>
        /// <param name="channel">switch path</param>
        public void SwitchOpenPath(int channel)
        {
            try
            {
                //send SCPI command to open the specified path
                SendCommand("ROUTE:OPEN (@"+channel.ToString()+")");
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchOpenPath "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Opens all closed switch paths.
        /// </summary>
        public void SwitchOpenAllPaths()
        {
            try
            {
                //send SCPI command to open all the paths
                SendCommand("ROUTE:OPEN:ALL");
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchOpenAllPaths "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Checks whether the specified path is open.
        /// </summary>
        /// <param name="channel">switch path</param>
        public bool SwitchIsPathOpen(int channel)
        {
            try
            {
                //send SCPI query command to read if the specified path is open
                SendCommand("ROUTE:OPEN? (@"+channel.ToString()+")", false);
                // Any nonzero integer reads as true, and only 0 reads as false. A reply that is
                // not an integer fails in ReadInteger before ESR is checked.
                bool returnBool = Convert.ToBoolean(ReadInteger());
                CheckESR();
                return returnBool;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchIsPathOpen "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Checks whether the specified path is closed.
        /// </summary>
        /// <param name="channel">switch path</param>
        public bool SwitchIsPathClosed(int channel)
        {
            try
            {
                //send SCPI query command to read if the specified path is closed
                SendCommand("ROUTE:CLOSE? (@"+channel.ToString()+")", false);
                // The open and closed queries are independent round trips. No relation between
                // their results is enforced here.
                bool returnBool = Convert.ToBoolean(ReadInteger());
                CheckESR();
                return returnBool;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchIsPathClosed "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Sets the TTL state for the specified bank.
        /// </summary>
        /// <param name="bank">bank to configure</param>
        /// <param name="state">true to indicate TTL is enabled, false if disabled</param>
        public void SwitchSetTtlState(Bank bank, bool state)
        {
            try
            {
                // Both branches send the same command with only ON or OFF differing, so each call
                // sets the state explicitly rather than toggling it.
                if(state)
                {
                    //send SCPI command to enable TTL
                    SendCommand("CONFIGURE:"+BankToString(bank)+":TTL ON");
                }
                else
                {
                    //send SCPI command to disable TTL
                    SendCommand("CONFIGURE:"+BankToString(bank)+":TTL OFF");
                }   //if-else
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchSetTtlState "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns the TTL state for the specified bank.
        /// </summary>
        /// <param name="bank">bank to check</param>
        public bool SwitchGetTtlState(Bank bank)
        {
            try
            {
                //send SCPI query command to read if TTL is enabled for the specified bank
                SendCommand("CONFIGURE:"+BankToString(bank)+":TTL?", false);
                // Any nonzero reply means TTL is enabled.
                bool returnBool = Convert.ToBoolean(ReadInteger());
                CheckESR();
                return returnBool;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713B: SwitchGetTtlState "+e.Source;
                throw e;
            }   //catch
        }

        /// <summary>
        /// Sends the command to the instrument.
        /// </summary>
        /// <param name="commandString">command</param>
        private void SendCommand(string commandString)
        {
            SendCommand(commandString, true);
        }
        /// <summary>
        /// Sends the command and checks for execution errors.
        /// </summary>
        /// <param name="commandString">command</param>
        /// <param name="checkESR">true to capture SESR</param>
        private void SendCommand(string commandString, bool checkESR)
        {
            // Clear runs before every write, whether or not ESR is checked afterwards. Any command
            // or reply left from an earlier exchange is discarded before the next one.
            Clear();
            WriteString(commandString);
            // Queries pass false here, because checking ESR before the reply is read would put a
            // status exchange between the query and its answer.
            if(checkESR)
            {
                CheckESR();
            }   //if
        }
        /// <summary>
        /// Checks to see if the ESR indicates that the command failed.
        /// </summary>
        private void CheckESR()
        {
            // Reading the ESR through GetESR is part of every checked exchange. Each setter
            // therefore costs at least two bus round trips.
            byte esrValue = GetESR();

            //bits 2-5:  expectedCommandError, executionError, deviceDependentError, queryError
            if((esrValue & 60) != 0)
            {
                throw new InstrumentException(String.Format("ESR 0x{0:x} indicates error", esrValue));
            }   //if
        }
        /// <summary>
        /// Converts the location into a parameter to be used in a SCPI command.
        /// </summary>
        private string AttenuatorLocationToString(AttenuatorLocation attenuatorLocation)
        {
            switch(attenuatorLocation)
            {
                case AttenuatorLocation.X:
                    // This model has only bank 1, so X and Y both map onto BANK1. X2 and Y2 throw.
                    return "BANK1:X";
                case AttenuatorLocation.Y:
                    return "BANK1:Y";
                default:
                    throw new ArgumentOutOfRangeException("Attenuator Location", attenuatorLocation, "Unsupported attenuator location");
            }   //switch
        }
        /// <summary>
        /// Converts the type into a parameter to be used in a SCPI command.
        /// </summary>
        private string AttenuatorTypeToString(AttenuatorType attenuatorType)
        {
            switch(attenuatorType)
            {
                // NA is accepted and sent as "NA". The instrument is left to decide what that
                // means.
                case AttenuatorType.NA:
                    return "NA";
                case AttenuatorType.AG8494G:
                    // The model suffix is sent in lower case, as in "AG8494g". Keep it in that
                    // form when adding types.
                    return "AG8494g";
                case AttenuatorType.AG8495G:
                    return "AG8495g";
                case AttenuatorType.AG8495K:
                    return "AG8495k";
                case AttenuatorType.AG8496G:
                    return "AG8496g";
                case AttenuatorType.AG8497K:
                    return "AG8497k";
                case AttenuatorType.AG84904K:
                    return "AG84904k";
                case AttenuatorType.AG84905M:
                    return "AG84905m";
                case AttenuatorType.AG84906K:
                    return "AG84906k";
                case AttenuatorType.AG84907K:
                    return "AG84907k";
                case AttenuatorType.AG84908M:
                    return "AG84908m";
                default:
                    throw new ArgumentOutOfRangeException("Attenuator Type", attenuatorType, "Unsupported attenuator type");
            }   //switch
        }
        /// <summary>
        /// Converts the bank into a parameter to be used in a SCPI command.
        /// </summary>
        private string BankToString(Bank bank)
        {
            switch(bank)
            {
                // Only Bank.A is valid on this model. Bank.B throws before any command is sent.
                case Bank.A:
                    return "BANK1";
                default:
                    throw new ArgumentOutOfRangeException("Bank", bank, "Unsupported bank");
            }   //switch
        }
        /// <summary>
        /// Converts the supply voltage into a parameter to be used in a SCPI command.
        /// </summary>
        private string SupplyVoltageToString(SupplyVoltage supplyVoltage)
        {
            switch(supplyVoltage)
            {
                case SupplyVoltage.OFF:
                    return "OFF";
                case SupplyVoltage.P5:
                    // These strings feed both CONFIGURE commands and the reply parsing in
                    // StringToSupplyVoltage. If one is renamed, check that it still matches the
                    // prefixes there.
                    return "P5v";
                case SupplyVoltage.P15:
                    return "P15v";
                case SupplyVoltage.P24:
                    return "P24v";
                case SupplyVoltage.USER:
                    return "USER";
                default:
                    throw new ArgumentOutOfRangeException("Supply Voltage", supplyVoltage, "Unsupported supply voltage");
            }   //switch
        }
        /// <summary>
        /// Converts the returned supply voltage string into the enumerated type.
        /// </summary>
        /// <param name="readString">supply voltage string</param>
        /// <returns>supply voltage</returns>
        private SupplyVoltage StringToSupplyVoltage(string readString)
        {
            // The reply is upper-cased first, so "p15v" and "P15V" both match. Prefix checks also
            // accept reply forms that are longer or shorter than the strings sent.
            string compareString = readString.ToUpper();
            
            //switch won't compare the capitalized version of the first two chars
            if(compareString.StartsWith("OF"))
                return SupplyVoltage.OFF;
            else if(compareString.StartsWith("P5"))
                return SupplyVoltage.P5;
            else if(compareString.StartsWith("P15"))
                return SupplyVoltage.P15;
            else if(compareString.StartsWith("P24"))
                return SupplyVoltage.P24;
            else if(compareString.StartsWith("U"))
                return SupplyVoltage.USER;
            else
                throw new ArgumentOutOfRangeException("Supply Voltage", readString, "Unknown supply voltage");
        }
        #endregion

        #region IAgilentAttenuatorSwitchDriver Members
        /// <summary>
        /// The explicit interface member forwards to the inherited base Reset.
        /// </summary>
        void IAgilentAttenuatorSwitchDriver.Reset(){Reset();}
        #endregion
    }
}
