/*
 * Backs a settings window for F3 logging, which holds five severity flags, a QSR4 file path and
 * four text settings. The constructor reads the flags from characters 3 to 7 of the stored mask
 * string, and reads the other settings through Initialize. WindowClose either copies the edited
 * path and text values back to the configuration or re-reads them, which discards the edits. The
 * flags are saved only through SetMask, which raises MaskSet and stores them as an 8-character
 * binary string. Browse picks a .qsr4 file and assigns it to QsrFile, which raises
 * QSR4FileUpdated.
 */
using System;
using System.Windows;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.DLF;
using RALNOZA.QRCT.ModuleLib.Parsers.F3;
using RALNOZA.QRCT.UI.Mvvm;

namespace RALNOZA.QRCT.UI.Windows
{
    public class F3LogSetting : ViewModelBase
    {
        public F3LogSetting()
        {
            // Character 7 is the lowest bit of the binary string that OnMaskSet writes, so index 7
            // pairs with LowMask's value 1 and index 3 pairs with FatalMask's 16. For example,
            // "00001001" sets LowMask and ErrorMask. The stored string needs at least 8
            // characters, or indexing throws.
            LowMask = ConfigFactory.ConfigManager.Config.AppSettings.F3MaskValue[7] == '1';
            MediumMask = ConfigFactory.ConfigManager.Config.AppSettings.F3MaskValue[6] == '1';
            HighMask = ConfigFactory.ConfigManager.Config.AppSettings.F3MaskValue[5] == '1';
            ErrorMask = ConfigFactory.ConfigManager.Config.AppSettings.F3MaskValue[4] == '1';
            FatalMask = ConfigFactory.ConfigManager.Config.AppSettings.F3MaskValue[3] == '1';
            Initialize();
        }

        /// <summary>
        /// Writes the backing fields directly rather than through the properties, so neither
        /// PropertyChanged nor QSR4FileUpdated fires here. The constructor calls it, and
        /// WindowClose calls it again to drop edits.
        /// </summary>
        private void Initialize()
        {
            _qsrFIle = ConfigFactory.ConfigManager.Config.AppSettings.F3Qsr4FilePath;
            _ssidList = ConfigFactory.ConfigManager.Config.AppSettings.F3SSIDList;
            _fileName = ConfigFactory.ConfigManager.Config.AppSettings.F3FileName;
            _line = ConfigFactory.ConfigManager.Config.AppSettings.F3Line;
            _messages= ConfigFactory.ConfigManager.Config.AppSettings.F3Message;
        }

        /// <summary>
        /// Only the QSR path and the four text settings are handled here. The mask flags are stored
        /// only by SetMask and are not restored on cancel.
        /// </summary>
        internal void WindowClose(bool canSave)
        {
            if (canSave)
            {
                ConfigFactory.ConfigManager.Config.AppSettings.F3Qsr4FilePath = QsrFile;
                ConfigFactory.ConfigManager.Config.AppSettings.F3SSIDList = SSIDList;
                ConfigFactory.ConfigManager.Config.AppSettings.F3FileName = FileName;
                ConfigFactory.ConfigManager.Config.AppSettings.F3Line = Line;
                ConfigFactory.ConfigManager.Config.AppSettings.F3Message = Message;
            }
            else
            {
                Initialize();
            }
        }

        #region Fields

        private ICommand _setMask;
        private ICommand _browse;

        private string _fileName= string.Empty;
        private string _line = string.Empty;
        private string _messages = string.Empty;
        private string _ssidList = string.Empty;

        /// <summary>
        /// These defaults are always overwritten by the constructor from the stored mask.
        /// </summary>
        private bool _lowMask = true;
        private bool _mediumMask = true;
        private bool _highMask = true;
        private bool _errorMask = true;
        private bool _fatalMask = true;

        private string _qsrFIle = string.Empty;

        #endregion

        #region Events
        public event EventHandler MaskSet;
        public event EventHandler QSR4FileUpdated;

        #endregion

