/*
 * Bluetooth status bar showing the resource ID, software version and connection method. One
 * UDTBTStatusControlMembers instance, filled with placeholder text, is the DataContext of three
 * text blocks, and UpdateStatus writes into that instance by area key.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Interaction logic for UDTBluetoothStatusbar.xaml
    /// </summary>
    public partial class UDTBluetoothStatusbar : UserControl
    {
        public UDTBluetoothStatusbar()
        {
            // The named text blocks come from InitializeComponent, so it must run before
            // InitializeClassMembers uses them.
            this.InitializeComponent();
            this.InitializeClassMembers();
        }

        private UDTBTStatusControlMembers StatusControlMembers { get; set; }

        private void InitializeClassMembers()
        {

            this.StatusControlMembers = new UDTBTStatusControlMembers() { ResourceId = "ResourceID: Disconnected", SwVersion = "---", ConnectMethod = "Connection Method: ---" };

            this.tblConnectMethod.DataContext = this.StatusControlMembers;
            this.tblSwVersion.DataContext = this.StatusControlMembers;
            this.tblResourceId.DataContext = this.StatusControlMembers;

        }

        /// <summary>
        /// Only the three UDT_BT_ keys have any effect; any other key is ignored, and the text is
        /// stored as given, without parsing.
        /// </summary>
        public void UpdateStatus(string messageArea, string messageText)
        {

            switch (messageArea)
            {
                case "UDT_BT_ADD_RESOURCEID":
                    this.StatusControlMembers.ResourceId = messageText;
                    break;

                case "UDT_BT_ADD_SWVERSION":
                    this.StatusControlMembers.SwVersion = messageText;
                    break;

                case "UDT_BT_ADD_CONNECT_METHOD":
                    this.StatusControlMembers.ConnectMethod = messageText;
                    break;
            }
        }
    }
}
