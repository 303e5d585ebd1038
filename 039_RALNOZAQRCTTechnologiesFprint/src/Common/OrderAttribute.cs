/*
 * Marks a property with the position CommandObjectParser sorts it by; lower numbers come first,
 * and a property can carry only one.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    class OrderAttribute : Attribute
    {
        #region public Properties

        public int FieldOrder { get; private set; }

        #endregion

        #region ctor

        public OrderAttribute(int fieldOrder)
        {
            FieldOrder = fieldOrder;
        }

        #endregion
    }


}
