using System;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Event args for when an NV Memeber Value Changed
    /// </summary>
    public class NVMemberValueChangedEventArgs : EventArgs
    {
        public NVItemBase Item { get; set; }
        /// <summary>
        /// The property name is spelled "Memeber", and code that binds to it must use that
        /// spelling.
        /// </summary>
        public NVItemMember Memeber { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        /// <summary>
        /// Null or empty indicates that the new value passed validation.
        /// </summary>
        public string ValidationError { get; set; }
    }

    /// <summary>
    /// Event Args for when an NV Member Name Changed
    /// </summary>
    public class NVMemberNameChangedEventArgs : EventArgs
    {
        public NVItemBase Item { get; set; }
        /// <summary>
        /// The property name is spelled "Memeber", matching the event args above.
        /// </summary>
        public NVItemMember Memeber { get; set; }
        public string OldName { get; set; }
        public string NewName { get; set; }
    }
}
