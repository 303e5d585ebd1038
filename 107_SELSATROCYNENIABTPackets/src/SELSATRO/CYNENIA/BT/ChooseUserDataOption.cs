/*
 * Holds a set of packet-test settings in private fields with defaults and exposes them as
 * properties. A caller sets the properties before showing the dialog; on Load the values are
 * written into the controls; on OK every text box is parsed and the results are copied back into
 * the fields. FormClosing then checks the stored data pattern and channel ID and can keep the
 * dialog open. Hex boxes are parsed with NumberStyles.HexNumber, while the four delay boxes are
 * parsed as plain decimal.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class ChooseUserDataOption : Form
    {
        /// <summary>
        /// Every property below is a plain field wrapper with no range checks. The fields reach the
        /// controls only in the Load handler, so a value set after the dialog is shown is not
        /// displayed and is overwritten when OK is pressed.
        /// </summary>
        private int l2CAPMaxLength = 0xFFFF;
        public int L2CAPMaxLength
        {
            set { l2CAPMaxLength = value; }
            get { return l2CAPMaxLength; }
        }

        private int channelID = 0x40;
        public int ChannelID
        {
            set { channelID = value; }
            get { return channelID; }
        }

        private int maxACLLength = 0x404;
        public int MaxACLLength
        {
            set { maxACLLength = value; }
            get { return maxACLLength; }
        }

        private bool cycleL2CAPSizeEnable = false;
        public bool CycleL2CAPSizeEnable
        {
            set { cycleL2CAPSizeEnable = value; }
            get { return cycleL2CAPSizeEnable; }
        }

        private bool l2CAPSequenceNumberingEnable = true;
        public bool L2CAPSequenceNumberingEnable
        {
            set { l2CAPSequenceNumberingEnable = value; }
            get { return l2CAPSequenceNumberingEnable; }
        }

        private int dataPattern = 0x55;
        public int DataPattern
        {
            set { dataPattern = value; }
            get { return dataPattern; }
        }

        private bool sequentialDataPatternEnable = true;
        public bool SequentialDataPatternEnable
        {
            set { sequentialDataPatternEnable = value; }
            get { return sequentialDataPatternEnable; }
        }

        private bool checkReceiveDataIntegrityEnable = true;
        public bool CheckReceiveDataIntegrityEnable
        {
            set { checkReceiveDataIntegrityEnable = value; }
            get { return checkReceiveDataIntegrityEnable; }
        }

        private bool continuousDataEnable = true;
        public bool ContinuousDataEnable
        {
            set { continuousDataEnable = value; }
            get { return continuousDataEnable; }
        }

        private int numberofL2CAPPackets = 0;
        public int NumberofL2CAPPackets
        {
            set { numberofL2CAPPackets = value; }
            get { return numberofL2CAPPackets; }
        }

        private int packetDelay = 0;
        public int PacketDelay
        {
            set { packetDelay = value; }
            get { return packetDelay; }
        }

        private int startDelay = 0;
        public int StartDelay
        {
            set { startDelay = value; }
            get { return startDelay; }
        }

        private int transmitDelay = 30;
        public int TransmitDelay
        {
            set { transmitDelay = value; }
            get { return transmitDelay; }
        }

        private int receiveDelay = 15;
        public int ReceiveDelay
        {
            set { receiveDelay = value; }
            get { return receiveDelay; }
        }

        private bool debugWriteEnable = false;
        public bool DebugWriteEnable
        {
            set { debugWriteEnable = value; }
            get { return debugWriteEnable; }
        }

        /// <summary>
        /// Stored as uint because eight hex digits such as AFFFFF0C can exceed Int32.MaxValue.
        /// </summary>
        private uint address = 0xAFFFFF0C;
        public uint Address
        {
            set { address = value; }
            get { return address; }
        }

        private uint data = 0xDEADDADA;
        public uint Data
        {
            set { data = value; }
            get { return data; }
        }

        private bool debugToggleEnable = false;
        public bool DebugToggleEnable
        {
            set { debugToggleEnable = value; }
            get { return debugToggleEnable; }
        }

        /// <summary>
        /// The High/Low pair and the Flush/Non-Flushable/Both trio are radio buttons, so only one
        /// of each group stays checked in the controls. These fields can still be set independently
        /// before Load.
        /// </summary>
        private bool highEnable = true;
        public bool HighEnable
        {
            set { highEnable = value; }
            get { return highEnable; }
        }

        private bool lowEnable = false;
        public bool LowEnable
        {
            set { lowEnable = value; }
            get { return lowEnable; }
        }

        private bool flushEnable = true;
        public bool FlushEnable
        {
            set { flushEnable = value; }
            get { return flushEnable; }
        }

        private bool nonFlushEnable = false;
        public bool NonFlushEnable
        {
            set { nonFlushEnable = value; }
            get { return nonFlushEnable; }
        }

        private bool bothEnable = false;
        public bool BothEnable
        {
            set { bothEnable = value; }
            get { return bothEnable; }
        }

        /// <summary>
        /// Controls start with the designer's text, which the Load handler replaces with the field
        /// values.
        /// </summary>
        public ChooseUserDataOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// While the sequential pattern is on, the fixed pattern byte cannot be edited.
        /// </summary>
        private void sequentialDataPatternCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sequentialDataPatternCheckBox.Checked)
            {
                dataPatternTextBox.ReadOnly = true;
            }
            else
            {
                dataPatternTextBox.ReadOnly = false;
            }
        }

        /// <summary>
        /// When continuous data is turned off, the packet count box becomes editable and must not
        /// stay at zero.
        /// </summary>
        private void continuousDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (continuousDataCheckBox.Checked)
            {
                numberofL2CAPPacketsTextBox.Enabled = false;
            }
            else
            {
                numberofL2CAPPacketsTextBox.Enabled = true;

                // TryParse writes 0 to temp when it fails, so empty or non-hex text is also
                // replaced by "1", just as a parsed 0 is.
                int temp = -1;
                Int32.TryParse(numberofL2CAPPacketsTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out temp);
                if (0 == temp)
                    numberofL2CAPPacketsTextBox.Text = "1";
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, and WinForms assigns it to the form before this handler
        /// runs. Without the reset below, the form would close even when the input is invalid.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // TryParse writes 0 to its out field when parsing fails, so every field is checked
            // before any value is copied back.
            System.Globalization.NumberStyles hex = System.Globalization.NumberStyles.HexNumber;
            int intCheck;
            uint uintCheck;
            // Each hex box uses HexNumber, which takes bare digits without a 0x prefix: "0404"
            // gives 1028, while "0x40" fails. The delay boxes are decimal, so "0010" gives 10.
            if (!Int32.TryParse(l2CAPMaxLengthTextBox.Text, hex, null, out intCheck)
                || !Int32.TryParse(channelIDTextBox.Text, hex, null, out intCheck)
                || !Int32.TryParse(maxACLLengthTextBox.Text, hex, null, out intCheck)
                || !Int32.TryParse(dataPatternTextBox.Text, hex, null, out intCheck)
                || !Int32.TryParse(numberofL2CAPPacketsTextBox.Text, hex, null, out intCheck)
                || !Int32.TryParse(packetDelayTextBox.Text, out intCheck)
                || !Int32.TryParse(startDelayTextBox.Text, out intCheck)
                || !Int32.TryParse(transmitDelayTextBox.Text, out intCheck)
                || !Int32.TryParse(receiveDelayTextBox.Text, out intCheck)
                || !UInt32.TryParse(addressTextBox.Text, hex, null, out uintCheck)
                || !UInt32.TryParse(dataTextBox.Text, hex, null, out uintCheck))
            {
                MessageBox.Show("One or more values are not valid numbers.");
                // None cancels the pending close and leaves all fields unchanged.
                DialogResult = DialogResult.None;
                return;
            }

            // All parses succeeded above, so these calls cannot write the failure value 0 into a
            // field.
            Int32.TryParse(l2CAPMaxLengthTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out l2CAPMaxLength);
            Int32.TryParse(channelIDTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out channelID);
            Int32.TryParse(maxACLLengthTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out maxACLLength);

            cycleL2CAPSizeEnable = cycleL2CAPSizeCheckBox.Checked;
            l2CAPSequenceNumberingEnable = l2CAPSequenceNumberingCheckBox.Checked;

            Int32.TryParse(dataPatternTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out dataPattern);
            sequentialDataPatternEnable = sequentialDataPatternCheckBox.Checked;
            checkReceiveDataIntegrityEnable = checkReceiveDataIntegrityCheckBox.Checked;
            continuousDataEnable = continuousDataCheckBox.Checked;
            // Parsed as hex to match its label, so "10" stores 16 packets.
            Int32.TryParse(numberofL2CAPPacketsTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out numberofL2CAPPackets);
            // Delays stay decimal: packet delay in milliseconds, the others in seconds, as the
            // labels say.
            Int32.TryParse(packetDelayTextBox.Text, out packetDelay);
            Int32.TryParse(startDelayTextBox.Text, out startDelay);
            Int32.TryParse(transmitDelayTextBox.Text, out transmitDelay);
            Int32.TryParse(receiveDelayTextBox.Text, out receiveDelay);

            debugWriteEnable = debugWriteCheckBox.Checked;
            UInt32.TryParse(addressTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out address);
            UInt32.TryParse(dataTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out data);

            debugToggleEnable = debugToggleCheckBox.Checked;
            // Both radio states are stored separately, but the controls guarantee that exactly one
            // of them is true here.
            highEnable = highRadioButton.Checked;
            lowEnable = lowRadioButton.Checked;

            flushEnable = flushRadioButton.Checked;
            nonFlushEnable = nonFlushRadioButton.Checked;
            bothEnable = bothRadioButton.Checked;
        }

        /// <summary>
        /// Line order matters because setting Checked raises the CheckedChanged handlers. Setting
        /// sequentialDataPatternCheckBox updates ReadOnly on the pattern box. Setting
        /// continuousDataCheckBox to false runs its handler while the count box still shows "0",
        /// which sets it to "1" before the next line writes the real count.
        /// </summary>
        private void ChooseUserDataOption_Load(object sender, EventArgs e)
        {
            // X4 pads to four hex digits: 0xFFFF shows "FFFF" and 0x404 shows "0404".
            l2CAPMaxLengthTextBox.Text = l2CAPMaxLength.ToString("X4");
            // X2 gives 0x40 as "40", not the designer's "0040"; both parse to 64.
            channelIDTextBox.Text = channelID.ToString("X2");
            maxACLLengthTextBox.Text = maxACLLength.ToString("X4");

            cycleL2CAPSizeCheckBox.Checked = cycleL2CAPSizeEnable;
            l2CAPSequenceNumberingCheckBox.Checked = l2CAPSequenceNumberingEnable;

            dataPatternTextBox.Text = dataPattern.ToString("X2");
            sequentialDataPatternCheckBox.Checked = sequentialDataPatternEnable;
            checkReceiveDataIntegrityCheckBox.Checked = checkReceiveDataIntegrityEnable;
            continuousDataCheckBox.Checked = continuousDataEnable;
            // Plain X adds no padding, so 0 shows "0" and 26 shows "1A".
            numberofL2CAPPacketsTextBox.Text = numberofL2CAPPackets.ToString("X");
            packetDelayTextBox.Text = packetDelay.ToString();
            startDelayTextBox.Text = startDelay.ToString();
            transmitDelayTextBox.Text = transmitDelay.ToString();
            receiveDelayTextBox.Text = receiveDelay.ToString();

            debugWriteCheckBox.Checked = debugWriteEnable;
            addressTextBox.Text = address.ToString("X");
            dataTextBox.Text = data.ToString("X");

            debugToggleCheckBox.Checked = debugToggleEnable;
            // Checking one radio button clears the others in its group box, so when both fields
            // are true, the last line decides. For example, flushEnable and bothEnable both true
            // leaves only Both checked.
            highRadioButton.Checked = highEnable;
            lowRadioButton.Checked = lowEnable;

            flushRadioButton.Checked = flushEnable;
            nonFlushRadioButton.Checked = nonFlushEnable;
            bothRadioButton.Checked = bothEnable;
        }

        /// <summary>
        /// This runs on every close path, including Cancel and the window's close box. It reads the
        /// stored fields, not the text boxes, so after OK it sees the values the click handler just
        /// copied in, and after Cancel it sees the earlier values.
        /// </summary>
        private void ChooseUserDataOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A pattern box reading "CC" parses to 0xCC and is rejected here after the field has
            // already been updated.
            if (0xCC == dataPattern || 0xDA == dataPattern)
            {
                MessageBox.Show("Cannot use 0xCC or 0xDA as a data pattern. Please pick a different byte as data pattern.");
                e.Cancel = true;
            }
            // Both checks always run, so the user may see two messages before the close is
            // cancelled.
            if (0xCCCC == channelID || 0xDADA == channelID)
            {
                MessageBox.Show("Cannot use 0xCCCC or 0xDADA as channelID. Please pick a different channelID.");
                e.Cancel = true;
            }
        }

    }
}
