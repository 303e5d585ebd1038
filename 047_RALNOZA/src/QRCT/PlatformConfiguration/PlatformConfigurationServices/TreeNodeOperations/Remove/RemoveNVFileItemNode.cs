/*
 * Removes an NVFileItem node by handing it to a newly created NVFileService, whose RemoveNvItem
 * result becomes the return value.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Remove
{
    public class RemoveNVFileItemNode : IRemoveNode
    {
        public Type NodeType
        {
            get { return typeof(NVFileItem); }
        }

        public bool RemoveNode(Node node)
        {
            // The as-cast gives null for a node of another type, and that null is passed on
            // unchanged to RemoveNvItem.
            NVFileItem nvFileItem = node as NVFileItem;
            NVFileService nvFileService = new NVFileService();

            return nvFileService.RemoveNvItem(nvFileItem);
        }
    }
}
