/*
 * Holds a serializable list of per-plugin configurations keyed by plugin name, plus a file path
 * that is kept out of XML output. Lookups fall back to a fresh configuration that is not stored,
 * and updates replace entries with the same name or append new ones.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
	[Serializable]
	public class PluginSettings
	{
		private List<PluginConfiguration> pluginConfigCollection = new List<PluginConfiguration>();
		public List<PluginConfiguration> PluginConfigCollection
		{
			set
			{
				pluginConfigCollection = value;
			}
			get
			{
				return pluginConfigCollection;
			}
		}

		/// <summary>
		/// Matches by exact PluginName and returns the first hit; the fallback object is not added
		/// to the collection, so changes to it are kept only if passed to
		/// UpdatePluginConfigurations.
		/// </summary>
		public PluginConfiguration FindPluginConfiguration(string pluginName)
		{
			PluginConfiguration pluginConfig = this.pluginConfigCollection.Find
			(
				delegate(PluginConfiguration p)
				{
					return p.PluginName == pluginName;
				}
			);

			//If no plugin configuration was found for this 
			//plugin, create an empty one to return.
			if (pluginConfig == null)
			{
				pluginConfig = new PluginConfiguration();
				pluginConfig.PluginName = pluginName;
			}

			return pluginConfig;
		}

		public void UpdatePluginConfigurations(IEnumerable<PluginConfiguration> pluginConfigs)
		{
			foreach (PluginConfiguration config in pluginConfigs)
			{
				PluginConfiguration current = this.pluginConfigCollection.Find
				(
					delegate(PluginConfiguration p)
					{
						return p.PluginName == config.PluginName;
					}
				);

				if (current == null)
				{
					pluginConfigCollection.Add(config);
				}
				else
				{
					// Removing then adding moves the replaced entry to the end of the list.
					pluginConfigCollection.Remove(current);
					pluginConfigCollection.Add(config);
				}
			}
		}

		private string filePath;
		[XmlIgnore]
		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}
		
	}
}
