namespace RALNOZA.QRCT.Technologies.WiGig
{
    using System;
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Interfaces;

    /// <summary>
    ///     Interaction logic for DebugPage.
    /// </summary>
    public partial class DebugPage : GenericQRCTBase
    {
        #region variables

        /// <summary>
        ///     The Debug page string Read Address class.
        /// </summary>
        private string readAddr;

        /// <summary>
        ///     The Debug page string Read Data class.
        /// </summary>
        private string readData;

        /// <summary>
        ///     The Debug page string Write Address class.
        /// </summary>
        private string writeAddr;

        /// <summary>
        ///     The Debug page string Write Data class.
        /// </summary>
        private string writeData;

        /// <summary>
        ///     The Debug page WMI command class.
        /// </summary>
        private string wmiCmd;

        /// <summary>
        ///     The Debug page string InterfaceName class.
        /// </summary>
        private string interfaceName;

        /// <summary>
        ///     The Debug page string EventText class.
        /// </summary>
        private string eventText;

        /// <summary>
        ///     The Debug page string UtEventText class.
        /// </summary>
        private string utEventText;

        /// <summary>
        ///     The Debug page string loadCsv class.
        /// </summary>
        private string loadCsv;

        /// <summary>
        ///     The Debug page string for Mnemonic Read 1 class.
        /// </summary>
        private string mnemonicRead1;

        /// <summary>
        ///     The Debug page string for Mnemonic Read 2 class.
        /// </summary>
        private string mnemonicRead2;

        /// <summary>
        ///     The Debug page string for Mnemonic Write 1 class.
        /// </summary>
        private string mnemonicWrite1;

        /// <summary>
        ///     The Debug page string for Mnemonic Write 2 class.
        /// </summary>
        private string mnemonicWrite2;

        /// <summary>
        ///     The Debug page string for Mnemonic Info class.
        /// </summary>
        private string mnemonicInfo;

        /// <summary>
        ///     The Debug page string Mnemonic Info Addr class.
        /// </summary>
        private string mnemonicInfoAddr;

        /// <summary>
        ///     The Debug page string St Bit class.
        /// </summary>
        private string stBit;

        /// <summary>
        ///     The Debug page string End Bit class.
        /// </summary>
        private string endBit;

        /// <summary>
        ///     The Debug page string End Bit 1 class.
        /// </summary>
        private string endBit1;

        /// <summary>
        ///     The Debug page string Block Read Address class.
        /// </summary>
        private string blockReadAddr;

        /// <summary>
        ///     The Debug page string Block Read Num Val class.
        /// </summary>
        private string blockReadNumVal;

        /// <summary>
        ///     The Debug page string Block Read Values class.
        /// </summary>
        private string blockReadValues;
        #endregion


        /// <summary>
        ///     Initializes a new instance of the <see cref="DebugPage" /> class.
        /// </summary>
        public DebugPage()
        {
            // This must run first, because every property setter below writes to a named text box
            // that only exists once the markup has been loaded.
            this.InitializeComponent();
        }


        #region properties

        /// <summary>
        /// Read Address Event.
        /// </summary>
        public event EventHandler ReadButtonClick;

        /// <summary>
        /// Write Address Event
        /// </summary>
        public event EventHandler WriteButtonClick;

        /// <summary>
        /// Send Wmi Button Click Event
        /// </summary>
        public event EventHandler SendWmiButtonClick;

        /// <summary>
        /// Get Event Button
        /// </summary>
        public event EventHandler GetEventButtonClick;

        /// <summary>
        /// Send Get Button
        /// </summary>
        public event EventHandler SendGetButtonClick;

        /// <summary>
        /// Send Ut Command Button
        /// </summary>
        public event EventHandler SendUtCmdButtonClick;

        /// <summary>
        /// Load CSV button
        /// </summary>
        public event EventHandler LoadCsvButtonClick;

        /// <summary>
        /// Mnemonic read button
        /// </summary>
        public event EventHandler MnemonicReadButtonClick;

        /// <summary>
        /// Mnemonic Write Button
        /// </summary>
        public event EventHandler MnemonicWriteButtonClick;

        /// <summary>
        /// Block Read Button
        /// </summary>
        public event EventHandler BlockReadButtonClick;

        /// <summary>
        /// Mnemonic Info button
        /// </summary>
        public event EventHandler MnemonicInfoButtonClick;

