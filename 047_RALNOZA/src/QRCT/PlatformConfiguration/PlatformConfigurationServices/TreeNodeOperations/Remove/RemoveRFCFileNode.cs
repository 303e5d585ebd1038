/*
 * Removes an RFCFile node from its parent, prompting with Yes, No and Cancel when the file has
 * unsaved changes. Only Cancel stops the removal; Yes and No both go on to detach the node.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Remove
{
    public class RemoveRFCFileNode : IRemoveNode
    {
        public Type NodeType
        {
            get { return typeof(RFCFile); }
        }

        public bool RemoveNode(Node node)
        {
            RFCFile rfcFile = node as RFCFile;
            if (rfcFile.IsFileModified)
            {
                MessageBoxResult result = MessageBox.Show($"Do you want to save RFC file {rfcFile.FilePath} before removing ?",
                    "Save RFC file ?", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }

            // Returns true even when the node has no parent and nothing was removed, whereas the
            // NV file removal returns false in that case.
            Node parentNode = rfcFile.Parent;
            if (parentNode != null)
            {
                parentNode.RemoveChild(rfcFile);
            }

            return true;
        }
    }
}
