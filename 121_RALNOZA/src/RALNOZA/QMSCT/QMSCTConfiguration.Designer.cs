namespace RALNOZA.QMSCT
{
    partial class QMSCTConfiguration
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_NumOfUnits = new System.Windows.Forms.Label();
            this.comboBox_NumOfUnits = new System.Windows.Forms.ComboBox();
            this.button_resetStationYield = new System.Windows.Forms.Button();
            this.label_StationName = new System.Windows.Forms.Label();
            this.comboBox_Language = new System.Windows.Forms.ComboBox();
            this.label_Language = new System.Windows.Forms.Label();
            this.checkBox_SameColor = new System.Windows.Forms.CheckBox();
            this.checkBox_DisplayDebugMessages = new System.Windows.Forms.CheckBox();
            this.textBox_StationName = new System.Windows.Forms.TextBox();
            this.stationName_Browsebutton = new System.Windows.Forms.Button();
            this.checkBox_GetSNFromEngine = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label_NumOfUnits
            // 
            this.label_NumOfUnits.AutoSize = true;
            this.label_NumOfUnits.Location = new System.Drawing.Point(21, 65);
            this.label_NumOfUnits.Name = "label_NumOfUnits";
            this.label_NumOfUnits.Size = new System.Drawing.Size(91, 13);
            this.label_NumOfUnits.TabIndex = 0;
            this.label_NumOfUnits.Text = "Number of Panels";
            // 
            // comboBox_NumOfUnits
            // 
            this.comboBox_NumOfUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_NumOfUnits.FormattingEnabled = true;
            this.comboBox_NumOfUnits.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboBox_NumOfUnits.Location = new System.Drawing.Point(24, 86);
            this.comboBox_NumOfUnits.Name = "comboBox_NumOfUnits";
            this.comboBox_NumOfUnits.Size = new System.Drawing.Size(121, 21);
            this.comboBox_NumOfUnits.TabIndex = 9;
            this.comboBox_NumOfUnits.SelectedValueChanged += new System.EventHandler(this.qmsctConfig_Gui_Change);
            // 
            // button_resetStationYield
            // 
            this.button_resetStationYield.Location = new System.Drawing.Point(575, 27);
            this.button_resetStationYield.Name = "button_resetStationYield";
            this.button_resetStationYield.Size = new System.Drawing.Size(139, 23);
            this.button_resetStationYield.TabIndex = 46;
            this.button_resetStationYield.Text = "Reset Station Yield";
            this.button_resetStationYield.UseVisualStyleBackColor = true;
            this.button_resetStationYield.Click += new System.EventHandler(this.button_resetStationYield_Click);
            // 
            // label_StationName
            // 
            this.label_StationName.AutoSize = true;
            this.label_StationName.Location = new System.Drawing.Point(21, 12);
            this.label_StationName.Name = "label_StationName";
            this.label_StationName.Size = new System.Drawing.Size(74, 13);
            this.label_StationName.TabIndex = 45;
            this.label_StationName.Text = "Station Name:";
            // 
            // comboBox_Language
            // 
            this.comboBox_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Language.FormattingEnabled = true;
            this.comboBox_Language.Location = new System.Drawing.Point(236, 86);
            this.comboBox_Language.Name = "comboBox_Language";
            this.comboBox_Language.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Language.TabIndex = 41;
            this.comboBox_Language.SelectedValueChanged += new System.EventHandler(this.qmsctConfig_Gui_Change);
            // 
            // label_Language
            // 
            this.label_Language.AutoSize = true;
            this.label_Language.Location = new System.Drawing.Point(233, 65);
            this.label_Language.Name = "label_Language";
            this.label_Language.Size = new System.Drawing.Size(55, 13);
            this.label_Language.TabIndex = 42;
            this.label_Language.Text = "Language";
            // 
            // checkBox_SameColor
            // 
            this.checkBox_SameColor.AutoSize = true;
            this.checkBox_SameColor.Location = new System.Drawing.Point(760, 88);
            this.checkBox_SameColor.Name = "checkBox_SameColor";
            this.checkBox_SameColor.Size = new System.Drawing.Size(80, 17);
            this.checkBox_SameColor.TabIndex = 40;
            this.checkBox_SameColor.Text = "Same Color";
            this.checkBox_SameColor.UseVisualStyleBackColor = true;
            this.checkBox_SameColor.CheckedChanged += new System.EventHandler(this.qmsctConfig_Gui_Change);
            // 
            // checkBox_DisplayDebugMessages
            // 
            this.checkBox_DisplayDebugMessages.AutoSize = true;
            this.checkBox_DisplayDebugMessages.Location = new System.Drawing.Point(575, 88);
            this.checkBox_DisplayDebugMessages.Name = "checkBox_DisplayDebugMessages";
            this.checkBox_DisplayDebugMessages.Size = new System.Drawing.Size(146, 17);
            this.checkBox_DisplayDebugMessages.TabIndex = 32;
            this.checkBox_DisplayDebugMessages.Text = "Display Debug Messages";
            this.checkBox_DisplayDebugMessages.UseVisualStyleBackColor = true;
            this.checkBox_DisplayDebugMessages.CheckedChanged += new System.EventHandler(this.qmsctConfig_Gui_Change);
            // 
            // textBox_StationName
            // 
            this.textBox_StationName.Location = new System.Drawing.Point(24, 27);
            this.textBox_StationName.Name = "textBox_StationName";
            this.textBox_StationName.ReadOnly = true;
            this.textBox_StationName.Size = new System.Drawing.Size(401, 20);
            this.textBox_StationName.TabIndex = 47;
            // 
            // stationName_Browsebutton
            // 
            this.stationName_Browsebutton.Location = new System.Drawing.Point(441, 27);
            this.stationName_Browsebutton.Name = "stationName_Browsebutton";
            this.stationName_Browsebutton.Size = new System.Drawing.Size(75, 23);
            this.stationName_Browsebutton.TabIndex = 48;
            this.stationName_Browsebutton.Text = "Browse";
            this.stationName_Browsebutton.UseVisualStyleBackColor = true;
            this.stationName_Browsebutton.Click += new System.EventHandler(this.stationName_Browsebutton_Click);
            // 
            // checkBox_GetSNFromEngine
            // 
            this.checkBox_GetSNFromEngine.AutoSize = true;
            this.checkBox_GetSNFromEngine.Location = new System.Drawing.Point(393, 88);
            this.checkBox_GetSNFromEngine.Name = "checkBox_GetSNFromEngine";
            this.checkBox_GetSNFromEngine.Size = new System.Drawing.Size(123, 17);
            this.checkBox_GetSNFromEngine.TabIndex = 49;
            this.checkBox_GetSNFromEngine.Text = "Get SN From Engine";
            this.checkBox_GetSNFromEngine.UseVisualStyleBackColor = true;
            this.checkBox_GetSNFromEngine.CheckedChanged += new System.EventHandler(this.qmsctConfig_Gui_Change);
            // 
            // QMSCTConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_GetSNFromEngine);
            this.Controls.Add(this.stationName_Browsebutton);
            this.Controls.Add(this.textBox_StationName);
            this.Controls.Add(this.label_StationName);
            this.Controls.Add(this.button_resetStationYield);
            this.Controls.Add(this.label_NumOfUnits);
            this.Controls.Add(this.comboBox_NumOfUnits);
            this.Controls.Add(this.label_Language);
            this.Controls.Add(this.checkBox_SameColor);
            this.Controls.Add(this.comboBox_Language);
            this.Controls.Add(this.checkBox_DisplayDebugMessages);
            this.Name = "QMSCTConfiguration";
            this.Size = new System.Drawing.Size(900, 125);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_NumOfUnits;
        private System.Windows.Forms.ComboBox comboBox_NumOfUnits;
        private System.Windows.Forms.CheckBox checkBox_SameColor;
        private System.Windows.Forms.ComboBox comboBox_Language;
        private System.Windows.Forms.Label label_Language;
        private System.Windows.Forms.CheckBox checkBox_DisplayDebugMessages;
        private System.Windows.Forms.Label label_StationName;
        private System.Windows.Forms.Button button_resetStationYield;
        public System.Windows.Forms.TextBox textBox_StationName;
        private System.Windows.Forms.Button stationName_Browsebutton;
        private System.Windows.Forms.CheckBox checkBox_GetSNFromEngine;
    }
}
