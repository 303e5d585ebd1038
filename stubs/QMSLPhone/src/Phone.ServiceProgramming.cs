// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: service
// programming (NV items, ESN/MEID, SPC, EFS files, PRL, NAI profiles, SIM lock). The emulated phone
// keeps each NV item, EFS file and lock state the commands set and answers from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QC.QMSLPhone
{
    /// <summary>One mobile IP NAI profile of the phone's PDR.</summary>
    public class NAI_Info
    {
        public string name = "";
        public bool active;
        public bool enabled;
        public bool usePrefix;
        public bool useTetheredPrefix;
        public int length;
        public string nai_domain_prefix = "";
        public string nai_tethered_domain_prefix = "";
        public string nai_tethered_domain = "";
        public string nai_domain = "";
        public bool mn_ha_spi_enable;
        public short mn_ha_spi;
        public bool mn_aaa_spi_enable;
        public short mn_aaa_spi;
        public bool rev_tunnel_enable;
        public string home_addr = "";
        public string primary_ha_addr = "";
        public string secondary_ha_addr = "";
    }

    public partial class Phone
    {
        public enum UIMSIMLockPersoFeatureType
        {
            UIMSIMLOCK_NETWORK = 0,
            UIMSIMLOCK_NETWORKSUBSET = 1,
            UIMSIMLOCK_SERVICEPROVIDER = 2,
            UIMSIMLOCK_CORPORATE = 3,
            UIMSIMLOCK_SIM = 4
        }
    }
}

namespace QC.QMSLPhone
{
    /// <summary>The NV items the callers name; any other item is reached by casting its number.</summary>
    public enum nv_items_enum_type
    {
        NV_ESN_I = 0,
        NV_SEC_CODE_I = 85,
        NV_BD_ADDR_I = 447,
        NV_FTM_MODE_I = 453,
        NV_MEID_I = 1943,
        QCN_FLASH_CODE = 5059,
        NV_STANDBY_PREF_I = 10
    }

    public enum mode_enum_type
    {
        MODE_CMD_OFFLINE_A_F = 0,
        MODE_CMD_OFFLINE_F = 1,
        MODE_CMD_RESET_F = 2,
        MODE_CMD_FTM_F = 3,
        MODE_CMD_ONLINE_F = 4,
        MODE_CMD_POWEROFF_F = 6,
        // The names MFG_Utils gives the same modes.
        MODE_OFFLINE_D = MODE_CMD_OFFLINE_F,
        MODE_RESET = MODE_CMD_RESET_F,
        MODE_POWEROFF = MODE_CMD_POWEROFF_F
    }

    public class ESN_Info
    {
        public string esnHex = "";
        public string esnDecimal = "";
    }

    public class Imei_Info
    {
        public string imei = "";
    }

    public class AKey_Info
    {
        public string akeyHex = "";
        public string akeyDecimal = "";
        public string akeyChecksum = "";
    }

    public class PhoneException : Exception
    {
        public PhoneException(string message) : base(message) { }
    }

    public partial class Phone
    {
        public enum QMSL_NV_RESULT_CODE
        {
            QMSL_NV_SUCCESS = 0,
            QMSL_NV_FILE_NOT_FOUND = 1
        }

        private const string DefaultSpc = "000000";

        private readonly Dictionary<int, byte[]> nvItems = new Dictionary<int, byte[]>();
        private readonly Dictionary<string, byte[]> efsFiles = new Dictionary<string, byte[]>();
        private readonly HashSet<string> efsDirectories = new HashSet<string> { "/" };
        private readonly Dictionary<int, byte[]> prls = new Dictionary<int, byte[]>();
        private readonly Dictionary<int, NAI_Info> naiProfiles = new Dictionary<int, NAI_Info>();
        private readonly Dictionary<int, string[]> naiPasswords = new Dictionary<int, string[]>();
        private readonly Dictionary<int, string> mdns = new Dictionary<int, string>();
        private readonly Dictionary<int, string[]> imsis = new Dictionary<int, string[]>();
        private readonly Dictionary<ushort, uint[]> fuses = new Dictionary<ushort, uint[]>();
        private readonly Dictionary<UIMSIMLockPersoFeatureType, byte[]> persoData = new Dictionary<UIMSIMLockPersoFeatureType, byte[]>();
        private readonly HashSet<UIMSIMLockPersoFeatureType> persoActive = new HashSet<UIMSIMLockPersoFeatureType>();
        private readonly Random random = new Random();
        private bool spcUnlocked;
        private bool ftmMode;
        private int activeNaiProfile;
        private string imei = "";
        private byte[] bdAddress = new byte[6];
        private uint wpStatus;
        private static readonly Dictionary<int, Phone> portPhones = new Dictionary<int, Phone>();

