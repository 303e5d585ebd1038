/*
 * Supplies the message text for a log row. Messages longer than 256 characters are cut short with
 * three dots and get a tooltip hint, and through ExpandMessage they open in full in a message box.
 * Shorter messages pass through unchanged, with no tooltip, and the command does nothing for them.
 */
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.UI.Mvvm;
using RALNOZA.WPF.Controls.CustomControls;
using System.Text;
using System.Windows.Input;

namespace RALNOZA.QRCT.UI.Logs
{
    public class LogMessageVM : ViewModelBase
    {
        private readonly LogItem _logItem;
        private const int MAX_DISPLAY_LENGTH = 256;
        private const int ELLIPSIS_COUNT = 3;

        private RelayCommand expandMessage;

        public LogMessageVM(LogItem logItem)
        {
            _logItem = logItem;
        }

        public string Message
        {
            get
            {
                if (_logItem.Message.Length > MAX_DISPLAY_LENGTH)
                {
                    // Keeps 253 characters and adds three dots, so the result is exactly 256 long.
                    // For example, a 300-character message shows its first 253 characters followed
                    // by "...".
                    StringBuilder sb = new StringBuilder(_logItem.Message.Substring(0, (MAX_DISPLAY_LENGTH - ELLIPSIS_COUNT)));
                    sb.Append('.', ELLIPSIS_COUNT);
                    return sb.ToString();
                }
                else
                    return _logItem.Message;
            }
        }

        public string ToolTip
        {
            get
            {
                // Same length test as Message, so the hint appears exactly when the text is
                // truncated; returning null gives no tooltip.
                if (_logItem.Message.Length > MAX_DISPLAY_LENGTH)
                {
                    return "Double click to expand";
                }
                else
                    return null;
            }
        }

        public ICommand ExpandMessage
        {
            get
            {
                // Built on first read and then reused, so every read returns the same command
                // object.
                if (expandMessage == null)
                    expandMessage = new RelayCommand(parameter => OnExpandMessage());
                return expandMessage;
            }
        }

        private void OnExpandMessage()
        {
            // The message box opens only for truncated messages, with the category's DisplayValue
            // as its title.
            if (_logItem.Message.Length > MAX_DISPLAY_LENGTH)
                QMessageBox.Show(_logItem.Message, _logItem.LogCategory.DisplayValue);
        }
    }
}
