/*
 * Pairs the clicked message-box result with whether the save-response box was checked. Both values
 * are set once in the constructor and are read-only afterwards.
 */
namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QMessageBoxSaveResponseResult
    {
        public QMessageBoxSaveResponseResult(QMessageBoxResult result, bool isSaveResponseChecked)
        {
            this.QMessageBoxResult = result;
            this.IsSaveResponseChecked = isSaveResponseChecked;
        }
        public QMessageBoxResult QMessageBoxResult { get; private set; }
        public bool IsSaveResponseChecked { get; private set; }
    }
}
