/*
 * Edits one bail-out setting: a BailOutLogicSelection and four double thresholds, held in public
 * fields. The five-argument constructor stores the incoming values, and Load copies them into the
 * radio buttons and text boxes. While the form is open, any radio button change rewrites the
 * selection field, and choosing None disables the four text boxes. On closing, each text box that
 * parses as a double overwrites its field, so the fields hold the edited values once the form has
 * closed. KeyPress handlers limit typing to digits, control keys and a single '.'.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using RALNOZA.QsprShared.Config;



namespace RALNOZA.QTMApplication.Dialogs
{
    public partial class BailOutDetails : Form
    {
        /// <summary>
        /// Set by the constructor, rewritten on every radio button change, and read by Load to
        /// decide which button starts checked.
        /// </summary>
        public BailOutLogicSelection BailOutLogicSelection;
        /// <summary>
        /// Like the three fields below it, this keeps the constructor value unless its text box
        /// parses on closing.
        /// </summary>
        public double BailOutLogicFixedNumber;
        public double BailOutLogicFixedNumberConsective;
        public double BailOutLogicFixedPercentage;
        public double BailOutLogicFixedPercentageConsective;

        /// <summary>
        /// InitializeComponent must run first, because the controls that get handlers and tooltips
        /// below are null until then.
        /// </summary>
        public void Initialize()
        {
            InitializeComponent();

            // These handlers run in addition to the ones the designer wired. For None and Test
            // Cases, the designer handler was attached earlier, so it runs before this one.
            this.radioButtonNone.CheckedChanged += new EventHandler(this.BailOutLogic_CheckedChanged);
            this.radioButtonBoth.CheckedChanged += new EventHandler(this.BailOutLogic_CheckedChanged);
            this.radioButtonTests.CheckedChanged += new EventHandler(this.BailOutLogic_CheckedChanged);
            this.radioButtonTestCases.CheckedChanged += new EventHandler(this.BailOutLogic_CheckedChanged);

            // The Both and Tests buttons are hidden by the designer, so their tooltips only appear
            // if those buttons are made visible.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip((Control)radioButtonNone,"Selecting This Will Disable Bail Out.");

            ToolTip toolTip2 = new ToolTip();
            toolTip2.SetToolTip((Control)radioButtonBoth, "Selecting This Will Apply Bail Out For Both Tests and Test Cases (" +
                "Will Bailout Whichever is Satisfied First).");

            ToolTip toolTip3 = new ToolTip();
            toolTip3.SetToolTip((Control)radioButtonTests, "Selecting This Will Apply Bail Out Only On Failed Tests.");

            ToolTip toolTip4 = new ToolTip();
            toolTip4.SetToolTip((Control)radioButtonTestCases, "Selecting This Will Apply Bail Out Only On Failed Test Cases.");

            ToolTip toolTip5 = new ToolTip();
            toolTip5.SetToolTip((Control)textBoxFixedNumber, "Fixed Number of Failed Test / Test Cases After Which To Bail Out.");

            ToolTip toolTip6 = new ToolTip();
            toolTip6.SetToolTip((Control)textBoxFixedPercentage, "Fixed Percentage of Failed Test / Test Cases, From Selected ones, After Which To Bail Out.");

            ToolTip toolTip7 = new ToolTip();
            toolTip7.SetToolTip((Control)textBoxFixedNumberConsective, "Consective Number of Failed Test / Test Cases After Which To Bail Out.");

            ToolTip toolTip8 = new ToolTip();
            toolTip8.SetToolTip((Control)textBoxFixedPercentageConsective, "Consective Percentage of Failed Test / Test Cases, From Selected ones, After Which To Bail Out.");
        }


        /// <summary>
        /// With this constructor the selection keeps the enum's default value and all four
        /// thresholds start at 0.
        /// </summary>
        public BailOutDetails()
        {
            Initialize();
        }


        /// <summary>
        /// Reads all four buttons instead of the sender, so the result is the same whichever
        /// button's event fired. If no button is checked, the field keeps its previous value.
        /// </summary>
        private void BailOutLogic_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNone.Checked)
            {
                BailOutLogicSelection = BailOutLogicSelection.NoBailOut;
            }
            else if (radioButtonBoth.Checked)
            {
                BailOutLogicSelection = BailOutLogicSelection.BothBailOut;
            }
            else if (radioButtonTests.Checked)
            {
                BailOutLogicSelection = BailOutLogicSelection.TestsBailOut;
            }
            else if (radioButtonTestCases.Checked)
            {
                BailOutLogicSelection = BailOutLogicSelection.TestCasesBailOut;
            }
        }

        /// <summary>
        /// Chains to this() so the controls exist. The values reach the controls only later, when
        /// Load runs.
        /// </summary>
        public BailOutDetails(BailOutLogicSelection bailOutLogicSelection, double bailOutLogicFixedNumber, double bailOutLogicFixedNumberConsective, double bailOutLogicFixedPercentage, double bailOutLogicFixedPercentageConsective)
            : this()
        {
            this.BailOutLogicSelection = bailOutLogicSelection;
            this.BailOutLogicFixedNumber = bailOutLogicFixedNumber;
            this.BailOutLogicFixedNumberConsective = bailOutLogicFixedNumberConsective;
            this.BailOutLogicFixedPercentage = bailOutLogicFixedPercentage;
            this.BailOutLogicFixedPercentageConsective = bailOutLogicFixedPercentageConsective;
        }

        /// <summary>
        /// Runs for every close, whatever the reason, so edited thresholds are written back even
        /// when the window is simply closed.
        /// </summary>
        private void BailOutDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.BailOutLogicSelection == BailOutLogicSelection.NoBailOut)
            {
                this.BailOutLogicSelection = BailOutLogicSelection.NoBailOut;
            }
            else if (this.BailOutLogicSelection == BailOutLogicSelection.BothBailOut)
            {
                this.BailOutLogicSelection = BailOutLogicSelection.BothBailOut;
            }
            else if (this.BailOutLogicSelection == BailOutLogicSelection.TestsBailOut)
            {
                this.BailOutLogicSelection = BailOutLogicSelection.TestsBailOut;
            }
            else if (this.BailOutLogicSelection == BailOutLogicSelection.TestCasesBailOut)
            {
                this.BailOutLogicSelection = BailOutLogicSelection.TestCasesBailOut;
            }

            // Parses with the invariant culture to match the ToString in Load, so "12.5"
            // round-trips to 12.5. Text that fails to parse, such as an empty box, leaves the
            // earlier value untouched.
            double value;
            if (double.TryParse(this.textBoxFixedNumber.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                this.BailOutLogicFixedNumber = value;
            if (double.TryParse(this.textBoxFixedNumberConsective.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                this.BailOutLogicFixedNumberConsective = value;
            if (double.TryParse(this.textBoxFixedPercentage.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                this.BailOutLogicFixedPercentage = value;
            if (double.TryParse(this.textBoxFixedPercentageConsective.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                this.BailOutLogicFixedPercentageConsective = value;
        }

        /// <summary>
        /// Setting Checked here fires the CheckedChanged handlers. For NoBailOut, that disables the
        /// text boxes before the form is shown. A selection outside the four cases leaves every
        /// button unchecked and the boxes enabled.
        /// </summary>
        private void BailOutDetails_Load(object sender, EventArgs e)
        {
            if (this.BailOutLogicSelection == BailOutLogicSelection.NoBailOut)
            {
                this.radioButtonNone.Checked = true;
            }
            else if (this.BailOutLogicSelection == BailOutLogicSelection.BothBailOut)
            {
                this.radioButtonBoth.Checked = true;
            }
            else if (this.BailOutLogicSelection == BailOutLogicSelection.TestsBailOut)
            {
                this.radioButtonTests.Checked = true;
            }
            else if (this.BailOutLogicSelection == BailOutLogicSelection.TestCasesBailOut)
            {
                this.radioButtonTestCases.Checked = true;
            }

            // The invariant culture always writes '.' as the decimal separator, which is the only
            // separator the KeyPress handlers accept.
            this.textBoxFixedNumber.Text = BailOutLogicFixedNumber.ToString(CultureInfo.InvariantCulture);
            this.textBoxFixedNumberConsective.Text = BailOutLogicFixedNumberConsective.ToString(CultureInfo.InvariantCulture);
            this.textBoxFixedPercentage.Text = BailOutLogicFixedPercentage.ToString(CultureInfo.InvariantCulture);
            this.textBoxFixedPercentageConsective.Text = BailOutLogicFixedPercentageConsective.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Setting Handled to true suppresses the typed character. Control keys such as Backspace
        /// pass, and so does Ctrl+V, whose pasted text never goes through this filter.
        /// </summary>
        private void textBoxFixedNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For example, 'a' and ',' are rejected, while '7' and '.' pass on to the next check.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as for the fixed number: digits, control keys and at most one '.'.
        /// </summary>
        private void textBoxFixedPercentage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the other threshold boxes, applied to the consecutive-count box.
        /// </summary>
        private void textBoxFixedNumberConsective_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter again, for the consecutive-percentage box.
        /// </summary>
        private void textBoxFixedPercentageConsective_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wired by the designer but empty. The selection for this button is recorded by
        /// BailOutLogic_CheckedChanged.
        /// </summary>
        private void radioButtonTestCases_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires both when None gains and when it loses its check. Picking any other option
        /// therefore re-enables all four boxes, and returning to None disables them again.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonNone.Checked)
            {
                this.textBoxFixedNumber.Enabled = false;
                this.textBoxFixedNumberConsective.Enabled = false;
                this.textBoxFixedPercentage.Enabled = false;
                this.textBoxFixedPercentageConsective.Enabled = false;
            }
            else
            {
                this.textBoxFixedNumber.Enabled = true;
                this.textBoxFixedNumberConsective.Enabled = true;
                this.textBoxFixedPercentage.Enabled = true;
                this.textBoxFixedPercentageConsective.Enabled = true;
            }
        }

        

       
    }
}
