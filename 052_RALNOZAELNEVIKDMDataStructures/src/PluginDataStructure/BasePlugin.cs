/*
 * Common plugin base holding a name, a log callback that callers assign, and hooks for messages to
 * and from the plugin.
 */
using System;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class BasePlugin
    {
        private string pluginName = "<No Name>";
        public string PluginName
        {
            get { return pluginName; }
            set { pluginName = value; }
        }

        public Action<string,LogType> OnWriteLog;
        /// <summary>
        /// With no OnWriteLog handler attached, the message is dropped without error.
        /// </summary>
        public void WriteLog(string message, LogType logMessageType)
        {
            if (OnWriteLog != null)
                OnWriteLog(message, logMessageType);
        }
		public virtual void MessageToPlugin(PluginMessage msg)
		{

		}

		public Action<PluginMessage, String> OnMessageFromPlugin;
    }
}
