using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    /// <summary>
    /// The device emulation settings: whether the packet auto responder answers commands by
    /// itself, and after what delay. Changes go to the settings and to the auto responder at once.
    /// </summary>
    public class DeviceEmulationModeUserControl : UserControlBase, IConfigurable
    {
        private readonly DeviceEmulationModeConfigSettings settings;
        private readonly PacketAutoResponder packetAutoResponder;
        private readonly CheckBox checkBoxRespond = new CheckBox();
        private readonly NumericUpDown numericUpDownDelayMs = new NumericUpDown();

        public DeviceEmulationModeUserControl(DeviceEmulationModeConfigSettings settings, PacketAutoResponder packetAutoResponder)
            : base("Device Emulation")
        {
            this.settings = settings;
            this.packetAutoResponder = packetAutoResponder;

            checkBoxRespond.Text = "Automatically respond to commands";
            checkBoxRespond.AutoSize = true;
            checkBoxRespond.Location = new Point(12, 12);
            Controls.Add(checkBoxRespond);
            Controls.Add(new Label { Text = "Response delay (ms)", AutoSize = true, Location = new Point(12, 44) });
            numericUpDownDelayMs.Maximum = 60000;
            numericUpDownDelayMs.Location = new Point(140, 42);
            Controls.Add(numericUpDownDelayMs);

            ShowSettings();
            checkBoxRespond.CheckedChanged += (sender, e) => Apply();
            numericUpDownDelayMs.ValueChanged += (sender, e) => Apply();
        }

        private void ShowSettings()
        {
            checkBoxRespond.Checked = settings.AutomaticallyRespondToCommands;
            numericUpDownDelayMs.Value = Math.Max(0, Math.Min(settings.AutomaticResponseDelayMs, (int)numericUpDownDelayMs.Maximum));
        }

        private void Apply()
        {
            settings.AutomaticallyRespondToCommands = checkBoxRespond.Checked;
            settings.AutomaticResponseDelayMs = (int)numericUpDownDelayMs.Value;
            if (packetAutoResponder != null)
            {
                packetAutoResponder.SetState(settings.AutomaticallyRespondToCommands);
                packetAutoResponder.SetDelayMs(settings.AutomaticResponseDelayMs);
            }
        }

        public Configuration GetConfiguration()
        {
            configuration.SetBool("AutomaticallyRespondToCommands", settings.AutomaticallyRespondToCommands);
            configuration.SetInt("AutomaticResponseDelayMs", settings.AutomaticResponseDelayMs);
            return configuration;
        }

        public void SetConfiguration(Configuration configuration)
        {
            settings.AutomaticallyRespondToCommands = configuration.GetBool("AutomaticallyRespondToCommands", settings.AutomaticallyRespondToCommands);
            settings.AutomaticResponseDelayMs = configuration.GetInt("AutomaticResponseDelayMs", settings.AutomaticResponseDelayMs);
            ShowSettings();
            Apply();
        }
    }
}
