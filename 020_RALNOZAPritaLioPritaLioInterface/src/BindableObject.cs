using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Specialized;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Any class should derive from this class to support BindableObjectList.
    /// BindableObjectList automatically establishes a paren-child relationship for implemented classes.
    /// Implemented class must override EstablishParentChildRelationship()
    /// to establish additional relationship if needed
    /// See ScriptExecInfo class
    /// </summary>
    [Serializable()]
    public class BindableObject : INotifyPropertyChanged, IObjectChanged
    {
        /// <summary>
        /// Subscribers such as bound views are left out of binary serialization.
        /// </summary>
        [NonSerialized()]
        private PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free add: the swap is retried until no other thread has changed the field
                // between the read and the CompareExchange.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                // Same retry loop as add, so concurrent add and remove calls cannot drop each
                // other's changes.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {

            // Names that are not public properties of the runtime type are ignored and do not mark
            // the object changed. propertyName must not be null.
            if (VerifyProperty(propertyName))
            {
                // Runs before the handlers, so listeners already see HasObjectChanged as true, and
                // with or without a PropertyChanged subscriber, so an object no view is bound to
                // still marks itself and its parents dirty.
                this.Changed(propertyName);
                PropertyChangedEventHandler handler = this.propertyChanged;
                if (handler != null)
                {
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                    handler(this, e);
                }
            }
        }

        private bool VerifyProperty(string propertyName)
        {
            bool ret = false;
            Type type = this.GetType();

            PropertyInfo pi = type.GetProperty(propertyName);
            if (pi == null)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// When a childed is changed.
        /// </summary>
        /// <param name="changedFieldName"></param>
        public virtual void Changed(string changedFieldName)
        {
            // The dirty flag travels up through Parent to the root. The parent chain must not
            // loop, or this recursion never ends.
            this.HasObjectChanged = true;
            
            //Call the delegate methods.
            if (ObjectChanged != null)
            {               
                ObjectChanged(changedFieldName);
            }

            //Notify my parent when my dirty flag is changed.
            if (this.Parent != null)
            {
                this.Parent.Changed(changedFieldName);
            }
        }

        /// <summary>
        /// Set parent-child relationship when child is added to parent collection
        /// </summary>
        /// <param name="collection"></param>
        public virtual void EstablishParentChildRelationOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; Replace, Move and Reset leave Children and Parent
            // as they were.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Every new item must implement IObjectChanged, or the cast throws
                // InvalidCastException.
                foreach (IObjectChanged obj in  e.NewItems)
                {
                    this.SetParentAndChildRelation(obj, this);
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (IObjectChanged obj in e.OldItems)
                {
                    // The removed child keeps its Parent, so its later changes still reach this
                    // object.
                    this.Children.Remove(obj);
                }
            }
        }

        /// <summary>
        /// Establishes parent-child relation
        /// When implementing this function sets the parent of child object. e.g.
        /// childObject.Parent = this
        /// </summary>
        public virtual void EstablishParentChildRelationship()
        {
            //Implement in the derived classes if needed
        }

        /// <summary>
        /// To obtain the parent instance.
        /// </summary>
        [XmlIgnore]
        public IObjectChanged Parent { get; set; }

        private bool hasObjectChanged;

        [XmlIgnore]
        public bool HasObjectChanged
        {
            get { return this.hasObjectChanged; }
            set
            {
                // Returning early avoids a repeat notification while the object is already dirty.
                if (this.hasObjectChanged == value)
                {
                    return;
                }

                this.hasObjectChanged = value;
                if (this.propertyChanged != null)
                {
                    // Raised directly rather than through OnPropertyChanged, so setting this flag
                    // never calls Changed and recurses.
                    this.propertyChanged(this, new PropertyChangedEventArgs("HasObjectChanged"));
                }
            }
        }

        /// <summary>
        /// Parent-Child relationship for BindableObject
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="parent"></param>
        protected void SetParentAndChildRelation(IObjectChanged obj, IObjectChanged parent)
        {
            obj.Parent = parent;
            // There is no duplicate check; adding the same child twice lists it twice.
            parent.Children.Add(obj);
            // Called after Parent is set, so the child can build its own relationships knowing its
            // parent.
            obj.EstablishParentChildRelationship();
        }

        /// <summary>
        /// Reset change after its view model is saved.
        /// </summary>
        public void ResetChange()
        {
            // Clear its own change.
            HasObjectChanged = false;

            // Clr all children's change.
            if (Children != null)
            {
                // Resetting only walks down the tree; the parent's flag is left as it is.
                foreach (IObjectChanged child in Children)
                {
                    child.ResetChange();
                }
            }
        }

        private List<IObjectChanged> children = new List<IObjectChanged>();
        /// <summary>
        /// This contains the immediate children of this object
        /// If this object is a ViewModel then Children contains all currently aded models
        /// If this object is a LayerConfigurationSet then Children contains list of all layers.
        /// </summary>
        [XmlIgnore]
        public List<IObjectChanged> Children
        {
            get
            {
                return this.children;
            }
            set
            {
                this.children = value;
            }
        }

        /// <summary>
        /// field: applies NonSerialized to the event's backing field, which the attribute cannot
        /// target otherwise.
        /// </summary>
        [field: NonSerialized]
        public event Action<string> ObjectChanged;
    }
}
