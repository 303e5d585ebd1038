/*
 * Removes an NVFile node from its parent, first asking the user whether to save it if it has
 * unsaved changes. Saving goes through the NVFileService given at construction. A failed save or a
 * Cancel answer stops the removal and returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Remove
{
    public class RemoveNVFileNode : IRemoveNode
    {
        private readonly NVFileService _nvFileService;

        public RemoveNVFileNode(NVFileService nvFileService)
        {
            _nvFileService = nvFileService;
        }

        public Type NodeType
        {
            get { return typeof(NVFile); }
        }

        public bool RemoveNode(Node node)
        {
            NVFile nvFile = node as NVFile;
            // Stays false when the node has no parent, so a detached NVFile reports failure.
            bool success = false;

            if (nvFile.IsFileModified)
            {
                MessageBoxResult result = MessageBox.Show($"Do you want to save NV file {nvFile.FilePath} before removing ?", 
                    "Save NV file ?", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);

                // Yes saves first and continues only if the save succeeds; No skips both branches
                // below and removes without saving.
                if (result == MessageBoxResult.Yes)
                {
                    // First save NV file
                    if (!_nvFileService.Save(nvFile))
                    {
                        return false;
                    }
                }

                // Cancel further operations if cancelled is selected
                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }

            // Unmodified files skip the prompt and come straight here.
            Node parentNode = nvFile.Parent;
            if (parentNode != null)
            {
                parentNode.RemoveChild(nvFile);
                success = true;
            }
           
            return success;
        }
    }
}
