/** \file ProgramAKEY_V2.cs 
 *  \brief Contains specific ProgramAKEY_V2 functions
 */

using System;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;

namespace ServiceProgramming
{
    /** \brief ProgramAKEY_V2 Functions class.
     */
    [QTMTestClass]
    class ProgramAKEY_V2
    {
        //Test Parameters
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "WriteAKey",
                           Description = "Get AKey from UI/param?", DefaultValue = "0", NumberOfElements = 1)]
        public Boolean ManualEntry
        {
            get { return manual; }
            set { manual = value; }
        }

         [QTMParameter(IOType = ParameterIOType.Input, TestList = "WriteAKey",
                           Description = "AKEY to use if ManualEntry == true. If blank a dialog pops up.", DefaultValue = "0", NumberOfElements = 1)]
        public String AKeyIn
         {
             get { return aKeyIn; }
             set { aKeyIn = value; }
         }

        [QTMParameter(IOType = ParameterIOType.Input, TestList = "WriteAKey",
                           Description = "SPC used to unlock phone", DefaultValue = "000000", NumberOfElements = 1)]
        public String UnLockSPC
        {
            get { return unlockSpc; }
            set { unlockSpc = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Output, TestList = "WriteAKey",
                           Description = "16 digit hex Akey", DefaultValue = "0", NumberOfElements = 1)]
        public String AKEY
        {
            get { return aKey; }
            set { aKey = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Output, TestList = "WriteAKey",
                           Description = "20 digit dec Akey", DefaultValue = "0", NumberOfElements = 1)]
        public String EAKEY
        {
            get { return eaKey; }
            set { eaKey = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Output, TestList = "WriteAKey",
                           Description = "6 digit dec Checksum", DefaultValue = "0", NumberOfElements = 1)]
        public String CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Output, TestList = "WriteAKey",
                           Description = "MEID used for Checksum", DefaultValue = "0", NumberOfElements = 1)]
        public String sMEID
        {
            get { return sMeid; }
            set { sMeid = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Output, TestList = "WriteAKey",
                           Description = "ESN used for Checksum", DefaultValue = "0", NumberOfElements = 1)]
        public String sESN
        {
            get { return sEsn; }
            set { sEsn = value; }
        }

        public ProgramAKEY_V2()
        {
            //Use the connected phone if there is one
            phoneConnect = PhoneWrapper.phone;
            myMEID = new ProgramMEID();
            myESN = new ProgramESN();
        }

        //Member Variables Parameters
        private bool manual;
        private String aKeyIn;
        private String unlockSpc;
        private String aKey;
        private String eaKey;
        private String checkSum;
        private String sMeid;
        private String sEsn;

        //Other Member Variables
        private Phone phoneConnect;
        private ProgramMEID myMEID;
        private ProgramESN myESN;

        //ENUM for picking MEID/ ESN in XML
        public enum MEIDorESN
        {
            /// <summary>
            /// ESN is 0 and MEID is 1; any other value cast to this type is rejected by WriteAKey.
            /// </summary>
            ESN = 0x00,
            MEID
        };


         /** \brief This Test Case will program the AKEY into the phone.
         * 
         * - Example: UnlockSPC, AKEY, EAKEY, CheckSum, MEID, ESN
         *      UnlockSPC       000000
         *      AKEY            1234567890ACE0DF
         *      EAKEY           00512763736263051263
         *      CheckSum        000331
         *      MEID            A00000038C5A7D
         *      ESN             4CC6B13
         * 
         * 
         * - Checks: Inputs
         *      1) Phone Connected
         *      
         * - Checks: 
         *      1) AKEY, EAKEY and CheckSum are set as output parameters
         *        
         * 
         */
        public Boolean WriteAKey(MEIDorESN selectMEIDorESN)
        {
            // akInfo receives the key, its decimal form and its checksum, either from the phone or
            // from the manual input.
            AKey_Info akInfo = new AKey_Info();

            //Check to see is phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

           //First get the MEID or ESN
            if (selectMEIDorESN == MEIDorESN.ESN)
            {
                // The device identifier read here is the one the checksum is tied to, so it must
                // be read before any checksum is generated.
                myESN.ReadESN();
                sEsn = myESN.ESNRead.ToString();
            }
            else if (selectMEIDorESN == MEIDorESN.MEID)
            {
                myMEID.ReadMEID();
                sMeid = myMEID.MEIDRead.ToString();
            }
            else
            {
                DebugMessage.Write("Error", "MEID or ESN must be selected.", TraceLevel.Error);
                return false; 
            }

            //Are we going to enter the AKEY manually?
            if (ManualEntry)
            {
                //Did we already enter an AKEY?
                if (AKeyIn == "")
                {
                    //If not then pull up the dialog box
                    //Note must Add reference to System.Windows.Forms and Resource must
                    //include ManualEnter Dialog
                    DialogResult result = new DialogResult();
                    ManualEnter akeyDlg = new ManualEnter();
                    akeyDlg.Text = "Program AKey";
                    akeyDlg.label1.Text = "Please Enter the AKey (Hex) to be programmed into the Module";
                    // The mask allows sixteen alphanumeric characters and does not restrict them
                    // to hex; a non-hex key fails at the decimal parse.
                    akeyDlg.mtbInput.Mask = "AAAAAAAAAAAAAAAA";    //List as characters for regular expression
                    result = akeyDlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        AKeyIn = akeyDlg.sXMEIX;
                    }
                    else
                    {
                        // Cancelling the dialog returns false before anything is written.
                        return false;
                    }
                }
                // The key is upper-cased so the same form is used for the checksum, the output and
                // the write.
                AKeyIn = AKeyIn.ToUpper();
                //Send AKEY to Module and generate the XSUM with the AKEY
                AKEY = AKeyIn;
                string sXSUM = "";
                //Note expected XSUM will be different for MEID v ESN
                if (selectMEIDorESN == MEIDorESN.MEID)
                {
                    // The checksum pairs the key with the device identifier, so an MEID-based and
                    // an ESN-based checksum for the same key differ.
                    phoneConnect.GenerateAKeyChecksum(AKeyIn, sMEID, ref sXSUM);
                }
                else
                {
                    phoneConnect.GenerateAKeyChecksum(AKeyIn, sESN, ref sXSUM);
                }
                
                CheckSum = sXSUM;
                //Format akInfo struct
                akInfo.akeyHex = AKeyIn;
                akInfo.akeyChecksum = CheckSum;
                // The decimal form is the hex key read as an unsigned 64-bit number, so more than
                // sixteen hex digits overflow and throw out of this method; the example key
                // 1234567890ACE0DF gives 1311768467750150367.
                akInfo.akeyDecimal = System.UInt64.Parse(akInfo.akeyHex,System.Globalization.NumberStyles.HexNumber).ToString();
                EAKEY = akInfo.akeyDecimal;
            }
            else
            {
                //Have phone generate AKEY, EAKEY, CheckSum
                if (selectMEIDorESN == MEIDorESN.ESN)
                {
                    phoneConnect.GenerateAKeyInfo(sESN, ref akInfo);
                }
                else
                {
                    phoneConnect.GenerateAKeyInfo(sMEID, ref akInfo);
                }

                AKEY = akInfo.akeyHex;
                EAKEY = akInfo.akeyDecimal;
                CheckSum = akInfo.akeyChecksum;
            }

            DebugMessage.Write("Debug", "Programming Akey", TraceLevel.Verbose);
            //Program the Phone
            phoneConnect.WriteAKeyNumber(AKEY, UnLockSPC);
            return true;
        }
    }
}
