/*
 * Holds one RF path information record as a set of change-notifying properties for data binding.
 * Each public property wraps a private field of fixed integer width, or a string for the path
 * type. Its setter stores the value and raises PropertyChanged only when the value actually
 * differs. The fields fall into a primary path group, an associated receive group, an associated
 * transmit group and a few single-byte calibration and antenna settings. No property depends on
 * another, so they can be set in any order, and a listener sees one event per changed property.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation
{
    internal class RfPathInformationResponsePacket : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields fix the ranges the setters accept: ushort fields hold 0 to 65535, byte
        /// fields 0 to 255 and uint fields 0 to 4294967295. A caller with a wider value must narrow
        /// it before assigning.
        /// </summary>
        private ushort band;
        private byte subBand;
        private ushort rfmDevice;
        private uint signalPath;
        private ushort antennaPath;
        private ushort reserved;
        /// <summary>
        /// The associatedRx fields mirror the primary rfmDevice, signalPath, antennaPath and
        /// reserved fields one for one, with the same types, and the associatedTx fields below
        /// repeat the same four-field shape.
        /// </summary>
        private ushort associatedRxRfmDevice;
        private uint associatedRxSignalPath;
        private ushort associatedRxAntennaPath;
        private ushort associatedRxReserved;
        private byte nvContainer;
        /// <summary>
        /// The only reference-typed field, so it starts as null, while every numeric field starts
        /// at zero.
        /// </summary>
        private string rfmPathType;
        private byte txRxCalibrationActionType;
        private uint calibrationReferenceSignalPath;
        private ushort associatedTxRfmDevice;
        private uint associatedTxSignalPath;
        private ushort associatedTxAntennaPath;
        private ushort associatedTxReserved;
        private byte antennaConfigState;
        private byte rxRSBCalAction;
        private byte antennaNumber;

        public ushort Band
        {
            get { return band; }
            // Guarding on inequality keeps repeated assignments silent: setting Band to 5 when it
            // already holds 5 raises nothing, while changing it from 5 to 7 raises one event named
            // "Band".
            set
            {
                if (band != value)
                {
                    band = value;
                    // The string passed must match the property name exactly, because binding
                    // listeners compare it with the property they watch. Renaming a property
                    // without updating this literal leaves its bound views unrefreshed.
                    NotifyPropertyChanged("Band");
                }
            }
        }

        public byte SubBand
        {
            get { return subBand; }
            set
            {
                if (subBand != value)
                {
                    subBand = value;
                    NotifyPropertyChanged("SubBand");
                }
            }
        }

        public ushort RfmDevice
        {
            get { return rfmDevice; }
            set
            {
                if (rfmDevice != value)
                {
                    rfmDevice = value;
                    NotifyPropertyChanged("RfmDevice");
                }
            }
        }

        public uint SignalPath
        {
            get { return signalPath; }
            set
            {
                if (signalPath != value)
                {
                    signalPath = value;
                    // Unlike the ushort fields, SignalPath holds values above 65535, such as
                    // 70000, without truncation.
                    NotifyPropertyChanged("SignalPath");
                }
            }
        }

        public ushort AntennaPath
        {
            get { return antennaPath; }
            set
            {
                if (antennaPath != value)
                {
                    antennaPath = value;
                    NotifyPropertyChanged("AntennaPath");
                }
            }
        }

        public ushort Reserved
        {
            get { return reserved; }
            set
            {
                if (reserved != value)
                {
                    reserved = value;
                    NotifyPropertyChanged("Reserved");
                }
            }
        }

        /// <summary>
        /// Assigning the associated receive values one at a time raises a separate event for each
        /// one that changes. A listener can therefore observe a partly updated group between
        /// assignments.
        /// </summary>
        public ushort AssociatedRxRfmDevice
        {
            get { return associatedRxRfmDevice; }
            set
            {
                if (associatedRxRfmDevice != value)
                {
                    associatedRxRfmDevice = value;
                    NotifyPropertyChanged("AssociatedRxRfmDevice");
                }
            }
        }

        public uint AssociatedRxSignalPath
        {
            get { return associatedRxSignalPath; }
            set
            {
                if (associatedRxSignalPath != value)
                {
                    associatedRxSignalPath = value;
                    NotifyPropertyChanged("AssociatedRxSignalPath");
                }
            }
        }

        public ushort AssociatedRxAntennaPath
        {
            get { return associatedRxAntennaPath; }
            set
            {
                if (associatedRxAntennaPath != value)
                {
                    associatedRxAntennaPath = value;
                    NotifyPropertyChanged("AssociatedRxAntennaPath");
                }
            }
        }

        public ushort AssociatedRxReserved
        {
            get { return associatedRxReserved; }
            set
            {
                if (associatedRxReserved != value)
                {
                    associatedRxReserved = value;
                    NotifyPropertyChanged("AssociatedRxReserved");
                }
            }
        }



        public byte NvContainer
        {
            get { return nvContainer; }
            set
            {
                if (nvContainer != value)
                {
                    nvContainer = value;
                    NotifyPropertyChanged("NvContainer");
                }
            }
        }

        public string RfmPathType
        {
            get { return rfmPathType; }
            set
            {
                // String inequality here compares contents, not references, so assigning a
                // different string object with the same text raises nothing. Going from null to an
                // empty string counts as a change and does raise an event.
                if (rfmPathType != value)
                {
                    rfmPathType = value;
                    NotifyPropertyChanged("RfmPathType");
                }
            }
        }

        public byte TxRxCalibrationActionType
        {
            get { return txRxCalibrationActionType; }
            set
            {
                if (txRxCalibrationActionType != value)
                {
                    txRxCalibrationActionType = value;
                    NotifyPropertyChanged("TxRxCalibrationActionType");
                }
            }
        }

        /// <summary>
        /// This property has the same uint width as the signal path fields, so any signal path
        /// value can be copied into it without narrowing.
        /// </summary>
        public uint CalibrationReferenceSignalPath
        {
            get { return calibrationReferenceSignalPath; }
            set
            {
                if (calibrationReferenceSignalPath != value)
                {
                    calibrationReferenceSignalPath = value;
                    NotifyPropertyChanged("CalibrationReferenceSignalPath");
                }
            }
        }

        public ushort AssociatedTxRfmDevice
        {
            get { return associatedTxRfmDevice; }
            set
            {
                if (associatedTxRfmDevice != value)
                {
                    associatedTxRfmDevice = value;
                    NotifyPropertyChanged("AssociatedTxRfmDevice");
                }
            }
        }

        public uint AssociatedTxSignalPath
        {
            get { return associatedTxSignalPath; }
            set
            {
                if (associatedTxSignalPath != value)
                {
                    associatedTxSignalPath = value;
                    NotifyPropertyChanged("AssociatedTxSignalPath");
                }
            }
        }

        public ushort AssociatedTxAntennaPath
        {
            get { return associatedTxAntennaPath; }
            set
            {
                if (associatedTxAntennaPath != value)
                {
                    associatedTxAntennaPath = value;
                    NotifyPropertyChanged("AssociatedTxAntennaPath");
                }
            }
        }

        public ushort AssociatedTxReserved
        {
            get { return associatedTxReserved; }
            set
            {
                if (associatedTxReserved != value)
                {
                    associatedTxReserved = value;
                    NotifyPropertyChanged("AssociatedTxReserved");
                }
            }
        }

        public byte AntennaConfigState
        {
            get { return antennaConfigState; }
            set
            {
                if (antennaConfigState != value)
                {
                    antennaConfigState = value;
                    NotifyPropertyChanged("AntennaConfigState");
                }
            }
        }

        public byte RxRSBCalAction
        {
            get { return rxRSBCalAction; }
            set
            {
                if (rxRSBCalAction != value)
                {
                    rxRSBCalAction = value;
                    NotifyPropertyChanged("RxRSBCalAction");
                }
            }
        }

        public byte AntennaNumber
        {
            get { return antennaNumber; }
            set
            {
                if (antennaNumber != value)
                {
                    antennaNumber = value;
                    NotifyPropertyChanged("AntennaNumber");
                }
            }
        }

        /// <summary>
        /// Listeners attach here. Each event carries this packet as sender and the changed
        /// property's name, and it is raised synchronously inside the setter, so handlers run
        /// before the setter returns.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Skipping the call when nothing is subscribed avoids invoking a null delegate, which
            // would throw a NullReferenceException.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
