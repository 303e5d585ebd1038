namespace RALNOZA.QTMApplication
{
   /// <summary>
   /// Plain settings holder with no constructor, so DebugWinGrouping starts at the enum's default
   /// value; the setter stores any value without checking it or raising change notification.
   /// </summary>
   public class DebugWinCollectionUISettings
    {
        #region FIELDS 

        /// <summary>
        /// Defines how to associate the debug window with a specific window (none, Spectra, or both Tree and Spectra). 
        /// </summary>
        private DebugWindowsGroupings debugWinGrouping;

        #endregion FIELDS

        #region PROPERIES

        /// <summary>
        /// Defines how to associate the debug window with a specific window (none, Spectra, or both Tree and Spectra). 
        /// </summary>
        public DebugWindowsGroupings DebugWinGrouping { get { return debugWinGrouping; } set { debugWinGrouping = value; } }

        #endregion PROPERIES
    }
}
