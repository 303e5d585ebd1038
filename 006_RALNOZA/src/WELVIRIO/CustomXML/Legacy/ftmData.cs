/*
 * Base for every value passed to a test call. Subclasses define how data is stored or read, and
 * size holds the tag that ftmAction uses to pick each value's conversion.
 */
using System.Windows.Controls;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public abstract class ftmData
    {
        protected FTMDATASIZE dataSize;
        abstract public object data
        {
            get;set;
        }
        

        public FTMDATASIZE size
        {
            get { return this.dataSize; }
            set
            {
                this.dataSize = value;
            }
        }
    }
}
