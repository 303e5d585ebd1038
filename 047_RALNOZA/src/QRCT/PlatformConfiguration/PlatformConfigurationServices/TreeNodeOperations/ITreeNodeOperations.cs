using System;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations
{
    /// <summary>
    /// Adds a child node of NodeType under a parent node.
    /// </summary>
    public interface IAddNode
    {
        Type NodeType { get; }

        bool AddNode(Node parentNode);
    }

    /// <summary>
    /// Removes a node of NodeType from its tree.
    /// </summary>
    public interface IRemoveNode
    {
        Type NodeType { get; }

        bool RemoveNode(Node node);
    }

    /// <summary>
    /// Saves a node (TreeNodeOperationsService keeps a list of these; none is registered).
    /// </summary>
    public interface ISaveNode
    {
    }
}
