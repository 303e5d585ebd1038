using System.Windows.Forms;

namespace SELSATRO.Framework
{
    /// <summary>
    /// The tab that holds the list of the local devices and the remote devices found or connected;
    /// a technology's gooier fills the list through SetDeviceListView.
    /// </summary>
    public class DeviceListViewUserControl : UserControlBase
    {
        private readonly ListView listView = new ListView();

        public DeviceListViewUserControl()
            : base("Devices")
        {
            listView.Dock = DockStyle.Fill;
            listView.View = View.List;
            Controls.Add(listView);
        }
    }
}
