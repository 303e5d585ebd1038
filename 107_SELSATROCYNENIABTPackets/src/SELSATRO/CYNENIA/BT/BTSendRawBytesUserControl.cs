/*
 * Lets the user type a hex string, turns it into bytes, optionally puts a one-byte packet type
 * chosen from ProtocolByte in front, and passes the result to the worker thread's SendRawBytes.
 * The raw-bytes combo box also serves as a history list. Each send moves the text to the top of
 * that list. GetConfiguration and SetConfiguration save and restore the list as a count plus
 * numbered string entries. The constructor must call InitializeComponent before it touches any
 * combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public class BTSendRawBytesUserControl : UserControlBase, IConfigurable
    {
        private BTMainWorkerThread btMainWorkerThread;

        public BTSendRawBytesUserControl(BTMainWorkerThread btMainWorkerThread)
            : base("Send Raw Bluetooth Bytes")
        {
            InitializeComponent();

            this.btMainWorkerThread = btMainWorkerThread;

            this.comboBoxBTProtocolByte.DataSource = Enum.GetValues(typeof(ProtocolByte));
            // GetValues returns the enum members in value order, starting at 1, so value minus one
            // gives the list index: COMMAND (1) selects index 0.
            this.comboBoxBTProtocolByte.SelectedIndex = (int)this.protocolByte - 1;
        }

        public Configuration GetConfiguration()
        {
            // Entries are saved as RawBytePacket1..N in list order, so the most recently sent
            // string is saved first.
            int numberOfRawBytePackets = this.comboBoxBTRawBytes.Items.Count;
            this.configuration.SetInt("RawBytePacketCount", numberOfRawBytePackets);
            for (int index = 1; index <= numberOfRawBytePackets; ++index)
            {
                string configurationName = string.Format("RawBytePacket{0}", index);
                this.configuration.SetString(configurationName, this.comboBoxBTRawBytes.Items[index - 1].ToString());
            }
            return this.configuration;
        }

        public void SetConfiguration(Configuration configuration)
        {
            // When the count is missing, one entry is read; a missing entry falls back to the
            // current edit text. Strings already in the list are skipped, so loading never creates
            // duplicates.
            int numberOfRawBytePackets = configuration.GetInt("RawBytePacketCount", 1);
            for (int index = 1; index <= numberOfRawBytePackets; ++index)
            {
                string configurationName = string.Format("RawBytePacket{0}", index);
                string rawBytePacket = configuration.GetString(configurationName, this.comboBoxBTRawBytes.Text);
                if (!this.comboBoxBTRawBytes.Items.Contains(rawBytePacket))
                {
                    this.comboBoxBTRawBytes.Items.Add(rawBytePacket);
                }
            }
        } // SetConfiguration()

        private void buttonSendRawBytes_Click(object sender, EventArgs e)
        {
            // The stripped text is written back, so "03 0C 00" becomes "030C00" both on screen and
            // in the history.
            this.comboBoxBTRawBytes.Text = this.comboBoxBTRawBytes.Text.Replace(" ", "");

            // The pattern needs at least one digit, so empty input is rejected here too.
            if (!this.ConfirmHex(this.comboBoxBTRawBytes.Text.ToString()))
            {
                MessageBox.Show("Value is not HEX, command not sent");
                return;
            }
            // An odd length gets a leading zero: "30C00" becomes "030C00", which parses to 03 0C
            // 00.
            if (this.comboBoxBTRawBytes.Text.Length %2 != 0)
            {
                comboBoxBTRawBytes.Text = "0" + this.comboBoxBTRawBytes.Text;
            }

            // Two hex characters make one byte, plus slot 0 for the protocol byte: "030C00" needs
            // 4 bytes.
            Byte[] rawBytes = new Byte[this.comboBoxBTRawBytes.Text.Length / 2 + 1]; // + 1 for the ID field
            if (this.checkBoxNoProtocolID.CheckState != CheckState.Checked)
            {
                rawBytes[0] = (Byte)((ProtocolByte)comboBoxBTProtocolByte.SelectedItem);
                int index = 0;
                int rawBytesIndex = 1;
                while (index < this.comboBoxBTRawBytes.Text.Length)
                {
                    // Reads the next two characters as one byte; the index moves by two each pass.
                    rawBytes[rawBytesIndex] = Byte.Parse(this.comboBoxBTRawBytes.Text.Substring(index, 2), System.Globalization.NumberStyles.HexNumber);
                    ++index;
                    ++index;
                    ++rawBytesIndex;
                }
            }
            else
            {
                // Replaces the array with one of the exact length, since no prefix slot is needed.
                rawBytes = new Byte[this.comboBoxBTRawBytes.Text.Length / 2]; // No ID field.
                int index = 0;
                int rawBytesIndex = 0;
                while (index < this.comboBoxBTRawBytes.Text.Length)
                {
                    rawBytes[rawBytesIndex] = Byte.Parse(this.comboBoxBTRawBytes.Text.Substring(index, 2), System.Globalization.NumberStyles.HexNumber);
                    ++index;
                    ++index;
                    ++rawBytesIndex;
                }
            }

            if (rawBytes.Length != 0)
            {
                this.btMainWorkerThread.SendRawBytes(rawBytes);
            }

            if (!String.IsNullOrWhiteSpace(comboBoxBTRawBytes.Text))
            {
                // move last used command to top of combo box
                int selectedIndex = comboBoxBTRawBytes.Items.IndexOf(comboBoxBTRawBytes.Text);
                // Inserting first shifts any old copy down by one, so it is removed at
                // selectedIndex + 1. Example: [A, B] with text B gives [B, A, B], then [B, A].
                comboBoxBTRawBytes.Items.Insert(0, comboBoxBTRawBytes.Text);
                if (selectedIndex != -1)
                {
                    comboBoxBTRawBytes.Items.RemoveAt(selectedIndex + 1);
                    // Puts the entry that was moved to the top back into the edit box.
                    comboBoxBTRawBytes.Text = comboBoxBTRawBytes.Items[0].ToString();
                }
            }

            return;
        }

        private bool ConfirmHex(string hexString)
        {
            // IgnoreCase accepts lowercase digits, which the HexNumber parse also accepts.
            Regex isHEX = new Regex("^[0-9A-F]+$", RegexOptions.IgnoreCase);
            return isHEX.IsMatch(hexString);
        }

        private void checkBoxNoProtocolID_CheckedChanged(object sender, EventArgs e)
        {
            // While no prefix is sent, the selector is disabled, because its value is ignored.
            if (this.checkBoxNoProtocolID.Checked)
            {
                this.comboBoxBTProtocolByte.Enabled = false;
                return;
            }
            this.comboBoxBTProtocolByte.Enabled = true;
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
            this.buttonSendRawBytes = new System.Windows.Forms.Button();
            this.groupBoxRawBytesWithID = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxBTProtocolByte = new System.Windows.Forms.ComboBox();
            this.comboBoxBTRawBytes = new System.Windows.Forms.ComboBox();
            this.checkBoxNoProtocolID = new System.Windows.Forms.CheckBox();
            this.groupBoxRawBytesWithID.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSendRawBytes
            // 
            this.buttonSendRawBytes.Location = new System.Drawing.Point(7, 90);
            this.buttonSendRawBytes.Name = "buttonSendRawBytes";
            this.buttonSendRawBytes.Size = new System.Drawing.Size(393, 60);
            this.buttonSendRawBytes.TabIndex = 1;
            this.buttonSendRawBytes.Text = "Send";
            this.buttonSendRawBytes.UseVisualStyleBackColor = true;
            this.buttonSendRawBytes.Click += new System.EventHandler(this.buttonSendRawBytes_Click);
            // 
            // groupBoxRawBytesWithID
            // 
            this.groupBoxRawBytesWithID.Controls.Add(this.label1);
            this.groupBoxRawBytesWithID.Controls.Add(this.comboBoxBTProtocolByte);
            this.groupBoxRawBytesWithID.Controls.Add(this.comboBoxBTRawBytes);
            this.groupBoxRawBytesWithID.Controls.Add(this.checkBoxNoProtocolID);
            this.groupBoxRawBytesWithID.Controls.Add(this.buttonSendRawBytes);
            this.groupBoxRawBytesWithID.Location = new System.Drawing.Point(14, 16);
            this.groupBoxRawBytesWithID.Name = "groupBoxRawBytesWithID";
            this.groupBoxRawBytesWithID.Size = new System.Drawing.Size(413, 156);
            this.groupBoxRawBytesWithID.TabIndex = 2;
            this.groupBoxRawBytesWithID.TabStop = false;
            this.groupBoxRawBytesWithID.Text = "Send Raw Bytes";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(203, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Protocol Byte:";
            // 
            // comboBoxBTProtocolByte
            // 
            this.comboBoxBTProtocolByte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBTProtocolByte.FormattingEnabled = true;
            this.comboBoxBTProtocolByte.Location = new System.Drawing.Point(279, 19);
            this.comboBoxBTProtocolByte.Name = "comboBoxBTProtocolByte";
            this.comboBoxBTProtocolByte.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBTProtocolByte.TabIndex = 4;
            // 
            // comboBoxBTRawBytes
            // 
            this.comboBoxBTRawBytes.FormattingEnabled = true;
            this.comboBoxBTRawBytes.Items.AddRange(new object[] {
            "030C00"});
            this.comboBoxBTRawBytes.Location = new System.Drawing.Point(7, 50);
            this.comboBoxBTRawBytes.Name = "comboBoxBTRawBytes";
            this.comboBoxBTRawBytes.Size = new System.Drawing.Size(393, 21);
            this.comboBoxBTRawBytes.TabIndex = 3;
            this.comboBoxBTRawBytes.Text = "030C00";
            // 
            // checkBoxNoProtocolID
            // 
            this.checkBoxNoProtocolID.AutoSize = true;
            this.checkBoxNoProtocolID.Location = new System.Drawing.Point(7, 21);
            this.checkBoxNoProtocolID.Name = "checkBoxNoProtocolID";
            this.checkBoxNoProtocolID.Size = new System.Drawing.Size(123, 17);
            this.checkBoxNoProtocolID.TabIndex = 2;
            this.checkBoxNoProtocolID.Text = "No Protocol ID Byte ";
            this.checkBoxNoProtocolID.UseVisualStyleBackColor = true;
            this.checkBoxNoProtocolID.CheckedChanged += new System.EventHandler(this.checkBoxNoProtocolID_CheckedChanged);
            // 
            // BTSendRawBytesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRawBytesWithID);
            this.Name = "BTSendRawBytesUserControl";
            this.Size = new System.Drawing.Size(515, 356);
            this.groupBoxRawBytesWithID.ResumeLayout(false);
            this.groupBoxRawBytesWithID.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSendRawBytes;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Used only for the initial selection. The byte that is sent comes from the combo box's
        /// current item.
        /// </summary>
        private ProtocolByte protocolByte = ProtocolByte.COMMAND;
        /// <summary>
        /// Values are contiguous from 1, which the constructor's index arithmetic relies on.
        /// </summary>
        private enum ProtocolByte
        {
            COMMAND = 0x1,
            ACL_DATA = 0x2,
            SYNCHRONOUS_DATA = 0x3,
            EVENT = 0x4,
            ISO_DATA = 0x5,
        }

        private System.Windows.Forms.GroupBox groupBoxRawBytesWithID;
        private System.Windows.Forms.CheckBox checkBoxNoProtocolID;
        private System.Windows.Forms.ComboBox comboBoxBTRawBytes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxBTProtocolByte;
    }
}
