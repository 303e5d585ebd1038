/*
 * Stages files on the host and programs WP7 DPP data through the shared phone connection.
 * CopyFileToLocalDir can add a serial-number suffix to a file name and copies the file into a
 * working folder. CreateDPP_PartitionFile and CreateDPP_PartitionFiles read a data file and write
 * buffer files laid out as GUID bytes, a 4-byte length and the data; the plural form splits data
 * over 1024 bytes into chunks, one GUID per chunk. WP7_WriteNonPvkBufferFiles,
 * WP7_WriteNonPvkBuffer and WP7_WritePvk send files to the phone, WP7_CommittDPP commits and
 * WP7_Switch_FTM switches FTM off. Each public method logs through UpdateStatus, turns any
 * exception into a logged message and returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RALNOZA.QTMDotNetKernelInterface;
using System.Threading;
using System.IO;
using QC.QMSLPhone;
using System.Diagnostics;

namespace ServiceProgramming
{
    
    /// <summary>
    /// This program class programs the different WP7 partitions
    /// </summary>
    [QTMTestClass]
    public class ProgramWP7
    {
        #region Private Members
        
        /// <summary>
        /// Phone object used by every WP7 call in this class; it is assigned only in the
        /// constructor.
        /// </summary>
        private Phone phoneConnect;
        
        /// <summary>
        /// Reads the phone from the static PhoneWrapper.phone, so each instance uses whatever
        /// object that member holds at construction time.
        /// </summary>
        public ProgramWP7()
        {
            phoneConnect = PhoneWrapper.phone;
        }
        #endregion

        #region QTM Functions

        /// <summary>
        /// Returns true and sets copiedFile only after the copy is confirmed on disk. With
        /// appendSN, "C:\in\pvk.bin" and serial "123" becomes "C:\in\pvk_123.bin" before the
        /// existence check. A null serialNumber with appendSN set throws on Length, which is caught
        /// and returns false.
        /// </summary>
        public bool CopyFileToLocalDir(string sourceFile,
            bool appendSN, string serialNumber,
            string targetDirectory,
            out string copiedFile,
            bool deleteExistingFile)
        {
            // Set first so the caller gets an empty path on every failure path.
            copiedFile = "";
            
            UpdateStatus("------------CopyFileToLocalDir------------");

            try
            {
                if (appendSN)
                {
                    // An empty serial number is a failure rather than a silent fallback to the
                    // unsuffixed file.
                    if (serialNumber.Length > 0)
                    {
                        string dir = Path.GetDirectoryName(sourceFile);
                        string noSNFile = Path.GetFileNameWithoutExtension(sourceFile);
                        string ext = Path.GetExtension(sourceFile);

                        string appendFileName = noSNFile + "_" + serialNumber + ext;

                        sourceFile = Path.Combine(dir, appendFileName);
                    }
                    else
                    {
                        throw new Exception("No Serial Number avaliable!");
                    }
                }

                // Checked after the suffix is applied, so a missing suffixed file fails even if
                // the plain file exists.
                if (!File.Exists(sourceFile))
                {
                    throw new Exception("Failed to find the file " + sourceFile);
                }

                // Creates the whole missing path, including any intermediate folders.
                if (!Directory.Exists(targetDirectory))
                {
                    Directory.CreateDirectory(targetDirectory);
                    UpdateStatus("Created the target directory: " + targetDirectory);
                }

                string fileName = Path.GetFileName(sourceFile);

                string fileToCreate = Path.Combine(targetDirectory, fileName);

                // The delete is skipped when source and destination resolve to the same full path
                // (compared case-insensitively), because deleting would remove the only copy
                // before File.Copy runs.
                if (deleteExistingFile && File.Exists(fileToCreate) &&
                    !string.Equals(Path.GetFullPath(sourceFile), Path.GetFullPath(fileToCreate), StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(fileToCreate);
                }

                // Overwrite is true, so an existing target is replaced even when
                // deleteExistingFile is false.
                File.Copy(sourceFile, fileToCreate, true);

                if (!File.Exists(fileToCreate))
                {
                    throw new Exception(fileToCreate + " does not exists!");
                }

                UpdateStatus("Successfully copied the file from " + sourceFile + " --to-> " + fileToCreate);

                copiedFile = fileToCreate;

                return true;
            }
            catch (Exception e)
            {
                // The exception message is the only record of the failure; execution falls through
                // to return false.
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the file existed and was deleted; a missing file is logged and
        /// reported as false.
        /// </summary>
        public bool DeleteFile(string completePathToFile)
        {
            try
            {
                UpdateStatus("------------DeleteFile------------");

                if (!File.Exists(completePathToFile))
                {
                    throw new Exception(string.Format("File {0} does not exists!", completePathToFile));
                }
                
                File.Delete(completePathToFile);

                UpdateStatus(string.Format("Deleted {0} successfully!", completePathToFile));

                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Builds one or more DPP buffer files from dataFile and returns their paths comma-joined
        /// in savedDppFilesLocation. GUIDs is a comma-separated list; each entry must contain its
        /// GUID between braces (see GetHexGuid).
        /// </summary>
        public bool CreateDPP_PartitionFiles(string GUIDs, string dataFile, string targetFolderLocation, out string savedDppFilesLocation)
        {
            savedDppFilesLocation = "";

            UpdateStatus(string.Format("------------CreateDPP_PartitionFile------------"));

            try
            {
                if (!File.Exists(dataFile))
                {
                    throw new Exception("Failed to find the data file " + dataFile);
                }

                List<byte> dataFileBytes = null;
                GetFileData(dataFile, out dataFileBytes);

                // Exactly 1024 bytes still takes the single-file path; only larger data is split.
                if (dataFileBytes.Count > 1024)
                {
                    UpdateStatus(string.Format("File size is > 1024, fragmenting", dataFileBytes.Count));
                    
                    //File is MUCH bigger than what it can be programmed in one single DPP Guid Addr...
                    //running into buffer overflow situation...
                    //Break this into multiple parts...
                    string[] guids = GUIDs.Split(new char[] { ',' });

                    // Ceiling division: 2500 bytes gives 2500/1024 = 2 plus a remainder of 452, so
                    // 3 chunks.
                    int noSplits = dataFileBytes.Count / 1024;

                    if (dataFileBytes.Count % 1024 > 0)
                    {
                        noSplits++;
                    }

                    UpdateStatus(string.Format("Number of splits expected to be {0}: ", noSplits.ToString()));

                    // The GUID count must equal the chunk count exactly; extra or missing GUIDs
                    // abort before any file is written.
                    if (guids.Length != noSplits)
                    {
                        throw new Exception(string.Format("We do not have expected number of guids: {0}.  Expected Number of Guids: {1}", guids.Length.ToString(), noSplits.ToString()));
                    }

                    // Only the split path checks the folder; in the single path a missing folder
                    // makes the file write throw, which is still caught.
                    if (!Directory.Exists(targetFolderLocation))
                    {
                        throw new Exception("Target Folder Location does not exists: " + targetFolderLocation);
                    }

                    string ext = Path.GetExtension(dataFile);
                    string saveFile = "";
                    string savePath = "";
                    string fileList = "";

                    // startOffset is the next unread byte; fileSize counts bytes not yet assigned
                    // to a chunk.
                    int startOffset = 0;
                    int incInOffset = 0;
                    int fileSize = dataFileBytes.Count;
                    List<byte> guidBytes;

                    for (int i = 0; i < guids.Length; ++i)
                    {
                        GetHexGuid(guids[i], out guidBytes);

                        // Takes a full 1024-byte chunk while at least 1024 bytes remain, otherwise
                        // the rest. For 2500: chunk 0 takes 1024 (1476 left), chunk 1 takes 1024
                        // (452 left), chunk 2 takes 452.
                        if ((fileSize / 1024) > 0)
                        {
                            fileSize = fileSize - 1024;
                            incInOffset = 1024;
                        }
                        else
                        {
                            incInOffset = fileSize;
                        }

                        // GetRange copies incInOffset bytes from startOffset; the ceiling count
                        // above keeps this within the list.
                        List<byte> dataBytes = dataFileBytes.GetRange(startOffset, incInOffset);

                        startOffset += incInOffset;

                        saveFile = Path.GetFileNameWithoutExtension(dataFile);

                        // Chunk files are named by index, e.g. data.bin becomes data_0.bin,
                        // data_1.bin, data_2.bin in GUID order.
                        saveFile = saveFile + "_" + i.ToString() + ext;

                        savePath = Path.Combine(targetFolderLocation, saveFile);

                        // Removes a stale chunk file first; CreateNonPvkDppBufferFile would
                        // overwrite it anyway.
                        if (File.Exists(savePath))
                        {
                            UpdateStatus("Deleting the existing file first " + savePath);
                            File.Delete(savePath);
                        }

                        // guidBytes is a new list from GetHexGuid on each pass, so appending the
                        // length and data to it here does not leak into the next chunk.
                        CreateNonPvkDppBufferFile(dataBytes, guidBytes, savePath);

                        UpdateStatus("Created file: " + savePath);

                        // The comma-joined list matches the input format of
                        // WP7_WriteNonPvkBufferFiles.
                        if (fileList.Length == 0)
                            fileList = savePath;
                        else
                            fileList = fileList + "," + savePath;
                    }

                    savedDppFilesLocation = fileList;                                     
                }
                else //This can be programmed in one location...
                {
                    // Single-file path: only the first GUID is used and any others are ignored.
                    string[] guids = null;
                    string targetGuid = "";

                    if (GUIDs.Contains(","))
                    {
                        guids = GUIDs.Split(new char[] { ',' });
                    }
                    else
                    {
                        guids = new string[1];
                        guids[0] = GUIDs;
                    }

                    targetGuid = guids[0];

                    List<byte> guidBytes;
                    GetHexGuid(targetGuid, out guidBytes);

                    // The output keeps the data file's own name inside targetFolderLocation.
                    string saveFile = Path.GetFileName(dataFile);

                    string savePath = Path.Combine(targetFolderLocation, saveFile);

                    if (File.Exists(savePath))
                    {
                        UpdateStatus("Deleting the existing file first " + savePath);
                        File.Delete(savePath);
                    }

                    CreateNonPvkDppBufferFile(dataFileBytes, guidBytes, savePath);

                    // The existence check confirms the write before the path is reported back.
                    if (!File.Exists(savePath))
                    {
                        throw new Exception("Failed to create the DPP Partion file: " + savePath);
                    }

                    UpdateStatus("Successfully Created a combined file :" + savePath);

                    savedDppFilesLocation = savePath;
                }

                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Writes all of dataFile under one GUID with no size check or splitting.
        /// targetFileLocation is the full output path, and File.WriteAllBytes replaces any existing
        /// file.
        /// </summary>
        public bool CreateDPP_PartitionFile(string GUID, string dataFile, string targetFileLocation, out string savedDppFileLocation)
        {
            savedDppFileLocation = "";

            UpdateStatus(string.Format("------------CreateDPP_PartitionFile------------"));

            try
            {
                if (!File.Exists(dataFile))
                {
                    throw new Exception("Failed to find the data file " + dataFile);
                }
                
                List<byte> dataFileBytes = null;
                GetFileData(dataFile, out dataFileBytes);
                
                List<byte> guidBytes;
                GetHexGuid(GUID, out guidBytes);

                CreateNonPvkDppBufferFile(dataFileBytes, guidBytes, targetFileLocation);

                if (!File.Exists(targetFileLocation))
                {
                    throw new Exception("Failed to create the DPP Partion file: " + targetFileLocation);
                }
                
                UpdateStatus("Successfully Created a combined file :" + targetFileLocation);

                savedDppFileLocation = targetFileLocation;
                
                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        #region WP7 Functions

        /// <summary>
        /// Sends each listed buffer file to the phone in order and stops at the first missing file
        /// or failed write. Files already sent before that point stay sent.
        /// </summary>
        public bool WP7_WriteNonPvkBufferFiles(string commaDelimitedDppFiles)
        {

            UpdateStatus("------------WP7_WriteNonPvkBufferFiles------------");

            try
            {
                string[] dppFiles = null;

                // A string with no comma is treated as a single path.
                if (commaDelimitedDppFiles.Contains(","))
                {
                    dppFiles = commaDelimitedDppFiles.Split(new char[] { ',' });
                }
                else
                {
                    dppFiles = new string[1];
                    dppFiles[0] = commaDelimitedDppFiles;
                }

                for (int i = 0; i < dppFiles.Length; ++i)
                {
                    if (!File.Exists(dppFiles[i]))
                    {
                        throw new Exception("Failed to find the file: " + dppFiles[i]);
                    }

                    // Filled by the phone call; it is logged on success and included in the
                    // failure message.
                    uint wpCommitStatus = 0;

                    bool bRet = phoneConnect.WP7_WRITE_DPP_Buffer(dppFiles[i], ref wpCommitStatus);

                    if (!bRet)
                    {
                        throw new Exception(string.Format("Failed to program the DPP File: {0} with Status: {1} ", dppFiles[i], wpCommitStatus.ToString()));
                    }

                    UpdateStatus(string.Format("Successfully wrote the DPP File {0}!, Status = {1}", dppFiles[i], wpCommitStatus.ToString()));

                    // Waits half a second after every successful write, including the last.
                    System.Threading.Thread.Sleep(500);
                }
                
                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Sends one PVK file to the phone, applying the same optional serial-number suffix as
        /// CopyFileToLocalDir before checking the file exists.
        /// </summary>
        public bool WP7_WritePvk(string pvkBin, bool appendSN, string serialNumber)
        {

            UpdateStatus("------------WP7_WritePvk------------");
            
            try
            {
                if (appendSN)
                {
                    if (serialNumber.Length > 0)
                    {
                        string dir = Path.GetDirectoryName(pvkBin);
                        string noSNFile = Path.GetFileNameWithoutExtension(pvkBin);
                        string ext = Path.GetExtension(pvkBin);
                        string appendFileName = noSNFile + "_" + serialNumber + ext;
                        pvkBin = Path.Combine(dir, appendFileName);
                    }
                    else
                    {
                        throw new Exception("No Serial Number avaliable!");
                    }
                }
                if (!File.Exists(pvkBin))
                {
                    throw new Exception("Failed to find the file: " + pvkBin);
                }

                uint wpCommitStatus = 0;

                // A false return is turned into an exception carrying the status value, so it is
                // logged and the method returns false.
                bool bRet = phoneConnect.WP7_WRITE_PVK(pvkBin, ref wpCommitStatus);

                if (!bRet)
                {
                    throw new Exception("Failed to program the PVK: " + wpCommitStatus.ToString());
                }

                UpdateStatus("Successfully wrote PVK to DPP!");

                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Same suffix and existence rules as WP7_WritePvk, but sends the file through the DPP
        /// buffer write used by WP7_WriteNonPvkBufferFiles.
        /// </summary>
        public bool WP7_WriteNonPvkBuffer(string nonPvkBufferFile, bool appendSN, string serialNumber)
        {
            
            UpdateStatus("------------WP7_WriteNonPvkBuffer------------");

            try
            {
                if (appendSN)
                {
                    if (serialNumber.Length > 0)
                    {
                        string dir = Path.GetDirectoryName(nonPvkBufferFile);
                        string noSNFile = Path.GetFileNameWithoutExtension(nonPvkBufferFile);
                        string ext = Path.GetExtension(nonPvkBufferFile);
                        string appendFileName = noSNFile + "_" + serialNumber + ext;
                        nonPvkBufferFile = Path.Combine(dir, appendFileName);
                    }
                    else
                    {
                        throw new Exception("No Serial Number avaliable!");
                    }
                }
                if (!File.Exists(nonPvkBufferFile))
                {
                    throw new Exception("Failed to find the file: " + nonPvkBufferFile);
                }

                uint wpCommitStatus = 0;

                bool bRet = phoneConnect.WP7_WRITE_DPP_Buffer(nonPvkBufferFile, ref wpCommitStatus);

                if (!bRet)
                {
                    throw new Exception("Failed to program the Non Pvk DPP Buffer: " + wpCommitStatus.ToString());
                }

                UpdateStatus("Successfully wrote the buffer to the system such that it is ready to be committed to the DPP!");

                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Commits through WP7_COMMIT_DPP; the status value appears only in the failure message.
        /// </summary>
        public bool WP7_CommittDPP()
        {
            
            UpdateStatus("------------WP7_CommittDPP------------");

            try
            {
                // The status from the commit is logged; this method returns false when the commit
                // call reports failure.
                uint wpCommitStatus = 0;

                bool bRet = phoneConnect.WP7_COMMIT_DPP(ref wpCommitStatus);

                if (!bRet)
                {
                    throw new Exception("Failed to committ to DPP: " + wpCommitStatus.ToString());
                }

                UpdateStatus("Successfully committed to DPP!");

                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Calls WP7_SWITCH_OFF_FTM and returns whether the phone reported success.
        /// </summary>
        public bool WP7_Switch_FTM()
        {
            
            UpdateStatus("------------WP7_Switch_FTM------------");

            try
            {
                uint wpCommitStatus = 0;

                // As with the commit, a failed switch-off is logged and the method returns
                // false.
                bool bRet = phoneConnect.WP7_SWITCH_OFF_FTM(ref wpCommitStatus);

                if (!bRet)
                {
                    throw new Exception("Failed to swich off from FTM mode!" + wpCommitStatus.ToString());
                }

                UpdateStatus("Successfully switched FTM mode off!");

                return true;
            }
            catch (Exception e)
            {
                UpdateStatus(e.Message);
            }

            return false;
        }
#endregion
        #endregion

        #region Management Functions

        /// <summary>
        /// Output layout: the GUID bytes, then the data length as a 4-byte uint in BitConverter
        /// order (little-endian on x86), then the data. For a 452-byte chunk the file is 16 + 4 +
        /// 452 = 472 bytes, with length bytes C4 01 00 00. guidData is extended in place.
        /// </summary>
        void CreateNonPvkDppBufferFile(List<byte> dataFile, List<byte> guidData, string fileNameToSaveAs)
        {
            //Add the lenghth of the file
            uint fileLength = (uint)dataFile.Count;

            // The length counts only the data bytes, not the GUID or the length field itself.
            byte[] lenData = System.BitConverter.GetBytes(fileLength);

            //Add the length of the data file
            foreach (byte b in lenData)
            {
                guidData.Add(b);
            }

            //Add the data file to the guid...
            foreach (byte b in dataFile)
            {
                guidData.Add(b);
            }

            //write total contents to file file...
            byte[] data = guidData.ToArray();

            File.WriteAllBytes(fileNameToSaveAs, data);
        }

        /// <summary>
        /// Appends the GUID, a 4-byte length of dataFile and dataFile's bytes after the bytes
        /// already in pvkBasedFileData, then writes the whole list to fileNameToSaveAs.
        /// pvkBasedFileData is modified in place.
        /// </summary>
        void CreateCombinedFile(List<byte> pvkBasedFileData, List<byte> dataFile, List<byte> guidData, string fileNameToSaveAs)
        {
            //Add the lenghth of the file
            uint fileLength = (uint)dataFile.Count;

            byte[] lenData = System.BitConverter.GetBytes(fileLength);

            //Append the guid data after the existing data
            foreach (byte b in guidData)
            {
                pvkBasedFileData.Add(b);
            }

            //Add the length of the data file
            foreach (byte b in lenData)
            {
                pvkBasedFileData.Add(b);
            }
            
            //Add the data file to the guid...
            foreach (byte b in dataFile)
            {
                pvkBasedFileData.Add(b);
            }

            //write total contents to file file...
            byte[] data = pvkBasedFileData.ToArray();

            File.WriteAllBytes(fileNameToSaveAs, data);
        }

        /// <summary>
        /// Loads the whole file into a new list. A missing or empty file throws, so callers never
        /// continue with zero data bytes.
        /// </summary>
        void GetFileData(string file, out List<byte> pvkData)
        {
            pvkData = new List<byte>();

            if (!File.Exists(file))
            {
                throw new Exception("Failed get to the file " + file);
            }

            byte[] data = File.ReadAllBytes(file);

            if (data != null && data.Length > 0)
            {
                foreach (byte b in data)
                {
                    pvkData.Add(b);
                }
            }
            else
            {
                throw new Exception("Failed to read the file " + file);
            }
        }

        /// <summary>
        /// Uses only the text between the first "{" and the first "}", so "part{GUID}" yields GUID.
        /// With no braces IndexOf returns -1 and Substring throws; an unparsable value makes the
        /// Guid constructor throw. Either way the calling method returns false.
        /// </summary>
        void GetHexGuid(string guid, out List<byte> guidBytes)
        {
            guidBytes = new List<byte>();

            guid = guid.Substring(guid.IndexOf("{") + 1, guid.IndexOf("}") - guid.IndexOf("{") - 1);

            Guid hexGuid = new Guid(guid);

            // Guid.ToByteArray yields 16 bytes, with the first three GUID fields in little-endian
            // order, so the bytes differ in order from the written text.
            byte[] b = hexGuid.ToByteArray();

            if (b != null && b.Length > 0)
            {
                foreach (byte be in b)
                {
                    guidBytes.Add(be);
                }
            }
        }
        
        /// <summary>
        /// Every progress and error message in this class goes through here under the "Debug"
        /// category.
        /// </summary>
        public void UpdateStatus(string content)
        {
            DebugMessage.Write("Debug", content);
        }

        #endregion
    }
}
