namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    using RALNOZA.QRCT.Technologies.Cellular.Common;
    using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure;
    using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure;
    using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxControl;
    using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure;
    using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IQCapture;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryACA;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryARA;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryTxInfo;
    using RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.MSIMConfigure;
    using RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling;

    using RALNOZA.QRCT.ModuleLib.Targets;
    using EVNEZO.CustomControls.QChart;
    using EVNEZO.CustomControls.QChart.Model.Concrete;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Reflection;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure;
    using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.UnifiedTherm;

    /// <summary>
    /// Static helpers that turn per-carrier property objects into PropertySet packets, run IQ
    /// sample analysis on the device, save the results as CSV, and support the chart, dialog and
    /// radio-button UI.
    /// </summary>
    public static class RFTestUtilities
    {

        #region Method - ToggleAddRemoveButton ##########################################################################

        /// <summary>
        ///  Toogle the Add/Remove Buttons based on available and Max slots in the grid.
        /// </summary>
        public static void ToggleAddRemoveButton(Grid GridControl, ButtonBase AddButton, ButtonBase RemoveButton, int MaxColumnCount, int MinColumnCount)
        {

            // The grid's column count stands for the number of carrier slots in use. Hidden,
            // unlike Collapsed, keeps each button's layout space, so the other buttons do not
            // shift when one disappears.
            var CurrentColumnCount = GridControl.ColumnDefinitions.Count;
            // Add shows only while a slot is free. With MaxColumnCount 4 and three columns it
            // shows; with four columns it hides.
            AddButton.Visibility = CurrentColumnCount < MaxColumnCount ? Visibility.Visible : Visibility.Hidden;
            // Remove shows only while there are more columns than the minimum, so the grid can
            // never shrink below MinColumnCount.
            RemoveButton.Visibility = CurrentColumnCount > MinColumnCount ? Visibility.Visible : Visibility.Hidden;

        }
        #endregion



        #region Method - Prepare RfTest Command Byte Array ##########################################################################

        /// <summary>
        /// Prepare byte array for Rf test command
        /// </summary>
        public static byte[] PrepareRfTestCommandByteArray<RfTstCmdPropClassType>(List<PropertySet> propertySetList , List<RfTstCmdPropClassType> propertiesPerCarrier, ref int numPropertiesOut)
        {
            // A null list is replaced by a local one. In that case the caller's reference is not
            // updated, and only the returned bytes carry the result.
            if (propertySetList == null)
            {
                propertySetList = new List<PropertySet>();
            }
            else
            {
                // A list passed in is emptied first, so packets from an earlier call never leak
                // into this one.
                propertySetList.Clear();
            }

            int numProperties = 0;
            // Every carrier appends to the same list. A carrier whose SelectCarrier is false adds
            // nothing.
            foreach (var property in propertiesPerCarrier)
            {
                //// Parse Properties for each carrier and create array of PropertySets..... ****************************************
                numProperties = ParsePropertiesPerCarrier<RfTstCmdPropClassType>(property, propertySetList);
            }
            // The parser returns the running list count, so after the loop this is the total
            // across all carriers, not the count for the last one. With no carriers it stays 0,
            // and the empty-list check below throws.
            numPropertiesOut = numProperties;

            // The command needs at least one property. Getting here means no carrier was selected,
            // or no selected carrier had a field that produced a value.
            if (propertySetList.Count == 0)
            {
                throw new RFTestInputException("At least one carrier should be enabled with one input field populated");
            }

            byte[] paramPropertyCmdBytes;
            // The marshalled (unmanaged) size of one PropertySet. The packet is these fixed-size
            // records laid end to end, with no header.
            int strct_size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PropertySet));

            // For example, if SizeOf returns 16 and there are 3 sets, the buffer is 48 bytes, and
            // set j starts at byte j*16.
            int paramsToSendSizeInBytes = strct_size * propertySetList.Count;
            paramPropertyCmdBytes = new byte[paramsToSendSizeInBytes];

            // This unmanaged buffer is freed further down, after the copy. An exception in between
            // would leave it allocated.
            IntPtr PtrParamPropertyCmd = System.Runtime.InteropServices.Marshal.AllocHGlobal(paramsToSendSizeInBytes);

            // Zeroing the buffer first means any padding bytes inside each marshalled record go
            // out as zero instead of leftover heap contents.
            for (int i = 0; i < paramsToSendSizeInBytes; i++)
            {
                System.Runtime.InteropServices.Marshal.WriteByte(PtrParamPropertyCmd, i, 0);
            }

            for (int j = 0; j < propertySetList.Count; j++)
            {
                // Each record is written at its own offset, so the byte order follows the order of
                // propertySetList.
                System.Runtime.InteropServices.Marshal.StructureToPtr(propertySetList[j], PtrParamPropertyCmd + j * strct_size, true);
            }

            // The managed copy must be taken before FreeHGlobal. After the free, the pointer is no
            // longer valid.
            System.Runtime.InteropServices.Marshal.Copy(PtrParamPropertyCmd, paramPropertyCmdBytes, 0, paramsToSendSizeInBytes);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(PtrParamPropertyCmd);

            return paramPropertyCmdBytes;
        }
        #endregion

        #region TX capture repr
        /// <summary>
        /// Builds one PropertySet list per carrier and appends each to propertySetLists, rather
        /// than one flat packet. The caller owns propertySetLists and it is not cleared here, so
        /// repeated calls keep adding to it. No bytes are produced here.
        /// </summary>
        public static void PrepareRfDebugCommandByteArray_V2<RfTstCmdPropClassType>(List<List<PropertySet>> propertySetLists, List<RfTstCmdPropClassType> propertiesPerCarrier, ref int numPropertiesOut)
        {
            int numProperties = 0;
            try
            {
                foreach (var property in propertiesPerCarrier)
                {
                    //// Parse Properties for each carrier and create array of PropertySets..... ****************************************
                    List<PropertySet> propertySetList = new List<PropertySet>();
                    numProperties = ParsePropertiesPerCarrier_V2<RfTstCmdPropClassType>(property, propertySetList);

                    propertySetLists.Add(propertySetList);
                }

                // This is the count for the last carrier only, because each carrier is parsed into
                // its own new list. With no carriers it is 0.
                numPropertiesOut = numProperties;
            }
            catch (Exception E)
            {

                throw;
            }
        }

        /// <summary>
        /// Single-object form of the V2 method. It appends exactly one list to propertySetLists.
        /// </summary>
        public static void PrepareRfDebugCommandByteArray_V3<RfTstCmdPropClassType>(List<List<PropertySet>> propertySetLists, RfTstCmdPropClassType properties, ref int numPropertiesOut)
        {
            int numProperties = 0;
            try
            {
                //// Parse Properties for each carrier and create array of PropertySets..... ****************************************
                List<PropertySet> propertySetList = new List<PropertySet>();
                numProperties = ParsePropertiesPerCarrier_V3<RfTstCmdPropClassType>(properties, propertySetList);

                propertySetLists.Add(propertySetList);

                numPropertiesOut = numProperties;
            }
            catch (Exception E)
            {

                throw;
            }
        }


        /// <summary>
        /// Per-carrier parsing for the V2 path. Unlike the V1 parser, it does not check
        /// SelectCarrier, and for plain properties it uses the Order attribute's FieldOrder as the
        /// property type instead of the PropertyType attribute.
        /// </summary>
        private static int ParsePropertiesPerCarrier_V2<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int numProperties = 0;
            // One PropertySet variable is filled and added for every entry. Its PropValue is
            // written through a ref argument.
            PropertySet ThisPropSet = new PropertySet();
            try
            {

                // Only public instance properties with a non-null value take part, so the later
                // GetValue(...).ToString() calls never see null. Properties without an Order
                // attribute sort first, with key -1. OrderBy is a stable sort, so ties keep
                // reflection order.
                List<PropertyInfo> orderedProperties = typeof(PropClassType).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                                            .Select(property => new { Property = property, Value = property.GetValue(properties, null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true) })
                                                                            .Where(value => value.Value != null)
                                                                            .OrderBy(property => property.Order == null ? -1 : property.Order.FieldOrder).Select(value => value.Property).ToList();

                foreach (var ThisProperty in orderedProperties)
                {
                    // Only the generic property named MultiSlotProperties is expanded. Any other
                    // generic-typed property adds no set.
                    if (ThisProperty.PropertyType.IsGenericType)
                    {

                        // Each slot in the list is flattened into its own run of sets, in slot
                        // order. The tag for each set comes from the PropertyType attribute on the
                        // MultiSlotProperties member.
                        if (ThisProperty.Name == "MultiSlotProperties")
                        {
                            List<MultiSlotProperties> temp = (List<MultiSlotProperties>)ThisProperty.GetValue(properties);
                            for (int i = 0; i < temp.Count; i++)
                            {
                                List<PropertyInfo> orderedMultiSlotProperties = typeof(MultiSlotProperties).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                                                                           .Select(property => new { Property = property, Value = property.GetValue(temp[i], null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false) })
                                                                                                           .Where(value => value.Value != null)
                                                                                                           .OrderBy(property => property.Order == null ? -1 : property.Order.FieldOrder).Select(value => value.Property).ToList();

                                foreach (var ThisMultiSlotProperty in orderedMultiSlotProperties)
                                {
                                    // When this returns false, the property is left out of the
                                    // packet entirely, not sent as zero.
                                    if (!GetPropertyValue<MultiSlotProperties>(ThisMultiSlotProperty, temp[i], ref ThisPropSet.PropValue))
                                    {
                                        continue;
                                    }

                                    object[] thisProperyAttributes = Attribute.GetCustomAttributes(ThisMultiSlotProperty);
                                    foreach (object attr in thisProperyAttributes)
                                    {
                                        if (attr is PropertyTypeAttribute)
                                        {
                                            PropertyTypeAttribute MultiSlotPropertyType = (PropertyTypeAttribute)attr;
                                            ThisPropSet.PropType = Convert.ToUInt32(MultiSlotPropertyType.GetValue());
                                        }
                                    }
                                    propertySetList.Add(ThisPropSet);
                                }

                                
                            }
                            
                        }
                    }
                    else
                    {
                        // A property whose value is an empty string, or that the per-class rules
                        // exclude, adds no set.
                        if (!GetPropertyValue<PropClassType>(ThisProperty, properties, ref ThisPropSet.PropValue))
                        {
                            continue;
                        }

                        object[] thisProperyAttributes = Attribute.GetCustomAttributes(ThisProperty);
                        foreach (object attr in thisProperyAttributes)
                        {
                            if (attr is OrderAttribute)
                            {
                                OrderAttribute propertyType = (OrderAttribute)attr;
                                // In this path the wire type is the field order number, so
                                // renumbering an Order attribute changes what the device receives.
                                ThisPropSet.PropType = Convert.ToUInt32(propertyType.FieldOrder);
                            }
                        }
                        propertySetList.Add(ThisPropSet);
                    }
                }
                // Unlike the V1 parser, this counts only this carrier's list, because the caller
                // passes in a fresh list each time.
                numProperties = propertySetList.Count;
            }
            catch (Exception E)
            {

                // The message is shown on the UI thread before the exception is rethrown, so the
                // caller still has to handle the exception.
                MessageBox.Show(E.Message.ToString());
                throw;
            }
            return numProperties;
        }

        /// <summary>
        /// Every non-null public property with an Order attribute is sent as a pair: the FieldOrder
        /// as the type and the value converted to Int32. No per-class inclusion rules apply here,
        /// and the caller must not treat this output like the filtered V1 and V2 output.
        /// </summary>
        private static int ParsePropertiesPerCarrier_V3<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int numProperties = 0;
            PropertySet ThisPropSet = new PropertySet();
            try
            {

                List<PropertyInfo> orderedProperties = typeof(PropClassType).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                                            .Select(property => new { Property = property, Value = property.GetValue(properties, null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), true) })
                                                                            .Where(value => value.Value != null)
                                                                            .OrderBy(property => property.Order == null ? -1 : property.Order.FieldOrder).Select(value => value.Property).ToList();

                foreach (var ThisProperty in orderedProperties)
                {
                    object[] thisProperyAttributes = Attribute.GetCustomAttributes(ThisProperty);
                    foreach (object attr in thisProperyAttributes)
                    {
                        if (attr is OrderAttribute)
                        {
                            OrderAttribute propertyType = (OrderAttribute)attr;
                            ThisPropSet.PropType = Convert.ToUInt32(propertyType.FieldOrder);
                            // Convert.ToInt32 throws on a value outside the Int32 range or one
                            // that cannot be converted. That exception reaches the catch below.
                            ThisPropSet.PropValue = Convert.ToInt32(ThisProperty.GetValue(properties, null));
                        }
                    }
                    propertySetList.Add(ThisPropSet);
                }
                numProperties = propertySetList.Count;
            }
            catch (Exception E)
            {

                MessageBox.Show(E.Message.ToString());
                throw;
            }
            return numProperties;
        }

        /// <summary>
        /// Sends the captured IQ samples to the device for FFT processing, then reads back the
        /// frequency-domain and time-domain results into IQSet. Each step runs only if the one
        /// before it returned 1, which is the success code here. After a failure the IQSet arrays
        /// stay as they were.
        /// </summary>
        public static void AnalyzeIqSamples(IQSet IQSet)
        {

            var IqCaptureConfigFFT = new IQCaptureConfigFFT();
            var IQCaptureFFTRecordSize = new IQCaptureFFTRecordSize();
            var IQCaptureGetFDomain = new IQCaptureGetFDomain();
            var IQCaptureGetTDomain = new IQCaptureGetTDomain();

            IqCaptureConfigFFT.MaxSampleSize = IQSet.MaxSampleSize;
            IqCaptureConfigFFT.CaptureSize = IQSet.NumberOfSamples;
            IqCaptureConfigFFT.SampleDataFormat = IQSet.SampleDataFormat;
            IqCaptureConfigFFT.SamplingFrequency = IQSet.SamplingFrequency;
            // Selects version 1 of the set-capture-size handling in the ConfigFFT command.
            IqCaptureConfigFFT.SetCaptureSizeVersion = 1;
            IqCaptureConfigFFT.IqData = IQSet.IQRaw;
            // The configuration has to be accepted before the record size can be asked for. The
            // FFT size read next describes this configuration.
            var ret = TargetFactory.Target.MSMMDMTarget.CallAPI("QMCC_FTM_Capture_ConfigFFT", CommandObjectParser.GetSortedListFromCommandObject(IqCaptureConfigFFT), IqCaptureConfigFFT, null, null, false, false, false);
            if (ret == 1)
            {
                ret = TargetFactory.Target.MSMMDMTarget.CallAPI("QMCC_FTM_IQ_Capture_GetFFTRecordSize", null, null, CommandObjectParser.GetSortedListFromCommandObject(IQCaptureFFTRecordSize), IQCaptureFFTRecordSize, false, false, false);
                if (ret == 1)
                {
                    // All five result arrays have the same FFTSize length, which is why the CSV
                    // writer can index Frequencies with IQDataF's length, and IDataT and QDataT
                    // with Time's length.
                    IQSet.IQDataF = new double[IQCaptureFFTRecordSize.FFTSize];
                    IQSet.Frequencies = new double[IQCaptureFFTRecordSize.FFTSize];
                    IQSet.IDataT = new double[IQCaptureFFTRecordSize.FFTSize];
                    IQSet.QDataT = new double[IQCaptureFFTRecordSize.FFTSize];
                    IQSet.Time = new double[IQCaptureFFTRecordSize.FFTSize];


                    // The device fills raw byte buffers. Each value takes 8 bytes, so for an
                    // FFTSize of 1024 each buffer is 8192 bytes.
                    IQCaptureGetFDomain.ShiftedFFt = new byte[IQCaptureFFTRecordSize.FFTSize * sizeof(double)];
                    IQCaptureGetFDomain.Frequency = new byte[IQCaptureFFTRecordSize.FFTSize * sizeof(double)];
                    // If the frequency-domain read fails, IQDataF and Frequencies stay all zeros,
                    // and the time-domain read below still runs.
                    ret = TargetFactory.Target.MSMMDMTarget.CallAPI("QMCC_FTM_IQ_Capture_GetFreqDomain", null, null, CommandObjectParser.GetSortedListFromCommandObject(IQCaptureGetFDomain), IQCaptureGetFDomain, false, false, true);
                    if (ret == 1)
                    {
                        unsafe
                        {
                            // Pinning keeps the byte arrays from moving during the pointer reads.
                            // Each group of 8 bytes is reinterpreted as a double in the machine's
                            // native byte order.
                            fixed (byte* frequencyPtr = IQCaptureGetFDomain.Frequency)
                            fixed (byte* fftPtr = IQCaptureGetFDomain.ShiftedFFt)
                            {
                                for (int i = 0; i < IQCaptureFFTRecordSize.FFTSize; i++)
                                {
                                    IQSet.IQDataF[i] = *((double*)fftPtr + i);
                                    IQSet.Frequencies[i] = *((double*)frequencyPtr + i);
                                }
                            }
                        }

                    }

                    IQCaptureGetTDomain.TimeI = new byte[IQCaptureFFTRecordSize.FFTSize * sizeof(double)];
                    IQCaptureGetTDomain.TimeQ = new byte[IQCaptureFFTRecordSize.FFTSize * sizeof(double)];
                    IQCaptureGetTDomain.Time = new byte[IQCaptureFFTRecordSize.FFTSize * sizeof(double)];

                    // This call runs whether or not the frequency-domain read succeeded. It
                    // depends only on the record size call above.
                    ret = TargetFactory.Target.MSMMDMTarget.CallAPI("QMCC_FTM_IQ_Capture_GetTimeDomain", null, null, CommandObjectParser.GetSortedListFromCommandObject(IQCaptureGetTDomain), IQCaptureGetTDomain, false, false, true);
                    if (ret == 1)
                    {
                        unsafe
                        {
                            // The same 8-bytes-per-double reinterpretation as the frequency data,
                            // across three parallel buffers of FFTSize values.
                            fixed (byte* timePtr = IQCaptureGetTDomain.Time)
                            fixed (byte* timeIPtr = IQCaptureGetTDomain.TimeI)
                            fixed (byte* timeQPtr = IQCaptureGetTDomain.TimeQ)
                            {
                                for (int j = 0; j < IQCaptureFFTRecordSize.FFTSize; j++)
                                {
                                    IQSet.IDataT[j] = *((double*)timeIPtr + j);
                                    IQSet.QDataT[j] = *((double*)timeQPtr + j);
                                    IQSet.Time[j] = *((double*)timePtr + j);
                                }
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Writes three CSV files (raw, frequency, time) and returns true. If IQRaw is empty,
        /// nothing is written and the method returns false. The frequency and time files read
        /// IQDataF, Frequencies, Time, IDataT and QDataT, so AnalyzeIqSamples must have filled
        /// those arrays first.
        /// </summary>
        public static bool SaveIqSamplesToCsv(IQSet iqSet, string fileLocation, string technology, string groupName = "", string binFileName = null)
        {
            bool isSaved = false;

            if (iqSet.IQRaw.Length > 0)
            {
                string fileNameRaw;
                string fileNameFreq;
                string fileNameTime;

                // Without a bin file name, the names carry the technology, the group and the time
                // of day. hhmmss is a 12-hour clock with no date, so two saves in the same second,
                // or twelve hours apart, write over the same files.
                if (string.IsNullOrEmpty(binFileName))
                {
                    var techDef = technology + "_";
                    var dateTimePart = groupName + DateTime.Now.ToString("hhmmss") + ".csv";
                    fileNameRaw = fileLocation + "\\" + techDef + "iq_raw_" + dateTimePart;
                    fileNameFreq = fileLocation + "\\" + techDef + "iq_freq_" + dateTimePart;
                    fileNameTime = fileLocation + "\\" + techDef + "iq_time_" + dateTimePart;
                }
                else
                {
                    // With a bin file name, the three names depend only on that name, so saving
                    // again with it overwrites the earlier files.
                    fileNameRaw = fileLocation + "\\iq_raw_" + binFileName + ".csv";
                    fileNameFreq = fileLocation + "\\iq_freq_" + binFileName + ".csv";
                    fileNameTime = fileLocation + "\\iq_time_" + binFileName + ".csv";
                }

                StringBuilder sb = new StringBuilder();

                sb.Clear();
                // Every row, including the header, ends with a trailing comma.
                sb.Append("I,Q,");
                sb.Append(Environment.NewLine);

                if (iqSet.SampleDataFormat == 0)
                {
                    // For example, an array of 6 elements gives 3 rows: (0,1), (2,3) and (4,5).
                    for (int i = 0; i < iqSet.IQRaw.Length; i += 2)
                    {
                        sb.Append(iqSet.IQRaw[i]);
                        sb.Append(",");
                        sb.Append(iqSet.IQRaw[i + 1]);
                        sb.Append(",");
                        sb.Append(Environment.NewLine);
                    }
                }
                else if (iqSet.SampleDataFormat == 1)
                {
                    int numPackedItems = 2;
                    int sizeOfUShort = 2;
                    ushort[] ArrUshort = new ushort[iqSet.NumberOfSamples * numPackedItems];
                    // The copy length is NumberOfSamples*2*2 bytes, so IQRaw must hold at least
                    // that many bytes. For example, 1000 samples need 4000 bytes and give 2000
                    // ushorts in 1000 rows.
                    Buffer.BlockCopy(iqSet.IQRaw, 0, ArrUshort, 0, iqSet.NumberOfSamples * numPackedItems * sizeOfUShort);
                    for (int i = 0; i < ArrUshort.Length; i += 2)
                    {
                        sb.Append(ArrUshort[i]);
                        sb.Append(",");
                        sb.Append(ArrUshort[i + 1]);
                        sb.Append(",");
                        sb.Append(Environment.NewLine);
                    }
                }

                // false overwrites any existing file instead of appending. Dispose closes the
                // writer anyway, so the explicit Close only flushes earlier.
                using (var sw = new StreamWriter(fileNameRaw, false))
                {
                    sw.Write(sb.ToString());
                    sw.Close();
                }

                StringBuilder sbF = new StringBuilder();

                sbF.Clear();
                sbF.Append("Frequency,FFT,");
                sbF.Append(Environment.NewLine);

                // One row per FFT bin. The loop count comes from IQDataF, so Frequencies must be
                // at least as long.
                for (int i = 0; i < iqSet.IQDataF.Length; ++i)
                {
                    sbF.Append(iqSet.Frequencies[i]);
                    sbF.Append(",");
                    sbF.Append(iqSet.IQDataF[i]);
                    sbF.Append(",");
                    sbF.Append(Environment.NewLine);
                }

                using (var sw = new StreamWriter(fileNameFreq, false))
                {
                    sw.Write(sbF.ToString());
                    sw.Close();
                }
                StringBuilder sbT = new StringBuilder();

                sbT.Clear();
                sbT.Append("Time,TimeI,TimeQ,");
                sbT.Append(Environment.NewLine);

                // One row per time sample. IDataT and QDataT must be at least as long as Time.
                for (int i = 0; i < iqSet.Time.Length; ++i)
                {
                    sbT.Append(iqSet.Time[i]);
                    sbT.Append(",");
                    sbT.Append(iqSet.IDataT[i]);
                    sbT.Append(",");
                    sbT.Append(iqSet.QDataT[i]);
                    sbT.Append(",");
                    sbT.Append(Environment.NewLine);
                }

                using (var sw = new StreamWriter(fileNameTime, false))
                {
                    sw.Write(sbT.ToString());
                    sw.Close();
                }

                isSaved = true;
            }


            return isSaved;
        }

        /// <summary>
        /// Plot Frequency domain of IQ captured samples.
        /// </summary>
        public static QGraph LoadFDomainPreviewImage(List<double> frequencies, List<double> data)
        {
            // Zip stops at the shorter list, so extra frequencies or extra data points are dropped
            // instead of throwing.
            var combinedData = frequencies.Zip(data, (f, d) => new { Freq = f, Data = d });
            ObservableCollection<QChartCollection> myCollec = new ObservableCollection<QChartCollection>();
            var tempData = new List<QChartPointData>();
            foreach (var point in combinedData)
            {
                tempData.Add(new QChartPointData(point.Freq, point.Data));
            }

            var ThisQChartCollection = new QChartCollection(tempData, Brushes.Blue, "Frequency Domain");
            myCollec.Add(ThisQChartCollection);
            // Zoom controls are off because this chart is a fixed preview.
            var chart = new QGraph()
            {
                Background = Brushes.White,
#if false // the QGraph built (103) has no axis labels or zoom controls
                XAxisLabel = "Frequency",
                YAxisLabel = "Data",
                ShowZoomControls = false,
#endif
                ItemsSource = myCollec
            };

            return chart;
        }
        /// <summary>
        /// Returns filePath itself when it is a directory, otherwise the directory that contains
        /// it. Null or empty input throws ArgumentNullException. A path that does not exist throws
        /// from File.GetAttributes.
        /// </summary>
        public static string ValidateAndGetParentDirectory(string filePath)
        {
            string extractDocumentPath = string.Empty;

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException();
            }

            FileAttributes attr = File.GetAttributes(filePath);

            if (attr.HasFlag(FileAttributes.Directory))
            {
                extractDocumentPath = filePath;
            }
            else
            {
                // For a file at the root of a drive this is the root directory.
                // Directory.GetParent returns null only for a root path, and a root path is a
                // directory, so it takes the branch above.
                extractDocumentPath = Directory.GetParent(filePath).FullName;
            }

            return extractDocumentPath;
        }
        #endregion

        #region Radiobutton Group

        /// <summary>
        /// Unchecks every checked radio button in the given group that GetChildRadioButtons finds
        /// under parent. Buttons in other groups are left alone.
        /// </summary>
        public static void ClearRadioButtonGroup(string groupName, object parent)
        {
            var radioButtons = new List<RadioButton>();
            GetChildRadioButtons(radioButtons, parent);

            foreach (var uiElement in radioButtons)
            {
                // The group name comparison is ordinal and case-sensitive. A button with a null
                // GroupName would throw here.
                if (uiElement.GroupName.Equals(groupName)
                    && uiElement.IsChecked == true)
                {
                    uiElement.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Maps the capture type at index i to a display name. Types 0 to 8 have names. Any other
        /// value, or an empty list, keeps the default "Plot -i" label.
        /// </summary>
        public static string GetPlotName(int i, List<DebugInfo> debugInfoProperties)
        {
            string plotname = string.Format("Plot -{0}", i.ToString());
            // When the list is non-empty, i must be a valid index into it.
            if (debugInfoProperties.Count > 0)
            {
                if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 0)
                {
                    plotname = "ACLR lower";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 1)
                {
                    plotname = "ACLR center/SF";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 2)
                {
                    plotname = "ACLR upper";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 3)
                {
                    plotname = "ACLR center/EVM";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 4)
                {
                    plotname = "SF";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 5)
                {
                    plotname = "EVM/SF";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 6)
                {
                    plotname = "EVM";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 7)
                {
                    plotname = "EVM/ACLR";
                }
                else if (Convert.ToInt32(debugInfoProperties[i].CaptureType) == 8)
                {
                    plotname = "GSM PvT";
                }
            }
            return plotname;
        }
        #endregion

        /// <summary>
        /// Opens the IQ capture chart window modally, so the call returns only after the user
        /// closes the window.
        /// </summary>
        public static void ShowIQCaptureDialog(Dictionary<string, Dictionary<string, ChartMeasureModel>> sourceDictionary)
        {
            var viewModel = new IQCaptureChartViewModel(sourceDictionary);
            var window = new IQCaptureChartWindow();
            window.DataContext = viewModel;
            window.ShowDialog();
        }
        #region private methods

        /// <summary>
        /// Collects RadioButtons from the logical tree. It descends into every child that is a
        /// DependencyObject, so buttons inside a panel or other container under parent are
        /// reached.
        /// </summary>
        private static void GetChildRadioButtons(List<RadioButton> radioButtons, object parentObj)
        {
            // A parentObj that is not a DependencyObject becomes null here, and
            // LogicalTreeHelper.GetChildren then throws.
            var parent = parentObj as DependencyObject;

            foreach (var child in LogicalTreeHelper.GetChildren(parent))
            {
                if (child is RadioButton)
                {
                    radioButtons.Add(child as RadioButton);
                }
                if (child is DependencyObject)
                {
                    GetChildRadioButtons(radioButtons, child);
                }
            }
        }

        /// <summary>
        /// Appends the PropertySets for one carrier to the shared list and returns the list's total
        /// count, not this carrier's count. The wire type comes from each property's PropertyType
        /// attribute.
        /// </summary>
        private static int ParsePropertiesPerCarrier<PropClassType>(PropClassType properties, List<PropertySet> propertySetList)
        {
            int numProperties = 0;
            PropertySet ThisPropSet = new PropertySet();

            //// Get ordered properties ......
            List<PropertyInfo> orderedProperties = typeof(PropClassType).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                                        .Select(property => new { Property = property, Value = property.GetValue(properties, null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false) })
                                                                        .Where(value => value.Value != null)
                                                                        .OrderBy(property => property.Order == null ? -1 : property.Order.FieldOrder).Select(value => value.Property).ToList();

            // A carrier object that exposes SelectCarrier is parsed only when it is true. An
            // object without that property, or with a null value, which the filter above removes,
            // is always parsed.
            PropertyInfo[] propertyInfo = orderedProperties.Where(x => x.Name.Equals("SelectCarrier")).ToArray<PropertyInfo>();

            bool isCarrierSelected = false;

            if (propertyInfo.Length > 0)
            {
                if (propertyInfo[0].Name.Equals("SelectCarrier"))
                {
                    isCarrierSelected = Convert.ToBoolean(propertyInfo[0].GetValue(properties, null));
                    if (!isCarrierSelected)
                    {
                        // This returns the existing count, so an unselected carrier leaves the
                        // running total unchanged.
                        return propertySetList.Count;
                    }
                }
            }

            foreach (var ThisProperty in orderedProperties)
            {
                // Each MultiSlotProperties entry is expanded slot by slot, in list order, in the
                // same way as the V2 parser.
                if (ThisProperty.Name == "MultiSlotProperties")
                {
                    List<MultiSlotProperties> temp = (List<MultiSlotProperties>)ThisProperty.GetValue(properties);
                    for (int i = 0; i < temp.Count; i++)
                    {
                        List<PropertyInfo> orderedMultiSlotProperties = typeof(MultiSlotProperties).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                                                                   .Select(property => new { Property = property, Value = property.GetValue(temp[i], null), Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false) })
                                                                                                   .Where(value => value.Value != null)
                                                                                                   .OrderBy(property => property.Order == null ? -1 : property.Order.FieldOrder).Select(value => value.Property).ToList();

                        foreach (var ThisMultiSlotProperty in orderedMultiSlotProperties)
                        {
                            if (!GetPropertyValue<MultiSlotProperties>(ThisMultiSlotProperty, temp[i], ref ThisPropSet.PropValue))
                            {
                                continue;
                            }

                            object[] thisProperyAttributes = Attribute.GetCustomAttributes(ThisMultiSlotProperty);
                            foreach (object attr in thisProperyAttributes)
                            {
                                if (attr is PropertyTypeAttribute)
                                {
                                    PropertyTypeAttribute MultiSlotPropertyType = (PropertyTypeAttribute)attr;
                                    ThisPropSet.PropType = Convert.ToUInt32(MultiSlotPropertyType.GetValue());
                                }
                            }
                            propertySetList.Add(ThisPropSet);
                        }
                    }
                }
                else
                {
                    // Get each property value and prepare Property Set
                    if (!GetPropertyValue<PropClassType>(ThisProperty, properties, ref ThisPropSet.PropValue))
                    {
                        continue;
                    }

                    object[] thisProperyAttributes = Attribute.GetCustomAttributes(ThisProperty);
                    foreach (object attr in thisProperyAttributes)
                    {
                        if (attr is PropertyTypeAttribute)
                        {
                            PropertyTypeAttribute propertyType = (PropertyTypeAttribute)attr;
                            ThisPropSet.PropType = Convert.ToUInt32(propertyType.GetValue());
                        }
                    }
                    propertySetList.Add(ThisPropSet);
                }
            }
            numProperties = propertySetList.Count;

            return numProperties;
        }

        /// <summary>
        /// Converts one property to the long carried in a PropertySet and returns whether the
        /// property goes into the packet at all. The value goes through ToString first, so every
        /// rule below parses text. An empty string, or a class with no branch here, returns false
        /// and the property is dropped.
        /// </summary>
        private static bool GetPropertyValue<PropClass>(PropertyInfo propertyInfo, PropClass properties, ref long propertyValue)
        {
            bool getValue = false;

            string propValue = propertyInfo.GetValue(properties, null).ToString();

            if (string.IsNullOrEmpty(propValue))
            {
                return getValue;
            }

            // The check uses the runtime type with exact equality, so a subclass of a listed class
            // matches nothing and all its properties are dropped.
            var propertyClass = properties.GetType();

            if (propertyClass.Equals(typeof(RadioConfigProperties)))
            {
                getValue = GetRadioConfigPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(RxMeasureProperties)))
            {
                getValue = GetRxMeasurePropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(TxControlProperties)))
            {
                getValue = GetTxControlPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(MultiSlotProperties)))
            {
                getValue = GetMultiSlotPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(TxMeasureProperties)))
            {
                getValue = GetTxMeasurePropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(IQCaptureProperties)))
            {
                getValue = GetIQCapturePropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(RRAProperties)))
            {
                getValue = GetRRAPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(MSimConfigProperties)))
            {
                getValue = GetMSimConfigPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(ARAProperties)))
            {
                getValue = GetARAPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(TxInfoProperties)))
            {
                getValue = GetTXInfoPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(ACAProperties)))
            {
                getValue = GetACAPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(RfPathInformationProperties)))
            {
                getValue = GetRFPathInfoPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(AcquireDLSignalIn)))
            {
                getValue = GetLTENSACQPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(StartNBDataPathIn)))
            {
                getValue = GetLTENBNSDataPathPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(ConfigureNBULWaveformIn)))
            {
                getValue = GetLTENBNSULWfPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(ConfigureNBULLevelIn)))
            {
                getValue = GetLTENBNSULLevelPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(RxChainProperties)))
            {
                getValue = GetRxChainPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(LTEUlcaNsMultiSccProperties)))
            {
                getValue = GetMultiSccPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(LTEUlcaNsMultiSccV2Properties)))
            {
                getValue = GetMultiSccPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(LTEDlcaNsMultiSccProperties)))
            {
                getValue = GetDlcaMultiSccPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(IRATConfigProperties)))
            {
                getValue = GetIRATConfigPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            else if (propertyClass.Equals(typeof(ThermIn)))
            {
                getValue = GetThermInPropertyValue(propertyInfo, propValue, ref propertyValue);
            }
            return getValue;
        }

        /// <summary>
        /// Selection and antenna-number fields are never sent. Everything else except
        /// EnableXOFreqAdjust must parse as Int64 or the conversion throws.
        /// </summary>
        private static bool GetRadioConfigPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            if (propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("Rx0AntennaNumber") ||
                propertyInfo.Name.Equals("Rx1AntennaNumber") ||
                propertyInfo.Name.Equals("Rx2AntennaNumber") ||
                propertyInfo.Name.Equals("Rx3AntennaNumber") ||
                propertyInfo.Name.Equals("Tx0AntennaNumber") ||
                propertyInfo.Name.Equals("RFMContextRx0AntennaNumber") ||
                propertyInfo.Name.Equals("RFMContextRx1AntennaNumber") ||
                propertyInfo.Name.Equals("RFMContextRx2AntennaNumber") ||
                propertyInfo.Name.Equals("RFMContextRx3AntennaNumber"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else if (propertyInfo.Name.Equals("EnableXOFreqAdjust"))
            {
                // An action flag: the set goes out with value 0 only when the flag is true, so the
                // presence of its type tag is the signal.
                getValue = Convert.ToBoolean(propValue);
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// Action flags are sent with value 0 when true. Measured results, capture settings and
        /// carrier selection are never sent. Any other field must parse as Int64.
        /// </summary>
        private static bool GetRxMeasurePropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            if (propertyInfo.Name.Equals("ActionMeasureRxAgc") ||
                propertyInfo.Name.Equals("ActionMeasureLnaGainState") ||
                propertyInfo.Name.Equals("ActionMeasureEstimatedSensitivity") ||
                propertyInfo.Name.Equals("ActionMeasureCtoN") ||
                propertyInfo.Name.Equals("ActionMeasurePeakFrequency") ||
                propertyInfo.Name.Equals("ActionFetchRawIqSamples") ||
                propertyInfo.Name.Equals("ActionMeasureNoToneEstimatedSensitivity") ||
                propertyInfo.Name.Equals("ActionMeasureRXFrequencyError") ||
                propertyInfo.Name.Equals("ActionApplyFrequencyCorrectionToTXPLL") ||
                propertyInfo.Name.Equals("ActionMeasureMultiTonesEstimatedSensitivity") ||
                propertyInfo.Name.Equals("ActionMeasureMultiTonesPeakFrequency") ||
                propertyInfo.Name.Equals("ActionMeasureMultiTonesCtoN"))
            {
                getValue = Convert.ToBoolean(propValue);
                propertyValue = 0;
            }
            else if (
                propertyInfo.Name.Equals("MeasuredRxAgc") ||
                propertyInfo.Name.Equals("MeasuredLnaGainState") ||
                propertyInfo.Name.Equals("MeasuredEstimatedSensitivity") ||
                propertyInfo.Name.Equals("MeasuredCtoN") ||
                propertyInfo.Name.Equals("ReceiverGainControlType") ||
                propertyInfo.Name.Equals("MeasuredPeakFrequency") ||
                propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("NumberOfIqSamples") ||
                propertyInfo.Name.Equals("IqDataFormat") ||
                propertyInfo.Name.Equals("SamplingFrequency") ||
                propertyInfo.Name.Equals("RxIqSetPerCarrier") ||
                propertyInfo.Name.Equals("MeasuredNoToneEstimatedSensitivity") ||
                propertyInfo.Name.Equals("SpurNum") ||
                propertyInfo.Name.Equals("SpurFreqOffset") ||
                propertyInfo.Name.Equals("SpurLevel") ||
                propertyInfo.Name.Equals("RXAGCMin") ||
                propertyInfo.Name.Equals("RXAGCMax") ||
                propertyInfo.Name.Equals("RXAGCStdDev") ||
                propertyInfo.Name.Equals("CTONMin") ||
                propertyInfo.Name.Equals("CTONMax") ||
                propertyInfo.Name.Equals("CTONStdDev") ||
                propertyInfo.Name.Equals("SensitivityMin") ||
                propertyInfo.Name.Equals("SensitivityMax") ||
                propertyInfo.Name.Equals("SensitivityStddev") ||
                propertyInfo.Name.Equals("NoToneSensitivityMin") ||
                propertyInfo.Name.Equals("NoToneSensitivityMax") ||
                propertyInfo.Name.Equals("NoToneSensitivityStdDev") ||
                propertyInfo.Name.Equals("DebugInfo") ||
                propertyInfo.Name.Equals("DebugInfo1") ||
                propertyInfo.Name.Equals("DebugInfo2") ||
                propertyInfo.Name.Equals("RXFrequencyError") ||
                propertyInfo.Name.Equals("NumOfCaptures"))

            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// SelectCarrier and ContiguousSlotNum are never sent.
        /// </summary>
        private static bool GetTxControlPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("SelectCarrier") || propertyInfo.Name.Equals("ContiguousSlotNum"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                if (propertyInfo.Name.Equals("ULBurstPattern"))
                {
                    getValue = true;
                    // The burst pattern is read as hexadecimal text. For example, "FF" gives 255
                    // and "1F0" gives 496.
                    propertyValue = Convert.ToInt64(propValue, 16);
                }
                else if (propertyInfo.Name.Equals("OverrideUEPowerClass"))
                {
                    // "-1" leaves the power class out of the packet. Any other value is parsed as
                    // a decimal integer.
                    if (propValue == "-1")
                    {
                        getValue = false;
                        propertyValue = 0;
                    }
                    else
                    {
                        getValue = true;
                        propertyValue = Convert.ToInt64(propValue);
                    }
                }
                else
                {
                    getValue = true;
                    propertyValue = Convert.ToInt64(propValue);
                }
            }
            return getValue;
        }

        /// <summary>
        /// Every field of a slot is sent as parsed from text. A value that does not parse as Int64
        /// throws.
        /// </summary>
        private static bool GetMultiSlotPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = true;
            propertyValue = Convert.ToInt64(propValue);
            return getValue;
        }

        private static bool GetIRATConfigPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = true;
            propertyValue = Convert.ToInt64(propValue);
            return getValue;
        }

        private static bool GetThermInPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = true;
            propertyValue = Convert.ToInt64(propValue);
            return getValue;
        }

        /// <summary>
        /// Action flags are sent with value 0 when true. Only the six listed selectors are sent
        /// with their parsed value, and every other field is left out.
        /// </summary>
        private static bool GetTxMeasurePropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("ActionMeasurePower") ||
                propertyInfo.Name.Equals("ActionMeasureTxTotal") ||
                propertyInfo.Name.Equals("ActionMeasureEVM") ||
                propertyInfo.Name.Equals("ActionMeasureACLR") ||
                propertyInfo.Name.Equals("ActionMeasureVSWR") ||
                propertyInfo.Name.Equals("ActionReportDebugData") ||
                propertyInfo.Name.Equals("ActionMeasureSpectrumFlatness") ||
                propertyInfo.Name.Equals("ActionMeasurePhaseError") ||
                propertyInfo.Name.Equals("ActionMeasureORFSModulation") ||
                propertyInfo.Name.Equals("ActionMeasureORFSSwitching") ||
                propertyInfo.Name.Equals("ActionMeasurePVT") ||
                propertyInfo.Name.Equals("ActionMeasureSEM") ||
                propertyInfo.Name.Equals("ActionMeasureOBW"))
            {
                getValue = Convert.ToBoolean(propValue);
                propertyValue = 0;
            }
            else if (
                propertyInfo.Name.Equals("NumberOfAverages") ||
                propertyInfo.Name.Equals("TxCarrier") ||
                propertyInfo.Name.Equals("TxDevice") ||
                propertyInfo.Name.Equals("Subscriber") ||
                propertyInfo.Name.Equals("Technology") ||
                propertyInfo.Name.Equals("SubTechnology"))
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }
            else
            {
                getValue = false;
                propertyValue = 0;
            }

            return getValue;
        }

        /// <summary>
        /// Action flags are sent with value 0 when true. Fields that describe the capture buffer
        /// are never sent. Any other field must parse as Int64.
        /// </summary>
        private static bool GetIQCapturePropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("IqCaptureActionGetConfig") ||
                propertyInfo.Name.Equals("IqCaptureActionAcquire") ||
                propertyInfo.Name.Equals("IqCaptureActionFetch"))
            {
                getValue = Convert.ToBoolean(propValue);
                propertyValue = 0;
            }
            else if (
                propertyInfo.Name.Equals("SamplingFrequency") ||
                propertyInfo.Name.Equals("MaxSampleSize") ||
                propertyInfo.Name.Equals("MaxDiagSize") ||
                propertyInfo.Name.Equals("SampleOffset") ||
                propertyInfo.Name.Equals("NumberOfSampleBytes") ||
                propertyInfo.Name.Equals("SampleDataFormat"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// propertyValue is reset first, so every excluded case leaves 0.
        /// </summary>
        private static bool GetRRAPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            propertyValue = 0;
            switch (propertyInfo.Name)
            {
                case "SelectCarrier":
                case "RfmDevice":
                case "SignalPath":
                case "AntennaPath":
                case "AntennaNumber":
                case "PLLID":
                case "Msim_Tune_Away":
                case "RFMContextProperties":
                case "NBID":
                case "LaneID":
                    getValue = false;
                    break;
                case "RFMContext":
                case "ENDC":
                    // RFMContext and ENDC are sent as 1 when true and left out when false. Text
                    // other than "True" or "False" throws.
                    propertyValue =  Convert.ToBoolean(propValue)? 1 : 0;
                    getValue = Convert.ToBoolean(propValue);
                    break;
                default:
                    propertyValue = Convert.ToInt64(propValue);
                    getValue = true;
                    break;
            }

            return getValue;
        }

        /// <summary>
        /// Every field except SelectCarrier is sent as a parsed Int64.
        /// </summary>
        private static bool GetMSimConfigPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("SelectCarrier"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        private static bool GetARAPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("Technology"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// Action flags are sent with value 0 when true. Device, path, power and reserved fields
        /// are never sent.
        /// </summary>
        private static bool GetTXInfoPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("ActionTargetMaxTxPower") ||
                propertyInfo.Name.Equals("ActionPCLToPowerMapping") ||
                propertyInfo.Name.Equals("ActionDesiredTxPowerLimitNV"))
            {
                getValue = Convert.ToBoolean(propValue);
                propertyValue = 0;
            }
            else if (
                propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("RfmDevice") ||
                propertyInfo.Name.Equals("SignalPath") ||
                propertyInfo.Name.Equals("AntennaPath") ||
                propertyInfo.Name.Equals("PCLIndex") ||
                propertyInfo.Name.Equals("PCLSpecificPower") ||
                propertyInfo.Name.Equals("TargetMaxTxPower") ||
                propertyInfo.Name.Equals("DesiredTxPowerLimit") ||
                propertyInfo.Name.Equals("Reserved1") ||
                propertyInfo.Name.Equals("Reserved2") ||
                propertyInfo.Name.Equals("Reserved3") ||
                propertyInfo.Name.Equals("Reserved4") ||
                propertyInfo.Name.Equals("Reserved5") ||
                propertyInfo.Name.Equals("Reserved6") ||
                propertyInfo.Name.Equals("Reserved7"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else if (propertyInfo.Name.Equals("PowerClass"))
            {
                // PowerClass is always included, with value 0 whatever its text is.
                propertyValue = 0;
                getValue = true;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// Identification and state fields are never sent. All other fields are sent as parsed
        /// Int64 values.
        /// </summary>
        private static bool GetACAPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("RfmDevice") ||
                propertyInfo.Name.Equals("SignalPath") ||
                propertyInfo.Name.Equals("AntennaPath") ||
                propertyInfo.Name.Equals("SubscriptionIndex") ||
                propertyInfo.Name.Equals("Technology") ||
                propertyInfo.Name.Equals("RxTxIndicator") ||
                propertyInfo.Name.Equals("ChainIndex") ||
                propertyInfo.Name.Equals("CarrierIndex") ||
                propertyInfo.Name.Equals("AntennaNumber") ||
                propertyInfo.Name.Equals("CurrentASDIVConfig") ||
                propertyInfo.Name.Equals("CurrentCalibrationState") ||
                propertyInfo.Name.Equals("PendingASDIVConfig") ||
                propertyInfo.Name.Equals("PendingCalibrationState"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// ErrorCode and Technology are never sent. Every other field must parse as Int64.
        /// </summary>
        private static bool GetRFPathInfoPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;
            if (propertyInfo.Name.Equals("ErrorCode") ||
                propertyInfo.Name.Equals("Technology"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// Every field is sent. A value that does not parse as Int64 throws.
        /// </summary>
        private static bool GetLTENSACQPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            propertyValue = Convert.ToInt64(propValue);
            getValue = true;

            return getValue;
        }

        private static bool GetLTENBNSDataPathPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            propertyValue = Convert.ToInt64(propValue);
            getValue = true;

            return getValue;
        }

        private static bool GetLTENBNSULWfPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            propertyValue = Convert.ToInt64(propValue);
            getValue = true;

            return getValue;
        }

        private static bool GetLTENBNSULLevelPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            propertyValue = Convert.ToInt64(propValue);
            getValue = true;

            return getValue;
        }

        /// <summary>
        /// Carrier selection and the Rx0 to Rx3 fields are never sent. Every other field is sent as
        /// parsed.
        /// </summary>
        private static bool GetRxChainPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            if (propertyInfo.Name.Equals("SelectCarrier") ||
                propertyInfo.Name.Equals("Rx0") ||
                propertyInfo.Name.Equals("Rx1") ||
                propertyInfo.Name.Equals("Rx2") ||
                propertyInfo.Name.Equals("Rx3"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }

        /// <summary>
        /// Shared by both UL CA multi-SCC property classes. Every field is sent as parsed.
        /// </summary>
        private static bool GetMultiSccPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            propertyValue = Convert.ToInt64(propValue);
            getValue = true;

            return getValue;
        }

        /// <summary>
        /// Every field except SelectCarrier is sent as a parsed Int64.
        /// </summary>
        private static bool GetDlcaMultiSccPropertyValue(PropertyInfo propertyInfo, string propValue, ref long propertyValue)
        {
            bool getValue = false;

            if (propertyInfo.Name.Equals("SelectCarrier"))
            {
                getValue = false;
                propertyValue = 0;
            }
            else
            {
                propertyValue = Convert.ToInt64(propValue);
                getValue = true;
            }

            return getValue;
        }
        #endregion
    }
}
