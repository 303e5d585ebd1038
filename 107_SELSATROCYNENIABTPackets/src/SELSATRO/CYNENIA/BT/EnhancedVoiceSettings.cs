/*
 * Edits two coding-format words, a PCM sample payload bit count, a coded data size and a PCM data
 * format in a dialog. Values set on the properties before the form loads are decoded into the
 * radio buttons and text boxes by the Load handler, and the OK handler reads the controls back
 * into the same fields. Each coding format is a long whose bits 32–39 hold a type code: 0–5 for
 * the fixed formats, or 0xFF for vendor specific, whose low 32 bits come from a hex text box. The
 * two update handlers also run on every radio-button change, so the coding-format fields change
 * while the user clicks, before OK or Cancel is pressed.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class EnhancedVoiceSettings : Form
    {
        public EnhancedVoiceSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Packed Tx/Rx format: type code in bits 32–39, and for vendor specific (0xFF) the codec
        /// mode ID in the low 32 bits. For example, 0x1_00000000 selects A-law and 0xFF_0A000000
        /// selects vendor specific with ID 0A000000.
        /// </summary>
        private long txRxCodingFormat = 0;
        public long TxRxCodingFormat
        {
            get { return txRxCodingFormat; }
            set { txRxCodingFormat = value; }
        }
        // The payload length within a single MSb-aligned input PCM sample
        // Number of bit positions
        private int pcmSamplePayload = 17;
        public int PcmSamplePayload
        {
            get { return pcmSamplePayload; }
            set { pcmSamplePayload = value; }
        }
        /// <summary>
        /// Only 256 maps to the 16-bit button on load; every other value, including the initial 0,
        /// shows 8 bit. OK writes 32 or 256.
        /// </summary>
        private int ioCodedDataSize = 0;
        public int IOCodedDataSize
        {
            get { return ioCodedDataSize; }
            set { ioCodedDataSize = value; }
        }
        /// <summary>
        /// Codes 1 to 4 select 1's complement, 2's complement, sign-magnitude and unsigned; the
        /// initial 3 overrides the designer's 2's complement default on load.
        /// </summary>
        private int ioPcmDataFormat = 3;
        public int IOPcmDataFormat
        {
            get { return ioPcmDataFormat; }
            set { ioPcmDataFormat = value; }
        }
        /// <summary>
        /// Same packing as the Tx/Rx format; the initial 0 decodes to u-law.
        /// </summary>
        private long ioCodingFormat;
        public long IOCodingFormat
        {
            get { return ioCodingFormat; }
            set { ioCodingFormat = value; }
        }
 

        /// <summary>
        /// The type code is taken into a local before any Checked assignment, because each
        /// assignment can raise CheckedChanged, whose handler rewrites the field being decoded.
        /// </summary>
        void EnhancedVoiceSettings_Load(object sender, EventArgs e)
        {
            // Set Tx/Rx coding format
            long codingFormatType = (txRxCodingFormat >> 32) & 0xff;
            txRxCodingULawRadioButton.Checked = (codingFormatType == 0x0);
            txRxCodingALawRadioButton.Checked = (codingFormatType == 0x1);
            txRxCodingCVSDRadioButton.Checked = (codingFormatType == 0x2);
            txRxCodingTransparentDataRadioButton.Checked = (codingFormatType == 0x3);
            txRxCodingLinearPcmRadioButton.Checked = (codingFormatType == 0x4);
            txRxCodingMSbcRadioButton.Checked = (codingFormatType == 0x5);
            // If the type code matches none of 0–5 or 0xFF, every button in the group is cleared
            // and the update handler leaves the field as it was.
            if (codingFormatType == 0xff)
            {
                // The text box is filled before the button is checked so the handler raised by the
                // check parses this ID rather than the designer's default.
                txRxCodingVsTextBox.Text = (txRxCodingFormat & 0xffffffff).ToString("X8");
                txRxCodingVsRadioButton.Checked = true;
            }
            // Called directly because no CheckedChanged fires when the matching button was already
            // checked, yet the text box's Enabled state must still be set.
            updateTxRxCodingFormatTextBox(null, null);

            // Set PCM Sample Payload
            pcmSamplePayloadTextBox.Text = pcmSamplePayload.ToString();

            // Set coded data size
            if (ioCodedDataSize == 256)
            {
                // 256 is the value OK writes for 16-bit coded data.
                codedDataSize8bitRadioButton.Checked = false;
                codedDataSize16bitRadioButton.Checked = true;
            }
            else
            {
                codedDataSize8bitRadioButton.Checked = true;
                codedDataSize16bitRadioButton.Checked = false;
            }

            // set PCM Data Format
            inputData1complRadioButton.Checked = (ioPcmDataFormat == 1);
            inputData2complRadioButton.Checked = (ioPcmDataFormat == 2);
            inputDataSignMagnitudeRadioButton.Checked = (ioPcmDataFormat == 3);
            inputDataUnsignedRadioButton.Checked = (ioPcmDataFormat == 4);

            // Set I/O coding format
            codingFormatType = (ioCodingFormat >> 32) & 0xff;
            // Same decoding as the Tx/Rx group, reusing the local for the I/O word.
            IOCodingULawRadioButton.Checked = (codingFormatType == 0x0);
            IOCodingALawRadioButton.Checked = (codingFormatType == 0x1);
            IOCodingCVSDRadioButton.Checked = (codingFormatType == 0x2);
            IOCodingTransparentDataRadioButton.Checked = (codingFormatType == 0x3);
            IOCodingLinearPcmRadioButton.Checked = (codingFormatType == 0x4);
            IOCodingMSbcRadioButton.Checked = (codingFormatType == 0x5);
            if (codingFormatType == 0xff)
            {
                // Written before the check for the same reason as the Tx/Rx text box.
                IOCodingVsTextBox.Text = (ioCodingFormat & 0xffffffff).ToString("X8");
                IOCodingVsRadioButton.Checked = true;
            }
            // Also covers the case where no CheckedChanged fired for the I/O group.
            updateIOCodingFormatTextBox(null, null);
        }

        // Update the transmit / receive coding format text box
        public void updateTxRxCodingFormatTextBox(Object sender, EventArgs e)
        {
            // The first checked button wins; for the fixed formats the low 32 bits are zero and
            // the ID box is disabled. If nothing is checked the field is not touched.
            if (txRxCodingULawRadioButton.Checked)
            {
                txRxCodingFormat = 0L << 32;
                txRxCodingVsTextBox.Enabled = false;
            }
            else if (txRxCodingALawRadioButton.Checked)
            {
                txRxCodingFormat = 1L << 32;
                txRxCodingVsTextBox.Enabled = false;
            }
            else if (txRxCodingCVSDRadioButton.Checked)
            {
                txRxCodingFormat = 2L << 32;
                txRxCodingVsTextBox.Enabled = false;
            }
            else if (txRxCodingTransparentDataRadioButton.Checked)
            {
                txRxCodingFormat = 3L << 32;
                txRxCodingVsTextBox.Enabled = false;
            }
            else if (txRxCodingLinearPcmRadioButton.Checked)
            {
                txRxCodingFormat = 4L << 32;
                txRxCodingVsTextBox.Enabled = false;
            }
            else if (txRxCodingMSbcRadioButton.Checked)
            {
                txRxCodingFormat = 5L << 32;
                txRxCodingVsTextBox.Enabled = false;
            }
            else if (txRxCodingVsRadioButton.Checked)
            {
                txRxCodingVsTextBox.Enabled = true;
                // Parses the box as hex without a 0x prefix; "0A000000" gives 0x0A000000, and
                // adding 0xFF shifted left 32 then yields 0xFF_0A000000.
                if (!long.TryParse(txRxCodingVsTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out txRxCodingFormat))
                {
                    // On a parse failure the ID and the box both revert to 0A000000, so the stored
                    // word and the visible text agree.
                    txRxCodingFormat = 0xa000000;
                    txRxCodingVsTextBox.Text = "0A000000";
                }
                // Mark as vendor specific coding format
                txRxCodingFormat += 255L << 32;
            }
        }

        // Update text box after radio button change
        public void updateIOCodingFormatTextBox(Object sender, EventArgs e)
        {
            // Mirrors the Tx/Rx handler for the I/O group and its own text box.
            if (IOCodingULawRadioButton.Checked)
            {
                ioCodingFormat = 0L << 32;
                IOCodingVsTextBox.Enabled = false;
            }
            else if (IOCodingALawRadioButton.Checked)
            {
                ioCodingFormat = 1L << 32;
                IOCodingVsTextBox.Enabled = false;
            }
            else if (IOCodingCVSDRadioButton.Checked)
            {
                ioCodingFormat = 2L << 32;
                IOCodingVsTextBox.Enabled = false;
            }
            else if (IOCodingTransparentDataRadioButton.Checked)
            {
                ioCodingFormat = 3L << 32;
                IOCodingVsTextBox.Enabled = false;
            }
            else if (IOCodingLinearPcmRadioButton.Checked)
            {
                ioCodingFormat = 4L << 32;
                IOCodingVsTextBox.Enabled = false;
            }
            else if (IOCodingMSbcRadioButton.Checked)
            {
                ioCodingFormat = 5L << 32;
                IOCodingVsTextBox.Enabled = false;
            }
            else if (IOCodingVsRadioButton.Checked)
            {
                IOCodingVsTextBox.Enabled = true;
                // Same hex parse and fallback as the Tx/Rx branch, writing the I/O field.
                if (!long.TryParse(IOCodingVsTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out ioCodingFormat))
                {
                    ioCodingFormat = 0xa000000;
                    IOCodingVsTextBox.Text = "0A000000";
                }

                // Mark as vendor specific coding format
                ioCodingFormat += 255L << 32;
            }
        }

        /// <summary>
        /// Runs before the OK button's DialogResult closes the form, so every field holds the
        /// values read from the controls by then. Both coding words are rebuilt again here so a
        /// vendor-specific ID typed after the button was checked is picked up.
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            // Update the Tx/Rx Coding Format
            updateTxRxCodingFormatTextBox(null, null);

            // Update PCM sample payload
            if (!int.TryParse(pcmSamplePayloadTextBox.Text, out pcmSamplePayload))
            {
                // A payload that isn't an integer falls back to 3; the parsed value is not
                // range-checked.
                pcmSamplePayload = 3;
            }

            //Set the coded data size
            if (codedDataSize8bitRadioButton.Checked)
            {
                // These two sizes are the only values the load handler tells apart, by testing for
                // 256.
                ioCodedDataSize = 32; //Actual values for 8 bit coded data
            }
            else
            {
                ioCodedDataSize = 256; //Actual values for 16 bit coded data
            }

            //Set the IO PCM Data Format
            if (inputData1complRadioButton.Checked)
            {
                ioPcmDataFormat = 1; //PCM Data Format 1's complement
            }
            else if (inputData2complRadioButton.Checked)
            {
                ioPcmDataFormat = 2; //PCM Data Format 2's complement
            }
            else if (inputDataSignMagnitudeRadioButton.Checked)
            {
                ioPcmDataFormat = 3; //PCM Data Format Sign Magnitude
            }
            else if (inputDataUnsignedRadioButton.Checked)
            {
                // If no PCM format button is checked, the previous code is kept.
                ioPcmDataFormat = 4; //PCM Data Format Unsigned
            }

            // Update the I/O Coding Format
            updateIOCodingFormatTextBox(null, null);
        }
    }
}
