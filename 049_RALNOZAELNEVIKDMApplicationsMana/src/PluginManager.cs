/*
 * Loads plugins of four kinds from the DLLs in a folder through MEF, keeps one list per kind with
 * no repeated names within a list, and routes messages and a logger to them. LoadPlugins fills the
 * lists that InitializePlugins, BroadcastMessageToAllPlugins, FindPlugin and SetLogger later walk,
 * so it has to run first. Each plugin it adds gets MessageFromPlugin as its callback. A message a
 * plugin sends is therefore looked up by target name through FindPlugin and handed to the first
 * plugin found with that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.ComponentModel.Composition;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;

namespace RALNOZA.ELNEVIK.DM.ApplicationsManager
{
    class PluginManager
    {
        /// <summary>
        /// LoadPlugins appends to this list itself, so whatever the list holds before a load is
        /// kept. Assigning through the setter replaces the whole list, and the plugins loaded so
        /// far are dropped from it.
        /// </summary>
        [ImportMany]
        internal List<InputPlugin> InputPluginsList
        {
            get { return inputPluginsList; }
            set { inputPluginsList = value; }
        }
        /// <summary>
        /// Starts empty rather than null, so the Any and Add calls in LoadPlugins and the loop in
        /// SetLogger work before anything has been loaded.
        /// </summary>
        List<InputPlugin> inputPluginsList = new List<InputPlugin>();

        [ImportMany]
        internal List<OutputPlugin> OutputPluginsList
        {
            get { return outputPluginsList; }
            set { outputPluginsList = value; }
        }
        List<OutputPlugin> outputPluginsList = new List<OutputPlugin>();

        [ImportMany]
        public List<AutoDescriptorPlugin> AutoDescriptorPluginsList
        {
            get { return autoDescriptorPluginsList; }
            set { autoDescriptorPluginsList = value; }
        }
        List<AutoDescriptorPlugin> autoDescriptorPluginsList = new List<AutoDescriptorPlugin>();

        [ImportMany]
        public List<PreDataTransformationPlugin> PreDatatransformationPluginList
        {
            get { return preDatatransformationPluginList; }
            set { preDatatransformationPluginList = value; }
        }
        List<PreDataTransformationPlugin> preDatatransformationPluginList = new List<PreDataTransformationPlugin>();
      


        /// <summary>
        /// A null or empty path falls back to Constants.PluginsFolderPath. If the folder does not
        /// exist, the method returns without touching any list. Calling it again adds only plugins
        /// whose names are not already present.
        /// </summary>
        internal void LoadPlugins(string pluginsFolderPath)
        {
            if (String.IsNullOrEmpty(pluginsFolderPath))
                pluginsFolderPath = Constants.PluginsFolderPath;

            if (Directory.Exists(pluginsFolderPath))
            {
                // Only files matching *.dll in the folder are scanned.
                DirectoryCatalog dirCatalog = new DirectoryCatalog(pluginsFolderPath,"*.dll");
                CompositionContainer container = new CompositionContainer(dirCatalog);
                

                // Each call asks the container for every export of that plugin type, so each
                // loaded plugin is an object created by this container.
                var inputPluginCol = container.GetExportedValues<InputPlugin>();
                var outputPluginCol = container.GetExportedValues<OutputPlugin>();
                var autoDescriptorPluginCol = container.GetExportedValues<AutoDescriptorPlugin>();
                var preDataTransformation = container.GetExportedValues<PreDataTransformationPlugin>();


                // Exports are sorted by PluginName, and OrderBy keeps equal names in their
                // original order. For exports named B, A and A, the sorted order is A, A, B. The
                // first A is added, the second A is skipped because Any finds its name, and B is
                // added.
                foreach (InputPlugin inputPlugin in inputPluginCol.OrderBy(plugin => plugin.PluginName).ToList())
                {
                    if (!InputPluginsList.Any(plugin => plugin.PluginName == inputPlugin.PluginName))
                    {
                        InputPluginsList.Add(inputPlugin);
                        // Wires the plugin back to this manager so it can send messages addressed
                        // to other plugins by name.
                        inputPlugin.OnMessageFromPlugin = MessageFromPlugin;
                    }

                }

                foreach (OutputPlugin outputPlugin in outputPluginCol.OrderBy(plugin => plugin.PluginName).ToList())
                {
                    if (!OutputPluginsList.Any(plugin => plugin.PluginName == outputPlugin.PluginName))
                    {
                        OutputPluginsList.Add(outputPlugin);
                        outputPlugin.OnMessageFromPlugin = MessageFromPlugin;
                    }
                }

                foreach (AutoDescriptorPlugin autoDescPlugin in autoDescriptorPluginCol.OrderBy(plugin => plugin.PluginName).ToList())
                {
                    if (!AutoDescriptorPluginsList.Any(plugin => plugin.PluginName == autoDescPlugin.PluginName))
                    {
                        AutoDescriptorPluginsList.Add(autoDescPlugin);
                        autoDescPlugin.OnMessageFromPlugin = MessageFromPlugin;
                    }
                }

                foreach (PreDataTransformationPlugin preTransform in preDataTransformation.OrderBy(plugin => plugin.PluginName).ToList())
                {
                    {
                        if (!PreDatatransformationPluginList.Any(plugin => plugin.PluginName == preTransform.PluginName))
                        {
                            PreDatatransformationPluginList.Add(preTransform);
                            preTransform.OnMessageFromPlugin = MessageFromPlugin;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Sends a single InitializePlugin message through the broadcast below.
        /// </summary>
        internal void InitializePlugins()
        {
            PluginMessage msg = new PluginMessage { MessageType = PluginMessageTypes.InitializePlugin };
            BroadcastMessageToAllPlugins(msg);
        }

        /// <summary>
        /// Calls MessageToPlugin on the input plugins, then the output plugins, then the
        /// auto-descriptor plugins, in list order. There is no exception handling here, so a throw
        /// from one plugin stops delivery to every plugin after it.
        /// </summary>
        internal void BroadcastMessageToAllPlugins(PluginMessage msg)
        {
            InputPluginsList.ForEach(delegate(InputPlugin inputPlugin) 
            {
                inputPlugin.MessageToPlugin(msg);
            });

            OutputPluginsList.ForEach(delegate(OutputPlugin inputPlugin)
            {
                inputPlugin.MessageToPlugin(msg);
            });

            AutoDescriptorPluginsList.ForEach(delegate(AutoDescriptorPlugin autoDescPlugin)
            {
                autoDescPlugin.MessageToPlugin(msg);
            });
        }

        /// <summary>
        /// The pluginName argument names the receiver, not the sender. If no plugin in any list has
        /// that name, the message is silently dropped.
        /// </summary>
        internal void MessageFromPlugin(PluginMessage msg, string pluginName)
        {
            BasePlugin plugin = FindPlugin(pluginName);

            if (plugin != null)
                plugin.MessageToPlugin(msg);
        }

        /// <summary>
        /// Names are unique only within one list, so the search order decides which plugin is
        /// returned. The lists are checked in this order: input, output, auto-descriptor,
        /// pre-transformation. If "X" is both an output plugin and a pre-transformation plugin, the
        /// output plugin is returned. The method returns null when no list has a plugin with that
        /// name.
        /// </summary>
        BasePlugin FindPlugin(string pluginName)
        {
            BasePlugin plugin = null;
            plugin = InputPluginsList.Find(delegate(InputPlugin candidate) 
            { 
                return candidate.PluginName == pluginName; 
            });

            if (plugin != null)
                return plugin;

            plugin = OutputPluginsList.Find(delegate(OutputPlugin candidate) 
            { 
                return candidate.PluginName == pluginName; 
            });

            if (plugin != null)
                return plugin;

            plugin = AutoDescriptorPluginsList.Find(delegate(AutoDescriptorPlugin candidate)
            {
                return candidate.PluginName == pluginName;
            });

            if (plugin != null)
                return plugin;

            plugin = PreDatatransformationPluginList.Find(delegate(PreDataTransformationPlugin candidate)
            {
                return candidate.PluginName == pluginName;
            });

            if (plugin != null)
                return plugin;

            return null;
        }

        /// <summary>
        /// Sets the same log callback on every plugin currently in the four lists. Plugins loaded
        /// by a later LoadPlugins call receive no logger unless this method is called again.
        /// </summary>
        internal void SetLogger(Action<string, LogType> WriteLog)
        {
            for (int i = 0; i < inputPluginsList.Count; i++)
            {
                inputPluginsList[i].OnWriteLog = WriteLog;
            }

            for (int i = 0; i < outputPluginsList.Count; i++)
            {
                outputPluginsList[i].OnWriteLog = WriteLog;
            }

            for (int i = 0; i < autoDescriptorPluginsList.Count; i++)
            {
                autoDescriptorPluginsList[i].OnWriteLog = WriteLog;
            }

            for (int i = 0; i < preDatatransformationPluginList.Count; i++)
            {
                preDatatransformationPluginList[i].OnWriteLog = WriteLog;
            }
        }
    }   
}