        /// <summary>The NV items the phone holds, by item number.</summary>
        public IDictionary<int, byte[]> NvItems { get { return nvItems; } }

        /// <summary>The files of the phone's EFS, by path.</summary>
        public IDictionary<string, byte[]> EfsFiles { get { return efsFiles; } }

        /// <summary>The SIM lock (personalisation) data set for each feature.</summary>
        public IDictionary<UIMSIMLockPersoFeatureType, byte[]> PersoData { get { return persoData; } }

        /// <summary>The status of the last packet (efuse) command.</summary>
        public string PacketStatus { get; private set; }

        /// <summary>0xFFFF connects to the first phone attached.</summary>
        public void ConnectToServer(int comPort)
        {
            ConnectToServer(comPort == 0xFFFF ? AttachedPorts()[0] : comPort, TargetType.QLIB_TARGET_TYPE_MSM_MDM, DiagType.QLIB_DIAG_TYPE_STANDARD);
        }

        public void ConnectToServer(int comPort, uint timeout)
        {
            ConnectToServer(comPort);
        }

        public void DisconnectToServer() { DisconnectServer(); }

        public uint GetPhoneComPort() { return (uint)Math.Max(connectedPort, 0); }

        public bool activateResource(string resource) { return true; }

        public void ChangeFTM_ModeRuntime(bool ftm) { ftmMode = ftm; }

        public void ModeControl(mode_enum_type mode, int delay)
        {
            CheckConnected();
            if (mode == mode_enum_type.MODE_CMD_RESET_F) { spcUnlocked = false; ftmMode = NvItemValue(nv_items_enum_type.NV_FTM_MODE_I, 1)[0] == 1; }
            if (mode == mode_enum_type.MODE_CMD_POWEROFF_F) connectedPort = -1;
        }

        private byte[] NvItemValue(nv_items_enum_type item, int length)
        {
            byte[] value;
            return nvItems.TryGetValue((int)item, out value) ? value : new byte[length];
        }

        private static readonly nv_items_enum_type[] SpcProtectedItems =
            { nv_items_enum_type.NV_ESN_I, nv_items_enum_type.NV_MEID_I, nv_items_enum_type.NV_SEC_CODE_I, nv_items_enum_type.QCN_FLASH_CODE };

        /// <summary>The security-protected items are locked once an SPC other than the default is set, until it is sent.</summary>
        private void CheckUnlocked(nv_items_enum_type item)
        {
            byte[] spc = NvItemValue(nv_items_enum_type.NV_SEC_CODE_I, 6);
            bool defaultSpc = spc.All(b => b == 0) || System.Text.Encoding.ASCII.GetString(spc, 0, Math.Min(6, spc.Length)) == DefaultSpc;
            if (SpcProtectedItems.Contains(item) && !spcUnlocked && !defaultSpc)
                throw new PhoneException("NV item " + (int)item + " is locked: send the SPC first");
        }

        /// <summary>Writes an NV item; the security-protected ones need the SPC sent first.</summary>
        public void NVWrite(nv_items_enum_type item, byte[] data, short length)
        {
            CheckConnected();
            CheckUnlocked(item);
            nvItems[(int)item] = data.Take(Math.Min((int)length, data.Length)).ToArray();
        }

        /// <summary>Reads an NV item into data; an item never written is refused.</summary>
        public void NVRead(nv_items_enum_type item, byte[] data, short length)
        {
            CheckConnected();
            CheckUnlocked(item);
            byte[] value;
            if (!nvItems.TryGetValue((int)item, out value))
                throw new PhoneException("NV item " + (int)item + " is inactive");
            Array.Clear(data, 0, Math.Min((int)length, data.Length));
            Array.Copy(value, data, Math.Min(Math.Min(value.Length, data.Length), length));
        }

