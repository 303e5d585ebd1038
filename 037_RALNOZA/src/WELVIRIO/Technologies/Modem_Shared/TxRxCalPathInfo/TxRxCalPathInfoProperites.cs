/*============================================================================
  FILE:           TxRxCalPathInfoProperites.cs

  OVERVIEW:       This file implements the TxRxCalPathInfoProperites class 
                  object for use in support TxRxCalPathInfo controls and dialog

  DEPENDENCIES:   None
  =============================================================================*/

using System;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo
{
    /// <summary>
    /// Holds one TxRx calibration path's settings: a technology byte, band, sub-band and
    /// packet-version combo box models, start and stop frequency text, an error code, and a set of
    /// IDC option flags. Only the frequency and error code properties raise PropertyChanged, and
    /// only when the new string differs from the old one. The IDC flags are plain booleans that the
    /// IDCBitMask getter folds into one mask each time it is read.
    /// </summary>
    internal class TxRxCalPathInfoProperites : INotifyPropertyChanged
    {
        #region Class attributes        
        /// <summary>
        /// Frequencies are stored as strings that start as "---", so the getters return that text
        /// until a value is assigned.
        /// </summary>
        private string startFreqKHz = "---";
        private string stopFreqKHz = "---";
        /// <summary>
        /// errorCode starts as null, so the first non-null assignment raises a change notification.
        /// </summary>
        private string errorCode;
        #endregion

        #region Properties        
        /// <summary>
        /// Technology and the three combo box models below are plain auto-properties, so replacing
        /// them raises no change notification.
        /// </summary>
        public byte Technology
        {
            get;
            set;
        }

        public QComboBoxViewModel Band
        {
            get;
            set;
        }

        public QComboBoxViewModel SubBand
        {
            get;
            set;
        }

        public QComboBoxViewModel PacketVersion
        {
            get;
            set;
        }

        public string StartFreqKHz
        {
            get
            {
                return startFreqKHz;
            }
            set
            {
                // The string comparison is by value, so assigning the same text again raises no
                // event and bound views are not refreshed needlessly.
                if (startFreqKHz != value)
                {
                    startFreqKHz = value;
                    NotifyPropertyChanged("StartFreqKHz");
                }

            }
        }

        public string StopFreqKHz
        {
            get
            {
                return stopFreqKHz;
            }
            set
            {
                if (stopFreqKHz != value)
                {
                    stopFreqKHz = value;
                    NotifyPropertyChanged("StopFreqKHz");
                }

            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        /// <summary>
        /// These private backing properties hold the raw IDC selections, and the IDCBitMask getter
        /// overwrites idcBitmask on each read.
        /// </summary>
        private uint idcBitmask
        {
            get;
            set;
        }

        private bool idcTxRsb
        {
            get;
            set;
        }

        private bool idcRxRsb
        {
            get;
            set;
        }

        private bool idcJrf
        {
            get;
            set;
        }

        private bool idcIp2
        {
            get;
            set;
        }

        private bool idcNone
        {
            get;
            set;
        }

        /// <summary>
        /// The getter rebuilds the mask from the flags on every read and overwrites whatever the
        /// setter stored, so only the flags decide the returned value.
        /// </summary>
        public uint IDCBitMask
        {
            get
            {
                // Default is ALL.
                idcBitmask = 0xFFFF;
                // idcNone overrides every other flag and yields 0xFFFF, and when no flag is set at
                // all the mask also stays 0xFFFF.
                if (idcNone)
                    idcBitmask = 0xFFFF;
                else if (idcTxRsb || idcRxRsb || idcJrf || idcIp2)
                {
                    // The mask restarts at zero so that only the selected bits remain; for
                    // example, idcTxRsb and idcIp2 true with idcNone false give 0x1 | 0x8 = 0x9.
                    idcBitmask = 0;
                    if (idcTxRsb)
                    {
                        idcBitmask |= 0x1;
                    }

                    if (idcRxRsb)
                    {
                        idcBitmask |= 0x2;
                    }

                    if (idcJrf)
                    {
                        idcBitmask |= 0x4;
                    }

                    if (idcIp2)
                    {
                        idcBitmask |= 0x8;
                    }
                }

                return idcBitmask;
            }
            set
            {
                idcBitmask = value;
            }
        }

        /// <summary>
        /// These flag setters raise no PropertyChanged, so a view bound to IDCBitMask is not told
        /// when a flag changes.
        /// </summary>
        public bool IDCTxRsb
        {
            get
            {
                return idcTxRsb;
            }
            set
            {
                idcTxRsb = value;
            }
        }

        public bool IDCRxRsb
        {
            get
            {
                return idcRxRsb;
            }
            set
            {
                idcRxRsb = value;
            }
        }

        public bool IDCJrf
        {
            get
            {
                return idcJrf;
            }
            set
            {
                idcJrf = value;
            }
        }

        public bool IDCIp2
        {
            get
            {
                return idcIp2;
            }
            set
            {
                idcIp2 = value;
            }
        }

        public bool IDCNone
        {
            get
            {
                return idcNone;
            }
            set
            {
                idcNone = value;
            }
        }
        #endregion

        #region INotifyPropertyChanged members
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, so the call is skipped and setting a property
            // still succeeds.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
