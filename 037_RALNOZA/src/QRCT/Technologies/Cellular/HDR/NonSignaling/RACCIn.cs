/*
 * Keeps eleven values, five 32-bit and six single-byte, each in a private field behind a public
 * property. Each setter ignores the value already held and otherwise stores the new one and raises
 * PropertyChanged with the property's name. Order attributes number them 1 to 11. Init sets five
 * byte defaults through the setters, raising an event for each that changes; ProbeInitialAdjust
 * and the five 32-bit values stay at whatever they hold. The properties and defaults are the same
 * as the first eleven of ModulateRACHIn, with each class keeping its own copy.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
    /// <summary>
    /// Internal by default and built with the implicit constructor, so every field starts at zero.
    /// </summary>
    class RACCIn : INotifyPropertyChanged
    {        
        uint aclc_mask_i_hi;
        [Order(1)]
        public uint ACLC_MASK_I_HI
        {
            get { return aclc_mask_i_hi; }
            set
            {
                // Writing the stored value again returns without assigning or notifying, so
                // listeners only hear of real changes.
                if (aclc_mask_i_hi != value)
                {
                    aclc_mask_i_hi = value;
                    // The literal must equal the property name; if they differ after a rename,
                    // listeners filtering by name stop seeing this change.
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

        /// <summary>
        /// Any uint is accepted, and no relation to the mask halves above is enforced.
        /// </summary>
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
        /// Byte properties take the full 0 to 255 range unchecked.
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

        /// <summary>
        /// Example: a fresh instance fires five events here, with AccessCycleDuration going from 0
        /// to 64, OpenLoopAdjust from 0 to 86, ProbeNumStep from 0 to 2, PowerStep from 0 to 6 and
        /// PreambleLength from 0 to 2. A second call fires none, since every value already matches.
        /// </summary>
        public void Init()
        {
            AccessCycleDuration = 64;
            OpenLoopAdjust = 86;            
            ProbeNumStep = 2;
            PowerStep = 6;
            PreambleLength = 2;
        }        

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // Null with no subscribers, so the check prevents a NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