        /// <summary>
        /// Disable RF RX IF button
        /// </summary>
        public event EventHandler DisableRxIfButtonClick;

        /// <summary>
        /// Turn Off RF RX LO button
        /// </summary>
        public event EventHandler TurnOffRxLoButtonClick;

        /// <summary>
        /// Disable RF TX IF button
        /// </summary>
        public event EventHandler DisableTxIfButtonClick;

        /// <summary>
        /// Turn Off RF TX LO button
        /// </summary>
        public event EventHandler TurnOffTxLoButtonClick;

        /// <summary>
        ///     Gets display name of the module
        /// </summary>
        public string DisplayName
        {
            // The host can use this fixed string as the page's caption.
            get
            {
                return "WiGig Debug Page";
            }
        }

        /// <summary>
        ///     Gets technology of the module
        /// </summary>
        public string Technology
        {
            get
            {
                // This matches the technology string that RfPage reports, so both pages are
                // grouped under the same technology.
                return "WIGIG";
            }
        }

        /// <summary>
        ///     Gets control type of the module
        /// </summary>
        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get
            {
                // Binded marks the page as one the host wires up by subscribing to its events and
                // setting its properties.
                return ApplicationConstants.ControlType.Binded;
            }
        }

        #region Debug page accessed parameters

        /// <summary>
        ///     Gets and sets read address.
        /// </summary>
        /// <value>The read address.</value>
        public string ReadAddr
        {
            // Each setter stores the value and then copies it into the matching text box. Because
            // the setters touch WPF controls, they must be called on the UI thread.
            set
            {
                this.readAddr = value;
                this.ReadAddrTextBox.Text = this.readAddr;
            }

            // This returns the value last assigned through the setter. Text the user types into
            // the box is not copied back here, so it does not change this value.
            get
            {
                return this.readAddr;
            }
        }

        /// <summary>
        ///     Gets and sets read data.
        /// </summary>
        /// <value>The read data.</value>
        public string ReadData
        {
            // The read result is shown by assigning it here. The box is not read back into this
            // field.
            set
            {
                this.readData = value;
                this.ReadDataTextBox.Text = this.readData;
            }

            get
            {
                return this.readData;
            }
        }

        /// <summary>
        ///     Gets and sets write address.
        /// </summary>
        /// <value>The write address.</value>
        public string WriteAddr
        {
            // As with ReadAddr, the getter returns only what a caller last set, not what the user
            // typed.
            set
            {
                this.writeAddr = value;
                this.WriteAddrTextBox.Text = this.writeAddr;
            }

            get
            {
                return this.writeAddr;
            }
        }

        /// <summary>
        ///     Gets and sets write data.
        /// </summary>
        /// <value>The write data.</value>
        public string WriteData
        {
            // Like the other fields on this page, WriteData reflects the last assigned value, not
            // later edits in the box.
            set
            {
                this.writeData = value;
                this.WriteDataTextBox.Text = this.writeData;
            }

            get
            {
                return this.writeData;
            }
        }

        /// <summary>
        ///     Gets and sets WMI command.
        /// </summary>
        /// <value>The WMI command.</value>
        public string WmiCmd
        {
            // Only this property is also updated from user input, through
            // WmiCmdTextBox_TextChanged. Setting Text to the string it already holds does not
            // raise TextChanged again, so the two cannot loop.
            set
            {
                this.wmiCmd = value;
                this.WmiCmdTextBox.Text = this.wmiCmd;
            }

            // Because the box's TextChanged handler keeps the field in step, this getter reflects
            // what the user typed.
            get
            {
                return this.wmiCmd;
            }
        }

        /// <summary>
        ///     Gets and sets interface name.
        /// </summary>
        /// <value>The name of the interface.</value>
        public string InterfaceName
        {
            // InterfaceName is not kept in step with user edits in its box.
            set
            {
                this.interfaceName = value;
                this.InterfaceNameTextBox.Text = this.interfaceName;
            }

            get
            {
                return this.interfaceName;
            }
        }

        /// <summary>
        ///     Gets and sets the event text.
        /// </summary>
        /// <value>The event text.</value>
        public string EventText
        {
            // The event text is display-only from the page's side: callers set it, and the getter
            // returns only that value.
            set
            {
                this.eventText = value;
                this.EventTextBox.Text = this.eventText;
            }

            get
            {
                return this.eventText;
            }
        }

