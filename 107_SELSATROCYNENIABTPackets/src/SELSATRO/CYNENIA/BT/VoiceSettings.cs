/*
 * A modal dialog that holds Bluetooth voice settings in private fields, each exposed through a
 * public property. The caller sets properties before showing the form. On Load the fields are
 * copied into the radio buttons and text box, and on OK the control states are copied back into
 * the fields. Cancel has no handler, so after Cancel the fields keep the values they had before
 * the dialog opened.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class VoiceSettings : Form
    {
        #region Properties
        /// <summary>
        /// These initial values match the buttons the designer marks as checked (CVSD, 8 bit, 2's
        /// compl, Codec). The exception is input coding, where the designer checks nothing and this
        /// class defaults to A-law.
        /// </summary>
        private bool AirCodingCVSDEnable = true;
        /// <summary>
        /// Setters write only the backing field and never touch a control. Load reads the fields
        /// once, so a value set after the form has loaded stays hidden until the next Load.
        /// </summary>
        public bool airCodingCVSDEnable
        {
            get { return AirCodingCVSDEnable; }
            set { this.AirCodingCVSDEnable = value; }
        }
        private bool AirCodingULawEnable;
        public bool airCodingULawEnable
        {
            get { return AirCodingULawEnable; }
            set { this.AirCodingULawEnable = value; }
        }
        private bool AirCodingALawEnable;
        public bool airCodingALawEnable
        {
            get { return AirCodingALawEnable; }
            set { this.AirCodingALawEnable = value; }
        }
        private bool AirCodingTransparentDataEnable;
        public bool airCodingTransparentDataEnable
        {
            get { return AirCodingTransparentDataEnable; }
            set { this.AirCodingTransparentDataEnable = value; }
        }
        /// <summary>
        /// Matches the designer's initial text "3" in the bit position box.
        /// </summary>
        private int LinearPCMBitPosition = 3;
        public int linearPCMBitPosition
        {
            get { return LinearPCMBitPosition; }
            set { this.LinearPCMBitPosition = value; }
        }
        private bool SampleSize8BitEnable = true;
        public bool sampleSize8BitEnable
        {
            get { return SampleSize8BitEnable; }
            set { this.SampleSize8BitEnable = value; }
        }
        private bool SampleSize16BitEnable;
        public bool sampleSize16BitEnable
        {
            get { return SampleSize16BitEnable; }
            set { this.SampleSize16BitEnable = value; }
        }
        private bool InputData1ComplEnable;
        public bool inputData1ComplEnable
        {
            get { return InputData1ComplEnable; }
            set { this.InputData1ComplEnable = value; }
        }
        private bool InputData2ComplEnable = true;
        public bool inputData2ComplEnable
        {
            get { return InputData2ComplEnable; }
            set { this.InputData2ComplEnable = value; }
        }
        private bool InputDataSignMagnitudeEnable;
        public bool inputDataSignMagnitudeEnable
        {
            get { return InputDataSignMagnitudeEnable; }
            set { this.InputDataSignMagnitudeEnable = value; }
        }
        private bool InputDataUnsignedEnable;
        public bool inputDataUnsignedEnable
        {
            get { return InputDataUnsignedEnable; }
            set { this.InputDataUnsignedEnable = value; }
        }
        private bool InputCodingLinearEnable;
        public bool inputCodingLinearEnable
        {
            get { return InputCodingLinearEnable; }
            set { this.InputCodingLinearEnable = value; }
        }
        private bool InputCodingALawEnable = true;
        public bool inputCodingALawEnable
        {
            get { return InputCodingALawEnable; }
            set { this.InputCodingALawEnable = value; }
        }
        private bool InputCodingULawEnable;
        public bool inputCodingULawEnable
        {
            get { return InputCodingULawEnable; }
            set { this.InputCodingULawEnable = value; }
        }
        private bool InputCodingCVSDEnable;
        public bool inputCodingCVSDEnable
        {
            get { return InputCodingCVSDEnable; }
            set { this.InputCodingCVSDEnable = value; }
        }
        private bool AudioSourceCodecEnable = true;
        public bool audioSourceCodecEnable
        {
            get { return AudioSourceCodecEnable; }
            set { this.AudioSourceCodecEnable = value; }
        }
        private bool AudioSourceHCIEnable;
        public bool audioSourceHCIEnable
        {
            get { return AudioSourceHCIEnable; }
            set { this.AudioSourceHCIEnable = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent builds the controls and wires up the Load and OK click handlers.
        /// </summary>
        public VoiceSettings()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Within a group box, checking one radio button unchecks its siblings, so the order of
        /// these assignments matters. If two fields in a group are true, the later assignment wins.
        /// For example, with CVSD and A-law both true, A-law ends up checked, and OK then stores
        /// CVSD as false. If every field in a group is false, no button in that group is checked.
        /// </summary>
        private void VoiceSettings_Load(object sender, EventArgs e)
        {
            airCodingCVSDRadioButton.Checked = AirCodingCVSDEnable;
            airCodingULawRadioButton.Checked = AirCodingULawEnable;
            airCodingALawRadioButton.Checked = AirCodingALawEnable;
            airCodingTransparentDataRadioButton.Checked = AirCodingTransparentDataEnable;
            linearPCMBitTextBox.Text = LinearPCMBitPosition.ToString();
            sampleSize8bitRadioButton.Checked = SampleSize8BitEnable;
            sampleSize16bitRadioButton.Checked = SampleSize16BitEnable;
            inputData1complRadioButton.Checked = InputData1ComplEnable;
            inputData2complRadioButton.Checked = InputData2ComplEnable;
            inputDataSignMagnitudeRadioButton.Checked = InputDataSignMagnitudeEnable;
            inputDataUnsignedRadioButton.Checked = InputDataUnsignedEnable;
            inputCodingLinearRadioButton.Checked = InputCodingLinearEnable;
            inputCodingALawRadioButton.Checked = InputCodingALawEnable;
            inputCodingULawRadioButton.Checked = InputCodingULawEnable;
            inputCodingCVSDRadioButton.Checked = InputCodingCVSDEnable;
            audioSourceCodecRadioButton.Checked = AudioSourceCodecEnable;
            audioSourceHCIRadioButton.Checked = AudioSourceHCIEnable;
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK, so the caller can read the updated
        /// properties once ShowDialog returns.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            AirCodingCVSDEnable = airCodingCVSDRadioButton.Checked;
            AirCodingULawEnable = airCodingULawRadioButton.Checked;
            AirCodingALawEnable = airCodingALawRadioButton.Checked;
            AirCodingTransparentDataEnable = airCodingTransparentDataRadioButton.Checked;
            // TryParse writes straight into the backing field and does no range check. Text "4"
            // stores 4, while text that is not an integer, such as "x", stores 0 because TryParse
            // sets its out value to 0 on failure.
            int.TryParse(linearPCMBitTextBox.Text, out LinearPCMBitPosition);
            SampleSize8BitEnable = sampleSize8bitRadioButton.Checked;
            SampleSize16BitEnable = sampleSize16bitRadioButton.Checked;
            InputData1ComplEnable = inputData1complRadioButton.Checked;
            InputData2ComplEnable = inputData2complRadioButton.Checked;
            InputDataSignMagnitudeEnable = inputDataSignMagnitudeRadioButton.Checked;
            InputDataUnsignedEnable = inputDataUnsignedRadioButton.Checked;
            InputCodingLinearEnable = inputCodingLinearRadioButton.Checked;
            InputCodingALawEnable = inputCodingALawRadioButton.Checked;
            InputCodingULawEnable = inputCodingULawRadioButton.Checked;
            InputCodingCVSDEnable = inputCodingCVSDRadioButton.Checked;
            AudioSourceCodecEnable = audioSourceCodecRadioButton.Checked;
            AudioSourceHCIEnable = audioSourceHCIRadioButton.Checked;
        }
        #endregion
    }
}
