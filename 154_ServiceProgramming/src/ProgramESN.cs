using System;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using System.Diagnostics;
using System.Windows.Forms;


namespace ServiceProgramming
{
    /// <summary>
    /// Program ESN.
    /// Description: This class will write an ESN to a module.  If the esn is present and write once 
    /// is enabled it will error out.
    /// </summary>

    [QTMTestClass]
    public class ProgramESN
    {
        /// <summary>
        /// Taken from PhoneWrapper.phone, shared with the other test classes.
        /// </summary>
        Phone phoneConnect;
        
        // Flag for manual entry of the ESN
        /// <summary>
        /// Manual Entry of ESN
        /// </summary>
        bool manual;

        // Parameter for what esn will be written
        /// <summary>
        /// ESN to be programmed
        /// </summary>
        string sESN;

        
        // Flag to validate the written esn
        /// <summary>
        /// validate entry of ESN
        /// </summary>
        bool validate;

        // Parameter for what esn will be written
        /// <summary>
        /// flag to write data once. If set to true only write once,
        /// automatically fail if a different ESN is already there
        /// </summary>
        bool writeOnce;

        // ESN read from the module
        /// <summary>
        /// read ESN Parameter
        /// </summary>
        string rESN;

        // ESN read from the module as decimal
        /// <summary>
        /// read ESN decimal number Parameter
        /// </summary>
        string dESN;

        // Read ESN data as 4 byte array
        /// <summary>
        /// read ESN as byte[], internal data member
        /// </summary>
        byte[] bESN; 

