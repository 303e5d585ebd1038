/*
 * Attribute that marks a property, at most once, with an integer FieldOrder that the constructor
 * sets and nothing else can change.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : System.Attribute
    {
        public int FieldOrder
        {
            get;
            private set;
        }

        public OrderAttribute(int value)
        {
            FieldOrder = value;
        }
    }
}
