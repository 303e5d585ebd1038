/*
 * Holds the application's feature flags and directory settings: it fills them with hard-coded
 * defaults and can overwrite them from a binary-serialized Feature.config file next to the
 * executable. The loading constructor reads that file through a binder that only resolves this
 * class, then copies every property from the loaded copy onto the new instance. Any failure, such
 * as a missing file, unreadable data or an unexpected type, is written to the trace log and the
 * defaults stay in place. The directory paths can be handed on as a RunTimeConfigInfo, and two
 * public helpers write and read any object with the same binary formatter.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMInterface;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Binary serialization stores every field, private ones included, under its field name, so
    /// renaming or retyping a field stops existing Feature.config files from loading.
    /// </summary>
    [Serializable]
    public class FeatureConfig
    {
        #region Properties

        /// <summary>
        /// Defaults to true, the only flag here that starts on; the other flags default to false.
        /// </summary>
        bool enableSaveAsQSPR2;
        public bool EnableSaveAsQSPR2
        {
            get { return enableSaveAsQSPR2; }
            set { enableSaveAsQSPR2 = value; }
        }

        bool elberiaInstall;
        public bool ElberiaInstall
        {
            get { return elberiaInstall; }
            set { elberiaInstall = value; }
        }

        private string logDirectory;
        public string LogDirectory
        {
            get { return logDirectory; }
            set { logDirectory = value; }
        }

        private string configDirectory;
        public string ConfigDirectory
        {
            get { return configDirectory; }
            set { configDirectory = value; }
        }

        private string pluginsDirectory;
        public string PluginsDirectory
        {
            get { return pluginsDirectory; }
            set { pluginsDirectory = value; }
        }

        private string traceMsgDirectory;
        public string TraceMsgDirectory
        {
            get { return traceMsgDirectory; }
            set { traceMsgDirectory = value; }
        }

        private string toolsDirectory;
        public string ToolsDirectory
        {
            get { return toolsDirectory; }
            set { toolsDirectory = value; }
        }

        private string styleSheetsDirectory;
        public string StyleSheetsDirectory
        {
            get { return styleSheetsDirectory; }
            set { styleSheetsDirectory = value; }
        }

        private string samplesDirectory;
        public string SamplesDirectory
        {
            get { return samplesDirectory; }
            set { samplesDirectory = value; }
        }

        private string xlTemplatesDirectory;
        public string XLTemplatesDirectory
        {
            get { return xlTemplatesDirectory; }
            set { xlTemplatesDirectory = value; }
        }

        private string tempDirectory;
        public string TempDirectory
        {
            get { return tempDirectory; }
            set { tempDirectory = value; }
        }

        private string helpDirectory;
        public string HelpDirectory
        {
            get { return helpDirectory; }
            set { helpDirectory = value; }
        }

        /// <summary>
        /// The default is a dotted name rather than a directory path like the other path settings,
        /// so it is not combined with a folder here.
        /// </summary>
        private string defaultDockingPath;
        public string DefaultDockingPath
        {
            get { return defaultDockingPath; }
            set { defaultDockingPath = value; }
        }

        private bool disableLabView;
        public bool DisableLabView
        {
            get { return disableLabView; }
            set { disableLabView = value; }
        }

        private bool disableCTS;
        public bool DisableCTS
        {
            get { return disableCTS; }
            set { disableCTS = value; }
        }

        /// <summary>
        /// Kept as free text with no validation in this class; the default is an empty string.
        /// </summary>
        private string securityAccessLevel;
        public string SecurityAccessLevel
        {
            get { return securityAccessLevel; }
            set { securityAccessLevel = value; }
        }
        #endregion
        /// <summary>
        /// Gives the defaults only, without touching the disk.
        /// </summary>
        public FeatureConfig()
        {
            SetDefaultValues();
        }

        public FeatureConfig(bool loadConfigFile)
        {
            // Defaults are set before anything is read, so a throw at any later step, including
            // the deliberate one for a missing file, still leaves a fully populated instance.
            try
            {
                SetDefaultValues();
                if (loadConfigFile)
                {
                    // The file is looked for in the executable's folder, not the current working
                    // directory, so launching from another folder finds the same file.
                    string fileName = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Feature.config";

                    if (File.Exists(fileName))
                    {

                        // Deserialization builds a separate instance from the stored fields
                        // without running this constructor, so its values come only from the file.
                        // The copy below runs only after the read has fully succeeded, which means
                        // either all values come from the file or none do.
                        FeatureConfig featureConfig = (FeatureConfig)DeserializeFeatureConfig(fileName);

                        LogDirectory = featureConfig.LogDirectory;
                        ConfigDirectory = featureConfig.ConfigDirectory;
                        PluginsDirectory = featureConfig.PluginsDirectory;
                        TraceMsgDirectory = featureConfig.TraceMsgDirectory;
                        ToolsDirectory = featureConfig.ToolsDirectory;
                        StyleSheetsDirectory = featureConfig.StyleSheetsDirectory;
                        SamplesDirectory = featureConfig.SamplesDirectory;
                        XLTemplatesDirectory = featureConfig.XLTemplatesDirectory;
                        TempDirectory = featureConfig.TempDirectory;
                        HelpDirectory = featureConfig.HelpDirectory;
                        DefaultDockingPath = featureConfig.DefaultDockingPath;
                        DisableLabView = featureConfig.DisableLabView;
                        DisableCTS = featureConfig.DisableCTS;
                        SecurityAccessLevel = featureConfig.SecurityAccessLevel;
                        ElberiaInstall = featureConfig.ElberiaInstall;
                        EnableSaveAsQSPR2 = featureConfig.EnableSaveAsQSPR2;
                    }
                    else
                    {
                        // The exception type only matters for reaching the catch below, which
                        // turns a missing file into a logged message and keeps the defaults.
                        throw new System.FieldAccessException("Feature.config doesn't exist.");
                    }
                }
            }
            catch (Exception exp)
            {
                // The error is logged and then swallowed, so callers never see a load failure and
                // cannot tell default values from loaded ones.
                TraceMessage.Write(this.ToString(), "LoadFeatureConfig failed, loaded the default values " + exp.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Some defaults are absolute folders and others start with "..", so the relative ones
        /// depend on whatever base folder later code resolves them against.
        /// </summary>
        private void SetDefaultValues()
        {
            this.LogDirectory = @"C:\Talvavan\QSPR\TestLog\";
            this.ConfigDirectory = @"C:\Talvavan\QSPR\QSPRConfigurations\";
            this.PluginsDirectory = @"..\QSPRPlugins\";
            this.TraceMsgDirectory = @"C:\Talvavan\QSPR\TraceLogs\";
            this.ToolsDirectory = @"..\Tools\";
            this.StyleSheetsDirectory = @"..\QSPRStyleSheets\";
            this.SamplesDirectory = @"C:\Talvavan\QSPR\Samples\";
            this.XLTemplatesDirectory = @"..\QSPRXLTemplates\";
            this.TempDirectory = @"C:\Talvavan\QSPR\Temp\";
            this.HelpDirectory = @"..\Help\";
            this.DefaultDockingPath = @"RALNOZA.QTMApplication.DefaultConfigurations.QTMDocking.config";
            this.disableLabView = false;
            this.disableCTS = false;
            this.SecurityAccessLevel = "";
            this.elberiaInstall = false;
            this.enableSaveAsQSPR2 = true;
        }

        /// <summary>
        /// Only the ten directory paths are copied into the new RunTimeConfigInfo.
        /// DefaultDockingPath, the flags and SecurityAccessLevel are not carried over.
        /// </summary>
        public RunTimeConfigInfo ExportToStruct()
        {
            RunTimeConfigInfo runTimeConfig = new RunTimeConfigInfo();

            runTimeConfig.configDirectory = ConfigDirectory;
            runTimeConfig.helpDirectory = HelpDirectory;
            runTimeConfig.logDirectory = LogDirectory;
            runTimeConfig.pluginsDirectory = PluginsDirectory;
            runTimeConfig.samplesDirectory = SamplesDirectory;
            runTimeConfig.styleSheetsDirectory = StyleSheetsDirectory;
            runTimeConfig.tempDirectory = TempDirectory;
            runTimeConfig.toolsDirectory = ToolsDirectory;
            runTimeConfig.traceMsgDirectory = TraceMsgDirectory;
            runTimeConfig.xlTemplatesDirectory = XLTemplatesDirectory;

            return runTimeConfig;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Writing a FeatureConfig with this helper
        /// gives a file in the layout that the loading constructor reads.
        /// </summary>
        public static void SerializeBinObject(object obj, string fileName)
        {
            using (Stream stream = new FileStream(fileName, FileMode.Create))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Uses the formatter's default type resolution with no binder, and returns the root object
        /// for the caller to cast.
        /// </summary>
        public static object DeserializeBinObject(string fileName)
        {
            using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                IFormatter formatter = new BinaryFormatter();
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Unlike DeserializeBinObject, it attaches FeatureConfigBinder, so the formatter can only
        /// resolve FeatureConfig from the stream.
        /// </summary>
        private static object DeserializeFeatureConfig(string fileName)
        {
            using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new FeatureConfigBinder();
                return formatter.Deserialize(stream);
            }
        }

        private sealed class FeatureConfigBinder : SerializationBinder
        {
            /// <summary>
            /// The match is on the full type name alone and ignores assemblyName, so a file written
            /// by a build whose assembly identity differs still resolves to the current
            /// FeatureConfig. Any other type name throws a SerializationException. The loading
            /// constructor catches that exception, so it falls back to the defaults.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(FeatureConfig).FullName)
                {
                    return typeof(FeatureConfig);
                }
                throw new SerializationException("Unexpected type in Feature.config: " + typeName);
            }
        }
        
    }
}
