/*
 * Modal dialog for picking radio test settings. The caller sets the properties before showing it,
 * and the Load handler writes them into the controls, mostly as hex text. The OK handler checks
 * every text field first, and only if all parse does it copy the controls back into the backing
 * fields for the caller to read. The checkbox handlers keep the two test-type boxes acting as an
 * exclusive pair and switch the related inputs on or off.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using SELSATRO.CYNENIA.ZigBee.Packets;

namespace SELSATRO.CYNENIA.ZigBee
{
    public partial class ZigBeeChooseUserDataOption : Form
    {
        /// <summary>
        /// Backing fields shared by the properties, the Load handler (which shows them) and the OK
        /// handler (which overwrites them from the controls).
        /// </summary>
        private int channelID;
        private long dstAddress;
        private long localAddress;
        private int dstPanId;
        private int msduLength;
        private int msduHandle;
        private int txOptions;
        private bool continuousData;
        private int numPacketsToSend;
        private bool sequentialDataPattern;
        private int dataPattern;
        private int localPanId;
        private bool sequentialDataEnabled;
        private bool checkReceiveDataIntegrity;
        private bool ackTx;
        private bool gtsTx;
        private bool indirectTx;
        private bool associatedTest;

        /* We use shortAddress by default */
        private DutaddressmodeEnum localAddressMode =
            DutaddressmodeEnum.ShortAddress_16_BIT;
        /// <summary>
        /// The default index 16-bit short mode also picks four-digit address formatting in the Load
        /// handler.
        /// </summary>
        private DutaddressmodeEnum dstAddressMode =
            DutaddressmodeEnum.ShortAddress_16_BIT;       

        /// <summary>
        /// The properties only pass values through, with no checks. Values set after the form has
        /// loaded are not shown, because only the Load handler copies fields into the controls.
        /// </summary>
        public int ChannelID
        {
            get { return channelID; }
            set { channelID = value; }
        }
        public long DstAddress
        {
            get { return dstAddress; }
            set { dstAddress = value; }
        }
        public long LocalAddress
        {
            get { return localAddress; }
            set { localAddress = value; }
        }
        public DutaddressmodeEnum LocalAddressMode
        {
            get { return localAddressMode; }
            set { localAddressMode = value; }
        }
        public DutaddressmodeEnum DstAddressMode
        {
            get { return dstAddressMode; }
            set { dstAddressMode = value; }
        }
        public int DstPanId
        {
            get { return dstPanId; }
            set { dstPanId = value; }
        }
        public int MsduLength
        {
            get { return msduLength; }
            set { msduLength = value; }
        }
        public int MsduHandle
        {
            get { return msduHandle; }
            set { msduHandle = value; }
        }
        public int TxOptions
        {
            get { return txOptions; }
            set { txOptions = value; }
        }
        public bool ContinuousData
        {
            get { return continuousData; }
            set { continuousData = value; }
        }
        public int NumPacketsToSend
        {
            get { return numPacketsToSend; }
            set { numPacketsToSend = value; }
        }
        public bool SequentialDataPattern
        {
            get { return sequentialDataPattern; }
            set { sequentialDataPattern = value; }
        }
        public int DataPattern
        {
            get { return dataPattern; }
            set { dataPattern = value; }
        }
        public int LocalPanId
        {
            get { return localPanId; }
            set { localPanId = value; }
        }
        public bool SequentialDataEnabled
        {
            get { return sequentialDataEnabled; }
            set { sequentialDataEnabled = value; }
        }
        public bool CheckReceiveDataIntegrity
        {
            get { return checkReceiveDataIntegrity; }
            set { checkReceiveDataIntegrity = value; }
        }
        public bool AckTx
        {
            get { return ackTx; }
            set { ackTx = value; }
        }
        public bool GtsTx
        {
            get { return gtsTx; }
            set { gtsTx = value; }
        }
        public bool IndirectTx
        {
            get { return indirectTx; }
            set { indirectTx = value; }
        }

        public bool AssociatedTest
        {
            get { return associatedTest; }
            set { associatedTest = value; }
        }

        /// <summary>
        /// Builds the controls with their designer defaults; the caller's values replace these only
        /// when Load runs.
        /// </summary>
        public ZigBeeChooseUserDataOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TryParse sets its output to 0 when the text is empty or not valid hex, so every field
        /// is checked before any value is copied back. HexNumber also rejects a "0x" prefix.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Throwaway targets: the first pass only tests that parsing succeeds and keeps no
            // values.
            int intCheck;
            // Holds the 64-bit addresses during the check, so a 16-hex-digit extended address like
            // FFFFFFFFFFFFFFFF fits.
            long longCheck;
            // Disabled inputs are still checked, so in associated mode the greyed channel and
            // destination fields must still hold valid hex for OK to succeed.
            if (!int.TryParse(channelIDTextBox.Text, NumberStyles.HexNumber, null, out intCheck)
                || !long.TryParse(dstAddressTextBox.Text, NumberStyles.HexNumber, null, out longCheck)
                || !int.TryParse(dstPanIDTextBox.Text, NumberStyles.HexNumber, null, out intCheck)
                || !int.TryParse(msduLengthTextBox.Text, NumberStyles.HexNumber, null, out intCheck)
                || !int.TryParse(msduHandleTextBox.Text, NumberStyles.HexNumber, null, out intCheck)
                || !long.TryParse(localAddressTextBox.Text, NumberStyles.HexNumber, null, out longCheck)
                || !int.TryParse(localPanIDTextBox.Text, NumberStyles.HexNumber, null, out intCheck)
                || !int.TryParse(dataPatternTextBox.Text, NumberStyles.HexNumber, null, out intCheck)
                || !int.TryParse(numPacketsTextBox.Text, NumberStyles.Integer, null, out intCheck))
            {
                // The OK button's dialog result is already set by the time Click runs, so
                // resetting it to None keeps the dialog open for correction.
                MessageBox.Show("One or more values are not valid numbers.");
                DialogResult = DialogResult.None;
                return;
            }

            /* Connection options */
            int.TryParse(channelIDTextBox.Text, NumberStyles.HexNumber, null, out channelID);
            // Casting the selected index assumes the enum values run 0, 1, 2 in the order
            // Enum.GetValues lists them, the same mapping Load uses in reverse.
            dstAddressMode = (DutaddressmodeEnum)dstAddrModeComboBox.SelectedIndex;
            long.TryParse(dstAddressTextBox.Text, NumberStyles.HexNumber, null, out dstAddress);

            /* Tx mode options */
            int.TryParse(dstPanIDTextBox.Text, NumberStyles.HexNumber, null, out dstPanId);
            int.TryParse(msduLengthTextBox.Text, NumberStyles.HexNumber, null, out msduLength);
            int.TryParse(msduHandleTextBox.Text, NumberStyles.HexNumber, null, out msduHandle);
            localAddressMode = (DutaddressmodeEnum)localAddrModeComboBox.SelectedIndex;
            long.TryParse(localAddressTextBox.Text, NumberStyles.HexNumber, null, out localAddress);
            int.TryParse(localPanIDTextBox.Text, NumberStyles.HexNumber, null, out localPanId);
            int.TryParse(dataPatternTextBox.Text, NumberStyles.HexNumber, null, out dataPattern);
            // The packet count is read as decimal, matching the plain ToString used for it in
            // Load, so "10" means ten packets, not sixteen.
            int.TryParse(numPacketsTextBox.Text, NumberStyles.Integer, null, out numPacketsToSend);
            sequentialDataEnabled = sequentialDataPatternCheckBox.Checked;
            checkReceiveDataIntegrity = checkReceiveDataIntegrityCheckBox.Checked;
            // This field is also written live by the checkbox handler; this line only confirms the
            // final box state.
            continuousData = continuousDataCheckBox.Checked;
            ackTx = ackTxCheckBox.Checked;
            gtsTx = gtsTxCheckBox.Checked;
            indirectTx = indirectTxCheckBox.Checked;
            associatedTest = associatedTestCheckBox.Checked;
        }

        private void ZigBeeChooseUserDataOption_Load(object sender, EventArgs e)
        {
            // The mode dropdowns are filled here rather than in the designer, so each lists every
            // value of the enum.
            localAddrModeComboBox.DataSource = Enum.GetValues(typeof(
                DutaddressmodeEnum));
            localAddrModeComboBox.SelectedIndex = (int)LocalAddressMode;
            dstAddrModeComboBox.DataSource = Enum.GetValues(typeof(
                DutaddressmodeEnum));
            dstAddrModeComboBox.SelectedIndex = (int)DstAddressMode;
            /* Connection options */
            channelIDTextBox.Text = channelID.ToString("X2");
            

            /* Tx mode options */            
            dstPanIDTextBox.Text = dstPanId.ToString("X4");
            localPanIDTextBox.Text = localPanId.ToString("X4");
            msduLengthTextBox.Text = msduLength.ToString("X2");
            msduHandleTextBox.Text = msduHandle.ToString("X2");
            dataPatternTextBox.Text = dataPattern.ToString("X2");
            numPacketsTextBox.Text = numPacketsToSend.ToString();

            // Short addresses show four digits and all other modes sixteen: 0x1234 shows as "1234"
            // or "0000000000001234". X4 only sets a minimum, so 0x12345 still shows all five
            // digits.
            if (localAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
            {
                localAddressTextBox.Text = localAddress.ToString("X4");
            }
            else
            {
                localAddressTextBox.Text = localAddress.ToString("X16");
            }

            if (dstAddressMode == DutaddressmodeEnum.ShortAddress_16_BIT)
            {
                dstAddressTextBox.Text = dstAddress.ToString("X4");
            }
            else
            {
                dstAddressTextBox.Text = dstAddress.ToString("X16");
            }

            // Setting Checked raises the CheckedChanged handlers, so control enabling follows from
            // these assignments. For example, continuousData false clears the designer's checked
            // default and enables the packet-count box.
            sequentialDataPatternCheckBox.Checked = sequentialDataEnabled;
            checkReceiveDataIntegrityCheckBox.Checked = checkReceiveDataIntegrity;
            continuousDataCheckBox.Checked = continuousData;
            ackTxCheckBox.Checked = ackTx;
            gtsTxCheckBox.Checked = gtsTx;
            indirectTxCheckBox.Checked = indirectTx;
            // Associated is set before non-associated, and both start unchecked. A true value
            // makes the associated handler disable the connection inputs. A false value leaves it
            // unchanged, and then checking non-associated enables them.
            associatedTestCheckBox.Checked = associatedTest;
            nonAssociatedTestCheckBox.Checked = !associatedTest;
        }

        /// <summary>
        /// Writes continuousData as soon as the box changes, including when Load sets it, so the
        /// field never waits for OK.
        /// </summary>
        private void continuousDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (continuousDataCheckBox.Checked == true)
            {
                // A disabled count box still keeps its text, and OK still requires it to parse as
                // a decimal number.
                numPacketsTextBox.Enabled = false;
                continuousData = true;
            }
            else
            {
                numPacketsTextBox.Enabled = true;
                continuousData = false;
            }
        }

        /// <summary>
        /// Makes the two test-type boxes act like radio buttons: checking one unchecks the other
        /// through its handler.
        /// </summary>
        private void associatedTestCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(associatedTestCheckBox.Checked == true)
            {
                nonAssociatedTestCheckBox.Checked = false;
                // Associated Test doesn't use Connection Options
                channelIDTextBox.Enabled = false;
                dstPanIDTextBox.Enabled = false;
                dstAddressTextBox.Enabled = false;
                dstAddrModeComboBox.Enabled = false;

            }
            else
            {
                if(nonAssociatedTestCheckBox.Checked == false)
                {   /* at least one option must be selected */
                    // Re-checking raises this handler again, which then takes the checked branch,
                    // so the user cannot leave both boxes cleared.
                    associatedTestCheckBox.Checked = true;
                }
            }            
        }

        private void nonAssociatedTestCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(nonAssociatedTestCheckBox.Checked == true)
            {
                // The associated handler that this raises takes its else branch, finds this box
                // checked, and does nothing more, so the two handlers do not loop.
                associatedTestCheckBox.Checked = false;
                channelIDTextBox.Enabled = true;
                dstPanIDTextBox.Enabled = true;
                dstAddressTextBox.Enabled = true;
                dstAddrModeComboBox.Enabled = true;
            }
            else
            {
                if (associatedTestCheckBox.Checked == false)
                {   /* at least one option must be selected */
                    // Unchecking non-associated while associated is also off re-checks it at once,
                    // so exactly one test type stays selected.
                    nonAssociatedTestCheckBox.Checked = true;
                }
            }            
        }
    }
}
