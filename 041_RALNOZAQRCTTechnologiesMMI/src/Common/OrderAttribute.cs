namespace RALNOZA.QRCT.Technologies.MMI.Common
{
    using System;

    /// <summary>
    /// Attribute to specify order of properties
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        /// <summary>
        /// Gets order
        /// </summary>
        public int FieldOrder { get; private set; }

        /// <summary>
        /// Initializes a new instance of the OrderAttribute class.
        /// </summary>
        public OrderAttribute(int fieldOrder)
        {
            // The value is used only as a sort key; values need not be unique or contiguous, and
            // negative values sort alongside unordered properties.
            this.FieldOrder = fieldOrder;
        }
    }
}
