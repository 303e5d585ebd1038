/*
 * WiGig status bar that shows the resource ID, software version and connection method through a
 * single UDTWiGigStatusControlMembers object. That object starts with placeholder text, serves as
 * the DataContext of three text blocks, and changes when UpdateStatus is called.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Interaction logic for UDTWiGigStatusbar.xaml
    /// </summary>
    public partial class UDTWiGigStatusbar : UserControl
    {
        public UDTWiGigStatusbar()
        {
            // This runs before InitializeClassMembers because the text blocks it assigns are
            // created here.
            this.InitializeComponent();
            this.InitializeClassMembers();
        }

        private UDTWiGigStatusControlMembers StatusControlMembers { get; set; }

        private void InitializeClassMembers()
        {

            this.StatusControlMembers = new UDTWiGigStatusControlMembers() { ResourceId = "ResourceID: Disconnected", SwVersion = "---", ConnectMethod = "Connection Method: ---" };

            this.tblConnectMethod.DataContext = this.StatusControlMembers;
            this.tblSwVersion.DataContext = this.StatusControlMembers;
            this.tblResourceId.DataContext = this.StatusControlMembers;

        }

        /// <summary>
        /// Keys other than the three UDT_WIGIG_ ones are ignored; the matching field takes
        /// messageText unchanged.
        /// </summary>
        public void UpdateStatus(string messageArea, string messageText)
        {

            switch (messageArea)
            {
                case "UDT_WIGIG_ADD_RESOURCEID":
                    this.StatusControlMembers.ResourceId = messageText;
                    break;

                case "UDT_WIGIG_ADD_SWVERSION":
                    this.StatusControlMembers.SwVersion = messageText;
                    break;

                case "UDT_WIGIG_ADD_CONNECT_METHOD":
                    this.StatusControlMembers.ConnectMethod = messageText;
                    break;
            }
        }
    }
}
