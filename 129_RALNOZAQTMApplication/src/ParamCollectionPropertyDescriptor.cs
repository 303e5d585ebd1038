namespace RALNOZA.QTMApplication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Derived from <seealso cref="PropertyDescriptor"/> class to populate the ParameterCollection inforamtion into the PropertyGrid
    /// </summary>
    public class ParamCollectionPropertyDescriptor : PropertyDescriptor
    {
        private ParameterCollection collection;

        // index of the entry in Array
        private int index = -1;

        // Constants for Value, UL & LL messages
        private const string P_VALUE = "Value ";
        private const string P_UL = "UL ";
        private const string P_LL = "LL ";

        /// <summary>
        /// The property name "#" plus the index keeps each entry distinct in the grid.
        /// </summary>
        public ParamCollectionPropertyDescriptor(ParameterCollection coll, int idx) : base("#" + idx.ToString(), null)
        {
            this.collection = coll;
            this.index = idx;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(null);
            }
        }      

        public override bool CanResetValue(object component)
        {
            return true;
        }

        /// <summary>
        /// Override the ComponentType property.
        /// </summary>
        public override Type ComponentType
        {
            get { return this.collection.GetType(); }
        }

        /// <summary>
        /// Gets the display name of the selected parameter
        /// </summary>
        public override string DisplayName
        {
            get 
            {
                ParameterCls param = this.collection[index];
                // GetParameter must return null when no parent matches, otherwise the loop below
                // never ends. A parent chain that cycles would also loop forever.
                ParameterCls parent = this.collection.GetParameter(param.ParentName);

                string name = param.Name;

                while (parent!=null)
                {
                    // Each ancestor is prepended, so a parameter C under B under A shows as
                    // "A->B->C".
                    name = parent.Name + "->" + name;
                    parent = this.collection.GetParameter(parent.ParentName);
                }

                return name;
            }
        }

        /// <summary>
        /// Gets the Description with respective parameter Id.
        /// </summary>
        public override string Description
        {
            get
            {
                ParameterCls param = this.collection[index];
                StringBuilder sb = new StringBuilder();
                sb.Append(param.Name);
                sb.Append(" ");
                // The element count is only listed for arrays, i.e. more than one element.
                if (param.NoOfElements >1)
                {
                    sb.Append("#Elts " + param.NoOfElements + " ");
                }
                // Uses the same "Value ", "UL " and "LL " prefixes that SetValue looks for, so
                // this text has the layout the parser expects.
                sb.Append(P_VALUE + param.Value + " ");
                sb.Append(P_UL + param.UpperLimit + " ");
                sb.Append(P_LL + param.LowerLimit + " ");
                sb.Append("Unit " + param.Unit + " ");
                sb.Append("Type " + param.Type + " ");
                sb.Append("DataType " + param.DataType + " ");
                
                return sb.ToString();
            }
        }

        public int ParentID { get; set; }
        /// <summary>
        /// Getter for the parameter
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            return this.collection[index];
        }

        /// <summary>
        /// Returns true if read only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the name of the property
        /// </summary>
        public override string Name
        {
            get { return "#" + this.index.ToString(); }
        }

        /// <summary>
        /// Gets the parameter type
        /// </summary>
        public override Type PropertyType
        {
            get { return this.collection[index].GetType(); }
        }

        /// <summary>
        /// Reset is allowed but has no effect.
        /// </summary>
        public override void ResetValue(object component)
        {            
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
       
       /// <summary>
       /// Setter method for the value property
       /// </summary>
        public override void SetValue(object component, object value)
        {
            // Set the Signal Value (as a string for now)
            try
            {
                ParameterCls param = this.collection[index];

                string sValue, sUpLimit, sLowLimit;
                string sTemp = (string)value;
                // Expects input such as "Value 5 UL 10 LL 0". The leading prefix is dropped by its
                // length without checking it, so the text must start with "Value ".
                sTemp = sTemp.Remove(0, P_VALUE.Length);
                int pos = sTemp.IndexOf(P_UL);
                // If "UL " is missing, IndexOf gives -1 and Substring throws, which the catch
                // below reports.
                string sTrim = sTemp.Substring(0, pos);
                sTemp = sTemp.Remove(0, pos);
                sValue = sTrim.Trim();

                sTemp = sTemp.Remove(0, P_UL.Length);
                // The search for "LL " starts after the UL marker, so an "LL " inside the value
                // part is not found here.
                pos = sTemp.IndexOf(P_LL);
                sTrim = sTemp.Substring(0, pos);
                sTemp = sTemp.Remove(0, pos);
                sUpLimit = sTrim.Trim();

                sTemp = sTemp.Remove(0, P_LL.Length);
                // Everything after "LL " becomes the lower limit, including any extra text.
                sLowLimit = sTemp.Trim();

                // The fields are only assigned after all parsing succeeds, so a parse error leaves
                // the parameter unchanged.
                param.Value = sValue;
                param.LowerLimit = sLowLimit;
                param.UpperLimit = sUpLimit;
            }
            catch (Exception ex)
            { AppMessageDialog.Show(" Error in values " + ex.Message, DialogResult.OK, MessageDialogType.Exception); }
        }
    }
}
