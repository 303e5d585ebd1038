/*
 * Stores two sizes, one for the input parameter view and one for the output parameter view, as a
 * serializable value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using RALNOZA.Utils;
using RALNOZA.QPSR.xTCulture;

namespace RALNOZA.QTMApplication
{
    [Serializable]
    public struct ParamViewLayout
    {
        public Size inputParamSize;
        public Size outputParamSize;
        public ParamViewLayout(Size inputParamCurrSize, Size outputParamCurrSize)
        {
            this.inputParamSize = inputParamCurrSize;
            this.outputParamSize = outputParamCurrSize;
        }
    }

}
