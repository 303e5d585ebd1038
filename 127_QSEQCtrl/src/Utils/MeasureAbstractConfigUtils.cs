/*
 * Moves measure settings between two shapes and keeps their array lengths in step. The first is a
 * schema record that stores each measure column as its own values array, plus the carrier arrays
 * CarrierUlStartRBs and CarrierUlNumRBs. The second is a list of MeasureAttributeModel rows, each
 * holding one entry of every column. ProcessMeasureAttributes spreads the column arrays into rows,
 * ProcessColumnsVisibility marks which columns hold any value, ValidateMeasureData clears hidden
 * columns and fills empty cells of visible ones, and ConvertMeasureAbstractList folds the rows
 * back into arrays. The other helpers pad lists to the longest length, size carrier arrays to the
 * tech's ulCarriers count, and add or delete one value position across every carrier; column keys
 * and model properties are matched by name through reflection, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Models;

namespace QSEQCtrl.Utils
{
    /// <summary>
    /// All members are static and the class keeps no fields, so every effect lands on the config
    /// objects, row lists and arrays passed in. Each method wraps its body in a try/catch that
    /// rethrows, so failures such as a missing property name or an out-of-range index still reach
    /// the caller with their original exception type.
    /// </summary>
    public class MeasureAbstractConfigUtils
    {
        /// <summary>
        /// Brings the two carrier arrays of one measure abstract in line with tech.ulCarriers.
        /// Trimming runs whatever the visibility flags say, while growing runs only for a visible
        /// column. Example: with ulCarriers 2, a CarrierUlStartRBs of length 3 is cut to length 2,
        /// and one of length 1 with isCarrierUlStartVisible true gets one carrier appended whose
        /// values hold a single zero. tech must be non-null because ulCarriers is read from it
        /// directly.
        /// </summary>
        public static void UpdateCarrierElements(AbstractConfigMeasureAbstract measureAbstract, bool isCarrierUlStartVisible, bool isCarrierUlNumVisible, QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                //Delete elements if count exceeded current tech count
                if (measureAbstract?.CarrierUlStartRBs?.Length > tech.ulCarriers)
                {
                    // The comparison in the test is lifted over int?, so a null array or a null
                    // measureAbstract gives false and nothing is trimmed. ResizeArray is given the
                    // carrier count itself as the new length.
                    measureAbstract.CarrierUlStartRBs = ArrayUtils<AbstractConfigMeasureAbstractUlStartRB1>.ResizeArray(measureAbstract.CarrierUlStartRBs, tech.ulCarriers);
                }
                if (measureAbstract?.CarrierUlNumRBs?.Length > tech.ulCarriers)
                {
                    // The UlNum array is trimmed on its own test. Trimming brings both arrays down
                    // to the same count, but growth follows each array's own visibility flag, so a
                    // visible UlStart column and a hidden UlNum column can end with different
                    // lengths.
                    measureAbstract.CarrierUlNumRBs = ArrayUtils<AbstractConfigMeasureAbstractUlNumRB1>.ResizeArray(measureAbstract.CarrierUlNumRBs, tech.ulCarriers);
                }

                //Add elements if legnth less current tech count
                if (isCarrierUlStartVisible && (measureAbstract?.CarrierUlStartRBs == null || measureAbstract?.CarrierUlStartRBs?.Length < tech.ulCarriers))
                {
                    // A null array counts as length 0 inside AddCarrierUlStart, so every slot from
                    // 0 up to ulCarriers receives a fresh carrier holding one zero; a shorter
                    // existing array keeps its carriers and only the missing tail is filled.
                    measureAbstract.CarrierUlStartRBs = AddCarrierUlStart(measureAbstract.CarrierUlStartRBs, Decimal.Zero, tech.ulCarriers);
                }
                if (isCarrierUlNumVisible && (measureAbstract?.CarrierUlNumRBs == null || measureAbstract?.CarrierUlNumRBs?.Length < tech.ulCarriers))
                {
                    // Same growth for the UlNum array, driven only by isCarrierUlNumVisible and
                    // not by the UlStart flag.
                    measureAbstract.CarrierUlNumRBs = AddCarrierUlNum(measureAbstract.CarrierUlNumRBs, Decimal.Zero, tech.ulCarriers);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a map from column key to a flag that is true when at least one row has a value in
        /// that column. With an empty row list every Any returns false, so only the two carrier
        /// keys can be true. The carrier flags come from the measure abstract instead, and they are
        /// true whenever the carrier array object exists, even when it is empty.
        /// ValidateMeasureData reads both carrier keys back by indexer, so they must stay in the
        /// map.
        /// </summary>
        public static Dictionary<string, bool> ProcessColumnsVisibility(AbstractConfigMeasureAbstract measureAbstract, ObservableCollection<MeasureAttributeModel> measureAttributeList)
        {
            try
            {
                // Apart from the two carrier keys, each key is later passed to Type.GetProperty on
                // MeasureAttributeModel by SetNull and SetValue, so a key must be spelled exactly
                // as the model property it flags. Text columns are tested against null, while the
                // numeric and bool columns are tested through HasValue.
                Dictionary<string, bool> columnsVisibilityDictionary = new Dictionary<string, bool>() {
                    { GeneralUtils.MODULATION, measureAttributeList.Any(measure => measure.Modulation != null)},
                    { "UlPowerLevel", measureAttributeList.Any(measure => measure.UlPowerLevel.HasValue) },
                    { "UlStartRB", measureAttributeList.Any(measure => measure.UlStartRB.HasValue) },
                    { "UlNumRB", measureAttributeList.Any(measure => measure.UlNumRB.HasValue) },
                    { "NetSigValue", measureAttributeList.Any(measure => measure.NetSigValue.HasValue) },
                    { "Pcl", measureAttributeList.Any(measure => measure.Pcl.HasValue) },
                    { "DlPowerLevel", measureAttributeList.Any(measure => measure.DlPowerLevel.HasValue) },
                    { "UlPowerDelta", measureAttributeList.Any(measure => measure.UlPowerDelta.HasValue) },
                    { "RxLevelDelta", measureAttributeList.Any(measure => measure.RxLevelDelta.HasValue) },
                    { "EstSenUpperLimit", measureAttributeList.Any(measure => measure.EstSenUpperLimit.HasValue) },
                    { "EvmUpperLimit", measureAttributeList.Any(measure => measure.EvmUpperLimit.HasValue) },
                    { "OrgOffUpperLimit", measureAttributeList.Any(measure => measure.OrgOffUpperLimit.HasValue) },
                    { "IbeLeakPwrUpperLimit", measureAttributeList.Any(measure => measure.IbeLeakPwrUpperLimit.HasValue) },
                    { "FreErrDelta", measureAttributeList.Any(measure => measure.FreErrDelta.HasValue) },
                    { "RHOLowerLimit", measureAttributeList.Any(measure => measure.RHOLowerLimit.HasValue) },
                    { "SpecFlatR1UpperLimit", measureAttributeList.Any(measure => measure.SpecFlatR1UpperLimit.HasValue) },
                    { "SpecFlatR2UpperLimit", measureAttributeList.Any(measure => measure.SpecFlatR2UpperLimit.HasValue) },
                    { "SpecFlatR12UpperLimit", measureAttributeList.Any(measure => measure.SpecFlatR12UpperLimit.HasValue) },
                    { "SpecFlatR21UpperLimit", measureAttributeList.Any(measure => measure.SpecFlatR21UpperLimit.HasValue) },
                    { "AclrLowerLimit", measureAttributeList.Any(measure => measure.AclrLowerLimit.HasValue) },
                    { "SemOOBUpperLimit", measureAttributeList.Any(measure => measure.SemOOBUpperLimit.HasValue) },
                    { "MeasureUlPower", measureAttributeList.Any(measure => measure.MeasureUlPower.HasValue) },
                    { "MeasureEvm", measureAttributeList.Any(measure => measure.MeasureEvm.HasValue) },
                    { "MeasureFreqErr", measureAttributeList.Any(measure => measure.MeasureFreqErr.HasValue) },
                    { "MeasureMod", measureAttributeList.Any(measure => measure.MeasureMod.HasValue) },
                    { "MeasureSem", measureAttributeList.Any(measure => measure.MeasureSem.HasValue) },
                    { "MeasureAclr", measureAttributeList.Any(measure => measure.MeasureAclr.HasValue) },
                    { "MeasurePvt", measureAttributeList.Any(measure => measure.MeasurePvt.HasValue) },
                    { "MeasureSpectFlat", measureAttributeList.Any(measure => measure.MeasureSpectFlat.HasValue) },
                    { "MeasureOrigOffset", measureAttributeList.Any(measure => measure.MeasureOrigOffset.HasValue) },
                    { "MeasureIbe", measureAttributeList.Any(measure => measure.MeasureIbe.HasValue) },
                    { "MeasureOrfs", measureAttributeList.Any(measure => measure.MeasureOrfs.HasValue) },
                    { "MeasurePcde", measureAttributeList.Any(measure => measure.MeasurePcde.HasValue) },
                    { "MeasureRxLevel", measureAttributeList.Any(measure => measure.MeasureRxLevel.HasValue) },
                    { "MeasureSensitivity", measureAttributeList.Any(measure => measure.MeasureSensitivity.HasValue) },
                    { "MeasureObw", measureAttributeList.Any(measure => measure.MeasureObw.HasValue) },
                    { "CarrierUlStartRB", measureAbstract?.CarrierUlStartRBs != null },
                    { "CarrierUlNumRB", measureAbstract?.CarrierUlNumRBs != null },
                    { "RmcType", measureAttributeList.Any(measure => measure.RmcType != null) },
                    { "OfdmType", measureAttributeList.Any(measure => measure.OfdmType != null) },
                    { "UlRBAllocation", measureAttributeList.Any(measure => measure.UlRBAllocation != null) }
                };

                return columnsVisibilityDictionary;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Grows abstractConfig.MeasureAbstract to at least the length of the longest handover
        /// list, appending blank AbstractConfigMeasureAbstract entries; it never shrinks the array.
        /// Example: a longest handover list of 3 and two existing entries leaves those two
        /// untouched and appends one new entry.
        /// </summary>
        public static void ProccessMeasureAbstract(AbstractConfig abstractConfig)
        {
            try
            {
                // abstractConfig must be non-null, since HandoverAbstract is read from it
                // directly; the returned length is the target entry count for the loop below.
                int length = HandoverAbstractConfigUtils.GetMaxLengthOfHandoverLists(abstractConfig.HandoverAbstract);
                // The empty array is needed because the loop test is lifted over int?: with
                // MeasureAbstract still null, Length < length would be false and no entry would be
                // added. When length is 0 a null array is left null.
                if(length > 0 && abstractConfig.MeasureAbstract == null)
                {
                    abstractConfig.MeasureAbstract = new AbstractConfigMeasureAbstract[0];
                }
                while(abstractConfig.MeasureAbstract?.Length < length)
                {
                    // Each pass appends one new entry and reassigns the array, so the loop runs
                    // length minus the starting count times.
                    abstractConfig.MeasureAbstract = ArrayUtils<AbstractConfigMeasureAbstract>.Add(abstractConfig.MeasureAbstract, new AbstractConfigMeasureAbstract());
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pads each existing per-column value list of one measure abstract toward the longest
        /// list, which may be a carrier list. For each list shorter than maxLength, the last
        /// current entry is passed to ArrayUtils.Add together with maxLength, or a type default
        /// when the list is empty. Lists that are null stay null, so padding never brings a column
        /// into existence. Carrier lists are not touched here; PopulateUlStartAndUlNumLists handles
        /// them.
        /// </summary>
        public static void PopulateMeasureLists(AbstractConfigMeasureAbstract measureAbstract)
        {
            try
            {
                // maxLength counts carrier lists as well, so once a carrier gains values a column
                // list can fall short of maxLength and is padded here. measureAbstract must be
                // non-null because GetMaxLengthOfMeasureLists calls GetType on it.
                int maxLength = MeasureAbstractConfigUtils.GetMaxLengthOfMeasureLists(measureAbstract);

                // The null-conditional chain makes the comparison false for a missing column or a
                // missing values array, so only present lists are touched. Example: UlPowerLevel
                // values [10, 12] with maxLength 4 pass 12 as the value and 4 as the target; an
                // empty array passes 0 instead.
                if (measureAbstract?.UlPowerLevel?.values?.Length < maxLength)
                {
                    measureAbstract.UlPowerLevel.values = ArrayUtils<decimal>.Add(measureAbstract.UlPowerLevel.values, measureAbstract.UlPowerLevel.values.Length > 0 ? measureAbstract.UlPowerLevel.values[measureAbstract.UlPowerLevel.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.Modulation?.values?.Length < maxLength)
                {
                    // The cast to Mod unifies the two branches of the conditional; QPSK is used
                    // only when the modulation list exists but is empty.
                    measureAbstract.Modulation.values = ArrayUtils<Mod>.Add(measureAbstract.Modulation.values, (Mod)(measureAbstract.Modulation.values.Length > 0 ? measureAbstract.Modulation.values[measureAbstract.Modulation.values.Length - 1] : Mod.QPSK), maxLength);
                }
                if (measureAbstract?.UlStartRB?.values?.Length < maxLength)
                {
                    measureAbstract.UlStartRB.values = ArrayUtils<decimal>.Add(measureAbstract.UlStartRB.values, measureAbstract.UlStartRB.values.Length > 0 ? measureAbstract.UlStartRB.values[measureAbstract.UlStartRB.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.UlNumRB?.values?.Length < maxLength)
                {
                    measureAbstract.UlNumRB.values = ArrayUtils<decimal>.Add(measureAbstract.UlNumRB.values, measureAbstract.UlNumRB.values.Length > 0 ? measureAbstract.UlNumRB.values[measureAbstract.UlNumRB.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.NetSigValue?.values?.Length < maxLength)
                {
                    measureAbstract.NetSigValue.values = ArrayUtils<decimal>.Add(measureAbstract.NetSigValue.values, measureAbstract.NetSigValue.values.Length > 0 ? measureAbstract.NetSigValue.values[measureAbstract.NetSigValue.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.Pcl?.values?.Length < maxLength)
                {
                    measureAbstract.Pcl.values = ArrayUtils<decimal>.Add(measureAbstract.Pcl.values, measureAbstract.Pcl.values.Length > 0 ? measureAbstract.Pcl.values[measureAbstract.Pcl.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.UlPowerDelta?.values?.Length < maxLength)
                {
                    measureAbstract.UlPowerDelta.values = ArrayUtils<decimal>.Add(measureAbstract.UlPowerDelta.values, measureAbstract.UlPowerDelta.values.Length > 0 ? measureAbstract.UlPowerDelta.values[measureAbstract.UlPowerDelta.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.DlPowerLevel?.values?.Length < maxLength)
                {
                    measureAbstract.DlPowerLevel.values = ArrayUtils<decimal>.Add(measureAbstract.DlPowerLevel.values, measureAbstract.DlPowerLevel.values.Length > 0 ? measureAbstract.DlPowerLevel.values[measureAbstract.DlPowerLevel.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.RxLevelDelta?.values?.Length < maxLength)
                {
                    measureAbstract.RxLevelDelta.values = ArrayUtils<decimal>.Add(measureAbstract.RxLevelDelta.values, measureAbstract.RxLevelDelta.values.Length > 0 ? measureAbstract.RxLevelDelta.values[measureAbstract.RxLevelDelta.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.EstSenUpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.EstSenUpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.EstSenUpperLimit.values, measureAbstract.EstSenUpperLimit.values.Length > 0 ? measureAbstract.EstSenUpperLimit.values[measureAbstract.EstSenUpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.EvmUpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.EvmUpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.EvmUpperLimit.values, measureAbstract.EvmUpperLimit.values.Length > 0 ? measureAbstract.EvmUpperLimit.values[measureAbstract.EvmUpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.OrgOffUpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.OrgOffUpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.OrgOffUpperLimit.values, measureAbstract.OrgOffUpperLimit.values.Length > 0 ? measureAbstract.OrgOffUpperLimit.values[measureAbstract.OrgOffUpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.IbeLeakPwrUpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.IbeLeakPwrUpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.IbeLeakPwrUpperLimit.values, measureAbstract.IbeLeakPwrUpperLimit.values.Length > 0 ? measureAbstract.IbeLeakPwrUpperLimit.values[measureAbstract.IbeLeakPwrUpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.FreErrDelta?.values?.Length < maxLength)
                {
                    measureAbstract.FreErrDelta.values = ArrayUtils<decimal>.Add(measureAbstract.FreErrDelta.values, measureAbstract.FreErrDelta.values.Length > 0 ? measureAbstract.FreErrDelta.values[measureAbstract.FreErrDelta.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.RHOLowerLimit?.values?.Length < maxLength)
                {
                    measureAbstract.RHOLowerLimit.values = ArrayUtils<decimal>.Add(measureAbstract.RHOLowerLimit.values, measureAbstract.RHOLowerLimit.values.Length > 0 ? measureAbstract.RHOLowerLimit.values[measureAbstract.RHOLowerLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.SpecFlatR1UpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.SpecFlatR1UpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.SpecFlatR1UpperLimit.values, measureAbstract.SpecFlatR1UpperLimit.values.Length > 0 ? measureAbstract.SpecFlatR1UpperLimit.values[measureAbstract.SpecFlatR1UpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.SpecFlatR2UpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.SpecFlatR2UpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.SpecFlatR2UpperLimit.values, measureAbstract.SpecFlatR2UpperLimit.values.Length > 0 ? measureAbstract.SpecFlatR2UpperLimit.values[measureAbstract.SpecFlatR2UpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.SpecFlatR12UpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.SpecFlatR12UpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.SpecFlatR12UpperLimit.values, measureAbstract.SpecFlatR12UpperLimit.values.Length > 0 ? measureAbstract.SpecFlatR12UpperLimit.values[measureAbstract.SpecFlatR12UpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.SpecFlatR21UpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.SpecFlatR21UpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.SpecFlatR21UpperLimit.values, measureAbstract.SpecFlatR21UpperLimit.values.Length > 0 ? measureAbstract.SpecFlatR21UpperLimit.values[measureAbstract.SpecFlatR21UpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.AclrLowerLimit?.values?.Length < maxLength)
                {
                    measureAbstract.AclrLowerLimit.values = ArrayUtils<decimal>.Add(measureAbstract.AclrLowerLimit.values, measureAbstract.AclrLowerLimit.values.Length > 0 ? measureAbstract.AclrLowerLimit.values[measureAbstract.AclrLowerLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                if (measureAbstract?.SemOOBUpperLimit?.values?.Length < maxLength)
                {
                    measureAbstract.SemOOBUpperLimit.values = ArrayUtils<decimal>.Add(measureAbstract.SemOOBUpperLimit.values, measureAbstract.SemOOBUpperLimit.values.Length > 0 ? measureAbstract.SemOOBUpperLimit.values[measureAbstract.SemOOBUpperLimit.values.Length - 1] : Decimal.Zero, maxLength);
                }
                // The bool flag columns follow the same pattern as the decimal columns above, with
                // false as the fill value for an empty list.
                if (measureAbstract?.MeasureUlPower?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureUlPower.values = ArrayUtils<bool>.Add(measureAbstract.MeasureUlPower.values, measureAbstract.MeasureUlPower.values.Length > 0 ? measureAbstract.MeasureUlPower.values[measureAbstract.MeasureUlPower.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureEvm?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureEvm.values = ArrayUtils<bool>.Add(measureAbstract.MeasureEvm.values, measureAbstract.MeasureEvm.values.Length > 0 ? measureAbstract.MeasureEvm.values[measureAbstract.MeasureEvm.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureFreqErr?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureFreqErr.values = ArrayUtils<bool>.Add(measureAbstract.MeasureFreqErr.values, measureAbstract.MeasureFreqErr.values.Length > 0 ? measureAbstract.MeasureFreqErr.values[measureAbstract.MeasureFreqErr.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureMod?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureMod.values = ArrayUtils<bool>.Add(measureAbstract.MeasureMod.values, measureAbstract.MeasureMod.values.Length > 0 ? measureAbstract.MeasureMod.values[measureAbstract.MeasureMod.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureSem?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureSem.values = ArrayUtils<bool>.Add(measureAbstract.MeasureSem.values, measureAbstract.MeasureSem.values.Length > 0 ? measureAbstract.MeasureSem.values[measureAbstract.MeasureSem.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureAclr?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureAclr.values = ArrayUtils<bool>.Add(measureAbstract.MeasureAclr.values, measureAbstract.MeasureAclr.values.Length > 0 ? measureAbstract.MeasureAclr.values[measureAbstract.MeasureAclr.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasurePvt?.values?.Length < maxLength)
                {
                    measureAbstract.MeasurePvt.values = ArrayUtils<bool>.Add(measureAbstract.MeasurePvt.values, measureAbstract.MeasurePvt.values.Length > 0 ? measureAbstract.MeasurePvt.values[measureAbstract.MeasurePvt.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureSpectFlat?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureSpectFlat.values = ArrayUtils<bool>.Add(measureAbstract.MeasureSpectFlat.values, measureAbstract.MeasureSpectFlat.values.Length > 0 ? measureAbstract.MeasureSpectFlat.values[measureAbstract.MeasureSpectFlat.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureOrigOffset?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureOrigOffset.values = ArrayUtils<bool>.Add(measureAbstract.MeasureOrigOffset.values, measureAbstract.MeasureOrigOffset.values.Length > 0 ? measureAbstract.MeasureOrigOffset.values[measureAbstract.MeasureOrigOffset.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureIbe?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureIbe.values = ArrayUtils<bool>.Add(measureAbstract.MeasureIbe.values, measureAbstract.MeasureIbe.values.Length > 0 ? measureAbstract.MeasureIbe.values[measureAbstract.MeasureIbe.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureOrfs?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureOrfs.values = ArrayUtils<bool>.Add(measureAbstract.MeasureOrfs.values, measureAbstract.MeasureOrfs.values.Length > 0 ? measureAbstract.MeasureOrfs.values[measureAbstract.MeasureOrfs.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasurePcde?.values?.Length < maxLength)
                {
                    measureAbstract.MeasurePcde.values = ArrayUtils<bool>.Add(measureAbstract.MeasurePcde.values, measureAbstract.MeasurePcde.values.Length > 0 ? measureAbstract.MeasurePcde.values[measureAbstract.MeasurePcde.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureRxLevel?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureRxLevel.values = ArrayUtils<bool>.Add(measureAbstract.MeasureRxLevel.values, measureAbstract.MeasureRxLevel.values.Length > 0 ? measureAbstract.MeasureRxLevel.values[measureAbstract.MeasureRxLevel.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureSensitivity?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureSensitivity.values = ArrayUtils<bool>.Add(measureAbstract.MeasureSensitivity.values, measureAbstract.MeasureSensitivity.values.Length > 0 ? measureAbstract.MeasureSensitivity.values[measureAbstract.MeasureSensitivity.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.MeasureObw?.values?.Length < maxLength)
                {
                    measureAbstract.MeasureObw.values = ArrayUtils<bool>.Add(measureAbstract.MeasureObw.values, measureAbstract.MeasureObw.values.Length > 0 ? measureAbstract.MeasureObw.values[measureAbstract.MeasureObw.values.Length - 1] : false, maxLength);
                }
                if (measureAbstract?.OfdmType?.values?.Length < maxLength)
                {
                    // The enum columns take their own fill values when empty: CYCLIC_PREFIX for
                    // OfdmType here, then Option1_1 for RmcType and Inner_Full for UlRBAllocation.
                    // These match the defaults SetValue writes into empty enum-text cells.
                    measureAbstract.OfdmType.values = ArrayUtils<OFDM>.Add(measureAbstract.OfdmType.values, (OFDM)(measureAbstract.OfdmType.values.Length > 0 ? measureAbstract.OfdmType.values[measureAbstract.OfdmType.values.Length - 1] : OFDM.CYCLIC_PREFIX), maxLength);
                }
                if (measureAbstract?.RmcType?.values?.Length < maxLength)
                {
                    measureAbstract.RmcType.values = ArrayUtils<RmcType>.Add(measureAbstract.RmcType.values, (RmcType)(measureAbstract.RmcType.values.Length > 0 ? measureAbstract.RmcType.values[measureAbstract.RmcType.values.Length - 1] : RmcType.Option1_1), maxLength);
                }
                if (measureAbstract?.UlRBAllocation?.values?.Length < maxLength)
                {
                    measureAbstract.UlRBAllocation.values = ArrayUtils<RBAlloc>.Add(measureAbstract.UlRBAllocation.values, (RBAlloc)(measureAbstract.UlRBAllocation.values.Length > 0 ? measureAbstract.UlRBAllocation.values[measureAbstract.UlRBAllocation.values.Length - 1] : RBAlloc.Inner_Full), maxLength);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pads the UlStart and UlNum value lists of every carrier in the entry at index up to
        /// length values, repeating the last value. Lists already at or above length are left
        /// unchanged, so this only grows. abstractConfig.MeasureAbstract must be non-null and index
        /// in range, and each carrier and its values array must be non-null, because they are read
        /// without null checks.
        /// </summary>
        public static void PopulateUlStartAndUlNumLists(AbstractConfig abstractConfig, int length, int index)
        {
            try
            {
                // The Length != 0 test skips an empty carrier array; a null config, a null entry
                // at index or a null array also makes the test false.
                if (abstractConfig?.MeasureAbstract[index]?.CarrierUlStartRBs != null && abstractConfig.MeasureAbstract[index].CarrierUlStartRBs.Length != 0)
                {
                    // Every carrier in the array is padded, so carriers created by
                    // AddCarrierUlStart with a single value reach the same length as the older
                    // ones.
                    for (int carrierUlStartListIndex = 0; carrierUlStartListIndex < abstractConfig.MeasureAbstract[index].CarrierUlStartRBs.Length; carrierUlStartListIndex++)
                    {
                        // currLength is captured before the resize so that the copy loop below can
                        // tell old slots from new ones.
                        int currLength = abstractConfig.MeasureAbstract[index].CarrierUlStartRBs[carrierUlStartListIndex].values.Length;
                        if (length > currLength)
                        {
                            // The copy loop that follows reads from the array ResizeArray
                            // returned, not from the one held before the resize.
                            abstractConfig.MeasureAbstract[index].CarrierUlStartRBs[carrierUlStartListIndex].values = ArrayUtils<decimal>.ResizeArray(abstractConfig.MeasureAbstract[index].CarrierUlStartRBs[carrierUlStartListIndex].values, length);
                            List<decimal> outList = new List<decimal>();
                            // Slots below currLength copy the entry at the same index and later
                            // slots copy the entry at currLength - 1. Example: currLength 2 and
                            // length 4 take indices 0, 1, 1, 1 of the resized array, so the last
                            // carrier value is repeated into the two new positions.
                            for (int valuesIndex = 0; valuesIndex < length; valuesIndex++)
                            {
                                if (valuesIndex < currLength)
                                {
                                    outList.Add(abstractConfig.MeasureAbstract[index].CarrierUlStartRBs[carrierUlStartListIndex].values[valuesIndex]);
                                }
                                else
                                {
                                    outList.Add(abstractConfig.MeasureAbstract[index].CarrierUlStartRBs[carrierUlStartListIndex].values[currLength - 1]);
                                }
                            }
                            // The built list replaces the resized array, so the carrier ends with
                            // exactly length values.
                            abstractConfig.MeasureAbstract[index].CarrierUlStartRBs[carrierUlStartListIndex].values = outList.ToArray();
                        }
                    }
                }

                // Same padding for the UlNum carriers, with the same target length and the same
                // repeat-last rule.
                if (abstractConfig?.MeasureAbstract[index]?.CarrierUlNumRBs != null && abstractConfig.MeasureAbstract[index].CarrierUlNumRBs.Length != 0)
                {
                    for (int carrierUlNumListIndex = 0; carrierUlNumListIndex < abstractConfig.MeasureAbstract[index].CarrierUlNumRBs.Length; carrierUlNumListIndex++)
                    {
                        int currLength = abstractConfig.MeasureAbstract[index].CarrierUlNumRBs[carrierUlNumListIndex].values.Length;
                        if (length > currLength)
                        {
                            abstractConfig.MeasureAbstract[index].CarrierUlNumRBs[carrierUlNumListIndex].values = ArrayUtils<decimal>.ResizeArray(abstractConfig.MeasureAbstract[index].CarrierUlNumRBs[carrierUlNumListIndex].values, length);
                            List<decimal> outList = new List<decimal>();
                            for (int valuesIndex = 0; valuesIndex < length; valuesIndex++)
                            {
                                if (valuesIndex < currLength)
                                {
                                    outList.Add(abstractConfig.MeasureAbstract[index].CarrierUlNumRBs[carrierUlNumListIndex].values[valuesIndex]);
                                }
                                else
                                {
                                    outList.Add(abstractConfig.MeasureAbstract[index].CarrierUlNumRBs[carrierUlNumListIndex].values[currLength - 1]);
                                }
                            }
                            abstractConfig.MeasureAbstract[index].CarrierUlNumRBs[carrierUlNumListIndex].values = outList.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the length of the longest values array among all column lists of measureAbstract
        /// and its carrier lists, or 0 when all are null or empty. Example: UlPowerLevel of length
        /// 3, MeasureEvm of length 1 and a carrier list of length 4 give 4.
        /// ProcessMeasureAttributes uses the result as its row count, and PopulateMeasureLists uses
        /// it as its padding target.
        /// </summary>
        public static int GetMaxLengthOfMeasureLists(AbstractConfigMeasureAbstract measureAbstract)
        {
            try
            {
                int maxLength = 0;
                // Carrier lengths are computed separately because CarrierUlStartRBs and
                // CarrierUlNumRBs are arrays of carriers; an array type has no values property, so
                // the reflection loop below passes over them.
                int carrierListsMaxLength = GetMaxLengthOfCarrierLists(measureAbstract);

                //iterate all measure ojects and get max length
                foreach (PropertyInfo property in measureAbstract.GetType().GetProperties())
                {
                    // Every public property of the measure abstract is read by name, and any
                    // non-null value whose type exposes a values property counts as a column list,
                    // so a new schema column with that shape is counted here as well. Null column
                    // objects are skipped and never raise the count.
                    object lists = measureAbstract.GetType().GetProperty(property.Name).GetValue(measureAbstract, null);
                    if (lists != null)
                    {
                        Array array = null;
                        //Get values proeprty
                        if (lists.GetType().GetProperty("values") != null)
                        {
                            // The values property must hold an array for the cast to succeed; a
                            // null values array makes the lifted length test false, so it is
                            // skipped.
                            array = (Array)lists.GetType().GetProperty("values").GetValue(lists, null);
                            if (array?.Length > maxLength)
                            {
                                maxLength = array.Length;
                            }
                        }
                    }
                }
                // Taking the larger of the two keeps room for carrier values even when every
                // column list is shorter.
                if (carrierListsMaxLength > maxLength)
                {
                    maxLength = carrierListsMaxLength;
                }
                return maxLength;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the longest values array across all carriers in both carrier arrays, or 0 when
        /// both are null or empty. A null array makes the loop condition false on its first test,
        /// and a null carrier or null values array is skipped by the null-conditional comparison.
        /// Example: UlStart carriers with 2 and 3 values and UlNum carriers with 1 value give 3.
        /// </summary>
        public static int GetMaxLengthOfCarrierLists(AbstractConfigMeasureAbstract measureAbstract)
        {
            try
            {
                int maxLength = 0;

                //iterate all CarrierUlStartRB objects and get max length
                for (int index = 0; index < measureAbstract?.CarrierUlStartRBs?.Length; index++)
                {
                    if (measureAbstract.CarrierUlStartRBs[index]?.values?.Length > maxLength)
                    {
                        maxLength = measureAbstract.CarrierUlStartRBs[index].values.Length;
                    }
                }

                //iterate all CarrierUlNumRB objects and get max length
                for (int index = 0; index < measureAbstract?.CarrierUlNumRBs?.Length; index++)
                {
                    if (measureAbstract.CarrierUlNumRBs[index]?.values?.Length > maxLength)
                    {
                        maxLength = measureAbstract.CarrierUlNumRBs[index].values.Length;
                    }
                }

                return maxLength;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes each UlNum carrier's values with a zero to ArrayUtils.Add, creating the carrier
        /// array sized to tech.ulCarriers when it is missing and filling any null slot with a new
        /// carrier first. An existing array keeps its own length, even when that differs from
        /// tech.ulCarriers. measureAbstract must be non-null, and tech is read only when the array
        /// must be created.
        /// </summary>
        public static void AddCarrierUlNumValues(AbstractConfigMeasureAbstract measureAbstract, QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                //add UlNum 
                if (measureAbstract.CarrierUlNumRBs == null)
                {
                    // A newly created array holds only null slots, which the loop below replaces
                    // with carriers before their values are touched.
                    measureAbstract.CarrierUlNumRBs = new AbstractConfigMeasureAbstractUlNumRB1[tech.ulCarriers];
                }

                for (int index = 0; index < measureAbstract.CarrierUlNumRBs.Length; index++)
                {
                    if (measureAbstract.CarrierUlNumRBs[index] == null)
                    {
                        measureAbstract.CarrierUlNumRBs[index] = new AbstractConfigMeasureAbstractUlNumRB1();
                    }
                    // A carrier created in this pass still has a null values array, so
                    // ArrayUtils.Add receives null for it; every carrier in the array, new or old,
                    // gets exactly one call.
                    measureAbstract.CarrierUlNumRBs[index].values = ArrayUtils<decimal>.Add(measureAbstract.CarrierUlNumRBs[index].values, Decimal.Zero);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The UlStart counterpart of AddCarrierUlNumValues, with the same sizing and null-slot
        /// handling. The two arrays are sized independently, so each follows tech.ulCarriers only
        /// when it starts out null.
        /// </summary>
        public static void AddCarrierUlStartValues(AbstractConfigMeasureAbstract measureAbstract, QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                //add UlStart 
                if (measureAbstract.CarrierUlStartRBs == null)
                {
                    measureAbstract.CarrierUlStartRBs = new AbstractConfigMeasureAbstractUlStartRB1[tech.ulCarriers];
                }

                for (int index = 0; index < measureAbstract.CarrierUlStartRBs.Length; index++)
                {
                    if (measureAbstract.CarrierUlStartRBs[index] == null)
                    {
                        measureAbstract.CarrierUlStartRBs[index] = new AbstractConfigMeasureAbstractUlStartRB1();
                    }
                    measureAbstract.CarrierUlStartRBs[index].values = ArrayUtils<decimal>.Add(measureAbstract.CarrierUlStartRBs[index].values, Decimal.Zero);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the value at index from every carrier in both carrier arrays, then prunes the
        /// result. A carrier whose values become empty is dropped, and an array left with no
        /// carriers becomes null, which ProcessColumnsVisibility then reports as a hidden carrier
        /// column. Example: if RemoveAtIndex leaves every UlStart carrier empty, each slot is
        /// nulled, the filter drops them all and the array is set to null. Each carrier and its
        /// values must be non-null, since they are used without checks.
        /// </summary>
        public static void DeleteCarrierElements(AbstractConfigMeasureAbstract measureAbstract, int index)
        {
            try
            {
                //Delete value at index from elements of array
                for (int carrierUlStartRBsIndex = 0; carrierUlStartRBsIndex < measureAbstract?.CarrierUlStartRBs?.Length; carrierUlStartRBsIndex++)
                {
                    // The same index is removed from every carrier of both arrays, so it must be
                    // valid for each carrier's values.
                    measureAbstract.CarrierUlStartRBs[carrierUlStartRBsIndex].values = ArrayUtils<decimal>.RemoveAtIndex(measureAbstract.CarrierUlStartRBs[carrierUlStartRBsIndex].values, index);

                    //If array is empty set element to null
                    int currLength = measureAbstract.CarrierUlStartRBs[carrierUlStartRBsIndex].values.Length;
                    if (currLength.Equals(0))
                    {
                        // Nulling the slot inside the loop lets the Where after the loop drop all
                        // emptied carriers in one pass without changing the array while it is
                        // being iterated.
                        measureAbstract.CarrierUlStartRBs[carrierUlStartRBsIndex] = null;
                    }
                }

                //Remove null elements from array
                measureAbstract.CarrierUlStartRBs = measureAbstract.CarrierUlStartRBs?.Where(carrier => carrier != null).ToArray();

                //Set array to null if null length
                if (measureAbstract.CarrierUlStartRBs != null)
                {
                    // An empty array is turned into null so that null alone marks a missing
                    // carrier column, which is the only state ProcessColumnsVisibility tests for.
                    int measureAbstractIndexLength = measureAbstract.CarrierUlStartRBs.Length;
                    if (measureAbstractIndexLength.Equals(0))
                    {
                        measureAbstract.CarrierUlStartRBs = null;
                    }
                }

                //Delete value at index from elements of array
                for (int carrierUlNumRBsIndex = 0; carrierUlNumRBsIndex < measureAbstract?.CarrierUlNumRBs?.Length; carrierUlNumRBsIndex++)
                {
                    // Same removal and pruning for the UlNum carriers; the two arrays are pruned
                    // independently, so one can become null while the other keeps carriers.
                    measureAbstract.CarrierUlNumRBs[carrierUlNumRBsIndex].values = ArrayUtils<decimal>.RemoveAtIndex(measureAbstract.CarrierUlNumRBs[carrierUlNumRBsIndex].values, index);

                    //If array is empty set element to null
                    int currLength = measureAbstract.CarrierUlNumRBs[carrierUlNumRBsIndex].values.Length;
                    if (currLength.Equals(0))
                    {
                        measureAbstract.CarrierUlNumRBs[carrierUlNumRBsIndex] = null;
                    }
                }
                //Remove null elements from array
                measureAbstract.CarrierUlNumRBs = measureAbstract.CarrierUlNumRBs?.Where(carrier => carrier != null).ToArray();

                //Set array to null if null length
                if (measureAbstract.CarrierUlNumRBs != null)
                {
                    int measureAbstractIndexLength = measureAbstract.CarrierUlNumRBs.Length;
                    if (measureAbstractIndexLength.Equals(0))
                    {
                        measureAbstract.CarrierUlNumRBs = null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reports whether any carrier in either array still holds at least one value. Null arrays,
        /// null carriers and empty values arrays all count as holding nothing, so a null
        /// measureAbstract gives false. The loops do not stop at the first hit, but the result is
        /// the same.
        /// </summary>
        public static bool VerifyCarrierElements(AbstractConfigMeasureAbstract measureAbstract)
        {
            try
            {
                bool isAtleastOneContainValue = false;

                for (int carrierUlStartRBsIndex = 0; carrierUlStartRBsIndex < measureAbstract?.CarrierUlStartRBs?.Length; carrierUlStartRBsIndex++)
                {
                    if (measureAbstract.CarrierUlStartRBs[carrierUlStartRBsIndex]?.values?.Length > 0)
                    {
                        isAtleastOneContainValue = true;
                    }
                }

                for (int carrierUlNumRBsIndex = 0; carrierUlNumRBsIndex < measureAbstract?.CarrierUlNumRBs?.Length; carrierUlNumRBsIndex++)
                {
                    if (measureAbstract.CarrierUlNumRBs[carrierUlNumRBsIndex]?.values?.Length > 0)
                    {
                        isAtleastOneContainValue = true;
                    }
                }

                return isAtleastOneContainValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies the visibility map to the row list and to the carrier arrays. When at least one
        /// non-carrier column is visible, hidden columns are cleared in every row and empty cells
        /// in visible columns receive defaults; when none is visible, all rows are removed. The
        /// carrier arrays are then nulled separately when their flag is false. The map must contain
        /// both carrier keys, because the indexer throws KeyNotFoundException otherwise;
        /// ProcessColumnsVisibility always adds them.
        /// </summary>
        public static void ValidateMeasureData(
            Dictionary<string, bool> columnsVisibilityDictionary,
            AbstractConfigMeasureAbstract measureAbstract,
            QSEQTestRecordTestPlanTech tech,
            ObservableCollection<MeasureAttributeModel> measureAttributeList)
        {
            try
            {
                // The carrier keys are left out of this test because carrier data lives on
                // measureAbstract rather than in the rows. Example: a map where only
                // CarrierUlStartRB is true clears the row list while keeping CarrierUlStartRBs.
                if (columnsVisibilityDictionary.Keys.Where(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB").Any(key => columnsVisibilityDictionary[key]))
                {
                    List<string> hiddenPropertyList = new List<string>();
                    List<string> visiblePropertyList = new List<string>();

                    //Get hidden property list
                    foreach (KeyValuePair<string, bool> columnPair in columnsVisibilityDictionary)
                    {
                        // Carrier keys are kept out of both lists, so SetNull and SetValue never
                        // look them up; the carrier arrays are handled at the end of this method
                        // instead.
                        if (columnPair.Key != null && columnPair.Key != "CarrierUlStartRB" && columnPair.Key != "CarrierUlNumRB")
                        {
                            // The hidden and visible lists split the remaining keys with no
                            // overlap, so the two calls below never act on the same property.
                            if (columnPair.Value == false)
                            {
                                hiddenPropertyList.Add(columnPair.Key);
                            }
                            else
                            {
                                visiblePropertyList.Add(columnPair.Key);
                            }
                        }
                    }

                    //Set null if not visible
                    MeasureAbstractConfigUtils.SetNull(hiddenPropertyList, measureAttributeList);

                    //Set default value if visible
                    MeasureAbstractConfigUtils.SetValue(visiblePropertyList, measureAttributeList, tech);
                }
                else
                {
                    // When the map came from ProcessColumnsVisibility for this same list, all
                    // flags false means no row holds a value in any listed column, so emptying the
                    // list loses nothing from those columns.
                    measureAttributeList.Clear();
                }

                // The carrier arrays are dropped only here, after the row handling, and only when
                // their own flag is false; a true flag leaves the array as it is.
                if (!columnsVisibilityDictionary["CarrierUlStartRB"])
                {
                    measureAbstract.CarrierUlStartRBs = null;
                }
                if (!columnsVisibilityDictionary["CarrierUlNumRB"])
                {
                    measureAbstract.CarrierUlNumRBs = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets each named property to null on every row through reflection by name. A name that
        /// MeasureAttributeModel lacks makes GetProperty return null and the SetValue call throw,
        /// and each named property must accept null, as the nullable numeric and text columns do.
        /// With an empty row list or an empty name list nothing happens.
        /// </summary>
        private static void SetNull(List<string> propertyList, ObservableCollection<MeasureAttributeModel> measureAttributeList)
        {
            try
            {
                //set property at index to null
                for (int measureAttributeListIndex = 0; measureAttributeListIndex < measureAttributeList.Count; measureAttributeListIndex++)
                {
                    foreach (string prop in propertyList)
                    {
                        measureAttributeList[measureAttributeListIndex].GetType().GetProperty(prop).SetValue(measureAttributeList[measureAttributeListIndex], null);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gives every null cell in the named columns a default and leaves filled cells alone. The
        /// property type chooses the default: text columns get enum text, decimal columns 0 and
        /// bool columns false, and a property of any other type is left untouched. When tech is
        /// null the LTE test fails and the non-LTE modulation text is chosen.
        /// </summary>
        private static void SetValue(List<string> propertyList, ObservableCollection<MeasureAttributeModel> measureAttributeList, QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                //set default value for property at index if null
                for (int measureAttributeListIndex = 0; measureAttributeListIndex < measureAttributeList.Count; measureAttributeListIndex++)
                {
                    foreach (string prop in propertyList)
                    {
                        PropertyInfo propInfo = measureAttributeList[measureAttributeListIndex].GetType().GetProperty(prop);
                        // Nullable.GetUnderlyingType maps decimal? to decimal and bool? to bool,
                        // and returns null for string, where the ?? keeps string; this lets the
                        // tests below compare against plain types.
                        Type propertyType = Nullable.GetUnderlyingType(propInfo.PropertyType) ?? propInfo.PropertyType;
                        // Only null properties get a default, so values already in the cells are
                        // kept. The RmcType, OfdmType and UlRBAllocation columns get their own
                        // enum defaults. Other string columns get the modulation text: QPSK when
                        // the tech is LTE and PI_2BPSK otherwise. Null decimals become 0 and null
                        // bools become false.
                        if (propInfo.GetValue(measureAttributeList[measureAttributeListIndex]) == null && propertyType == typeof(string))
                        {
                            // The enum default is chosen by the property name; every other text
                            // column falls through to the modulation default, so a new enum-text
                            // column needs its own branch here to get a different default.
                            string defaultText = prop == "OfdmType" ? EnumUtils.GetStringFromEnum(OFDM.CYCLIC_PREFIX)
                                : prop == "RmcType" ? EnumUtils.GetStringFromEnum(RmcType.Option1_1)
                                : prop == "UlRBAllocation" ? EnumUtils.GetStringFromEnum(RBAlloc.Inner_Full)
                                : (TechName.LTE.Equals(tech?.name) ? EnumUtils.GetStringFromEnum(Mod.QPSK) : EnumUtils.GetStringFromEnum(Mod.PI_2BPSK));
                            // Converting text to string returns the same text; the call keeps the
                            // same shape as the other branches.
                            propInfo.SetValue(measureAttributeList[measureAttributeListIndex], Convert.ChangeType(defaultText, propertyType));
                        }
                        else if (propInfo.GetValue(measureAttributeList[measureAttributeListIndex]) == null && propertyType == typeof(decimal))
                        {
                            // The literal 0 is an int, and ChangeType turns it into a boxed
                            // decimal, since reflection cannot store a boxed int into a decimal?
                            // property.
                            propInfo.SetValue(measureAttributeList[measureAttributeListIndex], Convert.ChangeType(0, propertyType));
                        }
                        else if (propInfo.GetValue(measureAttributeList[measureAttributeListIndex]) == null && propertyType == typeof(bool))
                        {
                            // Converting false to bool returns it unchanged; the call matches the
                            // shape of the decimal branch.
                            propInfo.SetValue(measureAttributeList[measureAttributeListIndex], Convert.ChangeType(false, propertyType));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies one property value from a chosen row into every row, looked up by property name.
        /// The name must exist on MeasureAttributeModel, or GetProperty returns null and the call
        /// throws. Example: property "Pcl" with the source row holding 3 sets Pcl to 3 in each row
        /// of the list.
        /// </summary>
        public static void RepeatValue(string property, ObservableCollection<MeasureAttributeModel> measureAttributeList, MeasureAttributeModel measureAttributeModel)
        {
            try
            {
                // The value is taken once from the source row and copied into every row of the
                // list, including the source row. A null value clears the cells without going
                // through Convert.ChangeType.
                object propValue = measureAttributeModel.GetType().GetProperty(property).GetValue(measureAttributeModel, null);
                for (int measureAttributeListIndex = 0; measureAttributeListIndex < measureAttributeList.Count; measureAttributeListIndex++)
                {
                    PropertyInfo propInfo = measureAttributeList[measureAttributeListIndex].GetType().GetProperty(property);
                    // The underlying type is needed because Convert.ChangeType cannot target
                    // Nullable<T>; converting to decimal or bool and then storing into the
                    // nullable property works. Example: a UlPowerLevel value of 2.5 converts to
                    // decimal 2.5 and is stored as is.
                    Type propertyType = Nullable.GetUnderlyingType(propInfo.PropertyType) ?? propInfo.PropertyType;
                    propInfo.SetValue(measureAttributeList[measureAttributeListIndex], propValue == null ? null : Convert.ChangeType(propValue, propertyType));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Folds the row list back into per-column arrays on measureAbstract, the reverse of
        /// ProcessMeasureAttributes. For each column the non-null cells are taken in row order, and
        /// nulls are skipped rather than kept as gaps. Example: Pcl cells 1, null, 3 give values
        /// [1, 3], which ProcessMeasureAttributes later shows in rows 0 and 1. The carrier arrays
        /// are not touched here.
        /// </summary>
        public static void ConvertMeasureAbstractList(AbstractConfigMeasureAbstract measureAbstract, ObservableCollection<MeasureAttributeModel> measureAttributeList)
        {
            try
            {
                // Enum columns are held as text in the rows, so EnumUtils.ConvertValueListToArray
                // turns the strings back into Mod values before ToArrayOrNull is applied.
                Mod[] modulationValues = ArrayUtils<Mod>.ToArrayOrNull(EnumUtils.ConvertValueListToArray<Mod>(measureAttributeList.Where(measure => measure.Modulation != null).Select(measure => measure.Modulation).ToList()).ToArray());
                // Each column becomes either null, when ToArrayOrNull yields null, or a new
                // wrapper holding the array, so any earlier values array for that column is
                // replaced rather than merged.
                measureAbstract.Modulation = modulationValues == null ? null : new AbstractConfigMeasureAbstractModulation() { values = modulationValues };
                // The cast from decimal? to decimal cannot fail here because the Where filter has
                // already removed the null cells.
                decimal[] ulPowerLevelValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.UlPowerLevel != null).Select(measure => (decimal)measure.UlPowerLevel).ToArray());
                measureAbstract.UlPowerLevel = ulPowerLevelValues == null ? null : new AbstractConfigMeasureAbstractUlPowerLevel() { values = ulPowerLevelValues };
                decimal[] ulStartRBValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.UlStartRB != null).Select(measure => (decimal)measure.UlStartRB).ToArray());
                measureAbstract.UlStartRB = ulStartRBValues == null ? null : new AbstractConfigMeasureAbstractUlStartRB() { values = ulStartRBValues };
                decimal[] ulNumRBValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.UlNumRB != null).Select(measure => (decimal)measure.UlNumRB).ToArray());
                measureAbstract.UlNumRB = ulNumRBValues == null ? null : new AbstractConfigMeasureAbstractUlNumRB() { values = ulNumRBValues };
                decimal[] netSigValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.NetSigValue != null).Select(measure => (decimal)measure.NetSigValue).ToArray());
                measureAbstract.NetSigValue = netSigValues == null ? null : new AbstractConfigMeasureAbstractNetSigValue() { values = netSigValues };
                decimal[] pclValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.Pcl != null).Select(measure => (decimal)measure.Pcl).ToArray());
                measureAbstract.Pcl = pclValues == null ? null : new AbstractConfigMeasureAbstractPcl() { values = pclValues };
                decimal[] ulPowerDeltaValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.UlPowerDelta != null).Select(measure => (decimal)measure.UlPowerDelta).ToArray());
                measureAbstract.UlPowerDelta = ulPowerDeltaValues == null ? null : new AbstractConfigMeasureAbstractUlPowerDelta() { values = ulPowerDeltaValues };
                decimal[] dlPowerLevelValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.DlPowerLevel != null).Select(measure => (decimal)measure.DlPowerLevel).ToArray());
                measureAbstract.DlPowerLevel = dlPowerLevelValues == null ? null : new AbstractConfigMeasureAbstractDlPowerLevel() { values = dlPowerLevelValues };
                decimal[] rxLevelDeltaValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.RxLevelDelta != null).Select(measure => (decimal)measure.RxLevelDelta).ToArray());
                measureAbstract.RxLevelDelta = rxLevelDeltaValues == null ? null : new AbstractConfigMeasureAbstractRxLevelDelta() { values = rxLevelDeltaValues };
                decimal[] estSenUpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.EstSenUpperLimit != null).Select(measure => (decimal)measure.EstSenUpperLimit).ToArray());
                measureAbstract.EstSenUpperLimit = estSenUpperLimitValues == null ? null : new AbstractConfigMeasureAbstractEstSenUpperLimit() { values = estSenUpperLimitValues };
                decimal[] evmUpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.EvmUpperLimit != null).Select(measure => (decimal)measure.EvmUpperLimit).ToArray());
                measureAbstract.EvmUpperLimit = evmUpperLimitValues == null ? null : new AbstractConfigMeasureAbstractEvmUpperLimit() { values = evmUpperLimitValues };
                decimal[] orgOffUpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.OrgOffUpperLimit != null).Select(measure => (decimal)measure.OrgOffUpperLimit).ToArray());
                measureAbstract.OrgOffUpperLimit = orgOffUpperLimitValues == null ? null : new AbstractConfigMeasureAbstractOrgOffUpperLimit() { values = orgOffUpperLimitValues };
                decimal[] ibeLeakPwrUpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.IbeLeakPwrUpperLimit != null).Select(measure => (decimal)measure.IbeLeakPwrUpperLimit).ToArray());
                measureAbstract.IbeLeakPwrUpperLimit = ibeLeakPwrUpperLimitValues == null ? null : new AbstractConfigMeasureAbstractIbeLeakPwrUpperLimit() { values = ibeLeakPwrUpperLimitValues };
                decimal[] freErrDeltaValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.FreErrDelta != null).Select(measure => (decimal)measure.FreErrDelta).ToArray());
                measureAbstract.FreErrDelta = freErrDeltaValues == null ? null : new AbstractConfigMeasureAbstractFreErrDelta() { values = freErrDeltaValues };
                decimal[] rhoLowerLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.RHOLowerLimit != null).Select(measure => (decimal)measure.RHOLowerLimit).ToArray());
                measureAbstract.RHOLowerLimit = rhoLowerLimitValues == null ? null : new AbstractConfigMeasureAbstractRHOLowerLimit() { values = rhoLowerLimitValues };
                decimal[] specFlatR1UpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.SpecFlatR1UpperLimit != null).Select(measure => (decimal)measure.SpecFlatR1UpperLimit).ToArray());
                measureAbstract.SpecFlatR1UpperLimit = specFlatR1UpperLimitValues == null ? null : new AbstractConfigMeasureAbstractSpecFlatR1UpperLimit() { values = specFlatR1UpperLimitValues };
                decimal[] specFlatR2UpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.SpecFlatR2UpperLimit != null).Select(measure => (decimal)measure.SpecFlatR2UpperLimit).ToArray());
                measureAbstract.SpecFlatR2UpperLimit = specFlatR2UpperLimitValues == null ? null : new AbstractConfigMeasureAbstractSpecFlatR2UpperLimit() { values = specFlatR2UpperLimitValues };
                decimal[] specFlatR12UpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.SpecFlatR12UpperLimit != null).Select(measure => (decimal)measure.SpecFlatR12UpperLimit).ToArray());
                measureAbstract.SpecFlatR12UpperLimit = specFlatR12UpperLimitValues == null ? null : new AbstractConfigMeasureAbstractSpecFlatR12UpperLimit() { values = specFlatR12UpperLimitValues };
                decimal[] specFlatR21UpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.SpecFlatR21UpperLimit != null).Select(measure => (decimal)measure.SpecFlatR21UpperLimit).ToArray());
                measureAbstract.SpecFlatR21UpperLimit = specFlatR21UpperLimitValues == null ? null : new AbstractConfigMeasureAbstractSpecFlatR21UpperLimit() { values = specFlatR21UpperLimitValues };
                decimal[] aclrLowerLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.AclrLowerLimit != null).Select(measure => (decimal)measure.AclrLowerLimit).ToArray());
                measureAbstract.AclrLowerLimit = aclrLowerLimitValues == null ? null : new AbstractConfigMeasureAbstractAclrLowerLimit() { values = aclrLowerLimitValues };
                decimal[] semOOBUpperLimitValues = ArrayUtils<decimal>.ToArrayOrNull(measureAttributeList.Where(measure => measure.SemOOBUpperLimit != null).Select(measure => (decimal)measure.SemOOBUpperLimit).ToArray());
                measureAbstract.SemOOBUpperLimit = semOOBUpperLimitValues == null ? null : new AbstractConfigMeasureAbstractSemOOBUpperLimit() { values = semOOBUpperLimitValues };
                // The bool flag columns follow the same collect-non-null pattern as the decimal
                // columns above.
                bool[] measureUlPowerValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureUlPower != null).Select(measure => (bool)measure.MeasureUlPower).ToArray());
                measureAbstract.MeasureUlPower = measureUlPowerValues == null ? null : new AbstractConfigMeasureAbstractMeasureUlPower() { values = measureUlPowerValues };
                bool[] measureEvmValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureEvm != null).Select(measure => (bool)measure.MeasureEvm).ToArray());
                measureAbstract.MeasureEvm = measureEvmValues == null ? null : new AbstractConfigMeasureAbstractMeasureEvm() { values = measureEvmValues };
                bool[] measureFreqErrValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureFreqErr != null).Select(measure => (bool)measure.MeasureFreqErr).ToArray());
                measureAbstract.MeasureFreqErr = measureFreqErrValues == null ? null : new AbstractConfigMeasureAbstractMeasureFreqErr() { values = measureFreqErrValues };
                bool[] measureModValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureMod != null).Select(measure => (bool)measure.MeasureMod).ToArray());
                measureAbstract.MeasureMod = measureModValues == null ? null : new AbstractConfigMeasureAbstractMeasureMod() { values = measureModValues };
                bool[] measureSemValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureSem != null).Select(measure => (bool)measure.MeasureSem).ToArray());
                measureAbstract.MeasureSem = measureSemValues == null ? null : new AbstractConfigMeasureAbstractMeasureSem() { values = measureSemValues };
                bool[] measureAclrValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureAclr != null).Select(measure => (bool)measure.MeasureAclr).ToArray());
                measureAbstract.MeasureAclr = measureAclrValues == null ? null : new AbstractConfigMeasureAbstractMeasureAclr() { values = measureAclrValues };
                bool[] measurePvtValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasurePvt != null).Select(measure => (bool)measure.MeasurePvt).ToArray());
                measureAbstract.MeasurePvt = measurePvtValues == null ? null : new AbstractConfigMeasureAbstractMeasurePvt() { values = measurePvtValues };
                bool[] measureSpectFlatValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureSpectFlat != null).Select(measure => (bool)measure.MeasureSpectFlat).ToArray());
                measureAbstract.MeasureSpectFlat = measureSpectFlatValues == null ? null : new AbstractConfigMeasureAbstractMeasureSpectFlat() { values = measureSpectFlatValues };
                bool[] measureOrigOffsetValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureOrigOffset != null).Select(measure => (bool)measure.MeasureOrigOffset).ToArray());
                measureAbstract.MeasureOrigOffset = measureOrigOffsetValues == null ? null : new AbstractConfigMeasureAbstractMeasureOrigOffset() { values = measureOrigOffsetValues };
                bool[] measureIbeValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureIbe != null).Select(measure => (bool)measure.MeasureIbe).ToArray());
                measureAbstract.MeasureIbe = measureIbeValues == null ? null : new AbstractConfigMeasureAbstractMeasureIbe() { values = measureIbeValues };
                bool[] measureOrfsValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureOrfs != null).Select(measure => (bool)measure.MeasureOrfs).ToArray());
                measureAbstract.MeasureOrfs = measureOrfsValues == null ? null : new AbstractConfigMeasureAbstractMeasureOrfs() { values = measureOrfsValues };
                bool[] measurePcdeValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasurePcde != null).Select(measure => (bool)measure.MeasurePcde).ToArray());
                measureAbstract.MeasurePcde = measurePcdeValues == null ? null : new AbstractConfigMeasureAbstractMeasurePcde() { values = measurePcdeValues };
                bool[] measureRxLevelValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureRxLevel != null).Select(measure => (bool)measure.MeasureRxLevel).ToArray());
                measureAbstract.MeasureRxLevel = measureRxLevelValues == null ? null : new AbstractConfigMeasureAbstractMeasureRxLevel() { values = measureRxLevelValues };
                bool[] measureSensitivityValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureSensitivity != null).Select(measure => (bool)measure.MeasureSensitivity).ToArray());
                measureAbstract.MeasureSensitivity = measureSensitivityValues == null ? null : new AbstractConfigMeasureAbstractMeasureSensitivity() { values = measureSensitivityValues };
                bool[] measureObwValues = ArrayUtils<bool>.ToArrayOrNull(measureAttributeList.Where(measure => measure.MeasureObw != null).Select(measure => (bool)measure.MeasureObw).ToArray());
                measureAbstract.MeasureObw = measureObwValues == null ? null : new AbstractConfigMeasureAbstractMeasureObw() { values = measureObwValues };
                // OfdmType, RmcType and UlRBAllocation go through the same text-to-enum conversion
                // as Modulation.
                OFDM[] ofdmTypeValues = ArrayUtils<OFDM>.ToArrayOrNull(EnumUtils.ConvertValueListToArray<OFDM>(measureAttributeList.Where(measure => measure.OfdmType != null).Select(measure => measure.OfdmType).ToList()).ToArray());
                measureAbstract.OfdmType = ofdmTypeValues == null ? null : new AbstractConfigMeasureAbstractOfdmType() { values = ofdmTypeValues };
                RmcType[] rmcTypeValues = ArrayUtils<RmcType>.ToArrayOrNull(EnumUtils.ConvertValueListToArray<RmcType>(measureAttributeList.Where(measure => measure.RmcType != null).Select(measure => measure.RmcType).ToList()).ToArray());
                measureAbstract.RmcType = rmcTypeValues == null ? null : new AbstractConfigMeasureAbstractRmcType() { values = rmcTypeValues };
                RBAlloc[] ulRBAllocationValues = ArrayUtils<RBAlloc>.ToArrayOrNull(EnumUtils.ConvertValueListToArray<RBAlloc>(measureAttributeList.Where(measure => measure.UlRBAllocation != null).Select(measure => measure.UlRBAllocation).ToList()).ToArray());
                measureAbstract.UlRBAllocation = ulRBAllocationValues == null ? null : new AbstractConfigMeasureAbstractUlRBAllocation() { values = ulRBAllocationValues };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns the per-column arrays of one measure abstract into a row list: row i takes entry i
        /// of each column whose values array is long enough, and null for the others. The row count
        /// comes from GetMaxLengthOfMeasureLists, which includes carrier lengths. Example:
        /// UlPowerLevel of length 2, Pcl of length 3 and carriers of length 5 give five candidate
        /// rows, where rows 0 to 2 carry column values and rows 3 and 4 carry none.
        /// </summary>
        public static ObservableCollection<MeasureAttributeModel> ProcessMeasureAttributes(AbstractConfigMeasureAbstract measureAbstract)
        {
            try
            {
                // A new collection is built on every call, so the returned rows are separate from
                // any list built earlier.
                ObservableCollection<MeasureAttributeModel> measureAttributeList = new ObservableCollection<MeasureAttributeModel>();
                int maxLength = GetMaxLengthOfMeasureLists(measureAbstract);
                for (int index = 0; index < maxLength; index++)
                {
                    // Enum columns are turned into text with EnumUtils.GetStringFromEnum, while
                    // decimal and bool columns are copied as values; a column whose list is
                    // missing or too short leaves the cell null.
                    MeasureAttributeModel measureAttributeModel = new MeasureAttributeModel(null, null) {
                        Modulation = (index < measureAbstract?.Modulation?.values.Length) ? EnumUtils.GetStringFromEnum(measureAbstract.Modulation.values[index]) : null,
                        UlPowerLevel = (index < measureAbstract?.UlPowerLevel?.values?.Length) ? measureAbstract.UlPowerLevel?.values[index] : null,
                        UlStartRB = (index < measureAbstract?.UlStartRB?.values?.Length) ? measureAbstract.UlStartRB?.values[index] : null,
                        UlNumRB = (index < measureAbstract?.UlNumRB?.values?.Length) ? measureAbstract.UlNumRB?.values[index] : null,
                        NetSigValue = (index < measureAbstract?.NetSigValue?.values?.Length) ? measureAbstract.NetSigValue?.values[index] : null,
                        Pcl = (index < measureAbstract?.Pcl?.values?.Length) ? measureAbstract.Pcl?.values[index] : null,
                        UlPowerDelta = (index < measureAbstract?.UlPowerDelta?.values?.Length) ? measureAbstract.UlPowerDelta?.values[index] : null,
                        DlPowerLevel = (index < measureAbstract?.DlPowerLevel?.values?.Length) ? measureAbstract.DlPowerLevel?.values[index] : null,
                        RxLevelDelta = (index < measureAbstract?.RxLevelDelta?.values?.Length) ? measureAbstract.RxLevelDelta?.values[index] : null,
                        EstSenUpperLimit = (index < measureAbstract?.EstSenUpperLimit?.values?.Length) ? measureAbstract.EstSenUpperLimit?.values[index] : null,
                        EvmUpperLimit = (index < measureAbstract?.EvmUpperLimit?.values?.Length) ? measureAbstract.EvmUpperLimit?.values[index] : null,
                        OrgOffUpperLimit = (index < measureAbstract?.OrgOffUpperLimit?.values?.Length) ? measureAbstract.OrgOffUpperLimit?.values[index] : null,
                        IbeLeakPwrUpperLimit = (index < measureAbstract?.IbeLeakPwrUpperLimit?.values?.Length) ? measureAbstract.IbeLeakPwrUpperLimit?.values[index] : null,
                        FreErrDelta = (index < measureAbstract?.FreErrDelta?.values?.Length) ? measureAbstract.FreErrDelta?.values[index] : null,
                        RHOLowerLimit = (index < measureAbstract?.RHOLowerLimit?.values?.Length) ? measureAbstract.RHOLowerLimit?.values[index] : null,
                        SpecFlatR1UpperLimit = (index < measureAbstract?.SpecFlatR1UpperLimit?.values?.Length) ? measureAbstract.SpecFlatR1UpperLimit?.values[index] : null,
                        SpecFlatR2UpperLimit = (index < measureAbstract?.SpecFlatR2UpperLimit?.values?.Length) ? measureAbstract.SpecFlatR2UpperLimit?.values[index] : null,
                        SpecFlatR12UpperLimit = (index < measureAbstract?.SpecFlatR12UpperLimit?.values?.Length) ? measureAbstract.SpecFlatR12UpperLimit?.values[index] : null,
                        SpecFlatR21UpperLimit = (index < measureAbstract?.SpecFlatR21UpperLimit?.values?.Length) ? measureAbstract.SpecFlatR21UpperLimit?.values[index] : null,
                        AclrLowerLimit = (index < measureAbstract?.AclrLowerLimit?.values?.Length) ? measureAbstract.AclrLowerLimit?.values[index] : null,
                        SemOOBUpperLimit = (index < measureAbstract?.SemOOBUpperLimit?.values?.Length) ? measureAbstract.SemOOBUpperLimit?.values[index] : null,
                        MeasureUlPower = (index < measureAbstract?.MeasureUlPower?.values?.Length) ? measureAbstract.MeasureUlPower?.values[index] : null,
                        MeasureEvm = (index < measureAbstract?.MeasureEvm?.values?.Length) ? measureAbstract.MeasureEvm?.values[index] : null,
                        MeasureFreqErr = (index < measureAbstract?.MeasureFreqErr?.values?.Length) ? measureAbstract.MeasureFreqErr?.values[index] : null,
                        MeasureMod = (index < measureAbstract?.MeasureMod?.values?.Length) ? measureAbstract.MeasureMod?.values[index] : null,
                        MeasureSem = (index < measureAbstract?.MeasureSem?.values?.Length) ? measureAbstract.MeasureSem?.values[index] : null,
                        MeasureAclr = (index < measureAbstract?.MeasureAclr?.values?.Length) ? measureAbstract.MeasureAclr?.values[index] : null,
                        MeasurePvt = (index < measureAbstract?.MeasurePvt?.values?.Length) ? measureAbstract.MeasurePvt?.values[index] : null,
                        MeasureSpectFlat = (index < measureAbstract?.MeasureSpectFlat?.values?.Length) ? measureAbstract.MeasureSpectFlat?.values[index] : null,
                        MeasureOrigOffset = (index < measureAbstract?.MeasureOrigOffset?.values?.Length) ? measureAbstract.MeasureOrigOffset?.values[index] : null,
                        MeasureIbe = (index < measureAbstract?.MeasureIbe?.values?.Length) ? measureAbstract.MeasureIbe?.values[index] : null,
                        MeasureOrfs = (index < measureAbstract?.MeasureOrfs?.values?.Length) ? measureAbstract.MeasureOrfs?.values[index] : null,
                        MeasurePcde = (index < measureAbstract?.MeasurePcde?.values?.Length) ? measureAbstract.MeasurePcde?.values[index] : null,
                        MeasureRxLevel = (index < measureAbstract?.MeasureRxLevel?.values?.Length) ? measureAbstract.MeasureRxLevel?.values[index] : null,
                        MeasureSensitivity = (index < measureAbstract?.MeasureSensitivity?.values?.Length) ? measureAbstract.MeasureSensitivity?.values[index] : null,
                        MeasureObw = (index < measureAbstract?.MeasureObw?.values?.Length) ? measureAbstract.MeasureObw?.values[index] : null,
                        OfdmType = (index < measureAbstract?.OfdmType?.values.Length) ? EnumUtils.GetStringFromEnum(measureAbstract.OfdmType.values[index]) : null,
                        RmcType = (index < measureAbstract?.RmcType?.values.Length) ? EnumUtils.GetStringFromEnum(measureAbstract.RmcType.values[index]) : null,
                        UlRBAllocation = (index < measureAbstract?.UlRBAllocation?.values.Length) ? EnumUtils.GetStringFromEnum(measureAbstract.UlRBAllocation.values[index]) : null
                    };

                    // A row is kept only if at least one public property of the model is non-null
                    // after the initializer, so rows with no column value are dropped, both at the
                    // end and in the middle, unless some other property of the model holds a
                    // value.
                    if (measureAttributeModel.GetType().GetProperties().Select(property => property.GetValue(measureAttributeModel)).Any(value => value != null))
                    {
                        measureAttributeList.Add(measureAttributeModel);
                    }
                }
                return measureAttributeList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Grows a carrier array to newLength and fills each new slot with a carrier holding only
        /// newValue, keeping the existing carriers. A null list counts as length 0. When newLength
        /// does not exceed the old length the loop adds nothing; UpdateCarrierElements calls it
        /// only for a null or shorter array. Example: length 1 and newLength 3 fill slots 1 and 2
        /// with values [newValue].
        /// </summary>
        private static AbstractConfigMeasureAbstractUlStartRB1[] AddCarrierUlStart(AbstractConfigMeasureAbstractUlStartRB1[] carrierUlStartList, decimal newValue, int newLength)
        {
            try
            {
                // The old length is read before the resize, because the fill loop must start at
                // the first new slot.
                int legnth = carrierUlStartList == null ? 0 : carrierUlStartList.Length;
                carrierUlStartList = ArrayUtils<AbstractConfigMeasureAbstractUlStartRB1>.ResizeArray(carrierUlStartList, newLength);

                for (int i = legnth; i < newLength; i++)
                {
                    // Each new carrier gets its own single-entry values array, which
                    // PopulateUlStartAndUlNumLists can later pad to the row count.
                    carrierUlStartList.SetValue(new AbstractConfigMeasureAbstractUlStartRB1() { values = new decimal[] { newValue } }, i);
                }
                return carrierUlStartList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The UlNum counterpart of AddCarrierUlStart, with the same length and fill rules.
        /// </summary>
        private static AbstractConfigMeasureAbstractUlNumRB1[] AddCarrierUlNum(AbstractConfigMeasureAbstractUlNumRB1[] carrierUlNumList, decimal newValue, int newLength)
        {
            try
            {
                int legnth = carrierUlNumList == null ? 0 : carrierUlNumList.Length;
                carrierUlNumList = ArrayUtils<AbstractConfigMeasureAbstractUlNumRB1>.ResizeArray(carrierUlNumList, newLength);

                for (int i = legnth; i < newLength; i++)
                {
                    carrierUlNumList.SetValue(new AbstractConfigMeasureAbstractUlNumRB1() { values = new decimal[] { newValue } }, i);
                }
                return carrierUlNumList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the named properties on every non-null measure abstract in abstractConfig through
        /// reflection. A null config or null MeasureAbstract array ends the loop at once, and names
        /// that match no property are ignored, because only the properties that exist are compared
        /// against the list. Example: a list holding "Pcl" sets Pcl to null on each entry.
        /// </summary>
        private static void RemoveMeasureObject(AbstractConfig abstractConfig, List<string> propertiesToBeRemoved)
        {
            try
            {
                for (int measureAbstractIndex = 0; measureAbstractIndex < abstractConfig?.MeasureAbstract?.Length; measureAbstractIndex++)
                {
                    if (abstractConfig.MeasureAbstract[measureAbstractIndex] != null)
                    {
                        PropertyInfo[] measurePropertyArray = abstractConfig.MeasureAbstract[measureAbstractIndex].GetType().GetProperties();
                        for (int index = 0; index < measurePropertyArray.Length; index++)
                        {
                            if (measurePropertyArray[index] != null && propertiesToBeRemoved.Contains(measurePropertyArray[index].Name))
                            {
                                PropertyInfo propInfo = abstractConfig.MeasureAbstract[measureAbstractIndex].GetType().GetProperty(measurePropertyArray[index].Name);
                                // Convert.ChangeType returns null for a null value and a
                                // reference-type target, so the wrapper property is cleared; a
                                // value-type property would make it throw InvalidCastException.
                                propInfo.SetValue(abstractConfig.MeasureAbstract[measureAbstractIndex], Convert.ChangeType(null, propInfo.PropertyType));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
