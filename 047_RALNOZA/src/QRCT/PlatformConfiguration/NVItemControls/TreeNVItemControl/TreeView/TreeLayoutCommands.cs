/*
 * Event hub that lets tree-view code ask listeners to show a data member, show an index member or
 * refresh the index tree for a given NVItemMember. Each method raises its event only when a
 * handler is attached and wraps the member in a matching args object. With no subscribers, a call
 * does nothing.
 */
using System;

using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView
{
    public class TreeLayoutCommands
    {
        public TreeLayoutCommands()
        {
        }

        public event EventHandler<ShowIndexMemberEventArgs> OnShowIndexMember;
        public event EventHandler<ShowDataMemberEventArgs> OnShowDataMember;
        public event EventHandler<RefreshIndexTreeEventArgs> OnRefreshIndexTree;

        public void ShowDataMember(NVItemMember dataMember)
        {
            if (OnShowDataMember != null)
            {
                OnShowDataMember(this, new ShowDataMemberEventArgs(dataMember));
            }
        }

        public void ShowIndexMember(NVItemMember indexMember)
        {
            if (OnShowIndexMember != null)
            {
                OnShowIndexMember(this, new ShowIndexMemberEventArgs(indexMember));
            }
        }

        public void RefreshIndexTree(NVItemMember selectedNode)
        {
            if (OnRefreshIndexTree != null)
            {
                // The selected node is passed through unchanged, null included.
                OnRefreshIndexTree(this, new RefreshIndexTreeEventArgs(selectedNode));
            }
        }
    }

    /// <summary>
    /// Args are set once in the constructor, and their private setters keep them read-only for
    /// handlers.
    /// </summary>
    public class ShowIndexMemberEventArgs
    {
        public NVItemMember IndexMember
        {
            get;
            private set;
        }

        public ShowIndexMemberEventArgs(NVItemMember indexMember)
        {
            IndexMember = indexMember;
        }
    }

    public class ShowDataMemberEventArgs
    {
        public NVItemMember DataMember
        {
            get;
            private set;
        }

        public ShowDataMemberEventArgs(NVItemMember dataMember)
        {
            DataMember = dataMember;
        }
    }

    public class RefreshIndexTreeEventArgs
    {
        public NVItemMember SelectedNode
        {
            get;
            private set;
        }

        public RefreshIndexTreeEventArgs(NVItemMember SelectedNode)
        {
            this.SelectedNode = SelectedNode;
        }
    }
}
