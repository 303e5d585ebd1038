/*
 * Carries the save-response text and enable flag that QMessageBox passes on.
 */
namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QMessageBoxSaveResponse
    {
        public string SaveResponseText { get; set; }
        public bool EnableSaveResponce { get; set; }
    }
}