        #region Properties

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        public string Line
        {
            get { return _line; }
            set
            {
                if (_line != value)
                {
                    _line = value;
                    OnPropertyChanged("Line");
                }
            }
        }

        public string Message
        {
            get { return _messages; }
            set
            {
                if (_messages != value)
                {
                    _messages = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public string SSIDList
        {
            get { return _ssidList; }
            set
            {
                if (_ssidList != value)
                {
                    _ssidList = value;
                    OnPropertyChanged("SSIDList");
                }
            }
        }

        public bool LowMask
        {
            get { return _lowMask; }
            set
            {
                if (_lowMask != value)
                {
                    _lowMask = value;
                    OnPropertyChanged("LowMask");
                }
            }
        }

        public bool MediumMask
        {
            get { return _mediumMask; }
            set
            {
                if (_mediumMask != value)
                {
                    _mediumMask = value;
                    OnPropertyChanged("MediumMask");
                }
            }
        }

        public bool HighMask
        {
            get { return _highMask; }
            set
            {
                if (_highMask != value)
                {
                    _highMask = value;
                    OnPropertyChanged("HighMask");
                }
            }
        }

        public bool ErrorMask
        {
            get { return _errorMask; }
            set
            {
                if (_errorMask != value)
                {
                    _errorMask = value;
                    OnPropertyChanged("ErrorMask");
                }
            }
        }

        public bool FatalMask
        {
            get { return _fatalMask; }
            set
            {
                if (_fatalMask != value)
                {
                    _fatalMask = value;
                    OnPropertyChanged("FatalMask");
                }
            }
        }

        public ICommand SetMask
        {
            // The command is created on first read and reused afterwards, and its parameter is
            // ignored.
            get { return _setMask ?? (_setMask = new RelayCommand(parameter => OnMaskSet())); }
        }

        /// <summary>
        /// MaskSet handlers run first. The configuration mask is written only when at least one
        /// handler is attached, so with no subscriber the flags are not stored.
        /// </summary>
        private void OnMaskSet()
        {
            if (MaskSet != null)
            {
                MaskSet(this, new EventArgs());
                // MaskValue is at most 31, so Convert.ToString gives up to five binary digits and
                // PadLeft pads them to eight. With all five flags set, 31 becomes "11111" and then
                // "00011111", so the first three characters are always '0'.
                ConfigFactory.ConfigManager.Config.AppSettings.F3MaskValue = Convert.ToString(MaskValue(), 2).PadLeft(8, '0');
            }
        }

        public ICommand Browse
        {
            get { return _browse ?? (_browse = new RelayCommand(parameter => OnBrowse())); }
        }

        /// <summary>
        /// The setter raises QSR4FileUpdated before PropertyChanged, and neither fires when the
        /// same path is assigned again.
        /// </summary>
        public string QsrFile
        {
            get { return _qsrFIle; }
            set
            {
                if (_qsrFIle != value)
                {
                    _qsrFIle = value;

                    if (QSR4FileUpdated != null)
                    {
                        QSR4FileUpdated(this, new EventArgs());
                    }

                    OnPropertyChanged("QsrFile");
                }
            }
        }
        #endregion

        #region Event Handler Methods
        private void OnBrowse()
        {
            Microsoft.Win32.OpenFileDialog fileOpenDialog = new Microsoft.Win32.OpenFileDialog();
            fileOpenDialog.Filter = "QSR files (*.qsr4)|*.qsr4";
            // If the dialog is cancelled, the QSR path is left as it was.
            if (fileOpenDialog.ShowDialog(System.Windows.Application.Current.MainWindow) == true)
                QsrFile = fileOpenDialog.FileName;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Packs the flags into the low five bits, from Low as 1 up to Fatal as 16. For example,
        /// Medium and High alone give 2 + 4 = 6.
        /// </summary>
        internal byte MaskValue()
        {
            byte mask = 0;
            if (LowMask) mask += 1;
            if (MediumMask) mask += 2;
            if (HighMask) mask += 4;
            if (ErrorMask) mask += 8;
            if (FatalMask) mask += 16;
            return mask;
        }

        #endregion
    }

}
