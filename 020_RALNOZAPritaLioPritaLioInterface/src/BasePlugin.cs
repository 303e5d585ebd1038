using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Base class for any plugin
    /// Any plugin should derive from this class
    /// </summary>
    public abstract class BasePlugin
    {
        #region events
        /// <summary>
        /// EventHandler(delegate) that should be called whenever plugin needs 
        /// to send message to PritaLioInterfaceHandler
        /// </summary>
        public delegate void MessageToPritaLioEventHandler(PluginConfiguration pluginInfo, PritaLioMessage msg);

        /// <summary>
        /// event handler to send message to PritaLioInterfaceHandler
        /// </summary>
        public event MessageToPritaLioEventHandler OnMessageToPritaLio;

        /// <summary>
        /// EventHandler(delegate) that should be called whenever plugin needs 
        /// to write log
        /// </summary>
        public delegate void WriteLogEventHandler(PluginConfiguration pluginInfo, string message, LogType logType = LogType.Notification);

        /// <summary>
        /// event handler to write to output log
        /// </summary>
        public event WriteLogEventHandler OnWriteLog;

        /// <summary>
        /// EventHandler(delegate) that should be called whenever plugin needs 
        /// to show message in a popup or a window
        /// </summary>
        public delegate void ShowMessageEventHandler(PluginConfiguration pluginInfo, string message);

        /// <summary>
        /// event handler to show message in a popup or a window
        /// </summary>
        public event ShowMessageEventHandler OnShowMessage;

        /// <summary>
        /// EventHandler(delegate) that should be called whenever plugin needs 
        /// to show status message
        /// </summary>
        public delegate void WriteStatusEventHandler(PluginConfiguration pluginInfo, string message);

        /// <summary>
        /// event handler to show status message
        /// </summary>
        public event WriteStatusEventHandler OnWriteStatus;

        /// <summary>
        /// EventHandler(delegate) that should be called whenever plugin needs 
        /// to show help message
        /// </summary>
        public delegate void ShowHelpEventHandler(string message);

        /// <summary>
        /// event handler to show help message
        /// </summary>
        public event ShowHelpEventHandler OnShowHelp;
        #endregion events

        #region public functions
        /// <summary>
        /// Each plugin must handle a message sent from PritaLio
        /// msg can be always null
        /// </summary>
        public virtual void MessageFromPritaLio(PritaLioMessage msg)
        {
            // A null message is ignored, and message types not listed below pass through
            // untouched, so overrides can always call this base version.
            if (msg != null)
            {
                switch (msg.MessageType)
                {
                    case PritaLioMessageType.LoadConfiguration:
                        // A failed or empty load leaves the current configuration in place instead
                        // of replacing it with null.
                        PluginConfiguration config = msg.GetDataInType<PluginConfiguration>() as PluginConfiguration;
                        if (config != null)
                        {
                            this.Configuration = config;
                        }
                        break;

                    case PritaLioMessageType.SaveConfiguration:
                        // Save works by filling the same message object, so the caller reads the
                        // result from msg.Data after this returns. It receives this plugin's live
                        // configuration object, not a copy.
                        msg.Data = this.Configuration;
                        break;

                    case PritaLioMessageType.ResetConfiguration:
                        // Reset keeps only the plugin name; every other setting goes back to the
                        // PluginConfiguration defaults.
                        this.Configuration = new PluginConfiguration(this.PluginName);
                        break;
                }
            }
        }
        #endregion public functions

        #region public properties
        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        private string pluginName;
        /// <summary>
        /// Name of the plugin
        /// </summary>
        public string PluginName
        {
            get 
            { 
                return pluginName;
            }
            set 
            { 
                pluginName = value;
                // Configuration must be non-null here. A later LoadConfiguration replaces the
                // whole object, so its name then comes from the loaded data, not from this field.
                Configuration.PluginName = value; //Also, set plugin name in plugin information
            }         
        }

        private object userInterface; // object, so that plug-ins load where WPF is absent (command-line mode)
        /// <summary>
        /// UI associated with the plugin
        /// </summary>
        public virtual UserControl UserInterface
        {
            get
            { 
                return (UserControl)userInterface; 
            }            
            set
            {
                userInterface = value;
            }
        }

        /// <summary>
        /// Created up front so the PluginName setter can write into it before any configuration is
        /// loaded or reset.
        /// </summary>
        private PluginConfiguration configuration = new PluginConfiguration();
        /// <summary>
        /// Information about plugin
        /// </summary>
        public PluginConfiguration Configuration
        {
            get { return configuration; }
            set
            {
                configuration = value;
            }
        }
        #endregion public properties

        #region protected functions
        /// <summary>
        /// Call this function when plugin needs to send a message to PritaLio
        /// </summary>
        protected virtual void MessageToPritaLio(PritaLioMessage msg)
        {
            // With no subscriber, the message is dropped silently.
            if (this.OnMessageToPritaLio != null)
            {
                // Runs synchronously on the caller's thread, so a handler can fill in msg before
                // this returns.
                this.OnMessageToPritaLio.Invoke(this.Configuration, msg);
            }
        }

        /// <summary>
        /// Call this function when plugin needs to write to the output window
        /// </summary>
        protected virtual void WriteLog(string message, LogType logType = LogType.Notification)
        {
            if (this.OnWriteLog != null)
            {
                // BeginInvoke runs the handler on a thread-pool thread and does not wait, so log
                // order across calls is not guaranteed. BeginInvoke also throws when the delegate
                // has more than one target, so OnWriteLog must have a single subscriber.
                this.OnWriteLog.BeginInvoke(this.Configuration, message, logType, null, null);
            }
        }

        /// <summary>
        /// Call this functionn when plugin needs to show a popup message
        /// </summary>
        protected virtual void ShowMessage(string message)
        {
            if (this.OnShowMessage != null)
            {
                this.OnShowMessage.Invoke(this.Configuration, message);
            }
        }

        /// <summary>
        /// Call this fucntion to show status message in status bar
        /// </summary>
        protected virtual void WriteStatus(string message)
        {
            if (this.OnWriteStatus != null)
            {
                this.OnWriteStatus.Invoke(this.Configuration, message);
            }
        }

        /// <summary>
        /// Call this function to show help message in help window
        /// </summary>
        protected virtual void ShowHelp(string message)
        {
            if (this.OnShowHelp != null)
            {
                this.OnShowHelp.Invoke(message);
            }
        }
        #endregion protected fucntions
    }
}
