/*
 * Shows phone connection details in a status bar. One status object gets placeholder texts and
 * becomes the DataContext of the text blocks, and UpdateStatus then overwrites one of its fields
 * for each matching message key. A message saying the phone is connected also records the flag and
 * applies the log settings on a background thread.
 */
using System;
using System.Windows.Controls;
using RALNOZA.QRCT.UI.Utilities;
using RALNOZA.QRCT.UI.Constants;

using RALNOZA.QRCT.ModuleLib.Targets;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.QMSL;
using System.ComponentModel;
using RALNOZA.QRCT.UI.Interfaces;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Interaction logic for APQStatusbar.xaml
    /// </summary>
    public partial class APQStatusbar : UserControl
    {
        #region Members
        /// <summary>
        /// All four text blocks share this object as their DataContext. Replacing the instance
        /// after construction would leave them bound to the old one.
        /// </summary>
        private MSMMDMStatusControlMembers StatusControlMembers { get; set; }

        private IMainWindowControl m_parentControl;

        #endregion

        #region Accessors

        public bool IsPhoneConnected { get; private set; }

        #endregion

        #region Constructor

        public APQStatusbar(IMainWindowControl parentControl)
        {
            InitializeComponent();
            m_parentControl = parentControl;
            // Must run after InitializeComponent, because it sets DataContext on text blocks that
            // the XAML creates.
            InitializeClassMembers();
        }

        #endregion

        #region Private Methods

        private void InitializeClassMembers()
        {
            StatusControlMembers = new MSMMDMStatusControlMembers
            {
                ConnectedComPort = "COM: Disconnected",
                SwBuild = "---",
                QmslLibraryMode = "Connection Method: ---",
                PhoneOperatingMode = "Mode: No Phone Connected",
            };

            this.tblComStatus.DataContext = StatusControlMembers;

            this.tblPhoneMode.DataContext = StatusControlMembers;

            this.tblSwBuild.DataContext = StatusControlMembers;

            this.tblBootMode.DataContext = StatusControlMembers;
           
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Keys not listed reach the default branch and are ignored. messageText is stored exactly
        /// as given, so callers must include any prefix such as "COM: ".
        /// </summary>
        public void UpdateStatus(string messageArea, string messageText)
        {
            switch (messageArea)
            {
                case "APQ_ADD_COM_STATUS":
                    StatusControlMembers.ConnectedComPort = messageText;
                    break;

                case "APQ_ADD_SW_BUILD":
                    StatusControlMembers.SwBuild = messageText;
                    break;


                case "APQ_ADD_QMSL_LIBRARY_MODE":
                    StatusControlMembers.QmslLibraryMode = messageText;
                    break;


                case "APQ_ADD_PHONE_OPERATING_MODE":
                    StatusControlMembers.PhoneOperatingMode = messageText;
                    break;

                case "APQ_ADD_PHONE_CONNECTED":
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any case. Any other text
                        // throws FormatException, and this method does not catch it.
                        IsPhoneConnected = Convert.ToBoolean(messageText);
                        if (IsPhoneConnected)
                        {
                            // A new worker starts for every "true" message, so
                            // ApplyQMSLLogSettings runs off the UI thread.
                            BackgroundWorker worker = new BackgroundWorker();
                            worker.DoWork += worker_DoWork;
                            worker.RunWorkerAsync();
                        }
                    }
                    break;

                default:
                    break;
            }


        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            QMSLLogUtils.ApplyQMSLLogSettings();
        }
        #endregion

    }
}
