/*
 * Marks a control-bound value as a stream byte entry with a settable offset. It reads and writes
 * data exactly as ftmCtrlData does, and updateSendSyncOutput accepts entries by this type.
 */
using System.Windows.Controls;
using RALNOZA.WPF.Controls;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class ftmCtrlStreamByte : ftmCtrlData
    {
        private short myOffset;
        public short Offset
        {
            get { return myOffset; }
            set { myOffset = value; }
        }
        
        public ftmCtrlStreamByte(Control ctrl, FTMDATASIZE datasize, short offset)
            : base(ctrl, datasize)
        {
            myCtrlId = ctrl.Name;
            this.size = datasize;
            myCtrl = ctrl;
            myOffset = offset;
        }
    }
}
