namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface type capturing a <see cref="bool"/> flag indicating whether grid updates are required.
    /// </summary>
    public interface IGridUpdate
    {
        /// <summary>
        /// Gets or sets a value indicating whether updates are required.
        /// </summary>
        /// <value><c>true</c> if [updates required]; otherwise, <c>false</c>.</value>
        bool Refresh { get; set; }
    }
}
