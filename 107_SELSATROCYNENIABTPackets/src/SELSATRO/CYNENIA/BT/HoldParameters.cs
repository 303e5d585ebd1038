/*
 * Lets the user enter hold mode maximum and minimum intervals, counted in slots of 0.625 ms,
 * either as hex slot counts or as decimal seconds, chosen by two radio buttons. The radio handlers
 * rewrite both text boxes in the newly chosen unit. The OK handler parses the text back into
 * clamped slot counts that the caller reads through MaxInterval and MinInterval, and invalid text
 * keeps the dialog open. The text boxes start from the designer's text, not from these properties.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace SELSATRO.CYNENIA.BT
{
    public partial class HoldParameters : Form
    {
        /// <summary>
        /// These are slot counts, not seconds, and the OK handler and both radio handlers overwrite
        /// them.
        /// </summary>
        private int maxInterval = 0x800;  // default value
        private int minInterval = 0x800;  // default value

        public int MaxInterval
        {
            get { return maxInterval; }
            set { maxInterval = value; }
        }

        public int MinInterval
        {
            get { return minInterval; }
            set { minInterval = value; }
        }
        public HoldParameters()
        {
            InitializeComponent();
        }

        #region Internal Methods
        /// <summary>
        /// When the selection moves, this event fires for both buttons of the pair, so the Checked
        /// test lets only the newly chosen mode convert. Hex above FFFE or FF00 is clamped before
        /// conversion; for example, 3E80 is 16000 slots and becomes 10.000000. The fields also take
        /// the parsed, unclamped value, or 0 when the text is not hex.
        /// </summary>
        private void valueInSecRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (valueInSecRadioButton.Checked)
            {
                string maxInt = maxIntervalTextBox.Text.ToString();
                string minInt = minIntervalTextBox.Text.ToString();
                Int32.TryParse(maxInt, NumberStyles.HexNumber, null, out maxInterval);
                if (maxInterval > 0xFFFE)
                {
                    maxInt = "FFFE";
                }
                Int32.TryParse(minInt, NumberStyles.HexNumber, null, out minInterval);
                if (minInterval > 0xFF00)
                {
                    minInt = "FF00";
                }

                maxIntervalTextBox.Text = ConvertSlotValueToSecond(maxInt);
                minIntervalTextBox.Text = ConvertSlotValueToSecond(minInt);
            }
        }

        private void valueInSlotRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (valueInSlotRadioButton.Checked)
            {
                string maxInt = maxIntervalTextBox.Text.ToString();
                string minInt = minIntervalTextBox.Text.ToString();
                // Seconds become hex slots first, so the same clamp applies; for example, 50 s is
                // 80000 slots, 13880 hex, and is shown as FFFE.
                maxInt = ConvertSecondValueToSlot(maxInt);
                minInt = ConvertSecondValueToSlot(minInt);
                Int32.TryParse(maxInt, NumberStyles.HexNumber, null, out maxInterval);
                if (maxInterval > 0xFFFE)
                {
                    maxInt = "FFFE";
                }
                Int32.TryParse(minInt, NumberStyles.HexNumber, null, out minInterval);
                if (minInterval > 0xFF00)
                {
                    minInt = "FF00";
                }
                maxIntervalTextBox.Text = maxInt;
                minIntervalTextBox.Text = minInt;
            }
        }

        private string ConvertSlotValueToSecond(string slot)
        {
            Int32 value = 0;
            Int32.TryParse(slot, NumberStyles.HexNumber, null, out value);
            Double timeInSec = (Double)((value) * 0.625 / 1000);// slot*0.625 Milliseconds
            return timeInSec.ToString("F6");
        }

        private string ConvertSecondValueToSlot(string second)
        {
            Double value = 0;
            Double.TryParse(second, out value);
            // Rounding up never gives fewer slots than asked: 1.0001 s gives 1600.16, then 1601,
            // shown as 0641. Text that fails to parse counts as 0 s.
            value = Math.Ceiling((value * 1000 / 0.625));
            return ((Int32)value).ToString("X4");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string maxInt = maxIntervalTextBox.Text.ToString();
            string minInt = minIntervalTextBox.Text.ToString();

            if (valueInSecRadioButton.Checked)
            {
                Double seconds;
                // This only checks that both boxes hold numbers, and the parsed value is
                // discarded.
                if (!Double.TryParse(maxInt, out seconds) || !Double.TryParse(minInt, out seconds))
                {
                    RejectInput();
                    return;
                }
                maxInt = ConvertSecondValueToSlot(maxInt);
                minInt = ConvertSecondValueToSlot(minInt);
            }

            // HexNumber takes bare digits with no 0x prefix, so empty or non-hex text stops here.
            // When only the minimum fails, MaxInterval has already been stored.
            if (!Int32.TryParse(maxInt, NumberStyles.HexNumber, null, out maxInterval))
            {
                RejectInput();
                return;
            }
            if (maxInterval > 0xFFFE)
            {
                maxInterval = 0xFFFE;
            }
            if (!Int32.TryParse(minInt, NumberStyles.HexNumber, null, out minInterval))
            {
                RejectInput();
                return;
            }
            if (minInterval > 0xFF00)
            {
                minInterval = 0xFF00;
            }
        }

        private void RejectInput()
        {
            MessageBox.Show("Enter valid interval values.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The OK button's DialogResult would close the form after this click, and resetting it
            // to None keeps the dialog open for correction.
            DialogResult = DialogResult.None;
        }

        #endregion
    }
}
