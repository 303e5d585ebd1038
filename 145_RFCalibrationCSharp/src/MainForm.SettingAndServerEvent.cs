/*
 * Keeps the client's saved settings in a form XmlSerializer can read and write, and passes
 * calibration server messages on to the main form. Each public field of
 * RFCalibration_Client_Setting becomes one element under the RFCalibration_Csharp_Client root, and
 * every value is a string, flags and counts included. ServerEvent implements the server's event
 * interface and forwards each of its five message kinds, tagged with its DUT index, to the
 * MainForm method for that kind.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace RFCalibration_CSharp
{
    // Setting Class

    [XmlRoot("RFCalibration_Csharp_Client", Namespace = "", IsNullable = false)]
    public class RFCalibration_Client_Setting
    {
        [XmlElement]
        public String lastXTT = "<Enter your XTT here>";
        [XmlElement]
        public String lastXTT2 = "<Enter your XTT here>";
        [XmlElement]
        public String lastSelectedTests = "0,1";
        [XmlElement]
        public String lastSelectedTests2 = "0,1";
        [XmlElement]
        public String intrerface = "DLL"; // Default DLL
        [XmlElement]
        public String RFCal_Sever_DLL_Path = @"C:\HTE\tools\SUITE-3G-EV\Bin\SubSysRFCalibration_Server.dll";  // Default DLL path
        [XmlElement]
        public String isMUT = "TRUE"; // Default DUT Type = MUT
        [XmlElement]
        public String DUT1_Iteration = "1"; // Default DUT Iteration for DUT 1
        [XmlElement]
        public String DUT2_Iteration = "2"; // Default DUT Iteration for DUT 2
    }

    /// <summary>
    /// Serves as the COM event sink in COM mode, and in DLL mode as the object
    /// RFCalServer.EventHandler calls.
    /// </summary>
    class ServerEvent : SubSysRFCalibration_ServerLib._ICommonSuiteServerEvents
    {
        public MainForm form;
        public int iDUT_Index = 1; // Default value

        public void ReceiveMessageDebug(string a)
        {
            form.SetDebugText(iDUT_Index, a);
        }

        public void ReceiveMessageLog(string a)
        {
            form.SetLogText(iDUT_Index, a);
        }

        public void ReceiveMessageError(string a)
        {
            form.SetErrorText(iDUT_Index, a);
        }

        public void ReceiveMessageTPL3(string a)
        {
            form.SetTPLText(iDUT_Index, a);
        }

        public void ReceiveMessageHTML(string a)
        {
            form.SetHTML(iDUT_Index, a);
        }
    }
}
