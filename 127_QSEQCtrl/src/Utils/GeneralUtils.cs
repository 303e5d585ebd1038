/*
 * Holds shared string and size constants plus static helpers that edit the test-record object
 * tree. ValidateBandProperties reacts to carrier-count changes by clearing or rebuilding each
 * band's abstract config and trimming multi-band arrays. It hands that work to
 * MeasureAbstractConfigUtils and HandoverAbstractConfigUtils. ProcessBandAttributes turns a band's
 * parallel arrays into one row model per band number. The three SelectAndDeselect helpers push one
 * boolean down from a chosen node to its descendants. Each of them builds the list for one tree
 * level by flattening the list built for the level above.
 */
using QSEQCtrl.Models;
using QSEQ_TestRecord_Schema;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;

namespace QSEQCtrl.Utils
{
    /// <summary>
    /// Stateless holder: every member is static or const, so nothing is shared between calls except
    /// the two regex fields and MODULATION, which are static and writable.
    /// </summary>
    public class GeneralUtils
    {
        //This class contains all the constants strings and methods used in multiple solutions
        public static string NUMBERS_REGEX = "[^0-9]";
        /// <summary>
        /// Whole-string decimal check used by RegexMatch: an optional leading minus, one or more
        /// digits, and an optional fraction that must have digits after the dot.
        /// </summary>
        public static string DECIMAL_REGEX = @"^-?\d+(\.\d+)?$";
        public static string MODULATION = "Modulation";
        /// <summary>
        /// From here on the strings are const, so their values are compiled into each caller,
        /// whereas the static fields above are read at run time and could be reassigned.
        /// </summary>
        public const string UL_POWER_LEVEL = "UlPowerLevel";
        public const string UL_START_RB = "UlStartRB";
        public const string UL_NUM_RB = "UlNumRB";
        public const string NET_SIG_VALUE = "NetSigValue";
        public const string PCL = "Pcl";
        public const string DL_POWER_LEVEL = "DlPowerLevel";
        public const string UL_POWER_DELTA = "UlPowerDelta";
        public const string RX_LEVEL_DELTA = "RxLevelDelta";
        //Limits string
        public const string EST_SEN_UPPER_LIMIT = "EstSenUpperLimit";
        public const string EVM_UPPER_LIMIT = "EvmUpperLimit";
        public const string ORG_OFF_UPPER_LIMIT = "OrgOffUpperLimit";
        public const string IBE_LEAK_PWR_UPPER_LIMIT = "IbeLeakPwrUpperLimit";
        public const string FRE_ERR_DELTA = "FreErrDelta";
        public const string RHO_LOWER_LIMIT = "RHOLowerLimit";
        public const string SPEC_FLATR1_UPPER_LIMIT = "SpecFlatR1UpperLimit";
        public const string SPEC_FLATR2_UPPER_LIMIT = "SpecFlatR2UpperLimit";
        public const string SPEC_FLATR12_UPPER_LIMIT = "SpecFlatR12UpperLimit";
        public const string SPEC_FLATR21_UPPER_LIMIT = "SpecFlatR21UpperLimit";
        public const string ACLR_LOWER_LIMIT = "AclrLowerLimit";
        public const string SEM_OOB_UPPER_LIMIT = "SemOOBUpperLimit";

