namespace RALNOZA.QTMApplication.Dialogs
{
    partial class BailOutDetails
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
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonBoth = new System.Windows.Forms.RadioButton();
            this.radioButtonTests = new System.Windows.Forms.RadioButton();
            this.radioButtonTestCases = new System.Windows.Forms.RadioButton();
            this.textBoxFixedNumber = new System.Windows.Forms.TextBox();
            this.textBoxFixedPercentageConsective = new System.Windows.Forms.TextBox();
            this.textBoxFixedNumberConsective = new System.Windows.Forms.TextBox();
            this.textBoxFixedPercentage = new System.Windows.Forms.TextBox();
            this.labelFixedNumber = new System.Windows.Forms.Label();
            this.labelFixedPercentage = new System.Windows.Forms.Label();
            this.labelFixedConsective = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxType.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.radioButtonNone);
            this.groupBoxType.Controls.Add(this.radioButtonBoth);
            this.groupBoxType.Controls.Add(this.radioButtonTests);
            this.groupBoxType.Controls.Add(this.radioButtonTestCases);
            this.groupBoxType.Location = new System.Drawing.Point(12, 6);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(260, 115);
            this.groupBoxType.TabIndex = 0;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "For Failures Apply On :";
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Location = new System.Drawing.Point(6, 19);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonNone.TabIndex = 0;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "None";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // radioButtonBoth
            // 
            this.radioButtonBoth.AutoSize = true;
            this.radioButtonBoth.Location = new System.Drawing.Point(6, 88);
            this.radioButtonBoth.Name = "radioButtonBoth";
            this.radioButtonBoth.Size = new System.Drawing.Size(47, 17);
            this.radioButtonBoth.TabIndex = 3;
            this.radioButtonBoth.TabStop = true;
            this.radioButtonBoth.Text = "Both";
            this.radioButtonBoth.UseVisualStyleBackColor = true;
            this.radioButtonBoth.Visible = false;
            // 
            // radioButtonTests
            // 
            this.radioButtonTests.AutoSize = true;
            this.radioButtonTests.Location = new System.Drawing.Point(6, 42);
            this.radioButtonTests.Name = "radioButtonTests";
            this.radioButtonTests.Size = new System.Drawing.Size(51, 17);
            this.radioButtonTests.TabIndex = 1;
            this.radioButtonTests.TabStop = true;
            this.radioButtonTests.Text = "Tests";
            this.radioButtonTests.UseVisualStyleBackColor = true;
            this.radioButtonTests.Visible = false;
            // 
            // radioButtonTestCases
            // 
            this.radioButtonTestCases.AutoSize = true;
            this.radioButtonTestCases.Location = new System.Drawing.Point(6, 65);
            this.radioButtonTestCases.Name = "radioButtonTestCases";
            this.radioButtonTestCases.Size = new System.Drawing.Size(78, 17);
            this.radioButtonTestCases.TabIndex = 2;
            this.radioButtonTestCases.TabStop = true;
            this.radioButtonTestCases.Text = "Test Cases";
            this.radioButtonTestCases.UseVisualStyleBackColor = true;
            this.radioButtonTestCases.CheckedChanged += new System.EventHandler(this.radioButtonTestCases_CheckedChanged);
            // 
            // textBoxFixedNumber
            // 
            this.textBoxFixedNumber.Location = new System.Drawing.Point(167, 134);
            this.textBoxFixedNumber.Name = "textBoxFixedNumber";
            this.textBoxFixedNumber.Size = new System.Drawing.Size(105, 20);
            this.textBoxFixedNumber.TabIndex = 4;
            this.textBoxFixedNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFixedNumber_KeyPress);
            // 
            // textBoxFixedPercentageConsective
            // 
            this.textBoxFixedPercentageConsective.Location = new System.Drawing.Point(167, 214);
            this.textBoxFixedPercentageConsective.Name = "textBoxFixedPercentageConsective";
            this.textBoxFixedPercentageConsective.Size = new System.Drawing.Size(105, 20);
            this.textBoxFixedPercentageConsective.TabIndex = 7;
            this.textBoxFixedPercentageConsective.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFixedPercentageConsective_KeyPress);
            // 
            // textBoxFixedNumberConsective
            // 
            this.textBoxFixedNumberConsective.Location = new System.Drawing.Point(167, 188);
            this.textBoxFixedNumberConsective.Name = "textBoxFixedNumberConsective";
            this.textBoxFixedNumberConsective.Size = new System.Drawing.Size(105, 20);
            this.textBoxFixedNumberConsective.TabIndex = 6;
            this.textBoxFixedNumberConsective.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFixedNumberConsective_KeyPress);
            // 
            // textBoxFixedPercentage
            // 
            this.textBoxFixedPercentage.Location = new System.Drawing.Point(167, 162);
            this.textBoxFixedPercentage.Name = "textBoxFixedPercentage";
            this.textBoxFixedPercentage.Size = new System.Drawing.Size(105, 20);
            this.textBoxFixedPercentage.TabIndex = 5;
            this.textBoxFixedPercentage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFixedPercentage_KeyPress);
            // 
            // labelFixedNumber
            // 
            this.labelFixedNumber.AutoSize = true;
            this.labelFixedNumber.Location = new System.Drawing.Point(9, 134);
            this.labelFixedNumber.Name = "labelFixedNumber";
            this.labelFixedNumber.Size = new System.Drawing.Size(78, 13);
            this.labelFixedNumber.TabIndex = 5;
            this.labelFixedNumber.Text = "Fixed Number :";
            // 
            // labelFixedPercentage
            // 
            this.labelFixedPercentage.AutoSize = true;
            this.labelFixedPercentage.Location = new System.Drawing.Point(9, 162);
            this.labelFixedPercentage.Name = "labelFixedPercentage";
            this.labelFixedPercentage.Size = new System.Drawing.Size(96, 13);
            this.labelFixedPercentage.TabIndex = 6;
            this.labelFixedPercentage.Text = "Fixed Percentage :";
            // 
            // labelFixedConsective
            // 
            this.labelFixedConsective.AutoSize = true;
            this.labelFixedConsective.Location = new System.Drawing.Point(9, 188);
            this.labelFixedConsective.Name = "labelFixedConsective";
            this.labelFixedConsective.Size = new System.Drawing.Size(134, 13);
            this.labelFixedConsective.TabIndex = 7;
            this.labelFixedConsective.Text = "Fixed Number Consective :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Fixed Percentage Consective :";
            // 
            // BailOutDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 242);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelFixedConsective);
            this.Controls.Add(this.labelFixedPercentage);
            this.Controls.Add(this.labelFixedNumber);
            this.Controls.Add(this.textBoxFixedPercentage);
            this.Controls.Add(this.textBoxFixedNumberConsective);
            this.Controls.Add(this.textBoxFixedPercentageConsective);
            this.Controls.Add(this.textBoxFixedNumber);
            this.Controls.Add(this.groupBoxType);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 280);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 280);
            this.Name = "BailOutDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tree Bail Out Details On Test Failure";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BailOutDetails_FormClosing);
            this.Load += new System.EventHandler(this.BailOutDetails_Load);
            this.groupBoxType.ResumeLayout(false);
            this.groupBoxType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.RadioButton radioButtonBoth;
        private System.Windows.Forms.RadioButton radioButtonTests;
        private System.Windows.Forms.RadioButton radioButtonTestCases;
        private System.Windows.Forms.TextBox textBoxFixedNumber;
        private System.Windows.Forms.TextBox textBoxFixedPercentageConsective;
        private System.Windows.Forms.TextBox textBoxFixedNumberConsective;
        private System.Windows.Forms.TextBox textBoxFixedPercentage;
        private System.Windows.Forms.Label labelFixedNumber;
        private System.Windows.Forms.Label labelFixedPercentage;
        private System.Windows.Forms.Label labelFixedConsective;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButtonNone;
    }
}
