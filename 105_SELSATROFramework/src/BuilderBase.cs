namespace SELSATRO.Framework {

    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract builder for one test-link setup. Subclasses fill the protected fields in BuildCYNENIA,
    /// and the public getters only expose them, so every getter returns null until BuildCYNENIA has
    /// run.
    /// </summary>
    public abstract class BuilderBase {

        protected BuilderBase() {
        }


        public string Name { get { return this.name; } }
        protected string name;

        public string DutName { get { return this.dutName; } }
        protected string dutName;

        public Logger Logger { get { return this.logger; } }
        protected Logger logger;

        public GooierBase Gooier { get { return this.gooier; } }
        protected GooierBase gooier;

        public List<WorkerThreadBase> WorkerThreads { get { return this.workerThreads; } }
        protected List<WorkerThreadBase> workerThreads = new List<WorkerThreadBase>();

        /// <summary>
        /// The packet list is stored in the field packetList. Derived builders must assign packetList for
        /// PacketList to return anything.
        /// </summary>
        public PacketListBase PacketList { get { return this.packetList; } }
        protected PacketListBase packetList;

        public APIBase API { get { return this.api; } }
        protected APIBase api;

        public ScripterBase Scripter { get { return this.scripter; } }
        protected ScripterBase scripter;

        public Configurer Configurer { get { return this.configurer; } }
        protected Configurer configurer;

        protected bool deviceEmulationMode;
        protected DeviceEmulationModeConfigSettings deviceEmulationModeConfigSettings = new DeviceEmulationModeConfigSettings();
        protected PacketAutoResponder packetAutoResponder;

        /// <summary>
        /// Defaults are emulation off, DUT 1, and neither command-line nor automation mode.
        /// Implementations create the logger, API, scripter and other parts named by the fields
        /// above.
        /// </summary>
        public abstract void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false);

        public virtual void SetCombinedScripter(CombinedScripter combinedScripter) { }
        public virtual void SetDeviceListView(ListView listView) { }
        public virtual void ApplicationReady() { }

        /// <summary>
        /// Defaults to false, so a builder must override this to offer device emulation.
        /// </summary>
        public virtual bool DeviceEmulationModeIsSupported() {
            return false;
        }

    }
}
