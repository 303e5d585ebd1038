using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Resources;
using System.Diagnostics;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

//added sequencer_log to log  files with commands sent to the CMcore and the responses from ClaraResponse
namespace Sequencer
{
    public class Sequencer
    {
        private const int NUM_BYTES_CHIP_ID = 6;
        private const int START_IDX_CHIP_ID_IN_FD_RECORD = 74;
        private const int CVDAK_INDICATOR_BYTE_IDX = 1;
        private const int SIGNING_KEY_TYPE_BYTE_IDX = 117;
        private const int FMAC_NAMING_CONVENTION_BLOCKS = 8;
        private const int FMAC_BLOCK_CVDAK_IDX = 1;
        private const int FMAC_BLOCK_SIGNING_KEY_TYPE_IDX = 2;
        private const int EXPECTED_TOTAL_SIZE_FD_RECORD = 120;

        private bool skipHwTest;

        private string usb_port_number = "";
        private string qsahara_location = "";
        private string fm_programmer_name = "";
        private string fm_programmer_location = "";
        private string fh_loader_location = "";
        private string fh_loader_args = "";
        private string sequencer_log_file = "";

        public void FmLog(string logMessage)
        {
            // An empty log path turns logging off. Each message opens, appends to and closes the
            // file.
            if (sequencer_log_file == "")
            {
                return;
            }
            using (StreamWriter w = File.AppendText(sequencer_log_file))
            {
                w.WriteLine("{0}:{1}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff"), logMessage);
                w.Close();
            }
            return;
        }

