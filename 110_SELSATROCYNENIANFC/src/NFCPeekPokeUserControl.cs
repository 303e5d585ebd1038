/*
 * Shows five rows, each pairing a hex address box and a hex value box with Poke and Peek buttons.
 * Every edit re-validates that box through Conversions.HexStringToUint, tints it yellow if parsing
 * throws, and re-evaluates the two buttons of its row. Poke sends the parsed address and value to
 * nfcMainWorkerThreadInternal.PokeValue, while Peek sends only the address to PeekValue. The ten
 * box texts are saved and restored as configuration strings under the keys Address1 to Address5
 * and Value1 to Value5.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC {
    /// <summary>
    /// A user control to allow the viewing and editing of individual memory values
    /// </summary>
    public partial class NFCPeekPokeUserControl : UserControlBase, IConfigurable {
        /// <summary>
        /// Receives every peek and poke request from this control; it is set once by the
        /// constructor and never checked for null here.
        /// </summary>
        private NFCMainWorkerThreadInternal nfcMainWorkerThreadInternal;
        /// <summary>
        /// Colour given back to a box whose text parses. It is captured in the Load handler from
        /// textBoxAddress1, so before Load runs it still holds default(Color).
        /// </summary>
        private Color defaultTextBoxBackColor;

        /// <summary>
        /// InitializeComponent must run first, because it creates the boxes and buttons and wires
        /// the handlers that every other method uses.
        /// </summary>
        public NFCPeekPokeUserControl(NFCMainWorkerThreadInternal nfcMainWorkerThreadInternal) : base("Peek/Poke") {
            InitializeComponent();
            this.nfcMainWorkerThreadInternal = nfcMainWorkerThreadInternal;
        }

        /// <summary>
        /// Stores the raw box texts in the inherited configuration object and returns that object.
        /// Unparseable text is saved as typed, so it comes back yellow after a restore.
        /// </summary>
        public Configuration GetConfiguration() {
            configuration.SetString("Address1", textBoxAddress1.Text);
            configuration.SetString("Value1", textBoxValue1.Text);
            configuration.SetString("Address2", textBoxAddress2.Text);
            configuration.SetString("Value2", textBoxValue2.Text);
            configuration.SetString("Address3", textBoxAddress3.Text);
            configuration.SetString("Value3", textBoxValue3.Text);
            configuration.SetString("Address4", textBoxAddress4.Text);
            configuration.SetString("Value4", textBoxValue4.Text);
            configuration.SetString("Address5", textBoxAddress5.Text);
            configuration.SetString("Value5", textBoxValue5.Text);
            return configuration;
        }

        /// <summary>
        /// A missing key falls back to "00000000". Assigning Text raises TextChanged only when the
        /// text really changes, so the closing UpdateAllBoxes re-checks every row, including boxes
        /// whose text stayed the same.
        /// </summary>
        public void SetConfiguration(Configuration configuration) {
            textBoxAddress1.Text = configuration.GetString("Address1", "00000000");
            textBoxValue1.Text = configuration.GetString("Value1", "00000000");

            textBoxAddress2.Text = configuration.GetString("Address2", "00000000");
            textBoxValue2.Text = configuration.GetString("Value2", "00000000");

            textBoxAddress3.Text = configuration.GetString("Address3", "00000000");
            textBoxValue3.Text = configuration.GetString("Value3", "00000000");

            textBoxAddress4.Text = configuration.GetString("Address4", "00000000");
            textBoxValue4.Text = configuration.GetString("Value4", "00000000");

            textBoxAddress5.Text = configuration.GetString("Address5", "00000000");
            textBoxValue5.Text = configuration.GetString("Value5", "00000000");

            UpdateAllBoxes();
        }

        /// <summary>
        /// The colour is read before UpdateAllBoxes, so that boxes which parse are reset to the
        /// box's original colour and not to an unset one.
        /// </summary>
        private void NFCPeekPokeUserControl_Load(object sender, EventArgs e) {
            defaultTextBoxBackColor = textBoxAddress1.BackColor;
            UpdateAllBoxes();
        }

        /// <summary>
        /// Each TextChanged handler re-colours only the edited box but re-evaluates both buttons of
        /// its row, since Poke depends on both boxes and Peek only on the address.
        /// </summary>
        private void textBoxAddress1_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxAddress1);
            UpdateButtons(textBoxAddress1, textBoxValue1, buttonPoke1, buttonPeek1);
        }

        private void textBoxAddress2_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxAddress2);
            UpdateButtons(textBoxAddress2, textBoxValue2, buttonPoke2, buttonPeek2);
        }

        private void textBoxAddress3_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxAddress3);
            UpdateButtons(textBoxAddress3, textBoxValue3, buttonPoke3, buttonPeek3);
        }

        private void textBoxAddress4_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxAddress4);
            UpdateButtons(textBoxAddress4, textBoxValue4, buttonPoke4, buttonPeek4);
        }

        private void textBoxAddress5_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxAddress5);
            UpdateButtons(textBoxAddress5, textBoxValue5, buttonPoke5, buttonPeek5);
        }

        /// <summary>
        /// Editing a value can only switch Poke, because Peek follows the address box alone.
        /// </summary>
        private void textBoxValue1_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxValue1);
            UpdateButtons(textBoxAddress1, textBoxValue1, buttonPoke1, buttonPeek1);
        }

        private void textBoxValue2_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxValue2);
            UpdateButtons(textBoxAddress2, textBoxValue2, buttonPoke2, buttonPeek2);
        }

        private void textBoxValue3_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxValue3);
            UpdateButtons(textBoxAddress3, textBoxValue3, buttonPoke3, buttonPeek3);
        }

        private void textBoxValue4_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxValue4);
            UpdateButtons(textBoxAddress4, textBoxValue4, buttonPoke4, buttonPeek4);
        }

        private void textBoxValue5_TextChanged(object sender, EventArgs e) {
            UpdateTextBox(textBoxValue5);
            UpdateButtons(textBoxAddress5, textBoxValue5, buttonPoke5, buttonPeek5);
        }

        /// <summary>
        /// Both texts are parsed again at click time. The button is enabled only while both parsed
        /// at the last check, so no exception handling is done here.
        /// </summary>
        private void buttonPoke1_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress1.Text);
            uint value = Conversions.HexStringToUint(textBoxValue1.Text);

            nfcMainWorkerThreadInternal.PokeValue(address, value);
        }

        private void buttonPoke2_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress2.Text);
            uint value = Conversions.HexStringToUint(textBoxValue2.Text);

            nfcMainWorkerThreadInternal.PokeValue(address, value);
        }

        private void buttonPoke3_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress3.Text);
            uint value = Conversions.HexStringToUint(textBoxValue3.Text);

            nfcMainWorkerThreadInternal.PokeValue(address, value);
        }

        private void buttonPoke4_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress4.Text);
            uint value = Conversions.HexStringToUint(textBoxValue4.Text);

            nfcMainWorkerThreadInternal.PokeValue(address, value);
        }

        private void buttonPoke5_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress5.Text);
            uint value = Conversions.HexStringToUint(textBoxValue5.Text);

            nfcMainWorkerThreadInternal.PokeValue(address, value);
        }

        /// <summary>
        /// Only the address is read. Nothing here writes a peeked result back into textBoxValue1.
        /// </summary>
        private void buttonPeek1_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress1.Text);

            nfcMainWorkerThreadInternal.PeekValue(address);
        }

        private void buttonPeek2_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress2.Text);

            nfcMainWorkerThreadInternal.PeekValue(address);
        }

        private void buttonPeek3_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress3.Text);

            nfcMainWorkerThreadInternal.PeekValue(address);
        }

        private void buttonPeek4_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress4.Text);

            nfcMainWorkerThreadInternal.PeekValue(address);
        }

        private void buttonPeek5_Click(object sender, EventArgs e) {
            uint address = Conversions.HexStringToUint(textBoxAddress5.Text);

            nfcMainWorkerThreadInternal.PeekValue(address);
        }

        /// <summary>
        /// A box counts as valid exactly when HexStringToUint returns without throwing; any
        /// exception type marks it invalid and turns the box yellow.
        /// </summary>
        private void UpdateTextBox(TextBox textBox) {
            try {
                Conversions.HexStringToUint(textBox.Text);

                textBox.BackColor = defaultTextBoxBackColor;
            } catch (Exception) {
                textBox.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Follows a three-case rule: both boxes parse, so Poke and Peek are on; only the address
        /// parses, so Peek is on and Poke is off; the address fails, so both are off whatever the
        /// value holds. For example, a good address with a bad value leaves just Peek usable.
        /// </summary>
        private void UpdateButtons(TextBox textBoxAddress, TextBox textBoxValue, Button buttonPoke, Button buttonPeek) {
            bool addressValid = true;
            bool valueValid = true;

            // Each box is tried separately, so a failure in the address box does not stop the
            // value box from being checked.
            try {
                Conversions.HexStringToUint(textBoxAddress.Text);
            } catch (Exception) {
                addressValid = false;
            }

            try {
                Conversions.HexStringToUint(textBoxValue.Text);
            } catch (Exception) {
                valueValid = false;
            }

            if (addressValid && valueValid) {
                buttonPoke.Enabled = true;
                buttonPeek.Enabled = true;
            } else if (addressValid) {
                buttonPoke.Enabled = false;
                buttonPeek.Enabled = true;
            } else {
                buttonPoke.Enabled = false;
                buttonPeek.Enabled = false;
            }
        }

        /// <summary>
        /// Walks all five rows in order, colouring both boxes and then setting the row's buttons.
        /// Load and SetConfiguration call it because TextChanged alone misses boxes whose text did
        /// not change.
        /// </summary>
        private void UpdateAllBoxes() {
            UpdateTextBox(textBoxAddress1);
            UpdateTextBox(textBoxValue1);
            UpdateButtons(textBoxAddress1, textBoxValue1, buttonPoke1, buttonPeek1);

            UpdateTextBox(textBoxAddress2);
            UpdateTextBox(textBoxValue2);
            UpdateButtons(textBoxAddress2, textBoxValue2, buttonPoke2, buttonPeek2);

            UpdateTextBox(textBoxAddress3);
            UpdateTextBox(textBoxValue3);
            UpdateButtons(textBoxAddress3, textBoxValue3, buttonPoke3, buttonPeek3);

            UpdateTextBox(textBoxAddress4);
            UpdateTextBox(textBoxValue4);
            UpdateButtons(textBoxAddress4, textBoxValue4, buttonPoke4, buttonPeek4);

            UpdateTextBox(textBoxAddress5);
            UpdateTextBox(textBoxValue5);
            UpdateButtons(textBoxAddress5, textBoxValue5, buttonPoke5, buttonPeek5);
        }
    }
}