        // Read ESN as int[], internal data member
        /// <summary>
        /// Read ESN as int[], internal data member
        /// </summary>
        int[] iESN;  
        /// <summary>
        /// When true, the ESN parameter is replaced by what the operator types in the dialog.
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteESN",
            Description = "Get ESN from UI?",
            DefaultValue = "False",
            NumberOfElements = 1)] 

        public bool ManualEntry
        {
            // Only read by WriteESN.
            get { return this.manual; }
            set { this.manual = value; }
        }
        // Parameter for What eSN will be written
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteESN",
            Description = "ESN to be programmed",
            DefaultValue = "0",
            NumberOfElements = 1)] 
        
        public string ESN
        {
            // Expected as a hex string such as "10000071"; it is uppercased before use, and
            // WriteESN overwrites it in the manual and validate paths.
            get { return this.sESN; }
            set { this.sESN = value; }
        }

        // Parameter to validate the written eSN
        /// <summary>
        /// Validate Programmed ESN Value
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteESN",
            Description = "validate number written?",
            DefaultValue = "False",
            NumberOfElements = 1)] 
        
        public bool Validate
        {
            // Enables the read-back and pseudo ESN checks after a write.
            get { return this.validate; }
            set { this.validate = value; }
        }

        // Parameter to restrict writing the eSN to a single write
        [QTMParameter(ParameterIOType.Input,
            TestList = "WriteESN",
            Description = "flag to restrict Write Once operation",
            DefaultValue = "False",
            NumberOfElements = 1)] 
        
        public bool WriteOnce
        {
            // When true, WriteESN fails if a different non-zero ESN is already on the module.
            get { return this.writeOnce; }
            set { this.writeOnce = value; }
        }

        // Parameter for ESN Read Value
        /// <summary>
        /// ESN Read Value
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "WriteESN,ReadESN",
            Description = "ESN",
            DefaultValue = "0",
            NumberOfElements = 1)] 
        
        public string ESNRead
        {
            // Compared with the "00000000" unset marker and with ESN, so it must stay uppercase 8
            // digit hex.
            get { return this.rESN; }
            set { this.rESN = value; }
        }

        // Parameter for ESN Read Value as decimal
        [QTMParameter(ParameterIOType.Output,
            TestList = "WriteESN,ReadESN",
            Description = "ESN (decimal) read from Module",
            DefaultValue = "0",
            NumberOfElements = 1)] 
        
        public string ESNdecimal
        {
            // Copied as returned by the phone, with no formatting.
            get { return this.dESN; }
            set { this.dESN = value; }
        }

        // Internal methods
        public byte[] ESNByteArray
        {
            // Nothing in this class reads or writes this field apart from these accessors.
            get { return this.bESN; }
            set { this.bESN = value; }
        }
        public int[] ESNIntArray
        {
            // Nothing in this class reads or writes this field apart from these accessors.
            get { return this.iESN; }
            set { this.iESN = value; }
        }

        // Construction/destruction
        /// <summary>
        /// CLass Constructor
        /// </summary>
        public ProgramESN()
        {
            // Nothing here checks for null; the connection is checked again in each test.
            phoneConnect = PhoneWrapper.phone;
        }

        // Internal methods
        /// <summary>
        /// Programs an ESN value; writeOnce restricts to a write-once operation 
        /// if true.
        /// </summary>
        /// <returns>success or failure</returns>
        public bool WriteESN()
        {
            // This function expects an ESN value passed in as a hex string
            // EX: "10000071"

            // Variables
            bool esnAlreadyDefined = false; // this variable will hold if an 
                                           //   esn has already been defined if true

            if (this.ManualEntry)
            {
                /* Initialize DialogResult */
                DialogResult result;
                // The mask "AAAAAAAA" limits input to 8 alphanumeric characters, matching an 8
                // digit hex ESN, but does not restrict input to hex digits.
                ManualEnter MEForm = new ManualEnter();
                // Display form  
                MEForm.Text = "Program ESN";
                // The form is modal, so the test waits for the operator.
                MEForm.label1.Text = "Please Enter the ESN to be programmed into the Module";
                MEForm.mtbInput.Mask = "AAAAAAAA";
                // Any result other than OK, including closing the window, counts as a cancel.
                result = MEForm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // Replaces the ESN parameter for this and later runs of the same object.
                    this.sESN = MEForm.sXMEIX;
                }
                else
                {
                    // Nothing has been sent to the phone at this point.
                    return false; // User pressed Cancel action, return fail
                }

            }
           
             // Convert to uppercase since QMSL generates upper case letters
            this.sESN=this.sESN.ToUpper(); 

            // Checked before any read or write, so a missing phone fails without side effects.
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;

                
            }

            // Grab the current esn on the module
            ReadESN();

            
            // Check esn for presence
            if (this.rESN != "00000000")
            {
                // "00000000" is taken as meaning no ESN is set; any other value counts as an
                // existing ESN.
                esnAlreadyDefined = true;  // an esn already exists on the module
            }

            // Check esn match flag first before doing write function
            if (this.rESN == this.sESN)
            {
                // Matching values succeed before the write-once check, so rerunning with the same
                // ESN passes even with WriteOnce on.
                DebugMessage.Write("Debug", "ESN already exists", TraceLevel.Verbose);
                DebugMessage.Write("Debug", "and matches desired value.  Skipping write.", TraceLevel.Verbose);
                return true;
            }

            //  If there is an esn on the module and the esn needs to be writen once... 
            if (esnAlreadyDefined && this.writeOnce)
            // ...log a debug message error, return false;
            {
                // Reached only when a different ESN already exists and WriteOnce is on.
                DebugMessage.Write("Debug", "ESN already exists", TraceLevel.Error);
                DebugMessage.Write("Debug", "and does NOT match desired value.", TraceLevel.Error);

                return false;
            }

            // When an ESN exists and WriteOnce is off, nothing is written and the method still
            // returns true.
            if (!esnAlreadyDefined)
            //If there is no esn then write the esn to the module
            {
                try
                {
                   
                    // Failure is reported only by exception; no return value is checked.
                    phoneConnect.WriteESNNumber(this.sESN);
                }
                catch(Exception e)
                {
                    DebugMessage.Write("Error", e.Message, TraceLevel.Error);
                    return false;
                }

                // Optional Call to verify ESN Write
                if (validate)
                {
                    //Grab esn...
                    if (!ReadESN())
                    {
                        // ReadESN fails only when the phone is not connected.
                        return false;
                    }

                    // Verify esn number
                    if (this.rESN != this.sESN)
                    {
                        // Both sides are uppercase, so a mismatch here is a real difference, not
                        // letter case.
                        DebugMessage.Write("Error", "Desired ESN to be written does not match what is in the phone", TraceLevel.Error);

                        return false;
                    }

                    // Additional check to verify ESN Write, if a pseudo ESN is non zero return true
                    string sPESN = "";
                    // A zero pseudo ESN after a write fails the validation.
                    phoneConnect.ReadPseudoESN(ref sPESN);
                    // Overwrites the ESN parameter with the pseudo ESN, so a later run compares
                    // against it instead of the value first supplied.
                    this.sESN = sPESN; // Fill class void local variable with string value returned
                    
                    if (this.sESN == "00000000")
                    {
                        // The ESN itself already matched at this point; only the pseudo ESN is
                        // missing.
                        DebugMessage.Write("Error", "Pseudo ESN not created during ESN write.  Verify correct AMSS version loaded", TraceLevel.Error);
                        return false;
                    }
                }
            }


            // Also reached when a different ESN exists and WriteOnce is off, without writing.
            return true;

        }
        
        // Internal methods
        /// <summary>
        /// Reads the ESN from the module into the output parameters
        /// </summary>
        /// <returns>success or failure</returns>
        public bool ReadESN()
        {
            // On this path the outputs keep their earlier values, which WriteESN then compares
            // against.
            if (!phoneConnect.IsPhoneConnected())
            // Phone not connected
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;

                
            }

            // Variables
            bool result = true;        // success or failure
            // Filled by the phone call; its fields are used directly and not checked for null.
            ESN_Info sESNInfo = new ESN_Info(); // Will return esn info struct 
           
            // Grab ESN value from module.   
            phoneConnect.ReadESN(ref sESNInfo);

            // Convert to uppercase String for ESN Hex
            ESNRead = sESNInfo.esnHex.ToUpper();
            // Passed on unchanged from the phone.
            ESNdecimal = sESNInfo.esnDecimal;
        
            // Always true once connected; read errors are not detected here.
            return result;
       
        }

    }



}
