/*
 * Drives provisioning of a connected phone through one shared phone object. Each public test gets
 * the image folder from the global variable that SetGlobalVariables stores, resolves file paths
 * against it, uploads host files to the device's FTM_AP file area, and then runs an FTM_WP command
 * on the uploaded name. The private FTM_AP_* and FTM_WP_* wrappers return false only when the
 * phone call throws, so every caller also requires the device error code to be zero.
 * Generate_OVK_Key must run before Provision_OVK or Provision_OVK_WithPassword, because it fills
 * ovk32 and points ovk_key_file at the raw id file that the external tool signs. The two MAC
 * methods only build local binary provisioning files and do not touch the device.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Xml;
using System.Globalization;

namespace ServiceProgramming
{
    /// <summary>
    /// Test class whose public methods are the exposed tests. Its fields carry state between calls
    /// on the same instance, mainly the OVK bytes, the OVK file path and the log-download flag.
    /// </summary>
    [QTMTestClass]
    public class ProgramWP8
    {
        /// <summary>
        /// Members take the numbers 0 to 6 in declaration order. Only the first two numbers are
        /// ever sent to the device, so reordering or inserting members changes the DPP type that
        /// Provision passes.
        /// </summary>
        public enum Provision_Command
        {
            /// <summary>
            /// Has value 0, which Provision casts to UInt16 and sends as the DPP type.
            /// </summary>
            QCOM_DPP,
            /// <summary>
            /// Has value 1, which Provision casts to UInt16 and sends as the DPP type.
            /// </summary>
            OEM_DPP,
            /// <summary>
            /// From SSD to OPM_PRIV, each member selects its own device call, and its numeric value
            /// is not sent.
            /// </summary>
            SSD,
            HDCP_CEK,
            HDCP_DATA,
            OPM_PUB,
            OPM_PRIV
        };

        /// <summary>
        /// Chooses where Process_BlueTooth_MAC and Process_WLAN_MAC read the MAC bytes from. Any
        /// value other than XML_FILE or MANUAL_ENTRY takes the parameter-string branch.
        /// </summary>
        public enum MAC_input_type
        {
            /// <summary>
            /// The MAC is read from an XML file under the image folder, one hex byte per element.
            /// </summary>
            XML_FILE,
            /// <summary>
            /// The MAC is typed by the user into a modal ManualEnter dialog.
            /// </summary>
            MANUAL_ENTRY,
            /// <summary>
            /// The MAC is taken from 12-character hex string arguments.
            /// </summary>
            INPUT_PARAMETER
        }

        /// <summary>
        /// Every device call in this class goes through this one instance, which the constructor
        /// takes from PhoneWrapper.phone.
        /// </summary>
        private QC.QMSLPhone.Phone phoneConnect;
        /// <summary>
        /// Only Provision reads this field, to decide whether to fetch the device log after a
        /// failed provisioning command. Download_Log_On_TestSuccess sets it.
        /// </summary>
        private bool DownloadLogOnSuccess = false;

        /// <summary>
        /// Holds the 32-byte id that Generate_OVK_Key got from the device. The OVK provisioning
        /// methods append it to the signed file and log it as hex, so Generate_OVK_Key has to run
        /// first on the same instance.
        /// </summary>
        public byte[] ovk32 = new byte[32];
        /// <summary>
        /// Starts as a bare file name. Generate_OVK_Key replaces it with the path combined with the
        /// image folder, and the OVK methods pass it to the tool.
        /// </summary>
        public String ovk_key_file = "rawovkid.bin";

        /// <summary>
        /// Collects text from process_ErrorDataReceived, which appends each non-empty line.
        /// </summary>
        String signtoolOutput = "";
        /// <summary>
        /// The same name serves as the device-side log file and as the local copy's file name under
        /// the image folder.
        /// </summary>
        private String ProvisioningLogFile = "MMI_SVC.log";
        /// <summary>
        /// process_ErrorDataReceived signals this event when it gets empty or null data.
        /// </summary>
        private AutoResetEvent m_signtoolEvent = new AutoResetEvent(false);
        
        #region Provider
        /// <summary>
        /// Takes the phone object when the instance is built, so a later change to
        /// PhoneWrapper.phone does not reach this instance.
        /// </summary>
        public ProgramWP8()
        {
            phoneConnect = PhoneWrapper.phone;
        }

           /// <summary>
        /// This test will erase all the FTM files on the device.
        /// If provision_Fuse_Check flag is set to true, then the method checks if there is any data in the local FUSE area on the device and returns false
        /// if the FUSE_CHECK is failed which means data has been written to the FUSE area already.
        /// </summary>
        /// <param name="Provision_Fuse_Check">Set to true if you want to do Provision Fuse Check</param>
        /// <param name="sData">Array size 8 returned from the device</param>
        /// <param name="Error_Code">Error Code returned from the device</param>
        /// <returns>True for successful test, False for failed test</returns>

        [QTMTest]
        public bool Erase_All_FTM_Files(bool Provision_Fuse_Check, out byte[] sData, out int Error_Code)
        {
            // The flag selects one of two exclusive paths: with the flag set, only the fuse check
            // runs and no files are erased; without it, only the erase runs.
            UpdateStatus("Starting Erase_All_FTM_Files Test\r\n");
            string imageFolderPath;
            // Filled only by the erase path. In the fuse-check path it stays 0 and is not used.
            ushort FTM_AP_ERROR_CODE = 0;

             // The folder is used only to place FUSE.LOG when the fuse check fails.
             GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out imageFolderPath);
            
            string logfilename = "FUSE.LOG";
            // Allocated before the branch so the out parameter is assigned on every path. The
            // device fills it only in the fuse-check path.
            sData = new byte[8];
           
            if (Provision_Fuse_Check)
            {
                uint FTM_WP_ERROR_CODE = 0;
                bool result = false;
                // The wrapper returns false only when the device call throws. A device-reported
                // failure shows up only in FTM_WP_ERROR_CODE.
                result = FTM_WP_FUSE_CHECK(sData, ref FTM_WP_ERROR_CODE);

                if (result == true && FTM_WP_ERROR_CODE == 0)
                {
                    UpdateStatus("Successfully provisioned the FTM_WP_FUSE_CHECK command\n");
                    Error_Code = (int)FTM_WP_ERROR_CODE;
                    // All 8 bytes must be zero. For example, {0,0,0,1,0,0,0,0} makes the test fail
                    // while Error_Code stays 0, so the caller cannot tell this case apart by the
                    // code.
                    foreach (byte command in sData)
                    {
                        if (command != 0)
                        {
                            UpdateStatus("The Data returned by the device contains a non zero value! \r\n");
                            return false;
                        }
                    }
                    UpdateStatus("Finished FUSE CHECK test\r\n");
                    return true;
                }
                else
                {
                    UpdateStatus("Failed to provision the FTM_WP_FUSE_CHECK command\n");
                    // The device's FUSE.LOG is copied into the image folder under the same name.
                    Download_Provisioning_Log((Path.Combine(imageFolderPath, logfilename)), logfilename);
                    Error_Code = (int)FTM_WP_ERROR_CODE;
                    UpdateStatus("Finished FUSE CHECK test\r\n");
                    return false;
                }
            }
            else
            {
                bool result = false;
                // Erase_Files bases its result only on whether the call threw. The device error
                // code is passed back through Error_Code and is not checked here.
                result = Erase_Files(ref FTM_AP_ERROR_CODE);
                
                // The ushort device code widens to int without loss.
                Error_Code = FTM_AP_ERROR_CODE;
                UpdateStatus("Finished Erase_All_FTM_Files Test\r\n");
                return result;
            }
        }

        /// <summary>
        /// This test will upload the file to FTMAP and then provision the file with the selected provision command.
        /// </summary>
        /// <param name="target_filename">Target file name </param>
        /// <param name="command">Select DPP Type from drop down</param>
        /// <param name="host_filename">Host file name should contain absolute path of windows - Example C:\\Documents\\request.json</param>
        /// <param name="Error_code">Error Code as defined in the Service Programming Interface Specification document</param>        
        /// <returns></returns>
        [QTMTest]
        public bool Provision(Provision_Command command, string target_filename, String host_filename, out int Error_code)
        {
            // The 16-bit FTM_AP code is for the upload. The FTM_WP code for the provisioning
            // command is declared separately below.
            ushort FTM_AP_ERROR_CODE = 0;

            bool result = false;
            string imageFolderPath;

            GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out imageFolderPath);
            // Path.Combine returns the second argument unchanged when it is rooted, so an absolute
            // host path such as C:\Documents\request.json is used as given and a relative one is
            // resolved under the image folder.
            host_filename = Path.Combine(imageFolderPath, host_filename);          
                
            // A missing host file returns false with Error_code 0, which is the same code a
            // success reports.
            if (!File.Exists(host_filename))
            {
                UpdateStatus("The file " + host_filename +"does not exist\n");
                Error_code = 0;
                return false;
            }

            // The file is stored on the device under target_filename, and that same name is handed
            // to the provisioning command below.
            result = FTM_AP_WRITE_FILE(ref FTM_AP_ERROR_CODE, target_filename, host_filename);

            if (result == true && FTM_AP_ERROR_CODE == 0)
            {
                uint FTM_WP_ERROR_CODE = 0;
                
                // Each command maps to its own wrapper. Only the two DPP commands share
                // FTM_WP_PROVISION_FILE, which tells them apart by the numeric type.
                switch (command)
                {
                    case Provision_Command.QCOM_DPP:                        
                        UInt16 gDpptype;
                        // For example, OEM_DPP casts to 1 and QCOM_DPP casts to 0.
                        gDpptype = (UInt16)command;
                        // The type goes by ref, so the device call may overwrite the local copy.
                        // That copy is not read afterwards.
                        result = FTM_WP_PROVISION_FILE(target_filename,ref gDpptype,ref FTM_WP_ERROR_CODE);                        
                         break;

                    case Provision_Command.OEM_DPP:
                        UInt16 gDpptype_oem;
                        gDpptype_oem = (UInt16)command;                        
                        // Works like the QCOM_DPP case, but sends the type value 1.
                        result = FTM_WP_PROVISION_FILE(target_filename, ref gDpptype_oem, ref FTM_WP_ERROR_CODE);                  
                        break;

                    case Provision_Command.SSD:
                        result = FTM_WP_PROVISION_SSD(target_filename, ref FTM_WP_ERROR_CODE);
                        break;

                    case Provision_Command.HDCP_CEK:
                        result = FTM_WP_PROVISION_HDCP_CEK(target_filename, ref FTM_WP_ERROR_CODE);
                        break;

                    case Provision_Command.HDCP_DATA:
                        result = FTM_WP_PROVISION_HDCP_DATA(target_filename, ref FTM_WP_ERROR_CODE);
                        break;

                    case Provision_Command.OPM_PUB:
                        result = FTM_WP_PROVISION_OPM_PUB(target_filename, ref FTM_WP_ERROR_CODE);
                        break;

                    case Provision_Command.OPM_PRIV:
                        result = FTM_WP_PROVISION_OPM_PRIV(target_filename, ref FTM_WP_ERROR_CODE);
                        break;

                    default:
                        break;
                }

                // Success needs both the wrapper to return true and the device to report code 0.
                if (result == true && FTM_WP_ERROR_CODE == 0)
                {
                    UpdateStatus("Successfully provisioned the " + (command).ToString() + " \n");                   
                    Error_code = (int)FTM_WP_ERROR_CODE;
                    return true;
                }
                else
                {
                    UpdateStatus("Failed to provision the " + (command).ToString() + "\n");
                    Error_code =(int) FTM_WP_ERROR_CODE;
                    // The log is fetched after a failed provisioning command only when
                    // Download_Log_On_TestSuccess has set the field. On success it is never
                    // fetched here.
                    if (DownloadLogOnSuccess)
                    {
                        Download_Provisioning_Log((Path.Combine(imageFolderPath, ProvisioningLogFile)), ProvisioningLogFile);
                    }
                    return false;
                }
            }
            else
            {
                UpdateStatus("Failed to upload the " + (target_filename) + " to the FTM_AP\n");
                Error_code = FTM_AP_ERROR_CODE;
                // The log is always fetched after a failed upload, whatever the flag says.
                Download_Provisioning_Log((Path.Combine(imageFolderPath, ProvisioningLogFile)), ProvisioningLogFile);
                return false;
            }
        }

        /// <summary>
        /// This test generates the OVK variable from the device
        /// </summary>
        /// <param name="ovk_variable">Variable that contains the OVK returned from the device</param>
        /// <param name="signtool_directory">Directory of Signtool "Key Magician\Win32\Signtool.exe"</param>
        /// <param name="Error_code"></param>
        /// <returns></returns>
        /// 

        public bool Generate_OVK_Key(out byte[] ovk_variable, String signtool_directory, out int Error_code)
        {
            // Gets the device unique id into a new 32-byte array, saves it raw to ovk_key_file,
            // and keeps it in ovk32 for the OVK provisioning methods.
            uint FTM_WP_ERROR_CODE = 0;
           
            string imageFolderPath;

            GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out imageFolderPath);
            // Overwrites the field with the combined path, which the OVK methods later pass to the
            // tool. Path.Combine keeps a rooted second argument as it is, so a repeated call
            // resolves to the same path.
            ovk_key_file = Path.Combine(imageFolderPath, ovk_key_file);

           
            bool result = false;

            // The array has to exist before the call because the device call fills a buffer that
            // the caller supplies.
            ovk_variable = new byte[32];
                       
            result = FTM_WP_GET_DEVICE_UNIQUE_ID(ovk_variable, ref FTM_WP_ERROR_CODE);

            // Write the ovk_variable to a binary file - rawovkid.bin
            //
         
            using (FileStream output = new FileStream(ovk_key_file, FileMode.Create))
            {
                // The file is opened with FileMode.Create, so any earlier file is replaced. The
                // bytes are written before the result is checked, so a failed call still leaves a
                // 32-byte file.
                foreach (byte test in ovk_variable)
                {
                    output.WriteByte(test);
                }
            }
            
            // Arrays are reference types, so ovk32 and the caller's ovk_variable are the same
            // array, and a change through either one affects the other.
            ovk32 = ovk_variable;        //set the global variable that will be used for Provision_OVK_WithPassword

            // The device code is returned whether the call succeeded or failed.
            if (result == true && FTM_WP_ERROR_CODE == 0)
            {
                UpdateStatus("Successfully Generated the device unique id!\r\n");
                Error_code = (int)FTM_WP_ERROR_CODE;
                return true;
            }
            else
            {
                UpdateStatus("Failed to Generate the device unique id!\r\n");
                Error_code = (int)FTM_WP_ERROR_CODE;
                return false;
            }

           
        }

        /// <summary>
        /// Creates the OVK Signed file and the provisions the file in device via testscript designer.So the user need not provide the password
        /// </summary>
        /// <param name="certificate_File">Certificate file with full path Example D:/certificate/abc.pfx</param>
        /// <param name="password_file">password file with full path</param>
        /// <param name="signtool_path">directory with signtool on local PC</param>
        /// <param name="signed_file">the file with full path tha you use for provisioning</param>
        /// <param name="ovk_log_filepath">File to write the IMEI and OVK in Hex form - Example D:/certificate/Password_file.xml</param>
        /// <param name="timeout_in_milliseconds">Time out between the commands-this should be minimum 20seconds</param>
        /// <param name="error_Code">Error code returned back from the device</param>
        /// <param name="DownloadLogOnSuccess">To get Downloads logs: If the flag is enabled then the logs will downloaded even when the call succeeded  Note: This method should be called if a testcase calls this test</param>
        /// <returns></returns>
        public bool Provision_OVK_WithPassword(string certificate_File, string password_file, string signtool_path, string signed_file, string ovk_log_filepath, int timeout_in_milliseconds, out int error_Code, bool DownloadLogOnSuccess)
        {
            // Unlike Provision_OVK, all paths here are used exactly as given and are not combined
            // with the image folder. error_Code stays 0 for the early file checks and for
            // exceptions.
            error_Code = 0;
            bool result = false;
            String BINARY_IMAGE_FOLDER_PATH;
            try
            {
                if (!File.Exists(certificate_File))
                {
                    UpdateStatus("The certificate file " + certificate_File + " does not exist !");
                    return false;
                }
                if (!File.Exists(password_file))
                {
                    UpdateStatus("The password file " + password_file + " does not exist !");
                    return false;
                }
                // Deletes a signed file left by an earlier run. The append below creates the file
                // if it is missing, so this ensures it holds only this run's tool output followed
                // by the id.
                if (File.Exists(signed_file))
                {
                    File.Delete(signed_file);
                }
                // signtool_path must name the executable itself, because File.Exists is false for
                // a directory.
                if (!File.Exists(signtool_path))
                {
                    UpdateStatus("The signtool path does not exist or is incorrect !\r\n");
                    return false;
                }

                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out BINARY_IMAGE_FOLDER_PATH);
                if (!File.Exists(ovk_log_filepath))
                {
                    // Creates the log file empty when it is missing. The writer below only appends
                    // to it.
                    File.Create(ovk_log_filepath).Dispose();
                }
                uint FTM_WP_ERROR_CODE = 0;
                string Device_Certificate_HashString = "";
                // The whole file content becomes the password, including any trailing newline,
                // because ReadAllText returns the text unchanged.
                string password_string = File.ReadAllText(password_file);
                Imei_Info imeiInfo = new Imei_Info();
                // A wrong password or an unreadable certificate throws here. The catch at the end
                // turns that into false.
                X509Certificate2 myCertificate = new X509Certificate2(certificate_File, password_string);
                // Thumbprint is the certificate's SHA-1 hash as a hex string. It is sent to the
                // tool and also written to the log line.
                Device_Certificate_HashString = myCertificate.Thumbprint;

                //Start the Signtool.exe file at this juncture
                //
                string arguments = "\"" + ovk_key_file + "\" " + myCertificate.Thumbprint + " \"" + signed_file + "\"";
                // The tool is called with the quoted raw id file, the thumbprint and the quoted
                // output path. Quoting keeps paths with spaces as single arguments, and the hex
                // thumbprint needs no quotes.
                String output = ExecuteCommand(signtool_path, arguments, timeout_in_milliseconds);

                // ExecuteCommand returns "fail" only when it catches an exception, including its
                // own timeout. Any error-stream text, even empty, counts as success here.
                if (output == "fail")
                {
                    UpdateStatus("Failed to run the OVKSigned Tool command\r\n");
                    return false;
                }

                //Append the OVK to the end of OVKSigned.OVK.
                //
                using (FileStream output_fm = new FileStream(signed_file, FileMode.Append))
                {
                    // The 32 id bytes are appended after whatever the tool wrote, so the signed
                    // file grows by exactly 32 bytes.
                    foreach (byte app in ovk32)
                    {
                        output_fm.WriteByte(app);
                    }
                }

                // The IMEI comes from the same phone connection and goes only into the log line.
                phoneConnect.ReadIMEI(out imeiInfo);
                String ovk_hex = "";
                String hex2 = "";
                // Each byte becomes two uppercase hex digits, so 0x0A, 0xFF gives "0AFF" and the
                // 32-byte id gives 64 characters.
                foreach (byte test in ovk32)
                {
                    hex2 = test.ToString("X2");
                    ovk_hex = ovk_hex + hex2;
                }

                //Write OVK and IMEI to the ovk log file
                using (StreamWriter sw = new StreamWriter(ovk_log_filepath, true))
                {
                    // Appends one comma-separated line per run in the form
                    // imei,yyyy-MM-ddTHH:mm:ssZ,thumbprint,ovkhex. The time is taken from
                    // DateTime.Now.
                    sw.WriteLine((imeiInfo.imei) + "," + DateTime.Now.ToString("yyyy-MM-dd") + "T" + DateTime.Now.ToString("HH:mm:ss") + "Z," + Device_Certificate_HashString + "," + ovk_hex);                  
                }

                //provision File is the the target file name.
                //
                result = false;
                UInt16 FTM_AP_ERROR_CODE = 0;
                // This is the fixed name the signed file gets on the device, and the OVK hash
                // command reads that name.
                String provisionfile = "OEMSigned.OVK";
                UpdateStatus("Successfully generated the OVK hash");

                // Uploads the local signed file under the fixed device name.
                result = FTM_AP_WRITE_FILE(ref FTM_AP_ERROR_CODE, provisionfile, signed_file);
                if (result == true && FTM_AP_ERROR_CODE == 0)
                {
                    UpdateStatus("Successfully Written the " + signed_file + "file to the device\r\n");
                    // Runs only after a clean upload, on the file just stored.
                    result = FTM_WP_PROVISION_OVK_HASH(provisionfile, ref FTM_WP_ERROR_CODE);

                    if (result == true && FTM_WP_ERROR_CODE == 0)
                    {
                        UpdateStatus("Successfully provisioned the OVK hash to the device\r\n");
                        error_Code = (int)FTM_WP_ERROR_CODE;
                        return true;
                    }
                    else
                    {
                        UpdateStatus("Failed to provision the OVK hash to the device\r\n");
                        error_Code = (int)FTM_WP_ERROR_CODE;
                        return false;
                    }

                }
                // Reached only when the upload threw or returned a non-zero FTM_AP code, and that
                // code is what gets reported.
                UpdateStatus("Failed to the write the " + signed_file + "to the device\r\n");
                error_Code = FTM_AP_ERROR_CODE;
                return false;

            }
            catch (Exception e)
            {
                // Certificate, file, IMEI and device exceptions all end here as false, with
                // error_Code still 0.
                UpdateStatus(e.Message);
                return false;
            }

        }
        /// 
        /// This test requires user to enter the password manually in GUI
        /// 
        /// 

        public bool Provision_OVK(string certificate_File, string signtool_path, string signed_file, string ovk_log_filepath, int timeout_in_milliseconds, out int error_Code)
        {
            // Works like Provision_OVK_WithPassword, but resolves each relative path under the
            // image folder, loads the certificate without a password, and has no password file to
            // check.
            error_Code = 0;
            bool result = false;
            String BINARY_IMAGE_FOLDER_PATH;
            try
            {
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out BINARY_IMAGE_FOLDER_PATH);

                // A rooted certificate_File stays unchanged, because Path.Combine returns a rooted
                // second argument as it is.
                certificate_File = Path.Combine(BINARY_IMAGE_FOLDER_PATH, certificate_File);
                UpdateStatus("The certificate_File is " + certificate_File + "\r\n");
                if (!File.Exists(certificate_File))
                {
                    UpdateStatus("The certificate file " + certificate_File + " does not exist !");
                    return false;
                }

                signed_file = Path.Combine(BINARY_IMAGE_FOLDER_PATH, signed_file);
                UpdateStatus("The Signed file is " + signed_file + "\r\n");
                // Deletes an old signed file so that the later append follows only this run's tool
                // output.
                if (File.Exists(signed_file))
                {
                    File.Delete(signed_file);
                }

                // Resolves the tool path the same way, so it can be relative to the image folder
                // or absolute.
                signtool_path = Path.Combine(BINARY_IMAGE_FOLDER_PATH, signtool_path);
                UpdateStatus("The signtool_path is " + signtool_path + "\r\n");

                if (!File.Exists(signtool_path))
                {
                    UpdateStatus("The signtool path does not exist or is incorrect !\r\n");
                    return false;
                }

                ovk_log_filepath = Path.Combine(BINARY_IMAGE_FOLDER_PATH, ovk_log_filepath);
                UpdateStatus("The ovk log file paths is " + ovk_log_filepath + "\r\n");
                if (!File.Exists(ovk_log_filepath))
                {
                    // Makes sure the log file exists before lines are appended to it.
                    File.Create(ovk_log_filepath).Dispose();
                }

                uint FTM_WP_ERROR_CODE = 0;
                string Device_Certificate_HashString = "";
               
                Imei_Info imeiInfo = new Imei_Info();                                           //Imei_info from the device
                // Uses the X509Certificate2 constructor that takes only a file name, so no
                // password is supplied.
                X509Certificate2 myCertificate = new X509Certificate2(certificate_File);
                Device_Certificate_HashString = myCertificate.Thumbprint;

                //Start the Signtool.exe file at this juncture
                //
                
                string arguments = "\"" + ovk_key_file + "\" " + myCertificate.Thumbprint + " \"" + signed_file + "\"";
             
                // Gets the same argument order and the same "fail" handling as in the password
                // variant.
                String output = ExecuteCommand(signtool_path, arguments, timeout_in_milliseconds);

                if (output == "fail")
                {
                    UpdateStatus("Failed to run the OVKSigned Tool command\r\n");
                    return false;
                }

                //Append the OVK to the end of OVKSigned.OVK.
                //
                using (FileStream output_fm = new FileStream(signed_file, FileMode.Append))
                {
                    // Appends the 32 bytes from ovk32 left by the last Generate_OVK_Key call on
                    // this instance.
                    foreach (byte app in ovk32)
                    {
                        output_fm.WriteByte(app);
                    }
                }

                phoneConnect.ReadIMEI(out imeiInfo);
                String ovk_hex = "";
                String hex2 = "";
                foreach (byte test in ovk32)
                {
                    hex2 = test.ToString("X2");
                    ovk_hex = ovk_hex + hex2;
                }

                //Write OVK and IMEI to the ovk log file
                using (StreamWriter sw = new StreamWriter(ovk_log_filepath, true))
                {
                    // Writes the same log line format as the password variant.
                    sw.WriteLine((imeiInfo.imei) + "," + DateTime.Now.ToString("yyyy-MM-dd") + "T" + DateTime.Now.ToString("HH:mm:ss") + "Z," + Device_Certificate_HashString + "," + ovk_hex);
                }

                //provision File is the the target file name.
                //
                result = false;
                UInt16 FTM_AP_ERROR_CODE = 0;
                String provisionfile = "OEMSigned.OVK";
                UpdateStatus("Successfully generated the OVK hash");

                // Uploads under the fixed name OEMSigned.OVK, then provisions the OVK hash only if
                // the upload returned code 0.
                result = FTM_AP_WRITE_FILE(ref FTM_AP_ERROR_CODE, provisionfile, signed_file);
                if (result == true && FTM_AP_ERROR_CODE == 0)
                {
                    UpdateStatus("Successfully Written the " + signed_file + "file to the device\r\n");
                    result = FTM_WP_PROVISION_OVK_HASH(provisionfile, ref FTM_WP_ERROR_CODE);

                    if (result == true && FTM_WP_ERROR_CODE == 0)
                    {
                        UpdateStatus("Successfully provisioned the OVK hash to the device\r\n");
                        error_Code = (int)FTM_WP_ERROR_CODE;
                        return true;
                    }
                    else
                    {
                        UpdateStatus("Failed to provision the OVK hash to the device\r\n");
                        error_Code = (int)FTM_WP_ERROR_CODE;
                        return false;
                    }

                }
                UpdateStatus("Failed to the write the " + signed_file + "to the device\r\n");
                error_Code = FTM_AP_ERROR_CODE;
                return false;

            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
                return false;
            }

        }

 
       [QTMTest]
       public bool Provision_Lock_Device(out int Error_code,bool DownloadLogOnSuccess)
       {
           // The parameter DownloadLogOnSuccess hides the field with the same name, so only the
           // caller's argument decides whether the log is fetched on success.
           bool result = false;
           String BINARY_IMAGE_FOLDER_PATH;

           GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out BINARY_IMAGE_FOLDER_PATH);

           uint FTM_WP_ERROR_CODE = 0;

           // Sends the lock command, which needs no file upload.
           result = FTM_WP_LOCK_DEVICE(ref FTM_WP_ERROR_CODE);

           if (result == true && FTM_WP_ERROR_CODE == 0)
           {
               UpdateStatus("Successfully provisioned the LOCK_DEVICE command \n");
               Error_code = (int)FTM_WP_ERROR_CODE;

               if (DownloadLogOnSuccess)
               {
                   // On success the log is fetched only when the argument asks for it.
                   Download_Provisioning_Log(Path.Combine(BINARY_IMAGE_FOLDER_PATH, ProvisioningLogFile), ProvisioningLogFile);
               }

               return true;
           }
           else
           {
               UpdateStatus("Failed to provision the LOCK_DEVICE command \n");
               Error_code = (int)FTM_WP_ERROR_CODE;
               // On failure the log is always copied into the image folder.
               Download_Provisioning_Log(Path.Combine(BINARY_IMAGE_FOLDER_PATH, ProvisioningLogFile), ProvisioningLogFile);
               return false;
           }
       } 

        #endregion

        
        #region  Methods

       /// <summary>
       /// The wrappers below all follow one pattern. Each resets the code to 0, makes the phone
       /// call, logs the code, and returns true unless the call throws. A true result therefore
       /// says nothing about the device code, which callers check themselves.
       /// </summary>
       private bool FTM_AP_READ_FILE(ref ushort FTM_AP_ERROR_CODE, string sRemoteFile, string sLocalFile)
       {
           try
           {
               FTM_AP_ERROR_CODE = 0;
               // Copies the device file sRemoteFile into the local path sLocalFile.
               phoneConnect.FTM_AP_ReadFile(ref FTM_AP_ERROR_CODE, sRemoteFile, sLocalFile);
               UpdateStatus("Error Code returned is " + FTM_AP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Sends the local sLocalFile to the device as sRemoteFile. Note that the argument order is
       /// the reverse of what some callers name their own variables.
       /// </summary>
       private bool FTM_AP_WRITE_FILE(ref ushort FTM_AP_ERROR_CODE, string sRemoteFile, string sLocalFile)
       {
           try
           {
               FTM_AP_ERROR_CODE = 0;
               phoneConnect.FTM_AP_WriteFile(ref FTM_AP_ERROR_CODE, sRemoteFile, sLocalFile);
               UpdateStatus("Error Code returned is " + FTM_AP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Erases the FTM_AP files through one device call and reports only the code.
       /// </summary>
       private bool FTM_AP_ERASE_ALL_FILES(ref ushort FTM_AP_ERROR_CODE)
       {
           try
           {
               FTM_AP_ERROR_CODE = 0;
               phoneConnect.FTM_AP_ERASE_ALL_FILES(ref FTM_AP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_AP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// sData must be allocated by the caller, and Erase_All_FTM_Files passes 8 bytes.
       /// </summary>
       private bool FTM_WP_FUSE_CHECK(byte[] sData, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_FUSE_CHECK(sData, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// The DPP type goes in by ref alongside the file name that was uploaded earlier.
       /// </summary>
       private bool FTM_WP_PROVISION_FILE(string sFileName, ref UInt16 sFile_DPP_Type, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {              
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_FILE( sFileName, ref sFile_DPP_Type, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Provisions the uploaded file with the SSD command.
       /// </summary>
       private bool FTM_WP_PROVISION_SSD(string sFileName, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_SSD( sFileName, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Provisions the uploaded file with the HDCP_CEK command.
       /// </summary>
       private bool FTM_WP_PROVISION_HDCP_CEK(string sFileName, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_HDCP_CEK( sFileName, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Provisions the uploaded file with the HDCP_DATA command.
       /// </summary>
       private bool FTM_WP_PROVISION_HDCP_DATA(string sFileName, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_HDCP_DATA( sFileName, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Provisions the uploaded file with the OPM_PUB command.
       /// </summary>
       private bool FTM_WP_PROVISION_OPM_PUB(string sFileName, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_OPM_PUB(sFileName, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Provisions the uploaded file with the OPM_PRIV command.
       /// </summary>
       private bool FTM_WP_PROVISION_OPM_PRIV(string sFileName, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_OPM_PRIV(sFileName, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// The caller supplies the buffer, and Generate_OVK_Key passes 32 bytes.
       /// </summary>
       private bool FTM_WP_GET_DEVICE_UNIQUE_ID(byte[] ovk, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_GET_DEVICE_UNIQUE_ID(ovk, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Expects sFileName to be the name of a file already uploaded to the device.
       /// </summary>
       private bool FTM_WP_PROVISION_OVK_HASH(string sFileName, ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_PROVISION_OVK_HASH(sFileName, ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Sends the lock command, which takes no file argument.
       /// </summary>
       private bool FTM_WP_LOCK_DEVICE(ref uint FTM_WP_ERROR_CODE)
       {
           try
           {
               FTM_WP_ERROR_CODE = 0;
               phoneConnect.FTM_WP_LOCK_DEVICE(ref FTM_WP_ERROR_CODE);
               UpdateStatus("Error Code returned is " + FTM_WP_ERROR_CODE.ToString());
               return true;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               return false;
           }
       }

       /// <summary>
       /// Stores the folder that every other test resolves paths against, so it has to run before
       /// them.
       /// </summary>
       [QTMParameter(DisplayHint = DisplayHints.FILE, DefaultValue = "C:\\WP8\\Service_Provisioning", ArgumentName = "imageDirectory", Description = "Select DPP Type from drop down")]
       public bool SetGlobalVariables(String imageDirectory)
       {
           bool bResult = false;
           // Creates the folder if it is missing, so later local writes such as the raw id file
           // and copied logs have somewhere to go.
           if (!Directory.Exists(imageDirectory))
           {
               Directory.CreateDirectory(imageDirectory);
           }

           // Set the BINARY_IMAGE_FOLDER_PATH
           //
           bResult = GlobalVariable.SetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", imageDirectory);
           // Returns whatever the global-variable store reports. The directory is created even if
           // storing fails.
           return bResult;
       }

       /// <summary>
       /// Wraps the erase call and logs the outcome. The device error code passes through by ref
       /// unchecked, so true can come back with a non-zero code.
       /// </summary>
       private bool Erase_Files(ref ushort FTM_AP_ERROR_CODE)
       {
           bool result = false;
           result = FTM_AP_ERASE_ALL_FILES(ref FTM_AP_ERROR_CODE);

           if (result == true)
           {
               UpdateStatus("FTM_AP_ERASE_ALL_FILES succeeded\n");
               return true;
           }
           else
           {
               UpdateStatus("FTM_AP_ERASE_ALL_FILES failed\n");
               return false;
           }
       }

       /// <summary>
       /// Every status message in this class goes through here to the "Debug" category of
       /// DebugMessage.
       /// </summary>
       public void UpdateStatus(string content)
       {
           DebugMessage.Write("Debug", content);
       }

       /// <summary>
       /// Runs an external program and returns the text it wrote to its error stream. It returns
       /// "fail" on any exception, including the timeout exceptions thrown below.
       /// </summary>
       private String ExecuteCommand(string fileName, string arguments, int timeoutMilliSecForEveryCommand)
       {
           try
           {
               ProcessStartInfo procStartInfo = new ProcessStartInfo(fileName, arguments);
               procStartInfo.UseShellExecute = false;                       // Do not use OS shell
               procStartInfo.RedirectStandardInput = true;                  // no input is sent to the tool, the stream is closed right away
               procStartInfo.RedirectStandardOutput = true;                 // any output by the tool will be redirected
               procStartInfo.RedirectStandardError = true;                  // any error in the tool will be redirected
               procStartInfo.CreateNoWindow = true;                         // set to 'true' to not display the window

               string output = "";

               using (Process proc = System.Diagnostics.Process.Start(procStartInfo))
               {
                   // Both streams must be taken before the input is closed. Closing it sends
                   // end-of-input to the tool, so the tool never waits on input.
                   StreamWriter myStreamWriter = proc.StandardInput;        //Writing to stream
                   StreamReader myStreamReader = proc.StandardError;        //Reading the stream      

                   myStreamWriter.Close();

                   // Reads the error stream until the tool closes it. Only this stream becomes the
                   // return value.
                   output = myStreamReader.ReadToEnd();

                   // Waits up to the given time, and the result is checked next through HasExited.
                   proc.WaitForExit(timeoutMilliSecForEveryCommand);
                   // If the process is still running, it is asked to close when it responds or
                   // killed when it does not. Either way the exception is caught below and the
                   // method returns "fail".
                   if (!proc.HasExited) //process is still running(hanging)
                   {
                       //if still responding then close
                       if (proc.Responding)
                       {
                           proc.ErrorDataReceived -= process_ErrorDataReceived;
                           proc.CloseMainWindow();
                           throw new Exception("Timedout! closing the process");

                       }
                       else // if not responding then kill
                       {
                           proc.ErrorDataReceived -= process_ErrorDataReceived;
                           proc.Kill();
                           throw new Exception("Timedout, and not responding; therefore, Kill the process");
                       }
                   }
               }
               // Logs the captured error-stream text before returning it.
               UpdateStatus(output);
               return output;
           }
           catch (Exception e)
           {
               UpdateStatus(e.Message);
               // The sentinel that the OVK methods compare against. Any other string counts as a
               // run of the tool.
               return ("fail");
           }
       }

       /// <summary>
       /// Non-empty data is logged and appended to signtoolOutput. Null or empty data, which
       /// Process sends when the stream ends, sets m_signtoolEvent.
       /// </summary>
       private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
       {
           if (!String.IsNullOrEmpty(e.Data))
           {
               //data is not null
               UpdateStatus(e.Data);
               signtoolOutput += e.Data;
           }
           else //error null=false
           {
               m_signtoolEvent.Set();
           }

       }
#endregion

        /// <summary>
        /// Sets the field that Provision reads after a failed provisioning command. Always returns
        /// true.
        /// </summary>
        public bool Download_Log_On_TestSuccess(bool value)
        {
            DownloadLogOnSuccess = value;
            return true;
        }

        /// <summary>
        /// Copies target_logfilename from the device to the local path log_location.
        /// </summary>
        public bool Download_Provisioning_Log(string log_location, string target_logfilename)
        {
            UpdateStatus("Starting the Download_Provisioning_Log test \r\n ");
            try
            {
                ushort FTM_AP_ERROR_CODE = 0;
                bool result = false;

                // The remote name comes first and the local path second, in the wrapper's argument
                // order.
                result = FTM_AP_READ_FILE(ref FTM_AP_ERROR_CODE, target_logfilename, log_location);
                // Success needs the call not to throw and the device to report code 0.
                if (result == true && FTM_AP_ERROR_CODE == 0)
                {
                    UpdateStatus("Read the log file" + target_logfilename + " successfully!\r\n");
                    return true;
                }
                else
                {
                    UpdateStatus("Failed to read log file " + target_logfilename + " successfully!\r\n");
                    return false;
                }
            }
            catch (System.Exception e)
            {
                UpdateStatus(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds an 8-byte local file: version, length, then 6 MAC bytes. Version and MAC are
        /// ignored for XML input, and Bluetooth_MAC_Xml is used only for XML input. Any parse or
        /// file exception returns false.
        /// </summary>
        public bool Process_BlueTooth_MAC(MAC_input_type input, String Version,  string Bluetooth_MAC_Xml, String Provisioning_FileName, String BT_MAC_Address)
        {

            String BINARY_IMAGE_FOLDER_PATH;
            string[] splitStrings;
            byte VersionNumber, MACLength, BDAddr1, BDAddr2, BDAddr3, BDAddr4, BDAddr5, BDAddr6;

            try
            {
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out BINARY_IMAGE_FOLDER_PATH);
                // The output file always goes under the image folder unless a rooted name is
                // given.
                Provisioning_FileName = Path.Combine(BINARY_IMAGE_FOLDER_PATH, Provisioning_FileName);

                if (input.Equals(MAC_input_type.XML_FILE))
                {
                    Bluetooth_MAC_Xml = Path.Combine(BINARY_IMAGE_FOLDER_PATH, Bluetooth_MAC_Xml);
                    if ((File.Exists(Bluetooth_MAC_Xml)))
                    {
                        splitStrings = null;
                        // Starting every value at zero means a tag missing from the XML writes 0
                        // for that byte.
                        MACLength = 0x00;
                        BDAddr1 = BDAddr2 = BDAddr3 = BDAddr4 = BDAddr5 = BDAddr6 = 0x00;
                        VersionNumber = 0x00;
                        XmlDocument xmlFile = new XmlDocument();
                        xmlFile.Load(Bluetooth_MAC_Xml);

                        // GetElementsByTagName finds matching elements anywhere in the document.
                        // When a tag repeats, the last element wins.
                        XmlNodeList versionNumberTag = xmlFile.GetElementsByTagName("Version");
                        foreach (XmlNode element in versionNumberTag)
                        {
                            // Version and Length are parsed as decimal, so values above 255 or
                            // non-numeric text throw.
                            VersionNumber = byte.Parse(element.InnerText);
                        }
                        XmlNodeList macLengthTag = xmlFile.GetElementsByTagName("Length");
                        foreach (XmlNode element in macLengthTag)
                        {
                            MACLength = byte.Parse(element.InnerText);
                        }

                        XmlNodeList bdAddr1Tag = xmlFile.GetElementsByTagName("BDAddr1");
                        foreach (XmlNode element in bdAddr1Tag)
                        {
                            string bdAddr1 = element.InnerText;
                            // Splitting "0x1A" on 'x' gives "0" and "1A", and "1A" parses as hex
                            // 26. Text without an 'x' leaves no second part, and the index throws.
                            splitStrings = bdAddr1.Split('x');
                            BDAddr1 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList bdAddr2Tag = xmlFile.GetElementsByTagName("BDAddr2");

                        foreach (XmlNode element in bdAddr2Tag)
                        {
                            string bdAddr2 = element.InnerText;
                            splitStrings = bdAddr2.Split('x');
                            BDAddr2 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList bdAddr3Tag = xmlFile.GetElementsByTagName("BDAddr3");
                        foreach (XmlNode element in bdAddr3Tag)
                        {
                            string bdAddr3 = element.InnerText;
                            splitStrings = bdAddr3.Split('x');
                            BDAddr3 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList bdAddr4Tag = xmlFile.GetElementsByTagName("BDAddr4");
                        foreach (XmlNode element in bdAddr4Tag)
                        {
                            string bdAddr4 = element.InnerText;
                            splitStrings = bdAddr4.Split('x');
                            BDAddr4 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList bdAddr5Tag = xmlFile.GetElementsByTagName("BDAddr5");
                        foreach (XmlNode element in bdAddr5Tag)
                        {
                            string bdAddr5 = element.InnerText;
                            splitStrings = bdAddr5.Split('x');
                            BDAddr5 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList bdAddr6Tag = xmlFile.GetElementsByTagName("BDAddr6");
                        foreach (XmlNode element in bdAddr6Tag)
                        {
                            string bdAddr6 = element.InnerText;
                            splitStrings = bdAddr6.Split('x');
                            BDAddr6 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }
                        using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Create))
                        {
                            // The bytes are written in a fixed order: Version, Length, then
                            // BDAddr1 to BDAddr6, with no check that Length equals 6.
                            output.WriteByte(VersionNumber);
                            output.WriteByte(MACLength);
                            output.WriteByte(BDAddr1);
                            output.WriteByte(BDAddr2);
                            output.WriteByte(BDAddr3);
                            output.WriteByte(BDAddr4);
                            output.WriteByte(BDAddr5);
                            output.WriteByte(BDAddr6);
                        }
                        return true;
                    }
                    else
                    {
                        // Returns false with only a status message, and no output file is written.
                        UpdateStatus("The MAC xml file does not exist\r\n");
                        return false;
                    }
                }
                else if (input.Equals(MAC_input_type.MANUAL_ENTRY))
                {
                    // Shows a modal dialog. The entered text is read back from the form's sXMEIX
                    // member.
                    ManualEnter manual = new ManualEnter();
                    manual.Text = "Program MAC";
                    manual.label1.Text = "Please enter BlueTooth MAC Address to be programmed\n";

                    // The length byte is always 6 in this branch, whatever the user types.
                    string MACLength1 = "6";                  //Static for Bluetooth
                    // An empty Version becomes 1, and a value above 255 or non-numeric makes
                    // Byte.Parse throw.
                    if (Version.Length == 0)
                    {
                        Version = "1";
                    }

                    byte VersionNumber1 = Byte.Parse(Version);
                    byte MACLength2 = Byte.Parse(MACLength1);
                    //Display the MaskedTextBox for the user to enter the 12 MAC address characters.
                    manual.mtbInput.Mask = "AAAAAAAAAAAA";
                    // Blocks until the user closes the dialog, and any result other than OK
                    // cancels the whole test.
                    DialogResult result = manual.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The Bluetooth_MAC_Xml parameter is reused here to hold the typed MAC
                        // text.
                        Bluetooth_MAC_Xml = manual.sXMEIX;
                    }
                    else
                    {
                        UpdateStatus("MAC entry was cancelled\r\n");
                        return false;
                    }

                    byte[] MACAddress = new byte[6];
                    int length = Bluetooth_MAC_Xml.Length / 2;
                    int p = 0;
                    // Each pair of characters becomes one hex byte, so "001A2B3C4D5E" gives 00 1A
                    // 2B 3C 4D 5E. An odd length, more than 12 characters or non-hex characters
                    // throw, and fewer than 12 characters leave the trailing bytes 0.
                    for (int i = 0; i < Bluetooth_MAC_Xml.Length; i += 2)
                    {
                        MACAddress[p] = Byte.Parse(Bluetooth_MAC_Xml[i].ToString() + Bluetooth_MAC_Xml[i + 1].ToString(), NumberStyles.AllowHexSpecifier);
                        p++;
                    }

                    // Writes the same 8-byte layout as the XML branch, with the fixed length 6.
                    using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Create))
                    {
                        output.WriteByte(VersionNumber1);
                        output.WriteByte(MACLength2);
                        foreach (byte temp in MACAddress)
                        {
                            output.WriteByte(temp);
                        }
                    }
                    return true;
                }

                else   //INPUT_PARAMETER
                {
                    // Works like the manual branch, but the MAC comes from BT_MAC_Address and no
                    // dialog is shown.
                    string MACLength1 = "6";   //Static for Bluetooth
                    if (Version.Length == 0)
                    {
                        Version = "1";
                    }

                    byte VersionNumber1 = Byte.Parse(Version);
                    byte MACLength2 = Byte.Parse(MACLength1);

                    byte[] MACAddress = new byte[6];
                    int length = BT_MAC_Address.Length / 2;
                    int p = 0;
                    // Converts the string in two-character steps, so "A0B1C2D3E4F5" gives A0 B1 C2
                    // D3 E4 F5. The same length and character rules as the manual branch apply.
                    for (int i = 0; i < BT_MAC_Address.Length; i += 2)
                    {
                        MACAddress[p] = Byte.Parse(BT_MAC_Address[i].ToString() + BT_MAC_Address[i + 1].ToString(), NumberStyles.AllowHexSpecifier);
                        p++;
                    }

                    using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Create))
                    {
                        output.WriteByte(VersionNumber1);
                        output.WriteByte(MACLength2);

                        foreach (byte temp in MACAddress)
                        {
                            output.WriteByte(temp);
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
                return false;
            }


        }

         /// <summary>
         /// Builds a 27-byte local file: version, length and count, then four 6-byte MACs in the
         /// order Station, SoftAP, P2PClient, P2PGo. WLAN_MAC_Xml is used for XML input and as the
         /// text holder for manual input, and the four address strings are used only for parameter
         /// input.
         /// </summary>
         public bool Process_WLAN_MAC(MAC_input_type Mac_Input, String WLAN_MAC_Xml, String Version,  String Provisioning_FileName, String Station_MAC_Address, String SoftAP_MAC_Address, String P2PClient_MAC_Address, String P2PGo_MAC_Address)
        {
            String BINARY_IMAGE_FOLDER_PATH;
            string[] splitStrings;
            byte VersionNumber, NumberOfMAC,  WLANStation1, WLANStation2, WLANStation3, WLANStation4, WLANStation5, WLANStation6;
            byte  WLANPeertoPeerClient1, WLANPeertoPeerClient2, WLANPeertoPeerClient3, WLANPeertoPeerClient4, WLANPeertoPeerClient5, WLANPeertoPeerClient6, WLANPeertoPeerGo1;
            byte WLANPeertoPeerGo2, WLANPeertoPeerGo3, WLANPeertoPeerGo4, WLANPeertoPeerGo5, WLANPeertoPeerGo6, MACLength, WLANSoftAP1, WLANSoftAP2, WLANSoftAP3, WLANSoftAP4, WLANSoftAP5, WLANSoftAP6;
            try
            {
                GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out BINARY_IMAGE_FOLDER_PATH);
                // The output file is resolved under the image folder the same way as in the
                // Bluetooth variant.
                Provisioning_FileName = Path.Combine(BINARY_IMAGE_FOLDER_PATH, Provisioning_FileName);
                if (Mac_Input.Equals(MAC_input_type.XML_FILE))
                {
                    WLAN_MAC_Xml = Path.Combine(BINARY_IMAGE_FOLDER_PATH, WLAN_MAC_Xml);
                    if ((File.Exists(WLAN_MAC_Xml)))
                    {
                        splitStrings = null;
                        // All bytes start at zero, so any element missing from the XML is written
                        // as 0.
                        MACLength = 0x00;
                        WLANStation1 = WLANStation2 = WLANStation3 = WLANStation4 = WLANStation5 = WLANStation6 = 0x00;
                        WLANSoftAP1 = WLANSoftAP2 = WLANSoftAP3 = WLANSoftAP4 = WLANSoftAP5 = WLANSoftAP6 = 0x00;
                        WLANPeertoPeerClient1 = WLANPeertoPeerClient2 = WLANPeertoPeerClient3 = WLANPeertoPeerClient4 = WLANPeertoPeerClient5 = WLANPeertoPeerClient6 = 0x00;
                        WLANPeertoPeerGo1 = WLANPeertoPeerGo2 = WLANPeertoPeerGo3 = WLANPeertoPeerGo4 = WLANPeertoPeerGo5 = WLANPeertoPeerGo6 = 0x00;
                        VersionNumber = NumberOfMAC = 0x00;

                        XmlDocument xmlFile = new XmlDocument();
                        xmlFile.Load(WLAN_MAC_Xml);

                        XmlNodeList versionNumberTag = xmlFile.GetElementsByTagName("Version");
                        foreach (XmlNode element in versionNumberTag)
                        {
                            VersionNumber = byte.Parse(element.InnerText);
                        }
                        XmlNodeList macLengthTag = xmlFile.GetElementsByTagName("Length");
                        foreach (XmlNode element in macLengthTag)
                        {
                            MACLength = byte.Parse(element.InnerText);
                        }
                        // NumberOfMAC is written exactly as read and is not compared with the four
                        // address groups, which are always written.
                        XmlNodeList macNumberTag = xmlFile.GetElementsByTagName("NumberOfMAC");
                        foreach (XmlNode element in macNumberTag)
                        {
                            NumberOfMAC = byte.Parse(element.InnerText);
                        }

                        // The Station bytes come from MACAddr1_Station to MACAddr6_Station, each
                        // as "0x" plus hex. The last matching element wins.
                        XmlNodeList wlanStation1Tag = xmlFile.GetElementsByTagName("MACAddr1_Station");
                        foreach (XmlNode element in wlanStation1Tag)
                        {
                            string wlanStation1 = element.InnerText;
                            splitStrings = wlanStation1.Split('x');
                            WLANStation1 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanStation2Tag = xmlFile.GetElementsByTagName("MACAddr2_Station");
                        foreach (XmlNode element in wlanStation2Tag)
                        {
                            string wlanStation2 = element.InnerText;
                            splitStrings = wlanStation2.Split('x');
                            WLANStation2 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanStation3Tag = xmlFile.GetElementsByTagName("MACAddr3_Station");
                        foreach (XmlNode element in wlanStation3Tag)
                        {
                            string wlanStation3 = element.InnerText;
                            splitStrings = wlanStation3.Split('x');
                            WLANStation3 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanStation4Tag = xmlFile.GetElementsByTagName("MACAddr4_Station");
                        foreach (XmlNode element in wlanStation4Tag)
                        {
                            string wlanStation4 = element.InnerText;
                            splitStrings = wlanStation4.Split('x');
                            WLANStation4 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanStation5Tag = xmlFile.GetElementsByTagName("MACAddr5_Station");
                        foreach (XmlNode element in wlanStation5Tag)
                        {
                            string wlanStation5 = element.InnerText;
                            splitStrings = wlanStation5.Split('x');
                            WLANStation5 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanStation6Tag = xmlFile.GetElementsByTagName("MACAddr6_Station");
                        foreach (XmlNode element in wlanStation6Tag)
                        {
                            string wlanStation6 = element.InnerText;
                            splitStrings = wlanStation6.Split('x');
                            WLANStation6 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }



                        // The SoftAP group is parsed the same way from MACAddr1_SoftAP to
                        // MACAddr6_SoftAP.
                        XmlNodeList wlanSoftAP1Tag = xmlFile.GetElementsByTagName("MACAddr1_SoftAP");
                        foreach (XmlNode element in wlanSoftAP1Tag)
                        {
                            string wlanSoftAP1 = element.InnerText;
                            splitStrings = wlanSoftAP1.Split('x');
                            WLANSoftAP1 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanSoftAP2Tag = xmlFile.GetElementsByTagName("MACAddr2_SoftAP");
                        foreach (XmlNode element in wlanSoftAP2Tag)
                        {
                            string wlanSoftAP2 = element.InnerText;
                            splitStrings = wlanSoftAP2.Split('x');
                            WLANSoftAP2 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanSoftAP3Tag = xmlFile.GetElementsByTagName("MACAddr3_SoftAP");
                        foreach (XmlNode element in wlanSoftAP3Tag)
                        {
                            string wlanSoftAP3 = element.InnerText;
                            splitStrings = wlanSoftAP3.Split('x');
                            WLANSoftAP3 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanSoftAP4Tag = xmlFile.GetElementsByTagName("MACAddr4_SoftAP");
                        foreach (XmlNode element in wlanSoftAP4Tag)
                        {
                            string wlanSoftAP4 = element.InnerText;
                            splitStrings = wlanSoftAP4.Split('x');
                            WLANSoftAP4 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanSoftAP5Tag = xmlFile.GetElementsByTagName("MACAddr5_SoftAP");
                        foreach (XmlNode element in wlanSoftAP5Tag)
                        {
                            string wlanSoftAP5 = element.InnerText;
                            splitStrings = wlanSoftAP5.Split('x');
                            WLANSoftAP5 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanSoftAP6Tag = xmlFile.GetElementsByTagName("MACAddr6_SoftAP");
                        foreach (XmlNode element in wlanSoftAP6Tag)
                        {
                            string wlanSoftAP6 = element.InnerText;
                            splitStrings = wlanSoftAP6.Split('x');
                            WLANSoftAP6 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        // The P2PClient group is parsed the same way from MACAddr1_P2PClient to
                        // MACAddr6_P2PClient.
                        XmlNodeList wlanP2P_Client_1Tag = xmlFile.GetElementsByTagName("MACAddr1_P2PClient");
                        foreach (XmlNode element in wlanP2P_Client_1Tag)
                        {
                            string wlanP2P_Client_1 = element.InnerText;
                            splitStrings = wlanP2P_Client_1.Split('x');
                            WLANPeertoPeerClient1 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Client_2Tag = xmlFile.GetElementsByTagName("MACAddr2_P2PClient");
                        foreach (XmlNode element in wlanP2P_Client_2Tag)
                        {
                            string wlanP2P_Client_2 = element.InnerText;
                            splitStrings = wlanP2P_Client_2.Split('x');
                            WLANPeertoPeerClient2 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Client_3Tag = xmlFile.GetElementsByTagName("MACAddr3_P2PClient");
                        foreach (XmlNode element in wlanP2P_Client_3Tag)
                        {
                            string wlanP2P_Client_3 = element.InnerText;
                            splitStrings = wlanP2P_Client_3.Split('x');
                            WLANPeertoPeerClient3 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Client_4Tag = xmlFile.GetElementsByTagName("MACAddr4_P2PClient");
                        foreach (XmlNode element in wlanP2P_Client_4Tag)
                        {
                            string wlanP2P_Client_4 = element.InnerText;
                            splitStrings = wlanP2P_Client_4.Split('x');
                            WLANPeertoPeerClient4 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Client_5Tag = xmlFile.GetElementsByTagName("MACAddr5_P2PClient");
                        foreach (XmlNode element in wlanP2P_Client_5Tag)
                        {
                            string wlanP2P_Client_5 = element.InnerText;
                            splitStrings = wlanP2P_Client_5.Split('x');
                            WLANPeertoPeerClient5 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Client_6Tag = xmlFile.GetElementsByTagName("MACAddr6_P2PClient");
                        foreach (XmlNode element in wlanP2P_Client_6Tag)
                        {
                            string wlanP2P_Client_6 = element.InnerText;
                            splitStrings = wlanP2P_Client_6.Split('x');
                            WLANPeertoPeerClient6 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        // The P2PGo group is parsed the same way from MACAddr1_P2PGo to
                        // MACAddr6_P2PGo.
                        XmlNodeList wlanP2P_Go_1Tag = xmlFile.GetElementsByTagName("MACAddr1_P2PGo");
                        foreach (XmlNode element in wlanP2P_Go_1Tag)
                        {
                            string wlanP2P_GO_1 = element.InnerText;
                            splitStrings = wlanP2P_GO_1.Split('x');
                            WLANPeertoPeerGo1 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Go_2Tag = xmlFile.GetElementsByTagName("MACAddr2_P2PGo");
                        foreach (XmlNode element in wlanP2P_Go_2Tag)
                        {
                            string wlanP2P_GO_2 = element.InnerText;
                            splitStrings = wlanP2P_GO_2.Split('x');
                            WLANPeertoPeerGo2 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Go_3Tag = xmlFile.GetElementsByTagName("MACAddr3_P2PGo");
                        foreach (XmlNode element in wlanP2P_Go_3Tag)
                        {
                            string wlanP2P_GO_3 = element.InnerText;
                            splitStrings = wlanP2P_GO_3.Split('x');
                            WLANPeertoPeerGo3 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Go_4Tag = xmlFile.GetElementsByTagName("MACAddr4_P2PGo");
                        foreach (XmlNode element in wlanP2P_Go_4Tag)
                        {
                            string wlanP2P_GO_4 = element.InnerText;
                            splitStrings = wlanP2P_GO_4.Split('x');
                            WLANPeertoPeerGo4 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Go_5Tag = xmlFile.GetElementsByTagName("MACAddr5_P2PGo");
                        foreach (XmlNode element in wlanP2P_Go_5Tag)
                        {
                            string wlanP2P_GO_5 = element.InnerText;
                            splitStrings = wlanP2P_GO_5.Split('x');
                            WLANPeertoPeerGo5 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }

                        XmlNodeList wlanP2P_Go_6Tag = xmlFile.GetElementsByTagName("MACAddr6_P2PGo");
                        foreach (XmlNode element in wlanP2P_Go_6Tag)
                        {
                            string wlanP2P_GO_6 = element.InnerText;
                            splitStrings = wlanP2P_GO_6.Split('x');
                            WLANPeertoPeerGo6 = byte.Parse(splitStrings[1], NumberStyles.AllowHexSpecifier);
                        }




                        // Writes 3 header bytes and then 24 address bytes in group order, so the
                        // file is 27 bytes long.
                        using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Create))
                        {
                            output.WriteByte(VersionNumber);
                            output.WriteByte(MACLength);
                            output.WriteByte(NumberOfMAC);

                            output.WriteByte(WLANStation1);
                            output.WriteByte(WLANStation2);
                            output.WriteByte(WLANStation3);
                            output.WriteByte(WLANStation4);
                            output.WriteByte(WLANStation5);
                            output.WriteByte(WLANStation6);

                            output.WriteByte(WLANSoftAP1);
                            output.WriteByte(WLANSoftAP2);
                            output.WriteByte(WLANSoftAP3);
                            output.WriteByte(WLANSoftAP4);
                            output.WriteByte(WLANSoftAP5);
                            output.WriteByte(WLANSoftAP6);

                            output.WriteByte(WLANPeertoPeerClient1);
                            output.WriteByte(WLANPeertoPeerClient2);
                            output.WriteByte(WLANPeertoPeerClient3);
                            output.WriteByte(WLANPeertoPeerClient4);
                            output.WriteByte(WLANPeertoPeerClient5);
                            output.WriteByte(WLANPeertoPeerClient6);

                            output.WriteByte(WLANPeertoPeerGo1);
                            output.WriteByte(WLANPeertoPeerGo2);
                            output.WriteByte(WLANPeertoPeerGo3);
                            output.WriteByte(WLANPeertoPeerGo4);
                            output.WriteByte(WLANPeertoPeerGo5);
                            output.WriteByte(WLANPeertoPeerGo6);

                        }
                        return true;
                    }
                    else
                    {
                        // A missing XML file returns false without a status message.
                        return false;
                    }

                }
                else if (Mac_Input.Equals(MAC_input_type.MANUAL_ENTRY))
                {
                    // The variable threeMACAddress holds 4 and sets both the number of dialogs and
                    // the count byte.
                    int threeMACAddress = 4;
                    // The length byte is fixed at 25 in this branch, and the typed input does not
                    // change it.
                    string MACLength1 = "25";   //Static for WLAN
                    if (Version.Length == 0)
                    {
                        Version = "1";
                    }

                    byte VersionNumber1 = Byte.Parse(Version);
                    byte MACLength2 = Byte.Parse(MACLength1);
                    byte NumberOfMAC1 = (byte)threeMACAddress;
                    for (int i = 0; i < threeMACAddress; i++)
                    {
                        ManualEnter manual = new ManualEnter();
                        manual.Text = "Program MAC";
                        // The loop index picks the dialog label, so the four addresses are
                        // requested in file order.
                        switch (i)
                        {
                            case 0:
                                manual.label1.Text = "Please enter WLAN Station MAC Address to be programmed\n";
                                break;
                            case 1:
                                manual.label1.Text = "Please enter WLAN SoftAP MAC Address to be programmed\n";
                                break;
                            case 2:
                                manual.label1.Text = "Please enter WLAN P2PClient MAC Address to be programmed\n";
                                break;
                            case 3:
                                manual.label1.Text = "Please enter WLAN P2PGo MAC Address to be programmed\n";
                                break;
                        }

                        //Display the MaskedTextBox for the user to enter the 12 MAC address characters.
                        manual.mtbInput.Mask = "AAAAAAAAAAAA";
                        // Cancelling any dialog stops the test, and any file already written by
                        // earlier rounds stays on disk.
                        DialogResult result = manual.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            WLAN_MAC_Xml = manual.sXMEIX;
                        }
                        else
                        {
                            UpdateStatus("MAC entry was cancelled\r\n");
                            return false;
                        }

                        byte[] MACAddress = new byte[6];
                        int length = WLAN_MAC_Xml.Length / 2;
                        int p = 0;
                        // Converts the typed text two characters at a time into the 6-byte buffer,
                        // with the same rules as the Bluetooth conversion.
                        for (int j = 0; j < WLAN_MAC_Xml.Length; j += 2)
                        {
                            MACAddress[p] = Byte.Parse(WLAN_MAC_Xml[j].ToString() + WLAN_MAC_Xml[j + 1].ToString(), NumberStyles.AllowHexSpecifier);
                            p++;
                        }

                        // The first round recreates the file with the three header bytes and the
                        // Station MAC.
                        if (i == 0)
                        {
                            using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Create))
                            {
                                output.WriteByte(VersionNumber1);
                                output.WriteByte(MACLength2);
                                output.WriteByte(NumberOfMAC1);

                                foreach (byte temp in MACAddress)
                                {
                                    output.WriteByte(temp);
                                }
                            }
                        }
                        // Later rounds append 6 bytes each, so after four rounds the file holds 3
                        // + 24 = 27 bytes.
                        if (i > 0)
                        {
                            using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Append))
                            {
                                foreach (byte temp in MACAddress)
                                {
                                    output.WriteByte(temp);
                                }
                            }
                        }
                    }
                    return true;
                }
                else   //INPUT_PARAMETER
                {
                    string MACLength1 = "25";   //Static for WLAN
                    if (Version.Length == 0)
                    {
                        Version = "1";
                    }

                    byte VersionNumber1 = Byte.Parse(Version);
                    byte MACLength2 = Byte.Parse(MACLength1);
                    // The count byte is fixed at 4, matching the four address strings written
                    // below.
                    byte NumberOfMAC1 = (byte) 4;


                        // One 6-byte buffer is reused for all four addresses. Each group
                        // overwrites it, and a short string leaves bytes from the previous group
                        // in the unused positions.
                        byte[] MACAddress = new byte[6];
                        int length = WLAN_MAC_Xml.Length / 2;
                        int p = 0;
                        // The Station string goes first and creates the file with the header.
                        for (int j = 0; j < Station_MAC_Address.Length; j += 2)
                        {
                            MACAddress[p] = Byte.Parse(Station_MAC_Address[j].ToString() + Station_MAC_Address[j + 1].ToString(), NumberStyles.AllowHexSpecifier);
                            p++;
                        }
                        using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Create))
                        {
                            output.WriteByte(VersionNumber1);
                            output.WriteByte(MACLength2);
                            output.WriteByte(NumberOfMAC1);

                            foreach (byte temp in MACAddress)
                            {
                                output.WriteByte(temp);
                            }
                        }

                        // The index must go back to 0 before each group, or the next write would
                        // land at index 6 and throw.
                        p = 0;
                        for (int j = 0; j < SoftAP_MAC_Address.Length; j += 2)
                        {
                            MACAddress[p] = Byte.Parse(SoftAP_MAC_Address[j].ToString() + SoftAP_MAC_Address[j + 1].ToString(), NumberStyles.AllowHexSpecifier);
                            p++;
                        }
                        // SoftAP bytes are appended after the Station bytes.
                        using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Append))
                        {
                            foreach (byte temp in MACAddress)
                            {
                                output.WriteByte(temp);
                            }
                        }

                        p = 0;
                        for (int j = 0; j < P2PClient_MAC_Address.Length; j += 2)
                        {
                            MACAddress[p] = Byte.Parse(P2PClient_MAC_Address[j].ToString() + P2PClient_MAC_Address[j + 1].ToString(), NumberStyles.AllowHexSpecifier);
                            p++;
                        }
                        // P2PClient bytes are appended third.
                        using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Append))
                        {
                            foreach (byte temp in MACAddress)
                            {
                                output.WriteByte(temp);
                            }
                        }

                        p = 0;
                        for (int j = 0; j < P2PGo_MAC_Address.Length; j += 2)
                        {
                            MACAddress[p] = Byte.Parse(P2PGo_MAC_Address[j].ToString() + P2PGo_MAC_Address[j + 1].ToString(), NumberStyles.AllowHexSpecifier);
                            p++;
                        }
                        // P2PGo bytes are appended last, which completes the 27-byte file.
                        using (FileStream output = new FileStream(Provisioning_FileName, FileMode.Append))
                        {
                            foreach (byte temp in MACAddress)
                            {
                                output.WriteByte(temp);
                            }
                        }

                    return true;
                }
            }
            catch (System.Exception e)
            {
                // Parse, XML and file exceptions from any branch are logged and reported as false.
                UpdateStatus(e.Message);
                return false;
            }
        }
    }
}
