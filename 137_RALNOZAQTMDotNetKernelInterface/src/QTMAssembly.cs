using System;

namespace RALNOZA.QTMDotNetKernelInterface
{
    /// <summary>
    /// Class for holding information about the QTM assembly
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class QTMAssembly : System.Attribute
    {
        /// <summary>
        /// Restricted to assemblies and single-use. HideTests has no setter, so it can only be
        /// given positionally, e.g. [assembly: QTMAssembly(true)].
        /// </summary>
        private bool hideTests;

        public bool HideTests
        {
            get { return hideTests; }
        }

        public QTMAssembly(bool hideTests)
        {
            this.hideTests = hideTests;
        }
    }
}
