namespace RALNOZA.QRCT.Technologies.ANT
{
    using System.Collections.Generic;
    using System.Windows.Controls;
    using RALNOZA.QRCT.ModuleLib.Constants;
    using RALNOZA.QRCT.ModuleLib.Controls;
    using RALNOZA.QRCT.ModuleLib.Interfaces;

    /// <summary>
    /// Module entry through which the QRCT application finds the ANT panel.
    /// </summary>
    public class ANT : IModule
    {
        public string ModuleID
        {
            get { return Constants.CATEGORY_NAME; }
        }

        List<ApplicationConstants.QRCTTargetType> IModule.SupportedTargets
        {
            get { return new List<ApplicationConstants.QRCTTargetType>() { ApplicationConstants.QRCTTargetType.AnyTarget }; }
        }

        public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
        {
            return new List<IQRCTControlEx<UserControl>>() { new QRCTControl<ANTMain>("ANT", Constants.TECHNOLOGY_ANT, ApplicationConstants.ControlType.Command) };
        }
    }
}