        public void EFS_SyncWithWait(int timeout) { CheckConnected(); }

        /// <summary>The SPC unlocks service programming when it matches NV_SEC_CODE_I (default 000000).</summary>
        public bool SendSPC(string spc)
        {
            CheckConnected();
            byte[] stored = NvItemValue(nv_items_enum_type.NV_SEC_CODE_I, 6);
            string current = stored.All(b => b == 0) ? DefaultSpc : System.Text.Encoding.ASCII.GetString(stored, 0, Math.Min(6, stored.Length));
            spcUnlocked = spc == current;
            return spcUnlocked;
        }

        public bool SendSPC(byte[] spc)
        {
            return SendSPC(System.Text.Encoding.ASCII.GetString(spc, 0, Math.Min(6, spc.Length)));
        }

        public void GenerateRandomIntegerNumber(int digits, ref string number)
        {
            number = string.Concat(Enumerable.Range(0, digits).Select(i => random.Next(10).ToString()));
        }

        public void GetPhoneVersionInfo(out string swVersion, out string compileDate)
        {
            CheckConnected();
            byte[] version;
            swVersion = partitions.TryGetValue("modem", out version) ? "M" + version.Length.ToString("X8") : "AMSS.EMULATED";
            compileDate = DateTime.Today.ToString("MMM dd yyyy");
        }

        // ESN, MEID, IMEI, A-key

        public void WriteESNNumber(string esn)
        {
            uint value = Convert.ToUInt32(esn, 16);
            NVWrite(nv_items_enum_type.NV_ESN_I, BitConverter.GetBytes(value), 4);
        }

        public void ReadESN(ref ESN_Info info)
        {
            CheckConnected();
            uint value = BitConverter.ToUInt32(NvItemValue(nv_items_enum_type.NV_ESN_I, 4), 0);
            info.esnHex = value.ToString("X8");
            info.esnDecimal = ((value >> 24) & 0xFF).ToString("D3") + (value & 0xFFFFFF).ToString("D8");
        }

        public void ReadMEID(ref string meid)
        {
            CheckConnected();
            meid = BitConverter.ToUInt64(NvItemValue(nv_items_enum_type.NV_MEID_I, 8), 0).ToString("X14");
        }

        /// <summary>The pseudo ESN: 0x80 then the low 24 bits of the SHA-1 of the MEID's 7 bytes.</summary>
        public void ReadPseudoESN(ref string pesn)
        {
            CheckConnected();
            byte[] meid = NvItemValue(nv_items_enum_type.NV_MEID_I, 8).Take(7).Reverse().ToArray();
            if (meid.All(b => b == 0)) { pesn = "00000000"; return; }
            byte[] sha = System.Security.Cryptography.SHA1.Create().ComputeHash(meid);
            pesn = "80" + sha[17].ToString("X2") + sha[18].ToString("X2") + sha[19].ToString("X2");
        }

        public void ReadIMEI(out Imei_Info info)
        {
            CheckConnected();
            info = new Imei_Info { imei = imei };
        }

        /// <summary>An A-key checksum: the 6 low digits of a CRC of the A-key and the ESN/MEID.</summary>
        public void GenerateAKeyChecksum(string akey, string esnOrMeid, ref string checksum)
        {
            checksum = (Crc32(System.Text.Encoding.ASCII.GetBytes(akey + esnOrMeid)) % 1000000).ToString("D6");
        }

        public void GenerateAKeyChecksum(string akey, string esnOrMeid, out string checksum, bool unused = false)
        {
            checksum = "";
            GenerateAKeyChecksum(akey, esnOrMeid, ref checksum);
        }

        public void GenerateAKeyInfo(string esnOrMeid, ref AKey_Info info)
        {
            string digits = "";
            GenerateRandomIntegerNumber(14, ref digits);
            string checksum = "";
            GenerateAKeyChecksum(digits, esnOrMeid, ref checksum);
            info.akeyDecimal = digits + checksum;
            info.akeyHex = ulong.Parse(digits).ToString("X");
            info.akeyChecksum = checksum;
        }

        public void GenerateAKeyInfo(string esnOrMeid, out AKey_Info info, bool unused = false)
        {
            info = new AKey_Info();
            GenerateAKeyInfo(esnOrMeid, ref info);
        }

