namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// QSplashParams has all results that need to outprint in the splash screen.
    /// </summary>
    public class QSplashParams
    {
        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>
        /// The name of the product.
        /// </value>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the name of the company.
        /// </summary>
        /// <value>
        /// The name of the company.
        /// </value>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the version info.
        /// </summary>
        /// <value>
        /// The version info.
        /// </value>
        public string VersionInfo { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the copyright to year.
        /// </summary>
        /// <value>
        /// The copyright to year.
        /// </value>
        public ushort CopyrightToYear { get; set; }

        /// <summary>
        /// Gets or sets the copyright from year.
        /// </summary>
        /// <value>
        /// The copyright from year.
        /// </value>
        public ushort CopyrightFromYear { get; set; }
    }
}
