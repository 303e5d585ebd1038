using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.WiGig.Common
{
    // THis is a generic attribute class that could be extended
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        // Container to record order value
        public int FieldOrder { get; private set; }

        /// <summary>
        /// FieldOrder can only be set here. Lower values sort first, and negative values mix in
        /// with unmarked properties at -1.
        /// </summary>
        public OrderAttribute(int fieldOrder)
        {
            FieldOrder = fieldOrder;
        }

    }

}
