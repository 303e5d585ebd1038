/*
 * Holds four on/off flags, one per expandable section of the Rx measurement panel, and Init sets
 * all four back to false. The constructor assigns nothing, so a new instance already has every
 * flag false through the Boolean default; Init gives callers an explicit reset that also works on
 * an instance already in use. No other logic reads or changes the flags here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TRMAntennaStateConfigure;
using RALNOZA.QRCT.ModuleLib.Logs;
using System.Windows.Media.Animation;
using System.ComponentModel.Design;
using WPF_QUserControl = RALNOZA.WPF.Controls.CustomControls.QUserControl;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure
{
    #region Classes

    /// <summary>
    /// Class representing RxMeasureExpanderStatus
    /// </summary>
    class RxMeasureExpanderStatus
    {
        /// <summary>
        /// Each flag is a plain auto-property with no change notification, so a control bound to it
        /// will not see later assignments on its own.
        /// </summary>
        public Boolean RxAGCExpander { get; set; }
        public Boolean CtoNExpander { get; set; }
        public Boolean SensitivityExpander { get; set; }
        public Boolean NotoneSensitivityExpander { get; set; }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RxMeasureExpanderStatus()
        {
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Init()
        {
            /// Initializing Expanders to false.
            RxAGCExpander = false;
            CtoNExpander = false;
            SensitivityExpander = false;
            NotoneSensitivityExpander = false;
        }

        #endregion
    }

    #endregion
}
