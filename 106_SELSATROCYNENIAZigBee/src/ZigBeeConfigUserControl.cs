using System;
using System.Drawing;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// The 15.4 settings: default NVM, patch and spur table files, and what to do on startup.
    /// Edits go to the settings at once.
    /// </summary>
    public class ZigBeeConfigUserControl : UserControlBase, IConfigurable
    {
        private readonly ZigBeeConfigSettings settings;
        private readonly TextBox textBoxNvmFile = new TextBox();
        private readonly TextBox textBoxPatchFile = new TextBox();
        private readonly TextBox textBoxSpurTableFile = new TextBox();
        private readonly CheckBox checkBoxOpenOnStartup = new CheckBox();
        private readonly CheckBox checkBoxEnableDefaultNvm = new CheckBox();

        public ZigBeeConfigUserControl(ZigBeeConfigSettings settings)
            : base("Config")
        {
            this.settings = settings;
            AddRow("Default NVM file", textBoxNvmFile, 12);
            AddRow("Default patch file", textBoxPatchFile, 42);
            AddRow("Default spur table file", textBoxSpurTableFile, 72);
            checkBoxOpenOnStartup.Text = "Open the connection on startup";
            checkBoxOpenOnStartup.AutoSize = true;
            checkBoxOpenOnStartup.Location = new Point(12, 104);
            Controls.Add(checkBoxOpenOnStartup);
            checkBoxEnableDefaultNvm.Text = "Load the default NVM file";
            checkBoxEnableDefaultNvm.AutoSize = true;
            checkBoxEnableDefaultNvm.Location = new Point(12, 130);
            Controls.Add(checkBoxEnableDefaultNvm);
            ShowSettings();
            textBoxNvmFile.TextChanged += (s, e) => settings.DefaultZigBeeNVMFile = textBoxNvmFile.Text;
            textBoxPatchFile.TextChanged += (s, e) => settings.DefaultZigBeePatchFile = textBoxPatchFile.Text;
            textBoxSpurTableFile.TextChanged += (s, e) => settings.DefaultZigBeeSpurTableFile = textBoxSpurTableFile.Text;
            checkBoxOpenOnStartup.CheckedChanged += (s, e) => settings.OpenZigBeeConnectionOnStartup = checkBoxOpenOnStartup.Checked;
            checkBoxEnableDefaultNvm.CheckedChanged += (s, e) => settings.EnableDefaultZigBeeNVM = checkBoxEnableDefaultNvm.Checked;
        }

        private void AddRow(string label, TextBox textBox, int top)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 3) });
            textBox.Location = new Point(160, top);
            textBox.Width = 300;
            Controls.Add(textBox);
        }

        private void ShowSettings()
        {
            textBoxNvmFile.Text = settings.DefaultZigBeeNVMFile;
            textBoxPatchFile.Text = settings.DefaultZigBeePatchFile;
            textBoxSpurTableFile.Text = settings.DefaultZigBeeSpurTableFile;
            checkBoxOpenOnStartup.Checked = settings.OpenZigBeeConnectionOnStartup;
            checkBoxEnableDefaultNvm.Checked = settings.EnableDefaultZigBeeNVM;
        }

        public Configuration GetConfiguration()
        {
            configuration.SetString("DefaultZigBeeNVMFile", settings.DefaultZigBeeNVMFile ?? "");
            configuration.SetString("DefaultZigBeePatchFile", settings.DefaultZigBeePatchFile ?? "");
            configuration.SetString("DefaultZigBeeSpurTableFile", settings.DefaultZigBeeSpurTableFile ?? "");
            configuration.SetBool("OpenZigBeeConnectionOnStartup", settings.OpenZigBeeConnectionOnStartup);
            configuration.SetBool("EnableDefaultZigBeeNVM", settings.EnableDefaultZigBeeNVM);
            return configuration;
        }

        public void SetConfiguration(Configuration configuration)
        {
            settings.DefaultZigBeeNVMFile = configuration.GetString("DefaultZigBeeNVMFile", settings.DefaultZigBeeNVMFile);
            settings.DefaultZigBeePatchFile = configuration.GetString("DefaultZigBeePatchFile", settings.DefaultZigBeePatchFile);
            settings.DefaultZigBeeSpurTableFile = configuration.GetString("DefaultZigBeeSpurTableFile", settings.DefaultZigBeeSpurTableFile);
            settings.OpenZigBeeConnectionOnStartup = configuration.GetBool("OpenZigBeeConnectionOnStartup", settings.OpenZigBeeConnectionOnStartup);
            settings.EnableDefaultZigBeeNVM = configuration.GetBool("EnableDefaultZigBeeNVM", settings.EnableDefaultZigBeeNVM);
            ShowSettings();
        }
    }
}
