// Written for the build: the data-logging configuration dialog of TestResultsLite and UltraResults
// is in no part.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QsprMiscShared.Utilities;

namespace RALNOZA.TestResultsLite
{
    /// <summary>
    /// Edits the data-logging configuration (grid, Excel, CSV and XML logging settings) that
    /// LoadDataLogConfigFile gave the viewer; OK puts the changes into it and saves them to the
    /// data-logging configuration file, Cancel drops them.
    /// </summary>
    public class ConfigurationUI : Form
    {
        public static string DataLogConfigFile = @"C:\Talvavan\QSPR\QSPRConfigurations\TestResultsLite.DataLogging.config";

        private static SerialConfig currentConfig = new SerialConfig();
        private SerialConfig editedConfig;

        public ConfigurationUI()
        {
            Text = "Data Collection Configuration";
            editedConfig = new SerialConfig();
            CopySettings(currentConfig, editedConfig);
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = editedConfig };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += OkButton_Click;
            Button cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(grid);
            Controls.Add(ok);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!SerialConfig.ValidateGroupName(editedConfig.GroupName))
            {
                return;
            }
            CopySettings(editedConfig, currentConfig);
            WriteToFile(currentConfig);
            DialogResult = DialogResult.OK;
        }

        private static void CopySettings(SerialConfig from, SerialConfig to)
        {
            foreach (PropertyInfo property in typeof(SerialConfig).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                {
                    property.SetValue(to, property.GetValue(from, null), null);
                }
            }
        }

        public static void WriteToFile(SerialConfig config)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataLogConfigFile));
            QTMUtility.Serialize(DataLogConfigFile, config);
        }

        /// <summary>
        /// The saved data-logging configuration, or the defaults when none was saved or the file
        /// can't be read; the dialog edits this one.
        /// </summary>
        public static SerialConfig LoadDataLogConfigFile()
        {
            currentConfig = new SerialConfig();
            try
            {
                if (File.Exists(DataLogConfigFile))
                {
                    currentConfig = QTMUtility.Deserialize<SerialConfig>(DataLogConfigFile);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return currentConfig;
        }
    }
}
