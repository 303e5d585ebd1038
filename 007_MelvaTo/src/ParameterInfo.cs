/*
 * Holds an upper limit, a lower limit and a units string for one parameter, settable through the
 * properties or the three-argument constructor.
 */
namespace MelvaTo
{
    using System;

    /// <summary>
    /// class to represent the parameter informaiton
    /// </summary>
    [Serializable()]
    public class ParameterInfo
    {
        /// <summary>
        /// Limits default to NaN, and any comparison with NaN is false, so a check such as x &lt;
        /// LowerLimit never fires while a limit is unset.
        /// </summary>
        private double localUpperLimit = double.NaN;
        private double localLowerLimit = double.NaN;
        private string localUnits = "";

        public double UpperLimit { get { return localUpperLimit; } set { localUpperLimit = value; } }
        public double LowerLimit { get { return localLowerLimit; } set { localLowerLimit = value; } }
        public string Units { get { return localUnits; } set { localUnits = value; } }
        

        public ParameterInfo() { }

        /// <summary>
        /// The argument order is upper limit first, then lower limit.
        /// </summary>
        public ParameterInfo(double upperLimit, double lowerLimit, string units)
        {
            localUpperLimit = upperLimit;
            localLowerLimit = lowerLimit;
            localUnits = units;
        }
    }
}
