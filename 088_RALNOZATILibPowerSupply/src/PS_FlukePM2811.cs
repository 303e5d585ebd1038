using System;

namespace RALNOZA.TILib.PowerSupply
{
    /// <summary>
    /// Access to PM2811 PowerSupply Module.
    /// </summary>
    public class PS_FlukePM2811 : PS_FlukePM281X_single
    {
        #region public members
        /// <summary>
        ///	Header string for exception sources
        /// </summary>	
        public override string Header
        {
            get { return "PS_FlukePM2811"; }
        }
        #endregion public members
        #region public members - Power Supply Range

        /// <summary>
        /// Maximum voltage for the LOW range.
        /// </summary>
        /// <seealso cref="SetRange"/>
        public override double RangeLowMaxVoltage
        {
            // The LOW and HIGH limits are equal, so range validation gives the same result
            // whichever range a value falls in.
            get { return 30.0; }
        }

        /// <summary>
        /// Maximum voltage for the HIGH range.
        /// </summary>
        /// <seealso cref="SetRange"/>
        /// <example>Only LOW rnage avalable</example>
        public override double RangeHighMaxVoltage
        {
            get { return 30.0; }
        }


        /// <summary>
        /// Maximum current for the LOW range.
        /// </summary>
        /// <seealso cref="SetRange"/>
        public override double RangeLowMaxCurrent
        {
            get { return 10.0; }
        }

        /// <summary>
        /// Maximum current for the HIGH range.
        /// </summary>
        /// <seealso cref="SetRange"/>
        public override double RangeHighMaxCurrent
        {
            get {return 10.0;}
        }

        #endregion public members - Power Supply Range
    }
}
