/*
 * A panel that subscribes to PanelMessages, exchanges messages through ICommunication and lists
 * the chip families it supports.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTChipFamilyPanel : ISubscriber<PanelMessages>, IQRCTControl, ICommunication
    {
        IEnumerable<ChipSelection.QRCTChipFamilyType> SupportedChipFamilies { get; }


    }
}
