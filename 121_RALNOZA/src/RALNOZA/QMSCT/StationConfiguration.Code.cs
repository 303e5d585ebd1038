/*
 * Wraps a StationConfigSetup object that XmlSerializer reads from and writes to an XML file, and
 * exposes its string-backed fields as typed properties. Load deserializes the file and gives every
 * port with no USB address an unused PCIROOT(n) address. It then corrects the panel and column
 * counts, rejects duplicate ports, writes the result back through Save and finally raises OnLoad.
 * CreateDefaultStationConfigSetupXml builds a fresh configuration from StationConfigDefaultValues
 * and writes it to a given file, while setPorts rebuilds the port map from COM port numbers. The
 * remembered file name is shared state: Load and Save set it, and Save with no argument writes
 * back to it.
 */
using System;
using RALNOZA.OldConfig;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RALNOZA.QMSCT {
    public class StationConfiguration
    {
        /// <summary>
        /// Event occurs when config file is loaded
        /// </summary>
        /// 
        public delegate void LoadEvent();
        /// <summary>
        /// Invoked at the end of Load, only after validation and the automatic save have succeeded;
        /// it stays null when nothing subscribes.
        /// </summary>
        public LoadEvent OnLoad;

        /// <summary>
        /// Values written by CreateDefaultStationConfigSetupXml; VIDPID is the length of the
        /// VID/PID table it builds.
        /// </summary>
        public struct StationConfigDefaultValues
        {
            public const int NUMBER_OF_PANELS = 8;
            public const int NUMBER_OF_COLUMNS = 4;

            public const bool START_QSPR_AT_SETUP = false;
            public const bool USE_USB_SIMULATOR = false;
            public const string APP_LANGUAGE = "ENGLISH";
            public const bool ROUND_ROBIN_SCHEDULING = false;
            public const bool SHOW_DEBUGMESSAGES_FROM_ENGINE = true;

            public const bool SHOW_SAME_COLOR = false;
            public const bool GET_SN_FROM_ENGINE = true;
            public const int VIDPID = 10;
        }

        /// <summary>
        /// Every property reads and writes through this object, and Load replaces it as a whole
        /// with the deserialized one.
        /// </summary>
        private StationConfigSetup stationconfig;
        /// <summary>
        /// Target of the parameterless Save; set by a successful Load or Save, or through the
        /// Filename setter.
        /// </summary>
        private string filename ;

        /// <summary>
        /// Creates the nested objects so that properties such as PortMapping and
        /// RunRoundRobinScheduling can be read before any file is loaded; UsbSetup starts with one
        /// null entry.
        /// </summary>
        public StationConfiguration()
        {
            stationconfig = new StationConfigSetup();
            stationconfig.Setup = new StationSetup();
            stationconfig.Options = new OptionSetup();
            stationconfig.Options.UsbSetup = new VidPidType[1];
            stationconfig.Options.Scheduling = new SchedulingSetup();
        }

        /// <summary>
        /// Runs the default constructor first, then loads; any load failure is thrown out of the
        /// constructor.
        /// </summary>
        public StationConfiguration(string filename)
            : this()
        {
            Load(filename);
        }

        public void Load(string filename)
        {
            // A missing file fails here, before any stream is opened.
            if (!File.Exists(filename)) {
                throw new Exception(filename + " not exists!!");
            }
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            try {
                XmlSerializer xs = new XmlSerializer(typeof(StationConfigSetup));

                // The deserialized object replaces the one built by the constructor.
                stationconfig = (StationConfigSetup)xs.Deserialize(fs);

                /* Fix portmap to include PCIROOT() for older xml files */
                int pci = 0;
                // pci is shared across the whole loop, so each search starts from the last number
                // found. Example: with addresses "PCIROOT(0)", "" and "PCIROOT(1)", the empty port
                // tries 0 (taken), then 1 (taken), then gets "PCIROOT(2)".
                foreach (PortMapType port in stationconfig.Setup.PortMapping) {
                    if (port.USBPhysicalAddress == null ||
                        port.USBPhysicalAddress == "")
                    {
                        string d = "PCIROOT(0)";
                        //if at the 1st time
                        bool loopstep1 = true;
                        // Each candidate is compared against every port, and the loop stops at the
                        // first candidate that no port uses.
                        while (loopstep1) {
                            loopstep1 = false;
                            d = "PCIROOT(" + pci.ToString() + ")";
                            foreach (PortMapType portcompare in stationconfig.Setup.PortMapping)
                            {
                                if (portcompare.USBPhysicalAddress == d)
                                {
                                    loopstep1 = true;
                                }
                            }
                            if (loopstep1)
                            {
                                pci++;
                            }
                        }
                        port.USBPhysicalAddress = d;
                    }
                }
                // Closed before validation because Save reopens this file for writing, and this
                // handle shares read access only; the Close in finally covers the exception path.
                fs.Close();

                // Must be set before the verification step, because it calls Save with no argument
                // and uses the name in its error message.
                this.filename = filename;
                LoadVerifyStationProductConfigurations();
                // The station name is taken from the file name without its extension; for example,
                // "Line3.xml" gives "Line3".
                this.StationName = Path.GetFileNameWithoutExtension(filename);
                if ( OnLoad != null )
                    OnLoad();
            }
            catch (Exception e) {
                // Every failure, including the already wrapped validation errors, is rethrown as a
                // plain Exception that keeps only the inner message text.
                throw new Exception("Unable to read station configuration file. " + filename + " Exception: " + e.Message);
            }
            finally {
                fs.Close();
            }
        }

        /// <summary>
        /// Corrects out-of-range counts, rejects duplicate ports and fills in a missing language,
        /// then rewrites the loaded file with the result.
        /// </summary>
        private void LoadVerifyStationProductConfigurations()
        {
            try
            {
                //-------------------------------------
                //change default value when range overrange
                //-------------------------------------
                if ( this.NumberOfPanels < 1 || this.NumberOfPanels > 16 ) {
                    // Panels must be 1 to 16, and a value outside that range is reset to 8 after
                    // the user is told. A missing value converts to 0 and is reset this way;
                    // non-numeric text throws, and the catch below wraps it.
                    System.Windows.Forms.MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgPanelOverrange);
                    this.NumberOfPanels =  8;
                }

                // Columns must be 1 to 6; a value outside that range is reset to 4.
                if ( this.NumberOfColumns < 1 || this.NumberOfColumns > 6 ) {
                    System.Windows.Forms.MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgColOverrange);
                    this.NumberOfColumns =  4;
                }

                //-------------------------------------
                //number of panels to covert should NOT be larger than max number of displayed panels.

                //-------------------------------------
                if ( this.NumberOfPanels > PortMapping.Length ) {
                    // The message is formatted before the count changes, so its first argument is
                    // the old value; for example, 8 panels with 6 port entries give "8", "6", "6"
                    // and a new count of 6.
                    string sWarning = string.Format(MultiLanguageManger.CommonResource.BoxMsgDisplayedPanelWarning, 
                        this.stationconfig.NumberOfPanels.ToString(), PortMapping.Length.ToString(), PortMapping.Length.ToString());

                    this.NumberOfPanels = PortMapping.Length;

                    System.Windows.Forms.MessageBox.Show(sWarning, MultiLanguageManger.CommonResource.BoxTittleDisplayedPanelWarning);
                }

                //-------------------------------------
                //check whether port mapping (COM port number) is duplicated
                // ------------------------------
                List<int>    comBuf = new List<int>();
                // Both lists collect every port seen so far in port-map order, whichever detection
                // mode is active.
                List<string> pciBuf = new List<string>();

                foreach ( PortMapType p in this.PortMapping )
                {
                    // Only the active detection mode is checked. Serial mode compares
                    // COMPortAtStart and skips 0, while USB mode compares addresses and skips
                    // "PCIROOT(0)", so several ports may share those two values.
                    if ( DetectionInstanceValue == DetectionInstance.SerialPort && comBuf.Contains(p.COMPortAtStart) && p.COMPortAtStart != 0)
                    {
                        // The catch below wraps this exception in the load-failed message, and
                        // Load wraps it once more.
                        throw new Exception(string.Format(MultiLanguageManger.CommonResource.ErrMsgDuplicatedPortFound, p.COMPortAtStart ));
                    }
                    else if ( DetectionInstanceValue== DetectionInstance.USBDriver && pciBuf.Contains(p.USBPhysicalAddress) && p.USBPhysicalAddress != "PCIROOT(0)")
                    {
                        throw new Exception(string.Format(MultiLanguageManger.CommonResource.ErrMsgDuplicatedPortFound, p.USBPhysicalAddress));
                    }

                    comBuf.Add(p.COMPortAtStart);
                    pciBuf.Add(p.USBPhysicalAddress);
                }

                // ------------------------------
                if ( stationconfig.AppLanguage == null  ) {
                    // Only null is replaced; an empty language string is kept.
                    stationconfig.AppLanguage = "English";
                }

                // Every successful load rewrites the file, storing the corrected counts and any
                // PCIROOT addresses assigned in Load.
                Save();
            }
            catch ( Exception e )
            {
                throw  new Exception(string.Format(MultiLanguageManger.CommonResource.ErrMsgLoadConfigFileFailed, this.filename, e.Source, e.Message)) ;
            }
        }

        /// <summary>
        /// Overwrites the in-memory configuration with defaults and writes it to the given file
        /// without changing the remembered file name; errors are shown in a message box, not
        /// thrown.
        /// </summary>
        public void CreateDefaultStationConfigSetupXml(string filename)
        {
            try
            {
                // Save as XML
                XmlSerializer xs = new XmlSerializer(typeof(StationConfigSetup));

                // Panel and column counts are stored as strings, so the default 8 becomes "8".
                stationconfig.NumberOfPanels = Convert.ToString(Convert.ToInt32(StationConfigDefaultValues.NUMBER_OF_PANELS));
                stationconfig.NumberOfColumns = Convert.ToString(Convert.ToInt32(StationConfigDefaultValues.NUMBER_OF_COLUMNS));
                stationconfig.AppLanguage = StationConfigDefaultValues.APP_LANGUAGE;
                stationconfig.ShowSameColor = StationConfigDefaultValues.SHOW_SAME_COLOR;
                stationconfig.ShowDebugMessagesFromQSPR = StationConfigDefaultValues.SHOW_DEBUGMESSAGES_FROM_ENGINE;
                stationconfig.GetSNFromEngine = StationConfigDefaultValues.GET_SN_FROM_ENGINE;
                stationconfig.Options.Scheduling.RunRoundRobinScheduling = StationConfigDefaultValues.ROUND_ROBIN_SCHEDULING;
                stationconfig.Options.Scheduling.StartQSPRAtStartOnSetup = StationConfigDefaultValues.START_QSPR_AT_SETUP;
                // NumberOfPanels was just set to the same constant, so the loop below fills every
                // slot of this array.
                stationconfig.Setup.PortMapping  = new PortMapType[Convert.ToInt32(StationConfigDefaultValues.NUMBER_OF_PANELS)];

                /* coding style needed for backward compatibility */
                stationconfig.Options.UsbSetup = new VidPidType[StationConfigDefaultValues.VIDPID];
                // VidPids returns the array just created, so the loop runs VIDPID times (10), and
                // indexes 0 to 9 each get a PID from the switch.
                for (int i=0; i < VidPids.Length; i++) {
                    stationconfig.Options.UsbSetup[i] = new VidPidType();
                    stationconfig.Options.UsbSetup[i].VID = "05C6";

                    switch (i) {
                        case 0:
                            stationconfig.Options.UsbSetup[i].PID = "9006";
                            break;
                        case 1:
                            stationconfig.Options.UsbSetup[i].PID = "9008";
                            break;
                        case 2:
                            stationconfig.Options.UsbSetup[i].PID = "9025";
                            break;
                        case 3:
                            stationconfig.Options.UsbSetup[i].PID = "9026";
                            break;
                        case 4:
                            stationconfig.Options.UsbSetup[i].PID = "9031";
                            break;
                        case 5:
                            stationconfig.Options.UsbSetup[i].PID = "9032";
                            break;
                        case 6:
                            stationconfig.Options.UsbSetup[i].PID = "9037";
                            break;
                        case 7:
                            stationconfig.Options.UsbSetup[i].PID = "9038";
                            break;
                        case 8:
                            stationconfig.Options.UsbSetup[i].PID = "9053";
                            break;
                        case 9:
                            stationconfig.Options.UsbSetup[i].PID = "9091";
                            break;
                    }
                }
                for ( int i=0 ; i<this.NumberOfPanels; i++ )
                {
                    stationconfig.Setup.PortMapping[i] = new PortMapType();
                    stationconfig.Setup.PortMapping[i].PanelNumber = i+1;
                    // Panel 1 gets COM 81 and panel 8 gets COM 88, with addresses PCIROOT(0) to
                    // PCIROOT(7), so neither duplicate check fires on a default file.
                    stationconfig.Setup.PortMapping[i].COMPortAtStart = 80 + stationconfig.Setup.PortMapping[i].PanelNumber;
                    stationconfig.Setup.PortMapping[i].USBPhysicalAddress = "PCIROOT(" + i + ")";
                }

                StreamWriter sw = new StreamWriter(File.Create(filename));
                xs.Serialize(sw, stationconfig);
                sw.Close();
            }
            catch ( Exception e) {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// A null argument falls back to the remembered file name, and a successful write remembers
        /// the new name, so Save(path) also works as save-as. StationName is updated from the file
        /// name before writing, so the XML stores it.
        /// </summary>
        public void Save(string filename = null)
        {
            if (filename == null)
                filename = this.filename;

            this.StationName = Path.GetFileNameWithoutExtension(filename);

            // Save as XML
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            // The stream was opened with FileMode.Create, which truncates an existing file, and
            // finally closes it whether or not serialization succeeds.
            try {
                XmlSerializer xs = new XmlSerializer(typeof(StationConfigSetup));
                xs.Serialize(fs, stationconfig);
                this.filename = filename;
            }
            catch (Exception e) {
                throw new Exception("Unable to save station configuration file. " + filename + "Exception: " + e.Message);
            }
            finally {
                fs.Close();
            }
        }

        /// <summary>
        /// Builds one entry per element. PanelNumber is the zero-based index, the after-power-cycle
        /// port is the port plus 1000 (5 gives 1005), and every address is "PCIROOT(0)", which the
        /// USB duplicate check skips. Any failure, such as a null array, becomes an
        /// ArgumentException with no message.
        /// </summary>
        public void setPorts(int[] ports)
        {
            try
            {
                stationconfig.Setup.PortMapping = new PortMapType[ports.Length];
                int i = 0;
                foreach ( int port in ports )
                {
                    PortMapType pm = new PortMapType();
                    pm.PanelNumber = i;
                    pm.COMPortAtStart = port;
                    pm.COMPortAfterPowerCycle = port + 1000;
                    pm.USBPhysicalAddress = "PCIROOT(0)";
                    stationconfig.Setup.PortMapping[i] = pm;
                    ++i;
                }
            }
            catch
            {
                throw new ArgumentException();
            }
        }

        public string Filename {
            get { return filename; }
            set { filename = value; }
        }

        public string StationName {
            get { return stationconfig.StationName; }
            set { stationconfig.StationName = value; }
        }

        /// <summary>
        /// Stored as a string: a null value reads as 0, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public int NumberOfPanels {
            get { return Convert.ToInt32(stationconfig.NumberOfPanels); }
            set { stationconfig.NumberOfPanels = Convert.ToString(value); }
        }

        public int NumberOfColumns {
            get { return Convert.ToInt32(stationconfig.NumberOfColumns); }
            set { stationconfig.NumberOfColumns = Convert.ToString(value); }
        }

        public string AppLanguage
        {
            get { return stationconfig.AppLanguage; }
            set { stationconfig.AppLanguage = value; }
        }


        public bool ShowDebugMessagesFromQSPR
        {
            get { return stationconfig.ShowDebugMessagesFromQSPR; }
            set { stationconfig.ShowDebugMessagesFromQSPR = value; }
        }

        public bool ShowSameColor
        {
            get { return stationconfig.ShowSameColor; }
            set { stationconfig.ShowSameColor = value; }
        }

        public bool GetSNFromEngine
        {
            get { return stationconfig.GetSNFromEngine; }
            set { stationconfig.GetSNFromEngine = value; }
        }

        public bool UseUSBSimulator
        {
            get { return stationconfig.UseUSBSimulator; }
            set { stationconfig.UseUSBSimulator = value; }
        }

        public PortMapType[] PortMapping
        {
            get { return stationconfig.Setup.PortMapping; }
            set { stationconfig.Setup.PortMapping = value; }
        }

        /// <summary>
        /// The value is stored as the enum name. Any stored text other than the SerialPort name,
        /// null included, reads as USBDriver.
        /// </summary>
        public DetectionInstance DetectionInstanceValue
        {
            get
            {
                if ( stationconfig.Setup.DetectionInstanceValue == DetectionInstance.SerialPort.ToString() )
                    return DetectionInstance.SerialPort;
                else
                    return DetectionInstance.USBDriver;
            }
            set { stationconfig.Setup.DetectionInstanceValue = value.ToString(); }
        }

        /// <summary>
        /// Get or set RunRoundRobinScheduling
        /// </summary>
        /// 
        public bool RunRoundRobinScheduling
        {
            get
            { 
                return stationconfig.Options.Scheduling.RunRoundRobinScheduling;
            }
            set
            {
                stationconfig.Options.Scheduling.RunRoundRobinScheduling = value;
            }
        }


        public bool StartQSPRAtStartofQMSCT
        {
            get { return stationconfig.Options.Scheduling.StartQSPRAtStartOnSetup; }
            set { stationconfig.Options.Scheduling.StartQSPRAtStartOnSetup = value;}
        }

        /// <summary>
        /// The stored array itself is returned and replaced. After the default constructor it holds
        /// one null entry.
        /// </summary>
        public VidPidType[] VidPids
        {
            get { return stationconfig.Options.UsbSetup; }
            set { stationconfig.Options.UsbSetup = value; }
        }
    }
}
