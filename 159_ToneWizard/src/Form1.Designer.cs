#pragma warning disable 1591

namespace ToneWizard
{
    partial class Form1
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.comboBoxBw = new System.Windows.Forms.ComboBox();
            this.comboBoxBwIndex = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxTPIndex = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.buttonSaveFile = new System.Windows.Forms.Button();
            this.buttonNewTonePlan = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxPhy = new System.Windows.Forms.ComboBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.DimGray;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(101, 201);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersWidth = 100;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(822, 357);
            this.dataGridView1.TabIndex = 15;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // comboBoxBw
            // 
            this.comboBoxBw.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.comboBoxBw.FormattingEnabled = true;
            this.comboBoxBw.Items.AddRange(new object[] {
            "BW20",
            "BW40",
            "BW80",
            "BW80+80/BW160"});
            this.comboBoxBw.Location = new System.Drawing.Point(245, 49);
            this.comboBoxBw.Name = "comboBoxBw";
            this.comboBoxBw.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBw.TabIndex = 33;
            this.comboBoxBw.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBoxBwIndex
            // 
            this.comboBoxBwIndex.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.comboBoxBwIndex.FormattingEnabled = true;
            this.comboBoxBwIndex.Items.AddRange(new object[] {
            "1st 20MHz",
            "2nd 20MHz",
            "3rd 20MHz",
            "4th 20MHz",
            "5th 20MHz",
            "6th 20MHz",
            "7th 20MHz",
            "8th 20MHz"});
            this.comboBoxBwIndex.Location = new System.Drawing.Point(245, 85);
            this.comboBoxBwIndex.Name = "comboBoxBwIndex";
            this.comboBoxBwIndex.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBwIndex.TabIndex = 34;
            this.comboBoxBwIndex.SelectedIndexChanged += new System.EventHandler(this.comboBoxBwIndex_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.label1.Location = new System.Drawing.Point(106, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 15);
            this.label1.TabIndex = 35;
            this.label1.Text = "Bandwidth";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.label2.Location = new System.Drawing.Point(106, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 15);
            this.label2.TabIndex = 36;
            this.label2.Text = "20MHz Index";
            // 
            // comboBoxTPIndex
            // 
            this.comboBoxTPIndex.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.comboBoxTPIndex.FormattingEnabled = true;
            this.comboBoxTPIndex.Items.AddRange(new object[] {
            "b00000000__26_26_26_26_26_26_26_26_26",
            "b00000001__26_26_26_26_26_26_26_52",
            "b00000010__26_26_26_26_26_52_26_26",
            "b00000011__26_26_26_26_26_52_52",
            "b00000100__26_26_52_26_26_26_26_26",
            "b00000101__26_26_52_26_26_26_52",
            "b00000110__26_26_52_26_52_26_26",
            "b00000111__26_26_52_26_52_52",
            "b00001000__52_26_26_26_26_26_26_26",
            "b00001001__52_26_26_26_26_26_52",
            "b00001010__52_26_26_26_52_26_26",
            "b00001011__52_26_26_26_52_52",
            "b00001100__52_52_26_26_26_26_26",
            "b00001101__52_52_26_26_26_52",
            "b00001110__52_52_26_52_26_26",
            "b00001111__52_52_26_52_52",
            "b00010y2y1y0__52_52_106",
            "b00011y2y1y0__106_52_52",
            "b00100y2y1y0__26_26_26_26_26_106",
            "b00101y2y1y0__26_26_52_26_106",
            "b00110y2y1y0__52_26_26_26_106",
            "b00111y2y1y0__52_52_26_106",
            "b01000y2y1y0__106_26_26_26_26_26",
            "b01001y2y1y0__106_26_26_26_52",
            "b01010y2y1y0__106_26_52_26_26",
            "b01011y2y1y0__106_26_52_52",
            "b0110y1y0z1z0__106_106",
            "b01110000__52_52_52_52",
            "b01110001__242-E",
            "b01110010__484-E",
            "b01110011__996-E",
            "b10y2y1y0z2z1z0__106_26_106",
            "b11000y2y1y0__242",
            "b11001y2y1y0__484",
            "b11010y2y1y0__996",
            "b11011y2y1y0__996_996"});
            this.comboBoxTPIndex.Location = new System.Drawing.Point(245, 126);
            this.comboBoxTPIndex.Name = "comboBoxTPIndex";
            this.comboBoxTPIndex.Size = new System.Drawing.Size(251, 21);
            this.comboBoxTPIndex.TabIndex = 37;
            this.comboBoxTPIndex.SelectedIndexChanged += new System.EventHandler(this.comboBoxTPIndex_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.label3.Location = new System.Drawing.Point(106, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 15);
            this.label3.TabIndex = 38;
            this.label3.Text = "RU Allocation Index";
            // 
            // buttonLoadFile
            // 
            this.buttonLoadFile.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.buttonLoadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadFile.ForeColor = System.Drawing.Color.Black;
            this.buttonLoadFile.Location = new System.Drawing.Point(767, 85);
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.Size = new System.Drawing.Size(156, 23);
            this.buttonLoadFile.TabIndex = 39;
            this.buttonLoadFile.Text = "Load Tone Plan File";
            this.buttonLoadFile.UseVisualStyleBackColor = false;
            this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // buttonSaveFile
            // 
            this.buttonSaveFile.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.buttonSaveFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveFile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonSaveFile.Location = new System.Drawing.Point(767, 126);
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.Size = new System.Drawing.Size(156, 23);
            this.buttonSaveFile.TabIndex = 40;
            this.buttonSaveFile.Text = "Save Tone Plan File";
            this.buttonSaveFile.UseVisualStyleBackColor = false;
            this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // buttonNewTonePlan
            // 
            this.buttonNewTonePlan.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.buttonNewTonePlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewTonePlan.ForeColor = System.Drawing.Color.Black;
            this.buttonNewTonePlan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewTonePlan.Location = new System.Drawing.Point(767, 46);
            this.buttonNewTonePlan.Name = "buttonNewTonePlan";
            this.buttonNewTonePlan.Size = new System.Drawing.Size(156, 23);
            this.buttonNewTonePlan.TabIndex = 41;
            this.buttonNewTonePlan.Text = "New Tone Plan";
            this.buttonNewTonePlan.UseVisualStyleBackColor = false;
            this.buttonNewTonePlan.Click += new System.EventHandler(this.buttonNewTonePlan_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.label4.Location = new System.Drawing.Point(106, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 15);
            this.label4.TabIndex = 42;
            this.label4.Text = "PHY";
            this.label4.Visible = false;
            // 
            // comboBoxPhy
            // 
            this.comboBoxPhy.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.comboBoxPhy.FormattingEnabled = true;
            this.comboBoxPhy.Location = new System.Drawing.Point(244, 3);
            this.comboBoxPhy.Name = "comboBoxPhy";
            this.comboBoxPhy.Size = new System.Drawing.Size(120, 21);
            this.comboBoxPhy.TabIndex = 43;
            this.comboBoxPhy.Visible = false;
            this.comboBoxPhy.SelectedIndexChanged += new System.EventHandler(this.comboBoxPhy_SelectedIndexChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(101, 596);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(822, 120);
            this.richTextBox1.TabIndex = 44;
            this.richTextBox1.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.label5.Location = new System.Drawing.Point(106, 570);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 18);
            this.label5.TabIndex = 45;
            this.label5.Text = "Message";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1030, 570);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.comboBoxPhy);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonNewTonePlan);
            this.Controls.Add(this.buttonSaveFile);
            this.Controls.Add(this.buttonLoadFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxTPIndex);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxBwIndex);
            this.Controls.Add(this.comboBoxBw);
            this.Controls.Add(this.dataGridView1);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "11AX Tone Plan Wizard Ver. 3.04, Copyright (c) 2016-2020 Talvavan Technologies, Inc" +
    ".  All rights reserved.";
            this.TransparencyKey = System.Drawing.Color.WhiteSmoke;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboBoxBw;
        private System.Windows.Forms.ComboBox comboBoxBwIndex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxTPIndex;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLoadFile;
        private System.Windows.Forms.Button buttonSaveFile;
        private System.Windows.Forms.Button buttonNewTonePlan;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxPhy;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label5;
    }
}

#pragma warning restore 1591
