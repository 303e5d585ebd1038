using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// The tab that holds the list of the local device and the remote devices it is connected to;
    /// the gooier fills the list through SetDeviceListView.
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
