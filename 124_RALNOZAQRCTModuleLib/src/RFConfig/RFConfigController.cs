/*
 * Discovers engine implementations in the RFConfig folder and hands out instances of them by
 * interface type. A fixed list of containers, one per engine interface, records the concrete type
 * found for each. The constructor scans the assemblies once and fills the containers. Callers then
 * query availability or request an instance through the generic methods, which look up the
 * container whose interface type equals T. Instances are cached per container when it is marked
 * singleton and created fresh otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.ModuleLib.RFConfig
{
    public class RFConfigController
    {
        /// <summary>
        /// List order decides which container receives a class that implements several engine
        /// interfaces: the first match wins. Only INVEngine is non-singleton, so each request for
        /// it gets a new instance.
        /// </summary>
        private readonly List<EngineContainer> engineContainers = new List<EngineContainer>
            {
                new EngineContainer<INVEngine>(false),
                new EngineContainer<IRFCEngine>(true),
                new EngineContainer<IPlatformGPIOEngine>(true),
                new EngineContainer<IPlaftorm_LTE_Timing>(true),
                new EngineContainer<ImmW_Antenna_Module>(true),
                new EngineContainer<IPlaftorm_NR5G_Timing>(true),
                new EngineContainer<IResources_Allocation>(true),
                new EngineContainer<Interfaces.RFConfig.IRFCalInputEngine>(true),
                new EngineContainer<Interfaces.RFConfig.IPAParamEngine>(true),
                new EngineContainer<Interfaces.RFConfig.IAPTCharEngine>(true),
                new EngineContainer<Interfaces.RFConfig.IQSEQConfigEngine>(true),
                new EngineContainer<Interfaces.RFConfig.IQSEQ_TestRecord_Engine>(true)

            };

        public bool IsAnyDataEngineAvailable()
        {
            // True when at least one container has a discovered type.
            return engineContainers.Any(_engineContainer => _engineContainer.IsEngineFound) ? true : false;
        }

        public bool IsEngineAvailable<T>() where T : IRFConfig
        {
            // Matches on the exact interface type, so T must be one of the registered interfaces.
            EngineContainer c = engineContainers.FirstOrDefault(_engineContainer => _engineContainer.GetEngineType() == typeof(T));
            return c.IsEngineFound;
        }

        public bool AreAllEnginesAvailable()
        {
            // True only when every registered interface has an implementation; ComposeEngines uses
            // this to stop scanning early.
            return engineContainers.All(_engineContainer => _engineContainer.IsEngineFound) ? true : false;
        }


        public T GetEngineInstance<T>() where T : IRFConfig
        {
            // The cast back to EngineContainer<T> holds because each container's GetEngineType
            // returns its own T.
            EngineContainer<T> c = (EngineContainer<T>)engineContainers.FirstOrDefault(_engineContainer => _engineContainer.GetEngineType() == typeof(T));
            return c.GetEngineInstance();
        }

        public RFConfigController()
        {
            ComposeEngines();
        }

        private void ComposeEngines()
        {
            string folderLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RFConfig");
            // Without the RFConfig folder, no engine is found and every instance request returns
            // default(T).
            if (Directory.Exists(folderLocation))
            {
                string[] files = Directory.GetFiles(folderLocation, "*.dll");
                foreach (string file in files)
                {
                    Assembly assembly;
                    try
                    {
                        assembly = Assembly.LoadFile(file);
                    }
                    catch (BadImageFormatException)
                    {
                        // Files that are not loadable .NET assemblies are skipped.
                        continue;
                    }
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        types = ex.Types.Where(x => x != null).ToArray(); //To Handle if any type gets not loaded due to dependency
                    }

                    foreach (Type type in types)
                    {
                        Type[] interfaces = type.GetInterfaces();
                        // Only concrete classes qualify. A later matching class replaces a type
                        // recorded earlier for the same container.
                        if (type.IsClass && !type.IsAbstract && engineContainers.Any(_engineContainer => interfaces.Contains(_engineContainer.GetEngineType())))
                        {
                            var engineContainer = engineContainers.Find(_engineContainer => interfaces.Contains(_engineContainer.GetEngineType()));
                            engineContainer.SetEngineType(type);   
                        }
                        // Checked after every type, so scanning stops as soon as all containers
                        // are filled, even partway through an assembly.
                        if (AreAllEnginesAvailable())
                            return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Typed container for one engine interface. It holds the discovered Type in the base class
    /// and, for singletons, the cached instance.
    /// </summary>
    sealed internal class EngineContainer<T> : EngineContainer where T : IRFConfig
    {
        #region Data Memeber

        /// <summary>
        /// Created on the first successful singleton request and reused afterwards. It stays
        /// default after a failed creation, so the next call tries again.
        /// </summary>
        private T singletonEngineInstance;

        #endregion

        #region Constructor

        public EngineContainer(bool isSingleton) : base(isSingleton)
        {
        }
        #endregion

        #region PrivateMethod

        /// <summary>
        /// Passes the instance through unchanged.
        /// </summary>
        private T ReturnIfLicenced(T obj)
        {
            return obj;
        }

        #endregion

        #region Abstract Class

        public override bool IsEngineFound
        {
            get
            {
                // Found once ComposeEngines has recorded a concrete type.
                return (engine != null);
            }
        }

        public override void SetEngineType(Type engine)
        {
            this.engine = engine;
        }

        public override Type GetEngineType()
        {
            return typeof(T);
        }
        #endregion

        #region Public Method

        public T GetEngineInstance()
        {
            // With no discovered type, the result is default(T), which is null for interface
            // types.
            if (engine == null)
                return default(T);
            try
            {
                if (isSingleton)
                {
                    if (singletonEngineInstance == null)
                    {
                        singletonEngineInstance = (T)Activator.CreateInstance(engine);
                        // Localization resources are registered only for singleton instances,
                        // once, when the instance is created.
                        LocalizationHelper.AddLocalizationResourceDictionary(singletonEngineInstance);
                    }
                    return ReturnIfLicenced(singletonEngineInstance);
                }
                // Non-singleton containers construct a fresh instance on every call.
                return ReturnIfLicenced((T)Activator.CreateInstance(engine));
            }
            catch (Exception ex)
            {
                // Any construction failure is logged, and default(T) is returned instead of
                // throwing.
                string message = "Error while loading " + engine.ToString() +
                  " Engine \r\n" + ex.Message + "\r\nCan'not to load " + engine.ToString() + " Data";
                LoggerFactory.Logger.LogMessage(message, LogCategory.Error);
                return default(T);
            }
        }
        #endregion
    }

    /// <summary>
    /// Non-generic base that lets containers for different interfaces share one list and be queried
    /// without knowing T.
    /// </summary>
    internal abstract class EngineContainer
    {
        #region Protected DataMembers

        protected readonly bool isSingleton;

        /// <summary>
        /// Concrete implementation type, null until ComposeEngines finds one.
        /// </summary>
        protected Type engine;

        #endregion
        #region Abstract Method

        public abstract bool IsEngineFound { get; }

        public abstract Type GetEngineType();

        public abstract void SetEngineType(Type engine);


        #endregion

        public EngineContainer(bool isSingleton)
        {
            this.isSingleton = isSingleton;
        }
    }
}
