// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: software
// download (diag/streaming download, Sahara, Firehose) and QCN backup/restore. The emulated device
// keeps what the host sends: the mode it is in, the images written to each partition (by the
// raw-program file's labels or by image name, at their sectors, patched as a patch file says), the
// digests set, and the NV items of a QCN.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace QC.QMSLPhone
{
    /// <summary>Result codes of the library's download calls.</summary>
    public enum ErrorCodes
    {
        QMSL_DOWNLOAD_PASS = 0,
        QMSL_DOWNLOAD_FILE_NOT_FOUND,
        QMSL_DOWNLOAD_FILE_TYPE_NOT_SUPPORT,
        QMSL_DOWNLOAD_FAIL_TO_SET_SECURITY_MODE,
        QMSL_DOWNLOAD_FAIL_TO_SEND_PARTITION,
        QMSL_DOWNLOAD_FAIL_TO_SEND_DBL,
        QMSL_DOWNLOAD_FAIL_TO_SEND_OSBL,
        QMSL_DOWNLOAD_FAIL_TO_SEND_FSBL,
        QMSL_DOWNLOAD_FAIL_TO_SEND_MODEM,
        QMSL_DOWNLOAD_FAIL_TO_GET_AMSS_VERSION,
        QMSL_DOWNLOAD_FAIL_TO_SEND_DIAG_DOWDLOAD_CMD,
        QMSL_DOWNLOAD_FAIL_TO_SEND_DIAG_OFFLINE_CMD,
        QMSL_DOWNLOAD_FAIL_TO_REPOPEN_PORT,
        QMSL_DOWNLOAD_FAIL_TO_DOWNLOAD_ARMPRG,
        QMSL_DOWNLOAD_FAIL_TO_FETCH_DL_PARAM,
        QMSL_DOWNLOAD_NO_HELLO_COMMAND_RESPONSE,
        QMSL_DOWNLOAD_FAIL_TO_SEND_DSP1,
        QMSL_DOWNLOAD_FAIL_TO_SEND_DSP2,
        QMSL_DOWNLOAD_FAIL_TO_SEND_PBL,
        QMSL_DOWNLOAD_FAIL_TO_SEND_QCSBL,
        QMSL_DOWNLOAD_FAIL_TO_SEND_QCSBLH,
        QMSL_DOWNLOAD_FAIL_TO_SEND_OEMSBL,
        QMSL_DOWNLOAD_FAIL_TO_SEND_APPS_BOOTLOADER,
        QMSL_DOWNLOAD_FAIL_TO_SEND_APPS,
        QMSL_DOWNLOAD_FAIL_TO_SEND_WINMOBILE,
        QMSL_DOWNLOAD_ERROR_UNKNOWN
    }

    public partial class Phone
    {
        public delegate void SwDownloadEventHandler(object sender, string information);
        public delegate void NvEventHandler(object sender, string information);

        public event SwDownloadEventHandler OnSwDownloadEvent;
        public event NvEventHandler OnNvEvent;

        public struct SWDL_UserPartitionHash
        {
            public string ImageFileName;
            public string SHA256Hash;
        }

        public struct SWDL_UserPartitionHashList
        {
            public int iNumOfFileHashEntry;
            public SWDL_UserPartitionHash[] pFileHashList;
        }

        public struct SWDL_eMMC_MetaBuild_SearchFileEntry
        {
            public string sSearchFileName;
        }

        public struct SWDL_eMMC_MetaBuild_SearchFileList
        {
            public int iNumOfSearchFileEntry;
            public SWDL_eMMC_MetaBuild_SearchFileEntry[] swdl_searchfileentry;
        }

        public struct SWDL_eMMC_UserPartitionEntry
        {
            public string sRawProgramFileName;
            public string sPatchFileName;
        }

        public struct SWDL_eMMC_UserPartitionFileList
        {
            public int iNumOfPartitionEntry;
            public SWDL_eMMC_UserPartitionEntry[] swdl_eMMC_userpartitionentry;
        }

        public struct SWDL_eMMC_MetaBuild_ContentFileList
        {
            public SWDL_eMMC_MetaBuild_SearchFileList pSearchFileList;
            public SWDL_eMMC_UserPartitionFileList pUserPartitionFileList;
        }

        /// <summary>The mode the device is in: normal (diag), download, Sahara or Firehose.</summary>
        public enum DeviceMode { Diag, Download, Sahara, FireHose }

        private DeviceMode deviceMode = DeviceMode.Diag;
        private bool swDownloadMessages;
        private bool qcnNvCallBacks;
        private string lastSwDownloadError = "";
        private readonly Dictionary<string, byte[]> partitions = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, long[]> partitionExtents = new Dictionary<string, long[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> digests = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> skippedFiles = new List<string>();
        private readonly List<KeyValuePair<string, byte[]>> qcnItems = new List<KeyValuePair<string, byte[]>>();
        private string logFile;

        /// <summary>The mode the device was left in by the last command.</summary>
        public DeviceMode Mode { get { return deviceMode; } }

        /// <summary>The device's size in sectors, which a raw-program or patch file names NUM_DISK_SECTORS (an 8 GB eMMC).</summary>
        public long DiskSectors = 15269888;

        /// <summary>What the device holds in each partition (or under each image name).</summary>
        public IDictionary<string, byte[]> Partitions { get { return partitions; } }

        private void SwDownloadMessage(string text)
        {
            if (swDownloadMessages && OnSwDownloadEvent != null) OnSwDownloadEvent(this, text);
        }

        private void NvMessage(string text)
        {
            if (qcnNvCallBacks && OnNvEvent != null) OnNvEvent(this, text);
        }

        /// <summary>Throws (the library's way) after recording the reason for GetLastSoftwareDownloadErrorInfo.</summary>
        private void DownloadFailure(string reason)
        {
            lastSwDownloadError = reason;
            SwDownloadMessage(reason);
            throw new QC.QMSL.QMSLException(reason);
        }

        /// <summary>Sends one file to the device under a name; a named file that does not exist fails the call.</summary>
        private bool SendImage(string name, string file)
        {
            if (string.IsNullOrEmpty(file)) return true;
            file = LocalPath(file);
            if (!File.Exists(file))
            {
                lastSwDownloadError = "File not found: " + file;
                SwDownloadMessage(lastSwDownloadError);
                return false;
            }
            partitions[name] = File.ReadAllBytes(file);
            SwDownloadMessage("Sent " + name + ": " + Path.GetFileName(file));
            return true;
        }

        private uint SendImages(string directory, params string[] namesAndFiles)
        {
            for (int i = 0; i < namesAndFiles.Length; i += 2)
            {
                string file = namesAndFiles[i + 1];
                if (!string.IsNullOrEmpty(file) && !Path.IsPathRooted(file) && !string.IsNullOrEmpty(directory))
                    file = Path.Combine(directory, file);
                if (!SendImage(namesAndFiles[i], file))
                    return (uint)ErrorCodes.QMSL_DOWNLOAD_FILE_NOT_FOUND;
            }
            deviceMode = DeviceMode.Diag;
            return (uint)ErrorCodes.QMSL_DOWNLOAD_PASS;
        }

        public void EnableSwDownloadMessagesCallback(bool enable) { swDownloadMessages = enable; }

        public void GetLastSoftwareDownloadErrorInfo(ref string errorInfo) { errorInfo = lastSwDownloadError; }

        public void connectToServerAutoDetect(uint port, uint timeout)
        {
            ushort[] ports = AttachedPorts();
            ushort found = port == 0xFFFF || port == 0xFFFFFFFF ? ports[0] : (ushort)port;
            ConnectToServer(found, TargetType.QLIB_TARGET_TYPE_MSM_MDM, DiagType.QLIB_DIAG_TYPE_STANDARD);
        }

        public void ConnectToServer_Sahara(uint port, out ulong version, int mode, ulong timeout)
        {
            ulong msmId;
            ConnectToServer_Sahara(port, out version, out msmId, mode, timeout);
        }

        /// <summary>Opens the Sahara link to a device in emergency download mode.</summary>
        public void ConnectToServer_Sahara(uint port, out ulong version, out ulong msmId, int mode, ulong timeout)
        {
            if (port == 0xFFFFFFFF) port = AttachedPorts()[0];
            if (!AttachedPorts().Contains((ushort)port))
                throw new QC.QMSL.QMSLException("No Sahara device on COM" + port);
            connectedPort = (int)port;
            deviceMode = DeviceMode.Sahara;
            version = 2;
            msmId = (ulong)(0x007050E1 + port);
        }

        public void QPHONEMS_SetFireHoseLibSrc(bool qmslLib) { }

        public void ConnectToServer_FireHose(uint port)
        {
            if (port == 0xFFFFFFFF) port = AttachedPorts()[0];
            if (!AttachedPorts().Contains((ushort)port))
                throw new QC.QMSL.QMSLException("No Firehose device on COM" + port);
            connectedPort = (int)port;
            deviceMode = DeviceMode.FireHose;
        }

        public void DisconnectServer_Sahara() { connectedPort = -1; }

        public void DisconnectServer_FireHose() { connectedPort = -1; }

        public void DisconnectAllServers() { DisconnectServer(); }

        public uint UploadSB2MultiImage(string directory, string partition, string dbl, string fsbl, string osbl, string modem, string apps, string appsBoot, string winMobile,
            string dsp1, string dsp2, string mbr, string adsp, byte emergencyDownload, byte overridePartitionTable, byte trustedMode, string spc, byte clearErrorLog,
            string storageFile, byte overrideModelCheck, byte skipReset, byte customArmProg, int armPrgId)
        {
            CheckConnected();
            return SendImages(directory, "partition", partition, "dbl", dbl, "fsbl", fsbl, "osbl", osbl, "modem", modem, "apps", apps,
                "appsboot", appsBoot, "winmobile", winMobile, "dsp1", dsp1, "dsp2", dsp2, "mbr", mbr, "adsp", adsp);
        }

        public void QPHONEMS_UploadSB1MultiImage(string directory, string armPrg, string partition, string pbl, string qcsbl, string qcsblHeader, string oemsbl, string oemsblHeader,
            string modem, string modemHeader, string apps, string appsHeader, string appsBoot, string appsBootHeader, string winMobile, string dsp1, string mbr, string adsp,
            string cefs, byte overridePartitionTable, byte trustedMode, byte skipGoToDownload, int sleepToDownload, int sleepToGo, ref uint status)
        {
            CheckConnected();
            status = SendImages(directory, "armprg", armPrg, "partition", partition, "pbl", pbl, "qcsbl", qcsbl, "qcsblhd", qcsblHeader, "oemsbl", oemsbl,
                "oemsblhd", oemsblHeader, "modem", modem, "modemhd", modemHeader, "apps", apps, "appshd", appsHeader, "appsboot", appsBoot,
                "appsboothd", appsBootHeader, "winmobile", winMobile, "dsp1", dsp1, "mbr", mbr, "adsp", adsp, "cefs", cefs);
        }

        public void QPHONEMS_UploadSB2MultiImage(string directory, string armPrg, string partition, string dbl, string fsbl, string osbl, string modem, string apps,
            string appsBoot, string winMobile, string dsp1, string dsp2, string mbr, string adsp, string trustZone, string rofs1, string rofs2, string rofs3, string cefs,
            byte overridePartitionTable, byte trustedMode, byte skipGoToDownload, int sleepToDownload, int sleepToGo, ref uint status)
        {
            CheckConnected();
            status = SendImages(directory, "armprg", armPrg, "partition", partition, "dbl", dbl, "fsbl", fsbl, "osbl", osbl, "modem", modem, "apps", apps,
                "appsboot", appsBoot, "winmobile", winMobile, "dsp1", dsp1, "dsp2", dsp2, "mbr", mbr, "adsp", adsp, "tz", trustZone,
                "rofs1", rofs1, "rofs2", rofs2, "rofs3", rofs3, "cefs", cefs);
        }

        public void QPHONEMS_SwitchToDownloadMode(int sleepToDownload, ref uint status)
        {
            QPHONEMS_SwitchToDownloadMode_OptionalValidation(sleepToDownload, true, ref status);
        }

        public void QPHONEMS_SwitchToDownloadMode_OptionalValidation(int sleepToDownload, bool withNopValidation, ref uint status)
        {
            CheckConnected();
            deviceMode = DeviceMode.Download;
            status = (uint)ErrorCodes.QMSL_DOWNLOAD_PASS;
        }

        public void QPHONEMS_Sahara_SetImageTransferMode(ref ulong version, int helloReadTimeout)
        {
            if (deviceMode != DeviceMode.Sahara) DownloadFailure("The device is not in Sahara mode");
            version = 2;
        }

        public void QPHONEMS_SaharaArmPrgDownload(string programmer)
        {
            if (deviceMode != DeviceMode.Sahara) DownloadFailure("The device is not in Sahara mode");
            if (!SendImage("programmer", programmer)) DownloadFailure(lastSwDownloadError);
            deviceMode = DeviceMode.FireHose;
        }

        private void CheckFireHose()
        {
            if (deviceMode != DeviceMode.FireHose || !IsPhoneConnected())
                DownloadFailure("No Firehose connection");
        }

        public void QPHONEMS_FireHoseNOP() { CheckFireHose(); }

        public void QPHONEMS_FireHoseConfigure(string maxPayloadSizeInBytes, string memoryName, string targetName, string ackPacketNumber, bool ackRawData,
            bool skipWrite, bool alwaysValidate, bool verbose, bool ackRawDataEveryNumPackets)
        {
            CheckFireHose();
            if (!memoryName.Equals("emmc", StringComparison.OrdinalIgnoreCase) && !memoryName.Equals("ufs", StringComparison.OrdinalIgnoreCase))
                DownloadFailure("Unsupported memory " + memoryName);
        }

        public void QPHONEMS_FirehoseSetConfig_CommaDelimitedSkipFiles(string files)
        {
            skippedFiles.Clear();
            skippedFiles.AddRange(files.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()));
        }

        public void QPHONEMS_FireHoseSetDigest(SWDL_UserPartitionHashList list)
        {
            digests.Clear();
            for (int i = 0; i < list.iNumOfFileHashEntry; i++)
                digests[list.pFileHashList[i].ImageFileName] = list.pFileHashList[i].SHA256Hash;
        }

        /// <summary>The library takes Windows paths: a backslash is a separator.</summary>
        private static string LocalPath(string path)
        {
            return path.Replace('\\', '/');
        }

        /// <summary>
        /// Writes each file a raw-program file names into its partition (label), after checking it
        /// against a digest set for it, then applies the patch file's patches to the partitions.
        /// An image is taken from the search list when it names it, else from the raw-program's folder.
        /// </summary>
        private void FireHoseProgram(string rawProgram, string patch, ref float imageSizeInMB, ref float throughput, IEnumerable<string> searchFiles = null)
        {
            CheckFireHose();
            rawProgram = LocalPath(rawProgram);
            if (!File.Exists(rawProgram)) DownloadFailure("File not found: " + rawProgram);
            string directory = Path.GetDirectoryName(rawProgram);
            List<string> search = (searchFiles ?? new string[0]).Select(LocalPath).ToList();
            long bytes = 0;
            XDocument program;
            using (FileStream stream = File.OpenRead(rawProgram)) program = XDocument.Load(stream);
            foreach (XElement entry in program.Descendants("program"))
            {
                string fileName = (string)entry.Attribute("filename");
                string label = (string)entry.Attribute("label") ?? fileName;
                if (string.IsNullOrEmpty(fileName) || skippedFiles.Contains(fileName)) continue;
                string file = search.FirstOrDefault(f => Path.GetFileName(f) == fileName) ?? Path.Combine(directory, fileName);
                if (!File.Exists(file)) DownloadFailure("File not found: " + file);
                byte[] data = File.ReadAllBytes(file);
                string digest;
                if (digests.TryGetValue(fileName, out digest))
                {
                    string actual = string.Concat(System.Security.Cryptography.SHA256.Create().ComputeHash(data).Select(b => b.ToString("x2")));
                    if (!actual.Equals(digest, StringComparison.OrdinalIgnoreCase)) DownloadFailure("Digest mismatch: " + fileName);
                }
                partitions[label] = data;
                long sectorSize = (long?)entry.Attribute("SECTOR_SIZE_IN_BYTES") ?? 512, start = DiskNumber((string)entry.Attribute("start_sector")) * sectorSize;
                partitionExtents[label] = new[] { start, start + Math.Max((long?)entry.Attribute("num_partition_sectors") * sectorSize ?? 0, data.Length) };
                bytes += data.Length;
                SwDownloadMessage("Programmed " + label + " with " + fileName);
            }
            if (!string.IsNullOrEmpty(patch))
            {
                patch = LocalPath(patch);
                if (!File.Exists(patch)) DownloadFailure("File not found: " + patch);
                using (FileStream stream = File.OpenRead(patch))
                    foreach (XElement p in XDocument.Load(stream).Descendants("patch"))
                        if ((string)p.Attribute("filename") == "DISK")
                            Patch(p);
            }
            imageSizeInMB = bytes / (1024f * 1024f);
            throughput = imageSizeInMB;
        }

        /// <summary>
        /// Writes a patch's value (a number, NUM_DISK_SECTORS less a number, or CRC32(sector,bytes) of the disk as
        /// it stands) little-endian into the partition written at its sector and byte offset.
        /// </summary>
        private void Patch(XElement p)
        {
            long sectorSize = (long?)p.Attribute("SECTOR_SIZE_IN_BYTES") ?? 512;
            long at = DiskNumber((string)p.Attribute("start_sector")) * sectorSize + ((long?)p.Attribute("byte_offset") ?? 0);
            string value = (string)p.Attribute("value");
            int size = (int)p.Attribute("size_in_bytes"), index;
            ulong number;
            if (value.StartsWith("CRC32(", StringComparison.OrdinalIgnoreCase))
            {
                string[] range = value.Substring(6).TrimEnd(')', '.').Split(',');
                long from = DiskNumber(range[0]) * sectorSize;
                number = Crc32(Enumerable.Range(0, (int)DiskNumber(range[1])).Select(i => DiskByte(from + i)));
            }
            else number = (ulong)DiskNumber(value);
            string label = PartitionAt(at, out index);
            if (label == null) DownloadFailure("No partition written at sector " + at / sectorSize);
            byte[] data = partitions[label];
            if (data.Length < index + size) Array.Resize(ref data, index + size);
            Array.Copy(BitConverter.GetBytes(number), 0, data, index, size);
            partitions[label] = data;
            SwDownloadMessage("Patched sector " + at / sectorSize + ": " + (string)p.Attribute("what"));
        }

        /// <summary>A sector number or value of a raw-program or patch file: "N", "N." or "NUM_DISK_SECTORS-N.".</summary>
        private long DiskNumber(string text)
        {
            text = text.Trim().TrimEnd('.').Replace("NUM_DISK_SECTORS", DiskSectors.ToString());
            int minus = text.IndexOf('-', 1);
            return minus > 0 ? long.Parse(text.Substring(0, minus)) - long.Parse(text.Substring(minus + 1)) : long.Parse(text);
        }

        /// <summary>The partition written at a byte of the disk and the byte's index in it; null where none is.</summary>
        private string PartitionAt(long at, out int index)
        {
            index = 0;
            foreach (KeyValuePair<string, long[]> extent in partitionExtents)
                if (partitions.ContainsKey(extent.Key) && at >= extent.Value[0] && at < extent.Value[1])
                {
                    index = (int)(at - extent.Value[0]);
                    return extent.Key;
                }
            return null;
        }

        private byte DiskByte(long at)
        {
            int index;
            string label = PartitionAt(at, out index);
            return label != null && index < partitions[label].Length ? partitions[label][index] : (byte)0;
        }

        /// <summary>The CRC-32 (reflected, polynomial 0xEDB88320) of the bytes.</summary>
        private static uint Crc32(IEnumerable<byte> data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            return ~crc;
        }

        public void QPHONEMS_UploadEmmcImage_FireHose(string rawProgram, string patch, ref float imageSizeInMB, ref float throughput)
        {
            FireHoseProgram(rawProgram, patch, ref imageSizeInMB, ref throughput);
        }

        public void QPHONEMS_UploadEmmcImage_FireHose_NoPatch(string rawProgram, ref float imageSizeInMB, ref float throughput, bool topToBottom)
        {
            FireHoseProgram(rawProgram, null, ref imageSizeInMB, ref throughput);
        }

        public void QPHONEMS_UploadEmmcImages_FireHose(string raw1, string patch1, string raw2, string patch2, string raw3, string patch3, string raw4, string patch4,
            string raw5, string patch5, string raw6, string patch6, string raw7, string patch7, string raw8, string patch8, string raw9, string patch9,
            string raw10, string patch10, ref float imageSizeInMB, ref float throughput, int numberOfFiles)
        {
            string[] files = { raw1, patch1, raw2, patch2, raw3, patch3, raw4, patch4, raw5, patch5, raw6, patch6, raw7, patch7, raw8, patch8, raw9, patch9, raw10, patch10 };
            float total = 0, size = 0;
            for (int i = 0; i < numberOfFiles && i < 10; i++)
            {
                FireHoseProgram(files[2 * i], files[2 * i + 1], ref size, ref throughput);
                total += size;
            }
            imageSizeInMB = total;
        }

        public void QPHONEMS_UploadEmmcMetaBuildContent_FireHose(SWDL_eMMC_MetaBuild_ContentFileList list, ref float imageSizeInMB, ref float throughput)
        {
            float total = 0, size = 0;
            for (int i = 0; i < list.pUserPartitionFileList.iNumOfPartitionEntry; i++)
            {
                SWDL_eMMC_UserPartitionEntry entry = list.pUserPartitionFileList.swdl_eMMC_userpartitionentry[i];
                FireHoseProgram(entry.sRawProgramFileName, entry.sPatchFileName, ref size, ref throughput,
                    list.pSearchFileList.swdl_searchfileentry.Take(list.pSearchFileList.iNumOfSearchFileEntry).Select(e => e.sSearchFileName));
                total += size;
            }
            imageSizeInMB = total;
        }

        public void QPHONEMS_EnableReadDataValidation_FireHose(int mode) { }

        public void QPHONEMS_EnableDataLogToFile_FireHose(bool enabled) { }

        public void QPHONEMS_SetSendDataDelay_FireHose(int milliseconds) { }

        public void QPHONEMS_FireHosePower_WithDelay(string action, uint delayInSeconds)
        {
            CheckFireHose();
            if (action.Equals("reset", StringComparison.OrdinalIgnoreCase)) deviceMode = DeviceMode.Diag;
            else if (action.Equals("off", StringComparison.OrdinalIgnoreCase)) { deviceMode = DeviceMode.Diag; connectedPort = -1; }
        }

        public void QPHONEMS_FireHoseErase(string driveNumber, uint timeout)
        {
            CheckFireHose();
            partitions.Clear();
        }

        public void QPHONEMS_DLoad_SendNop(int timeout)
        {
            if (deviceMode != DeviceMode.Download) DownloadFailure("No response to NOP");
        }

        public void QPHONEMS_UploadNORImage(string armPrg, string mbn, byte skipGoToDownload, byte reset, int sleepToDownload, int sleepToGo, ref uint error)
        {
            CheckConnected();
            error = SendImages(null, "armprg", armPrg, "nor", mbn);
        }

        public void QPHONEMS_UploadEmmcUserParitionImage(string armPrg, string image, byte trustedMode, byte skipGoToDownload, int sleepToDownload, int sleepToGo, ref uint error)
        {
            CheckConnected();
            error = SendImages(null, "armprg", armPrg, "userpartition", image);
        }

        public void QPHONEMS_UploadEmmcUserParitionImageWithCDT(string armPrg, string rawProgram, string patch, string image, byte trustedMode, int sleepToDownload, int sleepToGo, ref uint error)
        {
            CheckConnected();
            error = SendImages(null, "armprg", armPrg, "rawprogram", rawProgram, "patch", patch, "cdt", image);
        }

        public void QPHONEMS_DownloadUserPartitions(string armPrg, string partitionTable, string name1, string file1, string name2, string file2, string name3, string file3,
            string name4, string file4, string name5, string file5, string name6, string file6, string name7, string file7, string name8, string file8,
            string name9, string file9, string name10, string file10, int numberOfFiles)
        {
            CheckConnected();
            string[] pairs = { name1, file1, name2, file2, name3, file3, name4, file4, name5, file5, name6, file6, name7, file7, name8, file8, name9, file9, name10, file10 };
            if (SendImages(null, "armprg", armPrg, "partitiontable", partitionTable) != 0) DownloadFailure(lastSwDownloadError);
            for (int i = 0; i < numberOfFiles && i < 10; i++)
                if (!SendImage(pairs[2 * i], pairs[2 * i + 1])) DownloadFailure(lastSwDownloadError);
        }

        public uint UploadHexFile(string directory, string hexFile, string spc, byte clearErrorLog, byte overrideModelCheck, byte skipReset, byte customArmProg,
            byte uploadArmProg, byte autoRestoreBackup, string autoRestoreBackupName)
        {
            CheckConnected();
            return SendImages(directory, "hex", hexFile);
        }

        public void DownloadCEFSFile(string file)
        {
            CheckConnected();
            if (!SendImage("cefs", file)) DownloadFailure(lastSwDownloadError);
        }

        public void UploadCEFSFile(string cefsFile, string partitionFile)
        {
            CheckConnected();
            if (SendImages(null, "partition", partitionFile, "cefs", cefsFile) != 0) DownloadFailure(lastSwDownloadError);
        }

        public void StartFactoryImageDownload(string file, byte customArmProg, uint armPrgId)
        {
            CheckConnected();
            if (!SendImage("factory", file)) DownloadFailure(lastSwDownloadError);
        }

        public void ResetPhone(int waitAfterReset)
        {
            CheckConnected();
            deviceMode = DeviceMode.Diag;
        }

        public void QPHONEMS_StrmDownload_Reset(int timeout) { deviceMode = DeviceMode.Diag; }

        public void QPHONEMS_DLoad_Reset(int timeout) { deviceMode = DeviceMode.Diag; }

        public void QPHONEMS_DLoadVersionReq(int timeout)
        {
            if (deviceMode != DeviceMode.Download) DownloadFailure("No response to the version request");
        }

        public void EraseEMMCSectors(int timeout, int sector, int numberOfSectors)
        {
            CheckConnected();
            partitions.Remove("sectors " + sector);
        }

        public void QPHONEMS_SetupStrmDlRetries(int sleepToRetryHello, int maxTriesHello, int sleepToRetryNop, int maxTriesNop) { }

        public void QPHONEMS_SetFactoryToken(string token) { CheckConnected(); partitions["token"] = System.Text.Encoding.ASCII.GetBytes(token); }

        public void QPHONEMS_FFUToRawProgram(string ffuFile, string targetDirectory)
        {
            if (!File.Exists(ffuFile)) DownloadFailure("File not found: " + ffuFile);
            string image = Path.GetFileNameWithoutExtension(ffuFile) + ".img";
            File.Copy(ffuFile, Path.Combine(targetDirectory, image), true);
            new XDocument(new XElement("data", new XElement("program", new XAttribute("filename", image), new XAttribute("label", "ffu"),
                new XAttribute("start_sector", "0")))).Save(Path.Combine(targetDirectory, "rawprogram0.xml"));
        }

        public void QPHONEMS_SwitchToEDL()
        {
            CheckConnected();
            deviceMode = DeviceMode.Sahara;
        }

        public void CheckPhoneStatus(int timeout)
        {
            CheckConnected();
            if (deviceMode == DeviceMode.Diag) throw new QC.QMSL.QMSLException("The phone is in normal (diag) mode, not in download mode");
        }

        public void StartLogging(string file) { logFile = file; File.AppendAllText(file, "QMSL log started\r\n"); }

        public void StopLogging() { logFile = null; }

        public void SetLogFlags() { }

        // QCN backup and restore: the NV items of the phone written to a file and back.

        public void EnableQcnNvItemCallBacks() { qcnNvCallBacks = true; }

        public void DisableQcnNvItemCallBacks() { qcnNvCallBacks = false; }

        public void NV_SetTargetSupportMultiSIM(bool multiSim) { }

        public void NV_SetCurrentSubscriptionIndex(int index) { }

        /// <summary>The definition file names the NV items (one ID a line) a QCN is to hold.</summary>
        public void NV_LoadNVDefinitionFile(string file, ref int totalCount, ref int qcnCount)
        {
            if (!File.Exists(file)) throw new QC.QMSL.QMSLException("File not found: " + file);
            nvDefinitions = File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => int.Parse(l.Trim())).ToList();
            totalCount = nvDefinitions.Count;
            qcnCount = 0;
        }

        private List<int> nvDefinitions;

        public void NV_LoadNVsFromMobile(ref int totalCount, ref int qcnCount)
        {
            CheckConnected();
            qcnItems.Clear();
            foreach (KeyValuePair<int, byte[]> item in NvItems.OrderBy(i => i.Key))
                if (nvDefinitions == null || nvDefinitions.Contains(item.Key))
                {
                    qcnItems.Add(new KeyValuePair<string, byte[]>(item.Key.ToString(), item.Value));
                    NvMessage("Read NV " + item.Key);
                }
            totalCount = NvItems.Count;
            qcnCount = qcnItems.Count;
        }

        public void NV_WriteNVsToQCN(string file, ref int qcnCount)
        {
            File.WriteAllLines(file, qcnItems.Select(i => i.Key + "=" + BitConverter.ToString(i.Value)));
            qcnCount = qcnItems.Count;
        }

        public void NV_WriteNVsToMobile(ref int qcnCount)
        {
            CheckConnected();
            foreach (KeyValuePair<string, byte[]> item in qcnItems)
            {
                NvItems[int.Parse(item.Key)] = item.Value;
                NvMessage("Wrote NV " + item.Key);
            }
            qcnCount = qcnItems.Count;
        }

        public void BackupNVFromMobileToQCN(string file, ref int qcnCount)
        {
            int total = 0;
            NV_LoadNVsFromMobile(ref total, ref qcnCount);
            NV_WriteNVsToQCN(file, ref qcnCount);
        }
    }
}
