/*
 * Holds two lists of Discriminator items, saved as repeated Discriminator and Filter XML elements.
 * Each item is kept linked to this object and flagged by the list it sits in. The constructor
 * subscribes both lists to the base parent-child handler and to a handler that sets isFilter on
 * added items and raises a change notice for the list. The Add methods create a numbered item,
 * append it so those handlers run, and then pick it.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.FormatDescriptorDataStructures;
using System.Collections.Specialized;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
        [System.SerializableAttribute()]
        public class DiscriminatorElement : BindableObject
        {
            private ObservableCollection<Discriminator> discriminator1;
            private ObservableCollection<Discriminator> filter;

            [XmlElement("Discriminator", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public ObservableCollection<Discriminator> Discriminator1
            {
                get { return discriminator1; }
                set
                {
                    if (discriminator1 == value)
                        return;

                    discriminator1 = value;
                    OnPropertyChanged("Discriminator1");
                }
            }

            [XmlElement("Filter", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public ObservableCollection<Discriminator> Filter
            {
                get { return filter; }
                set
                {
                    if (filter == value)
                        return;

                    filter = value;
                    OnPropertyChanged("Filter");
                }
            }

            public DiscriminatorElement()
            {
                discriminator1 = new ObservableCollection<Discriminator>();
                filter = new ObservableCollection<Discriminator>();
                Discriminator1.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
                Discriminator1.CollectionChanged += Discriminator1_CollectionChanged;
                Filter.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
                Filter.CollectionChanged += Filter_CollectionChanged;
            }

            /// <summary>
            /// Only Add actions set the flag, here to false; removed or moved items keep their
            /// flag. Any change, not only an add, raises the property notice.
            /// </summary>
            void Discriminator1_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (Discriminator d in e.NewItems)
                        d.isFilter = false;
                }
                OnPropertyChanged("Discriminator1");
            }
            void Filter_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (Discriminator d in e.NewItems)
                        d.isFilter = true;
                }
                OnPropertyChanged("Filter");
            }

            public override void EstablishParentChildRelationship()
            {
                base.EstablishParentChildRelationship();
            }

            public virtual void AddNewFilter()
            {
                Discriminator newF = new Discriminator();
                // The id is the count before the add plus one, so with two filters the new one is
                // NewFilter3. Nothing here checks it against existing ids.
                newF.id = "NewFilter" + (Filter.Count() + 1).ToString();
                Filter.Add(newF);
                // Picked only after Add, once the collection handlers have already linked and
                // flagged the item.
                newF.IsPicked = true;
            }

            public virtual void AddNewDiscriminator()
            {
                Discriminator newD = new Discriminator();
                newD.id = "NewDiscriminator" + (Discriminator1.Count() + 1).ToString();
                Discriminator1.Add(newD);
                newD.IsPicked = true;
            }
        }
    }
