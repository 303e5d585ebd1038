/*
 * A WinForms settings panel that edits three default file paths and a startup flag kept in a
 * FMHCIConfigSettings object. SetConfiguration copies each key from a Configuration into both that
 * object and the matching control. GetConfiguration writes the object's values back into the base
 * class's configuration and returns it. Between those calls the event handlers keep the object in
 * step with the controls: browse buttons fill a path from a file dialog, and text and checkbox
 * edits are copied back as they happen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
    /// <summary>
    /// Serves as a configuration page through IConfigurable; the value passed to the base
    /// constructor is handed over unchanged.
    /// </summary>
    public class FMHCIConfigUserControl : UserControlBase, IConfigurable
    {
        #region PrivateMemberVariables

        /// <summary>
        /// Set once by the constructor and written by every handler below; GetConfiguration reads
        /// from here, not from the controls.
        /// </summary>
        private FMHCIConfigSettings fmhciConfigSettings;

        /// <summary>
        /// One flag per browse button. The first dialog a button opens starts in the folder of the
        /// executing assembly; later dialogs from that button leave InitialDirectory unset. The
        /// flag is set before ShowDialog, so a cancelled first dialog also uses it up.
        /// </summary>
        private bool nvmInitialDirectorySet;
        private bool patchInitialDirectorySet;
        private bool spurTableInitialDirectorySet;

        #endregion

        #region DesignerMemberVariables

        private IContainer components;
        private Button buttonChooseDefaultFmHciNvmFile;
        private TextBox textBoxDefaultFmHciNvmFile;
        private Label labelDefaultFmHciNvmFile;
        private CheckBox checkBoxOpenFMHCIConnectionOnStartup;
        private Label labelDefaultFmHciSpurTableFile;
        private TextBox textBoxDefaultFmHciPatchFile;
        private Button buttonChooseDefaultFmHciPatchFile;
        private TextBox textBoxDefaultFmHciSpurTableFile;
        private Button buttonChooseDefaultFmHciSpurTableFile;
        private Label labelDefaultFmHciPatchFile;

        #endregion

        #region Constructors

        /// <summary>
        /// The settings are stored before InitializeComponent so that the handlers it wires, which
        /// all write to fmhciConfigSettings, never see it unassigned.
        /// </summary>
        public FMHCIConfigUserControl(FMHCIConfigSettings fmhciConfigSettings)
            :
            base("Config")
        {
            // Set Config Settings
            this.fmhciConfigSettings = fmhciConfigSettings;

            // Initialise Designer Components.
            this.InitializeComponent();
        }

        #endregion

        #region IConfigurable Members

        /// <summary>
        /// Emits three string keys and one bool key, with the same names SetConfiguration reads.
        /// Each call returns the same base configuration instance after overwriting these keys.
        /// </summary>
        public Configuration GetConfiguration()
        {
            // Set THe Keys
            base.configuration.SetString("DefaultFMHCINVMFile", this.fmhciConfigSettings.DefaultFMHCINVMFile);
            base.configuration.SetString("DefaultFMHCIPatchFile", this.fmhciConfigSettings.DefaultFMHCIPatchFile);
            base.configuration.SetString("DefaultFMHCISpurTableFile", this.fmhciConfigSettings.DefaultFMHCISpurTableFile);
            base.configuration.SetBool("OpenFMHCIConnectionOnStartup", this.fmhciConfigSettings.OpenFMHCIConnectionOnStartup);

            // Return The Config.
            return base.configuration;
        }

        /// <summary>
        /// Missing keys fall back to an empty path and false. Assigning a text box's Text can raise
        /// TextChanged, which writes the same value back into the settings, so the order of the
        /// paired lines does no harm.
        /// </summary>
        public void SetConfiguration(Configuration configuration)
        {
            // Read FM HCI Nvm File
            this.fmhciConfigSettings.DefaultFMHCINVMFile = configuration.GetString("DefaultFMHCINVMFile", "");
            this.textBoxDefaultFmHciNvmFile.Text = this.fmhciConfigSettings.DefaultFMHCINVMFile;

            // Read FM HCI Patch File
            this.fmhciConfigSettings.DefaultFMHCIPatchFile = configuration.GetString("DefaultFMHCIPatchFile", "");
            this.textBoxDefaultFmHciPatchFile.Text = this.fmhciConfigSettings.DefaultFMHCIPatchFile;

            // Read Spur Table File
            this.fmhciConfigSettings.DefaultFMHCISpurTableFile = configuration.GetString("DefaultFMHCISpurTableFile", "");
            this.textBoxDefaultFmHciSpurTableFile.Text = this.fmhciConfigSettings.DefaultFMHCISpurTableFile;

            // Read open FM HCI Connection on Startup
            this.fmhciConfigSettings.OpenFMHCIConnectionOnStartup = configuration.GetBool("OpenFMHCIConnectionOnStartup", false);
            this.checkBoxOpenFMHCIConnectionOnStartup.Checked = this.fmhciConfigSettings.OpenFMHCIConnectionOnStartup;
        }

        #endregion

        #region Callbacks

        private void buttonChooseDefaultFmHciNvmFile_Click(object sender, EventArgs e)
        {
            // Create Open File Dialog.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // For example, if the first NVM dialog was cancelled, the second one still skips this
            // block because the flag is already true.
            if (!this.nvmInitialDirectorySet)
            {
                // Set Initial Directory.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Set Flag.
                this.nvmInitialDirectorySet = true;
            }

            // Set Filter.
            openFileDialog.Filter = "Nvm Files (*.nvm)|*.nvm|All Files (*.*)|*.*";

            // Show Dialog. Check For Cancel.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                // A cancel leaves both the stored path and the text box exactly as they were.
                return;
            }

            // Set Default File.
            this.fmhciConfigSettings.DefaultFMHCINVMFile = openFileDialog.FileName;
            // The settings field is assigned before the text box, and the TextChanged this raises
            // stores the same string again.
            this.textBoxDefaultFmHciNvmFile.Text = this.fmhciConfigSettings.DefaultFMHCINVMFile;
        }

        private void buttonChooseDefaultFmHciPatchFile_Click(object sender, EventArgs e)
        {
            // Create Open File Dialog.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Same rule as the NVM button, but tracked by a separate flag, so each button gets the
            // assembly folder once.
            if (!this.patchInitialDirectorySet)
            {
                // Set Initial Directory.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Set Flag.
                this.patchInitialDirectorySet = true;
            }

            // Set Filter.
            openFileDialog.Filter = "Patch Image Files (*.img)|*.img|All Files (*.*)|*.*";

            // Show Dialog. Check For Cancel.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Set Default File.
            this.fmhciConfigSettings.DefaultFMHCIPatchFile = openFileDialog.FileName;
            this.textBoxDefaultFmHciPatchFile.Text = this.fmhciConfigSettings.DefaultFMHCIPatchFile;
        }

        private void buttonChooseDefaultFmHciSpurTableFile_Click(object sender, EventArgs e)
        {
            // Create Open File Dialog.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // The spur table button also has its own flag, independent of the other two.
            if (!this.spurTableInitialDirectorySet)
            {
                // Set Initial Directory.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Set Flag.
                this.spurTableInitialDirectorySet = true;
            }

            // Set Filter.
            openFileDialog.Filter = "Spur Table Files (*.txt)|*.txt|All Files (*.*)|*.*";

            // Show Dialog. Check For Cancel.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Set Spur Table File.
            this.fmhciConfigSettings.DefaultFMHCISpurTableFile = openFileDialog.FileName;
            this.textBoxDefaultFmHciSpurTableFile.Text = this.fmhciConfigSettings.DefaultFMHCISpurTableFile;
        }

        private void textBoxDefaultFmHciNvmFile_TextChanged(object sender, EventArgs e)
        {
            // Typed text is stored as it stands on each keystroke, with no check that the file
            // exists; clearing the box stores an empty string.
            this.fmhciConfigSettings.DefaultFMHCINVMFile = this.textBoxDefaultFmHciNvmFile.Text;
        }

        private void textBoxDefaultFmHciPatchFile_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the NVM handler for the patch path.
            this.fmhciConfigSettings.DefaultFMHCIPatchFile = this.textBoxDefaultFmHciPatchFile.Text;
        }

        private void textBoxDefaultFmHciSpurTableFile_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the NVM handler for the spur table path.
            this.fmhciConfigSettings.DefaultFMHCISpurTableFile = this.textBoxDefaultFmHciSpurTableFile.Text;
        }

        private void checkBoxOpenFMHCIConnectionOnStartup_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the state through sender; this works because the handler is wired only to the
            // startup checkbox.
            this.fmhciConfigSettings.OpenFMHCIConnectionOnStartup = ((CheckBox)sender).Checked;
        }

        #endregion

        #region DesignerMethods

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose; the base class
            // handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three rows at y 13, 39 and 65 for the NVM, patch and spur table paths. Each row
        /// has a label, a text box anchored left and right so it stretches, and a "..." button
        /// anchored top-right, with the checkbox below them.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonChooseDefaultFmHciNvmFile = new System.Windows.Forms.Button();
            this.textBoxDefaultFmHciNvmFile = new System.Windows.Forms.TextBox();
            this.labelDefaultFmHciNvmFile = new System.Windows.Forms.Label();
            this.checkBoxOpenFMHCIConnectionOnStartup = new System.Windows.Forms.CheckBox();
            this.labelDefaultFmHciSpurTableFile = new System.Windows.Forms.Label();
            this.textBoxDefaultFmHciPatchFile = new System.Windows.Forms.TextBox();
            this.buttonChooseDefaultFmHciPatchFile = new System.Windows.Forms.Button();
            this.textBoxDefaultFmHciSpurTableFile = new System.Windows.Forms.TextBox();
            this.buttonChooseDefaultFmHciSpurTableFile = new System.Windows.Forms.Button();
            this.labelDefaultFmHciPatchFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonChooseDefaultFmHciNvmFile
            // 
            this.buttonChooseDefaultFmHciNvmFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseDefaultFmHciNvmFile.AutoSize = true;
            this.buttonChooseDefaultFmHciNvmFile.Location = new System.Drawing.Point(360, 11);
            this.buttonChooseDefaultFmHciNvmFile.Name = "buttonChooseDefaultFmHciNvmFile";
            this.buttonChooseDefaultFmHciNvmFile.Size = new System.Drawing.Size(26, 23);
            this.buttonChooseDefaultFmHciNvmFile.TabIndex = 8;
            this.buttonChooseDefaultFmHciNvmFile.Text = "...";
            this.buttonChooseDefaultFmHciNvmFile.UseVisualStyleBackColor = true;
            this.buttonChooseDefaultFmHciNvmFile.Click += new System.EventHandler(this.buttonChooseDefaultFmHciNvmFile_Click);
            // 
            // textBoxDefaultFmHciNvmFile
            // 
            this.textBoxDefaultFmHciNvmFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDefaultFmHciNvmFile.Location = new System.Drawing.Point(175, 13);
            this.textBoxDefaultFmHciNvmFile.Name = "textBoxDefaultFmHciNvmFile";
            this.textBoxDefaultFmHciNvmFile.Size = new System.Drawing.Size(179, 20);
            this.textBoxDefaultFmHciNvmFile.TabIndex = 7;
            this.textBoxDefaultFmHciNvmFile.TextChanged += new System.EventHandler(this.textBoxDefaultFmHciNvmFile_TextChanged);
            // 
            // labelDefaultFmHciNvmFile
            // 
            this.labelDefaultFmHciNvmFile.AutoSize = true;
            this.labelDefaultFmHciNvmFile.Location = new System.Drawing.Point(15, 16);
            this.labelDefaultFmHciNvmFile.Name = "labelDefaultFmHciNvmFile";
            this.labelDefaultFmHciNvmFile.Size = new System.Drawing.Size(126, 13);
            this.labelDefaultFmHciNvmFile.TabIndex = 5;
            this.labelDefaultFmHciNvmFile.Text = "Default FM HCI NVM File";
            // 
            // checkBoxOpenFMHCIConnectionOnStartup
            // 
            this.checkBoxOpenFMHCIConnectionOnStartup.AutoSize = true;
            this.checkBoxOpenFMHCIConnectionOnStartup.Location = new System.Drawing.Point(18, 114);
            this.checkBoxOpenFMHCIConnectionOnStartup.Name = "checkBoxOpenFMHCIConnectionOnStartup";
            this.checkBoxOpenFMHCIConnectionOnStartup.Size = new System.Drawing.Size(163, 17);
            this.checkBoxOpenFMHCIConnectionOnStartup.TabIndex = 9;
            this.checkBoxOpenFMHCIConnectionOnStartup.Text = "Open Connection On Startup";
            this.checkBoxOpenFMHCIConnectionOnStartup.UseVisualStyleBackColor = true;
            this.checkBoxOpenFMHCIConnectionOnStartup.CheckedChanged += new System.EventHandler(this.checkBoxOpenFMHCIConnectionOnStartup_CheckedChanged);
            // 
            // labelDefaultFmHciSpurTableFile
            // 
            this.labelDefaultFmHciSpurTableFile.AutoSize = true;
            this.labelDefaultFmHciSpurTableFile.Location = new System.Drawing.Point(15, 68);
            this.labelDefaultFmHciSpurTableFile.Name = "labelDefaultFmHciSpurTableFile";
            this.labelDefaultFmHciSpurTableFile.Size = new System.Drawing.Size(154, 13);
            this.labelDefaultFmHciSpurTableFile.TabIndex = 10;
            this.labelDefaultFmHciSpurTableFile.Text = "Default FM HCI Spur Table File";
            // 
            // textBoxDefaultFmHciPatchFile
            // 
            this.textBoxDefaultFmHciPatchFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDefaultFmHciPatchFile.Location = new System.Drawing.Point(175, 39);
            this.textBoxDefaultFmHciPatchFile.Name = "textBoxDefaultFmHciPatchFile";
            this.textBoxDefaultFmHciPatchFile.Size = new System.Drawing.Size(179, 20);
            this.textBoxDefaultFmHciPatchFile.TabIndex = 11;
            this.textBoxDefaultFmHciPatchFile.TextChanged += new System.EventHandler(this.textBoxDefaultFmHciPatchFile_TextChanged);
            // 
            // buttonChooseDefaultFmHciPatchFile
            // 
            this.buttonChooseDefaultFmHciPatchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseDefaultFmHciPatchFile.AutoSize = true;
            this.buttonChooseDefaultFmHciPatchFile.Location = new System.Drawing.Point(360, 37);
            this.buttonChooseDefaultFmHciPatchFile.Name = "buttonChooseDefaultFmHciPatchFile";
            this.buttonChooseDefaultFmHciPatchFile.Size = new System.Drawing.Size(26, 23);
            this.buttonChooseDefaultFmHciPatchFile.TabIndex = 12;
            this.buttonChooseDefaultFmHciPatchFile.Text = "...";
            this.buttonChooseDefaultFmHciPatchFile.UseVisualStyleBackColor = true;
            this.buttonChooseDefaultFmHciPatchFile.Click += new System.EventHandler(this.buttonChooseDefaultFmHciPatchFile_Click);
            // 
            // textBoxDefaultFmHciSpurTableFile
            // 
            this.textBoxDefaultFmHciSpurTableFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDefaultFmHciSpurTableFile.Location = new System.Drawing.Point(175, 65);
            this.textBoxDefaultFmHciSpurTableFile.Name = "textBoxDefaultFmHciSpurTableFile";
            this.textBoxDefaultFmHciSpurTableFile.Size = new System.Drawing.Size(179, 20);
            this.textBoxDefaultFmHciSpurTableFile.TabIndex = 11;
            this.textBoxDefaultFmHciSpurTableFile.TextChanged += new System.EventHandler(this.textBoxDefaultFmHciSpurTableFile_TextChanged);
            // 
            // buttonChooseDefaultFmHciSpurTableFile
            // 
            this.buttonChooseDefaultFmHciSpurTableFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseDefaultFmHciSpurTableFile.AutoSize = true;
            this.buttonChooseDefaultFmHciSpurTableFile.Location = new System.Drawing.Point(360, 63);
            this.buttonChooseDefaultFmHciSpurTableFile.Name = "buttonChooseDefaultFmHciSpurTableFile";
            this.buttonChooseDefaultFmHciSpurTableFile.Size = new System.Drawing.Size(26, 23);
            this.buttonChooseDefaultFmHciSpurTableFile.TabIndex = 12;
            this.buttonChooseDefaultFmHciSpurTableFile.Text = "...";
            this.buttonChooseDefaultFmHciSpurTableFile.UseVisualStyleBackColor = true;
            this.buttonChooseDefaultFmHciSpurTableFile.Click += new System.EventHandler(this.buttonChooseDefaultFmHciSpurTableFile_Click);
            // 
            // labelDefaultFmHciPatchFile
            // 
            this.labelDefaultFmHciPatchFile.AutoSize = true;
            this.labelDefaultFmHciPatchFile.Location = new System.Drawing.Point(15, 42);
            this.labelDefaultFmHciPatchFile.Name = "labelDefaultFmHciPatchFile";
            this.labelDefaultFmHciPatchFile.Size = new System.Drawing.Size(130, 13);
            this.labelDefaultFmHciPatchFile.TabIndex = 10;
            this.labelDefaultFmHciPatchFile.Text = "Default FM HCI Patch File";
            // 
            // FMHCIConfigUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonChooseDefaultFmHciSpurTableFile);
            this.Controls.Add(this.buttonChooseDefaultFmHciPatchFile);
            this.Controls.Add(this.textBoxDefaultFmHciSpurTableFile);
            this.Controls.Add(this.textBoxDefaultFmHciPatchFile);
            this.Controls.Add(this.labelDefaultFmHciPatchFile);
            this.Controls.Add(this.labelDefaultFmHciSpurTableFile);
            this.Controls.Add(this.checkBoxOpenFMHCIConnectionOnStartup);
            this.Controls.Add(this.buttonChooseDefaultFmHciNvmFile);
            this.Controls.Add(this.textBoxDefaultFmHciNvmFile);
            this.Controls.Add(this.labelDefaultFmHciNvmFile);
            this.Name = "FMHCIConfigUserControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
