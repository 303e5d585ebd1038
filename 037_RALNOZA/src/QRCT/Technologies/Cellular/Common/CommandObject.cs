using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RALNOZA.QRCT.Technologies.Cellular.Common
{
    /// <summary>
    /// What the panels' command objects share: a field set through Set notifies the bound views
    /// when its value changes. It adds no public property, so CommandObjectParser sends only the
    /// command's own Order fields.
    /// </summary>
    public abstract class CommandObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The reply of a command whose only result is its status text; "---" until the command ran.
    /// </summary>
    public class StatusOut : CommandObject
    {
        private string status = "---";
        [Order(1)]
        public string Status { get { return status; } set { Set(ref status, value); } }

        public void Init()
        {
            Status = "---";
        }
    }
}
