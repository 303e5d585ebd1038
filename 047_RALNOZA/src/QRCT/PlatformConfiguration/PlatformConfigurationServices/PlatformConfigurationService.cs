/*
 * Keeps track of the one configuration document open in the editor, stored as the aggregate's
 * CurrentPlatform, and handles creating, opening, saving and closing it. Every opener runs the
 * same sequence: PromptToSave, CloseCurrentOpenedFile (which publishes
 * PlatformConfiguration_FileClosed), building a new Platform through the factory or data layer,
 * raising OnOpenPlatform, and, for path-based files, adding the tree root to the recent files. The
 * single-file openers then fire the root view model's NodeDoubleClick command. Saving goes through
 * the data layer for the platform itself and through NVFileService for NV files, which a recursive
 * tree walk finds. The constructor subscribes the service to the central message bus, so
 * application-exit and open-file messages run these same methods.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.WPF.Controls.CustomControls;
using System.IO;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.PlatformGPIOFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.LTETimingFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.MMWAntennaFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NR5GTimingFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.ResourcesAllocationFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.RFCalInputFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.PAParamFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.APTCharFileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.QSEQFileNode;
using Platform = RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform.Platform;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices
{
    /// <summary>
    /// Receives bus messages through its four ISubscriber implementations. All public operations
    /// read and replace the shared CurrentPlatform on the aggregate instead of holding a document
    /// of their own.
    /// </summary>
    public class PlatformConfigurationService : ISubscriber<QRCT_ApplicationExit>, ISubscriber<PlatformConfiguration_OpenPFCFile>, ISubscriber<PlatformConfiguration_OpenNVFile>, ISubscriber<PlatformConfiguration_OpenRFCFile>
    {
        /// <summary>
        /// Builds Platform objects for each file kind: new platforms, NV files from disk or from a
        /// mobile device, and the single-file XML types.
        /// </summary>
        private readonly PlatformFactory _platformFactory;
        /// <summary>
        /// Shared state holder: owns CurrentPlatform and the recent-files list that every method
        /// here reads or replaces.
        /// </summary>
        private readonly PlatformConfigurationAggregate _platformConfigurationAggregate;
        /// <summary>
        /// Opens and saves platform configuration files and saves the recent-files list on
        /// application exit.
        /// </summary>
        private readonly DataLayer _dataLayer;
        /// <summary>
        /// Supplies the engine instances that CreateNvFile and the launch-time file-type detection
        /// use.
        /// </summary>
        private readonly RFConfigController _rfConfigController;
        /// <summary>
        /// Saves NVFile nodes during SaveAll and PromptToSave.
        /// </summary>
        private readonly NVFileService _nvFileService;
        /// <summary>
        /// Writes the status and error lines that each operation reports, including the messages
        /// from caught exceptions.
        /// </summary>
        private readonly PlatformConfigurationLogger _platformConfigurationLogger;
        /// <summary>
        /// Used both to subscribe this service and to publish PlatformConfiguration_FileClosed
        /// whenever the open document is dropped.
        /// </summary>
        private readonly IMessageBus _centralMessageBus;

        /// <summary>
        /// Backing field for NodeVMFactory. It stays null until the property is first read.
        /// </summary>
        private NodeVMFactory nodeVMFactory;

        /// <summary>
        /// Lazily creates one factory on first access, passing this service, the shared aggregate
        /// and a new TreeNodeOperationsService. Later reads return that same instance, so view
        /// models from every opener come from one factory.
        /// </summary>
        public NodeVMFactory NodeVMFactory
        {
            get
            {
                if (this.nodeVMFactory == null)
                    this.nodeVMFactory = new NodeVMFactory(this, _platformConfigurationAggregate, new TreeNodeOperationsService(_platformConfigurationAggregate));
                return this.nodeVMFactory;
            }
        }

        /// <summary>
        /// Receives every collaborator from outside and creates none of them, except the view-model
        /// factory, which is built later on demand.
        /// </summary>
        public PlatformConfigurationService(PlatformFactory platformFactory,
            PlatformConfigurationAggregate platformConfigurationAggregate,
            DataLayer dataLayer,
            RFConfigController rfConfigController,
            NVFileService nvFileService,
            IMessageBus centralMessageBus,
            PlatformConfigurationLogger platformConfigurationLogger)
        {
            this._platformFactory = platformFactory;
            this._platformConfigurationAggregate = platformConfigurationAggregate;
            this._dataLayer = dataLayer;
            this._rfConfigController = rfConfigController;
            this._nvFileService = nvFileService;
            this._platformConfigurationLogger = platformConfigurationLogger;
            this._centralMessageBus = centralMessageBus;
            // Subscription comes last, after every field is assigned, so a message delivered at
            // once finds the logger, data layer and aggregate ready for the OnMessage handlers.
            this._centralMessageBus.SubscribeMessages(this);
        }

        #region Public Methods

        /// <summary>
        /// Each event is raised after CurrentPlatform has been replaced or saved, so handlers read
        /// the new state. A handler that throws is caught by the calling method's catch and is
        /// logged as that operation's failure.
        /// </summary>
        public event EventHandler OnNewPlatform;
        public event EventHandler OnOpenPlatform;
        public event EventHandler OnSavePlatform;
        public event EventHandler OnClosePlatform;

        /// <summary>
        /// The save prompt runs before the name and folder checks, so the user may be asked to save
        /// even when the call then stops on an invalid argument. Only the empty string is rejected
        /// here. A null argument passes the check and makes Path.Combine throw inside the try,
        /// which is logged as "Could not create platform".
        /// </summary>
        public void CreatePlatform(string Name, string Folder)
        {
            PromptToSave();

            if (Name == string.Empty)
            {
                this._platformConfigurationLogger.LogMessage("Invalid Platform name");
                return;
            }

            if (Folder == string.Empty)
            {
                this._platformConfigurationLogger.LogMessage("Invalid Platform path");
                return;
            }

            try
            {
                // Clears the open document directly instead of through CloseCurrentOpenedFile. It
                // still publishes FileClosed, but it writes no "Closed File" log line.
                if (_platformConfigurationAggregate.CurrentPlatform != null)
                {
                    _platformConfigurationAggregate.CurrentPlatform = null;
                    this._centralMessageBus.PublishMessage(new PlatformConfiguration_FileClosed());
                }

                // Name is joined as the last path segment, for example folder "cfg" and name
                // "Board1" give "cfg\Board1" on Windows. No extension is added here, unlike
                // CreateNvFile.
                string path = Path.Combine(Folder, Name);
                // Unlike the openers, a created platform is not added to the recent files.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatform(path);
                if (OnNewPlatform != null)
                {
                    OnNewPlatform(this, new EventArgs());
                }

                this._platformConfigurationLogger.LogMessage(string.Format("Created new platform:{0}", path));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogMessage(string.Format("Could not create platform \n {0}", ex.Message));
            }
        }

        /// <summary>
        /// Runs the same sequence as CreatePlatform: prompt, validate the arguments, drop the
        /// current document, then build a new one. Failures are logged through LogErrorMessage
        /// instead of LogMessage.
        /// </summary>
        public void CreateNvFile(string nvFileName, string nvFilePath)
        {
            PromptToSave();

            if (nvFileName == string.Empty)
            {
                this._platformConfigurationLogger.LogMessage("Invalid NV File Name");
                return;
            }

            if (nvFilePath == string.Empty)
            {
                this._platformConfigurationLogger.LogMessage("Invalid Path");
                return;
            }

            try
            {
                if (_platformConfigurationAggregate.CurrentPlatform != null)
                {
                    _platformConfigurationAggregate.CurrentPlatform = null;
                    this._centralMessageBus.PublishMessage(new PlatformConfiguration_FileClosed());
                }

                var nvEngineInstance = _rfConfigController.GetEngineInstance<INVEngine>();
                // ".xml" is always appended to the name, for example "nv1" in folder "out" gives
                // "out\nv1.xml". A name that already ends in ".xml" therefore becomes
                // "nv1.xml.xml".
                string path = Path.Combine(nvFilePath, nvFileName + ".xml");
                // The NV engine writes the file before the platform is built from the same path,
                // so the factory call gets the path that was just saved.
                nvEngineInstance.SaveAs(path);
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformNvFile(path);
                if (OnNewPlatform != null)
                {
                    OnNewPlatform(this, new EventArgs());
                }

                this._platformConfigurationLogger.LogMessage(string.Format("Created new NV File {0}", path));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Could not create NV File: {0}", ex.Message));
            }
        }

        /// <summary>
        /// The only opener that returns a result: true after the platform is loaded and recorded,
        /// false if any step threw. The OnMessage handler for PFC files ignores that value.
        /// </summary>
        public bool OpenPlatform(string path)
        {
            PromptToSave();

            try
            {
                // Closing happens inside the try and before loading. If the data layer then
                // throws, CurrentPlatform stays null and the earlier document is not restored.
                CloseCurrentOpenedFile();
                _platformConfigurationAggregate.CurrentPlatform = _dataLayer.OpenPlatform(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                // The recent-files entry is the tree root node, not the path string. It is added
                // after OnOpenPlatform, so if a handler throws, nothing is recorded and the method
                // returns false while the new platform stays current.
                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);
                _platformConfigurationLogger.LogMessage(string.Format("Opened Platform Configuration file: {0}", Path.GetFileName(path)));

                return true;
            }
            catch (Exception ex)
            {
                // Every exception is reported as a parse failure, whether it came from loading,
                // from an event handler or from the recent-files update.
                this._platformConfigurationLogger.LogErrorMessage((string.Format("Could not parse the platform file: {0}", ex.Message)));
                return false;
            }
        }

        /// <summary>
        /// Has the same flow as OpenPlatform but returns nothing, so callers cannot tell success
        /// from failure except through the log.
        /// </summary>
        public void OpenNVFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // NV files are loaded by the factory, not the data layer, and no view model is
                // opened for the root afterwards.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformNvFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }


                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);
                this._platformConfigurationLogger.LogMessage(string.Format("Opened NV file: {0}", Path.GetFileName(path)));

            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening NV file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Takes no path: the factory obtains the NV data itself. With no file path, nothing is
        /// added to the recent files.
        /// </summary>
        public void OpenNVFileFromMobile()
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // If this throws, the earlier document has already been closed and CurrentPlatform
                // stays null.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformMobileNvFile();
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                this._platformConfigurationLogger.LogMessage(string.Format("Opened NV from mobile"));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening NV from mobile: \n{0}", ex.Message));
            }
        }

        /// <summary>
        /// Same sequence as OpenNVFileFromMobile, but built by the factory's legacy method. The
        /// success and error log text is identical, so the log does not show which variant ran.
        /// </summary>
        public void OpenNVFileFromMobile_Legacy()
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // Only the factory call differs from OpenNVFileFromMobile. Nothing is added to the
                // recent files.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformMobileNvFile_Legacy();
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                this._platformConfigurationLogger.LogMessage(string.Format("Opened NV from mobile"));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening NV from mobile: \n{0}", ex.Message));
            }
        }

        /// <summary>
        /// The QPST variant of the mobile openers. Its log lines name Qpst, which tells it apart
        /// from the other two.
        /// </summary>
        public void OpenNVFileFromMobileQpst()
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // As in the other mobile openers, there is no recent-files entry and no view-model
                // initialisation.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformMobileNvFileQpst();
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                this._platformConfigurationLogger.LogMessage(string.Format("Opened NV from mobile via Qpst"));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening NV from mobile via Qpst: \n{0}", ex.Message));
            }
        }

        /// <summary>
        /// Like the other openers, this calls PromptToSave first, so the user is asked about any
        /// unsaved changes in the current file before it is replaced.
        /// </summary>
        public void OpenSelectedNVFromMobile(List<Object> selectedNvs)
        {
            // The selection list is not checked here. What happens with a null or empty list is
            // left to the factory.
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // The caller's list is handed to the factory as is, typed only as Object items. As
                // with the other mobile openers, nothing goes into the recent files.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformMobileNvFile_SelectedNv(selectedNvs);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                this._platformConfigurationLogger.LogMessage(string.Format("Opened NV from mobile"));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening NV from mobile: \n{0}", ex.Message));
            }
        }

        /// <summary>
        /// Template for the single-file openers that follow: after the usual close, load, event and
        /// recent-files steps, the root's view model is created and its NodeDoubleClick command
        /// runs with a null parameter.
        /// </summary>
        public void OpenRFCFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // The factory decides how the RFC file is read. This method only installs the
                // result and records it.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformRfcFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                // Recorded before the view model step, so a failure inside NodeDoubleClick still
                // leaves the file in the recent files, although the catch logs an error.
                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the RFC file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as RFCFileNodeVM)?.NodeDoubleClick.Execute(null);

                // Logs only the file name from Path.GetFileName, not the full path.
                _platformConfigurationLogger.LogMessage(string.Format("Opened RFC file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening RFC file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow as OpenRFCFile, using the factory's GPIO builder and PlatformGPIOFileNodeVM.
        /// </summary>
        public void OpenPlatformGPIOFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // If the root's view model is not a PlatformGPIOFileNodeVM, the "as" cast gives
                // null, the "?." skips the command, and the file opens without that step.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformPlatformGPIOFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the PlatformGPIO file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as PlatformGPIOFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened Platform GPIO file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening Platform GPIO file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow as OpenRFCFile for LTE timing files, paired with LTETimingFileNodeVM.
        /// </summary>
        public void OpenLTETimingFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // A load failure here leaves no document open, because the previous one was
                // already closed.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformLTETimingFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the LTE Timing file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as LTETimingFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened LTE Timing file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening LTE Timing file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for mmW antenna module files, paired with MMWAntennaFileNodeVM.
        /// </summary>
        public void OpenMMWAntennaModuleFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // The factory method name says "ModuleFile" while the view model type says
                // "FileNodeVM". Both refer to this one file kind.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformMMWAntennaModuleFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the mmW Antenna Module file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as MMWAntennaFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened mmW Antenna Module file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening mmW Antenna Module file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for NR5G timing files, paired with NR5GTimingFileNodeVM.
        /// </summary>
        public void OpenNR5GTimingFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // Built by GetPlatformNR5GTimingFile. The root view model is then opened as in the
                // other single-file openers.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformNR5GTimingFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the NR5G Timing File during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as NR5GTimingFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened NR5G Timing File: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening NR5G Timing File: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for resources allocation files, paired with ResourcesAllocationFileNodeVM.
        /// </summary>
        public void OpenResourcesAllocationFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // This is the last file kind that OpenRFCFileOnApplicationLaunch can pick.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformResourcesAllocationFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the Resources Allocation file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as ResourcesAllocationFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened Resources Allocation File: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening Resources Allocation File: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for RF calibration input files, paired with RFCalInputFileNodeVM. The
        /// launch-time detection does not reach this opener.
        /// </summary>
        public void OpenRFCalInputFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // The log text for this opener says "RF Cal Input", which differs from the
                // existing comment below.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformRFCalInputFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the RFC Cal Input XML file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as RFCalInputFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened RF Cal Input file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening RF Cal Input file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for PAParam files, paired with PAParamFileNodeVM. The launch-time detection
        /// does not reach it.
        /// </summary>
        public void OpenPAParamFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // Built by GetPlatformPAParamFile. On failure, the caught message includes only
                // the file name, not the folder.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformPAParamFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the PAParam XML file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as PAParamFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened PAParam file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening PAParam file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for APTChar files, paired with APTCharFileNodeVM. The launch-time detection
        /// does not reach it.
        /// </summary>
        public void OpenAPTCharFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // Built by GetPlatformAPTCharFile. Everything after this line matches the other
                // single-file openers.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformAPTCharFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the APTChar XML file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as APTCharFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened APTChar file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening APTChar file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for QSEQ configuration files, paired with QSEQFileNodeVM.
        /// </summary>
        public void OpenQSEQConfigFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // The config and test variants share the QSEQFileNode namespace but use different
                // factory methods and view model types.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformQSEQConfigFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the QSEQ XML file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as QSEQFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened QSEQ Config file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening QSEQ Config file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Same flow for QSEQ test files, paired with QSEQTestFileNodeVM instead of QSEQFileNodeVM.
        /// </summary>
        public void OpenQSEQTestFile(string path)
        {
            PromptToSave();

            try
            {
                CloseCurrentOpenedFile();
                // Built by GetPlatformQSEQTestFile. The existing comment below refers to the QSEQ
                // file in general.
                _platformConfigurationAggregate.CurrentPlatform = _platformFactory.GetPlatformQSEQTestFile(path);
                if (OnOpenPlatform != null)
                {
                    OnOpenPlatform(this, new EventArgs());
                }

                _platformConfigurationAggregate.AddToRecentFiles(_platformConfigurationAggregate.CurrentPlatform.Tree.Root);

                // Open the QSEQ XML file during init
                (NodeVMFactory.GetViewModel(_platformConfigurationAggregate.CurrentPlatform.Tree.Root, null) as QSEQTestFileNodeVM)?.NodeDoubleClick.Execute(null);

                _platformConfigurationLogger.LogMessage(string.Format("Opened QSEQ Test file: {0}", Path.GetFileName(path)));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in opening QSEQ Test file: {0} \n {1}", Path.GetFileName(path), ex.Message));
            }
        }

        /// <summary>
        /// Picks an opener by asking engines in a fixed order whether they support the path. The
        /// first engine that answers true wins, and later engines are not asked. Only these six
        /// file kinds are detected. PAParam, APTChar, RF cal input and QSEQ files fall through to
        /// the "not a valid RFC file" error.
        /// </summary>
        private void OpenRFCFileOnApplicationLaunch(string path)
        {
            string errStr = string.Empty;
            // Each IsFileSupported call overwrites errStr through its out parameter. After the
            // chain, errStr holds whatever the last engine asked wrote there.
            if (_rfConfigController.GetEngineInstance<IRFCEngine>().IsFileSupported(path, out errStr))
            {
                OpenRFCFile(path);
            }
            else if (_rfConfigController.GetEngineInstance<IPlatformGPIOEngine>().IsFileSupported(path, out errStr))
            {
                OpenPlatformGPIOFile(path);
            }
            else if (_rfConfigController.GetEngineInstance<IPlaftorm_LTE_Timing>().IsFileSupported(path, out errStr))
            {
                OpenLTETimingFile(path);
            }
            else if (_rfConfigController.GetEngineInstance<ImmW_Antenna_Module>().IsFileSupported(path, out errStr))
            {
                OpenMMWAntennaModuleFile(path);
            }
            else if (_rfConfigController.GetEngineInstance<IPlaftorm_NR5G_Timing>().IsFileSupported(path, out errStr))
            {
                OpenNR5GTimingFile(path);
            }
            else
            if (_rfConfigController.GetEngineInstance<IResources_Allocation>().IsFileSupported(path, out errStr))
            {
                // Reached only after the five earlier engines all declined, so this engine's
                // answer decides between opening and the error below.
                OpenResourcesAllocationFile(path);
            }
            else
            {
                // Uses the global LoggerFactory logger with an Error category, not the injected
                // platform logger that the openers use.
                LoggerFactory.Logger.LogMessage("The file you are trying to open is not a valid RFC file", LogCategory.Error);
            }

            // Runs after success as well: if the engine that accepted the file, or the last one
            // that declined, left a non-empty message, it is logged as an error as well.
            if (!string.IsNullOrEmpty(errStr))
                LoggerFactory.Logger.LogMessage(errStr, LogCategory.Error);
        }

        /// <summary>
        /// Expects a current platform. With none, reading FilePath throws and the catch logs a save
        /// error. Unlike CanSavePlatform, it does not check that the root is a PFCNode.
        /// </summary>
        public void SavePlatform()
        {
            try
            {
                // The target folder is created when missing, so saving to a path created by
                // CreatePlatform in a new folder does not fail on the directory.
                if (!Directory.Exists(Path.GetDirectoryName(_platformConfigurationAggregate.CurrentPlatform.FilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_platformConfigurationAggregate.CurrentPlatform.FilePath));
                }

                _dataLayer.SavePlatform(_platformConfigurationAggregate.CurrentPlatform);
                if (OnSavePlatform != null)
                {
                    OnSavePlatform(this, new EventArgs());
                }

                // The modified flag is cleared only after the data layer write and the
                // OnSavePlatform handlers finish without throwing. A failure leaves IsModified
                // true, so the next prompt asks again.
                _platformConfigurationAggregate.CurrentPlatform.IsModified = false;
                this._platformConfigurationLogger.LogMessage(string.Format("Platform Configuration file saved"));
            }
            catch (Exception ex)
            {
                this._platformConfigurationLogger.LogErrorMessage(string.Format("Error in saving Platform Configuration file: {0}", ex.Message));
            }
        }

        /// <summary>
        /// True only when a platform is open, its root is a PFCNode, and IsModified is set. For
        /// example, an open RFC file, whose root is not a PFCNode, always gives false.
        /// </summary>
        public bool CanSavePlatform()
        {
            if (_platformConfigurationAggregate.CurrentPlatform != null)
            {
                // The two negated checks are OR'ed, so failing either one disables saving.
                if (!(_platformConfigurationAggregate.CurrentPlatform.Tree.Root is PFCNode) || !_platformConfigurationAggregate.CurrentPlatform.IsModified)
                    return false;
                else
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Expects a current platform. SavePlatform catches its own errors, but
        /// GetListOfUnsavedFiles below dereferences the platform outside any try.
        /// </summary>
        public void SaveAll()
        {
            //Save all applicable files given in the node tree
            SavePlatform();
            // The list is gathered after SavePlatform has run. Only NVFile entries are saved, and
            // other modified FileBase entries in the list are skipped.
            foreach (var item in GetListOfUnsavedFiles(_platformConfigurationAggregate.CurrentPlatform))
            {
                if (item is NVFile)
                {
                    NVFile nvFile = item as NVFile;
                    _nvFileService.Save(nvFile);
                }
            }
        }

        /// <summary>
        /// Requires all three conditions together: a PFCNode root, at least one unsaved file in the
        /// tree, and the platform's own IsModified flag. A PFC with modified NV files but
        /// IsModified false gives false.
        /// </summary>
        public bool CanSaveAll()
        {
            if (_platformConfigurationAggregate.CurrentPlatform == null)
                return false;
            if (!(_platformConfigurationAggregate.CurrentPlatform.Tree.Root is PFCNode)
                    || GetListOfUnsavedFiles(_platformConfigurationAggregate.CurrentPlatform).Count == 0
                    || !_platformConfigurationAggregate.CurrentPlatform.IsModified)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Prompts before closing so changes can still be saved while the document exists.
        /// </summary>
        public void Close()
        {
            PromptToSave();

            // Publishes FileClosed only if something was open, but OnClosePlatform is raised below
            // either way, even when nothing was open.
            CloseCurrentOpenedFile();
            if (OnClosePlatform != null)
            {
                OnClosePlatform(this, new EventArgs());
            }
        }

        /// <summary>
        /// Asks the user at most once per call. When the PFC prompt is shown, its answer also
        /// decides whether the modified NV files are saved. The NV prompt appears only when the PFC
        /// prompt was not shown and the list contains an NVFile. Choosing No saves nothing.
        /// </summary>
        private void PromptToSave()
        {
            QMessageBoxResult promptToSaveResult = QMessageBoxResult.None;

            //If there is a data physically modified and needs saving, then limit the messages to not more than 2
            if (_platformConfigurationAggregate.CurrentPlatform != null)
            {
                // The platform prompt only applies to PFC-rooted documents. A modified single-file
                // document such as an RFC file never gets this dialog.
                if (_platformConfigurationAggregate.CurrentPlatform.IsModified 
                    && _platformConfigurationAggregate.CurrentPlatform.Tree.Root is PFCNode)
                {
                    promptToSaveResult = QMessageBox.Show("Do you want to save the files modified ?", "Unsaved changes", QMessageBoxButton.YesNo, QMessageBoxImage.None);
                    if (promptToSaveResult == QMessageBoxResult.Yes)
                    {
                        SavePlatform();
                    }
                }

                // Collected after a possible SavePlatform, using each file's own IsFileModified
                // flag rather than the platform's IsModified.
                var unSavedFiles = GetListOfUnsavedFiles(_platformConfigurationAggregate.CurrentPlatform);
                if (unSavedFiles.Count != 0)
                {
                    // None here means the PFC dialog was not shown, because a shown YesNo dialog
                    // sets Yes or No.
                    if (promptToSaveResult == QMessageBoxResult.None)
                    {
                        if (unSavedFiles.Any(c => c is NVFile))
                            promptToSaveResult = QMessageBox.Show("Do you want to save the files modified ?", "Unsaved changes", QMessageBoxButton.YesNo, QMessageBoxImage.None);
                    }

                    // Yes can come from either dialog. Only NVFile entries are saved, and other
                    // unsaved FileBase kinds stay modified.
                    if (promptToSaveResult == QMessageBoxResult.Yes)
                    {
                        foreach (var item in unSavedFiles)
                        {
                            if (item is NVFile)
                            {
                                NVFile nvFile = item as NVFile;
                                _nvFileService.Save(nvFile);
                            }
                        }
                    }
                }
            }
        }

        #endregion Public methods

        #region private methods

        /// <summary>
        /// Does nothing when no document is open, so openers can call it unconditionally.
        /// </summary>
        private void CloseCurrentOpenedFile()
        {
            if (_platformConfigurationAggregate.CurrentPlatform != null)
            {
                // The local reference keeps the closed platform so its root file name can still be
                // logged after the aggregate has been cleared.
                Platform platform = _platformConfigurationAggregate.CurrentPlatform;
                // Cleared before the log line and the publish, so FileClosed subscribers already
                // see no current platform.
                _platformConfigurationAggregate.CurrentPlatform = null;

                _platformConfigurationLogger.LogMessage(string.Format("Closed File: {0}", Path.GetFileName(platform.Tree.Root.FilePath)));
                // Sent on every real close, including the implicit close done by each opener
                // before loading a new file.
                _centralMessageBus.PublishMessage<PlatformConfiguration_FileClosed>(new PlatformConfiguration_FileClosed());
            }
        }

        /// <summary>
        /// The platform must be non-null. It starts from the tree root and returns the modified
        /// files in depth-first order.
        /// </summary>
        private List<FileBase> GetListOfUnsavedFiles(Platform platform)
        {
            List<FileBase> listOfUnsavedFiles = new List<FileBase>();
            AddUnsavedFiles(platform.Tree.Root, ref listOfUnsavedFiles);

            return listOfUnsavedFiles;
        }

        /// <summary>
        /// Depth-first walk. A modified FileBase node adds itself. The walk goes below a FileBase
        /// node only if it is a PFCNode, and non-file nodes always pass through to their children.
        /// </summary>
        private void AddUnsavedFiles(Node node, ref List<FileBase> listOfUnsavedFiles)
        {
            // Example: a PFC root with an NV file child whose IsFileModified is true adds the NV
            // file if modified, the PFC root if modified, and then stops at the NV file's subtree.
            if (node is FileBase)

            {
                FileBase file = node as FileBase;
                if (file.IsFileModified)
                {
                    listOfUnsavedFiles.Add(file);
                }

                // Files inside another file's subtree are never visited, so only files reachable
                // through PFC nodes and non-file nodes are found.
                if (!(node is PFCNode))
                {
                    return;
                }
            }

            // Recursion depth follows tree depth, and every child list is read directly from the
            // node.
            foreach (var child in node.Children)
            {
                AddUnsavedFiles(child, ref listOfUnsavedFiles);
            }
        }

        #endregion private methods

        #region "ISubscriber<QRCT_ApplicationExit> methods"

        /// <summary>
        /// Prompts before writing the recent-files list, so the user can save open changes while
        /// the application shuts down. The open document is not closed here.
        /// </summary>
        public void OnMessage(QRCT_ApplicationExit message)
        {
            this.PromptToSave();
            // Writes the aggregate's current list, which holds the root nodes recorded by the
            // successful openers.
            this._dataLayer.SaveRecentFiles(_platformConfigurationAggregate.RecentFiles);
        }

        #endregion "ISubscriber<QRCT_ApplicationExit> methods"

        /// <summary>
        /// Routes a bus request to OpenPlatform and ignores its boolean result. Failures are only
        /// logged.
        /// </summary>
        public void OnMessage(PlatformConfiguration_OpenPFCFile message)
        {
            OpenPlatform(message.FilePath);
        }

        /// <summary>
        /// Routes a bus request for an NV file by path through the normal NV opener, with the same
        /// prompt and close steps.
        /// </summary>
        public void OnMessage(PlatformConfiguration_OpenNVFile message)
        {
            OpenNVFile(message.FilePath);
        }

        /// <summary>
        /// Routes RFC requests through the engine-based detection, so the path may end up opened as
        /// any of the six detected file kinds, not only as an RFC file.
        /// </summary>
        public void OnMessage(PlatformConfiguration_OpenRFCFile message)
        {
            OpenRFCFileOnApplicationLaunch(message.FilePath);
        }
    }
}
