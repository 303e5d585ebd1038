/*
 * Provides a base class for data objects that keeps a modified flag and passes change notices up a
 * chain of parents. OnPropertyChanged checks that the name is a real property, then Changed sets
 * HasObjectChanged, raises ObjectChanged and calls Parent.Changed, and only after that is
 * PropertyChanged raised. The collection handler links added items as children of this object.
 * ResetChange clears the flag down the child tree. Event add and remove use compare-and-swap
 * loops, so subscribing from several threads at once does not drop handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [Serializable]
    [KnownType(typeof(Axis))]
    [KnownType(typeof(OuputGraphDisplayProperties))]
    [DataContract]
    public class BindableObject : INotifyPropertyChanged, IObjectChanged
    {
        /// <summary>
        /// The handler fields are left out of serialization, so a deserialized object starts with
        /// no subscribers.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var handler2 = propertyChanged;
                PropertyChangedEventHandler handler3;
                // Combine against a snapshot and publish only if the field still holds that
                // snapshot; otherwise retry with the value another thread stored.
                do
                {
                    handler3 = handler2;
                    var addHandler = (PropertyChangedEventHandler)Delegate.Combine(handler3, value);
                    handler2 = System.Threading.Interlocked.CompareExchange(ref propertyChanged, addHandler, handler3);
                } while (handler2 != handler3);
            }
            remove
            {
                var handler2 = propertyChanged;
                PropertyChangedEventHandler handler3;
                // Same retry loop as add; once the last handler is removed, Delegate.Remove
                // returns null and the field is null again.
                do
                {
                    handler3 = handler2;
                    var removeHandler = (PropertyChangedEventHandler)Delegate.Remove(handler3, value);
                    handler2 = System.Threading.Interlocked.CompareExchange(ref propertyChanged, removeHandler, handler3);
                } while (handler2 != handler3);
            }

        }

        /// <summary>
        /// Raises a PropertyChanged event (per <see cref="INotifyPropertyChanged" />).
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (VerifyProperty(propertyName))
            {
                // The modified flag and the parent chain are updated with or without a
                // PropertyChanged subscriber.
                Changed(propertyName);
                var handler = propertyChanged;
                if (null != handler)
                {
                    var e = new PropertyChangedEventArgs(propertyName);
                    handler(this, e);
                }
            }
        }

        /// <summary>
        /// Returns true only when the runtime type, including derived types, has a public property
        /// with this name. An unmatched name, such as a misspelling, suppresses both Changed and
        /// PropertyChanged. A null name throws from GetProperty.
        /// </summary>
        private bool VerifyProperty(string propertyName)
        {
            bool isValid = false;
            Type objType = this.GetType();
            var foo = objType.GetProperty(propertyName);
            if (foo == null)
            {
                isValid = false;
            }
            else
            {
                isValid = true;
            }
            return isValid;
        }





        /// <summary>
        /// For a chain leaf → middle → root, Changed("X") marks all three as modified and raises
        /// ObjectChanged with "X" at each level, starting with the leaf.
        /// </summary>
        public virtual void Changed(string changedFieldName)
        {
            HasObjectChanged = true;
            if (objectChanged != null)
            {
                objectChanged(changedFieldName);
            }

            if (Parent != null)
            {
                Parent.Changed(changedFieldName);
            }
        }




        /// <summary>
        /// Meant as a CollectionChanged handler. Add gives each new item this object as Parent.
        /// Remove only drops the item from Children and leaves its Parent as it was. Replace, Move
        /// and Reset are ignored. An item that does not implement IObjectChanged throws
        /// InvalidCastException.
        /// </summary>
        public virtual void EstablishParentChildRelationOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (IObjectChanged o in ((e.NewItems)))
                {
                    SetParentAndChildRelation(o, this);
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {

                foreach (IObjectChanged o in ((e.OldItems)))
                {
                    Children.Remove(o);
                }

            }


        }


        /// <summary>
        /// Empty hook; SetParentAndChildRelation calls it on each newly attached child so derived
        /// types can link their own nested items.
        /// </summary>
        public virtual void EstablishParentChildRelationship()
        {



        }
        [XmlIgnore]
        public IObjectChanged Parent
        {
            get;
            set;
        }


        [XmlIgnore]
        public bool HasObjectChanged
        {
            get
            {
                return hasObjectChanged;
            }
            set
            {
                // PropertyChanged is raised only on an actual transition and goes straight to the
                // handler field, skipping VerifyProperty and Changed, so parents are not marked
                // again.
                if (hasObjectChanged != value)
                {
                    hasObjectChanged = value;                   
                        if (propertyChanged != null)
                        {
                            propertyChanged(this, new PropertyChangedEventArgs("HasObjectChanged"));
                        }                    
                }            
            }
        }

        private bool hasObjectChanged = false;

        /// <summary>
        /// Parent is set before the child's EstablishParentChildRelationship runs, so nested setup
        /// can already see it. Duplicates are not checked: adding the same item twice lists it
        /// twice in Children.
        /// </summary>
        protected void SetParentAndChildRelation(IObjectChanged obj, IObjectChanged parent)
        {
            obj.Parent = parent;
            parent.Children.Add(obj);
            obj.EstablishParentChildRelationship();
        }


        /// <summary>
        /// Clears this object and every descendant reached through Children, but leaves the flags
        /// of parents unchanged. A null Children list is skipped.
        /// </summary>
        public void ResetChange()
        {
            HasObjectChanged = false;
            if (Children != null)
            {
                foreach (IObjectChanged o in Children)
                {
                    o.ResetChange();
                }
            }
        }

        /// <summary>
        /// The setter accepts null. ResetChange tolerates that, but linking a child to this object
        /// then throws on Children.Add.
        /// </summary>
        [XmlIgnore]
        public List<IObjectChanged> Children
        { get { return children; } set { children = value; } }
        private List<IObjectChanged> children = new List<IObjectChanged>();

        [NonSerialized]
        private Action<string> objectChanged;
        public event Action<string> ObjectChanged
        {
            add
            {
                var handler2 = objectChanged;
                Action<string> handler3;
                do
                {
                    handler3 = handler2;
                    var addHandler = (Action<string>)(Delegate.Combine(handler3, value));
                    handler2 = System.Threading.Interlocked.CompareExchange(ref objectChanged, addHandler, handler3);
                } while (handler2 != handler3);
            }
            remove
            {
                var handler2 = objectChanged;
                Action<string> handler3;
                do
                {
                    handler3 = handler2;
                    var removeHandler = (Action<string>)(Delegate.Remove(handler3, value));
                    handler2 = System.Threading.Interlocked.CompareExchange(ref objectChanged, removeHandler, handler3);
                } while (handler2 != handler3);
            }

        }


        public BindableObject()
        {

        }


        /// <summary>
        /// Reads nothing from the argument. The result is unmodified, has no parent and has a fresh
        /// child list. Setting the flag to false raises nothing here, since it is already false.
        /// </summary>
        public BindableObject(BindableObject bindableObject)
        {
            
            HasObjectChanged = false;
            Parent = null;
            children = new List<IObjectChanged>();
        }









    }
}
