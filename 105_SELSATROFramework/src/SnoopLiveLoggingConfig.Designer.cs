namespace SELSATRO.Framework
{
  partial class SnoopLiveLoggingConfig
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


        /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.txtLiveImportIni = new System.Windows.Forms.TextBox();
            this.btLiveImportIniFileSearch = new System.Windows.Forms.Button();
            this.openLiveImportIniDialog = new System.Windows.Forms.OpenFileDialog();
            this.txtLiveImportDll = new System.Windows.Forms.TextBox();
            this.btLiveImportDLLSearch = new System.Windows.Forms.Button();
            this.openLiveImportDllDialog = new System.Windows.Forms.OpenFileDialog();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbSamplePathIniFile = new System.Windows.Forms.Label();
            this.lbSamplePathDllFile = new System.Windows.Forms.Label();
            this.liveLoggingGroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.liveLoggingCheckBox = new System.Windows.Forms.CheckBox();
            this.logToFileCheckBox = new System.Windows.Forms.CheckBox();
            this.fileLoggingGroupBox = new System.Windows.Forms.GroupBox();
            this.defaultFileNameResetButton = new System.Windows.Forms.Button();
            this.snoopFileNameTextBox = new System.Windows.Forms.TextBox();
            this.snoopLogFileNameButton = new System.Windows.Forms.Button();
            this.saveSnoopFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.liveLoggingGroupBox.SuspendLayout();
            this.fileLoggingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLiveImportIni
            // 
            this.txtLiveImportIni.Location = new System.Drawing.Point(170, 20);
            this.txtLiveImportIni.Name = "txtLiveImportIni";
            this.txtLiveImportIni.Size = new System.Drawing.Size(379, 20);
            this.txtLiveImportIni.TabIndex = 1;
            // 
            // btLiveImportIniFileSearch
            // 
            this.btLiveImportIniFileSearch.Location = new System.Drawing.Point(555, 15);
            this.btLiveImportIniFileSearch.Name = "btLiveImportIniFileSearch";
            this.btLiveImportIniFileSearch.Size = new System.Drawing.Size(82, 29);
            this.btLiveImportIniFileSearch.TabIndex = 2;
            this.btLiveImportIniFileSearch.Text = "Browse";
            this.btLiveImportIniFileSearch.UseVisualStyleBackColor = true;
            this.btLiveImportIniFileSearch.Click += new System.EventHandler(this.btFileSearch_Click);
            // 
            // openLiveImportIniDialog
            // 
            this.openLiveImportIniDialog.FileName = "LiveImport.ini";
            // 
            // txtLiveImportDll
            // 
            this.txtLiveImportDll.Location = new System.Drawing.Point(170, 95);
            this.txtLiveImportDll.Name = "txtLiveImportDll";
            this.txtLiveImportDll.Size = new System.Drawing.Size(379, 20);
            this.txtLiveImportDll.TabIndex = 4;
            // 
            // btLiveImportDLLSearch
            // 
            this.btLiveImportDLLSearch.Location = new System.Drawing.Point(555, 90);
            this.btLiveImportDLLSearch.Name = "btLiveImportDLLSearch";
            this.btLiveImportDLLSearch.Size = new System.Drawing.Size(82, 29);
            this.btLiveImportDLLSearch.TabIndex = 5;
            this.btLiveImportDLLSearch.Text = "Browse";
            this.btLiveImportDLLSearch.UseVisualStyleBackColor = true;
            this.btLiveImportDLLSearch.Click += new System.EventHandler(this.btLiveImportDLLSearch_Click);
            // 
            // openLiveImportDllDialog
            // 
            this.openLiveImportDllDialog.FileName = "LiveImportAPI.dll";
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(209, 333);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(89, 29);
            this.btOk.TabIndex = 6;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(407, 333);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(92, 29);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // lbSamplePathIniFile
            // 
            this.lbSamplePathIniFile.AutoSize = true;
            this.lbSamplePathIniFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSamplePathIniFile.Location = new System.Drawing.Point(18, 45);
            this.lbSamplePathIniFile.Name = "lbSamplePathIniFile";
            this.lbSamplePathIniFile.Size = new System.Drawing.Size(372, 13);
            this.lbSamplePathIniFile.TabIndex = 8;
            this.lbSamplePathIniFile.Text = "(Eg: C:\\Program Files (x86)\\Frontline Test System II\\Frontline 11.1\\liveimport.ini" +
                ")";
            // 
            // lbSamplePathDllFile
            // 
            this.lbSamplePathDllFile.AutoSize = true;
            this.lbSamplePathDllFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSamplePathDllFile.Location = new System.Drawing.Point(18, 121);
            this.lbSamplePathDllFile.Name = "lbSamplePathDllFile";
            this.lbSamplePathDllFile.Size = new System.Drawing.Size(479, 13);
            this.lbSamplePathDllFile.TabIndex = 9;
            this.lbSamplePathDllFile.Text = "(Eg: C:\\Program Files (x86)\\Frontline Test System II\\Frontline 11.1\\Executables\\C" +
                "ore\\LiveImportAPI.dll)";
            // 
            // liveLoggingGroupBox
            // 
            this.liveLoggingGroupBox.Controls.Add(this.label2);
            this.liveLoggingGroupBox.Controls.Add(this.label1);
            this.liveLoggingGroupBox.Controls.Add(this.lbSamplePathDllFile);
            this.liveLoggingGroupBox.Controls.Add(this.txtLiveImportIni);
            this.liveLoggingGroupBox.Controls.Add(this.lbSamplePathIniFile);
            this.liveLoggingGroupBox.Controls.Add(this.btLiveImportIniFileSearch);
            this.liveLoggingGroupBox.Controls.Add(this.txtLiveImportDll);
            this.liveLoggingGroupBox.Controls.Add(this.btLiveImportDLLSearch);
            this.liveLoggingGroupBox.Enabled = false;
            this.liveLoggingGroupBox.Location = new System.Drawing.Point(25, 152);
            this.liveLoggingGroupBox.Name = "liveLoggingGroupBox";
            this.liveLoggingGroupBox.Size = new System.Drawing.Size(648, 158);
            this.liveLoggingGroupBox.TabIndex = 10;
            this.liveLoggingGroupBox.TabStop = false;
            this.liveLoggingGroupBox.Text = "Live Logging Options";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Frontline LiveImportAPI.dll path:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Frontline liveimport.ini file:";
            // 
            // liveLoggingCheckBox
            // 
            this.liveLoggingCheckBox.AutoSize = true;
            this.liveLoggingCheckBox.Location = new System.Drawing.Point(16, 129);
            this.liveLoggingCheckBox.Name = "liveLoggingCheckBox";
            this.liveLoggingCheckBox.Size = new System.Drawing.Size(87, 17);
            this.liveLoggingCheckBox.TabIndex = 11;
            this.liveLoggingCheckBox.Text = "Live Logging";
            this.liveLoggingCheckBox.UseVisualStyleBackColor = true;
            this.liveLoggingCheckBox.CheckedChanged += new System.EventHandler(this.liveLoggingCheckBox_CheckedChanged);
            // 
            // logToFileCheckBox
            // 
            this.logToFileCheckBox.AutoSize = true;
            this.logToFileCheckBox.Location = new System.Drawing.Point(16, 20);
            this.logToFileCheckBox.Name = "logToFileCheckBox";
            this.logToFileCheckBox.Size = new System.Drawing.Size(79, 17);
            this.logToFileCheckBox.TabIndex = 12;
            this.logToFileCheckBox.Text = "Log To File";
            this.logToFileCheckBox.UseVisualStyleBackColor = true;
            this.logToFileCheckBox.CheckedChanged += new System.EventHandler(this.logToFileCheckBox_CheckedChanged);
            // 
            // fileLoggingGroupBox
            // 
            this.fileLoggingGroupBox.Controls.Add(this.defaultFileNameResetButton);
            this.fileLoggingGroupBox.Controls.Add(this.snoopFileNameTextBox);
            this.fileLoggingGroupBox.Controls.Add(this.snoopLogFileNameButton);
            this.fileLoggingGroupBox.Enabled = false;
            this.fileLoggingGroupBox.Location = new System.Drawing.Point(25, 44);
            this.fileLoggingGroupBox.Name = "fileLoggingGroupBox";
            this.fileLoggingGroupBox.Size = new System.Drawing.Size(648, 65);
            this.fileLoggingGroupBox.TabIndex = 13;
            this.fileLoggingGroupBox.TabStop = false;
            this.fileLoggingGroupBox.Text = "File Logging Options";
            // 
            // defaultFileNameResetButton
            // 
            this.defaultFileNameResetButton.Location = new System.Drawing.Point(532, 19);
            this.defaultFileNameResetButton.Name = "defaultFileNameResetButton";
            this.defaultFileNameResetButton.Size = new System.Drawing.Size(105, 29);
            this.defaultFileNameResetButton.TabIndex = 14;
            this.defaultFileNameResetButton.Text = "Save and New";
            this.defaultFileNameResetButton.UseVisualStyleBackColor = true;
            this.defaultFileNameResetButton.Click += new System.EventHandler(this.defaultFileNameResetButton_Click);
            // 
            // snoopFileNameTextBox
            // 
            this.snoopFileNameTextBox.Location = new System.Drawing.Point(21, 24);
            this.snoopFileNameTextBox.Name = "snoopFileNameTextBox";
            this.snoopFileNameTextBox.Size = new System.Drawing.Size(417, 20);
            this.snoopFileNameTextBox.TabIndex = 13;
            this.snoopFileNameTextBox.Text = "C:\\Talvavan\\SELSATRO\\Logs\\SELSATRO_Snoop_ddMMyy_hhmmss.cfa";
            // 
            // snoopLogFileNameButton
            // 
            this.snoopLogFileNameButton.Location = new System.Drawing.Point(444, 19);
            this.snoopLogFileNameButton.Name = "snoopLogFileNameButton";
            this.snoopLogFileNameButton.Size = new System.Drawing.Size(82, 29);
            this.snoopLogFileNameButton.TabIndex = 2;
            this.snoopLogFileNameButton.Text = "Browse";
            this.snoopLogFileNameButton.UseVisualStyleBackColor = true;
            this.snoopLogFileNameButton.Click += new System.EventHandler(this.snoopLogFileNameButton_Click);
            // 
            // saveSnoopFileDialog
            // 
            this.saveSnoopFileDialog.FileName = "SELSATRO_Snoop_ddMMyy_hhmmss.cfa";
            // 
            // SnoopLiveLoggingConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 377);
            this.Controls.Add(this.fileLoggingGroupBox);
            this.Controls.Add(this.logToFileCheckBox);
            this.Controls.Add(this.liveLoggingCheckBox);
            this.Controls.Add(this.liveLoggingGroupBox);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Name = "SnoopLiveLoggingConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Snoop Log Config";
            this.Load += new System.EventHandler(this.BTSnoopLiveLoggingConfig_Load);
            this.liveLoggingGroupBox.ResumeLayout(false);
            this.liveLoggingGroupBox.PerformLayout();
            this.fileLoggingGroupBox.ResumeLayout(false);
            this.fileLoggingGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox txtLiveImportIni;
    private System.Windows.Forms.Button btLiveImportIniFileSearch;
    private System.Windows.Forms.OpenFileDialog openLiveImportIniDialog;
    private System.Windows.Forms.TextBox txtLiveImportDll;
    private System.Windows.Forms.Button btLiveImportDLLSearch;
    private System.Windows.Forms.OpenFileDialog openLiveImportDllDialog;
    private System.Windows.Forms.Button btOk;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Label lbSamplePathIniFile;
    private System.Windows.Forms.Label lbSamplePathDllFile;
    private System.Windows.Forms.GroupBox liveLoggingGroupBox;
    private System.Windows.Forms.CheckBox liveLoggingCheckBox;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox logToFileCheckBox;
    private System.Windows.Forms.GroupBox fileLoggingGroupBox;
    private System.Windows.Forms.Button snoopLogFileNameButton;
    private System.Windows.Forms.SaveFileDialog saveSnoopFileDialog;
        private System.Windows.Forms.TextBox snoopFileNameTextBox;
        private System.Windows.Forms.Button defaultFileNameResetButton;
  }
}
