/*
 * Holds the settings for an enhanced synchronous connection: transmit and receive bandwidth,
 * maximum latency and its unit, retransmission effort, allowed packet types, input and output data
 * paths, and voice coding values that are edited in a separate dialog. Each setting lives in a
 * private field that starts from a constant default and is exposed through a public property. The
 * Load handler copies the fields into the controls and creates the voice dialog.
 * UpdateInfoFromUserControl reads the controls back into the fields. The reset button writes the
 * defaults into the controls, and writes the voice fields directly. Callers set properties before
 * the control loads and call UpdateInfoFromUserControl before reading them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class EnhancedSynchronousConnectionUserControl : UserControl
    {
        /// <summary>
        /// The member names fill both data path combo boxes, and the member values are what
        /// inputDataPath and outputDataPath hold. Only values defined here map back to a combo
        /// entry when Load turns a stored number into a name.
        /// </summary>
        private enum dataPath
        {
            HCI = 0x00,
            ACI0_SLOT0 = 0x01,
            ACI0_SLOT1 = 0x02,
            ACI0_SLOT2 = 0x03,
            ACI1_SLOT0 = 0x04,
            ACI1_SLOT1 = 0x05,
            ACI1_SLOT2 = 0x06,
            ACI2_SLOT0 = 0x07,
            ACI2_SLOT1 = 0x08,
            ACI2_SLOT2 = 0x09,
            AUP0 = 0x0A,
            AUP1 = 0x0B,
            AUP2 = 0x0C,
            NVM = 0xFC,
            Relay = 0xFD,
            Disabled = 0xFE,
            Test_Mode = 0xFF
        };

        /// <summary>
        /// Defaults used both as initial field values and by resetButton_Click. The two
        /// latency-unit flags are complementary, and exactly one of the four retransmission flags
        /// is true, matching the radio groups they feed.
        /// </summary>
        private const int ESCO_TRANSMITBANDHWIDTH = 8000;
        private const int ESCO_RECEIVEBANDWIDTH = 8000;
        private const int ESCO_MAXLATENCY = 10;
        private const bool ESCO_MSMAXLATENCY = true;
        private const bool ESCO_SLOTMAXLATENCY = false;
        private const bool ESCO_NORETRANS = false;
        // Optimize Power while Retransmitting
        private const bool ESCO_OPTIMIZEPOWER = true;
        private const bool ESCO_OPTIMIZEQUALITY = false;
        private const bool ESCO_DONTCARE = false;

        // Enabled packets
        private const bool ESCO_HV1ENABLE = true;
        private const bool ESCO_HV2ENABLE = true;
        private const bool ESCO_HV3ENABLE = true;
        private const bool ESCO_EV3ENABLE = true;
        private const bool ESCO_EV4ENABLE = true;
        private const bool ESCO_EV5ENABLE = true;
        private const bool ESCO_2EV3ENABLE = true;
        private const bool ESCO_3EV3ENABLE = true;
        private const bool ESCO_2EV5ENABLE = true;
        private const bool ESCO_3EV5ENABLE = true;

        // Voice Settings
        private const string ESCO_VOICESETTING = "0060";
        private const int ESCO_DATAPATH = 0x00;
        private const long ESCO_TXRXCODINGFORMAT = 0x00;
        private const int ESCO_PCMSAMPLEPAYLOAD = 0x03;
        private const int ESCO_IOCODEDDATASIZE = 0x00;
        private const int ESCO_IOPCMDATAFORMAT = 0x00;
        private const long ESCO_IOCODINGFORMAT = 0x00;
        /// <summary>
        /// Backing fields for the public properties. They are the only state the caller sees, and
        /// the controls are synced with them only at Load and in UpdateInfoFromUserControl.
        /// </summary>
        private int TransmitBandwidth = ESCO_TRANSMITBANDHWIDTH;
        private int ReceiveBandwidth = ESCO_RECEIVEBANDWIDTH;
        private int MaxLatency = ESCO_MAXLATENCY;
        private bool MsMaxLatency = ESCO_MSMAXLATENCY;
        private bool SlotMaxLatency = ESCO_SLOTMAXLATENCY;
        private bool NoRestrans = ESCO_NORETRANS;
        private bool OptimizePower = ESCO_OPTIMIZEPOWER;
        private bool OptimizeQuality = ESCO_OPTIMIZEQUALITY;
        private bool DontCare = ESCO_DONTCARE;
        private bool ESCOHV1enable = ESCO_HV1ENABLE;
        private bool ESCOHV2enable = ESCO_HV2ENABLE;
        private bool ESCOHV3enable = ESCO_HV3ENABLE;
        private bool ESCOEV3enable = ESCO_EV3ENABLE;
        private bool ESCOEV4enable = ESCO_EV4ENABLE;
        private bool ESCOEV5enable = ESCO_EV5ENABLE;
        private bool ESCO2EV3enable = ESCO_2EV3ENABLE;
        private bool ESCO3EV3enable = ESCO_3EV3ENABLE;
        private bool ESCO2EV5enable = ESCO_2EV5ENABLE;
        private bool ESCO3EV5enable = ESCO_3EV5ENABLE;
        private int inputDataPath = ESCO_DATAPATH;
        private int outputDataPath = ESCO_DATAPATH;
        //Voice Setting
        private long txRxCodingFormat = ESCO_TXRXCODINGFORMAT;
        private int pcmSamplePayload = ESCO_PCMSAMPLEPAYLOAD;
        private int ioCodedDataSize = ESCO_IOCODEDDATASIZE;
        private int ioPcmDataFormat = 3;
        private long ioCodingFormat = ESCO_IOCODINGFORMAT;

        /// <summary>
        /// Null until the Load handler creates it. The button handler and UpdateInfoFromUserControl
        /// both dereference it.
        /// </summary>
        EnhancedVoiceSettings enhancedVoiceSettings;

        /// <summary>
        /// Setting a property changes only the field. The controls show the new value only if it is
        /// set before Load copies the fields in, and UpdateInfoFromUserControl later overwrites it
        /// from the controls.
        /// </summary>
        public int transmitBandwidth
        {
            get { return TransmitBandwidth; }
            set { TransmitBandwidth = value; }
        }

        public int receiveBandwidth
        {
            get { return ReceiveBandwidth; }
            set { ReceiveBandwidth = value; }
        }

        public int maxLatency
        {
            get { return MaxLatency; }
            set { MaxLatency = value; }
        }

        public bool msMaxLatency
        {
            get { return MsMaxLatency; }
            set { MsMaxLatency = value; }
        }

        public bool slotMaxLatency
        {
            get { return SlotMaxLatency; }
            set { SlotMaxLatency = value; }
        }

        public bool noRestrans
        {
            get { return NoRestrans; }
            set { NoRestrans = value; }
        }

        public bool optimizePower
        {
            get { return OptimizePower; }
            set { OptimizePower = value; }
        }

        public bool optimizeQuality
        {
            get { return OptimizeQuality; }
            set { OptimizeQuality = value; }
        }

        public bool dontCare
        {
            get { return DontCare; }
            set { DontCare = value; }
        }

        public bool escoHV1enable
        {
            get { return ESCOHV1enable; }
            set { ESCOHV1enable = value; }
        }
        public bool escoHV2enable
        {
            get { return ESCOHV2enable; }
            set { ESCOHV2enable = value; }
        }
        public bool escoHV3enable
        {
            get { return ESCOHV3enable; }
            set { ESCOHV3enable = value; }
        }
        public bool escoEV3enable
        {
            get { return ESCOEV3enable; }
            set { ESCOEV3enable = value; }
        }
        public bool escoEV4enable
        {
            get { return ESCOEV4enable; }
            set { ESCOEV4enable = value; }
        }
        public bool escoEV5enable
        {
            get { return ESCOEV5enable; }
            set { ESCOEV5enable = value; }
        }
        public bool esco2EV3enable
        {
            get { return ESCO2EV3enable; }
            set { ESCO2EV3enable = value; }
        }
        public bool esco3EV3enable
        {
            get { return ESCO3EV3enable; }
            set { ESCO3EV3enable = value; }
        }

        public bool esco2EV5enable
        {
            get { return ESCO2EV5enable; }
            set { ESCO2EV5enable = value; }
        }
        public bool esco3EV5enable
        {
            get { return ESCO3EV5enable; }
            set { ESCO3EV5enable = value; }
        }

        public int InputDataPath
        {
            get { return inputDataPath; }
            set { inputDataPath = value; }
        }

        public int OutputDataPath
        {
            get { return outputDataPath; }
            set { outputDataPath = value; }
        }

        public long TxRxCodingFormat
        {
            get { return txRxCodingFormat; }
            set { txRxCodingFormat = value; }
        }

        public int PcmSamplePayload
        {
            get { return pcmSamplePayload; }
            set { pcmSamplePayload = value; }
        }

        public int IOCodedDataSize
        {
            get { return ioCodedDataSize; }
            set { ioCodedDataSize = value; }
        }

        public int IOPcmDataFormat
        {
            get { return ioPcmDataFormat; }
            set { ioPcmDataFormat = value; }
        }

        public long IOCodingFormat
        {
            get { return ioCodingFormat; }
            set { ioCodingFormat = value; }
        }

        public EnhancedSynchronousConnectionUserControl()
        {
            InitializeComponent();
            // Items are the plain name strings, which is why SelectedItem can be cast to string
            // and passed to Enum.Parse further down.
            inputDataPathComboBox.Items.AddRange(Enum.GetNames(typeof(dataPath)));
            outputDataPathComboBox.Items.AddRange(Enum.GetNames(typeof(dataPath)));
        }

        /// <summary>
        /// Pulls the user's edits from the controls into the backing fields so the public
        /// properties return them, then pushes the voice fields into the dialog object.
        /// </summary>
        public void UpdateInfoFromUserControl()
        {
            // Before the handle exists the controls have not been filled from the fields, so
            // skipping keeps any values the caller set through the properties.
            if (IsHandleCreated)
            {
                // TryParse sets the field to 0 on failure, and the fallback then restores the
                // default. For example, empty text, "abc" or an overflowing "99999999999" all end
                // as 8000. Negative numbers parse and are kept.
                if (!int.TryParse(transmitTextBox.Text, out TransmitBandwidth))
                {
                    TransmitBandwidth = ESCO_TRANSMITBANDHWIDTH;
                }

                if (!int.TryParse(receiveTextBox.Text, out ReceiveBandwidth))
                {
                    ReceiveBandwidth = ESCO_RECEIVEBANDWIDTH;
                }

                // Stored as typed, with no unit conversion. If slots is selected and the text is
                // "16", MaxLatency becomes 16 and SlotMaxLatency becomes true.
                if (!int.TryParse(maxLatencyTextBox.Text, out MaxLatency))
                {
                    MaxLatency = ESCO_MAXLATENCY;
                }

                // Both buttons share one group box, so normally exactly one of these two flags
                // ends up true.
                SlotMaxLatency = slotRadioButton.Checked;
                MsMaxLatency = msRadioButton.Checked;

                NoRestrans = noRetransRadioButton.Checked;
                OptimizePower = optimizePowerRadioButton.Checked;
                OptimizeQuality = optimizeQualityRadioButton.Checked;
                DontCare = dontCareRadioButton.Checked;

                ESCOHV1enable = escoHV1CheckBox.Checked;
                ESCOHV2enable = escoHV2CheckBox.Checked;
                ESCOHV3enable = escoHV3CheckBox.Checked;
                ESCOEV3enable = escoEV3CheckBox.Checked;
                ESCOEV4enable = escoEV4CheckBox.Checked;
                ESCOEV5enable = escoEV5CheckBox.Checked;
                ESCO2EV3enable = esco2EV3CheckBox.Checked;
                ESCO3EV3enable = esco3EV3CheckBox.Checked;
                ESCO2EV5enable = esco2EV5CheckBox.Checked;
                ESCO3EV5enable = esco3EV5CheckBox.Checked;

                // Each combo needs a selection here, because a null SelectedItem makes Enum.Parse
                // throw. The name is converted back to its numeric value, for example "AUP0"
                // becomes 10.
                inputDataPath = (int)Enum.Parse(typeof(dataPath), (string)inputDataPathComboBox.SelectedItem);
                outputDataPath = (int)Enum.Parse(typeof(dataPath), (string)outputDataPathComboBox.SelectedItem);

                enhancedVoiceSettings.TxRxCodingFormat = txRxCodingFormat;
                enhancedVoiceSettings.PcmSamplePayload = pcmSamplePayload;
                enhancedVoiceSettings.IOCodedDataSize = ioCodedDataSize;
                enhancedVoiceSettings.IOPcmDataFormat = ioPcmDataFormat;
                enhancedVoiceSettings.IOCodingFormat = ioCodingFormat;
            }
        }

        /// <summary>
        /// CheckedChanged fires both when this button is checked and when it is unchecked, so the
        /// guard converts only when ms becomes selected. The text is taken as slots and multiplied
        /// by 0.625 and truncated. For example, 16 becomes 10 and 17 becomes 10.625, which
        /// truncates to 10. Unparseable text becomes 0.
        /// </summary>
        private void msRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (msRadioButton.Checked)
            {
                int data = 0;
                int.TryParse(maxLatencyTextBox.Text.ToString(), out data);
                data = (int)(data * 0.625);
                maxLatencyTextBox.Text = data.ToString();
            }
        }

        /// <summary>
        /// This is the reverse of the ms handler: dividing by 0.625 and truncating. For example, 10
        /// ms becomes 16 slots. Conversions lose precision: 11 ms becomes 17.6, which truncates to
        /// 17 slots, and that returns as 10 ms.
        /// </summary>
        private void slotRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (slotRadioButton.Checked)
            {
                int data = 0;
                int.TryParse(maxLatencyTextBox.Text.ToString(), out data);
                data = (int)(data / 0.625);
                maxLatencyTextBox.Text = data.ToString();
            }
        }

        private void EnhancedSyncUserControl_Load(object sender, EventArgs e)
        {
            // Fills the controls from the backing fields, so values set through the properties
            // before loading are what the user first sees.
            transmitTextBox.Text = TransmitBandwidth.ToString();
            receiveTextBox.Text = ReceiveBandwidth.ToString();

            // Setting Checked raises CheckedChanged only when the value changes. If it does
            // change, the matching handler converts the existing text, which the stored latency
            // then replaces. With the designer defaults (ms already checked), no conversion runs.
            slotRadioButton.Checked = SlotMaxLatency;
            msRadioButton.Checked = MsMaxLatency;
            maxLatencyTextBox.Text = MaxLatency.ToString();

            // Setting a radio button to true unchecks its siblings, and setting it to false just
            // unchecks it. If two flags are true, the later one wins. If all four are false, no
            // retransmission button stays checked.
            noRetransRadioButton.Checked = NoRestrans;
            optimizePowerRadioButton.Checked = OptimizePower;
            optimizeQualityRadioButton.Checked = OptimizeQuality;
            dontCareRadioButton.Checked = DontCare;

            escoHV1CheckBox.Checked = ESCOHV1enable;
            escoHV2CheckBox.Checked = ESCOHV2enable;
            escoHV3CheckBox.Checked = ESCOHV3enable;
            escoEV3CheckBox.Checked = ESCOEV3enable;
            escoEV4CheckBox.Checked = ESCOEV4enable;
            escoEV5CheckBox.Checked = ESCOEV5enable;
            esco2EV3CheckBox.Checked = ESCO2EV3enable;
            esco3EV3CheckBox.Checked = ESCO3EV3enable;
            esco2EV5CheckBox.Checked = ESCO2EV5enable;
            esco3EV5CheckBox.Checked = ESCO3EV5enable;

            // Casting the number and calling ToString yields the member name, which matches a
            // combo item added in the constructor.
            inputDataPathComboBox.SelectedItem = ((dataPath)inputDataPath).ToString();
            outputDataPathComboBox.SelectedItem = ((dataPath)outputDataPath).ToString();

            // A new dialog object is created on each Load and seeded with the current voice
            // fields.
            enhancedVoiceSettings = new EnhancedVoiceSettings();
            enhancedVoiceSettings.TxRxCodingFormat = txRxCodingFormat;
            enhancedVoiceSettings.PcmSamplePayload = pcmSamplePayload;
            enhancedVoiceSettings.IOCodedDataSize = ioCodedDataSize;
            enhancedVoiceSettings.IOPcmDataFormat = ioPcmDataFormat;
            enhancedVoiceSettings.IOCodingFormat = ioCodingFormat;
        }

        /// <summary>
        /// The dialog is reseeded from the fields before every showing. Edits left in it after a
        /// cancelled dialog are therefore discarded rather than shown again.
        /// </summary>
        private void enhancedVoiceSettingsButton_Click(object sender, EventArgs e)
        {
            enhancedVoiceSettings.TxRxCodingFormat = txRxCodingFormat;
            enhancedVoiceSettings.PcmSamplePayload = pcmSamplePayload;
            enhancedVoiceSettings.IOCodedDataSize = ioCodedDataSize;
            enhancedVoiceSettings.IOPcmDataFormat = ioPcmDataFormat;
            enhancedVoiceSettings.IOCodingFormat = ioCodingFormat;
                
            enhancedVoiceSettings.ShowDialog();

            // Only an OK result copies the dialog's values into the fields. Any other result
            // leaves the fields unchanged.
            if (enhancedVoiceSettings.DialogResult == DialogResult.OK)
            {
                txRxCodingFormat = enhancedVoiceSettings.TxRxCodingFormat;
                pcmSamplePayload = enhancedVoiceSettings.PcmSamplePayload;
                ioCodedDataSize = enhancedVoiceSettings.IOCodedDataSize;
                ioPcmDataFormat = enhancedVoiceSettings.IOPcmDataFormat;
                ioCodingFormat = enhancedVoiceSettings.IOCodingFormat;
            }
        }

        /// <summary>
        /// Resets the controls rather than the backing fields for everything the user can see, so
        /// bandwidth, latency, packet and path fields change only at the next
        /// UpdateInfoFromUserControl. The voice values have no controls on this panel, so their
        /// fields are reset directly. The dialog object itself is reseeded at the next button
        /// click.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            transmitTextBox.Text = ESCO_TRANSMITBANDHWIDTH.ToString();
            receiveTextBox.Text = ESCO_RECEIVEBANDWIDTH.ToString();

            // Slot is set to false before ms is set to true. If slot was checked, the ms handler
            // then converts the old text, and the next line overwrites that text with the default
            // latency.
            slotRadioButton.Checked = ESCO_SLOTMAXLATENCY;
            msRadioButton.Checked = ESCO_MSMAXLATENCY;
            maxLatencyTextBox.Text = ESCO_MAXLATENCY.ToString();

            noRetransRadioButton.Checked = ESCO_NORETRANS;
            optimizePowerRadioButton.Checked = ESCO_OPTIMIZEPOWER;
            optimizeQualityRadioButton.Checked = ESCO_OPTIMIZEQUALITY;
            dontCareRadioButton.Checked = ESCO_DONTCARE;

            escoHV1CheckBox.Checked = ESCO_HV1ENABLE;
            escoHV2CheckBox.Checked = ESCO_HV2ENABLE;
            escoHV3CheckBox.Checked = ESCO_HV3ENABLE;
            escoEV3CheckBox.Checked = ESCO_EV3ENABLE;
            escoEV4CheckBox.Checked = ESCO_EV4ENABLE;
            escoEV5CheckBox.Checked = ESCO_EV5ENABLE;
            esco2EV3CheckBox.Checked = ESCO_2EV3ENABLE;
            esco3EV3CheckBox.Checked = ESCO_3EV3ENABLE;
            esco2EV5CheckBox.Checked = ESCO_2EV5ENABLE;
            esco3EV5CheckBox.Checked = ESCO_3EV5ENABLE;

            inputDataPathComboBox.SelectedItem = ((dataPath)ESCO_DATAPATH).ToString();
            outputDataPathComboBox.SelectedItem = ((dataPath)ESCO_DATAPATH).ToString();

            txRxCodingFormat = ESCO_TXRXCODINGFORMAT;
            pcmSamplePayload = ESCO_PCMSAMPLEPAYLOAD;
            ioCodedDataSize = ESCO_IOCODEDDATASIZE;
            ioPcmDataFormat = ESCO_IOPCMDATAFORMAT;
            ioCodingFormat = ESCO_IOCODINGFORMAT;
        }
    }
}
