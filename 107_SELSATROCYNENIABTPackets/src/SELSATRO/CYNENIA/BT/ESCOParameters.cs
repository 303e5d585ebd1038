/*
 * A modal dialog that keeps two separate sets of synchronous-connection parameters in private
 * fields: one for the plain setup command and one for the enhanced setup command. A host form sets
 * and reads these fields through the public properties. On Load the stored values are copied into
 * two user controls, and the radio buttons decide which control sits in the panel. Clicking OK
 * refreshes both controls and copies every value back into the fields, whichever command is
 * selected. Cancel has no handler, so the fields change only through okButton_Click, and a host
 * should read them only after the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// This form wraps the EscoUserControl with OK and Cancel button so the user
    /// can abandon or enter the changes made to the ESCO Connection parameters.
    /// </summary>
    public class ESCOParameters : Form
    {
        #region private members for ESCO
        /// <summary>
        /// Seeds both TransmitBandwidth and TransmitBandwidth_enhSync. The constants in this region
        /// are read only by field initializers, so changing one alters the starting value of every
        /// field initialized from it, in the plain set and in the enhanced set.
        /// </summary>
        private const Int32 ESCO_TRANSMITBANDHWIDTH = 8000;

        private const Int32 ESCO_RECEIVEBANDWIDTH = 8000;

        private const Int32 ESCO_MAXLATENCY = 10;

        /// <summary>
        /// A fresh form starts with msMaxLatency true and slotMaxLatency false, in both the plain
        /// set and the enhanced set.
        /// </summary>
        private const Boolean ESCO_MSMAXLATENCY = true;

        private const Boolean ESCO_SLOTMAXLATENCY = false;

        private const Boolean ESCO_NORETRANS = false;

        /// <summary>
        /// Has no initializer, so it starts false, the C# default, which equals
        /// ESCO_SLOTMAXLATENCY. NoRestrans, OptimizeQuality and DontCare and their _enhSync
        /// counterparts start false the same way, matching ESCO_NORETRANS, ESCO_OPTIMIZEQUALITY and
        /// ESCO_DONTCARE.
        /// </summary>
        private Boolean SlotMaxLatency;
        
        private Boolean NoRestrans;

        /// <summary>
        /// OptimizePower starts true while OptimizeQuality and DontCare start false, so exactly one
        /// of the three flags is set in a fresh form.
        /// </summary>
        private const Boolean ESCO_OPTIMIZEPOWER = true;

        private const Boolean ESCO_OPTIMIZEQUALITY = false;

        private const Boolean ESCO_DONTCARE = false;

        private Boolean OptimizeQuality;

        private Boolean DontCare;

        /// <summary>
        /// All ten packet-type enable constants below are true, so every packet-type flag starts
        /// enabled in both sets until the host or a user control clears it.
        /// </summary>
        private const Boolean ESCO_HV1ENABLE = true;

        private const Boolean ESCO_HV2ENABLE = true;

        private const Boolean ESCO_HV3ENABLE = true;

        private const Boolean ESCO_EV3ENABLE = true;

        private const Boolean ESCO_EV4ENABLE = true;

        private const Boolean ESCO_EV5ENABLE = true;

        private const Boolean ESCO_2EV3ENABLE = true;

        private const Boolean ESCO_3EV3ENABLE = true;

        private const Boolean ESCO_2EV5ENABLE = true;

        private const Boolean ESCO_3EV5ENABLE = true;

        /// <summary>
        /// Seeds VoiceSetting for the plain set only; the enhanced set has no voice-setting field.
        /// This string is passed unchanged to and from escoUserControl. It is separate from the
        /// integer built by CalculateVoiceSettingForESCOConnection.
        /// </summary>
        private const String ESCO_VOICESETTING = "0060";
        #endregion private members for ESCO

        #region Public properties from ESCO Contorl
        /// <summary>
        /// The fields in this region hold the values for the plain setup command. Each one is
        /// written into escoUserControl in ESCOParameters_Load and overwritten from it in
        /// okButton_Click. The public properties only read and write the field, with no range
        /// checks, so a host may set any value, including zero or a negative number, before showing
        /// the dialog.
        /// </summary>
        private Int32 TransmitBandwidth = ESCO_TRANSMITBANDHWIDTH;

        public Int32 transmitBandwidth
        {
            set
            {
                this.TransmitBandwidth = value;
            }
            get
            {
                return this.TransmitBandwidth;
            }
        }

        private Int32 ReceiveBandwidth = ESCO_RECEIVEBANDWIDTH;

        public Int32 receiveBandwidth
        {
            set
            {
                this.ReceiveBandwidth = value;
            }
            get
            {
                return this.ReceiveBandwidth;
            }
        }
        private Int32 MaxLatency = ESCO_MAXLATENCY;

        public Int32 maxLatency
        {
            set
            {
                this.MaxLatency = value;
            }
            get
            {
                return this.MaxLatency;
            }
        }
        private Boolean MsMaxLatency = ESCO_MSMAXLATENCY;

        public Boolean msMaxLatency
        {
            set
            {
                this.MsMaxLatency = value;
            }
            get
            {
                return this.MsMaxLatency;
            }
        }

        /// <summary>
        /// The backing field for this property is declared in the private-members region rather
        /// than next to it, and it starts false.
        /// </summary>
        public Boolean slotMaxLatency
        {
            set
            {
                this.SlotMaxLatency = value;
            }
            get
            {
                return this.SlotMaxLatency;
            }
        }

        /// <summary>
        /// Backed by NoRestrans, declared in the private-members region. The field and property
        /// names are used exactly as spelled by the user controls.
        /// </summary>
        public Boolean noRestrans
        {
            set
            {
                this.NoRestrans = value;
            }
            get
            {
                return this.NoRestrans;
            }
        }
        private Boolean OptimizePower = ESCO_OPTIMIZEPOWER;

        public Boolean optimizePower
        {
            set
            {
                this.OptimizePower = value;
            }
            get
            {
                return this.OptimizePower;
            }
        }

        /// <summary>
        /// Backed by OptimizeQuality, declared above without an initializer. Nothing here keeps
        /// optimizePower, optimizeQuality and dontCare mutually exclusive; the host or the control
        /// decides how many are set.
        /// </summary>
        public Boolean optimizeQuality
        {
            set
            {
                this.OptimizeQuality = value;
            }
            get
            {
                return this.OptimizeQuality;
            }
        }

        public Boolean dontCare
        {
            set
            {
                this.DontCare = value;
            }
            get
            {
                return this.DontCare;
            }
        }
        /// <summary>
        /// The ten packet-type enable fields map one-to-one onto escoUserControl properties with
        /// the same lower-case names. They are copied in on Load and copied back on OK in the same
        /// order.
        /// </summary>
        private Boolean ESCOHV1enable = ESCO_HV1ENABLE;

        public Boolean escoHV1enable
        {
            set
            {
                this.ESCOHV1enable = value;
            }
            get
            {
                return this.ESCOHV1enable;
            }
        }
        private Boolean ESCOHV2enable = ESCO_HV2ENABLE;

        public Boolean escoHV2enable
        {
            set
            {
                this.ESCOHV2enable = value;
            }
            get
            {
                return this.ESCOHV2enable;
            }
        }
        private Boolean ESCOHV3enable = ESCO_HV3ENABLE;

        public Boolean escoHV3enable
        {
            set
            {
                this.ESCOHV3enable = value;
            }
            get
            {
                return this.ESCOHV3enable;
            }
        }
        private Boolean ESCOEV3enable = ESCO_EV3ENABLE;

        public Boolean escoEV3enable
        {
            set
            {
                this.ESCOEV3enable = value;
            }
            get
            {
                return this.ESCOEV3enable;
            }
        }
        private Boolean ESCOEV4enable = ESCO_EV4ENABLE;

        public Boolean escoEV4enable
        {
            set
            {
                this.ESCOEV4enable = value;
            }
            get
            {
                return this.ESCOEV4enable;
            }
        }
        private Boolean ESCOEV5enable = ESCO_EV5ENABLE;

        public Boolean escoEV5enable
        {
            set
            {
                this.ESCOEV5enable = value;
            }
            get
            {
                return this.ESCOEV5enable;
            }
        }
        private Boolean ESCO2EV3enable = ESCO_2EV3ENABLE;

        public Boolean esco2EV3enable
        {
            set
            {
                this.ESCO2EV3enable = value;
            }
            get
            {
                return this.ESCO2EV3enable;
            }
        }
        private Boolean ESCO3EV3enable = ESCO_3EV3ENABLE;

        public Boolean esco3EV3enable
        {
            set
            {
                this.ESCO3EV3enable = value;
            }
            get
            {
                return this.ESCO3EV3enable;
            }
        }
        private Boolean ESCO2EV5enable = ESCO_2EV5ENABLE;

        public Boolean esco2EV5enable
        {
            set
            {
                this.ESCO2EV5enable = value;
            }
            get
            {
                return this.ESCO2EV5enable;
            }
        }
        private Boolean ESCO3EV5enable = ESCO_3EV5ENABLE;

        public Boolean esco3EV5enable
        {
            set
            {
                this.ESCO3EV5enable = value;
            }
            get
            {
                return this.ESCO3EV5enable;
            }
        }
        /// <summary>
        /// The enhanced control is never handed a voice setting. This value travels only between
        /// the host, this form and escoUserControl.
        /// </summary>
        private String VoiceSetting = ESCO_VOICESETTING;

        public String voiceSetting
        {
            set
            {
                this.VoiceSetting = value;
            }
            get
            {
                return this.VoiceSetting;
            }
        }
        #endregion Public Properties from ESCO Control

        #region Public Properties from Enh Sync Conn Setup Control

        /// <summary>
        /// The enhanced-command fields start from the same ESCO_* constants as the plain set but
        /// are stored separately. Editing one user control therefore never changes the values the
        /// host reads for the other command.
        /// </summary>
        private Int32 TransmitBandwidth_enhSync = ESCO_TRANSMITBANDHWIDTH;
        public Int32 transmitBandwidth_enhSync
        {
            set
            {
                this.TransmitBandwidth_enhSync = value;
            }
            get
            {
                return this.TransmitBandwidth_enhSync;
            }
        }

        private Int32 ReceiveBandwidth_enhSync = ESCO_RECEIVEBANDWIDTH;
        public Int32 receiveBandwidth_enhSync
        {
            set
            {
                this.ReceiveBandwidth_enhSync = value;
            }
            get
            {
                return this.ReceiveBandwidth_enhSync;
            }
        }
        private Int32 MaxLatency_enhSync = ESCO_MAXLATENCY;
        public Int32 maxLatency_enhSync
        {
            set
            {
                this.MaxLatency_enhSync = value;
            }
            get
            {
                return this.MaxLatency_enhSync;
            }
        }
        private Boolean MsMaxLatency_enhSync = ESCO_MSMAXLATENCY;
        public Boolean msMaxLatency_enhSync
        {
            set
            {
                this.MsMaxLatency_enhSync = value;
            }
            get
            {
                return this.MsMaxLatency_enhSync;
            }
        }
        /// <summary>
        /// No initializer, so it starts false like SlotMaxLatency. NoRestrans_enhSync,
        /// OptimizeQuality_enhSync and DontCare_enhSync below start false the same way.
        /// </summary>
        private Boolean SlotMaxLatency_enhSync;
        public Boolean slotMaxLatency_enhSync
        {
            set
            {
                this.SlotMaxLatency_enhSync = value;
            }
            get
            {
                return this.SlotMaxLatency_enhSync;
            }
        }
        private Boolean NoRestrans_enhSync;
        public Boolean noRestrans_enhSync
        {
            set
            {
                this.NoRestrans_enhSync = value;
            }
            get
            {
                return this.NoRestrans_enhSync;
            }
        }
        private Boolean OptimizePower_enhSync = ESCO_OPTIMIZEPOWER;
        public Boolean optimizePower_enhSync
        {
            set
            {
                this.OptimizePower_enhSync = value;
            }
            get
            {
                return this.OptimizePower_enhSync;
            }
        }
        private Boolean OptimizeQuality_enhSync;
        public Boolean optimizeQuality_enhSync
        {
            set
            {
                this.OptimizeQuality_enhSync = value;
            }
            get
            {
                return this.OptimizeQuality_enhSync;
            }
        }
        private Boolean DontCare_enhSync;
        public Boolean dontCare_enhSync
        {
            set
            {
                this.DontCare_enhSync = value;
            }
            get
            {
                return this.DontCare_enhSync;
            }
        }
        private Boolean ESCOHV1enable_enhSync = ESCO_HV1ENABLE;
        public Boolean escoHV1enable_enhSync
        {
            set
            {
                this.ESCOHV1enable_enhSync = value;
            }
            get
            {
                return this.ESCOHV1enable_enhSync;
            }
        }
        private Boolean ESCOHV2enable_enhSync = ESCO_HV2ENABLE;
        public Boolean escoHV2enable_enhSync
        {
            set
            {
                this.ESCOHV2enable_enhSync = value;
            }
            get
            {
                return this.ESCOHV2enable_enhSync;
            }
        }
        private Boolean ESCOHV3enable_enhSync = ESCO_HV3ENABLE;
        public Boolean escoHV3enable_enhSync
        {
            set
            {
                this.ESCOHV3enable_enhSync = value;
            }
            get
            {
                return this.ESCOHV3enable_enhSync;
            }
        }
        private Boolean ESCOEV3enable_enhSync = ESCO_EV3ENABLE;
        public Boolean escoEV3enable_enhSync
        {
            set
            {
                this.ESCOEV3enable_enhSync = value;
            }
            get
            {
                return this.ESCOEV3enable_enhSync;
            }
        }
        private Boolean ESCOEV4enable_enhSync = ESCO_EV4ENABLE;
        public Boolean escoEV4enable_enhSync
        {
            set
            {
                this.ESCOEV4enable_enhSync = value;
            }
            get
            {
                return this.ESCOEV4enable_enhSync;
            }
        }
        private Boolean ESCOEV5enable_enhSync = ESCO_EV5ENABLE;
        public Boolean escoEV5enable_enhSync
        {
            set
            {
                this.ESCOEV5enable_enhSync = value;
            }
            get
            {
                return this.ESCOEV5enable_enhSync;
            }
        }
        private Boolean ESCO2EV3enable_enhSync = ESCO_2EV3ENABLE;
        public Boolean esco2EV3enable_enhSync
        {
            set
            {
                this.ESCO2EV3enable_enhSync = value;
            }
            get
            {
                return this.ESCO2EV3enable_enhSync;
            }
        }
        private Boolean ESCO3EV3enable_enhSync = ESCO_3EV3ENABLE;
        public Boolean esco3EV3enable_enhSync
        {
            set
            {
                this.ESCO3EV3enable_enhSync = value;
            }
            get
            {
                return this.ESCO3EV3enable_enhSync;
            }
        }
        private Boolean ESCO2EV5enable_enhSync = ESCO_2EV5ENABLE;
        public Boolean esco2EV5enable_enhSync
        {
            set
            {
                this.ESCO2EV5enable_enhSync = value;
            }
            get
            {
                return this.ESCO2EV5enable_enhSync;
            }
        }
        private Boolean ESCO3EV5enable_enhSync = ESCO_3EV5ENABLE;
        public Boolean esco3EV5enable_enhSync
        {
            set
            {
                this.ESCO3EV5enable_enhSync = value;
            }
            get
            {
                return this.ESCO3EV5enable_enhSync;
            }
        }
        #endregion Public Properties from Enh Sync Conn Setup Control

        /// <summary>
        /// Both user controls are created once, with the form, and live as long as it does.
        /// updateEscoUserControl only moves them in and out of the panel, so each control keeps its
        /// own edits while hidden.
        /// </summary>
        EnhancedSynchronousConnectionUserControl enhancedSynchronousConnectionUserControl = new EnhancedSynchronousConnectionUserControl();

        ESCOUserControl escoUserControl = new ESCOUserControl();
        /// <summary>
        /// Constructor to initialize the form and supporting user-control
        /// </summary>

        public ESCOParameters()
        {
            // Builds the child controls and wires the radio-button, OK and Load handlers. Because
            // the radio buttons exist once this returns, EnhancedSync can be set before the dialog
            // is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Enhanced set only. Written into enhancedSynchronousConnectionUserControl on Load and
        /// read back on OK, with no validation; it starts at 0, as does outputDataPath.
        /// </summary>
        private Int32 inputDataPath;
        public Int32 InputDataPath
        {
            set
            {
                this.inputDataPath = value;
            }
            get
            {
                return this.inputDataPath;
            }
        }
        private Int32 outputDataPath;
        public Int32 OutputDataPath
        {
            set
            {
                this.outputDataPath = value;
            }
            get
            {
                return this.outputDataPath;
            }
        }


        #region
        /// <summary>
        /// The fields in this region describe the voice-setting inputs. okButton_Click fills all of
        /// them from escoUserControl, but ESCOParameters_Load does not write them into the control,
        /// so they flow only out of the dialog. CalculateVoiceSettingForESCOConnection is the only
        /// shown method besides the property getters that reads them.
        /// </summary>
        private Boolean AirCodingCVSDEnable = true;

        /// <summary>
        /// Air Coding Format - CVSD
        /// </summary>
        public Boolean airCodingCVSDEnable
        {
            set
            {
                this.AirCodingCVSDEnable = value;
            }
            get
            {
                return this.AirCodingCVSDEnable;
            }
        }

        private Boolean AirCodingULawEnable;
        /// <summary>
        /// Air Coding Format - mu-Law
        /// </summary>
        public Boolean airCodingULawEnable
        {
            set
            {
                this.AirCodingULawEnable = value;
            }
            get
            {
                return this.AirCodingULawEnable;
            }
        }

        private Boolean AirCodingALawEnable;
        /// <summary>
        /// Air Coding Format - A-Law
        /// </summary>
        public Boolean airCodingALawEnable
        {
            set
            {
                this.AirCodingALawEnable = value;
            }
            get
            {
                return this.AirCodingALawEnable;
            }
        }

        private Boolean AirCodingTransparentDataEnable;
        /// <summary>
        /// Air Coding Format - Transparent Data
        /// </summary>
        public Boolean airCodingTransparentDataEnable
        {
            set
            {
                this.AirCodingTransparentDataEnable = value;
            }
            get
            {
                return this.AirCodingTransparentDataEnable;
            }
        }

        /// <summary>
        /// Starts at 3. CalculateVoiceSettingForESCOConnection shifts it left by two, so 3
        /// contributes 12 (0xC). A value of 8 or more gives 0x20 or more and lands on the amount
        /// that the 16-bit sample flag adds.
        /// </summary>
        private Int32 LinearPCMBitPosition = 3;
        /// <summary>
        /// Linear Pcm BitPosition
        /// </summary>
        public Int32 linearPCMBitPosition
        {
            set
            {
                this.LinearPCMBitPosition = value;
            }
            get
            {
                return this.LinearPCMBitPosition;
            }
        }

        /// <summary>
        /// The field defaults set one option in each group: CVSD air coding, 8-bit samples, 2's
        /// complement data, A-law input coding and the codec source. Together with bit position 3
        /// these give the worked value traced in CalculateVoiceSettingForESCOConnection.
        /// </summary>
        private Boolean SampleSize8BitEnable = true;
        /// <summary>
        /// Sample Size - 8 bits
        /// </summary>
        public Boolean sampleSize8BitEnable
        {
            set
            {
                this.SampleSize8BitEnable = value;
            }
            get
            {
                return this.SampleSize8BitEnable;
            }
        }

        private Boolean SampleSize16BitEnable;
        /// <summary>
        /// Sample Size - 16 bits
        /// </summary>
        public Boolean sampleSize16BitEnable
        {
            set
            {
                this.SampleSize16BitEnable = value;
            }
            get
            {
                return this.SampleSize16BitEnable;
            }
        }

        private Boolean InputData1ComplEnable;
        /// <summary>
        /// Input Data Format - 1's Complement
        /// </summary>
        public Boolean inputData1ComplEnable
        {
            set
            {
                this.InputData1ComplEnable = value;
            }
            get
            {
                return this.InputData1ComplEnable;
            }
        }

        private Boolean InputData2ComplEnable = true;
        /// <summary>
        /// Input Data Format - 2's Complement
        /// </summary>
        public Boolean inputData2ComplEnable
        {
            set
            {
                this.InputData2ComplEnable = value;
            }
            get
            {
                return this.InputData2ComplEnable;
            }
        }

        private Boolean InputDataSignMagnitudeEnable;
        /// <summary>
        /// Input Data Format - Sign Magnitude
        /// </summary>
        public Boolean inputDataSignMagnitudeEnable
        {
            set
            {
                this.InputDataSignMagnitudeEnable = value;
            }
            get
            {
                return this.InputDataSignMagnitudeEnable;
            }
        }

        private Boolean InputDataUnsignedEnable;
        /// <summary>
        /// Input Data Format - Unsigned
        /// </summary>
        public Boolean inputDataUnsignedEnable
        {
            set
            {
                this.InputDataUnsignedEnable = value;
            }
            get
            {
                return this.InputDataUnsignedEnable;
            }
        }

        private Boolean InputCodingLinearEnable;
        /// <summary>
        /// Input Coding Format - Linear
        /// </summary>
        public Boolean inputCodingLinearEnable
        {
            set
            {
                this.InputCodingLinearEnable = value;
            }
            get
            {
                return this.InputCodingLinearEnable;
            }
        }

        private Boolean InputCodingALawEnable = true;
        /// <summary>
        /// Input Coding Format - A-Law
        /// </summary>
        public Boolean inputCodingALawEnable
        {
            set
            {
                this.InputCodingALawEnable = value;
            }
            get
            {
                return this.InputCodingALawEnable;
            }
        }

        private Boolean InputCodingULawEnable;
        /// <summary>
        /// Input Coding Format - mu-Law
        /// </summary>
        public Boolean inputCodingULawEnable
        {
            set
            {
                this.InputCodingULawEnable = value;
            }
            get
            {
                return this.InputCodingULawEnable;
            }
        }

        private Boolean InputCodingCVSDEnable;
        /// <summary>
        /// Input Coding Format - CVSD
        /// </summary>
        public Boolean inputCodingCVSDEnable
        {
            set
            {
                this.InputCodingCVSDEnable = value;
            }
            get
            {
                return this.InputCodingCVSDEnable;
            }
        }

        private Boolean AudioSourceCodecEnable = true;
        /// <summary>
        /// Audio Source - Codec
        /// </summary>
        public Boolean audioSourceCodecEnable
        {
            set
            {
                this.AudioSourceCodecEnable = value;
            }
            get
            {
                return this.AudioSourceCodecEnable;
            }
        }

        private Boolean AudioSourceHCIEnable;
        /// <summary>
        /// Audio Source - HCI Data
        /// </summary>
        public Boolean audioSourceHCIEnable
        {
            set
            {
                this.AudioSourceHCIEnable = value;
            }
            get
            {
                return this.AudioSourceHCIEnable;
            }
        }

        /// <summary>
        /// TxRxCodingFormat and IOCodingFormat are long while their neighbours are Int32. Both are
        /// passed unchanged between the enhanced control and the host.
        /// </summary>
        private long txRxCodingFormat;
        public long TxRxCodingFormat
        {
            set
            {
                this.txRxCodingFormat = value;
            }
            get
            {
                return this.txRxCodingFormat;
            }
        }
        /// <summary>
        /// pcmSamplePayload and ioPcmDataFormat start at 3 and ioCodedDataSize at 0. The enhanced
        /// control receives these values on Load and overwrites them on OK.
        /// </summary>
        private Int32 pcmSamplePayload = 3;
        public Int32 PcmSamplePayload
        {
            set
            {
                this.pcmSamplePayload = value;
            }
            get
            {
                return this.pcmSamplePayload;
            }
        }
        private Int32 ioCodedDataSize;
        public Int32 IOCodedDataSize
        {
            set
            {
                this.ioCodedDataSize = value;
            }
            get
            {
                return this.ioCodedDataSize;
            }
        }
        private Int32 ioPcmDataFormat = 3;
        public Int32 IOPcmDataFormat
        {
            set
            {
                this.ioPcmDataFormat = value;
            }
            get
            {
                return this.ioPcmDataFormat;
            }
        }
        private long ioCodingFormat;
        public long IOCodingFormat
        {
            set
            {
                this.ioCodingFormat = value;
            }
            get
            {
                return this.ioCodingFormat;
            }
        }
        #endregion
        /// <summary>
        /// Calculates the voice setting from the selected coding, data format,
        /// sample size and audio source options.
        /// </summary>
        private Int32 CalculateVoiceSettingForESCOConnection()
        {
            // Starts at zero and adds a fixed amount for each flag that is set. The groups use
            // separate ranges: input coding 0x100 to 0x300, input data format 0x40 to 0xC0, sample
            // size 0x20, PCM bit position shifted into bits 2 to 4, air coding 0 to 3, and audio
            // source 0x8000.
            Int32 VoiceSetting = 0;

            // This branch and the other zero-amount branches (1's complement, 8-bit, CVSD air
            // coding, codec) add nothing. The result is the same whether that option is set or no
            // option in its group is set.
            if (InputCodingLinearEnable)
            {
                VoiceSetting += 0;
            }
            // Amounts are added, not ORed, so each group assumes at most one flag is set. For
            // example, ULaw and ALaw set together give 0x100 + 0x200 = 0x300, the same value CVSD
            // gives alone.
            if (InputCodingULawEnable)
            {
                VoiceSetting += 0x100;
            }
            if (InputCodingALawEnable)
            {
                VoiceSetting += 0x200;
            }
            if (InputCodingCVSDEnable)
            {
                VoiceSetting += 0x300;
            }

            if (InputData1ComplEnable)
            {
                VoiceSetting += 0;
            }
            if (InputData2ComplEnable)
            {
                VoiceSetting += 0x40;
            }
            if (InputDataSignMagnitudeEnable)
            {
                VoiceSetting += 0x80;
            }
            // 0xC0 equals 0x40 + 0x80, so 2's complement and sign-magnitude set together produce
            // the same bits as unsigned alone.
            if (InputDataUnsignedEnable)
            {
                VoiceSetting += 0xC0;
            }

            if (SampleSize8BitEnable)
            {
                VoiceSetting += 0;
            }
            // Adds 0x20, the same amount a linear PCM bit position of 8 produces after its shift,
            // so the two inputs can only be told apart when the position stays between 0 and 7.
            if (SampleSize16BitEnable)
            {
                VoiceSetting += 0x20;
            }

            if (AirCodingCVSDEnable)
            {
                VoiceSetting += 0;
            }
            if (AirCodingULawEnable)
            {
                VoiceSetting += 1;
            }
            if (AirCodingALawEnable)
            {
                VoiceSetting += 2;
            }
            // Air-coding amounts 1, 2 and 3 fill the two lowest bits. The linear PCM position
            // starts at bit 2, so the two groups do not overlap while the position stays small.
            if (AirCodingTransparentDataEnable)
            {
                VoiceSetting += 3;
            }

            if (AudioSourceCodecEnable)
            {
                VoiceSetting += 0;
            }
            // 0x8000 is far above every other single amount in this method, so selecting HCI data
            // as the source sets one high bit without touching the lower groups.
            if (AudioSourceHCIEnable)
            {
                VoiceSetting += 0x8000;
            }

            // Worked example with the field defaults: A-law input adds 0x200, 2's complement adds
            // 0x40, and 3 << 2 adds 0xC, giving 0x24C (588). The zero-amount options and the codec
            // source add nothing.
            VoiceSetting += (LinearPCMBitPosition << 2);

            return VoiceSetting;
        }
        /// <summary>
        /// To update the status of the EscoUserControl.On return of this form
        /// the hosting form can read the status of the user-control.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Both controls are asked to update before any of their properties are read. Both are
            // read no matter which radio button is checked, so values from the control that was
            // hidden are copied back too.
            escoUserControl.UpdateInfoFromUserControl();
            enhancedSynchronousConnectionUserControl.UpdateInfoFromUserControl();

            /*grabbing press OK button values*/
            TransmitBandwidth = escoUserControl.transmitBandwidth;
            ReceiveBandwidth = escoUserControl.receiveBandwidth;
            MaxLatency = escoUserControl.maxLatency;
            MsMaxLatency = escoUserControl.msMaxLatency;
            SlotMaxLatency = escoUserControl.slotMaxLatency;
            // The voice setting is taken as the control's string. It is not replaced here by the
            // integer from CalculateVoiceSettingForESCOConnection.
            VoiceSetting = escoUserControl.voiceSetting;
            NoRestrans = escoUserControl.noRestrans;
            OptimizePower = escoUserControl.optimizePower;
            OptimizeQuality = escoUserControl.optimizeQuality;
            DontCare = escoUserControl.dontCare;
            ESCOHV1enable = escoUserControl.escoHV1enable;
            ESCOHV2enable = escoUserControl.escoHV2enable;
            ESCOHV3enable = escoUserControl.escoHV3enable;
            ESCOEV3enable = escoUserControl.escoEV3enable;
            ESCOEV4enable = escoUserControl.escoEV4enable;
            ESCOEV5enable = escoUserControl.escoEV5enable;
            ESCO2EV3enable = escoUserControl.esco2EV3enable;
            ESCO3EV3enable = escoUserControl.esco3EV3enable;
            ESCO2EV5enable = escoUserControl.esco2EV5enable;
            ESCO3EV5enable = escoUserControl.esco3EV5enable;

            /*Added to calculate voiceseting */
            AirCodingCVSDEnable = escoUserControl.airCodingCVSDEnable;
            // These flags are read from escoUserControl only; the enhanced control has no
            // voice-setting inputs in this handler. This block is the only place the fields change
            // apart from their property setters.
            AirCodingULawEnable = escoUserControl.airCodingULawEnable;
            AirCodingALawEnable = escoUserControl.airCodingALawEnable;
            AirCodingTransparentDataEnable = escoUserControl.airCodingTransparentDataEnable;
            LinearPCMBitPosition = escoUserControl.linearPCMBitPosition;
            SampleSize8BitEnable = escoUserControl.sampleSize8BitEnable;
            SampleSize16BitEnable = escoUserControl.sampleSize16BitEnable;
            InputData1ComplEnable = escoUserControl.inputData1ComplEnable;
            InputData2ComplEnable = escoUserControl.inputData2ComplEnable;
            InputDataSignMagnitudeEnable = escoUserControl.inputDataSignMagnitudeEnable;
            InputDataUnsignedEnable = escoUserControl.inputDataUnsignedEnable;
            InputCodingLinearEnable = escoUserControl.inputCodingLinearEnable;
            InputCodingALawEnable = escoUserControl.inputCodingALawEnable;
            InputCodingULawEnable = escoUserControl.inputCodingULawEnable;
            InputCodingCVSDEnable = escoUserControl.inputCodingCVSDEnable;
            AudioSourceCodecEnable = escoUserControl.audioSourceCodecEnable;
            AudioSourceHCIEnable = escoUserControl.audioSourceHCIEnable;

            /*Added to cach enhanced sync control event*/
            TransmitBandwidth_enhSync = enhancedSynchronousConnectionUserControl.transmitBandwidth;
            // Uses the same property names as the plain block, but reads from the enhanced control
            // into the _enhSync fields. Swapping the two sources would make the host see one
            // command's values under the other command's properties.
            ReceiveBandwidth_enhSync = enhancedSynchronousConnectionUserControl.receiveBandwidth;
            MaxLatency_enhSync = enhancedSynchronousConnectionUserControl.maxLatency;
            MsMaxLatency_enhSync = enhancedSynchronousConnectionUserControl.msMaxLatency;
            SlotMaxLatency_enhSync = enhancedSynchronousConnectionUserControl.slotMaxLatency;
            NoRestrans_enhSync = enhancedSynchronousConnectionUserControl.noRestrans;
            OptimizePower_enhSync = enhancedSynchronousConnectionUserControl.optimizePower;
            OptimizeQuality_enhSync = enhancedSynchronousConnectionUserControl.optimizeQuality;
            DontCare_enhSync = enhancedSynchronousConnectionUserControl.dontCare;
            ESCOHV1enable_enhSync = enhancedSynchronousConnectionUserControl.escoHV1enable;
            ESCOHV2enable_enhSync = enhancedSynchronousConnectionUserControl.escoHV2enable;
            ESCOHV3enable_enhSync = enhancedSynchronousConnectionUserControl.escoHV3enable;
            ESCOEV3enable_enhSync = enhancedSynchronousConnectionUserControl.escoEV3enable;
            ESCOEV4enable_enhSync = enhancedSynchronousConnectionUserControl.escoEV4enable;
            ESCOEV5enable_enhSync = enhancedSynchronousConnectionUserControl.escoEV5enable;
            ESCO2EV3enable_enhSync = enhancedSynchronousConnectionUserControl.esco2EV3enable;
            ESCO3EV3enable_enhSync = enhancedSynchronousConnectionUserControl.esco3EV3enable;
            ESCO2EV5enable_enhSync = enhancedSynchronousConnectionUserControl.esco2EV5enable;
            ESCO3EV5enable_enhSync = enhancedSynchronousConnectionUserControl.esco3EV5enable;

            //IOData Path for Enhanced Status
            inputDataPath = enhancedSynchronousConnectionUserControl.InputDataPath;
            // The data paths are assigned to their backing fields directly, while the remaining
            // values go through the public setters. Both routes end in the same fields, because
            // the setters do nothing else.
            outputDataPath = enhancedSynchronousConnectionUserControl.OutputDataPath;
            TxRxCodingFormat = enhancedSynchronousConnectionUserControl.TxRxCodingFormat;
            PcmSamplePayload = enhancedSynchronousConnectionUserControl.PcmSamplePayload;
            IOCodedDataSize = enhancedSynchronousConnectionUserControl.IOCodedDataSize;
            IOPcmDataFormat = enhancedSynchronousConnectionUserControl.IOPcmDataFormat;
            IOCodingFormat = enhancedSynchronousConnectionUserControl.IOCodingFormat;
        }
        #region Form Controls
        /// <summary>
        /// Cleans any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is declared but never assigned in this class, so it stays null and only
            // base.Dispose does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Event-handler to show the user-control matching the selected HCI command.
        /// </summary>
        private void updateEscoUserControl(object sender, EventArgs e)
        {
            // Clears the panel and adds back the control that matches the checked radio button.
            // Controls.Clear removes controls without disposing them, so a hidden control keeps
            // its values. Both radio buttons call this on CheckedChanged, so it can run twice per
            // switch. Each run rebuilds the panel from the current Checked states, and if neither
            // button is checked the panel stays empty.
            this.eSCOEnhancedPanel.Controls.Clear();
            if (eScoRadioButton.Checked)
            {
                this.eSCOEnhancedPanel.Controls.Add(escoUserControl);
            }
            else if (enhSyncRadioButton.Checked)
            {
                this.eSCOEnhancedPanel.Controls.Add(enhancedSynchronousConnectionUserControl);
            }
        }

        /// <summary>
        /// Event overload for the load-event of the form. On form load we read the current
        /// setting of the ESCO Connection into the corresponding User-Control.
        /// This will display the current setting as selected by the user in the earlier
        /// iteration.
        /// </summary>
        private void ESCOParameters_Load(object sender, EventArgs e)
        {
            // Called first with null arguments, which the handler never reads. The panel therefore
            // already holds the control for the selected command before values are copied in; that
            // is the plain control unless EnhancedSync was set, since eScoRadioButton starts
            // checked.
            updateEscoUserControl(null, null);

            // Pushes the current plain-set fields into escoUserControl, so the dialog opens
            // showing whatever the host set, or the defaults if it set nothing.
            this.escoUserControl.transmitBandwidth = TransmitBandwidth;
            this.escoUserControl.receiveBandwidth = ReceiveBandwidth;
            this.escoUserControl.maxLatency = MaxLatency;
            this.escoUserControl.msMaxLatency = MsMaxLatency;
            this.escoUserControl.slotMaxLatency = SlotMaxLatency;
            this.escoUserControl.voiceSetting = VoiceSetting;
            this.escoUserControl.noRestrans = NoRestrans;
            this.escoUserControl.optimizePower = OptimizePower;
            this.escoUserControl.optimizeQuality = OptimizeQuality;
            this.escoUserControl.dontCare = DontCare;
            this.escoUserControl.escoHV1enable = ESCOHV1enable;
            this.escoUserControl.escoHV2enable = ESCOHV2enable;
            this.escoUserControl.escoHV3enable = ESCOHV3enable;
            this.escoUserControl.escoEV3enable = ESCOEV3enable;
            this.escoUserControl.escoEV4enable = ESCOEV4enable;
            this.escoUserControl.escoEV5enable = ESCOEV5enable;
            this.escoUserControl.esco2EV3enable = ESCO2EV3enable;
            this.escoUserControl.esco3EV3enable = ESCO3EV3enable;
            this.escoUserControl.esco2EV5enable = ESCO2EV5enable;
            this.escoUserControl.esco3EV5enable = ESCO3EV5enable;

            // The enhanced control receives the _enhSync fields. It gets no voice setting, and
            // none of the air-coding or input-format flags.
            this.enhancedSynchronousConnectionUserControl.transmitBandwidth = TransmitBandwidth_enhSync;
            this.enhancedSynchronousConnectionUserControl.receiveBandwidth = ReceiveBandwidth_enhSync;
            this.enhancedSynchronousConnectionUserControl.maxLatency = MaxLatency_enhSync;
            this.enhancedSynchronousConnectionUserControl.msMaxLatency = MsMaxLatency_enhSync;
            this.enhancedSynchronousConnectionUserControl.slotMaxLatency = SlotMaxLatency_enhSync;
            this.enhancedSynchronousConnectionUserControl.noRestrans = NoRestrans_enhSync;
            this.enhancedSynchronousConnectionUserControl.optimizePower = OptimizePower_enhSync;
            this.enhancedSynchronousConnectionUserControl.optimizeQuality = OptimizeQuality_enhSync;
            this.enhancedSynchronousConnectionUserControl.dontCare = DontCare_enhSync;
            this.enhancedSynchronousConnectionUserControl.escoHV1enable = ESCOHV1enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.escoHV2enable = ESCOHV2enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.escoHV3enable = ESCOHV3enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.escoEV3enable = ESCOEV3enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.escoEV4enable = ESCOEV4enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.escoEV5enable = ESCOEV5enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.esco2EV3enable = ESCO2EV3enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.esco3EV3enable = ESCO3EV3enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.esco2EV5enable = ESCO2EV5enable_enhSync;
            this.enhancedSynchronousConnectionUserControl.esco3EV5enable = ESCO3EV5enable_enhSync;

            /*Changes to read input & output data path */
            this.enhancedSynchronousConnectionUserControl.InputDataPath = InputDataPath;
            // The data-path and format values go through the public properties and reach only the
            // enhanced control, matching the block in okButton_Click that reads them back.
            this.enhancedSynchronousConnectionUserControl.OutputDataPath = OutputDataPath;
            this.enhancedSynchronousConnectionUserControl.TxRxCodingFormat = TxRxCodingFormat;
            this.enhancedSynchronousConnectionUserControl.PcmSamplePayload = PcmSamplePayload;
            this.enhancedSynchronousConnectionUserControl.IOCodedDataSize = IOCodedDataSize;
            this.enhancedSynchronousConnectionUserControl.IOPcmDataFormat = IOPcmDataFormat;
            this.enhancedSynchronousConnectionUserControl.IOCodingFormat = IOCodingFormat;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.eSCOEnhancedPanel = new System.Windows.Forms.Panel();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.enhSyncRadioButton = new System.Windows.Forms.RadioButton();
            this.eScoRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox23.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(47, 376);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(176, 376);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // eSCOEnhancedPanel
            // 
            this.eSCOEnhancedPanel.Location = new System.Drawing.Point(8, 54);
            this.eSCOEnhancedPanel.Name = "eSCOEnhancedPanel";
            this.eSCOEnhancedPanel.Size = new System.Drawing.Size(300, 316);
            this.eSCOEnhancedPanel.TabIndex = 10;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.enhSyncRadioButton);
            this.groupBox23.Controls.Add(this.eScoRadioButton);
            this.groupBox23.Location = new System.Drawing.Point(8, 4);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(300, 44);
            this.groupBox23.TabIndex = 11;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "HCI Command";
            // 
            // enhSyncRadioButton
            // 
            this.enhSyncRadioButton.AutoSize = true;
            this.enhSyncRadioButton.Location = new System.Drawing.Point(133, 17);
            this.enhSyncRadioButton.Name = "enhSyncRadioButton";
            this.enhSyncRadioButton.Size = new System.Drawing.Size(166, 17);
            this.enhSyncRadioButton.TabIndex = 8;
            this.enhSyncRadioButton.Text = "Enhanced Setup Sync. Conn.";
            this.enhSyncRadioButton.UseVisualStyleBackColor = true;
            this.enhSyncRadioButton.CheckedChanged += new System.EventHandler(this.updateEscoUserControl);
            // 
            // eScoRadioButton
            // 
            this.eScoRadioButton.AutoSize = true;
            this.eScoRadioButton.Checked = true;
            this.eScoRadioButton.Location = new System.Drawing.Point(10, 17);
            this.eScoRadioButton.Name = "eScoRadioButton";
            this.eScoRadioButton.Size = new System.Drawing.Size(114, 17);
            this.eScoRadioButton.TabIndex = 7;
            this.eScoRadioButton.TabStop = true;
            this.eScoRadioButton.Text = "Setup Sync. Conn.";
            this.eScoRadioButton.UseVisualStyleBackColor = true;
            this.eScoRadioButton.CheckedChanged += new System.EventHandler(this.updateEscoUserControl);
            // 
            // ESCOParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 411);
            this.Controls.Add(this.groupBox23);
            this.Controls.Add(this.eSCOEnhancedPanel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ESCOParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ESCO Parameters";
            this.Load += new System.EventHandler(this.ESCOParameters_Load);
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// This will help to control whether we are using the HCI_Setup_Synchronous_Connection
        /// command or the HCI_Enhanced_Setup_Sycnhronous-Connection command.
        /// </summary>
        public Boolean EnhancedSync
        {
            set
            {
                // For true, unchecking eScoRadioButton first fires updateEscoUserControl with
                // neither button checked, which empties the panel. Checking enhSyncRadioButton
                // then fires it again and adds the enhanced control. For false, checking
                // eScoRadioButton auto-unchecks its sibling in the same group box.
                this.eScoRadioButton.Checked = !value;
                this.enhSyncRadioButton.Checked = value;
            }
            get
            {
                // Reads only the enhanced button, so false covers both the plain button being
                // checked and neither button being checked.
                return this.enhSyncRadioButton.Checked;
            }
        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// okButton has DialogResult.OK, so after okButton_Click runs, the modal dialog closes and
        /// ShowDialog returns OK.
        /// </summary>
        private Button okButton;
        /// <summary>
        /// cancelButton has DialogResult.Cancel and no Click handler, so it closes the dialog
        /// without copying anything out of the user controls.
        /// </summary>
        private Button cancelButton;
        private Panel eSCOEnhancedPanel;
        /// <summary>
        /// Both radio buttons are children of this group box, which is what lets checking one
        /// automatically uncheck the other.
        /// </summary>
        private GroupBox groupBox23;
        private RadioButton enhSyncRadioButton;
        private RadioButton eScoRadioButton;
        #endregion
    }
}
