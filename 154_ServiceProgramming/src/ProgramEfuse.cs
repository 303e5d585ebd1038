using System;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

using System.Diagnostics;

namespace ServiceProgramming
{
    /// <summary>
    /// ProgramEfuse
    /// </summary>
    [QTMTestClass]
    internal class ProgramEfuse
    {
        /// <summary>
        /// Taken from PhoneWrapper.phone when the object is built, so every test in this class
        /// drives the same shared phone connection.
        /// </summary>
        Phone phoneConnect;

        /// <summary>
        /// Backs ChainNumber, which only WriteFuses and ReadFuses read; it is cast to ushort before
        /// use, so a negative or oversized value wraps instead of failing.
        /// </summary>
        int Chain;                          // This value is used to identify which chain 
        // should be used for access commands

        int v2Chain;                        
        // This value is to identify which chain 
        // should be used for access commands


        // The following values will hold the 8 possible Config Register bit values to program
        string sCfgReg_0;
        /// <summary>
        /// Registers 0 to 4 are written by both WriteFuses and WriteFuses_V2; registers 5 to 7 are
        /// only put on the wire by WriteFuses_V2.
        /// </summary>
        string sCfgReg_1;
        string sCfgReg_2;
        string sCfgReg_3;
        string sCfgReg_4;
        string sCfgReg_5;
        string sCfgReg_6;
        string sCfgReg_7;

        // The following parameters will allow the user the option of performing 
        // compare operations when reading  Efuse Config Reg  values
        bool sDoCompare;
        /// <summary>
        /// Each expected value is parsed as hex and compared by number with the read value, so case
        /// and leading zeros do not matter.
        /// </summary>
        string sConfigCompareValue0;
        string sConfigCompareValue1;
        string sConfigCompareValue2;
        string sConfigCompareValue3;
        string sConfigCompareValue4;
        string sConfigCompareValue5;
        string sConfigCompareValue6;
        string sConfigCompareValue7;

        // The following values will hold the 8 possible Config Register bit values read
        string sCfgReadReg_0;
        /// <summary>
        /// Filled from uint.ToString("X"), so values are uppercase with no leading zeros, for
        /// example 0x0000001A becomes "1A".
        /// </summary>
        string sCfgReadReg_1;
        string sCfgReadReg_2;
        string sCfgReadReg_3;
        string sCfgReadReg_4;
        string sCfgReadReg_5;
        string sCfgReadReg_6;
        string sCfgReadReg_7;
        
        // This parameter will contain a subError code for further Error Report analysis on any failures that may occur
        string subError;
        

