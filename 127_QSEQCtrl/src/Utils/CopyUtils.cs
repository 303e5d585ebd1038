/*
 * Copies test-record schema objects so parts of one test plan can be placed into other instances.
 * The flat Copy methods copy a fixed set of scalar fields from a source into a target the caller
 * supplies, and they return that same target. Any other field of the target keeps its old value.
 * The AbstractConfig branch copies more deeply: CopyAbstractConfig builds a new config and calls
 * the handover, measure and limit-per-band copiers. Those copiers use private reflection helpers
 * that read a property named values or value from each wrapper and set a copy of it on a fresh
 * instance. Every catch block rethrows, so failures such as a null source reach the caller.
 */
using QSEQ_TestRecord_Schema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace QSEQCtrl.Utils
{
    /// <summary>
    /// Stateless static helpers. Each public method works only on its arguments and the objects it
    /// creates, so callers can use them in any order.
    /// </summary>
    public static class CopyUtils
    {
        #region COMMON

        /// <summary>
        /// Returns a new S whose public properties hold the source's values. It builds and compiles
        /// an expression equivalent to source =&gt; new S { P = source.P, ... } for each property
        /// returned by GetProperties. The copy is shallow: reference-typed property values are
        /// shared, not cloned. S needs a public parameterless constructor and every bound property
        /// needs a setter, or building the expression throws. A null source makes the compiled
        /// delegate throw NullReferenceException on its first property read, so callers check for
        /// null first, as CopyMeasureAbstract does.
        /// </summary>
        public static S CopyFrom<S>(S source) where S : class
        {
            try
            {
                ParameterExpression parameterExpression = Expression.Parameter(typeof(S), "source");
                List<MemberBinding> memberBindingList = new List<MemberBinding>();
                PropertyInfo[] properties = typeof(S).GetProperties();
                // Each binding assigns a property of the new object from the same-named property
                // of the parameter. The copy therefore covers exactly the properties in this
                // array.
                foreach (PropertyInfo property in properties)
                {
                    PropertyInfo prop = typeof(S).GetProperty(property.Name);
                    MemberBinding memberBinding = Expression.Bind(prop, Expression.Property(parameterExpression, property));
                    memberBindingList.Add(memberBinding);
                }

                MemberInitExpression memberInitExpression = Expression.MemberInit(Expression.New(typeof(S)), memberBindingList.ToArray());
                Expression<Func<S, S>> lambda = Expression.Lambda<Func<S, S>>(memberInitExpression, new ParameterExpression[] { parameterExpression });
                // The lambda is compiled again on every call; nothing is cached between calls for
                // the same S.
                Func<S, S> func = lambda.Compile();
                return func(source);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller without recovery, as every catch block in this class
                // does.
                throw ex;
            }
        }
        #endregion

        #region ABSTRACT
        /// <summary>
        /// Returns the array that ArrayUtils&lt;T&gt;.ResizeArray produces for newArray and the
        /// source length, after filling it with the source elements. Callers must use the return
        /// value, not their own newArray reference. The loop runs to the result's length but reads
        /// array[i], so the result must not be longer than the source. Elements are copied by
        /// assignment, so for a reference type T both arrays share the same elements. Example: if
        /// the resize yields length 3 for a source {"a","b","c"}, the result holds "a", "b" and "c"
        /// at indexes 0 to 2.
        /// </summary>
        private static T[] CopyArrayValues<T>(T[] array, T[] newArray)
        {
            try
            {
                newArray = ArrayUtils<T>.ResizeArray(newArray, array.Length);
                for (int i = 0; i < newArray.Length; i++)
                {
                    newArray.SetValue(array[i], i);
                }

                return newArray;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Produces a fresh T whose values array is a copy of oldObject's. The array is found by
        /// reflection on a property literally named values. The incoming newObject is replaced by
        /// new T() at once, so whatever callers pass for it has no effect. valueType selects the
        /// element type for the cast: string, ChBW or SCS. The cast throws InvalidCastException if
        /// the stored array has a different element type. For any other valueType, newArrayValues
        /// stays null.
        /// </summary>
        private static T CopyHandoverObject<T>(T oldObject, T newObject, Type valueType) where T : new()
        {
            try
            {
                newObject = new T();

                // If T has no values property, GetProperty returns null and the GetValue call
                // throws NullReferenceException. A null oldObject fails the same way at GetType.
                Array oldArrayValues = (Array)oldObject.GetType().GetProperty("values").GetValue(oldObject, null);
                Array newArrayValues = null;
                if (valueType == typeof(string))
                {
                    newArrayValues = CopyArrayValues((string[])oldArrayValues, new string[] { });
                }
                else if (valueType == typeof(ChBW))
                {
                    newArrayValues = CopyArrayValues((ChBW[])oldArrayValues, new ChBW[] { });
                }
                else if (valueType == typeof(SCS))
                {
                    newArrayValues = CopyArrayValues((SCS[])oldArrayValues, new SCS[] { });
                }

                PropertyInfo newObjectValuesPropertyInfo = newObject.GetType().GetProperty("values");
                // An array is not IConvertible, so Convert.ChangeType returns it unchanged only
                // when its runtime type equals the property type; otherwise it throws
                // InvalidCastException. A null value comes back as null for a non-value property
                // type.
                newObjectValuesPropertyInfo.SetValue(newObject, Convert.ChangeType(newArrayValues, newObjectValuesPropertyInfo.PropertyType), null);

                return newObject;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same reflection pattern as CopyHandoverObject, for measure wrappers. The
        /// recognised element types are decimal, bool, Mod, OFDM, RmcType and RBAlloc. Each branch
        /// casts the stored values array to its element type before CopyArrayValues copies it. The
        /// newObject argument is likewise overwritten with a new T, and the result is a separate
        /// wrapper with its own array.
        /// </summary>
        private static T CopyMeasureObject<T>(T oldObject, T newObject, Type valueType) where T : new()
        {
            try
            {
                newObject = new T();

                Array oldArrayValues = (Array)oldObject.GetType().GetProperty("values").GetValue(oldObject, null);
                Array newArrayValues = null;
                if (valueType == typeof(decimal))
                {
                    newArrayValues = CopyArrayValues((decimal[])oldArrayValues, new decimal[] { });
                }
                else if (valueType == typeof(bool))
                {
                    newArrayValues = CopyArrayValues((bool[])oldArrayValues, new bool[] { });
                }
                else if (valueType == typeof(Mod))
                {
                    newArrayValues = CopyArrayValues((Mod[])oldArrayValues, new Mod[] { });
                }
                else if (valueType == typeof(OFDM))
                {
                    newArrayValues = CopyArrayValues((OFDM[])oldArrayValues, new OFDM[] { });
                }
                else if (valueType == typeof(RmcType))
                {
                    newArrayValues = CopyArrayValues((RmcType[])oldArrayValues, new RmcType[] { });
                }
                else if (valueType == typeof(RBAlloc))
                {
                    newArrayValues = CopyArrayValues((RBAlloc[])oldArrayValues, new RBAlloc[] { });
                }

                PropertyInfo newObjectValuesPropertyInfo = newObject.GetType().GetProperty("values");
                newObjectValuesPropertyInfo.SetValue(newObject, Convert.ChangeType(newArrayValues, newObjectValuesPropertyInfo.PropertyType), null);
                return newObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies a single property named value rather than an array, and returns a new T; the
        /// newObject argument is overwritten first. Only decimal is recognised. The boxed source
        /// value is unboxed as decimal, so a stored value of any other type throws
        /// InvalidCastException at that cast.
        /// </summary>
        private static T CopyLimitPerBandObject<T>(T oldObject, T newObject, Type valueType) where T : new()
        {
            try
            {
                newObject = new T();

                object oldValue = oldObject.GetType().GetProperty("value").GetValue(oldObject, null);
                object newValue = null;
                if (valueType == typeof(decimal))
                {
                    newValue = (decimal)oldValue;
                }

                PropertyInfo newObjectValuesPropertyInfo = newObject.GetType().GetProperty("value");
                // decimal is IConvertible, so ChangeType can store the value into a value property
                // of another numeric type as well as into a decimal one.
                newObjectValuesPropertyInfo.SetValue(newObject, Convert.ChangeType(newValue, newObjectValuesPropertyInfo.PropertyType), null);

                return newObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Abstract

        /// <summary>
        /// Copies only ID into the existing testPlanTo and returns that same instance. No other
        /// member of the target is changed.
        /// </summary>
        public static QSEQTestRecordTestPlan CopyTestPlan(QSEQTestRecordTestPlan testPlanFrom, QSEQTestRecordTestPlan testPlanTo)
        {
            try
            {
                testPlanTo.ID = testPlanFrom.ID;

                return testPlanTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the tech-level values into techTo in place and returns it. Each optional value is
        /// copied together with its Specified flag, which keeps the pair consistent in the target.
        /// </summary>
        public static QSEQTestRecordTestPlanTech CopyTech(QSEQTestRecordTestPlanTech techFrom, QSEQTestRecordTestPlanTech techTo)
        {
            try
            {
                techTo.name = techFrom.name;
                techTo.dlCarriers = techFrom.dlCarriers;
                techTo.dlCarriersSpecified = techFrom.dlCarriersSpecified;
                techTo.ulCarriers = techFrom.ulCarriers;
                techTo.ulCarriersSpecified = techFrom.ulCarriersSpecified;
                techTo.defaultSequenceStart = techFrom.defaultSequenceStart;
                techTo.defaultSequenceStop = techFrom.defaultSequenceStop;

                // AbstractConfig is assigned by reference, so both techs share one config object
                // and later edits through either one affect both. CopyAbstractConfig is the method
                // that builds a separate config.
                techTo.AbstractConfig = techFrom.AbstractConfig;

                return techTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies testMode, the self-test settings, triggerType and the ignoreDefaultSequenceStart
        /// and ignoreDefaultSequenceStop settings into sequenceTo, each with its Specified flag.
        /// Returns the same instance.
        /// </summary>
        public static QSEQTestRecordTestPlanTechSequence CopySequence(QSEQTestRecordTestPlanTechSequence sequenceFrom, QSEQTestRecordTestPlanTechSequence sequenceTo)
        {
            try
            {
                sequenceTo.testMode = sequenceFrom.testMode;
                sequenceTo.txSelfTest = sequenceFrom.txSelfTest;
                sequenceTo.txSelfTestSpecified = sequenceFrom.txSelfTestSpecified;
                sequenceTo.rxSelfTest = sequenceFrom.rxSelfTest;
                sequenceTo.rxSelfTestSpecified = sequenceFrom.rxSelfTestSpecified;
                sequenceTo.triggerType = sequenceFrom.triggerType;
                sequenceTo.triggerTypeSpecified = sequenceFrom.triggerTypeSpecified;
                sequenceTo.ignoreDefaultSequenceStart = sequenceFrom.ignoreDefaultSequenceStart;
                sequenceTo.ignoreDefaultSequenceStartSpecified = sequenceFrom.ignoreDefaultSequenceStartSpecified;
                sequenceTo.ignoreDefaultSequenceStop = sequenceFrom.ignoreDefaultSequenceStop;
                sequenceTo.ignoreDefaultSequenceStopSpecified = sequenceFrom.ignoreDefaultSequenceStopSpecified;

                return sequenceTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the band number, subBand, the dl and ul BW classes and rxChains into bandTo in
        /// place, and returns bandTo.
        /// </summary>
        public static QSEQTestRecordTestPlanTechSequenceBand CopyBand(
         QSEQTestRecordTestPlanTechSequenceBand bandFrom,
         QSEQTestRecordTestPlanTechSequenceBand bandTo)
        {
            try
            {
                bandTo.number = bandFrom.number;
                bandTo.subBand = bandFrom.subBand;
                bandTo.dlBWClass = bandFrom.dlBWClass;
                bandTo.ulBWClass = bandFrom.ulBWClass;
                bandTo.rxChains = bandFrom.rxChains;

                // As in CopyTech, the config object is shared with the source, not duplicated.
                bandTo.AbstractConfig = bandFrom.AbstractConfig;

                return bandTo;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies Value, whenTestMode and whenTestModeSpecified into the existing target, so the
        /// copied ID keeps the same test-mode condition.
        /// </summary>
        public static QSEQTestRecordTestPlanTechSequenceBandSectionGroupID CopySectionGroupId(
            QSEQTestRecordTestPlanTechSequenceBandSectionGroupID sectionGroupIdFrom, QSEQTestRecordTestPlanTechSequenceBandSectionGroupID sectionGroupIdTo)
        {
            try
            {
                sectionGroupIdTo.Value = sectionGroupIdFrom.Value;
                sectionGroupIdTo.whenTestMode = sectionGroupIdFrom.whenTestMode;
                sectionGroupIdTo.whenTestModeSpecified = sectionGroupIdFrom.whenTestModeSpecified;

                return sectionGroupIdTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies only ID into the existing target and returns it.
        /// </summary>
        public static QSEQTestRecordSectionGroup CopySectionGroup(QSEQTestRecordSectionGroup sectionGroupFrom, QSEQTestRecordSectionGroup sectionGroupTo)
        {
            try
            {
                sectionGroupTo.ID = sectionGroupFrom.ID;

                return sectionGroupTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies repeatForEach with its Specified flag into sectionTo and returns it. No other
        /// member of the section is changed.
        /// </summary>
        public static SectionsSection CopySection(SectionsSection sectionFrom, SectionsSection sectionTo)
        {
            try
            {
                sectionTo.repeatForEach = sectionFrom.repeatForEach;
                sectionTo.repeatForEachSpecified = sectionFrom.repeatForEachSpecified;

                return sectionTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies Value, whenTestMode and whenTestModeSpecified into the existing target, in the
        /// same way as CopySectionGroupId.
        /// </summary>
        public static SectionsSectionSegmentGroupID CopySegmentGroupId(SectionsSectionSegmentGroupID segmentGroupIdFrom, SectionsSectionSegmentGroupID segmentGroupIdTo)
        {
            try
            {
                segmentGroupIdTo.Value = segmentGroupIdFrom.Value;
                segmentGroupIdTo.whenTestMode = segmentGroupIdFrom.whenTestMode;
                segmentGroupIdTo.whenTestModeSpecified = segmentGroupIdFrom.whenTestModeSpecified;

                return segmentGroupIdTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies ID and SequenceXmlFileName into the existing target and returns it.
        /// </summary>
        public static QSEQTestRecordSegmentGroup CopySegmentGroup(QSEQTestRecordSegmentGroup segmentGroupFrom, QSEQTestRecordSegmentGroup segmentGroupTo)
        {
            try
            {
                segmentGroupTo.ID = segmentGroupFrom.ID;
                segmentGroupTo.SequenceXmlFileName = segmentGroupFrom.SequenceXmlFileName;

                return segmentGroupTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies only name into the existing segment and returns it.
        /// </summary>
        public static QSEQTestRecordSegmentGroupSegment CopySegment(QSEQTestRecordSegmentGroupSegment segmentFrom, QSEQTestRecordSegmentGroupSegment segmentTo)
        {
            try
            {
                segmentTo.name = segmentFrom.name;

                return segmentTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies name and repeatForEach with its Specified flag into algorithmTo and returns it.
        /// </summary>
        public static QSEQTestRecordSegmentGroupSegmentAlgorithm CopyAlgorithm(QSEQTestRecordSegmentGroupSegmentAlgorithm algorithmFrom, QSEQTestRecordSegmentGroupSegmentAlgorithm algorithmTo)
        {
            try
            {
                algorithmTo.name = algorithmFrom.name;
                algorithmTo.repeatForEach = algorithmFrom.repeatForEach;
                algorithmTo.repeatForEachSpecified = algorithmFrom.repeatForEachSpecified;

                return algorithmTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies name and Value into the existing attribute and returns it.
        /// </summary>
        public static QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute CopyAttribute(QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute attributeFrom, QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute attributeTo)
        {
            try
            {
                attributeTo.name = attributeFrom.name;
                attributeTo.Value = attributeFrom.Value;

                return attributeTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies attributeName, source and whenTestMode, each optional one with its Specified
        /// flag, into the existing target and returns it.
        /// </summary>
        public static QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue CopyDynamicAttributeValue(QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue dynamicAttributeValueFrom, QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue dynamicAttributeValueTo)
        {
            try
            {
                dynamicAttributeValueTo.attributeName = dynamicAttributeValueFrom.attributeName;
                dynamicAttributeValueTo.source = dynamicAttributeValueFrom.source;
                dynamicAttributeValueTo.sourceSpecified = dynamicAttributeValueFrom.sourceSpecified;
                dynamicAttributeValueTo.whenTestMode = dynamicAttributeValueFrom.whenTestMode;
                dynamicAttributeValueTo.whenTestModeSpecified = dynamicAttributeValueFrom.whenTestModeSpecified;

                return dynamicAttributeValueTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static AbstractConfig CopyAbstractConfig(AbstractConfig abstractConfigFrom, AbstractConfig abstractConfigTo)
        {
            try
            {
                // The abstractConfigTo argument is replaced by a new instance, so the caller's
                // object is not modified and the return value must be used. With a null source,
                // each ?. read passes null onward. The handover and limit parts then come back as
                // fresh objects with null in the members their copiers set, and MeasureAbstract
                // comes back as an empty array.
                abstractConfigTo = new AbstractConfig()
                {
                    HandoverAbstract = CopyHandoverAbstract(abstractConfigFrom?.HandoverAbstract, new AbstractConfigHandoverAbstract()),
                    MeasureAbstract = CopyMeasureAbstractArray(abstractConfigFrom?.MeasureAbstract),
                    LimitPerBand = CopyLimitPerBandAbstract(abstractConfigFrom?.LimitPerBand, new AbstractConfigLimitPerBand())
                };

                return abstractConfigTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills handoverAbstractTo in place and returns it. DlChannel, ChBandwidth and
        /// SubCarrierSpacing each become a new wrapper from CopyHandoverObject, using valueType
        /// string, ChBW and SCS to match their stored arrays. Each is set to null when the source
        /// object or that member is null. The target's current value, passed as newObject, is
        /// discarded inside the helper.
        /// </summary>
        public static AbstractConfigHandoverAbstract CopyHandoverAbstract(AbstractConfigHandoverAbstract handoverAbstractFrom, AbstractConfigHandoverAbstract handoverAbstractTo)
        {
            try
            {
                handoverAbstractTo.DlChannel = handoverAbstractFrom?.DlChannel != null ? CopyHandoverObject(handoverAbstractFrom.DlChannel, handoverAbstractTo.DlChannel, typeof(string)) : null;
                handoverAbstractTo.ChBandwidth = handoverAbstractFrom?.ChBandwidth != null ? CopyHandoverObject(handoverAbstractFrom.ChBandwidth, handoverAbstractTo.ChBandwidth, typeof(ChBW)) : null;
                // useMeasureAbstractIndex is a plain array, not a wrapper, so it goes straight to
                // CopyArrayValues and is resized from the target's current array.
                handoverAbstractTo.useMeasureAbstractIndex = handoverAbstractFrom?.useMeasureAbstractIndex != null ? CopyArrayValues(handoverAbstractFrom.useMeasureAbstractIndex, handoverAbstractTo.useMeasureAbstractIndex) : null;
                handoverAbstractTo.SubCarrierSpacing = handoverAbstractFrom?.SubCarrierSpacing != null ? CopyHandoverObject(handoverAbstractFrom.SubCarrierSpacing, handoverAbstractTo.SubCarrierSpacing, typeof(SCS)) : null;

                // Unlike the single-value members, the per-carrier arrays are written only when
                // the source has them. An absent source array leaves whatever the target already
                // held.
                if (handoverAbstractFrom?.CarrierDlChannels != null)
                {
                    handoverAbstractTo.CarrierDlChannels = CopyCarrierDlChannels(handoverAbstractFrom.CarrierDlChannels);
                }

                if (handoverAbstractFrom?.CarrierChBandwidths != null)
                {
                    handoverAbstractTo.CarrierChBandwidths = CopyCarrierChBandwidths(handoverAbstractFrom.CarrierChBandwidths);
                }

                return handoverAbstractTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EstSenUpperLimit becomes a new object holding the same decimal. It is null when the
        /// source or its limit is null. The target is changed in place and returned.
        /// </summary>
        public static AbstractConfigLimitPerBand CopyLimitPerBandAbstract(AbstractConfigLimitPerBand limitPerBandAbstractFrom, AbstractConfigLimitPerBand limitPerBandAbstractTo)
        {
            try
            {
                limitPerBandAbstractTo.EstSenUpperLimit = limitPerBandAbstractFrom?.EstSenUpperLimit != null ? CopyLimitPerBandObject(limitPerBandAbstractFrom.EstSenUpperLimit, limitPerBandAbstractTo.EstSenUpperLimit, typeof(decimal)) : null;

                return limitPerBandAbstractTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a new array of the same length in which each element is a fresh copy made by
        /// CopyHandoverObject with string values. The result shares no wrapper objects with the
        /// input. The list and each of its elements must be non-null, and the caller checks only
        /// the list. Example: three entries in give three new entries out, each with its own string
        /// array.
        /// </summary>
        public static AbstractConfigHandoverAbstractDlChannel1[] CopyCarrierDlChannels(AbstractConfigHandoverAbstractDlChannel1[] carrierDlChannelList)
        {
            try
            {
                AbstractConfigHandoverAbstractDlChannel1[] carrierDlChannel1Array = new AbstractConfigHandoverAbstractDlChannel1[carrierDlChannelList.Length];
                for (int i = 0; i < carrierDlChannelList.Length; i++)
                {

                    AbstractConfigHandoverAbstractDlChannel1 carrierDlChannelItem = CopyHandoverObject(carrierDlChannelList[i], new AbstractConfigHandoverAbstractDlChannel1(), typeof(string));

                    carrierDlChannel1Array.SetValue(carrierDlChannelItem, i);
                }

                return carrierDlChannel1Array;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same per-element copy as CopyCarrierDlChannels, for channel bandwidth wrappers whose
        /// values are ChBW arrays.
        /// </summary>
        public static AbstractConfigHandoverAbstractChBandwidth1[] CopyCarrierChBandwidths(AbstractConfigHandoverAbstractChBandwidth1[] chBandwidthList)
        {
            try
            {
                AbstractConfigHandoverAbstractChBandwidth1[] carrierChBandwidth1Array = new AbstractConfigHandoverAbstractChBandwidth1[chBandwidthList.Length];
                for (int i = 0; i < chBandwidthList.Length; i++)
                {

                    AbstractConfigHandoverAbstractChBandwidth1 carrierChBandwidthItem = CopyHandoverObject(chBandwidthList[i], new AbstractConfigHandoverAbstractChBandwidth1(), typeof(ChBW));

                    carrierChBandwidth1Array.SetValue(carrierChBandwidthItem, i);
                }

                return carrierChBandwidth1Array;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same per-element copy as CopyCarrierDlChannels, for subcarrier-spacing wrappers whose
        /// values are SCS arrays. The input must be non-null, because its Length is read directly.
        /// </summary>
        public static AbstractConfigHandoverAbstractSubCarrierSpacing1[] CopySubCarrierSpacing(AbstractConfigHandoverAbstractSubCarrierSpacing1[] scsList)
        {
            try
            {
                AbstractConfigHandoverAbstractSubCarrierSpacing1[] subCarrierSpacingArray = new AbstractConfigHandoverAbstractSubCarrierSpacing1[scsList.Length];
                for (int i = 0; i < scsList.Length; i++)
                {

                    AbstractConfigHandoverAbstractSubCarrierSpacing1 subCarrierSpacingItem = CopyHandoverObject(scsList[i], new AbstractConfigHandoverAbstractSubCarrierSpacing1(), typeof(SCS));

                    subCarrierSpacingArray.SetValue(subCarrierSpacingItem, i);
                }

                return subCarrierSpacingArray;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies each element through CopyMeasureAbstract into a new
        /// AbstractConfigMeasureAbstract. For a null input, i &lt; measureAbstractArray?.Length
        /// compares i with a null int?, which is false, so the loop never runs and an empty array
        /// is returned rather than null. Example: an input of two entries yields a new two-element
        /// array. Elements must be non-null, because CopyMeasureAbstract reads its source without
        /// null checks.
        /// </summary>
        public static AbstractConfigMeasureAbstract[] CopyMeasureAbstractArray(AbstractConfigMeasureAbstract[] measureAbstractArray)
        {
            try
            {
                List<AbstractConfigMeasureAbstract> measureAbstractList = new List<AbstractConfigMeasureAbstract>();
                for (int i = 0; i < measureAbstractArray?.Length; i++)
                {
                    measureAbstractList.Add(CopyMeasureAbstract(measureAbstractArray[i], new AbstractConfigMeasureAbstract()));
                }
                return measureAbstractList.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// measureAbstractFrom must be non-null, because its members are read without ?. and the
        /// method fills measureAbstractTo in place. Each wrapper property is null in both objects
        /// or is replaced by a new object from CopyMeasureObject. The valueType argument names the
        /// element type of that property's values array: decimal for the levels, limits and RB
        /// values, and bool for the Measure switches.
        /// </summary>
        public static AbstractConfigMeasureAbstract CopyMeasureAbstract(AbstractConfigMeasureAbstract measureAbstractFrom, AbstractConfigMeasureAbstract measureAbstractTo)
        {
            try
            {
                measureAbstractTo.UlPowerLevel = measureAbstractFrom.UlPowerLevel != null ? CopyMeasureObject(measureAbstractFrom.UlPowerLevel, measureAbstractTo.UlPowerLevel, typeof(decimal)) : null;
                measureAbstractTo.Modulation = measureAbstractFrom.Modulation != null ? CopyMeasureObject(measureAbstractFrom.Modulation, measureAbstractTo.Modulation, typeof(Mod)) : null;
                measureAbstractTo.UlStartRB = measureAbstractFrom.UlStartRB != null ? CopyMeasureObject(measureAbstractFrom.UlStartRB, measureAbstractTo.UlStartRB, typeof(decimal)) : null;
                measureAbstractTo.UlNumRB = measureAbstractFrom.UlNumRB != null ? CopyMeasureObject(measureAbstractFrom.UlNumRB, measureAbstractTo.UlNumRB, typeof(decimal)) : null;
                measureAbstractTo.NetSigValue = measureAbstractFrom.NetSigValue != null ? CopyMeasureObject(measureAbstractFrom.NetSigValue, measureAbstractTo.NetSigValue, typeof(decimal)) : null;
                measureAbstractTo.Pcl = measureAbstractFrom.Pcl != null ? CopyMeasureObject(measureAbstractFrom.Pcl, measureAbstractTo.Pcl, typeof(decimal)) : null;
                measureAbstractTo.UlPowerDelta = measureAbstractFrom.UlPowerDelta != null ? CopyMeasureObject(measureAbstractFrom.UlPowerDelta, measureAbstractTo.UlPowerDelta, typeof(decimal)) : null;
                measureAbstractTo.DlPowerLevel = measureAbstractFrom.DlPowerLevel != null ? CopyMeasureObject(measureAbstractFrom.DlPowerLevel, measureAbstractTo.DlPowerLevel, typeof(decimal)) : null;
                // DlBerSensLevel is cloned through CopyFrom instead, so its public properties are
                // copied shallowly and any reference-typed values are shared with the source.
                measureAbstractTo.DlBerSensLevel = measureAbstractFrom.DlBerSensLevel != null ? CopyFrom(measureAbstractFrom.DlBerSensLevel) : null;
                measureAbstractTo.RxLevelDelta = measureAbstractFrom.RxLevelDelta != null ? CopyMeasureObject(measureAbstractFrom.RxLevelDelta, measureAbstractTo.RxLevelDelta, typeof(decimal)) : null;
                measureAbstractTo.EstSenUpperLimit = measureAbstractFrom.EstSenUpperLimit != null ? CopyMeasureObject(measureAbstractFrom.EstSenUpperLimit, measureAbstractTo.EstSenUpperLimit, typeof(decimal)) : null;
                measureAbstractTo.EvmUpperLimit = measureAbstractFrom.EvmUpperLimit != null ? CopyMeasureObject(measureAbstractFrom.EvmUpperLimit, measureAbstractTo.EvmUpperLimit, typeof(decimal)) : null;
                measureAbstractTo.OrgOffUpperLimit = measureAbstractFrom.OrgOffUpperLimit != null ? CopyMeasureObject(measureAbstractFrom.OrgOffUpperLimit, measureAbstractTo.OrgOffUpperLimit, typeof(decimal)) : null;
                measureAbstractTo.IbeLeakPwrUpperLimit = measureAbstractFrom.IbeLeakPwrUpperLimit != null ? CopyMeasureObject(measureAbstractFrom.IbeLeakPwrUpperLimit, measureAbstractTo.IbeLeakPwrUpperLimit, typeof(decimal)) : null;
                measureAbstractTo.FreErrDelta = measureAbstractFrom.FreErrDelta != null ? CopyMeasureObject(measureAbstractFrom.FreErrDelta, measureAbstractTo.FreErrDelta, typeof(decimal)) : null;
                measureAbstractTo.RHOLowerLimit = measureAbstractFrom.RHOLowerLimit != null ? CopyMeasureObject(measureAbstractFrom.RHOLowerLimit, measureAbstractTo.RHOLowerLimit, typeof(decimal)) : null;
                measureAbstractTo.SpecFlatR1UpperLimit = measureAbstractFrom.SpecFlatR1UpperLimit != null ? CopyMeasureObject(measureAbstractFrom.SpecFlatR1UpperLimit, measureAbstractTo.SpecFlatR1UpperLimit, typeof(decimal)) : null;
                measureAbstractTo.SpecFlatR2UpperLimit = measureAbstractFrom.SpecFlatR2UpperLimit != null ? CopyMeasureObject(measureAbstractFrom.SpecFlatR2UpperLimit, measureAbstractTo.SpecFlatR2UpperLimit, typeof(decimal)) : null;
                measureAbstractTo.SpecFlatR12UpperLimit = measureAbstractFrom.SpecFlatR12UpperLimit != null ? CopyMeasureObject(measureAbstractFrom.SpecFlatR12UpperLimit, measureAbstractTo.SpecFlatR12UpperLimit, typeof(decimal)) : null;
                measureAbstractTo.SpecFlatR21UpperLimit = measureAbstractFrom.SpecFlatR21UpperLimit != null ? CopyMeasureObject(measureAbstractFrom.SpecFlatR21UpperLimit, measureAbstractTo.SpecFlatR21UpperLimit, typeof(decimal)) : null;
                measureAbstractTo.AclrLowerLimit = measureAbstractFrom.AclrLowerLimit != null ? CopyMeasureObject(measureAbstractFrom.AclrLowerLimit, measureAbstractTo.AclrLowerLimit, typeof(decimal)) : null;
                measureAbstractTo.SemOOBUpperLimit = measureAbstractFrom.SemOOBUpperLimit != null ? CopyMeasureObject(measureAbstractFrom.SemOOBUpperLimit, measureAbstractTo.SemOOBUpperLimit, typeof(decimal)) : null;
                measureAbstractTo.MeasureUlPower = measureAbstractFrom.MeasureUlPower != null ? CopyMeasureObject(measureAbstractFrom.MeasureUlPower, measureAbstractTo.MeasureUlPower, typeof(bool)) : null;
                measureAbstractTo.MeasureEvm = measureAbstractFrom.MeasureEvm != null ? CopyMeasureObject(measureAbstractFrom.MeasureEvm, measureAbstractTo.MeasureEvm, typeof(bool)) : null;
                measureAbstractTo.MeasureFreqErr = measureAbstractFrom.MeasureFreqErr != null ? CopyMeasureObject(measureAbstractFrom.MeasureFreqErr, measureAbstractTo.MeasureFreqErr, typeof(bool)) : null;
                measureAbstractTo.MeasureMod = measureAbstractFrom.MeasureMod != null ? CopyMeasureObject(measureAbstractFrom.MeasureMod, measureAbstractTo.MeasureMod, typeof(bool)) : null;
                measureAbstractTo.MeasureSem = measureAbstractFrom.MeasureSem != null ? CopyMeasureObject(measureAbstractFrom.MeasureSem, measureAbstractTo.MeasureSem, typeof(bool)) : null;
                measureAbstractTo.MeasureAclr = measureAbstractFrom.MeasureAclr != null ? CopyMeasureObject(measureAbstractFrom.MeasureAclr, measureAbstractTo.MeasureAclr, typeof(bool)) : null;
                measureAbstractTo.MeasurePvt = measureAbstractFrom.MeasurePvt != null ? CopyMeasureObject(measureAbstractFrom.MeasurePvt, measureAbstractTo.MeasurePvt, typeof(bool)) : null;
                measureAbstractTo.MeasureSpectFlat = measureAbstractFrom.MeasureSpectFlat != null ? CopyMeasureObject(measureAbstractFrom.MeasureSpectFlat, measureAbstractTo.MeasureSpectFlat, typeof(bool)) : null;
                measureAbstractTo.MeasureOrigOffset = measureAbstractFrom.MeasureOrigOffset != null ? CopyMeasureObject(measureAbstractFrom.MeasureOrigOffset, measureAbstractTo.MeasureOrigOffset, typeof(bool)) : null;
                measureAbstractTo.MeasureIbe = measureAbstractFrom.MeasureIbe != null ? CopyMeasureObject(measureAbstractFrom.MeasureIbe, measureAbstractTo.MeasureIbe, typeof(bool)) : null;
                measureAbstractTo.MeasureOrfs = measureAbstractFrom.MeasureOrfs != null ? CopyMeasureObject(measureAbstractFrom.MeasureOrfs, measureAbstractTo.MeasureOrfs, typeof(bool)) : null;
                measureAbstractTo.MeasurePcde = measureAbstractFrom.MeasurePcde != null ? CopyMeasureObject(measureAbstractFrom.MeasurePcde, measureAbstractTo.MeasurePcde, typeof(bool)) : null;
                measureAbstractTo.MeasureRxLevel = measureAbstractFrom.MeasureRxLevel != null ? CopyMeasureObject(measureAbstractFrom.MeasureRxLevel, measureAbstractTo.MeasureRxLevel, typeof(bool)) : null;
                measureAbstractTo.MeasureSensitivity = measureAbstractFrom.MeasureSensitivity != null ? CopyMeasureObject(measureAbstractFrom.MeasureSensitivity, measureAbstractTo.MeasureSensitivity, typeof(bool)) : null;
                measureAbstractTo.MeasureObw = measureAbstractFrom.MeasureObw != null ? CopyMeasureObject(measureAbstractFrom.MeasureObw, measureAbstractTo.MeasureObw, typeof(bool)) : null;
                // OfdmType, RmcType and UlRBAllocation pass their own element types. If valueType
                // does not match the stored array, the cast in CopyMeasureObject fails.
                measureAbstractTo.OfdmType = measureAbstractFrom.OfdmType != null ? CopyMeasureObject(measureAbstractFrom.OfdmType, measureAbstractTo.OfdmType, typeof(OFDM)) : null;
                measureAbstractTo.RmcType = measureAbstractFrom.RmcType != null ? CopyMeasureObject(measureAbstractFrom.RmcType, measureAbstractTo.RmcType, typeof(RmcType)) : null;
                measureAbstractTo.UlRBAllocation = measureAbstractFrom.UlRBAllocation != null ? CopyMeasureObject(measureAbstractFrom.UlRBAllocation, measureAbstractTo.UlRBAllocation, typeof(RBAlloc)) : null;
                if (measureAbstractFrom.CarrierUlStartRBs != null)
                {
                    // The target array comes from ArrayUtils.ResizeArray at the source length, and
                    // the SetValue below needs it to be at least that long. Each slot then gets a
                    // new wrapper with a fresh decimal array built element by element, so later
                    // edits to the copy do not reach the source. Example: source entries with
                    // values {0, 6} and {12} give two new entries holding separate arrays {0, 6}
                    // and {12}.
                    measureAbstractTo.CarrierUlStartRBs = ArrayUtils<AbstractConfigMeasureAbstractUlStartRB1>.ResizeArray(measureAbstractTo.CarrierUlStartRBs, measureAbstractFrom.CarrierUlStartRBs.Length);
                    for (int i = 0; i < measureAbstractFrom.CarrierUlStartRBs?.Length; i++)
                    {
                        List<decimal> list = new List<decimal>();
                        // Each source entry and its values array must be non-null, or this loop
                        // throws NullReferenceException.
                        for (int j = 0; j < measureAbstractFrom.CarrierUlStartRBs[i].values.Length; j++)
                        {
                            list.Add(measureAbstractFrom.CarrierUlStartRBs[i].values[j]);
                        }
                        measureAbstractTo.CarrierUlStartRBs.SetValue(new AbstractConfigMeasureAbstractUlStartRB1 { values = list.ToArray() }, i);
                    }
                }

                if (measureAbstractFrom.CarrierUlNumRBs != null)
                {
                    // Applies the same per-carrier copy as for CarrierUlStartRBs, with the same
                    // length rule, to the NumRB entries.
                    measureAbstractTo.CarrierUlNumRBs = ArrayUtils<AbstractConfigMeasureAbstractUlNumRB1>.ResizeArray(measureAbstractTo.CarrierUlNumRBs, measureAbstractFrom.CarrierUlNumRBs.Length);
                    for (int i = 0; i < measureAbstractFrom.CarrierUlNumRBs?.Length; i++)
                    {
                        List<decimal> list = new List<decimal>();
                        for (int j = 0; j < measureAbstractFrom.CarrierUlNumRBs[i].values.Length; j++)
                        {
                            list.Add(measureAbstractFrom.CarrierUlNumRBs[i].values[j]);
                        }
                        measureAbstractTo.CarrierUlNumRBs.SetValue(new AbstractConfigMeasureAbstractUlNumRB1 { values = list.ToArray() }, i);
                    }
                }

                // The returned instance is the measureAbstractTo that was passed in, now updated
                // in place.
                return measureAbstractTo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
