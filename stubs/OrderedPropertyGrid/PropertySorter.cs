// Stand-in for the OrderedPropertyGrid library (PropertySorter, PropertyOrderAttribute): a type
// converter that lists an object's properties in the order their PropertyOrder attributes give.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OrderedPropertyGrid
{
    /// <summary>The place of a property in the property grid; properties without one come last, by name.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(int order) { Order = order; }
        public int Order { get; private set; }
    }

    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
            List<KeyValuePair<int, string>> order = new List<KeyValuePair<int, string>>();
            foreach (PropertyDescriptor property in properties)
            {
                PropertyOrderAttribute attribute = (PropertyOrderAttribute)property.Attributes[typeof(PropertyOrderAttribute)];
                order.Add(new KeyValuePair<int, string>(attribute != null ? attribute.Order : int.MaxValue, property.Name));
            }
            order.Sort((a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : string.CompareOrdinal(a.Value, b.Value));
            List<string> names = order.ConvertAll(p => p.Value);
            return properties.Sort(names.ToArray());
        }
    }
}
