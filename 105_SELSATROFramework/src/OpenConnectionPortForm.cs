using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    /// <summary>
    /// What the open-connection dialogs share: the port and data-rate rows, OK and Cancel, and the
    /// port and rate chosen, kept in the configuration; each dialog adds its own rows and settings.
    /// </summary>
    public abstract class OpenConnectionPortForm : Form, IConfigurable
    {
        private readonly ComboBox comboBoxPortNames = new ComboBox();
        private readonly ComboBox comboBoxDataRate = new ComboBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        protected readonly Configuration configuration = new Configuration();

        protected List<int> displayedDataRateList = new List<int> { 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600, 3000000 };

        private string selectedPortName = "";
        private int selectedDataRate = 115200;

        protected OpenConnectionPortForm(int height)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, height);
            Title = "Open Connection";
            AddRow("Port", comboBoxPortNames, 12);
            AddRow("Data rate", comboBoxDataRate, 42);
            comboBoxPortNames.DropDownStyle = ComboBoxStyle.DropDownList;
            Load += OpenConnectionPortForm_Load;
        }

        protected void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            control.Location = new Point(140, top);
            control.Width = 128;
            Controls.Add(control);
        }

        /// <summary>
        /// Adds OK and Cancel at the foot of the dialog, after the dialog's own rows.
        /// </summary>
        protected void AddButtons()
        {
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(112, ClientSize.Height - 38);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(194, ClientSize.Height - 38);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string SelectedPortName { get { return selectedPortName; } }

        public int SelectedDataRate { get { return selectedDataRate; } }

        public virtual Configuration GetConfiguration()
        {
            configuration.SetString("SelectedPortName", selectedPortName);
            configuration.SetInt("SelectedDataRate", selectedDataRate);
            return configuration;
        }

        public virtual void SetConfiguration(Configuration configuration)
        {
            selectedPortName = configuration.GetString("SelectedPortName", selectedPortName);
            selectedDataRate = configuration.GetInt("SelectedDataRate", selectedDataRate);
        }

        private void OpenConnectionPortForm_Load(object sender, EventArgs e)
        {
            comboBoxPortNames.Items.Clear();
            foreach (string portName in SerialPort.GetPortNames())
                comboBoxPortNames.Items.Add(portName);
            comboBoxPortNames.SelectedItem = selectedPortName;
            comboBoxDataRate.Items.Clear();
            foreach (int dataRate in displayedDataRateList)
                comboBoxDataRate.Items.Add(dataRate.ToString());
            comboBoxDataRate.Text = selectedDataRate.ToString();
        }

        /// <summary>
        /// Takes the dialog's own choices once the port and rate are good; false keeps the dialog open.
        /// </summary>
        protected abstract bool TakeChoices();

        /// <summary>
        /// Keeps the dialog open while the port is missing, the rate does not parse or the
        /// dialog's own choices are not good.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int dataRate;
            if (comboBoxPortNames.Text.Length == 0 || !int.TryParse(comboBoxDataRate.Text, out dataRate) || dataRate <= 0 || !TakeChoices())
            {
                return;
            }
            selectedPortName = comboBoxPortNames.Text;
            selectedDataRate = dataRate;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
