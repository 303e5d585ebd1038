/*
 * Builds a measurement row whose values start either null or at a neutral default, depending on
 * which columns the caller marks visible. The constructor reads a map from column name to
 * visibility. Each visible column gets its matching property seeded with zero, false or a default
 * enum string, while hidden columns keep null, so null marks a value the row does not carry. The
 * default modulation also depends on the technology passed in. Every property stays settable
 * afterwards.
 */
using System.Collections.Generic;
using QSEQCtrl.Utils;
using QSEQ_TestRecord_Schema;

namespace QSEQCtrl.Models
{
    public class MeasureAttributeModel
    {
        /// <summary>
        /// Every key checked below must be present in the map, because the Dictionary indexer
        /// throws KeyNotFoundException on a missing key; a null map skips all seeding and leaves
        /// every property null, and tech may be null. Example: with "Pcl" true and "UlNumRB" false,
        /// Pcl becomes 0 and UlNumRB stays null.
        /// </summary>
        public MeasureAttributeModel(Dictionary<string, bool> columnsVisibilityDictionary, QSEQTestRecordTestPlanTech tech)
        {
            if (columnsVisibilityDictionary != null)
            {
                // The modulation column's key comes from GeneralUtils.MODULATION, while every
                // other key below is a string literal.
                if (columnsVisibilityDictionary[GeneralUtils.MODULATION])
                {
                    // A technology named UL gets the TWOCodeQPSK string; any other tech name, or a
                    // null tech through the null-conditional, gets BPSK.
                    Modulation = tech?.name == TechName.UL ? EnumUtils.GetStringFromEnum<Mod>(Mod.TWOCodeQPSK) : EnumUtils.GetStringFromEnum<Mod>(Mod.BPSK);
                }

                // Visible numeric columns start at 0 rather than null, so the value counts as set
                // with zero.
                if (columnsVisibilityDictionary["UlPowerLevel"])
			    {
				    UlPowerLevel = default(decimal);
			    }

			    if (columnsVisibilityDictionary["UlStartRB"])
			    {
				    UlStartRB = default(decimal);
			    }

			    if (columnsVisibilityDictionary["UlNumRB"])
			    {
				    UlNumRB = default(decimal);
			    }

                if (columnsVisibilityDictionary["NetSigValue"])
			    {
				    NetSigValue = default(decimal);
			    }

			    if (columnsVisibilityDictionary["Pcl"])
			    {
				    Pcl = default(decimal);
			    }

			    if (columnsVisibilityDictionary["DlPowerLevel"])
			    {
				    DlPowerLevel = default(decimal);
			    }

			    if (columnsVisibilityDictionary["UlPowerDelta"])
			    {
				    UlPowerDelta = default(decimal);
			    }

			    if (columnsVisibilityDictionary["RxLevelDelta"])
			    {
				    RxLevelDelta = default(decimal);
			    }

			    if (columnsVisibilityDictionary["EstSenUpperLimit"])
			    {
				    EstSenUpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["EvmUpperLimit"])
			    {
				    EvmUpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["OrgOffUpperLimit"])
			    {
				    OrgOffUpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["IbeLeakPwrUpperLimit"])
			    {
				    IbeLeakPwrUpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["FreErrDelta"])
			    {
				    FreErrDelta = default(decimal);
			    }

			    if (columnsVisibilityDictionary["RHOLowerLimit"])
			    {
				    RHOLowerLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["SpecFlatR1UpperLimit"])
			    {
				    SpecFlatR1UpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["SpecFlatR2UpperLimit"])
			    {
				    SpecFlatR2UpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["SpecFlatR12UpperLimit"])
			    {
				    SpecFlatR12UpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["SpecFlatR21UpperLimit"])
			    {
				    SpecFlatR21UpperLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["AclrLowerLimit"])
			    {
				    AclrLowerLimit = default(decimal);
			    }

			    if (columnsVisibilityDictionary["SemOOBUpperLimit"])
			    {
				    SemOOBUpperLimit = default(decimal);
			    }

			    // Visible measure flags start at false rather than null; hidden ones stay null.
			    if (columnsVisibilityDictionary["MeasureUlPower"])
			    {
				    MeasureUlPower = false;
			    }

			    if (columnsVisibilityDictionary["MeasureEvm"])
			    {
				    MeasureEvm = false;
			    }

			    if (columnsVisibilityDictionary["MeasureFreqErr"])
			    {
				    MeasureFreqErr = false;
			    }

			    if (columnsVisibilityDictionary["MeasureMod"])
			    {
				    MeasureMod = false;
			    }

			    if (columnsVisibilityDictionary["MeasureSem"])
			    {
				    MeasureSem = false;
			    }

			    if (columnsVisibilityDictionary["MeasureAclr"])
			    {
				    MeasureAclr = false;
			    }

			    if (columnsVisibilityDictionary["MeasurePvt"])
			    {
				    MeasurePvt = false;
			    }

			    if (columnsVisibilityDictionary["MeasureSpectFlat"])
			    {
				    MeasureSpectFlat = false;
			    }

			    if (columnsVisibilityDictionary["MeasureOrigOffset"])
			    {
				    MeasureOrigOffset = false;
			    }

			    if (columnsVisibilityDictionary["MeasureIbe"])
			    {
				    MeasureIbe = false;
			    }

			    if (columnsVisibilityDictionary["MeasureOrfs"])
			    {
				    MeasureOrfs = false;
			    }

			    if (columnsVisibilityDictionary["MeasurePcde"])
			    {
				    MeasurePcde = false;
			    }

			    if (columnsVisibilityDictionary["MeasureRxLevel"])
			    {
				    MeasureRxLevel = false;
			    }

			    if (columnsVisibilityDictionary["MeasureSensitivity"])
			    {
				    MeasureSensitivity = false;
                }

                if (columnsVisibilityDictionary["MeasureObw"])
                {
                    MeasureObw = false;
                }

                // Visible text columns take the string EnumUtils produces for a fixed default enum
                // value.
                if (columnsVisibilityDictionary["OfdmType"])
			    {
				    OfdmType = EnumUtils.GetStringFromEnum<OFDM>(OFDM.A);
			    }

			    if (columnsVisibilityDictionary["RmcType"])
			    {
				    // The schema enum is written with its full namespace because inside this class
				    // the name RmcType resolves to the string property declared below.
				    RmcType = EnumUtils.GetStringFromEnum<QSEQ_TestRecord_Schema.RmcType>(QSEQ_TestRecord_Schema.RmcType.FirstFullRBAlloc);
			    }

			    if (columnsVisibilityDictionary["UlRBAllocation"])
			    {
				    UlRBAllocation = EnumUtils.GetStringFromEnum<RBAlloc>(RBAlloc.InnerClosestToCenter);
                }
            }
        }

