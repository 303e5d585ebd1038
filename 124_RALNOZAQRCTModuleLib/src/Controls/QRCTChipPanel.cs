using System.Collections.Generic;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// A module's entry for a panel shown only for the listed chips; panel messages are passed on
    /// to the panel where it takes them.
    /// </summary>
    public class QRCTChipPanel<T> : QRCTControl<T>, IQRCTChipPanel where T : UserControl, new()
    {
        public QRCTChipPanel(string displayName, string technology, ApplicationConstants.ControlType controlType, IEnumerable<ChipSelection.QRCTChipType> supportedChips)
            : base(displayName, technology, controlType)
        {
            SupportedChips = supportedChips;
        }

        public IEnumerable<ChipSelection.QRCTChipType> SupportedChips { get; private set; }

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