        private bool CMcoreCmd(string injson, out string resp)
        {
            FmLog("CMcoreCmd():" + injson);

            string out_resp = "";
            // The base64 command sits inside the DataBlob attribute. Base64 characters need no XML
            // escaping.
            string pre_cmd_sendxml = "<?xml version=\"1.0\" ?>\n<data>\n<FMInputSequence DataBlob=\"";
            string post_cmd_sendxml = "\" />\n</data>";

            //String to byte
            byte[] injson_b = System.Text.ASCIIEncoding.ASCII.GetBytes(injson);

            //byte to base64 
            string base64inputcmdjson = System.Convert.ToBase64String(injson_b);
            string temp_cmcmdfilename = System.IO.Path.GetTempPath();
            // Every command reuses the same temp file name, cmcmd.xml. Each call overwrites it, so
            // commands must run one at a time.
            string cmcmd_xml = temp_cmcmdfilename + "cmcmd.xml";

            //base64 to cmcmd xml
            using (StreamWriter writer = new StreamWriter(cmcmd_xml))
            {
                //initial lines of xml
                writer.Write(pre_cmd_sendxml);
                //json_cmd_to_cm
                writer.Write(base64inputcmdjson);
                //end is 
                writer.WriteLine(post_cmd_sendxml);
                writer.Close();
            }
            {

                //xml to ClaraRespponse

                string arguments = "--sendxml=" + cmcmd_xml + " --verbose --dontsorttags --port=" + usb_port_number + " " + fh_loader_args;
                string response_from_fh_loader = Exec_Cmd_Get_Console_output(fh_loader_location, arguments);

                FmLog("fh_loader returns;");
                FmLog(response_from_fh_loader);

                //ClaraResponse to base64
                int indexOfStart = response_from_fh_loader.IndexOf(("CRI_JSON_MESSAGE"));
                // Without the tag, resp carries the whole fh_loader output, so the failure can be
                // diagnosed from the error text alone.
                if (indexOfStart < 0)
                {
                    resp = "FAILed to find CRI_JSON_MESSAGE in fh_loader output;" + response_from_fh_loader;
                    return false;
                }
                string response_cmcore_b64 = response_from_fh_loader.Substring(indexOfStart);

                string tag = "CRI_JSON_MESSAGE:";
                indexOfStart = tag.Length;
                //find \r in the remaining string, index is relative to indexOfStart
                int indexOfEnd = response_cmcore_b64.IndexOf('\r');
                string substr = response_cmcore_b64.Substring(indexOfStart, (indexOfEnd - indexOfStart));

                //base64 to string
                byte[] base64EncodedBytes = System.Convert.FromBase64String(substr);
                string response = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);

                FmLog("Target response;");
                FmLog(response);
                out_resp = response;
                resp = response;
                return true;
            }
        }
        private string Exec_Cmd_Get_Console_output(string exe_location, string args)
        {
            string response_from_exe = "";
            try
            {

                FmLog("/*********************************");
                FmLog(" Exec_Cmd_Get_Console_output()");
                FmLog(" **********************************/");
                FmLog(" execution command: " + exe_location + " " + args);

                // The tools run with the folder of the entry assembly as their working directory.
                string theExeloc = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                if (!(Directory.Exists(theExeloc)))
                {
                    Directory.CreateDirectory(theExeloc);
                }

                Process myProcess = new Process();
                myProcess.StartInfo.WorkingDirectory = theExeloc;
                myProcess.StartInfo.FileName = exe_location;
                myProcess.StartInfo.Arguments = args;
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.RedirectStandardOutput = true;
                myProcess.Start();

                StreamReader sReader = myProcess.StandardOutput;
                // Standard output is read to the end before WaitForExit. Waiting first could block
                // on a full output pipe.
                response_from_exe = sReader.ReadToEnd();

                myProcess.WaitForExit();
                myProcess.Close();
            }
            catch (Exception e)
            {
                FmLog("FAILED: " + e.ToString());
                return "FAILED: " + e.ToString();
            }
            FmLog(response_from_exe);
            return response_from_exe;
        }

        //
        // input
        //    p_usb_port_number - port number like "1"
        //    p_qsahara_exe - location for qsahara folder, default is "C:\Program Files\Talvavan\QPST\bin\QSaharaServer.exe"
        //    p_fm_programmer_name - mbn file of FM programmer, currently it's "prog_emmc_firehose_Ch_DDR_OEMSIGNED.mbn"
        //    p_fm_programmer_location - folder containing mbn file and file containing FD Record
        //    p_fh_loader_location - fh_loader location like @"C:\Program Files\Talvavan\QPST\bin\fh_loader.exe"
        //    p_fh_loader_args - fh_loader args and additional arguments like "--baudrate=53110 --dontsorttags --noprompt --showpercentagecomplete --port="
        //
        public bool SetDeviceConfiguration(string p_usb_port_number, string p_qsahara_location, string p_fm_programmer_name, string p_fm_programmer_location,
            string p_fh_loader_location, string p_fh_loader_args, string p_sequencer_log_file, string p_skipHwTest, out string error)
        {
            try
            {
                // The log file is set first, so the lines below are already logged even if a check
                // later fails.
                sequencer_log_file = p_sequencer_log_file;
                FmLog("/**********************************");
                FmLog(" FM_Set_CM_Configuration()");
                FmLog(" **********************************/");
                FmLog(" configuration command lines: " +
                    p_usb_port_number + "," +
                    p_qsahara_location + "," +
                    p_fm_programmer_name + "," +
                    p_fm_programmer_location + "," +
                    p_fh_loader_location + "," +
                    p_fh_loader_args + "," +
                    p_sequencer_log_file + "," +
                    p_skipHwTest
                    );

                usb_port_number = p_usb_port_number;
                qsahara_location = p_qsahara_location;
                fm_programmer_name = p_fm_programmer_name;
                fm_programmer_location = p_fm_programmer_location;
                fh_loader_location = p_fh_loader_location;
                fh_loader_args = p_fh_loader_args;

                if (!File.Exists(qsahara_location))
                {
                    error = "Error accessing qsahara file:" + qsahara_location;
                    return false;
                }
                if (!File.Exists(fh_loader_location))
                {
                    error = "Error accessing fh_loader file:" + fh_loader_location;
                    return false;
                }
                // The folder and name are joined with no separator, so fm_programmer_location must
                // end with a path separator.
                if (!File.Exists(fm_programmer_location + fm_programmer_name))
                {
                    error = "Error accessing fm_programmer file:" + fm_programmer_location + fm_programmer_name;
                    return false;
                }

                // Only "1" turns on hardware skipping. Any other value leaves the earlier setting
                // as is, and nothing here sets it back to false.
                if (p_skipHwTest == "1")
                {
                    skipHwTest = true;
                }

                error = "";
                return true;
            }
            catch (Exception e)
            {
                error = e.ToString();
                return false;
            }
        }

        //
        // input
        //  qsahara_location - location for qsahara folder, default is "C:\Program Files\Talvavan\QPST\bin\QSaharaServer.exe"
        //  usb_port_number - port number
        //  fm_programmer_name - name of FM programmer file like "prog_emmc_firehose_9206_ddr.mbn"
        //  fm_programmer_location - directory location to FM programmer file
        //
        // output: 
        //  bool / if works for not

        public bool Load_FM_Programmer(out string error)

        {
            //skipping loading programmer for testing purpose
            if (skipHwTest)
            {
                error = "";
                return true;
            }

            string cmd_output_console = "";
            try
            {

                FmLog("/**********************************");
                FmLog("Load_FM_Programmer()");
                FmLog("**********************************/");

                //Qsahara command line for loading fm programmer
                string load_programmer_args = "-s 13:" + fm_programmer_name +
                                " -b " + fm_programmer_location +
                                " -p " + usb_port_number;


                //Excute Qsahara and get console output
                cmd_output_console = Exec_Cmd_Get_Console_output(qsahara_location, load_programmer_args);

                // Success is judged only by the absence of "ERROR" or "FAILED" in the console
                // text, never by the exit code.
                if (cmd_output_console.Contains("ERROR") || cmd_output_console.Contains("FAILED"))
                {
                    error = (cmd_output_console);
                    FmLog(error);
                    return false;
                }

                error = "";
                return true;

            }
            catch (Exception e)
            {
                error = cmd_output_console + e.ToString();
                FmLog(error);
                return false;
            }
        }

        //
        // desc
        //  determine whether this device is already provisioned
        //
        // output
        //  isProvisioned - if 1, this device is already provisioned
        //  error
        //      any errors
        //
        public bool FM_Is_Device_Provisioned(out int lifecycleBits, out string error)
        {
            // Returns false whenever the region cannot be read, and error then says why.
            // lifecycleBits is 0 in that case.
            bool isProvisioned = false;

            // default out variable if the function fails
            error = "";
            lifecycleBits = 0;

            FmLog("/**********************************");
            FmLog(" FM_Is_Device_Provisioned()");
            FmLog(" **********************************/");

            string region_value;
            // When the region read fails, this method returns false with error set. The caller
            // only looks at the bool, so a failed read is treated the same as "not provisioned".
            if (!(FM_Region_Value_Read(out region_value, out error)))
            {
                FmLog("Error while running FM_Region_Value_Read");
                FmLog(error);
                return isProvisioned;
            }
            // The first two hex characters of the region value form the lifecycle byte. For
            // example "4A..." gives 4<<4 | 10 = 0x4A = 74. The sample value used when skipping
            // hardware starts with "00", so it gives 0 and the device reads as not provisioned.
            int msn = Decode_char_nibble(region_value[0]);
            int lsn = Decode_char_nibble(region_value[1]);
            lifecycleBits = (msn << 4 | lsn);

            // Any nonzero lifecycle byte counts as provisioned.
            if (lifecycleBits != 0)
            {
                isProvisioned = true;
            }

            return isProvisioned;
        }

        //
        // input
        //  qsahara_exe_location - qsahara folder location (e.g. "") this can be default to C:\Program Files\Talvavan\QPST\bin\QSaharaServer.exe
        //  usb_port_number - port number (e.g. "") 
        //  fm_programmer_name - name of FM programmer file like "prog_emmc_firehose_9206_ddr.mbn" (e.g. "")
        //  fm_programmer_location - directory location to FM programmer file (e.g. "")
        //  fh_loader_location - CMcore location (e.g. "")
        //  fh_loader_args - args and additional arguments (e.g. "")
        //
        //  OUTPUT
        //  value: - FM Region data
        //  error: any errors
        //
        public bool FM_Region_Value_Read(out string value, out string error)
        {
            string response_from_fh_loader = "";
            try
            {
                FmLog("/**********************************");
                FmLog(" FM_Region_Value_Read()");
                FmLog(" **********************************/");

                // if skipping hardware testing, return a sample region value
                if (skipHwTest)
                {
                    value = "00000000000000000000004000000000000000000000000000000000000000000000088000000000000000000000000000000000000000000000000000000000";
                    error = "";
                    return true;
                }

                /////////////////////////////////////////////////////////////////////
                // Create the xml to read FM Region, located in this directory path:
                //      /local/mnt/workspace/CRMBuilds/BOOT.MXF.2.0.c2-XXXXX-XXXXXXXX
                // 
                // we're doing this because fh_loader uses this as the program input
                // and the formatting of the XML has to be specific
                /////////////////////////////////////////////////////////////////////
                string pre_reg_read_sendxml = "<?xml version=\"1.0\" ?>\n<data>\n<FMProvisionedQuery PlainDataBlob=\"CM_READ_FM_REGION\" />\n</data>";

                string temp_cmcmdfilename = System.IO.Path.GetTempPath();
                string cmcmd_xml = temp_cmcmdfilename + "cmcmd.xml";

                using (StreamWriter writer = new StreamWriter(cmcmd_xml))
                {
                    writer.Write(pre_reg_read_sendxml);
                }

                ///////////////////////////////////////////////////////////////////////////////
                // execute nastored command and output as xml to fh_loader
                ///////////////////////////////////////////////////////////////////////////////

                string arguments = "--sendxml=" + cmcmd_xml + " --verbose --dontsorttags --port=" + usb_port_number + " " + fh_loader_args;
                string fh_loader_output = Exec_Cmd_Get_Console_output(fh_loader_location, arguments);

                FmLog("fh_loader returns:");
                FmLog(fh_loader_output);


                ///////////////////////////////////////////////////////////////////////////////
                // Extract just the contents of the FM Region read
                //
                // NOTE: this extraction takes the raw FM Region data and the XML formatters around it
                //       so you need to extract out the region that is the data using the formatters
                //
                //    e.g. original XML tags for the FM Region output
                //          FMProvisionedResponse value=ACK PlainDataBlob='69B4020C82010000000A4100000000000000000000000000000000000000000000'
                ///////////////////////////////////////////////////////////////////////////////
                string output_tag = "FMProvisionedResponse value=ACK PlainDataBlob=";
                int indexOfStart = fh_loader_output.IndexOf(output_tag);
                if (indexOfStart < 0)
                {
                    value = "";
                    error = "FAILed to find " + output_tag + " in fh_loader output;" + fh_loader_output;
                    return false;
                }

                // The value is taken to start 2 characters past the end of the tag and to run up
                // to the next single quote. FM_Read_Device_Info uses the same tag but no extra
                // offset, so the two readers cut the output differently.
                response_from_fh_loader = fh_loader_output.Substring(indexOfStart + output_tag.Length + 2);
                response_from_fh_loader = response_from_fh_loader.Substring(0, response_from_fh_loader.IndexOf('\''));

                value = response_from_fh_loader;
                error = "";
                return true;

            }
            catch (Exception e)
            {
                value = "";
                error = response_from_fh_loader + e.ToString();
                return false;
            }

        }

        // e.g. if nibble (4 bit) is 'f' return 15
        // if nibble is '0', return 0
        private int Decode_char_nibble(char c)
        {
            // Expects one hex digit in either case. Digits map to 0..9 and letters A..F to 10..15.
            // Other characters are not rejected and give values outside 0..15.
            int result;
            if (c <= '9')
            {
                result = c - '0';
            }
            else
            {
                char cUpper = char.ToUpper(c);
                result = cUpper - 'A' + 10;
            }
            return result;
        }

        ///////////////////////////////////////////////////////
        // used to read provisioning messages
        ///////////////////////////////////////////////////////
        /// /// Description
        ///      produces feature descriptor (FD) blobs
        ///
        /// Input
        ///      CMcoreCmd - CMcore command to run
        ///      outputFDLocation - folder location where we want to store FD blobs
        ///
        /// Output
        ///      FD blob stored in 'region_value'
        ///      Error String
        ///
        // Steps to execute in provisioning:
        // 1) Load fw using qsahara
        // 2) Open fh_loader to feed firehose xml for FMProvisionedQuery to obtain FD

        public class Error
        {
            public int cmStatus { get; set; }
            public string cmStatusString { get; set; }
            public int errorState { get; set; }
            public long errorCode { get; set; }
            public string errorString { get; set; }
            public int haltResult { get; set; }
            public int bufferOffset { get; set; }
        }

        public class TargetResp
        {
            public int status { get; set; }
            public string fd { get; set; }
            public Error error { get; set; }
        }

        public class TargetResponse
        {
            public List<TargetResp> responses { get; set; }
        }
        public class ModuleInfo
        {
            public Dictionary<string, string> info { get; set; }
            public string name { get; set; }
            public string version { get; set; }
        }
        public class RootArgs
        {
            public string RSBSigningDate { get; set; }
            public string chip_series { get; set; }
            public string productId { get; set; }
            public string templateName { get; set; }
        }
        public class FmacFormat
        {
            public ModuleInfo moduleInfo { get; set; }
            public RootArgs root_args { get; set; }
        }

        /// <summary>
        /// The order is fixed: the provisioning check first, then the file-name check, then the
        /// target command, then parsing and the file write. Every failure returns false with error
        /// set, and nothing is written unless the status is 0.
        /// </summary>
        public bool FM_Exec_FeatureMangement(string fmacName, string outputFDLocation, out string error)
        {
            bool provisioned;
            int lifeCycleBits;
            string response_resp = "";
            string fmacNameLocation = ""; ;
            string out_fdrecord = "";
            // The device is refused when the FM region lifecycle byte is nonzero. This keeps an
            // activation file from being sent twice.
            provisioned = FM_Is_Device_Provisioned(out lifeCycleBits, out error);
            
            if (provisioned == true)
            {
                error = "Device is already provisioned, will not run FMInputSequence module";
                // console log the error
                System.Console.WriteLine(error);
                FmLog(error);
                return false;   //don't need to go any further.
            }


            // Retrieves the signing key type from the filename of the FMAC
            fmacNameLocation   = System.IO.Path.GetFileName(fmacName);


            // The name is split on '_', with the directory already stripped and the extension
            // still attached. Fewer than FMAC_NAMING_CONVENTION_BLOCKS blocks means the two key
            // characters cannot be found.
            string[] configBlocks = fmacNameLocation.Split('_');

            if (configBlocks.Length < FMAC_NAMING_CONVENTION_BLOCKS)
            {
                error = "FMAC filename does not follow convention, FD Record cannot be generated.";
                System.Console.WriteLine(error);
                return false;
            }
            else
            {
                // Only the eighth '_' block (index 7) is checked, and it must be exactly 3
                // characters. Its characters at index 1 and 2 supply the CVDAK and the key type.
                // Any blocks after the eighth are ignored.
                if (configBlocks[(FMAC_NAMING_CONVENTION_BLOCKS - 1)].Length != 3)
                {
                    error = "FMAC filename does not follow convention, FD Record cannot be generated.";
                    System.Console.WriteLine(error);
                    return false;
                }

                char cvda_key = configBlocks[(FMAC_NAMING_CONVENTION_BLOCKS - 1)][FMAC_BLOCK_CVDAK_IDX];
                char key_type = configBlocks[(FMAC_NAMING_CONVENTION_BLOCKS - 1)][FMAC_BLOCK_SIGNING_KEY_TYPE_IDX];

                ////////////////////////////////////////////
                // run fh_loader and save output to 'response_resp'
                ////////////////////////////////////////////

                try
                {
                    FmLog("/**********************************");
                    FmLog(" FM_Exec_FeatureMangement(): " +  fmacName +  outputFDLocation);
                    FmLog(" **********************************/");

                    //skip this part and output hard coded input if skipping hardware testing

                    if (skipHwTest)
                    {
                        // This canned response uses the same non-JSON hex form as the real target
                        // response, so it goes through the same repair below.
                        response_resp = "{\"responses\":[{\"status\":0x0,\"fd\":0x000000000000000000008000000000000060000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000003f2a6490baa000000000074c496c8d72138bf19c1f301cb6226bad6d279b5c89f31875d196f9124c6e995000001}]}";
                    }
                    else
                    {
                        string ModuleCMDBegin;
                        ModuleCMDBegin = "{\"operations\":[{";

                        //FMAC file name to FMAC Json
                        string FmacName = File.ReadAllText(fmacName);
                        // Newlines are removed before the FMAC JSON is deserialized.
                        FmacName = FmacName.Replace("\n", String.Empty);


                        JavaScriptSerializer jsTest = new JavaScriptSerializer();
                        FmacFormat  Myface = jsTest.Deserialize<FmacFormat>(FmacName);


                        if(Myface != null)
                        {
                            // Each key/value in moduleInfo.info is copied as a string field into
                            // the operation object, followed by a trailing comma. The comma is
                            // followed by the command field.
                            foreach (var item in Myface.moduleInfo.info)
                                {
                                   System.Console.WriteLine("key: {0} value: {1} ", item.Key, item.Value);
                                   ModuleCMDBegin = ModuleCMDBegin + "\"" + item.Key;
                                   ModuleCMDBegin = ModuleCMDBegin + "\":\"" + item.Value;
                                   ModuleCMDBegin = ModuleCMDBegin + "\",";
                                }
                         }

                         // The command always ends with FLEXSKU_FMAC_PROCESS_CMD. The fixed
                         // userData field closes the object, and the text is sent as-is, after the
                         // info pairs.
                         ModuleCMDBegin = ModuleCMDBegin + "\"command\":\"FLEXSKU_FMAC_PROCESS_CMD\"}],\"userData:\":\"abcdefghijklmnop\"";
                    
                        //CMcore command
                        if (!CMcoreCmd(ModuleCMDBegin, out response_resp))
                        {
                            error = response_resp;
                            return false;
                        }
                    }

                    ////////////////////////////////////////////
                    // quickest fix with minor code: remove non-json parts of output
                    ////////////////////////////////////////////

                    string tag_fd = "fd";
                    int idx = response_resp.IndexOf(tag_fd);
                    // The raw response carries the descriptor as a bare hex literal
                    // ("fd":0x0000...01}), which is not valid JSON. idx points at the 'f' inside
                    // "fd", so idx+4 is the first character after the colon. The two characters
                    // removed there are the "0x", and an opening quote goes in their place.
                    response_resp = response_resp.Remove(idx + tag_fd.Length + 2, 2);
                    response_resp = response_resp.Insert(idx + tag_fd.Length + 2, "\"");
                    
                    int end = response_resp.IndexOf('}', idx);
                    // The closing quote goes right before the first '}' after "fd", so the value
                    // becomes a JSON string. For example "fd":0x00AB} becomes "fd":"00AB}". This
                    // relies on fd being the last field of its object.
                    response_resp = response_resp.Insert(end, "\"");

                    ////////////////////////////////////////////
                    // extract output from response 
                    ////////////////////////////////////////////
                    var target_response = JsonConvert.DeserializeObject<TargetResponse>(response_resp);

                    // Only the first entry of responses is examined. A status of 0 means success,
                    // and any other value is reported with the target's error code and error
                    // string.
                    if (target_response.responses[0].status == 0)
                    {
                        out_fdrecord = (target_response.responses[0].fd);
                        
                        ////////////////////////////////////////////
                        // convert "AA BB CC DD . . ." into {AA, BB, CC, DD, . . .} and print to file
                        ////////////////////////////////////////////
                        // create directory if it doesn't exist
                        if (!(Directory.Exists(outputFDLocation)))
                        {
                            Directory.CreateDirectory(outputFDLocation);
                        }

                        // char array representation of the target response without spaces
                        var fd_record = out_fdrecord.ToCharArray();

                        // make sure the record has the expected size
                        if (fd_record.Length < 240)
                        {
                            error = "FD Record Size is less than the expected " + EXPECTED_TOTAL_SIZE_FD_RECORD + " bytes, actual number of bytes " + fd_record.Length/2;
                            return false;
                        }


                        // convert the char array representation into a byte array
                        byte[] byteArray_fd = new byte[EXPECTED_TOTAL_SIZE_FD_RECORD];
                        // Each pass turns one pair of hex characters into one byte. For example
                        // "3F" gives 3<<4 | 15 = 0x3F, stored at index i/2.
                        for (int i = 0; i < Math.Min(fd_record.Length, 2 * EXPECTED_TOTAL_SIZE_FD_RECORD); i = i + 2) 
                        {
                            int bmsn = Decode_char_nibble(fd_record[i]);
                            int blsn = Decode_char_nibble(fd_record[i + 1]);
                            byteArray_fd[i / 2] = ((byte)(bmsn << 4 | blsn));
                        }

                        // extract the chip ID from the FD Record
                        byte[] byteArray_chip_id = new byte[NUM_BYTES_CHIP_ID];
                        // The chip ID is bytes 74..79 of the record. BitConverter renders them as
                        // "AA-BB-CC-DD-EE-FF", and removing the dashes leaves 12 uppercase hex
                        // characters. That string is used as the file name.
                        Array.Copy(byteArray_fd, START_IDX_CHIP_ID_IN_FD_RECORD, byteArray_chip_id, 0, NUM_BYTES_CHIP_ID);
                        string chip_id = BitConverter.ToString(byteArray_chip_id);
                        chip_id = chip_id.Replace("-", String.Empty);

                        // open output FD blob file
                        Console.WriteLine("FD data: {0} to file {1}", out_fdrecord, outputFDLocation + "\\" + chip_id);
                        // FileMode.CreateNew throws IOException when <chipid>.fd already exists.
                        // The catch below turns that into a false return, so an existing record
                        // file is never overwritten.
                        FileStream outStream = new FileStream(outputFDLocation + "\\" + chip_id + ".fd", FileMode.CreateNew, FileAccess.ReadWrite);
                        // FD Blob will always be at least 120 bytes
                        outStream.Write(byteArray_fd, 0, byteArray_fd.Length);

                        //This byte 1, tag 2 shows which CVDAK is being used
                        outStream.Seek(CVDAK_INDICATOR_BYTE_IDX, SeekOrigin.Begin);
                        int cvdakmsn = Decode_char_nibble('0');                        
                        int cvdaklsn = Decode_char_nibble(cvda_key);
                        outStream.WriteByte(((byte)(cvdakmsn << 4 | cvdaklsn)));
                        // In the same way, byte 117 is overwritten with 0x0N, where N is the
                        // signing key type character from the file name.
                        outStream.Seek(SIGNING_KEY_TYPE_BYTE_IDX, SeekOrigin.Begin);
                        int skymsn = Decode_char_nibble('0');                        
                        int skylsn = Decode_char_nibble(key_type);
                        outStream.WriteByte(((byte)(skymsn << 4 | skylsn)));

                        // always write FMAC name at end of blob file
                        byte[] ascii_fmacFilename = System.Text.Encoding.ASCII.GetBytes(fmacNameLocation);
                        // The FMAC file name is written as ASCII starting at offset 120, right
                        // after the record. The file is therefore 120 bytes plus the length of the
                        // name.
                        outStream.Seek(EXPECTED_TOTAL_SIZE_FD_RECORD, System.IO.SeekOrigin.Begin);
                        outStream.Write(ascii_fmacFilename, 0, ascii_fmacFilename.Length);

                        outStream.Close();
                        ////////////////////////////////////////////

                        error = "";
                        return true;
                    }
                    else
                    {
                        error = " Error Code: " + target_response.responses[0].error.errorCode +
                                " Error String: " + target_response.responses[0].error.errorString +
                                " Current FD Data: " + target_response.responses[0].fd;
                        System.Console.WriteLine("FLEXSKU_FMAC_PROCESS_CMD failed: {0}", error);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    error = response_resp + e.ToString();
                    return false;
                }
            }
        }


        //
        // Desc     - read device information
        //
        // Input    - serial_number - for holding the output serial number
        //                          - error
        //
        // Output   - json of the following format:
        //      {
        //          "deviceInfo" :
        //          {
        //              "SerialNumber" :"0x000079DF",
        //          }
        //      }

        public bool FM_Read_Device_Info(out string serial_number, out string error)
        {

            string response_from_fh_loader = "";
            try
            {
                FmLog("/**********************************");
                FmLog(" FM_Read_Serial_Number()");
                FmLog("**********************************/");

                if (skipHwTest)
                {
                    serial_number = "0x1ea065e0";
                    error = "";
                    return true;
                }

                /////////////////////////////////////////////////////////////////////
                // Create the xml to read FM Region, located in this directory path:
                //      /local/mnt/workspace/CRMBuilds/BOOT.MXF.2.0.c2-XXXXX-XXXXXXXX
                // 
                // we're doing this because fh_loader uses this as the program input
                // and the formatting of the XML has to be specific
                /////////////////////////////////////////////////////////////////////
                string pre_reg_read_sendxml = "<?xml version=\"1.0\" ?>\n<data>\n<FMProvisionedQuery PlainDataBlob=\"READ_DEVICE_INFO\" />\n</data>";

                string temp_cmcmdfilename = System.IO.Path.GetTempPath();
                string cmcmd_xml = temp_cmcmdfilename + "cmcmd.xml";

                using (StreamWriter writer = new StreamWriter(cmcmd_xml))
                {
                    writer.Write(pre_reg_read_sendxml);
                }

                ///////////////////////////////////////////////////////////////////////////////
                // execute nastored command and output as xml to fh_loader
                ///////////////////////////////////////////////////////////////////////////////

                string arguments = "--sendxml=" + cmcmd_xml + " --verbose --dontsorttags --port=" + usb_port_number + " " + fh_loader_args;
                string fh_loader_output = Exec_Cmd_Get_Console_output(fh_loader_location, arguments);

                FmLog("fh_loader returns;");
                FmLog(fh_loader_output);

                ///////////////////////////////////////////////////////////////////////////////
                // Extract just the contents of the FM Region read
                //
                // NOTE: this extraction takes the raw FM Region data and the XML formatters around it
                //       so you need to extract out the region that is the data using the formatters
                ///////////////////////////////////////////////////////////////////////////////
                string output_tag = "FMProvisionedResponse value=ACK PlainDataBlob=";
                int indexOfStart = fh_loader_output.IndexOf(output_tag);
                if (indexOfStart < 0)
                {
                    serial_number = "";
                    error = "FAILed to find " + output_tag + " in fh_loader output;" + fh_loader_output;
                    return false;
                }
                // Here the value starts right after the tag and runs to the next single quote. It
                // is returned as the serial number text, undecoded.
                response_from_fh_loader = fh_loader_output.Substring(indexOfStart + output_tag.Length);
                response_from_fh_loader = response_from_fh_loader.Substring(0, response_from_fh_loader.IndexOf('\''));

                serial_number = response_from_fh_loader;
                error = "";
                return true;
            }
            catch (Exception e)
            {
                serial_number = "";
                error = response_from_fh_loader + e.ToString();
                return false;
            }
        }
    }
}
