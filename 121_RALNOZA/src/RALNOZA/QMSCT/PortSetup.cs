/*
 * Keeps a per-panel table of port assignments for a test station, shows it in a WinForms grid and
 * writes it back into a station configuration. PortSetupData owns a dictionary from panel number
 * to PortValues. InitializeGrid fills it from the StationConfiguration's PortMapping, the
 * AddPanelPort overloads edit it, and each change is pushed to DataGridViewManager, which rebuilds
 * a DataTable whose columns depend on the single or dual port flag and on COM or connector mode.
 * SaveData checks the dictionary's size and duplicates, then replaces the configuration's
 * PortMapping and detection mode. Callers must supply the configuration with SetDeviceConfigFile,
 * the device count and the grid before Initialize, because InitializeGrid does nothing without the
 * configuration and grid. The OldConfig namespace holds serializable classes describing a device
 * configuration with its port map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using System.Windows.Forms;
using MultiLanguageManger;
using RALNOZA.OldConfig;


namespace RALNOZA.QMSCT
{
    /// <summary>
    /// Per-panel port record: the COM port seen at start, the COM port after a power cycle, and a
    /// physical address string. Each value has a property and a matching Set method that make the
    /// same assignment.
    /// </summary>
    public class PortValues
    {
        private int portAtStart;
        private int portAfterPowercycle;
        private string portPhysicalAddress;

        /// <summary>
        /// The defaults are port 0, which the duplicate checks and SaveData treat as no port
        /// assigned, and the address "PCIROOT(0)".
        /// </summary>
        public PortValues()
        {
            portAtStart = 0;
            portAfterPowercycle = 0;
            portPhysicalAddress = "PCIROOT(0)";
        }

        public int PortAtStart
        {
            get
            {
                return portAtStart;
            }
            set
            {
                portAtStart = value;
            }
        }

        public void SetPortAtStart(int portatstart)
        {
            portAtStart = portatstart;
        }

        public int PortAfterPowerCycle
        {
            get
            {
                return portAfterPowercycle;
            }
            set
            {
                portAfterPowercycle = value;
            }
        }

        public void SetPortAfterPowerCycle(int portafterpowercycle)
        {
            portAfterPowercycle = portafterpowercycle;
        }

        public string PortPhysicalAddress
        {
            get
            {
                return portPhysicalAddress;
            }
            set
            {
                portPhysicalAddress = value;
            }
        }

        public void SetPortPhysicalAddress(string portphysicaladdress)
        {
            portPhysicalAddress = portphysicaladdress;
        }
    }

    /// <summary>
    /// Snapshot of the station configuration's detection mode and port map, handed out by
    /// PortSetupData.GeneratePortApplyData.
    /// </summary>
    public class PortApplyData
    {
        private PortMapType[] panelPortList;
        private DetectionInstance detectionInstance = DetectionInstance.COM;

        public PortApplyData()
        {
            
        }

        /// <summary>
        /// A null configuration leaves the previous values in place, so a fresh instance then
        /// reports COM mode and a null port list.
        /// </summary>
        public void UpdatePortApplyData(StationConfiguration stationconfig)
        {
            if (stationconfig != null)
            {
                detectionInstance = stationconfig.DetectionInstanceValue;
                panelPortList = stationconfig.PortMapping;
            }
        }

        public PortMapType[] PanelPortList
        {
            get
            {
                return panelPortList;
            }
        }

        public DetectionInstance DetectionInstanceValue
        {
            get
            {
                return detectionInstance;
            }
        }
    }

    /// <summary>
    /// Editing model behind the port setup grid. It owns the panel-to-port dictionary, mirrors each
    /// change into the DataGridViewManager, and writes the result into the StationConfiguration in
    /// SaveData.
    /// </summary>
    public class PortSetupData
    {
        /// <summary>
        /// Set by SaveData when it finds duplicates; only the property setter clears it.
        /// </summary>
        private bool duplicatePortExists;
        private bool dualPortSolution;
        /// <summary>
        /// Upper bound on how many panels InitializeGrid creates, how many SaveData accepts, and
        /// how many entries the duplicate checks inspect.
        /// </summary>
        private int totalNumberOfDevicesToManage;
        private ProductConfigManager productsetup;
        private StationConfiguration stationsetup;
        private DataGridViewManager dataGridViewManager;
        private DetectionInstance detectionInstance = DetectionInstance.COM;
        private PortApplyData portApplyData = new PortApplyData();

        /// <summary>
        /// Keyed by panel number. Row selection treats the grid row index as panel - 1, so panel 1
        /// is expected at row 0.
        /// </summary>
        private Dictionary<int, PortValues> panelPortMap = new Dictionary<int, PortValues>();

        public PortSetupData()
        {
           
        }

        public bool DualPortSolution
        {
            get
            {
                return dualPortSolution;
            }
            set
            {
                this.dualPortSolution = value;
            }
        }

        public int TotalNumberOfDevices
        {
            set
            {
                this.totalNumberOfDevicesToManage = value;
            }
        }

        public bool DuplicatePortExists
        {
            get
            {
                return duplicatePortExists;
            }
            set
            {
                duplicatePortExists = value;
            }
        }

        public Dictionary<int, PortValues> PanelPortMap
        {
            get
            {
                return this.panelPortMap;
            }
        }

        /// <summary>
        /// Each read refreshes the same PortApplyData instance from the current station
        /// configuration and returns it.
        /// </summary>
        public PortApplyData GeneratePortApplyData
        {
            get
            {
                portApplyData.UpdatePortApplyData(stationsetup);
                return portApplyData;
            }
        }

        /// <summary>
        /// Requires SetDataGridView to have been called with a grid; otherwise dataGridViewManager
        /// is null and this throws NullReferenceException. The grid is rebuilt with the second port
        /// column.
        /// </summary>
        public void SetDualPortOption()
        {
            this.dualPortSolution = true;
            this.dataGridViewManager.SetDualPortOption(this.panelPortMap);
        }

        public void SetSinglePortOption()
        {
            this.dualPortSolution = false;
            dataGridViewManager.SetSinglePortOption(this.panelPortMap);
        }

        /// <summary>
        /// The mode set here decides which duplicate check SaveData runs and whether the grid shows
        /// physical addresses instead of port numbers.
        /// </summary>
        public void SetPhyAddrModeOption(DetectionInstance detectionInstanceValue)
        {
            this.detectionInstance = detectionInstanceValue;
            dataGridViewManager.SetPhyAddrModeOption(detectionInstanceValue, this.panelPortMap);
        }

        public void Initialize()
        {
            this.InitializeGrid();
        }

        /// <summary>
        /// Replaces any existing entry for the panel with default values.
        /// </summary>
        public void AddEmptyPanel(int panel)
        {
            this.panelPortMap[panel] = new PortValues();
        }

        /// <summary>
        /// Sets the start port and tries to look up the device's physical address. The
        /// after-power-cycle port keeps its previous value.
        /// </summary>
        public void AddPanelPort(int panel, int port, bool selectRow = true)
        {
            if (!this.panelPortMap.ContainsKey(panel))
            {
                this.panelPortMap.Add(panel, new PortValues());
            }
            this.panelPortMap[panel].SetPortAtStart(port);

            // physical address has to be get from device manager
            string filter = "(COM" + Convert.ToString(port) + ")";
            // For port 5 the filter is "(COM5)", which the enumerator matches against device
            // names.
            List<string> metadata = new List<string>();
            USBEnumerator usbenumerator = new USBEnumerator();
            usbenumerator.GetUSBDevicePhysicalAddressByName(filter, ref metadata);
            // The address is taken only when exactly one device matches. With no match or several,
            // the panel keeps its previous address, which for a new panel is "PCIROOT(0)".
            if (metadata != null && metadata.Count ==1 )
            {
                this.panelPortMap[panel].SetPortPhysicalAddress(metadata[0]);
            }

            this.dataGridViewManager.UpdateGridView(this.panelPortMap);
            
            if (selectRow)
            {
                // An out-of-range row index is caught inside SelectRow and shown in a message box.
                this.dataGridViewManager.SelectRow(panel-1, true);
            }
        }

        /// <summary>
        /// Used when both ports are given directly. The physical address is cleared to an empty
        /// string rather than looked up.
        /// </summary>
        public void AddPanelPort(int panel, int port, int portAfterPowerCycle, bool selectRow = true)
        {
            if (!this.panelPortMap.ContainsKey(panel))
            {
                this.panelPortMap.Add(panel, new PortValues());
            }
            this.panelPortMap[panel].SetPortAtStart(port);
            this.panelPortMap[panel].SetPortAfterPowerCycle(portAfterPowerCycle);
            this.panelPortMap[panel].SetPortPhysicalAddress("");

            this.dataGridViewManager.UpdateGridView(this.panelPortMap);

            if (selectRow)
            {
                this.dataGridViewManager.SelectRow(panel - 1, true);
            }
        }

        public void SelectPanel(int panel)
        {
            if (this.dataGridViewManager != null)
            {
                this.dataGridViewManager.SelectRow(panel - 1, true);
            }
        }

        public  DetectionInstance DetectionInstance
        {
            get
            {
                return detectionInstance;
            }
        }

        public void SetDeviceConfigFile(StationConfiguration stationsetup, ProductConfigManager productsetup)
        {
            this.stationsetup = stationsetup;
            this.productsetup = productsetup;
        }

        /// <summary>
        /// Checks the dictionary and, if the checks pass, replaces the station configuration's port
        /// mapping and detection mode in memory. When a check fails it shows a message and returns
        /// false. Requires SetDeviceConfigFile to have supplied a configuration.
        /// </summary>
        public bool SaveData(string deviceStationConfigFile, int totalNumberOfDevicesToSave)
        {
            // More panels than devices to manage is rejected; for example, 5 panels with a device
            // count of 4 fails here.
            if (totalNumberOfDevicesToManage < panelPortMap.Count)
            {
                MessageBox.Show(CommonResource.BoxMsgNotEnoughPort);
                return false;
            }

            if (AreThereDuplicateConfiguration())
            {
                MessageBox.Show(CommonResource.BoxMsgDuplicateDataFound, CommonResource.BoxTittleDuplicateDataFound);
                duplicatePortExists = true;
                return false;
            }

            List<PortMapType> newlist = new List<PortMapType>();
            PortMapType s;
            int i = 0;
            Dictionary<int, PortValues>.KeyCollection K = panelPortMap.Keys;

            foreach (int key in K)
            {
                s = new PortMapType();
                i = key;
                s.PanelNumber = i;
                // Both branches store the start port, which is 0 when unassigned. For the port
                // after power cycle, single-port mode stores panel + 1000 (panel 3 gives 1003) and
                // dual-port mode stores the edited second port.
                if (panelPortMap[key].PortAtStart == 0)
                {
                    s.COMPortAtStart = 0;
                    if (!dualPortSolution)
                    {
                        s.COMPortAfterPowerCycle = key + 1000;
                    }
                    else
                    {
                        s.COMPortAfterPowerCycle = panelPortMap[key].PortAfterPowerCycle;
                    }
                }
                else
                {
                    s.COMPortAtStart = panelPortMap[key].PortAtStart;
                    if (!dualPortSolution)
                    {
                        s.COMPortAfterPowerCycle = key + 1000;
                    }
                    else
                    {
                        s.COMPortAfterPowerCycle = panelPortMap[key].PortAfterPowerCycle;
                    }
                }

                s.USBPhysicalAddress = panelPortMap[key].PortPhysicalAddress;

                UpdateStationConfigFile(s.PanelNumber, s.COMPortAtStart);

                newlist.Add(s);
            }

            // Reached only after all checks pass, so a failed save leaves the station
            // configuration unchanged.
            stationsetup.DetectionInstanceValue = this.detectionInstance;
            stationsetup.PortMapping = newlist.ToArray();
            return true;
        }

        public void UpdateStationConfigFile(int PanelNumber, int PortNumber)
        {
            try
            {
                string exePath = "";
                if (System.Environment.Is64BitOperatingSystem)
                {
                    exePath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                }
                else
                {
                    exePath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                }
                exePath = exePath + @"\Qualcomm\ELBERIA\bin";
                string PathToStationConfigEditor = Path.Combine(exePath, "RALNOZA.StationconfigEditor.dll");
                File.Exists(PathToStationConfigEditor);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns an empty string when no product configuration has been supplied.
        /// </summary>
        public string GetBuildLocation()
        {
            if (this.productsetup != null)
            {
                return productsetup.Image;
            }
            return "";
        }

        /// <summary>
        /// Has no effect when no product configuration has been supplied.
        /// </summary>
        public void SetBuildLocation( string buildLocation)
        {
            if (this.productsetup != null)
            {
                productsetup.Image = buildLocation;
            }
        }

        /// <summary>
        /// A null grid leaves any existing manager in place. A new manager starts with an empty
        /// table in COM single-port layout, so mode settings made on the previous manager are not
        /// carried over.
        /// </summary>
        public void SetDataGridView(DataGridView dataGridView)
        {
            if (dataGridView != null)
            {
                dataGridViewManager = new DataGridViewManager(dataGridView);
            }
        }

        /// <summary>
        /// Rebuilds the dictionary from the station configuration. The first entries come from
        /// PortMapping in order, and the rest up to the device count are new default panels. Any
        /// unsaved edits are discarded.
        /// </summary>
        public void InitializeGrid()
        {
            if (this.stationsetup != null && this.dataGridViewManager != null)
            {
                dataGridViewManager.RemoveAllElements();
                panelPortMap.Clear();
                
                // PortMapping must not be null here, or reading Length throws.
                int mappedLen =  this.stationsetup.PortMapping.Length;
                int totalLen = this.totalNumberOfDevicesToManage;
                // Unmapped panels continue numbering from the last mapped panel number. For
                // example, device count 4 with mapped panels 4 and 7 gives panels 4, 7, 8 and 9.
                int panel = 0;

                PortValues portData;

                // Only the first totalLen mapped entries are used. With a device count of 2 and
                // three mapped entries the third is dropped, and a device count of 0 yields an
                // empty grid.
                for (int i = 0; i < totalLen; i++)
                {
                    portData = new PortValues();
                    if (i < mappedLen)
                    {
                        portData.PortAtStart = stationsetup.PortMapping[i].COMPortAtStart;
                        portData.PortAfterPowerCycle = stationsetup.PortMapping[i].COMPortAfterPowerCycle;
                        portData.PortPhysicalAddress = stationsetup.PortMapping[i].USBPhysicalAddress;
                        panel = stationsetup.PortMapping[i].PanelNumber;
                        // Panel numbers must be unique across mapped and generated entries,
                        // because Dictionary.Add throws ArgumentException on a repeated key.
                        panelPortMap.Add(panel, portData);
                    }
                    else
                    {
                        // Each generated panel gets an address built from its loop index, such as
                        // "PCIROOT(2)" for the third row, so generated rows carry distinct
                        // addresses.
                        portData.PortPhysicalAddress = "PCIROOT(" + i + ")";
                        panel++;
                        panelPortMap.Add(panel, portData);
                    }
                }
                dataGridViewManager.UpdateGridView(panelPortMap);
            }
        }

        public void UpdateGrid()
        {
            InitializeGrid();
        }
        
        public int PortCount()
        {
            if (this.panelPortMap != null)
            {
                return this.panelPortMap.Count;
            }
            return 0; 
        }

        /// <summary>
        /// Used in connector mode. An address is recorded only for panels with a nonzero start
        /// port, but every panel's address is compared against the recorded ones. A portless panel
        /// that repeats an assigned panel's address therefore still counts as a duplicate.
        /// </summary>
        private  bool AreThereDuplicatePhysicalAddress()
        {
            int panelcount = 1;
            List<String> mappedPortList = new List<string>();
            foreach (int key in panelPortMap.Keys)
            {
                PortValues portvalues = panelPortMap[key];
                if (!mappedPortList.Contains(portvalues.PortPhysicalAddress))
                {
                    if (portvalues.PortAtStart != 0)
                    {
                        mappedPortList.Add(portvalues.PortPhysicalAddress);
                    }
                }
                else
                {
                    return true;
                }

                // this needs to be done as the Grid can contain upto 100 rows
                if (panelcount >= totalNumberOfDevicesToManage)
                {
                    return false;
                }
                panelcount++;
            }
            return false;
        }

        /// <summary>
        /// Used in COM mode. Port 0 is never recorded, so any number of unassigned panels pass. In
        /// dual-port mode both ports share one list, so panel 1's second port matching panel 2's
        /// first port is a duplicate, and so is a panel whose two ports are equal.
        /// </summary>
        private bool AreThereDuplicatePorts()
        {
            int panelcount = 1;
            List<int> mappedPortList = new List<int>();
            foreach (int key in panelPortMap.Keys)
            {
                PortValues portvalues = panelPortMap[key];
                if (!mappedPortList.Contains(portvalues.PortAtStart))
                {
                    if (portvalues.PortAtStart != 0)
                    {
                        mappedPortList.Add(portvalues.PortAtStart);
                    }
                }
                else
                {
                    return true;
                }

                if (dualPortSolution)
                {
                    if (!mappedPortList.Contains(portvalues.PortAfterPowerCycle))
                    {
                        if (portvalues.PortAfterPowerCycle != 0)
                        {
                            mappedPortList.Add(portvalues.PortAfterPowerCycle);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

                // this needs to be done as the Grid can contain upto 100 rows
                if (panelcount >= totalNumberOfDevicesToManage)
                {
                    return false;
                }
                panelcount++;
            }
            return false;
        }

        /// <summary>
        /// CONNECTOR mode compares physical addresses; every other mode compares port numbers.
        /// </summary>
        private bool AreThereDuplicateConfiguration()
        {
            if (detectionInstance == DetectionInstance.CONNECTOR)
            {
                return AreThereDuplicatePhysicalAddress();
            }
            else
            {
                return AreThereDuplicatePorts();
            }
        }

        private bool GetUserInputYesNo(string message, string caption)
        {
            MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
            DialogResult dialogResult = MessageBox.Show(message, caption, messageBoxButtons);
            if (dialogResult == DialogResult.No)
            {
                return false;
            }
            return true;
        }
    }
        
    /// <summary>
    /// Shows a panel-to-port dictionary in a DataGridView by binding a freshly built DataTable on
    /// every update. The layout depends on the dual-port flag and detection mode kept here.
    /// </summary>
    public class DataGridViewManager
    {
        private const string PANEL = "Panel";
        private const string PORT = "1st Port";
        private const string PORT_AFTER_POWER = "2nd Port";
        private const string PORT_PHY_ADDR = "Phy Addr";

        private System.Windows.Forms.DataGridView panelPortMapView;
        private bool dualPortSolution;
        /// <summary>
        /// Maps each panel number to the DataRow built for it in the latest table; it is cleared on
        /// every rebuild.
        /// </summary>
        private Dictionary<int, DataRow> keyRowMap = new Dictionary<int, DataRow>();
        private DetectionInstance detectionInstance = DetectionInstance.COM;

        /// <summary>
        /// Binds an empty table so the grid shows the column headers before any data arrives.
        /// </summary>
        public DataGridViewManager(DataGridView panelportmapview)
        {
            this.panelPortMapView = panelportmapview;
            DataTable dataTable = ConvertToDataTable(null);
            panelPortMapView.DataSource = dataTable;
        }

        public DataGridViewManager(DataGridView panelportmapview, bool twoportsolution)
        {
            this.panelPortMapView = panelportmapview;
            this.dualPortSolution = twoportsolution;
            DataTable dataTable = ConvertToDataTable(null);
            panelPortMapView.DataSource = dataTable;
        }

        public void SetDualPortOption(Dictionary<int, PortValues> portvalues)
        {
            dualPortSolution = true;
            DataTable dataTable = ConvertToDataTable(portvalues);
            panelPortMapView.DataSource = dataTable;
        }

        public void SetSinglePortOption(Dictionary<int, PortValues> portvalues)
        {
            dualPortSolution = false;
            DataTable dataTable = ConvertToDataTable(portvalues);
            panelPortMapView.DataSource = dataTable;
        }

        public void SetPhyAddrModeOption(DetectionInstance detectionInstanceValue, Dictionary<int, PortValues> portvalues)
        {
            detectionInstance = detectionInstanceValue;
            DataTable dataTable = ConvertToDataTable(portvalues);
            panelPortMapView.DataSource = dataTable;
        }

        /// <summary>
        /// In CONNECTOR mode the columns are Panel and Phy Addr; otherwise they are Panel and 1st
        /// Port, plus 2nd Port in dual mode. A null dictionary gives a table with columns and no
        /// rows. For example, dual COM mode with panel 2 on ports 5 and 7 gives the row {2, 5, 7}.
        /// </summary>
        private DataTable ConvertToDataTable(Dictionary<int, PortValues> portvalues)
        {
            DataTable dt = new DataTable();

            keyRowMap.Clear();

            dt.Columns.Add(new DataColumn(PANEL, typeof(int)));
            if (detectionInstance == DetectionInstance.CONNECTOR) 
            {
                dt.Columns.Add(new DataColumn(PORT_PHY_ADDR, typeof(string)));
            }
            else
            {
                dt.Columns.Add(new DataColumn(PORT, typeof(int)));
                if (dualPortSolution)
                {
                    dt.Columns.Add(new DataColumn(PORT_AFTER_POWER, typeof(int)));
                }
            }

            if (portvalues != null)
            {
                DataRow dr;
                foreach (int key in portvalues.Keys)
                {
                    dr = dt.NewRow();
                    dr[PANEL] = key;
                    if (detectionInstance == DetectionInstance.CONNECTOR)
                    {
                        dr[PORT_PHY_ADDR] = portvalues[key].PortPhysicalAddress;
                    }
                    else
                    { 
                        dr[PORT] = portvalues[key].PortAtStart;
                        if (dualPortSolution)
                        {
                            dr[PORT_AFTER_POWER] = portvalues[key].PortAfterPowerCycle;
                        }
                    }

                    keyRowMap[key] = dr;
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        public void UpdateGridView(Dictionary<int, PortValues> portvalues)
        {
            DataTable dataTable = ConvertToDataTable(portvalues);
            panelPortMapView.DataSource = dataTable;
        }

        /// <summary>
        /// Clears all selections first so only the given row stays selected. Any failure, such as
        /// an index past the last row, is shown in a message box instead of being thrown.
        /// </summary>
        public void SelectRow(int index, bool select)
        {
            try
            {
                if (panelPortMapView != null)
                {
                    this.UnSelectAll();
                    panelPortMapView.Rows[index].Selected = select;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void UnSelectAll()
        {
            try
            {
                for (int i = 0; i < panelPortMapView.RowCount; i++)
                {
                    // Rows whose first cell holds no value are skipped.
                    if (panelPortMapView.Rows[i].Cells[0].Value != null)
                    {
                        panelPortMapView.Rows[i].Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebinds an empty table with the current layout, which also empties keyRowMap.
        /// </summary>
        public void RemoveAllElements()
        {
            if (panelPortMapView != null)
            {
                try
                {
                    DataTable dataTable = ConvertToDataTable(null);
                    panelPortMapView.DataSource = dataTable;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}

namespace OldConfig
{
    /// <summary>
    /// Serializable record holding a product name, the folder of binary images, and the port
    /// manager with its port map.
    /// </summary>
    [System.SerializableAttribute()]
    public class DeviceConfig
    {
        
        private PortManagerType portManagerField;
        
        private string productNameField;
        
        private string binaryImageFolderPathField;

        public PortManagerType PortManager
        {
            get
            {
                return this.portManagerField;
            }
            set
            {
                this.portManagerField = value;
            }
        }
        
        public string ProductName
        {
            get
            {
                return this.productNameField;
            }
            set
            {
                this.productNameField = value;
            }
        }
        
        public string BinaryImageFolderPath
        {
            get
            {
                return this.binaryImageFolderPathField;
            }
            set
            {
                this.binaryImageFolderPathField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    public class PortManagerType
    {
        
        private PortMapType[] portMapField;
        
        /// <summary>
        /// Because there is no wrapper element, each array item is written as its own PortMap
        /// element directly inside PortManager.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PortMap")]
        public PortMapType[] PortMap
        {
            get
            {
                return this.portMapField;
            }
            set
            {
                this.portMapField = value;
            }
        }
    }
    
    /// <summary>
    /// Mapping for one panel: the panel number, the COM port at start, and the COM port after
    /// software download.
    /// </summary>
    [System.SerializableAttribute()]
    public class PortMapType
    {
        
        private int panelNumberField;
        
        private int cOMPortAtStartField;
        
        private int comPortAfterSWDownload;

        public int PanelNumber
        {
            get
            {
                return this.panelNumberField;
            }
            set
            {
                this.panelNumberField = value;
            }
        }
        
        public int COMPortAtStart
        {
            get
            {
                return this.cOMPortAtStartField;
            }
            set
            {
                this.cOMPortAtStartField = value;
            }
        }
        
        public int COMPortAfterSWDownload
        {
            get
            {
                return this.comPortAfterSWDownload;
            }
            set
            {
                this.comPortAfterSWDownload = value;
            }
        }
    }
    
}
