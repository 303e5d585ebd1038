using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;

using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    /// <summary>
    /// Marks a class whose methods may carry QTMTest; AllowMultiple and Inherited keep their
    /// attribute defaults.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class QTMTestClass : Attribute
    {
        public QTMTestClass()
        {
        }
    }

    /// <summary>
    /// EventArgs class, which contains the list of changes (if any)
    /// </summary>
    public class TesterConfigEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null until a caller assigns it, so readers must handle null as well as an empty
        /// list.
        /// </summary>
        private List<TesterConfigurationInfo> changedItems;

        /// <summary>
        /// List of changed items
        /// </summary>
        public List<TesterConfigurationInfo> ChangedItems
        {
            get { return changedItems; }
            set { changedItems = value; }
        }
    }
}
