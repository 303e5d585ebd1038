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
    public class OpenConnectionPortRateForm : OpenConnectionPortForm
    {
        private readonly ComboBox comboBoxHandShake = new ComboBox();
        private readonly CheckBox checkBoxShared = new CheckBox();

        private Handshake serialSelectedHandShake = Handshake.None;
        private bool sharedConnectionEnabled;

        public OpenConnectionPortRateForm()
            : base(180)
        {
            AddRow("Flow control", comboBoxHandShake, 72);
            comboBoxHandShake.DropDownStyle = ComboBoxStyle.DropDownList;
            checkBoxShared.Text = "Shared connection";
            checkBoxShared.AutoSize = true;
            checkBoxShared.Location = new Point(12, 112);
            Controls.Add(checkBoxShared);
            AddButtons();
            Load += OpenConnectionPortRateForm_Load;
        }

        public List<int> DisplayedDataRateList
        {
            get { return displayedDataRateList; }
            set { displayedDataRateList = value; }
        }

        public Handshake SerialSelectedHandShake { get { return serialSelectedHandShake; } }

        public bool SharedConnectionEnabled { get { return sharedConnectionEnabled; } }

        public override Configuration GetConfiguration()
        {
            configuration.SetString("SerialSelectedHandShake", serialSelectedHandShake.ToString());
            configuration.SetBool("SharedConnectionEnabled", sharedConnectionEnabled);
            return base.GetConfiguration();
        }

        public override void SetConfiguration(Configuration configuration)
        {
            serialSelectedHandShake = (Handshake)Enum.Parse(typeof(Handshake), configuration.GetString("SerialSelectedHandShake", serialSelectedHandShake.ToString()));
            sharedConnectionEnabled = configuration.GetBool("SharedConnectionEnabled", sharedConnectionEnabled);
            base.SetConfiguration(configuration);
        }

        private void OpenConnectionPortRateForm_Load(object sender, EventArgs e)
        {
            comboBoxHandShake.Items.Clear();
            foreach (string handShake in Enum.GetNames(typeof(Handshake)))
                comboBoxHandShake.Items.Add(handShake);
            comboBoxHandShake.SelectedItem = serialSelectedHandShake.ToString();
            checkBoxShared.Checked = sharedConnectionEnabled;
        }

        protected override bool TakeChoices()
        {
            if (comboBoxHandShake.SelectedItem != null)
                serialSelectedHandShake = (Handshake)Enum.Parse(typeof(Handshake), (string)comboBoxHandShake.SelectedItem);
            sharedConnectionEnabled = checkBoxShared.Checked;
            return true;
        }
    }
}
