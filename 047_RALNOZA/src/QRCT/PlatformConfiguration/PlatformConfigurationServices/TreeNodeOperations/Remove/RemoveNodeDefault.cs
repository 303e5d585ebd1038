/*
 * Fallback remove operation registered for the exact type Node; it detaches the node from its
 * parent and returns true whenever RemoveChild returns without throwing.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.Logs;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Remove
{
    public class RemoveNodeDefault : IRemoveNode
    {
        public Type NodeType
        {
            get { return typeof(Node); }
        }

        public bool RemoveNode(Node node)
        {
            node.Parent.RemoveChild(node);
            return true;
        }
    }
}