        public void WriteAKeyNumber(string akey, string spc)
        {
            if (!SendSPC(spc)) throw new PhoneException("SPC refused");
            nvItems[25] = System.Text.Encoding.ASCII.GetBytes(akey);
        }

        // EFS

        private void CheckEfsParent(string path)
        {
            int slash = path.TrimEnd('/').LastIndexOf('/');
            string parent = slash <= 0 ? "/" : path.Substring(0, slash);
            if (!efsDirectories.Contains(parent)) throw new PhoneException("EFS directory not found: " + parent);
        }

        /// <summary>Writes a file, making the directories of its path as EFS2's put does.</summary>
        public void EFSWriteFile(string localFile, string efsFile)
        {
            CheckConnected();
            for (int slash = efsFile.IndexOf('/', 1); slash > 0; slash = efsFile.IndexOf('/', slash + 1))
                efsDirectories.Add(efsFile.Substring(0, slash));
            efsFiles[efsFile] = File.ReadAllBytes(localFile);
        }

        public void EFSReadFile(string localFile, string efsFile)
        {
            CheckConnected();
            byte[] data;
            if (!efsFiles.TryGetValue(efsFile, out data)) throw new PhoneException("EFS file not found: " + efsFile);
            File.WriteAllBytes(localFile, data);
        }

        public void EFSDeleteFile(string efsFile)
        {
            CheckConnected();
            if (!efsFiles.Remove(efsFile)) throw new PhoneException("EFS file not found: " + efsFile);
        }

        public void EFS_Put_ItemFile(string localFile, string efsFile) { EFSWriteFile(localFile, efsFile); }

        public void EFS_Get_ItemFile(string localFile, string efsFile, int length)
        {
            CheckConnected();
            byte[] data;
            if (!efsFiles.TryGetValue(efsFile, out data)) throw new PhoneException("EFS item not found: " + efsFile);
            File.WriteAllBytes(localFile, data.Take(length).ToArray());
        }

        public void EFS_Make_GoldenCopy(string backup, ref long errorCode)
        {
            CheckConnected();
            errorCode = 0;
            foreach (string file in efsFiles.Keys.Where(f => !f.StartsWith("/golden/")).ToList())
                efsFiles["/golden" + file] = efsFiles[file];
        }

        public void EFSCreateDirectory(string directory)
        {
            CheckConnected();
            CheckEfsParent(directory);
            efsDirectories.Add(directory.TrimEnd('/'));
        }

        public void EFSRemoveDirectory(string directory)
        {
            CheckConnected();
            string dir = directory.TrimEnd('/');
            if (efsFiles.Keys.Any(f => f.StartsWith(dir + "/")) || efsDirectories.Any(d => d.StartsWith(dir + "/")))
                throw new PhoneException("EFS directory not empty: " + dir);
            if (!efsDirectories.Remove(dir)) throw new PhoneException("EFS directory not found: " + dir);
        }

        public void EFSRemoveTree(string directory)
        {
            CheckConnected();
            string dir = directory.TrimEnd('/');
            foreach (string f in efsFiles.Keys.Where(f => f.StartsWith(dir + "/")).ToList()) efsFiles.Remove(f);
            efsDirectories.RemoveWhere(d => d == dir || d.StartsWith(dir + "/"));
        }

        public void EFSVerifyDirectory(string directory)
        {
            CheckConnected();
            if (!efsDirectories.Contains(directory.TrimEnd('/'))) throw new PhoneException("EFS directory not found: " + directory);
        }

        // PRL and QCN files

        public bool BackupPRLFile(string file, string spc, int nam, ref string error)
        {
            byte[] prl;
            if (!SendSPC(spc)) { error = "SPC refused"; return false; }
            if (!prls.TryGetValue(nam, out prl)) { error = "No PRL on NAM " + nam; return false; }
            File.WriteAllBytes(file, prl);
            return true;
        }

        /// <summary>A PRL starts with its size (2 bytes, big endian); a file whose size disagrees is refused.</summary>
        public bool RestorePRLFile(string file, string spc, int nam, ref string error)
        {
            if (!SendSPC(spc)) { error = "SPC refused"; return false; }
            if (!File.Exists(file)) { error = "File not found: " + file; return false; }
            byte[] prl = File.ReadAllBytes(file);
            if (prl.Length < 2 || (prl[0] << 8 | prl[1]) != prl.Length) { error = "Invalid PRL size"; return false; }
            prls[nam] = prl;
            return true;
        }

