/*
 * A plugin user control that registers the currently open test tree, optionally against a SQL
 * Server database whose server and name come from a saved configuration. The host drives it
 * through MenuMessages. "Open" reads server and database from the tree's RootProperties element.
 * "RegisterTree", plain or with semicolon-separated parameters for automation, runs
 * StartRegistration, which checks the access level, tests the connection and hands the tree to a
 * ProgressDialog. On success the returned tree XML is written back to the file and a timestamped
 * copy is kept in a per-machine folder, and each outcome is reported to the host as an event. The
 * configuration is a static ConfigSerial shared by every instance in the process.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using RALNOZA.Tools;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using System.Collections.Generic;
using System.Data.SqlClient;
using QsprMiscShared.Utilities;

namespace RALNOZA.TreeRegistration
{
    /// <summary>
    /// Host-facing plugin: the host reads Caption, XmlTreeName, ToolbarItems and ToolImages, sends
    /// commands through MenuMessages, and receives progress through OnTTDPluginHandler events.
    /// </summary>
    public class Registration : RALNOZA.QTMInterface.TTDPlugIn
    {
        #region Constants

        /// <summary>
        /// Credentials used in every connection string built in this class and passed to the
        /// DatabaseOptions dialog.
        /// </summary>
        public const string USER_NAME = "QSPRAppUser";
        public const string PASSWORD = "<password>";

        /// <summary>
        /// These two values are only compared in SendStatus, where they choose the event key and
        /// message sent to the host.
        /// </summary>
        private const string SUCCESS = "Success";
        private const string FAILURE = "Failure";

        /// <summary>
        /// Element names matched against the direct children of the RootProperties element in
        /// LoadCurrentConfig.
        /// </summary>
        private const string TREE_ID = "NodeRID";
        private const string SERVER = "Server";
        private const string DATABASE = "Database";
        private const string ROOT_PROPERTIES = "RootProperties";

        #endregion

        /// <summary>
        /// Connection string rebuilt by LoadConfig, btnChangeDatabaseSetup_Click and
        /// LoadCurrentConfig; StartRegistration builds its own connection from currentConfig
        /// instead of using this one.
        /// </summary>
        private SqlConnection sqlConnection;

        private Label ultraLabel2;
        private Label ultraLabel3;
        private Button btnChangeDatabaseSetup;
        private Button btnRegisterTree;
        private ImageList imageListToolbar;
        private Panel panelMain;
        private Label ultraLabel1;
        private Label ultraLabel4;
        private TextBox txtComment;
        private TextBox txtCreatedBy;
        private TextBox txtDatabaseNameReadOnly;
        private TextBox txtServerReadOnly;
        private IContainer components;
        /// <summary>
        /// Static, so all Registration instances and the CurrentConfig property see one object; the
        /// constructor's LoadConfig replaces it with the saved configuration.
        /// </summary>
        private static ConfigSerial currentConfig = new ConfigSerial();
        private CheckBox chkNoDatabase;
        /// <summary>
        /// Backing field for XmlTreeName; empty until the host sets it, and it is both the source
        /// and the destination of the tree file.
        /// </summary>
        private string XMLTreeFileName = "";
        private ProgressDialog pDialog = new ProgressDialog();
        /// <summary>
        /// True only while a parameterised "RegisterTree;..." command runs; it suppresses message
        /// boxes and the modal progress dialog, and MenuMessages resets it on both exit paths.
        /// </summary>
        private bool automationMode = false;
        /// <summary>
        /// Folder for the timestamped tree copies made by SaveTree; stays empty if Init fails
        /// before assigning it.
        /// </summary>
        string treeDirectoryName = "";

        public Registration()
		{
            // InitializeComponent must come first because LoadConfig writes into the text boxes
            // and sqlConnection it creates.
            InitializeComponent();
            LoadConfig();
            Init();

            // The handler toggles the editing controls whenever the global access level changes;
            // until the first change the controls keep their designer state.
            QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);
		}

        private void Init()
        {
            try
            {
                // The folder is the log directory plus the machine name under the executable's
                // folder, e.g. exe in C:\App, logDirectory "Logs", computer "PC1" gives
                // C:\App\Logs\PC1. Any error is swallowed.
                treeDirectoryName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                        Path.Combine(GlobalInformation.RunTimeConfig.logDirectory, SystemInformation.ComputerName));
                Directory.CreateDirectory(treeDirectoryName);
            }
            catch
            {
            }
        }

        private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                // Engineer enables the buttons and text fields, Operator and Technician disable
                // them, and any other level leaves them as they are.
                switch (e.UserAccessLevel)
                {
                    case AccessLevel.Engineer:

                        btnChangeDatabaseSetup.Enabled = true;
                        btnRegisterTree.Enabled = true;

                        txtCreatedBy.Enabled = true;
                        txtComment.Enabled = true;
                        break;

                    case AccessLevel.Operator:
                    case AccessLevel.Technician:

                        btnChangeDatabaseSetup.Enabled = false;
                        btnRegisterTree.Enabled = false;

                        txtCreatedBy.Enabled = false;
                        txtComment.Enabled = false;
                        break;
                }
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Registration));
            this.ultraLabel3 = new System.Windows.Forms.Label();
            this.btnChangeDatabaseSetup = new System.Windows.Forms.Button();
            this.btnRegisterTree = new System.Windows.Forms.Button();
            this.ultraLabel2 = new System.Windows.Forms.Label();
            this.sqlConnection = new System.Data.SqlClient.SqlConnection();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.chkNoDatabase = new System.Windows.Forms.CheckBox();
            this.txtServerReadOnly = new System.Windows.Forms.TextBox();
            this.txtDatabaseNameReadOnly = new System.Windows.Forms.TextBox();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.ultraLabel4 = new System.Windows.Forms.Label();
            this.ultraLabel1 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ultraLabel3.Location = new System.Drawing.Point(16, 8);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel3.TabIndex = 46;
            this.ultraLabel3.Text = "Database Server";
            // 
            // btnChangeDatabaseSetup
            // 
            this.btnChangeDatabaseSetup.Location = new System.Drawing.Point(32, 232);
            this.btnChangeDatabaseSetup.Name = "btnChangeDatabaseSetup";
            this.btnChangeDatabaseSetup.Size = new System.Drawing.Size(106, 24);
            this.btnChangeDatabaseSetup.TabIndex = 3;
            this.btnChangeDatabaseSetup.Text = "Database Options";
            this.btnChangeDatabaseSetup.UseVisualStyleBackColor = true;
            this.btnChangeDatabaseSetup.Click += new System.EventHandler(this.btnChangeDatabaseSetup_Click);
            // 
            // btnRegisterTree
            // 
            this.btnRegisterTree.Location = new System.Drawing.Point(238, 233);
            this.btnRegisterTree.Name = "btnRegisterTree";
            this.btnRegisterTree.Size = new System.Drawing.Size(106, 23);
            this.btnRegisterTree.TabIndex = 2;
            this.btnRegisterTree.Text = "Register Tree";
            this.btnRegisterTree.UseVisualStyleBackColor = true;
            this.btnRegisterTree.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ultraLabel2.Location = new System.Drawing.Point(16, 48);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel2.TabIndex = 50;
            this.ultraLabel2.Text = "Database Name";
            // 
            // sqlConnection
            // 
            this.sqlConnection.ConnectionString = "workstation id=dbhost.example;packet size=4096;user id=LogDB_QTM;data source=dbhost.example;pers" +
                "ist security info=True;initial catalog=LogDB_QTM;password=<password>";
            this.sqlConnection.FireInfoMessageEventOnUserErrors = false;
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListToolbar.Images.SetKeyName(0, "DB2.bmp");
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.chkNoDatabase);
            this.panelMain.Controls.Add(this.txtServerReadOnly);
            this.panelMain.Controls.Add(this.btnRegisterTree);
            this.panelMain.Controls.Add(this.txtDatabaseNameReadOnly);
            this.panelMain.Controls.Add(this.txtCreatedBy);
            this.panelMain.Controls.Add(this.txtComment);
            this.panelMain.Controls.Add(this.ultraLabel4);
            this.panelMain.Controls.Add(this.ultraLabel1);
            this.panelMain.Controls.Add(this.ultraLabel3);
            this.panelMain.Controls.Add(this.btnChangeDatabaseSetup);
            this.panelMain.Controls.Add(this.ultraLabel2);
            this.panelMain.Location = new System.Drawing.Point(5, 5);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(368, 296);
            this.panelMain.TabIndex = 55;
            // 
            // chkNoDatabase
            // 
            this.chkNoDatabase.AutoSize = true;
            this.chkNoDatabase.Location = new System.Drawing.Point(36, 276);
            this.chkNoDatabase.Name = "chkNoDatabase";
            this.chkNoDatabase.Size = new System.Drawing.Size(151, 17);
            this.chkNoDatabase.TabIndex = 58;
            this.chkNoDatabase.Text = "Register without Database";
            this.chkNoDatabase.UseVisualStyleBackColor = true;
            this.chkNoDatabase.CheckedChanged += new System.EventHandler(this.chkNoDatabase_CheckedChanged);
            // 
            // txtServerReadOnly
            // 
            this.txtServerReadOnly.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtServerReadOnly.Location = new System.Drawing.Point(32, 24);
            this.txtServerReadOnly.Name = "txtServerReadOnly";
            this.txtServerReadOnly.ReadOnly = true;
            this.txtServerReadOnly.Size = new System.Drawing.Size(312, 20);
            this.txtServerReadOnly.TabIndex = 4;
            // 
            // txtDatabaseNameReadOnly
            // 
            this.txtDatabaseNameReadOnly.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDatabaseNameReadOnly.Location = new System.Drawing.Point(32, 64);
            this.txtDatabaseNameReadOnly.Name = "txtDatabaseNameReadOnly";
            this.txtDatabaseNameReadOnly.ReadOnly = true;
            this.txtDatabaseNameReadOnly.Size = new System.Drawing.Size(312, 20);
            this.txtDatabaseNameReadOnly.TabIndex = 5;
            // 
            // txtCreatedBy
            // 
            this.txtCreatedBy.Location = new System.Drawing.Point(32, 104);
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.Size = new System.Drawing.Size(312, 20);
            this.txtCreatedBy.TabIndex = 0;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(32, 144);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(312, 80);
            this.txtComment.TabIndex = 1;
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ultraLabel4.Location = new System.Drawing.Point(16, 88);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel4.TabIndex = 57;
            this.ultraLabel4.Text = "Created by";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ultraLabel1.Location = new System.Drawing.Point(16, 128);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel1.TabIndex = 55;
            this.ultraLabel1.Text = "Comments";
            // 
            // Registration
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Name = "Registration";
            this.Size = new System.Drawing.Size(592, 307);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Only raises a "Registration Begin" message to the host for Engineers; it does not call
        /// StartRegistration itself. The "Register Test Tree" toolbar command is routed here
        /// through MenuMessages.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (QSecurity.UserAccessLevel == AccessLevel.Engineer)
            {
                // Plugin execution starts here. We use the event to that notifies the parent node of the state change
                TTDPluginEventArgs m_messageArgs = new TTDPluginEventArgs();
                m_messageArgs.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
                m_messageArgs.Key = "Registration Begin";
                m_messageArgs.Message = ("Registration will start");
                OnTTDPluginHandler(this, m_messageArgs);
            }
        }


        #region Config

        private void LoadConfig()
        {
            // Replaces the shared static configuration with the saved one, then mirrors it into
            // the read-only fields.
            currentConfig = ConfigSerial.LoadConfig();

            txtDatabaseNameReadOnly.Text = currentConfig.DatabaseName;
            txtServerReadOnly.Text = currentConfig.DatabaseServerName;
            txtCreatedBy.Text = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            

            // Example: server "SRV1" and database "QSPR" give data source and workstation id SRV1
            // and initial catalog QSPR, with the class credentials appended.
            sqlConnection.ConnectionString = "workstation id=" + txtServerReadOnly.Text.Trim() + ";packet size=4096;user id=" + USER_NAME + ";data source=" + txtServerReadOnly.Text.Trim() + ";persist security info=True;initial catalog=" + txtDatabaseNameReadOnly.Text.Trim() + ";password=" + PASSWORD;

        }

        /// <summary>
        /// Returns true when the connection opens, otherwise throws; callers rely on the exception,
        /// not the return value. It reads server and database from the text boxes, not from
        /// currentConfig.
        /// </summary>
        private bool TestConnection()
        {
            using (SqlConnection sqlConnection = new SqlConnection())
            {
                try 
                {
                    string serverName = txtServerReadOnly.Text.Trim();
                    string databaseName = txtDatabaseNameReadOnly.Text.Trim();
                    sqlConnection.ConnectionString = "workstation id=" + serverName + ";packet size=4096;user id=" + USER_NAME + ";data source=" + serverName + ";persist security info=True;initial catalog=" + databaseName + ";password=" + PASSWORD;

                    sqlConnection.Open();
                }
                catch (System.Exception e)
                {
                    if (sqlConnection != null) { sqlConnection.Close(); }
                    // Rethrown as a plain Exception carrying only the message, which
                    // StartRegistration's catch shows to the user.
                    throw new Exception(e.Message);
                }
                finally
                {
                    if (sqlConnection != null) { sqlConnection.Close(); }
                }
                return true;
            }
        }

        /// <summary>
        /// On OK the chosen server and database update the fields, the shared config and
        /// sqlConnection, and are saved; Cancel changes nothing. Errors are swallowed.
        /// </summary>
        private void btnChangeDatabaseSetup_Click(object sender, EventArgs e)
        {
            try
            {
                RALNOZA.Tools.DatabaseOptions dbOptions = new DatabaseOptions(USER_NAME, PASSWORD );
                dbOptions.ServerName = txtServerReadOnly.Text;
                dbOptions.DatabaseName = txtDatabaseNameReadOnly.Text;

                if (dbOptions.ShowDialog() == DialogResult.OK)
                {
                    txtServerReadOnly.Text = dbOptions.ServerName;
                    txtDatabaseNameReadOnly.Text = dbOptions.DatabaseName;

                    currentConfig.DatabaseName = dbOptions.DatabaseName;
                    currentConfig.DatabaseServerName = dbOptions.ServerName;

                    sqlConnection.ConnectionString = "workstation id=" + currentConfig.DatabaseServerName.Trim() + ";packet size=4096;user id=" + USER_NAME + ";data source=" + currentConfig.DatabaseServerName.Trim() + ";persist security info=True;initial catalog=" + currentConfig.DatabaseName.Trim() + ";password=" + PASSWORD;

                    ConfigSerial.SaveConfiguration(currentConfig);
                }
            }
            catch { }
        }
        #endregion


        // The name to show in the Plugin menu.

        public override string Caption
        {
            get
            {
                // Label shown for this plugin in the host's Plugin menu.
                return "Registration";
            }
        }


        // The name of the Xml Tree.

        public override string XmlTreeName
        {
            get
            {
                // Path of the tree file set by the host; LoadCurrentConfig, StartRegistration and
                // SaveTree all read it, and a ".cxtt" ending switches them to the compressed-file
                // path.
                return XMLTreeFileName;
            }
            set
            {
                XMLTreeFileName = value;
            }
        }
        /// <summary>
        /// Saves the shared configuration on "Exit", but only for Engineers; errors are ignored.
        /// </summary>
        private void Closing()
        {
            try
            {
                if (QSecurity.UserAccessLevel == AccessLevel.Engineer)
                {
                    ConfigSerial.SaveConfiguration(currentConfig);
                }
            }
            catch { }
        }
        
       

        /// <summary>
        /// Returns true for every command, known or unknown, unless an exception escapes, in which
        /// case it returns false. "Save" is accepted but does nothing.
        /// </summary>
        public override bool MenuMessages(string MenuMessage)
        {
            try
            {
                switch (MenuMessage)
                {
                    case "Save":
                        break;

                    case "Open":
                        // Load current tree from app
                        LoadCurrentConfig();
                        break;

                    case "RegisterTree":
                        // Copies the on-screen check box into the config so the plain command uses
                        // the user's current choice.
                        currentConfig.NoDBRegistration = chkNoDatabase.Checked;

                        StartRegistration();
                        break;

                    case "Exit":
                        Closing();
                        break;

                    case "Register Test Tree":
                        btnRegister_Click(this, EventArgs.Empty);
                        break;

                    default:

                        // Example: "RegisterTree;SERVER_NAME=SRV1;DB_NAME=QSPR;NO_DB=false" splits
                        // into four parts; the first matches no prefix, and the rest set server
                        // SRV1, database QSPR and NoDB false. Omitted parameters keep their
                        // previous values. A NO_DB value other than true or false (any case) makes
                        // bool.Parse throw, so the catch returns false.
                        if (MenuMessage.StartsWith("RegisterTree;"))
                        {
                            automationMode = true;
                            string[] parameters = MenuMessage.Split(';');
                            foreach(string param in parameters)
                            {
                                if(param.StartsWith("SERVER_NAME="))
                                {
                                    currentConfig.DatabaseServerName = param.Replace("SERVER_NAME=", "");
                                }
                                else if(param.StartsWith("DB_NAME="))
                                {
                                    currentConfig.DatabaseName = param.Replace("DB_NAME=", "");
                                }
                                else if (param.StartsWith("NO_DB="))
                                {
                                    currentConfig.NoDBRegistration = bool.Parse(param.Replace("NO_DB=", ""));
                                }

                            }
                            // Saved before registering, so the automation values persist whatever
                            // the outcome.
                            ConfigSerial.SaveConfiguration(currentConfig);
                            StartRegistration();
                            // StartRegistration catches its own errors, so this reset is reached
                            // after failed registrations too.
                            automationMode = false;
                        }

                        break;
                }
                return true;
            }
            catch
            {
                automationMode = false;
                return false;
            }

        }

        /// <summary>
        /// Reads NodeRID, Server and Database from the tree and, if the tree has a usable NodeRID,
        /// makes that server and database the current configuration. Errors are swallowed and leave
        /// the config unchanged.
        /// </summary>
        private void LoadCurrentConfig()
        {
            try
            {
                string nodeRId = "";
                string databaseName = "";
                string serverName = "";

                string path = XmlTreeName;

                bool cxttFile = false;
                int processID;

                // A .cxtt tree is compressed, so it is expanded to a temp .xtt first. The name
                // carries the process id, e.g. id 4120 gives
                // registrationPlugin_tempTree4120.xtt in the temp folder, so two running instances don't
                // share one file.
                if (path.ToLower().EndsWith(".cxtt"))
                {
                    processID = Process.GetCurrentProcess().Id;
                    cxttFile = true;
                    path = Path.Combine(Path.GetTempPath(), "registrationPlugin_tempTree" + processID + ".xtt");
                    FileCompressionUtility.DecompressFile(XmlTreeName, path);
                }

                // Stops at the first element named RootProperties; ReadOuterXml takes its whole
                // subtree and the break ends the scan. Both resolvers are null, so external DTDs
                // and entities are not fetched.
                XmlTextReader xmlReader = new XmlTextReader(path);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read())
                {
                    if (xmlReader.LocalName == ROOT_PROPERTIES)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        string xml = xmlReader.ReadOuterXml();
                        doc.LoadXml(xml);
                        XmlElement root = doc.DocumentElement;
                        // Only direct children are examined; if a name appears twice, the later
                        // value wins.
                        foreach (XmlNode child in root.ChildNodes)
                        {
                            switch (child.Name)
                            {
                                case TREE_ID:
                                    nodeRId = child.InnerText;
                                    break;
                                case SERVER:
                                    serverName = child.InnerText;
                                    break;
                                case DATABASE:
                                    databaseName = child.InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    }
                }

                xmlReader.Close();

                if (cxttFile)
                {
                    // Removes the temporary decompressed copy; the original .cxtt file is left
                    // untouched.
                    File.Delete(path);
                }

                // A missing or empty NodeRID, or "-1" with or without surrounding spaces, leaves
                // config and fields untouched. The check box is then set from the saved
                // NoDBRegistration flag, not from the tree.
                if (!string.IsNullOrEmpty(nodeRId) && nodeRId.Trim() != "-1")
                {
                    currentConfig.DatabaseName = databaseName;
                    currentConfig.DatabaseServerName = serverName;
                    txtDatabaseNameReadOnly.Text = currentConfig.DatabaseName;
                    txtServerReadOnly.Text = currentConfig.DatabaseServerName;

                    chkNoDatabase.Checked = currentConfig.NoDBRegistration;

                    sqlConnection.ConnectionString = "workstation id=" + txtServerReadOnly.Text.Trim() + ";packet size=4096;user id=" + USER_NAME + ";data source=" + txtServerReadOnly.Text.Trim() + ";persist security info=True;initial catalog=" + txtDatabaseNameReadOnly.Text.Trim() + ";password=" + PASSWORD;

                    ConfigSerial.SaveConfiguration(currentConfig);
                }
            }
            catch { }
        }

        /// <summary>
        /// Does nothing, and sends no status, for non-Engineers. Otherwise it exits with exactly
        /// one status event: SUCCESS after the tree is saved, or FAILURE on cancel, error or a
        /// declined prompt.
        /// </summary>
        private void StartRegistration()
        {
            try
            {
                SqlConnection currentConnection = null;
                if (QSecurity.UserAccessLevel == AccessLevel.Engineer)
                {
                    // Database-less registration happens when the flag is set or the database name
                    // is literally "No DB". Interactive users can decline with No, which reports
                    // FAILURE; automation skips the question.
                    if(currentConfig.NoDBRegistration || currentConfig.DatabaseName == "No DB")
                    {
                        if (!automationMode)
                        {
                            string message = "Registration will not be done in any Database. Only Tree id will be generated. Continue? ";
                            DialogResult confirmResult = MessageBox.Show(message, "Registration", MessageBoxButtons.YesNo);
                            if (confirmResult == DialogResult.No)
                            {
                                SendStatus(FAILURE);
                                return;
                            }
                        }
                        currentConnection = null;
                    }
                    else
                    {
                        // A failed test throws into the catch below, which reports FAILURE. The
                        // new connection is only configured here, not opened; the progress dialog
                        // receives it.
                        TestConnection();
                        currentConnection = new SqlConnection();
                        currentConnection.ConnectionString = "workstation id=" + currentConfig.DatabaseServerName.Trim() + ";packet size=4096;user id=" + USER_NAME + ";data source=" + currentConfig.DatabaseServerName.Trim() + ";persist security info=True;initial catalog=" + currentConfig.DatabaseName.Trim() + ";password=" + PASSWORD;
                    }

                    ProgressDialog progressDialog = new ProgressDialog();
                    progressDialog.XmlTreeName = XmlTreeName;
                    progressDialog.Connection = currentConnection;
                    progressDialog.Comment = txtComment.Text;
                    progressDialog.CreatedBy = txtCreatedBy.Text;

                    DialogResult m_Result = DialogResult.OK;

                    // If in automation mode don't show form
                    if (automationMode)
                    {
                        // Automation runs the registration without showing the form, then reads
                        // the outcome from its DialogResult property.
                        progressDialog.StartRegistration_Automation();
                        m_Result = progressDialog.DialogResult;
                    }
                    else
                    {
                        m_Result = progressDialog.ShowDialog(this);
                    }
                    
                    
                    // A form never shown modally keeps DialogResult.None unless the automation run
                    // sets it, so automation accepts None as well as OK.
                    if (m_Result == DialogResult.OK || ((automationMode == true) && (m_Result == DialogResult.None)))
                    {
                        // SaveTree throws on any error, which turns this run into FAILURE even
                        // though the dialog succeeded.
                        SaveTree(progressDialog.QTMTreeXML);
                        SendStatus(SUCCESS);
                    }
                    else
                    {
                        SendStatus(FAILURE);
                    }
                }
            }
            catch (System.Exception e)
            {
                if (!automationMode)
                {
                    MessageBox.Show(this, "Registration Failed.\n" + e.Message, "Registration - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                SendStatus(FAILURE);
            }
        }

        /// <summary>
        /// Any status other than SUCCESS or FAILURE still raises the event, with Key and Message
        /// left unset.
        /// </summary>
        private void SendStatus(string status)
        {
            TTDPluginEventArgs m_messageArgs = new TTDPluginEventArgs();
            m_messageArgs.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
            switch (status)
            {
                case SUCCESS:
                    m_messageArgs.Key = "Registration End";
                    m_messageArgs.Message = ("Registration finished.");
                    break;
                case FAILURE:
                    m_messageArgs.Key = "Registration Failed";
                    m_messageArgs.Message = ("Registration Failed.");
                    break;
                default:
                    break;
            }
            OnTTDPluginHandler(this, m_messageArgs);
        }

        /// <summary>
        /// Writes the returned XML over the tree file: a .cxtt tree is saved to a per-process temp
        /// .xtt, recompressed over the original, and the temp file deleted. It then copies the tree
        /// into treeDirectoryName as name_MM-dd-yyyy_HH.mm.ss plus the original extension. CopyTo
        /// does not overwrite, so a second save with the same timestamp throws.
        /// </summary>
        private bool SaveTree(string qtmTreeXML)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(qtmTreeXML);
                string path = XmlTreeName;

                bool cxttFile = false;
                int processID;

                if (path.ToLower().EndsWith(".cxtt"))
                {
                    processID = Process.GetCurrentProcess().Id;
                    cxttFile = true;
                    path = Path.Combine(Path.GetTempPath(), "registrationPlugin_tempTree" + processID + ".xtt");
                    FileCompressionUtility.DecompressFile(XmlTreeName, path);
                }

                doc.Save(path);

                if (cxttFile)
                {
                    FileCompressionUtility.CompressFile(path, XmlTreeName);
                    File.Delete(path);
                }

                string dateTime = DateTime.Now.ToString("MM") + "-" + DateTime.Now.ToString("dd") + "-" + DateTime.Now.ToString("yyyy") + "_" + DateTime.Now.ToString("HH") + "." + DateTime.Now.ToString("mm") + "." + DateTime.Now.ToString("ss");
                FileInfo info = new FileInfo(XmlTreeName);
                string treeName = Path.GetFileNameWithoutExtension(XmlTreeName);
                info.CopyTo(treeDirectoryName + "\\" + treeName + "_" + dateTime + Path.GetExtension(XmlTreeName));
            }
            catch (System.Exception e)
            {
                // Rethrown with only the message, which StartRegistration shows and reports as
                // FAILURE.
                throw new Exception(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Static access to the shared configuration; setting it replaces the object every instance
        /// uses.
        /// </summary>
        public static ConfigSerial CurrentConfig
        {
            get { return currentConfig; }
            set { currentConfig = value; }
        }

        // These are the items that appear in the toolbar of the main application.

        public override ArrayList ToolbarItems
        {
            get
            {
                // The single entry matches the "Register Test Tree" case in MenuMessages, which
                // calls btnRegister_Click.
                ArrayList arrayList = new ArrayList();
                arrayList.Add("Register Test Tree");
                return arrayList;
            }
        }


        // We return the image list that contains our toolbar images.

        public override ImageList ToolImages
        {
            get
            {
                // Designer image list holding the toolbar bitmap.
                return imageListToolbar;
            }
        }

        private void chkNoDatabase_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the shared config in step with the check box; it is only written to disk
            // later, on one of the save paths.
            currentConfig.NoDBRegistration = chkNoDatabase.Checked;
        }
    }
}