        /// <summary>
        ///     Gets and sets the send msg text to Ut_WifiTest
        /// </summary>
        /// <value>The UT event text.</value>
        public string UtEventText
        {
            // As with EventText, the value comes from callers and is shown in the UT text box.
            set
            {
                this.utEventText = value;
                this.UtEventTextBox.Text = this.utEventText;
            }

            get
            {
                return this.utEventText;
            }
        }

        /// <summary>
        ///     Gets and sets the load CSV sheet.
        /// </summary>
        /// <value>The CSV sheet.</value>
        public string LoadCsv
        {
            // The getter returns the last path or text set here, not later edits in the box.
            set
            {
                this.loadCsv = value;
                this.LoadCsvTextBox.Text = this.loadCsv;
            }

            get
            {
                return this.loadCsv;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Read
        /// </summary>
        /// <value>The first mnemonic read value.</value>
        public string MnemonicRead1
        {
            // The first and second mnemonic read values map to two separate boxes on the same row.
            // Each getter returns only its own assigned value.
            set
            {
                this.mnemonicRead1 = value;
                this.MnemonicReadTextBox1.Text = this.mnemonicRead1;
            }

            get
            {
                return this.mnemonicRead1;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Read
        /// </summary>
        /// <value>The second mnemonic read value.</value>
        public string MnemonicRead2
        {
            set
            {
                this.mnemonicRead2 = value;
                this.MnemonicReadTextBox2.Text = this.mnemonicRead2;
            }

            get
            {
                return this.mnemonicRead2;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Write
        /// </summary>
        /// <value>The first mnemonic write value.</value>
        public string MnemonicWrite1
        {
            // The two mnemonic write values follow the same rule: the setter updates the box, and
            // the getter does not read it back.
            set
            {
                this.mnemonicWrite1 = value;
                this.MnemonicWriteTextBox1.Text = this.mnemonicWrite1;
            }

            get
            {
                return this.mnemonicWrite1;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Write
        /// </summary>
        /// <value>The second mnemonic write value.</value>
        public string MnemonicWrite2
        {
            set
            {
                this.mnemonicWrite2 = value;
                this.MnemonicWriteTextBox2.Text = this.mnemonicWrite2;
            }

            get
            {
                return this.mnemonicWrite2;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Info
        /// </summary>
        /// <value>The mnemonic info.</value>
        public string MnemonicInfo
        {
            // MnemonicInfo, MnemonicInfoAddr, StBit, EndBit and EndBit1 share one row of boxes.
            // Each property is independent and is not parsed or range-checked here.
            set
            {
                this.mnemonicInfo = value;
                this.MnemonicInfoTextBox.Text = this.mnemonicInfo;
            }

            get
            {
                return this.mnemonicInfo;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Info Addr
        /// </summary>
        /// <value>The mnemonic info address.</value>
        public string MnemonicInfoAddr
        {
            set
            {
                this.mnemonicInfoAddr = value;
                this.MnemonicInfoAddrTextBox.Text = this.mnemonicInfoAddr;
            }

            get
            {
                return this.mnemonicInfoAddr;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Info Start Bit
        /// </summary>
        /// <value>The start bit.</value>
        public string StBit
        {
            // The start bit is kept as text. Any numeric conversion or ordering check against the
            // end bits is left to the caller.
            set
            {
                this.stBit = value;
                this.MnemonicInfoStBitTextBox.Text = this.stBit;
            }

            get
            {
                return this.stBit;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Info End Bit
        /// </summary>
        /// <value>The end bit.</value>
        public string EndBit
        {
            set
            {
                this.endBit = value;
                this.MnemonicInfoEndBitTextBox1.Text = this.endBit;
            }

            get
            {
                return this.endBit;
            }
        }

        /// <summary>
        ///     Gets and sets the Mnemonic Info End Bit 1
        /// </summary>
        /// <value>The second end bit.</value>
        public string EndBit1
        {
            set
            {
                this.endBit1 = value;
                this.MnemonicInfoEndBitTextBox2.Text = this.endBit1;
            }

            get
            {
                return this.endBit1;
            }
        }

        /// <summary>
        ///     Gets and sets the Block Read Address
        /// </summary>
        /// <value>The block read address.</value>
        public string BlockReadAddr
        {
            // The block read address, count and values share one row. The count is stored as text
            // and is not validated here.
            set
            {
                this.blockReadAddr = value;
                this.BlockReadAddrTextBox.Text = this.blockReadAddr;
            }

            get
            {
                return this.blockReadAddr;
            }
        }

        /// <summary>
        ///     Gets and sets the Block Read Number of Values
        /// </summary>
        /// <value>The number of values to block read.</value>
        public string BlockReadNumVal
        {
            set
            {
                this.blockReadNumVal = value;
                this.BlockReadNumValTextBox.Text = this.blockReadNumVal;
            }

            get
            {
                return this.blockReadNumVal;
            }
        }

        /// <summary>
        ///     Gets and sets the Block Read Values
        /// </summary>
        /// <value>The block read values.</value>
        public string BlockReadValues
        {
            // The result is shown in a box spanning three columns, so a long list of values has
            // room.
            set
            {
                this.blockReadValues = value;
                this.BlockReadValuesTextBox.Text = this.blockReadValues;
            }

            get
            {
                return this.blockReadValues;
            }
        }
        #endregion


        /// <summary>Gets or sets the initiate message sender delegate.</summary>
        /// <value>The initiate message send.</value>
        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>Called when [message recieved].</summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="suppliedData">The supplied data.</param>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // This page never handles host messages. It always reports the message as not
            // consumed, and it talks to the host only through its events.
            return false;
        }

        #endregion


        /// <summary>
        ///     Read button event delagate
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ReadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Every button handler follows the same pattern. It raises the matching event only
            // when a subscriber exists, so a click with no subscriber does nothing. The sender is
            // the page, so handlers read their inputs from its properties.
            if (this.ReadButtonClick != null)
            {
                this.ReadButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Write button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void WriteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Subscribers read WriteAddr and WriteData from the page. Those return only values set
            // through the properties, not text typed into the boxes.
            if (this.WriteButtonClick != null)
            {
                this.WriteButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Send wmi button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void SendWmiCmdButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // WmiCmd is the one input that does track user typing, so subscribers see the current
            // box text.
            if (this.SendWmiButtonClick != null)
            {
                this.SendWmiButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Get event button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void GetEventButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.GetEventButtonClick != null)
            {
                this.GetEventButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Send Get button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void SendGetButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SendGetButtonClick != null)
            {
                this.SendGetButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Send UT Cmd button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void SendUtCmdButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SendUtCmdButtonClick != null)
            {
                this.SendUtCmdButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Load CSV button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void LoadCsvButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.LoadCsvButtonClick != null)
            {
                this.LoadCsvButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Mnemonic Read button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void MnemonicReadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Mnemonic read, write and info carry no arguments. Subscribers take their inputs from
            // the page properties.
            if (this.MnemonicReadButtonClick != null)
            {
                this.MnemonicReadButtonClick(this, new EventArgs());
            }
        }

        private void MnemonicWriteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.MnemonicWriteButtonClick != null)
            {
                this.MnemonicWriteButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     BlockRead button Event Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlockReadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Block read likewise passes empty EventArgs. Subscribers use BlockReadAddr and
            // BlockReadNumVal from the page.
            if (this.BlockReadButtonClick != null)
            {
                this.BlockReadButtonClick(this, new EventArgs());
            }
        }

        private void MnemonicInfoButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.MnemonicInfoButtonClick != null)
            {
                this.MnemonicInfoButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Selection Changed for WMI Command Box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        ///     Text changed event to the WMI command box
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void WmiCmdTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // This copies the typed text into the field, keeping WmiCmd in step with the box. The
            // setter's write-back assigns the same string, which raises no further TextChanged.
            this.WmiCmd = this.WmiCmdTextBox.Text;
        }

        /// <summary>
        ///     Disable RF RX IF button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void DisableRxIf_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The four RF buttons only raise events. Disabling the IF stages or turning off the
            // LOs is done entirely by whoever subscribes.
            if (this.DisableRxIfButtonClick != null)
            {
                this.DisableRxIfButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Turn off RF RX LO button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void TurnOffRxLo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.TurnOffRxLoButtonClick != null)
            {
                this.TurnOffRxLoButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Disable RF TX IF button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void DisableTxIf_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.DisableTxIfButtonClick != null)
            {
                this.DisableTxIfButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Turn off RF TX LO button event delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void TurnOffTxLo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.TurnOffTxLoButtonClick != null)
            {
                this.TurnOffTxLoButtonClick(this, new EventArgs());
            }
        }
    }
}
