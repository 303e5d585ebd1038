using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.QsprWebReportViewer
{
    partial class ReportSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox displayLimitsCheckBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.CheckBox showSerialNumberInChartsCheckBox;
        private System.Windows.Forms.CheckBox excelOnUnitEndCheckbox;
        private System.Windows.Forms.CheckBox enableDebuggingCheckBox;
        private System.Windows.Forms.CheckBox appendInGoNoGoModeCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox customLimitTypeTextBox;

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
            this.displayLimitsCheckBox = new System.Windows.Forms.CheckBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.showSerialNumberInChartsCheckBox = new System.Windows.Forms.CheckBox();
            this.excelOnUnitEndCheckbox = new System.Windows.Forms.CheckBox();
            this.enableDebuggingCheckBox = new System.Windows.Forms.CheckBox();
            this.appendInGoNoGoModeCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.customLimitTypeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // displayLimitsCheckBox
            // 
            this.displayLimitsCheckBox.AutoSize = true;
            this.displayLimitsCheckBox.Location = new System.Drawing.Point(27, 28);
            this.displayLimitsCheckBox.Name = "displayLimitsCheckBox";
            this.displayLimitsCheckBox.Size = new System.Drawing.Size(157, 17);
            this.displayLimitsCheckBox.TabIndex = 0;
            this.displayLimitsCheckBox.Text = "Show upper and lower limits";
            this.displayLimitsCheckBox.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(27, 264);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(180, 264);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // showSerialNumberInChartsCheckBox
            // 
            this.showSerialNumberInChartsCheckBox.AutoSize = true;
            this.showSerialNumberInChartsCheckBox.Location = new System.Drawing.Point(27, 68);
            this.showSerialNumberInChartsCheckBox.Name = "showSerialNumberInChartsCheckBox";
            this.showSerialNumberInChartsCheckBox.Size = new System.Drawing.Size(161, 17);
            this.showSerialNumberInChartsCheckBox.TabIndex = 3;
            this.showSerialNumberInChartsCheckBox.Text = "Show serial number in charts";
            this.showSerialNumberInChartsCheckBox.UseVisualStyleBackColor = true;
            // 
            // excelOnUnitEndCheckbox
            // 
            this.excelOnUnitEndCheckbox.AutoSize = true;
            this.excelOnUnitEndCheckbox.Location = new System.Drawing.Point(27, 108);
            this.excelOnUnitEndCheckbox.Name = "excelOnUnitEndCheckbox";
            this.excelOnUnitEndCheckbox.Size = new System.Drawing.Size(177, 17);
            this.excelOnUnitEndCheckbox.TabIndex = 4;
            this.excelOnUnitEndCheckbox.Text = "Generate excel at end of testing";
            this.excelOnUnitEndCheckbox.UseVisualStyleBackColor = true;
            // 
            // enableDebuggingCheckBox
            // 
            this.enableDebuggingCheckBox.AutoSize = true;
            this.enableDebuggingCheckBox.Location = new System.Drawing.Point(27, 188);
            this.enableDebuggingCheckBox.Name = "enableDebuggingCheckBox";
            this.enableDebuggingCheckBox.Size = new System.Drawing.Size(112, 17);
            this.enableDebuggingCheckBox.TabIndex = 6;
            this.enableDebuggingCheckBox.Text = "Enable debugging";
            this.enableDebuggingCheckBox.UseVisualStyleBackColor = true;
            // 
            // appendInGoNoGoModeCheckBox
            // 
            this.appendInGoNoGoModeCheckBox.AutoSize = true;
            this.appendInGoNoGoModeCheckBox.Location = new System.Drawing.Point(27, 148);
            this.appendInGoNoGoModeCheckBox.Name = "appendInGoNoGoModeCheckBox";
            this.appendInGoNoGoModeCheckBox.Size = new System.Drawing.Size(148, 17);
            this.appendInGoNoGoModeCheckBox.TabIndex = 8;
            this.appendInGoNoGoModeCheckBox.Text = "Append in GoNoGo mode";
            this.appendInGoNoGoModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 229);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Custom limit types";
            // 
            // customLimitTypeTextBox
            // 
            this.customLimitTypeTextBox.Location = new System.Drawing.Point(125, 228);
            this.customLimitTypeTextBox.Name = "customLimitTypeTextBox";
            this.customLimitTypeTextBox.Size = new System.Drawing.Size(130, 20);
            this.customLimitTypeTextBox.TabIndex = 10;
            // 
            // ReportSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 301);
            this.Controls.Add(this.customLimitTypeTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.appendInGoNoGoModeCheckBox);
            this.Controls.Add(this.enableDebuggingCheckBox);
            this.Controls.Add(this.excelOnUnitEndCheckbox);
            this.Controls.Add(this.showSerialNumberInChartsCheckBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.displayLimitsCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportSettingsDialog";
            this.Text = "Report Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
