/*
 * Chip panel contract: a control that receives PanelMessages through the subscriber hook and
 * reports which chip types it supports.
 */
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTChipPanel : ISubscriber<PanelMessages>,IQRCTControl
    {
        IEnumerable<QRCTChipType> SupportedChips { get; }
    }
}
