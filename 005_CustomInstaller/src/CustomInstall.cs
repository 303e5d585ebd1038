/*
 * Implements the custom actions of a Windows Installer setup through System.Configuration.Install.
 * Install reads the target folder and equipment choices from Context.Parameters and writes an
 * equipment XML file. It then backs up and refreshes a calibration database, registers COM servers
 * and type libraries with regasm, regsvr32 and /regserver switches, creates local user groups and
 * prepends the bin folder to the Path variable. Afterwards it deletes files and folders named in
 * text lists under temp and removes old uninstall registry entries. The target folder is stored
 * under the key "dst" in the installer state so that Uninstall can find it again. Paths are mostly
 * built by string concatenation, so dst is expected to end with a backslash.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices;

namespace CustomInstaller
{
    /// <summary>
    /// RunInstaller(true) lets installutil or a setup custom action find this class and call
    /// Install, Commit, Rollback and Uninstall on it. The state dictionary those calls receive is
    /// the only channel that carries dst from install time to uninstall time.
    /// </summary>
    [RunInstaller(true)]
    public class CustomInstall : Installer
    {
        //Environment variable under which QSPR EXE is stored
        private const string SUBKEY = @"Path";
        /// <summary>
        /// The same constant is used to create the group and later to look it up in
        /// AddAdminUsersToQSPRPowerUsersGroup, so both steps depend on this exact name.
        /// </summary>
        private const string QTM_POWER_USERS = "QSPR Power Users";
        /// <summary>
        /// Written as the group's Description property through the WinNT provider when the group is
        /// first committed.
        /// </summary>
        private const string QTM_GROUP_DESCRIPTION = "QSPR Power Users have Engineer Privileges to run QSPR";

        /// <summary>
        /// Name of the second local group created by AddQSPRTechUsersGroup; nothing in this class
        /// adds members to it.
        /// </summary>
        private const string QTM_TECH_USERS = "QSPR Tech Users";
        /// <summary>
        /// Description stored on the tech users group when it is created.
        /// </summary>
        private const string QTM_TECH_GROUP_DESCRIPTION = "QSPR Tech Users have Technician Privileges to run QSPR";
        
        /// <summary>
        /// A public parameterless constructor is what the install framework uses to instantiate a
        /// RunInstaller class, so it must stay even though it does nothing.
        /// </summary>
        public CustomInstall()
        {
        }

        //Runs at the start of installation
        public override void Install(IDictionary stateSaver)
        {
            // base.Install runs any child installers in the Installers collection and raises the
            // Before/AfterInstall events before the custom steps below.
            base.Install(stateSaver);
            // Each log line gets a timestamp from WriteLogMsg; the leading blank lines separate
            // one run from the next in the appended log file.
            WriteLogMsg("\n\nBegin Install");

            //Log machine's info
            WriteLogMsg("Computer Name: " + Environment.MachineName + "\nOS: " + Environment.OSVersion + "\nVersion: " + Environment.Version + "\nUserName: " + Environment.UserName);
            
            //initialize values for the parameters to pass to installutil
            string te="8960";
            // Stays empty when no dst parameter was passed; every path built from it then becomes
            // relative to the process's current directory, for example
            // "Databases\equipconfig.xml".
            string dir = "";
            // These defaults apply when the matching key is missing from Context.Parameters; they
            // are strings because they end up concatenated into XML attribute text.
            string pad = "1";
            string sad="96";
            string powersupplypresent="3";
            string powersupplyaddress="6";
            string GpsEquippresent="0";
            string GPSE="0";  
            string gpsEmulatorAddr="0"; 
            string cwpresent="0";
            string cwgpib="5";
            string broadcastPresent="0";
            string broadcastAddr="5"; 
            string ipAddress="192.168.0.1";
            string batteryAnalyzerPresent="0";
            string batteryAnalyzerAddr="1";
            string tempChamberPresent="0";
            string tempChamberAddr="2";
            string femtoPresent="0";
            string femtoAddr="1";

            // Context.Parameters is a StringDictionary, which stores keys in lower case, so
            // comparing against lower-case literals also matches /DST=... or /Dst=... on the
            // command line.
            foreach (DictionaryEntry de in Context.Parameters)
            {
                if (de.Key.ToString().Equals("dst"))
                {
                    dir = de.Value.ToString();
                    break;
                }
            }
            // Hashtable.Add throws if "dst" is already in the dictionary, so this must run once
            // per state dictionary; the saved value is what Uninstall and Rollback read back.
            stateSaver.Add("dst", dir);            
            // Second pass over the same parameters: each entry is compared with every known key,
            // and unknown keys are not rejected. Every entry, known or not, is logged as key=value
            // at the end of the loop.
            foreach (DictionaryEntry de in Context.Parameters)
            {
                if (de.Key.ToString().Equals("te")) //"Test equipment selection"
                {
                    te = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("pad")) //"primary address"
                {
                    pad = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("sad")) //"secondary address"
                {
                    sad = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("ps")) //"power supply"
                {
                    powersupplypresent = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("psgpib")) //"gpib address for power supply"
                {
                    powersupplyaddress = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("gps")) //"GPS equipment present?"
                {
                    GpsEquippresent = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("gpse")) //"GPS emulator"
                {
                    GPSE = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("gpscounter")) //"gpib address for GPS equipment"
                {
                    gpsEmulatorAddr = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("cw")) //"CW generator"
                {
                    cwpresent = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("cwgpib")) //"gpib address for CW generator"
                {
                    cwgpib = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("ba")) //"battery analyzer"
                {
                    batteryAnalyzerPresent = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("baaddr")) //"gpib address for battery analyzer"
                {
                    batteryAnalyzerAddr = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("tc")) //"temperature chamber"
                {
                    tempChamberPresent = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("tcaddr")) //"gpib address for temperature chamber"
                {
                    tempChamberAddr = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("femto")) //"femto chamber"
                {
                    femtoPresent = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("femtoaddr")) //"gpib address for femto"
                {
                    femtoAddr = de.Value.ToString();
                }

                
                if (de.Key.ToString().Equals("wcnte")) //"WCN Test equipment selection"
                {
                    String wcnte = de.Value.ToString();
                }
                if (de.Key.ToString().Equals("qseqte")) //"QSEQ Test equipment selection"
                {
                    String qseqte = de.Value.ToString();
                }
                string myString;
                myString = de.Key.ToString() + "=" + de.Value.ToString();
                WriteLogMsg(myString);
            }
            // The twenty values are bound positionally to CreateEquipConfig's parameter list, so
            // adding or reordering a parameter there means changing this call to match. The XML
            // file is written before any database or registration step.
            CreateEquipConfig(dir, te, pad, sad, powersupplypresent, powersupplyaddress, GpsEquippresent, GPSE, gpsEmulatorAddr, cwpresent, cwgpib, broadcastPresent, broadcastAddr,ipAddress, batteryAnalyzerPresent,batteryAnalyzerAddr,tempChamberPresent,tempChamberAddr, femtoPresent,femtoAddr); //generate equipconfig.xml file

            // The order matters: BackupCalDB copies the current CalDB_NET.xml to .old, and only
            // then does CopyNewCalDB overwrite it with the .latest copy. Reversing them would back
            // up the new file instead of the old one.
            BackupCalDB(dir);
            CopyNewCalDB(dir);
            // Removes the extracted sample log folder so that stale logs from an earlier install
            // do not remain next to new ones.
            RemoveELBERIASampleLogs(dir);
            DeleteMFCfiles(dir);
            // QSPR3_Install starts with the .NET check, which throws when the framework key is
            // missing. By then equipconfig.xml and the calibration database have already been
            // written.
            QSPR3_Install(dir);

            // Path.Combine adds the separator itself here, while QRCT_Registration builds its
            // paths by concatenation, so the folder must end with a backslash for both to agree.
            if (File.Exists(Path.Combine(Path.Combine(dir, "QRCT3"), "QRCT.exe")) == true)
            {
                QRCT_Registration(dir);
            }

            // Each COM server helper only acts if its executable or DLL exists. A failure to start
            // it shows a message box and rethrows, which fails Install at this point.
            RegisterComServers(dir);

            // The ELBERIA3220 file list is processed before its folders are removed.
            // Directory.Delete with recursive false only removes folders that are already empty.
            RemoveELBERIA3220XTTFiles(dir);
            RemoveELBERIA3220XTTFolder(dir);

            // Same pairing as for 3220: the list file deletes individual files first, so that
            // RemoveELBERIA3421XTTFolder's non-recursive deletes find empty folders.
            RemoveXTTs(dir, @"temp\ELBERIA3421_XTTs_ToBeDeleted.txt");
            RemoveELBERIA3421XTTFolder(dir);

            // Each RemoveXTTs call does nothing when its list file is missing, so these calls can
            // run in any installation state.
            RemoveXTTs(dir, @"temp\ELBERIA3522_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA3622_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA3821_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA3921_XTTs_ToBeDeleted.txt");
            // Runs after the 3921 list so that the single multimode folder it targets is already
            // emptied of listed files.
            RemoveELBERIA3921XTTFolder(dir);

            RemoveXTTs(dir, @"temp\ELBERIA4020_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4120_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4220_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4321_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4421_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4620_XTTs_ToBeDeleted.txt");
            
            RemoveXTTs(dir, @"temp\ELBERIA4801_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4804_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4811_XTTs_ToBeDeleted.txt");
            
            RemoveXTTs(dir, @"temp\ELBERIA4812_XTTs_ToBeDeleted.txt");
            
            RemoveXTTs(dir, @"temp\ELBERIA4814_XTTs_ToBeDeleted.txt");
            
            RemoveXTTs(dir, @"temp\ELBERIA4815_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4816_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4818_XTTs_ToBeDeleted.txt");

            // Runs after the lists up to 4818 have been processed; it only removes the multimode
            // folders if they are empty at this moment.
            RemoveELBERIASubsSysMultimodeXTTFolder(dir);

            RemoveXTTs(dir, @"temp\ELBERIA4819_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4821_XTTs_ToBeDeleted.txt");

            RemoveXTTs(dir, @"temp\ELBERIA4823_XTTs_ToBeDeleted.txt");

            // Placed after every list file is processed, so the non-recursive folder deletes in
            // RemoveXTTFolders see folders whose listed files are already gone.
            RemoveXTTFolders(dir);
            // Unlike the XTT folder helpers, this one and RemovePritaLioFolder delete recursively,
            // including any files a user added there.
            RemoveQMSL_IncSrcFolder(dir);
            RemovePritaLioFolder(dir);
            DeleteQEVKBridge(dir);
            DeleteRFCalClean(dir);
            DeleteXOCalXML(dir);
            // Registry cleanup of earlier product entries comes last, after all file work is done.
            Remove_ELBERIA_entry_from_installation_database();
        }

        //Runs at the start of uninstallation
        public override void Uninstall(IDictionary savedState)
        {
            // base.Uninstall undoes child installers first; savedState is the dictionary Install
            // filled, restored by the framework.
            base.Uninstall(savedState);
            WriteLogMsg("\n\nBegin Uninstall");

            // If "dst" is absent from the saved state, dst stays empty and every path below
            // becomes relative to the current directory.
            string dst = "";
            foreach (DictionaryEntry de in savedState)
            {
                if (de.Key.ToString().Equals("dst"))
                {
                    dst = de.Value.ToString();
                    break;
                }
            }

            RemoveELBERIASampleLogs(dst);
            RemoveELBERIAWebHelp(dst);
            // Unregistering through regasm needs the DLLs on disk, so it runs before
            // DeleteAllELBERIAFiles removes the listed files.
            QSPR3_Uninstall(dst);
            // Deletes each line of ELBERIA_FileList.txt as a path prefixed with dst, like
            // RemoveELBERIAFiles.
            DeleteAllELBERIAFiles(dst);
        }

        //Runs at the end of installation
        public override void Commit(IDictionary stateSaver)
        {
            // No custom work at commit; only the base Installer's commit of child installers runs.
            base.Commit(stateSaver);
        }

        public void Remove_ELBERIA_entry_from_installation_database()
        {
            /*
             * There are several issues with ELBERIA 4.8.31 v4.8.33 which cause the installer database to 
             * corrupt. When any Windows Install command is used (Install, Reinstall, Apply Patch etc.),
             * Windows will fail to recognize that ELBERIA is currently installed. 
             */

            #region updated code (from removeTransformDLL.EXE)

            string[] upTo4_8_99 = { "{E0A460CA-D41E-4B49-8BB8-2B30211BEF08}", "AC064A0EE14D94B4B88BB20312B1FE80" }; //FOR ALL VERSIONS UP TO 4.8.99
            string[] v4_11_50 = { "{21CD211F-8235-4C01-B49F-F55F99ADCDDF}", "F112DC12532810C44BF95FF599DADCFD" }; //FOR 4.11.50 v2
            string[] v4_90 = { "{7FC49C0F-A0F5-4053-BFCE-C2396B7A994D}", "F0C94CF75F0A3504FBEC2C93B6A799D4" }; //FOR 4.90
            string[] v4_8_31 = { "{DFB0F246-6986-4958-8352-D1B1D5A48F03}", "642F0BFD6896859438251D1B5D4AF830" }; //FOR ALL 4.8.31s
            string[] v4_8_32 = { "{2B8AB5F7-FBF2-4184-8430-39706A0646B4}", "7F5BA8B22FBF481448039307A660644B" }; //FOR 4.8.32
            string[] v4_8_33 = { "{C9124800-E4CE-4AF1-B8C6-0FB8F1A05DF1}", "0084219CEC4E1FA48B6CF08B1F0AD51F" }; //FOR 4.8.33
            string[] v4_8_34 = { "{A7A3F97C-F413-48A2-919A-7F14C4994461}", "C79F3A7A314F2A8419A9F7414C994416" }; //FOR 4.8.34- 4.8.35
            string[] v4_8_36 = { "{FB6826C7-E02A-428B-93A2-3388B50EB7DC}", "7C6286BFA20EB824392A33885BE07BCD" }; //FOR 4.8.36
            string[] v4_8_38 = { "{72B3975F-E004-4F31-BD07-E4A6E3C0C9E1}", "F5793B27400E13F4DB704E6A3E0C9C1E" }; //FOR 4.8.38
            string[] v4_8_39 = { "{06D45ED5-8A64-469B-8236-CB4DC0E897C9}", "5DE54D6046A8B9642863BCD40C8E799C" }; //FOR 4.8.39 - 4.8.42
            string[] v4_8_43 = { "{A198C745-C52E-4408-A77D-C0D6C9553888}", "547C891AE25C80447AD70C6D9C558388" }; //FOR 4.8.43 - 4.8.47
            string[] v4_8_48 = { "{AF475B2C-CFD5-4501-9ECB-5BF5C6E9B8D3}", "C2B574FA5DFC1054E9BCB55F6C9E8B3D" }; //FOR 4.8.48
            string[] v4_8_49 = { "{CEF0E23E-62D1-495B-8CC1-D6378D0425B6}", "E32E0FEC1D26B594C81C6D73D840526B" }; //FOR 4.8.49 - 4.8.51
            string[] v4_8_58 = { "{FCB49541-18A9-4695-BE4C-3EF0C767C871}", "14594BCF9A815964C4EBE30F7C768C17" }; //FOR 4.8.58
            string[] v4_8_59 = { "{D8164870-ED71-44C7-B797-7740DAEADD9E}", "0784618D17DE7C447B797704ADAEDDE9" }; //FOR 4.8.59-4.8.70
            string[] v4_8_71 = { "{A48DCF7C-94D0-4642-9CFD-59A5976A1389}", "C7FCD84A0D492464C9DF955A79A63198" }; //FOR 4.8.71-4.8.76
            string[] v4_8_77 = { "{1D2DC254-5E3B-4F42-8FC1-03C046CFE50F}", "452CD2D1B3E524F4F81C300C64FC5EF0" }; //FOR 4.8.77-79
            string[] v4_8_80 = { "{28C5861A-A9B5-4825-8DFA-BA72F01C43BE}", "A1685C825B9A5284D8AFAB270FC134EB" }; //FOR 4.8.80,81
            string[] v4_31_50 = { "{357D4EEC-22BE-4125-BD59-22BEAAECC0DC}", "CEE4D753EB225214DB9522EBAACE0CCD" }; //FOR 4.31.50
            string[] v4_31_51 = { "{0B89CCFA-5EBC-47A9-BB25-8175EF64BD67}", "AFCC98B0CBE59A74BB521857FE46DB76" }; //FOR 4.31.51 
            string[] v4_31_52 = { "{B4962FE2-A675-427E-9CD8-0FFDACDB0A5D}", "2EF2694B576AE724C98DF0DFCABDA0D5" }; //FOR 4.31.52
            string[] v4_31_53 = { "{01ABD180-4080-4DDD-9789-31AA19FDCEC7}", "081DBA100804DDD4799813AA91DFEC7C" }; //FOR 4.31.53
            string[] v4_31_55 = { "{728EC380-4926-4EFF-A41F-9D81DA415178}", "083CE8276294FFE44AF1D918AD141587" }; //FOR 4.31.55
            string[] v4_31_56 = { "{5391B80E-11E4-4524-9420-6594974EAE16}", "E08B19354E1142544902564979E4EA61" }; //FOR 4.31.56
            string[] v4_31_57 = { "{222DEC7C-6DD6-4B2D-A644-0CA14F6EF423}", "C7CED2226DD6D2B4446AC01AF4E64F32" }; //FOR 4.31.57
            string[] v4_31_58 = { "{E2F0E505-CD56-4DAA-8A0A-59FF84E42608}", "505E0F2E65DCAAD4A8A095FF484E6280" }; //FOR 4.31.58
            string[] v4_31_59 = { "{F8148375-D978-41A6-B666-455538BAA108}", "5138418F879D6A14666B545583AB1A80" }; //FOR 4.31.59
            string[] v4_31_60 = { "{83337AF0-4C94-41B6-A554-9E9C3E05B371}", "0FA7333849C46B14455AE9C9E3503B17" }; //FOR 4.31.60
            string[] v4_31_61 = { "{097A74F7-C627-47A1-98CB-B96B495B08F3}", "7F47A790726C1A74BC899BB694B5903F" }; //FOR 4.31.61
            string[] v4_31_62 = { "{A15EFFDF-0EA0-49BF-B039-86447CACDFE3}", "FDFFE51A0AE0FB94930B6844C7CAFD3E" }; //FOR 4.31.62
            string[] v4_31_63 = { "{8DBADF52-A3F9-4DC5-972F-60A28D44ECC9}", "25FDABDB9F3A5CD4F279062AD844C39C" }; //FOR 4.31.63
            string[] v4_31_65 = { "{D2D0836D-69EA-41EA-8F98-11904D9FDA37}", "D6380D2DAE96AE1489F81109D4F9AD73" }; //FOR 4.31.65
            string[] v4_31_66 = { "{6A528FAE-277A-40C8-96FA-1883E009EEAE}", "EAF825A6A7728C04AF6981280390EEEA" }; //FOR 4.31.66
            string[] v4_31_67 = { "{6580E316-66A7-42D4-8D36-984F84D286B6}", "613E08567A664D2463D889F4482D686B" }; //FOR 4.31.67
            string[] v4_31_68 = { "{4C549B8E-6F5C-4458-918E-37388850AD2A}", "E8B945C4C5F68544E81973838805DAA2" }; //FOR 4.31.68
            string[] v4_31_69 = { "{B819C53C-EA37-4D18-8C87-A915DA5C9179}", "C35C918B73AE81D478C89A51ADC51997" }; //FOR 4.31.69
            string[] v4_31_70 = { "{E5115250-E71F-4DDB-AF48-D36BEC9511AE}", "0525115EF17EBDD484FA3DB6C35911EA" }; //FOR 4.31.70
            string[] v4_31_71 = { "{5522A32B-C13F-4A38-B4F3-13693B77E84D}", "B23A2255F31C83A43F4B3196B3778ED4" }; //FOR 4.31.71
            string[] v4_31_72 = { "{7ECC882E-504F-4FCD-B0D3-211599F9C4D3}", "E288CCE7F405DCF43D0B1251999F4C3D" }; //FOR 4.31.72
            string[] v4_31_74 = { "{503CAFA5-F414-4BCA-843D-C0DF88874A71}", "5AFAC305414FACB4D3480CFD9978A417" }; //FOR 4.31.74
            string[] v4_31_76 = { "{402358D0-7A9B-43CC-A2D7-1A15CBAF0A8B}", "0D853204B9A7CC347D2AA151BCFAA0B8" }; //FOR 4.31.76
            string[] v4_31_77 = { "{0D7B74DF-C69A-4BDC-BF5F-1AF8A43786BE}", "FD47B7D0A96CCDB4F5FBA18F4A7368EB" }; //FOR 4.31.77
            string[] v4_31_78 = { "{CF8865CE-A00C-4E09-BA2A-604B7770F45C}", "ED5688FCC00A90E4A2AB06B477074FC5" }; //FOR 4.31.78
            string[] v4_31_80 = { "{4062D6F8-EA66-4676-B995-C7309FD4E245}", "8F6D260466AE67649B597C03F94D2E54" }; //FOR 4.31.80
            string[] v4_31_82 = { "{A93CA090-985C-464F-856F-40E4F9446A40}", "090AC39AC589F46458F6044E9F44A604" }; //FOR 4.31.82
            string[] v4_31_84 = { "{54A78876-2F97-4AFD-AB60-D8892BFF7EBF}", "67887A4579F2DFA4BA068D98B2FFE7FB" }; //FOR 4.31.84

            // Each entry is a pair: index 0 is appended to the Uninstall key under HKLM, and index
            // 1 to the Installer\Products keys under HKCR and HKLM\SOFTWARE\Classes. The list
            // order is the order in which deletions are tried.
            List<string[]> delCollection = new List<string[]>();

            delCollection.Add(upTo4_8_99);
            delCollection.Add(v4_11_50);
            delCollection.Add(v4_90);
            delCollection.Add(v4_8_31);
            delCollection.Add(v4_8_32);
            delCollection.Add(v4_8_33);
            delCollection.Add(v4_8_34);
            delCollection.Add(v4_8_36);
            delCollection.Add(v4_8_38);
            delCollection.Add(v4_8_39);
            delCollection.Add(v4_8_43);
            delCollection.Add(v4_8_48);
            delCollection.Add(v4_8_49);
            delCollection.Add(v4_8_58);
            delCollection.Add(v4_8_59);
            delCollection.Add(v4_8_71);
            delCollection.Add(v4_8_77);
            delCollection.Add(v4_8_80);
            delCollection.Add(v4_31_50);
            delCollection.Add(v4_31_51);
            delCollection.Add(v4_31_52);
            delCollection.Add(v4_31_53);
            delCollection.Add(v4_31_55);
            delCollection.Add(v4_31_56);
            delCollection.Add(v4_31_57);
            delCollection.Add(v4_31_58);
            delCollection.Add(v4_31_59);
            delCollection.Add(v4_31_60);
            delCollection.Add(v4_31_61);
            delCollection.Add(v4_31_62);
            delCollection.Add(v4_31_63);
            delCollection.Add(v4_31_65);
            delCollection.Add(v4_31_66);
            delCollection.Add(v4_31_67);
            delCollection.Add(v4_31_68);
            delCollection.Add(v4_31_69);
            delCollection.Add(v4_31_70);
            delCollection.Add(v4_31_71);
            delCollection.Add(v4_31_72);
            delCollection.Add(v4_31_74);
            delCollection.Add(v4_31_76);
            delCollection.Add(v4_31_77);
            delCollection.Add(v4_31_78);
            delCollection.Add(v4_31_80);
            delCollection.Add(v4_31_82);
            delCollection.Add(v4_31_84);

          
            // One try block covers all three deletions of an entry. DeleteSubKeyTree(string)
            // throws when the key is missing, so if the Uninstall key of a pair is absent, its two
            // Products keys are not touched. On a machine with none of these entries, every
            // iteration throws at the first call, is caught, and nothing changes.
            for (int count = 0; count < delCollection.Count; count++)
            {
                try
                {
                    // Requires write access to HKLM; an access-denied failure is swallowed the
                    // same way as a missing key.
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree
                        (@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + delCollection[count][0]);
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree
                        (@"Installer\Products\" + delCollection[count][1]);
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree
                        (@"SOFTWARE\Classes\Installer\Products\" + delCollection[count][1]);
                }
                catch (Exception)
                {

                }
            }

            #endregion
        }




        /// <summary>
        /// Builds a file association under HKCR: ".xtt" gets a default value naming a ProgID key,
        /// and that key gets shell\open\command and DefaultIcon. With dst "C:\A\", the command
        /// becomes "C:\A\bin\QSPR.exe" "%1" and the icon C:\A\bin\tree.ico.
        /// </summary>
        public void RegisterXTTFileType(string dst)
        {
            //QSPR Test Tree
            RegistryKey equipmentTree = Microsoft.Win32.Registry.ClassesRoot;
            // The false argument makes DeleteSubKeyTree skip a missing key instead of throwing, so
            // the first run on a clean machine works.
            equipmentTree.DeleteSubKeyTree(".xtt", false);
            equipmentTree.Close();

            RegistryKey rkeyXTT = equipmentTree.CreateSubKey(".xtt");
            rkeyXTT.CreateSubKey("QSPR XTT Test Tree");
            rkeyXTT.SetValue("", "QSPR XTT Test Tree");
            equipmentTree.Close();

            // Removes a ProgID key with a different name from the one created below, so only the
            // new "QSPR XTT Test Tree" key remains.
            equipmentTree.DeleteSubKeyTree("QSPR Test Tree", false);
            equipmentTree.Close();

            RegistryKey rkeyQSPR = equipmentTree.CreateSubKey("QSPR XTT Test Tree");
            RegistryKey rkeyQSPRCMD = rkeyQSPR.CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command");
            // "%1" is replaced by the shell with the opened file's path; the quotes keep paths
            // with spaces together as one argument.
            rkeyQSPRCMD.SetValue("", "\"" + dst + "bin\\QSPR.exe\"" + " \"%1\"");
            RegistryKey rkeyQSPRIcon = rkeyQSPR.CreateSubKey("DefaultIcon");
            rkeyQSPRIcon.SetValue("", dst + "bin\\tree.ico");
            equipmentTree.Close();
        }

        public override void Rollback(IDictionary savedState)
        {
            // base.Rollback reverses child installers using the saved state; the custom steps done
            // in Install are not undone in this method.
            base.Rollback(savedState);
            string dst = "";
            foreach (DictionaryEntry de in savedState)
            {
                if (de.Key.ToString().Equals("dst"))
                {
                    dst = de.Value.ToString();
                    break;
                }
            }
        }

       

        /// <summary>
        /// Builds a cmd.exe argument that copies, not moves, a file from dst into dst\bin. For
        /// example, dst "C:\A\" and "x.dll" give /c copy "C:\A\x.dll" "C:\A\bin\x.dll".
        /// </summary>
        public string getMoveArgument(string dst,string fileName)
        {            
            return "/c copy \"" + dst + fileName + "\" \""+dst+"bin\\"+fileName+ "\"";
        }

        /// <summary>
        /// cmd.exe argument deleting a file inside dst\bin; the quotes keep paths with spaces
        /// intact.
        /// </summary>
        public string getDeleteArgument(string dst,string fileName)
        {
            return "/c del \"" + dst+"bin\\"+fileName + "\"";
        }

        /// <summary>
        /// Same as getDeleteArgument but for a file directly in dst rather than in its bin folder.
        /// </summary>
        public string getDeleteArgument2(string dst, string fileName)
        {
            return "/c del \"" + dst + fileName + "\"";
        }

        public void BackupCalDB(string dst) //Backup Conducted DB from C:\Program Files (x86)\Qualcomm\ELBERIA\Databases
        {
            string calDB = dst + "Databases\\CalDB_NET.xml";
            if (File.Exists(calDB))
            {                
              try
              {
                  // Overwrite is true, so each install replaces the .old copy and only the most
                  // recent previous database is kept. Copy errors are swallowed, and the install
                  // goes on without a backup.
                  File.Copy(calDB, calDB + ".old", true);
              }
              catch
              {
              }
            }
        }

        /// <summary>
        /// Unlike BackupCalDB there is no try block, so a copy failure here escapes and fails
        /// Install. When no .latest file is shipped, the current database is left untouched.
        /// </summary>
        public void CopyNewCalDB(string dst) //Copy new CalDB from C:\Program Files (x86)\Qualcomm\ELBERIA\Databases
        {
            string calDB = dst + "Databases\\CalDB_NET.xml.latest";
            string calDB2 = dst + "Databases\\CalDB_NET.xml";
            if (File.Exists(calDB))
            {
                File.Copy(calDB, calDB2, true);
            }
        }

        /// <summary>
        /// Runs QSPR.exe /regserver and blocks until it exits. Process.Start throws when the
        /// executable is missing, and nothing here catches it.
        /// </summary>
        public void QSPR_Registration(string dst)
        {
            string localFile = dst + "bin\\QSPR.exe";
            Process p = new Process();
            p.StartInfo.Arguments = "/regserver";
            p.StartInfo.FileName = localFile;
            p.StartInfo.CreateNoWindow = false;            
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Keeps a single .old copy of the workspace configuration, overwritten on each call; copy
        /// errors are ignored.
        /// </summary>
        public void BackupWorkspaceConfig()
        {
            // The config folder sits on the system drive root, not under the install folder. For
            // example, with a system directory of "C:\Windows\system32", it becomes
            // "C:\Talvavan\QSPR\...".
            string workspaceConfig = Path.GetPathRoot(System.Environment.SystemDirectory) + "Talvavan\\QSPR\\QSPRConfigurations\\Workspace.config";

            if (File.Exists(workspaceConfig))
            {
                try
                {
                    File.Copy(workspaceConfig, workspaceConfig + ".old", true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Order matters: the .NET check comes first and throws on failure, so nothing after it
        /// runs. The power users group is created before AddAdminUsersToQSPRPowerUsersGroup looks
        /// it up by name. The remaining steps log and swallow their own errors.
        /// </summary>
        public void QSPR3_Install(string dst)
        {
            string localFile = dst + "bin\\QSPR.exe";
            WriteLogMsg("In QSPR3_Install");

            CheckDotNetFramework();

            RegisterAutomationInterface(dst, "QSPRAutomationInterface");
            RegisterAutomationInterface(dst, "QSPRSchedulerWrapper");
            SetPathVariable(dst);
            AddQSPRPowerUsersGroup();
            AddQSPRTechUsersGroup();
            AddAdminUsersToQSPRPowerUsersGroup();
            LogInstallProperties();
            UpdateQSPRConfigFiles();
        }   

        /// <summary>
        /// Writes one "Name=key; Value= value" line per parameter. With no parameters, the header
        /// is logged with an empty list.
        /// </summary>
        private void LogInstallProperties()
        {
            //List all the install properties in a log file
            StringBuilder sbPropertyList = new StringBuilder();
            if (this.Context.Parameters.Count > 0)
            {
                foreach (string prop in this.Context.Parameters.Keys)
                {
                    sbPropertyList.AppendLine(string.Format("Name={0}; Value= {1}", prop, this.Context.Parameters[prop]));
                }
            }
            WriteLogMsg("Properties passed to Custom Actions:\n" + sbPropertyList.ToString());
        }

        /// <summary>
        /// USERSELECTION decides whether the shipped *_NEW.config files overwrite the current ones.
        /// "2" keeps both files as they are; any other value, such as "1", replaces each file whose
        /// _NEW copy exists.
        /// </summary>
        private void UpdateQSPRConfigFiles()
        {
            WriteLogMsg("\n\nUpdating QSPR config files");

            try
            {
                // The StringDictionary indexer returns null for a missing key, so a missing
                // USERSELECTION or dst throws NullReferenceException here. The outer catch then
                // logs it and neither file is replaced.
                String userselection = Context.Parameters["USERSELECTION"].ToString();
                String dir = Context.Parameters["dst"].ToString();
                // The workspace files live under the system drive root, not under dst; only the
                // feature config is taken from dst\bin.
                String originalWorkspaceConfigFile = System.IO.Path.GetPathRoot(System.Environment.SystemDirectory) + "Talvavan\\QSPR\\QSPRConfigurations\\Workspace.config";
                String newWorkspaceConfigFile = System.IO.Path.GetPathRoot(System.Environment.SystemDirectory) + "Talvavan\\QSPR\\QSPRConfigurations\\Workspace_NEW.config";
                String originalFeatureConfigFile = dir + @"bin\Feature.config";
                String newFeatureConfigFile = dir + @"bin\Feature_NEW.config";

                WriteLogMsg("\n\nUSERSELECTION=" + userselection);

                //if not "No Change" (=2), then replace config files
                if (userselection != "2")
                {
                    //copy over workspace config file
                    WriteLogMsg("\n\nReplacing workspace config with new file");
                    // Each copy has its own try block, so a failed workspace copy is logged and
                    // the feature copy is still attempted.
                    if (File.Exists(newWorkspaceConfigFile))
                    {
                        try
                        {
                            WriteLogMsg("\n\nCopying new workspace config");
                            File.Copy(newWorkspaceConfigFile, originalWorkspaceConfigFile, true);
                            WriteLogMsg("\n\nFile successfully copied");
                        }
                        catch (Exception e)
                        {
                            WriteLogMsg("\n\nEXCEPTION copying new workspace config: " + e.ToString());
                        }
                    }

                    //copy over feature config file
                    WriteLogMsg("\n\nReplacing feature config with new file");
                    if (File.Exists(newFeatureConfigFile))
                    {
                        try
                        {
                            WriteLogMsg("\n\nCopying new feature config");
                            File.Copy(newFeatureConfigFile, originalFeatureConfigFile, true);
                            WriteLogMsg("\n\nFile successfully copied");
                        }
                        catch (Exception e)
                        {
                            WriteLogMsg("\n\nEXCEPTION copying new feature config: " + e.ToString());
                        }
                    }
                }

            }
            catch (Exception err)
            {
                WriteLogMsg("\n\nEXCEPTION updating QSPR config files: " + err.ToString());
            }

            WriteLogMsg("\n\nUpdate QSPR config files done");
        }

        /// <summary>
        /// Unregisters the same two assemblies that QSPR3_Install registers.
        /// </summary>
        public void QSPR3_Uninstall(string dst)
        {
            UnregisterAutomationInterface(dst, "QSPRAutomationInterface");
            UnregisterAutomationInterface(dst, "QSPRSchedulerWrapper");
        }

        /// <summary>
        /// Runs regasm from a fixed .NET 4 folder with the DLL, a /tlb output path and /codebase,
        /// then waits for it to exit. With dst "C:\A\" and "QSPRAutomationInterface", the arguments
        /// are "C:\A\bin\QSPRAutomationInterface.dll" /tlb:"C:\A\bin\QSPRAutomationInterface.tlb"
        /// /codebase.
        /// </summary>
        private void RegisterAutomationInterface(string dst, string dllNameWithoutExtension)
        {
            try
            {
                WriteLogMsg("Register automation interface");
                ProcessStartInfo processInfo = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\regasm");
                processInfo.WindowStyle = ProcessWindowStyle.Minimized;

                // register the dll feature
                // /tlb:<tlbfile> Specifies that the type library is to be registered as <tlbfile>.
                // /codebase Exports the path name to the registry as the code base.
                string dllFile = Path.Combine(Path.Combine(dst, "bin"), dllNameWithoutExtension + ".dll");
                string tlbFile = Path.Combine(Path.Combine(dst, "bin"), dllNameWithoutExtension + ".tlb");
                processInfo.Arguments = string.Format("\"{0}\" /tlb:\"{1}\" /codebase", dllFile, tlbFile);

                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(processInfo);
                proc.WaitForExit();

                // The exit code is not read; the presence of the .tlb file afterwards is the only
                // success signal logged.
                if (File.Exists(tlbFile) == false)
                {
                    WriteLogMsg("Error registering QSPR automation, tlb was not created: " + tlbFile);
                }
                else
                {
                    WriteLogMsg("Generated tlb file " + tlbFile);
                    WriteLogMsg("Registered " + dllFile);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing regasm, is logged and swallowed, so Install
                // continues without the registration.
                WriteLogMsg(string.Format("RegisterAutomationInterface failed, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Mirrors RegisterAutomationInterface with /unregister and no /tlb. The process is started
        /// but not waited on before logging.
        /// </summary>
        private void UnregisterAutomationInterface(string dst, string dllNameWithoutExtension)
        {
            try
            {
                WriteLogMsg("UnRegister automation interface");
                ProcessStartInfo processInfo = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\regasm");
                processInfo.WindowStyle = ProcessWindowStyle.Minimized;

                // unregister the dll feature
                // /unregister unregisters an assembly from the classic COM registry.
                string dllFile = Path.Combine(Path.Combine(dst, "bin"), dllNameWithoutExtension + ".dll");
                processInfo.Arguments = string.Format(@"/unregister ""{0}"" ", dllFile);

                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(processInfo);

                WriteLogMsg("UnRegistered " + dllFile);
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("UnregisterAutomationInterface, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Reads the value through RegistryEditor under SUBKEY and prepends dst\bin followed by a
        /// semicolon. The check is a case-insensitive substring search, so an existing entry is not
        /// added twice.
        /// </summary>
        private void SetPathVariable(string dst)
        {
            // set the Path environment variable
            try
            {
                WriteLogMsg("Setting Path variable");
                RegistryEditor re = new RegistryEditor();
                string value = re.Read(SUBKEY);
                // Example: value "C:\Windows;C:\A\bin" with dst "C:\A\" searches for "C:\A\BIN" in
                // the upper-cased value, finds it, and writes nothing.
                if (value.ToUpper().IndexOf(Path.Combine(dst, "bin").ToUpper().Trim()) == -1)
                {
                    re.Write(SUBKEY, Path.Combine(dst, "bin") + ";" + value);
                    WriteLogMsg("Adding QSPR directory");
                }
            }
            catch (Exception ex)
            {
                // A null value from Read makes ToUpper throw; like any other error it is logged
                // and the install continues.
                WriteLogMsg(string.Format("Failed to set path variable, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        //Add Administrators users to QSPR Power Users group
        private void AddAdminUsersToQSPRPowerUsersGroup()
        {
            try
            {
                WriteLogMsg("Getting admin users to add to QSPR Power Users group");

                //Get the local machine directory
                string dirName = "WinNT://" + Environment.MachineName + ",computer";
                DirectoryEntry localMachine = new DirectoryEntry(dirName);

                WriteLogMsg("Found QSPR Power Users Group");
                DirectoryEntry grp = localMachine.Children.Find(QTM_POWER_USERS, "group");
                if (grp != null)
                {
                    //Get the group object of Administrators
                    using (DirectoryEntry ent = new DirectoryEntry("WinNT://./Administrators,group"))
                    {
                        // Invoke("Members") returns native ADSI objects; wrapping each in a
                        // DirectoryEntry gives access to its Path for the Add call.
                        foreach (Object member in (IEnumerable)ent.Invoke("Members"))
                        {
                            DirectoryEntry x = new DirectoryEntry(member);
                            // Each member has its own try block, so one failed add (for example, a
                            // member that cannot be added) is logged and the loop moves on to the
                            // next.
                            try
                            {
                                grp.Invoke("Add", new object[] { x.Path.ToString() });
                                WriteLogMsg("Added user " + x.Path.ToString());
                            }
                            catch (Exception ex)
                            {
                                WriteLogMsg(string.Format("Failed to add user,{2} Error: {0}, InnerException: {1}", ex.Message, ex.InnerException, x.Path.ToString()));
                            }
                            finally
                            {
                                // Each wrapper is disposed in finally so the native ADSI object is
                                // released even when Add throws.
                                if (x != null)
                                    x.Dispose();
                            }
                        }
                    }
                }
                WriteLogMsg("Done adding admin users to QSPR Power Users group");
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed on adding admin user to group, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Creates a local group through the WinNT provider: Children.Add only prepares the entry,
        /// Put sets the description, and CommitChanges writes it. Failures are logged and not
        /// rethrown, so the install continues without the group.
        /// </summary>
        private void AddQSPRTechUsersGroup()
        {
            try
            {
                WriteLogMsg("Start to create QSPR Tech Users group");

                //Get the local machine directory
                string dirName = "WinNT://" + Environment.MachineName + ",computer";
                WriteLogMsg("Getting WinNT directory");
                DirectoryEntry localMachine = new DirectoryEntry(dirName);

                //Add the group to WinNT
                WriteLogMsg("Setup QSPR Tech Users group");
                DirectoryEntry newGroup = localMachine.Children.Add(QTM_TECH_USERS, "group");

                //Set the description on the group.
                WriteLogMsg("setup QSPR Tech Users group's description");
                newGroup.Invoke("Put", new object[] { "Description", QTM_TECH_GROUP_DESCRIPTION });
                WriteLogMsg("Adding QSPR Tech Users group");
                // Nothing is created on the machine until this call; an error before it leaves no
                // partial group.
                newGroup.CommitChanges();
                WriteLogMsg("Done creating QSPR Tech Users group");
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed to create QSPR Tech Users group, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Same steps as AddQSPRTechUsersGroup with the power users name and description. This
        /// group must exist before AddAdminUsersToQSPRPowerUsersGroup runs.
        /// </summary>
        private void AddQSPRPowerUsersGroup()
        {
            try
            {
                WriteLogMsg("Start to create QSPR Power Users group");

                //Get the local machine directory
                string dirName = "WinNT://" + Environment.MachineName + ",computer";
                WriteLogMsg("Getting WinNT directory");
                System.DirectoryServices.DirectoryEntry localMachine = new System.DirectoryServices.DirectoryEntry(dirName);

                //Add the group to WinNT
                WriteLogMsg("setup QSPR Power Users group");
                DirectoryEntry newGroup = localMachine.Children.Add(QTM_POWER_USERS, "group");

                //Set the description on the group.
                WriteLogMsg("setup group description");
                newGroup.Invoke("Put", new object[] { "Description", QTM_GROUP_DESCRIPTION });
                WriteLogMsg("Adding QSPR Power Users group");
                newGroup.CommitChanges();
                WriteLogMsg("Done creating QSPR Power Users group");
            }
            catch (Exception ex)
            {
                WriteLogMsg(string.Format("Failed to create QSPR Power Users group, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));
            }
        }

        /// <summary>
        /// Reads the Version value of the .NET 4 Client key. OpenSubKey returns null when the key
        /// is missing, so GetValue then throws, and a missing Version value throws the same way.
        /// </summary>
        private void CheckDotNetFramework()
        {
            try
            {
                // new reg path HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client\Version
                RegistryKey localmachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client");
                WriteLogMsg("open subkey to read .net framework");

                string sPath = localmachine.GetValue("Version").ToString();
                WriteLogMsg(".net framework version is " + sPath);
            }
            catch (Exception ex)
            {
                // This catch logs the failure and then throws a new exception. A throw from
                // Install makes the installer framework fail the installation and start rollback.
                WriteLogMsg(string.Format("Failed to find .net framework 4.0 Client installation, Error: {0}, InnerException: {1}", ex.Message, ex.InnerException));

                //Try adding a new error with a custom message.
                throw new Exception(".NET Framework 4.0 Client Profile is REQUIRED to run the application.  Please install .NET Framework 4.0 CP from http://www.microsoft.com/en-us/download/details.aspx?id=24872. ");
            }
        }

        /// <summary>
        /// Appends one line per call to a fixed log file, creating the folder if needed. The using
        /// block closes the file after every line. All errors are swallowed so that logging can
        /// never stop an install step.
        /// </summary>
        private void WriteLogMsg(string text)
        {
            try
            {
                string logDir = @"C:\Log";
                if (!Directory.Exists(logDir))
                    Directory.CreateDirectory(logDir);

                using (System.IO.StreamWriter writer = new StreamWriter(@"C:\Log\ELBERIAInstaller.log", true))
                {
                    // The prefix is DateTime.Now in the current culture's default format followed
                    // by " - ".
                    writer.WriteLine(string.Format("{0} - ", DateTime.Now) + text);
                }
            }
            catch (Exception ex)
            {
                //Failed to write to log, suppress any error messages
            }
        }

        /// <summary>
        /// Registers two local COM servers one after the other, each with /REGSERVER, waiting for
        /// each to exit. A missing executable throws from Start, uncaught.
        /// </summary>
        public void QEVKBridge_Registration(string dst)
        {
            string localFile = dst + "bin\\Cache.exe";
            Process p = new Process();
            p.StartInfo.Arguments = "/REGSERVER";
            p.StartInfo.FileName = localFile;
            p.StartInfo.CreateNoWindow = false;
            p.Start();
            p.WaitForExit();

            localFile = dst + "bin\\HciLibWrapper.exe";
            p = new Process();
            p.StartInfo.Arguments = "/REGSERVER";
            p.StartInfo.FileName = localFile;
            p.StartInfo.CreateNoWindow = false; 
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// regsvr32 /s registers the control silently, so no dialog reports success or failure; the
        /// exit code is not read.
        /// </summary>
        public void QGPSPlot_Registration(string dst)
        {
            Process p = new Process();
            p.StartInfo.FileName = "regsvr32.exe";
            p.StartInfo.CreateNoWindow = false;
            p.StartInfo.Arguments = "/s \"" + dst + "bin\\TeeChart8.ocx\"";
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Registers the three servers in a fixed order; each helper skips its server when the file
        /// is absent.
        /// </summary>
        private void RegisterComServers(string dst)
        {
            RegisterRFCalTestServer(true, dst);
            RegisterQSPR3XttParser(true, dst);
            RegisterMMTestServer(true, dst);
        }

        /// <summary>
        /// Passes false to the same helpers, which switches them to their unregister argument.
        /// </summary>
        private void UnRegisterComServers(string dst)
        {
            RegisterRFCalTestServer(false, dst);
            RegisterQSPR3XttParser(false, dst);
            RegisterMMTestServer(false, dst);
        }

        /// <summary>
        /// Only acts when the server executable exists in dst\bin. A start or wait failure shows a
        /// blocking message box and then rethrows, which fails the calling install step.
        /// </summary>
        private void RegisterRFCalTestServer(bool register, string dst)
        {
            // Register and unregister use different switches; the spelling and case differ from
            // the multimode server's.
            string arg = register ? "/Regserver" : "/Unregister";

            if (File.Exists(Path.Combine(Path.Combine(dst, "bin"), "SubSysRFCalibration_Server.exe")))
            {
                Process p = new Process();
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.FileName = Path.Combine(Path.Combine(dst, "bin"), "SubSysRFCalibration_Server.exe");
                p.StartInfo.Arguments = arg;

                try
                {
                    p.Start();
                    p.WaitForExit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR: Failed RegisterSuiteTestServer.");
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Same pattern as RegisterRFCalTestServer for the multimode server, with lower-case
        /// /regserver and /unregister switches.
        /// </summary>
        private void RegisterMMTestServer(bool register, string dst)
        {
            string arg = register ? "/regserver" : "/unregister";

            if (File.Exists(Path.Combine(Path.Combine(dst, "bin"), "SubSysMultiMode_Server.exe")))
            {
                Process p = new Process();
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.FileName = Path.Combine(Path.Combine(dst, "bin"), "SubSysMultiMode_Server.exe");
                p.StartInfo.Arguments = arg;

                try
                {
                    p.Start();
                    p.WaitForExit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR: Failed RegisterMMTestServer.");
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Registers or unregisters the parser assembly through regasm from the fixed .NET 4
        /// folder, but only when the DLL exists in dst\bin. Any exception shows a message box and
        /// is rethrown.
        /// </summary>
        private void RegisterQSPR3XttParser(bool register, string dst)
        {
            if (File.Exists(Path.Combine(Path.Combine(dst, "bin"), "QSPR3xttParse.dll")))
            {
                try
                {
                    WriteLogMsg("Register QSPR3XttParser");
                    ProcessStartInfo processInfo = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\regasm");
                    processInfo.WindowStyle = ProcessWindowStyle.Minimized;

                    // register the dll feature
                    // /tlb:<tlbfile> Specifies that the type library is to be registered as <tlbfile>.
                    // /codebase Exports the path name to the registry as the code base.
                    string dllFile = Path.Combine(Path.Combine(dst, "bin"), "QSPR3xttParse.dll");
                    string tlbFile = Path.Combine(Path.Combine(dst, "bin"), "QSPR3xttParse.tlb");
                    if (register)
                    {
                        // register the dll feature
                        // /tlb:<tlbfile> Specifies that the type library is to be registered as <tlbfile>.
                        // /codebase Exports the path name to the registry as the code base.
                        processInfo.Arguments = string.Format("\"{0}\" /tlb:\"{1}\" /codebase", dllFile, tlbFile);
                    }
                    else
                    {
                        // unregister the dll feature
                        // /unregister unregisters an assembly from the classic COM registry.
                        processInfo.Arguments = string.Format(@"/unregister ""{0}"" ", dllFile);
                    }

                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(processInfo);
                    proc.WaitForExit();

                    // only valid for register case
                    if (register)
                    {
                        if (File.Exists(tlbFile) == false)
                        {
                            WriteLogMsg("Error registering QSPR XTT Parser:");
                            WriteLogMsg(tlbFile);
                        }
                        else
                        {
                            WriteLogMsg("Generated tlb file " + tlbFile);
                            WriteLogMsg("Registered " + dllFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR: Failed RegisterQSPR3XttParser.");
                    throw ex;
                }
            }
        }

        /// <summary>
        /// A single Process object is reused for four regsvr32 /s runs. Each Start comes after the
        /// previous WaitForExit, so the controls register one at a time in the order shown.
        /// </summary>
        public void QRCT_Registration(string dst)
        {

            Process p = new Process();
            // Concatenation with "QRCT3\" needs dst to end with a backslash; with "C:\A\" the
            // control path is C:\A\QRCT3\<control>.ocx.
            p.StartInfo.Arguments = "/s \"" + dst + "QRCT3\\Codejock.CommandBars.v9.81.ocx\"";
            p.StartInfo.FileName = "regsvr32.exe";
            p.StartInfo.CreateNoWindow = false; 
            p.Start();
            p.WaitForExit();

            p.StartInfo.Arguments = "/s \"" + dst + "QRCT3\\Codejock.DockingPane.v9.81.ocx\"";
            p.Start();
            p.WaitForExit();

            p.StartInfo.Arguments = "/s \"" + dst + "QRCT3\\Codejock.SuiteCtrls.v9.81.ocx\"";
            p.Start();
            p.WaitForExit();

            p.StartInfo.Arguments = "/s \"" + dst + "QRCT3\\Codejock.ReportControl.v9.81.ocx\"";
            p.Start();
            p.WaitForExit();
        }

        public void DeleteMFCfiles(string dst)
        {
            string MFCDLLfile = dst + "mfc71.dll";
            string MFCDLLfileu = dst + "mfc71u.dll";
            string msvcp71DLLfile = dst + "msvcp71.dll";
            string msvcr71DLLfile = dst + "msvcr71.dll";
            string QRCTshortcutFile = dst + "QRCT.lnk";
            string QSPRshortcutFile = dst + "QSPR.lnk";
            // File.Delete does not throw for a missing file, but one try covers all six deletes,
            // so a locked or protected file stops the ones after it.
            try
            {
                File.Delete(MFCDLLfile);
                File.Delete(MFCDLLfileu);
                File.Delete(msvcp71DLLfile);
                File.Delete(msvcr71DLLfile);
                File.Delete(QRCTshortcutFile);
                File.Delete(QSPRshortcutFile);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Deletes a single DLL from dst\bin; any error is swallowed.
        /// </summary>
        public void DeleteRFCalClean(string dst)
        {
            string RFCalCleanDLLFile = dst + "bin\\SubSysRFCalClean_NET.dll";
            try
            {
                File.Delete(RFCalCleanDLLFile);
            }
            catch (Exception e)
            {
            }
        }


        public void DeleteQEVKBridge(string dst)
        {
            // The deletes run in this order under one try block. The first failure, such as a file
            // in use, leaves every later file in place.
            try
            {
                string fileName = dst + "bin\\Cache.exe";
                File.Delete(fileName);
                fileName = dst + "bin\\Cache.tlb";
                File.Delete(fileName);
                fileName = dst + "bin\\HciLibWrapper.exe";
                File.Delete(fileName);
                fileName = dst + "bin\\HciLibWrapper.tlb";
                File.Delete(fileName);
                fileName = dst + "bin\\loggerPkt.dll";
                File.Delete(fileName);
                fileName = dst + "bin\\QC.ZaldaLin.QEVKBridgeLibrary.dll";
                File.Delete(fileName);
                fileName = dst + "bin\\QEVKBridgeConsole.exe";
                File.Delete(fileName);
                fileName = dst + "bin\\QEVKBridgeConsole.exe.config";
                File.Delete(fileName);
                fileName = dst + "bin\\jallanor.dll";
                File.Delete(fileName);
                fileName = dst + "Databases\\QEVK\\QEVKBridgeSystemConfiguration.xml";
                File.Delete(fileName);
                fileName = dst + "Databases\\QEVK\\QEVKBridgeUserConfiguration.xml";
                File.Delete(fileName);
                fileName = dst + "Databases\\QEVK\\WCN2243.nvm";
                File.Delete(fileName);
            }
            catch (Exception e)
            {
            }

        }

        public void DeleteXOCalXML(string dst)
        {
            string fileName = dst + "Databases\\QRCTCustomAPIs\\Custom APIs\\XO\\XOCal.xml";
            try
            {
                File.Delete(fileName);
                // Directory.Delete without the recursive flag only succeeds when XO is now empty;
                // otherwise it throws, and the catch keeps the folder.
                Directory.Delete(dst + "Databases\\QRCTCustomAPIs\\Custom APIs\\XO");
            }
            catch (Exception e)
            {
            }

        }


        /// <summary>
        /// Chooses a tester-specific template by exact, case-sensitive match and copies it over the
        /// fixed WCNTesterConfig.xml on drive C. Any unmatched value, including empty, keeps the
        /// initial suffix and so uses the first case's template.
        /// </summary>
        public void ConfigureWCNTesterConfig(string wcnte)
        {
            string wcntFile = "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WCNTesterConfig.xml";
            string srcFile = "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\";
            string fileSuffix = "LP_IQ2010--WCNTesterConfig.xml";
            switch (wcnte)
            {
                case "LP_IQ2010":
                    fileSuffix = "LP_IQ2010--WCNTesterConfig.xml";
                    break;
                case "Agilent_N4010":
                    fileSuffix = "Agilent_N4010--WCNTesterConfig.xml";
                    break;
                case "LP_IQxel":
                    fileSuffix = "LP_IQxel--WCNTesterConfig.xml";
                    break;
                case "NI_PXI-5644R":
                    fileSuffix = "NI_PXI-5644R--WCNTesterConfig.xml";
                    break;
                case "R&S_CMW500":
                    fileSuffix = "R&S_CMW500--WCNTesterConfig.xml";
                    break;
                case "Anritsu_8870A":
                    fileSuffix = "Anritsu_8870A--WCNTesterConfig.xml";
                    break;
                default:
                    
                    break;
            }
            srcFile = srcFile + fileSuffix;
            // A missing template leaves the current config in place; Copy overwrites the target
            // when the template exists.
            if (File.Exists(srcFile))
            {
                try
                {
                    File.Copy(srcFile, wcntFile, true);
                }
                catch (Exception e)
                {                    
                }
            }
        }
                
        /// <summary>
        /// Overwrites Databases\equipconfig.xml under dir. There is no try block, so a missing
        /// Databases folder makes CreateText throw and fails Install. Only the CW generator line
        /// sits inside EquipmentSet as live content; everything between the XML comment markers is
        /// sample text.
        /// </summary>
        public void CreateEquipConfig(string dir, string testequipment, string pad, string sad, string powersupplypresent, string powersupplyaddress, string GPSEquipPresent, string GPSEmulatorAddr, string CounterAddr, string cwpresent, string cwgpib, string broadcastPresent, string broadcastAddr, string broadcastIPAddr, string batteryAnalyzerPresent, string batteryAnalyzerAddr, string tempChamberPresent, string tempChamberAddr, string femtoPresent, string femtoAddr)
        {
            System.IO.StreamWriter eqconfig = System.IO.File.CreateText(dir + @"Databases\equipconfig.xml");
            // The helpers embed "\r\n" between their own lines, so fixing NewLine to the same
            // sequence keeps line endings consistent across the file.
            eqconfig.NewLine = "\r\n";
            eqconfig.WriteLine("<EquipmentSet>");

            // With the default cwpresent "0", get_CW returns "" and this writes an empty line,
            // leaving EquipmentSet with no active equipment.
            eqconfig.WriteLine(get_CW(cwpresent, cwgpib));
            // Everything from here until "End Comment -->" is inside an XML comment and is ignored
            // by XML readers; these are example lines for hand editing.
            eqconfig.WriteLine("<!-- Comment: Replace above equipment to match your configuration");

            eqconfig.WriteLine("Default WWAN call box");
            // get_Equipment returns two lines plus line breaks, so WriteLine adds one more break
            // and leaves a blank line after each block.
            eqconfig.WriteLine(get_Equipment("8960", "1", "", ""));
            eqconfig.WriteLine(get_Equipment("8820", "14", "", ""));
            eqconfig.WriteLine(get_Equipment("200", "26", "96", ""));
            eqconfig.WriteLine(get_Equipment("500", "1", "", ""));
            // Both pad and ip are non-empty here; get_Equipment checks the pad case first and the
            // ip case second, so the ip form is what gets written.
            eqconfig.WriteLine(get_Equipment("500", "1", "", "192.168.0.100"));
            eqconfig.WriteLine(get_Equipment("8870", "1", "", ""));
            eqconfig.WriteLine(get_Equipment("AgilentEXT", "1", "", ""));
            eqconfig.WriteLine(get_Equipment("Starpoint6010", "1", "", ""));

            eqconfig.WriteLine("Default power supply for UUT");
            eqconfig.WriteLine(get_PowerSupply("1", "5"));
            eqconfig.WriteLine(get_PowerSupply("2", "5"));
            eqconfig.WriteLine(get_PowerSupply("3", "5"));

            eqconfig.WriteLine();

            eqconfig.WriteLine("Default GPSOne equipment");
            eqconfig.WriteLine(get_GPSEmulator("1", "2"));
            eqconfig.WriteLine(get_GPSEmulator("2", "2"));
            eqconfig.WriteLine(get_GPSEmulator("3", "2"));
            // get_Counter already ends with "\r\n", so WriteLine leaves a blank line after it.
            eqconfig.WriteLine(get_Counter("3"));
            eqconfig.WriteLine();

            eqconfig.WriteLine("Default CW generator for GPS");
            eqconfig.WriteLine(get_CW("1", "5"));
            eqconfig.WriteLine(get_CW("2", "5"));
            eqconfig.WriteLine(get_CW("3", "5"));
            eqconfig.WriteLine(get_CW("4", "5"));
            eqconfig.WriteLine(get_CW("5", "5"));
            eqconfig.WriteLine(get_CW("6", "5"));
            eqconfig.WriteLine();

            eqconfig.WriteLine("Default Equipment for BMS");
            eqconfig.WriteLine(get_BatteryAnalyzer("1", "5"));
            eqconfig.WriteLine(get_BatteryAnalyzer("2", "5"));

            eqconfig.WriteLine("Default Temperature Chamber for BMS");
            eqconfig.WriteLine(get_TempChamber("1", "1"));
            eqconfig.WriteLine(get_TempChamber("2", "1"));
            eqconfig.WriteLine(get_TempChamber("3", "1"));
            eqconfig.WriteLine(get_TempChamber("4", "1"));
            eqconfig.WriteLine(get_TempChamber("5", "1"));
            eqconfig.WriteLine(get_TempChamber("6", "1"));
            eqconfig.WriteLine(get_TempChamber("7", "1"));
            eqconfig.WriteLine(get_TempChamber("8", "1"));

            eqconfig.WriteLine("Default Equipment/Jammer for Femto");
            eqconfig.WriteLine(get_Femto("1", "1"));
            eqconfig.WriteLine(get_Femto("2", "1"));
            // Code "5" with address "5" gives the same generator line as at 1146, repeated here
            // for the femto example.
            eqconfig.WriteLine(get_CW("5", "5"));
            eqconfig.WriteLine(get_CW2());
           
            eqconfig.WriteLine();

            eqconfig.WriteLine("Default Power Meter for Station Calibration");
            // Code "1" is the only value get_PowerMeter turns into a line; pad 99 is written as
            // is.
            eqconfig.WriteLine(get_PowerMeter("1", "99"));

            eqconfig.WriteLine("End Comment -->");

            eqconfig.WriteLine("</EquipmentSet>");
            // Close flushes the buffered text; an exception before this point leaves the file
            // unclosed and possibly incomplete.
            eqconfig.Close();

        }

        public string get_PowerMeter(string powermeterpresent, string powermeteraddress)
        {
            string powerMeterLine = "";            
            // Any code other than "1" yields an empty string, which the caller writes as an empty
            // line.
            if (powermeterpresent.Equals("1")) powerMeterLine = @"<Equipment identifier=""Power_Meter1"" name=""Gigatronics 8540C"" type=""PM"" pad=""" + powermeteraddress + @"""/>";
            
            return powerMeterLine;

        }


        //Create the string for power supply
        public string get_PowerSupply(string powersupplypresent, string powersupplyaddress)
        {
            string powerSupplyLine = "";
            if (powersupplypresent.Equals("1")) powerSupplyLine = @"<Equipment identifier=""Power_Supply1"" name=""SCPI Power Supply"" type=""PS"" pad=""" + powersupplyaddress + @"""/>";
            if (powersupplypresent.Equals("2")) powerSupplyLine = @"<Equipment identifier=""Power_Supply1"" name=""Keithley 2304"" type=""PS"" pad=""" + powersupplyaddress + @"""/>";
            if (powersupplypresent.Equals("3")) powerSupplyLine = @"<Equipment identifier=""Power_Supply1"" name=""Philips 2811"" type=""PS"" pad=""" + powersupplyaddress + @"""/>";

            return powerSupplyLine;
        }

        public string get_Femto(string femtoPresent, string femtoAddress)
        {
          string femtoLine = "";
            // Codes "1" and "2" each produce three lines, joined by "\r\n", that share one pad
            // value; any other code returns "".
            if (femtoPresent == "1")
            {
                femtoLine = @"<Equipment identifier=""Femto_Uplink_Generator"" name=""Anritsu MS2830"" type=""CP"" pad=""" + femtoAddress + @"""/>";
                femtoLine = femtoLine + "\r\n" + @"<Equipment identifier=""Femto_Downlink_Analyzer"" name=""Anritsu MS2830"" type=""CP"" pad=""" + femtoAddress + @"""/>";
                femtoLine = femtoLine + "\r\n" + @"<Equipment identifier=""Call_Processor1"" name=""Anritsu MS2830"" type=""CP"" pad=""" + femtoAddress + @"""/>";
            }
            if (femtoPresent == "2")
            {
                femtoLine = @"<Equipment identifier=""Femto_Uplink_Generator"" name=""Agilent EXG"" type=""CP"" pad=""" + femtoAddress + @"""/>";
                femtoLine = femtoLine + "\r\n" + @"<Equipment identifier=""Femto_Downlink_Analyzer"" name=""Agilent EXA"" type=""CP"" pad=""" + femtoAddress + @"""/>";
                femtoLine = femtoLine + "\r\n" + @"<Equipment identifier=""Call_Processor1"" name=""Agilent EXG"" type=""CP"" pad=""" + femtoAddress + @"""/>";
            }
            
            return femtoLine;
            
        }

        /// <summary>
        /// "0" means no generator and returns ""; any other value produces a line. Codes "1" to "6"
        /// set the name, and an unknown code such as "7" still writes the line with name="". For
        /// example, ("5", "5") gives the fifth name with pad="5".
        /// </summary>
        public string get_CW(string cwpresent, string cwaddress)
        {
            string cwLine = "";
            string cwgen="";
            bool cwpres=true;

            if (cwpresent.Equals("0")) cwpres = false;
            else if (true) cwpres = true;

            if (cwpres)
            {
                if (cwpresent.Equals("1")) cwgen = "IFR 20XX";
                if (cwpresent.Equals("2")) cwgen = "IFR 2026A";
                if (cwpresent.Equals("3")) cwgen = "IFR 2026B";
                if (cwpresent.Equals("4")) cwgen = "RS SMIQ";
                if (cwpresent.Equals("5")) cwgen = "Agilent PSG";
                if (cwpresent.Equals("6")) cwgen = "SMA";

                cwLine = @"<Equipment identifier=""Signal_Generator1"" name=""" + cwgen + @""" type=""ASG"" pad=""" + cwaddress + @"""/>";
            }
            return cwLine;

        }

        /// <summary>
        /// Fixed second generator line with type DSG and pad 28, independent of any install
        /// parameter.
        /// </summary>
        public string get_CW2()
        {
            return @"<Equipment identifier=""Signal_Generator2"" name=""RS SMJ"" type=""DSG"" pad=""28""/>";
        }

        /// <summary>
        /// "0" returns "". Codes "1" to "3" write a pad attribute, code "4" writes an ip attribute
        /// instead, and any other non-zero code returns "". Codes "1" and "4" use identifier
        /// Broadcast_Generator1, while "2" and "3" use Signal_Generator7.
        /// </summary>
        public string get_Broadcast(string broadcastPresent, string broadcastAddress, string ipAddress)
        {
            string BroadcastLine = "";
            string broadcastgen = "";
            bool broadcastpres = true;

            if (broadcastPresent.Equals("0")) broadcastpres = false;
            else if (true) broadcastpres = true;

            if (broadcastpres)
            {
                if (broadcastPresent.Equals("1")) { broadcastgen = "RS SFU"; BroadcastLine = @"<Equipment identifier=""Broadcast_Generator1"" name=""" + broadcastgen + @""" type=""BG"" pad=""" + broadcastAddress + @"""/>"; }
                else if (broadcastPresent.Equals("2")) { broadcastgen = "E4438C";BroadcastLine = @"<Equipment identifier=""Signal_Generator7"" name=""" + broadcastgen + @""" type=""DSG"" pad=""" + broadcastAddress + @"""/>"; }
                else if (broadcastPresent.Equals("3")) { broadcastgen = "MG3700A"; BroadcastLine = @"<Equipment identifier=""Signal_Generator7"" name=""" + broadcastgen + @""" type=""DSG"" pad=""" + broadcastAddress + @"""/>"; }                
                else if (broadcastPresent.Equals("4")) { broadcastgen = "RS SFE"; BroadcastLine = @"<Equipment identifier=""Broadcast_Generator1"" name=""" + broadcastgen + @""" type=""DSG"" ip=""" + ipAddress + @"""/>"; }                
            }
            return BroadcastLine;
        }

        public string get_GPSEmulator(string gpsEmulator, string gpsEmulatorAddr)
        {
           string emulatorLine = "";
           string emulatorName="";
           bool emulator = true;

           // Same shape as get_CW: "0" suppresses the line, and "1" to "3" pick a name. An unknown
           // non-zero code still writes a line with an empty name.
           if (gpsEmulator.Equals("0")) emulator = false;
           else if (true) emulator = true;

           if (emulator)
           {
               if (gpsEmulator.Equals("1")) emulatorName = "GSS4100";
               if (gpsEmulator.Equals("2")) emulatorName = "GSS6100";
               if (gpsEmulator.Equals("3")) emulatorName = "GSS6300";
              
               emulatorLine = @"<Equipment identifier=""GPS_Emulator1"" name=""" + emulatorName + @""" type=""GPS"" pad=""" + gpsEmulatorAddr + @"""/>";
           }
           return emulatorLine;
        }

        public string get_Counter(string counterAddr)
        {
            string counterLine = "";
            // Here "0" is an address value, not a presence flag: any other string becomes the pad.
            // The returned line carries its own trailing "\r\n".
            if (!counterAddr.Equals("0"))
            {
                counterLine = @"<Equipment identifier=""Universal_Counter1"" name=""Agilent 53132A"" type=""UC"" pad=""" + counterAddr + @"""/>";
                counterLine = counterLine + "\r\n";
            }
            return counterLine;
        }

        /// <summary>
        /// Codes "1" to "8" select a controller name, "0" returns "", and other codes write a line
        /// with name="". For example, ("8", "1") gives the eighth name with pad="1".
        /// </summary>
        public string get_TempChamber(string tempchamberPresent, string tempChamberAddr)
        {
            string tempChamberLine = "";
            string tempchamberName = "";
            bool tempchamber = true;

            if (tempchamberPresent.Equals("0")) tempchamber = false;
            else if (true) tempchamber = true;

            if (tempchamber)
            {
                if (tempchamberPresent.Equals("1")) tempchamberName = "CSZ SERIES F4 CONTROLLER";
                if (tempchamberPresent.Equals("2")) tempchamberName = "CSZ SERIES DEMENSIONII CONTROLLER";
                if (tempchamberPresent.Equals("3")) tempchamberName = "TENNEY 942 SERIES CONTROLLER";
                if (tempchamberPresent.Equals("4")) tempchamberName = "SIGMA C3_C5 CONTROLLER";
                if (tempchamberPresent.Equals("5")) tempchamberName = "TE115 F4 Controller";
                if (tempchamberPresent.Equals("6")) tempchamberName = "ESPEC";
                if (tempchamberPresent.Equals("7")) tempchamberName = "TPO4300";
                if (tempchamberPresent.Equals("8")) tempchamberName = "THERMOTRON3X00";

                tempChamberLine = @"<Equipment identifier=""Temperature_Chamber1"" name=""" + tempchamberName + @""" type=""TC"" pad=""" + tempChamberAddr + @"""/>";
            }
            return tempChamberLine;
        }

        public string get_BatteryAnalyzer(string batteryAnalyzerPresent, string batteryAnalyzerAddr)
        {
            string batterAnalyzerLine = "";
            string batteryAnalyzerName = "";
            // Declared without a value; the "else if (true)" branch below is what lets the
            // compiler treat it as definitely assigned, so removing that branch requires
            // initialising it here.
            bool batteryAnalyzer;

            if (batteryAnalyzerPresent.Equals("0")) batteryAnalyzer = false;
            else if (true) batteryAnalyzer = true;

            if (batteryAnalyzer)
            {                
                if (batteryAnalyzerPresent.Equals("1")) batteryAnalyzerName = "Keithley 2306";
                if (batteryAnalyzerPresent.Equals("2")) batteryAnalyzerName = "Agilent N6705B";

                // The battery analyzer line uses type "PS", the same type as the power supply
                // lines.
                batterAnalyzerLine = @"<Equipment identifier=""Battery_Analyzer1"" name=""" + batteryAnalyzerName + @""" type=""PS"" pad=""" + batteryAnalyzerAddr + @"""/>";
            }
            return batterAnalyzerLine;
        }

        /// <summary>
        /// Runs a chain of independent ifs rather than else-ifs, so when two conditions match, the
        /// later one wins. The result is always dsgLine, CRLF, cpLine, CRLF. A model without a DSG
        /// line therefore starts with a blank line, and an unknown code or "0" gives just two line
        /// breaks.
        /// </summary>
        public string get_Equipment(string testequipment, string pad, string sad, string ip)
        {
            string cpLine="";
            string dsgLine = "";
            if (testequipment.Equals("8960"))
            {
                dsgLine = @"<Equipment identifier=""Signal_Generator4"" name=""" + "E5515" + @""" type=""DSG"" pad=""" + pad + @"""/>";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "HP 8960" + @""" type=""CP"" pad=""" + pad + @"""/>";
               
            }
            if (testequipment.Equals("8820"))
            {
                dsgLine = @"<Equipment identifier=""Signal_Generator4"" name=""" + "MT8820" + @""" type=""DSG"" pad=""" + pad + @"""  />";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "Anritsu MT8820" + @""" type=""CP"" pad=""" + pad + @"""  />";
                
            }
            if (testequipment.Equals("200"))
            {
                // The "200" code is the only one that writes a sad attribute. For example, ("200",
                // "26", "96", "") gives two lines with pad="26" sad="96".
                dsgLine = @"<Equipment identifier=""Signal_Generator4"" name=""" + "CMU" + @""" type=""DSG"" pad=""" + pad + @""" sad=""" + sad + @""" />";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "CMU" + @""" type=""CP"" pad=""" + pad + @""" sad=""" + sad + @""" />";
            }
            if (testequipment.Equals("6601"))
            {
                dsgLine = @"<Equipment identifier=""Signal_Generator4"" name=""" + "E6601" + @""" type=""DSG"" pad=""" + pad + @"""  />";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "e6601" + @""" type=""CP"" pad=""" + pad + @"""  />";
                
            }
            // For "500", an empty pad and an empty ip together leave both strings empty. When both
            // are set, the ip block below overwrites this result.
            if (testequipment.Equals("500") && pad.Length>0)
            {
                dsgLine = "";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "CMW500" + @""" type=""CP"" pad=""" + pad + @"""  />";
            }
            if (testequipment.Equals("500") && ip.Length > 0)
            {
                dsgLine = "";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "CMW500" + @""" type=""CP"" ip=""" + ip + @"""  />";
            }
            if (testequipment.Equals("8870"))
            {
                dsgLine = "";                
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "Anritsu MT8870a" + @""" type=""CP"" pad=""" + pad + @"""  />";
            }
            if (testequipment.Equals("AgilentEXT"))
            {
                dsgLine = @"<Equipment identifier=""Signal_Generator4"" name=""" + "AGILENTEXT" + @""" type=""DSG"" pad=""" + pad + @"""/>";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "agilent ext" + @""" type=""CP"" pad=""" + pad + @"""/>";
            }
            if (testequipment.Equals("Starpoint6010"))
            {
                dsgLine = "";
                cpLine = @"<Equipment identifier=""Call_Processor1"" name=""" + "starpoint 6010" + @""" type=""CP"" pad=""" + pad + @"""/>";
            }
            if(testequipment.Equals("0"))
            {
                dsgLine = "";
                cpLine = "";
            }
            return dsgLine + "\r\n" + cpLine + "\r\n";
        }

        private void InitializeComponent()
        {
            
        }
       
        /// <summary>
        /// Only looks for two fixed framework folders under C:\windows. When neither exists, it
        /// shows a warning and then a second box with the path of the bundled redistributable; it
        /// does not start that file itself.
        /// </summary>
        public void Install_NET_Framework(string dst)
        {
            DirectoryInfo net_ver_11 = new DirectoryInfo("C:\\windows\\Microsoft.NET\\Framework\\v1.1.4322");
            DirectoryInfo net_ver_20 = new DirectoryInfo("C:\\windows\\Microsoft.NET\\Framework\\v2.0.50727");

            if (net_ver_11.Exists==false && net_ver_20.Exists==false) 
            {
                MessageBox.Show(".NET Framework is required to run QRCT.  Install .NET Framework 1.1 now");
                string file=dst + "bin\\dotnetfx_1_1.exe";
                MessageBox.Show(file);
            }            
        }

        /// <summary>
        /// Runs the Extract.exe shipped in Databases\IS801Files with /Y /E /L, the output folder,
        /// and then the cab path. Each path is wrapped in quotes so folders with spaces stay as one
        /// argument.
        /// </summary>
        public void ExtractIS801Files(string dst)
        {
            string cab = "\"" + dst + "Databases\\IS801Files\\Extract.exe\"";
            string output = "\"" + dst + "Databases\\IS801Files\"";
            string input = "\"" + dst + "Databases\\IS801Files\\IS801Files.cab\"";            
            string arg = " /Y /E /L " + output + " " + input;
            Process p= new Process();
            p.StartInfo.Arguments=arg;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = cab;
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Same extraction pattern using bin\Extract.exe. It unpacks the sample log cab into
        /// dst\Logs, which is the folder RemoveELBERIASampleLogs later clears.
        /// </summary>
        public void ExtractELBERIASampleLogFiles(string dst)
        {
            string cab = "\"" + dst + "bin\\Extract.exe\"";
            string output = "\"" + dst + "Logs\"";
            string input = "\"" + dst + "Logs\\ELBERIA_Sample_Logs\\ELBERIA_Sample_Logs.cab\"";
            string arg = " /Y /E /L " + output + " " + input;

            Process p = new Process();
            p.StartInfo.Arguments = arg;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = cab;
            p.Start();
            p.WaitForExit();            
        }       

        /// <summary>
        /// Unpacks the web help cab into dst\Help; RemoveELBERIAWebHelp deletes the WebHelp folder
        /// on uninstall.
        /// </summary>
        public void ExtractELBERIAWebHelp(string dst)
        {
            string cab = "\"" + dst + "bin\\Extract.exe\"";
            string output = "\"" + dst + "Help\"";
            string input = "\"" + dst + "Help\\ELBERIA_WebHelp.cab\"";
            string arg = " /Y /E /L " + output + " " + input;

            Process p = new Process();
            p.StartInfo.Arguments = arg;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = cab;
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Does not check that the folder exists first; DeepDeleteDirectory then throws from
        /// GetFiles, and nothing here catches it.
        /// </summary>
        public void RemoveIS801Files(string dst)
        {
            string file = dst + "Databases\\IS801Files";
            DeepDeleteDirectory(file);
        }

        /// <summary>
        /// Each line of ELBERIA_FileList.txt is a path relative to dst. Reading stops at end of
        /// file or at the first empty line, so entries after a blank line are never reached.
        /// </summary>
        public void RemoveELBERIAFiles(string dst)
        {
            string file = dst + "Databases\\ELBERIA_FileList.txt";
            if (File.Exists(file))
            {
                TextReader tr = new StreamReader(file);

                if (tr != null)
                {
                    string line = tr.ReadLine();
                    while (line != null && line.Length > 0)
                    {
                        string filename = dst + line;

                        if (File.Exists(filename))
                        {
                            // The read-only bit is cleared first because File.Delete fails on
                            // read-only files. This call sits outside the try, so an error here
                            // escapes the method.
                            File.SetAttributes(filename, File.GetAttributes(filename) & ~FileAttributes.ReadOnly);

                            try
                            {
                                File.Delete(filename);
                            }
                            catch(Exception e)
                            {
                            }
                        }

                        line = tr.ReadLine();


                    }
                }
            }
        }
       
        /// <summary>
        /// Depth-first delete: it clears the attributes of and deletes this folder's files,
        /// recurses into each subfolder, then removes the now-empty folder. For example, with
        /// top\a.txt and top\sub\b.txt, it deletes a.txt, then b.txt and sub, then top.
        /// </summary>
        public void DeepDeleteDirectory(string dir)
        {
            string[] files = Directory.GetFiles(dir);
            string[] dirs = Directory.GetDirectories(dir);
            foreach (string file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                // File errors are not caught here, so one locked file stops the whole recursive
                // delete and propagates to the caller.
                File.Delete(file);
            }

            foreach (string sub_dir in dirs)
            {
                DeepDeleteDirectory(sub_dir);
            }

            try
            {
                // Non-recursive delete of a folder that should now be empty; an IOException, such
                // as a folder still in use, is ignored.
                Directory.Delete(dir, false);
            }
            catch (IOException)
            {

            }
        }

        /// <summary>
        /// xttFileList is relative to dst, and so is each line in it. With dst "C:\A\" and the line
        /// "XTT\x.xtt", the file deleted is C:\A\XTT\x.xtt. Reading stops at the first empty line.
        /// </summary>
        public void RemoveXTTs(string dst, string xttFileList)
        {
            string file = dst + xttFileList;
            if (File.Exists(file))
            {
                TextReader tr = new StreamReader(file);

                if (tr != null)
                {
                    string line = tr.ReadLine();
                    while (line != null && line.Length > 0)
                    {
                        string filename = dst + line;

                        // Missing files are skipped, so a list can name files already removed by
                        // an earlier install.
                        if (File.Exists(filename))
                        {
                            File.SetAttributes(filename, File.GetAttributes(filename) & ~FileAttributes.ReadOnly);

                            try
                            {
                                File.Delete(filename);
                            }
                            catch(Exception e)
                            {
                            }
                        }
                        line = tr.ReadLine();


                    }
                }
            }
        }

        #region Legacy XTT cleanup
        /// <summary>
        /// Does the same as RemoveXTTs with the fixed list temp\ELBERIA3220_XTTs_ToBeDeleted.txt:
        /// clear read-only, then delete each existing listed file.
        /// </summary>
        public void RemoveELBERIA3220XTTFiles(string dst)
        {
            string file = dst + "temp\\ELBERIA3220_XTTs_ToBeDeleted.txt";
            if (File.Exists(file))
            {
                TextReader tr = new StreamReader(file);

                if (tr != null)
                {
                    string line = tr.ReadLine();
                    while (line != null && line.Length > 0)
                    {
                        string filename = dst + line;

                        if (File.Exists(filename))
                        {
                            File.SetAttributes(filename, File.GetAttributes(filename) & ~FileAttributes.ReadOnly);

                            try
                            {
                                File.Delete(filename);
                            }
                            catch (Exception e)
                            {
                            }
                        }
                        line = tr.ReadLine();


                    }
                }
            }
        }

        public void RemoveELBERIA3421XTTFolder(string dst)
        {
            // Subfolders are listed before their parents, so by the time a parent such as MSM6260
            // is reached, its children may already be gone and the parent may be empty.
            string[] dirs = {
                @"MSM6260\SubSysGSM",
                @"MSM6260\SubSysRFCalibration",
                @"MSM6260\SubSysWCDMA",
                @"MSM6260",
                @"MSM6281\SubSysBroadcast",
                @"MSM6281",
                @"MSM6290\SubSysBroadcast",
                @"MSM6290",
                @"MSM6500\SubSysGPSOne",
                @"MSM6500\SubSysRFCalibration",
                @"MSM6500",
                @"MSM6551\SubSysRFCalibration",
                @"MSM6551",
                @"MSM6801\SubSysCDMA2000",
                @"MSM6801\SubSysEVDO",
                @"MSM6801\SubSysRFCalibration",
                @"MSM6801",
                @"MSM7201\SubSysGPSOneGen7",
                @"MSM7201\SubSysGSM",
                @"MSM7201\SubSysRFCalibration",
                @"MSM7201\SubSysWCDMA",
                @"MSM7201",
                @"MSM7501\SubSysGPSOne",
                @"MSM7501\SubSysRFCalibration",
                @"MSM7501",
                @"MSM7601\SubSysRFCalibration",
                @"MSM7601",
                @"QSC6030\SubSysCDMA2000",
                @"QSC6030\SubSysRFCalibration",
                @"QSC6030",
                @"QSC6055\SubSysCDMA2000",
                @"QSC6055\SubSysGPSOneGen7",
                @"QSC6055\SubSysRFCalibration",
                @"QSC6055",
                @"QSC6270\SubSysGSM",
                @"QSC6270\SubSysRFCalibration",
                @"QSC6270\SubSysWCDMA",
                @"QSC6270" };

            foreach (string direc in dirs)
            {
                try
                {
                    // The non-recursive delete removes only empty folders; a folder that is
                    // missing or still holds files throws and is skipped.
                    Directory.Delete(dst + @"XTT\" + direc, false);
                }
                catch
                {

                }
            }
        }

        public void RemoveELBERIA3921XTTFolder(string dst)
        {
            // A single nested folder is removed only if it is empty, leaving its parents in place.
            string[] dirs = { @"SubSysRFCalibration\Multimodes\QSC6195_6295" };

            foreach (string direc in dirs)
            {
                try
                {
                    Directory.Delete(dst + @"XTT\" + direc, false);
                }
                catch
                {

                }
            }
        }

        public void RemoveELBERIA3220XTTFolder(string dst)
        {
            // Child folders come first and the top-level folders last, so each parent is tried
            // after its children.
            string[] dirs = {
                @"MSM6280\SubSysBroadcast",
                @"MSM6550\SubSysRFCalibration",
                @"MSM6550\CDMA2000",
                @"MSM6550\SubSysEVDO",
                @"MSM6800\SubSysRFCalibration",
                @"MSM6800\SubSysCDMA2000",
                @"MSM6800\SubSysEVDO",
                @"MSM7200\SubSysRFCalibration",
                @"MSM7200\SubSysWCDMA",
                @"MSM7200\SubSysGSM",
                @"MSM7200\SubSysGPSOneGen7",
                @"MSM7500\SubSysRFCalibration",
                @"MSM7500\SubSysGPSOne",
                @"MSM7500\SusSysGPSOne",
                @"MSM7200\SubSysCPGS",
                @"MSM60XX\SubSysCDMA2000",
                @"MSM60XX\SubSysRFCalibration",
                @"MSM60XX",
                @"MSM6280",
                @"MSM6550",
                @"MSM6800",
                @"MSM7200",
                @"MSM7500" };

            foreach (string direc in dirs)
            {
                try
                {
                    Directory.Delete(dst + @"XTT\" + direc, false);
                }
                catch
                {

                }
            }
        }

        public void RemoveELBERIASubsSysMultimodeXTTFolder(string dst)
        {
            // Qtuner must go before its parent, or the parent is not empty when it is tried.
            string[] dirs = {
                @"SubsSysMultiMode\Qtuner",
                @"SubsSysMultiMode" };

            foreach (string direc in dirs)
            {
                try
                {
                    Directory.Delete(dst + @"XTT\" + direc, false);
                }
                catch
                {

                }
            }
        }

        public void RemoveXTTFolders(string dst)
        {
            // As in the other XTT lists, children are listed before their parent; for example, the
            // SubSysRFCalibration\1x entries precede "SubSysRFCalibration\1x" itself.
            string[] dirs = {
                @"SubSysRFCalibration\1x\DZRF(RFR6500)",
                @"SubSysRFCalibration\1x\QSC11x0",
                @"SubSysRFCalibration\1x\QSC11x5",
                @"SubSysRFCalibration\1x\QSC6010_20_30",
                @"SubSysRFCalibration\1x\QSC6055_65_75_85",
                @"SubSysRFCalibration\1x\TRF450",
                @"SubSysRFCalibration\1x\TRF6500(RTR6500)",
                @"SubSysRFCalibration\1x\ZRF(RFR6000)",
                @"SubSysRFCalibration\1x\ZRF6185",
                @"SubSysRFCalibration\1x",
                @"SubSysRFCalibration\UMTS\Platform_B_D(RTR6275)",
                @"SubSysRFCalibration\UMTS\Platform_F(RTR6285)",
                @"SubSysRFCalibration\UMTS\RTR9205",
                @"SubSysRFCalibration\World Modes\RFR6000+RTR6300",
                @"SubSysRFCalibration\World Modes\RFR6500+RTR6300",
                @"SubSysRFCalibration\World Modes\TRF6285(RTR6500+RTR6285)",
                @"SubSysRFCalibration\World Modes",
                @"SubSysRFCalibration\Multimodes\MSM7630_MDM9600",
                @"SubSysRFCalibration\Multimodes\QRF7600(RTR6500+RTR6285)",
                @"SubSysBMS",
                @"SubSysSWDownload\MSM9x25",
                @"SubSysRFCalibration\UMTS\MDM8220" };

            foreach (string direc in dirs)
            {
                try
                {
                    // The Exists check skips missing folders without an exception; non-empty
                    // folders still throw on Delete and are kept.
                    if (Directory.Exists(dst + "XTT\\" + direc))
                        Directory.Delete(dst + "XTT\\" + direc, false);
                }
                catch
                {
                }
            }
        }

        public void RemoveQMSL_IncSrcFolder(string dst)
        {
            string file = dst + "QMSL";
            try
            {
                // Removes the inc and src subfolders recursively but keeps the QMSL folder itself.
                // One try covers both, so a failure deleting inc also skips src.
                if (Directory.Exists(dst + @"QMSL\inc"))
                {
                    Directory.Delete(dst + @"QMSL\inc", true);
                }
                if (Directory.Exists(dst + @"QMSL\src"))
                {
                    Directory.Delete(dst + @"QMSL\src", true);
                }
            }
            catch (Exception e)
            {
            }
        }

        public void RemovePritaLioFolder(string dst)
        {
            string file = dst + "PritaLio";
            try
            {
                // A recursive delete that removes the entire folder with any contents; errors are
                // swallowed.
                if (Directory.Exists(dst + @"PritaLio"))
                {
                    Directory.Delete(dst + @"PritaLio", true);
                }
            }
            catch (Exception e)
            {
            }
        }


        #endregion

        public void RemoveELBERIADirectories(string dst)
        {

                try
                {
                    // Strips the last character, expected to be the trailing backslash, and
                    // deletes the install folder recursively; for example, "C:\A\" becomes "C:\A".
                    // An empty dst makes Remove throw, which the catch swallows.
                    Directory.Delete(dst.Remove(dst.Length-1,1), true);
                }
                catch (Exception e)
                {
                }
            
        }

        public void DetectAndInstallMSXML4(string dst)
        {
            string msxml4dll = System.Environment.SystemDirectory + "\\msxml4.dll";
            string msxml4rdll = System.Environment.SystemDirectory + "\\msxml4r.dll";
            // The two DLLs are copied into the system directory with overwrite when either one is
            // missing. regsvr32 /s then runs every time, whether or not a copy was needed.
            if (File.Exists(msxml4dll) == false || File.Exists(msxml4rdll) == false)
            {
                try
                {
                    File.Copy(dst + "MSXML\\msxml4.dll", msxml4dll, true);
                    File.Copy(dst + "MSXML\\msxml4r.dll", msxml4rdll, true);
                }
                catch (Exception e)
                {
                }
            }

            Process p = new Process();
            p.StartInfo.Arguments = "/s \"" + msxml4dll + "\"";
            p.StartInfo.FileName = "regsvr32.exe";
            p.StartInfo.CreateNoWindow = false; 
            p.Start();
            p.WaitForExit();
        }

        public void RemoveELBERIASampleLogs(string dst)
        {
            string file = dst + "Logs\\ELBERIA_Sample_Logs";
            // The existence check matters because DeepDeleteDirectory throws when the folder is
            // missing.
            if (Directory.Exists(file))
            {
                DeepDeleteDirectory(file);
            }
        }

        public void RemoveELBERIAWebHelp(string dst)
        {
            string file = dst + "Help\\WebHelp";
            // Guarded the same way as RemoveELBERIASampleLogs, so a missing WebHelp folder is
            // simply skipped.
            if (Directory.Exists(file))
            {
                DeepDeleteDirectory(file);
            }
        }

        /// <summary>
        /// Unlike RemoveELBERIAFiles, this keeps reading past empty lines and only stops at end of
        /// file.
        /// </summary>
        public void DeleteAllELBERIAFiles(string dst)
        {
            string file = dst + "Databases\\ELBERIA_FileList.txt";
            if (File.Exists(file))
            {
                StreamReader r = new StreamReader(file);
                string line = r.ReadLine();
                while (line != null)
                {
                    try
                    {
                        // There is no existence check and the read-only bit is not cleared. Any
                        // failure, including one for an empty line that resolves to dst itself, is
                        // caught and the loop moves on to the next line.
                        File.Delete(dst + line);
                    }
                    catch
                    {
                    }
                    line = r.ReadLine();
                }
            }
        }

        /// <summary>
        /// Maps three selections to sample files, and any other value keeps the first file. The
        /// chosen sample is copied to QSEQ_DeviceConfig.xml in the databases folder under dst.
        /// </summary>
        public void QSEQDeviceConfigSetup(string dst, string QSEQEquipment)
        {
            string deviceConfigFile = "QSEQ_DeviceConfigSample_NSVFS_CMW500.xml";
            if (QSEQEquipment == "CMW500")
            {
                deviceConfigFile = "QSEQ_DeviceConfigSample_NSVFS_CMW500.xml";
            }
            else if (QSEQEquipment == "Anritsu8820C")
            {
                deviceConfigFile = "QSEQ_DeviceConfigSample_NSVFS_MT8820C.xml";
            }
            else if (QSEQEquipment == "Anritsu8870A")
            {
                deviceConfigFile = "QSEQ_DeviceConfigSample_NSVFS_MT8870A.xml";
            }
                 
            try
            {
                if (File.Exists(dst + "\\databases\\" + deviceConfigFile))
                {
                    // File.Copy without overwrite throws when QSEQ_DeviceConfig.xml already
                    // exists. The catch swallows that, so an existing device config is never
                    // replaced.
                    File.Copy(dst + "\\databases\\" + deviceConfigFile, dst + "\\databases\\QSEQ_DeviceConfig.xml");
                }
            }
            catch
            {
                
            }
        }

        public void UnzipQSEQSource(string dst)
        {
        }
    }
}
