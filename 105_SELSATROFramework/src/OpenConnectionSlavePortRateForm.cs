using System;
using System.Globalization;
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Asks for a serial port, its data rate and the I2C slave address of the device behind the
    /// UART-to-I2C bridge; the choices are kept in the configuration.
    /// </summary>
    public class OpenConnectionSlavePortRateForm : OpenConnectionPortForm
    {
        private readonly TextBox textBoxSlaveAddress = new TextBox();

        private byte slaveAddress = 0x28;

        public OpenConnectionSlavePortRateForm()
            : base(150)
        {
            AddRow("Slave address (hex)", textBoxSlaveAddress, 72);
            AddButtons();
            Load += OpenConnectionSlavePortRateForm_Load;
        }

        public byte SlaveAddress { get { return slaveAddress; } }

        public override Configuration GetConfiguration()
        {
            configuration.SetByte("SlaveAddress", slaveAddress);
            return base.GetConfiguration();
        }

        public override void SetConfiguration(Configuration configuration)
        {
            slaveAddress = configuration.GetByte("SlaveAddress", slaveAddress);
            base.SetConfiguration(configuration);
        }

        private void OpenConnectionSlavePortRateForm_Load(object sender, EventArgs e)
        {
            textBoxSlaveAddress.Text = slaveAddress.ToString("X2");
        }

        /// <summary>
        /// Keeps the dialog open while the address does not parse.
        /// </summary>
        protected override bool TakeChoices()
        {
            byte address;
            if (!byte.TryParse(textBoxSlaveAddress.Text, NumberStyles.HexNumber, null, out address))
            {
                return false;
            }
            slaveAddress = address;
            return true;
        }
    }
}
