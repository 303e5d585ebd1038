using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Text.RegularExpressions;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.ResourceManager;
using SELSATRO.CYNENIA.FM;
using SELSATRO.CYNENIA.NFC;
using SELSATRO.Framework;
using System.Windows.Forms;

using RALNOZA.CTE.NFCTestSuite;

namespace RALNOZA.CYSAVO.NFCTestSuite
{
    /// <summary>
    /// Define subclass of the kernel test class, nested with the KernelInstrumentClassesModel
    /// </summary>
    [QTMTestClass]
    public class GeneralTests : NFCTestSuiteCommon
    {
        /// <summary>
        /// Specifies the if the file mode for NVM creation
        /// </summary>
        public enum NVMFileMode
        {
            /// <summary>
            /// The numeric values are the choices behind the fileMode dropdown, whose default "1"
            /// selects AppendToFile.
            /// </summary>
            CreateFile = 0,
            AppendToFile = 1,
            FinalizeFile = 2,
        }

        /// <summary>
        /// This test waits for the port to come online until the timeout value is reached
        /// </summary>
        /// <param name="portName">the name of the port to check for. This case insensitive</param>
        /// <param name="timeoutMs">Specify timeout in ms for the test to wait for the com port to exist</param>
        /// <param name="errorMessage">out, error message</param>
        [QTMTest(Description = "Waits for the ports to come online until the timeout specified")]
        [QTMParameter(ArgumentName = "portName", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "Specify port name as, e.g COM37", DefaultValue = "")]
        [QTMParameter(ArgumentName = "timeoutMs", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "Specify timeout in ms for the test to wait for the com port to exist", DefaultValue = "30000")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "")]
        public Boolean WaitForPortToExist(String portName, Int32 timeoutMs, out String errorMessage)
        {
            errorMessage = "";
            try
            {
                DateTime startDateTime = DateTime.Now;
                logger.LogMessage(String.Format("Waiting for port {0} to be available", portName));
                do
                {
                    // GetPortNames is queried again on every pass, so a port that appears during
                    // the wait is picked up. The name is compared without regard to case.
                    foreach (String existingPort in SerialPort.GetPortNames())
                    {
                        if (existingPort.ToUpper() == portName.ToUpper())
                        {
                            logger.LogMessage(String.Format("Found port {0}", portName));
                            return true;
                        }
                    }
                    // Wait until timeout
                    DateTime now = DateTime.Now;
                    TimeSpan totalTime = now - startDateTime;
                    // The elapsed time is checked only after a failed scan and before sleeping, so
                    // the real wait can exceed timeoutMs by up to about one second plus scan time.
                    // A timeout of 0 or less still performs one scan.
                    if (totalTime.TotalMilliseconds > timeoutMs)
                    {
                        logger.LogMessage(String.Format("Timeout waiting for port {0}", portName));
                        return false;
                    }

                    // Wait 1 seconds before retrying
                    Thread.Sleep(1000);
                } while (true);
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
        } // End of WaitForPortToExist

        /// <summary>
        /// The configuration file defines information specific to the test instrument for TILibrary
        /// </summary>
        /// <param name="InstrumentConfigFilename">the configuration file name and path</param>
        /// <param name="errorMessage">error message from test</param>
        /// <returns></returns>
        [QTMTest(Description = "This test sets the instrument config file required for TILibrary. The instrument config file contains information for driver dll, resource ID etc")]
        [QTMParameter(ArgumentName = "InstrumentConfigFilename", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "Instrument config file (xml) name and location", DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "")]
        public Boolean SetInstrumentConfigFile(string InstrumentConfigFilename, out String errorMessage)
        {
            errorMessage = "";
            try
            {
                // The property is assigned before the existence check, so a missing file still
                // leaves InstrumentConfigFile set to the bad path. Only
                // ResourceManager.ConfigFileName is guarded by the check.
                InstrumentConfigFile = InstrumentConfigFilename;

                if (!File.Exists(InstrumentConfigFile))
                {
                    throw new NFCException("Instrument Config File not found  @ location: " + InstrumentConfigFile);
                }
                ResourceManager.ConfigFileName = InstrumentConfigFile;
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// This method turns on the power supply and sets the output voltage to the specified value
        /// </summary>
        /// <param name="voltage">the output voltage to set the the power supply to</param>
        /// <param name="errorMessage">error message from test</param>
        /// <returns></returns>
        [QTMTest(Description = "Set the power supply voltage and turns on the output")]
        [QTMParameter(ArgumentName = "voltage", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "Specify voltage (V)", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "")]
        public bool EnableDUTPower(double voltage, out String errorMessage)
        {
            errorMessage = "";
            try
            {
                // The voltage is set before the output is enabled, so the device is never powered
                // at the previous setting.
                powerSupply.SetVoltage(voltage);
                powerSupply.EnableOutput(true);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// This method turns off the power supply output
        /// </summary>
        /// <param name="errorMessage">error message from test</param>
        /// <returns></returns>
        [QTMTest(Description = "Turns off the power supply output")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "")]
        public bool DisableDUTPower(out String errorMessage)
        {
            errorMessage = "";
            try
            {
                powerSupply.EnableOutput(false);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// This test will allow a delay in the test tree based on how long duration the user specifies
        /// </summary>
        /// <param name="delayMs">delay parameter in ms</param>
        [QTMTest(Description = "Insert a delay in the tree (in ms)")]
        [QTMParameter(ArgumentName = "delayMs", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "specify delay in ms", DefaultValue = "0")]
        public void Delay(Int32 delayMs)
        {
            // A negative delayMs other than -1 makes Thread.Sleep throw, and -1 blocks forever. No
            // try block wraps this, so the exception escapes the step.
            Thread.Sleep(delayMs);
        }

        /// <summary>
        /// This test can either create, append or finalize a NFC NVM.txt file.
        /// Create saves a blank file. Append adds the specified referenceString on a new line. It will replace the CapCode, only if UpdateCapCode is set to true.
        /// Finalize countsa and then adds the  total number of entries to the beginning of the file and saves it.
        /// </summary>
        /// <param name="CapCode">Variable that holds the CapCode read from the DUT</param>
        /// <param name="FullFilePath">the path where the file is to be saved</param>
        /// <param name="ReferenceString">the sting contains the port/address/value format. reference will be appended to the bottom of the file.</param>
        /// <param name="UpdateCapCode">specifies if a CapCode update is needed</param>
        /// <param name="AppendedString">The final string that was appended</param>
        /// <param name="fileMode">switch between create mode or append mode</param>
        /// <param name="errorMessage">out, error message</param>
        /// <returns></returns>
        [QTMTest(Description = "This test can either create, append or finalize a NFC NVM.txt file.Create saves a blank file. Append adds the specified referenceString on a new line. It will replace the CapCode, only if UpdateCapCode is set to true.Finalize countsa and then adds the  total number of entries to the beginning of the file and saves it.\n")]
        [QTMParameter(ArgumentName = "CapCode", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "The Cap Code to update, hex string. eg. 00")]
        [QTMParameter(ArgumentName = "UpdateCapCode", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "Enable or Disable Cap Code update")]
        [QTMParameter(ArgumentName = "FullFilePath", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "Full File path for the text file")]
        [QTMParameter(ArgumentName = "ReferenceString", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, Description = "The string to be inserted in the file e.g 32 0x00080BF0 1 0x00123400")]
        [QTMParameter(ArgumentName = "AppendedString", IOType = ParameterIOType.Output, Description = "The final string result after appending", DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "")]
        [QTMParameter(ArgumentName = "fileMode", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST, Description = "Select the mode for the test - create, append or finalize", DefaultValue = "1")]
        public bool GenerateNVMtxtFile(NVMFileMode fileMode, String FullFilePath, String ReferenceString, String CapCode, Boolean UpdateCapCode, out string AppendedString, out String errorMessage)
        {
            errorMessage = "";
            AppendedString = "";

            try
            {
                if (String.IsNullOrEmpty(FullFilePath))
                {
                    throw new NFCException("File Name is empty");
                }
                // This only checks that ".txt" appears somewhere in the path, not that the path
                // ends with it.
                if (!FullFilePath.Contains(".txt"))
                {
                    throw new NFCException("File Name does not point to a text file");
                }
                // A fileMode outside the three enum values matches no case and returns true
                // without touching the file.
                switch (fileMode)
                {
                    case NVMFileMode.CreateFile:
                        //delete the file if it exists
                        if (File.Exists(FullFilePath))
                        {
                            File.Delete(FullFilePath);
                        }
                        // FileMode.Create truncates the file anyway, so the result is an empty
                        // file. FileShare.Read lets other readers open it while it is being
                        // created.
                        using (StreamWriter sw = new StreamWriter(new FileStream(FullFilePath, FileMode.Create, FileAccess.Write, FileShare.Read))) { }
                        break;
                    case NVMFileMode.AppendToFile:
                        // Append does not create the file, so CreateFile must run first in the
                        // sequence.
                        if (!File.Exists(FullFilePath))
                        {
                            throw new NFCException("File " + FullFilePath + "does not exist !");
                        }
                        //split the reference into 4 strings - a, b, c and d
                        if (String.IsNullOrEmpty(ReferenceString))
                        {
                            throw new NFCException("Reference string cannot be empty");
                        }
                        // Splits on single spaces only. Two spaces between fields, or a trailing
                        // space, produce an empty part and the length check fails. For example,
                        // "32 0x00080BF0 1 0x00123400" gives four parts.
                        string[] referenceParts = ReferenceString.Split(' ');
                        if (referenceParts.Length != 4)
                        {
                            throw new NFCException("Reference string does not contain exactly 4 sub strings");
                        }

                        using (StreamWriter sw = new StreamWriter(new FileStream(FullFilePath, FileMode.Append, FileAccess.Write, FileShare.Read)))
                        {
                            if (UpdateCapCode)
                            {
                                // Replaces the two characters at index 6 and 7 of the fourth field
                                // with CapCode. With "0x00123400" and CapCode "AB" this gives
                                // "0x0012AB00". The fourth field must be at least 8 characters
                                // long, or Remove throws and the step fails. CapCode is inserted
                                // as given, so a CapCode that is not two characters changes the
                                // field length.
                                referenceParts[3] = referenceParts[3].Remove(6, 2).Insert(6, CapCode);
                            }
                            string appendedString = referenceParts[0] + " " + referenceParts[1] + " " + referenceParts[2] + " " + referenceParts[3];

                            sw.WriteLine(appendedString);

                            AppendedString = appendedString;
                        }
                        break;

                    case NVMFileMode.FinalizeFile:

                        Int32 Lines = 0;
                        String Text;

                        if (!File.Exists(FullFilePath))
                        {
                            throw new NFCException("File " + FullFilePath + "does not exist !");
                        }

                        //Read the entire contents of the file
                        using (StreamReader sr = new StreamReader(FullFilePath))
                        {
                            // The file is read twice, once for its text and once for its line
                            // count, and both reads happen before the file is deleted. Reordering
                            // these steps after the delete would lose the data.
                            Text = sr.ReadToEnd();
                        }
                        //Count the total number of lines
                        using (StreamReader sr = new StreamReader(FullFilePath))
                        {
                            // ReadLine counts a final line that lacks a trailing newline, and it
                            // does not count an empty line after the last newline. Every line
                            // written in Append mode ends with a newline, so the count equals the
                            // number of entries. The one exception is a blank line, which is
                            // counted like any other.
                            while (sr.ReadLine() != null)
                            {
                                Lines++;
                            }
                        }
                        // The file is deleted and rewritten rather than updated in place. If
                        // writing fails after the delete, the original contents are gone.
                        File.Delete(FullFilePath);
                        using (StreamWriter sw = new StreamWriter(FullFilePath, false))
                        {
                            // The count goes on a line of its own ahead of the original text. With
                            // three appended lines the file becomes "3", a newline, and then the
                            // three lines. Running Finalize twice counts the first count line too
                            // and adds a second one.
                            Text = Lines + Environment.NewLine + Text;
                            sw.Write(Text);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;

        }


        /// <summary>
        /// This test replaces the value that follows "Parameter=" in a text file with the specified value
        /// and then reads the file back to verify the new entry.
        /// </summary>
        /// <param name="Parameter">The parameter name that will be searched for. This is case sensitive</param>
        /// <param name="Value">The new value for the parameter</param>
        /// <param name="FullFilePath">Full path of the text file to be searched or replaced</param>
        /// <param name="errorMessage">error string is automatically populated if there are any errors</param>
        /// <returns></returns>
        [QTMTest(Description = "This test will update the value associated with the parameter name specified by the one specified under 'Value' Parameter")]
        [QTMParameter(ArgumentName = "Parameter", DisplayHint = DisplayHints.NORMAL, Description = "the parameter name whose value has to be updated")]
        [QTMParameter(ArgumentName = "Value", DisplayHint = DisplayHints.NORMAL, Description = "the new value for the parameter")]
        [QTMParameter(ArgumentName = "FullFilePath", DisplayHint = DisplayHints.NORMAL, Description = "Full path of the NFC-NCI.Conf text file to edit")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "")]
        public bool EditFile(String FullFilePath, String Parameter, String Value, out String errorMessage)
        {
            errorMessage = "";
            String Text = "";
            String TextFound = "";
            String regularExpression;
            int startPos = -99;
            int endPos = -99;
            int parameterPos;

            try
            {
                if (String.IsNullOrEmpty(FullFilePath))
                {
                    throw new NFCException("File Name is empty");
                }
                if (!File.Exists(FullFilePath))
                {
                    throw new NFCException("File " + FullFilePath + "does not exist !");
                }

                // An empty parameter name counts as success and leaves the file untouched.
                if (String.IsNullOrEmpty(Parameter))
                {
                    logger.LogMessage("Parameter string is empty");
                    return true;
                }

                //Read the entire contents of the file
                using (StreamReader sr = new StreamReader(FullFilePath))
                {
                    Text = sr.ReadToEnd();
                }

                //replace the value with Value in the file

                //RegEx to search for the parameter at the start of a line followed by a equal to sign
                regularExpression = "(?m)^[ \\t]*" + Parameter + "=";
                Regex r = new Regex(regularExpression);
                MatchCollection Matches = r.Matches(Text);

                if (Matches.Count != 0)
                {
                    logger.LogMessage(" ");
                    logger.LogMessage("Found " + Matches.Count + " Instances of " + Parameter);

                    //get the position of the parameter in the text
                    parameterPos = Matches[0].Index;

                    //find the = sign
                    for (int i = parameterPos; ; i++)
                    {
                        // This check runs before the character at i is examined, so the last
                        // character of the text is never looked at. If the value runs to the end
                        // of the file with no newline, endPos becomes Text.Length and the last
                        // character is still replaced. If the match starts on the very last
                        // character, the loop keeps going past it.
                        if (i == Text.Length - 1)
                        {
                            endPos = Text.Length;
                            break;
                        }
                        // Each '=' before the newline moves startPos forward, so in a line like
                        // "A=B=C" the value is taken to be the text after the last '='.
                        if (Text[i] == '=')
                        {
                            startPos = i + 1;
                        }
                        if (Text[i] == '\n')
                        {
                            // When the file uses CRLF, the '\r' stays before endPos. It becomes
                            // part of the old value and is removed, so the edited line ends with a
                            // bare '\n'.
                            endPos = i;
                            break;
                        }
                    }

                    if (startPos == -99)
                    {
                        logger.LogMessage("Unable to find the start postion of existing value");
                        return false;
                    }
                    if (endPos == -99)
                    {
                        logger.LogMessage("Unable to find the end position of existing value");
                        return false;
                    }
                    //update the entry in the text variable
                    logger.LogMessage("Existing entry : " + Text.Substring(parameterPos, endPos - parameterPos));

                    // Only the text between '=' and the end of the line is replaced; the name and
                    // the '=' are kept. "PARAM=0x01\n" with Value "0x05" becomes "PARAM=0x05\n".
                    Text = Text.Remove(startPos, endPos - startPos).Insert(startPos, Value);
                }
                else
                {
                    throw new NFCException("No matching results for " + Parameter);
                }

                File.Delete(FullFilePath);
                using (StreamWriter sw = new StreamWriter(FullFilePath, false))
                {
                    sw.Write(Text);
                }
                logger.LogMessage("File Updated");

                logger.LogMessage("Verifying...");
                startPos = -99;
                endPos = -99;

                //Read the entire contents of the file after update for verification
                using (StreamReader sr = new StreamReader(FullFilePath))
                {
                    TextFound = sr.ReadToEnd();
                }
                // The same regex is used on the reread text, so the verification finds the first
                // instance again, which is the one just edited.
                parameterPos = r.Match(TextFound).Index;
                //find the = sign
                for (int i = parameterPos; ; i++)
                {
                    // This bound uses the length of the edited in-memory Text rather than
                    // TextFound. They are equal because that exact string was written and read
                    // back.
                    if (i == Text.Length - 1)
                    {
                        endPos = Text.Length;
                        break;
                    }
                    if (TextFound[i] == '=')
                    {
                        startPos = i + 1;
                    }
                    if (TextFound[i] == '\n')
                    {
                        endPos = i;
                        break;
                    }
                }

                if (startPos == -99)
                {
                    logger.LogMessage("Verification Failed. Unable to find the start postion of new value");
                    return false;
                }
                if (endPos == -99)
                {
                    logger.LogMessage("Verification Failed. Unable to find the end postion of new value");
                    return false;
                }
                // Verification only logs the new entry and does not compare it with Value. The
                // step passes if the line can be located at all.
                logger.LogMessage("New entry : " + TextFound.Substring(parameterPos, endPos - parameterPos));
            }
            catch (Exception ex)
            {
                logger.LogException(out errorMessage, ex);
                return false;
            }
            return true;
        }
        

    } // End of class GeneralTests : NFCTestSuiteCommon
} // End of NameSpace RALNOZA.CYSAVO.NFCTestSuite
