/*
 * Turns attenuation requests for the X and Y attenuator ports into fixed command strings and
 * writes them to an 11713A over the IEEE 488 base class. AttenuatorConfigureType only records the
 * attenuator model for a port in xType or yType and talks to nothing. AttenuatorSetLevelDB later
 * reads that stored model in GetCommandString to pick a lookup table, so the port must be
 * configured before any level is set on it. The shared interface also has supply-voltage,
 * relay-cycle, switch-path, TTL and level read-back features, and all of these throw here.
 */
using System;

using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.CustomException;

using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.AgilentAttenuatorSwitchDriver
{
    /// <summary>
    /// Provides control of the Agilent/HP 11713A attenuator drivers
    /// </summary>
    public class AASD_Agilent11713A : IEEE488Instrument, IAgilentAttenuatorSwitchDriver
    {
        /// <summary>
        /// Header for messages from this class.
        /// </summary>
        private const string Header = "AASD_Agilent11713A: ";

        #region Parameters
        #endregion
        
        #region Local Variables
        /// <summary>
        /// The configured type of the xattenuators
        /// </summary>
        private AttenuatorType xType;
        
        /// <summary>
        /// The configured type of the yattenuators
        /// </summary>
        private AttenuatorType yType;
        #endregion

        #region Non-Public Methods
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void CommonSetSupplyVoltage(Bank bank, SupplyVoltage supplyVoltage)
        {
            // Throws a plain System.Exception on every call, so a caller using the shared
            // interface must catch Exception to learn that this model lacks a feature; the other
            // members below that hold a single throw behave the same way.
            throw new Exception("CommonSetSupplyVoltage() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public SupplyVoltage CommonGetSupplyVoltage(Bank bank)
        {
            throw new Exception("CommonGetSupplyVoltage() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public double CommonGetNumberOfRelayCycles(int channel)
        {
            throw new Exception("CommonGetNumberOfRelayCycles() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void CommonClearRelayCycles(int channel)
        {
            throw new Exception("CommonClearRelayCycles() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void CommonClearAllRelayCycles()
        {
            throw new Exception("CommonClearAllRelayCycles() not supported");
        }
        /// <summary>
        /// Selects the type of attenuator installed at the X or Y port.
        /// </summary>
        public void AttenuatorConfigureType(AttenuatorLocation attenuatorLocation, AttenuatorType attenuatorType)
        {
            // Only AG8494G and AG8496G pass, because GetCommandString has tables for just these
            // two models. Nothing is written to the instrument here: the choice only changes which
            // table a later AttenuatorSetLevelDB call reads.
            switch(attenuatorType)
            {
                case AttenuatorType.AG8494G:
                case AttenuatorType.AG8496G:
                    switch(attenuatorLocation)
                    {
                        case AttenuatorLocation.X:
                            xType = attenuatorType;
                            break;
                        case AttenuatorLocation.Y:
                            yType = attenuatorType;
                            break;
                        default:
                            // Reached only by an accepted type paired with a location other than X
                            // or Y; neither field changes, so any earlier configuration stays in
                            // force.
                            throw new ArgumentOutOfRangeException("Attenuator Location", attenuatorLocation, "Unsupported attenuator location");
                    }   //inner switch
                    break;
                default:
                    // The type is checked before the location, so a call with both a bad type and
                    // a bad location reports the type.
                    throw new ArgumentOutOfRangeException("Attenuator Type", attenuatorType, "Unsupported attenuator type");
            }   //switch
        }
        /// <summary>
        /// Sets the 1-dB step attenuator to the specified value in 1-dB steps.
        /// </summary>
        public void AttenuatorSetLevelDB(AttenuatorLocation attenuatorLocation, double attenuationValueDB)
        {
            // The cast truncates toward zero before the table lookup, so fractions are dropped and
            // not rounded: 5.7 becomes 5 and, with an AG8494G at X, sends "A13B24"; -0.5 becomes
            // 0. With an AG8496G, 45.0 becomes 45, which is not a table entry, so GetCommandString
            // throws and nothing is written.
            SendCommand(GetCommandString(attenuatorLocation, (int)attenuationValueDB));
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public double AttenuatorGetLevelDB(AttenuatorLocation attenuatorLocation)
        {
            // Neither reading the instrument nor any cached value is attempted; the level last set
            // is not stored anywhere in this class.
            throw new Exception("AttenuatorGetLevelDB() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void SwitchClosePath(int channel)
        {
            throw new Exception("SwitchClosePath() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void SwitchCloseAllPaths()
        {
            throw new Exception("SwitchCloseAllPaths() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void SwitchOpenPath(int channel)
        {
            throw new Exception("SwitchOpenPath() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void SwitchOpenAllPaths()
        {
            throw new Exception("SwitchOpenAllPaths() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public bool SwitchIsPathOpen(int channel)
        {
            throw new Exception("SwitchIsPathOpen() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public bool SwitchIsPathClosed(int channel)
        {
            throw new Exception("SwitchIsPathClosed() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public void SwitchSetTtlState(Bank bank, bool state)
        {
            throw new Exception("SwitchSetTtlState() not supported");
        }
        /// <summary>
        /// Not supported in 11713A.
        /// </summary>
        public bool SwitchGetTtlState(Bank bank)
        {
            throw new Exception("SwitchGetTtlState() not supported");
        }

        /// <summary>
        /// Sends the command to the instrument.
        /// </summary>
        /// <param name="commandString">command</param>
        private void SendCommand(string commandString)
        {
            // Writes the string as it is, with no clear beforehand and no status check afterwards,
            // so a command the instrument rejects raises no exception here.
            WriteString(commandString);
        }
        /// <summary>
        /// Returns the command string that identifies the command to target.
        /// </summary>
        /// <param name="attenuatorLocation">location of the attenuator</param>
        /// <param name="attenuationValueDB">attenuation to target</param>
        /// <returns></returns>
        private string GetCommandString(AttenuatorLocation attenuatorLocation, int attenuationValueDB)
        {
            string commandString = "";

            // Dispatches first on the port and then on the model stored for that port by
            // AttenuatorConfigureType; the model is never passed in with the call.
            if(attenuatorLocation == AttenuatorLocation.X)
            {
                #region LSG PM XC Table
                // AG8494G table: only the whole values 0 through 11 are accepted, one string each.
                if(xType == AttenuatorType.AG8494G)
                {
                    // Exact integer equality is tested in ascending order; the first match assigns
                    // the string, and the chain ends in a throw when nothing matches.
                    if(attenuationValueDB == 0)
                    {
                        commandString = "B1234";
                    }
                    else if(attenuationValueDB == 1)
                    {
                        commandString = "A1B234";
                    }
                    else if(attenuationValueDB == 2)
                    {
                        commandString = "A2B134";
                    }
                    else if(attenuationValueDB == 3)
                    {
                        commandString = "A12B34";
                    }
                    else if(attenuationValueDB == 4)
                    {
                        commandString = "A3B124";
                    }
                    else if(attenuationValueDB == 5)
                    {
                        commandString = "A13B24";
                    }
                    else if(attenuationValueDB == 6)
                    {
                        commandString = "A23B14";
                    }
                    else if(attenuationValueDB == 7)
                    {
                        commandString = "A123B4";
                    }
                    else if(attenuationValueDB == 8)
                    {
                        commandString = "A34B12";
                    }
                    else if(attenuationValueDB == 9)
                    {
                        commandString = "A134B2";
                    }
                    else if(attenuationValueDB == 10)
                    {
                        commandString = "A234B1";
                    }
                    else if(attenuationValueDB == 11)
                    {
                        commandString = "A1234";
                    }
                    else
                    {
                        // Any value outside 0 to 11, such as 12 or -1, ends here. Because the
                        // throw happens before SendCommand runs, nothing reaches the instrument.
                        throw new ArgumentOutOfRangeException("Attenuator Value", attenuationValueDB, "Unsupported attenuation level");
                    }
                }   //if 8494G
                #endregion
                #region SiGe XC Table
                else if(xType == AttenuatorType.AG8496G)
                {
                    // AG8496G table: only multiples of ten from 0 to 110 are accepted. Each string
                    // equals the AG8494G string at one tenth of the value; for example, 30 here
                    // and 3 above both give "A12B34".
                    if(attenuationValueDB == 0)
                    {
                        commandString = "B1234";
                    }
                    else if(attenuationValueDB == 10)
                    {
                        commandString = "A1B234";
                    }
                    else if(attenuationValueDB == 20)
                    {
                        commandString = "A2B134";
                    }
                    else if(attenuationValueDB == 30)
                    {
                        commandString = "A12B34";
                    }
                    else if(attenuationValueDB == 40)
                    {
                        commandString = "A3B124";
                    }
                    else if(attenuationValueDB == 50)
                    {
                        commandString = "A13B24";
                    }
                    else if(attenuationValueDB == 60)
                    {
                        commandString = "A23B14";
                    }
                    else if(attenuationValueDB == 70)
                    {
                        commandString = "A123B4";
                    }
                    else if(attenuationValueDB == 80)
                    {
                        commandString = "A34B12";
                    }
                    else if(attenuationValueDB == 90)
                    {
                        commandString = "A134B2";
                    }
                    else if(attenuationValueDB == 100)
                    {
                        commandString = "A234B1";
                    }
                    else if(attenuationValueDB == 110)
                    {
                        commandString = "A1234";
                    }
                    else
                    {
                        // Values that are not exact multiples of ten, such as 25, or values above
                        // 110 end here.
                        throw new ArgumentOutOfRangeException("Attenuator Value", attenuationValueDB, "Unsupported attenuation level");
                    }
                }   //if 8496G
                #endregion
                else
                {
                    // Reached when X was never configured and the field still holds a value other
                    // than the two supported models.
                    throw new ArgumentOutOfRangeException("Attenuator Type", xType, "Unsupported attenuator type");
                }
            }   //if X
            else if(attenuatorLocation == AttenuatorLocation.Y)
            {
                #region LSG PM YC Table
                // The Y tables use the same layout as the X tables, with the digits 5 to 8 in
                // place of 1 to 4. For example, 3 dB on an AG8494G gives "A56B78" at Y and
                // "A12B34" at X.
                if(yType == AttenuatorType.AG8494G)
                {
                    if(attenuationValueDB == 0)
                    {
                        commandString = "B5678";
                    }
                    else if(attenuationValueDB == 1)
                    {
                        commandString = "A5B678";
                    }
                    else if(attenuationValueDB == 2)
                    {
                        commandString = "A6B578";
                    }
                    else if(attenuationValueDB == 3)
                    {
                        commandString = "A56B78";
                    }
                    else if(attenuationValueDB == 4)
                    {
                        commandString = "A7B568";
                    }
                    else if(attenuationValueDB == 5)
                    {
                        commandString = "A57B68";
                    }
                    else if(attenuationValueDB == 6)
                    {
                        commandString = "A67B58";
                    }
                    else if(attenuationValueDB == 7)
                    {
                        commandString = "A567B8";
                    }
                    else if(attenuationValueDB == 8)
                    {
                        commandString = "A78B56";
                    }
                    else if(attenuationValueDB == 9)
                    {
                        commandString = "A578B6";
                    }
                    else if(attenuationValueDB == 10)
                    {
                        commandString = "A678B5";
                    }
                    else if(attenuationValueDB == 11)
                    {
                        commandString = "A5678";
                    }
                    else
                    {
                        // Any value outside 0 to 11 for an AG8494G at Y ends here, before anything
                        // is sent.
                        throw new ArgumentOutOfRangeException("Attenuator Value", attenuationValueDB, "Unsupported attenuation level");
                    }
                }   //if 8494G
                #endregion
                #region SiGe YC Table
                else if(yType == AttenuatorType.AG8496G)
                {
                    // Exact multiples of ten from 0 to 110 are checked in ascending order,
                    // matching the X table for this model.
                    if(attenuationValueDB == 0)
                    {
                        commandString = "B5678";
                    }
                    else if(attenuationValueDB == 10)
                    {
                        commandString = "A5B678";
                    }
                    else if(attenuationValueDB == 20)
                    {
                        commandString = "A6B578";
                    }
                    else if(attenuationValueDB == 30)
                    {
                        commandString = "A56B78";
                    }
                    else if(attenuationValueDB == 40)
                    {
                        commandString = "A7B568";
                    }
                    else if(attenuationValueDB == 50)
                    {
                        commandString = "A57B68";
                    }
                    else if(attenuationValueDB == 60)
                    {
                        commandString = "A67B58";
                    }
                    else if(attenuationValueDB == 70)
                    {
                        commandString = "A567B8";
                    }
                    else if(attenuationValueDB == 80)
                    {
                        commandString = "A78B56";
                    }
                    else if(attenuationValueDB == 90)
                    {
                        commandString = "A578B6";
                    }
                    else if(attenuationValueDB == 100)
                    {
                        commandString = "A678B5";
                    }
                    else if(attenuationValueDB == 110)
                    {
                        commandString = "A5678";
                    }
                    else
                    {
                        // Values that are not an exact multiple of ten in the range 0 to 110 end
                        // here; for example, 105 or 120 throw.
                        throw new ArgumentOutOfRangeException("Attenuator Value", attenuationValueDB, "Unsupported attenuation level");
                    }
                }   //if 8496G
                #endregion
                else
                {
                    // Reached when Y was never configured and its stored model is neither of the
                    // two supported types.
                    throw new ArgumentOutOfRangeException("Attenuator Type", yType, "Unsupported attenuator type");
                }
            }   //if Y
            else
            {
                // Any location other than X or Y throws, so only these two ports can be driven
                // through this class.
                throw new ArgumentOutOfRangeException("Attenuator Location", attenuatorLocation, "Unsupported attenuator location");
            }
            // Every branch above either assigns a table string or throws, so the value returned is
            // always one of the listed command strings.
            return commandString;
        }
        #endregion
        
        #region IAgilentAttenuatorSwitchDriver Members
        /// <summary>
        /// The explicit interface member forwards to the class's own Reset, so callers holding only
        /// the interface reach the same reset as callers holding the class.
        /// </summary>
        void IAgilentAttenuatorSwitchDriver.Reset(){Reset();}
        #endregion
    }
}
