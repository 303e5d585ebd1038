/*
 * Keeps sixteen values, five 32-bit and eleven single-byte, each in a private field behind a
 * public property. Each setter stores a new value and raises PropertyChanged, but does nothing
 * when handed the value already held. Every property carries an Order attribute, numbered 1 to 16
 * in declaration order. Init writes five defaults through those same setters, so any listener
 * already attached hears about each default that differs from the current value; the remaining
 * fields keep the zero default of their type until set. The first eleven properties and the Init
 * defaults are the same as in RACCIn.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly. With no constructor
    /// of its own, a new instance starts with every field at zero and stays that way until a setter
    /// or Init runs.
    /// </summary>
    class ModulateRACHIn : INotifyPropertyChanged
    {
        uint aclc_mask_i_hi;
        /// <summary>
        /// Order values run from 1 to 16 with no gaps or repeats across the class; a property added
        /// here should keep that sequence intact.
        /// </summary>
        [Order(1)]
        public uint ACLC_MASK_I_HI
        {
            get { return aclc_mask_i_hi; }
            set
            {
                // Equality guard: writing the value already stored neither assigns nor notifies,
                // so repeated writes of the same number produce no events.
                if (aclc_mask_i_hi != value)
                {
                    aclc_mask_i_hi = value;
                    // The string must match the property name exactly, since listeners see only
                    // this text; a rename that skips it leaves them watching a name that no longer
                    // exists.
                    NotifyPropertyChanged("ACLC_MASK_I_HI");
                }
            }
        }

        uint aclc_mask_i_lo;
        [Order(2)]
        public uint ACLC_MASK_I_LO
        {
            get { return aclc_mask_i_lo; }
            set
            {
                if (aclc_mask_i_lo != value)
                {
                    aclc_mask_i_lo = value;
                    NotifyPropertyChanged("ACLC_MASK_I_LO");
                }
            }
        }

        uint aclc_mask_q_hi;
        [Order(3)]
        public uint ACLC_MASK_Q_HI
        {
            get { return aclc_mask_q_hi; }
            set
            {
                if (aclc_mask_q_hi != value)
                {
                    aclc_mask_q_hi = value;
                    NotifyPropertyChanged("ACLC_MASK_Q_HI");
                }
            }
        }

        uint aclc_mask_q_lo;
        [Order(4)]
        public uint ACLC_MASK_Q_LO
        {
            get { return aclc_mask_q_lo; }
            set
            {
                if (aclc_mask_q_lo != value)
                {
                    aclc_mask_q_lo = value;
                    NotifyPropertyChanged("ACLC_MASK_Q_LO");
                }
            }
        }

        uint ac_txpattern;
        [Order(5)]
        public uint AC_TXPATTERN
        {
            get { return ac_txpattern; }
            set
            {
                if (ac_txpattern != value)
                {
                    ac_txpattern = value;
                    NotifyPropertyChanged("AC_TXPATTERN");
                }
            }
        }

        /// <summary>
        /// The byte properties accept the whole 0 to 255 range with no validation, so any limit on
        /// these values must be enforced by the caller.
        /// </summary>
        byte accessCycleDuration;
        [Order(6)]
        public byte AccessCycleDuration
        {
            get { return accessCycleDuration; }
            set
            {
                if (accessCycleDuration != value)
                {
                    accessCycleDuration = value;
                    NotifyPropertyChanged("AccessCycleDuration");
                }
            }
        }

        byte openLoopAdjust;
        [Order(7)]
        public byte OpenLoopAdjust
        {
            get { return openLoopAdjust; }
            set
            {
                if (openLoopAdjust != value)
                {
                    openLoopAdjust = value;
                    NotifyPropertyChanged("OpenLoopAdjust");
                }
            }
        }

        byte probeInitialAdjust;
        [Order(8)]
        public byte ProbeInitialAdjust
        {
            get { return probeInitialAdjust; }
            set
            {
                if (probeInitialAdjust != value)
                {
                    probeInitialAdjust = value;
                    NotifyPropertyChanged("ProbeInitialAdjust");
                }
            }
        }

        byte probeNumStep;
        [Order(9)]
        public byte ProbeNumStep
        {
            get { return probeNumStep; }
            set
            {
                if (probeNumStep != value)
                {
                    probeNumStep = value;
                    NotifyPropertyChanged("ProbeNumStep");
                }
            }
        }

        byte powerStep;
        [Order(10)]
        public byte PowerStep
        {
            get { return powerStep; }
            set
            {
                if (powerStep != value)
                {
                    powerStep = value;
                    NotifyPropertyChanged("PowerStep");
                }
            }
        }

        byte preambleLength;
        [Order(11)]
        public byte PreambleLength
        {
            get { return preambleLength; }
            set
            {
                if (preambleLength != value)
                {
                    preambleLength = value;
                    NotifyPropertyChanged("PreambleLength");
                }
            }
        }

        byte enhancedAccessEnable;
        [Order(12)]
        public byte EnhancedAccessEnable
        {
            get { return enhancedAccessEnable; }
            set
            {
                if (enhancedAccessEnable != value)
                {
                    enhancedAccessEnable = value;
                    NotifyPropertyChanged("EnhancedAccessEnable");
                }
            }
        }

        byte preambleLengthSlots;
        [Order(13)]
        public byte PreambleLengthSlots
        {
            get { return preambleLengthSlots; }
            set
            {
                if (preambleLengthSlots != value)
                {
                    preambleLengthSlots = value;
                    NotifyPropertyChanged("PreambleLengthSlots");
                }
            }
        }

        byte accessOffset;
        [Order(14)]
        public byte AccessOffset
        {
            get { return accessOffset; }
            set
            {
                if (accessOffset != value)
                {
                    accessOffset = value;
                    NotifyPropertyChanged("AccessOffset");
                }
            }
        }

        byte sectorAccessRateMax;
        [Order(15)]
        public byte SectorAccessRateMax
        {
            get { return sectorAccessRateMax; }
            set
            {
                if (sectorAccessRateMax != value)
                {
                    sectorAccessRateMax = value;
                    NotifyPropertyChanged("SectorAccessRateMax");
                }
            }
        }

        byte trmnlAccessRateMax;
        [Order(16)]
        public byte TrmnlAccessRateMax
        {
            get { return trmnlAccessRateMax; }
            set
            {
                if (trmnlAccessRateMax != value)
                {
                    trmnlAccessRateMax = value;
                    NotifyPropertyChanged("TrmnlAccessRateMax");
                }
            }
        }                            
        
        /// <summary>
        /// Sets defaults through the setters, not the fields, so each one that changes raises its
        /// own event before the next line runs. On a fresh instance AccessCycleDuration goes from 0
        /// to 64 and fires once; calling Init again fires nothing because all five already match.
        /// The masks, AC_TXPATTERN and the other six byte properties are not touched, so Init does
        /// not return a used instance to an all-default state.
        /// </summary>
        public void Init()
        {
            AccessCycleDuration = 64;
            OpenLoopAdjust = 86;
            ProbeNumStep = 2;
            PowerStep = 6;
            PreambleLength = 2;
        }

        /// <summary>
        /// Raised synchronously from the setters, on whatever thread assigns the property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, and this check skips the call rather than
            // throwing NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
