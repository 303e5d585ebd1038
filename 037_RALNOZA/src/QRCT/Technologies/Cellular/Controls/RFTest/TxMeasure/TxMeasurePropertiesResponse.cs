/*
 * Holds one set of transmit measurement results as display strings, plus lists of debug values and
 * per-carrier IQ data, and reports changes through INotifyPropertyChanged so that bound views can
 * refresh. Each string property and each of the three DebugInfo lists is tagged with a
 * TxMeasurePropertyId value through a PropertyType attribute. Each of these setters stores the new
 * value and then raises PropertyChanged only when the value differs from the stored one.
 * ClearMeasVal resets most result strings to the "---" placeholder through those setters. Init
 * gives the debug and IQ lists fresh empty instances. Strings are null until they are first
 * assigned, and the lists are null until Init or a caller supplies them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. Every change
    /// notification passes this instance as the sender and the property's name as a hand-written
    /// string literal. Nothing ties a literal to its property at compile time. If a property is
    /// renamed and its literal is not edited, listeners keep watching the old name and miss every
    /// change.
    /// </summary>
    class TxMeasurePropertiesResponse : INotifyPropertyChanged
    {
        #region Get Set
        /// <summary>
        /// The attribute receives a TxMeasurePropertyId member cast to uint. Every string property
        /// and every DebugInfo list below follows this pattern, so a new result property should get
        /// its own member and tag in the same way. The three per-carrier lists near the end carry
        /// no tag.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropPwr)]
        public string Power
        {
            // Returns null until a setter or ClearMeasVal has run, so a view that binds before the
            // first reset shows empty text rather than the "---" placeholder.
            get { return _power; }
            set
            {
                // String != compares contents ordinally, not references. Assigning "12.5" when
                // "12.5" is already stored raises no event. Assigning null over a stored value
                // raises one, and so does assigning any value over null. Two nulls count as equal
                // and raise nothing.
                if (value != _power)
                {
                    // The field is updated before the event fires, so a handler that reads Power
                    // back inside its callback already sees the new value.
                    _power = value;
                    // Bindings match on this literal, so it must equal the property name exactly,
                    // including case. Each setter below relies on the same rule.
                    NotifyPropertyChanged("Power");
                }
            }
        }

        /// <summary>
        /// EVM is all capitals in both the property name and its notification literal, so a binding
        /// path must use that casing.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropEvm)]
        public string EVM
        {
            get { return _evm; }
            set
            {
                if (value != _evm)
                {
                    _evm = value;
                    NotifyPropertyChanged("EVM");
                }
            }
        }

        /// <summary>
        /// The six ACLR results come as Pos/Neg pairs: two numbered Utra pairs and one EUtra pair.
        /// Their enum members, unlike most in this class, have no Prop prefix. The mismatch matters
        /// only when searching, because the notification literal follows the property name.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.ACLRUTRA1POS)]
        public string AclrUtra1Pos
        {
            get { return _aclrUtra1Pos; }
            set
            {
                // Each Pos and Neg value has its own field and its own comparison. Updating one
                // side never raises an event for its partner, even when both arrive from the same
                // measurement.
                if (value != _aclrUtra1Pos)
                {
                    _aclrUtra1Pos = value;
                    NotifyPropertyChanged("AclrUtra1Pos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.ACLRUTRA1NEG)]
        public string AclrUtra1Neg
        {
            get { return _aclrUtra1Neg; }
            set
            {
                if (value != _aclrUtra1Neg)
                {
                    _aclrUtra1Neg = value;
                    NotifyPropertyChanged("AclrUtra1Neg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.ACLRUTRA2POS)]
        public string AclrUtra2Pos
        {
            get { return _aclrUtra2Pos; }
            set
            {
                if (value != _aclrUtra2Pos)
                {
                    _aclrUtra2Pos = value;
                    NotifyPropertyChanged("AclrUtra2Pos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.ACLRUTRA2NEG)]
        public string AclrUtra2Neg
        {
            get { return _aclrUtra2Neg; }
            set
            {
                if (value != _aclrUtra2Neg)
                {
                    _aclrUtra2Neg = value;
                    NotifyPropertyChanged("AclrUtra2Neg");
                }
            }
        }

        /// <summary>
        /// The property capitalises EUtra, while its enum member ACLREUTRAPOS is all capitals.
        /// Listeners see the property spelling, since that is what the literal below uses.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.ACLREUTRAPOS)]
        public string AclrEUtraPos
        {
            get { return _aclrEUtraPos; }
            set
            {
                if (value != _aclrEUtraPos)
                {
                    _aclrEUtraPos = value;
                    NotifyPropertyChanged("AclrEUtraPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.ACLREUTRANEG)]
        public string AclrEUtraNeg
        {
            get { return _aclrEUtraNeg; }
            set
            {
                if (value != _aclrEUtraNeg)
                {
                    _aclrEUtraNeg = value;
                    NotifyPropertyChanged("AclrEUtraNeg");
                }
            }
        }

        /// <summary>
        /// Six VSWR values follow: ratio, return loss, S11 magnitude and phase, and forward and
        /// reverse power. All are stored as text, so any unit, sign or precision is fixed by
        /// whoever assigns them, and the setters never parse or check them.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropVswrRatio)]
        public string VswrRatio
        {
            get { return _vswrRatio; }
            set
            {
                if (value != _vswrRatio)
                {
                    _vswrRatio = value;
                    NotifyPropertyChanged("VswrRatio");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropVswrReturnLoss)]
        public string VswrReturnLoss
        {
            get { return _vswrReturnLoss; }
            set
            {
                if (value != _vswrReturnLoss)
                {
                    _vswrReturnLoss = value;
                    NotifyPropertyChanged("VswrReturnLoss");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropVswrS11Mag)]
        public string VswrS11Mag
        {
            get { return _vswrS11Mag; }
            set
            {
                if (value != _vswrS11Mag)
                {
                    _vswrS11Mag = value;
                    NotifyPropertyChanged("VswrS11Mag");
                }
            }
        }


        /// <summary>
        /// Phase is held as text like every other value here, so the setters apply no range,
        /// wrap-around or unit conversion.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropVswrS11Phase)]
        public string VswrS11Phase
        {
            get { return _vswrS11Phase; }
            set
            {
                if (value != _vswrS11Phase)
                {
                    _vswrS11Phase = value;
                    NotifyPropertyChanged("VswrS11Phase");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropVswrFwdPwr)]
        public string VswrFwdPwr
        {
            get { return _vswrFwdPwr; }
            set
            {
                if (value != _vswrFwdPwr)
                {
                    _vswrFwdPwr = value;
                    NotifyPropertyChanged("VswrFwdPwr");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropVswrRevPwr)]
        public string VswrRevPwr
        {
            get { return _vswrRevPwr; }
            set
            {
                if (value != _vswrRevPwr)
                {
                    _vswrRevPwr = value;
                    NotifyPropertyChanged("VswrRevPwr");
                }
            }
        }

        /// <summary>
        /// There are eight spectrum flatness strings: four ripple values with suffixes R1, R2, R12
        /// and R21, then four Extreme values with the same suffixes. Each has its own enum member
        /// and field, and ClearMeasVal resets all eight.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR1Ripple)]
        public string SpectrumFlatnessR1Ripple
        {
            get { return _spectrumFlatnessR1Ripple; }
            set
            {
                if (value != _spectrumFlatnessR1Ripple)
                {
                    _spectrumFlatnessR1Ripple = value;
                    NotifyPropertyChanged("SpectrumFlatnessR1Ripple");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR2Ripple)]
        public string SpectrumFlatnessR2Ripple
        {
            get { return _spectrumFlatnessR2Ripple; }
            set
            {
                if (value != _spectrumFlatnessR2Ripple)
                {
                    _spectrumFlatnessR2Ripple = value;
                    NotifyPropertyChanged("SpectrumFlatnessR2Ripple");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR12Ripple)]
        public string SpectrumFlatnessR12Ripple
        {
            get { return _spectrumFlatnessR12Ripple; }
            set
            {
                if (value != _spectrumFlatnessR12Ripple)
                {
                    _spectrumFlatnessR12Ripple = value;
                    NotifyPropertyChanged("SpectrumFlatnessR12Ripple");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR21Ripple)]
        public string SpectrumFlatnessR21Ripple
        {
            get { return _spectrumFlatnessR21Ripple; }
            set
            {
                if (value != _spectrumFlatnessR21Ripple)
                {
                    _spectrumFlatnessR21Ripple = value;
                    NotifyPropertyChanged("SpectrumFlatnessR21Ripple");
                }
            }
        }

        /// <summary>
        /// The Extreme variants are independent of the plain ripple properties above. Storing a
        /// value in one leaves the other unchanged, and no event is raised for it.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR1RippleExtreme)]
        public string SpectrumFlatnessR1RippleExtreme
        {
            get { return _spectrumFlatnessR1RippleExtreme; }
            set
            {
                if (value != _spectrumFlatnessR1RippleExtreme)
                {
                    _spectrumFlatnessR1RippleExtreme = value;
                    NotifyPropertyChanged("SpectrumFlatnessR1RippleExtreme");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR2RippleExtreme)]
        public string SpectrumFlatnessR2RippleExtreme
        {
            get { return _spectrumFlatnessR2RippleExtreme; }
            set
            {
                if (value != _spectrumFlatnessR2RippleExtreme)
                {
                    _spectrumFlatnessR2RippleExtreme = value;
                    NotifyPropertyChanged("SpectrumFlatnessR2RippleExtreme");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR12RippleExtreme)]
        public string SpectrumFlatnessR12RippleExtreme
        {
            get { return _spectrumFlatnessR12RippleExtreme; }
            set
            {
                if (value != _spectrumFlatnessR12RippleExtreme)
                {
                    _spectrumFlatnessR12RippleExtreme = value;
                    NotifyPropertyChanged("SpectrumFlatnessR12RippleExtreme");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSpectrumFlatnessR21RippleExtreme)]
        public string SpectrumFlatnessR21RippleExtreme
        {
            get { return _spectrumFlatnessR21RippleExtreme; }
            set
            {
                if (value != _spectrumFlatnessR21RippleExtreme)
                {
                    _spectrumFlatnessR21RippleExtreme = value;
                    NotifyPropertyChanged("SpectrumFlatnessR21RippleExtreme");
                }
            }
        }


        /// <summary>
        /// TotalPower is separate from Power, with its own enum member and backing field. Neither
        /// is derived from the other anywhere in this class.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropTotalPower)]
        public string TotalPower
        {
            get { return _totalPower; }
            set
            {
                if (value != _totalPower)
                {
                    _totalPower = value;
                    NotifyPropertyChanged("TotalPower");
                }
            }
        }

        /// <summary>
        /// This single string is tagged PropDebugInfo, while the DebugInfo list further down is
        /// tagged with the DebugInfo member. ClearMeasVal resets this string but leaves that list
        /// untouched.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropDebugInfo)]
        public string DebugData
        {

            get { return _debugData; }
            set
            {
                if (value != _debugData)
                {
                    _debugData = value;
                    NotifyPropertyChanged("DebugData");
                }
            }
        }

        /// <summary>
        /// PhaseErrorPeak, declared further down, is a separate value with its own tag.
        /// ClearMeasVal resets both, so a cleared view never shows a peak left over beside a fresh
        /// phase error.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropPhaseError)]
        public string PhaseError
        {
            get { return _phaseError; }
            set
            {
                if (value != _phaseError)
                {
                    _phaseError = value;
                    NotifyPropertyChanged("PhaseError");
                }
            }
        }


        /// <summary>
        /// The ORFS switching results cover the 400, 600, 1200 and 1800 KHz points named in the
        /// properties, each as a Pos/Neg pair. The matching dbm variants are declared later, with
        /// separate fields, so filling one form leaves the other as it was.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching400KHzPos)]
        public string ORFSSwitching400KHzPos
        {
            get { return _orfsSwitching400KHzPos; }
            set
            {
                if (value != _orfsSwitching400KHzPos)
                {
                    _orfsSwitching400KHzPos = value;
                    NotifyPropertyChanged("ORFSSwitching400KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching400KHzNeg)]
        public string ORFSSwitching400KHzNeg
        {
            get { return _orfsSwitching400KHzNeg; }
            set
            {
                if (value != _orfsSwitching400KHzNeg)
                {
                    _orfsSwitching400KHzNeg = value;
                    NotifyPropertyChanged("ORFSSwitching400KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching600KHzPos)]
        public string ORFSSwitching600KHzPos
        {
            get { return _orfsSwitching600KHzPos; }
            set
            {
                if (value != _orfsSwitching600KHzPos)
                {
                    _orfsSwitching600KHzPos = value;
                    NotifyPropertyChanged("ORFSSwitching600KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching600KHzNeg)]
        public string ORFSSwitching600KHzNeg
        {
            get { return _orfsSwitching600KHzNeg; }
            set
            {
                if (value != _orfsSwitching600KHzNeg)
                {
                    _orfsSwitching600KHzNeg = value;
                    NotifyPropertyChanged("ORFSSwitching600KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1200KHzPos)]
        public string ORFSSwitching1200KHzPos
        {
            get { return _orfsSwitching1200KHzPos; }
            set
            {
                if (value != _orfsSwitching1200KHzPos)
                {
                    _orfsSwitching1200KHzPos = value;
                    NotifyPropertyChanged("ORFSSwitching1200KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1200KHzNeg)]
        public string ORFSSwitching1200KHzNeg
        {
            get { return _orfsSwitching1200KHzNeg; }
            set
            {
                if (value != _orfsSwitching1200KHzNeg)
                {
                    _orfsSwitching1200KHzNeg = value;
                    NotifyPropertyChanged("ORFSSwitching1200KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1800KHzPos)]
        public string ORFSSwitching1800KHzPos
        {
            get { return _orfsSwitching1800KHzPos; }
            set
            {
                if (value != _orfsSwitching1800KHzPos)
                {
                    _orfsSwitching1800KHzPos = value;
                    NotifyPropertyChanged("ORFSSwitching1800KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1800KHzNeg)]
        public string ORFSSwitching1800KHzNeg
        {
            get { return _orfsSwitching1800KHzNeg; }
            set
            {
                if (value != _orfsSwitching1800KHzNeg)
                {
                    _orfsSwitching1800KHzNeg = value;
                    NotifyPropertyChanged("ORFSSwitching1800KHzNeg");
                }
            }
        }


        /// <summary>
        /// Twelve ORFS modulation values cover 100, 200, 250, 400, 600 and 1800 KHz as Pos/Neg
        /// pairs. The 800 to 1600 KHz points are declared further down and spell KHZ in their
        /// property names, so a binding path must follow each property's own spelling.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation100KHzPos)]
        public string ORFSModulation100KHzPos
        {
            get { return _orfsModulation100KHzPos; }
            set
            {
                if (value != _orfsModulation100KHzPos)
                {
                    _orfsModulation100KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation100KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation100KHzNeg)]
        public string ORFSModulation100KHzNeg
        {
            get { return _orfsModulation100KHzNeg; }
            set
            {
                if (value != _orfsModulation100KHzNeg)
                {
                    _orfsModulation100KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation100KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation200KHzPos)]
        public string ORFSModulation200KHzPos
        {
            get { return _orfsModulation200KHzPos; }
            set
            {
                if (value != _orfsModulation200KHzPos)
                {
                    _orfsModulation200KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation200KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation200KHzNeg)]
        public string ORFSModulation200KHzNeg
        {
            get { return _orfsModulation200KHzNeg; }
            set
            {
                if (value != _orfsModulation200KHzNeg)
                {
                    _orfsModulation200KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation200KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation250KHzPos)]
        public string ORFSModulation250KHzPos
        {
            get { return _orfsModulation250KHzPos; }
            set
            {
                if (value != _orfsModulation250KHzPos)
                {
                    _orfsModulation250KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation250KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation250KHzNeg)]
        public string ORFSModulation250KHzNeg
        {
            get { return _orfsModulation250KHzNeg; }
            set
            {
                if (value != _orfsModulation250KHzNeg)
                {
                    _orfsModulation250KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation250KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation400KHzPos)]
        public string ORFSModulation400KHzPos
        {
            get { return _orfsModulation400KHzPos; }
            set
            {
                if (value != _orfsModulation400KHzPos)
                {
                    _orfsModulation400KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation400KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation400KHzNeg)]
        public string ORFSModulation400KHzNeg
        {
            get { return _orfsModulation400KHzNeg; }
            set
            {
                if (value != _orfsModulation400KHzNeg)
                {
                    _orfsModulation400KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation400KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation600KHzPos)]
        public string ORFSModulation600KHzPos
        {
            get { return _orfsModulation600KHzPos; }
            set
            {
                if (value != _orfsModulation600KHzPos)
                {
                    _orfsModulation600KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation600KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation600KHzNeg)]
        public string ORFSModulation600KHzNeg
        {
            get { return _orfsModulation600KHzNeg; }
            set
            {
                if (value != _orfsModulation600KHzNeg)
                {
                    _orfsModulation600KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation600KHzNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1800KHzPos)]
        public string ORFSModulation1800KHzPos
        {
            get { return _orfsModulation1800KHzPos; }
            set
            {
                if (value != _orfsModulation1800KHzPos)
                {
                    _orfsModulation1800KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation1800KHzPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1800KHzNeg)]
        public string ORFSModulation1800KHzNeg
        {
            get { return _orfsModulation1800KHzNeg; }
            set
            {
                if (value != _orfsModulation1800KHzNeg)
                {
                    _orfsModulation1800KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation1800KHzNeg");
                }
            }
        }
        /// <summary>
        /// These dbm variants mirror the twelve modulation values above one for one. Each has its
        /// own field and enum member, so a caller must assign both forms to keep them in step;
        /// nothing here copies one into the other.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation100KHzPosdbm)]
        public string ORFSModulation100KHzPosdbm
        {
            get { return _orfsModulation100KHzPosdbm; }
            set
            {
                if (value != _orfsModulation100KHzPosdbm)
                {
                    _orfsModulation100KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation100KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation100KHzNegdbm)]
        public string ORFSModulation100KHzNegdbm
        {
            get { return _orfsModulation100KHzNegdbm; }
            set
            {
                if (value != _orfsModulation100KHzNegdbm)
                {
                    _orfsModulation100KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation100KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation200KHzPosdbm)]
        public string ORFSModulation200KHzPosdbm
        {
            get { return _orfsModulation200KHzPosdbm; }
            set
            {
                if (value != _orfsModulation200KHzPosdbm)
                {
                    _orfsModulation200KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation200KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation200KHzNegdbm)]
        public string ORFSModulation200KHzNegdbm
        {
            get { return _orfsModulation200KHzNegdbm; }
            set
            {
                if (value != _orfsModulation200KHzNegdbm)
                {
                    _orfsModulation200KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation200KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation250KHzPosdbm)]
        public string ORFSModulation250KHzPosdbm
        {
            get { return _orfsModulation250KHzPosdbm; }
            set
            {
                if (value != _orfsModulation250KHzPosdbm)
                {
                    _orfsModulation250KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation250KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation250KHzNegdbm)]
        public string ORFSModulation250KHzNegdbm
        {
            get { return _orfsModulation250KHzNegdbm; }
            set
            {
                if (value != _orfsModulation250KHzNegdbm)
                {
                    _orfsModulation250KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation250KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation400KHzPosdbm)]
        public string ORFSModulation400KHzPosdbm
        {
            get { return _orfsModulation400KHzPosdbm; }
            set
            {
                if (value != _orfsModulation400KHzPosdbm)
                {
                    _orfsModulation400KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation400KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation400KHzNegdbm)]
        public string ORFSModulation400KHzNegdbm
        {
            get { return _orfsModulation400KHzNegdbm; }
            set
            {
                if (value != _orfsModulation400KHzNegdbm)
                {
                    _orfsModulation400KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation400KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation600KHzPosdbm)]
        public string ORFSModulation600KHzPosdbm
        {
            get { return _orfsModulation600KHzPosdbm; }
            set
            {
                if (value != _orfsModulation600KHzPosdbm)
                {
                    _orfsModulation600KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation600KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation600KHzNegdbm)]
        public string ORFSModulation600KHzNegdbm
        {
            get { return _orfsModulation600KHzNegdbm; }
            set
            {
                if (value != _orfsModulation600KHzNegdbm)
                {
                    _orfsModulation600KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation600KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1800KHzPosdbm)]
        public string ORFSModulation1800KHzPosdbm
        {
            get { return _orfsModulation1800KHzPosdbm; }
            set
            {
                if (value != _orfsModulation1800KHzPosdbm)
                {
                    _orfsModulation1800KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation1800KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1800KHzNegdbm)]
        public string ORFSModulation1800KHzNegdbm
        {
            get { return _orfsModulation1800KHzNegdbm; }
            set
            {
                if (value != _orfsModulation1800KHzNegdbm)
                {
                    _orfsModulation1800KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation1800KHzNegdbm");
                }
            }
        }


        /// <summary>
        /// Eleven upper margins, numbered 0 to 10, are followed by five lower margins, numbered 0
        /// to 4. These counts are fixed by the declared members. A further margin needs a new
        /// property, a field, an enum member and a reset line in ClearMeasVal.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin0)]
        public string PVTUpperMargin0
        {
            get { return _pvtUpperMargin0; }
            set
            {
                if (value != _pvtUpperMargin0)
                {
                    _pvtUpperMargin0 = value;
                    NotifyPropertyChanged("PVTUpperMargin0");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin1)]
        public string PVTUpperMargin1
        {
            get { return _pvtUpperMargin1; }
            set
            {
                if (value != _pvtUpperMargin1)
                {
                    _pvtUpperMargin1 = value;
                    NotifyPropertyChanged("PVTUpperMargin1");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin2)]
        public string PVTUpperMargin2
        {
            get { return _pvtUpperMargin2; }
            set
            {
                if (value != _pvtUpperMargin2)
                {
                    _pvtUpperMargin2 = value;
                    NotifyPropertyChanged("PVTUpperMargin2");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin3)]
        public string PVTUpperMargin3
        {
            get { return _pvtUpperMargin3; }
            set
            {
                if (value != _pvtUpperMargin3)
                {
                    _pvtUpperMargin3 = value;
                    NotifyPropertyChanged("PVTUpperMargin3");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin4)]
        public string PVTUpperMargin4
        {
            get { return _pvtUpperMargin4; }
            set
            {
                if (value != _pvtUpperMargin4)
                {
                    _pvtUpperMargin4 = value;
                    NotifyPropertyChanged("PVTUpperMargin4");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin5)]
        public string PVTUpperMargin5
        {
            get { return _pvtUpperMargin5; }
            set
            {
                if (value != _pvtUpperMargin5)
                {
                    _pvtUpperMargin5 = value;
                    NotifyPropertyChanged("PVTUpperMargin5");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin6)]
        public string PVTUpperMargin6
        {
            get { return _pvtUpperMargin6; }
            set
            {
                if (value != _pvtUpperMargin6)
                {
                    _pvtUpperMargin6 = value;
                    NotifyPropertyChanged("PVTUpperMargin6");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin7)]
        public string PVTUpperMargin7
        {
            get { return _pvtUpperMargin7; }
            set
            {
                if (value != _pvtUpperMargin7)
                {
                    _pvtUpperMargin7 = value;
                    NotifyPropertyChanged("PVTUpperMargin7");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin8)]
        public string PVTUpperMargin8
        {
            get { return _pvtUpperMargin8; }
            set
            {
                if (value != _pvtUpperMargin8)
                {
                    _pvtUpperMargin8 = value;
                    NotifyPropertyChanged("PVTUpperMargin8");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin9)]
        public string PVTUpperMargin9
        {
            get { return _pvtUpperMargin9; }
            set
            {
                if (value != _pvtUpperMargin9)
                {
                    _pvtUpperMargin9 = value;
                    NotifyPropertyChanged("PVTUpperMargin9");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTUpperMargin10)]
        public string PVTUpperMargin10
        {
            get { return _pvtUpperMargin10; }
            set
            {
                if (value != _pvtUpperMargin10)
                {
                    _pvtUpperMargin10 = value;
                    NotifyPropertyChanged("PVTUpperMargin10");
                }
            }
        }

        /// <summary>
        /// The lower margins stop at index 4, which is fewer than the upper ones. A caller with
        /// more lower values than this has no property to hold them.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropPVTLowerMargin0)]
        public string PVTLowerMargin0
        {
            get { return _pvtLowerMargin0; }
            set
            {
                if (value != _pvtLowerMargin0)
                {
                    _pvtLowerMargin0 = value;
                    NotifyPropertyChanged("PVTLowerMargin0");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTLowerMargin1)]
        public string PVTLowerMargin1
        {
            get { return _pvtLowerMargin1; }
            set
            {
                if (value != _pvtLowerMargin1)
                {
                    _pvtLowerMargin1 = value;
                    NotifyPropertyChanged("PVTLowerMargin1");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTLowerMargin2)]
        public string PVTLowerMargin2
        {
            get { return _pvtLowerMargin2; }
            set
            {
                if (value != _pvtLowerMargin2)
                {
                    _pvtLowerMargin2 = value;
                    NotifyPropertyChanged("PVTLowerMargin2");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTLowerMargin3)]
        public string PVTLowerMargin3
        {
            get { return _pvtLowerMargin3; }
            set
            {
                if (value != _pvtLowerMargin3)
                {
                    _pvtLowerMargin3 = value;
                    NotifyPropertyChanged("PVTLowerMargin3");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTLowerMargin4)]
        public string PVTLowerMargin4
        {
            get { return _pvtLowerMargin4; }
            set
            {
                if (value != _pvtLowerMargin4)
                {
                    _pvtLowerMargin4 = value;
                    NotifyPropertyChanged("PVTLowerMargin4");
                }
            }
        }

        /// <summary>
        /// The pass and request counts are strings, so any numeric comparison between them needs
        /// parsing by the reader. After ClearMeasVal both hold "---", which does not parse as a
        /// number, so a reader must handle that case before converting.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropPVTPassNum)]
        public string PVTPassNum
        {
            get { return _pvtPassNum; }
                set
                {
                    if (value != _pvtPassNum)
                {
                    _pvtPassNum = value;
                    NotifyPropertyChanged("PVTPassNum");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropPVTRequestNum)]
        public string PVTRequestNum
        {
            get { return _pvtRequestNum; }
                set
                {
                    if (value != _pvtRequestNum)
                {
                    _pvtRequestNum = value;
                    NotifyPropertyChanged("PVTRequestNum");
                }
            }
        }

        /// <summary>
        /// PhaseErrorPeak has its own field and tag, and its setter never updates PhaseError.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropPhaseErrorPeak)]
        public string PhaseErrorPeak
        {
            get { return _phaseErrorPeak; }
            set
            {
                if (value != _phaseErrorPeak)
                {
                    _phaseErrorPeak = value;
                    NotifyPropertyChanged("PhaseErrorPeak");
                }
            }
        }

        #region QPCL00004869365

        /// <summary>
        /// The switching dbm values pair by offset and sign with the switching properties above.
        /// ClearMeasVal resets both groups, so the two forms agree right after a clear.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching400KHzPosdbm)]
        public string ORFSSwitching400KHzPosdbm
        {
            get { return _orfsSwitching400KHzPosdbm; }
            set
            {
                if (value != _orfsSwitching400KHzPosdbm)
                {
                    _orfsSwitching400KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSSwitching400KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching400KHzNegdbm)]
        public string ORFSSwitching400KHzNegdbm
        {
            get { return _orfsSwitching400KHzNegdbm; }
            set
            {
                if (value != _orfsSwitching400KHzNegdbm)
                {
                    _orfsSwitching400KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSSwitching400KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching600KHzPosdbm)]
        public string ORFSSwitching600KHzPosdbm
        {
            get { return _orfsSwitching600KHzPosdbm; }
            set
            {
                if (value != _orfsSwitching600KHzPosdbm)
                {
                    _orfsSwitching600KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSSwitching600KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching600KHzNegdbm)]
        public string ORFSSwitching600KHzNegdbm
        {
            get { return _orfsSwitching600KHzNegdbm; }
            set
            {
                if (value != _orfsSwitching600KHzNegdbm)
                {
                    _orfsSwitching600KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSSwitching600KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1200KHzPosdbm)]
        public string ORFSSwitching1200KHzPosdbm
        {
            get { return _orfsSwitching1200KHzPosdbm; }
            set
            {
                if (value != _orfsSwitching1200KHzPosdbm)
                {
                    _orfsSwitching1200KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSSwitching1200KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1200KHzNegdbm)]
        public string ORFSSwitching1200KHzNegdbm
        {
            get { return _orfsSwitching1200KHzNegdbm; }
            set
            {
                if (value != _orfsSwitching1200KHzNegdbm)
                {
                    _orfsSwitching1200KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSSwitching1200KHzNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1800KHzPosdbm)]
        public string ORFSSwitching1800KHzPosdbm
        {
            get { return _orfsSwitching1800KHzPosdbm; }
            set
            {
                if (value != _orfsSwitching1800KHzPosdbm)
                {
                    _orfsSwitching1800KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSSwitching1800KHzPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSSwitching1800KHzNegdbm)]
        public string ORFSSwitching1800KHzNegdbm
        {
            get { return _orfsSwitching1800KHzNegdbm; }
            set
            {
                if (value != _orfsSwitching1800KHzNegdbm)
                {
                    _orfsSwitching1800KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSSwitching1800KHzNegdbm");
                }
            }
        }

        /// <summary>
        /// The property name spells KHZ, while its backing field and enum member spell KHz. The
        /// notification literal follows the property name, which is the spelling bindings watch, so
        /// changing only one of these breaks listeners.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation800KHzPos)]
        public string ORFSModulation800KHZPos
        {
            get { return _orfsModulation800KHzPos; }
            set
            {
                if (value != _orfsModulation800KHzPos)
                {
                    _orfsModulation800KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation800KHZPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation800KHzNeg)]
        public string ORFSModulation800KHZNeg
        {
            get { return _orfsModulation800KHzNeg; }
            set
            {
                if (value != _orfsModulation800KHzNeg)
                {
                    _orfsModulation800KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation800KHZNeg");
                }
            }
        }

        /// <summary>
        /// The 800, 1000, 1200, 1400 and 1600 KHz pairs extend the modulation points above. They
        /// are reset in their own block near the end of ClearMeasVal.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1000KHzPos)]
        public string ORFSModulation1000KHZPos
        {
            get { return _orfsModulation1000KHzPos; }
            set
            {
                if (value != _orfsModulation1000KHzPos)
                {
                    _orfsModulation1000KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation1000KHZPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1000KHzNeg)]
        public string ORFSModulation1000KHZNeg
        {
            get { return _orfsModulation1000KHzNeg; }
            set
            {
                if (value != _orfsModulation1000KHzNeg)
                {
                    _orfsModulation1000KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation1000KHZNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1200KHzPos)]
        public string ORFSModulation1200KHZPos
        {
            get { return _orfsModulation1200KHzPos; }
            set
            {
                if (value != _orfsModulation1200KHzPos)
                {
                    _orfsModulation1200KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation1200KHZPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1200KHzNeg)]
        public string ORFSModulation1200KHZNeg
        {
            get { return _orfsModulation1200KHzNeg; }
            set
            {
                if (value != _orfsModulation1200KHzNeg)
                {
                    _orfsModulation1200KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation1200KHZNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1400KHzPos)]
        public string ORFSModulation1400KHZPos
        {
            get { return _orfsModulation1400KHzPos; }
            set
            {
                if (value != _orfsModulation1400KHzPos)
                {
                    _orfsModulation1400KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation1400KHZPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1400KHzNeg)]
        public string ORFSModulation1400KHZNeg
        {
            get { return _orfsModulation1400KHzNeg; }
            set
            {
                if (value != _orfsModulation1400KHzNeg)
                {
                    _orfsModulation1400KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation1400KHZNeg");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1600KHzPos)]
        public string ORFSModulation1600KHZPos
        {
            get { return _orfsModulation1600KHzPos; }
            set
            {
                if (value != _orfsModulation1600KHzPos)
                {
                    _orfsModulation1600KHzPos = value;
                    NotifyPropertyChanged("ORFSModulation1600KHZPos");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1600KHzNeg)]
        public string ORFSModulation1600KHZNeg
        {
            get { return _orfsModulation1600KHzNeg; }
            set
            {
                if (value != _orfsModulation1600KHzNeg)
                {
                    _orfsModulation1600KHzNeg = value;
                    NotifyPropertyChanged("ORFSModulation1600KHZNeg");
                }
            }
        }

        /// <summary>
        /// POS is in capitals in both this property and its enum member, unlike the Negdbm partner
        /// below. Any binding path or notification literal must use exactly this casing.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation800KHzPOSdbm)]
        public string ORFSModulation800KHZPOSdbm
        {
            get { return _orfsModulation800KHzPosdbm; }
            set
            {
                if (value != _orfsModulation800KHzPosdbm)
                {
                    _orfsModulation800KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation800KHZPOSdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation800KHzNegdbm)]
        public string ORFSModulation800KHZNegdbm
        {
            get { return _orfsModulation800KHzNegdbm; }
            set
            {
                if (value != _orfsModulation800KHzNegdbm)
                {
                    _orfsModulation800KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation800KHZNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1000KHzPosdbm)]
        public string ORFSModulation1000KHZPosdbm
        {
            get { return _orfsModulation1000KHzPosdbm; }
            set
            {
                if (value != _orfsModulation1000KHzPosdbm)
                {
                    _orfsModulation1000KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation1000KHZPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1000KHzNegdbm)]
        public string ORFSModulation1000KHZNegdbm
        {
            get { return _orfsModulation1000KHzNegdbm; }
            set
            {
                if (value != _orfsModulation1000KHzNegdbm)
                {
                    _orfsModulation1000KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation1000KHZNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1200KHzPosdbm)]
        public string ORFSModulation1200KHZPosdbm
        {
            get { return _orfsModulation1200KHzPosdbm; }
            set
            {
                if (value != _orfsModulation1200KHzPosdbm)
                {
                    _orfsModulation1200KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation1200KHZPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1200KHzNegdbm)]
        public string ORFSModulation1200KHZNegdbm
        {
            get { return _orfsModulation1200KHzNegdbm; }
            set
            {
                if (value != _orfsModulation1200KHzNegdbm)
                {
                    _orfsModulation1200KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation1200KHZNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1400KHzPosdbm)]
        public string ORFSModulation1400KHZPosdbm
        {
            get { return _orfsModulation1400KHzPosdbm; }
            set
            {
                if (value != _orfsModulation1400KHzPosdbm)
                {
                    _orfsModulation1400KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation1400KHZPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1400KHzNegdbm)]
        public string ORFSModulation1400KHZNegdbm
        {
            get { return _orfsModulation1400KHzNegdbm; }
            set
            {
                if (value != _orfsModulation1400KHzNegdbm)
                {
                    _orfsModulation1400KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation1400KHZNegdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1600KHzPosdbm)]
        public string ORFSModulation1600KHZPosdbm
        {
            get { return _orfsModulation1600KHzPosdbm; }
            set
            {
                if (value != _orfsModulation1600KHzPosdbm)
                {
                    _orfsModulation1600KHzPosdbm = value;
                    NotifyPropertyChanged("ORFSModulation1600KHZPosdbm");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropORFSModulation1600KHzNegdbm)]
        public string ORFSModulation1600KHZNegdbm
        {
            get { return _orfsModulation1600KHzNegdbm; }
            set
            {
                if (value != _orfsModulation1600KHzNegdbm)
                {
                    _orfsModulation1600KHzNegdbm = value;
                    NotifyPropertyChanged("ORFSModulation1600KHZNegdbm");
                }
            }
        }

        /// <summary>
        /// The flag is text, not bool, so the "---" placeholder left by ClearMeasVal is distinct
        /// from any pass or fail text a caller stores. The enum member here is PropSemPassFlag, not
        /// a PassFail spelling.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropSemPassFlag)]
        public string SEMPassFailFlag
        {
            get
            {
                return _semPassFailFlag;
            }

            set
            {
                if (value != _semPassFailFlag)
                {
                    _semPassFailFlag = value;
                    NotifyPropertyChanged("SEMPassFailFlag");
                }
            }
        }

        /// <summary>
        /// The offset count is a single string, and it is not linked to the properties that follow.
        /// SEMFreqOffset and SEMWorstCasePower each hold one string rather than a list with one
        /// entry per offset.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropSemNumOffsets)]
        public string SEMNumOffsets
        {
            get
            {
                return _semNumOffsets;
            }

            set
            {
                if (value != _semNumOffsets)
                {
                    _semNumOffsets = value;
                    NotifyPropertyChanged("SEMNumOffsets");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSemFreqOffset)]
        public string SEMFreqOffset
        {
            get
            {
                return _semFreqOffset;
            }

            set
            {
                if (value != _semFreqOffset)
                {
                    _semFreqOffset = value;
                    NotifyPropertyChanged("SEMFreqOffset");
                }
            }
        }

        [PropertyType((uint)TxMeasurePropertyId.PropSemWorstCasePower)]
        public string SEMWorstCasePower
        {
            get
            {
                return _semWorstCasePower;
            }

            set
            {
                if (value != _semWorstCasePower)
                {
                    _semWorstCasePower = value;
                    NotifyPropertyChanged("SEMWorstCasePower");
                }
            }

        }
        /// <summary>
        /// OBW is the last property that ClearMeasVal resets.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.PropObw)]
        public string OBW
        {
            get
            {
                return _obw;
            }

            set
            {
                if (value != _obw)
                {
                    _obw = value;
                    NotifyPropertyChanged("OBW");
                }
            }
        }

        /// <summary>
        /// ClearMeasVal does not reset this property, so a capture count from an earlier
        /// measurement survives a clear and raises no event then.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.NumOfCaptures)]
        public string NumOfCaptures
        {
            get
            {
                return _numOfCaptures;
            }

            set
            {
                if (value != _numOfCaptures)
                {
                    _numOfCaptures = value;
                    NotifyPropertyChanged("NumOfCaptures");
                }
            }

        }

        /// <summary>
        /// For lists, != compares references, not contents. Adding items to the current list raises
        /// no event; only assigning a different List instance notifies. Init writes the field
        /// directly, so that first empty list also arrives without an event.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.DebugInfo)]
        public List<string> DebugInfo
        {
            get
            {
                return _debugInfo;
            }

            set
            {
                // For example, DebugInfo.Add("x") changes the contents silently, whereas DebugInfo
                // = new List<string>(DebugInfo) raises DebugInfo even when the items are
                // identical, because the reference differs.
                if (value != _debugInfo)
                {
                    _debugInfo = value;
                    NotifyPropertyChanged("DebugInfo");
                }
            }

        }

        /// <summary>
        /// Holds long values rather than strings. Like DebugInfo, it is null until Init runs,
        /// ClearMeasVal never touches it, and only a new instance raises its event.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.DebugInfo1)]
        public List<long> DebugInfo1
        {
            get
            {
                return _debugInfo1;
            }

            set
            {
                if (value != _debugInfo1)
                {
                    _debugInfo1 = value;
                    NotifyPropertyChanged("DebugInfo1");
                }
            }

        }

        /// <summary>
        /// DebugInfo2 follows the same reference-based change check as DebugInfo. A handler that
        /// wants item-level updates gets none through PropertyChanged.
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.DebugInfo2)]
        public List<string> DebugInfo2
        {
            get
            {
                return _debugInfo2;
            }

            set
            {
                if (value != _debugInfo2)
                {
                    _debugInfo2 = value;
                    NotifyPropertyChanged("DebugInfo2");
                }
            }
        }


      
        /// <summary>
        /// A plain auto-property with no PropertyType tag and no change event. Init does not create
        /// it, so it stays null until some caller assigns a list.
        /// </summary>
        public  List<byte> TxDebugDataPerCarrier { get; set; }
       

        
        /// <summary>
        /// Init creates this list empty. As an auto-property it raises no PropertyChanged, so
        /// listeners are not told when the list is replaced or filled.
        /// </summary>
        public  List<IQSet> TxIqSetPerCarrier { get; set; }
       

      
        /// <summary>
        /// The receive-side IQ list sits beside the transmit one, and Init replaces both with new
        /// empty lists at the same time.
        /// </summary>
        public List<IQSet> RxIqSetPerCarrier { get; set; }
       

        #endregion

        /// <summary>
        /// ErrorCode is outside ClearMeasVal, so a code stored for an earlier measurement stays
        /// until a new value is assigned, even after the result strings show "---".
        /// </summary>
        [PropertyType((uint)TxMeasurePropertyId.ErrorCode)]
        public string ErrorCode
        {
            get { return _errorCode; }
            set
            {
                if (value != _errorCode)
                {
                    _errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }
        #endregion

        #region Private Members

        // Measured Data
        private string _power;
        private string _evm;

        /// <summary>
        /// Each backing field is read and written only through its matching property, apart from
        /// the three debug lists, which Init assigns directly. Adding a result means adding a
        /// field, a tagged property, and, if it should be cleared, a line in ClearMeasVal.
        /// </summary>
        private string _aclrUtra1Pos;
        private string _aclrUtra1Neg;
        private string _aclrUtra2Pos;
        private string _aclrUtra2Neg;
        private string _aclrEUtraPos;
        private string _aclrEUtraNeg;

        private string _vswrRatio;
        private string _vswrReturnLoss;
        private string _vswrS11Mag;
        private string _vswrS11Phase;
        private string _vswrFwdPwr;
        private string _vswrRevPwr;

        private string _spectrumFlatnessR1Ripple;
        private string _spectrumFlatnessR2Ripple;
        private string _spectrumFlatnessR12Ripple;
        private string _spectrumFlatnessR21Ripple;

        private string _spectrumFlatnessR1RippleExtreme;
        private string _spectrumFlatnessR2RippleExtreme;
        private string _spectrumFlatnessR12RippleExtreme;
        private string _spectrumFlatnessR21RippleExtreme;

        private string _totalPower;

        /// <summary>
        /// This is the field behind the DebugData string, not behind any of the DebugInfo lists
        /// declared at the end.
        /// </summary>
        private string _debugData;

        private string _phaseError;

        private string _orfsSwitching400KHzPos;
        private string _orfsSwitching400KHzNeg;
        private string _orfsSwitching600KHzPos;
        private string _orfsSwitching600KHzNeg;
        private string _orfsSwitching1200KHzPos;
        private string _orfsSwitching1200KHzNeg;
        private string _orfsSwitching1800KHzPos;
        private string _orfsSwitching1800KHzNeg;

        /// <summary>
        /// The switching dbm fields sit beside the plain switching fields here, although their
        /// properties are declared in the later block.
        /// </summary>
        private string _orfsSwitching400KHzPosdbm;
        private string _orfsSwitching400KHzNegdbm;
        private string _orfsSwitching600KHzPosdbm;
        private string _orfsSwitching600KHzNegdbm;
        private string _orfsSwitching1200KHzPosdbm;
        private string _orfsSwitching1200KHzNegdbm;
        private string _orfsSwitching1800KHzPosdbm;
        private string _orfsSwitching1800KHzNegdbm;

        private string _orfsModulation100KHzPos;
        private string _orfsModulation100KHzNeg;
        private string _orfsModulation200KHzPos;
        private string _orfsModulation200KHzNeg;
        private string _orfsModulation250KHzPos;
        private string _orfsModulation250KHzNeg;
        private string _orfsModulation400KHzPos;
        private string _orfsModulation400KHzNeg;
        private string _orfsModulation600KHzPos;
        private string _orfsModulation600KHzNeg;
        private string _orfsModulation1800KHzPos;
        private string _orfsModulation1800KHzNeg;

        private string _orfsModulation100KHzPosdbm;
        private string _orfsModulation100KHzNegdbm;
        private string _orfsModulation200KHzPosdbm;
        private string _orfsModulation200KHzNegdbm;
        private string _orfsModulation250KHzPosdbm;
        private string _orfsModulation250KHzNegdbm;
        private string _orfsModulation400KHzPosdbm;
        private string _orfsModulation400KHzNegdbm;
        private string _orfsModulation600KHzPosdbm;
        private string _orfsModulation600KHzNegdbm;
        private string _orfsModulation1800KHzPosdbm;
        private string _orfsModulation1800KHzNegdbm;

        /// <summary>
        /// The field counts match the property counts: eleven upper margins and five lower margins.
        /// </summary>
        private string _pvtUpperMargin0;
        private string _pvtUpperMargin1;
        private string _pvtUpperMargin2;
        private string _pvtUpperMargin3;
        private string _pvtUpperMargin4;
        private string _pvtUpperMargin5;
        private string _pvtUpperMargin6;
        private string _pvtUpperMargin7;
        private string _pvtUpperMargin8;
        private string _pvtUpperMargin9;
        private string _pvtUpperMargin10;

        private string _pvtLowerMargin0;
        private string _pvtLowerMargin1;
        private string _pvtLowerMargin2;
        private string _pvtLowerMargin3;
        private string _pvtLowerMargin4;
        private string _pvtPassNum;
        private string _pvtRequestNum;

        private string _phaseErrorPeak;

        /// <summary>
        /// These fields keep the KHz spelling even where their properties use KHZ, so searching for
        /// a property name will not find its field.
        /// </summary>
        private string _orfsModulation800KHzPos;
        private string _orfsModulation800KHzNeg;
        private string _orfsModulation1000KHzPos;
        private string _orfsModulation1000KHzNeg;
        private string _orfsModulation1200KHzPos;
        private string _orfsModulation1200KHzNeg;
        private string _orfsModulation1400KHzPos;
        private string _orfsModulation1400KHzNeg;
        private string _orfsModulation1600KHzPos;
        private string _orfsModulation1600KHzNeg;
        private string _orfsModulation800KHzPosdbm;
        private string _orfsModulation800KHzNegdbm;
        private string _orfsModulation1000KHzPosdbm;
        private string _orfsModulation1000KHzNegdbm;
        private string _orfsModulation1200KHzPosdbm;
        private string _orfsModulation1200KHzNegdbm;
        private string _orfsModulation1400KHzPosdbm;
        private string _orfsModulation1400KHzNegdbm;
        private string _orfsModulation1600KHzPosdbm;
        private string _orfsModulation1600KHzNegdbm;
        private string _semPassFailFlag;
        private string _semNumOffsets;
        private string _semFreqOffset;
        private string _semWorstCasePower;
        private string _obw;
        private string _numOfCaptures;
        /// <summary>
        /// The list fields stay null until Init or a property setter assigns them. Reading
        /// DebugInfo, DebugInfo1 or DebugInfo2 before that yields null.
        /// </summary>
        private List<string> _debugInfo;
        private List<long> _debugInfo1;
        private List<string> _debugInfo2;
        private string _errorCode;

       
        #endregion

        #region Public Methods
        /// <summary>
        /// Writes "---" through each property setter rather than through the fields, so
        /// PropertyChanged fires for every value that did not already hold "---". On a fresh
        /// instance all fields are null, so each property reset here raises once. A second call
        /// straight afterwards raises nothing.
        /// </summary>
        public void ClearMeasVal()
        {
            // Each property stands alone, so the order of these lines does not change the stored
            // values. It only sets the order in which listeners receive their events.
            Power = "---";
            EVM = "---";

            AclrUtra1Pos = "---";
            AclrUtra1Neg = "---";
            AclrUtra2Pos = "---";
            AclrUtra2Neg = "---";
            AclrEUtraPos = "---";
            AclrEUtraNeg = "---";

            VswrRatio = "---";
            VswrReturnLoss = "---";
            VswrS11Mag = "---";
            VswrS11Phase = "---";
            VswrFwdPwr = "---";
            VswrRevPwr = "---";

            SpectrumFlatnessR1Ripple = "---";
            SpectrumFlatnessR2Ripple = "---";
            SpectrumFlatnessR12Ripple = "---";
            SpectrumFlatnessR21Ripple = "---";
            SpectrumFlatnessR1RippleExtreme = "---";
            SpectrumFlatnessR2RippleExtreme = "---";
            SpectrumFlatnessR12RippleExtreme = "---";
            SpectrumFlatnessR21RippleExtreme = "---";

            TotalPower = "---";

            DebugData = "---";

            PhaseError = "---";

            ORFSSwitching400KHzPos = "---";
            ORFSSwitching400KHzNeg = "---";
            ORFSSwitching600KHzPos = "---";
            ORFSSwitching600KHzNeg = "---";
            ORFSSwitching1200KHzPos = "---";
            ORFSSwitching1200KHzNeg = "---";
            ORFSSwitching1800KHzPos = "---";
            ORFSSwitching1800KHzNeg = "---";

            ORFSModulation100KHzPos = "---";
            ORFSModulation100KHzNeg = "---";
            ORFSModulation200KHzPos = "---";
            ORFSModulation200KHzNeg = "---";
            ORFSModulation250KHzPos = "---";
            ORFSModulation250KHzNeg = "---";
            ORFSModulation400KHzPos = "---";
            ORFSModulation400KHzNeg = "---";
            ORFSModulation600KHzPos = "---";
            ORFSModulation600KHzNeg = "---";
            ORFSModulation1800KHzPos = "---";
            ORFSModulation1800KHzNeg = "---";


            #region QPCL00004869365

            // The dbm switching and modulation strings are reset together with the plain ones, so
            // neither form is left showing a stale number beside the other's placeholder.
            ORFSSwitching400KHzPosdbm = "---";
            ORFSSwitching400KHzNegdbm = "---";
            ORFSSwitching600KHzPosdbm = "---";
            ORFSSwitching600KHzNegdbm = "---";
            ORFSSwitching1200KHzPosdbm = "---";
            ORFSSwitching1200KHzNegdbm = "---";
            ORFSSwitching1800KHzPosdbm = "---";
            ORFSSwitching1800KHzNegdbm = "---";

            ORFSModulation100KHzPosdbm = "---";
            ORFSModulation100KHzNegdbm = "---";
            ORFSModulation200KHzPosdbm = "---";
            ORFSModulation200KHzNegdbm = "---";
            ORFSModulation250KHzPosdbm = "---";
            ORFSModulation250KHzNegdbm = "---";
            ORFSModulation400KHzPosdbm = "---";
            ORFSModulation400KHzNegdbm = "---";
            ORFSModulation600KHzPosdbm = "---";
            ORFSModulation600KHzNegdbm = "---";
            ORFSModulation1800KHzPosdbm = "---";
            ORFSModulation1800KHzNegdbm = "---";

            #endregion

            // All eleven upper margins and all five lower margins are reset, matching every margin
            // property declared above.
            PVTUpperMargin0 = "---";
            PVTUpperMargin1 = "---";
            PVTUpperMargin2 = "---";
            PVTUpperMargin3 = "---";
            PVTUpperMargin4 = "---";
            PVTUpperMargin5 = "---";
            PVTUpperMargin6 = "---";
            PVTUpperMargin7 = "---";
            PVTUpperMargin8 = "---";
            PVTUpperMargin9 = "---";
            PVTUpperMargin10 = "---";
            PVTLowerMargin0 = "---";
            PVTLowerMargin1 = "---";
            PVTLowerMargin2 = "---";
            PVTLowerMargin3 = "---";
            PVTLowerMargin4 = "---";
            // PVTRequestNum is reset before PhaseErrorPeak and PVTPassNum after it. Since no
            // property depends on another, this only affects the order of the events.
            PVTRequestNum = "---";

            PhaseErrorPeak = "---";

            PVTPassNum = "---";



            // The later modulation points are reset here in both plain and dbm form, using the KHZ
            // property spellings.
            ORFSModulation800KHZPos = "---";
            ORFSModulation800KHZNeg = "---";
            ORFSModulation1000KHZPos = "---";
            ORFSModulation1000KHZNeg = "---";
            ORFSModulation1200KHZPos = "---";
            ORFSModulation1200KHZNeg = "---";
            ORFSModulation1400KHZPos = "---";
            ORFSModulation1400KHZNeg = "---";
            ORFSModulation1600KHZPos = "---";
            ORFSModulation1600KHZNeg = "---";

            ORFSModulation800KHZPOSdbm = "---";
            ORFSModulation800KHZNegdbm = "---";
            ORFSModulation1000KHZPosdbm = "---";
            ORFSModulation1000KHZNegdbm = "---";
            ORFSModulation1200KHZPosdbm = "---";
            ORFSModulation1200KHZNegdbm = "---";
            ORFSModulation1400KHZPosdbm = "---";
            ORFSModulation1400KHZNegdbm = "---";
            ORFSModulation1600KHZPosdbm = "---";
            ORFSModulation1600KHZNegdbm = "---";

            // The SEM flag, offset count, frequency offset and worst-case power are all reset to
            // the same placeholder as the numeric results.
            SEMPassFailFlag = "---";
            SEMNumOffsets = "---";
            SEMFreqOffset = "---";
            SEMWorstCasePower = "---";
            // After this final reset, NumOfCaptures, ErrorCode, the three DebugInfo lists and the
            // three per-carrier lists still hold whatever they held before the call.
            OBW = "---";
        }

        /// <summary>
        /// Replaces the three debug lists and both IQ lists with new empty instances, discarding
        /// any earlier contents, so calling it again empties them. It does not touch the result
        /// strings and ClearMeasVal does not allocate lists, so a full reset needs both calls.
        /// TxDebugDataPerCarrier is left as it was.
        /// </summary>
        public void Init()
        {
            // Assigning the fields directly bypasses the setters, so no DebugInfo, DebugInfo1 or
            // DebugInfo2 event fires. A view bound to these lists before Init is not told that
            // they changed from null to empty.
            _debugInfo = new List<string>();
            _debugInfo1 = new List<long>();
            _debugInfo2 = new List<string>();
            // The IQ lists go through their auto-property setters, which raise no notification
            // either.
            TxIqSetPerCarrier = new List<IQSet>();
            RxIqSetPerCarrier = new List<IQSet>();
        }
        #endregion

        #region Method Events
        /// <summary>
        /// Any number of handlers may subscribe. Each notifying setter raises this event
        /// synchronously, on whatever thread performs the assignment, before the setter returns.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Does nothing when no handler is subscribed. Otherwise it invokes every handler with this
        /// instance as the sender and a new PropertyChangedEventArgs carrying the given name.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            // The null test is needed because invoking an event delegate that has no subscribers
            // would throw a NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
