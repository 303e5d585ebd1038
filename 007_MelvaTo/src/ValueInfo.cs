namespace MelvaTo
{
    using System;

    /// <summary>
    /// Contains parameter value information
    /// </summary>
    public class ValueInfo
    {
        #region DataMembers

        private int occurance;
        private string parameterValue;

        #endregion
        

        #region PublicProperties

        /// <summary>
        /// Gets or sets the occurance.
        /// </summary>
        /// <value>The occurance.</value>
        public int Occurance
        {
            get { return this.occurance; }
            set { this.occurance = value; }
        }

        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        /// <value>The parameter value.</value>
        public string ParameterValue
        {
            get { return this.parameterValue; }
            set { this.parameterValue = value; }
        }

        #endregion
        
        #region PublicMethods

        /// <summary>
        /// Gets the final parametric value.
        /// </summary>
        /// <returns>Final averaged out value if multiple values occured, if else returns the single value</returns>
        public string GetFinalParametricValue()
        {
            // A multi-reading value is the readings joined by "#$#". Averaging runs only when
            // Occurance is above 1 and the separator is present; otherwise the raw text is
            // returned as is.
            if (Occurance > 1 && parameterValue.Contains("#$#"))
            {
                // Empty entries are dropped, so "1#$##$#3" gives two parts.
                string[] parameters = parameterValue.Split(new string[] { "#$#" }, StringSplitOptions.RemoveEmptyEntries);

                double total = 0;
                
                // Parsing uses the current culture, and any non-numeric part throws
                // FormatException.
                foreach (string parameter in parameters)
                	total += double.Parse(parameter);

                // Divides by Occurance, not by the number of parts. "2#$#4" with Occurance 2 gives
                // 3.
                double result = total / occurance;
                return result.ToString();
            }
            return parameterValue;            
        }

        #endregion
    }
}
