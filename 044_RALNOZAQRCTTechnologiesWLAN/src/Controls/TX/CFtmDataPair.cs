/*
 * Pairs a display string with an arbitrary underlying value, set once by a constructor and then
 * readable only through the two properties or combined by ToString.
 */
namespace RALNOZA.QRCT.Technologies.WLAN.Controls.TX
{
    public class CFtmDataPair
    {
        string displayValue;
        object realValue;

        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Both fields become empty strings, so valueMember returns an empty string rather than
        /// null.
        /// </summary>
        public CFtmDataPair()
        {
            this.displayValue = "";
            this.realValue = "";
        }

        public CFtmDataPair(string display, object real)
        {
            this.displayValue = display;
            this.realValue = real;
        }

        #endregion
        #region PROPERTIES

        /// <summary>
        /// DIsplay member value
        /// </summary>
        public string displayMember
        {
            get { return this.displayValue; }
        }

        /// <summary>
        /// Value member value
        /// </summary>
        public object valueMember
        {
            get { return this.realValue; }
        }

        /// <summary>
        /// For example, display "Rate" and real 6 give "Rate - 6".
        /// </summary>
        public override string ToString()
        {
            return this.displayValue + " - " + this.realValue;
        }

        #endregion
    }
}
