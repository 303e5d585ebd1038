/*
 * Dispatches add, remove and rename requests on platform tree nodes and flags the current platform
 * as modified when a change affects it. Add and remove requests go to the first registered
 * operation whose NodeType equals the requested type exactly, so a derived type does not fall back
 * to a base-type entry. Remove operations are kept in two lists, one for lookup and one for those
 * whose success marks the platform. Rename is handled here directly, moving the file on disk for
 * file nodes before renaming the node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Add;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Remove;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations
{
    /// <summary>
    /// Class responsible for Adding/Removing/Renaming nodes in the platform tree
    /// </summary>
    public class TreeNodeOperationsService
    {
        /// <summary>
        /// Source of CurrentPlatform, whose FilePath is read at construction and whose IsModified
        /// flag is set by MarkPlatformConfigurationModified.
        /// </summary>
        private readonly PlatformConfigurationAggregate _platformConfiguration;

        /// <summary>
        /// List of Add node operations
        /// </summary>
        private List<IAddNode> _addNodeOperations = new List<IAddNode>();

        /// <summary>
        /// List of Remove node operations
        /// </summary>
        private List<IRemoveNode> _removeNodeOperations = new List<IRemoveNode>();

        /// <summary>
        /// List of Remove node operation that are meant to modify platform structure
        /// </summary>
        private List<IRemoveNode> _platformModifyingRemoveOperations = new List<IRemoveNode>();

        /// <summary>
        /// List of save file operation
        /// </summary>
        private List<ISaveNode> _saveNodeOperations = new List<ISaveNode>();

        /// <summary>
        /// CurrentPlatform must be set before construction, because its FilePath string is copied
        /// into the file add operations here, and they keep that value afterwards.
        /// </summary>
        public TreeNodeOperationsService(PlatformConfigurationAggregate platformConfiguration)
        {
            _platformConfiguration = platformConfiguration;

            // Add operations
            _addNodeOperations.Add(new AddFolderNode());
            _addNodeOperations.Add(new AddNvFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddRFCFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddPlatformGPIOFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddLTETimingFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddMMWAntennaModuleFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddNR5GTimingFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddResourcesAllocationFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddRFCalInputFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddPAParamFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddAPTCharFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddQSEQFileNode(_platformConfiguration.CurrentPlatform.FilePath));
            _addNodeOperations.Add(new AddQSEQTestFileNode(_platformConfiguration.CurrentPlatform.FilePath));

            // Remove operations
            RemoveNodeDefault removeNodeBase = new RemoveNodeDefault();
            _removeNodeOperations.Add(removeNodeBase);
            // The same instance goes into both lists, so RemoveNode can recognise it by reference
            // with Contains.
            _platformModifyingRemoveOperations.Add(removeNodeBase);

            RemoveNVFileNode removeNvFileNode = new RemoveNVFileNode(new NVFileService());
            _removeNodeOperations.Add(removeNvFileNode);
            _platformModifyingRemoveOperations.Add(removeNvFileNode);

            RemoveRFCFileNode removeRFCFileNode = new RemoveRFCFileNode();
            _removeNodeOperations.Add(removeRFCFileNode);
            _platformModifyingRemoveOperations.Add(removeRFCFileNode);

            RemoveNVFileItemNode removeNVFileItemNode = new RemoveNVFileItemNode();
            _removeNodeOperations.Add(removeNVFileItemNode);
        }

        /// <summary>
        /// Add node
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public bool AddNode(Type nodeType, Node parentNode)
        {
            // Find returns the first match in registration order, and the test is exact type
            // equality, so a type with no entry of its own does not match one registered for its
            // base type.
            IAddNode addOperation = _addNodeOperations.Find(_addOperation =>
            {
                return _addOperation.NodeType == nodeType;
            });

            if (addOperation != null)
            {
                bool added = addOperation.AddNode(parentNode);

                if (added)
                {
                    // A cancelled dialog or a failed add returns false and leaves the platform
                    // flag as it was.
                    MarkPlatformConfigurationModified();
                }

                return added;
            }
            else
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage("Could not find add operation");
            }

            return false;
        }
        
        /// <summary>
        /// Remove node
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool RemoveNode(Type nodeType, Node node)
        {
            // Same exact-type lookup as AddNode; RemoveNodeDefault is chosen only when nodeType is
            // exactly Node.
            IRemoveNode removeOperation = _removeNodeOperations.Find(_removeOperation =>
            {
                return _removeOperation.NodeType == nodeType;
            });

            bool removed = removeOperation.RemoveNode(node);

            // Only the three operations registered as platform-modifying set the flag, so a
            // successful NVFileItem removal leaves IsModified as it was.
            if (removed && _platformModifyingRemoveOperations.Contains(removeOperation))
            {
                MarkPlatformConfigurationModified();
            }

            return removed;
        }

        /// <summary>
        /// Rename node
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="node"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public bool RenameNode(Type nodeType, Node node, string newValue)
        {
            try
            {
                // Renaming to the current name returns false without logging or marking anything.
                if (node?.Name == newValue)
                {
                    return false;
                }

                // Check if new name already exists
                bool exists = node.Parent?.Children.Any(_child => _child.Name == newValue) == true;
                // Comparing with true turns the null from a parentless node into false, so a root
                // node skips this check; for other nodes every sibling is checked whatever its
                // type.
                if (exists)
                {
                    throw new InvalidOperationException("Duplicate Name");
                }

                // Both this and the duplicate check throw into the catch below, which logs the
                // message and returns false.
                if (string.IsNullOrWhiteSpace(newValue))
                {
                    throw new InvalidOperationException("Invalid Name");
                }

                // Check if node is file or folder
                FileBase file = node as FileBase;
                // Only FileBase nodes with a non-empty FilePath touch the disk; folders and files
                // without a path just get a new Name.
                if (!string.IsNullOrEmpty(file?.FilePath))
                {
                    // Rename the file
                    string newFilePath = System.IO.Path.Combine(Path.GetDirectoryName(file.FilePath), newValue);
                    // If File.Move throws, for example because the target exists, the catch
                    // returns false before FilePath or Name change, so node and disk stay in step.
                    File.Move(file.FilePath, newFilePath);
                    file.FilePath = newFilePath;
                }

                string prevName = node.Name;
                node.Name = newValue;
                LoggerFactory.Logger.LogMessage($"File/Folder renamed successfully from {prevName} to {newValue}", LogCategory.Info);

                // Renaming a parentless node changes only the node and does not flag the platform
                // as modified.
                if (node.Parent != null)
                {
                    LoggerFactory.Logger.LogMessage("Please save the platform file, else renamed file will be de-referenced", LogCategory.Info);

                    MarkPlatformConfigurationModified();
                }

                return true;
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage($"Rename error : {ex.Message}");
                return false;
            }
        }
   
        /// <summary>
        /// Sets the flag on whichever platform is current at call time; AddNode, RemoveNode and
        /// RenameNode call it after a successful change.
        /// </summary>
        public void MarkPlatformConfigurationModified()
        {
            _platformConfiguration.CurrentPlatform.IsModified = true;
        }
    }
}
