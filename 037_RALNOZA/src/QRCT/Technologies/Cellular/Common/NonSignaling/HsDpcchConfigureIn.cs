/*
 * Holds seven byte settings, each behind a property that raises PropertyChanged only when the new
 * value differs from the stored one, so listeners see real changes and not repeated writes. Each
 * property carries an Order value from 1 to 7 that follows its declaration order. Init gives four
 * of the settings starting values through the same setters, and those setter calls notify
 * listeners too.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class HsDpcchConfigureIn: INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at zero on a new instance and are written only through the matching
        /// property setters.
        /// </summary>
        byte cpichPowerOffset;
        byte cqiFeedbackCycle;
        byte cqiRepeatFactor;
        byte deltaCqi;
        byte deltaAck;
        byte deltaNack;
        byte ackNackRepeatFactor;


        [Order(1)]
        public byte CpichPowerOffset
        {
            get { return cpichPowerOffset; }
            set
            {
                // The equality check stops redundant events: setting CpichPowerOffset to 3 twice
                // in a row raises one notification, not two.
                if (cpichPowerOffset != value)
                {
                    cpichPowerOffset = value;
                    NotifyPropertyChanged("CpichPowerOffset");
                }
            }
        }

        [Order(2)]
        public byte CqiFeedbackCycle
        {
            get { return cqiFeedbackCycle; }
            set
            {
                if (cqiFeedbackCycle != value)
                {
                    cqiFeedbackCycle = value;
                    NotifyPropertyChanged("CqiFeedbackCycle");
                }
            }
        }

        [Order(3)]
        public byte CqiRepeatFactor
        {
            get { return cqiRepeatFactor; }
            set
            {
                if (cqiRepeatFactor != value)
                {
                    cqiRepeatFactor = value;
                    NotifyPropertyChanged("CqiRepeatFactor");
                }
            }
        }

        [Order(4)]
        public byte DeltaCqi
        {
            get { return deltaCqi; }
            set
            {
                if (deltaCqi != value)
                {
                    deltaCqi = value;
                    NotifyPropertyChanged("DeltaCqi");
                }
            }
        }
        [Order(5)]
        public byte DeltaAck
        {
            get { return deltaAck; }
            set
            {
                if (deltaAck != value)
                {
                    deltaAck = value;
                    NotifyPropertyChanged("DeltaAck");
                }
            }
        }
        [Order(6)]
        public byte DeltaNack
        {
            get { return deltaNack; }
            set
            {
                if (deltaNack != value)
                {
                    deltaNack = value;
                    NotifyPropertyChanged("DeltaNack");
                }
            }
        }

        [Order(7)]
        public byte AckNackRepeatFactor
        {
            get { return ackNackRepeatFactor; }
            set
            {
                if (ackNackRepeatFactor != value)
                {
                    ackNackRepeatFactor = value;
                    NotifyPropertyChanged("AckNackRepeatFactor");
                }
            }
        }

        /// <summary>
        /// Assigns through the setters, so on a fresh instance each of the four assignments raises
        /// PropertyChanged, because every value differs from the default zero. DeltaCqi, DeltaAck
        /// and DeltaNack are not touched and keep their current values.
        /// </summary>
        public void Init()
        {
            CpichPowerOffset = 3;
            CqiFeedbackCycle = 4;
            CqiRepeatFactor = 1;
            AckNackRepeatFactor = 1;
        }

        // Declare the event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the event is null and the call does nothing. Otherwise each handler
        /// receives this object and the property name string. That string must match the property's
        /// name exactly for listeners that filter events by name.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