        //Measures string
        public const string MEASURE_UL_POWER = "MeasureUlPower";
        public const string MEASURE_EVM = "MeasureEvm";
        public const string MEASURE_FREQ_ERR = "MeasureFreqErr";
        public const string MEASURE_MOD = "MeasureMod";
        public const string MEASURE_SEM = "MeasureSem";
        public const string MEASURE_ACLR = "MeasureAclr";
        public const string MEASURE_PVT = "MeasurePvt";
        public const string MEASURE_SPECT_FLAT = "MeasureSpectFlat";
        public const string MEASURE_ORIG_OFFSET = "MeasureOrigOffset";
        public const string MEASURE_IBE = "MeasureIbe";
        public const string MEASURE_ORFS = "MeasureOrfs";
        public const string MEASURE_PCDE = "MeasurePcde";
        public const string MEASURE_RX_LEVEL = "MeasureRxLevel";
        public const string MEASURE_SENSITIVITY = "MeasureSensitivity";
        public const string MEASURE_OBW = "MeasureObw";
        public const string CARRIER_UL_START_RB = "CarrierUlStartRB";
        public const string CARRIER_UL_NUM_RB = "CarrierUlNumRB";
        public const string EDIT_COLUMNS_AND_CREATE_NEW = "EditColumnsAndCreateNew";
        public const string MEASURE_ABSTRACT_DATA_GRID = "measureAbstractDataGrid";
        public const string HANDOVER = "Handover";
        public const string MEASURE = "Measure";
        public const string ABSTRACT_LOOP = "Abstract Loop";
        public const string ATTRIBUTES = "Attributes";
        public const string SEARCH_BUTTON_NAME = "SearchButton";
        public const string LAST_STATE_BUTTON_NAME = "LastStateButton";
        public const string SELECT_OR_DESELECT_ALL_BUTTON_NAME = "SelectOrDeselectAllButton";
        public const string TEST_PLAN_KEY = "testPlanKey";
        public const string SECTION_GROUP_KEY = "sectionGroupKey";
        public const string SEGMENT_GROUP_KEY = "segmentGroupKey";
        public const string TEST_PLAN = "testPlan";
        public const string TECH = "tech";
        public const string SEQUENCE = "sequence";
        public const string BAND = "band";
        public const string SECTION_GROUP_ID = "sectionGroupId";
        public const string SECTION_GROUP = "sectionGroup";
        public const string SECTION = "section";
        public const string HANDOVER_ABSTRACT_SECTION = "handoverAbstractSection";
        public const string MEASURE_ABSTRACT_SECTION = "measureAbstractSection";
        public const string SEGMENT_GROUP_ID = "segmentGroupId";
        public const string SEGMENT_GROUP = "segmentGroup";
        public const string SEGMENT = "segment";
        public const string ALGORITHM = "algorithm";
        public const string DYNAMIC_ATTRIBUTE_VALUE = "dynamicAttributeValue";
        public const string ATTRIBUTE = "attribute";
        public const string LTE_UE_POWER_CLASS_OVERRIDE = "LTE_UE_POWER_CLASS_OVERRIDE";
        public const string CARRIER_UL_START_DATA_GRID = "carrierUlStartDataGrid";
        public const string CARRIER_UL_NUM_DATA_GRID = "carrierUlNumDataGrid";
        public const string DL_CHANNELS_DATA_GRID = "dlChannelsDataGrid";
        public const string CH_BAND_WIDTHS_DATA_GRID = "chBandWidthsDataGrid";
        public const string SUB_CARRIER_SPACING_DATA_GRID = "subCarrierSpacing";
        public const string DATA_GRID_INDEX = "I";
        public const string MEASURE_INDEX = "M";
        public const string LIMIT_PER_BAND_DATA_GRID = "limitPerBandDataGrid";
        /// <summary>
        /// Carries the same text as EST_SEN_UPPER_LIMIT, so code comparing either constant against
        /// a header sees the same value.
        /// </summary>
        public const string LIMIT_PER_BAND_DATA_GRID_COLUMN_HEADER = "EstSenUpperLimit";
        public const string SCC = "SCC";
        public const string PCC = "PCC";
        public const string USE_MEASURE_ABSTRACT_INDEX = "useMeasureAbstractIndex";
        /// <summary>
        /// These display names include a leading space as part of the value, so text joined in
        /// front of them needs no separator of its own.
        /// </summary>
        public const string UL_START_RB_NAME = " UL Start RB";
        public const string UL_NUM_RB_NAME = " UL Num RB";
        public const string CH_BAND_WIDTHS_NAME = " Ch Bandwidths";
        public const string DL_CHANNELS_NAME = " DL Channels";
        public const string SCS_NAME = " SubCarrierSpacing";
        public const string OFDM = "OfdmType";
        public const string RMC = "RmcType";
        public const string UL_RB_ALLOCATION = "UlRBAllocation";

        //Measure Abstract Window
        public const int SCROLLBAR_WIDTH = 12;
        //Measure Abstract Collection UI Rows
        public const int MEASURE_ABSTRACT_ROW_HEADER = 30;
        public const int MEASURE_ABSTRACT_ROW_WIDTH = 150;
        public const int MEASURE_ABSTRACT_DELETE_ROW_WIDTH = 23;

