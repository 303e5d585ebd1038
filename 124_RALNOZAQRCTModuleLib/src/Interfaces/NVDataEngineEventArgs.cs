/*
 * Carries one data-engine event. EventType tells a handler what kind of event it is, and the
 * handler then reads ProgressArgs or LogArgs to match. Both are plain settable properties, and
 * nothing here fills them in or checks them against the type.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Parameter for NVDataEngineEvent handler
    /// </summary>
    public class NVDataEngineEventArgs : EventArgs
    {
        /// <summary>
        /// Flags combine by bitwise OR, so one event can carry several kinds at once; for example,
        /// Warning | Log is 0x12. None is zero and matches no flag.
        /// </summary>
        [Flags]
        public enum NVDataEngineLogEventType : long
        {
            None = 0x00,
            Progress = 0x01,
            Warning = 0x02,
            Error = 0x04,
            Debug = 0x08,
            Log = 0x10,
            Status = 0x20,
            StatusToFile = 0x40,
            DataIntegrityError = 0x80,
        }

        public NVDataEngineLogEventType EventType { get; set; }

        public class NVDataEngineEventProgressData
        {
            public string Source { get; set; }
            public int Min { get; set; }
            public int Max { get; set; }
            public int Current { get; set; }
            /// <summary>
            /// Gives an integer percent of Max and ignores Min: Current 37 and Max 200 give 3700 /
            /// 200 = 18. When Max is 0 it returns 0 rather than dividing by zero.
            /// </summary>
            public int Precentage
            {
                get
                {
                    if (this.Max == 0)
                    {
                        return 0;
                    }
                    else
                        return this.Current * 100 / this.Max;
                }
            }
            /// <summary>
            /// A new instance describes an empty 0 to 100 range.
            /// </summary>
            public NVDataEngineEventProgressData()
            {
                Min = 0;
                Max = 100;
                Current = 0;
            }
        }

        public class NVDataEngineEventLogData
        {
            public string Message { get; set; }
            public string Source { get; set; }
        }

        public NVDataEngineEventProgressData ProgressArgs { get; set; }

        public NVDataEngineEventLogData LogArgs { get; set; }
    }
}