        public bool CreateQCNFile(string file, string spc, ref string error)
        {
            if (!SendSPC(spc)) { error = "SPC refused"; return false; }
            File.WriteAllLines(file, nvItems.OrderBy(i => i.Key).Select(i => i.Key + "=" + BitConverter.ToString(i.Value)));
            return true;
        }

        public bool RestoreQCNFile(string file, string spc, bool skipReset, ref string error)
        {
            if (!SendSPC(spc)) { error = "SPC refused"; return false; }
            if (!File.Exists(file)) { error = "File not found: " + file; return false; }
            int count = 0, result = 0;
            LoadNVsFromQCN(file, ref count, ref result);
            NV_WriteNVsToMobile(ref count);
            return true;
        }

        /// <summary>Loads the NV items of a QCN file into memory: count gets their number, error a QMSL_NV_RESULT_CODE.</summary>
        public void LoadNVsFromQCN(string file, ref int count, ref int error)
        {
            if (!File.Exists(file)) { error = (int)QMSL_NV_RESULT_CODE.QMSL_NV_FILE_NOT_FOUND; return; }
            qcnItems.Clear();
            foreach (string line in File.ReadAllLines(file).Where(l => l.Contains("=")))
            {
                string[] parts = line.Split('=');
                byte[] value = parts[1].Length == 0 ? new byte[0] : parts[1].Split('-').Select(b => Convert.ToByte(b, 16)).ToArray();
                qcnItems.Add(new KeyValuePair<string, byte[]>(parts[0], value));
                NvMessage("Loaded NV " + parts[0]);
            }
            count = qcnItems.Count;
            error = (int)QMSL_NV_RESULT_CODE.QMSL_NV_SUCCESS;
        }

        // PDR: MDN, IMSI and mobile IP NAI profiles

        private bool PdrUnlocked(string spc, ref string error)
        {
            CheckConnected();
            error = "";
            if (SendSPC(spc)) return true;
            error = "SPC refused";
            return false;
        }

        public void ReadMDN(int index, string spc, ref string mdn, ref string pcs, ref string error)
        {
            if (!PdrUnlocked(spc, ref error)) return;
            mdns.TryGetValue(index, out mdn);
            mdn = mdn ?? "";
            pcs = mdn;
        }

        public void WriteMDN(int index, string spc, string mdn, ref string error)
        {
            if (PdrUnlocked(spc, ref error)) mdns[index] = mdn;
        }

        public void ReadPDR_IMSI(int index, string spc, ref string mcc, ref string elevenTwelve, ref string min1, ref string min2, ref string accolc, ref string error)
        {
            if (!PdrUnlocked(spc, ref error)) return;
            string[] imsi;
            if (!imsis.TryGetValue(index, out imsi)) imsi = new[] { "", "", "", "", "" };
            mcc = imsi[0]; elevenTwelve = imsi[1]; min1 = imsi[2]; min2 = imsi[3]; accolc = imsi[4];
        }

        /// <summary>
        /// The IMSI as one byte per digit, last digit first; read first to last: MCC (3), MNC (2),
        /// then MIN2 (3) and MIN1 (7).
        /// </summary>
        public void WritePDR_IMSI(int index, byte[] imsi, string spc, ref string mcc, ref string elevenTwelve, ref string min1, ref string min2, ref string accolc, ref string error)
        {
            if (!PdrUnlocked(spc, ref error)) return;
            string digits = new string(imsi.Reverse().Select(d => (char)('0' + d)).ToArray());
            if (digits.Length != 15 || !digits.All(char.IsDigit)) { error = "Invalid IMSI " + digits; return; }
            mcc = digits.Substring(0, 3); elevenTwelve = digits.Substring(3, 2); min2 = digits.Substring(5, 3); min1 = digits.Substring(8, 7);
            imsis[index] = new[] { mcc, elevenTwelve, min1, min2, accolc };
        }

