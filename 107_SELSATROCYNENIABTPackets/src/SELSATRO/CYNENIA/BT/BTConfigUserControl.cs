using System.Drawing;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The Bluetooth settings: default NVM, patch and script files, the event timeout and the
    /// bring-up rate. Edits go to the settings at once.
    /// </summary>
    public class BTConfigUserControl : UserControlBase, IConfigurable
    {
        private readonly BTConfigSettings settings;
        private readonly TextBox textBoxNvmFile = new TextBox();
        private readonly TextBox textBoxPatchFile = new TextBox();
        private readonly TextBox textBoxScriptFile = new TextBox();
        private readonly NumericUpDown numericEventTimeout = new NumericUpDown { Maximum = 600000 };
        private readonly NumericUpDown numericBringUpInitialRate = new NumericUpDown { Maximum = 4000000 };

        public BTConfigUserControl(BTConfigSettings settings)
            : base("Config")
        {
            this.settings = settings;
            if (settings.EventTimeout == 0)
                settings.EventTimeout = BTConfigSettings.defaultEventTimeout;
            AddRow("Default NVM file", textBoxNvmFile, 12);
            AddRow("Default patch file", textBoxPatchFile, 42);
            AddRow("Default script file", textBoxScriptFile, 72);
            AddRow("Event timeout (ms)", numericEventTimeout, 102);
            AddRow("Bring-up initial rate", numericBringUpInitialRate, 132);
            ShowSettings();
            textBoxNvmFile.TextChanged += (s, e) => settings.DefaultBTNVMFile = textBoxNvmFile.Text;
            textBoxPatchFile.TextChanged += (s, e) => settings.DefaultBTPatchFile = textBoxPatchFile.Text;
            textBoxScriptFile.TextChanged += (s, e) => settings.DefaultBTScriptFile = textBoxScriptFile.Text;
            numericEventTimeout.ValueChanged += (s, e) => settings.EventTimeout = (int)numericEventTimeout.Value;
            numericBringUpInitialRate.ValueChanged += (s, e) => settings.BringUpInitialRate = (int)numericBringUpInitialRate.Value;
        }

        private void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 3) });
            control.Location = new Point(160, top);
            control.Width = 300;
            Controls.Add(control);
        }

        private void ShowSettings()
        {
            textBoxNvmFile.Text = settings.DefaultBTNVMFile;
            textBoxPatchFile.Text = settings.DefaultBTPatchFile;
            textBoxScriptFile.Text = settings.DefaultBTScriptFile;
            numericEventTimeout.Value = settings.EventTimeout;
            numericBringUpInitialRate.Value = settings.BringUpInitialRate;
        }

        public Configuration GetConfiguration()
        {
            configuration.SetString("DefaultBTNVMFile", settings.DefaultBTNVMFile ?? "");
            configuration.SetString("DefaultBTPatchFile", settings.DefaultBTPatchFile ?? "");
            configuration.SetString("DefaultBTScriptFile", settings.DefaultBTScriptFile ?? "");
            configuration.SetInt("EventTimeout", settings.EventTimeout);
            configuration.SetInt("BringUpInitialRate", settings.BringUpInitialRate);
            return configuration;
        }

        public void SetConfiguration(Configuration configuration)
        {
            settings.DefaultBTNVMFile = configuration.GetString("DefaultBTNVMFile", settings.DefaultBTNVMFile);
            settings.DefaultBTPatchFile = configuration.GetString("DefaultBTPatchFile", settings.DefaultBTPatchFile);
            settings.DefaultBTScriptFile = configuration.GetString("DefaultBTScriptFile", settings.DefaultBTScriptFile);
            settings.EventTimeout = configuration.GetInt("EventTimeout", settings.EventTimeout);
            settings.BringUpInitialRate = configuration.GetInt("BringUpInitialRate", settings.BringUpInitialRate);
            ShowSettings();
        }
    }
}
