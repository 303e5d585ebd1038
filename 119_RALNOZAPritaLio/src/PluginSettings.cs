/*
 * Keeps a list of per-plugin configurations keyed by plugin name, and manages one current settings
 * object that can be saved to XML, loaded back, reset or replaced. The manager creates empty
 * settings on first read. After a save or load it records the file path used, except the main
 * config path. Changing the unsaved-changes flag raises both OnPluginSettingsModified and
 * PropertyChanged, and every save, load, reset and new-settings call clears that flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
    [Serializable]
    public class PluginSettings
    {
        private List<PluginConfiguration> pluginConfigCollection = new List<PluginConfiguration>();

        public List<PluginConfiguration> PluginConfigCollection
        {
            get { return pluginConfigCollection; }
            set { pluginConfigCollection = value; }
        }

        /// <summary>
        /// Returns the first stored configuration with a matching name, or a new one carrying that
        /// name; the new one is not added to the collection, so edits to it persist only if passed
        /// to UpdatePluginConfigurations.
        /// </summary>
        public PluginConfiguration FindPluginConfiguration(string pluginName)
        {
            var findPluginConfig = PluginConfigCollection.Find(pluginConfig => pluginConfig.PluginName == pluginName);
            if (findPluginConfig == null)
            {
                findPluginConfig = new PluginConfiguration {PluginName = pluginName};
            }

            return findPluginConfig;
        }

        /// <summary>
        /// Each incoming config replaces the first stored one with the same name by removing it and
        /// appending the new one at the end of the list, or is simply appended when no name
        /// matches.
        /// </summary>
        public void UpdatePluginConfigurations(IEnumerable<PluginConfiguration> pluginConfigs)
        {
            foreach (var config in pluginConfigs)
            {
                var existingConfig = PluginConfigCollection.Find(pluginConfig
                    => pluginConfig.PluginName == config.PluginName);
                if (existingConfig == null)
                {
                    this.PluginConfigCollection.Add(config);
                }
                else
                {
                    this.PluginConfigCollection.Remove(existingConfig);
                    this.PluginConfigCollection.Add(config);
                }
            }
        }

        private string filePath;
        /// <summary>
        /// Left out of the XML, so a saved file does not record its own location; the manager
        /// assigns it after a save or load.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
    }

    public class PluginSettingsManager : INotifyPropertyChanged
    {
        public delegate void PluginSettingsModifiedHandler();
        public event PluginSettingsModifiedHandler OnPluginSettingsModified;

        private PluginSettings currentPluginSettings;
        public PluginSettings CurrentPluginSettings
        {
            get
            {
                // Recreated whenever the field is null, so readers never get null, even before any
                // load.
                if (currentPluginSettings == null)
                {
                    currentPluginSettings = new PluginSettings();
                }
                return currentPluginSettings;
            }
            protected set { currentPluginSettings = value; }
        }

        public void SaveCurrentPluginSettings(string filePath)
        {
            CommonFunctions.Serialize(filePath, this.CurrentPluginSettings, SerializationTypes.Xml);
            // Runs only after the serialize call returns, so an exception there leaves the
            // previous path and flag unchanged.
            SetPluginSettingsFilePath(filePath);
            IsCurrentPluginSettingsModified = false;
        }

        private void SetPluginSettingsFilePath(string filePath)
        {
            //Do not set Path for default
            if (filePath != Constants.PluginSettingsMainConfigPath)
            {
                CurrentPluginSettings.FilePath = filePath;
            }
        }

        public void LoadPluginSettings(string filePath)
        {
            var loadedPluginSettings = CommonFunctions.Deserialize<PluginSettings>(filePath, SerializationTypes.Xml);
            // On a null result the current settings and path stay as they were, yet the flag below
            // is still cleared.
            if (loadedPluginSettings != null)
            {
                this.CurrentPluginSettings = loadedPluginSettings;
                SetPluginSettingsFilePath(filePath);
            }
            IsCurrentPluginSettingsModified = false;
        }

        public void ResetCurrentPluginSettings()
        {
            // Copied before replacement so the emptied settings still point at the same file;
            // CreateNewPluginSettings does not do this.
            var filePath = CurrentPluginSettings.FilePath;
            CurrentPluginSettings = new PluginSettings();
            CurrentPluginSettings.FilePath = filePath;
            IsCurrentPluginSettingsModified = false;
        }

        public void CreateNewPluginSettings()
        {
            CurrentPluginSettings = new PluginSettings();
            IsCurrentPluginSettingsModified = false;
        }

        private bool isCurrentPluginSettingsModified;
        public bool IsCurrentPluginSettingsModified
        {
            get { return isCurrentPluginSettingsModified; }
            set
            {
                // Events fire only on a real change: setting false when it is already false raises
                // nothing.
                if (isCurrentPluginSettingsModified == value)
                    return;

                isCurrentPluginSettingsModified = value;

                //EVENTS
                if(OnPluginSettingsModified != null) OnPluginSettingsModified();
                OnPropertyChanged("IsCurrentPluginSettingsModified");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is read once into a local, so one removed between the null check and the
            // call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion
    }
}
