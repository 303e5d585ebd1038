/*
 * Exposes phone download operations as QTM test methods: eMMC uploads from rawprogram/patch file
 * pairs or from a meta build content file, settings for read-back validation, data logging and
 * send delay, reset and erase, DLoad NOP sends with optional retries, and eMMC user partition and
 * NOR image uploads. Every method returns a Boolean and writes its progress or failure through
 * UpdateDebugWindow, and most of them catch exceptions and turn them into false. The upload
 * methods share one rule for file names: a bare name is joined to the BINARY_IMAGE_FOLDER_PATH
 * global variable and must exist, while a name with a directory part is passed on as given. All
 * device work goes through the shared phone field, and some methods also write class fields such
 * as SwDownloadErrCode, QMSLErrorCode, SwDownloadErrorInfo and SwDownloadTestTime.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.IO;
using System.Management;

using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone ;

namespace SwDownload
{
  /// <summary>
  /// Provides QTM test interface for downloading phone's software.
  /// </summary>
  public partial class SwDownloadTest
  {
    #region Firehose downloads

    /// <summary>
    /// Resolves and checks up to ten rawprogram/patch file pairs, then hands all twenty names, the
    /// caller's NumberOfFiles and the two ref outputs to phone.QPHONEMS_UploadEmmcImages_FireHose.
    /// Each non-empty bare name is joined to the build folder and must exist. A name that already
    /// has a directory part, such as sub\rawprogram0.xml, is passed unchanged without an existence
    /// check, and an empty name is passed on as empty. NumberOfFiles is not compared with how many
    /// names are non-empty. Any exception, including a null argument reaching .Length, is logged
    /// and turned into false.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
        public Boolean QPHONEMS_UploadEmmcImages_FireHose(String rawprogramfile1, String patchfile1,
                                                          String rawprogramfile2, String patchfile2,    
                                                          String rawprogramfile3, String patchfile3,
                                                          String rawprogramfile4, String patchfile4,
                                                          String rawprogramfile5, String patchfile5,
                                                          String rawprogramfile6, String patchfile6,
                                                          String rawprogramfile7, String patchfile7,
                                                          String rawprogramfile8, String patchfile8,
                                                          String rawprogramfile9, String patchfile9,
                                                          String rawprogramfile10, String patchfile10,
                                                          int NumberOfFiles, out float imageSizeInMB, out float throughput)
    {
        // Out parameters must be assigned on every path, so both start at 0 and stay 0 when
        // validation fails; they change only through the ref arguments of the upload call.
        imageSizeInMB = 0;
        throughput = 0;
        UpdateDebugWindow("------------------------QPHONEMS_UploadEmmcImages_FireHose------------------------\r\n");
        

        try
        {
            String sBinaryImageFolderPath;
            // The build folder comes from the global variable store rather than a parameter;
            // Directory.Exists returns false for a null or empty path, so an unset variable also
            // ends the method here with false.
            GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out sBinaryImageFolderPath);
            if (!Directory.Exists(sBinaryImageFolderPath))
            {
                UpdateDebugWindow("Build directory does not exists !" + sBinaryImageFolderPath);
                return false;
            }

            // Reused as scratch by every check below; only the value from the name currently being
            // checked matters.
            String sSubFolderName = "";

            // An empty name marks an unused slot and skips all checking for it.
            if (rawprogramfile1.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile1);
                // Path.GetDirectoryName gives an empty string for a bare file name, so only bare
                // names get resolved; for example rawprogram0.xml with a build folder of C:\images
                // becomes C:\images\rawprogram0.xml. For a root path GetDirectoryName returns
                // null, and the .Length call then throws into the catch block.
                if (sSubFolderName.Length == 0)
                {
                    // The parameter itself is overwritten, so the resolved full path is what
                    // reaches the phone call.
                    rawprogramfile1 = Path.Combine(sBinaryImageFolderPath, rawprogramfile1);
                    if (!File.Exists(rawprogramfile1))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile1));
                        return false;
                    }
                }
            }

            // Patch files follow the same rule as rawprogram files, and every later pair repeats
            // this pattern.
            if (patchfile1.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile1);

                if (sSubFolderName.Length == 0)
                {
                    patchfile1 = Path.Combine(sBinaryImageFolderPath, patchfile1);
                    if (!File.Exists(patchfile1))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile1));
                        return false;
                    }
                }
            }

            // Checks run in parameter order, rawprogram then patch for each pair, so the log names
            // the first missing file in that order and the files after it are not checked.
            if (rawprogramfile2.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile2);
                
                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile2 = Path.Combine(sBinaryImageFolderPath, rawprogramfile2);
                    if (!File.Exists(rawprogramfile2))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile2));
                        return false;
                    }
                }
            }

            if (patchfile2.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile2);

                if (sSubFolderName.Length == 0)
                {
                    patchfile2 = Path.Combine(sBinaryImageFolderPath, patchfile2);
                    if (!File.Exists(patchfile2))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile2));
                        return false;
                    }
                }
            }

            if (rawprogramfile3.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile3);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile3 = Path.Combine(sBinaryImageFolderPath, rawprogramfile3);
                    if (!File.Exists(rawprogramfile3))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile3));
                        return false;
                    }
                }
            }

            if (patchfile3.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile3);

                if (sSubFolderName.Length == 0)
                {
                    patchfile3 = Path.Combine(sBinaryImageFolderPath, patchfile3);
                    if (!File.Exists(patchfile3))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile3));
                        return false;
                    }
                }
            }

            if (rawprogramfile4.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile4);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile4 = Path.Combine(sBinaryImageFolderPath, rawprogramfile4);
                    if (!File.Exists(rawprogramfile4))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile4));
                        return false;
                    }
                }
            }

            if (patchfile4.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile4);

                if (sSubFolderName.Length == 0)
                {
                    patchfile4 = Path.Combine(sBinaryImageFolderPath, patchfile4);
                    if (!File.Exists(patchfile4))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile4));
                        return false;
                    }
                }
            }

            if (rawprogramfile5.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile5);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile5 = Path.Combine(sBinaryImageFolderPath, rawprogramfile5);
                    if (!File.Exists(rawprogramfile5))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile5));
                        return false;
                    }
                }
            }

            if (patchfile5.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile5);

                if (sSubFolderName.Length == 0)
                {
                    patchfile5 = Path.Combine(sBinaryImageFolderPath, patchfile5);
                    if (!File.Exists(patchfile5))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile5));
                        return false;
                    }
                }
            }


            if (rawprogramfile6.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile6);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile6 = Path.Combine(sBinaryImageFolderPath, rawprogramfile6);
                    if (!File.Exists(rawprogramfile6))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile6));
                        return false;
                    }
                }
            }

            if (patchfile6.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile6);

                if (sSubFolderName.Length == 0)
                {
                    patchfile6 = Path.Combine(sBinaryImageFolderPath, patchfile6);
                    if (!File.Exists(patchfile6))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile6));
                        return false;
                    }
                }
            }

            if (rawprogramfile7.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile7);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile7 = Path.Combine(sBinaryImageFolderPath, rawprogramfile7);
                    if (!File.Exists(rawprogramfile7))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile7));
                        return false;
                    }
                }
            }

            if (patchfile7.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile7);

                if (sSubFolderName.Length == 0)
                {
                    patchfile7 = Path.Combine(sBinaryImageFolderPath, patchfile7);
                    if (!File.Exists(patchfile7))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile7));
                        return false;
                    }
                }
            }

            if (rawprogramfile8.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile8);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile8 = Path.Combine(sBinaryImageFolderPath, rawprogramfile8);
                    if (!File.Exists(rawprogramfile8))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile8));
                        return false;
                    }
                }
            }

            if (patchfile8.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile8);

                if (sSubFolderName.Length == 0)
                {
                    patchfile8 = Path.Combine(sBinaryImageFolderPath, patchfile8);
                    if (!File.Exists(patchfile8))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile8));
                        return false;
                    }
                }
            }

            if (rawprogramfile9.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile9);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile9 = Path.Combine(sBinaryImageFolderPath, rawprogramfile9);
                    if (!File.Exists(rawprogramfile9))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile9));
                        return false;
                    }
                }
            }

            if (patchfile9.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile9);

                if (sSubFolderName.Length == 0)
                {
                    patchfile9 = Path.Combine(sBinaryImageFolderPath, patchfile9);
                    if (!File.Exists(patchfile9))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile9));
                        return false;
                    }
                }
            }

            if (rawprogramfile10.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(rawprogramfile10);

                if (sSubFolderName.Length == 0)
                {
                    rawprogramfile10 = Path.Combine(sBinaryImageFolderPath, rawprogramfile10);
                    if (!File.Exists(rawprogramfile10))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", rawprogramfile10));
                        return false;
                    }
                }
            }

            if (patchfile10.Length > 0)
            {
                sSubFolderName = Path.GetDirectoryName(patchfile10);

                if (sSubFolderName.Length == 0)
                {
                    patchfile10 = Path.Combine(sBinaryImageFolderPath, patchfile10);
                    if (!File.Exists(patchfile10))
                    {
                        UpdateDebugWindow(String.Format("File {0} does not exist!", patchfile10));
                        return false;
                    }
                }
            }
            
            // Reached only when every non-empty bare name resolved to an existing file. Nothing
            // checks a return value here, so a failure inside this call produces false only by
            // throwing; otherwise imageSizeInMB and throughput hold whatever the call wrote
            // through ref.
            phone.QPHONEMS_UploadEmmcImages_FireHose(rawprogramfile1, patchfile1,
                                                    rawprogramfile2, patchfile2,
                                                    rawprogramfile3, patchfile3,
                                                    rawprogramfile4, patchfile4,
                                                    rawprogramfile5, patchfile5,
                                                    rawprogramfile6, patchfile6,
                                                    rawprogramfile7, patchfile7,
                                                    rawprogramfile8, patchfile8,
                                                    rawprogramfile9, patchfile9,
                                                    rawprogramfile10, patchfile10,
                                                    ref imageSizeInMB, ref throughput, NumberOfFiles);
            // These lines run only when the upload call returned without throwing.
            UpdateDebugWindow("\r\n imageSizeInMB = "+ imageSizeInMB);
            UpdateDebugWindow("\r\n throughput = "+ throughput);
            UpdateDebugWindow("\r\n Files programmed successfully into the device in Firehose");
            return true;
        }
        catch (Exception ex)
        {
            // Only the exception message is logged before false is returned.
            UpdateDebugWindow(ex.Message);
            return false;
        }
        
    }

    /// <summary>
    /// Builds the download file list for a meta build from a content XML and passes it to
    /// phone.QPHONEMS_UploadEmmcMetaBuildContent_FireHose. Unlike the ten-pair upload, failures
    /// inside the try are raised as exceptions so that one catch block logs them and returns false.
    /// The parser supplies one rawprogram/patch pair plus a list of search files, and the list is
    /// copied into a fixed array of MAX_META_BUILD_SEARCH_FILE_ENTRY slots, with the used count
    /// stored separately.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_UploadEmmcMetaBuildContent_FireHose(String contentXML, 
                                                                out float imageSizeInMB, out float throughput)
    {
        imageSizeInMB = 0;
        throughput = 0;
        UpdateDebugWindow("------------------------QPHONEMS_UploadEmmcMetaBuildContent_FireHose------------------------\r\n");        

        try
        {
            String sBinaryImageFolderPath;
            GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out sBinaryImageFolderPath);
            if (!Directory.Exists(sBinaryImageFolderPath))
            {
                // Thrown rather than returned so the single catch block does the logging and
                // returns false.
                throw new Exception ("Build directory does not exists !" + sBinaryImageFolderPath);
            }

            String sSubFolderName = "";

            // A bare name is resolved against the build folder as in the other uploads; a null
            // contentXML makes GetDirectoryName return null, and .Length then throws inside the
            // try, so the method returns false.
            sSubFolderName = Path.GetDirectoryName(contentXML);
            if (sSubFolderName.Length == 0)
            {
                contentXML = Path.Combine(sBinaryImageFolderPath, contentXML);
                if (!File.Exists(contentXML))
                {
                    throw new Exception(String.Format("File {0} does not exist!", contentXML));
                }
            }


            // Need to get some file paths
            if (File.Exists(contentXML) == false)
            {
                // Bare names were already checked above, so this throw is reached for a path with
                // a directory part that does not exist.
                throw new Exception("Failed to find the file " + contentXML);
            }

            MetaBuildParser.MetaBuildParser parser = new MetaBuildParser.MetaBuildParser();
            // Parser events go to phone_OnSwDownloadEvent; subscribing before LoadContentFile and
            // CreateSearchPathListForDownload means events raised by either call reach that
            // handler.
            parser.OnMetaBuildParserEvent += new MetaBuildParser.MetaBuildParserEventHandler(phone_OnSwDownloadEvent);

            // Filled by CreateSearchPathListForDownload, which also sets the rawprogram and patch
            // paths through ref.
            List<String> SearchFileList = new List<String>();

            // Load the content file
            parser.LoadContentFile(contentXML);
            // The content file must already be loaded when the next call runs; these three locals
            // start empty or zero and receive the parser's results through ref.
            ulong uMaxExpectedDataSizeinByte = 0;
            String rawProgramFilePath = "";
            String sPatchFilePath = "";
            parser.CreateSearchPathListForDownload(ref rawProgramFilePath, ref sPatchFilePath, ref SearchFileList, ref uMaxExpectedDataSizeinByte);

            // Checked before copying because the array below has exactly
            // MAX_META_BUILD_SEARCH_FILE_ENTRY slots: a list of exactly that many names fits,
            // while one more would index past the end in the copy loop.
            if (SearchFileList.Count > MAX_META_BUILD_SEARCH_FILE_ENTRY)
            {
                throw new Exception("Too many files in content.xml, maximum file supported is " + MAX_META_BUILD_SEARCH_FILE_ENTRY.ToString());
            }

            // Both arrays are allocated at their full fixed size however many entries are used;
            // iNumOfSearchFileEntry and iNumOfPartitionEntry say how many leading slots are
            // meaningful.
            Phone.SWDL_eMMC_MetaBuild_ContentFileList sContentFileList = new Phone.SWDL_eMMC_MetaBuild_ContentFileList();
            sContentFileList.pSearchFileList.swdl_searchfileentry = new Phone.SWDL_eMMC_MetaBuild_SearchFileEntry[MAX_META_BUILD_SEARCH_FILE_ENTRY];
            sContentFileList.pUserPartitionFileList.swdl_eMMC_userpartitionentry = new Phone.SWDL_eMMC_UserPartitionEntry[MAX_EMMC_USER_PARTITION_ENTRY];

            // Only slot 0 of the user partition array is used, holding the single rawprogram/patch
            // pair from the parser; the remaining slots are left as allocated.
            sContentFileList.pUserPartitionFileList.iNumOfPartitionEntry = 1;
            sContentFileList.pUserPartitionFileList.swdl_eMMC_userpartitionentry[0].sRawProgramFileName = rawProgramFilePath;
            sContentFileList.pUserPartitionFileList.swdl_eMMC_userpartitionentry[0].sPatchFileName = sPatchFilePath;

            int nCount = 0;
            // Every search slot is set to an empty string first, so slots past the used count hold
            // empty names rather than the array's default value.
            for (nCount = 0; nCount < (MAX_META_BUILD_SEARCH_FILE_ENTRY); ++nCount)
            {
                sContentFileList.pSearchFileList.swdl_searchfileentry[nCount].sSearchFileName = "";
            }           

            // nCount is reset and reused as the write index, so after the loop it equals
            // SearchFileList.Count; for example three search files fill slots 0 to 2 and leave
            // nCount at 3.
            nCount = 0;
            foreach(string filePath in SearchFileList)
            {
                // Names longer than 256 characters are refused, while a name of exactly 256
                // passes. Slots written before the throw are irrelevant because the list is then
                // never sent.
                if (filePath.Length > 256)
                {
                    throw new Exception("File name is too long: " + filePath);
                }

                sContentFileList.pSearchFileList.swdl_searchfileentry[nCount].sSearchFileName = filePath;
                nCount ++;
            }

            // Tells the callee how many leading slots hold real names.
            sContentFileList.pSearchFileList.iNumOfSearchFileEntry = nCount;

            // If this call returns without throwing, control leaves the try and the method returns
            // true; imageSizeInMB and throughput then hold whatever the call wrote through ref.
            phone.QPHONEMS_UploadEmmcMetaBuildContent_FireHose(sContentFileList,
                                           ref imageSizeInMB, ref throughput);
             
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
         
        // Reached only when the whole try block completed, so true means the upload call did not
        // throw.
        return true;
    }

    /// <summary>
    /// Turns the flag into 1 or 0 for phone.QPHONEMS_EnableReadDataValidation_FireHose. The two
    /// SHA256 wrappers and QPHONEMS_SetReadbackMode_Firehose call the same method, so these
    /// wrappers differ only in the number they send.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_EnableReadDataValidation_Firehose(bool enabled)
    {
        UpdateDebugWindow("------------------------QPHONEMS_EnableReadDataValidation_Firehose------------------------\r\n");
        try
        {
            UpdateDebugWindow("\r\nenabled = " + enabled.ToString());
            if (enabled)
            {
                phone.QPHONEMS_EnableReadDataValidation_FireHose(1);
            }
            else
            {
                phone.QPHONEMS_EnableReadDataValidation_FireHose(0);
            }
            

            UpdateDebugWindow("\r\n Read data validation in Firehose set successfully");
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Sends 4 when enabled through the same validation call, and the same 0 as the other wrappers
    /// when disabled.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_EnableReadDataWithSHA256Validation_Firehose(bool enabled)
    {
        UpdateDebugWindow("------------------------QPHONEMS_EnableReadDataWithSHA256Validation_Firehose------------------------\r\n");
        try
        {
            UpdateDebugWindow("\r\nenabled = " + enabled.ToString());
            if (enabled)
            {
                phone.QPHONEMS_EnableReadDataValidation_FireHose(4);
            }
            else
            {
                phone.QPHONEMS_EnableReadDataValidation_FireHose(0);
            }


            UpdateDebugWindow("\r\n Read data validation in Firehose set successfully");
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Sends 3 when enabled and 0 when disabled; the success message is the same text as in the
    /// other wrappers, so the log alone does not show which number was sent.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_EnableReadSHA256Validation_Firehose(bool enabled)
    {
        UpdateDebugWindow("------------------------QPHONEMS_EnableReadSHA256Validation_Firehose------------------------\r\n");
        try
        {
            UpdateDebugWindow("\r\nenabled = " + enabled.ToString());
            if (enabled)
            {
                phone.QPHONEMS_EnableReadDataValidation_FireHose(3);
            }
            else
            {
                phone.QPHONEMS_EnableReadDataValidation_FireHose(0);
            }


            UpdateDebugWindow("\r\n Read data validation in Firehose set successfully");
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Passes the byte straight through with no range check, so any value from 0 to 255 reaches the
    /// phone, including the 0, 1, 3 and 4 that the boolean wrappers send.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_SetReadbackMode_Firehose(byte mode)
    {
        UpdateDebugWindow("------------------------QPHONEMS_SetReadbackMode_Firehose------------------------\r\n");
        try
        {
            UpdateDebugWindow("\r\nread back mode = " + mode.ToString());
            phone.QPHONEMS_EnableReadDataValidation_FireHose(mode);
          
            UpdateDebugWindow("\r\n Read data validation in Firehose set successfully");
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The boolean is passed unchanged to phone.QPHONEMS_EnableDataLogToFile_FireHose, and true is
    /// reported only if that call does not throw.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_EnableDataLogToFile_Firehose(bool enabled)
    {
        UpdateDebugWindow("------------------------QPHONEMS_EnableDataLogToFile_Firehose------------------------\r\n");
        try
        {
            UpdateDebugWindow("\r\nenabled = " + enabled);
            phone.QPHONEMS_EnableDataLogToFile_FireHose(enabled);

            UpdateDebugWindow("\r\n Binary log to file option in Firehose set successfully");
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The delay is forwarded without validation, so zero or a negative value reaches the phone as
    /// given; logging the value before the call keeps it in the log even when the call fails.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_SetSendDataDelay_Firehose(int timeinMilliSeconds)
    {
        UpdateDebugWindow("------------------------QPHONEMS_SetSendDataDelay_Firehose------------------------\r\n");
        try
        {
            UpdateDebugWindow("\r\ntimeinMilliSeconds = " + timeinMilliSeconds);
            phone.QPHONEMS_SetSendDataDelay_FireHose(timeinMilliSeconds);

            UpdateDebugWindow("\r\n Delay between the writes in Firehose set successfully");
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Forwards the Action text and delay to phone.QPHONEMS_FireHosePower_WithDelay without
    /// checking the text. The int-to-UInt32 cast wraps in an unchecked context, so a delay of -1
    /// would arrive as 4294967295. On success nothing is logged beyond the header.
    /// </summary>
    [QTMParameter(ArgumentName = "DelayInSeconds",
                  DefaultValue = "0",
                  Description = "Postpone the reset or off by several seconds"
                 )]
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_FireHose_Reset(String Action, int DelayInSeconds)
    {
        UpdateDebugWindow("------------------------QPHONEMS_FireHose_Reset------------------------\r\n");
        try
        { 
            phone.QPHONEMS_FireHosePower_WithDelay(Action, (UInt32)DelayInSeconds);
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Sends the drive text and timeout to phone.QPHONEMS_FireHoseErase. The attribute describes
    /// erase as limited to partition 0, but this method passes any DriveNumber string through.
    /// Timeout is cast to UInt32 like the reset delay, so the default 8000 arrives unchanged while
    /// a negative value would wrap.
    /// </summary>
    [QTMParameter(ArgumentName = "DriveNumber",
                  DefaultValue = "0",
                  Description = "This erase feature is only available on the USER partition, which is physical partition number 0."
                 )]
    [QTMParameter(ArgumentName = "Timeout",
                  DefaultValue = "8000",
                  Description = "Time out for the erase command response"
                 )]
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_FireHose_Erase(String DriveNumber, int Timeout)
    {
        UpdateDebugWindow("------------------------QPHONEMS_FireHose_Erase------------------------\r\n");
        try
        {
            phone.QPHONEMS_FireHoseErase(DriveNumber, (UInt32)Timeout);
            return true;
        }
        catch (Exception ex)
        {
            UpdateDebugWindow(ex.Message);
            return false;
        }
    }

    #endregion

    /// <summary>
    /// Sends one DLoad NOP with the given timeout. SwDownloadErrCode is cleared first so a code
    /// from an earlier test does not carry over; it is set again only when there is no phone
    /// object, while a thrown exception is reported through Verify_Error_Type(true) instead.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_DLoad_SendNop(
                                          int timeoutMilliSec
                                         )
    {
        SwDownloadErrCode = 0;
        Boolean bIsExceptionThrown = false;

        // A missing phone object is reported with Verify_Error_Type(false), because the exception
        // flag is still false, and this happens before any header is logged.
        if (null == phone)
        {
            UpdateDebugWindow("Failed to get the phone object");
            SwDownloadErrCode = 1116;  // failed to connect
            Verify_Error_Type(bIsExceptionThrown);

            return false;
        }

        UpdateDebugWindow("------------------------QPHONEMS_DLoad_SendNop------------------------\r\n");
        
        try
        {

            phone.QPHONEMS_DLoad_SendNop(timeoutMilliSec);
            UpdateDebugWindow("Successfully send the Dload Nop Packet");
   
        }
        catch (Exception ex)
        {
            Verify_Error_Type(true);
            UpdateDebugWindow(ex.Message);
            return false;
            
        }
        
        // Reached only when the send did not throw.
        return true;
    }

    /// <summary>
    /// Tries the NOP up to numberOfRetries times and returns true on the first send that does not
    /// throw. After each failure it disconnects, sleeps delayInBetweenRetriesMilliSecs and
    /// reconnects with ConnectToPhone_Simple, even after the last attempt; for example 3 retries
    /// with 500 ms give at most three sends and 1500 ms of sleep. A retry count of zero or less
    /// skips the loop and returns false without sending.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_DLoad_SendNop_WithRetries(
                                                      int timeoutMilliSec,
                                                      int numberOfRetries,
                                                      int delayInBetweenRetriesMilliSecs
                                                      )
    {
        SwDownloadErrCode = 0;
        Boolean bIsExceptionThrown = false;

        if (null == phone)
        {
            UpdateDebugWindow("Failed to get the phone object");
            SwDownloadErrCode = 1117;  // failed to connect
            Verify_Error_Type(bIsExceptionThrown);

            return false;
        }

        UpdateDebugWindow("------------------------QPHONEMS_DLoad_SendNop------------------------\r\n");

        for (int i = 0; i < numberOfRetries; ++i)
        {
            try
            {

                // The phone field is read again on each attempt, so a retry uses whatever object
                // the preceding reconnect left there.
                phone.QPHONEMS_DLoad_SendNop(timeoutMilliSec);
                UpdateDebugWindow("Successfully send the Dload Nop Packet");

                return true;
            }
            catch (Exception ex)
            {
                Verify_Error_Type(true);
                UpdateDebugWindow(ex.Message);
                // These recovery calls run inside the catch block, so an exception from any of
                // them is not caught here and leaves the method instead of starting the next
                // attempt; a negative delay other than -1 makes Thread.Sleep throw, and -1 waits
                // forever.
                DisconnectFromServer();
                Thread.Sleep(delayInBetweenRetriesMilliSecs);
                ConnectToPhone_Simple();
            }
        }
         
        // Reached when every attempt failed or no attempt ran.
        return false;
    }

    /// <summary>
    /// Programs the emmc user partition image
    /// <param name="sEmmcUserPartitionImage">Emmc build file. This file contains the mbr setting, partition table and partitions image </param>
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_UploadEmmcUserParitionImage(String sEmmcUserPartitionImage)
    {
        // Validates the build folder, the image and the sARMPRGFileName field, then programs the
        // image through phone.QPHONEMS_UploadEmmcUserParitionImage and times the attempt. Each
        // early failure sets its own SwDownloadErrCode and calls Verify_Error_Type(false). Once
        // the upload starts, its result code goes to QMSLErrorCode instead.
        SwDownloadErrCode = 0;
        Boolean bIsExceptionThrown = false;

        if (null == phone)
        {
            UpdateDebugWindow("Failed to get the phone object");
            SwDownloadErrCode = 1118;  // failed to connect
            Verify_Error_Type(bIsExceptionThrown);

            return false;
        }

        String sBinaryImageFolderPath;
        GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out sBinaryImageFolderPath);
        if (!Directory.Exists(sBinaryImageFolderPath))
        {
            UpdateDebugWindow("Build directory does not exists !" + sBinaryImageFolderPath);
            SwDownloadErrCode = 1119;
            Verify_Error_Type(bIsExceptionThrown);
            return false ;
        }

        // Only a bare name is resolved and checked; a null image name makes .Length throw here,
        // outside the try, so that exception leaves the method.
        String sSubFolderName = Path.GetDirectoryName(sEmmcUserPartitionImage);
        if (sSubFolderName.Length == 0)
        {
            sEmmcUserPartitionImage = Path.Combine(sBinaryImageFolderPath, sEmmcUserPartitionImage);
            if (!File.Exists(sEmmcUserPartitionImage))
            {
                UpdateDebugWindow(String.Format("File {0} does not exists!", sEmmcUserPartitionImage));
                SwDownloadErrCode = 1120;
                Verify_Error_Type(bIsExceptionThrown);
                return false;
            }
        }

        // sARMPRGFileName is a class field rather than a parameter, and the resolved full path is
        // written back into it, so on a later call it already has a directory part and is neither
        // re-resolved nor re-checked. An empty field skips the check and is passed to the upload
        // as empty.
        if (sARMPRGFileName.Length != 0)
        {
            sSubFolderName = Path.GetDirectoryName(sARMPRGFileName);
            if (sSubFolderName.Length == 0)
            {
                sARMPRGFileName = Path.Combine(sBinaryImageFolderPath, sARMPRGFileName);
                if (!File.Exists(sARMPRGFileName))
                {
                    UpdateDebugWindow(String.Format("File {0} does not exists!", sARMPRGFileName));
                    SwDownloadErrCode = 1121;
                    Verify_Error_Type(bIsExceptionThrown);
                    return false;
                }
            }
        }

        // The header and paths are logged only after validation passed, so an early failure shows
        // just its own message.
        UpdateDebugWindow("------------------------QPHONEMS_UploadEmmcUserParitionImage------------------------\r\n");
        UpdateDebugWindow(string.Format("Dir Location: {0} \r\n\r\n Programming FlashProgrammer: {1} \r\n\r\n eMMCBootLoader: {2}\r\n\r\n",
            sBinaryImageFolderPath, sARMPRGFileName, sEmmcUserPartitionImage));

        

        // Timing starts after validation, so SwDownloadTestTime measures only the upload and its
        // error handling.
        DateTime dtStartTime = System.DateTime.Now;
        try
        {

            ClearCallBackLog();
    
            String sErrorInfo = "";
            UInt32 error = 0;

            // The field is scaled into a local before the call; the QTM value is in seconds, so 5
            // becomes 5000 ms here.
            var iSleepTimeToDOWNLOADmodeMs = iSleepTimeToDOWNLOADmode * 1000; // QTM input is in seconds, convert to milliseconds
            var iSleepTimeToGOcommandMs = iSleepTimeToGOcommand * 1000;

            // bUseTrustedMode and bSkipGoToDownload are class members narrowed to bytes for the
            // call, and the outcome comes back only through the ref error code, where 0 means
            // success.
            phone.QPHONEMS_UploadEmmcUserParitionImage(sARMPRGFileName,
                                           sEmmcUserPartitionImage,
                                           (byte)bUseTrustedMode,
                                           (byte)(int)bSkipGoToDownload,
                                           iSleepTimeToDOWNLOADmodeMs,
                                           iSleepTimeToGOcommandMs,
                                           ref error);

            /////////////////////////////////////////////////////////////
            // the puPartition call doesn't report error in the return type like previous cases
            // for now, use the debug fucntionality to get erro info.
            if (error == 0)
            {
                // On success sErrorInfo is still the empty string set above, so
                // SwDownloadErrorInfo is cleared and QMSLErrorCode becomes 0; the finally block
                // still runs and records the time.
                UpdateDebugWindow("----------------------eMMC User Partition Uploade Completed-----------------------------");
                SwDownloadErrorInfo = sErrorInfo;
                QMSLErrorCode = (int)error;
                return true;
            }
            else
            {
                QMSLErrorCode = (int)error;
                // The error text is fetched only for a nonzero code. Control then falls through
                // the finally block to return false, and Verify_Error_Type is not called on this
                // path.
                phone.GetLastSoftwareDownloadErrorInfo(ref sErrorInfo);
                UpdateDebugWindow("Failed to program the device: " + sErrorInfo);
                SwDownloadErrorInfo = sErrorInfo;
                RecordCallBacks(out sCallBackInfo);
            }
            

        }
        catch (Exception ex)
        {
            // An exception, unlike a nonzero code, leaves QMSLErrorCode and SwDownloadErrorInfo
            // unchanged and is reported through Verify_Error_Type(true).
            bIsExceptionThrown = true;
            Verify_Error_Type(bIsExceptionThrown);
            UpdateDebugWindow("Exception: " + ex.Message);
            RecordCallBacks(out sCallBackInfo);           
        }
        finally
        {
            // Runs on every exit from the try, including the success return, so SwDownloadTestTime
            // is set in seconds for each attempt that reached the upload.
            DateTime dtEndTime = System.DateTime.Now;
            TimeSpan tsTimeTaken = dtEndTime.Subtract(dtStartTime);
            SwDownloadTestTime = tsTimeTaken.TotalSeconds;
            UpdateDebugWindow("Total Test Time: " + tsTimeTaken.TotalSeconds.ToString());
        }

        return false;
        
    }

    /// <summary>
    /// Programs a NOR image in the same way, but with less bookkeeping: it never touches
    /// SwDownloadErrCode, Verify_Error_Type or SwDownloadErrorInfo, and it records callbacks only
    /// on an exception. The parameter sARMPRGFileName hides the field of that name, so resolving it
    /// here changes only the local value. Neither file name has the empty-name skip that the
    /// programmer file has in the eMMC method.
    /// </summary>
    [QTMTest(Description = "Test expects a non QPST connection.")]
    public Boolean QPHONEMS_UploadNORImage(String sARMPRGFileName,
                                      String sMBNFileName,
                                      SelectOption SkipGoToDownload,
                                      SelectOption bDownloadReset)
    {
        if (null == phone)
        {
            UpdateDebugWindow("Failed to get the phone object");        
            return false;
        }

        String sBinaryImageFolderPath;
        GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out sBinaryImageFolderPath);
        if (!Directory.Exists(sBinaryImageFolderPath))
        {
            UpdateDebugWindow("Build directory does not exists !" + sBinaryImageFolderPath);
            return false;
        }

        // These checks run outside the try, so an exception from them leaves the method rather
        // than being logged.
        String sSubFolderName = Path.GetDirectoryName(sMBNFileName);
        if (sSubFolderName.Length == 0)
        {
            sMBNFileName = Path.Combine(sBinaryImageFolderPath, sMBNFileName);
            if (!File.Exists(sMBNFileName))
            {
                UpdateDebugWindow(String.Format("File {0} does not exists!", sMBNFileName));
                return false;
            }
        }

        sSubFolderName = Path.GetDirectoryName(sARMPRGFileName);
        if (sSubFolderName.Length == 0)
        {
            sARMPRGFileName = Path.Combine(sBinaryImageFolderPath, sARMPRGFileName);
            if (!File.Exists(sARMPRGFileName))
            {
                UpdateDebugWindow(String.Format("File {0} does not exists!", sARMPRGFileName));
                return false;
            }
        }

        UpdateDebugWindow("------------------------QPHONEMS_UploadNORImage------------------------\r\n");
        UpdateDebugWindow(string.Format("Dir Location: {0} \r\n\r\n Programming FlashProgrammer: {1} \r\n\r\n NORBootLoader: {2}\r\n\r\n",
            sBinaryImageFolderPath, sARMPRGFileName, sMBNFileName));

        

        DateTime dtStartTime = System.DateTime.Now;
        try
        {

            ClearCallBackLog();

            String sErrorInfo = "";
            UInt32 error = 0;

            var iSleepTimeToDOWNLOADmodeMs = iSleepTimeToDOWNLOADmode * 1000; // QTM input is in seconds, convert to milliseconds
            var iSleepTimeToGOcommandMs = iSleepTimeToGOcommand * 1000;

            // The two SelectOption values go through int to byte, and the result again arrives
            // only through the ref error code.
            phone.QPHONEMS_UploadNORImage(sARMPRGFileName,
                                           sMBNFileName,
                                           (byte)(int)SkipGoToDownload,
                                           (byte)(int)bDownloadReset,
                                           iSleepTimeToDOWNLOADmodeMs,
                                           iSleepTimeToGOcommandMs,
                                           ref error);

            /////////////////////////////////////////////////////////////
            // the puPartition call doesn't report error in the return type like previous cases
            // for now, use the debug fucntionality to get erro info.
            if (error == 0)
            {
                UpdateDebugWindow("----------------------NOR Image Upload Completed-----------------------------");
                QMSLErrorCode = (int)error;
                return true;
            }
            else
            {
                // A nonzero code is stored in QMSLErrorCode and its text is logged, then the
                // method returns false after the finally block.
                QMSLErrorCode = (int)error;
                phone.GetLastSoftwareDownloadErrorInfo(ref sErrorInfo);
                UpdateDebugWindow("Failed to program the device: " + sErrorInfo);
                
            }


        }
        catch (Exception ex)
        {
            // Only this exception path records callbacks, and QMSLErrorCode keeps whatever value
            // it held before.
            UpdateDebugWindow("Exception: " + ex.Message);
            RecordCallBacks(out sCallBackInfo);
        }
        finally
        {
            // As in the eMMC method, the time is recorded on success, failure and exception alike.
            DateTime dtEndTime = System.DateTime.Now;
            TimeSpan tsTimeTaken = dtEndTime.Subtract(dtStartTime);
            SwDownloadTestTime = tsTimeTaken.TotalSeconds;
            UpdateDebugWindow("Total Test Time: " + tsTimeTaken.TotalSeconds.ToString());
        }

        return false;

    }

  }
}
