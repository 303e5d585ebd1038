using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// A module's entry for a panel shown only for the chips of the listed chip families; panel
    /// messages are passed on to the panel where it takes them.
    /// </summary>
    public class QRCTChipFamilyPanel<T> : QRCTControl<T>, IQRCTChipFamilyPanel where T : UserControl, new()
    {
        public QRCTChipFamilyPanel(string displayName, string technology, ApplicationConstants.ControlType controlType, IEnumerable<ChipSelection.QRCTChipFamilyType> supportedChipFamilies)
            : base(displayName, technology, controlType)
        {
            SupportedChipFamilies = supportedChipFamilies;
        }

        public IEnumerable<ChipSelection.QRCTChipFamilyType> SupportedChipFamilies { get; private set; }

        public void OnMessage(PanelMessages message)
        {
            var subscriber = Control as ISubscriber<PanelMessages>;
            if (subscriber != null)
            {
                subscriber.OnMessage(message);
            }
        }
    }
}
