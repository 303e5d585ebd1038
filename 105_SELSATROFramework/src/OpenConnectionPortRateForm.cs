using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Asks for a serial port, its data rate, its flow control and whether the port is shared;
    /// the choices are kept in the configuration.
    /// </summary>
    public class OpenConnectionPortRateForm : Form, IConfigurable
    {
        private readonly ComboBox comboBoxPortNames = new ComboBox();
        private readonly ComboBox comboBoxDataRate = new ComboBox();
        private readonly ComboBox comboBoxHandShake = new ComboBox();
        private readonly CheckBox checkBoxShared = new CheckBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly Configuration configuration = new Configuration();

        private List<int> displayedDataRateList = new List<int> { 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600, 3000000 };

        private Handshake serialSelectedHandShake = Handshake.None;
        private bool sharedConnectionEnabled;
        private string selectedPortName = "";
        private int selectedDataRate = 115200;

        public OpenConnectionPortRateForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 180);
            Title = "Open Connection";
            AddRow("Port", comboBoxPortNames, 12);
            AddRow("Data rate", comboBoxDataRate, 42);
            AddRow("Flow control", comboBoxHandShake, 72);
            comboBoxHandShake.DropDownStyle = ComboBoxStyle.DropDownList;
            checkBoxShared.Text = "Shared connection";
            checkBoxShared.AutoSize = true;
            checkBoxShared.Location = new Point(12, 112);
            Controls.Add(checkBoxShared);
            comboBoxPortNames.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(112, 142);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(194, 142);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Load += OpenConnectionPortRateForm_Load;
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

        public List<int> DisplayedDataRateList
        {
            get { return displayedDataRateList; }
            set { displayedDataRateList = value; }
        }

        public Handshake SerialSelectedHandShake { get { return serialSelectedHandShake; } }

        public bool SharedConnectionEnabled { get { return sharedConnectionEnabled; } }

        public string SelectedPortName { get { return selectedPortName; } }

        public int SelectedDataRate { get { return selectedDataRate; } }

        public Configuration GetConfiguration()
        {
            configuration.SetString("SerialSelectedHandShake", serialSelectedHandShake.ToString());
            configuration.SetBool("SharedConnectionEnabled", sharedConnectionEnabled);
            configuration.SetString("SelectedPortName", selectedPortName);
            configuration.SetInt("SelectedDataRate", selectedDataRate);
            return configuration;
        }

        public void SetConfiguration(Configuration configuration)
        {
            serialSelectedHandShake = (Handshake)Enum.Parse(typeof(Handshake), configuration.GetString("SerialSelectedHandShake", serialSelectedHandShake.ToString()));
            sharedConnectionEnabled = configuration.GetBool("SharedConnectionEnabled", sharedConnectionEnabled);
            selectedPortName = configuration.GetString("SelectedPortName", selectedPortName);
            selectedDataRate = configuration.GetInt("SelectedDataRate", selectedDataRate);
        }

        private void OpenConnectionPortRateForm_Load(object sender, EventArgs e)
        {
            comboBoxPortNames.Items.Clear();
            foreach (string portName in SerialPort.GetPortNames())
                comboBoxPortNames.Items.Add(portName);
            comboBoxPortNames.SelectedItem = selectedPortName;
            comboBoxDataRate.Items.Clear();
            foreach (int dataRate in displayedDataRateList)
                comboBoxDataRate.Items.Add(dataRate.ToString());
            comboBoxDataRate.Text = selectedDataRate.ToString();
            comboBoxHandShake.Items.Clear();
            foreach (string handShake in Enum.GetNames(typeof(Handshake)))
                comboBoxHandShake.Items.Add(handShake);
            comboBoxHandShake.SelectedItem = serialSelectedHandShake.ToString();
            checkBoxShared.Checked = sharedConnectionEnabled;
        }

        /// <summary>
        /// Keeps the dialog open while the port is missing or the rate does not parse.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int dataRate;
            if (comboBoxPortNames.Text.Length == 0 || !int.TryParse(comboBoxDataRate.Text, out dataRate) || dataRate <= 0)
            {
                return;
            }
            selectedPortName = comboBoxPortNames.Text;
            selectedDataRate = dataRate;
            if (comboBoxHandShake.SelectedItem != null)
                serialSelectedHandShake = (Handshake)Enum.Parse(typeof(Handshake), (string)comboBoxHandShake.SelectedItem);
            sharedConnectionEnabled = checkBoxShared.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
