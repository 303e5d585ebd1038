/*
 * Reads, writes and resets four phone NV items: a serial number, a packed MCN record of five
 * 20-byte text fields, a string of per-station test flags, and a test error code. Each item moves
 * as a 128-byte buffer through the Phone object that the constructor takes from MFGUtils. Most
 * public test methods take no arguments. A caller sets an input property, calls the method, checks
 * the bool result, then reads an output property. Each method checks the phone connection,
 * converts between strings and bytes with Encoding.Default, and calls a private NV helper that
 * turns any library failure into a PhoneException. After most writes and resets, PhoneEFSSync runs
 * an optional sync. WriteFactoryDataTrackingInfo and ReadFactoryDataTrackingInfo copy their *_ALL
 * properties into the single-item properties and call the single-item methods one after another.
 */
using System;
using System.Linq;
using System.Text;
using QC.QMSLPhone;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;

namespace MFG_Utils
{
    /// <summary>
    /// Perform reading/writing of phone error code.
    /// Perform reading/writing of phone PCB HW version, ASSY HW version, MMI SW version, AMSS SW version, and customer defined information.
    /// </summary>
    [QTMTestClass]
    public class DataTrackingInfo
    {
        #region NV Item IDs
        /// <summary>
        /// The item ids are integers cast into the library's enum type. Every access to these items
        /// in this class passes a size of 128 bytes.
        /// </summary>
        private const nv_items_enum_type NV_SERIAL_NUMBER = (nv_items_enum_type)2497;
        private const nv_items_enum_type NV_MCN = (nv_items_enum_type)2498;
        /// <summary>
        /// This one item is shared by WriteTrackingInfoFlags, ReadTrackingInfoFlags,
        /// ResetStationFlags, CheckPreviousStation, CheckTargetStation and WriteCurrentStationFlag.
        /// A change to how any of them lays out the flag bytes affects what the others read.
        /// </summary>
        private const nv_items_enum_type NV_STATION_FLAGS = (nv_items_enum_type)2499;
        private const nv_items_enum_type NV_ERROR_CODE = (nv_items_enum_type)2500;
        #endregion

        #region Test Code Parameters
        /// <summary>
        /// Input text for WriteTrackingInfoErrorCode. WriteFactoryDataTrackingInfo fills it from
        /// errorCode_All before that call.
        /// </summary>
        private string wErrCode;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoErrorCode", Description = "Write Test Error Code in Phone", DefaultValue = "", NumberOfElements = 1)]
        public string writeErrCode 
        {
            get { return wErrCode; }
            set { wErrCode = value; }
        }

        /// <summary>
        /// Holds the error code text up to the first zero byte. It keeps its previous value when
        /// the read throws.
        /// </summary>
        private string rErrCode;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoErrorCode", Description = "Read Test Error Code From Phone", DefaultValue = "", NumberOfElements = 1)]
        public string readErrCode
        {
            get { return rErrCode; }
            set { rErrCode = value; }
        }
        #endregion

        #region Test Code
        /// <summary>
        /// util is created once in the constructor, and phone is taken from it. Every NV read and
        /// write in this class goes through phone.
        /// </summary>
        MFGUtils util;
        Phone phone;

        /// <summary>
        /// Write test error code to phone
        /// </summary>
        /// <returns>bool : true = successfull, false otherwise</returns>                
        public bool WriteTrackingInfoErrorCode()
        {

            // Nothing is written unless the phone reports a connection.
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                // The write happens first, then the optional sync. The sync's bool result is not
                // checked, so a failed sync is only logged inside PhoneEFSSync and this method
                // still returns true.
                writeErrorCode(writeErrCode);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch (Exception Ex)
            {
                // Any PhoneException thrown by writeErrorCode lands here. Its fixed message is
                // what appears in the log.
                DebugMessage.Write("Error", Ex.Message, TraceLevel.Verbose);
                return false;
            }
                       
            return true;
        }

        /// <summary>
        /// read test error code from the phone.
        /// </summary>
        /// <returns>bool : true = successfull, false otherwise</returns>
        public bool ReadTrackingInfoErrorCode()
        {
            int idx = 0;
            string tmpStr = null;

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                // tmpStr comes back with one character per buffer byte, so it is 128 characters
                // long, trailing zeros included.
                readErrorCode(out tmpStr);
                // The first zero byte marks the end of the text. For example, bytes "E12" followed
                // by zeros give idx 3 and rErrCode "E12". An all-zero buffer gives idx 0 and an
                // empty string. A buffer with no zero byte gives -1, Substring throws, and the
                // catch below returns false.
                idx = tmpStr.IndexOf('\0');
                rErrCode = tmpStr.Substring(0, idx);

                // An empty error code still counts as a successful read.
                if (idx == 0)
                {
                    DebugMessage.Write("Debug", "Error Code is NULL");
                    return true;
                }
                
            }
            catch(Exception)
            {
                // Every exception in the read path gets this one message, including the case where
                // no zero byte is present.
                DebugMessage.Write("Error", "Error Reading Error Code, The NV Item May Not Been Initialized", TraceLevel.Verbose);
                return false;
            }
                            
            return true;
        }

        /// <summary>
        /// Reset test error code in the phone.
        /// </summary>
        /// <returns>bool : true = successfull, false otherwise</returns>
        public bool ResetTrackingInfoErrorCode()
        {
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                // Resetting means writing the empty string through writeErrorCode, followed by the
                // same optional sync as a normal write.
                writeErrorCode("");
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch (Exception Ex)
            {
                DebugMessage.Write("Error", Ex.Message, TraceLevel.Verbose);
                return false;
            }
            
            return true;
        }

        #endregion

        #region Phone functions
        /// <summary>
        /// Write error code to NV item
        /// </summary>
        /// <param name="wErrCode">string, error code to be written to phone.</param>
        private void writeErrorCode(String wErrCode)
        {
            // The 128-byte allocation is replaced by the encoded string. The array handed to
            // NVWrite therefore has the encoded length, while the size argument stays fixed at
            // 128.
            byte[] dataArray = new byte[128];
            dataArray = System.Text.Encoding.Default.GetBytes(wErrCode);

            try
            {
                // Whatever NVWrite throws is replaced by a PhoneException with a fixed text, so
                // the library's own message is not passed on.
                phone.NVWrite(NV_ERROR_CODE, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error writing NV item Error Code to the phone");
            }
        }

        /// <summary>
        /// Read error code from the NV item 
        /// </summary>
        /// <param name="rErrCode">string, error code read from the NV item</param>
        private void readErrorCode(out String rErrCode)
        {
            // NVRead fills this zero-initialised buffer. Any bytes the item does not set stay
            // zero, and those zeros are what the callers search for.
            byte[] dataArray = new byte[128];

            try
            {
                phone.NVRead(NV_ERROR_CODE, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error reading Error Code from the phone");
            }
            // Decoding uses Encoding.Default, the same encoding as the write path, so text written
            // by this class decodes back to the same characters.
            rErrCode = System.Text.Encoding.Default.GetString(dataArray);
        }
        #endregion

        #region added for read all tracking info tests
        /// <summary>
        /// Outputs of ReadFactoryDataTrackingInfo. They are copied from the single-item fields
        /// after each read.
        /// </summary>
        private string readall_SN;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "Read Serial Number From Phone", DefaultValue = "", NumberOfElements = 1)]
        public string SERIAL_NUMBER_READ_ALL
        {
            get { return readall_SN; }
            set { readall_SN = value; }
        }

