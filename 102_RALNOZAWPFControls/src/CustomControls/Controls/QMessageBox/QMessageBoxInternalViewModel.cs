using System.Windows.Media;

namespace RALNOZA.WPF.Controls.CustomControls.Controls.QMessageBox
{
    /// <summary>
    /// What QMessageBoxInternal binds to: set once by QMessageBox before the box is shown.
    /// </summary>
    public class QMessageBoxInternalViewModel
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public ImageSource ImageSource { get; set; }

        public QMessageBoxButton Button { get; set; }

        public bool EnableSaveResponse { get; set; }

        public string SaveResponseText { get; set; }
    }
}