        #region Input Parameters

 
                        // Parameter for Chain access 
        /// <summary>
        /// ChainNumber as Integer
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses,ReadFuses",
            Description = "The Chain number to access",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "integer")]

        public int ChainNumber
        {
            // Passed to the phone as a ushort, so only 0 to 65535 reaches the read and write
            // calls.
            get { return Chain; }
            set { Chain = value; }
        }

        // Parameter V2 for Chain access
        /// <summary>
        /// ChainNumber as CMProgramBehavior/Constraints for V2
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,ReadFuses_V2",
            DisplayHint = DisplayHints.CONSTRAINTS,
            Description = "The Chain number to access",
            Constraints = "CONFIG_FUSE;OEM_KEY;DEBUG_ENABLE;PTE")]

        public int ChainNumber_V2
        {
            // Used only by the V2 tests; it is a separate field, so setting ChainNumber has no
            // effect on WriteFuses_V2 or ReadFuses_V2.
            get { return v2Chain; }
            set { v2Chain = value; }
        }

        // The following parameters will define the Efuse Config Reg values to be programmed.
        // They are of type String with a hex value format.

        // Writes v1 Config Register 0 fuse Hex values
        /// <summary>
        /// Config Reg 0 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,WriteFuses",
            Description = "Config Reg 0 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_0
        {
            // Parsed as hex into a uint at write time; a null, empty, non-hex or longer than 8
            // digit value makes the write fail before anything is sent.
            get { return sCfgReg_0; }
            set { sCfgReg_0 = value; }
        }

        // Writes v1 Config Register 1 fuse Hex values
        /// <summary>
        /// Config Reg 1 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,WriteFuses",
            Description = "Config Reg 1 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_1
        {
            // Parsed the same way as CfgReg_0; a bad value fails the whole write, not just this
            // register.
            get { return sCfgReg_1; }

            set { sCfgReg_1 = value; }
        }

        // Writes v1 Config Register 2 fuse Hex values
        /// <summary>
        /// Config Reg 2 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,WriteFuses",
            Description = "Config Reg 2 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_2
        {
            // Parsed the same way as CfgReg_0, so it must fit in 32 bits, for example "FFFFFFFF"
            // at most.
            get { return sCfgReg_2; }

            set { sCfgReg_2 = value; }
        }

        // Writes v1 Config Register 3 fuse Hex values
        /// <summary>
        /// Config Reg 3 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,WriteFuses",
            Description = "Config Reg 3 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_3
        {
            // Parsed the same way as CfgReg_0; the text may omit leading zeros, so "1A" and
            // "0000001A" write the same value.
            get { return sCfgReg_3; }
            set { sCfgReg_3 = value; }
        }

        // Writes v1 Config Register 4 fuse Hex values
        /// <summary>
        /// Config Reg 4 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,WriteFuses",
            Description = "Config Reg 4 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_4
        {
            // Last register sent by WriteFuses, which sends only a 5 element array.
            get { return sCfgReg_4; }
            set { sCfgReg_4 = value; }
        }

        // Writes v2 Config Register 5 fuse Hex values
        /// <summary>
        /// Config Reg 5 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2,WriteFuses",
            Description = "Config Reg 5 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_5
        {
            // Listed for WriteFuses too, but only WriteFuses_V2 parses and sends it.
            get { return sCfgReg_5; }
            set { sCfgReg_5 = value; }
        }

        // Writes v2 Config Register 6 fuse Hex values
        /// <summary>
        /// Config Reg 6 value 
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2",
            Description = "Config Reg 6 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_6
        {
            // Only WriteFuses_V2 parses it; a bad value there throws instead of returning false.
            get { return sCfgReg_6; }
            set { sCfgReg_6 = value; }
        }

        // Writes v2 Config Register 7 fuse Hex values
        /// <summary>
        /// Config Reg 7 value
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteFuses_V2",
            Description = "Config Reg 7 values to write ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string CfgReg_7
        {
            // Only WriteFuses_V2 parses it; it fills the last slot of its 8 element array.
            get { return sCfgReg_7; }
            set { sCfgReg_7 = value; }
        }

        // This parameter sets the boolean flag to perform result comparison when 
        // reading any of the Efuse Config registers

        /// <summary>
        /// Perform result comparison operation on Config Registers Hex values
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Set True to compare registers to a value",
            DefaultValue = "0",
            NumberOfElements = 1)] 
        
        public bool DoCompare
        {
            // Gates every per-register check in ReadFuses and ReadFuses_V2; when false, mismatches
            // are ignored and only the read result counts.
            get { return sDoCompare; }
            set { sDoCompare = value; }
        }

        // This parameter defines the expected value result of reading a Config Register when the 
        // boolean parameter above, DoCompare, is set to True.

        /// <summary>
        /// ConfigCompareValue0 Hex value to compare to Config Reg 0
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Hex Value to Compare to Config Reg 0",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue0
        {
            // Parsed as hex and compared by number with the read value, so "0000001a" matches a
            // read of 0x1A.
            get { return sConfigCompareValue0; }
            set { sConfigCompareValue0 = value; }
        }

        /// <summary>
        /// ConfigCompareValue1 Hex value to compare to Config Reg 1
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Hex Value to Compare to Config Reg 1",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue1
        {
            // Compared the same way as ConfigCompareValue0.
            get { return sConfigCompareValue1; }

            set { sConfigCompareValue1 = value; }
        }

        /// <summary>
        /// ConfigCompareValue2 Hex value to compare to Config Reg 2
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Hex Value to Compare to Config Reg 2",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue2
        {
            // Compared the same way as ConfigCompareValue0.
            get { return sConfigCompareValue2; }

            set { sConfigCompareValue2 = value; }
        }

        /// <summary>
        /// ConfigCompareValue3 Hex value to compare to Config Reg 3
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Hex Value to Compare to Config Reg 3",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue3
        {
            // Compared the same way as ConfigCompareValue0.
            get { return sConfigCompareValue3; }
            set { sConfigCompareValue3 = value; }
        }

        /// <summary>
        /// ConfigCompareValue4 Hex value to compare to Config Reg 4
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Hex Value to Compare to Config Reg 4",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue4
        {
            // Last compare value checked by ReadFuses.
            get { return sConfigCompareValue4; }
            set { sConfigCompareValue4 = value; }
        }

        /// <summary>
        /// ConfigCompareValue5 Hex value to compare to Config Reg 5
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Hex Value to Compare to Config Reg 5",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue5
        {
            // Listed for ReadFuses too, but only ReadFuses_V2 compares it.
            get { return sConfigCompareValue5; }
            set { sConfigCompareValue5 = value; }
        }

        /// <summary>
        /// ConfigCompareValue6 Hex value to compare to Config Reg 6
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2",
            Description = "Hex Value to Compare to Config Reg 6",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue6
        {
            // Only compared by ReadFuses_V2.
            get { return sConfigCompareValue6; }
            set { sConfigCompareValue6 = value; }
        }

        /// <summary>
        /// ConfigCompareValue7 Hex value to compare Config Reg 7
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ReadFuses_V2",
            Description = "Hex Value to Compare to Config Reg 7",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigCompareValue7
        {
            // Only compared by ReadFuses_V2.
            get { return sConfigCompareValue7; }
            set { sConfigCompareValue7 = value; }
        }
        
        // The following parameters hold the 8 possible Efuse Config Read values from the Module.
        // They are of type String with a hex value format.

        /// <summary>
        /// ConfigRegValue0 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Config Reg 0 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue0
        {
            // Set after a successful read; on a failed read it keeps any earlier value.
            get { return sCfgReadReg_0; }
            set { sCfgReadReg_0 = value; }
        }

        /// <summary>
        /// ConfigRegValue1 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Config Reg 1 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue1
        {
            // Same format as ConfigRegValue0.
            get { return sCfgReadReg_1; }
            set { sCfgReadReg_1 = value; }
        }

        /// <summary>
        /// ConfigRegValue2 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Config Reg 2 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue2
        {
            // Same format as ConfigRegValue0.
            get { return sCfgReadReg_2; }

            set { sCfgReadReg_2 = value; }
        }

        /// <summary>
        /// ConfigRegValue3 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Config Reg 3 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue3
        {
            // Same format as ConfigRegValue0.
            get { return sCfgReadReg_3; }
            set { sCfgReadReg_3 = value; }
        }

        /// <summary>
        /// ConfigRegValue4 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Config Reg 4 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue4
        {
            // Last output set by ReadFuses.
            get { return sCfgReadReg_4; }
            set { sCfgReadReg_4 = value; }
        }

        /// <summary>
        /// ConfigRegValue5 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2,ReadFuses",
            Description = "Config Reg 5 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue5
        {
            // Only written by ReadFuses_V2, so after ReadFuses it keeps any earlier value.
            get { return sCfgReadReg_5; }
            set { sCfgReadReg_5 = value; }
        }

        /// <summary>
        /// ConfigRegValue6 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2",
            Description = "Config Reg 6 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue6
        {
            // Only written by ReadFuses_V2.
            get { return sCfgReadReg_6; }
            set { sCfgReadReg_6 = value; }
        }

        /// <summary>
        /// ConfigRegValue7 read of module
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadFuses_V2",
            Description = "Config Reg 7 values to read ",
            DefaultValue = "0",
            NumberOfElements = 1,
            UnitOfMeasure = "4 Byte Hex")] 
        
        public string ConfigRegValue7
        {
            // Only written by ReadFuses_V2.
            get { return sCfgReadReg_7; }
            set { sCfgReadReg_7 = value; }
        }

        /// <summary>
        /// SubError code of Test
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "WriteFuses,ReadFuses",
            Description = "SubError code of Test ",
            DefaultValue = "-1",
            NumberOfElements = 1,
            UnitOfMeasure = "string")] 
        
        public string subErrorCode
        {
            // Holds the phone packet status after a failed call, or the index of the last
            // mismatching register after a failed compare in ReadFuses; left untouched on success
            // and on exceptions.
            get { return subError; }
            set { subError = value; }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Construction
        /// </summary>
        public ProgramEfuse()
        {
            
            // Nothing here checks for null; a missing wrapper phone only shows up when a test
            // method runs.
            phoneConnect = PhoneWrapper.phone;
        }
        #endregion
        /// <summary>
        /// WriteFuses the 5 possible Hex values to the Efuse Config Register 
        /// </summary>
        /// <returns>true/false depending on result</returns>
        public bool WriteFuses()
        {
            // Overwritten by ChainNumber before use, so the zero start value never reaches the
            // phone.
            ushort sChain = 0;          // default chain
            uint[] sCfgRegArr = new uint[5];   // Write register array
                        
            // Fill local variables with input parameters
            sChain = (ushort)ChainNumber;  


            // Please note the phone sends back only 32-bits in Hex

            try
            {
                // This section converts the Hex string values to ints required for the QMSL Phone calls
                sCfgRegArr[0] = uint.Parse(this.CfgReg_0, System.Globalization.NumberStyles.HexNumber);
                // Any parse failure jumps to the catch, so the write is sent either with all five
                // values or not at all.
                sCfgRegArr[1] = uint.Parse(this.CfgReg_1, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[2] = uint.Parse(this.CfgReg_2, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[3] = uint.Parse(this.CfgReg_3, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[4] = uint.Parse(this.CfgReg_4, System.Globalization.NumberStyles.HexNumber);


                // Write to Register
                if (!this.phoneConnect.WriteEfuseRegs(sCfgRegArr, sChain))
                {
                    // The failure reason comes from the phone's last packet status, not from an
                    // exception.
                    subError = phoneConnect.PacketStatus;
                    return false;
                }

            }
            catch (Exception e)
            {
                // Exceptions from parsing and from the write share this path; only the message is
                // logged and subError is not set.
                DebugMessage.Write("Error", e.Message);
                return false;
            }

            // Success means the write call reported success; the fuses are not read back here.
            return true;


        }

        /// <summary>
        /// Reads the 5 possible Hex values to the Efuse Config Register
        /// </summary>
        /// <returns>true/false on result</returns>
        public bool ReadFuses()
        {
            // Stays true unless a compare fails, so every mismatching register gets logged before
            // the method returns.
            bool result = true;
            ushort sChain = 0;          // default chain

            // Fill local variables with input parameters
            sChain = (ushort)ChainNumber;  

            // Create read registers array to be filled
            uint[] sCfgRegArray = new uint[5];

            // Only the read call is guarded; the formatting and compares below cannot throw with a
            // filled array.
            try
            {
                //Call read function for 5 Config registers
                if (!phoneConnect.ReadEfuseRegs(sCfgRegArray, sChain))
                {
                    // The output registers are not updated on this path.
                    subError = phoneConnect.PacketStatus;
                    return false;
                }
            }
            catch (Exception e)
            {
                // An exception leaves outputs and subError unchanged.
                DebugMessage.Write("Error", e.Message);
                return false;
            }
            
            
            // Populate output read Hex values to Strings
            this.ConfigRegValue0 = sCfgRegArray[0].ToString("X");
            // Unpadded uppercase hex; the compares below parse the expected values as hex.
            this.ConfigRegValue1 = sCfgRegArray[1].ToString("X");
            this.ConfigRegValue2 = sCfgRegArray[2].ToString("X");
            this.ConfigRegValue3 = sCfgRegArray[3].ToString("X");
            this.ConfigRegValue4 = sCfgRegArray[4].ToString("X");
            
            // Check for comparison flag
            if (!HexValueEquals(ConfigRegValue0, ConfigCompareValue0) && DoCompare)
            {
                // All checks run even after a mismatch, so subError ends up as the highest
                // mismatching register index.
                DebugMessage.Write("Error", "Config Register 0 did not match expected value.", TraceLevel.Verbose);
                
                subError = "0";
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue1, ConfigCompareValue1) && DoCompare)
            {
                // May overwrite subError "0" from the check above.
                DebugMessage.Write("Error", "Config Register 1 did not match expected value.", TraceLevel.Verbose);
                
                subError = "1";
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue2, ConfigCompareValue2) && DoCompare)
            {
                // May overwrite a lower index set above.
                DebugMessage.Write("Error", "Config Register 2 did not match expected value.", TraceLevel.Verbose);

                subError = "2";
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue3, ConfigCompareValue3) && DoCompare)
            {
                // May overwrite a lower index set above.
                DebugMessage.Write("Error", "Config Register 3 did not match expected value.", TraceLevel.Verbose);
                subError = "3";
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue4, ConfigCompareValue4) && DoCompare)
            {
                // The last check, so if it mismatches subError is "4" whatever else failed.
                DebugMessage.Write("Error", "Config Register 4 did not match expected value.", TraceLevel.Verbose);

                subError = "4";
                result = false;
            }

            // If user asked for a comparison and it failed, fail the test
            if (!result)
                return false;

            // No errors occurred, return true
            return true;
        }

        /// <summary>
        /// V2 WriteFuses the 8 possible Hex values to the Efuse Config Register 
        /// </summary>
        /// <returns>true/false</returns>
        public bool WriteFuses_V2()
        {

            // Overwritten by ChainNumber_V2 before use.
            ushort sChain = 0;          // default chain
            uint[] sCfgRegArr = new uint[8];   // Write register array
                        
            // Fill local variables with input parameters
            sChain = (ushort)ChainNumber_V2;  

            // Populate array of 8 possible values, filling with zero triggers register to ignore it
            // Please note the phone sends back only 32-bits in Hex format

            try
            {
                // This section converts the Hex string values to ints required for the QMSL Phone calls
                sCfgRegArr[0] = uint.Parse(this.CfgReg_0, System.Globalization.NumberStyles.HexNumber);
                // All 8 values are parsed before the phone is touched, so a bad value never leads
                // to a partial write.
                sCfgRegArr[1] = uint.Parse(this.CfgReg_1, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[2] = uint.Parse(this.CfgReg_2, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[3] = uint.Parse(this.CfgReg_3, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[4] = uint.Parse(this.CfgReg_4, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[5] = uint.Parse(this.CfgReg_5, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[6] = uint.Parse(this.CfgReg_6, System.Globalization.NumberStyles.HexNumber);
                sCfgRegArr[7] = uint.Parse(this.CfgReg_7, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception e)
            {
                // Unlike WriteFuses, this rethrows, so the caller sees the exception instead of
                // false; throw e also resets the stack trace to this line.
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", e.Message);
                throw e;
            }

            // Check for operating mode and change to ftm_runtime if neeeded
            phoneConnect.ChangeFTM_ModeRuntime(true); 

            // Write to Register
            if (!this.phoneConnect.WriteEfuseRegs_V2(sCfgRegArr, sChain))
            {
                // subError is not set on this path, unlike WriteFuses.
                return false;
            }

            // Success means the write call reported success; nothing is read back.
            return true;
        }

        /// <summary>
        /// V2 Reads the 8 possible Hex values from the Efuse Config Register and optionally performs 
        /// comparison on result
        /// </summary>
        /// <returns>true/false depending on success or failure</returns>
        public bool ReadFuses_V2()
        {
            // Collects all compare failures so every mismatch is logged before failing.
            bool result = true;
            ushort sChain = 0;          // default chain

            // Fill local variables with input parameters
            sChain = (ushort)ChainNumber_V2;  

            // Create read registers array to be filled
            uint[] sCfgRegArray = new uint[8];

            // Check for operating mode and change to ftm_runtime if neeeded
            phoneConnect.ChangeFTM_ModeRuntime(true); 

            //Call read function for 8 Config registers
            if (!phoneConnect.ReadEfuseRegs_V2(sCfgRegArray, sChain))
            {
                // Outputs and subError are left unchanged when the read fails.
                return false;
            }

            // Populate output read Hex values to Strings
            this.ConfigRegValue0 = sCfgRegArray[0].ToString("X");
            // Same unpadded uppercase form as in ReadFuses; the compares below parse the expected values as hex.
            this.ConfigRegValue1 = sCfgRegArray[1].ToString("X");
            this.ConfigRegValue2 = sCfgRegArray[2].ToString("X");
            this.ConfigRegValue3 = sCfgRegArray[3].ToString("X");
            this.ConfigRegValue4 = sCfgRegArray[4].ToString("X");
            this.ConfigRegValue5 = sCfgRegArray[5].ToString("X");
            this.ConfigRegValue6 = sCfgRegArray[6].ToString("X");
            this.ConfigRegValue7 = sCfgRegArray[7].ToString("X");

            // Check for comparison flag
            if (!HexValueEquals(ConfigRegValue0, ConfigCompareValue0) && DoCompare)
            {
                // Mismatches are logged at Error level here, and subError is not set, unlike
                // ReadFuses.
                DebugMessage.Write("Error", "Config Register 0 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue1, ConfigCompareValue1) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 1 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue2, ConfigCompareValue2) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 2 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue3, ConfigCompareValue3) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 3 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue4, ConfigCompareValue4) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 4 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue5, ConfigCompareValue5) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 5 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue6, ConfigCompareValue6) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 6 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            if (!HexValueEquals(ConfigRegValue7, ConfigCompareValue7) && DoCompare)
            {
                DebugMessage.Write("Error", "Config Register 7 did not match expected value.", TraceLevel.Error);
                result = false;
            }
            // If user asked for a comparison and it failed, fail the test
            if (!result)
                return false;

            // No errors occurred, return true
            return true;
        }

        /// <summary>
        /// Compares a read register value with an expected hex value by number
        /// </summary>
        /// <returns>true when both parse as hex and are equal</returns>
        private static bool HexValueEquals(string readValue, string expectedValue)
        {
            uint read, expected;
            if (!uint.TryParse(readValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out read))
                return false;
            if (!uint.TryParse(expectedValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out expected))
                return false;
            return read == expected;
        }
    }
}
