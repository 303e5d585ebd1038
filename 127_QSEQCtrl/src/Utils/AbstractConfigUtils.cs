/*
 * Normalizes an AbstractConfig from the test-record schema by clearing sections and properties
 * that carry no data, and builds band-level configs that take missing sections from the technology
 * level. ValidateAbstractConfig walks the handover, measure and limit-per-band sections and hands
 * each one to a private validator. Each validator uses reflection to set empty arrays or empty
 * value wrappers to null, then returns the section, or null when GeneralUtils.IsNullObject reports
 * nothing left. A config whose three sections all end up null comes back as null, so callers must
 * assign from the return value.
 */
using QSEQ_TestRecord_Schema;
using System;
using System.Linq;
using System.Reflection;

namespace QSEQCtrl.Utils
{
    public class AbstractConfigUtils
    {
        /// <summary>
        /// To check validation for AbstractConfig parent
        /// </summary>
        /// <param name="abstractConfig"></param>
        /// <returns></returns>
        public static AbstractConfig ValidateAbstractConfig(AbstractConfig abstractConfig)
        {
            try
            {
                // The handover section is replaced by the validator's result, which is null when
                // nothing meaningful remains.
                if (abstractConfig.HandoverAbstract != null)
                {
                    abstractConfig.HandoverAbstract = ValidateHandoverObject(abstractConfig.HandoverAbstract);
                }
                if (abstractConfig.MeasureAbstract != null)
                {
                    // Each non-null measure entry is cleaned in place. ValidateMeasureObject
                    // returns the same instance and never null, so the filter below drops only
                    // entries that were already null.
                    for (int iMeasure = 0; iMeasure < abstractConfig.MeasureAbstract.Length; iMeasure++)
                    {
                        if (abstractConfig.MeasureAbstract[iMeasure] != null)
                        {
                            abstractConfig.MeasureAbstract[iMeasure] = ValidateMeasureObject(abstractConfig.MeasureAbstract[iMeasure]);

                        }
                    }
                    abstractConfig.MeasureAbstract = abstractConfig.MeasureAbstract.Where(measureAbstract => measureAbstract != null).ToArray();
                    // An array left empty collapses to null so the all-sections-null check below
                    // treats it as absent. For example, [null, null] becomes [] and then null.
                    if (abstractConfig.MeasureAbstract.Length == 0)
                    {
                        abstractConfig.MeasureAbstract = null;
                    }
                }
                if (abstractConfig.LimitPerBand != null)
                {
                    abstractConfig.LimitPerBand = ValidateLimitPerBandObject(abstractConfig.LimitPerBand);
                }

                // The whole config is discarded only when every section was absent or emptied. If
                // one section survives, the config is kept and the emptied sections stay null.
                if (abstractConfig.HandoverAbstract == null && abstractConfig.MeasureAbstract == null && abstractConfig.LimitPerBand == null)
                {
                    abstractConfig = null;
                }

                return abstractConfig;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }


        /// <summary>
        /// Used to validate band abstract when it does not contain any definition it again push tech level definition to band, In case of CM
        /// band and technology band abstarct both are required and both must used while matching condition
        /// </summary>
        /// <param name="techAbstractConfig"></param>
        /// <param name="bandAbstractConfig"></param>
        /// <returns></returns>
        public static Tuple<AbstractConfig, bool> ValidateBandAbstract(AbstractConfig techAbstractConfig, AbstractConfig bandAbstractConfig)
        {
            try
            {
                // used to check any band abstract is pushed or not, true value returned then band abstract update is required
                bool isObjectUpdated = false;
                // With no band config at all, the whole technology config is copied into a fresh
                // object. The section checks below then only fill what that copy left null.
                if (bandAbstractConfig == null && techAbstractConfig != null)
                {
                    isObjectUpdated = true;
                    bandAbstractConfig = CopyUtils.CopyAbstractConfig(techAbstractConfig, new AbstractConfig());

                }

                // The null-conditional guards stop the case where both configs are null from
                // throwing: every tech check fails and (null, false) is returned. A band section
                // that is already set is never overwritten, even when the tech section is
                // non-null.
                if (bandAbstractConfig?.HandoverAbstract == null)
                {
                    if (techAbstractConfig?.HandoverAbstract != null)
                    {
                        isObjectUpdated = true;
                        bandAbstractConfig.HandoverAbstract = CopyUtils.CopyHandoverAbstract(techAbstractConfig.HandoverAbstract, new AbstractConfigHandoverAbstract());
                    }

                }

                if (bandAbstractConfig?.MeasureAbstract == null)
                {
                    if (techAbstractConfig?.MeasureAbstract != null)
                    {
                        isObjectUpdated = true;
                        bandAbstractConfig.MeasureAbstract = CopyUtils.CopyMeasureAbstractArray(techAbstractConfig.MeasureAbstract);

                    }

                }

                if (bandAbstractConfig?.LimitPerBand == null)
                {
                    if (techAbstractConfig?.LimitPerBand != null)
                    {
                        isObjectUpdated = true;
                        bandAbstractConfig.LimitPerBand = CopyUtils.CopyLimitPerBandAbstract(techAbstractConfig.LimitPerBand, new AbstractConfigLimitPerBand());
                    }

                }
                // Item2 is true whenever the whole config or at least one section was copied from
                // the technology level, which tells the caller that the band config needs
                // updating.
                return new Tuple<AbstractConfig, bool>(bandAbstractConfig, isObjectUpdated);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        #region private methods
        /// <summary>
        /// Sets each public property of the handover section whose value array is empty to null,
        /// then drops the section if nothing is left.
        /// </summary>
        private static AbstractConfigHandoverAbstract ValidateHandoverObject(AbstractConfigHandoverAbstract handoverAbstract)
        {
            try
            {
                PropertyInfo[] handoverProperties = handoverAbstract.GetType().GetProperties();
                for (int iProperty = 0; iProperty < handoverProperties.Length; iProperty++)
                {
                    object instanceProperty = handoverAbstract.GetType().GetProperty(handoverProperties[iProperty].Name).GetValue(handoverAbstract, null);
                    if (instanceProperty != null)
                    {
                        Array instanceArray = null;
                        // Array-typed properties are checked directly. The DlChannel, ChBandwidth
                        // and SubCarrierSpacing wrapper types are checked through their "values"
                        // array, read by reflection. Any other property type leaves instanceArray
                        // null.
                        if (instanceProperty is AbstractConfigHandoverAbstractDlChannel1[])
                        {
                            instanceArray = (Array)instanceProperty;
                        }
                        else if (instanceProperty is AbstractConfigHandoverAbstractChBandwidth1[])
                        {
                            instanceArray = (Array)instanceProperty;
                        }
                        else if (instanceProperty is AbstractConfigHandoverAbstractDlChannel ||
                            instanceProperty is AbstractConfigHandoverAbstractChBandwidth ||
                            instanceProperty is AbstractConfigHandoverAbstractSubCarrierSpacing)
                        {
                            instanceArray = (Array)instanceProperty.GetType().GetProperty("values").GetValue(instanceProperty, null);
                        }
                        else if (instanceProperty is AbstractConfigHandoverAbstractSubCarrierSpacing1[])
                        {
                            instanceArray = (Array)instanceProperty;
                        }

                        // A null instanceArray does not compare equal to 0, so only properties
                        // whose array exists and is empty are cleared. A wrapper whose values
                        // array is null is kept.
                        if (instanceArray?.Length == 0)
                        {
                            PropertyInfo propInfo = handoverAbstract.GetType().GetProperty(handoverProperties[iProperty].Name);
                            // Convert.ChangeType(null, T) gives null for a reference type T, so
                            // this sets the property to null. Only array and wrapper properties
                            // reach this line.
                            propInfo.SetValue(handoverAbstract, Convert.ChangeType(null, propInfo.PropertyType), null);
                        }
                    }

                }

                // The section as a whole is dropped when GeneralUtils.IsNullObject judges it empty
                // after the clearing above.
                if (GeneralUtils.IsNullObject(handoverAbstract))
                {
                    handoverAbstract = null;
                }

                return handoverAbstract;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Sets measure-section properties whose values array is empty to null and returns the same
        /// instance.
        /// </summary>
        private static AbstractConfigMeasureAbstract ValidateMeasureObject(AbstractConfigMeasureAbstract measureAbstract)
        {
            try
            {
                PropertyInfo[] handoverProperties = measureAbstract.GetType().GetProperties();
                for (int iProperty = 0; iProperty < handoverProperties.Length; iProperty++)
                {
                    object instanceProperty = measureAbstract.GetType().GetProperty(handoverProperties[iProperty].Name).GetValue(measureAbstract, null);
                    if (instanceProperty != null)
                    {
                        Array instanceArray = null;
                        if (instanceProperty is AbstractConfigMeasureAbstractUlStartRB1[])
                        {
                            instanceArray = (Array)instanceProperty;
                        }
                        else if (instanceProperty is AbstractConfigMeasureAbstractUlNumRB1[])
                        {
                            instanceArray = (Array)instanceProperty;
                        }
                        else if (!(instanceProperty is AbstractConfigMeasureAbstractDlBerSensLevel))
                        {
                            instanceArray = (Array)instanceProperty.GetType().GetProperty("values").GetValue(instanceProperty, null);
                        }

                        // The rule matches the handover validator: only an existing, empty array
                        // causes the property to be set to null.
                        if (instanceArray?.Length == 0)
                        {
                            PropertyInfo propInfo = measureAbstract.GetType().GetProperty(handoverProperties[iProperty].Name);
                            propInfo.SetValue(measureAbstract, Convert.ChangeType(null, propInfo.PropertyType), null);
                        }
                    }

                }

                return measureAbstract;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Sets limit-per-band properties that hold no value to null and drops the section when
        /// nothing remains.
        /// </summary>
        private static AbstractConfigLimitPerBand ValidateLimitPerBandObject(AbstractConfigLimitPerBand limitPerBandAbstract)
        {
            try
            {
                PropertyInfo[] handoverProperties = limitPerBandAbstract.GetType().GetProperties();

                for (int iProperty = 0; iProperty < handoverProperties.Length; iProperty++)
                {
                    object instanceProperty = limitPerBandAbstract.GetType().GetProperty(handoverProperties[iProperty].Name).GetValue(limitPerBandAbstract, null);
                    if (instanceProperty != null)
                    {
                        object value = null;
                        // Only the EstSenUpperLimit wrapper has its "value" read. For any other
                        // non-null property, value stays null, so that property is always cleared
                        // below.
                        if (instanceProperty is AbstractConfigLimitPerBandEstSenUpperLimit)
                        {
                            value = instanceProperty.GetType().GetProperty("value").GetValue(instanceProperty, null);
                        }

                        // For EstSenUpperLimit, this clears the wrapper when its "value" property
                        // returns null.
                        if (value == null)
                        {
                            PropertyInfo propInfo = limitPerBandAbstract.GetType().GetProperty(handoverProperties[iProperty].Name);
                            propInfo.SetValue(limitPerBandAbstract, Convert.ChangeType(null, propInfo.PropertyType), null);
                        }

                    }

                }

                if (limitPerBandAbstract.EstSenUpperLimit != null)
                {
                    // A surviving EstSenUpperLimit gets valueSpecified = true, which marks its
                    // value as present.
                    limitPerBandAbstract.EstSenUpperLimit.valueSpecified = true;
                }


                // This check runs after the loop, so a section whose only content was cleared
                // comes back as null.
                if (GeneralUtils.IsNullObject(limitPerBandAbstract))
                {
                    limitPerBandAbstract = null;
                }

                return limitPerBandAbstract;
            }
            catch (Exception exc)
            {
                throw exc;
            }


        }


        #endregion


    }
}
