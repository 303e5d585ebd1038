namespace CSTCore.Utils
{
    /// <summary>
    /// SupportedApplicationBase defines what all the derived classes must implement to describe
    /// a supported application.
    /// </summary>
    public abstract class SupportedApplicationBase 
    {   
        /// <summary>
        /// Derived classes report whether their application is installed and set up properly.
        /// </summary>
        public abstract bool IsInstalledAndSetupProperly();
    }
}
