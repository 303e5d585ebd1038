using System;

using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.CustomException;

using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.AgilentAttenuatorSwitchDriver
{
    /// <summary>
    /// Provides control of the Agilent/HP 11713C attenuator drivers
    /// </summary>
    public class AASD_Agilent11713C : IEEE488Instrument, IAgilentAttenuatorSwitchDriver
    {
        /// <summary>
        /// Header for messages from this class.
        /// </summary>
        private const string Header = "AASD_Agilent11713C: ";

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
            // The bank and voltage are converted before Clear runs, so an unsupported value throws
            // without touching the instrument.
            try
            {
                //send SCPI command to configure the bank voltage to the supplied voltage
                SendCommand("CONFIGURE:"+BankToString(bank)+" "+SupplyVoltageToString(supplyVoltage));
            }
            catch(Exception e)
            {
                // The method name is prefixed to Source before rethrowing, so the failing driver
                // call can be identified.
                e.Source = "AASD_Agilent11713C: CommonSetSupplyVoltage "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns the configured supply votage for the specified bank.
        /// </summary>
        /// <param name="bank">bank to query</param>
        public SupplyVoltage CommonGetSupplyVoltage(Bank bank)
        {
            // The reply is read before ESR is checked. A failed query therefore usually surfaces
            // as a read error rather than an InstrumentException.
            try
            {
                //send SCPI query command to read the supply voltage from the instrument
                SendCommand("CONFIGURE:"+BankToString(bank)+"?", false);
                string readString = ReadString();
                CheckESR();
                return StringToSupplyVoltage(readString);
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: CommonGetSupplyVoltage "+e.Source;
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
                // The count comes back as a double, exactly as parsed.
                double numCycles = ReadDouble();
                CheckESR();
                return numCycles;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: CommonGetNumberOfRelayCycles "+e.Source;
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
                e.Source = "AASD_Agilent11713C: CommonClearRelayCycles "+e.Source;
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
                e.Source = "AASD_Agilent11713C: CommonClearAllRelayCycles "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Selects the type of attenuator installed at the X or Y port.
        /// </summary>
        public void AttenuatorConfigureType(AttenuatorLocation attenuatorLocation, AttenuatorType attenuatorType)
        {
            try
            {
                //send SCPI command to configure the type at the specified location
                SendCommand("CONFIGURE:"+AttenuatorLocationToString(attenuatorLocation)+" "+AttenuatorTypeToString(attenuatorType));
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: AttenuatorConfigureType "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Sets the 1-dB step attenuator to the specified value in 1-dB steps.
        /// </summary>
        public void AttenuatorSetLevelDB(AttenuatorLocation attenuatorLocation, double attenuationValueDB)
        {
            try
            {
                //send SCPI command to configure the attenuation level at the specified location
                SendCommand("ATTENUATOR:"+AttenuatorLocationToString(attenuatorLocation)+" "+attenuationValueDB.ToString());
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: AttenuatorSetLevelDB "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns the attenuation (dB) at the specified location.
        /// </summary>
        public double AttenuatorGetLevelDB(AttenuatorLocation attenuatorLocation)
        {
            try
            {
                //send SCPI query command to read the attenuation level from the the specified location
                SendCommand("ATTENUATOR:"+AttenuatorLocationToString(attenuatorLocation)+"?", false);
                // The value is returned exactly as reported, with no rounding.
                double levelDB = ReadDouble();
                CheckESR();
                return levelDB;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: AttenuatorGetLevelDB "+e.Source;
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
                e.Source = "AASD_Agilent11713C: SwitchClosePath "+e.Source;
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
                e.Source = "AASD_Agilent11713C: SwitchCloseAllPaths "+e.Source;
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
                e.Source = "AASD_Agilent11713C: SwitchOpenPath "+e.Source;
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
                e.Source = "AASD_Agilent11713C: SwitchOpenAllPaths "+e.Source;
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
                // Any nonzero reply is true, and only 0 is false.
                bool returnBool = Convert.ToBoolean(ReadInteger());
                CheckESR();
                return returnBool;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: SwitchIsPathOpen "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Checks whether the specified path is closed.
        /// </summary>
        /// <param name="channel">tswitch path</param>
        public bool SwitchIsPathClosed(int channel)
        {
            try
            {
                //send SCPI query command to read if the specified path is closed
                SendCommand("ROUTE:CLOSE? (@"+channel.ToString()+")", false);
                bool returnBool = Convert.ToBoolean(ReadInteger());
                CheckESR();
                return returnBool;
            }
            catch(Exception e)
            {
                e.Source = "AASD_Agilent11713C: SwitchIsPathClosed "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Sets the TTL state for the specified bank.
        /// </summary>
        public void SwitchSetTtlState(Bank bank, bool state)
        {
            try
            {
                // The state is always set explicitly to ON or OFF, never toggled.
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
                e.Source = "AASD_Agilent11713C: SwitchSetTtlState "+e.Source;
                throw e;
            }   //catch
        }
        /// <summary>
        /// Returns the TTL state for the specified bank.
        /// </summary>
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
                e.Source = "AASD_Agilent11713C: SwitchGetTtlState "+e.Source;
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
            // Every exchange starts with a device clear, so leftover output from an earlier failed
            // call cannot be read as this command's reply.
            Clear();
            WriteString(commandString);
            // Queries skip this step and check ESR only after their reply is read, so the status
            // exchange never comes between a query and its answer.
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
                    return "BANK1:X";
                case AttenuatorLocation.Y:
                    return "BANK1:Y";
                // This model adds a second bank. X2 and Y2 address BANK2, the same bank that
                // Bank.B selects in BankToString.
                case AttenuatorLocation.X2:
                    return "BANK2:X";
                case AttenuatorLocation.Y2:
                    return "BANK2:Y";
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
                // NA is passed through as "NA", and the instrument decides its effect.
                case AttenuatorType.NA:
                    return "NA";
                case AttenuatorType.AG8494G:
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
                case Bank.A:
                    return "BANK1";
                // Bank.B is valid only on this model. The 11713B throws for it.
                case Bank.B:
                    return "BANK2";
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
                // These strings must stay consistent with the reply prefixes that
                // StringToSupplyVoltage checks.
                case SupplyVoltage.P5:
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
            // The reply is upper-cased so that the prefix checks ignore case. "OF" and "U" are
            // enough to tell OFF and USER apart from the P voltages.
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
