using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;

using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using Microsoft.Win32;

using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Targets
{
    [Export(typeof(IQRCTTarget))]
    public class UDTWiGig : UDTCommon, IUDTWiGig
    {
        /// <summary>
        /// Registry rows are matched against this name in upper case, so stored casing does not
        /// matter.
        /// </summary>
        private const String WIGIG_TECH_NAME = "Wigig";
        //needed to connect to QMSL_WiGig_Transport.dll, it is the .dll that
        //captures resource id to know to connect to which DUT.
        static String ELBERIA_BIN_LOCATION = @"C:\Program Files (x86)\Qualcomm\ELBERIA\bin\";
        /// <summary>
        /// Static, so setting UdtDll changes it for every instance. SaveResourceIdToRegistry also
        /// reads this field and so stores the updated path.
        /// </summary>
        static String WIGIG_UDT_DLL = ELBERIA_BIN_LOCATION + "QMSL_WiGig_Transport.dll";
        static String WIGIG_DMTOOLS_FOLDER = ELBERIA_BIN_LOCATION + "WiGig_DmTools";
        static String WIGIG_DMTOOLS_SERVER_EXE = "DmTools.Server.exe";
        static String WIGIG_DMTOOLS_SERVER = "DmTools.Server";


        public String UdtDll
        {
            get
            {
                return WIGIG_UDT_DLL;
            }
            set
            {
                WIGIG_UDT_DLL = value;
            }
        }

        /// <summary>
        /// Hides the base property. Only references typed as UDTWiGig or its interface see
        /// WIGIG_UDT, while the base methods still send PHONESIM.
        /// </summary>
        public new ApplicationConstants.QRCTTargetType TargetType
        {
            get
            {
                return ApplicationConstants.QRCTTargetType.WIGIG_UDT;
            }
        }

        public void ConnectToDUT(String ipDmTools, String interfaceName)
        {
            // Exact string match, so other spellings of the local address are not treated as local
            // and no process check is made for them.
            if (ipDmTools.CompareTo("127.0.0.1") == 0) //local DM tool
            {
                if (!FindDmToolsProcess())
                {
                    StartDmToolsProcess();
                }
            }


            String inputLog;
            String outputLog;

            byte apiResult = ConnectDUTUsingUDT(UdtDll, ipDmTools + ":" + interfaceName,
                          out inputLog, out outputLog);

            SetLastApiLog(inputLog, outputLog);

            if (apiResult != 1)
            {
                throw new System.Exception("ConnectServerWithUserDefinedTransport() failed");
            }
        }

        public void GetPhoneHwSwVersion(ref String swBuild)
        {
            throw new NotSupportedException("GetPhoneHwSwVersion is not supported");
        }

        /// <summary>
        /// The DLL list is filled and discarded. resourceIdListOut is appended to, not cleared.
        /// </summary>
        public void GetResourceIdListFromRegistry(ref List<String> resourceIdListOut)
        {
            List<String> unused = new List<string>();

            GetUDTSettingsFromRegistryForTech(WIGIG_TECH_NAME, ref resourceIdListOut, ref unused);
        }

        public void SaveResourceIdToRegistry(String resourceId)
        {
            AddUDTSettingToRegistryForTech(WIGIG_TECH_NAME, resourceId, WIGIG_UDT_DLL);
        }

        /// <summary>
        /// index counts only Wigig rows, not all rows in the registry.
        /// </summary>
        public void DeleteResourceIdIndexFromRegistry(int index)
        {
            DeleteUDTSettingFromRegistryForTech(WIGIG_TECH_NAME, index);
        }

        public void ScanInterfacesFromDmTools(String ipDmTools, ref List<String> interfaceNames)
        {

            IPAddress dmToolsIpAdress = getIpAddressFromString(ipDmTools);

            IPEndPoint localEndPoint = new IPEndPoint(dmToolsIpAdress, 12347);

            // The using block disposes the socket even if Connect, Send or Receive throws.
            using (Socket sender = new Socket(AddressFamily.InterNetwork,
                                       SocketType.Stream, ProtocolType.Tcp))
            {

            sender.Connect(localEndPoint); //connect to the dmtool on port 12347


            string msg = "get_interfaces";

            //send a request
            byte[] msgB = Encoding.ASCII.GetBytes(msg);
            int bytesSent = sender.Send(msgB);

            // Only one Receive is made, so the reply is whatever arrives in that call, up to 2048
            // bytes.
            byte[] bytes = new byte[2048];

            //receive a respond back
            int bytesRec = sender.Receive(bytes);

            //get the message
            String respond = Encoding.ASCII.GetString(bytes);
            respond = respond.TrimEnd(new char[] { '\0', '\r', '\n' });

            // Space-separated names. Consecutive spaces produce empty entries, and interfaceNames
            // is replaced by a new list.
            String[] words = respond.Split(new char[] { ' ' });
            interfaceNames = words.ToList<string>();
            }
        }

        private Boolean FindDmToolsProcess()  //returns found or not
        {
            // Process names are matched without the ".exe" extension, which is why this differs
            // from WIGIG_DMTOOLS_SERVER_EXE.
            Process[] processes2 = Process.GetProcessesByName(WIGIG_DMTOOLS_SERVER);
            if (processes2.Length == 0)
            {
                return false;
            }
            else
                return true;
        }

        private static void StartDmToolsProcess()
        {
            Process start_dmtool = new Process();
            start_dmtool.StartInfo.FileName = WIGIG_DMTOOLS_SERVER_EXE;
            start_dmtool.StartInfo.CreateNoWindow = false;
            start_dmtool.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            start_dmtool.StartInfo.WorkingDirectory = WIGIG_DMTOOLS_FOLDER;
            start_dmtool.Start();
        }

        private IPAddress getIpAddressFromString(String s)
        {
            // For IPAddress(long), the lowest byte of the value is the first octet, so this gives
            // 127.0.0.1. It is returned whenever parsing fails.
            IPAddress ipAddress = new IPAddress(0x0100007F); //127.0.0.1 IPAddress 

            String[] ipPart = s.Split(new char[] { '.' });

            // Fewer than four dot-separated parts falls back to the default address. Parts beyond
            // the fourth are ignored.
            if (ipPart.Length < 4)
                return ipAddress;

            uint x1, x2, x3, x4;
            if (!uint.TryParse(ipPart[0], out x1))
                return ipAddress;
            if (!uint.TryParse(ipPart[1], out x2))
                return ipAddress;
            if (!uint.TryParse(ipPart[2], out x3))
                return ipAddress;
            if (!uint.TryParse(ipPart[3], out x4))
                return ipAddress;

            ipAddress = new IPAddress((x4 << 24) + (x3 << 16) + (x2 << 8) + x1);

            return ipAddress;
        }

    }
}
