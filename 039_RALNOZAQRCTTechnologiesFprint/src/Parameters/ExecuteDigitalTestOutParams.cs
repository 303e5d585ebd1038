/*
 * Holds the outputs of a digital test run (a result text, a chip ID as text and a chip serial
 * number) as properties that raise PropertyChanged whenever one is assigned, so a bound view can
 * refresh. Each setter stores its value first and then calls NotifyPropertyChanged. The Order
 * numbers 1 to 3 rank the three outputs in the sequence they are declared.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    using System.ComponentModel;

    using RALNOZA.QRCT.Technologies.Fprint.Common;

    class ExecuteDigitalTestOutParams : INotifyPropertyChanged
    {
        [Order(1)]
        public String TestResults
        {
            get { return this.testResult; }

            set
            {
                this.testResult = value;
                this.NotifyPropertyChanged("TestResult");
            }
        }

        [Order(2)]
        public String ChipIDString
        {
            get { return this.chipIdString; }

            set
            {
                this.chipIdString = value;
                this.NotifyPropertyChanged("ChipID");
            }
        }

        [Order(3)]
        public UInt32 ChipSN
        {
            get { return this.chipSN; }

            set
            {
                this.chipSN = value;
                this.NotifyPropertyChanged("ChipSN");
            }
        }

        /// <summary>
        /// Starts with empty strings and a zero serial. These values pass through the setters, but
        /// no handler can be attached yet, so no event fires.
        /// </summary>
        public ExecuteDigitalTestOutParams()
        {
            this.TestResults = string.Empty;
            this.ChipIDString = string.Empty;
            this.ChipSN = 0;
        }

        private void NotifyPropertyChanged(String property_name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property_name));
        }

        private String testResult;
        private String chipIdString;
        private UInt32 chipSN;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
