/*
 * Defines XML-serializable models for NV item definitions, NV source data, two-file diff results
 * and diff settings, and a Windows Forms page that diffs two QCN files through an external
 * command-line tool. The definition classes work out byte sizes: NvDefinition finds a DataType by
 * name or id, and DataType sums its members, recursing through the same DataType array for custom
 * member types. NvToolProcess runs a program and passes each line of its standard output to a
 * page's UI thread. The page builds a command line from its text boxes, runs the tool beside the
 * executable until it exits, then opens the HTML output if it was written.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace QRCT.GUI
{
    /// <summary>
    /// Root of an NV definition document; each array gets one entry per repeated element of that
    /// name, and the DataType array is the lookup table for sizes and type names below.
    /// </summary>
    [XmlRoot("NvDefinition", Namespace = "", IsNullable = false)]
    public class NvDefinition
    {
        [XmlElement()]
        public DataType[] DataType;
        [XmlElement()]
        public NvItem[] NvItem;
        [XmlElement()]
        public NvEfsItem[] NvEfsItem;

        /// <summary>
        /// The flag picks the key: the type name when true, otherwise typeID, and the other
        /// argument is ignored. The first match wins and its size is computed against the whole
        /// DataType array so nested custom types resolve; no match returns 0. DataType must be
        /// non-null.
        /// </summary>
        public int GetDataTypeSize(string dataTypeName, int typeID, bool useDataTypeNameToSearch)
        {
            int size = 0;

            if (useDataTypeNameToSearch)
            {
                for (int ii=0; ii<DataType.Length; ii++)
                    if (DataType[ii].name == dataTypeName)
                    {
                        return size = DataType[ii].GetDataTypeSize(ref this.DataType);
                    }
            }
            else
            {
                for (int ii=0; ii<DataType.Length; ii++)
                    if (DataType[ii].typeid == typeID)
                    {
                        return size = DataType[ii].GetDataTypeSize(ref this.DataType);
                    }
            }
            return size;
        }
        /// <summary>
        /// Returns the name of the first DataType whose typeid matches, or an empty string when
        /// none does.
        /// </summary>
        public string GetCustomTypeNameByTypeID(int typeID)
        {
            string str="";
            for (int ii=0; ii<DataType.Length; ii++)
                if (DataType[ii].typeid == typeID)
                {
                    return str = DataType[ii].name;
                }
            return str;
        }
    }
    /// <summary>
    /// EFS-stored item in the definition, located by its full path rather than by a numeric NV id.
    /// </summary>
    public class NvEfsItem
    {
        [XmlAttribute()]
        public string fullpathname;
        [XmlAttribute()]
        public string name;
        [XmlElement()]
        public Member[] Member;
        [XmlAttribute()]
        public int qxdm_id;
    }
    /// <summary>
    /// Definition of one numbered NV item; CompareTo lets NvItem arrays be sorted by id.
    /// </summary>
    public class NvItem: IComparable
    {
        [XmlAttribute()]
        public int id;
        [XmlAttribute()]
        public string name;
        [XmlAttribute()]
        public bool compressed;
        [XmlAttribute()]
        public bool variableSize;
        [XmlAttribute()]
        public bool variantType;
        [XmlElement()]
        public Member[] Member;
        /// <summary>
        /// Orders by id only. Any argument that is not an NvItem, null included, throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj) 
        {
            if (obj is NvItem) 
            {
                return this.id.CompareTo((obj as NvItem).id);
            }
            throw new ArgumentException("Object is not a NvItem");
        }

        /// <summary>
        /// Classifies purely by id: 20000 and above returns true, 19999 and below returns false.
        /// </summary>
        public bool IsEFSNV()
        {
            if (this.id >= 20000)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sums only members with native integer types, each as element width times sizeOf;
        /// custom-typed members add nothing and the dictionary argument is not read. Example: int8
        /// sizeOf 4 plus uint32 sizeOf 2 gives 4 + 8 = 12.
        /// </summary>
        public int GetVariantMarkerOffset(ref DataType[] dictionary)
        {
            int sizeInBytes = 0;
            for (int ii=0; ii<Member.Length; ii++)
            {
                if (Member[ii].type == "uint8" || Member[ii].type == "int8")
                {
                    sizeInBytes += Member[ii].sizeOf; 
                }
                if (Member[ii].type == "uint16" || Member[ii].type == "int16")
                {
                    sizeInBytes += Member[ii].sizeOf * 2;
                }
                if (Member[ii].type == "uint32" || Member[ii].type == "int32")
                {
                    sizeInBytes += (Member[ii].sizeOf * 4);
                }
                if (Member[ii].type == "uint64" || Member[ii].type == "int64")
                {
                    sizeInBytes += (Member[ii].sizeOf * 8);
                }
            }
            return sizeInBytes;
        }
        
        

        
        /// <summary>
        /// True when every member has one of the eight native integer types; stops at the first
        /// other type. An empty Member array gives true.
        /// </summary>
        public bool IsAllDataTypeNative()
        {
            bool isNative = true;
            for (int ii=0; ii<Member.Length; ii++)
            {
                if (this.Member[ii].type != "uint8" &&
                    this.Member[ii].type != "uint16" &&
                    this.Member[ii].type != "uint32" &&
                    this.Member[ii].type != "uint64" &&
                    this.Member[ii].type != "int8" &&
                    this.Member[ii].type != "int16" &&
                    this.Member[ii].type != "int32" &&
                    this.Member[ii].type != "int64")
                {
                    isNative = false; break;
                }
            }
            return isNative;
        }
    }
    /// <summary>
    /// One field of a definition; type is either a native integer name or the name of a DataType,
    /// and sizeOf is an element count, not bytes.
    /// </summary>
    public class Member
    {
        [XmlAttribute()]
        public string type;
        [XmlAttribute()]
        public string name;
        [XmlAttribute()]
        public int sizeOf;

        /// <summary>
        /// True only for the eight exact lowercase names int8 to uint64; comparison is
        /// case-sensitive.
        /// </summary>
        public bool IsNative()
        {
            if (this.type == "int8" || this.type == "int16" ||
               this.type == "int32" || this.type == "int64" ||
               this.type == "uint8" || this.type == "uint16" ||
               this.type == "uint32" || this.type == "uint64")
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// Named composite type whose layout is its Member list; typeid is the numeric key used by
    /// NvDefinition lookups.
    /// </summary>
    public class DataType
    {
        [XmlAttribute()]
        public string name;
        [XmlElement()]
        public Member[] Member;
        [XmlAttribute()]
        public int typeid;
        
        /// <summary>
        /// Native members add width times sizeOf, e.g. uint16 sizeOf 3 plus uint32 sizeOf 1 gives 6
        /// + 4 = 10. A custom member adds the full size of every dictionary entry with that name,
        /// once each, whatever its sizeOf. An unknown type name adds 0.
        /// </summary>
        public int GetDataTypeSize(ref DataType[] dictionary)
        {
            int sizeInBytes = 0;
            for (int ii=0; ii<Member.Length; ii++)
            {
                if (Member[ii].type == "uint8" || Member[ii].type == "int8")
                {
                    sizeInBytes += Member[ii].sizeOf; ;
                }
                if (Member[ii].type == "uint16" || Member[ii].type == "int16")
                {
                    sizeInBytes += (Member[ii].sizeOf * 2);
                }
                if (Member[ii].type == "uint32" || Member[ii].type == "int32")
                {
                    sizeInBytes += (Member[ii].sizeOf * 4);
                }
                if (Member[ii].type == "uint64" || Member[ii].type == "int64")
                {
                    sizeInBytes += (Member[ii].sizeOf * 8);
                }
                if (!Member[ii].IsNative())
                {
                    for (int kk=0; kk <dictionary.Length; kk++)
                    {
                        if (dictionary[kk].name == Member[ii].type)
                        {
                            sizeInBytes += dictionary[kk].GetDataTypeSize(ref dictionary);
                        }
                    }
                }
            }
            return sizeInBytes;
        }
    }

    /// <summary>
    /// Settings for the diff; the initializers are the defaults, and they stay in place for any
    /// element missing from the XML because XmlSerializer runs the constructor first.
    /// </summary>
    [XmlRoot("QCNDiffV2Setting", Namespace = "", IsNullable = false)]
    public class QCNDiffV2Setting
    {
        /// <summary>
        /// Default definition path is relative to the application's startup directory.
        /// </summary>
        [XmlElement()]
        public string NvDef=Application.StartupPath + "\\..\\Databases\\NVFiles\\NvDefinition.xml";
        [XmlElement()]
        public string QCN1 = "c:\\QCN1.qcn";
        [XmlElement()]
        public string QCN2 = "c:\\QCN2.qcn";
        [XmlElement()]
        public string OutputDirectory = "c:\\temp";
        [XmlElement()]
        public string DiffToolPath = "c:\\windiff\\windiff.exe";
        [XmlElement()]
        public string DiffToolArgument = "%1 %2";
        [XmlElement()]
        public string RFNV_ID_list="";
        [XmlElement()]
        public string Search_Token = "BC0,CDMA";
    }

    /// <summary>
    /// NV values as read from a source document; each item's value is the element's text content.
    /// </summary>
    [XmlRoot("NvSource",Namespace = "",	IsNullable = false)]
    public class NvSource
    {
        [XmlElement()]
        public NvItem2[] NvItem;
        [XmlElement()]
        public NvEfsItem2[] NvEfsItem;
    }
    /// <summary>
    /// One NV value; index and subscriptionid distinguish several entries that share the same id.
    /// </summary>
    public class NvItem2
    {
        [XmlAttribute()]
        public int id;
        [XmlAttribute()]
        public string name;
        [XmlAttribute()]
        public int index;
        [XmlAttribute()]
        public int subscriptionid;
        [XmlText()]
        public string data;
    }
    /// <summary>
    /// EFS value keyed by its full path, with the element text as data.
    /// </summary>
    public class NvEfsItem2
    {
        [XmlAttribute()]
        public string fullpathname;
        [XmlText()]
        public string data;
    }

    /// <summary>
    /// Result of comparing two QCN files: the input paths and their definition sources, a timestamp
    /// string, and one entry per NV or EFS item seen.
    /// </summary>
    [XmlRoot("DiffResult", IsNullable = false)]
    public class DiffResult
    {
        [XmlElement()]
        public string QCN1Path;
        [XmlElement()]
        public string QCN2Path;
        [XmlElement()]
        public string timestamp;
        [XmlElement()]
        public string QCN1DefSrcPath;
        [XmlElement()]
        public string QCN2DefSrcPath;
        [XmlElement()]
        public NvItemPresent[] NvItem;
        [XmlElement()]
        public EfsItemPresent[] EfsNvItem;
    }

    /// <summary>
    /// Per-item comparison; inQCN1 and inQCN2 record where the item was found, and the two value
    /// strings hold what each file contained.
    /// </summary>
    public class NvItemPresent
    {
        [XmlAttribute()]
        public int id;
        [XmlAttribute()]
        public string name;
        [XmlAttribute()]
        public int index;
        [XmlAttribute()]
        public int subscriptionid;
        [XmlAttribute()]
        public bool inQCN1;
        [XmlAttribute()]
        public bool inQCN2;
        [XmlAttribute()]
        public bool sameValue;
        [XmlElement()]
        public string valueInQCN1;
        [XmlElement()]
        public string valueInQCN2;
    }
    /// <summary>
    /// Same comparison record as NvItemPresent, keyed by EFS path instead of id.
    /// </summary>
    public class EfsItemPresent
    {
        [XmlAttribute()]
        public string fullpathname;
        [XmlAttribute()]
        public bool inQCN1;
        [XmlAttribute()]
        public bool inQCN2;
        [XmlAttribute()]
        public bool sameValue;
        [XmlElement()]
        public string valueInQCN1;
        [XmlElement()]
        public string valueInQCN2;
    }

    /// <summary>
    /// Root for NV data whose members carry values, possibly with nested structures.
    /// </summary>
    [XmlRoot("NvData", Namespace="", IsNullable=false)]
    public class NvData
    {
        [XmlElement()]
        public NvItemData[] NvItemData;
    }
    public class NvItemData
    {
        [XmlAttribute()]
        public int id;
        [XmlAttribute()]
        public string name;
        [XmlAttribute()]
        public bool compressed;
        [XmlAttribute()]
        public bool variableSize;
        
        [XmlAttribute()]
        public int index;   //this attribute is only for reading from QCN to allow targetting for NV with multiple NVItem
        [XmlAttribute()]
        public int subscriptionid; //this attribute is only for reading from QCN to allow targetting for NV with multiple subscription
        [XmlElement()]
        public Member2[] Member;

        /// <summary>
        /// Appends one uint16 member named DataType_Header at the end of the current list. Member
        /// must already be non-null, since its Length is read first.
        /// </summary>
        public void AddDataTypeHeader()
        {
            Member2 mem = new Member2();
            mem.name = "DataType_Header";
            mem.sizeOf = 1;
            mem.type = "uint16";
            Array.Resize(ref Member, Member.Length + 1);
            Member[Member.Length-1] = mem;
        }
        /// <summary>
        /// Appends the given member at the end. As with the header, Member must be non-null. The
        /// ref only avoids a copy of the reference; mem itself is not changed.
        /// </summary>
        public void AddCustomType(ref Member2 mem)
        {
            Array.Resize(ref Member, Member.Length + 1);
            Member[Member.Length - 1] = mem;
        }
    }
    /// <summary>
    /// Member carrying a value: data is the element text, and Struct holds nested layouts for
    /// composite members.
    /// </summary>
    public class Member2
    {
        [XmlAttribute()]
        public string name;
        [XmlAttribute()]
        public int sizeOf;
        [XmlAttribute()]
        public string type;
        [XmlElement()]
        public DataType2[] Struct;
        [XmlText()]
        public string data;

        /// <summary>
        /// True only for the eight exact lowercase native integer names.
        /// </summary>
        public bool IsNative()
        {
            if (this.type == "uint8" || this.type == "uint16" || 
                this.type == "uint32" || this.type == "uint64" ||
                this.type == "int8" || this.type == "int16" || 
                this.type == "int32" || this.type == "int64")
                return true;
            else
                return false;
        }
        /// <summary>
        /// Width in bytes of one element: 1, 2, 4 or 8; sizeOf is not applied, and any non-native
        /// type gives 0.
        /// </summary>
        public int GetDataSize()
        {
            int numBytes = 0;
            if (this.type == "uint8" || this.type == "int8")
            {
                numBytes = 1;
            }
            if (this.type == "uint16" || this.type == "int16")
            {
                numBytes = 2;
            }
            if (this.type == "uint32" || this.type == "int32")
            {
                numBytes = 4;
            }
            if (this.type == "uint64" || this.type == "int64")
            {
                numBytes = 8;
            }
            return numBytes;   
        }
    }
    /// <summary>
    /// Recursive layout node: it can nest further DataType2 nodes as well as hold members.
    /// </summary>
    public class DataType2
    {
        [XmlElement()]
        public DataType2[] DataType;
        [XmlElement()]
        public Member2[] Member;
    }

    /// <summary>
    /// Runs one external program and relays its output lines to a pageNvToolAction. Run blocks
    /// until the output ends, so it is meant to be called off the UI thread.
    /// </summary>
    public class NvToolProcess
    {
        pageNvToolAction m_Page = null;
        string m_FileName="";
        string m_Argument = "";
        bool m_ShowDOS;
        /// <summary>
        /// Public so a caller can reach the running process, for example to wait on it or stop it.
        /// </summary>
        public Process m_p;

        public NvToolProcess(pageNvToolAction page, string fileName, string argument, bool bShowDOSwindow)
        {
            this.m_Page = page;
            this.m_FileName = fileName;
            this.m_Argument = argument;
            this.m_ShowDOS = bShowDOSwindow;

        }
        /// <summary>
        /// Output is read line by line and passed to the page on its UI thread through Invoke. The
        /// loop runs until the process closes its output.
        /// </summary>
        public void Run()
        {
            // Standard output must be redirected with UseShellExecute false, otherwise
            // StandardOutput cannot be read.
            m_p = new System.Diagnostics.Process();
            m_p.StartInfo.FileName = m_FileName;
            m_p.StartInfo.RedirectStandardOutput = true;
            m_p.StartInfo.UseShellExecute = false;
            m_p.StartInfo.Arguments = m_Argument;
            // The console window is hidden unless bShowDOSwindow was true.
            m_p.StartInfo.CreateNoWindow = !this.m_ShowDOS;
            m_p.Start();

            //
            // read the output from the external application and it to textbox
            //
            StreamReader stOut = m_p.StandardOutput;

            // EndOfStream blocks until more output arrives or the process closes the stream.
            while (!stOut.EndOfStream)
            {
                string strBuffer = stOut.ReadLine();
                // Yields briefly after each line so a fast stream of output does not flood the UI
                // thread.
                System.Threading.Thread.Sleep(1);

                // Invoke is synchronous, so reading resumes only after the page has handled the
                // line. The page's handle must exist and its m_DelegateAddString must be set
                // before Run starts.
                m_Page.Invoke(m_Page.m_DelegateAddString, new object[] { strBuffer });
            }
        }
    }
    /// <summary>
    /// Page that collects definition files, two QCN files and an HTML output path, then runs the
    /// diff tool.
    /// </summary>
    public class pageDiffQcns : genericTestApi
    {
        private TextBox txtNVDefFiles;
        private Label label1;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private Label label5;
        private Label label6;
        private SaveFileDialog saveFileDialog1;
        private Button bnExecute;
        private TextBox txtCmdLine;
        private Button bnViewNVDefs;
        private Label label8;
        private TextBox txtQCN1;
        private Button bnNVDef;
        private TextBox txtQCN2;
        private TextBox txtHTML;
        private Button bnQCN1;
        private Button bnQCN2;
        private Button bnHTML;
        private Label m_Support;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;


        /// <summary>
        /// Reads the NVDef value under HKEY_LOCAL_MACHINE. If the key is absent, or the value is
        /// missing so ToString throws, the text box gets the default definition path under the
        /// startup directory.
        /// </summary>
        public void LoadDefFileName()
        {
            const string key = @"Software\Talvavan\QRCT\NVTool2";


            try
            {
                RegistryKey regMachine = Registry.LocalMachine;
                RegistryKey myKey = regMachine.OpenSubKey(key);

                if (myKey != null)
                {
                    txtNVDefFiles.Text = myKey.GetValue("NVDef").ToString();
                }
                else
                {
                    txtNVDefFiles.Text = Path.GetFullPath(Application.StartupPath + "\\..\\databases\\nvfiles\\nvdefinition.xml");
                }
            }
            catch (Exception proex)
            {
                txtNVDefFiles.Text = Path.GetFullPath(Application.StartupPath + "\\..\\databases\\nvfiles\\nvdefinition.xml");
            }
        }
        /// <summary>
        /// Writes the current definition path back under HKEY_LOCAL_MACHINE, creating the key when
        /// absent. Any exception is caught and discarded, so closing the page never fails on it.
        /// </summary>
        public void SaveDefFileName()
        {
            const string key = @"Software\Talvavan\QRCT\NVTool2";
            try
            {
                RegistryKey regMachine = Registry.LocalMachine;
                RegistryKey myKey = regMachine.OpenSubKey(key, true);
                if (myKey != null)
                {
                    myKey.SetValue("NVDef", txtNVDefFiles.Text);
                }
                else
                {
                    //	create new key
                    myKey = regMachine.CreateSubKey(key);
                    // CreateSubKey already returns a writable key. The value is then set on the
                    // key it returned.
                    myKey.OpenSubKey(key, true);
                    //	set values
                    myKey.SetValue("NVDef", txtNVDefFiles.Text);

                }

            }
            catch (Exception exp)
            {

            }
        }

        /// <summary>
        /// InitializeComponent must run before LoadDefFileName, which writes into txtNVDefFiles.
        /// </summary>
        public pageDiffQcns()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            testApiTitle = "Diff QCNs";

            this.LoadDefFileName();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The path is saved before components are disposed, while the text box still holds the
            // user's entry.
            SaveDefFileName();
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtNVDefFiles = new TextBox();
            this.label1 = new Label();
            this.txtQCN1 = new TextBox();
            this.label2 = new Label();
            this.bnNVDef = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.txtQCN2 = new TextBox();
            this.label5 = new Label();
            this.txtHTML = new TextBox();
            this.label6 = new Label();
            this.bnQCN1 = new Button();
            this.bnQCN2 = new Button();
            this.bnHTML = new Button();
            this.bnViewNVDefs = new Button();
            this.txtCmdLine = new TextBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.bnExecute = new Button();
            this.label8 = new Label();
            this.m_Support = new Label();
            this.SuspendLayout();
            // 
            // txtNVDefFiles
            // 
            this.txtNVDefFiles.Location = new System.Drawing.Point(176, 40);
            this.txtNVDefFiles.Name = "txtNVDefFiles";
            this.txtNVDefFiles.Size = new Size(328, 20);
            this.txtNVDefFiles.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 48);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "NV Definition File(s)";
            // 
            // txtQCN1
            // 
            this.txtQCN1.Location = new System.Drawing.Point(176, 80);
            this.txtQCN1.Name = "txtQCN1";
            this.txtQCN1.Size = new Size(328, 20);
            this.txtQCN1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 88);
            this.label2.Name = "label2";
            this.label2.Size = new Size(112, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "1st QCN file";
            // 
            // bnNVDef
            // 
            this.bnNVDef.Location = new System.Drawing.Point(520, 40);
            this.bnNVDef.Name = "bnNVDef";
            this.bnNVDef.Size = new Size(40, 23);
            this.bnNVDef.TabIndex = 2;
            this.bnNVDef.Text = "...";
            this.bnNVDef.Click += new System.EventHandler(this.bnNVDef_Click);
            // 
            // txtQCN2
            // 
            this.txtQCN2.Location = new System.Drawing.Point(176, 120);
            this.txtQCN2.Name = "txtQCN2";
            this.txtQCN2.Size = new Size(328, 20);
            this.txtQCN2.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(32, 120);
            this.label5.Name = "label5";
            this.label5.Size = new Size(112, 16);
            this.label5.TabIndex = 7;
            this.label5.Text = "2nd QCN file";
            // 
            // txtHTML
            // 
            this.txtHTML.Location = new System.Drawing.Point(176, 160);
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.Size = new Size(328, 20);
            this.txtHTML.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(32, 160);
            this.label6.Name = "label6";
            this.label6.Size = new Size(112, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "HTML Output";
            // 
            // bnQCN1
            // 
            this.bnQCN1.Location = new System.Drawing.Point(520, 80);
            this.bnQCN1.Name = "bnQCN1";
            this.bnQCN1.Size = new Size(40, 23);
            this.bnQCN1.TabIndex = 6;
            this.bnQCN1.Text = "...";
            this.bnQCN1.Click += new System.EventHandler(this.bnQCN1_Click);
            // 
            // bnQCN2
            // 
            this.bnQCN2.Location = new System.Drawing.Point(520, 120);
            this.bnQCN2.Name = "bnQCN2";
            this.bnQCN2.Size = new Size(40, 23);
            this.bnQCN2.TabIndex = 9;
            this.bnQCN2.Text = "...";
            this.bnQCN2.Click += new System.EventHandler(this.bnQCN2_Click);
            // 
            // bnHTML
            // 
            this.bnHTML.Location = new System.Drawing.Point(520, 160);
            this.bnHTML.Name = "bnHTML";
            this.bnHTML.Size = new Size(40, 23);
            this.bnHTML.TabIndex = 12;
            this.bnHTML.Text = "...";
            this.bnHTML.Click += new System.EventHandler(this.bnHTML_Click);
            // 
            // bnViewNVDefs
            // 
            this.bnViewNVDefs.Location = new System.Drawing.Point(576, 40);
            this.bnViewNVDefs.Name = "bnViewNVDefs";
            this.bnViewNVDefs.Size = new Size(56, 23);
            this.bnViewNVDefs.TabIndex = 3;
            this.bnViewNVDefs.Text = "View";
            this.bnViewNVDefs.Click += new System.EventHandler(this.button6_Click);
            // 
            // txtCmdLine
            // 
            this.txtCmdLine.Location = new System.Drawing.Point(24, 232);
            this.txtCmdLine.Multiline = true;
            this.txtCmdLine.Name = "txtCmdLine";
            this.txtCmdLine.ReadOnly = true;
            this.txtCmdLine.Size = new Size(544, 96);
            this.txtCmdLine.TabIndex = 14;
            // 
            // bnExecute
            // 
            this.bnExecute.Location = new System.Drawing.Point(592, 232);
            this.bnExecute.Name = "bnExecute";
            this.bnExecute.Size = new Size(72, 88);
            this.bnExecute.TabIndex = 15;
            this.bnExecute.Text = "Diff";
            this.bnExecute.Click += new System.EventHandler(this.bnExecute_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 208);
            this.label8.Name = "label8";
            this.label8.Size = new Size(160, 23);
            this.label8.TabIndex = 13;
            this.label8.Text = "QMSL_NVTool Command Line";
            // 
            // m_Support
            // 
            this.m_Support.AutoSize = true;
            this.m_Support.ForeColor = Color.Red;
            this.m_Support.Location = new Point(32, 12);
            this.m_Support.Name = "m_Support";
            this.m_Support.Size = new Size(269, 13);
            this.m_Support.TabIndex = 16;
            this.m_Support.Text = "This page is deprecated. Please use Diff QCNs V2 tab !";
            // 
            // pageDiffQcns
            // 
            this.Controls.Add(this.m_Support);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.bnExecute);
            this.Controls.Add(this.txtCmdLine);
            this.Controls.Add(this.bnViewNVDefs);
            this.Controls.Add(this.bnHTML);
            this.Controls.Add(this.bnQCN2);
            this.Controls.Add(this.bnQCN1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtHTML);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtQCN2);
            this.Controls.Add(this.bnNVDef);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtQCN1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNVDefFiles);
            this.Name = "pageDiffQcns";
            this.Size = new Size(744, 450);
            this.Load += new System.EventHandler(this.NVTool2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void NVTool2_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// OpenFileName leaves the string unchanged on cancel, so the text box keeps its previous
        /// value.
        /// </summary>
        private void bnNVDef_Click(object sender, System.EventArgs e)
        {
            string fileName = txtNVDefFiles.Text;
            OpenFileName(ref fileName, "NV Definition Files(*.xml)|*.xml");
            txtNVDefFiles.Text = fileName;
        }
        /// <summary>
        /// fileName changes only when the dialog returns OK; callers that start from an empty
        /// string can test its length to detect a cancel.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {

            openFileDialog1.Filter = filter;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string myok = openFileDialog1.FileName;
                fileName = myok;
            }
        }
        private void SaveFile(ref string fileName, string filter)
        {
            saveFileDialog1.Filter = filter;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string myok = saveFileDialog1.FileName;
                fileName = myok;
            }

        }

        private void bnQCN1_Click(object sender, System.EventArgs e)
        {
            string fileName = txtQCN1.Text;
            OpenFileName(ref fileName, "1st QCN Files(*.qcn)|*.qcn");
            txtQCN1.Text = fileName;
        }

        private void bnQCN2_Click(object sender, System.EventArgs e)
        {
            string fileName = txtQCN2.Text;
            OpenFileName(ref fileName, "2nd QCN Files(*.qcn)|*.qcn");
            txtQCN2.Text = fileName;
        
        }

        private void bnHTML_Click(object sender, System.EventArgs e)
        {
            string fileName = txtHTML.Text;
            SaveFile(ref fileName, "QCN Diff output (*.html)|*.html");
            txtHTML.Text = fileName;
        }

        /// <summary>
        /// Builds the tool's arguments from the text boxes. With definitions a.xml;b.xml, QCNs
        /// x.qcn and y.qcn and output out.html the result is -diffqcns -def="a.xml" -def="b.xml"
        /// -qcn="x.qcn" -qcn="y.qcn" -diffout="out.html".
        /// </summary>
        private void bnExecute_Click(object sender, System.EventArgs e)
        {
            string sArgument = "";

            sArgument = "-diffqcns";

            if (this.txtNVDefFiles.Text.Length >= 0)
            {
                // Each non-empty entry separated by semicolons becomes its own -def argument.
                // Embedded quotes are stripped before the path is wrapped in quotes.
                string[] names = this.txtNVDefFiles.Text.Split(';');
                for (int ii=0; ii<names.Length; ii++)
                {
                    if(names[ii].Length > 0)
                    {
                        string temp = " -def=\"";
                        temp += names[ii].Replace("\"", "");
                        temp += "\"";
                        sArgument += temp;
                    }
                }
            }
            if (this.txtQCN1.Text.Length > 0)
            {
                string[] names = this.txtQCN1.Text.Split(';');
                // Only the first semicolon-separated entry is used. Split always returns at least
                // one element, so names[0] exists, but a box starting with a semicolon contributes
                // nothing.
                for(int ii=0; ii<1; ii++)
                {
                    if(names[ii].Length > 0)
                    {
                        string temp = " -qcn=\"";
                        temp += names[ii].Replace("\"", "");
                        temp += "\"";
                        sArgument += temp;
                    }
                }
            }
            else
            {
                MessageBox.Show("1st QCN file path missing!");
                return;
            }
            // Same handling as the first QCN; an empty box stops the diff before anything runs.
            if (this.txtQCN2.Text.Length > 0)
            {
                string[] names = this.txtQCN2.Text.Split(';');
                for (int ii = 0; ii < 1; ii++)
                {
                    if (names[ii].Length > 0)
                    {
                        string temp = " -qcn=\"";
                        temp += names[ii].Replace("\"", "");
                        temp += "\"";
                        sArgument += temp;
                    }
                }
            }
            else
            {
                MessageBox.Show("2nd QCN file path missing!");
                return;
            }
            // The -diffout argument is added even when the box is empty, giving -diffout="".
            if (this.txtHTML.Text.Length >= 0)
            {
                sArgument += " -diffout=\"";
                sArgument += this.txtHTML.Text.Replace("\"", "");
                sArgument += "\"";
            }

          
            // The tool is looked for in the application's startup directory first.
            string nvToolPath = Application.StartupPath + "\\qmsl_nvtool_msvc10r.exe";


            Process pProcess = new Process();
            pProcess.StartInfo.FileName = nvToolPath;
            pProcess.StartInfo.RedirectStandardOutput = true;
            pProcess.StartInfo.UseShellExecute = false;
            pProcess.StartInfo.Arguments = sArgument;

            // If the tool is not beside the executable the user is asked to pick it; cancelling
            // the dialog abandons the diff.
            if (!File.Exists(pProcess.StartInfo.FileName))
            {
                MessageBox.Show(pProcess.StartInfo.FileName + " doesn't exist.  Please provide the path");


                string fileName = "";
                OpenFileName(ref fileName, "NVTool Exe(*.exe)|*.exe");
                if (fileName.Length == 0)
                    return;

                pProcess.StartInfo.FileName = fileName;
            }
            // The final command line is shown before the tool starts, so it stays visible even if
            // the run fails.
            this.txtCmdLine.Text = pProcess.StartInfo.FileName + " " + pProcess.StartInfo.Arguments;
            pProcess.Start();
            // Reading all output before WaitForExit keeps the child from blocking on a full output
            // pipe; the output itself is discarded.
            pProcess.StandardOutput.ReadToEnd();
            pProcess.WaitForExit();
            Process pProcess2 = new Process();
            // The output is opened only if the file exists after the tool exits, so a run that
            // wrote nothing opens nothing.
            if (File.Exists(this.txtHTML.Text))
            {
                pProcess2.StartInfo.FileName = this.txtHTML.Text;
                pProcess2.Start();
            }
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtNVDefFiles.Text);
        }

        private void bnViewReadFilters_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtQCN2.Text);
        }

        private void bnViewQCNs_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtQCN1.Text);
        }
        /// <summary>
        /// Starts each non-empty semicolon-separated entry as its own process by file name, so each
        /// file opens in whatever the system runs for it.
        /// </summary>
        private void ViewFiles(string fileNames)
        {
            string fullFileName = fileNames;
            string[] fileName = fullFileName.Split(';');
            for (int ii=0; ii<fileName.Length; ii++)
            {
                if(fileName[ii].Length >0)
                {
                    Process process = new Process();
                    process.StartInfo.FileName = fileName[ii];
                    process.Start();
                }
            }
        }
        /// <summary>
        /// Opens each non-empty semicolon-separated entry in its own notepad.exe process.
        /// </summary>
        private void EditFiles(string fileNames)
        {
            string fullFileName = fileNames;
            string[] fileName = fullFileName.Split(';');
            for (int ii = 0; ii < fileName.Length; ii++)
            {
                if (fileName[ii].Length > 0)
                {
                    Process process = new Process();
                    process.StartInfo.FileName = "notepad.exe";
                    process.StartInfo.Arguments = fileName[ii];
                    process.Start();
                }
            }

        }

        private void bnEditNVDefs_Click(object sender, System.EventArgs e)
        {
            EditFiles(this.txtNVDefFiles.Text);
        }
        private enum ActionEnum
        {
            SRC2QCN = 0, //src2qcn
            SRC2PH, //src2ph
            QCN2SRC, //qcn2src
            QCN2PH, //qcn2ph
            PH2SRC, //ph2src
            PH2QCN, //ph2qcn
            UNKNOWN //unknown
        };
    }
}