        private string readall_pcb_hw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "PCB Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string PCB_HW_VERSION_READ_ALL
        {
            get { return readall_pcb_hw_version; }
            set { readall_pcb_hw_version = value; }
        }

        private string readall_assy_hw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "ASSY Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string ASSY_HW_VERSION_READ_ALL
        {
            get { return readall_assy_hw_version; }
            set { readall_assy_hw_version = value; }
        }

        private string readall_mmi_sw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "MMI Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string MMI_SW_VERSION_READ_ALL
        {
            get { return readall_mmi_sw_version; }
            set { readall_mmi_sw_version = value; }
        }

        private string readall_amss_sw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "AMSS Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string AMSS_SW_VERSION_READ_ALL
        {
            get { return readall_amss_sw_version; }
            set { readall_amss_sw_version = value; }
        }

        private string readall_customer_defined;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "Customer Defined", DefaultValue = "", NumberOfElements = 1)]
        public string CUSTOMER_DEFINED_READ_ALL
        {
            get { return readall_customer_defined; }
            set { readall_customer_defined = value; }
        }
        private string readall_TrackingInfo;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "Tracking Info read from Module", DefaultValue = "", NumberOfElements = 1)]
        public string TrackingInfo_Read_All
        {
            get { return readall_TrackingInfo; }
            set { readall_TrackingInfo = value; }
        }
        /// <summary>
        /// Shared by the combined write and read. It is copied into the validChar field before the
        /// flags are written or read, so JudgeTrackingInfoFlags checks against it.
        /// </summary>
        private string readall_validChar;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo,ReadFactoryDataTrackingInfo", Description = "TrackingInfo: Valid character array", DefaultValue = "", NumberOfElements = 1)]
        public string ValidCharacters_Read_All
        {
            get { return readall_validChar; }
            set { readall_validChar = value; }
        }
        private string readall_ErrCode;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadFactoryDataTrackingInfo", Description = "Read Test Error Code From Phone", DefaultValue = "", NumberOfElements = 1)]
        public string readErrCode_Read_All
        {
            get { return readall_ErrCode; }
            set { readall_ErrCode = value; }
        }

        /// <summary>
        /// Inputs of WriteFactoryDataTrackingInfo. They are copied into the single-item write
        /// properties before each single-item write runs.
        /// </summary>
        private string writeall_SN;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "Write Serial Number in Phone", DefaultValue = "", NumberOfElements = 1)]
        public string SERIAL_NUMBER_WRITE_ALL
        {
            get { return writeall_SN; }
            set { writeall_SN = value; }
        }
        private string writeall_pcb_hw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "PCB Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string PCB_HW_VERSION_WRITE_ALL
        {
            get { return writeall_pcb_hw_version; }
            set { writeall_pcb_hw_version = value; }
        }
        private string writeall_assy_hw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "ASSY Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string ASSY_HW_VERSION_WRITE_ALL
        {
            get { return writeall_assy_hw_version; }
            set { writeall_assy_hw_version = value; }
        }
        private string writeall_mmi_sw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "MMI Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string MMI_SW_VERSION_WRITE_ALL
        {
            get { return writeall_mmi_sw_version; }
            set { writeall_mmi_sw_version = value; }
        }
        private string writeall_amss_sw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "AMSS Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string AMSS_SW_VERSION_WRITE_ALL
        {
            get { return writeall_amss_sw_version; }
            set { writeall_amss_sw_version = value; }
        }
        private string writeall_customer_defined;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "Customer Defined", DefaultValue = "", NumberOfElements = 1)]
        public string CUSTOMER_DEFINED_WRITE_ALL
        {
            get { return writeall_customer_defined; }
            set { writeall_customer_defined = value; }
        }
        /// <summary>
        /// Copied into currStationNumber and totalStationNumber, which choose the flag position
        /// that WriteTrackingInfoFlags changes.
        /// </summary>
        private int all_currStationNo;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "TrackingInfo: Current Station Number", DefaultValue = "", NumberOfElements = 1)]
        public int currStationNumber_All
        {
            get { return all_currStationNo; }
            set { all_currStationNo = value; }
        }

        private int all_totalStationNo;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "TrackingInfo: Total Station Number", DefaultValue = "", NumberOfElements = 1)]
        public int totalStationNumber_All
        {
            get { return all_totalStationNo; }
            set { all_totalStationNo = value; }
        }
        /// <summary>
        /// This value is used twice. It decides P or F in the station flags, and it is also the
        /// text written to the error code item.
        /// </summary>
        private string all_errCode;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "Test Error Code", DefaultValue = "", NumberOfElements = 1)]
        public string errorCode_All
        {
            get { return all_errCode; }
            set { all_errCode = value; }
        }
        private bool all_bNextStation;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteFactoryDataTrackingInfo", Description = "TrackingInfo: Set Next Station Flag As Bypass?", DefaultValue = "False", NumberOfElements = 1)]
        public bool bypassNextStation_All
        {
            get { return all_bNextStation; }
            set { all_bNextStation = value; }
        }
        /// <summary>
        /// Read by every write and reset in this class. The attribute's default is true, but the C#
        /// field starts as false if nothing sets it.
        /// </summary>
        bool enableEFSSync;
        [QTMParameter(ParameterIOType.Input, TestList = "PhoneEFSSync,ResetAlldataTrackingInfo,ResetStationFlags,ResetTrackingInfoErrorCode,ResetTrackingInfoMCN,ResetTrackingInfoSerialNumber,WriteCurrentStationFlag,WriteTrackingInfoErrorCode,WriteTrackingInfoFlags,WriteTrackingInfoMCN,WriteTrackingInfoSerialNumber", Description = "true,enable EFS Sync; false,disable EFS Sync", DefaultValue = "true", NumberOfElements = 1)]
        public bool EnableEFSSync
        {
            get { return enableEFSSync; }
            set { enableEFSSync = value; }
        }
        /// <summary>
        /// Passed to EFS_SyncWithWait. It is used only when enableEFSSync is true.
        /// </summary>
        int syncTimeoutSec;
        [QTMParameter(ParameterIOType.Input, TestList = "PhoneEFSSync,ResetAlldataTrackingInfo,ResetStationFlags,ResetTrackingInfoErrorCode,ResetTrackingInfoMCN,ResetTrackingInfoSerialNumber,WriteCurrentStationFlag,WriteTrackingInfoErrorCode,WriteTrackingInfoFlags,WriteTrackingInfoMCN,WriteTrackingInfoSerialNumber", Description = "sync timeout seconds", DefaultValue = "5", NumberOfElements = 1)]
        public int SyncTimeoutSec
        {
            get { return syncTimeoutSec; }
            set { syncTimeoutSec = value; }
        }
        #endregion

        /// <summary>
        /// These offsets define the MCN layout. Start and end are inclusive, so PCB spans bytes
        /// 0-19, a length of 20. ASSY spans 25-44, MMI 50-69, AMSS 75-94 and customer data 100-119.
        /// Bytes 20-24, 45-49, 70-74, 95-99 and 120-127 belong to no field. The fields are public
        /// and writable, so reads and writes must use the same values, and every range must lie
        /// inside 0-127 without overlapping.
        /// </summary>
        public int ENDID_PCB_HW_NUMBER = 19;
        public int STARTID_PCB_HW_NUMBER = 0;
        /// <summary>
        /// The len_* fields are recomputed from the start and end offsets at the top of each MCN
        /// method. Between calls they hold the values from the last call.
        /// </summary>
        public int len_PCB_VERSION;
        public int STARTID_ASSY_HW_NUMBER = 25;
        public int ENDID_ASSY_HW_NUMBER = 44;
        public int len_ASSY_VERSION;

        public int STARTID_MMI_SW_VERSION = 50;
        public int ENDID_MMI_SW_VERSION = 69;
        public int len_MMI_VERSION;

        public int STARTID_AMSS_SW_VERSION = 75;
        public int ENDID_AMSS_SW_VERSION = 94;
        public int len_AMSS_VERSION;

        public int STARTID_CUSTOMER_DEFINED = 100;
        public int ENDID_CUSTOMER_DEFINE = 119;
        public int len_CUSTOMER_DEFINED;

        /// <summary>
        /// The phone reference is fixed here, so all test methods on one instance talk to the same
        /// phone object.
        /// </summary>
        public DataTrackingInfo()
        {
            util = new MFGUtils();
            phone = util.phone;
        }

        /// <summary>
        /// Write factory data tracking information
        /// </summary>
        public bool WriteFactoryDataTrackingInfo()
        {
            //write serial number
            SERIAL_NUMBER_WRITE = SERIAL_NUMBER_WRITE_ALL;
            // The steps run in order: serial number, MCN, flags, error code. The method stops at
            // the first false, and items already written stay on the phone.
            if (!WriteTrackingInfoSerialNumber())
                return false;
            //write MCN items
            PCB_HW_VERSION_WRITE = PCB_HW_VERSION_WRITE_ALL;
            ASSY_HW_VERSION_WRITE = ASSY_HW_VERSION_WRITE_ALL;
            MMI_SW_VERSION_WRITE = MMI_SW_VERSION_WRITE_ALL;
            AMSS_SW_VERSION_WRITE = AMSS_SW_VERSION_WRITE_ALL;
            CUSTOMER_DEFINED_WRITE = CUSTOMER_DEFINED_WRITE_ALL;
            if (!WriteTrackingInfoMCN())
                return false;
            //write tracking info
            ValidCharacters = ValidCharacters_Read_All;
            currStationNumber = currStationNumber_All;
            totalStationNumber = totalStationNumber_All;
            errorCode = errorCode_All;
            bypassNextStation = bypassNextStation_All;
            // When currStationNumber is nonzero, this call reads the existing flags from the phone
            // before changing one or two of them.
            if (!WriteTrackingInfoFlags())
                return false;
            //write errcode
            writeErrCode = errorCode_All;
            if (!WriteTrackingInfoErrorCode())
                return false;

            return true;
        }

        /// <summary>
        /// read factory data tracking information
        /// </summary>
        public bool ReadFactoryDataTrackingInfo()
        {
            // Connection is checked once here, and each single-item read checks it again.
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            //read serial number
            ReadTrackingInfoSerialNumber();
            SERIAL_NUMBER_READ_ALL = rSN;
            //read MCN
            ReadTrackingInfoMCN();
            PCB_HW_VERSION_READ_ALL = r_pcb_hw_version;
            ASSY_HW_VERSION_READ_ALL = r_assy_hw_version;
            MMI_SW_VERSION_READ_ALL = r_mmi_sw_version;
            AMSS_SW_VERSION_READ_ALL = r_amss_sw_version;
            CUSTOMER_DEFINED_READ_ALL = r_customer_defined;
            //read valid character array
            validChar = ValidCharacters_Read_All;
            //read tracking info
            ReadTrackingInfoFlags();

            // validChar was set from ValidCharacters_Read_All just before ReadTrackingInfoFlags so
            // the read's validity check uses it. readTrackingInfo holds the trimmed flags even
            // when that check rejects them, because the field is assigned before the check.
            readall_TrackingInfo = readTrackingInfo;

            //read error code
            ReadTrackingInfoErrorCode();
            // readErrCode is empty when the error code item starts with a zero byte.
            readall_ErrCode = readErrCode;

            return true;
        }
        #region Added for operation in EFSSync

        /// <summary>
        /// When sync is disabled, this returns true without calling the phone. A sync exception is
        /// logged and turned into false. The parameter names match the public properties, but
        /// callers pass the backing fields.
        /// </summary>
        private bool PhoneEFSSync(bool EnableEFSSync, int SyncTimeoutSec)
        {
            try
            {
                if (EnableEFSSync) phone.EFS_SyncWithWait(SyncTimeoutSec);
                return true;
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", ex.Message);
                return false;
            }
        }
        #endregion


        /// <summary>
        /// reset all tracking info tests
        /// </summary>
        /// <returns></returns>
        public bool ResetAlldataTrackingInfo()
        {
            // Resets the station flags to 16 'U' characters followed by zeros, then the error
            // code, serial number and MCN, then syncs once more on top of each step's own sync.
            // The individual bool results are not combined. The method returns false only when an
            // exception escapes one of the calls.
            try
            {
                //reset 16 station flags
                ResetStationFlags(16);
                ResetTrackingInfoErrorCode();
                ResetTrackingInfoSerialNumber();
                ResetTrackingInfoMCN();
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);

                return true;
            }
            catch (Exception Ex)
            {
                DebugMessage.Write("Error", Ex.Message);
                return false;
            }
        }

        #region Added for MCN tests
        private string w_pcb_hw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoMCN", Description = "PCB Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string PCB_HW_VERSION_WRITE
        {
            get { return w_pcb_hw_version; }
            set { w_pcb_hw_version = value; }
        }

        private string w_assy_hw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoMCN", Description = "ASSY Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string ASSY_HW_VERSION_WRITE
        {
            get { return w_assy_hw_version; }
            set { w_assy_hw_version = value; }
        }

        private string w_mmi_sw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoMCN", Description = "MMI Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string MMI_SW_VERSION_WRITE
        {
            get { return w_mmi_sw_version; }
            set { w_mmi_sw_version = value; }
        }

        private string w_amss_sw_version;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoMCN", Description = "AMSS Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string AMSS_SW_VERSION_WRITE
        {
            get { return w_amss_sw_version; }
            set { w_amss_sw_version = value; }
        }

        private string w_customer_defined;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoMCN", Description = "Customer Defined", DefaultValue = "", NumberOfElements = 1)]
        public string CUSTOMER_DEFINED_WRITE
        {
            get { return w_customer_defined; }
            set { w_customer_defined = value; }
        }

        private string r_pcb_hw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoMCN", Description = "PCB Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string PCB_HW_VERSION_READ
        {
            get { return r_pcb_hw_version; }
            set { r_pcb_hw_version = value; }
        }

        private string r_assy_hw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoMCN", Description = "ASSY Hardware Number", DefaultValue = "", NumberOfElements = 1)]
        public string ASSY_HW_VERSION_READ
        {
            get { return r_assy_hw_version; }
            set { r_assy_hw_version = value; }
        }

        private string r_mmi_sw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoMCN", Description = "MMI Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string MMI_SW_VERSION_READ
        {
            get { return r_mmi_sw_version; }
            set { r_mmi_sw_version = value; }
        }

        private string r_amss_sw_version;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoMCN", Description = "AMSS Software Version", DefaultValue = "", NumberOfElements = 1)]
        public string AMSS_SW_VERSION_READ
        {
            get { return r_amss_sw_version; }
            set { r_amss_sw_version = value; }
        }

        private string r_customer_defined;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoMCN", Description = "Customer Defined", DefaultValue = "", NumberOfElements = 1)]
        public string CUSTOMER_DEFINED_READ
        {
            get { return r_customer_defined; }
            set { r_customer_defined = value; }
        }
        /// <summary>
        /// Write MCN items value to phone
        /// </summary>
        public bool WriteTrackingInfoMCN()
        {
            // Each length is end - start + 1. With the default offsets, 19 - 0 + 1 = 20, and every
            // field comes out at 20 bytes.
            len_PCB_VERSION = ENDID_PCB_HW_NUMBER - STARTID_PCB_HW_NUMBER + 1;
            len_ASSY_VERSION = ENDID_ASSY_HW_NUMBER - STARTID_ASSY_HW_NUMBER + 1;
            len_MMI_VERSION = ENDID_MMI_SW_VERSION - STARTID_MMI_SW_VERSION + 1;
            len_AMSS_VERSION = ENDID_AMSS_SW_VERSION - STARTID_AMSS_SW_VERSION + 1;
            len_CUSTOMER_DEFINED = ENDID_CUSTOMER_DEFINE - STARTID_CUSTOMER_DEFINED + 1;


            int idx;
            string mcn_string = null;
            // The new array is all zeros, so the gap bytes between fields are written as zeros.
            byte[] wMCN = new byte[128];
            byte[] pcb_hw_v = new byte[len_PCB_VERSION];
            byte[] assy_hw_v = new byte[len_ASSY_VERSION];
            byte[] mmi_sw_v = new byte[len_MMI_VERSION];
            byte[] amss_sw_v = new byte[len_AMSS_VERSION];
            byte[] cust_def = new byte[len_CUSTOMER_DEFINED];

            // The connection check comes after the buffers are allocated but before any property
            // is read.
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            // The limit is measured in characters of each write property, so every property must
            // be non-null here. Any field over 20 characters rejects the whole write before
            // anything is sent.
            if (PCB_HW_VERSION_WRITE.Length > len_PCB_VERSION
                || ASSY_HW_VERSION_WRITE.Length > len_ASSY_VERSION
                || MMI_SW_VERSION_WRITE.Length > len_MMI_VERSION
                || AMSS_SW_VERSION_WRITE.Length > len_AMSS_VERSION
                || CUSTOMER_DEFINED_WRITE.Length > len_CUSTOMER_DEFINED)
            {
                DebugMessage.Write("Error", "The Length of MCN Is Out of Range", TraceLevel.Verbose);
                return false;
            }
            // Each encoded array replaces the matching preallocated one. Its length is the encoded
            // byte count.
            pcb_hw_v = System.Text.Encoding.Default.GetBytes(PCB_HW_VERSION_WRITE);
            assy_hw_v = System.Text.Encoding.Default.GetBytes(ASSY_HW_VERSION_WRITE);
            mmi_sw_v = System.Text.Encoding.Default.GetBytes(MMI_SW_VERSION_WRITE);
            amss_sw_v = System.Text.Encoding.Default.GetBytes(AMSS_SW_VERSION_WRITE);
            cust_def = System.Text.Encoding.Default.GetBytes(CUSTOMER_DEFINED_WRITE);

            // Copies a field and pads it with zeros to its full width. For example, a PCB value of
            // "AB12" fills bytes 0-3 and zeroes bytes 4-19. The character count bounds the copy.
            for (idx = 0; idx < len_PCB_VERSION; idx++)
            {
                if (idx < PCB_HW_VERSION_WRITE.Length)
                {
                    wMCN[idx] = pcb_hw_v[idx];
                }
                else
                {
                    wMCN[idx] = (byte)0;
                }
            }
            // Each later field uses the same copy, shifted by its start offset. For example, ASSY
            // character 0 lands at byte 25.
            for (idx = 0; idx < len_ASSY_VERSION; idx++)
            {
                if (idx < ASSY_HW_VERSION_WRITE.Length)
                {
                    wMCN[idx + STARTID_ASSY_HW_NUMBER] = assy_hw_v[idx];
                }
                else
                {
                    wMCN[idx + STARTID_ASSY_HW_NUMBER] = (byte)0;
                }
            }
            for (idx = 0; idx < len_MMI_VERSION; idx++)
            {
                if (idx < MMI_SW_VERSION_WRITE.Length)
                {
                    wMCN[idx + STARTID_MMI_SW_VERSION] = mmi_sw_v[idx];
                }
                else
                {
                    wMCN[idx + STARTID_MMI_SW_VERSION] = (byte)0;
                }
            }
            for (idx = 0; idx < len_AMSS_VERSION; idx++)
            {
                if (idx < AMSS_SW_VERSION_WRITE.Length)
                {
                    wMCN[idx + STARTID_AMSS_SW_VERSION] = amss_sw_v[idx];
                }
                else
                {
                    wMCN[idx + STARTID_AMSS_SW_VERSION] = (byte)0;
                }
            }
            for (idx = 0; idx < len_CUSTOMER_DEFINED; idx++)
            {
                if (idx < CUSTOMER_DEFINED_WRITE.Length)
                {
                    wMCN[idx + STARTID_CUSTOMER_DEFINED] = cust_def[idx];
                }
                else
                {
                    wMCN[idx + STARTID_CUSTOMER_DEFINED] = (byte)0;
                }
            }
            // The packed buffer is decoded here and re-encoded inside writeMCN, both times with
            // Encoding.Default.
            mcn_string = System.Text.Encoding.Default.GetString(wMCN);
            try
            {
                // The MCN write happens first, then the optional sync. Only an exception, not a
                // failed sync, makes this return false.
                writeMCN(mcn_string);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch (Exception exp)
            {
                DebugMessage.Write("Error", exp.Message, TraceLevel.Verbose);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Read MCN items value from phone
        /// </summary>
        /// <returns>bool, successful or not</returns>
        public bool ReadTrackingInfoMCN()
        {
            // Recomputed for the same reason as in the write, so the read slices the buffer with
            // the current offsets.
            len_PCB_VERSION = ENDID_PCB_HW_NUMBER - STARTID_PCB_HW_NUMBER + 1;
            len_ASSY_VERSION = ENDID_ASSY_HW_NUMBER - STARTID_ASSY_HW_NUMBER + 1;
            len_MMI_VERSION = ENDID_MMI_SW_VERSION - STARTID_MMI_SW_VERSION + 1;
            len_AMSS_VERSION = ENDID_AMSS_SW_VERSION - STARTID_AMSS_SW_VERSION + 1;
            len_CUSTOMER_DEFINED = ENDID_CUSTOMER_DEFINE - STARTID_CUSTOMER_DEFINED + 1;

            int idx, idx2;
            string mcn_string = null;
            byte[] rMCN = new byte[128];
            byte[] pcb_hw_v = new byte[len_PCB_VERSION];
            byte[] assy_hw_v = new byte[len_ASSY_VERSION];
            byte[] mmi_sw_v = new byte[len_MMI_VERSION];
            byte[] amss_sw_v = new byte[len_AMSS_VERSION];
            byte[] cust_def = new byte[len_CUSTOMER_DEFINED];

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                // readMCN returns the 128-byte buffer as a 128-character string.
                readMCN(out mcn_string);
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Reading MCN, The NV Item May Not Been Initialized", TraceLevel.Verbose);
                return false;
            }
            
            // Only position 0 is tested, and that is the first byte of the PCB field. A zero there
            // returns true with "MCN is NULL" and leaves every r_* field unchanged, even if later
            // fields hold data.
            idx2 = mcn_string.IndexOf('\0');
            if (idx2 == 0)
            {
                DebugMessage.Write("Debug", "MCN is NULL");
                return true;
            }
            // Converts the text back to bytes so positions can be matched against the byte
            // offsets.
            rMCN = System.Text.Encoding.Default.GetBytes(mcn_string);
            // Zero bytes are skipped, so target arrays keep their zeros there. Each nonzero byte
            // is copied into the field whose range contains idx. Bytes in the gaps match no range
            // and are dropped.
            for (idx = 0; idx < 128; idx++)
            {
                if (rMCN[idx] != (byte)0)
                {
                    // The PCB branch uses idx directly as the array index. That matches the layout
                    // only while STARTID_PCB_HW_NUMBER is 0.
                    if (idx <= ENDID_PCB_HW_NUMBER)
                    {
                        pcb_hw_v[idx] = rMCN[idx];
                    }
                    if (idx >= STARTID_ASSY_HW_NUMBER && idx <= ENDID_ASSY_HW_NUMBER)
                    {
                        assy_hw_v[idx - STARTID_ASSY_HW_NUMBER] = rMCN[idx];
                    }
                    if (idx >= STARTID_MMI_SW_VERSION && idx <= ENDID_MMI_SW_VERSION)
                    {
                        mmi_sw_v[idx - STARTID_MMI_SW_VERSION] = rMCN[idx];
                    }
                    if (idx >= STARTID_AMSS_SW_VERSION && idx <= ENDID_AMSS_SW_VERSION)
                    {
                        amss_sw_v[idx - STARTID_AMSS_SW_VERSION] = rMCN[idx];
                    }
                    if (idx >= STARTID_CUSTOMER_DEFINED && idx <= ENDID_CUSTOMER_DEFINE)
                    {
                        cust_def[idx - STARTID_CUSTOMER_DEFINED] = rMCN[idx];
                    }
                }
            }
            // Unlike the serial number, error code and flag reads, these strings are not trimmed.
            // Each has the full field width, so "AB12" comes back as "AB12" followed by 16 NUL
            // characters.
            r_pcb_hw_version = System.Text.Encoding.Default.GetString(pcb_hw_v);
            r_assy_hw_version = System.Text.Encoding.Default.GetString(assy_hw_v);
            r_mmi_sw_version = System.Text.Encoding.Default.GetString(mmi_sw_v);
            r_amss_sw_version = System.Text.Encoding.Default.GetString(amss_sw_v);
            r_customer_defined = System.Text.Encoding.Default.GetString(cust_def);

            return true;
        }
        /// <summary>
        /// Write NULL character string to MCN NV item
        /// </summary>
        /// <returns></returns>
        public bool ResetTrackingInfoMCN()
        {
            // The lengths are recomputed so the zeroing loops cover the current field ranges.
            len_PCB_VERSION = ENDID_PCB_HW_NUMBER - STARTID_PCB_HW_NUMBER + 1;
            len_ASSY_VERSION = ENDID_ASSY_HW_NUMBER - STARTID_ASSY_HW_NUMBER + 1;
            len_MMI_VERSION = ENDID_MMI_SW_VERSION - STARTID_MMI_SW_VERSION + 1;
            len_AMSS_VERSION = ENDID_AMSS_SW_VERSION - STARTID_AMSS_SW_VERSION + 1;
            len_CUSTOMER_DEFINED = ENDID_CUSTOMER_DEFINE - STARTID_CUSTOMER_DEFINED + 1;

            int idx;
            string mcn_string = null;
            // The new array is already zero, and the loops below write zero into each field range.
            // The buffer sent is therefore 128 zero bytes.
            byte[] wMCN = new byte[128];

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            for (idx = 0; idx < len_PCB_VERSION; idx++)
            {
                wMCN[idx] = (byte)0;
            }
            for (idx = 0; idx < len_ASSY_VERSION; idx++)
            {
                wMCN[idx + STARTID_ASSY_HW_NUMBER] = (byte)0;
            }
            for (idx = 0; idx < len_MMI_VERSION; idx++)
            {
                wMCN[idx + STARTID_MMI_SW_VERSION] = (byte)0;
            }
            for (idx = 0; idx < len_AMSS_VERSION; idx++)
            {
                wMCN[idx + STARTID_AMSS_SW_VERSION] = (byte)0;
            }
            for (idx = 0; idx < len_CUSTOMER_DEFINED; idx++)
            {
                wMCN[idx + STARTID_CUSTOMER_DEFINED] = (byte)0;
            }
            // The all-zero buffer decodes to 128 NUL characters. writeMCN encodes them back to
            // zero bytes.
            mcn_string = System.Text.Encoding.Default.GetString(wMCN);

            try
            {
                writeMCN(mcn_string);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch(Exception exp)
            {
                DebugMessage.Write("Error", exp.Message, TraceLevel.Verbose);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Write MCN NV item
        /// </summary>
        /// <param name="wMCN">string, MCN string</param>
        private void writeMCN(String wMCN)
        {
            // Same pattern as writeErrorCode: the encoded string replaces the buffer, the size
            // argument is 128, and any NVWrite failure becomes a fixed PhoneException.
            byte[] dataArray = new byte[128];
            dataArray = System.Text.Encoding.Default.GetBytes(wMCN);

            try
            {
                phone.NVWrite(NV_MCN, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error writing NV item MCN to the phone");
            }
        }

        /// <summary>
        /// Read MCN NV item
        /// </summary>
        /// <param name="rMCN">string, MCN read from NV item</param>
        private void readMCN(out String rMCN)
        {
            // Same pattern as readErrorCode, but for the MCN item. Decoding happens only when
            // NVRead does not throw.
            byte[] dataArray = new byte[128];

            try
            {
                phone.NVRead(NV_MCN, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error reading MCN from the phone");
            }
            rMCN = System.Text.Encoding.Default.GetString(dataArray);
        }
        #endregion

        #region Added for Tracking Info Tests

        /// <summary>
        /// Input for WriteTrackingInfoSerialNumber. WriteFactoryDataTrackingInfo fills it from
        /// SERIAL_NUMBER_WRITE_ALL.
        /// </summary>
        private string wSN;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoSerialNumber", Description = "Write Serial Number in Phone", DefaultValue = "", NumberOfElements = 1)]
        public string SERIAL_NUMBER_WRITE
        {
            get { return wSN; }
            set { wSN = value; }
        }

        /// <summary>
        /// Serial number text up to the first zero byte. It is copied into SERIAL_NUMBER_READ_ALL
        /// by the combined read.
        /// </summary>
        private string rSN;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoSerialNumber", Description = "Read Serial Number From Phone", DefaultValue = "", NumberOfElements = 1)]
        public string SERIAL_NUMBER_READ
        {
            get { return rSN; }
            set { rSN = value; }
        }
        /// <summary>
        /// Write serial number to phone
        /// </summary>
        /// <returns></returns>
        public bool WriteTrackingInfoSerialNumber()
        {
            // The write is skipped without a connection.
            if (!phone.IsPhoneConnected())
        
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                // Writes the serial number, then runs the optional sync. The sync result does not
                // affect the return value.
                writeSN(SERIAL_NUMBER_WRITE);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch(Exception exp)
            {
                DebugMessage.Write("Error", exp.Message, TraceLevel.Verbose);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Read serial number from phone
        /// </summary>
        /// <returns>bool, success or not</returns>
        public bool ReadTrackingInfoSerialNumber()
        {
            // Stays 0 unless a zero byte is found later than position 0.
            int idx=0;
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                string tmpStr = "";
                readSN(out tmpStr);
                // Trimming works as in ReadTrackingInfoErrorCode. A buffer with no zero byte makes
                // Substring throw, and the catch returns false.
                idx = tmpStr.IndexOf('\0');
                // An empty serial number is logged at debug level and still returns true.
                rSN = tmpStr.Substring(0, idx);
                if (idx == 0)
                {
                    DebugMessage.Write("Debug", "Serial Number is NULL");
                }
                else
                {
                    DebugMessage.Write("Debug", "Serial Number read: ");
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Error Reading Serial Number, The NV Item May Not Been Initialized", TraceLevel.Verbose);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Set serial number NV item value to a NULL character string.
        /// </summary>
        /// <returns></returns>
        public bool ResetTrackingInfoSerialNumber()
        {
            // The reset is a write of the empty string, followed by the optional sync.
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                writeSN("");
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch (Exception exp)
            {
                DebugMessage.Write("Error", exp.Message, TraceLevel.Verbose);
                return false;
            }
            return true;
        }

        #region NV Item
        /// <summary>
        /// Write serial number to NV item
        /// </summary>
        /// <param name="wSN">string, serial number value</param>
        private void writeSN(String wSN)
        {
            // The encoded serial number replaces the 128-byte allocation, and the size passed
            // stays at 128.
            byte[] dataArray = new byte[128];
            dataArray = System.Text.Encoding.Default.GetBytes(wSN);

            try
            {
                phone.NVWrite(NV_SERIAL_NUMBER, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error writing NV item SN to the phone");
            }
        }
        /// <summary>
        /// Read serial number from NV item
        /// </summary>
        /// <param name="rSN">string, serial number read from NV item</param>
        private void readSN(out String rSN)
        {
            // Any NVRead failure is rethrown as a PhoneException. The callers catch it and log
            // their own message.
            byte[] dataArray = new byte[128];

            try
            {
                phone.NVRead(NV_SERIAL_NUMBER, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error reading SN from the phone");
            }
            rSN = System.Text.Encoding.Default.GetString(dataArray);
        }

        #endregion
        #endregion

        #region Added for TrackingInfo Tests

        /// <summary>
        /// Together with totalStationNo, this chooses the byte WriteTrackingInfoFlags changes. It
        /// must not exceed totalStationNo, and 0 means only the default flags are written.
        /// </summary>
        private int currStationNo;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoFlags", Description = "Current Station Number", DefaultValue = "1", NumberOfElements = 1)]
        public int currStationNumber
        {
            get { return currStationNo; }
            set { currStationNo = value; }
        }
        
        private int totalStationNo;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoFlags", Description = "Total Station Number", DefaultValue = "5", NumberOfElements = 1)]
        public int totalStationNumber
        {
            get { return totalStationNo; }
            set { totalStationNo = value; }
        }
        /// <summary>
        /// An empty string marks the current station 'P'. Any other value, null included because
        /// null != "", marks it 'F'.
        /// </summary>
        private string errCode;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoFlags", Description = "Test Error Code", DefaultValue = "", NumberOfElements = 1)]
        public string errorCode 
        {
            get { return errCode; }
            set { errCode = value; }
        }
        /// <summary>
        /// When true, WriteTrackingInfoFlags also writes 'B' one position below the current
        /// station's byte.
        /// </summary>
        private bool bNextStation;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoFlags", Description = "Set Next Station Flag As Bypass?", DefaultValue = "False", NumberOfElements = 1)]
        public bool bypassNextStation
        {
            get { return bNextStation; }
            set { bNextStation = value; }
        }
        /// <summary>
        /// Allowed flag characters, compared byte by byte. An empty string turns the check off.
        /// </summary>
        private string validChar;
        [QTMParameter(ParameterIOType.Input, TestList = "WriteTrackingInfoFlags,ReadTrackingInfoFlags", Description = "Valid character array", DefaultValue = "0", NumberOfElements = 1)]
        public string ValidCharacters 
        {
            get { return validChar; }
            set { validChar = value; }
        }

        /// <summary>
        /// Flags as read from the phone, cut at the first zero byte. WriteTrackingInfoFlags reuses
        /// it to keep the other stations' flags.
        /// </summary>
        private string rTrackingInfo;
        [QTMParameter(ParameterIOType.Output, TestList = "ReadTrackingInfoFlags", Description = "Tracking Info read from Module", DefaultValue = "0", NumberOfElements = 1)]
        public string readTrackingInfo
        {
            get { return rTrackingInfo; }
            set { rTrackingInfo = value; }
        }

        /// <summary>
        /// Check whether there is invalid character in tracking info.
        /// </summary>
        /// <param name="trackingInfo">string, tracking info to be checked.</param>
        /// <returns>bool, true, with valid characters; false, otherwise</returns>
        private bool JudgeTrackingInfoFlags(string trackingInfo)
        {
            // Returns true only if every byte before the first NUL appears somewhere in validChar.
            // For example, with validChar "UPFB", "UUPF" passes and "UUX" fails. An empty
            // validChar accepts anything.
            bool match;
            int idx1, idx2;
            int len;
            int validCharLen;
            byte[] trackingInfoBytes = System.Text.Encoding.Default.GetBytes(trackingInfo);
            byte[] validCharBytes = System.Text.Encoding.Default.GetBytes(validChar);

            // Only the part before the first NUL is checked, so the zero padding at the end of a
            // 128-byte string is ignored.
            len = trackingInfo.IndexOf('\0');
            validCharLen = validChar.Length;
            // This check comes after both GetBytes calls, so validChar must be non-null even when
            // the check is off.
            if (validCharLen == 0)
                return true;
            // For each flag byte, it scans the allowed bytes and stops at the first match. One
            // byte with no match fails the whole string.
            for (idx1 = 0; idx1 < len; idx1++)
            {
                match = false;
                for (idx2 = 0; idx2 < validCharLen; idx2++)
                {
                    if (trackingInfoBytes[idx1] == validCharBytes[idx2])
                    {
                        match = true;
                        break;
                    }
                }
                if (!match)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Write tracking info to phone
        /// </summary>
        /// <returns>bool, successful or not</returns>
        public bool WriteTrackingInfoFlags()
        {
            // Starts as all zeros. Everything beyond the station count stays zero unless a read
            // replaces the array.
            byte[] wTrackingInfo = new byte[128];
            string trackingInfoStr=null;
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            // Equal numbers are allowed: current 5 of total 5 is valid.
            if (currStationNumber > totalStationNumber)
            {
                DebugMessage.Write("Error", "Current Station Number > Total Station Number", TraceLevel.Verbose);
                return false;
            }
            // Default flags are 'U' for each station. With total 5, the buffer begins "UUUUU"
            // followed by zeros.
            for (int i = 0; i < totalStationNumber; i++)
            {
                wTrackingInfo[i] = (byte)(0x55);//default is "U", untested
            }
            // When current is 0, the defaults are written without reading the phone.
            if (currStationNumber != 0)
            {
                // A successful, non-empty read replaces the defaults with the phone's flags. The
                // array is then exactly as long as the flag text read.
                if (ReadTrackingInfoFlags() && rTrackingInfo != "")
                {
                    wTrackingInfo = System.Text.Encoding.Default.GetBytes(rTrackingInfo);
                }
                // The byte changed is at total - current. With total 5, current 1 sets index 4 and
                // current 5 sets index 0. 'P' is written only when errorCode is the empty string.
                if (errorCode != "")
                    wTrackingInfo[totalStationNumber - currStationNumber] = (byte)(0x46);//"F", failed
                else
                    wTrackingInfo[totalStationNumber - currStationNumber] = (byte)(0x50);//"P", passed
                // Bypass marks the next lower index. With total 5 and current 2, the result goes
                // to index 3 and 'B' goes to index 2.
                if (bypassNextStation)
                    wTrackingInfo[totalStationNumber - currStationNumber - 1] = (byte)(0x42);//"B", bypass
            }
            // The new flags are validated before anything is sent. A rejected string logs
            // validChar and the flags, then returns false.
            trackingInfoStr = System.Text.Encoding.Default.GetString(wTrackingInfo);
            if (!JudgeTrackingInfoFlags(trackingInfoStr))
            {
                DebugMessage.Write("Error", "TrackingInfo valid characters: " + validChar, TraceLevel.Verbose);
                DebugMessage.Write("Error", "TrackingInfo has invalid character: " + trackingInfoStr, TraceLevel.Verbose);
                return false;
            }
            try
            {
                // Writes the flags, then runs the optional sync. Only an exception gives false
                // here.
                WriteTrackingInfoFlagNV(trackingInfoStr);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
            }
            catch(Exception exp)
            {
                DebugMessage.Write("Error", exp.Message, TraceLevel.Verbose);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Read tracking info from phone
        /// </summary>
        /// <returns>bool, successful or not</returns>
        public bool ReadTrackingInfoFlags()
        {
            // Stays 0 unless a zero byte is found later than position 0.
            int idx = 0;
            string tmpStr = null;
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            try
            {
                // The raw item is read as a 128-character string, then cut at the first zero byte,
                // as in the other reads.
                ReadTrackingInfoFlagNV(out tmpStr);
                idx = tmpStr.IndexOf('\0');
                rTrackingInfo = tmpStr.Substring(0, idx);

                // An empty flag string returns true and skips validation.
                if (idx == 0)
                {
                    DebugMessage.Write("Debug", "Tracking info is NULL");
                    return true;
                }
                
            }
            catch(Exception)
            {
                DebugMessage.Write("Error", "Error Reading TrackingInfo, The NV Item May Not Been Initialized", TraceLevel.Verbose);
                return false;
            }
                
            // rTrackingInfo is already set, so callers can see the flags even when this check
            // returns false.
            if (!JudgeTrackingInfoFlags(rTrackingInfo))
            {
                DebugMessage.Write("Error", "TrackingInfo valid characters: " + validChar, TraceLevel.Verbose);
                // This log shows the untrimmed 128-character string, padding included.
                DebugMessage.Write("Error", "TrackingInfo has invalid character: " + tmpStr, TraceLevel.Verbose);
                return false;
            }
            return true;
        }

        #region NV Item
        /// <summary>
        /// Write tracking info to NV item
        /// </summary>
        /// <param name="wTrackingInfo">string, tracking info</param>
        private void WriteTrackingInfoFlagNV(String wTrackingInfo)
        {
            // Same pattern as the other NV write helpers, but for the station flag item, with a
            // size of 128.
            byte[] dataArray = new byte[128];
            dataArray = System.Text.Encoding.Default.GetBytes(wTrackingInfo);
            try
            {
                phone.NVWrite(NV_STATION_FLAGS, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error writing NV item TrackingInfo to the phone");
            }
        }
        /// <summary>
        /// Read tracking info from NV item
        /// </summary>
        /// <param name="rTrackingInfo">string, tracking info</param>
        private void ReadTrackingInfoFlagNV(out String rTrackingInfo)
        {
            // Same pattern as the other NV read helpers. The full buffer is decoded, and callers
            // trim it.
            byte[] dataArray = new byte[128];
            try
            {
                phone.NVRead(NV_STATION_FLAGS, dataArray, (short)128);
            }
            catch (Exception)
            {
                throw new PhoneException("Error reading TrackingInfo from the phone");
            }
            rTrackingInfo = System.Text.Encoding.Default.GetString(dataArray);
        }
        #endregion
        /// <summary>
        /// Reset station flags.
        /// </summary>
        /// <param name="totalStation">uint, value to be written to station flags, the number of stations flags</param>
        /// <returns>bool, successful or not</returns>
        [QTMParameter(ArgumentName = "totalStation", Description = "Total number of station flags", DefaultValue = "8")]
        public bool ResetStationFlags(uint totalStation)
        {
            // Writes directly through phone.NVWrite rather than a helper, so a library exception
            // keeps its own message when logged below.
            short size = 128;
            byte[] wDataBuf = new byte[128];
            try
            {
                // 0 is rejected. The thrown exception is caught at the bottom, logged, and
                // returned as false.
                if (totalStation < 1)
                {
                    throw new Exception("totalStation should be equal or greater than 1");
                }
                // The first totalStation bytes become 'U' and the rest zero. With 16, bytes 0-15
                // are 'U' and 16-127 are zero. Any value of 128 or more fills the whole buffer
                // with 'U'.
                for (int i = 0; i < size; i++)
                {
                    wDataBuf[i] = i < totalStation ? (byte)0x55 : (byte)0x00;
                }

                // All earlier flags are overwritten, since no read comes first.
                phone.NVWrite(NV_STATION_FLAGS, wDataBuf, size);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
                return true;
            }
            catch (Exception Ex)
            {
                DebugMessage.Write("Error", Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Check the previous station should pass before start testing one.
        /// </summary>
        /// <param name="currentStation">uint, , current station number, should be equal or greater than 2</param>
        /// <returns>bool, true, with all of passed or bypassed; false, otherwise</returns>
        [QTMParameter(ArgumentName = "currentStation", Description = "Current station number, should be equal or greater than 2", DefaultValue = "0")]
        public bool CheckPreviousStation(uint currentStation)
        {
            // Returns true when every station before currentStation is 'P' or 'B'. Stations map to
            // bytes at index station - 1.
            short size = 128;
            byte[] wDataBuf = new byte[128];
            string displayStr = "";
            try
            {
                // Station 1 has no predecessor, so values below 2 log an error and return false.
                if (currentStation < 2)
                {
                    throw new Exception("currentStation shoud be equal or greater than 2 ");
                }

                // The flags are read raw, and the whole 128-byte buffer is logged at debug level
                // before checking.
                phone.NVRead(NV_STATION_FLAGS, wDataBuf, size);
                displayStr = "Station flags get from NV2499 is " + System.Text.Encoding.Default.GetString(wDataBuf) + "     .";

                DebugMessage.Write("Debug", displayStr);

                // Checks indexes 0 to currentStation - 2. For example, currentStation 3 checks
                // bytes 0 and 1, and a 'U' or 'F' in either fails.
                for (int i = 0; i < currentStation - 1; i++)
                {
                    if (wDataBuf[i] != 'P' && wDataBuf[i] != 'B')
                    {
                        // Throwing the display string puts the full flag text in the error log
                        // through the catch below.
                        throw new Exception(displayStr);
                    }
                }

                return true;
            }
            catch (Exception Ex)
            {
                DebugMessage.Write("Error", Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Check the target station has passed or been bypassed.
        /// </summary>
        /// <param name="TargetStation">uint, target station number, should be equal to or greater than 1</param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "TargetStation", Description = "Target station number, should be equal to or greater than 1", DefaultValue = "0")]
        public bool CheckTargetStation(uint TargetStation)
        {
            // Checks one station's byte, at index TargetStation - 1.
            short size = 128;
            byte[] wDataBuf = new byte[128];
            string displayStr = "";
            try
            {
                if (TargetStation < 1)
                {
                    throw new Exception("TargetStation shoud be equal to or greater than 1 ");
                }

                phone.NVRead(NV_STATION_FLAGS, wDataBuf, size);
                displayStr = "Station flags get from NV2499 is " + System.Text.Encoding.Default.GetString(wDataBuf) + "     .";

                // TargetStation 3 tests byte 2. A value above 128 indexes past the buffer, and the
                // catch below turns that into false.
                if (wDataBuf[TargetStation - 1] != 'P' && wDataBuf[TargetStation - 1] != 'B')
                {
                    throw new Exception(displayStr);
                }
                return true;
            }
            catch (Exception Ex)
            {
                DebugMessage.Write("Error", Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Write current station flag to phone
        /// </summary>
        /// <param name="currentStation">uint, current station number, should be equal or greater than 1</param>
        /// <param name="bByPassPrevStation">bool, if set to True, the previous station flag will be set to B.</param>
        /// <param name="bByPassNextStation">bool, if set to True, the next station flag will be set to B.</param>
        /// <returns>bool, successful or not</returns>
        [QTMParameter(ArgumentName = "currentStation", Description = "Current station number, should be equal or greater than 1", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "bByPassNextStation", Description = "if set to True, the next station flag will be set to B.", DefaultValue = "False")]
        [QTMParameter(ArgumentName = "bByPassPrevStation", Description = "if set to True, the previous station flag will be set to B.", DefaultValue = "False")]
        public bool WriteCurrentStationFlag(uint currentStation, bool bByPassPrevStation, bool bByPassNextStation)
        {
            // Updates the current station's flag and, optionally, its neighbours at index station
            // - 1, leaving all other bytes as read.
            short size = 128;
            byte[] wDataBuf = new byte[128];

            string test_state = "";
            try
            {
                // Station 0 has no byte, so it is rejected before the phone is touched.
                if (currentStation < 1)
                {
                    throw new Exception("currentStation shoud be equal or greate than 1 ");
                }

                // The flags are read first so the write below keeps every byte this method does
                // not change.
                phone.NVRead(NV_STATION_FLAGS, wDataBuf, size);

                // The global ERRORCODE value, not the errorCode property, decides pass or fail
                // here.
                GlobalVariable.GetGlobalVariable("ERRORCODE", out test_state);

                // 66 is 'B'. The previous station's byte changes only when bypass is requested and
                // such a station exists. Otherwise it is written back unchanged.
                if (currentStation >= 2)
                {
                    wDataBuf[currentStation - 2] = bByPassPrevStation ? (byte)66 : wDataBuf[currentStation - 2];
                }
                // 80 is 'P' and 70 is 'F'. For example, currentStation 3 with an empty ERRORCODE
                // writes 'P' at index 2. The previous station is index 1 and the next is index 3.
                wDataBuf[currentStation - 1] = test_state == "" ? (byte)80 : (byte)70;
                // With currentStation 128, index 128 lies outside the buffer. The exception is
                // caught before the write, so nothing reaches the phone.
                wDataBuf[currentStation] = bByPassNextStation ? (byte)66 : wDataBuf[currentStation];

                // The full 128 bytes go back in one write, followed by the optional sync.
                phone.NVWrite(NV_STATION_FLAGS, wDataBuf, size);
                PhoneEFSSync(enableEFSSync, syncTimeoutSec);
                return true;
            }
            catch (Exception Ex)
            {
                DebugMessage.Write("Error", Ex.Message);
                return false;
            }
        }
        #endregion

    }
}