        private NAI_Info Nai(int index)
        {
            NAI_Info nai;
            if (!naiProfiles.TryGetValue(index, out nai)) naiProfiles[index] = nai = new NAI_Info();
            return nai;
        }

        public void ReadNAIEnable(int index, string spc, ref bool enabled, ref string error)
        {
            if (PdrUnlocked(spc, ref error)) enabled = Nai(index).enabled;
        }

        public void WriteNAIEnable(int index, string spc, bool enabled, ref string error)
        {
            if (PdrUnlocked(spc, ref error)) Nai(index).enabled = enabled;
        }

        public void ReadActiveNAIProfile(string spc, ref int profile, ref string error)
        {
            if (PdrUnlocked(spc, ref error)) profile = activeNaiProfile;
        }

        public void WriteActiveNAIProfile(string spc, int profile, ref string error)
        {
            if (PdrUnlocked(spc, ref error)) activeNaiProfile = profile;
        }

        public void ReadNAIPassword(int index, string spc, ref string haPassword, ref string aaaPassword, ref string error)
        {
            if (!PdrUnlocked(spc, ref error)) return;
            string[] passwords;
            if (!naiPasswords.TryGetValue(index, out passwords)) passwords = new[] { "", "" };
            haPassword = passwords[0];
            aaaPassword = passwords[1];
        }

        public void WriteNAIPassword(int index, string spc, string haPassword, string aaaPassword, ref string error)
        {
            if (PdrUnlocked(spc, ref error)) naiPasswords[index] = new[] { haPassword, aaaPassword };
        }

        public void ReadPDR_NAI_Info(int index, string spc, ref NAI_Info info, ref string error)
        {
            if (!PdrUnlocked(spc, ref error)) return;
            NAI_Info nai = Nai(index);
            info = (NAI_Info)nai.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(nai, null);
        }

        public void WritePDR_NAI_Info(int index, string spc, NAI_Info info, ref string error)
        {
            if (!PdrUnlocked(spc, ref error)) return;
            if (info.name.Length > 72) { error = "NAI too long"; return; }
            naiProfiles[index] = info;
        }

        // eFuses: the registers of each chain, blown bits stay blown

        private bool WriteFuses(uint[] registers, ushort chain)
        {
            CheckConnected();
            if (!ftmMode) { PacketStatus = "Not in FTM mode"; return false; }
            uint[] current;
            if (!fuses.TryGetValue(chain, out current)) current = new uint[registers.Length];
            fuses[chain] = registers.Select((r, i) => r | (i < current.Length ? current[i] : 0)).ToArray();
            PacketStatus = "OK";
            return true;
        }

        private bool ReadFuses(uint[] registers, ushort chain)
        {
            CheckConnected();
            if (!ftmMode) { PacketStatus = "Not in FTM mode"; return false; }
            uint[] current;
            if (!fuses.TryGetValue(chain, out current)) current = new uint[0];
            Array.Clear(registers, 0, registers.Length);
            Array.Copy(current, registers, Math.Min(current.Length, registers.Length));
            PacketStatus = "OK";
            return true;
        }

        public bool WriteEfuseRegs(uint[] registers, ushort chain) { return WriteFuses(registers, chain); }

        public bool ReadEfuseRegs(uint[] registers, ushort chain) { return ReadFuses(registers, chain); }

        public bool WriteEfuseRegs_V2(uint[] registers, ushort chain) { return WriteFuses(registers, chain); }

        public bool ReadEfuseRegs_V2(uint[] registers, ushort chain) { return ReadFuses(registers, chain); }

        // SIM lock (MMGSDI personalisation)

        private bool mmgsdiClient, mmgsdiSession;

        public void MMGSDI_CLIENT_ID_AND_EVT_REG_CMD(ref uint status) { CheckConnected(); mmgsdiClient = true; status = 0; }

        public void MMGSDI_CLIENT_ID_AND_EVT_DEREG_CMD(ref uint status) { mmgsdiClient = false; status = 0; }

        public void MMGSDI_SESSION_OPEN_CMD(ref uint status) { mmgsdiSession = mmgsdiClient; status = mmgsdiSession ? 0u : 1u; }

        public void MMGSDI_SESSION_CLOSE_CMD(ref uint channelId, ref uint cookieLength, byte[] cookie, ref uint status)
        {
            status = mmgsdiSession ? 0u : 1u;
            mmgsdiSession = false;
        }

