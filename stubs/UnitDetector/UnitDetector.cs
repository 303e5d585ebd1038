// Stand-in for the QMSCT unit-detection library (USB/COM port watchers: IUnitDetector,
// UsbToSerialPortDetector, DebugUnitDetector, USBPortNotification). The real one watches the
// Windows device manager; this one watches a plain "USB bus" state: a folder with one file per
// connected port (file name = COM port number, content = USB physical address), set by
// UsbBus.Connect/Disconnect or by any process writing that folder (QMSCT_USB_BUS, default
// <temp>/qmsct_usb).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace RALNOZA.QMSCT
{
    public delegate void ActivePositionsChangedGlobal(int panel, bool connected, int portno);

    public enum DetectionEventMode { GLOBALPOSITIONCHANGED }

    /// <summary>How the detector finds a unit's ports.</summary>
    public enum DetectionInstance
    {
        USBDriver,
        SerialPort,
        Usb,
        COM,
        CONNECTOR,
        USBKeyword,
        NetworkDetection,
        SCAN_USB_ADDRESS_ONLY,
        DETECT_QPST_DIAG_SERIAL,
        DETECT_OBTAIN_PORT_SPECIAL_ACTION,
    }

    public static class UsbBus
    {
        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("QMSCT_USB_BUS");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Path.GetTempPath(), "qmsct_usb");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static void Connect(int comPort, string physicalAddress)
        {
            File.WriteAllText(Path.Combine(Folder, comPort.ToString()), physicalAddress ?? "");
        }

        public static void Disconnect(int comPort)
        {
            File.Delete(Path.Combine(Folder, comPort.ToString()));
        }

        /// <summary>Connected ports and their physical addresses.</summary>
        public static Dictionary<int, string> Ports()
        {
            Dictionary<int, string> ports = new Dictionary<int, string>();
            foreach (string file in Directory.GetFiles(Folder))
            {
                int port;
                if (int.TryParse(Path.GetFileName(file), out port))
                    ports[port] = File.ReadAllText(file).Trim();
            }
            return ports;
        }
    }

    /// <summary>Polls the bus and reports what appeared and what left.</summary>
    public abstract class BusWatcher
    {
        private Timer timer;
        protected Dictionary<int, string> known = new Dictionary<int, string>();

        /// <summary>Whether ports already present at Start are reported as connected.</summary>
        protected virtual bool ReportPresentAtStart { get { return true; } }

        public void Start()
        {
            known = ReportPresentAtStart ? new Dictionary<int, string>() : UsbBus.Ports();
            Poll(null);
            timer = new Timer(Poll, null, 200, 200);
        }

        public void Stop()
        {
            if (timer != null) timer.Dispose();
            timer = null;
        }

        private void Poll(object state)
        {
            lock (this)
            {
                Dictionary<int, string> now = UsbBus.Ports();
                foreach (int port in now.Keys.Except(known.Keys).ToList()) Changed(true, port, now[port]);
                foreach (int port in known.Keys.Except(now.Keys).ToList()) Changed(false, port, known[port]);
                known = now;
            }
        }

        protected abstract void Changed(bool connected, int port, string physicalAddress);
    }

    public interface IUnitDetector
    {
        List<string> PortKeyWord { get; }
        DetectionEventMode SetEventMode { set; }
        DetectionInstance SetDetectionInstance { set; }
        Dictionary<int, string> ExpectedListOfPhysicalAddress { get; }
        Dictionary<int, int[]> ExpectedListOfPorts { get; }
        event ActivePositionsChangedGlobal OnChange;
        void Start();
        void Stop();
    }

    /// <summary>Maps a port that comes or goes to the slot that expects it.</summary>
    public class UsbToSerialPortDetector : BusWatcher, IUnitDetector
    {
        private DetectionInstance detectionInstance;
        public List<string> PortKeyWord { get; } = new List<string>();
        public DetectionEventMode SetEventMode { set { } }
        public DetectionInstance SetDetectionInstance { set { detectionInstance = value; } }
        public Dictionary<int, string> ExpectedListOfPhysicalAddress { get; } = new Dictionary<int, string>();
        public Dictionary<int, int[]> ExpectedListOfPorts { get; } = new Dictionary<int, int[]>();
        public event ActivePositionsChangedGlobal OnChange;

        protected override void Changed(bool connected, int port, string physicalAddress)
        {
            foreach (KeyValuePair<int, int[]> slot in ExpectedListOfPorts)
                if (detectionInstance != DetectionInstance.SCAN_USB_ADDRESS_ONLY && slot.Value.Contains(port) && OnChange != null)
                    OnChange(slot.Key, connected, port);
            foreach (KeyValuePair<int, string> slot in ExpectedListOfPhysicalAddress)
                if (detectionInstance == DetectionInstance.SCAN_USB_ADDRESS_ONLY && slot.Value == physicalAddress && OnChange != null)
                    OnChange(slot.Key, connected, port);
        }
    }

    /// <summary>The USB simulator of engineering mode: same slot mapping, no keyword filter.</summary>
    public class DebugUnitDetector : UsbToSerialPortDetector
    {
    }

    /// <summary>Reports each port that appears or leaves, as its number.</summary>
    public class USBPortNotification : BusWatcher
    {
        public delegate void DeviceConnectionChangeDetected(bool connected, String portDiff);
        public event DeviceConnectionChangeDetected OnDeviceConnectionChange;
        protected override bool ReportPresentAtStart { get { return false; } }

        protected override void Changed(bool connected, int port, string physicalAddress)
        {
            if (OnDeviceConnectionChange != null)
                OnDeviceConnectionChange(connected, port.ToString());
        }
    }
}

namespace RALNOZA.QMSCT
{
    /// <summary>Looks up connected ports on the bus by their "(COMn)" device name.</summary>
    public class USBEnumerator
    {
        public void GetUSBDevicePhysicalAddressByName(string filter, ref System.Collections.Generic.List<string> metadata)
        {
            foreach (System.Collections.Generic.KeyValuePair<int, string> port in UsbBus.Ports())
                if (filter == "(COM" + port.Key + ")")
                    metadata.Add(port.Value);
        }
    }
}
