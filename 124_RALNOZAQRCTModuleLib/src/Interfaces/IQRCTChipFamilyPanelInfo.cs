/*
 * Tracks whether a chip family entry is selected and which family item it holds.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTChipFamilyPanelInfo
    {
        bool Selected { get; set; }
        string SelectedFamilyItem { get; set; }
    }
}
