using System.Collections.Generic;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// This structure contains the powercontrol results.
    /// </summary>
    public struct PowerControlResults
    {
        /// <summary>
        /// This member will be populated by maximum power 
        /// found during power control procedure
        /// </summary>
        public double maxPower;

        /// <summary>
        /// This member will be populated by minimum power 
        /// found during power control procedure
        /// </summary>
        public double minPower;

        /// <summary>
        /// This member will be populated by maximum detected
        /// power step during power control procedure
        /// </summary>
        public double maxStep;

        /// <summary>
        /// This member will be populated by minimum detected
        /// power step during power control procedure
        /// </summary>
        public double minStep;

        /// <summary>
        /// This member will be populated by calculated dynamic range
        /// given max and min power
        /// </summary>
        public double dynamicRange;

        /// <summary>
        /// This member will be populated by power steps found
        /// during power control procedure
        /// </summary>
        public List<double> powerSteps;
    }
}