        public void MMGSDI_SESSION_PERSO_SET_DATA_CMD(UIMSIMLockPersoFeatureType feature, uint length, byte[] data, ref uint status)
        {
            if (!mmgsdiSession) { status = 1; return; }
            persoData[feature] = data.Take((int)length).ToArray();
            status = 0;
        }

        public void MMGSDI_SESSION_PERSO_GET_KEY_CMD(UIMSIMLockPersoFeatureType feature, uint keyType, ref uint length, byte[] key, ref uint status)
        {
            byte[] data;
            if (!mmgsdiSession || !persoData.TryGetValue(feature, out data)) { status = 1; length = 0; return; }
            byte[] k = System.Text.Encoding.ASCII.GetBytes(((uint)data.Aggregate(17, (h, b) => h * 31 + b) % 100000000).ToString("D8"));
            Array.Copy(k, key, k.Length);
            length = (uint)k.Length;
            status = 0;
        }

        private bool PersoKeyMatches(UIMSIMLockPersoFeatureType feature, uint length, byte[] key)
        {
            uint expectedLength = 0, status = 0;
            byte[] expected = new byte[16];
            MMGSDI_SESSION_PERSO_GET_KEY_CMD(feature, 0, ref expectedLength, expected, ref status);
            return status == 0 && expectedLength == length && expected.Take((int)length).SequenceEqual(key.Take((int)length));
        }

        public void MMGSDI_SESSION_PERSO_ACTIVATE_CMD(UIMSIMLockPersoFeatureType feature, uint length, byte[] key, ref uint remaining, ref uint remainingUnblock, ref uint retryApproach, ref uint status)
        {
            status = PersoKeyMatches(feature, length, key) ? 0u : 1u;
            if (status == 0) persoActive.Add(feature);
            remaining = 3; remainingUnblock = 10;
        }

        public void MMGSDI_SESSION_PERSO_DEACTIVATE_CMD(UIMSIMLockPersoFeatureType feature, uint length, byte[] key, ref uint remaining, ref uint remainingUnblock, ref uint retryApproach, ref uint status)
        {
            status = PersoKeyMatches(feature, length, key) ? 0u : 1u;
            if (status == 0) persoActive.Remove(feature);
            remaining = 3; remainingUnblock = 10;
        }

        // FTM AP file transfer and Windows Phone provisioning

        public void FTM_AP_WriteFile(ref ushort errorCode, string remoteFile, string localFile)
        {
            CheckConnected();
            if (!File.Exists(localFile)) { errorCode = 1; return; }
            efsFiles["ap:" + remoteFile] = File.ReadAllBytes(localFile);
            errorCode = 0;
        }

        public void FTM_AP_ReadFile(ref ushort errorCode, string remoteFile, string localFile)
        {
            CheckConnected();
            byte[] data;
            if (!efsFiles.TryGetValue("ap:" + remoteFile, out data)) { errorCode = 1; return; }
            File.WriteAllBytes(localFile, data);
            errorCode = 0;
        }

        public void FTM_AP_ERASE_ALL_FILES(ref ushort errorCode)
        {
            CheckConnected();
            foreach (string f in efsFiles.Keys.Where(k => k.StartsWith("ap:")).ToList()) efsFiles.Remove(f);
            errorCode = 0;
        }

        private void WpProvision(string name, string file, ref uint errorCode)
        {
            CheckConnected();
            if (!File.Exists(file)) { errorCode = 1; return; }
            efsFiles["wp:" + name] = File.ReadAllBytes(file);
            errorCode = 0;
        }

