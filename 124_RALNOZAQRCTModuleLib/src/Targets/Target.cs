/*
 * Discovers hardware target drivers at startup by loading a fixed set of DLLs from the
 * application's base directory and creating an instance of every type that implements one of the
 * known target or log interfaces. TargetFactory builds a single TargetController the first time
 * its Target property is read. The controller's constructor does all of the loading before it
 * subscribes to TargetChanged messages on the message bus. Loaded instances are exposed as
 * properties, and the distinct target kinds found are collected in AllTargets. SelectedTarget
 * follows the latest TargetChanged message. Load failures are shown to the user in message boxes
 * instead of being thrown, so construction finishes even when some DLLs fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.Targets;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages;

namespace RALNOZA.QRCT.ModuleLib.Targets
{
    /// <summary>
    /// Holds one instance per target interface. Each property stays null when no loaded type
    /// implements that interface or when creating it failed.
    /// </summary>
    public class TargetController : ISubscriber<TargetChanged>
    {
        /// <summary>
        /// DLL file names are looked up relative to AppDomain.CurrentDomain.BaseDirectory and
        /// processed in this order. A type from a later DLL replaces an instance created from an
        /// earlier DLL for the same interface.
        /// </summary>
        private List<string> m_targetDllList = new List<string>() { "QMCCInterfaceLib.dll", "QMSL_CONN_CCInterfaceLib.dll", "MIMOInterfaceLib.dll" };

        /// <summary>
        /// Null until the first TargetChanged message arrives, because the constructor never sets
        /// it.
        /// </summary>
        public ApplicationConstants.QRCTTargetType? SelectedTarget { get; private set; }

        public IAsyncLog ASYNC_LOG { get; private set; }

        public IFTMLog FTM_LOG { get; private set; }

        /// <summary>
        /// Distinct target kinds in the order they were found. Contains checks skip duplicates, so
        /// two types reporting the same TargetType add only one entry.
        /// </summary>
        public List<ApplicationConstants.QRCTTargetType> AllTargets { get; private set; }

        public IMSMMDM MSMMDMTarget { get; private set; }

        public IQDL QDLTarget { get; private set; }

        public IAPQ APQTarget { get; private set; }

        public IAccessPoint AccessPoint { get; private set; }

        public IUDTBluetooth UDTBluetoothTarget { get; private set; }

        public IUDTWiGig UDTWiGigTarget { get; private set; }

        public IMIMO MIMOTarget { get; private set; }

        /// <summary>
        /// Loading runs first, on the constructing thread, and can block on message boxes.
        /// Subscription happens afterwards, so TargetChanged messages published during loading are
        /// not received.
        /// </summary>
        public TargetController()
        {
            InitializeTarget();
            MessageBusFactory.MessageBus.SubscribeMessages(this);
        }

        /// <summary>
        /// Only records the target chosen elsewhere. It does not reload or replace any of the
        /// instance properties.
        /// </summary>
        public void OnMessage(TargetChanged message)
        {
            SelectedTarget = message.CurrentTarget;
        }
        
        private void InitializeTarget()
        {
            AllTargets = new List<ApplicationConstants.QRCTTargetType>();

            foreach (string dll in m_targetDllList)
            {
                // A missing DLL is skipped silently. If a DLL exists but cannot be loaded, or its
                // types cannot be listed, an error is shown and that DLL is skipped.
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll)))
                {
                    // Declared outside the try so the loops below can use them after a successful
                    // load.
                    Assembly assembly;
                    Type[] file_types;
                    try
                    {
                        // LoadFile loads the assembly from this exact path. GetTypes throws
                        // ReflectionTypeLoadException if any type cannot be loaded, which lands in
                        // the catch and skips the whole DLL.
                        assembly = Assembly.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll));
                        file_types = assembly.GetTypes();
                    }
                    catch (Exception exception)
                    {
                        // Shows the DLL name and the exception message, then continue moves on so
                        // the remaining DLLs still load.
                        string ErrorMessage = "Error while loading " + dll + "\r\n" + exception.Message + "\r\nQRCT4 will not be able to load targets from " + dll;
                        MessageBox.Show(ErrorMessage, "Error while loading " + dll, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        continue;
                    }
                    // Every type is checked against every interface it implements. A class
                    // implementing both IQDL and IAPQ therefore gets a separate instance for each,
                    // each created through its parameterless constructor by
                    // Activator.CreateInstance.
                    foreach (var file_type in file_types)
                    {
                        foreach (var type in file_type.GetInterfaces())
                        {
                            // The else-if chain matches at most one interface per inner iteration.
                            // When several loaded types implement the same interface, the last one
                            // found overwrites the property.
                            if (type.Equals(typeof(IMSMMDM)))
                            {
                                try
                                {
                                    MSMMDMTarget = (IMSMMDM)Activator.CreateInstance(file_type);
                                    // The target kind is read from the new instance, so a
                                    // TargetType getter that throws is reported in the same
                                    // message box as a constructor failure.
                                    if (!AllTargets.Contains(MSMMDMTarget.TargetType))
                                        AllTargets.Add(MSMMDMTarget.TargetType);
                                }
                                catch (Exception exception)
                                {
                                    // Creation failures are caught per interface. The property
                                    // keeps its earlier value (null or a previous instance), and
                                    // scanning continues with the next interface.
                                    string ErrorMessage = "Error while loading MSM MDM\r\n" + exception.Message + "\r\nQRCT4 will not be able to load MSM MDM Target";
                                    MessageBox.Show(ErrorMessage, "Error while loading MSM MDM", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IQDL)))
                            {
                                try
                                {
                                    QDLTarget = (IQDL)Activator.CreateInstance(file_type);
                                    if (!AllTargets.Contains(QDLTarget.TargetType))
                                        AllTargets.Add(QDLTarget.TargetType);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading QDL\r\n" + exception.Message + "\r\nQRCT4 will not be able to load QDL Target";
                                    MessageBox.Show(ErrorMessage, "Error while loading QDL", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IAPQ)))
                            {
                                try
                                {
                                    APQTarget = (IAPQ)Activator.CreateInstance(file_type);
                                    // Unlike the other targets, APQ adds a fixed enum value
                                    // instead of reading TargetType from the instance.
                                    if (!AllTargets.Contains(ApplicationConstants.QRCTTargetType.APQ))
                                        AllTargets.Add(ApplicationConstants.QRCTTargetType.APQ);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading APQ\r\n" + exception.Message + "\r\nQRCT4 will not be able to load APQ Target";
                                    MessageBox.Show(ErrorMessage, "Error while loading APQ", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IAccessPoint)))
                            {
                                try
                                {
                                    AccessPoint = (IAccessPoint)Activator.CreateInstance(file_type);
                                    if (!AllTargets.Contains(AccessPoint.TargetType))
                                        AllTargets.Add(AccessPoint.TargetType);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading Access Point\r\n" + exception.Message + "\r\nQRCT4 will not be able to load Access Point Target";
                                    MessageBox.Show(ErrorMessage, "Error while loading Access Point", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IUDTBluetooth)))
                            {
                                try
                                {
                                    UDTBluetoothTarget = (IUDTBluetooth)Activator.CreateInstance(file_type);
                                    if (!AllTargets.Contains(UDTBluetoothTarget.TargetType))
                                        AllTargets.Add(UDTBluetoothTarget.TargetType);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading UDT Bluetooth\r\n" + exception.Message + "\r\nQRCT4 will not be able to load UDT Bluetooth Target";
                                    MessageBox.Show(ErrorMessage, "Error while loading UDT Bluetooth", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IUDTWiGig)))
                            {
                                try
                                {
                                    UDTWiGigTarget = (IUDTWiGig)Activator.CreateInstance(file_type);
                                    if (!AllTargets.Contains(UDTWiGigTarget.TargetType))
                                        AllTargets.Add(UDTWiGigTarget.TargetType);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading UDT WiGig\r\n" + exception.Message + "\r\nQRCT4 will not be able to load UDT WiGig Target";
                                    MessageBox.Show(ErrorMessage, "Error while loading UDT WiGig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IMIMO)))
                            {
                                try
                                {
                                    MIMOTarget = (IMIMO)Activator.CreateInstance(file_type);
                                    if (!AllTargets.Contains(MIMOTarget.TargetType))
                                        AllTargets.Add(MIMOTarget.TargetType);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading MIMO\r\n" + exception.Message + "\r\nQRCT4 will not be able to load MIMO";
                                    MessageBox.Show(ErrorMessage, "Error while loading MIMO", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IAsyncLog)))
                            {
                                // The two log interfaces fill their properties but add nothing to
                                // AllTargets.
                                try
                                {
                                    ASYNC_LOG = (IAsyncLog)Activator.CreateInstance(file_type);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading Async Log\r\n" + exception.Message + "\r\nQRCT4 will not be able to load Async Log";
                                    MessageBox.Show(ErrorMessage, "Error while loading Async Log", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else if (type.Equals(typeof(IFTMLog)))
                            {
                                try
                                {
                                    FTM_LOG = (IFTMLog)Activator.CreateInstance(file_type);
                                }
                                catch (Exception exception)
                                {
                                    string ErrorMessage = "Error while loading FTM Log\r\n" + exception.Message + "\r\nQRCT4 will not be able to load FTM Log";
                                    MessageBox.Show(ErrorMessage, "Error while loading FTM Log", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// TargetFactory
    /// </summary>
    public class TargetFactory
    {
        /// <summary>
        /// The private constructor sets both fields together. m_targetFactory only marks that this
        /// construction has happened.
        /// </summary>
        private static TargetFactory m_targetFactory;
        private static TargetController m_targetController;

        /// <summary>
        /// Target
        /// </summary>
        public static TargetController Target
        {
            get
            {
                // The first read creates the factory, which creates the controller and runs all
                // DLL loading. Later reads return the same controller.
                if (m_targetFactory == null)
                {
                    m_targetFactory = new TargetFactory();
                }
                return m_targetController;
            }
        }

        /// <summary>
        /// Target Factory
        /// </summary>
        private TargetFactory()
        {
            // The static controller is assigned from the instance constructor, so it is created
            // exactly when Target first creates the factory.
            m_targetController = new TargetController();
        }

    }
}
