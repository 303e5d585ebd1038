/*
 * Lets the user edit NFC settings: a top-level script path, default NVM and patch file paths, and
 * four on/off flags. All of these live in an NFCConfigSettings object that the caller passes in
 * and shares. Each text box and checkbox change handler writes its value straight into that
 * object, and each browse button sets both the object and its text box. SetConfiguration copies
 * stored values into the settings and the controls, and GetConfiguration writes the settings back
 * under the same keys. The controls only exist after InitializeComponent, so SetConfiguration
 * works only once the constructor has finished.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SELSATRO.Framework;
using System;
using System.Reflection;
using System.IO;

namespace SELSATRO.CYNENIA.NFC
{
    public class NFCConfigUserControl : UserControlBase, IConfigurable
    {
        #region Private Fields

        private NFCConfigSettings nfcConfigSettings;
        /// <summary>
        /// Each browse dialog has its own flag. The first time a dialog opens, it starts in the
        /// folder of the running assembly; after that, InitialDirectory is left unset.
        /// </summary>
        private bool topLevelScriptInitialDirectorySet;
        private bool nvmInitialDirectorySet;
        private bool patchInitialDirectorySet;
        private CheckBox checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand;
        private CheckBox checkBoxOpenNFCConnectionOnStartup;
        private Button buttonChooseDefaultNfcPatchFile;
        private Label labelDefaultNfcPatchFile;
        private TextBox textBoxDefaultNfcPatchFile;
        private Button buttonChooseDefaultNfcNvmFile;
        private Label labelDefaultNfcNvmFile;
        private TextBox textBoxDefaultNfcNvmFile;
        private TextBox textBoxTopLevelScript;
        private Button buttonChooseTopLevelScript;
        private Label labelTopLevelScript;
        private CheckBox checkBoxRunTopLevelScriptOnPortOpen;
        private CheckBox checkBoxLoadPatchFileOnPortOpen;
        private IContainer components;

        #endregion

        #region Public Constructors

        /// <summary>
        /// The settings object is stored by reference, not copied, so every edit made in the
        /// control is visible to whoever passed it in.
        /// </summary>
        public NFCConfigUserControl(NFCConfigSettings nfcConfigSettings)
            : base("Config")
        {
            this.nfcConfigSettings = nfcConfigSettings;

            InitializeComponent();
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Writes into the configuration object inherited from UserControlBase, not a new one. Each
        /// call overwrites the same seven keys and returns that same instance.
        /// </summary>
        public Configuration GetConfiguration()
        {
            configuration.SetString("NFCTopLevelScript", nfcConfigSettings.NFCTopLevelScript);
            configuration.SetString("DefaultNFCNVMFile", nfcConfigSettings.DefaultNFCNVMFile);
            configuration.SetString("DefaultNFCPatchFile", nfcConfigSettings.DefaultNFCPatchFile);
            configuration.SetBool("OpenNFCConnectionOnStartup", nfcConfigSettings.OpenNFCConnectionOnStartup);
            configuration.SetBool("RunNFCTopLevelScript", nfcConfigSettings.RunNFCTopLevelScript);
            configuration.SetBool("LoadNFCPatchFile", nfcConfigSettings.LoadNFCPatchFile);
            configuration.SetBool("LoadNFCNVMFile", nfcConfigSettings.LoadNFCNVMFile);

            return configuration;
        }

        /// <summary>
        /// A missing key falls back to "" for paths or false for flags. For example, with no
        /// LoadNFCPatchFile entry, the setting becomes false and the patch checkbox is cleared.
        /// Assigning a control afterwards can raise its change handler, but that handler only
        /// writes the same value back.
        /// </summary>
        public void SetConfiguration(Configuration configuration)
        {
            nfcConfigSettings.NFCTopLevelScript = configuration.GetString("NFCTopLevelScript", "");
            textBoxTopLevelScript.Text = nfcConfigSettings.NFCTopLevelScript;
            nfcConfigSettings.DefaultNFCNVMFile = configuration.GetString("DefaultNFCNVMFile", "");
            textBoxDefaultNfcNvmFile.Text = nfcConfigSettings.DefaultNFCNVMFile;
            nfcConfigSettings.DefaultNFCPatchFile = configuration.GetString("DefaultNFCPatchFile", "");
            textBoxDefaultNfcPatchFile.Text = nfcConfigSettings.DefaultNFCPatchFile;
            nfcConfigSettings.OpenNFCConnectionOnStartup = configuration.GetBool("OpenNFCConnectionOnStartup", false);
            checkBoxOpenNFCConnectionOnStartup.Checked = nfcConfigSettings.OpenNFCConnectionOnStartup;
            nfcConfigSettings.RunNFCTopLevelScript = configuration.GetBool("RunNFCTopLevelScript", false);
            checkBoxRunTopLevelScriptOnPortOpen.Checked = nfcConfigSettings.RunNFCTopLevelScript;
            nfcConfigSettings.LoadNFCPatchFile = configuration.GetBool("LoadNFCPatchFile", false);
            checkBoxLoadPatchFileOnPortOpen.Checked = nfcConfigSettings.LoadNFCPatchFile;
            nfcConfigSettings.LoadNFCNVMFile = configuration.GetBool("LoadNFCNVMFile", false);
            checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.Checked = nfcConfigSettings.LoadNFCNVMFile;
        }

        /// <summary>
        /// Only hides or shows the NVM row and its checkbox. The NVM settings stay in
        /// nfcConfigSettings and are still saved by GetConfiguration.
        /// </summary>
        public void SetInternalControlVisibility(bool visible)
        {
            labelDefaultNfcNvmFile.Visible = visible;
            textBoxDefaultNfcNvmFile.Visible = visible;
            buttonChooseDefaultNfcNvmFile.Visible = visible;
            checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.Visible = visible;
        }

        #endregion

        #region Event Handles

        private void buttonChooseTopLevelScript_Click(object sender, EventArgs e)
        {
            //Have the user choose a script file
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Only the first dialog is pointed at the assembly folder, because the flag is set and
            // never cleared.
            if (!topLevelScriptInitialDirectorySet)
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                topLevelScriptInitialDirectorySet = true;
            }
            openFileDialog.Filter = "Jallanor Files (*.jallanor)|*.jallanor|All Files (*.*)|*.*";
            // If the dialog is cancelled, the stored path and the text box stay as they were.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                nfcConfigSettings.NFCTopLevelScript = openFileDialog.FileName;
                // Setting the text raises TextChanged, which assigns the same path to the settings
                // again.
                textBoxTopLevelScript.Text = nfcConfigSettings.NFCTopLevelScript;
            }
        }

        /// <summary>
        /// Typed text, including an empty string or a path that does not exist, is stored as is
        /// with no check.
        /// </summary>
        private void textBoxTopLevelScript_TextChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.NFCTopLevelScript = textBoxTopLevelScript.Text;
        }

        private void buttonChooseDefaultNfcNvmFile_Click(object sender, EventArgs e)
        {
            //Have the user choose an NVM file
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Uses the same first-open rule as the script dialog, with its own flag.
            if (!nvmInitialDirectorySet)
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                nvmInitialDirectorySet = true;
            }
            openFileDialog.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                nfcConfigSettings.DefaultNFCNVMFile = openFileDialog.FileName;
                textBoxDefaultNfcNvmFile.Text = nfcConfigSettings.DefaultNFCNVMFile;
            }
        }

        private void textBoxDefaultNfcNvmFile_TextChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.DefaultNFCNVMFile = textBoxDefaultNfcNvmFile.Text;
        }

        private void buttonChooseDefaultNfcPatchFile_Click(object sender, EventArgs e)
        {
            //Have the user choose a patch file
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Uses the same first-open rule as the script dialog, with its own flag.
            if (!patchInitialDirectorySet)
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                patchInitialDirectorySet = true;
            }
            openFileDialog.Filter = "Out Files (*.out)|*.out|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                nfcConfigSettings.DefaultNFCPatchFile = openFileDialog.FileName;
                textBoxDefaultNfcPatchFile.Text = nfcConfigSettings.DefaultNFCPatchFile;
            }
        }

        private void textBoxDefaultNfcPatchFile_TextChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.DefaultNFCPatchFile = textBoxDefaultNfcPatchFile.Text;
        }

        /// <summary>
        /// The cast is valid because InitializeComponent wires this handler only to its own
        /// checkbox. The same holds for the other three checkbox handlers.
        /// </summary>
        private void checkBoxOpenNFCConnectionOnStartup_CheckedChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.OpenNFCConnectionOnStartup = ((CheckBox)sender).Checked;
        }

        private void checkBoxRunTopLevelScriptOnPortOpen_CheckedChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.RunNFCTopLevelScript = ((CheckBox)sender).Checked;
        }

        private void checkBoxLoadPatchFileOnPortOpen_CheckedChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.LoadNFCPatchFile = ((CheckBox)sender).Checked;
        }

        private void checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand_CheckedChanged(object sender, EventArgs e)
        {
            nfcConfigSettings.LoadNFCNVMFile = ((CheckBox)sender).Checked;
        }

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// Disposes the designer container, if there is one, before the base class releases the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, places them, and attaches every change and click handler. No
        /// initial text or checked state is set here, so the settings keep their values until
        /// SetConfiguration or user input changes them. SuspendLayout and ResumeLayout group the
        /// layout changes into one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDefaultNfcNvmFile = new System.Windows.Forms.Label();
            this.textBoxDefaultNfcNvmFile = new System.Windows.Forms.TextBox();
            this.buttonChooseDefaultNfcNvmFile = new System.Windows.Forms.Button();
            this.labelDefaultNfcPatchFile = new System.Windows.Forms.Label();
            this.textBoxDefaultNfcPatchFile = new System.Windows.Forms.TextBox();
            this.buttonChooseDefaultNfcPatchFile = new System.Windows.Forms.Button();
            this.checkBoxOpenNFCConnectionOnStartup = new System.Windows.Forms.CheckBox();
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand = new System.Windows.Forms.CheckBox();
            this.textBoxTopLevelScript = new System.Windows.Forms.TextBox();
            this.buttonChooseTopLevelScript = new System.Windows.Forms.Button();
            this.labelTopLevelScript = new System.Windows.Forms.Label();
            this.checkBoxRunTopLevelScriptOnPortOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxLoadPatchFileOnPortOpen = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelDefaultNfcNvmFile
            // 
            this.labelDefaultNfcNvmFile.AutoSize = true;
            this.labelDefaultNfcNvmFile.Location = new System.Drawing.Point(15, 69);
            this.labelDefaultNfcNvmFile.Name = "labelDefaultNfcNvmFile";
            this.labelDefaultNfcNvmFile.Size = new System.Drawing.Size(111, 13);
            this.labelDefaultNfcNvmFile.TabIndex = 6;
            this.labelDefaultNfcNvmFile.Text = "Default NFC NVM File";
            // 
            // textBoxDefaultNfcNvmFile
            // 
            this.textBoxDefaultNfcNvmFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDefaultNfcNvmFile.Location = new System.Drawing.Point(132, 66);
            this.textBoxDefaultNfcNvmFile.Name = "textBoxDefaultNfcNvmFile";
            this.textBoxDefaultNfcNvmFile.Size = new System.Drawing.Size(222, 20);
            this.textBoxDefaultNfcNvmFile.TabIndex = 7;
            this.textBoxDefaultNfcNvmFile.TextChanged += new System.EventHandler(this.textBoxDefaultNfcNvmFile_TextChanged);
            // 
            // buttonChooseDefaultNfcNvmFile
            // 
            this.buttonChooseDefaultNfcNvmFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseDefaultNfcNvmFile.AutoSize = true;
            this.buttonChooseDefaultNfcNvmFile.Location = new System.Drawing.Point(360, 64);
            this.buttonChooseDefaultNfcNvmFile.Name = "buttonChooseDefaultNfcNvmFile";
            this.buttonChooseDefaultNfcNvmFile.Size = new System.Drawing.Size(26, 23);
            this.buttonChooseDefaultNfcNvmFile.TabIndex = 8;
            this.buttonChooseDefaultNfcNvmFile.Text = "...";
            this.buttonChooseDefaultNfcNvmFile.UseVisualStyleBackColor = true;
            this.buttonChooseDefaultNfcNvmFile.Click += new System.EventHandler(this.buttonChooseDefaultNfcNvmFile_Click);
            // 
            // labelDefaultNfcPatchFile
            // 
            this.labelDefaultNfcPatchFile.AutoSize = true;
            this.labelDefaultNfcPatchFile.Location = new System.Drawing.Point(15, 43);
            this.labelDefaultNfcPatchFile.Name = "labelDefaultNfcPatchFile";
            this.labelDefaultNfcPatchFile.Size = new System.Drawing.Size(115, 13);
            this.labelDefaultNfcPatchFile.TabIndex = 3;
            this.labelDefaultNfcPatchFile.Text = "Default NFC Patch File";
            // 
            // textBoxDefaultNfcPatchFile
            // 
            this.textBoxDefaultNfcPatchFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDefaultNfcPatchFile.Location = new System.Drawing.Point(132, 40);
            this.textBoxDefaultNfcPatchFile.Name = "textBoxDefaultNfcPatchFile";
            this.textBoxDefaultNfcPatchFile.Size = new System.Drawing.Size(222, 20);
            this.textBoxDefaultNfcPatchFile.TabIndex = 4;
            this.textBoxDefaultNfcPatchFile.TextChanged += new System.EventHandler(this.textBoxDefaultNfcPatchFile_TextChanged);
            // 
            // buttonChooseDefaultNfcPatchFile
            // 
            this.buttonChooseDefaultNfcPatchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseDefaultNfcPatchFile.AutoSize = true;
            this.buttonChooseDefaultNfcPatchFile.Location = new System.Drawing.Point(360, 38);
            this.buttonChooseDefaultNfcPatchFile.Name = "buttonChooseDefaultNfcPatchFile";
            this.buttonChooseDefaultNfcPatchFile.Size = new System.Drawing.Size(26, 23);
            this.buttonChooseDefaultNfcPatchFile.TabIndex = 5;
            this.buttonChooseDefaultNfcPatchFile.Text = "...";
            this.buttonChooseDefaultNfcPatchFile.UseVisualStyleBackColor = true;
            this.buttonChooseDefaultNfcPatchFile.Click += new System.EventHandler(this.buttonChooseDefaultNfcPatchFile_Click);
            // 
            // checkBoxOpenNFCConnectionOnStartup
            // 
            this.checkBoxOpenNFCConnectionOnStartup.AutoSize = true;
            this.checkBoxOpenNFCConnectionOnStartup.Location = new System.Drawing.Point(18, 104);
            this.checkBoxOpenNFCConnectionOnStartup.Name = "checkBoxOpenNFCConnectionOnStartup";
            this.checkBoxOpenNFCConnectionOnStartup.Size = new System.Drawing.Size(163, 17);
            this.checkBoxOpenNFCConnectionOnStartup.TabIndex = 9;
            this.checkBoxOpenNFCConnectionOnStartup.Text = "Open Connection On Startup";
            this.checkBoxOpenNFCConnectionOnStartup.UseVisualStyleBackColor = true;
            this.checkBoxOpenNFCConnectionOnStartup.CheckedChanged += new System.EventHandler(this.checkBoxOpenNFCConnectionOnStartup_CheckedChanged);
            // 
            // checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand
            // 
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.AutoSize = true;
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.Location = new System.Drawing.Point(18, 173);
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.Name = "checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand";
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.Size = new System.Drawing.Size(347, 17);
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.TabIndex = 12;
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.Text = "Load NVM File On Port Open Or WriteNFCNVMFile Script Command";
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.UseVisualStyleBackColor = true;
            this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand.CheckedChanged += new System.EventHandler(this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand_CheckedChanged);
            // 
            // textBoxTopLevelScript
            // 
            this.textBoxTopLevelScript.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTopLevelScript.Location = new System.Drawing.Point(132, 14);
            this.textBoxTopLevelScript.Name = "textBoxTopLevelScript";
            this.textBoxTopLevelScript.Size = new System.Drawing.Size(222, 20);
            this.textBoxTopLevelScript.TabIndex = 1;
            this.textBoxTopLevelScript.TextChanged += new System.EventHandler(this.textBoxTopLevelScript_TextChanged);
            // 
            // buttonChooseTopLevelScript
            // 
            this.buttonChooseTopLevelScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseTopLevelScript.AutoSize = true;
            this.buttonChooseTopLevelScript.Location = new System.Drawing.Point(360, 12);
            this.buttonChooseTopLevelScript.Name = "buttonChooseTopLevelScript";
            this.buttonChooseTopLevelScript.Size = new System.Drawing.Size(26, 23);
            this.buttonChooseTopLevelScript.TabIndex = 2;
            this.buttonChooseTopLevelScript.Text = "...";
            this.buttonChooseTopLevelScript.UseVisualStyleBackColor = true;
            this.buttonChooseTopLevelScript.Click += new System.EventHandler(this.buttonChooseTopLevelScript_Click);
            // 
            // labelTopLevelScript
            // 
            this.labelTopLevelScript.AutoSize = true;
            this.labelTopLevelScript.Location = new System.Drawing.Point(15, 17);
            this.labelTopLevelScript.Name = "labelTopLevelScript";
            this.labelTopLevelScript.Size = new System.Drawing.Size(85, 13);
            this.labelTopLevelScript.TabIndex = 0;
            this.labelTopLevelScript.Text = "Top Level Script";
            // 
            // checkBoxRunTopLevelScriptOnPortOpen
            // 
            this.checkBoxRunTopLevelScriptOnPortOpen.AutoSize = true;
            this.checkBoxRunTopLevelScriptOnPortOpen.Location = new System.Drawing.Point(18, 127);
            this.checkBoxRunTopLevelScriptOnPortOpen.Name = "checkBoxRunTopLevelScriptOnPortOpen";
            this.checkBoxRunTopLevelScriptOnPortOpen.Size = new System.Drawing.Size(195, 17);
            this.checkBoxRunTopLevelScriptOnPortOpen.TabIndex = 10;
            this.checkBoxRunTopLevelScriptOnPortOpen.Text = "Run Top Level Script On Port Open";
            this.checkBoxRunTopLevelScriptOnPortOpen.UseVisualStyleBackColor = true;
            this.checkBoxRunTopLevelScriptOnPortOpen.CheckedChanged += new System.EventHandler(this.checkBoxRunTopLevelScriptOnPortOpen_CheckedChanged);
            // 
            // checkBoxLoadPatchFileOnPortOpen
            // 
            this.checkBoxLoadPatchFileOnPortOpen.AutoSize = true;
            this.checkBoxLoadPatchFileOnPortOpen.Location = new System.Drawing.Point(18, 150);
            this.checkBoxLoadPatchFileOnPortOpen.Name = "checkBoxLoadPatchFileOnPortOpen";
            this.checkBoxLoadPatchFileOnPortOpen.Size = new System.Drawing.Size(168, 17);
            this.checkBoxLoadPatchFileOnPortOpen.TabIndex = 11;
            this.checkBoxLoadPatchFileOnPortOpen.Text = "Load Patch File On Port Open";
            this.checkBoxLoadPatchFileOnPortOpen.UseVisualStyleBackColor = true;
            this.checkBoxLoadPatchFileOnPortOpen.CheckedChanged += new System.EventHandler(this.checkBoxLoadPatchFileOnPortOpen_CheckedChanged);
            // 
            // NFCConfigUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxLoadPatchFileOnPortOpen);
            this.Controls.Add(this.checkBoxRunTopLevelScriptOnPortOpen);
            this.Controls.Add(this.labelTopLevelScript);
            this.Controls.Add(this.buttonChooseTopLevelScript);
            this.Controls.Add(this.textBoxTopLevelScript);
            this.Controls.Add(this.checkBoxLoadNFCNVMFileOnPortOpenOrWriteNFCNVMFileScriptCommand);
            this.Controls.Add(this.checkBoxOpenNFCConnectionOnStartup);
            this.Controls.Add(this.buttonChooseDefaultNfcPatchFile);
            this.Controls.Add(this.labelDefaultNfcPatchFile);
            this.Controls.Add(this.buttonChooseDefaultNfcNvmFile);
            this.Controls.Add(this.textBoxDefaultNfcPatchFile);
            this.Controls.Add(this.textBoxDefaultNfcNvmFile);
            this.Controls.Add(this.labelDefaultNfcNvmFile);
            this.Name = "NFCConfigUserControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion //Component Designer Generated Code
    }
}
