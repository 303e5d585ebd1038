using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using RALNOZA.QTMApplication.Plugin;
using RALNOZA.QTMApplication.Utilities;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication.Plugin.Common
{
    /// <summary>
    /// Messenger passes messages from one plugin to another
    /// </summary>
    class PluginMessenger
    {
        /// <summary>
        /// The FIFO scheduler makes messages reach the plugin in the order they were sent.
        /// </summary>
        private FifoTaskScheduler fifoScheduler;
        private TaskFactory taskFactory;
        private BasePlugin plugin;

        public PluginMessenger(BasePlugin plugin)
        {
            this.fifoScheduler = new FifoTaskScheduler();
            this.taskFactory = new TaskFactory(fifoScheduler);
            this.plugin = plugin;
        }

        /// <summary>
        /// read only property to return the plugin reference
        /// </summary>
        public BasePlugin Plugin
        {
            get { return plugin; }
        }

        /// <summary>
        /// Sends a message to the plugin
        /// </summary>
        /// <param name="msg"></param>
        public void SendMsg(ArrayList msg)
        {
            // Returns without waiting, and the returned task is not observed. Exceptions thrown by
            // OnMsg therefore do not reach the sender.
            taskFactory.StartNew(() => this.plugin.OnMsg(msg));
        }
    }
}
