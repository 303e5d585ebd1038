/*
 * Holds two error strings, a general code and a specific one, for display through data binding.
 * Each setter stores a new value only when it differs from the current one, then calls
 * NotifyPropertyChanged, which raises PropertyChanged with that property's name.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest
{
    namespace TxControl
    {
        internal class TxControlOut : System.ComponentModel.INotifyPropertyChanged
        {
#pragma warning restore 1591

            /// <summary>
            /// log entry 1
            /// </summary>
            private string errorCode;

            // log entry 2
            private string errorCodeSpecific;

            /// <summary>
            /// log entry 1
            /// </summary>
            [Order(1)]
            public string ErrorCode
            {
                get
                {
                    return errorCode;
                }
                set
                {
                    // String inequality compares by value, so assigning an equal string, or null
                    // over null, neither stores it nor raises an event.
                    if (this.errorCode != value)
                    {
                        this.errorCode = value;
                        // This literal must match the property name exactly, or bindings watching
                        // ErrorCode will not refresh.
                        this.NotifyPropertyChanged("ErrorCode");
                    }
                }
            }

            /// <summary>
            /// log entry 2
            /// </summary>
            [Order(2)]
            public string ErrorCodeSpecific
            {
                get
                {
                    return errorCodeSpecific;
                }
                set
                {
                    if (this.errorCodeSpecific != value)
                    {
                        this.errorCodeSpecific = value;
                        // As with ErrorCode, this name must match the property for listeners to
                        // react.
                        this.NotifyPropertyChanged("ErrorCodeSpecific");
                    }
                }
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Created NotifyPropertyChanged to support updating displayed results from binding
            /// </summary>
            /// <param name="propertyName">name of property that changed</param>
            private void NotifyPropertyChanged(String propertyName)
            {
                // With no subscribers the event is null, so this check skips raising it.
                if (!(PropertyChanged is null))
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
