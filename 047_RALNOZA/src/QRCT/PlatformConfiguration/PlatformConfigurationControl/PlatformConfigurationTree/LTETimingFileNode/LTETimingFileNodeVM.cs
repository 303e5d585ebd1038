/*
 * Tree view-model for an LTE timing file node. It ties a domain LTETimingFile to the platform
 * configuration tree and enables the node only when the LTE timing engine is available. On
 * double-click it asks that engine for an editing control for the file and publishes the control
 * on the central message bus for another part of the application to show. The constructor stores
 * its collaborators before calling Initialize, so the icon and enabled state are set once the
 * object is built.
 */
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.RFCItem;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.ImageLibrary.Icons;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.LTETimingFileNode
{
	public class LTETimingFileNodeVM : FileNodeVM
	{
		#region Members

		/// <summary>
		/// Domain file this node stands for: its FilePath is passed to the engine, and the object
		/// itself travels in the launch message.
		/// </summary>
		private readonly LTETimingFile _lteTimingFile;

		private readonly IMessageBus _centralMessageBus;
		private readonly IPlatformConfigurationLogger _platformConfigurationLogger;
		private readonly RFConfigController _rfConfigController;

		#endregion

		#region Constructor

		public LTETimingFileNodeVM(LTETimingFile lteTimingFile, BaseNodeVM parent,
		                           TreeNodeOperationsService treeNodeOperationsService,
		                           NodeVMFactory nodeVMFactory, IMessageBus centralMessageBus,
		                           IPlatformConfigurationLogger platformConfigurationLogger,
                                   RFConfigController rfConfigController)
			: base(lteTimingFile, parent, treeNodeOperationsService, nodeVMFactory)
		{
			_lteTimingFile = lteTimingFile;

			_centralMessageBus = centralMessageBus;
			_platformConfigurationLogger = platformConfigurationLogger;
			_rfConfigController = rfConfigController;

			Initialize();
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// A broken file reference makes this do nothing. Otherwise the engine is queried twice,
		/// once for availability and once for its instance. The published message carries both the
		/// control container and the file, so a receiver knows which file the control belongs to.
		/// </summary>
		protected override void OnNodeDoubleClicked()
		{
			if (!_lteTimingFile.IsFileReferenceBroken)
			{
				if (_rfConfigController.IsEngineAvailable<IPlaftorm_LTE_Timing>())
				{
					LTETimingFileControlContainer ltetimingFileCntrContainer = new LTETimingFileControlContainer(_lteTimingFile)
						{
							LTETimingFileControl = _rfConfigController.GetEngineInstance<IPlaftorm_LTE_Timing>().GetControlForFile(_lteTimingFile.FilePath)
						};
					QRCT_LaunchRFConfigControl lteTimingLaunchControlMessage = new QRCT_LaunchRFConfigControl(ltetimingFileCntrContainer, _lteTimingFile);
					_centralMessageBus.PublishMessage(lteTimingLaunchControlMessage);
				}
				else
				{
					// A missing engine is only reported through the logger, and nothing is
					// published.
					_platformConfigurationLogger.LogErrorMessage("LTETiming Engine not present. Cannot launch LTETiming File");
				}
			}
		}
		#endregion

		#region Private Methods

		private void Initialize()
		{
			NodeQImagePath = new LTETiming { Height = 24, Width = 24, Margin = new Thickness(-2) };
			// Availability here is read from the controller exposed by RFConfigFactory, not from
			// the _rfConfigController passed to the constructor.
			IsEnabled = RFConfigFactory.RFConfigController.IsEngineAvailable<IPlaftorm_LTE_Timing>();
        }
		#endregion
	}
}