        public void FTM_WP_FUSE_CHECK(byte[] data, ref uint errorCode) { CheckConnected(); errorCode = fuses.Count > 0 ? 0u : 1u; }
        public void FTM_WP_PROVISION_FILE(string file, ref ushort dppType, ref uint errorCode) { WpProvision("file" + dppType, file, ref errorCode); }
        public void FTM_WP_PROVISION_SSD(string file, ref uint errorCode) { WpProvision("ssd", file, ref errorCode); }
        public void FTM_WP_PROVISION_HDCP_CEK(string file, ref uint errorCode) { WpProvision("hdcp_cek", file, ref errorCode); }
        public void FTM_WP_PROVISION_HDCP_DATA(string file, ref uint errorCode) { WpProvision("hdcp_data", file, ref errorCode); }
        public void FTM_WP_PROVISION_OPM_PUB(string file, ref uint errorCode) { WpProvision("opm_pub", file, ref errorCode); }
        public void FTM_WP_PROVISION_OPM_PRIV(string file, ref uint errorCode) { WpProvision("opm_priv", file, ref errorCode); }
        public void FTM_WP_PROVISION_OVK_HASH(string file, ref uint errorCode) { WpProvision("ovk_hash", file, ref errorCode); }
        public void FTM_WP_LOCK_DEVICE(ref uint errorCode) { CheckConnected(); efsFiles["wp:locked"] = new byte[] { 1 }; errorCode = 0; }

        public void FTM_WP_GET_DEVICE_UNIQUE_ID(byte[] id, ref uint errorCode)
        {
            CheckConnected();
            byte[] unique = System.Security.Cryptography.SHA1.Create().ComputeHash(BitConverter.GetBytes(connectedPort));
            Array.Copy(unique, id, Math.Min(unique.Length, id.Length));
            errorCode = 0;
        }

        public bool WP7_WRITE_DPP_Buffer(string file, ref uint status)
        {
            CheckConnected();
            status = File.Exists(file) ? 0u : 1u;
            if (status == 0) efsFiles["dpp:" + Path.GetFileName(file)] = File.ReadAllBytes(file);
            return status == 0;
        }

        public bool WP7_WRITE_PVK(string file, ref uint status) { return WP7_WRITE_DPP_Buffer(file, ref status); }

        public bool WP7_COMMIT_DPP(ref uint status)
        {
            CheckConnected();
            status = efsFiles.Keys.Any(k => k.StartsWith("dpp:")) ? 0u : 1u;
            wpStatus = status;
            return status == 0;
        }

        public bool WP7_SWITCH_OFF_FTM(ref uint status) { CheckConnected(); ftmMode = false; status = wpStatus; return true; }

        // Bluetooth FTM: the BD address, and HCI commands answered by a log packet

        public void FTM_BT_HCI_Reset() { CheckConnected(); lock (logMessages) logMessages.RemoveAll(m => m.logCode == BtHciLogCode); }

        public void FTM_BT_SET_LegacyLoggingMode(short mode) { CheckConnected(); }

        public void FTM_BT_SET_BD_ADDR(byte[] address) { CheckConnected(); bdAddress = address.Take(6).ToArray(); }

        public byte[] FTM_BT_GET_BD_ADDR() { CheckConnected(); return bdAddress.ToArray(); }

        public void flushLogQueue(int logCode) { lock (logMessages) logMessages.RemoveAll(m => m.logCode == logCode); }

        public void StartAsyncCapture(int a, int b) { }

        private const ushort BtHciLogCode = 0x117C;

        private const byte BtNvRead = 0x0B, BtNvWrite = 0x0C;
        private readonly Dictionary<byte, byte[]> btNvItems = new Dictionary<byte, byte[]>();

        /// <summary>
        /// The BT SoC's FTM user commands: NV write (0x0C, item, data) and NV read (0x0B, item) of its
        /// persist items. Each is answered, when its log code is on, by a log packet whose payload is
        /// 0x04 0x0E, the command, then 0 (write done) or the item and its data (read).
        /// </summary>
        public void FTM_BT_HCI_USER_CMD(byte[] command, byte length)
        {
            CheckConnected();
            List<byte> payload = new List<byte> { 0x04, 0x0E, command[0] };
            if (command[0] == BtNvWrite)
            {
                btNvItems[command[1]] = command.Skip(2).Take(length - 2).ToArray();
                payload.Add(0);
            }
            else if (command[0] == BtNvRead)
            {
                byte[] item;
                if (!btNvItems.TryGetValue(command[1], out item)) return;
                payload.Add(command[1]);
                payload.AddRange(item);
            }
            if (enabledLogCodes.Contains(BtHciLogCode))
                QueueLog(BtHciLogCode, payload.ToArray());
        }

        public bool getLogMessage(out DiagLogMessage message, int logCode, int timeout)
        {
            return getLogMessage(out message, (ushort)logCode);
        }
    }
}
