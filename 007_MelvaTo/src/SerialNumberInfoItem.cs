namespace MelvaTo
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a serial number information item
    /// </summary>
    public class SerialNumberInfoItem : IEquatable<SerialNumberInfoItem>
    {
        #region DataMembers

        private string uut_sn;
        private string workstation;
        private string visitNum;
        private Type serialInfoValueTypes;

        #endregion

        #region PublicProperties

        /// <summary>
        /// Gets or sets the UUT_SN.
        /// </summary>
        /// <value>The UUT_SN.</value>
        public string UUT_SN
        {
            get { return this.uut_sn; }
            set { this.uut_sn = value; }
        }

        /// <summary>
        /// Gets or sets the workstation.
        /// </summary>
        /// <value>The workstation.</value>
        public string Workstation
        {
            get { return this.workstation; }
            set { this.workstation = value; }
        }

        /// <summary>
        /// Gets or sets the visit number.
        /// </summary>
        /// <value>The visit number.</value>
        public string VisitNum
        {
            get { return this.visitNum; }
            set { this.visitNum = value; }
        }

        /// <summary>
        /// Gets or sets the type of the serial info value.
        /// </summary>
        /// <value>The type of the serial info value.</value>
        public Type SerialInfoValueType
        {
            get { return serialInfoValueTypes; }
            set { serialInfoValueTypes = value; }
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // This string is also the hash source for SerialInfoComparer, so the three fields must
            // stay in it to match Equals.
            return UUT_SN + '_' + Workstation + '_' + VisitNum;
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(SerialNumberInfoItem other)
        {
            // Uses ordinal string equality on the three key fields only; SerialInfoValueType is
            // ignored, so items differing only in type are equal.
            return (other != null && other.UUT_SN == this.UUT_SN && other.Workstation == this.Workstation
                && other.VisitNum == this.VisitNum);
        }

        #endregion

        #region InteranalClasses

        /// <summary>
        /// Class is used to compare both the the instances of <see cref="SerialNumberInfoItem"/>
        /// </summary>
        public class SerialInfoComparer : IEqualityComparer<SerialNumberInfoItem>
        {
            /// <summary>
            /// Equalses the specified values.
            /// </summary>
            /// <param name="x">The x.</param>
            /// <param name="y">The y.</param>
            /// <returns></returns>
            public bool Equals(SerialNumberInfoItem x, SerialNumberInfoItem y)
            {
                // Unlike the IEquatable Equals, this has no null check, so a null x or y throws.
                return x.UUT_SN == y.UUT_SN &&
                    x.Workstation == y.Workstation &&
                    x.VisitNum == y.VisitNum;
            }

            /// <summary>
            /// Gets the hash code for the given object
            /// </summary>
            /// <param name="obj">The obj.</param>
            /// <returns>returns the hashcode</returns>
            public int GetHashCode(SerialNumberInfoItem obj)
            {
                // Equal items always produce equal strings here, keeping hashes consistent with
                // Equals. A null UUT_SN, Workstation or VisitNum joins as empty text and does not
                // throw.
                return obj.ToString().GetHashCode();
            }
        }

        #endregion


    }
}
