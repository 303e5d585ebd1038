/*
 * Maps a USB device's virtual COM port to its physical hub and port, and back to its vendor and
 * product IDs, by reading the device tree under HKLM\SYSTEM\CurrentControlSet\Enum\USB or by
 * querying WMI. PhysicalUSBAddress and VirtualUSBAddress are value-like keys with upper-cased
 * strings and field-by-field equality. The lookups parse PortName values like "COM5" and instance
 * key names split on '&', and for composite devices follow an interface (MI_xx) key back to its
 * parent instance through ParentIDPrefix. GetNewVirtualPort builds on these: it resolves a
 * physical address, then scans the current serial ports for another port at the same place.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Management;
using System.IO.Ports;
using System.Collections;

namespace SwDownload
{
    /// <summary>
    /// Physical location of a USB device as hub identifier plus port number, usable as its own
    /// IEqualityComparer and in hashed collections.
    /// </summary>
    class PhysicalUSBAddress : IEqualityComparer<PhysicalUSBAddress>
    {
        private int portNumber;
        private string physicalHub = "";

        //constructor with physical Hub and Port Number
        public PhysicalUSBAddress(string hub, string port)
        {
            // Upper-casing lets hub text from differently cased key names compare equal, since
            // Equals uses exact string comparison; the port text must parse as a decimal integer
            // or Convert.ToInt32 throws.
            physicalHub = hub.ToUpper();
            portNumber = Convert.ToInt32(port);
        }

        //constructor with physical Hub and Port Number
        public PhysicalUSBAddress(string hub, int port)
        {
            physicalHub = hub.ToUpper();
            portNumber = port;
        }

        public string PhysicalHub
        {
            get { return physicalHub; }
            set { physicalHub = value; }
        }

        public int PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        /// <summary>
        /// Routes through the comparer overload so the override and IEqualityComparer give the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(this);
        }
        //overloading GetHashcode Method
        public int GetHashCode(PhysicalUSBAddress obj)
        {
            // XORs the hub and port hashes; equal addresses share both fields and so always hash
            // alike, though distinct addresses may collide.
            return (obj.physicalHub.GetHashCode() ^ obj.portNumber.GetHashCode()).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            PhysicalUSBAddress usb = obj as PhysicalUSBAddress;
            // Any object that is not a PhysicalUSBAddress, including null, compares unequal.
            return (usb != null) && this.Equals(usb);
        }

        public bool Equals(PhysicalUSBAddress usb)
        {
            return (usb != null) && this.Equals(this, usb);
        }

        public bool Equals(PhysicalUSBAddress obj1, PhysicalUSBAddress obj2)
        {
            // Both fields must match exactly; hub text is upper-cased when set through a
            // constructor, but not through the PhysicalHub setter.
            return (obj1.physicalHub.Equals(obj2.physicalHub)
                && obj1.portNumber.Equals(obj2.portNumber));
        }
    }

    /// <summary>
    /// Virtual identity of a device: vendor ID, product ID and the COM port number it was given,
    /// compared field by field.
    /// </summary>
    class VirtualUSBAddress : IEqualityComparer<VirtualUSBAddress>
    {
        private int comPort;
        private string vendorID = "";
        private string productID = "";

        //conctructor with vendor Id, product id and port number
        public VirtualUSBAddress(string vid, string pid, int port)
        {
            // IDs are upper-cased so hex digits read from the registry or WMI in either case
            // compare equal.
            vendorID = vid.ToUpper();
            productID = pid.ToUpper();
            comPort = port;
        }

        public string Vid
        {
            get { return vendorID; }
        }

        public string Pid
        {
            get { return productID; }
        }

        public int Comport
        {
            get { return comPort; }
        }

        public override int GetHashCode()
        {
            return GetHashCode(this);
        }

        public int GetHashCode(VirtualUSBAddress obj)
        {
            // The hash mixes all three fields to agree with the three-field Equals.
            return (obj.vendorID.GetHashCode() ^ obj.productID.GetHashCode() ^ obj.comPort.GetHashCode()).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            VirtualUSBAddress usb = obj as VirtualUSBAddress;
            return (usb != null) && this.Equals(usb);
        }

        public bool Equals(VirtualUSBAddress usb)
        {
            return (usb != null) && this.Equals(this, usb);
        }

        /// <summary>
        /// Compares through the properties, which return the upper-cased fields.
        /// </summary>
        public bool Equals(VirtualUSBAddress obj1, VirtualUSBAddress obj2)
        {
            return (obj1.Pid.Equals(obj2.Pid)
                && obj1.Vid.Equals(obj2.Vid)
                && obj1.Comport.Equals(obj2.Comport));
        }
    }

    /// <summary>
    /// Static helpers that walk the USB enumeration tree, WMI and the serial port list to translate
    /// between virtual and physical addresses; no match is reported as null or 0.
    /// </summary>
    class USBAddressMapper
    {
        /// <summary>
        /// Names of the registry subkey and values that hold a device's COM name and the prefix
        /// linking an interface key to its parent.
        /// </summary>
        private const string  DEVICE_PARAM  = "Device Parameters";
        private const string PORT_NAME = "PortName";
        private const string  PARENT_ID_PREFIX  = "ParentIDPrefix";

        public static PhysicalUSBAddress GetPhysicalUSBAddress(string vid, string pid, int port)
        {
            return GetPhysicalUSBAddress(new VirtualUSBAddress(vid, pid, port));
        }

        public static PhysicalUSBAddress GetPhysicalUSBAddress(VirtualUSBAddress usbInfo)
        {
            // Opens both the plain VID/PID key and its interface-00 key; when the latter exists
            // the search runs there and the plain key is used to find the parent instance.
            RegistryKey mainKey = Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\Enum\USB\VID_{0}&PID_{1}", usbInfo.Vid, usbInfo.Pid));
            RegistryKey usbVendorKey_MI = Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\Enum\USB\VID_{0}&PID_{1}&MI_00", usbInfo.Vid, usbInfo.Pid));
            //if the _MI_00 port exists then use, otherwise use the default key
            RegistryKey usbVendorKey = (usbVendorKey_MI == null) ? mainKey : usbVendorKey_MI;

            if (usbVendorKey == null)
            {
                return null;
            }

            // Each subkey is one device instance; its Device Parameters\PortName, e.g. "COM7", is
            // cut to "7" and compared as text with the wanted port.
            foreach (string subKeyName in usbVendorKey.GetSubKeyNames())
            {
                RegistryKey subKey = usbVendorKey.OpenSubKey(string.Format(@"{0}\{1}\", subKeyName, DEVICE_PARAM));
                if (subKey != null)
                {
                    string regPort = (string)subKey.GetValue(PORT_NAME);
                    if (regPort != null && regPort.Length > 3)
                    {
                        regPort = regPort.Substring(3, regPort.Length - 3);
                        if (regPort.CompareTo(usbInfo.Comport.ToString()) == 0)
                        {
                            if (usbVendorKey_MI == null)
                            {
                                // Instance names are split on '&', e.g. "6&2A3B&0&4" gives hub
                                // "2A3B" and port "4"; names with fewer than four parts are
                                // skipped.
                                string[] parts = subKeyName.Split('&');
                                if (parts.Length < 4)
                                    continue;
                                PhysicalUSBAddress addr = new PhysicalUSBAddress(parts[1], parts[3]);

                                return addr;
                            }           //setup for no _MI_00 port
                            else
                            {
                                //else we need to find the more generic key which matches
                                foreach (string mainSubKeyName in mainKey.GetSubKeyNames())
                                {
                                    RegistryKey mainSubKey = mainKey.OpenSubKey(mainSubKeyName);
                                    // Drops the last five characters of the interface instance
                                    // name, e.g. "7&1F2E&0&0000" becomes "7&1F2E&0", which is
                                    // matched against each parent instance's ParentIDPrefix; the
                                    // parent's own instance name then supplies hub and port.
                                    string modifiedSubKeyName = subKeyName.Substring(0, subKeyName.Length - 5);
                                    if (modifiedSubKeyName.Equals(mainSubKey.GetValue(PARENT_ID_PREFIX)))
                                    {
                                        string[] parts = mainSubKeyName.Split('&');
                                        if (parts.Length >= 4)
                                        {
                                            PhysicalUSBAddress addr = new PhysicalUSBAddress(parts[1], parts[3]);
                                            return addr;
                                        }
                                    }
                                }
                                
                            }
                        }
                    }
                    
                }
            }

            return null;
        }

        //For the purpose of supporting secondary port, introduce the overload version of GetPhysicalUSBAddress function
        public static PhysicalUSBAddress GetPhysicalUSBAddress(int virtualPort)
        {
            // Unlike the VID/PID overloads, this scans every device key for a matching COM number,
            // so the caller needs no IDs.
            RegistryKey allUSBDevices = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB");

            if (allUSBDevices == null)
                return null;

            foreach (string vidPidKeyName in allUSBDevices.GetSubKeyNames())
            {
                // Considers keys without an interface suffix and, for composite devices, only
                // interface 00.
                if ( (vidPidKeyName.Contains("&MI_") == false) || vidPidKeyName.Contains("&MI_00"))
                {
                    RegistryKey vidPidKey = allUSBDevices.OpenSubKey( vidPidKeyName );
                    foreach (string addressKeyName in vidPidKey.GetSubKeyNames())
                    {
                        RegistryKey addressKey = vidPidKey.OpenSubKey(addressKeyName + @"\" + DEVICE_PARAM);
                        if (addressKey != null)
                        {
                            string portName = (string)addressKey.GetValue(PORT_NAME);
                            // PortName "COM12".Substring(3) gives 12, compared numerically with
                            // virtualPort.
                            if (portName != null && portName.Length > 3 && Convert.ToInt32(portName.Substring(3)) == virtualPort)
                            {
                                UpdateDebugWindow(
                                    string.Format("portNum: {0}\t vidPidKeyName: {1, -23}\t addressKeyName: {2}", virtualPort, vidPidKeyName, addressKeyName));

                                // An interface-00 match carries no physical address itself, so the
                                // parent key is found by removing "&MI_00" from the VID/PID key
                                // name and "&0000" from the instance name, then matching
                                // ParentIDPrefix.
                                if (vidPidKeyName.EndsWith("MI_00"))
                                {
                                    string modifiedSubKeyName = addressKeyName.Replace("&0000", "");
                                    string modifiedVidPidKeyName = vidPidKeyName.Replace("&MI_00", "");
                                    RegistryKey mainSubKey = allUSBDevices.OpenSubKey(modifiedVidPidKeyName);

                                    if (mainSubKey != null)
                                    {
                                        foreach (string keyName in mainSubKey.GetSubKeyNames())
                                        {
                                            // Parent instances without ParentIDPrefix are skipped;
                                            // the value is compared as an object, so it matches
                                            // only when it is a string with equal text.
                                            object parentidPrefix = mainSubKey.OpenSubKey(keyName).GetValue(PARENT_ID_PREFIX);
                                            if (parentidPrefix != null)
                                            {
                                                UpdateDebugWindow(string.Format("{0} subKey: {1}\t parentIdPrefix: {2}\t ", modifiedVidPidKeyName, keyName, parentidPrefix.ToString()));

                                                if (modifiedSubKeyName.Equals(parentidPrefix))
                                                {
                                                    string[] parts = keyName.Split('&');
                                                    // A parent instance name with fewer than four parts
                                                    // ends the whole search with null instead of trying
                                                    // further keys.
                                                    if (parts.Length < 4)
                                                        return null;
                                                    PhysicalUSBAddress addr = new PhysicalUSBAddress(parts[1], parts[3]);
                                                    return addr;
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // A non-composite instance key name holds the hub and port
                                    // directly in its second and fourth '&' parts.
                                    string[] parts = addressKeyName.Split('&');
                                    if (parts.Length < 4)
                                        return null;
                                    PhysicalUSBAddress addr = new PhysicalUSBAddress(parts[1], parts[3]);
                                    return addr;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        //get relevant port by more specific parameter - the MI_xx we want to find, strMi
        public static PhysicalUSBAddress GetPhysicalUSBAddress(int virtualPort, string strMI)
        {
            // Same walk as the single-argument overload, but the interface is chosen by strMI; the
            // parent key name is built with Replace(strMI, ""), so strMI needs its leading '&',
            // e.g. "&MI_02", for that key to open.
            RegistryKey allUSBDevices = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB");

            if (allUSBDevices == null)
                return null;

            foreach (string vidPidKeyName in allUSBDevices.GetSubKeyNames())
            {
                if (vidPidKeyName.Contains("&MI_") == false || vidPidKeyName.Contains(strMI) )
                {
                    RegistryKey vidPidKey = allUSBDevices.OpenSubKey(vidPidKeyName);
                    foreach (string addressKeyName in vidPidKey.GetSubKeyNames())
                    {
                        RegistryKey addressKey = vidPidKey.OpenSubKey(addressKeyName + @"\" + DEVICE_PARAM);
                        if (addressKey != null)
                        {
                            string portName = (string)addressKey.GetValue(PORT_NAME);
                            if (portName != null && portName.Length > 3 && Convert.ToInt32(portName.Substring(3)) == virtualPort)
                            {
                                if (vidPidKeyName.EndsWith(strMI))
                                {
                                    // Removes the last five characters of the instance name, e.g.
                                    // a trailing "&0000", giving the prefix compared with each
                                    // parent's ParentIDPrefix.
                                    string modifiedSubKeyName = addressKeyName.Substring(0, addressKeyName.Length - 5);
                                    RegistryKey mainSubKey = allUSBDevices.OpenSubKey(vidPidKeyName.Replace(strMI, ""));

                                    if (mainSubKey != null)
                                    {
                                        foreach (string keyName in mainSubKey.GetSubKeyNames())
                                        {
                                            if (modifiedSubKeyName.Equals(mainSubKey.OpenSubKey(keyName).GetValue(PARENT_ID_PREFIX)))
                                            {
                                                string[] parts = keyName.Split('&');
                                                // Unlike the MI_00 overload, a short parent key name
                                                // skips to the next candidate rather than ending the
                                                // search.
                                                if (parts.Length < 4)
                                                    continue;
                                                PhysicalUSBAddress addr = new PhysicalUSBAddress(parts[1], parts[3]);
                                                return addr;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //if on the default port, or sure that it is the correct port (multi pid+vid case), then process
                                    string[] parts = addressKeyName.Split('&');
                                    if (parts.Length < 4)
                                        return null;
                                    PhysicalUSBAddress addr = new PhysicalUSBAddress(parts[1], parts[3]);
                                    return addr;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        public static VirtualUSBAddress GetVidPidFromRegistry(int virtualPort)
        {
            // Walks the same keys as GetPhysicalUSBAddress(int) but returns the virtual identity
            // instead of the physical one.
            RegistryKey allUSBDevices = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB");

            if (allUSBDevices == null)
                return null;

            foreach (string vidPidKeyName in allUSBDevices.GetSubKeyNames())
            {
                if (vidPidKeyName.Contains("&MI_") == false || vidPidKeyName.Contains("&MI_00"))
                {
                    RegistryKey vidPidKey = allUSBDevices.OpenSubKey(vidPidKeyName);
                    foreach (string addressKeyName in vidPidKey.GetSubKeyNames())
                    {
                        RegistryKey addressKey = vidPidKey.OpenSubKey(addressKeyName);
                        RegistryKey addressParamKey = addressKey.OpenSubKey(DEVICE_PARAM);
                        if (addressParamKey != null)
                        {
                            string portName = (string)addressParamKey.GetValue(PORT_NAME);
                            if (portName != null && portName.Length > 3 && Convert.ToInt32(portName.Substring(3)) == virtualPort)
                            {
                                // The owning key name is split on '&', e.g. "VID_1234&PID_5678"
                                // gives "1234" and "5678" after Remove(0, 4).
                                string[] parts = vidPidKeyName.Split('&');
                                VirtualUSBAddress vidpidInfo = new VirtualUSBAddress(parts[0].Remove(0, 4), parts[1].Remove(0, 4), virtualPort);

                                return vidpidInfo;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches any PnP entity whose name contains "(COM" plus the number and ")", so COM1 does
        /// not match COM10 or COM12; only names containing QDLoader or Diagnostics are accepted.
        /// </summary>
        public static VirtualUSBAddress GetVidPidFromWMI(int virtualPort)
        {
            string pnpQuery = "SELECT * FROM Win32_PnPEntity WHERE Name LIKE \"%(COM" + virtualPort.ToString() +")%\"";

            ManagementObjectSearcher pnpSearcher = new ManagementObjectSearcher(@"root\CIMV2", pnpQuery);

            foreach (ManagementObject wmi_HD in pnpSearcher.Get())
            {
                string devName = (string)wmi_HD["Name"];          

                // Only the first entity whose name contains one of the two substrings is used;
                // others are ignored.
                if (devName.Contains("QDLoader") || devName.Contains("Diagnostics"))
                {
                    string devID = (string)wmi_HD["DeviceID"];

                    // DeviceID is backslash-separated, e.g. "USB\VID_1234&PID_5678\..."; the
                    // second segment holds the IDs, and Substring(4) drops the "VID_" and "PID_"
                    // labels.
                    string tempID = devID.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[1];

                    string[] vidpidItem = tempID.Split('&');

                    VirtualUSBAddress vidpidInfo = new VirtualUSBAddress(vidpidItem[0].Substring(4), vidpidItem[1].Substring(4), virtualPort);
                    return vidpidInfo;
                }
            }
            return null;
        }

        //Enable the ports that are selected
        private static bool SetupRegistryEntry(string vid, string pid)
        {
            try
            {
                // Opens the key writable; a missing key or any exception, such as lacking write
                // access, yields false.
                RegistryKey svcKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\UsbFlags\", true);
                if (svcKey == null)
                {
                    return false;
                }

                // The value name joins the prefix with vid and pid, and is written as a single
                // 0x01 byte only when absent, so an existing value is kept.
                if (svcKey.GetValue("IgnoreHWSerNum" + vid + pid) == null)
                    svcKey.SetValue("IgnoreHWSerNum" + vid + pid, new byte[] { 0x01 }, RegistryValueKind.Binary);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the 'new' virtual port number of the specified port. Should be called after removal and reinsertion of a device.
        /// <returns>
        /// int: new port number of specified device
        /// </returns>
        /// </summary>
        //oldPort indicates a port that we are going to exclude when calcuating new port number, by default there is no oldPort, indicated by number -1 
        public static int GetNewVirtualPort(int oldPort)
        {
            // The old port's registry entries are used to recover its physical address; 0 means it
            // could not be found, matching the not-found result of the other overload.
            PhysicalUSBAddress physicalAddress = GetPhysicalUSBAddress(oldPort);
            if (physicalAddress == null)
                return 0;
            return GetNewVirtualPort(physicalAddress, oldPort);
        }

        public static int GetNewVirtualPort(PhysicalUSBAddress physicalAddress, int oldPort = -1)
        {
            // Each current serial port is mapped back to a physical address; the first one at the
            // same hub and port that isn't oldPort wins.
            string[] availableSerialPorts = System.IO.Ports.SerialPort.GetPortNames();

            foreach (string s in availableSerialPorts)
            {
                int port = 0;
                try
                {
                    // Names whose text after the first three characters isn't a number are
                    // skipped.
                    port = Convert.ToInt32(s.Substring(3));
                }
                catch
                {
                    continue;
                }
                PhysicalUSBAddress newphysicalAddress = GetPhysicalUSBAddress(port);

                // A port with no resolvable address gives null, which Equals treats as unequal.
                if (physicalAddress.Equals(newphysicalAddress) && oldPort != port)
                {
                    return port;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the 'new' virtual port number of the specified port. Should be called after removal and reinsertion of a device.
        /// <returns>
        /// int: new port number of specified device
        /// </returns>
        /// </summary>
        public static int GetNewVirtualPort(PhysicalUSBAddress physicalAddress, string strMI, int oldPort = -1)
        {
            // Same scan as the overload without strMI, but each port is resolved through the
            // interface-specific lookup, so only the interface named by strMI is matched.
            string[] availableSerialPorts = System.IO.Ports.SerialPort.GetPortNames();

            foreach (string s in availableSerialPorts)
            {
                int port = Convert.ToInt32(s.Substring(3));
                PhysicalUSBAddress newphysicalAddress = GetPhysicalUSBAddress(port, strMI);

                if (physicalAddress.Equals(newphysicalAddress) && oldPort != port)
                {
                    return port;
                }
            }
            return 0;
        }

        private static void UpdateDebugWindow(string information)
        {
            // Forwards to an external debug message sink under the "Debug" category.
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Debug", information);
        }
    }
}
