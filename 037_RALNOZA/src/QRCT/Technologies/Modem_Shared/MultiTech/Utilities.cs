/*
 * Builds property payloads for RF commands by reflecting over UI-bound property objects, one per
 * carrier, and also offers a few WPF widget helpers. The non-null public properties of each
 * carrier object are sorted by a row or order attribute and passed to GetPropertyValue, which
 * yields values only for RRAProperties instances. The accepted ones are collected as PropertySet
 * entries, whose type field comes from an attribute. PrepareRFVerifyCommandByteArray gathers the
 * selected carriers into one list and marshals it into a flat byte array, while the other Prepare
 * methods keep one list per carrier. AppendPropertyTypeValue builds a similar buffer of type-value
 * records directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech
{
    public static class Utilities
    {
        /// <summary>
        /// These names mark RRA properties that GetRRAPropertyValue never turns into value entries.
        /// SELECT_CARRIER_PROP_NAME also decides whether a whole carrier is skipped in
        /// ParsePropertiesPerCarrier.
        /// </summary>
        const string RFM_DEVICE = "RfmDevice";
        const string SIGNAL_PATH = "SignalPath";
        const string ANTENNA_PATH = "AntennaPath";
        const string ANTENNA_NUM = "AntennaNumber";
        const string PLL_ID = "PLLID";
        const string RFMCONTEXT_PROPERTIES = "RFMContextProperties";
        const string RFMCONTEXT = "RFMContext";
        const string SELECT_CARRIER_PROP_NAME = "SelectCarrier";

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the button's layout space. Example: with MaxColumnCount
        /// 4, MinColumnCount 1 and four columns, Add is hidden and Remove is shown.
        /// </summary>
        public static void ToggleAddRemoveButton(Grid GridControl, ButtonBase AddButton, ButtonBase RemoveButton, int MaxColumnCount,int MinColumnCount)
        {
            int currentColumnCount = GridControl.ColumnDefinitions.Count;
            AddButton.Visibility = currentColumnCount < MaxColumnCount ? Visibility.Visible : Visibility.Hidden;
            RemoveButton.Visibility = currentColumnCount > MinColumnCount? Visibility.Visible : Visibility.Hidden;
        }

        public static byte[] AppendPropertyTypeValue(byte[] originalOne, int type, long value)
        {
            // Each record is 12 bytes: a 4-byte int type followed by an 8-byte long value, in
            // BitConverter's machine byte order. A null input starts a new 12-byte buffer.
            // Example: a 24-byte input holding two records gives 36 bytes, with the new type at
            // offset 24 and the value at offset 28.
            byte[] ret = new byte[originalOne == null ? 12 : originalOne.Length + 12];

            // Existing records are copied unchanged to the front of a new array, so the input
            // array is not modified.
            if (originalOne != null)
                Buffer.BlockCopy(originalOne, 0, ret, 0, originalOne.Length);

            // Now append the new data at the end.
            Buffer.BlockCopy(BitConverter.GetBytes(type), 0, ret, ret.Length - 12, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, ret, ret.Length - 8, 8);

            return ret;
        }

        public static void PrepareUiValueList<RfTstCmdPropClassType>(List<List<PropertySet>> propertySetLists, List<RfTstCmdPropClassType> propertiesPerCarrier, ref int numPropertiesOut)
        {
            int numProperties = 0;

            try
            {
                foreach (RfTstCmdPropClassType classType in propertiesPerCarrier)
                {
                    //Get the number of properties
                    List<PropertySet> propertySetList = new List<PropertySet>();

                    // Each carrier gets its own list, added to propertySetLists in carrier order.
                    // numProperties is overwritten on each pass, so it ends up holding only the
                    // last carrier's count.
                    numProperties = ParseUiValuesPerCarrier<RfTstCmdPropClassType>(classType, propertySetList);

                    propertySetLists.Add(propertySetList);
                }
                // If propertiesPerCarrier is empty, numPropertiesOut is set to 0.
                numPropertiesOut = numProperties;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static int ParseUiValuesPerCarrier<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int validProperties = 0;

            // A PropertySet is filled and added for each accepted property. GetPropertyValue
            // writes PropValue by reference.
            PropertySet propertySet = new PropertySet();

            try
            {
                //Get properties and property values based on the control in Radio Configure Tab
                //The properties are ordered by XamlRow position
                List<PropertyInfo> propertyInfoList = (from property in typeof (PropClassType).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    from value in new object[] {property.GetValue(properties, null)}
                    from XamlRow in
                        new object[] {Attribute.GetCustomAttribute(property, typeof (Constants.RadioConfigure.XamlRowAttribute), true)}
                    where value != null
                    orderby XamlRow != null ? (int)((Constants.RadioConfigure.XamlRowAttribute) XamlRow).Row : -1
                    select property).ToList();

                // The query has already dropped properties with null values, and those without a
                // XamlRow attribute sort first with key -1. Each remaining property is kept only
                // if GetPropertyValue accepts it.
                foreach (PropertyInfo propertyInfo in propertyInfoList)
                {
                    //Get the property value
                    if (!GetPropertyValue(propertyInfo, properties, ref propertySet.PropValue))
                        continue;

                    //Get the property type
                    Attribute[] attributes = Attribute.GetCustomAttributes(propertyInfo);
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is Constants.RadioConfigure.XamlRowAttribute)
                        {
                            Constants.RadioConfigure.XamlRowAttribute XamlRowAttribute = (Constants.RadioConfigure.XamlRowAttribute) attribute;

                            // The property's XamlRow row number is stored as PropType.
                            propertySet.PropType =  Convert.ToUInt32(XamlRowAttribute.Row);
                        }
                    }

                    propertySetList.Add(propertySet);
                }

                // The returned count includes any entries that were already in the list before
                // this call.
                validProperties = propertySetList.Count;
            }
            catch (Exception ex)
            {
                // The message is shown to the user and the exception is then rethrown, so callers
                // still receive it.
                MessageBox.Show(ex.Message.ToString());
                throw;
            }

            return validProperties;
        }

        public static byte[] PrepareRFVerifyCommandByteArray<RfTstCmdPropClassType>(List<PropertySet> propertySetList, List<RfTstCmdPropClassType> propertiesPerCarrier, ref int numPropertiesOut)
        {
            // A passed list is cleared and reused. A null argument gets a new local list that the
            // caller never sees.
            if (propertySetList == null)
            {
                propertySetList = new List<PropertySet>();
            }
            else
            {
                propertySetList.Clear();
            }

            int numProperties = 0;


            foreach (RfTstCmdPropClassType classType in propertiesPerCarrier)
            {
                // All carriers append to the same list, and each call returns the running count,
                // so numPropertiesOut is the total across carriers. Example: carriers adding 3, 0
                // (unselected) and 2 entries give 5.
                numProperties = ParsePropertiesPerCarrier(classType, propertySetList);
            }

            numPropertiesOut = numProperties;

            // error if no enabled carrier
            if (propertySetList.Count == 0)
            {
                // Thrown when every carrier was unselected or had no accepted property.
                throw new RFVerifyInputException("At least one carrier should be enabled with one input field populated");
            }

            // Marshaling Evaluation
            int iPropertySizeOfByte = Marshal.SizeOf(typeof(PropertySet));
            // The output holds the PropertySet entries back to back at their marshaled size, so 5
            // entries of size S give 5 times S bytes.
            int iBufferSizeOfByte = iPropertySizeOfByte * propertySetList.Count;
            byte[] rtnBytes = new byte[iBufferSizeOfByte];
            // The unmanaged memory is zeroed before the structures are written, so any padding
            // bytes in the result are zero.
            IntPtr buf = Marshal.AllocHGlobal(iBufferSizeOfByte);

            // clear buffer
            for (int i = 0; i < iBufferSizeOfByte; i++)
                Marshal.WriteByte(buf, i, 0);

            // Entry i is marshaled at offset i times the structure size.
            for (int i = 0; i < propertySetList.Count; i++)
                Marshal.StructureToPtr(propertySetList[i], buf + i * iPropertySizeOfByte, true);

            // convert buffer
            Marshal.Copy(buf, rtnBytes, 0, iBufferSizeOfByte);
            // The unmanaged buffer is freed only after its bytes have been copied into the managed
            // array.
            Marshal.FreeHGlobal(buf);
            return rtnBytes;
        }

        public static void PrepareRFVerifyCommandByteArray_V2<RfTstCmdPropClassType>(List<List<PropertySet>> propertySetLists, List<RfTstCmdPropClassType> propertiesPerCarrier, ref int numPropertiesOut)
        {
            int numProperties = 0;

            try
            {
                foreach (RfTstCmdPropClassType classType in propertiesPerCarrier)
                {
                    //Get the number of properties
                    List<PropertySet> propertySetList = new List<PropertySet>();

                    // Each carrier's entries go into a new list, added to propertySetLists in
                    // order. Unlike the non-V2 method, no carrier is skipped for SelectCarrier,
                    // and numPropertiesOut holds only the last carrier's count.
                    numProperties = ParsePropertiesPerCarrier_V2(classType, propertySetList);

                    propertySetLists.Add(propertySetList);
                }
                numPropertiesOut = numProperties;
            }
            catch (Exception)
            {
                throw;
            }

            
        }

        static int ParsePropertiesPerCarrier<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int validProperties = 0;

            // Properties are ordered by OrderAttribute.FieldOrder, looked up without inheritance,
            // and unmarked properties sort first with key -1.
            PropertySet propertySet = new PropertySet();

            //Get properties and property values
            var props = (from property in typeof(PropClassType).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         from value in new object[] { property.GetValue(properties, null) }
                         from Order in new object[] { Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false) }
                         where value != null
                         orderby Order != null ? ((OrderAttribute)Order).FieldOrder : -1
                         select property).ToList();

            //Check if carrier is selected, if not skip this carrier
            var IsCarrierSelected = props.Where(x => x.Name == SELECT_CARRIER_PROP_NAME).ToArray();

            // A carrier whose SelectCarrier value is false adds nothing and returns the list's
            // current count. If SelectCarrier is absent, or was dropped as null, the carrier is
            // processed.
            if (IsCarrierSelected.Length > 0)
            {
                if (IsCarrierSelected[0].Name.Equals(SELECT_CARRIER_PROP_NAME))
                {
                    bool bIsCarrierSelected = Convert.ToBoolean(IsCarrierSelected[0].GetValue(properties, null));

                    if (!bIsCarrierSelected) return propertySetList.Count;
                }
            }

            foreach (PropertyInfo property in props)
            {
                //Get the property value
                if (!GetPropertyValue(property, properties, ref propertySet.PropValue))
                    continue;

                //Get the property type
                Attribute[] attributes = Attribute.GetCustomAttributes(property);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is Constants.RadioConfigure.PropertyType)
                    {
                        Constants.RadioConfigure.PropertyType PropertyNameAttribute = (Constants.RadioConfigure.PropertyType)attribute;

                        // The PropertyType attribute's value is used as the type id. A property
                        // without that attribute keeps whatever PropType the shared propertySet
                        // already holds.
                        propertySet.PropType = Convert.ToUInt32(PropertyNameAttribute.GetValue());
                    }
                }

                propertySetList.Add(propertySet);
            }

            // The count includes entries from earlier carriers, because the list is shared across
            // calls.
            validProperties = propertySetList.Count;
            return validProperties;
        }

        static int ParsePropertiesPerCarrier_V2<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int validProperties = 0;

            PropertySet propertySet = new PropertySet();

            try
            {
                //Get properties and property values, ordered by field order
                List<PropertyInfo> propertyInfoList = (from property in typeof(PropClassType).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                       from value in new object[] { property.GetValue(properties, null) }
                                                       from Order in
                                                           new object[] { Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true) }
                                                       where value != null
                                                       orderby Order != null ? ((OrderAttribute)Order).FieldOrder : -1
                                                       select property).ToList();

                foreach (PropertyInfo propertyInfo in propertyInfoList)
                {
                    //Get the property value
                    if (!GetPropertyValue(propertyInfo, properties, ref propertySet.PropValue))
                        continue;

                    //Get the property type
                    Attribute[] attributes = Attribute.GetCustomAttributes(propertyInfo);
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is OrderAttribute)
                        {
                            OrderAttribute OrderAttribute = (OrderAttribute)attribute;

                            // Here the type id is the FieldOrder itself, so one number drives both
                            // the sort order and PropType. The attribute lookup in this query
                            // includes inherited attributes.
                            propertySet.PropType = Convert.ToUInt32(OrderAttribute.FieldOrder);
                        }
                    }

                    propertySetList.Add(propertySet);
                }

                validProperties = propertySetList.Count;
            }
            catch (Exception ex)
            {
                // The message is shown to the user, then the exception is rethrown.
                MessageBox.Show(ex.Message.ToString());
                throw;
            }

            return validProperties;
        }

        static bool GetPropertyValue<PropClass>(PropertyInfo propertyInfo, PropClass properties, ref long propertyValue)
        {
            // ToString is called on the value with no null check. The callers pass only properties
            // their query kept as non-null.
            bool bHasPropValue = false;

            //trim the value from the UI
            var propValue = propertyInfo.GetValue(properties, null).ToString();

            if (!string.IsNullOrEmpty(propValue))
            {
                Type type = properties.GetType();

                // Only RRAProperties instances are handled. For any other type, or for an empty
                // string, this returns false, the property is skipped, and propertyValue is left
                // as it was.
                if (type.Equals(typeof(RRAProperties)))
                {
                    bHasPropValue = GetRRAPropertyValue(propertyInfo, propValue, ref propertyValue);
                }
            }

            return bHasPropValue;
        }

        static bool GetRRAPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool bHasPropValue = false;

            // These identity and selection properties are never emitted as value entries, and
            // propertyValue is reset to 0.
            if( (propertyInfo.Name.Equals(RFM_DEVICE))
                    || (propertyInfo.Name.Equals(SIGNAL_PATH))
                    || (propertyInfo.Name.Equals(ANTENNA_PATH))
                    || (propertyInfo.Name.Equals(ANTENNA_NUM))
                    || (propertyInfo.Name.Equals(PLL_ID))
                    || (propertyInfo.Name.Equals(RFMCONTEXT_PROPERTIES))
                    || (propertyInfo.Name.Equals(RFMCONTEXT))
                    || (propertyInfo.Name.Equals(SELECT_CARRIER_PROP_NAME))
                    || (propertyInfo.Name.Equals("NBID"))
                    || (propertyInfo.Name.Equals("LaneID")))
            {
                bHasPropValue = false;
                propertyValue = 0;
            }
            else if (propertyInfo.Name.Equals("SubTechnology"))
            {
                // SubTechnology is emitted only when it parses to 1, with value 1. Any other
                // number is dropped, and non-numeric text throws FormatException.
                propertyValue = Convert.ToInt64(propValue);

                if (propertyValue == 1)
                {
                    propertyValue = Convert.ToInt64(propValue);
                    bHasPropValue = true;
                }
                else
                {
                    //NSA is not selected, we shouldn't send ENDC property down.
                    bHasPropValue = false;
                    propertyValue = 0;
                }
            }
            else if (propertyInfo.Name.Equals("ENDC"))
            {
                //If subtechnology is NSA then this prop_id comes into picture
                //set as 1 if NSA is selected
                bHasPropValue = Convert.ToBoolean(propValue);
                // ENDC is emitted with value 1 only when its text parses as true.
                // Convert.ToBoolean throws FormatException on text other than true or false.
                propertyValue = 1;
            }
            else
            {
                // Any other property is sent as its integer value, so "20" becomes 20. Non-integer
                // text throws FormatException.
                propertyValue = Convert.ToInt64(propValue);
                bHasPropValue = true;
            }

            return bHasPropValue;
        }
        static bool GetTxMeasurePropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool bHasPropValue = false;

            // ActionMeasurePower maps to value 1 when true and is dropped when false. OutPowerDbm
            // is always dropped, and other names are parsed as integers.
            if (propertyInfo.Name.Equals("ActionMeasurePower"))
            {
                bHasPropValue = Convert.ToBoolean(propValue);
                propertyValue = 1;
            }
            else if (propertyInfo.Name.Equals("OutPowerDbm"))
            {
                bHasPropValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                bHasPropValue = true;
            }
            return bHasPropValue;
        }
        public static Button GetQImageButton(string uristr)
        {
            //Create images
            Image image = new System.Windows.Controls.Image();
            image.VerticalAlignment = VerticalAlignment.Center;
            image.Stretch = Stretch.Fill;
            // new Uri throws UriFormatException for a relative string, so uristr must be an
            // absolute URI.
            image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uristr));

            Button button = new System.Windows.Controls.Button();
            button.Width = 24;
            button.Height = 24;
            // Application.Current must exist, and FindResource throws if the toolbar button style
            // cannot be found.
            button.Style = (Style)System.Windows.Application.Current.FindResource(ToolBar.ButtonStyleKey);
            button.Content = image;

            return button;
        }
    }
}
