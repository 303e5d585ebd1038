/*
 * Holds a plain value with its size tag, not tied to any control, so reading data returns exactly
 * what was stored or set.
 */
using System.Windows.Controls;
using RALNOZA.WPF.Controls;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class ftmValueData : ftmData
    {
        private object myData;
        public ftmValueData(object data, FTMDATASIZE mSize)
        {
            myData = data;
            this.dataSize = mSize;
        }
        override public object data
        {
            get { return this.myData; }
            set
            {
                this.myData = value;
            }
        }
        //return string representation of the object class...
        public override string ToString()
        {
            // Shows the size tag's name and the value, as in FTM_UINT:5.
            return this.size.ToString()+":"+this.myData;
        }
    }
}
