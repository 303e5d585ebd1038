/*
 * Defines two data holders with change notification: HandoverIn gathers the parameters of a
 * handover start command, and NSChainOut carries an error code as text. In both classes, the
 * notifying setters raise PropertyChanged only when the value actually changes. Init loads
 * starting values through those setters, so subscribers attached before the call are told of them.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    using System;
    using System.ComponentModel;
    using Common;

    /// <summary>
    /// Class to store Handover Start Command Data IN.
    /// </summary>
    internal class HandoverIn : INotifyPropertyChanged
    {
        private UInt16 channel;
        [Order(1)]
        public UInt16 Channel
        {
            get
            {
                return channel;
            }
            set
            {
                if (channel != value)
                {
                    channel = value;
                    NotifyPropertyChanged("Channel");
                }
            }
        }

        /// <summary>
        /// Band, Slot, Mode and LoopbackType are plain auto-properties: assigning them raises no
        /// PropertyChanged, so only Channel, Tsc and PowerLevel notify listeners.
        /// </summary>
        [Order(2)]
        public byte Band { get; set; }

        private byte tsc;
        [Order(3)]
        public byte Tsc
        {
            get
            {
                return tsc;
            }
            set
            {
                if (tsc != value)
                {
                    tsc = value;
                    NotifyPropertyChanged("Tsc");
                }
            }
        }

        [Order(4)]
        public byte Slot { get; set; }

        [Order(5)]
        public byte Mode { get; set; }

        private byte powerLevel;
        [Order(6)]
        public byte PowerLevel
        {
            get
            {
                return powerLevel;
            }
            set
            {
                if (powerLevel != value)
                {
                    powerLevel = value;
                    NotifyPropertyChanged("PowerLevel");
                }
            }
        }

        [Order(7)]
        public byte LoopbackType { get; set; }

        /// <summary>
        /// Only Channel and PowerLevel get defaults; Tsc and the auto-properties keep whatever they
        /// hold, which on a new instance is zero. If Channel is already 32 and PowerLevel already
        /// 5, no event fires.
        /// </summary>
        public void Init()
        {
            Channel = 32;
            PowerLevel = 5;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Class to store NS Chain Out Data OUT.
    /// </summary>
    internal class NSChainOut : INotifyPropertyChanged
    {
        private string errorCode;
        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                // String != compares contents, so assigning an equal but separate string raises no
                // event, while changing to or from null does.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        public void Init()
        {
            // A new instance starts with a null code, so the first Init on it always sees a
            // difference and raises PropertyChanged for ErrorCode.
            ErrorCode = "---";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
