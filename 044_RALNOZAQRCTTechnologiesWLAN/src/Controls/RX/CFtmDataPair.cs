/*
 * Pairs a display string with a separate value object, exposing both through read-only properties
 * so an item can show text while carrying another value.
 */
using System;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    public class CFtmDataPair
    {
        private string displayValue;
        private Object realValue;
        public CFtmDataPair()
        {
            displayValue = "";
            realValue = "";
        }
        public CFtmDataPair(string display,Object real)
        {
            displayValue = display;
            realValue = real;
        }
        public string displayMember
        {
            get { return displayValue; }
        }
        public Object valueMember
        {
            get { return realValue; }
        }
        /// <summary>
        /// String concatenation turns a null real value into empty text, giving "label - ".
        /// </summary>
        public override string ToString()
        {
            return displayValue + " - " + realValue;
        }
    }
}
