/*
 * Uses the native Windows WLAN API (wlanapi.dll) through P/Invoke, together with the .NET
 * NetworkInterface class and WMI. With these it lists wireless adapters and visible networks,
 * connects and disconnects, adds and deletes profiles, reads link rates, and sets adapter state
 * and static IPv4 addresses. Callers reach WlanWrapper through GetInstance, which keeps one client
 * handle that GetWlanEnumIfInfo opens on first use. Connect and Disconnect refuse to run until
 * that open has happened, while the other native calls pass whatever the handle field holds. Each
 * native call gets the interface GUID as a 16-byte unmanaged buffer. List results are walked by
 * hand: an 8-byte count header followed by fixed-size entries, read with Marshal.PtrToStructure at
 * the sizes declared in wlanApi.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Net.NetworkInformation;
using System.Management;
using System.Runtime.InteropServices;

namespace WlanApi
{
    /// <summary>
    /// GetInstance hands out one shared object, but the constructor is public, so separate
    /// instances with their own handle state can also exist.
    /// </summary>
    public class WlanWrapper
    {
        #region Wlan Interface Information Class
        /// <summary>
        /// Snapshot of one wireless interface built by GetWlanEnumIfInfo; its fields are filled
        /// once and are not refreshed afterwards.
        /// </summary>
        public class WlanIfInfo
        {
            /// <summary>
            /// Starts as "NIC" plus the interface's index in the native list, then is replaced by
            /// the name of the NetworkInterface whose Id contains the GUID.
            /// </summary>
            public string name;
            public Guid guid;
            public string description;
            public string state;

            /// <summary>
            /// Filled by GetWlanAvailableNetworkInfo for this interface's GUID at enumeration time;
            /// empty when that native call fails.
            /// </summary>
            public List<WlanAvailableNetworkInfo> availableNetworks;

            /// <summary>
            /// Returns name, so printing the object shows the adapter name or the "NIC" fallback.
            /// </summary>
            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// One entry from the native available-network list; GetWlanAvailableNetworkInfo never
        /// assigns authType, so it stays null there.
        /// </summary>
        public class WlanAvailableNetworkInfo
        {
            public Ssid ssid;
            public string profileName;
            public string authType;
            public string encryptionType;
            /// <summary>
            /// Holds the native wlanSignalQuality field copied unchanged.
            /// </summary>
            public uint rssi;

            /// <summary>
            /// Delegates to Ssid.ToString, so it throws NullReferenceException when ssid was never
            /// set.
            /// </summary>
            public override string ToString()
            {
                return ssid.ToString();
            }
        }
        #endregion
        #region Ssid Class
        /// <summary>
        /// Managed holder for a DOT11_SSID: a byte length plus a 32-byte buffer that is always
        /// allocated at full size, so it marshals to the 36-byte native layout.
        /// </summary>
        public class Ssid
        {
            /// <summary>
            /// Connect allocates exactly this many bytes before StructureToPtr, so the value must
            /// match the Size = 36 declared on DOT11_SSID.
            /// </summary>
            public const int SIZE = 36; // 4 + 32 bytes

            public wlanApi.DOT11_SSID ssid;

            /// <summary>
            /// Deep-copies all 32 bytes so this instance does not share the marshalled array.
            /// id.ucSSID needs at least 32 elements, or the loop throws IndexOutOfRangeException.
            /// The length is copied as is, and bytes past it are copied too.
            /// </summary>
            public Ssid(wlanApi.DOT11_SSID id)
            {
                ssid = new wlanApi.DOT11_SSID();
                ssid.ucSSID = new byte[32];
                ssid.uSSIDLength = id.uSSIDLength;
                for (int i = 0; i < 32; i++)
                {
                    ssid.ucSSID[i] = id.ucSSID[i];
                }
            }

            /// <summary>
            /// Stores one byte per char; for example "lab" gives length 3 and bytes 0x6C 0x61 0x62
            /// followed by 29 zeros. A string longer than 32 chars throws IndexOutOfRangeException.
            /// A char above 255 makes Convert.ToByte throw OverflowException.
            /// </summary>
            public Ssid(string id)
            {
                ssid = new wlanApi.DOT11_SSID();
                ssid.ucSSID = new byte[32];
                ssid.uSSIDLength = (uint)(id.Length);
                for (int i = 0; i < 32; i++)
                {
                    ssid.ucSSID[i] = 0;
                }
                for (int i = 0; i < id.Length; i++)
                {
                    ssid.ucSSID[i] = Convert.ToByte(id[i]);
                }
            }
            /// <summary>
            /// Reads only the first uSSIDLength bytes and maps each byte to the char with the same
            /// code. So "lab" round-trips, but a multi-byte UTF-8 name comes out as one char per
            /// byte. A length above 32 throws IndexOutOfRangeException.
            /// </summary>
            public override string ToString()
            {
                StringBuilder temp = new StringBuilder();
                for (int i = 0; i < ssid.uSSIDLength; i++)
                {
                    temp.Append(string.Format("{0:c}", Convert.ToChar(ssid.ucSSID[i])));
                }
                return temp.ToString();
            }
        }
        #endregion
        #region Private Methods, Constants, and Fields
        /// <summary>
        /// Size of a native GUID. Guid.ToByteArray returns exactly 16 bytes in the field order of
        /// the native GUID struct, so the bytes can be copied straight into unmanaged memory.
        /// </summary>
        const int GUID_SIZE = 16; // 16 bytes

        /// <summary>
        /// Created lazily on the first GetInstance call and returned by every later call.
        /// </summary>
        private static WlanWrapper instance;

        /// <summary>
        /// Set only after WlanOpenHandle succeeds in GetWlanEnumIfInfo; Connect and Disconnect
        /// return false while it is false.
        /// </summary>
        private bool openClient;

        /// <summary>
        /// Client version negotiated and written back by WlanOpenHandle.
        /// </summary>
        private UInt32 negVersion;
        /// <summary>
        /// Handle from WlanOpenHandle, held as UInt32 to match the P/Invoke signatures. It stays 0
        /// until an open succeeds, and every native call in this class passes it.
        /// </summary>
        private UInt32 clientHandle;

        /// <summary>
        /// Receives the native interface list pointer from WlanEnumInterfaces; each enumeration
        /// overwrites it.
        /// </summary>
        private IntPtr ppIfList;
        /// <summary>
        /// On the first call it creates the instance with openClient false, so the handle is opened
        /// later by GetWlanEnumIfInfo, not here.
        /// </summary>
        public static WlanWrapper GetInstance()
        {
            if (instance == null)
            {
                instance = new WlanWrapper();
                instance.openClient = false;
            }

            return instance;
        }
        /// <summary>
        /// Queries NetworkListMgr with the GUID's default string form and maps its state onto
        /// NetworkConnectionState. Any state outside the three listed cases falls through to
        /// NotConnected.
        /// </summary>
        public NetworkConnectionState GetNetworkConnectionState(Guid nicGuid)
        {
            NetworkConnectionState rtnState = NetworkConnectionState.NotConnected;
            NetworkListMgr.NetworkListMgr nlMgr = new NetworkListMgr.NetworkListMgr();
            NetworkListMgr.ConnectionState state = nlMgr.getNetworkConnectionState(nicGuid.ToString());
            switch (state)
            {
                case NetworkListMgr.ConnectionState.CONNECTED:
                    rtnState = NetworkConnectionState.Connected;
                    break;
                case NetworkListMgr.ConnectionState.CONNECTING:
                    rtnState = NetworkConnectionState.Connecting;
                    break;
                case NetworkListMgr.ConnectionState.DISCONNECTED:
                    rtnState = NetworkConnectionState.NotConnected;
                    break;
            }
            return rtnState;
        }
        /// <summary>
        /// Has an empty body, so calling it changes nothing; openClient and clientHandle keep their
        /// values.
        /// </summary>
        public void Close()
        {
        }
        /// <summary>
        /// Opens the client handle on first use, then asks the native API for every WLAN interface
        /// and wraps each one in a WlanIfInfo. If the open fails, the method returns an empty list
        /// and openClient stays false, so the next call tries again. A failed enumeration also
        /// yields an empty list.
        /// </summary>
        public List<WlanIfInfo> GetWlanEnumIfInfo()
        {
            List<WlanIfInfo> rtnList = new List<WlanIfInfo>();

            if (!openClient)
            {
                // Requests client version 1; the returned handle becomes the shared clientHandle
                // used by every later native call.
                int result = wlanApi.WlanOpenHandle(1,
                    IntPtr.Zero,
                    out negVersion,
                    out clientHandle);
                if (result == 0)
                {
                    openClient = true;
                }
                else
                {
                    return rtnList;
                }
            }


            int resultEnum = wlanApi.WlanEnumInterfaces(clientHandle,
                IntPtr.Zero,
                out ppIfList);
            if (resultEnum == 0)
            {
                // enumerate through interfaces, put info into list, return
                IntPtr ifInfoListPtr = new IntPtr(ppIfList.ToInt64());

                // Entries start after the 8-byte header of NumberOfItems and Index, the value in
                // WLAN_INTERFACE_INFO_LIST_SIZE.
                IntPtr ifListPtr = new IntPtr(ifInfoListPtr.ToInt64() + 8);

                wlanApi.WLAN_INTERFACE_INFO_LIST ifInfoList = new wlanApi.WLAN_INTERFACE_INFO_LIST();
                // Reads only the header, to learn how many entries follow it.
                ifInfoList = (wlanApi.WLAN_INTERFACE_INFO_LIST)
                    Marshal.PtrToStructure(ifInfoListPtr, typeof(wlanApi.WLAN_INTERFACE_INFO_LIST));
                wlanApi.WLAN_INTERFACE_INFO[] ifInfoArray = new wlanApi.WLAN_INTERFACE_INFO[ifInfoList.NumberOfItems];

                for (int i = 0; i < (long)ifInfoList.NumberOfItems; i++)
                {
                    // Entry i sits at a 532-byte stride, so entry 2 starts at base + 8 + 2 * 532 =
                    // base + 1072. This depends on WLAN_INTERFACE_INFO being laid out with no gap
                    // between entries.
                    IntPtr ifPtr = new IntPtr(ifListPtr.ToInt64() + i * wlanApi.WLAN_INTERFACE_INFO_SIZE);
                    ifInfoArray[i] = (wlanApi.WLAN_INTERFACE_INFO)
                        Marshal.PtrToStructure(ifPtr, typeof(wlanApi.WLAN_INTERFACE_INFO));
                }

                // Fetched once per call and reused for each WLAN interface when looking up
                // friendly names.
                NetworkInterface[] interfaceList = NetworkInterface.GetAllNetworkInterfaces();

                // now, wrap them up and give them back
                for (int i = 0; i < ifInfoArray.Length; i++)
                {
                    WlanIfInfo info = new WlanIfInfo();
                    // The 16 GUID bytes read from native memory are already in the layout that
                    // Guid(byte[]) expects.
                    info.guid = new Guid(ifInfoArray[i].InterfaceGuid);
                    info.name = "NIC" + i;
                    foreach (NetworkInterface netInterface in interfaceList)
                    {
                        // Case-insensitive substring match against NetworkInterface.Id. The loop
                        // does not stop on a match, so when several interfaces match, the last
                        // one's name wins.
                        if (netInterface.Id.ToLower().Contains(info.guid.ToString().ToLower()))
                        {
                            info.name = netInterface.Name;
                        }
                    }
                    // The description comes from the fixed 256-char UTF-16 buffer, cut at the
                    // first zero.
                    info.description = convertWcharArray(ifInfoArray[i].InterfaceDescription);
                    info.state = convertState(ifInfoArray[i].state);
                    // Makes a second native call per interface, so the cost of enumeration grows
                    // with the number of adapters.
                    info.availableNetworks = GetWlanAvailableNetworkInfo(info.guid);
                    rtnList.Add(info);
                }
            }
            return rtnList;
        }

        /// <summary>
        /// Returns Speed of the first NetworkInterface whose Id contains the GUID
        /// (case-insensitive), or 0 when none matches.
        /// </summary>
        public long getNicSpeed(Guid guid)
        {
            NetworkInterface[] interfaceList = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface netInterface in interfaceList)
            {
                if (netInterface.Id.ToLower().Contains(guid.ToString().ToLower()))
                {
                    return netInterface.Speed;
                }
            }
            return 0;
        }
        /// <summary>
        /// Lists visible networks for one interface. It uses the shared clientHandle without
        /// checking openClient, so it depends on GetWlanEnumIfInfo having opened the handle first.
        /// A nonzero native result gives an empty list.
        /// </summary>
        public List<WlanAvailableNetworkInfo> GetWlanAvailableNetworkInfo(Guid guid)
        {
            List<WlanAvailableNetworkInfo> rtnList = new List<WlanAvailableNetworkInfo>();

            IntPtr availableNetworkListPtr;
            // The GUID is copied into a 16-byte unmanaged buffer, which is freed right after the
            // call returns and before the result is checked.
            IntPtr unmanagedGuidPtr = Marshal.AllocHGlobal(GUID_SIZE);
            Marshal.Copy(guid.ToByteArray(), 0, unmanagedGuidPtr, GUID_SIZE);
            // Flag value 2 also includes hidden manual profiles; the ad hoc flag (1) is not set.
            uint flags = wlanApi.WLAN_AVAILABLE_NETWORK_INCLUDE_ALL_MANUAL_HIDDEN_PROFILES;

            // give all available networks, including manually hidden profiles.

            int result = wlanApi.WlanGetAvailableNetworkList(clientHandle, unmanagedGuidPtr, flags, IntPtr.Zero, out availableNetworkListPtr);
            Marshal.FreeHGlobal(unmanagedGuidPtr);
            if (result == 0)
            {
                IntPtr availableNetworkListPtr1 = new IntPtr(availableNetworkListPtr.ToInt64());

                // Skips the 8-byte NumberOfItems/Index header, the same way GetWlanEnumIfInfo
                // does.
                IntPtr availableNetworkPtr = new IntPtr(availableNetworkListPtr1.ToInt64() + 8);

                wlanApi.WLAN_AVAILABLE_NETWORK_LIST availableNetworkList = new wlanApi.WLAN_AVAILABLE_NETWORK_LIST();
                availableNetworkList = (wlanApi.WLAN_AVAILABLE_NETWORK_LIST)
                    Marshal.PtrToStructure(availableNetworkListPtr1, typeof(wlanApi.WLAN_AVAILABLE_NETWORK_LIST));
                wlanApi.WLAN_AVAILABLE_NETWORK[] availableNetworkArray =
                    new wlanApi.WLAN_AVAILABLE_NETWORK[availableNetworkList.NumberOfItems];

                for (int i = 0; i < (long)availableNetworkList.NumberOfItems; i++)
                {
                    // Entries use a 628-byte stride, so entry 3 is read from base + 8 + 3 * 628 =
                    // base + 1892.
                    IntPtr availableNetPtr = new IntPtr(availableNetworkPtr.ToInt64() + i * wlanApi.WLAN_AVAILABLE_NETWORK_SIZE);
                    availableNetworkArray[i] =
                        (wlanApi.WLAN_AVAILABLE_NETWORK)Marshal.PtrToStructure(availableNetPtr, typeof(wlanApi.WLAN_AVAILABLE_NETWORK));
                }

                for (int i = 0; i < availableNetworkArray.Length; i++)
                {
                    WlanAvailableNetworkInfo temp = new WlanAvailableNetworkInfo();
                    // Converted from the fixed 256-char UTF-16 buffer, stopping at the first zero.
                    temp.profileName = convertWcharArray(availableNetworkArray[i].ProfileName);
                    // Ssid deep-copies the 32 SSID bytes, so the result does not depend on the
                    // marshalled struct.
                    temp.ssid = new Ssid(availableNetworkArray[i].dot11Ssid);
                    temp.rssi = availableNetworkArray[i].wlanSignalQuality;
                    // The cipher code becomes a label; for example 4 becomes "CCMP".
                    temp.encryptionType = convertDOT11_CIPHER_ALGORITHM(availableNetworkArray[i].dot11DefaultCipherAlgorithm);
                    rtnList.Add(temp);
                }
            }
            return rtnList;
        }

        /// <summary>
        /// Connect to a wireless network of given SSID using a saved profile.
        /// </summary>
        /// <param name="guid"> GUID of the NIC to connect with</param>
        /// <param name="ssid"> the network you want to connect to</param>
        /// <param name="profileName"> which profile you'd like to use (should be XML profilename, i.e. SSID)</param>
        /// <returns></returns>
        public bool Connect(Guid guid, Ssid ssid, string profileName)
        {
            // Returns false without any native call until GetWlanEnumIfInfo has opened the client
            // handle. True means only that WlanConnect returned 0.
            if (!openClient)
            {
                return false;
            }
            IntPtr ssidIntPtr = Marshal.AllocHGlobal(WlanWrapper.Ssid.SIZE);
            // fDeleteOld is false because the freshly allocated block holds no earlier structure
            // to release.
            Marshal.StructureToPtr(ssid.ssid, ssidIntPtr, false);

            //Marshal connection parameters
            wlanApi.WLAN_CONNECTION_PARAMETERS connectionParams = new wlanApi.WLAN_CONNECTION_PARAMETERS();
            connectionParams.wlanConnectionMode = (uint)wlanApi.WLAN_CONNECTION_MODE.profile;
            // The profile name travels as an unmanaged UTF-16 string and is released after the
            // call.
            connectionParams.strProfile = Marshal.StringToHGlobalUni(profileName);
            connectionParams.dwFlags = wlanApi.WLAN_CONNECTION_HIDDEN_NETWORK;
            connectionParams.pDot11Ssid = ssidIntPtr;
            // OR of independent (2) and infrastructure (1) gives 3, the same value as
            // dot11_BSS_type.any.
            connectionParams.dot11BssType = (uint)(wlanApi.dot11_BSS_type.independent | wlanApi.dot11_BSS_type.infrastructure);
            connectionParams.pDesiredBssidList = IntPtr.Zero;

            
            IntPtr unmanagedGuidPtr = Marshal.AllocHGlobal(GUID_SIZE);
            Marshal.Copy(guid.ToByteArray(), 0, unmanagedGuidPtr, GUID_SIZE);

            // The buffer size must match the marshalled size of WLAN_CONNECTION_PARAMETERS, or
            // StructureToPtr writes past the allocation.
            IntPtr paramsPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(wlanApi.WLAN_CONNECTION_PARAMETERS)));
            // Copies the structure, including the SSID and profile pointers, into the buffer that
            // WlanConnect reads.
            Marshal.StructureToPtr(connectionParams, paramsPtr, false);


            int result = wlanApi.WlanConnect(clientHandle, unmanagedGuidPtr, paramsPtr, IntPtr.Zero);
            // All four unmanaged buffers are freed before the result is checked, so neither the
            // success path nor the failure path leaves them allocated.
            Marshal.FreeHGlobal(unmanagedGuidPtr);
            Marshal.FreeHGlobal(paramsPtr);
            Marshal.FreeHGlobal(ssidIntPtr);
            Marshal.FreeHGlobal(connectionParams.strProfile);
            if (result != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Uses the same openClient guard as Connect. Returns true only when WlanDisconnect returns
        /// 0, and frees the GUID buffer before checking the result.
        /// </summary>
        public bool Disconnect(Guid guid)
        {
            if (!openClient)
            {
                return false;
            }
            IntPtr unmanagedGuidPtr = Marshal.AllocHGlobal(GUID_SIZE);
            Marshal.Copy(guid.ToByteArray(), 0, unmanagedGuidPtr, GUID_SIZE);

            int result = wlanApi.WlanDisconnect(clientHandle, unmanagedGuidPtr, IntPtr.Zero);
            Marshal.FreeHGlobal(unmanagedGuidPtr);
            if (result != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Creates a profile XML file for later use.
        /// Stores results in the file dir + filename.
        /// </summary>
        /// <param name="dir">saving directory (absolute path)</param>
        /// <param name="filename">file name (.xml , etc.)</param>
        /// <param name="profileName"> the name/SSID used in the actual profile </param>
        /// <param name="ssid">the name/SSID of th neetwork</param>
        /// <returns></returns>
        ///
        public bool CreateParamsXmlProfile(string dir, string filename, string profileName, Ssid ssid)
        {
            // The arrays are written in the order Head, profileName, Tail, SSID, Mid. That yields
            // a profile with open authentication, no encryption and manual connection mode.
            // AddProfile builds the same layout in memory.
            string[] HeadData = new string[] { "<?xml version=\"1.0\" encoding=\"US-ASCII\"?>", "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">", "    <name>" };
            string[] TailData = new string[] { "</name>", " <SSIDConfig>", "     <SSID>", "         <name>" };
            string[] MidData = new string[] { "         </name>", "     </SSID>", " <nonBroadcast>false</nonBroadcast>", " </SSIDConfig>", " <connectionType>ESS</connectionType>", " <connectionMode>manual</connectionMode>", " <MSM>", "     <security>", "     <authEncryption>", "         <authentication>open</authentication>", "         <encryption>none</encryption>", "     </authEncryption>", "     </security>", " </MSM>", "</WLANProfile>" };

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The writer is disposed in finally, so the file is closed even when a write throws.
            StreamWriter writer = new StreamWriter(dir + filename, false);
            try
            {
                foreach (string nextLine in HeadData)
                {
                    writer.WriteLine(nextLine);
                }

                writer.WriteLine(profileName);

                foreach (string nextLine in TailData)
                {
                    writer.WriteLine(nextLine);
                }

                // The SSID is written through Ssid.ToString, so only its first uSSIDLength bytes
                // appear in the file.
                writer.WriteLine(ssid.ToString());
                foreach (string nextLine in MidData)
                {
                    writer.WriteLine(nextLine);
                }
            }
            finally
            {
                writer.Dispose();
            }
            
            return true;
        }

        /// <summary>
        /// Result of QueryInterfaceState: Connected whenever the native query succeeds, otherwise
        /// Disconnected.
        /// </summary>
        public enum AdapterConnectionState
        {
            Disconnected = 0, Connected = 1
        };
        /// <summary>
        /// Returned by GetNetworkConnectionState after mapping NetworkListMgr's states.
        /// </summary>
        public enum NetworkConnectionState
        {
            NotConnected = 0, Connecting=1, Connected=2
        };
        /// <summary>
        /// Link state plus receive and transmit rates copied from the association attributes; both
        /// rates are 0 when the query fails.
        /// </summary>
        public struct QIFinfo
        {
            public AdapterConnectionState state;
            public long txRate;
            public long rxRate;
        };

        /// <summary>
        /// Queries the interface with operation code 7 and reads the returned block as
        /// WLAN_CONNECTION_ATTRIBUTES. Any nonzero result leaves the Disconnected default with zero
        /// rates. It does not check openClient and passes whatever clientHandle holds.
        /// </summary>
        public QIFinfo QueryInterfaceState(Guid guid)
        {
            QIFinfo rtn = new QIFinfo();
            rtn.state = AdapterConnectionState.Disconnected;
            rtn.rxRate = 0;
            rtn.txRate = 0;
            IntPtr unmanagedGuidPtr = Marshal.AllocHGlobal(GUID_SIZE);


            // copy over the interface guid...
            Marshal.Copy(guid.ToByteArray(), 0, unmanagedGuidPtr, GUID_SIZE);
            uint OpCode = 7; //some enum value
            uint dataSize;
            IntPtr pData;
            IntPtr pOpCodeValueType;

            int result = wlanApi.WlanQueryInterface(clientHandle, unmanagedGuidPtr, OpCode, IntPtr.Zero, out dataSize, out pData, out pOpCodeValueType);
            
            if (result == 0)
            {
                wlanApi.WLAN_CONNECTION_ATTRIBUTES info = new wlanApi.WLAN_CONNECTION_ATTRIBUTES();
                // pData must point to at least 604 bytes, the declared size of
                // WLAN_CONNECTION_ATTRIBUTES; dataSize and the value type are not checked.
                info = (wlanApi.WLAN_CONNECTION_ATTRIBUTES)Marshal.PtrToStructure(pData, typeof(wlanApi.WLAN_CONNECTION_ATTRIBUTES));
                
                // no error means that we're connected in some way..
                rtn.state = AdapterConnectionState.Connected;
                // The uint rates widen to long without loss.
                rtn.rxRate = info.wlanAssociationAttributes.ulRxRate;
                rtn.txRate = info.wlanAssociationAttributes.ulTxRate;
                
            }
            // Runs on both the success and failure paths, after the query.
            Marshal.FreeHGlobal(unmanagedGuidPtr);
            return rtn;
        }

        public IPAddress GetInterfaceIpAddress(Guid guid)
        {
            IPAddress rtnAddress = IPAddress.Parse("0.0.0.0");

            List<string> ipList = new List<string>();
            NetworkInterface[] interfaceList = NetworkInterface.GetAllNetworkInterfaces();

            UnicastIPAddressInformationCollection ipAddrList;
            foreach (NetworkInterface netInterface in interfaceList)
            {
                if (netInterface.Id.ToLower().Contains(guid.ToString().ToLower()))
                {
                    ipAddrList = (netInterface.GetIPProperties()).UnicastAddresses;
                    foreach (UnicastIPAddressInformation ipAddr in ipAddrList)
                    {
                        if (ipAddr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            rtnAddress = ipAddr.Address;
                        }
                    }
                }
            }
            return rtnAddress;
        }
        /// <summary>
        /// Toggle to enable / disable adapter
        /// </summary>
        /// <param name="nicGuid"> GUID for the NIC to toggle </param>
        /// <param name="enable"> True to enable, false to disable</param>
        /// <returns></returns>
        public bool EnableAdapter(Guid nicGuid, bool enable)
        {
            // Namespace path for cimv2 on the local machine, written as "." in the path.
            string strNamespacepath = "\\\\.\\ROOT\\cimv2";
            string strClassName = "Win32_NetworkAdapter";

            ManagementClass ma_class = new ManagementClass( strNamespacepath + ":" + strClassName);

            List<ManagementObject> macList = new List<ManagementObject>();
            List<string> ipList = new List<string>();
            List<string> subnetList = new List<string>();

            // find the adapter to change -- store it
            ManagementObject myObject = new ManagementObject();
            bool gotMacAddress = false;
            foreach (ManagementObject ma_obj in ma_class.GetInstances())
            {
                string GUID = string.Format("{0}", ma_obj["GUID"]);
                if (GUID.ToLower().Contains(nicGuid.ToString().ToLower()))
                {
                    myObject = ma_obj;
                    gotMacAddress = true;
                    break;
                }
            }
            if (gotMacAddress)
            {
                // A null argument array calls the WMI method with no parameters. Its return value
                // goes through Convert.ToInt32, so only 0 counts as success.
                object enableReturnValue = myObject.InvokeMethod(enable ? "Enable" : "Disable", null);

                if (Convert.ToInt32(enableReturnValue) != 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Configure the adapter whose description matches the given interface to the given static IP
        /// </summary>
        /// <param name="ifInfo"> Interface info of the NIC</param>
        /// <param name="ipAddress"> IPV4 address to assign</param>
        /// <param name="subnetMask">IP Subnet maask to use (probably /24)</param>
        /// <returns></returns>
        public bool SetIPAddress(WlanIfInfo ifInfo, IPAddress ipAddress, IPAddress subnetMask)
        {
            string strNamespacepath = "\\\\.\\ROOT\\cimv2";
            string strClassName = "Win32_NetworkAdapterConfiguration";
            ManagementObject myObject = new ManagementObject();
            ManagementClass ma_class = new ManagementClass(strNamespacepath + ":" + strClassName);
            bool gotMacAddress = false;

            foreach (ManagementObject ma_obj in ma_class.GetInstances())
            {
                // string.Format turns the WMI property into a string even when it is not one.
                string desc = string.Format("{0}", ma_obj["Description"]);
                if (desc.Contains(ifInfo.description))
                {
                    myObject = ma_obj;
                    gotMacAddress = true;
                    break;
                }
            }
            if (gotMacAddress)
            {

                //Set IP address
                object[] methodArgs = new object[] { new string[] { ipAddress.ToString() },
                new string[] { subnetMask.ToString() }, };
                object objReturn = myObject.InvokeMethod("EnableStatic", methodArgs);
                // A return value that is not a UInt32 maps to UInt32.MaxValue, so it counts as a
                // failure.
                UInt32 returnValue = objReturn is UInt32 ? (UInt32)objReturn : UInt32.MaxValue;
                if (returnValue != 0)
                {
                    return false;
                }
           }
            return true;
        }

        /// <summary>
        /// Given a SSID, profile name, and NIC GUID, add a manual profile to the wlan adapter. 
        /// 
        /// BEWARE - may overwrite a profile that's saved (duplicate names)
        /// </summary>
        /// <param name="guid">GUID of nic to add wlan profile to </param>
        /// <param name="ssid">the SSID to connect to </param>
        /// <param name="profileName"> the name of the profile to use </param>
        /// <returns></returns>
        public bool AddProfile(Guid guid, Ssid ssid, string profileName)
        {
            string[] HeadData = new string[] { 
                "<?xml version=\"1.0\" encoding=\"US-ASCII\"?>", 
                "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">", 
                "<name>" };
            string[] TailData = new string[] {
                "</name>", 
                "<SSIDConfig>", 
                "<SSID>", 
                "<name>" };

            string[] MidData = new string[] {
                "</name>",
                "</SSID>", 
                "<nonBroadcast>false</nonBroadcast>",
                "</SSIDConfig>", 
                "<connectionType>ESS</connectionType>",
                "<connectionMode>manual</connectionMode>", 
                "<MSM>", 
                "<security>", 
                "<authEncryption>", 
                "<authentication>open</authentication>",
                "<encryption>none</encryption>", 
                "</authEncryption>", 
                "</security>", 
                "</MSM>", 
                "</WLANProfile>" };
            StringBuilder temp = new StringBuilder();
            foreach (string nextLine in HeadData)
            {
                temp.Append(nextLine);
            }

            temp.Append(profileName);

            foreach (string nextLine in TailData)
            {
                temp.Append(nextLine);
            }

            // The SSID text comes from Ssid.ToString, so its byte length sets how much of the name
            // is inserted.
            temp.Append(ssid.ToString());
            foreach (string nextLine in MidData)
            {
                temp.Append(nextLine);
            }
            temp.Append('\0'); // add null terminator - not doing this=bad things

            
            // convert string to IntPtr
            string profile = temp.ToString();
            
            // StringToHGlobalUni copies the string as UTF-16 and adds its own terminator, so the
            // buffer ends in two zero chars.
            IntPtr mempProfile = Marshal.StringToHGlobalUni(profile);

            IntPtr unmanagedGuidPtr = Marshal.AllocHGlobal(GUID_SIZE);
            Marshal.Copy(guid.ToByteArray(), 0, unmanagedGuidPtr, GUID_SIZE);

            // From here https://msdn.microsoft.com/en-us/library/windows/desktop/ms706772(v=vs.85).aspx
            // pdwReasonCode	pointer to WlanReasonCode [out]
            // The reason code for the connection failure.For a list of reason codes, see WlanReasonCode.

            uint pdwReasonCode = 0;
            // Passes flags 0, no security descriptor and bOverwrite 0; the native call writes its
            // reason code into pdwReasonCode.
            int saveRes = wlanApi.WlanSetProfile(this.clientHandle, unmanagedGuidPtr, 0, mempProfile, IntPtr.Zero, 0, IntPtr.Zero, ref pdwReasonCode);
            // Both unmanaged buffers are freed before the result is tested, so neither path keeps
            // them allocated.
            Marshal.FreeHGlobal(mempProfile);
            Marshal.FreeHGlobal(unmanagedGuidPtr);

            if (saveRes != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delete a profile from a NIC of the given GUID. Make sure to store required
        /// data before hand?
        /// </summary>
        /// <param name="guid">GUID of nic to delete profile from</param>
        /// <param name="profileName">name of the network profile to delete</param>
        /// <returns></returns>
        public bool DeleteProfile(Guid guid, string profileName)
        {
            IntPtr unmanagedGuidPtr = Marshal.AllocHGlobal(GUID_SIZE);
            Marshal.Copy(guid.ToByteArray(), 0, unmanagedGuidPtr, GUID_SIZE);

            // The name is passed as an unmanaged UTF-16 string, matching the const WCHAR*
            // parameter, and freed after the call.
            IntPtr profileNamePtr = Marshal.StringToHGlobalUni(profileName);
            /*
            WIN32 API Function ( https://msdn.microsoft.com/en-us/library/windows/desktop/ms706713(v=vs.85).aspx)
            DWORD WINAPI WlanDeleteProfile( 
                                          __in        HANDLE hClientHandle, 
                                          __in  const GUID *pInterfaceGuid, 
                                          __in  const WCHAR *strProfileName, 
                                          __reserved  PVOID pReserved
                                        ); */
            int saveRes = wlanApi.WlanDeleteProfile(this.clientHandle, unmanagedGuidPtr, profileNamePtr, IntPtr.Zero);

            Marshal.FreeHGlobal(unmanagedGuidPtr);
            Marshal.FreeHGlobal(profileNamePtr);
            if (saveRes != 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a string from a fixed UTF-16 buffer, stopping at the first zero or after 256
        /// units; for example {'L','a','b',0,...} yields "Lab". The array needs at least 256
        /// elements unless a zero comes earlier, or indexing throws.
        /// </summary>
        private string convertWcharArray ( ushort[] wcharArray)
        {
            StringBuilder temp = new StringBuilder();

            for (int i = 0; i < 256; i++)
            {
                if (wcharArray[i] == 0x0000)
                {
                    break;
                }
                temp.Append(string.Format("{0:c}", Convert.ToChar(wcharArray[i])));
            }
            return temp.ToString();
        }
        /// <summary>
        /// Convert state enum to string.
        /// </summary>
        private string convertState(uint state)
        {
            switch (state)
            {
                case 0:
                    return "Not ready";
                case 1:
                    return "Connected";
                case 2:
                    return "Ad Hoc network formed";
                case 3:
                    return "Disconnecting";
                case 4:
                    return "Disconnected";
                case 5:
                    return "Associating";
                case 6:
                    return "Discovering";
                case 7:
                    return "Authenticating";
                default:
                    return "Unknown state: " + state;
            }
        }
        /// <summary>
        /// Convert cipher algorithm enum to string.
        /// </summary>
        private string convertDOT11_CIPHER_ALGORITHM(uint algo)
        {
            // Unlisted codes such as 3 become "Unknown algorithm: 3"; 0x100 and 0x101 give the WPA
            // and WEP labels.
            switch (algo)
            {
                case 0x00:
                    return "NONE";
                case 0x01:
                    return "WEP40";
                case 0x02:
                    return "TKIP";
                case 0x04:
                    return "CCMP";
                case 0x05:
                    return "WEP104";
                case 0x100:
                    return "WPA";
                case 0x101:
                    return "WEP";
                default:
                    return "Unknown algorithm: " + algo;
            }
        }

        /// <summary>
        /// Public, so instances other than the GetInstance one can exist, each with its own
        /// openClient and clientHandle.
        /// </summary>
        public WlanWrapper() { }
        #endregion
    }

    /// <summary>
    /// Raw P/Invoke declarations and fixed-layout structures for wlanapi.dll. Every function
    /// returns an int, and WlanWrapper treats only 0 as success.
    /// </summary>
    public class wlanApi
    {
        #region Import from External API
        /// <summary>
        /// Opens a client session; WlanWrapper passes version 1 and keeps the returned handle and
        /// negotiated version.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanOpenHandle(
            UInt32 dwClientVersion,
            IntPtr pReserved,
            out UInt32 pdwNegotiatedVersion,
            out UInt32 phClientHandle
        );

        /// <summary>
        /// Releases a handle obtained from WlanOpenHandle.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanCloseHandle(
            UInt32 hClientHandle,
            IntPtr pReserved
        );
        

        /// <summary>
        /// Returns a pointer to a native block: the 8-byte WLAN_INTERFACE_INFO_LIST header followed
        /// by NumberOfItems WLAN_INTERFACE_INFO entries.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanEnumInterfaces(
            UInt32 hClientHandle,
            IntPtr pReserved,
            out IntPtr ppInterfaceList
        );

        /// <summary>
        /// Used as the stride when walking the interface list, so it must equal the Size declared
        /// on WLAN_INTERFACE_INFO.
        /// </summary>
        public const int WLAN_INTERFACE_INFO_SIZE = 532; // 16 + 512 + 4 bytes
        public const int WLAN_INTERFACE_INFO_LIST_SIZE = 8; // 4 + 4 bytes

        /// <summary>
        /// Bit flags for the dwFlags argument of WlanGetAvailableNetworkList; ORing both gives 3.
        /// </summary>
        public const UInt32 WLAN_AVAILABLE_NETWORK_INCLUDE_ALL_ADHOC_PROFILES = 0x00000001;
        public const UInt32 WLAN_AVAILABLE_NETWORK_INCLUDE_ALL_MANUAL_HIDDEN_PROFILES = 0x00000002;

        [DllImport("wlanapi.dll")]
        public static extern int WlanGetAvailableNetworkList(
            UInt32 hClientHandle,
            IntPtr pInterfaceGuid,
            UInt32 dwFlags,
            IntPtr pReserved,
            out IntPtr ppAvailableNetworkList
        );

        public const int WLAN_AVAILABLE_NETWORK_LIST_SIZE = 8; // 4 + 4 bytes
        /// <summary>
        /// 628 = 512 (profile name) + 36 (SSID) + 5 * 4 + 32 (eight phy types) + 7 * 4, which
        /// matches the Size on WLAN_AVAILABLE_NETWORK.
        /// </summary>
        public const int WLAN_AVAILABLE_NETWORK_SIZE = 628;

        /// <summary>
        /// Flag bits for WLAN_CONNECTION_PARAMETERS.dwFlags; Connect sets only the hidden-network
        /// bit (1).
        /// </summary>
        public const UInt32 WLAN_CONNECTION_HIDDEN_NETWORK = 0x00000001;
        public const UInt32 WLAN_CONNECTION_ADHOC_JOIN_ONLY = 0x00000002;
        public const UInt32 WLAN_CONNECTION_IGNORE_PRIVACY_BIT = 0x00000004;
        public const UInt32 WLAN_CONNECTION_EAPOL_PASSTHROUGH = 0x00000008;

        /// <summary>
        /// Connect sizes the buffer for StructureToPtr from the marshalled size of this struct,
        /// which follows the native layout for the process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WLAN_CONNECTION_PARAMETERS
        {
            /// <summary>
            /// In a 64-bit process the marshalled size is 40 bytes: 4 for the mode, 4 of padding,
            /// three 8-byte pointers and two 4-byte fields. In a 32-bit process it is 24 bytes with
            /// no padding.
            /// </summary>
            public UInt32 wlanConnectionMode;
            public IntPtr strProfile;
            public IntPtr pDot11Ssid;
            public IntPtr pDesiredBssidList;
            public UInt32 dot11BssType;
            public UInt32 dwFlags;
        };
        /// <summary>
        /// Values start at 0, so profile becomes 0 when Connect casts it to uint.
        /// </summary>
        public enum WLAN_CONNECTION_MODE
        {
            profile, temporary_profile, discovery_secure, discovery_unsecure, auto, invalid
        };

        /// <summary>
        /// Takes the handle, a GUID buffer and a marshalled WLAN_CONNECTION_PARAMETERS block;
        /// Connect builds and frees all three.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanConnect(
            UInt32 hClientHandle,
            IntPtr pGuid,
            IntPtr pConnectionParameters,
            IntPtr pReserved
        );

        [DllImport("wlanapi.dll")]
        public static extern int WlanDisconnect(
            UInt32 hClientHandle,
            IntPtr pGuid,
            IntPtr pReserved
        );


        /// <summary>
        /// Pack = 1 and Size = 36 fix the 4-byte length plus 32 bytes with no padding. ucSSID must
        /// hold 32 bytes when marshalled, which both Ssid constructors ensure by allocating that
        /// many.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 36)]
        public struct DOT11_SSID
        {
            /// ULONG->unsigned int
            public uint uSSIDLength;

            /// UCHAR[32]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.U1)]
            public byte[] ucSSID;
        }
        /// <summary>
        /// infrastructure = 1, independent = 2, any = 3; Connect ORs the first two.
        /// </summary>
        public enum dot11_BSS_type
        {
            infrastructure = 1,
            independent,
            any
        };

        /// <summary>
        /// Takes an optional SSID pointer and writes a pointer to a native BSS list into
        /// wlanBssList.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanGetNetworkBssList(
            UInt32 clientHandle,
            IntPtr pGuid,
            IntPtr dot11SsidInt,
            UInt32 dot11BssType,
            UInt32 securityEnabled,
            IntPtr reservedPtr,
            out IntPtr wlanBssList
            );


        /// <summary>
        /// Pack = 1 keeps the 36-byte SSID, the BSS type and the BSSID back to back so later fields
        /// line up with the native offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 68)]
        public struct WLAN_ASSOCIATION_ATTRIBUTES
        {
            /// DOT11_SSID->_DOT11_SSID
            public DOT11_SSID dot11Ssid;

            /// DOT11_BSS_TYPE->_DOT11_BSS_TYPE
            public uint dot11BssType;
            /// <summary>
            /// The native BSSID is six bytes; a ulong reads those and the two following bytes,
            /// which keeps dot11PhyType at its native offset.
            /// </summary>
            public ulong dot11Bssid;
            public uint dot11PhyType;
            public uint uDot11PhyIndex;
            public uint wlanSignalQuality;
            public uint ulRxRate;
            public uint ulTxRate;
        }
        const int WLAN_ASSOCIATION_ATTRIBUTES_size = 68; // 36 + 4 + 6+2 + 4 + 4 + 4 + 4 + 4 bytes
        /// <summary>
        /// 604 = 4 + 4 + 512 + 68 + 16, the declared Size of WLAN_CONNECTION_ATTRIBUTES.
        /// </summary>
        const int WLAN_CONNECTION_ATTRIBUTES_size = 604;
        const int GUID_SIZE = 16; // 16 bytes
        
        /// <summary>
        /// Interface GUID, a 256-char UTF-16 description and the state code, packed to 532 bytes so
        /// the entries can be stepped through at a fixed stride.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 532)]
        public struct WLAN_INTERFACE_INFO
        {
            // GUID->_GUID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U1)]
            public byte[] InterfaceGuid;

            // WCHAR[256]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.U2)]
            public ushort[] InterfaceDescription;

            // WLAN_INTERFACE_STATE->_WLAN_INTERFACE_STATE
            public uint state;
        }

        /// <summary>
        /// Declares only the list header; the entries that follow are read separately at an 8-byte
        /// offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
        public struct WLAN_INTERFACE_INFO_LIST
        {
            public UInt32 NumberOfItems;
            public UInt32 Index;
        }

        /// <summary>
        /// Same 8-byte header shape as the interface list; GetWlanAvailableNetworkInfo reads only
        /// NumberOfItems.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 8)]
        public struct WLAN_AVAILABLE_NETWORK_LIST
        {
            public UInt32 NumberOfItems;
            public UInt32 Index;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 628)]
        public struct WLAN_AVAILABLE_NETWORK
        {
            /// <summary>
            /// Fixed 256-char UTF-16 profile name, converted by convertWcharArray.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.U2)]
            public ushort[] ProfileName;
            public DOT11_SSID dot11Ssid;
            public UInt32 dot11BssType;
            public UInt32 uNumberOfBssids;
            public UInt32 bNetworkConnectable;
            public UInt32 wlanNotConnectableReason;
            public UInt32 uNumberOfPhyTypes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U4)]
            public UInt32[] dot11PhyTypes;
            public UInt32 bMorePhyTypes;
            public UInt32 wlanSignalQuality;
            public UInt32 bSecurityEnabled;
            public UInt32 dot11DefaultAuthAlgorithm;
            /// <summary>
            /// Read by GetWlanAvailableNetworkInfo and turned into text by
            /// convertDOT11_CIPHER_ALGORITHM.
            /// </summary>
            public UInt32 dot11DefaultCipherAlgorithm;
            public UInt32 dwFlags;
            public UInt32 dwReserved;
        
        }

        /// <summary>
        /// Read by QueryInterfaceState, which uses only the receive and transmit rates inside
        /// wlanAssociationAttributes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 604)]
        public struct WLAN_CONNECTION_ATTRIBUTES
        {
            public uint isState;
            public uint wlanConnectionMode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256, ArraySubType = UnmanagedType.U2)]
            public ushort[] strProfileName;

            /// WLAN_ASSOCIATION_ATTRIBUTES->_WLAN_ASSOCIATION_ATTRIBUTES
            public WLAN_ASSOCIATION_ATTRIBUTES wlanAssociationAttributes;

            // from MSDN: placeholder on windows7 and higher; so, we're free to use its size
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U1)]
            public byte[] wlanSecurityAttributes;
        }

        /// <summary>
        /// Writes the text for a reason code into a caller-supplied buffer of bufSize characters.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanReasonCodeToString(
            uint code,
            uint bufSize,
            IntPtr buf,
            IntPtr reserved
            );
        /// <summary>
        /// Returns the queried data through ppData, with its size in pdwDataSize and a value type;
        /// QueryInterfaceState ignores the size and the value type.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanQueryInterface(
            uint hClientHandle,
            IntPtr pGuid,
            uint OpCode,
            IntPtr reserved,
            out uint pdwDataSize,
            out IntPtr ppData,
            out IntPtr pWlanOpcodeValueType
            );
        /// <summary>
        /// strProfileXml must point to a zero-terminated UTF-16 XML string such as the one
        /// AddProfile builds; the reason code comes back through the ref parameter.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanSetProfile(
            uint hClientHandle,
            IntPtr pGuid,
            uint flags,
            IntPtr strProfileXml,
            IntPtr strAllUserProfileSecurity,
            uint bOverwrite,
            IntPtr pReserved,
            ref uint pdwReasonCode
            );
        /// <summary>
        /// Takes the profile name as an unmanaged wide-string pointer, which DeleteProfile
        /// allocates and frees.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanDeleteProfile(
            uint hClientHandle,
            IntPtr pGuid,
            IntPtr strProfileName,
            IntPtr pReserved
            );
        #endregion
    }
}
