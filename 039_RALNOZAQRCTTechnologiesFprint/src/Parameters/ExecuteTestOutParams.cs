/*
 * Carries a single test result string that notifies listeners through PropertyChanged each time it
 * is set.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Fprint.Common;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    class ExecuteTestOutParams : INotifyPropertyChanged
    {
        public ExecuteTestOutParams()
        {
            testResult = string.Empty;
        }

        [Order(1)]
        public string TestResults
        {
            get { return testResult; }

            set
            {
                testResult = value;
                NotifyPropertyChanged("TestResult");
            }
        }

        /// <summary>
        /// Raises the event only when at least one handler is attached, because invoking an event
        /// with no subscribers would throw a NullReferenceException.
        /// </summary>
        private void NotifyPropertyChanged(string property_name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property_name));
        }

        private string testResult;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