        /// <summary>
        /// Nullable throughout: null means the constructor left the value unset because its column
        /// was hidden or no map was given.
        /// </summary>
        public decimal? UlPowerLevel { set; get; }
        
        public string Modulation { set; get; }

        public decimal? UlStartRB { set; get; }

        public decimal? UlNumRB { set; get; }

        public decimal? NetSigValue { set; get; }

        public decimal? Pcl { set; get; }

        public decimal? UlPowerDelta { set; get; }

        public decimal? DlPowerLevel { set; get; }

        public decimal? RxLevelDelta { set; get; }

        public decimal? EstSenUpperLimit { set; get; }

        public decimal? EvmUpperLimit { set; get; }

        public decimal? OrgOffUpperLimit { set; get; }

        public decimal? IbeLeakPwrUpperLimit { set; get; }

        public decimal? FreErrDelta { set; get; }

        public decimal? RHOLowerLimit { set; get; }

        public decimal? SpecFlatR1UpperLimit { set; get; }

        public decimal? SpecFlatR2UpperLimit { set; get; }

        public decimal? SpecFlatR12UpperLimit { set; get; }

        public decimal? SpecFlatR21UpperLimit { set; get; }

        public decimal? AclrLowerLimit { set; get; }

        public decimal? SemOOBUpperLimit { set; get; }

        /// <summary>
        /// Flags are nullable so a hidden column stays distinct from a visible one, which the
        /// constructor sets to false.
        /// </summary>
        public bool? MeasureUlPower { set; get; }

        public bool? MeasureEvm { set; get; }

        public bool? MeasureFreqErr { set; get; }

        public bool? MeasureMod { set; get; }

        public bool? MeasureSem { set; get; }

        public bool? MeasureAclr { set; get; }

        public bool? MeasurePvt { set; get; }

        public bool? MeasureSpectFlat { set; get; }

        public bool? MeasureOrigOffset { set; get; }

        public bool? MeasureIbe { set; get; }

        public bool? MeasureOrfs { set; get; }

        public bool? MeasureRxLevel { set; get; }

        public bool? MeasurePcde { set; get; }

        public bool? MeasureSensitivity { set; get; }

        public bool? MeasureObw { set; get; }

        /// <summary>
        /// These hold the strings EnumUtils produces from schema enums, not the enum values
        /// themselves.
        /// </summary>
        public string OfdmType { set; get; }

        public string RmcType { set; get; }

        public string UlRBAllocation { set; get; }
    }
}
