/*
 * Abstract chart descriptor that adds a list of display-property entries to the group base and
 * sends selection-type changes upward. The constructor creates the list and subscribes two
 * handlers to it. The base's parent-child linking handler is subscribed first. The second raises a
 * change notice for OGDisplayProperties, so any add, remove or replace inside the list is reported
 * as a change of the property itself. Changed hands the five view-state names to the parent
 * instead of to the base.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    [SerializableAttribute]
    public abstract class ChartOutputGroupDescriptor : GroupSetDescriptor
    {
        public ChartOutputGroupDescriptor()
        {
            ogDisplayProperties = new ObservableCollection<OuputGraphDisplayProperties>();
            
            ((INotifyCollectionChanged)OGDisplayProperties).CollectionChanged += EstablishParentChildRelationOnCollectionChanged;

            ((INotifyCollectionChanged)OGDisplayProperties).CollectionChanged += OGDisplayProperties_CollectionChanged;
        }


        private ObservableCollection<OuputGraphDisplayProperties> ogDisplayProperties;
        [XmlElement("OGDisplayProperties", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<OuputGraphDisplayProperties> OGDisplayProperties
        {

            get { return this.ogDisplayProperties; }
            set
            {
                if (this.ogDisplayProperties == value)
                {
                    return;
                }
                this.ogDisplayProperties = value;
                this.OnPropertyChanged("OGDisplayProperties");
            }
        }
        void OGDisplayProperties_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("OGDisplayProperties");
        }

        public override void Changed(string changedFieldName)
        {
            // These five names skip base.Changed entirely; when Parent is null they are not passed
            // on anywhere.
            if (changedFieldName == "IsChecked" || changedFieldName == "IsForPPTChecked"
                || changedFieldName == "IsExpanded" || changedFieldName == "IsSelected"
                 || changedFieldName == "IsPicked")
            {
                if (Parent != null)
                {
                    Parent.Changed(changedFieldName);
                }
            }

            else
            {
                base.Changed(changedFieldName);
            }
        }

    }
}
