namespace RALNOZA.QRCT.Technologies.MMI.Controls.FTM_AP.Shared
{
    /// <summary>
    /// Has no members beyond an empty constructor.
    /// </summary>
    class Shared_IO
    {   
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Shared_IO"/> class.
        /// </summary>
        public Shared_IO()
        { 
        }
        #endregion
    }
}
