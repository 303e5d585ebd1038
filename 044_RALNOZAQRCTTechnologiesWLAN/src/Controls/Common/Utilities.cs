/*
 * Turns objects whose public properties carry OrderAttribute and PropertyType markers into lists
 * of PropertySet entries by reflection. It also offers WPF helpers for add/remove buttons, radio
 * groups, file paths, CSV export and chart previews. The PHY parsers drop null-valued properties,
 * sort the rest by FieldOrder, turn each value into a string through GetPropertyValue and stamp a
 * type code on each entry. One path packs the entries into a single contiguous native byte block,
 * and the other paths leave them as per-PHY lists. The internal Tlv and IQ classes are plain
 * holders whose Order numbers set that sort sequence.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;

using RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using RALNOZA.QRCT.Technologies.WLAN.Controls.TX;
using RALNOZA.QRCT.Technologies.WLAN.Controls.RX;



using RALNOZA.QRCT.ModuleLib.Controls.Charts;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    public static class TestUtilities
    {
        /// <summary>
        /// Hidden keeps the buttons' layout space. With max 4 and min 1, four columns hide Add and
        /// show Remove, one column shows Add and hides Remove, and two or three columns show both.
        /// </summary>
        public static void ToggleAddRemoveButton(Grid GridControl, Button AddButton, Button RemoveButton, int MaxColumnCount, int MinColumnCount)
        {
            int columnDefinitionCount = GridControl.ColumnDefinitions.Count;

            AddButton.Visibility = columnDefinitionCount < MaxColumnCount ? Visibility.Visible : Visibility.Hidden;
            RemoveButton.Visibility = columnDefinitionCount > MinColumnCount ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// All PHYs append into one shared list, so numPropertiesOut ends as the running total
        /// after the last PHY, which equals propertySetList.Count. A null list is replaced by a
        /// local one the caller cannot see. A non-null list is cleared first and comes back holding
        /// the parsed entries. Entries are laid out back to back at a stride of
        /// SizeOf(PropertySet): if that size were 16, three entries would give a 48-byte array with
        /// entry i at offset 16*i.
        /// </summary>
        public static byte[] PrepareWLANTestCommandByteArray<WLANTstCmdPropClassType>(List<PropertySet> propertySetList, List<WLANTstCmdPropClassType> propertiesPerPHY, ref int numPropertiesOut)
        {   
            if (propertySetList == null)
            {
                propertySetList = new List<PropertySet>();
            }
            else
            {
                propertySetList.Clear();
            }
            
            int configuredProperties = 0;

            foreach (WLANTstCmdPropClassType properties in propertiesPerPHY)
            {
                configuredProperties = ParsePropertiesPerPHY(properties, propertySetList);
            }

            numPropertiesOut = configuredProperties;

            if (propertySetList.Count == 0)
            {
                // Reached when no PHY contributed an entry, for example with an empty PHY list or
                // with every PHY's SelectPHY false.
                throw new WLANTestInputException("At least one PHY should be enabled with one input field populated");
            }

            int stuctureSize        = Marshal.SizeOf(typeof(PropertySet));
            int totalStructSize     = stuctureSize * propertySetList.Count;
            byte[] outByteArray     = new byte[totalStructSize];

            IntPtr iptrTs = Marshal.AllocHGlobal(totalStructSize);

            // Zero-filling first makes any padding bytes come out as zero, and it leaves
            // StructureToPtr, called with fDeleteOld true, no earlier content to release.
            for (int i = 0; i < totalStructSize; i++)
            {
                Marshal.WriteByte(iptrTs, i, 0);
            }

            for (int i = 0; i < propertySetList.Count; i++)
            {
                Marshal.StructureToPtr(propertySetList[i], iptrTs + (i * stuctureSize), true);
            }

            // The copy must happen before the free, because only the managed array outlives this
            // call.
            Marshal.Copy(iptrTs, outByteArray, 0, totalStructSize);
            Marshal.FreeHGlobal(iptrTs);

            return outByteArray;
        }

        /// <summary>
        /// Unlike the single-array path, each PHY gets its own fresh list appended to
        /// propertySetLists, which is never cleared here. numPropertiesOut therefore holds only the
        /// last PHY's count, or 0 for an empty PHY list. This path uses ParsePropertiesPerPHY_V2,
        /// so there is no SelectPHY skip, and parse exceptions reach the caller.
        /// </summary>
        public static void PrepareWLANDebugCommandByteArray_V2<WLANTstCmdPropClassType>(List<List<PropertySet>> propertySetLists, 
                                                                                    List<WLANTstCmdPropClassType> propertiesPerPHY, 
                                                                                    ref int numPropertiesOut)
        {
            int configuredProperties = 0;

            try
            {
                foreach (WLANTstCmdPropClassType properties in propertiesPerPHY)
                {
                     List<PropertySet> propertySetList = new List<PropertySet>();
                     configuredProperties = ParsePropertiesPerPHY_V2(properties, propertySetList);
                    propertySetLists.Add(propertySetList);
                }

                numPropertiesOut = configuredProperties;
            }
            catch (Exception)
            {
               
                throw;
            }

        }

        /// <summary>
        /// Does the same as the _V2 helper for a single property object: it appends one list and
        /// reports that list's entry count.
        /// </summary>
        public static void PrepareWLANDebugCommandByteArray_V3<WLANTstCmdPropClassType>(List<List<PropertySet>> propertySetLists,
                                                                                    WLANTstCmdPropClassType WLANProperties,
                                                                                    ref int numPropertiesOut)
        {
            int configuredProperties = 0;

            try
            {

                List<PropertySet> propertySetList = new List<PropertySet>();
                configuredProperties = ParsePropertiesPerPHY_V2(WLANProperties, propertySetList);
                propertySetLists.Add(propertySetList);

                numPropertiesOut = configuredProperties;
            }
            catch (Exception)
            {
               
                throw;
            }

        }

        /// <summary>
        /// Builds entries like ParsePropertiesPerPHY, but tags each one with its OrderAttribute
        /// number instead of a PropertyType value. It looks up Order with inherit true, never
        /// checks SelectPHY, and rethrows after showing the message. Properties without Order sort
        /// first with key -1, so keys 2, none, 1 come out as none, 1, 2. The return value is this
        /// list's count, so pass a fresh list to get a per-object count.
        /// </summary>
        private static int ParsePropertiesPerPHY_V2<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int configuredProperties    = 0;
            PropertySet propertySet     = new PropertySet();

            try
            {
                var sortedProperties    = typeof(PropClassType).GetProperties
                                          (BindingFlags.Public | BindingFlags.Instance)
                                          .Select(property => new
                                          {
                                              Property = property,
                                              Value = property.GetValue(properties, null),
                                              Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true)
                                          })
                                          .Where(value => value.Value != null)
                                          .OrderBy(property => property.Order != null ? property.Order.FieldOrder : -1)
                                          .Select(value => value.Property)
                                          .ToList();

                foreach (var property in sortedProperties)
                {
                    // GetPropertyValue writes straight into propertySet.PropValue. It returns
                    // false for empty strings and for object types other than the four Tx/Rx
                    // classes, so such properties add nothing.
                    if (GetPropertyValue(property, properties, out propertySet.PropValue) == true)
                    {
                        //Get Property Type in the order it appears
                        var attribs = Attribute.GetCustomAttributes(property);
                        foreach (var customAttrib in attribs)
                        {
                            if (customAttrib is OrderAttribute)
                            {
                                OrderAttribute orderAttrib = (OrderAttribute)customAttrib;
                                // PropType is assigned only when an Order attribute is present;
                                // otherwise it keeps whatever it held before.
                                propertySet.PropType = Convert.ToUInt32(orderAttrib.FieldOrder);
                            }
                        }

                        propertySetList.Add(propertySet);
                    }
                }

                configuredProperties = propertySetList.Count;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                throw;
            }

            return configuredProperties;
        }

        /// <summary>
        /// Returns false and writes nothing when IQDataF is empty. Only the frequency-domain file
        /// is written, replacing any existing file. Frequencies is indexed up to IQDataF's length,
        /// so it must be at least as long.
        /// </summary>
        public static bool SaveIqSamplesToCsv(IQSet iqSet, String fileLocation, String binFileName)
        {
            bool bResult = false;

            if (iqSet.IQDataF.Length > 0)
            {
                String filepath_raw;
                String filepath_F;
                String filepath_time;

                // With binFileName run1, the file is fileLocation\iq_freq_run1.csv; a null or
                // empty name gives fileLocation\iq_freq_WLAN.csv.
                if (binFileName == null || binFileName == "")
                {
                    filepath_raw = fileLocation + "\\iq_raw_WLAN.csv";
                    filepath_F = fileLocation + "\\iq_freq_WLAN.csv";
                    filepath_time = fileLocation + "\\iq_time_WLAN.csv";
                }
                else
                {
                    filepath_raw = fileLocation + @"\iq_raw_" + binFileName + ".csv";
                    filepath_F = fileLocation + @"\iq_freq_" + binFileName + ".csv";
                    filepath_time = fileLocation + @"\iq_time_" + binFileName + ".csv";

                }

                StringBuilder csvContent = new StringBuilder();
                csvContent.Clear();
                csvContent.Append("Frequency,FFT,");
                csvContent.Append(Environment.NewLine);
                // Each row is a frequency, a value and a trailing comma, under a header that also
                // ends in a comma.
                for (int i = 0; i < iqSet.IQDataF.Length; i++)
                {
                    csvContent.Append(iqSet.Frequencies[i]);
                    csvContent.Append(",");
                    csvContent.Append(iqSet.IQDataF[i]);
                    csvContent.Append(",");
                    csvContent.Append(Environment.NewLine);
                }

                using (StreamWriter sw = new StreamWriter(filepath_F, false))
                {
                    sw.Write(csvContent.ToString());
                    sw.Close();
                }

                bResult = true;

            }

            return bResult;
        }

        /// <summary>
        /// Zip pairs values only up to the shorter list's length. Convert.ToInt32 rounds to the
        /// nearest integer with ties to even, so 2.5 plots as 2 and 3.5 as 4, and values outside
        /// the Int32 range throw OverflowException.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapImage LoadFDomainPreviewImage(List<double> frequencies, List<double> data)
        {
            var pairs = frequencies.Zip(data, (f, d) => new { Freq = f, Data = d });

            ChartSeries chartSeries = new ChartSeries(null, "Frequency Domain");
            foreach (var p in pairs)
            {
                chartSeries.Points.Add(new System.Drawing.Point(Convert.ToInt32(p.Freq), Convert.ToInt32(p.Data)));
            }

            ChartData chartData = new ChartData(null, ChartData.ChartType.Line, "Frequency", "Data");
            chartData.Serieses.Add(chartSeries);

            return ChartFactory.GetChartImage(chartData, true);
        }

        /// <summary>
        /// Builds the same single line series as LoadFDomainPreviewImage, with the same rounding,
        /// but returns the chart object from ChartFactory.GetChart instead of an image.
        /// </summary>
        public static System.Windows.Forms.DataVisualization.Charting.Chart LoadFDomainPreviewChart(List<double> frequencies, List<double> data)
        {
            var pairs = frequencies.Zip(data, (f, d) => new { Freq = f, Data = d });

            ChartSeries chartSeries = new ChartSeries(null, "Frequency Domain");
            foreach (var p in pairs)
            {
                chartSeries.Points.Add(new System.Drawing.Point(Convert.ToInt32(p.Freq), Convert.ToInt32(p.Data)));
            }

            ChartData chartData = new ChartData(null, ChartData.ChartType.Line, "Frequency", "Data");
            chartData.Serieses.Add(chartSeries);

            return ChartFactory.GetChart(chartData, true);
        }

        /// <summary>
        /// A directory path is returned as given, and a file path yields the full path of its
        /// parent folder. File.GetAttributes throws when the path does not exist, so the call also
        /// checks existence.
        /// </summary>
        public static string ValidateAndGetParentDirectory(string filePath)
        {
            String folderPath = String.Empty;
            if (String.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException();
            }
            FileAttributes attr = File.GetAttributes(filePath);


            if (attr.HasFlag(FileAttributes.Directory))
            {
                folderPath = filePath;
            }

            else
            {
                // FullName makes the result absolute even when a relative file path was passed in.
                folderPath = Directory.GetParent(filePath).FullName;
            }

            return folderPath;
        }

        //Reset radio button based on group name
        public static void ClearRadioButtonGroup(string groupName, object parent)
        {
            List<RadioButton> radioButtons = new List<RadioButton>();

            GetChildRadioButtons(radioButtons, parent);

            foreach (RadioButton rb in radioButtons)
            {
                // IsChecked is a nullable bool, so comparing with true skips both unchecked and
                // indeterminate buttons.
                if (rb.GroupName.Equals(groupName) && rb.IsChecked == true)
                {
                    rb.IsChecked = false;
                }
            }

        }

        /// <summary>
        /// Walks the logical tree but only descends below children that are themselves
        /// RadioButtons, so radio buttons inside other child containers, such as panels, are not
        /// collected.
        /// </summary>
        private static void GetChildRadioButtons(List<RadioButton> radioButtons, Object parentObj)
        {
            DependencyObject dependencyObj = parentObj as DependencyObject;
            foreach (Object obj in LogicalTreeHelper.GetChildren(dependencyObj))
            {
                if (obj is RadioButton)
                {
                    radioButtons.Add(obj as RadioButton);
                    GetChildRadioButtons(radioButtons, obj);
                }

            }
        }

        /// <summary>
        /// All PHYs share propertySetList, so the returned count is the list's running total, not
        /// this PHY's share. Order is looked up without inheritance, and each entry's PropType
        /// comes from its PropertyType attribute; without one, PropType keeps its previous value.
        /// Exceptions inside the loop are shown in a message box and swallowed, leaving the entries
        /// added so far.
        /// </summary>
        private static int ParsePropertiesPerPHY<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            PropertySet propertySet = new PropertySet();

            var sortedProperties    = typeof(PropClassType).GetProperties
                                      (BindingFlags.Public | BindingFlags.Instance)
                                      .Select(property => new
                                      {
                                          Property = property,
                                          Value = property.GetValue(properties, null),
                                          Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false)
                                      })
                                      .Where(value => value.Value != null)
                                      .OrderBy(property => property.Order != null ? property.Order.FieldOrder : -1)
                                      .Select(value => value.Property)
                                      .ToList();

            //Skip the remaining properties in case PHY is not selected
            PropertyInfo[] selectPHYProperties = sortedProperties.Where(x => x.Name == "SelectPHY").ToArray();
            // A SelectPHY property that is present, non-null and converts to false makes this PHY
            // add nothing. The check runs outside the try block, so a value Convert.ToBoolean
            // cannot read throws to the caller.
            if (selectPHYProperties.Length > 0)
            {
                if (selectPHYProperties[0].Name.Equals("SelectPHY"))
                {
                    var value = selectPHYProperties[0].GetValue(properties, null);
                    if (Convert.ToBoolean(value) == false)
                    {
                        return propertySetList.Count;
                    }
                }
            }

                        
            try
            {
                foreach (PropertyInfo propertyInfo in sortedProperties)
                {
                    if (GetPropertyValue(propertyInfo, properties, out propertySet.PropValue) == true)
                    {
                        //Get Property Type in the order it appears
                        var attribs = Attribute.GetCustomAttributes(propertyInfo);
                        foreach (var customAttrib in attribs)
                        {
                            if (customAttrib is PropertyType)
                            {
                                PropertyType propType = (PropertyType)customAttrib;
                                propertySet.PropType = Convert.ToUInt32(propType.GetValue());
                            }
                        }

                        propertySetList.Add(propertySet);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return propertySetList.Count;
        }

        /// <summary>
        /// Callers have already dropped null values, which matters because ToString here would
        /// throw on one. Dispatch uses the object's runtime type with exact equality. Subclasses of
        /// the Tx/Rx types, and every other type, return false with an empty value.
        /// </summary>
        static bool GetPropertyValue<PropClass>(PropertyInfo propertyInfo, PropClass properties, out string propertyValue)
        {
            bool retPropValue = false;
            propertyValue = string.Empty;

            string propValue = propertyInfo.GetValue(properties, null).ToString();

            if (false == string.IsNullOrEmpty(propValue))
            {
                Type propClassType = properties.GetType();

                if (propClassType.Equals(typeof(TxControlProperties)))
                {
                    retPropValue = GetTXPropertyValue(propertyInfo, propValue, out propertyValue);
                }

                if (propClassType.Equals(typeof(TxControlProperties_Lithium)))
                {
                    retPropValue = GetTXPropertyValue(propertyInfo, propValue, out propertyValue);
                }

                if (propClassType.Equals(typeof(RxControlProperties)))
                {
                    retPropValue = GetRXPropertyValue(propertyInfo, propValue, out propertyValue);
                }

                if (propClassType.Equals(typeof(RxControlProperties_Lithium)))
                {
                    retPropValue = GetRXPropertyValue(propertyInfo, propValue, out propertyValue);
                }

            }

            return retPropValue;
        }

        /// <summary>
        /// Booleans format as True or False via ToString, and TX entries encode these as 1 and 0;
        /// any other text passes through unchanged.
        /// </summary>
        static bool GetTXPropertyValue(PropertyInfo propertyInfo, string propValue, out string propertyValue)
        {
            if (propValue == "True")
            {
                propertyValue = "1";
            }
            else if (propValue == "False")
            {
                propertyValue = "0";
            }
            else
            {
                propertyValue = propValue;
            }

            return true;
        }

        /// <summary>
        /// RX entries keep the ToString text as is, including True and False for booleans.
        /// </summary>
        static bool GetRXPropertyValue(PropertyInfo propertyInfo, string propValue, out string propertyValue)
        {

            propertyValue = propValue;

            return true;
        }
    }

    /// <summary>
    /// Each holder's Order numbers give the sequence the reflection parsers sort by.
    /// </summary>
    internal class TlvCreate
    {
        [Order(1)]
        public byte Code { get; set; }
    }

    internal class TlvCreate16
    {
        [Order(1)]
        public UInt16 Code { get; set; }
    }

    internal class TlvParam
    {
        [Order(1)]
        public String Key { get; set; }

        [Order(2)]
        public String Data { get; set; }
    }

    internal class TlvParam1
    {
        [Order(1)]
        public UInt32 Key { get; set; }
    }

    internal class TlvParam2
    {
        [Order(1)]
        public String Key { get; set; }

        [Order(2)]
        public Int32 BufferSize { get; set; }

        [Order(3)]
        public Byte[] Buffer { get; set; }
    }

    internal class TlvParam3
    {
        [Order(1)]
        public UInt32 Key { get; set; }

        [Order(2)]
        public String Data { get; set; }
    }

    internal class IQParam
    {
        [Order(1)]
        public Double SampleRate { get; set; }

        [Order(2)]
        public Int32 BufferSize { get; set; }

        [Order(3)]
        public Byte[] BufferI { get; set; }

        [Order(4)]
        public Byte[] BufferQ { get; set; }
    }

    internal class IQParamDoWindow
    {
        [Order(1)]
        public Byte Enable { get; set; }

        [Order(2)]
        public Int32 WindowType { get; set; }
    }

    internal class IQParamSpectralScan
    {
        [Order(1)]
        public Double BandwidthMHz { get; set; }

        [Order(2)]
        public Double NoiseFloor { get; set; }
    }

    internal class IQParamStickyWrite
    {
        [Order(1)]
        public String Name { get; set; }

        [Order(2)]
        public UInt32 Value { get; set; }

        /// <summary>
        /// Value and PrePost share Order 2; OrderBy keeps tied items in the sequence GetProperties
        /// returned them.
        /// </summary>
        [Order(2)]
        public Int32 PrePost { get; set; }
    }

    internal class IQParamStickyClear
    {
        [Order(1)]
        public String Name { get; set; }
    }

    internal class TlvResponse
    {
        [Order(1)]
        public String Data { get; set; }
    }

    internal class TlvResponse1
    {
        [Order(1)]
        public Byte[] Data { get; set; }
    }

    internal class IQResponseFreqDomain
    {
        [Order(1)]
        public Int32 FftSize { get; set; }

        [Order(2)]
        public Byte[] ShiftedFFT { get; set; }

        [Order(3)]
        public Byte[] Freq { get; set; }

        [Order(4)]
        public Double Cnr { get; set; }
    }

    internal class IQResponseFftSize
    {
        [Order(1)]
        public Int32 FftSize { get; set; }
    }
}
