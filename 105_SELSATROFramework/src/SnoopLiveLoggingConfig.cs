/*
 * Dialog for choosing a snoop log file name, the live import ini and DLL paths, and two flags that
 * switch each kind of logging on. The caller sets the properties before showing the form, the Load
 * handler copies them into the controls, and the OK handler copies the controls back. Cancel skips
 * that copy, so the properties keep their earlier values.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SELSATRO.Framework
{
    public partial class SnoopLiveLoggingConfig : Form
  {
    /// <summary>
    /// Backing values for the public properties; they change only through the setters and
    /// btOk_Click, so they lag behind the controls until OK is clicked.
    /// </summary>
    private string liveImportDllFile;
    private string liveImportIniFile;
    private string snoopLogFileName;
        private bool fileLoggingEnabled;
        private bool liveLoggingEnabled;


        public string LiveImportDllFile { get { return this.liveImportDllFile; } set { this.liveImportDllFile = value; } }
    public string LiveImportIniFile { get { return this.liveImportIniFile; } set { this.liveImportIniFile = value; } }
    public string SnoopLogFileName { get { return this.snoopLogFileName; } set { this.snoopLogFileName = value; } }
    public bool FileLoggingEnabled{set {this.fileLoggingEnabled=value;} get{ return this.fileLoggingEnabled;}}
    public bool LiveLoggingEnabled { set { this.liveLoggingEnabled = value; } get { return this.liveLoggingEnabled; } }
    public SnoopLiveLoggingConfig()
    {
      // SetDefaultFileName must follow InitializeComponent because it writes to a control created
      // there; it replaces the designer's text with a timestamped name.
      InitializeComponent();
      SetDefaultFileName();
    }

    private void btFileSearch_Click(object sender, EventArgs e)
    {
      // Opens in the folder of the current path when that file exists, otherwise at the C drive
      // root; CheckFileExists accepts only existing files, and cancelling leaves the text box
      // unchanged.
      if (txtLiveImportIni.Text != "" && File.Exists(txtLiveImportIni.Text))
      {
        openLiveImportIniDialog.InitialDirectory = Path.GetDirectoryName(txtLiveImportIni.Text);
      }
      else
      {
        openLiveImportIniDialog.InitialDirectory = "C:\\";
      }
      openLiveImportIniDialog.Filter = "liveimport.ini|*.ini";
      openLiveImportIniDialog.RestoreDirectory = true;
      openLiveImportIniDialog.Multiselect = false;
      openLiveImportIniDialog.CheckFileExists = true;
      if (openLiveImportIniDialog.ShowDialog() == DialogResult.OK)
      {
        txtLiveImportIni.Text = openLiveImportIniDialog.FileName;
      }
    }

    private void btLiveImportDLLSearch_Click(object sender, EventArgs e)
    {
      // Same folder choice and dialog rules as the ini browse handler, applied to the DLL path.
      if (txtLiveImportDll.Text != "" && File.Exists(txtLiveImportDll.Text))
      {
        openLiveImportDllDialog.InitialDirectory = Path.GetDirectoryName(txtLiveImportDll.Text);
      }
      else
      {
        openLiveImportDllDialog.InitialDirectory = "C:\\";
      }
      openLiveImportDllDialog.Filter = "liveImportAPI.dll|*.dll";
      openLiveImportDllDialog.RestoreDirectory = true;
      openLiveImportDllDialog.Multiselect = false;
      openLiveImportDllDialog.CheckFileExists = true;
      if (openLiveImportDllDialog.ShowDialog() == DialogResult.OK)
      {
        txtLiveImportDll.Text = openLiveImportDllDialog.FileName;
      }

    }

        private void btOk_Click(object sender, EventArgs e)
    {
      // The OK button's DialogResult closes the form after this handler, and this is the only
      // place the control values reach the properties.
      liveImportDllFile = txtLiveImportDll.Text;
      liveImportIniFile = txtLiveImportIni.Text;
          snoopLogFileName = snoopFileNameTextBox.Text;
                
          fileLoggingEnabled = logToFileCheckBox.Checked;
          liveLoggingEnabled = liveLoggingCheckBox.Checked;
    }

    /// <summary>
    /// The caller's paths, log file name and logging flags are pushed into the controls here.
    /// </summary>
    private void BTSnoopLiveLoggingConfig_Load(object sender, EventArgs e)
    {
      txtLiveImportDll.Text = liveImportDllFile;
      txtLiveImportIni.Text = liveImportIniFile;
      // A null or empty name keeps the timestamped default set by the constructor.
      if (!string.IsNullOrEmpty(snoopLogFileName))
      {
        snoopFileNameTextBox.Text = snoopLogFileName;
      }
      // Setting Checked to true raises CheckedChanged, which enables the matching group box; false
      // leaves the designer's disabled state.
      logToFileCheckBox.Checked = fileLoggingEnabled;
      liveLoggingCheckBox.Checked = liveLoggingEnabled;
    }

    private void snoopLogFileNameButton_Click(object sender, EventArgs e)
    {
      // Only the folder must exist, since a new file may be named; a bare name has no folder part
      // and falls back to the C drive root.
      if (snoopFileNameTextBox.Text != "" && Directory.Exists(Path.GetDirectoryName(snoopFileNameTextBox.Text)))
      {
        saveSnoopFileDialog.InitialDirectory = Path.GetDirectoryName(snoopFileNameTextBox.Text);
      }
      else
      {
        saveSnoopFileDialog.InitialDirectory = "C:\\";
      }
      saveSnoopFileDialog.Filter = "CFA files (*.cfa)|*.cfa|All files (*.*)|*.*";
      saveSnoopFileDialog.RestoreDirectory = true;
      saveSnoopFileDialog.CheckFileExists = false;
      saveSnoopFileDialog.CheckPathExists = true;
      if (saveSnoopFileDialog.ShowDialog() == DialogResult.OK)
      {
        snoopFileNameTextBox.Text = saveSnoopFileDialog.FileName;
      }

    }

    private void logToFileCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      fileLoggingGroupBox.Enabled = logToFileCheckBox.Checked;
    }

    private void liveLoggingCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      liveLoggingGroupBox.Enabled = liveLoggingCheckBox.Checked;
    }

    private void defaultFileNameResetButton_Click(object sender, EventArgs e)
    {
        SetDefaultFileName();
    }

    private void SetDefaultFileName()
    {
        // The suffix holds an eight-digit date, a 24-hour time to the second and milliseconds, so
        // each click yields a new name unless two fall in the same millisecond.
        snoopFileNameTextBox.Text = @"C:\Talvavan\SELSATRO\Logs\SELSATRO_Snoop" + DateTime.Now.ToString("_yyyyMMdd_HHmmss_fff") + ".cfa";
    }
  }
}
