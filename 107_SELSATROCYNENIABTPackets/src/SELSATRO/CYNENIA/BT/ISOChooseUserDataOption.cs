/*
 * Edits ISO user data options: SDU length, sequence numbering, data pattern, integrity check,
 * continuous or counted transmit, timestamp, plus data path and codec settings held by an embedded
 * ISOParametersUserControl. The caller sets the properties before showing the dialog. Load copies
 * them into the controls, writing the numeric ones as hex text, and pushes the path and codec
 * values into the user control before its LoadValues call. Only the OK handler copies the controls
 * back, so after Cancel the properties keep their earlier values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Form to get the ISO user data options
    /// </summary>
    public partial class ISOChooseUserDataOption : Form
    {
        /// <summary>
        /// These defaults apply when the caller sets nothing, and Load shows 0x40 as 0040 and 0x55
        /// as 55.
        /// </summary>
        private int sduMaxLength = 0x40;
        private bool sduSequenceNumberingEnable = true;
        private int dataPattern = 0x55;
        private bool sequentialDataPatternEnable = true;
        private bool checkReceiveDataIntegrityEnable;
        private bool continuousDataEnable = true;
        private int numberofSduPackets;
        private bool timestampEnable;

        private uint dataPathDirection;
        private uint dataPathId;
        private uint codecId;
        private uint controllerDelay;
        private uint codecCfgLength;
        /// <summary>
        /// The OK handler replaces this with whatever list the user control's CodecCfg returns.
        /// </summary>
        private List<uint> codecCfg = new List<uint>();

        public ISOChooseUserDataOption()
        {
            InitializeComponent();
        }

        public int SduMaxLength
        {
            get { return sduMaxLength; }
            set { sduMaxLength = value; }
        }

        public bool SduSequenceNumberingEnable
        {
            get { return sduSequenceNumberingEnable; }
            set { sduSequenceNumberingEnable = value; }
        }

        public int DataPattern
        {
            get { return dataPattern; }
            set { dataPattern = value; }
        }

        public bool SequentialDataPatternEnable
        {
            get { return sequentialDataPatternEnable; }
            set { sequentialDataPatternEnable = value; }
        }

        public bool CheckReceiveDataIntegrityEnable
        {
            get { return checkReceiveDataIntegrityEnable; }
            set { checkReceiveDataIntegrityEnable = value; }
        }

        public bool ContinuousDataEnable
        {
            get { return continuousDataEnable; }
            set { continuousDataEnable = value; }
        }

        public int NumberofSduPackets
        {
            get { return numberofSduPackets; }
            set { numberofSduPackets = value; }
        }

        public bool TimestampEnable
        {
            get { return timestampEnable; }
            set { timestampEnable = value; }
        }

        public uint DataPathDirection
        {
            get { return dataPathDirection; }
            set { dataPathDirection = value; }
        }

        public uint DataPathId
        {
            get { return dataPathId; }
            set { dataPathId = value; }
        }

        public uint CodecId
        {
            get { return codecId; }
            set { codecId = value; }
        }

        public uint ControllerDelay
        {
            get { return controllerDelay; }
            set { controllerDelay = value; }
        }

        public uint CodecCfgLength
        {
            get { return codecCfgLength; }
            set { codecCfgLength = value; }
        }

        public List<uint> CodecCfg
        {
            get { return codecCfg; }
            set { codecCfg = value; }
        }

        // check/uncheckbox event handlers
        private void sequentialDataPatternCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The pattern box is editable only while the sequential pattern is off. Load raises
            // this handler when its value differs from the designer's checked default, so the box
            // follows the loaded setting.
            if (sequentialDataPatternCheckBox.Checked)
            {
                dataPatternTextBox.ReadOnly = true;
            }
            else
            {
                dataPatternTextBox.ReadOnly = false;
            }
        }

        private void continuousDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The count box is usable only for non-continuous transmit. On enabling, a count of 0
            // becomes 1, and a failed hex parse (for example, empty text) also leaves packets at
            // 0, since TryParse overwrites the -1. A stays A.
            if (continuousDataCheckBox.Checked)
            {
                numberofSduPacketsTextBox.Enabled = false;
            }
            else
            {
                numberofSduPacketsTextBox.Enabled = true;
                int packets = -1;
                Int32.TryParse(numberofSduPacketsTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out packets);
                if (packets == 0)
                {
                    numberofSduPacketsTextBox.Text = "1";
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Nothing is validated: non-hex text makes TryParse store 0, so ZZ gives an SDU max
            // length of 0, and the OK button's DialogResult still closes the dialog. The box
            // limits of 4 and 2 digits cap these at FFFF and FF.
            Int32.TryParse(sduMaxLengthTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out sduMaxLength);
            sduSequenceNumberingEnable = sduSequenceNumberingCheckBox.Checked;
            Int32.TryParse(dataPatternTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out dataPattern);
            sequentialDataPatternEnable = sequentialDataPatternCheckBox.Checked;
            checkReceiveDataIntegrityEnable = checkReceiveDataIntegrityCheckBox.Checked;
            continuousDataEnable = continuousDataCheckBox.Checked;
            Int32.TryParse(numberofSduPacketsTextBox.Text, System.Globalization.NumberStyles.HexNumber, null, out numberofSduPackets);
            timestampEnable = timestampEnableCheckBox.Checked;

            // The user control's values are read only after ComputeValues, the counterpart of the
            // LoadValues call in Load, and the two should keep this order.
            this.isoParametersUserControl.ComputeValues();
            this.dataPathDirection = this.isoParametersUserControl.DataPathDirection;
            this.dataPathId = this.isoParametersUserControl.DataPathId;
            this.codecId = this.isoParametersUserControl.CodecId;
            this.controllerDelay = this.isoParametersUserControl.ControllerDelay;
            this.codecCfgLength = this.isoParametersUserControl.CodecCfgLength;
            this.codecCfg = this.isoParametersUserControl.CodecCfg;
        }

        private void ChooseUserDataOption_Load(object sender, EventArgs e)
        {
            // init form values
            sduMaxLengthTextBox.Text = SduMaxLength.ToString("X4");
            this.sduSequenceNumberingCheckBox.Checked = SduSequenceNumberingEnable;
            this.dataPatternTextBox.Text = DataPattern.ToString("X2");
            this.sequentialDataPatternCheckBox.Checked = SequentialDataPatternEnable;
            this.checkReceiveDataIntegrityCheckBox.Checked = CheckReceiveDataIntegrityEnable;
            // The check box is set before the count text on the next line. Any 1 written by
            // continuousDataCheckBox_CheckedChanged is then replaced by NumberofSduPackets.
            this.continuousDataCheckBox.Checked = ContinuousDataEnable;
            // The count is written without padding, so 0 shows as 0 and 26 as 1A.
            this.numberofSduPacketsTextBox.Text = NumberofSduPackets.ToString("X");
            this.timestampEnableCheckBox.Checked = TimestampEnable;

            this.isoParametersUserControl.DataPathDirection = this.dataPathDirection;
            this.isoParametersUserControl.DataPathId = this.dataPathId;
            this.isoParametersUserControl.CodecId = this.codecId;
            this.isoParametersUserControl.ControllerDelay = this.controllerDelay;
            this.isoParametersUserControl.CodecCfgLength = this.codecCfgLength;
            this.isoParametersUserControl.CodecCfg = this.codecCfg;
            this.isoParametersUserControl.LoadValues();
        }

        /// <summary>
        /// Cancel and the window close button end the dialog without running okButton_Click, so no
        /// control values are written back.
        /// </summary>
        private void ChooseUserDataOption_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
