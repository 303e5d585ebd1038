/*
 * Holds the editable settings of a prescribed dwell as text, one set per satellite system (GPS,
 * GLO, BDS and GAL), and reports each change through INotifyPropertyChanged so bound views can
 * refresh. Each string property writes its backing field and raises PropertyChanged with its own
 * name, but only when the new text differs from the stored text. The constructor calls
 * ResetProperties, which pushes default values through those same setters, so every change path
 * goes through one check-and-notify pattern. The QComboBoxViewModel properties are plain
 * auto-properties and sit outside this notification path.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using System.ComponentModel;  

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.PrescribedDwell
{
    /// <summary>
    /// Stores values only as strings and never parses or range-checks them, so any text, including
    /// empty or null, is accepted here and interpreting it falls to whatever code reads these
    /// properties.
    /// </summary>
    internal class PrescribedDwellProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the notifying properties. Each starts as null and gets its first
        /// value when the constructor runs ResetProperties.
        /// </summary>
        private string strSeqNum;
        private string strGPSSvID;
        private string strBDSSvID;
        private string strGALSvID;

        /// <summary>
        /// GLO has a hardware channel field where the other systems have an SV ID, and its
        /// frequency choice is held in cmbGLOFreq rather than in a string field.
        /// </summary>
        private string strGLOHwChan;

        private string strGPSDopplerCenterFreq;
        private string strGLODopplerCenterFreq;
        private string strBDSDopplerCenterFreq;
        private string strGALDopplerCenterFreq;

        private string strGPSDopplerWin;
        private string strGLODopplerWin;
        private string strBDSDopplerWin;
        private string strGALDopplerWin;

        private string strGPSCodePhaseCenter;
        private string strGLOCodePhaseCenter;
        private string strBDSCodePhaseCenter;
        private string strGALCodePhaseCenter;

        private string strGPSCodePhaseWin;
        private string strGLOCodePhaseWin;
        private string strBDSCodePhaseWin;
        private string strGALCodePhaseWin;

        private string strGPSNumPostD;
        private string strGLONumPostD;
        private string strBDSNumPostD;
        private string strGALNumPostD;

        private string strGPSPFA;
        private string strGLOPFA;
        private string strBDSPFA;
        private string strGALPFA;

        /// <summary>
        /// Only GPS and GLO have per-system reserved fields; BDS and GAL have none, and the
        /// class-wide Reserved is separate from both.
        /// </summary>
        private string strGPSReserved;
        private string strGLOReserved;

        private string strDwellCount;
        private string strTotalNumOfDwell;

        private string strPassDwellCount;
        private string strReserved;

        /// <summary>
        /// Auto-property with no change notification, so replacing the whole model raises no
        /// PropertyChanged. ResetProperties does not assign it, so it stays null until a caller
        /// sets it.
        /// </summary>
        public QComboBoxViewModel cmbDRxFlag { get; set; }

        /// <summary>
        /// Every string property below follows this shape: compare, store, then notify with a
        /// literal name. The literal must match the property name exactly, or a binding listening
        /// for that name will not update.
        /// </summary>
        public string SequenceNumber
        {
            get { return strSeqNum; }
            set
            {
                // String inequality in C# compares contents, not references. Setting "0" again
                // when "0" is stored raises nothing, while setting "00" or null raises
                // SequenceNumber, because either differs from "0".
                if (strSeqNum != value)
                {
                    strSeqNum = value;
                    NotifyPropertyChanged("SequenceNumber");
                }
            }
        }

        public string GPSSvID
        {
            get { return strGPSSvID; }
            set
            {
                if (strGPSSvID != value)
                {
                    strGPSSvID = value;
                    NotifyPropertyChanged("GPSSvID");
                }
            }
        }

        /// <summary>
        /// Like cmbDRxFlag, this model is neither notified nor reset by this class.
        /// </summary>
        public QComboBoxViewModel cmbGLOFreq { get; set; }

        public string BDSSvID
        {
            get { return strBDSSvID; }
            set
            {
                if (strBDSSvID != value)
                {
                    strBDSSvID = value;
                    NotifyPropertyChanged("BDSSvID");
                }
            }
        }

        public string GALSvID
        {
            get { return strGALSvID; }
            set
            {
                if (strGALSvID != value)
                {
                    strGALSvID = value;
                    NotifyPropertyChanged("GALSvID");
                }
            }
        }

        public string GLOHwChan
        {
            get { return strGLOHwChan; }
            set
            {
                if (strGLOHwChan != value)
                {
                    strGLOHwChan = value;
                    NotifyPropertyChanged("GLOHwChan");
                }
            }
        }

        /// <summary>
        /// The Doppler center, Doppler window, code-phase center and code-phase window properties
        /// that follow repeat the notifying setter for each system; each raises only its own name.
        /// </summary>
        public string GPSDopplerCenterFreq
        {
            get { return strGPSDopplerCenterFreq; }
            set
            {
                if (strGPSDopplerCenterFreq != value)
                {
                    strGPSDopplerCenterFreq = value;
                    NotifyPropertyChanged("GPSDopplerCenterFreq");
                }
            }
        }

        public string GLODopplerCenterFreq
        {
            get { return strGLODopplerCenterFreq; }
            set
            {
                if (strGLODopplerCenterFreq != value)
                {
                    strGLODopplerCenterFreq = value;
                    NotifyPropertyChanged("GLODopplerCenterFreq");
                }
            }
        }

        public string BDSDopplerCenterFreq
        {
            get { return strBDSDopplerCenterFreq; }
            set
            {
                if (strBDSDopplerCenterFreq != value)
                {
                    strBDSDopplerCenterFreq = value;
                    NotifyPropertyChanged("BDSDopplerCenterFreq");
                }
            }
        }

        public string GALDopplerCenterFreq
        {
            get { return strGALDopplerCenterFreq; }
            set
            {
                if (strGALDopplerCenterFreq != value)
                {
                    strGALDopplerCenterFreq = value;
                    NotifyPropertyChanged("GALDopplerCenterFreq");
                }
            }
        }

        public string GPSDopplerWin
        {
            get { return strGPSDopplerWin; }
            set
            {
                if (strGPSDopplerWin != value)
                {
                    strGPSDopplerWin = value;
                    NotifyPropertyChanged("GPSDopplerWin");
                }
            }
        }

        public string GLODopplerWin
        {
            get { return strGLODopplerWin; }
            set
            {
                if (strGLODopplerWin != value)
                {
                    strGLODopplerWin = value;
                    NotifyPropertyChanged("GLODopplerWin");
                }
            }
        }

        public string BDSDopplerWin
        {
            get { return strBDSDopplerWin; }
            set
            {
                if (strBDSDopplerWin != value)
                {
                    strBDSDopplerWin = value;
                    NotifyPropertyChanged("BDSDopplerWin");
                }
            }
        }

        public string GALDopplerWin
        {
            get { return strGALDopplerWin; }
            set
            {
                if (strGALDopplerWin != value)
                {
                    strGALDopplerWin = value;
                    NotifyPropertyChanged("GALDopplerWin");
                }
            }
        }

        public string GPSCodePhaseCenter
        {
            get { return strGPSCodePhaseCenter; }
            set
            {
                if (strGPSCodePhaseCenter != value)
                {
                    strGPSCodePhaseCenter = value;
                    NotifyPropertyChanged("GPSCodePhaseCenter");
                }
            }
        }

        public string GLOCodePhaseCenter
        {
            get { return strGLOCodePhaseCenter; }
            set
            {
                if (strGLOCodePhaseCenter != value)
                {
                    strGLOCodePhaseCenter = value;
                    NotifyPropertyChanged("GLOCodePhaseCenter");
                }
            }
        }

        public string BDSCodePhaseCenter
        {
            get { return strBDSCodePhaseCenter; }
            set
            {
                if (strBDSCodePhaseCenter != value)
                {
                    strBDSCodePhaseCenter = value;
                    NotifyPropertyChanged("BDSCodePhaseCenter");
                }
            }
        }

        public string GALCodePhaseCenter
        {
            get { return strGALCodePhaseCenter; }
            set
            {
                if (strGALCodePhaseCenter != value)
                {
                    strGALCodePhaseCenter = value;
                    NotifyPropertyChanged("GALCodePhaseCenter");
                }
            }
        }

        public string GPSCodePhaseWin
        {
            get { return strGPSCodePhaseWin; }
            set
            {
                if (strGPSCodePhaseWin != value)
                {
                    strGPSCodePhaseWin = value;
                    NotifyPropertyChanged("GPSCodePhaseWin");
                }
            }
        }

        public string GLOCodePhaseWin
        {
            get { return strGLOCodePhaseWin; }
            set
            {
                if (strGLOCodePhaseWin != value)
                {
                    strGLOCodePhaseWin = value;
                    NotifyPropertyChanged("GLOCodePhaseWin");
                }
            }
        }

        public string BDSCodePhaseWin
        {
            get { return strBDSCodePhaseWin; }
            set
            {
                if (strBDSCodePhaseWin != value)
                {
                    strBDSCodePhaseWin = value;
                    NotifyPropertyChanged("BDSCodePhaseWin");
                }
            }
        }

        public string GALCodePhaseWin
        {
            get { return strGALCodePhaseWin; }
            set
            {
                if (strGALCodePhaseWin != value)
                {
                    strGALCodePhaseWin = value;
                    NotifyPropertyChanged("GALCodePhaseWin");
                }
            }
        }

        /// <summary>
        /// Search-mode models for the four systems. They have no backing fields and raise no
        /// events, and resetting the string values leaves them as they are.
        /// </summary>
        public QComboBoxViewModel cmbGPSSrchMode { get; set; }

        public QComboBoxViewModel cmbGLOSrchMode { get; set; }

        public QComboBoxViewModel cmbBDSSrchMode { get; set; }

        public QComboBoxViewModel cmbGALSrchMode { get; set; }

        /// <summary>
        /// NumPostD and PFA come in one property per system. Their defaults in ResetProperties are
        /// not all equal across systems.
        /// </summary>
        public string GPSNumPostD
        {
            get { return strGPSNumPostD; }
            set
            {
                if (strGPSNumPostD != value)
                {
                    strGPSNumPostD = value;
                    NotifyPropertyChanged("GPSNumPostD");
                }
            }
        }

        public string GLONumPostD
        {
            get { return strGLONumPostD; }
            set
            {
                if (strGLONumPostD != value)
                {
                    strGLONumPostD = value;
                    NotifyPropertyChanged("GLONumPostD");
                }
            }
        }

        public string BDSNumPostD
        {
            get { return strBDSNumPostD; }
            set
            {
                if (strBDSNumPostD != value)
                {
                    strBDSNumPostD = value;
                    NotifyPropertyChanged("BDSNumPostD");
                }
            }
        }

        public string GALNumPostD
        {
            get { return strGALNumPostD; }
            set
            {
                if (strGALNumPostD != value)
                {
                    strGALNumPostD = value;
                    NotifyPropertyChanged("GALNumPostD");
                }
            }
        }

        public string GPSPFA
        {
            get { return strGPSPFA; }
            set
            {
                if (strGPSPFA != value)
                {
                    strGPSPFA = value;
                    NotifyPropertyChanged("GPSPFA");
                }
            }
        }

        public string GLOPFA
        {
            get { return strGLOPFA; }
            set
            {
                if (strGLOPFA != value)
                {
                    strGLOPFA = value;
                    NotifyPropertyChanged("GLOPFA");
                }
            }
        }

        public string BDSPFA
        {
            get { return strBDSPFA; }
            set
            {
                if (strBDSPFA != value)
                {
                    strBDSPFA = value;
                    NotifyPropertyChanged("BDSPFA");
                }
            }
        }

        public string GALPFA
        {
            get { return strGALPFA; }
            set
            {
                if (strGALPFA != value)
                {
                    strGALPFA = value;
                    NotifyPropertyChanged("GALPFA");
                }
            }
        }

        public string GPSReserved
        {
            get { return strGPSReserved; }
            set
            {
                if (strGPSReserved != value)
                {
                    strGPSReserved = value;
                    NotifyPropertyChanged("GPSReserved");
                }
            }
        }

        public string GLOReserved
        {
            get { return strGLOReserved; }
            set
            {
                if (strGLOReserved != value)
                {
                    strGLOReserved = value;
                    NotifyPropertyChanged("GLOReserved");
                }
            }
        }

        /// <summary>
        /// DwellCount, TotalNumOfDwell, PassDwellCount and Reserved are single values shared by all
        /// systems, not per-system values.
        /// </summary>
        public string DwellCount
        {
            get { return strDwellCount; }
            set
            {
                if (strDwellCount != value)
                {
                    strDwellCount = value;
                    NotifyPropertyChanged("DwellCount");
                }
            }
        }

        public string TotalNumOfDwell
        {
            get { return strTotalNumOfDwell; }
            set
            {
                if (strTotalNumOfDwell != value)
                {
                    strTotalNumOfDwell = value;
                    NotifyPropertyChanged("TotalNumOfDwell");
                }
            }
        }

        public string PassDwellCount
        {
            get { return strPassDwellCount; }
            set
            {
                if (strPassDwellCount != value)
                {
                    strPassDwellCount = value;
                    NotifyPropertyChanged("PassDwellCount");
                }
            }
        }

        public string Reserved
        {
            get { return strReserved; }
            set
            {
                if (strReserved != value)
                {
                    strReserved = value;
                    NotifyPropertyChanged("Reserved");
                }
            }
        }

        /// <summary>
        /// Runs before any handler can subscribe, so the resets here raise no events. Because every
        /// field is still null, each assignment counts as a change and is stored.
        /// </summary>
        public PrescribedDwellProperties()
        {
            ResetProperties();
        }

        /// <summary>
        /// Raised synchronously from the setter that changed the value, on the caller's thread.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Sends this object as the sender, with the changed property's name in the event args.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so the check turns notification into a
            // no-op, which is the case during construction.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Restores every string property to its default through the public setters. On a live
        /// object this raises PropertyChanged only for values that actually change: if
        /// GPSDopplerWin holds "250" it becomes "500" and raises GPSDopplerWin, and if it already
        /// holds "500" nothing is raised.
        /// </summary>
        public void ResetProperties()
        {
            // Assignments run in declaration order, so subscribers receive one event per changed
            // property in this sequence, not a single batch notification.
            SequenceNumber = "0";
            // SV IDs and the GLO hardware channel default to "1", while the sequence number
            // defaults to "0".
            GPSSvID = "1";
            BDSSvID = "1";
            GALSvID = "1";

            GLOHwChan = "1";

            // All four systems share the same Doppler center and window defaults, and the same
            // code-phase center default further down.
            GPSDopplerCenterFreq = "900";
            GLODopplerCenterFreq = "900";
            BDSDopplerCenterFreq = "900";
            GALDopplerCenterFreq = "900";

            GPSDopplerWin = "500";
            GLODopplerWin = "500";
            BDSDopplerWin = "500";
            GALDopplerWin = "500";

            GPSCodePhaseCenter = "32";
            GLOCodePhaseCenter = "32";
            BDSCodePhaseCenter = "32";
            GALCodePhaseCenter = "32";

            // Code-phase window defaults differ by system: GLO is "511", GPS "1023", and BDS and
            // GAL "2045", so a reset does not leave all four systems alike.
            GPSCodePhaseWin = "1023";
            GLOCodePhaseWin = "511";
            BDSCodePhaseWin = "2045";
            GALCodePhaseWin = "2045";

            // NumPostD defaults differ too: GPS and GLO "100", BDS "80", GAL "600". Every PFA
            // default is "4".
            GPSNumPostD = "100";
            GLONumPostD = "100";
            BDSNumPostD = "80";
            GALNumPostD = "600";

            GPSPFA = "4";
            GLOPFA = "4";
            BDSPFA = "4";
            GALPFA = "4";

            // Reserved values reset to "0", like the counters below, so a reset also clears any
            // counts shown by bound views.
            GPSReserved = "0";
            GLOReserved = "0";

            // Counters are plain strings here. Nothing in this class increments them or keeps
            // DwellCount or PassDwellCount at or below TotalNumOfDwell.
            DwellCount = "0";
            TotalNumOfDwell = "0";

            PassDwellCount = "0";
            Reserved = "0";
        }
    }
}
