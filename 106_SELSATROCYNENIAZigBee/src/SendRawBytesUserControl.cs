/*
 * Checks that typed or chosen hex text is valid, turns it into bytes and passes them to the worker
 * thread's SendRawBytes. The combo box list serves as a send history with the most recent entry
 * first. GetConfiguration and SetConfiguration save and restore that list as a count plus numbered
 * string keys.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SELSATRO.Framework;
using System.Text.RegularExpressions;

namespace SELSATRO.CYNENIA.ZigBee
{
    public partial class SendRawBytesUserControl : UserControlBase, IConfigurable
    {
        private ZigBeeMainWorkerThread zigBeeMainWorkerThread;

        public SendRawBytesUserControl(ZigBeeMainWorkerThread zigBeeMainWorkerThread)
            : base("Send Raw 15.4 Bytes")
        {
            InitializeComponent();
            this.zigBeeMainWorkerThread = zigBeeMainWorkerThread;
        }

        public Configuration GetConfiguration()
        {
            int rawBytePacketCount = comboBoxRawBytes.Items.Count;
            configuration.SetInt("RawBytePacketCount", rawBytePacketCount);
            // Keys are 1-based while item indexes are 0-based, so with three items RawBytePacket1
            // to RawBytePacket3 hold Items[0] to Items[2].
            for (int i = 1; i <= rawBytePacketCount; i++)
            {
                string key = string.Format("RawBytePacket{0}", i);
            configuration.SetString(key, comboBoxRawBytes.Items[i - 1].ToString());
            }
		    return configuration;
        }


        public void SetConfiguration(Configuration configuration)
        {
 	       // With no saved count this reads one packet, and a missing packet key falls back to the
 	       // current text; the Contains check stops that default being added twice.
 	       int rawBytePacketCount = configuration.GetInt("RawBytePacketCount", 1);
            for (int i = 1; i <= rawBytePacketCount; i++)
            {
                string key = string.Format("RawBytePacket{0}", i);
                string value = configuration.GetString(key, (string)comboBoxRawBytes.Text);
                if (!comboBoxRawBytes.Items.Contains(value))
                {
                    comboBoxRawBytes.Items.Add(value);
                }
            }
        }

        private void buttonSendRawBytes_Click(object sender, EventArgs e)
        {
            // Validation runs before padding, and the regex rejects both empty text and spaces.
            if (!ConfirmHex(comboBoxRawBytes.Text.ToString()))
            {
                MessageBox.Show("Value is not HEX, command not sent");
                return;
            }
            //pad with 0 if odd number of HEX
            if ((comboBoxRawBytes.Text.Length % 2) != 0)
            {
                // Odd-length text gets a leading zero, so "ABC" becomes "0ABC" and sends 0x0A,
                // 0xBC.
                comboBoxRawBytes.Text = "0" + comboBoxRawBytes.Text;
            }

            Byte[] rawBytes = new Byte[comboBoxRawBytes.Text.Length / 2 + 1];  //r+1 because odd number of HEX will had odd length string
            //convert ASCII to byte[]
            rawBytes = new Byte[comboBoxRawBytes.Text.Length / 2];
            int jj = 0;
            // Each pass reads two characters: the extra i++ in the body skips the second one, and
            // jj tracks the output byte.
            for (int i = 0; i < comboBoxRawBytes.Text.Length; i++)
            {
                rawBytes[jj] = Byte.Parse(comboBoxRawBytes.Text.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                i++;
                jj++;
            }
            if (rawBytes.Length > 0)
            {
                zigBeeMainWorkerThread.SendRawBytes(rawBytes);
            }
            //push/pull the last written Raw Bytes string
            if (!string.IsNullOrWhiteSpace(comboBoxRawBytes.Text))
            {
                // Inserting at the top moves an existing copy at index k down to k+1, which is
                // then removed. For example, sending B from [A, B] gives [B, A, B] and then [B,
                // A].
                int existingEntryIndex = comboBoxRawBytes.Items.IndexOf(comboBoxRawBytes.Text);
                comboBoxRawBytes.Items.Insert(0, comboBoxRawBytes.Text);
                if (existingEntryIndex != -1)
                {
                    comboBoxRawBytes.Items.RemoveAt(existingEntryIndex + 1);
                    comboBoxRawBytes.Text = comboBoxRawBytes.Items[0].ToString();
                }
            }
        }

        private void textBoxBTRawBytes_TextChanged(object sender, EventArgs e)
        {
            //if text box not empty and not HEX warn, then remove all spaces
            if (!string.IsNullOrEmpty(comboBoxRawBytes.Text) && !ConfirmHex(comboBoxRawBytes.Text.ToString().Replace(" ", "")))
            {
                MessageBox.Show("Value is not HEX");
            }
            // Spaces are removed after the warning, so pasted text such as "01 26" becomes "0126".
            comboBoxRawBytes.Text = comboBoxRawBytes.Text.Replace(" ", "");
        }

        private bool ConfirmHex(string hexString)
        {
            // The pattern accepts only hex digits, in either case, across the whole string.
            Regex re = new Regex("^[0-9A-F]+$", RegexOptions.IgnoreCase); //case insensitive
            return (re.IsMatch(hexString));
        }
    }
}
