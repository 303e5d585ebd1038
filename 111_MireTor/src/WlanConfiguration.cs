/*
 * Holds the settings gathered for two kinds of connection. WCNResult pairs two selection flags
 * with one WlanRes and one BTRes, and those two classes share the same eighteen string settings.
 * Every setter stores its value and then raises PropertyChanged with the property's name, so any
 * listener attached to these objects sees each edit. Values are kept as text with no parsing or
 * checks, so converting them is left to whoever reads them.
 */
using System.ComponentModel;

namespace MireTor
{
    public class WCNResult
    {
        /// <summary>
        /// The flags are independent: both or neither may be true, and nothing here ties them to
        /// whether wres or bres hold data.
        /// </summary>
        public bool WlanSelected { get; set; }
        public bool BtSelected { get; set; }
        /// <summary>
        /// Created along with the result so callers can fill in settings without a null check.
        /// Because they are public fields, they can still be replaced or set to null.
        /// </summary>
        public WlanRes wres = new WlanRes();
        public BTRes bres = new BTRes();
    }
    /// <summary>
    /// Each property raises PropertyChanged after storing, even when the new value equals the old
    /// one, so listeners may see repeated notifications.
    /// </summary>
    public class WlanRes : INotifyPropertyChanged
    {
        string name;
        string hwInterface;
        string remote;
        string waveFolder;
        string path;

        string boardID;
        string primAddress;
        string scndAddress;
        string baudRate;
        string portNumber;
        string handshake;
        string dataBits;
        string parity;
        string stopBits;
        string host;
        string port;
        string resource;
        string rfPort;

        /// <summary>
        /// The string passed to OnPropertyChanged must match the property name exactly. A
        /// misspelled name, or one left stale after a rename, makes listeners miss the change.
        /// </summary>
        public string Name { get { return name; } set { name = value; OnPropertyChanged("Name"); } }
        public string HWInterface { get { return hwInterface; } set { hwInterface = value; OnPropertyChanged("HWInterface"); } }
        public string Remote { get { return remote; } set { remote = value; OnPropertyChanged("Remote"); } }
        public string WaveFolder { get { return waveFolder; } set { waveFolder = value; OnPropertyChanged("WaveFolder"); } }
        public string Path { get { return path; } set { path = value; OnPropertyChanged("Path"); } }
        public string BoardID { get { return boardID; } set { boardID = value; OnPropertyChanged("BoardID"); } }
        public string PrimAddress { get { return primAddress; } set { primAddress = value; OnPropertyChanged("PrimAddress"); } }
        public string ScndAddress { get { return scndAddress; } set { scndAddress = value; OnPropertyChanged("ScndAddress"); } }
        public string BaudRate { get { return baudRate; } set { baudRate = value; OnPropertyChanged("BaudRate"); } }
        public string PortNumber { get { return portNumber; } set { portNumber = value; OnPropertyChanged("PortNumber"); } }
        public string Handshake { get { return handshake; } set { handshake = value; OnPropertyChanged("Handshake"); } }
        public string DataBits { get { return dataBits; } set { dataBits = value; OnPropertyChanged("DataBits"); } }
        public string Parity { get { return parity; } set { parity = value; OnPropertyChanged("Parity"); } }
        public string StopBits { get { return stopBits; } set { stopBits = value; OnPropertyChanged("StopBits"); } }
        public string Host { get { return host; } set { host = value; OnPropertyChanged("Host"); } }
        public string Port { get { return port; } set { port = value; OnPropertyChanged("Port"); } }
        public string Resource { get { return resource; } set { resource = value; OnPropertyChanged("Resource"); } }
        public string RFPort { get { return rfPort; } set { rfPort = value; OnPropertyChanged("RFPort"); } }

        /// <summary>
        /// Subscribers are held by this object's event. With none attached, setters still store
        /// values and only skip the notification.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Copying the delegate first means a subscriber removed on another thread between the
            // null check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }
    }
    /// <summary>
    /// Has the same fields, names and notification as WlanRes but is a separate type. One cannot be
    /// passed where the other is expected, and a new setting has to be added to both classes to
    /// keep them alike.
    /// </summary>
    public class BTRes : INotifyPropertyChanged
    {
        string name;
        string hwInterface;
        string remote;
        string waveFolder;
        string path;

        string boardID;
        string primAddress;
        string scndAddress;
        string baudRate;
        string portNumber;
        string handshake;
        string dataBits;
        string parity;
        string stopBits;
        string host;
        string port;
        string resource;
        string rfPort;

        /// <summary>
        /// Follows the same name-string convention, so these strings must stay in step with the
        /// property names.
        /// </summary>
        public string Name { get { return name; } set { name = value; OnPropertyChanged("Name"); } }
        public string HWInterface { get { return hwInterface; } set { hwInterface = value; OnPropertyChanged("HWInterface"); } }
        public string Remote { get { return remote; } set { remote = value; OnPropertyChanged("Remote"); } }
        public string WaveFolder { get { return waveFolder; } set { waveFolder = value; OnPropertyChanged("WaveFolder"); } }
        public string Path { get { return path; } set { path = value; OnPropertyChanged("Path"); } }
        public string BoardID { get { return boardID; } set { boardID = value; OnPropertyChanged("BoardID"); } }
        public string PrimAddress { get { return primAddress; } set { primAddress = value; OnPropertyChanged("PrimAddress"); } }
        public string ScndAddress { get { return scndAddress; } set { scndAddress = value; OnPropertyChanged("ScndAddress"); } }
        public string BaudRate { get { return baudRate; } set { baudRate = value; OnPropertyChanged("BaudRate"); } }
        public string PortNumber { get { return portNumber; } set { portNumber = value; OnPropertyChanged("PortNumber"); } }
        public string Handshake { get { return handshake; } set { handshake = value; OnPropertyChanged("Handshake"); } }
        public string DataBits { get { return dataBits; } set { dataBits = value; OnPropertyChanged("DataBits"); } }
        public string Parity { get { return parity; } set { parity = value; OnPropertyChanged("Parity"); } }
        public string StopBits { get { return stopBits; } set { stopBits = value; OnPropertyChanged("StopBits"); } }
        public string Host { get { return host; } set { host = value; OnPropertyChanged("Host"); } }
        public string Port { get { return port; } set { port = value; OnPropertyChanged("Port"); } }
        public string Resource { get { return resource; } set { resource = value; OnPropertyChanged("Resource"); } }
        public string RFPort { get { return rfPort; } set { rfPort = value; OnPropertyChanged("RFPort"); } }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Uses the same local copy of the handler as WlanRes, for the same reason.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }
    }
}
