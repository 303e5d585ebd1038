/*
 * Holds named string settings for one plugin as a list of PluginConfigItem pairs, with names
 * matched case-insensitively. AddNewConfiguration updates a matching entry or appends a new one,
 * so each name appears once when added through it.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    [Serializable]
    public class PluginConfiguration
    {
        private string pluginName;
        public string PluginName
        {
            get { return pluginName; }
            set { pluginName = value; }
        }

        private List<PluginConfigItem> pluginConfigItems = new List<PluginConfigItem>();

        public PluginConfiguration(string pluginName)
        {
            this.pluginName = pluginName;
        }

        /// <summary>
        /// Parameterless constructor for serializers; the placeholder name stays until PluginName
        /// is set.
        /// </summary>
        public PluginConfiguration()
            : this("<Unknown plugin>")
        { }

        public void AddNewConfiguration(string name, string value)
        {
            PluginConfigItem pluginConfig = FindConfigItem(name);
            if (pluginConfig == null)
                pluginConfigItems.Add(new PluginConfigItem { ConfigName = name, ConfigValue = value });
            else
                pluginConfig.ConfigValue = value;
        }

        public string GetConfigurationValue(string name)
        {
            PluginConfigItem pluginConfig = FindConfigItem(name);
            if (pluginConfig != null)
                return pluginConfig.ConfigValue;
            return null;
        }

        private PluginConfigItem FindConfigItem(string name)
        {
            // ToLower on both sides makes "Path" and "PATH" the same key, and Find returns the
            // first match.
            return pluginConfigItems.Find(pluginConfig => pluginConfig.ConfigName.ToLower() == name.ToLower());
        }

        public List<PluginConfigItem> PluginConfigItems
        {
            // Returns the live list, so entries added to it directly skip the duplicate check in
            // AddNewConfiguration.
            get { return pluginConfigItems; }
        }
    }

    [Serializable]
    public class PluginConfigItem
    {
        public string ConfigName { get; set; }
        public string ConfigValue { get; set; }
    }
}
