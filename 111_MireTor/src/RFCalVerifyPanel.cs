/*
 * Edits and saves which power supply and call processor an RF calibration/verification station
 * uses, reading instrument choices from the root configuration and equipment settings from an XML
 * file. The constructor fills lookup dictionaries from the configuration, loads the current DUT's
 * equipment file into `es`, fills the combo boxes, then copies `es` entries into properties; the
 * Load event binds those properties to the controls. Saving goes the other way: the properties
 * rebuild `es.Equipment`, which is serialized over the target file, and a comment kept from the
 * old file is appended again. Opening or saving under a new name reloads, rebinds and raises
 * `TargetFileChanged`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace MireTor
{
    public partial class RFCalVerifyPanel : UserControl
    {
        /// <summary>
        /// Handler signature for `TargetFileChanged`, which receives the full path of the newly
        /// chosen equipment file.
        /// </summary>
        public delegate void TargetFileChangedEventHandler(string targetfile);
        /// <summary>
        /// Raised through `OnFileChange` whenever `OpenFile` or `SaveResultAs` switches to another
        /// file, before that file is loaded.
        /// </summary>
        public event TargetFileChangedEventHandler TargetFileChanged;

        #region variable
        /// <summary>
        /// Remote-interface values offered in the remote combo boxes; `RemoteCP`, `UpdateUI` and
        /// the save methods compare against them by exact string.
        /// </summary>
        public const string GPIB = "GPIB";
        public const string IP   = "IP";

        /// <summary>
        /// Path built from the station's panel entry in the configuration; per-DUT files live in
        /// `DUT_n` subfolders beside it.
        /// </summary>
        private string default_file;
        private string target_file;
        private int max_dut;
        private int cur_dut;

        /// <summary>
        /// Set from `cfg.BlankWhenNull`; when true, a missing per-DUT file falls back to
        /// `DefaultFile`, otherwise the equipment list starts empty. Stays false if the text does
        /// not parse.
        /// </summary>
        private bool bLoadDefault;
        #endregion

        #region property
        /// <summary>
        /// Full path of the station's base equipment file; stays null if no panel in the
        /// configuration matches the station.
        /// </summary>
        public string DefaultFile
        {
            get { return default_file; }
            set { default_file = value; }
        }

        /// <summary>
        /// File that `SaveResult` writes to and that the other file methods load from or replace.
        /// </summary>
        public string TargetFile
        {
            get { return target_file; }
            set { target_file = value; }
        }

        private bool use_ps;
        /// <summary>
        /// Bound to the Power Supply checkbox; when false, saving writes no power-supply entry.
        /// </summary>
        public bool UsePS
        {
            get { return use_ps; }
            set { use_ps = value; }
        }
        private string name_ps;
        public string NamePS
        {
            get { return name_ps; }
            set { name_ps = value; }
        }
        private string remote_ps;
        public string RemotePS
        {
            get { return remote_ps; }
            set { remote_ps = value; }
        }
        private string pad_ps;
        public string PadPS
        {
            get { return pad_ps; }
            set { pad_ps = value; }
        }
        private string name_cp;
        /// <summary>
        /// Display key from the "CP" configuration list, not the instrument name stored in the
        /// file; `cplist` converts it when saving and `cplistInvert` converts back when loading.
        /// </summary>
        public string NameCP
        {
            get { return name_cp; }
            set { name_cp = value; }
        }
        private string remote_cp;
        /// <summary>
        /// Besides storing the value, the setter shows the IP panel only for `IP`, so any other
        /// value, including null, hides it.
        /// </summary>
        public string RemoteCP
        {
            get { return remote_cp; }
            set
            {
                remote_cp = value;
                if(remote_cp == IP)
                    pl_ip.Visible = true;
                else
                    pl_ip.Visible = false;
            }
        }
        private string pad_cp;
        public string PadCP
        {
            get { return pad_cp; }
            set { pad_cp = value; }
        }
        private string sad_cp;
        /// <summary>
        /// Secondary address; written to the file only for "RS CMU" over GPIB.
        /// </summary>
        public string SadCP
        {
            get { return sad_cp; }
            set { sad_cp = value; }
        }
        private string ip_cp;
        public string IpCP
        {
            get { return ip_cp; }
            set { ip_cp = value; }
        }
        #endregion
        //NamePS,RemotePS,PadPS,NameCP,RemoteCP,PadCP,SadCP,IpCP
        private Dictionary<string, string> pslist = new Dictionary<string, string>();
        /// <summary>
        /// Maps CP display key to the instrument name written to the file; `cplistInvert` holds the
        /// same pairs reversed, so both keys and values must be unique or `Add` throws during
        /// construction.
        /// </summary>
        private Dictionary<string, string> cplist = new Dictionary<string,string>();
        private Dictionary<string, string> cplistInvert = new Dictionary<string, string>();
        /// <summary>
        /// Maps CP display key to the signal-generator name added as the DSG entry on save; a CP
        /// key missing here makes the save throw.
        /// </summary>
        private Dictionary<string, string> linkNameCPSG = new Dictionary<string, string>();

        /// <summary>
        /// Equipment currently loaded or about to be written; replaced on every load and rebuilt
        /// from the properties on every save.
        /// </summary>
        private EquipmentSet es = new EquipmentSet();

        /// <summary>
        /// Order matters: combo items need the dictionaries from `InitVar`, and `InitProperty`
        /// needs both `es` and `cplistInvert` filled by it.
        /// </summary>
        public RFCalVerifyPanel(RootConfig cfg, int currentDUT)
        {
            InitializeComponent();
            InitVar(cfg, currentDUT);
            InitControls();
            InitProperty();
        }

        #region function
        /// <summary>
        /// Clears the dictionaries first so a repeat call cannot hit duplicate-key exceptions from
        /// `Add`. Only the first `All` entry of the configuration is read.
        /// </summary>
        private void InitVar(RootConfig cfg,int currentDUT)
        {
            pslist.Clear();
            cplist.Clear();
            cplistInvert.Clear();
            linkNameCPSG.Clear();
            max_dut = 1;
            // `TryParse` writes false or 0 to its out argument when the text does not parse, so
            // these fields take those values on bad input.
            bool.TryParse(cfg.BlankWhenNull, out bLoadDefault);
            int.TryParse(cfg.DUTs, out max_dut);
            cur_dut = currentDUT;
            foreach (RootConfigAllInstList inst in cfg.All[0].InstList)
            {
                switch (inst.Name)
                {
                    case "PS":
                        foreach (InfoItem item in inst.InfoItem)
                            pslist.Add(item.Name, item.Value);
                        break;
                    case "CP":
                        foreach (InfoItem item in inst.InfoItem)
                        {
                            cplist.Add(item.Name, item.Value);
                            cplistInvert.Add(item.Value, item.Name);
                        }
                        break;
                    case "LinkCPSG":
                        foreach (InfoItem item in inst.InfoItem)
                            linkNameCPSG.Add(item.Name, item.Value);
                        break;
                    default:
                        break;
                }
            }
            foreach (RootConfigAllPanel panel in cfg.All[0].Panel)
            {
                // If several panels match the station, the last one with a file wins; only each
                // panel's first file is used.
                if (cfg.Station == panel.Name && panel.File.Length > 0)
                    DefaultFile = Common.CombinePath(panel.File[0].AbsolutePath, panel.File[0].Value);
            }
            // Loads the file for the current DUT into `es`, using `DefaultFile` set just above.
            LoadTargetFile(cur_dut);
        }
        /// <summary>
        /// Pad, secondary-address and power-supply pad lists hold "1" to "99". Items are cleared
        /// before adding because `OpenFile` and `SaveResultAs` call this again.
        /// </summary>
        private void InitControls()
        {
            List<string> list = new List<string>();
            for (int i = 1; i < 100; i++)
                list.Add(i.ToString());
            cb_cp_pad.Items.Clear();
            cb_cp_sad.Items.Clear();
            cb_ps_pad.Items.Clear();
            cb_cp_pad.Items.AddRange(list.ToArray());
            cb_cp_sad.Items.AddRange(list.ToArray());
            cb_ps_pad.Items.AddRange(list.ToArray());
            cb_ps_name.Items.Clear();
            cb_cp_name.Items.Clear();
            cb_cp_remote.Items.Clear();
            cb_ps_remote.Items.Clear();
            cb_ps_name.Items.AddRange(pslist.Keys.ToArray());
            cb_cp_name.Items.AddRange(cplist.Keys.ToArray());
            cb_cp_remote.Items.AddRange(new string[] { GPIB, IP });
            cb_ps_remote.Items.AddRange(new string[] { GPIB });
            // The `Tip` object kept in the IP text box's `Tag` pairs the box with its label and
            // tooltip for IP-address input.
            tb_cp_ip.Tag = new Tip(tb_cp_ip, lb_cp_ip, toolTip1,
                Tip.TxtContent.IP_ADDRESS, "ip address", "CP ip address", "IP address error, Example: 192.168.0.1");
        }

        /// <summary>
        /// Only `UsePS` is reset here; the other properties keep earlier values if the loaded file
        /// lacks the matching device entry.
        /// </summary>
        private void InitProperty()
        {
            UsePS = false;
            if (es.Equipment.Count != 0)
            {
                foreach (InstConfig device in es.Equipment)
                {
                    switch (device.Identifier)
                    {
                        case "Power_Supply1":
                            UsePS = true;
                            NamePS = device.Name;
                            PadPS = device.Pad;
                            RemotePS = GPIB;
                            break;
                        case "Call_Processor1":
                            try
                            {
                                // Converts the stored instrument name back to its display key; a
                                // name not in the configuration throws `KeyNotFoundException`,
                                // which leaves an empty name.
                                NameCP = cplistInvert[device.Name];
                            }
                            catch
                            {
                                NameCP = "";
                            }
                            PadCP = device.Pad;
                            SadCP = device.Sad;
                            IpCP = device.Ip;
                            break;
                        default:
                            break;
                    }
                }
            }
            // A stored IP wins over a pad: a CP entry with both is shown as IP. If neither is set,
            // `RemoteCP` is left unchanged.
            if (!String.IsNullOrEmpty(IpCP))
            {
                RemoteCP = IP;
                return;
            }
            if (!String.IsNullOrEmpty(PadCP))
            {
                RemoteCP = GPIB;
            }
        }

        /// <summary>
        /// Returns true only when a file was chosen and loaded. The path and the change event are
        /// applied before loading, so a file that fails to deserialize still becomes `TargetFile`;
        /// the error is shown in a message box.
        /// </summary>
        public bool OpenFile()
        {
            bool isOK = false;
            try
            {
                OpenFileDialog ofg = new OpenFileDialog();
                ofg.Filter = "xml(*.xml)|*.xml";
                if (ofg.ShowDialog() == DialogResult.OK)
                {
                    TargetFile = ofg.FileName;
                    OnFileChange(TargetFile);
                    if (LoadTargetFile(TargetFile))
                    {
                        InitControls();
                        InitProperty();
                        DataBindingToUI();
                        isOK = true;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            return isOK;
        }

        /// <summary>
        /// Unlike the DUT overload, this one makes no backup and lets deserialization exceptions
        /// reach the caller. Returns false only when the file does not exist.
        /// </summary>
        private bool LoadTargetFile(string resfile)
        {
            if (File.Exists(resfile))
            {
                using (FileStream fs = new FileStream(resfile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(EquipmentSet));
                    es = (EquipmentSet)xs.Deserialize(fs);
                    fs.Close();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Index 0 uses `DefaultFile` directly; otherwise, with `DefaultFile` "C:\cfg\rf.xml" and
        /// index 2, the path becomes "C:\cfg\DUT_2\rf.xml".
        /// </summary>
        private void LoadTargetFile(int index)
        {
            string tarname = "";
            if (index == 0)
                tarname = DefaultFile;
            else
                tarname = Path.GetDirectoryName(DefaultFile) + "\\DUT_" + index.ToString() + "\\" + Path.GetFileName(DefaultFile);
            TargetFile = tarname;
            if (!File.Exists(TargetFile))
            {
                // With the fallback on, `TargetFile` becomes `DefaultFile` even if that is also
                // missing; the load below then does nothing and `es` keeps its previous contents.
                if (bLoadDefault)
                    TargetFile = DefaultFile;
                else
                {
                    es.Equipment = new ArrayList();
                    return;
                }
            }
            try
            {
                if (File.Exists(TargetFile))
                {
                    string bakfile = TargetFile + ".bak";
                    if (File.Exists(bakfile))
                    {
                        // A read-only backup is made writable first so `File.Delete` does not
                        // fail.
                        if (File.GetAttributes(bakfile).ToString().IndexOf("ReadOnly") != -1)
                            File.SetAttributes(bakfile, FileAttributes.Normal);
                        File.Delete(bakfile);
                    }
                    File.Copy(TargetFile, bakfile);
                    using (FileStream fs = new FileStream(TargetFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(EquipmentSet));
                        es = (EquipmentSet)xs.Deserialize(fs);
                        fs.Close();
                    }
                }
            }
            catch
            {
                es.Equipment = new ArrayList();
            }
        }

        /// <summary>
        /// `StreamWriter` on a path truncates or creates the file, so the whole file is replaced by
        /// the serialized `es`, dropping any XML comments it held.
        /// </summary>
        private void SerialToFile(string fileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(EquipmentSet));
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                xs.Serialize(sw, es);
                sw.Close();
            }
        }
        #endregion

        #region event
        /// <summary>
        /// Bindings are made at load time, after the constructor has filled the properties from the
        /// file.
        /// </summary>
        private void RFCalVerifyPanel_Load(object sender, EventArgs e)
        {
            DataBindingToUI();
        }

        /// <summary>
        /// Clearing first is required because adding a second binding for the same control property
        /// throws. Rebinding is also how the controls pick up new property values, since the
        /// properties raise no change notification.
        /// </summary>
        private void DataBindingToUI()
        {
            cb_ps.DataBindings.Clear();
            cb_cp_name.DataBindings.Clear();
            cb_cp_pad.DataBindings.Clear();
            cb_cp_remote.DataBindings.Clear();
            cb_cp_sad.DataBindings.Clear();
            cb_ps_name.DataBindings.Clear();
            cb_ps_pad.DataBindings.Clear();
            cb_ps_remote.DataBindings.Clear();
            tb_cp_ip.DataBindings.Clear();

            //ps
            cb_ps.DataBindings.Add("Checked", this, "UsePS");
            cb_cp_name.DataBindings.Add("Text", this, "NameCP");
            cb_cp_pad.DataBindings.Add("Text", this, "PadCP");
            cb_cp_remote.DataBindings.Add("Text", this, "RemoteCP");
            cb_cp_sad.DataBindings.Add("Text", this, "SadCP");
            cb_ps_name.DataBindings.Add("Text", this, "NamePS");
            cb_ps_pad.DataBindings.Add("Text", this, "PadPS");
            cb_ps_remote.DataBindings.Add("Text", this, "RemotePS");
            tb_cp_ip.DataBindings.Add("Text", this, "IpCP");
        }

        /// <summary>
        /// Hooked to changes of the CP name and remote combo boxes. Examples: "RS CMU" over GPIB
        /// shows pad and sad; another name over GPIB shows only pad; any name over IP shows only
        /// the IP panel.
        /// </summary>
        private void UpdateUI(object sender, EventArgs e)
        {
            if (cb_cp_name.Text == "RS CMU")
            {
                this.pl_pad.Visible = true;
                this.pl_sad.Visible = true;
                this.pl_ip.Visible = false;
            }
            else
                this.pl_sad.Visible = false;

            if (cb_cp_remote.Text == IP)
            {
                this.pl_pad.Visible = false;
                this.pl_sad.Visible = false;
                this.pl_ip.Visible = true;
                return;                
            }
            this.pl_ip.Visible = false;
            this.pl_pad.Visible = true;
        }

        /// <summary>
        /// If the target file is missing, the folder and an empty file are created so the attribute
        /// check and later steps have a file to work on.
        /// </summary>
        public void SaveResult()
        {
            string resfile = TargetFile;
            if (!File.Exists(resfile))
            {
                string directory = Path.GetDirectoryName(resfile);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                FileStream fs = File.Create(resfile);
                fs.Close();
            }
            if (File.GetAttributes(resfile).ToString().IndexOf("ReadOnly") != -1)
                File.SetAttributes(resfile, FileAttributes.Normal);
            try
            {
                // The existing comment is read before the file is overwritten and appended again
                // afterwards; on the newly created empty file the read fails and returns "".
                string comment=LoadComment(resfile);
                // The list is cleared before entries are rebuilt, so a failure below leaves `es`
                // partly filled. Any exception ends the save silently and the file may be left
                // unwritten.
                es.Equipment.Clear();
                //PS
                if(UsePS)
                {
                    InstConfig item = new InstConfig();
                    item.Identifier = "Power_Supply1";
                    item.Name = NamePS;
                    item.Pad = PadPS;
                    item.Type = "PS";
                    es.Equipment.Add(item);
                }
                //CP
                InstConfig item_cp = new InstConfig();
                item_cp.Identifier = "Call_Processor1";
                item_cp.Type = "CP";
                // `cplist` throws when `NameCP` is empty or unknown, which ends the save through
                // the catch below.
                item_cp.Name = cplist[NameCP];
                // An IP connection writes only the address; GPIB writes the pad, plus the
                // secondary address for "RS CMU".
                if (RemoteCP == IP)
                {
                    item_cp.Ip = IpCP;
                }
                else
                {
                    item_cp.Pad = PadCP;
                    if (NameCP == "RS CMU")
                    {
                        item_cp.Sad = SadCP;
                    }
                }
                es.Equipment.Add(item_cp);
                //DSG
                if (NameCP != "Anritsu MT8870A" && NameCP != "EVNEZO RFCal SCPI"
                    && NameCP != "SP6010 Verify" && NameCP != "SP8011 Verify"
                    && NameCP != "DaTang Verify")
                {
                    // A signal-generator entry with the same address as the call processor is
                    // added for every CP except the five listed; its name comes from
                    // `linkNameCPSG`.
                    InstConfig item_dsg = new InstConfig();
                    item_dsg.Identifier = "Signal_Generator4";
                    item_dsg.Type = "DSG";
                    item_dsg.Name = linkNameCPSG[NameCP];
                    if (RemoteCP == IP)
                    {
                        item_dsg.Ip = IpCP;
                    }
                    else
                    {
                        item_dsg.Pad = PadCP;
                        if (NameCP == "RS CMU")
                        {
                            item_dsg.Sad = SadCP;
                        }
                    }
                    es.Equipment.Add(item_dsg);
                }
                // Serialize first, then `SaveComment` reopens the written file and appends the
                // saved comment inside its root.
                SerialToFile(resfile);
                SaveComment(resfile,comment);
            }
            catch
            { }
        }

        /// <summary>
        /// Builds the same entries as `SaveResult` but writes them to a path picked in a dialog,
        /// then makes that path the target, raises the change event and reloads and rebinds from
        /// it.
        /// </summary>
        public void SaveResultAs()
        {
            string resfile = TargetFile;
            try
            {
                // The comment is taken from the current target file, so it is carried into the new
                // file. Cancelling the dialog changes nothing.
                string comment = LoadComment(resfile);
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Title = "Save file as Diag";
                    dlg.InitialDirectory = Path.GetDirectoryName(resfile);
                    dlg.FileName = resfile;
                    dlg.Filter = "xmlfile|*.xml";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        resfile = dlg.FileName;
                        if (!File.Exists(resfile))
                        {
                            string directory = Path.GetDirectoryName(resfile);
                            if (!Directory.Exists(directory))
                            {
                                Directory.CreateDirectory(directory);
                            }
                            FileStream fs = File.Create(resfile);
                            fs.Close();
                        }
                        if (File.GetAttributes(resfile).ToString().IndexOf("ReadOnly") != -1)
                            File.SetAttributes(resfile, FileAttributes.Normal);
                        es.Equipment.Clear();
                        //PS
                        if (UsePS)
                        {
                            InstConfig item = new InstConfig();
                            item.Identifier = "Power_Supply1";
                            item.Name = NamePS;
                            item.Pad = PadPS;
                            item.Type = "PS";
                            es.Equipment.Add(item);
                        }
                        //CP
                        InstConfig item_cp = new InstConfig();
                        item_cp.Identifier = "Call_Processor1";
                        item_cp.Type = "CP";
                        item_cp.Name = cplist[NameCP];
                        if (RemoteCP == IP)
                        {
                            item_cp.Ip = IpCP;
                        }
                        else
                        {
                            item_cp.Pad = PadCP;
                            if (NameCP == "RS CMU")
                            {
                                item_cp.Sad = SadCP;
                            }
                        }
                        es.Equipment.Add(item_cp);
                        //DSG
                        if (NameCP != "Anritsu MT8870A" && NameCP != "EVNEZO RFCal SCPI"
                            && NameCP != "SP6010 Verify" && NameCP != "SP8011 Verify"
                            && NameCP != "DaTang Verify")
                        {
                            InstConfig item_dsg = new InstConfig();
                            item_dsg.Identifier = "Signal_Generator4";
                            item_dsg.Type = "DSG";
                            item_dsg.Name = linkNameCPSG[NameCP];
                            if (RemoteCP == IP)
                            {
                                item_dsg.Ip = IpCP;
                            }
                            else
                            {
                                item_dsg.Pad = PadCP;
                                if (NameCP == "RS CMU")
                                {
                                    item_dsg.Sad = SadCP;
                                }
                            }
                            es.Equipment.Add(item_dsg);
                        }
                        SerialToFile(resfile);
                        SaveComment(resfile, comment);
                        TargetFile = resfile;
                        OnFileChange(TargetFile);
                        if (LoadTargetFile(TargetFile))
                        {
                            InitControls();
                            InitProperty();
                            DataBindingToUI();
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the outer XML of the last comment directly under an `EquipmentSet` root, or ""
        /// when there is none, the file is missing or loading fails. Clearing `InnerXml` affects
        /// only the in-memory copy, which is never saved.
        /// </summary>
        private string LoadComment(string tar)
        {
            string outstr = "";
            try
            {
                if (File.Exists(tar))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null resolver keeps `XmlDocument` from fetching external resources such as
                    // a DTD while loading.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(tar);
                    XmlNode rootNode = xmlDoc.DocumentElement;
                    if ("EquipmentSet" == rootNode.Name)
                    {
                        foreach (XmlNode node in rootNode.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Comment)
                                outstr = node.OuterXml;
                        }
                        rootNode.InnerXml = "";
                    }
                }
                return outstr;
            }
            catch
            {
                return outstr;
            }
        }

        /// <summary>
        /// Appends the comment markup to the root's content and saves the file; with an empty
        /// comment the document is simply loaded and saved again. Failures are ignored.
        /// </summary>
        private void SaveComment(string tar, string strcomment)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(tar);
                XmlNode rootNode = xmlDoc.DocumentElement;
                if ("EquipmentSet" == rootNode.Name)
                {
                    rootNode.InnerXml += strcomment;
                }
                xmlDoc.Save(tar);
            }
            catch
            { }
        }


        #endregion

        //HelperFunction
        private void OnFileChange(string resfile)
        {
            // Raises the event only when a handler is attached; with none, switching files
            // notifies no one.
            if (TargetFileChanged != null)
            {
                TargetFileChanged(resfile);
            }
        }

        /// <summary>
        /// The power-supply panel is enabled only while the checkbox is ticked; the checkbox starts
        /// ticked in the designer.
        /// </summary>
        private void cb_ps_CheckedChanged(object sender, EventArgs e)
        {
            this.pl_ps.Enabled = ((CheckBox)sender).Checked;
        }
    }
}
