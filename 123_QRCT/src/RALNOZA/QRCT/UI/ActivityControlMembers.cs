/*
 * Holds the QMSL messages and logging state that the log view binds to. AddQMSLMessage parses raw
 * text into a QMSLMessage, keeps it only if it is valid, and trims the oldest entries to a fixed
 * cap. GetAllQMSLMessages joins the kept entries into one text for saving or copying.
 */
using RALNOZA.QRCT.ModuleLib.Extensions;
using RALNOZA.QRCT.UI.Mvvm;
using System.Collections.ObjectModel;
using System.Text;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// ActivityControlMembers class to Handle Activity Control UI
    /// </summary>
    public class ActivityControlMembers : ViewModelBase
    {
        /// <summary>
        /// Upper bound on retained messages; older entries are discarded first once this is
        /// exceeded.
        /// </summary>
        private const int MAX_QMSLMSG_COUNT = 1000;
        /// <summary>
        /// isLoggingStarted takes care of what image to be displayed in QMSL window
        /// </summary>
        private bool isLoggingStarted;

        /// <summary>
        /// ObservableCollection raises change notifications, so bound lists update as messages are
        /// added, trimmed or cleared; only this class can replace the instance.
        /// </summary>
        public ObservableCollection<QMSLMessage> QMSLMessages
        {
            get;
            private set;
        }

        /// <summary>
        /// Publically exposed member to isLoggingStarted variable
        /// </summary>
        public bool IsLoggingStarted
        {
            get
            {
                return isLoggingStarted;
            }
            set
            {
                // Raising only on a real change avoids redundant binding updates when the same
                // state is set twice.
                if (isLoggingStarted != value)
                {
                    isLoggingStarted = value;
                    OnPropertyChanged("IsLoggingStarted");
                }
            }
        }

        public ActivityControlMembers()
        {
            QMSLMessages = new ObservableCollection<QMSLMessage>();
        }
        /// <summary>
        /// Returns true only when the parsed message has a timestamp, log code and text. For
        /// example, the 1001st valid add removes index 0, leaving the newest 1000 in arrival order.
        /// </summary>
        public bool AddQMSLMessage(string messageText)
        {
            bool isValidQMSLMessage = false;
            QMSLMessage qmslMessage = new QMSLMessage(messageText);

            if (qmslMessage.IsValidQMSLMessage())
            {
                QMSLMessages.Add(qmslMessage);

                while(QMSLMessages.Count > MAX_QMSLMSG_COUNT)
                {
                    QMSLMessages.RemoveAt(0);
                }


                isValidQMSLMessage = true;
            }

            return isValidQMSLMessage;
        }

        public string GetAllQMSLMessages()
        {
            StringBuilder allMessages = new StringBuilder();

            // Each entry is written on its own line in "time, code, message" form; an empty
            // collection yields an empty string.
            foreach (QMSLMessage qmslMsg in QMSLMessages)
            {
                allMessages.AppendLine(qmslMsg.ToString());
            }

            return allMessages.ToString();
        }


        
    }
}
