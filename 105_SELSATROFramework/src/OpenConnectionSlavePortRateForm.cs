using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Asks for a serial port, its data rate and the I2C slave address of the device behind the
    /// UART-to-I2C bridge; the choices are kept in the configuration.
    /// </summary>
    public class OpenConnectionSlavePortRateForm : Form, IConfigurable
    {
        private readonly ComboBox comboBoxPortNames = new ComboBox();
        private readonly ComboBox comboBoxDataRate = new ComboBox();
        private readonly TextBox textBoxSlaveAddress = new TextBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly Configuration configuration = new Configuration();

        private static readonly int[] dataRates = { 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600, 3000000 };

        private byte slaveAddress = 0x28;
        private string selectedPortName = "";
        private int selectedDataRate = 115200;

        public OpenConnectionSlavePortRateForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 150);
            Title = "Open Connection";
            AddRow("Port", comboBoxPortNames, 12);
            AddRow("Data rate", comboBoxDataRate, 42);
            AddRow("Slave address (hex)", textBoxSlaveAddress, 72);
            comboBoxPortNames.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(112, 112);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(194, 112);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Load += OpenConnectionSlavePortRateForm_Load;
        }

        private void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            control.Location = new Point(140, top);
            control.Width = 128;
            Controls.Add(control);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public byte SlaveAddress { get { return slaveAddress; } }

        public string SelectedPortName { get { return selectedPortName; } }

        public int SelectedDataRate { get { return selectedDataRate; } }

        public Configuration GetConfiguration()
        {
            configuration.SetByte("SlaveAddress", slaveAddress);
            configuration.SetString("SelectedPortName", selectedPortName);
            configuration.SetInt("SelectedDataRate", selectedDataRate);
            return configuration;
        }

        public void SetConfiguration(Configuration configuration)
        {
            slaveAddress = configuration.GetByte("SlaveAddress", slaveAddress);
            selectedPortName = configuration.GetString("SelectedPortName", selectedPortName);
            selectedDataRate = configuration.GetInt("SelectedDataRate", selectedDataRate);
        }

        private void OpenConnectionSlavePortRateForm_Load(object sender, EventArgs e)
        {
            comboBoxPortNames.Items.Clear();
            foreach (string portName in SerialPort.GetPortNames())
                comboBoxPortNames.Items.Add(portName);
            comboBoxPortNames.SelectedItem = selectedPortName;
            comboBoxDataRate.Items.Clear();
            foreach (int dataRate in dataRates)
                comboBoxDataRate.Items.Add(dataRate.ToString());
            comboBoxDataRate.Text = selectedDataRate.ToString();
            textBoxSlaveAddress.Text = slaveAddress.ToString("X2");
        }

        /// <summary>
        /// Keeps the dialog open while the port is missing or the rate or address does not parse.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            byte address;
            int dataRate;
            if (comboBoxPortNames.Text.Length == 0
                || !int.TryParse(comboBoxDataRate.Text, out dataRate) || dataRate <= 0
                || !byte.TryParse(textBoxSlaveAddress.Text, NumberStyles.HexNumber, null, out address))
            {
                return;
            }
            selectedPortName = comboBoxPortNames.Text;
            selectedDataRate = dataRate;
            slaveAddress = address;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
