/*
 * Pairs a display string with a value of any type; neither has a setter, so both are fixed once
 * constructed.
 */
namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class CFtmDataPair
    {
        public CFtmDataPair()
        {
            displayValue = "";
            realValue = "";
        }
        public CFtmDataPair(string display, object real)
        {
            displayValue = display;
            realValue = real;
        }
        private string displayValue;
        private object realValue;
        public string displayMember
        {
            get { return displayValue; }
        }
        public object valueMember
        {
            get { return realValue; }
        }
        //return string representation of the object class...
        public override string ToString()
        {
            // Shows both parts, as in "Mode - 3"; a null value leaves "Mode - ".
            return displayValue +" - "+ realValue;
        }
    }
}
