/*
 * Forms a tree of nodes. Each node has a fresh Guid, its parent's Guid and an observable list of
 * children mirrored by a list of child Guids. AddChild and RemoveChild keep both lists in step.
 * Any change to the child list is re-raised as OnChildrenCollectionChanged with this node as
 * sender.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes
{
    public abstract class Node
    {
        public event EventHandler<NotifyCollectionChangedEventArgs> OnChildrenCollectionChanged;

        /// <summary>
        /// ParentId is captured here and is not updated if Parent is reassigned later. A null
        /// parent gives Guid.Empty.
        /// </summary>
        public Node(Node Parent)
        {
            this.Parent = Parent;
            Id = Guid.NewGuid();
            ParentId = Parent == null ? Guid.Empty : Parent.Id;
            children.CollectionChanged += new NotifyCollectionChangedEventHandler(Children_CollectionChanged);
        }

        /// <summary>
        /// Children added through AddChild also appear in childrenIds; changing this collection
        /// directly bypasses that.
        /// </summary>
        protected ObservableCollection<Node> children = new ObservableCollection<Node>();
        protected ObservableCollection<Guid> childrenIds = new ObservableCollection<Guid>();

        public Guid Id { get; protected set; }

        public Guid ParentId { get; protected set; }

        public ReadOnlyCollection<Guid> ChildrenIds
        {
            get
            {
                // Wraps the live list rather than copying it, so the view follows later changes.
                return new ReadOnlyCollection<Guid>(childrenIds);
            }
        }

        public String Name { get; set; }

        public bool IsEditable { get; set; }

        public Node Parent { get; set; }

        public ReadOnlyObservableCollection<Node> Children
        {
            get
            {
                return new ReadOnlyObservableCollection<Node>(children);
            }
        }

        /// <summary>
        /// Does not set node.Parent. Duplicates are accepted, and Remove drops only the first
        /// match.
        /// </summary>
        public virtual void AddChild(Node node)
        {
            children.Add(node);
            childrenIds.Add(node.Id);
        }

        public virtual void RemoveChild(Node node)
        {
            children.Remove(node);
            childrenIds.Remove(node.Id);
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (OnChildrenCollectionChanged != null)
                OnChildrenCollectionChanged(this, e);
        }
    }

    public class DefaultNode : Node
    {
        public DefaultNode(Node Parent) : base(Parent)
        {
        }
    }

    public class Folder : Node
    {
        public Folder(Node Parent) : base(Parent)
        {

        }
    }

    public class DummyNode : Node
    {
        public DummyNode(Node Parent)
            : base(Parent)
        {
            Name = "Dummy";
        }

    }
}
