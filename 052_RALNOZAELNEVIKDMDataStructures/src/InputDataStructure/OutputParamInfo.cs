/*
 * Holds an output parameter's value together with its limits and turns them into a stored
 * pass/fail flag. SaveParamFailedState picks either the per-index CustomLimits or the plain
 * MinLimit/MaxLimit pair, and each check goes through VerifyLimitViolation, which alone writes
 * paramLimitViolated. HasParamFailed only reads that flag, so it reports false until
 * SaveParamFailedState has run and keeps the last result until it runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
    public class OutputParamInfo : ParamInfo
    {
        /// <summary>
        /// NaN means no bound on that side; VerifyLimitViolation checks only the bounds that are
        /// not NaN.
        /// </summary>
        private Double minLimit = Double.NaN;
        private Double maxLimit = Double.NaN;
        /// <summary>
        /// Starts false and is written only by VerifyLimitViolation.
        /// </summary>
        private Boolean paramLimitViolated;
        private Limits customLimits;

        public OutputParamInfo()
        { }
        /// <summary>
        /// Copies only the value, string value and unit from the source; the limits stay NaN and
        /// the failure flag stays false.
        /// </summary>
        public OutputParamInfo(ParamInfo paramInfo)
            : base()
        {
            this.Val = paramInfo.Val;
            this.StrVal = paramInfo.StrVal;
            this.ParamUnit = paramInfo.ParamUnit;
        }

        /// <summary>
        /// Gets or sets the minimum limit of the output parameter
        /// </summary>
        public Double MinLimit
        {
            get
            {
                return minLimit;
            }
            set
            {
                minLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum limit of the output parameter
        /// </summary>
        public Double MaxLimit
        {
            get
            {
                return maxLimit;
            }
            set
            {
                maxLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom limits of the output parameter, which will be used instead of MinLimit and MaxLimit parameters
        /// </summary>
        public Limits CustomLimits
        {
            get
            {
                return customLimits;
            }
            set
            {
                customLimits = value;
            }
        }

        /// <summary>
        /// Evaluates the parameter value against the upper and lower limits
        /// and set the failure flag accordingly
        /// </summary>
        public void SaveParamFailedState(List<LimitGroupType> customLimitsType = null)
        {

            // The custom path needs a non-empty list and a set CustomLimits; the list's entries
            // are not read, only its count decides the path. Otherwise control drops to the plain
            // MinLimit/MaxLimit check at the end.
            if (customLimitsType != null && customLimitsType.Count > 0)
            {
                if (CustomLimits != null)
                {
                    List<Tuple<string, string, string>> uniqueLimits = new List<Tuple<string, string, string>>();
                    // Collects each limit index once, High indexes first, then Low indexes not yet
                    // listed. Example: High indexes "1","2" and Low indexes "2","3" give
                    // "1","2","3".
                    var uniqueLims = new List<string>();

                    if (CustomLimits.HighLimit != null && CustomLimits.HighLimit.Count > 0)
                    {
                        uniqueLims.AddRange(CustomLimits.HighLimit.Select(h => h.Index));
                    }
                    if (CustomLimits.LowLimit != null && CustomLimits.LowLimit.Count > 0)
                    {
                        uniqueLims.AddRange(CustomLimits.LowLimit.Select(l => l.Index).Except(uniqueLims));
                    }

                    if (uniqueLims != null && uniqueLims.Count > 0)
                    {
                        for (int k = 0; k < uniqueLims.Count; k++)
                        {
                            var minLim = string.Empty;
                            var maxLim = string.Empty;
                            if (CustomLimits.HighLimit != null && CustomLimits.HighLimit.Count > 0)
                            {
                                // Takes the value of the first High entry with this index; with
                                // none, the upper bound stays an empty string.
                                var highLim = CustomLimits.HighLimit.Where(lim1 => lim1.Index == uniqueLims[k])
                                    .Select(lim => lim.Val);
                                if (highLim != null && highLim.Count() > 0)
                                {
                                    maxLim = highLim.First();
                                }
                            }
                            if (CustomLimits.LowLimit != null && CustomLimits.LowLimit.Count > 0)
                            {
                                var lowLim = CustomLimits.LowLimit.Where(lim1 => lim1.Index == uniqueLims[k])
                                    .Select(lim => lim.Val);
                                if (lowLim != null && lowLim.Count() > 0)
                                {
                                    minLim = lowLim.First();
                                }
                            }
                            // Each tuple is (index, low text, high text); in the example above
                            // index "1" has no Low entry and becomes ("1", "", high value).
                            uniqueLimits.Add(new Tuple<string, string, string>(uniqueLims[k], minLim, maxLim));
                        }
                    }
                    if (uniqueLimits != null && uniqueLimits.Count > 0)
                    {
                        for (int i = 0; i < uniqueLimits.Count(); i++)
                        {
                            // An empty bound stays NaN and so is not checked. Double.TryParse sets
                            // its out value to 0 when parsing fails, so non-numeric text becomes a
                            // bound of 0.
                            var minimumLim = Double.NaN;
                            var maximumLim = Double.NaN;
                            if (!string.IsNullOrEmpty(uniqueLimits[i].Item2))
                            {
                                Double.TryParse(uniqueLimits[i].Item2, out minimumLim);
                            }
                            if (!string.IsNullOrEmpty(uniqueLimits[i].Item3))
                            {
                                Double.TryParse(uniqueLimits[i].Item3, out maximumLim);
                            }
                            // The first index that fails decides the result; later indexes are
                            // not checked.
                            VerifyLimitViolation(minimumLim, maximumLim, this.Val);
                            if (paramLimitViolated)
                                break;

                        }
                    }
                    // Returning here keeps MinLimit and MaxLimit from being used once CustomLimits
                    // is set. If CustomLimits has no High or Low entries, no check runs and the
                    // flag keeps its earlier value.
                    return;
                }
            }
            VerifyLimitViolation(this.MinLimit, this.MaxLimit, this.Val);
        }

        /// <summary>
        /// Both bounds are inclusive: with min 1 and max 5, a value of 5 passes and 5.1 fails. A
        /// NaN value never counts as failed.
        /// </summary>
        private void VerifyLimitViolation(Double minVal, Double maxVal, Double actualVal)
        {
            if (Double.IsNaN(actualVal))
            {
                paramLimitViolated = false;
                return;
            }
            else
            {
                if (!Double.IsNaN(minVal) && !Double.IsNaN(maxVal)) // min and max limits are specified
                {
                    if (actualVal < minVal || actualVal > maxVal)
                        paramLimitViolated = true;
                    else
                        paramLimitViolated = false;
                }
                else if (!Double.IsNaN(minVal)) // only minimum limit is specified
                {
                    if (actualVal < minVal)
                        paramLimitViolated = true;
                    else
                        paramLimitViolated = false;
                }
                else if (!Double.IsNaN(maxVal)) // only maximum limit is specified
                {
                    if (actualVal > maxVal)
                        paramLimitViolated = true;
                    else
                        paramLimitViolated = false;
                }
                else // No limits specified. Paramter shouldn't be considered as failed.
                {
                    paramLimitViolated = false;
                }
            }
        }

        /// <summary>
        /// Returns the flag stored by the last SaveParamFailedState call; it does not evaluate the
        /// limits again.
        /// </summary>
        public override bool HasParamFailed()
        {
            return paramLimitViolated;
        }
    }
}