        /// <summary>
        /// Walks every band of every sequence of the tech and applies the requested carrier-change
        /// rules to it. The flags are independent, so more than one rule can run on the same band,
        /// in the order written. A null Sequence or Band array is treated as empty, so a tech
        /// without sequences is left unchanged.
        /// </summary>
        public static void ValidateBandProperties(QSEQTestRecordTestPlanTech tech, bool isCarrierChanged, bool isDlCarriersChanged, bool isUlCarriersChanged, bool isUlCarriersIncreasead)
        {
            try
            {
                foreach (QSEQTestRecordTestPlanTechSequence seq in tech.Sequence ?? Enumerable.Empty<QSEQTestRecordTestPlanTechSequence>())
                {
                    foreach (QSEQTestRecordTestPlanTechSequenceBand band in seq.Band ?? Enumerable.Empty<QSEQTestRecordTestPlanTechSequenceBand>())
                    {
                        // A carrier change, or a drop in UL carriers, discards the whole abstract
                        // config. Only a UL increase takes the rebuild path below; the two
                        // branches never both run for one band.
                        if (isCarrierChanged || (isUlCarriersChanged && !isUlCarriersIncreasead))
                        {
                            band.AbstractConfig = null;
                        }
                        else if (isUlCarriersChanged && isUlCarriersIncreasead)
                        {
                            // With a null AbstractConfig or MeasureAbstract the lifted comparison
                            // i < null is false, so the loop body never runs and no null is
                            // dereferenced.
                            for(int i = 0; i < band.AbstractConfig?.MeasureAbstract?.Length; i++)
                            {
                                // Carrier elements are updated first, with flags saying whether
                                // the start-RB and num-RB lists already exist. The UL start and
                                // num lists are then populated for index i, using the length that
                                // GetMaxLengthOfMeasureLists computes for the same entry.
                                MeasureAbstractConfigUtils.UpdateCarrierElements(band.AbstractConfig.MeasureAbstract[i], band.AbstractConfig.MeasureAbstract[i].CarrierUlStartRBs != null,
                                        band.AbstractConfig.MeasureAbstract[i].CarrierUlNumRBs != null, tech);
                                MeasureAbstractConfigUtils.PopulateUlStartAndUlNumLists(band.AbstractConfig, MeasureAbstractConfigUtils.GetMaxLengthOfMeasureLists(band.AbstractConfig.MeasureAbstract[i]), i);
                            }
                        }

                        if (isDlCarriersChanged)
                        {
                            // Runs after the branch above, so when the config was just cleared the
                            // handover argument arrives as null through the ?. chain.
                            HandoverAbstractConfigUtils.UpdateHandoverAbstract(band.AbstractConfig?.HandoverAbstract, tech);
                        }

                        if (isCarrierChanged)
                        {
                            // Trimming applies to every tech except UMTS, and to UMTS only when
                            // dlCarriers is below 1. For example, a UMTS tech with dlCarriers of 2
                            // keeps its multi-band arrays.
                            if (!TechName._UMTS.Equals(tech.name) || (TechName._UMTS.Equals(tech.name) && tech.dlCarriers < 1))
                            {
                                // Each array is cut with start 1 and count Length - 1. For a
                                // length-3 array that is RemoveAtRange(arr, 1, 2), which leaves
                                // the first entry; arrays of length 0 or 1, and null arrays, are
                                // not touched.
                                if (band.number?.Length > 1)
                                {
                                    band.number = ArrayUtils<decimal>.RemoveAtRange(band.number, 1, band.number.Length - 1);
                                }

                                if (band.subBand?.Length > 1)
                                {
                                    band.subBand = ArrayUtils<SubBand>.RemoveAtRange(band.subBand, 1, band.subBand.Length - 1);
                                }

                                if (band.rxChains?.Length > 1)
                                {
                                    band.rxChains = ArrayUtils<RxChains>.RemoveAtRange(band.rxChains, 1, band.rxChains.Length - 1);
                                }
                                // The bandwidth classes are cleared outright rather than trimmed,
                                // so both are null after any trim pass.
                                band.dlBWClass = null;
                                band.ulBWClass = null;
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

        /// <summary>
        /// Builds one BandAttributeModel per entry in band.number. The other arrays are read at the
        /// same index as parallel columns. The result is a new collection, so changing it does not
        /// alter the band.
        /// </summary>
        public static ObservableCollection<BandAttributeModel> ProcessBandAttributes(QSEQTestRecordTestPlanTechSequenceBand band)
        {
            try
            {
                ObservableCollection<BandAttributeModel> bandAttributeList = new ObservableCollection<BandAttributeModel>();

                // A null number array makes the lifted comparison false, so a band without numbers
                // yields an empty collection rather than an exception.
                for (int i = 0; i < band.number?.Length; i++)
                {
                    // Any shorter parallel array leaves later rows empty in that column. For
                    // example, with three numbers and one subBand, rows two and three get a null
                    // SubBand. RxChains is stored as text produced by EnumUtils.GetStringFromEnum,
                    // not as the enum value.
                    BandAttributeModel bandAttribute = new BandAttributeModel()
                    {
                        Number = band.number[i],
                        SubBand = i < band.subBand?.Length ? band.subBand[i] : (SubBand?)null,
                        DlBwClass = i < band.dlBWClass?.Length ? band.dlBWClass[i] : (DLBWClass?)null,
                        UlBwClass = i < band.ulBWClass?.Length ? band.ulBWClass[i] : (ULBWClass?)null,
                        RxChains = i < band.rxChains?.Length ? EnumUtils.GetStringFromEnum(band.rxChains[i]) : null
                    };

                    bandAttributeList.Add(bandAttribute);
                }

                return bandAttributeList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when every public instance property of o reads as null. A property of
        /// non-nullable value type never reads null, so any such property makes the result false. A
        /// type with no public properties returns true. o itself must not be null, since GetType is
        /// called on it.
        /// </summary>
        public static bool IsNullObject(Object o)
        {
            try
            {
                foreach (PropertyInfo property in o.GetType().GetProperties())
                {
                    // Looks the property up again by name on the runtime type and reads it; the
                    // first non-null value ends the scan with false.
                    if (o.GetType().GetProperty(property.Name).GetValue(o, null) != null)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one new section group to testRecord.SectionGroups for each string that
        /// SearchUtils.SearchTechAttributes returns, using the string as the group ID. Every other
        /// field of the new group keeps its default.
        /// </summary>
        public static void ValidateSectionGroups(QSEQTestRecord testRecord)
        {
            try
            {
                List<string> techAttributes = SearchUtils.SearchTechAttributes(testRecord);
                foreach (string techAttribute in techAttributes)
                {
                    var newSectionGroup = new QSEQTestRecordSectionGroup();
                    newSectionGroup.ID = techAttribute;
                    // ArrayUtils.Add returns an array that is assigned back, so the record's
                    // SectionGroups reference changes on every iteration.
                    testRecord.SectionGroups = ArrayUtils<QSEQTestRecordSectionGroup>.Add(testRecord.SectionGroups, newSectionGroup);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns whether the whole string is a plain decimal under DECIMAL_REGEX. For example,
        /// "-12.5" and "7" pass, while "12.", ".5", "+3" and "1e5" fail. A new Regex is built on
        /// each call, and a null str makes IsMatch throw ArgumentNullException.
        /// </summary>
        public static bool RegexMatch(string str)
        {
            Regex regex = new Regex(DECIMAL_REGEX);
            return regex.IsMatch(str);
        }

        /// <summary>
        /// Cascades selectOption from a test-plan tree node to all nodes below it: plan, techs,
        /// sequences, bands, then section group IDs. Each later block runs when obj is at that
        /// level or above. It takes obj's own children when obj is exactly the parent level, and
        /// otherwise flattens the list built by the previous block. A node of an unrelated type
        /// only gets the reflection step.
        /// </summary>
        public static void SelectAndDeselectTestPlanTreeView(object obj, bool selectOption)
        {
            try
            {
                List<QSEQTestRecordTestPlanTech> techs = new List<QSEQTestRecordTestPlanTech>();
                List<QSEQTestRecordTestPlanTechSequence> sequences = new List<QSEQTestRecordTestPlanTechSequence>();
                List<QSEQTestRecordTestPlanTechSequenceBand> bands = new List<QSEQTestRecordTestPlanTechSequenceBand>();
                List<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID> sectionGroupIds = new List<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID>();

                // The node's own flag is set by reflection because obj is untyped; types without
                // an "enabled" property are skipped silently. Convert.ChangeType converts the bool
                // to the property's declared type.
                PropertyInfo propertyInfo = obj.GetType().GetProperty("enabled");
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(obj, Convert.ChangeType(selectOption, propertyInfo.PropertyType), null);
                }

                if (obj.GetType() == typeof(QSEQTestRecordTestPlan))
                {
                    // A null Tech array leaves techs null, and the ?. calls here and in later
                    // blocks then skip all work below the plan.
                    techs = ((QSEQTestRecordTestPlan)obj).Tech?.ToList();
                    techs?.ForEach(techObj =>
                    {
                        techObj.enabled = selectOption;
                    });
                }

                if (obj.GetType() == typeof(QSEQTestRecordTestPlan) || obj.GetType() == typeof(QSEQTestRecordTestPlanTech))
                {
                    // The fresh tech exists only so the conditional has a value when obj is a
                    // plan; in that case the sequences come from flattening techs instead, and the
                    // fresh object is never read.
                    QSEQTestRecordTestPlanTech tempTech = obj.GetType() == typeof(QSEQTestRecordTestPlanTech) ? (QSEQTestRecordTestPlanTech)obj : new QSEQTestRecordTestPlanTech();
                    // For example, a plan with two techs holding 3 and 2 sequences yields a
                    // five-item list. Techs whose Sequence is null contribute nothing.
                    sequences = obj.GetType() != typeof(QSEQTestRecordTestPlan) ? tempTech.Sequence?.ToList() : techs?
                        .SelectMany(techObj => techObj.Sequence != null ? techObj.Sequence.ToList() : new List<QSEQTestRecordTestPlanTechSequence>()).ToList();
                    sequences?.ForEach(sequenceObj =>
                    {
                        sequenceObj.enabled = selectOption;
                    });
                }

                if (obj.GetType() == typeof(QSEQTestRecordTestPlan) || obj.GetType() == typeof(QSEQTestRecordTestPlanTech) || obj.GetType() == typeof(QSEQTestRecordTestPlanTechSequence))
                {
                    QSEQTestRecordTestPlanTechSequence tempSequence = obj.GetType() == typeof(QSEQTestRecordTestPlanTechSequence) ? (QSEQTestRecordTestPlanTechSequence)obj : new QSEQTestRecordTestPlanTechSequence();
                    // When obj is a sequence, its own Band array is used. For a plan or tech, the
                    // bands are flattened from the sequences list built above, which is why the
                    // blocks must run in this order.
                    bands = (obj.GetType() != typeof(QSEQTestRecordTestPlan) && obj.GetType() != typeof(QSEQTestRecordTestPlanTech)) ? tempSequence.Band?.ToList() : sequences?
                        .SelectMany(sequenceObj => sequenceObj.Band != null ? sequenceObj.Band.ToList() : new List<QSEQTestRecordTestPlanTechSequenceBand>()).ToList();
                    bands?.ForEach(bandObj =>
                    {
                        bandObj.enabled = selectOption;
                    });
                }

                // The last level covers every node type above it plus the band itself. The section
                // group IDs are the leaves of this tree, so nothing is cascaded further.
                if (obj.GetType() == typeof(QSEQTestRecordTestPlan) || obj.GetType() == typeof(QSEQTestRecordTestPlanTech)
                    || obj.GetType() == typeof(QSEQTestRecordTestPlanTechSequence) || obj.GetType() == typeof(QSEQTestRecordTestPlanTechSequenceBand))
                {
                    QSEQTestRecordTestPlanTechSequenceBand tempBand = obj.GetType() == typeof(QSEQTestRecordTestPlanTechSequenceBand) ? (QSEQTestRecordTestPlanTechSequenceBand)obj : new QSEQTestRecordTestPlanTechSequenceBand();
                    sectionGroupIds = (obj.GetType() != typeof(QSEQTestRecordTestPlan) && obj.GetType() != typeof(QSEQTestRecordTestPlanTech) && obj.GetType() != typeof(QSEQTestRecordTestPlanTechSequence))
                        ? tempBand.SectionGroupID?.ToList() : bands?.SelectMany(bandObj => bandObj.SectionGroupID != null ? bandObj.SectionGroupID.ToList() : new List<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID>()).ToList();
                    sectionGroupIds?.ForEach(segmentGroupIdObj =>
                    {
                        segmentGroupIdObj.enabled = selectOption;
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cascades selectOption into the segment group IDs found under a section-group tree node.
        /// Only SectionsSectionSegmentGroupID entries receive the flag; the object passed in, its
        /// sections, abstract loops and abstract sections keep their current values. The handover
        /// and measure abstract branches each gather the sections at their level and then flatten
        /// those into IDs.
        /// </summary>
        public static void SelectAndDeselectSectionGroupTreeView(object obj, bool selectOption)
        {
            try
            {
                // These lists start empty rather than null, so for node types that skip a block,
                // the later flattening of them yields empty lists and enables nothing.
                List<SectionsSection> sessions = new List<SectionsSection>();
                List<SectionsSectionSegmentGroupID> segmentGroupIds = new List<SectionsSectionSegmentGroupID>();
                List<SectionsSectionSegmentGroupID> handoverGroupIds = new List<SectionsSectionSegmentGroupID>();
                List<SectionsSectionSegmentGroupID> measureGroupIds = new List<SectionsSectionSegmentGroupID>();
                List<SectionsSection> handoverSections = new List<SectionsSection>();
                List<SectionsSection> measureSections = new List<SectionsSection>();

                // A group with a null Sections array leaves sessions null, and every step that
                // flattens from it then produces null and is skipped.
                if (obj.GetType() == typeof(QSEQTestRecordSectionGroup))
                {
                    sessions = ((QSEQTestRecordSectionGroup)obj).Sections?.ToList();
                }

                // When obj is a section, the IDs under its abstract loop and its own IDs are set
                // here. When obj is a group, a fresh section stands in and only the flattened IDs
                // of the group's sections are used.
                if (obj.GetType() == typeof(QSEQTestRecordSectionGroup) || obj.GetType() == typeof(SectionsSection))
                {
                    SectionsSection tempSection = obj.GetType() == typeof(SectionsSection) ? (SectionsSection)obj : new SectionsSection();
                    if (tempSection.AbstractLoop != null)
                    {
                        if (tempSection.AbstractLoop.HandoverAbstractSection?.Sections != null)
                        {
                            handoverGroupIds = tempSection.AbstractLoop.HandoverAbstractSection.Sections.SelectMany(sectionObj =>
                            sectionObj.SegmentGroupID != null ? sectionObj.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList();
                            handoverGroupIds?.ForEach(segmentGroupIdObj =>
                            {
                                segmentGroupIdObj.enabled = selectOption;
                            });
                        }

                        if (tempSection.AbstractLoop.MeasureAbstractSection?.Sections != null)
                        {
                            measureGroupIds = tempSection.AbstractLoop.MeasureAbstractSection.Sections.SelectMany(sectionObj =>
                            sectionObj.SegmentGroupID != null ? sectionObj.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList();
                            measureGroupIds?.ForEach(segmentGroupIdObj =>
                            {
                                segmentGroupIdObj.enabled = selectOption;
                            });
                        }
                    }

                    // For a group, the IDs of all its sections are flattened together; sections
                    // with no SegmentGroupID contribute nothing.
                    segmentGroupIds = obj.GetType() != typeof(QSEQTestRecordSectionGroup) ? tempSection.SegmentGroupID?.ToList() : sessions?
                        .SelectMany(sectionObj => sectionObj.SegmentGroupID != null ? sectionObj.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList();
                    segmentGroupIds?.ForEach(segmentGroupIdObj =>
                    {
                        segmentGroupIdObj.enabled = selectOption;
                    });
                }

                // Collects the handover and measure sections for the later blocks. For a group or
                // a section they are flattened from sessions, which is still the empty initial
                // list when obj is a section. For a loop they are read directly from obj.
                if (obj.GetType() == typeof(QSEQTestRecordSectionGroup) || obj.GetType() == typeof(SectionsSection)
                    || obj.GetType() == typeof(SectionsSectionAbstractLoop) || obj.GetType() == typeof(SectionsSectionAbstractLoopHandoverAbstractSection))
                {
                    SectionsSectionAbstractLoop tempAbstractLoop = obj.GetType() == typeof(SectionsSectionAbstractLoop) ? (SectionsSectionAbstractLoop)obj : new SectionsSectionAbstractLoop();
                    // When obj is a handover abstract section, the fresh loop is read instead, so
                    // the list built here is not used; the next block reads obj's own Sections.
                    handoverSections = obj.GetType() != typeof(QSEQTestRecordSectionGroup) && obj.GetType() != typeof(SectionsSection)
                    ? tempAbstractLoop.HandoverAbstractSection?.Sections?.ToList() : sessions?.SelectMany(sectionObj => sectionObj.AbstractLoop?.HandoverAbstractSection?.Sections == null
                    ? new List<SectionsSection>() : sectionObj.AbstractLoop.HandoverAbstractSection.Sections.ToList()).ToList();

                    measureSections = obj.GetType() != typeof(QSEQTestRecordSectionGroup) && obj.GetType() != typeof(SectionsSection)
                    ? tempAbstractLoop.MeasureAbstractSection?.Sections?.ToList() : sessions?.SelectMany(sectionObj => sectionObj.AbstractLoop?.MeasureAbstractSection?.Sections == null
                    ? new List<SectionsSection>() : sectionObj.AbstractLoop.MeasureAbstractSection.Sections.ToList()).ToList();
                }

                // Handover IDs come straight from obj's Sections when obj is a handover abstract
                // section. Otherwise they are flattened from handoverSections gathered above. For
                // a section this yields an empty list, since its loop was already handled in the
                // earlier block.
                if (obj.GetType() == typeof(QSEQTestRecordSectionGroup) || obj.GetType() == typeof(SectionsSection)
                    || obj.GetType() == typeof(SectionsSectionAbstractLoop) || obj.GetType() == typeof(SectionsSectionAbstractLoopHandoverAbstractSection))
                {
                    SectionsSectionAbstractLoopHandoverAbstractSection tempHandoverAbstractSection = obj.GetType() == typeof(SectionsSectionAbstractLoopHandoverAbstractSection) ? (SectionsSectionAbstractLoopHandoverAbstractSection)obj : new SectionsSectionAbstractLoopHandoverAbstractSection();
                    handoverGroupIds = obj.GetType() != typeof(QSEQTestRecordSectionGroup) && obj.GetType() != typeof(SectionsSection) && obj.GetType() != typeof(SectionsSectionAbstractLoop)
                    ? tempHandoverAbstractSection.Sections?.SelectMany(section => section.SegmentGroupID != null ? section.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList()
                    : handoverSections?.SelectMany(sectionObj => sectionObj.SegmentGroupID != null ? sectionObj.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList();
                    handoverGroupIds?.ForEach(segmentGroupIdObj =>
                    {
                        segmentGroupIdObj.enabled = selectOption;
                    });
                }

                // The measure abstract section type is accepted here but not in the gathering
                // block above, so for that node only this block acts. It reads obj's Sections
                // directly.
                if (obj.GetType() == typeof(QSEQTestRecordSectionGroup) || obj.GetType() == typeof(SectionsSection)
                    || obj.GetType() == typeof(SectionsSectionAbstractLoop) || obj.GetType() == typeof(SectionsSectionAbstractLoopMeasureAbstractSection))
                {
                    SectionsSectionAbstractLoopMeasureAbstractSection tempMeasureAbstractSection = obj.GetType() == typeof(SectionsSectionAbstractLoopMeasureAbstractSection) ? (SectionsSectionAbstractLoopMeasureAbstractSection)obj : new SectionsSectionAbstractLoopMeasureAbstractSection();
                    measureGroupIds = obj.GetType() != typeof(QSEQTestRecordSectionGroup) && obj.GetType() != typeof(SectionsSection) && obj.GetType() != typeof(SectionsSectionAbstractLoop)
                    ? tempMeasureAbstractSection.Sections?.SelectMany(section => section.SegmentGroupID != null ? section.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList()
                    : measureSections?.SelectMany(sectionObj => sectionObj.SegmentGroupID != null ? sectionObj.SegmentGroupID.ToList() : new List<SectionsSectionSegmentGroupID>()).ToList();
                    measureGroupIds?.ForEach(segmentGroupIdObj =>
                    {
                        segmentGroupIdObj.enabled = selectOption;
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cascades selectOption from a segment-group tree node down through segments and
        /// algorithms to attributes. obj's own flag is set by reflection first. Each later level
        /// either reads obj's children directly or flattens the list built for the level above, so
        /// the blocks must keep this order.
        /// </summary>
        public static void SelectAndDeselectSegmentGroupTreeView(object obj, bool selectOption)
        {
            try
            {
                List<QSEQTestRecordSegmentGroupSegment> segments = new List<QSEQTestRecordSegmentGroupSegment>();
                List<QSEQTestRecordSegmentGroupSegmentAlgorithm> algorithms = new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>();
                List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute> attributes = new List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>();

                // Types without an "enabled" property are skipped silently; Convert.ChangeType
                // converts the bool to the property's declared type.
                PropertyInfo propertyInfo = obj.GetType().GetProperty("enabled");
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(obj, Convert.ChangeType(selectOption, propertyInfo.PropertyType), null);
                }

                // A null Segments array leaves segments null, and every step below then skips its
                // work for this group.
                if (obj.GetType() == typeof(QSEQTestRecordSegmentGroup))
                {
                    segments = ((QSEQTestRecordSegmentGroup)obj).Segments?.ToList();
                    segments?.ForEach(segmentObj =>
                    {
                        segmentObj.enabled = selectOption;
                    });
                }

                if (obj.GetType() == typeof(QSEQTestRecordSegmentGroup) || obj.GetType() == typeof(QSEQTestRecordSegmentGroupSegment))
                {
                    QSEQTestRecordSegmentGroupSegment tempSegment = obj.GetType() == typeof(QSEQTestRecordSegmentGroupSegment) ? (QSEQTestRecordSegmentGroupSegment)obj : new QSEQTestRecordSegmentGroupSegment();
                    // For a segment node, its own Algorithms are used. For a group, the algorithms
                    // of all segments are flattened, and segments whose Algorithms is null
                    // contribute nothing.
                    algorithms = obj.GetType() != typeof(QSEQTestRecordSegmentGroup) ? tempSegment.Algorithms?.ToList()
                        : segments?.SelectMany(segmentOjb => segmentOjb.Algorithms != null ? segmentOjb.Algorithms.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithm>()).ToList();
                    algorithms?.ForEach(segmentObj =>
                    {
                        segmentObj.enabled = selectOption;
                    });
                }

                if (obj.GetType() == typeof(QSEQTestRecordSegmentGroup) || obj.GetType() == typeof(QSEQTestRecordSegmentGroupSegment) || obj.GetType() == typeof(QSEQTestRecordSegmentGroupSegmentAlgorithm))
                {
                    QSEQTestRecordSegmentGroupSegmentAlgorithm tempAlgorithm = obj.GetType() == typeof(QSEQTestRecordSegmentGroupSegmentAlgorithm) ? (QSEQTestRecordSegmentGroupSegmentAlgorithm)obj : new QSEQTestRecordSegmentGroupSegmentAlgorithm();
                    // Attributes are the leaves: an algorithm node supplies its own list, while a
                    // group or segment node flattens the algorithms list built above.
                    attributes = obj.GetType() != typeof(QSEQTestRecordSegmentGroup) && obj.GetType() != typeof(QSEQTestRecordSegmentGroupSegment)
                        ? tempAlgorithm.Attributes?.ToList()
                        : algorithms?.SelectMany(segmentOjb => segmentOjb.Attributes != null ? segmentOjb.Attributes.ToList() : new List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute>()).ToList();
                    attributes?.ForEach(segmentObj =>
                    {
                        segmentObj.enabled = selectOption;
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
