/*
 * Links a USB serial port to the storage volume of the same device through registry lookups under
 * HKLM, ending in a drive letter or a device path. GetComportKey finds the instance of the
 * PortVidPid device whose Device Parameters name PortName. ParentIDPrefix turns that key into a
 * ParentIdPrefix under DriveVidPid. The DriveParentIDPrefix variants use that prefix to find a
 * storage-device identifier, which GetDriveLetter, GetDriveLetterEx or GetDriveGUIDPath then look
 * for in MountedDevices or DeviceClasses. Each step's parameter has the same role as the previous
 * step's result, and the properties must be set before the calls that read them. Failures are
 * mostly reported by throwing Exception with a message, and after EnableLog each step is appended
 * to a hex-encoded log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.IO;

namespace SwDownload
{
    /// <summary>
    /// Keeps no cached results between calls, so every lookup reads the registry again and reflects
    /// the devices present at that moment.
    /// </summary>
    public class PortDriveRegistryMap
    {
        #region Properties
        /// <summary>
        /// Compared with each instance's PortName value in GetComportKey and appended to the log
        /// file name in EnableLog, so it must be set before either call.
        /// </summary>
        private string portName;
        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }
        /// <summary>
        /// Inserted verbatim as one path segment under Enum\USB to select the port-side device that
        /// GetComportKey scans.
        /// </summary>
        public string portVidPid;
        public string PortVidPid
        {
            get { return portVidPid; }
            set { portVidPid = value; }
        }
        /// <summary>
        /// Inserted verbatim as one path segment under Enum\USB to select the storage-side device
        /// whose ParentIdPrefix ParentIDPrefix reads.
        /// </summary>
        public string driveVidPid;
        public string DriveVidPid
        {
            get { return driveVidPid; }
            set { driveVidPid = value; }
        }

        #endregion

        #region Registery Operations
        /// <summary>
        /// The verbatim string keeps both backslashes; UpdateLog writes only while enableLog is
        /// true, and EnableLog replaces this path in the same step that sets enableLog, so writes
        /// go to the path EnableLog built.
        /// </summary>
        string logFilePath = @"C:\\RegLog.txt";
        /// <summary>
        /// False until EnableLog(true, ...) runs; no member sets it back to false.
        /// </summary>
        bool enableLog = false;

        /// <summary>
        /// Get the ComPort Subkey
        /// </summary>
        /// <returns></returns>
        public string GetComportKey()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            string portKey = @"SYSTEM\CurrentControlSet\Enum\USB";
            // With PortVidPid "X" the key opened is SYSTEM\CurrentControlSet\Enum\USB\X, whose
            // subkeys are the individual instances of that device.
            portKey += "\\" + portVidPid;

            if (localMachine != null)
            {
                //Its time now to open the port Key from LocalMachine
                UpdateLog("Opening Port Subkey: " + portKey);
                // OpenSubKey returns null when the key does not exist, and the check below turns
                // that into an exception.
                RegistryKey portRegistryKey = localMachine.OpenSubKey(portKey);

                if (portRegistryKey != null)
                {
                    // Get the subkeys
                    string[] subKeys = portRegistryKey.GetSubKeyNames();

                    RegistryKey subKeyRegistery = null;
                    string defaultPortName = "";
                    // Returns on the first instance that matches, so if several instances carry
                    // the same PortName, enumeration order decides which key is returned.
                    foreach (string subKey in subKeys)
                    {
                        //Open the subkey now
                        subKeyRegistery = portRegistryKey.OpenSubKey(subKey);
                        // Instances without a Device Parameters subkey or without a PortName value
                        // are passed over rather than treated as errors.
                        if (subKeyRegistery != null)
                        {
                            //DeviceParameter key present
                            subKeyRegistery = subKeyRegistery.OpenSubKey("Device Parameters");
                            if (subKeyRegistery != null)
                            {
                                // Port Name is present in the device parameters
                                defaultPortName = (string)subKeyRegistery.GetValue("PortName");
                                // PortName must equal portName as judged by the culture-sensitive
                                // String.CompareTo; requiring '&' in the subkey name also
                                // guarantees that LastIndexOf below finds a position.
                                if (defaultPortName != null && defaultPortName.Length > 0 &&
                                       defaultPortName.CompareTo(portName) == 0 &&
                                          subKey.Contains("&")) // &Sign so sure that it's not the instance id 
                               
                                {
                                    // Drops the last '&' and everything after it: an instance key
                                    // "a&b&c" yields "a&b", which ParentIDPrefix later extends
                                    // with its own suffix.
                                    string keyFromPort = subKey.Substring(0, subKey.LastIndexOf('&'));
                                    UpdateLog("Port SubKey Found: " + keyFromPort);
                                    return keyFromPort;
                                }
                            }
                        }
                    }

                    // Reached when no instance had a matching PortName together with an '&' in its
                    // key name.
                    throw new Exception("Failed to find the relevent COMPORT subkey");
                }
                else
                {
                    throw new Exception("Failed to open the Registry Key! " + portKey);
                }
            }
            else
                throw new Exception("Failed to open the Registry for LocalMachine! ");
        }
        /// <summary>
        /// Get the parent Id Prefix from registery core.
        /// </summary>
        /// <param name="keyFromPort"></param>
        /// <returns></returns>
        public string ParentIDPrefix(string keyFromPort)
        {
            RegistryKey localMachine = Registry.LocalMachine;
            string valueKey = string.Empty;
            string comPortRegKey = @"SYSTEM\CurrentControlSet\Enum\USB";
            // The suffix "&0014" is appended literally, so DriveVidPid "D" and keyFromPort "a&b"
            // open SYSTEM\CurrentControlSet\Enum\USB\D\a&b&0014.
            comPortRegKey += "\\" + driveVidPid + "\\" + keyFromPort + "&0014";
            UpdateLog("Opening Key: " + comPortRegKey);
            RegistryKey optionsKey = localMachine.OpenSubKey(comPortRegKey);

            if (optionsKey != null)
            {
                // A missing ParentIdPrefix value gives null, which the same test as an empty value
                // sends to the exception below.
                valueKey = (string)optionsKey.GetValue("ParentIdPrefix");
                if (valueKey != null && valueKey.Length > 0)
                {
                    UpdateLog("ParentIDPrefix: " + valueKey);
                    return valueKey;
                }
                else
                    throw new Exception("Failed to get the ParentIDPrefix for registery key " + comPortRegKey);
            }
            else
                throw new Exception("Failed to get the ParentIDPrefix for registery key " + comPortRegKey);
        }
        /// <summary>
        /// Get the Drive Parent Id Prefix 
        /// </summary>
        /// <param name="parentIDPrefix"></param>
        /// <returns></returns>
        public string DriveParentIDPrefix(string parentIDPrefix)
        {
            // Now let us get the sub keys for 
            RegistryKey localMachine = Registry.LocalMachine;
            // The device key is fixed text, so only storage devices registered under exactly this
            // USBSTOR device name are searched.
            string strDevicesKey = @"System\CurrentControlSet\Enum\USBSTOR\Disk&Ven_Talvavan&Prod_MMC_Storage&Rev_2.31";
            string strParentKey = "";
            string strStorageKey = "";
            UpdateLog("Opening Key: " + strDevicesKey);
            RegistryKey usbStorKey /* all connected devices */ = localMachine.OpenSubKey(strDevicesKey);
            if (usbStorKey != null)
            {
                string[] strSubKeys = usbStorKey.GetSubKeyNames(); // Get subkeys
                if (strSubKeys != null && strSubKeys.Length > 0)
                {
                    // Only the first subkey whose name contains parentIDPrefix is examined: if
                    // that key cannot be opened or lacks a ParentIdPrefix, the method throws
                    // instead of trying later matches.
                    foreach (string subKey in strSubKeys)
                    {
                        // find out the key which was mounted on portName
                        if (subKey.Contains(parentIDPrefix)) // So that this value is a unique value which will point us to the device when the device is plugged in.
                        {
                            // usbStorKey is reassigned next, but the loop keeps walking
                            // strSubKeys, which was read beforehand.
                            strStorageKey = strDevicesKey + "\\" + subKey;
                            UpdateLog("Opening Key: " + strStorageKey);

                            // Open the Device Key now.
                            usbStorKey = localMachine.OpenSubKey(strStorageKey);
                            if (usbStorKey != null)
                            {
                                // Get The value 
                                strParentKey = (string)usbStorKey.GetValue("ParentIdPrefix");
                                if (strParentKey != null && strParentKey.Length > 0)
                                {
                                    UpdateLog("DriveParentIDPrefix: " + strParentKey);
                                    return strParentKey;
                                }
                                throw new Exception("Failed to get ParentIdPrefix for RegKey " + strStorageKey);
                            }
                            else
                            {
                                throw new Exception("Failed to get the expected reg key value " + strStorageKey);
                            }

                        }
                    }
                    // Reached when subkeys exist but none of their names contains parentIDPrefix.
                    throw new Exception("Failed to sub keys for Registery Key " + strDevicesKey);
                }
                else
                    throw new Exception("Failed to sub keys for Registery Key " + strDevicesKey);

            }
            else
            {
                throw new Exception("Failed to open the Registery Key " + strDevicesKey);
            }
        }

        /// <summary>
        /// Get the Drive Parent Id Prefix 
        /// Use System\CurrentControlSet\Services\Disk\Enum 
        /// </summary>
        /// <param name="parentIDPrefix"></param>
        /// <returns></returns>
        public string DriveParentIDPrefix_UseDiskEnum(string parentIDPrefix)
        {

            RegistryKey localMachine = Registry.LocalMachine;
            string strDevicesKey = @"System\CurrentControlSet\Services\Disk\Enum";
            string strDevicesKey_2 = @"System\CurrentControlSet\Enum";
            string strParentKey = "";
            string strStorageKey = "";
            UpdateLog("Opening Key: " + strDevicesKey);
            // Unlike the USBSTOR lookup, this searches the values of Services\Disk\Enum rather
            // than a fixed device key, so the storage device's name need not be known in advance.
            RegistryKey diskEnumKey = localMachine.OpenSubKey(strDevicesKey);
            string[] regValueNames = diskEnumKey.GetValueNames();

            if (regValueNames != null && regValueNames.Length > 0 )
            {
                foreach ( string regValueName in regValueNames )
                {
                    // The kind is checked before the (string) cast, so values of any other kind
                    // are skipped instead of failing the cast.
                    RegistryValueKind regValueKind = diskEnumKey.GetValueKind(regValueName);
                    if ( regValueKind == RegistryValueKind.String)
                    {
                        string regValueContent = (string)diskEnumKey.GetValue(regValueName);
                        if (regValueContent != null && regValueContent.Length > 0 && regValueContent.Contains(parentIDPrefix))
                        {
                            UpdateLog ( "Found the  SubkeyName for driveParentIdPrefix Value: "+regValueContent);
                            // The first matching value wins, and its text is used as a path
                            // relative to Enum: "USBSTOR\x\y" opens
                            // System\CurrentControlSet\Enum\USBSTOR\x\y.
                            strStorageKey = regValueContent;
                            break;
                        }    
                    }
                }

                // An empty strStorageKey here means no string value contained parentIDPrefix.
                if ( strStorageKey != "")
                {
                    string strKeyFullPath = strDevicesKey_2 + "\\"+strStorageKey;
                    RegistryKey key = localMachine.OpenSubKey(strKeyFullPath);
                    if ( key != null )
                    {
                        strParentKey = (string)key.GetValue("ParentIdPrefix");
                        if ( strParentKey != null && strParentKey.Length > 0 )
                        {
                            UpdateLog("DriveParentIDPrefix: " + strParentKey);
                            return strParentKey; 
                        }
                        throw new Exception("Failed to get ParentIdPrefix for RegKey " + strKeyFullPath);

                    }
                    throw new Exception("Failed to Open Key : " + strKeyFullPath);
                }
                throw new Exception("Failed to find the key value content : " + parentIDPrefix);

            }
            // Concatenating diskEnumKey puts the key's name, through RegistryKey.ToString, into
            // the message.
            throw new Exception("Failed to get valueNames for Registery Key " + diskEnumKey);
        }

        /// <summary>
        /// Get the Drive Parent Id Prefix 
        /// Use System\CurrentControlSet\Services\Disk\Enum 
        /// </summary>
        /// <param name="parentIDPrefix"></param>
        /// <returns></returns>
        public string DriveParentIDPrefix_UseUSBSTOREnum(string parentIDPrefix)
        {

            RegistryKey localMachine = Registry.LocalMachine;
            string strDevicesKey = @"System\CurrentControlSet\Services\Disk\Enum";
            string strParentKey = "";
            UpdateLog("Opening Key: " + strDevicesKey);
            // Scans the same Services\Disk\Enum values as DriveParentIDPrefix_UseDiskEnum, but
            // returns the matching instance path itself instead of opening it to read
            // ParentIdPrefix.
            RegistryKey diskEnumKey = localMachine.OpenSubKey(strDevicesKey);
            string[] regValueNames = diskEnumKey.GetValueNames();

            if (regValueNames != null && regValueNames.Length > 0)
            {
                foreach (string regValueName in regValueNames)
                {
                    RegistryValueKind regValueKind = diskEnumKey.GetValueKind(regValueName);
                    if (regValueKind == RegistryValueKind.String)
                    {
                        string regValueContent = (string)diskEnumKey.GetValue(regValueName);
                        if (regValueContent != null && regValueContent.Length > 0 && 
                            regValueContent.Contains(parentIDPrefix))
                        {
                            UpdateLog("Found the SubkeyName for driveParentIdPrefix Value: " + regValueContent);

                            // Backslashes become '#': "USBSTOR\Disk&x\y&0" becomes
                            // "USBSTOR#Disk&x#y&0". That is the separator form shown in the
                            // MountedDevices example in GetDriveLetter, so the result can be
                            // searched for there or among the subkey names in GetDriveGUIDPath.
                            strParentKey = regValueContent.Replace( '\\', '#' );
                            return strParentKey ;
                        }
                    }
                }

                // Reached when no string value contains parentIDPrefix.
                throw new Exception("Failed to get Key Value for Mounted Device " + diskEnumKey);
                
            }
            throw new Exception("Failed to get valueNames for Registery Key " + diskEnumKey);
        }

        /// <summary>
        /// Get the Drive Parent Id Prefix 
        /// works well when multi-port mode 
        /// </summary>
        /// <param name="parentIDPrefix"></param>
        /// <returns></returns>
        public string[] DriveParentIDPrefix_List(string parentIDPrefix, out string[] RetstrSubKeys)
        {
            // Now let us get the sub keys for 
            RegistryKey localMachine = Registry.LocalMachine;
            // Same fixed device key as DriveParentIDPrefix, but every matching subkey is collected
            // instead of only the first.
            string strDevicesKey = @"System\CurrentControlSet\Enum\USBSTOR\Disk&Ven_Talvavan&Prod_MMC_Storage&Rev_2.31";
            string strParentKey = "";
            string strStorageKey = "";
            // Fixed buffers of 100 slots; storageLen counts the filled ones, and a 101st usable
            // match would throw IndexOutOfRangeException.
            string[] retstrParentKeys = new string[100];
            string[] retstrSubKeys = new string[100];
            int storageLen = 0;


            UpdateLog("Opening Key: " + strDevicesKey);
            RegistryKey usbStorKey /* all connected devices */ = localMachine.OpenSubKey(strDevicesKey);
            if (usbStorKey != null)
            {

                string[] strSubKeys = usbStorKey.GetSubKeyNames(); // Get subkeys
                if (strSubKeys != null && strSubKeys.Length > 0)
                {
                    foreach (string subKey in strSubKeys)
                    {
                        // find out the key which was mounted on portName
                        if (subKey.Contains(parentIDPrefix)) 
                        {
                            strStorageKey = strDevicesKey + "\\" + subKey;
                            UpdateLog("Opening Key: " + strStorageKey);

                            // Open the Device Key now.
                            usbStorKey = localMachine.OpenSubKey(strStorageKey);
                            if (usbStorKey != null)
                            {
                                // Get The value 
                                strParentKey = (string)usbStorKey.GetValue("ParentIdPrefix");
                                
                                if (strParentKey != null && strParentKey.Length > 0)
                                {
                                    UpdateLog("DriveParentIDPrefix: " + strParentKey);
                                    // Both buffers are written at the same index, so element i of
                                    // RetstrSubKeys is the USBSTOR subkey whose ParentIdPrefix is
                                    // element i of the result.
                                    retstrParentKeys[storageLen] = strParentKey;
                                    retstrSubKeys[storageLen] = subKey;
                                    storageLen++;

                                }
                                else
                                {
                                    // A match without ParentIdPrefix is only logged, so the
                                    // remaining matches are still collected.
                                    UpdateLog("parentIDKey: " + strParentKey + "  can not get ParentIdPrefix" );
                                }

                            }
                            else
                            {
                                // An unopenable match is likewise only logged, keeping the loop
                                // going.
                                UpdateLog("Failed to get the expected reg key value " + strStorageKey);
                            }

                        }
                    }
                    // Throws when no match produced a ParentIdPrefix, which covers both no
                    // matching subkey and every match failing.
                    if (storageLen == 0)
                    {
                        throw new Exception("Failed to sub keys for Registery Key " + strDevicesKey);
                    }
                }
                else
                    throw new Exception("Failed to sub keys for Registery Key " + strDevicesKey);

            }
            else
            {
                throw new Exception("Failed to open the Registery Key " + strDevicesKey);
            }

            // Splits the List to the correct length
            string[] pRetstrParentKeys = new string[storageLen];
            string[] pretstrSubKeys = new string[storageLen];
            // Copies the filled part into arrays of exact length; the out parameter is assigned
            // only here, as every other path throws.
            for (int i = 0; i < storageLen; i++)
            {
                pRetstrParentKeys[i] = retstrParentKeys[i];
                pretstrSubKeys[i] = retstrSubKeys[i];

            }

            RetstrSubKeys = pretstrSubKeys;
            return pRetstrParentKeys;
        }


        /// <summary>
        /// Get the drive letter by matching the parent registry key.
        /// </summary>
        /// <param name="driveParentIdPrefix"></param>
        /// <returns></returns>
        public string GetDriveLetter(string driveParentIdPrefix)
        {
            string strRawDriveLetterInfo = "";
            // Now the final job to find the drive letter 
            RegistryKey localMachine = Registry.LocalMachine;
            UpdateLog("Opening Key: " + @"System\MountedDevices");
            // MountedDevices holds values named like \DosDevices\E: whose binary data identifies
            // the mounted volume.
            RegistryKey mountedKey /* all connected devices */ = localMachine.OpenSubKey(@"System\MountedDevices");
            string[] mountedDevicesValues = mountedKey.GetValueNames();
            if (mountedDevicesValues != null && mountedDevicesValues.Length > 0)
            {

                foreach (string mountedValue in mountedDevicesValues)
                {
                    // Only drive-letter entries are considered; all other entries in
                    // MountedDevices are passed over.
                    if (mountedValue.Contains(@"\DosDevices\"))
                    {
                        UpdateLog("Mounted Device: " + mountedValue);
                        // Get the values now
                        byte[] driveInfo = (byte[])mountedKey.GetValue(mountedValue);

                        // A drive-letter entry with null or empty data ends the whole search with
                        // an exception rather than being skipped.
                        if (driveInfo != null && driveInfo.Length > 0)
                        {
                            // Decoding as ASCII and dropping every NUL turns UTF-16LE text made of
                            // ASCII characters into plain text, so an identifier in the
                            // USBSTOR#... form can be found with Contains.
                            strRawDriveLetterInfo = Encoding.ASCII.GetString(driveInfo).Replace("\0", "");
                            UpdateLog("Raw Drive Letter Info: " + strRawDriveLetterInfo);
                            if (strRawDriveLetterInfo.Contains(driveParentIdPrefix)) // If you get a match
                            {
                                // Trip the garbage kick out the unwanted string part.
                                /* 
                                 * Convert [ET'__USBSTOR#Disk&Ven_Talvavan&Prod_MMC_Storage&Rev_2.31#59432317&0#{53f56307-b6bf-11d0-94f2-00a0c91efb8b} to 
                                 * E:\ 
                                 * */
                                strRawDriveLetterInfo = mountedValue.Replace(@"\DosDevices\", "") + "\\";
                                // The letter comes from the value name, not the data:
                                // \DosDevices\E: becomes E:\.
                                UpdateLog("Drive Letter Found: " + strRawDriveLetterInfo);
                                return strRawDriveLetterInfo;
                            }
                        }
                        else
                            throw new Exception("Failed to get the drive info for RegValue " + mountedValue);

                    }
                }
                // Reached when no drive-letter entry contained driveParentIdPrefix.
                throw new Exception("Faild to get the drive letter from the Device Key System\\MountedDevices");
            }
            else
                throw new Exception("Failed to get the mounted values for key System\\MountedDevices");
        }

        /// <summary>
        /// Get the GUID Volumn save the logicaldrive
        /// </summary>
        /// <param name="driveParentIdPrefix"></param>
        /// <returns></returns>
        public bool GetDriveLetterEx(string driveParentIdPrefix, out string strLogicalDevice)
        {
            string strRawDriveLetterInfo = "";
            // Same search as GetDriveLetter, but a missing match returns false with
            // strLogicalDevice left empty; an absent or empty value list and an empty drive-letter
            // entry still throw.
            strLogicalDevice = "";
            // Now the final job to find the drive letter 
            RegistryKey localMachine = Registry.LocalMachine;
            UpdateLog("Opening Key: " + @"System\MountedDevices");
            RegistryKey mountedKey /* all connected devices */ = localMachine.OpenSubKey(@"System\MountedDevices");
            string[] mountedDevicesValues = mountedKey.GetValueNames();
            if (mountedDevicesValues != null && mountedDevicesValues.Length > 0)
            {

                foreach (string mountedValue in mountedDevicesValues)
                {
                    if (mountedValue.Contains(@"\DosDevices\"))
                    {
                        UpdateLog("Mounted Device: " + mountedValue);
                        // Get the values now
                        byte[] driveInfo = (byte[])mountedKey.GetValue(mountedValue);

                        if (driveInfo != null && driveInfo.Length > 0)
                        {
                            strRawDriveLetterInfo = Encoding.ASCII.GetString(driveInfo).Replace("\0", "");
                            UpdateLog("Raw Drive Letter Info: " + strRawDriveLetterInfo);
                            if (strRawDriveLetterInfo.Contains(driveParentIdPrefix)) // If you get a match
                            {
                                // Trip the garbage kick out the unwanted string part.
                                /* 
                                 * Convert [ET'__USBSTOR#Disk&Ven_Talvavan&Prod_MMC_Storage&Rev_2.31#59432317&0#{53f56307-b6bf-11d0-94f2-00a0c91efb8b} to 
                                 * E:\ 
                                 * */
                                strRawDriveLetterInfo = mountedValue.Replace(@"\DosDevices\", "") + "\\";
                                UpdateLog("Drive Letter Found: " + strRawDriveLetterInfo);
                                 // On success strLogicalDevice holds a drive root such as E:\.
                                 strLogicalDevice = strRawDriveLetterInfo;
                                return true;
                            }
                        }
                        else
                            throw new Exception("Failed to get the drive info for RegValue " + mountedValue);

                    }
                }
            }
            else
                throw new Exception("Failed to get the mounted values for key System\\MountedDevices");

            return  false;
        }

        /// <summary>
        /// Searches the subkey names of a fixed DeviceClasses key for driveParentIdPrefix and
        /// returns the first match rewritten as a path; it throws when the key has no subkeys or
        /// none matches.
        /// </summary>
        public string GetDriveGUIDPath(string driveParentIdPrefix)
        {
            string strRawDriveLetterInfo = "";
            // Now the final job to find the drive letter 
            RegistryKey localMachine = Registry.LocalMachine;
            UpdateLog("Opening Key: " + @"SYSTEM\CurrentControlSet\Control\DeviceClasses\{53f56307-b6bf-11d0-94f2-00a0c91efb8b}");
            RegistryKey mountedKey /* all connected devices */ = localMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\DeviceClasses\{53f56307-b6bf-11d0-94f2-00a0c91efb8b}");
            string[] mountedDevicesValues = mountedKey.GetSubKeyNames();
            if (mountedDevicesValues!= null && mountedDevicesValues.Length > 0)
            {

                foreach (string mountedValue in mountedDevicesValues)
                {
                    if (mountedValue.Contains(driveParentIdPrefix))
                    {
                        // Replaces every "##?#" with "\\?\": "##?#USBSTOR#Disk#y#{g}" becomes
                        // "\\?\USBSTOR#Disk#y#{g}".
                        strRawDriveLetterInfo = mountedValue.Replace(@"##?#", @"\\?\");
                        UpdateLog("Mounted Device: " + strRawDriveLetterInfo);
                        return strRawDriveLetterInfo;
                    }
                }
                throw new Exception("Faild to get the drive letter from the Device Key SYSTEM\\CurrentControlSet\\Control\\DeviceClasses\\{53f56307-b6bf-11d0-94f2-00a0c91efb8b}");
            }
            else
                throw new Exception("Failed to get the mounted values for key SYSTEM\\CurrentControlSet\\Control\\DeviceClasses\\{53f56307-b6bf-11d0-94f2-00a0c91efb8b}");
        }

        /// <summary>
        /// With enable true, derives a per-port file name, deletes any file already there and turns
        /// logging on; with enable false nothing changes.
        /// </summary>
        public void EnableLog(bool enable, string filePath )
        {
            if (portName.Length > 0)
            {
                if (enable)
                {
                    string directoryName = Path.GetDirectoryName(filePath);

                    string filename = Path.GetFileName(filePath);
                    // Inserts before the last four characters, assuming a four-character
                    // extension: "C:\Logs\RegLog.txt" with port COM3 gives
                    // "C:\Logs\RegLog_COM3.txt"; a name shorter than four characters makes Insert
                    // throw ArgumentOutOfRangeException.
                    string newFileName = filename.Insert(filename.Length - 4, "_" + portName);
                    filePath = Path.Combine(directoryName, newFileName);
                    enableLog = true;
                    // File.Delete does not throw for a missing file, so each enabling starts this
                    // port's log empty.
                    File.Delete(filePath);
                    logFilePath = filePath;
                }
            }
            else
                throw new Exception("Please provide the port name first!");
        }
        #endregion

        #region Log Operations
        /// <summary>
        /// Updates the log
        /// </summary>
        /// <param name="data"></param>
        private void UpdateLog(string data)
        {
            if (enableLog)
            {
                // The CRLF is hex-encoded along with the text, so the log file contains one
                // unbroken run of hex digits; Data_Hex_Asc can turn it back into lines.
                data += "\r\n";
                File.AppendAllText(logFilePath, HexEncodedData(data));
            }
        }
        /// <summary>
        /// A Simple HEX Encoding Logic
        /// </summary>
        /// <param name="asciiString"></param>
        /// <returns></returns>
        public string  HexEncodedData(string asciiString)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in asciiString)
            {
                // Each UTF-16 code is written as at least two uppercase hex digits: "A\r\n"
                // becomes "410D0A". Codes above 0xFF take three or four digits, which
                // Data_Hex_Asc's fixed pairs cannot split back correctly.
                uint i = c;
                sb.AppendFormat("{0:X2}", i);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Decodes two hex digits at a time into one character, so "410D0A" gives "A\r\n". It
        /// consumes the ref argument, leaving the caller's string empty, and an odd digit count
        /// makes Substring throw on the final single digit.
        /// </summary>
        public string Data_Hex_Asc(ref string Data)
        {
            string data = "";
            string temp = "";
            while (Data.Length > 0)
            {
                temp = (Convert.ToChar(Convert.ToUInt32(Data.Substring(0, 2), 16))).ToString();
                data += temp;
                Data = Data.Substring(2, Data.Length - 2);
            }
            return data;
        }
        #endregion




    }
}
