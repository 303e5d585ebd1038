/*
 * Status bar control that shows the COM port, software build and connection method for a phone.
 * The constructor fills one QDLStatusControlMembers object with placeholder text and makes it the
 * DataContext of three text blocks. UpdateStatus then writes text into that object according to an
 * area key, and it also records a phone-connected flag that is not displayed.
 */
using RALNOZA.QRCT.UI.Interfaces;
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Interaction logic for QDLStatusbar.xaml
    /// </summary>
    public partial class QDLStatusbar : UserControl
    {
        private IMainWindowControl m_parentControl;   

        public QDLStatusbar(IMainWindowControl parentControl)
        {
            // InitializeComponent must run first so the named text blocks exist before
            // InitializeClassMembers sets their DataContext.
            this.InitializeComponent();
            m_parentControl = parentControl;
            this.InitializeClassMembers();
        }

        private QDLStatusControlMembers StatusControlMembers { get; set; }

        public bool IsPhoneConnected { get; private set; }

        private void InitializeClassMembers()
        {

            // These placeholders stay on screen until UpdateStatus replaces them.
            this.StatusControlMembers = new QDLStatusControlMembers() { ConnectedComPort = "COM: Disconnected", SwBuild = "---", QmslLibraryMode = "Connection Method: ---" };

            this.tblComStatus.DataContext = this.StatusControlMembers;
            this.tblSwBuild.DataContext = this.StatusControlMembers;
            this.tblPhoneMode.DataContext = this.StatusControlMembers;

        }

        /// <summary>
        /// Unknown area keys are ignored. For QDL_ADD_PHONE_CONNECTED, messageText must be a
        /// boolean string such as "True" or "false"; any other text makes Convert.ToBoolean throw,
        /// and null gives false.
        /// </summary>
        public void UpdateStatus(string messageArea, string messageText)
        {

            switch (messageArea)
            {
                case "QDL_ADD_COM_STATUS":
                    this.StatusControlMembers.ConnectedComPort = messageText;
                    break;

                case "QDL_ADD_SW_BUILD":
                    this.StatusControlMembers.SwBuild = messageText;
                    break;

                case "QDL_ADD_QMSL_LIBRARY_MODE":
                    this.StatusControlMembers.QmslLibraryMode = messageText;
                    break;

                case "QDL_ADD_PHONE_CONNECTED":
                    this.IsPhoneConnected = Convert.ToBoolean(messageText);
                    break;
            }
        }
    }
}
