/*
 * Holds the settings for an ESCO connection (transmit and receive bandwidth, maximum latency and
 * its unit, retransmission effort, allowed packet types and a 16-bit voice setting) and mirrors
 * them between private fields and the WinForms controls built in the designer part. The fields
 * start from constants, are copied into the controls when the Load event fires, and are read back
 * only when a caller invokes UpdateInfoFromUserControl; the public properties touch only the
 * fields. The voice setting exists both as a hex string in its text box and as a set of flags:
 * editButton_Click decodes the text into flags, lets the VoiceSettings dialog edit them and
 * encodes them back into the text. Resetting writes the constants into the controls, not into the
 * fields.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class ESCOUserControl : UserControl
    {
        /// <summary>
        /// Defaults used by resetButton_Click and, for the three numeric values, as fallbacks when
        /// UpdateInfoFromUserControl cannot parse a text box; the field initializers below also
        /// start from them.
        /// </summary>
        private const int ESCO_TRANSMITBANDHWIDTH = 8000;
        private const int ESCO_RECEIVEBANDWIDTH = 8000;
        private const int ESCO_MAXLATENCY = 10;
        private const bool ESCO_MSMAXLATENCY = true;
        private const bool ESCO_SLOTMAXLATENCY = false;

        /// <summary>
        /// Defaults for the four retransmission radio buttons; only one of them is true, matching
        /// the designer, where optimizePowerRadioButton starts checked.
        /// </summary>
        private const bool ESCO_NORETRANS = false;
        private const bool ESCO_OPTIMIZEPOWER = true;
        private const bool ESCO_OPTIMIZEQUALITY = false;
        private const bool ESCO_DONTCARE = false;

        /// <summary>
        /// Every packet type starts enabled, matching the designer, where all ten check boxes start
        /// checked.
        /// </summary>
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

        /// <summary>
        /// Text written into the voice-setting box on reset; decoded, 0x0060 gives linear input
        /// coding, 2's complement input data, 16-bit samples, CVSD air coding, codec audio source
        /// and PCM bit position 0.
        /// </summary>
        private const string ESCO_VOICESETTING = "0060";

        /// <summary>
        /// Last committed values; they change only through the properties,
        /// UpdateInfoFromUserControl or, for the voice flags, the edit path, never directly from a
        /// control event.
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

        /// <summary>
        /// Initial voice flags; they agree with VoiceSetting, since encoding them gives A-law
        /// 0x0200 + 2's complement 0x0040 + position 3 shifted left by 2 (0x000C) = 0x024C.
        /// </summary>
        private string VoiceSetting = "024C";
        private bool AirCodingCVSDEnable = true;
        private bool AirCodingULawEnable = false;
        private bool AirCodingALawEnable = false;
        private bool AirCodingTransparentDataEnable = false;
        private int LinearPCMBitPosition = 3;
        private bool SampleSize8BitEnable = true;
        private bool SampleSize16BitEnable = false;
        private bool InputData1ComplEnable = false;
        private bool InputData2ComplEnable = true;
        private bool InputDataSignMagnitudeEnable = false;
        private bool InputDataUnsignedEnable = false;
        private bool InputCodingLinearEnable = false;
        private bool InputCodingALawEnable = true;
        private bool InputCodingULawEnable = false;
        private bool InputCodingCVSDEnable = false;
        private bool AudioSourceCodecEnable = true;
        private bool AudioSourceHCIEnable = false;

        /// <summary>
        /// Holds the dialog from the most recent edit; editButton_Click replaces it with a new
        /// instance every time.
        /// </summary>
        private VoiceSettings voiceSettings;

        /// <summary>
        /// Only builds the controls; they get their values from the fields in ESCOUserControl_Load,
        /// so properties set between construction and Load are what the controls first show.
        /// </summary>
        public ESCOUserControl()
        {
            this.InitializeComponent();

        }

        #region Properties
        /// <summary>
        /// Each property reads or writes its backing field only; setting one after Load does not
        /// change what the controls display.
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
            get { return ESCOHV1enable;}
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

        /// <summary>
        /// Returns the raw text last committed from the box or set here; nothing checks that it is
        /// valid hex.
        /// </summary>
        public string voiceSetting
        {
            get { return VoiceSetting; }
            set { VoiceSetting = value; }
        }

        /// <summary>
        /// The voice flags below form groups in which one flag is meant to be true: air coding,
        /// sample size, input data format, input coding and audio source.
        /// </summary>
        public bool airCodingCVSDEnable
        {
            get { return AirCodingCVSDEnable; }
            set { AirCodingCVSDEnable = value; }
        }

        public bool airCodingULawEnable
        {
            get { return AirCodingULawEnable; }
            set { AirCodingULawEnable = value; }
        }

        public bool airCodingALawEnable
        {
            get { return AirCodingALawEnable;}
            set { AirCodingALawEnable = value; }
        }

        public bool airCodingTransparentDataEnable
        {
            get { return AirCodingTransparentDataEnable; }
            set { AirCodingTransparentDataEnable = value; }
        }

        /// <summary>
        /// Placed into bits 2 to 4 of the voice setting, so only 0 to 7 fit; larger values spill
        /// into the sample-size bit when encoded.
        /// </summary>
        public int linearPCMBitPosition
        {
            get { return LinearPCMBitPosition; }
            set { LinearPCMBitPosition = value; }
        }

        public bool sampleSize8BitEnable
        {
            get { return SampleSize8BitEnable; }
            set { SampleSize8BitEnable = value; }
        }

        public bool sampleSize16BitEnable
        {
            get { return SampleSize16BitEnable;}
            set { SampleSize16BitEnable = value; }
        }

        public bool inputData1ComplEnable
        {
            get { return InputData1ComplEnable; }
            set { InputData1ComplEnable = value; }
        }

        public bool inputData2ComplEnable
        {
            get { return InputData2ComplEnable; }
            set { InputData2ComplEnable = value; }
        }

        public bool inputDataSignMagnitudeEnable
        {
            get { return InputDataSignMagnitudeEnable; }
            set { InputDataSignMagnitudeEnable = value; }
        }

        public bool inputDataUnsignedEnable
        {
            get { return InputDataUnsignedEnable; }
            set { InputDataUnsignedEnable = value; }
        }

        public bool inputCodingLinearEnable
        {
            get { return InputCodingLinearEnable; }
            set { InputCodingLinearEnable = value; }
        }

        public bool inputCodingALawEnable
        {
            get { return InputCodingALawEnable; }
            set { InputCodingALawEnable = value; }
        }

        public bool inputCodingULawEnable
        {
            get { return InputCodingULawEnable; }
            set { InputCodingULawEnable = value; }
        }

        public bool inputCodingCVSDEnable
        {
            get { return InputCodingCVSDEnable; }
            set { InputCodingCVSDEnable = value; }
        }

        public bool audioSourceCodecEnable
        {
            get { return AudioSourceCodecEnable; }
            set { AudioSourceCodecEnable = value; }
        }

        public bool audioSourceHCIEnable
        {
            get { return AudioSourceHCIEnable;}
            set { AudioSourceHCIEnable = value; }
        }
        #endregion

        /// <summary>
        /// Copies control state back into the fields; before the control has a window handle the
        /// fields keep their current values, since the controls then still hold only designer
        /// defaults.
        /// </summary>
        public void UpdateInfoFromUserControl()
        {
            if(this.IsHandleCreated)
            {
                // TryParse writes straight into the field and leaves 0 there on failure, so the
                // field is set back to its default; for example a transmit text of "abc" commits
                // 8000.
                if (!int.TryParse(transmitTextBox.Text, out TransmitBandwidth))
                {
                    TransmitBandwidth = ESCO_TRANSMITBANDHWIDTH;
                }
                if (!int.TryParse(receiveTextBox.Text, out ReceiveBandwidth))
                {
                    ReceiveBandwidth = ESCO_RECEIVEBANDWIDTH;
                }
                if (!int.TryParse(maxLatencyTextBox.Text, out MaxLatency))
                {
                    MaxLatency = ESCO_MAXLATENCY;
                }
                // Both latency-unit flags are copied so callers can check either one; the radio
                // group keeps exactly one checked.
                SlotMaxLatency = slotRadioButton.Checked;
                MsMaxLatency = msRadioButton.Checked;
                // The voice text is stored as typed; the decoded flags are updated only through
                // editButton_Click, not here.
                VoiceSetting = voiceSettingsTextBox.Text;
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
            }
            

        }

        /// <summary>
        /// Switching units raises CheckedChanged on both radio buttons; this handler acts only for
        /// the one that became checked, treating one slot as 0.625 ms and truncating, so 16 slots
        /// become 10 ms and 10 slots become 6 ms.
        /// </summary>
        private void msRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            int ms;
            if (msRadioButton.Checked)
            {
                ms = 0;
                // On unparseable text, TryParse leaves ms at 0, so the box then shows "0".
                int.TryParse(maxLatencyTextBox.Text.ToString(), out ms);
                ms = (int)(ms * (0.625));
                maxLatencyTextBox.Text = ms.ToString();
            }
        }

        /// <summary>
        /// Converts milliseconds to slots by dividing by 0.625 and truncating: 10 ms becomes 16
        /// slots, 6 ms becomes 9 slots, so switching back and forth can lose value.
        /// </summary>
        private void slotRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            int ms;
            if (slotRadioButton.Checked)
            {
                ms = 0;
                int.TryParse(maxLatencyTextBox.Text.ToString(), out ms);
                ms = (int)(ms / 0.625);
                maxLatencyTextBox.Text = ms.ToString();
            }
        }

        /// <summary>
        /// Pushes every field into its control; the latency text is written before the radio
        /// buttons, so any change in checked state here runs the unit-conversion handlers on that
        /// text.
        /// </summary>
        private void ESCOUserControl_Load(object sender, EventArgs e)
        {
            transmitTextBox.Text = TransmitBandwidth.ToString();
            receiveTextBox.Text = ReceiveBandwidth.ToString();
            maxLatencyTextBox.Text = MaxLatency.ToString();
            slotRadioButton.Checked = SlotMaxLatency;
            msRadioButton.Checked = MsMaxLatency;
            // The voice flags are not pushed anywhere; they are derived from this text again on
            // the next edit.
            voiceSettingsTextBox.Text = VoiceSetting.ToString();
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
        }


        /// <summary>
        /// Decodes the current text first, so the dialog opens with the flags the box shows,
        /// replacing whatever flags were set earlier.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            CalculateVoiceSettingFromHex();


            // A fresh dialog is built and filled on each click, so it never carries state from a
            // previous edit.
            voiceSettings = new VoiceSettings();

            voiceSettings.airCodingCVSDEnable = AirCodingCVSDEnable;
            voiceSettings.airCodingULawEnable = AirCodingULawEnable;
            voiceSettings.airCodingALawEnable = AirCodingALawEnable;
            voiceSettings.airCodingTransparentDataEnable = AirCodingTransparentDataEnable;
            voiceSettings.linearPCMBitPosition = LinearPCMBitPosition;
            voiceSettings.sampleSize8BitEnable = SampleSize8BitEnable;
            voiceSettings.sampleSize16BitEnable = SampleSize16BitEnable;
            voiceSettings.inputData1ComplEnable = InputData1ComplEnable;
            voiceSettings.inputData2ComplEnable = InputData2ComplEnable;
            voiceSettings.inputDataSignMagnitudeEnable = InputDataSignMagnitudeEnable;
            voiceSettings.inputDataUnsignedEnable = InputDataUnsignedEnable;
            voiceSettings.inputCodingLinearEnable = InputCodingLinearEnable;
            voiceSettings.inputCodingALawEnable = InputCodingALawEnable;
            voiceSettings.inputCodingULawEnable = InputCodingULawEnable;
            voiceSettings.inputCodingCVSDEnable = InputCodingCVSDEnable;
            voiceSettings.audioSourceCodecEnable = AudioSourceCodecEnable;
            voiceSettings.audioSourceHCIEnable = AudioSourceHCIEnable;

            // Runs modally; the values are read back only after it closes.
            voiceSettings.ShowDialog();

            // On any result other than OK the flags keep the values decoded from the text and the
            // text is left as it was, apart from the default written for unreadable input.
            if (voiceSettings.DialogResult == DialogResult.OK)
            {
                AirCodingCVSDEnable = voiceSettings.airCodingCVSDEnable;
                AirCodingULawEnable = voiceSettings.airCodingULawEnable;
                AirCodingALawEnable = voiceSettings.airCodingALawEnable;
                AirCodingTransparentDataEnable = voiceSettings.airCodingTransparentDataEnable;
                LinearPCMBitPosition = voiceSettings.linearPCMBitPosition;
                SampleSize8BitEnable = voiceSettings.sampleSize8BitEnable;
                SampleSize16BitEnable = voiceSettings.sampleSize16BitEnable;
                InputData1ComplEnable = voiceSettings.inputData1ComplEnable;
                InputData2ComplEnable = voiceSettings.inputData2ComplEnable;
                InputDataSignMagnitudeEnable = voiceSettings.inputDataSignMagnitudeEnable;
                InputDataUnsignedEnable = voiceSettings.inputDataUnsignedEnable;
                InputCodingLinearEnable = voiceSettings.inputCodingLinearEnable;
                InputCodingALawEnable = voiceSettings.inputCodingALawEnable;
                InputCodingULawEnable = voiceSettings.inputCodingULawEnable;
                InputCodingCVSDEnable = voiceSettings.inputCodingCVSDEnable;
                AudioSourceCodecEnable = voiceSettings.audioSourceCodecEnable;
                AudioSourceHCIEnable = voiceSettings.audioSourceHCIEnable;

                // Re-encodes the edited flags as four uppercase hex digits, for example 588
                // becomes "024C", and shows them in the box.
                VoiceSetting = CalculateVoiceSettingForESCOConnection().ToString("X4");
                voiceSettingsTextBox.Text = VoiceSetting;
            }
            
        }

        /// <summary>
        /// Builds the 16-bit value by adding the bit pattern of every true flag: input coding in
        /// bits 8 and 9, input data format in bits 6 and 7, sample size in bit 5, PCM bit position
        /// in bits 2 to 4, air coding in bits 0 and 1 and audio source in bit 15.
        /// </summary>
        private int CalculateVoiceSettingForESCOConnection()
        {
            int voiceSetting = 0;

            // Flags whose pattern is zero add nothing and are listed only to keep each group
            // complete; because patterns are added rather than ORed, two true flags in one group
            // combine, so u-law 0x0100 plus A-law 0x0200 yields 0x0300, the CVSD pattern.
            if (InputCodingLinearEnable)
            {
                voiceSetting += 0x0000;
            }
            if (InputCodingULawEnable)
            {
                voiceSetting += 0x0100;
            }
            if (InputCodingALawEnable)
            {
                voiceSetting += 0x0200;
            }
            if (InputCodingCVSDEnable)
            {
                voiceSetting += 0x0300;
            }
            if (InputData1ComplEnable)
            {
                voiceSetting += 0x0000;
            }
            if (InputData2ComplEnable)
            {
                voiceSetting += 0x0040;
            }
            if (InputDataSignMagnitudeEnable)
            {
                voiceSetting += 0x0080;
            }
            if (InputDataUnsignedEnable)
            {
                voiceSetting += 0x00c0;
            }
            if (SampleSize8BitEnable)
            {
                voiceSetting += 0x0000;
            }
            if (SampleSize16BitEnable)
            {
                voiceSetting += 0x0020;
            }
            if (AirCodingCVSDEnable)
            {
                voiceSetting += 0x0000;
            }
            if (AirCodingULawEnable)
            {
                voiceSetting += 0x0001;
            }
            if (AirCodingALawEnable)
            {
                voiceSetting += 0x0002;
            }
            if (AirCodingTransparentDataEnable)
            {
                voiceSetting += 0x0003;
            }
            if (AudioSourceCodecEnable)
            {
                voiceSetting += 0x0000;
            }
            if (AudioSourceHCIEnable)
            {
                voiceSetting += 0x8000;
            }
            // Added without masking, so the value is expected to be 0 to 7; position 3 adds
            // 0x000C.
            voiceSetting += (LinearPCMBitPosition << 2);

            return voiceSetting;
        }

        /// <summary>
        /// Turns the hex text into the voice flags: every flag is cleared, then each group's bits
        /// are masked out and exactly one flag per group is set, since every masked value matches
        /// one case.
        /// </summary>
        private void CalculateVoiceSettingFromHex()
        {
            int voiceSetting = 0;
            try
            {
                // Convert.ToInt32 with base 16 accepts hex digits with an optional "0x" prefix;
                // "024C" gives 588.
                voiceSetting = Convert.ToInt32(voiceSettingsTextBox.Text, 16);
            }
            catch (Exception ex)
            {
                // Only parse failures are handled; any other exception is rethrown unchanged.
                if (!(ex is FormatException || ex is ArgumentOutOfRangeException || ex is OverflowException))
                {
                    throw;
                }
                // Unreadable input is replaced in the box by "024C" and decoded from there, so the
                // user sees what was used.
                MessageBox.Show("Invalid Voice Setting (Hex).\nUsing default values.");
                voiceSettingsTextBox.Text = "024C";
                voiceSetting = Convert.ToInt32(voiceSettingsTextBox.Text, 16);
            }
            
            // Clearing first leaves no flag set from an earlier decode or edit.
            AirCodingCVSDEnable = false;
            AirCodingULawEnable = false;
            AirCodingALawEnable = false;
            AirCodingTransparentDataEnable = false;
            LinearPCMBitPosition = 0;
            SampleSize8BitEnable = false;
            SampleSize16BitEnable = false;
            InputData1ComplEnable = false;
            InputData2ComplEnable = false;
            InputDataSignMagnitudeEnable = false;
            InputDataUnsignedEnable = false;
            InputCodingLinearEnable = false;
            InputCodingALawEnable = false;
            InputCodingULawEnable = false;
            InputCodingCVSDEnable = false;
            AudioSourceCodecEnable = false;
            AudioSourceHCIEnable = false;

            // Masks select each field; the results fit in Int16 because the largest is 0x0300,
            // while the audio-source bit 0x8000 would not, so it stays int.
            Int16 inputCodingBits = (Int16)(voiceSetting & 0x0300);
            Int16 inputDataBits = (Int16)(voiceSetting & 0x00c0);
            Int16 sampleSizeBit = (Int16)(voiceSetting & 0x0020);
            Int16 airCodingBits = (Int16)(voiceSetting & 0x0003);
            int audioSourceBit = (voiceSetting & 0x8000);

            // Two-bit groups have four cases and one-bit groups two, so each group below ends with
            // exactly one true flag; bits 10 to 14 are ignored and are lost when the value is
            // encoded again.
            if(inputCodingBits == 0x0000)
            {
                InputCodingLinearEnable = true;
            }
            if(inputCodingBits == 0x0100)
            {
                InputCodingULawEnable = true;
            }
            if(inputCodingBits == 0x0200)
            {
                InputCodingALawEnable = true;
            }
            if(inputCodingBits == 0x0300)
            {
                InputCodingCVSDEnable = true;
            }

            if(inputDataBits == 0x0000)
            {
                InputData1ComplEnable = true;
            }
            if(inputDataBits == 0x0040)
            {
                InputData2ComplEnable = true;
            }
            if(inputDataBits == 0x0080)
            {
                InputDataSignMagnitudeEnable = true;
            }
            if(inputDataBits == 0x00c0)
            {
                InputDataUnsignedEnable = true;
            }

            // For "024C", the masks give 0x0200 (A-law), 0x0040 (2's complement), 0 (8-bit), 0
            // (CVSD air) and 0 (codec audio source).
            if(sampleSizeBit == 0x0000)
            {
                SampleSize8BitEnable = true;
            }
            if(sampleSizeBit == 0x0020)
            {
                SampleSize16BitEnable = true;
            }

            if(airCodingBits == 0x0000)
            {
                AirCodingCVSDEnable = true;
            }
            if(airCodingBits == 0x0001)
            {
                AirCodingULawEnable = true;
            }
            if(airCodingBits == 0x0002)
            {
                AirCodingALawEnable = true;
            }
            if(airCodingBits == 0x0003)
            {
                AirCodingTransparentDataEnable = true;
            }

            // "FFFF" decodes to HCI source, CVSD input, unsigned data, 16-bit samples, transparent
            // air coding and position 7, which encode back to 0x83FF.
            if(audioSourceBit == 0x0000)
            {
                AudioSourceCodecEnable = true;
            }
            if(audioSourceBit == 0x8000)
            {
                AudioSourceHCIEnable = true;
            }

            // Bits 2 to 4 give the position: 0x024C & 0x001C = 0x000C, shifted right by 2, is 3.
            LinearPCMBitPosition = (voiceSetting & 0x001C) >> 2;
        }

        /// <summary>
        /// Writes the defaults into the controls only; the fields change when
        /// UpdateInfoFromUserControl is next called, and the voice flags when the text is next
        /// decoded.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            transmitTextBox.Text = ESCO_TRANSMITBANDHWIDTH.ToString();
            receiveTextBox.Text = ESCO_RECEIVEBANDWIDTH.ToString();
            // The radio buttons are set before the latency text, so the conversion the ms handler
            // may run on the old text is overwritten by the default that follows.
            slotRadioButton.Checked = ESCO_SLOTMAXLATENCY;
            msRadioButton.Checked = ESCO_MSMAXLATENCY;
            maxLatencyTextBox.Text = ESCO_MAXLATENCY.ToString();
            voiceSettingsTextBox.Text = ESCO_VOICESETTING;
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
        }
    }
}
